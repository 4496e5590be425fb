/*
 * Runs the AL4 compiler as a child dotnet process on sample programs and checks its console text
 * and the files it writes. Each test gets fresh temporary folders from NewDir, which the instance
 * records and deletes in Dispose. Run starts the compiler beside the tests, while RunFrom with a
 * CompilerCopy folder drives the full build and run. WithLanguageFiles writes files into the test
 * output folder shared by every compiler run from there and removes them when the action ends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

// Runs the built compiler (AL4Compiler.dll beside the tests) as the README does, on the programs in tests/programs.
// The compiler's folder holds "test" in its path, so it stops after writing the C# (it does not call the C# compiler).
public class CompilerTests : IDisposable
{
    /// <summary>
    /// Every folder made by NewDir, in creation order.
    /// </summary>
    readonly List<string> folders = new List<string>();

    /// <summary>
    /// xUnit makes a new instance for each test and disposes it afterwards, so each test's folders
    /// are removed recursively once that test ends.
    /// </summary>
    public void Dispose()
    {
        foreach (var dir in folders) Directory.Delete(dir, true);
    }

    /// <summary>
    /// Four levels up from the test binaries and then programs. Repository is two levels above that
    /// folder.
    /// </summary>
    static string Programs => Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../programs"));
    static string Repository => Path.GetFullPath(Path.Combine(Programs, "../.."));

    static string Run(string workDir, Dictionary<string, string> env, params string[] args) =>
        RunFrom(AppContext.BaseDirectory, workDir, env, args);

    static string RunFrom(string compilerDir, string workDir, Dictionary<string, string> env, params string[] args)
    {
        // Standard input is redirected only so it can be closed right after start; any read from
        // the console then sees end of input.
        var psi = new ProcessStartInfo("dotnet") { WorkingDirectory = workDir, RedirectStandardOutput = true,
            RedirectStandardError = true, RedirectStandardInput = true, UseShellExecute = false };
        psi.ArgumentList.Add(Path.Combine(compilerDir, "AL4Compiler.dll"));
        foreach (var a in args) psi.ArgumentList.Add(a);
        // Entries in env are added to, or replace, the environment the child inherits.
        if (env != null) foreach (var e in env) psi.Environment[e.Key] = e.Value;
        using var p = Process.Start(psi);
        p.StandardInput.Close();
        // Standard output is read to its end before standard error, so the text is all of stdout
        // followed by all of stderr. The asserts only test for contained text.
        string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
        // At most 120000 ms, two minutes; a compiler still running then fails the test.
        Assert.True(p.WaitForExit(120000), "the compiler did not end");
        return output;
    }

    /// <summary>
    /// Shorthand for a run with the inherited environment unchanged.
    /// </summary>
    static string Run(string workDir, params string[] args) => Run(workDir, null, args);

    string NewDir(string prefix = "al4test_")
    {
        // The "N" format gives 32 hex digits without hyphens, so each folder name is unique.
        string dir = Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        folders.Add(dir);
        return dir;
    }

    string Compile(string program, params string[] options)
    {
        string dst = NewDir();
        // The destination is also the working directory, and extra options follow /okok.
        var args = new List<string> { Path.Combine(Programs, program), "/dst", dst, "/okok" };
        args.AddRange(options);
        return Run(dst, args.ToArray());
    }

    // files in the compiler's own folder: its language configuration and .lng files
    static void WithLanguageFiles(Action test, params (string name, string text)[] files)
    {
        string dir = AppContext.BaseDirectory;
        // This configuration holds only a comment line. A test that wants a language overwrites it
        // inside its action.
        File.WriteAllText(Path.Combine(dir, "Compiler_language.cfg"), "# languages\n");
        foreach (var f in files) File.WriteAllText(Path.Combine(dir, f.name), f.text);
        try { test(); }
        finally
        {
            File.Delete(Path.Combine(dir, "Compiler_language.cfg"));
            // Deletes every .lng file in the folder, including any the compiler wrote during the
            // test, such as Default_.lng.
            foreach (var f in Directory.GetFiles(dir, "*.lng")) File.Delete(f);
        }
    }

    [Fact]
    public void Without_a_source_file_it_prints_the_usage_and_ends()
    {
        // No arguments at all; the new folder serves only as the working directory.
        string output = Run(NewDir());
        Assert.Contains("AL/4 to C# compiler", output);
        Assert.Contains("There are no source files specified", output);
        Assert.Contains("Usage: AL4Compiler", output);
    }

    [Fact]
    public void A_program_with_Main_is_compiled_to_CSharp()
    {
        string dst = NewDir();
        // The greeting must reach the generated C# as a string concatenated with the two character
        // codes shown.
        string output = Run(dst, Path.Combine(Programs, "Hello_world.AL4"), "/dst", dst, "/okok");
        string code = File.ReadAllText(Path.Combine(dst, "C_Hello_world.cs"));
        Assert.Contains("public class C_Hello_world", code);
        Assert.Contains("static void Main(string[] args)", code);
        Assert.Contains("AL4_system.Write(\"Hello, World!\" + (char)13 + (char)10);", code);
        Assert.Contains("\"{Hello_world}.Main\"", File.ReadAllText(Path.Combine(dst, "Hello_world_project.cs")));
        Assert.DoesNotContain("ERROR", output);
    }

    [Theory]
    [InlineData("No_main.AL4", "ERROR {No_main} 3: Function Main is not present in class")]
    [InlineData("Unknown_name.AL4", "ERROR {Unknown_name} 4: Name not defined: Not_declared_anywhere")]
    public void A_mistake_is_reported_with_its_line_and_no_CSharp_is_written(string program, string message)
    {
        string dst = NewDir();
        string output = Run(dst, Path.Combine(Programs, program), "/dst", dst, "/okok");
        Assert.Contains(message, output);
        // For "ERROR {No_main} 3: Function Main is not present in class", the text after the first
        // ": " is "Function Main is not present in class", which must also appear in
        // Compiler_messages.html.
        Assert.Contains(message.Substring(message.IndexOf(": ") + 2), File.ReadAllText(Path.Combine(dst, "Compiler_messages.html")));
        // After an error, not one .cs file may be in the destination.
        Assert.Empty(Directory.GetFiles(dst, "*.cs"));
    }

    [Fact]
    public void An_unused_function_is_removed_by_the_optimisations()
    {
        string dst = NewDir();
        string output = Run(dst, Path.Combine(Programs, "Unused.AL4"), "/dst", dst, "/vv", "/okok");
        // With /vv the output names the removed function and the rule that removed it.
        Assert.Contains("removing function: {Unused}.Never|_called_function (rule: R1", output);
        string code = File.ReadAllText(Path.Combine(dst, "C_Unused.cs"));
        Assert.Contains("\"main\"", code);
        Assert.DoesNotContain("\"never\"", code);
    }

    [Fact]
    public void A_base_method_that_an_override_replaces_is_kept_by_the_optimisations()
    {
        string dst = NewDir();
        string output = Run(dst, Path.Combine(Programs, "Shapes_demo.AL4"), "/dst", dst, "/okok");
        Assert.Contains("public override int M_Area()", File.ReadAllText(Path.Combine(dst, "C_Square_shape.cs")));
        Assert.Contains("int M_Area()", File.ReadAllText(Path.Combine(dst, "C_Shape_base.cs"))); // its override names it Area_value
    }

    [Fact]
    public void An_options_file_section_gives_the_source_and_the_destination()
    {
        string dst = NewDir();
        // The destination reaches the compiler only through AL4_TEST_DST, and the working
        // directory is a second, empty folder.
        string output = Run(NewDir(), new Dictionary<string, string> { ["AL4_TEST_DST"] = dst },
            "/[release]", "/@", Path.Combine(Programs, "Release.opt"), "/okok");
        Assert.True(File.Exists(Path.Combine(dst, "C_Hello_world.cs")), output);
        Assert.DoesNotContain("Destination:", output); // /v stands in the [debug] section only
    }

    [Fact]
    public void A_second_compilation_loads_the_class_from_its_ccc_file()
    {
        string dst = NewDir();
        // The first run must leave Hello_world.ccc in the destination. The second run, in the same
        // folder, must report loading it and still produce the greeting.
        string first = Run(dst, Path.Combine(Programs, "Hello_world.AL4"), "/dst", dst, "/okok");
        Assert.True(File.Exists(Path.Combine(dst, "Hello_world.ccc")), first);
        string second = Run(dst, Path.Combine(Programs, "Hello_world.AL4"), "/dst", dst, "/okok");
        Assert.Contains("CCC loading: " + Path.Combine(dst, "Hello_world.ccc"), second);
        Assert.Contains("Hello, World!", File.ReadAllText(Path.Combine(dst, "C_Hello_world.cs")));
    }

    [Fact]
    public void Messages_are_localized_from_the_language_files()
    {
        WithLanguageFiles(() =>
        {
            // Replaces the comment-only configuration with the language code xx, which matches the
            // Messages_xx.lng file passed below.
            File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "Compiler_language.cfg"), "xx\n");
            string output = Compile("No_main.AL4");
            Assert.Contains("Localizing compiler messages, language xx", output);
            // No space is expected between the translated text and {No_main}.
            Assert.Contains("Keine Funktion Main in der Klasse{No_main}", output);
            // Default_.lng is read from the compiler's folder and must hold the default text under
            // the same key, Emain.
            Assert.Contains("Emain=Function Main is not present in class", File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Default_.lng")));
        }, ("Messages_xx.lng", "[{Compiler}]\nEmain=Keine Funktion Main in der Klasse\n"));
    }

    [Fact]
    public void National_keywords_are_translated_to_canonical_AL4()
    {
        WithLanguageFiles(() =>
        {
            string dir = NewDir();
            // The source is copied into the new folder, and Hallo.AL4.canonical is then read from
            // beside that copy.
            File.Copy(Path.Combine(Programs, "Hallo.AL4"), Path.Combine(dir, "Hallo.AL4"));
            string output = Run(dir, Path.Combine(dir, "Hallo.AL4"), "/dst", dir, "/okok");
            string canonical = File.ReadAllText(Path.Combine(dir, "Hallo.AL4.canonical"));
            Assert.Contains("CLASS {Hallo}, UNTESTED :", canonical);
            Assert.Contains("FUNCTION Main|_program :", canonical);
            Assert.Contains("<< \"Hallo, Welt! KLASSE\" #NL", canonical); // strings keep their words
            Assert.Contains("\"Hallo, Welt! KLASSE\"", File.ReadAllText(Path.Combine(dir, "C_Hallo.cs")));
        }, ("Keywords_xx.lng", "[{Translation_to_canonical_keyword}]\nKclass=KLASSE\nKfunction=FUNKTION\nKuntested=UNGETESTET\nKend=ENDE\n"));
    }

    [Fact]
    public void A_Pascal_source_is_converted_and_compiled()
    {
        string dst = NewDir();
        string output = Run(dst, Path.Combine(Programs, "Pasdemo.AL4"), "/dst", dst, "/okok");
        string code = File.ReadAllText(Path.Combine(dst, "C_Pasdemo.cs"));
        Assert.Contains("void M_say_hello_text(", code); // the procedure, called (or inlined) by the main begin..end
        Assert.Contains("\"Hello from Pascal\"", code);
        // The second program is compiled into the same destination folder as the first.
        output = Run(dst, Path.Combine(Programs, "Passhift.AL4"), "/dst", dst, "/okok"); // an unknown directive, shr
        Assert.DoesNotContain("ERROR", output);
        Assert.Contains("X_Count_value = AL4_system.ShiftRight(X_Count_value,1);", File.ReadAllText(Path.Combine(dst, "C_Passhift.cs")));
    }

    [Fact]
    public void Classes_with_tests_are_generated_into_the_TEST_folder_first()
    {
        string dst = NewDir();
        string output = Run(dst, Path.Combine(Programs, "Hello_tested.AL4"), "/dst", dst, "/okok");
        // Classes with tests are generated under TEST$ inside the destination.
        string test = Path.Combine(dst, "TEST$");
        Assert.Contains("Do_tests", File.ReadAllText(Path.Combine(test, "C_Greeting_texts.cs")));
        Assert.Contains("Greeting_texts.Do_tests();", File.ReadAllText(Path.Combine(test, "C_Hello_tested.cs")));
    }

    // a copy of the compiler in a folder without "test" in its path builds with the C# compiler (mcs here)
    string CompilerCopy()
    {
        // The al4compiler_ prefix keeps "test" out of this folder's own name.
        string compiler = NewDir("al4compiler_");
        foreach (var f in new[] { "AL4Compiler.dll", "AL4Compiler.runtimeconfig.json", "cmd.exe" })
            File.Copy(Path.Combine(AppContext.BaseDirectory, f), Path.Combine(compiler, f));
        // File.SetUnixFileMode is not supported on Windows, so tests using this copy need a Unix
        // host.
        File.SetUnixFileMode(Path.Combine(compiler, "cmd.exe"), (UnixFileMode)0x1ED); // rwxr-xr-x
        return compiler;
    }

    [Fact]
    public void With_the_runtime_the_tests_run_and_are_reported_then_the_program_is_built_run_and_checked_for_leaks()
    {
        string compiler = CompilerCopy();
        string dst = NewDir();
        // AL4 names the repository root, where AL4_runtime.opt lies, and AL4_TEST_REPORT names its
        // stubs folder.
        string output = RunFrom(compiler, dst, new Dictionary<string, string> { ["AL4"] = Repository, ["AL4_TEST_REPORT"] = Path.Combine(Repository, "stubs") },
            "/@", Path.Combine(Repository, "AL4_runtime.opt"), Path.Combine(Programs, "Hello_tested.AL4"), "/dst", dst, "/$REPORT_LEAKS", "/r", "/okok");
        // The coverage line, Testing_done.txt and index.html under TEST$ must all name the tested
        // class.
        Assert.Contains("Class {Greeting_texts} was tested on 100 %", output);
        Assert.StartsWith("C_Greeting_texts ", File.ReadAllText(Path.Combine(dst, "TEST$", "Testing_done.txt")));
        Assert.Contains("<td>{Greeting_texts}</td>", File.ReadAllText(Path.Combine(dst, "TEST$", "index.html"))); // stubs/Test_report
        Assert.DoesNotContain("was not found", output);
        Assert.DoesNotContain("2147483", output); // the test build has no time of its own build
        Assert.Contains("Time compiling and building only:", output);
        Assert.Contains("Size of executable:", output);
        Assert.Contains("Hello, World!", output);
        Assert.Contains("There were not leaks detected", output); // the built program's Report_leaks.txt
        Assert.True(File.Exists(Path.Combine(dst, "Hello_tested.exe")), output);
    }

    [Fact]
    public void A_class_whose_test_failed_is_tested_again_on_the_next_compile()
    {
        string compiler = CompilerCopy();
        string dst = NewDir();
        // Both runs share one destination and must fail the same way with no executable, so a
        // failed class is tested again rather than skipped.
        for (int i = 0; i < 2; i++)
        {
            string output = RunFrom(compiler, dst, new Dictionary<string, string> { ["AL4"] = Repository },
                "/@", Path.Combine(Repository, "AL4_runtime.opt"), Path.Combine(Programs, "Failing_tested.AL4"), "/dst", dst, "/r", "/okok");
            Assert.Contains("ERROR {Wrong_sum} 7: Assertion failed", output);
            Assert.False(File.Exists(Path.Combine(dst, "Failing_tested.exe")), output);
        }
    }

    [Fact]
    public void An_icon_and_a_binary_file_named_by_absolute_paths_are_taken()
    {
        string dir = NewDir();
        // One byte array serves as both the icon and the binary file.
        byte[] bytes = { 0, 0, 1, 0, 0xFF, 0x0D, 0x0A, 0x1A };
        File.WriteAllBytes(Path.Combine(dir, "app.ico"), bytes);
        File.WriteAllBytes(Path.Combine(dir, "data.bin"), bytes);
        string dst = NewDir();
        string output = Run(dst, Path.Combine(Programs, "Hello_world.AL4"), "/dst", dst, "/$ICON=" + Path.Combine(dir, "app.ico"),
            "/copy", "-binary", Path.Combine(dir, "data.bin"), "/okok");
        Assert.DoesNotContain("ERROR", output);
        // The icon becomes a byte array literal in the project file, while the binary file is
        // copied unchanged into the destination.
        Assert.Contains("App_icon = new byte[]{  0x00, 0x00, 0x01, 0x00, 0xFF,", File.ReadAllText(Path.Combine(dst, "Hello_world_project.cs")));
        Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(dst, "data.bin")));
    }

    [Fact]
    public void Table_statements_give_SQL_text_and_a_row_is_read_into_a_structure()
    {
        string dst = NewDir();
        // /src adds the stubs library folder, and C_DB.cs must be written beside the program's own
        // class.
        string output = Run(dst, Path.Combine(Programs, "Tables.AL4"), "/dst", dst, "/src", Path.Combine(Repository, "stubs", "AL4_library"), "/okok");
        string code = File.ReadAllText(Path.Combine(dst, "C_Tables.cs"));
        Assert.Contains("\"DELETE FROM PERSONS \" + (\"\" + (char)13 + (char)10 + \"WHERE \") + ((\"AGE\" + \" < \"", code);
        Assert.Contains("Do.M_CStr(\"Name\",ref ", code); // the row read: {DB}.CStr of the column
        Assert.True(File.Exists(Path.Combine(dst, "C_DB.cs")), output);
        // The second program is compiled into the same destination.
        output = Run(dst, Path.Combine(Programs, "Table_notes.AL4"), "/dst", dst, "/src", Path.Combine(Repository, "stubs", "AL4_library"), "/okok");
        Assert.DoesNotContain("ERROR", output); // comment lines in the lists of INSERT and UPDATE
        code = File.ReadAllText(Path.Combine(dst, "C_Table_notes.cs"));
        Assert.Contains("\"--'new person'\" + (char)13 + (char)10) + \"Name\" + \", Age\" + \" ) values(\"", code);
        Assert.Contains("\"--'older'\" + (char)13 + (char)10) + \"Age = \"", code);
    }

    [Fact]
    public void Swap_an_append_of_several_items_to_an_object_and_a_range_past_the_end_run_as_written()
    {
        string compiler = CompilerCopy();
        string dst = NewDir();
        // A full build and run with the runtime options file; only the program's printed text is
        // checked.
        string output = RunFrom(compiler, dst, new Dictionary<string, string> { ["AL4"] = Repository },
            "/@", Path.Combine(Repository, "AL4_runtime.opt"), Path.Combine(Programs, "Statement_forms.AL4"), "/dst", dst, "/r", "/okok");
        Assert.Contains("2:0 1:1 ab -INF", output);
    }

    [Fact]
    public void A_translation_class_gives_national_names_to_the_members_of_its_class()
    {
        string dst = NewDir();
        string output = Run(dst, Path.Combine(Programs, "Zaehl_demo.AL4"), "/dst", dst, "/okok");
        Assert.DoesNotContain("ERROR", output);
        // The second run in the same folder must still resolve the national member names without
        // error.
        string again = Run(dst, Path.Combine(Programs, "Zaehl_demo.AL4"), "/dst", dst, "/okok"); // {Counter_box} from its .ccc
        Assert.Contains("CCC loading: " + Path.Combine(dst, "Counter_box.ccc"), again);
        Assert.DoesNotContain("ERROR", again);
        string code = File.ReadAllText(Path.Combine(dst, "C_Zaehl_demo.cs"));
        // The national call and field names must be written as the members of C_Counter_box.
        Assert.Contains("((C_Counter_box)(X_zaehler.Obj)).Do.M_Add(3);", code); // Addiere_wert: {Counter_box}.Add
        Assert.Contains("((C_Counter_box)X_zaehler.Obj).F_Total", code); // Summe_gesamt: {Counter_box}.Total
        // The translation class gives names only, so no C_Zaehler.cs may be generated for it.
        Assert.False(File.Exists(Path.Combine(dst, "C_Zaehler.cs")), output);
    }
}
