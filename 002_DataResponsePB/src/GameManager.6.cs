using DataResponsePB;

public partial class GameManager
{
    /// <summary>
    /// The login data of LOGIN_SUCCESS (main character, skills, bag, missions, ...), as SceneLoader
    /// hands it over once the Gameplay scene is ready.
    /// </summary>
    public LoginInfoPB DataLoginFirst;

    /// <summary>
    /// The Gameplay scene is ready for the login data once its GameManager has started
    /// (SceneLoader.LoadSceneGameplay waits for PB.IsUseGame).
    /// </summary>
    private void Start()
    {
        PB.IsUseGame = true;
    }

    /// <summary>
    /// Keeps the login data and spawns the player on the map.
    /// </summary>
    public void FirstLoadData(LoginInfoPB data)
    {
        this.DataLoginFirst = data;
        this.SpawnPlayerFirstLogin();
    }
}
