// Stand-in for the Unity engine, not rebuilt: only the members that src/ calls, and a scene that the example and the
// tests fill with GameObjects. Time.Advance plays one frame; nothing is drawn and no sound is heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static implicit operator bool(Object obj)
    {
        return !ReferenceEquals(obj, null) && !obj.destroyed;
    }

    public static bool operator ==(Object a, Object b)
    {
        return ReferenceEquals(a, b) || (!a && !b);
    }

    public static bool operator !=(Object a, Object b)
    {
        return !(a == b);
    }

    /// <summary>
    /// Unity destroys at the end of the frame, removes a component passed to it and calls
    /// OnDestroy. This stub destroys at once, takes only a GameObject and calls OnDisable alone.
    /// </summary>
    public static void Destroy(Object obj)
    {
        var go = (GameObject)obj;
        go.SetActive(false);
        go.destroyed = true;
        go.components.ForEach(c => c.destroyed = true);
        GameObject.scene.Remove(go);
    }

    /// <summary>
    /// Unity also accepts a GameObject here; this stub casts to Component, so a GameObject argument
    /// throws.
    /// </summary>
    public static void DontDestroyOnLoad(Object obj)
    {
        ((Component)obj).gameObject.kept = true;
    }

    public static Object[] FindObjectsOfType(Type type)
    {
        Component[] found = GameObject.scene.Where(go => go.active).SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray();
        var array = Array.CreateInstance(type, found.Length);
        Array.Copy(found, array, found.Length);
        return (Object[])array;
    }

    /// <summary>
    /// Unity names the copy with a (Clone) suffix, keeps the original's active state and duplicates
    /// serialized arrays. Here the name is unchanged, the copy is always activated, and its
    /// components are shallow member copies.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        var source = (GameObject)original;
        var copy = new GameObject(source.name) { tag = source.tag, active = false };
        foreach (var c in source.components.Where(c => !(c is Transform)))
        {
            copy.components.Add(c.CloneTo(copy));
        }
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        copy.SetActive(true);
        return copy;
    }
}

public class GameObject : Object
{
    internal static List<GameObject> scene = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    internal bool active = true;
    internal bool kept;
    public string tag = "Untagged";
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
        transform = AddComponent<Transform>();
    }

    public bool activeSelf
    {
        get { return active; }
    }

    public void SetActive(bool value)
    {
        if (value == active || destroyed)
        {
            return;
        }
        active = value;
        foreach (var c in components.ToArray())
        {
            if (value)
            {
                c.Wake();
            }
            else
            {
                c.Call("OnDisable");
            }
        }
    }

    public T AddComponent<T>() where T : Component, new()
    {
        return (T)AddComponent(typeof(T));
    }

    Component AddComponent(Type type)
    {
        foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
        {
            if (!GetComponent(required.type))
            {
                AddComponent(required.type);
            }
        }
        var c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        components.Add(c);
        if (active)
        {
            c.Wake();
        }
        return c;
    }

    public T GetComponent<T>() where T : Component
    {
        return (T)GetComponent(typeof(T));
    }

    Component GetComponent(Type type)
    {
        return components.Find(type.IsInstanceOfType);
    }

    // Calls the method, private ones too, on each component that has it, as NGUI and the physics do.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var c in components.ToArray())
        {
            c.Call(methodName, value);
        }
    }
}

public class Component : Object
{
    internal bool awake;
    internal bool started;

    public GameObject gameObject { get; internal set; }

    public Transform transform
    {
        get { return gameObject.transform; }
    }

    public AudioSource audio
    {
        get { return GetComponent<AudioSource>(); }
    }

    public T GetComponent<T>() where T : Component
    {
        return gameObject.GetComponent<T>();
    }

    public bool CompareTag(string tag)
    {
        return gameObject.tag == tag;
    }

    internal void Call(string methodName, object value = null)
    {
        MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method != null)
        {
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    internal void Wake()
    {
        if (!awake)
        {
            awake = true;
            Call("Awake");
        }
        if (gameObject.active)
        {
            Call("OnEnable");
        }
    }

    internal Component CloneTo(GameObject go)
    {
        var copy = (Component)MemberwiseClone();
        copy.gameObject = go;
        copy.awake = copy.started = false;
        return copy;
    }
}

public class MonoBehaviour : Component
{
}

public class Collider : Component
{
}

public class RequireComponent : Attribute
{
    public Type type;

    public RequireComponent(Type type)
    {
        this.type = type;
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;

    public Quaternion localRotation
    {
        get { return rotation; }
        set { rotation = value; }
    }

    public void Rotate(Vector3 axis, float angle)
    {
        rotation = Quaternion.Euler(rotation.eulerAngles + axis * angle);
    }

    public void Translate(Vector3 translation)
    {
        position = position + translation;
    }

    public void LookAt(Transform target)
    {
        Vector3 d = target.position - position;
        double toDegrees = 180 / Math.PI;
        rotation = Quaternion.Euler((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * toDegrees), (float)(Math.Atan2(d.x, d.z) * toDegrees), 0);
    }
}

public struct Vector2
{
    public float x;
    public float y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}

public struct Vector3
{
    public static readonly Vector3 up = new Vector3(0, 1, 0);
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator -(Vector3 a, Vector3 b)
    {
        return a + b * -1f;
    }

