/*
 * Scrolls the renderer's main texture offset by speed per second, wrapping each axis into the
 * range 0 to 1; for example, x at 0.95 moving 0.1 becomes 0.05.
 */
using UnityEngine;
using UnityEngine.UI;

public class Water2DScript : MonoBehaviour
{
    public Vector2 speed;

    private Renderer rend;
    private Material mat;

    void Awake()
    {
        rend = GetComponent<Renderer>();
        mat = rend.material;
    }

    void LateUpdate()
    {
        Vector2 uv = mat.mainTextureOffset;
        uv.x = Mathf.Repeat(uv.x + speed.x * Time.deltaTime, 1);
        uv.y = Mathf.Repeat(uv.y + speed.y * Time.deltaTime, 1);
        mat.mainTextureOffset = uv;
    }
}
