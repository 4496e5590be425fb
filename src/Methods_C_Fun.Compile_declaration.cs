/*
 * Compiles declarations inside a function body and rewrites expression trees so that variable
 * references point at the function's own local variables. M_remap_local_var copies an expression
 * tree recursively and registers every node it produces in F_All_expr of the current C_Fun. For a
 * variable reference that has no F_In_type_, it swaps in the local found by M_Find_local_var and
 * reports name or type mismatches through the parser's M_Err. M_compile_declaration reads a type,
 * builds either a qualified function call or a new variable, and appends the resulting assignment
 * statements to the caller's block, using M_make_assign_none and M_make_assign_new for default
 * initializers. All four methods share the current C_Fun's parser, current level and expression
 * list, and the flags they change on it are restored in finally blocks.
 */
using System;
using AL4;
namespace AL4_project
{
	///=Class(0, Global)
	public partial class Methods_C_Fun : Methods_AL4_object
	{
		
		///Fun(0, Global)
		public virtual Ref_obj M_remap_local_var(Ref_obj X_E)
		{
			// The recursion guard throws before the try block, so the finally block's decrement
			// only runs after the matching increment.
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
				throw new TooDeepRecursionException();
			}
			AL4_system.Recursion_counter++;
			// Locals start as the shared None objects, not null. The finally block calls
			// Ref_dec_hard on LV_Item, LV_Remap and LV_Existing on every exit path.
			Ref_obj LV_Retval = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj LV_Item = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj LV_Remap = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj LV_Existing = C_Var.NoneObj_C_Var.hard_link;
			String LV_Expected_text = "";
			try {
				// A subtree with no local variable in it is returned as the same object, not as a
				// copy, so unchanged parts of the tree are shared.
				if (!C_Fun.M_local_vars_used_in(X_E)) {
					AL4_object.Object_assign_hard(ref LV_Retval, X_E.Obj);
					return LV_Retval;
				}
				// A new node takes the operation, sign, function and variable argument of X_E. Its
				// children are filled in below from recursive calls.
				AL4_object.Object_assign_hard(ref LV_Retval, C_Expr.New().Obj);
				((C_Expr)LV_Retval.Obj.write).F_Operation = ((C_Expr)X_E.Obj).F_Operation;
				((C_Expr)LV_Retval.Obj.write).F_Sign = ((C_Expr)X_E.Obj).F_Sign;
				// The function link is kept weak while the variable argument is held hard,
				// matching how the other fields of a C_Expr are assigned in this file.
				AL4_object.Object_assign_weak(ref ((C_Expr)LV_Retval.Obj.write).F_Fun_, ((C_Expr)X_E.Obj).F_Fun_.Obj);
				AL4_object.Object_assign_hard(ref ((C_Expr)LV_Retval.Obj.write).F_Var_arg, ((C_Expr)X_E.Obj).F_Var_arg.Obj);
				((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(LV_Retval);
				// The noincref form takes over the reference that the recursive call returns.
				// Children are remapped in the order Arg1, Arg2, Arg3, This, then Items, and each
				// result is added to F_All_expr even when it is the original subtree.
				AL4_object.Object_assign_weak_noincref(ref ((C_Expr)LV_Retval.Obj.write).F_Arg1_, THIS.Do.M_remap_local_var(((C_Expr)X_E.Obj).F_Arg1_).Obj);
				((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_Expr)LV_Retval.Obj).F_Arg1_);
				AL4_object.Object_assign_weak_noincref(ref ((C_Expr)LV_Retval.Obj.write).F_Arg2_, THIS.Do.M_remap_local_var(((C_Expr)X_E.Obj).F_Arg2_).Obj);
				((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_Expr)LV_Retval.Obj).F_Arg2_);
				AL4_object.Object_assign_weak_noincref(ref ((C_Expr)LV_Retval.Obj.write).F_Arg3_, THIS.Do.M_remap_local_var(((C_Expr)X_E.Obj).F_Arg3_).Obj);
				((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_Expr)LV_Retval.Obj).F_Arg3_);
				AL4_object.Object_assign_weak_noincref(ref ((C_Expr)LV_Retval.Obj.write).F_This_, THIS.Do.M_remap_local_var(((C_Expr)X_E.Obj).F_This_).Obj);
				((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_Expr)LV_Retval.Obj).F_This_);
				// The item count is read once from X_E, and each item's remapped form is appended
				// to the copy in the same order.
				int LV_L1 = ((C_Expr)X_E.Obj).F_Items_.Count;
				for (int LV_I = 0; LV_I <= LV_L1 - 1; LV_I++) {
					AL4_object.Object_assign_hard(ref LV_Item, ((C_Expr)X_E.Obj).F_Items_.get_obj(LV_I).Obj);
					// The shared activity counter is decremented per item, and
					// check_long_operation runs each time it drops below zero.
					if (--AL4_system.global_activity_counter < 0) {
						AL4_system.check_long_operation();
					}
					AL4_object.Object_assign_hard_noincref(ref LV_Remap, THIS.Do.M_remap_local_var(LV_Item).Obj);
					((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(LV_Remap);
					((C_Expr)LV_Retval.Obj.write).F_Items_.Add(LV_Remap);
				}
				// Only nodes with operation code 5 can be replaced by a local variable; every
				// other node is returned as the rebuilt copy.
				if (((C_Expr)X_E.Obj).F_Operation != 5) {
					return LV_Retval;
				}
				// A variable argument whose F_In_type_ is set is left unchanged; only those
				// without it are looked up among the locals.
				if (!AL4_system.Is_none(((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_In_type_)) {
					return LV_Retval;
				}
				// The local is searched by the variable's first name (index 0), with true as the
				// second argument.
				AL4_object.Object_assign_hard(ref LV_Existing, THIS.Do.M_Find_local_var(((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Names.get_str(0), true).Obj);
				// When no local is found, an error is built from the localized strings at offsets
				// 207 and 208 around the name, and the copy is returned.
				if (AL4_system.Is_none(LV_Existing)) {
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[207 + C_Fun.First_localize_item] + " " + ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Names.get_str(0) + " " + AL4_system.Localize_str[208 + C_Fun.First_localize_item]);
					return LV_Retval;
				}
				// A difference in the second name (index 1) is reported, but processing goes on so
				// the type check and substitution still happen.
				if (!((C_Var)LV_Existing.Obj).F_Names.get_str(1).Equals(((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Names.get_str(1))) {
					LV_Expected_text = AL4_system.Localize_str[209 + C_Fun.First_localize_item];
					LV_Expected_text = LV_Expected_text + ": " + ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).Do.M_Whole_name();
					LV_Expected_text = LV_Expected_text + " -> " + ((C_Var)LV_Existing.Obj).Do.M_Whole_name();
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(LV_Expected_text);
				}
				// Types are compared by object identity. A reference whose type's first name is
				// "{}" never raises this error, even if its type object differs from the local's.
				if ((object)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Type_.Obj != (object)((C_Var)LV_Existing.Obj).F_Type_.Obj && !"{}".Equals(((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Names.get_str(0))) {
					LV_Expected_text = AL4_system.Localize_str[210 + C_Fun.First_localize_item];
					LV_Expected_text = LV_Expected_text + " " + ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).Do.M_Whole_name();
					LV_Expected_text = LV_Expected_text + " " + AL4_system.Localize_str[211 + C_Fun.First_localize_item];
					LV_Expected_text = LV_Expected_text + ": " + ((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Type_.Obj).Do.M_Whole_name();
					LV_Expected_text = LV_Expected_text + " != " + ((C_Type)((C_Var)LV_Existing.Obj).F_Type_.Obj).Do.M_Whole_name();
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(LV_Expected_text);
				}
				// The copy is replaced by a bare operation-5 node that points at the existing
				// local. The sign and children copied earlier are dropped, although that copy is
				// already in F_All_expr.
				AL4_object.Object_assign_hard(ref LV_Retval, C_Expr.New().Obj);
				((C_Expr)LV_Retval.Obj.write).F_Operation = 5;
				// Marking the local F_Used_for_w records that this remapped reference uses it.
				AL4_object.Object_assign_hard(ref ((C_Expr)LV_Retval.Obj.write).F_Var_arg, LV_Existing.Obj);
				((C_Var)LV_Existing.Obj.write).F_Used_for_w = true;
				return LV_Retval;
			} catch(OutOfMemoryException EX_outofmem) {//#
				AL4_system.Any_exception(EX_outofmem);//#
				if (AL4_system.Recursion_counter > 1) {//#
					throw;
				}
				return C_Expr.NoneObj_C_Expr.hard_link;//#
			} catch(TooDeepRecursionException EX_recur_deep) {//#
				AL4_system.Any_exception(EX_recur_deep);//#
				if (AL4_system.Recursion_counter > 1) {//#
					throw;
				}
				return C_Expr.NoneObj_C_Expr.hard_link;//#
			} finally {//#
				AL4_system.Recursion_counter--;//#
				LV_Item.Ref_dec_hard();//#
				LV_Remap.Ref_dec_hard();//#
				LV_Existing.Ref_dec_hard();//#
			}//#
		}
		
		///Fun(0, Global)
		public virtual bool M_compile_declaration(ArrayObjHard X_Block)
		{
			// LV_Ok becomes true only on the branch where an initializer follows the variable and
			// M_Compile_assign is called.
			bool LV_Ok = false;
			String LV_Scan = "";
			Ref_obj LV_Type = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj LV_D = C_Expr.NoneObj_C_Expr.hard_link;
			Ref_obj LV_Qualified = C_Fun.NoneObj_C_Fun.hard_link;
			bool LV_New_var_declared = false;
			Ref_obj LV_Assign = C_Assign.NoneObj_C_Assign.hard_link;
			Ref_obj LV_Assign2 = C_Assign.NoneObj_C_Assign.hard_link;
			
			// The C_Fun gets an extra hard reference for the whole call, and the outer finally
			// block releases it.
			THIS.hard_link.Count += Ref_obj.HARD_REF;
			try {
				// Whatever the steps below leave in F_Fix_last_dest, including the effect of
				// M_Set_last_dest, is reset to this saved value on exit.
				bool LC_STATE7_solve_flag = ((C_Fun)THIS.hard_link.Obj).F_Fix_last_dest;
				try {
					// The type text is resolved in the parser's class, then checked with
					// M_Can_be_imported against the compiler's current class.
					LV_Scan = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
					AL4_object.Object_assign_hard(ref LV_Type, ((C_Type)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj).Do.M_Find_type(LV_Scan).Obj);
					((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Can_be_imported(LV_Type, LV_Scan);
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
					AL4_object.Object_assign_hard(ref LV_D, C_Expr.NoneObj_C_Expr.hard_link.Obj);
					// Type text that starts with "{" and is followed by "." names a function of
					// that type rather than a new variable.
					if ("{".Equals(AL4_system.Single_symbol(LV_Scan, 0)) && ".".Equals(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char())) {
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_char();
						AL4_object.Object_assign_hard(ref LV_Qualified, ((C_Type)LV_Type.Obj).Do.M_Find_fun(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(), true).Obj);
						// The function must have modifier flag 3 set. Otherwise an error naming
						// its last name is reported, but the call is still built.
						if (!((C_Fun)LV_Qualified.Obj).F_Modifiers.get_bool(3)) {
							THIS.Do.M_err(AL4_system.Localize_str[212 + C_Fun.First_localize_item] + " " + ((C_Fun)LV_Qualified.Obj).F_Names.get_str(((C_Fun)LV_Qualified.Obj).F_Names.Count - 1) + " " + AL4_system.Localize_str[213 + C_Fun.First_localize_item]);
						}
						// F_Left_side is forced true while the call expression is built, then
						// restored even if M_Operation_call_fun throws.
						bool LC_STATE06_solve_flag = ((C_Fun)THIS.hard_link.Obj).F_Left_side;
						try {
							((C_Fun)THIS.hard_link.Obj.write).F_Left_side = true;
							AL4_object.Object_assign_hard_noincref(ref LV_D, C_Expr.M_Operation_call_fun(LV_Qualified, C_Expr.NoneObj_C_Expr.hard_link, ((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
							((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(LV_D);
						} finally {
							((C_Fun)THIS.hard_link.Obj.write).F_Left_side = LC_STATE06_solve_flag;
						}
					} else {
						// In the ordinary case a new variable of the scanned type is created and
						// registered as the last destination.
						AL4_object.Object_assign_hard_noincref(ref LV_D, THIS.Do.M_new_var(LV_Type).Obj);
						((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(LV_D);
						LV_New_var_declared = true;
						THIS.Do.M_Set_last_dest(LV_D, true);
					}
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
					// An operation-5 expression (a variable) is handled as a declaration. Any
					// other result, such as a call, is wrapped in a statement whose source is that
					// expression.
					if (((C_Expr)LV_D.Obj).F_Operation == 5) {
						// This case is a new variable with no initializer: the next character is
						// ";", "." or the end marker "\0".
						if (AL4_system.ArrayContains(new String[]{";", ".", "\0"}, ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()) && LV_New_var_declared != false) {
							// Fixed variables get no default. Arrays get a statement calling the
							// system Delete function with the variable, M_E0 and M_Max_int. Kind 7
							// gets M_make_assign_new, and a kind outside {0,1,3,4,6,7} gets
							// M_make_assign_none. For example, kind 2 reaches M_make_assign_none
							// and is given a real 0, while kind 1 gets no statement here.
							if (!((C_Expr)LV_D.Obj).Do.M_Is_fixed()) {
								if (((C_Expr)LV_D.Obj).Do.M_Is_array()) {
									AL4_object.Object_assign_hard(ref LV_Assign, C_Assign.New().Obj);
									AL4_object.Object_assign_weak(ref ((C_Assign)LV_Assign.Obj.write).F_Function_, THIS.hard_link.Obj);
									((C_Assign)LV_Assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
									((C_Assign)LV_Assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
									AL4_object.Object_assign_hard(ref ((C_Assign)LV_Assign.Obj.write).F_Source, C_Expr.New().Obj);
									((C_Expr)((C_Assign)LV_Assign.Obj).F_Source.Obj.write).F_Operation = 4;
									AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)LV_Assign.Obj).F_Source.Obj.write).F_Fun_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_SYSFUN_Delete.Obj);
									((C_Expr)((C_Assign)LV_Assign.Obj).F_Source.Obj.write).F_Items_.Add(LV_D);
									((C_Expr)((C_Assign)LV_Assign.Obj).F_Source.Obj.write).F_Items_.Add(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).Do.M_E0());
									((C_Expr)((C_Assign)LV_Assign.Obj).F_Source.Obj.write).F_Items_.Add(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).Do.M_Max_int());
									((C_Statement)LV_Assign.Obj).Do.CONSTRUCT();
									X_Block.Add(LV_Assign);
								} else if (!AL4_system.ArrayContains(new byte[]{6, 1, 4, 0, 3}, ((C_Type)((C_Expr)LV_D.Obj).Do.M_Type_expr().Obj).F_Kind)) {
									if (((C_Type)((C_Expr)LV_D.Obj).Do.M_Type_expr().Obj).F_Kind == 7) {
										THIS.Do.M_make_assign_new(LV_D, X_Block);
									} else {
										THIS.Do.M_make_assign_none(LV_D, X_Block);
									}
								}
							}
							// A "." after a new variable continues as a chain of operations on it.
							// The chain becomes the source of an extra statement that has no
							// F_Dest.
							if (".".Equals(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char())) {
								if (LV_New_var_declared) {
									AL4_object.Object_assign_hard_noincref(ref LV_D, ((C_Expr)LV_D.Obj).Do.M_Chain_operations(((C_Fun)THIS.hard_link.Obj).F_Parse, true).Obj);
									((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(LV_D);
									AL4_object.Object_assign_hard(ref LV_Assign2, C_Assign.New().Obj);
									AL4_object.Object_assign_weak(ref ((C_Assign)LV_Assign2.Obj.write).F_Function_, THIS.hard_link.Obj);
									((C_Assign)LV_Assign2.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
									((C_Assign)LV_Assign2.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
									AL4_object.Object_assign_hard(ref ((C_Assign)LV_Assign2.Obj.write).F_Source, LV_D.Obj);
									((C_Statement)LV_Assign2.Obj).Do.CONSTRUCT();
									X_Block.Add(LV_Assign2);
								}
							}
						} else {
							((C_Var)((C_Expr)LV_D.Obj).F_Var_arg.Obj.write).F_Assigned = true;
							LV_Ok = true;
							if (((C_Fun)THIS.hard_link.Obj).F_Compiling_like) {
								((C_Var)((C_Expr)LV_D.Obj).F_Var_arg.Obj.write).F_Used_for_w = true;
							}
							THIS.Do.M_Compile_assign(LV_D, X_Block);
						}
					} else {
						AL4_object.Object_assign_hard(ref LV_Assign2, C_Assign.New().Obj);
						AL4_object.Object_assign_hard(ref ((C_Assign)LV_Assign2.Obj.write).F_Source, LV_D.Obj);
						((C_Assign)LV_Assign2.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
						AL4_object.Object_assign_weak(ref ((C_Assign)LV_Assign2.Obj.write).F_Function_, THIS.hard_link.Obj);
						((C_Assign)LV_Assign2.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
						((C_Statement)LV_Assign2.Obj).Do.CONSTRUCT();
						X_Block.Add(LV_Assign2);
					}
					((C_Assign)AL4_system.As_obj(X_Block.get_obj(X_Block.Count - 1), C_Assign.NoneObj_C_Assign.hard_link).Obj.write).F_Is_decl = LV_New_var_declared;
				} finally {
					((C_Fun)THIS.hard_link.Obj.write).F_Fix_last_dest = LC_STATE7_solve_flag;
				}
				return LV_Ok;
			} catch(OutOfMemoryException EX_outofmem) {//#
				AL4_system.Any_exception(EX_outofmem);//#
				if (AL4_system.Recursion_counter > 1) {//#
					throw;
				}
				return false;//#
			} finally {//#
				// Releases the extra reference taken on entry and every hard reference held by the
				// locals.
				THIS.hard_link.Ref_dec_hard();//#
				LV_Type.Ref_dec_hard();//#
				LV_D.Ref_dec_hard();//#
				LV_Qualified.Ref_dec_hard();//#
				LV_Assign.Ref_dec_hard();//#
				LV_Assign2.Ref_dec_hard();//#
			}//#
		}
		
		///Fun(0, Global)
		public virtual void M_make_assign_none(Ref_obj X_D, ArrayObjHard X_Block)
		{
			// Builds "X_D = constant" as an assignment whose source is an operation-11 node
			// holding the compiler's NONE constant, and appends it to X_Block. The switch then
			// swaps in a typed zero constant by kind: false for 0, integer 0 for 1, 4 and 6, real
			// 0 for 2, and an empty string for 3. Kind 7 and any other kind keep the NONE
			// constant.
			Ref_obj LV_S = C_Assign.NoneObj_C_Assign.hard_link;
			try {
				AL4_object.Object_assign_hard(ref LV_S, C_Assign.New().Obj);
				AL4_object.Object_assign_hard(ref ((C_Assign)LV_S.Obj.write).F_Dest, X_D.Obj);
				AL4_object.Object_assign_weak(ref ((C_Assign)LV_S.Obj.write).F_Function_, THIS.hard_link.Obj);
				((C_Assign)LV_S.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
				((C_Assign)LV_S.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
				AL4_object.Object_assign_hard(ref ((C_Assign)LV_S.Obj.write).F_Source, C_Expr.New().Obj);
				((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj.write).F_Operation = 11;
				AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj.write).F_Var_arg, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_NONE_c.Obj);
				((C_Statement)LV_S.Obj).Do.CONSTRUCT();
				// The statement is constructed and already in the block when the switch below
				// replaces the source's variable argument.
				X_Block.Add(LV_S);
				switch (((C_Type)((C_Expr)X_D.Obj).Do.M_Type_expr().Obj).F_Kind) {
				case 0:
					AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj.write).F_Var_arg, C_Var.New().Obj);
					((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Bool_c = false;
					((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Is_const = true;
					AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_BOOL.Obj);
					((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Line = -3;
					((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
					break;
				case 1:
				case 4:
				case 6:
					AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj.write).F_Var_arg, C_Var.New().Obj);
					((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Int_c = 0;
					((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Is_const = true;
					AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_INT.Obj);
					((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Line = -3;
					((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
					break;
				case 2:
					AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj.write).F_Var_arg, C_Var.New().Obj);
					((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Real_c = 0;
					((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Is_const = true;
					AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_REAL.Obj);
					((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Line = -3;
					((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
					break;
				case 3:
					AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj.write).F_Var_arg, C_Var.New().Obj);
					((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Str_c = "";
					((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Is_const = true;
					AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_STR.Obj);
					((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj.write).F_Line = -3;
					((C_Var)((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
					break;
				case 7:
					break;
				}
			} catch(OutOfMemoryException EX_outofmem) {//#
				AL4_system.Any_exception(EX_outofmem);//#
				if (AL4_system.Recursion_counter > 1) {//#
					throw;
				}
			} finally {//#
				LV_S.Ref_dec_hard();//#
			}//#
		}
		
		///Fun(0, Global)
		public virtual void M_make_assign_new(Ref_obj X_D, ArrayObjHard X_Block)
		{
			// Builds "X_D = new" as an assignment whose source is an operation-8 node with a weak
			// link to X_D's expression type, and appends it to X_Block.
			Ref_obj LV_S = C_Assign.NoneObj_C_Assign.hard_link;
			try {
				AL4_object.Object_assign_hard(ref LV_S, C_Assign.New().Obj);
				AL4_object.Object_assign_hard(ref ((C_Assign)LV_S.Obj.write).F_Dest, X_D.Obj);
				AL4_object.Object_assign_weak(ref ((C_Assign)LV_S.Obj.write).F_Function_, THIS.hard_link.Obj);
				((C_Assign)LV_S.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
				((C_Assign)LV_S.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
				AL4_object.Object_assign_hard(ref ((C_Assign)LV_S.Obj.write).F_Source, C_Expr.New().Obj);
				((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj.write).F_Operation = 8;
				AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)LV_S.Obj).F_Source.Obj.write).F_Type_obj_, ((C_Expr)X_D.Obj).Do.M_Type_expr().Obj);
				((C_Statement)LV_S.Obj).Do.CONSTRUCT();
				X_Block.Add(LV_S);
			} catch(OutOfMemoryException EX_outofmem) {//#
				AL4_system.Any_exception(EX_outofmem);//#
				if (AL4_system.Recursion_counter > 1) {//#
					throw;
				}
			} finally {//#
				LV_S.Ref_dec_hard();//#
			}//#
		}
		
		
	}
} //--AL4
