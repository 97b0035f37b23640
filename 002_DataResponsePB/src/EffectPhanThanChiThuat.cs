/*
 * Loads a skill's cast effect as a Spine skeleton and plays one of its animations, then starts
 * EffectControl's shared override lerp in white for 0.45 s once the animation passes 70% of its
 * length. Init follows a chain of config lookups: skill id, then SkillCFG, then the cast
 * ModelEffectCFG, then its Vfx ModelEffectCFG. The resource path of that last entry selects the
 * skeleton asset taken from CacheControl, and OnDisable hands the asset back.
 */
using System;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EffectPhanThanChiThuat : EffectAbility
{
	[SerializeField]
	private SkeletonAnimation _visual;

	public override void Init(params object[] data)
	{
		ColorUtility.TryParseHtmlString("#ecd399", out EffectAbility.COLOR_TEXT_NORMAL);
		// With no arguments nothing is loaded. Otherwise data[0] must format to an int skill id,
		// because int.Parse throws on anything else.
		if (data.Length != 0)
		{
			SkillCFG data2 = DataResourceC.GetData<SkillCFG>(int.Parse(data[0].ToString()));
			ModelEffectCFG data3 = DataResourceC.GetData<ModelEffectCFG>(int.Parse(data2._IDModelEffectAbilityCast.ToString()));
			if (data3 != null)
			{
				ModelEffectCFG data4 = DataResourceC.GetData<ModelEffectCFG>(int.Parse(data3._Vfx_id.ToString()));
				this._skeletonDataAsset = CacheControl.GetSkeletonDataAssetEffect(data4._PathResource, 0UL, true);
				this._visual.skeletonDataAsset = this._skeletonDataAsset;
				this._visual.Initialize(true);
				this.SetScale(data3._Vfx_scale.x, data3._Vfx_scale.y);
				this.nameSkill.text = data2.name;
				// The time comes from the Vfx entry, while the scale above came from the cast
				// entry.
				this.time = IntX.Parse(data4._Vfx_time);
			}
		}
	}

	private async void Active(int indexSkill)
	{
		try
		{
			// indexSkill picks an animation by its position in the skeleton's list, not by its
			// name.
			string name = this._visual.Skeleton.Data.Animations.Items[indexSkill].Name;
			this._visual.loop = false;
			this._visual.AnimationName = name;
			this._visual.transform.localScale = EffectAbility._localScaleVisual;
			EffectAbility.SizeDist sizeEFById = EffectAbility.GetSizeEFById(this._visual.Skeleton.Data.Name.ToLower());
			this.SetPositionTextEffect(sizeEFById, EffectAbility.S_TYPE.PORTRAIT, true);
			this.animator.Play("Animation");
			TrackEntry trackEntry = this._visual.AnimationState.SetAnimation(0, name, false);
			if (trackEntry != null)
			{
				// Waits until playback reaches 70% of the animation's end time; for example, with
				// AnimationEnd at 2.0 s the lerp starts at 1.4 s.
				await UniTask.WaitUntil(() => (double)trackEntry.AnimationTime >= (double)trackEntry.AnimationEnd * 0.7);
			}
			EffectControl.Instance.ILERP_OVERRIDE_BASIC.color = Color.white;
			EffectControl.Instance.ILERP_OVERRIDE_BASIC.duration = 0.45f;
			EffectControl.Instance.ILERP_OVERRIDE_BASIC.StartLerp();
		}
		catch (Exception ex)
		{
			// Any failure in this flow is only logged with its stack trace and is not rethrown.
			Debug.LogError(Str.BuildStr(new object[] { "Err:EffectAbility: ", ex.StackTrace }));
		}
	}

	private void OnDisable()
	{
		SkeletonAnimation visual = this._visual;
		if (visual == null)
		{
			return;
		}
		// Releases the skeleton asset that Init took from CacheControl.
		CacheControl.RemoveSkeletonDataAssetEffect(visual.skeletonDataAsset);
	}
}
