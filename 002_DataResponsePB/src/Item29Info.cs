/// <summary>
/// A row of the option table for type 41 option items: optionId lists the fixed main stats as
/// "statId:value" pairs separated by ';' (EquipData.Clone parses it into propsMain).
/// </summary>
public class Item29Info
{
	public string optionId;
}

/// <summary>
/// A row of the option table for the other option items; optionId has the same "statId:value;..."
/// form as Item29Info's.
/// </summary>
public class Item79Info
{
	public string optionId;
}
