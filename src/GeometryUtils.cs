using UnityEngine;

/// <summary>
/// Set of functions for generating procedural geometry, so we can simply desribe the shape using verts and tris
/// </summary>
public static class GeometryUtils
{
	///<summary>
	/// Calculates the vertex and triangle info for a prism mesh
	/// </summary>
	private static void CalculatePrismMeshData( float in_prismWidth, float in_prismLength, float in_prismHeight, out Vector3[] out_vertexes, out int[] out_triangles )
	{
		// The 6 vertices form a triangle at each end of the height. The 8 triangles are the top,
		// the bottom, and two for each of the three rectangular sides.
		int numberOfVertexes = 6;
		int numberOfTriangles = 8;

		out_vertexes = new Vector3[ numberOfVertexes ];
		// Three indices per triangle gives 24 entries.
		out_triangles = new int[ numberOfTriangles * 3 ];

		// The prism is centred on the origin before the pivot is added. For example, width 2 puts
		// the base corners at x = ±1.
		float halfWidth = in_prismWidth *0.5f;
		float halfLength = in_prismLength * 0.5f;
		float halfHeight = in_prismHeight * 0.5f;

		// set verts for the bottom and top triangles
		out_vertexes[ 0 ] = new Vector3( 0f, -halfHeight, -halfLength );
		// The apex sits at -z and the base edge at +z. Width is the base edge and length is the
		// apex-to-base distance.
		out_vertexes[ 1 ] = new Vector3( halfWidth, -halfHeight, halfLength );
		out_vertexes[ 2 ] = new Vector3( -halfWidth, -halfHeight, halfLength );
		// The top vertices repeat 0-2 with +halfHeight, so vertex i+3 sits directly above vertex
		// i.
		out_vertexes[ 3 ] = new Vector3( 0f, halfHeight, -halfLength );
		out_vertexes[ 4 ] = new Vector3( halfWidth, halfHeight, halfLength );
		out_vertexes[ 5 ] = new Vector3( -halfWidth, halfHeight, halfLength );

		// map up the triangle indexes that describe the mesh faces
		// bottom
		out_triangles[ 0 ] = 0;
		// The index order sets the winding, which decides the facing for culling and normals.
		// Swapping two indices of a triangle flips that face.
		out_triangles[ 1 ] = 1;
		out_triangles[ 2 ] = 2;

		// left side
		out_triangles[ 3 ] = 0;
		out_triangles[ 4 ] = 4;
		out_triangles[ 5 ] = 1;

		out_triangles[ 6 ] = 0;
		out_triangles[ 7 ] = 3;
		out_triangles[ 8 ] = 4;

		// right side
		out_triangles[ 9 ] = 2;
		out_triangles[ 10 ] = 3;
		out_triangles[ 11 ] = 0;

		out_triangles[ 12 ] = 2;
		out_triangles[ 13 ] = 5;
		out_triangles[ 14 ] = 3;

		// rear
		out_triangles[ 15 ] = 1;
		out_triangles[ 16 ] = 5;
		out_triangles[ 17 ] = 2;

		out_triangles[ 18 ] = 1;
		out_triangles[ 19 ] = 4;
		out_triangles[ 20 ] = 5;

		// top
		out_triangles[ 21 ] = 3;
		out_triangles[ 22 ] = 5;
		out_triangles[ 23 ] = 4;
	}

	///<summary>
	/// Takes a set of verts and triangles and generates a mesh - it applies a mesh pivot to the verts so it can generate correctly above the pivot of the object
	/// Also adds a bunch of dummy uvs
	/// </summary>
	public static Mesh GenerateProceduralMesh( Vector3[] in_vertexes, int[] in_triangles, Vector3 in_pivot )
	{
		Mesh newMesh = new Mesh();
		newMesh.Clear();

		// add some dummy uv's (probbaly not needed)
		Vector2[] uvs = new Vector2[ in_vertexes.Length ];
		for( int i = 0; i < uvs.Length; ++i )   
			uvs[ i ] = Vector2.zero;

		// apply the mesh pivot
		for( int i = 0; i < in_vertexes.Length; ++i )
			in_vertexes[ i ] += in_pivot;

		// The caller's array has been offset in place, so passing the same array again adds the
		// pivot twice.
		newMesh.vertices = in_vertexes;
		newMesh.uv = uvs;
		// Triangles are set after vertices so every index refers to an existing vertex. Unity
		// rejects out-of-range indices.
		newMesh.triangles = in_triangles;

		// this should be cheap to do for these simple meshs
		newMesh.RecalculateNormals();
		// The 6 vertices are shared between faces, so the normals above are averaged and the edges
		// shade smoothly rather than flat.
		newMesh.RecalculateBounds();
		newMesh.Optimize();

		return newMesh;
	}

	///<summary>
	/// This generates a simple prism for you with set dimensions
	/// </summary>
	public static Mesh GeneratePrismMesh( float in_prismWidth, float in_prismLength, float in_prismHeight, Vector3 in_pivot = new Vector3() )
	{
		Vector3[] verts = null;
		int[] indices = null;
		// The default pivot is zero, which leaves the prism centred on the origin.
		CalculatePrismMeshData( in_prismWidth, in_prismLength, in_prismHeight, out verts, out indices );
		return GenerateProceduralMesh( verts, indices, in_pivot );
	}
}
