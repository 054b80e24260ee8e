using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Helper methods for lists
/// </summary>
public static class ListUtils 
{
	///<summary>
	/// Gets a random item from the list
	/// </summary>
    public static TItem GetRandom< TItem >( List< TItem > in_list )
	{
		// The int max of Range is exclusive, so the index runs from 0 to Count-1. An empty list
		// throws.
		return in_list[ UnityEngine.Random.Range( 0, in_list.Count ) ];
	}

	///<summary>
	/// This is identical to GetRandom except it removes the item from the list too, so it can only be requested once
	/// </summary>
	public static TItem ExtractRandom<TItem>( List< TItem > in_list )
	{
		TItem item = in_list[ UnityEngine.Random.Range( 0, in_list.Count ) ];
		// Remove drops the first equal item, which with duplicates may be a different copy than
		// the one picked.
		in_list.Remove( item );
		return item;
	}
}
