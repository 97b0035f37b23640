using System.Collections.Generic;
using UnityEngine.Events;

public class ButtonController
{
    /// <summary>
    /// Add list sự kiện control
    /// </summary>
    public Dictionary<string, UnityAction> ListAction = new Dictionary<string, UnityAction>();

    /// <summary>
    /// Add sự kiện
    /// </summary>
    /// <param name="Key"></param>
    /// <param name="Value"></param>
    public void AddAction(string Key, UnityAction Value)
    {
    }

    /// <summary>
    /// Bắt sự kiện cần gọi
    /// </summary>
    /// <param name="Key"></param>
    public void InvokeAction(string Key)
    {
    }
}
