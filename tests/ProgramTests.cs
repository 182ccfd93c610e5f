/*
 * Runs each numbered part through the ./run launcher and passes when expected phrases appear in
 * its combined standard output and error. A part that hangs is killed after two minutes and is
 * judged on what it printed.
 */
using Xunit;

// One test a program, run as its README command runs it.
public class ProgramTests
{
    [Fact]
    public void Part002PrintsNoErrorAndADisplay()
    {
        string output = Programs.Run("002");
        Assert.Contains("getError() gives 0", output);
        // The pattern needs an optional minus and a nonzero first digit, so a display reported as
        // 0 fails.
        Assert.Matches(@"getDisplay\(0\) gives -?[1-9]", output);
    }

    [Fact]
    public void Part003PrintsNoError()
    {
        Assert.Contains("getError() gives 0", Programs.Run("003"));
    }

    [Fact]
    public void Part004CompilesItsShaderAndTerminates()
    {
        string output = Programs.Run("004");
        Assert.Contains("status = 1", output);
        Assert.Contains("Finished termination", output);
    }

    [Fact]
    public void Part005FindsTheLibrariesByTheirExactNames()
    {
        string output = Programs.Run("005");
        Assert.Contains("getError() gives 0", output);
        Assert.Matches(@"getDisplay\(0\) gives -?[1-9]", output);
    }

    [Fact]
    public void Part006TypesAgreeWithXna()
    {
        string output = Programs.Run("006");
        // The counts may be anything except failures, which must be exactly 0, and " different"
        // with its leading space must not appear.
        Assert.Matches(@"Total tests = \d+, perfect = \d+, ok = \d+, failures = 0", output);
        Assert.DoesNotContain(" different", output);
    }

    [Fact]
    public void Part007InitialisesWithConfigZeroAndTerminates()
    {
        string output = Programs.Run("007", "0");
        Assert.Contains("Finished initialisation", output);
        Assert.Contains("Finished termination", output);
    }

    [Fact]
    public void Part007InitialisesWithALaterConfig()
    {
        // Same checks as config 0, with 1 as the program's argument.
        string output = Programs.Run("007", "1");
        Assert.Contains("Finished initialisation", output);
        Assert.Contains("Finished termination", output);
    }

    [Fact]
    public void Part008Finishes()
    {
        string output = Programs.Run("008");
        Assert.Contains("Finished ntcut", output);
        Assert.DoesNotContain("failed to make shader", output);
    }
}
