/*
 * Runs the program's Main on command-line arguments and checks its exit code and printed text: the
 * origin, size and depth of a valid SOG file, the usage text for a help switch or no arguments,
 * and exit code 1 for a missing file, an unknown format string or a bad node.
 */
using System.IO;
using Xunit;

public class StartTests {
    /// <summary>
    /// Both standard output and standard error go to one writer, so messages from either stream
    /// appear in the returned text.
    /// </summary>
    static (int, string) Run(params string[] args) {
        TextWriter standardOutput = System.Console.Out, standardError = System.Console.Error;
        var output = new StringWriter();
        System.Console.SetOut(output);
        System.Console.SetError(output);
        int result = Module.Main(args);
        System.Console.SetOut(standardOutput);
        System.Console.SetError(standardError);
        return (result, output.ToString());
    }

    [Fact]
    public void PrintsTheOctreesOriginSizeAndDepth() {
        // The origin and size come from the floats Sog.Write puts in the header; depth 2 follows
        // from the nested Ball tree.
        var (result, output) = Run(Sog.Write(Sog.Ball()));
        Assert.Equal(0, result);
        Assert.Contains("Origin: -1 -1 -1", output);
        Assert.Contains("Size: 2", output);
        Assert.Contains("Depth: 2", output);
    }

    [Fact]
    public void HelpSwitchInAnyCasePrintsUsage() {
        // An upper-case switch is accepted.
        var (result, output) = Run("-H", Sog.Write(Sog.Ball()));
        Assert.Equal(0, result);
        Assert.Contains("Usage", output);
        Assert.Contains("Usage", Run().Item2);
    }

    [Fact]
    public void UnreadableFilesFail() {
        string missing = Path.Combine(Path.GetTempPath(), "no-such-file.sog");
        var (result, output) = Run(missing);
        Assert.Equal((1, "Cannot open " + missing), (result, output.Trim()));
        Assert.Equal(1, Run(Sog.Write(Sog.Ball(), "SOG.Format 2.0")).Item1);
        // 9 is not a node type written by Sog, so loading fails.
        Assert.Equal(1, Run(Sog.Write(new byte[] { 9 })).Item1);
    }
}
