/*
 * Plays a dragon animation sequence for one of three colors. Init loads the sprite and Spine data
 * for the color, rebuilds the skeleton while it is hidden, and then starts ChangeAnim. State 1 is
 * a take-off: a short ready clip and a climb tween, followed by an analytics event, clearing the
 * map and switching the map type by forestType. State 2 is a landing followed by a looping idle.
 * Dispose stops the sequence.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RongThanVisual : MonoBehaviour
{
    [SerializeField] private SkeletonAnimation _visual;

    private int _state;
    private Vector3 _pos;

    /// <summary>
    /// state defaults to 1; any value other than 1 or 2 only makes the skeleton visible.
    /// </summary>
    public void Init(Vector2 pos ,TypeRong type, int state = 1)
    {
        _state = state;
        _pos = pos;

        if (type == TypeRong.RED)
        {
            GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Deeplink/RedFlyDragon");
            _visual.skeletonDataAsset =
                Resources.Load<SkeletonDataAsset>("Assets/Spine/Dragon_bay/red_flydragon_SkeletonData");
        }

        if (type == TypeRong.BLUE)
        {
            GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Deeplink/BlueFlyDragon");
            _visual.skeletonDataAsset =
                Resources.Load<SkeletonDataAsset>("Assets/Spine/Dragon_bay/blue_flydragon_SkeletonData");
        }
        
        if (type == TypeRong.GOLD)
        {
            GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Deeplink/GolddenFlyDragon");
            _visual.skeletonDataAsset =
                Resources.Load<SkeletonDataAsset>("Assets/Spine/Dragon_bay/GoldFlyDragonRider_SkeletonD");
        }

        // The skeleton stays hidden while it initializes, and ChangeAnim shows it.
        _visual.gameObject.SetActive(false);
        _visual.Initialize(true);
        
        StartCoroutine(ChangeAnim(_state));
    }

    IEnumerator ChangeAnim(int state)
    {
        _visual.gameObject.SetActive(true);
        if (state == 1)
        {
            _visual.gameObject.transform.localPosition = new Vector3(0, 3, 1);
            _visual.gameObject.transform.localScale = new Vector3(-5.417f, 5.417f, 5.417f);

            _visual.loop = false;
            _visual.AnimationState.SetAnimation(0, "Ready,Set,Fly!", false);

            // The 0.6 s wait lets the ready clip play before the flying loop replaces it.
            yield return new WaitForSeconds(0.6f);

            _visual.loop = true;
            _visual.AnimationState.SetAnimation(0, "Fly_Up", true);
            // The climb target is x = pos.x − HorizontalGame + 1.27 and y = 7, eased in over 3 s.
            _visual.gameObject.transform.DOLocalMove(new Vector3(_pos.x - GameManager.HorizontalGame + 1.27f, 7),
                3f).SetEase(Ease.InQuad);


            yield return new WaitForSeconds(2f);
            
            AnalyticsManager.Instance.LogEvent(new Dictionary<string, object>()
            {
                {"action_id", AnalyticConstant.ACTION_QUEST},
                { "log_type",AnalyticConstant.CHARACTER_ACTION},
                {"sub_action_id",AnalyticConstant.GO_TO_STATUE_DRAGON},
                { "open_type", AnalyticConstant.CHARACTER_TOP_UP_POPUP},
                {"character_open_screen", SceneManager.GetActiveScene().name}
            });
            
            GameManager.Instance.ClearMap();

            // forestType 2 gives BLUE, 3 gives GOLD, and any other value RED.
            var typeRong = "RED";
            if (GameManager.Instance.forestType == 2)
            {
                typeRong = "BLUE";
            }

            if (GameManager.Instance.forestType == 3)
            {
                typeRong = "GOLD";
            }
            
            GameManager.Instance.SetTypeMap(typeRong);
        }

        if (state == 2)
        {
            _visual.gameObject.transform.localPosition = new Vector3(0, 469, 1);
            _visual.gameObject.transform.localScale = new Vector3(3.745f, 3.745f, 3.745f);

            _visual.loop = false;
            _visual.AnimationState.SetAnimation(0, "Land", false);

            yield return new WaitForSeconds(2f);
            // After the 2 s landing, the skeleton moves down from y 469 to y 330.5 for the idle.
            _visual.gameObject.transform.localPosition = new Vector3(0, 330.5f, 1);
            _visual.loop = true;

            _visual.AnimationState.SetAnimation(0, "Idle", true);
        }
    }

    public void Dispose()
    {
        // Stopping mid-sequence means later steps, such as the map switch, never run.
        StopAllCoroutines();
    }
}
