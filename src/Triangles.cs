using System;
using UnityEngine;

[Serializable]
public class Triangles : MonoBehaviour {
	[NonSerialized]
	public static Mesh[] meshes;
	[NonSerialized]
	public static int currentTris;

	public static bool HasMeshes () {
		if (meshes == null) {
			return false;
		}
		for (int i = 0, m = meshes.Length; i < m; i++) {
			if (null == meshes[i]) {
				return false;
			}
		}
		return true;
	}

	public static void Cleanup () {
		if (meshes == null) {
			return;
		}
		for (int i = 0, m = meshes.Length; i < m; i++) {
			if (null != meshes[i]) {
				UnityEngine.Object.DestroyImmediate(meshes[i]);
				meshes[i] = null;
			}
		}
		meshes = null;
	}

	/// <summary>
	/// Returns the cached meshes when none is null and the point count (width times height) is
	/// unchanged. Otherwise it destroys the old meshes and builds a new set.
	/// </summary>
	public static Mesh[] GetMeshes (int totalWidth, int totalHeight) {
		if (HasMeshes() && currentTris == totalWidth * totalHeight) {
			return meshes;
		}
		Cleanup();
		// Each mesh holds at most 21666 triangles, which is 64998 vertices, under the 65535 vertex
		// limit of 16-bit indices.
		int trisPerMesh = 21666;
		int totalTris = totalWidth * totalHeight;
		currentTris = totalTris;
		// For a 200 by 200 grid there are 40000 points, giving 2 meshes. The second one holds
		// 18334 triangles.
		int count = Mathf.CeilToInt(1f * totalTris / (1f * trisPerMesh));
		meshes = new Mesh[count];
		int triCount = 0;
		int j = 0;
		for (triCount = 0; triCount < totalTris; triCount += trisPerMesh, j++) {
			int limit = Mathf.FloorToInt(Mathf.Clamp(totalTris - triCount, 0, trisPerMesh));
			meshes[j] = Triangles.GetMesh(limit, triCount, totalWidth, totalHeight);
		}
		return meshes;
	}

	/// <summary>
	/// Each point becomes one triangle whose three vertices share one position. Only the uv corners
	/// tell them apart, and uv2 carries the point's grid coordinate in 0 to 1.
	/// </summary>
	public static Mesh GetMesh (int triCount, int triOffset, int totalWidth, int totalHeight) {
		var m = new Mesh();
		// DontSave meshes are not unloaded automatically, so Cleanup must destroy them.
		m.hideFlags = HideFlags.DontSave;
		var vertices = new Vector3[triCount * 3];
		var uv = new Vector2[triCount * 3];
		var uv2 = new Vector2[triCount * 3];
		var triangles = new int[triCount * 3];
		var size = 0.0075f;
		for (var i = 0; i < triCount; i++) {
			var offset = i * 3;
			var tri = triOffset + i;
			// With totalWidth 4, tri 6 is column 2, row 1.
			var x = Mathf.Floor(tri % (float)totalWidth) / (float)totalWidth;
			var y = Mathf.Floor(tri / (float)totalWidth) / (float)totalHeight;
			var verCoord = new Vector3(x * 2f - 1f, y * 2f - 1, 1f);
			vertices[offset + 0] = verCoord;
			vertices[offset + 1] = verCoord;
			vertices[offset + 2] = verCoord;
			uv[offset + 0] = new Vector2(0, 0);
			uv[offset + 1] = new Vector2(1, 0);
			uv[offset + 2] = new Vector2(0, 1);
			uv2[offset + 0] = new Vector2(x, y);
			uv2[offset + 1] = new Vector2(x, y);
			uv2[offset + 2] = new Vector2(x, y);
			triangles[offset + 0] = offset + 0;
			triangles[offset + 1] = offset + 1;
			triangles[offset + 2] = offset + 2;
		}
		m.vertices = vertices;
		m.triangles = triangles;
		m.uv = uv;
		m.uv2 = uv2;
		return m;
	}
}
