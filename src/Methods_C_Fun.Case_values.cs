/*
 * Builds the parsed form of a case statement and computes a type signature for the current
 * function. M_compile_cases reads the items after the case header one at a time and appends a
 * C_Case child to the statement for each one, with its body statements. For each valued item it
 * calls M_collect_values, which reads constants through M_scan_constant and M_scan_list_const and
 * checks every value against the ranges gathered so far. All of these share the parser held by the
 * current function and its F_position_case field, which points error messages at the start of the
 * item.
 */
using AL4;
using System;
namespace AL4_project
{
    public partial class Methods_C_Fun : Methods_AL4_object
    {
        /// <summary>
        /// Joins a type tag for each parameter of this function, skipping those that
        /// C_Fun.M_the_same_type_parameter reports as matching X_OF at the same index. For example,
        /// two unmatched parameters of kinds 1 and 3 give "/INT/STR", which becomes "INT/STR" once
        /// the leading slash is dropped.
        /// </summary>
        public virtual string M_get_signature(Ref_obj X_OF)
        {
            // Each appended tag starts with "/", so the finished string always has one extra
            // leading separator.
            string Result = "";
            // Holds one parameter at a time with a counted reference, released in the finally
            // block.
            Ref_obj v_parameter = C_Var.NoneObj_C_Var.hard_link;
            try
            {
                for (int v_tot = ((C_Fun)THIS.hard_link.Obj).F_Param.Count, v_i = 0; v_i < v_tot; ++v_i)
                {
                    AL4.AL4_object.Object_assign_hard(ref v_parameter, ((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(v_i).Obj);
                    // Work counter shared by every loop in this code: each pass decrements it, and
                    // once it goes negative check_long_operation is called.
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); }
                    if (!C_Fun.M_the_same_type_parameter(X_OF, v_i))
                        switch (((C_Type)((C_Var)v_parameter.Obj).F_Type_.Obj).F_Kind)
                        {
                            // Kinds that are not listed in this switch add no tag at all.
                            case 0:
                                {
                                    Result = Result + "/BOOL";
                                    break;
                                }

                            case 6:
                                {
                                    Result = Result + "/BYTE";
                                    break;
                                }

                            case 1:
                                {
                                    Result = Result + "/INT";
                                    break;
                                }

                            case 2:
                                {
                                    Result = Result + "/REAL";
                                    break;
                                }

                            case 3:
                                {
                                    Result = Result + "/STR";
                                    break;
                                }

                            // These three kinds have no fixed tag, so the first entry of the
                            // type's F_Names is used instead.
                            case 4:
                            case 5:
                            case 7:
                                {
                                    Result = Result + "/" + ((C_Type)((C_Var)v_parameter.Obj).F_Type_.Obj).F_Names.get_str(0);
                                    break;
                                }
                        }
                }

                // Removes the first character, which is the leading "/" of the first tag.
                Result = AL4.AL4_system.Substring(Result, 1, Result.Length - 1);
                // If no tag was appended, Result is still empty when it reaches the Substring
                // call.
                return Result;
            }
            catch (System.OutOfMemoryException E)
            { AL4.AL4_system.Any_exception(E); if (AL4.AL4_system.Recursion_counter > 1) { throw; } return "";  }
            finally
            {
                // Drops the counted reference still held on the last parameter visited.
                v_parameter.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Reads the items of case statement X_S from the parser and appends each one as a C_Case
        /// to X_S.F_Block_. X_Block is the enclosing statement list, whose last entry is taken off
        /// and put back so that operations extracted from item conditions land ahead of it. After
        /// the items, it checks that a selector of kind 4 has all of its F_Items covered, and it
        /// warns when no item supplied any value.
        /// </summary>
        public virtual void M_compile_cases(Ref_obj X_S, ArrayObjHard X_Block)
        {
            // Collects the ranges of all items so later values can be checked for duplicates and,
            // at the end, for coverage of the selector's items.
            DynAObjHard v_all = new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
            Ref_obj v_TYPE_OF = C_Type.NoneObj_C_Type.hard_link;
            // Sums the counts returned by M_collect_values. ELSE items do not add to it, so it
            // stays zero unless some item supplied a value.
            int v_have_else = 0;
            // Line where the case began, used later to place the warning there.
            int v_line = 0;
            // Comment statements met before the next "[" item, which are moved to the front of
            // that item's block.
            DynAObjHard v_pstm = new DynAObjHard(C_Assign.NoneObj_C_Assign.hard_link);
            int v_pos = 0;
            Ref_obj v_p = C_Assign.NoneObj_C_Assign.hard_link;
            Ref_obj v_item = C_Case.NoneObj_C_Case.hard_link;
            Ref_obj v_stm = C_Assign.NoneObj_C_Assign.hard_link;
            Ref_obj v_s = C_Statement.NoneObj_C_Statement.hard_link;
            DynAObjHard v_body = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
            Ref_obj v_it = C_Statement.NoneObj_C_Statement.hard_link;
            Ref_obj v_v = C_Var.NoneObj_C_Var.hard_link;
            // Takes an extra hard reference on this object for the whole call; the first statement
            // of the finally block gives it back.
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
                // A count of int.MaxValue makes the range cover every element.
                v_all.Delete_range(0, 2147483647);
                // Type of the case selector, which decides how the item constants are parsed.
                AL4.AL4_object.Object_assign_hard(ref v_TYPE_OF, ((C_Expr)((C_Case)X_S.Obj).F_Condition.Obj).Do.M_Type_expr().Obj);
                v_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                v_pstm.Delete_range(0, 2147483647);
                // The loop runs from the current source line to one past the source line count.
                // This only caps the number of passes, since each pass reads one item and the
                // exits below end it.
                int loopTo = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                int loopTo1 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count;
                loopTo1++;
                for (v_pos = loopTo; v_pos < loopTo1; ++v_pos)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); }
                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
                    // The first character picks the branch: -1 means none matched and falls to the
                    // ELSE handling in the default branch.
                    int v_lbl = -1;
                    string v_sym = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char();
                    switch (v_sym)
                    {
                        case ".":
                            v_lbl = 0;
                            break;
                        case "\0":
                        case "":
                        case ";":
                            v_lbl = 1;
                            break;
                        case "-":
                            v_lbl = 2;
                            break;
                        case "[":
                            v_lbl = 3;
                            break;
                    }

                    // End of input or ";" ends the item list. A single "." also ends it, but ".."
                    // lets the loop go on.
                    if (v_lbl == 1 || (v_lbl == 0 && !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("..")))
                        break;

                    switch (v_lbl)
                    {
                        // After "..", no new item is made, and the block compiled below is
                        // appended to the item already in v_item.
                        case 0:
                            break;

                        case 2:
                            {
                                // A "-" that does not start "--" creates nothing here and goes
                                // straight on to compile a block.
                                if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("--"))
                                {
                                    // M_compile_comment hands back a reference that v_p takes over
                                    // without adding to its count.
                                    AL4.AL4_object.Object_assign_hard_noincref(ref v_p, THIS.Do.M_compile_comment().Obj);
                                    ((C_Fun)THIS.hard_link.Obj).F_Keep_statements.Add(v_p);
                                    // The comment is kept in the function's F_Keep_statements and
                                    // also held here until the next "[" item takes it.
                                    v_pstm.Add(v_p);
                                }
                                break;
                            }

                        case 3:
                            {
                                // A new item owned by X_S. Its line, its weak back link to this
                                // function and its nesting level are set before CONSTRUCT runs.
                                AL4.AL4_object.Object_assign_hard(ref v_item, C_Case.New().Owned_by(X_S).Obj);
                                ((C_Case)(v_item.Obj.write)).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                                AL4.AL4_object.Object_assign_weak(ref ((C_Case)(v_item.Obj.write)).F_Function_, THIS.hard_link.Obj);
                                ((C_Case)(v_item.Obj.write)).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                                ((C_Statement)v_item.Obj).Do.CONSTRUCT();
                                // Moves any pending comments into the new item's block ahead of
                                // its body, then empties the pending list.
                                for (int v_tot = v_pstm.Count, v_i = 0; v_i < v_tot; ++v_i)
                                {
                                    AL4.AL4_object.Object_assign_hard(ref v_stm, v_pstm.get_obj(v_i).Obj);
                                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); }
                                    ((C_Case)(v_item.Obj.write)).F_Block_.Add(v_stm);
                                }

