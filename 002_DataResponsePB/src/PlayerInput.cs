using System.Collections;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;

public class PlayerInput : MonoBehaviour, IObject
{
    /// <summary>
    /// Only this class can set the value; other code can read it but not replace it.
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
    /// Keyed by int; each callback receives a bool.
    /// </summary>
    public Dictionary<int, UnityAction<bool>> CalbackToggle;
    
    public void Init(params object[] data)
    {
    }

    public void Dispose()
    {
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
    }

    /// <summary>
    /// Assigned in the Inspector through SerializeField rather than in code.
    /// </summary>
    [SerializeField]
    private MyPlayer _myPlayer;

    private FrameInput _lastFrameInput;
    private bool _jumpToConsume;
    /// <summary>
    /// Starts false, meaning no key rebinding is in progress.
    /// </summary>
    private bool waitingForKey = false;
    /// <summary>
    /// Holds a UnityEngine.Event, the IMGUI event type that OnGUI works with.
    /// </summary>
    private Event keyEvent;
    private KeyCode newKey;
    /// <summary>
    /// Each key maps to a list, so several actions can be registered under one key, unlike
    /// CalbackToggle, which holds one callback per key.
    /// </summary>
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

    private void Update()
    {
    }

    private bool _joystickHandler;
    public void JoystickInput(Vector2 direction)
    {
    }

    public void OnClickJump(bool set)
    {
    }

    private Dictionary<int, SkillProperties> _mapSkill;
    private void GetInputChanged()
    {
    }

    private bool CheckInputMoveChange()
    { return default(bool); }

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

    private FrameInput GetInput()
    { return default(FrameInput); }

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

    /// <summary>
    /// Unity may call OnGUI several times per frame, once per IMGUI event, so anything it does can
    /// repeat within a frame.
    /// </summary>
    private void OnGUI()
    {
    }

    public void StartAssignment(string keyName)
    {
    }

    /// <summary>
    /// Returns IEnumerator, so it runs as a Unity coroutine started with StartCoroutine, not as a
    /// plain call.
    /// </summary>
    private IEnumerator AssignKey(string keyName)
    { return default(IEnumerator); }

    /// <summary>
    /// Also a coroutine; it needs a running MonoBehaviour to advance.
    /// </summary>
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
