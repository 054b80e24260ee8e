/*
 * Counts colliders with HumanMovingCharacterInput in the trigger and reports the game won when two
 * are inside.
 */
using UnityEngine;

public class Objective : MonoBehaviour
{
	private int m_numPlayers;

	private void OnTriggerEnter(Collider in_collider)
	{
		if(in_collider.gameObject.GetComponent<HumanMovingCharacterInput>() != null)
		{
			m_numPlayers++;
			// Equality means the report fires as the count reaches 2, and again each time it rises
			// back from 1.
			if(m_numPlayers == 2)
			{
				SceneSingleton<GameController>.GetInstance().ReportGameWon();
			}
		}
	}

	private void OnTriggerExit(Collider in_collider)
	{
		if(in_collider.gameObject.GetComponent<HumanMovingCharacterInput>() != null)
		{
			m_numPlayers--;
		}
	}
}
