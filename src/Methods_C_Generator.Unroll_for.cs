/*
 * Emits C# source text into the generator's output list for a counted or array for-loop, repeating
 * the loop body several times per pass. M_unroll_for first checks whether both bounds are integer
 * constants whose trip count suits full unrolling; if so, M_unroll_all writes one body copy per
 * value, with the loop variable marked constant. Otherwise it writes a main loop holding
 * F_Unroll_factor body copies, then a plain tail loop for the leftover iterations. Both methods
 * share the generator's output list, indentation string, loop counter and temp-list flag, and they
 * rewrite the for-node's continue label before each body copy is generated.
 */
using System;
using AL4;
namespace AL4_project {
public partial class Methods_C_Generator : Methods_AL4_object {
/// <summary>
/// Writes the unrolled form of the for-node X_F. Counted loops get from/to variables, and array
/// loops get an index, a count and a saved last index. Each generated pass runs F_Unroll_factor
/// body copies, and a tail loop finishes whatever remains.
/// </summary>
public virtual void M_unroll_for(Ref_obj X_F) {
// Hard references to the two bound expressions are taken here and released in the outer finally.
Ref_obj _loc_0_E1 = C_Expr.NoneObj_C_Expr.hard_link;
Ref_obj _loc_0_E2 = C_Expr.NoneObj_C_Expr.hard_link;
int _c = 0;
string _loc_0_i = "";
string _loc_0_id = "";
string _loc_0_v = "";
string _loc_0_idx = "";
int i = 0;
int i2 = 0;
string _s = "";
int i3 = 0;
THIS.hard_link.Count += Ref_obj.HARD_REF;
try
{
AL4_object.Object_assign_hard(ref _loc_0_E1, ((C_For)X_F.Obj).F_Range1.Obj);
AL4_object.Object_assign_hard(ref _loc_0_E2, ((C_For)X_F.Obj).F_Range2.Obj);
// The F_Var_arg integer constants are read to get a trip count only when both bounds carry
// operation code 11.
if ((((C_Expr)_loc_0_E1.Obj).F_Operation == 11)&&(((C_Expr)_loc_0_E2.Obj).F_Operation == 11))
{
// The count is inclusive: 3 to 6 gives 6 - 3 + 1 = 4, and 6 downto 3 gives the same.
if (((C_For)X_F.Obj).F_Downto) _c = ((C_Var)((C_Expr)_loc_0_E1.Obj).F_Var_arg.Obj).F_Int_c - ((C_Var)((C_Expr)_loc_0_E2.Obj).F_Var_arg.Obj).F_Int_c + 1;
else _c = ((C_Var)((C_Expr)_loc_0_E2.Obj).F_Var_arg.Obj).F_Int_c - ((C_Var)((C_Expr)_loc_0_E1.Obj).F_Var_arg.Obj).F_Int_c + 1;
// Full unrolling happens when the count equals an explicit factor of at most 1024, or when the
// factor is 0 and the count is at most 1024. For example, 3 to 6 with factor 4 or 0 becomes four
// copies.
if ((_c == ((C_For)X_F.Obj).F_Unroll_factor && ((C_For)X_F.Obj).F_Unroll_factor <= 1024)||((((C_For)X_F.Obj).F_Unroll_factor == 0)&&(_c <= 1024)))
{ THIS.Do.M_unroll_all(X_F , _c); return; }
}

// This is the loop variable's name as emitted; a replaced variable uses its replacement's name
// instead.
_loc_0_i = ((C_Var)((C_For)X_F.Obj).F_Var.Obj).Do.M_Final_name();
if (((C_Var)((C_For)X_F.Obj).F_Var.Obj).F_Replaced)
{ _loc_0_i = ((C_Var)((C_Var)((C_For)X_F.Obj).F_Var.Obj).F_Replace_to_.Obj).Do.M_Final_name(); }
((C_Generator)THIS.hard_link.Obj.write).F_total_for = ((C_Generator)THIS.hard_link.Obj).F_total_for + 1;
// The suffix combines the statement number and the bumped loop counter, so that loops get distinct
// from/to/count/idx/Cont names.
_loc_0_id = "_" + AL4_system.Str(((C_For)X_F.Obj).F_Total_stmt) + "_" + AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_for);
//very fast for (int idx)
if (!AL4_system.Is_none(((C_For)X_F.Obj).F_Range1))
{
// The start bound's text goes through M_remove_br before it is embedded in the from declaration.
_loc_0_v = C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range1));
((C_Generator)THIS.hard_link.Obj.write).F_o.Add
(((C_Generator)THIS.hard_link.Obj).F_spaces + "int from" + _loc_0_id + " = " + _loc_0_v + ";");
if (((C_For)X_F.Obj).F_Downto)
{
// In the downward main loop, to = Range2 + factor - 1 and the loop runs while i > to, leaving room
// for factor decrements per pass.
_loc_0_v = C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range2));
((C_Generator)THIS.hard_link.Obj.write).F_o.Add
(((C_Generator)THIS.hard_link.Obj).F_spaces + "int to" + _loc_0_id + " = " + _loc_0_v);
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " + " + AL4_system.Str(((C_For)X_F.Obj).F_Unroll_factor) + " - 1;");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add
(((C_Generator)THIS.hard_link.Obj).F_spaces + "for (" + _loc_0_i + " = from" + _loc_0_id + "; " + _loc_0_i);
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " > to" + _loc_0_id + ";) {");
} else
{
// In the upward main loop, to = Range2 - factor + 1, tested with i < to. For 0 to 9 with factor 4,
// to = 6: passes start at 0 and 4, and i = 8 is left for the tail.
_loc_0_v = C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range2));
((C_Generator)THIS.hard_link.Obj.write).F_o.Add
(((C_Generator)THIS.hard_link.Obj).F_spaces + "int to" + _loc_0_id + " = " + _loc_0_v);
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " - " + AL4_system.Str(((C_For)X_F.Obj).F_Unroll_factor) + " + 1;");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add
(((C_Generator)THIS.hard_link.Obj).F_spaces + "for (" + _loc_0_i + " = from" + _loc_0_id + "; " + _loc_0_i);
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " < to" + _loc_0_id + ";) {");
}
} else
{
//foreach (idx) var A = B[i];
_loc_0_idx = "idx" + _loc_0_id + "_" + AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_total_for);
((C_For)X_F.Obj.write).F_Index_var = _loc_0_idx;
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "int last_idx" + _loc_0_id + " = 0;");
// In the array form, the main loop runs while idx < count - factor. With count 10 and factor 4,
// passes start at 0 and 4, and the index reaches 8.
_loc_0_v = THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array);
((C_Generator)THIS.hard_link.Obj.write).F_o.Add
(((C_Generator)THIS.hard_link.Obj).F_spaces + "int count" + _loc_0_id + " = " + _loc_0_v + ".Count;");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add
(((C_Generator)THIS.hard_link.Obj).F_spaces + "for (int " + _loc_0_idx + " = 0; " + _loc_0_idx + " < count" + _loc_0_id + " - " + AL4_system.Str(((C_For)X_F.Obj).F_Unroll_factor) + ";) {");
}
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "if (--AL4_system.global_activity_counter < 0)");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(8) + "AL4_system.check_long_operation();");
// The temp-list flag is cleared for the unrolled copies and restored in finally.
bool _loc_0_Temp23 = ((C_Generator)THIS.hard_link.Obj).F_list_temps_used;
try
{
((C_Generator)THIS.hard_link.Obj.write).F_list_temps_used = false;
((C_For)X_F.Obj.write).F_Continue_label = "Cont" + _loc_0_id;
// This loop runs exactly F_Unroll_factor times. Each pass emits a step comment, an element load
// for array loops, the body, its continue label and an increment.
for (i3 = 0; i3 < ((C_For)X_F.Obj).F_Unroll_factor - 1 + 1; i3++)
{
// The generator decrements the activity counter in its own loops as well, calling
// check_long_operation when it drops below zero.
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("// step #" + AL4_system.Str(i3 + 1) + " from " + AL4_system.Str(((C_For)X_F.Obj).F_Unroll_factor));
if (!AL4_system.Is_none(((C_For)X_F.Obj).F_Array))
{
// Element kinds 5 and 7 are loaded through Object_assign_hard on get_obj; other kinds use plain
// indexing.
if (AL4_system.ArrayContains(new byte[]{ 5, 7 },
((C_Type)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Kind)) ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "AL4_object.Object_assign_hard(ref " + _loc_0_i + ", "
+ THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array) + ".get_obj(" + _loc_0_idx + ").Obj);");
else ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + _loc_0_i + " = "
+ THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array) + "[" + _loc_0_idx + "];");
}
((C_For)X_F.Obj.write).F_Continue_label = "Cont_" + AL4_system.Str(((C_For)X_F.Obj).F_Total_stmt) + "_" + AL4_system.Str(i3);
if ("BA".Contains(((C_Generator)THIS.hard_link.Obj).F_use_profiler)&&
!((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Final)
{
_loc_0_v = ((C_Generator)THIS.hard_link.Obj).F_spaces;
try
{
((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + "  /**/";
_s = THIS.Do.M_make_cnt(((C_For)X_F.Obj).F_Line);
}
finally { ((C_Generator)THIS.hard_link.Obj.write).F_spaces = _loc_0_v; }
}
else _s = "";
// Each copy has its own continue label, Cont_<stmt>_<step>, so a continue inside copy k jumps to
// the end of copy k and still reaches its increment.
THIS.Do.M_generate_block(((C_For)X_F.Obj).F_Block_);
// After the body, the counter pair named by M_make_cnt is incremented through inc_cnt.
if (!"".Equals(_s))
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "  AL4_system.inc_cnt(ref CNT_" + _s);
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", ref CNT1_" + _s + ");");
}
if (((C_For)X_F.Obj).F_Continued)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + ((C_For)X_F.Obj).F_Continue_label + ": ;");
}
// Every copy ends by advancing the variable or index by one, so a whole pass advances it by the
// factor.
if (!AL4_system.Is_none(((C_For)X_F.Obj).F_Range1))
{
if (((C_For)X_F.Obj).F_Downto) ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + _loc_0_i + "--;"); else
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + _loc_0_i + "++;");
} else ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + _loc_0_idx + "++;");
}
}
finally
{
((C_Generator)THIS.hard_link.Obj.write).F_list_temps_used = _loc_0_Temp23;
}
// For array loops, the reached index is saved at the end of each pass so the tail loop can start
// from it. If the main loop never runs, it stays 0.
if (AL4_system.Is_none(((C_For)X_F.Obj).F_Range1)) ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "last_idx" + _loc_0_id + " = " + _loc_0_idx + ";");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "}");
//======== move iterator at AL4-end
bool _loc_0_Temp24 = ((C_Generator)THIS.hard_link.Obj).F_list_temps_used;
// For the tail loop, the bounds move back to the real end, and the temp-list flag is again cleared
// and then restored.
try
{
((C_Generator)THIS.hard_link.Obj.write).F_list_temps_used = false;
if (!AL4_system.Is_none(((C_For)X_F.Obj).F_Range1))
{
// This undoes the shift. Downward, to - factor = Range2 - 1, so i > to still covers Range2.
// Upward, to + factor = Range2 + 1, so for 0 to 9 the tail runs i = 8 and 9.
if (((C_For)X_F.Obj).F_Downto)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "to" + _loc_0_id + " -= " + AL4_system.Str(((C_For)X_F.Obj).F_Unroll_factor) + ";");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "for (; " + _loc_0_i + " > to" + _loc_0_id + "; " + _loc_0_i + "--) {");
} else
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "to" + _loc_0_id + " += " + AL4_system.Str(((C_For)X_F.Obj).F_Unroll_factor) + ";");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "for (; " + _loc_0_i + " < to" + _loc_0_id + "; " + _loc_0_i + "++) {");
}
} else
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "for (int " + _loc_0_idx + " = last_idx" + _loc_0_id + "; " + _loc_0_idx +  " < count" + _loc_0_id + "; " + _loc_0_idx + "++) {");
if (AL4_system.ArrayContains(new byte[]{ 5, 7 },
((C_Type)((C_Expr)((C_For)X_F.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Kind)) ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "AL4_object.Object_assign_hard(ref " + _loc_0_i + ", "
+ THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array) + ".get_obj(" + _loc_0_idx + ").Obj);");
else ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + _loc_0_i + " = "
+ THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array) + "[" + _loc_0_idx + "];");
}
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "if (--AL4_system.global_activity_counter < 0)");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(8) + "AL4_system.check_long_operation();");
((C_For)X_F.Obj.write).F_Continue_label = "Cont" + _loc_0_id;
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("//***"); i = ((C_Generator)THIS.hard_link.Obj).F_o.Count;
THIS.Do.M_generate_block(((C_For)X_F.Obj).F_Block_);
for (i2 = i; i2 < ((C_Generator)THIS.hard_link.Obj).F_o.Count - 1 + 1; i2++)
{
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
if ("//***".Equals(((C_Generator)THIS.hard_link.Obj).F_o.get_str(i2)))
{ i = i2; break; }
}
// If body generation set the temp-list flag, a clear_list_temps call is inserted at position i,
// and i moves past it.
if (((C_Generator)THIS.hard_link.Obj).F_list_temps_used)
{ ((C_Generator)THIS.hard_link.Obj).F_o.Insert(i, ((C_Generator)THIS.hard_link.Obj).F_spaces + "ArrayAny.clear_list_temps(List_temps);"); i++; }
// A marker sitting at position i is removed.
if ("//***".Equals(((C_Generator)THIS.hard_link.Obj).F_o.get_str(i))) ((C_Generator)THIS.hard_link.Obj).F_o.Delete(i);
// The tail's continue label is Cont<id>, which was set before its body was generated.
if (((C_For)X_F.Obj).F_Continued)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + ((C_For)X_F.Obj).F_Continue_label + ": ;");
}
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "}");
// A single break label after the tail loop serves both loops, so a break in any copy skips all
// remaining iterations.
if (((C_For)X_F.Obj).F_Breaked)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "Brk_" + AL4_system.Str(((C_For)X_F.Obj).F_Total_stmt) + ": ;");
}
}
finally
{
((C_Generator)THIS.hard_link.Obj.write).F_list_temps_used = _loc_0_Temp24;
}
}
catch (System.OutOfMemoryException _loc_1_e) { AL4_system.Any_exception(_loc_1_e); if (AL4_system.Recursion_counter > 1) throw; }
finally {
// The hard references taken on entry are dropped on a normal return, on the early return to full
// unrolling, and on a rethrown out-of-memory error.
THIS.hard_link.Ref_dec_hard();
_loc_0_E1.Ref_dec_hard();
_loc_0_E2.Ref_dec_hard(); }
return;
}
/// <summary>
/// Writes X_Count_unroll body copies, starting from Range1's constant and stepping by one in the
/// loop's direction. For example, 5 downto 3 emits copies for 5, 4 and 3. A count of zero or less
/// writes no copies.
/// </summary>
public virtual void M_unroll_all(Ref_obj X_F, int X_Count_unroll) {
bool _loc_0_Null_var = false;
int _val = 0;
string _loc_0_var = "";
int i = 0;
string _S_cnt = "";
string _s = "";
THIS.hard_link.Count += Ref_obj.HARD_REF;
try
{
// When the loop variable's last name contains "dummy", no assignment lines are emitted.
_loc_0_Null_var = ((C_Var)((C_For)X_F.Obj).F_Var.Obj).F_Names.get_str(((C_Var)((C_For)X_F.Obj).F_Var.Obj).F_Names.Count - 1).Contains("dummy");
// The caller has already checked that Range1 holds an integer constant.
_val = ((C_Var)((C_Expr)((C_For)X_F.Obj).F_Range1.Obj).F_Var_arg.Obj).F_Int_c;
_loc_0_var = ((C_Var)((C_For)X_F.Obj).F_Var.Obj).Do.M_Final_name();
if (((C_Var)((C_For)X_F.Obj).F_Var.Obj).F_Replaced)
{ _loc_0_var = ((C_Var)((C_Var)((C_For)X_F.Obj).F_Var.Obj).F_Replace_to_.Obj).Do.M_Final_name(); }
for (i = 0; i < X_Count_unroll - 1 + 1; i++)
{
if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
if (!_loc_0_Null_var)
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + _loc_0_var + " = " +
AL4_system.Str(_val) + ";");
// While each copy is generated, the variable is marked constant, with F_Int_c equal to the current
// value. Only F_Is_const is put back, in finally.
bool _loc_0_Temp25 = ((C_Var)((C_For)X_F.Obj).F_Var.Obj).F_Is_const;
try
{
((C_Var)((C_For)X_F.Obj).F_Var.Obj.write).F_Is_const = true;
((C_Var)((C_For)X_F.Obj).F_Var.Obj.write).F_Int_c = _val;
((C_For)X_F.Obj.write).F_Continue_label = "Cont_" + AL4_system.Str(((C_For)X_F.Obj).F_Total_stmt) + "_" + AL4_system.Str(_val);
// Profiling here uses the same condition and the same indentation swap as in M_unroll_for.
if ("BA".Contains(((C_Generator)THIS.hard_link.Obj).F_use_profiler)&&
!((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Final)
{
_s = ((C_Generator)THIS.hard_link.Obj).F_spaces;
try
{
((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + "  /**/";
_S_cnt = THIS.Do.M_make_cnt(((C_For)X_F.Obj).F_Line);
}
finally { ((C_Generator)THIS.hard_link.Obj.write).F_spaces = _s; }
}
else _S_cnt = "";
// The body is generated with the constant marking still in force.
THIS.Do.M_generate_block(((C_For)X_F.Obj).F_Block_);
if (!"".Equals(_S_cnt))
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "  AL4_system.inc_cnt(ref CNT_" + _S_cnt);
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", ref CNT1_" + _S_cnt + ");");
}
}
finally
{
((C_Var)((C_For)X_F.Obj).F_Var.Obj.write).F_Is_const = _loc_0_Temp25;
}
// Each copy's continue label carries the current value, so a continue skips only the rest of that
// copy.
if (((C_For)X_F.Obj).F_Continued)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + ((C_For)X_F.Obj).F_Continue_label + ": ;");
}
// The value steps after each copy, matching the downward or upward direction.
if (((C_For)X_F.Obj).F_Downto) _val--; else _val++;
}
// The break label follows the last copy.
if (((C_For)X_F.Obj).F_Breaked)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "Brk_" + AL4_system.Str(((C_For)X_F.Obj).F_Total_stmt) + ": ;");
}
}
catch (System.OutOfMemoryException _loc_1_e) { AL4_system.Any_exception(_loc_1_e); if (AL4_system.Recursion_counter > 1) throw; }
finally {
// Releases the reference taken on entry, even when an out-of-memory error is rethrown.
THIS.hard_link.Ref_dec_hard();
 }
return;
}
}//end of Methods_C_Generator

}//end of namespace AL4_project
