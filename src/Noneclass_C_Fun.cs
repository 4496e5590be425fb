/*
 * Gives Methods_C_Fun a variant in which every overridden member does nothing. Members without a
 * result return at once, and members with a result return a fixed value: "", 0, 0.0, false, or the
 * hard_link of a NoneObj instance. The NoneObj instances come from C_Type, C_Compiler, C_Var,
 * C_Fun, C_Expr, C_For and C_Assign. No member here reads the constructor argument or any state,
 * so calls may come in any order and any number of times with the same outcome.
 */
using System;
using AL4;

namespace AL4_project 
{ 
    /// <summary>
    /// Each override ignores all of its parameters. A null reference, an empty array or an
    /// out-of-range number therefore gives the same result as any other argument.
    /// </summary>
    public class Noneclass_C_Fun : Methods_C_Fun
    {
        /// <summary>
        /// Hands obj_this to the Methods_C_Fun constructor and does nothing else. No member below
        /// uses it, so every result is the same whichever C_Fun was supplied.
        /// </summary>
        public Noneclass_C_Fun(C_Fun obj_this) : base(obj_this) {}

            /// <summary>
            /// Holds nothing to release, so erasing returns at once, and calling it twice has the
            /// same effect as calling it once.
            /// </summary>
            public override void Erase(){}

        /// <summary>
        /// The message is neither stored nor printed, so an error raised on this object leaves no
        /// trace.
        /// </summary>
        public override void M_err(String X_M) {}

        /// <summary>
        /// Warnings are dropped in the same way as errors in M_err.
        /// </summary>
        public override void M_warn(String X_M) {}

        /// <summary>
        /// Yields the empty string, so a name built by appending this result gains no characters.
        /// </summary>
        public override String M_Whole_name(){return "";}

        /// <summary>
        /// Returns 0 for any index: M_Hash_name(7) and M_Hash_name(-1) both give 0, so every name
        /// hashes to the same value here.
        /// </summary>
        public override int M_Hash_name(int X_Index){return 0;}

        /// <summary>
        /// Like M_Hash_name, gives 0 whatever X_Index is.
        /// </summary>
        public override int M_Hash_low(int X_Index){return 0;}

        /// <summary>
        /// Returns false, so this object is never reported as public.
        /// </summary>
        public override bool M_Is_public(){return false;}

        /// <summary>
        /// Answers with the C_Type none object instead of a real parameter type. M_Class returns
        /// the same reference.
        /// </summary>
        public override Ref_obj M_First_param_type(){return C_Type.NoneObj_C_Type.hard_link;}

        /// <summary>
        /// The new name is discarded; a later M_Whole_name still returns "".
        /// </summary>
        public override void M_Set_final_name(String X_New){}

        /// <summary>
        /// Returns the C_Compiler none object's hard_link in place of an owning compiler.
        /// </summary>
        public override Ref_obj M_Compiler(){return C_Compiler.NoneObj_C_Compiler.hard_link;}

        /// <summary>
        /// Reports no non-abstract ancestor by returning false.
        /// </summary>
        public override bool M_Has_non_abstract_ancestor(){return false;}

        /// <summary>
        /// Gives the C_Type none object, the same value as M_First_param_type.
        /// </summary>
        public override Ref_obj M_Class(){return C_Type.NoneObj_C_Type.hard_link;}

        /// <summary>
        /// Returns false for the first-parameter overload test.
        /// </summary>
        public override bool M_Overloaded_differ_by_first_param(){return false;}

        /// <summary>
        /// X_E is not kept, so M_Expr afterwards still returns the C_Expr none object.
        /// </summary>
        public override void M_Set_last_expr(Ref_obj X_E){}

        /// <summary>
        /// Ignores both the name and the case flag and returns the C_Var none object, as
        /// M_Find_local_var does. A caller telling found from missing has to compare against that
        /// object.
        /// </summary>
        public override Ref_obj M_Search_var(String X_Name,bool X_Case){return C_Var.NoneObj_C_Var.hard_link;}

        public override void M_Check_var_abandoned_deprecated(Ref_obj X_V){}

        public override void M_Warn_about_deprecated(){}

        /// <summary>
        /// Returns the C_Fun none object rather than some overloaded target.
        /// </summary>
        public override Ref_obj M_Overloaded_on_which_fun(){return C_Fun.NoneObj_C_Fun.hard_link;}

        /// <summary>
        /// Whatever operator byte and operands are passed, the lookup yields the C_Fun none object.
        /// </summary>
        public override Ref_obj M_Search_operator(byte X_Op,Ref_obj X_A,Ref_obj X_B)
            {return C_Fun.NoneObj_C_Fun.hard_link;}

