// Stand-in for iTween: moves an object to a place over time, in game time or in real time,
// and sends its oncomplete message at the end. Only MoveTo and Stop, as the scripts call them.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	bool relative, running, realTime;
	float time, delay, elapsed;
	string oncomplete;
	GameObject oncompletetarget;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Move(target, position, false, time, 0, false, null, null);
	}

	public static void Stop(GameObject target)
	{
		foreach (Component tween in target.components.ToArray())
			if (tween is iTween) { target.components.Remove(tween); tween.destroyed = true; }
	}

	internal static void Move(GameObject target, Vector3 position, bool relative, float time, float delay, bool realTime, string oncomplete, GameObject oncompletetarget)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.to = position;
		tween.relative = relative;
		tween.time = time;
		tween.delay = delay;
		tween.realTime = realTime;
		tween.oncomplete = oncomplete;
		tween.oncompletetarget = oncompletetarget ?? target;
	}

	void Update()
	{
		elapsed += realTime ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed < delay) return;
		if (!running)
		{
			running = true;
			from = transform.position;
			if (relative) to = from + to;
		}
		float done = time <= 0 ? 1 : (elapsed - delay) / time;
		transform.position = done >= 1 ? to : from + (to - from) * done;
		if (done < 1) return;
		Stop(this);
		if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
	}

	static void Stop(iTween tween)
	{
		tween.gameObject.components.Remove(tween);
		tween.destroyed = true;
	}
}
