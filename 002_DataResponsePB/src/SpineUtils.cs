using Spine.Unity;

/// <summary>
/// Puts a character's skeleton on a UI SkeletonGraphic. This build holds no character skeleton art
/// by id, so the graphic is left blank (its data cleared) whatever the id.
/// </summary>
public static class SpineUtils
{
	public static void SetCharacterSkeletonGraphic(SkeletonGraphic graphic, int idCharacter, int type, string skin, int scale)
	{
		if (graphic == null)
		{
			return;
		}
		graphic.skeletonDataAsset = null;
		graphic.Initialize(true);
	}
}
