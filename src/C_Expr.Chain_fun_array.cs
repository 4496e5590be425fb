/*
 * Compiles a call written after a value, as in "receiver.Name(args)": M_chain_fun_of_val consumes
 * the dot and identifier and resolves the identifier to a function. The lookup order is array
 * system functions, then a search on the receiver's type, then scalar functions, then the current
 * class, then an underscore-prefixed localizable name, then a kind-5 search with flag 8, and last
 * a value-function lookup. It then builds a call expression, parses and type-checks the arguments,
 * and resolves overloads. M_array_function maps array method names to the compiler's system
 * functions. Both methods share the parser's position and the current function's flags and call
 * list, and they expect the receiver expression to be parsed already.
 */
namespace AL4_project {
/* AL4.10.7 expression - function, variable, operator,... */
public partial class C_Expr : AL4.AL4_object {

/// <summary>
/// Returns a new call expression, the receiver itself for an underscore name, or the none object
/// after a reported error. Each D_ reference except D_Result is released in the outer finally.
/// </summary>
public static AL4.Ref_obj M_chain_fun_of_val(AL4.Ref_obj X_V, AL4.Ref_obj X_Parse) {
AL4.Ref_obj D_Result = NoneObj_C_Expr.hard_link;
int D_Fun_i = 0;
string D_Ide = "";
AL4.Ref_obj D_This_fun = C_Fun.NoneObj_C_Fun.hard_link;
AL4.Ref_obj D_Fun = C_Fun.NoneObj_C_Fun.hard_link;
int D_Where = 0;
bool D_Is_param = false;
AL4.Ref_obj D_Item_obj = NoneObj_C_Expr.hard_link;
bool D_Is_overlap = false;
AL4.Ref_obj D_A_obj = NoneObj_C_Expr.hard_link;
byte D_Kind_i = 0;
AL4.Ref_obj D_Var_obj = NoneObj_C_Expr.hard_link;
AL4.Ref_obj D_Arg_obj = NoneObj_C_Expr.hard_link;
string D_Her_type_name = "";
int D_Last_pos = 0;
int i_523 = 0;
int i_524 = 0;
bool L_Left_side;
int L_Arg;
int L_i_525;
try {
((C_Parser)X_Parse.Obj).Do.M_Wait(".");
// Position of the identifier, kept for F_At_pos and for rewinding the parser before the last
// lookup.
D_Fun_i = ((C_Parser)X_Parse.Obj).F_Pos;
D_Ide = ((C_Parser)X_Parse.Obj).Do.M_Ident();
AL4.AL4_object.Object_assign_hard(ref D_This_fun, ((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj);
if (((C_Expr)X_V.Obj).Do.M_Is_array()) {
// When the array name resolves to Delete or Remove, the current function is flagged as deleting.
AL4.AL4_object.Object_assign_hard(ref D_Fun, M_array_function(X_V, X_Parse, D_Ide).Obj);
if ((object)D_Fun.Obj == (object)((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Delete.Obj || (object)D_Fun.Obj == (object)((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Remove.Obj) {
((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Is_deleting_obj = true;
}
} else if (((C_Type)((C_Expr)X_V.Obj).Do.M_Type_expr().Obj).F_Kind == 5) {
// Search flags are combined bitwise, and 4 is added whenever the parser is case-sensitive, so here
// 2 becomes 6.
D_Where = 2;
if (!((C_Parser)((C_Fun)D_This_fun.Obj).F_Parse.Obj).F_Case_insensitive) {
D_Where |= 4;
}
AL4.AL4_object.Object_assign_hard(ref D_Fun, ((C_Type)((C_Expr)X_V.Obj).Do.M_Type_expr().Obj).Do.M_Search_fun(D_Ide, D_Where, true).Obj);
} else if (((C_Type)((C_Expr)X_V.Obj).Do.M_Type_expr().Obj).F_Kind == 7) {
D_Where = 1;
if (!((C_Parser)((C_Fun)D_This_fun.Obj).F_Parse.Obj).F_Case_insensitive) {
D_Where |= 4;
}
// For kind 7 the search runs on F_In_class_, and a candidate is kept only if its first parameter's
// type is exactly the receiver's type.
AL4.AL4_object.Object_assign_hard(ref D_Fun, ((C_Type)((C_Type)((C_Expr)X_V.Obj).Do.M_Type_expr().Obj).F_In_class_.Obj).Do.M_Search_fun(D_Ide, D_Where, true).Obj);
if ((object)((C_Var)((C_Fun)D_Fun.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj != (object)((C_Expr)X_V.Obj).Do.M_Type_expr().Obj) {
AL4.AL4_object.Object_assign_hard(ref D_Fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
}
D_Is_param = !AL4.AL4_system.Is_none(D_Fun);
}
if (AL4.AL4_system.Is_none(D_Fun)) {
// Fallback when neither the array lookup nor the type search gave a function.
AL4.AL4_object.Object_assign_hard(ref D_Fun, M_scalar_function(X_V, X_Parse, D_Ide).Obj);
}
if (AL4.AL4_system.Is_none(D_Fun)) {
D_Where = 9;
if (!((C_Parser)((C_Fun)D_This_fun.Obj).F_Parse.Obj).F_Case_insensitive) {
D_Where |= 4;
}
// Flags 9, or 13 when case-sensitive, searched in the current class.
AL4.AL4_object.Object_assign_hard(ref D_Fun, ((C_Type)((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj).Do.M_Search_fun(D_Ide, D_Where, true).Obj);
D_Is_param = !AL4.AL4_system.Is_none(D_Fun);
}
if (AL4.AL4_system.Is_none(D_Fun)) {
// A name such as "_Title" is not a call: "Title" is passed to M_make_localizable and the receiver
// is returned unchanged.
if ("_".Equals(AL4.AL4_system.Single_symbol(D_Ide, 0))) {
M_make_localizable(X_V, AL4.AL4_system.Substring(D_Ide, 1, D_Ide.Length - 1), X_Parse);
AL4.AL4_object.Object_assign_hard(ref D_Result, X_V.Obj);
return D_Result;
}
if (((C_Type)((C_Expr)X_V.Obj).Do.M_Type_expr().Obj).F_Kind == 5) {
D_Where = 8;
if (!((C_Parser)((C_Fun)D_This_fun.Obj).F_Parse.Obj).F_Case_insensitive) {
D_Where |= 4;
}
AL4.AL4_object.Object_assign_hard(ref D_Fun, ((C_Type)((C_Expr)X_V.Obj).Do.M_Type_expr().Obj).Do.M_Search_fun(D_Ide, D_Where, true).Obj);
D_Is_param = !AL4.AL4_system.Is_none(D_Fun);
}
if (AL4.AL4_system.Is_none(D_Fun)) {
// The parser is rewound to the identifier so M_Find_fun_of_val can read it, and the finally
// restores the position even if the lookup throws.
D_Last_pos = ((C_Parser)X_Parse.Obj).F_Pos;
try {
((C_Parser)X_Parse.Obj.write).F_Pos = D_Fun_i;
AL4.AL4_object.Object_assign_hard(ref D_Fun, ((C_Type)((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj).Do.M_Find_fun_of_val(D_Ide).Obj);
} finally {
((C_Parser)X_Parse.Obj.write).F_Pos = D_Last_pos;
};
D_Is_param = !AL4.AL4_system.Is_none(D_Fun);
}
if (AL4.AL4_system.Is_none(D_Fun)) {
((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[105 + First_localize_item] + ": " + D_Ide);
return D_Result;
}
}
((C_Expr)X_V.Obj.write).F_Is_param = true;
// Operation 2 call node, weakly linked to the function and located at the identifier.
AL4.AL4_object.Object_assign_hard(ref D_Result, New().Obj);
((C_Expr)D_Result.Obj.write).F_Operation = 2;
AL4.AL4_object.Object_assign_weak(ref ((C_Expr)D_Result.Obj.write).F_Fun_, D_Fun.Obj);
((C_Expr)D_Result.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
((C_Expr)D_Result.Obj.write).F_At_pos = D_Fun_i;
// With modifier 3 the receiver becomes the first item and fills parameter 0. A fixed receiver for
// a non-fixed parameter is an error, and a non-fixed receiver for a fixed parameter of a
// non-system function is a warning. Otherwise the receiver goes to F_This_.
if (((C_Fun)D_Fun.Obj).F_Modifiers.get_bool(3)) {
((C_Expr)D_Result.Obj.write).F_Items_.Add(X_V);
if (!((C_Var)((C_Fun)D_Fun.Obj).F_Param.get_obj(0).Obj).F_Is_fixed) {
if (((C_Expr)X_V.Obj).Do.M_Is_fixed()) {
((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[106 + First_localize_item]);
}
} else if (((C_Var)((C_Fun)D_Fun.Obj).F_Param.get_obj(0).Obj).F_Is_fixed && !((C_Fun)D_Fun.Obj).F_Is_system && !((C_Expr)X_V.Obj).Do.M_Is_fixed()) {
((C_Parser)X_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[107 + First_localize_item]);
}
} else {
AL4.AL4_object.Object_assign_weak(ref ((C_Expr)D_Result.Obj.write).F_This_, X_V.Obj);
}
// With one parameter no arguments follow, so the overload is resolved now. The generic entry is
// removed from the caller's call list and the chosen one is added once.
if (((C_Fun)D_Fun.Obj).F_Overloaded_.Count > 0 && ((C_Fun)D_Fun.Obj).F_Param.Count == 1) {
((C_Fun)D_This_fun.Obj).F_Call_functions_.Remove(D_Fun);
AL4.AL4_object.Object_assign_hard(ref D_Fun, M_find_matching_overloaded(D_Result, X_Parse).Obj);
if (!((C_Fun)D_This_fun.Obj).F_Call_functions_.Contains(D_Fun)) {
((C_Fun)D_This_fun.Obj.write).F_Call_functions_.Add(D_Fun);
}
}
if (!AL4.AL4_system.Is_none(D_Fun)) {
if (D_Is_param) {
// A temporary operation 5 node bound to parameter 0 checks that the receiver can be assigned to
// it. This is skipped in dummy compiles and for overloaded functions.
AL4.AL4_object.Object_assign_hard(ref D_A_obj, New().Obj);
((C_Expr)D_A_obj.Obj.write).F_Operation = 5;
AL4.AL4_object.Object_assign_hard(ref ((C_Expr)D_A_obj.Obj.write).F_Var_arg, ((C_Fun)D_Fun.Obj).F_Param.get_obj(0).Obj);
((C_Expr)D_A_obj.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
((C_Expr)D_A_obj.Obj.write).F_At_pos = D_Fun_i;
D_Is_overlap = true;
if (!((C_Fun)D_This_fun.Obj).F_Dummy_compile && ((C_Fun)D_Fun.Obj).F_Overloaded_.Count == 0) {
((C_Fun)D_This_fun.Obj).Do.M_Assign_check_compat(D_A_obj, X_V);
}
}
}
if ((object)D_Fun.Obj == (object)((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Clone.Obj || (object)D_Fun.Obj == (object)((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Dismiss.Obj) {
// Clone and Dismiss give a result typed as the receiver.
AL4.AL4_object.Object_assign_weak(ref ((C_Expr)D_Result.Obj.write).F_Type_obj_, ((C_Expr)X_V.Obj).Do.M_Type_expr().Obj);
}
if (((C_Fun)D_Fun.Obj).F_Is_system) {
// For system functions the helper decides whether the receiver fits, and an operation of 11 ends
// the call here.
D_Is_overlap = ((C_Expr)X_V.Obj).Do.M_system_function_param(D_Fun, X_Parse, D_Result);
if (((C_Expr)D_Result.Obj).F_Operation == 11) {
return D_Result;
}
} else if (!((C_Fun)D_Fun.Obj).F_Modifiers.get_bool(3)) {
D_Is_overlap = true;
}
if (!D_Is_overlap) {
((C_Parser)X_Parse.Obj).Do.M_Err(D_Ide + " " + AL4.AL4_system.Localize_str[108 + First_localize_item]);
}
// This is recorded before the system early return, so system calls are counted too.
AL4.AL4_object.Object_assign_weak(ref ((C_Fun)D_This_fun.Obj.write).F_Last_fun_, D_Fun.Obj);
((C_Fun)D_Fun.Obj.write).F_Count_ref = ((C_Fun)D_Fun.Obj).F_Count_ref + 1;
if (((C_Fun)D_Fun.Obj).F_Is_system) {
((C_Expr)D_Result.Obj.write).F_Operation = 4;
return D_Result;
}
// Parentheses are required only when parameters remain beyond one taken by the receiver: more than
// one with modifier 3, more than zero without it.
if (((C_Fun)D_Fun.Obj).F_Modifiers.get_bool(3) && ((C_Fun)D_Fun.Obj).F_Param.Count > 1 || !((C_Fun)D_Fun.Obj).F_Modifiers.get_bool(3) && ((C_Fun)D_Fun.Obj).F_Param.Count > 0) {
((C_Parser)X_Parse.Obj).Do.M_Wait("(");
// F_Left_side is cleared while arguments are parsed and restored in the finally.
L_Left_side = ((C_Fun)D_This_fun.Obj).F_Left_side;
try {
((C_Fun)D_This_fun.Obj.write).F_Left_side = false;
if (((C_Fun)D_Fun.Obj).F_Modifiers.get_bool(3)) {
i_523 = 1;
} else {
i_523 = 0;
}
i_524 = ((C_Fun)D_Fun.Obj).F_Param.Count - 1;
// Bounds are from i_523 up to the parameter count, exclusive. For example, 3 parameters with
// modifier 3 parse indexes 1 and 2.
i_524++;
L_i_525 = i_523;
for (; L_i_525 < i_524; L_i_525++) {
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
AL4.AL4_system.check_long_operation();
}
D_Last_pos = ((C_Parser)X_Parse.Obj).F_Pos;
// Each argument is also listed in the function's F_All_expr.
AL4.AL4_object.Object_assign_hard_noincref(ref D_Item_obj, M_Recognize(X_Parse).Obj);
((C_Fun)D_This_fun.Obj).F_All_expr.Add(D_Item_obj);
// A non-array kind 1 argument for a kind 2 parameter is wrapped in an operation 12 node typed with
// the compiler's real type, and the wrapper replaces the argument.
if (!((C_Expr)D_Item_obj.Obj).Do.M_Is_array() && ((C_Type)((C_Expr)D_Item_obj.Obj).Do.M_Type_expr().Obj).F_Kind == 1 && ((C_Type)((C_Var)((C_Fun)D_Fun.Obj).F_Param.get_obj(L_i_525).Obj).F_Type_.Obj).F_Kind == 2) {
AL4.AL4_object.Object_assign_hard(ref D_Var_obj, D_Item_obj.Obj);
AL4.AL4_object.Object_assign_hard(ref D_Item_obj, New().Obj);
((C_Expr)D_Item_obj.Obj.write).F_Operation = 12;
AL4.AL4_object.Object_assign_weak(ref ((C_Expr)D_Item_obj.Obj.write).F_Arg1_, D_Var_obj.Obj);
((C_Expr)D_Item_obj.Obj.write).F_Is_param = true;
AL4.AL4_object.Object_assign_weak(ref ((C_Expr)D_Item_obj.Obj.write).F_Type_obj_, ((C_Compiler)M_comp(X_Parse).Obj).F_TYPE_REAL.Obj);
((C_Fun)D_This_fun.Obj).F_All_expr.Add(D_Item_obj);
}
((C_Expr)D_Result.Obj.write).F_Items_.Add(D_Item_obj);
D_Kind_i = ((C_Type)((C_Expr)D_Item_obj.Obj).Do.M_Type_expr().Obj).F_Kind;
// No error when the parameter type is none or identical to the argument's, or the parameter is
// kind 5, or a kind 2 parameter gets kind 1 or 6, or a kind 1 parameter gets kind 6. Otherwise the
// parser briefly returns to the argument's start so the message shows its text.
if (!AL4.AL4_system.Is_none(((C_Var)((C_Fun)D_Fun.Obj).F_Param.get_obj(L_i_525).Obj).F_Type_) && (object)((C_Var)((C_Fun)D_Fun.Obj).F_Param.get_obj(L_i_525).Obj).F_Type_.Obj != (object)((C_Expr)D_Item_obj.Obj).Do.M_Type_expr().Obj && ((C_Type)((C_Var)((C_Fun)D_Fun.Obj).F_Param.get_obj(L_i_525).Obj).F_Type_.Obj).F_Kind != 5) {
if (!(((C_Type)((C_Var)((C_Fun)D_Fun.Obj).F_Param.get_obj(L_i_525).Obj).F_Type_.Obj).F_Kind == 2 && AL4.AL4_system.ArrayContains(new byte[] { 1, 6 }, D_Kind_i)) && (((C_Type)((C_Var)((C_Fun)D_Fun.Obj).F_Param.get_obj(L_i_525).Obj).F_Type_.Obj).F_Kind != 1 || D_Kind_i != 6)) {
L_Arg = ((C_Parser)X_Parse.Obj).F_Pos;
try {
((C_Parser)X_Parse.Obj.write).F_Pos = D_Last_pos;
((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[109 + First_localize_item] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
} finally {
((C_Parser)X_Parse.Obj.write).F_Pos = L_Arg;
};
}
}
// Each argument is checked against its parameter through an operation 5 node, unless the function
// is overloaded.
AL4.AL4_object.Object_assign_hard(ref D_Arg_obj, New().Obj);
((C_Expr)D_Arg_obj.Obj.write).F_Operation = 5;
AL4.AL4_object.Object_assign_hard(ref ((C_Expr)D_Arg_obj.Obj.write).F_Var_arg, ((C_Fun)D_Fun.Obj).F_Param.get_obj(L_i_525).Obj);
if (((C_Fun)D_Fun.Obj).F_Overloaded_.Count == 0) {
((C_Fun)D_This_fun.Obj).Do.M_Assign_check_compat(D_Arg_obj, D_Item_obj);
}
// A comma is required between arguments but not after the last one.
if (L_i_525 < ((C_Fun)D_Fun.Obj).F_Param.Count - 1) {
((C_Parser)X_Parse.Obj).Do.M_Wait(",");
}
}
} finally {
((C_Fun)D_This_fun.Obj.write).F_Left_side = L_Left_side;
};
((C_Parser)X_Parse.Obj).Do.M_Wait(")");
if (((C_Fun)D_Fun.Obj).F_Overloaded_.Count > 0) {
// Overloads are resolved only after ")", with every argument known. A result that is still
// overloaded is reported as ambiguous with its class and function names.
AL4.AL4_object.Object_assign_hard(ref D_Fun, M_find_matching_overloaded(D_Result, X_Parse).Obj);
}
if (((C_Fun)D_Fun.Obj).F_Overloaded_.Count > 0) {
D_Her_type_name = ((C_Type)((C_Fun)D_Fun.Obj).Do.M_Class().Obj).Do.M_Whole_name();
D_Her_type_name = D_Her_type_name + "." + ((C_Fun)D_Fun.Obj).Do.M_Whole_name();
((C_Parser)X_Parse.Obj).Do.M_Err("Ambiguous overloaded function call? (" + D_Her_type_name + ")");
}
} else {
((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
// A call without arguments followed by "(" is an error when the result type has kind 3.
if ("(".Equals(((C_Parser)X_Parse.Obj).Do.M_Next_char()) && ((C_Type)((C_Var)((C_Fun)D_Fun.Obj).F_Result.Obj).F_Type_.Obj).F_Kind == 3) {
((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[110 + First_localize_item]);
}
}
return D_Result;
} catch (System.OutOfMemoryException e_524) {
// Out of memory is reported. It is rethrown in nested recursion, otherwise the none object is
// returned.
AL4.AL4_system.Any_exception(e_524);
if (AL4.AL4_system.Recursion_counter > 1) {
throw;
}
return NoneObj_C_Expr.hard_link;
} finally {
D_This_fun.Ref_dec_hard();
D_Fun.Ref_dec_hard();
D_A_obj.Ref_dec_hard();
D_Item_obj.Ref_dec_hard();
D_Var_obj.Ref_dec_hard();
D_Arg_obj.Ref_dec_hard();
};
}
/// <summary>
/// In case-insensitive mode the name is normalized to a capital first letter, so "cOUNT" becomes
/// "Count". In case-sensitive mode only "Count" or "COUNT" match. Unknown names leave i at -1 and
/// return the none function.
/// </summary>
public static AL4.Ref_obj M_array_function(AL4.Ref_obj X_V, AL4.Ref_obj X_Parse, string X_Name) {
AL4.Ref_obj D_Result = C_Fun.NoneObj_C_Fun.hard_link;
string D_Ide = "";
AL4.Ref_obj D_Fun = C_Fun.NoneObj_C_Fun.hard_link;
int i;
try {
if (((C_Parser)X_Parse.Obj).F_Case_insensitive) {
D_Ide = C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(X_Name, 0)) + C_String_functions.M_Lower(AL4.AL4_system.Substring(X_Name, 1, X_Name.Length - 1));
} else {
D_Ide = X_Name;
}
i = -1;
switch (D_Ide) {
case "Clear":
i = 0;
break;
case "CLEAR":
i = 0;
break;
case "Count":
i = 1;
break;
case "COUNT":
i = 1;
break;
case "Find":
i = 2;
break;
case "FIND":
i = 2;
break;
case "Insert":
i = 3;
break;
case "INSERT":
i = 3;
break;
case "Allocate":
i = 4;
break;
case "ALLOCATE":
i = 4;
break;
case "Delete":
i = 5;
break;
case "DELETE":
i = 5;
break;
case "Remove":
i = 6;
break;
case "REMOVE":
i = 6;
break;
case "Swap":
i = 7;
break;
case "SWAP":
i = 7;
break;
}
switch (i) {
case 0:
AL4.AL4_object.Object_assign_hard(ref D_Fun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Clear.Obj);
break;
case 1:
AL4.AL4_object.Object_assign_hard(ref D_Fun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Count.Obj);
break;
case 2:
AL4.AL4_object.Object_assign_hard(ref D_Fun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Find_item.Obj);
break;
case 3:
AL4.AL4_object.Object_assign_hard(ref D_Fun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Insert.Obj);
break;
case 4:
AL4.AL4_object.Object_assign_hard(ref D_Fun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Allocate.Obj);
break;
case 5:
AL4.AL4_object.Object_assign_hard(ref D_Fun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Delete.Obj);
break;
case 6:
AL4.AL4_object.Object_assign_hard(ref D_Fun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Remove.Obj);
break;
case 7:
AL4.AL4_object.Object_assign_hard(ref D_Fun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Swap.Obj);
break;
}
// D_Result takes its own hard reference before D_Fun is released in the finally.
AL4.AL4_object.Object_assign_hard(ref D_Result, D_Fun.Obj);
} finally {
D_Fun.Ref_dec_hard();
};
return D_Result;
}
}
}
