/*
 * Protobuf-net message contracts that wrap one to three scalar values, so a single int, long,
 * string or float, an int key/value pair, or an int/int/long or int/int/int triple can be sent as
 * its own message. Each class is a plain property bag: ProtoContract marks it for ProtoBuf
 * serialization, and each ProtoMember gives the field number and name used on the wire. Every
 * class implements IExtensible with a GetExtensionObject that returns null whatever
 * createIfMissing says.
 */
using System.ComponentModel;
using ProtoBuf;

namespace DataResponsePB
{
    /// <summary>
    /// Wraps one int as field 1. The public parameterless constructor is what protobuf-net uses to
    /// create the object when deserializing.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PBInt : global::ProtoBuf.IExtensible
    {
        public PBInt()
        {
        }

        private global::ProtoBuf.IExtension __pbn__extensionData;
        private int _value;
        /// <summary>
        /// This is an explicit interface member, so it is reached only through an IExtensible
        /// reference. It hands back the default of IExtension, which is null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return default;
        }

        /// <summary>
        /// Field number 1 is what identifies the value in encoded bytes. Changing it makes data
        /// written with the old number unreadable as this member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"value")]
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
    }


    /// <summary>
    /// Same shape as PBInt, but carries a 64-bit long under field 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PBLong : global::ProtoBuf.IExtensible
    {
        public PBLong()
        {
        }

        private global::ProtoBuf.IExtension __pbn__extensionData;

        private long _value;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return default;
        }

        [global::ProtoBuf.ProtoMember(1, Name = @"value")]
        public long Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

    }

    /// <summary>
    /// Carries a string under field 1, which protobuf encodes as UTF-8 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PBString:global::ProtoBuf.IExtensible
    {
        public PBString()
        {
        }
        private global::ProtoBuf.IExtension __pbn__extensionData;
        
        private string _value;
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return default;
        }
        
        /// <summary>
        /// DefaultValue declares null as this member's default, which matches the field's starting
        /// value before any set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"value")]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        
    }

        
    /// <summary>
    /// Carries a 32-bit float under field 1, which protobuf writes as a fixed four-byte value.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PBFloat : global::ProtoBuf.IExtensible
    {
        public PBFloat()
        {
        }
        private global::ProtoBuf.IExtension __pbn__extensionData;
        
        private float _value;
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return default;
        }
        
        [global::ProtoBuf.ProtoMember(1, Name=@"value")]
        public float Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        
    }

    /// <summary>
    /// Holds one int key and one int value as fields 1 and 2. For example, Key 3 and Value 40
    /// encode as two separately tagged fields.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PBIntInt : global::ProtoBuf.IExtensible
    {
        public PBIntInt()
        {
        }
        private global::ProtoBuf.IExtension __pbn__extensionData;
        
        private int _key;
        
        private int _value;

        /// <summary>
        /// Field numbers 1 and 2 must stay distinct and stable, since the decoder matches values to
        /// properties by number, not by declaration order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"key")]
        public int Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(2, Name=@"value")]
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return default;
        }
        
    }
        
    /// <summary>
    /// Holds three fields numbered 1 to 3: two ints, then a long. The third field can therefore
    /// hold values past int range, such as 5000000000.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PBIntIntLong : global::ProtoBuf.IExtensible
    {
        public PBIntIntLong()
        {
        }
        private global::ProtoBuf.IExtension __pbn__extensionData;
        
        private int _value1;
        
        private int _value2;
        
        private long _value3;

        [global::ProtoBuf.ProtoMember(1, Name=@"value1")]
        public int Value1
        {
            get
            {
                return _value1;
            }
            set
            {
                _value1 = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(2, Name=@"value2")]
        public int Value2
        {
            get
            {
                return _value2;
            }
            set
            {
                _value2 = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(3, Name=@"value3")]
        public long Value3
        {
            get
            {
                return _value3;
            }
            set
            {
                _value3 = value;
            }
        }
        
        /// <summary>
        /// Same null-returning extension hook as the other message classes.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return default;
        }
        
    }
        
    /// <summary>
    /// Like PBIntIntLong, but all three fields are ints, so a value past int range cannot be stored
    /// in Value3 here.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class PBIntIntInt : global::ProtoBuf.IExtensible
    {
        public PBIntIntInt()
        {
        }
        private global::ProtoBuf.IExtension __pbn__extensionData;
        
        private int _value1;
                
        private int _value2;
                
        private int _value3;
        
        [global::ProtoBuf.ProtoMember(1, Name=@"value1")]
        public int Value1
        {
            get
            {
                return _value1;
            }
            set
            {
                _value1 = value;
            }
        }
                
        [global::ProtoBuf.ProtoMember(2, Name=@"value2")]
        public int Value2
        {
            get
            {
                return _value2;
            }
            set
            {
                _value2 = value;
            }
        }
                
        [global::ProtoBuf.ProtoMember(3, Name=@"value3")]
        public int Value3
        {
            get
            {
                return _value3;
            }
            set
            {
                _value3 = value;
            }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return default;
        }
        
    }    
}
