// Stand-in for the Unity engine: rendering, physics, animation and sound components. They keep state
// only: nothing is drawn, simulated or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        /// <summary>
        /// Every texture reports 64 by 64 pixels in this stub; in Unity, width and height give the
        /// texture's real size.
        /// </summary>
        public int width { get; internal set; } = 64;
        public int height { get; internal set; } = 64;
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
        internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;

        internal override Object CloneAsset()
        {
            Material copy = new Material { color = color };
            foreach (KeyValuePair<string, float> f in floats) copy.floats[f.Key] = f.Value;
            return copy;
        }
    }

    public struct BoneWeight
    {
        public int boneIndex0, boneIndex1, boneIndex2, boneIndex3;
    }

    public struct CombineInstance
    {
        public Mesh mesh;
        public Matrix4x4 transform;
    }

    public class Mesh : Object
    {
        public BoneWeight[] boneWeights = new BoneWeight[0];
        public Matrix4x4[] bindposes = new Matrix4x4[0];
        public int subMeshCount { get; internal set; } = 1;
        /// <summary>
        /// Here the vertex count is the number of bone weights, so a mesh without them counts zero
        /// vertices; Unity counts the mesh's actual vertices.
        /// </summary>
        public int vertexCount => boneWeights.Length;

        /// <summary>
        /// Only bone weights and the sub-mesh count are merged here, ignoring all matrices; Unity
        /// merges vertices and triangles and applies each transform when useMatrices is true.
        /// </summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            List<BoneWeight> weights = new List<BoneWeight>();
            foreach (CombineInstance ci in combine)
                if (ci.mesh) weights.AddRange(ci.mesh.boneWeights);
            boneWeights = weights.ToArray();
            subMeshCount = mergeSubMeshes ? 1 : combine.Length;
        }

        public void RecalculateBounds()
        {
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        private Material[] shared = new Material[1];
        private bool instanced;

        public Material sharedMaterial { get => shared.Length > 0 ? shared[0] : null; set => shared = new[] { value }; }

        /// <summary>The renderer's own copy of its shared material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (!instanced && shared.Length > 0 && shared[0])
                {
                    shared[0] = (Material)Instantiate(shared[0]);
                    instanced = true;
                }
                return sharedMaterial;
            }
            set
            {
                sharedMaterial = value;
                instanced = true;
            }
        }

        /// <summary>
        /// Reading materials here copies the array but keeps the same material objects; Unity's
        /// getter instances each material for this renderer.
        /// </summary>
        public Material[] materials { get => (Material[])shared.Clone(); set => shared = (Material[])value.Clone(); }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
        public Transform[] bones = new Transform[0];
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1;
    }

    public class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                    if (!go.destroyed && go.activeInHierarchy && go.CompareTag("MainCamera") && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        /// <summary>A camera looking along its forward axis; one world unit is one pixel, the screen's centre on the camera's axis.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // No projection is applied, so distance from the camera does not shrink offsets; Unity
            // maps through the camera's perspective or orthographic projection.
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(local.x + Screen.width / 2f, local.y + Screen.height / 2f, local.z);
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 offset = transform.rotation * new Vector3(pos.x - Screen.width / 2f, pos.y - Screen.height / 2f, 0);
            return new Ray(transform.position + offset, transform.forward);
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            Vector3 away = transform.position - explosionPosition;
            float distance = away.magnitude;
            if (distance > explosionRadius) return;
            float strength = explosionForce * (1 - distance / explosionRadius);
            // Mode and mass are ignored and the push goes straight into velocity, whereas Unity
            // applies it through the given ForceMode and the body's mass.
            velocity += (away.normalized + Vector3.up * upwardsModifier) * strength;
        }
    }

    /// <summary>A box of the object's world scale around its position.</summary>
    public class Collider : Component
    {
        public bool enabled = true;

        public Vector3 ClosestPoint(Vector3 position)
        {
            Vector3 c = transform.position, h = transform.lossyScale / 2;
            return new Vector3(Math.Clamp(position.x, c.x - Math.Abs(h.x), c.x + Math.Abs(h.x)),
                Math.Clamp(position.y, c.y - Math.Abs(h.y), c.y + Math.Abs(h.y)),
                Math.Clamp(position.z, c.z - Math.Abs(h.z), c.z + Math.Abs(h.z)));
        }

        internal bool Intersects(Ray ray, out float distance)
        {
            distance = 0;
            float near = float.MinValue, far = float.MaxValue;
            Vector3 c = transform.position, h = transform.lossyScale / 2;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { c.x - Math.Abs(h.x), c.y - Math.Abs(h.y), c.z - Math.Abs(h.z) }, hi = { c.x + Math.Abs(h.x), c.y + Math.Abs(h.y), c.z + Math.Abs(h.z) };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return false;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            if (far < Math.Max(near, 0)) return false;
            // A ray starting inside the box hits it at distance 0 here; Unity's raycasts do not
            // detect a collider that contains the ray's origin.
            distance = Math.Max(near, 0);
            return true;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        internal Collision(GameObject other) { gameObject = other; }
    }

    public class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = maxDistance;
            bool hit = false;
            foreach (GameObject go in Engine.objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                Collider c = go.GetComponent<Collider>();
                if (c && c.enabled && c.Intersects(ray, out float d) && d <= best)
                {
                    best = d;
                    hitInfo.collider = c;
                    hit = true;
                }
            }
            return hit;
        }

        /// <summary>Objects have no layers here, so the mask is not applied.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
    }

    public struct AnimatorStateInfo
    {
        public int fullPathHash { get; internal set; }
    }

    /// <summary>Keeps the parameters and the state last played; no clips run.</summary>
    public class Animator : Behaviour
    {
        public bool applyRootMotion;
        internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        internal int stateHash;

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = "trigger";
        public void Play(int stateNameHash, int layer, float normalizedTime) => stateHash = stateNameHash;
        public void CrossFade(string stateName, float normalizedTransitionDuration) => stateHash = stateName.GetHashCode();
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { fullPathHash = stateHash };

        /// <summary>Host: a parameter's value (bool, int, or "trigger" once set), or null.</summary>
        public object GetParameter(string name) => parameters.TryGetValue(name, out object v) ? v : null;
    }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>A clip plays for one second, or until Stop.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public float volume = 1;
        internal float playingUntil = -1;
        internal AudioClip lastPlayed;

        public bool isPlaying => Engine.time < playingUntil;

        public void Play()
        {
            lastPlayed = clip;
            playingUntil = Engine.time + 1;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            lastPlayed = oneShot;
            playingUntil = Engine.time + 1;
        }

        public void Stop() => playingUntil = -1;

        /// <summary>Host: the clip that Play or PlayOneShot last started.</summary>
        public AudioClip LastPlayed => lastPlayed;
    }

    public class GUI
    {
        /// <summary>Host: what OnGUI drew in the current frame.</summary>
        public static readonly List<(Rect, Texture)> Drawn = new List<(Rect, Texture)>();

        public static void DrawTexture(Rect position, Texture image) => Drawn.Add((position, image));
    }
}
