/*
 * Runs peephole rewrites over one block of statements of the current function. It walks the block
 * from its last statement to its first, optimizing any nested block first and one level deeper,
 * then tries a chain of tagged rules (C1, C0, P0, F0/F2/F1, R0, E0, V2, V3, V4, I1, I2) on the
 * statement and its next statement. Each rule runs only when M_should_optimize allows its tag and
 * the compiler's counter for that tag is still below M_Maximum_op. A rule that changes the block
 * logs itself, bumps its own counter and F_Optimizations_count, and clears the function's
 * F_Optimizations_G flag. At the end of every call, nested ones included, a cleared flag lets
 * function-wide passes run. While the pass runs, the compiler's current class is set to this
 * function's class, and inlining also swaps the current function, the parser line and
 * F_inline_fun_, restoring each of them in finally blocks.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using AL4;

namespace AL4_project
{
public partial class Methods_C_Fun : AL4.Methods_AL4_object
{
/// <summary>
/// X_B is rewritten in place, so statements are deleted, replaced or expanded. X_Level_op grows by
/// one per nested block, and only at level 0 does R0 also drop a trailing Work 6 statement.
/// </summary>
public virtual void M_Optimize_now(AL4.ArrayObjHard X_B, int X_Level_op)
{
// The guard sits before the counter increment and outside the try, so this exception reaches the
// calling frame, whose catch below handles it.
if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
{
throw new AL4.TooDeepRecursionException();
}
// Paired with the decrement in the outermost finally, so the counter tracks the number of active
// frames of this method.
AL4.AL4_system.Recursion_counter++;
// Every local reference starts at its type's None object, so each one has a value for the
// Ref_dec_hard calls in the final finally, even if an exception comes early.
AL4.Ref_obj X_Comp_0; X_Comp_0 = C_Compiler.NoneObj_C_Compiler.hard_link;
int X_i_0 = 0;
AL4.Ref_obj X_A_st_0; X_A_st_0 = C_Statement.NoneObj_C_Statement.hard_link;
AL4.Ref_obj X_A_st2_0; X_A_st2_0 = C_Statement.NoneObj_C_Statement.hard_link;
int X_j = 0;
AL4.Ref_obj X_ass_0; X_ass_0 = C_Assign.NoneObj_C_Assign.hard_link;
AL4.Ref_obj X_comment_0; X_comment_0 = C_Assign.NoneObj_C_Assign.hard_link;
AL4.Ref_obj X_sour_0; X_sour_0 = C_Expr.NoneObj_C_Expr.hard_link;
AL4.Ref_obj X_sour2_0; X_sour2_0 = C_Expr.NoneObj_C_Expr.hard_link;
AL4.Ref_obj X_ass2_0; X_ass2_0 = C_Assign.NoneObj_C_Assign.hard_link;
AL4.Ref_obj X_next_ass_0; X_next_ass_0 = C_Assign.NoneObj_C_Assign.hard_link;
bool X_can_inline_0 = false;
AL4.Ref_obj X_called_fun_0; X_called_fun_0 = C_Fun.NoneObj_C_Fun.hard_link;
bool X_allow_0 = false;
bool X_was_always_0 = false;
int X_stmt_count_0 = 0;
bool X_global_optimized_0 = false;
// Holds a hard reference on this function for the whole call. It is released at the end of the
// final finally.
THIS.hard_link.Count += Ref_obj.HARD_REF;
try
{
try
{
// The compiler is reached through this function's parser. Its per-tag counters and limits gate
// every rule below.
AL4.AL4_object.Object_assign_hard(ref X_Comp_0, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
// Saves the compiler's current class so that the finally at the end of the pass can put it back.
AL4.Ref_obj X_class_stored_0; X_class_stored_0 = C_Type.NoneObj_C_Type.hard_link;
AL4.AL4_object.Object_assign_hard(ref X_class_stored_0, ((C_Compiler)X_Comp_0.Obj).F_Current_class.Obj);
try
{
AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)X_Comp_0.Obj.write).F_Current_class, THIS.Do.M_Class().Obj);
// Walks backward from Count-1 down to 0: a deletion or replacement at index i only shifts entries
// that were already visited, so nothing is skipped. For example, Count 4 gives i = 3, 2, 1, 0.
int  X_count1_0 = X_B.Count - 1;
int  X_j_base1_0 = 0;
X_j_base1_0--;
X_i_0 = X_count1_0;
for (; X_i_0 > X_j_base1_0; X_i_0--)
{
// Each loop step decrements the shared activity counter, and check_long_operation is called once
// it drops below zero.
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
AL4.AL4_object.Object_assign_hard(ref X_A_st_0, X_B.get_obj(X_i_0).Obj);
// Inner blocks are simplified first, so the rules below see nested code that has already been
// optimized.
if (((C_Statement)X_A_st_0.Obj).F_Block_.Count > 0)
{
THIS.Do.M_Optimize_now(((C_Statement)X_A_st_0.Obj).F_Block_, X_Level_op + 1);
}
// Work 7 statements that are not top cases get only the nested pass above. Every other statement
// goes through the rule chain.
if (((C_Statement)X_A_st_0.Obj).F_Work != 7 || ((C_Case)AL4.AL4_system.As_obj(X_A_st_0, C_Case.NoneObj_C_Case.hard_link).Obj).F_Top_case)
{
// Sets X_A_st2_0 to the first statement after i whose Work is not 15. For example, with B = [s0,
// c, c, s3], where c has Work 15, and i = 0, it ends at s3. If the block runs out, the last
// statement is kept even if it is Work 15.
AL4.AL4_object.Object_assign_hard(ref X_A_st2_0, X_B.get_obj(X_i_0 + 1).Obj);
int  X_j1_0 = X_i_0 + 2;
int  X_count3_0 = X_B.Count - 1;
X_count3_0++;
X_j = X_j1_0;
while (X_j < X_count3_0)
{
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
if (((C_Statement)X_A_st2_0.Obj).F_Work != 15) break;
AL4.AL4_object.Object_assign_hard(ref X_A_st2_0, X_B.get_obj(X_j).Obj);
X_j++;
}
// C1 first form: a top case whose condition has operation 11 and an empty F_Localize_n is
// collapsed by M_case_to_single_branch.
if (THIS.Do.M_should_optimize("C1") && ((C_Statement)X_A_st_0.Obj).F_Work == 7 && ((C_Case)AL4.AL4_system.As_obj(X_A_st_0, C_Case.NoneObj_C_Case.hard_link).Obj).F_Top_case && ((C_Compiler)X_Comp_0.Obj).F_Count_C1 < ((C_Compiler)X_Comp_0.Obj).Do.M_Maximum_op("C1") && ((C_Expr)((C_Case)AL4.AL4_system.As_obj(X_A_st_0, C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition.Obj).F_Operation == 11 && "".Equals(((C_Expr)((C_Case)AL4.AL4_system.As_obj(X_A_st_0, C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition.Obj).F_Localize_n))
{
// This is the shared bookkeeping pattern: log with the tag (here with the counter value before the
// bump), raise the tag counter and the total, and clear F_Optimizations_G so that the
// function-wide passes run later.
THIS.Do.M_log_op(X_A_st_0, "C1[" + AL4.AL4_system.Str(((C_Compiler)X_Comp_0.Obj).F_Count_C1) + "]");
((C_Compiler)X_Comp_0.Obj.write).F_Count_C1 = ((C_Compiler)X_Comp_0.Obj).F_Count_C1 + 1;
((C_Fun)THIS.hard_link.Obj.write).F_Optimizations_G = false;
((C_Compiler)X_Comp_0.Obj.write).F_Optimizations_count = ((C_Compiler)X_Comp_0.Obj).F_Optimizations_count + 1;
C_Fun.M_case_to_single_branch(X_B, X_i_0);
}
else
{
// C1 second form, tried only when the first did not apply: a top case without a condition is
// handed to M_optimize_sequential_case. This call site updates no counters.
if (THIS.Do.M_should_optimize("C1") && ((C_Statement)X_A_st_0.Obj).F_Work == 7 && ((C_Case)AL4.AL4_system.As_obj(X_A_st_0, C_Case.NoneObj_C_Case.hard_link).Obj).F_Top_case && AL4.AL4_system.Is_none(((C_Case)AL4.AL4_system.As_obj(X_A_st_0, C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition) && ((C_Compiler)X_Comp_0.Obj).F_Count_C1 < ((C_Compiler)X_Comp_0.Obj).Do.M_Maximum_op("C1"))
{
THIS.Do.M_optimize_sequential_case(AL4.AL4_system.As_obj(X_A_st_0, C_Case.NoneObj_C_Case.hard_link), X_B, X_i_0);
}
// C0: a top case whose branches are all empty and whose condition is a simple expression is
// replaced by the contents of its first branch.
if (THIS.Do.M_should_optimize("C0") && ((C_Statement)X_A_st_0.Obj).F_Work == 7 && ((C_Case)AL4.AL4_system.As_obj(X_A_st_0, C_Case.NoneObj_C_Case.hard_link).Obj).F_Top_case && ((C_Compiler)X_Comp_0.Obj).F_Count_C0 < ((C_Compiler)X_Comp_0.Obj).Do.M_Maximum_op("C0") && C_Fun.M_all_branches_empty(AL4.AL4_system.As_obj(X_A_st_0, C_Case.NoneObj_C_Case.hard_link)) && C_Fun.M_is_simple_expr(((C_Case)AL4.AL4_system.As_obj(X_A_st_0, C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition))
{
THIS.Do.M_log_op(X_A_st_0, "C0");
((C_Fun)THIS.hard_link.Obj.write).F_Optimizations_G = false;
((C_Compiler)X_Comp_0.Obj.write).F_Count_C0 = ((C_Compiler)X_Comp_0.Obj).F_Count_C0 + 1;
((C_Compiler)X_Comp_0.Obj.write).F_Optimizations_count = ((C_Compiler)X_Comp_0.Obj).F_Optimizations_count + 1;
// The statement at i is replaced by the F_Block_ of element 0 of the case's own F_Block_.
C_Fun.M_replace_statement(X_B, X_i_0, ((C_Case)AL4.AL4_system.As_obj(((C_Case)AL4.AL4_system.As_obj(X_A_st_0, C_Case.NoneObj_C_Case.hard_link).Obj).F_Block_.get_obj(0), C_Case.NoneObj_C_Case.hard_link).Obj).F_Block_);
}
// P0: a Work 10 statement whose block has no statements is deleted.
if (THIS.Do.M_should_optimize("P0") && ((C_Statement)X_A_st_0.Obj).F_Work == 10 && ((C_Compiler)X_Comp_0.Obj).F_Count_P0 < ((C_Compiler)X_Comp_0.Obj).Do.M_Maximum_op("P0") && !C_Fun.M_has_statements(((C_Statement)X_A_st_0.Obj).F_Block_))
{
THIS.Do.M_log_op(X_A_st_0, "P0");
((C_Fun)THIS.hard_link.Obj.write).F_Optimizations_G = false;
((C_Compiler)X_Comp_0.Obj.write).F_Count_P0 = ((C_Compiler)X_Comp_0.Obj).F_Count_P0 + 1;
((C_Compiler)X_Comp_0.Obj.write).F_Optimizations_count = ((C_Compiler)X_Comp_0.Obj).F_Optimizations_count + 1;
X_B.Delete(X_i_0);
}
// F0, F2 and F1 are tried in that order, and at most one of them is counted. The counters are
// raised only when the helper returns true.
if (THIS.Do.M_should_optimize("F0") && ((C_Statement)X_A_st_0.Obj).F_Work == 9 && ((C_Compiler)X_Comp_0.Obj).F_Count_F0 < ((C_Compiler)X_Comp_0.Obj).Do.M_Maximum_op("F0") && C_Fun.M_for_remove_loop_not_having_body(X_B, X_i_0))
{
THIS.Do.M_log_op(X_A_st_0, "F0");
((C_Fun)THIS.hard_link.Obj.write).F_Optimizations_G = false;
((C_Compiler)X_Comp_0.Obj.write).F_Count_F0 = ((C_Compiler)X_Comp_0.Obj).F_Count_F0 + 1;
((C_Compiler)X_Comp_0.Obj.write).F_Optimizations_count = ((C_Compiler)X_Comp_0.Obj).F_Optimizations_count + 1;
}
else if (THIS.Do.M_should_optimize("F2") && ((C_Statement)X_A_st_0.Obj).F_Work == 9 && ((C_Compiler)X_Comp_0.Obj).F_Count_F2 < ((C_Compiler)X_Comp_0.Obj).Do.M_Maximum_op("F2") && C_Fun.M_for_remove_loop_not_executing(X_B, X_i_0))
{
THIS.Do.M_log_op(X_A_st_0, "F2");
((C_Fun)THIS.hard_link.Obj.write).F_Optimizations_G = false;
((C_Compiler)X_Comp_0.Obj.write).F_Count_F2 = ((C_Compiler)X_Comp_0.Obj).F_Count_F2 + 1;
((C_Compiler)X_Comp_0.Obj.write).F_Optimizations_count = ((C_Compiler)X_Comp_0.Obj).F_Optimizations_count + 1;
}
else if (THIS.Do.M_should_optimize("F1") && ((C_Statement)X_A_st_0.Obj).F_Work == 9 && ((C_Compiler)X_Comp_0.Obj).F_Count_F1 < ((C_Compiler)X_Comp_0.Obj).Do.M_Maximum_op("F1") && THIS.Do.M_for_remove_header_for_once_executing(X_B, X_i_0))
{
THIS.Do.M_log_op(X_A_st_0, "F1");
((C_Fun)THIS.hard_link.Obj.write).F_Optimizations_G = false;
((C_Compiler)X_Comp_0.Obj.write).F_Count_F1 = ((C_Compiler)X_Comp_0.Obj).F_Count_F1 + 1;
((C_Compiler)X_Comp_0.Obj.write).F_Optimizations_count = ((C_Compiler)X_Comp_0.Obj).F_Optimizations_count + 1;
}
else
{
// R0 runs only when no F rule applied. If the statement is a jump per M_Is_jump and is not the
// last one, every statement after it in this block is deleted.
if (THIS.Do.M_should_optimize("R0") && X_i_0 < X_B.Count - 1 && ((C_Statement)X_A_st_0.Obj).Do.M_Is_jump() && ((C_Compiler)X_Comp_0.Obj).F_Count_R0 < ((C_Compiler)X_Comp_0.Obj).Do.M_Maximum_op("R0"))
{
THIS.Do.M_log_op(X_A_st_0, "R0 at " + AL4.AL4_system.Str(X_i_0));
((C_Compiler)X_Comp_0.Obj.write).F_Count_R0 = ((C_Compiler)X_Comp_0.Obj).F_Count_R0 + 1;
((C_Compiler)X_Comp_0.Obj.write).F_Optimizations_count = ((C_Compiler)X_Comp_0.Obj).F_Optimizations_count + 1;
((C_Fun)THIS.hard_link.Obj.write).F_Optimizations_G = false;
// Deletes from the end back to i+1. For example, Count 6 and i = 2 delete indices 5, 4 and 3,
// leaving 0..2.
int  X_count4_0 = X_B.Count - 1;
int  X_j_base4_0 = X_i_0 + 1;
X_j_base4_0--;
X_j = X_count4_0;
for (; X_j > X_j_base4_0; X_j--)
{
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
X_B.Delete(X_j);
}
// At the top level, the statement now at i is also removed when its Work is 6.
if (X_Level_op == 0 && ((C_Statement)X_B.get_obj(X_i_0).Obj).F_Work == 6)
{
X_B.Delete(X_i_0);
}
}
// E0: a Work 0 statement with no destination that calls a function with no statements is a
// candidate. The callee must have modifier 3 set, modifier 2 clear and not be a system function,
// and the statement must have no block of its own and no F_Back_.
if (THIS.Do.M_should_optimize("E0") && ((C_Statement)X_A_st_0.Obj).F_Work == 0 && ((C_Compiler)X_Comp_0.Obj).F_Count_E0 < ((C_Compiler)X_Comp_0.Obj).Do.M_Maximum_op("E0"))
{
AL4.AL4_object.Object_assign_hard(ref X_ass_0, AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj);
if (AL4.AL4_system.Is_none(((C_Assign)X_ass_0.Obj).F_Dest) && ((C_Expr)((C_Assign)X_ass_0.Obj).F_Source.Obj).F_Operation == 2 && !C_Fun.M_has_statements(((C_Fun)((C_Expr)((C_Assign)X_ass_0.Obj).F_Source.Obj).F_Fun_.Obj).F_Block) && !((C_Fun)((C_Expr)((C_Assign)X_ass_0.Obj).F_Source.Obj).F_Fun_.Obj).F_Modifiers.get_bool(2) && !((C_Fun)((C_Expr)((C_Assign)X_ass_0.Obj).F_Source.Obj).F_Fun_.Obj).F_Is_system && ((C_Fun)((C_Expr)((C_Assign)X_ass_0.Obj).F_Source.Obj).F_Fun_.Obj).F_Modifiers.get_bool(3) && ((C_Assign)X_ass_0.Obj).F_Block_.Count == 0 && AL4.AL4_system.Is_none(((C_Assign)X_ass_0.Obj).F_Back_))
{
THIS.Do.M_log_op(X_A_st_0, "E0");
((C_Fun)THIS.hard_link.Obj.write).F_Optimizations_G = false;
((C_Compiler)X_Comp_0.Obj.write).F_Count_E0 = ((C_Compiler)X_Comp_0.Obj).F_Count_E0 + 1;
((C_Compiler)X_Comp_0.Obj.write).F_Optimizations_count = ((C_Compiler)X_Comp_0.Obj).F_Optimizations_count + 1;
// The replacement is a new Work 15 statement whose source is a constant of the compiler's string
// type, holding the text "Removed call to function" plus the callee's whole name. It is also kept
// in F_Keep_statements.
AL4.AL4_object.Object_assign_hard(ref X_comment_0, C_Assign.New().Obj);
((C_Assign)X_comment_0.Obj.write).F_Work = 15;
AL4.AL4_object.Object_assign_weak(ref ((C_Assign)X_comment_0.Obj.write).F_Function_, THIS.hard_link.Obj);
((C_Assign)X_comment_0.Obj.write).F_Line = ((C_Assign)X_ass_0.Obj).F_Line;
((C_Assign)X_comment_0.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_comment_0.Obj.write).F_Source, C_Expr.New().Obj);
((C_Expr)((C_Assign)X_comment_0.Obj).F_Source.Obj.write).F_Operation = 11;
AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)X_comment_0.Obj).F_Source.Obj.write).F_Var_arg, C_Var.New().Obj);
((C_Var)((C_Expr)((C_Assign)X_comment_0.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Line = 0;
((C_Var)((C_Expr)((C_Assign)X_comment_0.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Is_const = true;
AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)X_comment_0.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)THIS.Do.M_Compiler().Obj).F_TYPE_STR.Obj);
((C_Var)((C_Expr)((C_Assign)X_comment_0.Obj).F_Source.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
((C_Statement)X_comment_0.Obj).Do.CONSTRUCT();
((C_Fun)THIS.hard_link.Obj).F_Keep_statements.Add(X_comment_0);
((C_Var)((C_Expr)((C_Assign)X_comment_0.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Str_c = "Removed call to function " + ((C_Fun)((C_Expr)((C_Assign)X_ass_0.Obj).F_Source.Obj).F_Fun_.Obj).Do.M_Whole_name();
// Replaces the statement in place, and continue skips the remaining rules for this index.
X_B.set_obj(X_i_0, X_comment_0);
continue;
}
}
// V2: X_A_st_0 and X_A_st2_0 both assign to the same variable (dest operation 5), the first source
// is simple, the second source is present and the second statement does not use the variable. The
// first assignment is then dropped. For example, x = 1 followed by x = y deletes x = 1.
if (THIS.Do.M_should_optimize("V2") && !AL4.AL4_system.Is_none(((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest) && ((C_Statement)X_A_st_0.Obj).F_Work == 0 && ((C_Statement)X_A_st2_0.Obj).F_Work == 0 && ((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Operation == 5 && ((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st2_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Operation == 5 && ((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Var_arg.Obj == ((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st2_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Var_arg.Obj && !AL4.AL4_system.Is_none(((C_Assign)AL4.AL4_system.As_obj(X_A_st2_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source) && ((C_Compiler)X_Comp_0.Obj).F_Count_V2 < ((C_Compiler)X_Comp_0.Obj).Do.M_Maximum_op("V2") && C_Fun.M_is_simple_expr(((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source) && !C_Fun.M_variable_used_in_st(X_A_st2_0, ((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Var_arg))
{
THIS.Do.M_log_op(X_A_st_0, "V2: " + ((C_Var)((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Var_arg.Obj).Do.M_Whole_name());
((C_Fun)THIS.hard_link.Obj.write).F_Optimizations_G = false;
((C_Compiler)X_Comp_0.Obj.write).F_Count_V2 = ((C_Compiler)X_Comp_0.Obj).F_Count_V2 + 1;
((C_Compiler)X_Comp_0.Obj.write).F_Optimizations_count = ((C_Compiler)X_Comp_0.Obj).F_Optimizations_count + 1;
// After this deletion the else branch, which holds V3 through I2, is skipped for this index.
X_B.Delete(X_i_0);
}
else
{
// V3: two consecutive calls without a destination, both to SYSFUN_Clear on the same array operand,
// leave only the second call.
if (THIS.Do.M_should_optimize("V3") && AL4.AL4_system.Is_none(((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest) && X_i_0 < X_B.Count - 1 && AL4.AL4_system.Is_none(((C_Assign)AL4.AL4_system.As_obj(X_A_st2_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest) && ((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj).F_Operation == 2 && ((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st2_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj).F_Operation == 2 && ((C_Compiler)X_Comp_0.Obj).F_Count_V3 < ((C_Compiler)X_Comp_0.Obj).Do.M_Maximum_op("V3"))
{
AL4.AL4_object.Object_assign_hard(ref X_sour_0, ((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj);
AL4.AL4_object.Object_assign_hard(ref X_sour2_0, ((C_Assign)AL4.AL4_system.As_obj(X_A_st2_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj);
if (((C_Expr)X_sour_0.Obj).F_Fun_.Obj == ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_SYSFUN_Clear.Obj && ((C_Expr)X_sour2_0.Obj).F_Fun_.Obj == ((C_Expr)X_sour_0.Obj).F_Fun_.Obj && C_Fun.M_same_array_operand(((C_Expr)X_sour_0.Obj).F_Items_.get_obj(0), ((C_Expr)X_sour2_0.Obj).F_Items_.get_obj(0)))
{
THIS.Do.M_log_op(X_A_st_0, "V3");
((C_Fun)THIS.hard_link.Obj.write).F_Optimizations_G = false;
((C_Compiler)X_Comp_0.Obj.write).F_Count_V3 = ((C_Compiler)X_Comp_0.Obj).F_Count_V3 + 1;
((C_Compiler)X_Comp_0.Obj.write).F_Optimizations_count = ((C_Compiler)X_Comp_0.Obj).F_Optimizations_count + 1;
X_B.Delete(X_i_0);
continue;
}
}
// V4: x = a followed by x = x (operation 1) b becomes x = a (operation 1) b. This requires that b
// does not use x and that the second source calls no functions.
if (THIS.Do.M_should_optimize("V4") && !AL4.AL4_system.Is_none(((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest) && ((C_Statement)X_A_st_0.Obj).F_Work == 0 && ((C_Statement)X_A_st2_0.Obj).F_Work == 0 && ((C_Compiler)X_Comp_0.Obj).F_Count_V4 < ((C_Compiler)X_Comp_0.Obj).Do.M_Maximum_op("V4"))
{
AL4.AL4_object.Object_assign_hard(ref X_ass2_0, AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj);
AL4.AL4_object.Object_assign_hard(ref X_next_ass_0, AL4.AL4_system.As_obj(X_A_st2_0, C_Assign.NoneObj_C_Assign.hard_link).Obj);
if (((C_Expr)((C_Assign)X_ass2_0.Obj).F_Dest.Obj).F_Operation == 5 && ((C_Expr)((C_Assign)X_next_ass_0.Obj).F_Dest.Obj).F_Operation == 5 && ((C_Expr)((C_Assign)X_ass2_0.Obj).F_Dest.Obj).F_Var_arg.Obj == ((C_Expr)((C_Assign)X_next_ass_0.Obj).F_Dest.Obj).F_Var_arg.Obj && ((C_Expr)((C_Assign)X_next_ass_0.Obj).F_Source.Obj).F_Operation == 1 && ((C_Expr)((C_Expr)((C_Assign)X_next_ass_0.Obj).F_Source.Obj).F_Arg1_.Obj).F_Operation == 5 && ((C_Expr)((C_Expr)((C_Assign)X_next_ass_0.Obj).F_Source.Obj).F_Arg1_.Obj).F_Var_arg.Obj == ((C_Expr)((C_Assign)X_ass2_0.Obj).F_Dest.Obj).F_Var_arg.Obj && !C_Fun.M_variable_used_in_expr(((C_Expr)((C_Assign)X_next_ass_0.Obj).F_Source.Obj).F_Arg2_, ((C_Expr)((C_Assign)X_next_ass_0.Obj).F_Dest.Obj).F_Var_arg) && !C_Fun.M_functions_called_in_expr(((C_Assign)X_next_ass_0.Obj).F_Source))
{
THIS.Do.M_log_op(X_A_st_0, "V4: " + ((C_Var)((C_Expr)((C_Assign)X_ass2_0.Obj).F_Dest.Obj).F_Var_arg.Obj).Do.M_Whole_name());
((C_Fun)THIS.hard_link.Obj.write).F_Optimizations_G = false;
((C_Compiler)X_Comp_0.Obj.write).F_Count_V4 = ((C_Compiler)X_Comp_0.Obj).F_Count_V4 + 1;
((C_Compiler)X_Comp_0.Obj.write).F_Optimizations_count = ((C_Compiler)X_Comp_0.Obj).F_Optimizations_count + 1;
// Arg1_ takes only a weak link to the first source, which is also added to F_All_expr before its
// own statement is deleted.
AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_next_ass_0.Obj).F_Source.Obj.write).F_Arg1_, ((C_Assign)X_ass2_0.Obj).F_Source.Obj);
((C_Fun)THIS.hard_link.Obj.write).F_All_expr.Add(((C_Assign)X_ass2_0.Obj).F_Source);
X_B.Delete(X_i_0);
continue;
}
}
// A call whose callee has both modifier 19 and modifier 3 enters I1 even when the I1 tag is not
// enabled.
X_allow_0 = ((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj).F_Operation == 2 && ((C_Fun)((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj).F_Fun_.Obj).F_Modifiers.get_bool(19) && ((C_Fun)((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj).F_Fun_.Obj).F_Modifiers.get_bool(3);
if (X_allow_0 || THIS.Do.M_should_optimize("I1") && ((C_Statement)X_A_st_0.Obj).F_Work == 0 && ((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj).F_Operation == 2 && !C_Fun.M_before_assigns_in_params(((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source))
{
if (((C_Compiler)X_Comp_0.Obj).F_Count_I1 < ((C_Compiler)X_Comp_0.Obj).Do.M_Maximum_op("I1"))
{
AL4.AL4_object.Object_assign_hard(ref X_called_fun_0, ((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj).F_Fun_.Obj);
// When the compiler has F_Not_auto_inline and the callee lacks modifier 19, continue skips both I1
// and I2 for this statement.
if (!((C_Fun)X_called_fun_0.Obj).F_Modifiers.get_bool(19) && ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Not_auto_inline)
{
continue;
}
// X_was_always_0 keeps the callee's modifier 3, so the error below fires only for those callees.
X_can_inline_0 = ((C_Fun)X_called_fun_0.Obj).F_Modifiers.get_bool(3);
if (X_can_inline_0)
{
X_was_always_0 = true;
}
else
{
X_was_always_0 = false;
}
X_can_inline_0 = X_can_inline_0 && "".Equals(((C_Statement)X_A_st_0.Obj).F_Inline_index);
X_can_inline_0 = X_can_inline_0 && !((C_Fun)X_called_fun_0.Obj).F_Is_system;
X_can_inline_0 = X_can_inline_0 && !((C_Fun)X_called_fun_0.Obj).F_Modifiers.get_bool(2);
X_can_inline_0 = X_can_inline_0 && !((C_Fun)X_called_fun_0.Obj).F_Modifiers.get_bool(1);
// A callee that lists itself in F_Call_functions_ is rejected, as is one with modifier 0 set.
X_can_inline_0 = X_can_inline_0 && (!((C_Fun)X_called_fun_0.Obj).F_Modifiers.get_bool(0) && !((C_Fun)X_called_fun_0.Obj).F_Call_functions_.Contains(X_called_fun_0));
X_stmt_count_0 = C_Fun.M_statements_count(((C_Fun)X_called_fun_0.Obj).F_Block);
// The size test passes when the body has at most 3 statements, when statements times usage is at
// most 100, or when usage is at most 3. For example, 10 statements and 8 uses give 80, which
// passes. 30 statements and 5 uses give 150, which fails.
X_can_inline_0 = X_can_inline_0 && (X_stmt_count_0 <= 3 || X_stmt_count_0 * ((C_Fun)X_called_fun_0.Obj).F_Usage_count <= 100 || !(((C_Fun)X_called_fun_0.Obj).F_Usage_count > 3));
X_can_inline_0 = X_can_inline_0 && (!((C_Fun)X_called_fun_0.Obj).F_Has_return && !((C_Fun)X_called_fun_0.Obj).F_Has_break_cont);
// Inlining is also refused unless M_all_called_functions_in_import holds for the callee's body.
if (X_can_inline_0 && !THIS.Do.M_all_called_functions_in_import(((C_Fun)X_called_fun_0.Obj).F_Block))
{
X_can_inline_0 = false;
}
((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_I1_optimizations = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_I1_optimizations + 1;
// F_I1_optimizations was raised for every attempt that reached this point, whether or not it
// succeeds. The rewrite is done only if M_replace_call_fun_with_its_body2 returns true.
if (X_can_inline_0 && THIS.Do.M_replace_call_fun_with_its_body2(X_B, X_i_0))
{
((C_Fun)THIS.hard_link.Obj.write).F_Inlined_calls = ((C_Fun)THIS.hard_link.Obj).F_Inlined_calls + 1;
THIS.Do.M_log_op(X_A_st_0, "I1: " + ((C_Type)((C_Fun)X_called_fun_0.Obj).Do.M_Class().Obj).F_Names.get_str(0) + "." + ((C_Fun)X_called_fun_0.Obj).Do.M_Whole_name());
((C_Fun)THIS.hard_link.Obj.write).F_Optimizations_G = false;
((C_Compiler)X_Comp_0.Obj.write).F_Count_I1 = ((C_Compiler)X_Comp_0.Obj).F_Count_I1 + 1;
((C_Compiler)X_Comp_0.Obj.write).F_Optimizations_count = ((C_Compiler)X_Comp_0.Obj).F_Optimizations_count + 1;
// After a successful inline, continue skips I2 for this index.
continue;
}
// A failed I1 attempt still falls through to I2 for the same statement.
if (X_was_always_0 && ((C_Fun)X_called_fun_0.Obj).F_Error_if_not_inlined)
{
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[325 + C_Fun.First_localize_item] + ": " + ((C_Type)((C_Fun)X_called_fun_0.Obj).Do.M_Class().Obj).Do.M_Whole_name() + "." + ((C_Fun)X_called_fun_0.Obj).F_Names.get_str(0));
}
}
}
// X_allow_0 is recomputed for I2 as modifier 19 set and modifier 3 clear. This excludes the I1
// case, so at most one of the two forced paths applies to a call.
X_allow_0 = ((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj).F_Operation == 2 && ((C_Fun)((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj).F_Fun_.Obj).F_Modifiers.get_bool(19) && !((C_Fun)((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj).F_Fun_.Obj).F_Modifiers.get_bool(3);
// I2 runs for a forced call, or for any Work 0 call when the I2 tag is enabled.
if (X_allow_0 || THIS.Do.M_should_optimize("I2") && ((C_Statement)X_A_st_0.Obj).F_Work == 0 && ((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj).F_Operation == 2)
{
// A callee that assigns to fields is never handled by I2.
if (!((C_Fun)((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj).F_Fun_.Obj).F_has_assignments_to_fields && ((C_Compiler)X_Comp_0.Obj).F_Count_I2 < ((C_Compiler)X_Comp_0.Obj).Do.M_Maximum_op("I2"))
{
AL4.AL4_object.Object_assign_hard(ref X_called_fun_0, ((C_Expr)((C_Assign)AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj).F_Fun_.Obj);
if (((C_Fun)X_called_fun_0.Obj).F_Modifiers.get_bool(19) || !((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Not_auto_inline)
{
X_can_inline_0 = true;
// Calls that are not forced must also have modifier 3 clear on the callee, an empty
// F_Inline_index, and modifier 3 clear on this function.
if (!X_allow_0)
{
X_can_inline_0 = !((C_Fun)X_called_fun_0.Obj).F_Modifiers.get_bool(3);
X_can_inline_0 = X_can_inline_0 && "".Equals(((C_Statement)X_A_st_0.Obj).F_Inline_index);
X_can_inline_0 = X_can_inline_0 && !((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(3);
}
X_can_inline_0 = X_can_inline_0 && (!((C_Fun)X_called_fun_0.Obj).F_Modifiers.get_bool(0) && !((C_Fun)X_called_fun_0.Obj).F_Call_functions_.Contains(X_called_fun_0));
// The callee must belong to this function's class, and the call's F_This_ must be a reference to
// the compiler's THIS_var.
X_can_inline_0 = X_can_inline_0 && ((C_Fun)X_called_fun_0.Obj).Do.M_Class().Obj == THIS.Do.M_Class().Obj;
AL4.AL4_object.Object_assign_hard(ref X_ass2_0, AL4.AL4_system.As_obj(X_A_st_0, C_Assign.NoneObj_C_Assign.hard_link).Obj);
X_can_inline_0 = X_can_inline_0 && ((C_Expr)((C_Expr)((C_Assign)X_ass2_0.Obj).F_Source.Obj).F_This_.Obj).F_Operation == 5;
X_can_inline_0 = X_can_inline_0 && ((C_Expr)((C_Expr)((C_Assign)X_ass2_0.Obj).F_Source.Obj).F_This_.Obj).F_Var_arg.Obj == ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_THIS_var.Obj;
X_can_inline_0 = X_can_inline_0 && !((C_Fun)X_called_fun_0.Obj).F_Is_system;
X_can_inline_0 = X_can_inline_0 && !((C_Fun)X_called_fun_0.Obj).F_Modifiers.get_bool(2);
X_can_inline_0 = X_can_inline_0 && !((C_Fun)X_called_fun_0.Obj).F_Modifiers.get_bool(1);
X_can_inline_0 = X_can_inline_0 && !(X_called_fun_0.Obj == ((C_Type)((C_Fun)X_called_fun_0.Obj).Do.M_Class().Obj).F_Construct.Obj);
X_can_inline_0 = X_can_inline_0 && !(X_called_fun_0.Obj == ((C_Type)((C_Fun)X_called_fun_0.Obj).Do.M_Class().Obj).F_Destruct.Obj);
// A forced call that fails any check so far loses X_allow_0, so the warnings below are not issued
// for it.
if (!X_can_inline_0)
{
if (X_allow_0)
{
X_allow_0 = false;
}
}
X_can_inline_0 = X_can_inline_0 && !((C_Fun)X_called_fun_0.Obj).F_Overridden;
// When a forced callee is overridden, a warning is given and modifier 19 is cleared on the callee
// itself, so later calls to it are no longer forced.
if (((C_Fun)X_called_fun_0.Obj).F_Overridden)
{
if (X_allow_0)
{
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[326 + C_Fun.First_localize_item] + ": " + ((C_Fun)X_called_fun_0.Obj).Do.M_Whole_name());
X_allow_0 = false;
((C_Fun)X_called_fun_0.Obj.write).F_Modifiers.set_bool(19, false);
}
}
X_can_inline_0 = X_can_inline_0 && !((C_Fun)X_called_fun_0.Obj).F_Calls_base;
// The same handling applies when the callee has F_Calls_base.
if (((C_Fun)X_called_fun_0.Obj).F_Calls_base)
{
if (X_allow_0)
{
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[327 + C_Fun.First_localize_item] + ": " + ((C_Fun)X_called_fun_0.Obj).Do.M_Whole_name());
X_allow_0 = false;
((C_Fun)X_called_fun_0.Obj.write).F_Modifiers.set_bool(19, false);
}
}
// Callees that return or use break/continue are refused. A forced one is warned about and loses
// modifier 19.
X_can_inline_0 = X_can_inline_0 && (!((C_Fun)X_called_fun_0.Obj).F_Has_return && !((C_Fun)X_called_fun_0.Obj).F_Has_break_cont);
if (!X_can_inline_0)
{
if (X_allow_0)
{
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[328 + C_Fun.First_localize_item] + ": " + ((C_Fun)X_called_fun_0.Obj).Do.M_Whole_name());
X_allow_0 = false;
((C_Fun)X_called_fun_0.Obj.write).F_Modifiers.set_bool(19, false);
}
}
// The size limit applies only to calls that are not forced, and it allows 4 statements here
// instead of 3. For example, 5 statements and 25 uses give 125, which fails.
if (X_can_inline_0 && !X_allow_0)
{
X_stmt_count_0 = C_Fun.M_statements_count(((C_Fun)X_called_fun_0.Obj).F_Block);
X_can_inline_0 = X_can_inline_0 && (X_stmt_count_0 <= 4 || X_stmt_count_0 * ((C_Fun)X_called_fun_0.Obj).F_Usage_count <= 100 || !(((C_Fun)X_called_fun_0.Obj).F_Usage_count > 3));
}
// Reports an error when inlining is ruled out but the callee has F_Error_if_not_inlined.
if (!X_can_inline_0 && ((C_Fun)X_called_fun_0.Obj).F_Error_if_not_inlined)
{
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[329 + C_Fun.First_localize_item] + ": " + ((C_Type)((C_Fun)X_called_fun_0.Obj).Do.M_Class().Obj).Do.M_Whole_name() + "." + ((C_Fun)X_called_fun_0.Obj).F_Names.get_str(0));
}
// F_inline_fun_, the current class, the current function and the parser line are saved and set for
// the inline. The finally blocks restore them in reverse order, including when continue leaves
// early.
if (X_can_inline_0)
{
AL4.Ref_obj X_inline_now_0; X_inline_now_0 = C_Fun.NoneObj_C_Fun.hard_link;
AL4.AL4_object.Object_assign_hard(ref X_inline_now_0, ((C_Fun)THIS.hard_link.Obj).F_inline_fun_.Obj);
try
{
AL4.Ref_obj X_class_stored2_0; X_class_stored2_0 = C_Type.NoneObj_C_Type.hard_link;
AL4.AL4_object.Object_assign_hard(ref X_class_stored2_0, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);
try
{
AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Current_class, THIS.Do.M_Class().Obj);
AL4.Ref_obj X_fun_stored_0; X_fun_stored_0 = C_Fun.NoneObj_C_Fun.hard_link;
AL4.AL4_object.Object_assign_hard(ref X_fun_stored_0, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj);
try
{
AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Current_fun, THIS.hard_link.Obj);
int  X_line_stored_0 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
try
{
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Statement)X_B.get_obj(X_i_0).Obj).F_Line;
// Only forced calls set F_inline_fun_ to the callee during the replacement.
if (X_allow_0)
{
AL4.AL4_object.Object_assign_weak(ref ((C_Fun)THIS.hard_link.Obj.write).F_inline_fun_, X_called_fun_0.Obj);
}
// On success the finally blocks run before continue moves on to the next index.
if (THIS.Do.M_replace_call_fun_with_its_body2(X_B, X_i_0))
{
((C_Fun)THIS.hard_link.Obj.write).F_Inlined_calls = ((C_Fun)THIS.hard_link.Obj).F_Inlined_calls + 1;
THIS.Do.M_log_op(X_A_st_0, "I2: " + ((C_Fun)X_called_fun_0.Obj).Do.M_Whole_name());
((C_Fun)THIS.hard_link.Obj.write).F_Optimizations_G = false;
((C_Compiler)X_Comp_0.Obj.write).F_Count_I2 = ((C_Compiler)X_Comp_0.Obj).F_Count_I2 + 1;
((C_Compiler)X_Comp_0.Obj.write).F_Optimizations_count = ((C_Compiler)X_Comp_0.Obj).F_Optimizations_count + 1;
continue;
}
// On failure, a required inline reports an error. Otherwise a warning naming F_inline_fun_ and
// F_reason_cannot is given when F_inline_fun_ is set.
if (((C_Fun)X_called_fun_0.Obj).F_Error_if_not_inlined)
{
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[330 + C_Fun.First_localize_item] + ": " + ((C_Type)((C_Fun)X_called_fun_0.Obj).Do.M_Class().Obj).Do.M_Whole_name() + "." + ((C_Fun)X_called_fun_0.Obj).F_Names.get_str(0));
}
else if (!AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_inline_fun_))
{
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[331 + C_Fun.First_localize_item] + " " + ((C_Fun)((C_Fun)THIS.hard_link.Obj).F_inline_fun_.Obj).Do.M_Whole_name() + " (" + ((C_Fun)THIS.hard_link.Obj).F_reason_cannot + ")");
}
}
finally
{
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = X_line_stored_0;
}
}
finally
{
// Restores the compiler's current function.
AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Current_fun, X_fun_stored_0.Obj);
}
}
finally
{
// Restores the compiler's current class that was saved before the inline.
AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Current_class, X_class_stored2_0.Obj);
}
}
finally
{
// Restores F_inline_fun_ to its value from before this inline attempt.
AL4.AL4_object.Object_assign_weak(ref ((C_Fun)THIS.hard_link.Obj.write).F_inline_fun_, X_inline_now_0.Obj);
}
}
}
}
}
}
}
}
}
}
// When this or an earlier call cleared F_Optimizations_G and E1 or E2 is enabled, calls are
// replaced across the whole function body, F_Block, not just X_B.
if (!((C_Fun)THIS.hard_link.Obj).F_Optimizations_G)
{
if (THIS.Do.M_should_optimize("E1") || THIS.Do.M_should_optimize("E2"))
{
X_global_optimized_0 = true;
THIS.Do.M_replace_calls_to_functions(((C_Fun)THIS.hard_link.Obj).F_Block);
}
}
// V0 removes unused variables, and counts only when M_remove_unused_vars reports a change. It is
// skipped for functions with modifier 2.
if (THIS.Do.M_should_optimize("V0") && !((C_Fun)THIS.hard_link.Obj).F_Optimizations_G && !((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(2) && ((C_Compiler)X_Comp_0.Obj).F_Count_V0 < ((C_Compiler)X_Comp_0.Obj).Do.M_Maximum_op("V0"))
{
X_global_optimized_0 = true;
if (THIS.Do.M_remove_unused_vars())
{
((C_Compiler)X_Comp_0.Obj.write).F_Count_V0 = ((C_Compiler)X_Comp_0.Obj).F_Count_V0 + 1;
((C_Compiler)X_Comp_0.Obj.write).F_Optimizations_count = ((C_Compiler)X_Comp_0.Obj).F_Optimizations_count + 1;
}
}
// The flag is set back to true only if a function-wide pass ran. Otherwise it stays false for the
// next call.
if (X_global_optimized_0)
{
((C_Fun)THIS.hard_link.Obj.write).F_Optimizations_G = true;
}
}
finally
{
// Restores the current class saved at the start, even when a rule threw.
AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)X_Comp_0.Obj.write).F_Current_class, X_class_stored_0.Obj);
}
}
catch (System.OutOfMemoryException X_Err_0)
{
AL4.AL4_system.Any_exception(X_Err_0);
if (AL4.AL4_system.Recursion_counter > 1) throw;
return;
}
catch (AL4.TooDeepRecursionException X_Err2_0)
{
// A too-deep recursion, including one thrown by a nested call's guard, unwinds the same way.
AL4.AL4_system.Any_exception(X_Err2_0);
if (AL4.AL4_system.Recursion_counter > 1) throw;
return;
}
}
finally
{
// Releases the hard reference taken on this function and lowers the recursion counter, then drops
// the working references.
THIS.hard_link.Ref_dec_hard();
AL4.AL4_system.Recursion_counter--;
X_Comp_0.Ref_dec_hard();
X_A_st_0.Ref_dec_hard();
X_A_st2_0.Ref_dec_hard();
X_ass_0.Ref_dec_hard();
X_comment_0.Ref_dec_hard();
X_sour_0.Ref_dec_hard();
X_sour2_0.Ref_dec_hard();
X_ass2_0.Ref_dec_hard();
X_next_ass_0.Ref_dec_hard();
X_called_fun_0.Ref_dec_hard();
}
}
}
}
