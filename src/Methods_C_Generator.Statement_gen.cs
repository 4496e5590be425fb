/*
 * Writes C# source text for a compiled function body into the generator's output line list F_o,
 * using the current function and class held by the compiler in F_Comp. M_statement_gen writes a
 * marker comment for one statement and, in test mode, test-tracking lines, then hands the
 * statement to a per-kind generator chosen by its work code. M_provide_list_temps adds a
 * List_temps local to the current function once and inserts its declaration into lines already
 * written. M_gen_dispose_var and M_gen_unref_class_field_objects write release code for a local or
 * for each field of a class: Clear() for arrays and reference resets for values whose type kind is
 * 5 or 7. Each method reports an OutOfMemoryException through AL4_system.Any_exception and
 * rethrows it only when Recursion_counter exceeds 1.
 */
using AL4;

namespace AL4_project
{
	public partial class Methods_C_Generator: Methods_AL4_object
	{

		public virtual void M_provide_list_temps()
		{
			Ref_obj REF_list_temp = C_Var.NoneObj_C_Var.hard_link;
			int XU_line = 0;
			try
			{
				{
					((C_Generator) THIS.write).F_list_temps_used = true;
					// The used flag is set before this early return, so it stays true even when
					// the function already has its List_temps local.
					if (C_Generator.M_list_temps_present(((C_Compiler) THIS.F_Comp.Obj).F_Current_fun)) return;

					AL4_object.Object_assign_hard(ref REF_list_temp, C_Var.New().Obj);
					((C_Var) REF_list_temp.Obj.write).F_Line = -2;
					// The new var is linked to its function by a weak assignment, and the
					// function's F_Local_var list holds it.
					AL4_object.Object_assign_weak(ref ((C_Var) REF_list_temp.Obj.write).F_In_fun_, ((C_Compiler) THIS.F_Comp.Obj).F_Current_fun.Obj);
					((C_Var) REF_list_temp.Obj.write).F_Is_array = true;
					((C_Var) REF_list_temp.Obj).Do.CONSTRUCT();
					((C_Fun) ((C_Compiler) THIS.F_Comp.Obj).F_Current_fun.Obj).F_Local_var.Add(REF_list_temp);
					((C_Var) REF_list_temp.Obj).Do.M_Set_final_name("List_temps");
					{
						// Scans F_o backwards from the last line down to index 0; SForInit4 ends
						// at -1 so index 0 is included, e.g. with 5 lines XU_line runs 4, 3, 2, 1,
						// 0.
						int SForLimit4 = (THIS.F_o.Count) - 1;
						int SForInit4 = (0);
						--SForInit4;
						for (XU_line = SForLimit4; XU_line > SForInit4; XU_line += -1)
						{
							// Counts down the shared activity counter and calls
							// check_long_operation once it drops below zero.
							if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
							// Only a line that is exactly "{" matches, and the declaration goes
							// right after the nearest such line; if none is found nothing is
							// inserted, though the var stays in the function's locals.
							if ("{".Equals(THIS.F_o.get_str(XU_line)))
							{
								THIS.F_o.Insert(XU_line + 1, THIS.F_spaces + "var List_temps = ArrayAny.allocate_list_temps();");
								return;
							}
						} // for
					} // end block
				}
			}
			catch (System.OutOfMemoryException EX_XC_1)
			{
				AL4_system.Any_exception(EX_XC_1);
				if (AL4_system.Recursion_counter > 1) throw;
			} // catch
			finally
			{
				// Runs on both the early return and normal exit, dropping the hard reference held
				// through REF_list_temp.
				REF_list_temp.Ref_dec_hard();
			} // finally
		}

