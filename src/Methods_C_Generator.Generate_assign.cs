/*
 * Turns one assignment node into C# statement text, picking the emitted form from the
 * destination's operation code, its type's kind, and whether it is an array, fixed or weak, and
 * from the source's operation. M_generate_assign does the dispatch. It renders object sources
 * through M_gen_obj_expr, and most object paths end with M_finish_assign_object, which adds init,
 * construct and array-append lines. Generator state is shared along the way: F_is_left_side is
 * switched on while the destination is rendered and restored in finally blocks, F_close_br is read
 * and cleared, F_dummy_var counts invented locals, and F_do_not_release gathers cleared array
 * variables.
 */
using System;
using AL4;

namespace AL4_project
{
public partial class Methods_C_Generator : AL4.Methods_AL4_object
{

/// <summary>
/// Returns the statement text for X_A, or "" when the node is ignored or elided as an inline
/// trap-adder call. On an out-of-memory or too-deep-recursion failure it reports through
/// Any_exception, rethrows when nested and returns "" at the outermost level. Each branch returns
/// what it built, so a later branch runs only when every earlier condition failed.
/// </summary>
public virtual string M_generate_assign(Ref_obj X_A)
{if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) { throw new TooDeepRecursionException(); } AL4_system.Recursion_counter++;
// Result stays empty and serves only the early exits; all generated text accumulates in
// Result_leak.
string Result_leak = ""; string Result = "";

bool V_static = false;
// These start as hard references to NoneObj placeholders and are released in the outer finally, so
// they are only reassigned through Object_assign_hard to keep the counts balanced.
Ref_obj V_dest_type = C_Type.NoneObj_C_Type.hard_link;
Ref_obj V_arr_element = C_Type.NoneObj_C_Type.hard_link;
bool V_fixed = false;
string V_val = "";
Ref_obj V_saved_dest;


//ENSURE Result_leak=""
THIS.hard_link.Count += Ref_obj.HARD_REF;try {
if (((C_Assign)X_A.Obj).F_Ignore) { return Result; }

//BLOCK not Comp.TEST_value and not Comp.Debugging and Fun.Modifiers.bool[INLINE] and Fun is the trap adder
	if (!((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value && !((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Debugging && ((C_Fun)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Fun_.Obj).F_Modifiers.get_bool(18/*INLINE*/) && ((C_Var)((C_Fun)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Fun_.Obj).F_Trap_field.Obj).F_Trap_add_.Obj==((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Fun_.Obj) {
		/*BLOCK*/
		return Result;

	}
	//ENDBLOCK

//BLOCK .org.F_Dest<>NONE and .org.F_Dest.var_arg<>Comp.NONE_c
if ((!AL4_system.Is_none(((C_Assign)X_A.Obj).F_Dest) && ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Var_arg.Obj!=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_NONE_c.Obj)) {
	/*BLOCK org.Dest.Do.Type_expr().Do.Kind set[5,7]. and org.Dest.operation=6*/
	if (AL4_system.ArrayContains(new byte[] { 5, 7}, ((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj).F_Kind) && ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Operation==6/*operation:get*/) {
		//BLOCK is_left_Side true
		bool V_left_side1 = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
		// The receiver is rendered with F_is_left_side on; the finally restores the previous value
		// even on return or exception, and the same pattern repeats in later blocks.
		try {
			((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;

		// For an element destination a.get(i) of kind 5 or 7 this yields "a.set_obj(i,
		// <source>);".
		Result_leak = Result_leak + ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_) + ".set_obj(";
		}
		finally {
			((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = V_left_side1;
		}
		//ENDBLOCK
		Result_leak = Result_leak + THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg2_) + ", " + THIS.Do.M_gen_obj_expr(((C_Assign)X_A.Obj).F_Source, ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr()) + ");";
		//BLOCK org.Source.Operation=new_object and not .org.Dest.Do.Is_weak
		if (((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation==2/*operation:new_object*/ && !((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_weak()) {
			// After set_obj stores a new object (operation 2), an extra line decrements its count
			// through the destination: the hard count unless Is_weak, otherwise the weak count.
			Result_leak = Result_leak + '\r' + '\n' + ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest) + ".Ref_dec_hard();";
		}


		//ENDBLOCK
		//BLOCK org.Source.Operation=new_object and .org.Dest.Do.Is_weak
		if (((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation==2/*operation:new_object*/ && ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_weak()) {
			Result_leak = Result_leak + '\r' + '\n' + ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest) + ".Ref_dec_weak();";
		}


		//ENDBLOCK
		Result_leak += THIS.Do.M_finish_assign_object(X_A);
		return Result_leak;
	}
	//ENDBLOCK

	V_static = !((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_array();
	AL4_object.Object_assign_hard(ref V_dest_type, ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj);
	V_static = V_static && AL4_system.ArrayContains(new byte[] { 5, 7}, ((C_Type)V_dest_type.Obj).F_Kind);
	//BLOCK org.static=true
	if (V_static) {
		// Example: a weak destination x with a new-object source whose function has noincref gives
		// "AL4_object.Object_assign_weak_noincref(ref x, <source>.Obj);".
		Result_leak = Result_leak + ((C_Generator)THIS.hard_link.Obj).F_spaces + "AL4_object.Object_assign_";
		//BLOCK .org.Dest.Do.Is_weak
		if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_weak()) {
			Result_leak += "weak";
		}
		//ELSE-BLOCK
		else {
			Result_leak += "hard";
		}
		//ENDBLOCK
		//BLOCK org.Source.Operation=new_object and Fun.Modifiers.bool[noincref]
		if (((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation==2/*operation:new_object*/ && ((C_Fun)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Fun_.Obj).F_Modifiers.get_bool(1/*noincref*/)) {
			Result_leak += "_noincref";
		}
		//ENDBLOCK
		//BLOCK is_left_Side true
		bool V_left_side2 = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
		try {
			((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;
			Result_leak = Result_leak + "(ref " + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest);
		}
		finally {
			((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = V_left_side2;
		}
		//ENDBLOCK
		Result_leak = Result_leak + ", " + THIS.Do.M_gen_obj_expr(((C_Assign)X_A.Obj).F_Source, V_dest_type);
		Result_leak = Result_leak + ".Obj);" + THIS.Do.M_finish_assign_object(X_A);
		return Result_leak;
	}
	//ENDBLOCK

	//BLOCK .org.Dest.Operation=6 [get] and .org.Dest.Arg1_.Operation=6
	if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Operation==6/*operation:get*/ && ((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Operation==6/*operation:get*/) {
		//BLOCK is_left_Side true
		bool V_left_side3 = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
		try {
			((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;

		// Destination x.get(i).get(j): the inner string is read with get_str, one symbol is
		// replaced, and the result is written back, e.g. "a.set_str(i,
		// AL4_system.Change_single_symbol(a.get_str(i), j, v));".
		Result_leak = Result_leak + ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Arg1_) + ".set_str(" + THIS.Do.M_gen_expr(((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Arg2_) + ", AL4_system.Change_single_symbol(";
		}
		finally {
			((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = V_left_side3;
		}
		//ENDBLOCK
		Result_leak = Result_leak + THIS.Do.M_gen_expr(((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Arg1_) + ".get_str(" + THIS.Do.M_gen_expr(((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Arg2_) + ")";
		Result_leak = Result_leak + ", " + THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg2_);
		Result_leak = Result_leak + ", " + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source) + "));";
		return Result_leak;
	}
	//ENDBLOCK
	//BLOCK .org.Dest.Operation=6 [get] and not .org.Dest.Arg1_.Do.Is_array() and org.Dest_type.Kind=3
	if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Operation==6/*operation:get*/ && !((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).Do.M_Is_array() && ((C_Type)V_dest_type.Obj).F_Kind==3/*length:3*/) {
		//BLOCK is_left_Side true
		bool V_left_side4 = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
		try {
			((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;

		// Kind 3 on a non-array receiver rewrites the whole value, e.g. "s =
		// AL4_system.Change_single_symbol(s, j, v);".
		Result_leak = Result_leak + ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_);
		Result_leak += " = AL4_system.Change_single_symbol(";
		}
		finally {
			((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = V_left_side4;
		}
		//ENDBLOCK
		Result_leak += THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_);
		Result_leak = Result_leak + ", " + THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg2_);
		Result_leak = Result_leak + ", " + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source) + ");";
		return Result_leak;
	}
	//ENDBLOCK

	//BLOCK .org.Dest.Operation=6 [get] and org.Dest_type.kind=3 and .org.Dest.Arg1_.Do.Is_array()
	if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Operation==6/*operation:get*/ && ((C_Type)V_dest_type.Obj).F_Kind==3/*length:3*/ && ((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).Do.M_Is_array()) {
		//BLOCK is_left_Side true
		bool V_left_side5 = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
		try {
			((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;
			// Kind 3 inside an array element is assigned directly through the rendered element
			// expression.
			Result_leak = Result_leak + ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest);
		}
		finally {
			((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = V_left_side5;
		}
		//ENDBLOCK
		//BLOCK Gen.close_br==false
		if (!((C_Generator)THIS.hard_link.Obj).F_close_br) {
			// F_close_br is read after the destination was rendered, so the state that rendering
			// left decides between " = v;" and appending "v);".
			Result_leak = Result_leak + " = " + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source) + ";";
		}
		//ELSE-BLOCK
		else {
			// The flag is cleared here so the next statement does not inherit it.
			Result_leak = Result_leak + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source) + ");";
			((C_Generator)THIS.hard_link.Obj.write).F_close_br = false;
		}
		//ENDBLOCK
		return Result_leak;

	}
	//ENDBLOCK

	AL4_object.Object_assign_hard(ref V_arr_element, ((C_Expr)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj);
	//BLOCK .org.Dest.Operation=7 [owned]
	if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Operation==7/*operation:owned*/) {
		//BLOCK org.Dest_type.Kind set[5,7]. and org.arr_element.Kind=5 and org.arr_element.Do.Has_destructors()
		if (AL4_system.ArrayContains(new byte[] { 5, 7}, ((C_Type)V_dest_type.Obj).F_Kind) && ((C_Type)V_arr_element.Obj).F_Kind==5 && ((C_Type)V_arr_element.Obj).Do.M_Has_destructors()) {
			// Emits a guard line such as "if (!(p).Obj.Is_NONE_object)" so the assignment
			// generated next becomes its body.
			Result_leak = Result_leak + ((C_Generator)THIS.hard_link.Obj).F_spaces;
			Result_leak += "if (!(";
			Result_leak = Result_leak + THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Arg1_) + ")";
			//BLOCK not ending '(Result)' and not ending 'Result'
			if (!C_String_functions.M_Ending(Result_leak, "(Result)") && !C_String_functions.M_Ending(Result_leak, "Result")) {
				// When the rendered text ends in Result or (Result), .Obj is left out, giving "if
				// (!(Result).Is_NONE_object)".
				Result_leak += ".Obj";
			}
			//ENDBLOCK
			Result_leak = Result_leak + ".Is_NONE_object)" + '\r' + '\n';
		}
		//ENDBLOCK
	}
	//ENDBLOCK

	//BLOCK is_left_Side true
	bool V_left_side6 = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
	// F_is_left_side stays on for the rest of the destination handling; the inner blocks switch it
	// off only while source parts are rendered.
	try {
		((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;

	//BLOCK .org.Dest.Do.Is_fixed and .org.Source.Operation=6 [get] and not .org.Source.Arg3_=NONE
	if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_fixed() && ((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation==6/*operation:get*/ && !AL4_system.Is_none(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Arg3_)) {
		// A fixed destination fed by a three-argument get is disposed first and then rebuilt, e.g.
		// "d.Dispose();" then "d = new <type>(a, b, c);", using the "AF" type suffix.
		Result_leak = Result_leak + ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest) + ".Dispose();" + '\r' + '\n';
		Result_leak = Result_leak + ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest) + " = ";
		//BLOCK is_left_Side false
		bool V_left_side7 = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
		try {
			((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = false;
			Result_leak = Result_leak + "new " + C_Generator.M_type_gen(V_dest_type, "AF");
			Result_leak = Result_leak + "(" + THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Arg1_);
			Result_leak = Result_leak + ", " + THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Arg2_);
			Result_leak = Result_leak + ", " + THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Arg3_) + ");";
			return Result_leak;
		}
		finally {
			((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = V_left_side7;
		}
		//ENDBLOCK
	}
	//ENDBLOCK
	//BLOCK .org.Dest.Do.Is_array()
	if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_array()) {
		//BLOCK .org.Source=NONE or org.Source.var_arg.Constant_value='NONE'
		if ((AL4_system.Is_none(((C_Assign)X_A.Obj).F_Source) || "NONE".Equals(((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg.Obj).F_Constant_value))) {
			((C_Generator)THIS.hard_link.Obj.write).F_do_not_release.Add(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Var_arg);
			//BLOCK .org.Dest.Do.Is_fixed
			if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_fixed()) {
				// A NONE source on an array destination empties it in place: Nullify() when fixed,
				// Clear() otherwise. The variable is also recorded in F_do_not_release.
				Result_leak = Result_leak + ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest) + ".Nullify();";
			}
			//ELSE-BLOCK
			else {
				Result_leak = Result_leak + ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest) + ".Clear();";
			}
			//ENDBLOCK
			return Result_leak;
		}
		//ENDBLOCK
	}
	//ENDBLOCK
	//BLOCK .org.Dest.Do.Is_array()
	if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_array()) {
		// Other array assignments cast the source, e.g. "d = (<type>)src;". The type is rendered
		// with "A" plus the suffix M_F_if returns for the fixed flag.
		Result_leak = Result_leak + ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest) + " = (";
		V_fixed = ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_fixed();
		//BLOCK is_left_Side false
		bool V_left_side8 = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
		try {
			((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = false;
			Result_leak += C_Generator.M_type_gen(V_dest_type, "A" + C_Generator.M_F_if(V_fixed));
			Result_leak = Result_leak + ")" + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source) + ";";

			return Result_leak;
		}
		finally {
			((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = V_left_side8;
		}
		//ENDBLOCK
	}
	//ENDBLOCK
	Result_leak = Result_leak + ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest);
	}
	finally {
		((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = V_left_side6;
	}
	//ENDBLOCK

	//BLOCK not is_on(Gen.close_br) and .org.Source<>NONE
	if ((!((C_Generator)THIS.hard_link.Obj).F_close_br && !AL4_system.Is_none(((C_Assign)X_A.Obj).F_Source))) {
		// No " = " is written when F_close_br is set; the source is appended directly and the ")"
		// is added before the ";" further down.
		Result_leak += " = ";

	}
	//ENDBLOCK

}
//ELSE-BLOCK
else {
	// With no usable destination only indentation is written, so the source becomes a bare
	// expression statement or is bound to a dummy below.
	Result_leak += ((C_Generator)THIS.hard_link.Obj).F_spaces;

}
//ENDBLOCK

//BLOCK org.Source<>NONE
if (!AL4_system.Is_none(((C_Assign)X_A.Obj).F_Source)) {
	// The original destination is kept so the finally can put it back after a possible dummy
	// substitution.
	V_saved_dest = C_Expr.NoneObj_C_Expr.hard_link;
	AL4_object.Object_assign_hard(ref V_saved_dest, ((C_Assign)X_A.Obj).F_Dest.Obj);
	try {

	//BLOCK org.Result_leak=''' and org.Source.Operation not set[2,3,4]
	if ("".Equals(C_String_functions.M_Trim(Result_leak)) && !AL4_system.ArrayContains(new byte[] { 2, 3, 4}, ((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation)) {
		((C_Generator)THIS.hard_link.Obj.write).F_dummy_var = ((C_Generator)THIS.hard_link.Obj).F_dummy_var + 1;
		// Example: with F_dummy_var at 2 and nothing but spaces so far, the text becomes "var
		// dummy3 = " and the indentation is dropped. F_Dest is swapped for a new operation-5
		// expression over a variable dummy3 typed as the source, so M_finish_assign_object refers
		// to dummy3.
		Result_leak = "var dummy" + AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_dummy_var) + " = ";
		AL4_object.Object_assign_hard(ref ((C_Assign)X_A.Obj.write).F_Dest, C_Expr.New().Obj);
		((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj.write).F_Operation = 5;
		AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj.write).F_Var_arg, C_Var.New().Obj);
		((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Var_arg.Obj.write).F_Line = 0;
		AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).Do.M_Type_expr().Obj);
		((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
		((C_Var)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).F_Var_arg.Obj).Do.M_Set_final_name("dummy" + AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_dummy_var));
	}
	//ENDBLOCK


	if (((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg.Obj==((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_NONE_c.Obj) {
		// A NONE_c source is rendered as the none value of the destination type.
		Result_leak += C_Generator.M_gen_none_val(V_dest_type);
	}
	//ELSE-BLOCK
	else {
		// The source text passes through M_remove_br before use.
		V_val = C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source));
		//BLOCK org.Dest_type.Kind set[6,4].
		byte[] V_byte_kinds = new byte[2] { 6/*length:6*/, 4/*length:4*/ };
		if (AL4_system.ArrayContains(V_byte_kinds, ((C_Type)V_dest_type.Obj).F_Kind)) {
			// For kinds 6 and 4 the value is wrapped, e.g. "unchecked((byte)(x + 1))". The cast
			// narrows C#'s int result of arithmetic, and unchecked truncates instead of throwing
			// in a checked context.
			V_val = "unchecked((byte)(" + V_val + "))";
		}

		//ENDBLOCK
		Result_leak += V_val;
	}
	//ENDBLOCK
	//BLOCK is_on(Gen.close_br)
	if (((C_Generator)THIS.hard_link.Obj).F_close_br) {
		// This closes the bracket left open when F_close_br was set; the flag is cleared right
		// after.
		Result_leak += ")";
	}
	//ENDBLOCK
	((C_Generator)THIS.hard_link.Obj.write).F_close_br = false;

	// The trailing lines come from M_finish_assign_object, which may refer to a substituted dummy
	// destination.
	Result_leak = Result_leak + ";" + THIS.Do.M_finish_assign_object(X_A);

	return Result_leak;
	}
	finally {
		// Restores F_Dest on every exit, so the node is left as it was found.
		AL4_object.Object_assign_hard(ref ((C_Assign)X_A.Obj.write).F_Dest, V_saved_dest.Obj);
	}
}
//ENDBLOCK
Result_leak += ";";

((C_Generator)THIS.hard_link.Obj.write).F_close_br = false;
// With no source the statement is just the destination or indentation followed by ";".
return Result_leak;
} catch (OutOfMemoryException AL4_exc) {  AL4_system.Any_exception(AL4_exc);  if (AL4_system.Recursion_counter > 1) { throw; } return ""; } catch (TooDeepRecursionException AL4_exc) {  AL4_system.Any_exception(AL4_exc);  if (AL4_system.Recursion_counter > 1) { throw; } return "";} finally { THIS.hard_link.Ref_dec_hard();
// This undoes the entry increment. When the entry check itself throws, the try is never entered
// and nothing is decremented for that call.
AL4_system.Recursion_counter--;
V_dest_type.Ref_dec_hard();
V_arr_element.Ref_dec_hard(); } }

/// <summary>
/// Renders the source of an object assignment. A NONE_c source becomes the none value of X_T; any
/// other source is rendered normally. Either way ".Owned_by(&lt;owner&gt;)" is appended when Owned_
/// is set, e.g. "src.Owned_by(o)".
/// </summary>
public virtual string M_gen_obj_expr(Ref_obj X_E, Ref_obj X_T)
{string Result_leak = "";
//ENSURE Result_leak=""
THIS.hard_link.Count += Ref_obj.HARD_REF;try {
//BLOCK org.E.var_arg=Comp.NONE_c
if (((C_Expr)X_E.Obj).F_Var_arg.Obj==((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_NONE_c.Obj) {
	Result_leak = Result_leak + C_Generator.M_gen_none_val(X_T);
}
//ELSE-BLOCK
else {
	Result_leak = Result_leak + THIS.Do.M_gen_expr(X_E);
}
//ENDBLOCK

//BLOCK not .org.E.Owned_=NONE
if (!AL4_system.Is_none(((C_Expr)X_E.Obj).F_Owned_)) {
	Result_leak = Result_leak + ".Owned_by(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Owned_) + ")";
}
//ENDBLOCK
return Result_leak;
} catch (OutOfMemoryException AL4_exc) {  AL4_system.Any_exception(AL4_exc);  if (AL4_system.Recursion_counter > 1) { throw; } return ""; } finally { THIS.hard_link.Ref_dec_hard(); } }

/// <summary>
/// Produces the lines that follow an object assignment: init and construct lines while the
/// generator has F_new_init, then an append to the source's Array_ if it has one. Each line starts
/// with a CR LF, so an empty result adds nothing.
/// </summary>
public virtual string M_finish_assign_object(Ref_obj X_A)
{string Result_leak = "";

Ref_obj V_dest_type = C_Type.NoneObj_C_Type.hard_link;
string V_new_init = "";

//ENSURE Result_leak=""
THIS.hard_link.Count += Ref_obj.HARD_REF;try {
//BLOCK not Gen.new_init=NONE
if (!AL4_system.Is_none(((C_Generator)THIS.hard_link.Obj).F_new_init)) {
	// The type for the construct call comes from the source expression, not from the destination.
	AL4_object.Object_assign_hard(ref V_dest_type, ((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).Do.M_Type_expr().Obj);
	Result_leak = Result_leak + '\r' + '\n' + THIS.Do.M_gen_init_new_obj(X_A);
	//BLOCK not org.Dest=NONE
	if (!AL4_system.Is_none(((C_Assign)X_A.Obj).F_Dest)) {
		// A construct call is built only when there is a destination. An empty string from
		// M_gen_call_construct is skipped below.
		V_new_init = C_Generator.M_gen_call_construct(V_dest_type, THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest));
	}
	//ENDBLOCK
	//BLOCK org.string<>''
	if (!"".Equals(V_new_init)) {
		Result_leak = Result_leak + '\r' + '\n' + ((C_Generator)THIS.hard_link.Obj).F_spaces + V_new_init;
	}
	//ENDBLOCK
}
//ENDBLOCK

//BLOCK not org.Source.Array_=NONE
if (!AL4_system.Is_none(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Array_)) {
	// A source tied to an array appends the destination to it, e.g. "list.Add(x);".
	Result_leak = Result_leak + '\r' + '\n' + ((C_Generator)THIS.hard_link.Obj).F_spaces;
	Result_leak += THIS.Do.M_gen_expr(((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Array_);
	Result_leak = Result_leak + ".Add(" + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest) + ");";
}
//ENDBLOCK
return Result_leak;
} catch (OutOfMemoryException AL4_exc) {  AL4_system.Any_exception(AL4_exc);  if (AL4_system.Recursion_counter > 1) { throw; } return ""; } finally { THIS.hard_link.Ref_dec_hard();
// Releases the hard reference taken on V_dest_type, which otherwise still holds the NoneObj
// placeholder.
V_dest_type.Ref_dec_hard(); } }
}}
