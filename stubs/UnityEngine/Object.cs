// Stand-in for the Unity engine, which can't be had here: objects, components and behaviours,
// with only the members that the game's scripts and the start program use.

using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {

		internal bool destroyed;
		internal bool kept;												// Kept by DontDestroyOnLoad.

		public virtual string name { get; set; }

		internal virtual bool Dead { get { return destroyed; } }

		//	A destroyed object compares equal to null, as in the engine.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.Dead; }
		public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		//	Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			Engine.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			target.kept = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject o in Engine.objects)
				found.AddRange(o.components.FindAll(type.IsInstanceOfType));
			return found.ToArray();
		}

		//	Copies a GameObject with its components; the copies wake at once.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only the object's own components are copied, and the name is kept as it is; Unity
			// also copies the children and adds "(Clone)" to the name.
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject(from.name);
			copy.tag = from.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in from.components) {
				Component part = (Component)c.MemberwiseClone();
				part.gameObject = copy;
				if (part is MonoBehaviour) ((MonoBehaviour)part).started = false;
				copy.components.Add(part);
			}
			foreach (Component c in copy.components)
				Engine.Call(c, "Awake");
			return copy;
		}
	}

	public class GameObject : Object {

		public string tag;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		//	A child goes with its parent.
		internal override bool Dead { get { return destroyed || transform.parent is Transform p && p.Dead; } }

		public Animation animation { get { return GetComponent<Animation>(); } }

		//	Awake comes once the whole scene exists.
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.Find(c => c is T) as T;
		}

		public Component GetComponentInChildren(Type type)
		{
			Component found = components.Find(type.IsInstanceOfType);
			foreach (GameObject child in Engine.objects)
				if (!found && child.transform.parent == transform)
					found = child.GetComponentInChildren(type);
			return found;
		}

		//	Live objects, oldest first.
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An undefined tag gives null here, unlike Unity, which throws.
			return Engine.objects.Find(o => o.tag == tag);
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool Dead { get { return gameObject.Dead; } }

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {

		internal bool started;

		//	Runs at once up to the first yield.
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Routine { owner = this, steps = routine });
		}
	}

	public class Transform : Component {

		public Transform parent;
		public Quaternion rotation = Quaternion.identity;
		private Vector3 local;											// Position relative to the parent.

		public Vector3 position {
			get { return parent ? parent.position + local : local; }
			// Only the parent's position is added; Unity also applies the parent's rotation and
			// scale.
			set { local = parent ? value - parent.position : value; }
		}

		public Vector3 forward { get { return rotation.forward; } }
	}

	public class WaitForSeconds {

		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Ignored here; Unity adds the required components when the script is added.
	/// </summary>
	public class RequireComponent : Attribute {
		public RequireComponent(Type type) { }
		public RequireComponent(Type type, Type type2) { }
	}

	public class ExecuteInEditMode : Attribute { }

	public class HideInInspector : Attribute { }
}
