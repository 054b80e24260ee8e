using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Dictionary utility functions
/// </summary>
public static class DictionaryUtils
{
	///<summary>
	/// Simply allows easier combining of key/value adding and updating
	/// </summary>
	public static void AddOrUpdate< TKey, TValue >( this Dictionary< TKey, TValue > in_dict, TKey in_key, TValue in_value )
	{
		if( in_dict.ContainsKey( in_key ) )
		{
			in_dict[ in_key ] = in_value;
			return;
		}

		// This is only reached when the key is absent, so Add cannot throw for a duplicate.
		in_dict.Add( in_key, in_value );
	}

	///<summary>
	/// Simplifies getting a value from the dictionary with a value if it didnt exist
	/// </summary>
	public static TValue GetValueOrDefault< TKey, TValue >( this Dictionary< TKey, TValue > in_dict, TKey in_key, TValue in_default )
	{
		TValue outValue;

		if( in_dict.TryGetValue( in_key, out outValue ) )
			return outValue;

		return in_default;
	}

	/// <summary>
	/// This sequence never ends, so callers must limit it. The values are copied on the first read,
	/// and later dictionary changes are not seen. An empty dictionary throws on the first read.
	/// </summary>
	public static IEnumerable< TValue > GetRandomValues< TKey, TValue >( IDictionary< TKey, TValue> in_dict )
	{
		System.Random rand = new System.Random();
		List< TValue > values = Enumerable.ToList( in_dict.Values );
		int size = in_dict.Count;

		while( true )
		{
			yield return values[ rand.Next( size ) ];
		}
	}
}
