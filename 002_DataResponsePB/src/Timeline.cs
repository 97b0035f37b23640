using UnityEngine;

/// <summary>
/// A skill's timeline object, started with an enemy's attack clip (HandleTimeline.PlayDataSkill);
/// EnemyVisual.OffFxAtk destroys it.
/// </summary>
public class Timeline : MonoBehaviour
{
}
