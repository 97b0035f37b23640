using UnityEngine;

/// <summary>
/// The flying-stone effect shown when a stone chest is opened; GameManager keeps them in
/// _listFxDatDa.
/// </summary>
public class FxDatDaBayLen : MonoBehaviour
{
}
