/*
 * Two TextMeshPro validators that judge one typed character at a time, insert an accepted
 * character at the caret and move the caret past it.
 */
using System;

namespace TMPro
{
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Codes 48–57 are '0'–'9'; returning '\0' rejects the character and leaves text and
            // pos unchanged.
            if (ch < 48 || ch > 57)
                return '\0';
            text = text.Insert(pos, ch.ToString());
            pos++;
            return ch;
        }
    }

    [Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Digits, '.' (46) and ',' (44) are accepted, and a comma is stored as a period, so
            // typing "1,5" yields "1.5".
            if ((ch < 48 || ch > 57) && ch != 46 && ch != 44)
                return '\0';
            if (ch == 44)
                ch = '.';
            // The text is rebuilt as the characters before pos, then the new character, then the
            // rest, which gives the same result as Insert.
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < pos; i++)
                stringBuilder.Append(text[i]);
            stringBuilder.Append(ch);
            for (int j = pos; j < text.Length; j++)
                stringBuilder.Append(text[j]);
            string text2 = stringBuilder.ToString();
            pos++;
            text = text2;
            return ch;
        }
    }
}
