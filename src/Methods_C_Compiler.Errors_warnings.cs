/*
 * Holds the compiler's diagnostics and a few post-compile steps, all working on the C_Compiler
 * reached through THIS. M_Error and M_Warning find the current class's parser position and drop
 * repeats on the same line. They write through M_Write_m to the console and an HTML log, count
 * messages, and call AL4_system.STOP past set limits. M_Console_color keeps F_color_log in step
 * with the console so log entries get matching colors, and warnings are dropped once any error has
 * been counted. The remaining methods number named methods globally, apply constant values read
 * from per-class .constants files under TEST$, and run the test report tool.
 */
using System;
using AL4;

namespace AL4_project
{
	public partial class Methods_C_Compiler : AL4.Methods_AL4_object
	{
		/// <summary>
		/// Gives methods across all classes, in class order then method order, a consecutive
		/// F_Global_n starting at 1; methods whose F_Final_name is "-" are skipped and keep their
		/// old number, so methods A, "-", B get 1, unchanged, 2.
		/// </summary>
		public virtual void M_renumber_all_functions() {
		int X_i = (int)0;
		Ref_obj X_Cl = C_Type.NoneObj_C_Type.hard_link;
		Ref_obj X_Fu = C_Fun.NoneObj_C_Fun.hard_link;
		try {
			X_i = 0;
			int X_classes_count = ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Count;
			for (int X_class_index = 0; X_class_index < X_classes_count;  X_class_index++)
			{ AL4_system.global_activity_counter--; if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				AL4.AL4_object.Object_assign_hard(ref X_Cl, ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj(X_class_index).Obj);
				int X_methods_count = ((C_Type)(X_Cl.Obj)).F_Method.Count;
				for (int X_method_index = 0; X_method_index < X_methods_count;  X_method_index++)
				{ AL4_system.global_activity_counter--; if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
					AL4.AL4_object.Object_assign_hard(ref X_Fu, ((C_Type)(X_Cl.Obj)).F_Method.get_obj(X_method_index).Obj);
					if (!"-".Equals(((C_Fun)(X_Fu.Obj)).F_Final_name))
					{
						X_i = X_i + 1;
						((C_Fun)(X_Fu.Obj.write)).F_Global_n = X_i;
					}
				}
			}
		} finally {
			// Releases the hard references taken by Object_assign_hard, also when an exception
			// leaves the loops.
			X_Cl.Ref_dec_hard();
			X_Fu.Ref_dec_hard();
			}}
		
		/// <summary>
		/// Locates the test report tool and runs it with the destination directory as its argument.
		/// </summary>
		public virtual void M_do_test_report() {
		string X_s = "";
		string X_ext = "";
		string X_test = "";
		try {
			// When this environment variable is set it names the tool directory directly; X_ext
			// then stays empty, so the file must be named exactly Test_report.
			X_s = C_System_functions.M_Get_environment_var("AL4_TEST_REPORT");
			if ("".Equals(X_s)){
				// The $LINUX or $MAC defines choose a forward-slash path with no extension;
				// otherwise a backslash path and ".exe" are used.
				if (((C_Compiler)(THIS.hard_link.Obj)).F_Defined_name.Contains("$LINUX") || ((C_Compiler)(THIS.hard_link.Obj)).F_Defined_name.Contains("$MAC"))
				{
					X_s = C_Compiler.M_Decode_env("%AL%/AL4/Tools/Test_report/");
				}
				else
				{
					X_s = C_Compiler.M_Decode_env("%AL4%\\AL4\\Tools\\Test_report\\");
					X_ext = ".exe";
				}
				// If Test_report.exe is not directly in the tool folder, its Compiled subfolder is
				// used; this check names Test_report.exe in both branches.
				if (!(C_File_path.M_Exists(X_s + "Test_report.exe")))
				{
					X_s = X_s + "Compiled\\";
				}
			}
			X_s = C_String_functions.M_Trailing_slash(X_s) + "Test_report" + X_ext;
			// M_Warning returns early once any error is counted, so a missing tool can pass
			// without a message.
			if (!(C_File_path.M_Exists(X_s)))
			{
				THIS.Do.M_Warning(AL4_system.Localize_str[12 + C_Compiler.First_localize_item] + " " + X_s + " " + AL4_system.Localize_str[13 + C_Compiler.First_localize_item]);
				return;
			}
			// With F_Test_report_show the tool runs with third argument 1 and the generated TEST$
			// index.html is then opened if present; otherwise only the tool runs, with 0.
			if (((C_Compiler)(THIS.hard_link.Obj)).F_Test_report_show)
			{
				C_System_functions.M_Execute_program(X_s, ((C_Compiler)(THIS.hard_link.Obj)).F_Destination, 1);
				X_test = C_String_functions.M_Trailing_slash(((C_Compiler)(THIS.hard_link.Obj)).F_Destination) + "TEST$\\index.html";
				if (C_File_path.M_Exists(X_test))
				{
					C_System_functions.M_Execute_program(X_test, "", 0);
				}
			}
			else{
				C_System_functions.M_Execute_program(X_s, ((C_Compiler)(THIS.hard_link.Obj)).F_Destination, 0);
			}
		}
		catch (System.OutOfMemoryException X_ex) {
			AL4_system.Any_exception(X_ex);
			if (AL4_system.Recursion_counter > 1) throw;
			}
		finally {
			}}
		
