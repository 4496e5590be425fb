/*
 * Translates the header and local declarations of a Pascal procedure, function, constructor or
 * destructor implementation into tagged output lines, then hands the body to the block translator.
 * M_pascal_implementation_fun drives the work. It reads the name with M_scan_pascal_names and
 * joins a header that is split over several source lines. It checks that header against the
 * matching entry in F_all_fun through M_fullfill_decl and M_compare_declarations, then appends
 * tags, parameters, a result type and directives to F_r at the current line. Parameters and locals
 * both go through M_declare_parameter, whose naming and checks depend on the shared flags
 * F_in_param, F_declaring_local_var and F_is_event_handler; callers set these flags and restore
 * them in finally blocks.
 */
using System;
using AL4;

namespace AL4_project
{
    public partial class Methods_C_Parser : Methods_C_Text_parser
    {
        /// <summary>
        /// Reports an error when an earlier declaration text and an implementation header differ
        /// after both are normalised. Spacing around tabs, brackets, commas, semicolons and colons
        /// is removed before comparing, so formatting alone never causes a mismatch. X_Line_decl is
        /// used only to name the declaration's line in the message.
        /// </summary>
        public virtual void  M_compare_declarations(string X_Decl, string X_Header, int X_Line_decl)
        {
            string s = "";
            string h = "";
            // The declaration side is normalised step by step: tabs become spaces, doubled spaces
            // are replaced, and spaces before ';' and ':' or inside brackets are dropped.
            s = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(X_Decl, "\t", " "), "  ", " ");
            s = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(s, " ;", ";"), " :", ":");
            s = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(s, "( ", "("), " )", ")");
            s = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(s, " (", "("), ") ", ")");
            // Only the declaration side loses a trailing "virtual;" or "override;", because
            // implementation headers do not repeat these. For example, "procedure Run; virtual;"
            // loses "virtual;", leaving "procedure Run; ", and TrimR turns it into "procedure
            // Run;".
            s = C_String_functions.M_TrimR(C_String_functions.M_Remove_ending(C_String_functions.M_Remove_ending(s, "virtual;"), "override;"));
            s = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(s, ", ", ","), "; ", ";");
            s = C_String_functions.M_Replace_all(s, " ;", ";");
            // The header gets the same spacing rules but keeps any directive endings, so a header
            // that carries "virtual;" will not match.
            h = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(X_Header, "\t", " "), "  ", " ");
            h = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(h, "( ", "("), " )", ")");
            h = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(h, ", ", ","), "; ", ";");
            h = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(h, "( ", "("), " )", ")");
            h = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(h, " (", "("), ") ", ")");
            h = C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(h, " ;", ";"), " :", ":");
            
            /* if s and h are not the same */
            if (!s.Equals(h))
            {
                // The message shows the normalised header first, then the declaration's line
                // number and its normalised text, so both forms can be compared side by side.
                THIS.Do.M_Err(AL4.AL4_system.Localize_str[31 + C_Parser.First_localize_item] + ", " + AL4.AL4_system.Localize_str[32 + C_Parser.First_localize_item] + ":" + "\r\n" + h + "\r\n" + "\r\n" + AL4.AL4_system.Localize_str[33 + C_Parser.First_localize_item] + " " + AL4.AL4_system.Str(X_Line_decl) + " " + AL4.AL4_system.Localize_str[34 + C_Parser.First_localize_item] + ":" + "\r\n" + s + "\r\n");
            }
        }
        /// <summary>
        /// Translates one implementation header that starts with X_Keyw ("procedure", "function",
        /// "constructor" or "destructor"). The steps run in a fixed order: name, header merge,
        /// declaration check, tag, parameters, result type, directives, locals, body. The directive
        /// and local steps each loop only while their own syntax keeps appearing.
        /// </summary>
        public virtual void  M_pascal_implementation_fun(string X_Keyw)
        {
            DynAStr f_names = new DynAStr();
            string s = "";
            bool is_method = false;
            int nr = 0;
            int ind = 0;
            int i = 0;
            string c = "";
            bool is_constructor = false;
            bool blind_const = false;
            bool need_comma = false;
            int p2 = 0;
            bool is_var = false;
            string t = "";
            string pt = "";
            int p1 = 0;
            int il = 0;
            // The hard reference count is raised here and lowered in the finally block, so the
            // pair stays balanced even when an exception leaves the method.
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
            // Clears the list before the scan. M_scan_pascal_names also clears it, so the list
            // never carries names from an earlier call.
            f_names.Delete_range(0, Int32.MaxValue);
            THIS.Do.M_scan_pascal_names(f_names);
            // A dot after the first name marks a method written as Class.Method, so the names read
            // so far belong to the class.
            if (THIS.Do.M_Symbol("."))
            {
                if (f_names.Count > 1)
                {
                    THIS.Do.M_Err(AL4.AL4_system.Localize_str[35 + C_Parser.First_localize_item]);
                }
                // The class name must start with a lowercase 't' and must equal F_original_class.
                // Each failing check is reported on its own, so one header can raise several
                // errors.
                if (!"t".Equals(AL4.AL4_system.Single_symbol(f_names.get_str(0), 0)))
                {
                    THIS.Do.M_Err(AL4.AL4_system.Localize_str[36 + C_Parser.First_localize_item]);
                }
                if (!THIS.F_original_class.Equals(f_names.get_str(0)))
                {
                    THIS.Do.M_Err(AL4.AL4_system.Localize_str[37 + C_Parser.First_localize_item] + ": " + THIS.F_original_class);
                }
                // For a method, s gets the keyword and the rest of the line but not the class
                // prefix. It must look like the declaration inside the class, which has no prefix.
                s = X_Keyw + " " + THIS.Do.M_Rest_of_line();
                // The list is refilled with the method's own names, so f_names.get_str(0) is the
                // method name from here on.
                THIS.Do.M_scan_pascal_names(f_names);
                is_method = true;
            }
            else
            {
                // For a plain routine the full name is placed back between the keyword and the
                // rest of the line, rebuilding the header as written.
                s = X_Keyw + " " + C_Text_parser.M_Whole_name_of(f_names) + " " + THIS.Do.M_Rest_of_line();
            }
            /* merge split declarations */
            if (s.Contains("(") || !s.Contains(";"))
            {
                // Walks the source lines after the header. Each one is appended to both the header
                // line in F_Source and to s, until s contains ')'.
                il = THIS.F_Line + 1;
                p1 = THIS.F_Source.Count - 1;
                p1++;
                ind = il;
                for (; ind < p1; ind++)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    // The ')' test comes before the append, so a header that already closes on its
                    // first line takes no extra lines.
                    if (s.Contains(")"))
                    {
                        break;
                    }
                    ((C_Parser)THIS.write).F_Source.set_str(THIS.F_Line, ((C_Parser)THIS.write).F_Source.get_str(THIS.F_Line) + " " + C_String_functions.M_Trim(THIS.F_Source.get_str(ind)));
                    // Each merged line is trimmed and joined with one space. The source line it
                    // came from is then blanked, so it is not parsed a second time.
                    s = s + " " + C_String_functions.M_Trim(THIS.F_Source.get_str(ind));
                    // Resets the cached position because the text of the current source line has
                    // just been rewritten.
                    THIS.Do.M_Reset_cache_last_pos();
                    ((C_Parser)THIS.write).F_Source.set_str(ind, "");
                }
            }
            
            // Names shorter than eight characters get a long form added. For example, "Draw" (4
            // characters) yields the extra name "Draw_function", and M_Whole_name_of later gets
            // both names.
            if (f_names.get_str(f_names.Count - 1).Length < 8)
            {
                f_names.Add(f_names.get_str(f_names.Count - 1) + "_function");
            }
            // nr stays -1 if no declaration with a matching name is found.
            nr = - 1;
            /* find proper name in declarations */
            il = 0;
            p1 = THIS.F_all_fun.Count - 1;
            p1++;
            ind = il;
            for (; ind < p1; ind++)
            {
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                {
                    AL4.AL4_system.check_long_operation();
                }
                // Matching uses only the first name, so a method is found by its own name, not by
                // the class prefix.
                if (f_names.get_str(0).Equals(((C_Parser.St_function_decl) THIS.F_all_fun.get_obj(ind).Obj).f_Name))
                {
                    c = C_String_functions.M_Trim(THIS.F_Source.get_str(((C_Parser.St_function_decl) THIS.F_all_fun.get_obj(ind).Obj).f_Line));
                    // The stored declaration may itself span several lines. The same '(' or
                    // missing ';' test used for the header decides whether the following lines
                    // must be joined.
                    if (c.Contains("(") || !c.Contains(";"))
                    {
                        c = THIS.Do.M_fullfill_decl(c, ((C_Parser.St_function_decl) THIS.F_all_fun.get_obj(ind).Obj).f_Line + 1);
                    }
                    
                    // The declaration line from F_all_fun is passed as the line number, so a
                    // mismatch points at the declaration rather than at the implementation.
                    THIS.Do.M_compare_declarations(c, C_String_functions.M_Trim(s), ((C_Parser.St_function_decl) THIS.F_all_fun.get_obj(ind).Obj).f_Line);
                    // A declaration made as a method must be implemented with a class prefix, and
                    // a plain routine must not have one. Each case has its own message.
                    if (((C_Parser.St_function_decl) THIS.F_all_fun.get_obj(ind).Obj).f_Is_method && !is_method)
                    {
                        THIS.Do.M_Err(AL4.AL4_system.Localize_str[38 + C_Parser.First_localize_item]);
                    }
                    else if (!((C_Parser.St_function_decl) THIS.F_all_fun.get_obj(ind).Obj).f_Is_method)
                    {
                        if (is_method)
                        {
                            THIS.Do.M_Err(AL4.AL4_system.Localize_str[39 + C_Parser.First_localize_item] + ": " + f_names.get_str(0));
                        }
                    }
                    
                    // The loop stops at the first match, so later declarations with the same name
                    // are never checked.
                    nr = ind;
                    break;
                }
            }
            // A missing declaration is an error only for methods. Plain routines may be
            // implemented without an earlier declaration.
            if (nr < 0)
            {
                if (is_method)
                {
                    THIS.Do.M_Err(AL4.AL4_system.Localize_str[40 + C_Parser.First_localize_item] + ": " + C_Text_parser.M_Whole_name_of(f_names));
                }
            }
            /* generate output text */
            /* main tag DECL for telling function body */
            if ("constructor".Equals(X_Keyw))
            {
                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + "CONSTRUCT");
            }
            else if ("destructor".Equals(X_Keyw))
            {
                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + "DESTRUCT");
            }
            else if (is_method)
            {
                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + "METHOD");
            }
            else
            {
                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + "FUNCTION");
            }
            // Constructor and destructor tags carry no name, while every other tag is followed by
            // the full name.
            if (!AL4.AL4_system.ArrayContains(new string[]{"constructor", "destructor"}, X_Keyw))
            {
                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + " " + C_Text_parser.M_Whole_name_of(f_names));
            }
            /* parameters */
            if (THIS.Do.M_Symbol("("))
            {
                // F_in_param is saved and set to true so that M_declare_parameter treats the names
                // it reads as parameters, with the "_parameter" suffix and comma output.
                bool saved_in_param = THIS.F_in_param;
                try
                {
                    ((C_Parser)THIS.write).F_in_param = true;
                    // M_declare_parameter sets F_is_event_handler when it sees "Sender". The flag
                    // is restored afterwards, so it covers only this parameter list.
                    bool saved_is_event_handler = THIS.F_is_event_handler;
                    try
                    {
                        if ("destructor".Equals(X_Keyw))
                        {
                            THIS.Do.M_Err(AL4.AL4_system.Localize_str[41 + C_Parser.First_localize_item]);
                        }
                        else if ("constructor".Equals(X_Keyw))
                        {
                            // Constructor parameters only trigger a warning. They are skipped up
                            // to ')' and the loop below exits on its first pass.
                            THIS.Do.M_Warn(AL4.AL4_system.Localize_str[42 + C_Parser.First_localize_item]);
                            is_constructor = true;
                            THIS.Do.M_Skip_to(")");
                        }
                        
                        if (!is_constructor)
                        {
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + "(");
                        }
                        // need_comma records that the last separator was ','. The next name then
                        // shares the group's const flag instead of reading "const" again.
                        need_comma = false;
                        blind_const = false;
                        il = THIS.F_Pos;
                        // The loop bound comes from M_Last and the current position. It only caps
                        // the number of passes, because every normal exit is a break.
                        p1 = THIS.Do.M_Last();
                        p1++;
                        p2 = il;
                        for (; p2 < p1; p2++)
                        {
                            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                            {
                                AL4.AL4_system.check_long_operation();
                            }
                            if (is_constructor)
                            {
                                break;
                            }
                            if (!need_comma)
                            {
                                // "const" is read only at the start of a group: "const a, b:
                                // integer" marks both a and b as const.
                                blind_const = THIS.Do.M_token("const");
                            }
                            if (!blind_const && THIS.Do.M_token("var"))
                            {
                                is_var = true;
                            }
                            // A var parameter is accepted only when "{@ignore}" follows "var".
                            // Otherwise an error is reported and parsing goes on.
                            if (is_var && THIS.Do.M_Symbol("{@ignore}"))
                            {
                                is_var = false;
                            }
                            if (is_var)
                            {
                                THIS.Do.M_Err(AL4.AL4_system.Localize_str[43 + C_Parser.First_localize_item]);
                            }
                            // M_declare_parameter handles one name. For "a, b: integer" it finds
                            // the type ahead and then goes back to just after "a", so the next
                            // pass can read ", b".
                            THIS.Do.M_declare_parameter(blind_const);
                            if (THIS.Do.M_Symbol(","))
                            {
                                need_comma = true;
                            }
                            else
                            {
                                // A ';' starts a new group and clears need_comma. Any other token
                                // ends the list and leaves ')' for M_Wait below.
                                if (!THIS.Do.M_Symbol(";"))
                                {
                                    break;
                                }
                                need_comma = false;
                            }
                            /* has cr?: continue on next line */
                            if (THIS.Do.M_End_of_line())
                            {
                                // Continues the list on the next source line when the current one
                                // ends inside the brackets.
                                THIS.Do.M_Fin();
                            }
                        }
                        // Each parameter writes a trailing ", ". The last one is trimmed away
                        // before ')' is added, so "(Integer A_parameter, " becomes "(Integer
                        // A_parameter)".
                        if (!is_constructor)
                        {
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, C_String_functions.M_Remove_ending(C_String_functions.M_TrimR(THIS.F_r.get_str(THIS.F_Line)), ",") + ")");
                        }
                        THIS.Do.M_Wait(")");
                    }
                    finally
                    {
                        ((C_Parser)THIS.write).F_is_event_handler = saved_is_event_handler;
                    }
                }
                finally
                {
                    ((C_Parser)THIS.write).F_in_param = saved_in_param;
                }
            }
            
            // A ':' after the header starts the result type. F_result_needed records whether the
            // body must deliver a result.
            if (THIS.Do.M_Symbol(":"))
            {
                t = THIS.Do.M_scan_pascal_type();
                /* disallow dynamic arrays as result, because don't know about space alloction in caller */
                
                if ("array".Equals(t) || t.Contains("["))
                {
                    // The error is reported, but the type is still converted and written, so
                    // parsing goes on.
                    THIS.Do.M_Err(AL4.AL4_system.Localize_str[44 + C_Parser.First_localize_item]);
                }
                // The result type is written after " ==> " in the converted form.
                pt = " ==> " + THIS.Do.M_type_convert(t);
                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + pt);
                ((C_Parser)THIS.write).F_result_needed = true;
            }
            else
            {
                ((C_Parser)THIS.write).F_result_needed = false;
            }
            // nr is reused here as the tag line's index, because the directive loop below may move
            // F_Line to later lines and must still append to the tag line.
            nr = THIS.F_Line;
            // Only plain procedures and functions get ", PUBLIC". Constructors and destructors do
            // not.
            if (AL4.AL4_system.ArrayContains(new string[]{"procedure", "function"}, X_Keyw))
            {
                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + ", PUBLIC");
            }
            THIS.Do.M_Wait(";");
            /* implementation body directive for static linking */
            ind = THIS.F_Line;
            il = THIS.F_Source.Count - 1;
            il++;
            i = ind;
            for (; i < il; i++)
            {
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                {
                    AL4.AL4_system.check_long_operation();
                }
                if (THIS.Do.M_End_of_line())
                {
                    THIS.Do.M_Fin();
                }
                if (!THIS.Do.M_Symbol("{@"))
                {
                    break;
                }
                p1 = THIS.Do.M_Last();
                p1++;
                p2 = THIS.F_Pos;
                for (; p2 < p1; p2++)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    s = THIS.Do.M_Ident();
                    // Only recursive, callback and new are accepted. An unknown word is reported
                    // but still written in upper case, for example ", RECURSIVE".
                    if (!AL4.AL4_system.ArrayContains(new string[]{"recursive", "callback", "new"}, s))
                    {
                        THIS.Do.M_Err(AL4.AL4_system.Localize_str[45 + C_Parser.First_localize_item] + ": " + s);
                    }
                    ((C_Parser)THIS.write).F_r.set_str(nr, THIS.F_r.get_str(nr) + ", " + C_String_functions.M_Upper(s));
                    if (!THIS.Do.M_Symbol(","))
                    {
                        break;
                    }
                }
                THIS.Do.M_Wait("}");
                /* has cr?: continue on next line */
                THIS.Do.M_Fin();
            }
            ((C_Parser)THIS.write).F_r.set_str(nr, THIS.F_r.get_str(nr) + " :");
            // F_declaring_local_var is set during the local section so that M_declare_parameter
            // adds "_local_var" and writes each declaration on its own output line.
            bool saved_declaring_local_var = THIS.F_declaring_local_var;
            try
            {
                ((C_Parser)THIS.write).F_declaring_local_var = true;
                /* read locals */
                il = THIS.F_Line;
                p1 = THIS.F_Source.Count - 1;
                p1++;
                p2 = il;
                for (; p2 < p1; p2++)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    if (THIS.Do.M_End_of_line())
                    {
                        THIS.Do.M_Fin();
                    }
                    // Local constants draw a warning but are still translated, with
                    // M_declare_var(true) reading "= value".
                    if (THIS.Do.M_token("const"))
                    {
                        THIS.Do.M_Warn(AL4.AL4_system.Localize_str[46 + C_Parser.First_localize_item]);
                        THIS.Do.M_declare_var(true);
                    }
                    else
                    {
                        /* not have labels */
                        if (THIS.Do.M_token("label"))
                        {
                            // After the label error the code does not break. It falls through to
                            // M_declare_var(false), which reads what follows as a variable list.
                            THIS.Do.M_Err(AL4.AL4_system.Localize_str[47 + C_Parser.First_localize_item]);
                        }
                        else if (!THIS.Do.M_token("var"))
                        {
                            // Any token other than const, label or var ends the local section, and
                            // "begin" is then required.
                            break;
                        }
                        /* continue on next line */
                        if (THIS.Do.M_End_of_line())
                        {
                            THIS.Do.M_Fin();
                        }
                        THIS.Do.M_declare_var(false);
                    }
                }
            }
            finally
            {
                ((C_Parser)THIS.write).F_declaring_local_var = saved_declaring_local_var;
            }
            /* continue on next line */
            if (THIS.Do.M_End_of_line())
            {
                THIS.Do.M_Fin();
            }
            // The body's begin line gets a marker that repeats the routine's full name.
            // M_pascal_block_code then translates statements up to "end".
            THIS.Do.M_Wait("begin");
            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + "--------- 'BEGIN (" + C_Text_parser.M_Whole_name_of(f_names) + ")'");
            // After the block, F_Line is the line that holds "end", so " ." is appended there and
            // the closing ';' is read from it.
            THIS.Do.M_pascal_block_code("end");
            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + " .");
            THIS.Do.M_Wait(";");
            /* has cr?: continue on next line */
            THIS.Do.M_Fin();
            }
            catch (System.OutOfMemoryException f)
            {
                // An out-of-memory error is handed to Any_exception. It is rethrown only when
                // Recursion_counter is above 1, so the outermost call swallows it and returns.
                AL4.AL4_system.Any_exception(f);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
            }
            finally
            {
                // The hard reference taken at entry is released here, and the name list is cleared
                // on every exit path.
                THIS.hard_link.Ref_dec_hard();
                f_names.Clear();
            }
        }
        /// <summary>
        /// Returns X_Decl with trimmed source lines appended from line X_From, each joined by one
        /// space, until the text contains ')'. It reads F_Source but never changes it, unlike the
        /// header merge in M_pascal_implementation_fun.
        /// </summary>
        public virtual string M_fullfill_decl(string X_Decl, int X_From)
        {
            string r = "";
            int ind = 0;
            try
            {
                r = X_Decl;
                int first_line = X_From;
                int line_limit = THIS.F_Source.Count - 1;
                line_limit++;
                ind = first_line;
                for (; ind < line_limit; ind++)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    // The ')' check comes before appending, so a declaration that already closes
                    // is returned unchanged.
                    if (r.Contains(")"))
                    {
                        return r;
                    }
                    r = r + " " + C_String_functions.M_Trim(THIS.F_Source.get_str(ind));
                }
                // Reaching the end of the source without ')' returns everything collected so far.
                return r;
            }
            catch (System.OutOfMemoryException f)
            {
                AL4.AL4_system.Any_exception(f);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
            }
            // Reached only after a swallowed out-of-memory error, when an empty string is
            // returned.
            return "";
        }
        /// <summary>
        /// Translates a run of local declarations after "var" or "const", one name per pass. It
        /// stops as soon as the next token is begin, var, label or const, leaving that token for
        /// the caller's loop.
        /// </summary>
        public virtual void  M_declare_var(bool X_Is_const)
        {
            int p = 0;
            string s = "";
            try
            {
                int first_line = THIS.F_Line;
                int line_limit = THIS.F_Source.Count - 1;
                line_limit++;
                p = first_line;
                for (; p < line_limit; p++)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    // M_declare_parameter writes the type and one name. For "i, k: integer" it
                    // goes back to just after "i", so the ',' test below consumes the separator
                    // and the next pass reads "k".
                    THIS.Do.M_declare_parameter(X_Is_const);
                    if (X_Is_const)
                    {
                        // A constant needs "=" and a value, written as " = value" after its name.
                        // For example, "const Max = 10;" outputs "Integer Max_local_var = 10" when
                        // M_type_convert renders integer as Integer.
                        THIS.Do.M_Wait("=");
                        s = THIS.Do.M_scan_const();
                        ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + " = " + s);
                    }
                    // A ',' continues the same declaration. Otherwise a ';' is required before the
                    // next one.
                    if (!THIS.Do.M_Symbol(","))
                    {
                        THIS.Do.M_Wait(";");
                    }
                    /* it can be cr after declaration: ShiftState : Shift  */
                    if (THIS.Do.M_End_of_line())
                    {
                        THIS.Do.M_Fin();
                    }
                    // These four keywords are only looked at here. The caller's loop or
                    // M_Wait("begin") reads them next, which is why each case returns instead of
                    // consuming the token.
                    if (THIS.Do.M_Next_token("begin"))
                    {
                        return;
                    }
                    if (THIS.Do.M_Next_token("var"))
                    {
                        return;
                    }
                    if (THIS.Do.M_Next_token("label"))
                    {
                        return;
                    }
                    if (THIS.Do.M_Next_token("const"))
                    {
                        return;
                    }
                }
            }
            catch (System.OutOfMemoryException f)
            {
                AL4.AL4_system.Any_exception(f);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
            }
        }
        /* Syntax:   x, y, ... : type_name */
        /* Syntax:   const x, y, ... = constation */
        /* Syntax:   argument: arg_name_with_suffix */
        public virtual void  M_declare_parameter(bool X_Is_const)
        {
            // Reads one declared name and its type, then appends "type name array-suffix" to F_r
            // at the current line. The flags set by the caller choose the name suffix, the checks
            // and the separator. Both parameters and locals come through here, so the same code
            // serves both.
            DynAStr f_pnames = new DynAStr();
            int p1 = 0;
            int p2 = 0;
            string arr_def = "";
            string type = "";
            bool dyn_arr = false;
            try
            {
                f_pnames.Delete_range(0, Int32.MaxValue);
                // The scan may return one name or several when "{@...}" or "{|...}" forms follow
                // the identifier.
                THIS.Do.M_scan_pascal_names(f_pnames);
                /* first char of parameter in upper case */
                
                f_pnames.set_str(0, AL4.AL4_system.Change_single_symbol(f_pnames.get_str(0), 0, C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(f_pnames.get_str(0), 0))));
                // A long form is added only when there is a single name shorter than eight
                // characters. After the first letter is raised, "count" becomes "Count" (5
                // characters) and gets "Count_local_var" as a local, or "Count_parameter" as a
                // parameter.
                if (f_pnames.get_str(f_pnames.Count - 1).Length < 8 && f_pnames.Count == 1)
                {
                    if (THIS.F_declaring_local_var)
                    {
                        f_pnames.Add(f_pnames.get_str(0) + "_local_var");
                    }
                    else if (THIS.F_in_param)
                    {
                        /* myname + suffix */
                        if ("Sender".Equals(f_pnames.get_str(0)))
                        {
                            // "Sender" marks the list as an event handler. Only then are Shift,
                            // Button, X and Y given their fixed long names instead of the
                            // "_parameter" suffix.
                            f_pnames.Add("Sender_object");
                            ((C_Parser)THIS.write).F_is_event_handler = true;
                        }
                        else if (THIS.F_is_event_handler && "Shift".Equals(f_pnames.get_str(0)))
                        {
                            f_pnames.Add("Shift_state");
                        }
                        else if (THIS.F_is_event_handler && "Button".Equals(f_pnames.get_str(0)))
                        {
                            f_pnames.Add("Button_pressed");
                        }
                        else if (THIS.F_is_event_handler && "X".Equals(f_pnames.get_str(0)))
                        {
                            f_pnames.Add("X_coordinate");
                        }
                        else if (THIS.F_is_event_handler && "Y".Equals(f_pnames.get_str(0)))
                        {
                            f_pnames.Add("Y_coordinate");
                        }
                        else
                        {
                            f_pnames.Add(f_pnames.get_str(f_pnames.Count - 1) + "_parameter");
                        }
                    }
                }
                // For "a, b: type" the position after "a" is saved in p1 and p2 before skipping
                // ahead to ':'. The type is read once, and the position is restored at the end so
                // the caller can read ", b".
                p1 =  - 1;
                if (THIS.Do.M_Next_symbol(","))
                {
                    p1 = THIS.F_Pos;
                    p2 = THIS.F_Line;
                    /* nearest ':' */
                    THIS.Do.M_Skip_to(":");
                }
                if (THIS.Do.M_Symbol(":"))
                {
                    if (THIS.Do.M_token("array"))
                    {
                        // "array[0..N] of" gives the "[*]" suffix and "array of" gives "[]". The
                        // bound N is read but never kept.
                        if (THIS.Do.M_Symbol("["))
                        {
                            /* [0..max] */
                            THIS.Do.M_Wait("0..");
                            THIS.Do.M_Number();
                            arr_def = "[*]";
                        }
                        else
                        {
                            arr_def = "[]";
                        }
                        THIS.Do.M_Wait("of");
                    }
                    type = THIS.Do.M_scan_pascal_type();
                    // A type with its own brackets, such as a sized string, has its array part
                    // taken out by M_extract_array_def and is marked dyn_arr, which skips the
                    // parameter checks below.
                    if ("".Equals(arr_def) && type.Contains("["))
                    {
                        arr_def = C_Parser.M_extract_array_def(type);
                        type = AL4.AL4_system.Substring(type, 0, AL4.AL4_system.Find_str(type, "[") - 1);
                        /* string[ len ] */
                        dyn_arr = true;
                    }
                }
                else if (!X_Is_const)
                {
                    THIS.Do.M_Err(AL4.AL4_system.Localize_str[48 + C_Parser.First_localize_item] + ": " + C_Text_parser.M_Whole_name_of(f_pnames));
                }
                else
                {
                    // A constant with no ':' defaults to the integer type. A variable or parameter
                    // with no type is an error, and type then stays empty.
                    type = "integer";
                }
                // These checks apply only to parameters. "[]" is reported when the parameter is
                // const, "[*]" when it is not const, and a plain string when it is not const.
                if (!dyn_arr && THIS.F_in_param)
                {
                    if ("[]".Equals(arr_def) && X_Is_const != false)
                    {
                        THIS.Do.M_Err(AL4.AL4_system.Localize_str[49 + C_Parser.First_localize_item]);
                    }
                    else if ("[*]".Equals(arr_def) && !X_Is_const)
                    {
                        THIS.Do.M_Err(AL4.AL4_system.Localize_str[50 + C_Parser.First_localize_item]);
                    }
                    else if ("".Equals(arr_def) && !X_Is_const && "string".Equals(type))
                    {
                        THIS.Do.M_Err(AL4.AL4_system.Localize_str[51 + C_Parser.First_localize_item]);
                    }
                }
                // The converted type may carry its own array suffix. If so, the suffix is split
                // off and written after the name, so "T[5]" comes out as "T name[5]".
                type = THIS.Do.M_type_convert(type);
                if (type.Contains("["))
                {
                    arr_def = AL4.AL4_system.Substring(type, AL4.AL4_system.Find_str(type, "["), type.Length - 1);
                    type = C_String_functions.M_Remove_ending(type, arr_def);
                }
                /* different types in a procedure */
                if (!"".Equals(THIS.F_r.get_str(THIS.F_Line)) && !THIS.F_in_param)
                {
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + "\r\n");
                }
                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + type + " " + C_Text_parser.M_Whole_name_of(f_pnames) + arr_def);
                // Each parameter ends with ", ", and M_pascal_implementation_fun trims the final
                // one before ')'.
                if (THIS.F_in_param)
                {
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + ", ");
                }
                // Goes back to just after the first name when a ',' was seen, so the next name in
                // the group is read on the next pass.
                if (p1 > 0)
                {
                    ((C_Parser)THIS.write).F_Pos = p1;
                    ((C_Parser)THIS.write).F_Line = p2;
                }
            }
            catch (System.OutOfMemoryException f)
            {
                AL4.AL4_system.Any_exception(f);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
            }
            finally
            {
                f_pnames.Clear();
            }
        }
        /* variable comma split: var i, k: in */
        public virtual string M_scan_pascal_names(AL4.ArrayStr X_Names)
        {
            // Fills X_Names with the identifier, plus any alternative names from "{@...}" or
            // "{|...}" forms, and returns the identifier exactly as first read. Callers use the
            // list through M_Whole_name_of.
            string r = "";
            try
            {
                /* reinitialize */
                X_Names.Clear();
                // r keeps this first identifier even when a "{@ name}" form later replaces entry
                // 0.
                r = THIS.Do.M_Ident();
                X_Names.Add(r);
                /* param list */
                if (THIS.Do.M_Symbol("{@"))
                {
                    /* init */
                    if (THIS.Do.M_Symbol("||"))
                    {
                        // "||" adds an independent second name taken as it stands.
                        X_Names.Add(THIS.Do.M_Ident());
                    }
                    else if (THIS.Do.M_Symbol("|"))
                    {
                        // "|" adds the first name joined with the identifier that follows, as an
                        // extended form.
                        X_Names.Add(X_Names.get_str(0) + THIS.Do.M_Ident());
                    }
                    else
                    {
                        // A bare identifier inside "{@ }" replaces the scanned name as entry 0.
                        X_Names.set_str(0, THIS.Do.M_Ident());
                    }
                    if (THIS.Do.M_Symbol("|"))
                    {
                        // A further "|" inside the same block adds another extended form built on
                        // entry 0, which may already be the replacement. It then reads '}' and
                        // returns early, skipping the "{|" check.
                        X_Names.Add(X_Names.get_str(0) + THIS.Do.M_Ident());
                        THIS.Do.M_Wait("}");
                        return r;
                    }
                    THIS.Do.M_Wait("}");
                }
                /* attached to name, no sep */
                if (THIS.Do.M_Symbol("{|"))
                {
                    // "{|suffix}" directly after the name adds the first name joined with the
                    // suffix.
                    X_Names.Add(X_Names.get_str(0) + THIS.Do.M_Ident());
                    THIS.Do.M_Wait("}");
                }
                
                // The first identifier is returned, while the names built here are left in
                // X_Names.
                return r;
            }
            catch (System.OutOfMemoryException f)
            {
                AL4.AL4_system.Any_exception(f);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
            }
            return "";
        }
    }
}
