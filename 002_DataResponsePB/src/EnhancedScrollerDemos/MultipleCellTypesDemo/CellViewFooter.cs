/*
 * Footer cell that inherits the base CellView unchanged, including its empty SetData.
 */
namespace EnhancedScrollerDemos.MultipleCellTypesDemo
{
	public class CellViewFooter : CellView
	{
		
	}
}
