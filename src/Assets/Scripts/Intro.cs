/*
 * Sets up ads, analytics, the frame rate, first-play level locks and background sound on start,
 * then passes button actions to FBManager by message.
 */
using UnityEngine;

public class Intro : MonoBehaviour {

	public Texture2D Cursor1;
	
	public GameObject FBManager;
	
	public tk2dSprite bg;
	
	public GameObject matTracker;
	
	void Start () {
        VDOpiaManager.Init();
		Application.targetFrameRate=30;
		
		GAAPlugin.OnStart();
        GAAPlugin.SendView("Intro");
        GAAPlugin.Dispatch();
		
		// The flag is set to true right away, so this reset runs only while it still reads false.
		if(!GameConstants.IsFirstTimePlaying)
		{
			GameConstants.IsFirstTimePlaying = true; 
			GameConstants.IsLevel2Unlocked=false;
			GameConstants.IsLevel3Unlocked=false;
			GameConstants.IsLevel4Unlocked=false;
			GameConstants.IsLevel5Unlocked=false;
		}

		SoundManager.std_bgs();
        PlayerPrefs.SetString("VERSION", "1.0.1");
	}
	
	void Update () {
	
	}
	
	void GoToMap(){
        FBManager.SendMessage("ShowLoginBox");
        VDOpiaManager.ShowRate();
		
		// The stored key makes the install message go out only once per saved preferences.
		if(!PlayerPrefs.HasKey("matInstallTracked")){
			matTracker.SendMessage("TrackInstallMessage");
			PlayerPrefs.SetInt("matInstallTracked", 1); 
		}
	}
	
	void SkipThisStep(){
		FBManager.SendMessage("SkippingRegistration");
	}
	
	void OnFBSignupClicked()
	{
		FBManager.SendMessage("LoginWithFB");
	}
	void SubmitForCert(){
		FBManager.SendMessage("SubmitForCert");
	}
}
