/*
 * Deep-copies an expression tree into the function held by THIS. While copying, it puts actual
 * arguments in place of formal parameters and an actual receiver in place of the THIS variable.
 * Each node becomes a new C_Expr owned by THIS: functions, types and variables are shared, while
 * array, argument, item, receiver and assignment sub-trees are copied by recursive calls. State
 * shared across the recursion lives on THIS: F_level_copy for nesting depth, F_final_replace_var
 * to suspend substitution, and F_failed_copy_expr, which marks an unusable copy without stopping
 * it. The compiler reached through F_Parse supplies a running replace-index counter and the
 * current function's call list.
 */
using System;
using System.Linq;
using AL4;
using AL4_project;

namespace AL4_project
{
    public partial class Methods_C_Fun : Methods_AL4_object
    {
        /// <summary>
        /// Returns a new expression, or the C_Expr none object when the source is none, is a
        /// refused constant, or hits memory or recursion exhaustion at the outermost level.
        /// </summary>
        public virtual Ref_obj /*C_Expr*/ M_copy_expr(Ref_obj /*Expr*/ X_Source)
        {
            // The guard runs before the increment and outside the try, so a throw here skips the
            // decrement in the finally block and leaves the counter balanced.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) { throw new TooDeepRecursionException(); }
            AL4_system.Recursion_counter++;

            // Every handle starts at a none object, so the finally block can release all of them
            // on any exit path, including the early returns.
            Ref_obj /*C_Expr*/ R_Expr = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj /*C_Expr*/ V_destination = C_Expr.NoneObj_C_Expr.hard_link; 
            Ref_obj /*C_Expr*/ V_el = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj /*C_Fun*/ V_cfun = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj /*C_Statement*/ V_st = C_Statement.NoneObj_C_Statement.hard_link;
            Ref_obj /*C_Assign*/ V_ass = C_Assign.NoneObj_C_Assign.hard_link;
            int V_index = 0;
            bool V_R = false;

            try
            {
                // A none source gives a none result, which is why the unguarded recursive copy of
                // F_This_ further down is harmless.
                if (AL4_system.Is_none(X_Source)) { return R_Expr; }

                // Operation 11 on a variable whose type has kind 5 is copied only when its
                // constant value is exactly "NONE"; any other constant sets the reason text and
                // the failure flag and returns none.
                if (((C_Expr)X_Source.Obj).F_Operation == 11 && ((C_Type)((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 5 && !"NONE".Equals(((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_Constant_value))
                {//zamiana NONE na inny obiekt
                    ((C_Fun)THIS.hard_link.Obj.write).F_reason_cannot = "Can not copy not a NONE object constant";
                    ((C_Fun)THIS.hard_link.Obj.write).F_failed_copy_expr = true;
                    return R_Expr;
                }
                // The switch has only a default branch, so every operation takes the same copy
                // path and differs only through the checks inside it.
                switch (((C_Expr)X_Source.Obj).F_Operation)
                {
                    default:
                        {
                            // The old level is saved and restored in the finally block, so each
                            // nested call sees its parent's level plus one; for example the top
                            // call moves 0 to 1 and its children 1 to 2.
                            int V_lev = ((C_Fun)THIS.hard_link.Obj).F_level_copy;
                            try
                            {
                                ((C_Fun)THIS.hard_link.Obj.write).F_level_copy = ((C_Fun)THIS.hard_link.Obj).F_level_copy + 1;    //for copy_var to create unique local replacing var
                                // The copy is owned by THIS, which lets the later weak links from
                                // it to copied sub-expressions stand.
                                AL4_object.Object_assign_hard(ref V_destination, C_Expr.New().Owned_by(THIS.hard_link).Obj);
                                ((C_Expr)V_destination.Obj.write).F_Operation = ((C_Expr)X_Source.Obj).F_Operation;
                                ((C_Expr)V_destination.Obj.write).F_Sign = ((C_Expr)X_Source.Obj).F_Sign;
                                // The called function and the type object are shared by weak link,
                                // not copied.
                                AL4_object.Object_assign_weak(ref ((C_Expr)V_destination.Obj.write).F_Fun_, ((C_Expr)X_Source.Obj).F_Fun_.Obj);
                                AL4_object.Object_assign_weak(ref ((C_Expr)V_destination.Obj.write).F_Type_obj_, ((C_Expr)X_Source.Obj).F_Type_obj_.Obj);
                                // The variable is shared by hard link; it is the same C_Var object
                                // as in the source.
                                AL4_object.Object_assign_hard(ref ((C_Expr)V_destination.Obj.write).F_Var_arg, ((C_Expr)X_Source.Obj).F_Var_arg.Obj);

                                ((C_Expr)V_destination.Obj.write).F_Pass_by_ref = ((C_Expr)X_Source.Obj).F_Pass_by_ref;

                                // A variable marked as replaced is swapped for its replacement
                                // once; the replacement's own flag is not followed further.
                                if (((C_Var)((C_Expr)V_destination.Obj).F_Var_arg.Obj).F_Replaced)
                                {
                                    AL4_object.Object_assign_hard(ref ((C_Expr)V_destination.Obj.write).F_Var_arg, ((C_Var)((C_Expr)V_destination.Obj).F_Var_arg.Obj).F_Replace_to_.Obj);
                                }

                                // Only the outermost copy gets a suffix. With a compiler total of
                                // 3 it appends iCopy, the text of 3 and an underscore, then raises
                                // the total to 4, so each top-level copy gets a distinct index.
                                if (((C_Fun)THIS.hard_link.Obj).F_level_copy == 1)
                                {//only for 1-st level, for local replace
                                    ((C_Expr)V_destination.Obj.write).F_Replace_index += "iCopy" + AL4_system.Str(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Total_replace_index) + "_";
                                    ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Total_replace_index = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Total_replace_index + 1;
                                }

                                // From here R_Expr and V_destination name the same object, so the
                                // rewrite to operation 7 below edits the destination itself unless
                                // a substituted argument has replaced R_Expr first.
                                AL4_object.Object_assign_hard(ref R_Expr, V_destination.Obj);

                                // A pending before-assign list marks the copy as failed, but
                                // copying goes on and a complete tree is still returned; the flag
                                // is the only signal.
                                if (((C_Expr)X_Source.Obj).F_Before_assign_.Count > 0) 
                                {
                                    // This check ignores the flag, while checks 2 to 4 below run
                                    // only when no failure is set yet, so at most one of their
                                    // messages is reported per failure.
                                    THIS.Do.M_when_copy_expr_failed("1 - before assign required");
                                    ((C_Fun)THIS.hard_link.Obj.write).F_failed_copy_expr = true;
                                }

                                if (!AL4_system.Is_none(((C_Expr)X_Source.Obj).F_Array_))
                                {
                                    AL4_object.Object_assign_weak(ref ((C_Expr)V_destination.Obj.write).F_Array_, THIS.Do.M_copy_expr(((C_Expr)X_Source.Obj).F_Array_).Obj);
                                }
                                ((C_Expr)V_destination.Obj.write).F_Localize_n = ((C_Expr)X_Source.Obj).F_Localize_n;
                                ((C_Expr)V_destination.Obj.write).F_Localize_i = ((C_Expr)X_Source.Obj).F_Localize_i;

                                if (!AL4_system.Is_none(((C_Expr)X_Source.Obj).F_Arg1_))
                                {
                                    AL4_object.Object_assign_weak(ref ((C_Expr)V_destination.Obj.write).F_Arg1_, THIS.Do.M_copy_expr(((C_Expr)X_Source.Obj).F_Arg1_).Obj);
                                }
                                if (!AL4_system.Is_none(((C_Expr)X_Source.Obj).F_Arg2_))
                                {
                                    AL4_object.Object_assign_weak(ref ((C_Expr)V_destination.Obj.write).F_Arg2_, THIS.Do.M_copy_expr(((C_Expr)X_Source.Obj).F_Arg2_).Obj);
                                }
                                if (!AL4_system.Is_none(((C_Expr)X_Source.Obj).F_Arg3_))
                                {
                                    AL4_object.Object_assign_weak(ref ((C_Expr)V_destination.Obj.write).F_Arg3_, THIS.Do.M_copy_expr(((C_Expr)X_Source.Obj).F_Arg3_).Obj);
                                }
                                // The activity counter is shared and global; when it drops below
                                // zero, check_long_operation is called for each item copied.
                                for (int CNT = ((C_Expr)X_Source.Obj).F_Items_.Count, CNTi = 0; CNTi < CNT; CNTi++)
                                {
                                    AL4_object.Object_assign_hard(ref V_el, ((C_Expr)X_Source.Obj).F_Items_.get_obj(CNTi).Obj);
                                    if (--AL4_system.global_activity_counter < 0) { AL4_system.check_long_operation(); }
                                    ((C_Expr)V_destination.Obj.write).F_Items_.Add(THIS.Do.M_copy_expr(V_el));
                                }
                                AL4_object.Object_assign_weak(ref ((C_Expr)V_destination.Obj.write).F_This_, THIS.Do.M_copy_expr(((C_Expr)X_Source.Obj).F_This_).Obj);

                                // Check 2: a source type of kind 5 must be the current class or
                                // listed in that class's imports.
                                if (!((C_Fun)THIS.hard_link.Obj).F_failed_copy_expr && !AL4_system.Is_none(((C_Expr)X_Source.Obj).F_Type_obj_) && ((C_Type)((C_Expr)X_Source.Obj).F_Type_obj_.Obj).F_Kind == 5
                                    && ((C_Expr)X_Source.Obj).F_Type_obj_.Obj != THIS.Do.M_Class().Obj && !((C_Type)THIS.Do.M_Class().Obj).F_Import_.Contains(((C_Expr)X_Source.Obj).F_Type_obj_)
                                   )
                                {
                                    THIS.Do.M_when_copy_expr_failed("2 - class unavailable: " + ((C_Type)((C_Expr)X_Source.Obj).F_Type_obj_.Obj).Do.M_Whole_name());
                                    ((C_Fun)THIS.hard_link.Obj.write).F_failed_copy_expr = true;
                                }
                                // Check 3: a call (operation 2) to a non-system function belonging
                                // to a class must target the current class or an imported one;
                                // functions with no class are exempt.
                                if (!((C_Fun)THIS.hard_link.Obj).F_failed_copy_expr && ((C_Expr)X_Source.Obj).F_Operation == 2 && !((C_Fun)((C_Expr)X_Source.Obj).F_Fun_.Obj).F_Is_system
                                    && !AL4_system.Is_none(((C_Fun)((C_Expr)X_Source.Obj).F_Fun_.Obj).Do.M_Class())
                                    && ((C_Fun)((C_Expr)X_Source.Obj).F_Fun_.Obj).Do.M_Class().Obj != THIS.Do.M_Class().Obj
                                    && !((C_Type)THIS.Do.M_Class().Obj).F_Import_.Contains(((C_Fun)((C_Expr)X_Source.Obj).F_Fun_.Obj).Do.M_Class())
                                   )
                                {
                                    THIS.Do.M_when_copy_expr_failed("3 - function class is not in import");
                                    ((C_Fun)THIS.hard_link.Obj.write).F_failed_copy_expr = true;
                                }
                                // Check 4: a variable whose type has kind 5 must be typed by the
                                // current class, by the compiler's TYPE_OBJ, or by an import.
                                if (!((C_Fun)THIS.hard_link.Obj).F_failed_copy_expr && !AL4_system.Is_none(((C_Expr)X_Source.Obj).F_Var_arg) && ((C_Type)((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 5
                                    && ((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_Type_.Obj != THIS.Do.M_Class().Obj
                                    && ((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_Type_.Obj != ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_OBJ.Obj //may to library functions
                                    && !((C_Type)THIS.Do.M_Class().Obj).F_Import_.Contains(((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_Type_)
                                   )
                                {
                                    THIS.Do.M_when_copy_expr_failed("4 - variable class is not in import: " + ((C_Type)((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_Type_.Obj).Do.M_Whole_name() + " " + ((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).Do.M_Whole_name()
                                        + ", in function " + THIS.Do.M_Whole_name());
                                    ((C_Fun)THIS.hard_link.Obj.write).F_failed_copy_expr = true;
                                }

                                if (((C_Expr)X_Source.Obj).F_Operation == 2)
                                {
                                    // The callee is recorded on the compiler's current function,
                                    // not necessarily on THIS, and only once thanks to the
                                    // Contains test.
                                    AL4_object.Object_assign_hard(ref V_cfun, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj);
                                    if (!((C_Fun)V_cfun.Obj).F_Call_functions_.Contains(((C_Expr)X_Source.Obj).F_Fun_))
                                        ((C_Fun)V_cfun.Obj.write).F_Call_functions_.Add(((C_Expr)X_Source.Obj).F_Fun_);

                                    // A receiver that is a plain reference (operation 5) to the
                                    // compiler's THIS variable is pointed at the actual receiver
                                    // itself, replacing the copy made above instead of copying it
                                    // again.
                                    if (!AL4_system.Is_none(((C_Expr)X_Source.Obj).F_This_) && ((C_Expr)((C_Expr)X_Source.Obj).F_This_.Obj).F_Operation == 5
                                        && !AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_actual_this)
                                        && ((C_Expr)((C_Expr)X_Source.Obj).F_This_.Obj).F_Var_arg.Obj == ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_THIS_var.Obj
                                        )
                                    {
                                        AL4_object.Object_assign_weak(ref ((C_Expr)V_destination.Obj.write).F_This_, ((C_Fun)THIS.hard_link.Obj).F_actual_this.Obj);
                                    }
                                }
                                // Each attached assignment is rebuilt as a new C_Assign that THIS
                                // keeps in F_Keep_statements and the copy lists as its own.
                                for (int CNT = ((C_Expr)X_Source.Obj).F_Assignments_.Count, CNTi = 0; CNTi < CNT; CNTi++)
                                {
                                    AL4_object.Object_assign_hard(ref V_st, ((C_Expr)X_Source.Obj).F_Assignments_.get_obj(CNTi).Obj);
                                    if (--AL4_system.global_activity_counter < 0) { AL4_system.check_long_operation(); }
                                    // A statement that is not a C_Assign is reported through the
                                    // parser's M_Err and the loop continues.
                                    if (AL4_system.Is_none(AL4_system.As_obj(V_st, C_Assign.NoneObj_C_Assign.hard_link)))
                                    {
                                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[335 + C_Fun.First_localize_item]);//Error in copying function
                                    }
                                    AL4_object.Object_assign_hard(ref V_ass, C_Assign.New().Obj);
                                    ((C_Assign)V_ass.Obj.write).F_Line = -1; //-1 -> not ignored
                                    AL4_object.Object_assign_weak(ref ((C_Assign)V_ass.Obj.write).F_Function_, THIS.hard_link.Obj);
                                    ((C_Assign)V_ass.Obj.write).F_Level = ((C_Statement)V_st.Obj).F_Level;
                                    ((C_Assign)V_ass.Obj.write).F_Work = ((C_Statement)V_st.Obj).F_Work;
                                    ((C_Statement)V_ass.Obj).Do.CONSTRUCT();
                                    ((C_Fun)THIS.hard_link.Obj).F_Keep_statements.Add(V_ass);
                                    ((C_Expr)V_destination.Obj.write).F_Assignments_.Add(V_ass);
                                    // Destination and source are copied after the new assignment
                                    // is registered with THIS and the copy, each through a full
                                    // recursive call.
                                    AL4_object.Object_assign_hard(ref ((C_Assign)V_ass.Obj.write).F_Dest, THIS.Do.M_copy_expr(((C_Assign)AL4_system.As_obj(V_st,C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest).Obj);
                                    AL4_object.Object_assign_hard(ref ((C_Assign)V_ass.Obj.write).F_Source, THIS.Do.M_copy_expr(((C_Assign)AL4_system.As_obj(V_st,C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source).Obj);
                                }
                                // Formal parameter substitution applies only to variable
                                // references (operation 5) and not while an actual argument is
                                // itself being copied.
                                if (((C_Expr)X_Source.Obj).F_Operation == 5 && !((C_Fun)THIS.hard_link.Obj).F_final_replace_var)
                                {
                                    // IndexOf gives -1 when the variable is not a formal
                                    // parameter, which skips substitution; the actual at the same
                                    // index must also not be none.
                                    V_index = ((C_Fun)THIS.hard_link.Obj).F_formal_p.IndexOf(((C_Expr)X_Source.Obj).F_Var_arg);
                                    if (V_index >= 0 && !AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_actual_p.get_obj(V_index)))
                                    {
                                        /*zamiana formal parameter na actual*/
                                        bool V_final_replace_var = ((C_Fun)THIS.hard_link.Obj).F_final_replace_var;
                                        // The flag is set around the argument copy so variables
                                        // inside the actual argument are not mapped through the
                                        // formal list again; finally restores it even if the copy
                                        // throws.
                                        try
                                        {
                                            ((C_Fun)THIS.hard_link.Obj.write).F_final_replace_var = true;
                                            // R_Expr now points at the copied argument instead of
                                            // the copy built above, and V_R records that the
                                            // substitution happened.
                                            AL4_object.Object_assign_hard(ref R_Expr, THIS.Do.M_copy_expr(((C_Fun)THIS.hard_link.Obj).F_actual_p.get_obj(V_index)).Obj);
                                            V_R = true;
                                        }
                                        finally
                                        {
                                            ((C_Fun)THIS.hard_link.Obj.write).F_final_replace_var = V_final_replace_var;
                                        }
                                    }
                                    // Without substitution, a variable declared in a type
                                    // (F_In_type_) becomes operation 7 on the actual receiver when
                                    // one is set, with the receiver copy's type object set to that
                                    // declaring type.
                                    if (!V_R
                                        && !AL4_system.Is_none(((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_In_type_)
                                        && !AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_actual_this)
                                       )
                                    {
                                        ((C_Expr)R_Expr.Obj.write).F_Operation = 7;
                                        AL4_object.Object_assign_hard(ref ((C_Expr)R_Expr.Obj.write).F_Var_arg, ((C_Expr)X_Source.Obj).F_Var_arg.Obj);
                                        AL4_object.Object_assign_weak(ref ((C_Expr)R_Expr.Obj.write).F_Arg1_, THIS.Do.M_copy_expr(((C_Fun)THIS.hard_link.Obj).F_actual_this).Obj);
                                        AL4_object.Object_assign_weak(ref ((C_Expr)((C_Expr)R_Expr.Obj).F_Arg1_.Obj.write).F_Type_obj_, ((C_Var)((C_Expr)X_Source.Obj).F_Var_arg.Obj).F_In_type_.Obj);
                                    }
                                }
                            }
                            finally
                            {
                                ((C_Fun)THIS.hard_link.Obj.write).F_level_copy = V_lev;
                            }
                            return R_Expr;
                        }
                }
            }
            catch (OutOfMemoryException E)
            {
                // While the counter still counts this call and its callers, a nested call rethrows
                // so the outermost call alone reports and returns none.
                AL4_system.Any_exception(E); if (AL4_system.Recursion_counter > 1) { throw; } return C_Expr.NoneObj_C_Expr.hard_link;
            }
            catch (TooDeepRecursionException E)
            {
                AL4_system.Any_exception(E); if (AL4_system.Recursion_counter > 1) { throw; } return C_Expr.NoneObj_C_Expr.hard_link;
            }
            finally
            {
                // R_Expr is not released here, unlike the other handles, because it is the
                // returned value.
                AL4_system.Recursion_counter--;
                V_destination.Ref_dec_hard(); V_el.Ref_dec_hard(); V_cfun.Ref_dec_hard(); V_st.Ref_dec_hard(); V_ass.Ref_dec_hard();
            }
        }//~C_Expr M_copy_expr(Expr X_Source)
    }
}
