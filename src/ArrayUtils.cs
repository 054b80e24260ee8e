using UnityEngine;

///<summary>
/// Helper functions for working with and manipulating arrays.
/// </summary>
public static class ArrayUtils
{
	///<summary>
	/// Increases the size of a given array and clones its contents (Any new indices will be set to the given default value)
	/// </summary>
    public static T[] CreateExpanded< T >( T[] in_array, int in_expandBy, T in_default ) where T : struct
    {
		// Existing items are copied unchanged. For example, length 3 expanded by 2 gives length 5
		// with indices 3 and 4 set to in_default.
		T[] newArr = new T[ in_array.Length + in_expandBy ];
		System.Array.Copy( in_array, newArr, in_array.Length );

		for( int i = in_array.Length; i < newArr.Length; ++i )
		{
			newArr[i] = in_default;
		}

		return newArr;
	}

	///<summary>
	/// Shrinks an array - removes items at the end of the array
	/// </summary>
	public static T[] Shrink< T >( T[] in_array, int in_shrinkBy ) where T : struct
	{
		// Clamped at zero, so shrinking by more than the length gives an empty array instead of a
		// negative size.
		int newLength = Mathf.Clamp( in_array.Length - in_shrinkBy, 0, int.MaxValue );

		T[] newArray = new T[ newLength ];
		System.Array.Copy( in_array, newArray, newLength );

		return newArray;
	}

	///<summary>
	/// Simply handles resizing the array to what is required
	/// </summary>
	public static T[] Resize< T >( T[] in_array, int in_newLength, T in_default ) where T : struct
	{
		// An equal length returns the same instance, not a copy. Any other length returns a new
		// array.
		if( in_newLength > in_array.Length )
			return CreateExpanded( in_array, in_newLength - in_array.Length, in_default );
		else if( in_newLength < in_array.Length )
			return Shrink( in_array, in_array.Length - in_newLength );
		else 
			return in_array;
	}

	///<summary>
	/// Shuffles an array completely randomly
	/// </summary>
	public static void Shuffle< T >( T[] in_array )
	{
		System.Random rng = new System.Random();
		int numItems = in_array.Length;

		for( int n = 0; n < numItems; ++n )
		{
			// k is drawn from n to numItems-1, since NextDouble is below 1. Each slot swaps with
			// itself or a later slot.
			int k = n + (int)( rng.NextDouble() * ( numItems - n ) );

			T val = in_array[ k ];
			in_array[ k ] = in_array[ n ];
			in_array[ n ] = val;
		}
	}
}
