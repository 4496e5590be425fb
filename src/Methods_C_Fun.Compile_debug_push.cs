/*
 * Three compiler helpers act on the function object THIS and its parser. One keeps a flat list of
 * value pairs and reports whether a new pair matches one already stored; the other two compile a
 * DEBUG and a PUSH statement into C_Assign nodes whose F_Block_ holds the nested statements. The
 * compile methods set flags on the function (F_Compiling_debug, F_Left_side, F_Compiling_push) and
 * restore the saved values in finally blocks, so only nested compilation sees them. Both take a
 * hard reference on THIS on entry and release it and their locals in finally. OutOfMemoryException
 * is reported, and rethrown only when Recursion_counter exceeds 1.
 */
namespace AL4_project;

using AL4;
using System;

public partial class Methods_C_Fun: Methods_AL4_object
{
	public virtual bool M_check_duplicated_case(Ref_obj X_V1, Ref_obj X_V2, ArrayObjHard X_A)
	{
		var R = false;
		Ref_obj L_V = C_Var.NoneObj_C_Var.hard_link;
		bool L_Ok = false;
		try
		{
			var local_loop_limit_1 = X_A.Count;
			for (int I = 0; I < local_loop_limit_1; I++)
			{
				// L_V takes every element, but only elements at even indexes are tested as a
				// pair's first value.
				AL4_object.Object_assign_hard(ref L_V, X_A.get_obj(I).Obj);
				// Each pass counts down the shared activity counter, and check_long_operation runs
				// once it drops below zero; every loop here repeats this.
				if ((AL4_system.global_activity_counter -= 1) < 0)
				{
					AL4_system.check_long_operation();
				}
				if (AL4_system.Safe_rest(I, 2) ==0)
				{
					// Only X_V1's type kind selects the rule; X_V2's kind is not read.
					switch(((C_Type)((C_Var)X_V1.Obj).F_Type_.Obj).F_Kind)
					{
						case 1:
						case 6:
							// Kinds 1 and 6 compare integers: X_V1 must be at least the stored
							// first value, and X_V2 must not exceed the stored second value at
							// I+1.
							L_Ok = (((C_Var)X_V1.Obj).F_Int_c >= ((C_Var)L_V.Obj).F_Int_c);
							L_Ok = (L_Ok && !(((C_Var)X_V2.Obj).F_Int_c > ((C_Var)X_A.get_obj(I + 1).Obj).F_Int_c));
							break;
						case 3:
							// Kind 3 compares only the first values, as strings; the stored second
							// value is ignored.
							L_Ok = ((C_Var)L_V.Obj).F_Str_c.Equals(((C_Var)X_V1.Obj).F_Str_c);
							break;
						case 0:
						case 4:
							// Kinds 0 and 4 match only when X_V1 is the same object as the stored
							// first value.
							L_Ok = ReferenceEquals(X_V1.Obj, L_V.Obj);
							break;
						// Kinds 2, 5 and 7 report an error through the parser. L_Ok is still false
						// here, since any earlier true has already returned, so the scan goes on.
						case 2:
						case 5:
						case 7:
							((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[ 172 + C_Fun.First_localize_item]);
							break;
					}
					if (L_Ok)
					{
						R = true;
						return R;
					}
				}
			}
			// Both values are appended together, so every pair stays aligned at an even index.
			X_A.Add(X_V1);
			X_A.Add(X_V2);
			return R;
		}
		catch(OutOfMemoryException L_exc)
		{
			AL4_system.Any_exception(L_exc);
			if ( AL4_system.Recursion_counter > 1) { throw; }
			return default(bool);
		}
		finally
		{
			L_V.Ref_dec_hard();
		}
	}
	/// <summary>
	/// Compiles a DEBUG statement into a C_Assign with F_Work 14, placed in X_Block. The class's
	/// debug imports are added to its imports only while the body compiles. F_Ignore is set to the
	/// inverse of X_Active.
	/// </summary>
	public virtual void M_compile_debug(ArrayObjHard X_Block, bool X_Active)
	{
		Ref_obj L_C = C_Type.NoneObj_C_Type.hard_link;
		int L_B = 0;
		Ref_obj L_X = C_Type.NoneObj_C_Type.hard_link;
		Ref_obj L_Assign = C_Assign.NoneObj_C_Assign.hard_link;
		bool L_Compiling_debug = false;
		DynAObjHard L_Br = new DynAObjHard( C_Statement.NoneObj_C_Statement.hard_link);
		Ref_obj L_S = C_Statement.NoneObj_C_Statement.hard_link;
		int END_2 = 0;
		THIS.hard_link.Count += Ref_obj.HARD_REF;
		try
		{
			AL4_object.Object_assign_hard(ref L_C, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);
			// L_B records the import count before debug imports are added. For example, 3 imports
			// plus 2 new debug imports give 5, and the loop after the body deletes indexes 4 and
			// 3.
			L_B = ((C_Type)L_C.Obj).F_Import_.Count;
			var local_loop_limit_3 = ((C_Type)L_C.Obj).F_Debug_import_.Count;
			for (int I = 0; I < local_loop_limit_3; I++)
			{
				AL4_object.Object_assign_hard(ref L_X, ((C_Type)L_C.Obj).F_Debug_import_.get_obj(I).Obj);
				if ((AL4_system.global_activity_counter -= 1) < 0)
				{
					AL4_system.check_long_operation();
				}
				// Debug imports already present are not added again, so they lie below L_B and
				// survive the cleanup.
				if (!((C_Type)L_C.Obj).F_Import_.Contains(L_X))
				{
					((C_Type)L_C.Obj.write).F_Import_.Add(L_X);
				}
			}
			// The previous flag is saved so that nested DEBUG compilation restores its caller's
			// value.
			L_Compiling_debug = ((C_Fun)THIS.hard_link.Obj).F_Compiling_debug;
			try
			{
				((C_Fun)THIS.hard_link.Obj.write).F_Compiling_debug = true;
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[ 173 + C_Fun.First_localize_item]);
				// A missing colon only raises a warning.
				if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(":"))
				{
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[ 174 + C_Fun.First_localize_item]);
				}
				AL4_object.Object_assign_hard(ref L_Assign, C_Assign.New().Obj);
				((C_Assign)L_Assign.Obj.write).F_Work = 14;
				((C_Assign)L_Assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
				AL4_object.Object_assign_weak(ref ((C_Assign)L_Assign.Obj.write).F_Function_, THIS.hard_link.Obj);
				((C_Assign)L_Assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
				((C_Assign)L_Assign.Obj.write).F_Ignore = !X_Active;
				((C_Statement)L_Assign.Obj).Do.CONSTRUCT();
				// The node goes into X_Block before its body is compiled; the body statements go
				// into its F_Block_.
				X_Block.Add(L_Assign);
				// When the next character is a double quote, an output statement is compiled
				// first, and its statements lead the block.
				if (((string)('"').ToString()).Equals(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()))
				{
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[ 175 + C_Fun.First_localize_item]);
					// The buffer is emptied so that M_compile_output fills it from index 0.
					L_Br.Delete_range(0, int.MaxValue);
					L_Br.Clear();
					THIS.Do.M_compile_output(L_Br, true);
					int END_1 = L_Br.Count;
					// Each statement is also kept in the current function's F_Keep_statements, as
					// in the block loop below.
					for (int I = 0; I < END_1; I++)
					{
						AL4_object.Object_assign_hard(ref L_S, L_Br.get_obj(I).Obj);
						if ((AL4_system.global_activity_counter -= 1) < 0)
						{
							AL4_system.check_long_operation();
						}
						((C_Assign)L_Assign.Obj.write).F_Block_.Add(L_S);
						((C_Fun)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(L_S);
					}
					// The buffer is emptied so the block compiled next does not repeat the output
					// statements.
					L_Br.Clear();
				}
				if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
				{
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
				}
				// The block is compiled into the same buffer and appended after any output
				// statements.
				THIS.Do.M_compile_block(L_Br);
				END_2 = L_Br.Count;
				for (int I = 0; I < END_2; I++)
				{
					AL4_object.Object_assign_hard(ref L_S, L_Br.get_obj(I).Obj);
					if ((AL4_system.global_activity_counter -= 1) < 0)
					{
						AL4_system.check_long_operation();
					}
					((C_Assign)L_Assign.Obj.write).F_Block_.Add(L_S);
					((C_Fun)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(L_S);
				}
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Want_semicolon(((string)("ending DEBUG statement started at line " + AL4_system.Str(((C_Assign)L_Assign.Obj).F_Line + 1))));
			}
			finally
			{
				((C_Fun)THIS.hard_link.Obj.write).F_Compiling_debug = L_Compiling_debug;
			}
			// Imports at index L_B or above are removed from the end backwards, which undoes the
			// additions made at the start.
			END_2 = L_B;
			for (int I = ((C_Type)L_C.Obj).F_Import_.Count - 1; I >= END_2; I--)
			{
				if ((AL4_system.global_activity_counter -= 1) < 0)
				{
					AL4_system.check_long_operation();
				}
				((C_Type)L_C.Obj).F_Import_.Delete(I);
			}
		}
		catch(OutOfMemoryException L_exc)
		{
			AL4_system.Any_exception(L_exc);
			if ( AL4_system.Recursion_counter > 1) { throw; }
			return;
		}
		finally
		{
			THIS.hard_link.Ref_dec_hard();
			L_C.Ref_dec_hard();
			L_X.Ref_dec_hard();
			L_Assign.Ref_dec_hard();
			L_Br.Clear();
			L_S.Ref_dec_hard();
		}
	}
	/// <summary>
	/// Compiles a PUSH statement: a target expression, an optional "= source", a colon, a block and
	/// a semicolon. The result is a C_Assign with F_Work 10 and F_Dest set to the target. It stays
	/// in F_Nesting while its block compiles.
	/// </summary>
	public virtual void M_compile_push(ArrayObjHard X_Block)
	{
		Ref_obj L_E = C_Expr.NoneObj_C_Expr.hard_link;
		Ref_obj L_A = C_Assign.NoneObj_C_Assign.hard_link;
		bool L_Is_prop = false;
		bool L_4 = false;
		bool L_6 = false;
		Ref_obj L_C = C_Type.NoneObj_C_Type.hard_link;
		DynAObjHard L_Br = new DynAObjHard( C_Statement.NoneObj_C_Statement.hard_link);
		Ref_obj L_S = C_Statement.NoneObj_C_Statement.hard_link;
		THIS.hard_link.Count += Ref_obj.HARD_REF;
		try
		{
			// F_Left_side and F_Compiling_push are set only while the target expression is parsed,
			// and each is restored in its own finally.
			var local_left_side_og_10 = ((C_Fun)THIS.hard_link.Obj).F_Left_side;
			try
			{
				((C_Fun)THIS.hard_link.Obj.write).F_Left_side = true;
				var local_compiling_push_og_11 = ((C_Fun)THIS.hard_link.Obj).F_Compiling_push;
				try
				{
					((C_Fun)THIS.hard_link.Obj.write).F_Compiling_push = true;
					// The parsed expression is taken over without an extra reference increment.
					AL4_object.Object_assign_hard_noincref( ref L_E, THIS.Do.M_Expr().Obj);
					AL4_object.Object_assign_hard(ref L_A, C_Assign.New().Obj);
					((C_Assign)L_A.Obj.write).F_Work = 10;
					AL4_object.Object_assign_hard(ref ((C_Assign)L_A.Obj.write).F_Dest, L_E.Obj);
					((C_Assign)L_A.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
					AL4_object.Object_assign_weak(ref ((C_Assign)L_A.Obj.write).F_Function_, THIS.hard_link.Obj);
					((C_Assign)L_A.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
					((C_Statement)L_A.Obj).Do.CONSTRUCT();
					// Operation 7 names a variable whose F_In_type_ is not an ancestor of the
					// current class and whose modifier bit 0 is set. Such a target needs a setter
					// method: none gives an error, otherwise the setter path below is marked.
					if (((C_Expr)L_E.Obj).F_Operation == 7 && !((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Is_descend(((C_Var)((C_Expr)L_E.Obj).F_Var_arg.Obj).F_In_type_, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)) && ((C_Var)((C_Expr)L_E.Obj).F_Var_arg.Obj).F_Modifier.get_bool(0))
					{
						if (AL4_system.Is_none(((C_Var)((C_Expr)L_E.Obj).F_Var_arg.Obj).F_Setter_method_))
						{
							((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[ 176 + C_Fun.First_localize_item]+": "+((C_Var)((C_Expr)L_E.Obj).F_Var_arg.Obj).Do.M_Whole_name());
						}
						else
						{
							L_Is_prop = true;
						}
					}
				}
				finally
				{
					((C_Fun)THIS.hard_link.Obj.write).F_Compiling_push = local_compiling_push_og_11;
				}
			}
			finally
			{
				((C_Fun)THIS.hard_link.Obj.write).F_Left_side = local_left_side_og_10;
			}
			// For operation 2 calling a function with modifier bit 11, its pop method gets one
			// more usage. It is also listed once in both the callee's and THIS's F_Use_functions_.
			if (((C_Expr)L_E.Obj).F_Operation == 2 && ((C_Fun)((C_Expr)L_E.Obj).F_Fun_.Obj).F_Modifiers.get_bool(11))
			{
				if (!AL4_system.Is_none(((C_Fun)((C_Expr)L_E.Obj).F_Fun_.Obj).F_Pop_method_))
				{
					((C_Fun)((C_Fun)((C_Expr)L_E.Obj).F_Fun_.Obj).F_Pop_method_.Obj.write).F_Usage_count = ((int)(((C_Fun)((C_Fun)((C_Expr)L_E.Obj).F_Fun_.Obj).F_Pop_method_.Obj).F_Usage_count + 1));
					if (!((C_Fun)((C_Expr)L_E.Obj).F_Fun_.Obj).F_Use_functions_.Contains(((C_Fun)((C_Expr)L_E.Obj).F_Fun_.Obj).F_Pop_method_))
					{
						((C_Fun)((C_Expr)L_E.Obj).F_Fun_.Obj.write).F_Use_functions_.Add(((C_Fun)((C_Expr)L_E.Obj).F_Fun_.Obj).F_Pop_method_);
					}
					if (!((C_Fun)THIS.hard_link.Obj).F_Use_functions_.Contains(((C_Fun)((C_Expr)L_E.Obj).F_Fun_.Obj).F_Pop_method_))
					{
						((C_Fun)THIS.hard_link.Obj.write).F_Use_functions_.Add(((C_Fun)((C_Expr)L_E.Obj).F_Fun_.Obj).F_Pop_method_);
					}
				}
			}
			else
			{
				// Other targets must be operation 5, 7 or 6; any other operation reports an error,
				// and compilation continues.
				if (!AL4_system.ArrayContains(new byte[] { 5, 7, 6 }, ((C_Expr)L_E.Obj).F_Operation))
				{
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[ 177 + C_Fun.First_localize_item]);
				}
				if (AL4_system.ArrayContains(new byte[] { 5, 7 }, ((C_Type)((C_Expr)L_E.Obj).Do.M_Type_expr().Obj).F_Kind))
				{
					THIS.Do.M_check_type_imported(((C_Expr)L_E.Obj).Do.M_Type_expr(), "PUSH");
				}
				// A source expression is optional. Its new operations are extracted into X_Block
				// here, so they come before the assignment added further down.
				if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("="))
				{
					AL4_object.Object_assign_hard_noincref( ref ((C_Assign)L_A.Obj.write).F_Source, THIS.Do.M_Expr().Obj);
					((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_Assign)L_A.Obj).F_Source);
					THIS.Do.M_extract_new_operations(((C_Assign)L_A.Obj).F_Source, X_Block, 0);
					C_Expr.M_Check_structure_clone_dismiss(((C_Assign)L_A.Obj).F_Source, ((C_Fun)THIS.hard_link.Obj).F_Parse);
					THIS.Do.M_Assign_check_compat(L_E, ((C_Assign)L_A.Obj).F_Source);
				}
				// For operation 6, the variable under F_Arg1_ is marked fixed and temp-fixed while
				// the block compiles. Its old fixed value is kept in L_6.
				L_4 = ((C_Expr)L_E.Obj).F_Operation == 6;
				if (L_4)
				{
					L_6 = ((C_Var)((C_Expr)((C_Expr)L_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Is_fixed;
					((C_Var)((C_Expr)((C_Expr)L_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj.write).F_Is_fixed = L_4;
					((C_Var)((C_Expr)((C_Expr)L_E.Obj).F_Arg1_.Obj).F_Var_arg.Obj.write).F_Is_temp_fixed = true;
				}
				// In the setter path, F_Dest is replaced by a call expression (operation 2) to the
				// setter, with F_This_ set to the target's first argument and the source as its
				// single item. F_Source is then cleared, since the call carries it.
				if (L_Is_prop)
				{
					AL4_object.Object_assign_hard(ref ((C_Assign)L_A.Obj.write).F_Dest, C_Expr.New().Obj);
					((C_Expr)((C_Assign)L_A.Obj).F_Dest.Obj.write).F_Operation = 2;
					AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)L_A.Obj).F_Dest.Obj.write).F_Fun_, ((C_Var)((C_Expr)L_E.Obj).F_Var_arg.Obj).F_Setter_method_.Obj);
					AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)L_A.Obj).F_Dest.Obj.write).F_This_, ((C_Expr)L_E.Obj).F_Arg1_.Obj);
					((C_Expr)((C_Assign)L_A.Obj).F_Dest.Obj.write).F_Items_.Add(((C_Assign)L_A.Obj).F_Source);
					AL4_object.Object_assign_hard( ref L_C, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);
					if (!((C_Type)L_C.Obj).F_Used_imports_.Contains(((C_Fun)((C_Expr)((C_Assign)L_A.Obj).F_Dest.Obj).F_Fun_.Obj).Do.M_Class()))
					{
						((C_Type)L_C.Obj.write).F_Used_imports_.Add(((C_Fun)((C_Expr)((C_Assign)L_A.Obj).F_Dest.Obj).F_Fun_.Obj).Do.M_Class());
					}
					AL4_object.Object_assign_hard(ref ((C_Assign)L_A.Obj.write).F_Source, C_Expr.NoneObj_C_Expr.hard_link.Obj);
				}
			}
			// L_A stays in F_Nesting while the block compiles and is taken out after the semicolon
			// check.
			X_Block.Add(L_A);
			((C_Fun)THIS.hard_link.Obj.write).F_Nesting.Add(L_A);
			((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
			L_Br.Delete_range(0, int.MaxValue);
			THIS.Do.M_compile_block(L_Br);
			int END_3 = L_Br.Count;
			for (int I = 0; I < END_3; I++)
			{
				AL4_object.Object_assign_hard(ref L_S, L_Br.get_obj(I).Obj);
				if ((AL4_system.global_activity_counter -= 1) < 0)
				{
					AL4_system.check_long_operation();
				}
				((C_Assign)L_A.Obj.write).F_Block_.Add(L_S);
				((C_Fun)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(L_S);
			}
			((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Want_semicolon((AL4_system.Localize_str[ 178 + C_Fun.First_localize_item])+" "+AL4_system.Str(((C_Assign)L_A.Obj).F_Line + 1));
			// Operation 6 excludes the setter path, which needs operation 7, so F_Dest is still
			// the parsed target and restoring its variable's flags reaches the same variable.
			if (L_4)
			{
				((C_Var)((C_Expr)((C_Expr)((C_Assign)L_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Var_arg.Obj.write).F_Is_fixed = L_6;
				((C_Var)((C_Expr)((C_Expr)((C_Assign)L_A.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Var_arg.Obj.write).F_Is_temp_fixed = false;
			}
			((C_Fun)THIS.hard_link.Obj).F_Nesting.Remove(L_A);
		}
		catch(OutOfMemoryException L_exc)
		{
			AL4_system.Any_exception(L_exc);
			if ( AL4_system.Recursion_counter > 1) { throw; }
			return;
		}
		finally
		{
			THIS.hard_link.Ref_dec_hard();
			L_E.Ref_dec_hard();
			L_A.Ref_dec_hard();
			L_C.Ref_dec_hard();
			L_Br.Clear();
			L_S.Ref_dec_hard();
		}
	}
}
