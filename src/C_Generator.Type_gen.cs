/*
 * Turns the compiler's type, variable and expression objects into fragments of C# source text. A
 * type name comes from the type's numeric kind plus a flag string made of "A" (array), "F" (fixed)
 * and "W" (weak). M_var_type_gen builds that flag string from a variable and passes it to
 * M_type_gen, which picks a scalar name, a DynA* class or a FixA* class. The literal helpers write
 * strings and chars as C# expressions, using (char)N casts for characters a plain literal cannot
 * hold. The loops count down AL4_system.global_activity_counter and call check_long_operation when
 * it drops below zero.
 */
using System;
using System.Collections; using System.Linq;
using System.Runtime;
using AL4;

namespace AL4_project { 
	// ------------- C_Generator -------------

	public partial class C_Generator:AL4_object {

		/// <summary>
		/// The result ends with a space, so a variable name can be appended directly. For example,
		/// a non-fixed, non-weak array of kind 1 produces the flags "A" and the text "DynAInt ".
		/// </summary>
		public static string M_var_type_gen(Ref_obj X_V) {
			string F_Result = "";
			F_Result = M_type_gen(((C_Var)(X_V.Obj)).F_Type_,M_A_if(((C_Var)(X_V.Obj)).F_Is_array)+M_F_if(((C_Var)(X_V.Obj)).F_Is_fixed)+M_W_if(((C_Var)(X_V.Obj)).Do.M_Is_weak()))+" ";
			return F_Result;
		}

		/// <summary>
		/// Each of these three helpers returns its one flag letter or an empty string. Readers of
		/// the flag string test it with Contains, so the order of the letters has no effect.
		/// </summary>
		public static string M_A_if(bool X_A) {
			string F_Result = "";
			if(X_A) {
				F_Result = "A";
			}
			return F_Result;
		}

		public static string M_F_if(bool X_F) {
			string F_Result = "";
			if(X_F) {
				F_Result = "F";
			}
			return F_Result;
		}

		public static string M_W_if(bool X_W) {
			string F_Result = "";
			if(X_W) {
				F_Result = "W";
			}
			return F_Result;
		}

		/// <summary>
		/// With "A" present, this ignores "F" and maps the kind to an Array* name. Kinds 4 and 6
		/// share the byte form, and kinds 5 and 7 share the object form. For example, kind 7 with
		/// "AW" gives "ArrayObjWeak". A kind outside 0..7 leaves an empty string.
		/// </summary>
		public static string M_type_gen_A(Ref_obj X_T,string X_Op) {
			// Return array type for C#
			string F_Result = "";
			try {
				if(!(X_Op.Contains("A"))) {
					F_Result = M_type_gen(X_T,X_Op);
					return F_Result;
				}
				switch(((C_Type)(X_T.Obj)).F_Kind) {
					case 0:
					F_Result = "ArrayBool";
					break;
					case (byte)4:
					case (byte)6:
					F_Result = "ArrayByte";
					break;
					case 1:
					F_Result = "ArrayInt";
					break;
					case 2:
					F_Result = "ArrayReal";
					break;
					case 3:
					F_Result = "ArrayStr";
					break;
					case (byte)5:
					case (byte)7:
					F_Result = "ArrayObj";
					if(X_Op.Contains("W")) {
						F_Result+="Weak";
						}else{
						F_Result+="Hard";
					}
					break;
				}
				return F_Result;
			} catch(System.OutOfMemoryException ex) {
				AL4_system.Any_exception(ex);
				// The exception is passed to AL4_system.Any_exception first. It is rethrown only
				// while Recursion_counter is above one; otherwise the method returns an empty
				// string.
				if(AL4_system.Recursion_counter>1) {
					throw;
				}
				return "";
				} finally {
			} 
		}

