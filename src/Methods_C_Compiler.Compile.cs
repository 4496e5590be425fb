/*
 * M_Compile drives one whole compilation for the C_Compiler object THIS. It locates the language
 * configuration, loads localized messages, parses the command line and collects every class. It
 * then repeats base handling and precompilation until a pass no longer grows F_All_classes, and
 * runs a fixed series of whole-program stages, each finishing for every class before the next
 * starts. Next it checks Main, numbers constant expressions and, when tests apply, swaps paths,
 * destination and log to generate a test project, restoring them in finally blocks. Last it drops
 * classes used only for tests, optimizes, writes the normal project and warns about removed
 * classes, releasing every hard reference in the outer finally.
 */
using System;
using AL4;

namespace AL4_project { 

public partial class Methods_C_Compiler : Methods_AL4_object {

/// <summary>
/// It returns early on command-line errors, on any error count after the checking stages, when a
/// project cannot be created, and in a few test-only cases; every exit, including these returns,
/// passes through the outer finally, which releases the references held by the locals below.
/// </summary>
public virtual void M_Compile() {
	///<summary> Called from Main -- only now Main becomes the called
	///		function </summary>
	DynAStr filenames = new DynAStr();
	///<summary> Name of every S </summary>
	string directory = "";
	///<summary> "..\" or ".\" as directory of the compiler </summary>
	string str = "";
	///<summary> Temporary string at parsing command line </summary>
	Ref_obj type1 = C_Type.NoneObj_C_Type.hard_link;
	// tp3 ends up holding the first collected class whose F_Names contains "{System_functions}",
	// or the None class if there is none; it is later added as an import to every class that lacks
	// one.
	Ref_obj tp3 = C_Type.NoneObj_C_Type.hard_link;
	///<summary> Help in building tables at class after the main_class </summary>
	bool multi_pass = false;
	///<summary> The toplevel cycle ends when no failures </summary>
	int pass = 0;
	///<summary> counter of passes </summary>
	int failures = 0;
	///<summary> Failed compilations in the current pass pass </summary>
	Ref_obj precompile_tc = C_Table.NoneObj_C_Table.hard_link;
	///<summary> Table of constants to be passed to Precompile </summary>
	DynAStr dyn2 = new DynAStr();
	///<summary> Help dynamic array to load a hardlinked list </summary>
	int k3 = 0;
	///<summary> cycle variable </summary>
	Ref_obj fun1 = C_Type.NoneObj_C_Type.hard_link;
	// fun2 is reused by several method loops: the weak-array check, the Main search and the
	// side-effect check.
	Ref_obj fun2 = C_Fun.NoneObj_C_Fun.hard_link;
	///<summary> Found main function </summary>
	Ref_obj main_fun = C_Fun.NoneObj_C_Fun.hard_link;
	///<summary> Found main function </summary>
	string warning = "";
	///<summary> If nothing are Main's parameters </summary>
	Ref_obj ot = C_Expr.NoneObj_C_Expr.hard_link;
	///<summary> Constant expressions now should be marked </summary>
	Ref_obj imp1 = C_Type.NoneObj_C_Type.hard_link;
	///<summary> Import of System_functions </summary>
	Ref_obj imp2 = C_Type.NoneObj_C_Type.hard_link;
	///<summary> Import of System_functions </summary>
	bool can_test = false;
	// project1 is filled once and then used twice, first for the test project and then for the
	// normal project, so both builds share one generator.
	Ref_obj project1 = C_Generator.NoneObj_C_Generator.hard_link;
	///<summary> Make project file for build </summary>
	DynAStr dyn_paths_save = new DynAStr();
	// dyn_paths_save and dyn_files_save keep copies of F_Source_paths and F_Copy_files while the
	// test sources temporarily replace them; the copies are written back after the test stage.
	DynAStr dyn_files_save = new DynAStr();
	///<summary> Temporarily saved source files for AL/4 </summary>
	int k5 = 0;
	///<summary> cycle variable </summary>
	string test_file = "";
	///<summary> Filename for test output </summary>
	bool load_from_c_from_ccc = false;
	// must_remove collects the last entry of F_Names for each class whose modifier 8 is set; the
	// final warning compares classes by that last name alone.
	DynAStr must_remove = new DynAStr();
	///<summary> Type_name of classes_to_be_removed </summary>
	string removed = "";
	///<summary> List of Whole_name of a removed class </summary>
	THIS.hard_link.Count += Ref_obj.HARD_REF;
	// The outer try exists only for its finally, which releases the locals; the inner try catches
	// OutOfMemoryException alone, so every other exception propagates after cleanup.
	try {
	// The first timestamp is taken here; a second one is stored just before normal compiling
	// begins, so the two bracket the test stage.
	try {
	////  COMPILING  ///////////////////////////////////////////////////////
	AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Time_start0, C_Date_time.M_Now ().Obj);
	((C_Compiler)THIS.hard_link.Obj.write).F_stop_html_log = false;
	// The recursion limit is set before any other work, so every later stage runs under it.
	C_System_functions.M_Set_maximum_recursion(4096);
	// filenames is emptied here and then reused to hold the lines of the language file.
	filenames.Delete_range(0, Int32.MaxValue);
	// The file name is appended directly to this string, so the start directory must end with a
	// separator; when the file is missing there, the parent directory is tried instead.
	directory = C_System_functions.M_Start_dir ();
	if (!(C_File_path.M_Exists(directory + "Compiler_language.cfg"))) {
		// After this line the parent directory is only probed, not verified: if the file is
		// missing there too, M_Set_directory_lang still receives the parent path.
		directory += C_String_functions.M_Trailing_slash ("..");
	}
	
	////  LOAD LANGUAGE
	if (C_File_path.M_Exists(directory + "Compiler_language.cfg")) {
		// The path is reported only when the file exists; the directory is passed to
		// C_Localize_str either way.
		AL4_system.Write(AL4_system.Localize_str[C_Compiler.First_localize_item]+ ": " + directory + "Compiler_language.cfg" + '\r' + '\n');
	}
	C_Localize_str.M_Set_directory_lang(directory);
	/// OUTPUT CPRYRIGHT
	THIS.Do.M_Console_colors(10,((C_Compiler)THIS.hard_link.Obj).F_Back_color);
	// The target language name in the banner is taken from the generator for this compiler
	// instance.
	AL4_system.Write("AL/4 to " + C_Generator.M_TARGET_LANG(THIS.hard_link) + " compiler (C) 2016-2021 Vladimir Welrovel" + '\r' + '\n');
	THIS.Do.M_Console_colors(7,0);
	/// PARSE COMMAD LINE
	THIS.Do.M_Parse_command_line ();
	// The background color can only be known after parsing, because it depends on which names the
	// command line defined.
	if (((C_Compiler)THIS.hard_link.Obj).F_Defined_name.Contains("$COMPILER")) { // Force red (debug)
		((C_Compiler)THIS.hard_link.Obj.write).F_Back_color = 4;
	}
	// The parsed background color is applied here for all further output.
	THIS.Do.M_Console_colors(7,((C_Compiler)THIS.hard_link.Obj).F_Back_color);
	// Any error found while parsing the command line ends the run: the raw command line and the
	// usage text are printed, and the return still passes through the outer finally.
	if (((C_Compiler)THIS.hard_link.Obj).F_Errors_count > 0) {
		AL4_system.Write("" + '\r' + '\n');
		AL4_system.Write(C_Compiler.M_get_command_line () + '\r' + '\n');
		AL4_system.Write("Usage: AL4Compiler [/option]... filename" + '\r' + '\n' + "/err n        | /errors n" + '\r' + '\n' + "/warn n       | /warnings n" + '\r' + '\n' + "/warn80       | /warning80" + '\r' + '\n' + "/src_test path| /source_test path" + '\r' + '\n' + "/src path     | /source path" + '\r' + '\n' + "/dst path     | /destination path" + '\r' + '\n' + "/prj name     | /project name" + '\r' + '\n' + "/ext ext      | /extension ext" + '\r' + '\n' + "/ext2 ext" + '\r' + '\n' + "/ext3 ext" + '\r' + '\n' + "/v            | /verbose" + '\r' + '\n' + "/vv           | /verbose2" + '\r' + '\n' + "/f            | /final" + '\r' + '\n' + "/d            | /debug" + '\r' + '\n' + "/op +/-/flags | /optimizations +/-/flags" + '\r' + '\n' + "/noc          | /noconsole" + '\r' + '\n' + "/t +/-        | /testreport +/-" + '\r' + '\n' + "/t+SHOW       | /testreport+SHOW" + '\r' + '\n' + "/r            | /run" + '\r' + '\n' + "/param[param] | /parameters [param]" + '\r' + '\n' + "/@            | /at config" + '\r' + '\n' + "/ok           | /okwarnings" + '\r' + '\n' + "/okok         | /okerrors" + '\r' + '\n' + "/!autoinline" + '\r' + '\n' + "/!unroll" + '\r' + '\n' + "/!loc" + '\t' + '\t' + "   | /!localize or /do_not_localize" + '\r' + '\n' + "/!uloc" + '\t' + '\t' + "   | /!write_unlocalized" + '\r' + '\n' + "/!platform    | /!platform_dependent" + '\r' + '\n');
		return;
	}
	
	
	//  SAVE LOCALIZE FILE ///
	if (!((C_Compiler)THIS.hard_link.Obj).F_Do_not_localize) {
		// From here directory holds the full path of the configuration file, not a directory; it
		// is not read again until it is reassigned to save the destination in the test stage.
		directory = directory + "Compiler_language.cfg";
		// Each line of the configuration file becomes one entry of filenames.
		C_Text_file.M_Text_load(directory,filenames);
		int k42, k43;
		for (k42 = filenames.Count, k43=0; k43<k42; k43++) {
			str = filenames.get_str(k43);
			// Each loop step decrements a global counter and calls check_long_operation only once
			// the counter drops below zero, so the long-operation check is throttled; this pattern
			// repeats in every loop below.
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			// Blank lines and lines starting with "#" are skipped; every other line is logged and
			// passed to M_Localize three times, once with each of the category letters "E", "W"
			// and "M".
			if (!("".Equals(C_String_functions.M_Trim(str))) && !C_String_functions.M_Starting(str, "#")) {
				AL4_system.Write(AL4_system.Localize_str[1 + C_Compiler.First_localize_item] + " " + str + '\r' + '\n');
				C_Localize_str.M_Localize(str,"E",THIS.Do.M_Allow_save_unlocalized ());
				C_Localize_str.M_Localize(str,"W",THIS.Do.M_Allow_save_unlocalized ());
				C_Localize_str.M_Localize(str,"M",THIS.Do.M_Allow_save_unlocalized ());
			}
		}
	}
	/// CHECK IF COMPILER CORRECTLY CONFIGURED
	if (((C_Compiler)THIS.hard_link.Obj).F_Verbose) {
		// The start directory is reported again here only in verbose mode.
		AL4_system.Write(AL4_system.Localize_str[2 + C_Compiler.First_localize_item] + ": " + C_System_functions.M_Start_dir () + '\r' + '\n');
	}
	///  CHECK IF TESTING WAS REQUEST
	if (((C_Compiler)THIS.hard_link.Obj).F_Defined_name.Contains("$CCC") == false || ("no".Equals(C_String_functions.M_Lower(((C_Compiler)THIS.hard_link.Obj).F_Defined_value.get_str(((C_Compiler)THIS.hard_link.Obj).F_Defined_name.IndexOf("$CCC"))))) == false) {
		if ((((C_Compiler)THIS.hard_link.Obj).F_Defined_name.Contains("$ALLTESTS")) == true) {
			if ((((C_Compiler)THIS.hard_link.Obj).F_Defined_name.Contains("$CCC")) == true) {
				THIS.Do.M_Warning(AL4_system.Localize_str[3 + C_Compiler.First_localize_item]);
				((C_Compiler)THIS.hard_link.Obj.write).F_Defined_value.set_str(((C_Compiler)THIS.hard_link.Obj).F_Defined_name.IndexOf("$CCC"), "no");
				/// Combine standart tests with possibility to load ccc
			} else { // Add if not exists
				((C_Compiler)THIS.hard_link.Obj.write).F_Defined_name.Add("$CCC");// Add
				((C_Compiler)THIS.hard_link.Obj.write).F_Defined_value.Add("no");
			}
		}
	}
	///   DELETE OLD COMPILER MESSAGES  ///
	C_File_path.M_Delete_file (C_String_functions.M_Trailing_slash (((C_Compiler)THIS.hard_link.Obj).F_Destination) + "Compiler_messages.html");
	/// COLLECT ALL CLASSES  ///
	THIS.Do.M_Collect_all_classes ();
	// Stops at the first class loaded from ccc and sets F_Any_class_from_ccc; the flag is only
	// ever set here, never cleared.
	int x3, k4;
	for (x3 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k4=0; k4<x3; k4++) {
		AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k4).Obj);
		if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
		if (((C_Type)type1.Obj).Do.M_Loaded_from_ccc ()) {
			((C_Compiler)THIS.hard_link.Obj.write).F_Any_class_from_ccc = true;
			break;
		}
	}
	// Finds the first class whose names contain "{System_functions}"; if none matches, tp3 stays
	// the None class.
	int x4, k;
	for (x4 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k=0; k<x4; k++) {
		AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k).Obj);
		if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
		if (((C_Type)type1.Obj).F_Names.Contains("{System_functions}")) {
			AL4_object.Object_assign_hard(ref tp3, type1.Obj);
			break;
		}
	}
	/// PERFORM COMPILATION  ///
	if (((C_Compiler)THIS.hard_link.Obj).F_Errors_count == 0){
		// multi_pass makes M_Additional_classes run at most once, on the first pass that reaches
		// precompilation.
		multi_pass = true;
		// After the increment z is 200001, so pass runs from 1 through 200000 at most before the
		// loop gives up.
		int y = 1, z = 200000;
		z++;
		for (pass=y; pass < z; pass++) {
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
		/// HANDLE SYNTAX  _AND_ INHERITANCE  ///
			failures = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count;
			// Despite its name, failures holds the class count at the start of the pass. The loop
			// bound x6 is read once, so classes appended during this pass are not handled until
			// the next one.
			int x6, k6;
			// Only classes whose F_Compiled is false get M_Handle_base, so classes finished in
			// earlier passes are skipped.
			for (x6 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k6=0; k6<x6; k6++) {
				AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k6).Obj);
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				if (!(((C_Type)type1.Obj).F_Compiled)) {
					((C_Type)type1.Obj).Do.M_Handle_base ();
				}
			}
			// Precompilation runs only when base handling left the class list at least as long as
			// it was; if the list grew, the next pass first handles the new classes. If the list
			// shrank, precompilation still runs, but the loop does not end.
			if (failures >= ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count){ /// PRECOMPILE REASONING IN PASSES AFTER HANDLING BASE
				int x8, k8;
				for (x8 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k8=0; k8<x8; k8++) {
					AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k8).Obj);
					if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
					if (((C_Type)type1.Obj).F_Compiled == false) {
						((C_Type)type1.Obj).Do.M_Precompile ();
					}
				}
				/// ADD NON_COMPILED CLASSES
				if (multi_pass) {
					// M_Additional_classes may append classes, so the break test below compares
					// the count again after it returns.
					C_Generator.M_Additional_classes (THIS.hard_link);
					multi_pass = false;
				}
				// Example: starting a pass with 12 classes, if base handling, precompilation and
				// additional classes leave 12, the loop ends; if they leave 14, another pass
				// follows for the 2 new classes.
				if (failures == ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count){
					break; /// Completed or cannot compile
				}
			}
		}
	}
	/// FULLY REASON SYNTAX AND TYPES IN ALL CLASSES
	if (((C_Compiler)THIS.hard_link.Obj).F_Defined_name.Contains("$CCC") == false || ("no".Equals(C_String_functions.M_Lower(((C_Compiler)THIS.hard_link.Obj).F_Defined_value.get_str(((C_Compiler)THIS.hard_link.Obj).F_Defined_name.IndexOf("$CCC"))))) == false) {
		// This runs under the same $CCC condition as the earlier $ALLTESTS check and does not look
		// at the error count. Structure field types are restored first, and only then are classes
		// with F_Need_serialization given their second loading stage.
		C_CCC_load.M_Restore_structure_fields_types(THIS.hard_link);
		int x16, k16;
		for (x16 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k16=0; k16<x16; k16++) {
			AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k16).Obj);
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			if (((C_Type)type1.Obj).F_Need_serialization) {
				((C_Type)type1.Obj).Do.M_Load_ccc_second_stage ();
			}
		}
	}
	// Each stage below visits every class before the next stage starts, so a later stage can rely
	// on the earlier one having finished for all classes, not only for the current one.
	if (((C_Compiler)THIS.hard_link.Obj).F_Errors_count == 0) {
		int x17, k17;
		for (x17 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k17=0; k17<x17; k17++) {
			AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k17).Obj);
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			((C_Type)type1.Obj).Do.M_Correspond ();
		}
		// M_Ensure_table_compiled is called for every entry of every class's F_Table, whatever the
		// class's F_Compiled flag.
		int x18, k18;
		for (x18 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k18=0; k18<x18; k18++) {
			AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k18).Obj);
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			int x19, k19;
			for (x19 = ((C_Type)type1.Obj).F_Table.Count, k19=0; k19<x19; k19++) {
				AL4_object.Object_assign_hard(ref precompile_tc, ((C_Type)type1.Obj).F_Table.get_obj(k19).Obj);
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				((C_Type)type1.Obj).Do.M_Ensure_table_compiled (precompile_tc);
			}
		}
		/// MAKE FINAL NAMES OF ALL ITEMS IN CLASSES OF THE COMPILED PROGRAM  ///
		dyn2.Delete_range(0, Int32.MaxValue);
		// dyn2 is cleared only once, before this loop, so every class's M_Make_final_names call
		// receives the same list, holding whatever the earlier classes left in it.
		int x20, k20;
		for (x20 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k20=0; k20<x20; k20++) {
			AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k20).Obj);
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			// F_Current_class is set to the class being processed before its call, here and in
			// most of the later stages.
			AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, type1.Obj);
			((C_Type)type1.Obj).Do.M_Make_final_names(dyn2);
		}
		//// CONSTANT EXPRESSIONS (Before Precompile, so consts in data are available)
		int x21, k21;
		for (x21 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k21=0; k21<x21; k21++) {
			AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k21).Obj);
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			// Classes loaded from ccc are skipped, so M_Calculate_const runs only on classes
			// compiled from source.
			if (((C_Type)type1.Obj).Do.M_Loaded_from_ccc () == false) {
				AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, type1.Obj);
				((C_Type)type1.Obj).Do.M_Calculate_const();
			}
		}
		int x22, k22;
		for (x22 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k22=0; k22<x22; k22++) {
			AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k22).Obj);
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, type1.Obj);
			((C_Type)type1.Obj).Do.M_Check_surnamed_enums();
		}
		/// COMPILE CODE
		int x23, k23;
		for (x23 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k23=0; k23<x23; k23++) {
			AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k23).Obj);
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, type1.Obj);
			// Code is compiled only for classes not yet marked compiled, once final names,
			// constants and enum checks are done for every class.
			if (((C_Type)type1.Obj).F_Compiled == false) {
				((C_Type)type1.Obj).Do.M_Compile_code();
			}
		}
	}
	
	/// CHECK RECURSION ONLY IN NOT_NATIVE_LEVEL  ///
	if (((C_Compiler)THIS.hard_link.Obj).F_Errors_count == 0) {
		// k3 is the total number of structures across all classes, passed with each structure to
		// M_Check_structure_recursive. Example: classes with 2, 0 and 5 structures give k3 = 7.
		k3 = 0;
		int x24, k24;
		for (x24 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k24=0; k24<x24; k24++) {
			AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k24).Obj);
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			k3 += ((C_Type)type1.Obj).F_Structures_.Count;
		}
		int x25, k25;
		for (x25 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k25=0; k25<x25; k25++) {
			AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k25).Obj);
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, type1.Obj);
			int x26, k26;
			for (x26 = ((C_Type)type1.Obj).F_Structures_.Count, k26=0; k26<x26; k26++) {
				AL4_object.Object_assign_hard(ref fun1, ((C_Type)type1.Obj).F_Structures_.get_obj(k26).Obj);
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				((C_Type)type1.Obj).Do.M_Check_structure_recursive (fun1,k3);
			}
		}
	
		/// FIND LOOPS - CHECK OBVIOUS RECURSIVE INVOCATIONS, ETC.
		int x27, k27;
		// Recursive invocations are checked per class, after the structure recursion check has run
		// for every structure.
		for (x27 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k27=0; k27<x27; k27++) {
			AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k27).Obj);
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, type1.Obj);
			((C_Type)type1.Obj).Do.M_Check_recursive ();
		}
		/// COLLECT REFERENCES
		int x28, k28;
		// References are collected for all classes before any class applies them in M_Check_ref.
		for (x28 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k28=0; k28<x28; k28++) {
			AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k28).Obj);
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			((C_Type)type1.Obj).Do.M_Collect_ref ();
		}
		/// APPLY .REFERENCE TO STRUCTURE AND CLASS FIELDS
		int x29, k29;
		for (x29 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k29=0; k29<x29; k29++) {
			AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k29).Obj);
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			((C_Type)type1.Obj).Do.M_Check_ref ();
		}
		/// CHECK IF WEAK ARRAYS PASSED CORRECTLY ///
		int x30, k30;
		// Every method of every class gets M_Check_weak_arrays_passing; these checks, too, run
		// only when no errors were counted before them.
		for (x30 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k30=0; k30<x30; k30++) {
			AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k30).Obj);
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			int x31, k31;
			for (x31 = ((C_Type)type1.Obj).F_Method.Count, k31=0; k31<x31; k31++) {
				AL4_object.Object_assign_hard(ref fun2, ((C_Type)type1.Obj).F_Method.get_obj(k31).Obj);
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				((C_Fun)fun2.Obj).Do.M_Check_weak_arrays_passing ();
			}
		}
	}
	// Any error from the stages above stops compilation before Main is searched for or anything is
	// generated.
	if (((C_Compiler)THIS.hard_link.Obj).F_Errors_count > 0) { /// Halt compiling
		return;
	}
	// The first collected class is taken as the class that must hold Main, and it stays
	// F_Current_class during the search.
	AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(0).Obj);
	int x32, k32;
	for (x32 = ((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Method.Count, k32=0; k32<x32; k32++) {
		AL4_object.Object_assign_hard(ref fun2, ((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Method.get_obj(k32).Obj);
		if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
		// The first method whose names include "Main" is used; its start line is copied into the
		// class parser's F_Line before the modifier check below.
		if (((C_Fun)fun2.Obj).F_Names.Contains("Main")) {
			AL4_object.Object_assign_hard(ref main_fun, fun2.Obj);
			((C_Parser)((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)fun2.Obj).F_Line_start;
			break;
		}
	}
	// With no Main, the error names the first class, its path and the number of classes. These
	// errors do not return at once; the later stages still run, and only generation is skipped by
	// the error-count test.
	if (AL4_system.Is_none(main_fun)) {
		warning = AL4_system.Localize_str[4 + C_Compiler.First_localize_item];
		warning += ((C_Type)((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(0).Obj).Do.M_Whole_name ();
		warning += " (path "+ ((C_Type)((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(0).Obj).F_Path + ")";
		warning += ", classes count=" + AL4_system.Str(((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count);
		THIS.Do.M_Error (warning);
	}
	else if (((C_Fun)main_fun.Obj).F_Modifiers.get_bool(3) == false) {
		// Main exists, but its modifier 3 is false.
		THIS.Do.M_Error (AL4_system.Localize_str[5 + C_Compiler.First_localize_item]);
	}
	
	
	/// ASSIGN NUMBERS TO CONSTANT EXPRESSIONS  ///
	((C_Compiler)THIS.hard_link.Obj.write).F_total_constant_expr = 1;
	// Constant expressions are numbered from 1 across all classes in class order, skipping those
	// with F_Operation 11. Example: class A with three expressions where the second has operation
	// 11, then class B with two: they get 1, none, 2, then 3 and 4, and F_total_constant_expr ends
	// at 5, one past the last number used.
	int x33, k33;
	for (x33 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k33=0; k33<x33; k33++) {
		AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k33).Obj);
		if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
		int x34, k34;
		for (x34 = ((C_Type)type1.Obj).F_Constant_expr.Count, k34=0; k34<x34; k34++) {
			AL4_object.Object_assign_hard(ref ot, ((C_Type)type1.Obj).F_Constant_expr.get_obj(k34).Obj);
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			if (((C_Expr)ot.Obj).F_Operation != 11) {
				((C_Expr)ot.Obj.write).F_Total_const = ((C_Compiler)THIS.hard_link.Obj).F_total_constant_expr;
				((C_Compiler)THIS.hard_link.Obj.write).F_total_constant_expr = ((C_Compiler)THIS.hard_link.Obj).F_total_constant_expr + 1;
			}
		}
		// imp2 is reset for each class, so a {System_functions} import found in one class does not
		// carry over to the next.
		AL4_object.Object_assign_hard(ref imp2, C_Type.NoneObj_C_Type.hard_link.Obj);
		int x36, k36;
		for (x36 = ((C_Type)type1.Obj).F_Import_.Count, k36=0; k36<x36; k36++) {
			AL4_object.Object_assign_hard(ref imp1, ((C_Type)type1.Obj).F_Import_.get_obj(k36).Obj);
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			// Only the first name of each import is compared here, while tp3 was chosen by
			// searching all of a class's names.
			if (((C_Type)imp1.Obj).F_Names.get_str(0).Equals("{System_functions}")) {
				AL4_object.Object_assign_hard(ref imp2, imp1.Obj);
				break;
			}
		}
		// A class with no {System_functions} import gets tp3 added before M_Create_constants_calc
		// runs for that class.
		if (AL4_system.Is_none(imp2)) {
			((C_Type)type1.Obj.write).F_Import_.Add(tp3);
		}
		((C_Type)type1.Obj).Do.M_Create_constants_calc ();
	}
	// Functions are numbered here for the test build and numbered again before the normal project,
	// after classes have been removed and optimizations applied.
	THIS.Do.M_renumber_all_functions ();
	
	/// CHECK EXPRESSIONS - IS CORRECT  ///
	int x37, k37;
	for (x37 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k37=0; k37<x37; k37++) {
		AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k37).Obj);
		if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
		int x38, k38;
		for (x38 = ((C_Type)type1.Obj).F_Method.Count, k38=0; k38<x38; k38++) {
			AL4_object.Object_assign_hard(ref fun2, ((C_Type)type1.Obj).F_Method.get_obj(k38).Obj);
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			// Each method's block is checked for side effects with the method itself passed along.
			THIS.Do.M_Check_expressions_for_side_effects (fun2, ((C_Fun)fun2.Obj).F_Block);
		}
	}
	// can_test is computed once and decides both whether the test stage runs and whether the run
	// stops after it.
	can_test = C_Testing.M_Need_any_tests (THIS.hard_link);
	///   GENERATE PROJECT FILE
	AL4_object.Object_assign_hard_noincref(ref project1, C_Generator.M_Prepare_project_generator (THIS.hard_link).Obj);
	// Errors recorded since the last check, such as a missing Main, skip all project generation
	// here.
	if (((C_Compiler)THIS.hard_link.Obj).F_Errors_count == 0) {
	
		// The test stage also runs when F_TEST_value is false, even if can_test is false.
		if (((C_Compiler)THIS.hard_link.Obj).F_TEST_value == false || can_test) { /// First - togeather with C
	
			/// MAKE DEDICATED TEST CLASSES AND OUTPUT TESTS ///
			AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, C_Type.NoneObj_C_Type.hard_link.Obj);
			// b4 keeps the caller's F_TEST_value, which the finally that closes the test stage
			// writes back.
			bool b4 = ((C_Compiler)THIS.hard_link.Obj).F_TEST_value;
			try{
			((C_Compiler)THIS.hard_link.Obj.write).F_TEST_value = true;/// Check tests!!!
			// The saved copies are cleared first, so they hold exactly the current paths and
			// files.
			dyn_paths_save.Delete_range(0, Int32.MaxValue);
			dyn_files_save.Delete_range(0, Int32.MaxValue);
			int x40, k40;
			for (x40 = ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Count, k40=0; k40<x40; k40++) {
				str = ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.get_str(k40);
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				dyn_paths_save.Add(str);
			}
			int x41, k41;
			for (x41 = ((C_Compiler)THIS.hard_link.Obj).F_Copy_files.Count, k41=0; k41<x41; k41++) {
				str = ((C_Compiler)THIS.hard_link.Obj).F_Copy_files.get_str(k41);
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				dyn_files_save.Add(str);
			}
			((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Clear();
			((C_Compiler)THIS.hard_link.Obj).F_Copy_files.Clear();
			int x42, k42;
			// F_Source_test_paths and F_Copy_files_test replace the normal lists for the test
			// build.
			for (x42 = ((C_Compiler)THIS.hard_link.Obj).F_Source_test_paths.Count, k42=0; k42<x42; k42++) {
				str = ((C_Compiler)THIS.hard_link.Obj).F_Source_test_paths.get_str(k42);
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				((C_Compiler)THIS.hard_link.Obj.write).F_Source_paths.Add(str);
			}
			int x43, k43;
			for (x43 = ((C_Compiler)THIS.hard_link.Obj).F_Copy_files_test.Count, k43=0; k43<x43; k43++) {
				str = ((C_Compiler)THIS.hard_link.Obj).F_Copy_files_test.get_str(k43);
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				((C_Compiler)THIS.hard_link.Obj.write).F_Copy_files.Add(str);
			}
			// directory keeps the real destination while F_Destination points to its "TEST$"
			// subfolder; the nested finally blocks restore the log path, then the destination,
			// even on the return after a failed project creation.
			directory = ((C_Compiler)THIS.hard_link.Obj).F_Destination; 
			try{
			((C_Compiler)THIS.hard_link.Obj.write).F_Destination = C_String_functions.M_Trailing_slash (((C_Compiler)THIS.hard_link.Obj).F_Destination) + "TEST$";
			// fnfw keeps F_path_log, which is emptied for the test build and written back by the
			// innermost finally.
			string fnfw = ((C_Compiler)THIS.hard_link.Obj).F_path_log;
			try{
			((C_Compiler)THIS.hard_link.Obj.write).F_path_log = "";
			/// DELETE OLD TESTS  ///
			int x46, k46;
			// A class qualifies if it needs testing or $ALLTESTS is defined. Its old ".test" file
			// in the test folder is deleted either way. F_Want_tests is assigned, not combined
			// with earlier values, for each qualifying class whose modifier 8 is false or that has
			// tests, so the last such class sets it.
			for (x46 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k46=0; k46<x46; k46++) {
				AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k46).Obj);
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				if ((C_Testing.M_Class_needs_testing(type1) == true) || (((C_Compiler)THIS.hard_link.Obj).F_Defined_name.Contains("$ALLTESTS"))){
					if (((C_Type)type1.Obj).F_Modifiers.get_bool(8) == false || ((C_Type)type1.Obj).F_Test.Count > 0) {
						((C_Compiler)THIS.hard_link.Obj.write).F_Want_tests = C_Generator.M_Tests_available ();
					}/// REALLY CREATE TEST
					test_file = C_String_functions.M_Trailing_slash(((C_Compiler)THIS.hard_link.Obj).F_Destination) + ((C_Type)type1.Obj).F_Final_name + ".test";
					C_File_path.M_Delete_file(test_file);/// delete old test file
				}
			}
			// A failure here reports an error and returns; the finally blocks restore the log
			// path, destination and F_TEST_value, but not the source path and copy file lists,
			// which are rebuilt only after those blocks.
			if (((C_Compiler)THIS.hard_link.Obj).F_Want_tests || (((C_Compiler)THIS.hard_link.Obj).F_Defined_name.Contains("$ALLTESTS"))) {
				if (!(C_Generator.M_Create_project (project1, THIS.hard_link))) {
					THIS.Do.M_Error (AL4_system.Localize_str[6 + C_Compiler.First_localize_item]);
					return;
				}
			}
		// M_Check_tested runs on every class once tests are wanted, whether or not the class
		// itself qualified above.
		if (((C_Compiler)THIS.hard_link.Obj).F_Want_tests || (((C_Compiler)THIS.hard_link.Obj).F_Defined_name.Contains("$ALLTESTS"))){		
			int x47, k47;
			for (x47 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k47=0; k47<x47; k47++) {
				AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k47).Obj);
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
					((C_Type)type1.Obj).Do.M_Check_tested ();
			}
		}	
		
		}finally{((C_Compiler)THIS.hard_link.Obj.write).F_path_log = fnfw;}
		}finally{((C_Compiler)THIS.hard_link.Obj.write).F_Destination = directory;}
		
			///  RESTORE PATHS BACK
			((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Clear();
			((C_Compiler)THIS.hard_link.Obj).F_Copy_files.Clear();
			// The saved lists are copied back in their original order, after the test lists have
			// been cleared.
			int x48, k48;
			for (x48 = dyn_paths_save.Count, k48=0; k48<x48; k48++) {
				str = dyn_paths_save.get_str(k48);
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				((C_Compiler)THIS.hard_link.Obj.write).F_Source_paths.Add(str);
			}
			int x49, k49;
			for (x49 = dyn_files_save.Count, k49=0; k49<x49; k49++) {
				str = dyn_files_save.get_str(k49);
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				((C_Compiler)THIS.hard_link.Obj.write).F_Copy_files.Add(str);
			}
			}finally{((C_Compiler)THIS.hard_link.Obj.write).F_TEST_value = b4;}
			// The test report is built and run only if requested and can_test is true, after
			// F_TEST_value has been restored.
			if ((((C_Compiler)THIS.hard_link.Obj).F_Test_report) && can_test) {
				/// MAKE EXECUTABLE FOR TEST AND EXECUTE IT  ///
				THIS.Do.M_do_test_report ();
			}
			// Errors from the test stage stop the run before the normal build.
			if (((C_Compiler)THIS.hard_link.Obj).F_Errors_count > 0) { /// Halt compiling
				return;
			}
		
		if (can_test) {
			// This return ends the run after the test stage without the normal build or the final
			// warnings about classes.
			if (((C_Compiler)THIS.hard_link.Obj).F_Want_tests == false && (((C_Compiler)THIS.hard_link.Obj).F_Defined_name.Contains("$ALLTESTS")) == false) { /// Save time
				if (C_Generator.M_Tests_available()) {
					return; /// Tests are to be used for internal LDG only, normal code is to be generated
				}
			}
		}
		/////// PERFORM NORMAL COMPILING AGAIN //////
		AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Time_start1, C_Date_time.M_Now ().Obj); 
		// Each class not loaded from ccc is saved to ccc unless $CCC is defined with the value
		// "no" or "load", compared in lower case. Example: $CCC=Load skips every save.
		int x50, k50;
		for (x50 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k50=0; k50<x50; k50++) {
			AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k50).Obj);
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			if (((C_Type)type1.Obj).Do.M_Loaded_from_ccc() == false)
				if (((C_Compiler)THIS.hard_link.Obj).F_Defined_name.Contains("$CCC") == false || AL4_system.ArrayContains(new string[] {"no", "load"}, C_String_functions.M_Lower(((C_Compiler)THIS.hard_link.Obj).F_Defined_value.get_str(((C_Compiler)THIS.hard_link.Obj).F_Defined_name.IndexOf("$CCC")))) == false) {
					((C_Type)type1.Obj).Do.M_Save_ccc (THIS.hard_link, "");
				}
		}
		// With y4 reduced to 0, both backward loops cover indexes from the last class down to 1,
		// so the first class is never examined or removed.
		int x51 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count - 1, y4 = 1;
		y4 --;
		for (k5 = x51; k5 > y4; k5--) {
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			if (((C_Type)((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k5).Obj).Do.M_Loaded_from_ccc()){
				load_from_c_from_ccc = true;
				break;
			}
		}
		// The loop runs backward so that Delete(k5) shifts only entries already visited. Nothing
		// is removed if any class beyond the first was loaded from ccc, or when $INC or
		// $INCREMENTAL is defined.
		int x52 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count - 1, y5 = 1;
		y5 --;
		for (k5 = x52; k5 > y5; k5--) {
			if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
			if (load_from_c_from_ccc) break;
			if (((C_Compiler)THIS.hard_link.Obj).F_Defined_name.Contains("$INC")
				|| (((C_Compiler)THIS.hard_link.Obj).F_Defined_name.Contains("$INCREMENTAL")))
				continue;      /// in incremental compilation we need some old versions
			// A class is removed only if it and its F_Translation_of_ both have F_Not_for_test
			// false and its modifier 1 is false.
			if (((C_Type)((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k5).Obj).F_Not_for_test == false)
				if (((C_Type)((C_Type)((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k5).Obj).F_Translation_of_.Obj).F_Not_for_test == false)
					if (((C_Type)((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k5).Obj).F_Modifiers.get_bool(1) == false) {
						if (((C_Compiler)THIS.hard_link.Obj).F_Verbose2){
							AL4_system.Write(" -- removing class "); 
							AL4_system.Write ("" + ((C_Type)((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k5).Obj).Do.M_Whole_name () );
							AL4_system.Write (" --> " + ((C_Type)((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k5).Obj).F_Final_name );
							AL4_system.Write ("  still it is used only for tests !!!!!!!!!!!!");
							AL4_system.Write ("" + '\r' + '\n');
						}
						((C_Compiler)THIS.hard_link.Obj).F_All_classes.Delete (k5); /// still it is used only for tests !!!!!!!!!!!!
					}
		}
		/// ADD CONSTANTS_CALC TO THE LIST OF FUNCTIONS TO BE COMPILED
		if (((C_Compiler)THIS.hard_link.Obj).F_Optimizations.Contains("a"))
			THIS.Do.M_load_and_apply_constants_calculated ();
		
		/// Do other optimizations   !!!
		THIS.Do.M_do_other_optimizations ();
		// Function flags are cascaded after the other optimizations, so they see the optimized
		// functions.
		THIS.Do.M_cascade_functions_flags ();
		/// REFRESH FINAL NAMES  ///
		if (((C_Compiler)THIS.hard_link.Obj).F_Verbose2) {
			// In verbose2 mode, the whole name and final name of each class that is still in the
			// list is printed.
			AL4_system.Write(AL4_system.Localize_str[7 + C_Compiler.First_localize_item] + ":" + '\r' +'\n');
			int x53, k53;
			for (x53 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k53=0; k53<x53; k53++) {
				AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k53).Obj);
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				AL4_system.Write("        " + ((C_Type)type1.Obj).Do.M_Whole_name ());
				AL4_system.Write(" --> " + ((C_Type)type1.Obj).F_Final_name + '\r' + '\n');
			}
		}
		// F_TEST_value is forced to false for the normal build and restored by the finally below,
		// even on the early returns inside it.
		bool b5 = ((C_Compiler)THIS.hard_link.Obj).F_TEST_value;
		try{
		((C_Compiler)THIS.hard_link.Obj.write).F_TEST_value = false;
		// Renumbering again accounts for the classes removed and the optimizations applied since
		// the first numbering.
		THIS.Do.M_renumber_all_functions ();
		if (!(C_Generator.M_Create_project (project1, THIS.hard_link))) {
			THIS.Do.M_Error (AL4_system.Localize_str[8 + C_Compiler.First_localize_item]);
			return;
		}
		// With both $TARGET and $TEST_IN_WINDOWS defined, the run ends once the project is
		// written, skipping the executable check and the final warnings.
		if (((C_Compiler)THIS.hard_link.Obj).F_Defined_name.Contains("$TARGET") && ((C_Compiler)THIS.hard_link.Obj).F_Defined_name.Contains("$TEST_IN_WINDOWS")) {
			return; /// Testing in windows
		}
		// A missing executable is only reported as an error; the final warnings below still run.
		if (!("".Equals(((C_Compiler)THIS.hard_link.Obj).F_Executable))
			&& C_File_path.M_Exists(((C_Compiler)THIS.hard_link.Obj).F_Executable) == false) { 
			THIS.Do.M_Error (AL4_system.Localize_str[9 + C_Compiler.First_localize_item] 
									+ ": [" + ((C_Compiler)THIS.hard_link.Obj).F_Executable + "]");
		}
		} finally{((C_Compiler)THIS.hard_link.Obj.write).F_TEST_value = b5;}
		}
	}
	AL4_system.Write(".............."+ '\r' + '\n');
	// F_Current_class is cleared before the final class report.
	AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, C_Type.NoneObj_C_Type.hard_link.Obj);
	must_remove.Delete_range(0, Int32.MaxValue);
	int x54, k54;
	// For classes with modifier 8, the last name goes into must_remove and the whole name is
	// appended to removed, followed by ", ".
	for (x54 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k54=0; k54<x54; k54++) {
		AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k54).Obj);
		if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
		if (((C_Type)type1.Obj).F_Modifiers.get_bool(8)) {
			must_remove.Add(((C_Type)type1.Obj).F_Names.get_str(((C_Type)type1.Obj).F_Names.Count-1));
			removed = removed + ((C_Type)type1.Obj).Do.M_Whole_name ()
				+ ", ";
		}
	}
	if (!("".Equals(removed))) {
		removed = AL4_system.Substring(removed,0,removed.Length - 1 - 2);
		// The collected whole names appear inside parentheses after the localized warning text.
		THIS.Do.M_Warning (AL4_system.Localize_str[10 + C_Compiler.First_localize_item] + " (" + removed + ")");
	}
	removed = "";
	int x55, k55;
	// A second warning lists the last names of classes that are not in must_remove and whose
	// modifier 15 is false; since the match uses the last name only, any class sharing a last name
	// with a modifier-8 class is left out.
	for (x55 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, k55=0; k55<x55; k55++) {
		AL4_object.Object_assign_hard(ref type1, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(k55).Obj);
		if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
		if (must_remove.Contains(((C_Type)type1.Obj).F_Names.get_str(((C_Type)type1.Obj).F_Names.Count-1)) == false
			&& (((C_Type)type1.Obj).F_Modifiers.get_bool(15)) == false) {
			removed = removed + ((C_Type)type1.Obj).F_Names.get_str(((C_Type)type1.Obj).F_Names.Count-1) + ", ";
		}
	}
	if (!("".Equals(removed))) {
		removed = AL4_system.Substring(removed,0,removed.Length - 1 - 2);
		THIS.Do.M_Warning (AL4_system.Localize_str[11 + C_Compiler.First_localize_item] + " (" + removed + ")");
	}
	} catch (System.OutOfMemoryException al4_exc_0) {
		// Only out-of-memory errors are handled here: the exception is passed to Any_exception,
		// then rethrown only when Recursion_counter is above 1; otherwise M_Compile returns after
		// the finally.
		AL4_system.Any_exception(al4_exc_0);
	if (AL4_system.Recursion_counter > 1) {throw;}
	return;
	}
	}finally{
		// This releases the extra hard reference placed on THIS at method entry.
		THIS.hard_link.Ref_dec_hard();
		filenames.Clear();
		// Each Ref_obj local started as a hard link to a None object, is released once here, and
		// the DynAStr locals are cleared.
		type1.Ref_dec_hard();
		tp3.Ref_dec_hard();
		precompile_tc.Ref_dec_hard();
		dyn2.Clear();
		fun1.Ref_dec_hard();
		fun2.Ref_dec_hard();
		main_fun.Ref_dec_hard();
		ot.Ref_dec_hard();
		imp1.Ref_dec_hard();
		imp2.Ref_dec_hard();
		project1.Ref_dec_hard();
		dyn_paths_save.Clear();
		dyn_files_save.Clear();
		must_remove.Clear();
	}
} ///  END public void M_Compile ();

}
} // namespace
