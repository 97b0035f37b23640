/*
 * Abstract MonoBehaviour base that makes each subclass implement Show, Close, Init and Dispose.
 */
using UnityEngine;

public abstract class UIBase : MonoBehaviour
{
    public abstract void Show();
    public abstract void Close();
    
    public abstract void Init();
    public abstract void Dispose();
}