		public static string M_type_gen(Ref_obj X_T,string X_Op) {
			// Return type for C#
			string F_Result = "";
			try
			{
				// The scalar name is picked first because it is the answer whenever "A" is absent.
				// Byte-like kinds 4 and 6 become byte, and object kinds 5 and 7 become Ref_obj.
				switch(((C_Type)(X_T.Obj)).F_Kind) {
					case 0:
					F_Result = "bool";
					break;
					case (byte)4:
					case (byte)6:
					F_Result = "byte";
					break;
					case 1:
					F_Result = "int";
					break;
					case 2:
					F_Result = "double";
					break;
					case 3:
					F_Result = "string";
					break;
					case (byte)5:
					case (byte)7:
					F_Result = "Ref_obj";
					break;
				}
				if(! (X_Op.Contains("A"))) {
					return F_Result;
				}
				// Without "F" the array is dynamic, and only DynAObj takes a Weak or Hard suffix.
				// With "F" the object case is always plain FixAObj, so kind 7 with "AFW" gives
				// "FixAObj".
				if(!(X_Op.Contains("F"))) {
					switch(((C_Type)(X_T.Obj)).F_Kind) {
						case (byte)0:
						F_Result = "DynABool";
						break;
						case (byte)4:
						case (byte)6:
						F_Result = "DynAByte";
						break;
						case (byte)1:
						F_Result = "DynAInt";
						break;
						case (byte)2:
						F_Result = "DynAReal";
						break;
						case (byte)3:
						F_Result = "DynAStr";
						break;
						case (byte)5:
						case (byte)7:
						F_Result = "DynAObj";
						if(X_Op.Contains("W")) {
							F_Result+="Weak";
							}else{
							F_Result+="Hard";
						}
						break;
					}
					}else{
					switch(((C_Type)(X_T.Obj)).F_Kind) {
						case 0:
						F_Result = "FixABool";
						break;
						case (byte)4:
						case (byte)6:
						F_Result = "FixAByte";
						break;
						case 1:
						F_Result = "FixAInt";
						break;
						case 2:
						F_Result = "FixAReal";
						break;
						case 3:
						F_Result = "FixAStr";
						break;
						case (byte)5:
						case (byte)7:
						F_Result = "FixAObj";
						break;
					}
				}
				return F_Result;
			} catch(System.OutOfMemoryException ex) {
				AL4_system.Any_exception(ex);
				if(AL4_system.Recursion_counter>1) {
					throw;
				}
				return "";
				} finally {
			} 
		}

		/// <summary>
		/// Returns true as soon as any local variable of the function has the final name
		/// "List_temps". The finally block releases the hard link held in F_Local_var, including on
		/// the early return.
		/// </summary>
		public static bool M_list_temps_present(Ref_obj X_F) {
			bool F_Result = false;
			Ref_obj F_Local_var = C_Var.NoneObj_C_Var.hard_link;
			try {
				int F_i = 0;
				int F_for_end = ((C_Fun)(X_F.Obj)).F_Local_var.Count;
				for(F_i = 0;F_i<F_for_end;F_i++) {
					Object_assign_hard(ref F_Local_var,((C_Fun)(X_F.Obj)).F_Local_var.get_obj(F_i).Obj);
					if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) {AL4_system.check_long_operation();}
					if("List_temps".Equals(((C_Var)(F_Local_var.Obj)).Do.M_Final_name())) {
						F_Result = true;
						return F_Result;
					}
				}
				return F_Result;
			} finally{
				F_Local_var.Ref_dec_hard();
			}
		}

		public static int M_Min(int X_A,int X_B) {
			int F_Result = 0;
			// When the two values are equal, X_B is returned, which is the same value.
			if(X_A<X_B) {
				F_Result = X_A;
				}else{
				F_Result = X_B;
			}
			return F_Result;
		}

