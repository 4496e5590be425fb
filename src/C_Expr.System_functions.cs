/*
 * Turns built-in names met during parsing into expression nodes for the compiler. M_system_const
 * maps a fixed constant name to the compiler's existing constant variable, or the TEST name to a
 * call of the compiler's test function. M_System_function_traditional parses a parenthesised call
 * of a built-in function, checks its argument types, and builds a call expression. When that check
 * fails it rewinds the parser, so the name can be read another way. New call nodes are added to
 * the current function's F_All_expr list, and local hard references are released in finally
 * blocks. M_loop_variable_is_out tells whether a variable is the control variable of any for
 * statement in the current function's nesting list.
 */
using System;

namespace AL4_project
{
	public partial class C_Expr : AL4.AL4_object
	{
		/// <summary>
		/// Returns a new expression for a built-in constant or for TEST, or the none expression
		/// when X_id is none of these names. The switch compares X_id exactly as given, unlike the
		/// function lookup below, which upper-cases the name first, so a lower-case "true" yields
		/// none here.
		/// </summary>
		public static AL4.Ref_obj M_system_const(string X_id, AL4.Ref_obj X_Parse, int X_pos)
		{
			// Result and V_const_var start as the shared none objects, so an unmatched name skips
			// the wrapping step and returns none.
			AL4.Ref_obj Result = NoneObj_C_Expr.hard_link;
			AL4.Ref_obj V_const_var = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				switch (X_id)
				{
					case "NONE":
						// Each constant case only picks the compiler's existing constant variable;
						// the expression that wraps it is built once after the switch.
						AL4.AL4_object.Object_assign_hard(ref V_const_var, ((C_Compiler)M_comp(X_Parse).Obj).F_NONE_c.Obj);
						break;
					case "TRUE":
						AL4.AL4_object.Object_assign_hard(ref V_const_var, ((C_Compiler)M_comp(X_Parse).Obj).F_TRUE_c.Obj);
						break;
					case "FALSE":
						AL4.AL4_object.Object_assign_hard(ref V_const_var, ((C_Compiler)M_comp(X_Parse).Obj).F_FALSE_c.Obj);
						break;
					case "INF":
					// INF and INFINITY are synonyms for the same constant.
					case "INFINITY":
						AL4.AL4_object.Object_assign_hard(ref V_const_var, ((C_Compiler)M_comp(X_Parse).Obj).F_INFINITY_c.Obj);
						break;
					case "NAN":
						AL4.AL4_object.Object_assign_hard(ref V_const_var, ((C_Compiler)M_comp(X_Parse).Obj).F_NAN_c.Obj);
						break;
					case "TEST":
						// TEST builds an operation-2 expression, the same operation the
						// function-call builders below use, weakly bound to the compiler's
						// F_TEST_f function and registered in the current function's expression
						// list; it returns before the constant handling.
						AL4.AL4_object.Object_assign_hard(ref Result, New().Obj);
						((C_Expr)Result.Obj.write).F_Operation = 2;
						AL4.AL4_object.Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Fun_, ((C_Compiler)M_comp(X_Parse).Obj).F_TEST_f.Obj);
						((C_Expr)Result.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
						((C_Expr)Result.Obj.write).F_At_pos = X_pos;
						((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(Result);
						return Result;
				}
				// A constant was found: wrap it in an operation-11 expression that carries the
				// variable in F_Var_arg and records the parser's current line and the caller's
				// position X_pos.
				if (!AL4.AL4_system.Is_none(V_const_var))
				{
					AL4.AL4_object.Object_assign_hard(ref Result, New().Obj);
					((C_Expr)Result.Obj.write).F_Operation = 11;
					AL4.AL4_object.Object_assign_hard(ref ((C_Expr)Result.Obj.write).F_Var_arg, V_const_var.Obj);
					((C_Expr)Result.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
					((C_Expr)Result.Obj.write).F_At_pos = X_pos;
				}
				// Ownership of Result passes to the caller; the finally block releases only
				// V_const_var.
				return Result;
			}
			catch (OutOfMemoryException V_E)
			{
				// Out-of-memory is reported through Any_exception; when Recursion_counter is above
				// 1 the exception is rethrown to the outer level, otherwise parsing goes on with a
				// none expression.
				AL4.AL4_system.Any_exception(V_E);
				if (AL4.AL4_system.Recursion_counter > 1)
					throw;
				return NoneObj_C_Expr.hard_link;
			}
			finally
			{
				// Balances the hard reference taken on V_const_var on every exit path, including
				// the TEST early return.
				V_const_var.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Parses a built-in call NAME(args) when X_Id names a known system function and a '('
		/// follows, returning the call expression or none. Names are upper-cased first, so matching
		/// ignores case. When the arguments fail that function's type check it returns none and
		/// restores the parser position, leaving the caller free to treat the identifier
		/// differently.
		/// </summary>
		public static AL4.Ref_obj M_System_function_traditional(string X_Id, AL4.Ref_obj X_Parse, int X_Pos)
		{
			AL4.Ref_obj Result = NoneObj_C_Expr.hard_link;
			int V_save_pos = 0;
			AL4.Ref_obj V_arg1 = NoneObj_C_Expr.hard_link;
			bool V_ok = false;
			AL4.Ref_obj V_sysfun = C_Fun.NoneObj_C_Fun.hard_link;
			AL4.Ref_obj V_call = NoneObj_C_Expr.hard_link;
			AL4.Ref_obj V_arg2 = NoneObj_C_Expr.hard_link;
			AL4.Ref_obj V_type1 = C_Type.NoneObj_C_Type.hard_link;
			AL4.Ref_obj V_type2 = C_Type.NoneObj_C_Type.hard_link;
			AL4.Ref_obj V_arg3 = NoneObj_C_Expr.hard_link;
			AL4.Ref_obj V_type3 = C_Type.NoneObj_C_Type.hard_link;
			try
			{
				// Saved before '(' is consumed, so a rejected call can rewind the parser to where
				// it stood on entry.
				V_save_pos = ((C_Parser)X_Parse.Obj).F_Pos;
				// One-argument functions. The name test runs first, so M_Symbol consumes '(' only
				// for listed names; an unlisted name leaves the parser untouched and V_call stays
				// none.
				if (AL4.AL4_system.ArrayContains<string>(new string[] { "COUNT", "CLEAR", "LEN", "LENGTH", "NAME", "INDEX", "STR", "STRING", "INT", "INTEGER", "NEXT", "PREV", "PREVIOUS", "FIRST", "LAST", "CLONE", "DISMISS" }, C_String_functions.M_Upper(X_Id)) && ((C_Parser)X_Parse.Obj).Do.M_Symbol("("))
				{
					// Each argument is parsed with M_Recognize, kept with the noincref assignment,
					// and registered in the current function's expression list before the closing
					// symbol is required.
					AL4.AL4_object.Object_assign_hard_noincref(ref V_arg1, M_Recognize(X_Parse).Obj);
					((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(V_arg1);
					((C_Parser)X_Parse.Obj).Do.M_Wait(")");
					// Default check for this group: the argument must not be an array. Most cases
					// below narrow it further by type kind, while COUNT and CLEAR invert it to
					// require an array.
					V_ok = !((C_Expr)V_arg1.Obj).Do.M_Is_array();
					switch (C_String_functions.M_Upper(X_Id))
					{
						case "COUNT":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Count.Obj);
							V_ok = ((C_Expr)V_arg1.Obj).Do.M_Is_array();
							break;
						case "CLEAR":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Clear.Obj);
							V_ok = ((C_Expr)V_arg1.Obj).Do.M_Is_array();
							break;
						case "LEN":
						case "LENGTH":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Len.Obj);
							// LEN keeps the non-array test and adds kind 3; NAME, NEXT, FIRST and
							// LAST do the same with kind 4, and CLONE and DISMISS with kind 7.
							V_ok = V_ok && ((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind == 3;
							break;
						case "NAME":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Name.Obj);
							V_ok = V_ok && ((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind == 4;
							break;
						case "INDEX":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Index.Obj);
							// INDEX accepts only an argument whose F_Var_arg variable is flagged
							// as a loop variable.
							V_ok = V_ok && ((C_Var)((C_Expr)V_arg1.Obj).F_Var_arg.Obj).F_Is_loop == true;
							break;
						case "STR":
						case "STRING":
							// STR picks its conversion by the argument's kind: kind 0, kind 2, and
							// kinds 1 or 6 each map to their own system function. Any other kind
							// is reported through M_Err with the localized message and the kind's
							// name.
							if (((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind == 0)
								AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_BoolStr.Obj);
							else if (((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind == 2)
								AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_RealStr.Obj);
							else if (AL4.AL4_system.ArrayContains<byte>(new byte[] { 1, 6 }, ((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind))
								AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Str.Obj);
							else
								((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[39 + First_localize_item] + ": " + C_Type.Names_E_kind_type[((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind]);
							break;
						case "INT":
						case "INTEGER":
							// INT dispatches the same way on kinds 2, 4 and 3, with its own
							// localized error for the rest.
							if (((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind == 2)
								AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_RealInt.Obj);
							else if (((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind == 4)
								AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_EnumInt.Obj);
							else if (((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind == 3)
								AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_StrInt.Obj);
							else
								((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[40 + First_localize_item] + ": " + C_Type.Names_E_kind_type[((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind]);
							break;
						case "NEXT":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Next.Obj);
							V_ok = V_ok && ((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind == 4;
							break;
						case "PREV":
						case "PREVIOUS":
							// PREV and PREVIOUS add no kind test, so any non-array argument
							// passes.
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Previous.Obj);
							break;
						case "FIRST":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_First.Obj);
							V_ok = V_ok && ((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind == 4;
							break;
						case "LAST":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Last.Obj);
							V_ok = V_ok && ((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind == 4;
							break;
						case "CLONE":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Clone.Obj);
							V_ok = V_ok && ((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind == 7;
							break;
						case "DISMISS":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Dismiss.Obj);
							V_ok = V_ok && ((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind == 7;
							break;
					}
					// The call node is operation 2 with a weak link to the chosen system function;
					// its argument goes into F_Items_, and the node is registered like its
					// argument.
					AL4.AL4_object.Object_assign_hard(ref V_call, New().Obj);
					((C_Expr)V_call.Obj.write).F_Operation = 2;
					AL4.AL4_object.Object_assign_weak(ref ((C_Expr)V_call.Obj.write).F_Fun_, V_sysfun.Obj);
					((C_Expr)V_call.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
					((C_Expr)V_call.Obj.write).F_At_pos = X_Pos;
					((C_Expr)V_call.Obj.write).F_Items_.Add(V_arg1);
					((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(V_call);
				}
				else if (AL4.AL4_system.ArrayContains<string>(new string[] { "FIND", "INSERT", "ALLOCATE", "DELETE", "REMOVE", "HEX", "HEXADECIMAL", "SHIFTL", "SHIFT_LEFT", "SHIFTLEFT", "SHIFTR", "SHIFT_RIGHT", "SHIFTRIGHT", "ROTATEL", "ROTATE_LEFT", "ROTATELEFT", "ROTATER", "ROTATE_RIGHT", "ROTATERIGHT" }, C_String_functions.M_Upper(X_Id)) && ((C_Parser)X_Parse.Obj).Do.M_Symbol("("))
				{
					// Two-argument functions: both arguments are parsed in order, separated by ','
					// and closed by ')'.
					AL4.AL4_object.Object_assign_hard_noincref(ref V_arg1, M_Recognize(X_Parse).Obj);
					((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(V_arg1);
					((C_Parser)X_Parse.Obj).Do.M_Wait(",");
					AL4.AL4_object.Object_assign_hard_noincref(ref V_arg2, M_Recognize(X_Parse).Obj);
					((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(V_arg2);
					((C_Parser)X_Parse.Obj).Do.M_Wait(")");
					// Collection functions need an array as first argument; the others need a
					// non-array. Deleting or removing from a kind-5 argument also flags the
					// current function through F_Is_deleting_obj.
					if (AL4.AL4_system.ArrayContains<string>(new string[] { "FIND", "INSERT", "ALLOCATE", "DELETE", "REMOVE" }, C_String_functions.M_Upper(X_Id)))
					{
						if (((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind == 5 && AL4.AL4_system.ArrayContains<string>(new string[] { "DELETE", "REMOVE" }, C_String_functions.M_Upper(X_Id)))
							((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Is_deleting_obj = true;
						V_ok = ((C_Expr)V_arg1.Obj).Do.M_Is_array();
					}
					else
						V_ok = !((C_Expr)V_arg1.Obj).Do.M_Is_array();
					// Generic rule for the whole group: the second argument is a non-array of kind
					// 1 or 6. FIND, INSERT and REMOVE overwrite V_ok below with their own rules;
					// ALLOCATE, DELETE, HEX and the shift and rotate names keep this one.
					V_ok = V_ok && !((C_Expr)V_arg2.Obj).Do.M_Is_array();
					V_ok = V_ok && AL4.AL4_system.ArrayContains<byte>(new byte[] { 1, 6 }, ((C_Type)((C_Expr)V_arg2.Obj).Do.M_Type_expr().Obj).F_Kind);
					// Both types are fetched once here for the INSERT and REMOVE checks.
					AL4.AL4_object.Object_assign_hard(ref V_type1, ((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj);
					AL4.AL4_object.Object_assign_hard(ref V_type2, ((C_Expr)V_arg2.Obj).Do.M_Type_expr().Obj);
					switch (C_String_functions.M_Upper(X_Id))
					{
						case "FIND":
							// FIND on an array searches for an item; otherwise it is a string
							// search. Both branches replace V_ok, so the array-first rule above
							// does not apply: FIND(s, t) with two non-array kind-3 arguments
							// passes through the string branch even though the generic check
							// failed.
							if (((C_Expr)V_arg1.Obj).Do.M_Is_array())
							{
								AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Find_item.Obj);
								// Differing kinds pass only when the item is kind 1 or 6 and the
								// array is kind 2, 1 or 6, for example a kind-1 item in a kind-2
								// array; equal kinds always pass at this step.
								if (((C_Type)((C_Expr)V_arg2.Obj).Do.M_Type_expr().Obj).F_Kind != ((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind)
									V_ok = AL4.AL4_system.ArrayContains<byte>(new byte[] { 1, 6 }, ((C_Type)((C_Expr)V_arg2.Obj).Do.M_Type_expr().Obj).F_Kind) && AL4.AL4_system.ArrayContains<byte>(new byte[] { 2, 1, 6 }, ((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind);
								else
									V_ok = true;
								// For kind 4 both expressions must yield the very same type
								// object, not merely the same kind.
								V_ok = V_ok && (((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind != 4 || ((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj == ((C_Expr)V_arg2.Obj).Do.M_Type_expr().Obj);
								V_ok = V_ok && !((C_Expr)V_arg2.Obj).Do.M_Is_array();
							}
							else
							{
								AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Find_str.Obj);
								V_ok = !((C_Expr)V_arg1.Obj).Do.M_Is_array() && !((C_Expr)V_arg2.Obj).Do.M_Is_array() && ((C_Type)((C_Expr)V_arg1.Obj).Do.M_Type_expr().Obj).F_Kind == 3 && ((C_Type)((C_Expr)V_arg2.Obj).Do.M_Type_expr().Obj).F_Kind == 3;
							}
							break;
						case "INSERT":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Insert.Obj);
							// INSERT and REMOVE rebuild V_ok the same way: array first, non-array
							// second, and either equal kinds or a kind 1 or 6 value with a kind 1,
							// 6 or 2 array. A kind-3 value with a kind-3 array therefore passes,
							// although the generic kind 1 or 6 rule would reject it.
							V_ok = ((C_Expr)V_arg1.Obj).Do.M_Is_array();
							V_ok = V_ok && !((C_Expr)V_arg2.Obj).Do.M_Is_array();
							V_ok = V_ok && (((C_Type)V_type2.Obj).F_Kind == ((C_Type)V_type1.Obj).F_Kind || (AL4.AL4_system.ArrayContains<byte>(new byte[] { 1, 6, 2 }, ((C_Type)V_type1.Obj).F_Kind) && AL4.AL4_system.ArrayContains<byte>(new byte[] { 1, 6 }, ((C_Type)V_type2.Obj).F_Kind)));
							V_ok = V_ok && (((C_Type)V_type1.Obj).F_Kind != 4 || V_type1.Obj == V_type2.Obj);
							break;
						case "REMOVE":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Remove.Obj);
							V_ok = ((C_Expr)V_arg1.Obj).Do.M_Is_array();
							V_ok = V_ok && !((C_Expr)V_arg2.Obj).Do.M_Is_array();
							V_ok = V_ok && (((C_Type)V_type2.Obj).F_Kind == ((C_Type)V_type1.Obj).F_Kind || (AL4.AL4_system.ArrayContains<byte>(new byte[] { 1, 6, 2 }, ((C_Type)V_type1.Obj).F_Kind) && AL4.AL4_system.ArrayContains<byte>(new byte[] { 1, 6 }, ((C_Type)V_type2.Obj).F_Kind)));
							V_ok = V_ok && (((C_Type)V_type1.Obj).F_Kind != 4 || V_type1.Obj == V_type2.Obj);
							break;
						case "ALLOCATE":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Allocate.Obj);
							break;
						case "DELETE":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Delete.Obj);
							break;
						case "HEX":
						case "HEXADECIMAL":
							// HEX and the shift and rotate names only select their function; their
							// validity is the generic check above.
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_StrHex16.Obj);
							break;
						case "SHIFTL":
						case "SHIFT_LEFT":
						case "SHIFTLEFT":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Shl.Obj);
							break;
						case "SHIFTR":
						case "SHIFT_RIGHT":
						case "SHIFTRIGHT":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Shr.Obj);
							break;
						case "ROTATEL":
						case "ROTATE_LEFT":
						case "ROTATELEFT":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Rol.Obj);
							break;
						case "ROTATER":
						case "ROTATE_RIGHT":
						case "ROTATERIGHT":
							AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Ror.Obj);
							break;
					}
					AL4.AL4_object.Object_assign_hard(ref V_call, New().Obj);
					((C_Expr)V_call.Obj.write).F_Operation = 2;
					AL4.AL4_object.Object_assign_weak(ref ((C_Expr)V_call.Obj.write).F_Fun_, V_sysfun.Obj);
					((C_Expr)V_call.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
					((C_Expr)V_call.Obj.write).F_At_pos = X_Pos;
					((C_Expr)V_call.Obj.write).F_Items_.Add(V_arg1);
					((C_Expr)V_call.Obj.write).F_Items_.Add(V_arg2);
					((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(V_call);
				}
				else if ("SWAP".Equals(C_String_functions.M_Upper(X_Id)) && ((C_Parser)X_Parse.Obj).Do.M_Symbol("("))
				{
					// SWAP takes three arguments: an array first and then two non-array values of
					// kind 1 or 6.
					AL4.AL4_object.Object_assign_hard_noincref(ref V_arg1, M_Recognize(X_Parse).Obj);
					((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(V_arg1);
					((C_Parser)X_Parse.Obj).Do.M_Wait(",");
					AL4.AL4_object.Object_assign_hard_noincref(ref V_arg2, M_Recognize(X_Parse).Obj);
					((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(V_arg2);
					((C_Parser)X_Parse.Obj).Do.M_Wait(",");
					AL4.AL4_object.Object_assign_hard_noincref(ref V_arg3, M_Recognize(X_Parse).Obj);
					((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(V_arg3);
					((C_Parser)X_Parse.Obj).Do.M_Wait(")");
					AL4.AL4_object.Object_assign_hard(ref V_type2, ((C_Expr)V_arg2.Obj).Do.M_Type_expr().Obj);
					AL4.AL4_object.Object_assign_hard(ref V_type3, ((C_Expr)V_arg3.Obj).Do.M_Type_expr().Obj);
					V_ok = ((C_Expr)V_arg1.Obj).Do.M_Is_array();
					V_ok = V_ok && !((C_Expr)V_arg2.Obj).Do.M_Is_array();
					V_ok = V_ok && !((C_Expr)V_arg3.Obj).Do.M_Is_array();
					V_ok = V_ok && AL4.AL4_system.ArrayContains<byte>(new byte[] { 1, 6 }, ((C_Type)V_type2.Obj).F_Kind);
					V_ok = V_ok && AL4.AL4_system.ArrayContains<byte>(new byte[] { 1, 6 }, ((C_Type)V_type3.Obj).F_Kind);
					AL4.AL4_object.Object_assign_hard(ref V_sysfun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Swap.Obj);
					AL4.AL4_object.Object_assign_hard(ref V_call, New().Obj);
					((C_Expr)V_call.Obj.write).F_Operation = 2;
					AL4.AL4_object.Object_assign_weak(ref ((C_Expr)V_call.Obj.write).F_Fun_, V_sysfun.Obj);
					((C_Expr)V_call.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
					((C_Expr)V_call.Obj.write).F_At_pos = X_Pos;
					((C_Expr)V_call.Obj.write).F_Items_.Add(V_arg1);
					((C_Expr)V_call.Obj.write).F_Items_.Add(V_arg2);
					((C_Expr)V_call.Obj.write).F_Items_.Add(V_arg3);
					((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(V_call);
				}
				// A call was built but failed its check: drop it and rewind the parser to
				// V_save_pos so the name can be parsed another way.
				if (!AL4.AL4_system.Is_none(V_call) && !V_ok)
				{
					AL4.AL4_object.Object_assign_hard(ref V_call, NoneObj_C_Expr.hard_link.Obj);
					((C_Parser)X_Parse.Obj.write).F_Pos = V_save_pos;
				}
				// Result takes its own reference to the call, or to none, since the finally block
				// releases V_call.
				AL4.AL4_object.Object_assign_hard(ref Result, V_call.Obj);
				return Result;
			}
			catch (OutOfMemoryException V_E)
			{
				// Same out-of-memory handling as in M_system_const.
				AL4.AL4_system.Any_exception(V_E);
				if (AL4.AL4_system.Recursion_counter > 1)
					throw;
				return NoneObj_C_Expr.hard_link;
			}
			finally
			{
				// Releases every local hard reference on all exit paths, including after a
				// rejected call.
				V_arg1.Ref_dec_hard();
				V_sysfun.Ref_dec_hard();
				V_call.Ref_dec_hard();
				V_arg2.Ref_dec_hard();
				V_type1.Ref_dec_hard();
				V_type2.Ref_dec_hard();
				V_arg3.Ref_dec_hard();
				V_type3.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Returns false when X_V is the control variable of a for statement in the current
		/// function's F_Nesting list, and true otherwise, including when the list is empty.
		/// </summary>
		public static bool M_loop_variable_is_out(AL4.Ref_obj X_Parse, AL4.Ref_obj X_V)
		{
			bool Result = false;
			AL4.Ref_obj V_nesting_st = C_Statement.NoneObj_C_Statement.hard_link;
			try
			{
				// The count is read once before the loop.
				for (int V_nesting_count = ((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Nesting.Count, V_nesting_index = 0; V_nesting_index < V_nesting_count; V_nesting_index++)
				{
					AL4.AL4_object.Object_assign_hard(ref V_nesting_st, ((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Nesting.get_obj(V_nesting_index).Obj);
					// During long scans, check_long_operation is called whenever the shared
					// activity counter drops below zero.
					if (--AL4.AL4_system.global_activity_counter < 0)
						AL4.AL4_system.check_long_operation();
					// As_obj substitutes the none C_For for statements of other kinds; only an
					// exact object match with a for statement's F_Var ends the search.
					if (X_V.Obj == ((C_For)AL4.AL4_system.As_obj(V_nesting_st, C_For.NoneObj_C_For.hard_link).Obj).F_Var.Obj)
						return Result;
				}
				// No listed for statement uses X_V as its variable, so it counts as outside every
				// loop.
				Result = true;
				return Result;
			}
			finally
			{
				// Releases the last nesting statement taken during the scan, whether the method
				// returned early or not.
				V_nesting_st.Ref_dec_hard();
			}
		}
	}
}
