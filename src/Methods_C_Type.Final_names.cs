/*
 * Assigns the unique output identifiers of a class and its members, evaluates the class's
 * constants, and finds enums, structures, items and fields whose names clash through
 * C_Type.M_surnamed. M_Make_final_names names the base class first, then this class with "C_",
 * then enums, structures and their fields, fields, constants, methods and tests. It stores a
 * prefix in F_Prefix_f before each group, because M_Next_final_name reads that field. Member names
 * are checked case-insensitively against the lowercased set F_final_n of this class and its base
 * chain. Every loop decrements global_activity_counter and calls check_long_operation once it
 * drops below zero.
 */
using AL4;

namespace AL4_project
{
    public partial class Methods_C_Type : global::AL4.Methods_AL4_object
    {

        //void Make_final_names()
        public virtual void M_Make_final_names(AL4.ArrayStr X_All_class_fin)
        {
            // The recursion guard runs before the counter is raised, so a throw here leaves
            // Recursion_counter unchanged; the finally below undoes only the increment on the next
            // line.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) { throw new TooDeepRecursionException(); }
            AL4_system.Recursion_counter++;
            // Loop cursors start on the typed none objects and are switched with
            // Object_assign_hard; the finally releases whichever object each one holds last.
            AL4.Ref_obj V_Enu = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj V_Struct = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj V_Fld = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj V_Met = C_Fun.NoneObj_C_Fun.hard_link;
            try
            {
                // An empty name set is seeded with lowercase "f_ok", so no member can later
                // receive that name in any letter case.
                if (((C_Type)THIS.hard_link.Obj).F_final_n.Count == 0)
                {
                    ((C_Type)THIS.hard_link.Obj.write).F_final_n.Add(C_String_functions.M_Lower("F_OK"));
                }
                // Returning here lets several callers request the names, including recursive calls
                // from derived classes, while each class is named once.
                if (((C_Type)THIS.hard_link.Obj).F_made_final_names)
                {
                    return;
                }
                // The base is named first so its F_final_n is filled before M_name_is_used
                // consults it when this class's members are named.
                if (!AL4.AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Base_))
                {
                    if (!((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_made_final_names)
                    {
                        ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Make_final_names(X_All_class_fin);
                    }
                }
                ((C_Type)THIS.hard_link.Obj.write).F_made_final_names = true;
                // The class name is checked against the list shared by all classes, not against
                // F_final_n.
                THIS.Do.M_make_final_name("C_", X_All_class_fin);
                // Enum names get the prefix "E_" and are checked against this class's F_final_n.
                // M_make_final_name adds them in their original case, while M_Next_final_name
                // looks up lowercase forms.
                for (int i = 0, last = ((C_Type)THIS.hard_link.Obj).F_Enums_.Count; i < last; i++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); } AL4.AL4_object.Object_assign_hard(ref V_Enu, ((C_Type)THIS.hard_link.Obj).F_Enums_.get_obj(i).Obj);
                    ((C_Type)V_Enu.Obj).Do.M_make_final_name("E_", ((C_Type)THIS.hard_link.Obj).F_final_n);
                }
                ((C_Type)THIS.hard_link.Obj.write).F_Prefix_f = "f_";
                // Each structure gets an "St_" name, and its unnamed fields are named by the
                // structure itself, with the structure's own F_final_n and base chain and the "f_"
                // prefix copied from this class.
                for (int i = 0, last = ((C_Type)THIS.hard_link.Obj).F_Structures_.Count; i < last; i++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); } AL4.AL4_object.Object_assign_hard(ref V_Struct, ((C_Type)THIS.hard_link.Obj).F_Structures_.get_obj(i).Obj);
                    ((C_Type)V_Struct.Obj).Do.M_make_final_name("St_", ((C_Type)THIS.hard_link.Obj).F_final_n);
                    // Fields that already have a final name keep it; only an empty result from
                    // M_Final_name triggers naming.
                    for (int i2 = 0, last2 = ((C_Type)V_Struct.Obj).F_Field.Count; i2 < last2; i2++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); } AL4.AL4_object.Object_assign_hard(ref V_Fld, ((C_Type)V_Struct.Obj).F_Field.get_obj(i2).Obj);
                        if ("".Equals(((C_Var)V_Fld.Obj).Do.M_Final_name()))
                        {
                            ((C_Type)V_Struct.Obj.write).F_Prefix_f = ((C_Type)THIS.hard_link.Obj).F_Prefix_f;
                            ((C_Var)V_Fld.Obj).Do.M_Set_final_name(((C_Type)V_Struct.Obj).Do.M_Next_final_name(((C_Var)V_Fld.Obj).F_Names));
                        }
                    }
                }
                ((C_Type)THIS.hard_link.Obj.write).F_Prefix_f = "F_";
                // With F_Prefix_f now "F_", a field with names ["count"] becomes "F_count", or
                // "F_count1" if "f_count" is already used here or in a base.
                for (int i = 0, last = ((C_Type)THIS.hard_link.Obj).F_Field.Count; i < last; i++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); } AL4.AL4_object.Object_assign_hard(ref V_Fld, ((C_Type)THIS.hard_link.Obj).F_Field.get_obj(i).Obj);
                    if ("".Equals(((C_Var)V_Fld.Obj).Do.M_Final_name()))
                    {
                        ((C_Var)V_Fld.Obj).Do.M_Set_final_name(THIS.Do.M_Next_final_name(((C_Var)V_Fld.Obj).F_Names));
                    }
                }
                ((C_Type)THIS.hard_link.Obj.write).F_Prefix_f = "K_";
                // Constants use the prefix "K_" and the same rules as fields.
                for (int i = 0, last = ((C_Type)THIS.hard_link.Obj).F_Const.Count; i < last; i++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); } AL4.AL4_object.Object_assign_hard(ref V_Fld, ((C_Type)THIS.hard_link.Obj).F_Const.get_obj(i).Obj);
                    if ("".Equals(((C_Var)V_Fld.Obj).Do.M_Final_name()))
                    {
                        ((C_Var)V_Fld.Obj).Do.M_Set_final_name(THIS.Do.M_Next_final_name(((C_Var)V_Fld.Obj).F_Names));
                    }
                }
                ((C_Type)THIS.hard_link.Obj.write).F_Prefix_f = "M_";
                // Methods take "M_" and tests take "m_", but M_Set_method_final_name may reuse an
                // ancestor's name and ignore the current prefix.
                for (int i = 0, last = ((C_Type)THIS.hard_link.Obj).F_Method.Count; i < last; i++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); } AL4.AL4_object.Object_assign_hard(ref V_Met, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj(i).Obj);
                    THIS.Do.M_Set_method_final_name(V_Met);
                }
                ((C_Type)THIS.hard_link.Obj.write).F_Prefix_f = "m_";
                // This is the last step; the prefix is left at "m_" when the method returns.
                for (int i = 0, last = ((C_Type)THIS.hard_link.Obj).F_Test.Count; i < last; i++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); } AL4.AL4_object.Object_assign_hard(ref V_Met, ((C_Type)THIS.hard_link.Obj).F_Test.get_obj(i).Obj);
                    THIS.Do.M_Set_method_final_name(V_Met);
                }
            }
            catch (System.OutOfMemoryException E) { AL4_system.Any_exception(E); if (AL4_system.Recursion_counter > 1) { throw; } return; }
            catch (TooDeepRecursionException E) { AL4_system.Any_exception(E); if (AL4_system.Recursion_counter > 1) { throw; } return; }
            finally { AL4_system.Recursion_counter--; V_Enu.Ref_dec_hard(); V_Struct.Ref_dec_hard(); V_Fld.Ref_dec_hard(); V_Met.Ref_dec_hard(); }
        }

        //void Set_method_final_name(Ref_obj M)
        public virtual void M_Set_method_final_name(AL4.Ref_obj X_M)
        {
            // A method with a non-empty F_Overloaded_ list gets no final name here.
            if (((C_Fun)X_M.Obj).F_Overloaded_.Count > 0)
            {
                return;
            }
            // A name already set, for example by an earlier M_ancestor_method_final_name call, is
            // never replaced.
            if (!"".Equals(((C_Fun)X_M.Obj).F_Final_name))
            {
                return;
            }
            // An overriding method takes the final name of its ancestor, so every method in one
            // override chain shares one identifier.
            if (!AL4.AL4_system.Is_none(((C_Fun)X_M.Obj).F_Ancestor_))
            {
                ((C_Fun)X_M.Obj.write).F_Final_name = THIS.Do.M_ancestor_method_final_name(((C_Fun)X_M.Obj).F_Ancestor_);
                return;
            }
            ((C_Fun)X_M.Obj.write).F_Final_name = THIS.Do.M_Next_final_name(((C_Fun)X_M.Obj).F_Names);
        }

        //string ancestor_method_final_name(Ref_obj A)
        public virtual string M_ancestor_method_final_name(AL4.Ref_obj X_A)
        {
            // Walks the ancestor chain recursively, guarded like M_Make_final_names; at the
            // outermost level a too-deep chain yields "".
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) { throw new TooDeepRecursionException(); }
            AL4_system.Recursion_counter++;
            string R_ancestor_method_final_name = "";
            try
            {
                // Only an unnamed ancestor is named here; a named one returns its name at once.
                if ("".Equals(((C_Fun)X_A.Obj).F_Final_name))
                {
                    // For chain C overrides B overrides A, with none named: A gets
                    // M_Next_final_name(A's names) from this class, with its prefix and F_final_n,
                    // and B and then A's result are cached in B on the way back.
                    if (!AL4.AL4_system.Is_none(((C_Fun)X_A.Obj).F_Ancestor_))
                    {
                        ((C_Fun)X_A.Obj.write).F_Final_name = THIS.Do.M_ancestor_method_final_name(((C_Fun)X_A.Obj).F_Ancestor_);
                    }
                    else
                    {
                        ((C_Fun)X_A.Obj.write).F_Final_name = THIS.Do.M_Next_final_name(((C_Fun)X_A.Obj).F_Names);
                    }
                }
                // The name is stored on the ancestor, so later overrides of the same chain find it
                // at once.
                R_ancestor_method_final_name = ((C_Fun)X_A.Obj).F_Final_name;
                return R_ancestor_method_final_name;
            }
            catch (TooDeepRecursionException E) { AL4_system.Any_exception(E); if (AL4_system.Recursion_counter > 1) { throw; } return ""; }
            finally { AL4_system.Recursion_counter--; }
        }

        //void make_final_name(string Pref, AL4.ArrayStr All_class_fin)
        public virtual void M_make_final_name(string X_Pref, AL4.ArrayStr X_All_class_fin)
        {
            // V_Try mirrors the loop variable because the candidate is built inside the inner
            // loop.
            int V_Try = 0;
            string V_Cand = "";
            string V_Final = "";
            try
            {
                // Allows one more attempt than there are classes. If every candidate is taken,
                // F_Final_name is left unchanged and no error is raised here.
                for (int Try = 0, last_Try = ((C_Compiler)THIS.Do.M_comp().Obj).F_All_classes.Count + 1; Try < last_Try; Try++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); }
                    V_Try = Try;
                    for (int i = 0, last = ((C_Type)THIS.hard_link.Obj).F_Names.Count; i < last; i++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); }
                        V_Cand = ((C_Type)THIS.hard_link.Obj).F_Names.get_str(i);
                        // Each candidate is the prefix plus the name filtered by the parser's
                        // M_Only_letters_dig; the first attempt adds no number.
                        V_Final = X_Pref + ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Only_letters_dig(V_Cand, false);
                        // Names ["Point"] with "C_Point" taken: attempt 0 fails, attempt 1 tries
                        // "C_Point1".
                        if (V_Try > 0)
                        {
                            V_Final = V_Final + AL4.AL4_system.Str(V_Try);
                        }
                        // The first free candidate is both reserved in the list and stored as
                        // F_Final_name; the match is exact, not case-insensitive.
                        if (!X_All_class_fin.Contains(V_Final))
                        {
                            X_All_class_fin.Add(V_Final);
                            ((C_Type)THIS.hard_link.Obj.write).F_Final_name = V_Final;
                            return;
                        }
                        else
                        {
                            // Each collision runs the callback check, so a class with a flagged
                            // method may report its error once per rejected candidate.
                            THIS.Do.M_class_having_callback_functions_must_not_conflict();
                        }
                    }
                }
            }
            catch (System.OutOfMemoryException E) { AL4_system.Any_exception(E); if (AL4_system.Recursion_counter > 1) { throw; } }
        }

        //void class_having_callback_functions_must_not_conflict()
        public virtual void M_class_having_callback_functions_must_not_conflict()
        {
            // Reports an error when a class whose final name collided has any method with modifier
            // flag 7 set.
            AL4.Ref_obj V_F = C_Fun.NoneObj_C_Fun.hard_link;
            bool V_callback_flag = false;
            try
            {
                // Every method is scanned; one flagged method is enough to set the flag.
                for (int i = 0, last = ((C_Type)THIS.hard_link.Obj).F_Method.Count; i < last; i++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); } AL4.AL4_object.Object_assign_hard(ref V_F, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj(i).Obj);
                    if (((C_Fun)V_F.Obj).F_Modifiers.get_bool(7))
                    {
                        V_callback_flag = true;
                    }
                }
                // The message is two localized strings, offset by C_Type.First_localize_item, with
                // the class's whole name between them.
                if (V_callback_flag)
                {
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[157 + C_Type.First_localize_item] + " " + THIS.Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[158 + C_Type.First_localize_item]);
                }
            }
            finally { V_F.Ref_dec_hard(); }
        }

        //string Next_final_name(AL4.ArrayStr N)
        public virtual string M_Next_final_name(AL4.ArrayStr X_N)
        {
            // R_Next_final_name keeps the last candidate, so on failure the error is reported and
            // that rejected candidate is returned.
            string R_Next_final_name = "";
            int V_Try = 0;
            string V_Final = "";
            string V_Cand = "";
            try
            {
                // The number of attempts grows with the names already used: F_final_n.Count +
                // 10001. With an empty X_N the inner loop never runs, all attempts pass, the error
                // is reported and "" is returned.
                for (int Try = 0, last_Try = ((C_Type)THIS.hard_link.Obj).F_final_n.Count + 10001; Try < last_Try; Try++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); }
                    V_Try = Try;
                    for (int i = 0, last = X_N.Count; i < last; i++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); }
                        V_Cand = X_N.get_str(i);
                        // The prefix comes from F_Prefix_f, which the caller must set before each
                        // group.
                        V_Final = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Only_letters_dig(V_Cand, false);
                        R_Next_final_name = ((C_Type)THIS.hard_link.Obj).F_Prefix_f + V_Final;
                        // From the second attempt on, the attempt number is appended, as in
                        // "F_count1".
                        if (V_Try > 0)
                        {
                            R_Next_final_name = R_Next_final_name + AL4.AL4_system.Str(V_Try);
                        }
                        // Uniqueness is checked in lowercase, against the base chain through
                        // M_name_is_used and against this class's own F_final_n.
                        if (!((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_name_is_used(C_String_functions.M_Lower(R_Next_final_name)) && !((C_Type)THIS.hard_link.Obj).F_final_n.Contains(C_String_functions.M_Lower(R_Next_final_name)))
                        {
                            ((C_Type)THIS.hard_link.Obj.write).F_final_n.Add(C_String_functions.M_Lower(R_Next_final_name));
                            // The lowercase form is reserved, but the name is returned in its
                            // original case.
                            return R_Next_final_name;
                        }
                    }
                }
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("Could not create unique name for " + C_Text_parser.M_Whole_name_of(X_N) + " in class " + ((C_Type)THIS.hard_link.Obj).F_Names.get_str(0));
            }
            catch (System.OutOfMemoryException E) { AL4_system.Any_exception(E); if (AL4_system.Recursion_counter > 1) { throw; } return ""; }
            // Reached only after the error above, or after the out-of-memory handler when
            // Recursion_counter is at most 1.
            return R_Next_final_name;
        }

        //bool name_is_used(string Name)
        public virtual bool M_name_is_used(string X_Name)
        {
            // Checks a lowercase name against this class's F_final_n and then, recursively, every
            // base; at the outermost level a too-deep chain returns false.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) { throw new TooDeepRecursionException(); }
            AL4_system.Recursion_counter++;
            bool R_name_is_used = false;
            try
            {
                // A hit in this class ends the search without visiting bases.
                if (((C_Type)THIS.hard_link.Obj).F_final_n.Contains(X_Name))
                {
                    R_name_is_used = true;
                    return R_name_is_used;
                }
                // With no base the result stays false; otherwise the base's answer is returned as
                // it is.
                if (!AL4.AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Base_))
                {
                    R_name_is_used = ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_name_is_used(X_Name);
                }
                return R_name_is_used;
            }
            catch (TooDeepRecursionException E) { AL4_system.Any_exception(E); if (AL4_system.Recursion_counter > 1) { throw; } return false; }
            finally { AL4_system.Recursion_counter--; }
        }

        //void Calculate_const()
        public virtual void M_Calculate_const()
        {
            // Both cursors are released in the finally, whichever constant or item they hold last.
            AL4.Ref_obj V_c = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj V_X = C_Var.NoneObj_C_Var.hard_link;
            // Adds a hard reference to this class for the call; the finally releases it.
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
                // Translation classes keep their constants uncalculated.
                if (((C_Type)THIS.hard_link.Obj).F_Is_translation)
                {
                    return;
                }
                for (int i = 0, last = ((C_Type)THIS.hard_link.Obj).F_Const.Count; i < last; i++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); } AL4.AL4_object.Object_assign_hard(ref V_c, ((C_Type)THIS.hard_link.Obj).F_Const.get_obj(i).Obj);
                    // A scalar constant is evaluated directly; for an array, each element in
                    // F_Items_ is evaluated on its own.
                    if (!((C_Var)V_c.Obj).F_Is_array)
                    {
                        THIS.Do.M_calculate_1_const(V_c);
                    }
                    else
                    {
                        for (int i2 = 0, last2 = ((C_Var)V_c.Obj).F_Items_.Count; i2 < last2; i2++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); } AL4.AL4_object.Object_assign_hard(ref V_X, ((C_Var)V_c.Obj).F_Items_.get_obj(i2).Obj);
                            THIS.Do.M_calculate_1_const(V_X);
                        }
                    }
                }
            }
            finally { THIS.hard_link.Ref_dec_hard(); V_c.Ref_dec_hard(); V_X.Ref_dec_hard(); }
        }

        //void calculate_1_const(Ref_obj c)
        public virtual void M_calculate_1_const(AL4.Ref_obj X_c)
        {
            // The hard reference taken here is released by the outer finally.
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            {
                // The constant's expression is parsed inside the constructor function, so one is
                // created when missing.
                if (AL4.AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Construct))
                {
                    THIS.Do.M_Provide_construct();
                }
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Var)X_c.Obj).F_Line;
                // The parser's source line at the constant's line is saved so the inner finally
                // can restore it even if parsing throws.
                string S_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line);
                // The constant's value text temporarily replaces that source line, so the parser
                // reads it from position 0 as if it stood in the source.
                try
                {
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Source.set_str(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line, ((C_Var)X_c.Obj).F_Constant_value);
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Reset_cache_last_pos(); // the line's length changed
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = 0;
                    // When the constant's type has F_Kind 2, the text is parsed by
                    // C_Expr.M_Recognize_typed with 2; any other kind uses the constructor's
                    // M_Expr.
                    if (((C_Type)((C_Var)X_c.Obj).F_Type_.Obj).F_Kind == 2)
                    {
                        AL4.AL4_object.Object_assign_weak_noincref(ref ((C_Var)X_c.Obj.write).F_Initial_, C_Expr.M_Recognize_typed(((C_Type)THIS.hard_link.Obj).F_Parse, 2).Obj);
                        ((C_Fun)((C_Type)THIS.hard_link.Obj).F_Construct.Obj).F_All_expr.Add(((C_Var)X_c.Obj).F_Initial_);
                    }
                    else
                    {
                        // In both branches the parsed expression becomes F_Initial_ and is added
                        // to the constructor's F_All_expr.
                        AL4.AL4_object.Object_assign_weak_noincref(ref ((C_Var)X_c.Obj.write).F_Initial_, ((C_Fun)((C_Type)THIS.hard_link.Obj).F_Construct.Obj).Do.M_Expr().Obj);
                        ((C_Fun)((C_Type)THIS.hard_link.Obj).F_Construct.Obj).F_All_expr.Add(((C_Var)X_c.Obj).F_Initial_);
                    }
                    ((C_Var)X_c.Obj.write).F_Bool_c = ((C_Var)((C_Expr)((C_Var)X_c.Obj).F_Initial_.Obj).F_Var_arg.Obj).F_Bool_c;
                    ((C_Var)X_c.Obj.write).F_Int_c = ((C_Var)((C_Expr)((C_Var)X_c.Obj).F_Initial_.Obj).F_Var_arg.Obj).F_Int_c;
                    ((C_Var)X_c.Obj.write).F_Real_c = ((C_Var)((C_Expr)((C_Var)X_c.Obj).F_Initial_.Obj).F_Var_arg.Obj).F_Real_c;
                    ((C_Var)X_c.Obj.write).F_Str_c = ((C_Var)((C_Expr)((C_Var)X_c.Obj).F_Initial_.Obj).F_Var_arg.Obj).F_Str_c;
                }
                finally { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Source.set_str(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line, S_Line); ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Reset_cache_last_pos(); }
            }
            catch (System.OutOfMemoryException E) { AL4_system.Any_exception(E); if (AL4_system.Recursion_counter > 1) { throw; } return; }
            finally { THIS.hard_link.Ref_dec_hard(); }
        }

        //void Check_surnamed_enums()
        public virtual void M_Check_surnamed_enums()
        {
            // Rebuilds the three need_q result lists from scratch and uses the three "all_" lists
            // as scratch sets.
            AL4.Ref_obj V_Imp = C_Type.NoneObj_C_Type.hard_link;
            try
            {
                ((C_Type)THIS.hard_link.Obj).F_Enum_items_need_q.Clear(); ((C_Type)THIS.hard_link.Obj).F_Structures_need_q_.Clear(); ((C_Type)THIS.hard_link.Obj).F_Structure_fields_need_q.Clear();
                ((C_Type)THIS.hard_link.Obj).F_all_enum_items.Clear(); ((C_Type)THIS.hard_link.Obj).F_all_structure_fields.Clear(); ((C_Type)THIS.hard_link.Obj).F_all_enums_.Clear();
                // This class's enums and structures go first, so the imported ones that follow are
                // compared against them and against each other.
                THIS.Do.M_mark_surnamed_enums(((C_Type)THIS.hard_link.Obj).F_Enums_);
                THIS.Do.M_mark_surnamed_enums(((C_Type)THIS.hard_link.Obj).F_Structures_);
                // Imports add only their enums and structures; their imports are not visited.
                for (int i = 0, last = ((C_Type)THIS.hard_link.Obj).F_Import_.Count; i < last; i++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); } AL4.AL4_object.Object_assign_hard(ref V_Imp, ((C_Type)THIS.hard_link.Obj).F_Import_.get_obj(i).Obj);
                    THIS.Do.M_mark_surnamed_enums(((C_Type)V_Imp.Obj).F_Enums_);
                    THIS.Do.M_mark_surnamed_enums(((C_Type)V_Imp.Obj).F_Structures_);
                }
                ((C_Type)THIS.hard_link.Obj).F_all_enum_items.Clear(); ((C_Type)THIS.hard_link.Obj).F_all_structure_fields.Clear(); ((C_Type)THIS.hard_link.Obj).F_all_enums_.Clear();
            }
            finally { V_Imp.Ref_dec_hard(); }
        }

        //void mark_surnamed_enums(AL4.ArrayObjHard Enums)
        public virtual void M_mark_surnamed_enums(AL4.ArrayObjHard X_Enums)
        {
            // Every cursor is released in the finally, including on the out-of-memory path.
            AL4.Ref_obj V_Enu = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj V_A_Enu = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj V_Enu_it = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj V_Fld = C_Var.NoneObj_C_Var.hard_link;
            try
            {
                // Works through one list of enums or structures and compares each against
                // everything seen earlier in this M_Check_surnamed_enums run.
                for (int i = 0, last = X_Enums.Count; i < last; i++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); } AL4.AL4_object.Object_assign_hard(ref V_Enu, X_Enums.get_obj(i).Obj);
                    // A type already seen, for example one imported twice, is skipped with its
                    // items and fields.
                    if (!((C_Type)THIS.hard_link.Obj).F_all_enums_.Contains(V_Enu))
                    {
                        // When C_Type.M_surnamed matches the new type's names against a seen one,
                        // both go into F_Structures_need_q_, enums included.
                        for (int i2 = 0, last2 = ((C_Type)THIS.hard_link.Obj).F_all_enums_.Count; i2 < last2; i2++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); } AL4.AL4_object.Object_assign_hard(ref V_A_Enu, ((C_Type)THIS.hard_link.Obj).F_all_enums_.get_obj(i2).Obj);
                            // Only types seen before this one are compared, so each pair is
                            // checked once.
                            if (C_Type.M_surnamed(((C_Type)V_Enu.Obj).F_Names, ((C_Type)V_A_Enu.Obj).F_Names))
                            {
                                // The Contains checks keep each need_q list free of duplicates.
                                if (!((C_Type)THIS.hard_link.Obj).F_Structures_need_q_.Contains(V_Enu))
                                {
                                    ((C_Type)THIS.hard_link.Obj.write).F_Structures_need_q_.Add(V_Enu);
                                }
                                if (!((C_Type)THIS.hard_link.Obj).F_Structures_need_q_.Contains(V_A_Enu))
                                {
                                    ((C_Type)THIS.hard_link.Obj.write).F_Structures_need_q_.Add(V_A_Enu);
                                }
                            }
                        }
                        ((C_Type)THIS.hard_link.Obj.write).F_all_enums_.Add(V_Enu);
                        // Each new item is compared with every item seen so far and only then
                        // added, so it is never matched against itself.
                        for (int i2 = 0, last2 = ((C_Type)V_Enu.Obj).F_Items.Count; i2 < last2; i2++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); } AL4.AL4_object.Object_assign_hard(ref V_Enu_it, ((C_Type)V_Enu.Obj).F_Items.get_obj(i2).Obj);
                            // The seen check keeps an item shared by two types from being compared
                            // twice.
                            if (!((C_Type)THIS.hard_link.Obj).F_all_enum_items.Contains(V_Enu_it))
                            {
                                THIS.Do.M_mark_surnamed(V_Enu_it, ((C_Type)THIS.hard_link.Obj).F_all_enum_items);
                                ((C_Type)THIS.hard_link.Obj.write).F_all_enum_items.Add(V_Enu_it);
                            }
                        }
                        // Each unseen field is queued whether or not it clashes: into
                        // F_Enum_items_need_q when its type has F_Kind 4, otherwise into
                        // F_Structure_fields_need_q.
                        for (int i2 = 0, last2 = ((C_Type)V_Enu.Obj).F_Field.Count; i2 < last2; i2++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); } AL4.AL4_object.Object_assign_hard(ref V_Fld, ((C_Type)V_Enu.Obj).F_Field.get_obj(i2).Obj);
                            if (!((C_Type)THIS.hard_link.Obj).F_all_structure_fields.Contains(V_Fld))
                            {
                                if (((C_Type)V_Enu.Obj).F_Kind == 4)
                                {
                                    if (!((C_Type)THIS.hard_link.Obj).F_Enum_items_need_q.Contains(V_Fld))
                                    {
                                        ((C_Type)THIS.hard_link.Obj.write).F_Enum_items_need_q.Add(V_Fld);
                                    }
                                }
                                else if (!((C_Type)THIS.hard_link.Obj).F_Structure_fields_need_q.Contains(V_Fld))
                                {
                                    ((C_Type)THIS.hard_link.Obj.write).F_Structure_fields_need_q.Add(V_Fld);
                                }
                                // The field is then compared with earlier fields, which may also
                                // queue the earlier one.
                                THIS.Do.M_mark_surnamed(V_Fld, ((C_Type)THIS.hard_link.Obj).F_all_structure_fields);
                                ((C_Type)THIS.hard_link.Obj.write).F_all_structure_fields.Add(V_Fld);
                            }
                        }
                    }
                }
            }
            catch (System.OutOfMemoryException E) { AL4_system.Any_exception(E); if (AL4_system.Recursion_counter > 1) { throw; } return; }
            finally { V_Enu.Ref_dec_hard(); V_A_Enu.Ref_dec_hard(); V_Enu_it.Ref_dec_hard(); V_Fld.Ref_dec_hard(); }
        }

        //void mark_surnamed(Ref_obj It, AL4.ArrayObjHard All)
        public virtual void M_mark_surnamed(AL4.Ref_obj X_It, AL4.ArrayObjHard X_All)
        {
            // Compares one item or field with every member of X_All and queues both of any pair
            // that C_Type.M_surnamed matches.
            AL4.Ref_obj V_X = C_Var.NoneObj_C_Var.hard_link;
            try
            {
                // The caller adds X_It to X_All only after this call, so X_It is never compared
                // with itself.
                for (int i = 0, last = X_All.Count; i < last; i++) { if ((AL4.AL4_system.global_activity_counter--) < 0) { AL4.AL4_system.check_long_operation(); } AL4.AL4_object.Object_assign_hard(ref V_X, X_All.get_obj(i).Obj);
                    if (C_Type.M_surnamed(((C_Var)X_It.Obj).F_Names, ((C_Var)V_X.Obj).F_Names))
                    {
                        // The earlier member's first name decides the list: "'" sends both to
                        // F_Enum_items_need_q.
                        if ("'".Equals(((C_Var)V_X.Obj).F_Names.get_str(0)))
                        {
                            if (!((C_Type)THIS.hard_link.Obj).F_Enum_items_need_q.Contains(V_X))
                            {
                                ((C_Type)THIS.hard_link.Obj.write).F_Enum_items_need_q.Add(V_X);
                            }
                            if (!((C_Type)THIS.hard_link.Obj).F_Enum_items_need_q.Contains(X_It))
                            {
                                ((C_Type)THIS.hard_link.Obj.write).F_Enum_items_need_q.Add(X_It);
                            }
                        }
                        else
                        {
                            // Any other first name sends both to F_Structure_fields_need_q, each
                            // at most once.
                            if (!((C_Type)THIS.hard_link.Obj).F_Structure_fields_need_q.Contains(V_X))
                            {
                                ((C_Type)THIS.hard_link.Obj.write).F_Structure_fields_need_q.Add(V_X);
                            }
                            if (!((C_Type)THIS.hard_link.Obj).F_Structure_fields_need_q.Contains(X_It))
                            {
                                ((C_Type)THIS.hard_link.Obj.write).F_Structure_fields_need_q.Add(X_It);
                            }
                        }
                    }
                }
            }
            catch (System.OutOfMemoryException E) { AL4_system.Any_exception(E); if (AL4_system.Recursion_counter > 1) { throw; } return; }
            finally { V_X.Ref_dec_hard(); }
        }
    }
}
