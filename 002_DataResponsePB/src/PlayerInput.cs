/*
 * Turns keyboard, axis or on-screen joystick movement into a FrameInput each frame and passes it
 * to the owning player only when the movement or jump state changes. Init stores the player and
 * activates the object. Update does nothing while no player is set, and Dispose clears the player,
 * which stops that per-frame work. JoystickInput is called from outside and, while its direction
 * is nonzero, takes the place of the keys. Key bindings are public properties for other code to
 * set.
 */
using System.Collections;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;

public class PlayerInput : MonoBehaviour, IObject
{
    /// <summary>
    /// Replaced on every Update through GetInputChanged, so readers see the latest frame's input
    /// even when it was not passed to the player.
    /// </summary>
    public FrameInput FrameInput { get; private set; }
    public KeyCode Atk1 { get; set; }
    public KeyCode Atk2 { get; set; }
    public KeyCode Atk3 { get; set; }
    public KeyCode Atk4 { get; set; }
    public KeyCode Atk5 { get; set; }
    public KeyCode Atk6 { get; set; }
    public KeyCode Atk7 { get; set; }
    public KeyCode Atk8 { get; set; }
    public KeyCode Atk9 { get; set; }
    public KeyCode Atk10 { get; set; }
    public KeyCode Jump { get; set; }
    public KeyCode Dash { get; set; }
    public KeyCode VectorUp { get; set; }
    public KeyCode VectorDown { get; set; }
    public KeyCode VectorLeft { get; set; }
    public KeyCode VectorRight { get; set; }

    public KeyCode KeyOpenMyStats { get; set; }
    public KeyCode KeyOpenAuto { get; set; }
    public KeyCode KeyOpenCuongHoa { get; set; }
    public KeyCode KeyOpenCuaHang { get; set; }
    public KeyCode KeyOpenSuKien { get; set; }
    public KeyCode KeyOpenPhoBan { get; set; }
    public KeyCode KeyOpenNapTien { get; set; }

    /// <summary>
    /// Created empty in Awake, so it is null until Awake has run.
    /// </summary>
    public Dictionary<int, UnityAction<bool>> CalbackToggle;
    
    /// <summary>data[0] is the own player (MyPlayer) the input drives; the input starts reading then.</summary>
    public void Init(params object[] data)
    {
        // The cast throws if data[0] is not a MyPlayer, and indexing throws if data is empty.
        _myPlayer = (MyPlayer)data[0];
        // Unity calls Update only on active objects, so activating the object starts the per-frame
        // reading.
        gameObject.SetActive(true);
    }

    public void Dispose()
    {
        // The object stays active, but with no player Update returns at once.
        _myPlayer = null;
    }

    public bool IsOpenMyStats;
    public bool IsOpenAuto;
    public bool IsOpenCuongHoa;
    public bool IsOpenCuaHang;
    public bool IsOpenSuKien;
    public bool IsOpenNapTien;
    public bool IsOpenPhoBan;
    private void Awake()
    {
        CalbackToggle = new Dictionary<int, UnityAction<bool>>();
        CalbackActions = new Dictionary<int, List<UnityAction>>();
    }

    [SerializeField]
    private MyPlayer _myPlayer;

    private FrameInput _lastFrameInput;
    private bool _jumpToConsume;
    private bool waitingForKey = false;
    private Event keyEvent;
    private KeyCode newKey;
    private Dictionary<int, List<UnityAction>> CalbackActions;
    private void ToggleOpenMyStats(bool arg0)
    {
    }

    private void ToggleOpenAuto(bool arg0)
    {
    }

    private void ToggleOpenCuongHoa(bool arg0)
    {
    }

    private void ToggleOpenCuaHang(bool arg0)
    {
    }

    private void ToggleOpenSuKien(bool arg0)
    {
    }

    private void ToggleOpenNapTien(bool arg0)
    {
    }

    private void ToggleOpenPhoBan(bool arg0)
    {
    }

    public void SetupMapSkill(Dictionary<int, SkillProperties> mapSkill)
    {
    }

    /// <summary>
    /// Each frame the own player takes the input when it changed, then sends its position
    /// (UpdatePlayerHandleLogic).
    /// </summary>
    private void Update()
    {
        if (_myPlayer == null)
        {
            return;
        }
        // Runs before UpdatePlayerHandleLogic, so the player's logic already has any input handed
        // over this frame.
        GetInputChanged();
        _myPlayer.UpdatePlayerHandleLogic();
    }

