/*
 * Parses what follows a dot after an already built expression X_V and returns the C_Expr node for
 * it. The possible forms are a type in braces, an indexer function named "." reached through "[",
 * a field access, or a method call. The compiler's current class and current function supply the
 * context for the access, friend and import checks. Values whose type kind is neither 5 nor 7,
 * arrays, and names that match no field or method are handed to M_chain_fun_of_val, the last case
 * only after the parser is rewound to the dot. A method that passes its checks is turned into a
 * call node by M_Operation_call_fun.
 */
using System;
using AL4;

namespace AL4_project
{
public partial class C_Expr : AL4_object
{
/// <summary>
/// Returns a node that the caller owns; on an out-of-memory failure at the outermost recursion
/// level it returns the None expression instead.
/// </summary>
public static Ref_obj M_chain_field_or_fun(Ref_obj X_V,Ref_obj X_Parse)
{
// Every local reference starts as the matching None object, so the finally block can release all
// of them without null checks, whichever return path was taken.
Ref_obj Result_ = NoneObj_C_Expr.hard_link;
Ref_obj Comp_ = C_Type.NoneObj_C_Type.hard_link;
Ref_obj This_fun_ = C_Fun.NoneObj_C_Fun.hard_link;
Ref_obj Var_ = C_Var.NoneObj_C_Var.hard_link;
Ref_obj Fun_ = C_Fun.NoneObj_C_Fun.hard_link;
Ref_obj Fun2_ = C_Fun.NoneObj_C_Fun.hard_link;
Ref_obj Type2_ = C_Type.NoneObj_C_Type.hard_link;
bool Is_array_item_ = false;
bool Parenth_ = false;
bool Allow_ = false;
int Pos_ = 0;
string Fun_name_ = "";
string Mess_ = "";
int N_;
try {
Object_assign_hard(ref (Comp_), (M_comp(X_Parse).Obj as C_Compiler).F_Current_class.Obj);
Object_assign_hard(ref (This_fun_), (M_comp(X_Parse).Obj as C_Compiler).F_Current_fun.Obj);
// Only type kinds 5 and 7 go further here; every other kind, and any array, goes to
// M_chain_fun_of_val before the dot is consumed.
Is_array_item_ = !AL4.AL4_system.ArrayContains(new byte[] {5,7}, ((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).F_Kind);
Is_array_item_ = Is_array_item_ || (X_V.Obj as AL4_project.C_Expr).Do.M_Is_array();
if (Is_array_item_) {
Object_assign_hard_noincref(ref (Result_), M_chain_fun_of_val(X_V,X_Parse).Obj);
return Result_;
}
// The position is saved before the dot. It becomes the node's column and is the rewind point if no
// member is found.
Pos_ = (X_Parse.Obj as C_Parser).F_Pos;
(X_Parse.Obj as C_Parser).Do.M_Wait(".");
if ((X_Parse.Obj as C_Parser).Do.M_Next_symbol("{"))
{
// The braces form needs a non-array value of kind 5; otherwise an error is reported, but the node
// is still built.
Parenth_ = (X_V.Obj as AL4_project.C_Expr).Do.M_Is_array();
if (Parenth_ || ((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).F_Kind!=5)
{
(X_Parse.Obj as C_Parser).Do.M_Err(((AL4.AL4_system.Localize_str[90 + First_localize_item]+": ")+(X_Parse.Obj as C_Parser).Do.M_Next20()));
}
// Operation 10 keeps X_V as its argument and takes the type scanned inside the braces as its
// target type.
Object_assign_hard(ref (Result_), New().Obj);
(Result_.Obj.write as AL4_project.C_Expr).F_Operation = 10;
// Arg1_ and Type_obj_ are weak links, so this node does not keep X_V or the found type alive.
Object_assign_weak(ref ((Result_.Obj.write as AL4_project.C_Expr).F_Arg1_), X_V.Obj);
Object_assign_weak(ref ((Result_.Obj.write as AL4_project.C_Expr).F_Type_obj_), (Comp_.Obj as AL4_project.C_Type).Do.M_Find_type((X_Parse.Obj as C_Parser).Do.M_Scan_type()).Obj);
(Result_.Obj.write as AL4_project.C_Expr).F_At_line = (X_Parse.Obj as C_Parser).F_Line;
(Result_.Obj.write as AL4_project.C_Expr).F_At_pos = Pos_;
// The target type must also be of kind 5 or 7.
if (!AL4.AL4_system.ArrayContains(new byte[] {5,7}, ((Result_.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).F_Kind))
{
(X_Parse.Obj as C_Parser).Do.M_Err(((AL4.AL4_system.Localize_str[91 + First_localize_item]+": ")+((Result_.Obj as AL4_project.C_Expr).F_Type_obj_.Obj as AL4_project.C_Type).Do.M_Whole_name()));
}
// Descent is tested in both directions, so a target that is an ancestor or a descendant of X_V's
// type passes, and only unrelated types are reported.
if (!((Result_.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).Do.M_Is_descend((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr(),M_comp(X_Parse)) && !((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).Do.M_Is_descend((Result_.Obj as AL4_project.C_Expr).Do.M_Type_expr(),M_comp(X_Parse))) (X_Parse.Obj as C_Parser).Do.M_Err(((((AL4.AL4_system.Localize_str[92 + First_localize_item]+": ")+((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).Do.M_Whole_name())+" -> ")+((Result_.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).Do.M_Whole_name()));
return Result_;
}
if ((X_Parse.Obj as C_Parser).Do.M_Next_symbol("["))
{
// "[" is resolved by searching X_V's type for a function literally named "." in search mode 6.
// Finding it marks the current function as using this.
Object_assign_hard(ref (Fun_), ((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).Do.M_Search_fun(".",6,true).Obj);
if (AL4.AL4_system.Is_none(Fun_)) {
(X_Parse.Obj as C_Parser).Do.M_Err(((AL4.AL4_system.Localize_str[93 + First_localize_item]+": ")+((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).Do.M_Whole_name()));
} else {
(This_fun_.Obj.write as AL4_project.C_Fun).F_This_used = true;
}
if ((X_V.Obj as AL4_project.C_Expr).Do.M_Is_array()) {
(X_Parse.Obj as C_Parser).Do.M_Err((AL4.AL4_system.Localize_str[94 + First_localize_item]));
}
// Fun_name_ is set to "." in the "[" path, so the field lookup below is skipped only when Fun_ was
// actually found.
Fun_name_ = ".";
}
else {
Fun_name_ = (X_Parse.Obj as C_Parser).Do.M_Ident();
}
Object_assign_hard(ref (Type2_), (X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj);
// An imported translation whose base is the current Type2_ replaces it. Because Type2_ is updated
// inside the loop, a later translation based on an earlier one also matches, and the last match in
// import order wins.
for (N_ = 0; N_ < (Comp_.Obj as AL4_project.C_Type).F_Import_.Count; N_ ++)
if (((Comp_.Obj as AL4_project.C_Type).F_Import_.get_obj(N_).Obj as AL4_project.C_Type).F_Is_translation && ((Comp_.Obj as AL4_project.C_Type).F_Import_.get_obj(N_).Obj as AL4_project.C_Type).F_Base_.Obj == Type2_.Obj) Object_assign_hard(ref (Type2_), (Comp_.Obj as AL4_project.C_Type).F_Import_.get_obj(N_).Obj);
// Fields are only looked up when no function was already chosen through "[".
if (!(X_V.Obj as AL4_project.C_Expr).Do.M_Is_array() && AL4.AL4_system.Is_none(Fun_))
{
Object_assign_hard(ref (Var_), (Type2_.Obj as AL4_project.C_Type).Do.M_Search_field(Fun_name_).Obj);
// A field found on a translation is discarded unless X_V's own type is its declaring type or
// descends from it.
if ((Var_.Obj as AL4_project.C_Var).F_In_type_.Obj != (X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj && !((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).Do.M_Is_descend((Var_.Obj as AL4_project.C_Var).F_In_type_,M_comp(X_Parse))) {
Object_assign_hard(ref (Var_), AL4_project.C_Var.NoneObj_C_Var.hard_link.Obj);
}
}
// Each resolved field access increases the field's F_Count_ref by one.
if (!AL4.AL4_system.Is_none(Var_)) {
(Var_.Obj.write as AL4_project.C_Var).F_Count_ref = (Var_.Obj as AL4_project.C_Var).F_Count_ref + 1;
// Access is allowed for a public field, when the current class descends from X_V's type, or when
// X_V's type lists the current class's first name among its friends.
Allow_ = (Var_.Obj as AL4_project.C_Var).Do.M_Is_pub();
if (!Allow_) Allow_ = Allow_ || (Comp_.Obj as AL4_project.C_Type).Do.M_Is_descend((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr(),M_comp(X_Parse));
if (!Allow_) Allow_ = Allow_ || ((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).F_Friends.Contains((Comp_.Obj as AL4_project.C_Type).F_Names.get_str(0));
if (!(Allow_)) (X_Parse.Obj as C_Parser).Do.M_Err(AL4.AL4_system.Localize_str[95 + First_localize_item] + ": " + Fun_name_);
// Operation 7 is the field access node. It is owned by X_V, links to X_V weakly, and holds the
// field hard in F_Var_arg.
Object_assign_hard(ref (Result_), New().Owned_by(X_V).Obj);
(Result_.Obj.write as AL4_project.C_Expr).F_Operation = 7;
Object_assign_weak(ref ((Result_.Obj.write as AL4_project.C_Expr).F_Arg1_), X_V.Obj);
Object_assign_hard(ref ((Result_.Obj.write as AL4_project.C_Expr).F_Var_arg), Var_.Obj);
(Result_.Obj.write as AL4_project.C_Expr).F_At_line = (X_Parse.Obj as C_Parser).F_Line;
(Result_.Obj.write as AL4_project.C_Expr).F_At_pos = Pos_;
return Result_;
}
// Only kind 5 values look for a method in the possibly translated Type2_ first.
if (((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).F_Kind==5) {
Object_assign_hard(ref (Fun_), (Type2_.Obj as AL4_project.C_Type).Do.M_Search_fun(Fun_name_,6,true).Obj);
}
if (AL4.AL4_system.Is_none(Fun_)) {
// The fallback search starts again from X_V's own type, moves from a kind 7 type to its
// F_In_class_, and uses search mode 12.
Object_assign_hard(ref (Type2_), (X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj);
if ((Type2_.Obj as AL4_project.C_Type).F_Kind==7) Object_assign_hard(ref (Type2_), (Type2_.Obj as AL4_project.C_Type).F_In_class_.Obj);
Object_assign_hard(ref (Fun_), (Type2_.Obj as AL4_project.C_Type).Do.M_Search_fun(Fun_name_,12,true).Obj);
// When overloads differ by their first parameter, the first overload whose first parameter type
// equals X_V's type is chosen. For a kind 5 value, the first overload whose first parameter type
// X_V's type descends from is also accepted.
if (!AL4.AL4_system.Is_none(Fun_) && (Fun_.Obj as AL4_project.C_Fun).F_Overloaded_.Count>0 && ((Fun_.Obj as AL4_project.C_Fun).Do.M_Overloaded_differ_by_first_param())) {
var js1 = (Fun_.Obj as AL4_project.C_Fun).F_Overloaded_.Count;
for (N_ = 0; N_ < js1; N_ ++)
{
Object_assign_hard(ref (Fun2_), ((Fun_.Obj as AL4_project.C_Fun).F_Overloaded_.get_obj(N_)).Obj);
// The shared activity counter is decremented on each overload tried, and once it drops below zero
// check_long_operation is called.
AL4_system.global_activity_counter--; 
if (AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
if ((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj == (Fun2_.Obj as AL4_project.C_Fun).Do.M_First_param_type().Obj || ((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).F_Kind==5 && ((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).Do.M_Is_descend((Fun2_.Obj as AL4_project.C_Fun).Do.M_First_param_type(),M_comp(X_Parse))) {
Object_assign_hard(ref (Fun_), Fun2_.Obj);
// The chosen overload is added to the current function's call list only once.
if ((This_fun_.Obj as AL4_project.C_Fun).F_Call_functions_.Contains(Fun2_)==false) (This_fun_.Obj.write as AL4_project.C_Fun).F_Call_functions_.Add(Fun2_);
break;
}
}
}
}
// With nothing found, the parser goes back to before the dot, because the dot and the name were
// consumed while searching.
if (AL4.AL4_system.Is_none(Fun_)) {
(X_Parse.Obj.write as AL4_project.C_Parser).F_Pos = Pos_;
Object_assign_hard_noincref(ref (Result_), M_chain_fun_of_val(X_V,X_Parse).Obj);
return Result_;
}
// Functions with modifier 3 take the value as their first parameter, so having no parameters is an
// error. If that parameter is kind 5, X_V must also be kind 5 and descend from it.
if ((Fun_.Obj as AL4_project.C_Fun).F_Modifiers.get_bool(3) && (Fun_.Obj as AL4_project.C_Fun).F_Param.Count==0) {
(X_Parse.Obj as C_Parser).Do.M_Err(AL4.AL4_system.Localize_str[96 + First_localize_item] + ": " + (Fun_.Obj as AL4_project.C_Fun).Do.M_Whole_name());
}
else if ((Fun_.Obj as AL4_project.C_Fun).F_Modifiers.get_bool(3)) {
if (((((Fun_.Obj as AL4_project.C_Fun).F_Param.get_obj(0)).Obj as AL4_project.C_Var).F_Type_.Obj as AL4_project.C_Type).F_Kind==5 && ((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).F_Kind!=5) (X_Parse.Obj as C_Parser).Do.M_Err(AL4.AL4_system.Localize_str[97 + First_localize_item] + ": " + (Fun_.Obj as AL4_project.C_Fun).Do.M_Whole_name());
else if (((((Fun_.Obj as AL4_project.C_Fun).F_Param.get_obj(0)).Obj as AL4_project.C_Var).F_Type_.Obj as AL4_project.C_Type).F_Kind==5 && ((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).F_Kind==5 && !((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).Do.M_Is_descend((((Fun_.Obj as AL4_project.C_Fun).F_Param.get_obj(0)).Obj as AL4_project.C_Var).F_Type_,M_comp(X_Parse))) (X_Parse.Obj as C_Parser).Do.M_Err(AL4.AL4_system.Localize_str[98 + First_localize_item] + ": " + (Fun_.Obj as AL4_project.C_Fun).Do.M_Whole_name());
} else {
// Functions without modifier 3 need a kind 5 value whose type descends from the function's class.
if (((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).F_Kind!=5) (X_Parse.Obj as C_Parser).Do.M_Err(AL4.AL4_system.Localize_str[99 + First_localize_item] + ": " + (Fun_.Obj as AL4_project.C_Fun).Do.M_Whole_name());
else if (!((X_V.Obj as AL4_project.C_Expr).Do.M_Type_expr().Obj as AL4_project.C_Type).Do.M_Is_descend((Fun_.Obj as AL4_project.C_Fun).Do.M_Class(),M_comp(X_Parse))) (X_Parse.Obj as C_Parser).Do.M_Err(AL4.AL4_system.Localize_str[100 + First_localize_item] + ": " + (Fun_.Obj as AL4_project.C_Fun).Do.M_Whole_name());
}
// Visibility follows the same three ways as for fields: public, called from a descendant class, or
// called from a class listed as a friend.
if (!(Fun_.Obj as AL4_project.C_Fun).Do.M_Is_public() && !(Comp_.Obj as AL4_project.C_Type).Do.M_Is_descend((Fun_.Obj as AL4_project.C_Fun).Do.M_Class(),M_comp(X_Parse)) && !((Fun_.Obj as AL4_project.C_Fun).Do.M_Class().Obj as AL4_project.C_Type).F_Friends.Contains((Comp_.Obj as AL4_project.C_Type).F_Names.get_str(0))) {
Mess_ = (AL4.AL4_system.Localize_str[101 + First_localize_item]+": ")+((Fun_.Obj as AL4_project.C_Fun).Do.M_Class().Obj as AL4_project.C_Type).Do.M_Whole_name();
Mess_ = (Mess_+"."+(Fun_.Obj as AL4_project.C_Fun).Do.M_Whole_name());
(X_Parse.Obj as C_Parser).Do.M_Err(Mess_);
}
// A function from another class needs that class to be imported, debug-imported, or test-imported
// while the current function is a test. Classes whose names contain "{}" are exempt from this
// check.
if (!AL4.AL4_system.Is_none((Fun_.Obj as AL4_project.C_Fun).Do.M_Class()) && !((Fun_.Obj as AL4_project.C_Fun).Do.M_Class().Obj as AL4_project.C_Type).F_Names.Contains("{}") && (Fun_.Obj as AL4_project.C_Fun).Do.M_Class().Obj != Comp_.Obj && !(Comp_.Obj as AL4_project.C_Type).Do.M_Importing((Fun_.Obj as AL4_project.C_Fun).Do.M_Class()) && !(Comp_.Obj as AL4_project.C_Type).F_Debug_import_.Contains((Fun_.Obj as AL4_project.C_Fun).Do.M_Class())
 && (((M_comp(X_Parse).Obj as C_Compiler).F_Current_fun.Obj as AL4_project.C_Fun).F_Is_test==false || !((Comp_.Obj as AL4_project.C_Type).F_Test_import_.Contains((Fun_.Obj as AL4_project.C_Fun).Do.M_Class()))))
{
Mess_ = ((AL4.AL4_system.Localize_str[102 + First_localize_item]+" ")+(Fun_.Obj as AL4_project.C_Fun).Do.M_Whole_name()+" ");
Mess_ = ((Mess_+ AL4.AL4_system.Localize_str[103 + First_localize_item])+((Fun_.Obj as AL4_project.C_Fun).Do.M_Class().Obj as AL4_project.C_Type).Do.M_Whole_name());
Mess_ = (Mess_+ AL4.AL4_system.Localize_str[104 + First_localize_item]);
(X_Parse.Obj as C_Parser).Do.M_Err(Mess_);
}
else if ((Fun_.Obj as AL4_project.C_Fun).Do.M_Class().Obj as AL4_project.C_Type!=Comp_.Obj as AL4_project.C_Type && !(Comp_.Obj as AL4_project.C_Type).F_Used_imports_.Contains((Fun_.Obj as AL4_project.C_Fun).Do.M_Class())) (Comp_.Obj.write as AL4_project.C_Type).F_Used_imports_.Add((Fun_.Obj as AL4_project.C_Fun).Do.M_Class());
// The _noincref assignment takes the returned node as it is, and Result_ is not released in the
// finally block because it is the return value.
Object_assign_hard_noincref(ref (Result_), M_Operation_call_fun(Fun_,X_V,X_Parse).Obj);
return Result_;
} catch (System.OutOfMemoryException AL4_exc1) {
// Inside nested recursion the exception is rethrown so that outer levels also unwind; only the
// outermost level swallows it and returns None.
AL4.AL4_system.Any_exception(AL4_exc1);
if (AL4.AL4_system.Recursion_counter > 1) {
throw;
}
return NoneObj_C_Expr.hard_link;
} finally {
// Every hard local is released here on all paths, including the early returns and the exception
// path.
Comp_.Ref_dec_hard();
This_fun_.Ref_dec_hard();
Fun_.Ref_dec_hard();
Var_.Ref_dec_hard();
Fun2_.Ref_dec_hard();
Type2_.Ref_dec_hard();
}
}
}
}
