using System.Collections.Generic;
using UnityEngine;

public partial class PlayerProperties
{
	/// <summary>
	/// Can only be set from a server message or by Clone.
	/// </summary>
	public Vector2 PosSpawn { get; private set; }

	public PlayerProperties()
	{
	}

	/// <summary>
	/// The collections are created before SetDefault and SetProperties run, so those calls can use
	/// them. If pb is null, Init returns false and the object keeps its defaults.
	/// </summary>
	public PlayerProperties(DataResponsePB.OtherCharacterPB pb)
	{
		this.ListEffect = new Dictionary<int, int>();
		this.listSkillByEquip = new List<int>();
		this.SetDefault();
		this.SetProperties(pb);
	}

	/// <summary>
	/// A null source is a no-op. ListEffect and listSkillByEquip are copied as references, so both
	/// objects share the same dictionary and list afterwards. Fields not listed here, such as
	/// idKiem, idAo, IdCaiTrang and idSaoDen, keep their current values.
	/// </summary>
	public void Clone(PlayerProperties pb)
	{
		if (pb == null)
		{
			return;
		}
		this.PlayerID = pb.PlayerID;
		this.PlayerName = pb.PlayerName;
		this.HeathPointMax = pb.HeathPointMax;
		this.HeathPointCur = pb.HeathPointCur;
		this.MoveSpeed = pb.MoveSpeed;
		this.PlayerLevel = pb.PlayerLevel;
		this.TypeCharacter = pb.TypeCharacter;
		this.TypeClassCharacter = pb.TypeClassCharacter;
		this.SkinID = pb.SkinID;
		this.FlyID = pb.FlyID;
		this.FlagID = pb.FlagID;
		this.PetId = pb.PetId;
		this.GuildName = pb.GuildName;
		this.CooldownAtkBasic = pb.CooldownAtkBasic;
		this.TypeHopThe = pb.TypeHopThe;
		this.State = pb.State;
		this.DanhHieu = pb.DanhHieu;
		this.DiemTanAc = pb.DiemTanAc;
		this.FlagIdGuild = pb.FlagIdGuild;
		this.PosSpawn = pb.PosSpawn;
		this.ListEffect = pb.ListEffect;
		this.listSkillByEquip = pb.listSkillByEquip;
		this.fakeIdPlayer = pb.fakeIdPlayer;
		this.idSkinBST = pb.idSkinBST;
		this.idAura = pb.idAura;
		this.idBangTen = pb.idBangTen;
		this.HeType = pb.HeType;
	}

	/// <summary>
	/// Returns false on null and leaves every field untouched. Otherwise it overwrites all the
	/// listed fields, so it can refresh a profile that already exists.
	/// </summary>
	private bool Init(DataResponsePB.OtherCharacterPB pb)
	{
		if (pb == null)
		{
			return false;
		}
		this.PlayerID = pb.Id;
		this.PlayerName = pb.Name;
		this.HeathPointMax = pb.maxHp;
		this.HeathPointCur = pb.currentHp;
		this.MoveSpeed = pb.currentSpeed;
		this.PlayerLevel = pb.Level;
		// These are plain casts with no range check, so an unknown number from the server becomes
		// an enum value with no name.
		this.TypeCharacter = (TypeCharacter)pb.Type;
		this.TypeClassCharacter = (TypeClassCharacter)pb.heType;
		this.SkinID = pb.idSkin;
		this.FlyID = pb.thamBayId;
		// A negative FlagId is stored as 0, so FlagID is never negative after this.
		this.FlagID = 0;
		if (pb.flagId >= 0)
		{
			this.FlagID = pb.flagId;
		}
		this.PetId = pb.petId;
		this.GuildName = pb.guildName;
		this.CooldownAtkBasic = pb.timeCooldownDanhThuong;
		this.TypeHopThe = (TypeCharacter)pb.hopTheType;
		this.State = pb.State;
		this.DanhHieu = pb.currentDanhHieuId;
		// This game's OtherCharacterPB carries no DiemTanAc, FakeId, IdSkinBST or equipped-skill
		// list, so those keep their current values.
		this.FlagIdGuild = pb.guildFlagId;
		this.PosSpawn = new Vector2(pb.Cx, pb.Cy);
		this.idAura = pb.idHaoQuang;
		this.idBangTen = pb.idBangTen;
		this.idKiem = pb.idKiem;
		this.idAo = pb.idAo;
		this.HeType = pb.heType;
		this.IdCaiTrang = pb.idCaiTrang;
		return true;
	}

