/*
 * Links a pooled object back to its pool and puts it into an idle, inactive, unnamed state under
 * the pool's transform, both on Init and on each return.
 */
using UnityEngine;

public class PooledGameObject : MonoBehaviour
{
	private BasePool m_pool;
	private bool m_isLocked;

	private int m_initLayer = int.MinValue;

	public bool IsLocked
	{
		get { return m_isLocked; }
		set
		{
			m_isLocked = value;
		}
	}

	public void Init(BasePool in_pool, int in_index, Vector3 in_idlePosition)
	{
		m_pool = in_pool;
		// Recorded before Reset so that Reset can restore the object's original layer.
		m_initLayer = gameObject.layer;
		Reset( in_idlePosition );
	}

	public void ReturnToPool()
	{
		m_pool.ReturnToPool(this);
	}

	public void Reset(Vector3 in_resetPosition)
	{
		gameObject.transform.SetParent(m_pool.transform);
		gameObject.SetActive(false);
		name = "Unused";
		transform.position = in_resetPosition;
		transform.localScale = Vector3.one;
		transform.eulerAngles = Vector3.zero;
		gameObject.layer = m_initLayer;
	}
}
