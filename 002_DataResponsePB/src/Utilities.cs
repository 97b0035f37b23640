using System;
using System.Globalization;

/// <summary>
/// The game's small text helpers: numbers read from text (text that is not a number reads as 0)
/// and written back for the skill descriptions, and the number and time formatting shared by the
/// guild, event and welfare screens.
/// </summary>
public static class Utilities
{
	public static int GetInt(string text)
	{
		return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : 0;
	}

	public static long GetLong(string text)
	{
		return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? value : 0;
	}

	public static float GetFloat(string text)
	{
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0f;
	}

	/// <summary>
	/// A long id or count narrowed to int, as PopupShowInfoItem passes its id and value on.
	/// </summary>
	public static int ToInt(this long value)
	{
		return (int)value;
	}

	/// <summary>
	/// Drops every click handler of a tab's header buttons and empties the list (a screen's Dispose).
	/// </summary>
	public static void DisposeBtnList(this System.Collections.Generic.List<UnityEngine.UI.Button> buttons)
	{
		foreach (var btn in buttons)
		{
			btn.onClick.RemoveAllListeners();
		}
		buttons.Clear();
	}

	/// <summary>
	/// The first descendant of parent with this name, searched depth first; null when none has it.
	/// </summary>
	public static UnityEngine.Transform FindDeepChild(UnityEngine.Transform parent, string name)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			var child = parent.GetChild(i);
			if (child.name == name) return child;
			var found = FindDeepChild(child, name);
			if (found != null) return found;
		}
		return null;
	}

	public static string GetString(long value)
	{
		return value.ToString(CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// At most two decimals, and none when the value is whole: 1.5 gives "1.5", 2 gives "2".
	/// </summary>
	public static string GetString(float value)
	{
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}

	public static string GetString(string text)
	{
		return text ?? string.Empty;
	}

	/// <summary>
	/// The number a skill description shows for one skill value, by the value's kind (see
	/// SkillProperties.GetSkillStats): times are kept in milliseconds and shown in seconds; damage,
	/// percentages and points are shown as they are. The skill's damage, first values and level are
	/// passed along by the callers; the shown number depends on the value and its kind only.
	/// </summary>
	internal static float CalculatorCooldown(TypeChangeValue kind, long damage, long value1, long baseDamage, long value2, int level, long value)
	{
		if (kind == TypeChangeValue.Second)
		{
			return value / 1000f;
		}
		return value;
	}

	public static string GetPassivePercentText(long percent)
	{
		return GetString(percent) + "%";
	}

	/// <summary>
	/// A bi thuat with a base value is a passive one (its base value is the percent it gives);
	/// one without is active.
	/// </summary>
	public static int GetBiThuatType(int baseValue)
	{
		return baseValue > 0 ? Const.TYPE_BI_THUAT_BI_DONG : Const.TYPE_BI_THUAT_CHU_DONG;
	}

	/// <summary>
	/// Thousands grouped with dots, as the game shows money ("1.250.000").
	/// </summary>
	public static string FormatNumber(double value)
	{
		return Math.Round(value).ToString("#,##0", CultureInfo.InvariantCulture).Replace(',', '.');
	}

	public static int ParseInt(string text)
	{
		return GetInt(text);
	}

	/// <summary>
	/// Current time since the Unix epoch: unit 0 milliseconds, 1 tenths of a second... any other
	/// unit, whole seconds (the welfare screens ask with 2).
	/// </summary>
	public static long getTimeNow(int unit)
	{
		long ms = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		return unit == 0 ? ms : unit == 1 ? ms / 100 : ms / 1000;
	}

	/// <summary>
	/// Seconds of online time as "hh:mm:ss"; a negative value shows as zero.
	/// </summary>
	public static string ConvertIntToTimeStringTimeOnl(int seconds)
	{
		TimeSpan span = TimeSpan.FromSeconds(Math.Max(0, seconds));
		return string.Format("{0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
	}

	/// <summary>
	/// Seconds as "mm:ss"; a negative value shows as 00:00.
	/// </summary>
	public static string FormatTimeToMMSS(long seconds)
	{
		if (seconds < 0)
		{
			seconds = 0;
		}
		return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
	}

	/// <summary>
	/// Turns an object at once (no tween) by the sign of dir: positive turns it half round the y
	/// axis (EnemyHandle.HandleFlip passes 1 to face left), negative turns it back; 0 leaves it.
	/// </summary>
	public static void RotationObjImmediate(UnityEngine.Transform obj, float dir)
	{
		if (dir > 0f)
		{
			obj.localRotation = UnityEngine.Quaternion.Euler(0f, 180f, 0f);
		}
		else if (dir < 0f)
		{
			obj.localRotation = UnityEngine.Quaternion.Euler(0f, 0f, 0f);
		}
	}

	/// <summary>
	/// Adds every pair of items to dict with Dictionary.Add, so a key already present throws
	/// (MyInventory puts a regrouped bag back with it).
	/// </summary>
	public static void AddRange<TKey, TValue>(this System.Collections.Generic.Dictionary<TKey, TValue> dict, System.Collections.Generic.IDictionary<TKey, TValue> items)
	{
		foreach (System.Collections.Generic.KeyValuePair<TKey, TValue> item in items)
		{
			dict.Add(item.Key, item.Value);
		}
	}

	/// <summary>
	/// The value under key in a JSON object text, as text (a JSON string without its quotes, any
	/// other value as compact JSON); defaultValue when the key is absent or null (TabUeTho reads a
	/// disciple's skin list this way).
	/// </summary>
	public static string GetStringValue(this string json, string key, string defaultValue)
	{
		Newtonsoft.Json.Linq.JToken token = Newtonsoft.Json.Linq.JObject.Parse(json)[key];
		if (token == null || token.Type == Newtonsoft.Json.Linq.JTokenType.Null)
		{
			return defaultValue;
		}
		return token.Type == Newtonsoft.Json.Linq.JTokenType.String ? (string)token : token.ToString(Newtonsoft.Json.Formatting.None);
	}

    /// <summary>The number in the text, or null when it is not a whole number that fits a long.</summary>
    public static long? ToLongValue(string text)
    {
        return long.TryParse(text, out long value) ? value : (long?)null;
    }

    /// <summary>The number in the text, or null when it is not a whole number that fits an int.</summary>
    public static int? ToIntValue(string text)
    {
        return int.TryParse(text, out int value) ? value : (int?)null;
    }

    /// <summary>The value as text (empty for null).</summary>
    public static string ToStringValue(object value)
    {
        return value?.ToString() ?? string.Empty;
    }

    /// <summary>Boss state of the world-boss maps by map id (StaticValue.MapControllerDictionary).</summary>
    public static System.Collections.Generic.Dictionary<int, MapBossController> MapControllerDictionary = new System.Collections.Generic.Dictionary<int, MapBossController>();

	/// <summary>
	/// Milliseconds left as "HH:mm:ss" (hours not wrapped); a negative value shows as 00:00:00.
	/// </summary>
	public static string CountDownTimeattack(long milliseconds)
	{
		System.TimeSpan left = System.TimeSpan.FromMilliseconds(System.Math.Max(0L, milliseconds));
		return string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
	}

	/// <summary>
	/// Lets a short-lived effect play out: it moves by (moveX, moveY) and scales from scaleFrom to
	/// scaleTo over lifeTime with ease, then is hidden after hideDelay more seconds.
	/// </summary>
	public static void LifeCircuit(UnityEngine.GameObject go, float lifeTime, DG.Tweening.Ease ease, float moveX, float moveY, float scaleFrom, float scaleTo, float hideDelay)
	{
		UnityEngine.Transform t = go.transform;
		t.localScale = UnityEngine.Vector3.one * scaleFrom;
		DG.Tweening.TweenSettingsExtensions.SetEase(DG.Tweening.ShortcutExtensions.DOLocalMove(t, t.localPosition + new UnityEngine.Vector3(moveX, moveY, 0f), lifeTime), ease);
		DG.Tweening.TweenSettingsExtensions.SetEase(DG.Tweening.ShortcutExtensions.DOScale(t, scaleTo, lifeTime), ease);
		DG.Tweening.DOVirtual.DelayedCall(lifeTime + hideDelay, () => go.SetActive(false));
	}

	/// <summary>
	/// Fractional seconds (a countdown kept in a float) as "mm:ss", whole seconds only.
	/// </summary>
	public static string FormatTimeToMMSS(float seconds)
	{
		return FormatTimeToMMSS((long)seconds);
	}

	/// <summary>
	/// Where a hit lands on an enemy: the centre of its touch collider (the handle's Collider2D);
	/// false when the enemy has none.
	/// </summary>
	public static bool GetWorldPointTouchCollider(out UnityEngine.Vector3 worldPoint, UnityEngine.Component handle)
	{
		var col = handle != null ? handle.GetComponent<UnityEngine.Collider2D>() : null;
		if (col == null)
		{
			worldPoint = default;
			return false;
		}
		worldPoint = col.bounds.center;
		return true;
	}

	/// <summary>
	/// Tints the skeleton with color for duration seconds, then gives it back its own colour.
	/// </summary>
	public static void BlinkingEffect(Spine.Unity.SkeletonAnimation spine, UnityEngine.Color color, float duration)
	{
		UnityEngine.Color origin = spine.Skeleton.GetColor();
		spine.Skeleton.SetColor(color);
		DG.Tweening.DOVirtual.DelayedCall(duration, () =>
		{
			if (spine != null)
				spine.Skeleton.SetColor(origin);
		});
	}
}
