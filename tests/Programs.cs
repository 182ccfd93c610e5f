using System;
using System.Diagnostics;
using System.IO;

// Starts a part's program as the README does, with ./run PART ARGS, and gives what it printed.
static class Programs
{
    public static readonly string Root = FindRoot();

    static string FindRoot()
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "run")))
            dir = Path.GetDirectoryName(dir);
        return dir;
    }

    public static string Run(string part, params string[] args)
    {
        var start = new ProcessStartInfo(Path.Combine(Root, "run"))
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.ArgumentList.Add(part);
        foreach (string arg in args)
            start.ArgumentList.Add(arg);
        using Process process = Process.Start(start);
        var error = process.StandardError.ReadToEndAsync();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return output + error.Result;
    }
}
