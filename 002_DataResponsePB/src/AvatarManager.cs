using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// NPC avatar sprites by NPC id, for the NPC chat popup. Nothing fills the table yet, so an NPC
/// without an entry gets no sprite (a blank avatar).
/// </summary>
public class AvatarManager
{
	private static AvatarManager _instance;

	public static AvatarManager Instance => _instance ??= new AvatarManager();

	public readonly Dictionary<int, Sprite> avatars = new Dictionary<int, Sprite>();

	public Sprite GetAvataAsset(int npcId)
	{
		return avatars.TryGetValue(npcId, out Sprite sprite) ? sprite : null;
	}
}
