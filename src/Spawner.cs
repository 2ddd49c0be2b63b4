/*
 * Spawns one copy of Unit per frame, cycling through the active spawn points by UnitsSpawned
 * modulo their count, until UnitsSpawned reaches totalUnits.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

	//Set in the editor
	public GameObject Unit;

	public int totalUnits;

	public int UnitsSpawned;

	void Update () {
		GameObject[] SpawnPoints = GameObject.FindGameObjectsWithTag ("SpawnPoint");

		if (UnitsSpawned < totalUnits && SpawnPoints.Length > 0) {
			Transform SpawnPoint = SpawnPoints[UnitsSpawned % SpawnPoints.Length].transform;
			Instantiate (Unit, SpawnPoint.position, SpawnPoint.rotation);
			UnitsSpawned++;
		}
	}
}
