using ProtoBuf;

namespace DataResponsePB
{
	/// <summary>
	/// Request to swap the hidden quest of a character (TabNhiemVu.OnClick_DoiNVan).
	/// </summary>
	[ProtoContract]
	public class ChangeHiddenQuestPB
	{
		// Not carried by this version's messages: stays at its default.
		public long CharId { get; set; }
	}
}
