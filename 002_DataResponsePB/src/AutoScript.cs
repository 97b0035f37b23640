/*
 * Holds the automation settings as process-wide static fields and moves them to and from
 * PlayerPrefs for one character id. LoadSetting fills the fields, falling back to built-in
 * defaults when a key is missing, and SaveSetting writes them back. Both methods pass myId with
 * each key name to GamePref.GetKeyPref, so each id keeps its own settings. TurnOffAutoFarm clears
 * the farm switches and then saves. The sound switch lives on AudioManager.Instance but is loaded
 * and saved here with the rest, so that instance must exist before either call.
 */
using UnityEngine;
using ItemType = ProtoBuf.ItemType;

public static class AutoScript
{
	public static bool AutoLogin;
	public static bool AutoAfterLogin;
	public static int AutoLoginIdMap;
	public static int AutoLoginChannelMap;
	/// <summary>
	/// Runtime-only flag: neither LoadSetting nor SaveSetting reads or writes it.
	/// </summary>
	public static bool OnAutoChangingMap;

	/// <summary>
	/// AutoFarm and FightBack are never stored in PlayerPrefs either, so they keep the C# default
	/// of false until runtime code sets them.
	/// </summary>
	public static bool AutoFarm;
	public static bool FightBack;
	public static bool AutoUseHp;
	public static bool AutoUseChakra;
	public static bool AutoHoiSinh;
	public static int ThreshUseHp;
	public static int ThreshUeThoUseHp;
	/// <summary>
	/// Kept as long in memory but stored as int, because PlayerPrefs holds only ints; SaveSetting
	/// narrows them and LoadSetting widens them back.
	/// </summary>
	public static long FrameUseHp;
	public static long FrameUseHpUeTHo;
	
	public static int ThreshUseChakra;
	


	public static bool AutoHoiSinhUeTho;
	public static bool AutoUseHpUeTHo;
	public const int DelayUseSkill = 0;

	public const long CooldownUseHp = 550L;


	public static AutoPickUp AutoPickUpType;

	public static Enum_ItemEquipQuality AutoPickUpFromQuality;
	public static ItemType AutoUsePotions;
	public static int AutoAttackEnemyId;

	public static ItemType AutoUsePotionsUeTho;


	
	public static void LoadSetting(long myId)
	{
		
		// Booleans are stored as 1 or 0 and read back with > 0, so any positive stored value
		// counts as on; these switches default to on for an id with no saved value.
		AutoLogin = PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "AutoLogin"), 1) > 0;
		AutoAfterLogin = PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "AutoAfterLogin"), 1) > 0;
		AutoLoginIdMap = PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "AutoLoginIdMap"), 1);
		AutoLoginChannelMap = PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "AutoLoginChannelMap"), 1);
		
		AutoUseHp = PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "AutoUseHp"), 1) > 0;
		AutoHoiSinh = PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "AutoHoiSinh"), 1) > 0;
		AutoHoiSinhUeTho = PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "AutoHoiSinhUeTho"), 1) > 0;
		AutoUseHpUeTHo = PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "AutoUseHpUeTHo"), 1) > 0;
		ThreshUseHp = PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "ThreshUseHp"), 30);
		
		ThreshUeThoUseHp = PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "ThreshUeThoUseHp"), 30);
		// The potion choice is read as a raw int, cast to ItemType and passed through
		// NormalizeBinhHoiPhuc before it is kept.
		AutoUsePotions = NormalizeBinhHoiPhuc((ItemType)PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "AutoUsePotions"), 0));
		
		AutoUsePotionsUeTho = NormalizeBinhHoiPhuc((ItemType)PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "AutoUsePotionsUeTho"), 0));
		FrameUseHp = PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "FrameUseHp"), 1);
		FrameUseHpUeTHo = PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "FrameUseHpUeTHo"), 2);

		
		// Unlike the HP switches, the chakra switch defaults to off.
		AutoUseChakra = PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "AutoUseChakra"), 0) > 0;
		
		
		ThreshUseChakra = PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "ThreshUseChakra"), 30);

		
		// When never saved, these fall back to pick-up mode 2 and White quality; the stored int is
		// cast straight back to the enum.
		AutoPickUpType = (AutoPickUp)PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "AutoPickUpType"), 2);
		
		
		AutoPickUpFromQuality = (Enum_ItemEquipQuality)PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "AutoPickUpFromQuality"), (int)Enum_ItemEquipQuality.White);
		
		
		
		// Sound defaults to off for an id with no saved value.
		AudioManager.Instance.SoundIsOn = PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "IsPlaySound"), 0) > 0;
		
		AutoAttackEnemyId = PlayerPrefs.GetInt(GamePref.GetKeyPref(myId, "AutoAttackEnemyId"), 5);
	}

	public static void SaveSetting(long myId)
	{
		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "AutoLogin"), AutoLogin ? 1 : 0);
		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "AutoAfterLogin"), AutoAfterLogin ? 1 : 0);
		

		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "AutoUseHp"), AutoUseHp ? 1 : 0);
		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "AutoHoiSinh"), AutoHoiSinh ? 1 : 0);
		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "AutoHoiSinhUeTho"), AutoHoiSinhUeTho ? 1 : 0);
		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "AutoUseHpUeTHo"), AutoUseHpUeTHo ? 1 : 0);
		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "ThreshUseHp"), ThreshUseHp);
		
		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "ThreshUeThoUseHp"), ThreshUeThoUseHp);
		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "AutoUsePotions"), (int)AutoUsePotions);
		
		
		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "AutoUsePotionsUeTho"), (int)AutoUsePotionsUeTho);

		
		// The long frame values are narrowed to int here, the only form PlayerPrefs can hold.
		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "FrameUseHp"), (int)FrameUseHp);
		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "FrameUseHpUeTHo"), (int)FrameUseHpUeTHo);


		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "AutoUseChakra"), AutoUseChakra ? 1 : 0);
		
		
		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "ThreshUseChakra"), ThreshUseChakra);

		
		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "AutoPickUpType"), (int)AutoPickUpType);

		
		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "AutoPickUpFromQuality"), (int)AutoPickUpFromQuality);

		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "IsPlaySound"), AudioManager.Instance.SoundIsOn ? 1 : 0);
		
		PlayerPrefs.SetInt(GamePref.GetKeyPref(myId, "AutoAttackEnemyId"), AutoAttackEnemyId);
	}

	public static void TurnOffAutoFarm(long myId)
	{
		// AutoFarm and FightBack are not persisted, so of these three only the cleared
		// AutoUsePotions reaches PlayerPrefs; the save also rewrites every other current setting.
		AutoFarm = false;
		AutoUsePotions = ItemType.NONE;
		FightBack = false;
		SaveSetting(myId);
	}
	public static ItemType NormalizeBinhHoiPhuc(ItemType type)
	{
		return ItemType.NONE;
	}
}
