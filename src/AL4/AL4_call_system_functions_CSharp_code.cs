/*
 * Runtime helpers for generated AL4 programs: bounds-tolerant array and string access, ordinal
 * substring comparison and LIKE matching, case conversion with small per-thread caches, number and
 * string conversions, bit rotations, division that does not throw on zero, a per-thread error
 * list, test and profiler output files, and console output. The call-trace getters read the pair
 * stack in Stack_functions up to SP_fun. Any_exception fills the thread's Errors list, and
 * Errors_count and Errors_info read it back. Write passes all output through the replaceable
 * Redirect_write delegate. AL4_log_methods keeps one log file open across calls until it gets an
 * empty method name or a reset.
 */
using AL4;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace AL4
{
    public partial class AL4_system
    {
        // To check for stack overflow and to detect infinitive loops in programs
        public static int Recursion_counter = 0;
        public static int Max_recursion_deep = 128; // Default maximum recursion deep
        /// <summary>
        /// Entries are stored in pairs: the lower slot holds an index into Function_names and the
        /// next slot holds a counter. SP_fun counts slots, so it is twice the number of levels.
        /// </summary>
        public static Int64[] stack_functions = new Int64[4096];
        /// <summary>
        /// Recreates a 4096-slot array if the field has been set to null.
        /// </summary>
        public static Int64[] Stack_functions { get {
                                if (stack_functions == null) stack_functions = new Int64[4*1024];
                                return stack_functions; } }
        public static int SP_fun = 0; // stack top
        [ThreadStatic]
        public static long prev_stopwatch = 0;

        public static long Test_caller = 0;
        public static System.Collections.Generic.List<string> System_parameters = new System.Collections.Generic.List<string>();
        [ThreadStatic]
        private static int last_uppered_lowered; // 0 - ToUpper1; 1 - ToLower1
        [ThreadStatic]
        public static string last1_uppered = null, uppered1 = null, last2_uppered = null, uppered2 = null;
        [ThreadStatic]
        private static int next_uppered = 0;
        [ThreadStatic]
        public static string last1_lowered = null, lowered1 = null, last2_lowered = null, lowered2 = null;
        [ThreadStatic]
        private static int next_lowered = 0;
        [ThreadStatic]
        public static List<string> Errors = null; // Errors collection of the current thread

        public static bool Need_console = false;
        public delegate void RedirectWrite(string S);
        /// <summary>
        /// Replacing this delegate redirects everything that goes through Write and WriteLine.
        /// </summary>
        public static RedirectWrite Redirect_write = new RedirectWrite(Write_direct);

        [ThreadStatic]
        public static int global_activity_counter = 0;
        public static List<AL4_handler> long_operation_handlers = new List<AL4_handler>(); // if nonempty, used to check long operations
        /// <summary>
        /// Resets this thread's activity counter and disposes the queued finalized objects. The
        /// queue is copied and cleared under its lock, and the objects are disposed after the lock
        /// is released. Handlers run from the last one to the first, so a handler that removes
        /// itself from the list does not cause the next handler to be skipped.
        /// </summary>
        public static void check_long_operation()
        {
            global_activity_counter = 64 * 1024 - 1;
            DynAObjHard[] finalized;
            lock (FixAObj.Finalized_lists)
            {   finalized = FixAObj.Finalized_lists.ToArray();
                FixAObj.Finalized_lists.Clear();
            }
            foreach (DynAObjHard list in finalized) list.Dispose();
            for (int i = long_operation_handlers.Count - 1; i >= 0; i--)
                long_operation_handlers[i].Handler();
        }

        public static int imin(int a, int b) { return a < b ? a : b; }
        public static int imax(int a, int b) { return a > b ? a : b; }

        /// <summary>
        /// Index is checked against the logical size only, so Size must not exceed A.Length. An
        /// out-of-range index returns the default value (false, 0, 0.0 or "") instead of throwing.
        /// </summary>
        public static bool Array_item_bool(bool[] A, int Size, int Index) { return Index >= 0 && Index < Size ? A[Index] : false; }
        public static byte Array_item_byte(byte[] A, int Size, int Index) { return Index >= 0 && Index < Size ? A[Index] : (byte) 0; }
        public static int Array_item_int(int[] A, int Size, int Index) { return Index >= 0 && Index < Size ? A[Index] : 0; }
        public static double Array_item_double(double[] A, int Size, int Index) {
            return Index >= 0 && Index < Size ? A[Index] : 0.0; }
        public static string Array_item_string(string[] A, int Size, int Index) {
            return Index >= 0 && Index < Size ? A[Index] : "";
        }

        public static int Get_trace_levels() { return (SP_fun / 2); }
        public static string Get_trace_fun(int level) {
            // Level 0 is the most recent call, whose pair sits at SP_fun-2 and SP_fun-1. Each
            // deeper level lies two slots lower.
            return level >= 0 && level < SP_fun / 2 ? Function_names[Stack_functions[SP_fun - 2 - level * 2]] : "";
        }
        public static Int64 Get_trace_counter(int level) {
            return level >= 0 && level < SP_fun / 2 ? Stack_functions[SP_fun - 1 - level * 2] : 0;
        }

        // -------------- String functions:
        public static Int64 inc_cnt(ref Int64 counter, ref Int64 stamp) { counter++; return counter; }

        public static string Single_symbol(string S, int Pos)
        {
            // Returns "\0" when Pos is outside the string.
            return Pos >= 0 && S.Length > Pos ? "" + S[Pos] : "\0";
        }

        public static string Change_single_symbol(string S, int Pos, string New_ch)
        {
            if (Pos >= 0 && S.Length > Pos)
                S = Substring(S, 0, Pos - 1) + New_ch + Substring(S, Pos + 1, S.Length - 1);
            return S;
        }

        /// <summary>
        /// Takes an inclusive range and clamps it to the string. For example, ("hello", 1, 3) gives
        /// "ell", ("hello", 3, 10) gives "lo", and from &gt; to gives "".
        /// </summary>
        public static string Substring(string S, int from, int to)
        {
            if (from < 0) from = 0;
            if (S.Length <= to) to = S.Length - 1; // to include last char into the range
            if (to - from + 1 <= 0 || S.Length <= from) return "";
            return S.Substring(from, to - from + 1);
        }

        // Get substring S1 from position from1 to to1; do the same for S2, compare as the strings: return the comparison result
        public static int CompareSubstrings(string S1, string S2, int from1, int to1, int from2, int to2)
        {
            if (from1 < 0) from1 = 0;
            if (from2 < 0) from2 = 0;
            int t1 = to1;
            if (t1 >= S1.Length) t1 = S1.Length - 1;
            int t2 = to2;
            if (t2 >= S2.Length) t2 = S2.Length - 1;
            // Compares UTF-16 code units and returns the difference at the first mismatch. If the
            // S2 range runs out first, the result is 1; if the S1 range runs out first, it is -1.
            // For example, "abc"[0..1] against "abd"[0..2] matches "ab", then ends with j = 2 <=
            // t2, so the result is -1.
            int j = from2;
            for (int i = from1; i <= t1; i++)
            {
                if (j > t2)
                {
                    if (i <= t1)
                        return 1;
                    break;
                }
                int d = S1[i] - S2[j];
                if (d != 0) return d;
                j++;
            }
            if (j <= t2) return -1;
            return 0;
        }

        // Get substring S1 from position from1 to to1; compare it with another string S2: return the comparison result
        public static int CompareSubstrWithStr(string S1, int from1, int to1, string S2)
        {
            int t1 = to1;
            if (from1 < 0) from1 = 0;
            if (t1 >= S1.Length) t1 = S1.Length - 1;
            // Works like CompareSubstrings, with the whole of S2 as the second range.
            int j = 0;
            for (int i = from1; i <= t1; i++)
            {
                if (j >= S2.Length)
                {
                    if (i <= t1)
                        return 1;
                    break;
                }
                int d = S1[i] - S2[j];
                if (d != 0) return d;
                j++;
            }
            if (j < S2.Length) return -1;
            return 0;
        }

        public static bool like_str(string S1, string S2)
        {
            // The folding direction follows the last ToUpper1/ToLower1 call on this thread; if
            // neither has run, it is upper case. S2 acts as the pattern.
            string S11 = last_uppered_lowered == 0 ? ToUpper1(S1) : ToLower1(S1), S22 =
                   last_uppered_lowered == 0 ? ToUpper1(S2) : ToLower1(S2);
            bool res = S11 == S22;
            if (res)
                return true;
            // Wildcard matching is attempted only when the folded pattern contains % or ?.
            // Otherwise the strings were already found unequal.
            if (!S22.Contains('%') && !S22.Contains('?'))
                return false;
            res = AL4_project.C_String_functions.M_Like(S11, S22);
            return res;
        }

        // Optimize method to avoid multiple copying of the same string: call ToUpper1 = S.ToUpper(), etc.
        public static string ToUpper1(string s)
        {
            last_uppered_lowered = 0;
            // While a slot is still empty, a null s matches it and returns that slot's null result
            // instead of throwing.
            if ((object)s == (object)last1_uppered)
            {
                next_uppered = 0; return uppered1;
            }
            if ((object)s == (object)last2_uppered)
            {
                next_uppered = 1; return uppered2;
            }
            // A miss fills the slot not used last. For example, A fills slot 2 and B fills slot 1;
            // a repeated A hits slot 2, and then C replaces B, so A is kept.
            next_uppered = 1 - next_uppered;
            if (next_uppered == 0)
            {
                last1_uppered = s;
                return uppered1 = s.ToUpper();
            }
            last2_uppered = s;
            return uppered2 = s.ToUpper();
        }
        /// <summary>
        /// Mirrors ToUpper1 with its own cache and slot marker.
        /// </summary>
        public static string ToLower1(string s)
        {
            last_uppered_lowered = 1;
            if ((object)s == (object)last1_lowered)
            {
                next_lowered = 0; return lowered1;
            }
            if ((object)s == (object)last2_lowered)
            {
                next_lowered = 1; return lowered2;
            }
            next_lowered = 1 - next_lowered;
            if (next_lowered == 0)
            {
                last1_lowered = s;
                return lowered1 = s.ToLower();
            }
            last2_lowered = s;
            return lowered2 = s.ToLower();
        }

        public static bool ArrayContains(byte[] A, byte Value)
        {
            for (int i = 0; i < A.Length; i++)
                if (A[i] == Value) return true;
            return false;
        }

        public static bool ArrayContains(int[] A, int Value)
        {
            for (int i = 0; i < A.Length; i++)
                if (A[i] == Value) return true;
            return false;
        }

        /// <summary>
        /// Widens the byte so it can be compared against the int elements.
        /// </summary>
        public static bool ArrayContains(int[] A, byte bValue)
        {
            int Value = bValue;
            for (int i = 0; i < A.Length; i++)
                if (A[i] == Value) return true;
            return false;
        }

        /// <summary>
        /// Uses string ==, so it compares contents and matches null elements against a null Value.
        /// </summary>
        public static bool ArrayContains(string[] A, string Value)
        {
            for (int i = 0; i < A.Length; i++)
                if (A[i] == Value) return true;
            return false;
        }

        public static bool ArrayContains<T>(T[] A, T Value)
        {
            for (int i = 0; i < A.Length; i++)
                if (EqualityComparer<T>.Default.Equals(A[i], Value)) return true;
            return false;
        }

        public static bool op_equal_str(string S1, string S2) { return S1 == S2; }
        /// <summary>
        /// The cast keeps one UTF-16 code unit; for example, Chr(65) gives "A".
        /// </summary>
        public static string Chr(int Code) { return "" + (char)Code; }
        public static string Single_symbol_str(char C) { return "" + C; }
        public static string char_str(char C) { return "" + C; }

        /// <summary>
        /// Unlike Change_single_symbol, this uses ordinary Substring calls. An index outside the
        /// string returns S unchanged.
        /// </summary>
        public static string Replace_symbol(string S, int i, string r)
        {
            if (i < 0 || i >= S.Length) return S;
            return S.Substring(0, i) + r + S.Substring(i + 1);
        }

        // -------------- Number to string conversions:
        public static string Str(int x)
        {
            return x.ToString();
        }

        public static string Str(double x)
        {
            // Uses the current culture's ToString and then swaps the decimal comma for a dot.
            string s = x.ToString().Replace(',', '.'); // decimal comma of some locales is replaced with a dot
            if (Double.IsInfinity(x) || Double.IsNaN(x)) // handle +-INF / NAN constants
            {
                if (Double.IsNegativeInfinity(x)) return "-INF";
                if (Double.IsPositiveInfinity(x)) return "+INF";
                if (Double.IsNaN(x)) return "NAN_constant";
            }
            s = s.Replace('e', 'E');
            // Scans backwards and deletes zeros that follow E or a sign. For example, "1E-05"
            // becomes "1E-5" when i reaches the '-'.
            for (int i = s.Length - 2; i > 0; i--) { // remove leading zeros of the exponent
                if (s[i] == '-' || s[i] == '+' || s[i] == 'E')
                    while (s[i + 1] == '0' && i < s.Length - 1)
                        s = s.Substring(0, i + 1) + s.Substring(i + 2);
            }
            return s;
        }

        public static string Str(bool x) { return x ? "TRUE" : "FALSE"; }

        public static string Null_to_EOF(string may_be_null)
        {
            if (may_be_null == null)
                return "\x1a"; // EOF
            return may_be_null;
        }

        // -------------- String to number conversions:
        public static Int32 Int(string s)
        {
            Int32 i = 0, int_32 = 0;
            bool neg = false;
            if (s == "")
                return int_32;
            int start = 0;
            if (s[start] == '-') { start++; neg = true; } else
            if (s[start] == '+') start++;
            // Underline separators are skipped
            for (i = start; i < s.Length; i++)
                if (s[i] != '_') {
                    if (s[i] >= '0' && s[i] <= '9')
                        int_32 = int_32 * 10 + (s[i] - '0');
                    else
                        break;
                }
            return neg ? -int_32 : int_32;
        }

        /// <summary>
        /// The cast truncates toward zero: 2.9 gives 2 and -2.9 gives -2.
        /// </summary>
        public static int RealAsInt(double X) { return (int)X; }
        public static int EnumAsInt(int X) { return X; }

        /// <summary>
        /// Emits the low 16 bits as four upper-case hex digits, most significant first. Each pass
        /// takes bits 12-15 and then shifts the next nibble into place, so 0x1A3 gives "01A3".
        /// </summary>
        private static string hex16(Int32 value16)
        {
            Int32 val1 = value16;
            string res = "";
            for (int i = 0; i < 4; i++)
            {
                int j = (val1 >> 12) & 0xF;
                val1 <<= 4;
                if (j < 10)
                    res = res + ((char)('0' + j));
                else
                    res = res + ((char)('A' + (j - 10)));
            }
            return res;
        }

        /// <summary>
        /// Each char becomes four digits, so "A" gives "0041" and the output is four times as long
        /// as s.
        /// </summary>
        public static string StrHex16(string s) // encode each symbol with four hex digits
        {
            string res = "";
            for (int i = 0; i < s.Length; i++)
                res += hex16(s[i]);
            return res;
        }

        public static int ShiftLeft(int i, int n) { return i << n; }
        public static int ShiftRight(int i, int n) { return (int)(((uint)i) >> n); } // logical shift: highest bits are filled with 0

        /// <summary>
        /// Rotates only the low m bits left by one and leaves the higher bits unchanged. Shifting
        /// by m-1 and then by 1 gives a mask of 0 when m = 32, where a single shift by 32 would
        /// not. For example, with m = 4 and i = 1001b, ((i&lt;&lt;1) &amp; 1111b) = 0010b, plus bit
        /// 3 moved down to bit 0, gives 0011b.
        /// </summary>
        public static int RotateLeft(int i, int m)
        {
            uint mask_left = (uint.MaxValue << (m - 1)) << 1;
            uint res = mask_left & (uint)i | ((uint)(i << 1) & (~mask_left)) | (((uint)i & (~mask_left)) >> (m - 1));
            return (int)res;
        }

        /// <summary>
        /// Rotates the low m bits right by one. Bit 0 moves up to bit m-1 and the rest of the field
        /// shifts down. For example, with m = 4 and i = 1001b, 1000b | 0100b gives 1100b.
        /// </summary>
        public static int RotateRight(int i, int m)
        {
            uint mask_left = (uint.MaxValue << (m - 1)) << 1;
            uint res = mask_left & (uint)i | ((uint)(i << (m - 1)) & (~mask_left)) | (((uint)i & (~mask_left)) >> 1);
            return (int)res;
        }

        // First position of Pattern in S
        public static int Find_str(string S, string Pattern)
        {
            // IndexOf(string) returns -1 when there is no match and 0 for an empty Pattern.
            int res = S.IndexOf(Pattern);
            return res;
        }

        // Standard predefined functions by language:
        public static Boolean Is_none(Ref_obj obj)
        {
            return obj.Obj.Is_NONE_object;
        }

        public static double Safe_div(double X, double Y)
        {
            // A zero divisor gives +Infinity only for a positive X; X of zero, a negative X or NaN
            // gives -Infinity.
            if (Y == 0) return X > 0 ? Double.PositiveInfinity : Double.NegativeInfinity;
            try {
                return X / Y;
            }
            catch (Exception E) {
                AL4_system.Any_exception(E);
            }
            return Double.NaN;
        }
        public static Int32 Safe_div_int(Int32 X, Int32 Y)
        {
            // As with Safe_div, X = 0 with Y = 0 gives Int32.MinValue.
            if (Y == 0) return X > 0 ? Int32.MaxValue : Int32.MinValue;
            return X / Y;
        }
        public static Int32 Safe_rest(Int32 X, Int32 Y)
        {
            if (Y == 0) return X;
            return X % Y;
        }
        public static void STOP(string message) { throw new Stop(message); }

        /// <summary>
        /// The list is capped at 10 entries. When it is full, entry 5 is removed and the new entry
        /// 5 is blanked before the add. This keeps the first five errors, a "" gap marker, and the
        /// four newest entries.
        /// </summary>
        public static void Any_exception(Exception E) { // Just set a hardware exception or error in the enclosing program
            if (Errors == null) Errors = new List<string>();
            if (Errors.Count >= 10)
            {
                Errors.RemoveAt(5);
                Errors[5] = ""; // keep the first errors when the list overflows
            }
            Errors.Add(E.GetType().Name + ": " + E.Message);
        }
        public static void Reset_errors() { Errors = null; }
        public static Int32 Errors_count() { return Errors == null ? 0 : Errors.Count; }
        public static string Errors_info(Int32 index) {
            return Errors == null || index < 0 || index >= Errors.Count ? "" : Errors[index];
        }

        /// <summary>
        /// Walks X's chain of base objects and returns X if any level's instance object equals
        /// None_y.Obj; otherwise it returns None_y.
        /// </summary>
        public static Ref_obj As_obj(Ref_obj X, Ref_obj None_y)
        {
            for (AL4_object cur = X.Obj; cur != null; cur = cur.NONE_base_obj())
                if (cur.NONE_obj_instance().Obj == None_y.Obj)
                    return X;
            return None_y;
        }

        public static string Start_dir()
        {
            return Startup_path();
        }

        /// <summary>
        /// Takes the program path from the raw command line: the text inside the leading quotes, or
        /// else the text up to the first space. It falls back to the base directory when no
        /// directory can be found, and the result always ends with a backslash.
        /// </summary>
        public static string Startup_path()
        {
            string start_dir = Environment.CommandLine;
            if (start_dir[0] == '"') {
                start_dir = start_dir.Substring(1);
                int i = start_dir.IndexOf('"');
                start_dir = start_dir.Substring(0, i);
            } else {
                int i = start_dir.IndexOf(' ');
                if (i > 0)
                    start_dir = start_dir.Substring(0, i);
            }
            start_dir = Path.GetDirectoryName(start_dir);
            if (string.IsNullOrEmpty(start_dir)) start_dir = AppDomain.CurrentDomain.BaseDirectory;
            if (start_dir[start_dir.Length - 1] != '\\')
                start_dir += '\\';
            return start_dir;
        }

        /// <summary>
        /// Restores every non-negative entry from init_test_lines and keeps negative entries. It
        /// stops at the first index past the end of init_test_lines.
        /// </summary>
        public static void Clear_test_data(long[] test_lines, long[] init_test_lines)
        {
            for (int i = 0; i < test_lines.Length; i++)
                if (test_lines[i] >= 0) {
                    if (i >= init_test_lines.Length) return;
                    test_lines[i] = init_test_lines[i];
                }
        }

        /// <summary>
        /// Marks the entries in [from, to) with -from; for example, from = 3 and to = 6 sets
        /// entries 3-5 to -3. With from = 0 the mark is 0, which is non-negative, so
        /// Clear_test_data restores those entries.
        /// </summary>
        public static void Remove_test_data(long[] test_lines, int from, int to)
        {
            for (int i = from; i < to; i++) {
                if (i >= test_lines.Length)
                    return;
                test_lines[i] = -from;
            }
        }

        public static void Output_test_data(long[] test_lines, List<int> test_assert, List<string> test_assert_failed_text,
                                            string Class_test_file, string Class_path_source)
        {
            string dest_path = Class_test_file;
            string s = "";
            // The writer replaces any existing file; the finally block closes it even if writing
            // fails.
            var file = new StreamWriter(dest_path);
            try
            {
                file.WriteLine("source: " + Class_path_source);
                for (int i = 0; i < test_lines.Length; i++)
                {
                    s += "" + test_lines[i] + " ";
                    // A line is written once it reaches 75 chars, so a line can run slightly past
                    // that length.
                    if (s.Length >= 75) // keep lines of the result file short
                    {
                        file.WriteLine(s);
                        s = "";
                    }
                }
                if (s != "") file.WriteLine(s);
                if (test_assert != null)
                {
                    file.WriteLine("* assertions failed in lines:");
                    for (int i = 0; i < test_assert.Count; i++)
                    {
                        file.Write(""+test_assert[i]);
                        // test_assert_failed_text is read at the same index, so it must be at
                        // least as long as test_assert.
                        if (test_assert_failed_text[i] != "")
                            file.Write(" "+test_assert_failed_text[i]);
                        file.WriteLine("");
                    }
                }
            }
            finally {
                file.Close();
            }
        }

        public static void Assertion_failed(int line, ref List<int> test_assert, ref List<string> test_assert_failed_text, string text_if_failed)
        {
            // Both lists are created together so their indexes stay paired; they are passed by ref
            // so the caller receives them.
            if (test_assert == null)
            {
                test_assert = new List<int>();
                test_assert_failed_text = new List<string>();
            }
            test_assert.Add(line);
            test_assert_failed_text.Add(text_if_failed);
        }
        public static void Profiler_save_reset() {
            // every generated class with $PROFILER has Collect_cnt: it adds its counters to the list and resets them
            List<string> all_cnts = new List<string>();
            foreach (Type T in System.Reflection.Assembly.GetEntryAssembly().GetTypes())
            {
                // GetMethod with a type array finds only public methods, and only static ones are
                // invoked.
                System.Reflection.MethodInfo M = T.GetMethod("Collect_cnt", new Type[] { typeof(List<string>) });
                if (M != null && M.IsStatic) M.Invoke(null, new object[] { all_cnts });
            }
            // Appends to the file and writes nothing when no counters were collected.
            if (all_cnts.Count > 0) File.AppendAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Profiler.txt"), all_cnts);
        }

        public static void Write_direct(string S)
        {
            Console.Write(S);
        }

        public static void Write(string S)
        {            
            // The flag is cleared first, so each request allocates a console at most once.
            if (Need_console)
            {
                Need_console = false;
                if (Environment.OSVersion.Platform == PlatformID.Win32NT) AllocConsole(); // Windows only (Linux: the console is there)
            }
            Redirect_write(S);
        }

        [DllImport("kernel32.dll")]
        private static extern bool AllocConsole(); // to allocate console if a GUI program wants to output some strings to the console

        public static void WriteLine(string S)
        {
            // Always appends "\n" rather than Environment.NewLine.
            Write(S + "\n");
        }

        public static void Save_strings(List<string> L, string Path)
        {
            try
            {
                var file = new StreamWriter(Path);
                for (int i = 0; i < L.Count(); i++)
                    file.WriteLine(L[i]);
                file.Close();
            }
            catch(Exception E) { Any_exception(E); }
        }
    }

    // $LOG_METHODS: the generated methods call log_method at their start (reset_logging in the $LOG_RESET method,
    // disable_log(+1/-1) around methods of $DO_NOT_LOG classes); Main calls log_method("") at its end
    public class AL4_log_methods
    {
        /// <summary>
        /// A nesting count: logging resumes only after every +1 is matched by a -1.
        /// </summary>
        static int disabled = 0;
        static StreamWriter log_file = null;
        /// <summary>
        /// Opens the file on demand; a new StreamWriter replaces the file, so logging starts afresh
        /// after each close. An empty Method closes the file, even one opened by this same call.
        /// Each line is flushed at once.
        /// </summary>
        public static void log_method(string Method)
        {
            if (disabled > 0) return;
            if (log_file == null)
                log_file = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log_methods.txt"));
            if (Method == "") { log_file.Close(); log_file = null; return; }
            log_file.WriteLine(Method);
            log_file.Flush();
        }
        public static void reset_logging()
        {
            if (log_file != null) log_file.Close();
            log_file = null;
        }
        public static void disable_log(int Delta)
        {
            disabled += Delta;
        }
    }
}
