/*
 * Console access layer: static helpers set and remember foreground and background colours, build
 * ANSI SGR escape strings from colour numbers 0–15, and M_Extended_write replays such strings by
 * parsing their escape sequences into colour calls instead of printing them. Other helpers read
 * keys, keep a Ctrl+Z end-of-input flag shared through Console_functions, move the cursor, resize
 * the buffer, and read integers or reals by echoing typed characters. The instance side follows
 * the AL4 object pattern: New builds an object with its hard and weak links and its method table.
 * init_class_C_Console must run first, because it creates the NONE and dummy objects that
 * NONE_obj_instance hands out.
 */
#pragma warning disable 162, 219, 109
using AL4;
using static AL4.AL4_system;
namespace AL4_project
{
    public class C_Console : AL4.AL4_object
    {
        public static int First_localize_item = (int) (0);
        public static C_Console NoneObj_C_Console;
        public static C_Console DummyObj_C_Console;
        /// <summary>
        /// Display names indexed by colour number 0–15, the same numbering that M_Fg, M_Bg and the
        /// System.ConsoleColor casts use; for example index 4 is 'MAROON', which M_Fg turns into
        /// SGR 31.
        /// </summary>
        public static string[] Names_E_colors = new string[]
        { "'BLACK'", "'BLUE'", "'GREEN'", "'TEAL'", "'MAROON'", "'MAGENTA'", "'OLIVE'", "'SILVER'", "'GRAY'", "'LIGHT_BLUE'", "'LIME'", "'CYAN'", "'RED'", "'FUCHSIA'", "'YELLOW'", "'WHITE'" };
        /// <summary>
        /// Names indexed by the M_Con argument, so 0 'RESET' yields the reset sequence and 4
        /// 'INVERSE' yields SGR 7.
        /// </summary>
        public static string[] Names_E_special_con = new string[]
        { "'RESET'", "'HI'", "'SAVE'", "'PREV'", "'INVERSE'" };
        public static FixAStr DATA = new FixAStr (new string []
        { "" });
        /// <summary>
        /// Typed view of the inherited write field. New and New_nofields point it at the object
        /// itself, while init_class_C_Console points the NONE object's field at the dummy object.
        /// </summary>
        public C_Console Write
        {
            get
            {
                return (C_Console) (write);
            }
            set
            {
                write = value;
            }
        }
        /// <summary>
        /// Builds a fully initialised object. The links are created before Write and field setup so
        /// both can refer to them, and the caller receives the hard link rather than the object.
        /// </summary>
        public static Ref_obj New ()
        {
            C_Console Result = new C_Console ();
            Result.hard_link = new Ref_obj (Result, 0);
            Result.weak_link = new Ref_obj (Result, 1);
            Result.Write = Result;
            Do_init_fields (Result);
            return Result.hard_link;
        }
        /// <summary>
        /// Has no fields to initialise; it is the step New runs after wiring the links.
        /// </summary>
        public static void Do_init_fields (C_Console Result)
        { }
        /// <summary>
        /// Like New, but passes 2 instead of 0 for the hard link and skips Do_init_fields;
        /// init_class_C_Console uses it for the NONE and dummy objects.
        /// </summary>
        public static Ref_obj New_nofields ()
        {
            C_Console Result = new C_Console ();
            Result.hard_link = new Ref_obj (Result, 2);
            Result.weak_link = new Ref_obj (Result, 1);
            Result.Write = Result;
            return Result.hard_link;
        }
        /// <summary>
        /// Creates an object through New, then registers owner as its owner through Owned_by before
        /// returning the hard link.
        /// </summary>
        public static Ref_obj New_owned (Ref_obj owner)
        {
            Ref_obj Result = New ();
            Result.Obj.Owned_by (owner);
            return Result;
        }
        /// <summary>
        /// Must run before NONE_obj_instance or any use of NoneObj_C_Console, which stays null
        /// until then. The NONE object gets a hard-link count of -1 and the NONE flag, and both it
        /// and the dummy receive Noneclass_C_Console method tables whose Erase does nothing.
        /// </summary>
        public static void init_class_C_Console ()
        {
            NoneObj_C_Console = (C_Console) (New_nofields ().Obj);
            NoneObj_C_Console.hard_link.Count = -1;
            NoneObj_C_Console.Is_NONE_object = true;
            DummyObj_C_Console = (C_Console) (New_nofields ().Obj);
            NoneObj_C_Console.write = DummyObj_C_Console;
            NoneObj_C_Console.DO = new Noneclass_C_Console (NoneObj_C_Console);
            DummyObj_C_Console.DO = new Noneclass_C_Console (DummyObj_C_Console);
        }
        public override AL4_object NONE_base_obj ()
        {
            return null;
        }
        /// <summary>
        /// Returns the shared NONE object's hard link, never a fresh object.
        /// </summary>
        public override Ref_obj NONE_obj_instance ()
        {
            return NoneObj_C_Console.hard_link;
        }
        /// <summary>
        /// Typed access to the method table the constructor stores in DO; for the NONE and dummy
        /// objects this is a Noneclass_C_Console.
        /// </summary>
        public Methods_C_Console Do
        {
            get
            {
                return (Methods_C_Console) (DO);
            }
        }
        public C_Console ()
        {
            DO = new Methods_C_Console (this);
        }
        /// <summary>
        /// The byte is cast straight to System.ConsoleColor, so 0–15 follow that enum's order. The
        /// value is also stored, because M_Get_console_color reads the stored value rather than
        /// asking the console.
        /// </summary>
        public static void M_Console_color (byte X_C)
        {
            System.Console.ForegroundColor = (System.ConsoleColor) ((int) (X_C));
            Console_functions.Last_foreground_color = X_C;
        }
        public static void M_Console_colors (byte X_F, byte X_B)
        {
            System.Console.ForegroundColor = (System.ConsoleColor) ((int) (X_F));
            System.Console.BackgroundColor = (System.ConsoleColor) ((int) (X_B));
            Console_functions.Last_foreground_color = X_F;
            Console_functions.Last_background_color = X_B;
        }
        /// <summary>
        /// Returns the last colour recorded by M_Console_color or M_Console_colors: 0 selects
        /// foreground and any other value selects background.
        /// </summary>
        public static byte M_Get_console_color (int X_Which)
        {
            byte Result = (byte) (0);
            if ((X_Which == 0))
            {
                Result = Console_functions.Last_foreground_color;
            }
            else
            {
                Result = Console_functions.Last_background_color;
            }

            return Result;
        }
        public static void M_Console_ANSI (bool X_Add)
        {
            Console_functions.Console_ANSI_colors (X_Add);
        }
        /// <summary>
        /// Returns true in every case, so M_Fg and M_Bg always go on to build a sequence.
        /// </summary>
        public static bool M_Support_console_ANSI_colors ()
        {
            bool Result = false;
            Result = true;
            return Result;
        }
        /// <summary>
        /// Maps colour numbers 0–7 to the standard SGR foreground codes 30–37 (for example 4 to
        /// 31). Numbers 8–15 become 38;5 sequences carrying three channel values that
        /// M_Extended_write reads back, and any number above 15 yields an empty string.
        /// </summary>
        public static string M_Fg (byte X_C)
        {
            string Result = "";
            if (!(M_Support_console_ANSI_colors ()))
            {
                return Result;
            }

            byte DIRTY_Is0 = X_C;
            if ((DIRTY_Is0 == 0))
            {
                Result = ('\x1b' + "[30m");
            }
            else if ((DIRTY_Is0 == 4))
            {
                Result = ('\x1b' + "[31m");
            }
            else if ((DIRTY_Is0 == 2))
            {
                Result = ('\x1b' + "[32m");
            }
            else if ((DIRTY_Is0 == 6))
            {
                Result = ('\x1b' + "[33m");
            }
            else if ((DIRTY_Is0 == 1))
            {
                Result = ('\x1b' + "[34m");
            }
            else if ((DIRTY_Is0 == 5))
            {
                Result = ('\x1b' + "[35m");
            }
            else if ((DIRTY_Is0 == 3))
            {
                Result = ('\x1b' + "[36m");
            }
            else if ((DIRTY_Is0 == 7))
            {
                Result = ('\x1b' + "[37m");
            }
            else if ((DIRTY_Is0 == 8))
            {
                Result = ('\x1b' + "[38;5;192;192;192m");
            }
            else if ((DIRTY_Is0 == 12))
            {
                Result = ('\x1b' + "[38;5;192;0;0m");
            }
            else if ((DIRTY_Is0 == 10))
            {
                Result = ('\x1b' + "[38;5;0;192;0m");
            }
            else if ((DIRTY_Is0 == 14))
            {
                Result = ('\x1b' + "[38;5;192;192;0m");
            }
            else if ((DIRTY_Is0 == 9))
            {
                Result = ('\x1b' + "[38;5;0;0;192m");
            }
            else if ((DIRTY_Is0 == 13))
            {
                Result = ('\x1b' + "[38;5;192;0;192m");
            }
            else if ((DIRTY_Is0 == 11))
            {
                Result = ('\x1b' + "[38;5;0;192;192m");
            }
            else if ((DIRTY_Is0 == 15))
            {
                Result = ('\x1b' + "[38;5;192;192;192m");
            }

            return Result;
        }
        /// <summary>
        /// Same mapping as M_Fg, but with background codes 40–47 and 48;5 sequences; numbers above
        /// 15 give an empty string.
        /// </summary>
        public static string M_Bg (byte X_C)
        {
            string Result = "";
            if (!(M_Support_console_ANSI_colors ()))
            {
                return Result;
            }

            byte DIRTY_Is0 = X_C;
            if ((DIRTY_Is0 == 0))
            {
                Result = ('\x1b' + "[40m");
            }
            else if ((DIRTY_Is0 == 4))
            {
                Result = ('\x1b' + "[41m");
            }
            else if ((DIRTY_Is0 == 2))
            {
                Result = ('\x1b' + "[42m");
            }
            else if ((DIRTY_Is0 == 6))
            {
                Result = ('\x1b' + "[43m");
            }
            else if ((DIRTY_Is0 == 1))
            {
                Result = ('\x1b' + "[44m");
            }
            else if ((DIRTY_Is0 == 5))
            {
                Result = ('\x1b' + "[45m");
            }
            else if ((DIRTY_Is0 == 3))
            {
                Result = ('\x1b' + "[46m");
            }
            else if ((DIRTY_Is0 == 7))
            {
                Result = ('\x1b' + "[47m");
            }
            else if ((DIRTY_Is0 == 8))
            {
                Result = ('\x1b' + "[48;5;192;192;192m");
            }
            else if ((DIRTY_Is0 == 12))
            {
                Result = ('\x1b' + "[48;5;192;0;0m");
            }
            else if ((DIRTY_Is0 == 10))
            {
                Result = ('\x1b' + "[48;5;0;192;0m");
            }
            else if ((DIRTY_Is0 == 14))
            {
                Result = ('\x1b' + "[48;5;192;192;0m");
            }
            else if ((DIRTY_Is0 == 9))
            {
                Result = ('\x1b' + "[48;5;0;0;192m");
            }
            else if ((DIRTY_Is0 == 13))
            {
                Result = ('\x1b' + "[48;5;192;0;192m");
            }
            else if ((DIRTY_Is0 == 11))
            {
                Result = ('\x1b' + "[48;5;0;192;192m");
            }
            else if ((DIRTY_Is0 == 15))
            {
                Result = ('\x1b' + "[48;5;192;192;192m");
            }

            return Result;
        }
        /// <summary>
        /// Builds the control sequence for an index into Names_E_special_con: 0 gives SGR 0, 1
        /// gives SGR 1 and 4 gives SGR 7, while indexes above 4 give an empty string.
        /// </summary>
        public static string M_Con (byte X_Sp)
        {
            string Result = "";
            byte DIRTY_Is0 = X_Sp;
            if ((DIRTY_Is0 == 0))
            {
                Result = ('\x1b' + "[0m");
            }
            else if ((DIRTY_Is0 == 1))
            {
                Result = ('\x1b' + "[1m");
            }
            else if ((DIRTY_Is0 == 2))
            {
                Result = ('\x1b' + "[108m");
            }
            else if ((DIRTY_Is0 == 3))
            {
                Result = ('\x1b' + "[109m");
            }
            else if ((DIRTY_Is0 == 4))
            {
                Result = ('\x1b' + "[7m");
            }

            return Result;
        }
        /// <summary>
        /// Returns the index of the first 'm' or ';' at or after X_Index, or the string length when
        /// neither is found; for "31;1m" scanned from 0 it returns 2.
        /// </summary>
        public static int M_scan_to_m (string X_S, int X_Index)
        {
            int Result = 0;
            int DO_NOT_WARN_I = 0;
            int DIRTY_Lower0 = (int) (X_Index);
            int DIRTY_Upper1 = (int) ((((X_S . Length - 1) + 1) - 1));
            for (DO_NOT_WARN_I = DIRTY_Lower0; DO_NOT_WARN_I <= DIRTY_Upper1; DO_NOT_WARN_I += 1)
            {
                if (((global_activity_counter = global_activity_counter - 1)) < 0)
                {
                    AL4.AL4_system.check_long_operation ();
                }

                if (("m;" . Contains (Single_symbol (X_S, DO_NOT_WARN_I))))
                {
                    Result = DO_NOT_WARN_I;
                    return Result;
                }
            }

            Result = X_S . Length;
            return Result;
        }
        /// <summary>
        /// Writes text that may contain escape sequences. Ordinary characters are printed one at a
        /// time, and each SGR parameter becomes an M_apply_color_ansi call instead of being
        /// written. Skip is the read position and moves independently of I; the method returns once
        /// Skip passes the end.
        /// </summary>
        public static void M_Extended_write (string X_S)
        {
            int Skip = 0;
            bool Only_fg_color = false;
            bool In_ansi_seq = false;
            int I = 0;
            int Start = 0;
            string Param = "";
            int Color_red = 0;
            int Color_green = 0;
            int Color_blue = 0;
            // Fast path: text without an escape character is written in a single call.
            if (!(X_S . Contains ('\x1b' . ToString ())))
            {
                M_Write_direct (X_S);
                return;
            }

            Skip = - 1;
            Only_fg_color = false;
            In_ansi_seq = false;
            int DIRTY_Lower0 = (int) (0);
            int DIRTY_Upper1 = (int) ((((X_S . Length - 1) + 1) - 1));
            for (I = DIRTY_Lower0; I <= DIRTY_Upper1; I += 1)
            {
                if (((global_activity_counter = global_activity_counter - 1)) < 0)
                {
                    AL4.AL4_system.check_long_operation ();
                }

                Skip = Skip + 1;
                if (Skip >= X_S . Length)
                {
                    return;
                }

                // An escape followed by '[' opens a sequence. If the part up to the next 'm'
                // contains ':', Only_fg_color is set and plain single parameters are not applied.
                // Skip then moves past the two opening characters to the first parameter.
                if ((('\x1b' . ToString () . Equals (Single_symbol (X_S, Skip))) && ("[" . Equals (Single_symbol (X_S, Skip + 1)))))
                {
                    In_ansi_seq = true;
                    Only_fg_color = Substring (X_S, Skip, AL4_project.C_String_functions.M_Find_from (X_S, Skip, "m")) . Contains (":");
                    Skip = Skip + 2;
                }

                if (!(In_ansi_seq))
                {
                    M_Write_direct (Single_symbol (X_S, Skip));
                }
                else if (("m" . Equals (Single_symbol (X_S, Skip))))
                {
                    // The terminating 'm' closes the sequence and is not printed.
                    In_ansi_seq = false;
                }
                else
                {
                    // Reads one parameter: Skip lands on its ';' or 'm' terminator and Param takes
                    // the characters before it. Substring's end index is inclusive here, as the
                    // backspace handling in M_Input_int also shows.
                    Start = Skip;
                    Skip = M_scan_to_m (X_S, Start);
                    Param = Substring (X_S, Start, Skip - 1);
                    string [] DO_NOT_WARN_DIRTY_ARRAY0 =
                    {
                        "38",
                        "48"};
                    // Sequences of the form 38;5;r;g;b or 48;5;r;g;b are read as three channels
                    // packed as red + green<<8 + blue<<16, so 38;5;192;0;0 gives 192 and
                    // 38;5;0;192;0 gives 49152. A middle value other than 5 applies nothing.
                    if ((ArrayContains (DO_NOT_WARN_DIRTY_ARRAY0, Param) && ((";" . Equals (Single_symbol (X_S, Skip))))))
                    {
                        Start = Skip + 1;
                        Skip = M_scan_to_m (X_S, Skip + 1);
                        if ((CompareSubstrWithStr (X_S, Start, Skip - 1, "5") == 0))
                        {
                            Start = Skip + 1;
                            Skip = M_scan_to_m (X_S, Start);
                            Color_red = Int (Substring (X_S, Start, Skip - 1));
                            Start = Skip + 1;
                            Skip = M_scan_to_m (X_S, Start);
                            Color_green = Int (Substring (X_S, Start, Skip - 1));
                            Start = Skip + 1;
                            Skip = M_scan_to_m (X_S, Start);
                            Color_blue = Int (Substring (X_S, Start, Skip - 1));
                            M_apply_color_ansi (Int (Param), Color_red + (ShiftLeft (Color_green, 8)) + (ShiftLeft (Color_blue, 16)));
                            // Stepping back one lets the loop's increment land on the terminator,
                            // so an 'm' still closes the sequence.
                            Skip = Skip - 1;
                        }
                    }
                    else if ((Skip > Start && !(Only_fg_color)))
                    {
                        // Skip > Start rejects the empty parameter seen when a scan starts on a
                        // ';'. So "1;31m" applies 1 and then 31, each with colour 0, and stepping
                        // back one again lets the next pass reach the separator.
                        M_apply_color_ansi (Int (Param), 0);
                        Skip = Skip - 1;
                    }
                }
            }
        }
        public static void M_Write_direct (string X_S)
        {
            AL4.AL4_system.Write_direct (X_S);
        }
        public static void M_apply_color_ansi (int X_Param, int X_Color)
        {
            AL4_project.Console_functions.apply_color_ansi (X_Param, X_Color);
        }
        /// <summary>
        /// Reports whether a key is waiting, without reading it.
        /// </summary>
        public static bool M_Input_ready ()
        {
            bool Result = false;
            Result = System.Console.KeyAvailable;
            return Result;
        }
        /// <summary>
        /// Reads one key without echoing it. Character 26 (Ctrl+Z) sets the shared
        /// End_input_detected flag that M_End_input reports.
        /// </summary>
        public static string M_Get_char ()
        {
            string Result = "";
            Result = System.Console . ReadKey (true) . KeyChar + "";
            if ((Result . Length == 1 && (Result [0] == 26)))
            {
                Console_functions.End_input_detected = true;
            }

            return Result;
        }
        public static bool M_End_input ()
        {
            bool Result = false;
            Result = Console_functions.End_input_detected;
            return Result;
        }
        public static bool M_Key_pressed (int X_Key)
        {
            bool Result = false;
            Result = AL4_project.Console_functions.Key_pressed (X_Key);
            return Result;
        }
        public static int M_Cursor_X ()
        {
            int Result = 0;
            Result = System.Console.CursorLeft;
            return Result;
        }
        public static int M_Cursor_Y ()
        {
            int Result = 0;
            Result = System.Console.CursorTop;
            return Result;
        }
        /// <summary>
        /// Coordinates outside the current buffer size are ignored without error instead of being
        /// passed to SetCursorPosition.
        /// </summary>
        public static void M_Set_cursor_pos (int X_X, int X_Y)
        {
            if ((X_X < 0 || (X_X >= M_Console_width ())))
            {
                return;
            }

            if ((X_Y < 0 || (X_Y >= M_Console_height ())))
            {
                return;
            }

            M_do_Set_cursor_pos (X_X, X_Y);
        }
        public static void M_do_Set_cursor_pos (int X_X, int X_Y)
        {
            System.Console.SetCursorPosition (X_X, X_Y);
        }
        public static int M_Console_height ()
        {
            int Result = 0;
            Result = System.Console.BufferHeight;
            return Result;
        }
        public static int M_Console_width ()
        {
            int Result = 0;
            Result = System.Console.BufferWidth;
            return Result;
        }
        /// <summary>
        /// Ignores any width or height below 1; otherwise sets the buffer width, then the height.
        /// </summary>
        public static void M_Set_console_size (int X_W, int X_H)
        {
            if ((X_W < 1 || (X_H < 1)))
            {
                return;
            }

            M_do_Set_console_size (X_W, X_H);
        }
        public static void M_do_Set_console_size (int X_W, int X_H)
        {
            System.Console.BufferWidth = X_W;
            System.Console.BufferHeight = X_H;
        }
        /// <summary>
        /// Reads an integer by echoing each key. Digits and signs are collected in S, and backspace
        /// removes the last collected character and blanks it on screen. The first other key, or a
        /// detected end of input, ends reading and parses S with Int; typing 4, 2, Enter returns
        /// 42.
        /// </summary>
        public static int M_Input_int ()
        {
            int Result = 0;
            string S = "";
            string C = "";
            try
            {
                while (true)
                {
                    if (((global_activity_counter = global_activity_counter - 1)) < 0)
                    {
                        AL4.AL4_system.check_long_operation ();
                    }

                    C = M_Get_char ();
                    AL4.AL4_system.Write (C);
                    // A carriage return or Ctrl+Z is echoed as a bare character, so a line break
                    // is written after it.
                    if (("\r\x1a" . Contains (C)))
                    {
                        AL4.AL4_system.Write ('\r' + "\n" + "");
                    }

                    if (('\x8' . ToString () . Equals (C)))
                    {
                        S = Substring (S, 0, S . Length - 1 - 1);
                        // The echoed backspace moved the cursor left; writing a space and another
                        // backspace erases the character there.
                        AL4.AL4_system.Write (" " + "\b" + "");
                    }
                    else if ((!("-+0123456789" . Contains (C)) || M_End_input ()))
                    {
                        Result = Int (S);
                        return Result;
                    }
                    else 
                    {
                        S = S + C;
                    }
                }

            }
            catch (System . OutOfMemoryException Exc)
            {
                // Out of memory is reported through Any_exception. It is rethrown when
                // Recursion_counter is above 1; otherwise the method returns 0.
                Any_exception (Exc);
                if ((Recursion_counter > 1))
                {
                    throw ;
                }

                return 0;
            }
        }
        /// <summary>
        /// Same loop as M_Input_int, but it also accepts '.', 'e' and 'E' so that exponent forms
        /// can be typed, and it converts with C_Mathematics.M_Real.
        /// </summary>
        public static double M_Input_real ()
        {
            double Result = 0.0;
            string S = "";
            string C = "";
            try
            {
                while (true)
                {
                    if (((global_activity_counter = global_activity_counter - 1)) < 0)
                    {
                        AL4.AL4_system.check_long_operation ();
                    }

                    C = M_Get_char ();
                    AL4.AL4_system.Write (C);
                    if (("\r\x1a" . Contains (C)))
                    {
                        AL4.AL4_system.Write ('\r' + "\n" + "");
                    }

                    if (('\x8' . ToString () . Equals (C)))
                    {
                        S = Substring (S, 0, S . Length - 1 - 1);
                        AL4.AL4_system.Write (" " + "\b" + "");
                    }
                    else if ((!("-+0123456789.eE" . Contains (C)) || M_End_input ()))
                    {
                        Result = C_Mathematics.M_Real (S);
                        return Result;
                    }
                    else 
                    {
                        S = S + C;
                    }
                }

            }
            catch (System . OutOfMemoryException Exc)
            {
                Any_exception (Exc);
                if ((Recursion_counter > 1))
                {
                    throw ;
                }

                return 0.0;
            }
        }
    }
    /// <summary>
    /// Method table given to the NONE and dummy objects; it overrides Erase to do nothing.
    /// </summary>
    public class Noneclass_C_Console : Methods_C_Console
    {
        public Noneclass_C_Console (C_Console obj_this): base (obj_this)
        { }
        public override void Erase ()
        { }
    }
}
#pragma warning restore 162, 219, 109