        public override Ref_obj M_Find_local_var(String X_Name,bool X_Case){return C_Var.NoneObj_C_Var.hard_link;}

        /// <summary>
        /// Nothing is pushed; the result is the C_Fun none object.
        /// </summary>
        public override Ref_obj M_Push_method(){return C_Fun.NoneObj_C_Fun.hard_link;}

        /// <summary>
        /// Modifier handling has no effect.
        /// </summary>
        public override void M_Handle_modifier(){}
//---------------------------------------------------------------
        public override void M_Operators_modifier(){}

        public override void M_handle_list_of_dependances(){}

        /// <summary>
        /// X_F is ignored and no setter is set up.
        /// </summary>
        public override void M_setup_setter(String X_F){}
//---------------------------------------------------------------

       public override void M_check_restrictions_syntax(){}

       /// <summary>
       /// Returns false, so the AND of restrictions is never reported as holding.
       /// </summary>
       public override bool M_check_restrictions_AND(){return false;}

       public override void M_check_restriction_1(){}

       public override void M_check_contained_in_syntax(Ref_obj X_P,bool X_Flags){}

       public override void M_check_contained_in1(Ref_obj X_P,bool X_Flags){}

       public override void M_Check_actual_parameters_restrictions(ArrayObjHard X_E){}

       public override void M_conditional_restrict_param(ArrayObjHard X_E){}

       public override void M_restrict_param(ArrayObjHard X_E,bool X_A){}

       /// <summary>
       /// A single restriction is never reported as satisfied; the answer is false for any X_E.
       /// </summary>
       public override bool M_check_single_restriction(ArrayObjHard X_E){return false;}

       public override void M_error_param_not_const(String X_N,String X_OName,int X_Line_restr){}

       /// <summary>
       /// Returns false for any relation string, for example "&lt;" or "=", whatever the operands.
       /// </summary>
       public override bool M_check_relation(Ref_obj X_P,Ref_obj X_E,String X_Rel){return false;}

       /// <summary>
       /// X_Any makes no difference: membership in the list is always reported as false.
       /// </summary>
       public override bool M_check_single_IN_list(Ref_obj X_P,Ref_obj X_E,bool X_Any){return false;}

       /// <summary>
       /// The integer literal 0 becomes the double 0.0.
       /// </summary>
       public override double M_real_value(){return 0;}

       /// <summary>
       /// No names are added, so X_Set_names keeps whatever it held before the call.
       /// </summary>
       public override void M_collect_set_names(ArrayStr X_Set_names){}

       /// <summary>
       /// Range checks fail for every pair: M_check_int_range(1, 10) returns false, as does
       /// M_check_int_range(5, 5).
       /// </summary>
       public override bool M_check_int_range(int X_N1,int X_C){return false;}

       /// <summary>
       /// Gives the C_Var none object instead of a found constant.
       /// </summary>
       public override Ref_obj M_find_int_const(){return C_Var.NoneObj_C_Var.hard_link;}

       public override void M_list_of_values(String X_T,bool X_Flags){}
//---------------------------------------------------------------

       public override void M_waiting_byte(){}

       public override void M_waiting_int(){}
//---------------------------------------------------------------

       public override void M_Compile(){}
       
       /// <summary>
       /// The ambiguous-return check does nothing with the block or the two flags.
       /// </summary>
       public override void M_check_ambiguous_ret(bool X_Is_case,ArrayObjHard X_B,bool X_Ending){}

       /// <summary>
       /// Returns false for any statement array, so no base-method call is ever found.
       /// </summary>
       public override bool M_calls_base_method(ArrayObjHard X_St){return false;}

       /// <summary>
       /// The native compile step has no effect.
       /// </summary>
       public override void M_compile_native_function(){}

       public override void M_Interprete_native_code(Ref_obj X_Ccomp){}
       
       /// <summary>
       /// M_compile_function leaves everything as it was.
       /// </summary>
       public override void M_compile_function(){}

       public override void M_unique_final_names(){}
//---------------------------------------------------------------
       public override String M_var_final_name(ArrayStr X_Names){return "";}

       /// <summary>
       /// Performs no check on assignments to RESULT.
       /// </summary>
       public override void M_check_all_assignments_to_RESULT_are_last(){}

       /// <summary>
       /// Returns the byte 0 for any block and assignment.
       /// </summary>
       public override byte M_is_last_assign_to_RESULT(ArrayObjHard X_B,Ref_obj X_A){return 0;}

       public override bool M_block_contains_assignments_to_RESULT(ArrayObjHard X_B){return false;}

