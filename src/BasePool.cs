using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fixed set of pre-instantiated objects handed out and taken back; subclasses decide what to do
/// when none are free.
/// </summary>
public abstract class BasePool : MonoBehaviour
{
	//Semi-arbitrarely chosen name for a method to call when spawned (not a part of Unity Engine)
	private const string k_poolStartMethod = "OnPoolStart";
	private const string k_poolReleaseMethod = "OnPoolRelease";

	/// <summary>
	/// Inactive items are parked here, off the visible area.
	/// </summary>
	private readonly Vector3 m_idlePosition = new Vector3(100.0f, 0.0f, 0.0f);

	private GameObject[] m_prefabs = new GameObject[0];

	protected List<PooledGameObject> m_pool = new List<PooledGameObject>();
	protected Stack<PooledGameObject> m_freeObjects = new Stack<PooledGameObject>();
	protected Queue<PooledGameObject> m_usedObjects = new Queue<PooledGameObject>();

	protected BasePool()
	{

	}

	void OnDestroy()
	{
		for (int i = 0; i < m_pool.Count; i++)
		{
			if (m_pool[i] != null)
			{
				Destroy(m_pool[i].gameObject);
			}
		}
	}

	protected void CreatePool(int in_poolSize, GameObject[] in_prefabs)
	{
		m_prefabs = in_prefabs;

		m_pool = new List<PooledGameObject>(in_poolSize);
		m_freeObjects = new Stack<PooledGameObject>(in_poolSize);
		m_usedObjects = new Queue<PooledGameObject>(in_poolSize);
		// Loops to Capacity, which equals in_poolSize right after construction.
		for (int i = 0; i < m_pool.Capacity; i++)
		{
			//Instantiate each pooled item and put it in our asset pool
			PooledGameObject item = CreateItem(i);

			//Add the item to our pool data structures
			m_pool.Add(item);
			m_freeObjects.Push(item);
		}
	}

	/// <summary>
	/// Same as CreatePool but one instance per frame to spread instantiation cost; the pool is
	/// partly filled until it finishes.
	/// </summary>
	protected IEnumerator CreatePoolAsync( int in_poolSize, GameObject[] in_prefabs )
	{
		m_prefabs = in_prefabs;

		m_pool = new List<PooledGameObject>( in_poolSize );
		m_freeObjects = new Stack<PooledGameObject>( in_poolSize );
		m_usedObjects = new Queue<PooledGameObject>( in_poolSize );

		int itemIndex = 0;
		while( itemIndex < m_pool.Capacity )
		{
			//Instantiate each pooled item and put it in our asset pool
			PooledGameObject newItem = CreateItem( itemIndex );

			//Add the item to our pool data structures
			m_pool.Add( newItem );
			m_freeObjects.Push( newItem );

			yield return null;

			itemIndex++;
		}
	}

	protected PooledGameObject CreateItem(int in_index)
	{
		// Each item picks a random prefab, so in_prefabs must not be empty.
		GameObject gameObject = Instantiate(m_prefabs[Random.Range(0, m_prefabs.Length)]) as GameObject;
		PooledGameObject newItem = gameObject.GetComponent<PooledGameObject>();

		if (newItem == null)
		{
			newItem = gameObject.AddComponent<PooledGameObject>();
		}

		newItem.Init(this, in_index, m_idlePosition);

		return newItem;
	}

	/// <summary>
	/// Must move the returned item out of m_freeObjects and track it as used.
	/// </summary>
	protected abstract Maybe<PooledGameObject> FindFreeItem();

	//Just finds a free item, positions it and returns it. It is up to the caller
	//to call back to this to return it to the pool, or for the item to auto-return itself
	public Maybe<PooledGameObject> GetPooledObject(string in_name, Vector3 in_position, Vector3 in_rotation, Vector3 in_scale )
	{
		Maybe<PooledGameObject> item = FindFreeItem();
		if(item.HasValue())
		{
			PooledGameObject itemValue = item.GetValue();

			itemValue.gameObject.SetActive(true);
			itemValue.name = in_name;
			itemValue.transform.localScale = in_scale;
			itemValue.transform.eulerAngles = in_rotation;
			itemValue.transform.position = in_position;

			//Call a predefined function to indicate we've spawned
			itemValue.SendMessage(k_poolStartMethod, SendMessageOptions.DontRequireReceiver);
		}
		return item;
	}

	//Puts an item back in the pool ready for reuse
	public void ReturnToPool(PooledGameObject in_itemToReturn)
	{
		//Semi-arbitrarely chosen name for a method to call when despawned (not a part of Unity Engine)
		in_itemToReturn.SendMessage( k_poolReleaseMethod, SendMessageOptions.DontRequireReceiver );

		//Reset the asset properties
		in_itemToReturn.Reset(m_idlePosition);

		m_usedObjects = new Queue<PooledGameObject>(System.Linq.Enumerable.Where(m_usedObjects, item => item != in_itemToReturn));
		m_freeObjects.Push(in_itemToReturn);
	}
}
