/*
 * Generates C# text into the generator's output list F_o for push statements (a scoped change
 * undone in a finally), stop, assert and comment blocks, plus the loop that generates a statement
 * block. A push first stores the value being replaced in a uniquely named local through
 * M_generate_save_variable, which builds a synthetic assignment and hands it to M_generate_assign.
 * It then wraps the push's own assignment and block in try/finally, and the finally restores the
 * value by a pop method, by the setter fed the saved local, or by a plain assignment back.
 * Indentation lives in the shared F_spaces string, and every method that deepens it restores the
 * old value in a finally so callers see it unchanged. Most methods hold an extra hard reference to
 * the generator while running and release it and their local references on exit.
 */
using System;

namespace AL4_project {
public partial class Methods_C_Generator : AL4.Methods_AL4_object {

/// <summary>
/// Declares a local named X_Temp with the type of X_S, then emits an assignment of X_S into it,
/// reusing M_generate_assign by building a throwaway C_Assign whose destination is a fresh
/// variable.
/// </summary>
public virtual void M_generate_save_variable(AL4.Ref_obj X_A, AL4.Ref_obj X_S, string X_Temp) {
    string L_Line = "";
    // Locals start as the none sentinel's hard link so the finally block can release them whether
    // or not they were ever reassigned.
    AL4.Ref_obj L_Type = C_Type.NoneObj_C_Type.hard_link;
    AL4.Ref_obj L_Simple_assign = C_Assign.NoneObj_C_Assign.hard_link;
    string L_T = "";

    // Keeps the generator referenced for the duration of the call; the matching Ref_dec_hard is in
    // the finally.
    THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
    try {
    try {

    L_Line = C_Generator.M_type_gen(((C_Expr)X_S.Obj).Do.M_Type_expr(), "");
    // The initializer choice depends on the kind of the destination's type: kinds 5 and 7 get the
    // value from M_gen_none_val, any other kind is declared without one.
    if (AL4.AL4_system.ArrayContains(new byte[] { 5, 7 }, ((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj).F_Kind)) {
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + L_Line + " " + X_Temp + " = " + C_Generator.M_gen_none_val(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr()) + ";");
    } else {
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + L_Line + " " + X_Temp + ";");
    }

    // The destination's type, not the source's, becomes the type of the synthetic variable below.
    AL4.AL4_object.Object_assign_hard(ref L_Type, ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj);

    AL4.AL4_object.Object_assign_hard(ref L_Simple_assign, C_Assign.New().Obj);
    ((C_Assign)L_Simple_assign.Obj.write).F_Line = 0;
    AL4.AL4_object.Object_assign_weak(ref ((C_Assign)L_Simple_assign.Obj.write).F_Function_, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj);
    ((C_Assign)L_Simple_assign.Obj.write).F_Level = ((C_Assign)X_A.Obj).F_Level;
    // The destination is an operation-5 expression wrapping a new C_Var, the same shape used for
    // the restore variables in M_generate_push.
    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)L_Simple_assign.Obj.write).F_Dest, C_Expr.New().Obj);
    ((C_Expr)((C_Assign)L_Simple_assign.Obj).F_Dest.Obj.write).F_Operation = 5;
    AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)L_Simple_assign.Obj).F_Dest.Obj.write).F_Var_arg, C_Var.New().Obj);
    ((C_Var)((C_Expr)((C_Assign)L_Simple_assign.Obj).F_Dest.Obj).F_Var_arg.Obj.write).F_Line = 0;
    AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)L_Simple_assign.Obj).F_Dest.Obj).F_Var_arg.Obj.write).F_Type_, L_Type.Obj);
    ((C_Var)((C_Expr)((C_Assign)L_Simple_assign.Obj).F_Dest.Obj).F_Var_arg.Obj).Do.CONSTRUCT();

    // Both sides are set before the statement's CONSTRUCT runs.
    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)L_Simple_assign.Obj.write).F_Source, X_S.Obj);
    ((C_Statement)L_Simple_assign.Obj).Do.CONSTRUCT();

    ((C_Var)((C_Expr)((C_Assign)L_Simple_assign.Obj).F_Dest.Obj).F_Var_arg.Obj).Do.M_Set_final_name(X_Temp);
    // The variable's final name is forced to X_Temp first, so the emitted assignment targets the
    // local declared above; the result is added as one entry.
    L_T = THIS.Do.M_generate_assign(L_Simple_assign);
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(L_T);

    } catch(System.OutOfMemoryException L_e) {
	// Only out-of-memory is caught; it is reported, and rethrown when Recursion_counter is above
	// 1.
	AL4.AL4_system.Any_exception(L_e);if (AL4.AL4_system.Recursion_counter > 1) throw ; 
    }
    } finally {THIS.hard_link.Ref_dec_hard();L_Type.Ref_dec_hard();L_Simple_assign.Ref_dec_hard();}
}

