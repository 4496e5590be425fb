/*
 * Works out which functions and classes of the compiled program are reachable from Main and from
 * callback methods, and uses that set to drive repeated passes that remove unused code.
 * M_do_other_optimizations is the entry point. It runs method-level optimizations until they
 * settle. Then, in each outer pass, it clears F_Functions_used, F_observed and F_Classes_used,
 * seeds them with the callbacks of every class, walks from Main, and applies the requested R1–R4
 * removals. M_collect_functions_used and M_add_called_to_functions_used recurse through
 * dependency, call and use lists, and two helpers pull in same-named methods of ancestor and
 * descendant classes. These methods share compiler state: the used lists, F_Current_class,
 * F_Current_fun, the parser line, indent fields and the global recursion counter, which are
 * changed temporarily and put back in finally blocks.
 */
using System;
using Microsoft.Win32;
using System.Reflection.Emit;
using AL4;

namespace AL4_project
{
public unsafe partial class Methods_C_Compiler : AL4.Methods_AL4_object
{


/// <summary>
/// Runs two bounded loops: a fixed-point loop of method-level optimizations, then up to 100
/// collect-and-remove passes that stop once a pass changes nothing.
/// </summary>
public virtual void M_do_other_optimizations ()
{
	bool LOC_was_optimization = false;
	int LOC_k = 0;
	AL4.Ref_obj LOC_Main_that = C_Fun.NoneObj_C_Fun.hard_link;
	AL4.Ref_obj LOC_job = C_Type.NoneObj_C_Type.hard_link;
	AL4.Ref_obj LOC_job_f = C_Fun.NoneObj_C_Fun.hard_link;
	int LOC_sum_opt = 0;

	// Takes a hard reference on this compiler for the whole call; the outer finally drops it, so
	// the early returns below still release it.
	THIS.hard_link.Count += Ref_obj.HARD_REF;
	try {
		// An empty or blank F_Optimizations setting turns the whole step off.
		if ("".Equals(C_String_functions.M_Trim(((C_Compiler)THIS.hard_link.Obj).F_Optimizations))) {
			return ;

		}
		// A defined name containing "$INC" or "$INCREMENTAL" ends the step before any pass runs.
		LOC_was_optimization = ((C_Compiler)THIS.hard_link.Obj).F_Defined_name.Contains("$INC");
		LOC_was_optimization = LOC_was_optimization || ((C_Compiler)THIS.hard_link.Obj).F_Defined_name.Contains("$INCREMENTAL");
		if (LOC_was_optimization) {
			return ;

		}
		// Each pass zeroes F_Optimizations_count, runs the method-level optimizations, and the
		// loop stops after the first pass that counts nothing; at most 100 passes run even if
		// every pass keeps finding work.
		for (LOC_k = 1; LOC_k < 100 + 1; LOC_k++) {
			// Every loop step in this file decrements the shared global activity counter and calls
			// check_long_operation once it drops below zero.
			if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
				AL4.AL4_system.check_long_operation();
			}
			((C_Compiler)THIS.hard_link.Obj.write).F_Optimizations_count = 0;
			THIS.Do.M_method_level_optimizations();
			if (((C_Compiler)THIS.hard_link.Obj).F_Optimizations_count == 0) {
				break;
			}
		}
		AL4.AL4_object.Object_assign_hard(ref LOC_Main_that, C_Fun.NoneObj_C_Fun.hard_link.Obj);
		// Outer loop of at most 100 passes; each one rebuilds the reachable set from emptied
		// lists, so functions and classes removed in an earlier pass cannot linger in it.
		for (LOC_k = 1; LOC_k < 100 + 1; LOC_k++) {
			if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
				AL4.AL4_system.check_long_operation();
			}
			((C_Compiler)THIS.hard_link.Obj).F_Functions_used.Clear();
			((C_Compiler)THIS.hard_link.Obj).F_observed.Clear();
			((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Clear();
			// Main is searched for with F_Current_class temporarily set to the first entry of
			// F_All_classes; the previous class is restored in finally even if the search throws.
			AL4.Ref_obj LOC_save_current_class = C_Type.NoneObj_C_Type.hard_link;
			AL4.AL4_object.Object_assign_hard(ref LOC_save_current_class, ((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj);
			try {
				AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(0).Obj);
				AL4.AL4_object.Object_assign_hard(ref LOC_Main_that, ((C_Type) ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(0).Obj).Do.M_Search_fun("Main", 5, false).Obj);
			} finally {
				AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, LOC_save_current_class.Obj);
			}
			// Without a Main, the error is reported with the first class left as current, and if
			// M_Error returns, LOC_Main_that stays none, which M_collect_functions_used ignores,
			// so only callbacks seed the set.
			if (AL4.AL4_system.Is_none(LOC_Main_that)) {
				AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(0).Obj);
				THIS.Do.M_Error(AL4.AL4_system.Localize_str[38 + C_Compiler.First_localize_item]);
			}
			// Callbacks of every class are seeded before the walk from Main, so they and
			// everything they reach count as used even when Main never calls them.
			for (int COM_index188 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, COM_index189 = 0; COM_index189 < COM_index188; COM_index189++) {
				AL4.AL4_object.Object_assign_hard(ref LOC_job, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(COM_index189).Obj);
				if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
					AL4.AL4_system.check_long_operation();
				}
				THIS.Do.M_collect_callback_functions(LOC_job);
			}
			// The walk from Main fills F_Functions_used; M_finish_collecting_classes_used then
			// completes F_Classes_used from it.
			THIS.Do.M_collect_functions_used(LOC_Main_that);
			THIS.Do.M_finish_collecting_classes_used();
			for (int COM_index192 = ((C_Compiler)THIS.hard_link.Obj).F_Functions_used.Count, COM_index193 = 0; COM_index193 < COM_index192; COM_index193++) {
				AL4.AL4_object.Object_assign_hard(ref LOC_job_f, ((C_Compiler)THIS.hard_link.Obj).F_Functions_used.get_obj(COM_index193).Obj);
				if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
					AL4.AL4_system.check_long_operation();
				}
				// Each reachable function with modifier flag 21 set produces an error carrying its
				// F_Deprecate text; this check repeats in every outer pass.
				if (((C_Fun)LOC_job_f.Obj).F_Modifiers.get_bool(21)) {
					AL4.Ref_obj LOC_save_cc = C_Type.NoneObj_C_Type.hard_link;
					AL4.AL4_object.Object_assign_hard(ref LOC_save_cc, ((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj);
					try {
						AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, ((C_Fun)LOC_job_f.Obj).Do.M_Class().Obj);
						AL4.Ref_obj LOC_save_cf = C_Fun.NoneObj_C_Fun.hard_link;
						AL4.AL4_object.Object_assign_hard(ref LOC_save_cf, ((C_Compiler)THIS.hard_link.Obj).F_Current_fun.Obj);
						try {
							AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_fun, LOC_job_f.Obj);
							// The error is placed at the function's F_Line_start by temporarily
							// setting the class parser's F_Line; line, function and class are
							// restored by nested finally blocks in reverse order.
							int LOC_save_line = ((C_Parser)((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Parse.Obj).F_Line;
							try {
								((C_Parser)((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)LOC_job_f.Obj).F_Line_start;
								THIS.Do.M_Error(AL4.AL4_system.Localize_str[39 + C_Compiler.First_localize_item] + ": " + ((C_Fun)LOC_job_f.Obj).F_Deprecate);
							} finally {
								((C_Parser)((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line = LOC_save_line;
							}
						} finally {
							AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_fun, LOC_save_cf.Obj);
						}
					} finally {
						AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, LOC_save_cc.Obj);
					}
				}
			}
			// Only R1–R4 lead to removals; if none is requested, the method returns here in the
			// first outer pass without a second collection.
			if (!THIS.Do.M_Should_optimize("R1") && !THIS.Do.M_Should_optimize("R2") && !THIS.Do.M_Should_optimize("R3") && !THIS.Do.M_Should_optimize("R4")) {
				return ;

			}
			((C_Compiler)THIS.hard_link.Obj.write).F_Optimizations_count = 0;
			((C_Compiler)THIS.hard_link.Obj).F_Functions_used.Clear();
			((C_Compiler)THIS.hard_link.Obj).F_observed.Clear();
			((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Clear();
			// The reachable set is collected again from emptied lists, as above. This time
			// M_add_native_directives follows, so "-" methods of used classes are listed before
			// the removals read the lists.
			for (int COM_index196 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, COM_index197 = 0; COM_index197 < COM_index196; COM_index197++) {
				AL4.AL4_object.Object_assign_hard(ref LOC_job, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(COM_index197).Obj);
				if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
					AL4.AL4_system.check_long_operation();
				}
				THIS.Do.M_collect_callback_functions(LOC_job);
			}
			THIS.Do.M_collect_functions_used(LOC_Main_that);
			THIS.Do.M_finish_collecting_classes_used();
			THIS.Do.M_add_native_directives();
			// When F_Any_class_from_ccc is set, no removal runs, and a warning is issued instead
			// if "R" is requested.
			if (!((C_Compiler)THIS.hard_link.Obj).F_Any_class_from_ccc) {
				// Each removal kind runs only when it is requested and its own counter
				// (F_Count_R4, F_Count_R1, F_Count_R2, F_Count_R3) is still below M_Maximum_op for
				// that kind; they run in the order R4, R1, R2, R3.
				if (THIS.Do.M_Should_optimize("R4") && ((C_Compiler)THIS.hard_link.Obj).F_Count_R4 < THIS.Do.M_Maximum_op("R4")) {
					THIS.Do.M_remove_unused_classes();
				}
				if (THIS.Do.M_Should_optimize("R1") && ((C_Compiler)THIS.hard_link.Obj).F_Count_R1 < THIS.Do.M_Maximum_op("R1")) {
					THIS.Do.M_remove_unused_static_functions();
				}
				if (THIS.Do.M_Should_optimize("R2") && ((C_Compiler)THIS.hard_link.Obj).F_Count_R2 < THIS.Do.M_Maximum_op("R2")) {
					THIS.Do.M_remove_unused_native_functions();
				}
				if (THIS.Do.M_Should_optimize("R3") && ((C_Compiler)THIS.hard_link.Obj).F_Count_R3 < THIS.Do.M_Maximum_op("R3")) {
					THIS.Do.M_remove_unused_final_methods();
				}
			}
			else if (THIS.Do.M_Should_optimize("R")) {
				THIS.Do.M_Warning(AL4.AL4_system.Localize_str[40 + C_Compiler.First_localize_item]);
			}
			// The count left by the removals is saved, then zeroed for one more method-level pass.
			// For example, 3 removals and 0 method changes give 3 + 0 = 3, so another outer pass
			// runs, while 0 + 0 ends the loop.
			LOC_sum_opt = ((C_Compiler)THIS.hard_link.Obj).F_Optimizations_count;
			((C_Compiler)THIS.hard_link.Obj.write).F_Optimizations_count = 0;
			THIS.Do.M_method_level_optimizations();
			if (((C_Compiler)THIS.hard_link.Obj).F_Optimizations_count + LOC_sum_opt == 0) {
				break;
			}
		}
	} finally {
		// Releases the hard reference taken at entry and those held by the loop locals.
		THIS.hard_link.Ref_dec_hard();
		LOC_Main_that.Ref_dec_hard();
		LOC_job.Ref_dec_hard();
		LOC_job_f.Ref_dec_hard();
	}
}

/// <summary>
/// Adds to F_Functions_used each method of every used class whose F_Final_name is "-", skipping
/// ones already present. M_collect_functions_used refuses such methods, so they are listed here
/// without walking their calls.
/// </summary>
public virtual void M_add_native_directives ()
{
	AL4.Ref_obj LOC_job_c = C_Type.NoneObj_C_Type.hard_link;
	AL4.Ref_obj LOC_job_f = C_Fun.NoneObj_C_Fun.hard_link;

	try {
		try {
			for (int COM_index212 = ((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Count, COM_index213 = 0; COM_index213 < COM_index212; COM_index213++) {
				AL4.AL4_object.Object_assign_hard(ref LOC_job_c, ((C_Compiler)THIS.hard_link.Obj).F_Classes_used.get_obj(COM_index213).Obj);
				if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
					AL4.AL4_system.check_long_operation();
				}
				for (int COM_index216 = ((C_Type)LOC_job_c.Obj).F_Method.Count, COM_index217 = 0; COM_index217 < COM_index216; COM_index217++) {
					AL4.AL4_object.Object_assign_hard(ref LOC_job_f, ((C_Type)LOC_job_c.Obj).F_Method.get_obj(COM_index217).Obj);
					if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
						AL4.AL4_system.check_long_operation();
					}
					if ("-".Equals(((C_Fun)LOC_job_f.Obj).F_Final_name) && !((C_Compiler)THIS.hard_link.Obj).F_Functions_used.Contains(LOC_job_f)) {
						((C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(LOC_job_f);
					}
				}
			}
		} catch (System.OutOfMemoryException COM_ex) {
			// On out-of-memory the error goes to Any_exception and is rethrown only while
			// Recursion_counter exceeds 1; otherwise the method returns with whatever it had
			// already added.
			AL4.AL4_system.Any_exception(COM_ex);
			if (AL4.AL4_system.Recursion_counter > 1) {
				throw ;

			}
			return ;

		}
	} finally {
		LOC_job_c.Ref_dec_hard();
		LOC_job_f.Ref_dec_hard();
	}
}

/// <summary>
/// Adds ARG_X_F to the used sets together with the types and functions named in its F_Depends, its
/// overloads, pop method, classes, called and used functions, and the classes it creates.
/// </summary>
public virtual void M_collect_functions_used (AL4.Ref_obj ARG_X_F)
{
	// The depth check comes before the increment, so throwing here leaves Recursion_counter
	// unchanged and needs no matching decrement.
	if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) {
		throw new AL4.TooDeepRecursionException();
	}
	AL4.AL4_system.Recursion_counter++;
	string LOC_str = "";
	AL4.DynAStr LOC_dotted_name = new AL4.DynAStr();
	AL4.Ref_obj LOC_Cp = C_Type.NoneObj_C_Type.hard_link;
	AL4.Ref_obj LOC_Fp = C_Fun.NoneObj_C_Fun.hard_link;
	AL4.Ref_obj LOC_Cpx = C_Fun.NoneObj_C_Fun.hard_link;
	AL4.Ref_obj LOC_Ip = C_Fun.NoneObj_C_Fun.hard_link;
	AL4.Ref_obj LOC_Cpck = C_Type.NoneObj_C_Type.hard_link;
	try {

		try {
			// A none function, or one whose F_Final_name is "-", contributes nothing.
			if (AL4.AL4_system.Is_none(ARG_X_F) || "-".Equals(((C_Fun)ARG_X_F.Obj).F_Final_name)) {
				return ;

			}
			// F_indent_c is extended by "a  " for the whole body and by "x" for the dependency
			// walk; each value is restored in its own finally.
			string LOC_save_indent = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
			try {
				((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "a" + "  ";
				string LOC_save_indent_b = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
				try {
					((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "x";
					for (int COM_index360 = ((C_Fun)ARG_X_F.Obj).F_Depends.Count, COM_index361 = 0; COM_index361 < COM_index360; COM_index361++) {
						// Each F_Depends entry is split on "."; for "Foo.Bar" the parts are "Foo"
						// and "Bar". Foo is resolved as a type from the function's class and
						// collected if not yet in F_Classes_used, then Bar is looked up in Foo and
						// walked as a called function. A single-part "Foo" only collects the type.
						LOC_str = ((C_Fun)ARG_X_F.Obj).F_Depends.get_str(COM_index361);
						if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
							AL4.AL4_system.check_long_operation();
						}
						// Empties the reused part list so parts from the previous entry cannot
						// remain.
						LOC_dotted_name.Delete_range(0, int.MaxValue);
						C_String_functions.M_Split(LOC_dotted_name, LOC_str, ".");
						AL4.AL4_object.Object_assign_hard(ref LOC_Cp, ((C_Type)((C_Fun)ARG_X_F.Obj).Do.M_Class().Obj).Do.M_Find_type(LOC_dotted_name.get_str(0)).Obj);
						if (!((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Contains(LOC_Cp)) {
							THIS.Do.M_collect_class_type_used(LOC_Cp);
						}
						if (LOC_dotted_name.Count > 1) {
							AL4.Ref_obj LOC_save_cc = C_Type.NoneObj_C_Type.hard_link;
							AL4.AL4_object.Object_assign_hard(ref LOC_save_cc, ((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj);
							try {
								// The lookup of the member runs with the current class and parser
								// line set to the dependent function's class and F_Line_start, and
								// both are restored in finally.
								AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, ((C_Fun)ARG_X_F.Obj).Do.M_Class().Obj);
								int LOC_save_line = ((C_Parser)((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Parse.Obj).F_Line;
								try {
									((C_Parser)((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)ARG_X_F.Obj).F_Line_start;
									AL4.AL4_object.Object_assign_hard(ref LOC_Fp, ((C_Type)LOC_Cp.Obj).Do.M_Find_fun(LOC_dotted_name.get_str(1), true).Obj);
									THIS.Do.M_add_called_to_functions_used(LOC_Fp);
								} finally {
									((C_Parser)((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Parse.Obj.write).F_Line = LOC_save_line;
								}
							} finally {
								AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, LOC_save_cc.Obj);
							}
						}
					}
				} finally {
					((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = LOC_save_indent_b;
				}
				// Only the first visit adds the function, all of its F_Overloaded_ entries
				// (appended with no membership check) and its F_Pop_method_ when set and absent.
				// The class, call, use and created-class steps below run on every visit, including
				// for callbacks that M_collect_callback_functions already listed.
				if (!((C_Compiler)THIS.hard_link.Obj).F_Functions_used.Contains(ARG_X_F)) {
					((C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(ARG_X_F);
					for (int COM_index364 = ((C_Fun)ARG_X_F.Obj).F_Overloaded_.Count, COM_index365 = 0; COM_index365 < COM_index364; COM_index365++) {
						AL4.AL4_object.Object_assign_hard(ref LOC_Cpx, ((C_Fun)ARG_X_F.Obj).F_Overloaded_.get_obj(COM_index365).Obj);
						if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
							AL4.AL4_system.check_long_operation();
						}
						((C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(LOC_Cpx);
					}
					if (!AL4.AL4_system.Is_none(((C_Fun)ARG_X_F.Obj).F_Pop_method_) && !((C_Compiler)THIS.hard_link.Obj).F_Functions_used.Contains(((C_Fun)ARG_X_F.Obj).F_Pop_method_)) {
						((C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(((C_Fun)ARG_X_F.Obj).F_Pop_method_);
					}
				}
				THIS.Do.M_collect_class_type_used(((C_Fun)ARG_X_F.Obj).Do.M_Class());
				THIS.Do.M_add_classes_from_method(ARG_X_F);
				// Entries of both F_Call_functions_ and F_Use_functions_ are walked as called
				// functions here, whereas M_add_called_to_functions_used takes only classes from
				// use entries.
				for (int COM_index368 = ((C_Fun)ARG_X_F.Obj).F_Call_functions_.Count, COM_index369 = 0; COM_index369 < COM_index368; COM_index369++) {
					AL4.AL4_object.Object_assign_hard(ref LOC_Ip, ((C_Fun)ARG_X_F.Obj).F_Call_functions_.get_obj(COM_index369).Obj);
					if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
						AL4.AL4_system.check_long_operation();
					}
					THIS.Do.M_add_called_to_functions_used(LOC_Ip);
				}
				for (int COM_index372 = ((C_Fun)ARG_X_F.Obj).F_Use_functions_.Count, COM_index373 = 0; COM_index373 < COM_index372; COM_index373++) {
					AL4.AL4_object.Object_assign_hard(ref LOC_Ip, ((C_Fun)ARG_X_F.Obj).F_Use_functions_.get_obj(COM_index373).Obj);
					if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
						AL4.AL4_system.check_long_operation();
					}
					THIS.Do.M_add_called_to_functions_used(LOC_Ip);
				}
				// Each class in F_Classes_created_ is recorded once in F_Classes_objects_created.
				for (int COM_index376 = ((C_Fun)ARG_X_F.Obj).F_Classes_created_.Count, COM_index377 = 0; COM_index377 < COM_index376; COM_index377++) {
					AL4.AL4_object.Object_assign_hard(ref LOC_Cpck, ((C_Fun)ARG_X_F.Obj).F_Classes_created_.get_obj(COM_index377).Obj);
					if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
						AL4.AL4_system.check_long_operation();
					}
					if (!((C_Compiler)THIS.hard_link.Obj).F_Classes_objects_created.Contains(LOC_Cpck)) {
						((C_Compiler)THIS.hard_link.Obj.write).F_Classes_objects_created.Add(LOC_Cpck);
					}
				}
			} finally {
				((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = LOC_save_indent;
			}
		} catch (System.OutOfMemoryException COM_ex) {
			// Recursion_counter still counts this frame here, so a value above 1 means an outer
			// counted call is active and the exception is rethrown to it; only the outermost call
			// reports it, swallows it and returns.
			AL4.AL4_system.Any_exception(COM_ex);
			if (AL4.AL4_system.Recursion_counter > 1) {
				throw ;

			}
			return ;

		} catch (AL4.TooDeepRecursionException COM_ex){
			AL4.AL4_system.Any_exception(COM_ex);
			if (AL4.AL4_system.Recursion_counter > 1) {
				throw ;

			}
			return ;

		}
	} finally {
		// Decrementing in finally undoes the increment on every exit, including the rethrows
		// above.
		AL4.AL4_system.Recursion_counter--;
		LOC_dotted_name.Clear();
		LOC_Cp.Ref_dec_hard();
		LOC_Fp.Ref_dec_hard();
		LOC_Cpx.Ref_dec_hard();
		LOC_Ip.Ref_dec_hard();
		LOC_Cpck.Ref_dec_hard();
	}
}

/// <summary>
/// Seeds the used set from class ARG_X_C with methods for which M_is_callback holds, modifier flag
/// 3 is clear and which are not yet used. Each is listed with its overloads and pop method and then
/// walked by M_collect_functions_used, which skips its own add step because the method is already
/// listed, but still follows its dependencies and calls.
/// </summary>
public virtual void M_collect_callback_functions (AL4.Ref_obj ARG_X_C)
{
	AL4.Ref_obj LOC_Fp = C_Fun.NoneObj_C_Fun.hard_link;
	AL4.Ref_obj LOC_Fpo = C_Fun.NoneObj_C_Fun.hard_link;

	try {
		try {
			for (int COM_index426 = ((C_Type)ARG_X_C.Obj).F_Method.Count, COM_index427 = 0; COM_index427 < COM_index426; COM_index427++) {
				AL4.AL4_object.Object_assign_hard(ref LOC_Fp, ((C_Type)ARG_X_C.Obj).F_Method.get_obj(COM_index427).Obj);
				if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
					AL4.AL4_system.check_long_operation();
				}
				if (!((C_Fun)LOC_Fp.Obj).F_Modifiers.get_bool(3) && C_Compiler.M_is_callback(LOC_Fp) && !((C_Compiler)THIS.hard_link.Obj).F_Functions_used.Contains(LOC_Fp)) {
					// The usage count is raised only from 0 to 1; a larger existing count is kept.
					if (((C_Fun)LOC_Fp.Obj).F_Usage_count == 0) {
						((C_Fun)LOC_Fp.Obj.write).F_Usage_count = 1;
					}
					((C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(LOC_Fp);
					for (int COM_index430 = ((C_Fun)LOC_Fp.Obj).F_Overloaded_.Count, COM_index431 = 0; COM_index431 < COM_index430; COM_index431++) {
						AL4.AL4_object.Object_assign_hard(ref LOC_Fpo, ((C_Fun)LOC_Fp.Obj).F_Overloaded_.get_obj(COM_index431).Obj);
						if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
							AL4.AL4_system.check_long_operation();
						}
						((C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(LOC_Fpo);
					}
					if (!AL4.AL4_system.Is_none(((C_Fun)LOC_Fp.Obj).F_Pop_method_) && !((C_Compiler)THIS.hard_link.Obj).F_Functions_used.Contains(((C_Fun)LOC_Fp.Obj).F_Pop_method_)) {
						((C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(((C_Fun)LOC_Fp.Obj).F_Pop_method_);
					}
					THIS.Do.M_collect_functions_used(LOC_Fp);
				}
			}
		} catch (System.OutOfMemoryException COM_ex) {
			AL4.AL4_system.Any_exception(COM_ex);
			if (AL4.AL4_system.Recursion_counter > 1) {
				throw ;

			}
			return ;

		}
	} finally {
		LOC_Fp.Ref_dec_hard();
		LOC_Fpo.Ref_dec_hard();
	}
}

/// <summary>
/// Adds a called function to the used set and recurses into its callees. F_observed records, for
/// the whole pass, each callee already recursed into, so call cycles end.
/// </summary>
public virtual void M_add_called_to_functions_used (AL4.Ref_obj ARG_X_F)
{
	if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) {
		throw new AL4.TooDeepRecursionException();
	}
	AL4.AL4_system.Recursion_counter++;
	AL4.Ref_obj LOC_Fo = C_Fun.NoneObj_C_Fun.hard_link;
	AL4.Ref_obj LOC_Cp = C_Fun.NoneObj_C_Fun.hard_link;
	try {

		try {
			// F_indent_c gains "b  " and F_level_add grows by 1 for each nesting level; both are
			// restored in finally blocks.
			string LOC_save_indent = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
			try {
				((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "b" + "  ";
				int LOC_save_level_add = ((C_Compiler)THIS.hard_link.Obj).F_level_add;
				try {
					((C_Compiler)THIS.hard_link.Obj.write).F_level_add = ((C_Compiler)THIS.hard_link.Obj).F_level_add + 1;
					// On first addition, overloads and the pop method are listed too, and if
					// modifier flag 3 is clear, same-named methods of ancestor and descendant
					// classes are collected as well.
					if (!((C_Compiler)THIS.hard_link.Obj).F_Functions_used.Contains(ARG_X_F)) {
						((C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(ARG_X_F);
						for (int COM_index464 = ((C_Fun)ARG_X_F.Obj).F_Overloaded_.Count, COM_index465 = 0; COM_index465 < COM_index464; COM_index465++) {
							AL4.AL4_object.Object_assign_hard(ref LOC_Fo, ((C_Fun)ARG_X_F.Obj).F_Overloaded_.get_obj(COM_index465).Obj);
							if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
								AL4.AL4_system.check_long_operation();
							}
							((C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(LOC_Fo);
						}
						if (!AL4.AL4_system.Is_none(((C_Fun)ARG_X_F.Obj).F_Pop_method_) && !((C_Compiler)THIS.hard_link.Obj).F_Functions_used.Contains(((C_Fun)ARG_X_F.Obj).F_Pop_method_)) {
							((C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(((C_Fun)ARG_X_F.Obj).F_Pop_method_);
						}
						if (!((C_Fun)ARG_X_F.Obj).F_Modifiers.get_bool(3)) {
							THIS.Do.M_add_all_ancestors_and_descendants_of_method(ARG_X_F);
						}
					}
					// The function's class is added to F_Classes_used even when the function
					// itself was already listed.
					if (!((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Contains(((C_Fun)ARG_X_F.Obj).Do.M_Class())) {
						((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Fun)ARG_X_F.Obj).Do.M_Class());
					}
					for (int COM_index468 = ((C_Fun)ARG_X_F.Obj).F_Call_functions_.Count, COM_index469 = 0; COM_index469 < COM_index468; COM_index469++) {
						AL4.AL4_object.Object_assign_hard(ref LOC_Cp, ((C_Fun)ARG_X_F.Obj).F_Call_functions_.get_obj(COM_index469).Obj);
						if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
							AL4.AL4_system.check_long_operation();
						}
						// A callee's classes are added whenever the callee is not yet in
						// F_Functions_used, but the recursion into it happens only once, the first
						// time it is observed.
						if (!((C_Compiler)THIS.hard_link.Obj).F_Functions_used.Contains(LOC_Cp)) {
							THIS.Do.M_add_classes_from_method(LOC_Cp);
							if (!((C_Compiler)THIS.hard_link.Obj).F_observed.Contains(LOC_Cp)) {
								((C_Compiler)THIS.hard_link.Obj.write).F_observed.Add(LOC_Cp);
								THIS.Do.M_add_called_to_functions_used(LOC_Cp);
							}
						}
					}
					// Use entries contribute only their classes here; they are not added as
					// functions.
					for (int COM_index472 = ((C_Fun)ARG_X_F.Obj).F_Use_functions_.Count, COM_index473 = 0; COM_index473 < COM_index472; COM_index473++) {
						AL4.AL4_object.Object_assign_hard(ref LOC_Cp, ((C_Fun)ARG_X_F.Obj).F_Use_functions_.get_obj(COM_index473).Obj);
						if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
							AL4.AL4_system.check_long_operation();
						}
						THIS.Do.M_add_classes_from_method(LOC_Cp);
					}
				} finally {
					((C_Compiler)THIS.hard_link.Obj.write).F_level_add = LOC_save_level_add;
				}
			} finally {
				((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = LOC_save_indent;
			}
		} catch (System.OutOfMemoryException COM_ex) {
			AL4.AL4_system.Any_exception(COM_ex);
			if (AL4.AL4_system.Recursion_counter > 1) {
				throw ;

			}
			return ;

		} catch (AL4.TooDeepRecursionException COM_ex){
			AL4.AL4_system.Any_exception(COM_ex);
			if (AL4.AL4_system.Recursion_counter > 1) {
				throw ;

			}
			return ;

		}
	} finally {
		AL4.AL4_system.Recursion_counter--;
		LOC_Fo.Ref_dec_hard();
		LOC_Cp.Ref_dec_hard();
	}
}

/// <summary>
/// For every class in F_All_classes, a class that descends from the function's class is passed to
/// M_add_descending_method. Otherwise, a class that the function's class descends from is passed to
/// M_add_ancesting_method. Because of the else, a class passing both tests is handled only as a
/// descendant.
/// </summary>
public virtual void M_add_all_ancestors_and_descendants_of_method (AL4.Ref_obj ARG_X_F)
{
	AL4.Ref_obj LOC_Cp = C_Type.NoneObj_C_Type.hard_link;

	try {
		for (int COM_index482 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count, COM_index483 = 0; COM_index483 < COM_index482; COM_index483++) {
			AL4.AL4_object.Object_assign_hard(ref LOC_Cp, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(COM_index483).Obj);
			if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
				AL4.AL4_system.check_long_operation();
			}
			if (((C_Type)LOC_Cp.Obj).Do.M_Is_descend(((C_Fun)ARG_X_F.Obj).Do.M_Class(), THIS.hard_link)) {
				THIS.Do.M_add_descending_method(ARG_X_F, LOC_Cp);
			}
			else if (((C_Type)((C_Fun)ARG_X_F.Obj).Do.M_Class().Obj).Do.M_Is_descend(LOC_Cp, THIS.hard_link)) {
				THIS.Do.M_add_ancesting_method(ARG_X_F, LOC_Cp);
			}
		}
	} finally {
		LOC_Cp.Ref_dec_hard();
	}
}

/// <summary>
/// Finds the first method of ARG_X_C whose first name equals ARG_X_F's first name and collects it
/// unless it is already used. The loop stops at that first match either way, so with two "Draw"
/// methods in the class only the earlier one in F_Method is considered.
/// </summary>
public virtual void M_add_descending_method (AL4.Ref_obj ARG_X_F, AL4.Ref_obj ARG_X_C)
{
	AL4.Ref_obj LOC_M = C_Fun.NoneObj_C_Fun.hard_link;

	try {
		for (int COM_index498 = ((C_Type)ARG_X_C.Obj).F_Method.Count, COM_index499 = 0; COM_index499 < COM_index498; COM_index499++) {
			AL4.AL4_object.Object_assign_hard(ref LOC_M, ((C_Type)ARG_X_C.Obj).F_Method.get_obj(COM_index499).Obj);
			if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
				AL4.AL4_system.check_long_operation();
			}
			if (((C_Fun)ARG_X_F.Obj).F_Names.get_str(0).Equals(((C_Fun)LOC_M.Obj).F_Names.get_str(0))) {
				if (!((C_Compiler)THIS.hard_link.Obj).F_Functions_used.Contains(LOC_M)) {
					THIS.Do.M_collect_functions_used(LOC_M);
				}
				break;

			}
		}
	} finally {
		LOC_M.Ref_dec_hard();
	}
}

/// <summary>
/// Uses the same first-name matching and first-match stop as M_add_descending_method, applied to an
/// ancestor class.
/// </summary>
public virtual void M_add_ancesting_method (AL4.Ref_obj ARG_X_F, AL4.Ref_obj ARG_X_C)
{
	AL4.Ref_obj LOC_M = C_Fun.NoneObj_C_Fun.hard_link;

	try {
		for (int COM_index508 = ((C_Type)ARG_X_C.Obj).F_Method.Count, COM_index509 = 0; COM_index509 < COM_index508; COM_index509++) {
			AL4.AL4_object.Object_assign_hard(ref LOC_M, ((C_Type)ARG_X_C.Obj).F_Method.get_obj(COM_index509).Obj);
			if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
				AL4.AL4_system.check_long_operation();
			}
			if (((C_Fun)ARG_X_F.Obj).F_Names.get_str(0).Equals(((C_Fun)LOC_M.Obj).F_Names.get_str(0))) {
				if (!((C_Compiler)THIS.hard_link.Obj).F_Functions_used.Contains(LOC_M)) {
					THIS.Do.M_collect_functions_used(LOC_M);
				}
				break;

			}
		}
	} finally {
		LOC_M.Ref_dec_hard();
	}
}

}
}
