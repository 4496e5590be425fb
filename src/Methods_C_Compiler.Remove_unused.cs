/*
 * Prunes the compiler's model of classes and methods. It removes unused static extern methods
 * (rule R2), unused methods that are neither static nor extern (rule R3) and unreferenced classes
 * (rule R4). Each rule is bounded by its own cap and by a total cap, both read from M_Maximum_op.
 * Both method passes take three steps over F_All_classes: pick candidates into a local list, run
 * M_collect_functions_used on every live method outside that list, then remove the candidates that
 * F_Functions_used still lacks. Each removal goes through M_report_remove_method and
 * M_remove_references_to_method. Methods of classes with F_Anyway set are never chosen for
 * removal.
 */
using System;

namespace AL4_project {
	public partial class Methods_C_Compiler : AL4.Methods_AL4_object {
		//
		public virtual void M_remove_unused_native_functions() {
			//
			AL4.DynAObjHard I_Functions_used_helper = new AL4.DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
			// F_Functions_used is copied into I_Functions_used_helper here and written back at the
			// end. On normal return it therefore holds the same entries as on entry, whatever the
			// collection step does to it in between.
			AL4.Ref_obj I_X_F = C_Fun.NoneObj_C_Fun.hard_link;
			// I_Useful holds the removal candidates picked in the first pass; the second and third
			// passes test membership in it.
			AL4.DynAObjHard I_Useful = new AL4.DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
			AL4.Ref_obj I_C = C_Type.NoneObj_C_Type.hard_link;
			int I_i = 0;
			AL4.Ref_obj I_M = C_Fun.NoneObj_C_Fun.hard_link;
			//
			try {
			I_Functions_used_helper.Delete_range(0,int.MaxValue);
			//
			for (int S_0 = ((C_Compiler)(THIS.hard_link.Obj)).F_Functions_used.Count, S_1 = (int)(0);(int)(S_1)<(int)(S_0);S_1+=1)
			{
				AL4.AL4_object.Object_assign_hard(ref I_X_F, ((C_Compiler)(THIS.hard_link.Obj)).F_Functions_used.get_obj((int)(S_1)).Obj);
				// The shared activity counter is decremented on every iteration, and
				// check_long_operation runs each time it drops below zero. This keeps long scans
				// under periodic check; the same line recurs in every loop below.
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				I_Functions_used_helper.Add(I_X_F);
			} //  for
			//
			I_Useful.Delete_range(0,int.MaxValue);
			//
			for (int S_2 = ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Count, S_3 = (int)(0);(int)(S_3)<(int)(S_2);S_3+=1)
			{
				AL4.AL4_object.Object_assign_hard(ref I_C, ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj((int)(S_3)).Obj);
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				//
				if (!((C_Type)(I_C.Obj)).F_Anyway) {
					//
					int S_4;
					// Methods are visited from the last index down to zero.
					for (I_i = (int)(((C_Type)(I_C.Obj)).F_Method.Count -1), S_4 = (int)(int)(-1);(int)(I_i) > S_4;I_i += -1)
					{
						if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
							// A method becomes a candidate only when its final name is not "-", it
							// has no F_Depends, it is not removed, its usage count is zero or
							// less, modifier bits 3 and 2 are both set, it is absent from
							// F_Functions_used, and both the R2 cap and the total R cap have room.
							// The counters only change in the third pass, so within this pass the
							// cap test gives the same answer for every method.
							AL4.AL4_object.Object_assign_hard(ref I_M, ((C_Type)(I_C.Obj)).F_Method.get_obj((int)(I_i)).Obj);
						//
							if (!("-".Equals(((C_Fun)(I_M.Obj)).F_Final_name))  // #more
							&& ((C_Fun)(I_M.Obj)).F_Depends.Count <= (int)(0)  //M2 #more
							&& !(((C_Fun)(I_M.Obj)).F_Removed) //M2 #more
							&& (int)(((C_Fun)(I_M.Obj)).F_Usage_count) <= (int)(0)  //M2    # more - functions like set_obj(...) for lists were not removed
							&& !(I_Useful.Contains(I_M))  //M2 in case when this function was found to be usefull
							&& ((C_Fun)(I_M.Obj)).F_Modifiers.get_bool((int)(3))  // static
							&& ((C_Fun)(I_M.Obj)).F_Modifiers.get_bool((int)(2))  // extern  (dynamic - for runtime)
							&& !(((C_Compiler)(THIS.hard_link.Obj)).F_Functions_used.Contains(I_M))
							&& !("-".Equals(((C_Fun)(I_M.Obj)).F_Final_name))  // #more
							&& (int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R2) < (int)(THIS.Do.M_Maximum_op("R2"))  // optimization by removing native functions
							&& ((int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R0) + (int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R1) + (int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R2) + (int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R3) + (int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R4)) < (int)(THIS.Do.M_Maximum_op("R"))
							 ) {
								// The Contains check in the condition above keeps I_Useful free of
								// duplicates.
								I_Useful.Add(I_M);
							} //M2
					} //  for
				} //M2!%
			} //  for
			//
			for (int S_5 = ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Count, S_6 = (int)(0);(int)(S_6)<(int)(S_5);S_6+=1)
			{
				// Second pass: collection runs for each method that is not removed, has nonzero
				// F_Usage_count and F_Count_ref, and is not a candidate. Candidates are left out,
				// so nothing is gathered from their own bodies.
				AL4.AL4_object.Object_assign_hard(ref I_C, ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj((int)(S_6)).Obj);
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				//
				if (!((C_Type)(I_C.Obj)).F_Anyway) {
					//
					int S_7;
					for (I_i = (int)(((C_Type)(I_C.Obj)).F_Method.Count -1), S_7 = (int)(int)(-1);(int)(I_i) > S_7;I_i += -1)
					{
						if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
							AL4.AL4_object.Object_assign_hard(ref I_M, ((C_Type)(I_C.Obj)).F_Method.get_obj((int)(I_i)).Obj);
						//
							if (!(((C_Fun)(I_M.Obj)).F_Removed) && (int)(((C_Fun)(I_M.Obj)).F_Usage_count) != (int)(0) && (int)(((C_Fun)(I_M.Obj)).F_Count_ref) != (int)(0) && !(I_Useful.Contains(I_M)))  // not removed -> collect functions and types used by this function
						{
								// A candidate that F_Functions_used contains after these calls is
								// spared in the third pass.
								THIS.Do.M_collect_functions_used(I_M); //M2
						}
					} //  for
				} //M2!%
			} //  for
			//
			for (int S_8 = ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Count, S_9 = (int)(0);(int)(S_9)<(int)(S_8);S_9+=1)
			{
				// Third pass: every candidate still absent from F_Functions_used is marked
				// removed, reported and counted. The caps are not rechecked here.
				AL4.AL4_object.Object_assign_hard(ref I_C, ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj((int)(S_9)).Obj);
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				//
				if (!((C_Type)(I_C.Obj)).F_Anyway) {
					//
					int S_10;
					for (I_i = (int)(((C_Type)(I_C.Obj)).F_Method.Count -1), S_10 = (int)(int)(-1);(int)(I_i) > S_10;I_i += -1)
					{
						if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
							AL4.AL4_object.Object_assign_hard(ref I_M, ((C_Type)(I_C.Obj)).F_Method.get_obj((int)(I_i)).Obj);
						//
						if (!(((C_Compiler)(THIS.hard_link.Obj)).F_Functions_used.Contains(I_M))
						 && I_Useful.Contains(I_M) 
							) {
							((C_Fun)(I_M.Obj.write)).F_Removed = true; //M2
							// Colour 14 is set before the report; M_report_remove_method resets it
							// to 7 only when it prints.
							THIS.Do.M_Console_color((int)(14));
							// The count passed is the value before the increment below, e.g. a run
							// starting at F_Count_R2 = 0 reports its first removal with 0.
							THIS.Do.M_report_remove_method(I_M,"R2",((C_Compiler)(THIS.hard_link.Obj)).F_Count_R2); //M2
							((C_Compiler)(THIS.hard_link.Obj.write)).F_Count_R2 = (int)((int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R2)+(int)(1)); //M2
							((C_Compiler)(THIS.hard_link.Obj.write)).F_Optimizations_count = (int)((int)(((C_Compiler)(THIS.hard_link.Obj)).F_Optimizations_count)+(int)(1)); //M2
							// Runs after the method is marked removed; it empties the bodies of
							// methods that call or use it.
							THIS.Do.M_remove_references_to_method(I_M);
						} //M2
					} //  for
				} //!%
			} //  for
			//
			((C_Compiler)(THIS.hard_link.Obj)).F_Functions_used.Clear();
			//
			for (int S_11 = I_Functions_used_helper.Count, S_12 = (int)(0);(int)(S_12)<(int)(S_11);S_12+=1)
			{
				// Restores the entries saved at the start, in their original order.
				AL4.AL4_object.Object_assign_hard(ref I_X_F, I_Functions_used_helper.get_obj((int)(S_12)).Obj);
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				((C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(I_X_F);
			} //  for
			} catch (System.OutOfMemoryException PE) {
				// An OutOfMemoryException is reported and swallowed unless Recursion_counter
				// exceeds 1. When swallowed, the removals already made stay, and the restoring
				// loop is skipped if the exception came before it.
				AL4.AL4_system.Any_exception(PE);
				if (AL4.AL4_system.Recursion_counter > 1) throw;
			} finally {
				// Runs on every exit path and releases the local lists and hard references taken
				// above.
				I_Functions_used_helper.Clear();
				I_X_F.Ref_dec_hard();
				I_Useful.Clear();
				I_C.Ref_dec_hard();
				I_M.Ref_dec_hard();
			}   //M2!%
		}
		/// <summary>
		/// Removes unused methods that are neither static nor extern (rule R3), using the same
		/// save, pick, collect, remove and restore scheme as M_remove_unused_native_functions.
		/// Unlike that method, the caps are checked in the removal pass against counters that rise
		/// with each removal. For example, with a maximum R3 of 5 and F_Count_R3 at 4, the first
		/// qualifying candidate is removed, the counter becomes 5, and every later candidate is
		/// kept.
		/// </summary>
		public virtual void M_remove_unused_final_methods() {
			AL4.DynAObjHard I_Functions_used_helper = new AL4.DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
			AL4.Ref_obj I_X_F = C_Fun.NoneObj_C_Fun.hard_link;
			AL4.DynAObjHard I_Useful = new AL4.DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
			AL4.Ref_obj I_ACL = C_Type.NoneObj_C_Type.hard_link;
			int I_i = 0;
			AL4.Ref_obj I_M = C_Fun.NoneObj_C_Fun.hard_link;
			AL4.DynAStr I_Parms = new AL4.DynAStr();
			//
			try {
			I_Functions_used_helper.Delete_range(0,int.MaxValue);
			//
			for (int S_13 = ((C_Compiler)(THIS.hard_link.Obj)).F_Functions_used.Count, S_14 = (int)(0);(int)(S_14)<(int)(S_13);S_14+=1)
			{
				AL4.AL4_object.Object_assign_hard(ref I_X_F, ((C_Compiler)(THIS.hard_link.Obj)).F_Functions_used.get_obj((int)(S_14)).Obj);
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				I_Functions_used_helper.Add(I_X_F);
			} //  for
			//
			I_Useful.Delete_range(0,int.MaxValue);
			//
			for (int S_15 = ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Count, S_16 = (int)(0);(int)(S_16)<(int)(S_15);S_16+=1)
			{
				AL4.AL4_object.Object_assign_hard(ref I_ACL, ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj((int)(S_16)).Obj);
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				//
				if (!((C_Type)(I_ACL.Obj)).F_Anyway) {
					//
					int S_17;
					for (I_i = (int)(((C_Type)(I_ACL.Obj)).F_Method.Count -1), S_17 = (int)(int)(-1);(int)(I_i) > S_17;I_i += -1)
					{
						if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
							// A candidate must not be a callback, must not have final name "-",
							// and must not be its class's constructor or destructor. Modifier bits
							// 18, 3 and 2 must all be clear, it must be absent from
							// F_Functions_used, and its getter field must not be marked
							// F_Used_for_w.
							AL4.AL4_object.Object_assign_hard(ref I_M, ((C_Type)(I_ACL.Obj)).F_Method.get_obj((int)(I_i)).Obj);
						//
							if (!(C_Compiler.M_is_callback(I_M))  // #more ! - callback method cannot be removed, because it is called indirectlly from NATIVE C/C++ code
							&& !("-".Equals(((C_Fun)(I_M.Obj)).F_Final_name))  // #more
							&& !((I_M.Obj) == (((C_Type)((C_Fun)(I_M.Obj)).Do.M_Class().Obj)).F_Construct.Obj)  // #more
							&& !((I_M.Obj) == (((C_Type)((C_Fun)(I_M.Obj)).Do.M_Class().Obj)).F_Destruct.Obj)  // #more
							&& !(((C_Fun)(I_M.Obj)).F_Modifiers.get_bool((int)(18))) // final
 							&& !(((C_Fun)(I_M.Obj)).F_Modifiers.get_bool((int)(3))) // not static
							&& !(((C_Fun)(I_M.Obj)).F_Modifiers.get_bool((int)(2))) // not extern
							&& !(((C_Compiler)(THIS.hard_link.Obj)).F_Functions_used.Contains(I_M))  // not evaluated yet - to be removed
							&& !((C_Var)(((C_Fun)(I_M.Obj)).F_Getter_field_.Obj)).F_Used_for_w // no getter field for some write accesss to the variable
							) {
								// It must also have no getter method, or one that F_Functions_used
								// does not contain.
								if (AL4.AL4_system.Is_none(((C_Fun)(I_M.Obj)).F_Getter_method_) || !(((C_Compiler)(THIS.hard_link.Obj)).F_Functions_used.Contains(((C_Fun)(I_M.Obj)).F_Getter_method_))) {
									// I_Parms is emptied before each call, so M_Overridden
									// receives an empty exception list and examines every
									// descendant class.
									I_Parms.Delete_range(0,int.MaxValue);
									// Only methods with no ancestor qualify, and only when no
									// class derived from this one declares a method under the same
									// name.
									if (AL4.AL4_system.Is_none(((C_Fun)(I_M.Obj)).F_Ancestor_)  //M2
										&& !(THIS.Do.M_Overridden(((C_Fun)(I_M.Obj)).F_Names.get_str((int)(0)),((C_Type)(I_ACL.Obj)).F_Names.get_str((int)(0)), I_Parms))) {
										I_Useful.Add(I_M);
									}
								} //#more
							} //M2
					} //  for
				} //M2!%
			} //  for
			//
			for (int S_18 = ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Count, S_19 = (int)(0);(int)(S_19)<(int)(S_18);S_19+=1)
			{
				AL4.AL4_object.Object_assign_hard(ref I_ACL, ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj((int)(S_19)).Obj);
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				//
				if (!((C_Type)(I_ACL.Obj)).F_Anyway) {
					//
					int S_20;
					for (I_i = (int)(((C_Type)(I_ACL.Obj)).F_Method.Count -1), S_20 = (int)(int)(-1);(int)(I_i) > S_20;I_i += -1)
					{
						if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
							AL4.AL4_object.Object_assign_hard(ref I_M, ((C_Type)(I_ACL.Obj)).F_Method.get_obj((int)(I_i)).Obj);
						//
							if (!(C_Compiler.M_is_callback(I_M)) // #more
							&& !("-".Equals(((C_Fun)(I_M.Obj)).F_Final_name))  // #more
							&& !(((C_Fun)(I_M.Obj)).F_Removed)
							&& (int)(((C_Fun)(I_M.Obj)).F_Usage_count) != (int)(0) && (int)(((C_Fun)(I_M.Obj)).F_Count_ref) != (int)(0) && !(I_Useful.Contains(I_M))) {
								// Same collection step as the native pass, but callbacks and
								// methods with final name "-" are also skipped here.
								THIS.Do.M_collect_functions_used(I_M);
							} //M2
					} //  for
				} //M2!%
			} //  for
			//
			for (int S_21 = ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Count, S_22 = (int)(0);(int)(S_22)<(int)(S_21);S_22+=1)
			{
				AL4.AL4_object.Object_assign_hard(ref I_ACL, ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj((int)(S_22)).Obj);
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				//
				if (!((C_Type)(I_ACL.Obj)).F_Anyway) {
					//
					int S_23;
					for (I_i = (int)(((C_Type)(I_ACL.Obj)).F_Method.Count -1), S_23 = (int)(int)(-1);(int)(I_i) > S_23;I_i += -1)
					{
						if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
							// Constructor and destructor are excluded again here. The caps are
							// read after each removal has raised F_Count_R3, so removals stop
							// partway through the pass once a cap is reached.
							AL4.AL4_object.Object_assign_hard(ref I_M, ((C_Type)(I_ACL.Obj)).F_Method.get_obj((int)(I_i)).Obj);
						//
						if (!(((C_Compiler)(THIS.hard_link.Obj)).F_Functions_used.Contains(I_M))
						 && I_Useful.Contains(I_M) 
						 && !((I_M.Obj) == (((C_Type)((C_Fun)(I_M.Obj)).Do.M_Class().Obj)).F_Construct.Obj)  // #more
						 && !((I_M.Obj) == (((C_Type)((C_Fun)(I_M.Obj)).Do.M_Class().Obj)).F_Destruct.Obj)  // #more
							&& (int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R3) < (int)(THIS.Do.M_Maximum_op("R3"))  // optimization by removing final functions or constructors #more
							&& ((int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R0) + (int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R1) + (int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R2) + (int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R3) + (int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R4)) < (int)(THIS.Do.M_Maximum_op("R")) // maximal total optimizations
							) {
							((C_Fun)(I_M.Obj.write)).F_Removed = true; //M2
							// Colour 6 marks R3 removals; the reset to 7 after the report happens
							// whether or not the report printed.
							THIS.Do.M_Console_color((int)(6));
							THIS.Do.M_report_remove_method(I_M,"R3",((C_Compiler)(THIS.hard_link.Obj)).F_Count_R3); //M2
							THIS.Do.M_Console_color((int)(7));  // wiki report function instance removing
							((C_Compiler)(THIS.hard_link.Obj.write)).F_Count_R3 = (int)((int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R3)+(int)(1)); //M2
							((C_Compiler)(THIS.hard_link.Obj.write)).F_Optimizations_count = (int)((int)(((C_Compiler)(THIS.hard_link.Obj)).F_Optimizations_count)+(int)(1)); //M2
							// Empties the bodies of any methods that still call or use the removed
							// method.
							THIS.Do.M_remove_references_to_method(I_M);
						} //M2
					} //  for
				} //M2!%
			} //  for
			//
			((C_Compiler)(THIS.hard_link.Obj)).F_Functions_used.Clear();
			//
			for (int S_24 = I_Functions_used_helper.Count, S_25 = (int)(0);(int)(S_25)<(int)(S_24);S_25+=1)
			{
				AL4.AL4_object.Object_assign_hard(ref I_X_F, I_Functions_used_helper.get_obj((int)(S_25)).Obj);
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				((C_Compiler)THIS.hard_link.Obj.write).F_Functions_used.Add(I_X_F);
			} //  for
			} catch (System.OutOfMemoryException PE) {
				// Same OutOfMemoryException handling as the native pass: reported, and rethrown
				// only when Recursion_counter exceeds 1.
				AL4.AL4_system.Any_exception(PE);
				if (AL4.AL4_system.Recursion_counter > 1) throw;
			} finally {
				I_Functions_used_helper.Clear();
				I_X_F.Ref_dec_hard();
				I_Useful.Clear();
				I_ACL.Ref_dec_hard();
				I_M.Ref_dec_hard();
				// I_Parms is cleared with the other locals whichever way the method exits.
				I_Parms.Clear();
			}   //M2!%
		}
		/// <summary>
		/// Scans every method of every class in F_All_classes, including classes with F_Anyway set.
		/// A method that lists X_M in F_Call_functions_ or F_Use_functions_ loses its F_Block and
		/// both lists, so its whole body is dropped rather than just the call. X_M's own entry is
		/// included if it lists itself. Exceptions reach the caller; the finally only releases the
		/// two references.
		/// </summary>
		public virtual void M_remove_references_to_method(AL4.Ref_obj X_M) {
			AL4.Ref_obj I_C = C_Type.NoneObj_C_Type.hard_link;
			AL4.Ref_obj I_F = C_Fun.NoneObj_C_Fun.hard_link;
			//
			try {
			for (int S_26 = ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Count, S_27 = (int)(0);(int)(S_27)<(int)(S_26);S_27+=1)
			{
				AL4.AL4_object.Object_assign_hard(ref I_C, ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj((int)(S_27)).Obj);
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				//
				for (int S_28 = ((C_Type)(I_C.Obj)).F_Method.Count, S_29 = (int)(0);(int)(S_29)<(int)(S_28);S_29+=1)
				{
					AL4.AL4_object.Object_assign_hard(ref I_F, ((C_Type)(I_C.Obj)).F_Method.get_obj((int)(S_29)).Obj);
					if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
						//
					if (((C_Fun)(I_F.Obj)).F_Call_functions_.Contains(X_M) || ((C_Fun)(I_F.Obj)).F_Use_functions_.Contains(X_M)) {  //M?
						// Callers with modifier bit 12 set keep their body and lists untouched.
						if (!(((C_Fun)(I_F.Obj)).F_Modifiers.get_bool((int)(12)))) {
							((C_Fun)(I_F.Obj)).F_Block.Clear();					
							((C_Fun)(I_F.Obj)).F_Call_functions_.Clear();					
							((C_Fun)(I_F.Obj)).F_Use_functions_.Clear();					
						}
					}
				} //  for
			} //  for
			} finally {
				I_C.Ref_dec_hard();
				I_F.Ref_dec_hard();
			}   //M2!%
		}
		//
		public virtual void M_remove_unused_classes() {
			// Removes classes (rule R4) while walking F_All_classes from last to first, so that
			// F_All_classes.Delete(I_i) never shifts an index still to be visited. For example,
			// with five classes, deleting index 3 moves the class at index 4 down to 3, which has
			// already been visited.
			int I_i = 0;
			// I_X_C is the class considered for removal; I_XX_C is each class scanned for
			// references to it.
			AL4.Ref_obj I_X_C = C_Type.NoneObj_C_Type.hard_link;
			AL4.Ref_obj I_XX_C = C_Type.NoneObj_C_Type.hard_link;
			//
			THIS.hard_link.Count += (int)(2); //M2
			// The compiler link's count is raised just before this try and lowered by Ref_dec_hard
			// in the finally.
			try {
			int S_30;
			for (I_i = (int)(((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Count -1), S_30 = (int)(int)(-1);(int)(I_i) > S_30;I_i += -1)
			{
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				AL4.AL4_object.Object_assign_hard(ref I_X_C, ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj((int)(I_i)).Obj);
				//
				if (!((C_Type)(I_X_C.Obj)).F_Modifiers.get_bool((int)(1)) || ((C_Type)(I_X_C.Obj)).F_Structures_.Count <= (int)(0)) { //#more: structure??
					// A class qualifies only when its modifier bit 1 is clear or it has no
					// structures, it is not a translation, F_Anyway is not set, and no used class
					// descends from it.
					if (!(((C_Type)(I_X_C.Obj)).F_Is_translation) // M2 "object" needed
						&& !(((C_Type)(I_X_C.Obj)).F_Anyway) //M2 needed for query to used
						&& !(THIS.Do.M_has_used_descendant(I_X_C))) {
						//
						bool I_referenced = false;
						// The reference scan also covers the candidate class itself and stops at
						// the first class whose methods call its functions or use its types.
						for (int S_31 = ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Count, S_32 = (int)(0);(int)(S_32)<(int)(S_31);S_32+=1)
						{
							AL4.AL4_object.Object_assign_hard(ref I_XX_C, ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj((int)(S_32)).Obj);
							if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
							//
							if (C_Compiler.M_class_methods_call_functions_of_class(I_XX_C,I_X_C) || C_Compiler.M_class_methods_use_types_of_class(I_XX_C,I_X_C)) {
								I_referenced = true;
								break;
							}//M2#fce break
						} //  for
						//
						if (!I_referenced
							&& !(((C_Compiler)(THIS.hard_link.Obj)).F_Classes_used.Contains(I_X_C))
							&& (int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R4) < (int)(THIS.Do.M_Maximum_op("R4"))  // optimization by removing classes
							&& ((int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R0) + (int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R1) + (int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R2) + (int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R3) + (int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R4)) < (int)(THIS.Do.M_Maximum_op("R"))  // maximal total optimizations
							 && ((C_Type)(I_X_C.Obj)).F_Structures_.Count == (int)(0)
							 && ((C_Type)(I_X_C.Obj)).F_Const.Count == (int)(0)  // its constants are named C_X.K_...
							 ) {
							// Reached only when the class is unreferenced, absent from
							// F_Classes_used, has no structures and no constants, and both the R4
							// cap and the total cap have room. Because F_Count_R4 rises with each
							// removal, classes stop being removed once a cap is reached.
							THIS.Do.M_Console_color((int)(12));
							// Class removals are always printed, unlike method reports, which
							// depend on verbosity and caps.
							AL4.AL4_system.Write(" removing unused class: "+((C_Type)(I_X_C.Obj)).Do.M_Whole_name()+"\r\n");  // wiki report class removing
							// The counters are then raised, and the class entry is appended to
							// F_Removed_classes before it is deleted from F_All_classes.
							THIS.Do.M_Console_color((int)(7));  // wiki report function instance removing
							((C_Compiler)(THIS.hard_link.Obj.write)).F_Count_R4 = (int)((int)(((C_Compiler)(THIS.hard_link.Obj)).F_Count_R4)+(int)(1)); //M2
							((C_Compiler)(THIS.hard_link.Obj.write)).F_Optimizations_count = (int)((int)(((C_Compiler)(THIS.hard_link.Obj)).F_Optimizations_count)+(int)(1)); //M2
							((C_Compiler)(THIS.hard_link.Obj.write)).F_Removed_classes.Add(((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj((int)(I_i)));
							((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Delete((int)(I_i));
						} //M2
					} //M2!%
				} //M2!%
			} //  for
			} catch (System.OutOfMemoryException PE) {
				// OutOfMemoryException is reported and rethrown only when Recursion_counter
				// exceeds 1; classes already deleted stay deleted.
				AL4.AL4_system.Any_exception(PE);
				if (AL4.AL4_system.Recursion_counter > 1) throw;
			} finally {
				THIS.hard_link.Ref_dec_hard(); //M2
				I_X_C.Ref_dec_hard();
				I_XX_C.Ref_dec_hard();
			}   //M2!%
		}
		/// <summary>
		/// Returns true as soon as a class in F_Classes_used other than X_C itself descends from
		/// X_C, according to M_Is_descend. X_C being used itself does not count here;
		/// M_remove_unused_classes checks that separately against F_Classes_used.
		/// </summary>
		public virtual bool M_has_used_descendant(AL4.Ref_obj X_C) {
			bool R = false;
			AL4.Ref_obj I_X_C = C_Type.NoneObj_C_Type.hard_link;
			//
			try {
			for (int S_33 = ((C_Compiler)(THIS.hard_link.Obj)).F_Classes_used.Count, S_34 = (int)(0);(int)(S_34)<(int)(S_33);S_34+=1)
			{
				AL4.AL4_object.Object_assign_hard(ref I_X_C, ((C_Compiler)(THIS.hard_link.Obj)).F_Classes_used.get_obj((int)(S_34)).Obj);
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				if (!((I_X_C.Obj) == (X_C.Obj)) && ((C_Type)(I_X_C.Obj)).Do.M_Is_descend(X_C, THIS.hard_link)) {
					R = true;
					return R;
				}
			} //  for
			//
			return R;
			} finally {
				// Releases the loop reference on both the early and the normal return.
				I_X_C.Ref_dec_hard();
			}   //M2!%
		}
		/// <summary>
		/// Takes X_M out of its class's F_Method by overwriting its slot with the none object, so
		/// the indices of the other methods do not move. The method is then stored at the same
		/// index in F_Removed_method, keeping the two lists parallel by index.
		/// </summary>
		public virtual void M_report_remove_method(AL4.Ref_obj X_M,string X_Rule,int X_Count) {
			int I_r = 0;
			int I_j = 0;
			//
			try {
				//
			I_r = (int)(((C_Type)((C_Fun)(X_M.Obj)).Do.M_Class().Obj).F_Method.IndexOf(X_M));
			((C_Type)((C_Fun)(X_M.Obj)).Do.M_Class().Obj.write).F_Method.set_obj((int)(I_r),C_Fun.NoneObj_C_Fun.hard_link); // removed
			//
			int S_35;
			// Pads F_Removed_method with none objects up to length r+1. For example, with r = 3
			// and a count of 1, entries are added at 1, 2 and 3, giving a count of 4; nothing is
			// added when the list is already long enough.
			for (I_j = (int)(((C_Type)((C_Fun)(X_M.Obj)).Do.M_Class().Obj).F_Removed_method.Count), S_35 = (int)(I_r+1);(int)(I_j) < (int)(S_35);I_j+=1)
			{
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				((C_Type)((C_Fun)(X_M.Obj)).Do.M_Class().Obj.write).F_Removed_method.Add(C_Fun.NoneObj_C_Fun.hard_link);
			} //  for
			//
			((C_Type)((C_Fun)(X_M.Obj)).Do.M_Class().Obj.write).F_Removed_method.set_obj((int)(I_r),X_M);
			((C_Fun)(X_M.Obj.write)).F_Removed = true;
			// Silent unless F_Verbose2 is set or either the cap for X_Rule or the cap for
			// Single_symbol(X_Rule, 0) differs from int.MaxValue. The bookkeeping above is done
			// either way.
			if (!(((C_Compiler)(THIS.hard_link.Obj)).F_Verbose2) && THIS.Do.M_Maximum_op(X_Rule) == int.MaxValue && THIS.Do.M_Maximum_op(AL4.AL4_system.Single_symbol(X_Rule,(int)(0))) == int.MaxValue) return;
			// The message combines the class's first name, the method's whole name, the rule, the
			// usage count and X_Count, with localized labels taken from entries 41 to 43 after
			// First_localize_item.
			AL4.AL4_system.Write("removing function: "+((C_Type)((C_Fun)(X_M.Obj)).Do.M_Class().Obj).F_Names.get_str((int)(0))+"."+((C_Fun)(X_M.Obj)).Do.M_Whole_name()+" ("+AL4.AL4_system.Localize_str[(int)(41+C_Compiler.First_localize_item)]+": "+X_Rule+", "+AL4.AL4_system.Localize_str[(int)(42+C_Compiler.First_localize_item)]+":"+AL4.AL4_system.Str(((C_Fun)(X_M.Obj)).F_Usage_count)+") "+AL4.AL4_system.Localize_str[(int)(43+C_Compiler.First_localize_item)]+": "+AL4.AL4_system.Str(X_Count)+"\r\n"); // RULES
			THIS.Do.M_Console_color((int)(7));  // wiki report function instance removing
			} catch (System.OutOfMemoryException PE) {
				// OutOfMemoryException is reported and rethrown only when Recursion_counter
				// exceeds 1.
				AL4.AL4_system.Any_exception(PE);
				if (AL4.AL4_system.Recursion_counter > 1) throw;
			}   //M2!%
		}
		/// <summary>
		/// Returns true if some class deriving from the class whose first name is X_Base_class
		/// declares a method that matches X_Method. Classes named in X_Except are skipped, as is
		/// the base class itself. Returns false when no class has that first name.
		/// </summary>
		public virtual bool M_Overridden(string X_Method, string X_Base_class, AL4.ArrayStr X_Except) {
			bool R = false;
			AL4.Ref_obj I_X_C = C_Type.NoneObj_C_Type.hard_link;
			AL4.Ref_obj I_Base_C = C_Type.NoneObj_C_Type.hard_link;
			AL4.Ref_obj I_X_M = C_Fun.NoneObj_C_Fun.hard_link;
			//
			try {
			for (int S_36 = ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Count, S_37 = (int)(0);(int)(S_37)<(int)(S_36);S_37+=1)
			{
				AL4.AL4_object.Object_assign_hard(ref I_X_C, ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj((int)(S_37)).Obj);
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				// The first class whose first name matches is taken as the base; later classes
				// with the same first name are ignored.
				if (X_Base_class.Equals(((C_Type)(I_X_C.Obj)).F_Names.get_str((int)(0)))) {
					AL4.AL4_object.Object_assign_hard(ref I_Base_C, I_X_C.Obj);
					break;//M2#fce break
				}
			} //  for
			//
			if (AL4.AL4_system.Is_none(I_Base_C)) return R;
			//
			for (int S_38 = ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.Count, S_39 = (int)(0);(int)(S_39)<(int)(S_38);S_39+=1)
			{
				// Second scan: only classes that M_Is_descend reports as descendants of the base
				// are searched.
				AL4.AL4_object.Object_assign_hard(ref I_X_C, ((C_Compiler)(THIS.hard_link.Obj)).F_All_classes.get_obj((int)(S_39)).Obj);
				if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
				if (!X_Except.Contains(((C_Type)(I_X_C.Obj)).F_Names.get_str((int)(0))) && !((I_X_C.Obj) == (I_Base_C.Obj)) && ((C_Type)(I_X_C.Obj)).Do.M_Is_descend(I_Base_C, THIS.hard_link)) {
					for (int S_40 = ((C_Type)(I_X_C.Obj)).F_Method.Count, S_41 = (int)(0);(int)(S_41)<(int)(S_40);S_41+=1)
					{
						AL4.AL4_object.Object_assign_hard(ref I_X_M, ((C_Type)(I_X_C.Obj)).F_Method.get_obj((int)(S_41)).Obj);
						if ((AL4.AL4_system.global_activity_counter -= 1) < 0) AL4.AL4_system.check_long_operation();
						// X_Method is trimmed before comparing, but the names it is compared with
						// are not. A method matches on its own first name or on its ancestor's
						// first name.
						if (C_String_functions.M_Trim(X_Method).Equals(((C_Fun)(I_X_M.Obj)).F_Names.get_str((int)(0))) || C_String_functions.M_Trim(X_Method).Equals(((C_Fun)(((C_Fun)(I_X_M.Obj)).F_Ancestor_.Obj)).F_Names.get_str((int)(0)))) { // an OVERRIDE can name its ancestor by another of its names
							R = true;
							return R;
						}
					} //  for
				} //M2!%
			} //  for
			// Reached when no descendant declares a matching method.
			return R;
			} finally {
				I_X_C.Ref_dec_hard();
				I_Base_C.Ref_dec_hard();
				I_X_M.Ref_dec_hard();
			}   //M2!%
		}
		/// <summary>
		/// Returns the current F_total_copy_var as a string and then increments it. For example, at
		/// 5 it returns "5" and leaves 6, so successive calls give distinct indices.
		/// </summary>
		public virtual string M_Next_copy_var_idx() {
			string R = "";
			//
			R = AL4.AL4_system.Str(((C_Compiler)(THIS.hard_link.Obj)).F_total_copy_var);
			((C_Compiler)(THIS.hard_link.Obj.write)).F_total_copy_var = (int)((int)(((C_Compiler)(THIS.hard_link.Obj)).F_total_copy_var)+(int)(1));
			return R;
		}
	}
}
