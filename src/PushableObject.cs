/*
 * Moves when a Pusher hits it with hard light, along the given normal scaled by m_pushSpeed and
 * frame time.
 */
using UnityEngine;

public class PushableObject : MonoBehaviour, IHardLightResponder 
{
	public float m_pushSpeed = .01f;

	public void OnCollision(GameObject in_object, Vector3 in_normal) 
	{
		if (in_object.GetComponent<Pusher>() != null)
		{
			transform.position += in_normal * m_pushSpeed * Time.deltaTime;
		}
	}
}
