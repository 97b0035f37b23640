using System.Text.RegularExpressions;

/// <summary>
/// Checks what the player types on the login-scene panels (Login, ForgotPass) and turns the
/// account error codes the server answers with into the text shown.
/// </summary>
public class MessageManager
{
    private static MessageManager _instance;

    public static MessageManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MessageManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Letters, digits and underscore, 4 to 20 of them.
    /// </summary>
    public bool UsernameChecking(string userName)
    {
        return userName != null && Regex.IsMatch(userName, "^[A-Za-z0-9_]{4,20}$");
    }

    /// <summary>
    /// 6 to 32 characters, without spaces.
    /// </summary>
    public bool PasswordChecking(string password)
    {
        return password != null && Regex.IsMatch(password, "^\\S{6,32}$");
    }

    public bool EmailChecking(string email)
    {
        return email != null && Regex.IsMatch(email, "^[^@\\s]+@[^@\\s]+\\.[^@\\s]+$");
    }

    /// <summary>
    /// Six digits.
    /// </summary>
    public bool OtpChecking(string otp)
    {
        return otp != null && Regex.IsMatch(otp, "^[0-9]{6}$");
    }

    public string SetCodeError(string code)
    {
        switch (code)
        {
            case "PLAY_AC_011":
                return StringConfig.MESS_ACC_NOTFOUND;
            case "PLAY_AC_012":
                return StringConfig.MESS_PASS_INVALID1;
            case "PLAY_AC_008":
            case "PLAY_AC_024":
                return StringConfig.MESS_LOCK;
            default:
                return "Có lỗi xảy ra (" + code + "), vui lòng thử lại!";
        }
    }
}
