/*
 * Carries a list of skill records as repeated protobuf field 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB;

[ProtoContract]
public class ListSkillDataPB : IExtensible
{
	private IExtension __pbn__extensionData;

	/// <summary>
	/// Never null; with no setter, protobuf-net deserializes by appending into this list.
	/// </summary>
	private readonly List<SkillInfoPB> _listSkills = new List<SkillInfoPB>();

	[ProtoMember(1, Name = "listSkill")]
	public List<SkillInfoPB> listSkills
	{
		get
		{
			return _listSkills;
		}
	}

	public ListSkillDataPB()
	{
	}

	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}
}
