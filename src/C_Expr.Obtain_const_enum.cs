/*
 * Parses literal operands for expressions. A numeric constant becomes a constant C_Var wrapped in
 * an operation-11 expression. A quoted enum item is resolved against an explicit enum type, the
 * current class's enums, or its imports. A name after a type becomes a call of that type's
 * function. All methods move the shared C_Parser position and report problems through its M_Err,
 * and the enum lookups share one visibility rule: imports first, then test imports only while the
 * current function is a test.
 */
using System;
using AL4;

namespace AL4_project {
	public partial class C_Expr : AL4_object {

		// OBTAIN unsigned number constant
		public static Ref_obj M_obtain_num_const(Ref_obj X_Parse) {

			// result, where to
			Ref_obj V_result = NoneObj_C_Expr.hard_link;

			// raw code start
			int V_pos;
			// looking for real number
			int V_pos1;
	
			// get pos
			V_pos = ((C_Parser)X_Parse.Obj).F_Pos;
			// result init
			AL4_object.Object_assign_hard(ref V_result, New().Obj);
			((C_Expr)V_result.Obj.write).F_Operation = 11;
			((C_Expr)V_result.Obj.write).F_At_line = ((C_Parser)X_Parse.Obj).F_Line;
			((C_Expr)V_result.Obj.write).F_At_pos = V_pos;
			// The expression holds the new constant variable through a hard reference. Its type is
			// only weakly assigned below, pointing at the compiler's shared INT or REAL type
			// object.
			AL4_object.Object_assign_hard(ref ((C_Expr)V_result.Obj.write).F_Var_arg, C_Var.New().Obj);
			((C_Var)((C_Expr)V_result.Obj).F_Var_arg.Obj.write).F_Is_const = true;
			((C_Var)((C_Expr)V_result.Obj).F_Var_arg.Obj.write).F_Line = ((C_Parser)X_Parse.Obj).F_Line;
			// The constant starts as INT with the digits M_Integer read. The switch may retype it
			// as REAL or replace F_Int_c with a radix value.
			AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)V_result.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)M_comp(X_Parse).Obj).F_TYPE_INT.Obj);
			((C_Var)((C_Expr)V_result.Obj).F_Var_arg.Obj.write).F_Int_c = ((C_Parser)X_Parse.Obj).Do.M_Integer();
			((C_Var)((C_Expr)V_result.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
			// M_Next_char peeks at the character after the digits, and each case decides whether
			// the integer stands or the literal is read again. For 12.5 the digits 12 are read,
			// '.' is seen and 5 follows, so parsing restarts at V_pos and yields a REAL.
			switch (((C_Parser)X_Parse.Obj).Do.M_Next_char()) {
				case ".":
				// real number with point
				// skip point
				V_pos1 = ((C_Parser)X_Parse.Obj).F_Pos;
				((C_Parser)X_Parse.Obj).Do.M_Skip_char();
				// A point with no digit after it, as in 3.foo, is not part of the number. The
				// position goes back to the point so that whatever follows can still read it, and
				// the INT constant is returned.
				if (!"0123456789".Contains(((C_Parser)X_Parse.Obj).Do.M_Next_char())) {
					((C_Parser)X_Parse.Obj.write).F_Pos = V_pos1;
					// return integer
					return V_result;
				}
				((C_Parser)X_Parse.Obj.write).F_Pos = V_pos;
				// Rewinding to V_pos lets M_Real_number read the whole literal, integer part
				// included. F_Int_c keeps the integer part stored earlier.
				AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)V_result.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)M_comp(X_Parse).Obj).F_TYPE_REAL.Obj);
				((C_Var)((C_Expr)V_result.Obj).F_Var_arg.Obj.write).F_Real_c = ((C_Parser)X_Parse.Obj).Do.M_Real_number();
				break;
				// An exponent directly after the digits, as in 2e10, also makes the literal REAL,
				// reparsed from its start.
				case "e":
				case "E":
				// real number with exponent
				((C_Parser)X_Parse.Obj.write).F_Pos = V_pos;
				AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)V_result.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)M_comp(X_Parse).Obj).F_TYPE_REAL.Obj);
				((C_Var)((C_Expr)V_result.Obj).F_Var_arg.Obj.write).F_Real_c = ((C_Parser)X_Parse.Obj).Do.M_Real_number();
				break;
				// A radix letter counts as a prefix only when the digits before it gave zero, as
				// in 0x1F. For 5x the value 5 is returned and x is left unread; for a prefix the
				// type stays INT and the radix digits replace F_Int_c.
				case "x":
				case "X":
				// hexadecimal
				if (((C_Var)((C_Expr)V_result.Obj).F_Var_arg.Obj).F_Int_c != 0) {
					// return integer
					return V_result;
				}
				// skip 'x'
				((C_Parser)X_Parse.Obj).Do.M_Skip_char();
				((C_Var)((C_Expr)V_result.Obj).F_Var_arg.Obj.write).F_Int_c = ((C_Parser)X_Parse.Obj).Do.M_Radix_number(16);
				break;
				// Same rule with base 2: 0b101 yields 5.
				case "b":
				case "B":
				// binary
				if (((C_Var)((C_Expr)V_result.Obj).F_Var_arg.Obj).F_Int_c != 0) {
					// return integer
					return V_result;
				}
				// skip 'b'
				((C_Parser)X_Parse.Obj).Do.M_Skip_char();
				((C_Var)((C_Expr)V_result.Obj).F_Var_arg.Obj.write).F_Int_c = ((C_Parser)X_Parse.Obj).Do.M_Radix_number(2);
				break;
				// Same rule with base 8: 0o17 yields 15.
				case "o":
				case "O":
				// octal
				if (((C_Var)((C_Expr)V_result.Obj).F_Var_arg.Obj).F_Int_c != 0) {
					// return integer
					return V_result;
				}
				// skip 'o'
				((C_Parser)X_Parse.Obj).Do.M_Skip_char();
				((C_Var)((C_Expr)V_result.Obj).F_Var_arg.Obj.write).F_Int_c = ((C_Parser)X_Parse.Obj).Do.M_Radix_number(8);
				break;
				// Any other character ends the literal as a plain INT, with the position where
				// M_Integer left it.
				default:
				break;
			}
			// return value
			return V_result;

		}

		// OBTAIN references to enum item
		// an item that needs qualification is reported together with the classes defining it
		public static Ref_obj M_obtain_enum_item(Ref_obj X_Parse, Ref_obj X_From) {

			// return expr
			Ref_obj V_result = NoneObj_C_Expr.hard_link;

			// raw code start
			// enum item name
			string V_name = "";
			// list of item names of the enum
			string V_items = "";
			// iter over items / class enums
			int V_i = 0;
			// current class
			Ref_obj V_cu = C_Type.NoneObj_C_Type.hard_link;
			// iter over class enums
			Ref_obj V_en = C_Type.NoneObj_C_Type.hard_link;
			// list of classes defining the same item
			string V_list = "";
			// iter over imports
			int V_ii = 0;
			// import or test_import
			Ref_obj V_from = C_Type.NoneObj_C_Type.hard_link;
			int V_count;
			int V_enum_count;

			try {
				// ref 
				((C_Parser)X_Parse.Obj).Do.M_Wait("'");
				// Identifiers may contain '-', so 'dark-red' is one name. The apostrophes are kept
				// in V_name, which is the form passed to every search and printed in every
				// message.
				V_name = "'" + ((C_Parser)X_Parse.Obj).Do.M_Ident_ex("-") + "'";
				// ref 
				((C_Parser)X_Parse.Obj).Do.M_Wait("'");
				// With an explicit type only that type is searched; the current class and its
				// imports are not consulted.
				if (!AL4_system.Is_none(X_From)) {
					// A type whose F_Kind is not 4 is reported, named by the last entry of its
					// F_Names.
					if (((C_Type)X_From.Obj).F_Kind != 4) {
						((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[41 + First_localize_item] + " " + ((C_Type)X_From.Obj).F_Names.get_str(((C_Type)X_From.Obj).F_Names.Count - 1) + " " + AL4_system.Localize_str[42 + First_localize_item]);
					}
					// Search results are taken with the no-increment assignment, while iterator
					// references are taken with Object_assign_hard and dropped in finally.
					// V_result is not released there because it is returned.
					AL4_object.Object_assign_hard_noincref(ref V_result, M_search_enum_item(V_name, X_From).Obj);
					// On a miss the error names the enum, the quoted item and all its item names.
					// On a hit, F_Base_ of the enum is marked as used by the current class.
					if (AL4_system.Is_none(V_result)) {
						// list all items of the enum
						V_items = ((C_Var)((C_Type)X_From.Obj).F_Items.get_obj(0).Obj).F_Names.get_str(0);
						V_count = ((C_Type)X_From.Obj).F_Items.Count;
						// Item 0 seeds the list, so the loop starts at 1 and puts a comma before
						// each further name, giving red, green, blue.
						for (V_i = 1; V_i < V_count; V_i++) {
							// Each loop pass decrements the shared activity counter, and
							// check_long_operation runs once the counter goes below zero. Every
							// loop in this file follows this pattern.
							AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1;
							if (AL4_system.global_activity_counter < 0) {
								AL4_system.check_long_operation();
							}
							V_items = V_items + ", " + ((C_Var)((C_Type)X_From.Obj).F_Items.get_obj(V_i).Obj).F_Names.get_str(0);
						}
						((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[43 + First_localize_item] + " " + ((C_Type)X_From.Obj).F_Names.get_str(((C_Type)X_From.Obj).F_Names.Count - 1) + " " + AL4_system.Localize_str[44 + First_localize_item] + " " + V_name + " (" + AL4_system.Localize_str[45 + First_localize_item] + ": " + V_items + ")");
					} else {
						// use as imported
						((C_Type)((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj).Do.M_Use_imported(((C_Type)X_From.Obj).F_Base_);
					}
					// return value
					return V_result;
				}
				// Without an explicit type, the current class's own enums are searched first in
				// F_Enums_ order, and the first enum holding the name wins.
				AL4_object.Object_assign_hard(ref V_cu, ((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj);
				for (V_count = ((C_Type)V_cu.Obj).F_Enums_.Count, V_i = 0; V_i < V_count; V_i++) {
					AL4_object.Object_assign_hard(ref V_en, ((C_Type)V_cu.Obj).F_Enums_.get_obj(V_i).Obj);
					AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1;
					if (AL4_system.global_activity_counter < 0) {
						AL4_system.check_long_operation();
					}
					AL4_object.Object_assign_hard_noincref(ref V_result, M_search_enum_item(V_name, V_en).Obj);
					if (!AL4_system.Is_none(V_result)) {
						// An own item listed in F_Enum_items_need_q is checked against the
						// imports: M_list_classes_defining_const collects the classes that also
						// define it, and a non-empty list is reported with those candidates.
						// Otherwise the own item is used silently.
						if (((C_Type)V_cu.Obj).F_Enum_items_need_q.Contains(((C_Expr)V_result.Obj).F_Var_arg)) {
							V_list = M_list_classes_defining_const(V_name, X_Parse);
						}
						if (!"".Equals(V_list)) {
							((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[46 + First_localize_item] + " " + V_name + " " + AL4_system.Localize_str[47 + First_localize_item] + " (" + V_list + ")");
						}
						// return value
						return V_result;
					}
				}
				// Imports and test imports share one index range. With 3 imports and 2 test
				// imports, indexes 0 to 2 pick imports and index 4 picks test import 1; if nothing
				// matches, the error after the loop is reported and the none result is returned.
				V_count = ((C_Type)V_cu.Obj).F_Import_.Count + ((C_Type)V_cu.Obj).F_Test_import_.Count;
				for (V_ii = 0; V_ii < V_count; V_ii++) {
					AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1;
					if (AL4_system.global_activity_counter < 0) {
						AL4_system.check_long_operation();
					}
					if (V_ii < ((C_Type)V_cu.Obj).F_Import_.Count) {
						AL4_object.Object_assign_hard(ref V_from, ((C_Type)V_cu.Obj).F_Import_.get_obj(V_ii).Obj);
					} else if (((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Is_test) {
						// Test imports are visited only while compiling a test function. Otherwise
						// the loop stops at the first test index, since every later index is a
						// test import too.
						AL4_object.Object_assign_hard(ref V_from, ((C_Type)V_cu.Obj).F_Test_import_.get_obj(V_ii - ((C_Type)V_cu.Obj).F_Import_.Count).Obj);
					} else {
						// only iterations for imports which are really used in context
						// .. to eliminate issue of foreign code syntax check
						// because of possibility of using non-test imported class in test code context
						break;
					}
					for (V_enum_count = ((C_Type)V_from.Obj).F_Enums_.Count, V_i = 0; V_i < V_enum_count; V_i++) {
						AL4_object.Object_assign_hard(ref V_en, ((C_Type)V_from.Obj).F_Enums_.get_obj(V_i).Obj);
						AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1;
						if (AL4_system.global_activity_counter < 0) {
							AL4_system.check_long_operation();
						}
						AL4_object.Object_assign_hard_noincref(ref V_result, M_search_enum_item(V_name, V_en).Obj);
						if (!AL4_system.Is_none(V_result)) {
							// The first import whose enum holds the item is recorded once in
							// F_Used_imports_ and the search ends there, so later imports defining
							// the same item are not examined.
							if (!((C_Type)V_cu.Obj).F_Used_imports_.Contains(V_from)) {
								((C_Type)V_cu.Obj.write).F_Used_imports_.Add(V_from);
							}
							// Reached through an import, an item that needs qualification is
							// reported without listing candidate classes.
							if (((C_Type)V_cu.Obj).F_Enum_items_need_q.Contains(((C_Expr)V_result.Obj).F_Var_arg)) {
								((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[48 + First_localize_item] + " " + V_name + " " + AL4_system.Localize_str[49 + First_localize_item]);
							}
							// return value
							return V_result;
						}
					}
				}
				((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[50 + First_localize_item] + " " + V_name + " " + AL4_system.Localize_str[51 + First_localize_item]);
				// return value: notenum
				return V_result;
			} catch (OutOfMemoryException V_ex) {
				// Only OutOfMemoryException is caught. It goes to Any_exception, is rethrown while
				// Recursion_counter is above 1, and at the outermost level becomes a none
				// expression.
				AL4_system.Any_exception(V_ex);
				if (AL4_system.Recursion_counter > 1) {
					throw;
				}
				return NoneObj_C_Expr.hard_link;
			} finally {
				// These locals start as none links and get hard references in the loops, so
				// releasing them here covers every exit path.
				V_cu.Ref_dec_hard();
				V_en.Ref_dec_hard();
				V_from.Ref_dec_hard();
			}

		}

		/// <summary>
		/// Builds the list of imported classes whose enums define X_Name, with the same import and
		/// test-import visibility as M_obtain_enum_item; the current class is not included. A class
		/// is appended once for each of its enums that holds the name.
		/// </summary>
		public static string M_list_classes_defining_const(string X_Name, Ref_obj X_Parse) {
			// raw code start

			// list
			string V_result = "";
			// current class
			Ref_obj V_cu = C_Type.NoneObj_C_Type.hard_link;
			// iter over all visible classes
			int V_i = 0;
			// import or test_import
			Ref_obj V_from = C_Type.NoneObj_C_Type.hard_link;
			// check enum from import class
			Ref_obj V_en = C_Type.NoneObj_C_Type.hard_link;
			int res_int;

			try {
				AL4_object.Object_assign_hard(ref V_cu, ((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj);
				// iterate over all visible classes
				res_int = ((C_Type)V_cu.Obj).F_Import_.Count + ((C_Type)V_cu.Obj).F_Test_import_.Count - 1;
				// Subtracting and adding 1 leaves res_int equal to the number of imports plus test
				// imports.
				res_int += 1;
				for (V_i = 0; V_i < res_int; V_i++) {
					AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1;
					if (AL4_system.global_activity_counter < 0) {
						AL4_system.check_long_operation();
					}
					// V_i_import
					if (V_i < ((C_Type)V_cu.Obj).F_Import_.Count) {
						AL4_object.Object_assign_hard(ref V_from, ((C_Type)V_cu.Obj).F_Import_.get_obj(V_i).Obj);
					} else if (((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Is_test) {
						AL4_object.Object_assign_hard(ref V_from, ((C_Type)V_cu.Obj).F_Test_import_.get_obj(V_i - ((C_Type)V_cu.Obj).F_Import_.Count).Obj);
					} else {
						// only iterations for imports which are really used in context
						// .. to eliminate issue of foreign code syntax check
						// because of possibility of using non-test imported class in test code context
						break;
					}
					// iterate over all enums of class
					for (int res_int1 = ((C_Type)V_from.Obj).F_Enums_.Count, V_i1 = 0; V_i1 < res_int1; V_i1++) {
						AL4_object.Object_assign_hard(ref V_en, ((C_Type)V_from.Obj).F_Enums_.get_obj(V_i1).Obj);
						AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1;
						if (AL4_system.global_activity_counter < 0) {
							AL4_system.check_long_operation();
						}
						// Only the first of the class's F_Names is added, followed by ', '. Two
						// matching classes A and B give A, B, before the trailing separator is
						// trimmed below.
						if (!AL4_system.Is_none(M_search_enum_item(X_Name, V_en))) {
							// add class name
							V_result = V_result + ((C_Type)V_from.Obj).F_Names.get_str(0) + ", ";
						}
					}
				}
				// remove last ', '
				V_result = AL4_system.Substring(V_result, 0, V_result.Length - 1 - 2);
				// return value
				return V_result;
			} catch (OutOfMemoryException V_ex) {
				AL4_system.Any_exception(V_ex);
				if (AL4_system.Recursion_counter > 1) {
					throw;
				}
				// After a caught OutOfMemoryException the empty string means no classes, so the
				// caller reports no ambiguity.
				return "";
			} finally {
				V_cu.Ref_dec_hard();
				V_from.Ref_dec_hard();
				V_en.Ref_dec_hard();
			}

		}

		/// <summary>
		/// Reads a function name after type X_T and finds it with M_Find_fun(name, true). It
		/// reports an error naming the function when modifier flag 3 is not set, then builds the
		/// call through M_Operation_call_fun with a none expression as the second argument.
		/// </summary>
		public static Ref_obj M_obtain_static_fun(Ref_obj X_Parse, Ref_obj X_T) {

			// result
			Ref_obj V_result = NoneObj_C_Expr.hard_link;

			// raw code start
			// function name
			string V_name = "";
			// fun definition
			Ref_obj V_fun = C_Fun.NoneObj_C_Fun.hard_link;

			try {
				V_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
				AL4_object.Object_assign_hard(ref V_fun, ((C_Type)X_T.Obj).Do.M_Find_fun(V_name, true).Obj);
				if (!((C_Fun)V_fun.Obj).F_Modifiers.get_bool(3)) {
					((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[52 + First_localize_item] + ": " + V_name);
				}
				// The call expression is taken with the no-increment assignment and returned, so
				// only V_fun is released in finally.
				AL4_object.Object_assign_hard_noincref(ref V_result, M_Operation_call_fun(V_fun, NoneObj_C_Expr.hard_link, X_Parse).Obj);
				// return value
				return V_result;
			} finally {
				V_fun.Ref_dec_hard();
			}

		}
	}
}
