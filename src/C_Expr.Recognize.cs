/*
 * Builds compiler expression trees from parser input. M_Recognize reads operands and binary
 * operator codes left to right, M_obtain_operand1 supplies each operand, and the parser's
 * M_Do_priorities reduces the flat lists into one tree. M_Recognize_typed wraps M_Recognize and
 * reports an error when the resulting type kind differs from the one requested. M_apply_S wraps
 * operands of operator code 20 whose type kind is not 3 in a call to a function named Str. New
 * expressions are appended to the current function's F_All_expr, and AL4_system.Recursion_counter
 * is raised and lowered around each recursive entry. init_class_C_Expr must run before New,
 * because every reference field defaults to a NONE instance.
 */
using AL4;

namespace AL4_project
{
    public partial class C_Expr : AL4.AL4_object
    {
        /// <summary>
        /// Base index into AL4_system.Localize_str for this class's messages; the code here reads
        /// offsets 0 through 13 from it, so with 413 the entries used are 413 to 426.
        /// </summary>
        public static int First_localize_item = 413;
        /// <summary>
        /// Shared placeholders built by init_class_C_Expr: NONE stands for "no expression" in
        /// reference fields, and writes aimed at NONE are redirected to the dummy.
        /// </summary>
        public static C_Expr NoneObj_C_Expr, DummyObj_C_Expr;
        /// <summary>
        /// Display names indexed by operation code, e.g. F_Operation 7 prints as 'FIELD' and 11 as
        /// 'CONST'.
        /// </summary>
        public static string[] Names_E_operation = new string[]{"'NOP'", "'BINARY'", "'CALL'", "'CALL_BASE'", "'CALL_SYSTEM'", "'VAR'", "'INDEX'", "'FIELD'", "'NEW_OBJECT'", "'ARRAY'", "'TYPECAST'", "'CONST'", "'TO_REAL'", "'BIT_NOT'", "'NOT'", "'MINUS'"};
        /// <summary>
        /// Display names indexed by binary operator code; index 20 is 'STR_PLUS'.
        /// </summary>
        public static string[] Names_E_bin = new string[]{"'PLUS'", "'MINUS'", "'MUL'", "'DIV'", "'MOD'", "'BIT_AND'", "'BIT_OR'", "'BIT_XOR'", "'AND'", "'OR'", "'EQ'", "'LT'", "'GT'", "'NE'", "'LE'", "'GE'", "'IN'", "'NOT_IN'", "'LIKE'", "'NOT_LIKE'", "'STR_PLUS'"};

