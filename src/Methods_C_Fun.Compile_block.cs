/*
 * Compiles a function body block by block and runs checks on the result, working on the C_Fun
 * object reached through THIS and its shared parser F_Parse. M_compile_block reads source lines
 * and stops at a block-closing symbol. It hands each statement to M_compile_single_statement,
 * passing running statement counts through the F_count_compiled_simple and F_count_compiled_block
 * fields, which it saves and restores so nested blocks do not disturb the outer counts.
 * M_unique_final_names gives each local a final name not yet in F_all_final, with M_var_final_name
 * producing the candidates. M_check_all_assignments_to_RESULT_are_last walks the statement tree
 * through the two recursive RESULT helpers. The recursive methods share
 * AL4_system.Recursion_counter, raising it on entry and lowering it in finally.
 */
using System;

using AL4;

namespace AL4_project
{
    public partial class Methods_C_Fun : AL4.Methods_AL4_object
    {
        /// <summary>
        /// Names the function's locals in two passes. The first pass records names that are already
        /// set and generates names for locals that are not replaced. The second pass copies each
        /// replacement target's final name onto the replaced local, so the target's name is settled
        /// before it is copied.
        /// </summary>
        public virtual void M_unique_final_names()
        {
            // a_var starts at the none object and gets a new hard reference on each iteration; the
            // outer finally drops the last one still held.
            Ref_obj a_var = C_Var.NoneObj_C_Var.hard_link;
            try
            {
                try
                {
                    // count is read once, so the loop covers the locals present at entry.
                    for (int count = ((C_Fun)THIS.hard_link.Obj).F_Local_var.Count, k = 0; k < count; k++)
                    {
                        AL4_object.Object_assign_hard(ref a_var, ((C_Fun)THIS.hard_link.Obj).F_Local_var.get_obj(k).Obj);
                        // Lowers the shared activity budget and calls check_long_operation once it
                        // drops below zero.
                        if (--AL4_system.global_activity_counter < 0)
                            AL4_system.check_long_operation();
                        C_Var local = (C_Var)a_var.Obj;
                        // An existing final name is kept and only recorded in F_all_final, once,
                        // so that generated names avoid it.
                        if (!"".Equals(local.Do.M_Final_name()))
                        {
                            if (!((C_Fun)THIS.hard_link.Obj).F_all_final.Contains(local.Do.M_Final_name()))
                                ((C_Fun)THIS.hard_link.Obj.write).F_all_final.Add(local.Do.M_Final_name());
                        }
                        else if (!local.F_Replaced)
                        {
                            // Replaced locals are skipped here and named in the second pass.
                            local.Do.M_Set_final_name(THIS.Do.M_var_final_name(local.F_Names));
                            // An empty name means M_var_final_name found no free candidate; the
                            // error quotes the variable's last entry in F_Names.
                            if ("".Equals(local.Do.M_Final_name()))
                                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[109 + C_Fun.First_localize_item] + " " + local.F_Names.get_str(local.F_Names.Count - 1));
                        }
                    }

                    for (int count = ((C_Fun)THIS.hard_link.Obj).F_Local_var.Count, k = 0; k < count; k++)
                    {
                        AL4_object.Object_assign_hard(ref a_var, ((C_Fun)THIS.hard_link.Obj).F_Local_var.get_obj(k).Obj);
                        if (--AL4_system.global_activity_counter < 0)
                            AL4_system.check_long_operation();
                        C_Var local = (C_Var)a_var.Obj;
                        // Runs after every non-replaced local has been named, so F_Replace_to_
                        // already carries its final name.
                        if (local.F_Replaced)
                            local.Do.M_Set_final_name(((C_Var)local.F_Replace_to_.Obj).Do.M_Final_name());
                    }
                }
                catch (OutOfMemoryException e)
                {
                    // Out of memory is reported and rethrown only inside a recursive call (counter
                    // above 1); at the outermost level the method returns, keeping the names
                    // assigned so far.
                    AL4_system.Any_exception(e);
                    if (AL4_system.Recursion_counter > 1)
                        throw;
                    return;
                }
            }
            finally
            {
                // Releases the hard reference left in a_var on every exit path.
                a_var.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Tries "X_" plus the first entry of X_Names as returned by M_Only_letters_dig, then the
        /// same base with "_1", "_2" and so on, up to F_Local_var.Count. It registers and returns
        /// the first candidate not yet in F_all_final. For example, with base X_n, 5 locals, and
        /// X_n and X_n_1 taken, j runs up to 5 and the result is X_n_2. If all Count+1 candidates
        /// are taken, the result is the empty string.
        /// </summary>
        public virtual string M_var_final_name(ArrayStr X_Names)
        {
            string result = "";
            string f_name1 = "";
            try
            {
                for (int j = 0, last = ((C_Fun)THIS.hard_link.Obj).F_Local_var.Count + 1; j < last; j++)
                {
                    if (--AL4_system.global_activity_counter < 0)
                        AL4_system.check_long_operation();
                    f_name1 = "X_" + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Only_letters_dig(X_Names.get_str(0), false);
                    if (j > 0)
                        f_name1 = f_name1 + "_" + AL4_system.Str(j);
                    // Adding the name here reserves it, so a later local with the same base gets a
                    // suffixed name.
                    if (!((C_Fun)THIS.hard_link.Obj).F_all_final.Contains(f_name1))
                    {
                        ((C_Fun)THIS.hard_link.Obj.write).F_all_final.Add(f_name1);
                        result = f_name1;
                        return result;
                    }
                }
                return result;
            }
            catch (OutOfMemoryException e)
            {
                // At the outermost level this returns "", which M_unique_final_names then reports
                // as a naming error.
                AL4_system.Any_exception(e);
                if (AL4_system.Recursion_counter > 1)
                    throw;
                return "";
            }
        }

        /// <summary>
        /// For each recorded assignment to RESULT, checks its source expression. If the operation
        /// is 8, or is 2 and modifier 1 is set on the function in F_Fun_, and the expression has
        /// neither F_Owned_ nor F_Array_, the assignment is reported when
        /// M_is_last_assign_to_RESULT returns 0.
        /// </summary>
        public virtual void M_check_all_assignments_to_RESULT_are_last()
        {
            Ref_obj assign = C_Assign.NoneObj_C_Assign.hard_link;
            Ref_obj source = C_Expr.NoneObj_C_Expr.hard_link;
            // flag is recomputed from scratch for each assignment.
            bool flag = false;
            try
            {
                for (int count = ((C_Fun)THIS.hard_link.Obj).F_Assignments_to_RESULT.Count, k = 0; k < count; k++)
                {
                    AL4_object.Object_assign_hard(ref assign, ((C_Fun)THIS.hard_link.Obj).F_Assignments_to_RESULT.get_obj(k).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                        AL4_system.check_long_operation();
                    AL4_object.Object_assign_hard(ref source, ((C_Assign)assign.Obj).F_Source.Obj);
                    C_Expr expr = (C_Expr)source.Obj;
                    flag = expr.F_Operation == 8;
                    flag = flag || expr.F_Operation == 2 && ((C_Fun)expr.F_Fun_.Obj).F_Modifiers.get_bool(1);
                    if (flag && AL4_system.Is_none(expr.F_Owned_) && AL4_system.Is_none(expr.F_Array_)
                        && THIS.Do.M_is_last_assign_to_RESULT(((C_Fun)THIS.hard_link.Obj).F_Block, assign) == 0)
                    {
                        // The parser line is moved to the assignment's line so M_Err reports
                        // there, and is restored in finally even if M_Err throws.
                        int save_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                        try
                        {
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Assign)assign.Obj).F_Line;
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[110 + C_Fun.First_localize_item]);
                        }
                        finally
                        {
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = save_line;
                        }
                    }
                }
            }
            finally
            {
                // Both scratch references are released however the loop ends.
                assign.Ref_dec_hard();
                source.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Scans forward from statement X_A through block X_B and the blocks nested in it. It
        /// returns 0 when an assignment to RESULT comes first, 2 when a statement whose F_Work is 6
        /// or 11 comes first, and 1 when neither is met.
        /// </summary>
        public virtual byte M_is_last_assign_to_RESULT(ArrayObjHard X_B, Ref_obj X_A)
        {
            // The guard throws before the counter is raised and before the try, so the counter
            // stays balanced.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
                throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            Ref_obj statement = C_Statement.NoneObj_C_Statement.hard_link;
            try
            {
                // Direct case: X_A is an element of this block, so only the statements after it
                // are checked, in order, and the first decisive one wins.
                int index = X_B.IndexOf(X_A);
                if (index >= 0)
                {
                    for (int k = index + 1, count = X_B.Count; k < count; k++)
                    {
                        if (--AL4_system.global_activity_counter < 0)
                            AL4_system.check_long_operation();
                        // A statement with F_Work 6 or 11 ends the scan with 2.
                        if (AL4_system.ArrayContains(new byte[] { 6, 11 }, ((C_Statement)X_B.get_obj(k).Obj).F_Work))
                            return 2;
                        // Only statements whose As_obj cast to C_Assign is not the none object are
                        // looked up among the recorded RESULT assignments.
                        if (!AL4_system.Is_none(AL4_system.As_obj(X_B.get_obj(k), C_Assign.NoneObj_C_Assign.hard_link))
                            && ((C_Fun)THIS.hard_link.Obj).F_Assignments_to_RESULT.Contains(AL4_system.As_obj(X_B.get_obj(k), C_Assign.NoneObj_C_Assign.hard_link)))
                            return 0;
                        // A later statement with its own block gives 0 if any assignment to RESULT
                        // occurs anywhere inside that block.
                        if (((C_Statement)X_B.get_obj(k).Obj).F_Block_.Count > 0
                            && THIS.Do.M_block_contains_assignments_to_RESULT(((C_Statement)X_B.get_obj(k).Obj).F_Block_))
                            return 0;
                    }
                }

                // Nested case: finds the statement whose block holds X_A and recurses into it.
                // When the inner result is 1, the statements after that one in this block get the
                // same three checks. For example, with X_A inside statement 2 of a 5-statement
                // block, statements 3 and 4 are checked next, and a RESULT assignment at 4 gives
                // 0.
                for (int count = X_B.Count, r = 0; r < count; r++)
                {
                    AL4_object.Object_assign_hard(ref statement, X_B.get_obj(r).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                        AL4_system.check_long_operation();
                    C_Statement current = (C_Statement)statement.Obj;
                    if (current.F_Block_.Count != 0 && C_Fun.M_block_contains_statement(current.F_Block_, X_A))
                    {
                        switch (THIS.Do.M_is_last_assign_to_RESULT(current.F_Block_, X_A))
                        {
                            case 0:
                                return 0;
                            case 2:
                                return 2;
                        }
                        for (int k = r + 1, last = X_B.Count; k < last; k++)
                        {
                            if (--AL4_system.global_activity_counter < 0)
                                AL4_system.check_long_operation();
                            if (AL4_system.ArrayContains(new byte[] { 6, 11 }, ((C_Statement)X_B.get_obj(k).Obj).F_Work))
                                return 2;
                            if (!AL4_system.Is_none(AL4_system.As_obj(X_B.get_obj(k), C_Assign.NoneObj_C_Assign.hard_link))
                                && ((C_Fun)THIS.hard_link.Obj).F_Assignments_to_RESULT.Contains(AL4_system.As_obj(X_B.get_obj(k), C_Assign.NoneObj_C_Assign.hard_link)))
                                return 0;
                            if (((C_Statement)X_B.get_obj(k).Obj).F_Block_.Count != 0
                                && THIS.Do.M_block_contains_assignments_to_RESULT(((C_Statement)X_B.get_obj(k).Obj).F_Block_))
                                return 0;
                        }
                    }
                }
                // Reached when nothing decided, including when X_A is in neither this block nor
                // any nested one.
                return 1;
            }
            catch (TooDeepRecursionException e)
            {
                // At the outermost level a too-deep recursion returns 0, which the caller treats
                // as a reportable case.
                AL4_system.Any_exception(e);
                if (AL4_system.Recursion_counter > 1)
                    throw;
                return 0;
            }
            finally
            {
                // Runs on every exit, matching the increment made after the guard.
                AL4_system.Recursion_counter--;
                statement.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Depth-first search that returns true at the first recorded RESULT assignment found in
        /// X_B or any nested block, and false for an empty block.
        /// </summary>
        public virtual bool M_block_contains_assignments_to_RESULT(ArrayObjHard X_B)
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
                throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            bool result = false;
            Ref_obj statement = C_Statement.NoneObj_C_Statement.hard_link;
            try
            {
                for (int count = X_B.Count, k = 0; k < count; k++)
                {
                    AL4_object.Object_assign_hard(ref statement, X_B.get_obj(k).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                        AL4_system.check_long_operation();
                    // The statement reference itself is passed to Contains.
                    if (!AL4_system.Is_none(AL4_system.As_obj(statement, C_Assign.NoneObj_C_Assign.hard_link))
                        && ((C_Fun)THIS.hard_link.Obj).F_Assignments_to_RESULT.Contains(statement))
                    {
                        result = true;
                        return result;
                    }
                    if (((C_Statement)statement.Obj).F_Block_.Count > 0
                        && THIS.Do.M_block_contains_assignments_to_RESULT(((C_Statement)statement.Obj).F_Block_))
                    {
                        result = true;
                        return result;
                    }
                }
                return result;
            }
            catch (TooDeepRecursionException e)
            {
                AL4_system.Any_exception(e);
                if (AL4_system.Recursion_counter > 1)
                    throw;
                return false;
            }
            finally
            {
                AL4_system.Recursion_counter--;
                statement.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Compiles statements into X_Block until a block-ending symbol, a true result from
        /// M_compile_single_statement, or the iteration bound is reached. It then checks nesting
        /// depth, a trailing NATIVE marker, the statement counts and the assertions.
        /// </summary>
        public virtual void M_compile_block(ArrayObjHard X_Block)
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
                throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            // count_simple_n and count_block_n hold this block's running counts between statement
            // calls.
            int count_simple_n = 0;
            int count_block_n = 0;
            int num_lines = 0;
            string line = "";
            string prev_line = "";
            int nested = 0;
            string next_line = "";
            bool flag = false;
            Ref_obj x = C_Statement.NoneObj_C_Statement.hard_link;
            string nested_lines = "";
            // The extra hard reference keeps the function object alive while compiling; the outer
            // finally drops it.
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
                // The saved values are restored in the inner finally, so the enclosing block sees
                // its own level and counts again after this nested call.
                int saved_current_level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                int saved_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple;
                int saved_count_compiled_block = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_block;
                try
                {
                    ((C_Fun)THIS.hard_link.Obj.write).F_Current_level = ((C_Fun)THIS.hard_link.Obj).F_Current_level + 1;
                    ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = 0;
                    ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_block = 0;
                    // Number of source lines left from the parser's current line.
                    num_lines = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count - ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
                    // If only spaces remain on the current line, M_Fin is called before the loop
                    // starts.
                    if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();

                    // The bound caps the number of passes: with 10 remaining lines, at most 21
                    // passes run.
                    for (int line_num = 0, last = num_lines * 2 + 1; line_num < last; line_num++)
                    {
                        if (--AL4_system.global_activity_counter < 0)
                            AL4_system.check_long_operation();
                        line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line);
                        // Only this local copy of the line loses a trailing "==>"; the parser
                        // source is unchanged.
                        if (C_String_functions.M_Ending(C_String_functions.M_TrimR(line), "==>"))
                            line = C_String_functions.M_Remove_trailing(C_String_functions.M_TrimR(line), "==>");
                        // A trimmed entry holding line breaks triggers the layout check. Exempt
                        // are the first pass, entries starting with NATIVE once spaces and tabs
                        // are removed, and entries ending with ? or ;.
                        if (C_String_functions.M_Trim(line).Contains("\n") && line_num > 0
                            && !C_String_functions.M_Starting(C_String_functions.M_Remove_all(C_String_functions.M_Remove_all(C_String_functions.M_Trim(line), " "), "\t"), "NATIVE")
                            && !C_String_functions.M_Ending(C_String_functions.M_Trim(line), "?")
                            && !C_String_functions.M_Ending(C_String_functions.M_Trim(line), ";"))
                        {
                            prev_line = C_String_functions.M_Trim(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line - 1));
                            if (!"".Equals(C_String_functions.M_Trim(prev_line)))
                                nested = C_Fun.M_count_ch(line, "\n");
                            // nested skips past the entry's extra lines, so with two breaks
                            // next_line is the entry at F_Line + 3.
                            next_line = C_String_functions.M_Trim(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line + nested + 1));
                            if (!"".Equals(C_String_functions.M_Trim(prev_line)) && !C_String_functions.M_Starting(prev_line, "--"))
                            {
                                // prev_open is true when the previous line ends with none of ":",
                                // "?" or ",", and is not exactly "ELSE" or ";".
                                bool prev_open = !C_String_functions.M_Ending(prev_line, ":")
                                    && !C_String_functions.M_Ending(prev_line, "?")
                                    && !C_String_functions.M_Ending(prev_line, ",")
                                    && !AL4_system.ArrayContains(new string[] { "ELSE", ";" }, prev_line);
                                // Warns when the previous line is open. It also warns when the
                                // next line, with spaces and tabs removed, is not "", ";", ";.",
                                // ".", "ELSE" or ":", does not start with -- or .., and the
                                // current entry does not end with ":".
                                if (prev_open
                                    || !(AL4_system.ArrayContains(new string[] { "", ";", ";.", ".", "ELSE", ":" }, C_String_functions.M_Remove_all(C_String_functions.M_Remove_all(next_line, " "), "\t"))
                                        || C_String_functions.M_Starting(next_line, "--")
                                        || C_String_functions.M_Starting(next_line, "..")
                                        || C_String_functions.M_Ending(C_String_functions.M_Trim(line), ":")))
                                {
                                    // The message includes both neighbouring lines and the
                                    // line-break count.
                                    THIS.Do.M_warn(AL4_system.Localize_str[111 + C_Fun.First_localize_item] + "\r\n"
                                        + "prev:[" + prev_line + "]" + "\r\n"
                                        + "next:[" + next_line + "]" + "\r\n"
                                        + "cLF=" + AL4_system.Str(nested) + "\r\n");
                                }
                            }
                        }

                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
                        // When the rest of the line is blank, M_Fin is called and the next pass
                        // continues.
                        if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
                        {
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                        }
                        else
                        {
                            int indx = -1;
                            // The next character decides the block-end test: ; or [ always ends
                            // the block, . ends it unless .. follows, { only when {{ follows, and
                            // E only when ELSE follows. Any other character leaves indx at -1 and
                            // goes on to compile a statement.
                            string stp = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char();
                            switch (stp)
                            {
                                case ".":
                                    indx = 0;
                                    break;
                                case ";":
                                case "[":
                                    indx = 1;
                                    break;
                                case "{":
                                    indx = 2;
                                    break;
                                case "E":
                                    indx = 3;
                                    break;
                            }
                            bool end_of_block = false;
                            switch (indx)
                            {
                                case 1:
                                    end_of_block = true;
                                    break;
                                case 0:
                                    end_of_block = !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("..");
                                    break;
                                case 2:
                                    end_of_block = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("{{");
                                    break;
                                case 3:
                                    end_of_block = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("ELSE");
                                    break;
                            }
                            // This break leaves the line loop, since both switch statements are
                            // already closed.
                            if (end_of_block)
                                break;

                            ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = count_simple_n;
                            ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_block = count_block_n;
                            // The running counts reach M_compile_single_statement through the
                            // function's fields. They are read back after the call and the fields
                            // are zeroed again; a true result ends the block.
                            flag = THIS.Do.M_compile_single_statement(X_Block, count_simple_n, count_block_n);
                            count_simple_n = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple;
                            count_block_n = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_block;
                            ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = 0;
                            ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_block = 0;
                            if (flag)
                                break;
                        }
                    }

                    // More than 3 nesting levels are reported, except at exactly level 4 when this
                    // block compiled no block statements and at most one simple statement. The
                    // check is skipped while F_Compiling_debug is set.
                    if (((C_Fun)THIS.hard_link.Obj).F_nesting_level > 3 && !((C_Fun)THIS.hard_link.Obj).F_Compiling_debug)
                    {
                        if (((C_Fun)THIS.hard_link.Obj).F_nesting_level != 4 || count_block_n != 0 || count_simple_n > 1)
                        {
                            for (int count = ((C_Fun)THIS.hard_link.Obj).F_Nesting.Count, k = 0; k < count; k++)
                            {
                                AL4_object.Object_assign_hard(ref x, ((C_Fun)THIS.hard_link.Obj).F_Nesting.get_obj(k).Obj);
                                if (--AL4_system.global_activity_counter < 0)
                                    AL4_system.check_long_operation();
                                // Lines from F_Nesting are listed 1-based with ", " between them,
                                // and the trailing separator is cut later: F_Line values 4 and 9
                                // give "5, 10".
                                nested_lines = nested_lines + AL4_system.Str(((C_Statement)x.Obj).F_Line + 1) + ", ";
                            }
                            // The report goes through M_Detect_bad unless the parser's
                            // F_Not_restrict_nesting is set.
                            if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Not_restrict_nesting)
                                ((C_Type)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj).Do.M_Detect_bad("More then 3 nesting levels of work statements (in lines: " + AL4_system.Substring(nested_lines, 0, nested_lines.Length - 2) + ")");
                        }
                    }

                    // NATIVE is an error when function modifier 2 is not set. With it set, NATIVE
                    // is still an error when F_Current_level is above 1, which after the increment
                    // at entry means the enclosing level was above 0.
                    if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("NATIVE"))
                    {
                        if (!((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(2))
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[112 + C_Fun.First_localize_item] + ": " + THIS.Do.M_Whole_name());
                        else if (((C_Fun)THIS.hard_link.Obj).F_Current_level > 1)
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[113 + C_Fun.First_localize_item]);
                    }

                    // Count checks are skipped while compiling debug code, but assertions are
                    // always checked.
                    if (!((C_Fun)THIS.hard_link.Obj).F_Compiling_debug)
                    {
                        THIS.Do.M_check_amount_simple(count_simple_n);
                        THIS.Do.M_check_amount_block(count_block_n);
                    }

                    // Runs after all statements of this block have been added to X_Block.
                    THIS.Do.M_check_assertions(X_Block);
                }
                finally
                {
                    ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_block = saved_count_compiled_block;
                    ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = saved_count_compiled_simple;
                    ((C_Fun)THIS.hard_link.Obj.write).F_Current_level = saved_current_level;
                }
            }
            catch (OutOfMemoryException e)
            {
                // Both exception kinds are reported, rethrown inside recursive calls and swallowed
                // at the outermost level; the inner finally has already restored the fields.
                AL4_system.Any_exception(e);
                if (AL4_system.Recursion_counter > 1)
                    throw;
                return;
            }
            catch (TooDeepRecursionException e)
            {
                AL4_system.Any_exception(e);
                if (AL4_system.Recursion_counter > 1)
                    throw;
                return;
            }
            finally
            {
                // Drops the extra hard reference taken at entry and balances the recursion
                // counter.
                THIS.hard_link.Ref_dec_hard();
                AL4_system.Recursion_counter--;
                x.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Parses a comment at the parser's position and returns a new assignment statement, owned
        /// by the function, whose source carries the comment text as a string constant.
        /// </summary>
        public virtual Ref_obj M_compile_comment()
        {
            Ref_obj item = C_Assign.NoneObj_C_Assign.hard_link;
            string com = "";
            // Consumes leading dash characters, stopping where M_Symbol("-") fails; the upper
            // limit k is computed once from M_Last.
            for (int i = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos, k = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last() + 1; i < k; i++)
            {
                if (--AL4_system.global_activity_counter < 0)
                    AL4_system.check_long_operation();
                if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("-"))
                    break;
            }

            // For optional quoted text, com keeps the quotes around the text read up to the
            // closing quote, which M_Wait then expects. Without a quote, com stays empty.
            if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("'"))
            {
                com = "'" + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_to("'") + "'";
                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
            }

