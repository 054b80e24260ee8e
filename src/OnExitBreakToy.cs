/*
 * Breaks when a BreakComponent collider stops touching it, using exitForce (downward by default)
 * as the break impulse set in Awake.
 */
using UnityEngine;

public class OnExitBreakToy : BreakableToy 
{
	public Vector3 exitForce = Vector3.down;

	protected override void Awake()
	{
		base.Awake();
		forceToApply = exitForce;
	}

	void OnCollisionExit(Collision in_collision)
	{
		if(in_collision.gameObject.GetComponent<BreakComponent>() != null)
		{
			ApplyBreakForce();
		}
	}
}