        /// <summary>
        /// Operation code, an index into Names_E_operation; 0 by default, listed there as 'NOP'.
        /// </summary>
        public byte F_Operation;
        public AL4.Ref_obj F_Arg1_;
        public AL4.Ref_obj F_Arg2_;
        public AL4.Ref_obj F_Arg3_;
        public byte F_Sign;
        public AL4.Ref_obj F_Fun_;
        public AL4.Ref_obj F_This_;
        /// <summary>
        /// For a FIELD expression, the selected field set by M_obtain_operand1; for a constant
        /// expression, the variable whose value M_Recognize_typed reads.
        /// </summary>
        public AL4.Ref_obj F_Var_arg;
        /// <summary>
        /// Argument list of a call expression; M_apply_S stores the converted operand here as its
        /// only item.
        /// </summary>
        public AL4.DynAObjWeak F_Items_;
        public bool F_Is_param;
        public AL4.DynAInt F_Int_items;
        public AL4.DynAStr F_Str_items;
        /// <summary>
        /// Cached type; M_Recognize fills it via M_calculate_type when the result's operation is 1.
        /// </summary>
        public AL4.Ref_obj F_Type_obj_;
        public AL4.DynAObjWeak F_Assignments_;
        public AL4.DynAObjWeak F_Before_assign_;
        public AL4.Ref_obj F_Array_;
        public AL4.Ref_obj F_Owned_;
        public int F_At_line;
        /// <summary>
        /// Parser position where the operand's text began, set by M_Recognize right after the
        /// operand is obtained.
        /// </summary>
        public int F_At_pos;
        /// <summary>
        /// Set by M_Recognize when optimization "a" marks the tree as constant.
        /// </summary>
        public bool F_Is_const;
        public int F_Total_const;
        public bool F_Calculated;
        public string F_Replace_index = "";
        public AL4.Ref_obj F_Original_variable_expr_;
        public string F_Localize_n = "";
        public int F_Localize_i;
        public bool F_Pass_by_ref;
        public bool F_Is_star_operation;
        public static AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});
        /// <summary>
        /// Mutation target: an ordinary object's Write is itself, while NONE's points to
        /// DummyObj_C_Expr, so writes through NONE land on the dummy and the shared NONE stays
        /// unchanged.
        /// </summary>
        public new C_Expr Write
        {
            get { return (C_Expr)write; }
            set { write = value; }
        }
        /// <summary>
        /// Creates a fully initialized expression and returns its hard link, with itself as its
        /// write target; init_class_C_Expr must have run, because Do_init_fields reads the NONE
        /// objects.
        /// </summary>
        public static AL4.Ref_obj New()
        {
            C_Expr Result = new C_Expr();
            Result.hard_link = new Ref_obj(Result, 0);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Do_init_fields(Result);
            return Result.hard_link;
        }
        /// <summary>
        /// Numbers start at 0, flags false and strings empty. References start at the NONE instance
        /// of the matching class instead of null, so callers test them with Is_none. Dynamic arrays
        /// are created empty, with NONE as their default element.
        /// </summary>
        public static void Do_init_fields(C_Expr Result)
        {
            Result.F_Operation = 0;
            Result.F_Arg1_ = NoneObj_C_Expr.hard_link;
            Result.F_Arg2_ = NoneObj_C_Expr.hard_link;
            Result.F_Arg3_ = NoneObj_C_Expr.hard_link;
            Result.F_Sign = 0;
            Result.F_Fun_ = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_This_ = NoneObj_C_Expr.hard_link;
            Result.F_Var_arg = C_Var.NoneObj_C_Var.hard_link;
            Result.F_Items_ = new DynAObjWeak(NoneObj_C_Expr.hard_link);
            Result.F_Is_param = false;
            Result.F_Int_items = new DynAInt();
            Result.F_Str_items = new DynAStr();
            Result.F_Type_obj_ = C_Type.NoneObj_C_Type.hard_link;
            Result.F_Assignments_ = new DynAObjWeak(C_Statement.NoneObj_C_Statement.hard_link);
            Result.F_Before_assign_ = new DynAObjWeak(C_Statement.NoneObj_C_Statement.hard_link);
            Result.F_Array_ = NoneObj_C_Expr.hard_link;
            Result.F_Owned_ = NoneObj_C_Expr.hard_link;
            Result.F_At_line = 0;
            Result.F_At_pos = 0;
            Result.F_Is_const = false;
            Result.F_Total_const = 0;
            Result.F_Calculated = false;
            Result.F_Replace_index = "";
            Result.F_Original_variable_expr_ = NoneObj_C_Expr.hard_link;
            Result.F_Localize_n = "";
            Result.F_Localize_i = 0;
            Result.F_Pass_by_ref = false;
            Result.F_Is_star_operation = false;
        }
        /// <summary>
        /// Skips Do_init_fields, so references keep C# nulls; init_class_C_Expr uses this for NONE
        /// and the dummy, which cannot point at NONE before it exists.
        /// </summary>
        public static AL4.Ref_obj New_nofields()
        {
            C_Expr Result = new C_Expr();
            Result.hard_link = new Ref_obj(Result, 2);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            return Result.hard_link;
        }
        /// <summary>
        /// Creates a normal expression via New, then registers owner as its owner.
        /// </summary>
        public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
        {
            AL4.Ref_obj Result = C_Expr.New();
            Result.Obj.Owned_by(owner);
            return Result;
        }
        /// <summary>
        /// One-time class setup. NONE gets a hard-link count of -1 and the dummy as its write
        /// target, and both placeholders get a Noneclass_C_Expr method table in place of
        /// Methods_C_Expr.
        /// </summary>
        public static void init_class_C_Expr()
        {
            NoneObj_C_Expr = (C_Expr)New_nofields().Obj;
            NoneObj_C_Expr.hard_link.Count = -1;
            NoneObj_C_Expr.Is_NONE_object = true;
            DummyObj_C_Expr = (C_Expr)New_nofields().Obj;
            NoneObj_C_Expr.write = DummyObj_C_Expr;
            NoneObj_C_Expr.DO = new Noneclass_C_Expr(NoneObj_C_Expr);
            DummyObj_C_Expr.DO = new Noneclass_C_Expr(DummyObj_C_Expr);
        }
        /// <summary>
        /// C_Expr has no base class NONE to defer to, so it returns null.
        /// </summary>
        public override AL4_object NONE_base_obj()
        {
            return null;
        }
        /// <summary>
        /// Every C_Expr reports the one shared NONE instance.
        /// </summary>
        public override AL4.Ref_obj NONE_obj_instance()
        {
            return C_Expr.NoneObj_C_Expr.hard_link;
        }
        public Methods_C_Expr Do
        {
            get { return (Methods_C_Expr)DO; }
        }

        /// <summary>
        /// Each instance starts with a Methods_C_Expr table; init_class_C_Expr replaces it for NONE
        /// and the dummy.
        /// </summary>
        public C_Expr()
        {
            DO = new Methods_C_Expr(this);
        }
        /// <summary>
        /// Parses one expression and checks its type kind against X_K, returning the expression
        /// even after reporting an error. Start remembers where the expression began so errors can
        /// point there.
        /// </summary>
        public static AL4.Ref_obj M_Recognize_typed(AL4.Ref_obj X_Parse, byte X_K)
        {
            AL4.Ref_obj Result = C_Expr.NoneObj_C_Expr.hard_link;
            int Start = 0;
            try
            {
                Start = ((C_Parser)X_Parse.Obj).F_Pos;
                // M_Recognize hands back an already counted hard reference, so it is stored
                // without another increment.
                AL4_object.Object_assign_hard_noincref(ref Result, M_Recognize(X_Parse).Obj);
                ((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(Result);
                // Chained operations on the whole result are applied before the type is checked.
                AL4_object.Object_assign_hard_noincref(ref Result, ((C_Expr)Result.Obj).Do.M_Chain_operations(X_Parse, false).Obj);
                // A missing type is reported, except while the current function is a dummy
                // compile.
                if (AL4_system.Is_none(((C_Expr)Result.Obj).Do.M_Type_expr()) &&
                     !((C_Fun)((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj).F_Dummy_compile)
                {
                    int Save_pos_typed_error = 0;
                    Save_pos_typed_error = ((C_Parser)X_Parse.Obj).F_Pos;
                    // The parser is rewound to Start only for the report, so M_Next20 quotes text
                    // from the expression's beginning. The finally then restores the position so
                    // parsing continues after the expression.
                    try
                    {
                        ((C_Parser)X_Parse.Obj.write).F_Pos = Start;
                        ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item] + " " + C_Type.Names_E_kind_type[X_K] + " " +
                    AL4.AL4_system.Localize_str[1 + First_localize_item] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
                        // Returning inside try still runs finally, so the position is restored
                        // before the caller sees it.
                        return Result;
                    }
                    finally
                    {
                        ((C_Parser)X_Parse.Obj.write).F_Pos = Save_pos_typed_error;
                    }
                }
                // Kind 6 is accepted when kind 1 is requested, and kind 1 when kind 2 is
                // requested; any other mismatch is reported.
                if (X_K == 1 && ((C_Type)((C_Expr)Result.Obj).Do.M_Type_expr().Obj).F_Kind == (byte)6)
                {
                    return Result;
                }
                else if (X_K == 2 && ((C_Type)((C_Expr)Result.Obj).Do.M_Type_expr().Obj).F_Kind == (byte)1)
                {
                    // Example: a constant (operation 11) of kind 1 requested as kind 2 gets its
                    // variable's F_Int_c copied into F_Real_c and its type set to F_TYPE_REAL,
                    // converting it at compile time.
                    if (((C_Expr)Result.Obj).F_Operation == (byte)11)
                    {
                        ((C_Var)((C_Expr)Result.Obj).F_Var_arg.Obj.write).F_Real_c = ((C_Var)((C_Expr)Result.Obj).F_Var_arg.Obj).F_Int_c;
                        AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)Result.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_REAL.Obj);
                    }
                    return Result;
                }
                else if (((C_Type)((C_Expr)Result.Obj).Do.M_Type_expr().Obj).F_Kind != X_K &&
                    !((C_Fun)((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_Current_fun.Obj).F_Dummy_compile)
                {
                    // Same rewind-and-restore pattern; the message names both the expected kind
                    // and the actual kind.
                    int Save_Pos_typed_error2 = 0;
                    Save_Pos_typed_error2 = ((C_Parser)X_Parse.Obj).F_Pos;
                    try
                    {
                        ((C_Parser)X_Parse.Obj.write).F_Pos = Start;
                        ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[2 + First_localize_item] + " " + C_Type.Names_E_kind_type[X_K] + " " +
                     AL4.AL4_system.Localize_str[3 + First_localize_item] + " " + C_Type.Names_E_kind_type[((C_Type)((C_Expr)Result.Obj).Do.M_Type_expr().Obj).F_Kind] + " " +
                     AL4.AL4_system.Localize_str[4 + First_localize_item] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
                    }
                    finally
                    {
                        ((C_Parser)X_Parse.Obj.write).F_Pos = Save_Pos_typed_error2;
                    }
                }
                return Result;
            }
            catch (System.OutOfMemoryException ex1)
            {
                // Records the exception, then rethrows while nested (counter above 1) so outer
                // levels unwind, or returns NONE at the outermost level.
                AL4.AL4_system.Any_exception(ex1);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                else
                {
                    return C_Expr.NoneObj_C_Expr.hard_link;
                }
            }
        }
        /// <summary>
        /// Collects operand, operator, operand... until M_End_of_expr, then reduces the lists with
        /// M_Do_priorities. For a + b * c the loop gathers three operands and two operator codes;
        /// the group order passed to M_Do_priorities decides which pair combines first.
        /// </summary>
        public static AL4.Ref_obj M_Recognize(AL4.Ref_obj X_Parse)
        {
            // Depth guard: the counter rises here and drops in finally; beyond Max_recursion_deep
            // a TooDeepRecursionException is thrown and handled below.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
                throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            AL4.Ref_obj Result = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj Fun = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.DynAObjHard Da_operands = new DynAObjHard(NoneObj_C_Expr.hard_link);
            AL4.DynAByte Da_operations = new DynAByte();
            bool Is_simple_string = false;
            int i = 0;
            int Start_pos = 0;
            AL4.Ref_obj Operand = NoneObj_C_Expr.hard_link;
            bool Save_ending = false;
            try
            {
                int i2 = 0, n3 = 0, n8 = 0;
                AL4_object.Object_assign_hard(ref Fun, ((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj);
                // F_Ending_incl is saved here and restored in the inner finally, whatever nested
                // parsing does to it.
                Save_ending = ((C_Parser)X_Parse.Obj).F_Ending_incl;
                try
                {
                    Da_operands.Delete_range(0, int.MaxValue);
                    Da_operations.Delete_range(0, int.MaxValue);
                    ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
                    // A leading double quote or '#' marks a candidate string expression; it stays
                    // one only if every operator turns out to be code 20.
                    if (('"' + "#").Contains(((C_Parser)X_Parse.Obj).Do.M_Next_char()))
                        Is_simple_string = true;
                    i2 = ((C_Parser)X_Parse.Obj).F_Pos;
                    n3 = ((C_Parser)X_Parse.Obj).Do.M_Last() + 1;
                    // i only counts iterations; the bound caps the loop at the number of input
                    // positions left.
                    for (i = i2; i < n3; i++)
                    {
                        // Periodic hook for long-running work.
                        if ((--AL4_system.global_activity_counter) < 0)
                            AL4_system.check_long_operation();
                        Start_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                        AL4_object.Object_assign_hard_noincref(ref Operand, M_obtain_operand1(X_Parse).Obj);
                        ((C_Fun)Fun.Obj).F_All_expr.Add(Operand);
                        ((C_Expr)Operand.Obj.write).F_At_pos = Start_pos;
                        // A NONE operand means nothing parsed, so the loop stops and the checks
                        // below report it.
                        if (AL4_system.Is_none(Operand))
                            break;
                        AL4_object.Object_assign_hard_noincref(ref Operand, ((C_Expr)Operand.Obj).Do.M_Chain_operations(X_Parse, false).Obj);
                        ((C_Fun)Fun.Obj).F_All_expr.Add(Operand);
                        // Operands with a clone in their chain are rejected. After an operator, a
                        // call to a function with no F_Result is also rejected, because it yields
                        // no value to combine.
                        if (((C_Expr)Operand.Obj).Do.M_has_clone_in_chain())
                            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[5 + First_localize_item]);
                        else if (Da_operands.Count > 0 && !AL4_system.Is_none(((C_Expr)Operand.Obj).F_Fun_) &&
                            AL4_system.Is_none(((C_Fun)((C_Expr)Operand.Obj).F_Fun_.Obj).F_Result))
                            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[6 + First_localize_item]);
                        Da_operands.Add(Operand);
                        // Outside a left side, a single '=' (not '==') after an operand is
                        // reported.
                        if (!((C_Fun)Fun.Obj).F_Left_side && !((C_Parser)X_Parse.Obj).Do.M_Next_symbol("=="))
                            if (((C_Parser)X_Parse.Obj).Do.M_Next_symbol("="))
                                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[7 + First_localize_item] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
                        if (((C_Parser)X_Parse.Obj).Do.M_End_of_expr())
                            break;
                        // Records the operator code; codes 5, 6 and 7 trigger M_Detect(3) on the
                        // current class, and codes 8 and 9 set F_And_or_operations_present on the
                        // compiler.
                        Da_operations.Add(((C_Parser)X_Parse.Obj).Do.M_Binary_op());
                        if (AL4_system.ArrayContains(new byte[] { 5, 6, 7 }, Da_operations.get_byte(Da_operations.Count - 1)))
                            ((C_Type)((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj).Do.M_Detect(3);
                        else if (AL4_system.ArrayContains(new byte[] { 8, 9 }, Da_operations.get_byte(Da_operations.Count - 1)))
                            ((C_Compiler)M_comp(X_Parse).Obj.write).F_And_or_operations_present = true;
                    }
                    // With no operand at all, an error is reported and NONE is returned.
                    if (Da_operands.Count == 0)
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[8 + First_localize_item] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
                        return Result;
                    }
                    // Chains of 100 or more operands only produce a warning.
                    if (Da_operands.Count >= 100)
                        ((C_Parser)X_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[9 + First_localize_item]);
                    // Confirms the string candidate; any operator other than 20 clears it.
                    if (Is_simple_string)
                    {
                        n8 = Da_operations.Count;
                        for (i = 0; i < n8; i++)
                        {
                            if ((--AL4_system.global_activity_counter) < 0)
                                AL4_system.check_long_operation();
                            if (Da_operations.get_byte(i) != ((byte)20))
                                Is_simple_string = false;
                        }
                    }
                    // Runs for output functions, test functions or confirmed string expressions.
                    // For each operator 20 at index i, operands i and i+1 go through M_apply_S
                    // unless already of kind 3. Example: operands [a, b] with b of kind 1 turn b
                    // into a call to a Str function.
                    if (((C_Fun)Fun.Obj).F_Compiling_output || ((C_Fun)Fun.Obj).F_Is_test || Is_simple_string)
                    {
                        int n9 = 0;
                        n9 = Da_operations.Count;
                        for (i = 0; i < n9; i++)
                        {
                            if ((--AL4_system.global_activity_counter) < 0)
                                AL4_system.check_long_operation();
                            if (((byte)Da_operations.get_byte(i)) == ((byte)20) && ((C_Type)((C_Expr)Da_operands.get_obj(i).Obj).Do.M_Type_expr().Obj).F_Kind != ((byte)3))
                            {
                                Da_operands.set_obj(i, M_apply_S(Da_operands.get_obj(i), X_Parse));
                                // Balances the hard reference that M_apply_S hands back.
                                Da_operands.get_obj(i).Ref_dec_hard();
                            }
                            if (((byte)Da_operations.get_byte(i)) == ((byte)20) && ((C_Type)((C_Expr)Da_operands.get_obj(i + 1).Obj).Do.M_Type_expr().Obj).F_Kind != ((byte)3))
                            {
                                Da_operands.set_obj(i + 1, M_apply_S(Da_operands.get_obj(i + 1), X_Parse));
                                Da_operands.get_obj(i + 1).Ref_dec_hard();
                            }
                        }
                    }
                    // During a dummy compile, errors from M_Do_priorities are silenced; the old
                    // F_Ignore_errors value is restored even if reduction throws. The groups are
                    // passed in order, and the operand and operation lists are reduced in place.
                    bool ignore_err_save = ((C_Parser)X_Parse.Obj).F_Ignore_errors;
                    try
                    {
                        ((C_Parser)X_Parse.Obj.write).F_Ignore_errors = ((C_Fun)Fun.Obj).F_Dummy_compile;
                        ((C_Parser)X_Parse.Obj).Do.M_Do_priorities(new AL4.FixAStr(new string[] { " ", "*", "+", "^", "|", "I", "<", "L", "&&", "||" }), Da_operands, Da_operations);
                    } finally { ((C_Parser)X_Parse.Obj.write).F_Ignore_errors = ignore_err_save; }
                    // Reduction should leave exactly one operand; more than one means some
                    // operators could not combine them.
                    if (Da_operands.Count >= 2)
                        ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[10 + First_localize_item]);
                    AL4_object.Object_assign_hard(ref Result, Da_operands.get_obj(0).Obj);
                    // For operation 1, the type is computed now and cached in F_Type_obj_.
                    if (((C_Expr)(Result.Obj)).F_Operation == (byte)1)
                        AL4_object.Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Type_obj_, ((C_Expr)Result.Obj).Do.M_calculate_type(M_comp(X_Parse)).Obj);
                }
                finally { ((C_Parser)X_Parse.Obj.write).F_Ending_incl = Save_ending; }
                // With optimization "a", outside test functions, a constant tree has its children
                // detached, is flagged F_Is_const and is recorded in the current class's
                // F_Constant_expr.
                if (!((C_Fun)Fun.Obj).F_Is_test && ((C_Compiler)M_comp(X_Parse).Obj).F_Optimizations.Contains("a") &&
                    ((C_Expr)Result.Obj).Do.M_Is_constant_expr())
                {
                    ((C_Expr)Result.Obj).Do.M_remove_children_from_const_expr(((C_Compiler)M_comp(X_Parse).Obj).F_Current_class);
                    ((C_Expr)Result.Obj.write).F_Is_const = true;
                    ((C_Type)(((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj).write).F_Constant_expr.Add(Result);
                }
                return Result;
            }
            catch (System.OutOfMemoryException ex4)
            {
                // catch runs before finally, so the counter still includes this level: at the
                // outermost call it is 1 and NONE is returned, while deeper levels rethrow so the
                // whole nested parse unwinds.
                AL4.AL4_system.Any_exception(ex4);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                else
                {
                    return C_Expr.NoneObj_C_Expr.hard_link;
                }
            }
            catch (TooDeepRecursionException ex7)
            {
                // Same policy for excessive depth: rethrow while nested, NONE at the top level.
                AL4.AL4_system.Any_exception(ex7);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                else
                {
                    return C_Expr.NoneObj_C_Expr.hard_link;
                }
            }
            finally
            {
                // Undoes this level's counter step, releases the locals' hard references and
                // empties the work arrays on every exit path.
                AL4_system.Recursion_counter--;
                Fun.Ref_dec_hard();
                Da_operands.Clear();
                Da_operations.Clear();
                Operand.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Wraps X_E in a call to a Str function found by an ordered search, or returns X_E itself
        /// if none is found. F_Suppress_err is raised during the lookups and restored afterwards.
        /// </summary>
        public static AL4.Ref_obj M_apply_S(AL4.Ref_obj X_E, AL4.Ref_obj X_Parse)
        {
            AL4.Ref_obj Result = NoneObj_C_Expr.hard_link;
            AL4.Ref_obj Calc_fun = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj After_S = NoneObj_C_Expr.hard_link;
            bool Save_suppress = false;
            try
            {
                Save_suppress = ((C_Compiler)M_comp(X_Parse).Obj).F_Suppress_err;
                try
                {
                    ((C_Compiler)M_comp(X_Parse).Obj.write).F_Suppress_err = true;
                    // Kind 4 searches the expression's own type with argument 5, then 13; kind 7
                    // searches the type's F_In_class_ with 5, then the type itself with 13.
                    if (((C_Type)((C_Expr)(X_E.Obj)).Do.M_Type_expr().Obj).F_Kind == ((byte)4))
                    {
                        AL4.AL4_object.Object_assign_hard(ref Calc_fun, ((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).Do.M_Search_fun("Str", 5, true).Obj);
                        if (AL4.AL4_system.Is_none(Calc_fun))
                            AL4.AL4_object.Object_assign_hard(ref Calc_fun, ((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).Do.M_Search_fun("Str", 13, true).Obj);
                    }
                    else if (((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_Kind == ((byte)7))
                    {
                        AL4.AL4_object.Object_assign_hard(ref Calc_fun, ((C_Type)((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_In_class_.Obj).Do.M_Search_fun("Str", 5, true).Obj);
                        if (AL4.AL4_system.Is_none(Calc_fun))
                            AL4.AL4_object.Object_assign_hard(ref Calc_fun, ((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).Do.M_Search_fun("Str", 13, true).Obj);
                    }
                    // Next the current class's Str is tried, kept only if its first parameter has
                    // the same kind as the expression.
                    if (AL4_system.Is_none(Calc_fun))
                    {
                        AL4.AL4_object.Object_assign_hard(ref Calc_fun, ((C_Type)((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj).Do.M_Search_fun("Str", 13, true).Obj);
                        if (((C_Type)((C_Var)((C_Fun)Calc_fun.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj).F_Kind != ((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_Kind)
                            AL4.AL4_object.Object_assign_hard(ref Calc_fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                    }
                    // Then a system function is chosen by kind: 1, 4 and 6 use F_SYSFUN_Str, 2
                    // uses F_SYSFUN_RealStr, and 0 uses F_SYSFUN_BoolStr; kind 7 and other kinds
                    // get nothing here.
                    if (AL4_system.Is_none(Calc_fun))
                    {
                        switch (((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_Kind)
                        {
                            case ((byte)7): break;
                            case ((byte)1):
                            case ((byte)4):
                                AL4.AL4_object.Object_assign_hard(ref Calc_fun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Str.Obj);
                                break;
                            case ((byte)2):
                                AL4.AL4_object.Object_assign_hard(ref Calc_fun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_RealStr.Obj);
                                break;
                            case ((byte)0):
                                AL4.AL4_object.Object_assign_hard(ref Calc_fun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_BoolStr.Obj);
                                break;
                            case ((byte)6):
                                AL4.AL4_object.Object_assign_hard(ref Calc_fun, ((C_Compiler)M_comp(X_Parse).Obj).F_SYSFUN_Str.Obj);
                                break;
                            default:
                                break;
                        }
                    }
                    // Last resort: any Str that M_Find_fun finds in the current class.
                    if (AL4_system.Is_none(Calc_fun))
                        AL4.AL4_object.Object_assign_hard(ref Calc_fun, ((C_Type)((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj).Do.M_Find_fun("Str", true).Obj);
                    // If nothing is found, the operand is returned unchanged and the concatenation
                    // keeps the original operand.
                    if (AL4_system.Is_none(Calc_fun))
                    {
                        AL4.AL4_object.Object_assign_hard(ref Result, X_E.Obj);
                        return Result;
                    }
                    // Builds a call expression (operation 2, 'CALL') with a weak link to the
                    // function and X_E as its only item, and registers it in the current
                    // function's F_All_expr.
                    AL4.AL4_object.Object_assign_hard(ref After_S, C_Expr.New().Obj);
                    ((C_Expr)After_S.Obj.write).F_Operation = (byte)2;
                    AL4.AL4_object.Object_assign_weak(ref ((C_Expr)After_S.Obj.write).F_Fun_, Calc_fun.Obj);
                    ((C_Expr)After_S.Obj).F_Items_.Add(X_E);
                    ((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(After_S);
                    AL4.AL4_object.Object_assign_hard(ref Result, After_S.Obj);

                }
                finally
                {
                    ((C_Compiler)M_comp(X_Parse).Obj.write).F_Suppress_err = Save_suppress;
                }
                return Result;
            }
            catch (System.OutOfMemoryException ex3)
            {
                AL4.AL4_system.Any_exception(ex3);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                else
                {
                    return C_Expr.NoneObj_C_Expr.hard_link;
                }
            }
            finally
            {
                Calc_fun.Ref_dec_hard();
                After_S.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Returns true when every argument is constant, including when X_Arg is empty; it returns
        /// false at the first non-constant argument.
        /// </summary>
        public static bool M_all_arguments_const(AL4.ArrayObjHard X_Arg)
        {
            bool Result = false;
            AL4.Ref_obj Arg_i = C_Expr.NoneObj_C_Expr.hard_link;
            try
            {
                int n3 = 0;
                n3 = X_Arg.Count;
                for (int i = 0; i < n3; i++)
                {
                    AL4.AL4_object.Object_assign_hard(ref Arg_i, X_Arg.get_obj(i).Obj);
                    if ((--AL4_system.global_activity_counter) < 0)
                        AL4_system.check_long_operation();
                    if (!((C_Expr)Arg_i.Obj).Do.M_Is_constant_expr())
                        return Result;
                }
                Result = true;
                return Result;
            }
            finally
            {
                Arg_i.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Same result as M_obtain_operand1; the counted hard reference is passed through without
        /// an extra increment.
        /// </summary>
        public static AL4.Ref_obj M_Obtain_operand(AL4.Ref_obj X_Parse)
        {
            AL4.Ref_obj Result = C_Expr.NoneObj_C_Expr.hard_link;
            AL4_object.Object_assign_hard_noincref(ref Result, M_obtain_operand1(X_Parse).Obj);
            return Result;
        }
        /// <summary>
        /// A leading '.' selects a field of the current function's F_Last_arg; otherwise
        /// M_obtain_operand_in_c parses the operand in the current class. Both results go through
        /// M_may_be_trapping_scalar.
        /// </summary>
        public static AL4.Ref_obj M_obtain_operand1(AL4.Ref_obj X_Parse)
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
                throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            AL4.Ref_obj Result = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj Fun = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj Var_arg = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj Type_aval = C_Type.NoneObj_C_Type.hard_link;
            string s = "";
            AL4.Ref_obj Expr = NoneObj_C_Expr.hard_link;
            try
            {
                if (((C_Parser)X_Parse.Obj).Do.M_Symbol("."))
                {
                    AL4_object.Object_assign_hard(ref Fun, ((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj);
                    // A '.' at end of line, or with no previous argument, is an error and NONE is
                    // returned.
                    if (((C_Parser)X_Parse.Obj).Do.M_End_of_line())
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[11 + First_localize_item]);
                        return Result;
                    }
                    if (AL4_system.Is_none(((C_Fun)Fun.Obj).F_Last_arg))
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[12 + First_localize_item]);
                        return Result;
                    }
                    // Example: ".Name" looks up Name in the type of F_Last_arg; if the field is
                    // missing, the error is reported but the expression is still built with a NONE
                    // variable.
                    s = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                    AL4_object.Object_assign_hard(ref Type_aval, ((C_Expr)((C_Fun)Fun.Obj).F_Last_arg.Obj).Do.M_Type_expr().Obj);
                    AL4_object.Object_assign_hard(ref Var_arg, ((C_Type)Type_aval.Obj).Do.M_Find_field(s).Obj);
                    if (AL4_system.Is_none(Var_arg))
                        ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[13 + First_localize_item] + ": " + s);
                    // Operation 7 ('FIELD'): F_Arg1_ weakly refers to the last argument and
                    // F_Var_arg holds the field.
                    AL4_object.Object_assign_hard(ref Expr, C_Expr.New().Obj);
                    ((C_Expr)Expr.Obj.write).F_Operation = (byte)7;
                    AL4_object.Object_assign_weak(ref ((C_Expr)Expr.Obj.write).F_Arg1_, ((C_Fun)Fun.Obj).F_Last_arg.Obj);
                    AL4_object.Object_assign_hard(ref ((C_Expr)Expr.Obj.write).F_Var_arg, Var_arg.Obj);
                }
                else
                {
                    AL4_object.Object_assign_hard_noincref(ref Expr, M_obtain_operand_in_c(X_Parse, ((C_Compiler)M_comp(X_Parse).Obj).F_Current_class).Obj);
                }
                AL4_object.Object_assign_hard_noincref(ref Result, M_may_be_trapping_scalar(Expr, X_Parse).Obj);
                return Result;
            }
            catch (TooDeepRecursionException ex8)
            {
                // Same depth policy as M_Recognize: rethrow while nested, NONE at the top level.
                AL4.AL4_system.Any_exception(ex8);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                else
                {
                    return C_Expr.NoneObj_C_Expr.hard_link;
                }
            }
            finally
            {
                // Restores the counter and releases the locals' hard references on every exit.
                AL4_system.Recursion_counter--;
                Fun.Ref_dec_hard();
                Type_aval.Ref_dec_hard();
                Var_arg.Ref_dec_hard();
                Expr.Ref_dec_hard();
            }
        }
    }
}
