/*
 * A protobuf-net message carrying a long currentExp and three int current values, each property
 * forwarding straight to its backing field.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class LevelUpPB : IExtensible
	{
		/// <summary>
		/// protobuf-net skips members holding their default, so a currentExp of 0 is not written
		/// and reads back as 0 only because the field starts at 0.
		/// </summary>
		[ProtoMember(1)]
		public long currentExp
		{
			get {
				return this._currentExp;
			}
			set {
				this._currentExp = value;
			}
		}

		[ProtoMember(2)]
		public int currentLevel
		{
			get {
				return this._currentLevel;
			}
			set {
				this._currentLevel = value;
			}
		}

		[ProtoMember(3)]
		public int currentPointSkill
		{
			get {
				return this._currentPointSkill;
			}
			set {
				this._currentPointSkill = value;
			}
		}

		[ProtoMember(4)]
		public int currentPointLevel
		{
			get {
				return this._currentPointLevel;
			}
			set {
				this._currentPointLevel = value;
			}
		}

		/// <summary>
		/// protobuf-net creates instances through this parameterless constructor when
		/// deserializing.
		/// </summary>
		public LevelUpPB()
		{
		}

		/// <summary>
		/// Unknown fields are kept in the extension data.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		private IExtension __pbn__extensionData;

		private long _currentExp;

		private int _currentLevel;

		private int _currentPointSkill;

		private int _currentPointLevel;
	}
}
