/*
 * Exposes host facts (runtime and OS versions, machine name, command line, environment variables,
 * special folders), process launching, recursion-depth control, call-trace reporting and small
 * array copy/fill helpers as static methods. Most methods are thin wrappers over
 * System.Environment, System.IO and the AL4 runtime types AL4_system and System_functions. Test
 * mode set in AL4_system is shared state: methods that launch programs stop when it is on, and
 * M_Stop_if_test guards file changes. init_class_C_System_functions must run before
 * NONE_obj_instance is used, because it fills the static NONE and dummy instances.
 */
using System;
using AL4;

namespace AL4_project {
    public class C_System_functions : AL4_object {
        /// <summary>
        /// Builds an instance with its hard and weak links, points Write at itself, runs the field
        /// initializer (empty here) and hands back the hard link rather than the object.
        /// </summary>
        public static Ref_obj New() { C_System_functions Result = new C_System_functions(); Result.hard_link = new Ref_obj(Result, 0); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result; Do_init_fields(Result); return Result.hard_link; }
        public C_System_functions Write { get { return (C_System_functions)this.write; } set { this.write = value; } }
        public static void Do_init_fields(C_System_functions Result) { }
        /// <summary>
        /// Same as New but skips Do_init_fields and builds the hard link with 2 instead of 0;
        /// init_class_C_System_functions uses it for the NONE and dummy objects.
        /// </summary>
        public static Ref_obj New_nofields() { C_System_functions Result = new C_System_functions(); Result.hard_link = new Ref_obj(Result, 2); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;  return Result.hard_link; }
        public static Ref_obj New_owned(Ref_obj owner) {Ref_obj Result = New(); Result.Obj.Owned_by(owner);  return Result;}
        public static int First_localize_item = 0;
        public static C_System_functions NoneObj_C_System_functions;
        public static C_System_functions DummyObj_C_System_functions;
        /// <summary>
        /// The NONE object gets a hard-link count of -1 and the NONE flag, and its Write goes to a
        /// separate dummy object; both get a Noneclass method object instead of the normal one.
        /// </summary>
        public static void init_class_C_System_functions() { 
            NoneObj_C_System_functions = (C_System_functions)New_nofields().Obj;
            NoneObj_C_System_functions.hard_link.Count = -1;
            NoneObj_C_System_functions.Is_NONE_object = true;
            DummyObj_C_System_functions = (C_System_functions)New_nofields().Obj;
            NoneObj_C_System_functions.write = DummyObj_C_System_functions;
            NoneObj_C_System_functions.DO = new Noneclass_C_System_functions(NoneObj_C_System_functions);
            DummyObj_C_System_functions.DO = new Noneclass_C_System_functions(DummyObj_C_System_functions);
        }
        public override AL4_object NONE_base_obj() {return null;}
        public override Ref_obj NONE_obj_instance() { return NoneObj_C_System_functions.hard_link; }
        public Methods_C_System_functions Do { get { return (Methods_C_System_functions)DO; } }
        /// <summary>
        /// Each normal instance gets a fresh Methods_C_System_functions; the Do property casts DO
        /// back to that type, so replacing DO with a type not derived from it would break Do.
        /// </summary>
        public C_System_functions() { DO = new Methods_C_System_functions(this); }
        public static FixAStr DATA = new FixAStr(new string[] { "" });
        public static String M_Platform_info() {
            String L_Result = "";
            // Joins the two version strings into one semicolon-separated line with fixed "C#",
            // ".Net" and "Windows" labels, whatever the actual OS is.
            L_Result = "C#;.Net(" + M_Dot_net_version() + ");Windows(" + M_Windows_version() + ")"; return L_Result;
        }
        public static String M_Dot_net_version() {
            String L_Result = "";
            L_Result = System.Environment.Version.ToString(); return L_Result;
        }
        public static String M_Windows_version() {
            String L_Result = "";
            L_Result = System.Environment.OSVersion.ToString(); return L_Result;
        }
        public static bool M_TEST() {
            bool L_Result = false;
            L_Result = AL4_system.Is_TEST_stage(); return L_Result;
        }
        public static int M_Maximum_recursion() {
            int L_Result = 0;
            L_Result = AL4_system.Max_recursion_deep; return L_Result;
        }
        public static void M_Set_maximum_recursion(int X_Desired) {
            // Caps the depth at 10 * 1024; asking for 20000 gives 10240, asking for 500 keeps 500.
            int L_Deep = 0; if (X_Desired > 10 * 1024) {L_Deep = 10 * 1024;} else {L_Deep = X_Desired;}
            AL4_system.Max_recursion_deep = L_Deep;
            long[] T_stack = AL4_system.stack_functions;
            // The function stack holds two longs per level, so a depth of 500 allocates 1000
            // slots.
            AL4_system.stack_functions = new long[L_Deep * 2];
            // Copies the live entries below SP_fun into the new array and stops as soon as either
            // array runs out, so shrinking the depth drops the deepest entries.
            for (int Li = 0; Li < AL4_system.SP_fun; Li ++) {
                if (Li >= AL4_system.stack_functions.Length) {return;}
                if (Li >= T_stack.Length) {return;}
                AL4_system.stack_functions[Li] = T_stack[Li];
            }
        }
        public static int M_Count_param() {
            int L_Result = 0;
            L_Result = System_functions.Get_count_param(); return L_Result;
        }
        public static String M_Parameter(int X_Index) {
            String L_Result = "";
            // Out-of-range indexes, including any negative one, return an empty string instead of
            // calling the runtime.
            if (X_Index < 0 || X_Index >= M_Count_param()) {return L_Result;} 
            L_Result = M_do_get_parameter(X_Index); return L_Result;
        }
        public static String M_do_get_parameter(int X_Index) {
            String L_Result = "";
            L_Result = System_functions.Get_parameter(X_Index); return L_Result;
        }
        public static String M_Get_command_line() {
            String L_Result = "";
            // A non-empty test_command_line takes priority over the real process command line.
            if (!"".Equals(System_functions.test_command_line)) { L_Result = System_functions.test_command_line; }
            else {L_Result = System.Environment.CommandLine;}
            return L_Result;
        }
        public static String M_Get_environment_var(String X_Name) {
            String L_Result = "";
            String T_line = System_functions.Do_Get_environment_var(X_Name);
            if (T_line == null) { T_line = ""; }
            L_Result = T_line;
            return L_Result;
        }
        public static String M_Computer_name() {
            String L_Result = "";
            L_Result = System.Environment.MachineName; return L_Result;
        }
        public static void M_Set_working_dir(String X_Path) {
            if (System.IO.Directory.Exists(X_Path)) {System.IO.Directory.SetCurrentDirectory(X_Path);}
        }
        public static String M_Get_working_dir() {
            String L_Result = "";
            // Always appends a backslash, so callers can concatenate a file name directly.
            L_Result = System.IO.Directory.GetCurrentDirectory() + '\\'; return L_Result;
        }
        public static String M_Get_windows_dir() {
            String L_Result = "";
            // Takes the parent of the system directory; for C:\Windows\System32 this gives
            // C:\Windows.
            L_Result = System.IO.Path.GetDirectoryName(System.Environment.SystemDirectory); return L_Result;
        }
        public static String M_Start_dir() {
            String L_Result = "";
            // Uses the first command-line argument as the program path, keeps only its directory
            // and ensures a trailing slash.
            L_Result = C_String_functions.M_Trailing_slash(C_File_path.M_Extract_path(M_argument_0())); return L_Result;
        }
        public static String M_argument_0() {
            String L_Result = "";
            L_Result = System.Environment.GetCommandLineArgs()[0]; return L_Result;
        }
        public static String M_Application_name() {
            String L_Result = "";
            L_Result = C_File_path.M_Extract_file_name(M_argument_0()); return L_Result;
        }
        public static String M_Get_application_data_dir() {
            String L_Result = "";
            // Builds the special folder path plus the application name, with a trailing slash
            // after each part.
            L_Result = C_String_functions.M_Trailing_slash(C_String_functions.M_Trailing_slash(M_Get_special_dir(26)) + M_Application_name()); return L_Result;
        }
        public static String M_Get_recent_files_dir() {
            String L_Result = "";
            L_Result = C_String_functions.M_Trailing_slash(M_Get_special_dir(8)); return L_Result;
        }
        public static String M_Get_temp_dir() {
            String L_Result = "";
            L_Result = C_String_functions.M_Trailing_slash(M_do_get_temp_dir()); return L_Result;
        }
        public static String M_do_get_temp_dir() {
            String L_Result = "";
            L_Result = System.IO.Path.GetTempPath(); return L_Result;
        }
        public static String M_Get_special_dir(int X_Sp) {
            String L_Result = "";
            // The integer is cast straight to SpecialFolder, so callers must pass a value that
            // enum defines.
            L_Result = System.Environment.GetFolderPath((System.Environment.SpecialFolder)X_Sp); return L_Result;
        }
        public static String M_Execute_program(String X_App, String X_Param, int X_Redirect) {
            String L_Result = ""; String L_params = "";
            if (M_TEST()) {AL4_system.STOP("In TEST mode, can not execute external programs");}
            // Walks the parameter string from its end to its start, decrementing the shared
            // activity counter on each step and letting check_long_operation run when it drops
            // below zero; each "^" found triggers a rebuild of the string around that index.
            L_params = X_Param; int L1_i = 0; for (L1_i = (int)(L_params.Length - 1); L1_i > (int)(0 - 1); L1_i--) { if ((-- AL4_system.global_activity_counter) < 0) { AL4_system.check_long_operation(); } if ("^".Equals(AL4_system.Single_symbol(L_params, L1_i))) { L_params = AL4_system.Substring(L_params, 0, L1_i) + AL4_system.Substring(L_params, L1_i, L_params.Length - 1); } }
            L_Result = M_execute_program_LOCAL(X_App, L_params, X_Redirect);
            return L_Result;
        }
        public static String M_execute_program_LOCAL(String X_App, String X_Param, int X_Redirect) {
            String L_Result = "";
            try {
                System.Diagnostics.Process L_p = new System.Diagnostics.Process { 
                    StartInfo = new System.Diagnostics.ProcessStartInfo { FileName = X_App, Arguments = X_Param } };

                // With a redirect value of 0 the command runs through cmd.exe /c with shell
                // execute, the caller waits for it to finish, and the result is always empty.
                if (X_Redirect == 0) {
                    /*This variant always opens a cmd window */
                    L_p.StartInfo = new System.Diagnostics.ProcessStartInfo((System.OperatingSystem.IsWindows() ? "" : System.AppContext.BaseDirectory) + "cmd.exe", "/c " + (X_App + " " + X_Param).TrimEnd()); // Linux: stubs/cmd.exe beside the program
                    L_p.StartInfo.UseShellExecute = true;
                    L_p.Start();
                    L_p.WaitForExit();
                    L_Result = "";
                } else {
                    L_p.StartInfo.UseShellExecute = false;
                    // Bit 1 of X_Redirect captures standard output and bit 2 captures standard
                    // error; a value of 3 captures both.
                    L_p.StartInfo.RedirectStandardOutput = ((X_Redirect & 1) != 0);
                    L_p.StartInfo.RedirectStandardError = ((X_Redirect & 2) != 0);
                    L_p.Start();
                    // Standard output is read asynchronously before standard error is drained, so
                    // a full output pipe cannot block the child while this thread waits on the
                    // error stream.
                    System.Threading.Tasks.Task<String> L_out = ((X_Redirect & 1) != 0) ? L_p.StandardOutput.ReadToEndAsync() : null;
                    if ((X_Redirect & 2) != 0 && !L_p.StandardError.EndOfStream) { L_Result += L_p.StandardError.ReadToEnd(); }
                    // With both bits set, the error text comes first in the result, followed by
                    // the output text.
                    if (L_out != null) { L_Result += L_out.Result; }
                    L_p.WaitForExit();
                }
            } catch (Exception X_ex) {
                // Failures are returned as text after a line break, not thrown, so callers must
                // inspect the returned string.
                L_Result += "\r\n" + X_ex.Message;
            }
            return L_Result;
        }
        public static bool M_Start_program_ok(String X_App, String X_Param) {
            bool L_Result = false;
            if (M_TEST()) {AL4_system.STOP("In TEST mode, can not start external programs");}
            // True only when M_start_process returns a nonzero value; an exception during start
            // becomes 0 and therefore false.
            L_Result = !(M_start_process(X_App, X_Param, true, true) == 0); return L_Result;
        }
        public static void M_Start_program(String X_App, String X_Param) {
            if (M_TEST()) {AL4_system.STOP("In TEST mode, can not start external programs");}
            M_start_process(X_App, X_Param, true, true);
        }
        public static void M_Start_program_hidden(String X_App, String X_Param) {
            if (M_TEST()) {AL4_system.STOP("In TEST mode, can not start external programs");}
            M_start_process(X_App, X_Param, false, true);
        }
        public static int M_start_process(String X_App, String X_Param, bool X_Visible, bool X_Set_env) {
            int L_Result = 0;
            try {
                L_Result = System_functions.Start_program(X_App, X_Param, X_Visible, X_Set_env);
            } catch {L_Result = 0;}
            return L_Result;
        }
        public static void M_Stop_if_test(String X_T) {
            if (!M_TEST()) {return;}
            if (C_String_functions.M_Lower(X_T).Contains("test")) {return;}
            AL4_system.STOP("In test mode files can not be changed unless these have 'test' substring in a name or a path");
        }
        public static void M_Profiler_save_reset() {AL4_system.Profiler_save_reset();}
        public static void M_System_beep() {Console.Beep();}
        public static void M_System_tone_beep(int X_Freq, int X_Dur) {Console.Beep(X_Freq, X_Dur);}
        public static void M_Sleep(int X_M) {System.Threading.Thread.Sleep(X_M);}
        public static int M_Ref_count(Ref_obj X_Obj) {
            int L_Result = 0;
            L_Result = X_Obj.Count; return L_Result;
        }
        public static int M_Total_obj_index(Ref_obj X_Obj) {
            int L_Result = 0;
            L_Result = X_Obj.Obj.TOTAL_obj_index; return L_Result;
        }
        public static void M_Allocate_bytes(ArrayByte X_Buffer, int X_Size) {
            ((DynAByte)X_Buffer).Reallocate(X_Size);
        }
        public static void M_Save_strings_to_file(ArrayStr X_S, String X_Path) {
            // The StreamWriter replaces any existing file, and each array entry becomes one line.
            System.IO.StreamWriter L_str = new System.IO.StreamWriter(X_Path);
            for (int L1_i = 0; L1_i < X_S.Count; L1_i ++) {L_str.WriteLine(X_S[L1_i]);}
            L_str.Close();
        }
        public static String M_Absolute_path(String X_Path) {
            String L_Result = "";
            // An empty path resolves to the working directory with its trailing backslash; paths
            // GetFullPath rejects come back unchanged.
            if ("".Equals(X_Path)) { L_Result = M_Get_working_dir(); return L_Result; }
            try { L_Result = System.IO.Path.GetFullPath(X_Path); }
            catch (Exception) { L_Result = X_Path; }
            return L_Result;
        }
        public static int M_Trace_levels() {
            int L_Result = 0;
            L_Result = AL4_system.Get_trace_levels(); return L_Result;
        }
        public static String M_Trace_fun(int X_Level) {
            String L_Result = "";
            L_Result = AL4_system.Get_trace_fun(X_Level); return L_Result;
        }
        public static int M_Trace_counter(int X_Level) {
            int L_Result = 0;
            L_Result = (int)AL4_system.Get_trace_counter(X_Level); return L_Result;
        }
        public static String M_Trace_stack(int X_Max_levels) {
            String L_Result = ""; int L1_i = 0;
            try {
                // The level count is read again on every pass, and each pass also feeds the shared
                // activity counter.
                for (L1_i = 0; L1_i <= M_Trace_levels() - 1; L1_i ++) { if ((-- AL4_system.global_activity_counter) < 0) { AL4_system.check_long_operation(); }
                    // Stops after X_Max_levels entries; a limit of 2 returns at most two lines
                    // even when the trace is deeper.
                    if (L1_i >= X_Max_levels) { return L_Result; }
                    if (!"".Equals(L_Result)) {L_Result += "\r\n";}
                    // Each line is the function name, a tab, then that level's counter; lines are
                    // separated by CRLF.
                    L_Result = L_Result + M_Trace_fun(L1_i) + '\t' + AL4_system.Str(M_Trace_counter(L1_i));
                }
                return L_Result;
            } catch (OutOfMemoryException X_e) { AL4_system.Any_exception(X_e); if (AL4_system.Recursion_counter > 1) { throw; } return ""; }
        }
        public static byte M_Byte(int X_Value) {
            byte L_Result = 0;
            // The cast keeps only the low 8 bits, so 300 becomes 44 and -1 becomes 255.
            L_Result = (byte)X_Value; return L_Result;
        }
        public static void M_Copy_bytes(ArrayByte X_Dest, ArrayByte X_Source) {
            int L_Max = 0;
            // The number of elements copied is the smaller of the two counts; when either array is
            // empty nothing is copied.
            L_Max = X_Source.Count; if (L_Max > X_Dest.Count) {L_Max = X_Dest.Count;}
            if (L_Max <= 0) {return;}
            M_do_Copy_bytes(X_Dest, X_Source);
        }
        public static void M_do_Copy_bytes(ArrayByte X_Dest, ArrayByte X_Source) {
            // This loop bounds itself by both counts too, so it can be called directly without the
            // caller's length check.
            for (int L1_i = 0; L1_i < X_Source.Count && L1_i < X_Dest.Count; L1_i ++) {X_Dest.set_byte(L1_i, X_Source.get_byte(L1_i));}
        }
        public static void M_Copy_int(ArrayInt X_Dest, ArrayInt X_Source) {
            int L_Max = 0;
            L_Max = X_Source.Count; if (L_Max > X_Dest.Count) {L_Max = X_Dest.Count;}
            if (L_Max <= 0) {return;}
            M_do_Copy_int(X_Dest, X_Source);
        }
        public static void M_do_Copy_int(ArrayInt X_Dest, ArrayInt X_Source) {
            for (int L1_i = 0; L1_i < X_Source.Count && L1_i < X_Dest.Count; L1_i ++) {X_Dest.set_int(L1_i, X_Source.get_int(L1_i));}
        }
        public static void M_Fill_bytes(ArrayByte X_Dest, byte X_Value) {
            // Every element up to the current Count is overwritten; an empty array is left as is.
            for (int L1_i = 0; L1_i < X_Dest.Count; L1_i ++) {X_Dest.set_byte(L1_i, X_Value);}
        }
        public static void M_Fill_int(ArrayInt X_Dest, int X_Value) {
            for (int L1_i = 0; L1_i < X_Dest.Count; L1_i ++) {X_Dest.set_int(L1_i, X_Value);}
        }
    }
}
