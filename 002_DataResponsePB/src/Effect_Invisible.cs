/*
 * Plays an invisibility effect on a role. Init loads the Vfx skeleton named by the first
 * ModelEffectCFG, positions the name and buff/debuff UI relative to it, and applies a Spine shader
 * material. When EffectControl.WaitForAnimationComplete calls back on that skeleton, the role's
 * visual changes with code 16, using the second config's visual id. A 1.5 s fade-in reapplies the
 * shader when it finishes, and effect information 36 can add audio and VFX after the sequence.
 * Dispose fades the skeleton out over 1.5 s, releases its cached asset and despawns the object.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

public class Effect_Invisible : EffectAbility
{
	private IEffect_TangHinh _master;

	/// <summary>
	/// Materials returned by Is_ListSkeletonNotNull; they are used again when the shader is
	/// reapplied after the fade-in.
	/// </summary>
	private List<Material> _originalMaterial;

	private List<Material> _materialOutline;

	private bool isMe;

	public override void Init(params object[] data)
	{
		ModelEffectCFG modelEffectCFG = data[0] as ModelEffectCFG;
		// The second config supplies only the visual id for the visual change.
		ModelEffectCFG modelEffectCFG2 = data[1] as ModelEffectCFG;
		if (modelEffectCFG == null)
		{
			return;
		}
		// Computed from _idRoleFrom as it stands when Init runs.
		this.isMe = CacheGame.GetIDRoleMainPlayer() == this._idRoleFrom;
		ModelEffectCFG data2 = DataResourceC.GetData<ModelEffectCFG>((int)modelEffectCFG._Vfx_id);
		if (data2 == null)
		{
			return;
		}
		this._skeletonDataAsset = CacheControl.GetSkeletonDataAssetEffect(data2._PathResource, 0UL, true);
		this._visual.skeletonDataAsset = this._skeletonDataAsset;
		this._visual.Initialize(true);
		this.SetScale(modelEffectCFG._Vfx_scale.x, modelEffectCFG._Vfx_scale.y);
		Transform transform = this._visual.transform;
		// d is reused. It first places the name label 15 units below the visual's origin, then
		// places the buff/debuff bar at the skeleton's size entry minus 100.
		EffectAbility.DistantSPS d;
		d._bone = transform;
		d._position.x = 0f;
		d._position.y = -15f;
		EffectControl.Instance.SetPositionElementUI(this.ndr_nameConfig, d, EffectAbility.PC.PORTRAIT);
		EffectAbility.SizeDist sizeEFById = EffectAbility.GetSizeEFById(this._visual.Skeleton.Data.Name.ToLower());
		// For example, a gameObjectVisual of 250 puts the bar at y 150.
		d._position.y = sizeEFById.gameObjectVisual - 100f;
		EffectControl.Instance.SetPositionElementUI(this.ndr_prBuffDebuff, d, EffectAbility.PC.PORTRAIT);
		var changeIcon = modelEffectCFG2._visualConfig_id;
		// The first check passes null as the icon; the icon change waits for the animation
		// callback.
		if (EffectControl.Instance.Is_SkeletonDataAssetNotNull(this._skeletonDataAsset, this._visual, null))
		{
			EffectControl.Instance.WaitForAnimationComplete(this._visual, delegate
			{
				EffectControl.Instance.Is_SkeletonDataAssetNotNull(this._skeletonDataAsset, this._visual, changeIcon);
				EffectControl.Instance.Change_Visual(this._master, this._idRoleFrom, 16, changeIcon);
			}, 0.7f, 0UL);
		}
		string pathResource = data2._PathResource;
		MaterialCacheable.MaterialData materialData = MaterialId.GetMaterialData(this, 0);
		this._originalMaterial = EffectControl.Instance.Is_ListSkeletonNotNull(this._visual, this._materialOutline);
		// The shader is applied here right away and again when the fade-in finishes.
		MaterialId.SetShaderSpine(this._visual, this._originalMaterial, this._skeletonDataAsset, materialData._InstanceID);
		Sequence sequence = EffectControl.Instance.GetSequence(true);
		this._visual.DOFade(1f, 1.5f).SetEase(Ease.Linear).OnComplete(delegate
		{
			MaterialId.SetShaderSpine(this._visual, this._originalMaterial, this._skeletonDataAsset, materialData._InstanceID);
		});
		EffectInformationCFG effectInfo = DataResourceC.GetData<EffectInformationCFG>(36);
		if (effectInfo != null)
		{
			EffectControl instance = EffectControl.Instance;
			// Audio is attached to the bone when the config targets Me, and otherwise to the
			// visual's transform.
			Transform transform2 = ((effectInfo._IDTransform != Base_Info.TRANSFORM.Me) ? this._visual.transform : this._bone);
			var playAudio = instance.GetAudioWhenEffect(transform2, effectInfo._AudioVolumn, EffectControl.Instance.GetListAudioPathSplit(effectInfo._AudioPath), this, 0);
			if (effectInfo.vfx_config != null && effectInfo.vfx_config._IsEnable)
			{
				float blurParterSize = data2._BlurParterSize;
				float time = IntX.Parse(data2._Vfx_time);
				float startSizeConverted = EffectControl.Instance.GetStartSizeConverted(data2._ParticleSize);
				// Values are written onto the config's own EffectVisual objects; the Vfx time
				// replaces a visual's own time only when _isUseTime is set.
				foreach (EffectVisual effectVisual in effectInfo.vfx_config._EffectVisuals)
				{
					effectVisual._ID_RES = pathResource;
					effectVisual._ID_TIME = (data2._isUseTime ? time : effectVisual._ID_TIME);
					effectVisual._ID_BLUR_SIZE = blurParterSize;
					effectVisual._ID_SIZE = startSizeConverted;
					effectVisual._ID_TYPE = Base_Info.EFFECT_TYPE.Time;
					effectVisual._Id_IsUseColor = false;
					Log.LogColor("effectVisual._Id_IsUseColor = false;" + effectVisual._ID_TRANSFORM.ToString(), "#EEFAB6");
				}
				// Audio and VFX wait until the sequence reaches this appended callback.
				EffectControl.Instance.AddAfterSeq(ref sequence, delegate
				{
					playAudio();
					this.DoCreateVfx(pathResource, effectInfo.vfx_config, null, false, null, false);
				});
			}
		}
		EffectControl.Instance.AddIntoSequenceList(sequence, this._visual.gameObject);
		sequence.Play<Sequence>();
	}

	public override void Dispose()
	{
		Sequence sequence = EffectControl.Instance.GetSequence(false);
		// The sequence stays in EffectControl's list for the whole 1.5 s fade-out and is removed
		// just before the asset is released and the object despawned.
		this._visual.DOFade(0f, 1.5f).SetEase(Ease.Linear).OnComplete(delegate
		{
			EffectControl.Instance.RemoveIntoSequenceList(sequence, this._visual.gameObject);
			// If _visual is gone by the end of the fade, the asset release is skipped but the
			// despawn still runs.
			if (this._visual != null)
			{
				CacheControl.RemoveSkeletonDataAssetEffect(this._visual.skeletonDataAsset);
			}
			PoolControl.Despawn(base.gameObject);
		});
		EffectControl.Instance.AddIntoSequenceList(sequence, this._visual.gameObject);
		sequence.Play<Sequence>();
	}
}
