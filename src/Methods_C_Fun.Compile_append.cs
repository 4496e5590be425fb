/*
 * Compiles an append statement, a destination followed by one or more `<<` items, into statements
 * added to the caller's block. M_compile_append finds the destination's base type and decides
 * whether items are parsed untyped or against the parameter of the variable type's Write. For each
 * item it runs M_extract_new_operations, which moves nested kind-8 expressions and calls returning
 * kind 7 into temporaries that go into the block ahead of the append. The item then becomes a
 * table read, an assignment with Work 1 plus an optional trap call, or a call to a Write method
 * located by M_search_write and checked by M_Call_method_write. M_disallow_new_operations reports
 * any kind-8 expression or kind-7 call still left in an expression. The recursive helpers share
 * AL4_system.Recursion_counter, and each method that holds Ref_obj locals in a try block releases
 * them in its finally block.
 */
using System;
using System.Linq;
using AL4;
namespace AL4_project {
public partial class Methods_C_Fun : Methods_AL4_object {

/// <summary>
/// Reads items from the parser until no `&lt;&lt;` follows. Each item adds statements to X_Block,
/// or ends the method early through the table-read path.
/// </summary>
public virtual void M_compile_append(Ref_obj X_Left, ArrayObjHard X_Block) {
  Ref_obj base_expr = C_Expr.NoneObj_C_Expr.hard_link;
  int depth = 0;
  Ref_obj base_type = C_Type.NoneObj_C_Type.hard_link;
  Ref_obj current_class = C_Type.NoneObj_C_Type.hard_link;
  Ref_obj write_fun = C_Fun.NoneObj_C_Fun.hard_link;
  bool typed_items = false;
  Ref_obj item_type = C_Type.NoneObj_C_Type.hard_link;
  int pos = 0;
  Ref_obj item = C_Expr.NoneObj_C_Expr.hard_link;
  Ref_obj current_fun = C_Fun.NoneObj_C_Fun.hard_link;
  string table_name = "";
  Ref_obj table = C_Table.NoneObj_C_Table.hard_link;
  Ref_obj assign = C_Assign.NoneObj_C_Assign.hard_link;
  Ref_obj trap_this = C_Expr.NoneObj_C_Expr.hard_link;
  Ref_obj true_const = C_Expr.NoneObj_C_Expr.hard_link;
  Ref_obj count_call = C_Expr.NoneObj_C_Expr.hard_link;
  Ref_obj one_const = C_Expr.NoneObj_C_Expr.hard_link;
  Ref_obj last_index = C_Expr.NoneObj_C_Expr.hard_link;
  Ref_obj trap_assign = C_Assign.NoneObj_C_Assign.hard_link;
  // Takes an extra hard reference on THIS for the duration of the call; the finally block drops
  // it.
  THIS.hard_link.Count += Ref_obj.HARD_REF;
  try {
// Starts from the destination's first argument rather than from X_Left itself.
AL4_object.Object_assign_hard(ref base_expr, ((C_Expr)X_Left.Obj).F_Arg1_.Obj);
depth = 0;
// The limit is int.MaxValue, so the walk stops at the break, and only in the extreme case after
// 2147483647 steps.
int depth_limit = 2147483647;
int go_on = (0 <= depth && depth < depth_limit) ? 1 : 0;
while (go_on == 1) {
// Each loop in this file decrements the shared activity counter and calls check_long_operation
// once it drops below zero.
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
// Descends through Arg1 links and stops at a None link or at the first expression whose type has
// kind 5.
if (AL4_system.Is_none(base_expr) || ((C_Type)((C_Expr)base_expr.Obj).Do.M_Type_expr().Obj).F_Kind == 5) break;
AL4_object.Object_assign_hard(ref base_expr, ((C_Expr)base_expr.Obj).F_Arg1_.Obj);
depth++;
go_on = (0 <= depth && depth < depth_limit) ? 1 : 0;
}
AL4_object.Object_assign_hard(ref base_type, ((C_Expr)base_expr.Obj).Do.M_Type_expr().Obj);
AL4_object.Object_assign_hard(ref current_class, ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj);
// Applies only when the destination has a variable and is not an array. The current class must
// also be outside the base type's descendants, and its first name must not be listed in the base
// type's Friends.
if (!(AL4_system.Is_none(((C_Expr)X_Left.Obj).F_Var_arg)) && !(((C_Expr)X_Left.Obj).Do.M_Is_array()) && !(((C_Type)current_class.Obj).Do.M_Is_descend(base_type, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse))) && !(((C_Type)base_type.Obj).F_Friends.Contains(((C_Type)current_class.Obj).F_Names.get_str(0)))) {
AL4_object.Object_assign_hard(ref write_fun, ((C_Type)((C_Var)((C_Expr)X_Left.Obj).F_Var_arg.Obj).F_Type_.Obj).Do.M_Search_fun("Write", 4, false).Obj);
// Items are typed only for a kind-5 variable type whose Write takes exactly one parameter.
// Otherwise the nested else reports an error when the destination is read-only.
if (((C_Type)((C_Var)((C_Expr)X_Left.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 5 && ((C_Fun)write_fun.Obj).F_Param.Count == 1) {
typed_items = true;
AL4_object.Object_assign_hard(ref item_type, ((C_Var)((C_Fun)write_fun.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj);
}
else if (((C_Expr)X_Left.Obj).Do.M_Is_read_only())
THIS.Do.M_err(AL4_system.Localize_str[281 + C_Fun.First_localize_item]);
}
((C_Fun)THIS.hard_link.Obj.write).F_Has_add = true;
// end_pos is one past M_Last(), and pos advances once per item, so this bound caps the item count.
// With F_Pos 10 and M_Last 12, at most three items are read. The normal exit is the break when no
// `<<` follows.
pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
int end_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
end_pos++;
go_on = (pos < end_pos) ? 1 : 0;
while (go_on == 1) {
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
// Consumes the `<<` symbol when present; otherwise the loop ends.
if (!(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("<<"))) break;
if (!(typed_items)) {
// Untyped path: a plain parse whose result is also recorded in F_All_expr.
AL4_object.Object_assign_hard_noincref(ref item, C_Expr.M_Recognize(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(item);
}
else {
byte[] object_kinds = {5, 7};
// Item types whose kind is neither 5 nor 7 are parsed with M_Recognize_typed, which receives that
// kind.
if (!(AL4_system.ArrayContains(object_kinds, ((C_Type)item_type.Obj).F_Kind))) {
AL4_object.Object_assign_hard_noincref(ref item, C_Expr.M_Recognize_typed(((C_Fun)THIS.hard_link.Obj).F_Parse, ((C_Type)item_type.Obj).F_Kind).Obj);
((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(item);
}
else if (((C_Type)item_type.Obj).F_Kind == 7) {
AL4_object.Object_assign_hard_noincref(ref item, C_Expr.M_Recognize(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(item);
// For kind 7 the item's type must be the same object as item_type; a related type is not accepted.
if (((C_Expr)item.Obj).Do.M_Type_expr().Obj != item_type.Obj) THIS.Do.M_err(AL4_system.Localize_str[282 + C_Fun.First_localize_item]);
}
else if (((C_Type)item_type.Obj).F_Kind == 5) {
AL4_object.Object_assign_hard_noincref(ref item, C_Expr.M_Recognize(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(item);
// For kind 5 any type that M_Is_descend accepts as a descendant of item_type is allowed.
if (!(((C_Type)((C_Expr)item.Obj).Do.M_Type_expr().Obj).Do.M_Is_descend(item_type, ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler()))) THIS.Do.M_err(AL4_system.Localize_str[283 + C_Fun.First_localize_item]);
}
}
C_Expr.M_Check_structure_clone_dismiss(item, ((C_Fun)THIS.hard_link.Obj).F_Parse);
if (AL4_system.Is_none(((C_Expr)item.Obj).Do.M_Type_expr())) THIS.Do.M_err(AL4_system.Localize_str[284 + C_Fun.First_localize_item]);
if (((C_Expr)item.Obj).Do.M_Is_array()) THIS.Do.M_err(AL4_system.Localize_str[285 + C_Fun.First_localize_item]);
// Forces F_extract_if_no_assignments on, so kind-8 expressions are extracted even without
// assignments. The finally block restores the caller's value even if extraction throws.
bool saved_extract = ((C_Fun)THIS.hard_link.Obj).F_extract_if_no_assignments;
try {
((C_Fun)THIS.hard_link.Obj.write).F_extract_if_no_assignments = true;
// Level 1 makes the item root itself eligible for extraction, because the helper extracts only at
// levels above zero.
THIS.Do.M_extract_new_operations(item, X_Block, 1);
}finally {
((C_Fun)THIS.hard_link.Obj.write).F_extract_if_no_assignments = saved_extract;
}
// Items of kind 5 whose top base type has the name "{DB}" are translated into a read from a table
// of the current class.
if (((C_Type)((C_Expr)item.Obj).Do.M_Type_expr().Obj).F_Kind == 5 && ((C_Type)((C_Type)((C_Expr)item.Obj).Do.M_Type_expr().Obj).Do.M_Top_base().Obj).F_Names.Contains("{DB}")) {
AL4_object.Object_assign_hard(ref current_fun, ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj);
// An error is reported when the current function has modifier 3 set; otherwise the function is
// marked as using This.
if (((C_Fun)current_fun.Obj).F_Modifiers.get_bool(3)) THIS.Do.M_err(AL4_system.Localize_str[286 + C_Fun.First_localize_item]);
else ((C_Fun)THIS.hard_link.Obj.write).F_This_used = true;
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(",");
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("BY");
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("TABLE");
// The expected source text after the item is ", BY TABLE" followed by the table identifier.
table_name = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
AL4_object.Object_assign_hard(ref table, ((C_Type)current_class.Obj).Do.M_Find_table(table_name).Obj);
((C_Table)table.Obj).Do.M_Translate_read_from_db(X_Left, item, X_Block);
// Returning here leaves any further `<<` items unparsed.
return;
}
// Builds a Work 1 assignment from the item into X_Left, taking the level and line from the current
// state. CONSTRUCT runs only after all fields are set.
AL4_object.Object_assign_hard(ref assign, C_Assign.New().Obj);
((C_Assign)assign.Obj.write).F_Work = 1;
AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Dest, X_Left.Obj);
// The back link to the function is weak, while Dest and Source are hard links.
AL4_object.Object_assign_weak(ref ((C_Assign)assign.Obj.write).F_Function_, THIS.hard_link.Obj);
((C_Assign)assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Source, item.Obj);
((C_Assign)assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
((C_Statement)assign.Obj).Do.CONSTRUCT();
// Added after any temporaries that extraction placed in X_Block, so those are computed first.
X_Block.Add(assign);
if (((C_Expr)X_Left.Obj).Do.M_Is_array()) {
byte[] var_operations = {7, 5};
// For destination operations 7 and 5, the destination variable is asked to provide its traps
// before F_Trap_add_ is checked below.
if (AL4_system.ArrayContains(var_operations, ((C_Expr)X_Left.Obj).F_Operation)) ((C_Var)((C_Expr)X_Left.Obj).F_Var_arg.Obj).Do.M_Provide_traps();
AL4_object.Object_assign_hard(ref trap_this, ((C_Expr)X_Left.Obj).F_This_.Obj);
// The object passed to the trap is the destination's This, or its Arg1 when the operation is 7.
if (((C_Expr)X_Left.Obj).F_Operation == 7) AL4_object.Object_assign_hard(ref trap_this, ((C_Expr)X_Left.Obj).F_Arg1_.Obj);
byte[] trap_operations = {7, 5};
if (AL4_system.ArrayContains(trap_operations, ((C_Expr)X_Left.Obj).F_Operation) && !(AL4_system.Is_none(((C_Var)((C_Expr)X_Left.Obj).F_Var_arg.Obj).F_Trap_add_))) {
// The trap call is generated only when the variable has a Trap_add function and the compiler is in
// Debugging or TEST mode.
if (((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Debugging || ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TEST_value) {
AL4_object.Object_assign_hard(ref true_const, C_Expr.New().Owned_by(THIS.hard_link).Obj);
((C_Expr)true_const.Obj.write).F_Operation = 11;
AL4_object.Object_assign_hard(ref ((C_Expr)true_const.Obj.write).F_Var_arg, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TRUE_c.Obj);
AL4_object.Object_assign_hard(ref count_call, C_Expr.New().Owned_by(THIS.hard_link).Obj);
((C_Expr)count_call.Obj.write).F_Operation = 4;
// count_call is an operation-4 call of the system Count function, with X_Left as its only item.
AL4_object.Object_assign_weak(ref ((C_Expr)count_call.Obj.write).F_Fun_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_SYSFUN_Count.Obj);
((C_Expr)count_call.Obj.write).F_Items_.Add(X_Left);
AL4_object.Object_assign_hard(ref one_const, C_Expr.New().Owned_by(THIS.hard_link).Obj);
((C_Expr)one_const.Obj.write).F_Operation = 11;
AL4_object.Object_assign_hard(ref ((C_Expr)one_const.Obj.write).F_Var_arg, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_N1_c.Obj);
// last_index is an operation-1 expression with sign 1, whose two weakly linked arguments are
// count_call and the N1 constant.
AL4_object.Object_assign_hard(ref last_index, C_Expr.New().Owned_by(THIS.hard_link).Obj);
((C_Expr)last_index.Obj.write).F_Operation = 1;
((C_Expr)last_index.Obj.write).F_Sign = 1;
AL4_object.Object_assign_weak(ref ((C_Expr)last_index.Obj.write).F_Arg1_, count_call.Obj);
AL4_object.Object_assign_weak(ref ((C_Expr)last_index.Obj.write).F_Arg2_, one_const.Obj);
// The trap statement has Work 0 and a None destination, and its source is an operation-2 call of
// Trap_add with this set to trap_this.
AL4_object.Object_assign_hard(ref trap_assign, C_Assign.New().Obj);
((C_Assign)trap_assign.Obj.write).F_Work = 0;
AL4_object.Object_assign_hard(ref ((C_Assign)trap_assign.Obj.write).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
AL4_object.Object_assign_weak(ref ((C_Assign)trap_assign.Obj.write).F_Function_, THIS.hard_link.Obj);
((C_Assign)trap_assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
((C_Assign)trap_assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
AL4_object.Object_assign_hard(ref ((C_Assign)trap_assign.Obj.write).F_Source, C_Expr.New().Obj);
((C_Expr)((C_Assign)trap_assign.Obj).F_Source.Obj.write).F_Operation = 2;
AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)trap_assign.Obj).F_Source.Obj.write).F_Fun_, ((C_Var)((C_Expr)X_Left.Obj).F_Var_arg.Obj).F_Trap_add_.Obj);
AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)trap_assign.Obj).F_Source.Obj.write).F_This_, trap_this.Obj);
((C_Expr)((C_Assign)trap_assign.Obj).F_Source.Obj.write).F_Items_.Add(true_const);
((C_Expr)((C_Assign)trap_assign.Obj).F_Source.Obj.write).F_Items_.Add(last_index);
((C_Statement)trap_assign.Obj).Do.CONSTRUCT();
// Placed after the append assignment, so it follows the append in the block.
X_Block.Add(trap_assign);
}
}
// Compatibility is checked for every array append, whether or not a trap call was added.
THIS.Do.M_Append_check_compat(X_Left, item, "<<");
if (((C_Expr)X_Left.Obj).Do.M_Is_fixed()) THIS.Do.M_err(AL4_system.Localize_str[287 + C_Fun.First_localize_item]);
}
else {
// Here the assign statement already in X_Block is rewritten in place after CONSTRUCT. It becomes a
// Work 0 call of Write on X_Left, with the item as its argument.
if (((C_Type)((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj).F_Kind == 5) {
// M_search_write reports its own error when no Write exists; the None result then reaches
// M_Call_method_write, which returns at once.
AL4_object.Object_assign_hard(ref write_fun, THIS.Do.M_search_write(((C_Expr)X_Left.Obj).Do.M_Type_expr()).Obj);
((C_Assign)assign.Obj.write).F_Work = 0;
AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Source, C_Expr.New().Obj);
((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_Operation = 2;
AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_Fun_, write_fun.Obj);
AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_This_, X_Left.Obj);
((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_Items_.Add(item);
THIS.Do.M_Call_method_write(write_fun);
}
else if (((C_Type)((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj).F_Kind != 3)
THIS.Do.M_err(AL4_system.Localize_str[288 + C_Fun.First_localize_item]);
}
// Reached for every item except the table-read case, which has already returned.
pos++;
go_on = (pos < end_pos) ? 1 : 0;
}
}catch(System.OutOfMemoryException ex) {
// Out-of-memory is reported, then rethrown only when Recursion_counter shows this call is nested.
AL4_system.Any_exception(ex);
if (AL4_system.Recursion_counter > 1) throw;
}
finally {
// Releases the extra THIS reference and every hard local, including those still at their None
// links.
THIS.hard_link.Ref_dec_hard();
base_expr.Ref_dec_hard();
base_type.Ref_dec_hard();
current_class.Ref_dec_hard();
write_fun.Ref_dec_hard();
item_type.Ref_dec_hard();
item.Ref_dec_hard();
current_fun.Ref_dec_hard();
table.Ref_dec_hard();
assign.Ref_dec_hard();
trap_this.Ref_dec_hard();
true_const.Ref_dec_hard();
count_call.Ref_dec_hard();
one_const.Ref_dec_hard();
last_index.Ref_dec_hard();
trap_assign.Ref_dec_hard();
}
}
/// <summary>
/// Works post-order: Arg1, Arg2, Arg3, This and all Items are processed first, so inner temporaries
/// enter X_Block before outer ones. A qualifying node is then rewritten into a reference to a new
/// local variable.
/// </summary>
public virtual void M_extract_new_operations(Ref_obj X_E, ArrayObjHard X_Block, int X_Level) {
// The guard throws before the counter is raised and outside the try block, so no decrement runs
// for it.
if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
AL4_system.Recursion_counter++;
Ref_obj sub_item = C_Expr.NoneObj_C_Expr.hard_link;
Ref_obj temp_var = C_Var.NoneObj_C_Var.hard_link;
Ref_obj temp_assign = C_Assign.NoneObj_C_Assign.hard_link;
Ref_obj assignment = C_Statement.NoneObj_C_Statement.hard_link;
Ref_obj call_item = C_Expr.NoneObj_C_Expr.hard_link;
try {
// An early return still passes through the finally block, which balances the increment.
if (AL4_system.Is_none(X_E)) return;
THIS.Do.M_extract_new_operations(((C_Expr)X_E.Obj).F_Arg1_, X_Block, X_Level + 1);
THIS.Do.M_extract_new_operations(((C_Expr)X_E.Obj).F_Arg2_, X_Block, X_Level + 1);
THIS.Do.M_extract_new_operations(((C_Expr)X_E.Obj).F_Arg3_, X_Block, X_Level + 1);
THIS.Do.M_extract_new_operations(((C_Expr)X_E.Obj).F_This_, X_Block, X_Level + 1);
int items_count = ((C_Expr)X_E.Obj).F_Items_.Count;
int items_index = 0;
int go_on = (0 <= items_index && items_index < items_count) ? 1 : 0;
while (go_on == 1) {
AL4_object.Object_assign_hard(ref sub_item, ((C_Expr)X_E.Obj).F_Items_.get_obj(items_index).Obj);
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
THIS.Do.M_extract_new_operations(sub_item, X_Block, X_Level + 1);
items_index++;
go_on = (0 <= items_index && items_index < items_count) ? 1 : 0;
}
// A kind-8 node qualifies only below the root level. The forced flag or at least one attached
// assignment is also required.
if (((C_Expr)X_E.Obj).F_Operation == 8 && X_Level > 0 && (((C_Fun)THIS.hard_link.Obj).F_extract_if_no_assignments || ((C_Expr)X_E.Obj).F_Assignments_.Count > 0)) {
((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Count_extr = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Count_extr + 1;
AL4_object.Object_assign_hard(ref temp_var, C_Var.New().Obj);
((C_Var)temp_var.Obj.write).F_Line = 0;
AL4_object.Object_assign_weak(ref ((C_Var)temp_var.Obj.write).F_In_fun_, THIS.hard_link.Obj);
((C_Var)temp_var.Obj.write).F_Names.Add("_extr_new_" + AL4_system.Str(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Count_extr));
AL4_object.Object_assign_weak(ref ((C_Var)temp_var.Obj.write).F_Type_, ((C_Expr)X_E.Obj).Do.M_Type_expr().Obj);
((C_Var)temp_var.Obj).Do.CONSTRUCT();
((C_Fun)THIS.hard_link.Obj).F_Local_var.Add(temp_var);
AL4_object.Object_assign_hard(ref temp_assign, C_Assign.New().Obj);
((C_Assign)temp_assign.Obj.write).F_Line = -1;
AL4_object.Object_assign_weak(ref ((C_Assign)temp_assign.Obj.write).F_Function_, THIS.hard_link.Obj);
((C_Assign)temp_assign.Obj.write).F_Level = 0;
AL4_object.Object_assign_hard(ref ((C_Assign)temp_assign.Obj.write).F_Source, C_Expr.New().Obj);
((C_Expr)((C_Assign)temp_assign.Obj).F_Source.Obj.write).F_Operation = 8;
// The new operation-8 source keeps the original Type_obj_, and the destination is an operation-5
// reference to the temporary.
AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)temp_assign.Obj).F_Source.Obj.write).F_Type_obj_, ((C_Expr)X_E.Obj).F_Type_obj_.Obj);
AL4_object.Object_assign_hard(ref ((C_Assign)temp_assign.Obj.write).F_Dest, C_Expr.New().Obj);
((C_Expr)((C_Assign)temp_assign.Obj).F_Dest.Obj.write).F_Operation = 5;
AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)temp_assign.Obj).F_Dest.Obj.write).F_Var_arg, temp_var.Obj);
((C_Statement)temp_assign.Obj).Do.CONSTRUCT();
X_Block.Add(temp_assign);
// The node's assignments move onto the new source and are then cleared. The node itself becomes an
// operation-5 reference to the temporary, so the tree reads the precomputed value.
int assignments_count = ((C_Expr)X_E.Obj).F_Assignments_.Count;
int assignments_index = 0;
go_on = (0 <= assignments_index && assignments_index < assignments_count) ? 1 : 0;
while (go_on == 1) {
AL4_object.Object_assign_hard(ref assignment, ((C_Expr)X_E.Obj).F_Assignments_.get_obj(assignments_index).Obj);
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
((C_Expr)((C_Assign)temp_assign.Obj).F_Source.Obj.write).F_Assignments_.Add(assignment);
assignments_index++;
go_on = (0 <= assignments_index && assignments_index < assignments_count) ? 1 : 0;
}
((C_Expr)X_E.Obj).F_Assignments_.Clear();
((C_Expr)X_E.Obj.write).F_Operation = 5;
AL4_object.Object_assign_hard(ref ((C_Expr)X_E.Obj.write).F_Var_arg, temp_var.Obj);
}
byte[] call_operations = {2, 4, 3};
// Calls with operation 2, 4 or 3 whose function result has kind 7 are extracted the same way, at
// any level above zero. The forced flag is not consulted here.
if (AL4_system.ArrayContains(call_operations, ((C_Expr)X_E.Obj).F_Operation) && X_Level > 0 && ((C_Type)((C_Var)((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Result.Obj).F_Type_.Obj).F_Kind == 7) {
((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Count_extr = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Count_extr + 1;
AL4_object.Object_assign_hard(ref temp_var, C_Var.New().Obj);
((C_Var)temp_var.Obj.write).F_Line = 0;
AL4_object.Object_assign_weak(ref ((C_Var)temp_var.Obj.write).F_In_fun_, THIS.hard_link.Obj);
((C_Var)temp_var.Obj.write).F_Names.Add("_extr_tmp_" + AL4_system.Str(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Count_extr));
AL4_object.Object_assign_weak(ref ((C_Var)temp_var.Obj.write).F_Type_, ((C_Expr)X_E.Obj).Do.M_Type_expr().Obj);
((C_Var)temp_var.Obj).Do.CONSTRUCT();
((C_Fun)THIS.hard_link.Obj).F_Local_var.Add(temp_var);
AL4_object.Object_assign_hard(ref temp_assign, C_Assign.New().Obj);
((C_Assign)temp_assign.Obj.write).F_Line = -1;
AL4_object.Object_assign_weak(ref ((C_Assign)temp_assign.Obj.write).F_Function_, THIS.hard_link.Obj);
((C_Assign)temp_assign.Obj.write).F_Level = 0;
AL4_object.Object_assign_hard(ref ((C_Assign)temp_assign.Obj.write).F_Source, C_Expr.New().Obj);
((C_Expr)((C_Assign)temp_assign.Obj).F_Source.Obj.write).F_Operation = ((C_Expr)X_E.Obj).F_Operation;
AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)temp_assign.Obj).F_Source.Obj.write).F_Fun_, ((C_Expr)X_E.Obj).F_Fun_.Obj);
AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)temp_assign.Obj).F_Source.Obj.write).F_Type_obj_, ((C_Expr)X_E.Obj).F_Type_obj_.Obj);
AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)temp_assign.Obj).F_Source.Obj.write).F_This_, ((C_Expr)X_E.Obj).F_This_.Obj);
AL4_object.Object_assign_hard(ref ((C_Assign)temp_assign.Obj.write).F_Dest, C_Expr.New().Obj);
((C_Expr)((C_Assign)temp_assign.Obj).F_Dest.Obj.write).F_Operation = 5;
AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)temp_assign.Obj).F_Dest.Obj.write).F_Var_arg, temp_var.Obj);
((C_Statement)temp_assign.Obj).Do.CONSTRUCT();
X_Block.Add(temp_assign);
// The call's items and assignments are moved to the new source and cleared from the node before it
// turns into a variable reference.
int call_items_count = ((C_Expr)X_E.Obj).F_Items_.Count;
int call_items_index = 0;
go_on = (0 <= call_items_index && call_items_index < call_items_count) ? 1 : 0;
while (go_on == 1) {
AL4_object.Object_assign_hard(ref call_item, ((C_Expr)X_E.Obj).F_Items_.get_obj(call_items_index).Obj);
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
((C_Expr)((C_Assign)temp_assign.Obj).F_Source.Obj.write).F_Items_.Add(call_item);
call_items_index++;
go_on = (0 <= call_items_index && call_items_index < call_items_count) ? 1 : 0;
}
((C_Expr)X_E.Obj).F_Items_.Clear();
int call_assignments_count = ((C_Expr)X_E.Obj).F_Assignments_.Count;
int call_assignments_index = 0;
go_on = (0 <= call_assignments_index && call_assignments_index < call_assignments_count) ? 1 : 0;
while (go_on == 1) {
AL4_object.Object_assign_hard(ref assignment, ((C_Expr)X_E.Obj).F_Assignments_.get_obj(call_assignments_index).Obj);
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
((C_Expr)((C_Assign)temp_assign.Obj).F_Source.Obj.write).F_Assignments_.Add(assignment);
call_assignments_index++;
go_on = (0 <= call_assignments_index && call_assignments_index < call_assignments_count) ? 1 : 0;
}
((C_Expr)X_E.Obj).F_Assignments_.Clear();
((C_Expr)X_E.Obj.write).F_Operation = 5;
AL4_object.Object_assign_hard(ref ((C_Expr)X_E.Obj.write).F_Var_arg, temp_var.Obj);
}
}catch(System.OutOfMemoryException ex) {
AL4_system.Any_exception(ex);
if (AL4_system.Recursion_counter > 1) throw;
}
catch(TooDeepRecursionException ex) {
AL4_system.Any_exception(ex);
if (AL4_system.Recursion_counter > 1) throw;
}
finally {
// Decrements to match the increment at entry; the locals are released whether the call finishes
// normally or by exception.
AL4_system.Recursion_counter--;
sub_item.Ref_dec_hard();
temp_var.Ref_dec_hard();
temp_assign.Ref_dec_hard();
assignment.Ref_dec_hard();
call_item.Ref_dec_hard();
}
}
 /// <summary>
 /// Works pre-order and reports one error at a violating node without visiting its children. By
 /// operator precedence, an operation-8 node is rejected on its own. A call with operation 2, 4 or
 /// 3 is rejected only when its type has kind 7 and it is not an array.
 /// </summary>
 public virtual void M_disallow_new_operations(Ref_obj X_E) {
// new objects (and structures returned by functions) left in a branch condition after extracting are not allowed
if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
// The guard above throws before this increment, so that case never reaches the finally decrement.
AL4_system.Recursion_counter++;
Ref_obj sub_item = C_Expr.NoneObj_C_Expr.hard_link;
try {
if (AL4_system.Is_none(X_E)) return;
byte[] call_operations = {2, 4, 3};
if (((C_Expr)X_E.Obj).F_Operation == 8 || AL4_system.ArrayContains(call_operations, ((C_Expr)X_E.Obj).F_Operation) && ((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_Kind == 7 && !((C_Expr)X_E.Obj).Do.M_Is_array()) {
THIS.Do.M_err(AL4_system.Localize_str[289 + C_Fun.First_localize_item]);
return;
}
THIS.Do.M_disallow_new_operations(((C_Expr)X_E.Obj).F_Arg1_);
THIS.Do.M_disallow_new_operations(((C_Expr)X_E.Obj).F_Arg2_);
THIS.Do.M_disallow_new_operations(((C_Expr)X_E.Obj).F_Arg3_);
THIS.Do.M_disallow_new_operations(((C_Expr)X_E.Obj).F_This_);
int items_count = ((C_Expr)X_E.Obj).F_Items_.Count;
for (int items_index = 0; items_index < items_count; items_index++) {
AL4_object.Object_assign_hard(ref sub_item, ((C_Expr)X_E.Obj).F_Items_.get_obj(items_index).Obj);
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
THIS.Do.M_disallow_new_operations(sub_item);
}
}catch(TooDeepRecursionException ex) {
AL4_system.Any_exception(ex);
// A too-deep recursion is rethrown from nested calls and swallowed only at the outermost level.
if (AL4_system.Recursion_counter > 1) throw;
}
finally {
AL4_system.Recursion_counter--;
sub_item.Ref_dec_hard();
}
}
public virtual void M_Call_method_write(Ref_obj X_M) {
// a statement Dest << Item calls the method Write(STR) of the destination object: check the method and register the call
if (AL4_system.Is_none(X_M)) return;
// Modifier 3 set on Write gives one error. Otherwise the shape is checked: exactly one parameter,
// no result, a non-array parameter, and a parameter type of kind 3.
if (((C_Fun)X_M.Obj).F_Modifiers.get_bool(3)) {
THIS.Do.M_err(AL4_system.Localize_str[290 + C_Fun.First_localize_item]);
}
else if (((C_Fun)X_M.Obj).F_Param.Count != 1 || !AL4_system.Is_none(((C_Fun)X_M.Obj).F_Result) || ((C_Var)((C_Fun)X_M.Obj).F_Param.get_obj(0).Obj).F_Is_array || ((C_Type)((C_Var)((C_Fun)X_M.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj).F_Kind != 3) {
THIS.Do.M_err(AL4_system.Localize_str[291 + C_Fun.First_localize_item]);
}
((C_Fun)X_M.Obj).Do.M_Warn_about_deprecated();
((C_Fun)X_M.Obj.write).F_Usage_count = ((C_Fun)X_M.Obj).F_Usage_count + 1;
((C_Fun)X_M.Obj.write).F_Count_ref = ((C_Fun)X_M.Obj).F_Count_ref + 1;
// Usage and reference counts rise, and the call is registered, even when an error was just
// reported.
THIS.Do.M_Calls_fun(X_M);
}
public virtual Ref_obj M_search_write(Ref_obj X_W) {
// finds the method Write of the class X_W (the destination of <<)
Ref_obj write_fun = C_Fun.NoneObj_C_Fun.hard_link;
try {
// Searches with the same arguments, "Write", 4 and false, as the typed-item lookup in
// M_compile_append.
AL4_object.Object_assign_hard(ref write_fun, ((C_Type)X_W.Obj).Do.M_Search_fun("Write", 4, false).Obj);
if (AL4_system.Is_none(write_fun)) {
// The message places the class's whole name between two localized pieces, and the None link is
// still returned.
THIS.Do.M_err(AL4_system.Localize_str[297 + C_Fun.First_localize_item] + " " + ((C_Type)X_W.Obj).Do.M_Whole_name() + " " + AL4_system.Localize_str[298 + C_Fun.First_localize_item]);
}
// No finally releases write_fun; the link is handed back to the caller as it is.
return write_fun;
}catch(System.OutOfMemoryException ex) {
AL4_system.Any_exception(ex);
if (AL4_system.Recursion_counter > 1) throw;
// On out-of-memory at the outermost level, the None function link is returned instead.
return C_Fun.NoneObj_C_Fun.hard_link;
}
}
}
}
