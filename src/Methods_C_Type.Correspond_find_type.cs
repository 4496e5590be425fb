/*
 * Resolves the type names written in a parsed type into type objects. M_Correspond works through
 * the type's base clause, its structures' fields, its own fields, constants, methods and tests,
 * and fills each empty type link from its name with M_Find_type or M_Find_enum. During this it
 * sets the compiler's current class, and per method the current function, and restores both
 * afterwards, because the lookups read them. M_Find_type resolves qualified names, brace-wrapped
 * names, imports and test imports, and built-in type names. M_Can_be_imported and M_Use_imported
 * record in this type which types it specifies by qualified name, reaches outside itself, or
 * actually uses from its imports.
 */
using System;
using System.Linq;

namespace AL4_project
{
 	public partial class Methods_C_Type : AL4.Methods_AL4_object
	{
		/// <summary>
		/// Returns at once for translation types. The F_corresponded flag is set before any lookup,
		/// so any later call on the same type, including one made while this call is still running,
		/// returns without doing the work again. The four local links are released in the outer
		/// finally.
		/// </summary>
		public virtual void M_Correspond(){AL4.Ref_obj LD_struct = C_Type.NoneObj_C_Type.hard_link;AL4.Ref_obj LD_field = C_Var.NoneObj_C_Var.hard_link;AL4.Ref_obj LD_const = C_Var.NoneObj_C_Var.hard_link;AL4.Ref_obj LD_fun = C_Fun.NoneObj_C_Fun.hard_link;try{if (((C_Type)THIS.hard_link.Obj).F_Is_translation) return;
		if (((C_Type)THIS.hard_link.Obj).F_corresponded) {

			return ;
		}

		((C_Type)THIS.hard_link.Obj.write).F_corresponded = true;

		// Saves the compiler's current class and makes this type current for the duration. Lookups
		// such as the any-case test in M_Find_type read the current class. The finally below puts
		// the saved class back even if a lookup throws.
		AL4.Ref_obj D_stored__current_class = C_Type.NoneObj_C_Type.hard_link;
		AL4.AL4_object.Object_assign_hard(ref D_stored__current_class,((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_class.Obj);
		try{
			AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_class, THIS.hard_link.Obj);

			// A positive F_base_line marks a recorded base clause. The parser is moved to the
			// start of that line and must read BASE CLASS followed by a colon. The type name
			// scanned after the colon is then resolved and stored as a weak link in F_Base_.
			if (((C_Type)THIS.hard_link.Obj).F_base_line > 0) {
				((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write)).F_Line = ((C_Type)THIS.hard_link.Obj).F_base_line;
				((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write)).F_Pos = 0;
				((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj)).Do.M_Wait("BASE");
				((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj)).Do.M_Wait("CLASS");
				((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj)).Do.M_Symbol(":");
				AL4.AL4_object.Object_assign_weak(ref ((C_Type)THIS.hard_link.Obj.write).F_Base_, THIS.Do.M_Find_type(((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj)).Do.M_Scan_type()).Obj);
			}

			// Types the fields of nested structures first. Only fields whose type link is still
			// none are resolved, so running this again leaves fields that are already typed
			// unchanged.
			for(int D_iterator1_ = ((C_Type)THIS.hard_link.Obj).F_Structures_.Count, D_j = 0;D_j < D_iterator1_; D_j++){
    AL4.AL4_object.Object_assign_hard(ref LD_struct, ((C_Type)THIS.hard_link.Obj).F_Structures_.get_obj(D_j).Obj);if (--AL4.AL4_system.global_activity_counter < 0){AL4.AL4_system.check_long_operation();};
				for(int D_iterator2_ = ((C_Type)LD_struct.Obj).F_Field.Count, D_i = 0;D_i < D_iterator2_; D_i++){
      AL4.AL4_object.Object_assign_hard(ref LD_field, ((C_Type)LD_struct.Obj).F_Field.get_obj(D_i).Obj);if (--AL4.AL4_system.global_activity_counter < 0){AL4.AL4_system.check_long_operation();};
					if (AL4.AL4_system.Is_none(((C_Var)LD_field.Obj).F_Type_)) {
						((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write)).F_Line = ((C_Var)LD_field.Obj).F_Line;
						AL4.AL4_object.Object_assign_weak(ref ((C_Var)LD_field.Obj.write).F_Type_, THIS.Do.M_Find_type(((C_Var)LD_field.Obj).F_Type_n).Obj);
						
						// For a fixed field with a non-empty size name, the size name is resolved
						// as an enum, with structures not searched and errors reported.
						if (((C_Var)LD_field.Obj).F_Is_fixed && !"".Equals(((C_Var)LD_field.Obj).F_Size_n)) {
							AL4.AL4_object.Object_assign_weak(ref ((C_Var)LD_field.Obj.write).F_Size_type_, THIS.Do.M_Find_enum(((C_Var)LD_field.Obj).F_Size_n, false, true).Obj);
						}
					}
				}
			}

			// Own fields take the same path as structure fields. In addition, each resolved type
			// is passed to M_Can_be_imported, so qualified and outer types are recorded.
			for(int D_iterator3_ = ((C_Type)THIS.hard_link.Obj).F_Field.Count, D_i = 0;D_i < D_iterator3_; D_i++){
    AL4.AL4_object.Object_assign_hard(ref LD_field, ((C_Type)THIS.hard_link.Obj).F_Field.get_obj(D_i).Obj);if (--AL4.AL4_system.global_activity_counter < 0){AL4.AL4_system.check_long_operation();};
				if (AL4.AL4_system.Is_none(((C_Var)LD_field.Obj).F_Type_)) {
					((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write)).F_Line = ((C_Var)LD_field.Obj).F_Line;
					AL4.AL4_object.Object_assign_weak(ref ((C_Var)LD_field.Obj.write).F_Type_, THIS.Do.M_Find_type(((C_Var)LD_field.Obj).F_Type_n).Obj);
					THIS.Do.M_Can_be_imported(((C_Var)LD_field.Obj).F_Type_, ((C_Var)LD_field.Obj).F_Type_n);
					// The size name goes to the enum lookup only when its first symbol is not a
					// digit or '*'. For example "16" and "*" are skipped, while a name such as
					// "Colors" is resolved through M_Find_enum.
					if (((C_Var)LD_field.Obj).F_Is_fixed && !"".Equals(((C_Var)LD_field.Obj).F_Size_n) && !"0123456789*".Contains(AL4.AL4_system.Single_symbol(((C_Var)LD_field.Obj).F_Size_n, 0))) {
						AL4.AL4_object.Object_assign_weak(ref ((C_Var)LD_field.Obj.write).F_Size_type_, THIS.Do.M_Find_enum(((C_Var)LD_field.Obj).F_Size_n, false, true).Obj);
					}
					// A weak field whose resolved type has kind 7 is reported through the parser
					// as an error.
					if (((C_Var)LD_field.Obj).Do.M_Is_weak() && ((C_Type)(((C_Var)LD_field.Obj).F_Type_.Obj)).F_Kind == 7) {
						((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj)).Do.M_Err("Structures can not referenced with weak links");
					}
				}
			}

			// Constants set the parser line before the type check, so later errors point at the
			// constant. The item loop below runs even when the constant was already typed, so
			// every array item ends up with the constant's own type.
			for(int D_iterator4_ = ((C_Type)THIS.hard_link.Obj).F_Const.Count, D_i = 0;D_i < D_iterator4_; D_i++){
    AL4.AL4_object.Object_assign_hard(ref LD_const, ((C_Type)THIS.hard_link.Obj).F_Const.get_obj(D_i).Obj);if (--AL4.AL4_system.global_activity_counter < 0){AL4.AL4_system.check_long_operation();};
				((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write)).F_Line = ((C_Var)LD_const.Obj).F_Line;
				if (AL4.AL4_system.Is_none(((C_Var)LD_const.Obj).F_Type_)) {
					AL4.AL4_object.Object_assign_weak(ref ((C_Var)LD_const.Obj.write).F_Type_, THIS.Do.M_Find_type(((C_Var)LD_const.Obj).F_Type_n).Obj);
				}
				for(int D_k = 0; D_k < ((C_Var)LD_const.Obj).F_Items_.Count; D_k++) // items of a constant array (assign_array_of_const)
					AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Var)LD_const.Obj).F_Items_.get_obj(D_k).Obj.write).F_Type_, ((C_Var)LD_const.Obj).F_Type_.Obj);
			}

