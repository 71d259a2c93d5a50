/*
 * Runs one timed quiz round. Start clears the shared running score and shows a 240-second clock,
 * and CloseInstr starts the TimerCount coroutine that ticks the clock down. RightAnswer adds
 * points, and NextQ steps the question panel down after each answer. The round ends either when
 * the clock reaches zero (GameStop, then GameEnd) or when NextQ finds the panel below y -37
 * (GameEnd directly). GameEnd picks the win or lose screen from the integer score in
 * GameConstants, adds a bonus on a win, and keeps the best total in GameConstants.Game1Score.
 */
using UnityEngine;
using System.Collections;

public class Game1 : MonoBehaviour
{
    /// <summary>
    /// Seconds left in the round, starting at 240. Besides the display, it feeds the win bonus at
    /// 75 points per remaining second.
    /// </summary>
    int Timer;

    AudioSource Sounds;
    public AudioClip RightAns;
    public AudioClip WrongAns;
    public AudioClip BGSound;

    /// <summary>
    /// Text form of the final score shown on the end screen. This is separate from the integer
    /// GameConstants.Game1_Score, which holds the running answer score.
    /// </summary>
    public static string Game1_Score;
    public static string Game1_Score_Prev;

    private int bonusScore;
    private int Target;
    /// <summary>
    /// Keeps Update from starting more than one Blink coroutine.
    /// </summary>
    private bool isBlinking;

    // Use this for initialization
    void Start ()
    {
        SoundManager.A_stop();
        Debug.Log(GameConstants.Game1_Score);
        Sounds = GetComponent<AudioSource>();
        Timer = 240;
        // Static values outlive Application.LoadLevel, so a retry would carry the old score
        // without this reset.
        GameConstants.Game1_Score = 0;
        GameObject.Find("Time").GetComponent<tk2dTextMesh>().text = Timer.ToString();
        GameObject.Find("Time").GetComponent<tk2dTextMesh>().Commit();
    
         if (FBManager.SkippedRegistration == true)
          {
            GameObject.Find("Btn_Share").SetActive(false);
            GameObject.Find("Btn_Challenge").SetActive(false);
          }
    }
    
    /// <summary>
    /// WaitForSeconds runs on scaled time, so Pause (timeScale 0) freezes the countdown. The
    /// coroutine restarts itself by name, which lets NextQ stop it with
    /// StopCoroutine("TimerCount").
    /// </summary>
    IEnumerator TimerCount()
    {
        yield return new WaitForSeconds(1f);

        Timer = Timer - 1;
        GameObject.Find("Time").GetComponent<tk2dTextMesh>().text = Timer.ToString();
        GameObject.Find("Time").GetComponent<tk2dTextMesh>().Commit();

        if (Timer > 0)
        {
            StartCoroutine("TimerCount");
        }

        else
        {
            SoundManager.h_Bombexplosion();
           // GameStop runs one second after the explosion sound starts.
           Invoke("GameStop",1f);
        }

    }
    
    void GameStop()
    {
            GameObject.Find("Time").GetComponent<tk2dTextMesh>().text = "0";
            GameObject.Find("Time").GetComponent<tk2dTextMesh>().Commit();

			// Timer is 0 here, so the time term adds nothing; a running score of 12000 gives
			// "12000".
			Game1_Score = (GameConstants.Game1_Score + (Timer * 75)).ToString();

       
        
        GameObject.Find("Questions_Panel").transform.Translate(-10,0f,0f);
        
        GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().text = Game1_Score;
        GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().Commit();
        
        
        GameEnd();
    }
    
