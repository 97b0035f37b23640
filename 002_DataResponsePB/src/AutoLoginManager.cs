using UnityEngine;
using System;
using System.Collections;
/// <summary>
/// 自动登录管理器 - 测试专用
/// </summary>
public class AutoLoginManager : MonoBehaviour
{
    // 存储自动登录需要的参数
    private string _username;
    private string _password;
    private bool _shouldAutoLogin = false;
    private bool _shouldAutoFarm = false;
    private bool _shouldAutoMainMission = false;
    private bool _shouldAutoDailyMission = false;
    private bool _shouldUltraLow = false;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    private IEnumerator Start()
    {
        // 检查命令行参数
        ParseCommandLineArgs();

        if (_shouldUltraLow)
        {
            var text = XGame.ConfigUtils.GetTextByID(3210000);
            UIManager.Instance.ShowTips(text);
            yield return new WaitForSecondsRealtime(2.5f);
            yield return GameInit.SetUltraLow(new EventManager.EventArg());
        }

        // 测试参数
        if (!_shouldAutoLogin) yield break;
        RenderSettings.ambientIntensity = 1;
        //npc 死亡不会飘走
        XGame.ConfigUtils.IsTest = true;
        PlatformNativeAPIBinder.SdkMode = SdkMode.OneSdk;
        PerformAutoLogin();
    }

    /// <summary>
    /// 解析命令行参数
    /// </summary>
    private void ParseCommandLineArgs()
    {
        string[] args = System.Environment.GetCommandLineArgs();

#if UNITY_EDITOR
        _username = "autotest_user1";
        _password = "YOUR_PASSWORD";
        _shouldAutoLogin = true;
        _shouldAutoFarm = true;
        Debug.Log("[AutoLogin] Editor模式默认自动登录: " + _username);
#endif

        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "-username":
                    if (i + 1 < args.Length)
                    {
                        _username = args[i + 1];
                        _shouldAutoLogin = true;
                        Debug.Log("[AutoLogin] 检测到用户名参数: " + _username);
                        i++; // 跳过下一个参数
                    }
                    else
                    {
                        Debug.LogError("[AutoLogin] 缺少用户名值");
                    }

                    break;
                case "-password":
                    if (i + 1 < args.Length)
                    {
                        _password = args[i + 1];
                        Debug.Log("[AutoLogin] 检测到密码参数");
                        i++; // 跳过下一个参数
                    }
                    else
                    {
                        Debug.LogError("[AutoLogin] 缺少密码值");
                    }

                    break;
                case "-autologin":
                    if (i + 1 < args.Length)
                    {
                        string autoLoginValue = args[i + 1];
                        _shouldAutoLogin = autoLoginValue == "True" || autoLoginValue == "true" || autoLoginValue == "1";
                        Debug.Log("[AutoLogin] 自动登录标志: " + _shouldAutoLogin);
                        i++; // 跳过下一个参数
                    }

                    break;
                case "-autofarm":
                    if (i + 1 < args.Length)
                    {
                        string autoFarmValue = args[i + 1];
                        _shouldAutoFarm = autoFarmValue == "True" || autoFarmValue == "true" || autoFarmValue == "1";
                        Debug.Log("[AutoLogin] 自动挂机标志: " + _shouldAutoFarm);
                        i++; // 跳过下一个参数
                    }

                    break;
                case "-autolevel":
                    if (i + 1 < args.Length)
                    {
                        string autoLoginValue = args[i + 1];
                        _shouldAutoMainMission = autoLoginValue == "True" || autoLoginValue == "true" || autoLoginValue == "1";
                        Debug.Log("[AutoLogin] 自动主线任务: " + _shouldAutoMainMission);
                        i++; // 跳过下一个参数
                    }

                    break;
                case "-autotask":
                    if (i + 1 < args.Length)
                    {
                        string autoLoginValue = args[i + 1];
                        _shouldAutoDailyMission = autoLoginValue == "True" || autoLoginValue == "true" || autoLoginValue == "1";
                        Debug.Log("[AutoLogin] 自动日常任务: " + _shouldAutoDailyMission);
                        i++; // 跳过下一个参数
                    }

                    break;
                case "-ultralow":
                    if (i + 1 < args.Length)
                    {
                        string autoLoginValue = args[i + 1];
                        _shouldUltraLow = autoLoginValue == "True" || autoLoginValue == "true" || autoLoginValue == "1";
                        Debug.Log("[AutoLogin] 流畅模式: " + _shouldUltraLow);
                        i++; // 跳过下一个参数
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// 执行自动登录
    /// </summary>
    private void PerformAutoLogin()
    {
        if (string.IsNullOrEmpty(_username) || string.IsNullOrEmpty(_password))
        {
            Debug.LogError("[AutoLogin] 自动登录失败：缺少用户名或密码");
            return;
        }

        Debug.Log($"[AutoLogin] 开始自动登录 - 用户名: {_username}");


        PersistentData.Instance.SelectedServerIndex = 0;

        // 设置登录信息
        LoginInfo loginInfo = new LoginInfo(_username, _password, "smallHero");
        PersistentData.Instance.CurrentLoginInfo = loginInfo;

        DebugHelper.Instance.AutoFarm = _shouldAutoFarm;
        DebugHelper.Instance.AutoMainMission = _shouldAutoMainMission;
        DebugHelper.Instance.AutoDailyMission = _shouldAutoDailyMission;
        DebugHelper.Instance.AutoBattle = true;
    }
}
