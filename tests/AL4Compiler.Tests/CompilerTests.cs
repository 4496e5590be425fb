using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// Runs the built compiler (AL4Compiler.dll beside the tests) as the README does, on the programs in tests/programs.
public class CompilerTests
{
    static string Programs => Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../programs"));

    static string Run(string workDir, params string[] args)
    {
        var psi = new ProcessStartInfo("dotnet") { WorkingDirectory = workDir, RedirectStandardOutput = true,
            RedirectStandardError = true, RedirectStandardInput = true, UseShellExecute = false };
        psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "AL4Compiler.dll"));
        foreach (var a in args) psi.ArgumentList.Add(a);
        using var p = Process.Start(psi);
        p.StandardInput.Close();
        string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
        Assert.True(p.WaitForExit(120000), "the compiler did not end");
        return output;
    }

    static string NewDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "al4test_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    [Fact]
    public void Without_a_source_file_it_prints_the_usage_and_ends()
    {
        string output = Run(NewDir());
        Assert.Contains("AL/4", output);
        Assert.Contains("There are no source files specified", output);
    }

    [Fact]
    public void A_program_with_Main_is_compiled_to_CSharp()
    {
        string dst = NewDir();
        string output = Run(dst, Path.Combine(Programs, "Hello_world.AL4"), "/dst", dst, "/okok");
        string cs = Path.Combine(dst, "C_Hello_world.cs");
        Assert.True(File.Exists(cs), output);
        string code = File.ReadAllText(cs);
        Assert.Contains("class C_Hello_world", code);
        Assert.Contains("Hello, World!", code);
        Assert.Contains("static void Main", code);
    }

    [Fact]
    public void A_class_without_Main_is_reported_and_no_CSharp_is_written()
    {
        string dst = NewDir();
        string output = Run(dst, Path.Combine(Programs, "No_main.AL4"), "/dst", dst, "/okok");
        Assert.Contains("Function Main is not present in class", output);
        Assert.Contains("Function Main is not present in class", File.ReadAllText(Path.Combine(dst, "Compiler_messages.html")));
        Assert.Empty(Directory.GetFiles(dst, "*.cs"));
    }
}
