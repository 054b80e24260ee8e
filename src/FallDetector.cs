/*
 * Destroys its object once it drops below a fixed height, reporting a lost game first when the
 * object is the player.
 */
using UnityEngine;

public class FallDetector : MonoBehaviour
{
	#region constants
	private const float k_killHeight = -100.0f;
	#endregion
	#region members
	bool m_isPlayer;
	#endregion

	#region unityfunctions
	void Start()
	{
		// Player status is decided once, at Start.
		if (GetComponentInChildren<HumanMovingCharacterInput>() != null)
		{
			m_isPlayer = true;
		}
	}

	void Update()
	{
		if (transform.position.y < k_killHeight)
		{
			if (m_isPlayer)
			{
				GameController.GetInstance().ReportGameFailed();
			}
			Destroy(gameObject);
		}
	}
	#endregion
}
