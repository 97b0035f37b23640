using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Skill button of the secret-skill assign dialog, and the dialog's pick state: the last slot
/// clicked (level * 10 + slot), the hero's LYBAD/DPAD values, and the pick or assign under way.
/// </summary>
public class FigureNhanPhoiButton : MonoBehaviour
{
    public static int LAST_CLICKED = -1;

    private static int lyBad = -1;
    private static int dPad = -1;
    private static bool assignPanelShown;
    private static List<FigureNhanPhoiButton> panelButtons = new List<FigureNhanPhoiButton>();
    private static int highlighted = -1;
    private static TypeCharacter? pickCharacter;
    private static int pickLevel;
    private static int pickSlot = -1;
    private static Action onPicked;

    /// <summary>
    /// Opens the assign panel for a hero over the given buttons, one of them highlighted (-1: none).
    /// </summary>
    public static void ShowAssignPanelForTypeCharacter(TypeCharacter typeCharacter, uint lybad, byte dpad, List<FigureNhanPhoiButton> buttons, int highlightedIndex)
    {
        pickCharacter = typeCharacter;
        lyBad = (int)lybad;
        dPad = dpad;
        panelButtons = buttons;
        highlighted = highlightedIndex;
        assignPanelShown = true;
    }

    public static void CancelAssign()
    {
        assignPanelShown = false;
        panelButtons = new List<FigureNhanPhoiButton>();
        highlighted = -1;
        pickCharacter = null;
        pickSlot = -1;
        onPicked = null;
    }

    public static void SetCurrInforSkillCharacter(int lyBadValue, int dPadValue)
    {
        lyBad = lyBadValue;
        dPad = dPadValue;
    }

    /// <summary>
    /// Whether the assign panel is open, so a click picks for it rather than assigning directly.
    /// </summary>
    public static bool AssignBagManager()
    {
        return assignPanelShown;
    }

    public static void BeginPick(int level, int slot, Action done, TypeCharacter? typeCharacter)
    {
        pickLevel = level;
        pickSlot = slot;
        onPicked = done;
        pickCharacter = typeCharacter;
    }

    public static void BeginAssign(int level, int slot, Action done)
    {
        pickLevel = level;
        pickSlot = slot;
        onPicked = done;
    }
}
