/*
 * Scrolls the sprite material's main texture sideways by _speed per second of game time, updated
 * each fixed step.
 */
using UnityEngine;
public class ParrallaxEffect : MonoBehaviour
{
    [SerializeField] private float _speed;

    private Material _material;

    private void Awake()
    {
        _material = GetComponent<SpriteRenderer>().material;
    }

    private void FixedUpdate()
    {
        var offset = new Vector2(Time.time * _speed, 0);
        _material.SetTextureOffset("_MainTex", offset);
    }
}
