/*
 * Contract for objects that react to a hard-light collision, given the other object and a normal.
 */
using UnityEngine;

public interface IHardLightResponder
{
	void OnCollision(GameObject in_object, Vector3 in_normal);
}
