/*
 * Builds compile-time pieces for a C_Type: it scans string constants made of literals and named
 * string constants, generates a static test function Calculate_constants that evaluates the type's
 * constant expressions and writes their text to a file, optimizes every method, and manages
 * saving, loading and teardown. All work goes through THIS, the type's parser F_Parse and the
 * compiler returned by M_comp(). M_Create_constants_calc creates the local Out array before it
 * calls M_gen_save_result, because M_gen_save_result finds Out by name. Each method starts its
 * Ref_obj locals as none objects and releases them in finally, so references are dropped whether
 * the method returns or throws.
 */
using System;
using AL4;
using AL4_project;
namespace AL4_project
{
	///<summary>
	///.class Methods_C_Type
	///</summary>
	public partial class Methods_C_Type : AL4.Methods_AL4_object
	{
		///<summary>
		///.type C_Type
		///</summary>
		public C_Type THIS { get { return (C_Type)This_obj; } }
		/// <summary>
		/// Binds this method set to its C_Type object; THIS casts This_obj back, so every method
		/// below reads and writes the type's fields through it.
		/// </summary>
		public Methods_C_Type(C_Type obj_this) : base() { This_obj = obj_this; }
		public Methods_C_Type() : base() { }
		///<summary>
		///.method M_Scan_string_const
		///</summary>
		public virtual string M_Scan_string_const(int X_Where)
		{
			string Result_ = "";
			// Set by an '@' and never cleared during this call; from then on CR and LF characters
			// are copied into the result instead of being skipped.
			bool at_mark = false;
			int start_ = 0;
			int end_pos_ = 0;
			bool b = false;
			Ref_obj field_type = C_Type.NoneObj_C_Type.hard_link;
			string f_name = "";
			Ref_obj field_var = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				// The scan covers the parser's current position up to one past M_Last(). The loop
				// count is fixed from these bounds, so passes are capped at end_pos_ - start_ even
				// when one pass consumes several characters; e.g. F_Pos 10 and M_Last 19 allow at
				// most 10 passes.
				start_ = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
				end_pos_ = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
				end_pos_ = end_pos_ + 1;
				for (int for_count_ = end_pos_, i = start_; i < for_count_; i++)
				{
					if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
					// A CR or LF that follows an '@' is kept literally in the constant text.
					if (("\r\n").Contains(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()) && (at_mark != false))
					{
						Result_ = Result_ + ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char();
						((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_char();
						continue;
					}
					// Any other character below space, including CR or LF before an '@', is
					// dropped. This lets a constant continue as adjacent literals on the following
					// lines.
					if (C_String_functions.M_Ord(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()) < C_String_functions.M_Ord(" "))
					{
						//"string1" newline "string2"
						((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_char();
						continue;
					}
					// An '@' turns on newline keeping for the rest of the scan and ends this pass.
					if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("@"))
					{
						at_mark = true;
						continue;
					}
					// A literal starts with '#', a double quote or the two-apostrophe sequence.
					// M_String_const(true) reads it and its text is appended, then spaces are
					// skipped before the next part.
					b = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("#");
					b = b || ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("\"");
					b = b || ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("''");
					if (b)
					{
						Result_ = Result_ + ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_String_const(true);
						((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp_only();
						continue;
					}
					// Lookups default to this type again on every pass, so a {Type}. prefix
					// applies only to the identifier directly after it.
					AL4_object.Object_assign_hard(ref field_type, THIS.hard_link.Obj);
					//{Structure.}Field_name
					if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("{"))
					{
						// A {Type}. prefix selects another type: the name in braces is resolved
						// with M_Find_type, and a '.' must follow it.
						AL4_object.Object_assign_hard(ref field_type, THIS.Do.M_Find_type(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type()).Obj);
						((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
					}
					// A character whose upper and lower forms differ is a letter, so the part is
					// read as a constant name.
					if (!(C_String_functions.M_Upper(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()).Equals(C_String_functions.M_Lower(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()))))
					{
						f_name = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
						// The name is searched among field_type's constants. The checks below
						// report through the parser's M_Err when the constant is missing, is an
						// array, or is not of string kind 3.
						AL4_object.Object_assign_hard(ref field_var, ((C_Type)field_type.Obj).Do.M_Search_const(f_name, true).Obj);
						if (AL4_system.Is_none(field_var)) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[205 + C_Type.First_localize_item] + " " + f_name + " " + AL4_system.Localize_str[206 + C_Type.First_localize_item] + " " + ((C_Type)field_type.Obj).Do.M_Whole_name());
						if (((C_Var)field_var.Obj).F_Is_array) ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[207 + C_Type.First_localize_item] + " " + f_name + " " + AL4_system.Localize_str[208 + C_Type.First_localize_item]);
						if (((C_Type)((C_Var)field_var.Obj).F_Type_.Obj).F_Kind != 3 /*STR*/)
						{
							((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[209 + C_Type.First_localize_item] + " " + f_name + " " + AL4_system.Localize_str[210 + C_Type.First_localize_item] + " " + C_Type.Names_E_kind_type[(int)((C_Type)((C_Var)field_var.Obj).F_Type_.Obj).F_Kind] + ", " + AL4_system.Localize_str[211 + C_Type.First_localize_item]);
						}
						// The named constant's stored string value is appended to the result.
						Result_ = Result_ + ((C_Var)field_var.Obj).F_Str_c;
					}
				}
				return Result_;
			}
			catch (System.OutOfMemoryException error_var_136)
			{
				// Out of memory is reported; nested calls (Recursion_counter above 1) rethrow it,
				// and the outermost call returns an empty string.
				AL4_system.Any_exception(error_var_136);
				if (AL4_system.Recursion_counter > 1) throw;
				return "";
			}
			finally
			{
				// Both lookup links are released whether the scan returns or throws.
				field_type.Ref_dec_hard();
				field_var.Ref_dec_hard();
			}
		}
		///<summary>
		///.method M_Create_constants_calc
		///</summary>
		public virtual void M_Create_constants_calc()
		{
			Ref_obj system_functions_type = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj calc_const_fun = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj out_const = C_Var.NoneObj_C_Var.hard_link;
			Ref_obj calc_const = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj save_const_t_field = C_Var.NoneObj_C_Var.hard_link;
			Ref_obj save_ds = C_Assign.NoneObj_C_Assign.hard_link;
			Ref_obj save_constants_name = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj save_constants_file = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj save_save_dynastr = C_Assign.NoneObj_C_Assign.hard_link;
			try
			{
				// A type with no constant expressions gets no Calculate_constants function.
				if ((int)((C_Type)THIS.hard_link.Obj).F_Constant_expr.Count == 0) return;
				AL4_object.Object_assign_hard(ref system_functions_type, THIS.Do.M_Find_type("{System_functions}").Obj);
				// The generated code needs Save_DynAStr_to_file from the {System_functions} type;
				// without that type a warning is issued and nothing is built.
				if (AL4_system.Is_none(system_functions_type)) { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[212 + C_Type.First_localize_item]); return; }
				// Creates a static test function named Calculate_constants with F_Line_start -1
				// that shares this type's parser, and registers it in the type's F_Test list.
				AL4_object.Object_assign_hard(ref calc_const_fun, C_Fun.New().Obj);
				((C_Fun)calc_const_fun.Obj.write).F_Line_start = -1;
				((C_Fun)calc_const_fun.Obj.write).F_Is_test = true;
				((C_Fun)calc_const_fun.Obj.write).F_A_Name_0 = "Calculate_constants";
				AL4_object.Object_assign_hard(ref ((C_Fun)calc_const_fun.Obj.write).F_Parse, ((C_Type)THIS.hard_link.Obj).F_Parse.Obj);
				((C_Fun)calc_const_fun.Obj.write).F_Modifiers.set_bool(3 /*STATIC*/, true);//void
				((C_Fun)calc_const_fun.Obj).Do.CONSTRUCT();
				((C_Type)THIS.hard_link.Obj).F_Test.Add(calc_const_fun);
				((C_Fun)calc_const_fun.Obj).Do.M_Set_final_name("Calculate_constants");
				// Local string array Out collects the output text. M_gen_save_result looks it up
				// by name in the function, so it must exist before the loop runs.
				AL4_object.Object_assign_hard(ref out_const, C_Var.New().Obj);
				((C_Var)out_const.Obj.write).F_Line = -3;
				((C_Var)out_const.Obj.write).F_Names.Add("Out");
				((C_Var)out_const.Obj.write).F_Is_array = true;
				AL4_object.Object_assign_weak(ref ((C_Var)out_const.Obj.write).F_Type_, ((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_STR.Obj);
				((C_Var)out_const.Obj).Do.CONSTRUCT();
				((C_Fun)calc_const_fun.Obj).F_Local_var.Add(out_const);
				((C_Var)out_const.Obj).Do.M_Set_final_name("Out");
				// For each constant expression, one temporary of the expression's result type
				// receives the value, and M_gen_save_result then emits the index and the value's
				// text into Out.
				for (int for_count_ = (int)((C_Type)THIS.hard_link.Obj).F_Constant_expr.Count, i = 0; i < for_count_; i++)
				{
					if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
					AL4_object.Object_assign_hard(ref calc_const, ((C_Type)THIS.hard_link.Obj).F_Constant_expr.get_obj(i).Obj);
					// Expressions with F_Total_const of zero and array-valued expressions produce
					// no output.
					if (((C_Expr)calc_const.Obj).F_Total_const == 0) continue;
					if (((C_Expr)calc_const.Obj).Do.M_Is_array()) continue;
					// The temporary's type comes from M_result_of_type applied to the expression's
					// type, in the context of the generated function.
					AL4_object.Object_assign_hard_noincref(ref save_const_t_field, C_Type.M_result_of_type(((C_Expr)calc_const.Obj).Do.M_Type_expr(), calc_const_fun).Obj);
					// Assignment statement temporary := expression, at level 0, placed into the
					// generated function's block.
					AL4_object.Object_assign_hard(ref save_ds, C_Assign.New().Obj);
					((C_Assign)save_ds.Obj.write).F_Line = 0;
					AL4_object.Object_assign_weak(ref ((C_Assign)save_ds.Obj.write).F_Function_, calc_const_fun.Obj);
					((C_Assign)save_ds.Obj.write).F_Level = 0;
					AL4_object.Object_assign_hard(ref ((C_Assign)save_ds.Obj.write).F_Dest, C_Expr.New().Obj);
					((C_Expr)((C_Assign)save_ds.Obj.write).F_Dest.Obj.write).F_Operation = 5 /*variable*/;
					AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)save_ds.Obj.write).F_Dest.Obj.write).F_Var_arg, save_const_t_field.Obj);
					AL4_object.Object_assign_hard(ref ((C_Assign)save_ds.Obj.write).F_Source, calc_const.Obj);
					((C_Statement)save_ds.Obj).Do.CONSTRUCT();
					((C_Fun)calc_const_fun.Obj).F_Block.Add(save_ds);
					// F_Total_const is written before the value; e.g. a value of 3 puts the string
					// "3" ahead of the value's text.
					THIS.Do.M_gen_save_result(((C_Expr)calc_const.Obj).F_Total_const, save_const_t_field, calc_const_fun);
				}
				// Builds the final call Save_DynAStr_to_file(Out, F_Final_name + ".constants");
				// e.g. a type whose final name is Calc writes Calc.constants. It is added after
				// the loop, so it runs after every value is stored.
				AL4_object.Object_assign_hard(ref save_constants_name, C_Expr.New().Owned_by(calc_const_fun).Obj);
				((C_Expr)save_constants_name.Obj.write).F_Operation = 5 /*variable*/;
				AL4_object.Object_assign_hard(ref ((C_Expr)save_constants_name.Obj.write).F_Var_arg, out_const.Obj);
				AL4_object.Object_assign_hard(ref save_constants_file, C_Expr.New().Owned_by(calc_const_fun).Obj);
				((C_Expr)save_constants_file.Obj.write).F_Operation = 11 /*constant*/;
				AL4_object.Object_assign_hard(ref ((C_Expr)save_constants_file.Obj.write).F_Var_arg, C_Var.New().Obj);
				((C_Var)((C_Expr)save_constants_file.Obj).F_Var_arg.Obj.write).F_Line = 0;
				((C_Var)((C_Expr)save_constants_file.Obj).F_Var_arg.Obj.write).F_Is_const = true;
				AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)save_constants_file.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_STR.Obj);
				((C_Var)((C_Expr)save_constants_file.Obj).F_Var_arg.Obj.write).F_Str_c = ((C_Type)THIS.hard_link.Obj).F_Final_name + ".constants";
				((C_Var)((C_Expr)save_constants_file.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
				AL4_object.Object_assign_hard(ref save_save_dynastr, C_Assign.New().Obj);
				((C_Assign)save_save_dynastr.Obj.write).F_Line = 0;
				((C_Assign)save_save_dynastr.Obj.write).F_Level = 0;
				AL4_object.Object_assign_weak(ref ((C_Assign)save_save_dynastr.Obj.write).F_Function_, calc_const_fun.Obj);
				AL4_object.Object_assign_hard(ref ((C_Assign)save_save_dynastr.Obj.write).F_Source, C_Expr.New().Obj);
				((C_Expr)((C_Assign)save_save_dynastr.Obj.write).F_Source.Obj.write).F_Operation = 4 /*function call*/;
				// The function is looked up by name in {System_functions}. This call statement has
				// a source expression but no destination.
				AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)save_save_dynastr.Obj.write).F_Source.Obj.write).F_Fun_, ((C_Type)system_functions_type.Obj).Do.M_Find_fun("Save_DynAStr_to_file", true).Obj);
				((C_Expr)((C_Assign)save_save_dynastr.Obj.write).F_Source.Obj.write).F_Items_.Add(save_constants_name);
				((C_Expr)((C_Assign)save_save_dynastr.Obj.write).F_Source.Obj.write).F_Items_.Add(save_constants_file);
				((C_Statement)save_save_dynastr.Obj).Do.CONSTRUCT();
				((C_Fun)calc_const_fun.Obj).F_Block.Add(save_save_dynastr);
			}
			catch (System.OutOfMemoryException error_var_142)
			{
				// Out of memory is reported; nested calls rethrow it, and the outermost call
				// returns with the function built only partly.
				AL4_system.Any_exception(error_var_142);
				if (AL4_system.Recursion_counter > 1) throw;
			}
			finally
			{
				// Every local link is released, including the one to the generated function, which
				// F_Test still lists.
				system_functions_type.Ref_dec_hard();
				calc_const_fun.Ref_dec_hard();
				out_const.Ref_dec_hard();
				calc_const.Ref_dec_hard();
				save_const_t_field.Ref_dec_hard();
				save_ds.Ref_dec_hard();
				save_constants_name.Ref_dec_hard();
				save_constants_file.Ref_dec_hard();
				save_save_dynastr.Ref_dec_hard();
			}
		}
		///<summary>
		///.method M_gen_save_result
		///</summary>
		public virtual void M_gen_save_result(int X_Index, AL4.Ref_obj X_V, AL4.Ref_obj X_F)
		{
			Ref_obj var_expr_literal = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj string_save_fun = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj f_out_const = C_Var.NoneObj_C_Var.hard_link;
			Ref_obj value_expr = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj save_const = C_Assign.NoneObj_C_Assign.hard_link;
			Ref_obj literal_index = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj save_char = C_Assign.NoneObj_C_Assign.hard_link;
			try
			{
				AL4_object.Object_assign_hard(ref var_expr_literal, C_Expr.New().Owned_by(X_F).Obj);
				((C_Expr)var_expr_literal.Obj.write).F_Operation = 5 /*variable*/;
				AL4_object.Object_assign_hard(ref ((C_Expr)var_expr_literal.Obj.write).F_Var_arg, X_V.Obj);
				// The conversion function depends on the value's kind: BOOL uses BoolStr, INT,
				// ENUM and BYTE use Str, REAL uses RealStr, and STR uses StrHex16.
				switch (((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind)
				{
					case 0 /*BOOL*/:
						AL4_object.Object_assign_hard(ref string_save_fun, ((C_Compiler)THIS.Do.M_comp().Obj).F_SYSFUN_BoolStr.Obj);
						break;
					case 1 /*INT*/:
					case 4 /*ENUM*/:
					case 6 /*BYTE*/:
						AL4_object.Object_assign_hard(ref string_save_fun, ((C_Compiler)THIS.Do.M_comp().Obj).F_SYSFUN_Str.Obj);
						break;
					case 2 /*REAL*/:
						AL4_object.Object_assign_hard(ref string_save_fun, ((C_Compiler)THIS.Do.M_comp().Obj).F_SYSFUN_RealStr.Obj);
						break;
					case 3 /*STR*/:
						AL4_object.Object_assign_hard(ref string_save_fun, ((C_Compiler)THIS.Do.M_comp().Obj).F_SYSFUN_StrHex16.Obj);
						break;
					// Class and structure values have no text form here. The method returns before
					// emitting anything, so their index is not written either.
					case 5 /*CLASS*/:
					case 7 /*STRUCTURE*/:
						return;
				}
				// Out must already be a local of X_F, which M_Create_constants_calc arranges
				// before calling here.
				AL4_object.Object_assign_hard(ref f_out_const, ((C_Fun)X_F.Obj).Do.M_Search_var("Out", true).Obj);
				AL4_object.Object_assign_hard(ref literal_index, C_Expr.New().Owned_by(X_F).Obj);
				((C_Expr)literal_index.Obj.write).F_Operation = 5 /*variable*/;
				AL4_object.Object_assign_hard(ref ((C_Expr)literal_index.Obj.write).F_Var_arg, f_out_const.Obj);
				AL4_object.Object_assign_hard(ref value_expr, C_Expr.New().Owned_by(X_F).Obj);
				((C_Expr)value_expr.Obj.write).F_Operation = 5 /*variable*/;
				AL4_object.Object_assign_hard(ref ((C_Expr)value_expr.Obj.write).F_Var_arg, X_V.Obj);
				// First statement: Out receives the index as a string constant built with
				// AL4_system.Str. Both statements use F_Work = 1, level 0 and the same Out
				// destination expression.
				AL4_object.Object_assign_hard(ref save_const, C_Assign.New().Obj);
				AL4_object.Object_assign_weak(ref ((C_Assign)save_const.Obj.write).F_Function_, X_F.Obj);
				((C_Assign)save_const.Obj.write).F_Work = 1;
				((C_Assign)save_const.Obj.write).F_Line = 0;
				((C_Assign)save_const.Obj.write).F_Level = 0;
				AL4_object.Object_assign_hard(ref ((C_Assign)save_const.Obj.write).F_Dest, literal_index.Obj);
				AL4_object.Object_assign_hard(ref ((C_Assign)save_const.Obj.write).F_Source, C_Expr.New().Obj);
				((C_Expr)((C_Assign)save_const.Obj.write).F_Source.Obj.write).F_Operation = 11 /*constant*/;
				AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)save_const.Obj.write).F_Source.Obj.write).F_Var_arg, C_Var.New().Obj);
				((C_Var)((C_Expr)((C_Assign)save_const.Obj.write).F_Source.Obj).F_Var_arg.Obj.write).F_Line = 0;
				AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)save_const.Obj.write).F_Source.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_STR.Obj);
				((C_Var)((C_Expr)((C_Assign)save_const.Obj.write).F_Source.Obj).F_Var_arg.Obj.write).F_Str_c = AL4_system.Str(X_Index);
				((C_Var)((C_Expr)((C_Assign)save_const.Obj.write).F_Source.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
				((C_Statement)save_const.Obj).Do.CONSTRUCT();
				((C_Fun)X_F.Obj).F_Block.Add(save_const);
				// Second statement: Out receives the chosen conversion function applied to the
				// value. The index text therefore comes right before the value text; e.g. index 7
				// with an INT variable gives "7" and then Str(variable).
				AL4_object.Object_assign_hard(ref save_char, C_Assign.New().Obj);
				AL4_object.Object_assign_weak(ref ((C_Assign)save_char.Obj.write).F_Function_, X_F.Obj);
				((C_Assign)save_char.Obj.write).F_Work = 1;
				((C_Assign)save_char.Obj.write).F_Line = 0;
				((C_Assign)save_char.Obj.write).F_Level = 0;
				AL4_object.Object_assign_hard(ref ((C_Assign)save_char.Obj.write).F_Dest, literal_index.Obj);
				AL4_object.Object_assign_hard(ref ((C_Assign)save_char.Obj.write).F_Source, C_Expr.New().Obj);
				((C_Expr)((C_Assign)save_char.Obj.write).F_Source.Obj.write).F_Operation = 4 /*function call*/;
				AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)save_char.Obj.write).F_Source.Obj.write).F_Fun_, string_save_fun.Obj);
				((C_Expr)((C_Assign)save_char.Obj.write).F_Source.Obj.write).F_Items_.Add(value_expr);
				((C_Statement)save_char.Obj).Do.CONSTRUCT();
				((C_Fun)X_F.Obj).F_Block.Add(save_char);
			}
			catch (System.OutOfMemoryException error_var_227)
			{
				// Out of memory is reported; nested calls rethrow it, and otherwise the statements
				// added so far stay in X_F.
				AL4_system.Any_exception(error_var_227);
				if (AL4_system.Recursion_counter > 1) throw;
			}
			finally
			{
				var_expr_literal.Ref_dec_hard();
				string_save_fun.Ref_dec_hard();
				f_out_const.Ref_dec_hard();
				value_expr.Ref_dec_hard();
				save_const.Ref_dec_hard();
				literal_index.Ref_dec_hard();
				save_char.Ref_dec_hard();
			}
		}
		///<summary>
		///.method M_Optimize
		///</summary>
		public virtual void M_Optimize()
		{
			Ref_obj v = C_Var.NoneObj_C_Var.hard_link;
			int a = 0;
			int b = 0;
			int i = 0;
			int index_method = 0;
			Ref_obj one_method = C_Fun.NoneObj_C_Fun.hard_link;
			// Before optimizing, the compiler's F_Total_st is rounded up to a multiple of 1000:
			// 1234 becomes 2233 minus 233, i.e. 2000, while 3000 gives 3999 minus 999 and stays
			// 3000.
			THIS.hard_link.Count = THIS.hard_link.Count + 2; try
			{
				((C_Compiler)((C_Type)THIS.hard_link.Obj).Do.M_comp().Obj.write).F_Total_st = ((C_Compiler)((C_Type)THIS.hard_link.Obj).Do.M_comp().Obj).F_Total_st + 999;
				((C_Compiler)((C_Type)THIS.hard_link.Obj).Do.M_comp().Obj.write).F_Total_st = ((C_Compiler)((C_Type)THIS.hard_link.Obj).Do.M_comp().Obj).F_Total_st - AL4_system.Safe_rest(((C_Compiler)((C_Type)THIS.hard_link.Obj).Do.M_comp().Obj).F_Total_st, 1000);
				AL4_object.Object_assign_hard(ref v, C_Var.New().Obj);
				((C_Var)v.Obj.write).F_Line = 0;
				((C_Var)v.Obj).Do.CONSTRUCT();
				// a is the total object index after one new C_Var. b is a + 999 rounded down to a
				// multiple of 999; e.g. a = 1500 gives 2499 minus 501, i.e. 1998.
				a = C_System_functions.M_Total_obj_index(v);
				b = a + 999;
				b = b - AL4_system.Safe_rest(b, 999);
				// Creates one more C_Var for each i from a + 1 through b; e.g. a = 1500 creates
				// 498 of them.
				for (i = a + 1; i < b + 1; i = i + 1)
				{
					if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
					AL4_object.Object_assign_hard(ref v, C_Var.New().Obj);
					((C_Var)v.Obj.write).F_Line = 0;
					((C_Var)v.Obj).Do.CONSTRUCT();
				}
				// Methods are optimized from last to first. Each one runs with the compiler's
				// F_Current_fun set to that method, starting at its top block with level 0.
				for (index_method = ((C_Type)THIS.hard_link.Obj).F_Method.Count - 1; index_method > -1; index_method--)
				{
					if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
					AL4_object.Object_assign_hard(ref one_method, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj(index_method).Obj);
					Ref_obj saved_fun = C_Fun.NoneObj_C_Fun.hard_link;
					// The previous current function is saved and restored in finally, so it is
					// back in place even when M_Optimize_now throws.
					AL4_object.Object_assign_hard(ref saved_fun, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj); try
					{
						AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_fun, one_method.Obj);
						((C_Fun)one_method.Obj).Do.M_Optimize_now(((C_Fun)one_method.Obj).F_Block, 0);
					}
					
					finally
					{
						AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_fun, saved_fun.Obj);
					}
				}
			}
			finally
			{
				THIS.hard_link.Ref_dec_hard();
				v.Ref_dec_hard();
				one_method.Ref_dec_hard();
			}
		}
		///<summary>
		///.method M_Save_ccc
		///</summary>
		public virtual void M_Save_ccc(AL4.Ref_obj X_C, string X_Ext)
		{
			Ref_obj the_ccc_save = C_CCC_save.NoneObj_C_CCC_save.hard_link;
			THIS.hard_link.Count = THIS.hard_link.Count + 2; try
			{
				// A type loaded from a ccc file is saved again only when an extension is given.
				// Otherwise a new C_CCC_save, linked weakly to compiler X_C, writes this type.
				if ((AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_ccc_load) == false) && ("".Equals(X_Ext))) return;
				//loaded without extension
				AL4_object.Object_assign_hard(ref the_ccc_save, C_CCC_save.New().Obj);
				AL4_object.Object_assign_weak(ref ((C_CCC_save)the_ccc_save.Obj.write).F_Compiler_, X_C.Obj);
				((C_CCC_save)the_ccc_save.Obj).Do.M_Save_ccc(THIS.hard_link, X_Ext);
			}
			finally
			{
				THIS.hard_link.Ref_dec_hard();
				the_ccc_save.Ref_dec_hard();
			}
		}
		///<summary>
		///.method M_Load_ccc_second_stage
		///</summary>
		public virtual void M_Load_ccc_second_stage()
		{
			((C_CCC_load)((C_Type)THIS.hard_link.Obj).F_ccc_load.Obj).Do.M_Load_ccc_2();
		}
		///<summary>
		///.method M_Loaded_from_ccc
		///</summary>
		public virtual bool M_Loaded_from_ccc()
		{
			bool Result_ = false;
			// True when F_ccc_load holds a real loader rather than the none object;
			// M_Load_ccc_second_stage reads F_ccc_load directly, so it depends on this being true.
			Result_ = AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_ccc_load) == false;
			return Result_;
		}
		///<summary>
		///.method M_Get_ccc
		///</summary>
		public virtual AL4.Ref_obj M_Get_ccc()
		{
			Ref_obj Result_ = C_CCC_load.NoneObj_C_CCC_load.hard_link;
			// Returns the loader, or the C_CCC_load none object when the type was not loaded from
			// a ccc file.
			AL4_object.Object_assign_hard(ref Result_, ((C_Type)THIS.hard_link.Obj).F_ccc_load.Obj);
			return Result_;
		}
		///<summary>
		///.method CONSTRUCT : redef
		///</summary>
		public override void CONSTRUCT()
		{
			base.CONSTRUCT();
		}
		///<summary>
		///.method DESTRUCT : redef
		///</summary>
		public override void DESTRUCT()
		{
			try
			{
			}
			finally
			{
				// Teardown empties every collection the type holds and resets single links to none
				// objects, so the type keeps no references after destruction.
				THIS.F_Names.Clear();
				THIS.F_Names_low.Clear();
				THIS.F_Items.Clear();
				THIS.F_Sets_constants_.Clear();
				THIS.F_Constant_expr.Clear();
				THIS.F_Enums_.Clear();
				THIS.F_Structures_.Clear();
				THIS.F_Const.Clear();
				THIS.F_Method.Clear();
				THIS.F_Field.Clear();
				THIS.F_Removed_method.Clear();
				AL4_object.Object_assign_hard(ref THIS.F_Construct, C_Fun.NoneObj_C_Fun);
				AL4_object.Object_assign_hard(ref THIS.F_Destruct, C_Fun.NoneObj_C_Fun);
				THIS.F_Specified_.Clear();
				THIS.F_Outer_.Clear();
				// Links to other types (base, enclosing class, translation source and target) are
				// reset with weak assignment, while parts such as F_Construct, F_Parse and
				// F_ccc_load are reset with hard assignment.
				AL4_object.Object_assign_weak(ref THIS.F_Base_, C_Type.NoneObj_C_Type);
				AL4_object.Object_assign_weak(ref THIS.F_In_class_, C_Type.NoneObj_C_Type);
				AL4_object.Object_assign_hard(ref THIS.F_Create_base, C_Assign.NoneObj_C_Assign);
				THIS.F_Init.Clear();
				THIS.F_Import_.Clear();
				THIS.F_Debug_import_.Clear();
				THIS.F_Friends.Clear();
				THIS.F_Back_import_.Clear();
				THIS.F_Used_imports_.Clear();
				THIS.F_Ending_lines.Clear();
				THIS.F_Test_import_.Clear();
				THIS.F_Test.Clear();
				THIS.F_Localize_n.Clear();
				THIS.F_Localize_s.Clear();
				THIS.F_Localize_line.Clear();
				THIS.F_Table.Clear();
				AL4_object.Object_assign_hard(ref THIS.F_Last_fun, C_Fun.NoneObj_C_Fun);
				AL4_object.Object_assign_hard(ref THIS.F_Last_var, C_Var.NoneObj_C_Var);
				AL4_object.Object_assign_weak(ref THIS.F_Translation_of_, C_Type.NoneObj_C_Type);
				THIS.F_Enums_structs_.Clear();
				THIS.F_Functions_tr.Clear();
				THIS.F_Fields_constants_tr.Clear();
				AL4_object.Object_assign_weak(ref THIS.F_Translated_to_, C_Type.NoneObj_C_Type);
				THIS.F_Generate_info.Clear();
				THIS.F_Ex_info.Clear();
				AL4_object.Object_assign_hard(ref THIS.F_Parse, C_Parser.NoneObj_C_Parser);
				AL4_object.Object_assign_hard(ref THIS.F_ccc_load, C_CCC_load.NoneObj_C_CCC_load);
				THIS.F_all_comment.Clear();
				THIS.F_all_field_fun.Clear();
				THIS.F_all_enum_structures.Clear();
				THIS.F_Table_fun.Clear();
				THIS.F_final_n.Clear();
				THIS.F_Enum_items_need_q.Clear();
				THIS.F_Structure_fields_need_q.Clear();
				THIS.F_Structures_need_q_.Clear();
				THIS.F_all_enum_items.Clear();
				THIS.F_all_structure_fields.Clear();
				THIS.F_all_enums_.Clear();
				THIS.F_all_hard_.Clear();
				// base.DESTRUCT runs last, after all of this type's own fields are released, and
				// it runs even if an earlier reset throws.
				base.DESTRUCT();
			}
		}
	}

}
//--eof Methods_C_Type
