using UnityEngine;

/// <summary>
/// The spawned disciple object: which disciple it shows.
/// </summary>
public class DeTuView : MonoBehaviour
{
    public long detuId;

    public void Equip(GameObject view, long id)
    {
        detuId = id;
        view.name = "DeTu_" + id;
    }
}
