// A plain stand-in for the Unity engine: only the members that src/, the start and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        /// <summary>
        /// The name is dropped here, while Unity keeps it as the object's name.
        /// </summary>
        public GameObject(string name)
        {
        }

        /// <summary>
        /// No Awake or OnEnable runs here, unlike Unity, which calls Awake during AddComponent.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        public void Normalize()
        {
            float magnitude = (float)Math.Sqrt(x * x + y * y);
            this = magnitude > 1e-5f ? new Vector2(x / magnitude, y / magnitude) : zero;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y)
        {
            this.x = x;
            this.y = y;
            z = 0;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public float speed { get; set; }

        public void SetBool(string name, bool value) => bools[name] = value;
        public void SetFloat(string name, float value) => floats[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Settable and never reset by the stub, while Unity's isPlaying is read-only and turns
        /// false when the clip ends.
        /// </summary>
        public bool isPlaying { get; set; }

        public void Play() => isPlaying = true;
    }

    public enum ParticleSystemSimulationSpace
    {
        World = 1
    }

    public enum ParticleSystemShapeMultiModeValue
    {
        Loop = 1
    }

    public class ParticleSystem : Component
    {
        public class MainModule
        {
            public ParticleSystemSimulationSpace simulationSpace;
            public float startSpeed;
        }

        public class EmissionModule
        {
            public float rateOverTime;
        }

        public class ShapeModule
        {
            public Vector3 position, rotation;
            public float angle, radius, arcSpeed;
            public ParticleSystemShapeMultiModeValue arcMode;
        }

        public MainModule main { get; } = new MainModule();
        public EmissionModule emission { get; } = new EmissionModule();
        public ShapeModule shape { get; } = new ShapeModule();
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Input
    {
        // Set by the start before each frame.
        public static float horizontal;
        public static HashSet<string> buttons = new HashSet<string>();
        public static HashSet<string> lastButtons = new HashSet<string>();

        public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? horizontal : 0;
        public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName) && !lastButtons.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => !buttons.Contains(buttonName) && lastButtons.Contains(buttonName);
    }
}

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        // The scene last asked for, which the start loads.
        public static string loadedScene;

        public static void LoadScene(string sceneName) => loadedScene = sceneName;
    }
}
