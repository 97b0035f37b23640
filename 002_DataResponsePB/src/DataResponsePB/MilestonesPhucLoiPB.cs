namespace DataResponsePB
{
    /// <summary>
    /// One online-time reward milestone (item, count, time) as PhucLoiOnl reads it from PhucLoiDataPB.milestones.
    /// Not carried by this version's messages: no wire numbers, so it stays empty.
    /// </summary>
    public class MilestonesPhucLoiPB
    {
        public int itemId { get; set; }

        public long itemValue { get; set; }

        public int time { get; set; }
    }
}
