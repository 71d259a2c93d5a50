/*
 * Spawns the first Items prefab once, 75 s after Start, and holds the halt countdown and a
 * shield-and-magnet power routine. Crackers shows the halt panel, freezes time one second later
 * through Halt, and plays the tween on the numeral 5. countDown4 through countDown0 each hide one
 * numeral and play the next; countDown0 restores time and hides the panel. The static iSHalt stays
 * true while time is frozen.
 */
using UnityEngine;
using System.Collections;

public class Game5_Sword : MonoBehaviour {

    public Transform[] Items;
    public static bool iSWon = false;
    public static bool iSHalt = false;
	// Use this for initialization
    void Start()
    {
        StartCoroutine("SpawnItems2");
    }
	
	// Update is called once per frame
	void Update () {

    }
    IEnumerator SpawnItems2()
    {

        // Runs once; unlike SpawnItems2 in Game5_PU, it does not start itself again.
        yield return new WaitForSeconds(75);
        Instantiate(Items[0], transform.position, Quaternion.identity);
    }
    IEnumerator Crackers()
    {
        yield return new WaitForSeconds(.1f);
        StartCoroutine("Halt");
        StartCoroutine("CountDown");
        GameObject.Find("Halt_Screen").renderer.enabled = true;
        GameObject.Find("Pause1").renderer.enabled = true;
        GameObject.Find("Tx1").renderer.enabled = true;
        CountDown();
        GameObject.Find("coll1").collider.enabled = true;
    }
    /// <summary>
    /// The 1 s wait uses scaled time, so it finishes before the freeze; after freezing, it pauses
    /// both sound managers.
    /// </summary>
    IEnumerator Halt()
    {
        yield return new WaitForSeconds(1);
        
        Time.timeScale = 0;
        iSHalt = true;
        SoundManager.A_Pause();
        SoundManager2.A_Pause1();
       
    }
    void CountDown()
    {
        iTweenEvent.GetEvent(GameObject.Find("5"), "Play").Play();
    }
    void countDown4()
    {
        GameObject.Find("5").renderer.enabled = false;
        iTweenEvent.GetEvent(GameObject.Find("4"), "Play").Play();
    }
    void countDown3()
    {
        GameObject.Find("4").renderer.enabled = false;
        iTweenEvent.GetEvent(GameObject.Find("3"), "Play").Play();
    }
    void countDown2()
    {
        GameObject.Find("3").renderer.enabled = false;
        iTweenEvent.GetEvent(GameObject.Find("2"), "Play").Play();
    }
    void countDown1()
    {
        GameObject.Find("2").renderer.enabled = false;
        iTweenEvent.GetEvent(GameObject.Find("1"), "Play").Play();
    }
    /// <summary>
    /// Last step of the countdown: sets timeScale back to 1, hides the halt panel, disables coll1's
    /// collider and clears iSHalt.
    /// </summary>
    void countDown0()
    {
        GameObject.Find("1").renderer.enabled = false;
        Time.timeScale = 1;
        GameObject.Find("Halt_Screen").renderer.enabled = false;
        GameObject.Find("Pause1").renderer.enabled = false;
        GameObject.Find("Tx1").renderer.enabled = false;
        GameObject.Find("coll1").collider.enabled = false;
        iSHalt = false;
        Debug.Log("fdffffffff");
    }
    /// <summary>
    /// Works like the shield pickup, but also enables PU_Magnet's collider for the same 6 s.
    /// </summary>
    IEnumerator PowerActive()
    {
        yield return new WaitForSeconds(.1f);
        GameObject.Find("PU_Magnet").collider.enabled = true;
        GameObject.Find("FX_Shield").renderer.enabled = true;
        GameConstants.Game5Speed = -0.5f;
        GameObject.Find("Akbar").collider.enabled = false;
       
        yield return new WaitForSeconds(6);
        GameObject.Find("FX_Shield").renderer.enabled = false;
        GameConstants.Game5Speed = -0.1f;
        GameObject.Find("Akbar").collider.enabled = true;
        GameObject.Find("PU_Magnet").collider.enabled = false;
        
    }
    
}
