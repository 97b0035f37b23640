using DG.Tweening;
using TMPro;
using UnityEngine;

/// <summary>
/// Lazily loads the floating-text prefab on first use and hands out pooled TextUp instances under
/// the skill-effect holder (GameManager.SkillHolder).
/// </summary>
public class TextUpManager
{
    private GameObject _prefab;
    private TextUp _textUp;
    private int _sortGroupIndex;
    /// <summary>
    /// The texts now handed out; TextUp reads its Count as its sorting group.
    /// </summary>
    public System.Collections.Generic.List<TextUp> _text = new System.Collections.Generic.List<TextUp>();

    public TextUp AddTextUp(Vector2 pos, string content, EffectType type, int stackIndex = 0, TypeTarget typeTarget = TypeTarget.None)
    {
        // The prefab is loaded only once. If loading fails, _prefab stays null and every call
        // returns null without touching the pool.
        if (_prefab == null)
        {

            _prefab = LoadPrefab.Instance.Load<GameObject>("Prefabs/VFX/VFX_UpText");
            _textUp = _prefab?.GetComponent<TextUp>();
        }

        if (_prefab != null)
        {
            TextUp textUp;
            GameObject pooled = JalnoVia.DesignPattern.PoolingObject.Instance.GetObject("TextUp");
            // Pooled instances are reparented with worldPositionStays false, so they take the
            // effect root's space before the position is set below.
            if (pooled != null)
            {
                textUp = pooled.GetComponent<TextUp>();
                textUp.transform.SetParent(GameManager.Instance.SkillHolder, false);
            }
            else
            {
                textUp = GameObject.Instantiate(_textUp, GameManager.Instance.SkillHolder);
            }

            textUp.transform.position = pos;
            // When the view is mirrored, the text is flipped on X so it still reads left to right.
            // DisposeText resets the scale to one before release, so a reused instance never keeps
            // the flip.
            if(GameManager.Instance.CheckIsFlipVisual())
            {
                textUp.transform.localScale = new Vector2(-1, 1);
            }

            textUp.Init(this, pos, content, type, stackIndex, typeTarget);
            _text.Add(textUp);
            return textUp;
        }

        return null;
    }
    /// <summary>
    /// Returns a text to the same "TextUp" pool that AddTextUp draws from. Nothing happens if
    /// the prefab was never loaded or textUp is null.
    /// </summary>
    public void DisposeText(TextUp textUp)
    {
        if (_prefab != null && textUp != null)
        {
            _textUp = _prefab.GetComponent<TextUp>();
            textUp.transform.localScale = Vector3.one;
            _text.Remove(textUp);
            JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(textUp);
        }
    }
}
