using UnityEngine;

public class SpawnArrow : MonoBehaviour {
	
	public Transform[] Spears;
	public Transform spawnPoint;
	// Use this for initialization
	void Start () {
		
		// Spawns one spear, always Spears[0], at spawnPoint's position and rotation.
		Instantiate(Spears[0],spawnPoint.transform.position, spawnPoint.rotation);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
