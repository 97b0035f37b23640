/*
 * Plays a transform effect on a role. Init loads the Vfx skeleton named by the given
 * ModelEffectCFG, fades it in, holds it, fades it out and then despawns the object to the pool.
 * When the role id matches the main player's, the work also runs through an EffectControl
 * sequence: a visual change with code 19, three skeletons animating, and, if effect information 50
 * enables it, audio plus extra VFX after the sequence. Other roles get the same fade, a visual
 * change with code 0, and only the main skeleton looping.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

public class Effect_BienHinh : EffectAbility
{
	[SerializeField]
	private SkeletonAnimation _visual;

	[SerializeField]
	private SkeletonAnimation _visual1;

	[SerializeField]
	private SkeletonAnimation _visual2;

	public override void Init(params object[] data)
	{
		ModelEffectCFG modelEffectCFG = data[0] as ModelEffectCFG;
		// data must hold a ModelEffectCFG followed by a boxed long role id; the cast throws if the
		// second item is not a long.
		long num = (long)data[1];
		if (modelEffectCFG == null)
		{
			return;
		}
		ModelEffectCFG data2 = DataResourceC.GetData<ModelEffectCFG>((int)modelEffectCFG._Vfx_id);
		if (data2 == null)
		{
			return;
		}
		// The role id is passed to the cache here, where EffectPhanThanChiThuat passes 0.
		this._skeletonDataAsset = CacheControl.GetSkeletonDataAssetEffect(data2._PathResource, num, true);
		this._visual.skeletonDataAsset = this._skeletonDataAsset;
		this._visual.Initialize(true);
		this.SetScale(modelEffectCFG._Vfx_scale.x, modelEffectCFG._Vfx_scale.y);
		string pathResource = data2._PathResource;
		if (num == CacheGame.GetIDRoleMainPlayer())
		{
			Sequence sequence = EffectControl.Instance.GetSequence(true);
			// Timeline: 0.3 s up to full, 1.5 s held at full, 0.3 s down to zero, so despawn comes
			// about 2.1 s after Init. The sequence leaves EffectControl's list as soon as the
			// first 0.3 s ends.
			this._visual.DOFade(1f, 0.3f).OnComplete(delegate
			{
				EffectControl.Instance.RemoveIntoSequenceList(sequence, this._visual.gameObject);
				this._visual.DOFade(1f, 1.5f).SetEase(Ease.Linear).OnComplete(delegate
				{
					this._visual.DOFade(0f, 0.3f).OnComplete(delegate
					{
						PoolControl.Despawn(base.gameObject);
					});
				});
			});
			EffectInformationCFG data3 = DataResourceC.GetData<EffectInformationCFG>(50);
			var changeIcon = modelEffectCFG._visualConfig_id;
			EffectControl.Instance.Is_SkeletonDataAssetNotNull(this._skeletonDataAsset, this._visual, changeIcon);
			EffectControl.Instance.Change_Visual(this, num, 19, changeIcon);
			base.StartCoroutine(this.RunAnimFx());
			if (data3 != null)
			{
				EffectControl instance = EffectControl.Instance;
				// Audio is attached to the bone when the config targets Me, and otherwise to the
				// visual's transform.
				Transform transform = ((data3._IDTransform != Base_Info.TRANSFORM.Me) ? this._visual.transform : this._bone);
				var playAudio = instance.GetAudioWhenEffect(transform, data3._AudioVolumn, EffectControl.Instance.GetListAudioPathSplit(data3._AudioPath), this, 0);
				if (data3.vfx_config != null && data3.vfx_config._IsEnable)
				{
					float blurParterSize = data2._BlurParterSize;
					float time = IntX.Parse(data2._Vfx_time);
					float startSizeConverted = EffectControl.Instance.GetStartSizeConverted(data2._ParticleSize);
					// These values are written onto the EffectVisual objects returned by the
					// config lookup, with no copy made here; the Vfx time replaces a visual's own
					// time only when _isUseTime is set.
					foreach (EffectVisual effectVisual in data3.vfx_config._EffectVisuals)
					{
						effectVisual._ID_RES = pathResource;
						effectVisual._ID_TIME = (data2._isUseTime ? time : effectVisual._ID_TIME);
						effectVisual._ID_BLUR_SIZE = blurParterSize;
						effectVisual._ID_SIZE = startSizeConverted;
						effectVisual._ID_TYPE = Base_Info.EFFECT_TYPE.Time;
						effectVisual._Id_IsUseColor = false;
						Log.LogColor("effectVisual._Id_IsUseColor = false;" + effectVisual._ID_TRANSFORM.ToString(), "#EEFAB6");
					}
					// Audio and VFX are deferred until the sequence reaches this appended
					// callback.
					EffectControl.Instance.AddAfterSeq(ref sequence, delegate
					{
						playAudio();
						this.DoCreateVfx(pathResource, data3.vfx_config, null, false, null, false);
					});
				}
			}
			EffectControl.Instance.AddIntoSequenceList(sequence, this._visual.gameObject);
			sequence.Play<Sequence>();
		}
		else
		{
			this._visual.DOFade(1f, 0.3f).OnComplete(delegate
			{
				this._visual.DOFade(1f, 1.5f).SetEase(Ease.Linear).OnComplete(delegate
				{
					this._visual.DOFade(0f, 0.3f).OnComplete(delegate
					{
						PoolControl.Despawn(base.gameObject);
					});
				});
			});
			var changeIcon2 = modelEffectCFG._visualConfig_id;
			EffectControl.Instance.Is_SkeletonDataAssetNotNull(this._skeletonDataAsset, this._visual, changeIcon2);
			EffectControl.Instance.Change_Visual(this, num, 0, changeIcon2);
			base.StartCoroutine(this.RunAnimFx2(num));
		}
	}

	private IEnumerator RunAnimFx()
	{
		// The one-frame wait makes the animations start on the frame after Init.
		yield return null;
		this._visual.SetAnimation(0, "Start", false);
		// _visual1 and _visual2 loop while the main skeleton plays "Start" once.
		this._visual1.SetAnimation(0, "Via", true);
		this._visual2.SetAnimation(0, "Cong", true);
		yield break;
	}

	private IEnumerator RunAnimFx2(long skinId)
	{
		yield return null;
		// For other roles only the main skeleton stays active, looping "animation".
		this._visual.gameObject.SetActive(true);
		this._visual1.gameObject.SetActive(false);
		this._visual2.gameObject.SetActive(false);
		this._visual.loop = true;
		this._visual.SetAnimation(0, "animation", true);
		yield break;
	}

	/// <summary>
	/// Left empty because the fade-out set up in Init already despawns the object.
	/// </summary>
	public override void Dispose()
	{
	}
}
