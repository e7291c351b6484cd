// Stand-in for the Unity engine (not Unity's code): objects, GameObjects, components and messages,
// with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	/// <summary>
	/// Base of everything the engine owns. A destroyed object equals null and is false as a bool.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string ownName;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		static bool IsNull (Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public static bool operator == (Object a, Object b) { return IsNull (a) || IsNull (b) ? IsNull (a) && IsNull (b) : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		/// <summary>
		/// Equals compares references only, so a destroyed object is not Equals(null) here; Unity's
		/// Equals goes through the same null check as ==.
		/// </summary>
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		internal Object Clone () { return (Object)MemberwiseClone (); }

		/// <summary>
		/// Copies the object (a GameObject, or the GameObject of a component) with its components and
		/// children into the scene.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (original as GameObject ?? ((Component)original).gameObject).Copy ();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy : copy.GetComponent (original.GetType ());
		}

		public static void Destroy (Object obj, float t = 0f) { Engine.Destroy (obj, t); }

		public static Object[] FindObjectsOfType (Type type)
		{
			IEnumerable<GameObject> live = Engine.objects.Where (g => g.activeInHierarchy);
			return (type == typeof (GameObject) ? live.Cast<Object> () : live.SelectMany (g => g.components).Where (type.IsInstanceOfType)).ToArray ();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool active = true;
		internal readonly List<Component> components = new List<Component> ();
		readonly Transform own;

		/// <summary>Every new GameObject joins the current scene (Engine.Prefab takes it out).</summary>
		public GameObject (string name)
		{
			this.name = name;
			own = (Transform)AddComponent (typeof (Transform));
			Engine.objects.Add (this);
		}

		public Transform transform { get { return own; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (own.parent == null || own.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { active = value; }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }

		/// <summary>
		/// Like Unity's serializer, public or [SerializeField] fields of a plain serializable class
		/// start with a fresh instance.
		/// </summary>
		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.go = this;
			foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				Type t = f.FieldType;
				if ((f.IsPublic || f.IsDefined (typeof (SerializeField))) && f.GetValue (c) == null && t.IsClass && t.IsDefined (typeof (SerializableAttribute), false)
					&& !typeof (Object).IsAssignableFrom (t) && t.GetConstructor (Type.EmptyTypes) != null)
					f.SetValue (c, Activator.CreateInstance (t));
			}
			components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component GetComponent (Type type) { return components.FirstOrDefault (type.IsInstanceOfType); }
		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof (T)); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }

		/// <summary>
		/// Matches the whole name only; Unity's Find reads a name containing '/' as a path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) { return Engine.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag (tag); }

		/// <summary>
		/// Calls the method of that name, of any visibility, with no argument or the one given, on
		/// every script of this object.
		/// </summary>
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Receive (methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			for (Transform t = own; t != null; t = t.parent)
				received |= t.gameObject.Receive (methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		bool Receive (string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour c in components.OfType<MonoBehaviour> ().ToArray ()) {
				MethodInfo m = c.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault (x => x.Name == methodName && x.GetParameters ().Length <= 1);
				if (m == null)
					continue;
				ParameterInfo[] p = m.GetParameters ();
				object[] args = p.Length == 0 ? null : new[] { value == null || p [0].ParameterType.IsInstanceOfType (value) ? value : Convert.ChangeType (value, p [0].ParameterType) };
				m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, args, null);
				received = true;
			}
			return received;
		}

		internal GameObject Copy ()
		{
			// The copy keeps the original's name, where Unity's Instantiate adds "(Clone)" to the
			// name of the copied root.
			GameObject copy = new GameObject (name) { tag = tag, layer = layer, active = active };
			copy.own.localPosition = own.localPosition;
			copy.own.localRotation = own.localRotation;
			copy.own.localScale = own.localScale;
			foreach (Component c in components.Where (c => !(c is Transform))) {
				// MemberwiseClone is shallow, so the clone shares lists, arrays and plain
				// serializable objects with the original, and fields that point at the original's
				// own components or children still point there; Unity's Instantiate gives fresh
				// copies and remaps such references to the copy.
				Component k = (Component)c.Clone ();
				k.go = copy;
				if (k is MonoBehaviour)
					((MonoBehaviour)k).awoken = ((MonoBehaviour)k).started = false;
				copy.components.Add (k);
			}
			foreach (Transform child in own.children.ToArray ())
				child.gameObject.Copy ().transform.parent = copy.own;
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public AudioSource audio { get { return go.audio; } }
		public Animation animation { get { return go.animation; } }
		public Camera camera { get { return go.camera; } }

		public T GetComponent<T> () where T : Component { return go.GetComponent<T> (); }
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage (methodName, value, options); }
		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessageUpwards (methodName, value, options); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// Base of the scripts: the frame loop calls Awake, Start, Update and OnGUI on it (Engine.Frame).
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// Returns nothing, where Unity's StartCoroutine returns a Coroutine handle.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) { Engine.StartCoroutine (this, routine); }
		public static void print (object message) { Debug.Log (message); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
