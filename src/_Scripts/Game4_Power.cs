/*
 * Power item that undoes one hit. On contact with a Horse-tagged collider, it destroys itself,
 * shows one life icon again, plays its clip and a collect effect, and lowers
 * GameConstants.Game4_Lives if that count is above zero.
 */
using UnityEngine;

public class Game4_Power : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider coll2)
    {
        if (coll2.gameObject.tag == "Horse")
        {
            Destroy(this.gameObject);
            
            // The icon follows the count before the decrement: 1 shows Life_3, 2 shows Life_2 and
            // 3 shows Life_1; at 0 no icon changes.
            if (GameConstants.Game4_Lives == 1)
            {
                GameObject.Find("Life_3").renderer.enabled = true;
            }
            else if (GameConstants.Game4_Lives == 2)
            {
                GameObject.Find("Life_2").renderer.enabled = true;
            }
            else if (GameConstants.Game4_Lives == 3)
            {
                GameObject.Find("Life_1").renderer.enabled = true;
            }
            AudioSource.PlayClipAtPoint(audio.clip, transform.position);
            GameObject.Find("FX_Collected").GetComponent<ParticleEmitter>().Emit();
            if (GameConstants.Game4_Lives > 0)
            {
                GameConstants.Game4_Lives--;
            }
        }
    }
}