       /// <summary>
       /// X_Block is not modified, so compiling a block here produces nothing.
       /// </summary>
       public override void M_compile_block(ArrayObjHard X_Block){}

       /// <summary>
       /// Returns the C_Assign none object in place of a compiled comment statement.
       /// </summary>
       public override Ref_obj M_compile_comment(){return C_Assign.NoneObj_C_Assign.hard_link;}


       /// <summary>
       /// Returns false for any counts; X_Block is left unchanged.
       /// </summary>
       public override bool M_compile_single_statement(ArrayObjHard X_Block,int X_N_simple,
                                      int X_N_block){return false;}

       public override void M_block_statement(int X_Pos){}

       public override void M_check_assertions(ArrayObjHard X_Block){}

       public override void M_compile_return(ArrayObjHard X_Block){}

       public override void M_check_amount_simple(int X_N){}

       public override void M_check_amount_block(int X_N){}

       /// <summary>
       /// Gives the C_Expr none object.
       /// </summary>
       public override Ref_obj M_Expr(){return C_Expr.NoneObj_C_Expr.hard_link;}

       public override void M_compile_for_infinite(ArrayObjHard X_Block){}

       /// <summary>
       /// A loop is never reported as ranging; the result is false for any X_V.
       /// </summary>
       public override bool M_loop_by_range(Ref_obj X_V){return false;}

       public override void M_compile_for(ArrayObjHard X_Block){}

       public override bool M_make_empty_last_square_brackets(){return false;}

       public override void M_check_type_imported(Ref_obj X_T,String X_St){}

       public override void M_compile_break(ArrayObjHard X_Block){}

       public override void M_compile_continue(ArrayObjHard X_Block){}

       /// <summary>
       /// Returns the C_For none object for every kind byte X_W and start index X_From.
       /// </summary>
       public override Ref_obj M_handle_break_cont(byte X_W,int X_From){return C_For.NoneObj_C_For.hard_link;}
//---------------------------------------------------------------
       public override void M_compile_case(ArrayObjHard X_Block){}

       public override void M_compile_case_overload(ArrayObjHard X_Block){}

       /// <summary>
       /// Scanning yields the empty signature "".
       /// </summary>
       public override String M_scan_signature(){return "";}

       /// <summary>
       /// Returns "" for any X_OF, so two signatures obtained here always compare equal.
       /// </summary>
       public override String M_get_signature(Ref_obj X_OF){return "";}

       public override void M_compile_cases(Ref_obj X_S,ArrayObjHard X_Block){}

       /// <summary>
       /// Reports 0 values collected and adds nothing to X_All_ranges.
       /// </summary>
       public override int M_collect_values(Ref_obj X_T,Ref_obj X_C,ArrayObjHard X_All_ranges){return 0;}

       public override void M_scan_list_const(Ref_obj X_C,Ref_obj X_T,ArrayObjHard X_A){}

       /// <summary>
       /// Returns the C_Var none object for any type X_T.
       /// </summary>
       public override Ref_obj M_scan_constant(Ref_obj X_T) {return C_Var.NoneObj_C_Var.hard_link;}
       

       /// <summary>
       /// Never reports a duplicate case; every pair of values gives false.
       /// </summary>
       public override bool M_check_duplicated_case(Ref_obj X_V1,Ref_obj X_V2,ArrayObjHard X_A)
                                                         {return false;}
//---------------------------------------------------------------

       public override void M_compile_debug(ArrayObjHard X_Block,bool X_Active){}

       public override void M_compile_push(ArrayObjHard X_Block){}

       public override void M_compile_like(ArrayObjHard X_Block){}

       public override void M_scan_replacements(){}

       /// <summary>
       /// Applies no replacements, whatever the starting line.
       /// </summary>
       public override void M_do_replacements(int X_from_line){}

       /// <summary>
       /// Yields "" for any input; "abc def" also gives "".
       /// </summary>
       public override String M_get_first_id(String X_S){return "";}

       /// <summary>
       /// Nothing was replaced, so nothing is restored.
       /// </summary>
       public override void M_restore_replacements(int X_from_line){}
//---------------------------------------------------------------

       public override void M_compile_revert(ArrayObjHard X_Block){}

       /// <summary>
       /// Returns false and leaves X_Dest unchanged for any label.
       /// </summary>
       public override bool M_find_revert_block(ArrayObjHard X_Source,
                         String X_Label,ArrayObjHard X_Dest){return false;}

       public override void M_revert_block(ArrayObjHard X_Source,int X_From,ArrayObjHard X_Dest){}

       public override void M_revert_operands(Ref_obj X_R,Ref_obj X_S,Ref_obj X_D){}

