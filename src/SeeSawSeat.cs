using Misfits;
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class SeeSawSeat : MonoBehaviour
{
	private GameObject m_seatedObject;
	
	void OnTriggerStay(Collider in_collider)
	{
		if (in_collider.gameObject.GetComponent<SeeSawLaunchable>() != null) 
		{
			// The last qualifying object to stay in the trigger is recorded until it leaves.
			m_seatedObject = in_collider.gameObject;
		}
	}

	void OnTriggerExit(Collider in_collider)
	{
		if (in_collider.gameObject == m_seatedObject)
		{
			m_seatedObject = null;
		}
	}

	public Maybe<GameObject> GetSeatedPlayer()
	{
		return m_seatedObject.ToMaybe();
	} 
}
