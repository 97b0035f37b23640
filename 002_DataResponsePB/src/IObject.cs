/*
 * A lifecycle pair: Init with any number of untyped arguments, then Dispose.
 */
using UnityEngine;
using UnityEngine.UI;

public interface IObject
{
    void Init(params object[] data);
    void Dispose();
}
