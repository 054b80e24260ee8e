/*
 * Breaks nearby toys once a character with a BreakComponent interacts while inside this trigger:
 * entering subscribes Interaction to that component's OnCharacterInteraction and leaving
 * unsubscribes it. The first interaction explodes every BreakableToy whose collider overlaps a
 * sphere of radius around the wall, with power as the impulse, then sets the explosion audio
 * state.
 */
using UnityEngine;

public class BreakableWall : MonoBehaviour
{
	public float radius = 10.0f;
	public float power = 200.0f;

	private bool interacted = false;

	private void OnTriggerEnter(Collider in_collision)
	{
		if (in_collision.gameObject.GetComponent<BreakComponent>() != null)
		{
			in_collision.gameObject.GetComponent<BreakComponent>().OnCharacterInteraction += Interaction;
		}
	}

	private void OnTriggerExit(Collider in_collision)
	{
		if(in_collision.gameObject.GetComponent<BreakComponent>() != null)
		{
			in_collision.gameObject.GetComponent<BreakComponent>().OnCharacterInteraction -= Interaction;
		}
	}

	private void Interaction()
	{
		// Prevent breakable wall double interactions.
		if (!interacted)
		{
			// Set before exploding, so later events from any still-subscribed component do
			// nothing.
			interacted = true;
			Vector3 explosionPos = transform.position;
			Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
			foreach (Collider hit in colliders)
			{				
				BreakableToy breakableComponent = hit.GetComponent<BreakableToy>();
				if(breakableComponent!=null)
					breakableComponent.Explode(power, explosionPos, radius);
			}
			SceneSingleton<AudioController>.GetInstance().SetAudioState(AudioController.AudioState.EXPLOSION);
		}		
	}
}
