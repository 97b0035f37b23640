/*
 * Header cell view that casts the given Data to HeaderData and writes its category into the Text
 * component.
 */
using UnityEngine;
using UnityEngine.UI;

namespace EnhancedScrollerDemos.MultipleCellTypesDemo
{
	//每个Header cell都是 HeaderData
	public class CellViewHeader : CellView
	{
		private HeaderData _headerData;
		public Text categoryText;

		public override void SetData(Data data)
		{
			_headerData = data as HeaderData;
			categoryText.text = _headerData.category;
		}
	}
}
