/*
 * Static facade over GameDebug: settings pass straight through, and each log call maps its own
 * category enum to a GameDebugCategory first. LogSlotItemDesync builds one warning listing the
 * NORMAL-state item ids, slot ids, the bag size and the top stack frames.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class HanhTrangDebug
{
    public const string Tag = "[GameDebug]";

    public static GameDebugSettings Settings => GameDebug.Settings;

    public static void SetSettings(GameDebugSettings settings)
    {
        GameDebug.SetSettings(settings);
    }

    /// <summary>
    /// Any category not listed, including a newly added value, logs under General.
    /// </summary>
    private static GameDebugCategory Map(HanhTrangDebugCategory category)
    {
        switch (category)
        {
            case HanhTrangDebugCategory.CaseMap: return GameDebugCategory.CaseMap;
            case HanhTrangDebugCategory.SlotPerformance: return GameDebugCategory.SlotPerformance;
            case HanhTrangDebugCategory.SlotUI: return GameDebugCategory.SlotUI;
            case HanhTrangDebugCategory.ItemUI: return GameDebugCategory.ItemUI;
            case HanhTrangDebugCategory.DailyCode: return GameDebugCategory.DailyCode;
            case HanhTrangDebugCategory.Node: return GameDebugCategory.Node;
            case HanhTrangDebugCategory.Idle2D: return GameDebugCategory.Idle2D;
            case HanhTrangDebugCategory.RewardPresent: return GameDebugCategory.RewardPresent;
            default: return GameDebugCategory.General;
        }
    }

    public static void Log(HanhTrangDebugCategory category, string caseId, string message)
    {
        GameDebug.Log(Map(category), caseId, message);
    }

    public static void Warn(HanhTrangDebugCategory category, string caseId, string message)
    {
        GameDebug.Warn(Map(category), caseId, message);
    }

    public static void Error(HanhTrangDebugCategory category, string caseId, string message)
    {
        GameDebug.Error(Map(category), caseId, message);
    }

    /// <summary>
    /// Only ItemState.NORMAL entries are listed. A null dictionary or a missing NORMAL key gives a
    /// count of 0 and empty brackets.
    /// </summary>
    public static void LogSlotItemDesync(
        Dictionary<ItemState, Dictionary<long, EquipData>> listItem,
        Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> listSlot,
        int maxBag)
    {
        StringBuilder itemIds = new StringBuilder();
        int itemCount = 0;
        if (listItem != null && listItem.ContainsKey(ItemState.NORMAL))
        {
            foreach (long id in listItem[ItemState.NORMAL].Keys)
            {
                // The comma goes before every id except the first, so ids 3, 7, 9 print as
                // "3,7,9".
                if (itemCount++ > 0) itemIds.Append(",");
                itemIds.Append(id);
            }
        }

        StringBuilder slotIds = new StringBuilder();
        int slotCount = 0;
        if (listSlot != null && listSlot.ContainsKey(ItemState.NORMAL))
        {
            foreach (long id in listSlot[ItemState.NORMAL].Keys)
            {
                if (slotCount++ > 0) slotIds.Append(",");
                slotIds.Append(id);
            }
        }

        StringBuilder stackTrace = new StringBuilder();
        // Passing true captures file and line info. At most four frames are printed, frame 0 being
        // this method.
        System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(true);
        for (int i = 0; i < Mathf.Min(4, st.FrameCount); i++)
        {
            System.Diagnostics.StackFrame frame = st.GetFrame(i);
            MethodBase method = frame.GetMethod();
            string fileName = frame.GetFileName();
            if (!string.IsNullOrEmpty(fileName))
            {
                fileName = System.IO.Path.GetFileName(fileName);
            }

            // Uses "Type.Method @ file:line" when a file name is available, otherwise just
            // "Type.Method".
            string location = string.IsNullOrEmpty(fileName)
                ? $"{method.DeclaringType?.Name}.{method.Name}"
                : $"{method.DeclaringType?.Name}.{method.Name} @ {fileName}:{frame.GetFileLineNumber()}";

            stackTrace.Append("  [").Append(i).Append("] ").Append(location);
            // Frames are separated by newlines, with no newline after the last one.
            if (i < Mathf.Min(4, st.FrameCount) - 1)
            {
                stackTrace.AppendLine();
            }
        }

        // Logged under SlotPerformance with tracking code SlotPerf002.
        GameDebug.Warn(GameDebugCategory.SlotPerformance, TrackingCodes.SlotPerf002,
            $"[Slot/Item Desync Detected] MaxBag={maxBag}\n" +
            $"Items: {itemCount} [{itemIds}]\n" +
            $"Slots: {slotCount} [{slotIds}]\n" +
            $"StackTrace:\n{stackTrace}");
    }
}
