/*
 * Holds a sibling index and a GameObject; changing its parent has no effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class FunctionButtonCheck : MonoBehaviour
{
    public int Sibling;
    public GameObject fakebtn;

    private void OnTransformParentChanged()
    {
      
    }
}
