using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// Utility class for owrking with serialization
/// </summary>
public static class SerializationUtils 
{
	///<summary>
	/// Writes a vector3 to a binary file using a SerialVec3
	/// </summary>
	public static void SerializeVector3( ref Vector3 in_vector, ref BinaryFormatter in_bf, ref FileStream in_fs )
	{
		// Each vector is written as a separate serialized object, so reads must follow the same
		// order and count as the writes.
		in_bf.Serialize( in_fs, (SerialVec3)in_vector );
	}

	///<summary>
	/// Reads a vector3 from a binary file
	/// </summary>
	public static Vector3 DeserializeVector3( ref BinaryFormatter in_bf, ref FileStream in_fs )
	{
		SerialVec3 vec = (SerialVec3)in_bf.Deserialize( in_fs );
		return vec;
	}

	///<summary>
	/// Same function as SerializeVector3 except it will write multiple to a file
	/// </summary>
	public static void SerializeVector3Array( ref Vector3[] in_array, int in_count, ref BinaryFormatter in_bf, ref FileStream in_fs )
	{
		// in_count may be less than the array length to write only the first items, but must not
		// be more. The count is not written, so the reader has to know it.
		for( int i = 0; i < in_count; ++i )
		{
			SerializeVector3( ref in_array[ i ], ref in_bf, ref in_fs );
		}
	}

	///<summary>
	/// Same function as DeserializeVector3 except it will read multiple from a file and return them as an array
	/// </summary>
	public static Vector3[] DeserializeVector3Array( int in_count, ref BinaryFormatter in_bf, ref FileStream in_fs )
	{
		// Exactly in_count objects are read. A count that differs from what was written misaligns
		// later reads or runs past the end of the stream.
		Vector3[] array = new Vector3[ in_count ];
		for( int i = 0; i < in_count; ++i )
		{
			array[ i ] = DeserializeVector3( ref in_bf, ref in_fs );
		}

		return array;
	}

	///<summary>
	/// Saves a Bounds structure to a binary file
	/// </summary>
	public static void SerializeBounds( ref Bounds in_bounds, ref BinaryFormatter in_bf, ref FileStream in_fs )
	{
		// write the bounds center and size individually using sertail vectors
		Vector3 center = in_bounds.center;
		Vector3 size = in_bounds.size;
		// The centre is written before the size, and DeserializeBounds reads them in that order.
		SerializeVector3(ref center, ref in_bf, ref in_fs );
		SerializeVector3(ref size, ref in_bf, ref in_fs );
	}

	public static Bounds DeserializeBounds( ref BinaryFormatter in_bf, ref FileStream in_fs )
	{
		// C# evaluates arguments left to right, so the first read is the centre and the second is
		// the size.
		return new Bounds( DeserializeVector3( ref in_bf, ref in_fs ), DeserializeVector3( ref in_bf, ref in_fs ) );	
	}
}
