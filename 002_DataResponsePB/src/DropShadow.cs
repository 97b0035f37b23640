/*
 * Declares the Inspector settings and cached state for a MonoBehaviour that works with a 2D
 * Rigidbody, a SpriteRenderer, a level layer mask and raycast results; no behaviour is defined
 * here.
 */
using UnityEngine;

public class DropShadow : MonoBehaviour
{
    public GameObject origin;

    public Transform partivle;

    private Rigidbody2D _rb;

    public float originOffset;

    public float offset;

    public float maxHeight;

    public LayerMask levelLayermask;

    protected SpriteRenderer m_SpriteRenderer;

    protected Vector3 m_OriginalSize;

    protected ContactFilter2D m_ContactFilter;

    /// <summary>
    /// Buffer for RaycastHit2D results, so 2D casts can fill an existing array instead of
    /// allocating a new one.
    /// </summary>
    protected RaycastHit2D[] m_ContactCache;

    private float height;

    private float ratio;

    private int count;

    private bool _check;
}
