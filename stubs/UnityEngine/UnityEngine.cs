// A stand-in for Unity (UnityEngine and UnityEngine.UI): only what the scripts and the start call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null reference is false here; in Unity a destroyed object also tests false.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

        /// <summary>
        /// Removes a GameObject from the scene at once and ignores a component; Unity destroys
        /// either, after the current Update loop.
        /// </summary>
        public static void Destroy(Object o) => GameObject.scene.Remove(o as GameObject);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The clone is always active here, even from an inactive original; Unity keeps the
            // original's active state.
            GameObject copy = new GameObject(original.name + "(Clone)") { layer = original.layer };
            copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
            copy.components.ForEach(c => c.gameObject = copy);
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        // The objects of the one scene, in the order they were made.
        public static List<GameObject> scene = new List<GameObject>();
        public List<Component> components = new List<Component>();
        public Transform transform;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(o => o.activeSelf && o.tag == tag);

        // Calls the method of that name, private ones included, on each component that has it.
        public void SendMessage(string methodName)
        {
            foreach(Component c in components.ToArray()){
                // A message that no component handles is dropped silently; Unity by default logs
                // an error.
                c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(c, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public float this[int i] => i == 0 ? x : i == 1 ? y : z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    // Kept as Euler angles: the scripts turn about one axis.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            Vector3 from = a.eulerAngles, to = b.eulerAngles;
            return Euler(Mathf.Lerp(from.x, to.x, t), Mathf.Lerp(from.y, to.y, t), Mathf.Lerp(from.z, to.z, t));
        }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Vector3 extents => new Vector3(size.x / 2, size.y / 2, size.z / 2);

        public Bounds(Vector3 center, Vector3 size) => (this.center, this.size) = (center, size);
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;

        public static implicit operator LayerMask(int mask) => new LayerMask { value = mask };
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color red => new Color(1, 0, 0);

        public Color(float r, float g, float b, float a = 1) => (this.r, this.g, this.b, this.a) = (r, g, b, a);

        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // No renderer: draws nothing.
    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }
    }

    // The state of the left mouse button, set by the start each frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool buttonHeld, buttonReleased;

        public static bool GetMouseButton(int button) => button == 0 && buttonHeld;

        public static bool GetMouseButtonUp(int button) => button == 0 && buttonReleased;
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    // Looks straight down on an 800 x 600 pixel screen centred under it, 50 pixels a unit:
    // screen x and y map to world x and z, and a point's z is its distance below the camera.
    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3((p.x - 400) / 50, -p.z, (p.y - 300) / 50);

        public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = ScreenToWorldPoint(new Vector3(p.x, p.y, 0)) };
    }

    // Colliders are axis-aligned boxes that nothing moves.
    public static class Physics
    {
        /// <summary>
        /// The orientation argument is ignored; Unity tests a rotated box.
        /// </summary>
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask) =>
            GameObject.scene.Where(o => o.activeSelf && (layerMask & 1 << o.layer) != 0).Select(o => o.GetComponent<Collider>())
                .Where(c => c && Enumerable.Range(0, 3).All(i => Math.Abs(c.transform.position[i] - center[i]) <= c.size[i] / 2 + halfExtents[i])).ToArray();

        // Rays go straight down from the camera: the highest collider that the ray meets.
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            Vector3 half = new Vector3(0, maxDistance / 2, 0);
            Collider[] met = OverlapBox(new Vector3(ray.origin.x, ray.origin.y - half.y, ray.origin.z), half, Quaternion.identity, layerMask);
            hit = new RaycastHit { collider = met.OrderBy(c => -c.transform.position.y - c.size.y / 2).FirstOrDefault() };
            return hit.collider;
        }
    }

    public class Collider : Component
    {
        public PhysicMaterial sharedMaterial;
        /// <summary>
        /// Here material is the shared one, for colliders and renderers alike; Unity's material
        /// getter gives the object its own copy.
        /// </summary>
        public PhysicMaterial material { get => sharedMaterial; set => sharedMaterial = value; }
        // The box around its object's position.
        public Vector3 size = Vector3.one;
    }

    public class PhysicMaterial : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Color color;
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        public Material material { get => sharedMaterial; set => sharedMaterial = value; }
    }

    public class MeshRenderer : Renderer
    {
    }

    // No sound device.
    public class AudioSource : Component
    {
        public bool isPlaying;
        public float volume = 1;

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class CanvasGroup : Component
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color;
    }

    public class Slider : Component
    {
        public float value;
    }
}
