using Spine.Unity;
using UnityEngine;

/// <summary>
/// A character's look on a map (NpcVisual.ChangeType dresses NPCs with wings through Equipment).
/// </summary>
public class HomeMapPropertiesCharacter
{
    /// <summary>One worn piece: its kind, level and the prefab drawn for it.</summary>
    public class Equipment
    {
        private static GameObject _blankWing;

        public EquipItemType Type;
        public int Level;

        /// <summary>
        /// The wing prefab. This version has no wing art, so it is a blank placeholder: an empty
        /// skeleton that PetEquipments wears.
        /// </summary>
        public GameObject WingResource
        {
            get
            {
                if (_blankWing == null)
                {
                    _blankWing = new GameObject("Wing");
                    _blankWing.AddComponent<SkeletonAnimation>();
                    _blankWing.AddComponent<PetEquipments>();
                    _blankWing.SetActive(false);
                }
                return _blankWing;
            }
        }
    }
}

/// <summary>The kinds of worn equipment a map character shows.</summary>
public enum EquipItemType
{
    WING
}
