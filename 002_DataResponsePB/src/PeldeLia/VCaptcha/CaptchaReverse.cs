/*
 * Works like the math captcha, but reads CaptchaManager.TextFileReverse. Init stores the manager
 * and shows one random question from the JSON it is given. Check re-reads the manager's file to
 * find the answer for the shown question. Success clears the input, raises OnCaptchaSuccess with
 * the question text and destroys this object, while failure clears the input and shows an error.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PeldeLia.VCaptcha{
	public class CaptchaReverse : MonoBehaviour {
		private CaptchaManager _captchaManager;
		/// <summary>
		/// Raised with the answer when it is right; CaptchaManager listens to it.
		/// </summary>
		public event UnityEngine.Events.UnityAction<string> OnCaptchaSuccess;
		public Text questionLabel;
		public InputField inputAnswer;
		public Button btnConfirm;
		public Text txtError;
		public Button btnClose;
		void Awake(){
			if(btnConfirm != null) btnConfirm.onClick.AddListener(Check);
			
			if(inputAnswer != null) inputAnswer.onSubmit.AddListener((string str) => Check());
			if(btnClose != null){
				btnClose.onClick.AddListener(()=>{
					Close();
				});
			}
		}
		/// <summary>
		/// Destroy removes the whole GameObject, so both the close button and a right answer end
		/// this instance.
		/// </summary>
		public void Close(){
			if(this.gameObject != null){
				Destroy(this.gameObject);
			}
		}
		public void Init(CaptchaManager parent, string data){
			_captchaManager = parent;
			CaptchaReverseDataList jsonData = JsonUtility.FromJson<CaptchaReverseDataList>(data);
			int index = Random.Range(0, jsonData.items.Count);
			CaptchaReverseData question = jsonData.items[index];
			questionLabel.text = question.question;
		}
		public void Check(){
			CaptchaReverseDataList jsonData = JsonUtility.FromJson<CaptchaReverseDataList>(_captchaManager.TextFileReverse.text);
			bool check = false;
			foreach (CaptchaReverseData q in jsonData.items) {
				// Compare returns 0 only when the strings are equal, case included. An empty input
				// therefore matches only an entry whose answer is also empty.
				if(System.String.Compare(q.question, questionLabel.text) == 0){
					if(System.String.Compare(q.answer, inputAnswer.text) == 0){
						check = true;
					}
				}
			}
			if(check){
				Debug.Log("OK");
				inputAnswer.text = "";
				OnCaptchaSuccess?.Invoke(questionLabel.text);
				Close();
			}else{
				Debug.Log("NO");
				inputAnswer.text = "";
				ShowError("BACA LAGI PERTANYAANNYA! JANGAN PARA DULU WOI!");
			}
			
		}
		private void ShowError(string msg){
			txtError.text = msg;
			txtError.gameObject.SetActive(true);
			// Stopping the coroutine named RemoveError before starting it again means a second
			// wrong answer restarts it rather than running two copies at once.
			this.StopCoroutine("RemoveError");
			this.StartCoroutine("RemoveError");
		}
	}

	/// <summary>The question list of a captcha file: {"items":[{"question":..,"answer":..}]}.</summary>
	[System.Serializable]
	public class CaptchaReverseDataList {
		public System.Collections.Generic.List<CaptchaReverseData> items;
	}

	[System.Serializable]
	public class CaptchaReverseData {
		public string question;
		public string answer;
	}
}
