/*
 * Compiles a revert construct. It takes the statements of a method of the current class that
 * follow a quoted end-of-local-block label, and appends reversed copies of them to a destination
 * block. M_compile_revert parses the method name, the dots and the label, then calls
 * M_find_revert_block, which searches nested blocks depth first and passes the marker's position
 * to M_revert_block. M_revert_block builds one new assignment per statement and lets
 * M_revert_operands swap its operands or turn them into getter or setter calls. M_reuse_method
 * records each such callee, and M_check_destination_was_simple validates targets. Parser line,
 * compiler error prefix and the compiler's LIKE-compiling flag are shared state that is changed
 * temporarily and restored in finally blocks.
 */
using System;
using System.Linq;

namespace AL4_project
{
public partial class Methods_C_Fun: AL4.Methods_AL4_object
{
/// <summary>
/// Parses the text after the revert keyword and fills X_Block with the reversed statements; errors
/// go through the parser's M_Err, and the two hard references taken here are released in the outer
/// finally on every path.
/// </summary>
public virtual void M_compile_revert(AL4.ArrayObjHard X_Block)
{
// Both references start at their types' None objects, so the releases in the outer finally run
// even when parsing fails before anything is assigned.
AL4.Ref_obj v_this_class = C_Type.NoneObj_C_Type.hard_link;
AL4.Ref_obj v_another_fun = C_Fun.NoneObj_C_Fun.hard_link;
int v_i1 = 0;
int v_last;
string v_label = "";

// Сильные.
//
try {

// Определение класса, метода.
//
bool parse_wait = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Compiling_LIKE;
// The LIKE-compiling flag is forced on for the whole parse; the saved value in parse_wait is
// written back in the matching finally, so a failure inside cannot leave it switched on.
try {
((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Compiling_LIKE = true;
// The compiler's current class is the scope for the method lookup and for the two ownership checks
// below.
AL4.AL4_object.Object_assign_hard(ref v_this_class, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);

// With "..." as the next symbol the compiler's current function supplies the statements; otherwise
// an identifier is read and looked up as a method of the current class.
if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("...")) {
AL4.AL4_object.Object_assign_hard(ref v_another_fun, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj);
} else AL4.AL4_object.Object_assign_hard(ref v_another_fun, ((C_Type)v_this_class.Obj).Do.M_Find_fun(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(), true).Obj);
// Holds for both branches: the chosen method must belong to the current class, and the next check
// also requires it to come before this method in the class's F_Method list.
if (!((((C_Fun)v_another_fun.Obj).Do.M_Class().Obj) == ((v_this_class.Obj)))) { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[189 + C_Fun.First_localize_item]);
}

// Чужой метод не может быть объявлен позже этого.
if (((C_Type)v_this_class.Obj).F_Method.IndexOf(THIS.hard_link) < ((C_Type)v_this_class.Obj).F_Method.IndexOf(v_another_fun)) { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[190 + C_Fun.First_localize_item]);
}

// Поиск "..." и '<метка>'
//
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
// Three dots are required by the M_Wait calls above; the loop then lets M_Symbol take further dots
// until it reports a non-dot symbol or the position passes M_Last.
v_i1 = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
v_last = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();

// Each iteration spends one unit of global_activity_counter and calls check_long_operation once it
// drops below zero, the same pattern every loop in this file uses.
for ( ; v_i1 <= v_last; v_i1++) { AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1; if (AL4.AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(".")) { break;
}
}
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
// The label keeps its quotes, so the text 'end' gives v_label "'end'", the form compared with the
// marker's string constant in M_find_revert_block.
v_label = "'" + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_to("'") + "'";
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");

// Обратить блоки.
//
int parse_write_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
// The search moves the parser line to the statements it visits; putting the saved line back keeps
// later messages pointing at the revert construct.
try {
// False means no marker with this label exists in the chosen method's block or in any block nested
// inside it.
if (!THIS.Do.M_find_revert_block(((C_Fun)v_another_fun.Obj).F_Block, v_label, X_Block)) { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[191 + C_Fun.First_localize_item] + " " + v_label + " " + AL4.AL4_system.Localize_str[192 + C_Fun.First_localize_item]);
}
} finally { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = parse_write_line; }

}
finally {
((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Compiling_LIKE = parse_wait;
}
}
finally { v_this_class.Ref_dec_hard(); v_another_fun.Ref_dec_hard(); } }
/// <summary>
/// Depth-first search of X_Source and every nested F_Block_ for a work-15 statement whose
/// assignment source is a variable with F_Str_c equal to X_Label; the statements after the first
/// such marker are reverted into X_Dest and true is returned, otherwise false.
/// </summary>
public virtual bool M_find_revert_block(AL4.ArrayObjHard X_Source, string X_Label, AL4.ArrayObjHard X_Dest)
{
// Recursion_counter is shared across calls: it is incremented here and decremented in the finally,
// and a TooDeepRecursionException is reported and rethrown by inner levels so only the outermost
// call returns false.
if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException(); } AL4.AL4_system.Recursion_counter++;

bool v_found = false;
AL4.Ref_obj v_i = C_Statement.NoneObj_C_Statement.hard_link;

// Сильные
//
try {
int v_d = X_Source.Count;
for (int v_i1 = 0; v_i1 < v_d; v_i1++) { AL4.AL4_object.Object_assign_hard(ref v_i, X_Source.get_obj(v_i1).Obj); AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1; if (AL4.AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
// РаботаКонцаЛокальногоБлока
if ((((C_Statement)v_i.Obj).F_Work) == 15 && (X_Label == ((C_Var)((C_Expr)((C_Assign)AL4.AL4_system.As_obj(v_i, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj).F_Var_arg.Obj).F_Str_c)) {

// A matching marker not flagged F_Reused is reported at the marker's own line by setting the
// parser line temporarily; if M_Err returns, the reversal still proceeds.
if (!((C_Assign)AL4.AL4_system.As_obj(v_i, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Reused) { int parse_write_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
try {
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Statement)v_i.Obj).F_Line;
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[193 + C_Fun.First_localize_item] + " " + X_Label + " " + AL4.AL4_system.Localize_str[194 + C_Fun.First_localize_item]);
} finally { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = parse_write_line; } }
string parse_write_error_prefix = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Error_prefix;
try {
((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Error_prefix = "(Called from line " + AL4.AL4_system.Str(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line + 1) + ")";
// Reversal starts at the statement right after the marker, index v_i1 + 1.
THIS.Do.M_revert_block(X_Source, v_i1 + 1, X_Dest);
} finally { ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Error_prefix = parse_write_error_prefix; }
                    // The first match anywhere ends the search; later markers with the same label
                    // are not visited.
                    v_found = true;
return v_found;
}
// Only statements that own a nested block are searched further, and a success there is returned
// immediately.
if (((C_Statement)v_i.Obj).F_Block_.Count > 0) { v_found = THIS.Do.M_find_revert_block(((C_Statement)v_i.Obj).F_Block_, X_Label, X_Dest);
if (v_found) { return v_found; } }
} return v_found; } catch (AL4.TooDeepRecursionException _err) { AL4.AL4_system.Any_exception(_err); if (AL4.AL4_system.Recursion_counter > 1) { throw; }; return false; } finally { AL4.AL4_system.Recursion_counter--;
                    v_i.Ref_dec_hard(); }
}
/// <summary>
/// Copies statements of X_Source from X_From onward into X_Dest as reversed assignments until the
/// next work-15 marker. Running off the end without a marker is an error, and a marker directly at
/// X_From only warns because nothing was reverted. The parser line is left at the last statement
/// visited, and M_compile_revert restores it.
/// </summary>
public virtual void M_revert_block(AL4.ArrayObjHard X_Source, int X_From, AL4.ArrayObjHard X_Dest)
{
int v_j;
int v_k;
AL4.Ref_obj v_work = C_Assign.NoneObj_C_Assign.hard_link;

// Сильные
//
try {
// v_j counts statements reverted so far; it stays 0 only when the marker immediately follows the
// starting position.
v_j = 0;
int loop_to_2 = (X_Source.Count - 1);
// F_Line is set first so any warning or error for this statement points at that statement's own
// line.
for ( v_k = X_From ; v_k <= loop_to_2 ; v_k++) { AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1; if (AL4.AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Statement)X_Source.get_obj(v_k).Obj).F_Line;
// РаботаКонцаЛокальногоБлока
if ((((C_Statement)X_Source.get_obj(v_k).Obj).F_Work) == 15) {
if (v_j == 0) { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[195 + C_Fun.First_localize_item]);
}
return;
}
v_j++;

// Only statements with work code 0 are accepted; any other code is reported through M_Err.
if ((((C_Statement)X_Source.get_obj(v_k).Obj).F_Work) != 0) { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[196 + C_Fun.First_localize_item]);
}

// The new assignment takes the original line, a weak link to the compiler's current function and
// this function's current level, and is added to X_Dest before its operands are filled.
AL4.AL4_object.Object_assign_hard(ref v_work, C_Assign.New().Obj); ((C_Assign)v_work.Obj.write).F_Line = ((C_Statement)X_Source.get_obj(v_k).Obj).F_Line;
((C_Assign)v_work.Obj.write).F_Work = 0;
AL4.AL4_object.Object_assign_weak(ref ((C_Assign)v_work.Obj.write).F_Function_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj);
((C_Assign)v_work.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
((C_Statement)v_work.Obj).Do.CONSTRUCT();
X_Dest.Add(v_work);
// The operand arguments are the original assignment's source and destination, so for a plain swap
// a statement assigning y to x yields one assigning x to y.
THIS.Do.M_revert_operands(v_work, ((C_Assign)AL4.AL4_system.As_obj(X_Source.get_obj(v_k), C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source, ((C_Assign)AL4.AL4_system.As_obj(X_Source.get_obj(v_k), C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest);
// Both new operands pass through M_remap_local_var, and its result is stored without an extra
// reference increment.
AL4.AL4_object.Object_assign_hard_noincref(ref ((C_Assign)v_work.Obj.write).F_Source, THIS.Do.M_remap_local_var(((C_Assign)v_work.Obj).F_Source).Obj);
AL4.AL4_object.Object_assign_hard_noincref(ref ((C_Assign)v_work.Obj.write).F_Dest, THIS.Do.M_remap_local_var(((C_Assign)v_work.Obj).F_Dest).Obj);
}
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[197 + C_Fun.First_localize_item]);
} catch (System.OutOfMemoryException _err) { AL4.AL4_system.Any_exception(_err); if (AL4.AL4_system.Recursion_counter > 1) { throw; }; return; } finally { v_work.Ref_dec_hard(); }

}
/// <summary>
/// Fills the new assignment X_R from the original source X_S and destination X_D by X_S's operation
/// code. Codes 5 and 6, and code 7 without a setter, are swapped. Calls with codes 2 and 3 become
/// getter or setter calls, and every other code is reported.
/// </summary>
public virtual void M_revert_operands(AL4.Ref_obj X_R, AL4.Ref_obj X_S, AL4.Ref_obj X_D)
{
AL4.Ref_obj v_old_dest = C_Expr.NoneObj_C_Expr.hard_link;
AL4.Ref_obj v_replace_to = C_Expr.NoneObj_C_Expr.hard_link;
// Сильные
//
try {
switch (((C_Expr)X_S.Obj).F_Operation) {
case 5:
case 6:
// Swap: the old source becomes the destination and the old destination the source, then X_D is
// validated as a target.
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Dest, X_S.Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, X_D.Obj);
THIS.Do.M_check_destination_was_simple(X_D);
break;
case 7:
// Поле объекта.
if (C_Fun.M_is_field_of_variable(((C_Expr)X_S.Obj).F_Arg1_)) { AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Dest, X_S.Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, X_D.Obj);
THIS.Do.M_check_destination_was_simple(X_D);
return;
}
// A code-7 variable that is not a field of a variable needs F_In_type_; without it M_Err names the
// variable.
if (AL4.AL4_system.Is_none(((C_Var)((C_Expr)X_S.Obj).F_Var_arg.Obj).F_In_type_)) { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[198 + C_Fun.First_localize_item] + " " + ((C_Var)((C_Expr)X_S.Obj).F_Var_arg.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[199 + C_Fun.First_localize_item]);
}

// Сеттер
if (!AL4.AL4_system.Is_none(((C_Var)((C_Expr)X_S.Obj).F_Var_arg.Obj).F_Setter_method_)) {

// The new destination stays None and the source becomes a call (operation 2) to the variable's
// setter method with X_D as its only argument, so an original x = v where v has setter S becomes
// S(x).
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, C_Expr.New().Obj); ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Operation = 2; AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Fun_, THIS.Do.M_reuse_method(((C_Var)((C_Expr)X_S.Obj).F_Var_arg.Obj).F_Setter_method_).Obj); ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Items_.Add(X_D);
THIS.Do.M_check_destination_was_simple(X_D);
return;
}
// Without a setter the variable is just swapped; unlike the branches above, X_D is not validated
// here.
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Dest, X_S.Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, X_D.Obj);
 break;
case 2:
case 3:
// Геттер-поле
if (!AL4.AL4_system.Is_none(((C_Fun)((C_Expr)X_S.Obj).F_Fun_.Obj).F_Getter_field_) && AL4.AL4_system.Is_none(X_D)) {
// Getter-field call without a destination: the first argument becomes the destination and the
// source reads the getter's field through the call's This, so a call g(a) on object o becomes a =
// o.field.
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Dest, ((C_Expr)X_S.Obj).F_Items_.get_obj(0).Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, C_Expr.New().Obj); ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Operation = 7; AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Var_arg, ((C_Fun)((C_Expr)X_S.Obj).F_Fun_.Obj).F_Getter_field_.Obj); AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Arg1_, ((C_Expr)X_S.Obj).F_This_.Obj); }
// Геттер-метод
if (!AL4.AL4_system.Is_none(((C_Fun)((C_Expr)X_S.Obj).F_Fun_.Obj).F_Getter_method_) && AL4.AL4_system.Is_none(X_D)) {
// Getter-method call without a destination: the last argument becomes the destination and the
// source calls the getter method on the same This with M_copy_param given Count - 1, so for
// arguments a, b, c the destination is c and the count is 2. If the getter-field case also
// matched, these operands replace its result.
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Dest, ((C_Expr)X_S.Obj).F_Items_.get_obj(((C_Expr)X_S.Obj).F_Items_.Count - 1).Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, C_Expr.New().Obj); ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Operation = 2; AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Fun_, THIS.Do.M_reuse_method(((C_Fun)((C_Expr)X_S.Obj).F_Fun_.Obj).F_Getter_method_).Obj); AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_This_, ((C_Expr)X_S.Obj).F_This_.Obj); C_Fun.M_copy_param(((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj).F_Items_, ((C_Expr)X_S.Obj).F_Items_, ((C_Expr)X_S.Obj).F_Items_.Count - 1); }
// Сеттер после X_D
if (!AL4.AL4_system.Is_none(X_D) && !AL4.AL4_system.Is_none(((C_Fun)((C_Expr)X_S.Obj).F_Fun_.Obj).F_Setter_)) {
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, C_Expr.New().Obj); ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Operation = 2; AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Fun_, THIS.Do.M_reuse_method(((C_Fun)((C_Expr)X_S.Obj).F_Fun_.Obj).F_Setter_).Obj); AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_This_, ((C_Expr)X_S.Obj).F_This_.Obj); C_Fun.M_copy_param(((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj).F_Items_, ((C_Expr)X_S.Obj).F_Items_, ((C_Expr)X_S.Obj).F_Items_.Count); ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Items_.Add(X_D);
THIS.Do.M_check_destination_was_simple(X_D);
return;
}
// Both operands still None means none of the three call cases applied, and the call cannot be
// reverted.
if (AL4.AL4_system.Is_none(((C_Assign)X_R.Obj).F_Dest) && AL4.AL4_system.Is_none(((C_Assign)X_R.Obj).F_Source)) { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[200 + C_Fun.First_localize_item] + " " + ((C_Fun)((C_Expr)X_S.Obj).F_Fun_.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[201 + C_Fun.First_localize_item]);
return;
}
// The new destination is examined in turn; if it is a setter-backed variable or a call whose
// function has a setter, the assignment is rewritten into that setter call with the new source as
// the last argument.
switch (((C_Expr)((C_Assign)X_R.Obj).F_Dest.Obj).F_Operation) {
 case 7:
// Сеттер
if (!AL4.AL4_system.Is_none(((C_Var)((C_Expr)((C_Assign)X_R.Obj).F_Dest.Obj).F_Var_arg.Obj).F_Setter_method_)) {

// The old destination and source are held in hard references and added to this function's
// F_All_expr before X_R's operands are replaced by the setter call.
AL4.AL4_object.Object_assign_hard(ref v_old_dest, ((C_Assign)X_R.Obj).F_Dest.Obj);
AL4.AL4_object.Object_assign_hard(ref v_replace_to, ((C_Assign)X_R.Obj).F_Source.Obj);
((C_Fun)THIS.hard_link.Obj.write).F_All_expr.Add(v_replace_to);
((C_Fun)THIS.hard_link.Obj.write).F_All_expr.Add(v_old_dest);
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, C_Expr.New().Obj); ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Operation = 2; AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Fun_, THIS.Do.M_reuse_method(((C_Var)((C_Expr)v_old_dest.Obj).F_Var_arg.Obj).F_Setter_method_).Obj); AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_This_, ((C_Expr)v_old_dest.Obj).F_Arg1_.Obj); ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Items_.Add(v_replace_to); }
 break;
