/*
 * Shows a randomly chosen sprite on an Image, with an optional random Z rotation. Start validates
 * the array, deactivating the object when it is empty or all null, then picks a non-null sprite
 * and sets an absolute rotation. Refresh and RefreshAndGetSprite pick again on demand.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PeldeLia.VCaptcha
{
    public class RandomSprite : MonoBehaviour
    {
        public Sprite[] sprites;
        Image m_Image;
        public bool randomizeRotation = false;

        public void Refresh()
        {
            if (sprites.Length > 0)
            {
                if (m_Image == null)
                    m_Image = GetComponent<Image>();

                // The int overload of Random.Range excludes the maximum, so the index runs from 0
                // to Length-1.
                m_Image.sprite = sprites[Random.Range(0, sprites.Length)];

                if(randomizeRotation)
                    m_Image.transform.Rotate(0f, 0f, Random.Range(0, 360));
            }
        }

        public Sprite RefreshAndGetSprite()
        {
            Refresh();
            return m_Image.sprite;
        }

        void Start()
        {
            if (sprites.Length <= 0)
            {
                Debug.LogWarning("[VCaptcha] RandomSprite: sprites[] rỗng, GameObject fallback!");
                gameObject.SetActive(false);
                return;
            }
            int validCount = 0;
            for (int i = 0; i < sprites.Length; i++)
                if (sprites[i] != null) validCount++;

            if (validCount <= 0)
            {
                Debug.LogWarning("[VCaptcha] RandomSprite: tất cả sprites đều null, GameObject fallback!");
                gameObject.SetActive(false);
                return;
            }

            if (m_Image == null)
                m_Image = GetComponent<Image>();
            // With preserveAspect off, the sprite stretches to fill the Image rect.
            m_Image.preserveAspect = false;
            int idx = Random.Range(0, sprites.Length);
            // Tránh pick null (Random.Range có thể pick lại cùng null index)
            int safety = 0;
            // Retries are capped at 50 after the first pick, so if all 51 picks land on null
            // entries, a null sprite is assigned.
            while (sprites[idx] == null && safety++ < 50)
                idx = Random.Range(0, sprites.Length);
            m_Image.sprite = sprites[idx];
            if (randomizeRotation)
                m_Image.transform.rotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
        }

        void Update()
        {
        }
    }
}
