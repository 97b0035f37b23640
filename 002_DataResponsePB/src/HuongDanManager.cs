/*
 * Unity component that holds a list of HuongDanJson records, which Newtonsoft.Json maps from the
 * JSON key lstData.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using UnityEngine;

public class HuongDanManager : MonoBehaviour
{
	/// <summary>
	/// The attribute lets Newtonsoft.Json fill this private field.
	/// </summary>
	[JsonProperty("lstData")]
	private List<HuongDanJson> lstData;

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void getData()
	{
	}

	private UniTaskVoid _getData()
	{
		return default(UniTaskVoid);
	}
}
