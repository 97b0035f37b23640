/*
 * Base cell view for this demo; CellViewHeader overrides its empty SetData.
 */
using EnhancedUI.EnhancedScroller;

namespace EnhancedScrollerDemos.MultipleCellTypesDemo
{
	public class CellView : EnhancedScrollerCellView
	{
		protected Data _data;
		
		public virtual void SetData(Data data)
		{
			
		}
	}
}
