/*
 * Shows an NPC sprite built from the NpcQuest passed as the first Init argument. When the icon
 * lookup for its iconNpc fails, Init returns before setting anything; otherwise it sets the sprite
 * and npc id and logs an error if no texture came back. A longer argument list also applies chat
 * types, which can replace the sprite with a mission mark. Dispose destroys the whole GameObject.
 */
using System;
using System.Collections.Generic;
using TMPro;
using Newtonsoft.Json;
using BaseCallBack;
using UnityEngine;
using Debug = UnityEngine.Debug;
using UnityEngine.EventSystems;

public class Npc : MonoBehaviour, IObject, IPointerClickHandler
{
    private MapManager _parent;

    [SerializeField] private SpriteRenderer _spriteRenderer;

    [SerializeField] private TMP_Text _featureNPC;
    [SerializeField] private TMP_Text _nameNPC;

    private List<TypeNpcChat> _listTypeChat;

    private long _npcID;

    public void Init(params object[] data)
    {
        NpcQuest npc = (NpcQuest)data[0];
        if (!Main.Data.iconData.GetIconNPCByID(npc.iconNpc, out IconNPC icon)) return;


        _spriteRenderer.sprite = Main.Data.iconData.GetTextureNPC(npc.iconNpc);
        _npcID = npc.npcID;
        if (_spriteRenderer.sprite == null)
        {
            Debug.LogError("IconSkill: " + npc.iconNpc + " Missing");
        }

        // data[2] is skipped and the id is read from data[3], so any call with more than one
        // argument needs at least four.
        if(data.Length > 1)
            SetType((TypeNpcChat[])data[1], (long)data[3]);
    }
    public void Dispose()
    {
        Destroy(gameObject);
    }
    /// <summary>
    /// Walks the chat types in order and stops at the first one that sets a mark sprite; types
    /// whose mission is not found are skipped, and if none matches, the sprite from Init stays.
    /// </summary>
    private void SetType(TypeNpcChat[] typeNpcChat, long id)
    {
        if (_listTypeChat == null) _listTypeChat = new List<TypeNpcChat>();
        else _listTypeChat.Clear();
        _listTypeChat.AddRange(typeNpcChat);
        if (_listTypeChat.Count <= 0) return;
        for (int i = 0; i < _listTypeChat.Count; i++)
        {
            TypeNpcChat typeChat = _listTypeChat[i];
            if (!Main.Data.missionData.GetMissionDataByID(typeChat.missionId, out MissionData missionData)) continue;
            switch (typeChat.typeMissNpc)
            {
                //có mission
                //field có mission đấy và đang làm/hoàn thành
                case TypeMissNpc.Has:
                    // A Has mark needs its mission Doing or Done, a NotHave mark needs it in
                    // Accept, and any other type sets its mark at once.
                    if (missionData.missionState == MissionState.Doing || missionData.missionState == MissionState.Done)
                    {
                        IconNPC iconNPC;
                        Main.Data.iconData.GetIconNPCByID(typeChat.markIconId, out iconNPC);
                        _spriteRenderer.sprite = Main.Data.iconData.GetTextureNPC(typeChat.markIconId);
                        return;
                    }
                    break;
                //chưa nhận mission
                //field chưa nhận miss hoặc field có mission đấy mà chưa hoàn thành
                case TypeMissNpc.NotHave:
                    if (missionData.missionState == MissionState.Accept)
                    {
                        _spriteRenderer.sprite = Main.Data.iconData.GetTextureNPC(typeChat.markIconId);
                        return;
                    }
                    break;
                default:
                    _spriteRenderer.sprite = Main.Data.iconData.GetTextureNPC(typeChat.markIconId);
                    return;
            }
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }
}
