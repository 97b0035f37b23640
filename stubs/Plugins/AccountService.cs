// Stand-in for the account web service (sign-in, e-mail OTP password reset) that ForgotPass talks to.
// No account service is served to this program: every request is answered as refused, through the
// same callback and error shape the real service uses, so the panel's error path runs.
using System;

public class AccountHandle
{
    public static AccountHandle Instance { get; } = new AccountHandle();

    public Action<string> CallbackSendOtpForgotPass;

    public Action<string> CallbackResetPass;

    public void V1_SendOtp_ForgotPass(string email)
    {
        CallbackSendOtpForgotPass?.Invoke(Refused());
    }

    public void V1_ChangePass_ForgotPass(string email, string otp, string newPass)
    {
        CallbackResetPass?.Invoke(Refused());
    }

    private static string Refused()
    {
        return "{\"error\":{\"code\":\"SERVICE_UNAVAILABLE\"}}";
    }
}

public static class ApiMessage
{
    /// <summary>True when the response carries no error object.</summary>
    public static bool CheckAPIResponse(string response)
    {
        return !string.IsNullOrEmpty(response) && !response.Contains("\"error\"");
    }
}

public class JsonError
{
    public ErrorBody error;

    public class ErrorBody
    {
        public string code;
    }
}
