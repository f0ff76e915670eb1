// Stand-in for the Unity engine's services and plain components (Time, PlayerPrefs, Debug,
// Application, Animator, NavMeshAgent, Camera, ...): not Unity, only the members the game scripts
// call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public static class Time
    {
        // One frame is 0.02 s of real time, scaled by timeScale.
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Ints are kept only in memory for the life of the process, whereas Unity saves
        /// PlayerPrefs to disk.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Write(message?.ToString(), false);
        public static void LogError(object message) => Engine.Write(message?.ToString(), true);
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        // The scene is swapped at the start of the next frame.
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        internal string state = "";
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is true;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0;
        // The controller assets are not in the code: a state is reached only through Play.
        public void Play(string stateName) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
    }

    public class NavMeshAgent : Behaviour
    {
        Vector3? target;
        public float speed = 3.5f, stoppingDistance;
        public bool updateRotation = true;
        public Vector3 destination { get => target ?? transform.position; set => target = value; }
        public bool hasPath => isActiveAndEnabled && target.HasValue;
        public float remainingDistance => Vector3.Distance(transform.position, destination);

        void OnDisable() => target = null;

        /// <summary>
        /// Moves straight at the target until reaching it exactly and never reads stoppingDistance
        /// or updateRotation. Unity's agent instead follows a NavMesh path and stops at
        /// stoppingDistance.
        /// </summary>
        void Update()
        {
            if (!target.HasValue) return;
            Vector3 to = target.Value - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = to.magnitude <= step ? target.Value : transform.position + to.normalized * step;
        }
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;

        public void Render()
        {
            Engine.Deliver(gameObject, "OnPreRender", null);
            Engine.Deliver(gameObject, "OnPostRender", null);
        }
    }

    public static class GL
    {
        public static bool invertCulling;
        public static void SetRevertBackfacing(bool revertBackFaces) => invertCulling = revertBackFaces;
    }

    public class Rigidbody : Component { public bool useGravity = true; }
    public class Collider : Component { }
    public class WheelCollider : Collider
    {
        public float rpm, suspensionDistance = 0.1f;
        // Not Unity's: how far the ground pushes the wheel up its suspension, which the physics would
        // work out; 0 leaves it hanging at full extension.
        public float compression;

        /// <summary>
        /// quat is the collider's own rotation, without the spin and steer angle that Unity's pose
        /// includes.
        /// </summary>
        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position - transform.up * (suspensionDistance - compression);
            quat = transform.rotation;
        }
    }
    public class Light : Behaviour { public Color color = Color.white; public float intensity = 1, range = 10; }
    public class Projector : Behaviour { public Material material = new Material(); public float farClipPlane, fieldOfView; }
    public class TextMesh : Component { public string text; }
    /// <summary>
    /// isPlaying is set by Play and never cleared, whereas in Unity it turns false when the clip
    /// ends.
    /// </summary>
    public class AudioSource : Behaviour { public bool isPlaying; public void Play() => isPlaying = true; }
    public class AudioListener : Behaviour { public static float volume = 1; }
    public class Sprite : Object { }
    public class RenderTexture : Object { public RenderTexture(int width, int height, int depth) { } }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { color = source.color; name = source.name; }
    }
}
