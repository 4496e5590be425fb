/*
 * Turns expression tree nodes (C_Expr) into C# source text for the generator. M_gen_expr
 * dispatches on each node's operation code to a specialised generator and recurses into operands.
 * M_gen_binary maps operator sign codes to C# operators or AL4_system helper calls and hands
 * comparisons to M_gen_compare. M_gen_fun_call builds the receiver prefix, the callee name and the
 * argument list. Generator flags (F_close_br, F_level_expr, F_is_left_side) are changed only
 * inside try blocks and restored in finally. An empty string is the failure signal, and M_gen_expr
 * turns it into a compiler error that points at the expression's source position.
 */
namespace AL4_project {
public partial class Methods_C_Generator:AL4.Methods_AL4_object {
/// <summary>
/// Returns C# text for X_E, or an empty string on failure. The global Recursion_counter is checked
/// against Max_recursion_deep before it is raised, and the outer finally lowers it again, so every
/// nested call to this method counts toward the depth limit.
/// </summary>
public virtual string M_gen_expr(AL4.Ref_obj /*C_Expr*/ X_E) {
if(AL4.AL4_system.Recursion_counter>AL4.AL4_system.Max_recursion_deep) {
throw new AL4.TooDeepRecursionException();
}
AL4.AL4_system.Recursion_counter++;
string R_Result = "";
AL4.DynAStr v_sl = new AL4.DynAStr();
int v_i = 0;
AL4.DynAObjHard v_bef_assign = new AL4.DynAObjHard(AL4_project.C_Assign.NoneObj_C_Assign.hard_link);
AL4.Ref_obj v_arg = AL4_project.C_Statement.NoneObj_C_Statement.hard_link;
AL4.Ref_obj v_bef = AL4_project.C_Assign.NoneObj_C_Assign.hard_link;
string v_str = "";
AL4.Ref_obj v_Parse_ = AL4_project.C_Parser.NoneObj_C_Parser.hard_link;
// The reference count on THIS is raised here, and the outer finally calls Ref_dec_hard on it.
THIS.hard_link.Count+=2;
bool tr_vr_0;
int tr_vr_1;
int tr_vr_2;
int tr_vr_3;
int tr_vr_4;
int tr_vr_5;
int tr_vr_6;
int tr_vr_7;
int tr_vr_8;
int tr_vr_9;
int tr_vr_10;
int tr_vr_11;
int tr_vr_12;
int tr_vr_13;
int tr_vr_14;
int tr_vr_15;
try {
if(((AL4_project.C_Expr)(X_E.Obj)).F_Before_assign_.Count>0) {
tr_vr_0 = ((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_close_br;
try {
((AL4_project.C_Generator)(THIS.hard_link.Obj.write)).F_close_br = false;
// 2147483647 is int.MaxValue, so this empties the whole list.
v_sl.Delete_range(0, 2147483647);
tr_vr_1 = ((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_line_current_statement;
tr_vr_2 = ((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_o.Count-1;
// The bound becomes F_o.Count, so the loop copies every line from the statement start through the
// last one.
tr_vr_2 = tr_vr_2+1;
v_i = tr_vr_1;
for(;v_i<tr_vr_2;v_i++) {
// Each loop step decrements the global activity counter, and check_long_operation runs whenever it
// drops below zero. The same pattern recurs in every loop in this file.
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)<0) {
AL4.AL4_system.check_long_operation();
}
v_sl.Add(((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_o.get_str(v_i));
}
tr_vr_3 = ((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_o.Count-1;
tr_vr_4 = ((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_line_current_statement;
tr_vr_4 = tr_vr_4-1;
v_i = tr_vr_3;
// Deleting from the highest index downward keeps the lower indices valid while lines are removed.
for(;v_i>tr_vr_4;v_i--) {
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)<0) {
AL4.AL4_system.check_long_operation();
}
((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_o.Delete(v_i);
}
// The assignments are copied out as C_Assign references through As_obj. The expression's own list
// is then emptied while M_generate_assign runs.
v_bef_assign.Delete_range(0, 2147483647);
tr_vr_5 = ((AL4_project.C_Expr)(X_E.Obj)).F_Before_assign_.Count;
tr_vr_6 = 0;
for(;tr_vr_6<tr_vr_5;tr_vr_6++) {
AL4.AL4_object.Object_assign_hard(ref v_arg, ((AL4_project.C_Expr)(X_E.Obj)).F_Before_assign_.get_obj(tr_vr_6).Obj);
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)<0) {
AL4.AL4_system.check_long_operation();
}
v_bef_assign.Add(AL4.AL4_system.As_obj(v_arg, AL4_project.C_Assign.NoneObj_C_Assign.hard_link));
}
((AL4_project.C_Expr)(X_E.Obj)).F_Before_assign_.Clear();
tr_vr_7 = v_bef_assign.Count;
tr_vr_8 = 0;
for(;tr_vr_8<tr_vr_7;tr_vr_8++) {
AL4.AL4_object.Object_assign_hard(ref v_bef, v_bef_assign.get_obj(tr_vr_8).Obj);
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)<0) {
AL4.AL4_system.check_long_operation();
}
((AL4_project.C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(THIS.Do.M_generate_assign(v_bef));
}
((AL4_project.C_Generator)(THIS.hard_link.Obj.write)).F_line_current_statement = ((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_o.Count;
tr_vr_9 = v_sl.Count;
tr_vr_10 = 0;
for(;tr_vr_10<tr_vr_9;tr_vr_10++) {
v_str = v_sl.get_str(tr_vr_10);
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)<0) {
AL4.AL4_system.check_long_operation();
}
((AL4_project.C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(v_str);
}
tr_vr_11 = v_bef_assign.Count;
tr_vr_12 = 0;
for(;tr_vr_12<tr_vr_11;tr_vr_12++) {
AL4.AL4_object.Object_assign_hard(ref v_bef, v_bef_assign.get_obj(tr_vr_12).Obj);
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)<0) {
AL4.AL4_system.check_long_operation();
}
((AL4_project.C_Expr)(X_E.Obj.write)).F_Before_assign_.Add(v_bef);
}
}
finally {
((AL4_project.C_Generator)(THIS.hard_link.Obj.write)).F_close_br = tr_vr_0;
}
}
// A localized string becomes an index into AL4_system.Localize_str, offset by the current class's
// First_localize_item. For example, index 3 in a class with final name Foo gives
// "AL4_system.Localize_str[3 + Foo.First_localize_item]". This is skipped while the localized
// string table itself is being generated.
if(!"".Equals(((AL4_project.C_Expr)(X_E.Obj)).F_Localize_n)&&!((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_generating_localized_strings) {
R_Result = "AL4_system.Localize_str["+AL4.AL4_system.Str(((AL4_project.C_Expr)(X_E.Obj)).F_Localize_i)+" + "+((AL4_project.C_Type)(((AL4_project.C_Compiler)(((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Current_class.Obj)).F_Final_name+".First_localize_item]";
return R_Result;
}
// A replace marker is written as a comment prefix. The binary, call, variable, index, field, new,
// array, as and const cases append to it, while cases 12 to 15 overwrite it.
if(!"".Equals(((AL4_project.C_Expr)(X_E.Obj)).F_Replace_index)) {
R_Result = "/*R:"+((AL4_project.C_Expr)(X_E.Obj)).F_Replace_index+"*/";
}
// F_level_expr is one deeper for the duration of this node and is restored in the finally.
tr_vr_13 = ((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_level_expr;
try {
((AL4_project.C_Generator)(THIS.hard_link.Obj.write)).F_level_expr = ((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_level_expr+1;
// The switch dispatches on the operation code of the node.
switch(((AL4_project.C_Expr)(X_E.Obj)).F_Operation) {
case 1:
R_Result = R_Result+THIS.Do.M_gen_binary(X_E);
break;
case 2:
// Codes 2 to 4 are all calls. Code 3 makes M_gen_fun_call emit "base." instead of a receiver.
case 3:
case 4:
R_Result = R_Result+THIS.Do.M_gen_fun_call(X_E);
break;
case 5:
v_str = THIS.Do.M_gen_variable(X_E);
// The variable name "this" is rewritten to the generated receiver field "THIS.hard_link".
if("this".Equals(v_str)) {
v_str = "THIS.hard_link";
}
R_Result = R_Result+v_str;
break;
case 6:
R_Result = R_Result+THIS.Do.M_gen_index(X_E);
break;
case 7:
R_Result = R_Result+THIS.Do.M_gen_field(X_E);
break;
case 8:
R_Result = R_Result+THIS.Do.M_gen_new_obj(X_E);
break;
case 9:
R_Result = R_Result+THIS.Do.M_gen_array(X_E);
break;
case 10:
R_Result = R_Result+THIS.Do.M_gen_as_obj(X_E);
break;
case 11:
R_Result = R_Result+THIS.Do.M_gen_const(X_E);
// Folded constants are followed by their computed value in a comment, for reading the output.
if(((AL4_project.C_Expr)(X_E.Obj)).F_Calculated) {
R_Result = R_Result+"/*CALC:"+AL4.AL4_system.Str(((AL4_project.C_Expr)(X_E.Obj)).F_Total_const)+"*/";
}
break;
case 12:
// Code 12 emits only the generated operand text. Codes 13 to 15 prefix a unary operator.
R_Result = THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_);
break;
case 13:
R_Result = "~"+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_);
break;
case 14:
R_Result = "!"+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_);
break;
case 15:
// The space after the minus keeps a negative operand such as "-5" from forming "--5", which C#
// would read as a decrement.
R_Result = "- "+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_);
break;
case 0:
((AL4_project.C_Compiler)(((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).Do.M_Error(AL4.AL4_system.Localize_str[31+AL4_project.C_Generator.First_localize_item]);
break;
}
// An empty result means generation failed. The error is reported at the expression's line and
// position by pointing the class parser there for M_Next20 and restoring both fields afterwards. A
// result holding only a replace marker is not empty and raises no error.
if("".Equals(R_Result)) {
AL4.AL4_object.Object_assign_hard(ref v_Parse_, ((AL4_project.C_Type)(((AL4_project.C_Compiler)(((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Current_class.Obj)).F_Parse.Obj);
tr_vr_14 = ((AL4_project.C_Parser)(v_Parse_.Obj)).F_Line;
try {
((AL4_project.C_Parser)(v_Parse_.Obj.write)).F_Line = ((AL4_project.C_Expr)(X_E.Obj)).F_At_line;
tr_vr_15 = ((AL4_project.C_Parser)(v_Parse_.Obj)).F_Pos;
try {
((AL4_project.C_Parser)(v_Parse_.Obj.write)).F_Pos = ((AL4_project.C_Expr)(X_E.Obj)).F_At_pos;
((AL4_project.C_Compiler)(((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).Do.M_Error(AL4.AL4_system.Localize_str[32+AL4_project.C_Generator.First_localize_item]+" ("+AL4_project.C_Generator.M_operation_descr(X_E)+"):"+((AL4_project.C_Parser)(v_Parse_.Obj)).Do.M_Next20());
}
finally {
((AL4_project.C_Parser)(v_Parse_.Obj.write)).F_Pos = tr_vr_15;
}
}
finally {
((AL4_project.C_Parser)(v_Parse_.Obj.write)).F_Line = tr_vr_14;
}
}
}
finally {
((AL4_project.C_Generator)(THIS.hard_link.Obj.write)).F_level_expr = tr_vr_13;
}
return R_Result;
}
catch(System.OutOfMemoryException AL4s_Ex) {
// Out-of-memory and too-deep-recursion errors are reported, then rethrown unless this is the
// outermost level. The counter is still raised here because the finally runs after the catch, so a
// top-level call sees 1 and returns "".
AL4.AL4_system.Any_exception(AL4s_Ex);
if(AL4.AL4_system.Recursion_counter>1) {
throw;
}
return "";
}
catch(AL4.TooDeepRecursionException AL4s_Ex) {
AL4.AL4_system.Any_exception(AL4s_Ex);
if(AL4.AL4_system.Recursion_counter>1) {
throw;
}
return "";
}
finally {
THIS.hard_link.Ref_dec_hard();
AL4.AL4_system.Recursion_counter--;
v_sl.Clear();
v_bef_assign.Clear();
v_arg.Ref_dec_hard();
v_bef.Ref_dec_hard();
v_Parse_.Ref_dec_hard();
}
}
/// <summary>
/// Generates a binary operation from F_Sign. Codes without a special branch fall through to "(left
/// op right)".
/// </summary>
public virtual string M_gen_binary(AL4.Ref_obj /*C_Expr*/ X_E) {
string R_Result = "";
AL4.Ref_obj v_e = AL4_project.C_Expr.NoneObj_C_Expr.hard_link;
string v_op = "";
string v_l = "";
string v_r = "";
THIS.hard_link.Count+=2;
bool tr_vr_0;
int tr_vr_2;
int tr_vr_3;
try {
// Operands are never generated as assignment targets, so F_is_left_side is cleared for this call
// and restored afterwards.
tr_vr_0 = ((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_is_left_side;
try {
((AL4_project.C_Generator)(THIS.hard_link.Obj.write)).F_is_left_side = false;
// Sign 20 with a non-empty item list joins every item with " + " inside parentheses, for example
// "(a + b + c)". The Substring call trims the tail left by the last separator before the
// parenthesis is closed.
if(((AL4_project.C_Expr)(X_E.Obj)).F_Sign==20&&((AL4_project.C_Expr)(X_E.Obj)).F_Items_.Count>0) {
R_Result = "(";
tr_vr_2 = ((AL4_project.C_Expr)(X_E.Obj)).F_Items_.Count;
tr_vr_3 = 0;
for(;tr_vr_3<tr_vr_2;tr_vr_3++) {
AL4.AL4_object.Object_assign_hard(ref v_e, ((AL4_project.C_Expr)(X_E.Obj)).F_Items_.get_obj(tr_vr_3).Obj);
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)<0) {
AL4.AL4_system.check_long_operation();
}
R_Result = R_Result+THIS.Do.M_gen_expr(v_e)+" + ";
}
R_Result = AL4.AL4_system.Substring(R_Result, 0, R_Result.Length-1-3)+")";
return R_Result;
}
switch(((AL4_project.C_Expr)(X_E.Obj)).F_Sign) {
case 0:
case 20:
v_op = "+";break;
case 1:
v_op = "-";break;
case 2:
v_op = "*";break;
case 3:
R_Result = "AL4_system.Safe_div";
// Division goes through Safe_div, or Safe_div_int when both operand types have kind 1.
if(((AL4_project.C_Type)(((AL4_project.C_Expr)(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_.Obj)).Do.M_Type_expr().Obj)).F_Kind==1&&((AL4_project.C_Type)(((AL4_project.C_Expr)(((AL4_project.C_Expr)(X_E.Obj)).F_Arg2_.Obj)).Do.M_Type_expr().Obj)).F_Kind==1) {
R_Result = R_Result+"_int";
}
R_Result = R_Result+"("+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_)+", "+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg2_)+")";
return R_Result;
case 4:
R_Result = "AL4_system.Safe_rest("+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_)+", "+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg2_)+")";
return R_Result;
case 5:
v_op = "&";break;
case 6:
v_op = "|";break;
case 7:
v_op = "^";break;
case 8:
v_op = "&&";break;
case 9:
v_op = "||";break;
case 16:
case 17:
if(((AL4_project.C_Expr)(X_E.Obj)).F_Sign==17) {
R_Result = "!";
}
// Sign 17 negates sign 16. When the right operand is an array literal (operation 9) whose type
// kind is 6, 1, 3 or 4, the test becomes ArrayContains over a constant array. Otherwise it calls
// Contains on the right operand with the left one.
if(((AL4_project.C_Expr)(((AL4_project.C_Expr)(X_E.Obj)).F_Arg2_.Obj)).F_Operation==9&&AL4.AL4_system.ArrayContains(new byte[]{6, 1, 3, 4}, ((AL4_project.C_Type)(((AL4_project.C_Expr)(((AL4_project.C_Expr)(X_E.Obj)).F_Arg2_.Obj)).Do.M_Type_expr().Obj)).F_Kind)) {
R_Result = R_Result+"AL4_system.ArrayContains("+THIS.Do.M_gen_const_array(((AL4_project.C_Expr)(X_E.Obj)).F_Arg2_)+", "+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_)+")";
return R_Result;
}
R_Result = R_Result+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg2_)+".Contains("+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_)+")";
return R_Result;
case 18:
case 19:
R_Result = "AL4_system.like_str";
// Sign 19 is the negated form of the like_str call.
if(((AL4_project.C_Expr)(X_E.Obj)).F_Sign==19) {
R_Result = "!"+R_Result;
}
R_Result = R_Result+"("+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_);
R_Result = R_Result+", "+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg2_)+")";
return R_Result;
case 10:
// All six relational signs are delegated to M_gen_compare with the matching C# operator.
R_Result = THIS.Do.M_gen_compare(X_E, "==");
return R_Result;
case 13:
R_Result = THIS.Do.M_gen_compare(X_E, "!=");
return R_Result;
case 11:
R_Result = THIS.Do.M_gen_compare(X_E, "<");
return R_Result;
case 14:
R_Result = THIS.Do.M_gen_compare(X_E, "<=");
return R_Result;
case 12:
R_Result = THIS.Do.M_gen_compare(X_E, ">");
return R_Result;
case 15:
R_Result = THIS.Do.M_gen_compare(X_E, ">=");
return R_Result;
}
v_l = THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_);
v_r = THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg2_);
// If either operand failed, the whole expression yields "", so the caller reports the error.
if("".Equals(v_l)||"".Equals(v_r)) {
R_Result = "";
return R_Result;
}
R_Result = "("+v_l+" "+v_op+" "+v_r+")";
}
finally {
((AL4_project.C_Generator)(THIS.hard_link.Obj.write)).F_is_left_side = tr_vr_0;
}
return R_Result;
}
catch(System.OutOfMemoryException AL4s_Ex) {
AL4.AL4_system.Any_exception(AL4s_Ex);
if(AL4.AL4_system.Recursion_counter>1) {
throw;
}
return "";
}
finally {
THIS.hard_link.Ref_dec_hard();
v_e.Ref_dec_hard();
}
}
/// <summary>
/// Chooses the comparison form from the type kind of the left operand. X_S is the C# operator, and
/// the == tests compare string values.
/// </summary>
public virtual string M_gen_compare(AL4.Ref_obj /*C_Expr*/ X_E, string X_S) {
string R_Result = "";
THIS.hard_link.Count+=2;
byte tr_vr_0;
int tr_vr_1;
int tr_vr_7;
int tr_vr_12;
try {
tr_vr_0 = ((AL4_project.C_Type)(((AL4_project.C_Expr)(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_.Obj)).Do.M_Type_expr().Obj)).F_Kind;
switch(tr_vr_0) {
case 3: {
tr_vr_1 = -1;
if(X_S=="==") {
tr_vr_1 = 0;
}
else if(X_S=="!=") {
tr_vr_1 = 1;
}
if(tr_vr_1==1) {
R_Result = "!";
}
if(tr_vr_1==0||tr_vr_1==1) {
// For kind 3, equality becomes Equals with the right operand as receiver and the left one,
// bracket-stripped, as argument. Other operators become CompareTo against zero, for example "<"
// gives "(a.CompareTo(b)<0)".
R_Result = R_Result+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg2_)+".Equals("+AL4_project.C_Generator.M_remove_br(THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_))+")";
return R_Result;
}
R_Result = "("+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_)+".CompareTo("+AL4_project.C_Generator.M_remove_br(THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg2_))+")"+X_S+"0)";
return R_Result;
}
case 5:
case 7: {
// For kinds 5 and 7, comparing either side with the compiler's NONE constant becomes an Is_none
// call on the other side.
if(object.ReferenceEquals(((AL4_project.C_Expr)(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_.Obj)).F_Var_arg.Obj, ((AL4_project.C_Compiler)(((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_NONE_c.Obj)) {
tr_vr_7 = -1;
if(X_S=="==") {
tr_vr_7 = 0;
}
else if(X_S=="!=") {
tr_vr_7 = 1;
}
switch(tr_vr_7) {
case 0:
R_Result = "AL4_system.Is_none("+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg2_)+")";
return R_Result;
case 1:
R_Result = "!AL4_system.Is_none("+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg2_)+")";
return R_Result;
default:
R_Result = "(AL4_system.Is_none("+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg2_)+") "+X_S+" true)";
return R_Result;
}
}
if(object.ReferenceEquals(((AL4_project.C_Expr)(((AL4_project.C_Expr)(X_E.Obj)).F_Arg2_.Obj)).F_Var_arg.Obj, ((AL4_project.C_Compiler)(((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_NONE_c.Obj)) {
tr_vr_12 = -1;
if(X_S=="==") {
tr_vr_12 = 0;
}
else if(X_S=="!=") {
tr_vr_12 = 1;
}
switch(tr_vr_12) {
case 0:
R_Result = "AL4_system.Is_none("+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_)+")";
return R_Result;
case 1:
R_Result = "!AL4_system.Is_none("+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_)+")";
return R_Result;
default:
R_Result = "(AL4_system.Is_none("+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_)+")"+X_S+" true)";
return R_Result;
}
}
// Otherwise the two references are compared through their Obj members.
R_Result = "("+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_);
R_Result = R_Result+".Obj"+X_S+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg2_)+".Obj)";
return R_Result;
}
default:
// Remaining kinds use the plain operator, for example "(a==b)".
R_Result = "("+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg1_)+X_S;
R_Result = R_Result+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_Arg2_)+")";
return R_Result;
}
}
catch(System.OutOfMemoryException AL4s_Ex) {
AL4.AL4_system.Any_exception(AL4s_Ex);
if(AL4.AL4_system.Recursion_counter>1) {
throw;
}
return "";
}
finally {
THIS.hard_link.Ref_dec_hard();
}
}
/// <summary>
/// Builds a call as receiver prefix, callee name and argument list. Functions flagged as system
/// with no final name are handled entirely by M_gen_system_fun.
/// </summary>
public virtual string M_gen_fun_call(AL4.Ref_obj /*C_Expr*/ X_E) {
string R_Result = "";
bool v_trap_access = false;
AL4.Ref_obj v_tr_fld = AL4_project.C_Var.NoneObj_C_Var.hard_link;
AL4.Ref_obj v_arg = AL4_project.C_Expr.NoneObj_C_Expr.hard_link;
THIS.hard_link.Count+=2;
bool tr_vr_0;
int tr_vr_2;
int tr_vr_3;
try {
if(((AL4_project.C_Fun)(((AL4_project.C_Expr)(X_E.Obj)).F_Fun_.Obj)).F_Overloaded_.Count>0) {
AL4.AL4_system.Write("generating AMBIGUOUS call to overloaded function");
System.Console.ReadLine();
}
if("".Equals(((AL4_project.C_Fun)(((AL4_project.C_Expr)(X_E.Obj)).F_Fun_.Obj)).F_Final_name)&&((AL4_project.C_Fun)(((AL4_project.C_Expr)(X_E.Obj)).F_Fun_.Obj)).F_Is_system) {
R_Result = THIS.Do.M_gen_system_fun(X_E);
return R_Result;
}
// With modifier 3 set, the prefix is "AL4_system." for system functions, or otherwise the final
// name of the function's class.
if(((AL4_project.C_Fun)(((AL4_project.C_Expr)(X_E.Obj)).F_Fun_.Obj)).F_Modifiers.get_bool(3)) {
if(((AL4_project.C_Fun)(((AL4_project.C_Expr)(X_E.Obj)).F_Fun_.Obj)).F_Is_system) {
R_Result = "AL4_system.";
}
else {
R_Result = R_Result+((AL4_project.C_Type)(((AL4_project.C_Fun)(((AL4_project.C_Expr)(X_E.Obj)).F_Fun_.Obj)).Do.M_Class().Obj)).F_Final_name+".";
}
}
else if(!object.ReferenceEquals(((AL4_project.C_Expr)(X_E.Obj)).F_This_.Obj, ((AL4_project.C_Compiler)(((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_THIS_expr.Obj)&&!AL4.AL4_system.Is_none(((AL4_project.C_Expr)(X_E.Obj)).F_This_)) {
if(((AL4_project.C_Expr)(((AL4_project.C_Expr)(X_E.Obj)).F_This_.Obj)).Do.M_Is_array()) {
R_Result = THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_This_)+".";
}
else if(((AL4_project.C_Expr)(X_E.Obj)).F_Operation!=3) {
if("THIS".Equals(((AL4_project.C_Var)(((AL4_project.C_Expr)(((AL4_project.C_Expr)(X_E.Obj)).F_This_.Obj)).F_Var_arg.Obj)).F_Names.get_str(0))) {
R_Result = "THIS.";
v_trap_access = true;
}
else {
R_Result = "(("+((AL4_project.C_Type)(((AL4_project.C_Expr)(((AL4_project.C_Expr)(X_E.Obj)).F_This_.Obj)).Do.M_Type_expr().Obj)).F_Final_name;
R_Result = R_Result+")("+THIS.Do.M_gen_expr(((AL4_project.C_Expr)(X_E.Obj)).F_This_)+".Obj)).";
v_trap_access = true;
}
}
}
// Operation 3 emits "base.". Calls without modifier 3 go through "Do.", and "THIS." is prepended
// when the current function lacks modifier 3 and no receiver was written. A plain call f(x) inside
// such a method therefore gives "THIS.Do.f(x)".
if(((AL4_project.C_Expr)(X_E.Obj)).F_Operation==3) {
R_Result = R_Result+"base.";
}
else if(!((AL4_project.C_Fun)(((AL4_project.C_Expr)(X_E.Obj)).F_Fun_.Obj)).F_Modifiers.get_bool(3)) {
if(!((AL4_project.C_Fun)(((AL4_project.C_Compiler)(((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Current_fun.Obj)).F_Modifiers.get_bool(3)&&!v_trap_access) {
R_Result = R_Result+"THIS.";
}
R_Result = R_Result+"Do.";
}
// For modifier 18 the name becomes Trap_read_ or Trap_write_ plus the field's final name when the
// callee is that field's read or write trap.
if(((AL4_project.C_Fun)(((AL4_project.C_Expr)(X_E.Obj)).F_Fun_.Obj)).F_Modifiers.get_bool(18)) {
AL4.AL4_object.Object_assign_hard(ref v_tr_fld, ((AL4_project.C_Fun)(((AL4_project.C_Expr)(X_E.Obj)).F_Fun_.Obj)).F_Trap_field.Obj);
if(object.ReferenceEquals(((AL4_project.C_Var)(v_tr_fld.Obj)).F_Trap_read_.Obj, ((AL4_project.C_Expr)(X_E.Obj)).F_Fun_.Obj)) {
R_Result = R_Result+"Trap_read_"+((AL4_project.C_Var)(v_tr_fld.Obj)).Do.M_Final_name()+"(";
}
else if(object.ReferenceEquals(((AL4_project.C_Var)(v_tr_fld.Obj)).F_Trap_write_.Obj, ((AL4_project.C_Expr)(X_E.Obj)).F_Fun_.Obj)) {
R_Result = R_Result+"Trap_write_"+((AL4_project.C_Var)(v_tr_fld.Obj)).Do.M_Final_name()+"(";
}
else {
R_Result = R_Result+((AL4_project.C_Fun)(((AL4_project.C_Expr)(X_E.Obj)).F_Fun_.Obj)).F_Final_name+"(";
}
}
else {
R_Result = R_Result+((AL4_project.C_Fun)(((AL4_project.C_Expr)(X_E.Obj)).F_Fun_.Obj)).F_Final_name+"(";
}
if(((AL4_project.C_Fun)(((AL4_project.C_Expr)(X_E.Obj)).F_Fun_.Obj)).F_Param.Count>0) {
tr_vr_0 = ((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_is_left_side;
try {
((AL4_project.C_Generator)(THIS.hard_link.Obj.write)).F_is_left_side = false;
// Arguments are matched to F_Param by position, so each argument index must also exist in the
// parameter list whenever the NONE or kind-6 branches read it.
tr_vr_2 = ((AL4_project.C_Expr)(X_E.Obj)).F_Items_.Count;
tr_vr_3 = 0;
for(;tr_vr_3<tr_vr_2;tr_vr_3++) {
AL4.AL4_object.Object_assign_hard(ref v_arg, ((AL4_project.C_Expr)(X_E.Obj)).F_Items_.get_obj(tr_vr_3).Obj);
if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)<0) {
AL4.AL4_system.check_long_operation();
}
if(((AL4_project.C_Expr)(v_arg.Obj)).F_Pass_by_ref) {
R_Result = R_Result+"ref ";
}
if(object.ReferenceEquals(((AL4_project.C_Expr)(v_arg.Obj)).F_Var_arg.Obj, ((AL4_project.C_Compiler)(((AL4_project.C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_NONE_c.Obj)) {
// Passing the NONE constant emits the none value for the parameter's declared type.
R_Result = R_Result+AL4_project.C_Generator.M_gen_none_val(((AL4_project.C_Var)(((AL4_project.C_Fun)(((AL4_project.C_Expr)(X_E.Obj)).F_Fun_.Obj)).F_Param.get_obj(tr_vr_3).Obj)).F_Type_)+",";
}
else if(((AL4_project.C_Expr)(v_arg.Obj)).F_Operation==6&&!AL4.AL4_system.Is_none(((AL4_project.C_Expr)(v_arg.Obj)).F_Arg2_)) {
R_Result = R_Result+THIS.Do.M_gen_index(v_arg)+",";
}
else if(!((AL4_project.C_Expr)(v_arg.Obj)).Do.M_Is_array()&&((AL4_project.C_Type)(((AL4_project.C_Var)(((AL4_project.C_Fun)(((AL4_project.C_Expr)(X_E.Obj)).F_Fun_.Obj)).F_Param.get_obj(tr_vr_3).Obj)).F_Type_.Obj)).F_Kind==6) {
// A non-array argument for a kind-6 parameter is wrapped in an unchecked byte cast.
R_Result = R_Result+"unchecked((byte)("+AL4_project.C_Generator.M_remove_br(THIS.Do.M_gen_expr(v_arg))+")),";
}
else {
R_Result = R_Result+AL4_project.C_Generator.M_remove_br(THIS.Do.M_gen_expr(v_arg))+",";
}
}
}
finally {
((AL4_project.C_Generator)(THIS.hard_link.Obj.write)).F_is_left_side = tr_vr_0;
}
// This runs only when the function declares parameters, trimming the end left by the last comma
// before the closing parenthesis is added.
R_Result = AL4.AL4_system.Substring(R_Result, 0, R_Result.Length-1-1);
}
R_Result = R_Result+")";
return R_Result;
}
catch(System.OutOfMemoryException AL4s_Ex) {
AL4.AL4_system.Any_exception(AL4s_Ex);
if(AL4.AL4_system.Recursion_counter>1) {
throw;
}
return "";
}
finally {
THIS.hard_link.Ref_dec_hard();
v_tr_fld.Ref_dec_hard();
v_arg.Ref_dec_hard();
}
}
}
}
