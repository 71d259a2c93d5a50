/*
 * Controls the rider. Swipes, keyboard axes and the left, right and up methods move it 0.5 units
 * sideways, never past x = -0.5 or 0.5, or start a jump. Start freezes time with timeScale 0;
 * CloseInstr unfreezes it and starts the music, the base tween and a random lightning loop. A jump
 * lifts the rider at once, FixedUpdate lowers it back over JUMP_TIME, and JumpDone, queued by
 * Invoke, clears isJumping and restores the collider and the run animation. Pause and Resume
 * toggle the pause panel, timeScale and Game5_Win.iSHalt.
 */
using UnityEngine;
using System.Collections;

public class Game5_Akbar : MonoBehaviour {

    private const float JUMP_TIME = 0.35f;
    private const float JUMP_HEIGHT = 0.5f;
   
    /// <summary>
    /// Time of the last sideways step; the keyboard, left and right paths wait until 0.3 s have
    /// passed since it.
    /// </summary>
    private float LastTime = 0f;
    public static bool isInstrClosed;
    private bool isJumping = false;

    private tk2dSpriteAnimator anim = null;

	void Start () {
        Time.timeScale = 0;
        anim = GetComponent<tk2dSpriteAnimator>();
        // Removing the handler before adding it keeps this instance subscribed only once to the
        // static swipe event.
        Gesture.onSwipeE -= new Gesture.SwipeHandler(this.OnScreenSwiped);
        Gesture.onSwipeE += new Gesture.SwipeHandler(this.OnScreenSwiped);
	}
    /// <summary>
    /// Ignores swipes during a jump. A swipe counts as horizontal only when |x| &gt; |y|; equal
    /// magnitudes and downward swipes do nothing. LastTime is set for any horizontal swipe, even
    /// one blocked at the edge, which holds off keyboard moves for 0.3 s.
    /// </summary>
    void OnScreenSwiped(SwipeInfo sw)
    {
        // do nothing if player is in middle of jump
        if (isJumping == false)
        {
            // if movement on x axis is greater than y
            if (Mathf.Abs(sw.direction.x) > Mathf.Abs(sw.direction.y))
            {
                // check if left/right movement
                if (sw.direction.x < 0 && transform.position.x > -0.5f)
                {
                    GoLeft();
                    SoundManager.f_swipe();
                }
                else if (sw.direction.x > 0 && transform.position.x < 0.5f)
                {
                    SoundManager.f_swipe();
                    GoRight();
                }
                LastTime = Time.time;
            }
            else if (Mathf.Abs(sw.direction.y) > Mathf.Abs(sw.direction.x))
            {
                // check if up/down movement
                if (sw.direction.y > 0)
                {
                    SoundManager.f_Jump();
                    isJumping = true;
                    Jump();
                    Invoke("JumpDone", JUMP_TIME);
                }
            }
        }
        }
    /// <summary>
    /// Loops without end: it waits 7 to 14 whole seconds (the integer Random.Range excludes 15),
    /// plays thunder, flickers the scene and starts itself again.
    /// </summary>
    IEnumerator Light()
    {
        yield return new WaitForSeconds(Random.Range (7, 15));
        SoundManager.h_lighting();
        StartCoroutine("Flick");
        StartCoroutine("Light");
    }
   
