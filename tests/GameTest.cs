using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Statics outlive a scene load and the tests share them: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the scene that the host builds, through the commands it takes.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter printed = new StringWriter();

    // A fresh scene at the given level, run for one frame, with the statics the tests rely on set.
    protected void Play(float level)
    {
        PlayerMove.LevelGameInt = level;
        PlayerMove.ScoreGameInt = 0f;
        PlayerMove.PlayerNockBool = false;
        ManagerGame.ColorPlayerInt = 0;
        MenuAndButton.LoadingBool = false;
        MenuAndButton.LevelPanelTrue = false;
        HightCode.highscore = 0f;
        PlayerPrefs.SetFloat("highscore", 0f);
        Time.timeScale = 1f;
        Console.SetOut(printed);
        Engine.Build = Scene.Build;
        Engine.Load("Main");
        Do("frames 1");
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Host.Do(line);
    }

    // What was printed since the last call.
    protected string Said()
    {
        string said = printed.ToString();
        printed.GetStringBuilder().Clear();
        return said;
    }

    // An object of the running scene by name, shown or hidden.
    protected static GameObject Ob(string name) => Engine.Objects.Find(o => o.name == name);

    protected static bool Shown(string name) => Ob(name).activeInHierarchy;

    protected static T Get<T>(string name) => Ob(name).GetComponent<T>();

    protected static int Count(string name) => Engine.Objects.Count(o => o.name == name);

    protected static readonly Color Red = new Color(1f, 0f, 0f, 1f);
}
