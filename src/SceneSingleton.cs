/*
 * First-Awake-wins singleton per component type without surviving scene loads; the slot is cleared
 * and OnRelease called only when the owning instance is destroyed.
 */
using UnityEngine;

public class SceneSingleton<T> : MonoBehaviour, ISingleton where T : Component
{
	private static T m_instance = null;

	public static T GetInstance()
	{
		return m_instance;
	}

	public void Awake()
	{
		T component = GetComponent<T>();
		if (m_instance == null)
		{
			m_instance = component;

			OnAwake();
		}
		else if (m_instance != component)
		{
			Destroy(component);
		}
	}

	public virtual void OnAwake()
	{

	}

	public void OnDestroy()
	{
		if (m_instance == GetComponent<T>())
		{
			OnRelease();

			m_instance = null;
		}
	}

	public virtual void OnRelease()
	{

	}
}
