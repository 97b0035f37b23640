using UnityEngine;

namespace GameStart
{
    /// <summary>
    /// Starts the game in its login scene and runs the frame loop until the game quits. The game
    /// server is at ServerConfigs' address (GAME_SERVER_IP / GAME_SERVER_PORT, 127.0.0.1:7777).
    /// With no screen here, the player's typing comes from the command line: user name, password
    /// and, for a new account, the character's name.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            EngineLoop.UseThisThread();
            GameScenes.Install();
            GameScenes.OpenLogin();
            if (args.Length >= 2) PlayerAtScreen.PlayLogin(args[0], args[1], args.Length > 2 ? args[2] : args[0]);
            EngineLoop.Run();
        }
    }
}
