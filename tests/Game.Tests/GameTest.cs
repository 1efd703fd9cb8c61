/*
 * Base of the job tests: each starts the game the way the example does (GameHost: the server
 * stand-in on a loopback port, the scenes and prefabs registered, LoadingScene loaded), acts as
 * the player would through GameHost's commands, runs frames and checks what the player sees.
 * The engine is one per process, so the tests run one at a time.
 */
using System.Collections.Generic;
using GameServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    /// <summary>Starts the game and runs frames until the main screen shows (login done).</summary>
    protected static void StartGame()
    {
        GameHost.Start();
        Engine.Run(3f);
        Assert.Contains("MainView", GameHost.Screens());
    }

    protected static void Do(string line)
    {
        Assert.Equal(string.Empty, GameHost.Do(line));
    }

    protected static PlayerState Player
    {
        get { return GameHost.Server.Player; }
    }

    protected static List<string> Screens
    {
        get { return GameHost.Screens(); }
    }

    protected static string Label(string pathEnd)
    {
        return GameHost.Label(pathEnd);
    }
}
