/*
 * Raises OnCharacterInteraction on every physics step in which any collider stays inside this
 * object's trigger, whatever that collider is.
 */
using UnityEngine;

public class InteractableComponent : MonoBehaviour
{
	public delegate void CharacterInteractEvent();
	public event CharacterInteractEvent OnCharacterInteraction;

	private void Awake()
	{

	}

	private void Update()
	{

	}

	private void OnTriggerStay( Collider in_collision ) 
	{
		OnPlayerInteraction();
	}

	void OnPlayerInteraction()
	{
		if( OnCharacterInteraction != null )
		{
			OnCharacterInteraction();
		}
	}

	private void OnDestroy()
	{

	}
}
