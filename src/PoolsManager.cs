/*
 * Creates named object pools when its room starts: for each inspector entry it instantiates an
 * empty pool prefab from Resources, names it, fills it with RequestPoolCreation and files it under
 * that name for lookup.
 */
using System.Collections.Generic;
using UnityEngine;


public class PoolsManager : RoomSystem
{
	[System.Serializable]
	public class PoolInitialiser
	{
		[Tooltip("What goes into this pool?")]
		public GameObject[] m_population;

		[Tooltip("How many items are in the pool?")]
		public int m_size;

		[Tooltip("What is the the pool named?")]
		public string m_name;

		[Tooltip("What is the pool policy")]
		public PoolsManagerPool.PoolPolicy m_poolPolicy;
	}

	private const string k_emptyPoolPrefabName = "Pools/EmptyPool";

	[Tooltip("What pools do I make on initialisation?")]
	public PoolInitialiser[] m_poolInitialisers = null;

	private Dictionary<string, PoolsManagerPool> m_objectPools = null;

	/// <summary>
	/// TryGetPool reads this dictionary, so RoomStart has to run before any lookup.
	/// </summary>
	public override void RoomStart()
	{
		m_objectPools = new Dictionary<string, PoolsManagerPool>();

		PopulatePoolsDictionary();
	}

	private void PopulatePoolsDictionary()
	{
		m_objectPools.Clear();

		Object emptyPool = Resources.Load( k_emptyPoolPrefabName );

		for( int i = 0; i < m_poolInitialisers.Length; i++ )
		{
			PoolInitialiser currentInitialiser = m_poolInitialisers[i];

			GameObject newPool = Instantiate( emptyPool ) as GameObject;
			newPool.transform.SetParent( transform );
			newPool.name = currentInitialiser.m_name;
			var objectPool = newPool.GetComponent<PoolsManagerPool>();

			objectPool.RequestPoolCreation( currentInitialiser.m_poolPolicy, currentInitialiser.m_size, currentInitialiser.m_population );
			// Dictionary.Add throws on a repeated key, so each initialiser needs a distinct name.
			m_objectPools.Add( currentInitialiser.m_name, objectPool );
		}
	}

	/// <summary>
	/// A missing key leaves the out value null, which becomes None.
	/// </summary>
	public Maybe<PoolsManagerPool> TryGetPool( string in_key )
	{
		PoolsManagerPool pool = null;
		m_objectPools.TryGetValue( in_key, out pool );
		if( pool != null )
		{
			return Maybe<PoolsManagerPool>.Some( pool );
		}
		else
		{
			return Maybe<PoolsManagerPool>.None();
		}
	}
}
