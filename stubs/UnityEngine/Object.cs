// Stand-in for Unity's objects, GameObjects and components, written from the game's calls so that its
// scripts run outside Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// Takes effect at the end of the frame; a destroyed object then compares equal to null.
		/// </summary>
		public static void Destroy(Object in_object)
		{
			Engine.s_toDestroy.Add(in_object);
		}

		public static void DontDestroyOnLoad(Object in_object)
		{
			GameObject gameObject = in_object as GameObject ?? ((Component)in_object).gameObject;
			gameObject.m_keep = true;
		}

		/// <summary>
		/// Only a GameObject can be copied here: a Component fails the cast with
		/// InvalidCastException, whereas Unity clones the component's whole GameObject and returns
		/// the matching component of the copy.
		/// </summary>
		public static Object Instantiate(Object in_original)
		{
			List<Component> awakened = new List<Component>();
			GameObject copy = ((GameObject)in_original).Clone(null, awakened);
			foreach (Component component in awakened)
			{
				Engine.Awaken(component);
			}
			return copy;
		}

		public static bool operator ==(Object in_a, Object in_b)
		{
			return IsNull(in_a) ? IsNull(in_b) : !IsNull(in_b) && ReferenceEquals(in_a, in_b);
		}

		public static bool operator !=(Object in_a, Object in_b)
		{
			return !(in_a == in_b);
		}

		public static implicit operator bool(Object in_object)
		{
			return !IsNull(in_object);
		}

		public override bool Equals(object in_other)
		{
			return ReferenceEquals(this, in_other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		private static bool IsNull(Object in_object)
		{
			return ReferenceEquals(in_object, null) || in_object.m_destroyed;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal readonly bool m_inScene;
		internal bool m_keep;
		private bool m_activeSelf = true;

		public GameObject(string in_name) : this(in_name, true)
		{
			AddComponent<Transform>();
		}

		internal GameObject(string in_name, bool in_inScene)
		{
			name = in_name;
			m_inScene = in_inScene;
			if (in_inScene)
			{
				Engine.s_objects.Add(this);
			}
		}

		public int layer { get; set; }

		public Transform transform
		{
			get { return (Transform)m_components[0]; }
		}

		public bool activeSelf
		{
			get { return m_activeSelf; }
		}

		public bool activeInHierarchy
		{
			get { return m_activeSelf && (transform.m_parent == null || transform.m_parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes; Unity also sends OnEnable or OnDisable to the scripts whose
		/// activity this changes.
		/// </summary>
		public void SetActive(bool in_active)
		{
			m_activeSelf = in_active;
		}

		/// <summary>
		/// Matches the whole name exactly; Unity also accepts a path of names separated by '/' to
		/// find a child by its place in the hierarchy.
		/// </summary>
		public static GameObject Find(string in_name)
		{
			return Engine.s_objects.Find(gameObject => gameObject.name == in_name && gameObject.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type in_type)
		{
			foreach (RequireComponent required in in_type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!required.m_type.IsAbstract && m_components.Find(required.m_type.IsInstanceOfType) == null)
				{
					AddComponent(required.m_type);
				}
			}
			Component component = (Component)Activator.CreateInstance(in_type, true);
			Attach(component);
			Engine.Awaken(component);
			return component;
		}

		private void Attach(Component in_component)
		{
			in_component.m_gameObject = this;
			Transform transform = in_component as Transform;
			if (transform == null)
			{
				m_components.Add(in_component);
				return;
			}
			if (m_components.Count > 0)
			{
				// A RectTransform takes the place of the plain Transform.
				transform.TakePlaceOf(this.transform);
				m_components.RemoveAt(0);
			}
			m_components.Insert(0, transform);
		}

		internal GameObject Clone(Transform in_parent, List<Component> out_awakened)
		{
			GameObject copy = new GameObject(in_parent == null ? name + "(Clone)" : name, true);
			copy.m_activeSelf = m_activeSelf;
			copy.layer = layer;
			foreach (Component component in m_components)
			{
				Component clone = component.CloneFor(copy);
				copy.Attach(clone);
				out_awakened.Add(clone);
			}
			copy.transform.m_parent = null;
			copy.transform.m_children = new List<Transform>();
			if (in_parent != null)
			{
				copy.transform.m_parent = in_parent;
				in_parent.m_children.Add(copy.transform);
			}
			foreach (Transform child in transform.m_children)
			{
				child.gameObject.Clone(copy.transform, out_awakened);
			}
			return copy;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in m_components)
			{
				if (component is T)
				{
					return (T)(object)component;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component component in m_components)
			{
				if (component is T)
				{
					found.Add((T)(object)component);
				}
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : default(T);
		}

		/// <summary>
		/// This object and its descendants, depth first, active ones only.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			if (activeInHierarchy)
			{
				found.AddRange(GetComponents<T>());
				foreach (Transform child in transform.m_children)
				{
					found.AddRange(child.gameObject.GetComponentsInChildren<T>());
				}
			}
			return found.ToArray();
		}

		internal void Message(string in_methodName, object in_argument)
		{
			foreach (Component component in m_components.ToArray())
			{
				Engine.Invoke(component, in_methodName, in_argument);
			}
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject
		{
			get { return m_gameObject; }
		}

		public Transform transform
		{
			get { return m_gameObject.transform; }
		}

		public override string name
		{
			get { return m_gameObject.name; }
			set { m_gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return m_gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return m_gameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return m_gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return m_gameObject.GetComponentsInChildren<T>();
		}

		public void SendMessage(string in_methodName, SendMessageOptions in_options)
		{
			m_gameObject.Message(in_methodName, null);
		}

		internal virtual Component CloneFor(GameObject in_gameObject)
		{
			Component clone = (Component)MemberwiseClone();
			clone.m_gameObject = in_gameObject;
			return clone;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_started;

		/// <summary>
		/// Runs to its first yield at once; the rest runs frame by frame while this object lives.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator in_routine)
		{
			Coroutine coroutine = new Coroutine(this, in_routine);
			coroutine.Advance();
			Engine.s_coroutines.Add(coroutine);
			return coroutine;
		}

		internal override Component CloneFor(GameObject in_gameObject)
		{
			MonoBehaviour clone = (MonoBehaviour)base.CloneFor(in_gameObject);
			clone.m_started = false;
			return clone;
		}
	}

	public sealed class Coroutine
	{
		private readonly MonoBehaviour m_owner;
		private readonly IEnumerator m_routine;
		private Coroutine m_waitingFor;
		internal bool m_done;

		internal Coroutine(MonoBehaviour in_owner, IEnumerator in_routine)
		{
			m_owner = in_owner;
			m_routine = in_routine;
		}

		internal void Advance()
		{
			if (m_owner == null || !m_routine.MoveNext())
			{
				m_done = true;
				return;
			}
			m_waitingFor = m_routine.Current as Coroutine;
		}

		internal bool Waiting()
		{
			return m_waitingFor != null && !m_waitingFor.m_done;
		}
	}

	public enum SendMessageOptions
	{
		DontRequireReceiver
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type m_type;

		public RequireComponent(Type in_type)
		{
			m_type = in_type;
		}
	}

	public sealed class ExecuteInEditMode : Attribute
	{
	}

	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string in_tooltip)
		{
		}
	}
}
