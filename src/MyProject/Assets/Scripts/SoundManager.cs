/*
 * Keeps one sound player alive across scene loads and plays its clips through static calls. Awake
 * makes the object named _SoundManager the shared INSTANCE, takes its AudioSource as audioSource2
 * and adds audioSource1; later copies are destroyed. Effects use PlayOneShot on audioSource2 and
 * overlap, looping sounds replace its clip, and f_bg loops on audioSource1 instead. Most methods
 * need Awake to have run first.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	
	//audio clips
	public AudioClip woosh;
	public AudioClip stab;
	
	public AudioClip BtnClicked;
	
	public AudioClip horse_Bombexplosion;
	public AudioClip horse_Coin;
	public AudioClip horse_fallingarrow;
	public AudioClip horse_Hit;
	public AudioClip horse_lighting;
	public AudioClip horse_Neigh;
	
	public AudioClip running_bg;
	public AudioClip running_bg2;
	public AudioClip running_Hit;
	public AudioClip running_jump;
	public AudioClip running_swipe;
	public AudioClip running_victory;
	public AudioClip running_run;
	
	public AudioClip fireworks;
	public AudioClip spear_fortconquer;
	public AudioClip spear_loose;
	public AudioClip spear_objecthit;
	public AudioClip spear_spear;
	public AudioClip spear_spear_swooshing;
	public AudioClip spear_winning;
	
	public AudioClip std_bg;
	public AudioClip std_click;
	public AudioClip std_rightclick;
	
	public AudioClip ClickTock;
	
	public AudioClip Elephant;
	
	public AudioClip trivia_bg;
	public AudioClip trivia_buttonclick;
	public AudioClip trivia_welldone;
	public AudioClip trivia_wrongsceen;
	
	
	/// <summary>
	/// Set once from the object found by name, which need not be the component running Awake.
	/// </summary>
	private static SoundManager INSTANCE = null;
	
	//sound sources
	private static AudioSource audioSource2;
	/// <summary>
	/// Added at runtime in Awake; only f_bg plays on it.
	/// </summary>
	private static AudioSource audioSource1;
	
	
	
	void Awake()
	{
		// Runs before the duplicate check, so the Destroy below still removes a second copy.
		DontDestroyOnLoad(gameObject);
		
		//all sounds are attached to teh same GameObject
		//so that we avoid creating multiple SoundManager instances even when we load a new level
		if(INSTANCE == null)
		{
			// Throws if no active object named _SoundManager with this component exists.
			INSTANCE = GameObject.Find("_SoundManager").GetComponent<SoundManager>();
			// Takes the AudioSource already on that object through the legacy audio property.
			audioSource2 = INSTANCE.audio;
			audioSource1 = INSTANCE.gameObject.AddComponent<AudioSource>();
			audioSource2.volume = 1f;
			
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Acts only on audioSource2; the f_bg loop on audioSource1 keeps playing.
	/// </summary>
	public static void A_stop()
	{
		audioSource2.Stop();
	}
	
	public static void A_Pause()
	{
		audioSource2.Pause();
	}
	
	public static void A_Resume()
	{
		audioSource2.Play();
	}
	
	
	public static void h_Bombexplosion()
	{
		audioSource2.PlayOneShot(INSTANCE.horse_Bombexplosion);
	}

	public static void std_bgs()
	{
		// std_bgs, a_Clicktock and f_run share audioSource2's clip, so starting one replaces
		// whichever of them was looping.
		audioSource2.clip = INSTANCE.std_bg;
		audioSource2.Play();
		audioSource2.loop = true;
	}
	
	public static void h_Neigh()
	{
		audioSource2.PlayOneShot(INSTANCE.horse_Neigh);
	}
	
	public static void S_Lost()
	{
		audioSource2.PlayOneShot(INSTANCE.spear_loose);
	}	
	
	public static void s_spear()
	{
		audioSource2.PlayOneShot(INSTANCE.spear_spear);
	}
	
	public static void fireworks1()
	{
		audioSource2.PlayOneShot(INSTANCE.fireworks);
	}
	
	public static void r_Elephant()
	{
		audioSource2.PlayOneShot(INSTANCE.Elephant);
	}
	
	public static void f_bg()
	{
		// On audioSource1, so it plays alongside everything on audioSource2.
		audioSource1.clip = INSTANCE.running_bg2;
		audioSource1.Play();
		audioSource1.loop = true;
	}
	
	public static void f_Jump()
	{
		audioSource2.PlayOneShot(INSTANCE.running_jump);		
	}
	
	public static void f_swipe()
	{
		audioSource2.PlayOneShot(INSTANCE.running_swipe);
	}
	
	public static void a_Clicktock()
	{
		audioSource2.clip = INSTANCE.ClickTock;
		audioSource2.Play();
		audioSource2.loop = true;
		
	}
	
	
	public static void f_hit()
	{
		audioSource2.PlayOneShot(INSTANCE.running_Hit);
	}
	
	public static void t_bg()
	{
		// A one-shot, so unlike std_bgs it never loops.
		audioSource2.PlayOneShot(INSTANCE.trivia_bg);
	}

	
	public static void D_BtnClick()
	{
		audioSource2.PlayOneShot(INSTANCE.std_click);
	}		
	
	public static void D_RightClick()
	{
		audioSource2.PlayOneShot(INSTANCE.std_rightclick);
	}
	
	public static void fortconquer()
	{
		// Guarded methods skip silently if Awake has not run; unguarded ones throw instead.
		if(audioSource2 != null)
		{
			audioSource2.PlayOneShot(INSTANCE.spear_fortconquer);
		}
	}
	
	public static void h_Coin()
	{
		if(audioSource2!=null)
		{
			audioSource2.PlayOneShot(INSTANCE.horse_Coin);
		}
	}
	
	public static void h_fallingarrow()
	{
		audioSource2.PlayOneShot(INSTANCE.horse_fallingarrow);
	}
	
	public static void h_Hit()
	{
		audioSource2.PlayOneShot(INSTANCE.horse_Hit);
	}
	
	public static void t_lose()
	{
		audioSource2.PlayOneShot(INSTANCE.trivia_wrongsceen);
	}
	
	public static void h_lighting()
	{
		audioSource2.PlayOneShot(INSTANCE.horse_lighting);
	}
	
	public static void f_run()
	{
		audioSource2.clip = INSTANCE.running_run;
		audioSource2.Play();
		audioSource2.loop = true;
	}
	
	public static void game3_throw_spear()
	{
		if(audioSource2!=null)
		{
			audioSource2.PlayOneShot(INSTANCE.woosh);
		}
	}
	
	public static void game3_soldier_hit()
	{
		if(audioSource2!=null)
		{
			audioSource2.PlayOneShot(INSTANCE.stab);
		}
	}
	
	/// <summary>
	/// Muting keeps playback going silently, so sounds continue from where they are once UnMute
	/// runs.
	/// </summary>
	public static void Mute()
	{
		if(audioSource2!=null)
		{
			audioSource2.mute = true;
		}
		if(audioSource1!=null)
		{
			audioSource1.mute = true;
		}
		
	}
	
	public static void UnMute()
	{
		if(audioSource2!=null)
		{
			audioSource2.mute = false;
		}
		if(audioSource1!=null)
		{
			audioSource1.mute = false;
		}
		
	}
	
	
	/// <summary>
	/// Same clip as h_Hit, but with a null guard.
	/// </summary>
	public static void Aah()
	{
		if(audioSource2!=null)
		{
			audioSource2.PlayOneShot(INSTANCE.horse_Hit);
		}
	}
	
}
