// Stand-in for the Unity 4 engine (UnityEngine.dll): objects, components and messages, with the
// behaviour that the game's scripts rely on. Only the members that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// a destroyed object equals null, as in Unity
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return this == other as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Only GameObjects are queued for removal here. Unity's Destroy also removes a single
		/// component, which this stub ignores.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null) PlayerLoop.destroying.Add(go);
		}

		// clones the object, its children and components (fields copied as they are), places it and wakes it
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component component = original as Component;
			// Fields are copied as they are, so a copied script that refers to another object in
			// the cloned hierarchy still points at the original's. Unity redirects such references
			// to the clone.
			GameObject copy = (component != null ? component.gameObject : (GameObject)original).Clone(null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// The copy is always activated here, which Scenes.Prefab relies on; Unity leaves the
			// clone of an inactive original inactive.
			copy.SetActive(true);
			return component != null ? copy.GetComponent(component.GetType()) : copy;
		}

		// the components of that type on active objects
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return PlayerLoop.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		/// <summary>
		/// Any string is accepted here, whereas Unity reports an error when a tag not defined in
		/// the project is assigned.
		/// </summary>
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			PlayerLoop.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public void SetActive(bool value)
		{
			active = value;
			if (value) PlayerLoop.Wake(this);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			PlayerLoop.Wake(this);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		// calls the method of that name, whatever its access, on each script of the object;
		// a method that returns IEnumerator is started as a coroutine
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo method = PlayerLoop.FindMethod(behaviour.GetType(), methodName, value == null ? 0 : 1);
				if (method == null) continue;
				received = true;
				ParameterInfo[] parameters = method.GetParameters();
				object[] args = new object[parameters.Length];
				for (int i = 0; i < args.Length; i++)
				{
					Type type = parameters[i].ParameterType;
					if (i == 0 && value != null)
						args[i] = type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type);
					else
						args[i] = parameters[i].HasDefaultValue ? parameters[i].DefaultValue : type.IsValueType ? Activator.CreateInstance(type) : null;
				}
				IEnumerator routine = PlayerLoop.Call(behaviour, method, args) as IEnumerator;
				if (routine != null) behaviour.StartCoroutine(routine, methodName);
			}
			if (!received) Debug.LogError(string.Format("SendMessage {0} has no receiver! ({1})", methodName, name));
		}

		// active objects only, by name anywhere, or "A/B/C" as a path from a root
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject go in PlayerLoop.objects)
			{
				if (!go.activeInHierarchy) continue;
				if (path.Length == 1 ? go.name == name : go.transform.parent == null && go.name == path[0])
				{
					Transform found = go.transform;
					for (int i = 1; i < path.Length && found != null; i++)
						found = found.children.FirstOrDefault(c => c.name == path[i] && c.gameObject.activeSelf);
					if (found != null) return found.gameObject;
				}
			}
			return null;
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			foreach (Component component in components)
				if (component != transform) copy.Attach(component.Copy());
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public enum Space { World, Self }

	// positions only: children follow their parent's position; rotation turns Translate's own axes
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform root { get { return parent == null ? this : parent.root; } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			Vector3 move = new Vector3(x, y, z);
			position += relativeTo == Space.Self ? rotation * move : move;
		}

		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }

		public Transform Find(string name)
		{
			Transform found = this;
			foreach (string part in name.Split('/'))
				found = found == null ? null : found.children.FirstOrDefault(c => c.name == part);
			return found;
		}

		internal override Component Copy() { throw new InvalidOperationException("a transform is made with its object"); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it calls no OnEnable or OnDisable, as Unity does when a script's
		/// enabled changes.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal double resumeAt;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = PlayerLoop.FindMethod(GetType(), methodName, 0);
			if (method == null || method.ReturnType != typeof(IEnumerator))
			{
				Debug.LogWarning(string.Format("Coroutine '{0}' couldn't be started!", methodName));
				return null;
			}
			IEnumerator routine = PlayerLoop.Call(this, method, method.GetParameters().Select(p => p.DefaultValue).ToArray()) as IEnumerator;
			return routine == null ? null : StartCoroutine(routine, methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }

		internal Coroutine StartCoroutine(IEnumerator routine, string name)
		{
			Coroutine coroutine = new Coroutine { owner = this, name = name, routine = routine };
			PlayerLoop.routines.Add(coroutine);
			PlayerLoop.Step(coroutine);
			return coroutine;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine coroutine in PlayerLoop.routines)
				if (coroutine.owner == this && coroutine.name == methodName) coroutine.done = true;
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.invokes.Add(new PlayerLoop.Invocation { owner = this, name = methodName, at = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName = null)
		{
			foreach (PlayerLoop.Invocation invocation in PlayerLoop.invokes)
				if (invocation.owner == this && (methodName == null || invocation.name == methodName)) invocation.done = true;
		}

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored here, whereas Unity adds the required component when the script is
		/// added.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}
