using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean engine and empty PlayerPrefs, and fails on an exception the engine logged.
public abstract class EngineTest : IDisposable
{
    protected readonly string prefsFile = Path.GetTempFileName();

    protected EngineTest()
    {
        // Set ahead of Engine.Reset, so each test keeps its PlayerPrefs in its own temp file,
        // which Dispose deletes.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        Engine.Reset();
        Engine.Scenes = new[] { "Start", "Tutorial", "Menu", "Forest" };
    }

    public void Dispose()
    {
        File.Delete(prefsFile);
        // Checked after the delete, so a failing assertion still leaves no temp file behind.
        Assert.Empty(Engine.Errors);
    }

    // A scene object with the component, under the parent when one is given.
    protected static T Make<T>(string name, GameObject parent = null, string tag = null) where T : Component
    {
        // Transform and RectTransform come with the object itself, so below they are fetched, not
        // added.
        GameObject go = new GameObject(name, typeof(T) == typeof(RectTransform) ? new[] { typeof(RectTransform) } : new Type[0]);
        // false keeps the local position, so a child starts at its parent's origin.
        if (parent) go.transform.SetParent(parent.transform, false);
        if (tag != null) go.tag = tag;
        return typeof(T) == typeof(Transform) || typeof(T) == typeof(RectTransform) ? go.GetComponent<T>() : go.AddComponent<T>();
    }

    protected static string[] Played(string prefix = "event:/")
    {
        return FMODUnity.RuntimeManager.played.Where(e => e.StartsWith(prefix)).ToArray();
    }
}
