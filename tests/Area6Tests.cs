using Xunit;

// Area 6 (skills): the FX path rules of the skill visuals.
public class Area6Tests
{
    [Fact]
    public void FxPathHelperNamesTheElementAndBuildsItsPaths()
    {
        Assert.Equal("Thunder", PlayerSkillFxPathHelper.GetHeName(HeTypeConverter.Thunder));
        Assert.True(PlayerSkillFxPathHelper.TryGetFxLevel(53, out int level));
        Assert.Equal("attack_fire50_3", PlayerSkillFxPathHelper.BuildFxAnimName(HeTypeConverter.Fire, level));
    }
}
