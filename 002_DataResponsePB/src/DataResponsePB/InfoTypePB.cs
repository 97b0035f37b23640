namespace DataResponsePB
{
    /// <summary>
    /// Target info entry of GameManager's target lists (characters, enemies, đệ tử), keyed by id.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class InfoTypePB
    {
    }
}
