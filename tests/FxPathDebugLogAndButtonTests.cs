/*
 * Checks three static or standalone helpers without a game session: the FX name for an element and
 * level, the debug switches read through GameDebug from a GameDebugSettings asset, and the order
 * in which ButtonExten runs its two actions.
 */
using UnityEngine;
using Xunit;

// The FX path rules of the skill visuals, the debug log switches, the press/release button.
public class FxPathDebugLogAndButtonTests
{
    [Fact]
    public void FxPathHelperNamesTheElementAndBuildsItsPaths()
    {
        Assert.Equal("Thunder", PlayerSkillFxPathHelper.GetHeName(HeTypeConverter.Thunder));
        Assert.True(PlayerSkillFxPathHelper.TryGetFxLevel(53, out int level));
        // TryGetFxLevel succeeds for 53 and its level feeds BuildFxAnimName, which for Fire gives
        // attack_fire50_3, with the element name in lower case.
        Assert.Equal("attack_fire50_3", PlayerSkillFxPathHelper.BuildFxAnimName(HeTypeConverter.Fire, level));
    }

    [Fact]
    public void ACategoryLogsOnlyWhileTheMasterAndItsOwnSwitchAreOn()
    {
        var settings = ScriptableObject.CreateInstance<GameDebugSettings>();
        settings.bagInit = true;
        GameDebug.SetSettings(settings);

        // bagInit alone is not enough: with masterEnabled still off the category is reported
        // disabled.
        Assert.False(GameDebug.IsEnabled(GameDebugCategory.BagInit));
        settings.masterEnabled = true;
        Assert.True(GameDebug.IsEnabled(GameDebugCategory.BagInit));
        // BagFull stays off because only its own switch was never set, even with the master on.
        Assert.False(GameDebug.IsEnabled(GameDebugCategory.BagFull));
        // The settings are held statically, so they are cleared here to keep later tests from
        // seeing them.
        GameDebug.SetSettings(null);
    }

    [Fact]
    public void ButtonExtenRunsItsDownActionOnPressAndItsUpActionOnRelease()
    {
        var button = new GameObject("Tab").AddComponent<ButtonExten>();
        string pressed = "";
        // The first action passed runs on release and the second on press, which is why the
        // expected text is "down,up".
        button.SetAction(() => pressed += "up", () => pressed += "down,");

        button.OnPointerDown(null);
        button.OnPointerUp(null);

        Assert.Equal("down,up", pressed);
    }
}