		/// <summary>
		/// Writes one line per field of X_Class, indented four spaces past F_spaces, that releases
		/// that field on THIS.
		/// </summary>
		public virtual void M_gen_unref_class_field_objects(Ref_obj X_Class)
		{
			Ref_obj REF_field = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				{
					{
						int SForLimit1 = (((C_Type) X_Class.Obj).F_Field.Count);
						for (int field_index = 0; field_index < SForLimit1; field_index++)
						{
							AL4_object.Object_assign_hard(ref REF_field, ((C_Type) X_Class.Obj).F_Field.get_obj(field_index).Obj);
							if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
							// Arrays that are not fixed are cleared whatever their element type.
							if ((((C_Var) REF_field.Obj).F_Is_array) && (!((C_Var) REF_field.Obj).F_Is_fixed))
							{
								((C_Generator) THIS.write).F_o.Add(THIS.F_spaces + "    THIS." + ((C_Var) REF_field.Obj).Do.M_Final_name() + ".Clear();");
							}
							else
							{
								if (((C_Var) REF_field.Obj).F_Is_array)
								{
									// A fixed array is cleared only when its type kind is 5 or 7,
									// and continue skips the reference reset below; other fixed
									// arrays fall through and match none of the later checks, so
									// nothing is written for them.
									if (AL4_system.ArrayContains(new byte[] {5, 7}, ((C_Type) ((C_Var) REF_field.Obj).F_Type_.Obj).F_Kind))
									{
										((C_Generator) THIS.write).F_o.Add(THIS.F_spaces + "    THIS." + ((C_Var) REF_field.Obj).Do.M_Final_name() + ".Clear();");
										continue;
									}
								} // end block
								// A field of kind 5 or 7 marked weak is reset weakly to its type's
								// NoneObj_ instance; otherwise kind 5 is reset hard, and kind 7 is
								// reset hard with the type name qualified by its enclosing class
								// from F_In_class_. Fields of other kinds get no line.
								if (AL4_system.ArrayContains(new byte[] {5, 7}, ((C_Type) ((C_Var) REF_field.Obj).F_Type_.Obj).F_Kind) && ((C_Var) REF_field.Obj).Do.M_Is_weak())
								{
									((C_Generator) THIS.write).F_o.Add(THIS.F_spaces + "    AL4_object.Object_assign_weak(ref THIS." + ((C_Var) REF_field.Obj).Do.M_Final_name() + ", " + ((C_Type) ((C_Var) REF_field.Obj).F_Type_.Obj).F_Final_name + ".NoneObj_" + ((C_Type) ((C_Var) REF_field.Obj).F_Type_.Obj).F_Final_name + ");");
								}
								else
								if (((C_Type) ((C_Var) REF_field.Obj).F_Type_.Obj).F_Kind == 5)
								{
									((C_Generator) THIS.write).F_o.Add(THIS.F_spaces + "    AL4_object.Object_assign_hard(ref THIS." + ((C_Var) REF_field.Obj).Do.M_Final_name() + ", " + ((C_Type) ((C_Var) REF_field.Obj).F_Type_.Obj).F_Final_name + ".NoneObj_" + ((C_Type) ((C_Var) REF_field.Obj).F_Type_.Obj).F_Final_name + ");");
								}
								else
								if (((C_Type) ((C_Var) REF_field.Obj).F_Type_.Obj).F_Kind == 7)
								{
									((C_Generator) THIS.write).F_o.Add(THIS.F_spaces + "    AL4_object.Object_assign_hard(ref THIS." + ((C_Var) REF_field.Obj).Do.M_Final_name() + ", " + ((C_Type) ((C_Type) ((C_Var) REF_field.Obj).F_Type_.Obj).F_In_class_.Obj).F_Final_name + "." + ((C_Type) ((C_Var) REF_field.Obj).F_Type_.Obj).F_Final_name + ".NoneObj_" + ((C_Type) ((C_Var) REF_field.Obj).F_Type_.Obj).F_Final_name + ");");
								}
							} // end block
						} // for
					} // end block
				}
			}
			catch (System.OutOfMemoryException EX_XC_1)
			{
				AL4_system.Any_exception(EX_XC_1);
				if (AL4_system.Recursion_counter > 1) throw;
			} // catch
			finally
			{
				REF_field.Ref_dec_hard();
			} // finally
		}

		/// <summary>
		/// Writes one release line for variable X_V: Clear() for arrays, Ref_dec_hard() for kinds 5
		/// and 7, nothing otherwise.
		/// </summary>
		public virtual void M_gen_dispose_var(Ref_obj X_V)
		{
			try
			{
				{
					if (((C_Var) X_V.Obj).F_Is_array)
					{
						// An array with no final name takes the last entry of F_Names before being
						// written, e.g. names ["a", "b"] give "b.Clear();".
						if ("".Equals(((C_Var) X_V.Obj).Do.M_Final_name()))
						{
							((C_Var) X_V.Obj).Do.M_Set_final_name(((C_Var) X_V.Obj).F_Names.get_str(((C_Var) X_V.Obj).F_Names.Count - 1));
						}

						((C_Generator) THIS.write).F_o.Add(THIS.F_spaces + ((C_Var) X_V.Obj).Do.M_Final_name() + ".Clear();");
					}
					else if (AL4_system.ArrayContains(new byte[] {5, 7}, ((C_Type) ((C_Var) X_V.Obj).F_Type_.Obj).F_Kind))
					{
						((C_Generator) THIS.write).F_o.Add(THIS.F_spaces + ((C_Var) X_V.Obj).Do.M_Final_name() + ".Ref_dec_hard();");
					}
				}
			}
			catch (System.OutOfMemoryException EX_XC_1)
			{
				AL4_system.Any_exception(EX_XC_1);
				if (AL4_system.Recursion_counter > 1) throw;
			} // catch
		}

