// Stand-in for the Unity engine's Transform and RectTransform: the object tree with names,
// local and world positions (world = parent's world + local), rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform mParent;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get { return mParent; }
			set { SetParent(value); }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Vector3 position
		{
			// Parent rotation and scale are ignored: world position is the parent's world position
			// plus localPosition. Unity transforms localPosition by the parent's rotation and
			// scale.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 world = position;
			bool wasActive = gameObject.activeInHierarchy;
			if (mParent != null)
			{
				mParent.children.Remove(this);
			}
			mParent = parent;
			if (parent != null)
			{
				parent.children.Add(this);
			}
			// Only world position is kept; Unity also keeps world rotation and scale.
			if (worldPositionStays)
			{
				position = world;
			}
			bool isActive = gameObject.activeInHierarchy;
			if (isActive && !wasActive)
			{
				gameObject.Activate();
			}
			else if (wasActive && !isActive)
			{
				gameObject.Deactivate();
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>"a/b" walks the children by name, inactive ones too; null when missing.</summary>
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.children)
				{
					if (child.name == part)
					{
						next = child;
						break;
					}
				}
				if (next == null)
				{
					return null;
				}
				current = next;
			}
			return current;
		}

		public void SetAsLastSibling()
		{
			if (mParent != null)
			{
				mParent.children.Remove(this);
				mParent.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		internal override void CopyStateTo(Component clone, Dictionary<Object, Object> map)
		{
			Transform t = (Transform)clone;
			t.localPosition = localPosition;
			t.localRotation = localRotation;
			t.localScale = localScale;
		}
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }

		internal override void CopyStateTo(Component clone, Dictionary<Object, Object> map)
		{
			base.CopyStateTo(clone, map);
			((RectTransform)clone).sizeDelta = sizeDelta;
		}
	}
}
