/*
 * Reads a class source file's header and import section into a C_Type and checks it. M_Load fills
 * the parser's source lines through a C_Source. M_Handle_header then parses the optional bracketed
 * attributes, `CLASS {names}`, the comma-separated modifiers and the closing colon, and may
 * replace compilation with a precompiled .ccc load. M_Handle_import continues from the parser's
 * current line and collects IMPORT statements into the type's import lists. All steps share the
 * parser in THIS.F_Parse (its F_Line, F_Pos and F_Source) and the continuation point
 * F_Line_continue/F_Pos_cont. Methods that hold THIS add HARD_REF on entry and release it in a
 * finally block.
 */
using System;
using AL4;
using AL4_project;

namespace AL4_project
{
    public partial class Methods_C_Type : AL4.Methods_AL4_object
    {
        /// <summary>
        /// Returns the bare class name without braces. Nested types (F_Kind other than 5 with an
        /// F_In_class_ set) report the name of the class that encloses them, resolved recursively.
        /// A type with no names yields "".
        /// </summary>
        public virtual string M_Name_of_class()
        {
            string Result = "";
            // Kind 5 is excluded from delegation, so such a type reports its own first name even
            // when it sits inside another class.
            if (THIS.F_Kind != 5 && !AL4.AL4_system.Is_none(THIS.F_In_class_))
            {
                Result = (THIS.F_In_class_.Obj as C_Type).Do.M_Name_of_class();
                return Result;
            }
            if (THIS.F_Names.Count == 0)
                return Result;
            Result = THIS.F_Names.get_str(0);
            // Names are stored as "{Stack}" after M_Handle_header. Cutting from index 1 with
            // Length-2 = 5 gives "Stack". A name that does not start with "{" is returned
            // unchanged.
            if ("{".Equals(AL4.AL4_system.Single_symbol(Result, 0)))
                Result = AL4.AL4_system.Substring(Result, 1, Result.Length - 1 - 1);
            return Result;
        }

        /// <summary>
        /// Fills F_Names_low with a lower-cased copy of every name in F_Names, in the same order,
        /// so the two lists can be indexed together.
        /// </summary>
        public virtual void M_Provide_names_lowered()
        {
            string n = "";
            // A filled list is kept as is, so later changes to F_Names are not reflected unless
            // F_Names_low is cleared first. An empty F_Names leaves the list empty, and the loop
            // simply runs again on the next call.
            if (THIS.F_Names_low.Count > 0)
                return;
            for (int cnt = THIS.F_Names.Count, i = 0; i < cnt; i++)
            {
                n = THIS.F_Names.get_str(i);
                // The shared activity counter is decremented on every iteration. Once it goes
                // below zero, check_long_operation is called. The same pattern appears in every
                // loop below.
                if ((AL4.AL4_system.global_activity_counter--) < 0)
                    AL4.AL4_system.check_long_operation();
                (THIS.hard_link.Obj.write as C_Type).F_Names_low.Add(C_String_functions.M_Lower(n));
            }
        }

        /// <summary>
        /// Returns the full name built by C_Text_parser.M_Whole_name_of from F_Names and caches it
        /// in F_whole_name.
        /// </summary>
        public virtual string M_Whole_name()
        {
            string Result = "";
            // An empty F_whole_name means "not yet computed". M_Handle_header resets it to ""
            // after rewriting the names, so the next call rebuilds it. With no names the result
            // stays "" and nothing is cached.
            if (!"".Equals(THIS.F_whole_name))
            {
                Result = THIS.F_whole_name;
                return Result;
            }
            if (THIS.F_Names.Count == 0)
                return Result;
            (THIS.hard_link.Obj.write as C_Type).F_whole_name = C_Text_parser.M_Whole_name_of(THIS.F_Names);
            Result = THIS.F_whole_name;
            return Result;
        }

        /// <summary>
        /// Follows the F_Base_ chain from this type until a type without a base is reached and
        /// returns that type. A type with no base returns itself.
        /// </summary>
        public virtual AL4.Ref_obj M_Top_base()
        {
            AL4.Ref_obj Result = C_Type.NoneObj_C_Type.hard_link;
            AL4.AL4_object.Object_assign_hard(ref Result, THIS.hard_link.Obj);
            // The walk is capped at 1000 steps, so a chain that loops back on itself still ends.
            // In that case the result is whatever type was reached at the cap.
            for (int i = 0; i < 1000; i++)
            {
                if ((AL4.AL4_system.global_activity_counter--) < 0)
                    AL4.AL4_system.check_long_operation();
                if (AL4.AL4_system.Is_none((Result.Obj as C_Type).F_Base_))
                    break;
                AL4.AL4_object.Object_assign_hard(ref Result, (Result.Obj as C_Type).F_Base_.Obj);
            }
            return Result;
        }

