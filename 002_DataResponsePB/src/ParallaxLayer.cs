using UnityEngine;

public class ParallaxLayer : MonoBehaviour
{
    [Header("Parallax Settings")]
    [Range(-1f, 1f)] public float parallaxFactor = 0.5f; // tốc độ ngang
    [Range(-1f, 1f)] public float parallaxFactorY = 0.5f; // tốc độ dọc
    public bool lockY = false; // khóa trục y
    [Header("Loop Settings")]
    public bool infinite = true; // loop vô hạn ngang

    private Transform cam;
    private float spriteWidth; // chiều rộng 1 sprite (scale)

    
    float startY;

    float startX;
    void Start()
    {
        cam = Camera.main.transform;
        startY = transform.position.y;
        startX = transform.position.x;
        // tính chiều rộng sprite theo world scale
        spriteWidth = GetComponent<SpriteRenderer>().bounds.size.x;
    }

    /// <summary>
    /// The layer's x is startX plus the camera x times the factor, so a factor of 1 keeps the
    /// layer locked to the camera and 0 leaves it at startX.
    /// </summary>
    void LateUpdate()
    {
        // offset dựa trên camera
        float distX = cam.position.x * parallaxFactor;

        float offsetX = (startX + distX);

        // Infinite horizontal scroll 
        if (infinite)
        {
            // Moves startX by one sprite width whenever the camera drifts more than a width away,
            // so the tiled sprite keeps repeating.
            float camOffsetX = cam.position.x - distX;

            // Nếu lệch quá 1 sprite, dịch sang trái/phải
            if (camOffsetX > startX + spriteWidth)
            {
                startX += spriteWidth;
            }
            else if (camOffsetX < startX - spriteWidth)
            {
                startX -= spriteWidth;
            }
        }

        // With lockY, the layer keeps its starting height; otherwise it follows the camera y
        // scaled by the vertical factor.
        float posY = lockY ? startY : startY + (cam.position.y * parallaxFactorY);

        
        transform.position = new Vector3(offsetX , posY, transform.position.z);

    }
}
