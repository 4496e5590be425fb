/*
 * Rebuilds variables and fields of a compiled program from the short text forms kept in *.ccc
 * files, working for the C_CCC_load object reached through THIS. M_restore_var dispatches on the
 * first character: constants written as const(type,value), $-prefixed references into the current
 * function F_Current_f, and {class} references into a class's fields or constants. M_restore_field
 * picks a field by the number after '#'. It takes the field from the argument's type or, for a
 * recorded structural cast or a missing type, from the class or structure named in braces.
 * DESTRUCT resets the loader's reference fields to NONE before base cleanup.
 */
namespace AL4_project
{
	using System;
	using AL4;
	
	public partial class Methods_C_CCC_load : Methods_AL4_object
	{
		// Restore some variable/constant/element of array from textual form.
		public virtual Ref_obj M_restore_var(string X_S)
		{
			Ref_obj  Result = C_Var.NoneObj_C_Var.hard_link;
			Ref_obj  compiler = C_Compiler.NoneObj_C_Compiler.hard_link;
			string  content = "";
			DynAStr  parts = new DynAStr();
			Ref_obj  fun = C_Fun.NoneObj_C_Fun.hard_link;
			int  index = 0;
			Ref_obj  cls = C_Type.NoneObj_C_Type.hard_link;
			
			try
			{
				AL4_object.Object_assign_hard(ref compiler, ((C_CCC_load)THIS.hard_link.Obj).F_Compiler_.Obj);
				// Single_symbol(X_S, 0) is the first character. Appending char 0 keeps index 0
				// valid when it comes back empty, and a first character that matches no case
				// leaves Result as NONE.
				switch ((AL4_system.Single_symbol(X_S, 0)+(char)0)[0])
				{
					case 'c':
						if (C_String_functions.M_Starting(X_S, "const("))
						{
							// content drops "const(" and the final character. For const('INT',5)
							// it is 'INT',5, parts become 'INT' and 5, the quotes are stripped for
							// the switch, and the default branch builds an INT constant 5.
							content = AL4_system.Substring(X_S, "const(".ToString().Length, (X_S.Length - 1) - 1);
							// type, value
							parts.Add(AL4_system.Substring(content, 0, AL4_system.Find_str(content, ",") - 1));
							parts.Add(AL4_system.Substring(content, parts.get_str(0).Length + 1, content.Length - 1));
							switch (AL4_system.Substring(parts.get_str(0), 1, (parts.get_str(0).Length - 1) - 1))
							{
								// Each constant branch builds a new C_Var owned by F_Current_f,
								// sets its type weakly, marks it constant, stores the value
								// through write and then calls CONSTRUCT.
								case "STR":
									// Constant item of {STR,BOOL,REAL,INT}.
									AL4_object.Object_assign_hard(ref Result, C_Var.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
									((C_Var)Result.Obj.write).F_Line = 0;
									AL4_object.Object_assign_weak(ref ((C_Var)Result.Obj.write).F_Type_, ((C_Compiler)compiler.Obj).F_TYPE_STR.Obj);
									((C_Var)Result.Obj.write).F_Is_const = true;
									((C_Var)Result.Obj.write).F_Str_c = C_CCC_load.M_unquote_string(parts.get_str(1));
									((C_Var)Result.Obj).Do.CONSTRUCT();
									;
									break;
								// BOOL is true only for the exact text TRUE; any other text gives
								// false.
								case "BOOL":
									AL4_object.Object_assign_hard(ref Result, C_Var.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
									((C_Var)Result.Obj.write).F_Line = 0;
									AL4_object.Object_assign_weak(ref ((C_Var)Result.Obj.write).F_Type_, ((C_Compiler)compiler.Obj).F_TYPE_BOOL.Obj);
									((C_Var)Result.Obj.write).F_Is_const = true;
									((C_Var)Result.Obj.write).F_Bool_c = "TRUE".Equals(parts.get_str(1));
									((C_Var)Result.Obj).Do.CONSTRUCT();
									;
									break;
								case "REAL":
									AL4_object.Object_assign_hard(ref Result, C_Var.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
									((C_Var)Result.Obj.write).F_Line = 0;
									AL4_object.Object_assign_weak(ref ((C_Var)Result.Obj.write).F_Type_, ((C_Compiler)compiler.Obj).F_TYPE_REAL.Obj);
									((C_Var)Result.Obj.write).F_Is_const = true;
									((C_Var)Result.Obj.write).F_Real_c = C_Mathematics.M_Real(parts.get_str(1));
									((C_Var)Result.Obj).Do.CONSTRUCT();
									// M_Real parses the text first. The special spellings -INF,
									// +INF, NaN and NAN_constant then overwrite the value with the
									// matching double.
									switch (((parts.get_str(1).Equals("-INF")) ? (0) : ((parts.get_str(1).Equals("+INF")) ? (1) : ((parts.get_str(1).Equals("NaN") || parts.get_str(1).Equals("NAN_constant")) ? (2) : (-1)))))
									{
										case 0:
											((C_Var)Result.Obj.write).F_Real_c = double.NegativeInfinity;
											;
											break;
										case 1:
											((C_Var)Result.Obj.write).F_Real_c = double.PositiveInfinity;
											;
											break;
										case 2:
											((C_Var)Result.Obj.write).F_Real_c = double.NaN;
											;
											break;
									}
									break;
								case "CLASS":
									// Constant that refers to a class ref_c -> ignore.
									AL4_object.Object_assign_hard(ref Result, ((C_Compiler)compiler.Obj).F_NONE_c.Obj);
									;
									break;
								default:
									AL4_object.Object_assign_hard(ref Result, C_Var.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
									((C_Var)Result.Obj.write).F_Line = 0;
									AL4_object.Object_assign_weak(ref ((C_Var)Result.Obj.write).F_Type_, ((C_Compiler)compiler.Obj).F_TYPE_INT.Obj);
									((C_Var)Result.Obj.write).F_Is_const = true;
									((C_Var)Result.Obj.write).F_Int_c = AL4_system.Int(parts.get_str(1));
									((C_Var)Result.Obj).Do.CONSTRUCT();
									// For ENUM, content is split again on commas and the type is
									// rebuilt from the first and third pieces as (first,third).
									// The value itself is still read as an integer from the second
									// piece.
									if ("'ENUM'".Equals(parts.get_str(0)))
									{
										C_String_functions.M_Split(parts, content, ",");
										AL4_object.Object_assign_weak(ref ((C_Var)Result.Obj.write).F_Type_, THIS.Do.M_restore_type("("+parts.get_str(0)+","+parts.get_str(2)+")").Obj);
									}
									;
									break;
							}
							// of value type
							// translation of const
							return Result;
						}
						// Text that starts with c but not with const( falls through here and
						// returns NONE.
						break;
					case '$':
						// $result returns the current function's existing F_Result object rather
						// than building a new variable.
						if ("$result".Equals(X_S))
						{
							// Special Result of function.
							AL4_object.Object_assign_hard(ref Result, ((C_Fun)((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj).F_Result.Obj);
							return Result;
						}
						else
						{
							if (C_String_functions.M_Starting(X_S, "$stored_param."))
							{
								// Stored input parameter $stored_param.
								C_String_functions.M_Split(parts, X_S, ".");
								// explode to tokens
								AL4_object.Object_assign_hard(ref fun, THIS.Do.M_restore_fun(parts.get_str(1)).Obj);
								AL4_object.Object_assign_hard(ref Result, ((C_Fun)fun.Obj).F_Stored_param.Obj);
								return Result;
							}
							else
							{
								if (C_String_functions.M_Starting(X_S, "$param."))
								{
									// Request for input parameter of function.
									index = C_CCC_load.M_ending_number(X_S);
									// The number after '#' indexes F_Param of the current function
									// from 0, so text ending in #1 gives its second parameter.
									AL4_object.Object_assign_hard(ref Result, ((C_Fun)((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj).F_Param.get_obj(index).Obj);
									return Result;
								}
								else
								{
									if ("$local.THIS".Equals(X_S))
									{
										// Special $local.THIS.
										AL4_object.Object_assign_hard(ref Result, C_Var.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
										((C_Var)Result.Obj.write).F_Line = 0;
										AL4_object.Object_assign_weak(ref ((C_Var)Result.Obj.write).F_Type_, THIS.Do.M_class().Obj);
										((C_Var)Result.Obj.write).F_Constant_value = "this";
										((C_Var)Result.Obj.write).F_Names.Add("THIS");
										((C_Var)Result.Obj).Do.CONSTRUCT();
										// change names
										((C_Var)Result.Obj).Do.M_Set_final_name("this");
										return Result;
									}
									else
									{
										// Request for local variable of function.
										index = C_CCC_load.M_ending_number(X_S);
										// Any other $ text is taken as a local variable: the
										// number after '#' indexes F_Local_var, and execution
										// reaches the final return.
										AL4_object.Object_assign_hard(ref Result, ((C_Fun)((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj).F_Local_var.get_obj(index).Obj);
									}
								}
							}
						}
						break;
					case '{':
						// {MyClass}myfun_class#0
						C_String_functions.M_Split(parts, X_S, ".");
						// The piece before the first dot names the class. A second piece equal to
						// const selects F_Const, anything else F_Field, indexed by the number
						// after '#'.
						AL4_object.Object_assign_hard(ref cls, THIS.Do.M_Find_class(parts.get_str(0)).Obj);
						AL4_object.Object_assign_hard(ref Result, ("const".Equals(parts.get_str(1)) ? ((C_Type)cls.Obj).F_Const : ((C_Type)cls.Obj).F_Field).get_obj(C_CCC_load.M_ending_number(X_S)).Obj);
						;
						break;
				}
				return Result;
			}
			catch(System.OutOfMemoryException RecEx)
			{
				AL4_system.Any_exception(RecEx);
				if (AL4_system.Recursion_counter > 1) throw;
				return C_Var.NoneObj_C_Var.hard_link;
			}
			finally
			{
				// Only helper references are released here; Result goes back to the caller with
				// its hard reference.
				compiler.Ref_dec_hard();
				parts.Clear();
				fun.Ref_dec_hard();
				cls.Ref_dec_hard();
			}
		}
		
		// Restore one field from its textual form.
		// Exact is the selected Type for lax variables, can be also class or structure.
		public virtual Ref_obj M_restore_field(Ref_obj X_Arg1, string X_S)
		{
			Ref_obj  Result = C_Var.NoneObj_C_Var.hard_link;
			string  cls_name = "";
			Ref_obj  cls = C_Type.NoneObj_C_Type.hard_link;
			int  index = 0;
			string  rest = "";
			Ref_obj  arg_type = C_Type.NoneObj_C_Type.hard_link;
			
			try
			{
				// may be the x_arg1 is none, if it is lax type var.
				if (AL4_system.Is_none(X_Arg1) || AL4_system.Is_none(((C_Expr)X_Arg1.Obj).Do.M_Type_expr()))
				{
					// Without a usable argument type, a leading {...} names the class directly:
					// the text up to and including the first } is the class name, e.g. {E}.
					if ("{".Equals(AL4_system.Single_symbol(X_S, 0)))
					{
						cls_name = AL4_system.Substring(X_S, 0, AL4_system.Find_str(X_S, "}"));
						AL4_object.Object_assign_hard(ref cls, THIS.Do.M_Find_class(cls_name).Obj);
						index = C_CCC_load.M_ending_number(X_S);
						AL4_object.Object_assign_hard(ref Result, ((C_Type)cls.Obj).F_Field.get_obj(index).Obj);
						// rest is the text after the class name and one separator character, up to
						// just before '#'. If it opens another {...}, that names a structure
						// inside the class, and the field with the same index is taken from it.
						rest = AL4_system.Substring(X_S, cls_name.Length + 1, AL4_system.Find_str(X_S, "#")-1);
						if (!"{".Equals(AL4_system.Single_symbol(rest, 0)))
							return Result;
						cls_name = AL4_system.Substring(rest, 0, AL4_system.Find_str(rest, "}"));
						// maybe description in form {E}{O,SHIP,weapons}
						AL4_object.Object_assign_hard(ref cls, C_CCC_load.M_Find_structure(cls, cls_name).Obj);
						// the last layer
						AL4_object.Object_assign_hard(ref Result, ((C_Type)cls.Obj).F_Field.get_obj(index).Obj);
					}
					else
					{
						// Without braces, the field comes from F_default_type_ at the index after
						// '#'.
						AL4_object.Object_assign_hard(ref Result, ((C_Type)((C_CCC_load)THIS.hard_link.Obj).F_default_type_.Obj).F_Field.get_obj(C_CCC_load.M_ending_number(X_S)).Obj);
					}
				}
				else
				{
					// With a typed argument, the field is first taken from the argument's own
					// type. It is replaced only when the text records a cast to another class.
					index = C_CCC_load.M_ending_number(X_S);
					AL4_object.Object_assign_hard(ref arg_type, ((C_Expr)X_Arg1.Obj).Do.M_Type_expr().Obj);
					AL4_object.Object_assign_hard(ref Result, ((C_Type)arg_type.Obj).F_Field.get_obj(index).Obj);
					rest = AL4_system.Substring(X_S, 0, AL4_system.Find_str(X_S, "#")-1);
					// fields
					if ("{".Equals(AL4_system.Single_symbol(rest, 0)))
					{
						// There is some data about structural cast, cut it.
						cls_name = AL4_system.Substring(rest, 0, AL4_system.Find_str(rest, ".")-1);
						// The part before the first dot is the cast class; if it equals the
						// argument type's whole name, the first choice stands.
						rest = AL4_system.Substring(rest, cls_name.Length + 1, rest.Length-1);
						if (((C_Type)arg_type.Obj).Do.M_Whole_name().Equals(cls_name))
							return Result; // not casted
						else
						{
							// find the name of class
							AL4_object.Object_assign_hard(ref cls, THIS.Do.M_Find_class(cls_name).Obj);
							// A second braced part names a structure in that class, found with
							// M_Find_structure.
							if ("{".Equals(AL4_system.Single_symbol(rest, 0)))
							{
								// maybe description on deeper layer
								cls_name = AL4_system.Substring(rest, 0, AL4_system.Find_str(rest, ".")-1);
								rest = AL4_system.Substring(rest, cls_name.Length + 1, rest.Length-1);
								AL4_object.Object_assign_hard(ref cls, C_CCC_load.M_Find_structure(cls, cls_name).Obj);
							}
							// The field is taken from the class or structure only when its name
							// differs from the argument type's name.
							if (!((C_Type)arg_type.Obj).Do.M_Whole_name().Equals(cls_name))
								AL4_object.Object_assign_hard(ref Result, ((C_Type)cls.Obj).F_Field.get_obj(index).Obj);
						}
					}
				}
				// class or structure can be in form C#0
				return Result;
			}
			finally
			{
				cls.Ref_dec_hard();
				arg_type.Ref_dec_hard();
			}
		}
		
		public override void DESTRUCT()
		{
			// F_class_, F_Compiler_ and F_default_type_ are reset with weak assignment and F_ccc,
			// F_Current_f and F_last_overloaded with hard assignment. The statement list is
			// emptied before the base DESTRUCT runs.
			AL4_object.Object_assign_weak(ref THIS.F_class_, C_Type.NoneObj_C_Type);
			AL4_object.Object_assign_weak(ref THIS.F_Compiler_, C_Compiler.NoneObj_C_Compiler);
			AL4_object.Object_assign_hard(ref THIS.F_ccc, C_Text_parser.NoneObj_C_Text_parser);
			AL4_object.Object_assign_hard(ref THIS.F_Current_f, C_Fun.NoneObj_C_Fun);
			AL4_object.Object_assign_hard(ref THIS.F_last_overloaded, C_Fun.NoneObj_C_Fun);
			THIS.F_statements_in_f.Clear();
			AL4_object.Object_assign_weak(ref THIS.F_default_type_, C_Type.NoneObj_C_Type);
			base.DESTRUCT();
		}
	}
}
