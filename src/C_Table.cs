/*
 * Translates embedded DELETE, INSERT, UPDATE and SELECT statements read by a C_Parser into one
 * Concat expression with sign FF. Its items are SQL text constants, conversion calls such as
 * Int_sql over program values, join blocks and WHERE conditions, and the class can also render
 * such trees back to text. M_Recognize_SQL creates the head text item, which stays item 0, and
 * passes the expression to a per-statement recognizer that appends items in output order. Every
 * new expression is also added to the current function's F_All_expr. Joined tables and their
 * St_join records travel in two index-aligned lists, and M_recognize_where copies both onto the
 * first table before a condition is parsed.
 */
using System;

namespace AL4_project
{
    /// <summary>
    /// A table known to the compiler: its record structure, names and counter and not-null field
    /// lists, plus per-condition state (parser, joins, tables, {DB} type) that M_recognize_where
    /// fills just before the table's own condition recognizer runs.
    /// </summary>
    public class C_Table : AL4.AL4_object
    {
        /// <summary>
        /// One FROM or JOIN entry of a statement. f_Left and f_Outer record the LEFT and OUTER
        /// keywords, and f_Name_t holds a table name: the source name for joined tables, the actual
        /// name for the main table. f_Alias_t holds the alias that M_is_alias, M_joined_table and
        /// M_wait_alias search. Statements keep these records in a list that stays index-aligned
        /// with their list of C_Table objects.
        /// </summary>
        public class St_join : AL4.Structure_any
        {
            public bool f_Left;
            public bool f_Outer;
            public string f_Name_t;
            public string f_Alias_t;
            public string f_Field_t;
            public string f_Alias_link;
            public string f_Field_link;

            /// <summary>
            /// Plain construction leaves the links unset; New, Clone and New_nofields set
            /// hard_link, weak_link and Write right after calling it.
            /// </summary>
            public St_join()
            {
                f_Name_t = "";
                f_Alias_t = "";
                f_Field_t = "";
                f_Alias_link = "";
                f_Field_link = "";
            }

            /// <summary>
            /// Make a (deep) clone of the object
            /// </summary>
            public override AL4.Ref_obj Clone()
            {
                // Builds a separate record with its own hard and weak links and with Write
                // pointing at itself, then copies every field. Later changes to either record
                // therefore do not reach the other. The caller receives the new hard link.
                St_join Result = new St_join();
                Result.hard_link = new AL4.Ref_obj(Result, 0);
                Result.weak_link = new AL4.Ref_obj(Result, 1);
                Result.Write = Result;
                Result.f_Left = this.f_Left;
                Result.f_Outer = this.f_Outer;
                Result.f_Name_t = this.f_Name_t;
                Result.f_Alias_t = this.f_Alias_t;
                Result.f_Field_t = this.f_Field_t;
                Result.f_Alias_link = this.f_Alias_link;
                Result.f_Field_link = this.f_Field_link;
                return Result.hard_link;
            }
            public new St_join Write
            {
                get { return (St_join)write; }
                set { write = value; }
            }

            /// <summary>
            /// Constructor of a new allocated object, (object with one owner and counter for hard link = 1)
            /// </summary>
            public static AL4.Ref_obj New()
            {
                // Same link setup as Clone, but the field values come from Do_init_fields, so a
                // new record starts with both flags false and every string empty.
                St_join Result = new St_join();
                Result.hard_link = new AL4.Ref_obj(Result, 0);
                Result.weak_link = new AL4.Ref_obj(Result, 1);
                Result.Write = Result;
                Do_init_fields(Result);
                return Result.hard_link;
            }

            /// <summary>
            /// Starting values for a record. New calls this; New_nofields does not, so records made
            /// that way keep only what the constructor set.
            /// </summary>
            public static void Do_init_fields(St_join Result)
            {
                Result.f_Left = false;
                Result.f_Outer = false;
                Result.f_Name_t = "";
                Result.f_Alias_t = "";
                Result.f_Field_t = "";
                Result.f_Alias_link = "";
                Result.f_Field_link = "";
            }

            /// <summary>
            /// Constructor of a new allocated object, without setting any other field, (object with one owner and counter for hard link = 1)
            /// </summary>
            public static AL4.Ref_obj New_nofields()
            {
                St_join Result = new St_join();
                // Skips Do_init_fields and creates the hard link with 2 as its second argument
                // instead of 0; init_class_St_join builds the NONE and dummy records this way.
                Result.hard_link = new AL4.Ref_obj(Result, 2);
                Result.weak_link = new AL4.Ref_obj(Result, 1);
                Result.Write = Result;
                // Do not call any constructor for this object class
                return Result.hard_link;
            }

            /// <summary>
            /// Constructor of a new allocated object, with owner (object with an owner and the hard link counter = 0)
            /// </summary>
            public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
            {
                // Creates the record through New and then hands it to owner with Owned_by.
                AL4.Ref_obj Result = New();
                Result.Obj.Owned_by(owner);
                return Result;
            }

            /// <summary>
            /// Shared NONE record, passed to every DynAObjHard that holds join records;
            /// init_class_St_join must have run before C_Table.Do_init_fields, which reads its hard
            /// link.
            /// </summary>
            public static St_join NoneObj_St_join;
            public static St_join DummyObj_St_join;
            public static void init_class_St_join()
            {
                // The NONE record gets hard link count -1 and Is_NONE_object set. Its write slot
                // is redirected to a separate dummy record, so code that writes through .write of
                // the NONE record changes the dummy and leaves the NONE record as it was.
                NoneObj_St_join = (St_join)New_nofields().Obj;
                NoneObj_St_join.hard_link.Count = -1;
                NoneObj_St_join.Is_NONE_object = true;
                DummyObj_St_join = (St_join)New_nofields().Obj;
                NoneObj_St_join.write = DummyObj_St_join;
            }
            /// <summary>
            /// Method that returns a NONE object, that object is Is_NONE_object is true
            /// </summary>
            public override AL4.AL4_object NONE_base_obj()
            {
                return null;
            }
            /// <summary>
            /// Method that returns a NONE object, that object is Is_NONE_object is true
            /// </summary>
            public override AL4.Ref_obj NONE_obj_instance()
            {
                return NoneObj_St_join.hard_link;
            }
        }

        /// <summary>
        /// Base index into AL4_system.Localize_str for this class's messages. Each error adds its
        /// own fixed offset to it, from +0 in M_Check_table_base_structure_field_type up to +64 in
        /// M_arrays_are_not_allowed, so each offset names one entry of that table.
        /// </summary>
        public static int First_localize_item = 1082;

        /// <summary>
        /// NONE table used as the starting value of table links and as the element given to table
        /// lists; init_class_C_Table sets it.
        /// </summary>
        public static C_Table NoneObj_C_Table;
        public static C_Table DummyObj_C_Table;

        /// <summary>
        /// Structure type describing the table's record. INSERT and UPDATE BY compare the given
        /// expression's type with it by object identity, and field lookups go through its F_Field
        /// list and M_Find_field.
        /// </summary>
        public AL4.Ref_obj F_Base_;
        /// <summary>
        /// Names of the table; item 0 is used in error messages, while generated SQL uses
        /// F_Name_actual.
        /// </summary>
        public AL4.DynAStr F_Names;
        /// <summary>
        /// Fields treated as counters. INSERT and UPDATE leave them out of BY lists and reject
        /// explicit assignment to them, and INSERT exempts them from the not-null check.
        /// </summary>
        public AL4.DynAObjHard F_Counter;
        /// <summary>
        /// Fields an INSERT must list unless they are also counters; checked after the value list
        /// has been parsed.
        /// </summary>
        public AL4.DynAObjHard F_Not_null;
        public AL4.DynAObjHard F_Renamed;

        public AL4.DynAStr F_Actual;
        public int F_Line;
        public int F_Pos;
        public bool F_Compiled;
        /// <summary>
        /// Set by M_recognize_where, together with F_joins, F_tables_ and F_idb_, just before
        /// M_recognize_sql_condition runs on this table.
        /// </summary>
        public AL4.Ref_obj F_parser;
        /// <summary>
        /// Clones of the statement's St_join records, in the same order as F_tables_; cleared and
        /// rebuilt on every M_recognize_where call.
        /// </summary>
        public AL4.DynAObjHard F_joins;
        /// <summary>
        /// The statement's tables, index-aligned with F_joins and held through weak links.
        /// </summary>
        public AL4.DynAObjWeak F_tables_;
        public AL4.Ref_obj F_idb_;
        public byte F_last_operand_type;
        /// <summary>
        /// M_recognize_joins clears this on a newly joined table before its ON condition is parsed
        /// and reads it right after. A value still false at that point produces an error.
        /// </summary>
        public bool F_joined_table_used;

        new public C_Table Write
        {
            get { return (C_Table)write; }
            set { write = value; }
        }

        /// <summary>
        /// Constructor of a new allocated object, (object with one owner and counter for hard link = 1)
        /// </summary>
        public static AL4.Ref_obj New()
        {
            C_Table Result = new C_Table();
            Result.hard_link = new AL4.Ref_obj(Result, 0);
            Result.weak_link = new AL4.Ref_obj(Result, 1);
            Result.Write = Result;
            Do_init_fields(Result);
            return Result.hard_link;
        }

        /// <summary>
        /// Resets every field. Object references point at NONE instances of C_Type and C_Parser,
        /// each list is created with the NONE link of its element type, and numbers and flags
        /// become zero and false. It reads the NONE links of C_Type, C_Var, C_Parser, St_join and
        /// C_Table, so their init_class methods must have run before any table is built through
        /// New.
        /// </summary>
        public static void Do_init_fields(C_Table Result)
        {
            Result.F_Base_ = C_Type.NoneObj_C_Type.hard_link;
            Result.F_Names = new AL4.DynAStr();
            Result.F_whole_name = "";
            Result.F_Name_actual = "";
            Result.F_Counter = new AL4.DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
            Result.F_Not_null = new AL4.DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
            Result.F_Renamed = new AL4.DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
            Result.F_Actual = new AL4.DynAStr();
            Result.F_Line = 0;
            Result.F_Pos = 0;
            Result.F_Compiled = false;
            Result.F_parser = C_Parser.NoneObj_C_Parser.hard_link;
            Result.F_joins = new AL4.DynAObjHard(St_join.NoneObj_St_join.hard_link);
            Result.F_tables_ = new AL4.DynAObjWeak(C_Table.NoneObj_C_Table.hard_link);
            Result.F_idb_ = C_Type.NoneObj_C_Type.hard_link;
            Result.F_last_operand_type = 0;
            Result.F_joined_table_used = false;
        }

        /// <summary>
        /// Constructor of a new allocated object, without setting any other field, (object with one owner and counter for hard link = 1)
        /// </summary>
        public static AL4.Ref_obj New_nofields()
        {
            C_Table Result = new C_Table();
            Result.hard_link = new AL4.Ref_obj(Result, 2);
            Result.weak_link = new AL4.Ref_obj(Result, 1);
            Result.Write = Result;
            // Do not call any constructor for this object class
            return Result.hard_link;
        }

        /// <summary>
        /// Constructor of a new allocated object, with owner (object with an owner and the hard link counter = 0)
        /// </summary>
        public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
        {
            AL4.Ref_obj Result = C_Table.New();
            Result.Obj.Owned_by(owner);
            return Result;
        }

        public static void init_class_C_Table()
        {
            // Same NONE and dummy setup as St_join. In addition, both instances get a
            // Noneclass_C_Table as DO in place of the Methods_C_Table the constructor installed,
            // so Do calls on them go to that class.
            NoneObj_C_Table = (C_Table)New_nofields().Obj;
            NoneObj_C_Table.hard_link.Count = -1;
            NoneObj_C_Table.Is_NONE_object = true;
            DummyObj_C_Table = (C_Table)New_nofields().Obj;
            NoneObj_C_Table.write = DummyObj_C_Table;
            NoneObj_C_Table.DO = new Noneclass_C_Table(NoneObj_C_Table);
            DummyObj_C_Table.DO = new Noneclass_C_Table(DummyObj_C_Table);
        }

        /// <summary>
        /// Method that returns a NONE object, that object is Is_NONE_object is true
        /// </summary>
        public override AL4.AL4_object NONE_base_obj()
        {
            return null;
        }

        /// <summary>
        /// Method that returns a NONE object, that object is Is_NONE_object is true
        /// </summary>
        public override AL4.Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_Table.hard_link;
        }

        /// <summary>
        /// Casts DO to Methods_C_Table; the constructor installs one for each table it builds.
        /// </summary>
        new public Methods_C_Table Do
        {
            get { return (Methods_C_Table)DO; }
        }

        public string F_whole_name = "";
        /// <summary>
        /// F_Name_actual is the table name written into generated SQL (FROM, JOIN, INSERT INTO,
        /// UPDATE); F_whole_name is only initialized here.
        /// </summary>
        public string F_Name_actual = "";

        public static AL4.FixAStr DATA = new AL4.FixAStr(new string[] { "" });

        public C_Table()
        {
            DO = new Methods_C_Table(this);
        }

        /// <summary>
        /// Accepts a table field only in three cases: its type kind is 0 to 4 and it is not an
        /// array; its kind is 6 and it is an array; or its kind is 7 and the type's first name is
        /// {date_time}. Every other combination falls out of the switch to the error line,
        /// including arrays of kinds 0 to 4 and any kind not listed. The error text is offset +0
        /// followed by the kind's name from Names_E_kind_type.
        /// </summary>
        public static void M_Check_table_base_structure_field_type(AL4.Ref_obj X_Field, AL4.Ref_obj X_Parse)
        {
            // Structures 'Bool', 'Int', 'Real', 'String' or 'Array of
            // 'Bool', 'Int', 'Real', or 'String', or 'date_time'.
            switch (((C_Type)((C_Var)X_Field.Obj).F_Type_.Obj).F_Kind)
            {
                case 0 /* Bool */:
                case 1 /* Int */:
                case 2 /* Real */:
                case 3 /* String */:
                case 4:
                    if (((C_Var)X_Field.Obj).F_Is_array == false)
                    {
                        return;
                    }
                    break;
                case 6:
                    if (((C_Var)X_Field.Obj).F_Is_array == true)
                    {
                        return;
                    }
                    break;
                case 7 /* Obj */:
                    if ("{date_time}".Equals(((C_Type)((C_Var)X_Field.Obj).F_Type_.Obj).F_Names.get_str(0)))
                    {
                        return;
                    }
                    break;
            }
            ((C_Parser)X_Parse.Obj).Do.M_Err(
                AL4.AL4_system.Localize_str[First_localize_item + 0] + ", but found: " +
                C_Type.Names_E_kind_type[(int)((C_Type)((C_Var)X_Field.Obj).F_Type_.Obj).F_Kind]);
        }

