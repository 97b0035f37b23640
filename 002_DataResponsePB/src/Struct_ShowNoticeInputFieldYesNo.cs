using TMPro;
using UnityEngine.Events;

public struct Struct_ShowNoticeInputFieldYesNo
{
	/// <summary>
	/// Only tile and yesAction are required. Every other setting falls back to the default here, so
	/// adding a parameter without a default would break existing call sites.
	/// </summary>
	public Struct_ShowNoticeInputFieldYesNo(string tile, UnityAction<string> yesAction, UnityAction<string> noAction = null, int characterLimit = 0, TMP_InputField.ContentType typeInput = TMP_InputField.ContentType.Standard, float waitingTime = 15f, string yesTxt = "Đồng ý", string noTxt = "Từ chối", bool needBtnTangGiam = true, long maxValue = 9999L, int imgTitle = 1)
	{
		this.Tile = tile;
		this.YesAction = yesAction;
		this.NoAction = noAction;
		// Zero is TMP_InputField's value for no length limit, which is the default here.
		this.CharacterLimit = characterLimit;
		this.TypeInput = typeInput;
		this.WaitingTime = waitingTime;
		this.YesTxt = yesTxt;
		this.NoTxt = noTxt;
		this.NeedBtnTangGiam = needBtnTangGiam;
		this.MaxValue = maxValue;
		this.imgTitle = imgTitle;
	}

	public string Tile;

	public UnityAction<string> YesAction;

	/// <summary>
	/// May be null when the caller passes no refuse action.
	/// </summary>
	public UnityAction<string> NoAction;

	public int CharacterLimit;

	public TMP_InputField.ContentType TypeInput;

	public float WaitingTime;

	public string YesTxt;

	public string NoTxt;

	public bool NeedBtnTangGiam;

	public long MaxValue;

	public int imgTitle;

	/// <summary>
	/// Texts of the input row (its title, the placeholder and its sprite name, and a line under it);
	/// the notice does not show them yet.
	/// </summary>
	public string inputTitle;

	public string placeHolderInput;

	public string sprHolderInput;

	public string placeHolderValue;
}
