using UnityEngine;
using System.Collections;
public class Game4 : MonoBehaviour {
	
	float LastTime;
	public static bool  Gamewin;
	bool KeyDown;
	AkbarState state = AkbarState.Idle;
	public static int gold=0;
	
	public static int Game4Bonus=0;
	public static int Game4TotalScore=0;
	

	
	public tk2dAnimatedSprite Anims;
	
	public static bool IsGame4Over =false;
	
	#region Methods
	private Transform ground;
	
	void Start()
	{
		// These statics outlive a scene reload, so Retry would carry over the old values if they
		// were not reset here.
		IsGame4Over = false;
		
		gold=0;
		Game4Bonus=0;
		Game4TotalScore=0;
		Time.timeScale=1;
		Anims = GetComponent<tk2dAnimatedSprite>(); // aimation for horse
		Gamewin = false;
		SoundManager.A_stop();
		StartCoroutine("Lightening");
		StartCoroutine("HorseRunning");
		KeyDown = false;
		Game4_lives.GameOver = false;
		ground = GameObject.Find("Ground").transform; // the ground is the in the level for the horse to run in
	}
	
	void Down()
	{
	}	
	
	public AkbarState State{
		get { return state; }
		set {
			// The animation is switched only on a real change, but the state is always stored.
			if (State != value) {
				switch (value) {
				case AkbarState.Idle:
					Anims.Play("HorseRun");
					break;
				case AkbarState.Jumping:
					Anims.Play("HorseJump");
					break;
				case AkbarState.Duck:
					Anims.Play("HorseDuck");
					break;
				case AkbarState.Hit:
					Anims.Play("HorseHit");
					break;
				case AkbarState.Stop:
					Anims.Play("Stop");
					break;
			
				}
			}
			state = value;
		}
	}
	
	IEnumerator Neigh()
	{
		// Restarts itself after 3..9 seconds, because the integer Random.Range excludes the upper
		// bound.
		yield return new WaitForSeconds(Random.Range(3,10));
		SoundManager.h_Neigh();
		StartCoroutine("Neigh");
	}	
	
	IEnumerator Lightening()
	{
		// Restarts itself every 7..12 seconds for as long as this object lives.
		yield return new WaitForSeconds(Random.Range(7,13));
		SoundManager.h_lighting();
		StartCoroutine("Lightening");

	}

	void Jump1(){
		// Jumps need 0.7 seconds between them and are ignored after the win.
		if(Time.time - LastTime > 0.7f && !Gamewin) // to avoid the continuos jump after collision
		{
			LastTime = Time.time;
			KeyDown = true;
			JumpAnim();
		}
	}
	
	void Duck1(){
		DuckAnim();		// the horse is ducked
		State = AkbarState.Duck;
		KeyDown = true;
		// Duck1 does not check the cooldown. DuckCollider moves Top back down by the same 1 unit
		// after 0.8 seconds.
		transform.Find("Top").transform.Translate(0,1,0);
		StartCoroutine("DuckCollider"); // to make the horse as head height, we have add up on collider to the horse
	}
	
	void FixedUpdate()	//to to computation on the Fixeed update time that is the physics update time, rather than rendering time
	{
		if(!KeyDown && !Game4_lives.GameOver) // to make the horse to run in its own, if not key pressed
			state = AkbarState.Idle;
		if (Input.GetAxis("Vertical") > 0 &&Time.time - LastTime > 0.7f && !Gamewin) // to avoid continuos jump as we set LastTime and if its greater that it allows it to jump
		{
			LastTime = Time.time;
			KeyDown = true;
			JumpAnim();
		} else if(Input.GetAxis("Vertical") < 0 &&Time.time - LastTime > 0.6f && !Gamewin && !KeyDown)
		{
			KeyDown = true;
			State = AkbarState.Duck;
			transform.Find("Top").transform.Translate(0,1,0);
			DuckAnim();
			StartCoroutine("DuckCollider");
			LastTime = Time.time;
		}
		
		// While the game is over, every physics step puts the state at Stop and rewrites the final
		// gold label.
		if(Game4_lives.GameOver)
		{
			State = AkbarState.Stop;
			GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().text = gold.ToString();
			GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().Commit();
		}
	}
	
	IEnumerator DuckCollider()	// the horse will get up after 0.8 seconds
	{
		yield return new WaitForSeconds(0.8f);

		transform.Find("Top").transform.Translate(0,-1,0);
	}
	#endregion
	
	void Update()
	{
		// Gamewin makes the win sequence run only once, even though the ground keeps passing the
		// limit.
		if(!Gamewin) // to stop the regeneration of the level, althop the level regenrated multiple time if reach the condition
		{
			if(ground.position.x < -111) // to end the game, once reach the ground to specific value predefined
			{
				Gamewin= true;
				
				GameConstants.IsLevel2Unlocked = true;
				SoundManager.fortconquer();
				Invoke("Flag",1.0f);
				Game4_lives.Gamestart = false;
				StartCoroutine("FinalRunning");	// the only remaining runner
				iTweenEvent.GetEvent(GameObject.Find("Dusting"),"FinalRun").Play();
				iTweenEvent.GetEvent(GameObject.Find("Dusting1"),"FinalRun").Play();
				iTweenEvent.GetEvent(GameObject.Find("Dusting2"),"FinalRun").Play();
				GameObject.Find("Btn_Pause").transform.Translate(0,10,0);
				GameObject.Find("Btn_Exit").transform.Translate(0,10,0);
				
				GameConstants.Game4_Lives = 0;
				
				GameObject.Find("Akbar").audio.enabled = false; // to stop the audio game horse sound with this code
			}
		}
	}
	
