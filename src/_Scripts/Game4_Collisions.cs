/*
 * Runs the end of the rider's race. It polls every two seconds until the object named Akbar passes
 * x = 2.0 and then shows the win panel, or it counts horse hits until the third one and shows the
 * lose panel. Both paths store a best score in GameConstants.Game4Score, set Game4_lives.Gamestart
 * false and GameOver true, move the pause and exit buttons up by 10, and freeze time two seconds
 * later through Stoping. The hit count is GameConstants.Game4_Lives: this script raises it on each
 * hit, and Game4_Power lowers it when a power item is picked up.
 */
using UnityEngine;
using System.Collections;

public class Game4_Collisions : MonoBehaviour {

    public static int Game4Score;
    public static int ScoreCalc;
	void Start () {
        // CheckWin starts itself again whenever a check fails, so this one call keeps it polling
        // for the whole run.
        StartCoroutine("CheckWin");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Checks the position after a 2 s wait in scaled time; e.g. x = 1.9 starts a new check, while
    /// x = 2.1 ends the race with the win panel.
    /// </summary>
    IEnumerator CheckWin()
    {
        yield return new WaitForSeconds(2);
        if (GameObject.Find("Akbar").transform.position.x > 2.0f)
        {
            // Each tk2dTextMesh needs Commit after its text changes before the new value is drawn.
            GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().text = Game4.gold.ToString();
            GameObject.Find("Txt_Score_Final").GetComponent<tk2dTextMesh>().Commit();

            GameObject.Find("Txt_Bonus").GetComponent<tk2dTextMesh>().text = Game4.Game4Bonus.ToString();
            GameObject.Find("Txt_Bonus").GetComponent<tk2dTextMesh>().Commit();

            // Keeps only the higher total, so a worse run leaves the stored best unchanged;
            // FBManager's SetScore runs after this update.
            if (Game4.Game4TotalScore > GameConstants.Game4Score)
            {
                GameConstants.Game4Score = Game4.Game4TotalScore;
            }
            GameObject.Find("FBManager").SendMessage("SetScore");

            // Picks the message by total: 10000–24999, 25000–39999, or 40000 and above; e.g. 30000
            // gets the middle text. Below 10000 no branch matches, and Win keeps whatever text it
            // already had.
            if (Game4.Game4TotalScore >= 10000 && Game4.Game4TotalScore < 25000)
            {
                GameObject.Find("Win").GetComponent<tk2dTextMesh>().text = "Oh! That really hurts. Don’t worry try again";
                GameObject.Find("Win").GetComponent<tk2dTextMesh>().Commit(); 
            }
            else if (Game4.Game4TotalScore >= 25000 && Game4.Game4TotalScore < 40000)
            {
                GameObject.Find("Win").GetComponent<tk2dTextMesh>().text = "You have made it to the next level but you can do better. Why don’t you try again";
                GameObject.Find("Win").GetComponent<tk2dTextMesh>().Commit(); 
            }
            else if (Game4.Game4TotalScore >= 40000)
            {
                GameObject.Find("Win").GetComponent<tk2dTextMesh>().text = "Well Done! Akbar will be very happy to see you perform like an emperor";
                GameObject.Find("Win").GetComponent<tk2dTextMesh>().Commit(); 
            }

            iTweenEvent.GetEvent(GameObject.Find("HorseEnd"),"GameEnd").Play();
           
            GameObject.Find("Win").renderer.enabled=true;
            GameObject.Find("WIcon").renderer.enabled = true;
            GameObject.Find("WTitle").renderer.enabled = true;

            GameObject.Find("Btn_Pause").transform.Translate(0, 10, 0);
            GameObject.Find("Btn_Exit").transform.Translate(0, 10, 0);

            // Queued before the freeze because Invoke counts scaled time; the 2 s delay lets the
            // end tween and panels play first.
            Invoke("Stoping", 2f);
            Game4_lives.Gamestart = false;
            Game4_lives.GameOver = true;
            StopCoroutine("CheckWin");
        }
        else
        {
            StartCoroutine("CheckWin");
        }
    }
    /// <summary>
    /// Freezes scaled time, so Invoke, WaitForSeconds and FixedUpdate stop until something sets
    /// timeScale back to a non-zero value.
    /// </summary>
    void Stoping()
    {
        Time.timeScale = 0;
    }
    /// <summary>
    /// Lose path, reached from WaitEnd after the third hit. It stores Game4.gold as the best score,
    /// whereas CheckWin stores Game4.Game4TotalScore.
    /// </summary>
    void GameEnd()
    {
        SoundManager.A_stop();
        Game4_lives.Gamestart = false;
        Game4_lives.GameOver = true;
        iTweenEvent.GetEvent(GameObject.Find("HorseEnd"), "GameEnd").Play();
      
        GameObject.Find("Akbar").audio.enabled = false;
        Game4.IsGame4Over = true;
        Debug.Log("........................score" + GameConstants.Game4Score);
        Debug.Log("............gold"+Game4.gold);
        if (GameConstants.Game4Score < Game4.gold)
        {
            GameConstants.Game4Score = Game4.gold;
        }
      
            GameObject.Find("IconRun").renderer.enabled = false;

            GameObject.Find("Dusting").transform.Translate(0f, 0f, 10);
            GameObject.Find("Dusting1").transform.Translate(0f, 0f, 10);
            GameObject.Find("Dusting2").transform.Translate(0f, 0f, 10);
            GameObject.Find("Stop").transform.Translate(0f, 0f, 10);
            GameObject.Find("Top").collider.enabled = false;
            GameObject.Find("Bottom").collider.enabled = false;
            GameConstants.Game4_Lives = 0;

            Game4.Gamewin = true;
            GameObject.Find("Lose").renderer.enabled = true;
            GameObject.Find("LIcon").renderer.enabled = true;
            GameObject.Find("LTitle").renderer.enabled = true;
            GameObject.Find("Btn_Pause").transform.Translate(0, 10, 0);
            GameObject.Find("Btn_Exit").transform.Translate(0, 10, 0);
            Invoke("Stoping", 2f);
            // Stops the tweens that drive the ground, rider and parallax layers so the scene stops
            // scrolling, then lifts the rider 7 units.
            iTween.Stop(GameObject.Find("Ground"));
            iTween.Stop(GameObject.Find("Akbar"));
            GameObject.Find("Akbar").transform.Translate(0, 7, 0);
            iTween.Stop(GameObject.Find("Parallex_1"));
            iTween.Stop(GameObject.Find("Parallex_2"));
    }
    /// <summary>
    /// Each contact with a Horse-tagged collider counts as one hit: it plays the hit sound, raises
    /// GameConstants.Game4_Lives and runs Hit.
    /// </summary>
    void OnTriggerEnter(Collider coll2)
    {
       
        if (coll2.gameObject.tag == "Horse")
        {
            SoundManager.h_Hit();
            GameConstants.Game4_Lives++;
            Hit();
            // Matches exactly 3. It hides all life icons and ends the game 1.2 s later through
            // WaitEnd. Game4_Power can lower the count first; e.g. two hits, one power item, then
            // two more hits reach 3.
            if (GameConstants.Game4_Lives==3)
            {
                GameObject.Find("Life_3").renderer.enabled = false;
                GameObject.Find("Life_2").renderer.enabled = false;
                GameObject.Find("Life_1").renderer.enabled = false;
                StartCoroutine("WaitEnd");

            }
        }
    }
    IEnumerator WaitEnd()
    { 
        yield return new WaitForSeconds(1.2f);
        GameEnd();
    }
    /// <summary>
    /// Sends GotHit to the rider, starts the blink, and sends ResumeRunning 0.1 s later.
    /// </summary>
    void Hit()
    {
        GameObject.Find("Akbar").SendMessage("GotHit");
        StartCoroutine("Opacity");
        StartCoroutine("HorseRunning");
    }
    /// <summary>
    /// Switches the sprite colour between alpha 0.5 and alpha 255 at 0.1 s steps, three times,
    /// ending on the 255 value.
    /// </summary>
    IEnumerator Opacity()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("Akbar").GetComponent<tk2dAnimatedSprite>().color = new Color(255, 255, 255, 0.5f);
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("Akbar").GetComponent<tk2dAnimatedSprite>().color = new Color(255, 255, 255, 255);
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("Akbar").GetComponent<tk2dAnimatedSprite>().color = new Color(255, 255, 255, 0.5f);
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("Akbar").GetComponent<tk2dAnimatedSprite>().color = new Color(255, 255, 255, 255);
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("Akbar").GetComponent<tk2dAnimatedSprite>().color = new Color(255, 255, 255, 0.5f);
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("Akbar").GetComponent<tk2dAnimatedSprite>().color = new Color(255, 255, 255, 255);
    }
    IEnumerator HorseRunning()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("Akbar").SendMessage("ResumeRunning");
    }
}