/// <summary>
/// Emits save, change, try { assignment and block } finally { restore } for the push statement X_A.
/// </summary>
public virtual void M_generate_push(AL4.Ref_obj X_A) {
    string L_Save_variable = "";
    AL4.Ref_obj L_New_expr = C_Expr.NoneObj_C_Expr.hard_link;
    AL4.Ref_obj L_Function_to_call = C_Fun.NoneObj_C_Fun.hard_link;
    string L_Expr = "";
    AL4.Ref_obj L_Call_pop = C_Expr.NoneObj_C_Expr.hard_link;
    AL4.Ref_obj L_Assign_dest1 = C_Expr.NoneObj_C_Expr.hard_link;
    AL4.Ref_obj L_Simple_assign = C_Assign.NoneObj_C_Assign.hard_link;

    THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
    try {
    try {

    L_Save_variable = "save" + AL4.AL4_system.Str(((C_Assign)X_A.Obj).F_Line) + "_" + AL4.AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_save_total);
    ((C_Generator)THIS.hard_link.Obj.write).F_save_total = ((C_Generator)THIS.hard_link.Obj).F_save_total + 1;

    // Operation 2 marks a destination that is a function call with F_Fun_ and F_This_.
    if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Operation == 2) {
	// Without a pop method the old value is captured through the function's getter field or,
	// failing that, its getter method; if it has neither, no save local is emitted.
	if (AL4.AL4_system.Is_none(((C_Fun)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Fun_.Obj).F_Pop_method_)) {
	    if (!AL4.AL4_system.Is_none(((C_Fun)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Fun_.Obj).F_Getter_field_)) {
		// Operation 7 reads the getter field (F_Var_arg) from the same object (F_Arg1_) the
		// destination call uses.
		AL4.AL4_object.Object_assign_hard(ref L_New_expr, C_Expr.New().Obj);
		((C_Expr)L_New_expr.Obj.write).F_Operation = 7;
		AL4.AL4_object.Object_assign_hard(ref ((C_Expr)L_New_expr.Obj.write).F_Var_arg, ((C_Fun)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Fun_.Obj).F_Getter_field_.Obj);
		AL4.AL4_object.Object_assign_weak(ref ((C_Expr)L_New_expr.Obj.write).F_Arg1_, ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_This_.Obj);
		THIS.Do.M_generate_save_variable(X_A, L_New_expr, L_Save_variable);
	    } else if (!AL4.AL4_system.Is_none(((C_Fun)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Fun_.Obj).F_Getter_method_)) {
		AL4.AL4_object.Object_assign_hard(ref L_New_expr, C_Expr.New().Obj);
		((C_Expr)L_New_expr.Obj.write).F_Operation = 2;
		AL4.AL4_object.Object_assign_weak(ref ((C_Expr)L_New_expr.Obj.write).F_Fun_, ((C_Fun)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Fun_.Obj).F_Getter_method_.Obj);
		AL4.AL4_object.Object_assign_weak(ref ((C_Expr)L_New_expr.Obj.write).F_This_, ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_This_.Obj);
		THIS.Do.M_generate_save_variable(X_A, L_New_expr, L_Save_variable);
	    }
	}
	// This may be the none sentinel; that choice later selects which restore branch the finally
	// uses.
	AL4.AL4_object.Object_assign_hard(ref L_Function_to_call, ((C_Fun)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Fun_.Obj).F_Pop_method_.Obj);
	// The destination call itself performs the change and is emitted before the try.
	L_Expr = THIS.Do.M_gen_fun_call(((C_Assign)X_A.Obj).F_Dest);
	((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + L_Expr + ";");
    } else {
	// For any other destination the current value is simply copied into the save local.
	THIS.Do.M_generate_save_variable(X_A, ((C_Assign)X_A.Obj).F_Dest, L_Save_variable);
    }

    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "try {");
    {
    // The try body is indented four deeper; F_spaces is restored even if generation throws.
    string L_Save_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces;
    try {
    ((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4);
    // A push may carry no source, in which case only its block is generated.
    if (!AL4.AL4_system.Is_none(((C_Assign)X_A.Obj).F_Source)) {
	((C_Generator)THIS.hard_link.Obj.write).F_o.Add(THIS.Do.M_generate_assign(X_A));
    }
    // M_generate_block adds its own four spaces, so block statements sit eight deeper than the
    // "try {" line.
    THIS.Do.M_generate_block(((C_Assign)X_A.Obj).F_Block_);
    } finally { ((C_Generator)THIS.hard_link.Obj.write).F_spaces=L_Save_spaces; }
    }

    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "} finally { ");

    // With a pop method, a new call expression invokes it on the destination's F_This_.
    if (!AL4.AL4_system.Is_none(L_Function_to_call)) {
	AL4.AL4_object.Object_assign_hard(ref L_Call_pop, C_Expr.New().Obj);
	((C_Expr)L_Call_pop.Obj.write).F_Operation = 2;
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)L_Call_pop.Obj.write).F_Fun_, L_Function_to_call.Obj);
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)L_Call_pop.Obj.write).F_This_, ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_This_.Obj);
	((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_All_expr.Add(L_Call_pop);
	// The pop method is recorded in the current function's F_All_expr and, once only, in
	// F_Call_functions_.
	if (!((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Call_functions_.Contains(L_Function_to_call)) {
	    ((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj.write).F_Call_functions_.Add(L_Function_to_call);
	}
	// The pop call is indented four past the "} finally {" line.
	L_Expr = THIS.Do.M_gen_fun_call(L_Call_pop);
	((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + L_Expr + ";");
    } else if (!AL4.AL4_system.Is_none(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Fun_)) {	
	AL4.AL4_object.Object_assign_hard(ref L_Assign_dest1, C_Expr.New().Obj);
	((C_Expr)L_Assign_dest1.Obj.write).F_Operation = 5;
	AL4.AL4_object.Object_assign_hard(ref ((C_Expr)L_Assign_dest1.Obj.write).F_Var_arg, C_Var.New().Obj);
	((C_Var)((C_Expr)L_Assign_dest1.Obj).F_Var_arg.Obj.write).F_Line = 0;
	AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)L_Assign_dest1.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj);
	((C_Var)((C_Expr)L_Assign_dest1.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
	((C_Var)((C_Expr)L_Assign_dest1.Obj).F_Var_arg.Obj).Do.M_Set_final_name(L_Save_variable);
	{
	// Item 0 of the original destination is swapped only while generating and put back in the
	// finally, so X_A is left as it was.
	AL4.Ref_obj L_Save_item = C_Expr.NoneObj_C_Expr.hard_link;
	AL4.AL4_object.Object_assign_hard(ref L_Save_item, ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Items_.get_obj(0).Obj);
	try {
	((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj.write).F_Items_.set_obj(0, L_Assign_dest1);
	((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_fun_call(((C_Assign)X_A.Obj).F_Dest) + ";");
	} finally { ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj.write).F_Items_.set_obj(0, L_Save_item); }
	}
    } else {
	// Otherwise the restore is an assignment from the save local back into the original
	// destination, generated four spaces deeper.
	AL4.AL4_object.Object_assign_hard(ref L_Simple_assign, C_Assign.New().Obj);
	AL4.AL4_object.Object_assign_hard(ref ((C_Assign)L_Simple_assign.Obj.write).F_Dest, ((C_Assign)X_A.Obj).F_Dest.Obj);
	((C_Assign)L_Simple_assign.Obj.write).F_Line = 0;
	AL4.AL4_object.Object_assign_weak(ref ((C_Assign)L_Simple_assign.Obj.write).F_Function_, ((C_Assign)X_A.Obj).F_Function_.Obj);
	((C_Assign)L_Simple_assign.Obj.write).F_Level = ((C_Assign)X_A.Obj).F_Level;
	AL4.AL4_object.Object_assign_hard(ref ((C_Assign)L_Simple_assign.Obj.write).F_Source, C_Expr.New().Obj);
	((C_Expr)((C_Assign)L_Simple_assign.Obj).F_Source.Obj.write).F_Operation = 5;
	AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)L_Simple_assign.Obj).F_Source.Obj.write).F_Var_arg, C_Var.New().Obj);
	((C_Var)((C_Expr)((C_Assign)L_Simple_assign.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Line = 0;
	AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)L_Simple_assign.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj);
	((C_Var)((C_Expr)((C_Assign)L_Simple_assign.Obj).F_Source.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
	((C_Statement)L_Simple_assign.Obj).Do.CONSTRUCT();
	((C_Var)((C_Expr)((C_Assign)L_Simple_assign.Obj).F_Source.Obj).F_Var_arg.Obj).Do.M_Set_final_name(L_Save_variable);
	{
	string L_Save_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces;
	try {
	((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4);
	((C_Generator)THIS.hard_link.Obj.write).F_o.Add(THIS.Do.M_generate_assign(L_Simple_assign));
	} finally { ((C_Generator)THIS.hard_link.Obj.write).F_spaces=L_Save_spaces; }
	}
    }

    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "}");

    } catch(System.OutOfMemoryException L_e) {
	AL4.AL4_system.Any_exception(L_e);if (AL4.AL4_system.Recursion_counter > 1) throw ; 
    }
    } finally {THIS.hard_link.Ref_dec_hard();L_New_expr.Ref_dec_hard();L_Function_to_call.Ref_dec_hard();L_Call_pop.Ref_dec_hard();L_Assign_dest1.Ref_dec_hard();L_Simple_assign.Ref_dec_hard();}
}

/// <summary>
/// Emits one line passing the generated condition to AL4_system.STOP.
/// </summary>
public virtual void M_generate_stop(AL4.Ref_obj X_Stop) {
    string L_Cond = "";

    THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
    try {
    try {
	
    L_Cond = THIS.Do.M_gen_expr(((C_Case)X_Stop.Obj).F_Condition);
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "AL4_system.STOP(" + L_Cond + ");");
	
    } catch(System.OutOfMemoryException L_e) {
	AL4.AL4_system.Any_exception(L_e);if (AL4.AL4_system.Recursion_counter > 1) throw ; 
    }
    } finally {THIS.hard_link.Ref_dec_hard();}
}

/// <summary>
/// Emits an if on the negated condition whose body calls AL4_system.Assertion_failed with the line,
/// two per-class fields passed by ref, and the message.
/// </summary>
public virtual void M_generate_assert(AL4.Ref_obj X_A) {
    string L_Cond = "";
    string L_Gen_formatted = "";

    THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
    try {
    try {

    L_Cond = THIS.Do.M_gen_expr(((C_Case)X_A.Obj).F_Condition);
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "if (!" + L_Cond + ") {");
    // The message argument is the generated F_Formatted expression when present.
    if (!AL4.AL4_system.Is_none(((C_Case)X_A.Obj).F_Formatted)) {
	L_Gen_formatted = THIS.Do.M_gen_expr(((C_Case)X_A.Obj).F_Formatted);
    } else {
	// A char, a string and a char concatenate to the two-character text of a quoted literal, so
	// the generated call always has its fourth argument.
	L_Gen_formatted = '"' + "" + '"';
    }
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "   AL4_system.Assertion_failed(" + AL4.AL4_system.Str(((C_Case)X_A.Obj).F_Line) + ", ref test_assert_" + ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Final_name + ", ref test_assert_failed_text_" + ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Final_name + ", " + L_Gen_formatted + "); }");

    } catch(System.OutOfMemoryException L_e) {
	AL4.AL4_system.Any_exception(L_e);if (AL4.AL4_system.Recursion_counter > 1) throw ; 
    }
    } finally {THIS.hard_link.Ref_dec_hard();}
}

