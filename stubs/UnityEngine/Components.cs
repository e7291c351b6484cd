// Stand-in for the Unity engine (not Unity's code): colliders and box raycasts, rigidbodies,
// camera, sound, animation, light, text and the Android Java bridge, as plain values.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	/// <summary>An axis-aligned box of size × the object's scale around its position.</summary>
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;

		internal bool Hit (Vector3 origin, Vector3 dir, out float distance, out Vector3 normal)
		{
			Vector3 c = transform.position, h = Vector3.Scale (size, transform.lossyScale) / 2;
			float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, d = { dir.x, dir.y, dir.z }, e = { Math.Abs (h.x), Math.Abs (h.y), Math.Abs (h.z) };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = 0;
			distance = 0;
			normal = Vector3.zero;
			if (Math.Abs (o [0]) <= e [0] && Math.Abs (o [1]) <= e [1] && Math.Abs (o [2]) <= e [2])
				return false;
			for (int i = 0; i < 3; i++) {
				if (d [i] == 0) {
					if (Math.Abs (o [i]) > e [i])
						return false;
					continue;
				}
				float t1 = (-e [i] - o [i]) / d [i], t2 = (e [i] - o [i]) / d [i];
				if (Math.Min (t1, t2) > near) {
					near = Math.Min (t1, t2);
					axis = i;
				}
				far = Math.Min (far, Math.Max (t1, t2));
			}
			if (near > far || near < 0)
				return false;
			float[] n = new float[3];
			n [axis] = d [axis] > 0 ? -1 : 1;
			distance = near;
			normal = new Vector3 (n [0], n [1], n [2]);
			return true;
		}
	}

	/// <summary>Steering, motor and brake as plain values: no vehicle physics.</summary>
	public class WheelCollider : Collider
	{
		public float steerAngle, motorTorque, brakeTorque, rpm;
	}

	/// <summary>Moves by its velocity each frame; no gravity, no collisions.</summary>
	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity, centerOfMass;

		public void AddForce (Vector3 force, ForceMode mode) { velocity += mode == ForceMode.Impulse ? force / mass : force * Time.deltaTime / mass; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Rigidbody rigidbody { get { return collider.rigidbody; } }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator LayerMask (int mask) { return new LayerMask { value = mask }; }
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) { return Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, -1); }
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast (origin, direction, out hitInfo, distance, -1); }

		/// <summary>The nearest box within range on the mask's layers, skipping a box that holds the origin.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			foreach (GameObject g in Engine.objects.Where (g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0).ToList ())
				foreach (Collider c in g.components.OfType<Collider> ()) {
					float t;
					Vector3 n;
					if (c.Hit (origin, d, out t, out n) && t <= distance && (hitInfo.collider == null || t < hitInfo.distance))
						hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t, normal = n };
				}
			return hitInfo.collider != null;
		}
	}

	/// <summary>A contact, delivered by the host as the physics engine would.</summary>
	public struct ContactPoint
	{
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The active, enabled camera tagged "MainCamera".</summary>
		public static Camera main {
			get { return Engine.objects.Where (g => g.tag == "MainCamera" && g.activeInHierarchy).Select (g => g.camera).FirstOrDefault (c => c && c.enabled); }
		}

		/// <summary>
		/// Casts along the camera's forward from one world unit per pixel off the camera's position,
		/// which is the screen's centre.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
			Vector3 offset = new Vector3 (position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0);
			return new Ray (transform.position + transform.rotation * offset, transform.forward);
		}
	}

	public class AudioClip : Object { }

	/// <summary>Plays nothing: keeps the clips it was asked to play.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public readonly List<AudioClip> played = new List<AudioClip> ();

		public void Play () { played.Add (clip); }
		public void PlayOneShot (AudioClip clip) { played.Add (clip); }
	}

	/// <summary>Keeps the clip it plays.</summary>
	public class Animation : Behaviour
	{
		public string playing;
		public bool isPlaying { get { return playing != null; } }
		public void Play (string animation) { playing = animation; }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	/// <summary>Stands for the Android Java side: logs each call.</summary>
	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject (string className) { this.className = className; }

		public void Call (string methodName, params object[] args) { Debug.Log ("Java " + className + "." + methodName + "()"); }

		public T CallStatic<T> (string methodName, params object[] args)
		{
			Debug.Log ("Java " + className + "." + methodName + "()");
			return (T)Activator.CreateInstance (typeof (T), className);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}
