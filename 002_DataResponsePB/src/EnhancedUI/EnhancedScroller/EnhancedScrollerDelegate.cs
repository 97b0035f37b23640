using UnityEngine;
using EnhancedUI;

namespace EnhancedUI.EnhancedScroller {
	/// <summary>
	/// When the scroller has snapped a cell to position (after being
	/// manually scrolled), it will optionally send out a delegate with 
	/// the index of that cell and its cell view.
	/// </summary>
	/// <param name="scroller">Scroller.</param>
	/// <param name="cellIndex">Cell index.</param>
	/// <param name="cellView">Cell view.</param>
	public delegate void ScrollerSnappedDelegate(EnhancedScroller scroller, int cellIndex, int dataIndex, EnhancedScrollerCellView cellView);

	/// <summary>
	/// When the scroller is scrolled, it will optionally send out a 
	/// delegate with its normalized scroll values in terms of x and y
	/// between 0 and 1 as well as if the scroller is scrolling forward
	/// (down or to the right) or backward.
	/// </summary>
	/// <param name="scroller">Scroller.</param>
	/// <param name="val">Value.</param>
	/// <param name="scrollPosition">Scroll position.</param>
	public delegate void ScrollerScrolledDelegate(EnhancedScroller scroller, Vector2 val, float scrollPosition);

	/// <summary>
	/// When the scroller starts or stops scrolling, it will optionally
	/// send out a delegate to inform other objects in the code.
	/// </summary>
	/// <param name="scroller">Scroller.</param>
	/// <param name="scrolling">If set to <c>true</c> scrolling.</param>
	public delegate void ScrollerScrollingChangedDelegate(EnhancedScroller scroller, bool scrolling);

	/// <summary>
	/// When a scroller snaps a cell, it will optionally send out a
	/// delegate to inform other objects in the code.
	/// </summary>
	/// <param name="scroller">Scroller.</param>
	/// <param name="tweening">If set to <c>true</c> tweening.</param>
	public delegate void ScrollerTweeningChangedDelegate(EnhancedScroller scroller, bool tweening);

	/// <summary>
	/// A delegate to be called when a cell view's visibility changes.
	/// The delegate will get sent the cell view whose visibility has changed.
	/// </summary>
	/// <param name="cellView">Cell view.</param>
	public delegate void CellViewVisibilityChangedDelegate(EnhancedScrollerCellView cellView);

	/// <summary>
	/// A delegate to be sent when a cell view is recycled and will soon
	/// be reused by the scroller. The delegate will get sent the cell view.
	/// </summary>
	/// <param name="cellView">Cell view.</param>
	public delegate void CellViewWillRecycleDelegate(EnhancedScrollerCellView cellView);

	/// <summary>
	/// This is the interface that defines that methods that the scroller will
	/// call to set the sizes and cell views for the scroller. You must 
	/// implement one of these on any controller you use with a scroller.
	/// </summary>
	public interface IEnhancedScrollerDelegate {
		/// <summary>
		/// This is called by the scroller when it wants to know the size of each cell.
		/// </summary>
		/// <param name="scroller">The scroller calling the delegate.</param>
		/// <param name="dataIndex">The data index that is being requested.</param>
		/// <returns>Height or width of the cell.</returns>
		float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
		/// <summary>
		/// This is called by the scroller when it wants to know the number of cells.
		/// </summary>
		/// <returns>The number of cells.</returns>
		/// <param name="scroller">The scroller calling the delegate.</param>
		int GetNumberOfCells(EnhancedScroller scroller);
		/// <summary>
		/// This is called by the scroller as the user scrolls and new cells are brought into view. 
		/// </summary>
		/// <returns>The cell view to be used by the scroller.</returns>
		/// <param name="scroller">The scroller calling the delegate.</param>
		/// <param name="dataIndex">The data index that is being requested.</param>
		/// <param name="cellIndex">The cell index that is being requested.</param>
		EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
	}

}