		/// <summary>
		/// Writes the code for one statement X_St, adding lines to F_o.
		/// </summary>
		public virtual void M_statement_gen(Ref_obj X_St)
		{
			int XU_line = 0;
			string XU_class_prefix = "";
			string XU_test_line_entry = "";
			// Keeps a hard reference on THIS while the statement is written; the finally block
			// releases it.
			THIS.hard_link.Count += Ref_obj.HARD_REF;
			try
			{
				{
					((C_Generator) THIS.write).F_close_br = false;
					((C_Generator) THIS.write).F_o.Add(THIS.F_spaces + "// stmt: " + AL4_system.Str(((C_Statement) X_St.Obj).F_Total_stmt) + " (Line:" + AL4_system.Str((((C_Statement) X_St.Obj).F_Line + 1)) + ")");
					// The INLINE note is appended to the marker comment just added, which is the
					// last line of F_o.
					if (!"".Equals(((C_Statement) X_St.Obj).F_Inline_index))
					{
						((C_Generator) THIS.write).F_o.set_str(THIS.F_o.Count - 1, THIS.F_o.get_str(THIS.F_o.Count - 1) + " INLINE: " + ((C_Statement) X_St.Obj).F_Inline_index + " (" + AL4_system.Str(((C_Statement) X_St.Obj).F_Total_stmt) + ")");
					}

					// While test code is being generated, each statement with a positive line sets
					// Test_caller to that line.
					if ((((C_Compiler) THIS.F_Comp.Obj).F_TEST_value) && (((C_Compiler) THIS.F_Comp.Obj).Do.M_Generating_test()) && (((C_Statement) X_St.Obj).F_Line > 0))
					{
						((C_Generator) THIS.write).F_o.Add(THIS.F_spaces + "AL4_system.Test_caller = ");
						if (((C_Type) ((C_Compiler) THIS.F_Comp.Obj).F_Current_class.Obj).F_Modifiers.get_bool(0))
						{
							((C_Generator) THIS.write).F_o.set_str(THIS.F_o.Count - 1, THIS.F_o.get_str(THIS.F_o.Count - 1) + "AL4_system.Test_caller % 1000000L + " + AL4_system.Str(((C_Statement) X_St.Obj).F_Line) + " * 1000000L;");
						}
						else
						{
							((C_Generator) THIS.write).F_o.set_str(THIS.F_o.Count - 1, THIS.F_o.get_str(THIS.F_o.Count - 1) + AL4_system.Str(((C_Statement) X_St.Obj).F_Line) + ";");
						}
					}

					// Outside test generation, statements with work codes 7 and 15 are not
					// tracked.
					if ((((C_Compiler) THIS.F_Comp.Obj).F_TEST_value) && (!((C_Compiler) THIS.F_Comp.Obj).Do.M_Generating_test()) && (((C_Statement) X_St.Obj).F_Line > 0) && (((C_Statement) X_St.Obj).F_Work != 7) && (((C_Statement) X_St.Obj).F_Work != 15))
					{
						{
							int SForInit10 = (THIS.F_tcl.Count);
							int SForLimit11 = ((((C_Statement) X_St.Obj).F_Line) + 1);
							for (XU_line = SForInit10; XU_line < SForLimit11; XU_line++)
							{
								if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
								((C_Generator) THIS.write).F_tcl.Add(-1);
							}
						} // end block
						// The entry is set to 0 unless the function is trivial and class modifier
						// 1 is set.
						if ((((C_Fun) ((C_Compiler) THIS.F_Comp.Obj).F_Current_fun.Obj).F_Is_trivial == false) || (!((C_Type) ((C_Compiler) THIS.F_Comp.Obj).F_Current_class.Obj).F_Modifiers.get_bool(1)))
						{
							((C_Generator) THIS.write).F_tcl.set_int(((C_Statement) X_St.Obj).F_Line, 0);
						}

						// The class name prefix is added only when function modifier 3 is false.
						if (((C_Fun) ((C_Compiler) THIS.F_Comp.Obj).F_Current_fun.Obj).F_Modifiers.get_bool(3) == false)
						{
							XU_class_prefix = ((C_Type) ((C_Compiler) THIS.F_Comp.Obj).F_Current_class.Obj).F_Final_name + ".";
						}

						// The written test checks the entry for 0 first, so only the first
						// Test_caller value is stored for that line.
						XU_test_line_entry = XU_class_prefix + "test_lines_" + ((C_Type) ((C_Compiler) THIS.F_Comp.Obj).F_Current_class.Obj).F_Final_name + "[" + AL4_system.Str(((C_Statement) X_St.Obj).F_Line) + "]";
						((C_Generator) THIS.write).F_o.Add(THIS.F_spaces + "if (" + XU_test_line_entry + " == 0) " + XU_test_line_entry + " = AL4_system.Test_caller;");
					}

					((C_Generator) THIS.write).F_line_current_statement = THIS.F_o.Count;
					// Each case views the statement through As_obj with the NoneObj default of its
					// expected class; cases 0 and 1 add the string they return, the others write
					// their own lines, and codes with no case, such as 12, write nothing.
					switch (((C_Statement) X_St.Obj).F_Work)
					{
						case 0:
							((C_Generator) THIS.write).F_o.Add(THIS.Do.M_generate_assign(AL4_system.As_obj(X_St, C_Assign.NoneObj_C_Assign.hard_link)));
							break;
						case 1:
							((C_Generator) THIS.write).F_o.Add(THIS.Do.M_generate_append(AL4_system.As_obj(X_St, C_Assign.NoneObj_C_Assign.hard_link)));
							break;
						case 2:
							THIS.Do.M_generate_output(AL4_system.As_obj(X_St, C_Assign.NoneObj_C_Assign.hard_link));
							break;
						case 3:
							THIS.Do.M_generate_input(AL4_system.As_obj(X_St, C_Assign.NoneObj_C_Assign.hard_link));
							break;
						case 4:
							THIS.Do.M_generate_break(AL4_system.As_obj(X_St, C_For.NoneObj_C_For.hard_link));
							break;
						case 5:
							THIS.Do.M_generate_cont(AL4_system.As_obj(X_St, C_For.NoneObj_C_For.hard_link));
							break;
						case 6:
							THIS.Do.M_generate_return(AL4_system.As_obj(X_St, C_Case.NoneObj_C_Case.hard_link));
							break;
						case 7:
						case 8:
							THIS.Do.M_gen_case(AL4_system.As_obj(X_St, C_Case.NoneObj_C_Case.hard_link));
							break;
						case 9:
							THIS.Do.M_generate_for(AL4_system.As_obj(X_St, C_For.NoneObj_C_For.hard_link));
							break;
						case 10:
							THIS.Do.M_generate_push(AL4_system.As_obj(X_St, C_Assign.NoneObj_C_Assign.hard_link));
							break;
						case 11:
							THIS.Do.M_generate_stop(AL4_system.As_obj(X_St, C_Case.NoneObj_C_Case.hard_link));
							break;
						case 13:
							THIS.Do.M_generate_assert(AL4_system.As_obj(X_St, C_Case.NoneObj_C_Case.hard_link));
							break;
						case 14:
							// The nested block is written only when the compiler is not in F_Final
							// mode and the statement is not marked F_Ignore.
							if ((((C_Compiler) THIS.F_Comp.Obj).F_Final == false) && (((C_Assign) AL4_system.As_obj(X_St, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Ignore == false))
							{
								THIS.Do.M_generate_block(((C_Statement) X_St.Obj).F_Block_);
							}

							break;
						case 15:
							THIS.Do.M_gen_comment_block(AL4_system.As_obj(X_St, C_Assign.NoneObj_C_Assign.hard_link));
							break;
					}
				}
			}
			catch (System.OutOfMemoryException EX_XC_1)
			{
				// Out of memory is reported here, and the exception is rethrown only when
				// Recursion_counter is above 1.
				AL4_system.Any_exception(EX_XC_1);
				if (AL4_system.Recursion_counter > 1) throw;
			} // catch
			finally
			{
				THIS.hard_link.Ref_dec_hard();
			} // finally
		}
	} // class Methods_C_Generator
} // namespace
