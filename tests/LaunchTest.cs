/*
 * Each test runs as a new launch of the example. The constructor points PlayerPrefs at a new
 * temporary file, captures the console into a log, then launches. Dispose restores the console and
 * deletes that file. Test parallelization is off because the console and the preferences path are
 * shared by all tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new launch of the example with a preferences file of its own and the log
/// captured.
/// </summary>
public abstract class LaunchTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected LaunchTest()
    {
        // A new file name for each test keeps saved choices from leaking between tests.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        Console.SetOut(log);
        Relaunch();
    }

    protected static void Relaunch()
    {
        // The engine is reset before each launch, so Relaunch starts from a clean scene.
        Engine.Reset();
        Host.Launch();
    }

    protected static string Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Do(command);
        }
        return Host.Show();
    }

    protected static void Native(string method, string message)
    {
        GameObject.Find("ZenvirixCMS").SendMessage(method, message);
    }

    protected string[] Lines() => log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

    /// <summary>
    /// Substring(11) drops the "Android &lt;- " prefix, which is exactly 11 characters long.
    /// </summary>
    protected string[] AndroidCalls() => Lines().Where(l => l.StartsWith("Android <- ")).Select(l => l.Substring(11)).ToArray();

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PlayerPrefs.path);
    }
}
