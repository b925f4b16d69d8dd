using System;
using System.IO;
using Xunit;

// The engine stand-in is one world per process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example afresh in a new save folder and runs typed commands.</summary>
public static class Play
{
    public static void Begin()
    {
        Game.Begin(Path.Combine(Path.GetTempPath(), "kitchen-tests", Guid.NewGuid().ToString("N")));
    }

    /// <summary>Runs each command line, failing on a tap that hits nothing; returns the last output.</summary>
    public static string Run(params string[] lines)
    {
        string output = "";
        foreach (string line in lines)
        {
            output = Game.Run(line);
            Assert.False(output.StartsWith("nothing to tap") || output.StartsWith("unknown"), line + ": " + output);
        }
        return output;
    }
}