                                // The item is added to X_S before its values are read, so checks
                                // made while reading them already see it.
                                v_pstm.Clear();
                                ((C_Case)(X_S.Obj.write)).F_Block_.Add(v_item);
                                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("[");
                                // The previous F_position_case is kept and put back in finally, so
                                // a nested case can change it without spoiling this one.
                                int v_save = ((C_Fun)THIS.hard_link.Obj).F_position_case;
                                try
                                {
                                    ((C_Fun)THIS.hard_link.Obj.write).F_position_case = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                                    // With no selector, each item has its own condition, written
                                    // as "[ condition ] ?", instead of a value list.
                                    if (AL4.AL4_system.Is_none(((C_Case)(X_S.Obj)).F_Condition))
                                    {
                                        // M_Recognize_typed hands back a new reference, so the
                                        // condition field takes it without adding to the count.
                                        AL4.AL4_object.Object_assign_hard_noincref(ref ((C_Case)(v_item.Obj.write)).F_Condition, C_Expr.M_Recognize_typed(((C_Fun)THIS.hard_link.Obj).F_Parse, 0).Obj);
                                        // The last statement of X_Block is taken off and added
                                        // back after the extraction, so the extracted operations
                                        // come before it.
                                        AL4.AL4_object.Object_assign_hard(ref v_s, X_Block.get_obj(X_Block.Count - 1).Obj);
                                        X_Block.Delete(X_Block.Count - 1);
                                        THIS.Do.M_extract_new_operations(((C_Case)(v_item.Obj)).F_Condition, X_Block, 0);
                                        X_Block.Add(v_s);
                                        // After the extraction, new operations are no longer
                                        // allowed in this condition.
                                        THIS.Do.M_disallow_new_operations(((C_Case)(v_item.Obj)).F_Condition);
                                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
                                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("?");
                                    }
                                    else
                                    {
                                        // With a selector, the item is "[ values ] :". The number
                                        // of values read is added to v_have_else and its ranges
                                        // are added to v_all.
                                        v_have_else += THIS.Do.M_collect_values(v_TYPE_OF, v_item, v_all);
                                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
                                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
                                    }
                                }
                                finally
                                {
                                    ((C_Fun)THIS.hard_link.Obj.write).F_position_case = v_save;
                                }
                                break;
                            }