    void GameEnd()
    {
        SoundManager.A_stop();
        GameObject.Find("Frame").renderer.enabled = false;
        iTweenEvent.GetEvent(GameObject.Find("Guess"), "GameEnd").Play();
                
        // The win threshold checks the integer running score. At 1000 points per right answer, 13
        // correct answers reach it.
        if (GameConstants.Game1_Score < 13000)
        {
            GameObject.Find("Lose").renderer.enabled = true;
            GameObject.Find("LIcon").renderer.enabled = true;
            GameObject.Find("LTitle").renderer.enabled = true;
            
            bonusScore = 0;
            
            GameObject.Find("Txt_Bonus").GetComponent<tk2dTextMesh>().text = bonusScore.ToString();
            GameObject.Find("Txt_Bonus").GetComponent<tk2dTextMesh>().Commit();
            
            Game1_Score = System.Convert.ToInt32(Game1_Score).ToString();
            
            // The stored best is only replaced by a higher total.
            if (GameConstants.Game1Score < System.Convert.ToInt32(Game1_Score))
            {
                GameConstants.Game1Score = System.Convert.ToInt32(Game1_Score);
            }
            
        }
        else
        {
            GameConstants.IsLevel3Unlocked = true;
            GameObject.Find("Win").renderer.enabled = true;
            GameObject.Find("WIcon").renderer.enabled = true;
            GameObject.Find("WTitle").renderer.enabled = true;
            
            // Random.Range with ints excludes the maximum, so the random part is 199 to 998.
            // Ending early via NextQ with 100 seconds left and a roll of 500 gives a bonus of 7500
            // + 500 = 8000. When the clock ran out, only the random part applies.
            bonusScore = Random.Range(199, 999) + (Timer * 75);
            
            GameObject.Find("Txt_Bonus").GetComponent<tk2dTextMesh>().text = bonusScore.ToString();
            GameObject.Find("Txt_Bonus").GetComponent<tk2dTextMesh>().Commit();
            
            Game1_Score =  (System.Convert.ToInt32(Game1_Score) + bonusScore).ToString();
			
			  if (GameConstants.Game1Score < System.Convert.ToInt32(Game1_Score))
            {
                GameConstants.Game1Score = System.Convert.ToInt32(Game1_Score);
            }
        
         // The FBManager object is only told to set the score after a win.
         GameObject.Find("FBManager").SendMessage("SetScore");
            
        }
        
        
    }
    
    // Update is called once per frame
    void Update ()
    {
    // Once under 31 seconds, blinking starts exactly once. The tick sound below is called on every
    // frame while Timer equals 30.
    if ( Timer < 31 && !isBlinking )
    {
    isBlinking = true;
    StartCoroutine("Blink");
    }
    
    if ( Timer == 30 )
    { 
    SoundManager.a_Clicktock();
    }
    }
    
