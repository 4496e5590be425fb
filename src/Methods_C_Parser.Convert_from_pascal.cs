/*
 * Translates a Pascal or Delphi unit or program into AL-IV source, with M_Convert_from_pascal as
 * the driver. It first sets the parser's permissive options, masks strings, comments and
 * directives into F_m, and lowers all text outside strings. It then walks the unit section by
 * section, passing uses clauses, type blocks, routine declarations and bodies to the other
 * methods. Every handler appends its output to F_r at the index of the source line it is reading,
 * so one F_r entry can hold several output lines joined by "\r\n". Statement bodies pass from
 * M_pascal_block_code or M_pascal_block_code_2 to M_pascal_statement and then
 * M_pascal_simple_statement, all sharing the F_Line/F_Pos cursor, the F_indent prefix and
 * Recursion_counter. When the closing end is reached, F_r is split into lines that keep the
 * original line numbers and replaces F_Source.
 */
using AL4;
using static AL4.AL4_system;

namespace AL4_project
{
    public partial class Methods_C_Parser : Methods_C_Text_parser
    {
        /// <summary>
        /// Translates statements one after another until the token X_End is consumed, then returns
        /// with the cursor just past it. Output is written with an indent four spaces deeper than
        /// the caller's, and the old indent is restored in a finally block. Hidden_condition tracks
        /// the (*$ifdef ...*) directives: 0 is normal code, 1 is inside (*$ifdef al4*), 2 is inside
        /// (*$ifdef al4code*), and -1 is after (*$else*). The loop runs at most once per source
        /// line counted from the starting line, so a missing X_End ends the block at the end of the
        /// source.
        /// </summary>
        public virtual void M_pascal_block_code(string X_End)
        {
            // The guard throws before Recursion_counter is raised and before any try is entered,
            // so the counter and the hard reference are left untouched on this path.
            if (Recursion_counter > Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            // From here on, every exit goes through the outer finally, which undoes this increment
            // and the hard reference taken just below.
            Recursion_counter++;
            int Hidden_condition = 0;
            int i = 0;
            // Takes a hard reference on this parser object for the duration of the call;
            // Ref_dec_hard in the outer finally releases it on every path, including a return from
            // inside the loop.
            THIS.hard_link.Count += Ref_obj.HARD_REF;

            try
            {
                // Saving the prefix lets nested blocks stack indents: a block at top level writes
                // with "    ", a begin/end inside it writes with "        ", and each level gets
                // its own prefix back when it exits, even by exception.
                string Old_prefix = THIS.F_indent;

                try
                {
                    ((C_Parser)THIS.write).F_indent = THIS.F_indent + "    ";
                    // Directive state always starts at 0, so an (*$ifdef*) opened in an enclosing
                    // block is not seen as open inside this one.
                    Hidden_condition = 0;

                    int Start = THIS.F_Line;
                    int Last = THIS.F_Source.Count - 1;
                    // Last ends up equal to F_Source.Count, so the loop counter covers every line
                    // from Start to the end of the source.
                    Last = Last + 1;
                    i = Start;

                    for (; i < Last; i++)
                    {
                        // global_activity_counter is shared with the other loops; each pass lowers
                        // it, and once it drops below zero check_long_operation is called.
                        if (--global_activity_counter < 0)
                            check_long_operation();

                        // A line already read to its end is finished with M_Fin before the next
                        // statement is looked for.
                        if (THIS.Do.M_End_of_line())
                            THIS.Do.M_Fin();

                        // Only text starting with "(*" can change the directive state. An al4 or
                        // al4code ifdef opens only from state 0, an (*$else*) turns state 1 or 2
                        // into -1, and (*$endif*) returns any non-zero state to 0; other (*...*)
                        // text leaves the state as it is.
                        if (THIS.Do.M_Next_symbol("(*"))
                        {
                            if ((Hidden_condition == 0) && THIS.Do.M_Symbol("(*$ifdef al4*)"))
                                Hidden_condition = 1;
                            else if ((Hidden_condition == 0) && THIS.Do.M_Symbol("(*$ifdef al4code*)"))
                                Hidden_condition = 2;
                            else if ((Hidden_condition > 0) && THIS.Do.M_Symbol("(*$else*)"))
                                Hidden_condition = -1;
                            else if ((Hidden_condition != 0) && THIS.Do.M_Symbol("(*$endif*)"))
                                Hidden_condition = 0;

                            // A directive standing alone on its line gives no output, so the loop
                            // goes on to the next line.
                            if (THIS.Do.M_End_of_line())
                                continue;
                        }

                        // In state 2 the current source line is copied unchanged into the output
                        // at the same index. Its case is kept, because the masking pass filled
                        // these lines with '"' and the lowering pass skips such characters. A line
                        // starting with some other (*$ directive, and every line in state -1 (the
                        // Delphi-only else part), is skipped to its end with no output. State 1
                        // falls through to normal translation.
                        if (Hidden_condition == 2)
                        {
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_Source.get_str(THIS.F_Line));
                            ((C_Parser)THIS.write).F_Pos = THIS.Do.M_Last() + 1;
                        }
                        else if (THIS.Do.M_Next_symbol("(*$"))
                        {
                            ((C_Parser)THIS.write).F_Pos = THIS.Do.M_Last() + 1;
                        }
                        else if (Hidden_condition < 0)
                        {
                            ((C_Parser)THIS.write).F_Pos = THIS.Do.M_Last() + 1;
                        }
                        else
                        {
                            // Checked again because a directive matched above may have used up the
                            // rest of the line.
                            if (THIS.Do.M_End_of_line())
                                THIS.Do.M_Fin();

                            // A {@-- ...} comment marker is a statement of its own with no
                            // semicolon after it, so it bypasses the X_End test and the separator
                            // check below.
                            if (THIS.Do.M_Next_symbol("{@--"))
                            {
                                THIS.Do.M_pascal_statement();
                            }
                            else
                            {
                                // X_End is tested before any statement is parsed, so "end" (or the
                                // caller's terminator) is consumed here and never reaches
                                // M_pascal_statement; the return still runs both finally blocks.
                                if (THIS.Do.M_token(X_End))
                                    return;

                                // The statement writes its own output into F_r at the current
                                // line; this loop only deals with what comes after it.
                                THIS.Do.M_pascal_statement();

                                // A statement followed by ";" is done. Without one, Pascal allows
                                // the statement to be the last one before "end" or "else", so only
                                // those two tokens are accepted quietly; anything else reports
                                // localized message 52 and the loop carries on.
                                if (THIS.Do.M_Symbol(";"))
                                {
                                    THIS.Do.M_Fin();
                                }
                                else
                                {
                                    // A statement that ends at the end of its line is finished
                                    // first, so the end/else lookahead reads the next line.
                                    if (THIS.Do.M_End_of_line())
                                        THIS.Do.M_Fin();

                                    if (!THIS.Do.M_Next_token("end") && !THIS.Do.M_Next_token("else"))
                                        THIS.Do.M_Err(Localize_str[52 + C_Parser.First_localize_item]);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    ((C_Parser)THIS.write).F_indent = Old_prefix;
                }
            }
            catch (TooDeepRecursionException e)
            {
                // Any_exception runs at each level the exception passes through. It is rethrown
                // while more than one counted call is active, so it unwinds to the outermost
                // counted call, which reports it and returns normally.
                Any_exception(e);

                if (Recursion_counter > 1)
                    throw;
            }
            finally
            {
                // Runs after the catch, so Recursion_counter is still raised while the catch
                // decides whether to rethrow.
                THIS.hard_link.Ref_dec_hard();
                Recursion_counter--;
            }
        }

        /// <summary>
        /// Works like M_pascal_block_code but stops at either of two end tokens and returns the one
        /// it consumed. It returns "" if the source runs out first or if a too-deep recursion is
        /// swallowed at the outermost level. It differs in three ways: directives are checked at
        /// every statement start and not only after "(*", a missing semicolon is accepted without
        /// an error, and a (*$ line outside the hidden states produces no output.
        /// </summary>
        public virtual string M_pascal_block_code_2(string X_End1, string X_End2)
        {
            // Same guard as in M_pascal_block_code: the throw happens before any counter or
            // reference is touched.
            if (Recursion_counter > Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            Recursion_counter++;
            string Result = "";
            int Hidden_condition = 0;
            int i = 0;
            // Balanced by Ref_dec_hard in the outer finally on every return path, including both
            // early returns with X_End1 or X_End2.
            THIS.hard_link.Count += Ref_obj.HARD_REF;

            try
            {
                // The saved prefix is restored by the inner finally, so the caller's indent is
                // back in place before the returned token is acted on.
                string Old_prefix = THIS.F_indent;

                try
                {
                    ((C_Parser)THIS.write).F_indent = THIS.F_indent + "    ";
                    Hidden_condition = 0;

                    int Start = THIS.F_Line;
                    int Last = THIS.F_Source.Count - 1;
                    Last = Last + 1;
                    i = Start;

                    // One pass per remaining source line at most; reaching the end without either
                    // terminator ends with the return of Result, which is still "".
                    for (; i < Last; i++)
                    {
                        // Shares the global activity countdown with every other loop in the
                        // parser.
                        if (--global_activity_counter < 0) check_long_operation();

                        if (THIS.Do.M_End_of_line())
                            THIS.Do.M_Fin();

                        // Uses the same state transitions as M_pascal_block_code (0→1, 0→2, 1 or
                        // 2→-1, non-zero→0), but any statement start is checked directly, without
                        // first looking for "(*".
                        if ((Hidden_condition == 0) && THIS.Do.M_Symbol("(*$ifdef al4*)"))
                            Hidden_condition = 1;
                        else if ((Hidden_condition == 0) && THIS.Do.M_Symbol("(*$ifdef al4code*)"))
                            Hidden_condition = 2;
                        else if ((Hidden_condition > 0) && THIS.Do.M_Symbol("(*$else*)"))
                            Hidden_condition = -1;
                        else if ((Hidden_condition != 0) && THIS.Do.M_Symbol("(*$endif*)"))
                            Hidden_condition = 0;

                        // Skips empty remainders, including a line that held only a directive just
                        // consumed above.
                        if (THIS.Do.M_End_of_line())
                            continue;

                        // State 2 copies the source line as written; state -1 drops the line; the
                        // empty branch gives no output for other (*$ text.
                        if (Hidden_condition == 2)
                        {
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_Source.get_str(THIS.F_Line));
                            ((C_Parser)THIS.write).F_Pos = THIS.Do.M_Last() + 1;
                        }
                        else if (THIS.Do.M_Next_symbol("(*$"))
                        {
                        }
                        else if (Hidden_condition < 0)
                        {
                            ((C_Parser)THIS.write).F_Pos = THIS.Do.M_Last() + 1;
                        }
                        else
                        {
                            // X_End1 is tried first. For example, with X_End1 = "else" and X_End2
                            // = "end", meeting "end" returns "end" with that token consumed, and
                            // the caller learns which branch closed the block.
                            if (THIS.Do.M_token(X_End1))
                            {
                                Result = X_End1;
                                return Result;
                            }

                            if (THIS.Do.M_token(X_End2))
                            {
                                Result = X_End2;
                                return Result;
                            }

                            // A {@-- ...} marker needs no separator after it, so continue skips
                            // the semicolon handling below.
                            if (THIS.Do.M_Next_symbol("{@--"))
                            {
                                THIS.Do.M_pascal_statement();
                                continue;
                            }

                            THIS.Do.M_pascal_statement();

                            // A semicolon is consumed if present; otherwise the line is finished
                            // only if the statement reached its end, and no error is reported in
                            // either case.
                            if (THIS.Do.M_Symbol(";"))
                            {
                                THIS.Do.M_Fin();
                            }
                            else if (THIS.Do.M_End_of_line())
                            {
                                THIS.Do.M_Fin();
                            }
                        }
                    }
                }
                finally
                {
                    ((C_Parser)THIS.write).F_indent = Old_prefix;
                }

                // Reached only when the loop runs out of lines without meeting either terminator,
                // so Result is "".
                return Result;
            }
            catch (TooDeepRecursionException e)
            {
                Any_exception(e);

                if (Recursion_counter > 1)
                    throw;

                // The outermost counted call swallows the exception and reports "" as if no
                // terminator had been found.
                return "";
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                Recursion_counter--;
            }
        }

        /// <summary>
        /// Chooses the translator for one statement from its leading keyword, tried in the order
        /// written. The first match consumes its keyword before the handler is called; text that
        /// matches none of them is treated as a simple statement. "with" is not translated: it
        /// reports localized message 53 and consumes nothing further.
        /// </summary>
        public virtual void M_pascal_statement()
        {
            // Same depth guard as the block methods; nested begin/if/while statements recurse
            // through here, so deep nesting trips it.
            if (Recursion_counter > Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            Recursion_counter++;
            string s = "";
            THIS.hard_link.Count += Ref_obj.HARD_REF;

            try
            {
                try
                {
                    // A begin/end block is a nested block whose terminator is "end"; any ";" after
                    // that "end" is left for the enclosing block loop.
                    if (THIS.Do.M_token("begin"))
                        THIS.Do.M_pascal_block_code("end");
                    else if (THIS.Do.M_token("if"))
                        THIS.Do.M_pascal_if();
                    else if (THIS.Do.M_token("case"))
                        THIS.Do.M_pascal_case();
                    else if (THIS.Do.M_token("for"))
                        THIS.Do.M_pascal_for();
                    else if (THIS.Do.M_token("while"))
                        THIS.Do.M_pascal_while();
                    else if (THIS.Do.M_token("do"))
                        THIS.Do.M_pascal_do_while();
                    else if (THIS.Do.M_token("repeat"))
                        THIS.Do.M_pascal_repeat_until();
                    else if (THIS.Do.M_token("with"))
                        THIS.Do.M_Err(Localize_str[53 + C_Parser.First_localize_item]);
                    else if (THIS.Do.M_token("try"))
                        THIS.Do.M_pascal_try();
                    else if (THIS.Do.M_Symbol("{@--"))
                    {
                        // A {@-- 'text'} marker becomes an AL-IV comment line. The first quote is
                        // found and consumed, the text up to the next quote is kept in s, and the
                        // closing quote and "}" are required. For example, {@-- 'init'} with a
                        // four-space indent appends "    -- 'init'" to the output of the current
                        // line.
                        THIS.Do.M_Skip_to("'");
                        THIS.Do.M_Wait("'");
                        s = THIS.Do.M_Skip_to("'");
                        THIS.Do.M_Wait("'");
                        ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + "-- '" + s + "'");
                        THIS.Do.M_Wait("}");
                    }
                    else
                        THIS.Do.M_pascal_simple_statement();
                }
                catch (System.OutOfMemoryException e)
                {
                    // Out-of-memory is reported and rethrown only while an outer counted call is
                    // active; the outermost call continues after reporting it.
                    Any_exception(e);

                    if (Recursion_counter > 1)
                        throw;
                }
                catch (TooDeepRecursionException e)
                {
                    // Same policy for too-deep recursion thrown by a nested statement.
                    Any_exception(e);

                    if (Recursion_counter > 1)
                        throw;
                }
            }
            finally
            {
                // Undoes the increment and the hard reference on every exit path, including the
                // exceptions rethrown above.
                THIS.hard_link.Ref_dec_hard();
                Recursion_counter--;
            }
        }

        /// <summary>
        /// Translates a statement that starts with no structural keyword: exit, break, continue, a
        /// procedure-style call, or an assignment. The left side is scanned as an expression with
        /// F_in_left_side set. If the statement ends right after it, the text is treated as a call
        /// and checked against a series of special forms; otherwise ":=" must follow and an
        /// assignment is written. It does not touch Recursion_counter, though its catch reads it.
        /// </summary>
        public virtual void M_pascal_simple_statement()
        {
            string LLeft_value = "";
            bool b = false;
            string Params_str2 = "";
            DynAStr Params = new DynAStr();
            string t2 = "";
            string Right_value = "";
            // Released by Ref_dec_hard in the finally, which also empties Params.
            THIS.hard_link.Count += Ref_obj.HARD_REF;

            try
            {
                try
                {
                    // The {@none=} marker replaces the left side with NONE without scanning it, so
                    // the ":=" that follows gives the assignment "NONE = <expression>".
                    if (THIS.Do.M_Symbol("{@none=}"))
                    {
                        LLeft_value = "NONE";
                    }
                    else
                    {
                        // exit becomes "==>". break and continue take the last entry of
                        // F_for_nesting as their argument, so with "i" as the last entry, break is
                        // written as "BREAK i".
                        if (THIS.Do.M_token("exit"))
                        {
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + "==>");
                            return;
                        }
                        else if (THIS.Do.M_token("break"))
                        {
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + "BREAK " + THIS.F_for_nesting.get_str(THIS.F_for_nesting.Count - 1));
                            return;
                        }
                        else if (THIS.Do.M_token("continue"))
                        {
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + "CONTINUE " + THIS.F_for_nesting.get_str(THIS.F_for_nesting.Count - 1));
                            return;
                        }
                        else
                        {
                            // F_in_left_side is true only while the left side is scanned, and the
                            // old value is restored in a finally so that a nested or failing scan
                            // does not leave it set.
                            bool old3 = THIS.F_in_left_side;

                            try
                            {
                                ((C_Parser)THIS.write).F_in_left_side = true;
                                LLeft_value = THIS.Do.M_scan_expression();
                            }
                            finally
                            {
                                ((C_Parser)THIS.write).F_in_left_side = old3;
                            }
                        }
                    }

                    // The statement counts as complete when ";", "else", "end" or the end of the
                    // line comes next. Only lookahead is used here, so the separator stays for the
                    // block loop to consume.
                    b = THIS.Do.M_Next_symbol(";");
                    b = b || THIS.Do.M_Next_token("else");
                    b = b || THIS.Do.M_Next_token("end");
                    b = b || THIS.Do.M_End_of_line();

                    if (b)
                    {
                        // A bare "inherited" becomes "BASE", except inside a constructor or
                        // destructor (F_in_construct or F_in_destruct), where it produces no
                        // output.
                        if ("inherited".Equals(LLeft_value))
                        {
                            if (!THIS.F_in_construct && !THIS.F_in_destruct)
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + "BASE");
                        }
                        else if (C_String_functions.M_Starting(LLeft_value, "inc("))
                        {
                            // Substring takes an inclusive end index, so the bounds drop "inc("
                            // and the closing ")". Example: "inc(n,2)" has length 8, Substring(…,
                            // 4, 6) gives "n,2", the split gives "n" and "2", and the output is "n
                            // += 2". For "inc(n)" the second item is empty and the output is "n +=
                            // 1".
                            Params_str2 = Substring(LLeft_value, "inc(".Length, LLeft_value.Length - 1 - 1);
                            // Deleting the full int range empties Params before the split, so
                            // items from an earlier use cannot be left over.
                            Params.Delete_range(0, 2147483647);
                            C_String_functions.M_Split(Params, Params_str2, ",");

                            if ("".Equals(Params.get_str(1)))
                            {
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + Params_str2 + " += 1");
                            }
                            else
                            {
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + Params.get_str(0) + " += " + Params.get_str(1));
                            }
                        }
                        else if (C_String_functions.M_Starting(LLeft_value, "dec("))
                        {
                            // "dec(" has the same length as "inc(", so the same bounds cut out the
                            // arguments. "dec(n)" gives "n -= 1" and "dec(n,k)" gives "n -= k".
                            Params_str2 = Substring(LLeft_value, "inc(".Length, LLeft_value.Length - 1 - 1);
                            C_String_functions.M_Split(Params, Params_str2, ",");

                            if ("".Equals(Params.get_str(1)))
                            {
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + Params_str2 + " -= 1");
                            }
                            else
                            {
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + Params.get_str(0) + " -= " + Params.get_str(1));
                            }
                        }
                        else if (C_String_functions.M_Starting(LLeft_value, "freeandnil(") || C_String_functions.M_Starting(LLeft_value, "free_and_nil("))
                        {
                            // The argument runs from just after the first "(" to just before the
                            // last character. For example, "freeandnil(obj)" gives "obj". A
                            // {@clear} marker right after the statement chooses "obj.Clear();";
                            // without it the output is "obj = NONE".
                            Params_str2 = Substring(LLeft_value, Find_str(LLeft_value, "(") + 1, LLeft_value.Length - 1 - 1);

                            if (THIS.Do.M_Symbol("{@clear}"))
                            {
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + Params_str2 + ".Clear();");
                            }
                            else
                            {
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + Params_str2 + " = NONE");
                            }
                        }
                        else if (C_String_functions.M_Ending(LLeft_value, ".free"))
                        {
                            // "obj.free" gives "obj" after the ending is removed, with the same
                            // {@clear} choice as freeandnil.
                            Params_str2 = C_String_functions.M_Remove_ending(LLeft_value, ".free");

                            if (THIS.Do.M_Symbol("{@clear}"))
                            {
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + Params_str2 + ".Clear();");
                            }
                            else
                            {
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + Params_str2 + " = NONE");
                            }
                        }
                        else if (THIS.F_delphi2al4 && C_String_functions.M_Starting(LLeft_value, "push("))
                        {
                            // Used only when the uses clause named delphi2al4. The shape it
                            // expects is "push(x[, v]); try ... finally pop(x); end". For
                            // "push(a,5)", Params_str2 becomes "a" and t2 becomes "5". The line is
                            // set, not appended, to "<indent>PUSH a = 5 :". The try part becomes
                            // the PUSH block, and the closing " ;" is placed on the line of the
                            // pop call.
                            Params_str2 = Substring(LLeft_value, Find_str(LLeft_value, "(") + 1, LLeft_value.Length - 1 - 1);

                            if (Params_str2.Contains(","))
                            {
                                Params_str2 = Substring(Params_str2, 0, Find_str(Params_str2, ",") - 1);
                                t2 = Substring(LLeft_value, Find_str(LLeft_value, ",") + 1, LLeft_value.Length - 1 - 1);
                            }

                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_indent + "PUSH " + Params_str2);

                            if (!"".Equals(t2))
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + " = " + t2);

                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + " :");
                            // From here the exact token order is required: ";", "try", the block
                            // ending at "finally", then "pop ( x ) ;" and "end". Any deviation is
                            // reported by M_Wait.
                            THIS.Do.M_Wait(";");
                            THIS.Do.M_Fin();
                            THIS.Do.M_Wait("try");
                            THIS.Do.M_pascal_block_code("finally");
                            THIS.Do.M_Wait("pop");
                            THIS.Do.M_Wait("(");
                            // The pop must name the same variable as the push, compared with
                            // Params_str2 after the value part was cut off.
                            THIS.Do.M_Wait(Params_str2);
                            THIS.Do.M_Wait(")");
                            THIS.Do.M_Wait(";");
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + ";");
                            THIS.Do.M_Wait("end");
                        }
                        else
                        {
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + LLeft_value);
                        }
                    }
                    else if (THIS.Do.M_End_of_line())
                        ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + LLeft_value);
                    else
                    {
                        // Any statement that is not complete after its left side must be an
                        // assignment, and a line break right after ":=" is allowed.
                        THIS.Do.M_Wait(":=");

                        if (THIS.Do.M_End_of_line())
                            THIS.Do.M_Fin();

                        Right_value = THIS.Do.M_scan_expression();

                        // Under KOL, "x := newlist" and "x := newstrlist" become "x.Clear". A
                        // right side that is exactly ".Clear" is appended straight to the left
                        // side.
                        if (THIS.F_from_kol && "newlist".Equals(Right_value))
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + LLeft_value + ".Clear");
                        else if (THIS.F_from_kol && "newstrlist".Equals(Right_value))
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + LLeft_value + ".Clear");
                        else if (".Clear".Equals(Right_value))
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + LLeft_value + Right_value);
                        else if (C_String_functions.M_Ending(Right_value, ".create"))
                        {
                            // Constructor calls lose their ".create". A tlist or tstringlist
                            // becomes "x[].Clear"; any other class name goes through
                            // M_type_convert, so "x := tfoo.create" gives "x = " followed by the
                            // converted name of tfoo.
                            Right_value = C_String_functions.M_Remove_ending(Right_value, ".create");

                            if ("tlist".Equals(Right_value))
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + LLeft_value + "[].Clear");
                            else if ("tstringlist".Equals(Right_value))
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + LLeft_value + "[].Clear");
                            else
                            {
                                Right_value = THIS.Do.M_type_convert(Right_value);
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + LLeft_value + " = " + Right_value);
                            }
                        }
                        else
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + LLeft_value + " = " + Right_value);
                    }
                }
                catch (System.OutOfMemoryException e)
                {
                    // Out-of-memory is reported here and rethrown only while Recursion_counter
                    // shows an enclosing counted call.
                    Any_exception(e);

                    if (Recursion_counter > 1)
                        throw;
                }
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                // Params is emptied on every exit, including the early returns for exit, break and
                // continue.
                Params.Clear();
            }
        }

        /// <summary>
        /// Sets the parser options that Pascal source needs (case-insensitive, "+" concatenation,
        /// and the others below) before any scanning starts. The passes must run in this order:
        /// masking, lowering, header, sections, rebuilding. Lowering relies on the finished mask,
        /// and every later pass relies on the lowered text. If no unit or program header is found,
        /// the method returns early and F_Source keeps its lowered text.
        /// </summary>
        public virtual void M_Convert_from_pascal()
        {
            // Pascal / Delphi unit (or program) in F_Source is converted to the AL-IV class text:
            // the result is built line by line in F_r and then replaces F_Source (with original line numbers)
            int L = 0;
            int P = 0;
            // header_line stays -1 until the header is found; new_header later holds the index of
            // the CLASS line in the rebuilt source.
            int header_line = -1;
            int new_header = 0;
            int start_pos = 0;
            // al4code is set while the masking pass is inside an (*$ifdef al4code*) block.
            int al4code = 0;
            bool is_program = false;
            bool in_implementation = false;
            string s = "";
            string r = "";
            string ch = "";
            string name = "";
            string kw = "";
            // new_source and new_numbers are filled side by side, one line number per output line,
            // and both are emptied in the finally.
            DynAStr new_source = new DynAStr();
            DynAInt new_numbers = new DynAInt();
            THIS.hard_link.Count += Ref_obj.HARD_REF;

            try
            {
                try
                {
                    ((C_Parser)THIS.write).F_Case_insensitive = true;
                    ((C_Parser)THIS.write).F_Allow_assign_to_fields = true;
                    ((C_Parser)THIS.write).F_Concatenate_by_plus = true;
                    ((C_Parser)THIS.write).F_Allow_omit_array_brackets = true;
                    ((C_Parser)THIS.write).F_Not_restrict_nesting = true;
                    ((C_Parser)THIS.write).F_Ignore_function_result = true;
                    ((C_Parser)THIS.write).F_Clone_by_default = true;
                    ((C_Parser)THIS.write).F_Can_compare_reals = true;
                    ((C_Parser)THIS.write).F_indent = "";
                    ((C_Parser)THIS.write).F_base_line = -1;
                    // All per-conversion lists are cleared so that a second conversion with the
                    // same parser does not mix in imports, declarations or loop labels from the
                    // first.
                    THIS.F_r.Clear();
                    THIS.F_m.Clear();
                    THIS.F_a.Clear();
                    THIS.F_imported_units.Clear();
                    THIS.F_imported_al4.Clear();
                    THIS.F_all_fun.Clear();
                    THIS.F_for_nesting.Clear();

                    // mask: strings are replaced by '"', comments by spaces; (*$...*) and {@...} directives are kept
                    for (L = 0; L < THIS.F_Source.Count; L++)
                    {
                        // F_r gets one empty entry per source line and F_m starts as a copy of
                        // each line. This keeps F_r, F_m and F_Source aligned by index, which
                        // every handler relies on when it appends output at F_Line.
                        if (--global_activity_counter < 0)
                            check_long_operation();
                        ((C_Parser)THIS.write).F_r.Add("");
                        ((C_Parser)THIS.write).F_m.Add(THIS.F_Source.get_str(L));
                    }
                    // The al4code state is found by comparing each trimmed, lowered line with the
                    // directive text, so a directive must start its line to be seen.
                    al4code = 0;
                    for (L = 0; L < THIS.F_m.Count; L++)
                    {
                        if (--global_activity_counter < 0)
                            check_long_operation();
                        s = C_String_functions.M_Lower(C_String_functions.M_Trim(THIS.F_m.get_str(L)));
                        // The (*$else*) or (*$endif*) line that closes the block resets the state
                        // and is then masked like any other line, so the directive itself is kept.
                        if (al4code > 0)
                        {
                            if (C_String_functions.M_Starting(s, "(*$else*)") || C_String_functions.M_Starting(s, "(*$endif*)"))
                                al4code = 0;
                            else
                            {
                                // AL-IV code hidden from Delphi: kept as is
                                r = "";
                                // A line inside the block is replaced in F_m by '"' characters of
                                // the same length; for example, a 5-character line becomes five
                                // quotes. Later passes treat it as string text, so it is neither
                                // lowered nor scanned for comments.
                                for (P = 0; P < THIS.F_m.get_str(L).Length; P++)
                                    r = r + "\"";
                                ((C_Parser)THIS.write).F_m.set_str(L, r);
                                continue;
                            }
                        }
                        else if (C_String_functions.M_Starting(s, "(*$ifdef al4code*)"))
                            al4code = 1;
                        // Scans the line one character at a time; each opening character of a
                        // string, comment or directive decides how the rest of that construct is
                        // masked.
                        for (P = 0; P < THIS.F_m.get_str(L).Length; P++)
                        {
                            if (--global_activity_counter < 0)
                                check_long_operation();
                            ch = Single_symbol(THIS.F_m.get_str(L), P);
                            if ("'".Equals(ch))
                                C_Parser.M_mask_1_comment(L, P, THIS.F_m);
                            else if ("{".Equals(ch))
                            {
                                // "{" not followed by "@" starts a brace comment. A "{@" directive
                                // has every character up to and including "}" turned into "@",
                                // except quoted parts, which are masked as strings, and '"'
                                // characters the string masking already wrote. For example,
                                // "{@clear}" becomes eight "@" characters.
                                if (!"@".Equals(Single_symbol(THIS.F_m.get_str(L), P + 1)))
                                    C_Parser.M_mask_1_comment(L, P, THIS.F_m);
                                else
                                {
                                    // {@...} directive: kept, its quoted texts are masked as strings
                                    for (; P < THIS.F_m.get_str(L).Length; P++)
                                    {
                                        ch = Single_symbol(THIS.F_m.get_str(L), P);
                                        if ("'".Equals(ch))
                                            C_Parser.M_mask_1_comment(L, P, THIS.F_m);
                                        else if (!"\"".Equals(ch))
                                            ((C_Parser)THIS.write).F_m.set_str(L, Change_single_symbol(THIS.F_m.get_str(L), P, "@"));
                                        if ("}".Equals(ch))
                                            break;
                                    }
                                }
                            }
                            else if ("(".Equals(ch) && "*".Equals(Single_symbol(THIS.F_m.get_str(L), P + 1)))
                            {
                                // A "(*$" directive masks everything from its start to the end of
                                // the line as "@". The text before it is kept by Substring's
                                // inclusive end P-1, and the rest is a run of spaces turned into
                                // "@". Setting P to the line length ends the scan of that line.
                                if ("$".Equals(Single_symbol(THIS.F_m.get_str(L), P + 2)))
                                {
                                    // The test is whether the right-trimmed line ends with "*)",
                                    // so a directive followed by more text on the same line
                                    // reports localized message 9.
                                    if (!C_String_functions.M_Ending(C_String_functions.M_TrimR(THIS.F_m.get_str(L)), "*)"))
                                    {
                                        ((C_Parser)THIS.write).F_Line = L;
                                        ((C_Parser)THIS.write).F_Pos = P;
                                        // F_Line and F_Pos are set first so that the error points
                                        // at the directive.
                                        THIS.Do.M_Err(Localize_str[9 + C_Parser.First_localize_item]);
                                    }
                                    ((C_Parser)THIS.write).F_m.set_str(L, Substring(THIS.F_m.get_str(L), 0, P - 1) + C_String_functions.M_Replace_all(C_Text_parser.M_Sp(THIS.F_m.get_str(L).Length - P), " ", "@"));
                                    P = THIS.F_m.get_str(L).Length;
                                }
                                else
                                    C_Parser.M_mask_1_comment(L, P, THIS.F_m);
                            }
                            else if ("/".Equals(ch) && "/".Equals(Single_symbol(THIS.F_m.get_str(L), P + 1)))
                            {
                                ((C_Parser)THIS.write).F_m.set_str(L, Substring(THIS.F_m.get_str(L), 0, P - 1) + C_Text_parser.M_Sp(THIS.F_m.get_str(L).Length - P));
                                // A "//" comment blanks the rest of the line in the mask with
                                // spaces and ends the scan of that line.
                                P = THIS.F_m.get_str(L).Length;
                            }
                        }
                    }
                    // comments are removed, all the text out of string constants is lowered (Pascal is case insensitive)
                    for (L = 0; L < THIS.F_Source.Count; L++)
                    {
                        if (--global_activity_counter < 0)
                            check_long_operation();
                        // The source and its mask are combined by M_clear_commented_chars. Each
                        // character whose mask is '"' keeps its case, and all others are lowered.
                        // For example, x := 'Hello' becomes x := 'Hello' with only the letters
                        // outside the quotes lowered, and al4code lines keep their case entirely.
                        s = C_Parser.M_clear_commented_chars(THIS.F_Source.get_str(L), THIS.F_m.get_str(L));
                        r = "";
                        for (P = 0; P < s.Length; P++)
                        {
                            if ("\"".Equals(Single_symbol(THIS.F_m.get_str(L), P)))
                                r = r + Single_symbol(s, P);
                            else
                                r = r + C_String_functions.M_Lower(Single_symbol(s, P));
                        }
                        ((C_Parser)THIS.write).F_Source.set_str(L, r);
                    }
                    // Called after F_Source has been rewritten, and again after the rebuilt source
                    // is installed, so no position cached for the old text is reused.
                    THIS.Do.M_Reset_cache_last_pos();

                    // the unit / program header
                    ((C_Parser)THIS.write).F_Line = 0;
                    ((C_Parser)THIS.write).F_Pos = 0;
                    // Only the first token of each line is compared with "unit" or "program"; the
                    // rest of any other line is skipped by moving F_Pos past its last character.
                    for (L = 0; L < THIS.F_Source.Count; L++)
                    {
                        if (--global_activity_counter < 0)
                            check_long_operation();
                        if (THIS.Do.M_End_of_line())
                            THIS.Do.M_Fin();
                        // Running off the end leaves F_Line at F_Source.Count, which is the test
                        // used just below.
                        if (THIS.F_Line >= THIS.F_Source.Count)
                            break;
                        if (THIS.Do.M_Next_token("unit") || THIS.Do.M_Next_token("program"))
                            break;
                        ((C_Parser)THIS.write).F_Pos = THIS.Do.M_Last() + 1;
                    }
                    // No header means localized message 13, and the method returns before any
                    // output replaces F_Source.
                    if (THIS.F_Line >= THIS.F_Source.Count)
                    {
                        THIS.Do.M_Err(Localize_str[13 + C_Parser.First_localize_item]);
                        return;
                    }
                    // F_a holds the header line as its first item; M_append_import and
                    // M_class_or_structure_declaration attach IMPORT lines to it there.
                    header_line = THIS.F_Line;
                    ((C_Parser)THIS.write).F_a.Add(header_line);
                    // A program is accepted only when the compiler has no classes yet or its first
                    // class is this one; otherwise localized message 10 is reported and the
                    // conversion goes on.
                    if (THIS.Do.M_token("program"))
                    {
                        is_program = true;
                        if (((C_Compiler)THIS.Do.M_Compiler().Obj).F_All_classes.Count > 0
                            && !(((C_Compiler)THIS.Do.M_Compiler().Obj).F_All_classes.get_obj(0).Obj == THIS.F_Class_.Obj))
                            THIS.Do.M_Err(Localize_str[10 + C_Parser.First_localize_item]);
                        name = THIS.Do.M_Ident();
                    }
                    else
                    {
                        // The unit name must equal the lowered file name without its extension;
                        // for example, "Utils.pas" needs "unit utils;". The check is skipped when
                        // F_Full_path is empty.
                        THIS.Do.M_Wait("unit");
                        name = THIS.Do.M_Ident();
                        s = C_String_functions.M_Lower(C_File_path.M_Change_ext(C_File_path.M_Extract_file_name(THIS.F_Full_path), ""));
                        if (!"".Equals(THIS.F_Full_path) && !name.Equals(s))
                            THIS.Do.M_Err(Localize_str[11 + C_Parser.First_localize_item] + ": " + name);
                    }
                    ((C_Parser)THIS.write).F_original_class = "t" + name;
                    ((C_Parser)THIS.write).F_r.set_str(header_line, "CLASS {" + THIS.Do.M_uppercase_first_letter(name) + "}, UNTESTED, BAD :");
                    // By now F_original_class is "t" plus the name (for example "tutils") and the
                    // header line holds "CLASS {Utils}, UNTESTED, BAD :"; the ";" ending the
                    // header is required.
                    THIS.Do.M_Wait(";");
                    THIS.Do.M_Fin();

                    // sections of the unit
                    for (L = THIS.F_Line; L < THIS.F_Source.Count; L++)
                    {
                        // Each pass handles one section keyword or declaration at the cursor;
                        // handlers move the cursor themselves, so the counter L only bounds the
                        // number of passes.
                        if (--global_activity_counter < 0)
                            check_long_operation();
                        if (THIS.Do.M_End_of_line())
                            THIS.Do.M_Fin();
                        if (THIS.F_Line >= THIS.F_Source.Count)
                            break;
                        // Directive lines were masked into "@" text and give no output here; the
                        // rest of such a line is skipped.
                        if (THIS.Do.M_Next_symbol("(*$") || THIS.Do.M_Next_symbol("{@"))
                        {
                            ((C_Parser)THIS.write).F_Pos = THIS.Do.M_Last() + 1;
                            continue;
                        }
                        // interface and implementation only switch where later routine headers go:
                        // declarations are recorded, and implementations are translated.
                        if (THIS.Do.M_token("interface"))
                            in_implementation = false;
                        else if (THIS.Do.M_token("implementation"))
                            in_implementation = true;
                        else if (THIS.Do.M_token("uses"))
                        {
                            // The uses list may span lines. The text read up to ";" on each line
                            // is joined with a space until the ";" itself is consumed, and the
                            // whole list then goes to M_append_import.
                            s = "";
                            for (P = THIS.F_Line; P < THIS.F_Source.Count; P++)
                            {
                                if (--global_activity_counter < 0)
                                    check_long_operation();
                                s = s + THIS.Do.M_Skip_to(";") + " ";
                                if (THIS.Do.M_Symbol(";"))
                                    break;
                                THIS.Do.M_Fin();
                            }
                            THIS.Do.M_append_import(s);
                        }
                        else if (THIS.Do.M_token("const") || THIS.Do.M_token("resourcestring"))
                            THIS.Do.M_pascal_constants();
                        else if (THIS.Do.M_token("type"))
                            THIS.Do.M_pascal_type_definitions();
                        else if (THIS.Do.M_token("var") || THIS.Do.M_token("threadvar"))
                        {
                            // Unit-level var and threadvar sections report localized message 12
                            // and are skipped line by line. Each following line is peeked for its
                            // first identifier, and the cursor is put back, so that a section or
                            // routine keyword, a (*$ directive or the end of the source stops the
                            // skip and the outer loop handles that keyword.
                            THIS.Do.M_Err(Localize_str[12 + C_Parser.First_localize_item]);
                            for (P = THIS.F_Line; P < THIS.F_Source.Count; P++)
                            {
                                if (--global_activity_counter < 0)
                                    check_long_operation();
                                ((C_Parser)THIS.write).F_Pos = THIS.Do.M_Last() + 1;
                                THIS.Do.M_Fin();
                                if (THIS.F_Line >= THIS.F_Source.Count || THIS.Do.M_Next_symbol("(*$"))
                                    break;
                                kw = "";
                                if (THIS.Do.M_Next_is_letter())
                                {
                                    start_pos = THIS.F_Pos;
                                    kw = THIS.Do.M_Ident();
                                    ((C_Parser)THIS.write).F_Pos = start_pos;
                                }
                                if (ArrayContains(new string[] { "const", "resourcestring", "var", "threadvar", "type", "function", "procedure", "constructor", "destructor", "implementation", "begin", "end", "initialization", "finalization" }, kw))
                                    break;
                            }
                        }
                        else if (THIS.Do.M_Next_token("procedure") || THIS.Do.M_Next_token("function")
                              || THIS.Do.M_Next_token("constructor") || THIS.Do.M_Next_token("destructor"))
                        {
                            // The keyword is consumed and passed on. In the implementation part,
                            // or anywhere in a program, the routine has a body to translate; in
                            // the interface part only a public, non-method declaration is
                            // recorded.
                            kw = THIS.Do.M_Ident();
                            if (in_implementation || is_program)
                                THIS.Do.M_pascal_implementation_fun(kw);
                            else
                                THIS.Do.M_pascal_function_procedure(kw, false, true);
                        }
                        else if (is_program && THIS.Do.M_token("begin"))
                        {
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + "FUN Main|_program :\r\n");
                            // The program's main begin...end block becomes "FUN Main|_program :"
                            // on the begin line. After the block, " ." closes the function and
                            // "END" closes the class, and the final "." is required before the
                            // loop stops.
                            THIS.Do.M_pascal_block_code("end");
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + " .\r\nEND");
                            THIS.Do.M_Wait(".");
                            break;
                        }
                        else if (THIS.Do.M_token("initialization") || THIS.Do.M_token("finalization"))
                        {
                            // initialization and finalization sections are not translated:
                            // localized message 14 is reported with the current line, and the
                            // cursor jumps to the line holding "end.". There the next pass reads
                            // the final end.
                            THIS.Do.M_Err(Localize_str[14 + C_Parser.First_localize_item] + ": " + THIS.Do.M_Current_line());
                            THIS.Do.M_go_to_line_containing("end.");
                        }
                        else if (THIS.Do.M_token("end"))
                        {
                            // The final "end." closes the class. "END" is appended to the output
                            // of that line, after a line break if the line already has output.
                            THIS.Do.M_Wait(".");
                            if (!"".Equals(THIS.F_r.get_str(THIS.F_Line)))
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + "\r\n");
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + "END");
                            break;
                        }
                        else
                        {
                            // Text matching no section is reported with M_Next20's text, using
                            // message 14 in the implementation part and 13 otherwise, and the rest
                            // of the line is skipped.
                            if (in_implementation)
                                THIS.Do.M_Err(Localize_str[14 + C_Parser.First_localize_item] + ": " + THIS.Do.M_Next20());
                            else
                                THIS.Do.M_Err(Localize_str[13 + C_Parser.First_localize_item] + ": " + THIS.Do.M_Next20());
                            ((C_Parser)THIS.write).F_Pos = THIS.Do.M_Last() + 1;
                        }
                    }

                    // BASE CLASS must follow the IMPORT lines of the class header
                    if (THIS.F_base_line >= 0 && THIS.F_base_line != header_line)
                    {
                        ((C_Parser)THIS.write).F_r.set_str(header_line, THIS.F_r.get_str(header_line) + "\r\n" + THIS.F_r.get_str(THIS.F_base_line));
                        ((C_Parser)THIS.write).F_r.set_str(THIS.F_base_line, "");
                    }

                    // the result replaces the source; lines keep numbers of the original Pascal lines
                    for (L = 0; L < THIS.F_r.Count; L++)
                    {
                        // Each F_r entry is split at "\r\n" into separate lines, and every piece
                        // gets the line number of the source line that produced it. For example,
                        // an entry "CLASS {Utils}, UNTESTED, BAD :\r\nIMPORT {X}." gives two
                        // lines, both numbered like the unit header. An empty entry gives one
                        // empty line.
                        if (--global_activity_counter < 0)
                            check_long_operation();
                        s = THIS.F_r.get_str(L);
                        // The CLASS header is the first piece of the header's entry, so its index
                        // in the new source is the count before any of that entry is added.
                        if (L == header_line)
                            new_header = new_source.Count;
                        // Find_str gives a negative value once no separator is left; the text
                        // before the separator is added right-trimmed, and the search goes on in
                        // the text after its two characters.
                        for (P = Find_str(s, "\r\n"); P >= 0; P = Find_str(s, "\r\n"))
                        {
                            if (--global_activity_counter < 0)
                                check_long_operation();
                            new_source.Add(C_String_functions.M_TrimR(Substring(s, 0, P - 1)));
                            new_numbers.Add(THIS.Do.M_Line_number(L));
                            s = Substring(s, P + 2, s.Length - 1);
                        }
                        // The text after the last separator, or the whole entry if it had none, is
                        // always added, so every F_r entry yields at least one line.
                        new_source.Add(C_String_functions.M_TrimR(s));
                        new_numbers.Add(THIS.Do.M_Line_number(L));
                    }
                    // Indexes change once entries are split, so F_base_line is cleared and found
                    // again as the first new line starting with "BASE CLASS".
                    THIS.F_Source.Clear();
                    THIS.F_Line_numbers.Clear();
                    ((C_Parser)THIS.write).F_base_line = -1;
                    for (L = 0; L < new_source.Count; L++)
                    {
                        if (--global_activity_counter < 0)
                            check_long_operation();
                        ((C_Parser)THIS.write).F_Source.Add(new_source.get_str(L));
                        ((C_Parser)THIS.write).F_Line_numbers.Add(new_numbers.get_int(L));
                        if (THIS.F_base_line < 0 && C_String_functions.M_Starting(new_source.get_str(L), "BASE CLASS"))
                            ((C_Parser)THIS.write).F_base_line = L;
                    }
                    // The cursor is left at the start of the CLASS line, so the AL-IV parse that
                    // follows begins with the class header.
                    THIS.Do.M_Reset_cache_last_pos();
                    ((C_Parser)THIS.write).F_Line = new_header;
                    ((C_Parser)THIS.write).F_Pos = 0;
                }
                catch (System.OutOfMemoryException e)
                {
                    Any_exception(e);

                    if (Recursion_counter > 1)
                        throw;
                }
            }
            finally
            {
                // The temporary lists are emptied and the hard reference released even when the
                // conversion stops early.
                THIS.hard_link.Ref_dec_hard();
                new_source.Clear();
                new_numbers.Clear();
            }
        }

        /// <summary>
        /// Capitalizes the first character and keeps the rest; for example, "utils" gives "Utils".
        /// An empty X_S gives "".
        /// </summary>
        public virtual string M_uppercase_first_letter(string X_S)
        {
            string Result = "";
            Result = C_String_functions.M_Upper(Single_symbol(X_S, 0)) + Substring(X_S, 1, X_S.Length - 1);
            if ("".Equals(X_S))
                Result = "";
            return Result;
        }

        public virtual void M_import_class(int X_y, string X_Class)
        {
            // IMPORT line is added to the class header line X_y (once for each class, not the class itself)
            if (THIS.F_imported_al4.Contains(X_Class))
                return;
            // The unit's own class name is rebuilt from F_original_class by dropping its leading
            // "t", capitalizing and adding braces; "tutils" gives "{Utils}", which is never
            // imported.
            if (("{" + THIS.Do.M_uppercase_first_letter(Substring(THIS.F_original_class, 1, THIS.F_original_class.Length - 1)) + "}").Equals(X_Class))
                return;
            ((C_Parser)THIS.write).F_imported_al4.Add(X_Class);
            // IMPORT lines are joined to the existing output of line X_y with "\r\n", so after the
            // rebuild each one is a separate line following the CLASS header.
            if (!"".Equals(THIS.F_r.get_str(X_y)))
                ((C_Parser)THIS.write).F_r.set_str(X_y, THIS.F_r.get_str(X_y) + "\r\n");
            ((C_Parser)THIS.write).F_r.set_str(X_y, THIS.F_r.get_str(X_y) + "IMPORT " + X_Class + ".");
        }

        /// <summary>
        /// Turns a uses list into IMPORT lines on the header line, F_a's first item, or on the
        /// current line if F_a is empty. Unit names go into F_imported_units without duplicates.
        /// Only names for which M_delphi_unit_to_al4_class returns text starting with "{" produce
        /// an IMPORT.
        /// </summary>
        public virtual void M_append_import(string X_List)
        {
            // X_List: names of units from the USES clause, separated by commas
            DynAStr units = new DynAStr();
            string u = "";
            string cls = "";
            int y = 0;
            int i = 0;

            try
            {
                y = THIS.F_Line;
                if (THIS.F_a.Count > 0)
                    y = THIS.F_a.get_int(0);
                // units is emptied before the split so that only this list's names are processed.
                units.Delete_range(0, 2147483647);
                C_String_functions.M_Split(units, X_List, ",");
                for (i = 0; i < units.Count; i++)
                {
                    if (--global_activity_counter < 0)
                        check_long_operation();
                    // Semicolons are removed and the name is cut at its first space; for example,
                    // "foo in 'foo.pas'" gives "foo". Empty items, such as one after a trailing
                    // comma, are skipped.
                    u = C_String_functions.M_Trim(C_String_functions.M_Replace_all(units.get_str(i), ";", ""));
                    if (Find_str(u, " ") >= 0)
                        u = Substring(u, 0, Find_str(u, " ") - 1);
                    if ("".Equals(u))
                        continue;
                    // "kol" turns on the KOL translations and is still imported like any other
                    // unit; "delphi2al4" only turns on its push/pop support and is neither
                    // recorded nor imported.
                    if ("kol".Equals(u))
                        ((C_Parser)THIS.write).F_from_kol = true;
                    if ("delphi2al4".Equals(u))
                    {
                        ((C_Parser)THIS.write).F_delphi2al4 = true;
                        continue;
                    }
                    if (!THIS.F_imported_units.Contains(u))
                        ((C_Parser)THIS.write).F_imported_units.Add(u);
                    cls = THIS.Do.M_delphi_unit_to_al4_class(u);
                    if ("{".Equals(Single_symbol(cls, 0)))
                        THIS.Do.M_import_class(y, cls);
                }
            }
            catch (System.OutOfMemoryException e)
            {
                Any_exception(e);

                if (Recursion_counter > 1)
                    throw;
            }
            finally
            {
                // The temporary list is emptied on every exit path.
                units.Clear();
            }
        }

        /// <summary>
        /// Translates one type block: "type" must be alone on its line (otherwise message 15), then
        /// definitions are read until a line starts with "(*", with a non-letter or with a section
        /// keyword. The keyword is only peeked, with the cursor put back, so the caller's section
        /// loop handles it. Pointer types are only checked and give no output.
        /// </summary>
        public virtual void M_pascal_type_definitions()
        {
            // Syntax:   type
            //              tname = class(tbase) ... end;  |  tname = packed record ... end;  |  tname = (a, b, c);
            //              pname = ^tname;  (KOL objects)
            DynAStr names = new DynAStr();
            int line = 0;
            int start_pos = 0;
            string typ = "";
            string s = "";
            bool is_packed = false;

            try
            {
                THIS.Do.M_Skip_sp();
                if (!THIS.Do.M_End_of_line())
                    THIS.Do.M_Err(Localize_str[15 + C_Parser.First_localize_item]);
                for (line = THIS.F_Line; line < THIS.F_Source.Count; line++)
                {
                    if (--global_activity_counter < 0)
                        check_long_operation();
                    if (THIS.Do.M_End_of_line())
                        THIS.Do.M_Fin();
                    if (THIS.F_Line >= THIS.F_Source.Count)
                        return;
                    if (THIS.Do.M_Next_symbol("(*") || !THIS.Do.M_Next_is_letter())
                        return;
                    start_pos = THIS.F_Pos;
                    typ = THIS.Do.M_Ident();
                    ((C_Parser)THIS.write).F_Pos = start_pos;
                    // The same keyword list used in the section loop ends the block, with "uses"
                    // added.
                    if (ArrayContains(new string[] { "const", "resourcestring", "var", "threadvar", "function", "procedure", "constructor", "destructor", "type", "implementation", "begin", "end", "initialization", "finalization", "uses" }, typ))
                        return;
                    // The defined names are scanned into names, and only the first of them is used
                    // below.
                    THIS.Do.M_scan_pascal_names(names);
                    THIS.Do.M_Wait("=");
                    if (THIS.Do.M_Symbol("^"))
                    {
                        s = THIS.Do.M_Ident();
                        // Pointer types must follow the p/t naming pair: "pfoo = ^tfoo" passes,
                        // while "pfoo = ^tbar" or "xfoo = ^tfoo" reports message 16. The
                        // definition is then skipped to its ";".
                        if (!"p".Equals(Single_symbol(names.get_str(0), 0)) || !("t" + Substring(names.get_str(0), 1, names.get_str(0).Length - 1)).Equals(s))
                            THIS.Do.M_Err(Localize_str[16 + C_Parser.First_localize_item] + " " + names.get_str(0) + " = ^" + s);
                        THIS.Do.M_Wait(";");
                        THIS.Do.M_Fin();
                        continue;
                    }
                    if (THIS.Do.M_Symbol("("))
                    {
                        THIS.Do.M_enumeration(names);
                        continue;
                    }
                    // An optional "packed" is consumed first. Records must be packed (message 18)
                    // and can never be the unit class; "object" is reported with message 17 unless
                    // KOL is in use. Any other right side reports messages 19 and 20 and is
                    // skipped up to ";".
                    is_packed = THIS.Do.M_token("packed");
                    if (THIS.Do.M_token("class"))
                        THIS.Do.M_class_or_structure_declaration(names.get_str(0), names, true);
                    else if (THIS.Do.M_token("object"))
                    {
                        if (!THIS.F_from_kol)
                            THIS.Do.M_Err(Localize_str[17 + C_Parser.First_localize_item]);
                        THIS.Do.M_class_or_structure_declaration(names.get_str(0), names, true);
                    }
                    else if (THIS.Do.M_token("record"))
                    {
                        if (!is_packed)
                            THIS.Do.M_Err(Localize_str[18 + C_Parser.First_localize_item]);
                        THIS.Do.M_class_or_structure_declaration(names.get_str(0), names, false);
                    }
                    else
                    {
                        THIS.Do.M_Err(Localize_str[19 + C_Parser.First_localize_item] + " " + THIS.Do.M_Next20() + " " + Localize_str[20 + C_Parser.First_localize_item]);
                        THIS.Do.M_Skip_to(";");
                        ((C_Parser)THIS.write).F_Pos = THIS.Do.M_Last() + 1;
                        THIS.Do.M_Fin();
                    }
                }
            }
            catch (System.OutOfMemoryException e)
            {
                Any_exception(e);

                if (Recursion_counter > 1)
                    throw;
            }
            finally
            {
                names.Clear();
            }
        }

        /// <summary>
        /// Each item shorter than 8 characters gets "|_item" added, so "red" becomes "red|_item"
        /// while "trafficred" stays. An explicit "= value" is scanned and dropped. The type name
        /// loses its first character, so "tcolor = (red, green);" gives "ENUM {color}: 'red|_item',
        /// 'green|_item' ." on the line where the definition began. Items may continue on later
        /// lines.
        /// </summary>
        public virtual void M_enumeration(ArrayStr X_Names)
        {
            // tname = (item1, item2, ...);   ==>   ENUM {name}: 'item1', 'item2', ... .
            string r = "";
            string item = "";
            int y = 0;
            int i = 0;

            try
            {
                y = THIS.F_Line;
                r = "ENUM {" + Substring(X_Names.get_str(0), 1, X_Names.get_str(0).Length - 1) + "}: ";
                for (i = THIS.F_Line; i < THIS.F_Source.Count; i++)
                {
                    if (--global_activity_counter < 0)
                        check_long_operation();
                    if (THIS.Do.M_End_of_line())
                        THIS.Do.M_Fin();
                    item = THIS.Do.M_Ident();
                    // Items shorter than 8 characters get the "|_item" suffix; longer ones are
                    // kept as they are.
                    if (item.Length < 8)
                        item = item + "|_item";
                    if (THIS.Do.M_Symbol("="))
                        THIS.Do.M_scan_const();
                    r = r + "'" + item + "', ";
                    if (THIS.Do.M_End_of_line())
                        THIS.Do.M_Fin();
                    // A missing comma ends the list, and ")" and ";" are then required.
                    if (!THIS.Do.M_Symbol(","))
                        break;
                }
                THIS.Do.M_Wait(")");
                THIS.Do.M_Wait(";");
                ((C_Parser)THIS.write).F_r.set_str(y, THIS.F_r.get_str(y) + C_String_functions.M_Remove_ending(C_String_functions.M_TrimR(r), ",") + " .");
                THIS.Do.M_Fin();
            }
            catch (System.OutOfMemoryException e)
            {
                Any_exception(e);

                if (Recursion_counter > 1)
                    throw;
            }
        }

        /// <summary>
        /// A base class in parentheses is allowed only for classes. Its name must start with "t"
        /// (message 21), and only the unit class may have one (message 22); further names in the
        /// list are consumed and ignored. A ";" right after the header is a forward declaration
        /// with no output. Members are read until "end", with visibility tracked by is_public.
        /// </summary>
        public virtual void M_class_or_structure_declaration(string X_Original, ArrayStr X_Names, bool X_Can_be_class)
        {
            // the class named as the unit (T<unit>) becomes the class itself; other classes and records become STRUCTUREs
            bool is_unit_class = false;
            bool is_public = true;
            string base_name = "";
            string kw = "";
            int y = 0;
            int i = 0;

            try
            {
                y = THIS.F_Line;
                // The unit class is the one named exactly like F_original_class, for example
                // "tutils" in unit utils, and only when X_Can_be_class is true.
                is_unit_class = X_Can_be_class && THIS.F_original_class.Equals(X_Original);
                if (X_Can_be_class && THIS.Do.M_Symbol("("))
                {
                    base_name = THIS.Do.M_Ident();
                    if (!"t".Equals(Single_symbol(base_name, 0)))
                        THIS.Do.M_Err(Localize_str[21 + C_Parser.First_localize_item] + ": " + base_name);
                    else if (!is_unit_class)
                        THIS.Do.M_Err(Localize_str[22 + C_Parser.First_localize_item] + ": " + X_Original);
                    // The loop limit is the position at the end of the line, so extra base names
                    // are read only while each is preceded by a comma on the same line.
                    for (i = THIS.F_Pos; i < THIS.Do.M_Last(); i++)
                    {
                        if (--global_activity_counter < 0)
                            check_long_operation();
                        if (!THIS.Do.M_Symbol(","))
                            break;
                        THIS.Do.M_Ident();
                    }
                    THIS.Do.M_Wait(")");
                }
                if (THIS.Do.M_Symbol(";"))
                {
                    // forward declaration
                    THIS.Do.M_Fin();
                    return;
                }
                if (is_unit_class)
                {
                    // A base other than tobject or tobj is mapped with M_delphi_unit_to_al4_class
                    // after its leading "t" is dropped. It is imported on the header line and
                    // written as "BASE CLASS : <mapped>." on the class line, and F_base_line
                    // records that line so the conversion can move it under the IMPORT lines.
                    if (!"".Equals(base_name) && "t".Equals(Single_symbol(base_name, 0)) && !ArrayContains(new string[] { "tobject", "tobj" }, base_name))
                    {
                        kw = THIS.Do.M_delphi_unit_to_al4_class(Substring(base_name, 1, base_name.Length - 1));
                        if (THIS.F_a.Count > 0)
                            THIS.Do.M_import_class(THIS.F_a.get_int(0), kw);
                        ((C_Parser)THIS.write).F_r.set_str(y, THIS.F_r.get_str(y) + "BASE CLASS : " + kw + ".");
                        ((C_Parser)THIS.write).F_base_line = y;
                    }
                }
                else
                {
                    ((C_Parser)THIS.write).F_r.set_str(y, THIS.F_r.get_str(y) + "STRUCTURE {" + Substring(X_Original, 1, X_Original.Length - 1) + "} :");
                }
                // Each pass handles one member line; reaching the end of the source without "end"
                // returns with no closing output.
                for (i = THIS.F_Line; i < THIS.F_Source.Count; i++)
                {
                    if (--global_activity_counter < 0)
                        check_long_operation();
                    if (THIS.Do.M_End_of_line())
                        THIS.Do.M_Fin();
                    if (THIS.F_Line >= THIS.F_Source.Count)
                        return;
                    if (THIS.Do.M_token("end"))
                    {
                        // Only a structure gets the closing "." after "end"; the unit class is
                        // closed by the unit's final end.
                        if (!is_unit_class)
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + ".");
                        THIS.Do.M_Wait(";");
                        THIS.Do.M_Fin();
                        return;
                    }
                    if (THIS.Do.M_Next_symbol("(*$") || THIS.Do.M_Next_symbol("{@"))
                    {
                        ((C_Parser)THIS.write).F_Pos = THIS.Do.M_Last() + 1;
                        continue;
                    }
                    // "strict" is consumed when present, so "strict private" and "strict
                    // protected" act like their plain forms.
                    THIS.Do.M_token("strict");
                    if (THIS.Do.M_token("private"))
                        is_public = false;
                    else if (THIS.Do.M_token("protected"))
                    {
                        // protected is reported with message 23 in a structure but still treated
                        // as non-public.
                        if (!is_unit_class)
                            THIS.Do.M_Err(Localize_str[23 + C_Parser.First_localize_item]);
                        is_public = false;
                    }
                    else if (THIS.Do.M_token("public") || THIS.Do.M_token("published"))
                        is_public = true;
                    else if (THIS.Do.M_Next_token("procedure") || THIS.Do.M_Next_token("function")
                          || THIS.Do.M_Next_token("constructor") || THIS.Do.M_Next_token("destructor"))
                    {
                        kw = THIS.Do.M_Ident();
                        // Methods inside a structure report message 24 but are still recorded, as
                        // methods with the current visibility.
                        if (!is_unit_class)
                            THIS.Do.M_Err(Localize_str[24 + C_Parser.First_localize_item]);
                        THIS.Do.M_pascal_function_procedure(kw, true, is_public);
                    }
                    else if (THIS.Do.M_token("property"))
                        THIS.Do.M_pascal_property();
                    else
                        THIS.Do.M_declare_field(is_unit_class, is_public);
                }
            }
            catch (System.OutOfMemoryException e)
            {
                Any_exception(e);

                if (Recursion_counter > 1)
                    throw;
            }
        }

        /// <summary>
        /// A duplicate name reports message 25 with the line number of the earlier declaration, and
        /// the new one is still added. decl starts as the NONE object's link, takes a hard
        /// reference to a new record, and releases it in the finally after the record has been
        /// added to F_all_fun.
        /// </summary>
        public virtual void M_pascal_function_procedure(string X_Keyw, bool X_Is_method, bool X_Is_public)
        {
            // declaration of a function (interface part) or of a method (class declaration): it is stored to F_all_fun
            // to be compared later with its implementation; nothing is output here
            DynAStr names = new DynAStr();
            Ref_obj decl = C_Parser.St_function_decl.NoneObj_St_function_decl.hard_link;
            int i = 0;
            string s = "";

            try
            {
                // Only the first scanned name is stored and compared with earlier declarations.
                THIS.Do.M_scan_pascal_names(names);
                for (i = 0; i < THIS.F_all_fun.Count; i++)
                {
                    if (--global_activity_counter < 0)
                        check_long_operation();
                    if (names.get_str(0).Equals(((C_Parser.St_function_decl)THIS.F_all_fun.get_obj(i).Obj).f_Name))
                    {
                        THIS.Do.M_Err(Localize_str[25 + C_Parser.First_localize_item] + " " + Str(THIS.Do.M_Line_number(((C_Parser.St_function_decl)THIS.F_all_fun.get_obj(i).Obj).f_Line)) + "): " + names.get_str(0));
                        break;
                    }
                }
                AL4_object.Object_assign_hard(ref decl, C_Parser.St_function_decl.New().Obj);
                ((C_Parser.St_function_decl)decl.Obj.write).f_Name = names.get_str(0);
                ((C_Parser.St_function_decl)decl.Obj.write).f_Line = THIS.F_Line;
                ((C_Parser.St_function_decl)decl.Obj.write).f_Is_method = X_Is_method;
                ((C_Parser.St_function_decl)decl.Obj.write).f_Is_public = X_Is_public;
                ((C_Parser)THIS.write).F_all_fun.Add(decl);
                // the rest of the declaration (parameters can continue on next lines, directives after it)
                s = THIS.Do.M_Rest_of_line();
                // A parameter list opened but not closed on this line makes the cursor jump to the
                // first later line containing ")".
                if (s.Contains("(") && !s.Contains(")"))
                    THIS.Do.M_go_to_line_containing(")");
                ((C_Parser)THIS.write).F_Pos = THIS.Do.M_Last() + 1;
                // The rest of the header line is skipped whatever it holds.
                THIS.Do.M_Fin();
                for (i = THIS.F_Line; i < THIS.F_Source.Count; i++)
                {
                    if (--global_activity_counter < 0)
                        check_long_operation();
                    // Each following line that starts with a calling or binding directive, such as
                    // virtual, override, overload or stdcall, is skipped. The first line starting
                    // with anything else stops the skip.
                    if (!THIS.Do.M_Next_token("virtual") && !THIS.Do.M_Next_token("override") && !THIS.Do.M_Next_token("abstract")
                        && !THIS.Do.M_Next_token("overload") && !THIS.Do.M_Next_token("reintroduce") && !THIS.Do.M_Next_token("dynamic")
                        && !THIS.Do.M_Next_token("stdcall") && !THIS.Do.M_Next_token("cdecl"))
                        break;
                    ((C_Parser)THIS.write).F_Pos = THIS.Do.M_Last() + 1;
                    THIS.Do.M_Fin();
                }
            }
            catch (System.OutOfMemoryException e)
            {
                Any_exception(e);

                if (Recursion_counter > 1)
                    throw;
            }
            finally
            {
                names.Clear();
                decl.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Index parameters in "[...]" are skipped, the type is scanned, and any read and write
        /// specifiers are read in order. Only a read-only property (read without write) changes
        /// output: the nearest earlier output line that ends in " fget" or "|fget", or contains "
        /// fget|", gets ", READ" added. The search stops at the line starting "CLASS {".
        /// </summary>
        public virtual void M_pascal_property()
        {
            // property name[...]: type read fget write fset;  ==>  the field read by the property becomes READ (readonly public)
            string name = "";
            string typ = "";
            string rd = "";
            string wr = "";
            string s = "";
            int i = 0;

            try
            {
                name = THIS.Do.M_Ident();
                if (THIS.Do.M_Symbol("["))
                {
                    THIS.Do.M_Skip_to("]");
                    THIS.Do.M_Wait("]");
                }
                if (THIS.Do.M_Symbol(":"))
                    typ = THIS.Do.M_scan_pascal_type();
                // The loop limit is the position at the end of the line, so read and write are
                // looked for only on the property's own line.
                for (i = THIS.F_Pos; i <= THIS.Do.M_Last(); i++)
                {
                    if (--global_activity_counter < 0)
                        check_long_operation();
                    if (THIS.Do.M_token("read"))
                        rd = THIS.Do.M_Ident();
                    else if (THIS.Do.M_token("write"))
                        wr = THIS.Do.M_Ident();
                    else
                        break;
                }
                // Anything after the specifiers, such as default values, is skipped up to the
                // required ";".
                THIS.Do.M_Skip_to(";");
                THIS.Do.M_Wait(";");
                if (!"".Equals(rd) && "".Equals(wr))
                {
                    // The search starts one line above the property and goes upward, so only
                    // fields declared earlier can be marked.
                    for (i = THIS.F_Line - 1; i >= 0; i--)
                    {
                        if (--global_activity_counter < 0)
                            check_long_operation();
                        s = C_String_functions.M_TrimR(THIS.F_r.get_str(i));
                        if (C_String_functions.M_Ending(s, " " + rd) || C_String_functions.M_Ending(s, "|" + rd) || s.Contains(" " + rd + "|"))
                        {
                            ((C_Parser)THIS.write).F_r.set_str(i, s + ", READ");
                            break;
                        }
                        if (C_String_functions.M_Starting(C_String_functions.M_Trim(s), "CLASS {"))
                            break;
                    }
                }
                THIS.Do.M_Fin();
            }
            catch (System.OutOfMemoryException e)
            {
                Any_exception(e);

                if (Recursion_counter > 1)
                    throw;
            }
        }

        /// <summary>
        /// If no line contains X_S, the cursor is set to F_Source.Count with position 0, which
        /// callers take as the end of the source. A match puts F_Pos at the start of the found
        /// text, and the whole current line is searched, including the part before the cursor.
        /// </summary>
        public virtual void M_go_to_line_containing(string X_S)
        {
            // moves the parser position to the first occurrence of X_S from the current line on
            int i = 0;
            int p = 0;
            for (i = THIS.F_Line; i < THIS.F_Source.Count; i++)
            {
                if (--global_activity_counter < 0)
                    check_long_operation();
                p = Find_str(THIS.F_Source.get_str(i), X_S);
                if (p >= 0)
                {
                    ((C_Parser)THIS.write).F_Line = i;
                    ((C_Parser)THIS.write).F_Pos = p;
                    return;
                }
            }
            ((C_Parser)THIS.write).F_Line = THIS.F_Source.Count;
            ((C_Parser)THIS.write).F_Pos = 0;
        }

        /// <summary>
        /// First pass: names are scanned and counted until no comma follows, and the cursor then
        /// rests where the type begins. Second pass: for each of the n names, the cursor is reset
        /// to the start, the first i names are skipped, the i-th is scanned into names, and the
        /// cursor jumps to the type, which M_declare_1_field reads again. For example, "a, b:
        /// integer;" gives two field declarations on the type line, separated by "\r\n", each
        /// indented four spaces in a structure.
        /// </summary>
        public virtual void M_declare_field(bool X_Is_class_unit, bool X_Is_public)
        {
            // Syntax:   a, b, c: type;   each name is declared by a separate field (structure field)
            DynAStr names = new DynAStr();
            int start_line = 0;
            int start_pos = 0;
            int type_line = 0;
            int type_pos = 0;
            int n = 0;
            int i = 0;
            int j = 0;

            try
            {
                start_line = THIS.F_Line;
                start_pos = THIS.F_Pos;
                // The loop limit is the position at the end of the line, so all names in the list
                // must be on one line.
                for (i = THIS.F_Pos; i <= THIS.Do.M_Last(); i++)
                {
                    if (--global_activity_counter < 0)
                        check_long_operation();
                    THIS.Do.M_scan_pascal_names(names);
                    n++;
                    if (!THIS.Do.M_Symbol(","))
                        break;
                }
                // The type position is saved so that every name restarts reading its type from the
                // same place.
                type_line = THIS.F_Line;
                type_pos = THIS.F_Pos;
                for (i = 0; i < n; i++)
                {
                    if (--global_activity_counter < 0)
                        check_long_operation();
                    ((C_Parser)THIS.write).F_Line = start_line;
                    ((C_Parser)THIS.write).F_Pos = start_pos;
                    for (j = 0; j < i; j++)
                    {
                        THIS.Do.M_scan_pascal_names(names);
                        THIS.Do.M_Symbol(",");
                    }
                    THIS.Do.M_scan_pascal_names(names);
                    ((C_Parser)THIS.write).F_Line = type_line;
                    ((C_Parser)THIS.write).F_Pos = type_pos;
                    // Several fields on one type line are kept apart with "\r\n", and the rebuild
                    // splits them into separate lines.
                    if (!"".Equals(THIS.F_r.get_str(type_line)))
                        ((C_Parser)THIS.write).F_r.set_str(type_line, THIS.F_r.get_str(type_line) + "\r\n");
                    if (!X_Is_class_unit)
                        ((C_Parser)THIS.write).F_r.set_str(type_line, THIS.F_r.get_str(type_line) + "    ");
                    // The cursor is already on the type, and names holds only the current name, so
                    // each call declares exactly one field.
                    THIS.Do.M_declare_1_field(X_Is_public, names);
                }
            }
            catch (System.OutOfMemoryException e)
            {
                Any_exception(e);

                if (Recursion_counter > 1)
                    throw;
            }
            finally
            {
                // The temporary name list is emptied on every exit path.
                names.Clear();
            }
        }
    }
}
