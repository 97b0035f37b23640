/*
 * Base for unit visuals: subclasses implement Init, ChangeType and Dispose, and share the name
 * label, Spine skeleton, shadow, spine parent and audio source fields.
 */
using System;
using Spine.Unity;
using TMPro;
using UnityEngine;

public abstract class UnitRenderer : MonoBehaviour
{
	/// <summary>
	/// Init takes untyped arguments, so each subclass sets their count and order.
	/// </summary>
	public abstract void Init(params object[] data);

	protected abstract void ChangeType(object type, long skinId);

	public abstract void Dispose();

	protected void LoadVariable()
	{
	}

	public virtual void ChangeLayerMask(int layerMask, int orderLayer = 1)
	{
	}

	public void SetFlip(bool flip)
	{
	}

	public bool IsFacingLeft()
	{
		return default(bool);
	}

	public bool IsFacingRight()
	{
		return default(bool);
	}

	/// <summary>
	/// Callers of FaceFlip get an obsolete warning naming IsFacingRight and IsFacingLeft.
	/// </summary>
	[ObsoleteAttribute("Use IsFacingRight() or IsFacingLeft() instead.")]
	public bool FaceFlip()
	{
		return default(bool);
	}

	protected UnitRenderer()
	{
	}

	[SerializeField]
	protected TMP_Text _unitName;

	[SerializeField]
	protected SkeletonAnimation _spine;

	[SerializeField]
	protected Transform _shadow;

	[SerializeField]
	protected Transform _spineParent;

	[SerializeField]
	protected AudioSource _source;
}
