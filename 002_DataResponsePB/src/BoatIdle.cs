/*
 * Once at start, shifts each listed boat vertically by a random amount between the min and max
 * ratios.
 */
using UnityEngine;

public class BoatIdle : MonoBehaviour
{
	[SerializeField]
	private Transform[] _boats;

	[SerializeField]
	private float _ratioMin;

	[SerializeField]
	private float _ratioMax;

	private void Start()
	{
		UpdateBoat();
	}

	private void UpdateBoat()
	{
		for (int i = 0; i < _boats.Length; i++)
		{
			// The two-argument Vector3 keeps x, adds the offset to y and sets z to 0.
			_boats[i].position = new Vector3(_boats[i].position.x, _boats[i].position.y + Random.Range(_ratioMin, _ratioMax));
		}
	}
}
