/*
 * Shows one online-time reward row. Setup fills the item slot and the time label, and SetCollect
 * picks the claimable or claimed look from the server's list. The claim button reports this row's
 * time key to GameManager. The serialized time field, not the time passed to Setup, is the key
 * used both for claiming and for matching against the collected list.
 */
using System;
using TMPro;
using UnityEngine;

public class ItemPhucLoiOnl : MonoBehaviour {
    [SerializeField]
    private int time;
    
    [SerializeField]
    private ItemSlotUI itemSlotUI;
    
    [SerializeField]
    private TextMeshProUGUI txtTime;

    [SerializeField]
private UnityEngine.UI.Button btnNhanQua;
    [SerializeField]
    private GameObject ObjNhanQua;
    
    [SerializeField]
    private GameObject ObjDaNhanQua;
private void Start(){
    // Switches to the claimed look at once, without waiting for a server reply.
    btnNhanQua.onClick.AddListener(delegate{
        GameManager.Instance.OnClickCollectTimeOnline(time);
        ObjNhanQua.SetActive(false);
        ObjDaNhanQua.SetActive(true);
            
    });
}

public void Setup(int itemid, long value, int _time) {
    itemSlotUI.InitShowSmallInfo(itemid,value);
    txtTime.text = Utilities.ConvertIntToTimeStringTimeOnl(_time);
}

public void SetCollect(int[] colected){
    // A null list, or one without this row's time key, shows the row as still claimable.
    if (colected != null && Array.IndexOf(colected, time) != -1)
    {
        ObjNhanQua.SetActive(false);
        ObjDaNhanQua.SetActive(true);
            
    }
    else{
        ObjNhanQua.SetActive(true);
        ObjDaNhanQua.SetActive(false);
    }
    
}

public void SetTime(int _time) {
    txtTime.text = Utilities.ConvertIntToTimeStringTimeOnl(_time);
}

}
