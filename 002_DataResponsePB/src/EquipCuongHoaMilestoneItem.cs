/*
 * A MonoBehaviour row for one milestone level. It holds inspector references to its button, its
 * title and preview labels, an arrow image, expandable content, and a buff list root with a label
 * prefab. It also keeps its own level, its expanded flag and a toggle callback that takes an int.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EquipCuongHoaMilestoneItem : MonoBehaviour
{
    [SerializeField] private Button button;
    [SerializeField] private TextMeshProUGUI txtTitle;
    [SerializeField] private TextMeshProUGUI txtPreview;
    [SerializeField] private Image arrowImage;
    [SerializeField] private GameObject expandContent;
    [SerializeField] private Transform buffListRoot;
    [SerializeField] private TextMeshProUGUI buffLinePrefab;

    /// <summary>
    /// Keeps the TextMeshProUGUI lines of the buff list; readonly, so one list instance serves the
    /// row for its whole life.
    /// </summary>
    private readonly List<TextMeshProUGUI> spawnedLines = new List<TextMeshProUGUI>();

    private Action<int> onToggle;
    private int level;
    private bool expanded;

    private void Awake()
    {
    }

    public void Bind(int milestoneLevel, string previewText, List<string> allBuffTexts, List<bool> isBuffReceived, bool isExpanded, Action<int> toggleCallback, int currentEnhanceLevel)
    {
    }

    public void SetExpanded(bool value)
    {
    }

    private void RebuildBuffLines(List<string> allBuffTexts, List<bool> isBuffReceived, bool milestoneAchieved)
    {
    }

    private void OnButtonClicked()
    {
    }
}
