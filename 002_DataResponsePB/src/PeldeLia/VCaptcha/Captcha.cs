using System.Collections.Generic;
using UnityEngine;

namespace PeldeLia.VCaptcha
{
    /// <summary>
    /// The puzzle captcha: the pieces it accepts are listed in PuzzlePartList (a Puzzle piece not
    /// listed here destroys itself).
    /// </summary>
    public class Captcha : MonoBehaviour
    {
        public List<Transform> PuzzlePartList = new List<Transform>();
    }
}
