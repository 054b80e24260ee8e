/*
 * Serializable copy of a Vector3's three floats, with implicit conversions both ways so it can
 * stand in for Vector3 in serialized fields.
 */
using UnityEngine;

[System.Serializable]
public class SerialVec3
{
	public float x;
	public float y;
	public float z;

	public SerialVec3( Vector3 in_other )
	{
		x = in_other.x;
		y = in_other.y;
		z = in_other.z;
	}

	public static implicit operator SerialVec3( Vector3 in_other )
	{
		return new SerialVec3( in_other );
	}

	public static implicit operator Vector3( SerialVec3 in_other )
	{
		return new Vector3( in_other.x, in_other.y, in_other.z );
	}
}
