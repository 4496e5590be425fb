/*
 * Compile-time checks and lookups for a type under compilation. They walk the base-type chain to
 * find shadowed or clashing field names and to test ancestry, parse a table declaration from its
 * stored source position, add a default constructor, and report features whose modifier is not
 * declared. They also choose between exact and lowercase name matching, search constants through
 * imports, and detect recursion in methods and in structure nesting. Several methods point the
 * compiler's F_Current_class and the parser's F_Line/F_Pos at another class or position, and most
 * restore those values in finally blocks.
 */
namespace AL4_project
{
    using System;
    using System.Linq;
    using AL4;
    public partial class Methods_C_Type : Methods_AL4_object
    {
        /// <summary>
        /// Walks up to 100 base types above THIS and warns, through THIS's parser, about the first
        /// base field whose F_Names contains X_Name. THIS's own fields are never checked. The
        /// method stops quietly at the top of the chain.
        /// </summary>
        public virtual void M_check_field_hides_defined_in_base_classes(string X_Name)
        {
            Ref_obj v_2 = C_Type.NoneObj_C_Type.hard_link;
            int v_3 = 0;
            Ref_obj v_4 = C_Var.NoneObj_C_Var.hard_link;
            try
            {
                // The walk is seeded with THIS, but the loop moves to the base before reading any
                // fields, so the search starts at the direct base.
                AL4_object.Object_assign_hard(ref v_2, THIS.hard_link.Obj);
                for (int
                 v_5 = 1, v_6 = (100) + 1; v_5 < v_6; v_5++)
                {
                    // This decrement-and-check runs once per iteration in every loop here, so long
                    // walks periodically reach check_long_operation.
                    if ((--AL4_system.global_activity_counter) < 0)
                        AL4_system.check_long_operation();
                    AL4_object.Object_assign_hard(ref v_2, ((C_Type) (v_2.Obj)).F_Base_.Obj);
                    if (AL4_system.Is_none(v_2))
                        return;
                    for (int
                     v_7 = ((C_Type) (v_2.Obj)).F_Field.Count, v_8 = 0; v_8 < v_7; v_8++)
                    {
                        AL4_object.Object_assign_hard(ref v_4, ((C_Type) (v_2.Obj)).F_Field.get_obj(v_8).Obj);
                        if ((--AL4_system.global_activity_counter) < 0)
                            AL4_system.check_long_operation();
                        // Only the first match is reported. Deeper bases that also define the name
                        // produce no further warning.
                        if (((C_Var) (v_4.Obj)).F_Names.Contains(X_Name))
                        {
                            ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Warn("Field " + X_Name + " hides same named field from the " + "base class " + ((C_Type) (v_2.Obj)).Do.M_Whole_name());
                            return;
                        }
                    }
                }
            }
            finally
            {
                v_2.Ref_dec_hard();
                v_4.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Renames X_Field's final name until no field in any base type has the same final name. It
        /// reports an error only if the 10000-iteration budget runs out first.
        /// </summary>
        public virtual void M_fix_field_final_name(Ref_obj X_Field)
        {
            int v_2 = 0;
            Ref_obj v_3 = C_Type.NoneObj_C_Type.hard_link;
            int v_4 = 0;
            Ref_obj v_5 = C_Var.NoneObj_C_Var.hard_link;
            try
            {
                // Suffix counter: the first clash yields "_1", the next "_2", and so on. It grows
                // across restarts, so no suffix is reused.
                v_2 = 1;
                AL4_object.Object_assign_hard(ref v_3, THIS.hard_link.Obj);
                // The budget counts every base step across all restarts, not the number of
                // renames.
                for (int
                 v_6 = 1, v_7 = (10000) + 1; v_6 < v_7; v_6++)
                {
                    if ((--AL4_system.global_activity_counter) < 0)
                        AL4_system.check_long_operation();
                    AL4_object.Object_assign_hard(ref v_3, ((C_Type) (v_3.Obj)).F_Base_.Obj);
                    // Reaching the top of the chain with no clash means the current name is
                    // unique, so the method returns without an error.
                    if (AL4_system.Is_none(v_3))
                        return;
                    for (int
                     v_8 = ((C_Type) (v_3.Obj)).F_Field.Count, v_9 = 0; v_9 < v_8; v_9++)
                    {
                        AL4_object.Object_assign_hard(ref v_5, ((C_Type) (v_3.Obj)).F_Field.get_obj(v_9).Obj);
                        if ((--AL4_system.global_activity_counter) < 0)
                            AL4_system.check_long_operation();
                        // Example: if X_Field and a base field are both named "Count", X_Field
                        // becomes M_remove_ending_index("Count") + "_1". If that also clashes, the
                        // next rename uses "_2", built from the clashing name.
                        if (((C_Var) (v_5.Obj)).Do.M_Final_name().Equals(((C_Var) (X_Field.Obj)).Do.M_Final_name()))
                        {
                            ((C_Var) (X_Field.Obj)).Do.M_Set_final_name(C_Type.M_remove_ending_index(((C_Var) (v_5.Obj)).Do.M_Final_name()) + "_" + AL4_system.Str(v_2));
                            v_2++;
                            // The walk is reset to THIS so that the new name is checked against
                            // every base level again. The next iteration steps straight to the
                            // direct base.
                            AL4_object.Object_assign_hard(ref v_3, THIS.hard_link.Obj);
                            break;
                        }
                    }
                }
                ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[173 + C_Type.First_localize_item] + ": " + ((C_Var) (X_Field.Obj)).Do.M_Whole_name());
            }
            finally
            {
                v_3.Ref_dec_hard();
                v_5.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Parses a table declaration at the source position recorded in X_Table. It reads the base
        /// structure named in braces, checks that structure's fields, then hands each following
        /// line to M_Handle_specification until a "." is met.
        /// </summary>
        public virtual void M_Ensure_table_compiled(Ref_obj X_Table)
        {
            Ref_obj v_2 = C_Var.NoneObj_C_Var.hard_link;
            int v_3 = 0;
            try
            {
                // A table already marked compiled is skipped. This method never sets F_Compiled
                // itself.
                if (((C_Table) (X_Table.Obj)).F_Compiled)
                    return;
                ((C_Table) (X_Table.Obj.write)).F_Name_actual = ((C_Table) (X_Table.Obj)).F_Names.get_str(0);
                Ref_obj v_4 = C_Type.NoneObj_C_Type.hard_link;
                // Saves the compiler's current class. The finally at the end puts it back, so
                // lookups made during parsing resolve as if inside THIS.
                AL4_object.Object_assign_hard(ref v_4, ((C_Compiler) (THIS.Do.M_comp().Obj)).F_Current_class.Obj);
                try
                {
                    AL4_object.Object_assign_hard(ref ((C_Compiler) (THIS.Do.M_comp().Obj.write)).F_Current_class, THIS.hard_link.Obj);
                    // Saves the parser's line and then its position. Each has its own finally, so
                    // they are restored in reverse order even on an early return.
                    int v_5 = ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).F_Line;
                    try
                    {
                        ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = ((C_Table) (X_Table.Obj)).F_Line;
                        int v_6 = ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).F_Pos;
                        try
                        {
                            ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Pos = ((C_Table) (X_Table.Obj)).F_Pos;
                            // At the end of a line, M_Fin is called before expecting "{".
                            if (((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_End_of_line())
                                ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Fin();
                            ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Wait("{");
                            // The type is looked up under its identifier wrapped in braces, and
                            // the base link to it is weak.
                            AL4_object.Object_assign_weak(ref ((C_Table) (X_Table.Obj.write)).F_Base_, THIS.Do.M_Find_type("{" + ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Ident() + "}").Obj);
                            ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Wait("}");
                            // A base that is not of kind 7 (STRUCTURE) only produces an error
                            // naming its kind. Parsing continues, and the field loop below still
                            // reads its F_Field.
                            if (((C_Type) (((C_Table) (X_Table.Obj)).F_Base_.Obj)).F_Kind != 7 /*STRUCTURE*/)
                                ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[174 + C_Type.First_localize_item] + " " + C_Type.Names_E_kind_type[(int) ((C_Type) (((C_Table) (X_Table.Obj)).F_Base_.Obj)).F_Kind]);
                            for (int
                             v_7 = ((C_Type) (((C_Table) (X_Table.Obj)).F_Base_.Obj)).F_Field.Count, v_8 = 0; v_8 < v_7; v_8++)
                            {
                                AL4_object.Object_assign_hard(ref v_2, ((C_Type) (((C_Table) (X_Table.Obj)).F_Base_.Obj)).F_Field.get_obj(v_8).Obj);
                                if ((--AL4_system.global_activity_counter) < 0)
                                    AL4_system.check_long_operation();
                                // Each field of the base structure is validated against THIS's
                                // parser, so diagnostics carry the table's position.
                                C_Table.M_Check_table_base_structure_field_type(v_2, ((C_Type) (THIS.hard_link.Obj)).F_Parse);
                            }
                            if (((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_End_of_line())
                                ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Fin();
                            int v_9 = ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).F_Line;
                            // The loop is bounded by the number of remaining source lines. A "."
                            // either before or after a specification ends the declaration.
                            int v_10 = ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).F_Source.Count - 1;
                            for (int
                             v_11 = v_9, v_12 = v_10 + 1; v_11 < v_12; v_11++)
                            {
                                if ((--AL4_system.global_activity_counter) < 0)
                                    AL4_system.check_long_operation();
                                if (((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol("."))
                                    return;
                                ((C_Table) (X_Table.Obj)).Do.M_Handle_specification(((C_Type) (THIS.hard_link.Obj)).F_Parse);
                                if (((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Symbol("."))
                                    return;
                                ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Fin();
                            }
                        }
                        finally
                        {
                            ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Pos = v_6;
                        }
                    }
                    finally
                    {
                        ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = v_5;
                    }
                }
                finally
                {
                    // Restores the compiler's current class saved before parsing.
                    AL4_object.Object_assign_hard(ref ((C_Compiler) (THIS.Do.M_comp().Obj.write)).F_Current_class, v_4.Obj);
                }
            }
            finally
            {
                v_2.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Creates a default constructor for THIS only when F_Construct is none. It shares THIS's
        /// parser and uses line start -1. Its names, first name and final name are all set to
        /// "CONSTRUCT", and it is appended to F_Method.
        /// </summary>
        public virtual void M_Provide_construct()
        {
            try
            {
                if (AL4_system.Is_none(((C_Type) (THIS.hard_link.Obj)).F_Construct))
                {
                    AL4_object.Object_assign_hard(ref ((C_Type) (THIS.hard_link.Obj.write)).F_Construct, C_Fun.New().Obj);
                    AL4_object.Object_assign_hard(ref ((C_Fun) (((C_Type) (THIS.hard_link.Obj)).F_Construct.Obj.write)).F_Parse, ((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj);
                    ((C_Fun) (((C_Type) (THIS.hard_link.Obj)).F_Construct.Obj.write)).F_Line_start = -1;
                    ((C_Fun) (((C_Type) (THIS.hard_link.Obj)).F_Construct.Obj.write)).F_Names.Add("CONSTRUCT");
                    ((C_Fun) (((C_Type) (THIS.hard_link.Obj)).F_Construct.Obj.write)).F_A_Name_0 = "CONSTRUCT";
                    ((C_Fun) (((C_Type) (THIS.hard_link.Obj)).F_Construct.Obj.write)).F_Final_name = "CONSTRUCT";
                    ((C_Fun) (((C_Type) (THIS.hard_link.Obj)).F_Construct.Obj)).Do.CONSTRUCT();
                    ((C_Type) (THIS.hard_link.Obj)).F_Method.Add(((C_Type) (THIS.hard_link.Obj)).F_Construct);
                }
            }
            catch (OutOfMemoryException v_2)
            {
                // The out-of-memory error is logged and rethrown when the recursion counter is
                // above 1. At top level it is swallowed and no constructor may be added.
                AL4_system.Any_exception(v_2);
                if (AL4_system.Recursion_counter > 1)
                    throw;
            }
        }
        /// <summary>
        /// Flags slot 2 of F_Detected and reports X_Text as an error, unless modifier 2 is
        /// declared. It reports at most once per type.
        /// </summary>
        public virtual void M_Detect_bad(string X_Text)
        {
            // The detected flag is set before the modifier check. Later calls therefore return at
            // once whether or not an error was reported.
            if (((C_Type) (THIS.hard_link.Obj)).F_Detected.get_bool(2))
                return;
            ((C_Type) (THIS.hard_link.Obj.write)).F_Detected.set_bool(2, true);
            if (((C_Type) (THIS.hard_link.Obj)).F_Modifiers.get_bool(2))
                return;
            THIS.Do.M_err(AL4_system.Localize_str[175 + C_Type.First_localize_item] + ": " + X_Text);
        }
        /// <summary>
        /// Same once-only pattern for modifier X_A. The error names the modifier, the type's whole
        /// name and the description X_Descr.
        /// </summary>
        public virtual void M_Detect_descr(byte X_A, string X_Descr)
        {
            if (((C_Type) (THIS.hard_link.Obj)).F_Detected.get_bool(X_A))
                return;
            ((C_Type) (THIS.hard_link.Obj.write)).F_Detected.set_bool(X_A, true);
            if (((C_Type) (THIS.hard_link.Obj)).F_Modifiers.get_bool(X_A))
                return;
            THIS.Do.M_err(AL4_system.Localize_str[176 + C_Type.First_localize_item] + " " + C_Type.Names_E_class_mod[X_A] + " " + AL4_system.Localize_str[177 + C_Type.First_localize_item] + " " + THIS.Do.M_Whole_name() + " " + AL4_system.Localize_str[178 + C_Type.First_localize_item] + ": " + X_Descr);
        }
        /// <summary>
        /// Same once-only pattern for modifier X_A. The message refers to the type's header instead
        /// of a description.
        /// </summary>
        public virtual void M_Detect(byte X_A)
        {
            if (((C_Type) (THIS.hard_link.Obj)).F_Detected.get_bool(X_A))
                return;
            ((C_Type) (THIS.hard_link.Obj.write)).F_Detected.set_bool(X_A, true);
            if (((C_Type) (THIS.hard_link.Obj)).F_Modifiers.get_bool(X_A))
                return;
            THIS.Do.M_err(AL4_system.Localize_str[179 + C_Type.First_localize_item] + " " + C_Type.Names_E_class_mod[X_A] + " " + AL4_system.Localize_str[180 + C_Type.First_localize_item] + " " + THIS.Do.M_Whole_name() + " header");
        }
        /// <summary>
        /// Returns true if THIS is X_B or derives from it, or if X_B is the compiler X_C's
        /// F_TYPE_OBJ. Only bases of the same kind as the type below them are followed.
        /// </summary>
        public virtual bool M_Is_descend(Ref_obj X_B, Ref_obj X_C)
        {
            bool v_2 = false;
            Ref_obj v_3 = C_Type.NoneObj_C_Type.hard_link;
            int v_4 = 0;
            try
            {
                AL4_object.Object_assign_hard(ref v_3, THIS.hard_link.Obj);
                // Every type counts as descending from the F_TYPE_OBJ root, without a walk.
                if (((object) (X_B.Obj)) == ((object) (((C_Compiler) (X_C.Obj)).F_TYPE_OBJ.Obj)))
                {
                    v_2 = true;
                    return v_2;
                }
                for (int
                 v_5 = 0, v_6 = (1000) + 1; v_5 < v_6; v_5++)
                {
                    if ((--AL4_system.global_activity_counter) < 0)
                        AL4_system.check_long_operation();
                    // THIS itself is compared first, so a type is a descendant of itself.
                    if (AL4_system.Is_none(v_3))
                        return v_2;
                    if (((object) (v_3.Obj)) == ((object) (X_B.Obj)))
                    {
                        v_2 = true;
                        return v_2;
                    }
                    // The walk stops with false when the base's kind differs. A chain is therefore
                    // followed only while the kind stays the same.
                    if (((C_Type) (v_3.Obj)).F_Kind != ((C_Type) (((C_Type) (v_3.Obj)).F_Base_.Obj)).F_Kind)
                        return v_2;
                    // More than 1001 levels without a decision also returns false.
                    AL4_object.Object_assign_hard(ref v_3, ((C_Type) (v_3.Obj)).F_Base_.Obj);
                }
                return v_2;
            }
            finally
            {
                v_3.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Decides whether names are matched without regard to case.
        /// </summary>
        public virtual bool M_Any_case()
        {
            bool v_2 = false;
            Ref_obj v_3 = C_Type.NoneObj_C_Type.hard_link;
            try
            {
                // F_Force_any_case wins outright.
                if (((C_Type) (THIS.hard_link.Obj)).F_Force_any_case)
                {
                    v_2 = true;
                    return v_2;
                }
                // Gets the compiler through THIS's parser and falls back to a none compiler when
                // F_Compiler_ is not one.
                AL4_object.Object_assign_hard(ref v_3, ((C_Compiler) (AL4_system.As_obj(((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj)).F_Current_class.Obj);
                // Either THIS's own parser or the parser of the class currently being compiled
                // being case-insensitive is enough.
                v_2 = ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).F_Case_insensitive || ((C_Parser) (((C_Type) (v_3.Obj)).F_Parse.Obj)).F_Case_insensitive;
                return v_2;
            }
            finally
            {
                v_3.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Finds a constant named X_Name in THIS, following its redirect if it has one. When
        /// allowed and THIS is the class being compiled, it also searches imports one level deep.
        /// It returns a none link when nothing is found.
        /// </summary>
        public virtual Ref_obj M_Search_const(string X_Name, bool X_Allow_nesting)
        {
            // Guards against runaway recursion through import searches. The counter is always
            // decremented in the finally.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
                throw new TooDeepRecursionException();
            AL4_system.Recursion_counter += 1;
            Ref_obj v_2 = C_Var.NoneObj_C_Var.hard_link;
            Ref_obj v_3 = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj v_4 = C_Var.NoneObj_C_Var.hard_link;
            bool v_5 = false;
            int v_6 = 0;
            Ref_obj v_7 = C_Type.NoneObj_C_Type.hard_link;
            try
            {
                // The class being compiled also takes part in the case decision, so a
                // case-insensitive caller matches lowercase names in any type.
                AL4_object.Object_assign_hard(ref v_3, ((C_Compiler) (THIS.Do.M_comp().Obj)).F_Current_class.Obj);
                for (int
                 v_8 = ((C_Type) (THIS.hard_link.Obj)).F_Const.Count, v_9 = 0; v_9 < v_8; v_9++)
                {
                    AL4_object.Object_assign_hard(ref v_4, ((C_Type) (THIS.hard_link.Obj)).F_Const.get_obj(v_9).Obj);
                    if ((--AL4_system.global_activity_counter) < 0)
                        AL4_system.check_long_operation();
                    // In case-insensitive mode the constant's lowered names are made available
                    // first, then compared with the lowered X_Name.
                    if (THIS.Do.M_Any_case() || ((C_Type) (v_3.Obj)).Do.M_Any_case())
                    {
                        ((C_Var) (v_4.Obj)).Do.M_Provide_names_lowered();
                        if (((C_Var) (v_4.Obj)).F_Names_low.Contains(C_String_functions.M_Lower(X_Name)))
                            v_5 = true;
                    }
                    else
                    {
                        if (((C_Var) (v_4.Obj)).F_Names.Contains(X_Name))
                            v_5 = true;
                    }
                    // A matched constant with a redirect yields the redirect target instead of
                    // itself.
                    if (v_5 && (!AL4_system.Is_none(((C_Var) (v_4.Obj)).F_Redirect_)))
                    {
                        AL4_object.Object_assign_hard(ref v_2, ((C_Var) (v_4.Obj)).F_Redirect_.Obj);
                        return v_2;
                    }
                    if (v_5)
                    {
                        AL4_object.Object_assign_hard(ref v_2, v_4.Obj);
                        return v_2;
                    }
                }
                // Imports are searched only for lookups made from inside THIS itself, and never
                // when the caller disallows nesting.
                if ((!X_Allow_nesting) || ((object) (v_3.Obj)) != ((object) (THIS.hard_link.Obj)))
                    return v_2;
                // Regular imports and test imports share one index range. Example: with 2 imports
                // and 1 test import, indexes 0 and 1 are imports and index 2 is test import 0.
                for (int
                 v_10 = 0, v_11 = ((C_Type) (THIS.hard_link.Obj)).F_Import_.Count + ((C_Type) (THIS.hard_link.Obj)).F_Test_import_.Count - 1; v_10 < v_11 + 1; v_10++)
                {
                    if ((--AL4_system.global_activity_counter) < 0)
                        AL4_system.check_long_operation();
                    if (v_10 < ((C_Type) (THIS.hard_link.Obj)).F_Import_.Count)
                        AL4_object.Object_assign_hard(ref v_7, ((C_Type) (THIS.hard_link.Obj)).F_Import_.get_obj(v_10).Obj);
                    else
                    {
                        // Test imports are consulted only while compiling a function marked
                        // F_Is_test. Otherwise the loop ends at the first test-import index.
                        if (!((C_Fun) (((C_Compiler) (THIS.Do.M_comp().Obj)).F_Current_fun.Obj)).F_Is_test)
                            break;
                        AL4_object.Object_assign_hard(ref v_7, ((C_Type) (THIS.hard_link.Obj)).F_Test_import_.get_obj(v_10 - ((C_Type) (THIS.hard_link.Obj)).F_Import_.Count).Obj);
                    }
                    // The nested search passes false, so imports of imports are never searched.
                    AL4_object.Object_assign_hard(ref v_2, ((C_Type) (v_7.Obj)).Do.M_Search_const(X_Name, false).Obj);
                    if (!AL4_system.Is_none(v_2))
                    {
                        // Records the import that supplied the constant, at most once in
                        // F_Used_imports_.
                        if (!((C_Type) (THIS.hard_link.Obj)).F_Used_imports_.Contains(v_7))
                            ((C_Type) (THIS.hard_link.Obj.write)).F_Used_imports_.Add(v_7);
                        return v_2;
                    }
                }
                return v_2;
            }
            catch (OutOfMemoryException v_12)
            {
                // Errors are logged, rethrown inside nested calls, and turned into a none result
                // at top level.
                AL4_system.Any_exception(v_12);
                if (AL4_system.Recursion_counter > 1)
                    throw;
                return C_Var.NoneObj_C_Var.hard_link;
            }
            catch (TooDeepRecursionException v_13)
            {
                AL4_system.Any_exception(v_13);
                if (AL4_system.Recursion_counter > 1)
                    throw;
                return C_Var.NoneObj_C_Var.hard_link;
            }
            finally
            {
                // v_2 is not released here because it is the returned link.
                AL4_system.Recursion_counter -= 1;
                v_3.Ref_dec_hard();
                v_4.Ref_dec_hard();
                v_7.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Runs the recursion check on every method, test, constructor and destructor of THIS, with
        /// THIS as the compiler's current class. It reports recursive tests as errors.
        /// </summary>
        public virtual void M_Check_recursive()
        {
            bool v_2 = false;
            Ref_obj v_3 = C_Fun.NoneObj_C_Fun.hard_link;
            try
            {
                Ref_obj v_4 = C_Type.NoneObj_C_Type.hard_link;
                AL4_object.Object_assign_hard(ref v_4, ((C_Compiler) (THIS.Do.M_comp().Obj)).F_Current_class.Obj);
                try
                {
                    // v_2 is true if any method, constructor or destructor is recursive. Recursive
                    // tests report an error but do not set it.
                    AL4_object.Object_assign_hard(ref ((C_Compiler) (THIS.Do.M_comp().Obj.write)).F_Current_class, THIS.hard_link.Obj);
                    v_2 = false;
                    for (int
                     v_5 = ((C_Type) (THIS.hard_link.Obj)).F_Method.Count, v_6 = 0; v_6 < v_5; v_6++)
                    {
                        AL4_object.Object_assign_hard(ref v_3, ((C_Type) (THIS.hard_link.Obj)).F_Method.get_obj(v_6).Obj);
                        if ((--AL4_system.global_activity_counter) < 0)
                            AL4_system.check_long_operation();
                        if (((C_Fun) (v_3.Obj)).Do.M_Check_recursive())
                            v_2 = true;
                    }
                    for (int
                     v_7 = ((C_Type) (THIS.hard_link.Obj)).F_Test.Count, v_8 = 0; v_8 < v_7; v_8++)
                    {
                        AL4_object.Object_assign_hard(ref v_3, ((C_Type) (THIS.hard_link.Obj)).F_Test.get_obj(v_8).Obj);
                        if ((--AL4_system.global_activity_counter) < 0)
                            AL4_system.check_long_operation();
                        // The parser line is moved to the test's start so that the error points at
                        // the test. It is not restored afterwards.
                        if (((C_Fun) (v_3.Obj)).Do.M_Check_recursive())
                        {
                            ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = ((C_Fun) (v_3.Obj)).F_Line_start;
                            ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[181 + C_Type.First_localize_item]);
                        }
                    }
                    if ((!AL4_system.Is_none(((C_Type) (THIS.hard_link.Obj)).F_Construct)) && ((C_Fun) (((C_Type) (THIS.hard_link.Obj)).F_Construct.Obj)).Do.M_Check_recursive())
                        v_2 = true;
                    if ((!AL4_system.Is_none(((C_Type) (THIS.hard_link.Obj)).F_Destruct)) && ((C_Fun) (((C_Type) (THIS.hard_link.Obj)).F_Destruct.Obj)).Do.M_Check_recursive())
                        v_2 = true;
                    if ((!v_2) && ((C_Type) (THIS.hard_link.Obj)).F_Modifiers.get_bool(6))
                    {
                        ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = 1;
                        ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Warn(AL4_system.Localize_str[182 + C_Type.First_localize_item] + " " + THIS.Do.M_Whole_name() + " " + AL4_system.Localize_str[183 + C_Type.First_localize_item]);
                    }
                }
                finally
                {
                    // Restores the compiler's current class saved at the start.
                    AL4_object.Object_assign_hard(ref ((C_Compiler) (THIS.Do.M_comp().Obj.write)).F_Current_class, v_4.Obj);
                }
            }
            finally
            {
                v_3.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Reports an error if structure X_St contains itself through the types of its fields,
        /// directly or through nested structures. X_Total_struc bounds the number of expansion
        /// rounds.
        /// </summary>
        public virtual void M_Check_structure_recursive(Ref_obj X_St, int X_Total_struc)
        {
            DynAObjHard v_2 = new DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
            int v_3 = 0;
            int v_4 = 0;
            Ref_obj v_5 = C_Type.NoneObj_C_Type.hard_link;
            try
            {
                // Translation types are not checked.
                if (((C_Type) (X_St.Obj)).F_Is_translation)
                    return;
                Ref_obj v_6 = C_Type.NoneObj_C_Type.hard_link;
                AL4_object.Object_assign_hard(ref v_6, ((C_Compiler) (THIS.Do.M_comp().Obj)).F_Current_class.Obj);
                try
                {
                    // Errors are attributed to X_St's containing class and to X_St's line in
                    // THIS's parser. The line is not restored afterwards.
                    AL4_object.Object_assign_hard(ref ((C_Compiler) (THIS.Do.M_comp().Obj.write)).F_Current_class, ((C_Type) (X_St.Obj)).F_In_class_.Obj);
                    ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj.write)).F_Line = ((C_Type) (X_St.Obj)).F_Line;
                    // The list starts empty and is then seeded with the types directly used by
                    // X_St.
                    v_2.Delete_range(0, int.MaxValue);
                    C_Type.M_add_types_of_struc(X_St, v_2);
                    // At most X_Total_struc * 2 rounds run, for example 6 for 3 structures. With 0
                    // or fewer rounds, the containment test below never runs and nothing is
                    // reported.
                    for (int
                     v_7 = 1, v_8 = (X_Total_struc * 2) + 1; v_7 < v_8; v_7++)
                    {
                        if ((--AL4_system.global_activity_counter) < 0)
                            AL4_system.check_long_operation();
                        v_4 = v_2.Count;
                        // The count is taken before the scan, so types added during a round are
                        // expanded in the next round. Each round rescans from index 0.
                        for (int
                         v_9 = v_2.Count, v_10 = 0; v_10 < v_9; v_10++)
                        {
                            AL4_object.Object_assign_hard(ref v_5, v_2.get_obj(v_10).Obj);
                            if ((--AL4_system.global_activity_counter) < 0)
                                AL4_system.check_long_operation();
                            if (((C_Type) (v_5.Obj)).F_Kind == 7 /*STRUCTURE*/)
                                C_Type.M_add_types_of_struc(v_5, v_2);
                        }
                        // Finding X_St among the collected types means it nests itself, and one
                        // error is enough.
                        if (v_2.Contains(X_St))
                        {
                            ((C_Parser) (((C_Type) (THIS.hard_link.Obj)).F_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[184 + C_Type.First_localize_item] + ": " + ((C_Type) (X_St.Obj)).Do.M_Whole_name());
                            return;
                        }
                        // A round that adds nothing means no further types can appear, so the loop
                        // ends early.
                        if (v_4 == v_2.Count)
                            break;
                    }
                }
                finally
                {
                    AL4_object.Object_assign_hard(ref ((C_Compiler) (THIS.Do.M_comp().Obj.write)).F_Current_class, v_6.Obj);
                }
            }
            finally
            {
                // The list is cleared here on every exit path.
                v_2.Clear();
                v_5.Ref_dec_hard();
            }
        }
    }
}
