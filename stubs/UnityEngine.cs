// A stand-in for the Unity engine: only what src/ and example/ call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static System.MathF;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 up => new(0, 1, 0);
    public float magnitude => Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => this * (1 / magnitude);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public enum ForceMode { Force, Impulse }

public class WaitForSeconds(float seconds)
{
    public float due = Time.time + seconds;
}

public record Collision(GameObject gameObject);

public static class Time
{
    public static float deltaTime, time;
}

public static class Debug
{
    public static void Log(object message) => System.Console.WriteLine(message);
}

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class Input
{
    public static Dictionary<string, float> axes = new();
    /// <summary>
    /// An axis that was never set gives 0 here. Unity throws for an axis that is not set up, and it
    /// smooths keyboard input instead of returning the raw value.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}

public class Object
{
    public static List<GameObject> scene = new();
    protected static List<IEnumerator> routines = new();
    static List<(Collider, Collider)> touching = new();

    /// <summary>
    /// This removes the object at once. Unity's Destroy waits until the end of the current frame.
    /// </summary>
    public static void Destroy(GameObject obj) => scene.Remove(obj);

    public static GameObject Instantiate(GameObject original, Vector3 position, float rotation) =>
        new(original.name, original.components.Select(c => (Component)c.MemberwiseClone()).ToArray())
        { tag = original.tag, transform = new() { position = position, rotation = rotation } };

    public static T[] FindObjectsOfType<T>() => scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToArray();

    public static void PlayFrame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        List<GameObject> active = scene.Where(o => o.activeSelf).ToList();
        foreach (GameObject o in active.Where(o => !o.started))
        {
            o.started = true;
            o.SendMessage("Start");
        }
        active.ForEach(o => o.SendMessage("Update"));
        foreach (IEnumerator routine in routines.ToList())
            if (((WaitForSeconds)routine.Current).due <= Time.time && !routine.MoveNext())
                routines.Remove(routine);
        foreach (Rigidbody body in FindObjectsOfType<Rigidbody>())
            body.transform.position += body.velocity * deltaTime;
        Collider[] colliders = FindObjectsOfType<Collider>();
        // Contact here means the centres are less than 1 apart. Touching bodies are not pushed
        // apart or bounced, unlike in Unity's physics engine.
        var now = (from a in colliders from b in colliders
                   where a != b && (a.transform.position - b.transform.position).magnitude < 1
                   select (a, b)).ToList();
        foreach (var (a, b) in now.Except(touching))
        {
            object other = a.isTrigger || b.isTrigger ? b : new Collision(b.gameObject);
            a.gameObject.SendMessage(other is Collider ? "OnTriggerEnter" : "OnCollisionEnter", other);
        }
        touching = now;
    }
}

public class GameObject : Object
{
    public string name, tag;
    public bool activeSelf = true, started;
    public Transform transform = new();
    public Component[] components;

    public GameObject(string name, params Component[] components)
    {
        this.name = name;
        this.components = components;
        foreach (Component c in components)
            c.gameObject = this;
        scene.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string tag) => this.tag == tag;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => scene.FirstOrDefault(o => o.activeSelf && o.name == name);

    /// <summary>
    /// Only non-public instance methods are found, and a missing receiver is skipped silently.
    /// Unity also calls public message methods.
    /// </summary>
    public void SendMessage(string methodName, params object[] value)
    {
        foreach (Component c in components)
            c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, value);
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
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            routines.Add(routine);
    }

    /// <summary>
    /// This clears the coroutines of every behaviour. Unity stops only those started by this
    /// behaviour.
    /// </summary>
    public void StopAllCoroutines() => routines.Clear();
}

public class Rigidbody : Component
{
    public Vector3 velocity;

    public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
        velocity += mode == ForceMode.Force ? force * Time.deltaTime : force;
}

public class Collider : Component
{
    public bool isTrigger;
}

public class Transform
{
    public Vector3 position;
    public float rotation;
    public Vector3 forward => new(Sin(rotation * PI / 180), 0, Cos(rotation * PI / 180));
    public void Rotate(Vector3 axis, float degrees) => rotation += degrees * axis.y;
}
