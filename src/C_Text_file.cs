/*
 * Reads and writes text files as lists of lines. M_Text_load and M_Text_save create a temporary
 * C_Text_file, set its F_Path, call M_Load or M_Save through Do and release the object in a
 * finally block. M_Load_text builds on M_Text_load to return the whole file as one string.
 * M_do_Load picks the encoding from a byte order mark, falling back to the given code, while
 * M_do_Save puts a line end after each line and creates the folder first; both use
 * M_system_encoding to turn Et_encoding codes into .NET encodings.
 */
#pragma warning disable 162, 219, 109
using System;
using AL4;
using static AL4.AL4_system;
namespace AL4_project
{
    public class C_Text_file : AL4.AL4_object
    {
        public static int First_localize_item = (int) (0);
        public static C_Text_file NoneObj_C_Text_file;
        public static C_Text_file DummyObj_C_Text_file;
        // encodings: the same byte codes as C_Stream.F_Encoding
        public static string[] Names_E_encoding = new string[]
        { "'DEFAULT'", "'ANSI'", "'UTF_8'", "'UTF_16'", "'UTF_16_BE'", "'UTF_7'", "'UTF_32'", "'UTF_32_BE'" };
        /// <summary>
        /// Each name in Names_E_encoding sits at the index equal to its code here.
        /// </summary>
        public static class Et_encoding
        {
            public const byte Ec_default = 0;
            public const byte Ec_ansi = 1;
            public const byte Ec_utf_8 = 2;
            public const byte Ec_utf_16 = 3;
            public const byte Ec_utf_16_be = 4;
            public const byte Ec_utf_7 = 5;
            public const byte Ec_utf_32 = 6;
            public const byte Ec_utf_32_be = 7;
        }
        public string F_Path;
        public byte F_Encoding;
        public static FixAStr DATA = new FixAStr (new string []
        { "" });
        new public C_Text_file Write
        {
            get
            {
                return (C_Text_file) (write);
            }
            set
            {
                write = value;
            }
        }
        public static Ref_obj New ()
        {
            C_Text_file Result = new C_Text_file ();
            Result.hard_link = new Ref_obj (Result, 0);
            Result.weak_link = new Ref_obj (Result, 1);
            Result.Write = Result;
            Do_init_fields (Result);
            return Result.hard_link;
        }
        public static void Do_init_fields (C_Text_file Result)
        {
            Result.F_Path = "";
            Result.F_Encoding = 0;
        }
        public static Ref_obj New_nofields ()
        {
            C_Text_file Result = new C_Text_file ();
            Result.hard_link = new Ref_obj (Result, 2);
            Result.weak_link = new Ref_obj (Result, 1);
            Result.Write = Result;
            return Result.hard_link;
        }
        public static Ref_obj New_owned (Ref_obj owner)
        {
            Ref_obj Result = C_Text_file.New ();
            Result.Obj.Owned_by (owner);
            return Result;
        }
        public static void init_class_C_Text_file ()
        {
            NoneObj_C_Text_file = (C_Text_file) New_nofields ().Obj;
            NoneObj_C_Text_file.hard_link.Count = -1;
            NoneObj_C_Text_file.Is_NONE_object = true;
            DummyObj_C_Text_file = (C_Text_file) New_nofields ().Obj;
            NoneObj_C_Text_file.write = DummyObj_C_Text_file;
            NoneObj_C_Text_file.DO = new Noneclass_C_Text_file (NoneObj_C_Text_file);
            DummyObj_C_Text_file.DO = new Noneclass_C_Text_file (DummyObj_C_Text_file);
        }
        public override AL4_object NONE_base_obj ()
        {
            return null;
        }
        public override Ref_obj NONE_obj_instance ()
        {
            return C_Text_file.NoneObj_C_Text_file.hard_link;
        }
        public new Methods_C_Text_file Do
        {
            get
            {
                return (Methods_C_Text_file) (DO);
            }
        }
        public C_Text_file ()
        {
            DO = new Methods_C_Text_file (this);
        }
        // Text_load: the lines of the text file X_Path into X_Lines
        public static void M_Text_load (string X_Path, ArrayStr X_Lines)
        {
            // X_T starts at the NONE link, so the finally block always has a reference to release;
            // the new object's link replaces it before F_Path is set.
            Ref_obj X_T = C_Text_file.NoneObj_C_Text_file.hard_link;
            try
            {
                AL4_object.Object_assign_hard_noincref (ref X_T, C_Text_file.New ().Obj);
                ((C_Text_file) X_T.Obj.write).F_Path = X_Path;
                ((C_Text_file) X_T.Obj).Do.M_Load (X_Lines);
            }
            finally
            {
                X_T.Ref_dec_hard ();
            }
        }
        // Load_text: the whole text file X_Path as one string (lines joined with CR LF)
        public static string M_Load_text (string X_Path)
        {
            // Lines are joined with CR LF and no line end after the last, so a file holding
            // "a\nb\n" gives "a\r\nb", and a missing file gives an empty string.
            DynAStr X_Lines = new DynAStr ();
            try
            {
                M_Text_load (X_Path, X_Lines);
                System.Text.StringBuilder X_Sb = new System.Text.StringBuilder ();
                for (int X_I = 0; X_I < X_Lines.Count; ++X_I)
                {
                    if (X_I > 0) X_Sb.Append ("\r\n");
                    X_Sb.Append (X_Lines.get_str (X_I));
                }
                return X_Sb.ToString ();
            }
            finally
            {
                X_Lines.Clear ();
            }
        }
        // Text_save: X_Lines into the text file X_Path
        public static bool M_Text_save (string X_Path, ArrayStr X_Lines)
        {
            bool Result = false;
            Ref_obj X_T = C_Text_file.NoneObj_C_Text_file.hard_link;
            try
            {
                // The new object keeps encoding 0, so files saved here are UTF-8 without a byte
                // order mark, with CR LF line ends.
                AL4_object.Object_assign_hard_noincref (ref X_T, C_Text_file.New ().Obj);
                ((C_Text_file) X_T.Obj.write).F_Path = X_Path;
                Result = ((C_Text_file) X_T.Obj).Do.M_Save (X_Lines);
                return Result;
            }
            finally
            {
                X_T.Ref_dec_hard ();
            }
        }
        public static System.Text.Encoding M_system_encoding (byte X_Encoding, bool X_Bom)
        {
            // Codes 0, 2 and 5, and any code above 7, fall to UTF-8; X_Bom only decides whether a
            // byte order mark is emitted when writing, and Latin1 emits none.
            switch (X_Encoding)
            {
                case 1: return System.Text.Encoding.Latin1;
                case 3: return new System.Text.UnicodeEncoding (false, X_Bom);
                case 4: return new System.Text.UnicodeEncoding (true, X_Bom);
                case 6: return new System.Text.UTF32Encoding (false, X_Bom);
                case 7: return new System.Text.UTF32Encoding (true, X_Bom);
                default: return new System.Text.UTF8Encoding (X_Bom);
            }
        }
        // do_Load (native): reads the file line by line; the encoding is detected by the BOM,
        // 8-bit/unknown text is read as UTF-8 (as C_Localize_str.load does); false when no file
        public static bool M_do_Load (string X_Path, ArrayStr X_Lines, byte X_Encoding)
        {
            // The list is cleared first, so it is empty whenever the method returns false.
            X_Lines.Clear ();
            try
            {
                if (!System.IO.File.Exists (X_Path)) return false;
                byte[] X_Bytes = System.IO.File.ReadAllBytes (X_Path);
                byte X_Enc = X_Encoding;
                int X_Skip = 0;
                // Where marks share a start, the longer one is checked first: 255 254 0 0 begins
                // with 255 254, so testing the two-byte form first would read such a file as
                // Ec_utf_16 and leave two zero bytes in the text. X_Skip keeps the mark out of the
                // first line.
                if (X_Bytes.Length >= 3 && X_Bytes[0] == 239 && X_Bytes[1] == 187 && X_Bytes[2] == 191) { X_Enc = 2; X_Skip = 3; }
                else if (X_Bytes.Length >= 4 && X_Bytes[0] == 255 && X_Bytes[1] == 254 && X_Bytes[2] == 0 && X_Bytes[3] == 0) { X_Enc = 6; X_Skip = 4; }
                else if (X_Bytes.Length >= 4 && X_Bytes[0] == 0 && X_Bytes[1] == 0 && X_Bytes[2] == 254 && X_Bytes[3] == 255) { X_Enc = 7; X_Skip = 4; }
                else if (X_Bytes.Length >= 2 && X_Bytes[0] == 255 && X_Bytes[1] == 254) { X_Enc = 3; X_Skip = 2; }
                else if (X_Bytes.Length >= 2 && X_Bytes[0] == 254 && X_Bytes[1] == 255) { X_Enc = 4; X_Skip = 2; }
                // Without a mark, the caller's code is used, except that 0 and 5 are read as
                // UTF-8; a file without a mark read with code 1 is decoded as Latin1.
                if (X_Enc == 0 || X_Enc == 5) X_Enc = 2;
                string X_Text = M_system_encoding (X_Enc, false).GetString (X_Bytes, X_Skip, X_Bytes.Length - X_Skip);
                System.IO.StringReader X_Reader = new System.IO.StringReader (X_Text);
                string X_Line;
                // ReadLine splits on CR, LF or CR LF and gives no empty line after a final line
                // end, so "a\r\nb\n" yields two lines.
                while ((X_Line = X_Reader.ReadLine ()) != null)
                {
                    if ((global_activity_counter = global_activity_counter - 1) < 0) AL4_system.check_long_operation ();
                    X_Lines.Add (X_Line);
                }
                return true;
            }
            catch (System.IO.IOException)
            {
                // Only I/O and access failures become false; other exceptions are not caught here.
                return false;
            }
            catch (System.UnauthorizedAccessException)
            {
                return false;
            }
        }
        // do_Save (native): writes the lines (CR LF, or LF only when X_Unix); encoding 0 is UTF-8 without BOM,
        // other codes write their BOM (as C_Stream.Write_bom); true when the file is written
        public static bool M_do_Save (string X_Path, ArrayStr X_Lines, byte X_Encoding, bool X_Unix)
        {
            try
            {
                // Every line, the last included, is followed by X_Eol: ["a","b"] becomes
                // "a\r\nb\r\n", and an empty list writes an empty file.
                string X_Eol = X_Unix ? "\n" : "\r\n";
                System.Text.StringBuilder X_Sb = new System.Text.StringBuilder ();
                for (int X_I = 0; X_I < X_Lines.Count; ++X_I)
                {
                    if ((global_activity_counter = global_activity_counter - 1) < 0) AL4_system.check_long_operation ();
                    X_Sb.Append (X_Lines.get_str (X_I));
                    X_Sb.Append (X_Eol);
                }
                // the folder is made when missing (nothing else makes the destination or its TEST$ folder)
                string X_Dir = System.IO.Path.GetDirectoryName (System.IO.Path.GetFullPath (X_Path));
                if (!System.IO.Directory.Exists (X_Dir)) System.IO.Directory.CreateDirectory (X_Dir);
                // A byte order mark is requested for codes 2 and above, so code 5 writes UTF-8
                // with a mark while 0 and 1 write none; WriteAllText replaces any existing file.
                System.IO.File.WriteAllText (X_Path, X_Sb.ToString (), M_system_encoding (X_Encoding, X_Encoding >= 2));
                // Success is judged by the file existing after the write.
                return System.IO.File.Exists (X_Path);
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            catch (System.UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
    public class Methods_C_Text_file : Methods_AL4_object
    {
        public C_Text_file THIS
        {
            get
            {
                return (C_Text_file) (This_obj);
            }
        }
        public Methods_C_Text_file (C_Text_file obj_this) : base ()
        {
            This_obj = obj_this;
        }
        public Methods_C_Text_file ()
        { }
        // Load: X_Lines := the lines of the file F_Path
        public virtual void M_Load (ArrayStr X_Lines)
        {
            // The load result is not passed on, so callers see a missing file only as an empty
            // X_Lines.
            C_Text_file.M_do_Load (THIS.F_Path, X_Lines, THIS.F_Encoding);
        }
        // Save: X_Lines into the file F_Path with F_Encoding; true on success
        public virtual bool M_Save (ArrayStr X_Lines)
        {
            bool Result = false;
            Result = C_Text_file.M_do_Save (THIS.F_Path, X_Lines, THIS.F_Encoding, false);
            return Result;
        }
        // Save_to: F_Path := X_Path, then Save
        public virtual bool M_Save_to (string X_Path, ArrayStr X_Lines)
        {
            // F_Path is changed through Write and the save goes through Do, so the new path stays
            // for later saves.
            THIS.Write.F_Path = X_Path;
            return THIS.Do.M_Save (X_Lines);
        }
        // Unicode_save: save in UTF-16 (with BOM)
        public virtual bool M_Unicode_save (ArrayStr X_Lines)
        {
            // The code stays set on the object, so later M_Save calls on it also write UTF-16 with
            // a byte order mark.
            THIS.Write.F_Encoding = C_Text_file.Et_encoding.Ec_utf_16;
            return THIS.Do.M_Save (X_Lines);
        }
        // Unix_text_save: save with LF line ends
        public virtual bool M_Unix_text_save (ArrayStr X_Lines)
        {
            bool Result = false;
            // This calls M_do_Save directly rather than M_Save, keeping F_Encoding but writing LF
            // line ends.
            Result = C_Text_file.M_do_Save (THIS.F_Path, X_Lines, THIS.F_Encoding, true);
            return Result;
        }
    }
    public class Noneclass_C_Text_file : Methods_C_Text_file
    {
        /// <summary>
        /// For the NONE and dummy instances, loading leaves the list untouched and every save
        /// returns false without writing.
        /// </summary>
        public Noneclass_C_Text_file (C_Text_file obj_this) : base (obj_this)
        { }
        public override void Erase ()
        { }
        public override void M_Load (ArrayStr X_Lines)
        { }
        public override bool M_Save (ArrayStr X_Lines)
        {
            return false;
        }
        public override bool M_Save_to (string X_Path, ArrayStr X_Lines)
        {
            return false;
        }
        public override bool M_Unicode_save (ArrayStr X_Lines)
        {
            return false;
        }
        public override bool M_Unix_text_save (ArrayStr X_Lines)
        {
            return false;
        }
    }
}
#pragma warning restore 162, 219, 109
