// Stand-in for the Unity engine, written for this project's scripts: assets and components that
// keep plain state for a reader to check (a sound played, a mesh, a collider switched, a
// collision). No sound output, rendering or physics.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public enum AudioRolloffMode
    {
        Custom
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool playOnAwake = true;
        public AudioRolloffMode rolloffMode;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public class Mesh : Object
    {
        Vector3[] meshNormals = new Vector3[0];
        readonly System.Collections.Generic.List<int[]> submeshes = new System.Collections.Generic.List<int[]>();

        /// <summary>A copy, as Unity hands out.</summary>
        public Vector3[] normals
        {
            get { return (Vector3[])meshNormals.Clone(); }
            set { meshNormals = (Vector3[])value.Clone(); }
        }

        public int subMeshCount
        {
            get { return submeshes.Count; }
        }

        public int[] GetTriangles(int submesh)
        {
            return (int[])submeshes[submesh].Clone();
        }

        /// <summary>Sets one submesh's triangles, adding submeshes up to it.</summary>
        public void SetTriangles(int[] triangles, int submesh)
        {
            while (submeshes.Count <= submesh)
            {
                submeshes.Add(new int[0]);
            }
            submeshes[submesh] = (int[])triangles.Clone();
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class MeshCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 centerOfMass;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }
}