        /// <summary>
        /// Returns the compiler attached to this type's parser. When the parser's F_Compiler_ does
        /// not hold a compiler, As_obj yields the NoneObj compiler instead.
        /// </summary>
        public virtual AL4.Ref_obj M_comp()
        {
            AL4.Ref_obj Result = C_Compiler.NoneObj_C_Compiler.hard_link;
            AL4.AL4_object.Object_assign_hard(ref Result, AL4.AL4_system.As_obj((THIS.F_Parse.Obj as C_Parser).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj);
            return Result;
        }

        /// <summary>
        /// Same result as M_comp, exposed under a second name.
        /// </summary>
        public virtual AL4.Ref_obj M_Compiler()
        {
            AL4.Ref_obj Result = C_Compiler.NoneObj_C_Compiler.hard_link;
            AL4.AL4_object.Object_assign_hard(ref Result, THIS.Do.M_comp().Obj);
            return Result;
        }

        /// <summary>
        /// Loads this type's source file into the parser through a fresh C_Source, then records the
        /// file's formatted modification time in F_Time_source. X_Ascii selects ASCII decoding
        /// instead of the default.
        /// </summary>
        public virtual void M_Load(AL4.Ref_obj X_C, bool X_Ascii)
        {
            AL4.Ref_obj src = C_Source.NoneObj_C_Source.hard_link;
            // The extra hard reference keeps THIS alive while it is passed to C_Source; the
            // finally block removes it again, together with the temporary source object.
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
                // Comment removal and length checking are switched on for every load made here;
                // only the encoding varies with the caller.
                AL4.AL4_object.Object_assign_hard(ref src, C_Source.New().Obj);
                (src.Obj.write as C_Source).F_Remove_comments = true;
                (src.Obj.write as C_Source).F_Check_len = true;
                (src.Obj.write as C_Source).F_Encoding_ascii = X_Ascii;
                (src.Obj as C_Source).Do.M_Load(THIS.hard_link, X_C);
                (THIS.hard_link.Obj.write as C_Type).F_Time_source = C_File_path.M_Get_file_modified_time_formatted(THIS.F_Path);
            }
            catch (System.OutOfMemoryException ex)
            {
                AL4.AL4_system.Any_exception(ex);
                // An out-of-memory error is reported through Any_exception. It is re-thrown only
                // when nested (Recursion_counter above 1); at the outermost level it is absorbed,
                // and F_Time_source may then be left unset.
                if (AL4.AL4_system.Recursion_counter > 1)
                    throw;
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                src.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Parses the header `[attributes] CLASS {Name1}{Name2}..., modifiers :` from the top of
        /// the source. It stores the names in brace form and validates them against the file name
        /// and against other classes. It applies the modifiers and records where the body
        /// continues. Unless this is a translation or $CCC is "no", it then tries to load a
        /// precompiled .ccc in place of the body.
        /// </summary>
        public virtual void M_Handle_header()
        {
            int i = 0;
            int i2 = 0;
            string id = "";
            string s = "";
            string o = "";
            string file_name = "";
            bool matching = false;
            bool translation = false;
            AL4.DynAStr saved_names = new AL4.DynAStr();
            AL4.Ref_obj c = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj ccc = C_CCC_load.NoneObj_C_CCC_load.hard_link;
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
                // The continuation point restored here was stored further down in this method,
                // when the header was first parsed.
                if (THIS.F_Names.Count > 0)
                {
                    // header was already handled (class just created): continue after it
                    (THIS.F_Parse.Obj.write as C_Parser).F_Line = THIS.F_Line_continue;
                    (THIS.F_Parse.Obj.write as C_Parser).F_Pos = THIS.F_Pos_cont;
                    return;
                }
                if ((THIS.Do.M_comp().Obj as C_Compiler).F_Verbose)
                    AL4.AL4_system.Write(((System.String) (AL4.AL4_system.Localize_str[0 + C_Type.First_localize_item])) + " " + THIS.F_Path + '\r' + '\n');
                (THIS.F_Parse.Obj.write as C_Parser).F_Line = 0;
                (THIS.F_Parse.Obj.write as C_Parser).F_Pos = 0;
                (THIS.F_Parse.Obj as C_Parser).Do.M_Skip_sp();
                // A first line that is blank apart from spaces is finished with M_Fin before the
                // attribute bracket or CLASS is looked for.
                if ((THIS.F_Parse.Obj as C_Parser).Do.M_End_of_line())
                    (THIS.F_Parse.Obj as C_Parser).Do.M_Fin();
                // Attributes are read before CLASS because they can change the language keywords,
                // the syntax and the encoding that the rest of the header is read with.
                if ((THIS.F_Parse.Obj as C_Parser).Do.M_Symbol("["))
                {
                    THIS.Do.M_interprete_attributes_of_class();
                    (THIS.F_Parse.Obj as C_Parser).Do.M_Wait("]");
                    (THIS.F_Parse.Obj as C_Parser).Do.M_Fin();
                    // A syntax attribute (only a name starting with PASCAL is accepted) triggers
                    // conversion of the source before CLASS is expected.
                    if (!"".Equals((THIS.F_Parse.Obj as C_Parser).F_Syntax_name))
                        (THIS.F_Parse.Obj as C_Parser).Do.M_Convert_from_pascal();
                }
                (THIS.F_Parse.Obj as C_Parser).Do.M_Wait("CLASS");
                (THIS.hard_link.Obj.write as C_Type).F_Line_class = (THIS.F_Parse.Obj as C_Parser).F_Line;
                (THIS.F_Parse.Obj as C_Parser).Do.M_Wait("{");
                (THIS.F_Parse.Obj as C_Parser).Do.M_Scan_names(THIS.F_Names, "");
                (THIS.F_Parse.Obj as C_Parser).Do.M_Wait("}");
                // Each scanned name is wrapped in braces, e.g. Stack becomes "{Stack}".
                // F_whole_name is reset next, because any cached value was built from the names
                // before wrapping.
                for (int cnt = THIS.F_Names.Count, k = 0; k < cnt; k++)
                {
                    s = THIS.F_Names.get_str(k);
                    if ((AL4.AL4_system.global_activity_counter--) < 0)
                        AL4.AL4_system.check_long_operation();
                    (THIS.hard_link.Obj.write as C_Type).F_Names.set_str(k, "{" + s + "}");
                }
                (THIS.hard_link.Obj.write as C_Type).F_whole_name = "";
                // Index 1 is the first letter after the opening brace. "{stack}" gives "s", which
                // differs from "S", so an error is raised. Names beginning with a non-letter pass,
                // because upper-casing leaves them equal.
                if (!AL4.AL4_system.Single_symbol(THIS.F_Names.get_str(0), 1).Equals(C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(THIS.F_Names.get_str(0), 1))))
                    THIS.Do.M_err((System.String) AL4.AL4_system.Localize_str[2 + C_Type.First_localize_item]);
                // duplicating class names
                for (int cnt = (THIS.Do.M_comp().Obj as C_Compiler).F_All_classes.Count, k = 0; k < cnt; k++)
                {
                    // Every class the compiler knows is compared with this one; the loop reuses c,
                    // whose hard reference is released in the finally block.
                    AL4.AL4_object.Object_assign_hard(ref c, (THIS.Do.M_comp().Obj as C_Compiler).F_All_classes.get_obj(k).Obj);
                    if ((AL4.AL4_system.global_activity_counter--) < 0)
                        AL4.AL4_system.check_long_operation();
                    // This type is already in F_All_classes, so it is skipped to avoid reporting a
                    // clash with itself.
                    if (c.Obj == THIS.hard_link.Obj)
                        continue;
                    // M_surnamed compares the two name lists; a positive result reports this
                    // class's whole name and the path of the other class.
                    if (C_Type.M_surnamed(THIS.F_Names, (c.Obj as C_Type).F_Names))
                        THIS.Do.M_err(((System.String) (AL4.AL4_system.Localize_str[3 + C_Type.First_localize_item])) + ": " + THIS.Do.M_Whole_name() + " (" + (c.Obj as C_Type).F_Path + ")");
                }
                // class name desirable matching the file name
                file_name = C_String_functions.M_Lower(C_File_path.M_Change_ext(C_File_path.M_Extract_file_name(THIS.F_Path), ""));
                // A type without a path is treated as matching, so no file-name warning can arise
                // for it.
                matching = "".Equals(THIS.F_Path);
                o = "";
                for (int cnt = THIS.F_Names.Count, k = 0; k < cnt; k++)
                {
                    s = THIS.F_Names.get_str(k);
                    if ((AL4.AL4_system.global_activity_counter--) < 0)
                        AL4.AL4_system.check_long_operation();
                    // The braces are stripped again for the comparison and the message. "{Stack}"
                    // is compared as "stack" with a file name such as "stack" taken from
                    // ".../Stack.al4" after lower-casing and removing the extension.
                    s = AL4.AL4_system.Substring(s, 1, s.Length - 1 - 1);
                    if (C_String_functions.M_Lower(s).Equals(file_name))
                        matching = true;
                    // Names after the first are joined with a localized separator, giving a list
                    // like "A <sep> B" for the warning.
                    if (k > 0)
                        o = o + " " + ((System.String) (AL4.AL4_system.Localize_str[6 + C_Type.First_localize_item])) + " ";
                    o = o + s;
                }
                if (!matching)
                    THIS.Do.M_warn(((System.String) (AL4.AL4_system.Localize_str[4 + C_Type.First_localize_item])) + ": " + o + " " + ((System.String) (AL4.AL4_system.Localize_str[5 + C_Type.First_localize_item])) + " " + C_File_path.M_Extract_file_name(THIS.F_Path));
                // modifiers
                i = 0;
                // The limit of M_Last()+1000 only bounds the loop; it normally ends when no
                // further comma follows.
                i2 = (THIS.F_Parse.Obj as C_Parser).Do.M_Last() + 1000;
                for (; i < i2; i++)
                {
                    if ((AL4.AL4_system.global_activity_counter--) < 0)
                        AL4.AL4_system.check_long_operation();
                    if (!(THIS.F_Parse.Obj as C_Parser).Do.M_Symbol(","))
                        break;
                    if ((THIS.F_Parse.Obj as C_Parser).Do.M_End_of_line())
                        (THIS.F_Parse.Obj as C_Parser).Do.M_Fin();
                    // TRANSLATION must be the only modifier. Any comma after it is reported,
                    // although parsing of the following identifier continues.
                    if (translation)
                        THIS.Do.M_err((System.String) AL4.AL4_system.Localize_str[11 + C_Type.First_localize_item]);
                    id = C_String_functions.M_Upper((THIS.F_Parse.Obj as C_Parser).Do.M_Ident());
                    // TRANSLATION is recognised here only at i == 0; in any later position it
                    // reaches M_handle_modifier, which reports it as an error.
                    if (i == 0 && "TRANSLATION".Equals(id))
                    {
                        translation = true;
                        (THIS.F_Parse.Obj as C_Parser).Do.M_Wait("OF");
                        s = (THIS.F_Parse.Obj as C_Parser).Do.M_Class_name();
                        // The class named after OF is obtained through M_Create_class with its
                        // braces removed, so "{Base}" is looked up as "Base".
                        AL4.AL4_object.Object_assign_hard(ref c, (THIS.Do.M_comp().Obj as C_Compiler).Do.M_Create_class(AL4.AL4_system.Substring(s, 1, s.Length - 1 - 1)).Obj);
                        (THIS.hard_link.Obj.write as C_Type).F_Is_translation = true;
                        AL4.AL4_object.Object_assign_weak(ref (THIS.hard_link.Obj.write as C_Type).F_Translation_of_, c.Obj);
                        AL4.AL4_object.Object_assign_weak(ref (THIS.hard_link.Obj.write as C_Type).F_Translated_to_, c.Obj);
                        // The translated class becomes the translation source, the translation
                        // target and the base of this type, all as weak links. The base itself is
                        // flagged as having a descendant and excluded from testing.
                        AL4.AL4_object.Object_assign_weak(ref (THIS.hard_link.Obj.write as C_Type).F_Base_, c.Obj);
                        (c.Obj.write as C_Type).F_Has_descendant = true;
                        (c.Obj.write as C_Type).F_Not_for_test = true;
                    }
                    else if (C_String_functions.M_Starting(id, "SEAL"))
                        THIS.Do.M_err((System.String) AL4.AL4_system.Localize_str[1 + C_Type.First_localize_item]);
                    else
                        THIS.Do.M_handle_modifier(id);
                }
                // Flag 15 (SAFE) and flag 9 (TESTED) each conflict with flag 8 (UNTESTED); either
                // pair is reported with its own message.
                if (THIS.F_Modifiers.get_bool(15) && THIS.F_Modifiers.get_bool(8))
                    THIS.Do.M_err((System.String) AL4.AL4_system.Localize_str[7 + C_Type.First_localize_item]);
                if (THIS.F_Modifiers.get_bool(9) && THIS.F_Modifiers.get_bool(8))
                    THIS.Do.M_err((System.String) AL4.AL4_system.Localize_str[8 + C_Type.First_localize_item]);
                (THIS.F_Parse.Obj as C_Parser).Do.M_Wait(":");
                (THIS.F_Parse.Obj as C_Parser).Do.M_Fin();
                (THIS.hard_link.Obj.write as C_Type).F_Line_continue = (THIS.F_Parse.Obj as C_Parser).F_Line;
                (THIS.hard_link.Obj.write as C_Type).F_Pos_cont = (THIS.F_Parse.Obj as C_Parser).F_Pos;
                // try to load the precompiled class (.ccc) instead of compiling it
                if (!translation && (!(THIS.Do.M_comp().Obj as C_Compiler).F_Defined_name.Contains("$CCC") || !"no".Equals(C_String_functions.M_Lower((THIS.Do.M_comp().Obj as C_Compiler).F_Defined_value.get_str((THIS.Do.M_comp().Obj as C_Compiler).F_Defined_name.IndexOf("$CCC"))))))
                {
                    // Reached for a non-translation class, unless $CCC is defined with the value
                    // "no" in any letter case. The names are copied first so they can be put back
                    // if the .ccc load fails.
                    for (int cnt = THIS.F_Names.Count, k = 0; k < cnt; k++)
                    {
                        if ((AL4.AL4_system.global_activity_counter--) < 0)
                            AL4.AL4_system.check_long_operation();
                        saved_names.Add(THIS.F_Names.get_str(k));
                    }
                    // The loader gets only a weak link to the compiler; this type's hard link is
                    // what is handed to M_Load_ccc.
                    AL4.AL4_object.Object_assign_hard(ref ccc, C_CCC_load.New().Obj);
                    AL4.AL4_object.Object_assign_weak(ref (ccc.Obj.write as C_CCC_load).F_Compiler_, THIS.Do.M_comp().Obj);
                    // On success the loader object is kept in F_ccc_load. The continuation point
                    // and the parser are moved to the CLASS line at position 0, so later passes
                    // treat the source body as already handled.
                    if ((ccc.Obj as C_CCC_load).Do.M_Load_ccc(THIS.hard_link))
                    {
                        AL4.AL4_object.Object_assign_hard(ref (THIS.hard_link.Obj.write as C_Type).F_ccc_load, ccc.Obj);
                        // the class is loaded: nothing is to be handled more in its source
                        (THIS.hard_link.Obj.write as C_Type).F_Line_continue = THIS.F_Line_class;
                        (THIS.hard_link.Obj.write as C_Type).F_Pos_cont = 0;
                        (THIS.F_Parse.Obj.write as C_Parser).F_Line = THIS.F_Line_class;
                        (THIS.F_Parse.Obj.write as C_Parser).F_Pos = 0;
                    }
                    else
                    {
                        (THIS.hard_link.Obj.write as C_Type).F_Names.Clear();
                        // On failure the saved names are put back, F_Import_ is emptied and
                        // F_Compiled is cleared. The class is then compiled from source with the
                        // names and imports as this method and M_Handle_import produce them.
                        for (int cnt = saved_names.Count, k = 0; k < cnt; k++)
                        {
                            if ((AL4.AL4_system.global_activity_counter--) < 0)
                                AL4.AL4_system.check_long_operation();
                            (THIS.hard_link.Obj.write as C_Type).F_Names.Add(saved_names.get_str(k));
                        }
                        (THIS.hard_link.Obj.write as C_Type).F_Import_.Clear();
                        (THIS.hard_link.Obj.write as C_Type).F_Compiled = false;
                    }
                }
            }
            catch (System.OutOfMemoryException ex)
            {
                AL4.AL4_system.Any_exception(ex);
                if (AL4.AL4_system.Recursion_counter > 1)
                    throw;
            }
            finally
            {
                // The finally block releases the hard references taken on THIS, the class variable
                // c and the .ccc loader, even when parsing stopped with an error.
                THIS.hard_link.Ref_dec_hard();
                c.Ref_dec_hard();
                ccc.Ref_dec_hard();
                saved_names.Clear();
            }
        }

