/*
 * Bundles one enemy's map state (EnemyDataPB, field 1) with its info entry (EnemyInfoPB, field 2)
 * in a single protobuf-net message, so one decode yields both parts.
 */
namespace DataResponsePB
{
	[global::ProtoBuf.ProtoContract()]
	public class SpawnEnemyNewPB : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		[global::ProtoBuf.ProtoMember(1)]
		public global::DataResponsePB.EnemyDataPB enemyData
		{
			get
			{
				return this._enemyData;
			}
			set
			{
				this._enemyData = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2)]
		public global::DataResponsePB.EnemyInfoPB enemyInfo
		{
			get
			{
				return this._enemyInfo;
			}
			set
			{
				this._enemyInfo = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		/// <summary>
		/// Both start null and stay null when the message omits that field, so a reader gets null
		/// for a missing part.
		/// </summary>
		private global::DataResponsePB.EnemyDataPB _enemyData;
		private global::DataResponsePB.EnemyInfoPB _enemyInfo;
	}
}
