using System.Text;
using Newtonsoft.Json;

/// <summary>
/// The payloads of the guild log entries (GuildLogInfoPB.Data, JSON text) as ItemLichSuGiaToc reads
/// them; an empty payload gives an entry with empty fields.
/// </summary>
public class GuildLogParser<T> where T : new()
{
    public T ParseFrom(byte[] bytes)
    {
        if (bytes == null || bytes.Length == 0)
            return new T();
        return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(bytes)) ?? new T();
    }
}

/// <summary>A member joined or was invited.</summary>
public class GuildUserInput
{
    public static readonly GuildLogParser<GuildUserInput> Parser = new GuildLogParser<GuildUserInput>();

    public string UserName = "";
}

/// <summary>A member was removed, or their position changed to NewLevel (a ChucVuGiaToc).</summary>
public class GuildMemeberActionInput
{
    public static readonly GuildLogParser<GuildMemeberActionInput> Parser = new GuildLogParser<GuildMemeberActionInput>();

    public string UserNameTaget = "";

    public int NewLevel;
}

/// <summary>A member gave Value to the guild.</summary>
public class GuildProvideInput
{
    public static readonly GuildLogParser<GuildProvideInput> Parser = new GuildLogParser<GuildProvideInput>();

    public string UserName = "";

    public long Value;
}

/// <summary>The guild (or its tech of kind Type) went up to Level; a member left.</summary>
public class GuildUpgradeInput
{
    public static readonly GuildLogParser<GuildUpgradeInput> Parser = new GuildLogParser<GuildUpgradeInput>();

    public string UserName = "";

    public int Level;

    public int Type;
}
