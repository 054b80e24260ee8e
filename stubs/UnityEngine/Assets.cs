// Stand-in for Unity's assets and the components that play them (Mesh, Sprite, Animator, audio), written from
// the game's calls so that its scripts run outside Unity.
using System;

namespace UnityEngine
{
	public sealed class Mesh : Object
	{
		private Vector3[] m_vertices = new Vector3[0];
		private int[] m_triangles = new int[0];

		public Vector3[] vertices
		{
			get { return m_vertices; }
			set { m_vertices = value; }
		}

		public Vector2[] uv { get; set; } = new Vector2[0];

		public Vector3[] normals { get; set; } = new Vector3[0];

		public Bounds bounds { get; set; }

		/// <summary>
		/// Refused, with an error, when an index is out of the vertices' range.
		/// </summary>
		public int[] triangles
		{
			get { return m_triangles; }
			set
			{
				if (Array.Exists(value, index => index < 0 || index >= m_vertices.Length))
				{
					Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices.");
					return;
				}
				m_triangles = value;
			}
		}

		public void Clear()
		{
			m_vertices = new Vector3[0];
			m_triangles = new int[0];
			uv = new Vector2[0];
			normals = new Vector3[0];
		}

		/// <summary>
		/// Each vertex gets the normalised sum of the normals of the faces that share it.
		/// </summary>
		public void RecalculateNormals()
		{
			Vector3[] sums = new Vector3[m_vertices.Length];
			for (int i = 0; i + 2 < m_triangles.Length; i += 3)
			{
				Vector3 a = m_vertices[m_triangles[i]];
				Vector3 face = Vector3.Cross(m_vertices[m_triangles[i + 1]] - a, m_vertices[m_triangles[i + 2]] - a).normalized;
				for (int corner = 0; corner < 3; corner++)
				{
					sums[m_triangles[i + corner]] += face;
				}
			}
			normals = Array.ConvertAll(sums, sum => sum.normalized);
		}

		public void RecalculateBounds()
		{
			if (m_vertices.Length == 0)
			{
				bounds = new Bounds();
				return;
			}
			Vector3 min = m_vertices[0];
			Vector3 max = m_vertices[0];
			foreach (Vector3 vertex in m_vertices)
			{
				for (int axis = 0; axis < 3; axis++)
				{
					min[axis] = Math.Min(min[axis], vertex[axis]);
					max[axis] = Math.Max(max[axis], vertex[axis]);
				}
			}
			bounds = new Bounds((min + max) * 0.5f, max - min);
		}

		/// <summary>
		/// Reorders nothing here: there is no GPU to optimise for.
		/// </summary>
		public void Optimize()
		{
		}
	}

	public sealed class Sprite : Object
	{
		internal Sprite(string in_name, Rect in_rect)
		{
			name = in_name;
			rect = in_rect;
			pivot = new Vector2(in_rect.width * 0.5f, in_rect.height * 0.5f);
		}

		public Rect rect { get; private set; }

		/// <summary>
		/// In pixels from the rect's corner.
		/// </summary>
		public Vector2 pivot { get; private set; }
	}

	public sealed class Animator : Behaviour
	{
		private readonly System.Collections.Generic.HashSet<string> m_triggers = new System.Collections.Generic.HashSet<string>();

		public float speed { get; set; } = 1.0f;

		public void SetTrigger(string in_name)
		{
			m_triggers.Add(in_name);
		}

		public bool GetBool(string in_name)
		{
			return m_triggers.Contains(in_name);
		}
	}

	public sealed class AudioClip : Object
	{
		public static AudioClip Create(string in_name, int in_lengthSamples, int in_channels, int in_frequency, bool in_stream)
		{
			return new AudioClip { name = in_name };
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }

		/// <summary>
		/// There is no sound device: the clip's name goes to the log.
		/// </summary>
		public void Play()
		{
			Debug.Log("AudioSource: playing " + clip.name);
		}
	}
}
