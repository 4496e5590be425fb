/*
 * Turns constant values, array literals, "as object" casts and object-creation expressions into C#
 * source text. Each method reads the type kind of its input, either a variable's F_Type_ or an
 * expression's M_Type_expr, picks the C# spelling for that kind, and for arrays joins the text
 * that M_gen_expr yields for each item. The three expression methods that hold objects raise
 * THIS's hard count on entry and drop it in finally. DESTRUCT clears the generator's collections
 * and resets its object fields to their none objects before base destruction.
 */
using System;
using AL4;

namespace AL4_project
{
	public partial class Methods_C_Generator : AL4.Methods_AL4_object
	{
		// ***** Additional methods *****
		public virtual string M_gen_const_value(AL4.Ref_obj X_V)
		{
			// Stays empty for any kind the switch does not match.
			string Result = "";
			try
			{
				switch (((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind)
				{
					case 0: // Bool_type
					{
						if (((C_Var)X_V.Obj).F_Bool_c)
						{
							Result = "true";
						}
						else
						{
							Result = "false";
						}
						break;
					}
					case 1: case 4: case 6: // Int_type || Char_type || Uchar_type
					{
						Result = AL4_system.Str(((C_Var)X_V.Obj).F_Int_c);
						break;
					}
					case 2: // Real_type
					{
						Result = AL4_system.Str(((C_Var)X_V.Obj).F_Real_c);
						// The compiler's shared INFINITY constant is recognized by object
						// identity, before the text already built from the value is looked at.
						if (X_V.Obj == ((C_Compiler)THIS.F_Comp.Obj).F_INFINITY_c.Obj)
						{
							Result = "double.PositiveInfinity";
							return Result;
						}
						// Other infinite values are caught by value, and the sign chooses
						// NegativeInfinity or PositiveInfinity.
						if (C_Mathematics.M_Is_INF(((C_Var)X_V.Obj).F_Real_c))
						{
							if (((C_Var)X_V.Obj).F_Real_c < 0)
							{
								Result = "double.NegativeInfinity";
							}
							else
							{
								Result = "double.PositiveInfinity";
							}
							return Result;
						}
						// NaN is matched either as the compiler's NAN constant object or by value.
						if (X_V.Obj == ((C_Compiler)THIS.F_Comp.Obj).F_NAN_c.Obj || C_Mathematics.M_Is_NAN(((C_Var)X_V.Obj).F_Real_c))
						{
							Result = "double.NaN";
							return Result;
						}
						// A whole number such as 3 becomes "3.0", so the C# literal stays a
						// double; text that already holds a point or an e/E exponent is left as
						// is.
						if (!Result.Contains(".") && ! C_String_functions.M_Lower(Result).Contains("e"))
						{
							Result = Result + ".0";
						}
						break;
					}
					case 3: // Str_type
					{
						Result = C_Generator.M_as_str(((C_Var)X_V.Obj).F_Str_c);
						break;
					}
					case 5: case 7: // Type_object || Variant_type
					{
						((C_Parser)((C_Type)((C_Compiler)THIS.F_Comp.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line = ((C_Var)X_V.Obj).F_Line;
						// The parser line set just above makes an error point at the constant's
						// source line. Only the variable of the compiler's THIS expression becomes
						// "THIS"; any other object or variant constant is reported as an error and
						// yields empty text.
						if (X_V.Obj == ((C_Expr)((C_Compiler)THIS.F_Comp.Obj).F_THIS_expr.Obj).F_Var_arg.Obj)
						{
							Result = "THIS";
						}
						else
						{
							((C_Compiler)THIS.F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[35 + C_Generator.First_localize_item]);
						}
						break;
					}
				}
				return Result;
			}
			catch (System.OutOfMemoryException Exc)
			{
				AL4_system.Any_exception(Exc);
				// Out-of-memory is reported through Any_exception; it is rethrown when
				// Recursion_counter is above 1, otherwise empty text is returned.
				if (AL4_system.Recursion_counter > 1)
					throw;
				return ""; 
			}
		}
		public virtual string M_gen_as_obj(AL4.Ref_obj X_E)
		{
			string Result = "";
			string Tname = "";
			string Class_name = "";
			// The extra hard count keeps the generator referenced while nested generation runs;
			// finally undoes it on every exit.
			THIS.hard_link.Count += Ref_obj.HARD_REF;
			try // Finally
			{
				Tname = ((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_Final_name;
				// Kind 7 types are named through their enclosing class (F_In_class_), so the class
				// name and a dot are prefixed.
				if (((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_Kind == 7)
				{
					Class_name = ((C_Type)((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_In_class_.Obj).F_Final_name + ".";
				}
				// For a type T with no enclosing class, this gives "AL4_system.As_obj(<expr>,
				// T.NoneObj_T.hard_link)".
				Result = "AL4_system.As_obj(" + THIS.Do.M_gen_expr(((C_Expr)X_E.Obj).F_Arg1_) + ", " + Class_name + Tname + ".NoneObj_" + Tname + ".hard_link)";
				return Result;
			}
			finally
			{
				THIS.hard_link.Ref_dec_hard();
			}
			;

		}
		public virtual string M_gen_array(AL4.Ref_obj X_E)
		{
			string Result = "";
			// Two names are used: index 0 is the FixA wrapper suffix and index 1 is the C# element
			// type.
			DynAStr Cast_names = new DynAStr();
			AL4.Ref_obj X_item = C_Expr.NoneObj_C_Expr.hard_link;
			THIS.hard_link.Count += Ref_obj.HARD_REF;
			try // Finally
			{
				switch (((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_Kind)
				{
					case 0: // Bool_type
					{
						Cast_names.Add("Bool");
						Cast_names.Add("bool");
						break;
					}
					case 4: case 6: // Char_type || Uchar_type
					{
						Cast_names.Add("Byte");
						Cast_names.Add("byte");
						break;
					}
					case 1: // Int_type
					{
						Cast_names.Add("Int");
						Cast_names.Add("int");
						break;
					}
					case 2: // Real_type
					{
						Cast_names.Add("Real");
						Cast_names.Add("double");
						break;
					}
					case 3: // Str_type
					{
						Cast_names.Add("Str");
						Cast_names.Add("string");
						break;
					}
					case 5: case 7: // Type_object || Variant_type
					{
						((C_Compiler)THIS.F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[36 + C_Generator.First_localize_item]);
						break;
					}
				}
				// For an Int array this starts "new FixAInt(new int[]{".
				Result = "new FixA" + Cast_names.get_str(0) + "(new " + Cast_names.get_str(1) + "[]{";
				int D_lim = ((C_Expr)X_E.Obj).F_Items_.Count;
				for(int D_ct = 0; D_ct < D_lim; D_ct++)
				{
					// Each item is hard-assigned to X_item, so it stays referenced during
					// M_gen_expr; the last one is released in finally.
					AL4_object.Object_assign_hard(ref X_item, ((C_Expr)X_E.Obj).F_Items_.get_obj(D_ct).Obj);
					// Counts down shared work, so check_long_operation runs once the counter drops
					// below zero.
					AL4_system.global_activity_counter--;
					if (AL4_system.global_activity_counter < 0)
					{
						AL4_system.check_long_operation();
					}
					Result += THIS.Do.M_gen_expr(X_item) + ", ";
				}
				// Cuts the tail where the loop left a comma and space after the last item, then
				// closes both the initializer and the wrapper call.
				Result = AL4_system.Substring(Result, 0, Result.Length - 1 - 2) + "})";
				return Result;
			}
			catch (System.OutOfMemoryException Exc)
			{
				AL4_system.Any_exception(Exc);
				if (AL4_system.Recursion_counter > 1)
					throw;
				return ""; 
			}
			finally
			{
				THIS.hard_link.Ref_dec_hard();
				Cast_names.Clear();
				// Releases the last item held by the loop, or the none object if there were no
				// items.
				X_item.Ref_dec_hard();
			}
			;

		}
		public virtual string M_gen_const_array(AL4.Ref_obj X_E)
		{
			string Result = "";
			DynAStr Cast_names = new DynAStr();
			AL4.Ref_obj X_item = C_Expr.NoneObj_C_Expr.hard_link;
			THIS.hard_link.Count += Ref_obj.HARD_REF;
			try // Finally
			{
				switch (((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_Kind)
				{
					case 0: // Bool_type
					{
						Cast_names.Add("Bool");
						Cast_names.Add("bool");
						break;
					}
					case 4: case 6: // Char_type || Uchar_type
					{
						Cast_names.Add("Byte");
						Cast_names.Add("byte");
						break;
					}
					case 1: // Int_type
					{
						Cast_names.Add("Int");
						Cast_names.Add("int");
						break;
					}
					case 2: // Real_type
					{
						Cast_names.Add("Real");
						Cast_names.Add("double");
						break;
					}
					case 3: // Str_type
					{
						Cast_names.Add("Str");
						Cast_names.Add("string");
						break;
					}
					case 5: case 7: // Type_object || Variant_type
					{
						((C_Compiler)THIS.F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[37 + C_Generator.First_localize_item]);
						break;
					}
				}
				// Unlike M_gen_array, no FixA wrapper is added, so two ints give "new int[]{1,
				// 2}".
				Result = "new " + Cast_names.get_str(1) + "[]{";
				int D_lim = ((C_Expr)X_E.Obj).F_Items_.Count;
				for(int D_ct = 0; D_ct < D_lim; D_ct++)
				{
					AL4_object.Object_assign_hard(ref X_item, ((C_Expr)X_E.Obj).F_Items_.get_obj(D_ct).Obj);
					AL4_system.global_activity_counter--;
					if (AL4_system.global_activity_counter < 0)
					{
						AL4_system.check_long_operation();
					}
					Result += THIS.Do.M_gen_expr(X_item) + ", ";
				}
				// Same tail cut as M_gen_array, but only the initializer brace is closed.
				Result = AL4_system.Substring(Result, 0, Result.Length - 1 - 2) + "}";
				return Result;
			}
			catch (System.OutOfMemoryException Exc)
			{
				AL4_system.Any_exception(Exc);
				if (AL4_system.Recursion_counter > 1)
					throw;
				return ""; 
			}
			finally
			{
				THIS.hard_link.Ref_dec_hard();
				Cast_names.Clear();
				X_item.Ref_dec_hard();
			}
			;

		}
		public virtual string M_gen_new_obj(AL4.Ref_obj X_E)
		{
			string Result = "";
			// The creation expression is kept by hard reference in F_new_init until it is replaced
			// or DESTRUCT resets it.
			AL4_object.Object_assign_hard(ref ((C_Generator)THIS.hard_link.Obj.write).F_new_init, X_E.Obj);
			// A type named Foo yields "Foo.New()", and kind 7 prefixes its enclosing class name,
			// giving "Outer.Foo.New()".
			Result = ((C_Type)((C_Expr)X_E.Obj).F_Type_obj_.Obj).F_Final_name + ".New()";
			if (((C_Type)((C_Expr)X_E.Obj).F_Type_obj_.Obj).F_Kind == 7)
			{
				Result = ((C_Type)((C_Type)((C_Expr)X_E.Obj).F_Type_obj_.Obj).F_In_class_.Obj).F_Final_name + "." + Result;
			}
			return Result;
		}

		// ***** Constructors *****
		public override void CONSTRUCT()
		{
			base.CONSTRUCT();
		}
		public override void DESTRUCT()
		{
			try // Finally
			{
				; // body
			}
			finally
			{
				// Cleanup sits in finally so it runs even if the body throws. Object fields are
				// set to none objects rather than null, and base.DESTRUCT runs last.
				THIS.F_Rtti_all_types.Clear();
				AL4_object.Object_assign_hard(ref THIS.F_Comp, C_Compiler.NoneObj_C_Compiler);
				THIS.F_o.Clear();
				THIS.F_do_not_log_classes.Clear();
				THIS.F_do_not_log_methods.Clear();
				THIS.F_tcl.Clear();
				THIS.F_All_methods.Clear();
				THIS.F_do_not_release.Clear();
				AL4_object.Object_assign_hard(ref THIS.F_current_generated_fun, C_Fun.NoneObj_C_Fun);
				THIS.F_nesting_for.Clear();
				AL4_object.Object_assign_hard(ref THIS.F_new_init, C_Expr.NoneObj_C_Expr);
				base.DESTRUCT();
			}
		}
	}
}
