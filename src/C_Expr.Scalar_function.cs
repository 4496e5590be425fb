/*
 * Resolves built-in function names used in expressions to the compiler's system-function objects,
 * registers localizable string constants on the current class, and builds the expression tree for
 * a star index that selects the last element. M_scalar_function maps a name, uppercased first when
 * the parser is case insensitive, onto one SYSFUN entry; for some names it picks a variant by the
 * argument's type kind. M_make_localizable appends to three per-class lists that must stay aligned
 * by index. The methods that hold object links take them through Object_assign_hard and release
 * the locals in finally blocks.
 */
using System;

namespace AL4_project {
	public partial class C_Expr: AL4.AL4_object {

		/// <summary>
		/// Returns the system-function object for X_Name applied to argument X_V. If no name
		/// matches, or no inner case applies, the result is the none object it started as. Errors
		/// go through the parser's M_Err.
		/// </summary>
		public static AL4.Ref_obj M_scalar_function(AL4.Ref_obj X_V, AL4.Ref_obj X_Parse, string X_Name) {
		AL4.Ref_obj W_Result = C_Fun.NoneObj_C_Fun.hard_link, W_Arg = C_Fun.NoneObj_C_Fun.hard_link;
		string W_Fun_name = "";
		AL4.Ref_obj W_T_1;
		AL4.Ref_obj W_T_2;
		int W_Sw_10;
		string W_Fun_name2;
		int W_Sw_11;
		string W_S_1;
		int W_Sw_12;
		string W_S_2;
		int W_Sw_13;
		int W_Sw_4;
		int W_Sw_14;
		int W_Sw_15;
		try {
			// Under case-insensitive parsing only the uppercase spellings below can match.
			// Otherwise only the exact mixed-case or uppercase spellings listed match, so "len"
			// matches nothing and yields the none object.
			if(((C_Parser)X_Parse.Obj).F_Case_insensitive) W_Fun_name = C_String_functions.M_Upper(X_Name);
			else W_Fun_name = X_Name;
			// The first switch only classifies the name into a group number. The second switch
			// acts on that group, so several spellings share one branch.
			W_Sw_10 = -1;
			W_Fun_name2 = W_Fun_name;
			switch(W_Fun_name2) { default: break; 
				case "Index": 
				case "INDEX": 
					W_Sw_10 = 0;
					break;
				case "Len": 
				case "Length": 
				case "LEN": 
				case "LENGTH": 
					W_Sw_10 = 1;
					break;
				case "Name": 
				case "NAME": 
					W_Sw_10 = 2;
					break;
				case "Find": 
				case "FIND": 
					W_Sw_10 = 3;
					break;
				case "Str": 
				case "S": 
				case "STR": 
				case "STRING": 
					W_Sw_10 = 4;
					break;
				case "Int": 
				case "Integer": 
				case "INT": 
				case "INTEGER": 
					W_Sw_10 = 5;
					break;
				case "ShiftL": 
				case "ShiftLeft": 
				case "Shift_left": 
				case "ShiftR": 
				case "ShiftRight": 
				case "Shift_right": 
				case "RotateL": 
				case "RotateLeft": 
				case "Rotate_left": 
				case "RotateR": 
				case "RotateRight": 
				case "Rotate_right": 
				case "SHIFTL": 
				case "SHIFTLEFT": 
				case "SHIFT_LEFT": 
				case "SHIFTR": 
				case "SHIFTRIGHT": 
				case "SHIFT_RIGHT": 
				case "ROTATEL": 
				case "ROTATELEFT": 
				case "ROTATE_LEFT": 
				case "ROTATER": 
				case "ROTATERIGHT": 
				case "ROTATE_RIGHT": 
					W_Sw_10 = 6;
					break;
				case "Last": 
				case "Next": 
				case "First": 
				case "Prev": 
				case "Previous": 
				case "LAST": 
				case "NEXT": 
				case "FIRST": 
				case "PREV": 
				case "PREVIOUS": 
					W_Sw_10 = 7;
					break;
				case "Clone": 
				case "CLONE": 
					W_Sw_10 = 8;
					break;
				case "Dismiss": 
				case "DISMISS": 
					W_Sw_10 = 9;
					break;
			}
			
			switch(W_Sw_10) { 
				case 0:
					AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Index.Obj);
					// Index is accepted only on a loop variable whose For has an array. The two
					// checks give different messages, and both end with the variable's whole name.
					if(((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Is_loop == false) ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item+117]+": "+((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).Do.M_Whole_name());
					else if(AL4.AL4_system.Is_none(((C_For)((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_For_.Obj).F_Array)) ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item+118]+": "+((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).Do.M_Whole_name());
					break;
				case 1:
					AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Len.Obj);
					break;
				case 2:
					AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Name.Obj);
					break;
				case 3:
					AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Find_str.Obj);
					break;
				case 4:
					// Str picks its conversion by the argument's type kind. Kinds 1 and 6 share
					// the plain Str function. Kinds 3, 4, 5 and 7 are errors naming the kind
					// through Names_E_kind_type.
					W_T_1 = ((C_Expr)X_V.Obj).Do.M_Type_expr();
					W_Sw_4 = ((C_Type)W_T_1.Obj).F_Kind;
					switch(W_Sw_4) { 
						case 0:
							AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_BoolStr.Obj);
							break;
						case 1:
						case 6:
							AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Str.Obj);
							break;
						case 2:
							AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_RealStr.Obj);
							break;
						case 3:
						case 4:
						case 5:
						case 7:
							((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item+119]+" "+C_Type.Names_E_kind_type[(int)((C_Type)W_T_1.Obj).F_Kind]);
							break;
					}
					
					break;
				case 5:
					// Int picks its conversion by type kind. Kinds 3, 2 and 4 each have their own
					// function, and every other listed kind gives the same error.
					W_T_2 = ((C_Expr)X_V.Obj).Do.M_Type_expr();
					W_Sw_11 = ((C_Type)W_T_2.Obj).F_Kind;
					switch(W_Sw_11) { 
						case 3:
							AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_StrInt.Obj);
							break;
						case 2:
							AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_RealInt.Obj);
							break;
						case 4:
							AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_EnumInt.Obj);
							break;
						case 0:
						case 1:
						case 5:
						case 6:
						case 7:
							((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item+120]);
							break;
					}
					
					break;
				case 6:
					// The name is uppercased again here whatever the case setting, so "ShiftLeft"
					// and "SHIFT_LEFT" both reach group 0 (Shl).
					W_Sw_12 = -1;
					W_S_1 = C_String_functions.M_Upper(X_Name);
					switch(W_S_1) { default: break; 
						case "SHIFTL": 
						case "SHIFTLEFT": 
						case "SHIFT_LEFT": 
							W_Sw_12 = 0;
							break;
						case "SHIFTR": 
						case "SHIFTRIGHT": 
						case "SHIFT_RIGHT": 
							W_Sw_12 = 1;
							break;
						case "ROTATEL": 
						case "ROTATELEFT": 
						case "ROTATE_LEFT": 
							W_Sw_12 = 2;
							break;
						case "ROTATER": 
						case "ROTATERIGHT": 
						case "ROTATE_RIGHT": 
							W_Sw_12 = 3;
							break;
					}
					
					// The default branch reports the name as given, not uppercased.
					switch(W_Sw_12) { 
						case 0:
							AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Shl.Obj);
							break;
						case 1:
							AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Shr.Obj);
							break;
						case 2:
							AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Rol.Obj);
							break;
						case 3:
							AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Ror.Obj);
							break;
						default: 
							((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item+121]+": "+X_Name);
							break;
					}
					
					break;
				case 7:
					// As with shifts, the name is uppercased regardless of the parser flag. "Prev"
					// and "Previous" both select F_SYSFUN_Previous.
					W_Sw_13 = -1;
					W_S_2 = C_String_functions.M_Upper(X_Name);
					switch(W_S_2) { default: break; 
						case "NEXT": 
							W_Sw_13 = 0;
							break;
						case "PREV": 
						case "PREVIOUS": 
							W_Sw_13 = 1;
							break;
						case "FIRST": 
							W_Sw_13 = 2;
							break;
						case "LAST": 
							W_Sw_13 = 3;
							break;
					}
					
					switch(W_Sw_13) { 
						case 0:
							AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Next.Obj);
							break;
						case 1:
							AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Previous.Obj);
							break;
						case 2:
							AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_First.Obj);
							break;
						case 3:
							AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Last.Obj);
							break;
					}
					
					break;
				case 8:
					// Clone and Dismiss resolve only for type kind 7. For any other kind they
					// report no error and return the none object.
					W_Sw_14 = ((C_Type)((C_Expr)X_V.Obj).Do.M_Type_expr().Obj).F_Kind;
					switch(W_Sw_14) { 
						case 7:
							AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Clone.Obj);
							break;
					}
					
					break;
				case 9:
					W_Sw_15 = ((C_Type)((C_Expr)X_V.Obj).Do.M_Type_expr().Obj).F_Kind;
					switch(W_Sw_15) { 
						case 7:
							AL4.AL4_object.Object_assign_hard(ref W_Result, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Dismiss.Obj);
							break;
					}
					
					break;
			}
			
			// The finally block releases W_Result's link, so the result is first copied into
			// W_Arg, and W_Arg keeps its own link for the caller.
			AL4.AL4_object.Object_assign_hard(ref W_Arg, W_Result.Obj);
			return W_Arg;
		} 		finally { W_Result.Ref_dec_hard();}
	}
	/// <summary>
	/// Reports an error made from a fixed localized message, a period and the caller's text.
	/// </summary>
	public static void M_not_applicable(AL4.Ref_obj X_Parse, string X_Text) {
		((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item+122]+". "+X_Text);
	}
	/// <summary>
	/// Registers constant X_V under X_Name as a localizable string of the class being compiled.
	/// Checks that the class imports the localization source and that the value fits.
	/// </summary>
	public static void M_make_localizable(AL4.Ref_obj X_V, string X_Name, AL4.Ref_obj X_Parse) {
		AL4.Ref_obj W_Curr_class = C_Type.NoneObj_C_Type.hard_link, W_Curr_import = C_Type.NoneObj_C_Type.hard_link;
		bool W_Imported = false;
		AL4.Ref_obj W_Expr_T = C_Type.NoneObj_C_Type.hard_link;
		bool W_Type_OK;
		int W_Ind;
		try {
			// Nothing is registered while compiling in LIKE mode.
			if(((C_Compiler)M_comp(X_Parse).Obj).F_Compiling_LIKE == true) return;
			AL4.AL4_object.Object_assign_hard(ref W_Curr_class, ((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj);
			// Scans the class's imports for one whose first name is "{Localize_str}". The loop
			// stops at the first match.
			for(W_Ind=0, W_Ind=W_Ind; W_Ind<((C_Type)W_Curr_class.Obj).F_Import_.Count; W_Ind=W_Ind+1) { 
				AL4.AL4_object.Object_assign_hard(ref W_Curr_import, ((C_Type)W_Curr_class.Obj).F_Import_.get_obj(W_Ind).Obj);
				// Each iteration lowers the global activity counter. Once it drops below zero,
				// check_long_operation runs.
				if((AL4.AL4_system.global_activity_counter=AL4.AL4_system.global_activity_counter-1)<0) AL4.AL4_system.check_long_operation();
				if(((C_Type)W_Curr_import.Obj).F_Names.get_str(0)== "{Localize_str}") { 
					W_Imported = true;
					// The Contains test keeps F_Used_imports_ free of duplicates when several
					// strings are localized in one class.
					if(((C_Type)W_Curr_class.Obj).F_Used_imports_.Contains(W_Curr_import)) break;
					((C_Type)W_Curr_class.Obj.write).F_Used_imports_.Add(W_Curr_import);
					break;
				}
				
			}
			
			if(W_Imported == false) ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item+123]);
			AL4.AL4_object.Object_assign_hard(ref W_Expr_T, ((C_Expr)X_V.Obj).Do.M_Type_expr().Obj);
			// The value must be type kind 3, a constant expression and not an array. All three
			// checks lead to one error that names the actual kind.
			W_Type_OK = (((C_Type)W_Expr_T.Obj).F_Kind == 3);
			W_Type_OK = W_Type_OK && ((C_Expr)X_V.Obj).Do.M_Is_constant_expr();
			W_Type_OK = W_Type_OK && !((C_Expr)X_V.Obj).Do.M_Is_array();
			if(W_Type_OK == false) ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item+124]+" "+C_Type.Names_E_kind_type[(int)((C_Type)W_Expr_T.Obj).F_Kind]);
			// For a duplicate name, the error gives the line of the first definition: the stored
			// line plus one, so a stored 41 is shown as 42.
			if(((C_Type)W_Curr_class.Obj).F_Localize_n.Contains(X_Name)) ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item+125]+": "+X_Name+" (earlier defined in line "+AL4.AL4_system.Str(((C_Type)W_Curr_class.Obj).F_Localize_line.get_int(((C_Type)W_Curr_class.Obj).F_Localize_n.IndexOf(X_Name))+1)+")");
			// Text containing a CR or LF is rejected.
			if(((C_Expr)X_V.Obj).Do.M_has_CR_LF(X_Parse) == true) ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item+126]);
			((C_Type)W_Curr_class.Obj.write).F_Localize_n.Add(X_Name);
			((C_Type)W_Curr_class.Obj.write).F_Localize_s.Add(X_V);
			((C_Type)W_Curr_class.Obj.write).F_Localize_line.Add(((C_Parser)X_Parse.Obj).F_Line);
			((C_Expr)X_V.Obj.write).F_Localize_n = X_Name;
			((C_Expr)X_V.Obj.write).F_Localize_i = ((C_Type)W_Curr_class.Obj).F_Localize_n.Count-1;
		} 		catch(System.OutOfMemoryException W_Exception) { 
			// On out of memory the exception is passed to Any_exception. It is rethrown only when
			// Recursion_counter exceeds 1; otherwise the method returns quietly.
			AL4.AL4_system.Any_exception(W_Exception);
			if(AL4.AL4_system.Recursion_counter > 1) throw ; 
			return ;
		} 		finally { W_Curr_class.Ref_dec_hard();W_Curr_import.Ref_dec_hard();W_Expr_T.Ref_dec_hard();}
	}
	/// <summary>
	/// Parses a "*" index and returns an int-typed expression node built from the current array's
	/// count and the value in F_N1_c. The caller receives W_Result's link, which the finally block
	/// does not release.
	/// </summary>
	public static AL4.Ref_obj M_obtain_index_last(AL4.Ref_obj X_Parse) {
		AL4.Ref_obj W_Result = C_Expr.NoneObj_C_Expr.hard_link;
		int W_Pos;
		AL4.Ref_obj W_Array_item = C_Expr.NoneObj_C_Expr.hard_link;
		AL4.Ref_obj W_Call_SYSFUN_Count = C_Expr.NoneObj_C_Expr.hard_link;
		try {
			// The position is taken before "*" is consumed, so the node points at the star itself.
			W_Pos = ((C_Parser)X_Parse.Obj).F_Pos;
			((C_Parser)X_Parse.Obj).Do.M_Wait("*");
			AL4.AL4_object.Object_assign_hard(ref W_Array_item, ((C_Compiler)M_comp(X_Parse).Obj).F_Current_array.Obj);
			// A "*" index needs an enclosing array expression, and one whose operation is 2 is
			// rejected.
			if(AL4.AL4_system.Is_none(W_Array_item) == true) ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item+128]);
			if(((C_Expr)W_Array_item.Obj).F_Operation == 2) ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item+129]);
			// The call node is owned by the current function, so F_Arg1_ below needs only a weak
			// link, and the local link is released in finally.
			AL4.AL4_object.Object_assign_hard(ref W_Call_SYSFUN_Count, New().Owned_by(((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun).Obj);
			((C_Expr)W_Call_SYSFUN_Count.Obj.write).F_Operation = 4;
			AL4.AL4_object.Object_assign_weak(ref ((C_Expr)W_Call_SYSFUN_Count.Obj.write).F_Fun_, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Count.Obj);
			((C_Expr)W_Call_SYSFUN_Count.Obj.write).F_Items_.Add(W_Array_item);
			// If the indexed item is not an array, Len replaces Count as the called function. The
			// argument list stays the same.
			if(((C_Expr)W_Array_item.Obj).Do.M_Is_array() == false) AL4.AL4_object.Object_assign_weak(ref ((C_Expr)W_Call_SYSFUN_Count.Obj.write).F_Fun_, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Len.Obj);
			AL4.AL4_object.Object_assign_hard(ref W_Result, New().Obj);
			((C_Expr)W_Result.Obj.write).F_Operation = 1;
			((C_Expr)W_Result.Obj.write).F_Sign = 1;
			AL4.AL4_object.Object_assign_weak(ref ((C_Expr)W_Result.Obj.write).F_Arg1_, W_Call_SYSFUN_Count.Obj);
			((C_Expr)W_Result.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
			((C_Expr)W_Result.Obj.write).F_At_pos = W_Pos;
			// F_Is_star_operation marks this node as produced from "*", not written out by the
			// user.
			AL4.AL4_object.Object_assign_weak(ref ((C_Expr)W_Result.Obj.write).F_Type_obj_, ((C_Compiler)M_comp(X_Parse).Obj).F_TYPE_INT.Obj);
			((C_Expr)W_Result.Obj.write).F_Is_star_operation = true;
			// The second operand is a new node owned by the result. It holds a hard link to the
			// compiler's F_N1_c variable.
			AL4.AL4_object.Object_assign_weak(ref ((C_Expr)W_Result.Obj.write).F_Arg2_, New().Owned_by(W_Result).Obj);
			((C_Expr)((C_Expr)W_Result.Obj).F_Arg2_.Obj.write).F_Operation = 11;
			AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Expr)W_Result.Obj).F_Arg2_.Obj.write).F_Var_arg, ((C_Compiler)M_comp(X_Parse).Obj).F_N1_c.Obj);
			return W_Result;
		} 		catch(System.OutOfMemoryException W_Exception) { 
			// Same out-of-memory handling as above, returning the none expression when not
			// rethrown.
			AL4.AL4_system.Any_exception(W_Exception);
			if(AL4.AL4_system.Recursion_counter > 1) throw ; 
			return C_Expr.NoneObj_C_Expr.hard_link;
		} 		finally { W_Array_item.Ref_dec_hard();W_Call_SYSFUN_Count.Ref_dec_hard();}
	}
} }
