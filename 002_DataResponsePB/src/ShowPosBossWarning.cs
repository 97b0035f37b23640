using Cysharp.Threading.Tasks;
using Spine.Unity;
using TMPro;
using UnityEngine;

/// <summary>
/// Warning object for a boss position, with Init and Dispose.
/// </summary>
public class ShowPosBossWarning : MonoBehaviour
{
	public void Init()
	{
	}

	public void Dispose()
	{
	}

	public ShowPosBossWarning()
	{
	}
}