        /// <summary>
        /// Reads the comma-separated entries inside `[...]` after the opening bracket. Each entry
        /// is either named (language=, syntax=, encoding=) or positional, where the first
        /// positional entry is the language and the second the syntax. Reading stops at the end of
        /// the line or before "]".
        /// </summary>
        public virtual void M_interprete_attributes_of_class()
        {
            int i = 0;
            int i2 = 0;
            string s = "";
            int i3 = 0;
            string id = "";
            int i4 = 0;
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
                i2 = (THIS.F_Parse.Obj as C_Parser).F_Pos;
                i4 = (THIS.F_Parse.Obj as C_Parser).Do.M_Last();
                i4++;
                // The counter runs from the current position to one past the last position of the
                // line. This caps the number of entries at the characters left, even if an entry
                // consumes nothing.
                for (; i2 < i4; i2++)
                {
                    if ((AL4.AL4_system.global_activity_counter--) < 0)
                        AL4.AL4_system.check_long_operation();
                    if ((THIS.F_Parse.Obj as C_Parser).Do.M_End_of_line() ||
                        (THIS.F_Parse.Obj as C_Parser).Do.M_Next_symbol("]"))
                        break;
                    s = "";
                    // The position before the spaces is saved so that an identifier that is not an
                    // attribute keyword can be re-read as a positional value.
                    i3 = (THIS.F_Parse.Obj as C_Parser).F_Pos;
                    (THIS.F_Parse.Obj as C_Parser).Do.M_Skip_sp();
                    if ((THIS.F_Parse.Obj as C_Parser).Do.M_Next_is_letter())
                    {
                        switch (C_String_functions.M_Lower((THIS.F_Parse.Obj as C_Parser).Do.M_Ident()))
                        {
                            case "language":
                                s = "L";
                                break;
                            case "syntax":
                                s = "S";
                                break;
                            case "encoding":
                                s = "E";
                                break;
                        }
                        // For an unknown word such as `['en']`, the parser returns to i3, and the
                        // word is then read as the language because it is the first entry.
                        if ("".Equals(s))
                            (THIS.F_Parse.Obj.write as C_Parser).F_Pos = i3;
                        else
                            (THIS.F_Parse.Obj as C_Parser).Do.M_Wait("=");
                    }
                    // The positional defaults use the entry index i, which counts named entries
                    // too. In `[syntax='Pascal', 'en']` the second entry therefore becomes S, not
                    // L.
                    if ("".Equals(s) && i == 0)
                        s = "L";
                    if ("".Equals(s) && i == 1)
                        s = "S";
                    (THIS.F_Parse.Obj as C_Parser).Do.M_Skip_sp();
                    switch (s)
                    {
                        case "L":
                            (THIS.F_Parse.Obj as C_Parser).Do.M_Wait("'");
                            (THIS.F_Parse.Obj.write as C_Parser).F_Language_keyw = (THIS.F_Parse.Obj as C_Parser).Do.M_Ident();
                            (THIS.F_Parse.Obj as C_Parser).Do.M_Wait("'");
                            break;
                        case "S":
                            (THIS.F_Parse.Obj.write as C_Parser).F_Syntax_name = (THIS.F_Parse.Obj as C_Parser).Do.M_String_const(true);
                            // Only syntax names beginning with PASCAL, compared in upper case, are
                            // accepted; any other value is reported but still stored in
                            // F_Syntax_name.
                            if (!C_String_functions.M_Starting(C_String_functions.M_Upper((THIS.F_Parse.Obj as C_Parser).F_Syntax_name), "PASCAL"))
                                (THIS.F_Parse.Obj as C_Parser).Do.M_Err((System.String) AL4.AL4_system.Localize_str[9 + C_Type.First_localize_item]);
                            break;
                        case "E":
                            (THIS.F_Parse.Obj as C_Parser).Do.M_Wait("'");
                            id = C_String_functions.M_Upper((THIS.F_Parse.Obj as C_Parser).Do.M_Ident());
                            (THIS.F_Parse.Obj as C_Parser).Do.M_Wait("'");
                            switch (id)
                            {
                                // ASCII encoding empties the parser's source and reloads the file
                                // with ASCII decoding, so the lines are re-read under the new
                                // encoding.
                                case "ASCII":
                                    (THIS.F_Parse.Obj as C_Parser).F_Source.Clear();
                                    // Line, position, syntax and language are saved before the
                                    // reload and restored in nested finally blocks, even if
                                    // loading fails, so that attribute parsing resumes where it
                                    // stopped.
                                    int save_line = (THIS.F_Parse.Obj as C_Parser).F_Line;
                                    try
                                    {
                                        int save_pos = (THIS.F_Parse.Obj as C_Parser).F_Pos;
                                        try
                                        {
                                            string save_syntax = (THIS.F_Parse.Obj as C_Parser).F_Syntax_name;
                                            try
                                            {
                                                string save_language = (THIS.F_Parse.Obj as C_Parser).F_Language_keyw;
                                                try
                                                {
                                                    THIS.Do.M_Load(THIS.Do.M_comp(), true);
                                                }
                                                finally
                                                {
                                                    (THIS.F_Parse.Obj.write as C_Parser).F_Language_keyw = save_language;
                                                }
                                            }
                                            finally
                                            {
                                                (THIS.F_Parse.Obj.write as C_Parser).F_Syntax_name = save_syntax;
                                            }
                                        }
                                        finally
                                        {
                                            (THIS.F_Parse.Obj.write as C_Parser).F_Pos = save_pos;
                                        }
                                    }
                                    finally
                                    {
                                        (THIS.F_Parse.Obj.write as C_Parser).F_Line = save_line;
                                    }
                                    break;
                                // UTF8 needs no action because the first load already used the
                                // default encoding.
                                case "UTF8":
                                    break;
                                default:
                                    (THIS.F_Parse.Obj as C_Parser).Do.M_Err((System.String) AL4.AL4_system.Localize_str[10 + C_Type.First_localize_item]);
                                    break;
                            }
                            break;
                    }
                    // The index advances after every entry, named or not, and an optional comma
                    // separator is consumed.
                    i++;
                    (THIS.F_Parse.Obj as C_Parser).Do.M_Symbol(",");
                }
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Forwards an error message to the parser, which reports it against its current position.
        /// </summary>
        public virtual void M_err(System.String X_M)
        {
            (THIS.F_Parse.Obj as C_Parser).Do.M_Err(X_M);
        }

        /// <summary>
        /// Forwards a warning to the parser in the same way as M_err.
        /// </summary>
        public virtual void M_warn(System.String X_M)
        {
            (THIS.F_Parse.Obj as C_Parser).Do.M_Warn(X_M);
        }

        /// <summary>
        /// Sets the F_Modifiers flag for one header modifier, matched case-insensitively. Some
        /// modifiers read their own arguments from the parser: TESTED(n), and DEPRECATED or
        /// ABANDONED with a quoted text. Unknown names are reported as errors.
        /// </summary>
        public virtual void M_handle_modifier(System.String X_Id)
        {
            int c = 0;
            string o = "";
            try {
                switch (C_String_functions.M_Upper(X_Id)) {
                    case "ABSTRACT":
                        (THIS.hard_link.Obj.write as C_Type).F_Modifiers.set_bool(0, true);
                        break;
                    case "NATIVE":
                        (THIS.hard_link.Obj.write as C_Type).F_Modifiers.set_bool(1, true);
                        break;
                    case "BAD":
                        (THIS.hard_link.Obj.write as C_Type).F_Modifiers.set_bool(2, true);
                        break;
                    case "BITWISE":
                        (THIS.hard_link.Obj.write as C_Type).F_Modifiers.set_bool(3, true);
                        break;
                    case "BYTES":
                        (THIS.hard_link.Obj.write as C_Type).F_Modifiers.set_bool(4, true);
                        break;
                    case "DESTRUCT":
                        (THIS.hard_link.Obj.write as C_Type).F_Modifiers.set_bool(5, true);
                        break;
                    // DESTRUCT and DESTRUCTORS share flag 5; RECURSIVE and RECURSIONS below share
                    // flag 6.
                    case "DESTRUCTORS":
                        (THIS.hard_link.Obj.write as C_Type).F_Modifiers.set_bool(5, true);
                        break;
                    case "RECURSIVE":
                        (THIS.hard_link.Obj.write as C_Type).F_Modifiers.set_bool(6, true);
                        break;
                    case "RECURSIONS":
                        (THIS.hard_link.Obj.write as C_Type).F_Modifiers.set_bool(6, true);
                        break;
                    case "INFINITE":
                        (THIS.hard_link.Obj.write as C_Type).F_Modifiers.set_bool(7, true);
                        break;
                    case "UNTESTED":
                        (THIS.hard_link.Obj.write as C_Type).F_Modifiers.set_bool(8, true);
                        break;
                    case "TESTED":
                        (THIS.hard_link.Obj.write as C_Type).F_Modifiers.set_bool(9, true);
                        (THIS.hard_link.Obj.write as C_Type).F_Tested_by = 100;
                        // TESTED sets F_Tested_by to 100 unless a number follows in parentheses.
                        // For example, `TESTED(80)` stores 80.
                        if ((THIS.F_Parse.Obj as C_Parser).Do.M_Symbol("(")) {
                            (THIS.hard_link.Obj.write as C_Type).F_Tested_by = (THIS.F_Parse.Obj as C_Parser).Do.M_Number();
                            (THIS.F_Parse.Obj as C_Parser).Do.M_Wait(")");
                        }
                        break;
                    case "SAFE":
                        (THIS.hard_link.Obj.write as C_Type).F_Modifiers.set_bool(15, true);
                        break;
                    case "STOPPING":
                        (THIS.hard_link.Obj.write as C_Type).F_Modifiers.set_bool(10, true);
                        break;
                    // TRANSLATION is rejected here because M_Handle_header accepts it only as the
                    // first modifier and handles it there.
                    case "TRANSLATION":
                        (THIS.F_Parse.Obj as C_Parser).Do.M_Err((System.String) AL4.AL4_system.Localize_str[11 + C_Type.First_localize_item]);
                        break;
                    case "OPERATORS":
                        (THIS.hard_link.Obj.write as C_Type).F_Modifiers.set_bool(11, true);
                        break;
                    // Both forms expect `('text')`. Single_symbol("''", 1) is the single-quote
                    // character that opens and closes the text.
                    case "ABANDONED":
                    case "DEPRECATED":
                        (THIS.F_Parse.Obj as C_Parser).Do.M_Wait("(");
                        (THIS.F_Parse.Obj as C_Parser).Do.M_Wait(AL4.AL4_system.Single_symbol("''", 1));
                        // c marks the first character of the quoted text; M_Skip_to then moves the
                        // parser onto the closing quote.
                        c = (THIS.F_Parse.Obj as C_Parser).F_Pos;
                        (THIS.F_Parse.Obj as C_Parser).Do.M_Skip_to(AL4.AL4_system.Single_symbol("''", 1));
                        o = ((System.String) (AL4.AL4_system.Localize_str[12 + C_Type.First_localize_item])) + ": ";
                        if ("ABANDONED".Equals(C_String_functions.M_Upper(X_Id)))
                            o = ((System.String) (AL4.AL4_system.Localize_str[13 + C_Type.First_localize_item])) + ": ";
                        // The message text runs from c to the character before the closing quote.
                        // For `('old API')` that is `old API`, read from the current source line.
                        o = ((System.String) o) + ((System.String) (AL4.AL4_system.Substring((THIS.F_Parse.Obj as C_Parser).F_Source.get_str((THIS.F_Parse.Obj as C_Parser).F_Line), c, (THIS.F_Parse.Obj as C_Parser).F_Pos - 1)));
                        if ("ABANDONED".Equals(C_String_functions.M_Upper(X_Id))) {
                            (THIS.hard_link.Obj.write as C_Type).F_Modifiers.set_bool(14, true);
                            (THIS.F_Parse.Obj as C_Parser).Do.M_Err((System.String) o);
                        } else {
                            (THIS.hard_link.Obj.write as C_Type).F_Modifiers.set_bool(13, true);
                            (THIS.F_Parse.Obj as C_Parser).Do.M_Warn((System.String) o);
                        }
                        (THIS.F_Parse.Obj as C_Parser).Do.M_Wait(AL4.AL4_system.Single_symbol("''", 1));
                        (THIS.F_Parse.Obj as C_Parser).Do.M_Wait(")");
                        // Flags 14 (ABANDONED) and 13 (DEPRECATED) are mutually exclusive. The
                        // check runs after each of them, so the second one given raises the error.
                        if (THIS.F_Modifiers.get_bool(14) && THIS.F_Modifiers.get_bool(13))
                            (THIS.F_Parse.Obj as C_Parser).Do.M_Err((System.String) AL4.AL4_system.Localize_str[14 + C_Type.First_localize_item]);
                        break;
                    // An unrecognised modifier is reported together with the identifier as
                    // written.
                    default:
                        THIS.Do.M_err(((System.String) AL4.AL4_system.Localize_str[15 + C_Type.First_localize_item]) + ": " + X_Id);
                        break;
                }
            } catch (System.OutOfMemoryException ex) {
                AL4.AL4_system.Any_exception(ex);
                if (AL4.AL4_system.Recursion_counter > 1)
                    throw;
            }
        }

        /// <summary>
        /// Walks the source lines from the parser's current line and handles each `IMPORT[,
        /// ANYWAY][, DEBUG][, TEST][, FRIENDS][:] {A}, {B} ... ;` statement. It skips blank lines
        /// and comments and stops at the first other line. The imported classes are obtained
        /// through the compiler and added to F_Import_, F_Debug_import_ or F_Test_import_.
        /// </summary>
        public virtual void M_Handle_import()
        {
            int i2 = 0;
            int i = 0;
            string s = "";
            bool b_anyway = false;
            bool b_debug = false;
            bool b_test = false;
            bool b_friends = false;
            int i3 = 0;
            int i4 = 0;
            string cls_name = "";
            AL4.Ref_obj new_import_ = C_Type.NoneObj_C_Type.hard_link;
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try {
                try {
                    // With F_Verbose2 the compiler's nesting level goes up by one here and down by
                    // one at the end, tracing nested import handling.
                    if ((THIS.Do.M_comp().Obj as C_Compiler).F_Verbose2)
                    {
                        (THIS.Do.M_comp().Obj.write as C_Compiler).F_Class_level = ((C_Compiler) THIS.Do.M_comp().Obj).F_Class_level + 1;
                        AL4.AL4_system.Write(((System.String) (AL4.AL4_system.Localize_str[16 + C_Type.First_localize_item])) + " " + ((System.String) (THIS.Do.M_Whole_name())) + "------->" + ((System.String) (AL4.AL4_system.Str((THIS.Do.M_comp().Obj as C_Compiler).F_Class_level))) + '\r' + '\n');
                    }
                    // Errors raised while imports are read get a prefix with the 1-based line
                    // number (F_Line+1) and this class's name; the previous prefix is restored in
                    // the finally block.
                    string save_error_prefix = (THIS.Do.M_comp().Obj as C_Compiler).F_Error_prefix;
                    try
                    {
                        (THIS.Do.M_comp().Obj.write as C_Compiler).F_Error_prefix = ((System.String) (AL4.AL4_system.Localize_str[17 + C_Type.First_localize_item])) + " " + ((System.String) (AL4.AL4_system.Str((THIS.F_Parse.Obj as C_Parser).F_Line + 1))) + ((System.String) (AL4.AL4_system.Localize_str[18 + C_Type.First_localize_item])) + " " + ((System.String) (THIS.Do.M_Whole_name())) + "), ";
                        // i2 holds the last line already consumed; lines up to i2 are skipped. It
                        // starts at -1 so the first line examined is not skipped.
                        i2 = -1;
                        i3 = (THIS.F_Parse.Obj as C_Parser).F_Line;
                        i4 = (THIS.F_Parse.Obj as C_Parser).F_Source.Count;
                        // The upper bound is one past the line count, so the walk also covers
                        // index F_Source.Count.
                        i4++;
                        i = i3;
                        for (; i < i4; i++)
                        {
                            if ((AL4.AL4_system.global_activity_counter--) < 0)
                                AL4.AL4_system.check_long_operation();
                            // Lines covered by a block comment or by a multi-line IMPORT statement
                            // were already consumed and are passed over.
                            if (i > i2)
                            {
                                s = C_String_functions.M_Trim((THIS.F_Parse.Obj as C_Parser).F_Source.get_str(i));
                                if (!"".Equals(s))
                                {
                                    (THIS.F_Parse.Obj.write as C_Parser).F_Line = i;
                                    (THIS.F_Parse.Obj.write as C_Parser).F_Pos = 0;
                                    // The first character of the trimmed line decides whether it
                                    // is a comment. A "(" not followed by "*" falls through and is
                                    // tested as IMPORT.
                                    switch (AL4.AL4_system.Single_symbol(s, 0))
                                    {
                                        // A line starting with "-" is a comment; the parser skips
                                        // the block comment, and F_all_comment is passed to it.
                                        case "-":
                                            (THIS.F_Parse.Obj as C_Parser).Do.M_Skip_sp();
                                            (THIS.F_Parse.Obj as C_Parser).Do.M_Skip_block_comment(THIS.F_all_comment);
                                            continue;
                                        case "(":
                                            // For "(*", the comment end "*)" is searched from the
                                            // next line on, and every line up to the line that
                                            // ends with it is skipped.
                                            if ("*".Equals(AL4.AL4_system.Single_symbol(s, 1)))
                                            {
                                                i2 = THIS.Do.M_find_ending("*)", i + 1);
                                                continue;
                                            }
                                            break;
                                        case "/":
                                            if ("*".Equals(AL4.AL4_system.Single_symbol(s, 1)))
                                                i2 = THIS.Do.M_find_ending("*/", i + 1);
                                            continue;
                                    }
                                    // The first line that is not blank, not a comment and not an
                                    // IMPORT ends the import section.
                                    if (!(THIS.F_Parse.Obj as C_Parser).Do.M_Symbol("IMPORT"))
                                        break;
                                    b_anyway = false;
                                    b_debug = false;
                                    b_test = false;
                                    b_friends = false;
                                    // Options are read only while a comma follows IMPORT, at most
                                    // once per remaining character of the line. An unknown option
                                    // is reported and ends the option list.
                                    int i5 = (THIS.F_Parse.Obj as C_Parser).F_Pos;
                                    int i6 = (THIS.F_Parse.Obj as C_Parser).Do.M_Last();
                                    i6++;
                                    i3 = i5;
                                    for (; i3 < i6; i3++)
                                    {
                                        if ((AL4.AL4_system.global_activity_counter--) < 0)
                                            AL4.AL4_system.check_long_operation();
                                        if (!(THIS.F_Parse.Obj as C_Parser).Do.M_Symbol(","))
                                            break;
                                        if ((THIS.F_Parse.Obj as C_Parser).Do.M_Symbol("ANYWAY"))
                                            b_anyway = true;
                                        else
                                            if ((THIS.F_Parse.Obj as C_Parser).Do.M_Symbol("DEBUG"))
                                            b_debug = true;
                                        else
                                            if ((THIS.F_Parse.Obj as C_Parser).Do.M_Symbol("TEST"))
                                            b_test = true;
                                        else
                                            if ((THIS.F_Parse.Obj as C_Parser).Do.M_Symbol("FRIENDS"))
                                            b_friends = true;
                                        else
                                        {
                                            (THIS.F_Parse.Obj as C_Parser).Do.M_Err(((System.String) (AL4.AL4_system.Localize_str[19 + C_Type.First_localize_item])) + ": " + ((System.String) ((THIS.F_Parse.Obj as C_Parser).Do.M_Next20())));
                                            break;
                                        }
                                    }
                                    (THIS.F_Parse.Obj as C_Parser).Do.M_Symbol(":");
                                    // An import marked both ANYWAY and DEBUG is dropped when the
                                    // compiler is not debugging: the rest of its line is skipped
                                    // and no class is added.
                                    if (b_anyway && b_debug && !(THIS.Do.M_comp().Obj as C_Compiler).F_Debugging)
                                    {
                                        b_anyway = false;
                                        (THIS.F_Parse.Obj.write as C_Parser).F_Pos = (THIS.F_Parse.Obj as C_Parser).Do.M_Last() + 1;
                                        (THIS.F_Parse.Obj as C_Parser).Do.M_Fin();
                                        continue;
                                    }
                                    i5 = (THIS.F_Parse.Obj as C_Parser).F_Pos;
                                    // The bound of a million iterations only limits the name loop;
                                    // it ends when no comma follows a name.
                                    i6 = ((THIS.F_Parse.Obj as C_Parser).F_Pos) + 1000000;
                                    i6++;
                                    i3 = i5;
                                    for (; i3 < i6; i3++)
                                    {
                                        if ((AL4.AL4_system.global_activity_counter--) < 0)
                                            AL4.AL4_system.check_long_operation();
                                        // Each name is read with braces and stripped, e.g.
                                        // "{Stack}" becomes "Stack", before M_Create_class returns
                                        // the class for it.
                                        cls_name = (THIS.F_Parse.Obj as C_Parser).Do.M_Class_name();
                                        cls_name = AL4.AL4_system.Substring(cls_name, 1, cls_name.Length - 1 - 1);
                                        AL4.AL4_object.Object_assign_hard(ref new_import_, (THIS.Do.M_comp().Obj as C_Compiler).Do.M_Create_class(cls_name).Obj);
                                        // A class importing itself is reported, but processing
                                        // continues with that entry.
                                        if ((new_import_.Obj == THIS.hard_link.Obj))
                                            THIS.Do.M_err((System.String) AL4.AL4_system.Localize_str[20 + C_Type.First_localize_item]);
                                        (new_import_.Obj.write as C_Type).F_Not_for_test = true;
                                        if (b_anyway)
                                            (new_import_.Obj.write as C_Type).F_Anyway = true;
                                        if ((THIS.Do.M_comp().Obj as C_Compiler).F_Verbose2)
                                            AL4.AL4_system.Write("added: " + (new_import_.Obj as C_Type).Do.M_Whole_name() + '\r' + '\n');
                                        // Duplicates are checked only against F_Import_. A class
                                        // listed twice under DEBUG or TEST is added again without
                                        // an error.
                                        if ((THIS.F_Import_).Contains(new_import_))
                                            THIS.Do.M_err(((System.String) (AL4.AL4_system.Localize_str[21 + C_Type.First_localize_item])) + ": " + ((System.String) (cls_name)));
                                        // DEBUG takes precedence over TEST, and each import goes
                                        // into exactly one of the three lists.
                                        if (b_debug)
                                            (THIS.hard_link.Obj.write as C_Type).F_Debug_import_.Add(new_import_);
                                        else
                                            if (b_test)
                                            (THIS.hard_link.Obj.write as C_Type).F_Test_import_.Add(new_import_);
                                        else
                                            (THIS.hard_link.Obj.write as C_Type).F_Import_.Add(new_import_);
                                        // FRIENDS records the imported class's first name, still
                                        // in brace form such as "{Stack}".
                                        if (b_friends)
                                            (THIS.hard_link.Obj.write as C_Type).F_Friends.Add((new_import_.Obj as C_Type).F_Names.get_str(0));
                                        // F_Path without its extension is compared with the class
                                        // name, ignoring case.
                                        if (C_String_functions.M_Lower(C_File_path.M_Change_ext(THIS.F_Path, "")).Equals(C_String_functions.M_Lower((System.String) (cls_name))))
                                            THIS.Do.M_err((System.String) AL4.AL4_system.Localize_str[22 + C_Type.First_localize_item]);
                                        if (!(THIS.F_Parse.Obj as C_Parser).Do.M_Symbol(","))
                                            break;
                                        if ((THIS.F_Parse.Obj as C_Parser).Do.M_End_of_line())
                                            (THIS.F_Parse.Obj as C_Parser).Do.M_Fin();
                                        // Once a comma continues the list, the line of the IMPORT
                                        // is marked as consumed.
                                        i2 = i;
                                    }
                                    // A statement ends with "." or, failing that, a required ";".
                                    if (!((THIS.F_Parse.Obj as C_Parser).Do.M_Symbol(".")))
                                        (THIS.F_Parse.Obj as C_Parser).Do.M_Wait(";");
                                    (THIS.F_Parse.Obj as C_Parser).Do.M_Fin();
                                    // After the statement is finished, every line before the
                                    // parser's current line counts as consumed. Continuation lines
                                    // of a multi-line IMPORT are therefore not examined again.
                                    i2 = ((THIS.F_Parse.Obj as C_Parser).F_Line) - 1;
                                }
                            }
                        }
                    }
                    finally
                    {
                        (THIS.Do.M_comp().Obj.write as C_Compiler).F_Error_prefix = save_error_prefix;
                    }
                    if ((THIS.Do.M_comp().Obj as C_Compiler).F_Verbose2)
                    {
                        AL4.AL4_system.Write("end of handling import of class " + THIS.Do.M_Whole_name() + "<-------" + ((System.String) (AL4.AL4_system.Str((THIS.Do.M_comp().Obj as C_Compiler).F_Class_level))) + '\r' + '\n');
                        (THIS.Do.M_comp().Obj.write as C_Compiler).F_Class_level = ((C_Compiler) THIS.Do.M_comp().Obj).F_Class_level - 1;
                    }
                } catch (System.OutOfMemoryException ex) {
                    AL4.AL4_system.Any_exception(ex);
                    // As in the other methods, out of memory is re-thrown only when nested;
                    // otherwise the method returns early and skips the closing trace.
                    if (AL4.AL4_system.Recursion_counter > 1)
                        throw;
                    return ;
                }
            } finally { THIS.hard_link.Ref_dec_hard();new_import_.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Returns the index of the first source line, from X_From on, whose trimmed text ends with
        /// X_Seq. If there is none, it returns F_Source.Count, one past the last line, so the
        /// caller skips everything to the end.
        /// </summary>
        public virtual int M_find_ending(string X_Seq, int X_From)
        {
            int r = 0;
            int i2 = 0;
            string s = "";
            int i = X_From;
            int i3 = (THIS.F_Parse.Obj as C_Parser).F_Source.Count - 1;
            i3++;
            i2 = i;
            for (; i2 < i3; i2++)
            {
                if ((AL4.AL4_system.global_activity_counter--) < 0)
                    AL4.AL4_system.check_long_operation();
                s = C_String_functions.M_Trim((THIS.F_Parse.Obj as C_Parser).F_Source.get_str(i2));
                if (C_String_functions.M_Ending(s, X_Seq))
                {
                    r = i2;
                    return r;
                }
            }
            r = (THIS.F_Parse.Obj as C_Parser).F_Source.Count;
            return r;
        }
    }
}
