/*
 * Calls Android Java classes through Unity's JNI bridge. Init and ShowRate each create a plugin
 * class handle, call one static method on it, and dispose the handle; Init_old talks to the SDK
 * classes directly.
 */
using UnityEngine;


public class VDOpiaManager
{
	public VDOpiaManager ()
	{
	}
	
	/// <summary>
	/// Takes the activity from the Facebook Unity class, initializes the SDK with it, requests an
	/// in-app ad with the application context, loads and displays it, then disposes the four held
	/// references.
	/// </summary>
	public static void Init_old()
	{
		

		AndroidJavaClass FBClass = new AndroidJavaClass("com.facebook.unity.FB");
		AndroidJavaObject CurrentActivity = FBClass.CallStatic<AndroidJavaObject>("getActivity");
		
		AndroidJavaClass VDOClass = new AndroidJavaClass("com.vdopia.client.android.VDO");
		VDOClass.CallStatic("initialize",new object[] { "YOUR_VDOPIA_APP_KEY", CurrentActivity });
		AndroidJavaObject VDO = VDOClass.CallStatic<AndroidJavaObject>("requestInApp" , new object[] { CurrentActivity.Call<AndroidJavaObject>("getApplicationContext") });


		VDO.Call<int>("loadAndDisplayAd", new object[]
		{
			null,3
		}
		);
		VDO.Dispose();
		VDOClass.Dispose();
		CurrentActivity.Dispose();
		FBClass.Dispose();
	}
	
	public static void Init()
	{
		AndroidJavaClass VDOClass = new AndroidJavaClass("com.torderel.vdopiaplugin.VDOPIAPlugin");

		VDOClass.CallStatic("Init",new object[] { "YOUR_VDOPIA_APP_KEY",3 });
		VDOClass.Dispose();
	}
	
	public static void ShowRate()
	{
		
		AndroidJavaClass VDOClass = new AndroidJavaClass("com.torderel.vdopiaplugin.VDOPIAPlugin");

		VDOClass.CallStatic("ShowRateUs");
		VDOClass.Dispose();
		
	}
		
}
