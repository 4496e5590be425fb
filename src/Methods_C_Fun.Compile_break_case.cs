/*
 * Compiles the loop-exit and branch statements of a function body by reading the function's parser
 * (THIS.F_Parse) and appending statement objects to the caller's block. BREAK and CONTINUE become
 * C_For objects linked to an enclosing loop found on the THIS.F_Nesting stack. CASE builds a
 * C_Case tree whose branch blocks are compiled recursively, and a CASE followed by "{{" headers
 * goes to the overload variant compiler. Import checks of referenced types and a rewrite that
 * empties the last square brackets before a colon work on the same parser and compiler state. Most
 * catch blocks report the exception and rethrow it only when Recursion_counter is above 1.
 */
using AL4;
using static AL4.AL4_object;

namespace AL4_project
{
	/// <summary>
	/// Instance methods of class C_Fun (not constructors)
	/// </summary>
	public partial class Methods_C_Fun : Methods_AL4_object
	{

		#region Methods

		/// <summary>
		/// Looks on the parser's current line, from F_Pos, for the first ':' and requires that the
		/// last non-blank character before it is ']'. It then finds the matching '[' and rewrites
		/// the source line to end right after that '[' with "]:", dropping the bracket contents and
		/// all text after the colon. Returns TRUE only when the removed contents were not blank.
		/// Example with F_Pos 0 and line "A[B]: C": atkpos becomes 3 and lbpos 1, the result is
		/// TRUE, and the line becomes "A[]:".
		/// </summary>
		public virtual bool M_make_empty_last_square_brackets() {
			bool result = false;
			
			// Working copy with string contents masked; only the final step writes to the parser's
			// source.
			string line = "";
			//set to TRUE if we are inside a string (ending in an odd Single_symbol(")
			bool str=false;
			
			// atkpos is the index of the closing ']', brackets the nesting depth during the
			// backward scan, lbpos the index of the matching '['.
			int atkpos = 0;
			int brackets = 0;
			int lbpos = 0;
			
			//Replace every character inside a string by a quote
			line=((C_Parser)THIS.F_Parse.Obj).F_Source.get_str(((C_Parser)THIS.F_Parse.Obj).F_Line);
			// Every character read while str is TRUE, including the opening quote, is overwritten
			// with a quote, so brackets and colons inside string literals cannot be matched below;
			// the closing quote switches str off and stays as it is.
			for (int i=0; i<line.Length; i++) {
				// Counts down the shared activity budget and calls check_long_operation whenever
				// it drops below zero; the same step appears in every loop here.
				if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {AL4_system.check_long_operation();}
				if ('"'.ToString().Equals(AL4_system.Single_symbol(line, i))) {
					str=!str;
				}
				if (str) {
					// AL4_system.Substring takes an inclusive end index here, as the second call
					// ending at line.Length-1 shows, so the two pieces around index i plus one
					// quote keep the line length unchanged.
					line = AL4_system.Substring(line,0,(i)-1)+"\""+AL4_system.Substring(line, (i)+1,line.Length-1);
				}
			}
			
			
			//Find last ']' before ':': if there is no it return FALSE
			atkpos=-1;
			// atkpos follows the last non-blank character; at the first ':' the scan stops, and it
			// continues to the bracket match only if that character was ']'.
			for (int i=((C_Parser)THIS.F_Parse.Obj).F_Pos; i<line.Length; i++) {
				if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {AL4_system.check_long_operation();}
				if (":".Equals(AL4_system.Single_symbol(line, i))) {
					if ("]".Equals(AL4_system.Single_symbol(line, atkpos))) {
						break;
					} else {
						return result;
					}
				}
				// Spaces, tabs, CR and LF are skipped, so "]  :" still counts as a bracket right
				// before the colon.
				if (!(new System.String(new char[]{' ', '\t', '\r' ,'\n'}).Contains(AL4_system.Single_symbol(line, i)))) {
					atkpos = i;
				}
			}
			
			
			//Find for coresponding '[' for the ']' at #atkpos
			brackets = 1;
			// Walks left from just before the ']': each ']' deepens by one, each '[' closes one,
			// and the '[' that brings the depth to zero is the match. Index F_Pos itself is never
			// examined.
			for (int i=(atkpos)-1; i>((C_Parser)THIS.F_Parse.Obj).F_Pos; i--) {
				if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {AL4_system.check_long_operation();}
				string sym = AL4_system.Single_symbol(line, i);
				if (sym == "]") {
					brackets=brackets+1;
				}
				else if (sym == "[") {
					brackets=brackets-1;
					if (brackets<=0) {
						lbpos=i;
						break;
					}
				}
			}
			// When no match is found lbpos stays 0, so this returns FALSE only if F_Pos is above
			// 0.
			if (lbpos<((C_Parser)THIS.F_Parse.Obj).F_Pos) {
				return result;
			}
			// Contents strictly between the brackets, taken from the masked copy, so a string
			// literal inside still counts as non-blank.
			result = !"".Equals(C_String_functions.M_Trim(AL4_system.Substring(line, (lbpos)+1,atkpos-1)));
			
			//Remove the brackets from parser's source
			((C_Parser)THIS.F_Parse.Obj.write).F_Source.set_str(((C_Parser)THIS.F_Parse.Obj).F_Line, AL4_system.Substring(((C_Parser)THIS.F_Parse.Obj).F_Source.get_str(((C_Parser)THIS.F_Parse.Obj).F_Line), 0, (lbpos))+"]:");
			return result;
		}

