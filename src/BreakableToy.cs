/*
 * Gives a rigidbody toy a one-shot break: ApplyBreakForce (for subclasses) or Explode pushes the
 * body with an impulse, raises OnBreakEvent and sets activated, after which Update counts
 * removalTimer down by frame time and destroys the object once it reaches zero.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class BreakableToy : MonoBehaviour 
{
	protected Rigidbody rigidBody;
	protected bool activated = false;
	protected Vector3 forceToApply = Vector3.up;
	public float removalTimer = 4.0f;

	public delegate void BreakEvent();
	public event BreakEvent OnBreakEvent;

	protected virtual void Awake()
	{
		rigidBody = GetComponent<Rigidbody>();
	}

	protected virtual void ApplyBreakForce()
	{
		rigidBody.AddForce(forceToApply, ForceMode.Impulse);
		if (OnBreakEvent != null)
		{
			OnBreakEvent();
		}
		activated = true;
	}

	public void Explode(float in_force, Vector3 in_position, float in_radius)
	{
		// The upwards modifier of 1 shifts the apparent explosion point so hit toys are also
		// lifted.
		rigidBody.AddExplosionForce(in_force, in_position, in_radius, 1, ForceMode.Impulse);
		if (OnBreakEvent != null)
		{
			OnBreakEvent();
		}
		activated = true;
	}

	// Update is called once per frame
	void Update () 
	{
		if(activated)
		{
			removalTimer -= Time.deltaTime;
			// With the default 4.0 at 60 fps, about 240 frames pass before Destroy.
			if(removalTimer <= 0.0f)
			{
				Destroy(gameObject);
			}
		}
	}
}
