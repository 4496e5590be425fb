/*
 * Optimization passes for a function object that rewrite its statement tree in place.
 * M_optimize_sequential_case drops case branches whose condition is the constant false, and it
 * inlines the first branch when that branch always runs. M_for_remove_header_for_once_executing
 * unwraps a for loop whose two range ends are the same. M_remove_unused_vars recomputes usage
 * flags, then deletes unused locals and, through F_removing_var and
 * M_walk_statements_removing_dest, the assignments that write them. M_replace_calls_to_functions
 * walks every statement and sends its expressions to M_replace_in_expr; on loop variables it sets
 * F_Used_for_r, which the for-header pass reads. The recursive walkers share the global
 * Recursion_counter guard, and the logging helpers write output only when the compiler's
 * F_Verbose2 flag is set.
 */
using System;
using AL4;

namespace AL4_project
{
    public partial class Methods_C_Fun
    {
        /// <summary>
        /// X_Cas is the case statement held at X_B[X_Index], and each element of its F_Block_ is a
        /// branch read as a C_Case. Branches whose condition is the constant false are deleted
        /// first. Then, if the first remaining branch is the else branch or has the condition
        /// constant true, the case statement in X_B is replaced by that branch's statements.
        /// </summary>
        public virtual void M_optimize_sequential_case(AL4.Ref_obj X_Cas, AL4.ArrayObjHard X_B, int X_Index)
        {
            int X_i = 0;
            AL4.Ref_obj X_St = C_Statement.NoneObj_C_Statement.hard_link;

            // Adds a hard reference to this function object for the duration of the call; the
            // finally block releases it on every exit path.
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
                int Z4_to = ((C_Case)X_Cas.Obj).F_Block_.Count - 1;

                int Z4_downto = 0;

                // Lowering the bound to -1 makes the loop run down to index 0 inclusive. Walking
                // backward means deleting branch X_i does not shift the branches that are still to
                // be visited.
                Z4_downto--;
                X_i = Z4_to;
                for ( ; X_i > Z4_downto ; X_i--)
                {
                    // Shared work counter, decremented once per iteration; check_long_operation
                    // runs only after the counter goes negative.
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    //Kill (extractions Case1 , Work must be Work_case_1.
                    if (((C_Statement)((C_Case)X_Cas.Obj).F_Block_.get_obj(X_i).Obj).F_Work != 8 && ((C_Expr)((C_Case)AL4_system.As_obj(((C_Case)X_Cas.Obj).F_Block_.get_obj(X_i), C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition.Obj).F_Operation == 11 /*const*/ && !((C_Var)((C_Expr)((C_Case)AL4_system.As_obj(((C_Case)X_Cas.Obj).F_Block_.get_obj(X_i), C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition.Obj).F_Var_arg.Obj).F_Bool_c)
                    {
                        // A branch whose Work is not 8 (Work_case_1_else) and whose condition is a
                        // constant with F_Bool_c false is logged and counted in both compiler
                        // counters, then deleted.
                        THIS.Do.M_log_op(X_Cas, "[#" + AL4_system.Str(X_i) + "]");

                        ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Count_C1 = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Count_C1 + 1;
                        ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Optimizations_count = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Optimizations_count + 1;

                        ((C_Case)X_Cas.Obj).F_Block_.Delete(X_i);
                    }//if
                }//next

                //Keepin (assignments in Case1, see Optimize_constants
                if (((C_Statement)((C_Case)X_Cas.Obj).F_Block_.get_obj(0).Obj).F_Work == 8 || ((C_Expr)((C_Case)AL4_system.As_obj(((C_Case)X_Cas.Obj).F_Block_.get_obj(0), C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition.Obj).F_Operation == 11 /*const*/ && ((C_Var)((C_Expr)((C_Case)AL4_system.As_obj(((C_Case)X_Cas.Obj).F_Block_.get_obj(0), C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition.Obj).F_Var_arg.Obj).F_Bool_c)
                {
                    // Example: branches [const false, const true, x>0] become [const true, x>0]
                    // after the loop, so branch 0 always runs and the whole case is replaced by
                    // its body.
                    THIS.Do.M_log_op(X_Cas, "C1[ELSE]");

                    ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Count_C1 = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Count_C1 + 1;
                    ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Optimizations_count = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Optimizations_count + 1;

                    // The case statement is removed from the enclosing block, but X_Cas still
                    // refers to it, so its branch 0 can still be read below.
                    X_B.Delete(X_Index);
                    // The body size is read before any insertion takes place, so inserting into
                    // X_B does not change the loop bound.
                    int Z6_to = ((C_Statement)((C_Case)X_Cas.Obj).F_Block_.get_obj(0).Obj).F_Block_.Count;

                    for (X_i = 0; X_i < Z6_to; X_i++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref X_St, ((C_Statement)((C_Case)X_Cas.Obj).F_Block_.get_obj(0).Obj).F_Block_.get_obj(X_i).Obj);
                        if (--AL4_system.global_activity_counter < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        // Inserting at X_Index + X_i keeps the original order. Example: for a body
                        // [a, b] and X_Index 3, the case at 3 is deleted, a goes to 3 and b goes
                        // to 4.
                        X_B.Insert(X_Index + X_i, X_St);
                    }//next
                }
            }
            catch (System.OutOfMemoryException exc)
            {
                AL4_system.Any_exception(exc);
                // A Recursion_counter above 1 means the call is nested inside a counted recursive
                // walk, so the exception goes on to that walk after it is reported. Otherwise it
                // is reported and the method returns.
                if (AL4_system.Recursion_counter > 1) throw;
                return;
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                X_St.Ref_dec_hard();
            }

        }

        /// <summary>
        /// Writes a log line about a statement only in verbose mode. The line has the caller's tag,
        /// the statement's work name and its F_Total_stmt, and ends in CRLF.
        /// </summary>
        public virtual void M_log_op(AL4.Ref_obj X_St, string X_Text)
        {
            if (!((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Verbose2)
            {
                return;
            }

            // F_Work is used directly as an index into Names_E_work, so it must lie within that
            // array's range.
            C_Log_html.M_Log(X_Text + " Statement: Work = " + C_Statement.Names_E_work[((C_Statement)X_St.Obj).F_Work] + ", Total_stmt=" + AL4_system.Str(((C_Statement)X_St.Obj).F_Total_stmt) + '\r' + '\n');
        }

        public virtual void M_log_expr(AL4.Ref_obj X_E, string X_Text)
        {
            string X_var_name = "";
            if (!((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Verbose2)
            {
                return;
            }
            // The variable name is appended only for operations 5 and 7; for other operations
            // F_Var_arg is not read.
            if (AL4_system.ArrayContains(new byte[]{5, 7}, (byte)((C_Expr)X_E.Obj).F_Operation))
            {
                X_var_name = ", Variable = " + ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).Do.M_Whole_name();
            }
            C_Log_html.M_Log(X_Text + " Expression: Operation = " + C_Expr.Names_E_operation[(int)((C_Expr)X_E.Obj).F_Operation] + X_var_name);
        }

        public virtual void M_log_var(AL4.Ref_obj X_V, string X_Text)
        {
            if (!((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Verbose2)
            {
                return;
            }
            C_Log_html.M_Log(X_Text + " Variable: " + ((C_Var)X_V.Obj).Do.M_Whole_name());
        }

        /// <summary>
        /// Stores the given text in this function's F_reason_cannot field and does nothing else.
        /// </summary>
        public virtual void M_when_copy_expr_failed(string X_Reason)
        {
            ((C_Fun)THIS.hard_link.Obj.write).F_reason_cannot = X_Reason;
        }

        /// <summary>
        /// Tries to flatten the for statement at X_B[X_Index] into its body when both range ends
        /// are the same value, and returns true when it does so. A loop with break, continue or an
        /// array source is never changed, and the method returns false for it.
        /// </summary>
        public virtual bool M_for_remove_header_for_once_executing(AL4.ArrayObjHard X_B, int X_Index)
        {
            bool X_rem = false;
            AL4.Ref_obj X_Fo = C_For.NoneObj_C_For.hard_link;
            int X_i = 0;
            AL4.Ref_obj X_Assig = C_Assign.NoneObj_C_Assign.hard_link;

            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
                AL4.AL4_object.Object_assign_hard(ref X_Fo, AL4_system.As_obj(X_B.get_obj(X_Index), C_For.NoneObj_C_For.hard_link).Obj);
                // Loops with break, continue or a non-none F_Array are left as they are, and the
                // method returns false.
                if (((C_For)X_Fo.Obj).F_Breaked || ((C_For)X_Fo.Obj).F_Continued || !(AL4_system.Is_none(((C_For)X_Fo.Obj).F_Array)))
                {
                    return X_rem;
                }
                // The range ends count as equal when both are operation 5 on the same variable
                // object, or both are constants (11) with equal F_Int_c. For example, "for i := 4
                // to 4" meets the second test.
                if (((C_Expr)((C_For)X_Fo.Obj).F_Range1.Obj).F_Operation == 5 && ((C_Expr)((C_For)X_Fo.Obj).F_Range2.Obj).F_Operation == 5 && ((C_Expr)((C_For)X_Fo.Obj).F_Range1.Obj).F_Var_arg.Obj == ((C_Expr)((C_For)X_Fo.Obj).F_Range2.Obj).F_Var_arg.Obj || ((C_Expr)((C_For)X_Fo.Obj).F_Range1.Obj).F_Operation == 11 && ((C_Expr)((C_For)X_Fo.Obj).F_Range2.Obj).F_Operation == 11 && ((C_Var)((C_Expr)((C_For)X_Fo.Obj).F_Range1.Obj).F_Var_arg.Obj).F_Int_c == ((C_Var)((C_Expr)((C_For)X_Fo.Obj).F_Range2.Obj).F_Var_arg.Obj).F_Int_c)
                {
                    X_rem = true;

                    X_i = X_Index;
                    // The loop variable gets its value by assignment only if something reads it;
                    // F_Used_for_r is set in M_replace_calls_to_functions and reset in
                    // M_remove_unused_vars.
                    if (((C_Var)((C_For)X_Fo.Obj).F_Var.Obj).F_Used_for_r)
                    {
                        AL4.AL4_object.Object_assign_hard(ref X_Assig, C_Assign.New().Obj);
                        ((C_Assign)X_Assig.Obj.write).F_Line = ((C_For)X_Fo.Obj).F_Line;
                        // The function back-link is weak, while Dest and Source below are hard
                        // references.
                        AL4.AL4_object.Object_assign_weak(ref ((C_Assign)X_Assig.Obj.write).F_Function_, THIS.hard_link.Obj);

                        ((C_Assign)X_Assig.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                        ((C_Assign)X_Assig.Obj.write).F_Work = 0;

                        // Builds the destination as an operation 5 expression on the loop
                        // variable. The source is the existing F_Range1 expression, so the result
                        // is "var := first range value".
                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_Assig.Obj.write).F_Dest, C_Expr.New().Obj);

                        ((C_Expr)((C_Assign)X_Assig.Obj).F_Dest.Obj.write).F_Operation = 5;
                        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)X_Assig.Obj).F_Dest.Obj.write).F_Var_arg, ((C_For)X_Fo.Obj).F_Var.Obj);

                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_Assig.Obj.write).F_Source, ((C_For)X_Fo.Obj).F_Range1.Obj);
                        ((C_Statement)X_Assig.Obj).Do.CONSTRUCT();

                        ((C_Fun)THIS.hard_link.Obj).F_Keep_statements.Add(X_Assig);
                        // The assignment goes in front of the loop. X_i then moves up by one so
                        // that it points at the for statement again. Example: a loop at 2 puts the
                        // assignment at 2 and moves the for statement to 3.
                        X_B.Insert(X_i, X_Assig);
                        X_i++;
                    }

                    // Passes the for statement's current index and its body block to
                    // C_Fun.M_replace_statement.
                    C_Fun.M_replace_statement(X_B, X_i, ((C_For)X_Fo.Obj).F_Block_);
                }
                return X_rem;
            }
            catch (System.OutOfMemoryException exc)
            {
                AL4_system.Any_exception(exc);
                if (AL4_system.Recursion_counter > 1) throw;
                // An out-of-memory error reports false at the top level, even if statements were
                // inserted before it happened.
                return false;
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                X_Fo.Ref_dec_hard();
                X_Assig.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Recomputes read and write flags for all locals, then deletes those no code refers to,
        /// together with their assignments. Returns true when at least one local was deleted.
        /// </summary>
        public virtual bool M_remove_unused_vars()
        {
            bool X_removed = false;

            AL4.Ref_obj X_Var = C_Var.NoneObj_C_Var.hard_link;
            int X_i = 0;
            AL4.Ref_obj X_V = C_Var.NoneObj_C_Var.hard_link;

            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
                int Z4_to = ((C_Fun)THIS.hard_link.Obj).F_Local_var.Count;

                for (int Z4_index = 0; Z4_index < Z4_to; Z4_index++)
                {
                    AL4.AL4_object.Object_assign_hard(ref X_Var, ((C_Fun)THIS.hard_link.Obj).F_Local_var.get_obj(Z4_index).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    // Parameters are marked as written, so the removal test below, which needs
                    // F_Used_for_w false, never deletes a parameter. Other locals have both flags
                    // cleared before the marking walk sets them again.
                    if (((C_Var)X_Var.Obj).F_Is_param)
                    {
                        ((C_Var)X_Var.Obj.write).F_Used_for_w = true;
                    }
                    else
                    {
                        ((C_Var)X_Var.Obj.write).F_Used_for_r = false;
                        ((C_Var)X_Var.Obj.write).F_Used_for_w = false;
                    }
                }//next

                // Must run after the reset loop above; the flags it sets are what the removal test
                // reads.
                C_Fun.M_walk_statements_marking_vars_used(((C_Fun)THIS.hard_link.Obj).F_Block);

                int Z5_to = ((C_Fun)THIS.hard_link.Obj).F_Local_var.Count - 1;
                int Z5_downto = 0;

                Z5_downto--;
                X_i = Z5_to;
                // Walks backward so that Delete(X_i) never shifts a variable that has not yet been
                // checked.
                for ( ; X_i > Z5_downto ; X_i--)
                {
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    }

                    // A variable is deleted only if it is not replaced and not none, has F_Line >=
                    // 0, has a type kind other than 5, has a name that does not start with "_" or
                    // "X__extr", has F_Count_ref 0, and is neither assigned, read nor written.
                    AL4.AL4_object.Object_assign_hard(ref X_V, ((C_Fun)THIS.hard_link.Obj).F_Local_var.get_obj(X_i).Obj);
                    //Kill (vars for const
                    if(!((C_Var)X_V.Obj).F_Replaced && !AL4_system.Is_none(X_V) && ((C_Var)X_V.Obj).F_Line >= 0 && ((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind != 5 && !("_" == AL4_system.Single_symbol(((C_Var)X_V.Obj).F_Names.get_str(0), 0)) && !(C_String_functions.M_Starting(((C_Var)X_V.Obj).F_Names.get_str(0), "X__extr")) && ((C_Var)X_V.Obj).F_Count_ref == 0 && !((C_Var)X_V.Obj).F_Assigned && !((C_Var)X_V.Obj).F_Used_for_r && !((C_Var)X_V.Obj).F_Used_for_w)
                    {
                        THIS.Do.M_log_var(X_V, "V0");
                        ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Count_remove_local_var = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Count_remove_local_var + 1;

                        C_Console.M_Console_color(12);
                        // Prints the running removal count with the names of the variable and of
                        // the function, between two console colour changes.
                        AL4_system.Write(AL4_system.Str(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Count_remove_local_var) + " " + AL4_system.Localize_str[332 + C_Fun.First_localize_item] + ": " + ((C_Var)X_V.Obj).Do.M_Whole_name() + " " + AL4_system.Localize_str[333 + C_Fun.First_localize_item] + ": " + THIS.Do.M_Whole_name() + '\r' + '\n');
                        C_Console.M_Console_color(7);

                        // F_removing_var is the shared input for M_walk_statements_removing_dest;
                        // it has to be set before that walk.
                        AL4.AL4_object.Object_assign_hard(ref ((C_Fun)THIS.hard_link.Obj.write).F_removing_var, X_V.Obj);
                        THIS.Do.M_walk_statements_removing_dest(((C_Fun)THIS.hard_link.Obj).F_Block);

                        // The variable leaves F_Local_var only after its assignments have been
                        // handled, and the method then reports success.
                        X_removed = true;
                        ((C_Fun)THIS.hard_link.Obj).F_Local_var.Delete(X_i);
                    }//if
                }//next

                return X_removed;
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                X_Var.Ref_dec_hard();
                X_V.Ref_dec_hard();
            }

        }

        /// <summary>
        /// Recursively walks X_B backward. Every assignment-like statement whose destination is
        /// F_removing_var has that destination cleared. The statement is also deleted unless its
        /// Work is 3 (Work_refcount_dec) or C_Fun.M_is_fun reports true for its source.
        /// </summary>
        public virtual void M_walk_statements_removing_dest(AL4.ArrayObjHard X_B)
        {
            // The exception is thrown before the counter is incremented and outside the try block,
            // so this frame neither catches it nor decrements the counter. The caller's catch
            // handles it.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }
            AL4_system.Recursion_counter++;

            int X_i = 0;
            AL4.Ref_obj X_St = C_Statement.NoneObj_C_Statement.hard_link;
            AL4.Ref_obj X_Assign = C_Assign.NoneObj_C_Assign.hard_link;
            bool X_remove = false;
            // A reusable one-element array that holds an assignment's F_Back_ statement, so it can
            // be walked with the same method.
            AL4.DynAObjHard X_BackAssigns = new AL4.DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);

            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
                int Z4_to = X_B.Count - 1;
                int Z4_downto = 0;

                Z4_downto--;
                X_i = Z4_to;
                // Walks backward, so deleting X_B[X_i] leaves the lower indices, which are still
                // to be visited, unchanged.
                for ( ; X_i > Z4_downto ; X_i--)
                {
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    AL4.AL4_object.Object_assign_hard(ref X_St, X_B.get_obj(X_i).Obj);
                    //Kill
                    switch (((C_Statement)X_St.Obj).F_Work)
                    {
                        case 0: //Work_assign
                        case 1: //Work_const
                        case 2: //Work_refcount_inc
                        case 3: //Work_refcount_dec
                        case 10: //Work_let_start
                        case 13: //Work_let_finish_soft
                        case 14: //Work_let_finish_hard
                        case 15: //Work_removed
                            AL4.AL4_object.Object_assign_hard(ref X_Assign, AL4_system.As_obj(X_St, C_Assign.NoneObj_C_Assign.hard_link).Obj);
                            X_remove = false;
                            if (((C_Expr)((C_Assign)X_Assign.Obj).F_Dest.Obj).F_Operation == 5 && ((C_Expr)((C_Assign)X_Assign.Obj).F_Dest.Obj).F_Var_arg.Obj == ((C_Fun)THIS.hard_link.Obj).F_removing_var.Obj)
                            {
                                // The destination is set to the none expression whether or not the
                                // statement is then deleted. Statements that are kept stay in the
                                // block with no destination.
                                AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_Assign.Obj.write).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                                X_remove = true;
                            }
                            if (X_remove)
                            {
                                if (!(AL4_system.ArrayContains(new byte[]{3}, (byte)((C_Statement)X_St.Obj).F_Work)) && !C_Fun.M_is_fun(((C_Assign)X_Assign.Obj).F_Source))
                                {
                                    C_Console.M_Console_color(14);

                                    // The reported line is F_Line + 1, which shows a zero-based
                                    // line as one-based.
                                    AL4_system.Write(AL4_system.Localize_str[C_Fun.First_localize_item + 334] + ": " + AL4_system.Str(((C_Statement)X_St.Obj).F_Total_stmt) + " obj: " + AL4_system.Str(C_System_functions.M_Total_obj_index(X_St)) + " (line: " + AL4_system.Str(((C_Statement)X_St.Obj).F_Line+1) + ")" + '\r' + '\n');
                                    C_Console.M_Console_color(7);

                                    // X_St still holds the deleted statement, so its F_Back_ and
                                    // F_Block_ are still walked below.
                                    X_B.Delete(X_i);
                                }
                            }

                            //Walk
                            if (!(AL4_system.Is_none(((C_Assign)AL4_system.As_obj(X_St, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Back_)))
                            {
                                // Emptied before each use so that it holds only the current
                                // statement's back assignment.
                                X_BackAssigns.Delete_range(0, int.MaxValue);
                                X_BackAssigns.Add(((C_Assign)AL4_system.As_obj(X_St, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Back_);
                                THIS.Do.M_walk_statements_removing_dest(X_BackAssigns);
                            }//if

                            // Only the kinds listed above are read as C_Assign. After the switch,
                            // every statement's nested block is walked.
                            break;
                    }//switch

                    //Walk
                    THIS.Do.M_walk_statements_removing_dest(((C_Statement)X_St.Obj).F_Block_);

                }//next
            }
            catch (System.OutOfMemoryException exc)
            {
                // As in the other passes, the exception is reported and then, if this is a nested
                // call, thrown on to the enclosing walk.
                AL4_system.Any_exception(exc);
                if (AL4_system.Recursion_counter > 1) throw;
                return;
            }
            catch (TooDeepRecursionException exc)
            {
                AL4_system.Any_exception(exc);
                if (AL4_system.Recursion_counter > 1) throw;
                return;
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                // Balances the increment made before the try block, on normal, caught and rethrown
                // exits alike.
                AL4_system.Recursion_counter--;

                X_St.Ref_dec_hard();
                X_Assign.Ref_dec_hard();
                X_BackAssigns.Clear();
            }
        }

        /// <summary>
        /// Walks X_B forward, nested blocks first, and passes each expression held by an
        /// assignment, for or case statement to M_replace_in_expr. Loop variables are marked as
        /// read. An assignment of one constant to the NONE constant is turned into Work 15.
        /// </summary>
        public virtual void M_replace_calls_to_functions(AL4.ArrayObjHard X_B)
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }
            AL4_system.Recursion_counter++;

            AL4.Ref_obj X_S = C_Statement.NoneObj_C_Statement.hard_link;
            AL4.DynAObjHard X_Back_ = new AL4.DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
            AL4.Ref_obj X_A = C_Assign.NoneObj_C_Assign.hard_link;

            try
            {
                int Z4_to = X_B.Count;
                int Z4_downto = 0;

                Z4_downto--;
                // The start index works out to 0. Going forward is safe here because this walk
                // never deletes from X_B.
                for (int Z4_index = Z4_downto + 1; Z4_index < Z4_to; Z4_index++)
                {
                    AL4.AL4_object.Object_assign_hard(ref X_S, X_B.get_obj(Z4_index).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    }

                    //Walk
                    if (((C_Statement)X_S.Obj).F_Block_.Count > 0)
                    {
                        // The nested block is processed before the statement's own expressions.
                        THIS.Do.M_replace_calls_to_functions(((C_Statement)X_S.Obj).F_Block_);
                    }

                    //Kill
                    switch (((C_Statement)X_S.Obj).F_Work)
                    {
                        case 0: //Work_assign
                        case 1: //Work_const
                        case 2: //Work_refcount_inc
                        case 3: //Work_refcount_dec
                        case 10: //Work_let_start
                        case 13: //Work_let_finish_soft
                        case 14: //Work_let_finish_hard
                        case 15: //Work_removed Removed_for_VM
                            // Both sides are processed, and back assignments are then walked
                            // through the reused X_Back_ array.
                            THIS.Do.M_replace_in_expr(((C_Assign)AL4_system.As_obj(X_S, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest);
                            THIS.Do.M_replace_in_expr(((C_Assign)AL4_system.As_obj(X_S, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source);

                            //Walk
                            if (!(AL4_system.Is_none(((C_Assign)AL4_system.As_obj(X_S, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Back_)))
                            {
                                X_Back_.Delete_range(0, int.MaxValue);
                                X_Back_.Add(((C_Assign)AL4_system.As_obj(X_S, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Back_);
                                THIS.Do.M_replace_calls_to_functions(X_Back_);
                            }//if

                            //Const del hard
                            AL4.AL4_object.Object_assign_hard(ref X_A, AL4_system.As_obj(X_S, C_Assign.NoneObj_C_Assign.hard_link).Obj);
                            // Only for Work 0, a destination that is the compiler's F_NONE_c
                            // constant and a constant source. Such a statement becomes Work 15
                            // (Work_removed), and the source constant's F_Str_c is set to "removed
                            // const".
                            if (((C_Statement)X_S.Obj).F_Work == 0 && ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Operation == 11 && ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Var_arg.Obj == ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_NONE_c.Obj && ((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation == 11)
                            {
                                ((C_Statement)X_S.Obj.write).F_Work = 15;
                                ((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Str_c = "removed const";
                            }
                            break;
                        // Every for kind marks its loop variable as read, and this is the flag
                        // M_for_remove_header_for_once_executing checks before it emits the "var
                        // := first range value" assignment.
                        case 4: //Work_for_
                        case 5: //Work_for_r
                        case 9: //Work_for_reverse
                            ((C_Var)((C_For)AL4_system.As_obj(X_S, C_For.NoneObj_C_For.hard_link).Obj).F_Var.Obj.write).F_Used_for_r = true;
                            THIS.Do.M_replace_in_expr(((C_For)AL4_system.As_obj(X_S, C_For.NoneObj_C_For.hard_link).Obj).F_Array);
                            THIS.Do.M_replace_in_expr(((C_For)AL4_system.As_obj(X_S, C_For.NoneObj_C_For.hard_link).Obj).F_Range1);
                            THIS.Do.M_replace_in_expr(((C_For)AL4_system.As_obj(X_S, C_For.NoneObj_C_For.hard_link).Obj).F_Range2);
                            break;
                        case 6: //Work_case_1
                        case 7: //Work_procedure
                        case 8: //Work_case_1_else
                        case 11: //Work_case
                            // The case kinds process the condition, both range ends and
                            // F_Formatted. Statement kinds not listed get only the nested-block
                            // walk above.
                            THIS.Do.M_replace_in_expr(((C_Case)AL4_system.As_obj(X_S, C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition);
                            THIS.Do.M_replace_in_expr(((C_Case)AL4_system.As_obj(X_S, C_Case.NoneObj_C_Case.hard_link).Obj).F_Range1);
                            THIS.Do.M_replace_in_expr(((C_Case)AL4_system.As_obj(X_S, C_Case.NoneObj_C_Case.hard_link).Obj).F_Range2);
                            THIS.Do.M_replace_in_expr(((C_Case)AL4_system.As_obj(X_S, C_Case.NoneObj_C_Case.hard_link).Obj).F_Formatted);
                            break;
                    }
                }//next
            }
            catch (System.OutOfMemoryException exc)
            {
                AL4_system.Any_exception(exc);
                if (AL4_system.Recursion_counter > 1) throw;
                return;
            }
            catch (TooDeepRecursionException exc)
            {
                AL4_system.Any_exception(exc);
                if (AL4_system.Recursion_counter > 1) throw;
                return;
            }
            finally
            {
                // There is no hard reference on this function object to release here; only the
                // counter and the locals are reset.
                AL4_system.Recursion_counter--;

                X_S.Ref_dec_hard();
                X_Back_.Clear();
                X_A.Ref_dec_hard();
            }
        }
    }
}
