/*
 * Maintains a function's call graph and checks whether arrays passed weakly can end up having
 * objects added to them. M_Calls_fun and M_add_calling grow F_Call_functions_ along with the
 * parallel F_Call_from list of caller names, and M_Calling_any_having_stop reads that list.
 * M_Check_weak_arrays_passing asks the recursive M_can_be_used_to_add_objects about each recorded
 * passing, using F_functions_passed_to_ as its visited set, and reports an error through the
 * parser. Every loop decrements the shared global_activity_counter and calls check_long_operation
 * once it drops below zero.
 */
using System;

namespace AL4_project
{
public partial class Methods_C_Fun : AL4.Methods_AL4_object{
public virtual bool M_Calling_any_having_stop(){
bool R = false;
AL4.Ref_obj V_fun = C_Fun.NoneObj_C_Fun.hard_link;
try
{
THIS.Do.M_Check_recursive();
AL4.ArrayObjHard V_calls = ((C_Fun)THIS.hard_link.Obj).F_Call_functions_;
int V_count = V_calls.Count;
for ( int I = 0; I < V_count; I++ ) {
AL4.AL4_object.Object_assign_hard(ref V_fun, V_calls.get_obj( I ).Obj);
// Each iteration spends one unit of the shared activity budget, and a negative value triggers the
// long-operation check.
if ( (--AL4.AL4_system.global_activity_counter) < 0 ){ AL4.AL4_system.check_long_operation(); }
// Only direct callees are inspected, and the first one with F_Has_stop ends the scan with true.
if ( ((C_Fun)V_fun.Obj).F_Has_stop ){
R = true; 
return R;}
}
return R;
}
finally
{
// Releases the hard reference V_fun still holds from its last assignment, on every exit path.
V_fun.Ref_dec_hard();}
}
public virtual int M_add_calling(AL4.Ref_obj X_F){
int R = 0;
AL4.Ref_obj V_callee = C_Fun.NoneObj_C_Fun.hard_link;
string V_from = "";
try
{
AL4.ArrayObjHard V_calls = ((C_Fun)X_F.Obj).F_Call_functions_;
int V_count = V_calls.Count;
for ( int I = 0; I < V_count; I++ ) {
AL4.AL4_object.Object_assign_hard(ref V_callee, V_calls.get_obj( I ).Obj);
if ( (--AL4.AL4_system.global_activity_counter) < 0 ){ AL4.AL4_system.check_long_operation(); }
// Callees already listed are skipped, so R counts only newly merged entries and F_Call_from stays
// parallel to F_Call_functions_.
if ( !((C_Fun)THIS.hard_link.Obj).F_Call_functions_.Contains(V_callee) ){
R = R +1;
((C_Fun)THIS.hard_link.Obj.write).F_Call_functions_.Add( V_callee );
// The caller name is the class whole name plus the first name, e.g. "A.B" and "f" give "A.B.f".
V_from = ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).Do.M_Whole_name();
V_from = V_from +"."+ ((C_Fun)X_F.Obj).F_Names.get_str( 0 );
((C_Fun)THIS.hard_link.Obj.write).F_Call_from.Add( V_from );
// Calls made from test functions neither warn about deprecation nor raise the callee's usage
// count.
if ( !((C_Fun)X_F.Obj).F_Is_test ){
((C_Fun)V_callee.Obj).Do.M_Warn_about_deprecated();
((C_Fun)V_callee.Obj.write).F_Usage_count = ((C_Fun)V_callee.Obj).F_Usage_count +1;}
}
}
return R;}
catch ( OutOfMemoryException E ) 
{ 
AL4.AL4_system.Any_exception(E);
// The exception is rethrown inside nested work and swallowed, giving 0, only when the counter is
// at most 1.
if ( AL4.AL4_system.Recursion_counter > 1 ){ throw; }
return 0;
}
finally
{
V_callee.Ref_dec_hard();}
}
public virtual void M_Check_weak_arrays_passing(){
AL4.Ref_obj V_var = C_Var.NoneObj_C_Var.hard_link;
try
{
AL4.ArrayObjHard V_arrays = ((C_Fun)THIS.hard_link.Obj).F_Weak_arrays_passing;
int V_count = V_arrays.Count;
for ( int I = 0; I < V_count; I++ ) {
AL4.AL4_object.Object_assign_hard(ref V_var, V_arrays.get_obj( I ).Obj);
if ( (--AL4.AL4_system.global_activity_counter) < 0 ){ AL4.AL4_system.check_long_operation(); }
((C_Fun)THIS.hard_link.Obj).F_functions_passed_to_.Clear();
if ( THIS.Do.M_can_be_used_to_add_objects(((C_Fun)THIS.hard_link.Obj).F_Passing_to_function_.get_obj( I ), ((C_Fun)THIS.hard_link.Obj).F_Passing_as_param.get_int( I )) ){
AL4.Ref_obj V_saved_class = C_Type.NoneObj_C_Type.hard_link;
AL4.AL4_object.Object_assign_hard(ref V_saved_class, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);
try
{
// The current class and the parser line are switched temporarily so the error is reported against
// this function's class and the passing line, then restored in reverse order.
AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Current_class, THIS.Do.M_Class().Obj);
int V_saved_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
try
{
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Passing_arrays.get_int( I );
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[323+C_Fun.First_localize_item]+" "+((C_Var)V_var.Obj).Do.M_Whole_name()+" "+AL4.AL4_system.Localize_str[324+C_Fun.First_localize_item]);
}
finally
{
((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = V_saved_line;}
}
finally
{
AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Current_class, V_saved_class.Obj);}
}
}
}
finally
{
V_var.Ref_dec_hard();}
}
public virtual bool M_can_be_used_to_add_objects(AL4.Ref_obj X_F,int X_P){
//< Can be used to add objects.
if ( AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep ){ throw new AL4.TooDeepRecursionException(); }
AL4.AL4_system.Recursion_counter +=1;
bool R = false;
AL4.Ref_obj V_fun = C_Fun.NoneObj_C_Fun.hard_link;
try
{
// A function already visited yields false, which stops cycles in the passing graph.
if ( ((C_Fun)THIS.hard_link.Obj).F_functions_passed_to_.Contains(X_F) ){
return R;}
((C_Fun)THIS.hard_link.Obj.write).F_functions_passed_to_.Add( X_F );
if ( ((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj( X_P ).Obj).F_Used_to_add_to ){
R = true; 
return R;}
// Otherwise the search follows every function this parameter is passed on to, with the matching
// index from F_Passed_as_param.
AL4.ArrayObjHard V_passed_to = ((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj( X_P ).Obj).F_Passed_to_other_;
int V_count = V_passed_to.Count;
for ( int I = 0; I < V_count; I++ ) {
AL4.AL4_object.Object_assign_hard(ref V_fun, V_passed_to.get_obj( I ).Obj);
if ( (--AL4.AL4_system.global_activity_counter) < 0 ){ AL4.AL4_system.check_long_operation(); }
R = THIS.Do.M_can_be_used_to_add_objects(V_fun, ((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj( X_P ).Obj).F_Passed_as_param.get_int( I ));
if ( R ){
return R;}
}
return R;
}
catch ( OutOfMemoryException E ) 
{ 
AL4.AL4_system.Any_exception(E);
if ( AL4.AL4_system.Recursion_counter > 1 ){ throw; }
return false;
}
catch ( AL4.TooDeepRecursionException E ) 
{ 
AL4.AL4_system.Any_exception(E);
// Only the level whose counter is at most 1 turns a too-deep recursion into false; deeper levels
// rethrow.
if ( AL4.AL4_system.Recursion_counter > 1 ){ throw; }
return false;
}
finally
{
// Undoes the increment made at entry, so the counter stays balanced even when an exception is
// rethrown.
AL4.AL4_system.Recursion_counter +=-1;
V_fun.Ref_dec_hard();}
}
public virtual bool M_should_optimize(string X_Flag){
bool R = false;
// Delegates to the compiler reached through this function's parser.
R = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).Do.M_Should_optimize(X_Flag);
return R;
}
public virtual void M_Calls_fun(AL4.Ref_obj X_F){
//< Records that the function calls X_F (call graph used to detect recursion and for optimizations).
string V_from = "";
// A none function is not recorded.
if ( AL4.AL4_system.Is_none(X_F) ){
return;}
// Adds the callee only once and appends this function's own "Class.Name" to F_Call_from at the
// same position.
if ( !((C_Fun)THIS.hard_link.Obj).F_Call_functions_.Contains(X_F) ){
((C_Fun)THIS.hard_link.Obj.write).F_Call_functions_.Add( X_F );
V_from = ((C_Type)THIS.Do.M_Class().Obj).Do.M_Whole_name();
V_from = V_from +"."+ ((C_Fun)THIS.hard_link.Obj).F_Names.get_str( 0 );
((C_Fun)THIS.hard_link.Obj.write).F_Call_from.Add( V_from );}
}
}
}
