/*
 * Parses sections that bind members of a base type (reached through F_Base_) to new names,
 * creating for each entry a counterpart object in this type that redirects weakly to the original
 * member. M_translate_methods_functions and M_translate_enums_structures each read one section
 * header and then loop over its "original = new names" entries until a '.' is met. Each entry is
 * handed to M_translate_fun, M_translate_enum1 or M_translate_structure1, which parse the entry's
 * names and its parameters, items or fields. All methods share one parser reached through
 * THIS.F_Parse and must be entered with the parser positioned at the section's ':' or, for the
 * per-entry helpers, just after the '='. Hard-held locals start at a none object's link and are
 * released in finally blocks, so reference counts stay balanced on return, break or exception.
 */
namespace AL4_project {

    public partial class Methods_C_Type : AL4.Methods_AL4_object {

        /// <summary>
        /// Reads a METHODS or FUNCTIONS section and, for each entry, adds to THIS.F_Method a new
        /// C_Fun standing for a base-type function of the given name. X_Section selects both the
        /// modifier check and the error texts, and the same string appears in the end-of-source
        /// message.
        /// </summary>
        public virtual void M_translate_methods_functions(string X_Section) {
            int ln = 0;
            int count = 0;
            string name = "";
            // fun holds the looked-up base function and new_fun holds the counterpart being built;
            // both are hard references released in the finally block.
            AL4.Ref_obj fun = C_Fun.NoneObj_C_Fun.hard_link;
            bool ok = false;
            AL4.Ref_obj new_fun = C_Fun.NoneObj_C_Fun.hard_link;
            try {
                {
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait(":");
                    // A section header alone on its line makes the parser move on to the next line
                    // before the entries are read.
                    if (((C_Parser)THIS.F_Parse.Obj).Do.M_End_of_line()) {
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Fin();
                    }
                    // ln is one past the parser's current line and is used only in the
                    // end-of-source error, to point at where the unterminated section began.
                    ln = ((C_Parser)THIS.F_Parse.Obj).F_Line + 1;
                    int for_1_index_ = ((C_Parser)THIS.F_Parse.Obj).F_Source.Count + 1;
                    // count is not read inside the body; it only caps the number of passes at the
                    // source's line count plus one minus the starting line, so the loop cannot run
                    // forever if the parser stops advancing.
                    for (count = ((C_Parser)THIS.F_Parse.Obj).F_Line; count < for_1_index_; count ++) {
                        // Every pass decrements the shared activity counter, and once it drops
                        // below zero check_long_operation is called; the same step recurs in each
                        // loop below.
                        if ((-- AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); }
                        // A '.' where an entry would begin closes the section and is the normal
                        // way out.
                        if (((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(".")) {
                            return ;
                        }
                        // Reaching the end of the source before a '.' reports the section as
                        // unterminated and leaves the loop.
                        if (((C_Parser)THIS.F_Parse.Obj).Do.M_End_of_source()) {
                            ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(X_Section + " " + AL4.AL4_system.Localize_str[ 34  + C_Type.First_localize_item] + " " + AL4.AL4_system.Str(ln) + ")");
                            break;
                        }
                        name = ((C_Parser)THIS.F_Parse.Obj).Do.M_Ident();
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("=");
                        // The name left of '=' is looked up among the base type's functions, not
                        // this type's own, because the entry gives a new name to an inherited
                        // member.
                        AL4.AL4_object.Object_assign_hard(ref fun, ((C_Type)THIS.F_Base_.Obj).Do.M_Find_fun(name, false).Obj);
                        // Modifier bit 3 separates the two kinds: a METHODS entry needs it clear
                        // and a FUNCTIONS entry needs it set. For example, naming a bit-3 member
                        // under METHODS leaves ok false and reports the METHODS error.
                        switch (X_Section) {
                            case "METHODS":
                                ok = (!((C_Fun)fun.Obj).F_Modifiers.get_bool(3));
                                break;
                            case "FUNCTIONS":
                                ok = ((C_Fun)fun.Obj).F_Modifiers.get_bool(3);
                                break;
                        }
                        if (!ok) {
                            if ("METHODS".Equals(X_Section)) {
                                ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[ 35  + C_Type.First_localize_item]);
                            } else {
                                ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[ 36  + C_Type.First_localize_item]);
                            }
                        }
                        // The counterpart receives the parser, a weak redirect to the original,
                        // the original's F_A_Name_0 and a hard link to its result, all before
                        // CONSTRUCT runs.
                        AL4.AL4_object.Object_assign_hard(ref new_fun, C_Fun.New().Obj);
                        AL4.AL4_object.Object_assign_hard(ref ((C_Fun)new_fun.Obj.write).F_Parse, THIS.F_Parse.Obj);
                        // The redirect is weak, so the counterpart does not keep the base function
                        // alive by itself.
                        AL4.AL4_object.Object_assign_weak(ref ((C_Fun)new_fun.Obj.write).F_Redirect_, fun.Obj);
                        ((C_Fun)new_fun.Obj.write).F_A_Name_0 = ((C_Fun)fun.Obj).F_A_Name_0;
                        AL4.AL4_object.Object_assign_hard(ref ((C_Fun)new_fun.Obj.write).F_Result, ((C_Fun)fun.Obj).F_Result.Obj);
                        ((C_Fun)new_fun.Obj).Do.CONSTRUCT();
                        // The counterpart is registered before its names and parameters are
                        // parsed, so M_translate_fun fills an object that is already in the method
                        // list.
                        THIS.F_Method.Add(new_fun);
                        // Functions get bit 3 set to match the original's kind; methods keep the
                        // default value of the new object.
                        if ("FUNCTIONS".Equals(X_Section)) {
                            ((C_Fun)new_fun.Obj.write).F_Modifiers.set_bool(3, true);
                        }
                        // Parses the new names and the optional parameter list, using fun as the
                        // source of the parameter shapes.
                        THIS.Do.M_translate_fun(new_fun, fun);
                        // If a '.' does not follow on the same line, the parser moves to the next
                        // line for the next entry; otherwise the '.' is met by the test at the top
                        // of the next pass, which ends the section.
                        if (!((C_Parser)THIS.F_Parse.Obj).Do.M_Next_symbol(".")) {
                            ((C_Parser)THIS.F_Parse.Obj).Do.M_Fin();
                        }
                    }
                }
            } catch (System.OutOfMemoryException error) {
                // Out-of-memory is reported through Any_exception and rethrown only when
                // Recursion_counter exceeds 1; at the outer level it is swallowed and the method
                // returns.
                AL4.AL4_system.Any_exception(error);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw ;
                }
            } finally {
                // Releases the hard references taken in the loop, including those from the last
                // pass.
                fun.Ref_dec_hard();
                new_fun.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Parses the new names for X_fun and then a bracketed list of new parameter names, matched
        /// by position to the parameters of X_to. Names are checked against this type's and the
        /// base type's member names; parameter names are checked only against tmp.
        /// </summary>
        public virtual void M_translate_fun(AL4.Ref_obj X_fun, AL4.Ref_obj X_to) {
            AL4.DynAStr tmp = new AL4.DynAStr();
            AL4.Ref_obj par = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj new_par = C_Var.NoneObj_C_Var.hard_link;
            try {
                {
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Scan_names(((C_Fun)X_fun.Obj).F_Names, "");
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Check_reserved(((C_Fun)X_fun.Obj).F_Names);
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Check_names(((C_Fun)X_fun.Obj).F_Names);
                    // The new names are checked for uniqueness twice, first against this type's
                    // member names with flag true and then against the base type's with flag
                    // false.
                    THIS.Do.M_check_names_uniq(((C_Fun)X_fun.Obj).F_Names, THIS.F_all_field_fun, true);
                    THIS.Do.M_check_names_uniq(((C_Fun)X_fun.Obj).F_Names, ((C_Type)THIS.F_Base_.Obj).F_all_field_fun, false);
                    // A function without parameters, or an entry with no '(' after its names,
                    // keeps only the names and adds no parameters.
                    if (((C_Fun)X_to.Obj).F_Param.Count == 0 || (!((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("("))) {
                        return ;
                    }
                    // tmp is emptied before the loop, so the parameter-name check looks only at
                    // this function's parameters.
                    tmp.Delete_range(0, int.MaxValue);
                    int for_1_index_ = ((C_Fun)X_to.Obj).F_Param.Count;
                    // The i-th new parameter is paired with the i-th original one. A missing ','
                    // ends the list early, so fewer parameters than X_to has are accepted; for
                    // example, two names given for three originals yields two new parameters.
                    for (int for_1_loop_ = 0; for_1_loop_ < for_1_index_; for_1_loop_ ++) {
                        AL4.AL4_object.Object_assign_hard(ref par, ((C_Fun)X_to.Obj).F_Param.get_obj(for_1_loop_).Obj);
                        if ((-- AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); }
                        AL4.AL4_object.Object_assign_hard(ref new_par, C_Var.New().Obj);
                        ((C_Var)new_par.Obj.write).F_Line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
                        ((C_Var)new_par.Obj.write).F_Is_array = ((C_Var)par.Obj).F_Is_array;
                        ((C_Var)new_par.Obj.write).F_Is_fixed = ((C_Var)par.Obj).F_Is_fixed;
                        // Array and fixed flags are copied from the original parameter, and the
                        // weak redirect ties the new parameter back to it.
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)new_par.Obj.write).F_Redirect_, par.Obj);
                        ((C_Var)new_par.Obj).Do.CONSTRUCT();
                        ((C_Fun)X_fun.Obj).F_Param.Add(new_par);
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Scan_names(((C_Var)new_par.Obj).F_Names, "");
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Check_reserved(((C_Var)new_par.Obj).F_Names);
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Check_names(((C_Var)new_par.Obj).F_Names);
                        // Checking against tmp keeps the parameter names distinct within this one
                        // function.
                        THIS.Do.M_check_names_uniq(((C_Var)new_par.Obj).F_Names, tmp, true);
                        // An array parameter must be written with an empty '[]' after its name,
                        // mirroring the original's array flag.
                        if (((C_Var)par.Obj).F_Is_array) {
                            ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("[");
                            ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("]");
                        }
                        // Without a ',' the loop ends; after the last original parameter it also
                        // ends, and ')' is then required.
                        if (!((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(",")) {
                            break;
                        }
                    }
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait(")");
                }
            } catch (System.OutOfMemoryException error) {
                // Same out-of-memory policy as in M_translate_methods_functions.
                AL4.AL4_system.Any_exception(error);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw ;
                }
            } finally {
                // tmp is cleared on the way out and the parameter references are released.
                tmp.Clear();
                par.Ref_dec_hard();
                new_par.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Reads an ENUMERATIONS or STRUCTURES section; each entry has the form {name} = ... and is
        /// passed to M_translate_enum1 or M_translate_structure1. Unlike the other methods, this
        /// one has no out-of-memory catch, only the finally that releases type.
        /// </summary>
        public virtual void M_translate_enums_structures(string X_Section) {
            int ln = 0;
            int count = 0;
            string name = "";
            AL4.Ref_obj type = C_Type.NoneObj_C_Type.hard_link;
            bool ok = false;
            try {
                ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait(":");
                if (((C_Parser)THIS.F_Parse.Obj).Do.M_End_of_line()) {
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Fin();
                }
                // ln marks the line after the header for the unterminated-section error, as in the
                // methods section.
                ln = ((C_Parser)THIS.F_Parse.Obj).F_Line + 1;
                int for_1_index_ = ((C_Parser)THIS.F_Parse.Obj).F_Source.Count + 1;
                for (count = ((C_Parser)THIS.F_Parse.Obj).F_Line; count < for_1_index_; count ++) {
                    if ((-- AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); }
                    if (((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(".")) {
                        return ;
                    }
                    if (((C_Parser)THIS.F_Parse.Obj).Do.M_End_of_source()) {
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(X_Section + " " + AL4.AL4_system.Localize_str[ 37  + C_Type.First_localize_item] + " " + AL4.AL4_system.Str(ln) + ")");
                        break;
                    }
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("{");
                    // The braces are kept in the lookup key, so an entry {Color} is searched as
                    // "{Color}".
                    name = "{" + ((C_Parser)THIS.F_Parse.Obj).Do.M_Ident() + "}";
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("}");
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("=");
                    // The third argument asks for a structure only when the section is STRUCTURES;
                    // the result is then checked by kind.
                    AL4.AL4_object.Object_assign_hard(ref type, ((C_Type)THIS.F_Base_.Obj).Do.M_find_enum_or_struct(name,  "STRUCTURES".Equals(X_Section), true).Obj);
                    switch (X_Section) {
                        case "ENUMERATIONS":
                            // Kind 4 marks an enumeration and kind 7 a structure; these are the
                            // same values the helpers assign to the new types they create.
                            ok = (((C_Type)type.Obj).F_Kind == 4);
                            break;
                        case "STRUCTURES":
                            ok = (((C_Type)type.Obj).F_Kind == 7);
                            break;
                    }
                    if (!ok) {
                        switch (X_Section) {
                            case "ENUMERATIONS":
                                ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[ 38  + C_Type.First_localize_item] + ": " + name);
                                break;
                            case "STRUCTURES":
                                ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[ 39  + C_Type.First_localize_item] + ": " + name);
                                break;
                        }
                    }
                    // Dispatch follows the section name; any other X_Section value parses no body
                    // for the entry.
                    switch (X_Section) {
                        case "ENUMERATIONS":
                            THIS.Do.M_translate_enum1(type);
                            break;
                        case "STRUCTURES":
                            THIS.Do.M_translate_structure1(type);
                            break;
                    }
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait(";");
                    // As with methods, a '.' on the same line is left for the next pass to end the
                    // section.
                    if (!((C_Parser)THIS.F_Parse.Obj).Do.M_Next_symbol(".")) {
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Fin();
                    }
                }
            } finally {
                // Releases the looked-up base type.
                type.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Builds a new enumeration type of kind 4 that refers to the base enumeration X_To, reads
        /// its brace-wrapped names, then reads item entries of the form 'old' = 'new names' until
        /// the ';' that closes the entry. Each item becomes a constant C_Var of the new type that
        /// redirects to the matching original item; afterwards, a count shortfall against X_To
        /// triggers a report of the original items left unmapped.
        /// </summary>
        public virtual void M_translate_enum1(AL4.Ref_obj X_To) {
            int first_line = 0;
            AL4.Ref_obj enu = C_Type.NoneObj_C_Type.hard_link;
            string name = "";
            int count = 0;
            string name_item = "";
            AL4.Ref_obj item = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj new_item = C_Var.NoneObj_C_Var.hard_link;
            string buf = "";
            AL4.Ref_obj cur_item = C_Var.NoneObj_C_Var.hard_link;
            try {
                {
                    first_line = ((C_Parser)THIS.F_Parse.Obj).F_Line + 1;
                    // The new enumeration is owned by this type, linked weakly to X_To as its
                    // base, and added to F_Enums_ before its names are parsed.
                    AL4.AL4_object.Object_assign_hard(ref enu, C_Type.New().Owned_by(THIS.hard_link).Obj);
                    ((C_Type)enu.Obj.write).F_Kind = 4;
                    ((C_Type)enu.Obj.write).F_Is_translation = true;
                    AL4.AL4_object.Object_assign_weak(ref ((C_Type)enu.Obj.write).F_Base_, X_To.Obj);
                    ((C_Type)enu.Obj.write).F_Original_type_index = ((C_Type)X_To.Obj).F_Original_type_index;
                    ((C_Type)enu.Obj).Do.CONSTRUCT();
                    ((C_Type)THIS.hard_link.Obj.write).F_Enums_.Add(enu);
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("{");
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Scan_names(((C_Type)enu.Obj).F_Names, "");
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("}");
                    // Each scanned name is wrapped in braces, so Color is stored as "{Color}" to
                    // match the form used when enumerations are looked up.
                    int index_1 = ((C_Type)enu.Obj).F_Names.Count;
                    for (count = 0; count < index_1; count ++) {
                        name = ((C_Type)enu.Obj).F_Names.get_str(count);
                        if ((-- AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); }
                        ((C_Type)enu.Obj.write).F_Names.set_str(count, "{" + name + "}");
                    }
                    // Enumeration names must not clash with this type's or the base type's
                    // enumeration and structure names.
                    THIS.Do.M_check_names_uniq(((C_Type)enu.Obj).F_Names, THIS.F_all_enum_structures, true);
                    THIS.Do.M_check_names_uniq(((C_Type)enu.Obj).F_Names, ((C_Type)THIS.F_Base_.Obj).F_all_enum_structures, false);
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Check_names(((C_Type)enu.Obj).F_Names);
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait(":");
                    // Each pass handles one item; count only caps the number of passes at the
                    // remaining source lines.
                    int for_1_index_ = ((C_Parser)THIS.F_Parse.Obj).F_Source.Count + 1;
                    for (count = ((C_Parser)THIS.F_Parse.Obj).F_Line; count < for_1_index_; count ++) {
                        if ((-- AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); }
                        if (((C_Parser)THIS.F_Parse.Obj).Do.M_End_of_line()) {
                            ((C_Parser)THIS.F_Parse.Obj).Do.M_Fin();
                        }
                        // The ';' that ends the item list is not taken here; the caller waits for
                        // it after this method returns.
                        if (((C_Parser)THIS.F_Parse.Obj).Do.M_Next_symbol(";")) {
                            break;
                        }
                        if (((C_Parser)THIS.F_Parse.Obj).Do.M_End_of_source()) {
                            ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[ 40  + C_Type.First_localize_item] + AL4.AL4_system.Str(first_line) + ")");
                            break;
                        }
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("'");
                        // The original item is named in single quotes and looked up with the
                        // quotes included, for example "'Red'".
                        name_item = "'" + ((C_Parser)THIS.F_Parse.Obj).Do.M_Ident() + "'";
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("'");
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("=");
                        // Looked up in X_To, the base enumeration, not in the new one.
                        AL4.AL4_object.Object_assign_hard(ref item, ((C_Type)X_To.Obj).Do.M_Find_enum_item(name_item).Obj);
                        AL4.AL4_object.Object_assign_hard(ref new_item, C_Var.New().Obj);
                        ((C_Var)new_item.Obj.write).F_Line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
                        // The new item is a constant whose type is the new enumeration and whose
                        // weak redirect points at the original item.
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)new_item.Obj.write).F_Type_, enu.Obj);
                        ((C_Var)new_item.Obj.write).F_Is_const = true;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)new_item.Obj.write).F_Redirect_, item.Obj);
                        ((C_Var)new_item.Obj).Do.CONSTRUCT();
                        ((C_Type)enu.Obj).F_Items.Add(new_item);
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("'");
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Scan_names(((C_Var)new_item.Obj).F_Names, "");
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("'");
                        // The item's new names are read between quotes and then stored with quotes
                        // around each one, e.g. Red becomes "'Red'".
                        int index_2 = ((C_Var)new_item.Obj).F_Names.Count;
                        for (int count2 = 0; count2 < index_2; count2 ++) {
                            name = ((C_Var)new_item.Obj).F_Names.get_str(count2);
                            if ((-- AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); }
                            ((C_Var)new_item.Obj.write).F_Names.set_str(count2, "'" + name + "'");
                        }
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Check_names(((C_Var)new_item.Obj).F_Names);
                        // Item names share the member namespace, so they are checked against this
                        // type's and the base type's member names.
                        THIS.Do.M_check_names_uniq(((C_Var)new_item.Obj).F_Names, THIS.F_all_field_fun, true);
                        THIS.Do.M_check_names_uniq(((C_Var)new_item.Obj).F_Names, ((C_Type)THIS.F_Base_.Obj).F_all_field_fun, false);
                        if (!((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(",")) {
                            break;
                        }
                    }
                    // The gap search runs only when the new enumeration has fewer items than X_To;
                    // a list with as many items as the original is not searched, even if some
                    // original is named twice.
                    if (((C_Type)enu.Obj).F_Items.Count < ((C_Type)X_To.Obj).F_Items.Count) {
                        buf = "";
                        int for_2_index_ = ((C_Type)X_To.Obj).F_Items.Count;
                        for (int for_2_loop_ = 0; for_2_loop_ < for_2_index_; for_2_loop_ ++) {
                            AL4.AL4_object.Object_assign_hard(ref cur_item, ((C_Type)X_To.Obj).F_Items.get_obj(for_2_loop_).Obj);
                            if ((-- AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); }
                            // An original item counts as covered when the new enumeration holds an
                            // item under the first name of that original's own redirect target.
                            if (AL4.AL4_system.Is_none(((C_Type)enu.Obj).Do.M_Search_enum_item(((C_Var)((C_Var)cur_item.Obj).F_Redirect_.Obj).F_Names.get_str(0))) ) {
                                // buf gathers a separator and the whole name for each uncovered
                                // item, e.g. ", A, B" for two gaps, before it is cut and added to
                                // the error text.
                                buf = buf + ", " + ((C_Var)cur_item.Obj).Do.M_Whole_name();
                            }
                        }
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[ 41  + C_Type.First_localize_item] + ": " + AL4.AL4_system.Substring(buf, 2, buf.Length-(1)));
                    }
                    if (!((C_Parser)THIS.F_Parse.Obj).Do.M_Next_symbol(";")) {
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Fin();
                    }
                }
            } catch (System.OutOfMemoryException error) {
                AL4.AL4_system.Any_exception(error);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw ;
                }
            } finally {
                enu.Ref_dec_hard();
                item.Ref_dec_hard();
                new_item.Ref_dec_hard();
                cur_item.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Builds a new structure type of kind 7 that refers to the base structure X_To and lives
        /// in this class, reads its brace-wrapped names, then reads field entries of the form old =
        /// new names up to the closing ';'. Each new field copies the original's type, sizes and
        /// array and fixed flags, and keeps a weak redirect to it; a count shortfall then reports
        /// the original fields not mapped.
        /// </summary>
        public virtual void M_translate_structure1(AL4.Ref_obj X_To) {
            int first_line = 0;
            AL4.Ref_obj stru = C_Type.NoneObj_C_Type.hard_link;
            string name = "";
            int count = 0;
            string name_field = "";
            AL4.Ref_obj field = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj new_field = C_Var.NoneObj_C_Var.hard_link;
            string buf = "";
            AL4.Ref_obj cur_field = C_Var.NoneObj_C_Var.hard_link;
            bool found = false;
            try {
                {
                    first_line = ((C_Parser)THIS.F_Parse.Obj).F_Line + 1;
                    // Owned by this type and also linked weakly through F_In_class_, which the
                    // enumeration path does not set.
                    AL4.AL4_object.Object_assign_hard(ref stru, C_Type.New().Owned_by(THIS.hard_link).Obj);
                    ((C_Type)stru.Obj.write).F_Kind = 7;
                    ((C_Type)stru.Obj.write).F_Is_translation = true;
                    AL4.AL4_object.Object_assign_weak(ref ((C_Type)stru.Obj.write).F_Base_, X_To.Obj);
                    // F_In_class_ ties the new structure to the class it is declared in, while
                    // F_Base_ points at the original structure.
                    AL4.AL4_object.Object_assign_weak(ref ((C_Type)stru.Obj.write).F_In_class_, THIS.hard_link.Obj);
                    ((C_Type)stru.Obj.write).F_Original_type_index = ((C_Type)X_To.Obj).F_Original_type_index;
                    ((C_Type)stru.Obj).Do.CONSTRUCT();
                    ((C_Type)THIS.hard_link.Obj.write).F_Structures_.Add(stru);
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("{");
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Scan_names(((C_Type)stru.Obj).F_Names, "");
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("}");
                    int index_1 = ((C_Type)stru.Obj).F_Names.Count;
                    for (count = 0; count < index_1; count ++) {
                        name = ((C_Type)stru.Obj).F_Names.get_str(count);
                        if ((-- AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); }
                        ((C_Type)stru.Obj.write).F_Names.set_str(count, "{" + name + "}");
                    }
                    THIS.Do.M_check_names_uniq(((C_Type)stru.Obj).F_Names, THIS.F_all_enum_structures, true);
                    THIS.Do.M_check_names_uniq(((C_Type)stru.Obj).F_Names, ((C_Type)THIS.F_Base_.Obj).F_all_enum_structures, false);
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Check_names(((C_Type)stru.Obj).F_Names);
                    ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait(":");
                    // Same loop shape as in M_translate_enum1: one field per pass, ended by ';' or
                    // the end of source.
                    int for_1_index_ = ((C_Parser)THIS.F_Parse.Obj).F_Source.Count + 1;
                    for (count = ((C_Parser)THIS.F_Parse.Obj).F_Line; count < for_1_index_; count ++) {
                        if ((-- AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); }
                        if (((C_Parser)THIS.F_Parse.Obj).Do.M_End_of_line()) {
                            ((C_Parser)THIS.F_Parse.Obj).Do.M_Fin();
                        }
                        if (((C_Parser)THIS.F_Parse.Obj).Do.M_Next_symbol(";")) {
                            break;
                        }
                        if (((C_Parser)THIS.F_Parse.Obj).Do.M_End_of_source()) {
                            ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[ 42  + C_Type.First_localize_item] + AL4.AL4_system.Str(first_line) + ")");
                            break;
                        }
                        // Field names are bare identifiers, without the quotes used for
                        // enumeration items.
                        name_field = ((C_Parser)THIS.F_Parse.Obj).Do.M_Ident();
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("=");
                        AL4.AL4_object.Object_assign_hard(ref field, ((C_Type)X_To.Obj).Do.M_Find_field(name_field).Obj);
                        AL4.AL4_object.Object_assign_hard(ref new_field, C_Var.New().Obj);
                        ((C_Var)new_field.Obj.write).F_Line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)new_field.Obj.write).F_In_type_, stru.Obj);
                        // The field's type comes from the original field by weak link, so the new
                        // field has the same type rather than a translated one.
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)new_field.Obj.write).F_Type_, ((C_Var)field.Obj).F_Type_.Obj);
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)new_field.Obj.write).F_Redirect_, field.Obj);
                        ((C_Var)new_field.Obj.write).F_Size_n = ((C_Var)field.Obj).F_Size_n;
                        ((C_Var)new_field.Obj.write).F_Size_value = ((C_Var)field.Obj).F_Size_value;
                        ((C_Var)new_field.Obj.write).F_Is_array = ((C_Var)field.Obj).F_Is_array;
                        ((C_Var)new_field.Obj.write).F_Is_fixed = ((C_Var)field.Obj).F_Is_fixed;
                        ((C_Var)new_field.Obj).Do.CONSTRUCT();
                        ((C_Type)stru.Obj).F_Field.Add(new_field);
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Scan_names(((C_Var)new_field.Obj).F_Names, "");
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Check_names(((C_Var)new_field.Obj).F_Names);
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Check_reserved(((C_Var)new_field.Obj).F_Names);
                        // Without a ',' after a field's names, the field list ends and the closing
                        // ';' is expected next.
                        if (!((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(",")) {
                            break;
                        }
                    }
                    // The gap search runs only when the new structure has fewer fields than X_To.
                    // For example, with originals A, B and C mapped as A and C, the counts are 2
                    // and 3, and B's whole name is reported.
                    if (((C_Type)stru.Obj).F_Field.Count < ((C_Type)X_To.Obj).F_Field.Count) {
                        buf = "";
                        int for_2_index_ = ((C_Type)X_To.Obj).F_Field.Count;
                        for (int for_2_loop_ = 0; for_2_loop_ < for_2_index_; for_2_loop_ ++) {
                            AL4.AL4_object.Object_assign_hard(ref cur_field, ((C_Type)X_To.Obj).F_Field.get_obj(for_2_loop_).Obj);
                            if ((-- AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); }
                            found = false;
                            // Coverage is decided by object identity: an original field is covered
                            // if any new field's redirect points at that same object, whatever
                            // names it was given.
                            for (int k = 0; k < ((C_Type)stru.Obj).F_Field.Count; k ++) {
                                if (((C_Var)((C_Type)stru.Obj).F_Field.get_obj(k).Obj).F_Redirect_.Obj == cur_field.Obj) { found = true; }
                            }
                            // Every uncovered field adds a separator and its whole name to buf,
                            // which is then put into a single error message.
                            if (!found) {
                                buf = buf + ", " + ((C_Var)cur_field.Obj).Do.M_Whole_name();
                            }
                        }
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[ 43  + C_Type.First_localize_item] + ": " + AL4.AL4_system.Substring(buf, 2, buf.Length-(1)));
                    }
                    if (!((C_Parser)THIS.F_Parse.Obj).Do.M_Next_symbol(";")) {
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Fin();
                    }
                }
            } catch (System.OutOfMemoryException error) {
                AL4.AL4_system.Any_exception(error);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw ;
                }
            } finally {
                stru.Ref_dec_hard();
                field.Ref_dec_hard();
                new_field.Ref_dec_hard();
                cur_field.Ref_dec_hard();
            }
        }

    }

} // End of the namespace AL4_project
