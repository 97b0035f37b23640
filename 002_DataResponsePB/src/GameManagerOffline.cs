/*
 * Runs the offline wave loop. Start hooks up the attack button and spawns the first wave through
 * Reset. When off cooldown, an attack damages every EnemyOffline on the enemy layer within 2 units
 * of the player and counts kills against _enemyLeft. Once no enemies are left, FixedUpdate moves
 * the timer on, and NextLevel raises the level up to 16 and respawns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManagerOffline : MonoBehaviour
{
    [SerializeField]
    private EnemyOffline _enemyPrefab;

    [SerializeField]
    private PlayerOffline _playerOffline;

    private List<EnemyOffline> _poolEnemy = new List<EnemyOffline>();

    [SerializeField]
    private TextUp _textUpPrefab;

    private List<TextUp> _poolText;

    [SerializeField]
    private TMPro.TMP_Text _comboText;

    [SerializeField]
    private TMPro.TMP_Text _timeLeftText;

    [SerializeField]
    private Button _btnAtk;

    [SerializeField]
    private LayerMask _enemyMask;

    private int _level;

    private float _time = 1f;

    private int _enemyLeft = 0;

    private float _cdAtk;
    
    private void Start()
    {
        // Replaces the serialized reference with whatever PlayerOffline is found in the scene.
        _playerOffline = GameObject.FindObjectOfType<PlayerOffline>();
        _poolText = new List<TextUp>();
        _btnAtk.onClick.AddListener(OnClickAtk);
        Reset();
    }

    private void OnClickAtk()
    {
        if (_cdAtk > 0f)
        {
            CanvasNotice.Instance.ShowTextNotice("Skill is cooldown");
        }
        else
        {
            bool val = false;
            // Finds the colliders on _enemyMask within a radius of 2 world units around the
            // player. Colliders without an EnemyOffline take no damage.
            Collider2D[] array = Physics2D.OverlapCircleAll(_playerOffline.transform.position, 2f, _enemyMask);
            int num = 0;
            while (true)
            {
                if (num >= array.Length)
                {
                    // The player plays its attack even when nothing is in range.
                    _playerOffline.Atk();
                    break;
                }
                Collider2D collider2D = array[num];
                EnemyOffline component = collider2D.GetComponent<EnemyOffline>();
                // Only the hit that takes an enemy to 0 hp lowers _enemyLeft.
                if (component != null && component.TakeDamage())
                {
                    _enemyLeft--;
                    // Moving the enemy 50 units right puts it outside the 2-unit circle, so clicks
                    // during its two-second death do not find it.
                    collider2D.transform.position += Vector3.right * 50f;
                    UnityEngine.Object.Destroy(collider2D.gameObject, 2f);
                }
                if (!val)
                {
                    _playerOffline.Atk();
                    val = true;
                }
                num++;
            }
        }
    }

    private void FixedUpdate()
    {
        _cdAtk -= Time.deltaTime;
        if (_enemyLeft <= 0)
        {
            // Reset leaves _time at -0.1. With a fixed step of 0.02 s, the first step after the
            // last kill gives -0.08, which is still at or below 0, so NextLevel fires at once.
            _time += Time.deltaTime;
            if (_time <= 0f)
            {
                NextLevel();
            }
            else
            {
                // Shows whole seconds, with a minimum of 1. For example, 0.4 shows "Next 1s" and
                // 2.7 shows "Next 2s".
                _timeLeftText.text = "Next " + ((!(_time < 1f)) ? ((int)_time) : 1) + "s";
            }
        }
    }

    private void Reset()
    {
        for (int num = _poolEnemy.Count - 1; num >= 0; num--)
        {
            UnityEngine.Object.Destroy(_poolEnemy[num].gameObject);
        }
        // Slot counts per level, indexed by _level from 0 to 16. NextLevel stops at 16, so the
        // index stays in range.
        int[] array = new int[17]
        {
        15, 19, 20, 20, 22, 24, 26, 28, 30, 31,
        33, 35, 37, 39, 41, 43, 45
        };
        // The count covers only the slots that spawn an enemy.
        _enemyLeft = 0;
        List<bool> list = new List<bool>();
        for (int i = 0; i < array[_level]; i++)
        {
            list.Add(item: true);
            // At level 5 every slot is off, so no enemy spawns, _enemyLeft stays 0, and the next
            // FixedUpdate moves straight on to level 6.
            if (_level == 5)
            {
                list[i] = false;
            }
            // Level 10 has 33 slots with six switched off, which gives 27 enemies. Level 16
            // switches off four of its 45 slots, which gives 41.
            if (_level == 10 && (i == 0 || i == 4 || i == 5 || i == 9 || i == 10 || i == 14))
            {
                list[i] = false;
            }
            if (_level == 16 && (i == 3 || i == 4 || i == 18 || i == 19))
            {
                list[i] = false;
            }
        }
        _poolEnemy = new List<EnemyOffline>();
        for (int j = 0; j < list.Count; j++)
        {
            if (list[j])
            {
                EnemyOffline enemyOffline = UnityEngine.Object.Instantiate(_enemyPrefab, Vector2.zero, Quaternion.identity);
                enemyOffline.transform.SetParent(transform);
                // Range(0, 10) returns 0 to 9, so each offset is -5 to 4 units in this object's
                // local space.
                int num2 = UnityEngine.Random.Range(0, 10) - 5;
                int num3 = UnityEngine.Random.Range(0, 10) - 5;
                enemyOffline.transform.localPosition = new Vector2(num2, num3);
                enemyOffline.transform.localScale = Vector2.one;
                enemyOffline.Init();
                _poolEnemy.Add(enemyOffline);
                _enemyLeft++;
                continue;
            }
            GameObject obj = new GameObject();
            obj.transform.position = Vector2.zero;
            int num4 = UnityEngine.Random.Range(0, 10) - 5;
            int num5 = UnityEngine.Random.Range(0, 10) - 5;
            obj.transform.localPosition = new Vector2(num4, num5);
        }
        _time = -0.1f;
    }

    /// <summary>
    /// Moves on to the next level's enemy count (the last level repeats) and spawns it.
    /// </summary>
    private void NextLevel()
    {
        if (_level < 16)
        {
            _level++;
        }
        Reset();
    }
}
