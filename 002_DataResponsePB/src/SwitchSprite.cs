/*
 * Cycles a SpriteRenderer through a sprite list, showing the next sprite every _frameUpdate
 * physics steps and wrapping back to the first after the last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class SwitchSprite : MonoBehaviour
{
	private void FixedUpdate()
	{
		if (this._renderer == null)
		{
			return;
		}
		if (this._sprites == null || this._sprites.Count <= 0)
		{
			return;
		}
		if (this._index >= this._sprites.Count)
		{
			return;
		}
		this._frame++;
		// The index is incremented before the assignment, so the first change shows sprite 1.
		// Sprite 0 appears only after the list wraps.
		if (this._frame >= this._frameUpdate)
		{
			this._frame = 0;
			this._index++;
			if (this._index >= this._sprites.Count)
			{
				this._index = 0;
			}
			this._renderer.sprite = this._sprites[this._index];
		}
	}

	[SerializeField]
	private SpriteRenderer _renderer;

	[SerializeField]
	private List<Sprite> _sprites;

	[SerializeField]
	private int _frameUpdate;

	private int _frame;

	private int _index;
}
