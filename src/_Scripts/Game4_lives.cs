/*
 * Runs the HUD and start sequence of a running game. Start hides the runner, its dust and the run
 * icon and shows three life icons. GameStart, reached through CloseInstr, reveals them and starts
 * the scrolling tweens. Update redraws the life icons each frame from the shared
 * GameConstants.Game4_Lives count. The static GameOver and Gamestart flags are shared with other
 * scripts, and Shake keeps rescheduling itself only while GameOver is false.
 */
using UnityEngine;
using System.Collections;



public class Game4_lives : MonoBehaviour {
    public static bool GameOver;
    public static bool Gamestart;
	// Use this for initialization
	void Start () {
        GameObject.Find("Life_3").renderer.enabled = true;
        GameObject.Find("Life_2").renderer.enabled = true;
        GameObject.Find("Life_1").renderer.enabled = true;
        GameObject.Find("Akbar").audio.enabled = false;
        GameObject.Find("Akbar").renderer.enabled = false;
        GameObject.Find("IconRun").renderer.enabled = false;
        GameObject.Find("Dusting").renderer.enabled = false;
        GameObject.Find("Dusting1").renderer.enabled = false;
        GameObject.Find("Dusting2").renderer.enabled = false;
        // GameOver stays true until GameStart clears it, so a Shake loop running before then stops
        // after its first wait.
        GameOver = true;
        if (FBManager.SkippedRegistration)
        {
            GameObject.Find("Btn_Share").SetActive(false);
            GameObject.Find("Btn_Challenge").SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
        // The count goes up as lives are lost: 1 hides Life_3, 2 also hides Life_2, and 3 hides
        // all three. A count of 0 keeps what Start showed, and 4 or more changes nothing.
        if (GameConstants.Game4_Lives < 4)
        {
            if (GameConstants.Game4_Lives == 1)
            {
                GameObject.Find("Life_3").renderer.enabled = false;
                GameObject.Find("Life_2").renderer.enabled = true;
                GameObject.Find("Life_1").renderer.enabled = true;
            }
            else if (GameConstants.Game4_Lives == 2)
            {
                GameObject.Find("Life_3").renderer.enabled = false;
                GameObject.Find("Life_2").renderer.enabled = false;
                GameObject.Find("Life_1").renderer.enabled = true;
            }
            else if (GameConstants.Game4_Lives == 3)
            {
                GameObject.Find("Life_3").renderer.enabled = false;
                GameObject.Find("Life_2").renderer.enabled = false;
                GameObject.Find("Life_1").renderer.enabled = false;
 
            }
        }
	}
    void CloseInstr()
    {
        // Moves the instructions panel to x = -5, out of view, instead of deactivating it.
        GameObject.Find("Instructions").transform.position = new Vector3(-5, 0, 0);
        GameStart();
       
    }
    void GameStart()
    {
        GameOver = false;
        Gamestart = true;
        Debug.Log(Gamestart);
        iTweenEvent.GetEvent(GameObject.Find("Parallex_1"), "Play").Play();
        iTweenEvent.GetEvent(GameObject.Find("Parallex_2"), "Play").Play();
        iTweenEvent.GetEvent(GameObject.Find("Sky"), "Play").Play();
        iTweenEvent.GetEvent(GameObject.Find("Ground"), "Play").Play();
        iTweenEvent.GetEvent(GameObject.Find("IconRun"), "Play").Play();

        GameObject.Find("Akbar").audio.enabled = true;
        
        GameObject.Find("Akbar").renderer.enabled = true;
        GameObject.Find("IconRun").renderer.enabled = true;
        GameObject.Find("Dusting").renderer.enabled = true;
        GameObject.Find("Dusting1").renderer.enabled = true;
        GameObject.Find("Dusting2").renderer.enabled = true;
        // Places the fireball spawner at its play position.
        GameObject.Find("Fireball_Spawner").transform.position = new Vector3(3.935133f, 2.454942f, -3.2f);
    }
    /// <summary>
    /// The tutorial shows the up gesture for 2 s, pauses 0.5 s, then shows the down gesture for 3
    /// s. It then clears the text and deactivates the hand object, about 5.5 s in all.
    /// </summary>
    IEnumerator SwipeAnimaionShow()
    {
        GameObject.Find("SwipeMessaage").GetComponent<tk2dTextMesh>().text = "Swipe Up to Jump";
        // Commit is what rebuilds the tk2d mesh; setting text alone does not redraw it.
        GameObject.Find("SwipeMessaage").GetComponent<tk2dTextMesh>().Commit();

        iTweenEvent.GetEvent(GameObject.Find("HandGesture"), "GestureUp").Play();
        yield return new WaitForSeconds(2);
        iTween.Stop(GameObject.Find("HandGesture"));
        yield return new WaitForSeconds(0.5f);

        GameObject.Find("SwipeMessaage").GetComponent<tk2dTextMesh>().text = "Swipe Down to Dodge";
        GameObject.Find("SwipeMessaage").GetComponent<tk2dTextMesh>().Commit();

        iTweenEvent.GetEvent(GameObject.Find("HandGesture"), "GestureDown").Play();
        yield return new WaitForSeconds(3);
        iTween.Stop(GameObject.Find("HandGesture"));

        GameObject.Find("SwipeMessaage").GetComponent<tk2dTextMesh>().text = string.Empty;
        GameObject.Find("SwipeMessaage").GetComponent<tk2dTextMesh>().Commit();

        GameObject.Find("HandGesture").SetActive(false);
    }
    void FB_SHARE()
    {
        // The message joins the title and score with '#', so a score of 120 sends "Ride of your
        // life#120".
        GameObject.Find("FBManager").SendMessage("Share", "Ride of your life#" + GameConstants.Game4Score);

    }
    void FB_CHALLENGE()
    {
       GameObject.Find("FBManager").SendMessage("Challenge", "Ride of your life");
    }

    private IEnumerator Shake()
    {
        // The int overload of Random.Range excludes its max, so the wait is 6, 7, 8 or 9 whole
        // seconds.
        yield return new WaitForSeconds (Random.Range(6, 10));
        
        if(!GameOver)
        {
            iTweenEvent.GetEvent(Camera.main.gameObject, "Play").Play();
            // Restarting by name keeps the camera shaking at random intervals until GameOver turns
            // true.
            StartCoroutine ("Shake");
        }
    }
}
