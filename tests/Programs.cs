using System;
using System.Diagnostics;
using System.IO;

// Starts a part's program as the README does, with ./run PART ARGS, and gives what it printed.
static class Programs
{
    public static readonly string Root = FindRoot();

    static string FindRoot()
    {
        // Walks up from the build output to the folder holding the run script; if none is found,
        // dir turns null and Path.Combine throws.
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "run")))
            dir = Path.GetDirectoryName(dir);
        return dir;
    }

    public static string Run(string part, params string[] args)
    {
        var start = new ProcessStartInfo(Path.Combine(Root, "run"));
        start.ArgumentList.Add(part);
        foreach (string arg in args)
            start.ArgumentList.Add(arg);
        return Output(start);
    }

    // 001's example game started from another folder of shaders, on the stand-ins that ./run uses,
    // on another X display if one is named.
    public static string RunExampleFrom(string folder, string display = null)
    {
        var start = new ProcessStartInfo("dotnet") { WorkingDirectory = folder };
        start.ArgumentList.Add("run");
        start.ArgumentList.Add("--project");
        start.ArgumentList.Add(Path.Combine(Root, "001_VELVOLIA", "example"));
        start.Environment["LD_LIBRARY_PATH"] = Path.Combine(Root, "stubs");
        if (display != null)
            start.Environment["DISPLAY"] = display;
        return Output(start);
    }

    static string Output(ProcessStartInfo start)
    {
        start.RedirectStandardOutput = true;
        start.RedirectStandardError = true;
        using Process process = Process.Start(start);
        // Both streams are read before waiting, so a child filling one pipe cannot block while the
        // other is waited on.
        var output = process.StandardOutput.ReadToEndAsync();
        var error = process.StandardError.ReadToEndAsync();
        // After two minutes the whole process tree is killed, and whatever was printed is still
        // returned.
        if (!process.WaitForExit(120000))
            process.Kill(true);
        return output.Result + error.Result;
    }
}
