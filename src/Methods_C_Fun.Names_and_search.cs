/*
 * Name, hash, visibility and lookup services for a C_Fun object, which is always read through
 * THIS.hard_link.Obj and written through its write accessor. Name hashes and the whole name are
 * computed lazily and cached on the object. Variable, operator and overload lookups walk lists on
 * the owning class, its base classes or the ancestor chain, and hold each visited item in a
 * Ref_obj that a finally block releases with Ref_dec_hard. Errors and warnings go to the parser
 * held in F_Parse. Every loop decrements AL4_system.global_activity_counter and calls
 * check_long_operation only once that counter drops below zero.
 */
namespace AL4_project
{
	public partial class Methods_C_Fun : AL4.Methods_AL4_object
	{
		/// <summary>
		/// Typed view of This_obj; set it through the one-argument constructor before any method is
		/// called.
		/// </summary>
		public C_Fun THIS => (C_Fun)This_obj;

		public Methods_C_Fun(C_Fun obj_this)
		{
			This_obj = obj_this;
		}

		public Methods_C_Fun()
		{
			// Default constructor
		}

		/// <summary>
		/// Errors are not reported here but passed on to the parser object in F_Parse.
		/// </summary>
		public virtual void M_err(string X_M)
		{
			((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(X_M);
		}

		public virtual void M_warn(string X_M)
		{
			((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(X_M);
		}

		/// <summary>
		/// An empty F_whole_name means the name is not yet computed, so it is built from F_Names
		/// and stored; if the built name is itself empty, it is rebuilt on every call.
		/// </summary>
		public virtual string M_Whole_name()
		{
			string Return_value = "";
			if (!"".Equals(((C_Fun)THIS.hard_link.Obj).F_whole_name))
			{
				Return_value = ((C_Fun)THIS.hard_link.Obj).F_whole_name;
				return Return_value;
			}
			((C_Fun)THIS.hard_link.Obj.write).F_whole_name = C_Text_parser.M_Whole_name_of(((C_Fun)THIS.hard_link.Obj).F_Names);
			Return_value = ((C_Fun)THIS.hard_link.Obj).F_whole_name;
			return Return_value;
		}

		/// <summary>
		/// Builds the cache only while F_hash_name is empty, adding one hash per entry of F_Names
		/// in the same order, so index X_Index here matches index X_Index in F_Names.
		/// </summary>
		public virtual int M_Hash_name(int X_Index)
		{
			int Return_value = 0;
			string W_name = "";
			try
			{
				if (((C_Fun)THIS.hard_link.Obj).F_hash_name.Count == 0)
				{
					int count = ((C_Fun)THIS.hard_link.Obj).F_Names.Count;
					for (int i_name = 0; i_name < count; i_name++)
					{
						W_name = ((C_Fun)THIS.hard_link.Obj).F_Names.get_str(i_name);
						// The global counter is shared by every loop in the program, so the
						// long-operation check runs only after many iterations in total.
						if ((--AL4.AL4_system.global_activity_counter) < 0)
						{
							AL4.AL4_system.check_long_operation();
						}
						((C_Fun)THIS.hard_link.Obj.write).F_hash_name.Add(C_Calc_hash.M_Calc_hash32(W_name));
					}
				}
				Return_value = ((C_Fun)THIS.hard_link.Obj).F_hash_name.get_int(X_Index);
				return Return_value;
			}
			catch (System.OutOfMemoryException e)
			{
				// After an out-of-memory error is reported, the method rethrows when
				// Recursion_counter is above 1 and otherwise returns 0 as the hash.
				AL4.AL4_system.Any_exception(e);
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return 0;
			}
		}

		/// <summary>
		/// Same caching as M_Hash_name but over lowercased names, so "Foo" and "foo" map to the
		/// same entry value.
		/// </summary>
		public virtual int M_Hash_low(int X_Index)
		{
			int Return_value = 0;
			string W_name = "";
			try
			{
				if (((C_Fun)THIS.hard_link.Obj).F_hash_low.Count == 0)
				{
					int count = ((C_Fun)THIS.hard_link.Obj).F_Names.Count;
					for (int i_name = 0; i_name < count; i_name++)
					{
						W_name = ((C_Fun)THIS.hard_link.Obj).F_Names.get_str(i_name);
						if ((--AL4.AL4_system.global_activity_counter) < 0)
						{
							AL4.AL4_system.check_long_operation();
						}
						((C_Fun)THIS.hard_link.Obj.write).F_hash_low.Add(C_Calc_hash.M_Calc_hash32(C_String_functions.M_Lower(W_name)));
					}
				}
				Return_value = ((C_Fun)THIS.hard_link.Obj).F_hash_low.get_int(X_Index);
				return Return_value;
			}
			catch (System.OutOfMemoryException e)
			{
				AL4.AL4_system.Any_exception(e);
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
				return 0;
			}
		}

		public virtual bool M_Is_public()
		{
			bool Return_value = false;
			// Compares Single_symbol of the first name at position 0 with its M_Upper form: "Run"
			// counts as public, while "run" does so only if modifier flag 10 is set.
			Return_value = AL4.AL4_system.Single_symbol(((C_Fun)THIS.hard_link.Obj).F_Names.get_str(0), 0).Equals(C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(((C_Fun)THIS.hard_link.Obj).F_Names.get_str(0), 0)));
			Return_value = Return_value || ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(10);
			return Return_value;
		}

		public virtual AL4.Ref_obj M_First_param_type()
		{
			// Result starts as the C_Type none object and is replaced by one of the two branches.
			AL4.Ref_obj Return_value = C_Type.NoneObj_C_Type.hard_link;
			// With modifier flag 3 set, the first declared parameter supplies the type, so F_Param
			// must have at least one entry; otherwise the owning class is used.
			if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(3))
			{
				AL4.AL4_object.Object_assign_hard(ref Return_value, ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj);
			}
			else
			{
				AL4.AL4_object.Object_assign_hard(ref Return_value, THIS.Do.M_Class().Obj);
			}
			return Return_value;
		}

		public virtual void M_Set_final_name(string X_New)
		{
			((C_Fun)THIS.hard_link.Obj.write).F_Final_name = X_New;
		}

		public virtual AL4.Ref_obj M_Compiler()
		{
			AL4.Ref_obj Return_value = C_Compiler.NoneObj_C_Compiler.hard_link;
			// The compiler is reached through the owning class, so it follows the same F_Class_
			// fallback as M_Class.
			AL4.AL4_object.Object_assign_hard(ref Return_value, ((C_Type)THIS.Do.M_Class().Obj).Do.M_Compiler().Obj);
			return Return_value;
		}

		public virtual bool M_Has_non_abstract_ancestor()
		{
			bool Return_value = false;
			AL4.Ref_obj W_fun = C_Fun.NoneObj_C_Fun.hard_link;
			try
			{
				// The walk starts at this function's ancestor, not at the function itself.
				AL4.AL4_object.Object_assign_hard(ref W_fun, ((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj);
				int i_fun = 0;
				// Caps the walk at the number of classes plus one, so a cyclic ancestor chain ends
				// with false instead of looping forever.
				int lim_i_fun = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_All_classes.Count;
				lim_i_fun++;
				for (; i_fun < lim_i_fun; i_fun++)
				{
					if ((--AL4.AL4_system.global_activity_counter) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					if (AL4.AL4_system.Is_none(W_fun))
					{
						return Return_value;
					}
					// True at the first ancestor whose class lacks modifier flag 0; for example,
					// ancestor A in a class with flag 0 leads to its own ancestor B in a class
					// without it, which gives true.
					if (!((C_Type)((C_Fun)W_fun.Obj).Do.M_Class().Obj).F_Modifiers.get_bool(0))
					{
						Return_value = true;
						return Return_value;
					}
					AL4.AL4_object.Object_assign_hard(ref W_fun, ((C_Fun)W_fun.Obj).F_Ancestor_.Obj);
				}
				return Return_value;
			}
			finally
			{
				W_fun.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Uses the function's own F_Class_ when set, otherwise the class the parser currently
		/// holds.
		/// </summary>
		public virtual AL4.Ref_obj M_Class()
		{
			AL4.Ref_obj Return_value = C_Type.NoneObj_C_Type.hard_link;
			if (!AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Class_))
			{
				AL4.AL4_object.Object_assign_hard(ref Return_value, ((C_Fun)THIS.hard_link.Obj).F_Class_.Obj);
			}
			else
			{
				AL4.AL4_object.Object_assign_hard(ref Return_value, ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj);
			}
			return Return_value;
		}

		public virtual bool M_Overloaded_differ_by_first_param()
		{
			bool Return_value = false;
			AL4.Ref_obj W_ovl_fun = C_Fun.NoneObj_C_Fun.hard_link;
			AL4.Ref_obj W_param_type = C_Type.NoneObj_C_Type.hard_link;
			try
			{
				// An empty overload list gives false, and so does a list with a single entry,
				// since only later entries are compared.
				if (((C_Fun)THIS.hard_link.Obj).F_Overloaded_.Count == 0)
				{
					return Return_value;
				}
				int count = ((C_Fun)THIS.hard_link.Obj).F_Overloaded_.Count;
				for (int i = 0; i < count; i++)
				{
					AL4.AL4_object.Object_assign_hard(ref W_ovl_fun, ((C_Fun)THIS.hard_link.Obj).F_Overloaded_.get_obj(i).Obj);
					if ((--AL4.AL4_system.global_activity_counter) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					if ((i == 0))
					{
						// The first overload's first-parameter type is the reference that all
						// later overloads are compared with.
						AL4.AL4_object.Object_assign_hard(ref W_param_type, ((C_Fun)W_ovl_fun.Obj).Do.M_First_param_type().Obj);
					}
					else if ((object)((C_Fun)W_ovl_fun.Obj).Do.M_First_param_type().Obj != (object)W_param_type.Obj)
					{
						Return_value = true;
						return Return_value;
					}
				}
				return Return_value;
			}
			finally
			{
				W_ovl_fun.Ref_dec_hard();
				W_param_type.Ref_dec_hard();
			}
		}

		public virtual void M_Set_last_expr(AL4.Ref_obj X_E)
		{
			if (!AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Last_expr))
			{
				if (((C_Expr)((C_Fun)THIS.hard_link.Obj).F_Last_expr.Obj).F_At_line > ((C_Expr)X_E.Obj).F_At_line)
				{
					return;
				}
				if ((((C_Expr)((C_Fun)THIS.hard_link.Obj).F_Last_expr.Obj).F_At_line == ((C_Expr)X_E.Obj).F_At_line) && (((C_Expr)((C_Fun)THIS.hard_link.Obj).F_Last_expr.Obj).F_At_pos > ((C_Expr)X_E.Obj).F_At_pos))
				{
					return;
				}
			}
			// Even a later expression is kept only if its operation code matches a flag that is
			// set: 5 with F_Wait_var, 7 with F_Wait_field, or 2 with F_Wait_fun.
			if (((((C_Expr)X_E.Obj).F_Operation == 5) && ((C_Fun)THIS.hard_link.Obj).F_Wait_var) || ((((C_Expr)X_E.Obj).F_Operation == 7) && ((C_Fun)THIS.hard_link.Obj).F_Wait_field) || ((((C_Expr)X_E.Obj).F_Operation == 2) && ((C_Fun)THIS.hard_link.Obj).F_Wait_fun))
			{
				AL4.AL4_object.Object_assign_hard(ref ((C_Fun)THIS.hard_link.Obj.write).F_Last_expr, X_E.Obj);
			}
		}

		public override void CONSTRUCT()
		{
			// After the base setup, takes the compiler's running F_Total_fun as this function's
			// number and then raises it; with a counter of 7, this function gets 7 and the counter
			// becomes 8.
			base.CONSTRUCT();
			((C_Fun)THIS.hard_link.Obj.write).F_Total_fn = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Total_fun;
			((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj.write).F_Total_fun = ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Total_fun + 1;
		}

		// Search var [by name] and context:
		// - locals
		// - if not static, fields in this class and in this ancestors classes
		public virtual AL4.Ref_obj M_Search_var(string X_Name, bool X_Case)
		{
			AL4.Ref_obj Return_value = C_Var.NoneObj_C_Var.hard_link;
			AL4.Ref_obj W_class = C_Type.NoneObj_C_Type.hard_link;
			string W_name_low = "";
			int i_class = 0;
			AL4.Ref_obj W_fld = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				// Locals win over fields with the same name.
				AL4.AL4_object.Object_assign_hard(ref Return_value, THIS.Do.M_Find_local_var(X_Name, X_Case).Obj);
				if (!AL4.AL4_system.Is_none(Return_value))
				{
					return Return_value;
				}
				// With modifier flag 3 set, fields are not searched, except for the exact name
				// "DATA".
				if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(3) && !"DATA".Equals(X_Name))
				{
					return Return_value;
				}
				// Field search starts from the compiler's current class, not from M_Class, and
				// then climbs through F_Base_.
				AL4.AL4_object.Object_assign_hard(ref W_class, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);
				if (!X_Case)
				{
					W_name_low = C_String_functions.M_Lower(X_Name);
				}
				// At most 1001 classes are visited, which stops a cyclic base chain.
				int lim_i_class = 1000;
				lim_i_class++;
				for (i_class = 0; i_class < lim_i_class; i_class++)
				{
					if ((--AL4.AL4_system.global_activity_counter) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					if (AL4.AL4_system.Is_none(W_class))
					{
						break;
					}
					int count = ((C_Type)W_class.Obj).F_Field.Count;
					for (int i_fld = 0; i_fld < count; i_fld++)
					{
						AL4.AL4_object.Object_assign_hard(ref W_fld, ((C_Type)W_class.Obj).F_Field.get_obj(i_fld).Obj);
						if ((--AL4.AL4_system.global_activity_counter) < 0)
						{
							AL4.AL4_system.check_long_operation();
						}
						// Lowered names are made on demand before each case-insensitive
						// comparison.
						if (!X_Case)
						{
							((C_Var)W_fld.Obj).Do.M_Provide_names_lowered();
						}
						if ((!X_Case && ((C_Var)W_fld.Obj).F_Names_low.Contains(W_name_low)) || (X_Case && ((C_Var)W_fld.Obj).F_Names.Contains(X_Name)))
						{
							AL4.AL4_object.Object_assign_hard(ref Return_value, W_fld.Obj);
							// A matching field is checked for its abandoned and deprecated flags
							// before being returned; matching locals are not checked here.
							THIS.Do.M_Check_var_abandoned_deprecated(W_fld);
							return Return_value;
						}
					}
					AL4.AL4_object.Object_assign_hard(ref W_class, ((C_Type)W_class.Obj).F_Base_.Obj);
				}
				return Return_value;
			}
			finally
			{
				W_class.Ref_dec_hard();
				W_fld.Ref_dec_hard();
			}
		}

		public virtual void M_Check_var_abandoned_deprecated(AL4.Ref_obj X_V)
		{
			// Flag 6 raises an error and flag 5 raises a warning, and one variable can trigger
			// both; the message takes the form: localized text, first name, localized text, then
			// F_Deprecate.
			if (((C_Var)X_V.Obj).F_Modifier.get_bool(6))
			{
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[C_Fun.First_localize_item] + " " + ((C_Var)X_V.Obj).F_Names.get_str(0) + " " + AL4.AL4_system.Localize_str[1 + C_Fun.First_localize_item] + ": " + ((C_Var)X_V.Obj).F_Deprecate);
			}
			if (((C_Var)X_V.Obj).F_Modifier.get_bool(5))
			{
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[2 + C_Fun.First_localize_item] + " " + ((C_Var)X_V.Obj).F_Names.get_str(0) + " " + AL4.AL4_system.Localize_str[3 + C_Fun.First_localize_item] + ": " + ((C_Var)X_V.Obj).F_Deprecate);
			}
		}

		public virtual void M_Warn_about_deprecated()
		{
			string W_m = "";
			try
			{
				// Only functions with modifier flag 5 are reported.
				if (!((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(5))
				{
					return;
				}
				// A call made from inside another function that also has flag 5 stays silent.
				if (((object)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj != (object)THIS.hard_link.Obj) && ((C_Fun)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj).F_Modifiers.get_bool(5))
				{
					return;
				}
				if (((C_Fun)THIS.hard_link.Obj).F_Warned_about_deprecated)
				{
					return;
				}
				((C_Fun)THIS.hard_link.Obj.write).F_Warned_about_deprecated = true;
				// Deprecation text containing "platform" in any case is hidden when the compiler's
				// F_Do_not_show_platform_dependent flag is set.
				if ((((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Do_not_show_platform_dependent) && C_String_functions.M_Lower(((C_Fun)THIS.hard_link.Obj).F_Deprecate).Contains("platform"))
				{
					return;
				}
				// Text containing a space, such as "use Foo instead", takes localized item 4; a
				// single word takes item 5.
				if (((C_Fun)THIS.hard_link.Obj).F_Deprecate.Contains(" "))
				{
					W_m = AL4.AL4_system.Localize_str[4 + C_Fun.First_localize_item];
					W_m = W_m + ": " + ((C_Fun)THIS.hard_link.Obj).F_Deprecate + " -- ";
					W_m += THIS.Do.M_Whole_name();
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(W_m);
				}
				else
				{
					W_m = AL4.AL4_system.Localize_str[5 + C_Fun.First_localize_item];
					W_m = W_m + ": " + ((C_Fun)THIS.hard_link.Obj).F_Deprecate + " -- ";
					W_m += THIS.Do.M_Whole_name();
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(W_m);
				}
			}
			catch (System.OutOfMemoryException e)
			{
				AL4.AL4_system.Any_exception(e);
				if (AL4.AL4_system.Recursion_counter > 1)
				{
					throw;
				}
			}
		}

		public virtual AL4.Ref_obj M_Overloaded_on_which_fun()
		{
			AL4.Ref_obj Return_value = C_Fun.NoneObj_C_Fun.hard_link;
			int ind_me_in_meth = 0;
			int i_fn = 0;
			// Finds this function's position in the owning class's method list, then scans
			// backward from the entry just before it.
			ind_me_in_meth = ((C_Type)THIS.Do.M_Class().Obj).F_Method.IndexOf(THIS.hard_link);
			int lim_i_fn = ind_me_in_meth - 1;
			int lim_i_fn_inc = 0;
			lim_i_fn_inc--;
			for (i_fn = lim_i_fn; i_fn > lim_i_fn_inc; i_fn--)
			{
				if ((--AL4.AL4_system.global_activity_counter) < 0)
				{
					AL4.AL4_system.check_long_operation();
				}
				// Returns the nearest earlier method that has any overloads, or the none object
				// when no earlier method has any.
				if (((C_Fun)((C_Type)THIS.Do.M_Class().Obj).F_Method.get_obj(i_fn).Obj).F_Overloaded_.Count > 0)
				{
					AL4.AL4_object.Object_assign_hard(ref Return_value, ((C_Type)THIS.Do.M_Class().Obj).F_Method.get_obj(i_fn).Obj);
					return Return_value;
				}
			}
			return Return_value;
		}

		// If no operator found, return NoneObj_C_Fun
		public virtual AL4.Ref_obj M_Search_operator(byte X_Op, AL4.Ref_obj X_A, AL4.Ref_obj X_B)
		{
			AL4.Ref_obj Return_value = C_Fun.NoneObj_C_Fun.hard_link;
			AL4.Ref_obj W_root_fun = C_Fun.NoneObj_C_Fun.hard_link;
			AL4.Ref_obj W_class = C_Type.NoneObj_C_Type.hard_link;
			try
			{
				AL4.AL4_object.Object_assign_hard(ref W_root_fun, THIS.hard_link.Obj);
				// For an overload, operator classes are read from the function that
				// M_Overloaded_on_which_fun returns.
				if (((C_Fun)THIS.hard_link.Obj).F_Is_overload)
				{
					AL4.AL4_object.Object_assign_hard(ref W_root_fun, THIS.Do.M_Overloaded_on_which_fun().Obj);
				}
				int count = ((C_Fun)W_root_fun.Obj).F_Operator_classes_.Count;
				for (int i = 0; i < count; i++)
				{
					AL4.AL4_object.Object_assign_hard(ref W_class, ((C_Fun)W_root_fun.Obj).F_Operator_classes_.get_obj(i).Obj);
					if ((--AL4.AL4_system.global_activity_counter) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					// Operator classes are tried in list order, and the first class that returns a
					// result wins.
					AL4.AL4_object.Object_assign_hard(ref Return_value, ((C_Type)W_class.Obj).Do.M_Search_operator(X_Op, X_A, X_B).Obj);
					if (!AL4.AL4_system.Is_none(Return_value))
					{
						return Return_value;
					}
				}
				return Return_value;
			}
			finally
			{
				W_root_fun.Ref_dec_hard();
				W_class.Ref_dec_hard();
			}
		}

		public virtual AL4.Ref_obj M_Find_local_var(string X_Name, bool X_Case)
		{
			AL4.Ref_obj Return_value = C_Var.NoneObj_C_Var.hard_link;
			string W_name_low = "";
			AL4.Ref_obj W_v = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				// Lowercasing happens once per call, and only for a case-insensitive search.
				if (!X_Case)
				{
					W_name_low = C_String_functions.M_Lower(X_Name);
				}
				int count = ((C_Fun)THIS.hard_link.Obj).F_Local_var.Count;
				for (int i = 0; i < count; i++)
				{
					AL4.AL4_object.Object_assign_hard(ref W_v, ((C_Fun)THIS.hard_link.Obj).F_Local_var.get_obj(i).Obj);
					if ((--AL4.AL4_system.global_activity_counter) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					// Each successful lookup raises the variable's F_Count_ref, so repeated
					// searches for the same local increase the count.
					if ((X_Case && ((C_Var)W_v.Obj).F_Names.Contains(X_Name)))
					{
						((C_Var)W_v.Obj.write).F_Count_ref = ((C_Var)W_v.Obj).F_Count_ref + 1;
						AL4.AL4_object.Object_assign_hard(ref Return_value, W_v.Obj);
						return Return_value;
					}
					if (!X_Case)
					{
						((C_Var)W_v.Obj).Do.M_Provide_names_lowered();
						if (((C_Var)W_v.Obj).F_Names_low.Contains(W_name_low))
						{
							((C_Var)W_v.Obj.write).F_Count_ref = ((C_Var)W_v.Obj).F_Count_ref + 1;
							AL4.AL4_object.Object_assign_hard(ref Return_value, W_v.Obj);
							return Return_value;
						}
					}
				}
				return Return_value;
			}
			finally
			{
				W_v.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Returns the first method in the owning class whose F_Pop_method_ is this very object, or
		/// the none object when there is none.
		/// </summary>
		public virtual AL4.Ref_obj M_Push_method()
		{
			AL4.Ref_obj Return_value = C_Fun.NoneObj_C_Fun.hard_link;
			AL4.Ref_obj W_fun = C_Fun.NoneObj_C_Fun.hard_link;
			try
			{
				int count = ((C_Type)THIS.Do.M_Class().Obj).F_Method.Count;
				for (int i_met = 0; i_met < count; i_met++)
				{
					AL4.AL4_object.Object_assign_hard(ref W_fun, ((C_Type)THIS.Do.M_Class().Obj).F_Method.get_obj(i_met).Obj);
					if ((--AL4.AL4_system.global_activity_counter) < 0)
					{
						AL4.AL4_system.check_long_operation();
					}
					if ((object)((C_Fun)W_fun.Obj).F_Pop_method_.Obj == (object)THIS.hard_link.Obj)
					{
						AL4.AL4_object.Object_assign_hard(ref Return_value, W_fun.Obj);
						return Return_value;
					}
				}
				return Return_value;
			}
			finally
			{
				W_fun.Ref_dec_hard();
			}
		}
	}
}
