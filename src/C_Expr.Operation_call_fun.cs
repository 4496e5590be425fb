/*
 * Compiles one call of the function X_F on the receiver expression X_Obj into a new call
 * expression, reading the actual parameters from the parser X_Parse. Before parsing, it issues
 * diagnostics, trims the caller's waiting list and records array passing on the caller. It then
 * reads each missing parameter, checks it and sometimes rewrites it. For callees with modifier 13,
 * it appends a hidden by-reference cache field. The compiler's current function and class are read
 * throughout. Parser position, the caller's Left_side flag, Recognizing_param and Enumeration_wait
 * are changed only temporarily and restored in finally blocks.
 */
namespace AL4_project
{
	public partial class C_Expr : AL4.AL4_object
	{
		/// <summary>
		/// Returns the new call expression, or the none expression when an OutOfMemoryException is
		/// absorbed. The caller keeps the reference that this method holds on the returned object.
		/// </summary>
		public static AL4.Ref_obj  M_Operation_call_fun(AL4.Ref_obj X_F, AL4.Ref_obj X_Obj, AL4.Ref_obj X_Parse)
		{
			// Every reference local starts as a none link, so the finally block can call
			// Ref_dec_hard on each one wherever execution stopped. v_expr is left out of that
			// block because it is the result.
			var v_expr = NoneObj_C_Expr.hard_link;
			var v_fun = C_Fun.NoneObj_C_Fun.hard_link;
			var v_owner = C_Type.NoneObj_C_Type.hard_link;
			var v_obs = "";
			var v_f_i_2 = 0;
			var v_f = 0;
			var v_this_param = NoneObj_C_Expr.hard_link;
			var v_start = "";
			var v_end = "";
			var v_afposs = new AL4.DynAInt();
			var v_old = false;
			var v_fnumb = 0;
			var v_locpar = C_Var.NoneObj_C_Var.hard_link;
			var v_start_pos = 0;
			var v_wait_eq = false;
			var v_name = "";
			var v_epos = 0;
			var v_param = NoneObj_C_Expr.hard_link;
			var v_exk = (byte)0;
			var v_fixed = false;
			var v_cond_1 = false;
			var v_cond_2 = false;
			var v_cond_3 = false;
			var v_cond_4 = false;
			var v_ofup = C_Var.NoneObj_C_Var.hard_link;
			var v_asso = C_Assign.NoneObj_C_Assign.hard_link;
			var v_tend_copy = false;
			var v_operand_ = NoneObj_C_Expr.hard_link;
			var v_variable = C_Var.NoneObj_C_Var.hard_link;
			var v_store = NoneObj_C_Expr.hard_link;
			// These temporaries hold loop bounds and saved state that is restored later.
			int v_sitem25, v_sitem26, v_sitem27, v_sitem28, v_sitem29, v_sitem30, v_sitem31, v_sitem32, v_sitem33;
			bool v_sitem35;
			int v_sitem36;
			AL4.Ref_obj v_sitem37;
			int v_sitem38;
			AL4.Ref_obj v_sitem40;
try
{
			// These are hard references to the caller function and class, balanced by Ref_dec_hard
			// in the finally block.
			AL4.AL4_object.Object_assign_hard(ref v_fun, ((C_Compiler)M_comp( X_Parse).Obj).F_Current_fun.Obj);
			AL4.AL4_object.Object_assign_hard(ref v_owner, ((C_Compiler)M_comp( X_Parse).Obj).F_Current_class.Obj);
			((C_Fun)X_F.Obj).Do.M_Warn_about_deprecated();
			((C_Fun)X_F.Obj.write).F_Count_ref =  ((C_Fun)X_F.Obj).F_Count_ref + 1;
			// It is an error to call a modifier-20 function from a caller that has neither
			// modifier 20 nor F_Compiling_debug set.
			if (((C_Fun)X_F.Obj).F_Modifiers.get_bool( 20) &&  !((C_Fun)v_fun.Obj).F_Compiling_debug &&  !((C_Fun)((C_Compiler)M_comp( X_Parse).Obj).F_Current_fun.Obj).F_Modifiers.get_bool( 20)) ((C_Parser)X_Parse.Obj).Do.M_Err( AL4.AL4_system.Localize_str[53 + First_localize_item] + ": " + ((C_Fun)X_F.Obj).F_Names.get_str( 0 ));
			// A callee with a stored parameter marks the caller as using this, and that is an
			// error in a modifier-3 caller.
			if ( !AL4.AL4_system.Is_none(((C_Fun)X_F.Obj).F_Stored_param))
			{
				if (((C_Fun)((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj).F_Modifiers.get_bool( 3)) ((C_Parser)X_Parse.Obj).Do.M_Err( AL4.AL4_system.Localize_str[54 + First_localize_item]);
				((C_Fun)((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj.write).F_This_used =  true;
			}
			// The message variant depends on the deprecation text. Text that contains a space
			// picks the first message, and a single word picks the second.
			if ( !"".Equals(((C_Fun)X_F.Obj).F_Deprecate) && ((C_Fun)X_F.Obj).F_Modifiers.get_bool(  6))
			{
				v_obs =  AL4.AL4_system.Localize_str[55 + First_localize_item] + " " + ((C_Fun)X_F.Obj).Do.M_Whole_name();
				if (((C_Fun)X_F.Obj).F_Modifiers.get_bool( 6))
				{
					if (((C_Fun)X_F.Obj).F_Deprecate.Contains(" ")) ((C_Parser)X_Parse.Obj).Do.M_Err( v_obs + " " +  AL4.AL4_system.Localize_str[56 + First_localize_item] + ": " + ((C_Fun)X_F.Obj).F_Deprecate);
					 else                                            ((C_Parser)X_Parse.Obj).Do.M_Err( v_obs + " " +  AL4.AL4_system.Localize_str[57 + First_localize_item] + ": " + ((C_Fun)X_F.Obj).F_Deprecate);
				}
			}
			if ( !((C_Fun)((C_Compiler)M_comp( X_Parse).Obj).F_Current_fun.Obj).F_Modifiers.get_bool(  7) &&  (X_F.Obj!=((C_Fun)((C_Compiler)M_comp( X_Parse).Obj).F_Current_fun.Obj).F_Ancestor_.Obj) && ((C_Fun)X_F.Obj).F_Modifiers.get_bool(  7) &&  (((C_Compiler)M_comp( X_Parse).Obj).F_Current_class.Obj!=((C_Fun)X_F.Obj).Do.M_Class().Obj) && ((C_Fun)X_F.Obj).Do.M_Is_public() &&  !((C_Fun)((C_Compiler)M_comp( X_Parse).Obj).F_Current_fun.Obj).F_Modifiers.get_bool(  8) &&  !((C_Fun)X_F.Obj).Do.M_Is_public()) ((C_Parser)X_Parse.Obj).Do.M_Warn(  AL4.AL4_system.Localize_str[58 + First_localize_item] + ": " + ((C_Fun)X_F.Obj).Do.M_Whole_name());
			// A warning is given on every call of a modifier-9 function.
			if (((C_Fun)X_F.Obj).F_Modifiers.get_bool(  9)) ((C_Parser)X_Parse.Obj).Do.M_Warn(   AL4.AL4_system.Localize_str[59 + First_localize_item] + " " + ((C_Fun)X_F.Obj).Do.M_Whole_name() + " " +  AL4.AL4_system.Localize_str[60 + First_localize_item]);
			// F_Waiting_ and F_Lines_waiting are parallel lists in which none entries separate
			// runs. The run that holds X_F is deleted, up to the entry just before the next none.
			// For example, with [A, none, B, X_F, C, none, D], IndexOf gives 3 and the forward
			// scan stops at index 5, so the index becomes 4. Deleting backward from 4 removes C,
			// X_F and B and stops at the none at index 1.
			if (((C_Fun)v_fun.Obj).F_Waiting_.Contains( X_F))
			{
				v_f_i_2 = ((C_Fun)v_fun.Obj).F_Waiting_.IndexOf( X_F);
				v_sitem25 = v_f_i_2 + 1;
				v_sitem26 = ((C_Fun)v_fun.Obj).F_Waiting_.Count;
				v_sitem26++;
				v_f = v_sitem25;
				for (;v_f<v_sitem26; v_f++)
				{
					// Every loop step lowers the shared activity counter, and check_long_operation
					// runs once it drops below zero.
					if (--( AL4.AL4_system.global_activity_counter) < 0) AL4.AL4_system.check_long_operation();
					if (AL4.AL4_system.Is_none(((C_Fun)v_fun.Obj).F_Waiting_.get_obj( v_f)))
					{
						v_f_i_2 = v_f - 1;
						break;
					}
				}
				// Deletion goes downward so that the indices still to be visited do not shift, and
				// both lists lose the same index.
				v_sitem27 = v_f_i_2;
				v_sitem28 = 0;
				v_sitem28--;
				v_f = v_sitem27;
				for (;v_f>v_sitem28; v_f--)
				{
					if (--( AL4.AL4_system.global_activity_counter) < 0) AL4.AL4_system.check_long_operation();
					if (AL4.AL4_system.Is_none(((C_Fun)v_fun.Obj).F_Waiting_.get_obj( v_f))) break;
					((C_Fun)v_fun.Obj).F_Waiting_.Delete(  v_f);
					((C_Fun)v_fun.Obj).F_Lines_waiting.Delete(  v_f);
				}
			}
			((C_Fun)v_fun.Obj).Do.M_Call_method_wait( X_F);
			// When a parameter variable is passed on as the receiver and the callee's first
			// parameter is an array, the callee is recorded against that variable at index 0.
			if (((C_Var)((C_Expr)X_Obj.Obj).F_Var_arg.Obj).F_Is_param && ((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj( 0 ).Obj).F_Is_array)
			{
				((C_Var)((C_Expr)X_Obj.Obj).F_Var_arg.Obj.write).F_Passed_to_other_.Add( X_F);
				((C_Var)((C_Expr)X_Obj.Obj).F_Var_arg.Obj.write).F_Passed_as_param.Add(  0);
			}
			// These four caller lists are parallel. Each weak-array pass adds one entry to each
			// list: line, variable, callee and parameter index.
			if (((C_Var)((C_Expr)X_Obj.Obj).F_Var_arg.Obj).F_Is_array && ((C_Var)((C_Expr)X_Obj.Obj).F_Var_arg.Obj).Do.M_Is_weak())
			{
				((C_Fun)v_fun.Obj.write).F_Passing_arrays.Add( ((C_Parser)X_Parse.Obj).F_Line);
				((C_Fun)v_fun.Obj.write).F_Weak_arrays_passing.Add( ((C_Expr)X_Obj.Obj).F_Var_arg);
				((C_Fun)v_fun.Obj.write).F_Passing_to_function_.Add( X_F);
				((C_Fun)v_fun.Obj.write).F_Passing_as_param.Add(  0);
			}
			AL4.AL4_object.Object_assign_weak(ref ((C_Fun)v_fun.Obj.write).F_Last_fun_, X_F.Obj);
			// The call node starts as operation 2, is switched to 4 for system functions and is
			// registered in the caller's F_All_expr.
			AL4.AL4_object.Object_assign_hard(ref v_expr, New().Obj);
			((C_Expr)v_expr.Obj.write).F_Operation = (byte) 2;
			AL4.AL4_object.Object_assign_weak(ref ((C_Expr)v_expr.Obj.write).F_Fun_, X_F.Obj);
			AL4.AL4_object.Object_assign_weak(ref ((C_Expr)v_expr.Obj.write).F_This_, X_Obj.Obj);
			((C_Expr)v_expr.Obj.write).F_At_line =  ((C_Parser)X_Parse.Obj).F_Line;
			((C_Expr)v_expr.Obj.write).F_At_pos =  ((C_Parser)X_Parse.Obj).F_Pos;
			((C_Fun)v_fun.Obj).F_All_expr.Add(  v_expr);
			if (((C_Fun)X_F.Obj).F_Is_system) ((C_Expr)v_expr.Obj.write).F_Operation = (byte) 4;
			// A receiver named "THIS" is replaced by a fresh operation-5 node on the compiler's
			// THIS variable, typed as the caller's class and owned by the call node.
			if ("THIS".Equals( ((C_Var)((C_Expr)X_Obj.Obj).F_Var_arg.Obj).F_Names.get_str( 0 )))
			{
				AL4.AL4_object.Object_assign_weak(ref ((C_Expr)v_expr.Obj.write).F_This_, New().Owned_by( v_expr).Obj);
				((C_Expr)((C_Expr)v_expr.Obj).F_This_.Obj.write).F_Operation = (byte) 5;
				AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Expr)v_expr.Obj).F_This_.Obj.write).F_Var_arg, ((C_Compiler)M_comp( X_Parse).Obj).F_THIS_var.Obj);
				AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Expr)v_expr.Obj).F_This_.Obj.write).F_Type_obj_, ((C_Fun)((C_Compiler)M_comp( X_Parse).Obj).F_Current_fun.Obj).Do.M_Class().Obj);
			}
			// With modifier 3, the receiver becomes actual parameter 0 instead of F_This_.
			// v_this_param is a throwaway node on the callee's first parameter, used only for the
			// compatibility check, and that check runs only when the callee has no overloads.
			if ( !AL4.AL4_system.Is_none( X_Obj) && ((C_Fun)X_F.Obj).F_Modifiers.get_bool(  3))
			{
				AL4.AL4_object.Object_assign_weak(ref ((C_Expr)v_expr.Obj.write).F_This_, NoneObj_C_Expr.hard_link.Obj);
				((C_Expr)v_expr.Obj.write).F_Items_.Add( X_Obj);
				((C_Expr)X_Obj.Obj.write).F_Is_param =  true;
				if ( ((C_Fun)X_F.Obj).F_Param.Count == 0) ((C_Parser)X_Parse.Obj).Do.M_Err( AL4.AL4_system.Localize_str[61 + First_localize_item] + " " + ((C_Fun)X_F.Obj).Do.M_Whole_name() + " " +  AL4.AL4_system.Localize_str[62 + First_localize_item]);
				AL4.AL4_object.Object_assign_hard(ref v_this_param, New().Obj);
				((C_Expr)v_this_param.Obj.write).F_Operation = (byte) 5;
				AL4.AL4_object.Object_assign_hard(ref ((C_Expr)v_this_param.Obj.write).F_Var_arg, ((C_Fun)X_F.Obj).F_Param.get_obj( 0 ).Obj);
				if ( ((C_Fun)X_F.Obj).F_Overloaded_.Count == 0) ((C_Fun)v_fun.Obj).Do.M_Assign_check_compat( v_this_param, X_Obj);
			}
			// Parsing starts at the current item count, so a receiver already taken as item 0 is
			// skipped. For example, a callee with 3 parameters and a moved receiver reads only
			// parameters 1 and 2. A callee named "." uses brackets instead of parentheses.
			if ( ((C_Fun)X_F.Obj).F_Param.Count > ((C_Expr)v_expr.Obj).F_Items_.Count)
			{
				if ( ".".Equals( ((C_Fun)X_F.Obj).F_Names.get_str( 0 )))
				{
					v_start =  "[";
					v_end =  "]";
				} else
				{
					v_start =  "(";
					v_end =  ")";
				}
				((C_Parser)X_Parse.Obj).Do.M_Wait_det(  v_start, AL4.AL4_system.Localize_str[63 + First_localize_item] + ": " + ((C_Fun)X_F.Obj).Do.M_Whole_name() + "(" + M_param_types( X_F) + ")");
				// v_afposs keeps the parser position where each parameter index starts, and
				// M_Check_actual_parameters uses it afterwards.
				v_afposs.Delete_range( 0, int.MaxValue);
				v_old =  false;
				v_fnumb = 0;
				v_sitem29 = ((C_Expr)v_expr.Obj).F_Items_.Count;
				v_sitem30 = ((C_Fun)X_F.Obj).F_Param.Count - 1;
				v_sitem30++;
				v_f = v_sitem29;
				for (;v_f<v_sitem30; v_f++)
				{
					if (--( AL4.AL4_system.global_activity_counter) < 0) AL4.AL4_system.check_long_operation();
					v_fnumb++;
					// Unless the callee has modifier 2, every parameter from the fourth parsed one
					// onward must be written as name = value. Once v_old is set, it stays set for
					// the rest of the call.
					if ( v_fnumb > 3 && ! ((C_Fun)X_F.Obj).F_Modifiers.get_bool(  2)) v_old =  true;
					AL4.AL4_object.Object_assign_hard(ref v_locpar, ((C_Fun)X_F.Obj).F_Param.get_obj( v_f).Obj);
					// This pads v_afposs up to index v_f with the current position. If parsing
					// begins at 1 with an empty list, positions are added for indices 0 and 1.
					v_sitem31 = v_afposs.Count;
					v_sitem32 = v_f;
					v_sitem32++;
					v_f_i_2 = v_sitem31;
					for (;v_f_i_2<v_sitem32; v_f_i_2++)
					{
						if (--( AL4.AL4_system.global_activity_counter) < 0) AL4.AL4_system.check_long_operation();
						v_afposs.Add(  ((C_Parser)X_Parse.Obj).F_Pos);
					}
					// This is a lookahead for an identifier followed by "=" but not "==". The
					// finally block rewinds the parser, so nothing is consumed here.
					v_sitem33 = ((C_Parser)X_Parse.Obj).F_Pos;
					try
					{
						v_wait_eq = false;
						if ( ((C_Parser)X_Parse.Obj).Do.M_Next_is_letter() &&  !"".Equals( ((C_Parser)X_Parse.Obj).Do.M_Ident()) &&  !((C_Parser)X_Parse.Obj).Do.M_Next_symbol("==") && ((C_Parser)X_Parse.Obj).Do.M_Next_symbol("="))
						{
							v_wait_eq =  true;
							// After one named parameter, all later ones must also be named.
							v_old =  true;
						}
					}
					finally
					{
						((C_Parser)X_Parse.Obj.write).F_Pos = v_sitem33;
					}
					if (v_old &&  !v_wait_eq) ((C_Parser)X_Parse.Obj).Do.M_Err( AL4.AL4_system.Localize_str[64 + First_localize_item] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20() + " (" + AL4.AL4_system.Localize_str[65 + First_localize_item] + ": " + ((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj( v_f).Obj).F_Names.get_str( 0 ) + ")");
					if (v_wait_eq)
					{
						// The name and "=" are consumed for real only after the lookahead has
						// succeeded.
						v_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
						((C_Parser)X_Parse.Obj).Do.M_Wait("=");
					}
					// Lowered names are built before the case-insensitive comparison that comes
					// next.
					if (((C_Parser)X_Parse.Obj).F_Case_insensitive) ((C_Var)v_locpar.Obj).Do.M_Provide_names_lowered();
					if (v_wait_eq)
					{
						// A named argument must use one of the names of the parameter at this
						// exact index, because names do not reorder parameters. The error is
						// reported at the parameter's recorded start, and the parser position is
						// then restored.
						if ( ! ((C_Parser)X_Parse.Obj).F_Case_insensitive &&  !((C_Var)v_locpar.Obj).F_Names.Contains( v_name) || ((C_Parser)X_Parse.Obj).F_Case_insensitive &&  !((C_Var)v_locpar.Obj).F_Names_low.Contains( C_String_functions.M_Lower( v_name)))
						{
							v_epos = ((C_Parser)X_Parse.Obj).F_Pos;
							try
							{
								((C_Parser)X_Parse.Obj.write).F_Pos = v_afposs.get_int( v_afposs.Count - 1);
								((C_Parser)X_Parse.Obj).Do.M_Err(  AL4.AL4_system.Localize_str[66 + First_localize_item] + ": " + ((C_Var)v_locpar.Obj).F_Names.get_str( 0 )  + ", " + AL4.AL4_system.Localize_str[67 + First_localize_item] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
							}
							finally
							{
								((C_Parser)X_Parse.Obj.write).F_Pos =  v_epos;
							}
						}
					}
					// The type error below is reported at this starting position.
					v_start_pos = ((C_Parser)X_Parse.Obj).F_Pos;
					// While the argument is parsed, the caller's Left_side is cleared and
					// Recognizing_param is raised by one. Both are restored even if M_Recognize
					// throws.
					v_sitem35 = ((C_Fun)((C_Compiler)M_comp( X_Parse).Obj).F_Current_fun.Obj).F_Left_side;
					try
					{
						((C_Fun)((C_Compiler)M_comp( X_Parse).Obj).F_Current_fun.Obj.write).F_Left_side =  false;
						v_sitem36 = ((C_Parser)X_Parse.Obj).F_Recognizing_param;
						try
						{
							((C_Parser)X_Parse.Obj.write).F_Recognizing_param =  ((C_Parser)X_Parse.Obj).F_Recognizing_param + 1;
							// For a kind-4 parameter type, Enumeration_wait is set to that type
							// during parsing, and the previous value is put back afterwards.
							if (((C_Type)((C_Var)v_locpar.Obj).F_Type_.Obj).F_Kind == 4)
							{
								v_sitem37 = C_Type.NoneObj_C_Type.hard_link;
								AL4.AL4_object.Object_assign_hard(ref v_sitem37, ((C_Compiler)M_comp( X_Parse).Obj).F_Enumeration_wait.Obj);
								try
								{
									AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)M_comp( X_Parse).Obj.write).F_Enumeration_wait, ((C_Var)v_locpar.Obj).F_Type_.Obj);
									// The noincref assignment takes over the reference returned by
									// M_Recognize instead of adding another one.
									AL4.AL4_object.Object_assign_hard_noincref(ref v_param, M_Recognize( X_Parse).Obj);
									((C_Fun)v_fun.Obj).F_All_expr.Add(  v_param);
								}
								finally
								{
									AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)M_comp( X_Parse).Obj.write).F_Enumeration_wait, v_sitem37.Obj);
								}
							} else
							{
								AL4.AL4_object.Object_assign_hard_noincref(ref v_param, M_Recognize( X_Parse).Obj);
								((C_Fun)v_fun.Obj).F_All_expr.Add(  v_param);
							}
							((C_Expr)v_param.Obj.write).F_Is_param =  true;
						}
						finally
						{
							((C_Parser)X_Parse.Obj.write).F_Recognizing_param =  v_sitem36;
						}
					}
					finally
					{
						((C_Fun)((C_Compiler)M_comp( X_Parse).Obj).F_Current_fun.Obj.write).F_Left_side =  v_sitem35;
					}
					v_exk = ((C_Type)((C_Expr)v_param.Obj).Do.M_Type_expr().Obj).F_Kind;
					// No check is made when the parameter is untyped, when the types are identical
					// or when the parameter type is kind 5. A kind-2 parameter accepts argument
					// kinds 1 and 6, and a kind-1 parameter accepts kind 6. Any other mismatch is
					// reported at v_start_pos.
					if ( !AL4.AL4_system.Is_none(((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj( v_f).Obj).F_Type_) && (((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj( v_f).Obj).F_Type_.Obj!=((C_Expr)v_param.Obj).Do.M_Type_expr().Obj) && ((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj( v_f).Obj).F_Type_.Obj).F_Kind !=  5)
					{
						if ( !(((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj( v_f).Obj).F_Type_.Obj).F_Kind ==  2 && AL4.AL4_system.ArrayContains(new byte[] {  1,  6}, v_exk)) &&  !(((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj( v_f).Obj).F_Type_.Obj).F_Kind ==  1 && v_exk ==  6))
						{
							v_sitem38 = ((C_Parser)X_Parse.Obj).F_Pos;
							try
							{
								((C_Parser)X_Parse.Obj.write).F_Pos = v_start_pos;
								((C_Parser)X_Parse.Obj).Do.M_Err( AL4.AL4_system.Localize_str[68 + First_localize_item] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
							}
							finally
							{
								((C_Parser)X_Parse.Obj.write).F_Pos =  v_sitem38;
							}
						}
					}
					// A parameter variable passed on as an array argument records the callee and
					// this parameter index.
					v_cond_1 = ((C_Var)((C_Expr)v_param.Obj).F_Var_arg.Obj).F_Is_param;
					v_cond_1 =  v_cond_1 && ((C_Expr)v_param.Obj).Do.M_Is_array();
					if (v_cond_1)
					{
						((C_Var)((C_Expr)v_param.Obj).F_Var_arg.Obj.write).F_Passed_to_other_.Add( X_F);
						((C_Var)((C_Expr)v_param.Obj).F_Var_arg.Obj.write).F_Passed_as_param.Add(  v_f);
					}
					// This is the same four-list record as for the receiver, using index v_f.
					v_cond_2 = ((C_Var)((C_Expr)v_param.Obj).F_Var_arg.Obj).F_Is_array;
					v_cond_2 =  v_cond_2 && ((C_Var)((C_Expr)v_param.Obj).F_Var_arg.Obj).Do.M_Is_weak();
					if (v_cond_2)
					{
						((C_Fun)v_fun.Obj.write).F_Passing_arrays.Add( ((C_Parser)X_Parse.Obj).F_Line);
						((C_Fun)v_fun.Obj.write).F_Weak_arrays_passing.Add( ((C_Expr)v_param.Obj).F_Var_arg);
						((C_Fun)v_fun.Obj.write).F_Passing_to_function_.Add( X_F);
						((C_Fun)v_fun.Obj.write).F_Passing_as_param.Add(  v_f);
					}
					// This rejects an array with modifier bit 0 whose declaring type is neither an
					// ancestor of the current class nor lists it among its friends.
					v_cond_3 = ((C_Var)((C_Expr)v_param.Obj).F_Var_arg.Obj).F_Is_array;
					v_cond_3 =  v_cond_3 && ((C_Var)((C_Expr)v_param.Obj).F_Var_arg.Obj).F_Modifier.get_bool(  0);
					v_cond_3 =  v_cond_3 &&  !((C_Type)v_owner.Obj).Do.M_Is_descend( ((C_Var)((C_Expr)v_param.Obj).F_Var_arg.Obj).F_In_type_, M_comp( X_Parse));
					v_cond_3 =  v_cond_3 &&  !((C_Type)((C_Var)((C_Expr)v_param.Obj).F_Var_arg.Obj).F_In_type_.Obj).F_Friends.Contains( ((C_Type)v_owner.Obj).F_Names.get_str( 0 ));
					if (v_cond_3) ((C_Parser)X_Parse.Obj).Do.M_Err( AL4.AL4_system.Localize_str[69 + First_localize_item]);
					// A fixed argument whose variable size text begins with "{" is rejected.
					if (((C_Expr)v_param.Obj).Do.M_Is_fixed() && "{".Equals( AL4.AL4_system.Single_symbol( ((C_Var)((C_Expr)v_param.Obj).F_Var_arg.Obj).F_Size_n, 0))) ((C_Parser)X_Parse.Obj).Do.M_Err( AL4.AL4_system.Localize_str[70 + First_localize_item]);
					// Passing an array to a non-array parameter is an error. Passing a non-fixed
					// array to a fixed parameter gives a warning, except for system callees. A
					// non-array argument to an array parameter is an error.
					if (((C_Expr)v_param.Obj).Do.M_Is_array() && ! ((C_Var)v_locpar.Obj).F_Is_array) ((C_Parser)X_Parse.Obj).Do.M_Err( AL4.AL4_system.Localize_str[71 + First_localize_item] + " (" + AL4.AL4_system.Str( v_f) + ": " + ((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj( v_f).Obj).Do.M_Whole_name() + ")");
					v_fixed = ((C_Expr)v_param.Obj).Do.M_Is_array();
					v_fixed =  v_fixed && ((C_Var)v_locpar.Obj).F_Is_fixed;
					v_fixed =  v_fixed &&  !((C_Expr)v_param.Obj).Do.M_Is_fixed();
					if (v_fixed &&  !((C_Fun)X_F.Obj).F_Is_system) ((C_Parser)X_Parse.Obj).Do.M_Warn(   AL4.AL4_system.Localize_str[72 + First_localize_item] + "(" + AL4.AL4_system.Str( v_f) + ": " + ((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj( v_f).Obj).Do.M_Whole_name() + ")");
					v_cond_4 =  ! ((C_Expr)v_param.Obj).Do.M_Is_array();
					v_cond_4 =  v_cond_4 && ((C_Var)v_locpar.Obj).F_Is_array;
					if (v_cond_4) ((C_Parser)X_Parse.Obj).Do.M_Err( AL4.AL4_system.Localize_str[73 + First_localize_item] + " (" + AL4.AL4_system.Str( v_f) + ": " + ((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj( v_f).Obj).Do.M_Whole_name() + ")");
					// A fixed operation-6 argument with an Arg3_ is copied into a temporary,
					// unless Arg2_ is an operation-11 kind-1 constant 0 and Arg3_ is a star
					// operation.
					if (((C_Expr)v_param.Obj).Do.M_Is_fixed() && ((C_Expr)v_param.Obj).F_Operation ==  6 &&  ! AL4.AL4_system.Is_none(((C_Expr)v_param.Obj).F_Arg3_))
					{
						if (((C_Expr)((C_Expr)v_param.Obj).F_Arg2_.Obj).F_Operation !=  11 || ((C_Type)((C_Var)((C_Expr)((C_Expr)v_param.Obj).F_Arg2_.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind !=  1 || ((C_Var)((C_Expr)((C_Expr)v_param.Obj).F_Arg2_.Obj).F_Var_arg.Obj).F_Int_c !=  0 ||  !((C_Expr)((C_Expr)v_param.Obj).F_Arg3_.Obj).F_Is_star_operation)
						{
							// The temporary's name uses the caller's current local count. For
							// example, with two locals it is named "Tempfixed_2".
							AL4.AL4_object.Object_assign_hard(ref v_ofup, C_Var.New().Obj);
							((C_Var)v_ofup.Obj.write).F_Line =  ((C_Parser)X_Parse.Obj).F_Line;
							((C_Var)v_ofup.Obj.write).F_Used_for_w =  true;
							((C_Var)v_ofup.Obj.write).F_Count_ref =  1;
							((C_Var)v_ofup.Obj.write).F_Names.Add( "Tempfixed_" + AL4.AL4_system.Str( ((C_Fun)v_fun.Obj).F_Local_var.Count));
							AL4.AL4_object.Object_assign_weak(ref ((C_Var)v_ofup.Obj.write).F_Type_, ((C_Expr)v_param.Obj).Do.M_Type_expr().Obj);
							((C_Var)v_ofup.Obj.write).F_Is_array =  true;
							((C_Var)v_ofup.Obj.write).F_Is_fixed =  true;
							((C_Var)v_ofup.Obj).Do.CONSTRUCT();
							((C_Fun)v_fun.Obj).F_Local_var.Add(  v_ofup);
							// The assignment into the temporary goes into the call's
							// F_Before_assign_. The argument then becomes an operation-5 read of
							// the temporary.
							AL4.AL4_object.Object_assign_hard(ref v_asso, C_Assign.New().Owned_by( v_fun).Obj);
							((C_Assign)v_asso.Obj.write).F_Line =  ((C_Parser)X_Parse.Obj).F_Line;
							AL4.AL4_object.Object_assign_weak(ref ((C_Assign)v_asso.Obj.write).F_Function_, ((C_Compiler)M_comp( X_Parse).Obj).F_Current_fun.Obj);
							((C_Assign)v_asso.Obj.write).F_Level =  ((C_Fun)((C_Compiler)M_comp( X_Parse).Obj).F_Current_fun.Obj).F_Current_level;
							AL4.AL4_object.Object_assign_hard(ref ((C_Assign)v_asso.Obj.write).F_Dest, New().Obj);
							((C_Expr)((C_Assign)v_asso.Obj).F_Dest.Obj.write).F_Operation = (byte) 5;
							AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)v_asso.Obj).F_Dest.Obj.write).F_Var_arg, v_ofup.Obj);
							AL4.AL4_object.Object_assign_hard(ref ((C_Assign)v_asso.Obj.write).F_Source, v_param.Obj);
							((C_Statement)v_asso.Obj).Do.CONSTRUCT();
							((C_Expr)v_expr.Obj.write).F_Before_assign_.Add(  v_asso);
							AL4.AL4_object.Object_assign_hard(ref v_param, New().Owned_by( v_fun).Obj);
							((C_Expr)v_param.Obj.write).F_Operation = (byte) 5;
							AL4.AL4_object.Object_assign_hard(ref ((C_Expr)v_param.Obj.write).F_Var_arg, v_ofup.Obj);
						}
					}
					// A non-array argument of kind 1 or 6 passed to a kind-2 parameter is wrapped
					// in an operation-12 node typed TYPE_REAL. v_operand_ keeps the hard reference
					// to the original argument, and Arg1_ is only a weak link to it.
					v_tend_copy = !((C_Expr)v_param.Obj).Do.M_Is_array();
					v_tend_copy =  v_tend_copy && AL4.AL4_system.ArrayContains(new byte[] {  1,  6},   ((C_Type)((C_Expr)v_param.Obj).Do.M_Type_expr().Obj).F_Kind);
					v_tend_copy =  v_tend_copy && ((C_Type)((C_Var)v_locpar.Obj).F_Type_.Obj).F_Kind ==  2;
					if (v_tend_copy)
					{
						AL4.AL4_object.Object_assign_hard(ref v_operand_, v_param.Obj);
						AL4.AL4_object.Object_assign_hard(ref v_param, New().Owned_by( v_fun).Obj);
						((C_Expr)v_param.Obj.write).F_Operation = (byte) 12;
						AL4.AL4_object.Object_assign_weak(ref ((C_Expr)v_param.Obj.write).F_Arg1_, v_operand_.Obj);
						AL4.AL4_object.Object_assign_weak(ref ((C_Expr)v_param.Obj.write).F_Type_obj_, ((C_Compiler)M_comp( X_Parse).Obj).F_TYPE_REAL.Obj);
					}
					((C_Expr)v_expr.Obj.write).F_Items_.Add(  v_param);
					// A separator is required between parameters but not after the last one.
					if (v_f <  ((C_Fun)X_F.Obj).F_Param.Count - 1) ((C_Parser)X_Parse.Obj).Do.M_Wait_det(  ",", AL4.AL4_system.Localize_str[74 + First_localize_item] + ": " + ((C_Fun)X_F.Obj).Do.M_Whole_name());
				}
				// A comma left over here means too many arguments, and the message wording depends
				// on modifier 3.
				if (((C_Parser)X_Parse.Obj).Do.M_Next_symbol(","))
				{
					if (((C_Fun)X_F.Obj).F_Modifiers.get_bool(  3)) ((C_Parser)X_Parse.Obj).Do.M_Err( AL4.AL4_system.Localize_str[75 + First_localize_item] + ": " + ((C_Fun)X_F.Obj).Do.M_Whole_name());
					 else                                          ((C_Parser)X_Parse.Obj).Do.M_Err( AL4.AL4_system.Localize_str[76 + First_localize_item] + ": " + ((C_Fun)X_F.Obj).Do.M_Whole_name());
				}
				((C_Parser)X_Parse.Obj).Do.M_Wait_det(  v_end, AL4.AL4_system.Localize_str[77 + First_localize_item] + ": " + ((C_Fun)X_F.Obj).Do.M_Whole_name());
				// The full item list is checked against the recorded start positions, and
				// restriction checks run only when F_Restricts is positive.
				M_check_actual_parameters( v_expr, X_Parse, v_afposs);
				if (((C_Fun)X_F.Obj).F_Restricts > 0) ((C_Fun)X_F.Obj).Do.M_Check_actual_parameters_restrictions( ((C_Expr)v_expr.Obj).F_Items_);
			} else
			{
				((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
				// When no parameters are expected, an empty "()" is still accepted, except when
				// the result type is kind 3.
				if ("(".Equals(  ((C_Parser)X_Parse.Obj).Do.M_Next_char()))
				{
					if (((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_Kind ==  3) ((C_Parser)X_Parse.Obj).Do.M_Err( AL4.AL4_system.Localize_str[78 + First_localize_item]);
					((C_Parser)X_Parse.Obj).Do.M_Wait("(");
					((C_Parser)X_Parse.Obj).Do.M_Wait(")");
				}
			}
			// Each modifier-13 call adds its own int field to the owner class. Its name comes from
			// the incremented counter, so the third such call gets "_cache_3".
			if (((C_Fun)X_F.Obj).F_Modifiers.get_bool(  13))
			{
				((C_Fun)v_fun.Obj.write).F_Calls_stored_fun =  true;
				((C_Type)v_owner.Obj.write).F_Cached_parameters =  ((C_Type)v_owner.Obj).F_Cached_parameters + 1;
				AL4.AL4_object.Object_assign_hard(ref v_variable, C_Var.New().Obj);
				((C_Var)v_variable.Obj.write).F_Line =  ((C_Parser)X_Parse.Obj).F_Line;
				((C_Var)v_variable.Obj.write).F_Is_param =  true;
				((C_Var)v_variable.Obj.write).F_Is_stored_param =  true;
				((C_Var)v_variable.Obj.write).F_Names.Add( "_cache_" + AL4.AL4_system.Str(  ((C_Type)v_owner.Obj).F_Cached_parameters));
				AL4.AL4_object.Object_assign_weak(ref ((C_Var)v_variable.Obj.write).F_Type_, ((C_Compiler)M_comp( X_Parse).Obj).F_TYPE_INT.Obj);
				AL4.AL4_object.Object_assign_weak(ref ((C_Var)v_variable.Obj.write).F_In_type_, v_owner.Obj);
				((C_Var)v_variable.Obj).Do.CONSTRUCT();
				((C_Type)v_owner.Obj).F_Field.Add(  v_variable);
				// v_obs is reused to save the class prefix, which is set to "i" only while the
				// final name is generated and is restored in the finally block.
				v_obs =  ((C_Type)((C_Fun)v_fun.Obj).Do.M_Class().Obj).F_Prefix_f;
				try
				{
					((C_Type)((C_Fun)v_fun.Obj).Do.M_Class().Obj.write).F_Prefix_f =  "i";
					 ((C_Var)v_variable.Obj).Do.M_Set_final_name(  ((C_Type)((C_Fun)v_fun.Obj).Do.M_Class().Obj).Do.M_Next_final_name( ((C_Var)v_variable.Obj).F_Names));
				}
				finally
				{
					((C_Type)((C_Fun)v_fun.Obj).Do.M_Class().Obj.write).F_Prefix_f =  v_obs;
				}
				// A nonzero stored initial value becomes an operation-11 constant int initializer
				// on the field.
				if (((C_Fun)X_F.Obj).F_Stored_initial_value !=  0)
				{
					AL4.AL4_object.Object_assign_weak(ref ((C_Var)v_variable.Obj.write).F_Initial_, New().Owned_by( v_variable).Obj);
					((C_Expr)((C_Var)v_variable.Obj).F_Initial_.Obj.write).F_Operation = (byte) 11;
					AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Var)v_variable.Obj).F_Initial_.Obj.write).F_Var_arg, C_Var.New().Obj);
					((C_Var)((C_Expr)((C_Var)v_variable.Obj).F_Initial_.Obj).F_Var_arg.Obj.write).F_Line =  ((C_Parser)X_Parse.Obj).F_Line;
					((C_Var)((C_Expr)((C_Var)v_variable.Obj).F_Initial_.Obj).F_Var_arg.Obj.write).F_Is_const =  true;
					AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Var)v_variable.Obj).F_Initial_.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)M_comp( X_Parse).Obj).F_TYPE_INT.Obj);
					((C_Var)((C_Expr)((C_Var)v_variable.Obj).F_Initial_.Obj).F_Var_arg.Obj.write).F_Int_c =  ((C_Fun)X_F.Obj).F_Stored_initial_value;
					((C_Var)((C_Expr)((C_Var)v_variable.Obj).F_Initial_.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
				}
				// The field is passed by reference as the last item, after every parsed parameter.
				// It is an operation-7 node whose Arg1_ is an operation-5 THIS node typed as the
				// owner.
				AL4.AL4_object.Object_assign_hard(ref v_store, New().Owned_by( v_variable).Obj);
				((C_Expr)v_store.Obj.write).F_Operation = (byte) 5;
				AL4.AL4_object.Object_assign_hard(ref ((C_Expr)v_store.Obj.write).F_Var_arg, ((C_Compiler)M_comp( X_Parse).Obj).F_THIS_var.Obj);
				AL4.AL4_object.Object_assign_weak(ref ((C_Expr)v_store.Obj.write).F_Type_obj_, v_owner.Obj);
				AL4.AL4_object.Object_assign_hard(ref v_param, New().Owned_by( v_fun).Obj);
				((C_Expr)v_param.Obj.write).F_Operation = (byte) 7;
				AL4.AL4_object.Object_assign_hard(ref ((C_Expr)v_param.Obj.write).F_Var_arg, v_variable.Obj);
				((C_Expr)v_param.Obj.write).F_Pass_by_ref =  true;
				((C_Expr)v_param.Obj.write).F_Is_param =  true;
				AL4.AL4_object.Object_assign_weak(ref ((C_Expr)v_param.Obj.write).F_Arg1_, v_store.Obj);
				((C_Expr)v_expr.Obj.write).F_Items_.Add(  v_param);
			}
			v_sitem40 = v_expr;
}
catch (System.OutOfMemoryException e39)
{
	// Out-of-memory is reported. It is rethrown when the recursion counter is above 1, and
	// otherwise the method returns none.
	AL4.AL4_system.Any_exception( e39);
	if ( AL4.AL4_system.Recursion_counter > 1) throw;
	v_sitem40 = NoneObj_C_Expr.hard_link;
}
finally
{
	// This releases each hard reference taken above, except the returned call node.
	v_fun.Ref_dec_hard();
	v_owner.Ref_dec_hard();
	v_this_param.Ref_dec_hard();
	v_afposs.Clear();
	v_locpar.Ref_dec_hard();
	v_param.Ref_dec_hard();
	v_ofup.Ref_dec_hard();
	v_asso.Ref_dec_hard();
	v_operand_.Ref_dec_hard();
	v_variable.Ref_dec_hard();
	v_store.Ref_dec_hard();
}
			return v_sitem40;
		}
	}
}
