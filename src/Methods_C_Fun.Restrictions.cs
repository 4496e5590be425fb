/*
 * Checks setter declarations and function parameter restrictions, and later applies those
 * restrictions. M_setup_setter links a setter to the class's last declared field or function,
 * checking names, parameter counts and types. M_check_restrictions_syntax walks the
 * RESTRICT/IF/THEN clauses once, with help from M_check_restrictions_AND, M_check_restriction_1
 * and the contained-in methods. It records in F_Restricts where the clauses begin.
 * M_Check_actual_parameters_restrictions later rewinds the shared parser to F_Restricts and reads
 * the same text again, and M_conditional_restrict_param and M_restrict_param evaluate it against
 * X_E. Every method moves the same parser position, so each one must consume exactly its own text.
 */
using AL4;
using System;

namespace AL4_project 
{
	public partial class Methods_C_Fun : Methods_AL4_object
	{
		/// <summary>
		/// X_F is the name the setter is declared for. If the last member is a field, the setter
		/// must take one non-array parameter of the field's type. If it is a function, the setter
		/// repeats the getter's parameters and adds one value parameter of the getter's result
		/// type. Each failed check is reported through the parser's M_Err.
		/// </summary>
		public virtual void M_setup_setter(string X_F)
		{
			// Index for the loop that compares parameters with the getter's parameters.
			int param_index = 0;
			
			// The field case is tested first, so F_Last_fun is consulted only when F_Last_var is
			// none.
			if (!AL4_system.Is_none(((C_Type)THIS.Do.M_Class().Obj).F_Last_var))
			{
				if (((C_Fun)THIS.hard_link.Obj).F_Param.Count != 1)
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[35 + C_Fun.First_localize_item]);
				}
				 // Weak link from the setter to the field; the field gets the matching back-link
				 // at the end of this branch.
				 AL4_object.Object_assign_weak(ref ((C_Fun)THIS.hard_link.Obj.write).F_Getter_field_, ((C_Type)THIS.Do.M_Class().Obj).F_Last_var.Obj);
				// X_F must be one of the field's names, so a setter can only follow the member it
				// names.
				if (!(  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Getter_field_.Obj).F_Names.Contains(  X_F ) ))
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[36 + C_Fun.First_localize_item]
					   + " "
					   +  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Getter_field_.Obj).Do.M_Whole_name()
					   + " "
					   + AL4_system.Localize_str[37 + C_Fun.First_localize_item]
					   + " "
					   +  X_F );
				}
				// Types are compared by their type-name strings (F_Type_n), not as type objects.
				if (!(  (  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(0).Obj).F_Type_n ).Equals(  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Getter_field_.Obj).F_Type_n ) ))
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[38 + C_Fun.First_localize_item]
					   + " "
					   +  (  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(0).Obj).F_Type_n )
					   + " "
					   + AL4_system.Localize_str[39 + C_Fun.First_localize_item]
					   + " "
					   +  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Getter_field_.Obj).F_Type_n );
				}
				// The value parameter may not be an array.
				if (((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(0).Obj).F_Is_array)
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[40 + C_Fun.First_localize_item] );
				}
				 // Back-link, so that the field knows its setter method.
				 AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Getter_field_.Obj.write).F_Setter_method_, THIS.hard_link.Obj);
			}
			else if (!AL4_system.Is_none(((C_Type)THIS.Do.M_Class().Obj).F_Last_fun))
			{
				 // Here the setter pairs with the function declared just before it, which acts as
				 // the getter.
				 AL4_object.Object_assign_weak(ref ((C_Fun)THIS.hard_link.Obj.write).F_Getter_method_, ((C_Type)THIS.Do.M_Class().Obj).F_Last_fun.Obj);
				if (!(  ((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Names.Contains(  X_F ) ))
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[41 + C_Fun.First_localize_item]
					   + " "
					   +  ((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).Do.M_Whole_name()
					   + " "
					   + AL4_system.Localize_str[42 + C_Fun.First_localize_item]
					   + " "
					   +  X_F );
				}
				// Example: a getter item(i, j) has 2 parameters, so its setter needs 3: i, j and
				// the new value.
				if (((C_Fun)THIS.hard_link.Obj).F_Param.Count != ((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Param.Count + 1)
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[43 + C_Fun.First_localize_item] );
				}
				// A getter with no F_Result gives no type for the value parameter to match.
				if (AL4_system.Is_none(((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Result))
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[44 + C_Fun.First_localize_item]
					   + " "
					   +  X_F
					   + " "
					   + AL4_system.Localize_str[45 + C_Fun.First_localize_item] );
				}
				// The value is always the last setter parameter, and it must have the getter's
				// result type.
				if (!(  (  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(((C_Fun)THIS.hard_link.Obj).F_Param.Count - 1).Obj).F_Type_n ).Equals(  ((C_Var)((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Result.Obj).F_Type_n ) ))
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[46 + C_Fun.First_localize_item]
					   + " "
					   +  ((C_Var)((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Result.Obj).F_Type_n
					   + " "
					   + AL4_system.Localize_str[47 + C_Fun.First_localize_item]
					   + " "
					   +  (  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(((C_Fun)THIS.hard_link.Obj).F_Param.Count - 1).Obj).F_Type_n )  );
				}
				if (((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(((C_Fun)THIS.hard_link.Obj).F_Param.Count - 1).Obj).F_Is_array)
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[48 + C_Fun.First_localize_item] );
				}
				// param_end ends as Count - 1, so every parameter except the last (the value) is
				// compared. With 3 setter parameters, indexes 0 and 1 are checked against the
				// getter's first two.
				int param_end = ((C_Fun)THIS.hard_link.Obj).F_Param.Count - 2; ++param_end; for(  param_index = 0; param_index < param_end; ++param_index )
				{
					// A system-wide counter is decremented on each step; once it drops below zero,
					// check_long_operation is called.
					if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
					if (!(  (  ((C_Var)((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Param.get_obj(param_index).Obj).F_Type_n ).Equals(
					 (  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(param_index).Obj).F_Type_n )
					 ) ))
					{
						  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[49 + C_Fun.First_localize_item] );
					}
				}
				// Back-link from the getter to its setter.
				AL4_object.Object_assign_weak(ref ((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj.write).F_Setter_, THIS.hard_link.Obj);
			}
			else
			{
				  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[50 + C_Fun.First_localize_item]);
			}
		}
		/// <summary>
		/// This pass only checks syntax. Example: "RESTRICT x &lt; 5, IF y == 1, THEN z &gt; 0".
		/// RESTRICT is read, then "x &lt; 5" and a comma. IF sets after_if, then "y == 1" and a
		/// comma are read; no AND follows. On the next round THEN is required, and then "z &gt; 0"
		/// is read. No comma follows, so the method returns.
		/// </summary>
		public virtual void M_check_restrictions_syntax()
		{
			bool after_if = false;
			int iteration = 0;
			bool and_list_ended = false;
			 ((C_Fun)THIS.hard_link.Obj.write).F_Restricts = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
			// F_Restricts, set just above, is where M_Check_actual_parameters_restrictions starts
			// reading again. The loop bound only caps the number of clauses; the normal exits are
			// the returns below.
			after_if=false; int first_pos  = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; int last_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last(); ++last_pos; for(  iteration = first_pos; iteration < last_pos; ++iteration )
			{
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				// After an IF condition and its comma, the next clause has to open with THEN.
				if (after_if)
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  ("THEN")  );
					after_if = false;
				}
				else
				{
					// A bare THEN also opens a clause here.
					switch(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident())
					 {
						 case "RESTRICT":
								after_if = false;
								 break;
						 case "THEN":
								after_if = false;
								 break;
						 case "IF":
								after_if = true;
								 break;
						 default:
								 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[51 + C_Fun.First_localize_item]);
								 break;
					 }
				}
				  THIS.Do.M_check_restriction_1();
				// A restriction with no comma after it ends the list.
				if (!(  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "," ) ))
				{
					return;
				}
				if (after_if)
				{
					 // If AND items were read and no comma follows them, the list is over. If no
					 // AND was found, or a comma follows, the loop runs again and expects THEN.
					 and_list_ended =  THIS.Do.M_check_restrictions_AND();
					and_list_ended = and_list_ended && ( !(  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "," ) ) );
					if (and_list_ended)
					{
						return;
					}
				}
			}
		}
		/// <summary>
		/// Reads consecutive "AND restriction" items with no commas between them. Returns true when
		/// at least one was read.
		/// </summary>
		public virtual bool M_check_restrictions_AND()
		{
			bool found_and = false;
			int iteration = 0;
			found_and=false; int first_pos  = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; int last_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last(); ++last_pos; for(  iteration = first_pos; iteration < last_pos; ++iteration )
			{
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				if (!(  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "AND" ) ))
				{
					break;
				}
				found_and = true;
				  THIS.Do.M_check_restriction_1();
			}
			return found_and;
		}
		/// <summary>
		/// Checks one restriction. It starts with a parameter name, then takes one of these forms:
		/// IS CONSTANT (or CONST), a comparison followed by a real value, or IN with an optional
		/// FLAGS and one or more value groups.
		/// </summary>
		public virtual void M_check_restriction_1()
		{
			string param_name = "";
			// Both references start as the C_Var none object's hard link, so the finally block can
			// release them on every path.
			Ref_obj found_param = C_Var.NoneObj_C_Var.hard_link;
			Ref_obj param = C_Var.NoneObj_C_Var.hard_link;
			bool has_flags = false;
			try
			{
			param_name =  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
			 AL4_object.Object_assign_hard(ref found_param, C_Var.NoneObj_C_Var.hard_link.Obj);
			int param_index, param_count;
			// The first parameter whose name list contains param_name is used; later parameters
			// are not examined.
			for(  param_index = 0, param_count = ((C_Fun)THIS.hard_link.Obj).F_Param.Count; param_index < param_count; ++param_index )
			{
				
				 AL4_object.Object_assign_hard(ref param, (((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(param_index).Obj));
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				if (  ((C_Var)param.Obj).F_Names.Contains(  param_name ) )
				{
					 AL4_object.Object_assign_hard(ref found_param, param.Obj);
					break;
				}
			}
			if (AL4_system.Is_none(found_param))
			{
				  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[52 + C_Fun.First_localize_item]
				   + " "
				   + param_name
				   + " "
				   + AL4_system.Localize_str[53 + C_Fun.First_localize_item] );
			}
			if (((C_Var)found_param.Obj).F_Is_array)
			{
				  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[54 + C_Fun.First_localize_item]
				   + " "
				   +  param_name
				   + " "
				   + AL4_system.Localize_str[55 + C_Fun.First_localize_item] );
			}
			// Parameters of type kind 5 or 7 are reported. Kinds 0 to 4 pass without any action.
			switch(((C_Type)((C_Var)found_param.Obj).F_Type_.Obj).F_Kind)
			{
				case 5:
				case 7:
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[56 + C_Fun.First_localize_item]
					   + " "
					   +  ((C_Var)found_param.Obj).Do.M_Whole_name()
					   + " "
					   + AL4_system.Localize_str[57 + C_Fun.First_localize_item] );
					break;
				case 4:
					break;
				case 1:
					break;
				case 2:
					break;
				case 0:
					break;
				case 3:
					break;
			}
			if (  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "IS" ) )
			{
				// Both the spellings CONSTANT and CONST are accepted.
				if (!(  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  ("CONSTANT")  ) ))
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  ("CONST")  );
				}
			}
			else if (  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "<=" ) )
			{
				  // The two-character comparisons are tried before "<" and ">", the characters
				  // they start with.
				  THIS.Do.M_real_value();
			}
			else if (  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  ">=" ) )
			{
				  THIS.Do.M_real_value();
			}
			else if (  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "==" ) )
			{
				  THIS.Do.M_real_value();
			}
			else if (  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "!=" ) )
			{
				  THIS.Do.M_real_value();
			}
			else if (  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "<" ) )
			{
				  THIS.Do.M_real_value();
			}
			else if (  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  ">" ) )
			{
				  THIS.Do.M_real_value();
			}
			else
			{
				  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  "IN" );
				 // FLAGS is allowed only for the type names INT, INTEGER and BYTE. The error text
				 // names the kind, looked up in Names_E_kind_type by F_Kind.
				 has_flags =  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "FLAGS" );
				if (has_flags)
				{
					if (!(  AL4_system.ArrayContains(  new string[] {"INT", "INTEGER", "BYTE"}, ((C_Var)found_param.Obj).F_Type_n ) ))
					{
						  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[58 + C_Fun.First_localize_item]
						   + " "
						   +  ((C_Var)found_param.Obj).Do.M_Whole_name()
						   + " "
						   + AL4_system.Localize_str[59 + C_Fun.First_localize_item]
						   + " "
						   +  C_Type.Names_E_kind_type[ (int)((C_Type)((C_Var)found_param.Obj).F_Type_.Obj).F_Kind ]
						   );
					}
				}
				// has_flags is passed on so that M_list_of_values can read the values as flags.
				THIS.Do.M_check_contained_in_syntax(found_param, has_flags);
			}
			}
			finally { found_param.Ref_dec_hard(); param.Ref_dec_hard(); }
		}
		/// <summary>
		/// Reads one value group, then any ", OR IN group" items. Example: in "x IN [1 TO 5], OR IN
		/// [9 TO 12], RESTRICT y &lt; 3" both groups are read. At ", RESTRICT" the comma matches
		/// but OR does not, so the position goes back before the comma and the comma is left for
		/// the caller.
		/// </summary>
		public virtual void M_check_contained_in_syntax(Ref_obj X_P, bool X_Flags)
		{
			int iteration = 0;
			int saved_pos = 0;
			 THIS.Do.M_check_contained_in1(X_P, X_Flags);
			 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
			// Only a comma can begin an OR continuation, so without one the method stops after the
			// first group.
			if ( !(  ("," ).Equals(  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char() )) )
			{
				return;
			}
			int first_pos  = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; int last_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last(); ++last_pos; for(  iteration = first_pos; iteration < last_pos; ++iteration )
			{
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				 // Saved so that a comma not followed by OR can be given back.
				 saved_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
				bool is_or = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "," ); is_or = is_or && ( ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "OR" ) );
				if (is_or)
				{
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  ("IN")  );
					  THIS.Do.M_check_contained_in1(X_P, X_Flags);
				}
				else
				{
					 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = saved_pos;
				}
			}
		}
		/// <summary>
		/// Reads one group. For the type names INT, INTEGER, BYTE, STR and STRING it accepts
		/// "{ident}", optionally followed by ".{ident}". Otherwise it expects "[...]".
		/// </summary>
		public virtual void M_check_contained_in1(Ref_obj X_P, bool X_Flags)
		{
			if (  AL4_system.ArrayContains(  new string[] {"INT", "INTEGER", "BYTE", "STR", "STRING"}, ((C_Var)X_P.Obj).F_Type_n ) && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "{" ) )
			{
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
				  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  ("}")  );
				if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "." ))
				{
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  ("{")  );
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  ("}")  );
				}
				return;
			}
			((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  "[");
			// Kind 2 types and REAL take a range "a TO b" of real values; all other types take a
			// list of values.
			if (((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).F_Kind == 2 || "REAL".Equals(((C_Var)X_P.Obj).F_Type_n))
			{
				THIS.Do.M_real_value();
				 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  "TO");
				THIS.Do.M_real_value();
			}
			else
			{
				  THIS.Do.M_list_of_values(((C_Var)X_P.Obj).F_Type_n, X_Flags);
			}
			 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  "]");
		}
		/// <summary>
		/// Evaluation pass against X_E. The parser's current line is kept in F_line_restr so that
		/// M_restrict_param can report failures there. Nested finally blocks restore the compiler's
		/// current class, then the parser position, then the parser line, even when an error
		/// escapes.
		/// </summary>
		public virtual void M_Check_actual_parameters_restrictions(ArrayObjHard X_E)
		{
			int iteration = 0;
			 ((C_Fun)THIS.hard_link.Obj.write).F_line_restr = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
			// While the clauses are read again, the parser line starts from the function's
			// F_Line_start.
			int saved_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line; try {
			 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start;
			
			int saved_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; try {
			 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_Restricts;
			
			// Holds a hard reference to the previous current class so it can be put back
			// afterwards.
			Ref_obj saved_class = C_Type.NoneObj_C_Type.hard_link;
			 AL4_object.Object_assign_hard(ref saved_class, ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj);
			try {
			 // The compiler's current class becomes the parser's F_Class_ while the clauses are
			 // read.
			 AL4_object.Object_assign_hard(ref ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj.write).F_Current_class, ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj);
			int first_pos  = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; int last_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last(); ++last_pos; for(  iteration = first_pos; iteration < last_pos; ++iteration )
			{
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				 int keyword_index=-1;
				// Only RESTRICT and IF are recognised here; any other word gets the internal error
				// together with the text from M_Next20.
				switch(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident())
				 {
					 case "RESTRICT":
							 keyword_index = 0;
							 break;
					 case "IF":
							 keyword_index = 1;
							 break;
				 }
				switch(keyword_index)
				 {
					 case 0:
							  // An unconditional restriction is checked with X_A true, so a
							  // failure is reported.
							  THIS.Do.M_restrict_param(X_E, true);
							 break;
					 case 1:
							  THIS.Do.M_conditional_restrict_param(X_E);
							 break;
					 default:
							  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("Internal error - while scanning restrictions for parameters: " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20() );
							 break;
				 }
				// A clause with no comma after it is the last one.
				if (!(  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "," ) ))
				{
					break;
				}
			}
			}
			finally { AL4_object.Object_assign_hard(ref ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj.write).F_Current_class, saved_class.Obj); }
			
			}
			finally { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = saved_pos; }
			
			}
			finally { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = saved_line; }
		
		}
		/// <summary>
		/// Example: "IF a == 1, AND b &gt; 0, THEN c &lt; 5". Every condition is evaluated even
		/// after one fails, because evaluating also moves the parser past it. The THEN restriction
		/// is then read with X_A equal to condition_holds, so a failure is reported only when all
		/// the conditions held.
		/// </summary>
		public virtual void M_conditional_restrict_param(ArrayObjHard X_E)
		{
			bool condition_holds = false;
			int iteration = 0;
			condition_holds =  THIS.Do.M_check_single_restriction(X_E);
			
			int first_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; int last_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last(); ++last_pos; for(  iteration = first_pos; iteration < last_pos; ++iteration )
			{
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  ("," ) );
				if (!(  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "AND" ) ))
				{
					break;
				}
				if (!(  THIS.Do.M_check_single_restriction(X_E) ))
				{
					 condition_holds = false;
				}
			}
			((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  "THEN" );
			 THIS.Do.M_restrict_param(X_E, condition_holds);
		}
		/// <summary>
		/// X_A decides whether a failed restriction is reported. F_actually_restrict holds X_A
		/// during the check and gets its old value back afterwards. On a reported failure, the
		/// error shows the restriction's text from its start and uses F_line_restr as the line.
		/// </summary>
		public virtual void M_restrict_param(ArrayObjHard X_E, bool X_A)
		{
			int start_pos = 0;
			bool restriction_holds = false;
			string next_text = "";
			bool saved_actually_restrict = ((C_Fun)THIS.hard_link.Obj).F_actually_restrict;
			try {
			 ((C_Fun)THIS.hard_link.Obj.write).F_actually_restrict = X_A;
			 // Start of the restriction text, kept for the error message.
			 start_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
			 restriction_holds =  THIS.Do.M_check_single_restriction(X_E);
			if (X_A && ! ( restriction_holds ))
			{
				
				// Position after the restriction, put back so that reading continues past it once
				// the error is reported.
				int saved_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; try {
				 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = start_pos;
				 // The parser is rewound to start_pos so that M_Next20 returns text from the
				 // failing restriction.
				 next_text =  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20();
				int saved_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line; try {
				 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_line_restr;
				  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[60 + C_Fun.First_localize_item] + ": " + next_text );
				} finally { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = saved_line; }
				
				} finally { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = saved_pos; }
				
			}
			} finally { ((C_Fun)THIS.hard_link.Obj.write).F_actually_restrict = saved_actually_restrict; }
		}
	}
}