        /// <summary>
        /// Method that gets actual compiler instance from the (parse) object.
        /// </summary>
        public static AL4.Ref_obj M_comp_of(AL4.Ref_obj X_P)
        {
            // Starts from the NONE compiler and takes a hard reference to the parser's F_Compiler_
            // as returned by As_obj, with the NONE compiler as its fallback argument; the returned
            // link carries that reference.
            AL4.Ref_obj Result = C_Compiler.NoneObj_C_Compiler.hard_link;
            AL4.AL4_object.Object_assign_hard(ref Result, AL4.AL4_system.As_obj(((C_Parser)X_P.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj);
            return Result;
        }

        /// <summary>
        /// Method checks if name of table holds alias that belongs to the objects of X_Join array.
        /// </summary>
        public static bool M_is_alias(string X_A, AL4.ArrayObjHard X_Join)
        {
            // Linear search over the join records. The comparison uses string.Equals, which is
            // ordinal and case-sensitive, so aliases A and a differ. Records made without an alias
            // have f_Alias_t "", so the empty string matches them. An empty list returns false.
            bool Result = false;
            int I = 0;
            AL4.Ref_obj R_alias = St_join.New();
            try
            {
                int Up_limit = X_Join.Count - 1;
                for (I = 0; I <= Up_limit; I++)
                {
                    // Each loop iteration decrements the shared global_activity_counter and calls
                    // check_long_operation once it drops below zero; every loop in this class
                    // follows the same pattern.
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }

                    AL4.AL4_object.Object_assign_hard(ref R_alias, ((AL4.Structure_any)X_Join.get_obj(I).Obj).Clone().Obj);
                    if (((St_join)R_alias.Obj).f_Alias_t.Equals(X_A))
                    {
                        Result = true;
                        return Result;
                    }
                }
                return Result;
            }
            finally
            {
                R_alias.Ref_dec_hard();
            }
        }

        public static AL4.Ref_obj M_joined_table(string X_A, AL4.ArrayObjHard X_Join, AL4.ArrayObjHard X_Table)
        {
            // Returns the table at the same index as the first St_join whose alias equals X_A, so
            // X_Join and X_Table must be index-aligned, as the DELETE, UPDATE and SELECT
            // recognizers build them. With no match the NONE table link is returned. Example:
            // joins with aliases t and b over tables T1 and T2, with X_A b, give T2.
            AL4.Ref_obj Result = NoneObj_C_Table.hard_link;
            int I = 0;
            AL4.Ref_obj R_alias = St_join.New();
            try
            {
                int Up_limit = X_Join.Count - 1;
                for (I = 0; I <= Up_limit; I++)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }

                    AL4.AL4_object.Object_assign_hard(ref R_alias, ((AL4.Structure_any)X_Join.get_obj(I).Obj).Clone().Obj);
                    if (((St_join)R_alias.Obj).f_Alias_t.Equals(X_A))
                    {
                        AL4.AL4_object.Object_assign_hard(ref Result, X_Table.get_obj(I).Obj);
                        return Result;
                    }
                }
                return Result;
            }
            finally
            {
                R_alias.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Method checks if the dashes of the comment are followed by apostroph '
        /// </summary>
        public static bool M_ending_with_apostroph(AL4.Ref_obj X_Parse)
        {
            // Lookahead only: the parser position is saved in Pos and restored in finally,
            // whatever the result. Up to 80 further dash symbols are consumed, and at the first
            // symbol that is not a dash the result is whether that symbol is an apostrophe. If all
            // 80 are dashes the loop ends and false is returned. Example: after the opening
            // dashes, the text -'note' loses one dash and then finds the apostrophe, giving true;
            // the text plain fails both checks, giving false.
            bool Result = false;
            int Cx = 0;
            int Pos = ((C_Parser)X_Parse.Obj).F_Pos;
            try
            {
                for (Cx = 1; Cx <= 80; Cx++)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }

                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol("-") == false)
                    {
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol("'") == true)
                        {
                            Result = true;
                            return Result;
                        }
                        Result = false;
                        return Result;
                    }
                }
            }
            finally
            {
                ((C_Parser)X_Parse.Obj.write).F_Pos = Pos;
            }
            return Result;
        }

        /// <summary>
        /// Method recognizes join expressions. The sequence is checked. If name (alias) of joined table is not used that function
        /// throws exception. Output containes error if name of joined table was duplicated.
        /// </summary>
        public static AL4.Ref_obj M_recognize_joins(AL4.Ref_obj X_Parse, AL4.ArrayObjHard X_Join, AL4.ArrayObjHard X_Info)
        {

            // Result is a Concat with sign FF that collects, for each join, the JOIN ... ON (
            // text, the condition and a closing parenthesis, plus any quoted comments met between
            // joins. Callers pass their table list as X_Join and their St_join list as X_Info.
            // Each join appends one entry to both lists, keeping them index-aligned. Callers drop
            // Result when it has no items.
            AL4.Ref_obj Result = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_class = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj R_fun = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.DynAStr G_aliases = new AL4.DynAStr();
            int I = 0;
            string comment_txt = "";
            AL4.Ref_obj R_comm = C_Expr.NoneObj_C_Expr.hard_link;
            bool Left_or_outer = false;
            string lft_txt = "";
            string out_txt = "";
            string tab_name = "";
            AL4.Ref_obj R_table = NoneObj_C_Table.hard_link;
            AL4.Ref_obj R_info = St_join.New();
            int Following_pos = 0;
            AL4.Ref_obj R_sql_txt = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_on_cond = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_on_close = C_Expr.NoneObj_C_Expr.hard_link;
            int From_pos = 0;
            int Up_limit = 0;
            int Go_backward_pos = 0;

            try
            {
                AL4.AL4_object.Object_assign_hard(ref Result, C_Expr.New().Obj);
                ((C_Expr)Result.Obj.write).F_Operation = 1 /* Concat */;
                ((C_Expr)Result.Obj.write).F_Sign = 20 /* FF */;
                AL4.AL4_object.Object_assign_hard(ref R_class, ((C_Compiler)M_comp_of(X_Parse).Obj).F_Current_class.Obj);
                AL4.AL4_object.Object_assign_hard(ref R_fun, ((C_Compiler)M_comp_of(X_Parse).Obj).F_Current_fun.Obj);

                G_aliases.Delete_range(0, int.MaxValue);
                From_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                Up_limit = ((C_Parser)X_Parse.Obj).Do.M_Last();
                // The loop variable only caps how many joins and comments are read; the real exits
                // are the breaks taken when no JOIN follows or when no comma follows a join.
                for (I = From_pos; I <= Up_limit; I++)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }

                    // A -- comment without an apostrophe after its dashes is dropped by skipping
                    // to the end of the line. A comment of the form --'text' is kept and passed
                    // into the SQL as a string constant.
                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol("--") == true)
                    {
                        if (M_ending_with_apostroph(X_Parse) == false)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Skip_to("\r\n");
                            if (((C_Parser)X_Parse.Obj).Do.M_End_of_line() == true)
                            {
                                ((C_Parser)X_Parse.Obj).Do.M_Fin();
                            }
                            continue;
                        }
                        // Example: the source --'see x' yields the text CR LF, --'see x', CR LF,
                        // so the comment stands on its own line of the generated SQL. The text
                        // before the first apostrophe comes from M_Skip_to, and M_Wait then
                        // consumes each apostrophe.
                        comment_txt = "\r\n" + "--" + ((C_Parser)X_Parse.Obj).Do.M_Skip_to("'");
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                        comment_txt = comment_txt + "'" + ((C_Parser)X_Parse.Obj).Do.M_Skip_to("'") + "'" + "\r\n";
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                        if (((C_Parser)X_Parse.Obj).Do.M_End_of_line() == true)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Fin();
                        }
                        AL4.AL4_object.Object_assign_hard(ref R_comm, C_Expr.New().Obj);
                        ((C_Expr)R_comm.Obj.write).F_Operation = 11 /* Constant_expression */;
                        ((C_Expr)R_comm.Obj.write).F_Is_const = true;
                        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)R_comm.Obj.write).F_Var_arg, C_Var.New().Obj);
                        ((C_Var)((C_Expr)R_comm.Obj).F_Var_arg.Obj.write).F_Line = 0;
                        ((C_Var)((C_Expr)R_comm.Obj).F_Var_arg.Obj.write).F_Is_const = true;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)R_comm.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
                        ((C_Var)((C_Expr)R_comm.Obj).F_Var_arg.Obj.write).F_Str_c = comment_txt;
                        ((C_Var)((C_Expr)R_comm.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_comm);
                        ((C_Expr)Result.Obj.write).F_Items_.Add(R_comm);
                        continue;
                    }

                    // OUTER is tested before LEFT, so the accepted source order is OUTER LEFT
                    // JOIN, while the text generated below puts lft_txt before out_txt: OUTER LEFT
                    // JOIN in the source becomes LEFT OUTER JOIN in the SQL. After either keyword
                    // JOIN is required; without them, a missing JOIN ends the join list.
                    Left_or_outer = false;
                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol("OUTER") == true)
                    {
                        out_txt = " OUTER ";
                        Left_or_outer = true;
                    }
                    else
                    {
                        out_txt = "";
                    }
                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol("LEFT") == true)
                    {
                        lft_txt = " LEFT ";
                        Left_or_outer = true;
                    }
                    else
                    {
                        lft_txt = "";
                    }
                    if (Left_or_outer == true)
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("JOIN");
                    }
                    else
                    {
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol("JOIN") == false)
                        {
                            break; // Exit.
                        }
                    }

                    // The table is looked up by its source name among the current class's tables
                    // with M_Find_table; the identifier after it is read as the join's alias.
                    tab_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                    AL4.AL4_object.Object_assign_hard(ref R_table, ((C_Type)R_class.Obj).Do.M_Find_table(tab_name).Obj);

                    // A fresh record for this join; its LEFT and OUTER flags are derived from
                    // whether the matching text variable is non-empty, and f_Name_t keeps the
                    // source name.
                    AL4.AL4_object.Object_assign_hard(ref R_info, St_join.New().Obj);
                    ((St_join)R_info.Obj.write).f_Left = !"".Equals(lft_txt); // Set if was
                    ((St_join)R_info.Obj.write).f_Outer = !"".Equals(out_txt); // Set if was
                    ((St_join)R_info.Obj.write).f_Name_t = tab_name;
                    ((St_join)R_info.Obj.write).f_Alias_t = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                    // Duplicate aliases are detected against G_aliases, which holds the aliases
                    // read by earlier iterations of this call; the message uses offset +16.
                    if (G_aliases.Contains(((St_join)R_info.Obj).f_Alias_t) == true)
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Err(
                            AL4.AL4_system.Localize_str[First_localize_item + 16] + ": " + ((St_join)R_info.Obj).f_Alias_t);
                    }
                    G_aliases.Add(((St_join)R_info.Obj).f_Alias_t);
                    // X_Info receives a clone of R_info, so the stored record stays independent of
                    // R_info, which is replaced on the next join. The table goes into X_Join at
                    // the same index.
                    X_Info.Add(((AL4.Structure_any)R_info.Obj).Clone());
                    X_Join.Add(R_table);

                    ((C_Parser)X_Parse.Obj).Do.M_Symbol(",");
                    ((C_Parser)X_Parse.Obj).Do.M_Wait("ON");
                    ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                    ((C_Table)X_Join.get_obj(X_Join.Count - 1).Obj.write).F_joined_table_used = false;
                    // Following_pos marks the start of the ON condition, so a later unused-table
                    // error can point there.
                    Following_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                    // Builds the opening text. Example: LEFT JOIN of a table whose F_Name_actual
                    // is T2, with alias b, gives CR LF followed by " LEFT JOIN T2 b ON (". The
                    // three pieces (opening, condition and closing parenthesis) are each
                    // registered in F_All_expr and then appended to Result in that order.
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_sql_txt, C_Expr.M_New_str(X_Parse, "\r\n" + lft_txt + out_txt + "JOIN " + ((C_Table)R_table.Obj).F_Name_actual + " " + ((St_join)R_info.Obj).f_Alias_t + " ON (").Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_sql_txt);
                    // The condition is parsed with the join records and tables known so far,
                    // including this join, so it may refer to this alias and earlier ones.
                    // M_recognize_where makes the first table the host of that context.
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_on_cond, M_recognize_where(X_Parse, X_Info, X_Join).Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_on_cond);
                    ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_on_close, C_Expr.M_New_str(X_Parse, ")").Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_on_close);
                    ((C_Expr)Result.Obj.write).F_Items_.Add(R_sql_txt);
                    ((C_Expr)Result.Obj.write).F_Items_.Add(R_on_cond);
                    ((C_Expr)Result.Obj.write).F_Items_.Add(R_on_close);
                    // The newly joined table must have been marked used by its ON condition. If
                    // not, the error is reported with the parser moved back to Following_pos so
                    // the message points at the condition's start. The finally block then restores
                    // the position so parsing continues after the closing parenthesis.
                    if (((C_Table)X_Join.get_obj(X_Join.Count - 1).Obj).F_joined_table_used == false)
                    {
                        Go_backward_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                        try
                        {
                            ((C_Parser)X_Parse.Obj.write).F_Pos = Following_pos;
                            ((C_Parser)X_Parse.Obj).Do.M_Err(
                                AL4.AL4_system.Localize_str[First_localize_item + 17] + " (" + ((C_Table)R_table.Obj).F_Names.get_str(0)
                                 + ") " + AL4.AL4_system.Localize_str[First_localize_item + 18]);
                        }
                        finally
                        {
                            ((C_Parser)X_Parse.Obj.write).F_Pos = Go_backward_pos;
                        }
                    }
                    // A following -- keeps the loop going without a comma, so the comment is read
                    // on the next pass. Otherwise a comma is required to continue, and its absence
                    // ends the join list.
                    if (((C_Parser)X_Parse.Obj).Do.M_Next_symbol("--") == false)
                    {
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",") == false)
                        {
                            break; // Exit.
                        }
                        if (((C_Parser)X_Parse.Obj).Do.M_End_of_line() == true)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Fin();
                        }
                    }
                }
                // Result is not released in finally: its hard reference goes to the caller, which
                // stores it with Object_assign_hard_noincref.
                return Result;
            }
            catch (System.OutOfMemoryException e)
            {
                // Out-of-memory is reported through Any_exception. When Recursion_counter is above
                // 1 it is rethrown to the outer level; otherwise the NONE expression is returned.
                // The other recognizers end with the same handling.
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return C_Expr.NoneObj_C_Expr.hard_link;
            }
            finally
            {
                // Every local link is released whether the method returns normally or through an
                // exception; the alias list is cleared.
                R_class.Ref_dec_hard();
                R_fun.Ref_dec_hard();
                G_aliases.Clear();
                R_comm.Ref_dec_hard();
                R_table.Ref_dec_hard();
                R_info.Ref_dec_hard();
                R_sql_txt.Ref_dec_hard();
                R_on_cond.Ref_dec_hard();
                R_on_close.Ref_dec_hard();
            }
        }

        public static AL4.Ref_obj M_Recognize_SQL(string X_Key, AL4.Ref_obj X_Parse)
        {

            // Entry point for one statement, where X_Key selects the recognizer. The head item
            // X_Key + " " is created first and stays item 0 of Result, because each recognizer
            // edits item 0's string: DELETE overwrites it, and INSERT, UPDATE and SELECT append to
            // it.
            AL4.Ref_obj Result = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_fun = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj R_head = C_Expr.NoneObj_C_Expr.hard_link;

            try
            {
                AL4.AL4_object.Object_assign_hard(ref R_fun, ((C_Compiler)M_comp_of(X_Parse).Obj).F_Current_fun.Obj);
                AL4.AL4_object.Object_assign_hard_noincref(ref R_head, C_Expr.M_New_str(X_Parse, X_Key + " ").Obj);
                ((C_Fun)R_fun.Obj).F_All_expr.Add(R_head);

                // Result is owned by the current function through Owned_by; the hard reference
                // taken here passes to the caller.
                AL4.AL4_object.Object_assign_hard(ref Result, C_Expr.New().Owned_by(R_fun).Obj);
                ((C_Expr)Result.Obj.write).F_Operation = 1 /* Concat */;
                ((C_Expr)Result.Obj.write).F_Sign = 20 /* FF */;
                ((C_Expr)Result.Obj.write).F_Items_.Add(R_head);
                // Example: for UPDATE the head "UPDATE " becomes "UPDATE  T1 SET " for a table
                // whose actual name is T1; M_SQL_concat later collapses the double space.
                switch (X_Key)
                {
                    case "DELETE":
                        M_recognize_DELETE(X_Parse, Result);
                        break;
                    case "INSERT":
                        M_recognize_INSERT(X_Parse, Result);
                        break;
                    case "UPDATE":
                        M_recognize_UPDATE(X_Parse, Result);
                        break;
                    case "SELECT":
                        M_recognize_SELECT(X_Parse, Result);
                        break;
                    // Any other key is reported with offset +19, and Result then holds only the
                    // head item.
                    default:
                        ((C_Parser)X_Parse.Obj).Do.M_Err(
                            AL4.AL4_system.Localize_str[First_localize_item + 19] + ": " + X_Key);
                        break;
                }
                return Result;
            }
            catch (System.OutOfMemoryException Em)
            {
                AL4.AL4_system.Any_exception(Em);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return C_Expr.NoneObj_C_Expr.hard_link;
            }
            finally
            {
                R_fun.Ref_dec_hard();
                R_head.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Informative expression, for debug.
        /// </summary>
        public static string M_expr_info(AL4.Ref_obj X_X)
        {
            // Debug text. It starts with the operation name from Names_E_operation. A constant
            // then adds its value chosen by type kind: kinds 1, 4 and 6 print the integer value,
            // and kind 7 prints nothing after the comma. A Concat with sign FF instead adds one
            // {operation, string} pair per direct item. Nested concats are not expanded, and other
            // operations give only the name.
            string Result = "";
            AL4.Ref_obj R_item = C_Expr.NoneObj_C_Expr.hard_link;

            try
            {
                Result = C_Expr.Names_E_operation[(int)((C_Expr)X_X.Obj).F_Operation];
                if (((C_Expr)X_X.Obj).F_Operation == 11 /* Constant_expression */)
                {
                    Result = Result + ", ";
                    switch (((C_Type)((C_Var)((C_Expr)X_X.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind)
                    {
                        case 0 /* Bool */:
                            Result = Result + AL4.AL4_system.Str(((C_Var)((C_Expr)X_X.Obj).F_Var_arg.Obj).F_Bool_c);
                            break;
                        case 1 /* Int */:
                        case 4:
                        case 6:
                            Result = Result + AL4.AL4_system.Str(((C_Var)((C_Expr)X_X.Obj).F_Var_arg.Obj).F_Int_c);
                            break;
                        case 2 /* Real */:
                            Result = Result + AL4.AL4_system.Str(((C_Var)((C_Expr)X_X.Obj).F_Var_arg.Obj).F_Real_c);
                            break;
                        case 3 /* String */:
                            Result = Result + ((C_Var)((C_Expr)X_X.Obj).F_Var_arg.Obj).F_Str_c;
                            break;
                        case 7 /* Obj */:
                            break;
                    }
                    return Result;
                }
                if (((C_Expr)X_X.Obj).F_Operation == 1 /* Concat */ && ((C_Expr)X_X.Obj).F_Sign == 20 /* FF */)
                {
                    Result = Result + ", 'CONCAT', ";
                    int Item_count = ((C_Expr)X_X.Obj).F_Items_.Count;
                    int I = 0;
                    for (I = 0; I < Item_count; I += 1)
                    {
                        AL4.AL4_object.Object_assign_hard(ref R_item, ((C_Expr)X_X.Obj).F_Items_.get_obj(I).Obj);
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }

                        // Each item's F_Var_arg.F_Str_c is printed, which holds the text for
                        // string constants.
                        Result = Result + "{" + C_Expr.Names_E_operation[(int)((C_Expr)R_item.Obj).F_Operation] + ", " + ((C_Var)((C_Expr)R_item.Obj).F_Var_arg.Obj).F_Str_c + "} ";
                    }
                }
                return Result;
            }
            catch (System.OutOfMemoryException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return "";
            }
            finally
            {
                R_item.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Parses DELETE [FROM] table, then either an alias followed by a comma and joins, or a
        /// lone comma, then an optional WHERE. It rewrites head item 0 with the DELETE ... FROM
        /// text and appends the join block and the WHERE condition to X_St. Without joined tables a
        /// WHERE is required.
        /// </summary>
        public static void M_recognize_DELETE(AL4.Ref_obj X_Parse, AL4.Ref_obj X_St)
        {
            AL4.Ref_obj R_class = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj R_fun = C_Fun.NoneObj_C_Fun.hard_link;
            string SQL = "";
            string S_table_name = "";
            AL4.Ref_obj R_table = NoneObj_C_Table.hard_link;
            string alias = "";
            AL4.DynAObjHard G_table = new AL4.DynAObjHard(NoneObj_C_Table.hard_link);
            AL4.DynAObjHard G_join = new AL4.DynAObjHard(St_join.NoneObj_St_join.hard_link);
            AL4.Ref_obj R_info = St_join.New();
            AL4.Ref_obj R_join = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_info_b = St_join.New();
            AL4.Ref_obj R_where = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_cond = C_Expr.NoneObj_C_Expr.hard_link;

            try
            {
                AL4.AL4_object.Object_assign_hard(ref R_class, ((C_Compiler)M_comp_of(X_Parse).Obj).F_Current_class.Obj);
                AL4.AL4_object.Object_assign_hard(ref R_fun, ((C_Compiler)M_comp_of(X_Parse).Obj).F_Current_fun.Obj);
                // SQL starts as DELETE and later replaces the head text, so the head's "DELETE "
                // from M_Recognize_SQL is overwritten rather than extended. The FROM keyword that
                // follows is optional, since M_Symbol reads it only when present.
                SQL = "DELETE";
                ((C_Parser)X_Parse.Obj).Do.M_Symbol("FROM");
                S_table_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                AL4.AL4_object.Object_assign_hard(ref R_table, ((C_Type)R_class.Obj).Do.M_Find_table(S_table_name).Obj);
                ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
                // After spaces are skipped, a letter means an alias follows the table name;
                // anything else is taken as the single-table form, which then requires a comma.
                if (((C_Parser)X_Parse.Obj).Do.M_Next_is_letter() == true)
                {
                    alias = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                    // An alias followed by a comma registers the table and its alias record as the
                    // first entries of G_table and G_join, then reads joins, which append further
                    // entries to both lists.
                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",") == true)
                    {
                        G_table.Add(R_table);
                        AL4.AL4_object.Object_assign_hard(ref R_info, St_join.New().Obj);
                        ((St_join)R_info.Obj.write).f_Name_t = ((C_Table)R_table.Obj).F_Name_actual;
                        ((St_join)R_info.Obj.write).f_Alias_t = alias;
                        G_join.Add(R_info);
                        AL4.AL4_object.Object_assign_hard_noincref(ref R_join, M_recognize_joins(X_Parse, G_table, G_join).Obj);
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_join);
                        // A join block with no items is replaced by NONE, so later code can skip
                        // it with Is_none.
                        if (((C_Expr)R_join.Obj).F_Items_.Count == 0)
                        {
                            AL4.AL4_object.Object_assign_hard(ref R_join, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                        }
                    }
                }
                else
                {
                    G_table.Add(R_table);
                    // Without an alias the record's alias is the empty string, which M_is_alias
                    // still matches when given an empty string.
                    AL4.AL4_object.Object_assign_hard(ref R_info_b, St_join.New().Obj);
                    ((St_join)R_info_b.Obj.write).f_Name_t = ((C_Table)R_table.Obj).F_Name_actual;
                    ((St_join)R_info_b.Obj.write).f_Alias_t = "";
                    G_join.Add(R_info_b);
                    ((C_Parser)X_Parse.Obj).Do.M_Wait(",");
                }
                // More than one record means joins were read: the FROM text then carries the
                // alias, and the join block follows the head. Example: table T1 with alias a and
                // one join gives "DELETE FROM T1 a "; without joins the head is "DELETE FROM T1 ".
                if (G_join.Count > 1)
                {
                    SQL = SQL + " FROM " + ((C_Table)R_table.Obj).F_Name_actual + " " + alias + " ";
                    if (AL4.AL4_system.Is_none(R_join) == false)
                    {
                        ((C_Expr)X_St.Obj.write).F_Items_.Add(R_join);
                    }
                }
                else
                {
                    SQL = SQL + " FROM " + ((C_Table)R_table.Obj).F_Name_actual + " ";
                }
                ((C_Var)((C_Expr)((C_Expr)X_St.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj.write).F_Str_c = SQL;
                // WHERE adds the text CR LF WHERE and then the condition, parsed against the
                // statement's join records and tables.
                if (((C_Parser)X_Parse.Obj).Do.M_Symbol("WHERE") == true)
                {
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_where, C_Expr.M_New_str(X_Parse, "\r\n" + "WHERE ").Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_where);
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_where);
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_cond, M_recognize_where(X_Parse, G_join, G_table).Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_cond);
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_cond);
                }
                // A DELETE on a single table without WHERE is rejected (+20); with joined tables
                // the WHERE is optional. R_cond stays NONE when no WHERE was read.
                if (G_table.Count <= 1 && AL4.AL4_system.Is_none(R_cond) == true)
                {
                    ((C_Parser)X_Parse.Obj).Do.M_Err(
                        AL4.AL4_system.Localize_str[First_localize_item + 20]);
                }

            }
            catch (System.OutOfMemoryException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return;
            }
            finally
            {
                R_class.Ref_dec_hard();
                R_fun.Ref_dec_hard();
                R_table.Ref_dec_hard();
                G_table.Clear();
                G_join.Clear();
                R_info.Ref_dec_hard();
                R_join.Ref_dec_hard();
                R_info_b.Ref_dec_hard();
                R_where.Ref_dec_hard();
                R_cond.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Parses INSERT [INTO] table, a comma, then either BY and an object expression, or a list
        /// of field = value pairs with optional --'comments'. It appends to X_St the column list, "
        /// ) values(", the matching values and ")". Values go through M_direct_right_value or are
        /// raw SQL( ) strings. At most one array field is allowed; it is passed as :blob by an
        /// assignment placed in X_St.F_Before_assign_.
        /// </summary>
        public static void M_recognize_INSERT(AL4.Ref_obj X_Parse, AL4.Ref_obj X_St)
        {

            AL4.Ref_obj R_class = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj R_fun = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj R_idb_ = C_Type.NoneObj_C_Type.hard_link;
            string tab_name = "";
            AL4.Ref_obj R_table = NoneObj_C_Table.hard_link;
            AL4.DynAObjHard G_field = new AL4.DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
            AL4.DynAObjHard G_content = new AL4.DynAObjHard(C_Expr.NoneObj_C_Expr.hard_link);
            AL4.Ref_obj R_obj = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_var = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj R_member = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_sql = C_Expr.NoneObj_C_Expr.hard_link;
            bool By_object = false;
            AL4.DynAObjHard G_join = new AL4.DynAObjHard(St_join.NoneObj_St_join.hard_link);
            AL4.Ref_obj R_info = St_join.New();
            AL4.DynAObjHard G_table = new AL4.DynAObjHard(NoneObj_C_Table.hard_link);
            bool Need_comma = false;
            int Cx = 0;
            string comment_txt = "";
            AL4.Ref_obj R_comment = C_Var.NoneObj_C_Var.hard_link;
            string exist_field = "";
            AL4.Ref_obj R_thatfield = C_Var.NoneObj_C_Var.hard_link;
            int Value_pos = 0;
            bool Variant_was = false;
            AL4.Ref_obj R_sql_value = C_Expr.NoneObj_C_Expr.hard_link;
            string qualifier = "";
            string field_name = "";
            string actual_name = "";
            AL4.Ref_obj R_qualified = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_val = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_assign_fun = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj R_blob_assign = C_Assign.NoneObj_C_Assign.hard_link;
            int Blob_counter = 0;
            AL4.Ref_obj R_not_null = C_Var.NoneObj_C_Var.hard_link;
            string sep = "";
            AL4.Ref_obj R_name = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_fin = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_item = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_sep = C_Expr.NoneObj_C_Expr.hard_link;
            int From_pos = 0;
            int Up_limit = 0;

            try
            {
                AL4.AL4_object.Object_assign_hard(ref R_class, ((C_Compiler)M_comp_of(X_Parse).Obj).F_Current_class.Obj);
                AL4.AL4_object.Object_assign_hard(ref R_fun, ((C_Compiler)M_comp_of(X_Parse).Obj).F_Current_fun.Obj);
                // R_idb_ is the {DB} type of the current class; the conversion functions such as
                // Bool_sql and Int_sql are looked up on it.
                AL4.AL4_object.Object_assign_hard(ref R_idb_, ((C_Type)((C_Compiler)M_comp_of(X_Parse).Obj).F_Current_class.Obj).Do.M_Find_type("{DB}").Obj);
                ((C_Parser)X_Parse.Obj).Do.M_Symbol("INTO");
                tab_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                AL4.AL4_object.Object_assign_hard(ref R_table, ((C_Type)R_class.Obj).Do.M_Find_table(tab_name).Obj);

                C_Var Head_var = (C_Var)((C_Expr)((C_Expr)X_St.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj.write;
                // Example: for table T1 the head becomes "INSERT  INTO T1 (" followed by CR LF;
                // the column names follow as separate items.
                Head_var.F_Str_c = Head_var.F_Str_c + " INTO " + ((C_Table)R_table.Obj).F_Name_actual + " (" + "\r\n";
                ((C_Parser)X_Parse.Obj).Do.M_Wait(",");
                // BY: the values come from one structure expression whose type must be the very
                // same object as the table's F_Base_. Every field that is neither a counter nor an
                // array is inserted, in F_Field order, each read as a member of that expression
                // and converted with M_value_to_sql_string.
                if (((C_Parser)X_Parse.Obj).Do.M_Symbol("BY") == true)
                {
                    G_field.Delete_range(0, int.MaxValue);
                    G_content.Delete_range(0, int.MaxValue);
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_obj, C_Expr.M_Recognize(X_Parse).Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_obj);
                    // Array-valued expressions are rejected before the type comparison; a mismatch
                    // reports the expected and the found whole type names (+21, +22).
                    M_arrays_are_not_allowed(R_obj, X_Parse);
                    if (((C_Expr)R_obj.Obj).Do.M_Type_expr().Obj != ((C_Table)R_table.Obj).F_Base_.Obj)
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item + 21] + " " +
                        ((C_Type)((C_Table)R_table.Obj).F_Base_.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[First_localize_item + 22] + ": " + ((C_Type)((C_Expr)R_obj.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name());
                    }
                    for (int I = 0, N = ((C_Type)((C_Table)R_table.Obj).F_Base_.Obj).F_Field.Count; I < N; I++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref R_var, ((C_Type)((C_Table)R_table.Obj).F_Base_.Obj).F_Field.get_obj(I).Obj);
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }

                        if (((C_Table)R_table.Obj).F_Counter.Contains(R_var) == false)
                        {
                            if (((C_Var)R_var.Obj).F_Is_array == false)
                            {
                                G_field.Add(R_var);
                            }
                        }
                    }
                    // A base structure with only counter or array fields leaves nothing to insert
                    // and is reported (+23).
                    if (G_field.Count == 0)
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item + 23]);
                    }
                    for (int I = 0, N = G_field.Count; I < N; I++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref R_var, G_field.get_obj(I).Obj);
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }

                        // Each value is a Struct_member_of expression owned by the function.
                        // F_Arg1_ refers weakly to the BY expression and F_Var_arg holds the
                        // field. The field's kind picks the conversion function.
                        AL4.AL4_object.Object_assign_hard(ref R_member, C_Expr.New().Owned_by(R_fun).Obj);
                        ((C_Expr)R_member.Obj.write).F_Operation = 7 /* Struct_member_of */;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)R_member.Obj.write).F_Arg1_, R_obj.Obj);
                        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)R_member.Obj.write).F_Var_arg, R_var.Obj);
                        AL4.AL4_object.Object_assign_hard_noincref(ref R_sql,
                            M_value_to_sql_string(((C_Type)((C_Var)R_var.Obj).F_Type_.Obj).F_Kind, R_member, R_idb_).Obj);
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_sql);
                        G_content.Add(R_sql);
                    }
                    // By_object makes the list loop below exit on its first pass, so BY is not
                    // combined with explicit fields.
                    By_object = true;
                }
                // G_join and G_table get one entry for this table with an empty alias, giving the
                // alias.field probe below a context.
                AL4.AL4_object.Object_assign_hard(ref R_info, St_join.New().Obj);
                ((St_join)R_info.Obj.write).f_Name_t = ((C_Table)R_table.Obj).F_Name_actual;
                ((St_join)R_info.Obj.write).f_Alias_t = "";
                G_join.Add(R_info);
                G_table.Add(R_table);
                Need_comma = false;
                From_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                // The bound M_Last() + 3 only caps the iterations. The exits are the breaks on BY,
                // on a following WHERE, and when no comma follows a value.
                Up_limit = ((C_Parser)X_Parse.Obj).Do.M_Last() + 3;
                for (Cx = From_pos; Cx <= Up_limit; Cx++)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    if (By_object == true)
                    {
                        break; // Exit.
                    }
                    // Need_comma requires a comma before each item except the first one and the
                    // item right after a comment, since the comment branch clears the flag.
                    if (Need_comma == true)
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Wait(",");
                    }
                    Need_comma = true;
                    if (((C_Parser)X_Parse.Obj).Do.M_End_of_line() == true)
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Fin();
                    }
                    // There is no M_ending_with_apostroph check here, so after the dashes M_Wait
                    // requires the apostrophe. The comment becomes a string variable in G_field
                    // paired with a NONE entry in G_content. The output loops below recognize
                    // comments by that NONE and print the variable's text in both the column list
                    // and the value list.
                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol("--") == true)
                    {
                        comment_txt = "\r\n" + "--" + ((C_Parser)X_Parse.Obj).Do.M_Skip_to("'");
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                        comment_txt = comment_txt + "'" + ((C_Parser)X_Parse.Obj).Do.M_Skip_to("'") + "'" + "\r\n";
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                        if (((C_Parser)X_Parse.Obj).Do.M_End_of_line() == true)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Fin();
                        }
                        AL4.AL4_object.Object_assign_hard(ref R_comment, C_Var.New().Owned_by(R_fun).Obj);
                        ((C_Var)R_comment.Obj.write).F_Line = 0;
                        ((C_Var)R_comment.Obj.write).F_Is_const = true;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)R_comment.Obj.write).F_Type_, ((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
                        ((C_Var)R_comment.Obj.write).F_Str_c = comment_txt;
                        ((C_Var)R_comment.Obj).Do.CONSTRUCT();
                        G_field.Add(R_comment);
                        G_content.Add(C_Expr.NoneObj_C_Expr.hard_link);
                        Need_comma = false;
                    }
                    else
                    {
                        // A following WHERE ends the field list without consuming it.
                        if (((C_Parser)X_Parse.Obj).Do.M_Next_symbol("WHERE") == true)
                        {
                            break;
                        }
                        // The field must exist in the table's base structure, must not be listed
                        // twice and must not be a counter. Each failure has its own message pair
                        // (+24/+25, +26/+27, +28/+29). Field lookup uses the source name, while
                        // the SQL later uses M_Actual_field_name.
                        exist_field = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                        AL4.AL4_object.Object_assign_hard(ref R_thatfield, ((C_Type)((C_Table)R_table.Obj).F_Base_.Obj).Do.M_Find_field(exist_field).Obj);
                        if (AL4.AL4_system.Is_none(R_thatfield) == true)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item + 24] + " " + ((C_Table)R_table.Obj).F_Names.get_str(0) + " " + AL4.AL4_system.Localize_str[First_localize_item + 25] + " " + exist_field);
                        }
                        if (G_field.Contains(R_thatfield) == true)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item + 26] + " " + exist_field + " " + AL4.AL4_system.Localize_str[First_localize_item + 27]);
                        }
                        if (((C_Table)R_table.Obj).F_Counter.Contains(
                            R_thatfield) == true)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item + 28] + " " + exist_field + " " + AL4.AL4_system.Localize_str[First_localize_item + 29]);
                        }
                        G_field.Add(R_thatfield);
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("=");
                        // Value_pos is where the value starts. If the alias probe below reads an
                        // identifier that turns out not to be alias.field, the parser is set back
                        // here before the ordinary value is parsed.
                        Value_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                        ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
                        Variant_was = false;
                        // SQL(string expression) inserts the string's run-time value as raw SQL
                        // text without conversion; array expressions are rejected.
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol("SQL") == true)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                            AL4.AL4_object.Object_assign_hard_noincref(ref R_sql_value,
                                C_Expr.M_Recognize_typed(X_Parse, 3 /* String */).Obj);
                            ((C_Fun)R_fun.Obj).F_All_expr.Add(R_sql_value);
                            M_arrays_are_not_allowed(R_sql_value, X_Parse);
                            ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                            G_content.Add(R_sql_value);
                            Variant_was = true;
                        }
                        else
                        {
                            // An identifier that is a known alias and is followed by a dot gives
                            // the text alias.column, naming a column of the joined table instead
                            // of a program value. Example: b.Name, where the joined table maps
                            // Name to NAME_C, gives b.NAME_C.
                            if (((C_Parser)X_Parse.Obj).Do.M_Next_is_letter() == true)
                            {
                                qualifier = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                                if (M_is_alias(qualifier, G_join) == true && ((C_Parser)X_Parse.Obj).Do.M_Symbol(".") == true)
                                {
                                    Value_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                                    field_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                                    actual_name = ((C_Table)M_joined_table(qualifier, G_join, G_table).Obj).Do.M_Actual_field_name(field_name, X_Parse);
                                    AL4.AL4_object.Object_assign_hard_noincref(ref R_qualified, C_Expr.M_New_str(X_Parse, qualifier + "." + actual_name).Obj);
                                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_qualified);
                                    G_content.Add(R_qualified);
                                    Variant_was = true;
                                }
                            }
                        }
                        // R_val is reset for every field, so the Is_none test below only sees a
                        // value parsed for this field. The SQL( ) and alias branches already added
                        // their item to G_content and leave R_val NONE.
                        AL4.AL4_object.Object_assign_hard(ref R_val, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                        // The { value } form: braces delimit a value that M_direct_right_value
                        // parses for the field.
                        if (Variant_was == false && ((C_Parser)X_Parse.Obj).Do.M_Symbol("{") == true)
                        {
                            Value_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                            AL4.AL4_object.Object_assign_hard_noincref(ref R_val, M_direct_right_value(R_thatfield, X_Parse, R_idb_).Obj);
                            ((C_Fun)R_fun.Obj).F_All_expr.Add(R_val);
                            ((C_Parser)X_Parse.Obj).Do.M_Wait("}");
                            Variant_was = true;
                        }
                        // Plain value: the position goes back to Value_pos, undoing any identifier
                        // the alias probe consumed, and the value is parsed for the field's type.
                        if (Variant_was == false)
                        {
                            ((C_Parser)X_Parse.Obj.write).F_Pos = Value_pos;
                            AL4.AL4_object.Object_assign_hard_noincref(ref R_val, M_direct_right_value(R_thatfield, X_Parse, R_idb_).Obj);
                            ((C_Fun)R_fun.Obj).F_All_expr.Add(R_val);
                        }
                        if (AL4.AL4_system.Is_none(R_val) == false)
                        {
                            // For an array field M_direct_right_value returns the unconverted
                            // value. A C_Assign built here carries it in the statement's
                            // F_Before_assign_ list, and the value item in the SQL becomes the
                            // text :blob.
                            if (((C_Var)R_thatfield.Obj).F_Is_array == true)
                            {
                                // The assignment's function is the current function of the
                                // compiler reached from the class of the value's F_Fun_; its line
                                // comes from the parser and its level from that function's
                                // F_Current_level.
                                AL4.AL4_object.Object_assign_hard(ref R_assign_fun, ((C_Compiler)M_comp_of(((C_Type)((C_Fun)((C_Expr)R_val.Obj).F_Fun_.Obj).Do.M_Class().Obj).F_Parse).Obj).F_Current_fun.Obj);
                                AL4.AL4_object.Object_assign_hard(ref R_blob_assign, C_Assign.New().Owned_by(R_fun).Obj);
                                AL4.AL4_object.Object_assign_hard(ref ((C_Assign)R_blob_assign.Obj.write).F_Source, R_val.Obj);
                                ((C_Assign)R_blob_assign.Obj.write).F_Line = ((C_Parser)X_Parse.Obj).F_Line;
                                AL4.AL4_object.Object_assign_weak(ref ((C_Assign)R_blob_assign.Obj.write).F_Function_, R_assign_fun.Obj);
                                ((C_Assign)R_blob_assign.Obj.write).F_Level = ((C_Fun)R_assign_fun.Obj).F_Current_level;
                                ((C_Statement)R_blob_assign.Obj).Do.CONSTRUCT();
                                ((C_Expr)X_St.Obj.write).F_Before_assign_.Add(R_blob_assign);
                                ++Blob_counter;
                                AL4.AL4_object.Object_assign_hard_noincref(ref R_val, C_Expr.M_New_str(X_Parse, ":blob").Obj);
                                ((C_Fun)R_fun.Obj).F_All_expr.Add(R_val);
                            }
                            G_content.Add(R_val);
                        }
                        // M_Next_symbol tests for a comma. Without one the list ends; with one,
                        // the next pass reads it through the Need_comma wait.
                        if (((C_Parser)X_Parse.Obj).Do.M_Next_symbol(",") == false)
                        {
                            break; // Exit.
                        }
                    }
                }
                // Every array value becomes the same :blob text, so more than one array field in a
                // statement is rejected (+30).
                if (Blob_counter > 1)
                {
                    ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item + 30]);
                }
                // Each not-null field of the table must appear in G_field unless it is a counter;
                // a missing one is reported with its whole name (+31, +32).
                for (int I = 0, N = ((C_Table)R_table.Obj).F_Not_null.Count; I < N; I++)
                {
                    AL4.AL4_object.Object_assign_hard(ref R_not_null, ((C_Table)R_table.Obj).F_Not_null.get_obj(I).Obj);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }

                    if (G_field.Contains(R_not_null) == false)
                    {
                        if (((C_Table)R_table.Obj).F_Counter.Contains(R_not_null) == false)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(
                                AL4.AL4_system.Localize_str[First_localize_item + 31] + " " + ((C_Var)R_not_null.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[First_localize_item + 32]);
                        }
                    }
                }
                sep = "";
                // Column items: a real field gives sep followed by its actual column name, and a
                // comment gives its own text. sep becomes ", " only after a real field. Example:
                // field A, then a comment, then field B give the items "A", the comment text and
                // ", B".
                for (int I = 0, N = G_field.Count; I < N; I++)
                {
                    AL4.AL4_object.Object_assign_hard(ref R_var, G_field.get_obj(I).Obj);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }

                    if (AL4.AL4_system.Is_none(G_content.get_obj(I)) == false)
                    {
                        AL4.AL4_object.Object_assign_hard_noincref(ref R_name,
                            C_Expr.M_New_str(X_Parse, sep + ((C_Table)R_table.Obj).Do.M_Actual_field_name(((C_Var)R_var.Obj).F_Names.get_str(0), X_Parse)).Obj);
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_name);
                    }
                    else
                    {
                        AL4.AL4_object.Object_assign_hard_noincref(ref R_name, C_Expr.M_New_str(X_Parse, ((C_Var)R_var.Obj).F_Str_c).Obj);
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_name);
                    }
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_name);
                    if (AL4.AL4_system.Is_none(G_content.get_obj(I)) == false)
                    {
                        sep = ", ";
                    }
                }
                // One text item closes the column list and opens the value list.
                AL4.AL4_object.Object_assign_hard_noincref(ref R_fin, C_Expr.M_New_str(X_Parse, " ) values(").Obj);
                ((C_Fun)R_fun.Obj).F_All_expr.Add(R_fin);
                ((C_Expr)X_St.Obj.write).F_Items_.Add(R_fin);
                sep = "";
                // Values are emitted in the same order. A real field gives an item holding sep,
                // empty for the first, followed by its value expression. A comment repeats its
                // text, read from G_field at the same index, so G_field and G_content must stay
                // index-aligned.
                for (int I = 0, N = G_content.Count; I < N; I++)
                {
                    AL4.AL4_object.Object_assign_hard(ref R_item, G_content.get_obj(I).Obj);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }

                    if (AL4.AL4_system.Is_none(R_item) == false)
                    {
                        AL4.AL4_object.Object_assign_hard_noincref(ref R_sep, C_Expr.M_New_str(X_Parse, sep).Obj);
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_sep);
                        ((C_Expr)X_St.Obj.write).F_Items_.Add(R_sep);
                        ((C_Expr)X_St.Obj.write).F_Items_.Add(R_item);
                    }
                    else
                    {
                        AL4.AL4_object.Object_assign_hard_noincref(ref R_sep,
                            C_Expr.M_New_str(X_Parse, ((C_Var)G_field.get_obj(I).Obj).F_Str_c).Obj);
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_sep);
                        ((C_Expr)X_St.Obj.write).F_Items_.Add(R_sep);
                    }
                    if (AL4.AL4_system.Is_none(R_item) == false)
                    {
                        sep = ", ";
                    }
                }
                // Closes the value list.
                AL4.AL4_object.Object_assign_hard_noincref(ref R_fin, C_Expr.M_New_str(X_Parse, ")").Obj);
                ((C_Fun)R_fun.Obj).F_All_expr.Add(R_fin);
                ((C_Expr)X_St.Obj.write).F_Items_.Add(R_fin);
            }
            catch (System.OutOfMemoryException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return;
            }
            finally
            {
                R_class.Ref_dec_hard();
                R_fun.Ref_dec_hard();
                R_idb_.Ref_dec_hard();
                R_table.Ref_dec_hard();
                G_field.Clear();
                G_content.Clear();
                R_obj.Ref_dec_hard();
                R_var.Ref_dec_hard();
                R_member.Ref_dec_hard();
                R_sql.Ref_dec_hard();
                G_join.Clear();
                R_info.Ref_dec_hard();
                G_table.Clear();
                R_comment.Ref_dec_hard();
                R_thatfield.Ref_dec_hard();
                R_sql_value.Ref_dec_hard();
                R_qualified.Ref_dec_hard();
                R_val.Ref_dec_hard();
                R_assign_fun.Ref_dec_hard();
                R_blob_assign.Ref_dec_hard();
                R_not_null.Ref_dec_hard();
                R_name.Ref_dec_hard();
                R_fin.Ref_dec_hard();
                R_item.Ref_dec_hard();
                R_sep.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Parses UPDATE table, then, as DELETE does, an alias with a comma and joins or a lone
        /// comma. Next comes BY and an object expression, or SET with field = value pairs and
        /// comments, then an optional WHERE. After the head the output holds the assignment list,
        /// then the FROM text and join block when joins exist, then WHERE.
        /// </summary>
        public static void M_recognize_UPDATE(AL4.Ref_obj X_Parse, AL4.Ref_obj X_St)
        {

            AL4.Ref_obj R_class = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj R_fun = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj R_idb_ = C_Type.NoneObj_C_Type.hard_link;
            string tab_name = "";
            AL4.Ref_obj R_table = NoneObj_C_Table.hard_link;
            string alias = "";
            AL4.DynAObjHard G_table = new AL4.DynAObjHard(NoneObj_C_Table.hard_link);
            AL4.DynAObjHard G_join = new AL4.DynAObjHard(St_join.NoneObj_St_join.hard_link);
            AL4.Ref_obj R_info = St_join.New();
            AL4.Ref_obj R_join = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_info_b = St_join.New();
            AL4.Ref_obj R_from = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.DynAObjHard G_field = new AL4.DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
            AL4.DynAObjHard G_content = new AL4.DynAObjHard(C_Expr.NoneObj_C_Expr.hard_link);
            AL4.Ref_obj R_obj = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_var = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj R_member = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_sql = C_Expr.NoneObj_C_Expr.hard_link;
            bool By_object = false;
            bool Need_comma = false;
            int Cx = 0;
            string comment_txt = "";
            AL4.Ref_obj R_comment = C_Var.NoneObj_C_Var.hard_link;
            string exist_field = "";
            AL4.Ref_obj R_thatfield = C_Var.NoneObj_C_Var.hard_link;
            int Value_pos = 0;
            bool Variant_was = false;
            AL4.Ref_obj R_sql_value = C_Expr.NoneObj_C_Expr.hard_link;
            string qualifier = "";
            string field_name = "";
            string actual_name = "";
            AL4.Ref_obj R_qualified = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_val = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_assign_fun = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj R_blob_assign = C_Assign.NoneObj_C_Assign.hard_link;
            int Blob_counter = 0;
            string sep = "";
            AL4.Ref_obj R_name = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_where = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_cond = C_Expr.NoneObj_C_Expr.hard_link;
            int From_pos = 0;
            int Up_limit = 0;

            try
            {
                AL4.AL4_object.Object_assign_hard(ref R_class, ((C_Compiler)M_comp_of(X_Parse).Obj).F_Current_class.Obj);
                AL4.AL4_object.Object_assign_hard(ref R_fun, ((C_Compiler)M_comp_of(X_Parse).Obj).F_Current_fun.Obj);
                AL4.AL4_object.Object_assign_hard(ref R_idb_, ((C_Type)((C_Compiler)M_comp_of(X_Parse).Obj).F_Current_class.Obj).Do.M_Find_type("{DB}").Obj);
                // No keyword comes before the table name, unlike DELETE FROM and INSERT INTO.
                tab_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                AL4.AL4_object.Object_assign_hard(ref R_table, ((C_Type)R_class.Obj).Do.M_Find_table(tab_name).Obj);

                C_Var Head_var = (C_Var)((C_Expr)((C_Expr)X_St.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj.write;
                // The head grows to "UPDATE  T1" for table T1; " SET " is appended below once the
                // alias and joins are known.
                Head_var.F_Str_c = Head_var.F_Str_c + " " + ((C_Table)R_table.Obj).F_Name_actual;
                ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
                // The alias, join and lone-comma handling matches M_recognize_DELETE, filling
                // G_table and G_join in step.
                if (((C_Parser)X_Parse.Obj).Do.M_Next_is_letter() == true)
                {
                    alias = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",") == true)
                    {
                        G_table.Add(R_table);
                        AL4.AL4_object.Object_assign_hard(ref R_info, St_join.New().Obj);
                        ((St_join)R_info.Obj.write).f_Name_t = ((C_Table)R_table.Obj).F_Name_actual;
                        ((St_join)R_info.Obj.write).f_Alias_t = alias;
                        G_join.Add(R_info);
                        AL4.AL4_object.Object_assign_hard_noincref(ref R_join, M_recognize_joins(X_Parse, G_table, G_join).Obj);
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_join);
                        if (((C_Expr)R_join.Obj).F_Items_.Count == 0)
                        {
                            AL4.AL4_object.Object_assign_hard(ref R_join, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                        }
                    }
                }
                else
                {
                    G_table.Add(R_table);
                    AL4.AL4_object.Object_assign_hard(ref R_info_b, St_join.New().Obj);
                    ((St_join)R_info_b.Obj.write).f_Name_t = ((C_Table)R_table.Obj).F_Name_actual;
                    ((St_join)R_info_b.Obj.write).f_Alias_t = "";
                    G_join.Add(R_info_b);
                    ((C_Parser)X_Parse.Obj).Do.M_Wait(",");
                }
                // With joins the statement gets a separate FROM text naming the table and its
                // alias; it is emitted after the SET list and before the join block.
                if (G_join.Count > 1)
                {
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_from,
                        C_Expr.M_New_str(X_Parse, "\r\n" + "FROM " + ((C_Table)R_table.Obj).F_Name_actual + " " + alias + " ").Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_from);
                }
                ((C_Var)((C_Expr)((C_Expr)X_St.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj.write).F_Str_c += " SET ";
                // BY needs no SET keyword; otherwise SET is required before the pairs. The BY body
                // matches INSERT: an expression of exactly F_Base_ type supplies every field that
                // is neither a counter nor an array.
                if (((C_Parser)X_Parse.Obj).Do.M_Symbol("BY") == true)
                {
                    G_field.Delete_range(0, int.MaxValue);
                    G_content.Delete_range(0, int.MaxValue);
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_obj, C_Expr.M_Recognize(X_Parse).Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_obj);
                    M_arrays_are_not_allowed(R_obj, X_Parse);
                    if (((C_Expr)R_obj.Obj).Do.M_Type_expr().Obj != ((C_Table)R_table.Obj).F_Base_.Obj)
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Err("Waiting for structure type " +
                        ((C_Type)((C_Table)R_table.Obj).F_Base_.Obj).Do.M_Whole_name() + " but: " + ((C_Type)((C_Expr)R_obj.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name());
                    }
                    for (int I = 0, N = ((C_Type)((C_Table)R_table.Obj).F_Base_.Obj).F_Field.Count; I < N; I++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref R_var, ((C_Type)((C_Table)R_table.Obj).F_Base_.Obj).F_Field.get_obj(I).Obj);
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }

                        if (((C_Table)R_table.Obj).F_Counter.Contains(R_var) == false)
                        {
                            if (((C_Var)R_var.Obj).F_Is_array == false)
                            {
                                G_field.Add(R_var);
                            }
                        }
                    }
                    if (G_field.Count == 0)
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Err("There are no fields in table except COUNTER");
                    }
                    for (int I = 0, N = G_field.Count; I < N; I++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref R_var, G_field.get_obj(I).Obj);
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }

                        AL4.AL4_object.Object_assign_hard(ref R_member, C_Expr.New().Owned_by(R_fun).Obj);
                        ((C_Expr)R_member.Obj.write).F_Operation = 7 /* Struct_member_of */;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)R_member.Obj.write).F_Arg1_, R_obj.Obj);
                        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)R_member.Obj.write).F_Var_arg, R_var.Obj);
                        AL4.AL4_object.Object_assign_hard_noincref(ref R_sql,
                            M_value_to_sql_string(((C_Type)((C_Var)R_var.Obj).F_Type_.Obj).F_Kind, R_member, R_idb_).Obj);
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_sql);
                        G_content.Add(R_sql);
                    }
                    By_object = true;
                }
                else
                {
                    ((C_Parser)X_Parse.Obj).Do.M_Wait("SET");
                }
                Need_comma = false;
                From_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                Up_limit = ((C_Parser)X_Parse.Obj).Do.M_Last() + 3;
                // Same field loop as INSERT: comments, SQL( ) text, alias.column references, { }
                // values and plain values, with a single :blob array value allowed. The bound only
                // caps the iterations.
                for (Cx = From_pos; Cx <= Up_limit; Cx++)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    if (By_object == true)
                    {
                        break; // Exit.
                    }
                    if (Need_comma == true)
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Wait(",");
                    }
                    Need_comma = true;
                    if (((C_Parser)X_Parse.Obj).Do.M_End_of_line() == true)
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Fin();
                    }
                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol("--") == true)
                    {
                        comment_txt = "\r\n" + "--" + ((C_Parser)X_Parse.Obj).Do.M_Skip_to("'");
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                        comment_txt = comment_txt + "'" + ((C_Parser)X_Parse.Obj).Do.M_Skip_to("'") + "'" + "\r\n";
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                        if (((C_Parser)X_Parse.Obj).Do.M_End_of_line() == true)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Fin();
                        }
                        AL4.AL4_object.Object_assign_hard(ref R_comment, C_Var.New().Owned_by(R_fun).Obj);
                        ((C_Var)R_comment.Obj.write).F_Line = 0;
                        ((C_Var)R_comment.Obj.write).F_Is_const = true;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)R_comment.Obj.write).F_Type_, ((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
                        ((C_Var)R_comment.Obj.write).F_Str_c = comment_txt;
                        ((C_Var)R_comment.Obj).Do.CONSTRUCT();
                        G_field.Add(R_comment);
                        G_content.Add(C_Expr.NoneObj_C_Expr.hard_link);
                        Need_comma = false;
                    }
                    else
                    {
                        if (((C_Parser)X_Parse.Obj).Do.M_Next_symbol("WHERE") == true)
                        {
                            break;
                        }
                        exist_field = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                        AL4.AL4_object.Object_assign_hard(ref R_thatfield, ((C_Type)((C_Table)R_table.Obj).F_Base_.Obj).Do.M_Find_field(exist_field).Obj);
                        if (AL4.AL4_system.Is_none(R_thatfield) == true)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err("Table " + ((C_Table)R_table.Obj).F_Names.get_str(0) + " does not contain field " + exist_field);
                        }
                        if (G_field.Contains(R_thatfield) == true)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err("Field " + exist_field + " was listed already");
                        }
                        if (((C_Table)R_table.Obj).F_Counter.Contains(
                            R_thatfield) == true)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err("Field " + exist_field + " is a counter so it should not be set");
                        }
                        G_field.Add(R_thatfield);
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("=");
                        Value_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                        ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
                        Variant_was = false;
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol("SQL") == true)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                            AL4.AL4_object.Object_assign_hard_noincref(ref R_sql_value,
                                C_Expr.M_Recognize_typed(X_Parse, 3 /* String */).Obj);
                            ((C_Fun)R_fun.Obj).F_All_expr.Add(R_sql_value);
                            M_arrays_are_not_allowed(R_sql_value, X_Parse);
                            ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                            G_content.Add(R_sql_value);
                            Variant_was = true;
                        }
                        else
                        {
                            if (((C_Parser)X_Parse.Obj).Do.M_Next_is_letter() == true)
                            {
                                qualifier = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                                if (M_is_alias(qualifier, G_join) == true && ((C_Parser)X_Parse.Obj).Do.M_Symbol(".") == true)
                                {
                                    Value_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                                    field_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                                    actual_name = ((C_Table)M_joined_table(qualifier, G_join, G_table).Obj).Do.M_Actual_field_name(field_name, X_Parse);
                                    AL4.AL4_object.Object_assign_hard_noincref(ref R_qualified, C_Expr.M_New_str(X_Parse, qualifier + "." + actual_name).Obj);
                                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_qualified);
                                    G_content.Add(R_qualified);
                                    Variant_was = true;
                                }
                            }
                        }
                        AL4.AL4_object.Object_assign_hard(ref R_val, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                        if (Variant_was == false && ((C_Parser)X_Parse.Obj).Do.M_Symbol("{") == true)
                        {
                            Value_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                            AL4.AL4_object.Object_assign_hard_noincref(ref R_val, M_direct_right_value(R_thatfield, X_Parse, R_idb_).Obj);
                            ((C_Fun)R_fun.Obj).F_All_expr.Add(R_val);
                            ((C_Parser)X_Parse.Obj).Do.M_Wait("}");
                            Variant_was = true;
                        }
                        if (Variant_was == false)
                        {
                            ((C_Parser)X_Parse.Obj.write).F_Pos = Value_pos;
                            AL4.AL4_object.Object_assign_hard_noincref(ref R_val, M_direct_right_value(R_thatfield, X_Parse, R_idb_).Obj);
                            ((C_Fun)R_fun.Obj).F_All_expr.Add(R_val);
                        }
                        if (AL4.AL4_system.Is_none(R_val) == false)
                        {
                            if (((C_Var)R_thatfield.Obj).F_Is_array == true)
                            {
                                AL4.AL4_object.Object_assign_hard(ref R_assign_fun, ((C_Compiler)M_comp_of(((C_Type)((C_Fun)((C_Expr)R_val.Obj).F_Fun_.Obj).Do.M_Class().Obj).F_Parse).Obj).F_Current_fun.Obj);
                                AL4.AL4_object.Object_assign_hard(ref R_blob_assign, C_Assign.New().Owned_by(R_fun).Obj);
                                AL4.AL4_object.Object_assign_hard(ref ((C_Assign)R_blob_assign.Obj.write).F_Source, R_val.Obj);
                                ((C_Assign)R_blob_assign.Obj.write).F_Line = ((C_Parser)X_Parse.Obj).F_Line;
                                AL4.AL4_object.Object_assign_weak(ref ((C_Assign)R_blob_assign.Obj.write).F_Function_, R_assign_fun.Obj);
                                ((C_Assign)R_blob_assign.Obj.write).F_Level = ((C_Fun)R_assign_fun.Obj).F_Current_level;
                                ((C_Statement)R_blob_assign.Obj).Do.CONSTRUCT();
                                ((C_Expr)X_St.Obj.write).F_Before_assign_.Add(R_blob_assign);
                                ++Blob_counter;
                                AL4.AL4_object.Object_assign_hard_noincref(ref R_val, C_Expr.M_New_str(X_Parse, ":blob").Obj);
                                ((C_Fun)R_fun.Obj).F_All_expr.Add(R_val);
                            }
                            G_content.Add(R_val);
                        }
                        if (((C_Parser)X_Parse.Obj).Do.M_Next_symbol(",") == false)
                        {
                            break; // Exit.
                        }
                    }
                }
                if (Blob_counter > 1)
                {
                    ((C_Parser)X_Parse.Obj).Do.M_Err("It is not allowed to have more then one blob parameter");
                }
                // Assignment items: a real field gives sep, its actual column and " = ", followed
                // directly by its value item; a comment gives its text. Example: fields A and B
                // give "A = ", value, ", B = ", value.
                sep = "";
                for (int I = 0, N = G_field.Count; I < N; I++)
                {
                    AL4.AL4_object.Object_assign_hard(ref R_var, G_field.get_obj(I).Obj);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }

                    if (AL4.AL4_system.Is_none(G_content.get_obj(I)) == false)
                    {
                        AL4.AL4_object.Object_assign_hard_noincref(ref R_name,
                            C_Expr.M_New_str(X_Parse, sep + ((C_Table)R_table.Obj).Do.M_Actual_field_name(((C_Var)R_var.Obj).F_Names.get_str(0), X_Parse) + " = ").Obj);
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_name);
                        ((C_Expr)X_St.Obj.write).F_Items_.Add(R_name);
                        ((C_Expr)X_St.Obj.write).F_Items_.Add(G_content.get_obj(I));
                        sep = ", ";
                    }
                    else
                    {
                        AL4.AL4_object.Object_assign_hard_noincref(ref R_name, C_Expr.M_New_str(X_Parse, ((C_Var)R_var.Obj).F_Str_c).Obj);
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_name);
                        ((C_Expr)X_St.Obj.write).F_Items_.Add(R_name);
                    }
                }
                // The FROM text and join block follow the assignments; both are NONE for a single
                // table.
                if (AL4.AL4_system.Is_none(R_from) == false)
                {
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_from);
                }
                if (AL4.AL4_system.Is_none(R_join) == false)
                {
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_join);
                }
                ((C_Parser)X_Parse.Obj).Do.M_Symbol(",");
                // An optional comma may come before WHERE, which adds CR LF WHERE and the parsed
                // condition.
                if (((C_Parser)X_Parse.Obj).Do.M_Symbol("WHERE") == true)
                {
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_where, C_Expr.M_New_str(X_Parse, "\r\n" + "WHERE ").Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_where);
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_where);
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_cond, M_recognize_where(X_Parse, G_join, G_table).Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_cond);
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_cond);
                }
                // A single-table UPDATE without WHERE is rejected (+33).
                if (G_table.Count <= 1 && AL4.AL4_system.Is_none(R_cond) == true)
                {
                    ((C_Parser)X_Parse.Obj).Do.M_Err(
                        AL4.AL4_system.Localize_str[First_localize_item + 33]);
                }

            }
            catch (System.OutOfMemoryException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return;
            }
            finally
            {
                R_class.Ref_dec_hard();
                R_fun.Ref_dec_hard();
                R_idb_.Ref_dec_hard();
                R_table.Ref_dec_hard();
                G_table.Clear();
                G_join.Clear();
                R_info.Ref_dec_hard();
                R_join.Ref_dec_hard();
                R_info_b.Ref_dec_hard();
                R_from.Ref_dec_hard();
                G_field.Clear();
                G_content.Clear();
                R_obj.Ref_dec_hard();
                R_var.Ref_dec_hard();
                R_member.Ref_dec_hard();
                R_sql.Ref_dec_hard();
                R_comment.Ref_dec_hard();
                R_thatfield.Ref_dec_hard();
                R_sql_value.Ref_dec_hard();
                R_qualified.Ref_dec_hard();
                R_val.Ref_dec_hard();
                R_assign_fun.Ref_dec_hard();
                R_blob_assign.Ref_dec_hard();
                R_name.Ref_dec_hard();
                R_where.Ref_dec_hard();
                R_cond.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Parses a select list into X_St the same way as the list part of M_recognize_SELECT. It
        /// starts from empty table and join lists, a NONE table and a NONE function, and R_idb_ is
        /// the {DB} type of the current class.
        /// </summary>
        public static void M_list_selected_expressions(AL4.Ref_obj X_Parse, AL4.Ref_obj X_St)
        {

            AL4.DynAObjHard G_table = new AL4.DynAObjHard(NoneObj_C_Table.hard_link);
            AL4.DynAObjHard G_join = new AL4.DynAObjHard(St_join.NoneObj_St_join.hard_link);
            AL4.Ref_obj R_class = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj R_fun = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj R_idb_ = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj R_table = NoneObj_C_Table.hard_link;
            AL4.DynAStr G_names = new AL4.DynAStr();
            string distinct_txt = "";
            byte Aggregate_used = 0;
            string qualifier = "";
            string typed_name = "";
            int Found_at = 0;
            AL4.DynAStr G_names_b = new AL4.DynAStr();
            AL4.Ref_obj R_text = C_Expr.NoneObj_C_Expr.hard_link;
            bool Star_was = false;
            AL4.Ref_obj R_comma = C_Expr.NoneObj_C_Expr.hard_link;
            string comment_block = "";
            AL4.Ref_obj R_comment = C_Expr.NoneObj_C_Expr.hard_link;
            string aggregate_fun = "";
            string qualifier_dot = "";
            AL4.Ref_obj R_agg = C_Expr.NoneObj_C_Expr.hard_link;
            string actual_name = "";
            bool Renamed_expr = false;
            string as_suffix = "";
            string alias_prefix = "";
            AL4.Ref_obj R_joined = NoneObj_C_Table.hard_link;
            AL4.Ref_obj R_tab = NoneObj_C_Table.hard_link;
            AL4.Ref_obj R_thatfield = C_Var.NoneObj_C_Var.hard_link;
            int Cx = 0;
            int From_pos = 0;
            int Up_limit = 0;

            try
            {
                G_table.Delete_range(0, int.MaxValue);
                G_join.Delete_range(0, int.MaxValue);
                AL4.AL4_object.Object_assign_hard(ref R_class, C_Type.NoneObj_C_Type.hard_link.Obj);
                AL4.AL4_object.Object_assign_hard(ref R_fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                AL4.AL4_object.Object_assign_hard(ref R_idb_, ((C_Type)((C_Compiler)M_comp_of(X_Parse).Obj).F_Current_class.Obj).Do.M_Find_type("{DB}").Obj);
                AL4.AL4_object.Object_assign_hard(ref R_table, NoneObj_C_Table.hard_link.Obj);
                G_names.Delete_range(0, int.MaxValue);
                G_names_b.Delete_range(0, int.MaxValue);
                AL4.AL4_object.Object_assign_hard(ref R_text, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                AL4.AL4_object.Object_assign_hard(ref R_comma, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                AL4.AL4_object.Object_assign_hard(ref R_comment, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                AL4.AL4_object.Object_assign_hard(ref R_agg, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                AL4.AL4_object.Object_assign_hard(ref R_joined, NoneObj_C_Table.hard_link.Obj);
                for (int I = 0, N = G_table.Count; I < N; I++)
                {
                    AL4.AL4_object.Object_assign_hard(ref R_tab, G_table.get_obj(I).Obj);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }

                    for (int K = 0, N1 = ((C_Type)((C_Table)R_tab.Obj).F_Base_.Obj).F_Field.Count; K < N1; K++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref R_thatfield, ((C_Type)((C_Table)R_tab.Obj).F_Base_.Obj).F_Field.get_obj(K).Obj);
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }

                        G_names_b.Add(((C_Table)R_tab.Obj).Do.M_Actual_field_name(((C_Var)R_thatfield.Obj).F_Names.get_str(0), X_Parse));
                    }
                }
                // A leading * selects all columns. One " * " item is emitted, and the actual names
                // of the table's fields go to G_names for later checks. Star_was then ends the
                // list after any comments.
                if (((C_Parser)X_Parse.Obj).Do.M_Symbol("*") == true)
                {
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_text, C_Expr.M_New_str(X_Parse, " * ").Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_text);
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_text);
                    for (int K = 0, N1 = ((C_Type)((C_Table)R_table.Obj).F_Base_.Obj).F_Field.Count; K < N1; K++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref R_thatfield, ((C_Type)((C_Table)R_table.Obj).F_Base_.Obj).F_Field.get_obj(K).Obj);
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }

                        G_names.Add(((C_Table)R_table.Obj).Do.M_Actual_field_name(((C_Var)R_thatfield.Obj).F_Names.get_str(0), X_Parse));
                    }
                    Star_was = true;
                }
                AL4.AL4_object.Object_assign_hard(ref R_comma, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                From_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                Up_limit = ((C_Parser)X_Parse.Obj).Do.M_Last();
                // The loop bound caps the iterations; the exits are the break after * and the
                // breaks when no comma follows an item.
                for (Cx = From_pos; Cx <= Up_limit; Cx++)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }

                    // Comments follow the same rule as in M_recognize_joins: only --'text' is
                    // kept, as a string-constant item of X_St; other comments are skipped to the
                    // end of the line.
                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol("--") == true)
                    {
                        if (M_ending_with_apostroph(X_Parse) == false)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Skip_to("\r\n");
                            if (((C_Parser)X_Parse.Obj).Do.M_End_of_line() == true)
                            {
                                ((C_Parser)X_Parse.Obj).Do.M_Fin();
                            }
                            continue;
                        }
                        comment_block = "\r\n" + "--" + ((C_Parser)X_Parse.Obj).Do.M_Skip_to("'");
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                        comment_block = comment_block + "'" + ((C_Parser)X_Parse.Obj).Do.M_Skip_to("'") + "'" + "\r\n";
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                        if (((C_Parser)X_Parse.Obj).Do.M_End_of_line() == true)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Fin();
                        }
                        AL4.AL4_object.Object_assign_hard(ref R_comment, C_Expr.New().Obj);
                        ((C_Expr)R_comment.Obj.write).F_Operation = 11 /* Constant_expression */;
                        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)R_comment.Obj.write).F_Var_arg, C_Var.New().Obj);
                        ((C_Var)((C_Expr)R_comment.Obj).F_Var_arg.Obj.write).F_Is_const = true;
                        ((C_Var)((C_Expr)R_comment.Obj).F_Var_arg.Obj.write).F_Str_c = comment_block;
                        ((C_Var)((C_Expr)R_comment.Obj).F_Var_arg.Obj.write).F_Line = 0;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)R_comment.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
                        ((C_Var)((C_Expr)R_comment.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_comment);
                        ((C_Expr)X_St.Obj.write).F_Items_.Add(R_comment);
                        continue;
                    }
                    if (Star_was == true)
                    {
                        break; // Exit.
                    }
                    // R_comma stays NONE until the first item is emitted, so the ", " separator is
                    // added only before the second and later items; the same expression is
                    // appended each time.
                    if (AL4.AL4_system.Is_none(R_comma) == false)
                    {
                        ((C_Expr)X_St.Obj.write).F_Items_.Add(R_comma);
                    }
                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol("COUNT") == true)
                    {
                        aggregate_fun = "COUNT";
                    }
                    else if (((C_Parser)X_Parse.Obj).Do.M_Symbol("MAX") == true)
                    {
                        aggregate_fun = "MAX";
                    }
                    else if (((C_Parser)X_Parse.Obj).Do.M_Symbol("MIN") == true)
                    {
                        aggregate_fun = "MIN";
                    }
                    else if (((C_Parser)X_Parse.Obj).Do.M_Symbol("AVG") == true)
                    {
                        aggregate_fun = "AVG";
                    }
                    // An aggregate keyword is handled as one only when an opening parenthesis
                    // follows it. Inside come an optional DISTINCT, then, with joins, a required
                    // alias and dot, then * or a field name. AS and an output name are required
                    // after the closing parenthesis.
                    if ("".Equals(aggregate_fun) == false && ((C_Parser)X_Parse.Obj).Do.M_Symbol("(") == true)
                    {
                        Aggregate_used = 1;
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol("DISTINCT") == true)
                        {
                            distinct_txt = " DISTINCT ";
                        }
                        else
                        {
                            distinct_txt = "";
                        }
                        qualifier = "";
                        if (G_join.Count > 1)
                        {
                            qualifier = M_wait_alias(X_Parse, G_join);
                            AL4.AL4_object.Object_assign_hard(ref R_table, M_joined_table(qualifier, G_join, G_table).Obj);
                            qualifier_dot = qualifier + ".";
                        }
                        // Example: COUNT(DISTINCT b.*) with joins gives "COUNT( DISTINCT b.*)".
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol("*") == true)
                        {
                            AL4.AL4_object.Object_assign_hard_noincref(ref R_agg, C_Expr.M_New_str(X_Parse, aggregate_fun + "(" + distinct_txt + qualifier_dot + "*)").Obj);
                            ((C_Fun)R_fun.Obj).F_All_expr.Add(R_agg);
                        }
                        else
                        {
                            typed_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                            ((C_Type)((C_Table)R_table.Obj).F_Base_.Obj).Do.M_Find_field(typed_name);
                            AL4.AL4_object.Object_assign_hard_noincref(ref R_agg, C_Expr.M_New_str(X_Parse, aggregate_fun + "(" + distinct_txt + qualifier_dot + ((C_Table)R_table.Obj).Do.M_Actual_field_name(typed_name, X_Parse) + ")").Obj);
                            ((C_Fun)R_fun.Obj).F_All_expr.Add(R_agg);
                        }
                        ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("AS");
                        // The output name goes to G_names. Found_at is the first index of that
                        // name, and an index before the last entry means an earlier item already
                        // used it. Example: names a, b, a give Found_at 0, which is below 2, so an
                        // error.
                        G_names.Add(((C_Parser)X_Parse.Obj).Do.M_Ident());
                        Found_at = G_names.IndexOf(G_names.get_str(G_names.Count - 1));
                        if (Found_at >= 0 && Found_at < G_names.Count - 1)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(
                                AL4.AL4_system.Localize_str[First_localize_item + 34] + ": " + G_names.get_str(G_names.Count - 1));
                        }
                        if (AL4.AL4_system.Is_none(R_comma) == true)
                        {
                            AL4.AL4_object.Object_assign_hard_noincref(ref R_comma, C_Expr.M_New_str(X_Parse, ", ").Obj);
                            ((C_Fun)R_fun.Obj).F_All_expr.Add(R_comma);
                        }
                        // The AS clause is appended to the aggregate's own string, e.g. MAX(PRICE)
                        // AS top, and that single item is added to X_St.
                        C_Var Agg_var = (C_Var)((C_Expr)R_agg.Obj).F_Var_arg.Obj.write;
                        Agg_var.F_Str_c = Agg_var.F_Str_c + " AS " + G_names.get_str(G_names.Count - 1);
                        ((C_Expr)X_St.Obj.write).F_Items_.Add(R_agg);
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",") == true)
                        {
                            continue;
                        }
                        break; // Exit.
                    }
                    // SQL(string expression) AS name inserts raw SQL text computed at run time;
                    // the AS part is a separate text item, and the output name takes part in the
                    // duplicate check.
                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol("SQL") == true)
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                        AL4.AL4_object.Object_assign_hard_noincref(ref R_text,
                            C_Expr.M_Recognize_typed(X_Parse, 3 /* String */).Obj);
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_text);
                        M_arrays_are_not_allowed(R_text, X_Parse);
                        ((C_Expr)X_St.Obj.write).F_Items_.Add(R_text);
                        ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("AS");
                        G_names.Add(((C_Parser)X_Parse.Obj).Do.M_Ident());
                        Found_at = G_names.IndexOf(G_names.get_str(G_names.Count - 1));
                        if (Found_at >= 0 && Found_at < G_names.Count - 1)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(
                                AL4.AL4_system.Localize_str[First_localize_item + 35] + ": " + G_names.get_str(G_names.Count - 1));
                        }
                        AL4.AL4_object.Object_assign_hard_noincref(ref R_text, C_Expr.M_New_str(X_Parse, " AS " + G_names.get_str(G_names.Count - 1)).Obj);
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_text);
                        ((C_Expr)X_St.Obj.write).F_Items_.Add(R_text);
                        if (AL4.AL4_system.Is_none(R_comma) == true)
                        {
                            AL4.AL4_object.Object_assign_hard_noincref(ref R_comma, C_Expr.M_New_str(X_Parse, ", ").Obj);
                            ((C_Fun)R_fun.Obj).F_All_expr.Add(R_comma);
                        }
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",") == true)
                        {
                            continue;
                        }
                        break; // Exit.
                    }
                    // Plain field: with joins an alias and dot are required and * may follow the
                    // dot; without joins a field name of the main table is read.
                    actual_name = "";
                    if (G_join.Count > 1)
                    {
                        alias_prefix = M_wait_alias(X_Parse, G_join) + ".";
                        // alias_prefix is the alias plus a dot. The Substring call keeps
                        // characters 0 to Length-2, dropping the dot, so the bare alias is passed
                        // to M_joined_table. Example: b. gives b.
                        AL4.AL4_object.Object_assign_hard(ref R_joined, M_joined_table(AL4.AL4_system.Substring(alias_prefix, 0, alias_prefix.Length - 1 - 1), G_join, G_table).Obj);
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol("*") == true)
                        {
                            typed_name = "*";
                            actual_name = "*";
                        }
                        else
                        {
                            typed_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                            actual_name = ((C_Table)R_joined.Obj).Do.M_Actual_field_name(typed_name, X_Parse);
                        }
                    }
                    else
                    {
                        alias_prefix = "";
                        typed_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                        actual_name = ((C_Table)R_table.Obj).Do.M_Actual_field_name(typed_name, X_Parse);
                    }
                    // AS renames the output column. Without it the actual column name is the
                    // output name. An alias.* item takes no AS, adds * to G_names and skips the
                    // duplicate check.
                    if ("*".Equals(typed_name) == false && ((C_Parser)X_Parse.Obj).Do.M_Symbol("AS") == true)
                    {
                        Renamed_expr = true;
                        G_names.Add(((C_Parser)X_Parse.Obj).Do.M_Ident());
                        Found_at = G_names.IndexOf(G_names.get_str(G_names.Count - 1));
                        if (Found_at >= 0 && Found_at < G_names.Count - 1)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(
                                AL4.AL4_system.Localize_str[First_localize_item + 36] + ": " + G_names.get_str(G_names.Count - 1));
                        }
                    }
                    else
                    {
                        Renamed_expr = false;
                        G_names.Add(actual_name);
                    }
                    // A plain field selected twice without AS reaches this check, because its
                    // actual name was added a second time (+37, +38).
                    if ("*".Equals(typed_name) == false)
                    {
                        if (G_names.IndexOf(G_names.get_str(G_names.Count - 1)) < G_names.Count - 1)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(
                                AL4.AL4_system.Localize_str[First_localize_item + 37] + " " + G_names.get_str(G_names.Count - 1) + " " + AL4.AL4_system.Localize_str[First_localize_item + 38]);
                        }
                    }
                    if (Renamed_expr == true)
                    {
                        as_suffix = " AS " + G_names.get_str(G_names.Count - 1);
                    }
                    else
                    {
                        as_suffix = "";
                    }
                    // Example: alias b, field Name with actual name NAME_C and AS nm give b.NAME_C
                    // AS nm.
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_text, C_Expr.M_New_str(X_Parse, alias_prefix + actual_name + as_suffix).Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_text);
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_text);
                    if (AL4.AL4_system.Is_none(R_comma) == true)
                    {
                        AL4.AL4_object.Object_assign_hard_noincref(ref R_comma, C_Expr.M_New_str(X_Parse, ", ").Obj);
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_comma);
                    }
                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",") == false)
                    {
                        break; // Exit.
                    }
                }
            }
            catch (System.OutOfMemoryException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return;
            }
            finally
            {
                G_table.Clear();
                G_join.Clear();
                R_class.Ref_dec_hard();
                R_fun.Ref_dec_hard();
                R_idb_.Ref_dec_hard();
                R_table.Ref_dec_hard();
                G_names.Clear();
                G_names_b.Clear();
                R_text.Ref_dec_hard();
                R_comma.Ref_dec_hard();
                R_comment.Ref_dec_hard();
                R_agg.Ref_dec_hard();
                R_joined.Ref_dec_hard();
                R_tab.Ref_dec_hard();
                R_thatfield.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Parses SELECT [TOP n,] [DISTINCT [,]], then either (list) FROM ... or FROM ... (list),
        /// followed by an optional WHERE, GROUP BY ( ) and ORDER BY ( ). The list is parsed only
        /// after the tables are known, so a list written first is skipped and later re-read by
        /// moving the parser back.
        /// </summary>
        public static void M_recognize_SELECT(AL4.Ref_obj X_Parse, AL4.Ref_obj X_St)
        {
            AL4.Ref_obj R_class = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj R_fun = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj R_idb_ = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj R_top = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_top_sql = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_distinct = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_table = NoneObj_C_Table.hard_link;
            int Start_pos = 0;
            int Start_line = 0;
            int Cx = 0;
            int Depth = 0;
            AL4.DynAObjHard G_join = new AL4.DynAObjHard(St_join.NoneObj_St_join.hard_link);
            AL4.DynAObjHard G_table = new AL4.DynAObjHard(NoneObj_C_Table.hard_link);
            AL4.DynAStr G_names = new AL4.DynAStr();
            string distinct_txt = "";
            byte Aggregate_used = 0;
            string qualifier = "";
            string typed_name = "";
            int Found_at = 0;
            AL4.DynAStr G_names_b = new AL4.DynAStr();
            AL4.Ref_obj R_text = C_Expr.NoneObj_C_Expr.hard_link;
            bool Star_was = false;
            AL4.Ref_obj R_comma = C_Expr.NoneObj_C_Expr.hard_link;
            string comment_block = "";
            AL4.Ref_obj R_comment = C_Expr.NoneObj_C_Expr.hard_link;
            string aggregate_fun = "";
            string qualifier_dot = "";
            AL4.Ref_obj R_agg = C_Expr.NoneObj_C_Expr.hard_link;
            string actual_name = "";
            bool Renamed_expr = false;
            string as_suffix = "";
            string alias_prefix = "";
            AL4.Ref_obj R_joined = NoneObj_C_Table.hard_link;
            bool List_first = false;
            string tab_name = "";
            string alias = "";
            AL4.Ref_obj R_info = St_join.New();
            AL4.Ref_obj R_join = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_info_b = St_join.New();
            int After_pos = 0;
            int After_line = 0;
            AL4.Ref_obj R_tab = NoneObj_C_Table.hard_link;
            AL4.Ref_obj R_thatfield = C_Var.NoneObj_C_Var.hard_link;
            int Cx2 = 0;
            AL4.Ref_obj R_where = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_cond = C_Expr.NoneObj_C_Expr.hard_link;
            string Group_txt = "";
            string sep = "";
            AL4.DynAStr G_group = new AL4.DynAStr();
            string Order_txt = "";
            int Match_count = 0;
            string Field_name = "";
            string Next_ch = "";
            int Up_limit = 0;

            try
            {
                AL4.AL4_object.Object_assign_hard(ref R_class, ((C_Compiler)M_comp_of(X_Parse).Obj).F_Current_class.Obj);
                AL4.AL4_object.Object_assign_hard(ref R_fun, ((C_Compiler)M_comp_of(X_Parse).Obj).F_Current_fun.Obj);
                AL4.AL4_object.Object_assign_hard(ref R_idb_, ((C_Type)((C_Compiler)M_comp_of(X_Parse).Obj).F_Current_class.Obj).Do.M_Find_type("{DB}").Obj);
                // TOP takes an Int expression, converted with Int_sql like a field value, followed
                // by a required comma; " TOP " is appended to the head.
                if (((C_Parser)X_Parse.Obj).Do.M_Symbol("TOP") == true)
                {
                    ((C_Var)((C_Expr)((C_Expr)X_St.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj.write).F_Str_c += " TOP ";
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_top, C_Expr.M_Recognize_typed(X_Parse, 1 /* Int */).Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_top);
                    M_arrays_are_not_allowed(R_top, X_Parse);
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_top_sql, M_value_to_sql_string(1 /* Int */, R_top, R_idb_).Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_top_sql);
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_top_sql);
                    ((C_Parser)X_Parse.Obj).Do.M_Wait(",");
                }
                // DISTINCT becomes its own text item right after the head and any TOP value; a
                // comma after it is optional.
                if (((C_Parser)X_Parse.Obj).Do.M_Symbol("DISTINCT") == true)
                {
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_distinct, C_Expr.M_New_str(X_Parse, " DISTINCT ").Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_distinct);
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_distinct);
                    ((C_Parser)X_Parse.Obj).Do.M_Symbol(",");
                }
                AL4.AL4_object.Object_assign_hard(ref R_table, NoneObj_C_Table.hard_link.Obj);
                if (((C_Parser)X_Parse.Obj).Do.M_Symbol("(") == true)
                {
                    // The selected list is written before FROM: skip it, it is recognized after the tables are known.
                    Start_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                    Start_line = ((C_Parser)X_Parse.Obj).F_Line;
                    // The scan walks character by character from after the opening parenthesis,
                    // with Depth counting nested parentheses. A closing parenthesis that takes
                    // Depth below zero ends the list and is left unread for M_Wait. Double-quoted
                    // text is skipped with M_Skip_to, so parentheses inside it are not counted.
                    // Example: (a, COUNT(b) AS n) reaches Depth 1, then 0, and stops at the last
                    // parenthesis with -1. The bound caps the scan at about a million characters.
                    for (Cx = 0; Cx <= 1000000; Cx++)
                    {
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }
                        if (((C_Parser)X_Parse.Obj).Do.M_End_of_line() == true)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Fin();
                        }
                        Next_ch = ((C_Parser)X_Parse.Obj).Do.M_Next_char();
                        if (Next_ch == "\"")
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Skip_char();
                            ((C_Parser)X_Parse.Obj).Do.M_Skip_to("\"");
                            continue;
                        }
                        if (Next_ch == "(")
                        {
                            Depth++;
                        }
                        else if (Next_ch == ")")
                        {
                            Depth--;
                            if (Depth < 0)
                            {
                                break; // Exit.
                            }
                        }
                        ((C_Parser)X_Parse.Obj).Do.M_Skip_char();
                    }
                    // Lists and item links are set back to their empty or NONE state before the
                    // tables are read.
                    G_join.Delete_range(0, int.MaxValue);
                    G_table.Delete_range(0, int.MaxValue);
                    G_names.Delete_range(0, int.MaxValue);
                    G_names_b.Delete_range(0, int.MaxValue);
                    AL4.AL4_object.Object_assign_hard(ref R_text, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                    AL4.AL4_object.Object_assign_hard(ref R_comma, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                    AL4.AL4_object.Object_assign_hard(ref R_comment, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                    AL4.AL4_object.Object_assign_hard(ref R_agg, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                    AL4.AL4_object.Object_assign_hard(ref R_joined, NoneObj_C_Table.hard_link.Obj);
                    ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                    ((C_Parser)X_Parse.Obj).Do.M_Symbol(",");
                    // List_first records that the parser must return to Start_pos once the tables
                    // are known.
                    List_first = true;
                }
                ((C_Parser)X_Parse.Obj).Do.M_Wait("FROM");
                // FROM is required. The table, alias and join handling matches DELETE, except that
                // the comma after a table without alias is optional here.
                tab_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                AL4.AL4_object.Object_assign_hard(ref R_table, ((C_Type)R_class.Obj).Do.M_Find_table(tab_name).Obj);
                ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
                if (((C_Parser)X_Parse.Obj).Do.M_Next_is_letter() == true)
                {
                    alias = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",") == true)
                    {
                        G_table.Add(R_table);
                        AL4.AL4_object.Object_assign_hard(ref R_info, St_join.New().Obj);
                        ((St_join)R_info.Obj.write).f_Name_t = ((C_Table)R_table.Obj).F_Name_actual;
                        ((St_join)R_info.Obj.write).f_Alias_t = alias;
                        G_join.Add(R_info);
                        AL4.AL4_object.Object_assign_hard_noincref(ref R_join, M_recognize_joins(X_Parse, G_table, G_join).Obj);
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_join);
                        if (((C_Expr)R_join.Obj).F_Items_.Count == 0)
                        {
                            AL4.AL4_object.Object_assign_hard(ref R_join, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                        }
                    }
                }
                else
                {
                    G_table.Add(R_table);
                    AL4.AL4_object.Object_assign_hard(ref R_info_b, St_join.New().Obj);
                    ((St_join)R_info_b.Obj.write).f_Name_t = ((C_Table)R_table.Obj).F_Name_actual;
                    ((St_join)R_info_b.Obj.write).f_Alias_t = "";
                    G_join.Add(R_info_b);
                    ((C_Parser)X_Parse.Obj).Do.M_Symbol(",");
                }
                // After_pos and After_line hold the position following the FROM part, so parsing
                // can resume there after the list. Position and line are both moved because the
                // parser keeps them in separate fields.
                if (List_first == true)
                {
                    After_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                    After_line = ((C_Parser)X_Parse.Obj).F_Line;
                    ((C_Parser)X_Parse.Obj.write).F_Pos = Start_pos;
                    ((C_Parser)X_Parse.Obj.write).F_Line = Start_line;
                }
                else
                {
                    ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                }
                // G_names_b gets the actual column name of every field of every table in the
                // statement; ORDER BY uses it to find names present in more than one table.
                for (int I = 0, N = G_table.Count; I < N; I++)
                {
                    AL4.AL4_object.Object_assign_hard(ref R_tab, G_table.get_obj(I).Obj);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }

                    for (int K = 0, N1 = ((C_Type)((C_Table)R_tab.Obj).F_Base_.Obj).F_Field.Count; K < N1; K++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref R_thatfield, ((C_Type)((C_Table)R_tab.Obj).F_Base_.Obj).F_Field.get_obj(K).Obj);
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }

                        G_names_b.Add(((C_Table)R_tab.Obj).Do.M_Actual_field_name(((C_Var)R_thatfield.Obj).F_Names.get_str(0), X_Parse));
                    }
                }
                // Same * handling as the standalone list parser: one " * " item, the main table's
                // column names in G_names, and Star_was ending the list.
                if (((C_Parser)X_Parse.Obj).Do.M_Symbol("*") == true)
                {
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_text, C_Expr.M_New_str(X_Parse, " * ").Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_text);
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_text);
                    for (int K = 0, N1 = ((C_Type)((C_Table)R_table.Obj).F_Base_.Obj).F_Field.Count; K < N1; K++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref R_thatfield, ((C_Type)((C_Table)R_table.Obj).F_Base_.Obj).F_Field.get_obj(K).Obj);
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }

                        G_names.Add(((C_Table)R_table.Obj).Do.M_Actual_field_name(((C_Var)R_thatfield.Obj).F_Names.get_str(0), X_Parse));
                    }
                    Star_was = true;
                }
                AL4.AL4_object.Object_assign_hard(ref R_comma, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                Cx2 = ((C_Parser)X_Parse.Obj).F_Pos;
                Up_limit = ((C_Parser)X_Parse.Obj).Do.M_Last();
                for (; Cx2 <= Up_limit; Cx2++)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }

                    // Comment, separator and aggregate handling below follows
                    // M_list_selected_expressions.
                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol("--") == true)
                    {
                        if (M_ending_with_apostroph(X_Parse) == false)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Skip_to("\r\n");
                            if (((C_Parser)X_Parse.Obj).Do.M_End_of_line() == true)
                            {
                                ((C_Parser)X_Parse.Obj).Do.M_Fin();
                            }
                            continue;
                        }
                        comment_block = "\r\n" + "--" + ((C_Parser)X_Parse.Obj).Do.M_Skip_to("'");
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                        comment_block = comment_block + "'" + ((C_Parser)X_Parse.Obj).Do.M_Skip_to("'") + "'" + "\r\n";
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("'");
                        if (((C_Parser)X_Parse.Obj).Do.M_End_of_line() == true)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Fin();
                        }
                        AL4.AL4_object.Object_assign_hard(ref R_comment, C_Expr.New().Obj);
                        ((C_Expr)R_comment.Obj.write).F_Operation = 11 /* Constant_expression */;
                        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)R_comment.Obj.write).F_Var_arg, C_Var.New().Obj);
                        ((C_Var)((C_Expr)R_comment.Obj).F_Var_arg.Obj.write).F_Is_const = true;
                        ((C_Var)((C_Expr)R_comment.Obj).F_Var_arg.Obj.write).F_Str_c = comment_block;
                        ((C_Var)((C_Expr)R_comment.Obj).F_Var_arg.Obj.write).F_Line = 0;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)R_comment.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)((C_Parser)X_Parse.Obj).Do.M_Compiler().Obj).F_TYPE_STR.Obj);
                        ((C_Var)((C_Expr)R_comment.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_comment);
                        ((C_Expr)X_St.Obj.write).F_Items_.Add(R_comment);
                        continue;
                    }
                    if (Star_was == true)
                    {
                        break; // Exit.
                    }
                    if (AL4.AL4_system.Is_none(R_comma) == false)
                    {
                        ((C_Expr)X_St.Obj.write).F_Items_.Add(R_comma);
                    }
                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol("COUNT") == true)
                    {
                        aggregate_fun = "COUNT";
                    }
                    else if (((C_Parser)X_Parse.Obj).Do.M_Symbol("MAX") == true)
                    {
                        aggregate_fun = "MAX";
                    }
                    else if (((C_Parser)X_Parse.Obj).Do.M_Symbol("MIN") == true)
                    {
                        aggregate_fun = "MIN";
                    }
                    else if (((C_Parser)X_Parse.Obj).Do.M_Symbol("AVG") == true)
                    {
                        aggregate_fun = "AVG";
                    }
                    if ("".Equals(aggregate_fun) == false && ((C_Parser)X_Parse.Obj).Do.M_Symbol("(") == true)
                    {
                        Aggregate_used = 1;
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol("DISTINCT") == true)
                        {
                            distinct_txt = " DISTINCT ";
                        }
                        else
                        {
                            distinct_txt = "";
                        }
                        qualifier = "";
                        // R_joined starts as the main table and is replaced by the aliased table
                        // only when joins exist; the aggregate's field is then looked up in
                        // R_joined.
                        AL4.AL4_object.Object_assign_hard(ref R_joined, R_table.Obj);
                        if (G_join.Count > 1)
                        {
                            qualifier = M_wait_alias(X_Parse, G_join);
                            AL4.AL4_object.Object_assign_hard(ref R_joined, M_joined_table(qualifier, G_join, G_table).Obj);
                            qualifier_dot = qualifier + ".";
                        }
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol("*") == true)
                        {
                            AL4.AL4_object.Object_assign_hard_noincref(ref R_agg, C_Expr.M_New_str(X_Parse, aggregate_fun + "(" + distinct_txt + qualifier_dot + "*)").Obj);
                            ((C_Fun)R_fun.Obj).F_All_expr.Add(R_agg);
                        }
                        else
                        {
                            typed_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                            ((C_Type)((C_Table)R_joined.Obj).F_Base_.Obj).Do.M_Find_field(typed_name);
                            AL4.AL4_object.Object_assign_hard_noincref(ref R_agg, C_Expr.M_New_str(X_Parse, aggregate_fun + "(" + distinct_txt + qualifier_dot + ((C_Table)R_joined.Obj).Do.M_Actual_field_name(typed_name, X_Parse) + ")").Obj);
                            ((C_Fun)R_fun.Obj).F_All_expr.Add(R_agg);
                        }
                        ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("AS");
                        G_names.Add(((C_Parser)X_Parse.Obj).Do.M_Ident());
                        Found_at = G_names.IndexOf(G_names.get_str(G_names.Count - 1));
                        if (Found_at >= 0 && Found_at < G_names.Count - 1)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err("Duplicating selected value name: " + G_names.get_str(G_names.Count - 1));
                        }
                        if (AL4.AL4_system.Is_none(R_comma) == true)
                        {
                            AL4.AL4_object.Object_assign_hard_noincref(ref R_comma, C_Expr.M_New_str(X_Parse, ", ").Obj);
                            ((C_Fun)R_fun.Obj).F_All_expr.Add(R_comma);
                        }
                        C_Var Agg_var = (C_Var)((C_Expr)R_agg.Obj).F_Var_arg.Obj.write;
                        Agg_var.F_Str_c = Agg_var.F_Str_c + " AS " + G_names.get_str(G_names.Count - 1);
                        ((C_Expr)X_St.Obj.write).F_Items_.Add(R_agg);
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",") == true)
                        {
                            continue;
                        }
                        break; // Exit.
                    }
                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol("SQL") == true)
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                        AL4.AL4_object.Object_assign_hard_noincref(ref R_text,
                            C_Expr.M_Recognize_typed(X_Parse, 3 /* String */).Obj);
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_text);
                        M_arrays_are_not_allowed(R_text, X_Parse);
                        ((C_Expr)X_St.Obj.write).F_Items_.Add(R_text);
                        ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                        ((C_Parser)X_Parse.Obj).Do.M_Wait("AS");
                        G_names.Add(((C_Parser)X_Parse.Obj).Do.M_Ident());
                        Found_at = G_names.IndexOf(G_names.get_str(G_names.Count - 1));
                        if (Found_at >= 0 && Found_at < G_names.Count - 1)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err("Duplicating selected value name: " + G_names.get_str(G_names.Count - 1));
                        }
                        AL4.AL4_object.Object_assign_hard_noincref(ref R_text, C_Expr.M_New_str(X_Parse, " AS " + G_names.get_str(G_names.Count - 1)).Obj);
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_text);
                        ((C_Expr)X_St.Obj.write).F_Items_.Add(R_text);
                        if (AL4.AL4_system.Is_none(R_comma) == true)
                        {
                            AL4.AL4_object.Object_assign_hard_noincref(ref R_comma, C_Expr.M_New_str(X_Parse, ", ").Obj);
                            ((C_Fun)R_fun.Obj).F_All_expr.Add(R_comma);
                        }
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",") == true)
                        {
                            continue;
                        }
                        break; // Exit.
                    }
                    actual_name = "";
                    if (G_join.Count > 1)
                    {
                        alias_prefix = M_wait_alias(X_Parse, G_join) + ".";
                        AL4.AL4_object.Object_assign_hard(ref R_joined, M_joined_table(AL4.AL4_system.Substring(alias_prefix, 0, alias_prefix.Length - 1 - 1), G_join, G_table).Obj);
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol("*") == true)
                        {
                            typed_name = "*";
                            actual_name = "*";
                        }
                        else
                        {
                            typed_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                            actual_name = ((C_Table)R_joined.Obj).Do.M_Actual_field_name(typed_name, X_Parse);
                        }
                    }
                    else
                    {
                        alias_prefix = "";
                        typed_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                        actual_name = ((C_Table)R_table.Obj).Do.M_Actual_field_name(typed_name, X_Parse);
                    }
                    if ("*".Equals(typed_name) == false && ((C_Parser)X_Parse.Obj).Do.M_Symbol("AS") == true)
                    {
                        Renamed_expr = true;
                        G_names.Add(((C_Parser)X_Parse.Obj).Do.M_Ident());
                        Found_at = G_names.IndexOf(G_names.get_str(G_names.Count - 1));
                        if (Found_at >= 0 && Found_at < G_names.Count - 1)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err("Duplicating selected value name: " + G_names.get_str(G_names.Count - 1));
                        }
                    }
                    else
                    {
                        Renamed_expr = false;
                        G_names.Add(actual_name);
                    }
                    // A plain field name repeated without AS is reported, asking for an AS rename.
                    if ("*".Equals(typed_name) == false && G_names.IndexOf(G_names.get_str(G_names.Count - 1)) < G_names.Count - 1)
                    {
                        ((C_Parser)X_Parse.Obj).Do.M_Err("Field " + G_names.get_str(G_names.Count - 1) + " was already selected at least once, use AS name qualifier to rename output field name");
                    }
                    if (Renamed_expr == true)
                    {
                        as_suffix = " AS " + G_names.get_str(G_names.Count - 1);
                    }
                    else
                    {
                        as_suffix = "";
                    }
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_text, C_Expr.M_New_str(X_Parse, alias_prefix + actual_name + as_suffix).Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_text);
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_text);
                    if (AL4.AL4_system.Is_none(R_comma) == true)
                    {
                        AL4.AL4_object.Object_assign_hard_noincref(ref R_comma, C_Expr.M_New_str(X_Parse, ", ").Obj);
                        ((C_Fun)R_fun.Obj).F_All_expr.Add(R_comma);
                    }
                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",") == false)
                    {
                        break; // Exit.
                    }
                }
                ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                ((C_Parser)X_Parse.Obj).Do.M_Symbol(",");
                // After_line is assigned only in the list-first branch; a nonzero value makes the
                // parser jump forward past the FROM part already read.
                if (After_line > 0)
                {
                    ((C_Parser)X_Parse.Obj.write).F_Pos = After_pos;
                    ((C_Parser)X_Parse.Obj.write).F_Line = After_line;
                }
                // FROM text: CR LF "FROM T1 a " for table T1 with alias a, or CR LF "FROM T1  "
                // with an empty alias, whose extra space M_SQL_concat removes.
                AL4.AL4_object.Object_assign_hard_noincref(ref R_text,
                    C_Expr.M_New_str(X_Parse, "\r\n" + "FROM " + ((C_Table)R_table.Obj).F_Name_actual + " " + alias + " ").Obj);
                ((C_Fun)R_fun.Obj).F_All_expr.Add(R_text);
                ((C_Expr)X_St.Obj.write).F_Items_.Add(R_text);
                if (AL4.AL4_system.Is_none(R_join) == false)
                {
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_join);
                }
                ((C_Parser)X_Parse.Obj).Do.M_Symbol(",");
                // An optional comma may come first; WHERE adds its text and the condition parsed
                // against all joins and tables.
                if (((C_Parser)X_Parse.Obj).Do.M_Symbol("WHERE") == true)
                {
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_where, C_Expr.M_New_str(X_Parse, "\r\n" + "WHERE ").Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_where);
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_where);
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_cond, M_recognize_where(X_Parse, G_join, G_table).Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_cond);
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_cond);
                }
                // After WHERE, a comma must introduce GROUP or ORDER; anything else is reported
                // together with the M_Next20 text (+39).
                if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",") == true && ((C_Parser)X_Parse.Obj).Do.M_Next_symbol("GROUP") == false && ((C_Parser)X_Parse.Obj).Do.M_Next_symbol("ORDER") == false)
                {
                    ((C_Parser)X_Parse.Obj).Do.M_Err(
                        AL4.AL4_system.Localize_str[First_localize_item + 39] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
                }
                // GROUP BY (names): each name must be an output name in G_names. Names are written
                // as given, separated by ", ", and kept in G_group for the ORDER BY check.
                // Example: GROUP BY (a, b) gives CR LF "GROUP BY a, b".
                if (((C_Parser)X_Parse.Obj).Do.M_Symbol("GROUP") == true)
                {
                    ((C_Parser)X_Parse.Obj).Do.M_Wait("BY");
                    ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                    Group_txt = "\r\n" + "GROUP BY ";
                    sep = "";
                    Cx2 = ((C_Parser)X_Parse.Obj).F_Pos;
                    Up_limit = ((C_Parser)X_Parse.Obj).Do.M_Last();
                    for (; Cx2 <= Up_limit; Cx2++)
                    {
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }

                        typed_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                        if (G_names.Contains(typed_name) == false)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(
                                AL4.AL4_system.Localize_str[First_localize_item + 40] + " " + typed_name + " " + AL4.AL4_system.Localize_str[First_localize_item + 41]);
                        }
                        Group_txt = Group_txt + sep + typed_name;
                        G_group.Add(typed_name);
                        sep = ", ";
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",") == false)
                        {
                            break; // Exit.
                        }
                    }
                    ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_text, C_Expr.M_New_str(X_Parse, Group_txt).Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_text);
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_text);
                    // After GROUP BY a comma must lead to ORDER; without a comma the statement
                    // ends here and no ORDER BY is read.
                    if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",") == true)
                    {
                        if (((C_Parser)X_Parse.Obj).Do.M_Next_symbol("ORDER") == false)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item + 42]);
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                // ORDER BY (names [DESC]): a name may not carry an alias qualifier and may not be
                // one of the GROUP BY names. It must be an output name unless G_names holds *,
                // which an alias.* item adds.
                if (((C_Parser)X_Parse.Obj).Do.M_Symbol("ORDER") == true)
                {
                    ((C_Parser)X_Parse.Obj).Do.M_Wait("BY");
                    ((C_Parser)X_Parse.Obj).Do.M_Wait("(");
                    Order_txt = "\r\n" + "ORDER BY ";
                    sep = "";
                    Cx2 = ((C_Parser)X_Parse.Obj).F_Pos;
                    Up_limit = ((C_Parser)X_Parse.Obj).Do.M_Last();
                    for (; Cx2 <= Up_limit; Cx2++)
                    {
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }

                        typed_name = ((C_Parser)X_Parse.Obj).Do.M_Ident();
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol(".") == true)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(
                                AL4.AL4_system.Localize_str[First_localize_item + 43]);
                        }
                        if (G_group.Contains(typed_name) == true)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(
                                AL4.AL4_system.Localize_str[First_localize_item + 44]);
                        }
                        if (G_names.Contains(typed_name) == false && G_names.Contains("*") == false)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(
                                AL4.AL4_system.Localize_str[First_localize_item + 45] + " " + typed_name + " " + AL4.AL4_system.Localize_str[First_localize_item + 46]);
                        }
                        // Match_count counts, ignoring case through M_Lower, how many columns
                        // across all statement tables share the name; two or more is reported as
                        // ambiguous (+47). Example: tables T1 and T2 that both have a column ID
                        // make ORDER BY (ID) fail.
                        Match_count = 0;
                        for (int K = 0, N = G_names_b.Count; K < N; K++)
                        {
                            Field_name = G_names_b.get_str(K);
                            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                            {
                                AL4.AL4_system.check_long_operation();
                            }

                            if (C_String_functions.M_Lower(typed_name).Equals(C_String_functions.M_Lower(Field_name)) == true)
                            {
                                Match_count += 1;
                            }
                        }
                        if (Match_count > 1)
                        {
                            ((C_Parser)X_Parse.Obj).Do.M_Err(
                                AL4.AL4_system.Localize_str[First_localize_item + 47] +
                                ": " + typed_name);
                        }
                        Order_txt = Order_txt + sep + typed_name;
                        // DESC or DESCENDANT appends " DESC"; otherwise no direction is written.
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol("DESC") == true || ((C_Parser)X_Parse.Obj).Do.M_Symbol("DESCENDANT") == true)
                        {
                            Order_txt = Order_txt + " DESC";
                        }
                        sep = ", ";
                        if (((C_Parser)X_Parse.Obj).Do.M_Symbol(",") == false)
                        {
                            break; // Exit.
                        }
                    }
                    ((C_Parser)X_Parse.Obj).Do.M_Wait(")");
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_text, C_Expr.M_New_str(X_Parse, Order_txt).Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_text);
                    ((C_Expr)X_St.Obj.write).F_Items_.Add(R_text);
                }
            }
            catch (System.OutOfMemoryException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return;
            }
            finally
            {
                R_class.Ref_dec_hard();
                R_fun.Ref_dec_hard();
                R_idb_.Ref_dec_hard();
                R_top.Ref_dec_hard();
                R_top_sql.Ref_dec_hard();
                R_distinct.Ref_dec_hard();
                R_table.Ref_dec_hard();
                G_join.Clear();
                G_table.Clear();
                G_names.Clear();
                G_names_b.Clear();
                R_text.Ref_dec_hard();
                R_comma.Ref_dec_hard();
                R_comment.Ref_dec_hard();
                R_agg.Ref_dec_hard();
                R_joined.Ref_dec_hard();
                R_info.Ref_dec_hard();
                R_join.Ref_dec_hard();
                R_info_b.Ref_dec_hard();
                R_tab.Ref_dec_hard();
                R_thatfield.Ref_dec_hard();
                R_where.Ref_dec_hard();
                R_cond.Ref_dec_hard();
                G_group.Clear();
            }
        }

        /// <summary>
        /// Method recognizes single name of table alias
        /// </summary>
        public static string M_wait_alias(AL4.Ref_obj X_Parse, AL4.ArrayObjHard X_Join)
        {
            // Reads an identifier and reports it with the M_Next20 text (+48) when it is not an
            // alias in X_Join, then requires a dot; the returned alias has no dot.
            string Result = "";
            Result = ((C_Parser)X_Parse.Obj).Do.M_Ident();
            if (M_is_alias(Result, X_Join) == false)
            {
                ((C_Parser)X_Parse.Obj).Do.M_Err(
                    AL4.AL4_system.Localize_str[First_localize_item + 48] + ": " + Result + " " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
            }
            ((C_Parser)X_Parse.Obj).Do.M_Wait(".");
            return Result;
        }

        /// <summary>
        /// Method converts value of X_Value to SQL value string, expects the base data type bool, int, real, str or date_time or array of one of this
        /// types.
        /// </summary>
        public static AL4.Ref_obj M_value_to_sql_string(
            byte X_Kind, AL4.Ref_obj X_Value, AL4.Ref_obj X_Idb)
        {

            // Wraps X_Value in a Call_function expression whose function converts the value to SQL
            // text for kind X_Kind; the function is looked up by name on X_Idb.
            AL4.Ref_obj Result = C_Expr.NoneObj_C_Expr.hard_link;

            try
            {
                // The call expression is owned by X_Value through Owned_by and has X_Value as its
                // only argument item.
                AL4.AL4_object.Object_assign_hard(ref Result, C_Expr.New().Owned_by(X_Value).Obj);
                ((C_Expr)Result.Obj.write).F_Operation = 2 /* Call_function */;
                ((C_Expr)Result.Obj.write).F_Items_.Add(X_Value);
                // Kinds 1, 4 and 6 share Int_sql. Kind 2 uses Real_sql only when the value's own
                // type is Real, so an Int value for a Real field goes through Int_sql. Kind 7 uses
                // Date_sql. Any other kind leaves F_Fun_ as C_Expr.New set it, which
                // M_check_conversion_fun tests with Is_none.
                switch (X_Kind)
                {
                    case 0 /* Bool */:
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Fun_, ((C_Type)X_Idb.Obj).Do.M_Find_fun("Bool_sql", true).Obj);
                        break;
                    case 1 /* Int */:
                    case 4:
                    case 6:
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Fun_, ((C_Type)X_Idb.Obj).Do.M_Find_fun("Int_sql", true).Obj);
                        break;
                    case 2 /* Real */:
                        if (((C_Type)((C_Expr)X_Value.Obj).Do.M_Type_expr().Obj).F_Kind == 2 /* Real */)
                        {
                            AL4.AL4_object.Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Fun_, ((C_Type)X_Idb.Obj).Do.M_Find_fun("Real_sql", true).Obj);
                        }
                        else
                        {
                            AL4.AL4_object.Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Fun_, ((C_Type)X_Idb.Obj).Do.M_Find_fun("Int_sql", true).Obj);
                        }
                        break;
                    case 3 /* String */:
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Fun_, ((C_Type)X_Idb.Obj).Do.M_Find_fun("Str_sql", true).Obj);
                        break;
                    case 7 /* Obj */:
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Fun_, ((C_Type)X_Idb.Obj).Do.M_Find_fun("Date_sql", true).Obj);
                        break;
                    default:
                        break;
                }
                return Result;
            }
            catch (System.OutOfMemoryException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return C_Expr.NoneObj_C_Expr.hard_link;
            }
        }

        /// <summary>
        /// Checks if conversion subtitution function exists
        /// </summary>
        public static void M_check_conversion_fun(AL4.Ref_obj X_Conv, AL4.Ref_obj X_Type, AL4.Ref_obj X_Parse)
        {
            // Reports a conversion call whose F_Fun_ is NONE, naming the target type's whole name
            // (+49).
            if (AL4.AL4_system.Is_none(((C_Expr)X_Conv.Obj).F_Fun_) == true)
            {
                ((C_Parser)X_Parse.Obj).Do.M_Err(
                    AL4.AL4_system.Localize_str[First_localize_item + 49] + ": " + ((C_Type)X_Type.Obj).Do.M_Whole_name());
            }
        }

        /// <summary>
        /// Method all types of prepared objects insert to sql objects holding one sql text constant
        /// </summary>
        public static AL4.Ref_obj M_direct_right_value(AL4.Ref_obj X_R, AL4.Ref_obj X_Parse, AL4.Ref_obj X_Idb)
        {
            // Parses one value for field X_R, checks its type against the field and returns either
            // the raw value, for an array field, or the value wrapped in its conversion call. Type
            // errors are reported with the parser moved back to At_pos, the value's start, and
            // restored afterwards so parsing resumes after the expression.
            AL4.Ref_obj Result = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_fun = C_Fun.NoneObj_C_Fun.hard_link;
            int At_pos = 0;
            AL4.Ref_obj R_value = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_type = C_Type.NoneObj_C_Type.hard_link;
            int Saved_pos_blob = 0;
            int Saved_pos_real = 0;
            int Saved_pos_date = 0;

            try
            {
                AL4.AL4_object.Object_assign_hard(ref R_fun, ((C_Compiler)M_comp_of(X_Parse).Obj).F_Current_fun.Obj);
                At_pos = ((C_Parser)X_Parse.Obj).F_Pos;
                // Kind 7 fields take any expression whose type is kind 7 and carries the name
                // {date_time}.
                if (((C_Type)((C_Var)X_R.Obj).F_Type_.Obj).F_Kind == 7 /* Obj */)
                {
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_value, C_Expr.M_Recognize(X_Parse).Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_value);
                    AL4.AL4_object.Object_assign_hard(ref R_type, ((C_Expr)R_value.Obj).Do.M_Type_expr().Obj);
                    if (((C_Type)R_type.Obj).F_Kind != 7 /* Obj */ || ((C_Type)R_type.Obj).F_Names.Contains("{date_time}") == false)
                    {
                        Saved_pos_date = ((C_Parser)X_Parse.Obj).F_Pos;
                        try
                        {
                            ((C_Parser)X_Parse.Obj.write).F_Pos = At_pos;
                            ((C_Parser)X_Parse.Obj).Do.M_Err(
                                AL4.AL4_system.Localize_str[First_localize_item + 50] + " " +
                            ((C_Type)R_type.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[First_localize_item + 51] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
                        }
                        finally
                        {
                            ((C_Parser)X_Parse.Obj.write).F_Pos = Saved_pos_date;
                        }
                    }
                }
                else
                if (((C_Type)((C_Var)X_R.Obj).F_Type_.Obj).F_Kind == 2 /* Real */)
                {
                    // Real fields accept Int or Real expressions; the value's own kind later picks
                    // Int_sql or Real_sql.
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_value, C_Expr.M_Recognize(X_Parse).Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_value);
                    if (AL4.AL4_system.ArrayContains(new byte[] { 1 /* Int */, 2 /* Real */ }
                    , ((C_Type)((C_Expr)R_value.Obj).Do.M_Type_expr().Obj).F_Kind) == false)
                    {
                        Saved_pos_real = ((C_Parser)X_Parse.Obj).F_Pos;
                        try
                        {
                            ((C_Parser)X_Parse.Obj.write).F_Pos = At_pos;
                            ((C_Parser)X_Parse.Obj).Do.M_Err(
                                AL4.AL4_system.Localize_str[First_localize_item + 52] + " " +
                                ((C_Type)((C_Expr)R_value.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[First_localize_item + 53] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
                        }
                        finally
                        {
                            ((C_Parser)X_Parse.Obj.write).F_Pos = Saved_pos_real;
                        }
                    }
                }
                else
                if (((C_Type)((C_Var)X_R.Obj).F_Type_.Obj).F_Kind == 6 && ((C_Var)X_R.Obj).F_Is_array == true)
                {
                    // An array field of kind 6 needs a value of kind 5 carrying the name {Blob}.
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_value, C_Expr.M_Recognize(X_Parse).Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_value);
                    AL4.AL4_object.Object_assign_hard(ref R_type, ((C_Expr)R_value.Obj).Do.M_Type_expr().Obj);
                    if (((C_Type)R_type.Obj).F_Kind != 5 || ((C_Type)R_type.Obj).F_Names.Contains("{Blob}") == false)
                    {
                        Saved_pos_blob = ((C_Parser)X_Parse.Obj).F_Pos;
                        try
                        {
                            ((C_Parser)X_Parse.Obj.write).F_Pos = At_pos;
                            ((C_Parser)X_Parse.Obj).Do.M_Err(
                                AL4.AL4_system.Localize_str[First_localize_item + 54] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
                        }
                        finally
                        {
                            ((C_Parser)X_Parse.Obj.write).F_Pos = Saved_pos_blob;
                        }
                    }
                }
                else
                if (AL4.AL4_system.ArrayContains(new byte[] { 6, 1 /* Int */ }
                , ((C_Type)((C_Var)X_R.Obj).F_Type_.Obj).F_Kind) == true)
                {
                    // Non-array kind 6 and Int fields are parsed as Int expressions; any other
                    // kind is parsed typed by the field's own kind.
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_value, C_Expr.M_Recognize_typed(X_Parse, 1 /* Int */).Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_value);
                }
                else
                {
                    AL4.AL4_object.Object_assign_hard_noincref(ref R_value, C_Expr.M_Recognize_typed(X_Parse, ((C_Type)((C_Var)X_R.Obj).F_Type_.Obj).F_Kind).Obj);
                    ((C_Fun)R_fun.Obj).F_All_expr.Add(R_value);
                }
                M_arrays_are_not_allowed(R_value, X_Parse);
                // Array fields return the value unconverted. Object_assign_hard is used because
                // R_value is released in finally, so Result needs a reference of its own.
                if (((C_Var)X_R.Obj).F_Is_array == true)
                {
                    AL4.AL4_object.Object_assign_hard(ref Result, R_value.Obj);
                    return Result;
                }
                // Other fields get the value wrapped in its conversion call, and the call's
                // function is checked at once.
                AL4.AL4_object.Object_assign_hard_noincref(ref Result, M_value_to_sql_string(((C_Type)((C_Var)X_R.Obj).F_Type_.Obj).F_Kind, R_value, X_Idb).Obj);
                M_check_conversion_fun(Result, ((C_Var)X_R.Obj).F_Type_, X_Parse);
                return Result;
            }
            catch (System.OutOfMemoryException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return C_Expr.NoneObj_C_Expr.hard_link;
            }
            finally
            {
                R_fun.Ref_dec_hard();
                R_value.Ref_dec_hard();
                R_type.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Method compares two strings and gives first position that differs.
        /// </summary>
        public static string M_first_diff_char(string X_A, string X_B)
        {
            // Compares X_A and X_B symbol by symbol over X_A's length. At the first difference it
            // returns the index followed, in parentheses, by slices of both strings from that
            // index separated by " ....... ". It returns an empty string when no index of X_A
            // differs, including when X_A is a prefix of X_B.
            string Result = "";
            int I = 0;
            int Up_limit = X_A.Length - 1;
            for (I = 0; I <= Up_limit; I++)
            {
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                {
                    AL4.AL4_system.check_long_operation();
                }

                if (AL4.AL4_system.Single_symbol(X_B, I).Equals(
                    AL4.AL4_system.Single_symbol(X_A, I)) == false)
                {
                    Result = AL4.AL4_system.Str(I) + "(" + AL4.AL4_system.Substring(X_A, I, I + 20) + " ....... " + AL4.AL4_system.Substring(X_B, I, I + 20) + ")";
                    return Result;
                }
            }
            return Result;
        }

        public static string M_encode_all_non_printable(string X_S)
        {
            // Characters that compare between space and U+007F inclusive are copied; any other
            // character becomes # followed by Str of its M_Ord value. The test uses
            // string.CompareTo, which compares by the current culture.
            string Result = "";
            int I = 0;
            try
            {
                int Up_limit = X_S.Length - 1;
                for (I = 0; I <= Up_limit; I++)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }

                    if (AL4.AL4_system.Single_symbol(X_S, I).CompareTo(" ") >= 0 && AL4.AL4_system.Single_symbol(X_S, I).CompareTo("\u007f") <= 0)
                    {
                        Result = Result + AL4.AL4_system.Single_symbol(X_S, I);
                        continue;
                    }
                    Result = Result + "#" + AL4.AL4_system.Str(
                        C_String_functions.M_Ord(AL4.AL4_system.Single_symbol(X_S, I)));

                }
                return Result;
            }
            catch (System.OutOfMemoryException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return "";
            }
        }

        public static AL4.Ref_obj M_recognize_where(
                AL4.Ref_obj X_Parse, AL4.ArrayObjHard X_Join, AL4.ArrayObjHard X_Tables)
        {
            // Makes the first entry of X_Tables the host for condition parsing. Its F_parser, its
            // F_joins (clones of X_Join, in order), its F_tables_ (every entry of X_Tables) and
            // its F_idb_ (the {DB} type) are replaced, then its M_recognize_sql_condition parses
            // the condition. X_Tables must have at least one entry. Because the host state is
            // rebuilt on each call, a join's ON condition sees only the tables read so far.
            AL4.Ref_obj Result = C_Expr.NoneObj_C_Expr.hard_link;
            AL4.Ref_obj R_table = NoneObj_C_Table.hard_link;
            int I = 0;
            AL4.Ref_obj R_table2 = NoneObj_C_Table.hard_link;

            try
            {
                AL4.AL4_object.Object_assign_hard(ref R_table, X_Tables.get_obj(0).Obj);
                AL4.AL4_object.Object_assign_hard(ref ((C_Table)R_table.Obj.write).F_parser, X_Parse.Obj);
                ((C_Table)R_table.Obj).F_joins.Clear();
                int Up_limit = X_Join.Count - 1;
                for (I = 0; I <= Up_limit; I++)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }

                    ((C_Table)R_table.Obj.write).F_joins.Add(((AL4.Structure_any)X_Join.get_obj(I).Obj).Clone());
                }
                ((C_Table)R_table.Obj).F_tables_.Clear();
                int Table_count = X_Tables.Count;
                for (int Table_index = 0; Table_index < Table_count; Table_index++)
                {
                    AL4.AL4_object.Object_assign_hard(ref R_table2, X_Tables.get_obj(Table_index).Obj);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    ((C_Table)R_table.Obj.write).F_tables_.Add(R_table2);
                }
                AL4.AL4_object.Object_assign_weak(ref ((C_Table)R_table.Obj.write).F_idb_, ((C_Type)((C_Compiler)M_comp_of(X_Parse).Obj).F_Current_class.Obj).Do.M_Find_type("{DB}").Obj);
                // The condition's reference is stored with noincref and passed on to the caller
                // the same way.
                AL4.AL4_object.Object_assign_hard_noincref(ref Result, ((C_Table)R_table.Obj).Do.M_recognize_sql_condition().Obj);
                return Result;
            }
            catch (System.OutOfMemoryException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return C_Expr.NoneObj_C_Expr.hard_link;
            }
            finally
            {
                R_table.Ref_dec_hard();
                R_table2.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Returns at once for an expression that is not an array. For an array it reports the
        /// error (+64) with the parser moved to the expression's F_At_pos, so the message shows the
        /// expression, then restores the position.
        /// </summary>
        public static void M_arrays_are_not_allowed(AL4.Ref_obj X_Scalar, AL4.Ref_obj X_Parse)
        {
            if (((C_Expr)X_Scalar.Obj).Do.M_Is_array() == false)
            {
                return;
            }
            int At = ((C_Parser)X_Parse.Obj).F_Pos;
            try
            {
                ((C_Parser)X_Parse.Obj.write).F_Pos = ((C_Expr)X_Scalar.Obj).F_At_pos;
                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[First_localize_item + 64] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
            }
            finally
            {
                ((C_Parser)X_Parse.Obj.write).F_Pos = At;
            }
        }

        /// <summary>
        /// Method compares expected string and full recognized expression.
        /// </summary>
        public static string M_SQL_compare(AL4.Ref_obj X_E, string X_Pat)
        {
            // Renders X_E with M_SQL_concat and compares it with X_Pat symbol by symbol up to the
            // longer length. At the first difference it returns the text before it, " >>>>>>>>>>
            // ", the rest of the rendered text, " !!!!!===== " and the rest of the pattern. An
            // empty string means no difference was found.
            string Result = "";
            string Got = "";
            int Max_len = 0;
            int I = 0;
            Got = M_SQL_concat(X_E);
            Max_len = Got.Length;
            if (Max_len < X_Pat.Length)
            {
                Max_len = X_Pat.Length;
            }
            for (I = 0; I <= Max_len; I++)
            {
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                {
                    AL4.AL4_system.check_long_operation();
                }

                if (AL4.AL4_system.Single_symbol(X_Pat, I).Equals(
                    AL4.AL4_system.Single_symbol(Got, I)) == false)
                {
                    Result = AL4.AL4_system.Substring(Got, 0, I - 1) + " >>>>>>>>>> " + AL4.AL4_system.Substring(Got, I, Got.Length - 1) + " !!!!!===== " + AL4.AL4_system.Substring(X_Pat, I, X_Pat.Length - 1);
                    return Result;
                }
            }
            return Result;
        }

        /// <summary>
        /// Method concatenates sql expression to printable form
        /// </summary>
        public static string M_SQL_concat(AL4.Ref_obj X_E)
        {
            // The guard runs before Recursion_counter is raised, and the finally block lowers the
            // counter, so each nested call for an inner concat counts one level. Past
            // Max_recursion_deep a TooDeepRecursionException is thrown.
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter += 1;
            string Result = "";
            AL4.Ref_obj R_item = C_Expr.NoneObj_C_Expr.hard_link;
            int I = 0;
            int Start_index = 0;
            int End_index = 0;
            try
            {
                // A constant, or any expression whose F_Var_arg has string kind, returns its
                // F_Str_c as is.
                if (((C_Expr)X_E.Obj).F_Operation == 11 /* Constant_expression */ || ((C_Type)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 3 /* String */)
                {
                    Result = ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Str_c;
                    return Result;
                }
                // Anything else that is not a non-empty Concat with sign FF renders as an empty
                // string.
                if (((C_Expr)X_E.Obj).F_Operation != 1 /* Concat */ || ((C_Expr)X_E.Obj).F_Sign != 20 /* FF */ || ((C_Expr)X_E.Obj).F_Items_.Count == 0)
                {
                    return Result;
                }
                int Item_count = ((C_Expr)X_E.Obj).F_Items_.Count;
                for (int Item_index = 0; Item_index < Item_count; Item_index++)
                {
                    AL4.AL4_object.Object_assign_hard(ref R_item, ((C_Expr)X_E.Obj).F_Items_.get_obj(Item_index).Obj);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    // Items render in this way: a nested FF concat recursively, a string constant
                    // verbatim, a conversion call through the matching M_..._sql helper on its
                    // first argument, and anything else as an unknown: marker with operation,
                    // function name and string value.
                    if (((C_Expr)R_item.Obj).F_Operation == 1 /* Concat */ && ((C_Expr)R_item.Obj).F_Sign == 20 /* FF */)
                    {
                        Result = Result + M_SQL_concat(R_item);
                        continue;
                    }
                    if (((C_Expr)R_item.Obj).F_Operation == 11 /* Constant_expression */ && ((C_Type)((C_Var)((C_Expr)R_item.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 3 /* String */)
                    {
                        Result = Result + ((C_Var)((C_Expr)R_item.Obj).F_Var_arg.Obj).F_Str_c;
                        continue;
                    }
                    if (((C_Expr)R_item.Obj).F_Operation == 2 /* Call_function */ && ((C_Fun)((C_Expr)R_item.Obj).F_Fun_.Obj).F_Names.Contains("Bool_sql") == true)
                    {
                        Result = Result + M_bool_sql(((C_Expr)R_item.Obj).F_Items_.get_obj(0));
                        continue;
                    }
                    if (((C_Expr)R_item.Obj).F_Operation == 2 /* Call_function */ && ((C_Fun)((C_Expr)R_item.Obj).F_Fun_.Obj).F_Names.Contains("Int_sql") == true)
                    {
                        Result = Result + M_int_sql(
                            ((C_Expr)R_item.Obj).F_Items_.get_obj(0));
                        continue;
                    }
                    if (((C_Expr)R_item.Obj).F_Operation == 2 /* Call_function */ && ((C_Fun)((C_Expr)R_item.Obj).F_Fun_.Obj).F_Names.Contains("Real_sql") == true)
                    {
                        Result = Result + M_real_sql(((C_Expr)R_item.Obj).F_Items_.get_obj(0));
                        continue;
                    }
                    if (((C_Expr)R_item.Obj).F_Operation == 2 /* Call_function */ && ((C_Fun)((C_Expr)R_item.Obj).F_Fun_.Obj).F_Names.Contains("Str_sql") == true)
                    {
                        Result = Result + M_str_sql(((C_Expr)R_item.Obj).F_Items_.get_obj(0));
                        continue;
                    }
                    if (((C_Expr)R_item.Obj).F_Operation == 2 /* Call_function */ && ((C_Fun)((C_Expr)R_item.Obj).F_Fun_.Obj).F_Names.Contains("Date_sql") == true)
                    {
                        Result = Result + M_date_sql(
                            ((C_Expr)R_item.Obj).F_Items_.get_obj(0));
                        continue;
                    }
                    Result = Result + "unknown:" + C_Expr.Names_E_operation[(int)((C_Expr)R_item.Obj).F_Operation] + ";" + ((C_Fun)((C_Expr)R_item.Obj).F_Fun_.Obj).F_Names.get_str(0) + ";" + ((C_Var)((C_Expr)R_item.Obj).F_Var_arg.Obj).F_Str_c + " ";
                }
                // The whitespace cleanup runs backwards from the second-to-last index, so each
                // two-character window fits and removals only touch text already scanned. Two
                // spaces, or LF followed by a space, lose their second character, and CR LF
                // becomes one space. Example: "UPDATE  T1" becomes "UPDATE T1", and A CR LF B
                // becomes "A B". M_Trim is applied last.
                Start_index = Result.Length - 2;
                End_index = 0;
                --End_index;
                for (I = Start_index; I > End_index; I--)
                {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }
                    if (AL4.AL4_system.ArrayContains(new string[] { "  ", "\n" + " " }, AL4.AL4_system.Substring(Result, I, I + 1)) == true)
                    {
                        Result = AL4.AL4_system.Substring(Result, 0, I) + AL4.AL4_system.Substring(Result, I + 2, Result.Length - 1);
                        continue;
                    }
                    if (AL4.AL4_system.CompareSubstrWithStr(Result, I, I + 1, "\r\n") == 0)
                    {
                        Result = AL4.AL4_system.Substring(Result, 0, I - 1) + " " + AL4.AL4_system.Substring(Result, I + 2, Result.Length - 1);
                    }
                }
                Result = C_String_functions.M_Trim(Result);
                return Result;
            }
            catch (System.OutOfMemoryException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return "";
            }
            catch (AL4.TooDeepRecursionException e)
            {
                // Both exception kinds are rethrown below the outermost level, so only the
                // outermost call returns an empty string.
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return "";
            }
            finally
            {
                AL4.AL4_system.Recursion_counter -= 1;
                R_item.Ref_dec_hard();
            }
        }

        /// <summary>
        /// String version of bool_sql
        /// </summary>
        public static string M_bool_sql(AL4.Ref_obj X_V)
        {
            // Renders a Bool constant argument with Str; any other argument prints the placeholder
            // Bool_sql(?).
            string Result = "";
            if (((C_Expr)X_V.Obj).F_Operation == 11 /* Constant_expression */ && ((C_Type)((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 0 /* Bool */)
            {
                Result = AL4.AL4_system.Str(((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Bool_c);
            }
            else
            {
                Result = "Bool_sql(?)";
            }
            return Result;
        }

        /// <summary>
        /// String version of int_sql
        /// </summary>
        public static string M_int_sql(AL4.Ref_obj X_V)
        {
            // Only a constant of kind 1 prints its value; constants of kinds 4 and 6, and computed
            // values, give Int_sql(?).
            string Result = "";
            if (((C_Expr)X_V.Obj).F_Operation == 11 /* Constant_expression */ && ((C_Type)((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 1 /* Int */)
            {
                Result = AL4.AL4_system.Str(((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Int_c);
            }
            else
            {
                Result = "Int_sql(?)";
            }
            return Result;
        }

        /// <summary>
        /// The value is not printed: the result is a placeholder built from Real_sql(?, the
        /// argument's operation name, a semicolon and its type kind name, then a closing
        /// parenthesis.
        /// </summary>
        public static string M_real_sql(AL4.Ref_obj X_V)
        {
            string Result = "";
            Result = "Real_sql(?" + C_Expr.Names_E_operation[(int)((C_Expr)X_V.Obj).F_Operation] + ";" + C_Type.Names_E_kind_type[(int)((C_Type)((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind] + ")";
            return Result;
        }

        /// <summary>
        /// A string constant is printed between single quotes exactly as stored; other arguments
        /// give Str_sql(?).
        /// </summary>
        public static string M_str_sql(AL4.Ref_obj X_V)
        {
            string Result = "";
            if (((C_Expr)X_V.Obj).F_Operation == 11 /* Constant_expression */ && ((C_Type)((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 3 /* String */)
            {
                Result = "'" + ((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Str_c + "'";
            }
            else
            {
                Result = "Str_sql(?)";
            }
            return Result;
        }

        /// <summary>
        /// String version of date_sql
        /// </summary>
        public static string M_date_sql(AL4.Ref_obj X_V)
        {
            // A call to a function named Date with three items prints their integer values as
            // 'a/b/c'; for example, items 1, 2 and 3 give '1/2/3'. Other calls give a Date_sql(?
            // placeholder describing the first item, or 'UNKNOWN';'BOOL';0 when there are no
            // items.
            string Result = "";
            if (((C_Expr)X_V.Obj).F_Operation == 2 /* Call_function */ && ((C_Fun)((C_Expr)X_V.Obj).F_Fun_.Obj).F_Names.Contains("Date") == true && ((C_Expr)X_V.Obj).F_Items_.Count == 3)
            {
                Result = "'" + AL4.AL4_system.Str(((C_Var)((C_Expr)((C_Expr)X_V.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Int_c) + "/" + AL4.AL4_system.Str(
                    ((C_Var)((C_Expr)((C_Expr)X_V.Obj).F_Items_.get_obj(1).Obj).F_Var_arg.Obj).F_Int_c) + "/" + AL4.AL4_system.Str(
                    ((C_Var)((C_Expr)((C_Expr)X_V.Obj).F_Items_.get_obj(2).Obj).F_Var_arg.Obj).F_Int_c) + "'";
            }
            else
            {
                if (((C_Expr)X_V.Obj).F_Items_.Count > 0)
                {
                    Result = "Date_sql(?" + C_Expr.Names_E_operation[(int)((C_Expr)X_V.Obj).F_Operation] + ";" + ((C_Fun)((C_Expr)X_V.Obj).F_Fun_.Obj).Do.M_Whole_name() + "(" + C_Expr.Names_E_operation[(int)((C_Expr)((C_Expr)X_V.Obj).F_Items_.get_obj(0).Obj).F_Operation] + ";" + C_Type.Names_E_kind_type[(int)((C_Type)((C_Var)((C_Expr)((C_Expr)X_V.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind]
                     + ";" + AL4.AL4_system.Str(((C_Var)((C_Expr)((C_Expr)X_V.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Int_c) + "))";
                }
                else
                {
                    Result = "Date_sql(?" + C_Expr.Names_E_operation[(int)((C_Expr)X_V.Obj).F_Operation] + ";" + ((C_Fun)((C_Expr)X_V.Obj).F_Fun_.Obj).Do.M_Whole_name() + "('UNKNOWN';'BOOL';0))";
                }
            }
            return Result;
        }

    }
}
