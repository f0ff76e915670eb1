using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads one of the example's scenes on a fresh engine and drives it with the example's commands;
/// each test ends with no error in the log.
/// </summary>
public abstract class SceneTest : IDisposable
{
    static SceneTest() => Scenes.Register();

    protected static void Load(string scene, params (string key, int value)[] prefs)
    {
        Engine.Reset();
        PickPassenger.IsPassengerPicked = PickPassenger.resetPositions = TaskImagesHandler.TaskFlag = false;
        PassengerHandler.Pcount = MoneyHandler.coins = 0;
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        Application.LoadLevel(scene);
        Engine.Run(Engine.FrameTime);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    // The objective panel holds time until its OK button.
    protected static void LoadLevel(int level, params (string key, int value)[] prefs)
    {
        Load("GamePlay", prefs.Append(("SelectedLevel", level)).ToArray());
        Do("click GamePlayController ObjectiveOkButtonClick");
    }

    protected static void Do(params string[] lines)
    {
        foreach (var line in lines) Commands.Execute(line);
    }

    protected static GameObject Find(string path) => Engine.Find(path);
    protected static T Get<T>(string path) => Find(path).GetComponent<T>();
    protected static bool Active(string path) => Find(path).activeInHierarchy;
    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
    protected static bool Logged(string text) => Engine.Log.Contains(text);

    public void Dispose() => Assert.True(Engine.Errors == 0, string.Join("\n", Engine.Log));
}
