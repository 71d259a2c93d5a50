/*
 * Shows remaining lives by hiding icons as GameConstants.Game5_Lives rises, and passes share and
 * challenge requests on to the FBManager object.
 */
using UnityEngine;

public class Game5_lives : MonoBehaviour {

	 Renderer Life_1_Renderer;
	 Renderer Life_2_Renderer;
	 Renderer Life_3_Renderer;
	 
	void Start () {
		Life_1_Renderer = GameObject.Find("Life_1").renderer;
		Life_2_Renderer = GameObject.Find("Life_2").renderer;
		Life_3_Renderer = GameObject.Find("Life_3").renderer;
	}
	
	// Update is called once per frame
	void Update () {
	// Each higher value hides one more icon: 1 hides Life_3, 2 also hides Life_2, and 3 hides all
	// three; 0 or 4 and up leave the icons unchanged.
	if(GameConstants.Game5_Lives < 4){
			if(GameConstants.Game5_Lives == 1){
			Life_3_Renderer.enabled = false;
			Life_2_Renderer.enabled = true;
			Life_1_Renderer.enabled = true;
		}else if(GameConstants.Game5_Lives == 2){
			Life_3_Renderer.enabled = false;
			Life_2_Renderer.enabled = false;
			Life_1_Renderer.enabled = true;
		}else if(GameConstants.Game5_Lives == 3){
			Life_3_Renderer.enabled = false;
			Life_2_Renderer.enabled = false;
			Life_1_Renderer.enabled = false;
		}
	}
	}
	
	void FB_SHARE()
	{
		GameObject.Find("FBManager").SendMessage("Share");
	}
	
	void FB_CHALLENGE()
	{
		GameObject.Find("FBManager").SendMessage("Challenge");
	}
	
}
