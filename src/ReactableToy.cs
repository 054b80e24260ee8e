using UnityEngine;

/// <summary>
/// Reacts once to the InteractableToy it is linked to: Awake subscribes Reaction, which raises
/// OnReactionEvent and sets activated, and OnDestroy unsubscribes it.
/// </summary>
public class ReactableToy : MonoBehaviour
{
	public delegate void ReactionEvent();
	public event ReactionEvent OnReactionEvent;

	public InteractableToy interactableToy;

	protected bool activated = false;

	public virtual void Awake()
	{
		// interactableToy must be assigned before Awake, or this throws.
		interactableToy.OnInteraction += Reaction;
	}

	protected virtual void Reaction()
	{
		if(!activated)
		{
			if(OnReactionEvent != null)
			{
				OnReactionEvent();
			}
			activated = true;
		}
	}

	void OnDestroy()
	{
		if (interactableToy != null)
		{
			interactableToy.OnInteraction -= Reaction;
		}
	}
}
