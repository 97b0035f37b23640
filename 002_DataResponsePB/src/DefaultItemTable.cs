using System.Collections.Generic;

/// <summary>
/// One row of the client's reward-item table, as PopupReward reads it: ID of the reward item, the
/// id it stands for (targetid) and its kind (type: 1 item, 2 quality item, 3 equipment, 4 disciple).
/// </summary>
public class DefaultItemData
{
    public long ID;

    public long targetid;

    public int type;
}

/// <summary>The reward-item table, looked up by ID.</summary>
public class DefaultItemTable : List<DefaultItemData>
{
    public bool TryGetValue(long id, out DefaultItemData row)
    {
        row = Find(a => a.ID == id);
        return row != null;
    }
}

/// <summary>
/// A reward slot that shows a disciple (PopupReward); it keeps the disciple it was given.
/// </summary>
public class DetuItemSlotUi : UnityEngine.MonoBehaviour
{
    public DataResponsePB.DeTuPB Data { get; private set; }

    public void LoadItem(DataResponsePB.DeTuPB pb)
    {
        Data = pb;
        gameObject.SetActive(pb != null);
    }
}
