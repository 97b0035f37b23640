using System.Text;

/// <summary>
/// Small calculations shared by the screens.
/// </summary>
public static class MathCalc
{
    /// <summary>
    /// The MD5 of the UTF-8 text as upper-case hex, as StartMenuManager keys its saved login.
    /// </summary>
    public static string GetMd5Hash(string input)
    {
        using (System.Security.Cryptography.MD5 md = System.Security.Cryptography.MD5.Create())
        {
            byte[] array = md.ComputeHash(Encoding.UTF8.GetBytes(input));
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                stringBuilder.Append(array[i].ToString("X2"));
            }
            return stringBuilder.ToString();
        }
    }
}
