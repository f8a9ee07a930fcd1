// Stand-in for the Unity engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3(float x, float y, float z) {
    public float x = x, y = y, z = z;

    public override string ToString() => $"({x}, {y}, {z})";
}

public class Object {
    private static List<Object> live = new();
    internal static List<IEnumerator> routines = new();
    public string name;

    protected Object() => live.Add(this);

    public static T FindObjectOfType<T>() => live.OfType<T>().FirstOrDefault();

    public static T[] FindObjectsOfType<T>() => live.OfType<T>().ToArray();

    /// <summary>
    /// Removes at once; Unity destroys after the current update loop.
    /// </summary>
    public static void Destroy(Object obj) => live.RemoveAll(o => o == obj || o is MonoBehaviour c && c.transform == (obj as GameObject)?.transform);

    // Not in the engine: a new scene; frames run until no coroutine is left.
    public static void DestroyAll() => (live, routines) = (new(), new());

    public static void RunFrames() {
        while (routines.Count > 0) {
            routines.RemoveAll(routine => !routine.MoveNext());
        }
    }
}

public class GameObject : Object {
    public Transform transform = new();

    public GameObject(string name) => transform.name = name;

    public T AddComponent<T>() where T : MonoBehaviour, new() {
        var component = new T { transform = transform };
        typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
        return component;
    }

    /// <summary>
    /// Compares whole root paths, so a bare name finds only a parentless object, unlike Unity.
    /// </summary>
    public static GameObject Find(string path) => FindObjectsOfType<GameObject>().FirstOrDefault(g => g.transform.Path() == path);
}

public class Transform : Object {
    public Transform parent;
    public Vector3 position, eulerAngles;

    internal string Path() => (parent == null ? "" : parent.Path() + "/") + name;

    /// <summary>
    /// Uses y rotation only; Unity applies full rotation and scale.
    /// </summary>
    public Vector3 TransformPoint(Vector3 v) {
        var angle = eulerAngles.y * MathF.PI / 180;
        float cos = MathF.Cos(angle), sin = MathF.Sin(angle);
        return new(position.x + cos * v.x + sin * v.z, position.y + v.y, position.z - sin * v.x + cos * v.z);
    }
}

public class MonoBehaviour : Object {
    public Transform transform;

    public void StartCoroutine(IEnumerator routine) => routines.Add(routine);
}

// Lasts one frame.
public class WaitForSeconds(float seconds);
