/*
 * Holds a parser object for class source, with its option flags and working state, plus static
 * text helpers for Pascal-style source: a comment and string masker, a mask applier, a
 * string-constant encoder and small utilities. Instances come from New, which links the object to
 * itself and resets every field, inherited ones included. New_nofields skips that reset and is
 * used by init_class_C_Parser, which must run before NoneObj_C_Parser is read. The None and Dummy
 * parsers get the Noneclass_C_Parser dispatcher, whose overrides only return empty defaults.
 * M_mask_1_comment marks string and comment spans in a mask copy of the source lines, and
 * M_clear_commented_chars blanks the source characters whose mask position became a space.
 */
namespace AL4_project
{
    using System;
    using AL4;
    
    public class C_Parser : C_Text_parser
    {
        #region Preamble
        #region Constructor
        /// <summary>
        /// Each instance gets its own Methods_C_Parser dispatcher, reached through Do.
        /// init_class_C_Parser replaces it with Noneclass_C_Parser on the None and Dummy objects.
        /// </summary>
        public C_Parser() {
        this.DO = new Methods_C_Parser(this);
        }
        static C_Parser() {
        First_localize_item = 335;
        DATA = new FixAStr(new string[] { "" });
        }
        #endregion
        #region Fields
        public static new int First_localize_item;
        public static new C_Parser NoneObj_C_Parser;
        public static new C_Parser DummyObj_C_Parser;
        /// <summary>
        /// Weak link to the class being parsed. It starts as the None C_Type and is set by
        /// M_Test_parser and by C_Source.M_Load.
        /// </summary>
        public Ref_obj F_Class_;
        public bool F_Ignore_errors;
        public bool F_Case_insensitive;
        public bool F_Allow_assign_to_fields;
        public bool F_Concatenate_by_plus;
        public bool F_Allow_omit_array_brackets;
        public bool F_Not_restrict_nesting;
        public bool F_Ignore_function_result;
        public bool F_Clone_by_default;
        public bool F_Can_compare_reals;
        public DynAStr F_r;
        public DynAStr F_m;
        public DynAInt F_a;
        public bool F_from_kol;
        public DynAStr F_imported_units;
        public bool F_delphi2al4;
        public DynAStr F_imported_al4;
        public int F_base_line;
        /// <summary>
        /// Function declaration records, created with the None St_function_decl as the list's
        /// default element.
        /// </summary>
        public DynAObjHard F_all_fun;
        public DynAStr F_Type_convert_from;
        public DynAStr F_Type_convert_to;
        public bool F_in_construct;
        public bool F_in_destruct;
        public bool F_declaring_local_var;
        public bool F_in_param;
        public bool F_is_event_handler;
        public bool F_result_needed;
        public bool F_in_left_side;
        public DynAStr F_for_nesting;
        public bool F_try_warned;
        public DynAStr F_Delphi_unit_from;
        public DynAStr F_Delphi_unit_to;
        public static new FixAStr DATA;
        #endregion
        #region Property
        /// <summary>
        /// Typed view of the write target. New sets it to the object itself, and
        /// init_class_C_Parser points the None parser's target at DummyObj_C_Parser.
        /// </summary>
        public new C_Parser Write
        {
            get {return (C_Parser)write;}
            set{write = value;}
        }
        #endregion
        #region Object_feautures
        /// <summary>
        /// Creates a ready parser in this order: hard and weak links to itself, Write pointing at
        /// itself, then every field reset by Do_init_fields. The caller receives the hard link.
        /// </summary>
        new
        public static AL4.Ref_obj New()
        {
        C_Parser Result = new C_Parser();
        Result.hard_link= new AL4.Ref_obj(Result,0); 
        Result.weak_link= new AL4.Ref_obj(Result,1); 
        Result.Write = Result;
        Do_init_fields(Result);
        return Result.hard_link;
        }
        /// <summary>
        /// Resets the fields inherited from C_Text_parser as well as this class's own, so each new
        /// parser starts from the same state. Object links start as None objects, lists start as
        /// fresh empty collections, and F_last_last_line and F_base_line start at -1.
        /// </summary>
        new
        public static void Do_init_fields(C_Parser Result)
        {
        Result.F_Full_path = ""; 
        Result.F_Source = new DynAStr();
        Result.F_Line = 0;
        Result.F_Pos = 0;
        Result.F_Recognizing_param = 0;
        Result.F_Line_numbers = new DynAInt();
        Result.F_Translated = false;
        Result.F_Language_keyw = ""; 
        Result.F_Dummy_word = "DUMMY"; 
        Result.F_Temp_word = "TEMP"; 
        Result.F_Compiler_ = AL4_object.NoneObj_AL4_object.hard_link;
        Result.F_last_last_line = -1;
        Result.F_last_last_length = 0;
        Result.F_Ending_incl = false;
        Result.F_Warning_80 = false;
        Result.F_Errors_count = 0;
        Result.F_Warnings_count = 0;
        Result.F_table_is_letter = new DynABool();
        Result.F_Class_ = C_Type.NoneObj_C_Type.hard_link;
        Result.F_Ignore_errors = false;
        // F_Syntax_name is redeclared with new further down. This assignment therefore writes the
        // C_Parser field, not the field inherited from C_Text_parser.
        Result.F_Syntax_name = ""; 
        Result.F_Case_insensitive = false;
        Result.F_Allow_assign_to_fields = false;
        Result.F_Concatenate_by_plus = false;
        Result.F_Allow_omit_array_brackets = false;
        Result.F_Not_restrict_nesting = false;
        Result.F_Ignore_function_result = false;
        Result.F_Clone_by_default = false;
        Result.F_Can_compare_reals = false;
        Result.F_r = new DynAStr();
        Result.F_m = new DynAStr();
        Result.F_a = new DynAInt();
        Result.F_from_kol = false;
        Result.F_imported_units = new DynAStr();
        Result.F_delphi2al4 = false;
        Result.F_imported_al4 = new DynAStr();
        Result.F_base_line = -1;
        Result.F_original_class = ""; 
        Result.F_all_fun = new DynAObjHard(St_function_decl.NoneObj_St_function_decl.hard_link);
        Result.F_Type_convert_from = new DynAStr();
        Result.F_Type_convert_to = new DynAStr();
        Result.F_in_construct = false;
        Result.F_in_destruct = false;
        Result.F_declaring_local_var = false;
        Result.F_in_param = false;
        Result.F_is_event_handler = false;
        Result.F_result_needed = false;
        Result.F_indent = ""; 
        Result.F_in_left_side = false;
        Result.F_for_nesting = new DynAStr();
        Result.F_try_warned = false;
        Result.F_Delphi_unit_from = new DynAStr();
        Result.F_Delphi_unit_to = new DynAStr();
        }
        /// <summary>
        /// Same as New but skips Do_init_fields and passes a different second argument for the hard
        /// link. init_class_C_Parser uses it, so the None and Dummy objects keep only their
        /// constructor and initializer values.
        /// </summary>
        new
        public static AL4.Ref_obj New_nofields()
        {
        C_Parser Result = new C_Parser();
        Result.hard_link= new AL4.Ref_obj(Result,2); 
        Result.weak_link= new AL4.Ref_obj(Result,1); 
        Result.Write = Result;
        return Result.hard_link;
        }
        /// <summary>
        /// Creates a fully initialized parser and registers it as owned by owner before returning
        /// its hard link.
        /// </summary>
        new
        public static AL4.Ref_obj New_owned(Ref_obj owner)
        {
          AL4.Ref_obj Result = C_Parser.New();
          Result.Obj.Owned_by(owner);
          return Result;
        }
        /// <summary>
        /// Builds the shared None and Dummy parsers. Until this runs, NoneObj_C_Parser is null, so
        /// M_Test_parser and NONE_obj_instance would throw NullReferenceException.
        /// </summary>
        new
        public static void init_class_C_Parser()
        {
        NoneObj_C_Parser = (C_Parser)New_nofields().Obj; 
        NoneObj_C_Parser.hard_link.Count = -1;
        NoneObj_C_Parser.Is_NONE_object = true;
        DummyObj_C_Parser = (C_Parser)New_nofields().Obj; 
        // Writes that go through the None object's write reference land on the Dummy object
        // instead of the shared None parser.
        NoneObj_C_Parser.write = DummyObj_C_Parser;
        // Both sentinel objects get the no-op dispatcher, so Do calls on them return defaults
        // instead of running parser logic.
        NoneObj_C_Parser.DO = new Noneclass_C_Parser(NoneObj_C_Parser);
        DummyObj_C_Parser.DO = new Noneclass_C_Parser(DummyObj_C_Parser);
        }
        public override AL4_object NONE_base_obj()
        {
        // The None object of the parent class is the None C_Text_parser.
        return NoneObj_C_Text_parser;
        }
        public override Ref_obj NONE_obj_instance()
        {
        return NoneObj_C_Parser.hard_link;
        }
        #region Methods_dispatcher
        /// <summary>
        /// The cast holds because DO is always Methods_C_Parser or its subclass Noneclass_C_Parser.
        /// </summary>
        new
        public Methods_C_Parser Do
        {
            get{ return (Methods_C_Parser)DO; }
        }
        #endregion
        #endregion
        #endregion
        /// <summary>
        /// Hides the inherited field. Code using a C_Parser reference reads and writes this field,
        /// while code using a C_Text_parser reference sees the base field.
        /// </summary>
        public new string F_Syntax_name = "";
        public string F_original_class = "";
        public string F_indent = "";

