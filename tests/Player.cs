using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is one static world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Player
{
    // Starts a fresh player on the level (-1: goes on with the one there is) and types the commands into it;
    // returns what it printed.
    public static string Play(int level, params string[] commands)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // The engine prints to the console, so that output is caught and returned. The finally
        // restores the console even when a command throws.
        Console.SetOut(output);
        try
        {
            if (level >= 0) Host.Start(level);
            foreach (string command in commands)
                Host.Run(command);
        }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
