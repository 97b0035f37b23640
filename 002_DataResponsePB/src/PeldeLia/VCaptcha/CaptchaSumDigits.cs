/*
 * Presents a captcha that asks for a sum described by an expression and checks the typed number
 * against the value computed from that expression. Awake wires the buttons and the input field.
 * Init fills the question from a split data string and stores the owning CaptchaManager. Check
 * recomputes the expected answer from the manager's stored expression; on success it messages each
 * registered success receiver and closes, and on failure it shows an error, reports the failure
 * and clears the field. Init must run before Check, because Check reads _captchaManager.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PeldeLia.VCaptcha
{
    public class CaptchaSumDigits : MonoBehaviour
    {
        CaptchaManager _captchaManager;
        public Text questionLabel;
        public InputField inputAnswer;
        public Button btnConfirm;
        public Text txtError;
        public Button btnClose;

        void Awake()
        {
            // Clearing runtime listeners first leaves this component's handler as the only runtime
            // listener on each button.
            btnClose.onClick.RemoveAllListeners();
            btnClose.onClick.AddListener(delegate { Close(); });

            btnConfirm.onClick.RemoveAllListeners();
            btnConfirm.onClick.AddListener(delegate { Check(); });

            // Every typed character goes through FilterNumbersOnly, and the character it returns
            // is the one inserted.
            inputAnswer.onValidateInput = delegate (string input, int charIndex, char addedChar) {
                return CaptchaHandler.FilterNumbersOnly(input, charIndex, addedChar);
            };

            inputAnswer.onEndEdit.RemoveAllListeners();
            inputAnswer.onEndEdit.AddListener(delegate (string input)
            {
                // onEndEdit also fires when the field loses focus, so checking for Return in the
                // same frame limits the auto-check to pressing Enter, and only while verifyOnEnd
                // is set.
                if (CaptchaHandler.verifyOnEnd && Input.GetKeyDown(KeyCode.Return))
                {
                    Check();
                }
            });
        }

        public void Close()
        {
            // GameObject.Find only returns active objects, so the whole interface is hidden when
            // it is active, and otherwise only this panel is hidden.
            GameObject captchaInterface = GameObject.Find(CaptchaHandler.captchaInterfaceName);
            if (captchaInterface != null)
            {
                captchaInterface.SetActive(false);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void Init(CaptchaManager parent, string data)
        {
            // The first field must parse as an int and a second field must exist: int.Parse throws
            // on text that is not a number, and a missing separator makes split[1] throw.
            string[] split = data.Split(CaptchaHandler._captchaSplitChar);

            int captchaDigits = int.Parse(split[0]);
            string captchaExpression = split[1];

            // Bake operators vào expression
            string bakedExpr = CaptchaHandler.BakeOperatorsIntoExpression(captchaExpression);

            // The digit count and the baked expression are passed as the first and second format
            // arguments.
            questionLabel.text = string.Format(CaptchaHandler.captchaSumDigitsQuestion, captchaDigits, bakedExpr);

            _captchaManager = parent;
            CaptchaHandler.captchaOpened = true;
        }

        public void Check()
        {
            if (inputAnswer.text == "" || inputAnswer.text == null)
            {
                ShowError(CaptchaHandler.captchaErrorIsEmpty);
                return;
            }

            // Lookup by tag comes first and lookup by name is the fallback; failure messages go to
            // whichever object is found.
            GameObject captchaObj = GameObject.FindWithTag("Captcha");
            if (captchaObj == null)
            {
                captchaObj = GameObject.Find("CaptchaManager");
            }

            if (captchaObj != null)
            {
                // Tính kết quả từ expression (đã bake vào)
                string bakedExpr = CaptchaHandler.BakeOperatorsIntoExpression(_captchaManager.captchaExpression);
                // The comparison is on strings, so the input must match the decimal text exactly;
                // "07" does not match an answer of 7.
                string expectedAnswer = CaptchaHandler.CalculateExpression(bakedExpr).ToString();

                if (inputAnswer.text == expectedAnswer)
                {
                    if (CaptchaHandler._captchaSuccessMethods.Count > 0)
                    {
                        foreach (GameObject obj in CaptchaHandler._captchaSuccessMethods)
                        {
                            obj.SendMessage(CaptchaHandler._captchaSuccessMethodsMessageName, SendMessageOptions.DontRequireReceiver);
                        }

                        // Clearing the list after messaging means a later solve will not notify
                        // the same receivers again.
                        CaptchaHandler._captchaSuccessMethods.Clear();
                    }

                    Close();
                }
                else
                {
                    ShowError(CaptchaHandler.captchaErrorIsWrong);

                    // The method name comes from the manager, and the captcha type is sent as the
                    // message argument.
                    captchaObj.SendMessage(_captchaManager.capthcaOnFailedMethodName, CaptchaHandler.CaptchaTypes.CaptchaSumDigits);
                    inputAnswer.text = "";
                }
            }
            else
            {
                Debug.Log("Captcha is not found!");
            }
        }

        void ShowError(string msg)
        {
            txtError.text = msg;
            txtError.gameObject.SetActive(true);
            // Cancelling before re-invoking restarts the 5-second timer, so an earlier pending
            // hide cannot clear a newer error early.
            CancelInvoke(nameof(Captcha.HideError));
            Invoke(nameof(Captcha.HideError), 5f);
        }
    }
}
