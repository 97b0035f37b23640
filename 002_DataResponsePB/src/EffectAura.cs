/*
 * Turns on the lightning skeleton 1.4 seconds after this object is enabled and sets it looping its
 * "Lighing" animation, alongside the separate aura skeleton.
 */
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

public class EffectAura : MonoBehaviour
{
	[SerializeField]
	private SkeletonAnimation _aura;

	[SerializeField]
	private SkeletonAnimation _lighning;

	private void OnEnable()
	{
		base.StartCoroutine(this.Active());
	}

	private IEnumerator Active()
	{
		yield return new WaitForSeconds(1.4f);
		this._lighning.gameObject.SetActive(true);
		this._lighning.loop = true;
		this._lighning.AnimationName = "Lighing";
		yield break;
	}
}
