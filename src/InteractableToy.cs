/*
 * Turns a character's interaction into one OnInteraction event: a collider with an
 * InteractableComponent entering the trigger gets Interaction subscribed to its
 * OnCharacterInteraction, and exiting removes it. The first interaction that finds a listener
 * raises the event and sets the button audio state.
 */
using UnityEngine;

public class InteractableToy : MonoBehaviour
{
	private bool interacted = false;

	public delegate void InteractEvent();
	public event InteractEvent OnInteraction;

	private void OnTriggerEnter(Collider in_collision)
	{
		if (in_collision.gameObject.GetComponent<InteractableComponent>() != null)
		{
			in_collision.gameObject.GetComponent<InteractableComponent>().OnCharacterInteraction += Interaction;
		}
	}

	private void OnTriggerExit(Collider in_collision)
	{
		if(in_collision.gameObject.GetComponent<InteractableComponent>() != null)
		{
			in_collision.gameObject.GetComponent<InteractableComponent>().OnCharacterInteraction -= Interaction;
		}
	}

	private void Interaction()
	{
		// With no listener yet, interacted stays false, so a later interaction can still fire.
		if (OnInteraction != null && !interacted)
		{
			interacted = true;
			OnInteraction();

			SceneSingleton<AudioController>.GetInstance().SetAudioState(AudioController.AudioState.BUTTON);
		}		
	}
}
