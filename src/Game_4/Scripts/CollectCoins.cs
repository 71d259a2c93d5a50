/*
 * Collects a coin when a Horse-tagged collider enters the trigger. It plays the tween, sound and
 * particles, adds 250 gold plus a random bonus of 10 to 49, and recomputes Game4's total from
 * both.
 */
using UnityEngine;

public class CollectCoins : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider coll2)
	{
		if(coll2.gameObject.tag == "Horse")
		{
			Debug.Log(Game4.gold);
			iTweenEvent.GetEvent(gameObject, "Play").Play ();
			
			audio.Play();
			
			GameObject.Find("FX_Collected").GetComponent<ParticleEmitter>().Emit();
			Game4.gold = Game4.gold + 250;
			Game4.Game4Bonus = Game4.Game4Bonus + Random.Range(10, 50);
			Game4.Game4TotalScore = Game4.gold + Game4.Game4Bonus;
		}
	}
}
