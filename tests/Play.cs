using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the built example in its own process, as a player would, with typed commands.
/// </summary>
public static class Play
{
    public const string ToMenu = "press Cancel\npress Cancel\npress Cancel\npress Cancel\n";
    public const string ToRoom = ToMenu + "click NewGame\nwait 1\n";

    /// <summary>
    /// Runs the commands in a working folder of its own (where PlayerPrefs are kept) and returns
    /// all that was printed.
    /// </summary>
    public static string Run(string commands, string folder = null)
    {
        folder = folder ?? Directory.CreateTempSubdirectory("play").FullName;
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            WorkingDirectory = folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        using (Process process = Process.Start(start))
        {
            process.StandardInput.Write(commands);
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            Assert.True(process.WaitForExit(60000));
            return output;
        }
    }

    /// <summary>
    /// What was printed after the last command that starts with the given text.
    /// </summary>
    public static string After(string output, string command)
    {
        return output.Substring(output.LastIndexOf("> " + command, StringComparison.Ordinal));
    }
}