/// <summary>
/// Emits a separator comment with the source variable's F_Str_c, and outside final code also a
/// per-site counter check.
/// </summary>
public virtual void M_gen_comment_block(AL4.Ref_obj X_A) {
    AL4.Ref_obj L_Fun = C_Fun.NoneObj_C_Fun.hard_link;
    string L_Id = "";

    try {

    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "//----------------------- " + ((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg.Obj).F_Str_c);
    
    // Unlike the other methods, this one does not add a reference to the generator, and its
    // finally releases only L_Fun.
    if (!((C_Generator)THIS.hard_link.Obj).F_FINAL_CODE) {
    AL4.AL4_object.Object_assign_hard(ref L_Fun, ((C_Generator)THIS.hard_link.Obj).F_current_generated_fun.Obj);
    ((C_Generator)THIS.hard_link.Obj.write).F_cnt_int = ((C_Generator)THIS.hard_link.Obj).F_cnt_int + 1;
    // E.g. F_Line 41 and F_cnt_int 6 give "_Line42__7"; CNT1_ and then CNT_ fields are inserted at
    // F_line_with_cnt, which leaves CNT_ first. The body then resets CNT1_ and appends an if on
    // AL4_system.inc_cnt with an empty block, joined by CR LF into one output entry.
    L_Id = "_Line" + AL4.AL4_system.Str(((C_Assign)X_A.Obj).F_Line + 1) + "__" + AL4.AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_cnt_int);
    ((C_Generator)THIS.hard_link.Obj).F_o.Insert(((C_Generator)THIS.hard_link.Obj).F_line_with_cnt, "public static long CNT1_" + ((C_Fun)L_Fun.Obj).F_Final_name + L_Id + ";");
    ((C_Generator)THIS.hard_link.Obj).F_o.Insert(((C_Generator)THIS.hard_link.Obj).F_line_with_cnt, "public static long CNT_" + ((C_Fun)L_Fun.Obj).F_Final_name + L_Id + ";");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "CNT1_" + ((C_Fun)L_Fun.Obj).F_Final_name + L_Id + " = 0;");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "if (AL4_system.inc_cnt(ref CNT_");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(( ((C_Generator)THIS.hard_link.Obj).F_o.Count - 1), ((C_Generator)THIS.hard_link.Obj).F_o.get_str(( ((C_Generator)THIS.hard_link.Obj).F_o.Count - 1)) + ((C_Fun)L_Fun.Obj).F_Final_name + L_Id + ", ref CNT1_" + ((C_Fun)L_Fun.Obj).F_Final_name + L_Id + ") == 0 )" + '\r' + '\n' + ((C_Generator)THIS.hard_link.Obj).F_spaces + "{ }");
   
    }

    } catch(System.OutOfMemoryException L_e) {
	AL4.AL4_system.Any_exception(L_e);if (AL4.AL4_system.Recursion_counter > 1) throw ; 
    }
    finally {
	L_Fun.Ref_dec_hard();
    }
}

/// <summary>
/// Generates each statement of X_Block four spaces deeper than the caller, restoring F_spaces
/// afterwards.
/// </summary>
public virtual void M_generate_block(AL4.ArrayObjHard X_Block) {
    AL4.Ref_obj L_Stat = C_Statement.NoneObj_C_Statement.hard_link;

    THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
    try {
    {
	string L_Save_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces;
	try {
	    ((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4);
	    {
	    // The count is read once, so statements added to X_Block during the loop are not visited.
	    int top=X_Block.Count;
	    for(int L_I = 0; L_I < top ; L_I++)
	    {
		AL4.AL4_object.Object_assign_hard(ref L_Stat, X_Block.get_obj(L_I).Obj);
		// Each statement spends one unit of the global activity counter; once it goes below zero,
		// check_long_operation is called.
		if ((AL4.AL4_system.global_activity_counter -= 1) < 0 ) AL4.AL4_system.check_long_operation();
		THIS.Do.M_statement_gen(L_Stat);
	    }
	    }
	} finally { ((C_Generator)THIS.hard_link.Obj.write).F_spaces=L_Save_spaces; }
    }
    } finally {THIS.hard_link.Ref_dec_hard();L_Stat.Ref_dec_hard();}
}



}}
