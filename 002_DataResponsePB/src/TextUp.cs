/*
 * Shows one floating combat-text label. Init colours the text and its outline by the effect's
 * nature and adds a sign before the first digit for some effect types. It then shifts the spawn
 * point by effect type and target side and sets sorting orders. UpdatePosition later lifts the
 * label in proportion to elapsed time and re-sorts it from the manager's current text count, and
 * Dispose hands the object back to the shared pool. SpawnAnchor keeps the point before any offset,
 * so callers can still find where the label was spawned.
 */
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;

public class TextUp : MonoBehaviour
{
    private TextUpManager _parent;
    [SerializeField] private TMPro.TMP_Text _text;
    [SerializeField] private TMPro.TMP_Text _text_outline;
    [SerializeField] SpriteRenderer _sprite;
    public float Timer;
    public Vector2 SpawnAnchor { get; private set; }
    /// <summary>
    /// Each sort group takes three consecutive orders: sprite at the base, outline one above, text
    /// two above. Labels in neighbouring groups therefore never interleave their layers.
    /// </summary>
    private const int SortOrderPerGroup = 3;

    /// <summary>
    /// Inserts the sign just before the first digit and appends a percent sign, so '+' with "Atk
    /// 12" gives "Atk +12%". Empty content, or content with no digit at all, is returned unchanged
    /// and gets no percent sign.
    /// </summary>
    private static string FormatSignedContent(char sign, string content)
    {
        if (content.Length == 0)
            return content;

        int firstDigitIndex = -1;
        for (int i = 0; i < content.Length; i++)
        {
            if (char.IsDigit(content[i]))
            {
                firstDigitIndex = i;
                break;
            }
        }

        if (firstDigitIndex < 0)
            return content;

        return $"{content.Insert(firstDigitIndex, sign.ToString())}%";
    }

