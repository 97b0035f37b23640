// Stand-in for TextMesh Pro (TMPro): text components hold their text and style, input fields hold
// their text and raise onValueChanged/onEndEdit/onSubmit, dropdowns hold options and a value, and an
// input validator filters typed characters. Nothing is drawn or measured.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    [Flags]
    public enum FontStyles { Normal = 0, Bold = 1, Italic = 2, Underline = 4, LowerCase = 8, UpperCase = 16, SmallCaps = 32, Strikethrough = 64 }

    public enum TextAlignmentOptions { TopLeft = 257, Top = 258, TopRight = 260, Left = 513, Center = 514, Right = 516, BottomLeft = 1025, Bottom = 1026, BottomRight = 1028, Midline = 4098, Justified = 520 }

    public enum TextOverflowModes { Overflow, Ellipsis, Masking, Truncate, ScrollRect, Page, Linked }

    public class TMP_FontAsset : ScriptableObject
    {
        /// <summary>The material the font's glyphs are drawn with (TMP_Asset.material).</summary>
        public Material material;
    }

    public class TMP_ColorGradient : ScriptableObject
    {
        public Color topLeft = Color.white, topRight = Color.white, bottomLeft = Color.white, bottomRight = Color.white;
    }

    public struct TMP_LinkInfo
    {
        public int linkIdFirstCharacterIndex;
        public int linkIdLength;
        public int linkTextfirstCharacterIndex;
        public int linkTextLength;
        internal string id;
        public string GetLinkID() => id;
    }

    public class TMP_TextInfo
    {
        public int characterCount;
        public int linkCount;
        public TMP_LinkInfo[] linkInfo = Array.Empty<TMP_LinkInfo>();
    }

    public class TMP_Text : MaskableGraphic
    {
        private string _text = "";

        public virtual string text
        {
            get => _text;
            set => _text = value ?? "";
        }

        public float fontSize { get; set; } = 36f;
        public FontStyles fontStyle { get; set; }
        public TextAlignmentOptions alignment { get; set; }
        public TextOverflowModes overflowMode { get; set; }
        public bool enableAutoSizing { get; set; }
        public bool richText { get; set; } = true;
        public TMP_FontAsset font { get; set; }
        public Material fontMaterial { get; set; }
        public Material fontSharedMaterial { get; set; }
        public TMP_ColorGradient colorGradientPreset { get; set; }
        public bool enableVertexGradient { get; set; }
        public int maxVisibleCharacters { get; set; } = 99999;
        public Color outlineColor { get; set; }
        public float outlineWidth { get; set; }
        /// <summary>
        /// Built anew on each read with only characterCount, so linkCount is 0 and linkInfo is
        /// empty; TextMesh Pro fills textInfo when it generates the mesh.
        /// </summary>
        public TMP_TextInfo textInfo => new TMP_TextInfo { characterCount = _text.Length };

        /// <summary>Width estimate: the engine measures glyphs; here half the font size a character.</summary>
        public float preferredWidth => _text.Length * fontSize * 0.5f;
        public float preferredHeight => fontSize * (1 + _text.Count(c => c == '\n'));

        public void SetText(string sourceText) => text = sourceText;
        /// <summary>
        /// Only the literal {0} is replaced, using the float's default ToString; TextMesh Pro also
        /// reads a decimal count such as {0:2}.
        /// </summary>
        public void SetText(string format, float arg0) => text = format.Replace("{0}", arg0.ToString());
        /// <summary>
        /// Does nothing here; in TextMesh Pro it regenerates the mesh and textInfo at once.
        /// </summary>
        public void ForceMeshUpdate() { }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TextMeshPro : TMP_Text { }

    public static class TMP_TextUtilities
    {
        /// <summary>
        /// Both always give -1 here, as if nothing were under the position; TextMesh Pro returns
        /// the index of the character or link that was hit.
        /// </summary>
        public static int FindIntersectingCharacter(TMP_Text text, Vector3 position, Camera camera, bool visibleOnly) => -1;
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera) => -1;
    }

    [Serializable]
    public abstract class TMP_InputValidator : ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }

    public class TMP_InputField : Selectable
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }
        public enum CharacterValidation { None, Digit, Integer, Decimal, Alphanumeric, Name, Regex, EmailAddress, CustomValidator }

        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }
        public class SelectionEvent : UnityEvent<string> { }

        private string _text = "";

        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public SubmitEvent onSubmit { get; set; } = new SubmitEvent();
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public SelectionEvent onSelect { get; set; } = new SelectionEvent();
        public SelectionEvent onDeselect { get; set; } = new SelectionEvent();
        public ContentType contentType { get; set; }
        public LineType lineType { get; set; }
        public CharacterValidation characterValidation { get; set; }
        public TMP_InputValidator inputValidator { get; set; }
        public int characterLimit { get; set; }
        public TMP_Text textComponent { get; set; }
        public Graphic placeholder { get; set; }
        public bool isFocused { get; private set; }
        public int caretPosition { get; set; }
        public bool readOnly { get; set; }

        public string text
        {
            get => _text;
            set => SetText(value, true);
        }

        public void SetTextWithoutNotify(string value) => SetText(value, false);

        private void SetText(string value, bool notify)
        {
            var v = value ?? "";
            if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
            if (v == _text) return;
            _text = v;
            if (textComponent != null) textComponent.text = v;
            if (notify) onValueChanged.Invoke(v);
        }

        /// <summary>Types one character at the caret, through the validator when one is set.</summary>
        public void Type(char ch)
        {
            var t = _text;
            int pos = Math.Min(caretPosition, t.Length);
            if (inputValidator != null)
            {
                if (inputValidator.Validate(ref t, ref pos, ch) == '\0') return;
            }
            else
            {
                t = t.Insert(pos, ch.ToString());
                pos++;
            }
            caretPosition = pos;
            text = t;
        }

        public void ActivateInputField() => isFocused = true;
        public void DeactivateInputField()
        {
            isFocused = false;
            onEndEdit.Invoke(_text);
        }
    }

    public class TMP_Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
            public string text { get; set; }
            public Sprite image { get; set; }
        }

        public class DropdownEvent : UnityEvent<int> { }

        private int _value;
        public List<OptionData> options { get; set; } = new List<OptionData>();
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public TMP_Text captionText { get; set; }

        public int value
        {
            get => _value;
            set
            {
                int v = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1);
                if (_value == v) return;
                _value = v;
                RefreshShownValue();
                onValueChanged.Invoke(v);
            }
        }

        /// <summary>
        /// Stores v without clamping it, unlike the value setter here and TMP_Dropdown, which clamp
        /// it to the option range.
        /// </summary>
        public void SetValueWithoutNotify(int v) { _value = v; RefreshShownValue(); }
        public void AddOptions(List<string> list) => options.AddRange(list.Select(s => new OptionData(s)));
        public void AddOptions(List<OptionData> list) => options.AddRange(list);
        public void ClearOptions() { options.Clear(); _value = 0; }

        public void RefreshShownValue()
        {
            if (captionText != null) captionText.text = _value < options.Count ? options[_value].text : "";
        }
    }
}
