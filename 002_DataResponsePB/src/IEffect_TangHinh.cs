/*
 * Interfaces for effect hooks on characters. Three extend IEffect directly, and IEffect_Fusion
 * does so through IEffect_Shapeshifting, so a fusion implementer must also supply every shapeshift
 * member. IEffect_Aura and IEffect_IconBuff extend nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IEffect_Aura
{
    int GetHeType();
}

public interface IEffect_Shapeshifting : IEffect
{
    bool FaceFlip();
    void IEffect_Shapeshifting_Active(long idSkin);
    void IEffect_Shapeshifting_UnActive();
    bool IEffect_Shapeshifting_IsActive();
    Vector2 IEffect_Shapeshifting_GetPosCreateBullet();
}

public interface IEffect_TangHinh : IEffect
{
    void IEffect_TangHinh_ActiveEffect();
    void IEffect_TangHinh_ActiveEffect_Local(List<Material> origin, List<Material> outline);
    void IEffect_TangHinh_UnActiveEffect();
    void IEffect_TangHinh_UnActiveEffect_Local(List<Material> origin);
    /// <summary>
    /// Returns the origin materials and reports the current TypeCharacter through the out
    /// parameter. The _Local activate method takes origin and outline lists, while the _Local
    /// deactivate method takes only origin.
    /// </summary>
    List<Material> IEffect_TangHinh_GetMaterialOrigin(out TypeCharacter currentType);
}

public interface IEffect_Troi : IEffect
{
    void IEffect_Troi_ActiveEffect();
    void IEffect_Troi_UnActiveEffect();
}

public interface IEffect_Fusion : IEffect_Shapeshifting
{
    void IEffect_Fusion_ActiveEffect();
    void IEffect_Fusion_UnActiveEffect();
}

public interface IEffect_IconBuff
{
    void IEffect_ActiveIcon(long idIcon);
    void IEffect_UnactiveIcon(long idIcon);
    void IEffect_UnactiveAllIcon();
}
