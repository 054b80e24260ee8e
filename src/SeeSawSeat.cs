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
			// The last qualifying object to stay in the trigger is recorded, and it is never
			// cleared when that object leaves.
			m_seatedObject = in_collider.gameObject;
		}
	}

	public Maybe<GameObject> GetSeatedPayer()
	{
		return m_seatedObject.ToMaybe();
	} 
}
