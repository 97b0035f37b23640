/*
 * Copies a companion's identity, map position, state, level and equipped-item ids out of a
 * DeTuData into a flat object; its equip-granted skill ids are set separately through
 * UpdateSkillEquipDeTu.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

public class Data_UeThoProperties
{
    public long id;
    public long playerId;
    public string playerName;
    public int infoId;
    public int characterId;
    public int skinId;
    public int classId;
    public int thamBayId;
    public int timeCooldownDanhThuong;
    public int cx;
    public int cy;
    public int state;
    public long currentHp;
    public long maxHp;
    public long currentMana;
    public long maxMana;
    public int level;
    public List<int> listSkillByEquip;
    public List<long> listEquipsActive;

    public Data_UeThoProperties(DeTuData pb)
    {
        // Starts empty instead of taking pb's equip skills, so it stays empty until
        // UpdateSkillEquipDeTu runs.
        listSkillByEquip = new List<int>();
        id = pb.id;
        playerId = pb.playerId;
        playerName = pb.playerName;
        infoId = pb.infoId;
        characterId = pb.characterId;
        skinId = pb.skinId;
        classId = pb.classId;
        thamBayId = pb.thamBayId;
        timeCooldownDanhThuong = pb.timeCooldownDanhThuong;
        cx = pb.cx;
        cy = pb.cy;
        state = pb.state;
        currentHp = pb.currentHp;
        maxHp = pb.maxHp;
        currentMana = pb.currentMana;
        maxMana = pb.maxMana;
        level = pb.level;
        // Shares the source's list object, so changes made through either one show in both.
        listEquipsActive = pb.listEquipsActive;
    }

    public void UpdateSkillEquipDeTu(List<int> list)
    {
        // Keeps the caller's list reference; null is stored as given.
        listSkillByEquip = list;
    }
}
