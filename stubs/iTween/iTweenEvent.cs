// Stand-in for iTweenEvent (the iTween visual editor): a named tween set on an object in the scene.
// An event that the level does not set is a blank placeholder: Play does nothing.
using UnityEngine;

public class iTweenEvent : MonoBehaviour
{
	public enum TweenType { MoveTo, MoveBy }

	public string tweenName = "";
	public TweenType type;
	public Vector3 position;
	public float time = 1, delay;
	public bool ignoreTimeScale;
	public string oncomplete;
	public GameObject oncompletetarget;

	public static iTweenEvent GetEvent(GameObject obj, string name)
	{
		foreach (Component component in obj.components)
		{
			iTweenEvent tweenEvent = component as iTweenEvent;
			if (tweenEvent != null && tweenEvent.tweenName == name) return tweenEvent;
		}
		return new iTweenEvent();
	}

	public void Play()
	{
		if (gameObject != null)
			iTween.Move(gameObject, position, type == TweenType.MoveBy, time, delay, ignoreTimeScale, oncomplete, oncompletetarget);
	}
}
