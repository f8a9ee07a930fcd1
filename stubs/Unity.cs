// Stand-in for the Unity engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3(float x, float y, float z) {
    public float x = x, y = y, z = z;

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public class Object {
    private static List<Object> live = new();
    internal static List<IEnumerator> routines = new();
    public string name;

    protected Object() => live.Add(this);

    public static T FindObjectOfType<T>() => live.OfType<T>().FirstOrDefault();

    public static T[] FindObjectsOfType<T>() => live.OfType<T>().ToArray();

    public static void Destroy(Object obj) => live.RemoveAll(o => o == obj || o is MonoBehaviour c && c.gameObject == obj);

    // Not in the engine.
    public static void DestroyAll() {
        live.Clear();
        routines.Clear();
    }

    // Not in the engine: runs frames until no coroutine is left.
    public static void RunFrames() {
        while (routines.Count > 0) {
            routines.RemoveAll(routine => !routine.MoveNext());
        }
    }
}

public class GameObject : Object {
    public Transform transform = new();

    public GameObject(string name) => (this.name, transform.gameObject) = (name, this);

    public T AddComponent<T>() where T : MonoBehaviour, new() {
        var component = new T { gameObject = this };
        typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
        return component;
    }

    // A path from the root.
    public static GameObject Find(string name) => FindObjectsOfType<GameObject>().FirstOrDefault(g => g.transform.Path() == name);
}

public class Transform {
    public GameObject gameObject;
    public Transform parent;
    public Vector3 position, eulerAngles;

    internal string Path() => (parent == null ? "" : parent.Path() + "/") + gameObject.name;

    public Vector3 TransformPoint(Vector3 v) {
        var angle = eulerAngles.y * MathF.PI / 180;
        float cos = MathF.Cos(angle), sin = MathF.Sin(angle);
        return new(position.x + cos * v.x + sin * v.z, position.y + v.y, position.z - sin * v.x + cos * v.z);
    }
}

public class MonoBehaviour : Object {
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public void StartCoroutine(IEnumerator routine) {
        if (routine.MoveNext()) {
            routines.Add(routine);
        }
    }
}

// Lasts one frame.
public class WaitForSeconds(float seconds);
