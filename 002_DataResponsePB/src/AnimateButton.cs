using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Frame animation of a button's image: plays the current frame set (frames) one frame every
/// speed seconds; frames1 is the idle set, frames2 the pressed set.
/// </summary>
public class AnimateButton : MonoBehaviour
{
    public Sprite[] frames;
    public Sprite[] frames1;
    public Sprite[] frames2;
    public float speed = 0.1f;

    private Image image;
    private float timer;
    private int index;

    private void Update()
    {
        if (frames == null || frames.Length == 0) return;
        if (image == null) image = GetComponent<Image>();
        if (image == null) return;
        timer += Time.deltaTime;
        if (timer < speed) return;
        timer = 0f;
        index = (index + 1) % frames.Length;
        image.sprite = frames[index];
    }
}
