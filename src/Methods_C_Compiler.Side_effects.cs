/*
 * Releases the compiler's held objects on destruction, and walks statement blocks and expression
 * trees to find which of them have side effects. M_Check_expressions_for_side_effects loops over a
 * block's statements and, for each kind of statement, calls M_check_expressions_of_statement on
 * its expressions and calls itself on nested blocks. M_check_expressions_of_statement recurses
 * through an expression's arguments and items, and calls back into the block walker for statement
 * lists attached to the expression. When two parts have side effects, or one has them while
 * another reads fields, the expression goes to M_side_effects_in_expr. Both walkers share the
 * AL4_system recursion counter and activity counter, and when F_Defined_name contains
 * $NO_SIDE_EFFECTS every block walk returns false at once.
 */
using AL4;
namespace AL4_project
{
	// $OBJECT_DECL
	public partial class Methods_C_Compiler  : AL4.Methods_AL4_object
	{
		// $Implicit_constructor
		public override void DESTRUCT()
		{
			// All release steps sit in the finally block and end with base.DESTRUCT, so the base
			// class is torn down only after this class's own fields are reset.
			try
			{	
			}
			finally
			{
				// Each object field is hard-assigned the None object of its own type rather than
				// null, so afterwards it no longer points at the object it held.
				AL4.AL4_object.Object_assign_hard(ref THIS.F_TYPE_BOOL, C_Type.NoneObj_C_Type);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_TYPE_BYTE, C_Type.NoneObj_C_Type);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_TYPE_INT, C_Type.NoneObj_C_Type);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_TYPE_REAL, C_Type.NoneObj_C_Type);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_TYPE_STR, C_Type.NoneObj_C_Type);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_TYPE_OBJ, C_Type.NoneObj_C_Type);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_TYPE_ENUM, C_Type.NoneObj_C_Type);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_TRUE_c, C_Var.NoneObj_C_Var);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_FALSE_c, C_Var.NoneObj_C_Var);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_NONE_c, C_Var.NoneObj_C_Var);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_N0_c, C_Var.NoneObj_C_Var);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_N1_c, C_Var.NoneObj_C_Var);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_M1_c, C_Var.NoneObj_C_Var);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_e0, C_Expr.NoneObj_C_Expr);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_e1, C_Expr.NoneObj_C_Expr);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_em1, C_Expr.NoneObj_C_Expr);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_e_Max_int, C_Expr.NoneObj_C_Expr);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_EMPTY_str, C_Var.NoneObj_C_Var);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_TEST_f, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_THIS_var, C_Var.NoneObj_C_Var);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_THIS_expr, C_Expr.NoneObj_C_Expr);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_INFINITY_c, C_Var.NoneObj_C_Var);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_NAN_c, C_Var.NoneObj_C_Var);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Index, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Len, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Count, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Name, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Find_str, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Clear, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Insert, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Delete, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Allocate, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Remove, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Find_item, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Swap, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Str, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_RealStr, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_BoolStr, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_StrInt, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_RealInt, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_EnumInt, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_StrHex16, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_First, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Next, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Previous, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Last, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Shl, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Shr, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Rol, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Ror, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Compare_substrings, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Compare_substr1, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Clone, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_SYSFUN_Dismiss, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_Enumeration_wait, C_Type.NoneObj_C_Type);
				// The three timing fields use the None object of the nested St_date_time type.
				AL4.AL4_object.Object_assign_hard(ref THIS.F_Time_start0, C_Date_time.St_date_time.NoneObj_St_date_time);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_Time_start1, C_Date_time.St_date_time.NoneObj_St_date_time);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_Time_finished, C_Date_time.St_date_time.NoneObj_St_date_time);
				// Collection fields are emptied in place rather than replaced.
				THIS.F_Changed_classes.Clear();
				THIS.F_Defined_name.Clear();
				THIS.F_Defined_value.Clear();
				THIS.F_Source_files.Clear();
				THIS.F_Source_paths.Clear();
				THIS.F_Source_test_paths.Clear();
				THIS.F_Copy_files.Clear();
				THIS.F_Copy_for_class.Clear();
				THIS.F_Copy_files_test.Clear();
				THIS.F_All_classes.Clear();
				THIS.F_Removed_classes.Clear();
				THIS.F_All_class_names.Clear();
				THIS.F_Incremented.Clear();
				AL4.AL4_object.Object_assign_hard(ref THIS.F_Current_class, C_Type.NoneObj_C_Type);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_Current_fun, C_Fun.NoneObj_C_Fun);
				AL4.AL4_object.Object_assign_hard(ref THIS.F_Current_array, C_Expr.NoneObj_C_Expr);
				// These two are the only fields reset with Object_assign_weak; every other object
				// field here uses Object_assign_hard.
				AL4.AL4_object.Object_assign_weak(ref THIS.F_prev_class_, C_Type.NoneObj_C_Type);
				AL4.AL4_object.Object_assign_weak(ref THIS.F_prev_class_w_, C_Type.NoneObj_C_Type);
				THIS.F_cache_dir.Clear();
				THIS.F_Functions_used.Clear();
				THIS.F_observed.Clear();
				THIS.F_Classes_objects_created.Clear();
				THIS.F_Classes_used.Clear();
				base.DESTRUCT();
			}
		}
	} // Class Methods_C_Compiler
	public partial class Methods_C_Compiler
	{
		// ;@t=;

		// ;@t=;
		// Check expressions of statements for side effects;
		public virtual bool M_Check_expressions_for_side_effects(AL4.Ref_obj X_F, AL4.ArrayObjHard X_B)
		{
			// The depth check runs before the increment and outside the try. A call that throws
			// here therefore leaves the counter unchanged and runs no finally of its own; its
			// caller's catch handles the exception.
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException(); };
			AL4.AL4_system.Recursion_counter++;
			// R_result_f holds only the current statement's finding. L_nested_has_side_effects_f
			// accumulates over all statements and is what the method returns.
			bool R_result_f = false;
			bool L_nested_has_side_effects_f = false;
			// The locals start at the None objects' hard links, so the finally block can release
			// them even when the loop never assigns them, as with an empty block.
			AL4.Ref_obj L_s_r = C_Statement.NoneObj_C_Statement.hard_link;
			AL4.Ref_obj L_as_r = C_Assign.NoneObj_C_Assign.hard_link;
			bool L_assignment_f = false;
			try
			{
				// ;@oper=if;@condition;@Do=expression;
				if (((C_Compiler)THIS.hard_link.Obj).F_Defined_name.Contains("$NO_SIDE_EFFECTS"))
				{
					 // .F_Defined_name;@oper=contains;@param=$NO_SIDE_EFFECTS;
					return R_result_f;
				}
				;
				L_nested_has_side_effects_f = false;
				// Count is read once before the loop, so the loop visits the statements present at
				// the start.
				for (int L_i = X_B.Count, L_it = 0 ; L_it < L_i ; L_it++)
				{
					// ;@oper=+1;@call=;@Do=next value;
					AL4.AL4_object.Object_assign_hard(ref L_s_r, X_B.get_obj(L_it).Obj);
					// ;@oper=assign;@dest=L_s;@source=X_B.get_obj(L_it);@Do=deref;
					if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
						// The shared activity counter drops by one per statement, and
						// check_long_operation is called only once it falls below zero.
						AL4.AL4_system.check_long_operation();
					};
					// ;@oper=select;@select=L_s.F_Work;
					switch (((C_Statement)L_s_r.Obj).F_Work)
					{
					// Kinds 0 to 3, 10 and 11 are all read as C_Assign.
					case 0: // ;@work=;
					case 1: // ;@work=;
					case 2: // ;@work=;
					case 3: // ;@work=;
					case 10: // ;@work=;	
					case 11: // ;@work=;
						// F_Dest and F_Source are checked in separate calls, so both are always
						// visited, unlike the || chains of the other kinds. Afterwards, for kind 1
						// only, a source with side effects sends F_Dest to M_side_effects_in_expr
						// when F_Dest is operation 7, or when it is operation 6 whose F_Arg1_ is
						// operation 7.
						AL4.AL4_object.Object_assign_hard(ref L_as_r, AL4.AL4_system.As_obj(L_s_r, C_Assign.NoneObj_C_Assign.hard_link).Obj);
						 // ;@oper=assign;@dest=L_as;@source=As_obj(L_s,=C_Assign);@Do=deref;
						R_result_f = THIS.Do.M_check_expressions_of_statement(X_F, L_s_r, ((C_Assign)L_as_r.Obj).F_Dest);
						 // ;@oper=assign;@dest=R_result_f;@source=This.Check_expressions_of_statement(X_F,L_s,.F_Dest);
						L_assignment_f = THIS.Do.M_check_expressions_of_statement(X_F, L_s_r, ((C_Assign)L_as_r.Obj).F_Source);
						 // ;@oper=assign;@dest=L_assignment_f;@source=This.Check_expressions_of_statement(X_F,L_s,.F_Source);
						R_result_f = R_result_f ? true : L_assignment_f;
						 // ;@oper=assign-;@dest=R_result_f;@expr1=R_result_f;@operation=or;@expr2=L_assignment_f;
						if (((C_Statement)L_s_r.Obj).F_Work == 1  // ;@oper=if;@condition=.F_Work=assignment;
						 && ((C_Expr)((C_Assign)L_as_r.Obj).F_Dest.Obj).F_Operation == 7  // ;@oper=and;@condition=.F_Dest.F_Operation=field;
						 && L_assignment_f != false)  // ;@oper=and;@condition=L_assignment_f;
						{
							// ;@Do=expression;
							C_Compiler.M_side_effects_in_expr(X_F, L_s_r, ((C_Assign)L_as_r.Obj).F_Dest);
							 // ;@oper=command;@call=M_side_effects_in_expr;
						}
						else if (((C_Statement)L_s_r.Obj).F_Work == 1  // ;@oper=elseif;@condition=.F_Work=assignment;
						 && ((C_Expr)((C_Assign)L_as_r.Obj).F_Dest.Obj).F_Operation == 6  // ;@oper=and;@condition=.F_Dest.F_Operation=select;
						 && ((C_Expr)((C_Expr)((C_Assign)L_as_r.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Operation == 7)  // ;@oper=and;@condition=.F_Dest.F_Arg1_.F_Operation=field;
						{
							// ;@Do=expression;
							if (L_assignment_f) 
							{
								// ;@Do=expression;
								C_Compiler.M_side_effects_in_expr(X_F, L_s_r, ((C_Assign)L_as_r.Obj).F_Dest);
								 // ;@oper=command;@call=M_side_effects_in_expr;
							}
						};
						// When neither side has side effects but F_Dest is operation 7, the result
						// is whether the type of F_Dest's F_Arg1_ has F_Kind 5. For example,
						// assigning a plain value through a field whose owner's type has kind 5
						// still counts as a side effect.
						if (!R_result_f && ((C_Expr)((C_Assign)L_as_r.Obj).F_Dest.Obj).F_Operation == 7) 
						{
							// ;@oper=if;@condition=!R_result_f and;@Do=elseif;@oper=and;@condition=.F_Dest.F_Operation=field;
							R_result_f = ((C_Type)((C_Expr)((C_Expr)((C_Assign)L_as_r.Obj).F_Dest.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind == 5;
							 // ;@oper=assign;@dest=R_result_f;@source=.F_Arg1_.Type_expr;@Do=first field;@oper=is;@condition=.F_Kind=C_Type.c_group;
						};
						break;
					// Kinds 7, 8, 13 and 14 are read as C_Case, and their condition is checked
					// first. Because || short-circuits, the nested F_Block_ is walked only when
					// the condition reported no side effects.
					case 7: // ;@work=;
					case 8: // ;@work=;
					case 13: // ;@work=;
					case 14: // ;@work=;
						R_result_f = THIS.Do.M_check_expressions_of_statement(X_F, L_s_r, ((C_Case)AL4.AL4_system.As_obj(L_s_r, C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition);
						 // ;@oper=assign;@dest=R_result_f;@source=This.Check_expressions_of_statement(X_F,L_s,As_obj(L_s,=C_Case.),.F_Condition);
						R_result_f = R_result_f || THIS.Do.M_Check_expressions_for_side_effects(X_F, ((C_Statement)L_s_r.Obj).F_Block_);
						 // ;@oper=assign+;@dest=R_result_f;@operation=or;@expr=This.Check_expressions_for_side_effects(X_F,L_s,.F_Block_);
						break;
					// For statements check F_Array, F_Range1, F_Range2 and then F_Block_ in that
					// order. Each stage is reached only while all earlier ones reported none.
					case 9: // ;@work=C_Statement.c_for;
						R_result_f = THIS.Do.M_check_expressions_of_statement(X_F, L_s_r, ((C_For)AL4.AL4_system.As_obj(L_s_r, C_For.NoneObj_C_For.hard_link).Obj).F_Array);
						 // ;@oper=assign;@dest=R_result_f;@source=This.Check_expressions_of_statement(X_F,L_s,As_obj(L_s,=C_For.),.F_Array);
						R_result_f = R_result_f || THIS.Do.M_check_expressions_of_statement(X_F, L_s_r, ((C_For)AL4.AL4_system.As_obj(L_s_r, C_For.NoneObj_C_For.hard_link).Obj).F_Range1);
						 // ;@oper=assign+;@dest=R_result_f;@operation=or;@expr=This.Check_expressions_of_statement(X_F,L_s,As_obj(L_s,=C_For.),.F_Range1);
						R_result_f = R_result_f || THIS.Do.M_check_expressions_of_statement(X_F, L_s_r, ((C_For)AL4.AL4_system.As_obj(L_s_r, C_For.NoneObj_C_For.hard_link).Obj).F_Range2);
						 // ;@oper=assign+;@dest=R_result_f;@operation=or;@expr=This.Check_expressions_of_statement(X_F,L_s,As_obj(L_s,=C_For.),.F_Range2);
						R_result_f = R_result_f || THIS.Do.M_Check_expressions_for_side_effects(X_F, ((C_Statement)L_s_r.Obj).F_Block_);
						 // ;@oper=assign+;@dest=R_result_f;@operation=or;@expr=This.Check_expressions_for_side_effects(X_F,L_s,.F_Block_);
						break;
					// Kind 15 and unlisted kinds leave R_result_f as it was after the previous
					// statement. The accumulator already includes that value, so the returned
					// result does not change.
					case 15: // ;@work=C_Statement.c_throw;
						break;
					default:
						break;
					}
					 // ;@oper=select-;@select=L_s.F_Work;
					L_nested_has_side_effects_f = L_nested_has_side_effects_f ? true : R_result_f;
					 // ;@oper=assign-;@dest=L_nested_has_side_effects_f;@expr1=L_nested_has_side_effects_f;@operation=or;@expr2=R_result_f;;
				};
				R_result_f = L_nested_has_side_effects_f;
				return R_result_f;
			}
			catch (AL4.TooDeepRecursionException x0) // deep recursion
			{
				// Any_exception is called at each level the exception passes through. Levels whose
				// counter is above 1 rethrow, and the level at 1 returns false. Example: with
				// Max_recursion_deep 3 and the counter starting at 0, the fifth nested call
				// throws; the four callers, at counts 4, 3, 2 and 1, each report it, the first
				// three rethrow and the outermost returns false.
				AL4.AL4_system.Any_exception(x0);
				if (AL4.AL4_system.Recursion_counter > 1) { throw; };
				return false;
			}
			finally
			{
				// The decrement and the releases run on every exit, including early returns and
				// rethrows, which keeps the shared counter balanced.
				AL4.AL4_system.Recursion_counter--;
				L_s_r.Ref_dec_hard();
				L_as_r.Ref_dec_hard();
			}
		}

		// ;@t=;
		public virtual bool M_check_expressions_of_statement(AL4.Ref_obj X_F, AL4.Ref_obj X_St, AL4.Ref_obj X_E)
		{
			// This uses the same depth guard and catch scheme as the block walker. Both walkers
			// share one counter, so recursion through blocks, F_Before_assign_ and F_Assignments_
			// all counts toward one limit.
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException(); };
			AL4.AL4_system.Recursion_counter++;
			bool R_result_f = false;
			bool L_nested_has_side_effects_f = false;
			// L_count counts parts that report side effects. L_count_elements counts parts that
			// report none but for which M_accessing_fields returns true.
			int L_count = 0;
			int L_count_elements = 0;
			AL4.Ref_obj L_x_r = C_Expr.NoneObj_C_Expr.hard_link;
			try
			{
				// A None expression returns false before any of its parts, F_Before_assign_
				// included, is examined.
				if (AL4.AL4_system.Is_none(X_E) /*check o not none*/)
				{
					 // ;@oper=if;@condition=Is_none(X_E);
					return R_result_f;
				}
				;
				// Side effects found in F_Before_assign_ enter most results below through this
				// flag. Operation 0, unlisted operations and the early returns at the
				// two-side-effect checks return without it.
				L_nested_has_side_effects_f = THIS.Do.M_Check_expressions_for_side_effects(X_F, ((C_Expr)X_E.Obj).F_Before_assign_);
				 // ;@oper=first if;@condition=;@Do=;
				switch (((C_Expr)X_E.Obj).F_Operation)
				{
				// With no items, operation 1 uses F_Arg1_ and F_Arg2_. Each operand counts once:
				// as a side effect if it has one, otherwise as field access if M_accessing_fields
				// says so.
				case 1: // c_all_bracket;
					// ;@Do=not nested;
					L_count = 0;
					 // ;@oper=assign;@dest=L_count;@source=0;
					L_count_elements = 0;
					 // ;@oper=assign;@dest=L_count_elements;@source=0;
					if (((C_Expr)X_E.Obj).F_Items_.Count == 0) 
					{
						 // .F_Items_.Count;@oper=zero;
						if (THIS.Do.M_check_expressions_of_statement(X_F, X_St, ((C_Expr)X_E.Obj).F_Arg1_)) 
						{
							 // .F_Arg1_;
							L_count = L_count + 1;
							 // ;@oper=command;@call=L_count++;
						}
						else if (C_Compiler.M_accessing_fields(((C_Expr)X_E.Obj).F_Arg1_)) 
						{
							 // .F_Arg1_;
							L_count_elements = L_count_elements + 1;
							 // ;@oper=command;@call=L_count_elements++;
						};
						if (THIS.Do.M_check_expressions_of_statement(X_F, X_St, ((C_Expr)X_E.Obj).F_Arg2_)) 
						{
							 // .F_Arg2_;
							L_count = L_count + 1;
							 // ;@oper=command;@call=L_count++;
						}
						else if (C_Compiler.M_accessing_fields(((C_Expr)X_E.Obj).F_Arg2_)) 
						 // .F_Arg2_;
						{
							L_count_elements = L_count_elements + 1;
							 // ;@oper=command;@call=L_count_elements++;
						};
						// The expression goes to M_side_effects_in_expr when both operands have
						// side effects. It also goes there when one operand has them, the other
						// reads fields, and F_Sign is in the listed set. Example: sign 2 with a
						// side-effecting left operand and a field-reading right operand gives
						// L_count 1, L_count_elements 1 and a match; a sign outside the list needs
						// L_count 2.
						if (L_count > 0 && L_count_elements > 0 && AL4.AL4_system.ArrayContains(new byte[]{20/*c_div*/, 0/*c_null*/, 1/*c_times*/, 2/*c_plus*/, 3/*c_minus*/, 4/*c_is*/, 8/*c_le*/, 9/*c_ge*/, 5/*c_or*/, 6/*c_and*/, 7/*c_not*/}, ((C_Expr)X_E.Obj).F_Sign)
						 || L_count >= 2) 
						{
							// if any of argument has a side effect this block has or two arguments have side effects
							C_Compiler.M_side_effects_in_expr(X_F, X_St, X_E);
							 // ;@oper=command;@call=M_side_effects_in_expr;
						};
						// The result is true if either operand had side effects, otherwise it is
						// the F_Before_assign_ finding.
						R_result_f = L_count > 0 ? true : L_nested_has_side_effects_f;
						 // ;@oper=assign;@dest=R_result_f;@source=L_count > 0 ? true : L_nested_has_side_effects_f;
						return R_result_f;
						 // ;@oper=return;@expr=R_result_f;
					};
					int L_nv_306_3, L_item_3;
					// With items, each item is counted in order and the check runs after every
					// item. The item that completes the mix, or brings the second side effect, is
					// the one passed on. Example: a side-effecting item followed by a
					// field-reading item gives counts 1/0 and then 1/1, so the second item is
					// handed over.
					for (L_nv_306_3 = ((C_Expr)X_E.Obj).F_Items_.Count, L_item_3 = 0; L_item_3 < L_nv_306_3; L_item_3++)
					{
						AL4.AL4_object.Object_assign_hard(ref L_x_r, ((C_Expr)X_E.Obj).F_Items_.get_obj(L_item_3).Obj);
						 // ;@oper=assign;@dest=L_x;@source=.F_Items_.get_obj(L_item);@Do=deref;
						if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
							AL4.AL4_system.check_long_operation();
						};
						if (THIS.Do.M_check_expressions_of_statement(X_F, X_St, L_x_r)) 
						{
							 // L_x;
							L_count = L_count + 1;
							 // ;@oper=command;@call=L_count++;
						}
						else if (C_Compiler.M_accessing_fields(L_x_r)) 
						 // L_x;
						{
							L_count_elements = L_count_elements + 1;
							 // ;@oper=command;@call=L_count_elements++;
						};
						if (L_count > 0 && L_count_elements > 0 || L_count >= 2) 
						{
							// The early return yields R_result_f, which is still false on this
							// path, so neither the items' side effects nor F_Before_assign_ reach
							// the caller.
							C_Compiler.M_side_effects_in_expr(X_F, X_St, L_x_r);
							 // L_x;
							// if 2 or more arguments with side effects
							// if any of arguments modify object and access items then save any of them
							return R_result_f;
							 // ;@oper=return;@expr=R_result_f;
						}
						 // ;@oper=command;@call=;@Do=next with return;
					};
					// These are declared inside case 1's section but used by the loop under cases
					// 2 to 4. C# gives all sections of a switch one scope, and that loop assigns
					// them before use.
					int L_nv_337_3, L_item_4;
					// This is reached only when no item triggered the check: at most one item had
					// side effects, and if one did, no item read fields.
					R_result_f = L_count > 0 ? true : L_nested_has_side_effects_f;
					 // R_result_f;@oper=assign;@source=L_count > 0 ? true : L_nested_has_side_effects_f;
					break;
				// Operations 2 to 4 count only side effects, with no field-access test, and pass
				// the whole expression on at the second side-effecting item.
				case 2: // c_all_square;
				case 3: // c_all;
				case 4: // c_all_cond;
					for (L_nv_337_3 = ((C_Expr)X_E.Obj).F_Items_.Count, L_item_4 = 0; L_item_4 < L_nv_337_3; L_item_4++)
					{
						AL4.AL4_object.Object_assign_hard(ref L_x_r, ((C_Expr)X_E.Obj).F_Items_.get_obj(L_item_4).Obj);
						 // ;@oper=assign;@dest=L_x;@source=.F_Items_.get_obj(L_item);@Do=deref;
						if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
							AL4.AL4_system.check_long_operation();
						};
						if (THIS.Do.M_check_expressions_of_statement(X_F, X_St, L_x_r)) 
						{
							 // L_x;
							L_count = L_count + 1;
							 // ;@oper=command;@call=L_count++;
						};
						if (L_count >= 2) 
						{
							// As with items under operation 1, this early return gives false to
							// the caller.
							C_Compiler.M_side_effects_in_expr(X_F, X_St, X_E);
							// if 2 or more arguments with side effects
							return R_result_f;
							 // ;@oper=return;@expr=R_result_f;
						}
						 // ;@oper=command;@call=;@Do=next with return;
					};
					// Without a second side effect, the result also takes in F_This_, the
					// F_Before_assign_ finding and the called function's M_Has_side_effects. Each
					// is consulted only while the result is still false.
					R_result_f = L_count > 0;
					 // R_result_f;@oper=assign;@source=L_count > 0;
					R_result_f = R_result_f || THIS.Do.M_check_expressions_of_statement(X_F, X_St, ((C_Expr)X_E.Obj).F_This_);
					 // R_result_f;@oper=assign-;@expr=This.check_expressions_of_statement(X_F,X_St,.F_This_);
					R_result_f = R_result_f ? true : L_nested_has_side_effects_f;
					 // R_result_f;@oper=assign-;@expr=L_nested_has_side_effects_f;
					R_result_f = R_result_f || ((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).Do.M_Has_side_effects();
					 // R_result_f;@oper=assign+;@dest=R_result_f;@operation=or;@expr=.F_Fun_.Has_side_effects;@Do=.F_Fun_.Deref;@oper=;
					break;
				// Select checks all three arguments without an early exit. It applies the
				// mix-or-two rule with no sign filter and passes the whole expression on.
				case 6: // c_select;
					if (THIS.Do.M_check_expressions_of_statement(X_F, X_St, ((C_Expr)X_E.Obj).F_Arg1_)) 
					{
						 // .F_Arg1_;
						L_count = L_count + 1;
						 // ;@oper=command;@call=L_count++;
					}
					else if (C_Compiler.M_accessing_fields(((C_Expr)X_E.Obj).F_Arg1_)) 
					{
						 // .F_Arg1_;
						L_count_elements = L_count_elements + 1;
						 // ;@oper=command;@call=L_count_elements++;
					};
					if (THIS.Do.M_check_expressions_of_statement(X_F, X_St, ((C_Expr)X_E.Obj).F_Arg2_)) 
					{
						 // .F_Arg2_;
						L_count = L_count + 1;
						 // ;@oper=command;@call=L_count++;
					}
					else if (C_Compiler.M_accessing_fields(((C_Expr)X_E.Obj).F_Arg2_)) 
					{
						 // .F_Arg2_;
						L_count_elements = L_count_elements + 1;
						 // ;@oper=command;@call=L_count_elements++;
					};
					if (THIS.Do.M_check_expressions_of_statement(X_F, X_St, ((C_Expr)X_E.Obj).F_Arg3_)) 
					{
						 // .F_Arg3_;
						L_count = L_count + 1;
						 // ;@oper=command;@call=L_count++;
					}
					else if (C_Compiler.M_accessing_fields(((C_Expr)X_E.Obj).F_Arg3_)) 
					{
						 // .F_Arg3_;
						L_count_elements = L_count_elements + 1;
						 // ;@oper=command;@call=L_count_elements++;
					};
					if (L_count > 0 && L_count_elements > 0 || L_count >= 2) 
					{
						C_Compiler.M_side_effects_in_expr(X_F, X_St, X_E);
						// if 2 or more arguments with side effects
						// if any of arguments modify object and access items then save any of them
					};
					R_result_f = L_count > 0 ? true : L_nested_has_side_effects_f;
					 // R_result_f;@oper=assign;@source=L_count > 0 ? true : L_nested_has_side_effects_f;
					break;
				// Only F_Arg1_ is walked for these operations.
				case 5: // c_ternary_cond;
				case 7: // c_field;
					R_result_f = THIS.Do.M_check_expressions_of_statement(X_F, X_St, ((C_Expr)X_E.Obj).F_Arg1_) ? true : L_nested_has_side_effects_f;
					 // R_result_f;@oper=assign;@source=This.check_expressions_of_statement(X_F,X_St,.F_Arg1_)? true: L_nested_has_side_effects_f;
					break;
				case 8: // c_one;
					// Operation 8 walks its F_Assignments_ statement list with the block walker,
					// so $NO_SIDE_EFFECTS also makes that walk return false.
					R_result_f = THIS.Do.M_Check_expressions_for_side_effects(X_F, ((C_Expr)X_E.Obj).F_Assignments_) ? true : L_nested_has_side_effects_f;
					 // R_result_f;@oper=assign;@source=this.Check_expressions_for_side_effects(X_F,.F_Assignments_)? true: L_nested_has_side_effects_f;
					break;
				// As with operations 5 and 7, only F_Arg1_ is walked here.
				case 10: // c_return;
				case 12: // c_cast;
				case 13: // c_is;
				case 14: // c_if;
				case 15: // c_new;
					R_result_f = THIS.Do.M_check_expressions_of_statement(X_F, X_St, ((C_Expr)X_E.Obj).F_Arg1_) ? true : L_nested_has_side_effects_f;
					 // R_result_f;@oper=assign;@source=This.check_expressions_of_statement(X_F,X_St,.F_Arg1_)? true: L_nested_has_side_effects_f;
					break;
				// Null and unlisted operations return false and ignore the F_Before_assign_
				// finding.
				case 0: // c_null;
					break;
				default:
					break;
				}
				 // ;@oper=select-;@select=.F_Operation;
				return R_result_f;
				 // ;@oper=return;@expr=R_result_f;
			}
			catch (AL4.TooDeepRecursionException x0) // deep recursion
			{
				// This catch works as in the block walker: every level reports the exception, and
				// only the level at count 1 returns false.
				AL4.AL4_system.Any_exception(x0);
				if (AL4.AL4_system.Recursion_counter > 1) { throw; };
				return false;
			}
			finally
			{
				// This runs on every exit, so the shared counter is restored and the item local is
				// released even after an early return.
				AL4.AL4_system.Recursion_counter--;
				L_x_r.Ref_dec_hard();
			}
		}
	} // Class Methods_C_Compiler
} // Package AL4_project
