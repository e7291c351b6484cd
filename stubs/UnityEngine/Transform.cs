// Stand-in for the Unity engine (not Unity's code): the Transform hierarchy.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Position, rotation and scale relative to the parent; world values are worked out along the
	/// parent chain.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform> ();

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get { return parentT; }
			// World position and rotation are kept, but localScale is left as it is, so the world
			// scale changes under a scaled parent; Unity's parent setter keeps the world scale
			// too.
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentT != null)
					parentT.children.Remove (this);
				parentT = value;
				if (value != null)
					value.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		internal Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale (parentT.lossyScale, localScale); } }

		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale (parentT.lossyScale, localPosition); }
			set {
				if (parentT == null) {
					localPosition = value;
					return;
				}
				Vector3 s = parentT.lossyScale, p = Quaternion.Inverse (parentT.rotation) * (value - parentT.position);
				localPosition = new Vector3 (s.x == 0 ? 0 : p.x / s.x, s.y == 0 ? 0 : p.y / s.y, s.z == 0 ? 0 : p.z / s.z);
			}
		}

		public Quaternion rotation {
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse (parentT.rotation) * value; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children [index]; }
		public Transform FindChild (string name) { return children.FirstOrDefault (c => c.name == name); }
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public void Rotate (float x, float y, float z) { localRotation = localRotation * Quaternion.Euler (x, y, z); }
		public void LookAt (Transform target) { LookAt (target.position); }

		public void LookAt (Vector3 worldPosition)
		{
			if (worldPosition != position)
				rotation = Quaternion.LookRotation (worldPosition - position);
		}

		public void DetachChildren ()
		{
			foreach (Transform c in children.ToArray ())
				c.parent = null;
		}
	}
}
