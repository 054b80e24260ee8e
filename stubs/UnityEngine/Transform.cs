// Stand-in for Unity's Transform and RectTransform, written from the game's calls so that its scripts run
// outside Unity.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform m_parent;
		internal List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition { get; set; }

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value); }
		}

		public int childCount
		{
			get { return m_children.Count; }
		}

		public Transform GetChild(int in_index)
		{
			return m_children[in_index];
		}

		/// <summary>
		/// The world position and rotation stay as they were.
		/// </summary>
		public void SetParent(Transform in_parent)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			if (m_parent != null)
			{
				m_parent.m_children.Remove(this);
			}
			m_parent = in_parent;
			if (in_parent != null)
			{
				in_parent.m_children.Add(this);
			}
			// World scale is not kept: localScale stays as it was. Unity instead adjusts it so the
			// world scale holds.
			position = worldPosition;
			rotation = worldRotation;
		}

		internal Vector3 lossyScale
		{
			get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + m_parent.rotation * Vector3.Scale(m_parent.lossyScale, localPosition); }
			set
			{
				if (m_parent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 local = Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position);
				Vector3 scale = m_parent.lossyScale;
				localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
			}
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public void Rotate(Vector3 in_eulers)
		{
			localRotation = localRotation * Quaternion.Euler(in_eulers);
		}

		internal void TakePlaceOf(Transform in_other)
		{
			localPosition = in_other.localPosition;
			localRotation = in_other.localRotation;
			localScale = in_other.localScale;
			m_parent = in_other.m_parent;
			if (m_parent != null)
			{
				m_parent.m_children[m_parent.m_children.IndexOf(in_other)] = this;
			}
			m_children = in_other.m_children;
			foreach (Transform child in m_children)
			{
				child.m_parent = this;
			}
		}
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);

		public Vector2 sizeDelta { get; set; } = new Vector2(100.0f, 100.0f);

		/// <summary>
		/// The rect around the pivot; the anchors here are a point, so its size is sizeDelta.
		/// </summary>
		public Rect rect
		{
			get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
		}
	}
}
