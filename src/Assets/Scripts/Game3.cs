/*
 * Runs a spear-throwing level. The player drags to pan the camera, picks one of seven spear
 * prefabs and presses throw, which plays a throw animation. That animation's frame event launches
 * the spear, counts a turn and later turns on camera follow. Each soldier kill arrives at
 * SolderKilledFor with a fort number, which lowers that fort's count, adds score and shows a
 * panel, while SpearDone brings the camera back and allows a new selection. A shared state field
 * gates panning, selection and throwing; the countdown and the turn limit each end the game as
 * lost, and capturing every listed fort schedules the win.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Game3 : MonoBehaviour {
	
	const float MAX_ORTH_SIZE = 3.15f;	//Allow max upto this Camera.orthographics	
	const float MIN_ORTH_SIZE = 1;		//can zoom out max to this orthographics

	const float MAX_SPEAR_HEIGHT = 4;	//spear will hit obstacle
	const float MIN_SPEAR_HEIGHT = -0.4f;//spear hits the ground

	/// <summary>
	/// A fort's last soldier earns FORT_SCORE instead of this, so a three-soldier fort is worth 50
	/// + 50 + 150 = 250.
	/// </summary>
	const int SOL_SCORE = 50;
	const int FORT_SCORE=150;
	/// <summary>
	/// UpdateTurns tests for equality, which works because turns rises by exactly one per launch.
	/// </summary>
	const int MAX_TURNS = 30;
	
	#region Public Fields
	public Transform btnZoomIn,btnZoomOut;

	public Transform camForHUD;
	#endregion
	
	#region Private Fields
	/// <summary>
	/// The pair records the screen x where the current drag began, so each frame can measure the
	/// drag distance from that point.
	/// </summary>
	private bool isMouseDown;
	
	private float mouseDownStartAt;
	
	private int score = 0;

	public tk2dTextMesh lblScore;
	
	/// <summary>
	/// Cleared at each launch and set by HitCannonBalls, so the explosion runs once per throw and
	/// its several kills don't each show the hit panel or start SpearDone.
	/// </summary>
	private bool hitCannonBalls;
	
	private int BonusScore=0;

	public Transform prefabBlood;
	
	public tk2dButton btnThrow;

	
	public Transform spawnPoint;
	
	public Transform currentSpear;
	
	public Transform[] spearPrefabs;

	
	public tk2dTextMesh lblTime;
	
	public tk2dTextMesh lblTurns;
	
	public tk2dTextMesh lblForts;
	
	public tk2dTextMesh lblFortCaptured;
	
	public Transform panelFortsCaptured;
	
	public Transform[] parallax;
	
	public tk2dSpriteAnimator akbar;
	
	
	private int fortsCaptured;
	
	/// <summary>
	/// Index into orthSizes and camXs; 2 is the closest view (size 1, x 0) and 0 the widest (size
	/// 3.85, x 5.4).
	/// </summary>
	private int zoomLevel = 2; // starting zoom level
	private float[] orthSizes = {3.85f,2.4f,1};	
	private float[] camXs = {5.4f,2.81f,0};		//Dynamically camera positions
	
	/// <summary>
	/// Indexed by fortNo - 1, so fort 2 shows "Agra".
	/// </summary>
	private string[] fortNames = {"Malwa","Agra","Chittorgarh","Ranthambore","Gwalior"};
	
	private SmoothFollow2DCS smf;
	
	private Game3State state;
	
	private int turns=0;
	
    /// <summary>
    /// Filled in Start; SolderKilledFor reads it with the indexer, so a fort number that isn't a
    /// key throws KeyNotFoundException.
    /// </summary>
    private Dictionary<int,int> remainingSoldiersforFort;	//searching lists for 1 operation search is o(n)« but in case for dictionary it will hashtable search is o(1)«
	
	private int timeLeft = 240;
	/// <summary>
	/// Pan speed in world units per second; Update multiplies it by velDamping every frame, so
	/// after 20 frames without a drag about 0.36 of it remains.
	/// </summary>
	private float vel = 0;
	
	private float velDamping = 0.95f;

	public tk2dTextMesh lblWarriorHit;
	
	public Transform panelWarriorHit;
	
	public tk2dTextMesh lblSpearMissed;
	
	public Transform panelSpearMissed;
	
	public Transform pauseScreen;
	
	/// <summary>
	/// HitCannonBalls reads entries 0 to 3.
	/// </summary>
	public Transform[] soldiersFort5;
	
	
	private string[] warriorHitMessages = {"Nice shot","That's a cracker of a shot","What a shot!"};

	private string[] spearMissedMessages = {"Hard Luck","Just missed it","C'mon, you can be better"};	
	
	#endregion
	#region Private Methods
	/// <summary>
	/// The countdown isn't started here; CloseInstr starts it when the instruction panel is
	/// dismissed.
	/// </summary>
	void Start ()
	{		
		UpdateZoomButtons(); // set zoom level fixed, dynamically update the camera orthographic size
		SoundManager.A_stop();	// stop akbar level music
		GameObject.Find("Instructions_Spear").transform.position = Vector3.zero;	// instruction panel
		lblTime.text = string.Format("Time Left: {0:00}",timeLeft);		// time left in label
		lblTime.Commit();
		/* KEY is the fort number, value is no of remaining soldiers in that fort */
		remainingSoldiersforFort = new Dictionary<int, int>();
		// Fort 2 has 3 soldiers, fort 4 has 3, fort 5 has 4; the entry count (3) is the number of
		// captures SolderKilledFor needs for a win.
		remainingSoldiersforFort.Add(2,3);
		remainingSoldiersforFort.Add(4,3);
		remainingSoldiersforFort.Add(5,4);
		UpdateTurns();	// update the no of turns akbar as used
		UpdateThrowButton();
		state = Game3State.ArrowNotSelected;
		smf = GetComponent<SmoothFollow2DCS>();
		// The throw clip's event frame calls the three-argument handler, so the launch happens
		// mid-animation and not on the button press.
		akbar.AnimationEventTriggered = OnAkbarSpearThrowAnim;
		if(FBManager.SkippedRegistration){
			GameObject.Find("Btn_Share").SetActive(false);
			GameObject.Find("Btn_Challenge").SetActive(false);
		}
	}

	void UpdateTurns ()
	{	// Label for no of turns
		lblTurns.text = string.Format("Turns: {0:00}/{1:00}",turns,MAX_TURNS);
		lblTurns.Commit();
		if (turns == MAX_TURNS) {
			state = Game3State.TurnsOver;
			// Stops the countdown so CountTimer can't also end the game with a time-up.
			CancelInvoke("CountTimer");
			SoundManager.S_Lost();
			iTweenEvent.GetEvent(GameObject.Find("End"),"GameEnd").Play();
			GameObject.Find("Lose").renderer.enabled=true;
			GameObject.Find("LIcon").renderer.enabled=true;
			GameObject.Find("LTitle").renderer.enabled=true;
			lblScore.text=score.ToString();
			lblScore.Commit();

			// Only a higher score replaces the stored best.
			if(GameConstants.Game3Score<score)
				GameConstants.Game3Score=score;
		}
	}

    private void CloseInstr()
    {
        GameObject.Find("Instructions_Spear").transform.position = new Vector3(-10, 0, 0);
        // First tick after 1 second, then one every second.
        InvokeRepeating("CountTimer",1,1);//InvokeRepeating is to set the time
        camForHUD.gameObject.SetActive(true);
    }	
	
	private void CountTimer ()
	{
		// The decrement happens inside the format call; from 240 the first tick shows 239,
		// blinking starts after 180 ticks and time runs out after 240.
		lblTime.text = string.Format("Time Left: {0:00}",timeLeft-=1);
		lblTime.Commit();
		if (timeLeft == 60) { 
			// BlinkTime flips the label's visibility every 0.5 seconds from here on.
			InvokeRepeating("BlinkTime",0,0.5f);// for 60 sec >time bliniking
		}
		if (timeLeft == 0) {
			state = Game3State.TimeUp;
			CancelInvoke("CountTimer"); //CancelInvoke is to cancel the time that we have set
			SoundManager.S_Lost();
			lblFortCaptured.text = "Time Up!";
			lblFortCaptured.Commit();
			iTweenEvent.GetEvent(panelFortsCaptured.gameObject,"Show").Play();
			iTweenEvent.GetEvent(GameObject.Find("End"),"GameEnd").Play();
			GameObject.Find("Lose").renderer.enabled=true;
			GameObject.Find("LIcon").renderer.enabled=true;
			GameObject.Find("LTitle").renderer.enabled=true;
			lblScore.text=score.ToString();
			lblScore.Commit();

			if(GameConstants.Game3Score<score)
				GameConstants.Game3Score=score;
		}
	}

	/// <summary>
	/// Only these two states do anything per frame; with a spear selected the camera stays still.
	/// </summary>
	void Update ()
	{		
		switch (state) {
		case Game3State.ArrowLaunched:
			// Scrolls both layers against the follow velocity, the first three times as fast as
			// the second (0.075 vs 0.025).
			parallax[0].Translate(-smf.velocity.x*0.075f*Time.deltaTime,0,0);
			parallax[1].Translate(-smf.velocity.x*0.025f*Time.deltaTime,0,0);
			break;
		case Game3State.ArrowNotSelected:
			transform.Translate(vel*Time.deltaTime,0,0);
			vel *= velDamping;
			if(Input.GetMouseButton(0)){
				if(!isMouseDown)
					mouseDownStartAt = Input.mousePosition.x;
				else{
					// Recomputed each frame from the drag origin, not added up; dragging 70 pixels
					// right sets vel to -2, and after release it decays.
					vel = -(Input.mousePosition.x - mouseDownStartAt)/35;
				}
				isMouseDown = true;
			}else{
				mouseDownStartAt = 0;
				isMouseDown = false;
			}

			// Keeps the camera x within 0 to 11 and stops its motion at either edge.
			if(transform.position.x<0){
				vel = 0;
				transform.position = new Vector3(0,0,-10);
			} else if(transform.position.x>11){
				vel = 0;
				transform.position = new Vector3(11,0,-10);
			}
			break;
		}
	}

    void Playagain()
    {
        Application.LoadLevel("Test");
    }	
	
	void ThrowSpear() {
		// State stays ArrowSelected until the animation event fires.
		if (state == Game3State.ArrowSelected) {
			PlayAkbarAnim();
			currentSpear.transform.Translate(0,-0.01f,-0.05f,Space.Self);	
			currentSpear.transform.Rotate(20,0,0);
		}
	}
	
	void PlayAkbarAnim() {
		akbar.Play("akbar-spear-throw");
	}
	
	/// <summary>
	/// ArrowLaunched is set before UpdateTurns so that reaching MAX_TURNS can replace it with
	/// TurnsOver; SpearDone then finds a state other than ArrowLaunched and leaves the end screen
	/// in place.
	/// </summary>
	void OnAkbarSpearThrowAnim (tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frame){
		hitCannonBalls = false;
		turns ++;
		state = Game3State.ArrowLaunched;
		UpdateTurns();
		currentSpear.SendMessage("Launch");
		StartCoroutine(EnableCam());
		UpdateThrowButton();
		SoundManager.game3_throw_spear();
	}



	void OnAkbarSpearThrowAnim (tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip){}
	
	#region UI

	/// <summary>
	/// Delays camera follow by one second after the launch.
	/// </summary>
	IEnumerator EnableCam () {
		yield return new WaitForSeconds(1);
		smf.enabled = true;
	}
	
	/// <summary>
	/// The work runs only if the state is still ArrowLaunched, so an ended game is not reset. When
	/// several calls overlap, the first to finish resets the state and the rest do nothing.
	/// </summary>
	IEnumerator SpearDone (int initialDelay = 1) {
		yield return new WaitForSeconds(initialDelay);
		if (state == Game3State.ArrowLaunched) {
			smf.velocity = Vector2.zero;
			smf.enabled = false;
			iTween.MoveTo(gameObject,new Vector3(0,0,-10),1);
			yield return new WaitForSeconds(1);
			state = Game3State.ArrowNotSelected;
			UpdateThrowButton();

			iTweenEvent.GetEvent(panelFortsCaptured.gameObject,"Hide").Play();
			iTweenEvent.GetEvent(panelWarriorHit.gameObject,"Hide").Play();
			iTweenEvent.GetEvent(panelSpearMissed.gameObject,"Hide").Play();
		}
	}
	
	/// <summary>
	/// The animation plays even when SpearOut refuses the selection because of the state.
	/// </summary>
	void SelectSpear1 () {
		akbar.Play("akbar-spear-selected");
		SpearOut(1);
	}
	
	void SelectSpear2 () {
		akbar.Play("akbar-spear-selected");
		SpearOut(2);
	}
	
	void SelectSpear3 () {
		akbar.Play("akbar-spear-selected");
		SpearOut(3);
	}
	
	void SelectSpear4 () {
		akbar.Play("akbar-spear-selected");
		SpearOut(4);
	}
	
	void SelectSpear5 () {
		akbar.Play("akbar-spear-selected");
		SpearOut(5);
	}
	
	void SelectSpear6 () {
		akbar.Play("akbar-spear-selected");
		SpearOut(6);
	}
	
	void SelectSpear7 () {
		akbar.Play("akbar-spear-selected");
		SpearOut(7);
	}
	
	/// <summary>
	/// Selection is possible only before a launch; choosing again destroys the previous spear, so
	/// only one exists at a time.
	/// </summary>
	void SpearOut(int num) {
		if (state == Game3State.ArrowNotSelected || state == Game3State.ArrowSelected) {
			iTween.MoveTo(gameObject,new Vector3(0,0,-10),1);
			state = Game3State.ArrowSelected;
			UpdateThrowButton();
			if (currentSpear != null)
				Destroy(currentSpear.gameObject);
			// num is 1-based, so num 3 uses spearPrefabs[2].
			currentSpear = (Instantiate(spearPrefabs[num - 1],spawnPoint.transform.position,spearPrefabs[num - 1].rotation) as Transform).transform;
			// The target is set now, but following only starts after EnableCam.
			smf.target = currentSpear;
		}
	}

    void UpdateThrowButton()
    {
		btnThrow.gameObject.SetActive(state == Game3State.ArrowSelected);
    }		
	
	#endregion
	void SolderKilledFor (int fortNo) {
		SoundManager.game3_soldier_hit();
		SoundManager.Aah();
		int remainingSoldierNo = remainingSoldiersforFort[fortNo];
		// The local is decremented before the test; fort 5 starts at 4, and its fourth kill
		// reaches 0 and captures it.
		remainingSoldiersforFort[fortNo] = -- remainingSoldierNo;
		Debug.Log(string.Format("Remaining soldiers for Fort {0} are {1}",fortNo,remainingSoldiersforFort[fortNo]));
		if (remainingSoldierNo == 0) {
			SoundManager.fortconquer();
			iTweenEvent.GetEvent(panelFortsCaptured.gameObject,"Show").Play();
			iTweenEvent.GetEvent(GameObject.Find("Flag_" + fortNo),"Hoist").Play();
			lblFortCaptured.text =string.Format("{0} fort Captured",fortNames[fortNo-1]);
			lblFortCaptured.Commit();
			lblForts.text = string.Format("Forts: {0}/5",++fortsCaptured);
			lblForts.Commit();
			GameObject.Find("flag_fort_"+fortNo).renderer.enabled = true;
			StartCoroutine(SpearDone(3));
			score += FORT_SCORE;
		} else {
			// Kills from the cannonball blast skip the panel and SpearDone but still score.
			if (!hitCannonBalls) {
				iTweenEvent.GetEvent(panelWarriorHit.gameObject,"Show").Play();
				lblWarriorHit.text = warriorHitMessages[Random.Range(0,warriorHitMessages.Length)];
				lblWarriorHit.Commit();
				StartCoroutine(SpearDone());
			}
			score += SOL_SCORE;
		}

		// Checked after every kill; fortsCaptured rises once per fort because a count passes 0
		// only once.
		if(fortsCaptured == remainingSoldiersforFort.Count) { //if all forts holding soldiers are captured, GAME WIN!
			Invoke("OnGameWin",3.0f);
		}	
	}
	
	/// <summary>
	/// The label shows the score before the bonus; the bonus is 199 to 998 because the integer
	/// Random.Range excludes its maximum, and the stored best includes it.
	/// </summary>
	void OnGameWin(){
		GameConstants.IsLevel5Unlocked = true; // next loading level
		lblScore.text= score.ToString();
		lblScore.Commit();
		
		BonusScore =Random.Range(199,999);
		score+= BonusScore;
		GameObject.Find("Txt_Bonus").GetComponent<tk2dTextMesh>().text = BonusScore.ToString(); // score accouting with bonus
		GameObject.Find("Txt_Bonus").GetComponent<tk2dTextMesh>().Commit();
		
		if(GameConstants.Game3Score<score)	// unity saving the score for the gameover screen
			GameConstants.Game3Score=score;
		GameObject.Find("FBManager").SendMessage("SetScore");
		
		SoundManager.fortconquer();
		iTweenEvent.GetEvent(GameObject.Find("End"),"GameEnd").Play();
		GameObject.Find("Win").renderer.enabled=true;
		GameObject.Find("WIcon").renderer.enabled=true;
		GameObject.Find("WTitle").renderer.enabled=true;
		CancelInvoke("CountTimer");
	}
	
	#region UI events
	void GotoMainMenu()
	{
		Application.LoadLevel("MainGame");
	}
	
	void Exit()
	{
		Application.LoadLevel("MainGame");
	}
	
	void Pause()//pause the game
	{
		pauseScreen.gameObject.SetActive(true);
		// A time scale of 0 also stops the countdown invoke, the coroutine waits and the deltaTime
		// movement.
		Time.timeScale = 0;
	}
	
	void Resume ()//resume
	{
		pauseScreen.gameObject.SetActive(false);
		Time.timeScale = 1;
	}
	
	void SpearMissed()
	{
		iTweenEvent.GetEvent(panelSpearMissed.gameObject,"Show").Play();
		lblSpearMissed.text = spearMissedMessages[Random.Range(0,spearMissedMessages.Length)];
		lblSpearMissed.Commit();
	}

    void BlinkTime()
    {
        lblTime.renderer.enabled = !lblTime.renderer.enabled;
    }	
	
	void OnGUI()
	{
	}
	#endregion
	
	/// <summary>
	/// The clamp below is overwritten at once because UpdateZoomButtons sets the size from
	/// orthSizes[zoomLevel].
	/// </summary>
	void ZoomIn() {
		if (zoomLevel < 2) {
			zoomLevel ++;
			camera.orthographicSize -= 0.4f;
			if (camera.orthographicSize >= MAX_ORTH_SIZE) {
				camera.orthographicSize = MAX_ORTH_SIZE;
			} else if (camera.orthographicSize <= MIN_ORTH_SIZE) {
				camera.orthographicSize = MIN_ORTH_SIZE;
			}
		}
		UpdateZoomButtons();
	}

		
	void ZoomOut () {
		if (zoomLevel > 0) {
			zoomLevel --;
		}
		UpdateZoomButtons();
	}

	/// <summary>
	/// Applies the table for the current level and hides the button that would go past either end.
	/// </summary>
	void UpdateZoomButtons ()
	{
		camera.orthographicSize = orthSizes[zoomLevel];
		camera.transform.position = new Vector3(camXs[zoomLevel],camera.transform.position.y,camera.transform.position.z);
		btnZoomIn.gameObject.SetActive(true);
		btnZoomOut.gameObject.SetActive(true);
		if (zoomLevel == 2) {
			btnZoomIn.gameObject.SetActive(false);
		} else if (zoomLevel == 0) {
			btnZoomOut.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// If all four soldiers carry fort 5, their messages take its count from 4 to 0 and capture it.
	/// </summary>
	void HitCannonBalls () {
		if (!hitCannonBalls) {
			hitCannonBalls = true;
			StartCoroutine(CheckCapture(soldiersFort5[0].gameObject));
			StartCoroutine(CheckCapture(soldiersFort5[1].gameObject));
			StartCoroutine(CheckCapture(soldiersFort5[2].gameObject));
			StartCoroutine(CheckCapture(soldiersFort5[3].gameObject));
			StartCoroutine("BombShake");
		}
	}

	/// <summary>
	/// Explosion sequence: a sound, a camera shake and a blast sprite for one second, then the four
	/// fires appear 0.1 seconds apart and the cannonballs are hidden.
	/// </summary>
	IEnumerator BombShake () {
		yield return new WaitForSeconds(0.1f);
		SoundManager.h_Bombexplosion();
		iTweenEvent.GetEvent(Camera.main.gameObject,"Play").Play();
		GameObject.Find("Explo").renderer.enabled = true;
		GameObject.Find("Explo").GetComponent<tk2dSpriteAnimator>().Play();
		yield return new WaitForSeconds(1.0f);
		GameObject.Find("Explo").renderer.enabled = false;
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("LastFire").renderer.enabled = true;
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("LastFire1").renderer.enabled = true;
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("LastFire2").renderer.enabled = true;
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("LastFire3").renderer.enabled = true;
		GameObject.Find("CannonBalls").SetActive(false);
	}
	
	/// <summary>
	/// A fort of 0 counts as a miss and only returns the camera after 1 second; the soldier is
	/// hidden 2 seconds later either way.
	/// </summary>
	IEnumerator CheckCapture (GameObject soldier) {
		Warrior war = soldier.GetComponent<Warrior>();
		Debug.Log("Fort is: " + war.fort);
		if (war.fort != 0) {
			Camera.main.SendMessage("SolderKilledFor",war.fort);
		} else {
			Camera.main.SendMessage("SpearDone",1);
		}
		yield return new WaitForSeconds(2);
		soldier.gameObject.SetActive(false);
	}
	
	void FB_SHARE()
	{
		// The best score is appended after the '#'.
		GameObject.Find("FBManager").SendMessage("Share","Fort Quest#"+GameConstants.Game3Score);
	}
	
	void FB_CHALLENGE()
	{
		GameObject.Find("FBManager").SendMessage("Challenge","Fort Quest");
	}
	#endregion




	enum Game3State : int {
		ArrowNotSelected = 0,
		ArrowSelected,
		ArrowLaunched,
		TimeUp,
		TurnsOver
	}
}