	/// <summary>
	/// Another player's full info (PopupCommunicate's detail reply): its Character part fills the
	/// profile the same way as the own player's.
	/// </summary>
	public PlayerProperties(DataResponsePB.InfoOtherPlayerPB pb) : this(pb.Character)
	{
	}

	/// <summary>
	/// Used by MyPlayerProperties. There is no null check, so a null pb throws a
	/// NullReferenceException. Unlike Init, it leaves listSkillByEquip empty and does not set
	/// idKiem, idAo or IdCaiTrang.
	/// </summary>
	protected PlayerProperties(DataResponsePB.MainCharacterPB pb)
	{
		this.ListEffect = new Dictionary<int, int>();
		this.listSkillByEquip = new List<int>();
		this.PlayerID = pb.Id;
		this.PlayerName = pb.Name;
		this.PlayerLevel = pb.Level;
		this.TypeCharacter = (TypeCharacter)pb.Type;
		this.TypeClassCharacter = (TypeClassCharacter)pb.heType;
		this.SkinID = pb.idSkin;
		// This game's MainCharacterPB carries no hp, speed, fly, flag, pet, cooldown, fusion, state,
		// title, guild flag, position, aura or name-tag fields, so those stay 0.
		this.FlagID = 0;
		this.GuildName = pb.guildName;
		this.DiemTanAc = pb.diemTanAc;
		this.fakeIdPlayer = pb.idShow;
		this.idSkinBST = pb.idSkinGallery;
		this.HeType = pb.heType;
	}

	public long GetPlayerID()
	{
		return this.PlayerID;
	}

	/// <summary>
	/// A profile before any server message: no flag, no spawn position, no effects, no skills.
	/// </summary>
	private void SetDefault()
	{
		this.FlagID = 0;
		this.PosSpawn = Vector2.zero;
		this.ListEffect.Clear();
		this.listSkillByEquip.Clear();
	}

	/// <summary>
	/// Returns false and changes nothing when pb is null.
	/// </summary>
	public bool SetProperties(DataResponsePB.OtherCharacterPB pb)
	{
		return this.Init(pb);
	}

	public long PlayerID;

	/// <summary>Position of the player in the world (x, y, z), read by GameManager.GetMyPosPlayer.</summary>
	public Vector3 posPlayer;

	/// <summary>The player's root object in the map.</summary>
	public GameObject objGamePlayer;

	public string PlayerName;

	public long HeathPointMax;

	public long HeathPointCur;

	public long MoveSpeed;

	public long PlayerLevel;

	public TypeCharacter TypeCharacter;

	public TypeClassCharacter TypeClassCharacter;

	public long SkinID;

	public long FlyID;

	public int FlagID;

	public int PetId;

	public string GuildName;

	public int CooldownAtkBasic;

	public TypeCharacter TypeHopThe;

	public Dictionary<int, int> ListEffect;

	public int State;

	public int DanhHieu;

	/// <summary>
	/// Rank title text shown by TabNhanVat (the exp update's TitleCurrent); nothing fills it yet.
	/// </summary>
	public string Title;

	public int DiemTanAc;

	public int FlagIdGuild;

	public int idSaoDen;

	public List<int> listSkillByEquip;

	public long fakeIdPlayer;

	public long idSkinBST;

	public int idAura;

	public int idBangTen;

	public int idKiem;

	public int idAo;

	public int HeType;

	public int IdCaiTrang;

	/// <summary>Items (item id -> count) of this player that PopupTrade lists (nothing fills it yet).</summary>
	public Dictionary<int, long> Inventory;

	/// <summary>Silver of this player that PopupTrade shows beside the items (nothing fills it yet).</summary>
	public long Silver;

    /// <summary>
    /// The player's avatar id (GlobalValue.ListAvatarInfoCfg key); nothing fills it yet.
    /// </summary>
    public int Avatar;
}
