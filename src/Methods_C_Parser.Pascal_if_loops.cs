/*
 * Translates Pascal if, case, for, while, repeat-until and try statements into the parser's output
 * syntax, which is built from CASE, ELSE, FOR ... IN [...] and BREAK lines. Each method reads
 * tokens and positions from THIS through the THIS.Do helpers. It appends text to lines of F_r
 * through THIS.write cast to C_Parser. Nested bodies are parsed by calling back into
 * M_pascal_statement or M_pascal_block_code, with F_indent raised first and restored in a finally.
 * Loop methods push a synthetic loop name onto F_for_nesting before the body and pop it
 * afterwards, and most methods end with the same three-way rule for placing a closing ";".
 */
using System;
using AL4;

namespace AL4_project
{
    public partial class Methods_C_Parser : Methods_C_Text_parser
    {


        // Parser methods


    	//
    	//  pascal - if statement
    	//

    	public virtual void M_pascal_if()
    	{
            // included remembers the output line that holds the CASE header, so that line can be
            // rewritten after the else chain has moved F_Line on.
            int included = 0;
            String s = "";
            String expr = "";
            String expr2 = "";
            Int32 elsecount = 0;
            Int32 i = 0;
            String stend = "";
            // The guard sits before the increment and outside the try, so throwing here leaves
            // Recursion_counter and the hard link count untouched and the finally does not run.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
                throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            // Raises the hard reference count of THIS.hard_link; Ref_dec_hard in the finally
            // undoes it on every exit path, including exceptions.
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
                // The header is first appended to line included in bracketed form, "CASE ? [cond]
                // ? ", and may be compacted at the end of the method.
                included = (Int32)(THIS.F_Line);
                expr = THIS.Do.M_scan_expression();
                expr2 = expr;
                ((C_Parser)THIS.write).F_r.set_str(included, THIS.F_r.get_str(included) + THIS.F_indent + "CASE ? [" + expr + "] ? ");
                THIS.Do.M_Wait("then");
                if ((Boolean)(THIS.Do.M_End_of_line()))
                    THIS.Do.M_Fin();
                // s keeps the caller's indent, so the then-statement is emitted four spaces deeper
                // and the finally restores the indent even if the statement throws.
                s = THIS.F_indent;
                try
                {
                        ((C_Parser)THIS.write).F_indent = THIS.F_indent + "    ";
                    THIS.Do.M_pascal_statement();
                }
                finally
                {
                    ((C_Parser)THIS.write).F_indent = s;
                }
                elsecount = 0;
                s = "";
                Int32 FOR_END_10 = (Int32)(THIS.F_Source.Count - 1);
                // i is never read in the body; it only caps the number of else branches at the
                // number of source lines. Each pass handles one else, and the loop stops at the
                // first pass with no "else" token.
                for(i = (Int32)(THIS.F_Line);i <= FOR_END_10; i++)
                {
                    AL4_system.global_activity_counter--;
                    if(AL4_system.global_activity_counter < 0)
                        AL4_system.check_long_operation();
                    if ((Boolean)(THIS.Do.M_End_of_line()))
                        THIS.Do.M_Fin();
                    if(THIS.Do.M_token("else") == false)
                        break;
                    elsecount++;
                    // ELSE starts a fresh output line when the current line already holds
                    // non-blank text; otherwise it goes onto the current line.
                    if(C_String_functions.M_Trim(THIS.F_r.get_str(THIS.F_Line)).Equals("") == false)
                        ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + "\r\n");
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + "ELSE ");
                    if ((Boolean)(THIS.Do.M_End_of_line()))
                        THIS.Do.M_Fin();
                    stend = THIS.F_indent;
                    try
                    {
                            ((C_Parser)THIS.write).F_indent = THIS.F_indent + "    ";
                        THIS.Do.M_pascal_statement();
                    }
                    finally
                    {
                        ((C_Parser)THIS.write).F_indent = stend;
                    }
                }
                // Closing rule: an empty line becomes indent plus ";"; a line whose right-trimmed
                // text already ends in ";" gets ";" on a new indented line; any other line gets "
                // ;" appended, so "x := 1" becomes "x := 1 ;".
                if(THIS.F_r.get_str(THIS.F_Line).Equals(""))
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_indent + ";");
                else if(C_String_functions.M_Ending(
                            C_String_functions.M_TrimR(THIS.F_r.get_str(THIS.F_Line)), ";"))
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, 
                        THIS.F_r.get_str(THIS.F_Line) + "\r\n" + THIS.F_indent + ";");
                else
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + " ;");
                // With zero or one else, the header is rebuilt as F_indent + "CASE cond ? "
                // followed by whatever came after "] ?". Any text before the header on that line
                // is dropped, while two or more else branches keep the bracketed "CASE ? [cond] ?"
                // form.
                if (elsecount <= 1)
                {
                    stend = AL4_system.Substring(THIS.F_r.get_str((Int32)(included)), AL4_system.Find_str(THIS.F_r.get_str((Int32)(included)), "] ?") + 3, THIS.F_r.get_str((Int32)(included)).Length - 1);
                    ((C_Parser)THIS.write).F_r.set_str(included, THIS.F_indent + "CASE " + expr2 + " ? " + stend);                
                }
            }
            catch(OutOfMemoryException xxxx)
            {
                // The error is reported through Any_exception and rethrown only when
                // Recursion_counter exceeds 1, so at counter level 1 it is absorbed and the method
                // returns normally.
                AL4_system.Any_exception(xxxx);
                if(AL4_system.Recursion_counter > 1)
                    throw;
            }
            catch(TooDeepRecursionException aa)
            {
                AL4_system.Any_exception(aa);
                if(AL4_system.Recursion_counter > 1)
                    throw;
            }
            finally
            {
                // Runs on every path that passed the guard, pairing with the increments made
                // before the try.
                THIS.hard_link.Ref_dec_hard();
                AL4_system.Recursion_counter--;
            }
    	}


    	//
    	//  pascal - case statement
    	//

    	public virtual void M_pascal_case()
    	{
            String label = "";
            String _compound = "";
            Int32 counter = 0;
            Int32 i = 0;
            Int32 FOR_LIST_15 = 0;
            Int32 j = 0;
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
                throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
                // label first holds the selector expression and is later reused for each branch's
                // label list.
                label = THIS.Do.M_scan_expression();
                THIS.Do.M_Wait("of");
                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + "CASE " + label + " ?");
                // Unlike the if translation, M_Fin is called here without checking M_End_of_line.
                THIS.Do.M_Fin();
                counter = (Int32)(THIS.F_Line);
                Int32 FOR_END_11 = (Int32)(THIS.F_Source.Count - 1);
                // i is unused in the body and only caps the branch count at the number of source
                // lines; each pass translates one branch, or handles "end" or "else" and leaves.
                for(i = (Int32)(counter);i <= FOR_END_11; i++)
                {
                    AL4_system.global_activity_counter--;
                    if(AL4_system.global_activity_counter < 0)
                        AL4_system.check_long_operation();
                    if(THIS.Do.M_token("end"))
                    {
                        break;
                    }
                    else if (THIS.Do.M_token("else"))
                    {
                        ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + "ELSE");
                        if ((Boolean)(THIS.Do.M_End_of_line()))
                            THIS.Do.M_Fin();
                        _compound = THIS.F_indent;
                        try
                        {
                                ((C_Parser)THIS.write).F_indent = THIS.F_indent + "    ";
                            // The else part is parsed as a block up to "end", so it may hold
                            // several statements, after which the branch loop ends.
                            THIS.Do.M_pascal_block_code("end");
                        }
                        finally
                        {
                            ((C_Parser)THIS.write).F_indent = _compound;
                        }
                        break;
                    }
                    label = THIS.Do.M_scan_expression();
                    // j only bounds how many extra labels are read, running from F_Pos up to
                    // M_Last() inclusive. Each pass needs a ",", so "1, 2, 3:" yields label "1, 2,
                    // 3" and output "[1, 2, 3]:".
                    FOR_LIST_15 = (Int32)(THIS.F_Pos);
                    Int32 FOR_END_12 = (Int32)(THIS.Do.M_Last());
                    FOR_END_12++;
                    for(j = (Int32)(FOR_LIST_15);j < FOR_END_12; j++)
                    {
                        AL4_system.global_activity_counter--;
                        if(AL4_system.global_activity_counter < 0)
                            AL4_system.check_long_operation();
                        if ((Boolean)(THIS.Do.M_Symbol(",")) == false)
                            break;
                        label = label + ", " + THIS.Do.M_scan_expression();
                    }
                    // Every label list must be followed by ":", which M_Wait requires before the
                    // branch header is written.
                    THIS.Do.M_Wait(":");
                    if (THIS.Do.M_End_of_line())
                        THIS.Do.M_Fin();
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + "[" + label + "]:");
                    _compound = THIS.F_indent;
                    try
                    {
                            ((C_Parser)THIS.write).F_indent = THIS.F_indent + "    ";
                        // A branch body is a single statement, emitted four spaces deeper than its
                        // "[labels]:" line.
                        THIS.Do.M_pascal_statement();
                    }
                    finally
                    {
                        ((C_Parser)THIS.write).F_indent = _compound;
                    }
                    if (THIS.Do.M_End_of_line())
                        THIS.Do.M_Fin();
                    // A ";" between branches is required except before "else" or "end", so the
                    // last branch may omit it.
                    if (THIS.Do.M_Next_token("else") == false && THIS.Do.M_Next_token("end") == false)
                    {
                        THIS.Do.M_Wait(";");
                        THIS.Do.M_Fin();
                    }
                }
                if(THIS.F_r.get_str(THIS.F_Line).Equals(""))
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_indent + ";");
                else if(C_String_functions.M_Ending(
                            C_String_functions.M_TrimR(THIS.F_r.get_str(THIS.F_Line)), ";"))
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, 
                        THIS.F_r.get_str(THIS.F_Line) + "\r\n" + THIS.F_indent + ";");
                else
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + " ;");
            }
            catch(OutOfMemoryException xxxx)
            {
                AL4_system.Any_exception(xxxx);
                if(AL4_system.Recursion_counter > 1)
                    throw;
            }
            catch(TooDeepRecursionException aa)
            {
                AL4_system.Any_exception(aa);
                if(AL4_system.Recursion_counter > 1)
                    throw;
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                AL4_system.Recursion_counter--;
            }
        }


        //
        //  pascal - standard for statement
        //

        public virtual void M_pascal_for()
        {
            String s = "";
            String Loc1 = "";
            String ex1 = "";
            String ch = "";
            String ex2 = "";
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
                throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
                // s holds the loop variable name here and is reused further down to save the
                // indent.
                s = THIS.Do.M_Ident();
                Loc1 = "__for_" + s;
                THIS.Do.M_Wait(":=");
                ex1 = THIS.Do.M_scan_expression();
                // "to" is optional at this point; when it is absent, M_Wait demands "downto"
                // instead.
                if (THIS.Do.M_token("to"))
                    ch = " TO ";
                else
                {
                    THIS.Do.M_Wait("downto");
                    ch = " DOWNTO ";
                }
                ex2 = THIS.Do.M_scan_expression();
                // "for i := 1 to n do" becomes "FOR __for_i IN [1 TO n] : i = __for_i", naming the
                // synthetic variable, the range and an assignment of it to the Pascal variable.
                THIS.Do.M_Wait("do");
                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + 
                    "FOR " + Loc1 + " IN [" + ex1 + ch + ex2 + "] : " + s + " = " + Loc1);
                if ((Boolean)(THIS.Do.M_End_of_line()))
                    THIS.Do.M_Fin();
                ((C_Parser)THIS.write).F_for_nesting.Add((String)Loc1);
                // Loc1 has just been pushed onto F_for_nesting, so it is the top entry while the
                // body is parsed.
                s = THIS.F_indent;
                try
                {
                        ((C_Parser)THIS.write).F_indent = THIS.F_indent + "    ";
                    THIS.Do.M_pascal_statement();
                }
                finally
                {
                    ((C_Parser)THIS.write).F_indent = s;
                }
                // Pops the last entry, the name pushed for this loop, so the stack matches what
                // the caller had.
                THIS.F_for_nesting.Delete(THIS.F_for_nesting.Count - 1);
                if(THIS.F_r.get_str(THIS.F_Line).Equals(""))
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_indent + ";");
                else if(C_String_functions.M_Ending(
                            C_String_functions.M_TrimR(THIS.F_r.get_str(THIS.F_Line)), ";"))
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, 
                        THIS.F_r.get_str(THIS.F_Line) + "\r\n" + THIS.F_indent + ";");
                else
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + " ;");
            }
            catch(OutOfMemoryException xxxx)
            {
                AL4_system.Any_exception(xxxx);
                if(AL4_system.Recursion_counter > 1)
                    throw;
            }
            catch(TooDeepRecursionException aa)
            {
                AL4_system.Any_exception(aa);
                if(AL4_system.Recursion_counter > 1)
                    throw;
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                AL4_system.Recursion_counter--;
            }
        }


        //
        //  pascal - standard while statement
        //

        public virtual void M_pascal_while()
        {
            String ex1 = "";
            String _compound = "";
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
                throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
                // The condition is scanned first but emitted later, negated, inside the loop body.
                ex1 = THIS.Do.M_scan_expression();
                THIS.Do.M_Wait("do");
                // The loop name comes from F_Line + 1; for example, F_Line 4 gives "__while_" +
                // Str(5). The header ranges over 1 TO MAX_INT-1.
                _compound = "__while_" + AL4_system.Str(THIS.F_Line + 1);
                // loopName keeps the name because _compound is reused below to save the indent.
                String loopName = _compound;
                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent +
                    "FOR " + _compound + " IN [1 TO MAX_INT-1] :");
                ((C_Parser)THIS.write).F_for_nesting.Add((String)_compound);
                THIS.Do.M_Fin();
                // The first line written inside the body is "CASE !(cond) ? BREAK name;", so the
                // loop is left once the condition is false, before the block's statements.
                _compound = THIS.F_indent;
                try
                {
                        ((C_Parser)THIS.write).F_indent = THIS.F_indent + "    ";
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + 
                        "CASE !(" + ex1 + ") ? BREAK " + loopName + ";");
                    // The body must be a begin ... end block; a lone statement is rejected by
                    // M_Wait.
                    THIS.Do.M_Wait("begin");
                    THIS.Do.M_Fin();
                    THIS.Do.M_pascal_block_code("end");
                }
                finally
                {
                    ((C_Parser)THIS.write).F_indent = _compound;
                }
                THIS.F_for_nesting.Delete(THIS.F_for_nesting.Count - 1);
                if(THIS.F_r.get_str(THIS.F_Line).Equals(""))
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_indent + ";");
                else if(C_String_functions.M_Ending(
                            C_String_functions.M_TrimR(THIS.F_r.get_str(THIS.F_Line)), ";"))
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, 
                        THIS.F_r.get_str(THIS.F_Line) + "\r\n" + THIS.F_indent + ";");
                else
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + " ;");
            }
            catch(OutOfMemoryException xxxx)
            {
                AL4_system.Any_exception(xxxx);
                if(AL4_system.Recursion_counter > 1)
                    throw;
            }
            catch(TooDeepRecursionException aa)
            {
                AL4_system.Any_exception(aa);
                if(AL4_system.Recursion_counter > 1)
                    throw;
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                AL4_system.Recursion_counter--;
            }
        }


        //
        //  pascal - standard do ... while statement
        //

        public virtual void M_pascal_do_while()
        {
            // Only reports an error through M_Err, without consuming any tokens.
            THIS.Do.M_Err("DO WHILE is not implemented");
        }


        //
        //  pascal - standard repeat ... until statement
        //

        public virtual void M_pascal_repeat_until()
        {
            String loc1 = "";
            String ex1 = "";
            String _compound = "";
            // Unlike the other translations, this one has no recursion guard and does not change
            // Recursion_counter.
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
                // The name uses a single-underscore "_repeat_" prefix plus Str(F_Line + 1), with
                // the same 1 TO MAX_INT-1 header as the while translation.
                loc1 = "_repeat_" + AL4_system.Str(THIS.F_Line + 1);
                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent +
                        "FOR " + loc1 + " IN [1 TO MAX_INT-1] :");
                ((C_Parser)THIS.write).F_for_nesting.Add((String)loc1);
                // The body is indented three spaces deeper, not four.
                _compound = THIS.F_indent;
                try
                {
                        ((C_Parser)THIS.write).F_indent = THIS.F_indent + "   ";
                    // Statements are parsed up to "until". The condition then breaks the loop when
                    // true, without the negation used for while, because repeat exits once its
                    // condition holds.
                    THIS.Do.M_pascal_block_code("until");
                    ex1 = THIS.Do.M_scan_expression();
                        ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent +
                            "CASE " + ex1 + " ? BREAK " + loc1 + " ;");
                }
                finally
                {
                    ((C_Parser)THIS.write).F_indent = _compound;
                }
                // The closing ";" is placed before the loop name is popped from F_for_nesting.
                if(THIS.F_r.get_str(THIS.F_Line).Equals(""))
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_indent + ";");
                else if(C_String_functions.M_Ending(
                            C_String_functions.M_TrimR(THIS.F_r.get_str(THIS.F_Line)), ";"))
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, 
                        THIS.F_r.get_str(THIS.F_Line) + "\r\n" + THIS.F_indent + ";");
                else
                    ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + " ;");
                THIS.F_for_nesting.Delete(THIS.F_for_nesting.Count - 1);
            }
            catch(OutOfMemoryException xxxx)
            {
                // Since this method never changes Recursion_counter, the rethrow depends only on
                // the caller's level; TooDeepRecursionException is not caught here and passes
                // straight through.
                AL4_system.Any_exception(xxxx);
                if(AL4_system.Recursion_counter > 1)
                    throw;
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
            }
        }


        //
        //  pascal - standard try ... except ... statement
        //

        public virtual void M_pascal_try()
        {
            String key = "";
            Int32 i = 0;
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
                // F_try_warned makes the warning appear once per parser, taking its text from the
                // localized string table.
                if(THIS.F_try_warned == false)
                {
                    THIS.Do.M_Warn(AL4_system.Localize_str[C_Parser.First_localize_item +54]);
                    ((C_Parser)THIS.write).F_try_warned = true;
                }
                if ((Boolean)(THIS.Do.M_End_of_line()))
                    THIS.Do.M_Fin();
                // The try body is parsed as ordinary code up to "finally" or "except", and the
                // keyword that ended it is returned.
                key = THIS.Do.M_pascal_block_code_2("finally", "except");
                // Comparing with the literal first also works when key is null, which then falls
                // into the except branch.
                if("finally".Equals(key))
                {
                    if ((Boolean)(THIS.Do.M_End_of_line()))
                        THIS.Do.M_Fin();
                    // The finally part is emitted as plain code directly after the try body's
                    // code.
                    THIS.Do.M_pascal_block_code("end");
                }
                else
                {
                    // Nothing is emitted for an except part. Each pass sets F_Line to i and F_Pos
                    // to 0, so lines are examined from their start, beginning with the current
                    // line. Skipping stops at the first line where M_token("end") succeeds,
                    // discarding the handler text.
                    Int32 FOR_END_13 = (Int32)(THIS.F_Source.Count - 1);
                    for(i = (Int32)(THIS.F_Line);i <= FOR_END_13; i++)
                    {
                        AL4_system.global_activity_counter--;
                        if(AL4_system.global_activity_counter < 0)
                            AL4_system.check_long_operation();
                        ((C_Parser)THIS.write).F_Line = i;
                        ((C_Parser)THIS.write).F_Pos = 0;
                        if (THIS.Do.M_token("end"))
                            break;
                    }
                }
            }
            finally
            {
                // Releases the hard reference taken on entry; this method catches no exceptions,
                // so any error propagates after this runs.
                THIS.hard_link.Ref_dec_hard();
            }
        }
    }
}
