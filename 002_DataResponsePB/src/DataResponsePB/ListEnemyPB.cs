/*
 * Carries a list of EnemyInfoPB entries as protobuf field 1; unknown fields are kept in extension
 * data that is created only when first asked for.
 */
namespace DataResponsePB
{
	[global::ProtoBuf.ProtoContract()]
	public class ListEnemyPB : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		[global::ProtoBuf.ProtoMember(1)]
		public global::System.Collections.Generic.List<EnemyInfoPB> listEnemies
		{
			get
			{
				return this._listEnemies;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		/// <summary>
		/// Readonly and created up front, so the getter never returns null: decoded entries are
		/// added to this list, and a message without field 1 leaves it empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<EnemyInfoPB> _listEnemies = new global::System.Collections.Generic.List<EnemyInfoPB>();
	}
}
