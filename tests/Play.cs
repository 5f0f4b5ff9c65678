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
    /// Through the back door into the room again, set up for the current tier.
    /// </summary>
    public const string Reload = "enter BackDoor\npress Action\nwait 1\n";
    public const string ToTier2 = ToRoom + "enter InspectionArea\npress Action\npress Action\npress Action\nleave InspectionArea\n" + Reload
        + "enter InspectionArea2\npress Action\npress Action\npress Action\nleave InspectionArea2\n" + Reload;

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
    /// The first line starting with prefix that was printed after marker.
    /// </summary>
    public static string LineAfter(string output, string marker, string prefix)
    {
        int at = output.IndexOf(marker, StringComparison.Ordinal);
        Assert.True(at >= 0, "Not printed: " + marker);
        int line = output.IndexOf("\n" + prefix, at, StringComparison.Ordinal) + 1;
        return output.Substring(line, output.IndexOf('\n', line) - line);
    }

    /// <summary>
    /// What the last command that starts with the given text printed, up to the next command.
    /// </summary>
    public static string After(string output, string command)
    {
        string rest = output.Substring(output.LastIndexOf("> " + command, StringComparison.Ordinal));
        int next = rest.IndexOf("\n> ", StringComparison.Ordinal);
        return next < 0 ? rest : rest.Substring(0, next);
    }
}