// A call destination whose function has a setter becomes that setter call with the old arguments
// copied and the source appended; without a setter the destination is reported through M_Err.
case 2:
case 3:
// Сеттер
if (!AL4.AL4_system.Is_none(((C_Fun)((C_Expr)((C_Assign)X_R.Obj).F_Dest.Obj).F_Fun_.Obj).F_Setter_)) {

AL4.AL4_object.Object_assign_hard(ref v_old_dest, ((C_Assign)X_R.Obj).F_Dest.Obj);
AL4.AL4_object.Object_assign_hard(ref v_replace_to, ((C_Assign)X_R.Obj).F_Source.Obj);
((C_Fun)THIS.hard_link.Obj.write).F_All_expr.Add(v_replace_to);
((C_Fun)THIS.hard_link.Obj.write).F_All_expr.Add(v_old_dest);
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)X_R.Obj.write).F_Source, C_Expr.New().Obj); ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Operation = 2; AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Fun_, THIS.Do.M_reuse_method(((C_Fun)((C_Expr)v_old_dest.Obj).F_Fun_.Obj).F_Setter_).Obj); AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_This_, ((C_Expr)v_old_dest.Obj).F_This_.Obj); C_Fun.M_copy_param(((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj).F_Items_, ((C_Expr)v_old_dest.Obj).F_Items_, ((C_Expr)v_old_dest.Obj).F_Items_.Count); ((C_Expr)((C_Assign)X_R.Obj).F_Source.Obj.write).F_Items_.Add(v_replace_to);
return;
}
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[202 + C_Fun.First_localize_item] + " " + ((C_Fun)((C_Expr)((C_Assign)X_R.Obj).F_Dest.Obj).F_Fun_.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[203 + C_Fun.First_localize_item]);
 break;
}
 break;
