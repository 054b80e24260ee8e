using UnityEngine;

/// <summary>
/// Utility class for working with untiy colliders
/// </summary>
public static class ColliderUtils
{
	///<summary>
	/// Gets the bounds for a collider, even if it is currently disabled
	/// </summary>
	public static Bounds GetBounds( this Collider in_collider )
	{
		// temporarily enabling the collider seems to be the only way to accurately get the bounds of a disabled collider
		bool current = in_collider.enabled;
		in_collider.enabled = true;
		Bounds bounds = in_collider.bounds;
		// The caller's enabled state is restored, so reading the bounds leaves no lasting change.
		in_collider.enabled = current;
		return bounds;
	}
}
