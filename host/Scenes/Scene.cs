using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// Each level's objects, made in code as its Unity scene holds them: only what its scripts look up,
// with the components those lookups need. No art: everything else is blank.
public static partial class Scenes
{
	static Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	// an object at a place; "A/B" makes B a child of A, placed from A
	static GameObject Obj(string path, float x = 0, float y = 0, float z = 0)
	{
		int cut = path.LastIndexOf('/');
		GameObject go = new GameObject(path.Substring(cut + 1));
		if (cut >= 0) go.transform.parent = made[path.Substring(0, cut)].transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return made[path] = go;
	}

	static GameObject Sprite(string path, float x = 0, float y = 0, float z = 0, bool shown = true)
	{
		GameObject go = Obj(path, x, y, z);
		go.AddComponent<Renderer>().enabled = shown;
		return go;
	}

	static void Shown(params string[] paths) { foreach (string path in paths) Sprite(path); }
	static void Hidden(params string[] paths) { foreach (string path in paths) Sprite(path, shown: false); }
	static void Texts(params string[] paths) { foreach (string path in paths) Label(path); }

	static tk2dTextMesh Label(string path, float x = 0, float y = 0, float z = 0)
	{
		return Sprite(path, x, y, z).AddComponent<tk2dTextMesh>();
	}
	static void Emitters(params string[] paths) { foreach (string path in paths) Sprite(path).AddComponent<ParticleEmitter>(); }

	static GameObject Camera(float size)
	{
		GameObject go = Obj("Camera", 0, 0, -10);
		go.tag = "MainCamera";
		go.AddComponent<Camera>().orthographicSize = size;
		return go;
	}

	static BoxCollider Box(GameObject go, float width, float height, float depth = 1, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, depth);
		box.isTrigger = trigger;
		return box;
	}

	static tk2dButton Button(GameObject go, GameObject target, string message)
	{
		tk2dButton button = go.AddComponent<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
		return button;
	}

	// a named tween set on the object: to a place, or by an amount
	static void Tween(string path, string name, float x, float y, float z, float time = 1, bool by = false, float delay = 0,
		bool realTime = false, string oncomplete = null, GameObject oncompletetarget = null)
	{
		iTweenEvent tween = made[path].AddComponent<iTweenEvent>();
		tween.tweenName = name;
		tween.type = by ? iTweenEvent.TweenType.MoveBy : iTweenEvent.TweenType.MoveTo;
		tween.position = new Vector3(x, y, z);
		tween.time = time;
		tween.delay = delay;
		tween.ignoreTimeScale = realTime;
		tween.oncomplete = oncomplete;
		tween.oncompletetarget = oncompletetarget;
	}

	// every sound clip the script holds, named after its field
	static T Clips<T>(T script) where T : MonoBehaviour
	{
		foreach (FieldInfo field in typeof(T).GetFields())
			if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
		return script;
	}

	// what is copied into the level by Instantiate: not in play itself
	static Transform Prefab(GameObject go)
	{
		go.SetActive(false);
		return go.transform;
	}
}
