using UnityEngine;

/// <summary>
/// Walks its character through the HardLightObject; while air-stunned it ignores Move until it lands.
/// </summary>
[RequireComponent(typeof(HardLightObject))]
public class MovingCharacterController : MonoBehaviour
{
	public Vector3 m_cameraOffset = new Vector3(0.0f, 5.0f, -8.0f);
	public float m_walkSpeed = 5.0f;

	private HardLightObject m_hardLightObject;
	private bool m_airStunned;

	void Awake()
	{
		m_hardLightObject = GetComponent<HardLightObject>();
	}

	/// <summary>
	/// Sets the horizontal velocity from in_direction; the vertical velocity is kept.
	/// </summary>
	public void Move(Vector3 in_direction)
	{
		if (m_airStunned)
		{
			return;
		}
		Vector3 velocity = in_direction * m_walkSpeed;
		velocity.y = m_hardLightObject.GetVelocity().y;
		m_hardLightObject.SetVelocity(velocity);
	}

	public void SetAirStunned()
	{
		m_airStunned = true;
	}

	/// <summary>
	/// Landing ends the stun, and the character stands where it lands.
	/// </summary>
	void OnCollisionEnter(Collision in_collision)
	{
		if (m_airStunned)
		{
			m_airStunned = false;
			Move(Vector3.zero);
		}
	}
}
