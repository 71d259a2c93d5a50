/*
 * Awards 500 Game5 gold whenever a Player-tagged or Magnet-tagged collider enters this coin's
 * trigger, along with the coin sound, the particle burst and a tween.
 */
using UnityEngine;

public class CollectCoins1 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider coll2)
	{
		if(coll2.gameObject.tag == "Player")
		{
			SoundManager.h_Coin();
			iTweenEvent.GetEvent(gameObject, "Play").Play ();
			GameObject.Find("FX_Collected").GetComponent<ParticleEmitter>().Emit();
			GameConstants.Game5Gold = GameConstants.Game5Gold +500;
		}
		// A collider has only one tag, so even though these are separate ifs, at most one of the
		// two blocks runs for each entry.
		if(coll2.gameObject.tag == "Magnet")
		{
			// For a magnet, the coin's side picks the tween: positive x plays Left, negative x
			// plays Right, and exactly zero plays Play.
			if(gameObject.transform.position.x > 0)
			{
				SoundManager.h_Coin();
				iTweenEvent.GetEvent(gameObject, "Left").Play ();
				GameObject.Find("FX_Collected").GetComponent<ParticleEmitter>().Emit();
				GameConstants.Game5Gold = GameConstants.Game5Gold +500;
			}
			else if(gameObject.transform.position.x < 0)
			{
				SoundManager.h_Coin();
				iTweenEvent.GetEvent(gameObject, "Right").Play ();
				GameObject.Find("FX_Collected").GetComponent<ParticleEmitter>().Emit();
				GameConstants.Game5Gold = GameConstants.Game5Gold +500;
			}
			else if(gameObject.transform.position.x ==0)
			{
				SoundManager.h_Coin();
				iTweenEvent.GetEvent(gameObject, "Play").Play ();
				GameObject.Find("FX_Collected").GetComponent<ParticleEmitter>().Emit();
				GameConstants.Game5Gold = GameConstants.Game5Gold +500;
			}
		}
	}
}
