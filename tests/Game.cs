using System;
using UnityEngine;
using Xunit;

// The stand-in engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads one of the start's scenes with fresh prefs and runs the player loop at 60 frames a second.
/// </summary>
static class Game
{
    public static void Load(string scene)
    {
        PlayerPrefs.DeleteAll();
        Engine.log.Clear();
        Application.platform = RuntimePlatform.Android;
        AdColony.videoAvailable = false;
        Program.AddScenes();
        Engine.Load(scene);
    }

    public static void Run(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
        {
            Engine.Frame(1f / 60);
        }
    }

    public static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// The host's report that a new object with that tag entered the receiver's trigger.
    /// </summary>
    public static void Touch(string receiver, string tag)
    {
        GameObject other = new GameObject(tag);
        other.tag = tag;
        GameObject.Find(receiver).SendMessage("OnTriggerEnter2D", other.AddComponent<BoxCollider2D>());
    }
}