		/// <summary>
		/// Checks that type X_T, or for kind 7 its enclosing class, may be referenced from the
		/// compiler's current class. The same class and the class named "{Object}" return at once.
		/// Otherwise the class must be in F_Import_, or also in F_Debug_import_ while
		/// THIS.F_Compiling_debug is set. A missing import is reported through M_err; an accepted
		/// one is added to F_Used_imports_ if not already there.
		/// </summary>
		public virtual void M_check_type_imported(Ref_obj X_T, string X_St) {
			Ref_obj fun = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj import_type = C_Type.NoneObj_C_Type.hard_link;
			
			bool err = false;
			
			//check for forbidden outer type reference
			try {
				try {
					Object_assign_hard(ref fun, ((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_Current_class.Obj);
					Object_assign_hard(ref import_type, X_T.Obj);
					
					// Kind 7 types are checked through F_In_class_, so importing the enclosing
					// class covers them.
					if (((C_Type)X_T.Obj).F_Kind==7) {
						Object_assign_hard(ref import_type, ((C_Type)X_T.Obj).F_In_class_.Obj);
					}
					
					if (fun.Obj == import_type.Obj) {
						//Same class so all ok, nothint to do
						return ;
					}
					else if ("{Object}".Equals(((C_Type)import_type.Obj).F_Names.get_str(1))) {
						//We don't want to warn about importing the main super class
						return ;
					}
					//The class must be imported (debug imports count when compiling debug code)
					else if (THIS.F_Compiling_debug && !((C_Type)fun.Obj).F_Debug_import_.Contains(import_type) && !((C_Type)fun.Obj).F_Import_.Contains(import_type)) {
						// In debug compilation either list is enough: a class only in
						// F_Debug_import_ passes here but fails the non-debug branch below.
						err = true;
					}
					else if (!(THIS.F_Compiling_debug) && !((C_Type)fun.Obj).F_Import_.Contains(import_type)) {
						err = true;
					}
					
					// The message names X_T itself for kind 5, and otherwise the class that was
					// checked, which for kind 7 is the enclosing class.
					if (err) {
						//Generate error
						if (((C_Type)X_T.Obj).F_Kind==5) {
							THIS.Do.M_err(AL4_system.Localize_str[142+C_Fun.First_localize_item]+": "+((C_Type)X_T.Obj).Do.M_Whole_name());
						} else {
							THIS.Do.M_err(AL4_system.Localize_str[143+C_Fun.First_localize_item]+": "+((C_Type)import_type.Obj).Do.M_Whole_name());
						}
					} else if (!((C_Type)fun.Obj).F_Used_imports_.Contains(import_type)) {
						//mark the import type as used
						((C_Type)fun.Obj.write).F_Used_imports_.Add(import_type);
					}
				} catch (System.OutOfMemoryException ex) {
					// At recursion depth 1 the exception is reported and the check ends; deeper,
					// it propagates to the caller.
					AL4_system.Any_exception(ex);
					//Some methods can throw TooDeepRecursionException
					if (AL4_system.Recursion_counter>1) {throw;}
					return ;
				}
			} finally {
				// Runs on every exit, including the early returns above.
				fun.Ref_dec_hard();
				import_type.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Appends a BREAK statement (work code 4) to X_Block, searching enclosing loops from the
		/// top of THIS.F_Nesting, and sets F_Has_break_cont on the function.
		/// </summary>
		public virtual void M_compile_break(ArrayObjHard X_Block) {
			//check if BREAK should be added for this block
			try {
				THIS.Write.F_Has_break_cont=true;
				X_Block.Add(THIS.Do.M_handle_break_cont(4, THIS.F_Nesting.Count));
			} catch (System.OutOfMemoryException ex) {
				AL4_system.Any_exception(ex);
				//Some methods can throw TooDeepRecursionException
				if (AL4_system.Recursion_counter>1) {throw;}
			}
		}

		/// <summary>
		/// Same as M_compile_break but with work code 5 for CONTINUE.
		/// </summary>
		public virtual void M_compile_continue(ArrayObjHard X_Block) {
			//check if CONTINUE should be added for this block
			try {
				THIS.Write.F_Has_break_cont=true;
				X_Block.Add(THIS.Do.M_handle_break_cont(5, THIS.F_Nesting.Count));
			} catch (System.OutOfMemoryException ex) {
				AL4_system.Any_exception(ex);
				//Some methods can throw TooDeepRecursionException
				if (AL4_system.Recursion_counter>1) {throw;}
			}
		}

		/// <summary>
		/// Reads the loop variable name and walks THIS.F_Nesting down from index X_From-1 to the
		/// innermost C_For. The new C_For (F_Work = X_W) is linked to that loop through F_Loop_,
		/// and the loop is flagged F_Breaked or F_Continued. A BREAK followed by ", CONTINUE name"
		/// or ", BREAK name" recurses with the found loop's index as X_From, and the chained
		/// statement replaces this one. Example with loop a at index 0 and loop b at index 1:
		/// "BREAK b, CONTINUE a" returns a CONTINUE linked to a.
		/// </summary>
		public virtual Ref_obj M_handle_break_cont(byte X_W, int X_From) {
			//Builds a BREAK/CONTINUE statement for the loop of the named variable
			if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) {throw new TooDeepRecursionException();}
			// Raised only after the depth check passes, and lowered again in finally on every
			// exit.
			AL4_system.Recursion_counter=AL4_system.Recursion_counter+1;
			
			Ref_obj result = C_For.NoneObj_C_For.hard_link;
			
			string cur_name = "";
			Ref_obj cur_var = C_Var.NoneObj_C_Var.hard_link;
			
			int i;
			
			Ref_obj cur_par = C_Statement.NoneObj_C_Statement.hard_link;
			
			try {
				// Built before the name is parsed, so even after an error an object owned by THIS
				// is returned.
				Object_assign_hard(ref result, C_For.New().Owned_by(THIS.hard_link).Obj);
				((C_For)result.Obj.write).F_Work=X_W;
				((C_For)result.Obj.write).F_Line=((C_Parser)THIS.F_Parse.Obj).F_Line;
				Object_assign_weak(ref ((C_For)result.Obj.write).F_Function_,THIS.hard_link.Obj);
				((C_For)result.Obj.write).F_Level=THIS.F_Current_level;
				((C_For)result.Obj).Do.CONSTRUCT();
				//What will be break/continued
				cur_name=((C_Parser)THIS.F_Parse.Obj).Do.M_Ident();
				Object_assign_hard(ref cur_var, THIS.Do.M_Search_var(cur_name, true).Obj);
				// Only variables local to THIS can name a loop; after this error the search still
				// goes on.
				if (!(THIS.F_Local_var.Contains(cur_var))) {
					THIS.Do.M_err(cur_name+" "+AL4_system.Localize_str[144+C_Fun.First_localize_item]);
				}
				//Found the same var in parent block
				
				for (i=(X_From)-1; i>(0)-1; i--) {
					if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {AL4_system.check_long_operation();}
					Object_assign_hard(ref cur_par, THIS.F_Nesting.get_obj(i).Obj);
					// Every work-10 entry visited on the way out, up to the target loop's level,
					// gets F_Intersect set.
					if (((C_Statement)cur_par.Obj).F_Work==10) {
						((C_Assign)AL4_system.As_obj(cur_par, C_Assign.NoneObj_C_Assign.hard_link).Obj.write).F_Intersect=true;
					}
					//Found a For-statement in which we will break/continue
					if (!(AL4_system.Is_none(AL4_system.As_obj(cur_par, C_For.NoneObj_C_For.hard_link)))) {
						// The innermost loop is always taken: a different loop variable there is
						// reported, but the statement is still linked to that loop.
						if (((C_For)AL4_system.As_obj(cur_par, C_For.NoneObj_C_For.hard_link).Obj).F_Var.Obj!=cur_var.Obj) {
							if (X_W==4) {
								THIS.Do.M_err(AL4_system.Localize_str[145+C_Fun.First_localize_item]+" "+((C_Var)((C_For)AL4_system.As_obj(cur_par, C_For.NoneObj_C_For.hard_link).Obj).F_Var.Obj).F_Names.get_str(0));
							} else {
								THIS.Do.M_err(AL4_system.Localize_str[146+C_Fun.First_localize_item]+" "+((C_Var)((C_For)AL4_system.As_obj(cur_par, C_For.NoneObj_C_For.hard_link).Obj).F_Var.Obj).F_Names.get_str(0));
							}
						}
						// A CONTINUE ends the chain; no comma is examined.
						if (X_W==5) {
							//It is a CONTINUE so demand no comma and break
							Object_assign_weak(ref ((C_For)result.Obj.write).F_Loop_, AL4_system.As_obj(cur_par, C_For.NoneObj_C_For.hard_link).Obj);
							((C_For)AL4_system.As_obj(cur_par, C_For.NoneObj_C_For.hard_link).Obj.write).F_Continued=true;
							return result;
						} else if (((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(",")) {
							if (((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("CONTINUE")) {
								// Object_assign_hard_noincref takes the recursive result in place
								// of the statement built above; X_From = i limits that search to
								// loops outside this one.
								Object_assign_hard_noincref(ref result, THIS.Do.M_handle_break_cont(5, i).Obj);
								return result;
							} else {
								((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("BREAK");
								Object_assign_hard_noincref(ref result, THIS.Do.M_handle_break_cont(4, i).Obj);
								return result;
							}
						} else {
							//A BREAK so demand no comma and break
							Object_assign_weak(ref ((C_For)result.Obj.write).F_Loop_, AL4_system.As_obj(cur_par, C_For.NoneObj_C_For.hard_link).Obj);
							((C_For)AL4_system.As_obj(cur_par, C_For.NoneObj_C_For.hard_link).Obj.write).F_Breaked=true;
							return result;
						}
					}
					//IfEnd
				}
				//NEXT for i
				
				THIS.Do.M_err(cur_name+" "+AL4_system.Localize_str[147+C_Fun.First_localize_item]);
				// No enclosing C_For: after the error the unlinked statement is still returned.
				return result;
			} catch (TooDeepRecursionException ex) {
				AL4_system.Any_exception(ex);
				//Some methods can throw TooDeepRecursionException
				if (AL4_system.Recursion_counter>1) {throw;}
				// At top level a too-deep recursion yields the C_For none object instead of
				// result.
				return C_For.NoneObj_C_For.hard_link;
			} finally {
				// Locals are released here, while result is handed to the caller.
				AL4_system.Recursion_counter=AL4_system.Recursion_counter-1;
				cur_var.Ref_dec_hard();
				cur_par.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Compiles a CASE header: an optional condition expression, then "?". If "{{" comes next,
		/// M_compile_case_overload compiles the rest. Otherwise the C_Case is added to X_Block and
		/// pushed on THIS.F_Nesting while its branches compile. A condition of kind 0 gets one
		/// branch whose value is the compiler's TRUE constant plus an optional ELSE branch (work
		/// 8); any other condition, or none, goes to M_compile_cases.
		/// </summary>
		public virtual void M_compile_case(ArrayObjHard X_Block) {
			Ref_obj cs = C_Case.NoneObj_C_Case.hard_link;
			
			string inner_ = "";
			string line_ = "";
			
			Ref_obj el = C_Case.NoneObj_C_Case.hard_link;
			DynAObjHard stts = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
			Ref_obj stmt = C_Statement.NoneObj_C_Statement.hard_link;
			Ref_obj el1 = C_Case.NoneObj_C_Case.hard_link;
			
			// Paired with the Ref_dec_hard on THIS in the outer finally block.
			THIS.hard_link.Count=THIS.hard_link.Count+2;//Debug2
			try {
			try {
				Object_assign_hard(ref cs, C_Case.New().Obj);
				((C_Case)cs.Obj.write).F_Line=((C_Parser)THIS.F_Parse.Obj).F_Line;
				((C_Case)cs.Obj.write).F_Top_case=true;
				Object_assign_weak(ref ((C_Case)cs.Obj.write).F_Function_,THIS.hard_link.Obj);
				((C_Case)cs.Obj.write).F_Level=THIS.F_Current_level;
				((C_Case)cs.Obj).Do.CONSTRUCT();
				
				//Without condition it is CASE? or CASE? OF
				if (!(((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("?"))) {
					// A condition is parsed only when the header does not start with "?";
					// condition types of kind 2 or 5 are reported as errors.
					Object_assign_hard_noincref(ref ((C_Case)cs.Obj.write).F_Condition, THIS.Do.M_Expr().Obj);
					THIS.Do.M_extract_new_operations(((C_Case)cs.Obj).F_Condition, X_Block, 0);
					if (((C_Type)((C_Expr)((C_Case)cs.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind==2) {
						//This error should be generated by parser
						((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[148+C_Fun.First_localize_item]);
					} else if (((C_Type)((C_Expr)((C_Case)cs.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind==5) {
						//This error should be generated by parser
						((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[149+C_Fun.First_localize_item]);
					}
					((C_Parser)THIS.F_Parse.Obj).Do.M_Spaces_back();
					// Lookahead only: the parser skips to "?" to compare that text with the line,
					// F_Pos is restored in finally, and M_Wait("?") below then consumes the
					// symbol.
					int pos = ((C_Parser)THIS.F_Parse.Obj).F_Pos;
					try {
						inner_=((C_Parser)THIS.F_Parse.Obj).Do.M_Skip_to("?");
						line_ = AL4_system.Substring(((C_Parser)THIS.F_Parse.Obj).F_Source.get_str(((C_Parser)THIS.F_Parse.Obj).F_Line), 0, ((C_Parser)THIS.F_Parse.Obj).F_Pos);
						// Warns when the current line up to the "?" contains a CR LF pair but the
						// skipped condition text does not.
						if (line_.Contains(""+'\r'+'\n') && !(inner_.Contains(""+'\r'+'\n'))) {
							((C_Parser)THIS.F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[150+C_Fun.First_localize_item]);
						}
					} finally {
						((C_Parser)THIS.F_Parse.Obj.write).F_Pos=pos;
					}
					((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("?");
				}
				if (((C_Parser)THIS.F_Parse.Obj).Do.M_End_of_line()) {((C_Parser)THIS.F_Parse.Obj).Do.M_Fin();}
				
				// {{NAME: Value1, Value2, Value3 ...: ...
				if (((C_Parser)THIS.F_Parse.Obj).Do.M_Next_symbol("{{")) {
					// In this case cs is neither added to X_Block nor pushed on the nesting stack;
					// the overload compiler also reads the closing ';'.
					THIS.Do.M_compile_case_overload(X_Block);
					return;
				} else {
					//Finish compilation of header
					X_Block.Add(cs);
					// Pushed so that statements compiled inside, such as BREAK or CONTINUE, see
					// this CASE on the stack.
					THIS.Write.F_Nesting.Add(cs);
					THIS.Write.F_nesting_level=THIS.F_nesting_level+1;
					
					if (((C_Parser)THIS.F_Parse.Obj).Do.M_End_of_line()) {((C_Parser)THIS.F_Parse.Obj).Do.M_Fin();}
					
					((C_Parser)THIS.F_Parse.Obj).Do.M_Skip_sp();
					//A boolean condition gets a single TRUE branch and an optional ELSE branch
					if (!(AL4_system.Is_none(((C_Case)cs.Obj).F_Condition)) && ((C_Type)((C_Expr)((C_Case)cs.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind==0) {
						Object_assign_hard(ref el, C_Case.New().Owned_by(cs).Obj);
						((C_Case)el.Obj.write).F_Line=((C_Parser)THIS.F_Parse.Obj).F_Line;
						Object_assign_weak(ref ((C_Case)el.Obj.write).F_Function_,THIS.hard_link.Obj);
						((C_Case)el.Obj.write).F_Level=THIS.F_Current_level;
						((C_Case)el.Obj).Do.CONSTRUCT();
						((C_Case)cs.Obj.write).F_Block_.Add(el);
						((C_Case)el.Obj.write).F_Values.Add(((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_TRUE_c);
						// stts is emptied before each branch, so statements of one branch never
						// appear in the other.
						stts.Delete_range(0, int.MaxValue);stts.Clear();
						THIS.Do.M_compile_block(stts);
						// Each compiled statement goes both into the branch block and into the
						// current function's F_Keep_statements.
						for (int i = stts.Count,ic2 = 0; ic2<i; ic2++) {
							Object_assign_hard(ref stmt, stts.get_obj(ic2).Obj);
							if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {AL4_system.check_long_operation();}//NEXT
							((C_Case)el.Obj.write).F_Block_.Add(stmt);
							((C_Fun)((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(stmt);
						}
						// ELSE is optional; its branch gets work code 8 and no values.
						if (((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("ELSE")) {
							Object_assign_hard(ref el1, C_Case.New().Owned_by(cs).Obj);
							((C_Case)el1.Obj.write).F_Work=8;
							Object_assign_weak(ref ((C_Case)el1.Obj.write).F_Function_,THIS.hard_link.Obj);
							((C_Case)el1.Obj.write).F_Line=((C_Parser)THIS.F_Parse.Obj).F_Line;
							((C_Case)el1.Obj.write).F_Level=THIS.F_Current_level;
							((C_Case)el1.Obj).Do.CONSTRUCT();
							((C_Case)cs.Obj.write).F_Block_.Add(el1);
							stts.Clear();
							THIS.Do.M_compile_block(stts);
							for (int i = stts.Count,ic2 = 0; ic2<i; ic2++) {
								Object_assign_hard(ref stmt, stts.get_obj(ic2).Obj);
								if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {AL4_system.check_long_operation();}//NEXT
								((C_Case)el1.Obj.write).F_Block_.Add(stmt);
								((C_Fun)((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(stmt);
							}
						}
					} else {
						// For a non-boolean or absent condition, M_compile_cases parses the value
						// branches of cs.
						THIS.Do.M_compile_cases(cs, X_Block);
					}
				}
				
				((C_Parser)THIS.F_Parse.Obj).Do.M_Want_semicolon(AL4_system.Localize_str[151+C_Fun.First_localize_item]+" "+AL4_system.Str(((C_Case)cs.Obj).F_Line+1));
				
				// Popped only after the closing semicolon has been checked, matching the push
				// above.
				THIS.F_Nesting.Remove(cs);
				THIS.Write.F_nesting_level=THIS.F_nesting_level-1;
			} catch (System.OutOfMemoryException ex) {
				AL4_system.Any_exception(ex);
				//Some methods can throw TooDeepRecursionException
				if (AL4_system.Recursion_counter>1) {throw;}
			}
			} finally {
				// Runs on every exit, including the return after the overload branch.
				THIS.hard_link.Ref_dec_hard();//Debug2
				cs.Ref_dec_hard();
				el.Ref_dec_hard();
				stts.Clear();
				stmt.Ref_dec_hard();
				el1.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Compiles the "{{n/sig, ...}}: block" variants of an overloaded method. It finds met, the
		/// nearest earlier method in THIS's class with a non-empty F_Overloaded_, and met_n, THIS's
		/// 0-based index in that list. Each header lists 1-based variant numbers with signatures. A
		/// block is compiled into X_Block only when its header holds met_n+1; any other block is
		/// compiled with F_Dummy_compile set into a list that is thrown away. Example with met_n 1:
		/// the block after "{{2/..." becomes real code, while the block after "{{1/..." is only
		/// checked.
		/// </summary>
		public virtual void M_compile_case_overload(ArrayObjHard X_Block) {
			int met_n = 0;
			int i = 0;
			Ref_obj met = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj par = C_Var.NoneObj_C_Var.hard_link;
			DynAInt ns = new DynAInt();
			int j = 0;
			bool use = false;
			int n = 0;
			string s1 = "";
			int ic2 = 0;
			
			DynAObjHard block_keep = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
			
			THIS.hard_link.Count=THIS.hard_link.Count+2;//Debug2
			try {
			try {
				//Find method from overloading and its number
				if (!(THIS.F_Is_overload)) {
					((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[152+C_Fun.First_localize_item]);//Program error: Current method is not overloaded
				}
				// THIS's index among its class's methods; the loop below searches only earlier
				// entries.
				met_n=((C_Type)THIS.Do.M_Class().Obj).F_Method.IndexOf(THIS.hard_link);
				for (i=(met_n)-1; i>(0)-1; i--) {
					if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {AL4_system.check_long_operation();}
					// The first earlier method with overloads becomes met, and met_n becomes
					// THIS's position in its overload list, or -1 if THIS is not in it.
					if (((C_Fun)((C_Type)THIS.Do.M_Class().Obj).F_Method.get_obj(i).Obj).F_Overloaded_.Count>0) {
						Object_assign_hard(ref met, ((C_Type)THIS.Do.M_Class().Obj).F_Method.get_obj(i).Obj);
						met_n=((C_Fun)met.Obj).F_Overloaded_.IndexOf(THIS.hard_link);
						break;
					}
				}
				//Didn't find method in lower classes: The class of current method must contain any overloaded method
				if (met_n<0) {
					((C_Parser)THIS.F_Parse.Obj).Do.M_Err("Internal error: overloading index was not found");
				}
				
				//Add all parameters of met to "in local" area, to signal them as used;
				//bytecode will send them automatically to next method!
				for (i=0,ic2 = ((C_Fun)met.Obj).F_Param.Count; i<ic2; i++) {
					Object_assign_hard(ref par, ((C_Fun)met.Obj).F_Param.get_obj(i).Obj);
					if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {AL4_system.check_long_operation();}//NEXT
					((C_Var)par.Obj.write).F_Used_for_r=true;
				}
				
				//Scan variant and empty List for continuous check
				ns.Delete_range(0, int.MaxValue);
				
				//Compile every block header for its variant
				int pos_end;//Line counter of the variant blocks
				// Runs once per "{{ ... }}: block" group; the bound of source line count plus one
				// only caps the number of passes, and the loop exits when no further "{{" follows.
				for (pos_end=((C_Parser)THIS.F_Parse.Obj).F_Line, j=(((C_Parser)THIS.F_Parse.Obj).F_Source.Count)+1; pos_end<j; pos_end++) {
					if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {AL4_system.check_long_operation();}
				
					((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("{{");
					// use is reset for each header, but ns is not, so a number repeated in a later
					// header is also an error.
					use=false;
					// Reads comma-separated "n/signature" entries; the bound from M_Last only caps
					// the count, and the missing comma ends the list.
					for (int pos=((C_Parser)THIS.F_Parse.Obj).F_Pos, ic3 = (((C_Parser)THIS.F_Parse.Obj).Do.M_Last())+1; pos<ic3; pos++) {
						if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {AL4_system.check_long_operation();}
						n=((C_Parser)THIS.F_Parse.Obj).Do.M_Number();
						// n must lie between 1 and the count of met's overloads; after an error
						// the entry is still recorded in ns.
						if (n<1 || n>((C_Fun)met.Obj).F_Overloaded_.Count) {
							((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[153+C_Fun.First_localize_item]+" "+AL4_system.Str(((C_Fun)met.Obj).F_Overloaded_.Count));
						} else if (ns.Contains(n)) {
							((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[154+C_Fun.First_localize_item]+": "+AL4_system.Str(n));
						}
						ns.Add(n);
						// Variant numbers are 1-based while met_n is 0-based.
						if (n==met_n+1) {
							use=true;
						}
						//Check the signatures
						((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("/");
						s1=THIS.Do.M_scan_signature();
						// The signature is compared only once use is set by this entry or an
						// earlier one in the header, and always against met's own signature.
						if (use && !(THIS.Do.M_get_signature(met).Equals(s1))) {
							((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[155+C_Fun.First_localize_item]+": "+AL4_system.Str(n)+"/"+s1+" but waiting for "+AL4_system.Str(n)+"/"+THIS.Do.M_get_signature(met));
						}
						if (!(((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(","))) {break;}
					}
					((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("}}");
					((C_Parser)THIS.F_Parse.Obj).Do.M_Wait(":");
					
					if (use) {
						// Matching variant: its statements go straight into the caller's block.
						THIS.Do.M_compile_block(X_Block);
					} else {
						// The previous dummy flag is restored even if compiling the block fails.
						bool dummy_keep=THIS.F_Dummy_compile;
						try {
							THIS.Write.F_Dummy_compile=true;
							block_keep.Delete_range(0, int.MaxValue);
							THIS.Do.M_compile_block(block_keep);
						} finally {
							THIS.Write.F_Dummy_compile=dummy_keep;
						}
					}
					
					//{{1: ..,  {{2: ...
					if (!(((C_Parser)THIS.F_Parse.Obj).Do.M_Next_symbol("{{"))) {break;}
				}
				//NEXT pos_end
				
				((C_Parser)THIS.F_Parse.Obj).Do.M_Wait(";");
			} catch (System.OutOfMemoryException ex) {
				AL4_system.Any_exception(ex);
				//Some methods can throw TooDeepRecursionException
				if (AL4_system.Recursion_counter>1) {throw;}
			}
			} finally {
				THIS.hard_link.Ref_dec_hard();//Debug2
				met.Ref_dec_hard();
				par.Ref_dec_hard();
				ns.Clear();
				block_keep.Clear();
			}
		}

		/// <summary>
		/// Reads types separated by "/" and returns the M_Scan_type results joined with "/",
		/// stopping at the first type not followed by "/". For two types T1 and T2 the result is
		/// "T1/T2". At recursion depth 1 an OutOfMemoryException yields an empty string.
		/// </summary>
		public virtual string M_scan_signature() {
			string result = "";
			
			int i = 0;
			int ic4 = 0;
			
			try {
				// The bound from M_Last only caps the iterations; a type without a following "/"
				// ends the scan.
				for (i=((C_Parser)THIS.F_Parse.Obj).F_Pos,ic4 = (((C_Parser)THIS.F_Parse.Obj).Do.M_Last())+1; i<ic4; i++) {
					if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter-1) < 0) {AL4_system.check_long_operation();}
					result=result+((C_Parser)THIS.F_Parse.Obj).Do.M_Scan_type();
					if (!(((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("/"))) {return result;}
					result=result+"/";
				}
				return result;
			} catch (System.OutOfMemoryException ex) {
				AL4_system.Any_exception(ex);
				//Some methods can throw TooDeepRecursionException
				if (AL4_system.Recursion_counter>1) {throw;}
				return "";
			}
		}
		#endregion

	}


}
