using UnityEngine;

public class Game4_Mystery : MonoBehaviour 
{
	public Transform mysteryBoxPanel;

	private ParticleEmitter collectedAnim;

	// Use this for initialization
	void Start () {
	
	}

	// called first
	void Awake()
	{
		// if this mystery box is already collectd, destroy it
		if (Game.WasMysteryBoxCollected(name))
		{
			Destroy(gameObject);
		}
		else
		{
			collectedAnim = transform.Find("FX_Collected").particleEmitter;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider coll2) 
	{
		if (coll2.gameObject.tag == "Horse") 
		{
			SoundManager.h_Coin();
			Game.MysteryBoxCollected(name);
			
			// hide object
			renderer.enabled = false;
			
			collectedAnim.Emit();
			
			// show message box
			iTweenEvent.GetEvent(mysteryBoxPanel.gameObject, "Show").Play();
			
			// wait 1 second till particle animation is over
			Invoke("DestroyMe", 1);
		}
	}
	
	void DestroyMe()
	{
		// hide message box
		iTweenEvent.GetEvent(mysteryBoxPanel.gameObject, "Hide").Play();		
		
		Destroy(gameObject);
	}
}
