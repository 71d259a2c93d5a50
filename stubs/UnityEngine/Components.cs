// Stand-in for the Unity 4 engine (UnityEngine.dll): renderers, colliders and physics, sound, particles,
// cameras, and the Android bridge. Only the members that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min { get { return transform.position + center - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + center + size * 0.5f; } }

		internal bool Overlaps(Collider other)
		{
			Vector3 a = min, b = max, c = other.min, d = other.max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}
	}

	public class BoxCollider : Collider
	{
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		// rays of orthographic cameras, straight along z: the nearest enabled box under the point
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider collider in PlayerLoop.Colliders())
			{
				Vector3 min = collider.min, max = collider.max, o = ray.origin;
				// The ray's direction is ignored and only boxes ahead along +z are hit, where
				// Unity follows the ray.
				if (o.x < min.x || o.x > max.x || o.y < min.y || o.y > max.y || max.z < o.z) continue;
				float distance = Math.Max(min.z - o.z, 0);
				if (distance >= nearest) continue;
				nearest = distance;
				hit.collider = collider;
				hit.point = new Vector3(o.x, o.y, o.z + distance);
			}
			return hit.collider != null;
		}
	}

	// the sound device: keeps what is playing and what played last
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, isPlaying;
		public float volume = 1;
		public AudioClip lastPlayed;

		public void Play() { isPlaying = true; lastPlayed = clip; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip shot) { lastPlayed = shot; }

		// a sound on an object of its own, so that it outlives the object that asked for it
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			// Unity destroys this object once the clip ends. Here it stays, and still counts as
			// playing.
			AudioSource source = new GameObject("One shot audio").AddComponent<AudioSource>();
			source.transform.position = position;
			source.clip = clip;
			source.Play();
		}
	}

	public class AudioClip : Object
	{
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
		public int emitted;

		public void Emit() { emitted++; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in PlayerLoop.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera != null) return go.camera;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			// This always maps as an orthographic camera would, where Unity also handles
			// perspective cameras.
			float unit = orthographicSize * 2 / Screen.height;
			Vector3 at = transform.position;
			return new Vector3(at.x + (point.x - Screen.width / 2f) * unit, at.y + (point.y - Screen.height / 2f) * unit, at.z + point.z);
		}

		public Ray ScreenPointToRay(Vector3 point)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(point.x, point.y, 0)), new Vector3(0, 0, 1));
		}
	}

	public class Texture2D : Object
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// no Android here: calls are kept and answer default values
	public class AndroidJavaObject
	{
		public static List<string> calls = new List<string>();

		public T Call<T>(string methodName, params object[] args) { calls.Add(methodName); return default(T); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }

		public void CallStatic(string methodName, params object[] args) { calls.Add(methodName); }
		public T CallStatic<T>(string methodName, params object[] args) { calls.Add(methodName); return default(T); }
	}
}