		/// <summary>
		/// First pass reads each class's TEST$ .constants file into one list shared by all classes;
		/// second pass replaces each constant expression that has a value in that list with a new
		/// C_Var holding the parsed value.
		/// </summary>
		public virtual void M_load_and_apply_constants_calculated( ) {
		// Slot n holds "=" plus the value text for constant n, or "" when no file supplied it; the
		// "=" marker tells an empty value apart from a missing one.
		DynAStr a__constants_list = new DynAStr();
		Ref_obj X_Cl = C_Type.NoneObj_C_Type.hard_link;
		string X_path = "";
		Ref_obj X_txt = C_Text_file.NoneObj_C_Text_file.hard_link;
		DynAStr a__txt = new DynAStr();
		int X_i = (int)0;
		int X_num = (int)0;
		int X_j = (int)0;
		Ref_obj X_exp = C_Expr.NoneObj_C_Expr.hard_link;
		string X_rep = "";
		Ref_obj X_vv = C_Var.NoneObj_C_Var.hard_link;
		try {
			a__constants_list.Delete_range(0, int.MaxValue);
			int X_classes_count = ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Count;
			for (int X_class_index = 0; X_class_index < X_classes_count;  X_class_index++)
			{ AL4_system.global_activity_counter--; if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				AL4.AL4_object.Object_assign_hard(ref X_Cl, ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj(X_class_index).Obj);
				X_path = C_String_functions.M_Trailing_slash(((C_Compiler)(THIS.hard_link.Obj)).F_Destination) + "TEST$\\" + ((C_Type)(X_Cl.Obj)).F_Final_name + ".constants";
				AL4.AL4_object.Object_assign_hard(ref X_txt, C_Text_file.New().Obj);
				((C_Text_file)(X_txt.Obj.write)).F_Path = X_path;
				a__txt.Delete_range(0, int.MaxValue);
				a__txt.Clear();
				((C_Text_file)(X_txt.Obj)).Do.M_Load(a__txt);
				// X_lines_end is Count - 1, so reading line X_i + 1 never runs past the end; with
				// an odd line count the last line is ignored.
				int X_end_offset = 0 - (2);
				X_end_offset = X_end_offset + 1;
				int X_lines_end = a__txt.Count + X_end_offset;
				for (X_i = 0; X_i < X_lines_end;  X_i += 1)
				{ AL4_system.global_activity_counter--; if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
					// Lines alternate number then value, so only even indexes start a pair. Lines
					// "3","41": Count 2, end 1, i = 0 gives X_num 3, the list is padded to four
					// slots and slot 3 becomes "=41".
					if (!(AL4_system.Safe_rest(X_i, 2) == 1))
					{
						X_num = C_Compiler.M_string_to_int(a__txt.get_str(X_i));
						int X_first_new = a__constants_list.Count;
						// Pads with empty slots up to X_num so set_str can write there; a later
						// pair with the same number, from any file, overwrites the earlier value.
						for (X_j = X_first_new; X_j <= X_num; X_j++)
						{ AL4_system.global_activity_counter--; if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
							a__constants_list.Add("");
						}
						a__constants_list.set_str(X_num, "=" + a__txt.get_str(X_i + 1));
					}
				}
			}
			int X_classes_total = ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Count;
			for (int X_class_index = 0; X_class_index < X_classes_total;  X_class_index++)
			{ AL4_system.global_activity_counter--; if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				AL4.AL4_object.Object_assign_hard(ref X_Cl, ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj(X_class_index).Obj);
				int X_constants_count = ((C_Type)(X_Cl.Obj)).F_Constant_expr.Count;
				for (int X_constant_index = 0; X_constant_index < X_constants_count;  X_constant_index++)
				{ AL4_system.global_activity_counter--; if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
					AL4.AL4_object.Object_assign_hard(ref X_exp, ((C_Type)(X_Cl.Obj)).F_Constant_expr.get_obj(X_constant_index).Obj);
					// Constant number 0 is never applied, and slots with no value are skipped.
					if (!(((C_Expr)(X_exp.Obj)).F_Total_const == 0) && !"".Equals(a__constants_list.get_str(((C_Expr)(X_exp.Obj)).F_Total_const)))
					{
						// Takes the text after the "=" marker, so "=41" yields "41".
						X_rep = AL4_system.Substring(a__constants_list.get_str(((C_Expr)(X_exp.Obj)).F_Total_const), 1, a__constants_list.get_str(((C_Expr)(X_exp.Obj)).F_Total_const).Length - 1);
						// The var is owned by the class, marked with line -1, typed from the
						// expression's M_Type_expr and constructed before its value is set.
						AL4.AL4_object.Object_assign_hard(ref X_vv, C_Var.New().Owned_by(X_Cl).Obj);
						((C_Var)(X_vv.Obj.write)).F_Line = -1;
						AL4.AL4_object.Object_assign_weak(ref ((C_Var)(X_vv.Obj.write)).F_Type_, ((C_Expr)(X_exp.Obj)).Do.M_Type_expr().Obj);
						((C_Var)(X_vv.Obj)).Do.CONSTRUCT();
						// For void or none, continue moves to the next expression, leaving this
						// one unchanged. Otherwise the value is parsed by kind: char and enum
						// share Int_c with int, and strings are decoded by M_hex_to_string. The
						// expression is then flagged calculated, given operation 11 and pointed at
						// the var.
						switch(((C_Type)(((C_Var)(X_vv.Obj)).F_Type_.Obj)).F_Kind) {
						case 5/* type__of_void*/:
							continue;
						case 7/* type__of_none*/:
							continue;
						case 0/* type__of_bool*/:
							((C_Var)(X_vv.Obj.write)).F_Bool_c = C_Compiler.M_string_to_bool(X_rep);
							break;
						case 1/* type__of_int*/:
							((C_Var)(X_vv.Obj.write)).F_Int_c = C_Compiler.M_string_to_int(X_rep);
							break;
						case 4/* type__of_char*/:
							((C_Var)(X_vv.Obj.write)).F_Int_c = C_Compiler.M_string_to_int(X_rep);
							break;
						case 6/* type__of_enum*/:
							((C_Var)(X_vv.Obj.write)).F_Int_c = C_Compiler.M_string_to_int(X_rep);
							break;
						case 2/* type__of_real*/:
							((C_Var)(X_vv.Obj.write)).F_Real_c = C_Compiler.M_string_to_real(X_rep);
							break;
						case 3/* type__of_string*/:
							((C_Var)(X_vv.Obj.write)).F_Str_c = C_Compiler.M_hex_to_string(X_rep);
							break;
						}
						((C_Expr)(X_exp.Obj.write)).F_Calculated = true;
						((C_Expr)(X_exp.Obj.write)).F_Operation = 11;
						AL4.AL4_object.Object_assign_hard(ref ((C_Expr)(X_exp.Obj.write)).F_Var_arg, X_vv.Obj);
					}
				}
			}
		} catch (System.OutOfMemoryException X_ex) {
			AL4_system.Any_exception(X_ex);
			if (AL4_system.Recursion_counter > 1) throw;
			}
		finally {
			// Clears both string lists and releases the hard references whether or not the passes
			// finished.
			a__constants_list.Clear();
			X_Cl.Ref_dec_hard();
			X_txt.Ref_dec_hard();
			a__txt.Clear();
			X_exp.Ref_dec_hard();
			X_vv.Ref_dec_hard();
			}}
		
