/*
 * When OnButtonClick runs, appends to a label the status of every option in two TMP dropdowns.
 * Each option's text is followed by SELECTED if its index equals the dropdown's value, and by
 * UNSELECTED otherwise.
 */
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

	public void OnButtonClick()
	{
		// A value below 0 skips this block. Each click appends to the label and never clears it,
		// so the text grows with every click.
		if (dropdownWithoutPlaceholder.value >= 0)
		{
			for (int i = 0; i < dropdownWithoutPlaceholder.options.Count; i++)
			{
				TMP_Dropdown.OptionData optionData = dropdownWithoutPlaceholder.options[i];
				string text = ((i != dropdownWithoutPlaceholder.value) ? "UNSELECTED" : "SELECTED");
				this.text.text = this.text.text + "\n\"" + optionData.text + "\"\nstatus: " + text;
			}
			// The blank lines separate the first dropdown's list from the second; nothing is added
			// after the second list.
			this.text.text += "\n\n";
		}
		// For the placeholder dropdown, value -1 (placeholder shown) prints nothing. Otherwise the
		// option at index value is marked SELECTED.
		if (dropdownWithPlaceholder.value >= 0)
		{
			for (int j = 0; j < dropdownWithPlaceholder.options.Count; j++)
			{
				TMP_Dropdown.OptionData optionData2 = dropdownWithPlaceholder.options[j];
				string text2 = ((j != dropdownWithPlaceholder.value) ? "UNSELECTED" : "SELECTED");
				this.text.text = this.text.text + "\n\"" + optionData2.text + "\"\nstatus: " + text2;
			}
		}
	}
}
