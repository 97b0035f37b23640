/*
 * Keeps a transform's sibling index, parent transform and layout group together as one value.
 */
using UnityEngine;
using UnityEngine.UI;

public struct CacheLookAtButton
{
	public int SiblingIndex;

	public Transform TransformParent;

	public LayoutGroup Layout;
}
