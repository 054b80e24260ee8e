using UnityEngine;

/// <summary>
/// Starts the RoomSystems below it, giving each this room's index.
/// </summary>
public class Room : MonoBehaviour
{
	public int m_roomIndex;

	void Start()
	{
		foreach (RoomSystem roomSystem in GetComponentsInChildren<RoomSystem>())
		{
			roomSystem.RoomIndex = m_roomIndex;
			roomSystem.RoomStart();
		}
	}
}
