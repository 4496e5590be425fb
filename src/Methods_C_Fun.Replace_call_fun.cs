/*
 * Replaces function calls inside expressions with either a constant or a copy of the called
 * function's single result expression, working on C_Fun objects during compilation.
 * M_replace_in_expr walks an expression's children first and then, at a call node (Operation 2),
 * tries a constant fold through M_returning_const or an inline through M_returning_single and
 * M_replace_call_fun_with_its_body. Each attempt runs only while the compiler object's E1 or E2
 * counters are under their maximums, and each success increments them. F_level_expr on the current
 * function caps nesting at 10 and is restored in finally blocks. The inliner sets F_formal_p,
 * F_actual_p, F_actual_this and F_failed_copy_expr before calling M_copy_expr.
 */
using System;
using AL4;
namespace AL4_project{
public partial class Methods_C_Fun: AL4.Methods_AL4_object {
public virtual void M_replace_in_expr(AL4.Ref_obj X_E) {
// This throw comes before the counter increment and the try, so this frame neither decrements the
// counter nor catches it; the caller's catch below handles it.
if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter + 1;
AL4.Ref_obj local_EXpr = C_Compiler.NoneObj_C_Compiler.hard_link;
AL4.Ref_obj local_EX = C_Expr.NoneObj_C_Expr.hard_link;
AL4.DynAObjHard local_dA = new AL4.DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
AL4.Ref_obj local_S = C_Statement.NoneObj_C_Statement.hard_link;
AL4.Ref_obj local_a = C_Expr.NoneObj_C_Expr.hard_link;
AL4.Ref_obj local_c = C_Expr.NoneObj_C_Expr.hard_link;
bool local_cond_;
try {
try{
// A none expression ends the walk, as does a nesting level above 10, which bounds how deep one
// replacement pass descends.
if ((AL4.AL4_system.Is_none(X_E) || ((C_Fun) THIS.hard_link.Obj).F_level_expr > 10)) return;
// local_EXpr is the compiler object that holds the E1/E2 counters and limits used in every
// optimization test below.
AL4.AL4_object.Object_assign_hard(ref local_EXpr, C_Fun.M_comp( ((C_Fun) THIS.hard_link.Obj).F_Parse).Obj);
// The level is saved here and restored by the finally at the end, so early returns leave
// F_level_expr unchanged for the caller.
int local_old_level = ((C_Fun) THIS.hard_link.Obj).F_level_expr;
try {
((C_Fun) THIS.hard_link.Obj.write).F_level_expr = ((C_Fun) THIS.hard_link.Obj).F_level_expr + 1;
// Children are processed before this node, so a call's arguments and receiver are already folded
// or inlined when the call itself is considered.
THIS.Do.M_replace_in_expr( ((C_Expr) X_E.Obj).F_Arg1_);
THIS.Do.M_replace_in_expr( ((C_Expr) X_E.Obj).F_Arg2_);
THIS.Do.M_replace_in_expr( ((C_Expr) X_E.Obj).F_Arg3_);
THIS.Do.M_replace_in_expr( ((C_Expr) X_E.Obj).F_This_);
for(int local_i1 = 0, local_lim9 = ((C_Expr) X_E.Obj).F_Items_.Count; local_i1 < local_lim9; local_i1++) {
AL4.AL4_object.Object_assign_hard(ref local_EX, ((C_Expr) X_E.Obj).F_Items_.get_obj((int)local_i1).Obj);
// Each loop step uses up one unit of the global activity counter, and when it drops below zero
// check_long_operation is run; the same pattern repeats in every loop in this code.
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0){
AL4.AL4_system.check_long_operation();
}
THIS.Do.M_replace_in_expr(local_EX);
}
THIS.Do.M_replace_in_expr( ((C_Expr) X_E.Obj).F_Array_);
THIS.Do.M_replace_in_expr( ((C_Expr) X_E.Obj).F_Owned_);
THIS.Do.M_replace_calls_to_functions( ((C_Expr) X_E.Obj).F_Assignments_);
// Before_assign statements are moved into local_dA and the field is emptied before processing, so
// M_replace_calls_to_functions works on a detached list.
if(((C_Expr) X_E.Obj).F_Before_assign_.Count > 0) {
// Deleting the range from 0 to int.MaxValue empties the list whatever its length.
local_dA.Delete_range(0,2147483647);
for(int local_i18 = 0, local_lim19 = ((C_Expr) X_E.Obj).F_Before_assign_.Count; local_i18 < local_lim19; local_i18++) {
AL4.AL4_object.Object_assign_hard(ref local_S, ((C_Expr) X_E.Obj).F_Before_assign_.get_obj((int)local_i18).Obj);
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0){
AL4.AL4_system.check_long_operation();
}
local_dA.Add(local_S);
}
((C_Expr) X_E.Obj).F_Before_assign_.Clear();
THIS.Do.M_replace_calls_to_functions(local_dA);
// Count is read after processing, so every statement left in local_dA, including any that were
// added, is appended back in order.
for(int local_i28 = 0, local_lim29 = local_dA.Count; local_i28 < local_lim29; local_i28++) {
AL4.AL4_object.Object_assign_hard(ref local_S, local_dA.get_obj((int)local_i28).Obj);
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0){
AL4.AL4_system.check_long_operation();
}
((C_Expr) X_E.Obj.write).F_Before_assign_.Add(local_S);
}
}
// Only call expressions are candidates for folding or inlining.
if(((C_Expr) X_E.Obj).F_Operation == 2) {
for(int local_i37 = 0, local_lim38 = ((C_Expr) X_E.Obj).F_Items_.Count; local_i37 < local_lim38; local_i37++) {
AL4.AL4_object.Object_assign_hard(ref local_EX, ((C_Expr) X_E.Obj).F_Items_.get_obj((int)local_i37).Obj);
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0){
AL4.AL4_system.check_long_operation();
}
// If any argument is a field of a variable, the call is left as it is and no optimization is
// tried.
if(C_Fun.M_is_field_of_variable(local_EX)) return;
}
// E1 requires callee modifier bit 3 set and bit 2 clear, and the E1 count below its maximum; the
// same test guards the inlining attempt that follows.
if(((THIS.Do.M_should_optimize("E1") && ((C_Fun) ((C_Expr) X_E.Obj).F_Fun_.Obj).F_Modifiers.get_bool((int)3)) && !((C_Fun) ((C_Expr) X_E.Obj).F_Fun_.Obj).F_Modifiers.get_bool((int)2)) && ((C_Compiler) local_EXpr.Obj).F_Count_E1 < ((C_Compiler) local_EXpr.Obj).Do.M_Maximum_op("E1")) {
// M_returning_const yields an Operation 11 source expression, so the call node is turned into that
// same kind of node, taking the constant's Var_arg.
AL4.AL4_object.Object_assign_hard(ref local_a, ((C_Fun) ((C_Expr) X_E.Obj).F_Fun_.Obj).Do.M_returning_const().Obj);
if((AL4.AL4_system.Is_none(local_a) == false)) {
THIS.Do.M_log_expr(X_E, "E1");
((C_Compiler) local_EXpr.Obj.write).F_Count_E1 = ((C_Compiler) local_EXpr.Obj).F_Count_E1 + 1;
((C_Compiler) local_EXpr.Obj.write).F_Optimizations_count = ((C_Compiler) local_EXpr.Obj).F_Optimizations_count + 1;
((C_Expr) X_E.Obj.write).F_Operation = 11;
AL4.AL4_object.Object_assign_hard(ref ((C_Expr) X_E.Obj.write).F_Var_arg, ((C_Expr) local_a.Obj).F_Var_arg.Obj);
return ;
}
}
// This point is reached only if no constant was found, so the E1 inline path is tried next.
if(((THIS.Do.M_should_optimize("E1") && ((C_Fun) ((C_Expr) X_E.Obj).F_Fun_.Obj).F_Modifiers.get_bool((int)3)) && !((C_Fun) ((C_Expr) X_E.Obj).F_Fun_.Obj).F_Modifiers.get_bool((int)2)) && ((C_Compiler) local_EXpr.Obj).F_Count_E1 < ((C_Compiler) local_EXpr.Obj).Do.M_Maximum_op("E1")) {
AL4.AL4_object.Object_assign_hard(ref local_c, C_Expr.NoneObj_C_Expr.hard_link.Obj);
AL4.AL4_object.Object_assign_hard(ref local_c, ((C_Fun) ((C_Expr) X_E.Obj).F_Fun_.Obj).Do.M_returning_single().Obj);
// Counters are updated only when the body replacement succeeds; a failed replacement falls through
// to the E2 test.
if((AL4.AL4_system.Is_none(local_c) == false && THIS.Do.M_replace_call_fun_with_its_body(X_E, local_c, ((C_Expr) X_E.Obj).F_Fun_))) {
THIS.Do.M_log_expr(X_E, "E1");
((C_Compiler) local_EXpr.Obj.write).F_Count_E1 = ((C_Compiler) local_EXpr.Obj).F_Count_E1 + 1;
((C_Compiler) local_EXpr.Obj.write).F_Optimizations_count = ((C_Compiler) local_EXpr.Obj).F_Optimizations_count + 1;
return ;
}
}
// E2 requires modifier bits 3 and 2 both clear, a callee class with no descendant, a callee that
// does not call base, and the E2 count below its maximum.
if(((((THIS.Do.M_should_optimize("E2") && ((C_Fun) ((C_Expr) X_E.Obj).F_Fun_.Obj).F_Modifiers.get_bool((int)3) == false) && ((C_Fun) ((C_Expr) X_E.Obj).F_Fun_.Obj).F_Modifiers.get_bool((int)2) == false) && ((C_Type) ((C_Fun) ((C_Expr) X_E.Obj).F_Fun_.Obj).Do.M_Class().Obj).F_Has_descendant == false) && ((C_Fun) ((C_Expr) X_E.Obj).F_Fun_.Obj).F_Calls_base == false) && ((C_Compiler) local_EXpr.Obj).F_Count_E2 < ((C_Compiler) local_EXpr.Obj).Do.M_Maximum_op("E2")) {
// The callee must belong to this function's class and be called on the compiler's THIS variable
// (Operation 5); otherwise the method returns without inlining.
local_cond_ = ((C_Fun) ((C_Expr) X_E.Obj).F_Fun_.Obj).Do.M_Class().Obj == THIS.Do.M_Class().Obj;
local_cond_ = local_cond_ && (((C_Expr) ((C_Expr) X_E.Obj).F_This_.Obj).F_Operation == 5 && ((C_Expr) ((C_Expr) X_E.Obj).F_This_.Obj).F_Var_arg.Obj == ((C_Compiler) C_Fun.M_comp( ((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).F_THIS_var.Obj);
if((local_cond_ == false)) return ;
AL4.AL4_object.Object_assign_hard(ref local_c, ((C_Fun) ((C_Expr) X_E.Obj).F_Fun_.Obj).Do.M_returning_single().Obj);
if((AL4.AL4_system.Is_none(local_c) == false && THIS.Do.M_replace_call_fun_with_its_body(X_E, local_c, ((C_Expr) X_E.Obj).F_Fun_))) {
THIS.Do.M_log_expr(X_E, "E2");
((C_Compiler) local_EXpr.Obj.write).F_Count_E2 = ((C_Compiler) local_EXpr.Obj).F_Count_E2 + 1;
((C_Compiler) local_EXpr.Obj.write).F_Optimizations_count = ((C_Compiler) local_EXpr.Obj).F_Optimizations_count + 1;
}
}
}
}
finally { ((C_Fun) THIS.hard_link.Obj.write).F_level_expr = local_old_level; }
} catch (System.OutOfMemoryException local_e86) {
AL4.AL4_system.Any_exception(local_e86);
// An error is reported once, rethrown while an outer frame is still counted, and swallowed at the
// outermost call, where the counter is 1.
if (AL4.AL4_system.Recursion_counter >  1) throw;
return ;
} catch (AL4.TooDeepRecursionException local_e87) {
AL4.AL4_system.Any_exception(local_e87);
if (AL4.AL4_system.Recursion_counter >  1) throw;
return ;
}
}
finally {
// The counter is decremented here for every call that got past the depth check, whether it
// returned normally or threw.
AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter - 1;
local_EXpr.Ref_dec_hard();local_EX.Ref_dec_hard();local_dA.Clear();local_S.Ref_dec_hard();local_a.Ref_dec_hard();local_c.Ref_dec_hard();
}
}
/// <summary>
/// Returns a call's constant value if the body's only statement, apart from Work 15 statements, is
/// the final one and assigns an Operation 11 source to the Result variable. For a block [Work 15,
/// Result := const] it returns that source; for [Result := const, Work 15] it returns none.
/// </summary>
public virtual AL4.Ref_obj M_returning_const() {
AL4.Ref_obj local_RESULT = C_Expr.NoneObj_C_Expr.hard_link;
AL4.Ref_obj local_s = C_Statement.NoneObj_C_Statement.hard_link;
try {
for(int local_i5 = 0, local_lim6 = ((C_Fun) THIS.hard_link.Obj).F_Block.Count; local_i5 < local_lim6; local_i5++) {
AL4.AL4_object.Object_assign_hard(ref local_s, ((C_Fun) THIS.hard_link.Obj).F_Block.get_obj((int)local_i5).Obj);
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0){
AL4.AL4_system.check_long_operation();
}
if(((C_Statement) local_s.Obj).F_Work == 15) continue;
// The first statement that is not skipped decides the result: it must be the last one, so any
// other statement before it makes the function non-constant.
if(local_i5 == local_lim6 - 1 && ((((C_Statement) local_s.Obj).F_Work == 0 && ((C_Expr) ((C_Assign) AL4.AL4_system.As_obj(local_s, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Operation == 5) && ((C_Expr) ((C_Assign) AL4.AL4_system.As_obj(local_s, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Var_arg.Obj == ((C_Fun) THIS.hard_link.Obj).F_Result.Obj) && ((C_Expr) ((C_Assign) AL4.AL4_system.As_obj(local_s, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj).F_Operation == 11) {
AL4.AL4_object.Object_assign_hard(ref local_RESULT, ((C_Assign) AL4.AL4_system.As_obj(local_s, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj);
return local_RESULT;
}
AL4.AL4_object.Object_assign_hard(ref local_RESULT, C_Expr.NoneObj_C_Expr.hard_link.Obj);
return local_RESULT;
}
// An empty block, or one with only Work 15 statements, gives none.
return local_RESULT;
}
finally {
local_s.Ref_dec_hard();
}
}
/// <summary>
/// Tells whether a function directly calls any function with modifier bit 2 set, computing the
/// answer once and caching it in F_is_calling_natives.
/// </summary>
public virtual bool M_Calling_natives() {
bool local_RESULT = false;
AL4.Ref_obj local_f = C_Fun.NoneObj_C_Fun.hard_link;
try {
// The found flag is set before the scan, so later calls only read the cached F_is_calling_natives.
if(((C_Fun) THIS.hard_link.Obj).F_found_is_calling_natives == false) {
((C_Fun) THIS.hard_link.Obj.write).F_found_is_calling_natives = true;
for(int local_i9 = 0, local_lim10 = ((C_Fun) THIS.hard_link.Obj).F_Call_functions_.Count; local_i9 < local_lim10; local_i9++) {
AL4.AL4_object.Object_assign_hard(ref local_f, ((C_Fun) THIS.hard_link.Obj).F_Call_functions_.get_obj((int)local_i9).Obj);
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0){
AL4.AL4_system.check_long_operation();
}
if(((C_Fun) local_f.Obj).F_Modifiers.get_bool((int)2)) {
((C_Fun) THIS.hard_link.Obj.write).F_is_calling_natives = true;
break;
}
}
}
local_RESULT = ((C_Fun) THIS.hard_link.Obj).F_is_calling_natives;
return local_RESULT;
}
finally {
local_f.Ref_dec_hard();
}
}
/// <summary>
/// Finds the expression a function returns when its body, ignoring Work 15 statements, consists
/// only of one assignment to Result with no nested statements or assignments in its source. For
/// [Result := a + b] it gives a + b; for [Result := x; Result := y] it gives none.
/// </summary>
public virtual AL4.Ref_obj M_returning_single() {
AL4.Ref_obj local_RESULT = C_Expr.NoneObj_C_Expr.hard_link;
AL4.Ref_obj local_s = C_Statement.NoneObj_C_Statement.hard_link;
try {
// Functions without a Result variable, or with modifier bit 2, are never candidates.
if((AL4.AL4_system.Is_none(((C_Fun) THIS.hard_link.Obj).F_Result) || ((C_Fun) THIS.hard_link.Obj).F_Modifiers.get_bool((int)2))) return local_RESULT;
for(int local_i6 = 0, local_lim7 = ((C_Fun) THIS.hard_link.Obj).F_Block.Count; local_i6 < local_lim7; local_i6++) {
AL4.AL4_object.Object_assign_hard(ref local_s, ((C_Fun) THIS.hard_link.Obj).F_Block.get_obj((int)local_i6).Obj);
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0){
AL4.AL4_system.check_long_operation();
}
if(((C_Statement) local_s.Obj).F_Work == 15) continue;
if(((((C_Statement) local_s.Obj).F_Work == 0 && ((C_Expr) ((C_Assign) AL4.AL4_system.As_obj(local_s, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Var_arg.Obj == ((C_Fun) THIS.hard_link.Obj).F_Result.Obj) && C_Fun.M_nested_statements( ((C_Assign) AL4.AL4_system.As_obj(local_s, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source) == false)) {
// A second assignment to Result means there is no single return expression.
if(AL4.AL4_system.Is_none(local_RESULT) == false) {
AL4.AL4_object.Object_assign_hard(ref local_RESULT, C_Expr.NoneObj_C_Expr.hard_link.Obj);
return local_RESULT;
}
AL4.AL4_object.Object_assign_hard(ref local_RESULT, ((C_Assign) AL4.AL4_system.As_obj(local_s, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj);
// A source containing assignments cannot be inlined, so it resets the result to none; one without
// them stays as the candidate while scanning continues.
if(C_Fun.M_has_assignments(local_RESULT) == false) {
continue;
}
AL4.AL4_object.Object_assign_hard(ref local_RESULT, C_Expr.NoneObj_C_Expr.hard_link.Obj);
return local_RESULT;
}
// Any statement other than a qualifying Result assignment rules the function out.
AL4.AL4_object.Object_assign_hard(ref local_RESULT, C_Expr.NoneObj_C_Expr.hard_link.Obj);
return local_RESULT;
}
return local_RESULT;
}
finally {
local_s.Ref_dec_hard();
}
}
/// <summary>
/// Overwrites the call node X_E in place with a copy of X_Body_of and returns true; it returns
/// false, leaving X_E unchanged, if nesting is too deep, an argument is a field of a variable, or
/// the copy fails or yields a call on a receiver other than THIS.
/// </summary>
public virtual bool M_replace_call_fun_with_its_body(AL4.Ref_obj X_E, AL4.Ref_obj X_Body_of, AL4.Ref_obj X_Calling) {
bool local_RESULT = false;
AL4.Ref_obj local_v = C_Var.NoneObj_C_Var.hard_link;
AL4.Ref_obj local_d = C_Expr.NoneObj_C_Expr.hard_link;
AL4.Ref_obj local_e = C_Expr.NoneObj_C_Expr.hard_link;
try {
if(((C_Fun) THIS.hard_link.Obj).F_level_expr > 10) return local_RESULT;
int local_old_level = ((C_Fun) THIS.hard_link.Obj).F_level_expr;
try {
((C_Fun) THIS.hard_link.Obj.write).F_level_expr = ((C_Fun) THIS.hard_link.Obj).F_level_expr + 1;
((C_Fun) THIS.hard_link.Obj).F_formal_p.Clear();
((C_Fun) THIS.hard_link.Obj).F_actual_p.Clear();
for(int local_i10 = 0, local_lim11 = ((C_Fun) X_Calling.Obj).F_Param.Count; local_i10 < local_lim11; local_i10++) {
AL4.AL4_object.Object_assign_hard(ref local_v, ((C_Fun) X_Calling.Obj).F_Param.get_obj((int)local_i10).Obj);
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0){
AL4.AL4_system.check_long_operation();
}
((C_Fun) THIS.hard_link.Obj.write).F_formal_p.Add(local_v);
}
for(int local_i16 = 0, local_lim17 = ((C_Expr) X_E.Obj).F_Items_.Count; local_i16 < local_lim17; local_i16++) {
AL4.AL4_object.Object_assign_hard(ref local_d, ((C_Expr) X_E.Obj).F_Items_.get_obj((int)local_i16).Obj);
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0){
AL4.AL4_system.check_long_operation();
}
// Bailing out here happens before X_E is changed, so the call stays intact.
if(C_Fun.M_is_field_of_variable(local_d)) return local_RESULT;
((C_Fun) THIS.hard_link.Obj.write).F_actual_p.Add(local_d);
}
AL4.AL4_object.Object_assign_hard(ref ((C_Fun) THIS.hard_link.Obj.write).F_actual_this, ((C_Expr) X_E.Obj).F_This_.Obj);
((C_Fun) THIS.hard_link.Obj.write).F_failed_copy_expr = false;
AL4.AL4_object.Object_assign_hard(ref local_e, THIS.Do.M_copy_expr(X_Body_of).Obj);
// A copy that is itself a call on some receiver other than the compiler's THIS expression is not
// spliced in.
if(((((C_Expr) local_e.Obj).F_Operation == 2 && AL4.AL4_system.Is_none(((C_Expr) local_e.Obj).F_This_) == false) && ((C_Expr) local_e.Obj).F_This_.Obj != ((C_Compiler) C_Fun.M_comp( ((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).F_THIS_expr.Obj)) return local_RESULT;
if(((C_Fun) THIS.hard_link.Obj).F_failed_copy_expr) return local_RESULT;
// Example: with Total_replace_index 3 and an empty Replace_index, X_E gets "iRepl3_" and the
// counter becomes 4; a later inline into the same node appends "iRepl4_".
int local_i = ((C_Compiler) C_Fun.M_comp( ((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).F_Total_replace_index;
((C_Expr) X_E.Obj.write).F_Replace_index = ((C_Expr) X_E.Obj).F_Replace_index + "iRepl" + AL4.AL4_system.Str(((C_Compiler) C_Fun.M_comp( ((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).F_Total_replace_index) + "_";
((C_Compiler) C_Fun.M_comp( ((C_Fun) THIS.hard_link.Obj).F_Parse).Obj.write).F_Total_replace_index = ((C_Compiler) C_Fun.M_comp( ((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).F_Total_replace_index + 1;
// From here the copied expression's fields replace X_E's, so X_E keeps its identity while taking
// the body's shape.
AL4.AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_This_, ((C_Expr) local_e.Obj).F_This_.Obj);
((C_Expr) X_E.Obj.write).F_Operation = ((C_Expr) local_e.Obj).F_Operation;
((C_Expr) X_E.Obj.write).F_Sign = ((C_Expr) local_e.Obj).F_Sign;
AL4.AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Type_obj_, ((C_Expr) local_e.Obj).F_Type_obj_.Obj);
AL4.AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Arg1_, ((C_Expr) local_e.Obj).F_Arg1_.Obj);
AL4.AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Arg2_, ((C_Expr) local_e.Obj).F_Arg2_.Obj);
AL4.AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Arg3_, ((C_Expr) local_e.Obj).F_Arg3_.Obj);
AL4.AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Fun_, ((C_Expr) local_e.Obj).F_Fun_.Obj);
((C_Expr) X_E.Obj).F_Items_.Clear();
// Each item is copied again rather than shared with local_e.
for(int local_i30 = 0, local_lim31 = ((C_Expr) local_e.Obj).F_Items_.Count; local_i30 < local_lim31; local_i30++) {
AL4.AL4_object.Object_assign_hard(ref local_d, ((C_Expr) local_e.Obj).F_Items_.get_obj((int)local_i30).Obj);
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0){
AL4.AL4_system.check_long_operation();
}
((C_Expr) X_E.Obj.write).F_Items_.Add(THIS.Do.M_copy_expr(local_d));
}
AL4.AL4_object.Object_assign_hard(ref ((C_Expr) X_E.Obj.write).F_Var_arg, ((C_Expr) local_e.Obj).F_Var_arg.Obj);
// When the inlined expression has no receiver and the callee lacks modifier bit 3, a THIS variable
// expression of the current class is built and attached as X_E's receiver.
if((AL4.AL4_system.Is_none(((C_Expr) X_E.Obj).F_This_) && ((C_Fun) X_Calling.Obj).F_Modifiers.get_bool((int)3) == false)) {
AL4.AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_This_, C_Expr.New().Owned_by(X_E).Obj);
((C_Expr) ((C_Expr) X_E.Obj).F_This_.Obj.write).F_Operation = 5;
AL4.AL4_object.Object_assign_hard(ref ((C_Expr) ((C_Expr) X_E.Obj).F_This_.Obj.write).F_Var_arg, C_Var.New().Obj);
((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_This_.Obj).F_Var_arg.Obj.write).F_Names.Add("THIS");
((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_This_.Obj).F_Var_arg.Obj.write).F_Constant_value = "this";
((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_This_.Obj).F_Var_arg.Obj.write).F_Line = -1;
AL4.AL4_object.Object_assign_weak(ref ((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_This_.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler) C_Fun.M_comp( ((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);
((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_This_.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_This_.Obj).F_Var_arg.Obj).Do.M_Set_final_name("this");
}
((C_Expr) X_E.Obj.write).F_Is_const = ((C_Expr) local_e.Obj).F_Is_const;
// True is set only after every field has been transferred; all earlier exits return false.
local_RESULT = true;
}
finally { ((C_Fun) THIS.hard_link.Obj.write).F_level_expr = local_old_level; }
return local_RESULT;
} catch (System.OutOfMemoryException local_e90) {
AL4.AL4_system.Any_exception(local_e90);
// Out-of-memory is reported, then rethrown in nested frames and turned into false at the outermost
// level.
if (AL4.AL4_system.Recursion_counter >  1) throw;
return false;
}
finally {
local_v.Ref_dec_hard();local_d.Ref_dec_hard();local_e.Ref_dec_hard();
}
}
}
}
