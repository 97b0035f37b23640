/*
 * A MonoBehaviour over a scrollbar object and an image content object, with page buttons under
 * btnPageParent and a separate LastbtnPage button. It keeps a scroll position, a float array of
 * positions, a run flag, a timer and a remembered button with its number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SwipeScollView : MonoBehaviour
{
    public GameObject scrollbar;
    public GameObject imageContent;
    private float scroll_pos = 0;
    private float[] pos;
    private bool runIt;
    private float time;
    private Button takeTheBtn;
    private int btnNumber;
    [SerializeField] private Transform btnPageParent;
    [SerializeField] private Button LastbtnPage;

    private void Start()
    {
    }

    /// <summary>
    /// A coroutine that yields once, so when started its remaining work resumes on the next frame.
    /// </summary>
    IEnumerator FirstSetup()
    {
        yield return null;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void GecisiDuzenle(float distance, float[] pos, Button btn)
    {

    }

    public void WhichBtnClicked(Button btn)
    {

    }

    public void SetLastBtnActive(int Count)
    {
    }


    /// <summary>
    /// The page getters and both AddPage overloads return null, GetAllSlot returns null, and the
    /// counting methods return 0, so callers must handle null objects and lists.
    /// </summary>
    public GameObject AddPage(GameObject page)
    {
        return null;
    }

    public List<GameObject> AddPage(GameObject page, int count)
    {
        return null;
    }

    public List<GameObject> GetAllSlot()
    {
        return null;
    }

    /// <summary>
    /// Trả về số lượng slot đã thêm vào
    /// </summary>
    /// <returns></returns>
    public int CountActiveSlots()
    {
        return 0;
    }

    public void AddSlot(int count)
    {

    }


    public List<GameObject> GetAllPage()
    {
        return null;
    }

    public GameObject GetPage()
    {
        return null;
    }
    public GameObject GetPage(int Number)
    {
        return null;
    }
    public GameObject GetLastPage()
    {
        return null;
    }
    public int GetPageCount()
    {
        return 0;
    }

    public void NextDot()
    {

    }

    public void PrepDot()
    {

    }
}
