// Stand-in for Unity's Transform: a position/scale/angle hierarchy (rotation is kept but does not turn children).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform parent_;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Vector3 localAngles;
		/// <summary>Kept in 0-360 on each axis, as Unity keeps angles.</summary>
		public Vector3 localEulerAngles { get { return localAngles; } set { localAngles = Wrap(value); } }

		public Transform parent
		{
			get { return parent_; }
			set
			{
				Vector3 pos = position;
				if (parent_ != null) parent_.children.Remove(this);
				parent_ = value;
				if (value != null) value.children.Add(this);
				position = pos;
			}
		}

		public Transform root { get { return parent_ == null ? this : parent_.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		public Vector3 lossyScale
		{
			get { return parent_ == null ? localScale : Vector3.Scale(parent_.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parent_ == null ? localPosition : parent_.TransformPoint(localPosition); }
			set { localPosition = parent_ == null ? value : parent_.InverseTransformPoint(value); }
		}

		public Vector3 eulerAngles
		{
			// Adds parent and local Euler angles axis by axis, whereas Unity composes the
			// rotations as quaternions.
			get { return parent_ == null ? localEulerAngles : Wrap(parent_.eulerAngles + localEulerAngles); }
			set { localEulerAngles = parent_ == null ? value : value - parent_.eulerAngles; }
		}

		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } set { eulerAngles = value.eulerAngles; } }
		public Quaternion localRotation { get { return Quaternion.Euler(localEulerAngles); } set { localEulerAngles = value.eulerAngles; } }

		static Vector3 Wrap(Vector3 v) { return new Vector3(Mathf.Repeat(v.x, 360), Mathf.Repeat(v.y, 360), Mathf.Repeat(v.z, 360)); }

		/// <summary>
		/// Ignores rotation, unlike Unity, whose TransformPoint also rotates the point.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p) { return InverseTransformDirection(p - position); }
		/// <summary>
		/// Multiplies by lossyScale and ignores rotation, unlike Unity, whose TransformDirection
		/// applies rotation only and is not affected by scale.
		/// </summary>
		public Vector3 TransformDirection(Vector3 d) { return Vector3.Scale(lossyScale, d); }
		public Vector3 InverseTransformDirection(Vector3 d)
		{
			Vector3 s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
		}

		public void Translate(Vector3 d) { position = position + d; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(float x, float y, float z) { localEulerAngles = localEulerAngles + new Vector3(x, y, z); }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part && !c.gameObject.destroyed) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }

		/// <summary>This object and every object under it, depth first.</summary>
		internal IEnumerable<GameObject> Descendants()
		{
			yield return gameObject;
			foreach (Transform c in new List<Transform>(children))
				foreach (GameObject g in c.Descendants()) yield return g;
		}
	}
}