    public void Init(TextUpManager parent, Vector2 posStart, string content, EffectType typeText,
        int stackIndex = 0, TypeTarget typeTarget = TypeTarget.None, int sortGroupIndex = 0)
    {
        _parent = parent;
        // A missing manager or material only logs a warning; the text still shows, with its
        // default material.
        try
        {
            // Buff effects get the heal materials and Debuff effects get the damage materials. Any
            // other nature leaves both font materials as they currently are.
            switch (typeText.GetNature())
            {
                case EffectNature.Buff:
                    ApplyMaterials(_text, _text_outline,
                        GameManager.Instance._materialHoiMau,
                        GameManager.Instance._materialHoiMauOutline);
                    break;
                case EffectNature.Debuff:
                    ApplyMaterials(_text, _text_outline,
                        GameManager.Instance._materialDmg,
                        GameManager.Instance._materialDmgOutline);
                    break;
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning($"[TextUpCustomMaterial] {ex.Message}");
        }

        // PowerUp and CURRENT_SPEED get a '+', the listed recovery and shield types get a '-', and
        // every other type keeps its content unformatted.
        if (typeText is EffectType.PowerUp or EffectType.CURRENT_SPEED)
            content = FormatSignedContent('+', content);
        else if (typeText is EffectType.EffectiveHealth or EffectType.MoreSheild or EffectType.Heal or EffectType.Ct
                 or EffectType.SheildDame or EffectType.HitPointRecoveryEffect or EffectType.CURENT_GIAM_SAT_THUONG
                 or EffectType.WeakenBuff)
            content = FormatSignedContent('-', content);

        // Text and outline receive the same string so the outline mesh traces the same glyphs.
        _text.SetText(content);
        _text_outline.SetText(content);

        // The anchor is stored before ApplySpawnOffset shifts posStart, so it holds the caller's
        // original point.
        SpawnAnchor = posStart;
        ApplySpawnOffset(ref posStart, typeText, typeTarget, stackIndex);
        this.transform.position = new Vector2(posStart.x, posStart.y);
        // Sorting is set once at spawn from the caller's group index. UpdatePosition later
        // re-sorts from the manager's count.
        ApplySortingOrder(sortGroupIndex);
    }

    /// <summary>
    /// Unlit override on text mesh only; outline VFX keeps its own material (emission tints).
    /// Pass null to skip either parameter.
    /// </summary>
    private static void ApplyMaterials(TMPro.TMP_Text text, TMPro.TMP_Text outline,
        Material mainMaterial, Material outlineMaterial)
    {
        // A null label or null material leaves that label untouched, so either material can be
        // skipped independently.
        if (text != null && mainMaterial != null)
            text.fontMaterial = mainMaterial;
        if (outline != null && outlineMaterial != null)
            outline.fontMaterial = outlineMaterial;
    }

    /// <summary>
    /// Applies the given materials to this label's own text and outline fields.
    /// </summary>
    private void ApplyMaterials(Material mainMaterial, Material outlineMaterial)
    {
        ApplyMaterials(_text, _text_outline, mainMaterial, outlineMaterial);
    }

    private void ApplySortingOrder(int sortGroupIndex)
    {
        const int baseSortOrder = 50;
        // A negative group is clamped to 0. Group 2 gives 50 + 2 × 3 = 56: sprite 56, outline 57,
        // text 58.
        int sortOrder = baseSortOrder + Mathf.Max(0, sortGroupIndex) * SortOrderPerGroup;

        if (_text != null)
        {
            var textRenderer = _text.GetComponent<MeshRenderer>();
            if (textRenderer != null)
                textRenderer.sortingOrder = sortOrder + 2;
        }

        if (_text_outline != null)
        {
            var outlineRenderer = _text_outline.GetComponent<MeshRenderer>();
            if (outlineRenderer != null)
                outlineRenderer.sortingOrder = sortOrder + 1;
        }

        if (_sprite != null)
            _sprite.sortingOrder = sortOrder;
    }

    /// <summary>
    /// Moves upward 105 units per unit of timer from the given position, so timer 0.01 puts the
    /// label 1.05 above trans.y. Sorting is recomputed on every call from the manager's text count,
    /// or group 0 when there is no manager or list.
    /// </summary>
    public void UpdatePosition(Vector3 trans, Vector3 scale, float timer)
    {
        var pos = trans;
        pos.y = trans.y + timer * 105;
        this.transform.position = pos;
        ApplySortingOrder((_parent != null && _parent._text != null) ? _parent._text.Count : 0);
    }

    public void Dispose()
    {
        // Only hands the object back to the pool; text, materials and position stay as set until
        // the next Init.
        JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(this);
    }

    /// <summary>
    /// A per-type offset is added to a target-side offset: Owner lowers by 0.23, and Enemy raises
    /// by 0.11 + 0.24 = 0.35. For example, Heal on an Enemy moves x by +0.2 and y by 0.1 + 0.35 =
    /// 0.45. Types not listed get only the target offset.
    /// </summary>
    private static void ApplySpawnOffset(ref Vector2 posStart, EffectType typeText, TypeTarget typeTarget, int stackIndex)
    {
        float horizontalOffset = 0f;
        float verticalOffset = 0f;

        switch (typeText)
        {
            case EffectType.EffectiveHealth:
                horizontalOffset = 0.1f; verticalOffset = 0.2f; break;
            case EffectType.Strong:
            case EffectType.PowerUp:
                horizontalOffset = -0.1f; break;
            case EffectType.ReducePowerDown:
            case EffectType.Weak:
                horizontalOffset = 0.1f; break;
            case EffectType.MoreSheild:
                horizontalOffset = 0.1f; verticalOffset = 0.1f; break;
            case EffectType.Heal:
                horizontalOffset = 0.2f; verticalOffset = 0.1f; break;
            case EffectType.Immunity:
                verticalOffset = -0.2f; break;
            case EffectType.HitPointRecoveryEffect:
                horizontalOffset = -0.1f; verticalOffset = 0.3f; break;
            case EffectType.ReduceHeal:
                horizontalOffset = 0.1f; break;
            case EffectType.Ct:
                horizontalOffset = 0.2f; verticalOffset = -0.1f; break;
            case EffectType.SheildDame:
                horizontalOffset = 0.2f; verticalOffset = 0.2f; break;
            case EffectType.CURENT_GIAM_SAT_THUONG:
                horizontalOffset = -0.1f; break;
            case EffectType.WeakenBuff:
                horizontalOffset = 0.1f; break;
        }

        switch (typeTarget)
        {
            case TypeTarget.Owner:
                verticalOffset -= 0.23f; break;
            case TypeTarget.Enemy:
                verticalOffset += 0.11f + 0.24f; break;
        }

        posStart.x += horizontalOffset;
        posStart.y += verticalOffset;
    }
}
