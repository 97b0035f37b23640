using TMPro;
using UnityEngine;

public class DropdownSample : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI text;

	[SerializeField]
	private TMP_Dropdown dropdownWithoutPlaceholder;

	[SerializeField]
	private TMP_Dropdown dropdownWithPlaceholder;

	/// <summary>
	/// Appends to the text and never clears it, so repeated clicks pile up output.
	/// </summary>
	public void OnButtonClick()
	{
		if (dropdownWithoutPlaceholder.value >= 0)
		{
			for (int i = 0; i < dropdownWithoutPlaceholder.options.Count; i++)
			{
				TMP_Dropdown.OptionData optionData = dropdownWithoutPlaceholder.options[i];
				string text = ((i != dropdownWithoutPlaceholder.value) ? "UNSELECTED" : "SELECTED");
				this.text.text = this.text.text + "\n\"" + optionData.text + "\"\nstatus: " + text;
			}
			this.text.text += "\n\n";
		}
		// For the placeholder dropdown, value 0 prints nothing. For value 2, option index 3 is
		// marked SELECTED.
		if (dropdownWithPlaceholder.value - 1 >= 0)
		{
			for (int j = 0; j < dropdownWithPlaceholder.options.Count; j++)
			{
				TMP_Dropdown.OptionData optionData2 = dropdownWithPlaceholder.options[j];
				string text2 = ((j - 1 != dropdownWithPlaceholder.value) ? "UNSELECTED" : "SELECTED");
				this.text.text = this.text.text + "\n\"" + optionData2.text + "\"\nstatus: " + text2;
			}
		}
	}
}