    /// <summary>
    /// Hides Night for 0.3 s twice, with 0.1 s before each hide, so the scene flashes.
    /// </summary>
    IEnumerator Flick()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("Night").renderer.enabled = false;
        yield return new WaitForSeconds(0.3f);
        GameObject.Find("Night").renderer.enabled = true;
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("Night").renderer.enabled = false;
        yield return new WaitForSeconds(0.3f);
        GameObject.Find("Night").renderer.enabled = true;
    }
	// Update is called once per frame
	void Update () {
		
	}

    void left()
    {
        if ((isJumping == false) && (Time.time - LastTime > 0.3f))
        {
            if (transform.position.x > -0.5f)
            {
                SoundManager.f_swipe();
                GoLeft();
                LastTime = Time.time;
            }
        }
    }
    void right()
    {
        if ((isJumping == false) && (Time.time - LastTime > 0.3f))
        {
            if (transform.position.x < 0.5f)
            {
                SoundManager.f_swipe();
                GoRight();
                LastTime = Time.time;
            }
        }
    }
    void up()
    {
        SoundManager.f_Jump();
        isJumping = true;
        Jump();
        Invoke("JumpDone", JUMP_TIME);
    }
    /// <summary>
    /// Reads keyboard input in priority order: left, right, then jump. While a jump is in progress,
    /// only the last branch runs, lowering the rider by JUMP_HEIGHT / JUMP_TIME per second; e.g.
    /// with a 0.02 s step, each call moves 0.5 × 0.02 / 0.35 ≈ 0.0286, about 0.5 in total over 0.35
    /// s.
    /// </summary>
    void FixedUpdate()
    {
        if (isJumping == false && Input.GetAxis("Horizontal") < 0 && (Time.time - LastTime > 0.3f) && transform.position.x > -0.5f)
        {
            SoundManager.f_swipe();
            GoLeft();
            LastTime = Time.time;
        }
        else if (isJumping == false && Input.GetAxis("Horizontal") > 0 && (Time.time - LastTime > 0.3f) && transform.position.x < 0.5f)
        {
            SoundManager.f_swipe();
            GoRight();
            LastTime = Time.time;
        }
        else if (isJumping == false && Input.GetAxis("Vertical") > 0)
        {
            SoundManager.f_Jump();
            isJumping = true;
            Jump();
            Invoke("JumpDone", JUMP_TIME);
        }
        else if (isJumping == true)
        {
            transform.Translate(0, -JUMP_HEIGHT * Time.deltaTime / JUMP_TIME, 0);
        }
    }

    // move left by 0.5f
    void GoLeft()
    {
        transform.Translate(-0.5f, 0, 0);
    }

    // move right by 0.5f
    void GoRight()
    {
        transform.Translate(0.5f, 0, 0);
    }

    /// <summary>
    /// Raises the collider centre along with the sprite and lifts the rider by the full height at
    /// once; FixedUpdate then brings it down.
    /// </summary>
    void Jump()
    {
        gameObject.GetComponent<BoxCollider>().center = new Vector3(0.003937013f, 0.4f, 0.0f);
        anim.Play("jump");
        transform.Translate(0, JUMP_HEIGHT, 0);
    }

    /// <summary>
    /// Invoke fires this after JUMP_TIME in scaled time, so a pause mid-jump holds the jump until
    /// time runs again.
    /// </summary>
    void JumpDone()
    {
        isJumping = false;
        gameObject.GetComponent<BoxCollider>().center = new Vector3(0.003937013f, 0.01181102f, 0.0f);
        anim.Play("AkbarRun");
    }
    /// <summary>
    /// Dismisses the instructions: it unfreezes time, moves the panel to x = -15, plays the base
    /// tween, switches the sounds and starts the lightning loop.
    /// </summary>
    void CloseInstr()
    {
        isInstrClosed = true;
        Time.timeScale = 1;
        GameObject.Find("Instructions").transform.position = new Vector3(-15, 0, 0);
        iTweenEvent.GetEvent(GameObject.Find("MainBase"), "Play").Play();
        SoundManager.A_stop();
        SoundManager2.f_bg();
        SoundManager.f_run();
        anim = GetComponent<tk2dSpriteAnimator>();
        StartCoroutine("Light");
    }

    /// <summary>
    /// Shows the pause panel, enables the coll collider, sets the shared halt flag and freezes
    /// time; Resume reverses each of these steps.
    /// </summary>
    void Pause()
    {
        SoundManager.A_Pause();

        GameObject.Find("Pause_Screen").renderer.enabled = true;
        GameObject.Find("Pause").renderer.enabled = true;
        GameObject.Find("Tx").renderer.enabled = true;
        GameObject.Find("Btn_Resume").renderer.enabled = true;
        GameObject.Find("coll").collider.enabled = true;
        Game5_Win.iSHalt = true;
        Time.timeScale = 0;
    
    }
    void Resume()
    {
        SoundManager.A_Resume();
        GameObject.Find("Pause_Screen").renderer.enabled = false;
        GameObject.Find("Pause").renderer.enabled = false;
        GameObject.Find("Tx").renderer.enabled = false;
        GameObject.Find("Btn_Resume").renderer.enabled = false;
        GameObject.Find("coll").collider.enabled = false;
        Game5_Win.iSHalt = false;
        Time.timeScale = 1;
    }
    void Exit()
    {
        SoundManager2.A_stop();
        // Stops the second sound manager and loads the MainGame scene.
        Application.LoadLevel("MainGame");
    }
}
