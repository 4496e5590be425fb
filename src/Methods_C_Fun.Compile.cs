/*
 * Compiles one C_Fun. M_Compile resets the function's earlier results and resolves the names and
 * "Type.fun" dependencies it was waiting for. It then calls M_compile_function, which checks the
 * header against the modifiers and any ancestor, and then either parses the body with
 * M_compile_block or hands a bare native code string to M_compile_native_function. Native code
 * text goes to M_Interprete_native_code, which registers copy directives with the compiler. After
 * the body, M_Compile reports unresolved waiting groups and walks the statement tree with
 * M_calls_base_method and M_check_ambiguous_ret. Shared state lives in the compiler's current
 * class and current function, which are saved and restored, and in the parser's line and position.
 */
using System;
using AL4;

namespace AL4_project
{
	public partial class Methods_C_Fun : Methods_AL4_object
	{
		/// <summary>
		/// Reads an integer or a name. A token starting with a sign or a digit is parsed by
		/// M_Integer. Otherwise an optional "{Name}." prefix is read first: the braces are kept in
		/// Temp, so "{Point}.x" looks up the type "{Point}" through the class's M_Find_type,
		/// requires the dot, and then reads "x" as the identifier.
		/// </summary>
		public virtual void M_waiting_int()
		{
			string Temp = "";
			((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
			if ("-+0123456789".Contains(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()))
			{
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Integer();
			}
			else
			{
				if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("{"))
				{
					Temp = "{"+((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident()+"}";
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(AL4_system.char_str('}'));
					((C_Type)THIS.Do.M_Class().Obj).Do.M_Find_type(Temp);
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
				}
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
			}
		}


		/// <summary>
		/// Does nothing for a function that has overloads. Otherwise it clears the block,
		/// identifiers and last-expression links left by an earlier compile and compiles the body.
		/// It then reports waiting-function groups, a base call that is not first in a body with
		/// returns, and ambiguous statements. Compiler current class and parser line are restored
		/// even when compiling throws.
		/// </summary>
		public virtual void M_Compile()
		{
			int I = 0;
			Ref_obj Ccomp = C_Compiler.NoneObj_C_Compiler.hard_link;
			Ref_obj TC1 = C_Type.NoneObj_C_Type.hard_link;
			string Fn = "";
			string Tn = "";
			Ref_obj T = C_Type.NoneObj_C_Type.hard_link;
			string Fun = "";
			Ref_obj F = C_Fun.NoneObj_C_Fun.hard_link;
			int Xc = 0;
			Ref_obj Y = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj Uf = C_Fun.NoneObj_C_Fun.hard_link;
			int Uline = 0;
			string Uset = "";

			// The hard reference count is raised so this function stays alive while it compiles;
			// the outer finally undoes it, also on the early return below.
			THIS.hard_link.Count += Ref_obj.HARD_REF;
			try
			{
				if (((C_Fun)THIS.hard_link.Obj).F_Overloaded_.Count > 0) return;
				((C_Fun)THIS.hard_link.Obj).F_Block.Clear();
				((C_Fun)THIS.hard_link.Obj).F_all_id.Clear();
				AL4_object.Object_assign_hard(ref ((C_Fun)THIS.hard_link.Obj.write).F_Last_expr, C_Expr.NoneObj_C_Expr.hard_link.Obj);
				AL4_object.Object_assign_weak(ref ((C_Fun)THIS.hard_link.Obj.write).F_Last_fun_, C_Fun.NoneObj_C_Fun.hard_link.Obj);
				// Iterating from the last index down lets Delete(I) remove an entry without
				// shifting entries not yet visited. Only non-parameter locals with F_Line -1 are
				// dropped.
				for (I = ((C_Fun)THIS.hard_link.Obj).F_Local_var.Count - 1; I > -1; I--)
				{
					// The global activity counter is decremented on every loop pass here; once it
					// goes below zero, check_long_operation is called. All loops in this file
					// follow this pattern.
					if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
					if (!((C_Var)((C_Fun)THIS.hard_link.Obj).F_Local_var.get_obj(I).Obj).F_Is_param)
					{
						if (((C_Var)((C_Fun)THIS.hard_link.Obj).F_Local_var.get_obj(I).Obj).F_Line==-1)
						{
							((C_Fun)THIS.hard_link.Obj).F_Local_var.Delete(I);
						}
					}
				}
				// Ccomp is the compiler reached from this function's parser. Its current class is
				// kept in Wording and put back in the finally at the end, even if compiling
				// throws.
				AL4_object.Object_assign_hard(ref Ccomp, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
				Ref_obj Wording = C_Type.NoneObj_C_Type.hard_link;
				AL4_object.Object_assign_hard(ref Wording, ((C_Compiler)Ccomp.Obj).F_Current_class.Obj);
				try
				{
					// While this function compiles, the compiler's current class is the function's
					// own class, so TC1 read just below is that class.
					AL4_object.Object_assign_hard(ref ((C_Compiler)Ccomp.Obj.write).F_Current_class, THIS.Do.M_Class().Obj);
					int L = 0;
					// L keeps the parser line for the inner finally, because M_compile_function
					// moves the parser and leaves it on the header line.
					L = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
					try
					{
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start;
						AL4_object.Object_assign_hard(ref TC1, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj);
						if (((C_Compiler)Ccomp.Obj).F_Verbose2)
						{
							AL4_system.Write(AL4_system.Localize_str[77+C_Fun.First_localize_item]+": "+((C_Type)TC1.Obj).F_Names.get_str(0)+"."+THIS.Do.M_Whole_name()+", Line_start = "+AL4_system.Str(((C_Fun)THIS.hard_link.Obj).F_Line_start)+", Line_end = "+AL4_system.Str(((C_Fun)THIS.hard_link.Obj).F_Line_end)+", Total_fn = "+AL4_system.Str(((C_Fun)THIS.hard_link.Obj).F_Total_fn)+AL4_system.char_str('\r')+AL4_system.char_str('\n'));
						}
						// Each recorded waiting name is looked up again as a function of the class
						// with M_Find_fun(Fun, true); the result is not kept.
						for (int Total = ((C_Fun)THIS.hard_link.Obj).F_Wait_names_f.Count, K = 0; K < Total; K++)
						{
							Fun = ((C_Fun)THIS.hard_link.Obj).F_Wait_names_f.get_str(K);
							if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
							((C_Type)THIS.Do.M_Class().Obj).Do.M_Find_fun(Fun, true);
						}
						// Only entries containing a dot are checked. They are split at the first
						// dot: for "Shape.area", Find_str gives 5, Fn is characters 0 to 4
						// ("Shape") and Fun runs from 6 to the end ("area"). An error is reported
						// when the function found belongs to a class other than the named type.
						for (int Total = ((C_Fun)THIS.hard_link.Obj).F_Depends.Count, K = 0; K < Total; K++)
						{
							Tn = ((C_Fun)THIS.hard_link.Obj).F_Depends.get_str(K);
							if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
							if (Tn.Contains("."))
							{
								Fn = AL4_system.Substring(Tn, 0, AL4_system.Find_str(Tn, ".")-1);
								AL4_object.Object_assign_hard(ref T, ((C_Type)THIS.Do.M_Class().Obj).Do.M_Find_type(Fn).Obj);
								Fun = AL4_system.Substring(Tn, AL4_system.Find_str(Tn, ".")+1, Tn.Length - 1);
								AL4_object.Object_assign_hard(ref F, ((C_Type)T.Obj).Do.M_Find_fun(Fun, true).Obj);
								if (((C_Fun)F.Obj).Do.M_Class().Obj!=T.Obj)
								{
									((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[78+C_Fun.First_localize_item]+": "+((C_Type)((C_Fun)F.Obj).Do.M_Class().Obj).F_Names.get_str(0)+"."+((C_Fun)F.Obj).Do.M_Whole_name());
								}
							}
						}
						// Xc is the import count before compiling. When modifier flag 20 is set,
						// the class's debug imports are appended for the duration of
						// M_compile_function. The loop after it deletes every import at index Xc
						// or above, including any added while compiling.
						Xc = ((C_Type)TC1.Obj).F_Import_.Count;
						if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(20))
						{
							for (int Total = ((C_Type)TC1.Obj).F_Debug_import_.Count, K = 0; K < Total; K++)
							{
								AL4_object.Object_assign_hard(ref Y, ((C_Type)TC1.Obj).F_Debug_import_.get_obj(K).Obj);
								if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
								((C_Type)TC1.Obj.write).F_Import_.Add(Y);
							}
						}
						THIS.Do.M_compile_function();
						for (I = ((C_Type)TC1.Obj).F_Import_.Count - 1; I > Xc - 1; I--)
						{
							if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
							((C_Type)TC1.Obj).F_Import_.Delete(I);
						}
						// F_Waiting_ is read as groups: a none entry at K followed by a non-none
						// entry starts a group that runs up to the next none. The line reported
						// for the group is F_Lines_waiting at K.
						for (int Total = ((C_Fun)THIS.hard_link.Obj).F_Waiting_.Count, K = 0; K < Total; K++)
						{
							AL4_object.Object_assign_hard(ref Uf, ((C_Fun)THIS.hard_link.Obj).F_Waiting_.get_obj(K).Obj);
							if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
							if (AL4_system.Is_none(Uf) && !AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Waiting_.get_obj(K+1)))
							{
								Uline = ((C_Fun)THIS.hard_link.Obj).F_Lines_waiting.get_int(K);
								Uset = "";
								for (I = K + 1; I < ((C_Fun)THIS.hard_link.Obj).F_Waiting_.Count; I++)
								{
									if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
									if (AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Waiting_.get_obj(I)))
									{
										break;
									}
									Uset = Uset+((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Waiting_.get_obj(I).Obj).Do.M_Whole_name()+", ";
								}
								// Every name was appended with ", ", so the end index Length-1-2
								// drops the last two characters. For "a, b, " (length 6) the end
								// is 3, giving "a, b". A remaining comma selects the message for
								// several names.
								Uset = AL4_system.Substring(Uset, 0, Uset.Length - 1-2);
								if (Uset.Contains(","))
								{
									((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[79+C_Fun.First_localize_item]+": "+Uset+" "+AL4_system.Localize_str[80+C_Fun.First_localize_item]+" "+THIS.Do.M_Whole_name()+" ("+AL4_system.Localize_str[81+C_Fun.First_localize_item]+" "+AL4_system.Str(Uline)+")");
								}
								else
								{
									((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[82+C_Fun.First_localize_item]+" "+Uset+" "+AL4_system.Localize_str[83+C_Fun.First_localize_item]+" "+THIS.Do.M_Whole_name()+" ("+AL4_system.Localize_str[84+C_Fun.First_localize_item]+" "+AL4_system.Str(Uline)+")");
								}
							}
						}
						((C_Fun)THIS.hard_link.Obj).F_Waiting_.Clear();
						((C_Fun)THIS.hard_link.Obj).F_Lines_waiting.Clear();
						// This is an error only when all of these hold: the function has an
						// ancestor, its body calls that ancestor somewhere, the first statement is
						// not that call, and the body has return statements. The block is
						// non-empty here because M_calls_base_method found a statement, so index 0
						// is valid. The || chain stops at F_Work != 0, so the As_obj casts run
						// only for kind-0 statements.
						if (!AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Ancestor_) && THIS.Do.M_calls_base_method(((C_Fun)THIS.hard_link.Obj).F_Block))
						{
							if (((C_Statement)((C_Fun)THIS.hard_link.Obj).F_Block.get_obj(0).Obj).F_Work != 0 || ((C_Expr)((C_Assign)AL4_system.As_obj(((C_Fun)THIS.hard_link.Obj).F_Block.get_obj(0), C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Operation != 2 || ((C_Expr)((C_Assign)AL4_system.As_obj(((C_Fun)THIS.hard_link.Obj).F_Block.get_obj(0), C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Fun_.Obj!=((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj)
							{
								if (C_Fun.M_return_statements_present(((C_Fun)THIS.hard_link.Obj).F_Block))
								{
									((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[85+C_Fun.First_localize_item]);
								}
							}
						}
						// The ambiguity check runs only when modifier flag 2 is clear. It starts
						// at the top block as a plain block with X_Ending true.
						if (!((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(2))
						{
							THIS.Do.M_check_ambiguous_ret(false, ((C_Fun)THIS.hard_link.Obj).F_Block, true);
						}
						if (((C_Compiler)Ccomp.Obj).F_Verbose2)
						{
							AL4_system.Write(AL4_system.Localize_str[86+C_Fun.First_localize_item]+": "+((C_Type)TC1.Obj).F_Names.get_str(0)+"."+THIS.Do.M_Whole_name()+AL4_system.char_str('\r')+AL4_system.char_str('\n'));
						}
					}
					finally
					{
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = L;
					}
				}
				finally
				{
					// Puts back the compiler's current class that was saved in Wording before
					// compiling.
					AL4_object.Object_assign_hard(ref ((C_Compiler)Ccomp.Obj.write).F_Current_class, Wording.Obj);
				}
			}
			catch (System.OutOfMemoryException a)
			{
				// The exception goes to Any_exception and is rethrown only while Recursion_counter
				// is above 1; otherwise it ends here.
				AL4_system.Any_exception(a);
				if (AL4_system.Recursion_counter>1) throw;
			}
			finally
			{
				// Releases the extra reference on this function and each local hard reference,
				// whether or not compiling succeeded.
				THIS.hard_link.Ref_dec_hard();
				Ccomp.Ref_dec_hard();
				TC1.Ref_dec_hard();
				T.Ref_dec_hard();
				F.Ref_dec_hard();
				Y.Ref_dec_hard();
				Uf.Ref_dec_hard();
			}
		}


		public virtual void M_check_ambiguous_ret(bool X_Is_case, ArrayObjHard X_B, bool X_Ending)
		{
			// Depth guard: the counter is raised only after this check passes and is lowered in
			// the finally.
			if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
			AL4_system.Recursion_counter++;
			Ref_obj S = C_Statement.NoneObj_C_Statement.hard_link;
			try
			{
				// Empty blocks end the recursion here. Every recursive call passes X_Ending true,
				// so the false case is reached only from an outside caller.
				if (!X_Ending || X_B.Count==0)
				{
					return;
				}
				if (X_Is_case)
				{
					for (int Total = X_B.Count, K = 0; K < Total; K++)
					{
						AL4_object.Object_assign_hard(ref S, X_B.get_obj(K).Obj);
						if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
						// A kind 9 or 14 statement with nested statements is skipped. One with an
						// empty nested block is passed on, but that call returns at once.
						if (!AL4_system.ArrayContains(new byte[] {9, 14}, ((C_Statement)S.Obj).F_Work) || ((C_Statement)S.Obj).F_Block_.Count<=0)
						{
							THIS.Do.M_check_ambiguous_ret(false, ((C_Statement)S.Obj).F_Block_, true);
						}
					}
				}
				else
				{
					for (int Total = X_B.Count, K = 0; K < Total; K++)
					{
						AL4_object.Object_assign_hard(ref S, X_B.get_obj(K).Obj);
						if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
						if (((C_Statement)S.Obj).F_Work == 6)
						{
							if (X_Ending)
							{
								// The parser line is moved to the statement's line so M_Err
								// reports there. The finally restores it even if M_Err throws.
								int quoted_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
								try
								{
									((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Statement)S.Obj).F_Line;
									((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("Ambiguous ==> statement");
								}
								finally
								{
									((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = quoted_line;
								}
							}
						}
					}
					// The block is known to be non-empty here, so Count-1 is a valid index.
					if (AL4_system.ArrayContains(new byte[] {9, 14}, ((C_Statement)X_B.get_obj(X_B.Count-1).Obj).F_Work))
					{
						return;
					}
					THIS.Do.M_check_ambiguous_ret(((C_Statement)X_B.get_obj(X_B.Count-1).Obj).F_Work == 7, ((C_Statement)X_B.get_obj(X_B.Count-1).Obj).F_Block_, true);
				}
			}
			catch (AL4.TooDeepRecursionException a)
			{
				AL4_system.Any_exception(a);
				// The finally runs after this catch, so the counter still includes this call when
				// it is compared with 1.
				if (AL4_system.Recursion_counter>1) throw;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				S.Ref_dec_hard();
			}
		}


		/// <summary>
		/// Depth-first search in source order, with nested blocks visited before the next sibling.
		/// Returns true at the first statement, at any depth, that is of kind 0 and whose C_Assign
		/// destination has operation 2 and refers to this function's F_Ancestor_. Returns false for
		/// an empty list or when nothing matches.
		/// </summary>
		public virtual bool M_calls_base_method(ArrayObjHard X_St)
		{
			if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
			AL4_system.Recursion_counter++;
			bool Result = false;
			Ref_obj L = C_Statement.NoneObj_C_Statement.hard_link;
			try
			{
				for (int Total = X_St.Count, K = 0; K < Total; K++)
				{
					AL4_object.Object_assign_hard(ref L, X_St.get_obj(K).Obj);
					if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
					// The && chain stops at F_Work != 0, so As_obj is applied only to kind-0
					// statements.
					if (((C_Statement)L.Obj).F_Work == 0 && ((C_Expr)((C_Assign)AL4_system.As_obj(L, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Operation == 2 && ((C_Expr)((C_Assign)AL4_system.As_obj(L, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Fun_.Obj==((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj)
					{
						Result = true;
						return Result;
					}
					if (((C_Statement)L.Obj).F_Block_.Count>0)
					{
						Result = THIS.Do.M_calls_base_method(((C_Statement)L.Obj).F_Block_);
						if (Result)
						{
							return Result;
						}
					}
				}
				return Result;
			}
			catch (AL4.TooDeepRecursionException a)
			{
				AL4_system.Any_exception(a);
				if (AL4_system.Recursion_counter>1) throw;
				// When the depth limit is hit at the outermost counted level, the search answers
				// false.
				return false;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				L.Ref_dec_hard();
			}
		}


		/// <summary>
		/// Places the parser at the function start and records F_Line_native there. It scans the
		/// native code string only when F_Native_code is still empty, so an earlier text is reused.
		/// It then interprets the directives, requires the closing "." and stores the line reached
		/// in F_Line_end.
		/// </summary>
		public virtual void M_compile_native_function()
		{
			((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start;
			((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_Pos_start;
			((C_Fun)THIS.hard_link.Obj.write).F_Line_native = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
			if ("".Equals(((C_Fun)THIS.hard_link.Obj).F_Native_code))
			{
				((C_Fun)THIS.hard_link.Obj.write).F_Native_code = THIS.Do.M_Scan_string_const(12);
			}
			THIS.Do.M_Interprete_native_code(C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse));
			// M_Fin is called only when the parser stands at the end of a line, before the closing
			// "." is required.
			if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
			{
				((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
			}
			((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
			((C_Fun)THIS.hard_link.Obj.write).F_Line_end = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
		}


		/// <summary>
		/// Splits the native code on CR LF and handles each line starting with "///copy", in any
		/// letter case, that is not "///copy-". F_Copy_for_class is kept index-aligned with
		/// F_Copy_files. Before M_file_to_copy runs, the class list is padded with none entries up
		/// to the file count; afterwards, each newly added file gets this function's class.
		/// Example: 3 files and 1 class entry add two none entries; if 2 files are then added, two
		/// class entries follow and both lists hold 5.
		/// </summary>
		public virtual void M_Interprete_native_code(Ref_obj X_Ccomp)
		{
			DynAStr Ln = new DynAStr();
			string Code = "";
			int Files_count = 0;
			Ref_obj Cl = C_Type.NoneObj_C_Type.hard_link;
			int I = 0;

			try
			{
				Ln.Delete_range(0, int.MaxValue);
				C_String_functions.M_Split(Ln, ((C_Fun)THIS.hard_link.Obj).F_Native_code, AL4_system.char_str('\r') + AL4_system.char_str('\n'));
				for (int Total = Ln.Count, K = 0; K < Total; K++) {
					Code = Ln.get_str(K);
					if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
					if (C_String_functions.M_Starting(C_String_functions.M_Lower(Code), "///copy") && !C_String_functions.M_Starting(C_String_functions.M_Lower(Code), "///copy-")) {
						// The file name starts after the first eight characters: "///COPY
						// lib.txt" gives " lib.txt", which is trimmed to "lib.txt".
						Code = C_String_functions.M_Trim(AL4_system.Substring(Code, "///copy ".Length, Code.Length - 1));
						Files_count = ((C_Compiler)X_Ccomp.Obj).F_Copy_files.Count;
						AL4_object.Object_assign_hard(ref Cl, C_Type.NoneObj_C_Type.hard_link.Obj);
						for (I = ((C_Compiler)X_Ccomp.Obj).F_Copy_for_class.Count; I < Files_count; I++) {
							if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
							((C_Compiler)X_Ccomp.Obj.write).F_Copy_for_class.Add(Cl);
						}
						// M_file_to_copy is called twice with the same name, first with false and
						// then with true.
						C_Fun.M_file_to_copy(Code, X_Ccomp, false);
						C_Fun.M_file_to_copy(Code, X_Ccomp, true);
						for (I = ((C_Compiler)X_Ccomp.Obj).F_Copy_for_class.Count; I < ((C_Compiler)X_Ccomp.Obj).F_Copy_files.Count; I++) {
							if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
							((C_Compiler)X_Ccomp.Obj.write).F_Copy_for_class.Add(THIS.Do.M_Class());
						}
					}
				}
			}
			catch (System.OutOfMemoryException a)
			{
				AL4_system.Any_exception(a);
				if (AL4_system.Recursion_counter>1) throw;
			}
			finally
			{
				// The split lines are cleared and the none reference used for padding is released,
				// also on error.
				Ln.Clear();
				Cl.Ref_dec_hard();
			}
		}


		/// <summary>
		/// Makes this function the compiler's current function for the whole body; the finally
		/// restores the previous one from Keep_fun, so a caller compiling another function gets it
		/// back. The parser line is left on F_Line_start, and M_Compile restores it.
		/// </summary>
		public virtual void M_compile_function()
		{
			// compiles the body of the function: from the position following ':' of its header up to the final '.'
			Ref_obj Ccomp = C_Compiler.NoneObj_C_Compiler.hard_link;
			Ref_obj Keep_fun = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj Anc = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj P = C_Var.NoneObj_C_Var.hard_link;
			Ref_obj Anc_p = C_Var.NoneObj_C_Var.hard_link;
			string Line = "";
			bool Native_only = false;
			int I = 0;
			THIS.hard_link.Count += Ref_obj.HARD_REF;
			try
			{
				if (((C_Fun)THIS.hard_link.Obj).F_Line_start < 0)
				{
					return; // created by the compiler (e.g. CONSTRUCT for constant initialisers): no body in the source
				}
				AL4_object.Object_assign_hard(ref Ccomp, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
				AL4_object.Object_assign_hard(ref Keep_fun, ((C_Compiler)Ccomp.Obj).F_Current_fun.Obj);
				try
				{
					AL4_object.Object_assign_hard(ref ((C_Compiler)Ccomp.Obj.write).F_Current_fun, THIS.hard_link.Obj);
					((C_Fun)THIS.hard_link.Obj).F_Nesting.Clear();
					((C_Fun)THIS.hard_link.Obj.write).F_nesting_level = 0;
					((C_Fun)THIS.hard_link.Obj.write).F_Current_level = 0;
					// parameters, RESULT and a STORE parameter are seen in the body as its local variables
					for (int Total = ((C_Fun)THIS.hard_link.Obj).F_Param.Count, K = 0; K < Total; K++)
					{
						if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
						// The Contains checks keep each parameter, RESULT and stored parameter in
						// F_Local_var once when the function is compiled again with those locals
						// still present.
						if (!((C_Fun)THIS.hard_link.Obj).F_Local_var.Contains(((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(K)))
						{
							((C_Fun)THIS.hard_link.Obj.write).F_Local_var.Add(((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(K));
						}
					}
					if (!AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Result) && !((C_Fun)THIS.hard_link.Obj).F_Local_var.Contains(((C_Fun)THIS.hard_link.Obj).F_Result))
					{
						((C_Fun)THIS.hard_link.Obj.write).F_Local_var.Add(((C_Fun)THIS.hard_link.Obj).F_Result);
					}
					if (!AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Stored_param) && !((C_Fun)THIS.hard_link.Obj).F_Local_var.Contains(((C_Fun)THIS.hard_link.Obj).F_Stored_param))
					{
						((C_Fun)THIS.hard_link.Obj.write).F_Local_var.Add(((C_Fun)THIS.hard_link.Obj).F_Stored_param);
					}
					// a method sees its object as the local THIS (as C_CCC_load restores "$local.THIS")
					if (!((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(3) && AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).Do.M_Find_local_var("THIS", true)))
					{
						// The THIS variable is created only when modifier flag 3 is clear and no
						// local THIS is found, so a later compile reuses it. It is owned by this
						// function, typed weakly as the function's class, and given the constant
						// value and final name "this".
						Ref_obj This_var = C_Var.New().Owned_by(THIS.hard_link);
						AL4_object.Object_assign_weak(ref ((C_Var)This_var.Obj.write).F_Type_, THIS.Do.M_Class().Obj);
						((C_Var)This_var.Obj.write).F_Constant_value = "this";
						((C_Var)This_var.Obj.write).F_Names.Add("THIS");
						((C_Var)This_var.Obj).Do.CONSTRUCT();
						((C_Var)This_var.Obj).Do.M_Set_final_name("this");
						((C_Fun)THIS.hard_link.Obj.write).F_Local_var.Add(This_var);
					}
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start;
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_Pos_start;
					// header checks
					Line = C_String_functions.M_TrimR(AL4_system.Substring(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(((C_Fun)THIS.hard_link.Obj).F_Line_start), 0, ((C_Fun)THIS.hard_link.Obj).F_Pos_start - 1));
					// Line is the start line up to just before F_Pos_start, right-trimmed. If it
					// contains a newline and its part after the last newline, trimmed, is anything
					// other than a lone ":", a warning is issued.
					if (Line.Contains("\n") && !":".Equals(C_String_functions.M_Trim(AL4_system.Substring(Line, Line.LastIndexOf("\n") + 1, Line.Length - 1))))
					{
						THIS.Do.M_warn(AL4_system.Localize_str[108+C_Fun.First_localize_item]);
					}
					// Under modifier flag 2, a result or parameter whose type has F_Kind 7 is an
					// error; each such parameter is reported by name.
					if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(2))
					{
						if (!AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Result) && ((C_Type)((C_Var)((C_Fun)THIS.hard_link.Obj).F_Result.Obj).F_Type_.Obj).F_Kind == 7)
						{
							THIS.Do.M_err(AL4_system.Localize_str[87+C_Fun.First_localize_item]);
						}
						for (int Total = ((C_Fun)THIS.hard_link.Obj).F_Param.Count, K = 0; K < Total; K++)
						{
							AL4_object.Object_assign_hard(ref P, ((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(K).Obj);
							if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
							if (((C_Type)((C_Var)P.Obj).F_Type_.Obj).F_Kind == 7)
							{
								THIS.Do.M_err(AL4_system.Localize_str[90+C_Fun.First_localize_item]+": "+((C_Var)P.Obj).Do.M_Whole_name());
							}
						}
					}
					// Modifier flag 1 requires a result whose type has F_Kind 5.
					if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(1))
					{
						if (AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Result) || ((C_Type)((C_Var)((C_Fun)THIS.hard_link.Obj).F_Result.Obj).F_Type_.Obj).F_Kind != 5)
						{
							THIS.Do.M_err(AL4_system.Localize_str[89+C_Fun.First_localize_item]);
						}
					}
					AL4_object.Object_assign_hard(ref Anc, ((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj);
					if (!AL4_system.Is_none(Anc))
					{
						// With an ancestor, the result must exist on both functions or on neither.
						// If present, it must pass M_Variables_compat(ancestor result, own
						// result). Parameters are compared pairwise only up to the shorter list,
						// so a difference in count is not reported here.
						if (AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Result) != AL4_system.Is_none(((C_Fun)Anc.Obj).F_Result) || !AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Result) && !THIS.Do.M_Variables_compat(((C_Fun)Anc.Obj).F_Result, ((C_Fun)THIS.hard_link.Obj).F_Result))
						{
							THIS.Do.M_err(AL4_system.Localize_str[88+C_Fun.First_localize_item]);
						}
						for (I = 0; I < ((C_Fun)THIS.hard_link.Obj).F_Param.Count && I < ((C_Fun)Anc.Obj).F_Param.Count; I++)
						{
							if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
							AL4_object.Object_assign_hard(ref P, ((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(I).Obj);
							AL4_object.Object_assign_hard(ref Anc_p, ((C_Fun)Anc.Obj).F_Param.get_obj(I).Obj);
							if (!THIS.Do.M_Variables_compat(P, Anc_p))
							{
								THIS.Do.M_err(AL4_system.Localize_str[91+C_Fun.First_localize_item]+" "+((C_Var)P.Obj).Do.M_Whole_name()+" "+AL4_system.Localize_str[92+C_Fun.First_localize_item]+" "+((C_Var)P.Obj).F_Type_n+" "+AL4_system.Localize_str[93+C_Fun.First_localize_item]+" "+((C_Var)Anc_p.Obj).Do.M_Whole_name()+" "+AL4_system.Localize_str[94+C_Fun.First_localize_item]+" "+((C_Var)Anc_p.Obj).F_Type_n);
							}
						}
					}
					// body: a native function can consist of a native code string only
					if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(2))
					{
						// Blank lines after the header are skipped: each line that is empty after
						// its spaces is finished with M_Fin, and the loop stops at the first line
						// with content. The body counts as native-only when that content starts
						// with a double quote, "#" or "@".
						for (I = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line; I < ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; I++)
						{
							if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
							((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
							if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
							{
								break;
							}
							((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
						}
						Native_only = AL4_system.ArrayContains(new string[] {"\"", "#", "@"}, ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char());
					}
					if (Native_only)
					{
						THIS.Do.M_compile_native_function();
					}
					else
					{
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start;
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_Pos_start;
						THIS.Do.M_compile_block(((C_Fun)THIS.hard_link.Obj).F_Block);
						// An optional NATIVE section after the block supplies native code, which
						// is scanned only if F_Native_code is still empty.
						if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("NATIVE"))
						{
							((C_Fun)THIS.hard_link.Obj.write).F_Line_native = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
							if ("".Equals(((C_Fun)THIS.hard_link.Obj).F_Native_code))
							{
								((C_Fun)THIS.hard_link.Obj.write).F_Native_code = THIS.Do.M_Scan_string_const(12);
							}
							THIS.Do.M_Interprete_native_code(Ccomp);
						}
						if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
						{
							((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
						}
						((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
					}
					// Under modifier flag 2, a return seen while compiling the body is an error.
					if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(2) && ((C_Fun)THIS.hard_link.Obj).F_Has_return)
					{
						THIS.Do.M_err(AL4_system.Localize_str[115+C_Fun.First_localize_item]);
					}
					THIS.Do.M_check_all_assignments_to_RESULT_are_last();
					THIS.Do.M_unique_final_names();
					// checks on the whole function, reported at its header
					((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start;
					// The constructor and destructor skip both of the following checks. First, a
					// function with an ancestor must call it, unless F_Calls_base is set, flag 4
					// is set, or there is no non-abstract ancestor. Second, a warning goes to a
					// function with flags 3 and 2 clear that never uses THIS and has no ancestor.
					// That function must also not be overridden, not be a test, and have a last
					// name without "PROTOTYPE" in any case.
					if (THIS.hard_link.Obj != ((C_Type)THIS.Do.M_Class().Obj).F_Construct.Obj && THIS.hard_link.Obj != ((C_Type)THIS.Do.M_Class().Obj).F_Destruct.Obj)
					{
						if (!AL4_system.Is_none(Anc) && !((C_Fun)THIS.hard_link.Obj).F_Calls_base && !((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(4) && THIS.Do.M_Has_non_abstract_ancestor())
						{
							THIS.Do.M_err(AL4_system.Localize_str[105+C_Fun.First_localize_item]+" "+THIS.Do.M_Whole_name()+" "+AL4_system.Localize_str[106+C_Fun.First_localize_item]+" "+((C_Type)((C_Fun)Anc.Obj).Do.M_Class().Obj).Do.M_Whole_name()+"."+((C_Fun)Anc.Obj).Do.M_Whole_name()+" "+AL4_system.Localize_str[107+C_Fun.First_localize_item]);
						}
						if (!((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(3) && !((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(2) && !((C_Fun)THIS.hard_link.Obj).F_This_used && AL4_system.Is_none(Anc) && !((C_Fun)THIS.hard_link.Obj).F_Overridden && !((C_Fun)THIS.hard_link.Obj).F_Is_test && !C_String_functions.M_Upper(((C_Fun)THIS.hard_link.Obj).F_Names.get_str(((C_Fun)THIS.hard_link.Obj).F_Names.Count - 1)).Contains("PROTOTYPE"))
						{
							THIS.Do.M_warn(AL4_system.Localize_str[103+C_Fun.First_localize_item]+" "+AL4_system.Localize_str[104+C_Fun.First_localize_item]);
						}
					}
				}
				finally
				{
					// Restores the caller's current function even when compiling the body throws.
					AL4_object.Object_assign_hard(ref ((C_Compiler)Ccomp.Obj.write).F_Current_fun, Keep_fun.Obj);
				}
			}
			catch (System.OutOfMemoryException a)
			{
				// Same handling as in M_Compile: reported, then rethrown only while
				// Recursion_counter is above 1.
				AL4_system.Any_exception(a);
				if (AL4_system.Recursion_counter>1) throw;
			}
			finally
			{
				THIS.hard_link.Ref_dec_hard();
				Ccomp.Ref_dec_hard();
				Keep_fun.Ref_dec_hard();
				Anc.Ref_dec_hard();
				P.Ref_dec_hard();
				Anc_p.Ref_dec_hard();
			}
		}
	}
}
