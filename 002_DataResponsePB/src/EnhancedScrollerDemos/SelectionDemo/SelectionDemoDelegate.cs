using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

namespace EnhancedScrollerDemos.SelectionDemo
{
	/// <summary>
	/// Cell selection delegate
	/// </summary>
	/// <param name="cellView">selected cell's cell view.</param>
	public delegate void SelectedDelegate(EnhancedScrollerCellView cellView);

	/// <summary>
	/// Cell selected changed delegate
	/// </summary>
	/// <param name="val">Value.</param>
	public delegate void SelectedChangedDelegate(bool val);
}
