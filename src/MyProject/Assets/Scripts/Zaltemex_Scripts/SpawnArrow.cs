using UnityEngine;

public class SpawnArrow : MonoBehaviour {
	
	public Transform[] Spears;
	public Transform spawnPoint;
	// Use this for initialization
	void Start () {
		
		Transform SpawnedArrow = Instantiate(Spears[0],spawnPoint.transform.position, spawnPoint.rotation) as Transform;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