			// Methods and tests are typed one function at a time by M_method_correspond_types,
			// which sets the compiler's current function while it works.
			for(int D_iterator5_ = ((C_Type)THIS.hard_link.Obj).F_Method.Count, D_i = 0;D_i < D_iterator5_; D_i++){
    AL4.AL4_object.Object_assign_hard(ref LD_fun, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj(D_i).Obj);if (--AL4.AL4_system.global_activity_counter < 0){AL4.AL4_system.check_long_operation();};
				THIS.Do.M_method_correspond_types(LD_fun);
			}

			for(int D_iterator6_ = ((C_Type)THIS.hard_link.Obj).F_Test.Count, D_i = 0;D_i < D_iterator6_; D_i++){
    AL4.AL4_object.Object_assign_hard(ref LD_fun, ((C_Type)THIS.hard_link.Obj).F_Test.get_obj(D_i).Obj);if (--AL4.AL4_system.global_activity_counter < 0){AL4.AL4_system.check_long_operation();};
				THIS.Do.M_method_correspond_types(LD_fun);
			}

		}


		finally {AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_class, D_stored__current_class.Obj);}
		}finally{LD_struct.Ref_dec_hard();LD_field.Ref_dec_hard();LD_const.Ref_dec_hard();LD_fun.Ref_dec_hard();}}
		/// <summary>
		/// A name containing a dot was written in qualified form, and its type is added once to
		/// F_Specified_. A type of kind 4 whose base is not this type, or of kind 7 declared in
		/// another class, is added once to F_Outer_. An out-of-memory error is reported and
		/// rethrown only when the call is nested.
		/// </summary>
		public virtual void M_Can_be_imported(AL4.Ref_obj X_T,string X_N){try{if (X_N.Contains(".") && !((C_Type)THIS.hard_link.Obj).F_Specified_.Contains(X_T)) ((C_Type)THIS.hard_link.Obj.write).F_Specified_.Add(X_T);
		if ((((C_Type)X_T.Obj).F_Kind == 4 && ((C_Type)X_T.Obj).F_Base_.Obj != THIS.hard_link.Obj) || (((C_Type)X_T.Obj).F_Kind == 7 && ((C_Type)X_T.Obj).F_In_class_.Obj != THIS.hard_link.Obj)) {
			if (!((C_Type)THIS.hard_link.Obj).F_Outer_.Contains(X_T)) ((C_Type)THIS.hard_link.Obj.write).F_Outer_.Add(X_T);
		}
		}catch(System.OutOfMemoryException e1){AL4.AL4_system.Any_exception(e1);if (AL4.AL4_system.Recursion_counter > 1) throw;}}
		/// <summary>
		/// Functions with a non-empty F_Overloaded_ list are skipped. Otherwise the compiler's
		/// current function is swapped for X_F and restored in the finally. M_Find_type reads it to
		/// decide whether test imports apply, and M_Find_enum reads it for the modifier checks.
		/// </summary>
		public virtual void M_method_correspond_types(AL4.Ref_obj X_F){AL4.Ref_obj LD_param = C_Var.NoneObj_C_Var.hard_link;try{if (((C_Fun)X_F.Obj).F_Overloaded_.Count > 0) return ; 
		AL4.Ref_obj D_stored__current_fun = C_Fun.NoneObj_C_Fun.hard_link;
		AL4.AL4_object.Object_assign_hard(ref D_stored__current_fun,((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_fun.Obj);
		try{
			AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_fun, X_F.Obj);
			((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write)).F_Line = ((C_Fun)X_F.Obj).F_Line_start;
			for(int D_iterator1_ = ((C_Fun)X_F.Obj).F_Param.Count, D_i = 0;D_i < D_iterator1_; D_i++){
    AL4.AL4_object.Object_assign_hard(ref LD_param, ((C_Fun)X_F.Obj).F_Param.get_obj(D_i).Obj);if (--AL4.AL4_system.global_activity_counter < 0){AL4.AL4_system.check_long_operation();};
				if (AL4.AL4_system.Is_none(((C_Var)LD_param.Obj).F_Type_)) {
					AL4.AL4_object.Object_assign_weak(ref ((C_Var)LD_param.Obj.write).F_Type_, THIS.Do.M_Find_type(((C_Var)LD_param.Obj).F_Type_n).Obj);
					THIS.Do.M_Can_be_imported(((C_Var)LD_param.Obj).F_Type_, ((C_Var)LD_param.Obj).F_Type_n);

					if (((C_Var)LD_param.Obj).F_Is_fixed && !"".Equals(((C_Var)LD_param.Obj).F_Size_n)) {
						AL4.AL4_object.Object_assign_weak(ref ((C_Var)LD_param.Obj.write).F_Size_type_, THIS.Do.M_Find_enum(((C_Var)LD_param.Obj).F_Size_n, false, true).Obj);
					}
				}


			}

			// The result variable is typed only when the function has one and its type is still
			// none.
			if (!AL4.AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result) && AL4.AL4_system.Is_none(((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_)) {
				AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_Type_, THIS.Do.M_Find_type(((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_n).Obj);
				THIS.Do.M_Can_be_imported(((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_, ((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_n);
			}
		}


		finally {AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(THIS.Do.M_comp().Obj.write)).F_Current_fun, D_stored__current_fun.Obj);}
		}finally{LD_param.Ref_dec_hard();}}
		/// <summary>
		/// Compares X_C by identity with each entry in F_Import_. On the first match it records X_C
		/// once in F_Used_imports_ and returns; a type that is not imported leaves the list
		/// unchanged.
		/// </summary>
		public virtual void M_Use_imported(AL4.Ref_obj X_C){AL4.Ref_obj LD_import = C_Type.NoneObj_C_Type.hard_link;try{try {
			for(int D_iterator1_ = ((C_Type)THIS.hard_link.Obj).F_Import_.Count, D_i = 0;D_i < D_iterator1_; D_i++){
    AL4.AL4_object.Object_assign_hard(ref LD_import, ((C_Type)THIS.hard_link.Obj).F_Import_.get_obj(D_i).Obj);if (--AL4.AL4_system.global_activity_counter < 0){AL4.AL4_system.check_long_operation();};
				if (LD_import.Obj == X_C.Obj) {
					if (!((C_Type)THIS.hard_link.Obj).F_Used_imports_.Contains(X_C)) ((C_Type)THIS.hard_link.Obj.write).F_Used_imports_.Add(X_C);
					return ;
				}
			}
		} catch (System.OutOfMemoryException e1) {
			// An out-of-memory error is reported. It is rethrown only inside a nested call,
			// otherwise the method returns with the used-imports list possibly not updated.
			AL4.AL4_system.Any_exception(e1);
			if (AL4.AL4_system.Recursion_counter > 1) throw;
			return ; //safety - loosing of imports's list
		}}finally{LD_import.Ref_dec_hard();}}
		/// <summary>
		/// The depth guard throws before the counter is raised and outside the try, so its
		/// exception reaches the caller. The finally always lowers the counter by one. Both catches
		/// rethrow only when the call is nested, so only the outermost call turns a failure into
		/// the none type.
		/// </summary>
		public virtual AL4.Ref_obj M_Find_type(string X_T){if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();AL4.AL4_system.Recursion_counter++;AL4.Ref_obj LD_result = C_Type.NoneObj_C_Type.hard_link;
		int LD_dot_pos = 0;
		AL4.Ref_obj LD_outer = C_Type.NoneObj_C_Type.hard_link;
		int LD_import_index = 0;
		AL4.Ref_obj LD_import = C_Type.NoneObj_C_Type.hard_link;
		try{
			int D_len1_, D_import_limit;
			// A qualified name is split at the dot found by Find_str. The outer part is resolved
			// here, and the rest is resolved by the outer type's own M_Find_type. The result is
			// then recorded through M_Can_be_imported.
			if (X_T.Contains(".")) {
				LD_dot_pos = AL4.AL4_system.Find_str(X_T, ".");
				AL4.AL4_object.Object_assign_hard(ref LD_outer, THIS.Do.M_Find_type(AL4.AL4_system.Substring(X_T, 0, LD_dot_pos - 1)).Obj);
				if (AL4.AL4_system.Is_none(LD_outer)) {
					THIS.Do.M_err(AL4.AL4_system.Localize_str[117 + C_Type.First_localize_item] + ": " + AL4.AL4_system.Substring(X_T, 0, LD_dot_pos - 1));
				}

				AL4.AL4_object.Object_assign_hard(ref LD_result, ((C_Type)LD_outer.Obj).Do.M_Find_type(AL4.AL4_system.Substring(X_T, LD_dot_pos + 1, X_T.Length - 1)).Obj);
				if (AL4.AL4_system.Is_none(LD_result)) {
					THIS.Do.M_err(AL4.AL4_system.Substring(X_T, LD_dot_pos + 1, X_T.Length - 1) + " - " + AL4.AL4_system.Localize_str[118 + C_Type.First_localize_item] + ": " + ((C_Type)LD_outer.Obj).F_Names.get_str(0));
				}

				THIS.Do.M_Can_be_imported(LD_result, X_T);
				return LD_result;
			}
			// Only names starting with "{" take this lookup path. Other names go straight to the
			// built-in switch.
			if ("{".Equals(AL4.AL4_system.Single_symbol(X_T, 0))) {
				if (AL4.AL4_system.ArrayContains(new string[]{"{Object}", "{}"}, X_T)) {
					AL4.AL4_object.Object_assign_hard(ref LD_result, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_TYPE_OBJ.Obj);
					return LD_result;
				} else if (AL4.AL4_system.Single_symbol(X_T, 1).Equals(C_String_functions.M_Lower(AL4.AL4_system.Single_symbol(X_T, 1)))) {
					AL4.AL4_object.Object_assign_hard(ref LD_result, THIS.Do.M_Find_enum(X_T, true, !((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj)).F_Case_insensitive).Obj);
					// Searching another way if not found
					if (!AL4.AL4_system.Is_none(LD_result)) return LD_result;
				}
				else if (((C_Type)THIS.hard_link.Obj).F_Names.Contains(X_T)) {
					AL4.AL4_object.Object_assign_hard(ref LD_result, THIS.hard_link.Obj);
					// A translation type stands for its base type, so the base is returned in its
					// place.
					if (((C_Type)LD_result.Obj).F_Is_translation) AL4.AL4_object.Object_assign_hard(ref LD_result, ((C_Type)LD_result.Obj).F_Base_.Obj);
					return LD_result;
				} else if ((((C_Type)((C_Compiler)(((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj)).Do.M_Compiler().Obj)).F_Current_class.Obj).Do.M_Any_case() || THIS.Do.M_Any_case()) && C_Type.M_name_in_nocase(X_T, ((C_Type)THIS.hard_link.Obj).F_Names)) {
					AL4.AL4_object.Object_assign_hard(ref LD_result, THIS.hard_link.Obj);
					if (((C_Type)LD_result.Obj).F_Is_translation) AL4.AL4_object.Object_assign_hard(ref LD_result, ((C_Type)LD_result.Obj).F_Base_.Obj);
					return LD_result;
				}


				D_len1_ = 0;
				// The limit counts both lists together. For example, 3 imports and 2 test imports
				// give a limit of 5: indices 0 to 2 read F_Import_, and indices 3 to 4 read
				// F_Test_import_. The loop stops at index 3 unless the current function is a test.
				D_import_limit = ((C_Type)THIS.hard_link.Obj).F_Import_.Count + ((C_Type)THIS.hard_link.Obj).F_Test_import_.Count - 1;
				D_import_limit++;
				LD_import_index = D_len1_;
				for(; LD_import_index < D_import_limit ;LD_import_index++){if (--AL4.AL4_system.global_activity_counter < 0){AL4.AL4_system.check_long_operation();};
					if (LD_import_index < ((C_Type)THIS.hard_link.Obj).F_Import_.Count) {
						AL4.AL4_object.Object_assign_hard(ref LD_import, ((C_Type)THIS.hard_link.Obj).F_Import_.get_obj(LD_import_index).Obj);
					} else {
						if (!((C_Fun)(((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_fun.Obj)).F_Is_test)  break;
						AL4.AL4_object.Object_assign_hard(ref LD_import, ((C_Type)THIS.hard_link.Obj).F_Test_import_.get_obj(LD_import_index - ((C_Type)THIS.hard_link.Obj).F_Import_.Count).Obj);
					}


					// A match compares names exactly, or ignores case when either the import or
					// this type allows any case. A matched import is recorded once as used before
					// it is returned.
					if (((C_Type)LD_import.Obj).F_Names.Contains(X_T) || ((((C_Type)LD_import.Obj).Do.M_Any_case() || THIS.Do.M_Any_case()) && C_Type.M_name_in_nocase(X_T, ((C_Type)LD_import.Obj).F_Names))) {
						if (!((C_Type)THIS.hard_link.Obj).F_Used_imports_.Contains(LD_import)) ((C_Type)THIS.hard_link.Obj.write).F_Used_imports_.Add(LD_import);
						AL4.AL4_object.Object_assign_hard(ref LD_result, LD_import.Obj);
						if (((C_Type)LD_result.Obj).F_Is_translation) AL4.AL4_object.Object_assign_hard(ref LD_result, ((C_Type)LD_result.Obj).F_Base_.Obj);
						return LD_result;
					}

				}



				// Last check against this type's own names: lowered names in any-case mode, exact
				// names otherwise. Unlike the checks above, this one does not redirect a
				// translation type to its base.
				if (THIS.Do.M_Any_case()) {
					THIS.Do.M_Provide_names_lowered();
					if (((C_Type)THIS.hard_link.Obj).F_Names_low.Contains(C_String_functions.M_Lower(X_T))) {
						AL4.AL4_object.Object_assign_hard(ref LD_result, THIS.hard_link.Obj);
						return LD_result;
					}

				} else {
					if (((C_Type)THIS.hard_link.Obj).F_Names.Contains(X_T)) {
						AL4.AL4_object.Object_assign_hard(ref LD_result, THIS.hard_link.Obj);
						return LD_result;
					}

				}
				// When the compiler's test flag is set, an unresolved brace name does not stop
				// here. It falls through to the switch, whose default case reports it.
				if (!((C_Compiler)(THIS.Do.M_comp().Obj)).F_TEST_value) {
					THIS.Do.M_err(AL4.AL4_system.Localize_str[119 + C_Type.First_localize_item] + ": " + X_T);
					return LD_result;
				}
			}
			// A null name becomes an empty string and ends in the default error. Each built-in
			// name maps to the compiler's shared type object, and BYTE additionally calls
			// M_Detect(4).
			switch (X_T ?? "") {
			case "BOOLEAN" :
			case "BOOL" :
				AL4.AL4_object.Object_assign_hard(ref LD_result, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_TYPE_BOOL.Obj);
				break;
			case "BYTE" :
				AL4.AL4_object.Object_assign_hard(ref LD_result, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_TYPE_BYTE.Obj);
				THIS.Do.M_Detect(4);
				break;
			case "INTEGER" :
			case "INT" :
				AL4.AL4_object.Object_assign_hard(ref LD_result, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_TYPE_INT.Obj);
				break;
			case "REAL" :
				AL4.AL4_object.Object_assign_hard(ref LD_result, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_TYPE_REAL.Obj);
				break;
			case "STRING" :
			case "STR" :
				AL4.AL4_object.Object_assign_hard(ref LD_result, ((C_Compiler)(THIS.Do.M_comp().Obj)).F_TYPE_STR.Obj);
				break;

				default:
				THIS.Do.M_err(AL4.AL4_system.Localize_str[120 + C_Type.First_localize_item] + ": " + X_T); //Type not found, information!!!
				break;
			}
			return LD_result;
		}catch(System.OutOfMemoryException e1){AL4.AL4_system.Any_exception(e1);if (AL4.AL4_system.Recursion_counter > 1) throw;return C_Type.NoneObj_C_Type.hard_link;
		}catch(AL4.TooDeepRecursionException e2){AL4.AL4_system.Any_exception(e2);if (AL4.AL4_system.Recursion_counter > 1) throw;return C_Type.NoneObj_C_Type.hard_link;
		}finally{AL4.AL4_system.Recursion_counter--;LD_outer.Ref_dec_hard();LD_import.Ref_dec_hard();}}
		/// <summary>
		/// Delegates the search to M_find_enum_or_struct. A found type is recorded once in
		/// F_Used_imports_. The two modifier checks then report an error or a warning that includes
		/// the type's F_Deprecate text. Neither is reported when the current function has modifier
		/// 2 set.
		/// </summary>
		public virtual AL4.Ref_obj M_Find_enum(string X_T,bool X_Structures,bool X_Error){AL4.Ref_obj LD_enum = C_Type.NoneObj_C_Type.hard_link;try{AL4.AL4_object.Object_assign_hard(ref LD_enum, THIS.Do.M_find_enum_or_struct(X_T, X_Structures, X_Error).Obj);
		if (!AL4.AL4_system.Is_none(LD_enum) && !((C_Type)THIS.hard_link.Obj).F_Used_imports_.Contains(LD_enum)) ((C_Type)THIS.hard_link.Obj.write).F_Used_imports_.Add(LD_enum);
		if (((C_Type)LD_enum.Obj).F_Modifiers.get_bool(14) && !((C_Fun)(((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_fun.Obj)).F_Modifiers.get_bool(2)) {
			((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[121 + C_Type.First_localize_item] + " " + X_T + " " + AL4.AL4_system.Localize_str[122 + C_Type.First_localize_item] + ": " + ((C_Type)LD_enum.Obj).F_Deprecate);
		}
		if (((C_Type)LD_enum.Obj).F_Modifiers.get_bool(13) && !((C_Fun)(((C_Compiler)(THIS.Do.M_comp().Obj)).F_Current_fun.Obj)).F_Modifiers.get_bool(2)) {
			((C_Parser)(((C_Type)THIS.hard_link.Obj).F_Parse.Obj)).Do.M_Warn(AL4.AL4_system.Localize_str[123 + C_Type.First_localize_item] + " " + X_T + " " + AL4.AL4_system.Localize_str[124 + C_Type.First_localize_item] + ": " + ((C_Type)LD_enum.Obj).F_Deprecate);
		}
		// On an out-of-memory error, the outermost call returns the none type, as M_Find_type
		// does.
		return LD_enum;
		}catch(System.OutOfMemoryException e1){AL4.AL4_system.Any_exception(e1);if (AL4.AL4_system.Recursion_counter > 1) throw;return C_Type.NoneObj_C_Type.hard_link;}}
	}
}
