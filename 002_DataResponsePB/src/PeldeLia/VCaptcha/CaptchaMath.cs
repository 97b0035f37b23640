/*
 * Shows one random question from a JSON list and checks the typed reply against that list. Init
 * must run first: it stores the CaptchaManager, and Check parses that manager's TextFileMath text
 * again on each try, so the data given to Init and that file should hold the same questions. A
 * right answer raises OnCaptchaSuccess and destroys this object, and a wrong one clears the field
 * and shows an error.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PeldeLia.VCaptcha{
	public class CaptchaMath : MonoBehaviour {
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
			// Both the confirm button and submitting the input field run the same Check.
			if(btnConfirm != null) btnConfirm.onClick.AddListener(Check);
			
			if(inputAnswer != null) inputAnswer.onSubmit.AddListener((string str) => Check());
			if(btnClose != null){
				btnClose.onClick.AddListener(()=>{
					Close();
				});
			}
		}
		public void Close(){
			if(this.gameObject != null){
				Destroy(this.gameObject);
			}
		}
		public void Init(CaptchaManager parent, string data){
			_captchaManager = parent;
			CaptchaMathDataList jsonData = JsonUtility.FromJson<CaptchaMathDataList>(data);
			// Random.Range with ints excludes the maximum, so with 3 items the index is 0, 1 or 2.
			// An empty list gives 0, and the next line throws.
			int index = Random.Range(0, jsonData.items.Count);
			CaptchaMathData question = jsonData.items[index];
			questionLabel.text = question.question;
		}
		public void Check(){
			CaptchaMathDataList jsonData = JsonUtility.FromJson<CaptchaMathDataList>(_captchaManager.TextFileMath.text);
			bool check = false;
			// The entry is found by its question text. If two entries share a question, either
			// answer is accepted.
			foreach (CaptchaMathData q in jsonData.items) {
				if(questionLabel.text == q.question){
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
			this.StopCoroutine("RemoveError");
			this.StartCoroutine("RemoveError");
		}
	}

	/// <summary>The question list of a captcha file: {"items":[{"question":..,"answer":..}]}.</summary>
	[System.Serializable]
	public class CaptchaMathDataList {
		public System.Collections.Generic.List<CaptchaMathData> items;
	}

	[System.Serializable]
	public class CaptchaMathData {
		public string question;
		public string answer;
	}
}
