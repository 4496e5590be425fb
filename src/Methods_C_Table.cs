/*
 * Compiles the table-related parts of a program: the items of a TABLE(...) specification, SQL
 * conditions written in source code, and statements that read a database row into an object.
 * M_Handle_specification fills the table's F_Counter, F_Not_null, F_Renamed and F_Actual lists.
 * F_Renamed and F_Actual share indexes, and M_Actual_field_name and M_find_name_in_table use that
 * pairing to turn program field names into database names. Conditions are parsed by recursive
 * descent: M_recognize_sql_condition splits on AND/OR, M_recognize_condition_simple handles one
 * comparison, and M_recognize_operand_sql reads each operand. The operand parser leaves the
 * operand's type kind in the table's F_last_operand_type, which the condition parser reads right
 * after each call. Every expression built is also registered in the current function's F_All_expr,
 * and M_Translate_read_from_db appends its generated assignments to a caller-supplied block.
 */
using System;
using System.Linq;

namespace AL4_project
{
/// <summary>
/// Holds the compiler-side behaviour of a C_Table. Every method reaches the table through THIS and
/// reads it via hard_link.Obj, writing through .write. Problems are reported through M_Err of a
/// parser instead of through return codes.
/// </summary>
public class Methods_C_Table : AL4.Methods_AL4_object
{
/// <summary>
/// Type of this object
/// </summary>
new public C_Table THIS { get { return (C_Table)This_obj; } }
/// <summary>
/// Binds these methods to the table they work on. THIS casts This_obj, so the table passed here is
/// what every method reads and writes.
/// </summary>
public Methods_C_Table(C_Table obj_this): base() { This_obj = obj_this; }
/// <summary>
/// Does not assign This_obj, so THIS has nothing to work on until This_obj is set elsewhere.
/// </summary>
public Methods_C_Table() : base() { }

/// <summary>
/// Returns the table's whole name and computes it at most once. A stored, non-empty F_whole_name is
/// returned as it is. Otherwise the name is built from F_Names by C_Text_parser.M_Whole_name_of and
/// written back into the table, so later calls take the short path.
/// </summary>
public virtual string M_Whole_name() {
	string RESULT = "";
	
	if ( !"".Equals(((C_Table)THIS.hard_link.Obj).F_whole_name) ) { RESULT = ((C_Table)THIS.hard_link.Obj).F_whole_name; return RESULT;}
	((C_Table)THIS.hard_link.Obj.write).F_whole_name = C_Text_parser.M_Whole_name_of(((C_Table)THIS.hard_link.Obj).F_Names);
	RESULT = ((C_Table)THIS.hard_link.Obj).F_whole_name;
	return RESULT;
}
/// <summary>
/// Reads one specification item from the table's parser and records it. NAME replaces the actual
/// table name, COUNTER and NOTNULL add base-type fields to F_Counter and F_Not_null, and NAMES adds
/// field = 'string' pairs to F_Renamed and F_Actual. The item name is compared case-sensitively
/// against the four upper-case keywords.
/// </summary>
public virtual void M_Handle_specification(AL4.Ref_obj X_Parse) {
	// C_var_ starts as the none object and is reassigned for each field name read. The finally
	// block releases whatever it holds last. I_step serves only as the bounded loop counter shared
	// by the three list branches.
	int I_step = 0; AL4.Ref_obj C_var_ = C_Var.NoneObj_C_Var.hard_link;
	try {
	// Processing of the specification TABLE(...)
	int I_spec;
	// Name of the specification item
	I_spec = -1;
	// Any identifier other than the four keywords leaves I_spec at -1, which matches no case. The
	// switch then does nothing, and nothing further is consumed from the parser.
	string spec_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();if (spec_name == "NAME")
	 I_spec = 0;
	else if (spec_name == "COUNTER")
	 I_spec = 1;
	else if (spec_name == "NOTNULL")
	 I_spec = 2;
	else if (spec_name == "NAMES")
	 I_spec = 3;
	switch (I_spec) {
	 case 0: 
			// If F_Name_actual no longer equals the first entry of F_Names, NAME is taken to have
			// been given already and an error is reported. The new string constant is stored
			// either way.
			if ( ! (((C_Table)THIS.hard_link.Obj).F_Names.get_str(0)).Equals(((C_Table)THIS.hard_link.Obj).F_Name_actual) ) {
			((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[1 + C_Table.First_localize_item]);
			}
			((C_Table)THIS.hard_link.Obj.write).F_Name_actual = ((C_Parser)X_Parse.Obj).Do.M_String_const(true);
			break;
	 case 1: 
			// A non-empty F_Counter means COUNTER was processed before. The error is reported, and
			// the fields read now are appended to the same list.
			if ( ((C_Table)THIS.hard_link.Obj).F_Counter.Count > 0 ) {
			((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[2 + C_Table.First_localize_item]);
			}
			((C_Parser)X_Parse.Obj).Do.M_Wait("(");
			// The loop runs from the current cursor position to one past M_Last(). That range only
			// caps the number of rounds, so the loop cannot run forever; the normal exit is the
			// break when no comma follows a field. NOTNULL and NAMES use the same pattern.
			int I_counter_from = ((C_Parser)X_Parse.Obj).F_Pos;
			int I_counter_end = ((C_Parser)X_Parse.Obj).Do.M_Last();
			I_counter_end++;
			for (I_step = I_counter_from; I_step < I_counter_end; I_step++) {
				// Every loop in this class decrements the global activity counter and calls
				// check_long_operation once the counter drops below zero, so long parses are
				// checked periodically.
				if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
			// Each listed name must be a field of the table's base type. M_Find_field on F_Base_
			// resolves it, and the hard assignment replaces the previous C_var_ with reference
			// counting.
			AL4.AL4_object.Object_assign_hard(ref C_var_, ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Find_field(((C_Parser)X_Parse.Obj).Do.M_Ident()).Obj);
			// Listing the same field twice within COUNTER is reported.
			if ( ((C_Table)THIS.hard_link.Obj).F_Counter.Contains(C_var_) ) {
			((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[3 + C_Table.First_localize_item] + " " + ((C_Var)C_var_.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[4 + C_Table.First_localize_item]);
			}
			// A field may not be both a counter and NOTNULL. The NOTNULL branch makes the
			// mirror-image check, so the two lists stay disjoint whichever item comes first in the
			// source.
			if ( ((C_Table)THIS.hard_link.Obj).F_Not_null.Contains(C_var_) ) {
			((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[5 + C_Table.First_localize_item] + ": " + ((C_Var)C_var_.Obj).F_Names.get_str(0));
			}
			// Only fields whose type kind is 2 may be counters. Other kinds are reported but still
			// appended below.
			if ( ((C_Type)((C_Var)C_var_.Obj).F_Type_.Obj).F_Kind != 2 ) {
			((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[6 + C_Table.First_localize_item]);
			}
			((C_Table)THIS.hard_link.Obj.write).F_Counter.Add(C_var_);
			// A comma continues the list. Anything else ends it, and the closing parenthesis is
			// then required by M_Wait.
			if ( ! (((C_Parser)X_Parse.Obj).Do.M_Symbol(",")) ) {
			break;
			};
			}
			((C_Parser)X_Parse.Obj).Do.M_Wait(")");
			break;
	 case 2: 
			// NOTNULL mirrors COUNTER. A second NOTNULL item is reported, as are duplicates within
			// the list and fields already in F_Counter, but there is no type-kind requirement.
			if ( ((C_Table)THIS.hard_link.Obj).F_Not_null.Count > 0 ) {
			((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[7 + C_Table.First_localize_item]);
			}
			((C_Parser)X_Parse.Obj).Do.M_Wait("(");
			int I_not_null_from = ((C_Parser)X_Parse.Obj).F_Pos;
			int I_not_null_end = ((C_Parser)X_Parse.Obj).Do.M_Last();
			I_not_null_end++;
			for (I_step = I_not_null_from; I_step < I_not_null_end; I_step++) {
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
			// NAMES may also be given only once. Each entry has the form field = string constant.
			if ( ((C_Table)THIS.hard_link.Obj).F_Renamed.Count > 0 ) {
			((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[11 + C_Table.First_localize_item]);
			}
			((C_Parser)X_Parse.Obj).Do.M_Wait("(");
			int I_names_from = ((C_Parser)X_Parse.Obj).F_Pos;
			int I_names_end = ((C_Parser)X_Parse.Obj).Do.M_Last();
			I_names_end++;
			for (I_step = I_names_from; I_step < I_names_end; I_step++) {
				if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
			AL4.AL4_object.Object_assign_hard(ref C_var_, ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Find_field(((C_Parser)X_Parse.Obj).Do.M_Ident()).Obj);
			// Renaming the same field twice is reported. F_Renamed and F_Actual are then appended
			// together, so position i of F_Renamed holds the field whose database name is F_Actual
			// at position i; M_Actual_field_name and M_find_name_in_table rely on that pairing.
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
	// Out-of-memory is reported through Any_exception. When Recursion_counter is above 1, the
	// exception is rethrown to the enclosing counted call; otherwise the method returns after the
	// report. The same pattern closes the other methods.
	AL4.AL4_system.Any_exception(EA);
	if(AL4.AL4_system.Recursion_counter>1) throw;
	return;
	}
	finally {
	// Releases the hard reference held by the last field found. Being in finally, this runs on
	// every exit path.
	C_var_.Ref_dec_hard();
	}
}
/// <summary>
/// Maps a field name as the user wrote it to the name used in the database. Base-type fields are
/// scanned in order, and the first one with a name equal to X_Name after M_Upper on both sides is
/// chosen. If that field is listed in F_Renamed, the paired F_Actual string is returned; otherwise
/// the field's first name is. When nothing matches, an error naming the table and X_Name is
/// reported and an empty string is returned.
/// </summary>
public virtual string M_Actual_field_name(string X_Name, AL4.Ref_obj X_Parse) {
	string RESULT = ""; AL4.Ref_obj C_var_ = C_Var.NoneObj_C_Var.hard_link; string S_name = ""; AL4.Ref_obj V_actual = C_Var.NoneObj_C_Var.hard_link;
	try {
	RESULT = "";
	int I_field_count = ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_Field.Count;
	for (int I_field = 0; I_field < I_field_count; I_field++) {
	AL4.AL4_object.Object_assign_hard(ref C_var_, ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_Field.get_obj(I_field).Obj);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	int I_name_count = ((C_Var)C_var_.Obj).F_Names.Count;
	for (int I_name = 0; I_name < I_name_count; I_name++) {
	S_name = ((C_Var)C_var_.Obj).F_Names.get_str(I_name);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	// The comparison ignores case, but RESULT keeps the field's own spelling, not X_Name.
	if ( C_String_functions.M_Upper(X_Name).Equals(C_String_functions.M_Upper(S_name)) ) {
	RESULT = S_name;
	break;
	}
	}
	// RESULT can be non-empty here only for the current field, because every match below ends in a
	// return.
	if ( ! ("".Equals(RESULT)) ) {
	int I_renamed_count = ((C_Table)THIS.hard_link.Obj).F_Renamed.Count;
	for (int I_renamed = 0; I_renamed < I_renamed_count; I_renamed++) {
	AL4.AL4_object.Object_assign_hard(ref V_actual, ((C_Table)THIS.hard_link.Obj).F_Renamed.get_obj(I_renamed).Obj);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	int I_renamed_name_count = ((C_Var)V_actual.Obj).F_Names.Count;
	for (int I_renamed_name = 0; I_renamed_name < I_renamed_name_count; I_renamed_name++) {
	S_name = ((C_Var)V_actual.Obj).F_Names.get_str(I_renamed_name);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	// Example: a field has names Id and Code, and NAMES(Code = 'CODE_X') was given. X_Name code
	// matches Code, Code is found among the renamed field's names, and the F_Actual entry at that
	// index is returned. Without the NAMES entry, Id is returned.
	if ( C_String_functions.M_Upper(RESULT).Equals(C_String_functions.M_Upper(S_name)) ) {
	RESULT = ((C_Table)THIS.hard_link.Obj).F_Actual.get_str(I_renamed);
	return RESULT;
	};
	}
	}
	// The field matched but is not renamed. Its first name is the canonical one and is returned,
	// even when X_Name matched a later name.
	if ( ! ("".Equals(RESULT)) ) {
	RESULT = ((C_Var)C_var_.Obj).F_Names.get_str(0);
	return RESULT;
	};
	}
	}
	((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[14 + C_Table.First_localize_item] + " " + THIS.Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[15 + C_Table.First_localize_item] + " " + X_Name);
	// Reached only when no field matched, so RESULT is still empty.
	return RESULT;
	}
	finally {
	// Both scratch references are released for every exit, including the early returns inside the
	// loops.
	C_var_.Ref_dec_hard();
	V_actual.Ref_dec_hard();
	}
}
/// <summary>
/// Parses a sequence of simple conditions joined by AND, &amp;&amp;, OR or || and returns one
/// expression. Its F_Items_ list holds, in source order, each condition, every -- comment turned
/// into a string constant, and an operator string between conditions. Each sub-expression is also
/// added to the current function's F_All_expr. The method recurses indirectly through
/// M_recognize_condition_simple for parenthesised and NOT(...) groups, hence the recursion-depth
/// guard.
/// </summary>
public virtual AL4.Ref_obj M_recognize_sql_condition() {
	// The depth check comes before the increment and outside the try block. A throw here leaves
	// Recursion_counter unchanged and skips the finally block.
	if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
	AL4.AL4_system.Recursion_counter++;
// RESULT is not released in the finally block: its hard reference passes to the caller, which
// takes it with Object_assign_hard_noincref. The other reference locals start as none objects and
// are released on exit.
AL4.Ref_obj RESULT = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_fun = C_Fun.NoneObj_C_Fun.hard_link; int I_step = 0; string S_comment = ""; AL4.Ref_obj C_expr_comment = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_condition = C_Expr.NoneObj_C_Expr.hard_link; string S_operator = ""; AL4.Ref_obj C_expr_operator = C_Expr.NoneObj_C_Expr.hard_link;
	// The extra hard reference keeps the table alive while the method runs. The matching
	// Ref_dec_hard is in the finally block.
	THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
	try {
	// Expecting an logic expression
	AL4.AL4_object.Object_assign_hard(ref C_fun, ((C_Compiler)C_Table.M_comp_of(((C_Table)THIS.hard_link.Obj).F_parser).Obj).F_Current_fun.Obj);
	// The result is a container expression with Operation 1 and Sign 20. The same shape holds
	// every item list built in this class.
	AL4.AL4_object.Object_assign_hard(ref RESULT, C_Expr.New().Obj);
	((C_Expr)RESULT.Obj.write).F_Operation = 1;
	((C_Expr)RESULT.Obj.write).F_Sign = 20;
	int I_first_pos = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
	// As in M_Handle_specification, the position range only bounds the number of rounds. The loop
	// normally ends through the return when no AND or OR follows.
	int I_loop_end = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Last();
	I_loop_end++;
	for (I_step = I_first_pos; I_step < I_loop_end; I_step++) {
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	// C_expr_comment is reset each round so that a comment expression from an earlier condition is
	// never reused.
	AL4.AL4_object.Object_assign_hard(ref C_expr_comment, C_Expr.NoneObj_C_Expr.hard_link.Obj);
	// A comma on the last position in its line is skipped
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(",") && ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_End_of_line() ) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Fin();
	}
	// A leading -- introduces a comment in place of a condition. It needs a quoted part, because
	// the parser waits for a quote after the text before it and again after the quoted text.
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("--") ) {
	// The stored text is a line break, then --, the text before the quote, the quoted text with
	// its quotes, and a final line break. The comment therefore sits on its own line when the
	// items are assembled.
	S_comment = "\r\n--" + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_to("\'");
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("\'");
	S_comment += "\'" + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_to("\'") + "\'" + '\r' + '\n';
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("\'");
	// A comment that ends its line is followed by M_Fin, the same step applied after a trailing
	// comma.
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_End_of_line() ) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Fin();
	}
	// The comment becomes an Operation 11 expression holding a constant variable of the compiler's
	// string type. It is added both to the function's expression list and to the result items.
	AL4.AL4_object.Object_assign_hard(ref C_expr_comment, C_Expr.New().Obj);
	((C_Expr)C_expr_comment.Obj.write).F_Operation = 11;
	AL4.AL4_object.Object_assign_hard(ref ((C_Expr)C_expr_comment.Obj.write).F_Var_arg, C_Var.New().Obj);
	((C_Var)((C_Expr)C_expr_comment.Obj).F_Var_arg.Obj.write).F_Is_const = true;
	((C_Var)((C_Expr)C_expr_comment.Obj).F_Var_arg.Obj.write).F_Str_c = S_comment;
	((C_Var)((C_Expr)C_expr_comment.Obj).F_Var_arg.Obj.write).F_Line = 0;
	AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)C_expr_comment.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
	((C_Var)((C_Expr)C_expr_comment.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_comment);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_comment);
	}
	else {
	// Without a leading comment, one simple condition is parsed. A trailing comma at line end and
	// a -- comment may follow it, handled exactly like the leading case.
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_condition, THIS.Do.M_recognize_condition_simple().Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_condition);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_condition);
	// A comma on the last position in its line is skipped
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(",") && ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_End_of_line() ) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Fin();
	}
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("--") ) {
	S_comment = "\r\n--" + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_to("\'");
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("\'");
	S_comment += "\'" + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_to("\'") + "\'" + '\r' + '\n';
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("\'");
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_End_of_line() ) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Fin();
	}
	AL4.AL4_object.Object_assign_hard(ref C_expr_comment, C_Expr.New().Obj);
	((C_Expr)C_expr_comment.Obj.write).F_Operation = 11;
	AL4.AL4_object.Object_assign_hard(ref ((C_Expr)C_expr_comment.Obj.write).F_Var_arg, C_Var.New().Obj);
	((C_Var)((C_Expr)C_expr_comment.Obj).F_Var_arg.Obj.write).F_Is_const = true;
	((C_Var)((C_Expr)C_expr_comment.Obj).F_Var_arg.Obj.write).F_Str_c = S_comment;
	((C_Var)((C_Expr)C_expr_comment.Obj).F_Var_arg.Obj.write).F_Line = 0;
	AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)C_expr_comment.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
	((C_Var)((C_Expr)C_expr_comment.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_comment);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_comment);
	}
	// Recognize the operator AND or OR for the next loop iteration
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("AND") || ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("&&") ) {
	// The operator text begins with a line break, so every condition after the first starts a new
	// line in the assembled text.
	S_operator = "\r\n AND ";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("OR") || ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("||") ) {
	S_operator = "\r\n OR ";
	}
	else {
	return RESULT; // This is the last condition in SQL constructor
	};
	// {AND}, {OR} Expression constructor
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_operator, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, S_operator).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_operator);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_operator);
	}
	}
	// Reached only if the position bound runs out before a condition that has no following
	// operator.
	return RESULT;
	}
	catch(System.OutOfMemoryException EA) {
	// Both exception kinds are reported. A nested call rethrows to its caller, while the outermost
	// one returns the none expression instead of a partial result.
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
	// On every exit the finally block undoes the extra THIS reference and the recursion count
	// before releasing the locals.
	THIS.hard_link.Ref_dec_hard();
	AL4.AL4_system.Recursion_counter--;
	C_fun.Ref_dec_hard();
	C_expr_comment.Ref_dec_hard();
	C_expr_condition.Ref_dec_hard();
	C_expr_operator.Ref_dec_hard();
	}
}
/// <summary>
/// Parses one condition and returns it as an item list. Four forms are tried in order: SQL(expr),
/// inserted as text; a parenthesised condition and NOT(condition), both recursing into
/// M_recognize_sql_condition; and operand, sign, right side. The right side depends on the sign:
/// nothing for IS NULL and IS NOT NULL, a list or nested SELECT for IN and NOT IN, two operands for
/// BETWEEN, and one operand otherwise.
/// </summary>
public virtual AL4.Ref_obj M_recognize_condition_simple() {
	// V_join and A_tables hold the outer query's joins and tables while a nested SELECT uses the
	// table's own lists. Both arrays are cleared on exit.
	AL4.Ref_obj RESULT = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_fun = C_Fun.NoneObj_C_Fun.hard_link; AL4.Ref_obj C_type_db = C_Type.NoneObj_C_Type.hard_link; AL4.Ref_obj C_expr_open = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_close = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_inner = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_value = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_left = C_Expr.NoneObj_C_Expr.hard_link; byte B_left_kind = 0; string S_sign = ""; AL4.Ref_obj C_expr_sign = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_list_open = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_list_close = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_select = C_Expr.NoneObj_C_Expr.hard_link; bool B_in_parentheses = false; int I_step = 0; AL4.DynAObjHard V_join = new AL4.DynAObjHard(C_Table.St_join.NoneObj_St_join.hard_link); AL4.Ref_obj C_table = C_Table.NoneObj_C_Table.hard_link; AL4.DynAObjHard A_tables = new AL4.DynAObjHard(C_Table.NoneObj_C_Table.hard_link); AL4.Ref_obj C_expr_comma = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_right = C_Expr.NoneObj_C_Expr.hard_link; int I_first_pos = 0; int I_operand_pos = 0; AL4.Ref_obj C_expr_upper = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_and = C_Expr.NoneObj_C_Expr.hard_link;
	THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
	try {
	// C_fun is the function currently being compiled. Every expression built here is registered in
	// its F_All_expr.
	AL4.AL4_object.Object_assign_hard(ref C_fun, ((C_Compiler)C_Table.M_comp_of(((C_Table)THIS.hard_link.Obj).F_parser).Obj).F_Current_fun.Obj);
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("SQL") ) {
	// The {DB} type of the current class is passed to M_value_to_sql_string when the inserted
	// value needs conversion.
	AL4.AL4_object.Object_assign_hard(ref C_type_db, ((C_Type)((C_Compiler)C_Table.M_comp_of(((C_Table)THIS.hard_link.Obj).F_parser).Obj).F_Current_class.Obj).Do.M_Find_type("{DB}").Obj);
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("(");
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_open, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, "(").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_open);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_close, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ")").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_close);
	// The text inside SQL(...) is parsed as an ordinary program expression, not as SQL.
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_inner, C_Expr.M_Recognize(((C_Table)THIS.hard_link.Obj).F_parser).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_inner);
	// An array cannot be inserted as SQL text, so it is reported.
	if ( ((C_Expr)C_expr_inner.Obj).Do.M_Is_array() ) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(AL4.AL4_system.Localize_str[55 + C_Table.First_localize_item]);
	}
	// A value whose type kind is not 3 is converted with M_value_to_sql_string. C_expr_value keeps
	// the original so the conversion can wrap it, and the converted expression replaces
	// C_expr_inner.
	if ( ((C_Type)((C_Expr)C_expr_inner.Obj).Do.M_Type_expr().Obj).F_Kind != 3 ) {
	AL4.AL4_object.Object_assign_hard(ref C_expr_value, C_expr_inner.Obj);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_inner, C_Table.M_value_to_sql_string(((C_Type)((C_Expr)C_expr_inner.Obj).Do.M_Type_expr().Obj).F_Kind, C_expr_value, C_type_db).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_inner);
	}
	// The result is three items: the open parenthesis, the text and the close parenthesis. The
	// source's closing parenthesis is consumed last.
	AL4.AL4_object.Object_assign_hard(ref RESULT, C_Expr.New().Obj);
	((C_Expr)RESULT.Obj.write).F_Operation = 1;
	((C_Expr)RESULT.Obj.write).F_Sign = 20;
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_open);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_inner);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_close);
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
	return RESULT;
	}
	// Condition in parentheses
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("(") ) {
	// A parenthesised group recurses into the full AND/OR parser, so nesting is limited only by
	// the recursion guard there.
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_open, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, "(").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_open);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_inner, THIS.Do.M_recognize_sql_condition().Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_inner);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_close, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ")").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_close);
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
	AL4.AL4_object.Object_assign_hard(ref RESULT, C_Expr.New().Obj);
	((C_Expr)RESULT.Obj.write).F_Operation = 1;
	((C_Expr)RESULT.Obj.write).F_Sign = 20;
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_open);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_inner);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_close);
	return RESULT;
	}
	// NOT(...)
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("NOT") ) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("(");
	// NOT must be directly followed by a parenthesis. The open item carries the text NOT(, so the
	// keyword and parenthesis are emitted together.
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_open, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, "NOT(").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_open);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_inner, THIS.Do.M_recognize_sql_condition().Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_inner);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_close, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ")").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_close);
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
	AL4.AL4_object.Object_assign_hard(ref RESULT, C_Expr.New().Obj);
	((C_Expr)RESULT.Obj.write).F_Operation = 1;
	((C_Expr)RESULT.Obj.write).F_Sign = 20;
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_open);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_inner);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_close);
	return RESULT;
	}
	// Recognize the meaningful part of the condition:
	//  Operand  <signOfOperation>   Operand
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_left, THIS.Do.M_recognize_operand_sql().Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_left);
	// Each M_recognize_operand_sql call overwrites F_last_operand_type. The left operand's kind is
	// therefore saved here, before the right side is parsed.
	B_left_kind = ((C_Table)THIS.hard_link.Obj).F_last_operand_type;
	AL4.AL4_object.Object_assign_hard(ref RESULT, C_Expr.New().Obj);
	((C_Expr)RESULT.Obj.write).F_Operation = 1;
	((C_Expr)RESULT.Obj.write).F_Sign = 20;
	// Recognize the operation sign
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("<=") ) {
	// Two-character signs are tried before their one-character prefixes. If < came first, <= and
	// <> would be split, leaving = or > to be read as an operand.
	S_sign = "<=";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(">=") ) {
	S_sign = ">=";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("<>") ) {
	S_sign = "<>";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("==") ) {
	// == is accepted as an alternative spelling and emitted as the single SQL =.
	S_sign = "=";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("=") ) {
	S_sign = "=";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("<") ) {
	S_sign = "<";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(">") ) {
	S_sign = ">";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("BETWEEN") ) {
	S_sign = "BETWEEN";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("IN") ) {
	S_sign = "IN";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("LIKE") ) {
	S_sign = "LIKE";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("NOT") ) {
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("IN") ) {
	// After NOT only IN or LIKE may follow; otherwise M_Wait reports what was expected.
	S_sign = "NOT IN";
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("LIKE") ) {
	S_sign = "NOT LIKE";
	}
	else {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("IN or LIKE");
	}
	}
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("IS") ) {
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("NOT") ) {
	// IS must be followed by NULL, with an optional NOT in between.
	S_sign = "IS NOT NULL";
	}
	else {
	S_sign = "IS NULL";
	}
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("NULL");
	}
	else {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(AL4.AL4_system.Localize_str[56 + C_Table.First_localize_item] + ": " + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next20());
	}
	// Spaces around the sign separate it from the operand texts when the items are assembled.
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_sign, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, " " + S_sign + " ").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_sign);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_left);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_sign);
	// IS NULL and IS NOT NULL take no right operand, so the result is just left and sign.
	if ( AL4.AL4_system.ArrayContains(new string[]{"IS NULL", "IS NOT NULL"}, S_sign) ) {
	return RESULT;
	}
	else if ( AL4.AL4_system.ArrayContains(new string[]{"IN", "NOT IN"}, S_sign) ) {
	// IN needs a left operand of kind 1, 2 or 3. Any other kind is reported with its name from
	// Names_E_kind_type.
	if ( ! (AL4.AL4_system.ArrayContains(new byte[]{1, 2, 3}, B_left_kind)) ) { // int, real, string
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(AL4.AL4_system.Localize_str[57 + C_Table.First_localize_item] + " " + S_sign + ", " + AL4.AL4_system.Localize_str[58 + C_Table.First_localize_item] + ": " + C_Type.Names_E_kind_type[B_left_kind]);
	}
	// Unless SQL(...) follows, the list must be in parentheses. The open and close items are
	// created now but added to the result later, so a nested SELECT can rewrite the open item
	// first.
	if (!((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_symbol("SQL")) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("(");
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_list_open, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, "(").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_list_open);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_list_close, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ")").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_list_close);
	B_in_parentheses = true;
	};
	// A nested SELECT is parsed by M_recognize_SELECT, which collects joins and tables into this
	// same table object. The outer joins and tables are saved and cleared for the subquery, then
	// put back, so operands after the subquery still resolve against the outer tables.
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("SELECT") ) {
	// +++++ Copy tables and joins to a temporary area
	int I_joins_end = ((C_Table)THIS.hard_link.Obj).F_joins.Count - 1;
	I_joins_end++;
	// Joins are saved through Clone and tables by reference, each in its original order.
	for (I_step = 0; I_step < I_joins_end; I_step++) {
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	V_join.Add(((AL4.Structure_any)((C_Table)THIS.hard_link.Obj).F_joins.get_obj(I_step).Obj).Clone());
	}
	int I_table_count = ((C_Table)THIS.hard_link.Obj).F_tables_.Count;
	for (int I_table = 0; I_table < I_table_count; I_table++) {
	AL4.AL4_object.Object_assign_hard(ref C_table, ((C_Table)THIS.hard_link.Obj).F_tables_.get_obj(I_table).Obj);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	A_tables.Add(C_table);
	}
	// Clear the main joins and tables, the nested SELECT must collect its own ones
	((C_Table)THIS.hard_link.Obj).F_joins.Clear();
	((C_Table)THIS.hard_link.Obj).F_tables_.Clear();
	// <tables and joins copied>
	((C_Var)((C_Expr)C_expr_list_open.Obj).F_Var_arg.Obj.write).F_Str_c = "(SELECT ";
	// The SELECT container starts with the open item, whose text was just changed to (SELECT , so
	// the subquery's text follows it. The container is owned by the current function.
	AL4.AL4_object.Object_assign_hard(ref C_expr_select, C_Expr.New().Owned_by(C_fun).Obj);
	((C_Expr)C_expr_select.Obj.write).F_Operation = 1;
	((C_Expr)C_expr_select.Obj.write).F_Sign = 20;
	((C_Expr)C_expr_select.Obj.write).F_Items_.Add(C_expr_list_open);
	// M_recognize_SELECT appends the subquery to C_expr_select. The close item is appended only
	// after the closing parenthesis has been consumed.
	C_Table.M_recognize_SELECT(((C_Table)THIS.hard_link.Obj).F_parser, C_expr_select);
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
	// only for the final assembly:
	((C_Expr)C_expr_select.Obj.write).F_Items_.Add(C_expr_list_close);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_select);
	// +++++ Copy back the joins and tables
	((C_Table)THIS.hard_link.Obj).F_joins.Clear();
	((C_Table)THIS.hard_link.Obj).F_tables_.Clear();
	// The joins and tables gathered by the subquery are discarded, and the saved ones are restored
	// in their original order.
	int I_saved_joins_end = V_join.Count - 1;
	I_saved_joins_end++;
	for (I_step = 0; I_step < I_saved_joins_end; I_step++) {
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	((C_Table)THIS.hard_link.Obj.write).F_joins.Add(((AL4.Structure_any)V_join.get_obj(I_step).Obj).Clone());
	}
	int I_saved_table_count = A_tables.Count;
	for (int I_saved_table = 0; I_saved_table < I_saved_table_count; I_saved_table++) {
	AL4.AL4_object.Object_assign_hard(ref C_table, A_tables.get_obj(I_saved_table).Obj);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	((C_Table)THIS.hard_link.Obj.write).F_tables_.Add(C_table);
	}
	// The SELECT form returns here, since no operand list follows it.
	return RESULT;
	}
	// Only a parenthesised list gets the open item. Without parentheses, the single operand
	// follows the sign directly.
	if ( B_in_parentheses ) { ((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_list_open); }
	// Recognize Operand, that is the list of one or several expressions
	AL4.AL4_object.Object_assign_hard(ref C_expr_comma, C_Expr.NoneObj_C_Expr.hard_link.Obj);
	// One operand is read per round. The position range only bounds the loop; the break after an
	// operand with no following comma ends it.
	I_first_pos = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
	int I_loop_end = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Last();
	I_loop_end++;
	for (I_step = I_first_pos; I_step < I_loop_end; I_step++) {
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	// The cursor before the operand is kept so that a type error can point at the operand rather
	// than past it.
	I_operand_pos = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos; // Cursor position
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_right, THIS.Do.M_recognize_operand_sql().Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_right);
	// Each list element must have the left operand's kind, except that kinds 6, 1 and 2 may mix.
	// For example, left kind 1 with element kind 2 passes, while left kind 3 with element kind 1
	// is reported.
	if ( ((C_Table)THIS.hard_link.Obj).F_last_operand_type != B_left_kind ) {
	// Indefinite types "null" and "array of null" are allowed
	if ( ! (AL4.AL4_system.ArrayContains(new byte[]{6, 1, 2}, ((C_Table)THIS.hard_link.Obj).F_last_operand_type)) || ! (AL4.AL4_system.ArrayContains(new byte[]{6, 1, 2}, B_left_kind)) ) {
	// The cursor is moved back only for the error message and restored in finally, so parsing
	// resumes where it stood.
	int I_saved_pos = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
	try {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I_operand_pos;
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(AL4.AL4_system.Localize_str[59 + C_Table.First_localize_item] + ": " + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next20());
	}
	finally { ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I_saved_pos; }
	}
	}
	// The comma item is created in the first round but not added there; the same object is then
	// added before each later operand. For example, IN (1, 2, 3) yields left, sign, open, 1,
	// comma, 2, comma, 3, close.
	if ( ! (AL4.AL4_system.Is_none(C_expr_comma)) ) {
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_comma);
	}
	else {
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_comma, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ", ").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_comma);
	}
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_right);
	// Few operands in parentheses
	if ( B_in_parentheses && ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(",") ) {
	} else break;
	}
	// The close item is added only once the closing parenthesis has been found.
	if ( B_in_parentheses ) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_list_close);
	}
	return RESULT;
	}
	// The simplest case: A = B or A <> B
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_right, THIS.Do.M_recognize_operand_sql().Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_right);
	// The saved left kind is compared with the kind just recorded by the right operand.
	THIS.Do.M_check_operands_compatible(B_left_kind, ((C_Table)THIS.hard_link.Obj).F_last_operand_type, S_sign);
	// BETWEEN takes a lower and an upper operand separated by AND, with an optional comma before
	// AND. Both operands are checked against the left kind, and the items become left, sign,
	// lower, AND, upper.
	if ( "BETWEEN".Equals(S_sign) ) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(",");
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("AND");
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_upper, THIS.Do.M_recognize_operand_sql().Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_upper);
	THIS.Do.M_check_operands_compatible(B_left_kind, ((C_Table)THIS.hard_link.Obj).F_last_operand_type, S_sign);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_and, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, " AND ").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_and);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_right);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_and);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_upper);
	return RESULT;
	}
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_right);
	// Plain comparisons and LIKE end with left, sign and right.
	return RESULT;
	}
	catch(System.OutOfMemoryException EA) {
	AL4.AL4_system.Any_exception(EA);
	if(AL4.AL4_system.Recursion_counter>1) throw;
	return C_Expr.NoneObj_C_Expr.hard_link;
	}
	finally {
	// On every exit the extra THIS reference and all local expressions are released, and the two
	// temporary arrays are cleared.
	THIS.hard_link.Ref_dec_hard();
	C_fun.Ref_dec_hard();
	C_type_db.Ref_dec_hard();
	C_expr_open.Ref_dec_hard();
	C_expr_close.Ref_dec_hard();
	C_expr_inner.Ref_dec_hard();
	C_expr_value.Ref_dec_hard();
	C_expr_left.Ref_dec_hard();
	C_expr_sign.Ref_dec_hard();
	C_expr_list_open.Ref_dec_hard();
	C_expr_list_close.Ref_dec_hard();
	V_join.Clear();
	C_table.Ref_dec_hard();
	A_tables.Clear();
	C_expr_select.Ref_dec_hard();
	C_expr_comma.Ref_dec_hard();
	C_expr_right.Ref_dec_hard();
	C_expr_upper.Ref_dec_hard();
	C_expr_and.Ref_dec_hard();
	}
}
/// <summary>
/// Parses one SQL operand and returns it as an expression whose text goes into the condition. The
/// operand's type kind is recorded in F_last_operand_type for the caller. Forms are tried in order:
/// SQL(expr), a quoted string, a program expression in braces, another operand not starting with a
/// letter, a bare field name when the table has exactly one join, alias.field for a joined table,
/// and finally a letter-led program expression parsed again from the operand start.
/// </summary>
public virtual AL4.Ref_obj M_recognize_operand_sql() {
	AL4.Ref_obj RESULT = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_fun = C_Fun.NoneObj_C_Fun.hard_link; AL4.Ref_obj C_type_db = C_Type.NoneObj_C_Type.hard_link; AL4.Ref_obj C_expr_open = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_close = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_inner = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_value = C_Expr.NoneObj_C_Expr.hard_link; int I_start_pos = 0; AL4.Ref_obj C_expr_ = C_Expr.NoneObj_C_Expr.hard_link; string S_quoted = ""; bool B_allowed_type = false; string S_field = ""; AL4.Ref_obj C_table_ = C_Table.NoneObj_C_Table.hard_link; AL4.Ref_obj C_var_ = C_Var.NoneObj_C_Var.hard_link; string S_alias = "";
	THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
	try {
	AL4.AL4_object.Object_assign_hard(ref C_fun, ((C_Compiler)C_Table.M_comp_of(((C_Table)THIS.hard_link.Obj).F_parser).Obj).F_Current_fun.Obj);
	// Expression in SQL(...)
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("SQL") ) {
	// SQL(...) is handled the same way as in M_recognize_condition_simple, with its own fixed
	// error text.
	AL4.AL4_object.Object_assign_hard(ref C_type_db, ((C_Type)((C_Compiler)C_Table.M_comp_of(((C_Table)THIS.hard_link.Obj).F_parser).Obj).F_Current_class.Obj).Do.M_Find_type("{DB}").Obj);
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("(");
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_open, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, "(").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_open);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_close, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ")").Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_close);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_inner, C_Expr.M_Recognize(((C_Table)THIS.hard_link.Obj).F_parser).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_inner);
	if ( ((C_Expr)C_expr_inner.Obj).Do.M_Is_array() ) {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err("Expression in SQL(...) must be a scalar string");
	}
	if ( ((C_Type)((C_Expr)C_expr_inner.Obj).Do.M_Type_expr().Obj).F_Kind != 3 ) {
	AL4.AL4_object.Object_assign_hard(ref C_expr_value, C_expr_inner.Obj);
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_inner, C_Table.M_value_to_sql_string(((C_Type)((C_Expr)C_expr_inner.Obj).Do.M_Type_expr().Obj).F_Kind, C_expr_value, C_type_db).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_inner);
	}
	AL4.AL4_object.Object_assign_hard(ref RESULT, C_Expr.New().Obj);
	((C_Expr)RESULT.Obj.write).F_Operation = 1;
	((C_Expr)RESULT.Obj.write).F_Sign = 20;
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_open);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_inner);
	((C_Expr)RESULT.Obj.write).F_Items_.Add(C_expr_close);
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait(")");
	return RESULT;
	}
	// Check an explicit string constant
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_sp();
	// Whitespace is skipped before the start is saved, so rewinding and error positions land on
	// the operand itself.
	I_start_pos = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
	AL4.AL4_object.Object_assign_hard(ref C_expr_, C_Expr.NoneObj_C_Expr.hard_link.Obj);
	// A quoted literal is copied as it stands, quotes included, and is recorded as kind 3 without
	// any conversion.
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("\'") ) {
	S_quoted = "\'" + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Skip_to("\'") + "\'";
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("\'");
	((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = 3;
	AL4.AL4_object.Object_assign_hard_noincref(ref RESULT, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, S_quoted).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(RESULT);
	return RESULT;
	}
	// Check operand in braces
	else if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol("{") ) {
	// Braces hold a program expression. A following dot continues it as a chain of member
	// operations.
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_, C_Expr.M_Obtain_operand(((C_Table)THIS.hard_link.Obj).F_parser).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_symbol(".") ) {
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_, ((C_Expr)C_expr_.Obj).Do.M_Chain_operations(((C_Table)THIS.hard_link.Obj).F_parser, false).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	}
	// Arrays are rejected before the type check.
	C_Table.M_arrays_are_not_allowed(C_expr_, ((C_Table)THIS.hard_link.Obj).F_parser);
	// Kinds 0, 6, 1, 2, 3 and 4 are allowed. Kind 7 is allowed only when its type's names include
	// {date_time}.
	B_allowed_type = false;
	if ( AL4.AL4_system.ArrayContains(new byte[]{0, 6, 1, 2, 3, 4}, ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind) ) {
	B_allowed_type = true;
	}
	if ( ! (B_allowed_type) && ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind == 7 ) {
	B_allowed_type = ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Names.Contains("{date_time}");
	}
	// For the error the cursor is set back to the operand start, then restored in finally.
	if ( ! (B_allowed_type) ) {
	int I_saved_pos = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
	try {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I_start_pos;
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(AL4.AL4_system.Localize_str[60 + C_Table.First_localize_item] + " (" + C_Type.Names_E_kind_type[((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind] + ", " + ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name() + ") is not allowed: " + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next20());
	}
	finally { ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I_saved_pos; }
	}
	((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind;
	// Kind 6 is recorded as kind 1, so later kind comparisons treat the two alike.
	if ( ((C_Table)THIS.hard_link.Obj).F_last_operand_type == 6 ) { ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = 1; }
	// The value is converted to SQL text using the table's F_idb_. The closing brace is required
	// afterwards.
	AL4.AL4_object.Object_assign_hard_noincref(ref RESULT, C_Table.M_value_to_sql_string(((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind, C_expr_, ((C_Table)THIS.hard_link.Obj).F_idb_).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(RESULT);
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Wait("}");
	return RESULT;
	}
	// An operand not beginning with a letter
	else if ( ! (((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_is_letter()) ) {
	// An operand whose next character is not a letter is parsed as a program expression. It goes
	// through the same chain, array and type checks as the braced form, but without braces.
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_, C_Expr.M_Obtain_operand(((C_Table)THIS.hard_link.Obj).F_parser).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_symbol(".") ) {
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_, ((C_Expr)C_expr_.Obj).Do.M_Chain_operations(((C_Table)THIS.hard_link.Obj).F_parser, false).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	}
	C_Table.M_arrays_are_not_allowed(C_expr_, ((C_Table)THIS.hard_link.Obj).F_parser);
	B_allowed_type = false;
	if ( AL4.AL4_system.ArrayContains(new byte[]{0, 6, 1, 2, 3, 4}, ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind) ) {
	B_allowed_type = true;
	}
	if ( ! (B_allowed_type) && ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind == 7 ) {
	B_allowed_type = ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Names.Contains("{date_time}");
	}
	if ( ! (B_allowed_type) ) {
	int I_saved_pos = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
	try {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I_start_pos;
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err("Type of expression (" + C_Type.Names_E_kind_type[((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind] + ", " + ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name() + ") is not allowed: " + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next20());
	}
	finally { ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I_saved_pos; }
	}
	((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind;
	if ( ((C_Table)THIS.hard_link.Obj).F_last_operand_type == 6 ) { ((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = 1; }
	AL4.AL4_object.Object_assign_hard_noincref(ref RESULT, C_Table.M_value_to_sql_string(((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind, C_expr_, ((C_Table)THIS.hard_link.Obj).F_idb_).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(RESULT);
	return RESULT;
	}
	// Only one join: an identifier is a field name of the basic table
	else if (((C_Table)THIS.hard_link.Obj).F_joins.Count == 1) {
	// With a single join, the identifier is taken as a field of the first table in F_tables_.
	S_field = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Ident();
	AL4.AL4_object.Object_assign_hard(ref C_table_, ((C_Table)THIS.hard_link.Obj).F_tables_.get_obj(0).Obj);
	// F_Force_any_case of the current class is switched on only for the field lookup and restored
	// in finally, so a failing lookup cannot leave it switched on.
	bool saved_force_any_case = ((C_Type)((C_Compiler)AL4.AL4_system.As_obj(((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_class.Obj).F_Force_any_case;
	try {
		((C_Type)((C_Compiler)AL4.AL4_system.As_obj(((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_class.Obj.write).F_Force_any_case = true;
	AL4.AL4_object.Object_assign_hard(ref C_var_, ((C_Type)((C_Table)C_table_.Obj).F_Base_.Obj).Do.M_Find_field(S_field).Obj);
	}
	finally { ((C_Type)((C_Compiler)AL4.AL4_system.As_obj(((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_class.Obj.write).F_Force_any_case = saved_force_any_case; }
	((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = ((C_Type)((C_Var)C_var_.Obj).F_Type_.Obj).F_Kind;
	((C_Table)THIS.hard_link.Obj.write).F_joined_table_used = true; // Mark this table as one of the operands
	// The emitted text is the database field name from M_Actual_field_name, and the recorded kind
	// is the field's type kind. This table is also marked through F_joined_table_used.
	AL4.AL4_object.Object_assign_hard_noincref(ref RESULT, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, ((C_Table)C_table_.Obj).Do.M_Actual_field_name(S_field, ((C_Table)THIS.hard_link.Obj).F_parser)).Obj);
	return RESULT;
	}
	else { // Check construction as name_of_alias.name_of_field ...
	// An identifier is read first. It counts as a join alias only if M_is_alias accepts it and a
	// dot follows.
	S_alias = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Ident();
	if ( C_Table.M_is_alias(S_alias, ((C_Table)THIS.hard_link.Obj).F_joins) && ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Symbol(".") ) {
	S_field = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Ident();
	// Name of joined table must be followed by it's field name
	AL4.AL4_object.Object_assign_hard(ref C_table_, C_Table.M_joined_table(S_alias, ((C_Table)THIS.hard_link.Obj).F_joins, ((C_Table)THIS.hard_link.Obj).F_tables_).Obj);
	((C_Table)C_table_.Obj.write).F_joined_table_used = ((C_Table.St_join)((C_Table)THIS.hard_link.Obj).F_joins.get_obj(((C_Table)THIS.hard_link.Obj).F_joins.Count - 1).Obj).f_Alias_t.Equals(S_alias); // Mark this table as one of the operands
	// F_joined_table_used on the joined table ends up true only when the alias belongs to the last
	// join; for any other alias it is set to false. The case flag is again saved and restored
	// around the lookup.
	bool saved_force_any_case = ((C_Type)((C_Compiler)((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Compiler().Obj).F_Current_class.Obj).F_Force_any_case;
	try {
		((C_Type)((C_Compiler)((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Compiler().Obj).F_Current_class.Obj.write).F_Force_any_case = true;
	AL4.AL4_object.Object_assign_hard(ref C_var_, ((C_Type)((C_Table)C_table_.Obj).F_Base_.Obj).Do.M_Find_field(S_field).Obj);
	}
	finally { ((C_Type)((C_Compiler)((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Compiler().Obj).F_Current_class.Obj.write).F_Force_any_case = saved_force_any_case; }
	((C_Table)THIS.hard_link.Obj.write).F_last_operand_type = ((C_Type)((C_Var)C_var_.Obj).F_Type_.Obj).F_Kind;
	// The text is the alias, a dot, and the field name mapped through the joined table's NAMES
	// list.
	AL4.AL4_object.Object_assign_hard_noincref(ref RESULT, C_Expr.M_New_str(((C_Table)THIS.hard_link.Obj).F_parser, S_alias + "." + ((C_Table)C_table_.Obj).Do.M_Actual_field_name(S_field, ((C_Table)THIS.hard_link.Obj).F_parser)).Obj);
	return RESULT;
	}
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I_start_pos;
	// Recognize the expression, independing of table name ...
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_, C_Expr.M_Obtain_operand(((C_Table)THIS.hard_link.Obj).F_parser).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	// Otherwise the cursor was rewound to the operand start, undoing the identifier read for the
	// alias test, and the operand was parsed as a program expression. The remaining checks repeat
	// the non-letter branch.
	if ( ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next_symbol(".") ) {
	AL4.AL4_object.Object_assign_hard_noincref(ref C_expr_, ((C_Expr)C_expr_.Obj).Do.M_Chain_operations(((C_Table)THIS.hard_link.Obj).F_parser, false).Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	}
	C_Table.M_arrays_are_not_allowed(C_expr_, ((C_Table)THIS.hard_link.Obj).F_parser);
	B_allowed_type = false;
	if ( AL4.AL4_system.ArrayContains(new byte[]{0, 6, 1, 2, 3, 4}, ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind) ) {
	B_allowed_type = true;
	}
	if ( ! (B_allowed_type) && ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind == 7 ) {
	B_allowed_type = ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Names.Contains("{date_time}");
	}
	if ( ! (B_allowed_type) ) {
	int I_saved_pos = ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).F_Pos;
	try {
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I_start_pos;
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err("Type of expression (" + C_Type.Names_E_kind_type[((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).F_Kind] + ", " + ((C_Type)((C_Expr)C_expr_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name() + ") is not allowed: " + ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Next20());
	}
	finally { ((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj.write).F_Pos = I_saved_pos; }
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
	C_type_db.Ref_dec_hard();
	C_expr_open.Ref_dec_hard();
	C_expr_close.Ref_dec_hard();
	C_expr_inner.Ref_dec_hard();
	C_expr_value.Ref_dec_hard();
	C_expr_.Ref_dec_hard();
	C_table_.Ref_dec_hard();
	C_var_.Ref_dec_hard();
	}
}
/// <summary>
/// Accepts two operand kinds that are equal or that both belong to 6, 1 and 2; any other pair is
/// reported with both kind names and the sign. For example, 1 and 2 pass, while 3 and 1 are
/// reported.
/// </summary>
public virtual void M_check_operands_compatible(byte X_Kind1, byte X_Kind2, string X_Sign) {
	if (X_Kind1 == X_Kind2) return; // No error is found
	// Indefinite types "null" and "array of null" are allowed
	if ( AL4.AL4_system.ArrayContains(new byte[]{6, 1, 2}, X_Kind1) && AL4.AL4_system.ArrayContains(new byte[]{6, 1, 2}, X_Kind2) ) {
	return;
	}
	((C_Parser)((C_Table)THIS.hard_link.Obj).F_parser.Obj).Do.M_Err(AL4.AL4_system.Localize_str[61 + C_Table.First_localize_item] + " (" + C_Type.Names_E_kind_type[X_Kind1] + " " + AL4.AL4_system.Localize_str[62 + C_Table.First_localize_item] + " " + C_Type.Names_E_kind_type[X_Kind2] + ", " + AL4.AL4_system.Localize_str[63 + C_Table.First_localize_item] + " " + X_Sign + ")");
}
/// <summary>
/// Generates the statements that fill X_Left from X_Right and appends them to X_Block. For a scalar
/// target, it appends a first assignment to X_Left, then one assignment per field. Each field
/// assignment calls a getter of X_Right's type with a column name and a new Stored_N attribute of
/// the current class. For an array target, it reads into a temporary variable through a recursive
/// call and then assigns that temporary to X_Left.
/// </summary>
public virtual void M_Translate_read_from_db(AL4.Ref_obj X_Left, AL4.Ref_obj X_Right, AL4.ArrayObjHard X_Block) {
	if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
	AL4.AL4_system.Recursion_counter++;
	string S_temp_name = ""; AL4.Ref_obj C_fun = C_Fun.NoneObj_C_Fun.hard_link; AL4.Ref_obj C_var_temp = C_Var.NoneObj_C_Var.hard_link; AL4.Ref_obj C_expr_ = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_read = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_assign_ = C_Assign.NoneObj_C_Assign.hard_link; AL4.Ref_obj C_assign_new = C_Assign.NoneObj_C_Assign.hard_link; AL4.Ref_obj C_var_field = C_Var.NoneObj_C_Var.hard_link; string S_getter = ""; string S_stored_name = ""; AL4.Ref_obj C_expr_column = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj V_Stored_tf = C_Var.NoneObj_C_Var.hard_link; AL4.Ref_obj C_expr_this = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_stored = C_Expr.NoneObj_C_Expr.hard_link; AL4.Ref_obj C_expr_call = C_Expr.NoneObj_C_Expr.hard_link;
	try {
	// Left must be an array object or a scalar value
	byte[] allowed_kinds = new byte[]{7, 5};
	// X_Left must have type kind 7 or 5. Anything else is reported and nothing is generated.
	if ( ! (AL4.AL4_system.ArrayContains(allowed_kinds, ((C_Type)((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj).F_Kind)) ) {
	((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[65 + C_Table.First_localize_item] + " " + ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Whole_name());
	return;
	}
	if ( ((C_Expr)X_Left.Obj).Do.M_Is_array() ) {
	((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj.write).F_Total_temp_var = ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Total_temp_var + 1;
	S_temp_name = "temp_var_" + AL4.AL4_system.Str(((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Total_temp_var);
	AL4.AL4_object.Object_assign_hard(ref C_fun, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj);
	// A local of that name in the current function is reused. Otherwise a variable of X_Left's
	// type is created with line -1 and added to the function's locals.
	AL4.AL4_object.Object_assign_hard(ref C_var_temp, ((C_Fun)C_fun.Obj).Do.M_Find_local_var(S_temp_name, true).Obj);
	if ( AL4.AL4_system.Is_none(C_var_temp) ) {
	AL4.AL4_object.Object_assign_hard(ref C_var_temp, C_Var.New().Obj);
	((C_Var)C_var_temp.Obj.write).F_Names.Add(S_temp_name);
	AL4.AL4_object.Object_assign_weak(ref ((C_Var)C_var_temp.Obj.write).F_Type_, ((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj);
	((C_Var)C_var_temp.Obj.write).F_Line = -1;
	((C_Var)C_var_temp.Obj).Do.CONSTRUCT();
	((C_Fun)C_fun.Obj).F_Local_var.Add(C_var_temp);
	}
	AL4.AL4_object.Object_assign_hard(ref C_expr_, C_Expr.New().Obj);
	((C_Expr)C_expr_.Obj.write).F_Operation = 5;
	AL4.AL4_object.Object_assign_hard(ref ((C_Expr)C_expr_.Obj.write).F_Var_arg, C_var_temp.Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	// The recursive call appends the statements that fill the temporary before the assignment
	// below is appended, so in X_Block the temporary is filled first.
	THIS.Do.M_Translate_read_from_db(C_expr_, X_Right, X_Block);
	// For kind 7, the temporary is wrapped in a call to the compiler's SYSFUN_Clone, and the
	// assignment takes that call's result instead of the temporary itself.
	if ( ((C_Type)((C_Var)C_var_temp.Obj).F_Type_.Obj).F_Kind == 7 ) {
	AL4.AL4_object.Object_assign_hard(ref C_expr_read, C_expr_.Obj);
	AL4.AL4_object.Object_assign_hard(ref C_expr_, C_Expr.New().Obj);
	((C_Expr)C_expr_.Obj.write).F_Operation = 4;
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)C_expr_.Obj.write).F_Fun_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_SYSFUN_Clone.Obj);
	((C_Expr)C_expr_.Obj.write).F_Items_.Add(C_expr_read);
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)C_expr_.Obj.write).F_Type_obj_, ((C_Expr)C_expr_read.Obj).Do.M_Type_expr().Obj);
	((C_Fun)C_fun.Obj).F_All_expr.Add(C_expr_);
	}
	// The temporary is assigned into X_Left with F_Work 1, unlike the F_Work 0 assignments of the
	// scalar path.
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
	// For a scalar read, the right side must have a type whose top base is named {DB}.
	if ( ! (((C_Type)((C_Type)((C_Expr)X_Right.Obj).Do.M_Type_expr().Obj).Do.M_Top_base().Obj).F_Names.Contains("{DB}")) ) {
	((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[66 + C_Table.First_localize_item]);
	return;
	}
	// The first statement assigns X_Left an Operation 8 expression typed as X_Left. The per-field
	// assignments are appended after it.
	AL4.AL4_object.Object_assign_hard(ref C_assign_new, C_Assign.New().Obj);
	((C_Assign)C_assign_new.Obj.write).F_Work = 0;
	((C_Assign)C_assign_new.Obj.write).F_Level = 0;
	((C_Assign)C_assign_new.Obj.write).F_Line = 0;
	AL4.AL4_object.Object_assign_weak(ref ((C_Assign)C_assign_new.Obj.write).F_Function_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj);
	AL4.AL4_object.Object_assign_hard(ref ((C_Assign)C_assign_new.Obj.write).F_Dest, X_Left.Obj);
	AL4.AL4_object.Object_assign_hard(ref ((C_Assign)C_assign_new.Obj.write).F_Source, C_Expr.New().Obj);
	((C_Expr)((C_Assign)C_assign_new.Obj).F_Source.Obj.write).F_Operation = 8;
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)C_assign_new.Obj).F_Source.Obj.write).F_Type_obj_, ((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj);
	((C_Statement)C_assign_new.Obj).Do.CONSTRUCT();
	X_Block.Add(C_assign_new);
	// Every field of X_Left's type is read from one column. Array fields are reported.
	int I_field_count = ((C_Type)((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj).F_Field.Count;
	for (int I_field = 0; I_field < I_field_count; I_field++) {
	AL4.AL4_object.Object_assign_hard(ref C_var_field, ((C_Type)((C_Expr)X_Left.Obj).Do.M_Type_expr().Obj).F_Field.get_obj(I_field).Obj);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	if ( ((C_Var)C_var_field.Obj).F_Is_array ) {
	((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[67 + C_Table.First_localize_item]);
	}
	// The column name comes from M_find_name_in_table, which matches the field's names and type
	// against the table's base type. An empty answer means no column matched.
	S_temp_name = THIS.Do.M_find_name_in_table(((C_Var)C_var_field.Obj).F_Names, ((C_Var)C_var_field.Obj).F_Type_);
	if ( "".Equals(S_temp_name) ) {
	((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[68 + C_Table.First_localize_item] + ": " + ((C_Var)C_var_field.Obj).F_Names.get_str(0));
	}
	else {
	// The getter depends on the field's kind: 0 uses CBool; 1, 6 and 4 use CInt; 2 uses CReal; 3
	// uses CStr; 7 uses CDate when its type is {date_time}.
	switch (((C_Type)((C_Var)C_var_field.Obj).F_Type_.Obj).F_Kind) {
	 case 0:
	 S_getter = "CBool";
	 break;
	 case 1:
	 case 6:
	 case 4:
	 S_getter = "CInt";
	 break;
	 case 2:
	 S_getter = "CReal";
	 break;
	 case 3:
	 S_getter = "CStr";
	 break;
	 case 7:
	 if ( ! (((C_Type)((C_Var)C_var_field.Obj).F_Type_.Obj).F_Names.Contains("{date_time}")) ) {
	((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[69 + C_Table.First_localize_item] + ": " + ((C_Var)C_var_field.Obj).Do.M_Whole_name());
	}
	else {
	S_getter = "CDate";
	}
	break;
	}
	// The column name is passed as an Operation 11 expression holding a constant string variable.
	AL4.AL4_object.Object_assign_hard(ref C_expr_column, C_Expr.New().Owned_by(X_Left).Obj);
	((C_Expr)C_expr_column.Obj.write).F_Operation = 11;
	AL4.AL4_object.Object_assign_hard(ref ((C_Expr)C_expr_column.Obj.write).F_Var_arg, C_Var.New().Obj);
	((C_Var)((C_Expr)C_expr_column.Obj).F_Var_arg.Obj.write).F_Str_c = S_temp_name;
	((C_Var)((C_Expr)C_expr_column.Obj).F_Var_arg.Obj.write).F_Is_const = true;
	((C_Var)((C_Expr)C_expr_column.Obj).F_Var_arg.Obj.write).F_Line = 0;
	AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)C_expr_column.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
	((C_Var)((C_Expr)C_expr_column.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
	// Create an attibute Stored_Nnn in the current class
	((C_Type)((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj.write).F_Count_stored = ((C_Type)((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj).F_Count_stored + 1;
	// Each column read adds one int attribute to the current class, named from the class's
	// F_Count_stored counter; with the counter at 2, the next field gets Stored_3. Its initial
	// value comes from M_EM1.
	S_stored_name = "Stored_" + AL4.AL4_system.Str(((C_Type)((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj).F_Count_stored);
	AL4.AL4_object.Object_assign_hard(ref V_Stored_tf, C_Var.New().Obj);
	((C_Var)V_Stored_tf.Obj.write).F_Names.Add(S_stored_name);
	AL4.AL4_object.Object_assign_weak(ref ((C_Var)V_Stored_tf.Obj.write).F_In_type_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj);
	((C_Var)V_Stored_tf.Obj.write).F_Line = 0;
	AL4.AL4_object.Object_assign_weak(ref ((C_Var)V_Stored_tf.Obj.write).F_Type_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_INT.Obj);
	AL4.AL4_object.Object_assign_weak(ref ((C_Var)V_Stored_tf.Obj.write).F_Initial_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).Do.M_EM1().Obj);
	((C_Var)V_Stored_tf.Obj).Do.CONSTRUCT();
	((C_Type)((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj).F_Field.Add(V_Stored_tf);
	((C_Var)V_Stored_tf.Obj).Do.M_Set_final_name(S_stored_name);
	// <- Create Stored_Nnn
	AL4.AL4_object.Object_assign_hard(ref C_expr_this, C_Expr.New().Owned_by(X_Left).Obj);
	((C_Expr)C_expr_this.Obj.write).F_Operation = 5;
	// this.Stored_N is built as an Operation 7 access on the compiler's THIS variable and is
	// passed by reference to the getter.
	AL4.AL4_object.Object_assign_hard(ref ((C_Expr)C_expr_this.Obj.write).F_Var_arg, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_THIS_var.Obj);
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)C_expr_this.Obj.write).F_Type_obj_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj);
	AL4.AL4_object.Object_assign_hard(ref C_expr_stored, C_Expr.New().Owned_by(X_Left).Obj);
	((C_Expr)C_expr_stored.Obj.write).F_Operation = 7;
	AL4.AL4_object.Object_assign_hard(ref ((C_Expr)C_expr_stored.Obj.write).F_Var_arg, V_Stored_tf.Obj);
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)C_expr_stored.Obj.write).F_Arg1_, C_expr_this.Obj);
	((C_Expr)C_expr_stored.Obj.write).F_Pass_by_ref = true;
	AL4.AL4_object.Object_assign_hard(ref C_expr_call, C_Expr.New().Owned_by(X_Left).Obj);
	((C_Expr)C_expr_call.Obj.write).F_Operation = 2;
	// The getter is looked up by name on X_Right's type and called on X_Right, with the column
	// name and the Stored_N reference as arguments.
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)C_expr_call.Obj.write).F_Fun_, ((C_Type)((C_Expr)X_Right.Obj).Do.M_Type_expr().Obj).Do.M_Find_fun(S_getter, true).Obj);
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)C_expr_call.Obj.write).F_This_, X_Right.Obj);
	((C_Expr)C_expr_call.Obj.write).F_Items_.Add(C_expr_column);
	((C_Expr)C_expr_call.Obj.write).F_Items_.Add(C_expr_stored);
	// The field assignment writes the call result into X_Left's field through an Operation 7
	// access. Fields are appended in the type's field order, after the first assignment.
	AL4.AL4_object.Object_assign_hard(ref C_assign_, C_Assign.New().Obj);
	((C_Assign)C_assign_.Obj.write).F_Work = 0;
	((C_Assign)C_assign_.Obj.write).F_Level = 0;
	((C_Assign)C_assign_.Obj.write).F_Line = 0;
	AL4.AL4_object.Object_assign_hard(ref ((C_Assign)C_assign_.Obj.write).F_Dest, C_Expr.New().Obj);
	((C_Expr)((C_Assign)C_assign_.Obj).F_Dest.Obj.write).F_Operation = 7;
	AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)C_assign_.Obj).F_Dest.Obj.write).F_Var_arg, C_var_field.Obj);
	AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)C_assign_.Obj).F_Dest.Obj.write).F_Arg1_, X_Left.Obj);
	AL4.AL4_object.Object_assign_weak(ref ((C_Assign)C_assign_.Obj.write).F_Function_, ((C_Compiler)((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj);
	AL4.AL4_object.Object_assign_hard(ref ((C_Assign)C_assign_.Obj.write).F_Source, C_expr_call.Obj);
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
	// Only the recursion count and the local references are undone here, because this method adds
	// no reference to THIS.
	AL4.AL4_system.Recursion_counter--;
	C_fun.Ref_dec_hard();
	C_var_temp.Ref_dec_hard();
	C_expr_.Ref_dec_hard();
	C_expr_read.Ref_dec_hard();
	C_assign_.Ref_dec_hard();
	C_assign_new.Ref_dec_hard();
	C_var_field.Ref_dec_hard();
	C_expr_column.Ref_dec_hard();
	V_Stored_tf.Ref_dec_hard();
	C_expr_this.Ref_dec_hard();
	C_expr_stored.Ref_dec_hard();
	C_expr_call.Ref_dec_hard();
	}
}
// Table field with role NAMES(...) answers with an actual field name or prefixed name in the database
public virtual string M_find_name_in_table(AL4.ArrayStr X_Names, AL4.Ref_obj X_Type_f) {
	// Every base-type field is checked against all of X_Names, ignoring case. The matching field's
	// first name becomes the result, and a second matching field is reported. A kind mismatch with
	// X_Type_f is reported unless one side is 6 or 1 and the other is 4. An empty result means no
	// field matched.
	string RESULT = ""; AL4.Ref_obj C_var_ = C_Var.NoneObj_C_Var.hard_link; string S_wanted = ""; string S_name = ""; AL4.Ref_obj C_var_renamed = C_Var.NoneObj_C_Var.hard_link;
	try {
	int I_field_count = ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_Field.Count;
	for (int I_field = 0; I_field < I_field_count; I_field++) {
	AL4.AL4_object.Object_assign_hard(ref C_var_, ((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_Field.get_obj(I_field).Obj);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	// Search in this variable for any name from X_Names
	bool B_found = false;
	int I_wanted_count = X_Names.Count;
	for (int I_wanted = 0; I_wanted < I_wanted_count; I_wanted++) {
	S_wanted = X_Names.get_str(I_wanted);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	int I_name_count = ((C_Var)C_var_.Obj).F_Names.Count;
	for (int I_name = 0; I_name < I_name_count; I_name++) {
	S_name = ((C_Var)C_var_.Obj).F_Names.get_str(I_name);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	// On a match, the inner loop stops and B_found stops the wanted-name loop. The outer loop goes
	// on, so a second matching field is still detected.
	if ( C_String_functions.M_Upper(S_name).Equals(C_String_functions.M_Upper(S_wanted)) ) {
	if ( ! ("".Equals(RESULT)) ) {
	((C_Parser)((C_Type)((C_Type)((C_Table)THIS.hard_link.Obj).F_Base_.Obj).F_In_class_.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[70 + C_Table.First_localize_item] + ": " + X_Names.get_str(0));
	}
	RESULT = ((C_Var)C_var_.Obj).F_Names.get_str(0);
	B_found = true;
	// For example, field kind 1 with wanted kind 4 passes, as does field kind 4 with wanted kind
	// 6, while kinds 3 and 1 are reported.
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
	int I_renamed_count = ((C_Table)THIS.hard_link.Obj).F_Renamed.Count;
	for (int I_renamed = 0; I_renamed < I_renamed_count; I_renamed++) {
	AL4.AL4_object.Object_assign_hard(ref C_var_renamed, ((C_Table)THIS.hard_link.Obj).F_Renamed.get_obj(I_renamed).Obj);
	if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
	// Because F_Renamed and F_Actual share indexes, the F_Actual entry at the same position
	// replaces the result as the column name.
	if ( ((C_Var)C_var_renamed.Obj).F_Names.Contains(RESULT) ) {
	RESULT = ((C_Table)THIS.hard_link.Obj).F_Actual.get_str(I_renamed);
	break;
	};
	}
	return RESULT;
	}
	finally {
	C_var_.Ref_dec_hard();
	C_var_renamed.Ref_dec_hard();
	}
}
/// <summary>
/// Drops the table's links in a finally block after an empty try. The base and database-type weak
/// references are reset to none, the parser's hard reference is released, the lists are cleared,
/// and base.DESTRUCT runs last.
/// </summary>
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
