// Shared scene building for the tests: each test starts from an empty engine, as a fresh scene load would.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class World
{
    protected World()
    {
        Engine.Reset();
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
    }

    // An object in the scene, under parent when one is given.
    public static GameObject Make(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    // A box collider on its own object at a position, a trigger or not.
    public static BoxCollider Box(string name, Vector3 position, bool trigger, GameObject parent = null)
    {
        BoxCollider box = Add<BoxCollider>(name, parent);
        box.transform.position = position;
        box.isTrigger = trigger;
        return box;
    }

    public static bool Logged(string text)
    {
        return Engine.Logs.Exists(l => l.Contains(text));
    }
}
