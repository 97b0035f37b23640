/*
 * A two-coordinate point as a protobuf-net message, with Cx on field 1 and Cy on field 2;
 * BossWarningPB holds a list of these.
 */
namespace DataResponsePB
{
    [global::ProtoBuf.ProtoContractAttribute()]
    public class PositionPB : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;

        private int _cx;

        private int _cy;

        /// <summary>
        /// The schema name is lowercase cx; a message without this field leaves the value at zero.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = "cx")]
        public int Cx
        {
            get => _cx;
            set => _cx = value;
        }

        [global::ProtoBuf.ProtoMemberAttribute(2, Name = "cy")]
        public int Cy
        {
            get => _cy;
            set => _cy = value;
        }

        public PositionPB()
        {
        }

        /// <summary>
        /// Stores undeclared incoming fields.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }
}
