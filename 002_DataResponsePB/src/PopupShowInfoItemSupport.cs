using System;
using System.Collections.Generic;
using System.Diagnostics;
using Newtonsoft.Json;
using UnityEngine;
using Object = UnityEngine.Object;

// The helpers PopupShowInfoItem's item actions (use, split, drop, badge check, pet search) call.
// They come from another game's item systems (merge drops, pet spawning, colour and pet tables)
// that this version does not have: each is written with only the members called, keeping its
// state locally, and where its data is not in the sources it holds none.

/// <summary>
/// The local store of the item actions: an amount ("volume"), the drop list as JSON, resource
/// counts by id and the pet build data.
/// </summary>
public class GDS
{
    private static GDS _instance;

    public static GDS Instance => _instance ??= new GDS();

    private long _volume;
    private string _dropData = "[]";
    private readonly Dictionary<long, long> _resources = new Dictionary<long, long>();
    private BuildData _buildData;

    /// <summary>
    /// The amount a badge drop adds to the merge pool.
    /// </summary>
    public int volumeMergeDrop;

    public void IncreaseVolume(int amount)
    {
        _volume += amount;
    }

    /// <summary>
    /// The same increase, for the copy a server would keep; this version sends it nowhere.
    /// </summary>
    public void IncreaseVolumeRpc(int amount)
    {
        IncreaseVolume(amount);
    }

    public string GetDropData()
    {
        return _dropData;
    }

    public void SetDropData<T>(List<T> dropData)
    {
        _dropData = JsonConvert.SerializeObject(dropData);
    }

    /// <summary>
    /// Removes a resource; uuid names its kind, id the entry.
    /// </summary>
    public void ClearRpc(long uuid, long id)
    {
        _resources.Remove(id);
    }

    public void AddOrUpdateResourceRpc(long id, long value)
    {
        _resources[id] = value;
    }

    public void SetBuildData(BuildData buildData, Action onDone, bool save, bool notify)
    {
        _buildData = buildData;
        onDone?.Invoke();
    }
}

/// <summary>
/// Runs a named read and logs how long it took.
/// </summary>
public static class LucaDisplayTimer
{
    public static T Init<T>(string name, Func<T> read)
    {
        Stopwatch stopwatch = Stopwatch.StartNew();
        T result = read();
        UnityEngine.Debug.Log($"{name}: {stopwatch.ElapsedMilliseconds} ms");
        return result;
    }
}

/// <summary>
/// The drop list's entries.
/// </summary>
public static class DropManager
{
    [Serializable]
    public class DropUserObj
    {
        public int id;
        public int type;
        public long scoreTime;
        public DropState itemState = new DropState();
    }

    [Serializable]
    public class DropState
    {
        public string value;
    }
}

/// <summary>
/// Reading a JSON array text as a list.
/// </summary>
public static class JsonArrayExtensions
{
    public static List<T> FromArray<T>(this string json)
    {
        return JsonConvert.DeserializeObject<List<T>>(json) ?? new List<T>();
    }
}

/// <summary>
/// The items with an expiry shown in the scene (each carries a TimeLimitComponent and a
/// UidComponent); Instance is the scene's one, null when the scene has none.
/// </summary>
public class ItemExpireComponent : MonoBehaviour
{
    public static ItemExpireComponent Instance;

    public List<GameObject> itemExpireList = new List<GameObject>();

    private void Awake()
    {
        Instance = this;
    }
}

/// <summary>
/// The item id of an expiring item.
/// </summary>
public class TimeLimitComponent : MonoBehaviour
{
    public long id;
}

/// <summary>
/// The own id of one item instance.
/// </summary>
public class UidComponent : MonoBehaviour
{
    public long uid;
}

/// <summary>
/// Plays an effect: a copy of the prefab at the position under the parent, named after the effect
/// so later uses can find it.
/// </summary>
public static class FwVFX
{
    private static Transform _tfGlobal;

