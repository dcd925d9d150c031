// Stands in for the Unity engine.
global using Vector3 = System.Numerics.Vector3;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public enum KeyCode { None, A, S, D, W }

public static class Vector3Extensions {
    extension (ref Vector3 v) {
        public float y { get => v.Y; set => v.Y = value; }
    }

    extension (Vector3) {
        public static Vector3 forward => Vector3.UnitZ;
        public static Vector3 down => -Vector3.UnitY;

        public static Vector3 MoveTowards (Vector3 a, Vector3 b, float step) =>
            Vector3.Distance(a, b) <= step ? b : a + Vector3.Normalize(b - a) * step;
    }
}

public static class Mathf {
    public static float Lerp (float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    public static float MoveTowards (float a, float b, float step) => a + Math.Clamp(b - a, -step, step);
}

public static class Time {
    public static float deltaTime, time;
}

public static class Input {
    internal static KeyCode _key;
    public static bool GetKeyDown (KeyCode key) => key == _key;
}

public class GameObject {
    public Transform transform = new();
    public bool activeSelf = true;

    public void SetActive (bool value) => activeSelf = value;

    /// <summary>
    /// Unlike Unity, whose AddComponent takes no argument, this stub copies each property of values
    /// into the private field of the same name.
    /// </summary>
    public T AddComponent<T> (object values = null) where T : Component, new() {
        var component = new T { gameObject = this };
        Component._all.Add(component);
        foreach (var p in values?.GetType().GetProperties() ?? [])
            typeof(T).GetField(p.Name, MonoBehaviour.Private).SetValue(component, p.GetValue(values));
        MonoBehaviour.Send(component, "Awake");
        MonoBehaviour.Send(component, "Start");
        return component;
    }
}

public class Component {
    internal static List<Component> _all = [];
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T> () => _all.Where(x => x.gameObject == gameObject).OfType<T>().FirstOrDefault();
}

public class Transform {
    public Vector3 position, eulerAngles;
}

public class Camera : Component {
    public static Camera main;

    public Camera () => main = this;
}

public class AudioClip {
    public string name;
}

public class AudioSource : Component {
    public AudioClip clip;
    public bool loop;
    public float volume;

    /// <summary>
    /// Unlike Unity, this stub plays nothing: it prints the clip name and ignores the delay, loop
    /// and volume.
    /// </summary>
    public void PlayDelayed (float delay) => Console.WriteLine("sound " + clip.name);
}

public class MonoBehaviour : Component {
    internal const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    static List<(float time, MonoBehaviour target, string method)> _invokes = [];

    public void Invoke (string method, float time) => _invokes.Add((Time.time + time, this, method));

    public void CancelInvoke (string method) => _invokes.RemoveAll(x => x.target == this && x.method == method);

    /// <summary>
    /// Only non-public methods are found, so a public Update or Awake is never called here, unlike
    /// Unity.
    /// </summary>
    internal static void Send (object target, string method) => target.GetType().GetMethod(method, Private)?.Invoke(target, null);

    public static void Frame (float deltaTime, KeyCode key) {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        Input._key = key;
        foreach (var component in _all.Where(x => x.gameObject.activeSelf))
            Send(component, "Update");
        foreach (var due in _invokes.FindAll(x => x.time <= Time.time)) {
            _invokes.Remove(due);
            Send(due.target, due.method);
        }
    }
}
