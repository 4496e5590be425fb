/*
 * Writes the C# text of one compiled function into the generator's output list F_o, line by line.
 * The method reads the function's header data, parameters, locals and statements and turns them
 * into a signature, local declarations and a body. The body is wrapped in a try/catch/finally
 * whose parts appear only when they are needed. Indentation lives in the shared F_spaces string,
 * so every step that raises it has a later step that lowers it. The generator's current-function
 * and parser-line state are set first because the statement and disposal generators called later
 * depend on them.
 */
using System;
using AL4;
namespace AL4_project {
public partial class Methods_C_Generator: Methods_AL4_object {
 public virtual void M_do_generate_method ( Ref_obj X_F ) {
 string S_def_value = "";
 Ref_obj L_LOCAL_VAR = C_Var.NoneObj_C_Var.hard_link;
 bool L_NEED_DISPOSE_CNT = false;
 bool L_NEED_ADD_CNT = false;
 bool L_NEED_TRY = false;
 Ref_obj L_LOCAL_VAR1 = C_Var.NoneObj_C_Var.hard_link;
 bool L_NEED_RELEASE_TEMP_LISTS = false;
 bool L_NEED_class_init = false;
 string S_init = "";
 string S_test_line = "";
 bool DEBUG_DEEP = false;
 bool L_HAS_REF_OBJ_ADD = false;
 bool L_NEED_REF_INC = false;
 Ref_obj L_STAT = C_Statement.NoneObj_C_Statement.hard_link;
 int N_line = 0;
 string S_inpr_1 = "";
 string S_inpr_2 = "";
 bool L_NEED_CHECK_RELEASE_TEMPS = false;
 // Raises THIS's hard-link count before any work; the finally at the end of this method calls
 // Ref_dec_hard on it and on the three locals, and it also runs on the early return below.
 THIS.hard_link.Count = THIS.hard_link.Count + 2;try {
 // A final name of "-" marks a function whose native code is copied as-is: no counters, header or
 // body are generated for it.
 if (("-").Equals(((C_Fun)X_F.Obj).F_Final_name)) {
  ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Fun)X_F.Obj).F_Native_code);
  return ;
  }
 ((C_Generator)THIS.hard_link.Obj.write).F_All_methods.Add(X_F);
 ((C_Generator)THIS.hard_link.Obj).F_do_not_release.Clear();
 // Makes this function the compiler's current one and moves the parser to its first line; the
 // test-line block further down reads F_Current_fun, so it must already be this function.
 AL4_object.Object_assign_hard(ref ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj.write).F_Current_fun, X_F.Obj);
 ((C_Parser)((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line = 
 ((C_Fun)X_F.Obj).F_Line_start;
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("");
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(("// fun: "+AL4_system.Str(((C_Fun)X_F.Obj).F_Total_fn))+" "+((C_Fun)X_F.Obj).F_Names.get_str(0));
 ((C_Generator)THIS.hard_link.Obj.write).F_spaces = "";
 // Functions with an ancestor, and the class's constructor or destructor, redeclare members that
 // already exist in a base class; they get "new" on the counter fields here and "override" on the
 // method below.
 if ((! AL4_system.Is_none(((C_Fun)X_F.Obj).F_Ancestor_))||((X_F.Obj==((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Destruct.Obj)||(X_F.Obj==((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Construct.Obj))) {
 S_init = "new ";
 }
 // Counter fields exist only in non-final code; F_line_with_cnt stores the index in F_o of the
 // first counter line.
 if (! ((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE) {
 ((C_Generator)THIS.hard_link.Obj.write).F_line_with_cnt = ((C_Generator)THIS.hard_link.Obj).F_o.Count;
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((((("public static "+S_init)+"long CNT_")+((C_Fun)X_F.Obj).F_Final_name)+";"));
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((((("public static "+S_init)+"long CNT1_")+((C_Fun)X_F.Obj).F_Final_name)+";"));
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("");
 }
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("public ");
 // Modifier 3 is the one that produces "static" below; it is reported as an error for overriding,
 // constructor or destructor functions, because these cannot be static.
 if ((! AL4_system.Is_none(((C_Fun)X_F.Obj).F_Ancestor_))||((X_F.Obj==((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Destruct.Obj)||(X_F.Obj==((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Construct.Obj))) {
 if (((C_Fun)X_F.Obj).F_Modifiers.get_bool(3)) {
 ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[26+C_Generator.First_localize_item]);
 }
 else {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+"override ");
 }
 }
 else {
 if (((C_Fun)X_F.Obj).F_Modifiers.get_bool(3)) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1), (((C_Generator)THIS.hard_link.Obj).F_o.get_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1)))+"static ");
 }
 else {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1), (((C_Generator)THIS.hard_link.Obj).F_o.get_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1)))+"virtual ");
 }
 }
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("");
 // The return type comes from the Result variable's type; a function with no Result becomes void.
 if (AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result)) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1), (((C_Generator)THIS.hard_link.Obj).F_o.get_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1)))+"void ");
 }
 else {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1), (((((C_Generator)THIS.hard_link.Obj).F_o.get_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1)))+C_Generator.M_type_gen(((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_,""))+" "));
 }
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1), ((((((C_Generator)THIS.hard_link.Obj).F_o.get_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1)))+((C_Fun)X_F.Obj).F_Final_name)+"(")+C_Generator.M_sp(1)));
 // Each parameter goes on its own line, indented 8 and ending with a comma; the type string is
 // built from the array, fixed and weak suffix helpers.
 for (int i = 0, stop_5 = ((C_Fun)X_F.Obj).F_Param.Count; i < stop_5; i++) {
 AL4_object.Object_assign_hard(ref L_LOCAL_VAR, ((C_Fun)X_F.Obj).F_Param.get_obj(i).Obj);
 if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((((((C_Generator.M_sp(8)+C_Generator.M_type_gen_A(((C_Var)L_LOCAL_VAR.Obj).F_Type_,(C_Generator.M_A_if(((C_Var)L_LOCAL_VAR.Obj).F_Is_array)+C_Generator.M_F_if(((C_Var)L_LOCAL_VAR.Obj).F_Is_fixed))+C_Generator.M_W_if(((C_Var)L_LOCAL_VAR.Obj).Do.M_Is_weak())))+" ")+((C_Var)L_LOCAL_VAR.Obj).Do.M_Final_name())+",")));
 }
 // Modifier 13 adds one extra by-reference int parameter, named after the function's stored
 // parameter.
 if (((C_Fun)X_F.Obj).F_Modifiers.get_bool(13)) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((((C_Generator.M_sp(8)+"ref int ")+((C_Var)((C_Fun)X_F.Obj).F_Stored_param.Obj).Do.M_Final_name())+","));
 }
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1), (AL4_system.Substring((((C_Generator)THIS.hard_link.Obj).F_o.get_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1))),0,(((C_Generator)THIS.hard_link.Obj).F_o.get_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1))).Length-(1+1))+")"));
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("{");
 ((C_Generator)THIS.hard_link.Obj.write).F_spaces = C_Generator.M_sp(4);
 if (! ((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE) {
 // When the last name matches F_LOGGING_RESET, the method resets the log instead of logging.
 // Otherwise it logs "Class.Method" unless that class or that exact method is excluded. An
 // excluded method without modifier 2 disables logging instead and sets L_NEED_class_init, so the
 // finally re-enables it with disable_log(-1).
 if (((C_Generator)THIS.hard_link.Obj).F_LOGGING_METHODS) {
 if ((((C_Generator)THIS.hard_link.Obj).F_LOGGING_RESET).Equals(((C_Fun)X_F.Obj).F_Names.get_str((((C_Fun)X_F.Obj).F_Names.Count-1))))
 {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("AL4_log_methods.reset_logging();");
 }
 else if ((! (((C_Generator)THIS.hard_link.Obj).F_do_not_log_classes).Contains(((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Names.get_str(0)))&&(! (((C_Generator)THIS.hard_link.Obj).F_do_not_log_methods).Contains(((((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Names.get_str(0)+".")+((C_Fun)X_F.Obj).F_Names.get_str(0))))) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((((("AL4_log_methods.log_method(\""+((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Names.get_str(0))+".")+((C_Fun)X_F.Obj).F_Names.get_str(0))+"\");"));
 }
 else if ((! ((C_Fun)X_F.Obj).F_Modifiers.get_bool(2))) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("AL4_log_methods.disable_log(1);");
 L_NEED_class_init = true;
 }
 }
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((((("    if (AL4_system.inc_cnt(ref CNT_"+((C_Fun)X_F.Obj).F_Final_name)+", ref CNT1_")+((C_Fun)X_F.Obj).F_Final_name)+") == 0 )"+"\r\n"+"    { }"));
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((("\t"+" long local_CNT_"+((C_Fun)X_F.Obj).F_Final_name)+" = CNT_")+((C_Fun)X_F.Obj).F_Final_name+";");
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((("\t"+" if (local_CNT_"+((C_Fun)X_F.Obj).F_Final_name)+" == 0)"+"\r\n"+"\t"+" { }"));
 // In debugging builds the whole body is wrapped in an extra try that pushes two values onto
 // Stack_functions: the global function number and the call counter. The matching finally near the
 // end lowers SP_fun by exactly 2, so the push and the pop must change together.
 if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Debugging) {
 DEBUG_DEEP = true;
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\t"+"try");
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\t"+"{");
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(("\t\t"+"AL4_system.Stack_functions[AL4_system.SP_fun++] = "+AL4_system.Str(((C_Fun)X_F.Obj).F_Global_n))+";");
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(("\t\t"+"AL4_system.Stack_functions[AL4_system.SP_fun++] = CNT_"+((C_Fun)X_F.Obj).F_Final_name)+";");
 ((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4);
 }
 }
 // The constructor calls base.CONSTRUCT() before any local is declared or any statement runs.
 if ((X_F.Obj==((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Construct.Obj)) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((((C_Generator)THIS.hard_link.Obj).F_spaces)+C_Generator.M_sp(4))+"base.")+"CONSTRUCT();"));
 }
 // Modifier 0 or an ancestor turns on the recursion guard. It emits a depth check and an increment
 // here, a TooDeepRecursionException catch, and a decrement in the finally.
 L_NEED_REF_INC = ((C_Fun)X_F.Obj).F_Modifiers.get_bool(0)||(! AL4_system.Is_none(((C_Fun)X_F.Obj).F_Ancestor_));
 if (L_NEED_REF_INC) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((((C_Generator)THIS.hard_link.Obj).F_spaces+"if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)")+"\r\n"+(((C_Generator)THIS.hard_link.Obj).F_spaces))+C_Generator.M_sp(4))+"throw new TooDeepRecursionException();"));
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((C_Generator)THIS.hard_link.Obj).F_spaces+"AL4_system.Recursion_counter++;")));
 }
 // Declares the locals with default values. Parameters and THIS are already in scope and are
 // skipped, RESULT is always declared, and replaced variables are skipped entirely.
 for (int i = 0, stop_13 = ((C_Fun)X_F.Obj).F_Local_var.Count; i < stop_13; i++) {
 AL4_object.Object_assign_hard(ref L_LOCAL_VAR1, ((C_Fun)X_F.Obj).F_Local_var.get_obj(i).Obj);
 if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
 // Any fixed local, or one named List_temps, forces a try/finally so that the lists can be
 // released.
 if ((((C_Var)L_LOCAL_VAR1.Obj).F_Is_fixed)||("List_temps".Equals(((C_Var)L_LOCAL_VAR1.Obj).Do.M_Final_name()))) {
 L_NEED_RELEASE_TEMP_LISTS = true;
 }
 if (! ((C_Var)L_LOCAL_VAR1.Obj).F_Replaced) {
 if (("RESULT").Equals(((C_Var)L_LOCAL_VAR1.Obj).F_Names.get_str(0))||(! (((C_Var)L_LOCAL_VAR1.Obj).F_Is_param||("THIS").Equals(((C_Var)L_LOCAL_VAR1.Obj).F_Names.get_str((((C_Var)L_LOCAL_VAR1.Obj).F_Names.Count-1)))))) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_type_gen(((C_Var)L_LOCAL_VAR1.Obj).F_Type_,(C_Generator.M_A_if(((C_Var)L_LOCAL_VAR1.Obj).F_Is_array)+C_Generator.M_F_if(((C_Var)L_LOCAL_VAR1.Obj).F_Is_fixed))+C_Generator.M_W_if(((C_Var)L_LOCAL_VAR1.Obj).Do.M_Is_weak())))+" "));
 // When the variable has no final name, its last source name is used instead.
 if (! (("").Equals(((C_Var)L_LOCAL_VAR1.Obj).Do.M_Final_name()))) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1, (((((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1))+((C_Var)L_LOCAL_VAR1.Obj).Do.M_Final_name())+" = "));
 }
 else {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1, (((((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1))+((C_Var)L_LOCAL_VAR1.Obj).F_Names.get_str((((C_Var)L_LOCAL_VAR1.Obj).F_Names.Count-1)))+" = "));
 }
 // Picks the initializer from the type kind. For example, kind 5 on type Node gives
 // "Node.NoneObj_Node.hard_link", and kind 7 on type Inner inside Outer gives "Outer.Inner.New()".
 // Both of these kinds also force the try/finally.
 switch(((C_Type)((C_Var)L_LOCAL_VAR1.Obj).F_Type_.Obj).F_Kind) {
 case 0: {
 S_def_value = "false";
 break;
 }
 case 1: 
 case 2: 
 case 4: 
 case 6: {
 S_def_value = "0";
 break;
 }
 case 3: {
 S_def_value = "\""+"\"";
 break;
 }
 case 7: {
 S_def_value = ((((C_Type)((C_Type)((C_Var)L_LOCAL_VAR1.Obj).F_Type_.Obj).F_In_class_.Obj).F_Final_name+".")+((C_Type)((C_Var)L_LOCAL_VAR1.Obj).F_Type_.Obj).F_Final_name)+".New()";
 L_NEED_DISPOSE_CNT = true;
 break;
 }
 case 5: {
 S_def_value = ((C_Type)((C_Var)L_LOCAL_VAR1.Obj).F_Type_.Obj).F_Final_name;
 S_def_value = ((S_def_value+".NoneObj_")+S_def_value)+".hard_link";
 L_NEED_DISPOSE_CNT = true;
 break;
 }
 }
 // Array locals replace that default with a constructor call. For example, a fixed array of a
 // kind-1 type whose size type is kind 4 with 3 items ends as "new <array type>(3)". A fixed array
 // sized by another kind gets "(0)" unless its element kind is 5 or 7. Non-fixed arrays set
 // L_NEED_ADD_CNT.
 if (((C_Var)L_LOCAL_VAR1.Obj).F_Is_array) {
 S_def_value = "new "+C_Generator.M_type_gen(((C_Var)L_LOCAL_VAR1.Obj).F_Type_,(("A"+C_Generator.M_F_if(((C_Var)L_LOCAL_VAR1.Obj).F_Is_fixed))+C_Generator.M_W_if(((C_Var)L_LOCAL_VAR1.Obj).Do.M_Is_weak())))+"(";
 S_inpr_1 = ((C_Type)((C_Var)L_LOCAL_VAR1.Obj).F_Type_.Obj).F_Final_name;
 if (((C_Type)((C_Var)L_LOCAL_VAR1.Obj).F_Type_.Obj).F_Kind == 5) {
 S_def_value = ((S_def_value+S_inpr_1)+".NoneObj_")+S_inpr_1+".hard_link";
 }
 else if (((C_Type)((C_Var)L_LOCAL_VAR1.Obj).F_Type_.Obj).F_Kind == 7) {
 S_def_value = (((((S_def_value+((C_Type)((C_Type)((C_Var)L_LOCAL_VAR1.Obj).F_Type_.Obj).F_In_class_.Obj).F_Final_name)+".")+S_inpr_1)+".NoneObj_")+S_inpr_1)+".hard_link";
 }
 if (((C_Var)L_LOCAL_VAR1.Obj).F_Is_fixed&&((C_Type)((C_Var)L_LOCAL_VAR1.Obj).F_Size_type_.Obj).F_Kind == 4) {
 S_def_value = S_def_value+AL4_system.Str(((C_Type)((C_Var)L_LOCAL_VAR1.Obj).F_Size_type_.Obj).F_Items.Count);
 }
 else if (((C_Var)L_LOCAL_VAR1.Obj).F_Is_fixed) {
 if (! AL4_system.ArrayContains(new byte[] {5, 7}, ((C_Type)((C_Var)L_LOCAL_VAR1.Obj).F_Type_.Obj).F_Kind)) {
 S_def_value = S_def_value+"0";
 }
 }
 S_def_value = S_def_value+")";
 if (! ((C_Var)L_LOCAL_VAR1.Obj).F_Is_fixed) {
 L_NEED_ADD_CNT = true;
 }
 }
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1), ((((C_Generator)THIS.hard_link.Obj).F_o.get_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1))+S_def_value)+";"));
 }
 }
 }
 // A non-static function that deletes objects, and is not the destructor, holds THIS with an extra
 // HARD_REF for its whole body; the finally later emits Ref_dec_hard to release it.
 if ((! ((C_Fun)X_F.Obj).F_Modifiers.get_bool(3))&&(((C_Fun)X_F.Obj).F_Is_deleting_obj&&(! (((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Destruct.Obj==X_F.Obj)))) {
 L_HAS_REF_OBJ_ADD = true;
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((C_Generator)THIS.hard_link.Obj).F_spaces)+"THIS.hard_link.Count += Ref_obj.HARD_REF;"));
 }
 // A real try is emitted only when something must run in catch or finally. Otherwise "//try" and a
 // plain brace are written, so that the later "} //end of try" and the finally's closing brace
 // still balance.
 if (((C_Fun)X_F.Obj).F_Has_add||L_NEED_REF_INC||L_NEED_DISPOSE_CNT||L_NEED_ADD_CNT||L_NEED_RELEASE_TEMP_LISTS||(X_F.Obj==((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Destruct.Obj)||L_NEED_class_init||L_HAS_REF_OBJ_ADD||(! ((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE)) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((((C_Generator)THIS.hard_link.Obj).F_spaces+"try {//start try"));
 L_NEED_TRY = true;
 ((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4);
 }
 else {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((((C_Generator)THIS.hard_link.Obj).F_spaces+"//try"));
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((((C_Generator)THIS.hard_link.Obj).F_spaces+"{//start try"));
 }
 // Each statement is passed in order to M_statement_gen, which writes its code at the current
 // F_spaces indentation.
 for (int i = 0, stop_59 = ((C_Fun)X_F.Obj).F_Block.Count; i < stop_59; i++) {
 AL4_object.Object_assign_hard(ref L_STAT, ((C_Fun)X_F.Obj).F_Block.get_obj(i).Obj);
 // The shared activity counter is decremented on every item, and check_long_operation is called
 // once it drops below zero.
 if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
 THIS.Do.M_statement_gen(L_STAT);
 }
 // Modifier 2 functions append their native code after the generated statements. In test builds of
 // classes with modifier 9, they first record their native line in the test-coverage tables.
 if (((C_Fun)X_F.Obj).F_Modifiers.get_bool(2)) {
 if ((((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value&&((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Modifiers.get_bool(9))) {
 // Pads F_tcl with -1 up to index F_Line_native. For example, with 10 entries and F_Line_native
 // 14, indices 10 through 14 are added, and set_int on index 14 is then valid.
 for (N_line = ((C_Generator)THIS.hard_link.Obj).F_tcl.Count; N_line < ((C_Fun)X_F.Obj).F_Line_native+1; N_line++) {
 if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
 ((C_Generator)THIS.hard_link.Obj.write).F_tcl.Add(-1);
 }
 // The line's entry is set to 0 unless the function is trivial and its class has modifier 1.
 if ((! ((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Is_trivial)||(! ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Modifiers.get_bool(1))) {
 ((C_Generator)THIS.hard_link.Obj.write).F_tcl.set_int(((C_Fun)X_F.Obj).F_Line_native, 0);
 }
 if (! ((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Modifiers.get_bool(3))
 {
 S_inpr_2 = ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Final_name+".";
 }

 S_test_line = ((((S_inpr_2+"test_lines_")+((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Final_name)+"[")+AL4_system.Str(((C_Fun)X_F.Obj).F_Line_native))+"]";
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((((C_Generator)THIS.hard_link.Obj).F_spaces+"if (")+S_test_line)+" <= 0) ")+S_test_line)+" = AL4_system.Test_caller;");
 }
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("//native code added:");
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Fun)X_F.Obj).F_Native_code);
 }
 // Reads the last statement of the block, so this step expects the block to hold at least one
 // statement.
 if (((C_Statement)((C_Fun)X_F.Obj).F_Block.get_obj(((C_Fun)X_F.Obj).F_Block.Count-1).Obj).Do.M_Is_jump()) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((C_Generator)THIS.hard_link.Obj).F_spaces+"// last block was ended with a jump")));
 }
 // A function with a result returns RESULT after the body, unless the body already ends in a jump.
 if (((! AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result))&&(! ((C_Statement)((C_Fun)X_F.Obj).F_Block.get_obj(((C_Fun)X_F.Obj).F_Block.Count-1).Obj).Do.M_Is_jump()))) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((C_Generator)THIS.hard_link.Obj).F_spaces+"return RESULT;")));
 }
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((AL4_system.Substring((((C_Generator)THIS.hard_link.Obj).F_spaces),0,(((C_Generator)THIS.hard_link.Obj).F_spaces).Length-1))+"}//end of try"));
 // Functions marked F_Has_add get an OutOfMemoryException handler of the same shape as this
 // method's own. It rethrows when nested, and otherwise returns the type's none value, or nothing
 // for void functions.
 if (((C_Fun)X_F.Obj).F_Has_add) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((((((((((((C_Generator)THIS.hard_link.Obj).F_spaces+"catch (OutOfMemoryException E) {")+"\r\n"+(((C_Generator)THIS.hard_link.Obj).F_spaces))+"  AL4_system.Any_exception(E);")+"\r\n"+(((C_Generator)THIS.hard_link.Obj).F_spaces))+"  if (AL4_system.Recursion_counter > 1)")+"\r\n"+(((C_Generator)THIS.hard_link.Obj).F_spaces))+"     throw;")+"\r\n"+(((C_Generator)THIS.hard_link.Obj).F_spaces))+"  return"));
 if (! AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result)) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1), ((((C_Generator)THIS.hard_link.Obj).F_o.get_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1)))+" "+C_Generator.M_gen_none_val(((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_)));
 }
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1), ((((C_Generator)THIS.hard_link.Obj).F_o.get_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1)))+";"));
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((((C_Generator)THIS.hard_link.Obj).F_spaces+"}"));
 }
 // Both the catch line here and the finally below are indented one level less than the body.
 if (L_NEED_REF_INC) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((AL4_system.Substring((((C_Generator)THIS.hard_link.Obj).F_spaces),0,(((C_Generator)THIS.hard_link.Obj).F_spaces).Length-(1+4)))+"catch (TooDeepRecursionException E) {");
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((((((((((C_Generator)THIS.hard_link.Obj).F_spaces+"  AL4_system.Any_exception(E);")+"\r\n"+(((C_Generator)THIS.hard_link.Obj).F_spaces))+"  if (AL4_system.Recursion_counter > 1)")+"\r\n"+(((C_Generator)THIS.hard_link.Obj).F_spaces))+"     throw;")+"\r\n"+(((C_Generator)THIS.hard_link.Obj).F_spaces))+"  return"));
 if (! AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result)) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1), ((((C_Generator)THIS.hard_link.Obj).F_o.get_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1)))+" "+C_Generator.M_gen_none_val(((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_)));
 }
 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1), ((((C_Generator)THIS.hard_link.Obj).F_o.get_str((((C_Generator)THIS.hard_link.Obj).F_o.Count-1)))+";"));
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((((C_Generator)THIS.hard_link.Obj).F_spaces+"}"));
 }
 // Inside the finally, the order is: call counter, THIS reference release, recursion decrement,
 // and then disposal of the locals.
 if (L_NEED_TRY) {
 ((C_Generator)THIS.hard_link.Obj.write).F_spaces = AL4_system.Substring((((C_Generator)THIS.hard_link.Obj).F_spaces),0,(((C_Generator)THIS.hard_link.Obj).F_spaces).Length-(1+4));
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((C_Generator)THIS.hard_link.Obj).F_spaces+"finally {")));
 if (! ((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((((C_Generator)THIS.hard_link.Obj).F_spaces+"  AL4_system.inc_cnt(ref CNT_")+((C_Fun)X_F.Obj).F_Final_name)+", ref CNT1_")+((C_Fun)X_F.Obj).F_Final_name)+");");
 }
 ((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4);
 if (L_HAS_REF_OBJ_ADD) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((C_Generator)THIS.hard_link.Obj).F_spaces)+"THIS.hard_link.Ref_dec_hard();"));
 }
 if (L_NEED_REF_INC) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((C_Generator)THIS.hard_link.Obj).F_spaces)+"  AL4_system.Recursion_counter--;"));
 }
 // The saved indent is restored in a C# finally, so that F_spaces stays correct even if disposal
 // generation throws.
 string S_saved_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces;
 try {
 ((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces+C_Generator.M_sp(4);
 for (int i = 0, stop_94 = ((C_Fun)X_F.Obj).F_Local_var.Count; i < stop_94; i++) {
 AL4_object.Object_assign_hard(ref L_LOCAL_VAR1, ((C_Fun)X_F.Obj).F_Local_var.get_obj(i).Obj);
 if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
 // Parameters, THIS, RESULT and replaced variables are not disposed here. The List_temps variable
 // is released as a whole, and variables whose names start with "temp_inline", or that are listed
 // in F_do_not_release, are also left alone.
 if ((! ((C_Var)L_LOCAL_VAR1.Obj).F_Replaced)&&(! ((C_Fun)X_F.Obj).F_Param.Contains(L_LOCAL_VAR1))) {
 if (! AL4_system.ArrayContains(new string[] {"THIS", "RESULT"}, ((C_Var)L_LOCAL_VAR1.Obj).F_Names.get_str(0))) {
 if (("List_temps").Equals(((C_Var)L_LOCAL_VAR1.Obj).Do.M_Final_name())) {
 L_NEED_CHECK_RELEASE_TEMPS = true;
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((C_Generator)THIS.hard_link.Obj).F_spaces+"ArrayAny.release_temp_lists(List_temps);")));
 }
 else if ((! (((C_Generator)THIS.hard_link.Obj).F_do_not_release).Contains(L_LOCAL_VAR1))&&(! C_String_functions.M_Starting(((C_Var)L_LOCAL_VAR1.Obj).F_Names.get_str(0),"temp_inline"))) {
 THIS.Do.M_gen_dispose_var(L_LOCAL_VAR1);
 }
 }
 }
 }}
 finally {
 ((C_Generator)THIS.hard_link.Obj.write).F_spaces = S_saved_spaces;
 }
 // The destructor first releases the class's field objects and then calls the base destructor of
 // the same final name.
 if (X_F.Obj==((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Destruct.Obj) {
 THIS.Do.M_gen_unref_class_field_objects(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class);
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((((C_Generator)THIS.hard_link.Obj).F_spaces)+C_Generator.M_sp(4))+"base.")+((C_Fun)X_F.Obj).F_Final_name)+"();");
 }
 if (L_NEED_class_init) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("AL4_log_methods.disable_log(-1);");
 }
 ((C_Generator)THIS.hard_link.Obj.write).F_spaces = AL4_system.Substring((((C_Generator)THIS.hard_link.Obj).F_spaces),0,(((C_Generator)THIS.hard_link.Obj).F_spaces).Length-(1+4));
 }
 else {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((C_Generator)THIS.hard_link.Obj).F_spaces+"//finally")));
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((C_Generator)THIS.hard_link.Obj).F_spaces+"{ //begin finally2")));
 }
 // Temporary lists that the function uses but that were not released among the locals are released
 // here, just before the finally closes.
 if ((! L_NEED_CHECK_RELEASE_TEMPS)&&C_Generator.M_list_temps_present(X_F)) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((C_Generator)THIS.hard_link.Obj).F_spaces+"ArrayAny.release_temp_lists(List_temps);")));
 L_NEED_CHECK_RELEASE_TEMPS = true;
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((((C_Generator)THIS.hard_link.Obj).F_spaces+"} //end of finally"));
 }
 else {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((((C_Generator)THIS.hard_link.Obj).F_spaces+"} //end of finally"));
 }
 // Emitted only for test builds of classes without modifier 0, while the compiler reports that it
 // is generating test code.
 if ((((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value&&((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Generating_test())&&(! ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Modifiers.get_bool(0))) {
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((((C_Generator)THIS.hard_link.Obj).F_spaces)+"if (AL4_system.Test_caller / 1000000L == 0) AL4_system.Test_caller = 0;"));
 }
 if (! ((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE) {
 // Closes the debugging wrapper opened earlier, first lowering F_spaces by the same amount it was
 // raised.
 if (DEBUG_DEEP) {
 ((C_Generator)THIS.hard_link.Obj.write).F_spaces = AL4_system.Substring((((C_Generator)THIS.hard_link.Obj).F_spaces),0,(((C_Generator)THIS.hard_link.Obj).F_spaces).Length-(1+4));
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\t"+"} finally ");
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\t"+"{");
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\t\t"+"AL4_system.SP_fun -= 2;");
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("\t"+"}");
 }
 }
 ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("}");
 }

 catch (OutOfMemoryException E) {
 // The generator handles out-of-memory the same way as the code it emits: it reports the error,
 // rethrows when Recursion_counter is above 1, and otherwise returns with the output left partly
 // written.
 AL4_system.Any_exception(E);
 if (AL4_system.Recursion_counter > 1)
  throw;
 return;
 }

 finally {
 // Releases THIS and the three working references on every exit path, including the early return
 // for "-" functions.
 THIS.hard_link.Ref_dec_hard();
 L_LOCAL_VAR.Ref_dec_hard();
 L_LOCAL_VAR1.Ref_dec_hard();
 L_STAT.Ref_dec_hard();
 }
 }
}
}
