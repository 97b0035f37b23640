/*
 * Marks a puzzle piece as prepared only when the Captcha two levels up lists this transform in
 * PuzzlePartList; otherwise the piece destroys itself after 0.1 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PeldeLia.VCaptcha
{
    public class Puzzle : MonoBehaviour
    {
        public Captcha captcha;
        [HideInInspector]
        public bool isPrepared = false;
        void Awake()
        {
            captcha = transform.parent.parent.GetComponent<Captcha>();
            if (captcha == null || !captcha.PuzzlePartList.Contains(transform))
            {
                Destroy(this.gameObject, 0.1f);
                return;
            }

            isPrepared = true;
        }
    }
}
