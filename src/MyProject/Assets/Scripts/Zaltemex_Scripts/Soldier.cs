using UnityEngine;

public class Soldier : MonoBehaviour {
	
	tk2dAnimatedSprite anim;
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