        /// <summary>
        /// Produces the upper-case words "TRUE" or "FALSE".
        /// </summary>
        public static string M_bool2str(bool X_B)
        {
            var Result_M_bool2str = "";
            if (X_B)
            {
                Result_M_bool2str = "TRUE";
                return Result_M_bool2str;
            }
            Result_M_bool2str = "FALSE";
            return Result_M_bool2str;
        }

        /// <summary>
        /// Builds a minimal parser context: a constructed compiler and class, the new parser weakly
        /// linked to both, system types and constants, and a class method named Dummy set as the
        /// compiler's current function. It returns the parser's hard link, or the None parser after
        /// an OutOfMemoryException when AL4_system.Recursion_counter is not above 1.
        /// </summary>
        public static Ref_obj M_Test_parser()
        {
            var Result_M_Test_parser = NoneObj_C_Parser.hard_link;
            var V_C = C_Compiler.NoneObj_C_Compiler.hard_link;
            var V_Class = C_Type.NoneObj_C_Type.hard_link;
            var V_I = C_Var.NoneObj_C_Var.hard_link;
            var V_F = C_Fun.NoneObj_C_Fun.hard_link;
            try
            {
                AL4_object.Object_assign_hard(ref V_C, C_Compiler.New().Obj);
                ((C_Compiler)V_C.Obj).Do.CONSTRUCT();
                AL4_object.Object_assign_hard(ref V_Class, C_Type.New().Obj);
                ((C_Type)V_Class.Obj).Do.CONSTRUCT();
                AL4_object.Object_assign_hard(ref Result_M_Test_parser, New().Obj);
                AL4_object.Object_assign_weak(ref ((C_Parser)Result_M_Test_parser.Obj.write).F_Compiler_, V_C.Obj);
                AL4_object.Object_assign_weak(ref ((C_Parser)Result_M_Test_parser.Obj.write).F_Class_, V_Class.Obj);
                ((C_Parser)Result_M_Test_parser.Obj.write).F_Warning_80 = false;
                // V_C is replaced by a second compiler owned by the parser, and the next step
                // repoints the parser's weak compiler link to it. All setup after this point uses
                // only this second compiler.
                AL4_object.Object_assign_hard(ref V_C, C_Compiler.New().Owned_by(Result_M_Test_parser).Obj);
                ((C_Compiler)V_C.Obj).Do.CONSTRUCT();
                AL4_object.Object_assign_weak(ref ((C_Parser)Result_M_Test_parser.Obj.write).F_Compiler_, V_C.Obj);
                // The class must hold the parser in F_Parse before M_Init_const runs, because
                // M_Init_const receives the parser through this field.
                AL4_object.Object_assign_hard(ref ((C_Type)V_Class.Obj.write).F_Parse, Result_M_Test_parser.Obj);
                AL4_object.Object_assign_hard(ref V_I, C_Var.New().Obj);
                ((C_Var)V_I.Obj.write).F_Line = -1;
                AL4_object.Object_assign_weak(ref ((C_Var)V_I.Obj.write).F_In_type_, V_Class.Obj);
                ((C_Var)V_I.Obj).Do.CONSTRUCT();
                // System types are initialized on the compiler before its constants are.
                C_Type.M_Init_system_types(V_C);
                ((C_Compiler)V_C.Obj).Do.M_Init_const(((C_Type)V_Class.Obj).F_Parse);
                AL4_object.Object_assign_hard(ref ((C_Compiler)V_C.Obj.write).F_Current_class, V_Class.Obj);
                AL4_object.Object_assign_hard(ref V_F, C_Fun.New().Obj);
                ((C_Fun)V_F.Obj.write).F_Names.Add("Dummy");
                ((C_Fun)V_F.Obj.write).F_A_Name_0 = "Dummy";
                AL4_object.Object_assign_hard(ref ((C_Fun)V_F.Obj.write).F_Parse, Result_M_Test_parser.Obj);
                ((C_Fun)V_F.Obj).Do.CONSTRUCT();
                ((C_Type)V_Class.Obj).F_Method.Add(V_F);
                AL4_object.Object_assign_hard(ref ((C_Compiler)V_C.Obj.write).F_Current_fun, V_F.Obj);
                return Result_M_Test_parser;
            }
            catch (System.OutOfMemoryException exception)
            {
                // The failure is reported first. Above recursion depth 1 the exception is rethrown
                // to the caller; otherwise the None parser is returned.
                AL4_system.Any_exception(exception);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return C_Parser.NoneObj_C_Parser.hard_link;
            }
            finally
            {
                // Drops the four local hard references on every exit path, including the normal
                // return and a rethrow.
                V_C.Ref_dec_hard();
                V_Class.Ref_dec_hard();
                V_I.Ref_dec_hard();
                V_F.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Returns a hard reference to X_A2 unless X_A2 is a None object, and otherwise to X_A3.
        /// For example, (a, b) gives a and (none, b) gives b. X_A3 is returned even if it is None
        /// itself.
        /// </summary>
        public static Ref_obj M_ensure_2nd(Ref_obj X_A2, Ref_obj X_A3)
        {
            var Result_M_ensure_2nd = C_Expr.NoneObj_C_Expr.hard_link;
            if( ! (AL4_system.Is_none(X_A2) ) )
            {
                AL4_object.Object_assign_hard(ref Result_M_ensure_2nd, X_A2.Obj);
                return Result_M_ensure_2nd;
            }
            AL4_object.Object_assign_hard(ref Result_M_ensure_2nd, X_A3.Obj);
            return Result_M_ensure_2nd;
        }

        /// <summary>
        /// Walks backwards from the last character and prepends each lowercase ASCII letter,
        /// stopping at the first other character. For example, "obj.field" gives "field", "Obj"
        /// gives "bj", "name1" gives "" and an empty string gives "".
        /// </summary>
        public static string M_get_last_ident(string X_S)
        {
            var Result_M_get_last_ident = "";
            var V_I = 0;
            for( V_I=X_S.Length - 1; V_I > 0-1; V_I--) 
            {
                // Every pass decrements the global activity counter, and check_long_operation runs
                // once it falls below zero. The other loops in this class do the same.
                if (--AL4_system.global_activity_counter < 0)
                {
                    AL4_system.check_long_operation();
                }
                if ("abcdefghijklmnopqrstuvwxyz".Contains(AL4_system.Single_symbol(X_S,V_I)))
                {
                    Result_M_get_last_ident = AL4_system.Single_symbol(X_S,V_I)+ Result_M_get_last_ident;
                }
                else
                {
                    return Result_M_get_last_ident;
                }
            }
            return Result_M_get_last_ident;
        }

        /// <summary>
        /// Looks at the character at column X_P of line X_L in the mask lines X_M. A quote starts a
        /// string whose characters are set to '"'. A { ... } or (* ... *) comment is overwritten
        /// with spaces, across later lines if the terminator is not on the same line. Any other
        /// character leaves X_M unchanged.
        /// </summary>
        public static void M_mask_1_comment(int X_L, int X_P, ArrayStr X_M)
        {
            var V_F = 0;
            var V_I = 0;
            var V_S = "";
            var V_Terminator = false;
            var V_J = 0;
            var V_Ch = -1;
            var V_Ch2 = AL4_system.Single_symbol(X_M.get_str(X_L),X_P);
            // Appending "\0" gives the switch a character even when V_Ch2 is empty; that character
            // matches no case and leaves V_Ch at -1. A '(' counts only when the next character is
            // '*', so a lone bracket is not treated as a comment.
            switch((V_Ch2+"\0")[0])
            {
                case '\'':
                    if (V_Ch2 == "\'")
                    {
                        V_Ch = 0;
                    }
                    break;
                case '{':
                    if (V_Ch2 == "{")
                    {
                        V_Ch = 1;
                    }
                    break;
                case '(':
                    if (V_Ch2 == "(" && X_P + 1 < X_M.get_str(X_L).Length && X_M.get_str(X_L)[X_P + 1] == '*')
                    {
                        V_Ch = 2;
                    }
                    break;
            }
            switch(V_Ch)
            {
                case 0:
                    // The opening quote is overwritten before Find_str searches for "'", so that
                    // quote cannot be found again. Positions X_P+1 through the reported position
                    // become '"'. If the reported position is before X_P+1, including not found,
                    // only the opening quote changes.
                    X_M.set_str(X_L, AL4_system.Change_single_symbol(X_M.get_str(X_L), X_P, '"'+ ""));
                    V_F = AL4_system.Find_str(X_M.get_str(X_L),"\'");
                    for( V_I=X_P + 1; V_I < V_F+1; V_I++) 
                    {
                        if (--AL4_system.global_activity_counter < 0)
                        {
                            AL4_system.check_long_operation();
                        }
                        X_M.set_str(X_L, AL4_system.Change_single_symbol(X_M.get_str(X_L), V_I, '"'+ ""));
                    }
                    break;
                case 1:
                    V_S = "}";
                    V_F = AL4_system.Find_str(X_M.get_str(X_L),V_S);
                    // Single-line case: with X_P at 8 in "x := 1; { note } y" and "}" reported at
                    // 15, columns 8 through 15 become spaces, giving "x := 1;          y".
                    if (V_F > 0)
                    {
                        for( V_I=X_P; V_I < V_F+1; V_I++) 
                        {
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }
                            X_M.set_str(X_L, AL4_system.Change_single_symbol(X_M.get_str(X_L), V_I, " "));
                        }
                    }
                    else
                    {
                        // Multi-line case: lines from X_L onward are blanked, starting at X_P on
                        // the first line and at column 0 on later lines, either to the end of the
                        // line or through the terminator. Finding the terminator sets V_J to
                        // X_M.Count so the walk stops after that line. With no terminator, every
                        // remaining line is blanked.
                        for( V_J=X_L; V_J < X_M.Count; V_J++) 
                        {
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }
                            V_F = AL4_system.Find_str(X_M.get_str(V_J),V_S);
                            if (V_F < 0)
                            {
                                V_F = X_M.get_str(V_J).Length - 1;
                            }
                            else
                            {
                                V_Terminator = true;
                                // V_F moves to the terminator's last character, so the inclusive
                                // loop blanks the terminator too.
                                V_F = V_F + V_S.Length - 1;
                            }
                            for( V_I=(V_J == X_L ? X_P : 0); V_I < V_F+1; V_I++) 
                            {
                                if (--AL4_system.global_activity_counter < 0)
                                {
                                    AL4_system.check_long_operation();
                                }
                                X_M.set_str(V_J, AL4_system.Change_single_symbol(X_M.get_str(V_J), V_I, " "));
                            }
                            if (V_Terminator)
                            {
                                V_J = X_M.Count;
                            }
                        }
                    }
                    break;
                case 2:
                    V_S = "*)";
                    V_F = AL4_system.Find_str(X_M.get_str(X_L),V_S);
                    if (V_F > 0)
                    {
                        // Blanks from X_P through both characters of "*)". For "(*x*)" with X_P at
                        // 0, Find_str reports 3 and columns 0 through 4 become spaces.
                        for( V_I=X_P; V_I < V_F+V_S.Length; V_I++) 
                        {
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }
                            X_M.set_str(X_L, AL4_system.Change_single_symbol(X_M.get_str(X_L), V_I, " "));
                        }
                    }
                    else
                    {
                        // Same multi-line walk as the brace case, ending after the line that
                        // contains "*)".
                        for( V_J=X_L; V_J < X_M.Count; V_J++) 
                        {
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            }
                            V_F = AL4_system.Find_str(X_M.get_str(V_J),V_S);
                            if (V_F < 0)
                            {
                                V_F = X_M.get_str(V_J).Length - 1;
                            }
                            else
                            {
                                V_Terminator = true;
                                V_F = V_F + V_S.Length - 1;
                            }
                            for( V_I=(V_J == X_L ? X_P : 0); V_I < V_F+1; V_I++) 
                            {
                                if (--AL4_system.global_activity_counter < 0)
                                {
                                    AL4_system.check_long_operation();
                                }
                                X_M.set_str(V_J, AL4_system.Change_single_symbol(X_M.get_str(V_J), V_I, " "));
                            }
                            if (V_Terminator)
                            {
                                V_J = X_M.Count;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies X_S and sets a space at each position where the mask X_M holds a space. Spans
        /// blanked by M_mask_1_comment disappear, while quote-marked positions keep their text. For
        /// example, X_S "a{b}c" with X_M "a   c" gives "a   c".
        /// </summary>
        public static string M_clear_commented_chars(string X_S, string X_M)
        {
            var Result_M_clear_commented_chars = "";
            var V_I = 0;
            Result_M_clear_commented_chars = X_S;
            for( V_I=0; V_I < X_S.Length; V_I++) 
            {
                if (--AL4_system.global_activity_counter < 0)
                {
                    AL4_system.check_long_operation();
                }
                if (" " == AL4_system.Single_symbol(X_M,V_I))
                {
                    Result_M_clear_commented_chars = AL4_system.Change_single_symbol(Result_M_clear_commented_chars, V_I, " ");
                }
            }
            return Result_M_clear_commented_chars;
        }

        /// <summary>
        /// Returns X_B on a tie, where it equals X_A anyway. M_Max mirrors this.
        /// </summary>
        public static int M_Min(int X_A, int X_B)
        {
            var Result_M_Min = 0;
            if (X_A < X_B)
            {
                Result_M_Min = X_A;
            }
            else
            {
                Result_M_Min = X_B;
            }
            return Result_M_Min;
        }

        public static int M_Max(int X_A, int X_B)
        {
            var Result_M_Max = 0;
            if (X_A > X_B)
            {
                    Result_M_Max = X_A;
            }
            else
            {
                Result_M_Max = X_B;
            }
            return Result_M_Max;
        }

        /// <summary>
        /// Encodes X_S as a constant expression with the parts written back to back. Runs of
        /// printable characters go inside double quotes, a double quote becomes #QU, and a
        /// character below space becomes # plus its code. V_F tracks whether a quoted run is open
        /// so it can be closed before a # part. For example, ab, line feed, cd gives "ab"#10"cd",
        /// and say"x gives "say"#QU"x".
        /// </summary>
        public static string M_as_string_const(string X_S)
        {
            var Result_M_as_string_const = "";
            var V_F = false;
            var V_I = 0;
            try
            {
                V_F = false;
                for( V_I=0; V_I < X_S.Length; V_I++) 
                {
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    }
                    if ("\"" == AL4_system.Single_symbol(X_S,V_I))
                    {
                        if (V_F)
                        {
                            Result_M_as_string_const = Result_M_as_string_const+ '"';
                            V_F = false;
                        }
                        Result_M_as_string_const = Result_M_as_string_const+ "#QU";
                    }
                    else
                    {
                        if(C_String_functions.M_Ord(AL4_system.Single_symbol(X_S,V_I)) < C_String_functions.M_Ord(" "))
                        {
                            if (V_F)
                            {
                                Result_M_as_string_const = Result_M_as_string_const+ '"';
                                V_F = false;
                            }
                            Result_M_as_string_const = Result_M_as_string_const+ "#"+ AL4_system.Str(C_String_functions.M_Ord(AL4_system.Single_symbol(X_S,V_I)));
                        }
                        else
                        {
                            // Every character from space upward, non-ASCII included, is copied
                            // inside a quoted run, opening one first if none is open.
                            if ( ! (V_F) )
                            {
                                Result_M_as_string_const = Result_M_as_string_const+ '"';
                                V_F = true;
                            }
                            Result_M_as_string_const = Result_M_as_string_const+ AL4_system.Single_symbol(X_S,V_I);
                        }
                    }
                }
                if (V_F)
                {
                    Result_M_as_string_const = Result_M_as_string_const+ '"';
                }
                // An empty input adds nothing in the loop, so it is encoded as an empty quoted
                // string.
                if ("" == Result_M_as_string_const)
                {
                    Result_M_as_string_const = "\"\"";
                }
                return Result_M_as_string_const;
            }
            catch (System.OutOfMemoryException exception)
            {
                // The failure is reported and, unless nested deeper than one level, an empty
                // string is returned instead of a partial encoding.
                AL4_system.Any_exception(exception);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return "";
            }
        }

        /// <summary>
        /// Returns the array suffix of a type name: "int[]" gives "[]", "int[*]" gives "[*]", and a
        /// name with neither suffix gives "".
        /// </summary>
        public static string M_extract_array_def(string X_Type)
        {
            var Result_M_extract_array_def = "";
            if (C_String_functions.M_Ending(X_Type,"[]"))
            {
                Result_M_extract_array_def = "[]";
                return Result_M_extract_array_def;
            }
            if (C_String_functions.M_Ending(X_Type,"[*]"))
            {
                Result_M_extract_array_def = "[*]";
                return Result_M_extract_array_def;
            }
            return Result_M_extract_array_def;
        }
        /// <summary>
        /// Value record of one function declaration: its name, its line, and whether it is a method
        /// and public. It is the element type of the parser's F_all_fun list. It has no method
        /// dispatcher, and its None object has no parent None object.
        /// </summary>
        public class St_function_decl : AL4.Structure_any
        {
            #region Preamble
            #region Constructor
            /// <summary>
            /// f_Name starts as "" even on New_nofields records, which skip Do_init_fields.
            /// </summary>
            public St_function_decl() {
            this.f_Name = "";
            }
            #endregion
            #region Clone
            /// <summary>
            /// Makes an independent copy with its own hard and weak links and the four data fields
            /// copied, then returns the copy's hard link.
            /// </summary>
            override public Ref_obj Clone()
            {
            St_function_decl Result = new St_function_decl();
            Result.hard_link= new AL4.Ref_obj(Result,0); 
            Result.weak_link= new AL4.Ref_obj(Result,1); 
            Result.Write = Result;
            Result.f_Name = this.f_Name; 
            Result.f_Line = this.f_Line;
            Result.f_Is_method = this.f_Is_method;
            Result.f_Is_public = this.f_Is_public;
            return Result.hard_link;
            }
            #endregion
            #region Fields
            public static St_function_decl NoneObj_St_function_decl;
            public static St_function_decl DummyObj_St_function_decl;
            #endregion
            public string f_Name;
            public int f_Line;
            public bool f_Is_method;
            public bool f_Is_public;
            #region Property
            public new St_function_decl Write
            {
                get {return (St_function_decl)write;}
                set{write = value;}
            }
            #endregion
            #region Object_feautures
            new
            public static AL4.Ref_obj New()
            {
            St_function_decl Result = new St_function_decl();
            Result.hard_link= new AL4.Ref_obj(Result,0); 
            Result.weak_link= new AL4.Ref_obj(Result,1); 
            Result.Write = Result;
            Do_init_fields(Result);
            return Result.hard_link;
            }
            new
            public static void Do_init_fields(St_function_decl Result)
            {
            Result.f_Name = ""; 
            Result.f_Line = 0;
            Result.f_Is_method = false;
            Result.f_Is_public = false;
            }
            new
            public static AL4.Ref_obj New_nofields()
            {
            St_function_decl Result = new St_function_decl();
            Result.hard_link= new AL4.Ref_obj(Result,2); 
            Result.weak_link= new AL4.Ref_obj(Result,1); 
            Result.Write = Result;
            return Result.hard_link;
            }
            new
            public static AL4.Ref_obj New_owned(Ref_obj owner)
            {
              AL4.Ref_obj Result = St_function_decl.New();
              Result.Obj.Owned_by(owner);
              return Result;
            }
            /// <summary>
            /// Unlike the parser classes, no dispatcher is assigned here. Writes through the None
            /// record's write reference go to the Dummy record.
            /// </summary>
            new
            public static void init_class_St_function_decl()
            {
            NoneObj_St_function_decl = (St_function_decl)New_nofields().Obj; 
            NoneObj_St_function_decl.hard_link.Count = -1;
            NoneObj_St_function_decl.Is_NONE_object = true;
            DummyObj_St_function_decl = (St_function_decl)New_nofields().Obj; 
            NoneObj_St_function_decl.write = DummyObj_St_function_decl;
            }
            public override AL4_object NONE_base_obj()
            {
            return null;
            }
            public override Ref_obj NONE_obj_instance()
            {
            return NoneObj_St_function_decl.hard_link;
            }
            #endregion
            #endregion
        }
    }

    /// <summary>
    /// Dispatcher of the None and Dummy parsers. Each override here does nothing and returns false,
    /// 0 or "". M_Compiler returns the None compiler rather than null, so callers can keep
    /// dereferencing the result.
    /// </summary>
    public class Noneclass_C_Parser : Methods_C_Parser
    {
        public Noneclass_C_Parser(C_Parser obj_this) : base(obj_this) { }
        public override void Erase()
        {
        }
        public override Ref_obj M_Compiler()
        {
            return C_Compiler.NoneObj_C_Compiler.hard_link;
        }
        public override void M_Err(string X_M)
        {
        }
        public override void M_Warn(string X_M)
        {
        }
        public override byte M_Binary_op()
        {
            return 0;
        }
        public override void M_check_operation(Ref_obj X_E)
        {
        }
        public override void M_Do_priorities(ArrayStr X_Sets, ArrayObjHard X_Operands, ArrayByte X_Signs)
        {
        }
        public override bool M_priority(string X_Set, ArrayObjHard X_Operands, ArrayByte X_Signs)
        {
            return false;
        }
        public override void M_optimize_comparing_substring(Ref_obj X_C)
        {
        }
        public override bool M_Any_case()
        {
            return false;
        }
        public override bool M_token(string X_Token)
        {
            return false;
        }
        public override bool M_Next_token(string X_Token)
        {
            return false;
        }
        public override void M_Convert_from_pascal()
        {
        }
        public override string M_uppercase_first_letter(string X_S)
        {
            return "";
        }
        public override void M_import_class(int X_y, string X_Class)
        {
        }
        public override void M_append_import(string X_List)
        {
        }
        public override void M_pascal_type_definitions()
        {
        }
        public override void M_enumeration(ArrayStr X_Names)
        {
        }
        public override void M_class_or_structure_declaration(string X_Original, ArrayStr X_Names, bool X_Can_be_class)
        {
        }
        public override void M_pascal_function_procedure(string X_Keyw, bool X_Is_method, bool X_Is_public)
        {
        }
        public override void M_pascal_property()
        {
        }
        public override void M_go_to_line_containing(string X_S)
        {
        }
        public override void M_declare_field(bool X_Is_class_unit, bool X_Is_public)
        {
        }
        public override void M_declare_1_field(bool X_Is_public, ArrayStr X_names)
        {
        }
        public override string M_scan_pascal_type()
        {
            return "";
        }
        public override string M_type_convert(string X_Type)
        {
            return "";
        }
        public override void M_pascal_constants()
        {
        }
        public override void M_pascal_const_array(ArrayStr X_names)
        {
        }
        public override string M_scan_const()
        {
            return "";
        }
        public override string M_scan_number()
        {
            return "";
        }
        public override string M_scan_pascal_string()
        {
            return "";
        }
        public override int M_scan_hex()
        {
            return 0;
        }
        public override void M_compare_declarations(string X_Decl, string X_Header, int X_Line_decl)
        {
        }
        public override void M_pascal_implementation_fun(string X_Keyw)
        {
        }
        public override string M_fullfill_decl(string X_Decl, int X_From)
        {
            return "";
        }
        public override void M_declare_var(bool X_Is_const)
        {
        }
        public override void M_declare_parameter(bool X_Is_const)
        {
        }
        public override string M_scan_pascal_names(ArrayStr X_Names)
        {
            return "";
        }
        public override void M_pascal_block_code(string X_End)
        {
        }
        public override string M_pascal_block_code_2(string X_End1, string X_End2)
        {
            return "";
        }
        public override void M_pascal_statement()
        {
        }
        public override void M_pascal_simple_statement()
        {
        }
        public override void M_pascal_if()
        {
        }
        public override void M_pascal_case()
        {
        }
        public override void M_pascal_for()
        {
        }
        public override void M_pascal_while()
        {
        }
        public override void M_pascal_do_while()
        {
        }
        public override void M_pascal_repeat_until()
        {
        }
        public override void M_pascal_try()
        {
        }
        public override string M_scan_expression()
        {
            return "";
        }
        public override string M_scan_operand_expression()
        {
            return "";
        }
        public override string M_finish_operand(string X_A)
        {
            return "";
        }
        public override string M_scan_chained_operand(string X_Prev)
        {
            return "";
        }
        public override void M_skip_brackets()
        {
        }
        public override string M_scan_array_constants()
        {
            return "";
        }
        public override string M_scan_parameters()
        {
            return "";
        }
        public override string M_delphi_unit_to_al4_class(string X_Unit)
        {
            return "";
        }
    }
}
