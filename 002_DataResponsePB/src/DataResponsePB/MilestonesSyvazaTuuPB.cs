namespace DataResponsePB
{
    /// <summary>
    /// One achievement milestone (the count to reach and its reward items) as ItemSyvazaTuu reads it
    /// from SyvazaTuuPB.milestonesPBs.
    /// Not carried by this version's messages: no wire numbers, so it stays empty.
    /// </summary>
    public class MilestonesSyvazaTuuPB
    {
        public int milestone { get; set; }

        public ListGiftItemPB itemListPB { get; set; } = new ListGiftItemPB();
    }

    /// <summary>
    /// The item-use action a reward button fills before collecting (the chosen items and the
    /// count), as ItemSyvazaTuu sets it.
    /// Not carried by this version's messages: no wire numbers, so it is not sent.
    /// </summary>
    public class UseItemActionPB
    {
        public global::System.Collections.Generic.List<GeneralItemPB> selectedItems { get; set; }

        public int quantity { get; set; }
    }
}