    /// <summary>
    /// Hides and shows the clock every half second and restarts itself, so it runs until the scene
    /// is unloaded.
    /// </summary>
    IEnumerator Blink()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Time").renderer.enabled = false;
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Time").renderer.enabled = true;
        StartCoroutine("Blink");
    }
    
    /// <summary>
    /// Raises Next_Popup by 3 units, which NextQ lowers again. Each right answer adds 1000 points
    /// and bumps the Target counter shown in Diff1.
    /// </summary>
    void RightAnswer()
    {
        Sounds.PlayOneShot(RightAns);
        GameObject.Find("Next_Popup").transform.Translate(0f, 3f, 0f);
        
        GameObject.Find("FX_Right").GetComponent<ParticleEmitter>().renderer.enabled = true;
        GameObject.Find("FX_Right").GetComponent<ParticleEmitter>().Emit();
        
        
        GameObject.Find("Right").renderer.enabled = true;
        GameObject.Find("Wrong").renderer.enabled = false;
        
        GameConstants.Game1_Score = GameConstants.Game1_Score + 1000;
        Target++;
        GameObject.Find("Diff1").GetComponent<tk2dTextMesh>().text = Target.ToString();
        GameObject.Find("Diff1").GetComponent<tk2dTextMesh>().Commit();
        GameObject.Find("Score").GetComponent<tk2dTextMesh>().text = GameConstants.Game1_Score.ToString();
        GameObject.Find("Score").GetComponent<tk2dTextMesh>().Commit();
        
    }

    /// <summary>
    /// Setting timeScale to 0 freezes both TimerCount and Blink, because their waits use scaled
    /// time.
    /// </summary>
    void Pause()
    {
        SoundManager.A_Pause();
        GameObject.Find("Pause_Screen").renderer.enabled = true;
        GameObject.Find("Pause").renderer.enabled = true;
        GameObject.Find("Tx").renderer.enabled = true;
        GameObject.Find("Btn_Resume").renderer.enabled = true;
        GameObject.Find("coll").collider.enabled = true;
        
        Time.timeScale = 0f;
    }
    
    /// <summary>
    /// Reverses Pause: hides the overlay, restores normal time, then resumes audio.
    /// </summary>
    void Resume()
    {
        
        
        GameObject.Find("Pause_Screen").renderer.enabled = false;
        GameObject.Find("Pause").renderer.enabled = false;
        GameObject.Find("Tx").renderer.enabled = false;
        GameObject.Find("Btn_Resume").renderer.enabled = false;
        GameObject.Find("coll").collider.enabled = false;
        
        Time.timeScale = 1f;
        
        SoundManager.A_Resume();
        
    }

    /// <summary>
    /// Shows the same popup and FX_Right effect as a right answer, but leaves the score unchanged.
    /// </summary>
    void WrongAnswer()
    {
        Sounds.PlayOneShot(WrongAns);
        GameObject.Find("Next_Popup").transform.Translate(0f, 3f, 0f);
        
        GameObject.Find("FX_Right").GetComponent<ParticleEmitter>().renderer.enabled = true;
        GameObject.Find("FX_Right").GetComponent<ParticleEmitter>().Emit();
        
        GameObject.Find("Wrong").renderer.enabled = true;
        GameObject.Find("Right").renderer.enabled = false;
        
        
    }

    /// <summary>
    /// Each call moves the question panel down 2 units. Once it is below y -37, the HUD is hidden
    /// and the round ends with time still on the clock, so the win bonus includes Timer * 75.
    /// </summary>
    void NextQ()
    {
        if (GameObject.Find("Questions_Panel").transform.position.y < -37)
        {
            GameObject.Find("FX_Right").GetComponent<ParticleEmitter>().renderer.enabled = false;
            
            Game1_Score = GameConstants.Game1_Score.ToString();
            
            GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().text = Game1_Score;
            GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().Commit();
            
            GameObject.Find("txt_Score").renderer.enabled = false;
            GameObject.Find("txt_Time").renderer.enabled = false;
            GameObject.Find("Score").renderer.enabled = false;
            GameObject.Find("Time").renderer.enabled = false;
            GameObject.Find("txt_Target").renderer.enabled = false;
            GameObject.Find("Diff1").renderer.enabled = false;
            GameObject.Find("Diff2").renderer.enabled = false;
            GameObject.Find("Btn_Pause").renderer.enabled = false;
            GameObject.Find("Btn_Exit").renderer.enabled = false;
            
            // Stopping the countdown keeps it from later reaching zero and running GameStop and
            // GameEnd a second time.
            StopCoroutine("TimerCount");
            GameEnd();
            

            GameObject.Find("Questions_Panel").transform.Translate(0,-2f,0f);
            GameObject.Find("Next_Popup").transform.Translate(0,-3f,0f);
        }
        
        else
        {
            GameObject.Find("FX_Right").GetComponent<ParticleEmitter>().renderer.enabled = false;
            
            GameObject.Find("Questions_Panel").transform.Translate(0,-2f,0f);
            GameObject.Find("Next_Popup").transform.Translate(0,-3f,0f);
        }
        
    }
    
    void GotoMainMenu()
    {
        Application.LoadLevel("MainGame");
    }
    
    void CloseInstr()
    {
        GameObject.Find("Instructions").transform.position = new Vector3(-5,0,0);
        StartCoroutine("TimerCount");
    }
    
    /// <summary>
    /// Reloading the scene rebuilds this component, and Start then resets the score and clock.
    /// </summary>
    void Retry()
    {
        Application.LoadLevel("Game1_Guess");
    }
    
    void Exit()
    {
        Application.LoadLevel("MainGame");
    }
    
    
    private void FB_SHARE()
    {
        // The message argument joins a title and the best score with '#'.
        GameObject.Find("FBManager").SendMessage("Share","The Grand Entry#"+ GameConstants.Game1Score);
    }
    
    
    private void FB_CHALLENGE()
    {
        GameObject.Find("FBManager").SendMessage("Challenge","The Grand Entry");
    }
    
    
}
