/*
 * Shows a guide arrow only when its configured ids are not -1, equal the ids passed to CheckShow,
 * and quest data reports the child mission in the Accept state. Every other case, a failed lookup
 * included, hides it. The lookup uses missionId alone.
 */
using UnityEngine;

public class MuiTenHuongDan : MonoBehaviour
{
    [Header("Mission Config")]
    public int missionId;
    public int missionChildId;

    public void CheckShow(int mId, int mChildId)
    {
        if (missionId == -1 || missionChildId == -1)
        {
            gameObject.SetActive(false);
            return;
        }


        if (missionId != mId || missionChildId != mChildId)
        {
            gameObject.SetActive(false);
            return;
        }


        if (Main.Data.questData.GetChildMissionByID(missionId, out ChildMissionData childMissionData))
        {
           
            switch (childMissionData.state)
            {
                case ChildMissionState.Accept:
                    {

                        gameObject.SetActive(true);

                        Debug.LogWarning("Task request");
                        return;
                    }
            }
        }

        gameObject.SetActive(false);
    }
}
