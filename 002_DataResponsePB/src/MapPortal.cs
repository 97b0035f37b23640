using UnityEngine;

public class MapPortal : MonoBehaviour
{
    [SerializeField] private Transform _posTele;


    /// <summary>
    /// Characters entering the trigger are matched by tag here.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        //Sử dụng trong task Hồ lô
        if (other.CompareTag(StringConfig.Character))
        {
        }
    }
}