    private bool _joystickHandler;
    /// <summary>The joystick's direction while it is held (zero on release).</summary>
    private Vector2 _joystickDirection;
    public void JoystickInput(Vector2 direction)
    {
        // Only an exact zero counts as a release, which sends GetInput back to the keys. A tiny
        // nonzero direction still counts as held.
        _joystickHandler = direction != Vector2.zero;
        _joystickDirection = direction;
    }

    public void OnClickJump(bool set)
    {
    }

    private Dictionary<int, SkillProperties> _mapSkill;
    private void GetInputChanged()
    {
        FrameInput = GetInput();
        // Only a change in Move, JumpDown or JumpHeld passes input on. DashDown or OriginMove
        // changing alone does not. Holding right gives Move (1,0) every frame, so HandleMyInput
        // runs only on the first of those frames.
        if (CheckInputMoveChange())
        {
            _myPlayer.HandleMyInput(FrameInput);
        }
        _lastFrameInput = FrameInput;
    }

    private bool CheckInputMoveChange()
    {
        // The stored values start at zero and false, so the first nonzero move or jump press
        // counts as a change.
        bool changed = FrameInput.Move != _lastMove || FrameInput.JumpDown != _lastJump || FrameInput.JumpHeld != _lastJumpHeld;
        // The stored values are overwritten on every call, so each frame is compared only with the
        // frame just before it.
        _lastMove = FrameInput.Move;
        _lastJump = FrameInput.JumpDown;
        _lastJumpHeld = FrameInput.JumpHeld;
        return changed;
    }

    private bool jumpTemp;
    private Vector2 _lastMove;
    private bool _lastJump;
    private bool _lastJumpHeld;
    private void FuncAction()
    {
    }

    private void FuncToggle()
    {
    }

    /// <summary>
    /// The joystick's direction while it is held, else the keys: the move axes and the bound
    /// direction keys. Move keeps the signs, OriginMove the raw values.
    /// </summary>
    private FrameInput GetInput()
    {
        // A held joystick replaces the axes, and the bound keys are skipped.
        Vector2 move = _joystickHandler ? _joystickDirection : new Vector2(UnityEngine.Input.GetAxisRaw("Horizontal"), UnityEngine.Input.GetAxisRaw("Vertical"));
        if (!_joystickHandler)
        {
            // Bound keys override the axis values. When both keys of a pair are held, the later
            // check wins, so Right beats Left and Down beats Up.
            if (UnityEngine.Input.GetKey(VectorLeft)) move.x = -1f;
            if (UnityEngine.Input.GetKey(VectorRight)) move.x = 1f;
            if (UnityEngine.Input.GetKey(VectorUp)) move.y = 1f;
            if (UnityEngine.Input.GetKey(VectorDown)) move.y = -1f;
        }
        // Each Move component becomes -1, 0 or 1. Mathf.Sign returns 1 for zero, so the extra
        // factor keeps zero at zero. A joystick at (0.5,-0.2) gives Move (1,-1) and OriginMove
        // (0.5,-0.2). JumpDown and DashDown are true only on the frame the key goes down.
        return new FrameInput
        {
            Move = new Vector2(Mathf.Sign(move.x) * (move.x != 0f ? 1f : 0f), Mathf.Sign(move.y) * (move.y != 0f ? 1f : 0f)),
            OriginMove = move,
            JumpDown = UnityEngine.Input.GetKeyDown(Jump),
            JumpHeld = UnityEngine.Input.GetKey(Jump),
            DashDown = UnityEngine.Input.GetKeyDown(Dash)
        };
    }

    public void RegisterCallbackToggle(int key, UnityAction<bool> callback)
    {
    }

    public void RegisterCallbackAction(int key, UnityAction callbacks)
    {
    }

    public void ClearCallbackAction()
    {
    }

    public string GetNameKey(KeyCode key)
    { return default(string); }

    private void OnGUI()
    {
    }

    public void StartAssignment(string keyName)
    {
    }

    private IEnumerator AssignKey(string keyName)
    { return default(IEnumerator); }

    private IEnumerator WaitForKey()
    { return default(IEnumerator); }

    public void ResetInput()
    {
    }

    public void ApplyHeldInput()
    {
    }

    private void UseAttackKey(int indexKeyAtk)
    {
    }
}
