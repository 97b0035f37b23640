/*
 * Simple-demo cell view with one Text field and a SetData method whose body is empty.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;

namespace EnhancedScrollerDemos.SuperSimpleDemo
{
    public class CellView : EnhancedScrollerCellView
    {
		public Text someTextText;
		
		public void SetData(Data data)
		{
		}
	}
}
