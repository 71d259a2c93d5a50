using UnityEngine;

public class Warrior : MonoBehaviour {

	public int fort;	// 2, 4 or 5; 0 for none
	
	tk2dAnimatedSprite anim;
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
