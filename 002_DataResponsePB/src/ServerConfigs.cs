using System;

/// <summary>
/// Where the game server is: the settings GAME_SERVER_IP and GAME_SERVER_PORT (environment), by
/// default this machine (127.0.0.1) on port 7777.
/// </summary>
public static class ServerConfigs
{
    public static string IP_TCP = Environment.GetEnvironmentVariable("GAME_SERVER_IP") ?? "127.0.0.1";

    public static int PORT_TCP = int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out int port) ? port : 7777;
}
