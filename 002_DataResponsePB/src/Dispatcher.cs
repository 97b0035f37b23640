using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A MonoBehaviour, so Update runs on Unity's main thread; the static queue is shared by every
/// instance.
/// </summary>
public class Dispatcher : MonoBehaviour
{
	// Token: 0x040014E9 RID: 5353
	private static readonly Queue<Action> _executionQueue;

	// Token: 0x060012EC RID: 4844 RVA: 0x003CFE20 File Offset: 0x003CF220
	private void Awake()
	{
	}

	// Token: 0x060012ED RID: 4845 RVA: 0x003CFEC0 File Offset: 0x003CF2C0
	public static void Enqueue(Action action)
	{
	}

	// Token: 0x060012EE RID: 4846 RVA: 0x003D0040 File Offset: 0x003CF440
	private void Update()
	{
	}
}
