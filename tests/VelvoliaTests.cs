/*
 * Runs the VELVOLIA example game through ./run, or from a temporary folder holding edited shader
 * files, and checks its printed output. Two checks run in process instead: a Game that refuses to
 * run without a GraphicsDeviceManager, and the order of a Matrix product.
 */
using System;
using System.IO;
using VELVOLIA;
using Xunit;

public class VelvoliaTests
{
    [Fact]
    public void ExampleGameDrawsAndEndsByItself()
    {
        string output = Programs.Run("001");
        Assert.Contains("Finished initialisation", output);
        Assert.Contains("status = 1", output);
        Assert.Contains("Apply", output);
        Assert.Contains("Terminate-----------", output);
    }

    [Fact]
    public void ABrokenVertexShaderIsReported()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        // gl_Position is assigned from an undeclared name so that the vertex shader fails to
        // compile; the pixel shader is the example's own.
        File.WriteAllText(Path.Combine(folder, "vertex.txt"), "void main()\n{\n   gl_Position = nothing;\n}\n");
        File.Copy(Path.Combine(Programs.Root, "001_VELVOLIA", "example", "pixel.txt"), Path.Combine(folder, "pixel.txt"));
        string output = Programs.RunExampleFrom(folder);
        Assert.Contains("Failed to create a vertex shader.", output);
        Assert.DoesNotContain("status = 1", output);
    }

    [Fact]
    public void ShadersThatFailToLinkStopTheGame()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        File.Copy(Path.Combine(Programs.Root, "001_VELVOLIA", "example", "vertex.txt"), Path.Combine(folder, "vertex.txt"));
        // The test expects this pixel shader to fail at link time against the example's vertex
        // shader.
        File.WriteAllText(Path.Combine(folder, "pixel.txt"), "precision mediump float;\nvarying vec4 colour;\nvoid main()\n{\n   gl_FragColor = colour;\n}\n");
        string output = Programs.RunExampleFrom(folder);
        Assert.Contains("Failed to link program.", output);
        Assert.DoesNotContain("Apply", output);
    }

    [Fact]
    public void AWindowThatCannotOpenStopsTheGameLoudly()
    {
        // Display :9999 is named so that the window fails to open and the game stops before
        // building an effect.
        string output = Programs.RunExampleFrom(Path.Combine(Programs.Root, "001_VELVOLIA", "example"), ":9999");
        Assert.Contains("Couldn't initialise EGL", output);
        Assert.Contains("GameWindow could not be initialised", output);
        Assert.DoesNotContain("Effect Constructor", output);
    }

    [Fact]
    public void AGameWithNoGraphicsDeviceManagerDoesNotRun()
    {
        Exception e = Assert.Throws<Exception>(() => new Game().Run());
        Assert.Equal("Game has not registered a GraphicsDeviceManager", e.Message);
    }

    [Fact]
    public void AMatrixProductAppliesTheLeftMatrixFirst()
    {
        Matrix translate = Matrix.Identity;
        translate.M41 = 1;
        Matrix scale = Matrix.Identity;
        scale.M11 = 2;
        // translate's row (1, 0, 0, 1) times scale's first column (2, 0, 0, 0) gives 2, so the
        // translation is scaled. scale's row (0, 0, 0, 1) times translate's column (1, 0, 0, 1)
        // gives 1, so the translation is left as it is.
        Assert.Equal(2, (translate * scale).M41);
        Assert.Equal(1, (scale * translate).M41);
        Assert.Equal(2, (scale * translate).M11);
    }
}
