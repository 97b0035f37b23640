using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

namespace EnhancedScrollerDemos.CellEvents
{
	/// <summary>
	/// When a cell button is clicked, it will pass the value of that cell
	/// to the delegate in text or integer format
	/// </summary>
	/// <param name="value">Value.</param>
	public delegate void CellButtonTextClickedDelegate(string value);
	/// <summary>
	/// This is the integer form of CellButtonTextClickedDelegate, so cells can pass values without
	/// parsing text.
	/// </summary>
	public delegate void CellButtonIntegerClickedDelegate(int value);
}
