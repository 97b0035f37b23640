/*
 * Declares protobuf-net message contracts that pair or list integers, longs, strings and booleans
 * for serialization. Each class maps its properties to numbered protobuf fields. The list wrappers
 * either nest element messages or pack scalar arrays inside one field. Every class implements
 * IExtensible and keeps undeclared fields in a private extension slot, so data written with a
 * wider schema survives a read and re-write. The classes share no state and need no call order,
 * since a serializer creates and fills them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace DataResponsePB
{
	[Serializable, ProtoContract(Name = @"PBIntLongInt")]
	public class PBIntLongInt : IExtensible
	{
		/// <summary>
		/// Field numbers, not property names, identify values on the wire, so renumbering breaks
		/// reading of stored or peer data. TwosComplement writes a plain varint, so a negative
		/// value such as -1 costs ten bytes rather than the one byte zigzag encoding would use.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"value1", DataFormat = DataFormat.TwosComplement)]
		public int Value1 { get; set; }

		[ProtoMember(2, IsRequired = false, Name = @"value2", DataFormat = DataFormat.TwosComplement)]
		public long Value2 { get; set; }

		[ProtoMember(3, IsRequired = false, Name = @"value3", DataFormat = DataFormat.TwosComplement)]
		public int Value3 { get; set; }

		/// <summary>
		/// Holds fields this contract does not declare. It stays null until the serializer or a
		/// caller asks for it with createIfMissing set to true.
		/// </summary>
		private IExtension __pbn__extensionData;

		/// <summary>
		/// Extensible.GetExtensionObject allocates storage only when createIfMissing is true, and
		/// the result is assigned back to the field so later calls reuse it.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => __pbn__extensionData = Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"PBListIntLong")]
	public class PBListIntLong : IExtensible
	{
		/// <summary>
		/// Readonly and created up front so the get-only property never returns null. Deserializing
		/// adds elements to this same instance instead of assigning a new list.
		/// </summary>
		private readonly List<PBIntLong> _lists = new List<PBIntLong>();

		/// <summary>
		/// Elements are written as repeated nested messages under field 1, one entry per item in
		/// list order.
		/// </summary>
		[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
		public List<PBIntLong> Lists => _lists;

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => __pbn__extensionData = Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"PBIntString")]
	public class PBIntString : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = DataFormat.TwosComplement)]
		public int Key { get; set; }

		[ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public string Value { get; set; }

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => __pbn__extensionData = Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"PBListIntString")]
	public class PBListIntString : IExtensible
	{
		private readonly List<PBIntString> _lists = new List<PBIntString>();

		[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
		public List<PBIntString> Lists => _lists;

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => __pbn__extensionData = Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"PBListIntById")]
	public class PBListIntById : IExtensible
	{
		/// <summary>
		/// IsPacked writes every element as a varint inside a single length-delimited field 1
		/// rather than one tagged entry per element. Unlike the list wrappers, this settable array
		/// has no initializer and can be null.
		/// </summary>
		[ProtoMember(1, IsPacked = true, Name = @"list", DataFormat = DataFormat.TwosComplement)]
		public int[] Lists { get; set; }

		[ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public long Id { get; set; }

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => __pbn__extensionData = Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"PBLongString")]
	public class PBLongString : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = DataFormat.TwosComplement)]
		public long Key { get; set; }

		[ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public string Value { get; set; }

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => __pbn__extensionData = Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"ListPBLongString")]
	public class ListPBLongString : IExtensible
	{
		private readonly List<PBLongString> _lists = new List<PBLongString>();

		[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
		public List<PBLongString> Lists => _lists;

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => __pbn__extensionData = Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"PBListLong")]
	public class PBListLong : IExtensible
	{
		/// <summary>
		/// Uses the same packed varint layout as PBListIntById but holds 64-bit values, and the
		/// array is null until it is assigned or read.
		/// </summary>
		[ProtoMember(1, IsPacked = true, Name = @"list", DataFormat = DataFormat.TwosComplement)]
		public long[] Lists { get; set; }

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => __pbn__extensionData = Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"PBBool")]
	public class PBBool : IExtensible
	{
		/// <summary>
		/// A bool travels as a varint 0 or 1 under field 1.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"value", DataFormat = DataFormat.Default)]
		public bool Value { get; set; }

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => __pbn__extensionData = Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"PBBoolBool")]
	public class PBBoolBool : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name = @"value1", DataFormat = DataFormat.Default)]
		public bool Value1 { get; set; }

		[ProtoMember(2, IsRequired = false, Name = @"value2", DataFormat = DataFormat.Default)]
		public bool Value2 { get; set; }

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => __pbn__extensionData = Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[Serializable, ProtoContract(Name = @"PBStringString")]
	public class PBStringString : IExtensible
	{
		/// <summary>
		/// Both strings default to null, and each is written as length-prefixed UTF-8 only when it
		/// is set.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"value1", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public string Value1 { get; set; }

		[ProtoMember(2, IsRequired = false, Name = @"value2", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public string Value2 { get; set; }

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => __pbn__extensionData = Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}
}
