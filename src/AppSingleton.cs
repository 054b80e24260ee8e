/*
 * Keeps one globally reachable instance of component T per T: the first Awake claims the static
 * slot, marks it to survive scene loads and calls OnAwake.
 */
using UnityEngine;

public class AppSingleton<T> : MonoBehaviour, ISingleton where T : Component
{
	private static T m_instance = null;

	public static T GetInstance()
	{
		return m_instance;
	}

	public void Awake()
	{
		T component = GetComponent<T>();
		if( m_instance == null )
		{
			m_instance = component;
			if( m_instance != null )
			{
				DontDestroyOnLoad( m_instance );
			}

			OnAwake();
		}
		else if( m_instance != component )
		{
			// Later copies lose only their T component, not their GameObject.
			Destroy(component);
		}
	}

	public void OnDestroy()
	{
		if( m_instance == GetComponent<T>() )
		{
			OnRelease();

			m_instance = null;
		}
	}

	public virtual void OnAwake()
	{

	}

	public virtual void OnRelease()
	{

	}
}
