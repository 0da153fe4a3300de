// Stand-in for the Unity engine's built-in components: Camera (a plain orthographic camera looking
// along +z), Physics raycasts against box colliders, Rigidbody, and the renderer parts, which only
// hold their data (nothing is drawn).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        internal const float PixelsPerUnit = 100f;
        internal const float ScreenWidth = 1920f;
        internal const float ScreenHeight = 1080f;

        /// <summary>
        /// The first camera tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(x => x.CompareTag("MainCamera"));

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var offset = position - transform.position;
            return new Vector3(offset.x * PixelsPerUnit + ScreenWidth / 2, offset.y * PixelsPerUnit + ScreenHeight / 2, offset.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3((position.x - ScreenWidth / 2) / PixelsPerUnit, (position.y - ScreenHeight / 2) / PixelsPerUnit, position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y)), Vector3.forward);
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// <summary>
        /// The nearest enabled box collider on an active object whose layer is in the mask.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            var hit = Object.FindObjectsOfType<BoxCollider>()
                .Where(x => x.enabled && (layerMask & (1 << x.gameObject.layer)) != 0)
                .Select(x => (collider: x, distance: x.Intersect(ray)))
                .Where(x => x.distance >= 0 && x.distance <= maxDistance)
                .OrderBy(x => x.distance)
                .FirstOrDefault();
            hitInfo = new RaycastHit { transform = hit.collider?.transform };
            return hit.collider is not null;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    /// <summary>
    /// An axis-aligned box of the given size around its transform's position.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal bool Overlaps(BoxCollider other)
        {
            var distance = position - other.position;
            return System.Math.Abs(distance.x) < (size.x + other.size.x) / 2
                && System.Math.Abs(distance.y) < (size.y + other.size.y) / 2
                && System.Math.Abs(distance.z) < (size.z + other.size.z) / 2;
        }

        /// <summary>
        /// The distance along the ray to where it enters the box, or -1 when it misses.
        /// </summary>
        internal float Intersect(Ray ray)
        {
            float near = float.MinValue, far = float.MaxValue;
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] center = { position.x, position.y, position.z };
            float[] half = { size.x / 2, size.y / 2, size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                float min = center[i] - half[i], max = center[i] + half[i];
                if (direction[i] == 0)
                {
                    if (origin[i] < min || origin[i] > max) return -1;
                    continue;
                }
                float t1 = (min - origin[i]) / direction[i], t2 = (max - origin[i]) / direction[i];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            return far >= near && near >= 0 ? near : -1;
        }

        private Vector3 position => transform.position;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Animator : Behaviour
    {
        internal readonly SortedDictionary<string, object> m_parameters = new SortedDictionary<string, object>();

        public void SetBool(string name, bool value) => m_parameters[name] = value;
        public void SetFloat(string name, float value) => m_parameters[name] = value;
        public bool GetBool(string name) => m_parameters.TryGetValue(name, out var value) && (bool)value;
        public float GetFloat(string name) => m_parameters.TryGetValue(name, out var value) ? (float)value : 0f;
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Mesh : Object
    {
        public int blendShapeCount { get; set; }
    }

    public class SkinnedMeshRenderer : Component
    {
        internal readonly SortedDictionary<int, float> m_blendShapeWeights = new SortedDictionary<int, float>();

        public Mesh sharedMesh;

        public void SetBlendShapeWeight(int index, float value) => m_blendShapeWeights[index] = value;
        public float GetBlendShapeWeight(int index) => m_blendShapeWeights.TryGetValue(index, out var value) ? value : 0f;
    }

    public class MeshRenderer : Component
    {
        public Material sharedMaterial;
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader in this stub, unlike Unity, where an unknown name gives
        /// null.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Texture mainTexture;

        /// <summary>
        /// This stub ignores the shader argument, unlike Unity, where the material uses that
        /// shader.
        /// </summary>
        public Material(Shader shader)
        {
            name = "";
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }
}
