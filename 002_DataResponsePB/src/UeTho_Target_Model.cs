/*
 * Plain holder pairing a target kind and id with its transform.
 */
using UnityEngine;

public class UeTho_Target_Model
{
	public UeTho_Target_Model()
	{
	}

	public TypeTarget type;

	public long idTarget;

	public Transform posTarget;
}
