using System.Threading.Tasks;
using UnityEngine.SceneManagement;
using UnityEngine;
using JalnoVia.DesignPattern;
using DataResponsePB;

/// <summary>
/// Carries login and skill data across the load of the Gameplay scene and hands the login data over
/// once the scene is ready.
/// </summary>
public class SceneLoader : Singleton<SceneLoader>
{
    private const string _sceneGameplay = "Gameplay";

    private string _nameServerCurrent;

    private LoginInfoPB _dataLoginTemp;
    private ListSkillDataPB _dataSkillTemp;
    private ListSkillDataPB _dataBiThuatTemp;
    private InfoMapToPlayerJoinPB _infoMapTemp;

    private void OnEnable()
    {
        SceneManager.sceneLoaded += this.OnSceneGameplayLoaded;
    }

    private void OnDisable()
    {
        SceneManager.sceneLoaded -= this.OnSceneGameplayLoaded;
    }

    public void SetNameServerCurrent(string newName)
    {
        _nameServerCurrent = newName;
    }

    private void OnSceneGameplayLoaded(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
    {
        // Does nothing until LoadSceneGameplay has stored the login data, which happens only after
        // load and the IsUseGame wait; LoadSceneGameplay then calls this itself.
        if (_dataLoginTemp != null)
        {
            switch (PB.FIX_GAMEPLAY)
            {
                case 2:
                    GameManager.Instance.FirstLoadData(_dataLoginTemp);
                    break;
                case 3:
                    GameManager.Instance.FirstLoadData(_dataLoginTemp);
                    break;
                default:
                    // For values other than 2 or 3, the data is not loaded.
                    break;

            }
            // Handed over once: a later scene load (the return to the login scene, the next
            // login's Gameplay) does not hand the old login over again.
            _dataLoginTemp = null;
        }
    }

    public void LoadSkillProperties(ListSkillDataPB pb)
    {
        _dataSkillTemp = pb;
    }

    public void LoadBiThuatProperties(ListSkillDataPB pb)
    {
        _dataBiThuatTemp = pb;
    }

    /// <summary>
    /// async void: callers cannot await this, and exceptions are not returned to them. It polls
    /// every 10 ms, first for the scene load and then for PB.IsUseGame.
    /// </summary>
    public async void LoadSceneGameplay(LoginInfoPB pb)
    {
        AsyncOperation op = SceneManager.LoadSceneAsync(_sceneGameplay, LoadSceneMode.Single);
        while (op.isDone == false)
        {
            await Task.Delay(10);
        }

        while (PB.IsUseGame == false)
        {
            await Task.Delay(10);
        }

        // register data gameplay
        _dataLoginTemp = pb;
        this.OnSceneGameplayLoaded(SceneManager.GetActiveScene(), LoadSceneMode.Single);
    }
}
