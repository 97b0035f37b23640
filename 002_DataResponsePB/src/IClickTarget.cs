/*
 * Component whose Start and Update bodies are empty, so attaching it changes nothing.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.EventSystems;
using Spine;
using Skeleton = Spine.Skeleton;

public class IClickTarget : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public IClickTarget()
	{
	}
}
