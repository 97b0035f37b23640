using System.Collections.Generic;
using DataResponsePB;
using UnityEngine;
using Xunit;

// Area 6 (skills, enemy/NPC/pet data): the data classes read this game's own protobuf fields.
public class Area6Tests
{
    [Fact]
    public void SkillPropertiesCopiesTheSkillMessage()
    {
        var pb = new SkillInfoPB { idSkill = 7, idCharacter = 3, Type = 2, Level = 4, Cooldown = 1500, Range = 300, Mana = 20, levelRequire = 10, Name = "Chưởng", numberInfluence = 3, rangeInfluence = 120, typeRange = 1, Damage = 250, duringTime = 2000, itemUpgrade = 5 };

        var skill = new SkillProperties(pb);

        Assert.Equal((7, 3, 0, 2, 4, 1500, 300, 20, 10), (skill.IdSkill, skill.IdCharacter, skill.IndexSkill, skill.TypeSkill, skill.LevelSkill, skill.Cooldown, skill.RangeCast, skill.ManaCost, skill.LevelRequire));
        Assert.Equal(("Chưởng", 3, 120, 1, 250, 2000, 5), (skill.NameSkill, skill.MaxNumberTarget, skill.RadiusSkill, skill.TypeAttack, skill.DamageSkill, skill.DurationTime, skill.numberItemUpgrade));
    }

    [Fact]
    public void EnemyPropertiesTakesPlaceFromTheMapAndLooksFromTheConfig()
    {
        var data = new EnemyDataPB { idInMap = 12, enemyId = 5, Cx = 100, Cy = 40, typeClass = 2, typeMove = 1 };
        var info = new EnemyInfoPB { Id = 5, spinId = 2005, Type = (int)TypeEnemy.BossEnemy, Name = "Boss" };
        var path = new List<Vector2> { new Vector2(1, 2) };

        var enemy = new EnemyProperties(data, info, path, 0.5f);
        path.Clear();

        Assert.Equal((5L, 12L, "Boss", TypeEnemy.BossEnemy, 2005, 2, 1), (enemy.IdType, enemy.IdInMap, enemy.EnemyName, enemy.TypeEnemy, enemy.SkinID, enemy.Element, enemy.TypeMove));
        Assert.Equal(new Vector2(100, 40), enemy.PosSpawn);
        Assert.Single(enemy.PosMove);
    }

    [Fact]
    public void NpcDataTakesTheNpcPlace()
    {
        var npc = new NpcData(new NPCInfoPB { npcId = 9, Cx = 320, Cy = 64 });

        Assert.Equal((9, 320, 64), (npc.npcId, npc.cx, npc.cy));
    }

    [Fact]
    public void FxPathHelperNamesTheElementAndBuildsItsPaths()
    {
        Assert.Equal("Thunder", PlayerSkillFxPathHelper.GetHeName(HeTypeConverter.Thunder));
        Assert.True(PlayerSkillFxPathHelper.TryGetFxLevel(53, out int level));
        Assert.Equal("attack_fire50_3", PlayerSkillFxPathHelper.BuildFxAnimName(HeTypeConverter.Fire, level));
    }
}