            // The statement takes the parser's current line, the current block level and F_Work
            // 15.
            AL4_object.Object_assign_hard(ref item, C_Assign.New().Owned_by(THIS.hard_link).Obj);
            ((C_Assign)item.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
            ((C_Assign)item.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
            // The link back to the function is weak, while ownership comes from Owned_by.
            AL4_object.Object_assign_weak(ref ((C_Assign)item.Obj.write).F_Function_, THIS.hard_link.Obj);
            ((C_Assign)item.Obj.write).F_Work = 15;
            // The source is a new expression with operation 11, whose argument is a constant
            // variable holding com, typed with the compiler's F_TYPE_STR. Both the variable and
            // the statement are CONSTRUCTed only after their fields are set.
            AL4_object.Object_assign_hard(ref ((C_Assign)item.Obj.write).F_Source, C_Expr.New().Obj);
            ((C_Expr)((C_Assign)item.Obj).F_Source.Obj.write).F_Operation = 11;
            AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)item.Obj).F_Source.Obj.write).F_Var_arg, C_Var.New().Obj);
            ((C_Var)((C_Expr)((C_Assign)item.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Line = 0;
            ((C_Var)((C_Expr)((C_Assign)item.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Str_c = com;
            ((C_Var)((C_Expr)((C_Assign)item.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Is_const = true;
            AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)item.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
            ((C_Var)((C_Expr)((C_Assign)item.Obj).F_Source.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
            ((C_Statement)item.Obj).Do.CONSTRUCT();

            // A following ", REUSED" sets F_Reused; after the comma, M_Wait expects REUSED.
            if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
            {
                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("REUSED");
                ((C_Assign)item.Obj.write).F_Reused = true;
            }
            // item is not released here, so its hard reference passes to the caller.
            return item;
        }
    }
}
