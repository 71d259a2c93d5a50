using UnityEngine;

/// <summary>
/// A separate persistent singleton for running_bg3; its state is independent of SoundManager.
/// </summary>
public class SoundManager2 : MonoBehaviour {
	
	
	//sound sources
	private static AudioSource audioSource3;
	
	//audio clips
	public AudioClip running_bg3;
	
	
	private static SoundManager2 INSTANCE1 = null;
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		
		//all sounds are attached to teh same GameObject
		//so that we avoid creating multiple SoundManager2 instances even when we load a new level
		if(INSTANCE1 == null)
		{
			// Needs a scene object named "_SoundManager2" with an AudioSource.
			INSTANCE1 = GameObject.Find("_SoundManager2").GetComponent<SoundManager2>();
			audioSource3 = INSTANCE1.audio;
		}
		else
		{
			Destroy(gameObject);
		}
	}



	public static void A_stop()
	{
		audioSource3.Stop();
	}

	public static void f_bg()
	{
		audioSource3.clip = INSTANCE1.running_bg3;
		audioSource3.Play();
		audioSource3.loop = true;
	}
		
	public static void A_Pause1()
	{
		audioSource3.Pause();
	}
	
	public static void A_Resume1()
	{
		audioSource3.Play();
	}		
	
	/// <summary>
	/// Only audioSource3 is affected; SoundManager.Mute must be called as well.
	/// </summary>
	public static void Mute()
	{
		if(audioSource3!=null)
		{
			audioSource3.mute = true;
		}
	}
	
	public static void UnMute()
	{
		if(audioSource3!=null)
		{
			audioSource3.mute = false;
		}
	}

	
}
