/*
 * Tests the alert plugins. The Android and dummy alerts run in this process with the console
 * swapped for strings. The Windows alert runs inside the example app, started as a child process
 * with piped input, and its output is then searched.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// The tests share the console, the settings and the stand-in device.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AlertTests
{
    /// <summary>
    /// Feeds the console's input and returns what is written to its output.
    /// </summary>
    public static StringWriter UseConsole(string input)
    {
        // SetIn and SetOut replace the console for the whole process and are not restored, so
        // output keeps going to this writer until the next call.
        StringWriter output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        return output;
    }

    /// <summary>
    /// Runs the example in a child process with the given standard input.
    /// </summary>
    public static (int ExitCode, string Output, string Error) RunExample(string input, params string[] args)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
        foreach (string arg in args)
            start.ArgumentList.Add(arg);
        using (Process process = Process.Start(start))
        {
            process.StandardInput.Write(input);
            // Closing standard input gives the child end of input, so any alert still waiting for
            // an answer is dismissed instead of blocking.
            process.StandardInput.Close();
            // Reading standard error asynchronously while standard output is read to the end keeps
            // the child from stalling on a full error pipe.
            var error = process.StandardError.ReadToEndAsync();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return (process.ExitCode, output, error.Result);
        }
    }

    static int? Answer(INativeAlert alert, string input, out string shown)
    {
        // Stays null if the alert never calls back.
        int? answer = null;
        StringWriter output = UseConsole(input);
        alert.ShowAlert("Quit the game?", "Yes", "No", i => answer = i, false);
        shown = output.ToString();
        return answer;
    }

    [Fact]
    public void DummyAnswersOk()
    {
        Assert.Equal(PopUpButtonType.Ok, Answer(new NativeAlertDummy(), "", out _));
    }

    [Fact]
    public void AndroidDialogShowsTheMessageAndTheNegativeButtonAnswersCancel()
    {
        Assert.Equal(PopUpButtonType.Cancel, Answer(new NativeAlertAndroid(), "2\n", out string shown));
        Assert.Contains("Quit the game?\n1) Yes   2) No", shown);
    }

    [Fact]
    public void AndroidDialogDismissedWithoutAButtonAnswersCancel()
    {
        Assert.Equal(PopUpButtonType.Cancel, Answer(new NativeAlertAndroid(), "", out _));
    }

    [Fact]
    public void AndroidPositiveButtonTextAnswersOk()
    {
        Assert.Equal(PopUpButtonType.Ok, Answer(new NativeAlertAndroid(), "Yes\n", out _));
    }

    [Theory]
    [InlineData("1\n", 0)]
    [InlineData("No\n", 1)]
    public void WindowsLibraryReturnsTheChosenButtonIndex(string input, int index)
    {
        var run = RunExample(input);
        Assert.Equal(0, run.ExitCode);
        Assert.Contains("Windows alert: save the game?\n1) Yes   2) No", run.Output);
        Assert.Contains("Windows alert answered " + index, run.Output);
    }
}
