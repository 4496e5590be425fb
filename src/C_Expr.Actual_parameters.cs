/*
 * Validates and rewrites parsed expressions for function calls, clones and array indexing, and
 * reports problems through the parser's M_Err. It can list a function's parameter types as text.
 * It can wrap an expression in a clone call or check that it may stand uncloned. It checks call
 * arguments against parameters after choosing among overloads, looks up enum items, and parses an
 * index that follows an array expression. Local Ref_obj handles start as None hard links, are
 * filled with Object_assign_hard or Object_assign_weak, and are released with Ref_dec_hard in
 * finally blocks. Loops decrement the global activity counter and call check_long_operation once
 * it drops below zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AL4;

namespace AL4_project {
public partial class C_Expr : AL4_object {
/// <summary>
/// Joins the first name of each parameter's type with ", ". For example, parameters typed A and B
/// give "A, B", and a function with no parameters gives "". X_F must hold a C_Fun.
/// </summary>
public static string M_param_types(Ref_obj X_F) {
string V_S = "";
Ref_obj V_P = C_Var.NoneObj_C_Var.hard_link;
try {
for (int V_Count = ((C_Fun)X_F.Obj).F_Param.Count, V_I = 0; V_I < V_Count; V_I++) {
AL4_object.Object_assign_hard(ref V_P, ((C_Fun)X_F.Obj).F_Param.get_obj(V_I).Obj);
if (--AL4_system.global_activity_counter < 0) {
AL4_system.check_long_operation();
}
// An empty accumulator marks the first item, so the separator goes only between names.
if (!"".Equals(V_S)) {
V_S += ", ";
}
V_S += ((C_Type)((C_Var)V_P.Obj).F_Type_.Obj).F_Names.get_str(0);
}
return V_S;
}
catch (OutOfMemoryException V_Ex) {
AL4_system.Any_exception(V_Ex);
// An out-of-memory error is rethrown when Recursion_counter is above 1; otherwise the caller gets
// "".
if (AL4_system.Recursion_counter > 1) throw;
return "";
}
finally {
V_P.Ref_dec_hard();
}
}
/// <summary>
/// Returns an empty string whatever X_S holds, so text passed through it adds nothing to a message.
/// </summary>
public static string M_debug(string X_S) {
string V_S = "";
return V_S;
}
/// <summary>
/// Acts only on expressions whose type kind is 7. A call that is operation 4 to system function 30
/// or 31 is left alone. With clone-by-default on, X_E is rewritten in place into a clone call
/// wrapping a copy of itself. Otherwise only operations 2, 3 and 8, or a variable whose first name
/// starts with "_", pass without an error.
/// </summary>
public static void M_Check_structure_clone_dismiss(Ref_obj X_E, Ref_obj X_Parse) {
Ref_obj V_E = NoneObj_C_Expr.hard_link;
Ref_obj V_Item = NoneObj_C_Expr.hard_link;
try {
if (((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_Kind != 7) {
return;
}
if (((C_Expr)X_E.Obj).F_Operation == 4) {
byte[] V_Clone_funs = (new byte[]{(byte)30, (byte)31});
if (AL4_system.ArrayContains(V_Clone_funs, ((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_System_fun)) {
return;
}
}
if (((C_Parser)X_Parse.Obj).F_Clone_by_default) {
// The copy takes over X_E's contents so that X_E itself can become the clone call.
AL4_object.Object_assign_hard(ref V_E, New().Owned_by(X_E).Obj);
((C_Expr)V_E.Obj.write).F_Operation = ((C_Expr)X_E.Obj).F_Operation;
((C_Expr)V_E.Obj.write).F_Sign = ((C_Expr)X_E.Obj).F_Sign;
AL4_object.Object_assign_weak(ref ((C_Expr)V_E.Obj.write).F_Arg1_, ((C_Expr)X_E.Obj).F_Arg1_.Obj);
AL4_object.Object_assign_weak(ref ((C_Expr)V_E.Obj.write).F_Arg2_, ((C_Expr)X_E.Obj).F_Arg2_.Obj);
AL4_object.Object_assign_weak(ref ((C_Expr)V_E.Obj.write).F_Arg3_, ((C_Expr)X_E.Obj).F_Arg3_.Obj);
AL4_object.Object_assign_weak(ref ((C_Expr)V_E.Obj.write).F_This_, ((C_Expr)X_E.Obj).F_This_.Obj);
// Stores the type computed by M_Type_expr, which is copied back onto X_E once X_E becomes the
// clone call.
AL4_object.Object_assign_weak(ref ((C_Expr)V_E.Obj.write).F_Type_obj_, ((C_Expr)X_E.Obj).Do.M_Type_expr().Obj);
// F_Var_arg is assigned as a hard link, while the other links are weak.
AL4_object.Object_assign_hard(ref ((C_Expr)V_E.Obj.write).F_Var_arg, ((C_Expr)X_E.Obj).F_Var_arg.Obj);
AL4_object.Object_assign_weak(ref ((C_Expr)V_E.Obj.write).F_Fun_, ((C_Expr)X_E.Obj).F_Fun_.Obj);
// The copy's item list receives the same item objects; X_E's list is cleared only afterwards.
for (int V_Count = ((C_Expr)X_E.Obj).F_Items_.Count, V_I = 0; V_I < V_Count; V_I++) {
AL4_object.Object_assign_hard(ref V_Item, ((C_Expr)X_E.Obj).F_Items_.get_obj(V_I).Obj);
if (--AL4_system.global_activity_counter < 0) {
AL4_system.check_long_operation();
}
((C_Expr)V_E.Obj.write).F_Items_.Add(V_Item);
}
((C_Expr)X_E.Obj.write).F_Operation = 4;
AL4_object.Object_assign_weak(ref ((C_Expr)X_E.Obj.write).F_Fun_, ((C_Compiler)AL4_system.As_obj(((C_Parser)X_Parse.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_SYSFUN_Clone.Obj);
AL4_object.Object_assign_weak(ref ((C_Expr)X_E.Obj.write).F_Type_obj_, ((C_Expr)V_E.Obj).F_Type_obj_.Obj);
((C_Expr)X_E.Obj).F_Items_.Clear();
((C_Expr)X_E.Obj.write).F_Items_.Add(V_E);
return;
}
byte[] V_Ops = (new byte[]{(byte)2, (byte)3});
if (AL4_system.ArrayContains(V_Ops, ((C_Expr)X_E.Obj).F_Operation)) {
return;
}
if (((C_Expr)X_E.Obj).F_Operation == 8) {
return;
}
// Only the first name's first symbol is compared with "_".
if ("_".Equals(AL4_system.Single_symbol(((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Names.get_str(0), 0))) {
return;
}
((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[79 + First_localize_item] + M_debug(" [2] operation=" + Names_E_operation[((C_Expr)X_E.Obj).F_Operation] + " var=" + ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).Do.M_Whole_name()));
}
catch (OutOfMemoryException V_Ex) {
AL4_system.Any_exception(V_Ex);
if (AL4_system.Recursion_counter > 1) throw;
return;
}
finally {
V_E.Ref_dec_hard();
V_Item.Ref_dec_hard();
}
}
/// <summary>
/// Resolves overloads first, then checks each argument against its parameter. If the function still
/// has overloads after resolution, as when no candidate matched, the call is also reported as
/// ambiguous. X_Pos must hold a parser position for each argument item.
/// </summary>
public static void M_check_actual_parameters(Ref_obj X_Op, Ref_obj X_Parse, ArrayInt X_Pos) {
string V_S = "";
Ref_obj V_E = NoneObj_C_Expr.hard_link;
Ref_obj V_P = C_Var.NoneObj_C_Var.hard_link;
Ref_obj V_O = NoneObj_C_Expr.hard_link;
try {
if (((C_Fun)((C_Expr)X_Op.Obj).F_Fun_.Obj).F_Overloaded_.Count > 0) {
M_find_matching_overloaded(X_Op, X_Parse);
}
if (((C_Fun)((C_Expr)X_Op.Obj).F_Fun_.Obj).F_Overloaded_.Count > 0) {
V_S = ((C_Type)((C_Fun)((C_Expr)X_Op.Obj).F_Fun_.Obj).Do.M_Class().Obj).Do.M_Whole_name();
V_S = V_S + "." + ((C_Fun)((C_Expr)X_Op.Obj).F_Fun_.Obj).Do.M_Whole_name();
((C_Parser)X_Parse.Obj).Do.M_Err("Ambiguous overloaded function call: " + V_S);
}
for (int V_Count = ((C_Expr)X_Op.Obj).F_Items_.Count, V_I = 0; V_I < V_Count; V_I++) {
AL4_object.Object_assign_hard(ref V_E, ((C_Expr)X_Op.Obj).F_Items_.get_obj(V_I).Obj);
if (--AL4_system.global_activity_counter < 0) {
AL4_system.check_long_operation();
}
// Errors for argument i are reported at X_Pos[i], and the finally block puts the parser back where
// it was, even if a check throws.
int V_Saved_pos = ((C_Parser)X_Parse.Obj).F_Pos;
try {
((C_Parser)X_Parse.Obj.write).F_Pos = X_Pos.get_int(V_I);
AL4_object.Object_assign_hard(ref V_P, ((C_Fun)((C_Expr)X_Op.Obj).F_Fun_.Obj).F_Param.get_obj(V_I).Obj);
// A temporary operation-5 expression naming the parameter acts as an assignment target, so the
// argument is checked as if assigned to the parameter.
AL4_object.Object_assign_hard(ref V_O, New().Obj);
((C_Expr)V_O.Obj.write).F_Operation = 5;
AL4_object.Object_assign_hard(ref ((C_Expr)V_O.Obj.write).F_Var_arg, V_P.Obj);
((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).Do.M_Assign_check_compat(V_O, V_E);
// Array-ness must match both ways. A parameter that is an array but not fixed also rejects a fixed
// argument.
if (((C_Expr)V_E.Obj).Do.M_Is_array() != ((C_Var)V_P.Obj).F_Is_array) {
((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[80 + First_localize_item] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
}
if (((C_Var)V_P.Obj).F_Is_array && !((C_Var)V_P.Obj).F_Is_fixed && ((C_Expr)V_E.Obj).Do.M_Is_fixed()) {
((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[81 + First_localize_item] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
}
}
finally {
((C_Parser)X_Parse.Obj.write).F_Pos = V_Saved_pos;
}
}
}
catch (OutOfMemoryException V_Ex) {
AL4_system.Any_exception(V_Ex);
if (AL4_system.Recursion_counter > 1) throw;
return;
}
finally {
V_E.Ref_dec_hard();
V_P.Ref_dec_hard();
V_O.Ref_dec_hard();
}
}
/// <summary>
/// Tries overloads in list order, and the first whose every parameter is compatible with the
/// argument at the same index wins. The winner replaces the call's function in the current
/// function's call list and in X_Op.F_Fun_, and is returned. If none matches, an error is reported
/// and a None link is returned.
/// </summary>
public static Ref_obj M_find_matching_overloaded(Ref_obj X_Op, Ref_obj X_Parse) {
Ref_obj V_Var = C_Fun.NoneObj_C_Fun.hard_link;
Ref_obj V_F = C_Fun.NoneObj_C_Fun.hard_link;
Ref_obj V_P = C_Var.NoneObj_C_Var.hard_link;
Ref_obj V_E = NoneObj_C_Expr.hard_link;
Ref_obj V_Fun = C_Fun.NoneObj_C_Fun.hard_link;
try {
for (int V_Count = ((C_Fun)((C_Expr)X_Op.Obj).F_Fun_.Obj).F_Overloaded_.Count, V_I = 0; V_I < V_Count; V_I++) {
AL4_object.Object_assign_hard(ref V_F, ((C_Fun)((C_Expr)X_Op.Obj).F_Fun_.Obj).F_Overloaded_.get_obj(V_I).Obj);
if (--AL4_system.global_activity_counter < 0) {
AL4_system.check_long_operation();
}
bool V_Match = true;
// An overload with no parameters matches immediately.
for (int V_Params = ((C_Fun)V_F.Obj).F_Param.Count, V_J = 0; V_J < V_Params; V_J++) {
AL4_object.Object_assign_hard(ref V_P, ((C_Fun)V_F.Obj).F_Param.get_obj(V_J).Obj);
if (--AL4_system.global_activity_counter < 0) {
AL4_system.check_long_operation();
}
AL4_object.Object_assign_hard(ref V_E, New().Obj);
((C_Expr)V_E.Obj.write).F_Operation = 5;
AL4_object.Object_assign_hard(ref ((C_Expr)V_E.Obj.write).F_Var_arg, V_P.Obj);
if (!((C_Fun)V_F.Obj).Do.M_Check_compat(V_E, ((C_Expr)X_Op.Obj).F_Items_.get_obj(V_J))) {
V_Match = false;
break;
}
}
if (!V_Match) {
continue;
}
// The old target is removed before the chosen overload is added, so the caller list names the
// resolved function.
AL4_object.Object_assign_hard(ref V_Fun, ((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj);
((C_Fun)V_Fun.Obj).F_Call_functions_.Remove(((C_Expr)X_Op.Obj).F_Fun_);
((C_Fun)V_Fun.Obj.write).F_Call_functions_.Add(V_F);
AL4_object.Object_assign_weak(ref ((C_Expr)X_Op.Obj.write).F_Fun_, V_F.Obj);
AL4_object.Object_assign_hard(ref V_Var, V_F.Obj);
return V_Var;
}
((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[82 + First_localize_item] + ": " + ((C_Fun)((C_Expr)X_Op.Obj).F_Fun_.Obj).F_Names.get_str(0));
return V_Var;
}
catch (OutOfMemoryException V_Ex) {
AL4_system.Any_exception(V_Ex);
if (AL4_system.Recursion_counter > 1) throw;
return C_Fun.NoneObj_C_Fun.hard_link;
}
finally {
V_F.Ref_dec_hard();
V_P.Ref_dec_hard();
V_E.Ref_dec_hard();
V_Fun.Ref_dec_hard();
}
}
/// <summary>
/// Treats X_E as a type and, if the named item exists, returns a new operation-11 expression
/// referring to it; otherwise it returns a None expression. Exceptions are not caught here.
/// </summary>
public static Ref_obj M_search_enum_item(string X_Name, Ref_obj X_E) {
Ref_obj V_Expr = NoneObj_C_Expr.hard_link;
Ref_obj V_Item_ = C_Var.NoneObj_C_Var.hard_link;
try {
AL4_object.Object_assign_hard(ref V_Item_, ((C_Type)X_E.Obj).Do.M_Search_enum_item(X_Name).Obj);
if (!AL4_system.Is_none(V_Item_)) {
AL4_object.Object_assign_hard(ref V_Expr, New().Obj);
((C_Expr)V_Expr.Obj.write).F_Operation = 11;
AL4_object.Object_assign_hard(ref ((C_Expr)V_Expr.Obj.write).F_Var_arg, V_Item_.Obj);
}
return V_Expr;
}
finally {
V_Item_.Ref_dec_hard();
}
}
/// <summary>
/// Parses the index after an array expression and builds an operation-6 node with the array as Arg1
/// and the index as Arg2. While parsing, the compiler's current array is set to X_E and the current
/// function's left-side flag is cleared. Both are restored in finally blocks before "]" is
/// required.
/// </summary>
public static Ref_obj M_chain_index(Ref_obj X_E, Ref_obj X_Parse) {
Ref_obj V_Var = NoneObj_C_Expr.hard_link;
int V_At_pos = 0;
Ref_obj V_E = NoneObj_C_Expr.hard_link;
bool V_Allowed = false;
try {
Ref_obj V_Saved_array = NoneObj_C_Expr.hard_link;
AL4_object.Object_assign_hard(ref V_Saved_array, ((C_Compiler)M_comp(X_Parse).Obj).F_Current_array.Obj);
try {
AL4_object.Object_assign_hard(ref ((C_Compiler)M_comp(X_Parse).Obj.write).F_Current_array, X_E.Obj);
bool V_Saved_left_side = ((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Left_side;
try {
((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Left_side = false;
// The node's position is taken before the index is parsed, so it points at the start of the index.
V_At_pos = ((C_Parser)X_Parse.Obj).F_Pos;
// With a size type of kind 4, the index type must agree in its first two names and share the same
// base type.
if (((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Size_type_.Obj).F_Kind == 4) {
AL4_object.Object_assign_hard_noincref(ref V_E, M_Recognize(X_Parse).Obj);
((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(V_E);
if (((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Size_type_.Obj).F_Kind == 4) {
V_Allowed = ((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Size_type_.Obj).F_Names.get_str(0).Equals(((C_Type)((C_Expr)V_E.Obj).Do.M_Type_expr().Obj).F_Names.get_str(0))
 && ((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Size_type_.Obj).F_Names.get_str(1).Equals(((C_Type)((C_Expr)V_E.Obj).Do.M_Type_expr().Obj).F_Names.get_str(1))
 && ((C_Type)((C_Expr)V_E.Obj).Do.M_Type_expr().Obj).F_Base_.Obj == ((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Size_type_.Obj).F_Base_.Obj;
}
else {
V_Allowed = ((C_Expr)V_E.Obj).Do.M_Type_expr().Obj == ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Size_type_.Obj;
}
// A mismatched index is still accepted when it is an operation-2 call to the compiler's index
// system function.
if (!V_Allowed && (((C_Expr)V_E.Obj).F_Operation != 2 || ((C_Expr)V_E.Obj).F_Fun_.Obj != ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Index.Obj)) {
((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[87 + First_localize_item] + ": " + ((C_Type)((C_Expr)V_E.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name()
 + "(" + AL4_system.Localize_str[88 + First_localize_item] + ": " + ((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Size_type_.Obj).Do.M_Whole_name() + ")");
}
}
else {
AL4_object.Object_assign_hard_noincref(ref V_E, M_Recognize_typed(X_Parse, 1).Obj);
((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(V_E);
}
AL4_object.Object_assign_hard(ref V_Var, New().Obj);
((C_Expr)V_Var.Obj.write).F_Operation = 6;
AL4_object.Object_assign_weak(ref ((C_Expr)V_Var.Obj.write).F_Arg1_, X_E.Obj);
AL4_object.Object_assign_weak(ref ((C_Expr)V_Var.Obj.write).F_Arg2_, V_E.Obj);
((C_Expr)V_Var.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
((C_Expr)V_Var.Obj.write).F_At_pos = V_At_pos;
// An optional "TO" bound is parsed into Arg3 and is allowed only on arrays or expressions of type
// kind 3.
if (((C_Parser)X_Parse.Obj).Do.M_Symbol("TO")) {
if (!((C_Expr)X_E.Obj).Do.M_Is_array() && ((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_Kind != 3) {
((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[89 + First_localize_item] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
}
AL4_object.Object_assign_weak_noincref(ref ((C_Expr)V_Var.Obj.write).F_Arg3_, M_Recognize_typed(X_Parse, 1).Obj);
((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(((C_Expr)V_Var.Obj).F_Arg3_);
}
}
finally {
((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Left_side = V_Saved_left_side;
}
}
finally {
AL4_object.Object_assign_hard(ref ((C_Compiler)M_comp(X_Parse).Obj.write).F_Current_array, V_Saved_array.Obj);
}
((C_Parser)X_Parse.Obj).Do.M_Wait("]");
return V_Var;
}
catch (OutOfMemoryException V_Ex) {
AL4_system.Any_exception(V_Ex);
if (AL4_system.Recursion_counter > 1) throw;
return NoneObj_C_Expr.hard_link;
}
finally {
V_E.Ref_dec_hard();
}
}
}
}