    /// <summary>
    /// The parent of effects that outlive their screen, made on first use.
    /// </summary>
    public static Transform tfGlobal => _tfGlobal != null ? _tfGlobal : (_tfGlobal = new GameObject("FwVFX").transform);

    public static GameObject PlayVFXNormal(string name, int count, Vector3 position, Vector3 position2D, GameObject prefab, Transform parent)
    {
        if (prefab == null) return null;
        GameObject vfx = Object.Instantiate(prefab, parent);
        vfx.name = name;
        vfx.transform.position = position;
        return vfx;
    }
}

/// <summary>
/// Prefabs the effects use; this version ships none, so the fields stay empty.
/// </summary>
public class ResourceLibrary
{
    private static ResourceLibrary _instance;

    public static ResourceLibrary Instance => _instance ??= new ResourceLibrary();

    public GameObject lobbyScrollItemHome;
}

/// <summary>
/// Position helpers of the effects.
/// </summary>
public static class PositionExtensions
{
    /// <summary>
    /// The position on the 2D plane: z dropped to 0.
    /// </summary>
    public static Vector3 GetWorld2DPos(this Vector3 position)
    {
        return new Vector3(position.x, position.y, 0f);
    }
}

/// <summary>
/// The floating info panel of the merge screen; this version has no merge screen.
/// </summary>
public class FloatingInfoMergeController : MonoBehaviour
{
    public void OpenInfoEssence()
    {
    }

    public void OpenInfoItemOnly(int itemId, int showId)
    {
    }
}

/// <summary>
/// The merge screen; this version has none, so Instance is null.
/// </summary>
public class MergeView : MonoBehaviour
{
    public static MergeView Instance;

    public void OpenFloatingInfoMerge(Action<GameObject, object, object> onOpened)
    {
    }
}

/// <summary>
/// A pet search result: its id and the item found.
/// </summary>
public class ItemStateData
{
    public int id;
    public ItemStateData searchItem;
}

/// <summary>
/// The pet build state the search resets.
/// </summary>
public class BuildData
{
    public static BuildData InitPetNext()
    {
        return new BuildData();
    }
}

/// <summary>
/// The pet-spawning search; this version has no spawning marks, so a search finds nothing.
/// </summary>
public static class CurseUtility
{
    public class SpawningMarkData
    {
        public bool AreAllTagsIdentical()
        {
            return true;
        }
    }

    public static SpawningMarkData searchSpawningMarkData(out ItemStateData result)
    {
        result = null;
        return new SpawningMarkData();
    }
}

/// <summary>
/// The list of found pets; this version has no such screen.
/// </summary>
public static class PopupScrollViewFind
{
    public static void InitSpawning(UiManager uiManager, List<ItemStateData> found)
    {
    }
}

/// <summary>
/// Pet and level-name tables; this version ships no pet table, so a pet reads as its name only.
/// </summary>
public class ResourcesService
{
    private static ResourcesService _instance;

    public static ResourcesService Instance => _instance ??= new ResourcesService();

    public class PetDetail
    {
        public string name;
        public string description = "";
        public string avatar = "";

        public string GetLevelName()
        {
            return name;
        }
    }

    public PetDetail GetPetDetailByName(string name)
    {
        return new PetDetail { name = name };
    }
}

/// <summary>
/// The colour table by score; this version ships none, so every score reads as a blank icon.
/// </summary>
public static class ColorFeService
{
    public class ColorFe
    {
        public string iconRes = "";
    }

    public static ColorFe GetColorFeByMucScore(int score)
    {
        return new ColorFe();
    }
}

/// <summary>
/// Item display helpers.
/// </summary>
public static class GameUtil
{
    /// <summary>
    /// The icon slot of an item level; this version has no slot table by level, so the first.
    /// </summary>
    public static int GetIdAttachLv(int level)
    {
        return 0;
    }
}
