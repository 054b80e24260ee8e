/*
 * Maps the four cardinal directions to Unity's unit 2D vectors, returning zero for any other
 * value.
 */
using UnityEngine;

public static class VectorUtils
{
	public enum CardinalDirection
	{
		LEFT = 0,
		RIGHT,
		UP,
		DOWN
	}

	public static Vector2 GetVectorForCardinalDirection( CardinalDirection in_direction )
	{
		switch( in_direction )
		{
			case CardinalDirection.LEFT:	return Vector2.left;
			case CardinalDirection.RIGHT:	return Vector2.right;
			case CardinalDirection.UP:		return Vector2.up;
			case CardinalDirection.DOWN:	return Vector2.down;
		}

		// Reached only for values outside the enum, such as (CardinalDirection)4.
		return Vector2.zero;
	}
}
