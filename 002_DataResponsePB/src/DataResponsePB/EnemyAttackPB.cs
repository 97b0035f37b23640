namespace DataResponsePB
{
	/// <summary>
	/// An enemy's normal attack or skill block in EnemyDataPB (NormalAtk, Skill): its load.
	/// Not carried by this version's messages: stays at its default.
	/// </summary>
	public class EnemyAttackPB
	{
		public int Load { get; set; }
	}
}
