using UnityEngine;

/// <summary>
/// Moves its object through the Rigidbody and reports each touch to the IHardLightResponders on the
/// object touched.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class HardLightObject : MonoBehaviour
{
	private Rigidbody m_rigidBody;

	void Awake()
	{
		m_rigidBody = GetComponent<Rigidbody>();
	}

	public Vector3 GetVelocity()
	{
		return m_rigidBody.velocity;
	}

	public void SetVelocity(Vector3 in_velocity)
	{
		m_rigidBody.velocity = in_velocity;
	}

	void OnCollisionEnter(Collision in_collision)
	{
		OnCollisionStay(in_collision);
	}

	void OnCollisionStay(Collision in_collision)
	{
		// The contact normal points toward this object, so its opposite points toward the other.
		Vector3 normal = -in_collision.contacts[0].normal;
		foreach (IHardLightResponder responder in in_collision.gameObject.GetComponents<IHardLightResponder>())
		{
			responder.OnCollision(gameObject, normal);
		}
	}
}
