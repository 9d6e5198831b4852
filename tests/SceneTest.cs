using System;
using System.IO;
using MadLevelManager;
using UnityEngine;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a clean engine, with what the scripts log captured.
public abstract class SceneTest
{
    protected readonly StringWriter log = new StringWriter();
    protected int successes, fails;

    protected SceneTest()
    {
        Engine.Reset();
        Console.SetOut(log);
    }

    protected static void Run(float seconds)
    {
        Scenes.Run(seconds);
    }

    protected static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    // The level controller that the gameplay scripts report to.
    protected GameControllerC Controller()
    {
        MadLevel.currentLevelName = "0";
        GameControllerC game = new GameObject("GameController").AddComponent<GameControllerC>();
        game.Levels = new[] { Inactive("Level") };
        return Listened(game);
    }

    protected GameControllerC Listened(GameControllerC game)
    {
        game.OnSuccess.AddListener(() => successes++);
        game.onFail.AddListener(() => fails++);
        return game;
    }
}