                        // Any other first character, including the -1 case, is read as an ELSE
                        // item.
                        default:
                            {
                                // The ELSE item is set up like a "[" item but gets F_Work = 8,
                                // which ends the loop once its body has been compiled.
                                AL4.AL4_object.Object_assign_hard(ref v_item, C_Case.New().Owned_by(X_S).Obj);
                                ((C_Case)(v_item.Obj.write)).F_Work = 8;
                                ((C_Case)(v_item.Obj.write)).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                                AL4.AL4_object.Object_assign_weak(ref ((C_Case)(v_item.Obj.write)).F_Function_, THIS.hard_link.Obj);
                                ((C_Case)(v_item.Obj.write)).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                                ((C_Statement)v_item.Obj).Do.CONSTRUCT();
                                ((C_Case)(X_S.Obj.write)).F_Block_.Add(v_item);
                                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("ELSE");
                                // An ELSE that is the only item of a case with no selector is an
                                // error, because F_Block_ then holds just this item.
                                if (AL4.AL4_system.Is_none(((C_Case)(X_S.Obj)).F_Condition) && ((C_Case)(X_S.Obj)).F_Block_.Count == 1)
                                    THIS.Do.M_err(AL4.AL4_system.Localize_str[156 + C_Fun.First_localize_item]);
                                // An ELSE is not allowed when the selector's type is kind 4.
                                if (((C_Type)((C_Expr)((C_Case)(X_S.Obj)).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind == 4)
                                    THIS.Do.M_err(AL4.AL4_system.Localize_str[157 + C_Fun.First_localize_item]);
                                break;
                            }
                    }

                    // Empties v_body both ways before M_compile_block fills it with this item's
                    // statements.
                    v_body.Delete_range(0, 2147483647);
                    v_body.Clear();
                    THIS.Do.M_compile_block(v_body);
                    // Each body statement goes into the current item and into the
                    // F_Keep_statements list of the compiler's current function.
                    for (int v_tot = v_body.Count, v_i = 0; v_i < v_tot; ++v_i)
                    {
                        AL4.AL4_object.Object_assign_hard(ref v_it, v_body.get_obj(v_i).Obj);
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); }
                        ((C_Case)(v_item.Obj.write)).F_Block_.Add(v_it);
                        ((C_Fun)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(v_it);
                    }

