/*
 * Generates C# source text for expressions of the compiled language: built-in system function
 * calls, variable references, index and slice expressions, field accesses and constants. Each
 * method reads a C_Expr through a Ref_obj, generates subexpressions by recursing through
 * THIS.Do.M_gen_expr, and returns a string fragment. The methods share generator state.
 * F_is_left_side switches index and field output between read and write forms, and it is forced to
 * false while operands are generated, then restored. F_close_br, F_temp_rec and the output line
 * list F_o are also shared. Hard references taken on entry are released in finally blocks. An
 * OutOfMemoryException is reported and yields an empty string unless Recursion_counter is above
 * one, in which case it is rethrown.
 */
namespace AL4_project {
	using System;
	using AL4;
	public partial class Methods_C_Generator : Methods_AL4_object {
/// <summary>
/// Chooses a C# fragment by the function's F_System_fun code and builds it from the call's argument
/// list F_Items_. The index read by get_obj sets how many arguments each code needs. Most codes
/// append a member call or wrap the first argument in an AL4 helper call.
/// </summary>
public virtual string M_gen_system_fun(Ref_obj X_E) {
	string Result = "";
	// Starts as the none object so that the finally block can release it even when case 1 never
	// assigns a loop.
	Ref_obj X_for = C_For.NoneObj_C_For.hard_link;
	// Takes an extra hard reference to the generator for the duration of the call; the finally
	// block gives it back with Ref_dec_hard.
	THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
	
	try {
	switch (((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_System_fun) {
	case 2 : 
		Result = THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0)) + ".Length"; break;
	case 4 : 
		// Code 4 indexes a names table on the base type. If the argument's type is T with base B,
		// the output is B.Names_T[expr], with the argument text passed through M_remove_br.
		Result = ((C_Type)((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Items_.get_obj(0).Obj).Do.M_Type_expr().Obj).F_Base_.Obj).F_Final_name;
		Result = Result + ".Names_" + ((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Items_.get_obj(0).Obj).Do.M_Type_expr().Obj).F_Final_name;
		Result = Result + "[" + C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0))) + "]"; break;
	case 10 : 
		Result = THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0)) + ".Clear()"; break;
	case 3 : 
		Result = THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0)) + ".Count"; break;
	case 6 : 
		Result = THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
		Result = Result + ".Insert(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1));
		Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(2)) + ")"; break;
	case 8 : 
		Result = THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
		Result = Result + ".Allocate(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1)) + ")"; break;
	case 7 : 
		// With more than two arguments, Delete_range receives a start and a second bound.
		// Otherwise Delete receives one position. Both forms are prefixed with the generator's
		// F_spaces.
		if (((C_Expr)X_E.Obj).F_Items_.Count > 2) {
			Result = ((C_Generator)THIS.hard_link.Obj).F_spaces;
			Result = Result + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
			Result = Result + ".Delete_range(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1));
			Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(2)) + ")";
		}
		else {
			Result = ((C_Generator)THIS.hard_link.Obj).F_spaces;
			Result = Result + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
			Result = Result + ".Delete(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1)) + ")";
		}
		break;
	case 9 : 
		Result = THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
		Result = Result + ".Remove(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1)) + ")"; break;
	case 11 : 
		Result = THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
		Result = Result + ".IndexOf(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1)) + ")"; break;
	case 1 : 
		// Scans F_nesting_for from index 0 upward and returns the F_Index_var of the first loop
		// whose F_Var is the argument's variable. If no loop matches, M_Error is raised and the
		// empty Result is returned.
		for (int X_el = ((C_Generator)THIS.hard_link.Obj).F_nesting_for.Count,X_i = 0; X_i < X_el; X_i++) {
			AL4_object.Object_assign_hard(ref X_for,((C_Generator)THIS.hard_link.Obj).F_nesting_for.get_obj(X_i).Obj);
			// Each iteration decrements the global activity counter, and check_long_operation runs
			// once the counter drops below zero.
			if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
			if (((C_Expr)((C_Expr)X_E.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj == ((C_For)X_for.Obj).F_Var.Obj) {
				Result = ((C_For)X_for.Obj).F_Index_var;
				return Result;
			}
		}
		((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[33 + C_Generator.First_localize_item]); break;
	case 12 : 
		Result = THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
		Result = Result + ".Swap(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1));
		Result = Result + "," + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(2)) + ")"; break;
	case 20 : 
		Result = "(byte)0"; break;
	case 23 : 
		// Emits the last item index of the argument's type as a byte constant. For a type with 4
		// items this is (byte)3.
		Result = "(byte)" + AL4_system.Str(((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Items_.get_obj(0).Obj).Do.M_Type_expr().Obj).F_Items.Count - 1); break;
	case 22 : 
		// Steps down with a floor of zero, so an argument text of x gives (byte)Math.Max(0, x-1).
		Result = "(byte)Math.Max(0, " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0)) + "-1)"; break;
	case 21 : 
		// Steps up, capped at the last item index. For a 4-item type and argument x, the output is
		// (byte)Math.Min(3, x+1).
		Result = "(byte)Math.Min(";
		Result = Result + AL4_system.Str(((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Items_.get_obj(0).Obj).Do.M_Type_expr().Obj).F_Items.Count - 1);
		Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0)) + "+1)"; break;
	case 5 : 
		Result = THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0)) + ".IndexOf(";
		Result = Result + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1)) + ")"; break;
	case 13 : 
	case 14 : 
	case 15 : 
		Result = THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0)) + ".ToString()"; break;
	case 16 : 
		Result = "AL4.Int(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0)) + ")"; break;
	case 17 : 
		Result = "(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0)) + ").Trunc()"; break;
	case 18 : 
		Result = THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0)); break;
	case 19 : 
		Result = "AL4.hex16(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
		Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1)) + ")"; break;
	case 24 : 
		Result = "(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
		Result = Result + " << " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1)) + ")"; break;
	case 25 : 
		Result = "AL4.ShiftRight(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
		Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1)) + ")"; break;
	case 26 : 
		Result = "AL4.RotateLeft(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
		Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1));
		Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(2)) + ")"; break;
	case 27 : 
		Result = "AL4.RotateRight(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
		Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1));
		Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(2)) + ")"; break;
	case 28 : 
		Result = "AL4.CompareSubstrings(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
		Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1));
		Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(2));
		Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(3));
		Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(4));
		Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(5)) + ")"; break;
	case 29 : 
		Result = "AL4.CompareSubstr1(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
		Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(1));
		Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(2));
		Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(3)) + ")"; break;
	case 30 : 
		Result = "((Structure_any)" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0));
		Result = Result + ".Obj).Clone()"; break;
	case 31 : 
		// When the argument is an operation 6 expression, its two operands go to
		// Dismiss_array_item. Any other argument is passed by ref to Dismiss_structure.
		if (((C_Expr)((C_Expr)X_E.Obj).F_Items_.get_obj(0).Obj).F_Operation == 6) {
			Result = "Structure_any.Dismiss_array_item(";
			Result = Result + THIS.Do.M_gen_expr(((C_Expr)((C_Expr)X_E.Obj).F_Items_.get_obj(0).Obj).F_Arg1_);
			Result = Result + " ," + THIS.Do.M_gen_expr(((C_Expr)((C_Expr)X_E.Obj).F_Items_.get_obj(0).Obj).F_Arg2_) + ")";
		}
		else {
			Result = "Structure_any.Dismiss_structure(";
			Result = Result + "ref " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Items_.get_obj(0)) + ")";
		}
		break;
	// Code 0 reports an error naming the function's first name, and Result stays empty. Codes not
	// listed also fall through with an empty Result.
	case 0 : 
		((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[34 + C_Generator.First_localize_item] + ": " + ((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Names.get_str(0)); break;
	}
	// Case 1 returns early from inside its loop; every other case reaches this return.
	return Result;
} catch (OutOfMemoryException e) { AL4_system.Any_exception(e);
// Rethrowing only when Recursion_counter is above one lets nested calls pass the failure outward,
// while the outermost call returns an empty string.
if(AL4_system.Recursion_counter>1) throw;
return "";
} finally {
	THIS.hard_link.Ref_dec_hard();
	X_for.Ref_dec_hard();
}}
/// <summary>
/// Returns the C# name used for a variable reference, following one level of replacement and adding
/// a class or THIS prefix where needed.
/// </summary>
public virtual string M_gen_variable(Ref_obj X_E) {
	string Result = "";
	Ref_obj X_V = C_Var.NoneObj_C_Var.hard_link;
	
	try {
	AL4_object.Object_assign_hard(ref X_V,((C_Expr)X_E.Obj).F_Var_arg.Obj);
	// Only a single F_Replace_to_ step is followed, so the target of a replacement is used as it
	// stands.
	if (((C_Var)X_V.Obj).F_Replaced){
		AL4_object.Object_assign_hard(ref X_V,((C_Var)X_V.Obj).F_Replace_to_.Obj);
	}

// A variable whose first name is DATA is qualified with the final name of the compiler's current
// class, for example Cls.name.
if ("DATA".Equals(((C_Var)X_V.Obj).F_Names.get_str(0))) {
		Result = Result + ((C_Type)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).F_Final_name + ".";
	}
	else {
		// Variables owned by a type of kind 5 or 7 are reached through THIS.
		byte[] X_arr2 = new byte[2]; X_arr2[0]=5; X_arr2[1]=7; if (AL4_system.ArrayContains(X_arr2 ,((C_Type)((C_Var)X_V.Obj).F_In_type_.Obj).F_Kind)) Result += "THIS.";
	}
	// Whenever a prefix was added, Result is already non-empty and is returned. The fallback to
	// the last entry in F_Names applies only when there is no prefix and M_Final_name returns
	// empty.
	Result += ((C_Var)X_V.Obj).Do.M_Final_name(); if (!"".Equals(Result)) return Result;
	Result = ((C_Var)X_V.Obj).F_Names.get_str(((C_Var)X_V.Obj).F_Names.Count - 1);
	return Result;
} catch (OutOfMemoryException e) { AL4_system.Any_exception(e);
if(AL4_system.Recursion_counter>1) throw;
return "";
} finally {
	X_V.Ref_dec_hard();
}}
/// <summary>
/// Generates indexing. Array operands become whole-array passes, slices, constant-table reads, or
/// get_/set_ accessor calls. Non-array operands become Substring or Single_symbol calls.
/// </summary>
public virtual string M_gen_index(Ref_obj X_E) {
	string Result = "";
	string X_s1 = "";
	string X_index_type = "";
	string X_s = "";
	THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
	
	try {
	// The array branch below always returns, so the string forms after it are reached only for
	// non-array operands.
	if (((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Is_array()) 	{
		// A fixed array sliced from an integer variable whose F_Int_c is zero up to a star end is
		// emitted as the array expression itself, with no copy.
		if (((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Is_fixed() 
		&& !AL4_system.Is_none(((C_Expr)X_E.Obj).F_Arg3_) 
		&& ((C_Expr)((C_Expr)X_E.Obj).F_Arg2_.Obj).F_Operation == 11 
		&& ((C_Type)((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Arg2_.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 1 
		&& ((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Arg2_.Obj).F_Var_arg.Obj).F_Int_c == 0 
		&& ((C_Expr)((C_Expr)X_E.Obj).F_Arg3_.Obj).F_Is_star_operation) 		{
			Result += THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_); return Result;
		}
		// Any other three-operand index is a slice. List temps are provided first because the
		// generated new_ call takes List_temps as its first argument.
		if (!AL4_system.Is_none(((C_Expr)X_E.Obj).F_Arg3_)) 		{
			if (((C_Expr)((C_Expr)X_E.Obj).F_Arg3_.Obj).F_Is_star_operation 
			&& ((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Is_fixed() 
			&& ((C_Expr)((C_Expr)X_E.Obj).F_Arg2_.Obj).F_Operation == 11 
			&& ((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Arg2_.Obj).F_Var_arg.Obj).F_Int_c == 0) 			{
				Result = THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_); return Result;
			}
			THIS.Do.M_provide_list_temps();

			// The slice expression has the form AF.new_AFR(List_temps, (cast)arr, from, to). The
			// cast type uses the AFR form for fixed arrays and the AR form for all others.
			X_s1 = C_Generator.M_type_gen(((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr(), "AF"); Result = X_s1 + ".new_";
			Result += C_Generator.M_type_gen(((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr(), "AFR");
			Result += "(List_temps, ";
			if (((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Is_fixed()) 			{
				Result = Result + "(" + C_Generator.M_type_gen(((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr(), "AFR") + ")";
			}
			else 			{
				Result = Result + "(" + C_Generator.M_type_gen(((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr(), "AR") + ")";
			}
			Result = Result + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_) + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_);
			Result = Result + ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg3_) + ")"; return Result;
		}
		// A constant array is read through AL4_system.Array_item_<type>, which takes the owning
		// type's static field, its F_Size_value and the index.
		if (((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Is_const) 		{
				X_index_type = C_Generator.M_type_gen(((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Type_, "");
				return Result + "AL4_system.Array_item_" + X_index_type + "(" + ((C_Type)((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_In_type_.Obj).F_Final_name + "."
				+ ((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).Do.M_Final_name() + ", " 
				+ AL4_system.Str(((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Size_value) 
				+ ", " + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_) + ")";
		}
		// On the left side the accessor is set_, otherwise get_; the suffix after it is picked by
		// the array type's kind.
		Result += THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_);
		if (((C_Generator)THIS.hard_link.Obj).F_is_left_side) 		{
			X_s = ".set_";
		}
		else 		{
			X_s = ".get_";
		}
		// Kinds 5 and 7 use the obj accessor, and kinds 4 and 6 both use the byte accessor.
		switch (((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind) {
		case 5 : 
		case 7 : 
			Result = Result + X_s + "obj(" ; break;
		case 4 : 
		case 6 : 
			Result = Result + X_s + "byte(" ; break;
		case 0 : 
			Result = Result + X_s + "bool(" ; break;
		case 1 : 
			Result = Result + X_s + "int(" ; break;
		case 2 : 
			Result = Result + X_s + "real(" ; break;
		case 3 : 
			Result = Result + X_s + "str(" ; break;
		}
		// The index itself is always generated as a read. The saved flag is restored in finally,
		// even if generation throws.
		bool X_save_is_left_side = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;try{((C_Generator)THIS.hard_link.Obj.write).F_is_left_side  = false;
		
		Result += THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_);
		}finally{((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = X_save_is_left_side;}
		// On the left side the call is left open after the index, as in a.set_int(i, , and
		// F_close_br is set to record the open bracket. On the right side the call is closed at
		// once.
		if (((C_Generator)THIS.hard_link.Obj).F_is_left_side) 		{
			Result += ", "; ((C_Generator)THIS.hard_link.Obj.write).F_close_br = true;
		}
		else 		{
			Result += ")";
		}
		return Result;
	}

	// For non-array operands, three operands give a substring call. Every operand passes through
	// M_remove_br.
	if (!AL4_system.Is_none(((C_Expr)X_E.Obj).F_Arg3_)) 	{
		Result = "AL4_system.Substring(" + C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_));
		Result = Result + ", " + C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_));
		Result = Result + ", " + C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg3_)) + ")"; return Result;
	}
	// With no third operand, one character is selected by Single_symbol(s, i).
	Result = "AL4_system.Single_symbol(" + C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_));
	Result = Result + ", " + C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg2_)) + ")";
	return Result;
} catch (OutOfMemoryException e) { AL4_system.Any_exception(e);
if(AL4_system.Recursion_counter>1) throw;
return "";
} finally {
	THIS.hard_link.Ref_dec_hard();
}}
/// <summary>
/// Generates a field access. The form depends on whether the field is named DATA, on the kind of
/// the owner expression's type, and on whether the owner is an operation 6 expression.
/// </summary>
public virtual string M_gen_field(Ref_obj X_E) {
	string Result = "";
	string X_Ending = "";
	string X_tmp = "";
	Ref_obj X_type = C_Type.NoneObj_C_Type.hard_link;
	THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
	
	try {
	// A field named DATA is accessed statically, as TypeName.FieldName, without generating the
	// owner expression.
	if ("DATA".Equals(((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Names.get_str(0))) 	{
		Result = ((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Final_name + "." + ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).Do.M_Final_name(); return Result;
	}
	// For kind 5 the owner is cast to its type, so a right-side p.x with type T gives
	// ((T)p.Obj).x.
	if (((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind == 5) 	{
		bool X_save_is_left_side = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;try{((C_Generator)THIS.hard_link.Obj.write).F_is_left_side  = false;
		
		Result = "((" + ((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Final_name + ")" 
		+ THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_);
		}finally{((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = X_save_is_left_side;}
		// If the owner text ends with the open ", " of a left-side set_ call, that ending is cut
		// off and appended again after the field name, so that the call stays open.
		if (C_String_functions.M_Ending(Result,", ")) 		{
			X_Ending = ", "; Result = AL4_system.Substring(Result , 0 , Result.Length - 1 - 2);
		}
		// .Obj is skipped when the text ends with )Result. The .write suffix is added only on the
		// left side.
		if (!C_String_functions.M_Ending(Result,")Result")) Result += ".Obj";
		if (((C_Generator)THIS.hard_link.Obj).F_is_left_side) Result += ".write";
		Result = Result + ")." + ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).Do.M_Final_name() + X_Ending; return Result;
	}
	// Kind 7 follows the same steps as kind 5, but the cast names the type through its enclosing
	// class, as Outer.T.
	if (((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind == 7) 	{
		bool X_save_is_left_side = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;try{((C_Generator)THIS.hard_link.Obj.write).F_is_left_side  = false;
		
		Result = "((" + ((C_Type)((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_In_class_.Obj).F_Final_name + "." 
		+ ((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Final_name + ")" 
		+ THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_);
		}finally{((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = X_save_is_left_side;}
		if (C_String_functions.M_Ending(Result,", ")) 		{
			X_Ending = ", "; Result = AL4_system.Substring(Result , 0 , Result.Length - 1 - 2);
		}
		if (!C_String_functions.M_Ending(Result,")Result")) Result += ".Obj";
		if (((C_Generator)THIS.hard_link.Obj).F_is_left_side) Result += ".write";
		Result = Result + ")." + ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).Do.M_Final_name() + X_Ending; return Result;
	}
	// An operation 6 owner is first stored in a temporary declared on a new F_o line, so the field
	// is then read from that temporary.
	if (((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).F_Operation == 6) 	{
		// F_temp_rec gives each temporary a distinct name. With a value of 3 the name is tmp3, and
		// the counter becomes 4.
		X_tmp = "tmp" + AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_temp_rec); ((C_Generator)THIS.hard_link.Obj.write).F_temp_rec = ((C_Generator)THIS.hard_link.Obj).F_temp_rec + 1;
		AL4_object.Object_assign_hard(ref X_type,((C_Expr)((C_Expr)X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj);
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + ((C_Type)((C_Type)X_type.Obj).F_Base_.Obj).F_Final_name);
		((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1,
		((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + 
		"." + ((C_Type)X_type.Obj).F_Final_name + " " + X_tmp + " = ");
		bool X_save_is_left_side = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;try{((C_Generator)THIS.hard_link.Obj.write).F_is_left_side  = false;
		((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1,
		((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + 
		THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_) + ";");
		}finally{((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = X_save_is_left_side;}
		// The emitted line has the form <spaces>Base.T tmp3 = <owner>; and the access returned is
		// tmp3.field.
		Result = X_tmp + "." + ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).Do.M_Final_name(); return Result;
	}
	// For all other owners the generated owner text is followed by a dot and the field's final
	// name.
	Result = THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_) + "." + ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).Do.M_Final_name();
	return Result;
} catch (OutOfMemoryException e) { AL4_system.Any_exception(e);
if(AL4_system.Recursion_counter>1) throw;
return "";
} finally {
	THIS.hard_link.Ref_dec_hard();
	X_type.Ref_dec_hard();
}}
/// <summary>
/// Delegates to M_gen_const_value for the expression's F_Var_arg and returns its text unchanged.
/// </summary>
public virtual string M_gen_const(Ref_obj X_E) {
	string Result = "";
	
	Result = THIS.Do.M_gen_const_value(((C_Expr)X_E.Obj).F_Var_arg);

	return Result;
}
	}
}