	IEnumerator FinalRunning() // to move akbar after game over, to make the music on
	{
		yield return new WaitForSeconds(0.2f);
		// Exact float comparison. The coroutine retries every 0.2 seconds until Akbar's y is
		// exactly this value.
		if(gameObject.transform.position.y == 0.3929511f)
		{
			iTweenEvent.GetEvent(gameObject,"FinalRun").Play();		// iTweenEvent uses for the animator
		} else
		{
			StartCoroutine("FinalRunning");
		}
	}
	
	
	IEnumerator Crackers()
	{	// par cle emitter for the fire cracking celibration
		yield return new WaitForSeconds(0.1f);
		SoundManager.fireworks1();
		GameObject.Find("Fireworks1").GetComponent<ParticleEmitter>().Emit(); // akbar celibration, show the emit firework
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Fireworks2").GetComponent<ParticleEmitter>().Emit();
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("Fireworks3").GetComponent<ParticleEmitter>().Emit();
		yield return new WaitForSeconds(0.6f);
		GameObject.Find("Fireworks1").GetComponent<ParticleEmitter>().Emit();
		yield return new WaitForSeconds(0.7f);
		GameObject.Find("Fireworks4").GetComponent<ParticleEmitter>().Emit();
	}
	
	void Flag()
	{
		iTweenEvent.GetEvent(GameObject.Find("Flag"),"Play").Play();
	}
	
	void Exit()
	{
		Application.LoadLevel("MainGame");
	}
	
	
	
	void JumpAnim()
	{	//sound for Neigh while game jump
		int a = Random.Range(0,100);
		// Values run 0..99, so 71..99 gives a neigh on about 29% of jumps.
		if(a>70){
			SoundManager.h_Neigh();
		}
		State = AkbarState.Jumping;
		iTweenEvent.GetEvent(GameObject.Find("Akbar"),"Jump").Play();
		GameObject.Find("Dusting").renderer.enabled = false;
		GameObject.Find("Dusting1").renderer.enabled = false;
		GameObject.Find("Dusting2").renderer.enabled = false;
		iTweenEvent.GetEvent(GameObject.Find("Akbar"),"JumpEnd").Play();
		StartCoroutine("HorseRunning");
	}
	
	IEnumerator HorseRunning()  // the time takes for akbar to jump, the key_down is false till the charecter completly jumped
	{
		// After 0.6 seconds the horse is free for the next action. The dust comes back and the hit
		// blood is hidden.
		yield return new WaitForSeconds(0.6f);
		KeyDown = false;
		State = AkbarState.Idle;
		GameObject.Find("Dusting").renderer.enabled = true;
		GameObject.Find("Dusting1").renderer.enabled = true;
		GameObject.Find("Dusting2").renderer.enabled = true;
		transform.Find("Blood").renderer.enabled = false; // if its hit
	}
	
	void DuckAnim()
	{
		State = AkbarState.Duck;
		StartCoroutine("HorseRunning");
	}

	void ResumeRunning () {
		StartCoroutine("HorseRunning");
	}

	void Pause()
	{
			GameObject.Find("Akbar").audio.enabled = false;			
		GameObject.Find("Pause_Screen").renderer.enabled=true;
		GameObject.Find("Pause").renderer.enabled=true;	
		GameObject.Find("Tx").renderer.enabled=true;	
		GameObject.Find("Btn_Resume").renderer.enabled=true;	
		GameObject.Find("coll").collider.enabled=true;	
		// timeScale 0 also stops FixedUpdate and the timed coroutines until Resume.
		Time.timeScale=0;
	}
	
	void Resume()
	{
				GameObject.Find("Akbar").audio.enabled = true;	
		GameObject.Find("Pause_Screen").renderer.enabled=false;
		GameObject.Find("Pause").renderer.enabled=false;	
		GameObject.Find("Tx").renderer.enabled=false;	
		GameObject.Find("Btn_Resume").renderer.enabled=false;	
		GameObject.Find("coll").collider.enabled=false;
		Time.timeScale=1;
	}
	
	void GotHit()
	{
		SoundManager.h_Hit();
		transform.Find("Blood").renderer.enabled = true;
		transform.Find("Blood").GetComponent<tk2dAnimatedSprite>().Play();
		StartCoroutine("HorseHit");
	}
	
	IEnumerator HorseHit()
	{
		yield return new WaitForSeconds(0.1f);
		State = AkbarState.Idle;
	}

	void GotoMainMenu()
	{
		Application.LoadLevel("MainGame");
	}
	
	void Retry()
	{
		Application.LoadLevel("Game4_Horse");
	}
	
	void FB_SHARE()
	{
		GameObject.Find("FBManager").SendMessage("Share","Ride of your life#"+GameConstants.Game4Score);
	}
	
	void FB_CHALLENGE()
	{
		GameObject.Find("FBManager").SendMessage("Challenge","Ride of your life");
	}
	
	void StayDuck(){}
	
	void GetUp(){}

	public enum AkbarState {
		Idle,
		Jumping,
		Duck,
		Hit,
		Stop
	}
}
