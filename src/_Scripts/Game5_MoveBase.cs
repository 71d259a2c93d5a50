using UnityEngine;

public class Game5_MoveBase : MonoBehaviour {

	// Use this for initialization
	void Start () {
        iTweenEvent.GetEvent(GameObject.Find("MainBase"), "Play").Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void GoToStart()
    {
        iTweenEvent.GetEvent(GameObject.Find("MainBase"), "Play").Play();
    }
}
