/*
 * Checks parameter restrictions against the actual arguments of a call, reading each restriction
 * from the parser held in THIS.F_Parse while it evaluates it. M_check_single_restriction reads a
 * parameter name and finds that parameter in THIS.F_Param. It then handles one of three forms: IS
 * CONSTANT, a chain of relational tests, or an IN list, where alternatives are joined by ", OR".
 * Relational tests go to M_check_relation, and IN lists go to M_check_single_IN_list. Those
 * helpers parse literals, named constants and constant sets through M_real_value,
 * M_check_int_range, M_find_int_const and M_collect_set_names. Errors tied to a restriction are
 * reported at THIS.F_line_restr, with the parser line restored afterwards.
 */
namespace AL4_project
{
using System;
using AL4;

using static AL4.AL4_system;
using static AL4.AL4_object;

public partial class Methods_C_Fun: Methods_AL4_object
{
 /// <summary>
 /// X_E holds one argument expression per parameter, indexed like THIS.F_Param, so P_indx picks the
 /// argument matching the named parameter. It returns true only when the restriction holds for that
 /// argument, and false on any failed or erroneous check.
 /// </summary>
 public virtual bool M_check_single_restriction(ArrayObjHard X_E)
 {
	 bool Result = false;
	 string Name = "";
	 Ref_obj Param = C_Var.NoneObj_C_Var.hard_link  ;
	 int P_indx = 0  ;
	 Ref_obj Cur_P = C_Var.NoneObj_C_Var.hard_link  ;
	 bool Or_result = false;
	 int Start_pos = 0  ;
	 string Sym = "";
	 bool Flags = false;
	 int Comma_pos = 0  ;
	  try
	  {
		 // The restriction starts with a parameter name, which is matched against every alias in
		 // each parameter's F_Names; the first parameter with a match wins.
		 Name = ((C_Parser)THIS.F_Parse.Obj).Do.M_Ident();
		 {int stop__ = THIS.F_Param.Count;
		 for (int Param_index = 0; Param_index < stop__; Param_index++)
		 {
			 Object_assign_hard(     ref Param     , THIS.F_Param.get_obj(Param_index ).Obj );
			 // Each loop round counts down the shared activity counter, and when it drops below
			 // zero check_long_operation gets a chance to intervene in long runs.
			 if ((AL4.AL4_system.global_activity_counter--) < 0) AL4.AL4_system.check_long_operation();
			if ( ((C_Var)Param.Obj).F_Names.Contains(Name) )
			 {
				 P_indx = Param_index;
				 Object_assign_hard(     ref Cur_P     , Param.Obj );
				 break;
			 }
		 }/*for*/
		 }

		// When no parameter matches, an error is reported, but parsing continues with Cur_P still
		// none and P_indx still 0.
		if ( Is_none(Cur_P) )
		 {
			 ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(Name + " " + AL4.AL4_system.Localize_str[ 61 + C_Fun.First_localize_item ]);
		 }
		// Form "IS CONSTANT": if CONSTANT is absent, the parser waits for CONST instead, so both
		// spellings are accepted.
		if ( ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("IS") )
		 {
			if ( ! ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("CONSTANT") )
			 {
				 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("CONST");
			 }
			// Only an argument whose F_Operation equals 11 passes the constant test. Any other
			// operation fails, and it is reported only when F_actually_restrict is set.
			if ( ((C_Expr)X_E.get_obj(P_indx ).Obj).F_Operation == 11 )
			 {
				 Result = true;
				 return Result;
			 }
			if ( THIS.F_actually_restrict )
			 {
				 // The parser line is switched to the restriction's line so the message points
				 // there, and the finally block restores the line even if M_Err throws.
				 int Saved_line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
				  try
				  {
					 ((C_Parser)THIS.F_Parse.Obj.write).F_Line = THIS.F_line_restr;
					 ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[ 62 + C_Fun.First_localize_item ] + " " + Name + " " + AL4.AL4_system.Localize_str[ 63 + C_Fun.First_localize_item ] + " (" + C_Expr.Names_E_operation[ ((C_Expr)X_E.get_obj(P_indx ).Obj).F_Operation ] + ")");
					 return Result;
				 }
				 finally
				 {
					 ((C_Parser)THIS.F_Parse.Obj.write).F_Line  = Saved_line;
				 }
			 }
			 return Result;
		 }
		 // Or_result carries the outcome of the alternatives already checked, so a later
		 // alternative can only turn a false result into true.
		 Or_result = false;
		 Start_pos = ((C_Parser)THIS.F_Parse.Obj).F_Pos;
		 // The loop counter only caps the number of rounds at M_Last() - Start_pos + 1. The real
		 // exits are the returns on a missing comma or a comma not followed by OR.
		 int last_ = ((C_Parser)THIS.F_Parse.Obj).Do.M_Last();
		 last_++;
		{int stop__ = last_;
		for (int symbol_counter = Start_pos; symbol_counter < stop__; symbol_counter++)
		 {
			 if ((AL4.AL4_system.global_activity_counter--) < 0) AL4.AL4_system.check_long_operation();
			 Sym = "";
			 // Two-character operators are tried before their one-character prefixes; otherwise
			 // "<=" would be read as "<" followed by a stray "=".
			 if ( ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("<=") )
			 {
				 Sym = "<=";
			 }
			 else
			 if ( ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(">=") )
			 {
				 Sym = ">=";
			 }
			 else
			 if ( ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("<") )
			 {
				 Sym = "<";
			 }
			 else
			 if ( ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(">") )
			 {
				 Sym = ">";
			 }
			 else
			 if ( ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("!=") )
			 {
				 Sym = "!=";
			 }
			 else
			 if ( ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("==") )
			 {
				 Sym = "==";
			 }
			// A non-empty Sym means a relational test. With no operator found, the text must be
			// "IN [FLAGS] list".
			if ( ! ("".Equals(Sym)) )
			 {
				if ( THIS.F_actually_restrict && ((C_Expr)X_E.get_obj(P_indx ).Obj).F_Operation != 11 )
				 {
					 THIS.Do.M_error_param_not_const(Name, C_Expr.Names_E_operation[ ((C_Expr)X_E.get_obj(P_indx ).Obj).F_Operation ], THIS.F_line_restr);
				 }
				 // The current result is ORed with earlier alternatives, e.g. "< 0, OR > 10" with
				 // argument 20 gives false for the first test and true for the second, so the
				 // result is true.
				 Result = ( Or_result ) || ( THIS.Do.M_check_relation(Cur_P, X_E.get_obj(P_indx ), Sym) );
			 }
			 else
			 {
				 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("IN");
				// With FLAGS, the non-constant argument error is skipped, and
				// M_check_single_IN_list tests list numbers as flags instead of by equality.
				if ( ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("FLAGS") )
				 {
					 Flags = true;
				 }
				if ( ! Flags )
				 {
					 if ( THIS.F_actually_restrict && ((C_Expr)X_E.get_obj(P_indx ).Obj).F_Operation != 11 )
					 {
						 THIS.Do.M_error_param_not_const(Name, C_Expr.Names_E_operation[ ((C_Expr)X_E.get_obj(P_indx ).Obj).F_Operation ], THIS.F_line_restr);
					 }
				 }
				 Result = ( Or_result ) || ( THIS.Do.M_check_single_IN_list(Cur_P, X_E.get_obj(P_indx ), Flags) );
			 }
			 ((C_Parser)THIS.F_Parse.Obj).Do.M_Skip_sp();
			// A restriction ends at the first position not starting with a comma, and the
			// accumulated result is returned.
			if ( ! ",".Equals((((C_Parser)THIS.F_Parse.Obj).Do).M_Next_char()) )
			 {
				 return Result;
			 }
			 // The comma's position is saved because a comma not followed by OR belongs to the
			 // surrounding text, so the parser is rewound to it before returning.
			 Comma_pos = ((C_Parser)THIS.F_Parse.Obj).F_Pos;
			if ( ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(",") && ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("OR") )
			 {
				 Or_result = Result;
			 }
			 else
			 {
				 ((C_Parser)THIS.F_Parse.Obj.write).F_Pos = Comma_pos;
				 return Result;
			 }
		 }}
		 return Result;
	 }
	 finally
	 {
		 // The local references taken with Object_assign_hard are released on every exit path,
		 // including early returns.
		 Param.Ref_dec_hard( );
		 Cur_P.Ref_dec_hard( );
	 }
 }
 /// <summary>
 /// Reports that parameter X_N is not constant, naming its operation X_OName, at line X_Line_restr.
 /// It then puts the parser's line back even if M_Err throws.
 /// </summary>
 public virtual void M_error_param_not_const(string X_N, string X_OName, int X_Line_restr)
 {
	 int Saved_line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
	  try
	  {
		 ((C_Parser)THIS.F_Parse.Obj.write).F_Line = X_Line_restr;
		 ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[ 64 + C_Fun.First_localize_item ] + " " + X_N + " " + AL4.AL4_system.Localize_str[ 65 + C_Fun.First_localize_item ] + " (" + X_OName + ")");
	 }
	 finally
	 {
		 ((C_Parser)THIS.F_Parse.Obj.write).F_Line  = Saved_line;
	 }
 }
 /// <summary>
 /// Compares the argument's constant value with a literal read from the parser, using operator
 /// X_Rel. Kind 2 values are compared as doubles, kinds 1 and 6 as ints, and any other kind is an
 /// error.
 /// </summary>
 public virtual bool M_check_relation(Ref_obj X_P, Ref_obj X_E, string X_Rel)
 {
	 bool Result = false;
	 double Num1 = 0  ;
	 double Num2 = 0  ;
	 int Int1 = 0  ;
	 int Int2 = 0  ;
	// The right-hand literal is parsed before the operator is examined, so it is consumed even
	// when the operator is rejected.
	if ( ((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).F_Kind == 2 )
	 {
		 Num1 = ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Real_c;
		 Num2 = THIS.Do.M_real_value();
		 int Rel_case;
		switch (X_Rel)
		 {
			case "<" : Rel_case = 0; break;
			case "<=": Rel_case = 1; break;
			case ">" : Rel_case = 2; break;
			case ">=": Rel_case = 3; break;
			case "==": Rel_case = 4; break;
			// "==" and "!=" share case 4, which rejects exact equality tests on kind 2 values;
			// Result stays false.
			case "!=": Rel_case = 4; break;
			default: Rel_case = -1; break;
		}
		switch (Rel_case)
		 {
			 case 0 : 
				 Result = Num1 < Num2;
				 break;
			 case 1 : 
				 Result = Num1 <= Num2;
				 break;
			 case 2 : 
				 Result = Num1 > Num2;
				 break;
			 case 3 : 
				 Result = Num1 >= Num2;
				 break;
			 case 4 : 
				 ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[ 66 + C_Fun.First_localize_item ]);
				 break;
		 }
		 return Result;
	 }
	// For kinds 1 and 6, all six operators are supported, e.g. argument 5 with "!= 3" gives 5 !=
	// 3, which is true.
	if ( AL4.AL4_system.ArrayContains(( new byte[] {1, 6 }), ((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).F_Kind ) )
	 {
		 Int1 = ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Int_c;
		 Int2 = ((C_Parser)THIS.F_Parse.Obj).Do.M_Integer();
		 int Rel_case;
		switch (X_Rel)
		 {
			case "<" : Rel_case = 0; break;
			case "<=": Rel_case = 1; break;
			case ">" : Rel_case = 2; break;
			case ">=": Rel_case = 3; break;
			case "==": Rel_case = 4; break;
			case "!=": Rel_case = 5; break;
			default: Rel_case = -1; break;
		}
		switch (Rel_case)
		 {
			 case 0 : 
				 Result = Int1 < Int2;
				 break;
			 case 1 : 
				 Result = Int1 <= Int2;
				 break;
			 case 2 : 
				 Result = Int1 > Int2;
				 break;
			 case 3 : 
				 Result = Int1 >= Int2;
				 break;
			 case 4 : 
				 Result = Int1 == Int2;
				 break;
			 case 5 : 
				 Result = Int1 != Int2;
				 break;
			 default: break;
		 }
		 return Result;
	 }
	 ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[ 67 + C_Fun.First_localize_item ] + " " + C_Type.Names_E_kind_type[ ((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).F_Kind ] + " " + AL4.AL4_system.Localize_str[ 68 + C_Fun.First_localize_item ] + ": '" + X_Rel + "'");
	 // This point is reached only for kinds other than 1, 2 and 6, after the error naming the kind
	 // and operator; the result is false.
	 return Result;
 }
 /// <summary>
 /// Evaluates an IN list for argument X_E of parameter X_P and returns true if the argument is in
 /// it. X_Any selects flag matching for integer items and any-match semantics for constant sets.
 /// </summary>
 public virtual bool M_check_single_IN_list(Ref_obj X_P, Ref_obj X_E, bool X_Any)
 {
	 bool Result = false;
	 DynAStr Set = new DynAStr();
	 Ref_obj T = C_Type.NoneObj_C_Type.hard_link  ;
	 DynAObjHard Sets = new DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
	 string Set_name = "";
	 double Num1 = 0  ;
	 double Num2 = 0  ;
	 double Arg_value = 0  ;
	 int I = 0;
	 int last_ = 0  ;
	 bool Flag = false;
	 int Int_one = 0  ;
	 Ref_obj Const = C_Var.NoneObj_C_Var.hard_link  ;
	 string Name_of_const = "";
	 Ref_obj EnumItem = C_Var.NoneObj_C_Var.hard_link  ;
	 string Str = "";
	  try
	  {
		// For kinds 1, 6 and 3, a leading "{" starts a list of named constant sets instead of a
		// bracketed literal list.
		if ( AL4.AL4_system.ArrayContains((new byte[]{1,6,3}), ((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).F_Kind ) && ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("{") )
		 {
			 Set.Delete_range(0,int.MaxValue);
			 THIS.Do.M_collect_set_names(Set);
			 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("}");
			 Object_assign_hard(     ref T     , THIS.Do.M_Class().Obj );
			// A single name followed by "." was a type name. That type is looked up in the current
			// class, and the second braced list names the sets inside it.
			if ( Set.Count == 1 && ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(".") )
			 {
				 Object_assign_hard(     ref T     , ((C_Type)THIS.Do.M_Class().Obj).Do.M_Find_type(Set.get_str(0)).Obj );
				 Set.Clear();
				 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("{");
				 THIS.Do.M_collect_set_names(Set);
				 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("}");
			 }
			 // Each set name is resolved in type T, and the resolved sets are handed to
			 // C_Fun.M_check_const_in_sets together with X_Any.
			 Sets.Delete_range(0,int.MaxValue);
			 int stop__ = Set.Count;
			 for (int Set_index = 0; Set_index < stop__; Set_index++)
			 {
				 Set_name = Set.get_str(Set_index );
				 if ((AL4.AL4_system.global_activity_counter--) < 0) AL4.AL4_system.check_long_operation();
				 Sets.Add(((C_Type)T.Obj).Do.M_Find_set_of_constants(Set_name ) );
			 }

			 Result = C_Fun.M_check_const_in_sets(X_E, Sets, X_Any);
			 return Result;
		 }
		 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("[");
		// Kind 2 accepts only an inclusive "a TO b" range. An argument of another kind is compared
		// through its int value, e.g. [0.5 TO 2] with int argument 1 gives 1 >= 0.5 and 1 <= 2, so
		// true.
		if ( ((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).F_Kind == 2 )
		 {
			 Num1 = THIS.Do.M_real_value();
			 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("TO");
			 Num2 = THIS.Do.M_real_value();
			if ( ((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 2 )
			 {
				 Arg_value = ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Real_c;
			 }
			 else
			 {
				 Arg_value = ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Int_c;
			 }
			 Result = Arg_value >= Num1 && Arg_value <= Num2;
			 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("]");
			 return Result;
		 }
		 I = 0;
		 int Start_pos = ((C_Parser)THIS.F_Parse.Obj).F_Pos;
		 last_ = ((C_Parser)THIS.F_Parse.Obj).Do.M_Last();
		 last_++;
		{int stop__ = last_;
		// The literal list loop parses every item up to the first one without a following comma.
		// Result is set true by any matching item, and the remaining items are still consumed.
		for (int symbol_counter = Start_pos; symbol_counter < stop__; symbol_counter++)
		 {
			 if ((AL4.AL4_system.global_activity_counter--) < 0) AL4.AL4_system.check_long_operation();
			 I++;
			switch (((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).F_Kind)
			 {
				 case 0: 
					if ( ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("TRUE") )
					 {
						 Flag = true;
					 }
					else
					 {
						 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("FALSE");
						 Flag = false;
					 }
					if ( ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Bool_c == Flag )
					 {
						 Result = true;
					 }
					 break;
				 
				 // An integer item is a signed literal or, when the next character is not a sign
				 // or digit, a named constant resolved by M_find_int_const.
				 case 1: case 6: 
					 ((C_Parser)THIS.F_Parse.Obj).Do.M_Skip_sp();
					if ( "-+0123456789".Contains(((C_Parser)THIS.F_Parse.Obj).Do.M_Next_char()) )
					 {
						 Int_one = ((C_Parser)THIS.F_Parse.Obj).Do.M_Integer();
					 }
					 else
					 {
						 Object_assign_hard(     ref Const     , THIS.Do.M_find_int_const().Obj );
						 Int_one = ((C_Var)Const.Obj).F_Int_c;
					 }
					// "x TO y" ends the list: M_check_int_range reads y and tests x <= value <= y,
					// and the closing "]" is consumed here.
					if ( ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("TO") )
					 {
						 Result = ( Result ) || ( THIS.Do.M_check_int_range(Int_one, ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Int_c) );
						 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("]");
						 return Result;
					 }
					else
					 {
						// Without FLAGS, an item matches by equality. With FLAGS,
						// C_Fun.M_number_present_in_flags decides instead.
						if ( ! X_Any && Int_one == ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Int_c )
						 {
							 Result = true;
						 }
						if ( X_Any && C_Fun.M_number_present_in_flags(Int_one, X_E) )
						 {
							 Result = true;
						 }
					 }
					 break;
				 
				 // Enum items are written as quoted identifiers, and they are compared by the int
				 // value of the matching enum item of the parameter's type.
				 case 4: 
					 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("'");
					 Name_of_const = "'" + ((C_Parser)THIS.F_Parse.Obj).Do.M_Ident() + "'";
					 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("'");
					 Object_assign_hard(     ref EnumItem     , ((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).Do.M_Find_enum_item(Name_of_const).Obj );
					if ( ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Int_c == ((C_Var)EnumItem.Obj).F_Int_c )
					 {
						 Result = true;
					 }
					 break;
				 
				 case 3: 
					 Str = THIS.Do.M_Scan_string_const(10);
					if ( ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Str_c.Equals(Str) )
					 {
						 Result = true;
					 }
					 break;
				 
				 // Kinds 2, 5 and 7 cannot appear in a literal list here; an error naming the kind
				 // is reported and the item is not consumed.
				 case 2: case 5: case 7: 
					 ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[ 69 + C_Fun.First_localize_item ] + " " + C_Type.Names_E_kind_type[ ((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).F_Kind ] + " " + AL4.AL4_system.Localize_str[ 70 + C_Fun.First_localize_item ]);
					 break;
			 }
			if ( ! ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(",") )
			 {
				 break;
			 }
		 }}
		 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("]");
		 return Result;
	 }
	 catch(System.OutOfMemoryException ex)
	 {
	 Any_exception(ex);
	// After an out-of-memory error is reported, it is rethrown while nested (Recursion_counter >
	// 1). At the outermost level the result is false.
	if ( Recursion_counter > 1 )
	 {
		 throw;
	 }
	return false;
	 }
	 finally
	 {
		 // The set buffers are cleared and the type, constant and enum references are released,
		 // whether the method returned normally or threw.
		 Set.Clear();
		 T.Ref_dec_hard( );
		 Sets.Clear();
		 Const.Ref_dec_hard( );
		 EnumItem.Ref_dec_hard( );
	 }
 }
 /// <summary>
 /// A value starting with "0x" is read as an integer and widened to double; anything else goes
 /// through M_Real_number.
 /// </summary>
 public virtual double M_real_value()
 {
	 double Result = 0  ;
	if ( ((C_Parser)THIS.F_Parse.Obj).Do.M_Next_symbol("0x") )
	 {
		 Result = ((C_Parser)THIS.F_Parse.Obj).Do.M_Integer();
		 return Result;
	 }
	 Result = ((C_Parser)THIS.F_Parse.Obj).Do.M_Real_number();
	 return Result;
 }
 /// <summary>
 /// Appends, without clearing, each identifier of a comma-separated list wrapped in braces, e.g.
 /// "A, B" adds "{A}" and "{B}"; callers clear the list first when needed.
 /// </summary>
 public virtual void M_collect_set_names(ArrayStr X_Set_names)
 {
	 try
	 {
		 int Start_pos = ((C_Parser)THIS.F_Parse.Obj).F_Pos;
		 int last_ = ((C_Parser)THIS.F_Parse.Obj).Do.M_Last();
		 last_++;
		{int stop__ = last_;
		for (int symbol_counter = Start_pos; symbol_counter < stop__; symbol_counter++)
		 {
			 if ((AL4.AL4_system.global_activity_counter--) < 0) AL4.AL4_system.check_long_operation();
			 // The brace wrapping makes each name match the key form that M_Find_type and
			 // M_Find_set_of_constants are given.
			 X_Set_names.Add("{" + ((C_Parser)THIS.F_Parse.Obj).Do.M_Ident() + "}");
			if ( ! ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(",") )
			 {
				break;
			 }
		 }}
	 }
	 catch(System.OutOfMemoryException ex)
	 {
	 Any_exception(ex);
	if ( Recursion_counter > 1 )
	 {
		 throw;
	 }
	 }

 }
 /// <summary>
 /// Reads the upper bound of a range whose lower bound X_N1 is already known, then tests X_C
 /// against the inclusive range, e.g. X_N1 = 1, bound 5, X_C = 5 gives true.
 /// </summary>
 public virtual bool M_check_int_range(int X_N1, int X_C)
 {
	 bool Result = false;
	 int Int1 = 0  ;
	 Ref_obj Const = C_Var.NoneObj_C_Var.hard_link  ;
	  try
	  {
		if ( "-+0123456789".Contains(((C_Parser)THIS.F_Parse.Obj).Do.M_Next_char()) )
		 {
			 Int1 = ((C_Parser)THIS.F_Parse.Obj).Do.M_Integer();
		 }
		 else
		 {
			 Object_assign_hard(     ref Const     , THIS.Do.M_find_int_const().Obj );
			 Int1 = ((C_Var)Const.Obj).F_Int_c;
		 }
		 Result = X_C >= X_N1 && X_C <= Int1;
		 return Result;
	 }
	 finally
	 {
		 Const.Ref_dec_hard( );
	 }
 }
 /// <summary>
 /// Resolves a named integer constant, written either "{Type}.Name" or "Name". The reference it
 /// returns is owned by the caller, which releases it.
 /// </summary>
 public virtual Ref_obj M_find_int_const()
 {
	 Ref_obj Result = C_Var.NoneObj_C_Var.hard_link  ;
	 string Type_name = "";
	 Ref_obj T = C_Type.NoneObj_C_Type.hard_link  ;
	 string Name_of_const = "";
	  try
	  {
		// In the qualified form, only type T is searched (flag false). The unqualified form
		// searches the current class with flag true.
		if ( ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("{") )
		 {
			 Type_name = "{" + ((C_Parser)THIS.F_Parse.Obj).Do.M_Ident() + "}";
			 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("}");
			 Object_assign_hard(     ref T     , ((C_Type)THIS.Do.M_Class().Obj).Do.M_Find_type(Type_name).Obj );
			 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait(".");
			 Name_of_const = ((C_Parser)THIS.F_Parse.Obj).Do.M_Ident();
			 Object_assign_hard(     ref Result     , ((C_Type)T.Obj).Do.M_Search_const(Name_of_const, false).Obj );
		 }
		 else
		 {
			 Name_of_const = ((C_Parser)THIS.F_Parse.Obj).Do.M_Ident();
			 Object_assign_hard(     ref Result     , ((C_Type)THIS.Do.M_Class().Obj).Do.M_Search_const(Name_of_const, true).Obj );
		 }
		// An unresolved name is reported at the restriction's line, using the qualified spelling
		// when a type was given. The none reference is still returned.
		if ( Is_none(Result) )
		 {
			 int Saved_line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
			  try
			  {
				 ((C_Parser)THIS.F_Parse.Obj.write).F_Line = THIS.F_line_restr;
				if ( ! ("".Equals(Type_name)) )
				 {
					 ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[ 71 + C_Fun.First_localize_item ] + " " + Type_name + "." + Name_of_const + " " + AL4.AL4_system.Localize_str[ 72 + C_Fun.First_localize_item ]);
				 }
				 else
				 {
					 ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[ 73 + C_Fun.First_localize_item ] + " " + Name_of_const + " " + AL4.AL4_system.Localize_str[ 74 + C_Fun.First_localize_item ]);
				 }
			 }
			 finally
			 {
				 ((C_Parser)THIS.F_Parse.Obj.write).F_Line  = Saved_line;
			 }
		 }
		 return Result;
	 }
	 finally
	 {
		 T.Ref_dec_hard( );
	 }
 }
 /// <summary>
 /// Checks only the syntax of a value list for type name X_T, without evaluating anything. Parsing
 /// stops at the first item not followed by a comma.
 /// </summary>
 public virtual void M_list_of_values(string X_T, bool X_Flags)
 {
	 int I = 0  ;
	 I = 0;
	 int Start_pos = ((C_Parser)THIS.F_Parse.Obj).F_Pos;
	 int last_ = ((C_Parser)THIS.F_Parse.Obj).Do.M_Last();
	 last_++;
	{int stop__ = last_;
	for (int symbol_counter = Start_pos; symbol_counter < stop__; symbol_counter++)
	 {
		 if ((AL4.AL4_system.global_activity_counter--) < 0) AL4.AL4_system.check_long_operation();
		 I++;
		// Unrecognised type names fall to the default case, which expects a quoted identifier like
		// the enum items in M_check_single_IN_list.
		int Type_case;
		switch (X_T)
		 {
			case "BOOL" : Type_case = 0; break;
			case "BOOLEAN" : Type_case = 0; break;
			case "BYTE" : Type_case = 1; break;
			case "INT" : Type_case = 2; break;
			case "INTEGER" : Type_case = 2; break;
			case "STR" : Type_case = 3; break;
			case "STRING" : Type_case = 3; break;
			default: Type_case = -1; break;
		}
		switch (Type_case)
		 {
			 case 0 : 
				if ( ! ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("TRUE") )
				 {
					 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("FALSE");
				 }
				 break;
			 
			 case 1 : 
				 THIS.Do.M_waiting_byte();
				// A range "a TO b" is accepted only as the first item (I == 1), and it ends the
				// list at once.
				if ( I == 1 && ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("TO") )
				 {
					 THIS.Do.M_waiting_byte();
					 return;
				 }
				 break;
			 
			 case 2 : 
				 THIS.Do.M_waiting_int();
				if ( I == 1 && ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("TO") )
				 {
					 THIS.Do.M_waiting_int();
					 return;
				 }
				 break;
			 
			 case 3 : 
				 THIS.Do.M_Scan_string_const(11);
				 break;
			 default: 
				 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("'");
				 ((C_Parser)THIS.F_Parse.Obj).Do.M_Ident();
				 ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("'");
				 break;
		 }
		// The closing bracket is left for the caller; only the comma decides whether another item
		// follows.
		if ( ! ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(",") )
		 {
			 return;
		 }
	 }}
 }

 /// <summary>
 /// Reads a number and reports an error when it falls outside 0..255, e.g. 256 or -1. The value
 /// itself is discarded.
 /// </summary>
 public virtual void M_waiting_byte()
 {
	 int Int_one = 0  ;
	 Int_one = ((C_Parser)THIS.F_Parse.Obj).Do.M_Number();
	if ( Int_one < 0 || Int_one > 255 )
	 {
		 ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[ 75 + C_Fun.First_localize_item ] + " " + Str(Int_one) + " " + AL4.AL4_system.Localize_str[ 76 + C_Fun.First_localize_item ]);
	 }
 }

}//Class
}// namespace
