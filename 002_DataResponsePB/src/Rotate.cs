using UnityEngine;

public class Rotate : MonoBehaviour
{
    [SerializeField]
    float speed;
    // Update is called once per frame
    void Update()
    {
        // Subtracting turns the z angle clockwise by speed degrees per second, independent of
        // frame rate.
        this.transform.eulerAngles = this.transform.eulerAngles - new Vector3(0,0,speed * Time.deltaTime);
    }
}