		/// <summary>
		/// True when the function currently being compiled, F_Current_fun, has F_Is_test set.
		/// </summary>
		public virtual bool M_Generating_test() {
		bool X_Generating_test = false;
		X_Generating_test = ((C_Fun)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_fun.Obj)).F_Is_test;
		return X_Generating_test;}
		
		/// <summary>
		/// Clears error-side state: repeat guard, prefix and count. Warning repeat state,
		/// F_Warnings_count and F_stop_html_log keep their values.
		/// </summary>
		public virtual void M_Reset_err() {
		AL4.AL4_object.Object_assign_weak(ref ((C_Compiler)(THIS.hard_link.Obj.write)).F_prev_class_, C_Type.NoneObj_C_Type.hard_link.Obj);
		((C_Compiler)(THIS.hard_link.Obj.write)).F_prev_line = -1;
		((C_Compiler)(THIS.hard_link.Obj.write)).F_Error_prefix = "";
		((C_Compiler)(THIS.hard_link.Obj.write)).F_Errors_count = 0;}
		
		/// <summary>
		/// Sets the console color, then stores the matching value in F_color_log for the HTML log.
		/// Indexes 0, 7 and 8 share one value, as do 1, 9 and 11; an index not listed leaves
		/// F_color_log as the previous call set it.
		/// </summary>
		public virtual void M_Console_color(byte X_C) {
			C_Console.M_Console_color(X_C);
			switch(X_C) {
			case 0:
				((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = (-12566464);
				break;
			case 15:
				((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = (-1);
				break;
			case 1:
				((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = (-65536);
				break;
			case 9:
				((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = (-65536);
				break;
			case 11:
				((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = (-65536);
				break;
			case 2:
				((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = (-16744448);
				break;
			case 10:
				((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = (-16711936);
				break;
			case 3:
				((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = (-8355840);
				break;
			case 4:
				((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = (-16777088);
				break;
			case 5:
				((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = (-8388480);
				break;
			case 13:
				((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = (-65281);
				break;
			case 6:
				((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = (-16744320);
				break;
			case 14:
				((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = (-16711681);
				break;
			case 7:
				((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = (-12566464);
				break;
			case 8:
				((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = (-12566464);
				break;
			case 12:
				((C_Compiler)(THIS.hard_link.Obj.write)).F_color_log = (-16776961);
				break;
			}
			}
		
		/// <summary>
		/// Background goes first because M_Console_color overwrites F_color_log: X_B's value is
		/// copied to F_back_color_log before X_F's value replaces it. Then both colors are sent to
		/// the console together.
		/// </summary>
		public virtual void M_Console_colors(byte X_F, byte X_B) {
			THIS.Do.M_Console_color(X_B);
			((C_Compiler)(THIS.hard_link.Obj.write)).F_back_color_log = ((C_Compiler)(THIS.hard_link.Obj)).F_color_log;
			THIS.Do.M_Console_color(X_F);
			C_Console.M_Console_colors(X_F, X_B);
			}
		
		/// <summary>
		/// Writes to the console always and to the HTML log unless F_stop_html_log is set; flag "E"
		/// or "W" adds [E] or [W] in the log only, and any other flag adds nothing.
		/// </summary>
		public virtual void M_Write_m( string X_Text,  string X_Flag) {
		string X_p = "";
		string X_out = "";
			AL4_system.Write(X_Text);
			if (((C_Compiler)(THIS.hard_link.Obj)).F_stop_html_log)
			{
				return;
			}
			// The log path is computed once and cached in F_path_log, falling back to the start
			// directory when the destination does not exist.
			if ("".Equals(((C_Compiler)(THIS.hard_link.Obj)).F_path_log))
			{
				X_p = ((C_Compiler)(THIS.hard_link.Obj)).F_Destination;
				if (!(C_File_path.M_Directory_exists(X_p)))
				{
					X_p = C_System_functions.M_Start_dir();
				}
				X_p = C_String_functions.M_Trailing_slash(X_p);
				// Outside test mode, a path ending in TEST$ (compared upper-cased) is cut back to
				// its parent, so ".../out/TEST$/" gives ".../out/Compiler_messages.html".
				if (!((C_System_functions.M_TEST())) && C_String_functions.M_Ending(C_String_functions.M_Upper(X_p), C_String_functions.M_Trailing_slash("TEST$")))
				{
					X_p = C_String_functions.M_Remove_trailing(X_p, C_String_functions.M_Trailing_slash("TEST$"));
					X_p = C_String_functions.M_Trailing_slash(X_p);
				}
				((C_Compiler)(THIS.hard_link.Obj.write)).F_path_log = X_p + "Compiler_messages.html";
			}
			C_Log_html.M_Log_path(((C_Compiler)(THIS.hard_link.Obj)).F_path_log);
			X_out = X_Text;
			if ("E".Equals(X_Flag))
			{
				X_out = ("[E]" + X_Text);
			}
			else{
				if ("W".Equals(X_Flag))
				{
					X_out = ("[W]" + X_Text);
				}
			}
			C_Log_html.M_Log_colored2(((C_Compiler)(THIS.hard_link.Obj)).F_color_log, ((C_Compiler)(THIS.hard_link.Obj)).F_back_color_log, X_out);
			}
		
		/// <summary>
		/// Reports one error at the current class's parser position, counts it and may halt
		/// compilation.
		/// </summary>
		public virtual void M_Error( string X_Text) {
		bool X_same_class = false;
		string X_class = "";
		Ref_obj X_p = C_Parser.NoneObj_C_Parser.hard_link;
		string X_s = "";
		int X_i = (int)0;
		int X_lines = (int)0;
		int X_line = (int)0;
		try {
			// Repeat guard: a further error on the same parser line of the same class is dropped
			// without being counted. The && chain stops at Is_none, so the parser line is read
			// only when a current class exists.
			X_same_class = (object)(((C_Compiler)(THIS.hard_link.Obj)).F_prev_class_.Obj) == (object)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj) && !(AL4_system.Is_none(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class)) && ((C_Compiler)(THIS.hard_link.Obj)).F_prev_line == ((C_Parser)(((C_Type)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj)).F_Parse.Obj)).F_Line;
			if (X_same_class)
			{
				return;
			}
			AL4.AL4_object.Object_assign_weak(ref ((C_Compiler)(THIS.hard_link.Obj.write)).F_prev_class_, ((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj);
			((C_Compiler)(THIS.hard_link.Obj.write)).F_prev_line = ((C_Parser)(((C_Type)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj)).F_Parse.Obj)).F_Line;
			X_class = ((C_Compiler)(THIS.hard_link.Obj)).F_Additional_text;
			if (!(AL4_system.Is_none(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class)))
			{
				AL4.AL4_object.Object_assign_hard(ref X_p, ((C_Type)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj)).F_Parse.Obj);
				X_class = X_class + " " + ((C_Type)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj)).Do.M_Whole_name() + " ";
				X_s = AL4_system.Substring(((C_Parser)(X_p.Obj)).F_Source.get_str(((C_Parser)(X_p.Obj)).F_Line), 0, ((C_Parser)(X_p.Obj)).F_Pos - 1);
				int X_chars_count = X_s.Length;
				for (X_i = 0; X_i < X_chars_count;  X_i += 1)
				{ AL4_system.global_activity_counter--; if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
					if ("\n".Equals(AL4_system.Single_symbol(X_s, X_i)))
					{
						X_lines++;
					}
				}
				X_line = ((C_Parser)(X_p.Obj)).Do.M_Line_number(((C_Parser)(X_p.Obj)).F_Line) + ((C_Compiler)(THIS.hard_link.Obj)).F_Add_to_line + X_lines;
				X_class = X_class + AL4_system.Str(X_line);
			}
			THIS.Do.M_Console_color(14);
			THIS.Do.M_Write_m(AL4_system.Localize_str[14 + C_Compiler.First_localize_item], "E");
			THIS.Do.M_Console_color(12);
			// The error prefix is left out when F_Error_Called_from_line equals X_line - 1; with
			// no current class X_line stays 0, so it is compared with -1.
			if (((C_Compiler)(THIS.hard_link.Obj)).F_Error_Called_from_line != X_line - 1)
			{
				THIS.Do.M_Write_m(((C_Compiler)(THIS.hard_link.Obj)).F_Error_prefix, "");
			}
			THIS.Do.M_Console_color(14);
			THIS.Do.M_Write_m(X_class + ": " + X_Text + '\r' + '\n' + '\r' + '\n', "");
			THIS.Do.M_Console_color(7);
			// Past 1000 errors the HTML log stops while console output goes on; the check uses the
			// count before this error is added.
			if (((C_Compiler)(THIS.hard_link.Obj)).F_Errors_count > 1000)
			{
				((C_Compiler)(THIS.hard_link.Obj.write)).F_stop_html_log = true;
			}
			((C_Compiler)(THIS.hard_link.Obj.write)).F_Errors_count = ((C_Compiler)(THIS.hard_link.Obj)).F_Errors_count + 1;
			// Stops only when the count exceeds F_Max_err and is at least 5, without F_Do_not_stop
			// or the $INC / $INCREMENTAL defines; with F_Max_err 2, errors three and four continue
			// and the fifth stops.
			if (((C_Compiler)(THIS.hard_link.Obj)).F_Errors_count > ((C_Compiler)(THIS.hard_link.Obj)).F_Max_err && ((C_Compiler)(THIS.hard_link.Obj)).F_Errors_count >= 5 && !(((C_Compiler)(THIS.hard_link.Obj)).F_Do_not_stop) && !(((C_Compiler)(THIS.hard_link.Obj)).F_Defined_name.Contains("$INC")) && !(((C_Compiler)(THIS.hard_link.Obj)).F_Defined_name.Contains("$INCREMENTAL")))
			{
				AL4_system.STOP("Too many errors, compiler will stop");
			}
		} catch (System.OutOfMemoryException X_ex) {
			AL4_system.Any_exception(X_ex);
			if (AL4_system.Recursion_counter > 1) throw;
			}
		finally {
			X_p.Ref_dec_hard();
			}}
		
		public virtual void M_Warning( string X_Text) {
		bool X_same_class = false;
		string X_class = "";
		Ref_obj X_p = C_Parser.NoneObj_C_Parser.hard_link;
		string X_s = "";
		int X_i = (int)0;
		int X_lines = (int)0;
		try {
			// Once any error has been counted, warnings are dropped entirely and not counted.
			if (((C_Compiler)(THIS.hard_link.Obj)).F_Errors_count > 0)
			{
				return;
			}
			// Same repeat guard as M_Error but with separate fields, so an error and a warning on
			// one line both appear.
			X_same_class = (object)(((C_Compiler)(THIS.hard_link.Obj)).F_prev_class_w_.Obj) == (object)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj) && !(AL4_system.Is_none(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class));
			X_same_class = X_same_class && ((C_Compiler)(THIS.hard_link.Obj)).F_prev_line_w == ((C_Parser)(((C_Type)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj)).F_Parse.Obj)).F_Line;
			if (X_same_class)
			{
				return;
			}
			AL4.AL4_object.Object_assign_weak(ref ((C_Compiler)(THIS.hard_link.Obj.write)).F_prev_class_w_, ((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj);
			((C_Compiler)(THIS.hard_link.Obj.write)).F_prev_line_w = ((C_Parser)(((C_Type)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj)).F_Parse.Obj)).F_Line;
			X_class = ((C_Compiler)(THIS.hard_link.Obj)).F_Additional_text;
			if (!(AL4_system.Is_none(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class)))
			{
				AL4.AL4_object.Object_assign_hard(ref X_p, ((C_Type)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj)).F_Parse.Obj);
				X_class = X_class + " " + ((C_Type)(((C_Compiler)(THIS.hard_link.Obj)).F_Current_class.Obj)).Do.M_Whole_name() + " ";
				X_s = AL4_system.Substring(((C_Parser)(X_p.Obj)).F_Source.get_str(((C_Parser)(X_p.Obj)).F_Line), 0, ((C_Parser)(X_p.Obj)).F_Pos - 1);
				int X_chars_count = X_s.Length;
				for (X_i = 0; X_i < X_chars_count;  X_i += 1)
				{ AL4_system.global_activity_counter--; if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
					if ("\n".Equals(AL4_system.Single_symbol(X_s, X_i)))
					{
						X_lines++;
					}
				}
				// The line number is built as in M_Error: M_Line_number, plus newlines before
				// F_Pos, plus F_Add_to_line.
				X_class = X_class + AL4_system.Str(((C_Parser)(X_p.Obj)).Do.M_Line_number(((C_Parser)(X_p.Obj)).F_Line) + X_lines + ((C_Compiler)(THIS.hard_link.Obj)).F_Add_to_line);
			}
			THIS.Do.M_Console_color(15);
			THIS.Do.M_Write_m(AL4_system.Localize_str[15 + C_Compiler.First_localize_item] + ((C_Compiler)(THIS.hard_link.Obj)).F_Error_prefix + X_class + ": ", "W");
			// With F_Todo_warn the warning text uses colors 11 on 6; afterwards colors return to 7
			// on F_Back_color.
			if (((C_Compiler)(THIS.hard_link.Obj)).F_Todo_warn)
			{
				THIS.Do.M_Console_colors(11, 6);
			}
			THIS.Do.M_Write_m(X_Text + '\r' + '\n' + '\r' + '\n', "");
			THIS.Do.M_Console_colors(7, ((C_Compiler)(THIS.hard_link.Obj)).F_Back_color);
			((C_Compiler)(THIS.hard_link.Obj.write)).F_Warnings_count = ((C_Compiler)(THIS.hard_link.Obj)).F_Warnings_count + 1;
			// The overflow is reported through M_Error, which counts an error, so later warnings
			// stop at the check above; M_Error's repeat guard may drop that message if an error
			// was already reported on this line.
			if (((C_Compiler)(THIS.hard_link.Obj)).F_Warnings_count > ((C_Compiler)(THIS.hard_link.Obj)).F_Max_warn && !(((C_Compiler)(THIS.hard_link.Obj)).F_Do_not_stop))
			{
				THIS.Do.M_Error(AL4_system.Localize_str[16 + C_Compiler.First_localize_item] + ": " + AL4_system.Str(((C_Compiler)(THIS.hard_link.Obj)).F_Warnings_count) + AL4_system.Localize_str[17 + C_Compiler.First_localize_item] + ": " + AL4_system.Str(((C_Compiler)(THIS.hard_link.Obj)).F_Max_warn));
				if (!(((C_Compiler)(THIS.hard_link.Obj)).F_Defined_name.Contains("$INC")) && !(((C_Compiler)(THIS.hard_link.Obj)).F_Defined_name.Contains("$INCREMENTAL")))
				{
					AL4_system.STOP("Too many warnings, compiler will stop");
				}
			}
		} catch (System.OutOfMemoryException X_ex) {
			AL4_system.Any_exception(X_ex);
			if (AL4_system.Recursion_counter > 1) throw;
			}
		finally {
			X_p.Ref_dec_hard();
			}}
		};
}
