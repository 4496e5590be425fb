/*
 * Parser steps for binary operators. M_Binary_op reads one operator token and returns it as a byte
 * code. M_check_operation type-checks a built binary expression: it widens kind 1 operands to
 * TYPE_REAL, binds operator functions, sets the result type and reports mismatches at the left
 * operand. M_Do_priorities checks adjacent operator codes and then applies each priority set
 * through M_priority. M_Err and M_Warn go silent while the compiler's current function is
 * dummy-compiled. The code shares the parser position F_Pos, the compiler reached through
 * F_Compiler_ and the global recursion counter.
 */
using AL4;
using System;
using System.Linq;

namespace AL4_project
{
	public partial class Methods_C_Parser : Methods_C_Text_parser
	{
		/// <summary>
		/// Hides the base THIS so that members here see the parser as C_Parser; the cast throws if
		/// This_obj holds another type.
		/// </summary>
		public new C_Parser THIS
		{
			get	{ return (C_Parser) This_obj; }
		}

		public Methods_C_Parser(C_Parser obj_this) { This_obj = obj_this; }

		public  Methods_C_Parser() {}

		/// <summary>
		/// Returns the parser's F_Compiler_ as a C_Compiler, falling back to the C_Compiler None
		/// object when As_obj does not yield one.
		/// </summary>
		public virtual Ref_obj M_Compiler()
		{
			Ref_obj Result = C_Compiler.NoneObj_C_Compiler.hard_link; AL4_object.Object_assign_hard(ref Result, AL4_system.As_obj(((C_Parser) THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj); // Compiler
			return Result;
		}

		/// <summary>
		/// Goes through the shared recursion counter: the depth check comes before the increment,
		/// so a throw at that point leaves the counter unchanged, while the finally block undoes
		/// the increment on every other exit.
		/// </summary>
		public override void M_Err(string X_M)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
			AL4_system.Recursion_counter = AL4_system.Recursion_counter + 1;
			try
			{
			{
			// While the current function is compiled in dummy mode, errors are dropped rather than
			// passed to the base reporter.
			if (((C_Fun) ((C_Compiler) AL4_system.As_obj(THIS.Do.M_Compiler(), C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_fun.Obj).F_Dummy_compile)
			{
				return;
			}
			base.M_Err(X_M);
			}
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				// Only the outermost call swallows the too-deep exception after logging it; nested
				// calls rethrow it so that the whole chain unwinds.
				if (AL4_system.Recursion_counter > 1) throw;
				return;
			}
			finally 
			{
				{
					AL4_system.Recursion_counter = AL4_system.Recursion_counter - 1;
				}
			}
		}

		/// <summary>
		/// Uses the same recursion guard and dummy-compile suppression as M_Err, for warnings.
		/// </summary>
		public override void M_Warn(string X_M)
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
			AL4_system.Recursion_counter = AL4_system.Recursion_counter + 1;
			try
			{
			{
			if (((C_Fun) ((C_Compiler) AL4_system.As_obj(THIS.Do.M_Compiler(), C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_fun.Obj).F_Dummy_compile)
			{
				return;
			}
			base.M_Warn(X_M);
			}
			}
			catch (TooDeepRecursionException ex)
			{
				AL4_system.Any_exception(ex);
				if (AL4_system.Recursion_counter > 1) throw;
				return;
			}
			finally 
			{
				{
					AL4_system.Recursion_counter = AL4_system.Recursion_counter - 1;
				}
			}
		}

		/// <summary>
		/// Peeks at the next non-space character and maps the operator there to a code: + 0, - 1, *
		/// 2, / 3, % 4, &amp; 5, | 6, ^ 7, &amp;&amp; 8, || 9, == 10, &lt; 11, &gt; 12, != 13,
		/// &lt;= 14, &gt;= 15, IN 16, !IN 17, LIKE 18, !LIKE 19. The code 20 means no operator and
		/// nothing is consumed.
		/// </summary>
		public virtual byte M_Binary_op()
		{
			byte Result = 0;
			bool force_err_ = false;
			
			THIS.Do.M_Skip_sp();
			Result	= 20;
			int select_general_ = -1;
			string select_0 = THIS.Do.M_Next_char();
			// Appending a NUL makes an empty peek result read as character 0, which matches no
			// case and leaves the code at 20 instead of indexing an empty string.
			switch ((int)$"{select_0}\0"[0])
			{
				case 38/*&*/:
					if (select_0 == "&")
					{
						select_general_ = 0;
					}
					break;
				case 124/*|*/:
					if (select_0 == "|")
					{
						select_general_ = 1;
					}
					break;
				case 43/*+*/:
					if (select_0 == "+")
					{
						select_general_ = 2;
					}
					break;
				case 45/*-*/:
					if (select_0 == "-")
					{
						select_general_ = 3;
					}
					break;
				case 42/***/:
					if (select_0 == "*")
					{
						select_general_ = 4;
					}
					break;
				case 47/*/*/:
					if (select_0 == "/")
					{
						select_general_ = 5;
					}
					break;
				case 37/*%*/:
					if (select_0 == "%")
					{
						select_general_ = 6;
					}
					break;
				case 94/*^*/:
					if (select_0 == "^")
					{
						select_general_ = 7;
					}
					break;
				case 33/*!*/:
					if (select_0 == "!")
					{
						select_general_ = 8;
					}
					break;
				case 61/*=*/:
					if (select_0 == "=")
					{
						select_general_ = 9;
					}
					break;
				case 60/*<*/:
					if (select_0 == "<")
					{
						select_general_ = 10;
					}
					break;
				case 62/*>*/:
					if (select_0 == ">")
					{
						select_general_ = 11;
					}
					break;
				case 73/*I*/:
					if (select_0 == "I")
					{
						select_general_ = 12;
					}
					break;
				case 76/*L*/:
					if (select_0 == "L")
					{
						select_general_ = 13;
					}
					break;
			}
			switch (select_general_)
			{
				case 0/*&&*/:
				{
					// Matched multi-character symbols return at once. M_Symbol handles these, so
					// the single M_Skip_char at the end is not applied to them.
					if (THIS.Do.M_Symbol("&&"))
					{
						Result	= 8;
						return Result;
					}
					// A lone & becomes code 5; its one character is consumed by M_Skip_char at the
					// end because the result is not 20.
					Result	= 5;
					break;
				}
				case 1/*||*/:
				{
					if (THIS.Do.M_Symbol("||"))
					{
						Result	= 9;
						return Result;
					}
					Result	= 6;
					break;
				}
				case 2/*+*/:
				{
					Result	= 0;
					break;
				}
				case 3/*-*/:
				{
					Result	= 1;
					break;
				}
				case 4/***/:
				{
					Result	= 2;
					break;
				}
				case 5/*/*/:
				{
					Result	= 3;
					break;
				}
				case 6/*%*/:
				{
					Result	= 4;
					break;
				}
				case 7/*^*/:
				{
					Result	= 7;
					break;
				}
				case 8/*!*/:
				{
					if (THIS.Do.M_Symbol("!="))
					{
						Result	= 13;
						return Result;
					}
					if (THIS.Do.M_Symbol("!IN"))
					{
						Result	= 17;
						return Result;
					}
					if (THIS.Do.M_Symbol("!LIKE"))
					{
						Result	= 19;
						return Result;
					}
					// A ! that starts none of !=, !IN or !LIKE is still reported as 13, but with
					// an error; the character is then skipped so that parsing can go on.
					Result	= 13;
					force_err_	= true;
					break;
				}
				case 9/*==*/:
				{
					// A single = yields 10 with a forced error, and one character is skipped.
					Result	= 10;
					if (THIS.Do.M_Symbol("=="))
					{
						return Result;
					}
					force_err_	= true;
					break;
				}
				case 10/*<*/:
				{
					if (THIS.Do.M_Symbol("<="))
					{
						Result	= 14;
						return Result;
					}
					// < without = is code 11 and, like the other single-character operators,
					// consumes one character below.
					Result	= 11;
					break;
				}
				case 11/*>*/:
				{
					if (THIS.Do.M_Symbol(">="))
					{
						Result	= 15;
						return Result;
					}
					Result	= 12;
					break;
				}
				case 12/*I*/:
				{
					if (THIS.Do.M_Symbol("IN"))
					{
						Result	= 16;
						return Result;
					}
					break;
				}
				case 13/*L*/:
				{
					if (THIS.Do.M_Symbol("LIKE"))
					{
						Result	= 18;
						return Result;
					}
					break;
				}
			}
			if (force_err_)
			{
				// The message is made of localized item 0 and the next twenty characters of input,
				// taken before the offending character is skipped.
				THIS.Do.M_Err(AL4_system.Localize_str[C_Parser.First_localize_item] + ": " + THIS.Do.M_Next20());
			}
			if (Result != 20)
			{
				THIS.Do.M_Skip_char();
			}
			return Result;
		}

		/// <summary>
		/// Checks the operands of X_E against its F_Sign and sets F_Type_obj_ for every sign it
		/// handles. It may rewrite the tree: a kind 1 operand is wrapped in a TYPE_REAL node, a
		/// kind 3 + kind 3 addition becomes sign 20, and kind 5/7 operands become a call to an
		/// operator function. It does nothing when F_Ignore_errors is set.
		/// </summary>
		public virtual void M_check_operation(Ref_obj X_E)
		{
			byte Kind1 = 0;
			byte Kind2 = 0;
			bool Is_array1 = false;
			bool Is_array2 = false;
			Ref_obj Expr2 = C_Expr.NoneObj_C_Expr.hard_link;
			string Err_msg = "";
			bool Ok = false;
			Ref_obj Fun = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj BuildIn_type1 = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj BuildIn_type2 = C_Type.NoneObj_C_Type.hard_link;
			string Name1 = "";
			string Name2 = "";
			Ref_obj Type_base1 = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj Type_base2 = C_Type.NoneObj_C_Type.hard_link;
			try
			{
			{
				if (((C_Parser) THIS.hard_link.Obj).F_Ignore_errors)
				{
					return;
				}
				// Kinds and array flags are read once here and are not read again from the tree,
				// which is why the coercion below updates Kind1 and Kind2 itself.
				Kind1	= ((C_Type) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind;
				Kind2	= ((C_Type) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg2_.Obj).Do.M_Type_expr().Obj).F_Kind;
				Is_array1	= ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Is_array();
				Is_array2	= ((C_Expr) ((C_Expr) X_E.Obj).F_Arg2_.Obj).Do.M_Is_array();
				// Coercion
				if (AL4_system.ArrayContains(new byte[] { 0, 1, 2, 3, 11, 14, 12, 15, 10, 13 }, ((C_Expr) X_E.Obj).F_Sign))
				{
					// A kind 1 operand facing a kind 2 one is wrapped in a new node owned by X_E,
					// with operation 12 and TYPE_REAL. Example: kinds 1 and 2 become 2 and 2, so
					// the later checks see matching reals.
					if (Kind1 == 1 && Kind2 == 2)
					{
						AL4_object.Object_assign_hard(ref Expr2, C_Expr.New().Owned_by(X_E).Obj);
						AL4_object.Object_assign_weak(ref ((C_Expr) Expr2.Obj.write).F_Arg1_, ((C_Expr) X_E.Obj).F_Arg1_.Obj);
						((C_Expr) Expr2.Obj.write).F_Operation	= 12;
						AL4_object.Object_assign_weak(ref ((C_Expr) Expr2.Obj.write).F_Type_obj_, ((C_Compiler) AL4_system.As_obj(((C_Parser) THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_REAL.Obj); // TYPE_REAL
						AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Arg1_, Expr2.Obj);
						Kind1	= 2;
					}
					else if (Kind1 == 2 && Kind2 == 1)
					{
						AL4_object.Object_assign_hard(ref Expr2, C_Expr.New().Owned_by(X_E).Obj);
						AL4_object.Object_assign_weak(ref ((C_Expr) Expr2.Obj.write).F_Arg1_, ((C_Expr) X_E.Obj).F_Arg2_.Obj);
						((C_Expr) Expr2.Obj.write).F_Operation	= 12;
						AL4_object.Object_assign_weak(ref ((C_Expr) Expr2.Obj.write).F_Type_obj_, ((C_Compiler) AL4_system.As_obj(((C_Parser) THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_REAL.Obj); // TYPE_REAL
						AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Arg2_, Expr2.Obj);
						Kind2	= 2;
					}
				}
				Err_msg	= "";
				switch (((C_Expr) X_E.Obj).F_Sign)
				{
					case 0:
					case 1:
					case 2:
					case 3:
					{
						// For signs 0 to 3, neither operand may be an array; this Ok is replaced
						// on the concatenation path.
						Ok	= !Is_array1 && !Is_array2;
						// If either operand has kind 5 or 7, the current function searches for an
						// operator function. If one is found, X_E turns into operation 2, which
						// calls it with both arguments as items and takes the function's result
						// type. The break skips the numeric checks on both outcomes.
						if (AL4_system.ArrayContains(new byte[] { 5, 7 }, Kind1) || AL4_system.ArrayContains(new byte[] { 5, 7 }, Kind2))
						{
							AL4_object.Object_assign_hard(ref Fun, ((C_Fun) ((C_Compiler) AL4_system.As_obj(((C_Parser) THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_fun.Obj).Do.M_Search_operator(((C_Expr) X_E.Obj).F_Sign, ((C_Expr) X_E.Obj).F_Arg1_, ((C_Expr) X_E.Obj).F_Arg2_).Obj);
							Ok	= !AL4_system.Is_none(Fun);
							if (Ok)
							{
								((C_Fun) Fun.Obj.write).F_Count_ref	= ((C_Fun) Fun.Obj).F_Count_ref + 1;
								// increment
								((C_Fun) Fun.Obj.write).F_Usage_count	= ((C_Fun) Fun.Obj).F_Usage_count + 1;
								// increment
								((C_Fun) ((C_Compiler) AL4_system.As_obj(((C_Parser) THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_fun.Obj).Do.M_Calls_fun(Fun);
								((C_Expr) X_E.Obj.write).F_Operation	= 2;
								AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Fun_, Fun.Obj);
								((C_Expr) X_E.Obj.write).F_Items_.Add(((C_Expr) X_E.Obj).F_Arg1_);
								((C_Expr) X_E.Obj.write).F_Items_.Add(((C_Expr) X_E.Obj).F_Arg2_);
								AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Type_obj_, ((C_Var) ((C_Fun) Fun.Obj).F_Result.Obj).F_Type_.Obj);
							}
							break;
						}
						// Two kind 3 operands with sign 0, when F_Concatenate_by_plus is set,
						// change the node to sign 20 with TYPE_STR and set Ok to true.
						if (Kind1 == 3 && Kind2 == 3 && ((C_Expr) X_E.Obj).F_Sign == 0 && ((C_Parser) THIS.hard_link.Obj).F_Concatenate_by_plus)
						{
							Ok	= true;
							((C_Expr) X_E.Obj.write).F_Sign	= 20;
							AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Type_obj_, ((C_Compiler) AL4_system.As_obj(((C_Parser) THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_STR.Obj); // TYPE_STR
						}
						else
						{
							// Both kinds must be 6, 1 or 2. The result takes the left operand's
							// type unless that is kind 1; then it takes the right one. Example:
							// kinds 1 and 6 give the right operand's kind 6 type.
							Ok	= Ok && AL4_system.ArrayContains(new byte[] { 6, 1, 2 }, Kind1);
							Ok	= Ok && AL4_system.ArrayContains(new byte[] { 6, 1, 2 }, Kind2);
							// Result type
							AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Type_obj_, ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj); // Assign
							if (((C_Type) ((C_Expr) X_E.Obj).F_Type_obj_.Obj).F_Kind == 1)
							{
								AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Type_obj_, ((C_Expr) ((C_Expr) X_E.Obj).F_Arg2_.Obj).Do.M_Type_expr().Obj); // Assign
							}
						}
						break;
					}
					case 4:
					case 5:
					case 6:
					case 7:
					{
						// Signs 4 to 7 accept only scalar kinds 1 or 6 and always give TYPE_INT,
						// even when the check fails.
						Ok	= AL4_system.ArrayContains(new byte[] { 1, 6 }, Kind1);
						Ok	= Ok && AL4_system.ArrayContains(new byte[] { 1, 6 }, Kind2);
						Ok	= Ok && !Is_array1 && !Is_array2;
						AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Type_obj_, ((C_Compiler) AL4_system.As_obj(((C_Parser) THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_INT.Obj); // TYPE_INT
						break;
					}
					case 11:
					case 12:
					case 14:
					case 15:
					{
						// Signs 11, 12, 14 and 15 accept two scalar numeric kinds (6, 1, 2) or two
						// kind 3 operands, and give TYPE_BOOL.
						Ok	= AL4_system.ArrayContains(new byte[] { 6, 1, 2 }, Kind1) && AL4_system.ArrayContains(new byte[] { 6, 1, 2 }, Kind2);
						Ok	= Ok || Kind1 == Kind2 && Kind1 == 3;
						Ok	= Ok && !Is_array1 && !Is_array2;
						AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Type_obj_, ((C_Compiler) AL4_system.As_obj(((C_Parser) THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_BOOL.Obj); // TYPE_BOOL
						break;
					}
					
					case 10:
					case 13:
					{
						// For signs 10 and 13, kinds 6 and 1 mix freely; any other pair must have
						// equal kinds. F_Can_compare_reals also lets kind 2 mix with them, and
						// without it any kind 2 operand fails below.
						if (AL4_system.ArrayContains(new byte[] { 6, 1 }, Kind1) && AL4_system.ArrayContains(new byte[] { 6, 1 }, Kind2))
						{
							Ok	= true;
						}
						else
						{
							Ok	= Kind1 == Kind2;
						}
						if (((C_Parser) THIS.hard_link.Obj).F_Can_compare_reals)
						{
							Ok	= Ok || AL4_system.ArrayContains(new byte[] { 6, 1, 2 }, Kind1) && AL4_system.ArrayContains(new byte[] { 6, 1, 2 }, Kind2);
						}
						if (!Ok)
						{
							// A kind 5/7 left side may also meet a right side that is an operation
							// 11 node of kind 5 whose variable holds the constant value NONE.
							if (AL4_system.ArrayContains(new byte[] { 5, 7 }, Kind1) && Kind2 == 5 && ((C_Expr) ((C_Expr) X_E.Obj).F_Arg2_.Obj).F_Operation == 11 && "NONE".Equals(((C_Var) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg2_.Obj).F_Var_arg.Obj).F_Constant_value))
							{
								Ok	= true;
							}
						}
						Ok	= Ok && !Is_array1 && !Is_array2;
						if (!((C_Parser) THIS.hard_link.Obj).F_Can_compare_reals)
						{
							Ok	= Ok && Kind1 != 2 && Kind2 != 2;
						}
						// For kind 4 operands this replaces every earlier result: Ok depends only
						// on the first two names of both types and on whether both have the same
						// base object.
						if (Kind1 == 4)
						{
							AL4_object.Object_assign_hard(ref BuildIn_type1, ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj);
							AL4_object.Object_assign_hard(ref BuildIn_type2, ((C_Expr) ((C_Expr) X_E.Obj).F_Arg2_.Obj).Do.M_Type_expr().Obj);
							Ok	= ((C_Type) BuildIn_type2.Obj).F_Names.get_str(0).Equals(((C_Type) BuildIn_type1.Obj).F_Names.get_str(0));
							Ok	= Ok && ((C_Type) BuildIn_type2.Obj).F_Names.get_str(1).Equals(((C_Type) BuildIn_type1.Obj).F_Names.get_str(1));
							Ok	= Ok && (object) ((C_Type) BuildIn_type1.Obj).F_Base_.Obj == (object) ((C_Type) BuildIn_type2.Obj).F_Base_.Obj;
						}
						// Result type
						AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Type_obj_, ((C_Compiler) AL4_system.As_obj(((C_Parser) THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_BOOL.Obj); // TYPE_BOOL
						// Err_msg is used only by the reporting block below, and only when Ok is
						// false.
						if (!Ok && Kind1 == 2 || Kind2 == 2)
						{
							Err_msg	= AL4_system.Localize_str[1 + C_Parser.First_localize_item];
						}
						break;
					}
					case 16:
					case 17:
					{
						// For signs 16 and 17, Ok holds when both operands are scalar kind 3, or
						// when a scalar left operand meets an array of the same kind other than 2.
						// The next check also lets a scalar kind 6 meet an array of kind 6 or 1.
						Ok	= Kind1 == 3 && Kind1 == Kind2 && !Is_array1 && !Is_array2 || !Is_array1 && Is_array2 != false && Kind1 == Kind2 && Kind2 != 2;
						if (!Ok)
						{
							Ok	= Kind1 == 6 && AL4_system.ArrayContains(new byte[] { 6, 1 }, Kind2) && !Is_array1 && Is_array2 != false;
						}
						if (Kind1 == 3)
						{
							// A kind 3 left side against an operation 9 array with one item
							// reports localized item 2 as its own error, apart from the Ok result.
							if (Is_array2 && ((C_Expr) ((C_Expr) X_E.Obj).F_Arg2_.Obj).F_Operation == 9 && ((C_Expr) ((C_Expr) X_E.Obj).F_Arg2_.Obj).F_Items_.Count == 1)
							{
								THIS.Do.M_Err(AL4_system.Localize_str[2 + C_Parser.First_localize_item]);
							}
						}
						if (Kind1 == 4)
						{
							// Kind 4 operands must also have equal whole names and the same base
							// object; the base is compared only when the names match.
							Name1	= ((C_Type) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name();
							Name2	= ((C_Type) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg2_.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name();
							Ok	= Ok && Name2.Equals(Name1);
							if (Ok)
							{
								AL4_object.Object_assign_hard(ref Type_base1, ((C_Type) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Base_.Obj);
								AL4_object.Object_assign_hard(ref Type_base2, ((C_Type) ((C_Expr) ((C_Expr) X_E.Obj).F_Arg2_.Obj).Do.M_Type_expr().Obj).F_Base_.Obj);
								Ok	= Ok && (object) Type_base1.Obj == (object) Type_base2.Obj;
							}
						}
						AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Type_obj_, ((C_Compiler) AL4_system.As_obj(((C_Parser) THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_BOOL.Obj); // TYPE_BOOL
						break;
					}
					case 18:
					case 19:
					{
						// Signs 18 and 19 need both operands to be scalar kind 3.
						Ok	= Kind1 == 3 && Kind1 == Kind2 && !Is_array1 && !Is_array2;
						AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Type_obj_, ((C_Compiler) AL4_system.As_obj(((C_Parser) THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_BOOL.Obj); // TYPE_BOOL
						break;
					}
					case 8:
					case 9:
					{
						// Signs 8 and 9 need both operands to be scalar kind 0.
						Ok	= Kind1 == Kind2 && Kind1 == 0 && !Is_array1 && !Is_array2;
						AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Type_obj_, ((C_Compiler) AL4_system.As_obj(((C_Parser) THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_BOOL.Obj); // TYPE_BOOL
						break;
					}
					case 20:
					{
						// Sign 20 needs two scalar kind 3 operands. Its detail message names the
						// left side (item 3) first and the right side (item 4) only when the left
						// is kind 3.
						Ok	= Kind1 == Kind2 && Kind1 == 3 && !Is_array1 && !Is_array2;
						AL4_object.Object_assign_weak(ref ((C_Expr) X_E.Obj.write).F_Type_obj_, ((C_Compiler) AL4_system.As_obj(((C_Parser) THIS.hard_link.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_STR.Obj); // TYPE_STR
						if (!Ok && Kind1 != 3)
						{
							Err_msg	= AL4_system.Localize_str[3 + C_Parser.First_localize_item];
						}
						if (!Ok && "".Equals(Err_msg) && Kind2 != 3)
						{
							Err_msg	= AL4_system.Localize_str[4 + C_Parser.First_localize_item];
						}
						break;
					}
				}
				// switch X_E.F_Sign
				if (!Ok)
				{
					// F_Pos is moved to the left operand's position for the report, so that M_Err
					// and M_Next20 show the text there. The finally block restores it even if
					// M_Err throws.
					Int32 X_Pos = ((C_Parser) THIS.hard_link.Obj).F_Pos;
					try
					{
						((C_Parser) THIS.hard_link.Obj.write).F_Pos	= ((C_Expr) ((C_Expr) X_E.Obj).F_Arg1_.Obj).F_At_pos;
						if (!"".Equals(Err_msg))
						{
							THIS.Do.M_Err(AL4_system.Localize_str[5 + C_Parser.First_localize_item] + "(" + Err_msg + "): " + THIS.Do.M_Next20());
						}
						else
						{
							THIS.Do.M_Err(AL4_system.Localize_str[6 + C_Parser.First_localize_item] + ": " + THIS.Do.M_Next20());
						}
					}
					finally 
					{
						((C_Parser) THIS.hard_link.Obj.write).F_Pos	= X_Pos;
					}
				}
			}
			}
			catch (OutOfMemoryException ex)
			{
				AL4_system.Any_exception(ex);
				// The out-of-memory exception is logged, then rethrown unless the recursion
				// counter shows an outermost call.
				if (AL4_system.Recursion_counter > 1) throw;
				return;
			}
			finally 
			{
				// Releases the hard references taken into these locals by Object_assign_hard; each
				// starts as a None object, so every one is released on every path.
				Expr2.Ref_dec_hard();
				Fun.Ref_dec_hard();
				BuildIn_type1.Ref_dec_hard();
				BuildIn_type2.Ref_dec_hard();
				Type_base1.Ref_dec_hard();
				Type_base2.Ref_dec_hard();
			}
		}

		/// <summary>
		/// X_Signs holds the operator between consecutive operands. X_Sets is a list of priority
		/// sets that are applied in order, each through repeated calls to M_priority.
		/// </summary>
		public virtual void M_Do_priorities(ArrayStr X_Sets, ArrayObjHard X_Operands, ArrayByte X_Signs)
		{
			byte BinOp1 = 0;
			byte BinOp2 = 0;
			string Set = "";
			int L = 0;
			
			// The parser's link count is raised while the method runs; Ref_dec_hard in the finally
			// block runs on every exit.
			THIS.hard_link.Count	= THIS.hard_link.Count + 2;
			try
			{
			{
				int step_ = 1;
				int final2_	= X_Signs.Count - 1 - 1;
				for (int I = 0; I <= final2_; I += step_)
				{
					BinOp1	= X_Signs.get_byte(I);
					// Every iteration lowers the global activity counter, and check_long_operation
					// is called once it falls below zero; the same check is in the loops below.
					if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
					{
						AL4_system.check_long_operation();
					}
					BinOp2	= X_Signs.get_byte(I + 1);
					// In M_Binary_op numbering this forbids & | ^ (5, 6, 7) right next to + - * /
					// % (0 to 4), in either order. Example: signs 0, 5 report localized item 7.
					if (AL4_system.ArrayContains(new byte[] { 5, 6, 7 }, BinOp1) && AL4_system.ArrayContains(new byte[] { 0, 1, 2, 3, 4 }, BinOp2) || AL4_system.ArrayContains(new byte[] { 0, 1, 2, 3, 4 }, BinOp1) && AL4_system.ArrayContains(new byte[] { 5, 6, 7 }, BinOp2))
					{
						THIS.Do.M_Err(AL4_system.Localize_str[7 + C_Parser.First_localize_item]);
					}
				}
				int index;
				for (int step_1 = 1, final2_1	= X_Sets.Count, IndexCount_ = 0; IndexCount_ < final2_1; IndexCount_ += step_1)
				{
					index = IndexCount_;
					Set	= X_Sets.get_str(index);
					if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
					{
						AL4_system.check_long_operation();
					}
					int step_2 = 1;
					// M_priority is called until it returns false, with at most Count+1 calls per
					// set. Example: with 4 operands, each set gets at most 5 calls.
					int final2_2	= X_Operands.Count + 1;
					for (L = 1; L <= final2_2; L += step_2)
					{
						if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
						{
							AL4_system.check_long_operation();
						}
						if (!THIS.Do.M_priority(Set, X_Operands, X_Signs))
						{
							break;
						}
					}
				}
			}
			}
			finally 
			{
				THIS.hard_link.Ref_dec_hard();
			}
		}

	}
}
