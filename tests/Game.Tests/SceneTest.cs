using System;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and empty prefs, as a fresh install does, and does the
/// host's part: it builds a scene's objects inactive, sets their fields, loads them, runs frames,
/// clicks and enters triggers.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected SceneTest()
    {
        Host.Reset();
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");
        File.Delete(PlayerPrefs.FilePath);
        PlayerPrefs.Reload();
        ObscuredPrefs.onAlterationDetected = null;
        AppodealAds.Unity.Api.Appodeal.Shown.Clear();
        UnityEngine.Purchasing.StoreStandIn.Reset();
    }

    public void Dispose() { Host.Reset(); }

    /// <summary>An object as a scene holds it before loading: inactive until Load.</summary>
    protected static GameObject Obj(string name = "obj", string tag = "Untagged")
    {
        var go = new GameObject(name);
        go.SetActive(false);
        go.tag = tag;
        return go;
    }

    /// <summary>A loaded object with one component, for the UI elements and targets a script points at.</summary>
    protected static T Part<T>(string name = null) where T : Component
    {
        return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
    }

    protected static T[] Parts<T>(int count) where T : Component
    {
        var parts = new T[count];
        for (int i = 0; i < count; i++) parts[i] = Part<T>(typeof(T).Name + i);
        return parts;
    }

    protected static GameObject[] Objects(int count)
    {
        var objects = new GameObject[count];
        for (int i = 0; i < count; i++) objects[i] = new GameObject("object" + i);
        return objects;
    }

    /// <summary>Activates the objects, as loading the scene does (Awake, OnEnable).</summary>
    protected static void Load(params GameObject[] objects)
    {
        foreach (GameObject go in objects) go.SetActive(true);
    }

    /// <summary>A collider of another object with the given tag, sent to a trigger script.</summary>
    protected static void Trigger(Component trigger, string message, string tag)
    {
        var other = new GameObject("other " + tag) { tag = tag };
        trigger.SendMessage(message, other.AddComponent<BoxCollider>());
    }

    protected static bool ErrorLogged(string text)
    {
        return Debug.Messages.Exists(m => m.StartsWith("Error: ") && m.Contains(text));
    }
}