// Every remaining operation code of the source is rejected with the same message.
case 0:
case 1:
case 4:
case 8:
case 9:
case 10:
case 11:
case 12:
case 13:
case 14:
case 15:
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[204 + C_Fun.First_localize_item]);
 break;
}
} catch (System.OutOfMemoryException _err) { AL4.AL4_system.Any_exception(_err); if (AL4.AL4_system.Recursion_counter > 1) { throw; }; return; } finally { v_old_dest.Ref_dec_hard(); v_replace_to.Ref_dec_hard(); }
}
/// <summary>
/// Adds X_F to this function's F_Call_functions_ once, together with an F_Call_from record built
/// from this function's class and whole name, and returns a hard reference to X_F. A repeated
/// request adds nothing, and an OutOfMemoryException returns the None function instead.
/// </summary>
public virtual AL4.Ref_obj M_reuse_method(AL4.Ref_obj X_F)
{
AL4.Ref_obj v_replace_to = C_Fun.NoneObj_C_Fun.hard_link;
string record = "";
// Сильные
//
try {

if (!((C_Fun)THIS.hard_link.Obj).F_Call_functions_.Contains(X_F)) { ((C_Fun)THIS.hard_link.Obj.write).F_Call_functions_.Add(X_F);
record = ((C_Type)THIS.Do.M_Class().Obj).Do.M_Whole_name();
record = record + "." + THIS.Do.M_Whole_name() + " (reuse|reverted)"; ((C_Fun)THIS.hard_link.Obj.write).F_Call_from.Add(record);
}
AL4.AL4_object.Object_assign_hard(ref v_replace_to, X_F.Obj);

return v_replace_to;
} catch (System.OutOfMemoryException _err) { AL4.AL4_system.Any_exception(_err); if (AL4.AL4_system.Recursion_counter > 1) { throw; }; return C_Fun.NoneObj_C_Fun.hard_link; }

}
/// <summary>
/// Only a code-7 operand is checked: a field of a variable passes, and otherwise the variable must
/// have F_In_type_ or M_Err names it; every other operation code passes without a message.
/// </summary>
public virtual void M_check_destination_was_simple(AL4.Ref_obj X_D)
{
switch (((C_Expr)X_D.Obj).F_Operation) {
 case 7:

// Поле объекта.
if (C_Fun.M_is_field_of_variable(((C_Expr)X_D.Obj).F_Arg1_)) { return; }
if (AL4.AL4_system.Is_none(((C_Var)((C_Expr)X_D.Obj).F_Var_arg.Obj).F_In_type_)) { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[205 + C_Fun.First_localize_item] + " " + ((C_Var)((C_Expr)X_D.Obj).F_Var_arg.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[206 + C_Fun.First_localize_item]); }

break;
} }
}
} /* namespace AL4_project */
