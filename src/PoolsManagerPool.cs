using UnityEngine;
using System.Collections;

/// <summary>
/// Pool whose behaviour when empty is set by PoolPolicy.
/// </summary>
public class PoolsManagerPool : BasePool
{
	public enum PoolPolicy
	{
		RECYCLE	= 0,
		EXPAND	= 1,
		NONE	= 2
	}

	/// <summary>
	/// Growth factor for EXPAND; 8 items become floor(8 * 1.25) = 10. Sizes below 4 grow by one.
	/// </summary>
	private const float k_expandRatio = 1.25f;

	private PoolsManagerPool.PoolPolicy m_poolPolicy = PoolsManagerPool.PoolPolicy.NONE;

	public IEnumerator RequestPoolCreationAsync( PoolPolicy in_poolPolicy, int in_poolSize, GameObject[] in_prefabs )
	{
		m_poolPolicy = in_poolPolicy;
		yield return StartCoroutine( CreatePoolAsync( in_poolSize, in_prefabs ) );
	}

	public void RequestPoolCreation( PoolPolicy in_poolPolicy, int in_poolSize, GameObject[] in_prefabs )
	{
		m_poolPolicy = in_poolPolicy;
		CreatePool( in_poolSize, in_prefabs );
	}

	protected override Maybe<PooledGameObject> FindFreeItem()
	{
		// Policies only act when nothing is free.
		if( m_freeObjects.Count == 0 )
		{
			switch( m_poolPolicy )
			{
				case PoolsManagerPool.PoolPolicy.RECYCLE:
					//Grab a little used item
					PooledGameObject item = m_usedObjects.Dequeue();
					ReturnToPool( item );
					break;
				case PoolsManagerPool.PoolPolicy.EXPAND:
					//Expand the pool - if all items are in use and we need to expand
					m_pool.Capacity = Mathf.Max( m_pool.Capacity + 1, Mathf.FloorToInt( m_pool.Capacity * k_expandRatio ) );

					for( int i = m_pool.Count; i < m_pool.Capacity; i++ )
					{
						//Instantiate each pooled item and put it in our asset pool
						PooledGameObject newItem = CreateItem( i );

						//Add the item to our pool data structures
						m_pool.Add( newItem );
						m_freeObjects.Push( newItem );
					}
					LogUtils.WarningLog( GetType() + "::FindFreeItem: WARNING! " + name + " is expanding, the new size is " + m_pool.Capacity );
					break;
				case PoolsManagerPool.PoolPolicy.NONE:
					/* Nothing happens we just return no item */
					break;
			}
		}

		PooledGameObject freeItem = null;
		if( m_freeObjects.Count > 0 )
		{
			freeItem = m_freeObjects.Pop();
			m_usedObjects.Enqueue( freeItem );
		}

		// Null becomes None under the NONE policy or when expansion added nothing.
		return freeItem.ToMaybe();
	}

	public PoolPolicy GetPolicy()
	{
		return m_poolPolicy;
	}
}