		/// <summary>
		/// Walks from the given type through F_Base_ until it finds a type with a constructor. It
		/// then emits a cast-and-call statement for that type. For example, type T with constructor
		/// Init and X_Th "x" gives "((T)(x.Obj)).Do.Init();". If no type in the chain has a
		/// constructor, the result is empty.
		/// </summary>
		public static string M_gen_call_construct(Ref_obj X_C,string X_Th) {
			string F_Result = "";
			Ref_obj F_Cur_type = C_Type.NoneObj_C_Type.hard_link;
			int F_Max_if = 0;
			try {
				Object_assign_hard(ref F_Cur_type,X_C.Obj);
				int F_for_start = 0;
				// The loop has an effectively unbounded range. It actually ends at the none check
				// or at the first constructor found.
				int F_for_end = 2147483646;
				for(F_Max_if = F_for_start;F_Max_if<=F_for_end;F_Max_if++) {if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) {AL4_system.check_long_operation();}
					if(AL4_system.Is_none(F_Cur_type)) {
						break;
					}
					if(!(AL4_system.Is_none(((C_Type)(F_Cur_type.Obj)).F_Construct))) {
						F_Result = "(("+((C_Type)(F_Cur_type.Obj)).F_Final_name+")("+X_Th;
						// "this" is written without ".Obj"; any other receiver text gets ".Obj"
						// appended before the cast.
						if(!("this".Equals(X_Th))) {
							F_Result+=".Obj";
						}
						F_Result = F_Result+")).Do."+((C_Fun)(((C_Type)(F_Cur_type.Obj)).F_Construct.Obj)).F_Final_name+"();";
						return F_Result;
					}
					Object_assign_hard(ref F_Cur_type,((C_Type)(F_Cur_type.Obj)).F_Base_.Obj);
				}
				return F_Result;
			} catch(System.OutOfMemoryException ex) {
				AL4_system.Any_exception(ex);
				if(AL4_system.Recursion_counter>1) {
					throw;
				}
				return "";
				} finally {
				F_Cur_type.Ref_dec_hard();
			} 
		}

		/// <summary>
		/// An empty string has no characters to test, so the result is false.
		/// </summary>
		public static bool M_has_digits(string X_S) {
			bool F_Result = false;
			int F_i = 0;
			int F_for_start = 0;
			int F_for_end = X_S.Length-1;
			for(F_i = F_for_start;F_i<=F_for_end;F_i++) {if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) {AL4_system.check_long_operation();}
				if("0123456789".Contains(AL4_system.Single_symbol(X_S,F_i))) {
					F_Result = true;
					return F_Result;
				}
			}
			return F_Result;
		}

		/// <summary>
		/// Only the first character of X_S is used, and an empty input gives "(char)0". Control
		/// characters, double quote, apostrophe, backslash and codes above 255 are written as
		/// numeric casts, so a newline gives "(char)10". Any other character is wrapped in single
		/// quotes.
		/// </summary>
		public static string M_as_char(string X_S) {
			string F_Result = "";
			if("".Equals(X_S)) {
				F_Result = "(char)0";
				return F_Result;
			}
			if((C_String_functions.M_Ord(AL4_system.Single_symbol(X_S,0))<C_String_functions.M_Ord(" ")||C_String_functions.M_Ord(AL4_system.Single_symbol(X_S,0))==C_String_functions.M_Ord(((char)34).ToString()))||C_String_functions.M_Ord(AL4_system.Single_symbol(X_S,0))==C_String_functions.M_Ord("'")||C_String_functions.M_Ord(AL4_system.Single_symbol(X_S,0))==C_String_functions.M_Ord("\\")||C_String_functions.M_Ord(AL4_system.Single_symbol(X_S,0))>255) {
				F_Result = "(char)"+AL4_system.Str(C_String_functions.M_Ord(AL4_system.Single_symbol(X_S+C_String_functions.M_Char(0),0)));
				return F_Result;
			}
			F_Result = "'"+AL4_system.Single_symbol(X_S,0)+"'";
			return F_Result;
		}

		/// <summary>
		/// Builds a C# string expression in which printable runs sit inside quotes and each special
		/// character becomes " + (char)N". F_from_start records whether a quoted run is currently
		/// open.
		/// </summary>
		public static string M_as_str(string X_S) {
			string F_Result = "";
			bool F_from_start = false;
			int F_i = 0;
			int F_N = 0;
			try {
				F_from_start = true;
				F_Result = ((char)34).ToString();
				int F_for_start = 0;
				int F_for_end = X_S.Length-1;
				for(F_i = F_for_start;F_i<=F_for_end;F_i++) {if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) {AL4_system.check_long_operation();}
					// Example: a, double quote, b becomes "a" + (char)34 + "b", then gets
					// parenthesised. The quote closes the open run, appends the cast, and b
					// reopens a new run.
					if((C_String_functions.M_Ord(AL4_system.Single_symbol(X_S,F_i))<C_String_functions.M_Ord(" ")||((char)34).ToString().Equals(AL4_system.Single_symbol(X_S,F_i)))||C_String_functions.M_Ord(AL4_system.Single_symbol(X_S,F_i))>255) {
						if(F_from_start) {
							F_from_start = false;
							F_Result+=(char)34;
						}
						F_N = C_String_functions.M_Ord(AL4_system.Single_symbol(X_S,F_i));
						F_Result = F_Result+" + (char)"+AL4_system.Str((int)(F_N));
						}else{
						if(!(F_from_start)) {
							F_from_start = true;
							F_Result+=" + "+(char)34;;
						}
						F_Result+=AL4_system.Single_symbol(X_S,F_i);
						// A backslash is doubled so that it stays literal inside the generated
						// quotes.
						if("\\".Equals(AL4_system.Single_symbol(X_S,F_i))) {
							F_Result+='\\';
						}
					}
				}
				// An empty input leaves the opening quote still open, so closing it yields a pair
				// of quotes.
				if(F_from_start) {
					F_Result+=(char)34;;
				}
				// The parentheses keep the concatenation grouped when the result is embedded in a
				// larger expression. A literal plus sign in the text also triggers them; this is
				// harmless.
				if(F_Result.Contains("+")) {
					F_Result = "("+F_Result+")";
				}
				return F_Result;
			} catch(System.OutOfMemoryException ex) {
				AL4_system.Any_exception(ex);
				if(AL4_system.Recursion_counter>1) {
					throw;
				}
				return "";
				} finally {
			} 
		}

		public static string M_min_max(string X_F,string X_A,string X_B) {
			string F_Result = "";
			// If both argument texts are identical, the text itself is returned and no call is
			// emitted. Otherwise ("Min","a","b") gives "AL4_system.Min(a, b)".
			if(X_B.Equals(X_A)) {
				F_Result = X_A;
				return F_Result;
			}
			F_Result = "AL4_system."+X_F+"("+X_A+", "+X_B+")";
			return F_Result;
		}

		/// <summary>
		/// Builds a readable description of an expression node and recurses through F_Arg1_ for
		/// operations 12 to 15. Recursion_counter is checked and incremented on entry and
		/// decremented in the finally block. This keeps it balanced on every exit path.
		/// </summary>
		public static string M_operation_descr(Ref_obj X_E) {
			if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
			AL4_system.Recursion_counter++;
			string F_Result = "";
			try {
				F_Result = "Operation="+C_Expr.Names_E_operation[(int)(((C_Expr)(X_E.Obj)).F_Operation)];
				if(AL4_system.Is_none(X_E)) {
					F_Result+=", NONE";
					return F_Result;
				}
				switch(((C_Expr)(X_E.Obj)).F_Operation) {
					case (byte)1:
					F_Result = F_Result+", Sign="+C_Expr.Names_E_bin[(int)(((C_Expr)(X_E.Obj)).F_Sign)];
					break;
					case (byte)2:
					case (byte)3:
					case (byte)4:
					F_Result = F_Result+", Fun_="+((C_Fun)(((C_Expr)(X_E.Obj)).F_Fun_.Obj)).Do.M_Whole_name();
					break;
					case (byte)11:
					F_Result+=", Var_arg=CONST, Value:";
					// For a constant, the value is printed by the type's kind. Kind 7 prints
					// nothing after "Value:", and kinds 1, 4 and 6 share the integer field.
					switch(((C_Type)(((C_Var)(((C_Expr)(X_E.Obj)).F_Var_arg.Obj)).F_Type_.Obj)).F_Kind) {
						case (byte)7:
						break;
						case (byte)0:
						F_Result+=M_bool_to_str(((C_Var)(((C_Expr)(X_E.Obj)).F_Var_arg.Obj)).F_Bool_c);
						break;
						case (byte)1:
						case (byte)4:
						case (byte)6:
						F_Result+=AL4_system.Str(((C_Var)(((C_Expr)(X_E.Obj)).F_Var_arg.Obj)).F_Int_c);
						break;
						case (byte)2:
						F_Result+=AL4_system.Str(((C_Var)(((C_Expr)(X_E.Obj)).F_Var_arg.Obj)).F_Real_c);
						break;
						case (byte)3:
						F_Result = F_Result+(char)34+((C_Var)(((C_Expr)(X_E.Obj)).F_Var_arg.Obj)).F_Str_c+(char)34;
						break;
					}
					break;
					case (byte)5:
					F_Result = F_Result+", Var_arg="+((C_Var)(((C_Expr)(X_E.Obj)).F_Var_arg.Obj)).Do.M_Whole_name();
					F_Result = F_Result+", Type_.Kind="+C_Type.Names_E_kind_type[(int)(((C_Type)(((C_Var)(((C_Expr)(X_E.Obj)).F_Var_arg.Obj)).F_Type_.Obj)).F_Kind)];
					break;
					case (byte)12:
					F_Result+="Int2Real("+M_operation_descr(((C_Expr)(X_E.Obj)).F_Arg1_)+")";
					break;
					case (byte)13:
					F_Result+="~("+M_operation_descr(((C_Expr)(X_E.Obj)).F_Arg1_)+")";
					break;
					case (byte)14:
					F_Result+="!("+M_operation_descr(((C_Expr)(X_E.Obj)).F_Arg1_)+")";
					break;
					case (byte)15:
					F_Result+="-("+M_operation_descr(((C_Expr)(X_E.Obj)).F_Arg1_)+")";
					break;
				}
				return F_Result;
			} catch(System.OutOfMemoryException ex) {
				AL4_system.Any_exception(ex);
				if(AL4_system.Recursion_counter>1) {
					throw;
				}
				return "";
				} catch(TooDeepRecursionException ex) {
				AL4_system.Any_exception(ex);
				if(AL4_system.Recursion_counter>1) {
					throw;
				}
				return "";
				} finally {
				AL4_system.Recursion_counter--;
			} 
		}

		/// <summary>
		/// Uppercase TRUE and FALSE, as used in the constant values that M_operation_descr prints.
		/// </summary>
		public static string M_bool_to_str(bool X_V) {
			string F_Result = "";
			if(X_V) {
				F_Result = "TRUE";
				return F_Result;
			}
			F_Result = "FALSE";
			return F_Result;
		}

		/// <summary>
		/// Produces the C# text for a kind's empty value. For kind 5 it gives
		/// "T.NoneObj_T.hard_link". Kind 7 is additionally qualified by its enclosing type, as in
		/// "Outer.T.NoneObj_T.hard_link". Any other kind gives an empty string.
		/// </summary>
		public static string M_gen_none_val(Ref_obj X_T) {
			string F_Result = "";
			int F_Case_1 = ((C_Type)(X_T.Obj)).F_Kind;
			if(F_Case_1==((byte)0)) {
				F_Result = "false";
				}else{
				if(F_Case_1==((byte)1)||F_Case_1==((byte)2)||F_Case_1==((byte)4)||F_Case_1==((byte)6)) {
					F_Result = "0";
					}else{
					if(F_Case_1==((byte)3)) {
						F_Result = ((char)34).ToString()+(char)34;
						}else{
						if(F_Case_1==((byte)5)) {
							F_Result = ((C_Type)(X_T.Obj)).F_Final_name+".NoneObj_"+((C_Type)(X_T.Obj)).F_Final_name+".hard_link";
							}else{
							if(F_Case_1==((byte)7)) {
								F_Result = ((C_Type)(((C_Type)(X_T.Obj)).F_In_class_.Obj)).F_Final_name+"."+((C_Type)(X_T.Obj)).F_Final_name+".NoneObj_"+((C_Type)(X_T.Obj)).F_Final_name+".hard_link";
							}
						}
					}
				}
			}
			return F_Result;
		}

		/// <summary>
		/// Removes one pair of outer parentheses only when the opening one at index 0 is closed by
		/// the last character. So "((a)+(b))" becomes "(a)+(b)", while "(a)+(b)" is returned
		/// unchanged.
		/// </summary>
		public static string M_remove_br(string X_S) {
			string F_Result = "";
			if(!("(".Equals(AL4_system.Single_symbol(X_S,0)))) {
				F_Result = X_S;
				return F_Result;
			}
			string F_Tmp = X_S;
			bool F_in_string = false;
			int F_br_count = 0;
			int F_i = 0;
			int F_for_start = 0;
			int F_for_end = F_Tmp.Length-1;
			for(F_i = F_for_start;F_i<=F_for_end;F_i++) {if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) {AL4_system.check_long_operation();}
				// Characters inside string literals are overwritten with '*' in a working copy, so
				// parentheses inside quotes are not counted. The closing quote is overwritten too,
				// which stops the next check from treating it as a new opening quote.
				if(F_in_string) {
					if(((char)34).ToString().Equals(AL4_system.Single_symbol(F_Tmp,F_i))) {
						F_in_string = false;
					}
					F_Tmp = AL4_system.Change_single_symbol(F_Tmp,F_i,"*");
				}
				if(!(F_in_string)&&((char)34).ToString().Equals(AL4_system.Single_symbol(F_Tmp,F_i))) {
					F_in_string = true;
				}
				switch(AL4_system.Single_symbol(F_Tmp,F_i)) {
					case "(":
					F_br_count++;
					break;
					case ")":
					F_br_count--;
					if(F_br_count==0) {
						if(F_i==F_Tmp.Length-1) {
							// The depth returned to zero exactly at the end, so the text between
							// the outer parentheses is returned.
							F_Result = AL4_system.Substring(X_S,1,X_S.Length-1-1);
							return F_Result;
							}else{
							F_Result = X_S;
							return F_Result;
						}
					}
					break;
				}
			}
			// Reached when the brackets never balance, in which case the input is returned
			// unchanged.
			F_Result = X_S;
			return F_Result;
		}

	}; // class C_Generator

} // namespace AL4_project
