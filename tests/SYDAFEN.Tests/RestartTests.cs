/*
 * Runs the built Restart executable under mono as its own process and checks what it does with the
 * process id and program path it is given. RunRestart returns only after Restart has ended, so
 * each test checks the outcome once Restart has finished. One test makes Restart wait on a short
 * sleep and then start a script that leaves a marker file. The other gives it an id that is not a
 * number.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace SYDAFEN.Tests;

/// <summary>The Restart tool, run as a user runs it: mono SYDAFEN.Common.Restart.exe id path.</summary>
public class RestartTests
{
    static string RunRestart(string id, string program)
    {
        var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SYDAFEN.Common.Restart.exe");
        // Both paths are quoted so that a path containing spaces stays a single argument.
        var psi = new ProcessStartInfo("mono", $"\"{exe}\" {id} \"{program}\"")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true
        };
        using var restart = Process.Start(psi);
        // All output is read before WaitForExit, so Restart cannot block on a full output pipe
        // while the test waits for it to exit.
        var output = restart.StandardOutput.ReadToEnd();
        restart.WaitForExit();
        return output;
    }

    [Fact]
    public void StartsTheProgramOnlyAfterTheProcessEnded()
    {
        var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        var mark = Path.Combine(dir, "mark");
        var script = Path.Combine(dir, "start.sh");
        File.WriteAllText(script, "#!/bin/sh\ntouch \"" + mark + "\"\n");
        // Restart starts the script by its path, so the script needs execute permission first.
        Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();

        using var waitedOn = Process.Start("sleep", "2");
        RunRestart(waitedOn.Id.ToString(), script);

        // RunRestart returned only after Restart ended, so the two-second sleep must already be
        // over by the time Restart quits.
        Assert.True(waitedOn.HasExited);
        // The script may still be running after Restart exits, so the marker is polled for up to
        // 50 × 100 ms = 5 s.
        for (var i = 0; i < 50 && !File.Exists(mark); i++)
            Thread.Sleep(100);
        Assert.True(File.Exists(mark));
    }

    [Fact]
    public void AnIdThatIsNotANumberAsksForAManualRestart()
    {
        var output = RunRestart("abc", "/bin/true");

        Assert.Contains("Unable to Restart the application.  You must restart it.", output);
    }
}
