using System;
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Extra math functions that are missing from Math.Round and Unity
/// </summary>
public static class MathUtils
{
	///<summary>
	/// This allows you to round to set number of digits after the decimal place
	/// </summary>
	public static float Round( float in_value, int in_digits )
	{
		// For example, Round(3.14159, 2) scales to 314.159, rounds to 314 and gives 3.14. Exact
		// halves go to the even integer.
		float mul = Mathf.Pow( 10.0f, in_digits);
		float result = Mathf.Round (in_value * mul) / mul;	
		return result;
	}

	///<summary>
	/// Extension method for an array that checks if an index is within its range
	/// </summary>
	public static bool IndexWithinRange( this Array in_array, int in_index )
	{
		return in_index >=0 && in_index < in_array.Length;
	}

	///<summary>
	/// Extension method for a list that checks if an index is within its range
	/// </summary>
	public static bool IndexWithinRange( this IList in_list, int in_index )
	{
		return in_index >= 0 && in_index < in_list.Count;
	}

	///<summary>
	/// This function allows you to get a random amount of items from an array but wievhted so you can assign a value based on the item and have them more likely
	/// or less likely to be chosen 
	/// This function is a bit limited on how it works but its a handy system to get random items with a higher chance for some items than others
	/// </summary>
	public static T[] GetWeightedRandomItemsFromArray< T >( T[] in_array, int in_amount, Func< T, int, float > in_getWeight )
	{
		// generate a list of random indexes and simply pickup the items at those indexes
		int[] indices = GetWeightedRandomIndicesFromArray( in_array, in_amount, in_getWeight );

		// Picks are drawn without replacement, so in_amount is expected to be at most the array
		// length.
		T[] newArray = new T[ in_amount ];
		for( int i = 0; i < in_amount; ++i )
		{
			newArray[ i ] = in_array[ indices[ i ] ];
		}

		return newArray;
	}

	///<summary>
	/// This function allows you to get a random amount of indices from an array but wievhted so you can assign a value based on the item and have them more likely
	/// or less likely to be chosen 
	/// This function is a bit limited on how it works but its a handy system to get random items with a higher chance for some items than others
	/// </summary>
	public static int[] GetWeightedRandomIndicesFromArray< T >( T[] in_array, int in_amount, Func< T, int, float > in_getWeight )
	{
		// calculate the total weight from all items in the array
		float totalWeight = 0f;
		// Weights are read here and again while picking. in_getWeight must return the same value
		// for a given item and index every time.
		for( int i = 0; i < in_array.Length; ++i )
			totalWeight += in_getWeight( in_array[ i ], i );

		int[] chosenIndexes = new int[ in_amount ];
		for( int chosenIndex = 0; chosenIndex < in_amount; ++chosenIndex )
		{
			// A float Range includes both ends, so the draw can equal totalWeight.
			float randomValue = UnityEngine.Random.Range( 0, totalWeight );

			// cycle through arrya until we choose random item
			for( int i = 0; i < in_array.Length; ++i )
			{
				bool hasBeenChosen = false;
				// Chosen indices are skipped and their weight is already taken off the total, so
				// the draw only covers unchosen items.
				for( int j = 0; j < chosenIndex; ++j )
				{
					if( i == chosenIndexes[ j ] )
					{
						hasBeenChosen = true;
						break;
					}
				}

				if( hasBeenChosen )
					continue;

				randomValue -= in_getWeight( in_array[ i ], i );
	
				// For example, with weights 1, 3, 6 (total 10) and a draw of 2.5: 2.5-1 is 1.5,
				// then 1.5-3 is -1.5, so index 1 is picked and the total drops to 7. A draw of
				// exactly 0 picks the first unchosen item even if its weight is 0.
				if( randomValue <= 0 )
				{
					chosenIndexes[ chosenIndex ] = i;

					// make sure the weight is taken from the array so it cant be chosen twice, we need to change that because we just picked from it so it shouldnt be used next time
					totalWeight -= in_getWeight( in_array[ i ], i );
					break;
				}
			}
		}

		return chosenIndexes;
	}

	/*
	Whacky function for finding an intersection between two lines e.g:
	Vec1 = x, y, z, Vec1-2 is line 1, Vec3-4 is line 2
	1----2 is a line
	
	|    Vec2-x
	|   /
	|  /             Vec3----4
	| /             /
	|/             x Vec4
	+
	|\
	| \
	|  \
	|   x Vec1
	Colinear function defines when the 2 lines are perfectly colinear - 1st test checks the line segment are in the same direction, although they may not line up
	*/
	public static bool LineLineIntersection( Vector3 in_lineVec1, Vector3 in_linePoint1, Vector3 in_lineVec2, Vector3 in_linePoint2, out Vector3 out_intersection )
	{
		// This is an absolute threshold on a triple product, so its strictness depends on the
		// lengths of the input vectors.
		float colinear = 0.1f;
		out_intersection = Vector3.zero;
		
		Vector3 lineVec3 = in_linePoint2 - in_linePoint1;
		
		Vector3 crossVec1and2 = Vector3.Cross(in_lineVec1, in_lineVec2);
		Vector3 crossVec3and2 = Vector3.Cross(lineVec3, in_lineVec2);
		
		// The scalar triple product is zero when both directions and the offset lie in one plane.
		float planarFactor = Vector3.Dot(lineVec3, crossVec1and2);
		
		// we have to assume that the line is not planar
	    if ( ( planarFactor >= colinear ) || ( planarFactor <= -colinear ) )
	    {
	        return false;
	    }
		
		// this just figures out if the lines interesect within their lengths
	    float s = Vector3.Dot(crossVec3and2, crossVec1and2) / crossVec1and2.sqrMagnitude;
	    // s counts lengths of in_lineVec1 from in_linePoint1, so 0 is the point and 1 is the point
	    // plus the vector. Only this line's range is checked. Parallel directions give a zero
	    // cross product and a NaN s, which fails both tests and returns false.
	    if ( ( s >= 0.0f ) && ( s <= 1.0f ) )
	    {
			// find the exact position
	        out_intersection = in_linePoint1 + ( in_lineVec1 * s );
	        return true;
	    }
	    else
	    {
	        return false;
	    }
	}

	///<summary>
	/// This function does the same thing as Vector3 lerp but un clamps the time so that time can be > 1 ( it can perform the same calculation but extend
	/// beyond the 'to' position
	/// </summary>
	public static Vector3 UnclampedVectorLerp ( Vector3 in_from, Vector3 in_to, float in_time)
	{
		// For example, t = 2 from (0,0,0) to (1,0,0) gives (2,0,0). A negative t lands behind
		// in_from.
		return new Vector3( in_from.x + (in_to.x - in_from.x) * in_time,
		                    in_from.y + (in_to.y - in_from.y) * in_time,
		                    in_from.z + (in_to.z - in_from.z) * in_time);
	}

	/// <summary>
	/// Gets the median value from a set of floats
	/// </summary>
	public static float Median( float[] in_vals )
	{
		// A sorted copy is used, so the order of the input array is unchanged.
		List< float > ordered = Enumerable.ToList( in_vals.OrderBy( x => x ) );
		// midIndex is whole for odd counts and ends in .5 for even counts. With 5 items both reads
		// use index 2; with 4 items the result is the average of indices 1 and 2. An empty array
		// throws.
		float midIndex = ( ordered.Count - 1 ) / 2f;
		return ( ordered [ ( int )midIndex ] + ordered [ ( int )( midIndex + 0.5f ) ] ) / 2f;
	}
}
