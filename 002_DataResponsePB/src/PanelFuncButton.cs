using UnityEngine;

/// <summary>
/// This component has no behaviour yet; both of its Unity callbacks are empty.
/// </summary>
public class PanelFuncButton : MonoBehaviour
{
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
