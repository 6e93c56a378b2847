// Stand-in for Unity's object model (namespace UnityEngine): objects, game objects, transforms and the
// built-in components that the game's scripts use. It renders nothing: what a player would see stays in
// these objects' fields for the start program to read back. Host.cs runs them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class Object {
    internal bool destroyed;
    public virtual string name { get; set; }

    static bool Gone(Object o) { return o is null || o.destroyed; }
    public static implicit operator bool(Object o) { return !Gone(o); }
    public static bool operator ==(Object a, Object b) { return Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b); }
    public static bool operator !=(Object a, Object b) { return !(a == b); }
    public override bool Equals(object o) { return ReferenceEquals(this, o); }
    public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
    public override string ToString() { return name; }

    public static Object Instantiate(Object original) { return Host.Clone(original, null, null); }
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
        return Host.Clone(original, position, rotation);
    }
    /// <summary>Takes effect at the end of the frame.</summary>
    public static void Destroy(Object obj) { Host.destroying.Add(obj); }
    public static void DontDestroyOnLoad(Object target) {
        ((target as Component)?.gameObject ?? (GameObject)target).transform.root.gameObject.kept = true;
    }
}

public sealed class GameObject : Object {
    public string tag = "Untagged";
    public Transform transform;
    internal readonly List<Component> components = new List<Component>();
    internal bool active = true, kept, prefab;

    public GameObject(string name) {
        this.name = name;
        Host.all.Add(this);
        AddComponent<Transform>();
    }
    public GameObject gameObject { get { return this; } }
    public bool activeSelf { get { return active; } }
    internal bool activeInHierarchy { get { return active && (transform.parentT is null || transform.parentT.gameObject.activeInHierarchy); } }
    public void SetActive(bool value) {
        active = value;
        Host.Wake(this);
    }
    public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
    public T AddComponent<T>() where T : Component { return (T)Add(typeof(T)); }
    internal Component Add(Type type) {
        var c = (Component)Activator.CreateInstance(type, true);
        c.gameObject = this;
        components.Add(c);
        if (c is Transform t) transform = t;
        Host.Wake(this);
        return c;
    }
    public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

    /// <summary>These look at active objects only.</summary>
    public static GameObject Find(string name) { return Host.Scene.FirstOrDefault(g => g.name == name); }
    /// <summary>
    /// A tag that is not defined gives null here, and an empty array in the next method, unlike
    /// Unity, which throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) { return Host.Scene.FirstOrDefault(g => g.tag == tag); }
    public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Scene.Where(g => g.tag == tag).ToArray(); }
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }
    public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
    public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
    public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
    public AudioSource audio { get { return GetComponent<AudioSource>(); } }
    public Collider collider { get { return GetComponent<Collider>(); } }
}

public class Behaviour : Component {
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
    internal bool awake, started;
    public static void print(object message) { Debug.Log(message); }
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class RequireComponent : Attribute {
    /// <summary>
    /// The type is ignored and nothing reads this attribute here, so AddComponent does not add the
    /// required component as Unity does.
    /// </summary>
    public RequireComponent(Type requiredComponent) { }
}

/// <summary>Local position and rotation relative to the parent; the parent's scale is left out of positions.</summary>
public class Transform : Component {
    internal Transform parentT;
    internal readonly List<Transform> children = new List<Transform>();
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = new Vector3(1, 1, 1);