       /// <summary>
       /// Returns the C_Fun none object, not X_F.
       /// </summary>
       public override Ref_obj M_reuse_method(Ref_obj X_F){return C_Fun.NoneObj_C_Fun.hard_link;}

       public override void M_check_destination_was_simple(Ref_obj X_D){}

       /// <summary>
       /// Hands back the C_Expr none object rather than X_E or a remapped copy.
       /// </summary>
       public override Ref_obj M_remap_local_var(Ref_obj X_E){return C_Expr.NoneObj_C_Expr.hard_link;}
//---------------------------------------------------------------

       public override bool M_compile_declaration(ArrayObjHard X_Block){return false;}

       public override void M_make_assign_none(Ref_obj X_D,ArrayObjHard X_Block){}

       public override void M_make_assign_new(Ref_obj X_D,ArrayObjHard X_Block){}

       /// <summary>
       /// Creates no variable; the result is the C_Expr none object for any X_T.
       /// </summary>
       public override Ref_obj M_new_var(Ref_obj X_T){return C_Expr.NoneObj_C_Expr.hard_link;}

       public override void M_check_reusing_field_name(String X_N){}
//---------------------------------------------------------------

       public override Ref_obj M_Last_dest(){return C_Expr.NoneObj_C_Expr.hard_link;}

       /// <summary>
       /// Both the value and X_Fix are ignored, so M_Last_dest still returns the C_Expr none
       /// object.
       /// </summary>
       public override void M_Set_last_dest(Ref_obj X_Value,bool X_Fix){}

       public override void M_compile_simple(ArrayObjHard X_Block){}

       public override void M_check_destination_var(Ref_obj X_left){}

       /// <summary>
       /// The last identifier is the empty string.
       /// </summary>
       public override String M_last_ident(){return "";}

       public override Ref_obj M_call_base_method(){return C_Expr.NoneObj_C_Expr.hard_link;}

       /// <summary>
       /// Gives "" as error details for any X_Id.
       /// </summary>
       public override String M_error_details_unknown(String X_Id){return "";}

       public override void M_Compile_assign(Ref_obj X_Left,ArrayObjHard X_Block){}

       public override void M_call_setter_of_dot(Ref_obj X_Left,ArrayObjHard X_Block){}

       /// <summary>
       /// Returns false, so no variable is reported as read-only.
       /// </summary>
       public override bool M_is_read_only(Ref_obj X_V){return false;}

       /// <summary>
       /// Returns false for any X_L.
       /// </summary>
       public override bool M_is_local_var_only(Ref_obj X_L){return false;}

       public override void M_compile_owner(Ref_obj X_E,Ref_obj X_Parse){}

       public override void M_compile_append(Ref_obj X_Left,ArrayObjHard X_Block){}

       /// <summary>
       /// Extracts nothing at any level and leaves X_Block unchanged.
       /// </summary>
       public override void M_extract_new_operations(Ref_obj X_E,ArrayObjHard X_Block,int X_Level){}

       public override void M_disallow_new_operations(Ref_obj X_E){}
//---------------------------------------------------------------
       public override void M_Call_method_write(Ref_obj X_M){}

       public override void M_Call_method_wait(Ref_obj X_M){}

       public override void M_right_side_is_new_object(Ref_obj X_Left,Ref_obj X_R,int X_Pos_r){}

       /// <summary>
       /// Returns the C_Fun none object for any X_W.
       /// </summary>
       public override Ref_obj M_search_write(Ref_obj X_W){return C_Fun.NoneObj_C_Fun.hard_link;}

       public override void M_Calls_fun(Ref_obj X_F){}
//---------------------------------------------------------------

       public override Ref_obj M_binary(Ref_obj X_L,byte X_B,Ref_obj X_R){return C_Expr.NoneObj_C_Expr.hard_link;}
//---------------------------------------------------------------

       public override void M_Assign_check_compat(Ref_obj X_L,
                        Ref_obj X_Right){}

       /// <summary>
       /// The compatibility check for appending with X_Op raises no error.
       /// </summary>
       public override void M_Append_check_compat(Ref_obj X_L,
                        Ref_obj X_R,String X_Op){}

       /// <summary>
       /// Compatibility is reported as false for every pair of operands.
       /// </summary>
       public override bool M_Check_compat(Ref_obj X_L,Ref_obj X_R){return false;}

       /// <summary>
       /// Returns false, as M_Check_compat does.
       /// </summary>
       public override bool M_Check_types_compat(Ref_obj X_L,Ref_obj X_R){return false;}

       /// <summary>
       /// Variables are never reported as compatible.
       /// </summary>
       public override bool M_Variables_compat(Ref_obj X_L,Ref_obj X_R){return false;}
//---------------------------------------------------------------

