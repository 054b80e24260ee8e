using UnityEngine;

/// <summary>
/// Hands the player's axes to the character's controller while active; GameController activates one
/// character at a time.
/// </summary>
[RequireComponent(typeof(MovingCharacterController))]
public class HumanMovingCharacterInput : MonoBehaviour
{
	private MovingCharacterController m_controller;
	private bool m_isActive;

	void Awake()
	{
		m_controller = GetComponent<MovingCharacterController>();
	}

	void Update()
	{
		if (m_isActive)
		{
			m_controller.Move(new Vector3(Input.GetAxis("Horizontal"), 0.0f, Input.GetAxis("Vertical")));
		}
	}

	public bool IsActive()
	{
		return m_isActive;
	}

	public void Activate()
	{
		m_isActive = true;
	}

	/// <summary>
	/// The character stops where it is.
	/// </summary>
	public void Deactivate()
	{
		m_isActive = false;
		m_controller.Move(Vector3.zero);
	}
}
