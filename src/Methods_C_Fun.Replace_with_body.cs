/*
 * Inlines one function call: the assignment statement at a given index of a statement block, whose
 * source calls a function, is replaced by a copy of the called function's body. The method first
 * applies limits and checks, and gives up without changing anything if any of them fails. It then
 * fills the caller's paired formal_p and actual_p lists, mapping each callee parameter, the result
 * variable, the receiver names and each renamed local to the expression that stands for it at the
 * call site. M_obtain_inlined_function_statements uses these lists to append the copied body to
 * the set-up statements, which then take the call statement's place. The caller's F_Current_level,
 * F_set_inline_index and F_level_expr are changed while this runs and are restored on every exit.
 */
namespace AL4_project {
public partial class Methods_C_Fun : AL4.Methods_AL4_object {
/// <summary>
/// X_B is the block being edited and X_Line the index of the candidate statement; the result is
/// true only when the call was inlined and X_B was changed.
/// </summary>
public virtual  bool M_replace_call_fun_with_its_body2(AL4.ArrayObjHard  X_B, int  X_Line)  {
bool  replaced = false;
int  insertPos = 0;
AL4.Ref_obj  compiler = C_Compiler.NoneObj_C_Compiler.hard_link;
AL4.Ref_obj  statement = C_Statement.NoneObj_C_Statement.hard_link;
AL4.Ref_obj  callExpr = C_Expr.NoneObj_C_Expr.hard_link;
AL4.Ref_obj  calledFun = C_Fun.NoneObj_C_Fun.hard_link;
AL4.Ref_obj  localVar = C_Var.NoneObj_C_Var.hard_link;
// Statements placed before the inlined body: temporaries that hold argument values and default
// initialisations of copied locals.
AL4.DynAObjHard  newStatements = new AL4.DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
AL4.Ref_obj  argExpr = C_Expr.NoneObj_C_Expr.hard_link;
AL4.Ref_obj  tempVar = C_Var.NoneObj_C_Var.hard_link;
AL4.Ref_obj  tempExpr = C_Expr.NoneObj_C_Expr.hard_link;
AL4.Ref_obj  tempAssign = C_Assign.NoneObj_C_Assign.hard_link;
AL4.Ref_obj  param = C_Var.NoneObj_C_Var.hard_link;
// Number of caller locals before the callee's locals are copied, so that those copies can be
// removed if inlining fails.
int  localCountBefore = 0;
AL4.Ref_obj  copyVar = C_Var.NoneObj_C_Var.hard_link;
string  varName = "";
AL4.Ref_obj  copyExpr = C_Expr.NoneObj_C_Expr.hard_link;
AL4.Ref_obj  initAssign = C_Assign.NoneObj_C_Assign.hard_link;
bool  blockWasEmpty = false;
AL4.Ref_obj  resultExpr = C_Expr.NoneObj_C_Expr.hard_link;
AL4.Ref_obj  resultAssign = C_Assign.NoneObj_C_Assign.hard_link;
AL4.Ref_obj  stmt = C_Statement.NoneObj_C_Statement.hard_link;
// Keeps a hard reference on THIS for the whole call; the outer finally releases it, together with
// the references held by every local.
THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
try {
// Each saved value below is put back by its own finally, so the early returns also leave the
// caller's fields as they were.
int  savedLevel = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
try {
((C_Fun)(THIS.hard_link.Obj.write)).F_Current_level = ((C_Statement)(X_B.get_obj(X_Line).Obj)).F_Level;
// New statements go right after the call statement, which is deleted only after they are inserted.
insertPos = X_Line + 1;
AL4.AL4_object.Object_assign_hard(ref compiler, C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj);
// A maximum below -1 means the limit has not been read yet; it becomes -1 (no limit) unless the
// name $MAXI2 is defined, in which case the value at the same index in F_Defined_value is used.
if (((C_Compiler)(compiler.Obj)).F_Max_count_call_replacements < -1) {
if (((C_Compiler)(compiler.Obj)).F_Defined_name.IndexOf("$MAXI2")==-1) {
((C_Compiler)(compiler.Obj.write)).F_Max_count_call_replacements = -1;
} else {
((C_Compiler)(compiler.Obj.write)).F_Max_count_call_replacements = C_Fun.M_ToInt(((C_Compiler)(compiler.Obj)).F_Defined_value.get_str(((C_Compiler)(compiler.Obj)).F_Defined_name.IndexOf("$MAXI2"))) ;
};};
// Once the counter reaches a non-negative maximum, no call is replaced; with a maximum of 2 and 2
// replacements already counted, the method returns false at once.
if (((C_Compiler)(compiler.Obj)).F_Max_count_call_replacements>=0 && ((C_Compiler)(compiler.Obj)).F_Count_call_replacements >= ((C_Compiler)(compiler.Obj)).F_Max_count_call_replacements) {
return replaced; }
((C_Compiler)(compiler.Obj.write)).F_Count_call_replacements = ((C_Compiler)(compiler.Obj)).F_Count_call_replacements + 1;
((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj.write)).F_Total_inline_fun = ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_Total_inline_fun + 1;
// F_Total_inline_fun was just incremented, so this index is unique for this inlining and keeps the
// copied local names apart from those of other inlinings.
int  savedInlineIndex = ((C_Fun)(THIS.hard_link.Obj)).F_set_inline_index;
try {
((C_Fun)(THIS.hard_link.Obj.write)).F_set_inline_index = ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_Total_inline_fun;
// Limits nested inlining to ten levels; F_level_expr is raised by one below while this inlining is
// in progress.
if (((C_Fun)(THIS.hard_link.Obj)).F_level_expr > 10) {
if (!AL4.AL4_system.Is_none(((C_Fun)(THIS.hard_link.Obj)).F_inline_fun_)) {
AL4.AL4_system.Write("level expr = "+AL4.AL4_system.Str(((C_Fun)(THIS.hard_link.Obj)).F_level_expr)+" > 10, function is not inlined:"+((C_Fun)(((C_Fun)(THIS.hard_link.Obj)).F_inline_fun_.Obj)).F_Names.get_str(0)+'\r'+'\n')
; } 
return replaced; }
AL4.AL4_object.Object_assign_hard(ref statement, X_B.get_obj(X_Line).Obj);
// Rejects the call when the assigned variable also appears in the source expression, because that
// variable becomes the inlined result and would be written while the body still reads the
// arguments.
if (AL4.AL4_system.ArrayContains(new byte[] {0, 1}, ((C_Statement)(statement.Obj)).F_Work)) {
if (AL4.AL4_system.ArrayContains(new byte[] {5, 7}, ((C_Expr)(((C_Assign)(AL4.AL4_system.As_obj(statement, C_Assign.NoneObj_C_Assign.hard_link).Obj)).F_Dest.Obj)).F_Operation) && C_Fun.M_var_present_in_expr(((C_Assign)(AL4.AL4_system.As_obj(statement, C_Assign.NoneObj_C_Assign.hard_link).Obj)).F_Source, ((C_Expr)(((C_Assign)(AL4.AL4_system.As_obj(statement, C_Assign.NoneObj_C_Assign.hard_link).Obj)).F_Dest.Obj)).F_Var_arg)) {
return replaced; }; };
// Declarations and statements whose F_Work is not 0 are not inlined.
if (((C_Assign)(AL4.AL4_system.As_obj(statement, C_Assign.NoneObj_C_Assign.hard_link).Obj)).F_Is_decl) {
return replaced; }
if (((C_Statement)(statement.Obj)).F_Work!=0) {
return replaced; }
AL4.AL4_object.Object_assign_hard(ref callExpr, ((C_Assign)(AL4.AL4_system.As_obj(statement, C_Assign.NoneObj_C_Assign.hard_link).Obj)).F_Source.Obj);
// The callee is the function the call expression refers to; its locals, parameters and block drive
// the rest of the method.
AL4.AL4_object.Object_assign_hard(ref calledFun, ((C_Expr)(callExpr.Obj)).F_Fun_.Obj);
int  savedLevelExpr = ((C_Fun)(THIS.hard_link.Obj)).F_level_expr;
try {
((C_Fun)(THIS.hard_link.Obj.write)).F_level_expr = ((C_Fun)(THIS.hard_link.Obj)).F_level_expr + 1;
// A callee local whose type has kind 5 must be the caller's own class or a class the caller's
// class imports, or its copy could not be declared in the caller.
for (int localCount = ((C_Fun)(calledFun.Obj)).F_Local_var.Count, li= 0; li < localCount; li++) {
AL4.AL4_object.Object_assign_hard(ref localVar, ((C_Fun)(calledFun.Obj)).F_Local_var.get_obj(li).Obj);
// Every loop here decrements the shared activity counter and calls check_long_operation once it
// drops below zero.
if ((--AL4.AL4_system.global_activity_counter) < 0) {
AL4.AL4_system.check_long_operation(); }
if (((C_Type)(((C_Var)(localVar.Obj)).F_Type_.Obj)).F_Kind == 5 && ((C_Var)(localVar.Obj)).F_Type_.Obj != THIS.Do.M_Class().Obj && !((C_Type)(THIS.Do.M_Class().Obj)).F_Import_.Contains(((C_Var)(localVar.Obj)).F_Type_)) {
if (!AL4.AL4_system.Is_none(((C_Fun)(THIS.hard_link.Obj)).F_inline_fun_)) {
AL4.AL4_system.Write("Parameter "+((C_Var)(localVar.Obj)).F_Names.get_str(0)+" type is not imported, function can not be replaced: "+((C_Fun)(((C_Fun)(THIS.hard_link.Obj)).F_inline_fun_.Obj)).F_Names.get_str(0)+'\r'+'\n')
; } 
return replaced; } }
AL4.AL4_object.Object_assign_hard(ref ((C_Fun)(THIS.hard_link.Obj.write)).F_debug_Expr, callExpr.Obj);
((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj.write)).F_Debug_Attempt = ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_Debug_Attempt + 1;
((C_Fun)(THIS.hard_link.Obj)).F_formal_p.Clear();
((C_Fun)(THIS.hard_link.Obj)).F_actual_p.Clear();
// The list may still hold items, so it is emptied before the argument pass adds statements to it.
newStatements.Delete_range(0, int.MaxValue);
// Fills actual_p with one entry per argument, in argument order, so entry i lines up with callee
// parameter i in formal_p.
for (int itemCount = ((C_Expr)(callExpr.Obj)).F_Items_.Count, ii= 0; ii < itemCount; ii++) {
AL4.AL4_object.Object_assign_hard(ref argExpr, ((C_Expr)(callExpr.Obj)).F_Items_.get_obj(ii).Obj);
if ((--AL4.AL4_system.global_activity_counter) < 0) {
AL4.AL4_system.check_long_operation(); }
// Non-array operands with operation 5, 7 or 11 are copied directly as the actual value.
if (!((C_Expr)(argExpr.Obj)).Do.M_Is_array() && AL4.AL4_system.ArrayContains(new byte[] {5, 7, 11}, ((C_Expr)(argExpr.Obj)).F_Operation)) {
((C_Fun)(THIS.hard_link.Obj.write)).F_actual_p.Add(THIS.Do.M_copy_expr(argExpr)); }
 else
if (!((C_Expr)(argExpr.Obj)).Do.M_Is_array() && C_Fun.M_has_fields_not_objects(argExpr)) {
// Other non-array arguments for which M_has_fields_not_objects holds are first computed into a new
// caller temporary named temp_inline plus a counter, and the body uses that temporary instead.
AL4.AL4_object.Object_assign_hard(ref tempVar, C_Var.New().Obj);
((C_Var)(tempVar.Obj.write)).F_Line = 0;
AL4.AL4_object.Object_assign_weak(ref ((C_Var)(tempVar.Obj.write)).F_Type_, ((C_Expr)(argExpr.Obj)).Do.M_Type_expr().Obj);
((C_Var)(tempVar.Obj.write)).F_Is_array = ((C_Expr)(argExpr.Obj)).Do.M_Is_array();
((C_Var)(tempVar.Obj.write)).F_Is_fixed = ((C_Expr)(argExpr.Obj)).Do.M_Is_fixed();
AL4.AL4_object.Object_assign_weak(ref ((C_Var)(tempVar.Obj.write)).F_In_fun_, THIS.hard_link.Obj);
((C_Var)(tempVar.Obj.write)).F_Is_inline_param = true;
((C_Var)(tempVar.Obj.write)).F_Really_temp = true;
((C_Var)(tempVar.Obj.write)).F_Names.Add("temp_inline"+AL4.AL4_system.Str(((C_Fun)(THIS.hard_link.Obj)).F_temp_inline));
((C_Var)(tempVar.Obj)).Do.CONSTRUCT();
((C_Fun)(THIS.hard_link.Obj)).F_Local_var.Add(tempVar);
((C_Fun)(THIS.hard_link.Obj.write)).F_temp_inline = ((C_Fun)(THIS.hard_link.Obj)).F_temp_inline + 1;
((C_Var)(tempVar.Obj)).Do.M_Set_final_name(THIS.Do.M_var_final_name(((C_Var)(tempVar.Obj)).F_Names));
// Expression with operation 5 that reads the new temporary; it is the actual value passed for this
// argument.
AL4.AL4_object.Object_assign_hard(ref tempExpr, C_Expr.New().Owned_by(THIS.hard_link).Obj);
((C_Expr)(tempExpr.Obj.write)).F_Operation = 5;
AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(tempExpr.Obj.write)).F_Var_arg, tempVar.Obj);
AL4.AL4_object.Object_assign_hard(ref tempAssign, C_Assign.New().Owned_by(THIS.hard_link).Obj);
AL4.AL4_object.Object_assign_weak(ref ((C_Assign)(tempAssign.Obj.write)).F_Function_, THIS.hard_link.Obj);
((C_Assign)(tempAssign.Obj.write)).F_Line = 0;
((C_Assign)(tempAssign.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(tempAssign.Obj.write)).F_Dest, tempExpr.Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(tempAssign.Obj.write)).F_Source, THIS.Do.M_copy_expr(argExpr).Obj);
((C_Statement)(tempAssign.Obj)).Do.CONSTRUCT();
// The assignment temp := argument is placed before the body, so the argument is computed once.
newStatements.Add(tempAssign);
((C_Fun)(THIS.hard_link.Obj.write)).F_actual_p.Add(tempExpr); }
else {
((C_Fun)(THIS.hard_link.Obj.write)).F_actual_p.Add(THIS.Do.M_copy_expr(argExpr)); } }
// Parameters are added to formal_p in the same order as the argument entries in actual_p.
for (int paramCount = ((C_Fun)(calledFun.Obj)).F_Param.Count, pi= 0; pi < paramCount; pi++) {
AL4.AL4_object.Object_assign_hard(ref param, ((C_Fun)(calledFun.Obj)).F_Param.get_obj(pi).Obj);
if ((--AL4.AL4_system.global_activity_counter) < 0) {
AL4.AL4_system.check_long_operation(); }
((C_Fun)(THIS.hard_link.Obj.write)).F_formal_p.Add(param); }
// Any use of the callee's receiver maps to the call's This_ expression, and its result maps to the
// destination of the original assignment.
AL4.AL4_object.Object_assign_hard(ref ((C_Fun)(THIS.hard_link.Obj.write)).F_actual_this, ((C_Expr)(callExpr.Obj)).F_This_.Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Fun)(THIS.hard_link.Obj.write)).F_actual_result, ((C_Assign)(AL4.AL4_system.As_obj(statement, C_Assign.NoneObj_C_Assign.hard_link).Obj)).F_Dest.Obj);
// Copies of callee locals are appended after this index; the failure path deletes everything from
// here to the end.
localCountBefore = ((C_Fun)(THIS.hard_link.Obj)).F_Local_var.Count;
// Adds a formal-to-actual pair for each callee local that is not a parameter; parameters were
// already mapped above.
for (int localCount2 = ((C_Fun)(calledFun.Obj)).F_Local_var.Count, lj= 0; lj < localCount2; lj++) {
AL4.AL4_object.Object_assign_hard(ref localVar, ((C_Fun)(calledFun.Obj)).F_Local_var.get_obj(lj).Obj);
if ((--AL4.AL4_system.global_activity_counter) < 0) {
AL4.AL4_system.check_long_operation(); }
// The callee's result variable is replaced by the assignment's destination, so the body writes
// straight into it.
if (localVar.Obj == ((C_Fun)(calledFun.Obj)).F_Result.Obj) {
((C_Fun)(THIS.hard_link.Obj.write)).F_formal_p.Add(localVar);
((C_Fun)(THIS.hard_link.Obj.write)).F_actual_p.Add(((C_Fun)(THIS.hard_link.Obj)).F_actual_result); }
 else
if (AL4.AL4_system.ArrayContains(new string[] {"THIS", "this", "List_temps"}, ((C_Var)(localVar.Obj)).Do.M_Final_name())) {
((C_Fun)(THIS.hard_link.Obj.write)).F_formal_p.Add(localVar);
((C_Fun)(THIS.hard_link.Obj.write)).F_actual_p.Add(((C_Fun)(THIS.hard_link.Obj)).F_actual_this); }
 else
if (!((C_Var)(localVar.Obj)).F_Is_param) {
// Any other local gets a new caller variable that copies its type, array, size, loop and
// reference-count settings.
AL4.AL4_object.Object_assign_hard(ref copyVar, C_Var.New().Obj);
((C_Var)(copyVar.Obj.write)).F_Line = 0;
AL4.AL4_object.Object_assign_weak(ref ((C_Var)(copyVar.Obj.write)).F_Type_, ((C_Var)(localVar.Obj)).F_Type_.Obj);
((C_Var)(copyVar.Obj.write)).F_Is_array = ((C_Var)(localVar.Obj)).F_Is_array;
((C_Var)(copyVar.Obj.write)).F_Is_fixed = ((C_Var)(localVar.Obj)).F_Is_fixed;
AL4.AL4_object.Object_assign_weak(ref ((C_Var)(copyVar.Obj.write)).F_Size_type_, ((C_Var)(localVar.Obj)).F_Size_type_.Obj);
((C_Var)(copyVar.Obj.write)).F_Size_value = ((C_Var)(localVar.Obj)).F_Size_value;
AL4.AL4_object.Object_assign_weak(ref ((C_Var)(copyVar.Obj.write)).F_In_fun_, THIS.hard_link.Obj);
((C_Var)(copyVar.Obj.write)).F_Is_loop = ((C_Var)(localVar.Obj)).F_Is_loop;
((C_Var)(copyVar.Obj.write)).F_Really_temp = true;
((C_Var)(copyVar.Obj.write)).F_Declared_in_debug = ((C_Var)(localVar.Obj)).F_Declared_in_debug;
((C_Var)(copyVar.Obj.write)).F_Count_ref = ((C_Var)(localVar.Obj)).F_Count_ref;
((C_Var)(copyVar.Obj)).Do.CONSTRUCT();
((C_Fun)(THIS.hard_link.Obj)).F_Local_var.Add(copyVar);
// Links the callee local to its copy through F_Corresponding_.
AL4.AL4_object.Object_assign_weak(ref ((C_Var)(localVar.Obj.write)).F_Corresponding_, copyVar.Obj);
if ("List_temps".Equals(((C_Var)(localVar.Obj)).Do.M_Final_name())) {
((C_Var)(copyVar.Obj)).Do.M_Set_final_name("List_temps"); }
 else {
((C_Var)(copyVar.Obj)).Do.M_Set_final_name("i"+AL4.AL4_system.Str(((C_Fun)(THIS.hard_link.Obj)).F_set_inline_index)+"_"+((C_Var)(localVar.Obj)).Do.M_Final_name()+"_"+((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).Do.M_Next_copy_var_idx());
// Each alias gets the suffix _i plus the inline index; with index 7, a name n becomes n_i7 and the
// final name becomes i7_ followed by the old final name and the next copy index.
for (int nameCount = ((C_Var)(localVar.Obj)).F_Names.Count, ni= 0; ni < nameCount; ni++) {
varName = ((C_Var)(localVar.Obj)).F_Names.get_str(ni);
if ((--AL4.AL4_system.global_activity_counter) < 0) {
AL4.AL4_system.check_long_operation(); }
((C_Var)(copyVar.Obj.write)).F_Names.Add(varName+"_i"+AL4.AL4_system.Str(((C_Fun)(THIS.hard_link.Obj)).F_set_inline_index)); } }
((C_Fun)(THIS.hard_link.Obj.write)).F_formal_p.Add(localVar);
// Expression with operation 5 that reads the copy; actual_p gets it at the same index where
// formal_p gets the original local.
AL4.AL4_object.Object_assign_hard(ref copyExpr, C_Expr.New().Owned_by(THIS.hard_link).Obj);
((C_Expr)(copyExpr.Obj.write)).F_Operation = 5;
AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(copyExpr.Obj.write)).F_Var_arg, copyVar.Obj);
((C_Fun)(THIS.hard_link.Obj.write)).F_actual_p.Add(copyExpr);
// Copies of non-loop locals are set to the value from M_None_const before the body runs, so their
// value does not depend on earlier runs.
if (!((C_Var)(copyVar.Obj)).F_Is_loop && !"List_temps".Equals(((C_Var)(copyVar.Obj)).Do.M_Final_name())) {
AL4.AL4_object.Object_assign_hard(ref initAssign, C_Assign.New().Owned_by(THIS.hard_link).Obj);
AL4.AL4_object.Object_assign_weak(ref ((C_Assign)(initAssign.Obj.write)).F_Function_, THIS.hard_link.Obj);
((C_Assign)(initAssign.Obj.write)).F_Line = 0;
((C_Assign)(initAssign.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(initAssign.Obj.write)).F_Dest, C_Expr.New().Obj);
((C_Expr)(((C_Assign)(initAssign.Obj)).F_Dest.Obj.write)).F_Operation = 5;
AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Assign)(initAssign.Obj)).F_Dest.Obj.write)).F_Var_arg, copyVar.Obj);
AL4.AL4_object.Object_assign_hard_noincref(ref ((C_Assign)(initAssign.Obj.write)).F_Source, C_Fun.M_None_const(copyVar, C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse)).Obj);
((C_Statement)(initAssign.Obj)).Do.CONSTRUCT();
newStatements.Add(initAssign); } } }
// A callee with an empty body and a result variable still needs one statement that sets the
// result.
blockWasEmpty = ((C_Fun)(calledFun.Obj)).F_Block.Count==0;
if (blockWasEmpty && !AL4.AL4_system.Is_none(((C_Fun)(calledFun.Obj)).F_Result)) {
AL4.AL4_object.Object_assign_hard(ref resultExpr, C_Expr.New().Owned_by(calledFun).Obj);
((C_Expr)(resultExpr.Obj.write)).F_Operation = 5;
AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(resultExpr.Obj.write)).F_Var_arg, C_Var.New().Obj);
((C_Var)(((C_Expr)(resultExpr.Obj)).F_Var_arg.Obj.write)).F_Names.Add("RESULT");
((C_Var)(((C_Expr)(resultExpr.Obj)).F_Var_arg.Obj.write)).F_Line = 0;
AL4.AL4_object.Object_assign_weak(ref ((C_Var)(((C_Expr)(resultExpr.Obj)).F_Var_arg.Obj.write)).F_Type_, ((C_Var)(((C_Fun)(calledFun.Obj)).F_Result.Obj)).F_Type_.Obj);
((C_Var)(((C_Expr)(resultExpr.Obj)).F_Var_arg.Obj)).Do.CONSTRUCT();
((C_Var)(((C_Expr)(resultExpr.Obj)).F_Var_arg.Obj)).Do.M_Set_final_name("RESULT");
// Selects the constant for RESULT from the kind of the callee's result type.
switch (((C_Type)(((C_Var)(((C_Fun)(calledFun.Obj)).F_Result.Obj)).F_Type_.Obj)).F_Kind) {
// Kind 0 takes the compiler's FALSE constant.
case 0:
AL4.AL4_object.Object_assign_hard(ref resultAssign, C_Assign.New().Obj);
AL4.AL4_object.Object_assign_weak(ref ((C_Assign)(resultAssign.Obj.write)).F_Function_, calledFun.Obj);
((C_Assign)(resultAssign.Obj.write)).F_Line = 0;
((C_Assign)(resultAssign.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(resultAssign.Obj.write)).F_Dest, resultExpr.Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(resultAssign.Obj.write)).F_Source, C_Expr.New().Obj);
((C_Expr)(((C_Assign)(resultAssign.Obj)).F_Source.Obj.write)).F_Operation = 11;
AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Assign)(resultAssign.Obj)).F_Source.Obj.write)).F_Var_arg, ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_FALSE_c.Obj);
((C_Statement)(resultAssign.Obj)).Do.CONSTRUCT();
((C_Fun)(calledFun.Obj)).F_Block.Add(resultAssign);
break; 
// Kinds 1, 2, 4 and 6 take the zero constant N0_c.
case 1:
case 2:
case 4:
case 6:
AL4.AL4_object.Object_assign_hard(ref resultAssign, C_Assign.New().Obj);
AL4.AL4_object.Object_assign_weak(ref ((C_Assign)(resultAssign.Obj.write)).F_Function_, calledFun.Obj);
((C_Assign)(resultAssign.Obj.write)).F_Line = 0;
((C_Assign)(resultAssign.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(resultAssign.Obj.write)).F_Dest, resultExpr.Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(resultAssign.Obj.write)).F_Source, C_Expr.New().Obj);
((C_Expr)(((C_Assign)(resultAssign.Obj)).F_Source.Obj.write)).F_Operation = 11;
AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Assign)(resultAssign.Obj)).F_Source.Obj.write)).F_Var_arg, ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_N0_c.Obj);
((C_Statement)(resultAssign.Obj)).Do.CONSTRUCT();
((C_Fun)(calledFun.Obj)).F_Block.Add(resultAssign);
break; 
// Kind 3 takes the empty-string constant.
case 3:
AL4.AL4_object.Object_assign_hard(ref resultAssign, C_Assign.New().Obj);
AL4.AL4_object.Object_assign_weak(ref ((C_Assign)(resultAssign.Obj.write)).F_Function_, calledFun.Obj);
((C_Assign)(resultAssign.Obj.write)).F_Line = 0;
((C_Assign)(resultAssign.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(resultAssign.Obj.write)).F_Dest, resultExpr.Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(resultAssign.Obj.write)).F_Source, C_Expr.New().Obj);
((C_Expr)(((C_Assign)(resultAssign.Obj)).F_Source.Obj.write)).F_Operation = 11;
AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Assign)(resultAssign.Obj)).F_Source.Obj.write)).F_Var_arg, ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_EMPTY_str.Obj);
((C_Statement)(resultAssign.Obj)).Do.CONSTRUCT();
((C_Fun)(calledFun.Obj)).F_Block.Add(resultAssign);
break; 
// Kinds 5 and 7 take the NONE constant.
case 5:
case 7:
AL4.AL4_object.Object_assign_hard(ref resultAssign, C_Assign.New().Obj);
AL4.AL4_object.Object_assign_weak(ref ((C_Assign)(resultAssign.Obj.write)).F_Function_, calledFun.Obj);
((C_Assign)(resultAssign.Obj.write)).F_Line = 0;
((C_Assign)(resultAssign.Obj.write)).F_Level = ((C_Fun)(THIS.hard_link.Obj)).F_Current_level;
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(resultAssign.Obj.write)).F_Dest, resultExpr.Obj);
AL4.AL4_object.Object_assign_hard(ref ((C_Assign)(resultAssign.Obj.write)).F_Source, C_Expr.New().Obj);
((C_Expr)(((C_Assign)(resultAssign.Obj)).F_Source.Obj.write)).F_Operation = 11;
AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(((C_Assign)(resultAssign.Obj)).F_Source.Obj.write)).F_Var_arg, ((C_Compiler)(C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj)).F_NONE_c.Obj);
((C_Statement)(resultAssign.Obj)).Do.CONSTRUCT();
((C_Fun)(calledFun.Obj)).F_Block.Add(resultAssign);
break; 
// Other kinds add no statement, so the block stays empty.
default:
break; 
};}
// When the body is obtained, the new statements are placed after the call and the call is deleted;
// with X_Line 3 and four statements, they go to 4 to 7 and then move to 3 to 6.
if (THIS.Do.M_obtain_inlined_function_statements(newStatements, ((C_Fun)(calledFun.Obj)).F_Block, X_Line)) {
for (int stmtCount = newStatements.Count, si= 0; si < stmtCount; si++) {
AL4.AL4_object.Object_assign_hard(ref stmt, newStatements.get_obj(si).Obj);
if ((--AL4.AL4_system.global_activity_counter) < 0) {
AL4.AL4_system.check_long_operation(); }
X_B.Insert(insertPos, stmt);
insertPos = insertPos + 1; }
X_B.Delete(X_Line);
replaced = true; }
 else {
// On failure, removes the callee locals copied into the caller, from the last index down to
// localCountBefore.
for (int lastIdx = ((C_Fun)(THIS.hard_link.Obj)).F_Local_var.Count - 1, stopIdx = localCountBefore - 1, di = lastIdx; di > stopIdx; di--) {
if ((--AL4.AL4_system.global_activity_counter) < 0) {
AL4.AL4_system.check_long_operation(); }
((C_Fun)(THIS.hard_link.Obj)).F_Local_var.Delete(di); } }
// The temporary RESULT statement added to an empty callee body is removed, so the callee ends up
// with an empty block again.
if (blockWasEmpty) {
((C_Fun)(calledFun.Obj)).F_Block.Clear(); } } finally { ((C_Fun)(THIS.hard_link.Obj.write)).F_level_expr = savedLevelExpr; } } finally { ((C_Fun)(THIS.hard_link.Obj.write)).F_set_inline_index = savedInlineIndex; } } finally { ((C_Fun)(THIS.hard_link.Obj.write)).F_Current_level = savedLevel; }
// On out-of-memory, the exception is reported and then rethrown when Recursion_counter is above 1;
// otherwise the method returns false.
return replaced; } catch(System.OutOfMemoryException _fcr_catch_exception) { AL4.AL4_system.Any_exception(_fcr_catch_exception);if( AL4.AL4_system.Recursion_counter > 1 ) { throw; }else { return false; } }
 finally { THIS.hard_link.Ref_dec_hard();
 compiler.Ref_dec_hard();
 statement.Ref_dec_hard();
 callExpr.Ref_dec_hard();
 calledFun.Ref_dec_hard();
 localVar.Ref_dec_hard();
 // The statement list is emptied here instead of being released like the other locals.
 newStatements.Clear();
 argExpr.Ref_dec_hard();
 tempVar.Ref_dec_hard();
 tempExpr.Ref_dec_hard();
 tempAssign.Ref_dec_hard();
 param.Ref_dec_hard();
 copyVar.Ref_dec_hard();
 copyExpr.Ref_dec_hard();
 initAssign.Ref_dec_hard();
 resultExpr.Ref_dec_hard();
 resultAssign.Ref_dec_hard();
 stmt.Ref_dec_hard(); }
}
}
}
