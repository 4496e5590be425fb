/*
 * Keeps the state of one text parser on the AL4 object runtime: source lines, current line and
 * position, line numbers, error and warning counts and a letter table. It also offers static
 * string helpers that need no instance: substring search over a list, letter testing, padding,
 * joining names, stripping outer brackets and mapping localized symbols to Latin text. An instance
 * is made through New, which wires the hard and weak links and fills the field defaults.
 * init_class_C_Text_parser must run first to build the shared None and Dummy objects that
 * NONE_obj_instance and the None method table depend on.
 */
using System;
using AL4;
namespace AL4_project
{
    public class C_Text_parser : AL4.AL4_object
    {
        public int F_Recognizing_param, F_last_last_line, F_last_last_length, F_Errors_count, F_Warnings_count;
        /// <summary>
        /// Filled once by the static constructor with a fixed string table; it is shared by all
        /// instances.
        /// </summary>
        public static AL4.FixAStr DATA;
        /// <summary>
        /// Base offset into AL4_system.Localize_str for this class's localized strings;
        /// M_Transliteration adds its slot numbers to it.
        /// </summary>
        public static int First_localize_item;
        public AL4.DynAStr F_Source;
        public int F_Line, F_Pos;
        public AL4.DynAInt F_Line_numbers;
        public bool F_Translated;
        public AL4.Ref_obj F_Compiler_;
        public bool F_Ending_incl, F_Warning_80;
        public AL4.DynABool F_table_is_letter;
        /// <summary>
        /// For a normal object write points at the object itself, so Write returns it. For the None
        /// object, init_class redirects write to the Dummy object, so writes through NONE land on
        /// Dummy.
        /// </summary>
        public new virtual C_Text_parser Write { get { return (C_Text_parser)write; } set { write = value; } }
        public static C_Text_parser NoneObj_C_Text_parser, DummyObj_C_Text_parser;
        public C_Text_parser() { DO = new Methods_C_Text_parser(this); }
        /// <summary>
        /// Link kind 0 is the hard link and kind 1 the weak one. Field defaults are applied after
        /// Write is set, so the object is fully usable once the hard link is returned.
        /// </summary>
        public new static AL4.Ref_obj New() { C_Text_parser Result = new C_Text_parser(); Result.hard_link = new AL4.Ref_obj(Result, 0); Result.weak_link = new AL4.Ref_obj(Result, 1); Result.Write = Result; Do_init_fields(Result); return Result.hard_link; }
        /// <summary>
        /// Most counters start at 0, but F_last_last_line starts at -1, so it differs from any real
        /// line index. F_Compiler_ starts as the None object's hard link rather than null, which
        /// needs init_class_C_Text_parser to have run.
        /// </summary>
        public new static void Do_init_fields(C_Text_parser Result) { Result.F_Full_path = ""; Result.F_Source = new AL4.DynAStr(); Result.F_Line = 0; Result.F_Pos = 0; Result.F_Recognizing_param = 0; Result.F_Line_numbers = new AL4.DynAInt(); Result.F_Translated = false; Result.F_Language_keyw = ""; Result.F_Dummy_word = "DUMMY"; Result.F_Temp_word = "TEMP"; Result.F_Compiler_ = AL4.AL4_object.NoneObj_AL4_object.hard_link; Result.F_last_last_line = -1; Result.F_last_last_length = 0; Result.F_Ending_incl = false; Result.F_Warning_80 = false; Result.F_Errors_count = 0; Result.F_Warnings_count = 0; Result.F_table_is_letter = new AL4.DynABool(); }
        /// <summary>
        /// Skips Do_init_fields, so only the string initializers below take effect. F_Source,
        /// F_Line_numbers and F_table_is_letter stay null, and the hard link uses kind 2 instead of
        /// 0.
        /// </summary>
        public new static AL4.Ref_obj New_nofields() { C_Text_parser Result = new C_Text_parser(); Result.hard_link = new AL4.Ref_obj(Result, 2); Result.weak_link = new AL4.Ref_obj(Result, 1); Result.Write = Result; return Result.hard_link; }
        /// <summary>
        /// Same as New, then hands ownership to owner through Owned_by.
        /// </summary>
        public new static AL4.Ref_obj New_owned(AL4.Ref_obj owner) { AL4.Ref_obj Result; Result = New(); Result.Obj.Owned_by(owner); return Result; }
        /// <summary>
        /// Builds two field-less objects: the None object, with link count -1 and Is_NONE_object
        /// set, and a Dummy that takes its writes. Both get the Noneclass method table in place of
        /// Methods_C_Text_parser.
        /// </summary>
        public static void init_class_C_Text_parser() { NoneObj_C_Text_parser = (C_Text_parser)New_nofields().Obj; NoneObj_C_Text_parser.hard_link.Count = -1; NoneObj_C_Text_parser.Is_NONE_object = true; DummyObj_C_Text_parser = (C_Text_parser)New_nofields().Obj; NoneObj_C_Text_parser.write = DummyObj_C_Text_parser; NoneObj_C_Text_parser.DO = new Noneclass_C_Text_parser(NoneObj_C_Text_parser); DummyObj_C_Text_parser.DO = new Noneclass_C_Text_parser(DummyObj_C_Text_parser); }
        public override AL4.AL4_object NONE_base_obj() { return null; }
        /// <summary>
        /// Dereferences NoneObj_C_Text_parser, so it fails with a null reference if
        /// init_class_C_Text_parser has not run.
        /// </summary>
        public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Text_parser.hard_link; }
#pragma warning disable 109
        /// <summary>
        /// Typed view of DO. Normal objects get Methods_C_Text_parser from the constructor, while
        /// None and Dummy get Noneclass_C_Text_parser, which is assumed to derive from it for this
        /// cast to succeed.
        /// </summary>
        public new virtual Methods_C_Text_parser Do { get { return (Methods_C_Text_parser)DO; } }

#pragma warning restore 109
        public string F_Full_path = "", F_Language_keyw = "", F_Dummy_word = "", F_Temp_word = "";
        static C_Text_parser()
        {
            First_localize_item = 264;
            // The table opens with a "-- is letter" header and closes with "--" and an empty
            // entry; the rows between hold 0/1 flags.
            string[] str0 = { "-- is letter", "00000000000000000000000000000000000000000000000000000000000000000111111111111111", "11111111111000000111111111111111111111111110000000000000000000000000000000000000", "00000000000000000000010000000000111111111111111111111110111111101111111111111111", "11111110111111111111111111111111111111111111111111111111111111111111111101111111", "11111111101111111111111111111111111111111111111111111111111111111111111111111011", "11111111111011111111111111001111111111111100110100001111111111111111111111111111", "11111111111111110111111111111111111111111111111111111111111111111011111111111111", "11110000001111100111111111111111110110110101000010010000110100010110010000000100", "10010000111110000010000000000000000000000000000000000000000000000000000000000000", "00000000000000000000000000000000000000000000000000000000000000000000000000000000", "00000000000000000000000000000000000001000000000000000000000000000000000000000000", "11110011000111000000001011101011111111111111111111011111111111111111111111111111", "11111111111111111111111111111111111111111111111111101101111101111111111111111111", "11111111111111111111111111111111111111111111111111111111111111111111111111111111", "11111111111111111111111111111111110000000011111111111111111111111111111111111111", "11111111111111111111111111111111111111111111111111111111111111111111111111111111", "--", "" }; DATA = new AL4.FixAStr(str0); }
        /// <summary>
        /// Returns true when any entry of X_List, after lowering, contains X_What or one of its
        /// "_"-separated parts. X_What itself is not lowered, so an upper-case needle will not
        /// match. Example: X_What "max_len" with list ["MaxValue"] skips the whole-word pass and
        /// splits into "max" and "len"; "maxvalue" contains "max", so the result is true.
        /// </summary>
        public static bool M_in_lowered_list_s(string X_What, AL4.ArrayStr X_List)
        {
            bool Result = false;
            string SearchList_0 = "";
            AL4.DynAStr AddedList_1 = new AL4.DynAStr();
            string AddedWord_2 = "";
            try
            {
                // The whole word is searched only when it has no underscore; a word with an
                // underscore is matched only part by part.
                if (!X_What.Contains("_"))
                {
                    for (int i60 = X_List.Count, i61 = 0; i61 < i60; i61++)
                    {
                        // Each loop step decrements the global activity counter and calls
                        // check_long_operation once it goes negative; the same pattern repeats in
                        // every loop of this class.
                        SearchList_0 = X_List.get_str(i61); if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); }
                        if (AL4.AL4_system.Find_str(C_String_functions.M_Lower(SearchList_0), X_What) >= 0) { Result = true; return Result; }
                    }
                }
                // Deleting up to int.MaxValue empties the list before the split refills it with
                // the parts of X_What.
                AddedList_1.Delete_range(0, 2147483647); C_String_functions.M_Split(AddedList_1, X_What, "_");
                // The first part that occurs in any lowered entry ends the search with true.
                for (int i62 = AddedList_1.Count, i63 = 0; i63 < i62; i63++)
                {
                    AddedWord_2 = AddedList_1.get_str(i63); if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); }
                    for (int i64 = X_List.Count, i65 = 0; i65 < i64; i65++)
                    {
                        SearchList_0 = X_List.get_str(i65); if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); }
                        if (AL4.AL4_system.Find_str(C_String_functions.M_Lower(SearchList_0), AddedWord_2) >= 0) { Result = true; return Result; }
                    }
                }
                return Result;
            }
            finally { AddedList_1.Clear(); }
        } //Ending method M_in_lowered_list_s
        public static bool M_is_letter(string X_S)
        {
            bool Result = false;
            // Only a string whose lower and upper forms differ counts. Digits, punctuation and
            // characters without case forms give false, and for longer strings one cased character
            // is enough.
            Result = !AL4.AL4_system.op_equal_str(C_String_functions.M_Lower(X_S), C_String_functions.M_Upper(X_S));
            return Result;
        } //Ending method M_is_letter
        /// <summary>
        /// Returns X_N spaces; zero or a negative count gives "". On out-of-memory the error is
        /// reported and "" is returned, unless Recursion_counter is above 1, in which case it is
        /// rethrown.
        /// </summary>
        public static string M_Sp(int X_N)
        {
            string Result = "";
            int I_2 = 0;
            try
            {
                for (int i67 = X_N, i66 = 1; i66 <= i67; i66++)
                {
                    I_2 = i66; if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); }
                    Result += " ";
                }
                return Result;
            }
            catch (OutOfMemoryException S1) { AL4.AL4_system.Any_exception(S1); if (AL4.AL4_system.Recursion_counter > 1) { throw; } return ""; }
        } //Ending method M_Sp
        /// <summary>
        /// Packs a list of names into one string, writing each name as a suffix after the previous
        /// one where possible. Example: ["abc","abcd","xy"] gives "abc|d||xy", since "abcd" starts
        /// with "abc" and "xy" does not start with "abcd". With ["{ab}","{abc}"] the braces are
        /// stripped and put back around the result, giving "{ab|c}".
        /// </summary>
        public static string M_Whole_name_of(AL4.ArrayStr X_N)
        {
            string Result = "";
            string Br1_1 = "", Br2_2 = "", Add_3 = "", Last_4 = "", S_5 = "";
            try
            {
                Result = X_N.get_str(0);
                // A single name is returned unchanged, with no bracket handling.
                if (X_N.Count <= 1) { return Result; }
                // If the first name begins with '{' or '\'', that character and the first name's
                // last character become the outer wrapper, and the first name loses both ends.
                if (AL4.AL4_system.Find_str("{'", AL4.AL4_system.Single_symbol(Result, 0)) >= 0) { Br2_2 = AL4.AL4_system.Single_symbol(Result, 0); Br1_1 = AL4.AL4_system.Single_symbol(Result, Result.Length - 1); Result = AL4.AL4_system.Substring(Result, 1, Result.Length - 1 - 1); }
                Last_4 = Result;
                for (int i74 = X_N.Count, i75 = 0; i75 < i74; i75++)
                {
                    S_5 = X_N.get_str(i75); if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); }
                    if (i75 != 0)
                    {
                        // When a wrapper was found, every later name is assumed to be wrapped the
                        // same way and loses its first and last characters too.
                        if (!AL4.AL4_system.op_equal_str(Br2_2, "")) { S_5 = AL4.AL4_system.Substring(S_5, 1, S_5.Length - 1 - 1); }
                        // Comparison is against the previous name, not the first, so
                        // ["a","ab","abc"] gives "a|b|c". "|" marks a suffix and "||" a fresh
                        // name.
                        if (C_String_functions.M_Starting(S_5, Last_4)) { Result = Result + "|" + AL4.AL4_system.Substring(S_5, Last_4.Length, S_5.Length - 1); }
                        else
                        { Result = Result + "||" + S_5; }
                        Last_4 = S_5;
                    }
                }
                // Both parts are "" when no wrapper was found.
                Result = Br2_2 + Result + Br1_1;
                return Result;
            }
            catch (OutOfMemoryException E1) { AL4.AL4_system.Any_exception(E1); if (AL4.AL4_system.Recursion_counter > 1) { throw; } return ""; }
        } //Ending method M_Whole_name_of
        /// <summary>
        /// Drops one pair of parentheses only when the opening "(" at index 0 is closed by the very
        /// last character. Example: "(a+(b))" gives "a+(b)", while "(a)+(b)" returns as is because
        /// the depth falls to 0 at index 2, before the end.
        /// </summary>
        public static string M_Remove_br(string X_S)
        {
            string Result = "";
            string A_1 = "";
            bool In_string_cnst_3 = false;
            int Br_counter_4 = 0;
            int I_5 = 0;
            // Input not starting with "(" returns unchanged. A_1 is a working copy where string
            // contents get masked; the result is always cut from the unmasked X_S.
            if (!AL4.AL4_system.op_equal_str("(", AL4.AL4_system.Single_symbol(X_S, 0))) { Result = X_S; return Result; } A_1 = X_S; In_string_cnst_3 = false; Br_counter_4 = 0; for (int i25 = A_1.Length - 1, i26 = 0; i26 <= i25; i26++)
            {
                I_5 = i26; if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); }
                // Inside a string constant each character, including the closing quote, is
                // replaced with "*" so that parentheses inside strings are not counted.
                if (In_string_cnst_3)
                {
                    if (AL4.AL4_system.op_equal_str(string.Concat("\""), AL4.AL4_system.Single_symbol(A_1, I_5))) { In_string_cnst_3 = false; }
                    A_1 = AL4.AL4_system.Change_single_symbol(A_1, I_5, "*");
                }
                else
                { if (AL4.AL4_system.op_equal_str(string.Concat("\""), AL4.AL4_system.Single_symbol(A_1, I_5))) { In_string_cnst_3 = true; } }
                // Maps the current character to 0 for "(" and 1 for ")", leaving -1 for anything
                // else.
                int switch0 = -1; switch (AL4.AL4_system.Single_symbol(A_1, I_5))
                {
                    case "(":
                    if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Single_symbol(A_1, I_5), "(")) { switch0 = 0; }
                    break; case ")":
                    if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Single_symbol(A_1, I_5), ")")) { switch0 = 1; }
                    break;
                }
                int switch_val = switch0;
                switch (switch_val)
                {
                    // The first return to depth 0 decides the result. Unbalanced input that never
                    // returns to 0 falls through and comes back unchanged.
                    case 0:
                    Br_counter_4++; break; case 1:
                    Br_counter_4--; if (Br_counter_4 == 0) { if (I_5 == A_1.Length - 1) { Result = AL4.AL4_system.Substring(X_S, 1, X_S.Length - 1 - 1); return Result; } Result = X_S; return Result; } break;
                }
            } Result = X_S; return Result;
        } //Ending method M_Remove_br
        /// <summary>
        /// Upper-cases the input and compares the whole string against Localize_str slots 32 to 69
        /// past First_localize_item, returning the Latin text of the first equal slot. Only a
        /// whole-string match counts, so callers pass one symbol at a time.
        /// </summary>
        public static string M_Transliteration(string X_From)
        {
            string Result = "";
            string X_1 = "";
            string S_new_2 = "";
            X_1 = C_String_functions.M_Upper(X_From); if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[32 + First_localize_item], X_1)) { S_new_2 = "A"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[33 + First_localize_item], X_1)) { S_new_2 = "B"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[34 + First_localize_item], X_1)) { S_new_2 = "C"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[35 + First_localize_item], X_1)) { S_new_2 = "CH"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[36 + First_localize_item], X_1)) { S_new_2 = "D"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[37 + First_localize_item], X_1)) { S_new_2 = "E"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[38 + First_localize_item], X_1)) { S_new_2 = "F"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[39 + First_localize_item], X_1)) { S_new_2 = "G"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[40 + First_localize_item], X_1)) { S_new_2 = "GZ"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[41 + First_localize_item], X_1)) { S_new_2 = "H"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[42 + First_localize_item], X_1)) { S_new_2 = "i"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[43 + First_localize_item], X_1)) { S_new_2 = "j"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[44 + First_localize_item], X_1)) { S_new_2 = "k"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[45 + First_localize_item], X_1)) { S_new_2 = "l"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[46 + First_localize_item], X_1)) { S_new_2 = "m"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[47 + First_localize_item], X_1)) { S_new_2 = "n"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[48 + First_localize_item], X_1)) { S_new_2 = "o"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[49 + First_localize_item], X_1)) { S_new_2 = "p"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[50 + First_localize_item], X_1)) { S_new_2 = "q"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[51 + First_localize_item], X_1)) { S_new_2 = "r"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[52 + First_localize_item], X_1)) { S_new_2 = "s"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[53 + First_localize_item], X_1)) { S_new_2 = "t"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[54 + First_localize_item], X_1)) { S_new_2 = "tch"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[55 + First_localize_item], X_1)) { S_new_2 = "ts"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[56 + First_localize_item], X_1)) { S_new_2 = "tsh"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[57 + First_localize_item], X_1)) { S_new_2 = "tsch"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[58 + First_localize_item], X_1)) { S_new_2 = "u"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[59 + First_localize_item], X_1)) { S_new_2 = "v"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[60 + First_localize_item], X_1)) { S_new_2 = "w"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[61 + First_localize_item], X_1)) { S_new_2 = "x"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[62 + First_localize_item], X_1)) { S_new_2 = "y"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[63 + First_localize_item], X_1)) { S_new_2 = "ya"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[64 + First_localize_item], X_1)) { S_new_2 = "ye"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[65 + First_localize_item], X_1)) { S_new_2 = "yi"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[66 + First_localize_item], X_1)) { S_new_2 = "yo"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[67 + First_localize_item], X_1)) { S_new_2 = "yu"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[68 + First_localize_item], X_1)) { S_new_2 = "z"; }
            else if (AL4.AL4_system.op_equal_str(AL4.AL4_system.Localize_str[69 + First_localize_item], X_1)) { S_new_2 = "zh"; }
            // Input that matches none of the slots yields "".
            Result = S_new_2; return Result;
        } //Ending method M_Transliteration
    };//end of class C_Text_parser
}//end of namespace AL4_project
