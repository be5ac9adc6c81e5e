using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the host does, for a new player, and taps through the host's commands.
// A script's exception or a command the host cannot run fails the test.
public abstract class GameTest : IDisposable
{
    readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(log);
        Game.Start();
        // UIManager opens its first form a second after Start.
        Engine.Run(2f);
    }

    // A tap, a typed text or a wait, as the host reads them.
    protected static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Commands.Run(line);
        }
    }

    protected static void Wait(float seconds)
    {
        Engine.Run(seconds);
    }

    protected static T Find<T>() where T : Component
    {
        return SceneKit.Find<T>();
    }

    public virtual void Dispose()
    {
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.DoesNotContain("[Exception]", log.ToString());
        Assert.DoesNotContain("error: ", log.ToString());
    }
}
