using System;
using DataResponsePB;
using Newtonsoft.Json;

/// <summary>
/// The lucky wheel's requests: paying a roll's cost and fetching the rolled gift. Each goes to the
/// game server; its callback is kept until the reply is handed to OnSwallowResult or
/// OnFetchGiftResult (no reply handler is registered for these codes yet).
/// </summary>
public static class ServiceApi
{
    public enum TypeSwallow
    {
        // No number in the sources.
        WHEEL_OF_FORTUNE = -1
    }

    public enum TypeGiftId
    {
        // No number in the sources.
        WHEEL_OF_FORTUNE = -1
    }

    static Action<int, bool> _swallowCallback;
    static Action<int, bool, string, string> _fetchGiftCallback;

    public static void sendSwallow(int type, long value, Action<int, bool> callback)
    {
        _swallowCallback = callback;
        NetworkManager.Instance.SendOut(new PBIntLong { Key = type, Value = value }, NetworkManager.GameServerTarget, CMDClient.SWALLOW);
    }

    public static void sendFetchGift(int giftType, int id, string type, int number, string data, Action<int, bool, string, string> callback)
    {
        _fetchGiftCallback = callback;
        string request = JsonConvert.SerializeObject(new { giftType, id, type, number, data });
        NetworkManager.Instance.SendOut(new PBString { Value = request }, NetworkManager.GameServerTarget, CMDClient.FETCH_GIFT);
    }

    public static void OnSwallowResult(int resCode, bool isSuccess)
    {
        var callback = _swallowCallback;
        _swallowCallback = null;
        callback?.Invoke(resCode, isSuccess);
    }

    public static void OnFetchGiftResult(int resCode, bool isSuccess, string dataString, string dataJson)
    {
        var callback = _fetchGiftCallback;
        _fetchGiftCallback = null;
        callback?.Invoke(resCode, isSuccess, dataString, dataJson);
    }
}