                    // Only the ELSE item carries F_Work 8, so nothing after ELSE is read as part
                    // of this case.
                    if (((C_Case)v_item.Obj).F_Work == 8)
                        break;
                }

                // For a kind 4 selector, every entry of the type's F_Items must appear in v_all.
                // The first one missing is reported by its whole name, and the check stops there.
                if (((C_Type)((C_Expr)((C_Case)X_S.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind == 4)
                {
                    for (int v_tot = ((C_Type)((C_Expr)((C_Case)X_S.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Items.Count, v_i = 0; v_i < v_tot; ++v_i)
                    {
                        AL4.AL4_object.Object_assign_hard(ref v_v, ((C_Type)((C_Expr)((C_Case)X_S.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Items.get_obj(v_i).Obj);
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); }
                        // v_all is only handed to M_collect_values, which passes it on to
                        // M_check_duplicated_case and M_scan_list_const.
                        if (!v_all.Contains(v_v))
                        {
                            THIS.Do.M_err(AL4.AL4_system.Localize_str[158 + C_Fun.First_localize_item] + ": " + ((C_Var)v_v.Obj).Do.M_Whole_name());
                            break;
                        }
                    }
                }

                // Fires when no item supplied any value and the selector kind is not 0. Kind 0 is
                // the one M_scan_constant reads as TRUE or FALSE.
                if (v_have_else == 0 && ((C_Type)v_TYPE_OF.Obj).F_Kind != 0)
                {
                    // The parser line is moved back to where the case began so the warning is
                    // placed there, and it is restored afterwards.
                    int v_save = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                    try
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = v_line;
                        THIS.Do.M_warn(AL4.AL4_system.Localize_str[159 + C_Fun.First_localize_item]);
                    }
                    finally
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = v_save;
                    }
                }
            }
            catch (System.OutOfMemoryException E)
            { AL4.AL4_system.Any_exception(E); if (AL4.AL4_system.Recursion_counter > 1) { throw; } return; }
            finally
            {
                // Gives back the extra reference taken on this object at entry, then releases
                // every local list and reference.
                THIS.hard_link.Ref_dec_hard();
                v_all.Clear();
                v_TYPE_OF.Ref_dec_hard();
                v_pstm.Clear();
                v_p.Ref_dec_hard();
                v_item.Ref_dec_hard();
                v_stm.Ref_dec_hard();
                v_s.Ref_dec_hard();
                v_body.Clear();
                v_it.Ref_dec_hard();
                v_v.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Reads the value list of one item X_C for selector type X_T and returns how many values
        /// it holds. A range counts as 2. For example, "1 TO 5" returns 2, and "1, 2, 3" returns 3.
        /// </summary>
        public virtual int M_collect_values(Ref_obj X_T, Ref_obj X_C, ArrayObjHard X_All_ranges)
        {
            int Result = 0;
            // v_x is the first constant of the item. It is also added to the function's F_All_var.
            Ref_obj v_x = C_Var.NoneObj_C_Var.hard_link;
            bool v_dup = false;
            try
            {
                // M_scan_constant hands back a reference the caller owns, so v_x takes it without
                // adding to the count.
                AL4.AL4_object.Object_assign_hard_noincref(ref v_x, THIS.Do.M_scan_constant(X_T).Obj);
                ((C_Fun)THIS.hard_link.Obj).F_All_var.Add(v_x);
                // A range is only tried for kind 1 selectors, and only when the keyword TO follows
                // the first constant.
                if (((C_Type)X_T.Obj).F_Kind == 1 && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("TO"))
                {
                    Result = Result + 2;
                    // Both range ends are expressions with F_Operation 5, each holding one
                    // constant in F_Var_arg.
                    AL4.AL4_object.Object_assign_hard(ref ((C_Case)(X_C.Obj.write)).F_Range1, C_Expr.New().Owned_by(X_C).Obj);
                    ((C_Expr)(((C_Case)(X_C.Obj)).F_Range1.Obj.write)).F_Operation = 5;
                    AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Case)(X_C.Obj)).F_Range1.Obj.write)).F_Var_arg, v_x.Obj);
                    AL4.AL4_object.Object_assign_hard(ref ((C_Case)(X_C.Obj.write)).F_Range2, C_Expr.New().Owned_by(X_C).Obj);
                    ((C_Expr)(((C_Case)(X_C.Obj)).F_Range2.Obj.write)).F_Operation = 5;
                    // The second constant is read straight into the range end and owned by it.
                    AL4.AL4_object.Object_assign_hard_noincref(ref ((C_Expr)(((C_Case)(X_C.Obj)).F_Range2.Obj.write)).F_Var_arg, THIS.Do.M_scan_constant(X_T).Obj);
                    // The whole range, from v_x to the second end, is checked against
                    // X_All_ranges.
                    v_dup = THIS.Do.M_check_duplicated_case(v_x, ((C_Expr)(((C_Case)(X_C.Obj)).F_Range2.Obj)).F_Var_arg, X_All_ranges);
                }
                else
                {
                    ((C_Case)(X_C.Obj.write)).F_Values.Add(v_x);
                    // A single value is checked as a range whose two ends are both v_x.
                    v_dup = THIS.Do.M_check_duplicated_case(v_x, v_x, X_All_ranges);
                    // Reads any further comma-separated values into F_Values. Those values check
                    // and report their own duplicates.
                    THIS.Do.M_scan_list_const(X_C, X_T, X_All_ranges);
                    // F_Values.Count includes the first value and all the values read by
                    // M_scan_list_const.
                    Result = Result + ((C_Case)(X_C.Obj)).F_Values.Count;
                }

                // Only a duplicate in the first value or in the range is reported here.
                if (v_dup)
                {
                    // The parser position is moved to the start of the item set by
                    // M_compile_cases, so M_Next20 quotes the item's text. It is restored in
                    // finally.
                    int v_save = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                    try
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_position_case;
                        THIS.Do.M_err(AL4.AL4_system.Localize_str[160 + C_Fun.First_localize_item] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
                    }
                    finally
                    {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = v_save;
                    }
                }

                // The caller adds this count to its running total.
                return Result;
            }
            catch (System.OutOfMemoryException E)
            { AL4.AL4_system.Any_exception(E); if (AL4.AL4_system.Recursion_counter > 1) { throw; } return 0;  }
            finally
            {
                // Releases the reference on the first constant. F_All_var and the case item keep
                // their own references.
                v_x.Ref_dec_hard();
            }
        }
        /// <summary>
        /// After the first value, reads "," followed by a constant as many times as the pattern
        /// repeats. Each constant is added to X_C.F_Values and checked for duplicates against X_A.
        /// </summary>
        public virtual void M_scan_list_const(Ref_obj X_C, Ref_obj X_T, ArrayObjHard X_A)
        {
            int v_i = 0;
            int v_pos = 0;
            Ref_obj v_x = C_Var.NoneObj_C_Var.hard_link;
            try
            {
                // Scanning is capped at the positions from the current one to M_Last inclusive.
                int v_first = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                int v_last = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
                v_last++;
                for (v_i = v_first; v_i < v_last; ++v_i)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); }
                    // The list ends at the first position that is not followed by ",".
                    if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
                    {
                        return;
                    }

                    // Position of this constant, so a duplicate is reported with the text of the
                    // constant itself rather than the text after it.
                    v_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                    AL4.AL4_object.Object_assign_hard_noincref(ref v_x, THIS.Do.M_scan_constant(X_T).Obj);
                    ((C_Case)X_C.Obj).F_Values.Add(v_x);
                    // Each value is checked as a one-point range, with v_x as both ends.
                    if (THIS.Do.M_check_duplicated_case(v_x, v_x, X_A))
                    {
                        int v_save = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                        try
                        {
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = v_pos;
                            THIS.Do.M_err(AL4.AL4_system.Localize_str[161 + C_Fun.First_localize_item] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
                        }
                        finally
                        {
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = v_save;
                        }
                    }
                }
            }
            catch (System.OutOfMemoryException E)
            { AL4.AL4_system.Any_exception(E); if (AL4.AL4_system.Recursion_counter > 1) { throw; } return; }
            finally
            {
                // Releases the last constant read. Each earlier one was handed to F_Values when it
                // was added.
                v_x.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Parses one constant of type X_T as a new const C_Var owned by the compiler's current
        /// function. The constant is either a named constant of the current class or a literal
        /// parsed by the type's kind. For kind 4 the result is the type's existing item instead.
        /// The returned reference belongs to the caller, so the finally block does not release
        /// Result.
        /// </summary>
        public virtual Ref_obj M_scan_constant(Ref_obj X_T)
        {
            Ref_obj Result = C_Var.NoneObj_C_Var.hard_link;
            string v_name = "";
            Ref_obj v_outer = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj v_c = C_Var.NoneObj_C_Var.hard_link;
            var v_is_cast = false;
            string v_type = "";
            Ref_obj v_TYPE_OF = C_Type.NoneObj_C_Type.hard_link;
            int v_sym = 0;
            string v_parx = "";
            try
            {
                // The new variable gets its line and its weak link to X_T before CONSTRUCT runs.
                AL4.AL4_object.Object_assign_hard(ref Result, C_Var.New().Owned_by(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun).Obj);
                ((C_Var)(Result.Obj.write)).F_Is_const = true;
                AL4.AL4_object.Object_assign_weak(ref ((C_Var)(Result.Obj.write)).F_Type_, X_T.Obj);
                ((C_Var)(Result.Obj.write)).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                ((C_Var)(Result.Obj)).Do.CONSTRUCT();
                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
                // An identifier here names a constant. It is looked up with M_Search_const in the
                // current class, and its values are copied.
                if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Is_letter_based_on_precalculated_table(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()))
                {
                    v_name = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
                    AL4.AL4_object.Object_assign_hard(ref v_outer, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);
                    AL4.AL4_object.Object_assign_hard(ref v_c, ((C_Type)(v_outer.Obj)).Do.M_Search_const(v_name, true).Obj);
                    if (AL4.AL4_system.Is_none(v_c))
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[162 + C_Fun.First_localize_item] + " " + v_name + " " + AL4.AL4_system.Localize_str[163 + C_Fun.First_localize_item]);
                    // For a kind 6 target, a named constant of kind 1 or 2 is accepted as a cast.
                    if (((C_Type)X_T.Obj).F_Kind == 6)
                    {
                        byte[] v_kinds = new byte[2];
                        v_kinds[0] = 1;
                        v_kinds[1] = 2;
                        if (AL4.AL4_system.ArrayContains(v_kinds, ((C_Type)((C_Var)v_c.Obj).F_Type_.Obj).F_Kind))
                            v_is_cast = true;
                    }

                    // Otherwise the kind of the constant must equal the kind of X_T. The error
                    // names both kinds from Names_E_kind_type.
                    if (!v_is_cast && ((C_Type)X_T.Obj).F_Kind != ((C_Type)((C_Var)v_c.Obj).F_Type_.Obj).F_Kind)
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[164 + C_Fun.First_localize_item] + " " + C_Type.Names_E_kind_type[(int)((C_Type)X_T.Obj).F_Kind] + " " + AL4.AL4_system.Localize_str[165 + C_Fun.First_localize_item] + " " + v_name + " " + AL4.AL4_system.Localize_str[166 + C_Fun.First_localize_item] + " " + C_Type.Names_E_kind_type[(int)((C_Type)((C_Var)v_c.Obj).F_Type_.Obj).F_Kind]);
                    ((C_Var)(Result.Obj.write)).F_Int_c = ((C_Var)v_c.Obj).F_Int_c;
                    ((C_Var)(Result.Obj.write)).F_Real_c = ((C_Var)v_c.Obj).F_Real_c;
                    ((C_Var)(Result.Obj.write)).F_Bool_c = ((C_Var)v_c.Obj).F_Bool_c;
                    ((C_Var)(Result.Obj.write)).F_Str_c = ((C_Var)v_c.Obj).F_Str_c;
                    // All four value fields are copied whatever the kind, so the field that
                    // matches the type is always filled.
                    return Result;
                }
                // A literal value is parsed by the kind of X_T.
                switch (((C_Type)X_T.Obj).F_Kind)
                {
                    // A byte literal is read as an integer, and values outside 0 to 255 are
                    // errors. For example, 300 is reported.
                    case 6:
                        {
                            ((C_Var)(Result.Obj.write)).F_Int_c = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Integer();
                            if (((C_Var)Result.Obj).F_Int_c < 0 || ((C_Var)Result.Obj).F_Int_c > 255)
                                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[167 + C_Fun.First_localize_item]);
                            break;
                        }

                    case 1:
                        {
                            ((C_Var)(Result.Obj.write)).F_Int_c = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Integer();
                            break;
                        }

                    case 2:
                        {
                            ((C_Var)(Result.Obj.write)).F_Real_c = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Real_number();
                            break;
                        }

                    // String constants are read by M_Scan_string_const with the argument 16.
                    case 3:
                        {
                            ((C_Var)(Result.Obj.write)).F_Str_c = THIS.Do.M_Scan_string_const(16);
                            break;
                        }

                    // Kind 4 accepts an optional "{Type." qualifier before the quoted item name.
                    case 4:
                        {
                            // Only a leading "{" starts the qualifier, so an unqualified name goes
                            // straight to the quote.
                            if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("{"))
                            {
                                v_type = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
                                AL4.AL4_object.Object_assign_hard(ref v_TYPE_OF, ((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Find_type(v_type).Obj);
                                // A type of kind 5 is followed by "." and a second type name, and
                                // the second name is the one checked.
                                if (((C_Type)v_TYPE_OF.Obj).F_Kind == 5)
                                {
                                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
                                    v_type = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
                                    AL4.AL4_object.Object_assign_hard(ref v_TYPE_OF, ((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Find_type(v_type).Obj);
                                }

                                // The named type must be of kind 4 and must be the same type
                                // object as X_T. Each mismatch gets its own error.
                                if (((C_Type)v_TYPE_OF.Obj).F_Kind != 4)
                                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[168 + C_Fun.First_localize_item] + ": " + v_type);
                                if (v_TYPE_OF.Obj != X_T.Obj)
                                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[169 + C_Fun.First_localize_item] + ": " + v_type);
                                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
                            }

                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
                            // The name may contain "-" and is wrapped back in quotes before the
                            // lookup. For example, 'a-b' is looked up as "'a-b'".
                            v_parx = "'" + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident_ex("-") + "'";
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
                            // Result is replaced by the matching item of X_T, so the new variable
                            // made at the start is no longer returned.
                            AL4.AL4_object.Object_assign_hard(ref Result, ((C_Type)(X_T.Obj)).Do.M_Find_enum_item(v_parx).Obj);
                            break;
                        }

                    // Only the exact words TRUE and FALSE are accepted. Anything else is reported
                    // with the text that follows.
                    case 0:
                        {
                            v_sym = -1;
                            string v_word = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
                            if (v_word == "TRUE")
                                v_sym = 0;
                            else if (v_word == "FALSE")
                                v_sym = 1;
                            switch (v_sym)
                            {
                                case 0:
                                    ((C_Var)(Result.Obj.write)).F_Bool_c = true;
                                    break;
                                case 1:
                                    ((C_Var)(Result.Obj.write)).F_Bool_c = false;
                                    break;
                                default:
                                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[170 + C_Fun.First_localize_item] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
                                    break;
                            }
                            break;
                        }

                    // Kinds 5 and 7 cannot be written as case constants. The error names the kind.
                    case 5:
                    case 7:
                        {
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[171 + C_Fun.First_localize_item] + " " + C_Type.Names_E_kind_type[(int)((C_Type)X_T.Obj).F_Kind]);
                            break;
                        }
                }

                // The caller takes over Result's reference.
                return Result;
            }
            finally
            {
                // Releases the lookup references. Result is left alone because it passes to the
                // caller.
                v_outer.Ref_dec_hard();
                v_c.Ref_dec_hard();
                v_TYPE_OF.Ref_dec_hard();
            }
        }
    }
}