    public static Vector3 operator *(Vector3 a, float d)
    {
        return new Vector3(a.x * d, a.y * d, a.z * d);
    }
}

// Kept as Euler angles.
public struct Quaternion
{
    public static readonly Quaternion identity;
    /// <summary>
    /// Unity reads eulerAngles back normalized to 0 to 360 degrees; here they stay as set, so
    /// negative or wound-up angles come back unchanged.
    /// </summary>
    public Vector3 eulerAngles;

    public static Quaternion Euler(Vector3 euler)
    {
        return new Quaternion { eulerAngles = euler };
    }

    public static Quaternion Euler(float x, float y, float z)
    {
        return Euler(new Vector3(x, y, z));
    }

    /// <summary>
    /// Unity interpolates along the sphere; this stub interpolates the Euler angles linearly.
    /// </summary>
    public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
    {
        return Euler(a.eulerAngles + (b.eulerAngles - a.eulerAngles) * Mathf.Clamp(t, 0f, 1f));
    }
}

public struct Rect
{
}

public static class Mathf
{
    public static float Abs(float f)
    {
        return Math.Abs(f);
    }

    public static float Clamp(float value, float min, float max)
    {
        return Math.Min(Math.Max(value, min), max);
    }

    public static float MoveTowards(float current, float target, float maxDelta)
    {
        return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
    }
}

public static class Time
{
    public static float time;
    public static float deltaTime;

    // Plays one frame: Start for each component not yet started, then Update, then LateUpdate, on active objects.
    public static void Advance(float seconds)
    {
        deltaTime = seconds;
        time += seconds;
        foreach (var method in new[] { "Start", "Update", "LateUpdate" })
        {
            foreach (var go in GameObject.scene.ToArray())
            {
                foreach (var c in go.components.ToArray())
                {
                    if (go.active && c.started == (method != "Start"))
                    {
                        c.started = true;
                        c.Call(method);
                    }
                }
            }
        }
    }
}

// Keeps its ints in a file beside the program, as a device keeps them from one run to the next.
public static class PlayerPrefs
{
    static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
    static readonly Dictionary<string, int> prefs = File.Exists(file) ? File.ReadLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1])) : new Dictionary<string, int>();

    public static int GetInt(string key, int defaultValue = 0)
    {
        int value;
        return prefs.TryGetValue(key, out value) ? value : defaultValue;
    }

    /// <summary>
    /// Unity writes to disk on Save or on quit; this stub rewrites the file on every SetInt.
    /// </summary>
    public static void SetInt(string key, int value)
    {
        prefs[key] = value;
        File.WriteAllLines(file, prefs.Select(pair => pair.Key + "=" + pair.Value));
    }
}

// Levels are built by the example: LoadLevel only unloads the last one and records the name.
public static class Application
{
    public static string loadedLevelName;

    public static void LoadLevel(string name)
    {
        foreach (var go in GameObject.scene.Where(go => !go.kept).ToArray())
        {
            Object.Destroy(go);
        }
        loadedLevelName = name;
    }

    public static void OpenURL(string url)
    {
        Console.WriteLine("Open URL: " + url);
    }
}

// Loads the WAV files in Resources/<path> beside the program as AudioClips.
public static class Resources
{
    public static Object[] LoadAll(string path)
    {
        string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
        if (!Directory.Exists(folder))
        {
            return new Object[0];
        }
        return Directory.GetFiles(folder).Select(file =>
        {
            byte[] wav = File.ReadAllBytes(file);
            return new AudioClip { name = Path.GetFileNameWithoutExtension(file), length = BitConverter.ToInt32(wav, 40) / (float)BitConverter.ToInt32(wav, 28) };
        }).ToArray<Object>();
    }
}

public class AudioClip : Object
{
    public float length;
}

// No device: a clip prints its name and counts as playing for its length in game time.
public class AudioSource : Component
{
    public AudioClip clip;
    public bool loop;
    public bool mute;
    float playingUntil;

    public bool isPlaying
    {
        get { return Time.time < playingUntil; }
    }

    public void PlayOneShot(AudioClip sound)
    {
        Sound(sound, Time.time + sound.length);
    }

    public void Play()
    {
        Sound(clip, loop ? float.MaxValue : Time.time + clip.length);
    }

    public void Stop()
    {
        playingUntil = 0f;
    }

    void Sound(AudioClip sound, float until)
    {
        // Each source has one end time, and a later sound replaces it. So a short one-shot ends
        // isPlaying for a loop on the same source, where Unity keeps the loop playing.
        playingUntil = until;
        if (!mute)
        {
            Console.WriteLine("Sound: " + sound.name);
        }
    }
}

public static class Screen
{
    public static int width = 1280;
    public static int height = 720;
}

public static class Random
{
    static readonly System.Random random = new System.Random();

    public static float Range(float min, float max)
    {
        return min + (float)random.NextDouble() * (max - min);
    }

    public static int Range(int min, int max)
    {
        return random.Next(min, max);
    }
}

public static class Physics
{
    /// <summary>
    /// Unity tests against collider shapes; here each active collider counts as the point at its
    /// object's position.
    /// </summary>
    public static bool CheckSphere(Vector3 position, float radius)
    {
        foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
        {
            Vector3 d = c.transform.position - position;
            if (d.x * d.x + d.y * d.y + d.z * d.z <= radius * radius)
            {
                return true;
            }
        }
        return false;
    }
}

public static class Debug
{
    public static void LogWarning(object message)
    {
        Console.WriteLine("Warning: " + message);
    }
}
