using System;
using System.Linq;

namespace AL4_project
{
public class Methods_C_Table : AL4.Methods_AL4_object
{
/// <summary>
/// Type of this object
/// </summary>
new public C_Table THIS { get { return (C_Table)This_obj; } }
public Methods_C_Table(C_Table obj_this): base() { This_obj = obj_this; }
public Methods_C_Table() : base() { }

public virtual string M_Whole_name() {
	string RESULT = "";
	
	if ( !"".Equals(((C_Table)THIS.hard_link.Obj).F_whole_name) ) { RESULT = ((C_Table)THIS.hard_link.Obj).F_whole_name; return RESULT;}
	((C_Table)THIS.hard_link.Obj.write).F_whole_name = C_Text_parser.M_Whole_name_of(((C_Table)THIS.hard_link.Obj).F_Names);
	RESULT = ((C_Table)THIS.hard_link.Obj).F_whole_name;
	return RESULT;
}
public virtual void M_Handle_specification(AL4.Ref_obj X_Parse) {
	int I1 = 0; AL4.Ref_obj C_var_ = C_Var.NoneObj_C_Var.hard_link;
	try {
	// Processing of the specification TABLE(...)
	int K25;
	// Name of the specification item
	K25 = -1;
	string spec_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();if (spec_name == "NAME")
	 K25 = 0;
	else if (spec_name == "COUNTER")
	 K25 = 1;
	else if (spec_name == "NOTNULL")
	 K25 = 2;
	else if (spec_name == "NAMES")
	 K25 = 3;
	switch (K25) {
	 case 0: 
			if ( ! (((C_Table)THIS.hard_link.Obj).F_Names.get_str(0)).Equals(((C_Table)THIS.hard_link.Obj).F_Name_actual) ) {
			((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[1 + C_Table.First_localize_item]);
			}
			((C_Table)THIS.hard_link.Obj.write).F_Name_actual = ((C_Parser)X_Parse.Obj).Do.M_String_const(true);
			break;
	 case 1: 
			if ( ((C_Table)THIS.hard_link.Obj).F_Counter.Count > 0 ) {
			((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[2 + C_Table.First_localize_item]);
			}
			((C_Parser)X_Parse.Obj).Do.M_Wait("(");
			int I2 = ((C_Parser)X_Parse.Obj).F_Pos;
			int I3 = ((C_Parser)X_Parse.Obj).Do.M_Last();
			I3++;
			for (I1 = I2; I1 < I3; I1++) {
				if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
			AL4.AL4_object.Object_assign_hard(ref C_var_, ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Find_field(((C_Parser)X_Parse.Obj).Do.M_Ident()).Obj);
			if ( ((C_Table)THIS.hard_link.Obj).F_Counter.Contains(C_var_) ) {
			((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[3 + C_Table.First_localize_item] + " " + ((C_Var)C_var_.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[4 + C_Table.First_localize_item]);
			}
			if ( ((C_Table)THIS.hard_link.Obj).F_Not_null.Contains(C_var_) ) {
			((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[5 + C_Table.First_localize_item] + ": " + ((C_Var)C_var_.Obj).F_Names.get_str(0));
			}
			if ( ((C_Type)((C_Var)C_var_.Obj).F_Type_.Obj).F_Kind != 2 ) {
			((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[6 + C_Table.First_localize_item]);
			}
			((C_Table)THIS.hard_link.Obj.write).F_Counter.Add(C_var_);
			if ( ! (((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) ) {
			break;
			};
			}
			((C_Parser)X_Parse.Obj).Do.M_Wait(")");
			break;
	 case 2: 
			if ( ((C_Table)THIS.hard_link.Obj).F_Not_null.Count > 0 ) {
			((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[7 + C_Table.First_localize_item]);
			}
			((C_Parser)X_Parse.Obj).Do.M_Wait("(");
			int I4 = ((C_Parser)X_Parse.Obj).F_Pos;
			int I5 = ((C_Parser)X_Parse.Obj).Do.M_Last();
			I5++;
			for (I1 = I4; I1 < I5; I1++) {
				if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
			AL4.AL4_object.Object_assign_hard(ref C_var_, ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Find_field(((C_Parser)X_Parse.Obj).Do.M_Ident()).Obj);
			if ( ((C_Table)THIS.hard_link.Obj).F_Not_null.Contains(C_var_) ) {
			((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[8 + C_Table.First_localize_item] + " " + ((C_Var)C_var_.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[9 + C_Table.First_localize_item]);
			}
			if ( ((C_Table)THIS.hard_link.Obj).F_Counter.Contains(C_var_) ) {
			((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[10 + C_Table.First_localize_item] + ": " + ((C_Var)C_var_.Obj).F_Names.get_str(0));
			}
			((C_Table)THIS.hard_link.Obj.write).F_Not_null.Add(C_var_);
			if ( ! (((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) ) {
			break;
			};
			}
			((C_Parser)X_Parse.Obj).Do.M_Wait(")");
			break;
	 case 3: 
			if ( ((C_Table)THIS.hard_link.Obj).F_Renamed.Count > 0 ) {
			((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[11 + C_Table.First_localize_item]);
			}
			((C_Parser)X_Parse.Obj).Do.M_Wait("(");
			int I6 = ((C_Parser)X_Parse.Obj).F_Pos;
			int I7 = ((C_Parser)X_Parse.Obj).Do.M_Last();
			I7++;
			for (I1 = I6; I1 < I7; I1++) {
				if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
			AL4.AL4_object.Object_assign_hard(ref C_var_, ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Find_field(((C_Parser)X_Parse.Obj).Do.M_Ident()).Obj);
			if ( ((C_Table)THIS.hard_link.Obj).F_Renamed.Contains(C_var_) ) {
			((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[12 + C_Table.First_localize_item] + " " + ((C_Var)C_var_.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[13 + C_Table.First_localize_item]);
			}
			((C_Table)THIS.hard_link.Obj.write).F_Renamed.Add(C_var_);
			((C_Parser)X_Parse.Obj).Do.M_Wait("=");
			((C_Table)THIS.hard_link.Obj.write).F_Actual.Add(((C_Parser)X_Parse.Obj).Do.M_String_const(true));
			if ( ! (((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) ) {
			break;
			};
			}
			((C_Parser)X_Parse.Obj).Do.M_Wait(")");
			break;
	};
	}
	catch(System.OutOfMemoryException EA) {
	AL4.AL4_system.Any_exception(EA);
	if(AL4.AL4_system.Recursion_counter>1) throw;
	return;
	}
	finally {
	C_var_.Ref_dec_hard();
	}
}
public virtual string M_Actual_field_name(string X_Name, AL4.Ref_obj X_Parse) {
	string RESULT = ""; AL4.Ref_obj C_var_ = C_Var.NoneObj_C_Var.hard_link; string S1 = ""; AL4.Ref_obj V_actual = C_Var.NoneObj_C_Var.hard_link;
	try {
	RESULT = "";
	int I3 = ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_Field.Count;
	for (int I2 = 0; I2 < I3; I2++) {
	AL4.AL4_object.Object_assign_hard(ref C_var_, ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_Field.get_obj(I2).Obj);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	int I5 = ((C_Var)C_var_.Obj).F_Names.Count;
	for (int I4 = 0; I4 < I5; I4++) {
	S1 = ((C_Var)C_var_.Obj).F_Names.get_str(I4);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	if ( C_String_functions.M_Upper(X_Name).Equals(C_String_functions.M_Upper(S1)) ) {
	RESULT = S1;
	break;
	}
	}
	if ( ! ("".Equals(RESULT)) ) {
	int I7 = ((C_Table)THIS.hard_link.Obj).F_Renamed.Count;
	for (int I6 = 0; I6 < I7; I6++) {
	AL4.AL4_object.Object_assign_hard(ref V_actual, ((C_Table)THIS.hard_link.Obj).F_Renamed.get_obj(I6).Obj);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	int I9 = ((C_Var)V_actual.Obj).F_Names.Count;
	for (int I8 = 0; I8 < I9; I8++) {
	S1 = ((C_Var)V_actual.Obj).F_Names.get_str(I8);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	if ( C_String_functions.M_Upper(RESULT).Equals(C_String_functions.M_Upper(S1)) ) {
	RESULT = ((C_Table)THIS.hard_link.Obj).F_Actual.get_str(I6);
	return RESULT;
	};
	}
	}
	if ( ! ("".Equals(RESULT)) ) {
	RESULT = ((C_Var)C_var_.Obj).F_Names.get_str(0);
	return RESULT;
	};
	}
	}
	((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[14 + C_Table.First_localize_item] + " " + THIS.Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[15 + C_Table.First_localize_item] + " " + X_Name);
	return RESULT;
	}
	finally {
	C_var_.Ref_dec_hard();
	V_actual.Ref_dec_hard();
	}
}
public virtual AL4.Ref_obj M_recognize_sql_condition() {
	if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
	AL4.AL4_system.Recursion_counter++;
AL4.Ref_obj RESULT = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_fun = C_Fun.NoneObj_C_Fun.hard_link; int I1 = 0; string S2 = ""; AL4.Ref_obj C_expr_ = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_3 = C_Expr.NoneObj_C_Expr.hard_link; string S4 = ""; AL4.Ref_obj C_expr_5 = C_Expr.NoneObj_C_Expr.hard_link;
	THIS.hard_link.Count += 2;
	try {
	// Expecting an logic expression
	AL4.AL4_object.Object_assign_hard(ref C_fun, ((C_Compiler)C_Table.M_comp_of(((C_Table)THIS.hard_link.Obj).F_parser).Obj).F_Current_fun.Obj);
	AL4.AL4_object.Object_assign_hard(ref RESULT, C_Expr.New().Obj);
	((C_Expr)RESULT.Obj.write).F_Operation = 1;
	((C_Expr)RESULT.Obj.write).F_Sign = 20;
	int I4 = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
	int I5 = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Last();
	I5++;
	for (I1 = I4; I1 < I5; I1++) {
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	AL4.AL4_object.Object_assign_hard(ref C_expr_, C_Expr.NoneObj_C_Expr.hard_link.Obj);
	// A comma on the last position in its line is skipped
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(",") && ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_End_of_line() ) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Fin();
	}
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("--") ) {
	S2 = "\r\n--" + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_to("\'");
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("\'");
	S2 += "\'" + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_to("\'") + "\'" + '\r' + '\n';
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("\'");
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_End_of_line() ) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Fin();
	}
	AL4.AL4_object.Object_assign_hard(ref C_expr_, C_Expr.New().Obj);
	((C_Expr)C_expr_.Obj.write).F_Operation = 11;
	AL4.AL4_object.Object_assign_hard(ref ((C_Expr)C_expr_.Obj.write).F_Var_arg, C_Var.New().Obj);
	((C_Var)((C_Expr)C_expr_.Obj).F_Var_arg.Obj.write).F_Is_const = true;
	((C_Var)((C_Expr)C_expr_.Obj).F_Var_arg.Obj.write).F_Str_c = S2;
	((C_Var)((C_Expr)C_expr_.Obj).F_Var_arg.Obj.write).F_Line = 0;
	AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)C_expr_.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
	((C_Var)((C_Expr)C_expr_.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_);
	}
	else {
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_3, THIS.Do.M_recognize_condition_simple().Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_3);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_3);
	// A comma on the last position in its line is skipped
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(",") && ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_End_of_line() ) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Fin();
	}
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("--") ) {
	S2 = "\r\n--" + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_to("\'");
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("\'");
	S2 += "\'" + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_to("\'") + "\'" + '\r' + '\n';
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("\'");
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_End_of_line() ) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Fin();
	}
	AL4.AL4_object.Object_assign_hard(ref C_expr_, C_Expr.New().Obj);
	((C_Expr)C_expr_.Obj.write).F_Operation = 11;
	AL4.AL4_object.Object_assign_hard(ref ((C_Expr)C_expr_.Obj.write).F_Var_arg, C_Var.New().Obj);
	((C_Var)((C_Expr)C_expr_.Obj).F_Var_arg.Obj.write).F_Is_const = true;
	((C_Var)((C_Expr)C_expr_.Obj).F_Var_arg.Obj.write).F_Str_c = S2;
	((C_Var)((C_Expr)C_expr_.Obj).F_Var_arg.Obj.write).F_Line = 0;
	AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)C_expr_.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
	((C_Var)((C_Expr)C_expr_.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_);
	}
	// Recognize the operator AND or OR for the next loop iteration
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("AND") || ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("&&") ) {
	S4 = "\r\n AND ";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("OR") || ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("||") ) {
	S4 = "\r\n OR ";
	}
	else {
	return RESULT; // This is the last condition in SQL constructor
	};
	// {AND}, {OR} Expression constructor
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_5, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, S4).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_5);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_5);
	}
	}
	return RESULT;
	}
	catch(System.OutOfMemoryException EA) {
	AL4.AL4_system.Any_exception(EA);
	if(AL4.AL4_system.Recursion_counter>1) throw;
	return C_Expr.NoneObj_C_Expr.hard_link;
	}
	catch(AL4.TooDeepRecursionException EB) {
	AL4.AL4_system.Any_exception(EB);
	if(AL4.AL4_system.Recursion_counter>1) throw;
	return C_Expr.NoneObj_C_Expr.hard_link;
	}
	finally {
	THIS.hard_link.Ref_dec_hard();
	AL4.AL4_system.Recursion_counter--;
	C_fun.Ref_dec_hard();
	C_expr_.Ref_dec_hard();
	C_expr_3.Ref_dec_hard();
	C_expr_5.Ref_dec_hard();
	}
}
public virtual AL4.Ref_obj M_recognize_condition_simple() {
	AL4.Ref_obj RESULT = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_fun = C_Fun.NoneObj_C_Fun.hard_link; AL4.Ref_obj C_type_ = C_Type.NoneObj_C_Type.hard_link; AL4.Ref_obj C_expr_2 = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_3 = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_4 = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_5 = C_Expr.NoneObj_C_Expr.hard_link; string S6 = ""; AL4.Ref_obj C_expr_7 = C_Expr.NoneObj_C_Expr.hard_link; byte B1 = 0; string S8 = ""; AL4.Ref_obj C_expr_9 = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_10 = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_11 = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_12 = C_Expr.NoneObj_C_Expr.hard_link; bool B2 = false; int I3 = 0; AL4.DynAObjHard V_join = new AL4.DynAObjHard(C_Table.St_join.NoneObj_St_join.hard_link); AL4.Ref_obj C_table = C_Table.NoneObj_C_Table.hard_link; AL4.DynAObjHard A_tables = new AL4.DynAObjHard(C_Table.NoneObj_C_Table.hard_link); AL4.Ref_obj C_expr_21 = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_22 = C_Expr.NoneObj_C_Expr.hard_link; int I4 = 0; int I5 = 0; AL4.Ref_obj C_expr_26 = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_27 = C_Expr.NoneObj_C_Expr.hard_link;
	THIS.hard_link.Count += 2;
	try {
	AL4.AL4_object.Object_assign_hard(ref C_fun, ((C_Compiler)C_Table.M_comp_of(((C_Table)THIS.hard_link.Obj).F_parser).Obj).F_Current_fun.Obj);
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("SQL") ) {
	AL4.AL4_object.Object_assign_hard(ref C_type_, ((C_Type)((C_Compiler)C_Table.M_comp_of(((C_Table)THIS.hard_link.Obj).F_parser).Obj).F_Current_class.Obj).Do.M_Find_type("{DB}").Obj);
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("(");
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_2, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, "(").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_2);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_3, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ")").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_3);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_4, C_Expr.M_Recognize(((C_Table)THIS.hard_link.Obj).F_parser).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_4);
	if ( ((C_Expr)C_expr_4.Obj).Do.M_Is_array() ) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(AL4.AL4_system.Localize_str[55 + C_Table.First_localize_item]);
	}
	if ( ((C_Type)((C_Expr)C_expr_4.Obj).Do.M_Type_expr().Obj).F_Kind != 3 ) {
	AL4.AL4_object.Object_assign_hard(ref C_expr_5, C_expr_4.Obj);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_4, C_Table.M_value_to_sql_string(((C_Type)((C_Expr)C_expr_4.Obj).Do.M_Type_expr().Obj).F_Kind, C_expr_5, C_type_).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_4);
	}
	AL4.AL4_object.Object_assign_hard(ref RESULT, C_Expr.New().Obj);
	((C_Expr)RESULT.Obj.write).F_Operation = 1;
	((C_Expr)RESULT.Obj.write).F_Sign = 20;
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_2);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_4);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_3);
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
	return RESULT;
	}
	// Condition in parentheses
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("(") ) {
	S6 = "(";
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_2, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, S6).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_2);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_4, THIS.Do.M_recognize_sql_condition().Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_4);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_3, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ")").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_3);
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
	AL4.AL4_object.Object_assign_hard(ref RESULT, C_Expr.New().Obj);
	((C_Expr)RESULT.Obj.write).F_Operation = 1;
	((C_Expr)RESULT.Obj.write).F_Sign = 20;
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_2);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_4);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_3);
	return RESULT;
	}
	// NOT(...)
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("NOT") ) {
	S6 = "NOT(";
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("(");
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_2, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, S6).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_2);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_4, THIS.Do.M_recognize_sql_condition().Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_4);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_3, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ")").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_3);
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
	AL4.AL4_object.Object_assign_hard(ref RESULT, C_Expr.New().Obj);
	((C_Expr)RESULT.Obj.write).F_Operation = 1;
	((C_Expr)RESULT.Obj.write).F_Sign = 20;
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_2);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_4);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_3);
	return RESULT;
	}
	// Recognize the meaningful part of the condition:
	//  Operand  <signOfOperation>   Operand
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_7, THIS.Do.M_recognize_operand_sql().Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_7);
	B1 = ((C_Table)THIS.hard_link.Obj).F_last_operand_type;
	AL4.AL4_object.Object_assign_hard(ref RESULT, C_Expr.New().Obj);
	((C_Expr)RESULT.Obj.write).F_Operation = 1;
	((C_Expr)RESULT.Obj.write).F_Sign = 20;
	// Recognize the operation sign
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("<=") ) {
	S8 = "<=";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(">=") ) {
	S8 = ">=";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("<>") ) {
	S8 = "<>";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("==") ) {
	S8 = "=";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("=") ) {
	S8 = "=";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("<") ) {
	S8 = "<";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(">") ) {
	S8 = ">";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("BETWEEN") ) {
	S8 = "BETWEEN";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("IN") ) {
	S8 = "IN";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("LIKE") ) {
	S8 = "LIKE";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("NOT") ) {
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("IN") ) {
	S8 = "NOT IN";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("LIKE") ) {
	S8 = "NOT LIKE";
	}
	else {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("IN or LIKE");
	}
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("IS") ) {
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("NOT") ) {
	S8 = "IS NOT NULL";
	}
	else {
	S8 = "IS NULL";
	}
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("NULL");
	}
	else {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(AL4.AL4_system.Localize_str[56 + C_Table.First_localize_item] + ": " + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next20());
	}
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_9, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, " " + S8 + " ").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_9);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_7);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_9);
	if ( AL4.AL4_system.ArrayContains(new string[]{"IS NULL", "IS NOT NULL"}, S8) ) {
	return RESULT;
	}
	else if ( AL4.AL4_system.ArrayContains(new string[]{"IN", "NOT IN"}, S8) ) {
	if ( ! (AL4.AL4_system.ArrayContains(new byte[]{1, 2, 3}, B1)) ) { // int, real, string
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(AL4.AL4_system.Localize_str[57 + C_Table.First_localize_item] + " " + S8 + ", " + AL4.AL4_system.Localize_str[58 + C_Table.First_localize_item] + ": " + C_Type.Names_E_kind_type[B1]);
	}
	if (!((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_symbol("SQL")) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("(");
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_10, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, "(").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_10);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_11, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ")").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_11);
	B2 = true;
	};
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("SELECT") ) {
	// +++++ Copy tables and joins to a temporary area
	int I1 = 0; int I2 = ((C_Table)THIS.hard_link.Obj).F_joins.Count - 1;
	I2++;
	for (I3 = I1; I3 < I2; I3++) {
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	V_join.Add(((AL4.Structure_any)((C_Table)THIS.hard_link.Obj).F_joins.get_obj(I3).Obj).Clone());
	}
	int I7 = ((C_Table)THIS.hard_link.Obj).F_tables_.Count;
	for (int I6 = 0; I6 < I7; I6++) {
	AL4.AL4_object.Object_assign_hard(ref C_table, ((C_Table)THIS.hard_link.Obj).F_tables_.get_obj(I6).Obj);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	A_tables.Add(C_table);
	}
	// Clear the main joins and tables, the nested SELECT must collect its own ones
	((C_Table)THIS.hard_link.Obj).F_joins.Clear();
	((C_Table)THIS.hard_link.Obj).F_tables_.Clear();
	// <tables and joins copied>
	((C_Var)((C_Expr)C_expr_10.Obj).F_Var_arg.Obj.write).F_Str_c = "(SELECT ";
	AL4.AL4_object.Object_assign_hard(ref C_expr_12, C_Expr.New().Owned_by(C_fun).Obj);
	((C_Expr)C_expr_12.Obj.write).F_Operation = 1;
	((C_Expr)C_expr_12.Obj.write).F_Sign = 20;
	((C_Expr)C_expr_12.Obj.write).F_Items_.Add(C_expr_10);
	C_Table.M_recognize_SELECT(((C_Table)THIS.hard_link.Obj).F_parser, C_expr_12);
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
	// only for the final assembly:
	((C_Expr)C_expr_12.Obj.write).F_Items_.Add(C_expr_11);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_12);
	// +++++ Copy back the joins and tables
	((C_Table)THIS.hard_link.Obj).F_joins.Clear();
	((C_Table)THIS.hard_link.Obj).F_tables_.Clear();
	int I10 = 0; int I11 = V_join.Count - 1;
	I11++;
	for (I3 = I10; I3 < I11; I3++) {
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	((C_Table)THIS.hard_link.Obj.write).F_joins.Add(((AL4.Structure_any)V_join.get_obj(I3).Obj).Clone());
	}
	int I14 = A_tables.Count;
	for (int I13 = 0; I13 < I14; I13++) {
	AL4.AL4_object.Object_assign_hard(ref C_table, A_tables.get_obj(I13).Obj);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	((C_Table)THIS.hard_link.Obj.write).F_tables_.Add(C_table);
	}
	return RESULT;
	}
	if ( B2 ) { ((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_10); }
	// Recognize Operand, that is the list of one or several expressions
	AL4.AL4_object.Object_assign_hard(ref C_expr_21, C_Expr.NoneObj_C_Expr.hard_link.Obj);
	I4 = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
	int I16 = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Last();
	I16++;
	for (I3 = I4; I3 < I16; I3++) {
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	I5 = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos; // Cursor position
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_22, THIS.Do.M_recognize_operand_sql().Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_22);
	if ( ((C_Table)THIS.hard_link.Obj).F_last_operand_type != B1 ) {
	// Indefinite types "null" and "array of null" are allowed
	if ( ! (AL4.AL4_system.ArrayContains(new byte[]{6, 1, 2}, ((C_Table)THIS.hard_link.Obj).F_last_operand_type)) || ! (AL4.AL4_system.ArrayContains(new byte[]{6, 1, 2}, B1)) ) {
	int I15 = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
	try {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I5;
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(AL4.AL4_system.Localize_str[59 + C_Table.First_localize_item] + ": " + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next20());
	}
	finally { ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I15; }
	}
	}
	if ( ! (AL4.AL4_system.Is_none(C_expr_21)) ) {
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_21);
	}
	else {
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_21, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ", ").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_21);
	}
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_22);
	// Few operands in parentheses
	if ( B2 && ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(",") ) {
	} else break;
	}
	if ( B2 ) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_11);
	}
	return RESULT;
	}
	// The simplest case: A = B or A <> B
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_22, THIS.Do.M_recognize_operand_sql().Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_22);
	THIS.Do.M_check_operands_compatible(B1, ((C_Table)THIS.hard_link.Obj).F_last_operand_type, S8);
	if ( "BETWEEN".Equals(S8) ) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(",");
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("AND");
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_26, THIS.Do.M_recognize_operand_sql().Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_26);
	THIS.Do.M_check_operands_compatible(B1, ((C_Table)THIS.hard_link.Obj).F_last_operand_type, S8);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_27, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, " AND ").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_27);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_22);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_27);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_26);
	return RESULT;
	}
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_22);
	return RESULT;
	}
	catch(System.OutOfMemoryException EA) {
	AL4.AL4_system.Any_exception(EA);
	if(AL4.AL4_system.Recursion_counter>1) throw;
	return C_Expr.NoneObj_C_Expr.hard_link;
	}
	finally {
	THIS.hard_link.Ref_dec_hard();
	C_fun.Ref_dec_hard();
	C_type_.Ref_dec_hard();
	C_expr_2.Ref_dec_hard();
	C_expr_3.Ref_dec_hard();
	C_expr_4.Ref_dec_hard();
	C_expr_5.Ref_dec_hard();
	C_expr_7.Ref_dec_hard();
	C_expr_9.Ref_dec_hard();
	C_expr_10.Ref_dec_hard();
	C_expr_11.Ref_dec_hard();
	V_join.Clear();
	C_table.Ref_dec_hard();
	A_tables.Clear();
	C_expr_12.Ref_dec_hard();
	C_expr_21.Ref_dec_hard();
	C_expr_22.Ref_dec_hard();
	C_expr_26.Ref_dec_hard();
	C_expr_27.Ref_dec_hard();
	}
}
public virtual AL4.Ref_obj M_recognize_operand_sql() {
	AL4.Ref_obj RESULT = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_fun = C_Fun.NoneObj_C_Fun.hard_link; AL4.Ref_obj C_type_ = C_Type.NoneObj_C_Type.hard_link; AL4.Ref_obj C_expr_2 = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_3 = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_4 = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_5 = C_Expr.NoneObj_C_Expr.hard_link; int I1 = 0; AL4.Ref_obj C_expr_ = C_Expr.NoneObj_C_Expr.hard_link; string S2 = ""; bool B3 = false; string S4 = ""; AL4.Ref_obj C_table_ = C_Table.NoneObj_C_Table.hard_link; AL4.Ref_obj C_var_ = C_Var.NoneObj_C_Var.hard_link; string S5 = "";
	THIS.hard_link.Count += 2;
	try {
	AL4.AL4_object.Object_assign_hard(ref C_fun, ((C_Compiler)C_Table.M_comp_of(((C_Table)THIS.hard_link.Obj).F_parser).Obj).F_Current_fun.Obj);
	// Expression in SQL(...)
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("SQL") ) {
	AL4.AL4_object.Object_assign_hard(ref C_type_, ((C_Type)((C_Compiler)C_Table.M_comp_of(((C_Table)THIS.hard_link.Obj).F_parser).Obj).F_Current_class.Obj).Do.M_Find_type("{DB}").Obj);
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("(");
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_2, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, "(").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_2);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_3, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ")").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_3);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_4, C_Expr.M_Recognize(((C_Table)THIS.hard_link.Obj).F_parser).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_4);
	if ( ((C_Expr)C_expr_4.Obj).Do.M_Is_array() ) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err("Expression in SQL(...) must be a scalar string");
	}
	if ( ((C_Type)((C_Expr)C_expr_4.Obj).Do.M_Type_expr().Obj).F_Kind != 3 ) {
	AL4.AL4_object.Object_assign_hard(ref C_expr_5, C_expr_4.Obj);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_4, C_Table.M_value_to_sql_string(((C_Type)((C_Expr)C_expr_4.Obj).Do.M_Type_expr().Obj).F_Kind, C_expr_5, C_type_).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_4);
	}
	AL4.AL4_object.Object_assign_hard(ref RESULT, C_Expr.New().Obj);
	((C_Expr)RESULT.Obj.write).F_Operation = 1;
	((C_Expr)RESULT.Obj.write).F_Sign = 20;
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_2);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_4);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_3);
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
	return RESULT;
	}
	// Check an explicit string constant
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_sp();
	I1 = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
	AL4.AL4_object.Object_assign_hard(ref C_expr_, C_Expr.NoneObj_C_Expr.hard_link.Obj);
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("\'") ) {
	S2 = "\'" + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_to("\'") + "\'";
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("\'");
	((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = 3;
	AL4.AL4_object.Object_assign_hard_noincref(ref RESULT, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, S2).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(RESULT);
	return RESULT;
	}
	// Check operand in braces
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("{") ) {
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_, C_Expr.M_Obtain_operand(((C_Table)THIS.hard_link.Obj).F_parser).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_symbol(".") ) {
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_, ((C_Expr)C_expr_.Obj).Do.M_Chain_operations(((C_Table)THIS.hard_link.Obj).F_parser, false).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	}
	C_Table.M_arrays_are_not_allowed(C_expr_, ((C_Table)THIS.hard_link.Obj).F_parser);
	B3 = false;
	if ( AL4.AL4_system.ArrayContains(new byte[]{0, 6, 1, 2, 3, 4}, ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind) ) {
	B3 = true;
	}
	if ( ! (B3) && ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind == 7 ) {
	B3 = ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Names.Contains("{date_time}");
	}
	if ( ! (B3) ) {
	int I4 = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
	try {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I1;
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(AL4.AL4_system.Localize_str[60 + C_Table.First_localize_item] + " (" + C_Type.Names_E_kind_type[((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind] + ", " + ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name() + ") is not allowed: " + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next20());
	}
	finally { ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I4; }
	}
	((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind;
	if ( ((C_Table)THIS.hard_link.Obj).F_last_operand_type == 6 ) { ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = 1; }
	AL4.AL4_object.Object_assign_hard_noincref(ref RESULT, C_Table.M_value_to_sql_string(((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind, C_expr_, ((C_Table)THIS.hard_link.Obj).F_idb_).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(RESULT);
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("}");
	return RESULT;
	}
	// An operand not beginning with a letter
	else if ( ! (((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_is_letter()) ) {
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_, C_Expr.M_Obtain_operand(((C_Table)THIS.hard_link.Obj).F_parser).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_symbol(".") ) {
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_, ((C_Expr)C_expr_.Obj).Do.M_Chain_operations(((C_Table)THIS.hard_link.Obj).F_parser, false).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	}
	C_Table.M_arrays_are_not_allowed(C_expr_, ((C_Table)THIS.hard_link.Obj).F_parser);
	B3 = false;
	if ( AL4.AL4_system.ArrayContains(new byte[]{0, 6, 1, 2, 3, 4}, ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind) ) {
	B3 = true;
	}
	if ( ! (B3) && ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind == 7 ) {
	B3 = ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Names.Contains("{date_time}");
	}
	if ( ! (B3) ) {
	int I5 = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
	try {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I1;
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err("Type of expression (" + C_Type.Names_E_kind_type[((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind] + ", " + ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name() + ") is not allowed: " + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next20());
	}
	finally { ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I5; }
	}
	((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind;
	if ( ((C_Table)THIS.hard_link.Obj).F_last_operand_type == 6 ) { ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = 1; }
	AL4.AL4_object.Object_assign_hard_noincref(ref RESULT, C_Table.M_value_to_sql_string(((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind, C_expr_, ((C_Table)THIS.hard_link.Obj).F_idb_).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(RESULT);
	return RESULT;
	}
	// Only one join: an identifier is a field name of the basic table
	else if (((C_Table)THIS.hard_link.Obj).F_joins.Count == 1) {
	S4 = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Ident();
	AL4.AL4_object.Object_assign_hard(ref C_table_, ((C_Table)THIS.hard_link.Obj).F_tables_.get_obj(0).Obj);
	bool saved_force_any_case = ((C_Type)((C_Compiler)AL4.AL4_system.As_obj(((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_class.Obj).F_Force_any_case;
	try {
		((C_Type)((C_Compiler)AL4.AL4_system.As_obj(((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_class.Obj.write).F_Force_any_case = true;
	AL4.AL4_object.Object_assign_hard(ref C_var_, ((C_Type)((C_Table)C_table_.Obj).F_Base_.Obj).Do.M_Find_field(S4).Obj);
	}
	finally { ((C_Type)((C_Compiler)AL4.AL4_system.As_obj(((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_class.Obj.write).F_Force_any_case = saved_force_any_case; }
	((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = ((C_Type)((C_Var)C_var_.Obj).F_Type_.Obj).F_Kind;
	((C_Table)THIS.hard_link.Obj.write).F_joined_table_used = true; // Mark this table as one of the operands
	AL4.AL4_object.Object_assign_hard_noincref(ref RESULT, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ((C_Table)C_table_.Obj).Do.M_Actual_field_name(S4, ((C_Table)THIS.hard_link.Obj).F_parser)).Obj);
	return RESULT;
	}
	else { // Check construction as name_of_alias.name_of_field ...
	S5 = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Ident();
	if ( C_Table.M_is_alias(S5, ((C_Table)THIS.hard_link.Obj).F_joins) && ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(".") ) {
	S4 = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Ident();
	// Name of joined table must be followed by it's field name
	AL4.AL4_object.Object_assign_hard(ref C_table_, C_Table.M_joined_table(S5, ((C_Table)THIS.hard_link.Obj).F_joins, ((C_Table)THIS.hard_link.Obj).F_tables_).Obj);
	((C_Table)C_table_.Obj.write).F_joined_table_used = ((C_Table.St_join)((C_Table)THIS.hard_link.Obj).F_joins.get_obj(((C_Table)THIS.hard_link.Obj).F_joins.Count - 1).Obj).f_Alias_t.Equals(S5); // Mark this table as one of the operands
	B3 = ((C_Type)((C_Compiler)((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Compiler().Obj).F_Current_class.Obj).F_Force_any_case;
	try {
		((C_Type)((C_Compiler)((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Compiler().Obj).F_Current_class.Obj.write).F_Force_any_case = true;
	AL4.AL4_object.Object_assign_hard(ref C_var_, ((C_Type)((C_Table)C_table_.Obj).F_Base_.Obj).Do.M_Find_field(S4).Obj);
	}
	finally { ((C_Type)((C_Compiler)((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Compiler().Obj).F_Current_class.Obj.write).F_Force_any_case = B3; }
	((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = ((C_Type)((C_Var)C_var_.Obj).F_Type_.Obj).F_Kind;
	AL4.AL4_object.Object_assign_hard_noincref(ref RESULT, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, S5 + "." + ((C_Table)C_table_.Obj).Do.M_Actual_field_name(S4, ((C_Table)THIS.hard_link.Obj).F_parser)).Obj);
	return RESULT;
	}
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I1;
	// Recognize the expression, independing of table name ...
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_, C_Expr.M_Obtain_operand(((C_Table)THIS.hard_link.Obj).F_parser).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_symbol(".") ) {
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_, ((C_Expr)C_expr_.Obj).Do.M_Chain_operations(((C_Table)THIS.hard_link.Obj).F_parser, false).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	}
	C_Table.M_arrays_are_not_allowed(C_expr_, ((C_Table)THIS.hard_link.Obj).F_parser);
	B3 = false;
	if ( AL4.AL4_system.ArrayContains(new byte[]{0, 6, 1, 2, 3, 4}, ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind) ) {
	B3 = true;
	}
	if ( ! (B3) && ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind == 7 ) {
	B3 = ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Names.Contains("{date_time}");
	}
	if ( ! (B3) ) {
	int I6 = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
	try {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I1;
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err("Type of expression (" + C_Type.Names_E_kind_type[((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind] + ", " + ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name() + ") is not allowed: " + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next20());
	}
	finally { ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I6; }
	}
	((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind;
	if ( ((C_Table)THIS.hard_link.Obj).F_last_operand_type == 6 ) { ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = 1; }
	AL4.AL4_object.Object_assign_hard_noincref(ref RESULT, C_Table.M_value_to_sql_string(((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind, C_expr_, ((C_Table)THIS.hard_link.Obj).F_idb_).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(RESULT);
	return RESULT;
	}
	}
	catch(System.OutOfMemoryException EA) {
	AL4.AL4_system.Any_exception(EA);
	if(AL4.AL4_system.Recursion_counter>1) throw;
	return C_Expr.NoneObj_C_Expr.hard_link;
	}
	finally {
	THIS.hard_link.Ref_dec_hard();
	C_fun.Ref_dec_hard();
	C_type_.Ref_dec_hard();
	C_expr_2.Ref_dec_hard();
	C_expr_3.Ref_dec_hard();
	C_expr_4.Ref_dec_hard();
	C_expr_5.Ref_dec_hard();
	C_expr_.Ref_dec_hard();
	C_table_.Ref_dec_hard();
	C_var_.Ref_dec_hard();
	}
}
public virtual void M_check_operands_compatible(byte X_Kind1, byte X_Kind2, string X_Sign) {
	if (X_Kind1 == X_Kind2) return; // No error is found
	// Indefinite types "null" and "array of null" are allowed
	if ( AL4.AL4_system.ArrayContains(new byte[]{6, 1, 2}, X_Kind1) && AL4.AL4_system.ArrayContains(new byte[]{6, 1, 2}, X_Kind2) ) {
	return;
	}
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(AL4.AL4_system.Localize_str[61 + C_Table.First_localize_item] + " (" + C_Type.Names_E_kind_type[X_Kind1] + " " + AL4.AL4_system.Localize_str[62 + C_Table.First_localize_item] + " " + C_Type.Names_E_kind_type[X_Kind2] + ", " + AL4.AL4_system.Localize_str[63 + C_Table.First_localize_item] + " " + X_Sign + ")");
}
public virtual void M_Translate_read_from_db(AL4.Ref_obj X_Left, AL4.Ref_obj X_Right, AL4.ArrayObjHard X_Block) {
	if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
	AL4.AL4_system.Recursion_counter++;
	bool B1 = false; string S2 = ""; AL4.Ref_obj C_fun = C_Fun.NoneObj_C_Fun.hard_link; AL4.Ref_obj C_var_ = C_Var.NoneObj_C_Var.hard_link; AL4.Ref_obj C_expr_ = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_5 = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_assign_ = C_Assign.NoneObj_C_Assign.hard_link; AL4.Ref_obj C_assign_8 = C_Assign.NoneObj_C_Assign.hard_link; AL4.Ref_obj C_var_9 = C_Var.NoneObj_C_Var.hard_link; string S11 = ""; string S12 = ""; AL4.Ref_obj C_expr_13 = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj V_Stored_tf = C_Var.NoneObj_C_Var.hard_link; AL4.Ref_obj C_expr_15 = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_16 = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_17 = C_Expr.NoneObj_C_Expr.hard_link;
	try {
	// Left must be an array object or a scalar value
	byte[] allowed_kinds = new byte[]{7, 5};
	B1 = AL4.AL4_system.ArrayContains(allowed_kinds, ((C_Type)((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj).F_Kind);
	if ( ! (B1) ) {
	((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[65 + C_Table.First_localize_item] + " " + ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Whole_name());
	return;
	}
	if ( ((C_Expr)X_Left.Obj).Do.M_Is_array() ) {
	((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj.write).F_Total_temp_var = ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Total_temp_var + 1;
	S2 = "temp_var_" + AL4.AL4_system.Str(((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Total_temp_var);
	AL4.AL4_object.Object_assign_hard(ref C_fun, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj);
	AL4.AL4_object.Object_assign_hard(ref C_var_, ((C_Fun)C_fun.Obj).Do.M_Find_local_var(S2, true).Obj);
	if ( AL4.AL4_system.Is_none(C_var_) ) {
	AL4.AL4_object.Object_assign_hard(ref C_var_, C_Var.New().Obj);
	((C_Var)C_var_.Obj.write).F_Names.Add(S2);
	AL4.AL4_object.Object_assign_weak(ref ((C_Var)C_var_.Obj.write).F_Type_, ((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj);
	((C_Var)C_var_.Obj.write).F_Line = -1;
	((C_Var)C_var_.Obj).Do.CONSTRUCT();
	((C_Fun)C_fun.Obj).F_Local_var.Add(C_var_);
	}
	AL4.AL4_object.Object_assign_hard(ref C_expr_, C_Expr.New().Obj);
	((C_Expr)C_expr_.Obj.write).F_Operation = 5;
	AL4.AL4_object.Object_assign_hard(ref ((C_Expr)C_expr_.Obj.write).F_Var_arg, C_var_.Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	THIS.Do.M_Translate_read_from_db(C_expr_, X_Right, X_Block);
	if ( ((C_Type)((C_Var)C_var_.Obj).F_Type_.Obj).F_Kind == 7 ) {
	AL4.AL4_object.Object_assign_hard(ref C_expr_5, C_expr_.Obj);
	AL4.AL4_object.Object_assign_hard(ref C_expr_, C_Expr.New().Obj);
	((C_Expr)C_expr_.Obj.write).F_Operation = 4;
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)C_expr_.Obj.write).F_Fun_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_SYSFUN_Clone.Obj);
	((C_Expr)C_expr_.Obj.write).F_Items_.Add(C_expr_5);
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)C_expr_.Obj.write).F_Type_obj_, ((C_Expr)C_expr_5.Obj).Do.M_Type_expr().Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	}
	AL4.AL4_object.Object_assign_hard(ref C_assign_, C_Assign.New().Obj);
	((C_Assign)C_assign_.Obj.write).F_Work = 1;
	AL4.AL4_object.Object_assign_hard(ref ((C_Assign)C_assign_.Obj.write).F_Source, C_expr_.Obj);
	AL4.AL4_object.Object_assign_hard(ref ((C_Assign)C_assign_.Obj.write).F_Dest, X_Left.Obj);
	AL4.AL4_object.Object_assign_weak(ref ((C_Assign)C_assign_.Obj.write).F_Function_, C_fun.Obj);
	((C_Assign)C_assign_.Obj.write).F_Level = 0;
	((C_Assign)C_assign_.Obj.write).F_Line = 0;
	((C_Statement)C_assign_.Obj).Do.CONSTRUCT();
	X_Block.Add(C_assign_);
	return;
	}
	if ( ! (((C_Type)((C_Type)((C_Expr)X_Right.Obj).Do.M_Type_expr().Obj).Do.M_Top_base().Obj).F_Names.Contains("{DB}")) ) {
	((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[66 + C_Table.First_localize_item]);
	return;
	}
	AL4.AL4_object.Object_assign_hard(ref C_assign_8, C_Assign.New().Obj);
	((C_Assign)C_assign_8.Obj.write).F_Work = 0;
	((C_Assign)C_assign_8.Obj.write).F_Level = 0;
	((C_Assign)C_assign_8.Obj.write).F_Line = 0;
	AL4.AL4_object.Object_assign_weak(ref ((C_Assign)C_assign_8.Obj.write).F_Function_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj);
	AL4.AL4_object.Object_assign_hard(ref ((C_Assign)C_assign_8.Obj.write).F_Dest, X_Left.Obj);
	AL4.AL4_object.Object_assign_hard(ref ((C_Assign)C_assign_8.Obj.write).F_Source, C_Expr.New().Obj);
	((C_Expr)((C_Assign)C_assign_8.Obj).F_Source.Obj.write).F_Operation = 8;
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)C_assign_8.Obj).F_Source.Obj.write).F_Type_obj_, ((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj);
	((C_Statement)C_assign_8.Obj).Do.CONSTRUCT();
	X_Block.Add(C_assign_8);
	int I4 = ((C_Type)((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj).F_Field.Count;
	for (int I3 = 0; I3 < I4; I3++) {
	AL4.AL4_object.Object_assign_hard(ref C_var_9, ((C_Type)((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj).F_Field.get_obj(I3).Obj);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	if ( ((C_Var)C_var_9.Obj).F_Is_array ) {
	((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[67 + C_Table.First_localize_item]);
	}
	S2 = THIS.Do.M_find_name_in_table(((C_Var)C_var_9.Obj).F_Names, ((C_Var)C_var_9.Obj).F_Type_);
	if ( "".Equals(S2) ) {
	((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[68 + C_Table.First_localize_item] + ": " + ((C_Var)C_var_9.Obj).F_Names.get_str(0));
	}
	else {
	switch (((C_Type)((C_Var)C_var_9.Obj).F_Type_.Obj).F_Kind) {
	 case 0:
	 S11 = "CBool";
	 break;
	 case 1:
	 case 6:
	 case 4:
	 S11 = "CInt";
	 break;
	 case 2:
	 S11 = "CReal";
	 break;
	 case 3:
	 S11 = "CStr";
	 break;
	 case 7:
	 if ( ! (((C_Type)((C_Var)C_var_9.Obj).F_Type_.Obj).F_Names.Contains("{date_time}")) ) {
	((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[69 + C_Table.First_localize_item] + ": " + ((C_Var)C_var_9.Obj).Do.M_Whole_name());
	}
	else {
	S11 = "CDate";
	}
	break;
	}
	AL4.AL4_object.Object_assign_hard(ref C_expr_13, C_Expr.New().Owned_by(X_Left).Obj);
	((C_Expr)C_expr_13.Obj.write).F_Operation = 11;
	AL4.AL4_object.Object_assign_hard(ref ((C_Expr)C_expr_13.Obj.write).F_Var_arg, C_Var.New().Obj);
	((C_Var)((C_Expr)C_expr_13.Obj).F_Var_arg.Obj.write).F_Str_c = S2;
	((C_Var)((C_Expr)C_expr_13.Obj).F_Var_arg.Obj.write).F_Is_const = true;
	((C_Var)((C_Expr)C_expr_13.Obj).F_Var_arg.Obj.write).F_Line = 0;
	AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)C_expr_13.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
	((C_Var)((C_Expr)C_expr_13.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
	// Create an attibute Stored_Nnn in the current class
	((C_Type)((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj.write).F_Count_stored = ((C_Type)((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj).F_Count_stored + 1;
	S12 = "Stored_" + AL4.AL4_system.Str(((C_Type)((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj).F_Count_stored);
	AL4.AL4_object.Object_assign_hard(ref V_Stored_tf, C_Var.New().Obj);
	((C_Var)V_Stored_tf.Obj.write).F_Names.Add(S12);
	AL4.AL4_object.Object_assign_weak(ref ((C_Var)V_Stored_tf.Obj.write).F_In_type_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj);
	((C_Var)V_Stored_tf.Obj.write).F_Line = 0;
	AL4.AL4_object.Object_assign_weak(ref ((C_Var)V_Stored_tf.Obj.write).F_Type_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_INT.Obj);
	AL4.AL4_object.Object_assign_weak(ref ((C_Var)V_Stored_tf.Obj.write).F_Initial_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).Do.M_EM1().Obj);
	((C_Var)V_Stored_tf.Obj).Do.CONSTRUCT();
	((C_Type)((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj).F_Field.Add(V_Stored_tf);
	((C_Var)V_Stored_tf.Obj).Do.M_Set_final_name(S12);
	// <- Create Stored_Nnn
	AL4.AL4_object.Object_assign_hard(ref C_expr_15, C_Expr.New().Owned_by(X_Left).Obj);
	((C_Expr)C_expr_15.Obj.write).F_Operation = 5;
	AL4.AL4_object.Object_assign_hard(ref ((C_Expr)C_expr_15.Obj.write).F_Var_arg, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_THIS_var.Obj);
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)C_expr_15.Obj.write).F_Type_obj_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj);
	AL4.AL4_object.Object_assign_hard(ref C_expr_16, C_Expr.New().Owned_by(X_Left).Obj);
	((C_Expr)C_expr_16.Obj.write).F_Operation = 7;
	AL4.AL4_object.Object_assign_hard(ref ((C_Expr)C_expr_16.Obj.write).F_Var_arg, V_Stored_tf.Obj);
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)C_expr_16.Obj.write).F_Arg1_, C_expr_15.Obj);
	((C_Expr)C_expr_16.Obj.write).F_Pass_by_ref = true;
	AL4.AL4_object.Object_assign_hard(ref C_expr_17, C_Expr.New().Owned_by(X_Left).Obj);
	((C_Expr)C_expr_17.Obj.write).F_Operation = 2;
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)C_expr_17.Obj.write).F_Fun_, ((C_Type)((C_Expr)X_Right.Obj).Do.M_Type_expr().Obj).Do.M_Find_fun(S11, true).Obj);
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)C_expr_17.Obj.write).F_This_, X_Right.Obj);
	((C_Expr)C_expr_17.Obj.write).F_Items_.Add(C_expr_13);
	((C_Expr)C_expr_17.Obj.write).F_Items_.Add(C_expr_16);
	AL4.AL4_object.Object_assign_hard(ref C_assign_, C_Assign.New().Obj);
	((C_Assign)C_assign_.Obj.write).F_Work = 0;
	((C_Assign)C_assign_.Obj.write).F_Level = 0;
	((C_Assign)C_assign_.Obj.write).F_Line = 0;
	AL4.AL4_object.Object_assign_hard(ref ((C_Assign)C_assign_.Obj.write).F_Dest, C_Expr.New().Obj);
	((C_Expr)((C_Assign)C_assign_.Obj).F_Dest.Obj.write).F_Operation = 7;
	AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)C_assign_.Obj).F_Dest.Obj.write).F_Var_arg, C_var_9.Obj);
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)C_assign_.Obj).F_Dest.Obj.write).F_Arg1_, X_Left.Obj);
	AL4.AL4_object.Object_assign_weak(ref ((C_Assign)C_assign_.Obj.write).F_Function_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj);
	AL4.AL4_object.Object_assign_hard(ref ((C_Assign)C_assign_.Obj.write).F_Source, C_expr_17.Obj);
	((C_Statement)C_assign_.Obj).Do.CONSTRUCT();
	X_Block.Add(C_assign_);
	}
	}
	return;
	}
	catch(System.OutOfMemoryException EA) {
	AL4.AL4_system.Any_exception(EA);
	if(AL4.AL4_system.Recursion_counter>1) throw;
	return;
	}
	catch(AL4.TooDeepRecursionException EB) {
	AL4.AL4_system.Any_exception(EB);
	if(AL4.AL4_system.Recursion_counter>1) throw;
	return;
	}
	finally {
	AL4.AL4_system.Recursion_counter--;
	C_fun.Ref_dec_hard();
	C_var_.Ref_dec_hard();
	C_expr_.Ref_dec_hard();
	C_expr_5.Ref_dec_hard();
	C_assign_.Ref_dec_hard();
	C_assign_8.Ref_dec_hard();
	C_var_9.Ref_dec_hard();
	C_expr_13.Ref_dec_hard();
	V_Stored_tf.Ref_dec_hard();
	C_expr_15.Ref_dec_hard();
	C_expr_16.Ref_dec_hard();
	C_expr_17.Ref_dec_hard();
	}
}
// Table field with role NAMES(...) answers with an actual field name or prefixed name in the database
public virtual string M_find_name_in_table(AL4.ArrayStr X_Names, AL4.Ref_obj X_Type_f) {
	string RESULT = ""; AL4.Ref_obj C_var_ = C_Var.NoneObj_C_Var.hard_link; string S1 = ""; string S2 = ""; AL4.Ref_obj C_var_5 = C_Var.NoneObj_C_Var.hard_link;
	try {
	int I1 = ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_Field.Count;
	for (int I3 = 0; I3 < I1; I3++) {
	AL4.AL4_object.Object_assign_hard(ref C_var_, ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_Field.get_obj(I3).Obj);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	// Search in this variable for any name from X_Names
	bool B_found = false;
	int I4 = X_Names.Count;
	for (int I5 = 0; I5 < I4; I5++) {
	S1 = X_Names.get_str(I5);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	int I6 = ((C_Var)C_var_.Obj).F_Names.Count;
	for (int I7 = 0; I7 < I6; I7++) {
	S2 = ((C_Var)C_var_.Obj).F_Names.get_str(I7);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	if ( C_String_functions.M_Upper(S2).Equals(C_String_functions.M_Upper(S1)) ) {
	if ( ! ("".Equals(RESULT)) ) {
	((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[70 + C_Table.First_localize_item] + ": " + X_Names.get_str(0));
	}
	RESULT = ((C_Var)C_var_.Obj).F_Names.get_str(0);
	B_found = true;
	if ( ((C_Type)((C_Var)C_var_.Obj).F_Type_.Obj).F_Kind == ((C_Type)X_Type_f.Obj).F_Kind ) { break; }
	// Compatible types "null" and integer are allowed
	if ( AL4.AL4_system.ArrayContains(new byte[]{6, 1}, ((C_Type)((C_Var)C_var_.Obj).F_Type_.Obj).F_Kind) && ((C_Type)X_Type_f.Obj).F_Kind == 4 ) { break; }
	if ( AL4.AL4_system.ArrayContains(new byte[]{6, 1}, ((C_Type)X_Type_f.Obj).F_Kind) && ((C_Type)((C_Var)C_var_.Obj).F_Type_.Obj).F_Kind == 4 ) { break; }
	((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[71 + C_Table.First_localize_item] + ": " + RESULT);
	break;
	}
	}
	if ( B_found ) { break; }
	}
	}
	// Check for a renamed field ...
	int I10 = ((C_Table)THIS.hard_link.Obj).F_Renamed.Count;
	for (int I9 = 0; I9 < I10; I9++) {
	AL4.AL4_object.Object_assign_hard(ref C_var_5, ((C_Table)THIS.hard_link.Obj).F_Renamed.get_obj(I9).Obj);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	if ( ((C_Var)C_var_5.Obj).F_Names.Contains(RESULT) ) {
	RESULT = ((C_Table)THIS.hard_link.Obj).F_Actual.get_str(I9);
	break;
	};
	}
	return RESULT;
	}
	finally {
	C_var_.Ref_dec_hard();
	C_var_5.Ref_dec_hard();
	}
}
public override void DESTRUCT() {
	try {
	}
	finally {
	AL4.AL4_object.Object_assign_weak(ref THIS.F_Base_, C_Type.NoneObj_C_Type);
	THIS.F_Names.Clear();
	THIS.F_Counter.Clear();
	THIS.F_Not_null.Clear();
	THIS.F_Renamed.Clear();
	THIS.F_Actual.Clear();
	AL4.AL4_object.Object_assign_hard(ref THIS.F_parser, C_Parser.NoneObj_C_Parser);
	THIS.F_joins.Clear();
	THIS.F_tables_.Clear();
	AL4.AL4_object.Object_assign_weak(ref THIS.F_idb_, C_Type.NoneObj_C_Type);
	base.DESTRUCT();
	}
}
}
}
