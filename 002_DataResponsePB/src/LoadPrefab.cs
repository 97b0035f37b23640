using System;
using UnityEngine;


/// <summary>
/// Singleton holding thin wrappers over Resources loading, so asset paths are relative to a
/// Resources folder.
/// </summary>
public class LoadPrefab
{
	private static LoadPrefab _instance;
	/// <summary>
	/// Created lazily on first access; not thread-safe, so only touch it from the main thread.
	/// </summary>
	public static LoadPrefab Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new LoadPrefab();
			}
			return _instance;
		}
	}
	public T Load<T>(string url) where T : UnityEngine.Object
	{
		return Resources.Load<T>(url);
	}

	public T[] LoadAllObjectsAtPath<T>(string path) where T : UnityEngine.Object
	{
		return Resources.LoadAll<T>(path);
	}
	public UnityEngine.Object[] LoadAll(string url)
	{
		return null;
	}
	public AudioClip[] LoadAllAssetsAtPath(string path)
	{
		return null;
	}

	/// <summary>Loads a local texture from Resources and hands it to onLoaded.</summary>
	public void GetRawImageLocal(string url, Action<Texture2D> onLoaded)
	{
		onLoaded(Load<Texture2D>(url));
	}

	/// <summary>
	/// The loader's indexed sprites (13 is the system-name badge of the mini chat); this version
	/// ships no indexed sprite sheet, so the art is missing and the image is left blank.
	/// </summary>
	public Sprite GetSpriteByIndex(int index)
	{
		return null;
	}
}
