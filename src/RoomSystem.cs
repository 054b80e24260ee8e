/*
 * Base for systems given a room index and a RoomStart hook.
 */
using UnityEngine;

public abstract class RoomSystem : MonoBehaviour
{
	private int m_roomIndex;

	public int RoomIndex
	{
		protected get { return m_roomIndex; }
		set { m_roomIndex = value; }
	}

	public virtual void RoomStart()
	{

	}
}
