/*
 * Runs an NPC crow through three states in Update. It flies toward the local player, shows a
 * randomly chosen chat bubble for a time based on the message length, then flies off. Start picks
 * the target and fills the message before the first Update, and StartTalking measures that text,
 * so SetTextChat must run first. The player Transform is shared by the movement, facing and
 * fly-away steps. Facing is done by flipping the sign of visual's x scale.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using Random = UnityEngine.Random;

public class NpcCrowController : MonoBehaviour
{
    private Transform player;
    private string currentMessage;

    /// <summary>
    /// Speed in units per second. Within stopDistance of the player the crow stops and talks.
    /// </summary>
    [SerializeField] private float moveSpeed = 3f;
    [SerializeField] private float stopDistance = 2f;
    [SerializeField] private Transform visual;
    

    [SerializeField] private SpriteRenderer _bgChat;
    [SerializeField] private TMP_Text _textChat;
    
    private bool isTalking = false;
    private float talkTimer = 0f;
    /// <summary>
    /// How long the bubble stays visible, counted down in HandleTalking. It is 2 seconds shorter
    /// than talkTimer.
    /// </summary>
    private float _timeShowChat = 0f;

    /// <summary>
    /// Accumulates frame time until findPlayerInterval, then resets to zero.
    /// </summary>
    private float findPlayerTimer = 0f;
    private float findPlayerInterval = 0.5f;

    private State currentState = State.MovingToPlayer;

    /// <summary>
    /// Target is the local player's object (GameManager's own player); it
    /// stays null if none is found.
    /// </summary>
    void Start()
    {
        //find local player
        player = GameManager.Instance.MyPlayerRef?.GetTransform();

        SetTextChat();
        
        _bgChat.gameObject.SetActive(false);
        _textChat.gameObject.SetActive(false);
    }

    void Update()
    {
        switch (currentState)
        {
            case State.MovingToPlayer:
                // Distance is checked only every findPlayerInterval seconds; in between the crow
                // keeps moving toward the player each frame.
                findPlayerTimer += Time.deltaTime;
                if (findPlayerTimer >= findPlayerInterval)
                {
                    findPlayerTimer = 0f;
                    HandleMoveToPlayer();
                }
                else if (player != null)
                {
                    MoveToPlayer();
                }
                break;

            case State.Talking:
                talkTimer -= Time.deltaTime;
                // HandleTalking runs every frame, hiding the bubble when its show time ends and
                // starting the fly-away once talkTimer reaches zero.
                HandleTalking();
                break;

            case State.FlyingAway:
                HandleFlyAway();
                break;
        }
    }

    void HandleMoveToPlayer()
    {
        if (player != null)
        {
            float distance = Vector2.Distance(transform.position, player.position);
            if (distance <= stopDistance)
            {
                LookAtPlayer();
                StartTalking();
            }
            else
            {
                MoveToPlayer();
            }
        }
        else
        {
            // With no local player, the crow targets PlayersHolder and starts talking at once,
            // without flying over.
            player = GameManager.Instance.PlayersHolder;
            StartTalking();
        }
    }
    
    void StartTalking()
    {
        ShowDialogue();
        // Talk time is 0.1 s per character. A 30-character message keeps the bubble up for 3 s,
        // and the crow leaves 2 s after that.
        float speech = currentMessage.Length * 0.1f;
        
        currentState = State.Talking;

        _timeShowChat = speech;
        _bgChat.gameObject.SetActive(true);
        _textChat.gameObject.SetActive(true);
        talkTimer = speech + 2f;
        
    }
    void HandleTalking()
    {
        _timeShowChat -= Time.deltaTime;

        if (_timeShowChat <= 0)
        {
            _bgChat.gameObject.SetActive(false);
            _textChat.gameObject.SetActive(false);
        }
        
        
        if (talkTimer <= 0f)
        {
            currentState = State.FlyingAway;
            // A tween moves the crow 30 units along its right axis over 7 s and deactivates it
            // when done. HandleFlyAway also moves it every frame in the meantime.
            transform.DOLocalMove(transform.position + transform.right * 30f, 7).SetEase(Ease.OutSine)
                .OnComplete(()=> gameObject.SetActive(false));
        }
    }

    void HandleFlyAway()
    {
        // The crow flies straight away from a point one unit above the player, at twice its
        // approach speed.
        Vector2 flyDir = (transform.position - (player.position + Vector3.up)).normalized;

        transform.position += (Vector3)flyDir * (moveSpeed * 2f) * Time.deltaTime;

        float dir = flyDir.x > 0 ? -5f : 5f;
        // Eases the x scale toward ±5 (y and z toward 5), facing the sprite along the flight direction.
        visual.localScale = Vector3.Lerp(visual.localScale, new Vector3(dir, Mathf.Abs(dir), Mathf.Abs(dir)), 2f * Time.deltaTime);

        // Beyond 30 units from the player the object is destroyed, which can happen before the
        // tween finishes.
        if (Vector3.Distance(transform.position, player.position) > 30f)
        {
            Destroy(gameObject);
        }
    }

    void MoveToPlayer()
    {
        Vector2 direction = (player.position - transform.position).normalized;

        transform.position += (Vector3)direction * moveSpeed * Time.deltaTime;

        // A zero x component leaves the facing unchanged. A player to the right (positive x) gives
        // an x scale of -1.
        if(direction.x != 0)
        {
            float dir = direction.x > 0 ? -1f : 1f;
            visual.localScale = new Vector3(dir, 1, 1);
        }
    }

    void LookAtPlayer()
    {
        Vector2 direction = (player.position - transform.position).normalized;
        Debug.Log(2);
        
        if (direction.x != 0)
        {
            float dir = direction.x > 0 ? -1f : 1f;
            visual.localScale = new Vector3(dir, 1, 1);
        }
    }

    void ShowDialogue()
    {
        currentMessage = _textChat.text;

        // The bubble background's width tweens over 0.5 s to the text's preferred width plus 1.25;
        // the height is kept.
        float currentX = _bgChat.size.x;

        DOTween.To(
            () => currentX,
            x => 
            {
                currentX = x;
                _bgChat.size = new Vector2(currentX, _bgChat.size.y);
            },
            _textChat.preferredWidth + 1.25f,
            0.5f
        ).SetEase(Ease.OutSine);

        Debug.Log(currentMessage + " " + _textChat.preferredWidth + " " + _bgChat.size.x);
    }

    void SetTextChat()
    {
        // 70% of crows use chat background 2 and the rest background 1.
        float probabilityIconBirds = 70 / 100f;

        if (UnityEngine.Random.value < probabilityIconBirds)
        {
            _bgChat.sprite = Database.GetBgChatNpc(2);
        }
        else
        {
            _bgChat.sprite = Database.GetBgChatNpc(1);
        }
        
        // The message draws run in sequence: 25% confused, then 25% of the rest fly (18.75%
        // overall), then 25% of what remains sing (about 14.06%). The last 42.19% splits evenly
        // between the fixed greeting and a compliment, about 21.09% each.
        float probability = 25 / 100f;

        if (UnityEngine.Random.value < probability)
        {
            Result("confused");return;
        }
        
        probability = 25 / 100f;

        if (UnityEngine.Random.value < probability)
        {
            Result("fly");return;
        }
        
        probability = 25 / 100f;

        if (UnityEngine.Random.value < probability)
        {
            Result("sing");return;
        }

        if (UnityEngine.Random.value < 0.5f)
        {
            _textChat.text = "Konnichiwa~";
        }
        else
        {
            Result("get_compliments");
        }

        // Fills the label with the line Database returns for the icon type.
        void Result(string iconType)
        {
            _textChat.text = Database.GetChatNpcByIcon(iconType);
        }
    }
    
    enum State
    {
        MovingToPlayer,
        Talking,
        FlyingAway
    }
}
