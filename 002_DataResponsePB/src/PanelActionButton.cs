using UnityEngine;

/// <summary>
/// A MonoBehaviour with empty Start and Update hooks.
/// </summary>
public class PanelActionButton : MonoBehaviour
{
   

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
      
    }
}
