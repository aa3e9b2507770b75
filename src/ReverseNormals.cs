using UnityEngine;

// Attribute that forces required component to game object where script is attached.
// This will also add MeshFilter to the game object. The order is first RequireComponent and next the name of the class.
[RequireComponent(typeof(MeshFilter))]
public class ReverseNormals : MonoBehaviour
{
    void Start()
    {
        MeshFilter filter = this.GetComponent(typeof(MeshFilter)) as MeshFilter;

        if (filter != null)
        {
            // MeshFilter.mesh gives this object its own mesh instance, so the shared asset is left
            // unchanged.
            Mesh mesh = filter.mesh;

            Vector3[] normals = mesh.normals;

            // Reverse every normal.
            for (int i = 0; i < normals.Length; i++)
            {
                // Flipping normals only changes lighting. Winding is also reversed below so the
                // other side of each face gets drawn.
                normals[i] = -normals[i];
            }

            // Put normals back into the normal vector.
            // Note that the length of normals should be equal to length of the vertices.
            mesh.normals = normals;

            // Index list of vertices that have to be renderered. 
            // Make sure that the submeshes are ordered the opposite of the generated mesh.
            for (int i = 0; i < mesh.subMeshCount; i++)
            {
                int[] triangles = mesh.GetTriangles(i);

                // Reverse every triangle in index vertex list.
                for (int j = 0; j < triangles.Length; j += 3)
                {
                    // Swapping the first two indices reverses the winding, e.g. (a, b, c) becomes
                    // (b, a, c).
                    int temp = triangles[j + 0];
                    triangles[j + 0] = triangles[j + 1];
                    triangles[j + 1] = temp;
                }

                mesh.SetTriangles(triangles, i);
            }
        }
    }
}
