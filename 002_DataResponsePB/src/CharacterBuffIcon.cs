/*
 * Holds a buff icon's id, time, image and countdown text for the UI; TimeDown returns 0 whatever
 * delta it is given.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CharacterBuffIcon : MonoBehaviour
{
    public int id;
    public float time;
    public Image Icon;
    public TextMeshProUGUI textTime;
    private float SecondCount;


    public void Init(int Id, long Time)
    {

    }
    public float TimeDown(float DeltaTime)
    {
        return 0;
    }
    public void Dispose()
    {
    }
}
