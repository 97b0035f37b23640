/// <summary>
/// Result codes are static ints set by the static constructor: -1 for UNKNOW, 0 for SUCCESS, 1001
/// to 1005 for FAIL through WRONG, and 2001 and 2003 for SUCCESS_NOT_CHAR and LOGIN_OTHER.
/// </summary>
public class ERROR_CODE
{
	static ERROR_CODE()
	{
		ERROR_CODE.UNKNOW = -1;
		ERROR_CODE.SUCCESS = 0;
		ERROR_CODE.FAIL = 1001;
		ERROR_CODE.FAIL_CREATE_CHARACTER = 1002;
		ERROR_CODE.LOG_OUT = 1003;
		ERROR_CODE.KICK_OFF = 1004;
		ERROR_CODE.WRONG = 1005;
		ERROR_CODE.SUCCESS_NOT_CHAR = 2001;
		ERROR_CODE.LOGIN_OTHER = 2003;
	}

	public static int UNKNOW;

	public static int SUCCESS;

	public static int FAIL;

	public static int FAIL_CREATE_CHARACTER;

	public static int LOG_OUT;

	public static int KICK_OFF;

	public static int WRONG;

	public static int SUCCESS_NOT_CHAR;

	public static int LOGIN_OTHER;
}
