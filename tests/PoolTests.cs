/*
 * Exercises PoolsManager and its pools in a hand-built level. A Room with index 3 holds a Systems
 * object that carries a RoomIndexProbe and the manager. Four pools are configured from one Coin
 * prefab, each with its own size and full-pool policy. PoolProbe counts the OnPoolStart and
 * OnPoolRelease messages each copy receives, and the tests read these counts to see when a copy is
 * handed out or taken back. Take wraps GetPooledObject and turns an empty result into null.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Counts the messages a pool sends to its copies.
/// </summary>
public class PoolProbe : MonoBehaviour
{
	public int m_starts;
	public int m_releases;

	void OnPoolStart()
	{
		m_starts++;
	}

	void OnPoolRelease()
	{
		m_releases++;
	}
}

/// <summary>
/// Records the index that its room gave it.
/// </summary>
public class RoomIndexProbe : RoomSystem
{
	/// <summary>
	/// Stays -1 until the room calls RoomStart.
	/// </summary>
	public int m_startedWith = -1;

	public override void RoomStart()
	{
		m_startedWith = RoomIndex;
	}
}

public class PoolTests
{
	private GameObject m_coin;
	private PoolsManager m_manager;
	private RoomIndexProbe m_probe;

	public PoolTests()
	{
		Play.Load(in_level =>
		{
			GameObject room = new GameObject("Room");
			room.AddComponent<Room>().m_roomIndex = 3;
			GameObject systems = new GameObject("Systems");
			systems.transform.SetParent(room.transform);
			m_probe = systems.AddComponent<RoomIndexProbe>();
			m_manager = systems.AddComponent<PoolsManager>();
			m_coin = new GameObject("Coin");
			m_coin.AddComponent<PoolProbe>();
			// The initialisers are set inside the builder, so they are in place before the first
			// frame that Play.Load runs.
			m_manager.m_poolInitialisers = new[]
			{
				Initialiser("Recycled", 2, PoolsManagerPool.PoolPolicy.RECYCLE),
				Initialiser("Expanding", 8, PoolsManagerPool.PoolPolicy.EXPAND),
				Initialiser("Small", 2, PoolsManagerPool.PoolPolicy.EXPAND),
				Initialiser("Fixed", 1, PoolsManagerPool.PoolPolicy.NONE)
			};
		});
	}

	private PoolsManager.PoolInitialiser Initialiser(string in_name, int in_size, PoolsManagerPool.PoolPolicy in_policy)
	{
		return new PoolsManager.PoolInitialiser { m_name = in_name, m_size = in_size, m_poolPolicy = in_policy, m_population = new[] { m_coin } };
	}

	private PoolsManagerPool Pool(string in_name)
	{
		return m_manager.TryGetPool(in_name).GetValue();
	}

	private PooledGameObject Take(string in_pool)
	{
		return Pool(in_pool).GetPooledObject("Taken", Vector3.one, Vector3.zero, Vector3.one).GetValueOrDefault(null);
	}

	[Fact]
	public void TheRoomStartsItsSystemsAndEachPoolIsMadeFromTheShippedPrefab()
	{
		Assert.Equal(3, m_probe.m_startedWith);
		PoolsManagerPool pool = Pool("Expanding");
		Assert.Equal(m_manager.transform, pool.transform.parent);
		Assert.Equal(8, pool.transform.childCount);
		// GetComponentsInChildren skips inactive objects by default, so this passes only when no
		// parked copy is active.
		Assert.All(pool.GetComponentsInChildren<PooledGameObject>(), item => Assert.Fail("a parked copy is active"));
		Assert.False(m_manager.TryGetPool("Unknown").HasValue());
	}

	[Fact]
	public void AHandedOutCopyIsPlacedAndComesBackForReuse()
	{
		PooledGameObject item = Pool("Recycled").GetPooledObject("Spawned", new Vector3(1.0f, 2.0f, 3.0f), new Vector3(0.0f, 90.0f, 0.0f), Vector3.one * 2.0f).GetValue();
		Assert.True(item.gameObject.activeInHierarchy);
		Assert.Equal("Spawned", item.name);
		Play.Near(new Vector3(1.0f, 2.0f, 3.0f), item.transform.position);
		Assert.Equal(90.0f, item.transform.eulerAngles.y, 3);
		Assert.Equal(1, item.GetComponent<PoolProbe>().m_starts);

		item.ReturnToPool();
		Assert.Equal(1, item.GetComponent<PoolProbe>().m_releases);
		Assert.False(item.gameObject.activeSelf);
		Assert.Equal("Unused", item.name);
		Assert.Same(item, Take("Recycled"));
	}

	[Fact]
	public void WithNoneFreeEachPolicyRecyclesExpandsOrGivesNone()
	{
		PooledGameObject first = Take("Recycled");
		PooledGameObject second = Take("Recycled");
		// With both copies out, the Recycled pool hands back the first one again and sends it one
		// release message before doing so.
		Assert.Same(first, Take("Recycled"));
		Assert.Equal(1, first.GetComponent<PoolProbe>().m_releases);
		second.ReturnToPool();
		Assert.Same(second, Take("Recycled"));
		Assert.Same(first, Take("Recycled"));

		PooledGameObject[] taken = Enumerable.Range(0, 9).Select(i => Take("Expanding")).ToArray();
		Assert.Equal(9, taken.Distinct().Count());
		// Nine takes from a pool of eight give nine distinct copies and leave ten children, so the
		// single overflow grew the pool by two.
		Assert.Equal(10, Pool("Expanding").transform.childCount);
		// A pool of two under EXPAND still yields three distinct, non-null copies.
		Assert.Equal(3, Enumerable.Range(0, 3).Select(i => Take("Small")).Distinct().Count(item => item != null));

		Assert.NotNull(Take("Fixed"));
		// The NONE pool of one has nothing left after one take, so it returns an empty result
		// instead of a copy.
		Assert.False(Pool("Fixed").GetPooledObject("Taken", Vector3.one, Vector3.zero, Vector3.one).HasValue());
	}

	[Fact]
	public void AnAsyncPoolFillsOneCopyAFrame()
	{
		PoolsManagerPool pool = new GameObject("Async").AddComponent<PoolsManagerPool>();
		// StartCoroutine runs the coroutine up to its first yield, so one copy exists at once. One
		// more is added each frame until the size of three is reached, and the count then stays at
		// three.
		pool.StartCoroutine(pool.RequestPoolCreationAsync(PoolsManagerPool.PoolPolicy.NONE, 3, new[] { m_coin }));
		Assert.Equal(1, pool.transform.childCount);
		Play.Step(1);
		Assert.Equal(2, pool.transform.childCount);
		Play.Step(5);
		Assert.Equal(3, pool.transform.childCount);
	}
}