       public override void M_compile_output(ArrayObjHard X_Block,bool X_Skip_f){}

       public override void M_compile_input(ArrayObjHard X_Block){}

       public override void M_array_can_not_be_input(Ref_obj X_Dest){}
//---------------------------------------------------------------

       public override void M_compile_stop(ArrayObjHard X_Block){}
//---------------------------------------------------------------

       public override String M_Scan_string_const(int X_Where){return "";}
//---------------------------------------------------------------

       public override void M_compile_assert(ArrayObjHard X_Block){}
//---------------------------------------------------------------

       public override bool M_Check_recursive(){return false;}

       /// <summary>
       /// Returns false, so no call to a recursive member is reported.
       /// </summary>
       public override bool M_Calling_any_recursive_fun(){return false;}

       /// <summary>
       /// Gives false for overrides calling recursive members.
       /// </summary>
       public override bool M_Overrides_any_calling_recursive_fun(){return false;}

       /// <summary>
       /// Never reports a call reaching stop; the result is false.
       /// </summary>
       public override bool M_Calling_any_having_stop(){return false;}

       /// <summary>
       /// Returns 0 and records nothing for X_F.
       /// </summary>
       public override int M_add_calling(Ref_obj X_F){return 0;}
//---------------------------------------------------------------
       public override void M_Check_weak_arrays_passing(){}

       /// <summary>
       /// Returns false for any X_F and position X_P.
       /// </summary>
       public override bool M_can_be_used_to_add_objects(Ref_obj X_F,int X_P){return false;}
//---------------------------------------------------------------
       public override bool M_should_optimize(String X_Flag){return false;}
//---------------------------------------------------------------
       public override void M_Optimize_now(ArrayObjHard X_B,int X_Level_op){}
//---------------------------------------------------------------
       public override void M_optimize_sequential_case(Ref_obj X_Cas,ArrayObjHard X_B,
                                                         int X_Index){}
//---------------------------------------------------------------
       public override void M_log_op(Ref_obj X_St,String X_Text){}

       public override void M_log_expr(Ref_obj X_E,String X_Text){}

       public override void M_log_var(Ref_obj X_V,String X_Text){}

       public override void M_when_copy_expr_failed(String X_Reason){}
//---------------------------------------------------------------
       public override bool M_for_remove_header_for_once_executing(ArrayObjHard X_B,int X_Index){return false;}
       
       /// <summary>
       /// Returns false: nothing was removed.
       /// </summary>
       public override bool M_remove_unused_vars(){return false;}

       public override void M_walk_statements_removing_dest(ArrayObjHard X_B){}

       public override void M_replace_calls_to_functions(ArrayObjHard X_B){}

       public override void M_replace_in_expr(Ref_obj X_E){}

       /// <summary>
       /// Gives the C_Expr none object, not any constant.
       /// </summary>
       public override Ref_obj M_returning_const(){return C_Expr.NoneObj_C_Expr.hard_link;}

       public override bool M_Calling_natives(){return false;}

       /// <summary>
       /// Returns the C_Expr none object, the same as M_returning_const.
       /// </summary>
       public override Ref_obj M_returning_single(){return C_Expr.NoneObj_C_Expr.hard_link;}
//---------------------------------------------------------------
       public override bool M_replace_call_fun_with_its_body(Ref_obj X_E,
                              Ref_obj X_Body_of,Ref_obj X_Calling){return false;}

       /// <summary>
       /// Returns the C_Expr none object rather than a copy of X_Source.
       /// </summary>
       public override Ref_obj M_copy_expr(Ref_obj X_Source){return C_Expr.NoneObj_C_Expr.hard_link;}
//---------------------------------------------------------------
       public override bool M_replace_call_fun_with_its_body2(ArrayObjHard X_B,
                                                    int X_Line){return false;}

       /// <summary>
       /// Returns false and copies no statements into X_Dest.
       /// </summary>
       public override bool M_obtain_inlined_function_statements(ArrayObjHard X_Dest,
                            ArrayObjHard X_Source,int X_Line){return false;}

       public override void M_copy_before_assign_statements(Ref_obj X_Dest,
                                                    Ref_obj X_Source){}
//---------------------------------------------------------------

       public override bool M_all_called_functions_in_import(ArrayObjHard X_B){return false;}

       public override bool M_all_expr_in_import(Ref_obj X_E){return false;}

       /// <summary>
       /// Returns false, so this object is reported as having no side effects.
       /// </summary>
       public override bool M_Has_side_effects(){return false;}

    }//Noneclass_C_Fun
}//package