    public Transform parent {
        get { return parentT; }
        set {
            Vector3 p = position;
            Quaternion r = rotation;
            parentT?.children.Remove(this);
            parentT = value;
            value?.children.Add(this);
            position = p;
            rotation = r;
        }
    }
    public Transform root { get { return parentT is null ? this : parentT.root; } }
    public Vector3 position {
        get { return parentT is null ? localPosition : parentT.position + parentT.rotation * localPosition; }
        set { localPosition = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
    }
    public Quaternion rotation {
        get { return parentT is null ? localRotation : parentT.rotation * localRotation; }
        set { localRotation = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value; }
    }
    public Vector3 localEulerAngles {
        get { return localRotation.eulerAngles; }
        set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
    }
    internal Vector3 lossyScale { get { return parentT is null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
    public Vector3 forward { get { return rotation * Vector3.forward; } }
    public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
    public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
    public void RotateAround(Vector3 point, Vector3 axis, float angle) {
        Quaternion q = Quaternion.AngleAxis(angle, axis);
        position = point + q * (position - point);
        rotation = q * rotation;
    }
    /// <summary>
    /// Only direct children whose name matches exactly are found; Unity's lookup also follows
    /// slash-separated paths.
    /// </summary>
    public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
}

public class Collider : Component {
    public bool enabled = true;
    public bool isTrigger;
    internal Rigidbody attachedRigidbody {
        get {
            for (Transform t = transform; t is not null; t = t.parentT) {
                Rigidbody r = t.GetComponent<Rigidbody>();
                if (r is not null) return r;
            }
            return null;
        }
    }
}

/// <summary>An axis-aligned box of size × the object's scale around its position; rotation is left out.</summary>
public class BoxCollider : Collider {
    public Vector3 size = new Vector3(1, 1, 1);
    internal Vector3 half { get { return Vector3.Scale(size, transform.lossyScale) * 0.5f; } }
}

/// <summary>Takes no part in raycasts or contacts; the host spins it by its torques.</summary>
public class WheelCollider : Collider {
    public float motorTorque, brakeTorque, steerAngle, rpm;
}

public struct WheelHit { }

public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

public class Rigidbody : Component {
    public Vector3 velocity, centerOfMass;
    public float mass = 1;
    public RigidbodyInterpolation interpolation;
    public bool isKinematic;
}

/// <summary>Orthographic, 48 pixels a unit, looking along its forward.</summary>
public class Camera : Behaviour {
    const float PixelsPerUnit = 48;
    public static Camera main {
        get { return Host.Scene.Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c is not null && c.enabled); }
    }
    public Ray ScreenPointToRay(Vector3 position) {
        Vector3 offset = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0) / PixelsPerUnit;
        return new Ray(transform.position + transform.rotation * offset, transform.forward);
    }
    public Vector3 WorldToScreenPoint(Vector3 position) {
        Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
        return new Vector3(local.x * PixelsPerUnit + Screen.width / 2f, local.y * PixelsPerUnit + Screen.height / 2f, local.z);
    }
}

public class AudioClip : Object { }

public enum AudioRolloffMode { Logarithmic, Linear, Custom }

/// <summary>Plays nothing aloud: it keeps when its clip plays and the last one-shot clip.</summary>
public class AudioSource : Behaviour {
    public AudioClip clip, lastOneShot;
    public bool playOnAwake = true, loop;
    public AudioRolloffMode rolloffMode;
    public float volume = 1, pitch = 1;
    float playsFrom = float.PositiveInfinity;
    /// <summary>
    /// No clip length is kept, so a source stays playing from its start time until Stop. Unity ends
    /// a non-looping clip when it runs out.
    /// </summary>
    public bool isPlaying { get { return Time.time >= playsFrom; } }
    public void PlayDelayed(float delay) { playsFrom = Time.time + delay; }
    public void Stop() { playsFrom = float.PositiveInfinity; }
    public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
}

public static class AudioListener {
    public static float volume = 1;
}

public class Texture2D : Object {
    public int width, height;
    Texture2D() { }
    public Texture2D(int width, int height) { this.width = width; this.height = height; }
}

public class Sprite : Object { }

public class SpriteRenderer : Component {
    public Sprite sprite;
    public Color color = Color.white;
}

public class TextMesh : Component {
    public string text;
}

public class Animator : Behaviour {
    readonly Dictionary<string, float> floats = new Dictionary<string, float>();
    public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0; }
    public void SetFloat(string name, float value) { floats[name] = value; }
}
}
