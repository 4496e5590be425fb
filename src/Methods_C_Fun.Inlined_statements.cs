/*
 * Copies a tree of statements into a new list, rebuilt against this function (assignments, FOR
 * loops and CASE statements), and checks such trees against the current class's import list.
 * M_obtain_inlined_function_statements walks the source list and rebuilds each statement through
 * M_copy_expr. It recurses into nested blocks and, through M_copy_before_assign_statements, into
 * an expression's before-assign list. The copy shares F_failed_copy_expr, F_Keep_statements and
 * the global Recursion_counter with the rest of the class. M_Has_side_effects caches a compiler
 * check behind a re-entry flag, and DESTRUCT releases every reference field before the base
 * destructor runs.
 */
using System;
using AL4;

namespace AL4_project {
    public partial class Methods_C_Fun : Methods_AL4_object {
        /// <summary>
        /// Appends one new statement to X_Dest for each statement of X_Source, in order, and
        /// returns false if a nested copy fails or F_failed_copy_expr is set when the loop ends.
        /// New assignments and FOR statements start with F_Line = X_Line, CASE statements and back
        /// assignments with 0. The line is replaced by the source statement's own line once the
        /// copy is added to X_Dest.
        /// </summary>
        public virtual bool M_obtain_inlined_function_statements(ArrayObjHard X_Dest, ArrayObjHard X_Source, int X_Line) {
            // Recursion_counter is global, so this depth limit counts every guarded method on the
            // stack. The throw happens before the counter is raised and outside the try, so the
            // caller's catch handles it.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) { throw new TooDeepRecursionException(); }
            AL4_system.Recursion_counter++;
            var Result__ = false;
            var Lo_source = C_Statement.NoneObj_C_Statement.hard_link; 
            var Lo_dest = C_Statement.NoneObj_C_Statement.hard_link; 
            var Lo_orig_assign = C_Assign.NoneObj_C_Assign.hard_link; 
            var Lo_assign = C_Assign.NoneObj_C_Assign.hard_link; 
            var Lo_assign_back = C_Assign.NoneObj_C_Assign.hard_link; 
            var Lo_for = C_For.NoneObj_C_For.hard_link; 
            var Lo_case = C_Case.NoneObj_C_Case.hard_link; 
            var Lo_value = C_Var.NoneObj_C_Var.hard_link; 
            try {
                // Saves the caller's failure flag and clears it, so the result below reflects only
                // the copies made in this call.
                var Lo_prev_failed = ((C_Fun)THIS.hard_link.Obj).F_failed_copy_expr;
                ((C_Fun)THIS.hard_link.Obj.write).F_failed_copy_expr = false;
                for (int count = X_Source.Count, Loop_to = count - 1, stmt_index = 0 ; stmt_index <= Loop_to; stmt_index++) {
                    AL4_object.Object_assign_hard(ref Lo_source, X_Source.get_obj(stmt_index).Obj);
                    // Post-decrement: the long-operation check runs once the shared counter had
                    // already gone below zero before this step.
                    if (( AL4_system.global_activity_counter--) < 0) { AL4_system.check_long_operation(); }
                    // Lo_dest is reset on every pass, so a source statement that matches none of
                    // the three kinds below leaves it as the none statement.
                    AL4_object.Object_assign_hard(ref Lo_dest, C_Statement.NoneObj_C_Statement.hard_link.Obj);
                    // Each new assignment is also added to F_Keep_statements, which holds a hard
                    // reference to every statement built here.
                    if (!AL4_system.Is_none(AL4_system.As_obj(Lo_source, C_Assign.NoneObj_C_Assign.hard_link))) {
                        AL4_object.Object_assign_hard(ref Lo_orig_assign, AL4_system.As_obj(Lo_source, C_Assign.NoneObj_C_Assign.hard_link).Obj);
                        AL4_object.Object_assign_hard(ref Lo_assign, C_Assign.New().Obj);
                        ((C_Assign)Lo_assign.Obj.write).F_Line = X_Line;
                        ((C_Assign)Lo_assign.Obj.write).F_Work = ((C_Statement)Lo_source.Obj).F_Work;
                        AL4_object.Object_assign_weak(ref ((C_Assign)Lo_assign.Obj.write).F_Function_, THIS.hard_link.Obj); 
                        ((C_Assign)Lo_assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                        ((C_Assign)Lo_assign.Obj).Do.CONSTRUCT();
                        ((C_Fun)THIS.hard_link.Obj).F_Keep_statements.Add(Lo_assign);
                        // An assignment whose destination variable's final name is "RESULT" gets a
                        // copy of F_actual_result as its destination. Any other destination is
                        // copied as it stands.
                        if ("RESULT".Equals(((C_Var)((C_Expr)((C_Assign)Lo_orig_assign.Obj).F_Dest.Obj).F_Var_arg.Obj).Do.M_Final_name())) {
                            AL4_object.Object_assign_hard(ref ((C_Assign)Lo_assign.Obj.write).F_Dest, THIS.Do.M_copy_expr(((C_Fun)THIS.hard_link.Obj).F_actual_result).Obj);
                        } else {
                            AL4_object.Object_assign_hard(ref ((C_Assign)Lo_assign.Obj.write).F_Dest, THIS.Do.M_copy_expr(((C_Assign)Lo_orig_assign.Obj).F_Dest).Obj);
                        }
                        // The copy is dropped, so nothing is added to X_Dest and nested blocks are
                        // not visited, only when both parts hold. First, the copied destination is
                        // none or is the compiler's NONE_c variable. Second, the source has F_Work
                        // 0 and its source expression's operation is 5, 7 or 11. For example, a
                        // RESULT assignment with F_Work 1 is always kept.
                        if ((AL4_system.Is_none(((C_Assign)Lo_assign.Obj).F_Dest) || (((C_Expr)((C_Assign)Lo_assign.Obj).F_Dest.Obj).F_Var_arg.Obj == ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_NONE_c.Obj)) && (((C_Statement)Lo_source.Obj).F_Work == 0 && AL4_system.ArrayContains(new byte[]{5, 7, 11}, ((C_Expr)((C_Assign)Lo_orig_assign.Obj).F_Source.Obj).F_Operation))) {
                            continue;
                        } else {
                            AL4_object.Object_assign_hard(ref ((C_Assign)Lo_assign.Obj.write).F_Source, THIS.Do.M_copy_expr(((C_Assign)Lo_orig_assign.Obj).F_Source).Obj);
                            // A back assignment on the original gets its own new C_Assign. The
                            // copy links to it only through the weak F_Back_ reference, so its
                            // entry in F_Keep_statements is what holds it.
                            if (!AL4_system.Is_none(((C_Assign)Lo_orig_assign.Obj).F_Back_)) {
                                AL4_object.Object_assign_hard(ref Lo_assign_back, C_Assign.New().Obj);
                                ((C_Assign)Lo_assign_back.Obj.write).F_Line = 0;
                                AL4_object.Object_assign_weak(ref ((C_Assign)Lo_assign_back.Obj.write).F_Function_, THIS.hard_link.Obj); 
                                ((C_Assign)Lo_assign_back.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                                ((C_Assign)Lo_assign_back.Obj).Do.CONSTRUCT();
                                ((C_Fun)THIS.hard_link.Obj).F_Keep_statements.Add(Lo_assign_back);
                                AL4_object.Object_assign_weak(ref ((C_Assign)Lo_assign.Obj.write).F_Back_, Lo_assign_back.Obj); 
                                // Destination and source of the back assignment are copied from
                                // the original statement's back assignment, not from the copy.
                                AL4_object.Object_assign_hard(ref ((C_Assign)AL4_system.As_obj(((C_Assign)Lo_assign.Obj).F_Back_, C_Assign.NoneObj_C_Assign.hard_link).Obj.write).F_Dest, THIS.Do.M_copy_expr(((C_Assign)AL4_system.As_obj(((C_Assign)AL4_system.As_obj(Lo_source, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Back_, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest).Obj);
                                AL4_object.Object_assign_hard(ref ((C_Assign)AL4_system.As_obj(((C_Assign)Lo_assign.Obj).F_Back_, C_Assign.NoneObj_C_Assign.hard_link).Obj.write).F_Source, THIS.Do.M_copy_expr(((C_Assign)AL4_system.As_obj(((C_Assign)AL4_system.As_obj(Lo_source, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Back_, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source).Obj);
                            }
                            // Before-assign statements are copied only when the original source
                            // expression has any. The copy is written into the new source
                            // expression built just above.
                            if (((C_Expr)((C_Assign)Lo_orig_assign.Obj).F_Source.Obj).F_Before_assign_.Count > 0) {
                                THIS.Do.M_copy_before_assign_statements(((C_Assign)Lo_assign.Obj).F_Source, ((C_Assign)Lo_orig_assign.Obj).F_Source);
                            }
                            AL4_object.Object_assign_hard(ref Lo_dest, Lo_assign.Obj);
                        }
                    }
                    // A source statement is tested against all three kinds in turn. Each matching
                    // kind overwrites Lo_dest, so the last match is the one added.
                    if (!AL4_system.Is_none(AL4_system.As_obj(Lo_source, C_For.NoneObj_C_For.hard_link))) {
                        AL4_object.Object_assign_hard(ref Lo_for, C_For.New().Obj);
                        ((C_For)Lo_for.Obj.write).F_Line = X_Line;
                        ((C_For)Lo_for.Obj.write).F_Work = ((C_Statement)Lo_source.Obj).F_Work;
                        AL4_object.Object_assign_weak(ref ((C_For)Lo_for.Obj.write).F_Function_, THIS.hard_link.Obj); 
                        ((C_For)Lo_for.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                        ((C_For)Lo_for.Obj.write).F_Downto = ((C_For)AL4_system.As_obj(Lo_source, C_For.NoneObj_C_For.hard_link).Obj).F_Downto;
                        ((C_For)Lo_for.Obj.write).F_Total_FOR = ((C_For)AL4_system.As_obj(Lo_source, C_For.NoneObj_C_For.hard_link).Obj).F_Total_FOR;
                        ((C_For)Lo_for.Obj.write).F_Unroll = ((C_For)AL4_system.As_obj(Lo_source, C_For.NoneObj_C_For.hard_link).Obj).F_Unroll;
                        ((C_For)Lo_for.Obj.write).F_Unroll_factor = ((C_For)AL4_system.As_obj(Lo_source, C_For.NoneObj_C_For.hard_link).Obj).F_Unroll_factor;
                        ((C_For)Lo_for.Obj).Do.CONSTRUCT();
                        ((C_Fun)THIS.hard_link.Obj).F_Keep_statements.Add(Lo_for);
                        // The loop variable is not copied. It is replaced by the source variable's
                        // F_Corresponding_ variable.
                        if (!AL4_system.Is_none(((C_For)AL4_system.As_obj(Lo_source, C_For.NoneObj_C_For.hard_link).Obj).F_Var)) {
                            AL4_object.Object_assign_hard(ref ((C_For)Lo_for.Obj.write).F_Var, ((C_Var)((C_For)AL4_system.As_obj(Lo_source, C_For.NoneObj_C_For.hard_link).Obj).F_Var.Obj).F_Corresponding_.Obj);
                        }
                        // An error is reported when the source loop has a variable but its
                        // F_Corresponding_ yields none.
                        if (!AL4_system.Is_none(((C_For)AL4_system.As_obj(Lo_source, C_For.NoneObj_C_For.hard_link).Obj).F_Var) && AL4_system.Is_none(((C_For)Lo_for.Obj).F_Var)) {
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[336 + C_Fun.First_localize_item]);
                        }
                        AL4_object.Object_assign_hard(ref ((C_For)Lo_for.Obj.write).F_Array, THIS.Do.M_copy_expr(((C_For)AL4_system.As_obj(Lo_source, C_For.NoneObj_C_For.hard_link).Obj).F_Array).Obj);
                        AL4_object.Object_assign_hard(ref ((C_For)Lo_for.Obj.write).F_Range1, THIS.Do.M_copy_expr(((C_For)AL4_system.As_obj(Lo_source, C_For.NoneObj_C_For.hard_link).Obj).F_Range1).Obj);
                        AL4_object.Object_assign_hard(ref ((C_For)Lo_for.Obj.write).F_Range2, THIS.Do.M_copy_expr(((C_For)AL4_system.As_obj(Lo_source, C_For.NoneObj_C_For.hard_link).Obj).F_Range2).Obj);
                        AL4_object.Object_assign_hard(ref Lo_dest, Lo_for.Obj);
                    }
                    // Array, ranges and condition are copied with M_copy_expr, while the F_Values
                    // entries are added to the new CASE as they are, without being copied.
                    if (!AL4_system.Is_none(AL4_system.As_obj(Lo_source, C_Case.NoneObj_C_Case.hard_link))) {
                        AL4_object.Object_assign_hard(ref Lo_case, C_Case.New().Obj);
                        ((C_Case)Lo_case.Obj.write).F_Line = 0;
                        ((C_Case)Lo_case.Obj.write).F_Work = ((C_Statement)Lo_source.Obj).F_Work;
                        ((C_Case)Lo_case.Obj.write).F_Top_case = ((C_Case)AL4_system.As_obj(Lo_source, C_Case.NoneObj_C_Case.hard_link).Obj).F_Top_case;
                        AL4_object.Object_assign_weak(ref ((C_Case)Lo_case.Obj.write).F_Function_, THIS.hard_link.Obj); 
                        ((C_Case)Lo_case.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                        ((C_Case)Lo_case.Obj).Do.CONSTRUCT();
                        ((C_Fun)THIS.hard_link.Obj).F_Keep_statements.Add(Lo_case);
                        AL4_object.Object_assign_hard(ref ((C_Case)Lo_case.Obj.write).F_Condition, THIS.Do.M_copy_expr(((C_Case)AL4_system.As_obj(Lo_source, C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition).Obj);
                        AL4_object.Object_assign_hard(ref ((C_Case)Lo_case.Obj.write).F_Range1, THIS.Do.M_copy_expr(((C_Case)AL4_system.As_obj(Lo_source, C_Case.NoneObj_C_Case.hard_link).Obj).F_Range1).Obj);
                        AL4_object.Object_assign_hard(ref ((C_Case)Lo_case.Obj.write).F_Range2, THIS.Do.M_copy_expr(((C_Case)AL4_system.As_obj(Lo_source, C_Case.NoneObj_C_Case.hard_link).Obj).F_Range2).Obj);
                        for (int value_count = ((C_Case)AL4_system.As_obj(Lo_source, C_Case.NoneObj_C_Case.hard_link).Obj).F_Values.Count, Loop_to2 = value_count - 1, value_index = 0; value_index <= Loop_to2; value_index++) {
                            AL4_object.Object_assign_hard(ref Lo_value, ((C_Case)AL4_system.As_obj(Lo_source, C_Case.NoneObj_C_Case.hard_link).Obj).F_Values.get_obj(value_index).Obj);
                            if (( AL4_system.global_activity_counter--) < 0) { AL4_system.check_long_operation(); }
                            ((C_Case)Lo_case.Obj.write).F_Values.Add(Lo_value);
                        }
                        AL4_object.Object_assign_hard(ref Lo_dest, Lo_case.Obj);
                    }
                    // The copy is appended before its nested block is filled, so X_Dest keeps the
                    // source order even when blocks nest.
                    X_Dest.Add(Lo_dest);
                    ((C_Statement)Lo_dest.Obj.write).F_Line = ((C_Statement)Lo_source.Obj).F_Line;
                    ((C_Statement)Lo_dest.Obj.write).F_Inline_index = ((C_Statement)Lo_source.Obj).F_Inline_index;
                    ((C_Statement)Lo_dest.Obj.write).F_Inline_index += ("i" + AL4_system.Str(((C_Fun)THIS.hard_link.Obj).F_set_inline_index) + "_");
                    // Nested blocks are copied into the new statement's own F_Block_ with the same
                    // X_Line. A failure there returns false at once, and the caller's saved
                    // failure flag is not set back on that path.
                    if ((((C_Statement)Lo_source.Obj).F_Block_.Count > 0)) {
                        if (!THIS.Do.M_obtain_inlined_function_statements(((C_Statement)Lo_dest.Obj).F_Block_, ((C_Statement)Lo_source.Obj).F_Block_, X_Line)) {
                            return Result__;
                        }
                    }
                    // An error is reported when the source statement was none of assignment, FOR
                    // or CASE.
                    if (AL4_system.Is_none(Lo_dest)) {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[337 + C_Fun.First_localize_item]);
                    }
                }
                Result__ = !((C_Fun)THIS.hard_link.Obj).F_failed_copy_expr;
                // A failure flag that was set on entry is set again. A failure recorded here is
                // left set for the caller, so neither call clears the other's failure.
                if (Lo_prev_failed) {
                    ((C_Fun)THIS.hard_link.Obj.write).F_failed_copy_expr = true;
                }
                return Result__;
            }
            catch (OutOfMemoryException exc) {
                AL4_system.Any_exception(exc);
                // Inside nested guarded calls the exception is rethrown, and only the outermost
                // frame, where the counter is still 1, turns it into false. For example, at depth
                // 3 the frames at counter 3 and 2 rethrow and the frame at 1 returns false.
                if (AL4_system.Recursion_counter > 1) { throw; }
                return false;
            }
            catch (TooDeepRecursionException exc) {
                AL4_system.Any_exception(exc);
                if (AL4_system.Recursion_counter > 1) { throw; }
                return false;
            } finally {
                // Lowers the counter however the method exits and drops the hard references held
                // in locals.
                AL4_system.Recursion_counter--;
                Lo_source.Ref_dec_hard(); Lo_dest.Ref_dec_hard(); Lo_orig_assign.Ref_dec_hard(); Lo_assign.Ref_dec_hard(); Lo_assign_back.Ref_dec_hard(); 
                Lo_for.Ref_dec_hard(); Lo_case.Ref_dec_hard(); Lo_value.Ref_dec_hard(); 
            }
        }
        /// <summary>
        /// Copies the before-assign list of expression X_Source into that of X_Dest. The recursive
        /// call copies the whole list at once, so the loop only ever makes one pass.
        /// </summary>
        public virtual void M_copy_before_assign_statements(Ref_obj X_Dest, Ref_obj X_Source) {
            var Lo_before_copy = C_Statement.NoneObj_C_Statement.hard_link; 
            try {
                for (int count = ((C_Expr)X_Source.Obj).F_Before_assign_.Count, Loop_to = count - 1, before_index = 0 ; before_index <= Loop_to; before_index++) {
                    AL4_object.Object_assign_hard(ref Lo_before_copy, ((C_Expr)X_Source.Obj).F_Before_assign_.get_obj(before_index).Obj);
                    if (( AL4_system.global_activity_counter--) < 0) { AL4_system.check_long_operation(); }
                    // The list index is passed as the line for the copied statements. Because of
                    // the break it is always 0.
                    if (!THIS.Do.M_obtain_inlined_function_statements(((C_Expr)X_Dest.Obj).F_Before_assign_, ((C_Expr)X_Source.Obj).F_Before_assign_, before_index)) {
                        return;
                    }
                    if (((C_Fun)THIS.hard_link.Obj).F_failed_copy_expr) {
                        return;
                    }
                    // Stops after the first pass, since the call above has already copied every
                    // entry.
                    break;
                }
            } finally {
                Lo_before_copy.Ref_dec_hard(); 
            }
        }
        /// <summary>
        /// Returns true only if every expression in the statement list X_B and in all its nested
        /// blocks passes M_all_expr_in_import. An empty list gives true.
        /// </summary>
        public virtual bool M_all_called_functions_in_import(ArrayObjHard X_B) {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) { throw new TooDeepRecursionException(); }
            AL4_system.Recursion_counter++;
            var Result__ = false;
            var Lo_stmt = C_Statement.NoneObj_C_Statement.hard_link; 
            var Lo_assign = C_Assign.NoneObj_C_Assign.hard_link; 
            var Lo_case = C_Case.NoneObj_C_Case.hard_link; 
            var Lo_for = C_For.NoneObj_C_For.hard_link; 
            try {
                for (int count = X_B.Count, Loop_to = count - 1, stmt_index = 0 ; stmt_index <= Loop_to; stmt_index++) {
                    AL4_object.Object_assign_hard(ref Lo_stmt, X_B.get_obj(stmt_index).Obj);
                    if (( AL4_system.global_activity_counter--) < 0) { AL4_system.check_long_operation(); }
                    // For an assignment both source and destination are checked. CASE checks its
                    // condition, both ranges and F_Formatted, and FOR checks array and both
                    // ranges. Each chain uses && and so stops at the first expression that fails.
                    if (!AL4_system.Is_none(AL4_system.As_obj(Lo_stmt, C_Assign.NoneObj_C_Assign.hard_link))) {
                        AL4_object.Object_assign_hard(ref Lo_assign, AL4_system.As_obj(Lo_stmt, C_Assign.NoneObj_C_Assign.hard_link).Obj);
                        Result__ = THIS.Do.M_all_expr_in_import(((C_Assign)Lo_assign.Obj).F_Source);
                        Result__ = Result__ && THIS.Do.M_all_expr_in_import(((C_Assign)Lo_assign.Obj).F_Dest);
                    } else if (!AL4_system.Is_none(AL4_system.As_obj(Lo_stmt, C_Case.NoneObj_C_Case.hard_link))) {
                        AL4_object.Object_assign_hard(ref Lo_case, AL4_system.As_obj(Lo_stmt, C_Case.NoneObj_C_Case.hard_link).Obj);
                        Result__ = THIS.Do.M_all_expr_in_import(((C_Case)Lo_case.Obj).F_Condition);
                        Result__ = Result__ && THIS.Do.M_all_expr_in_import(((C_Case)Lo_case.Obj).F_Range1);
                        Result__ = Result__ && THIS.Do.M_all_expr_in_import(((C_Case)Lo_case.Obj).F_Range2);
                        Result__ = Result__ && THIS.Do.M_all_expr_in_import(((C_Case)Lo_case.Obj).F_Formatted);
                    } else if (!AL4_system.Is_none(AL4_system.As_obj(Lo_stmt, C_For.NoneObj_C_For.hard_link))) {
                        AL4_object.Object_assign_hard(ref Lo_for, AL4_system.As_obj(Lo_stmt, C_For.NoneObj_C_For.hard_link).Obj);
                        Result__ = THIS.Do.M_all_expr_in_import(((C_For)Lo_for.Obj).F_Array);
                        Result__ = Result__ && THIS.Do.M_all_expr_in_import(((C_For)Lo_for.Obj).F_Range1);
                        Result__ = Result__ && THIS.Do.M_all_expr_in_import(((C_For)Lo_for.Obj).F_Range2);
                    }
                    // The first failing statement ends the walk, and later statements and blocks
                    // are not visited.
                    if (!Result__) {
                        return Result__;
                    }
                    // A nested block is checked only after its own statement has passed.
                    if ((((C_Statement)Lo_stmt.Obj).F_Block_.Count > 0)) {
                        if (!THIS.Do.M_all_called_functions_in_import(((C_Statement)Lo_stmt.Obj).F_Block_)) {
                            Result__ = false;
                            return Result__;
                        }
                    }
                }
                Result__ = true;
                return Result__;
            }
            catch (TooDeepRecursionException exc) {
                AL4_system.Any_exception(exc);
                if (AL4_system.Recursion_counter > 1) { throw; }
                return false;
            } finally {
                AL4_system.Recursion_counter--;
                Lo_stmt.Ref_dec_hard(); Lo_assign.Ref_dec_hard(); Lo_case.Ref_dec_hard(); Lo_for.Ref_dec_hard(); 
            }
        }
        /// <summary>
        /// Checks an expression tree depth-first: the argument, this, array and owned
        /// subexpressions, then every item, and last the node itself. A none expression counts as
        /// passing, which ends each branch of the recursion.
        /// </summary>
        public virtual bool M_all_expr_in_import(Ref_obj X_E) {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) { throw new TooDeepRecursionException(); }
            AL4_system.Recursion_counter++;
            var Result__ = false;
            var Lo_item = C_Expr.NoneObj_C_Expr.hard_link; 
            try {
                if (AL4_system.Is_none(X_E)) {
                    Result__ = true;
                    return Result__;
                }
                // The && chain skips the remaining subexpressions once one fails.
                Result__ = THIS.Do.M_all_expr_in_import(((C_Expr)X_E.Obj).F_Arg1_);
                Result__ = Result__ && THIS.Do.M_all_expr_in_import(((C_Expr)X_E.Obj).F_Arg2_);
                Result__ = Result__ && THIS.Do.M_all_expr_in_import(((C_Expr)X_E.Obj).F_Arg3_);
                Result__ = Result__ && THIS.Do.M_all_expr_in_import(((C_Expr)X_E.Obj).F_This_);
                Result__ = Result__ && THIS.Do.M_all_expr_in_import(((C_Expr)X_E.Obj).F_Array_);
                Result__ = Result__ && THIS.Do.M_all_expr_in_import(((C_Expr)X_E.Obj).F_Owned_);
                if (!Result__) {
                    return Result__;
                }
                // Each item is checked in turn, and the first failing item returns false.
                for (int count = ((C_Expr)X_E.Obj).F_Items_.Count, Loop_to = count - 1, item_index = 0 ; item_index <= Loop_to; item_index++) {
                    AL4_object.Object_assign_hard(ref Lo_item, ((C_Expr)X_E.Obj).F_Items_.get_obj(item_index).Obj);
                    if (( AL4_system.global_activity_counter--) < 0) { AL4_system.check_long_operation(); }
                    if (!THIS.Do.M_all_expr_in_import(Lo_item)) {
                        Result__ = false;
                        return Result__;
                    }
                }
                // A node whose operation is not 2, or whose F_Fun_'s class is none, adds no check
                // of its own and returns the children's result, which is true here.
                if ((((C_Expr)X_E.Obj).F_Operation != 2) || AL4_system.Is_none(((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).Do.M_Class())) {
                    return Result__;
                }
                // For an operation-2 node, the result is whether the current class's F_Import_
                // list contains the class of F_Fun_.
                Result__ = ((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).F_Import_.Contains(((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).Do.M_Class());
                return Result__;
            }
            catch (TooDeepRecursionException exc) {
                AL4_system.Any_exception(exc);
                if (AL4_system.Recursion_counter > 1) { throw; }
                return false;
            } finally {
                AL4_system.Recursion_counter--;
                Lo_item.Ref_dec_hard(); 
            }
        }
        /// <summary>
        /// Returns the cached answer when it is true, and otherwise asks the compiler to check
        /// F_Block and caches the result. A false result is not short-circuited, so it is checked
        /// again on the next call.
        /// </summary>
        public virtual bool M_Has_side_effects() {
            var Result__ = false;
            // F_checking_now is set while a check runs. A call that reaches this function again
            // during its own check, for example A calls B which calls A, gets true instead of
            // recursing.
            if (((C_Fun)THIS.hard_link.Obj).F_checking_now) {
                Result__ = true;
                return Result__;
            } else {
                var last_checking_now = ((C_Fun)THIS.hard_link.Obj).F_checking_now;
                try {
                    ((C_Fun)THIS.hard_link.Obj.write).F_checking_now = true;
                    // F_has_side_effects is already set, so true is returned without running the
                    // check again.
                    if (((C_Fun)THIS.hard_link.Obj).F_has_side_effects) {
                        Result__ = true;
                        return Result__;
                    }
                    // The compiler is reached through this function's class. The check runs over
                    // F_Block with this function as context.
                    Result__ = ((C_Compiler)((C_Type)THIS.Do.M_Class().Obj).Do.M_Compiler().Obj).Do.M_Check_expressions_for_side_effects(THIS.hard_link, ((C_Fun)THIS.hard_link.Obj).F_Block);
                    ((C_Fun)THIS.hard_link.Obj.write).F_has_side_effects = Result__; 
                } finally {
                    ((C_Fun)THIS.hard_link.Obj.write).F_checking_now = last_checking_now; 
                }
            }
            return Result__;
        }
        /// <summary>
        /// Releases each reference this function holds. Hard fields are set back to the none object
        /// of their type, weak links to the none function, variable or type, and every list is
        /// cleared.
        /// </summary>
        public override void DESTRUCT() {
            try {
            } finally {
                AL4_object.Object_assign_hard(ref THIS.F_Parse, C_Parser.NoneObj_C_Parser);
                THIS.F_Names.Clear();
                THIS.F_hash_name.Clear();
                THIS.F_hash_low.Clear();
                THIS.F_Param.Clear();
                AL4_object.Object_assign_hard(ref THIS.F_Result, C_Var.NoneObj_C_Var);
                AL4_object.Object_assign_weak(ref THIS.F_Redirect_, C_Fun.NoneObj_C_Fun); 
                THIS.F_Block.Clear();
                THIS.F_Local_var.Clear();
                THIS.F_Call_functions_.Clear();
                THIS.F_Use_functions_.Clear();
                THIS.F_Call_from.Clear();
                AL4_object.Object_assign_weak(ref THIS.F_Ancestor_, C_Fun.NoneObj_C_Fun); 
                AL4_object.Object_assign_weak(ref THIS.F_Class_, C_Type.NoneObj_C_Type); 
                THIS.F_All_expr.Clear();
                THIS.F_All_var.Clear();
                THIS.F_Keep_statements.Clear();
                THIS.F_Passing_arrays.Clear();
                THIS.F_Weak_arrays_passing.Clear();
                THIS.F_Passing_to_function_.Clear();
                THIS.F_Passing_as_param.Clear();
                THIS.F_Overloaded_.Clear();
                AL4_object.Object_assign_hard(ref THIS.F_Stored_param, C_Var.NoneObj_C_Var);
                AL4_object.Object_assign_weak(ref THIS.F_Getter_method_, C_Fun.NoneObj_C_Fun); 
                AL4_object.Object_assign_weak(ref THIS.F_Getter_field_, C_Var.NoneObj_C_Var); 
                AL4_object.Object_assign_weak(ref THIS.F_Setter_, C_Fun.NoneObj_C_Fun); 
                THIS.F_Wait_names_f.Clear();
                THIS.F_Waiting_.Clear();
                THIS.F_Lines_waiting.Clear();
                AL4_object.Object_assign_hard(ref THIS.F_Last_expr, C_Expr.NoneObj_C_Expr);
                AL4_object.Object_assign_weak(ref THIS.F_Last_fun_, C_Fun.NoneObj_C_Fun); 
                THIS.F_Operator_classes_.Clear();
                AL4_object.Object_assign_weak(ref THIS.F_Pop_method_, C_Fun.NoneObj_C_Fun); 
                THIS.F_Depends.Clear();
                AL4_object.Object_assign_hard(ref THIS.F_Trap_field, C_Var.NoneObj_C_Var);
                THIS.F_Nesting.Clear();
                THIS.F_Assignments_to_RESULT.Clear();
                THIS.F_all_final.Clear();
                THIS.F_all_id.Clear();
                AL4_object.Object_assign_hard(ref THIS.F_Last_arg, C_Expr.NoneObj_C_Expr);
                THIS.F_All_statements.Clear();
                THIS.F_replace_from.Clear();
                THIS.F_replace_to.Clear();
                THIS.F_count_replace.Clear();
                THIS.F_save_repl.Clear();
                AL4_object.Object_assign_hard(ref THIS.F_Last_destination, C_Expr.NoneObj_C_Expr);
                THIS.F_Classes_created_.Clear();
                THIS.F_functions_passed_to_.Clear();
                AL4_object.Object_assign_hard(ref THIS.F_removing_var, C_Var.NoneObj_C_Var);
                THIS.F_formal_p.Clear();
                THIS.F_actual_p.Clear();
                AL4_object.Object_assign_hard(ref THIS.F_actual_this, C_Expr.NoneObj_C_Expr);
                AL4_object.Object_assign_weak(ref THIS.F_inline_fun_, C_Fun.NoneObj_C_Fun); 
                AL4_object.Object_assign_hard(ref THIS.F_actual_result, C_Expr.NoneObj_C_Expr);
                AL4_object.Object_assign_hard(ref THIS.F_debug_Expr, C_Expr.NoneObj_C_Expr);
                // The base destructor runs last, after all of this class's fields have been
                // released.
                base.DESTRUCT();
            }
        }
    }
}
