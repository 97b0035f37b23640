using System;

public class LoginResponse
{
    public int code; //0: Đăng nhập thành công (cần nhập tiếp Mã Giới Thiệu ) ; 1: Đăng nhập thành công và được cấp Mã Giới Thiệu, 69 : Token ko hợp lệ, 70 : Chưa bind SĐT, 71 : Chưa bind Email, 72 : Chưa verify Email, 73 : Chưa verify SĐT
    public string message;
    public string token;
    public int lastServer;
    public string tokenAccount;
}

[Serializable]
public class ServerInfo
{
    public int id;
    public string serverName;
    public string ip;
    public int port;
    public int totalAccount;
    public int maxAccount;
    public int serverNew;
    public int minVersion;
    public int open;
    public string closedMessage;
    /// <summary>The server's help page (HuongDanClickableText's link); not in this version's server list, so it stays null.</summary>
    public string LinkHelp;

    public bool IsVersionAllowed()
    {
        // Release builds pass GamePref.serverMinVersion as the client bound. Other builds pass
        // GamePref.GameVersionCode.
        return GamePref.Release?GamePref.CheckVersion(minVersion, GamePref.serverMinVersion, GamePref.serverMaxVersion)
        : GamePref.CheckVersion(minVersion, GamePref.GameVersionCode, GamePref.serverMaxVersion);
    }

    public bool IsOpen()
    {
        // Only exactly 1 counts as open. 0 and any other value count as closed.
        return open == 1;
    }
}

public class ListServer
{
    public int code;
    public string message;
    /// <summary>
    /// It starts as an empty list, so reading it before it is filled iterates nothing instead of
    /// hitting null.
    /// </summary>
    public System.Collections.Generic.List<ServerInfo> listServer = new System.Collections.Generic.List<ServerInfo>();
}
