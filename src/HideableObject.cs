/*
 * Hides its game object on the first reaction to the linked InteractableToy, then runs the base
 * reaction.
 */
using UnityEngine;

public class HideableObject : ReactableToy 
{
	public override void Awake() 
	{
		base.Awake();
	}

	protected override void Reaction()
	{
		if (!activated)
		{
			gameObject.SetActive(false);
			base.Reaction();
		}
	}
}
