/*
 * Rebuilds compiler objects (types, functions and classes) from their text images and reads
 * bracketed or quoted names from the parser. M_restore_type and M_restore_fun split an encoded
 * string and resolve it in one of three ways: to a fixed built-in held by the compiler, to an
 * entry of the current class picked by a trailing number, or to an entry of another class found by
 * name through M_Find_class. M_restore_base_fun instead walks the base-class chain to find a
 * method by its first name. Temporaries are hard links released in finally blocks, and every loop
 * ticks the shared global activity counter.
 */
using System;
using AL4;

using AL4_project; // uzyte klasy ogolne

namespace AL4_project {
    public partial class Methods_C_CCC_load : AL4.Methods_AL4_object {

        /// <summary>
        /// Searches the ancestors of X_C for a method whose first name equals X_Name. X_C itself is
        /// not searched, because C starts at X_C's base. Classes are scanned from the nearest base
        /// outward, so the nearest match wins and hides any same-named method further up. If
        /// nothing matches, the NoneObj function is returned.
        /// </summary>
        public virtual AL4.Ref_obj M_restore_base_fun(AL4.Ref_obj X_C, string X_Name) {
            AL4.Ref_obj Result = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj C = C_Type.NoneObj_C_Type.hard_link;
            int i = 0;
            AL4.Ref_obj f = C_Fun.NoneObj_C_Fun.hard_link;
            try {
                // przypisanie klasy bazowej
                AL4.AL4_object.Object_assign_hard(ref C, ((C_Type)X_C.Obj).F_Base_.Obj);
                // The bound gives at most All_classes.Count + 1 steps up the chain, so a cyclic
                // base link cannot loop forever. For example, with 40 known classes the walk stops
                // after 41 levels at most.
                for (i = 0; i <= (((C_Compiler)THIS.F_Compiler_.Obj).F_All_classes.Count - 1) + 1; i++) {
                    // zabezpieczenie przed zbyt długim czasem pracy
                    if (AL4.AL4_system.global_activity_counter-- < 0) {
                        // The shared counter is decremented on every step. Once it drops below
                        // zero, check_long_operation is called, so long scans are checked
                        // periodically rather than on every step.
                        AL4.AL4_system.check_long_operation();
                    }
                    // Methods of the current level are checked in list order. If a class has two
                    // methods with the same first name, the earlier one is returned.
                    for (int j = 0; j <= ((C_Type)C.Obj).F_Method.Count - 1; j++) {
                        AL4.AL4_object.Object_assign_hard(ref f, ((C_Type)C.Obj).F_Method.get_obj(j).Obj);
                        if (AL4.AL4_system.global_activity_counter-- < 0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        // Only name index 0 of each method is compared, and the comparison is
                        // exact and case-sensitive.
                        if (X_Name.Equals((((C_Fun)f.Obj).F_Names).get_str(0))) {
                            AL4.AL4_object.Object_assign_hard(ref Result, f.Obj);
                            return Result;
                        }
                    }
                    // Moves one level up. This replaces C's hard link, and C is released in the
                    // finally block.
                    AL4.AL4_object.Object_assign_hard(ref C, ((C_Type)C.Obj).F_Base_.Obj);
                    // The chain ends at a NoneObj base, and the search stops there with Result
                    // still unset.
                    if (AL4.AL4_system.Is_none(C)) break;
                }

                // This is reached when no ancestor has a matching method, or when the step bound
                // ran out.
                return Result;
            }
            finally {
                // Both temporary links are released here on every exit path, including the early
                // return from inside the loop.
                C.Ref_dec_hard();
                f.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Reads one name group from the text parser into X_names, wrapping each name in the
        /// opening delimiter. When X_want_final is set and the text continues with final=, the
        /// identifier after it is returned; otherwise the result is an empty string.
        /// </summary>
        public virtual string M_read_name(AL4.ArrayStr X_names, bool X_want_final) {
            string Result = "";
            string prefix = "";
            string postfix = "";
            string s = "";
            // X_names is always emptied first, so the caller gets only this call's names.
            X_names.Clear();
            // ewentualny prefix i postfix; zwykłe nazwy nie mają ani prefixu, ani postfixu
            if (((C_Text_parser)THIS.F_ccc.Obj).Do.M_Symbol("{")) {
                // The brace test runs before the apostrophe test, so at most one delimiter pair
                // applies. Plain names get no prefix and no postfix.
                prefix = "{";
                postfix = "}";
            }
            else if (((C_Text_parser)THIS.F_ccc.Obj).Do.M_Symbol("'")) {
                prefix = "'";
                postfix = "'";
            }
            ((C_Text_parser)THIS.F_ccc.Obj).Do.M_Scan_names(X_names, "");
            // The closing symbol is required only when an opening one was consumed.
            if (!"".Equals(postfix)) ((C_Text_parser)THIS.F_ccc.Obj).Do.M_Wait(postfix);
            // The scanned names are rewritten in place. For example, with brace delimiters the
            // name abc becomes {abc}, which is the bracketed form M_Find_class and M_restore_fun
            // look for.
            for (int i = 0; i <= X_names.Count - 1; i++) {
                // zabezpieczenie przed zbyt długim czasem pracy
                if (AL4.AL4_system.global_activity_counter-- < 0) {
                    AL4.AL4_system.check_long_operation();
                }
                // Each name is read before it is overwritten, so every name is wrapped exactly
                // once.
                s = X_names.get_str(i);
                X_names.set_str(i, (prefix + s) + postfix);
            }
            // ewentualne końcowe policzenie ostatniej nazwy wyliczeniowej
            // dotyczy enumów i structure'ów
            if (X_want_final && ((C_Text_parser)THIS.F_ccc.Obj).Do.M_Symbol("final=")) {
                // The final= value is read only after the names and their closing delimiter, so it
                // must come last in the text.
                Result = ((C_Text_parser)THIS.F_ccc.Obj).Do.M_Ident();
            }
            // The result is an empty string unless a final= clause was read.
            return Result;
        }

        /// <summary>
        /// Decodes a type image into a type object. The inner text is split on commas: the first
        /// part names the kind and the second, where used, locates the enum, structure or class.
        /// Unrecognised kinds return the NoneObj type.
        /// </summary>
        public virtual AL4.Ref_obj M_restore_type(string X_s) {
            AL4.Ref_obj Result = C_Type.NoneObj_C_Type.hard_link;
            AL4.DynAStr a = new AL4.DynAStr();
            AL4.Ref_obj c = C_Compiler.NoneObj_C_Compiler.hard_link;
            AL4.Ref_obj e = C_Type.NoneObj_C_Type.hard_link;
            try {
                // Empties the work list before splitting, so the split results start at index 0.
                a.Delete_range(0, int.MaxValue);
                // Takes the substring from index 1 of length Length - 2, which drops one enclosing
                // character from each end of X_s before splitting.
                C_String_functions.M_Split(a, AL4.AL4_system.Substring(X_s, 1, X_s.Length - 1 - 1), ",");
                // The compiler is held in a local hard link for the built-in cases and released in
                // the finally block.
                AL4.AL4_object.Object_assign_hard(ref c, THIS.F_Compiler_.Obj);
                // The kind name is trimmed the same way, one character from each end. For example,
                // a first part of [INT] selects the INT branch.
                switch (AL4.AL4_system.Substring(a.get_str(0), 1, a.get_str(0).Length - 1 - 1)) {
                    // Each scalar kind maps directly to a type object held by the compiler, with
                    // no lookup by name.
                    case "BOOL": {
                            AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)c.Obj).F_TYPE_BOOL.Obj);
                            break;
                        }
                    case "BYTE": {
                            AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)c.Obj).F_TYPE_BYTE.Obj);
                            break;
                        }
                    case "INT": {
                            AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)c.Obj).F_TYPE_INT.Obj);
                            break;
                        }
                    case "REAL": {
                            AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)c.Obj).F_TYPE_REAL.Obj);
                            break;
                        }
                    case "STR": {
                            AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)c.Obj).F_TYPE_STR.Obj);
                            break;
                        }
                    case "ENUM": {
                            // występuje specjalny kod na typ 5   
                            if (!a.get_str(1).Contains(".")) {
                                // With no dot, the second part refers to the current class.
                                // M_ending_number takes its trailing number and uses it as an
                                // index into that class's enum list.
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Type)THIS.Do.M_class().Obj).F_Enums_.get_obj(C_CCC_load.M_ending_number(a.get_str(1))).Obj);
                            }
                            else {
                                // With a dot, a is re-split so that a[0] is the owning class name
                                // and a[1] carries the index. The original kind text in a is no
                                // longer needed at this point.
                                C_String_functions.M_Split(a, a.get_str(1), ".");
                                // The owning class is resolved by name. If it is not found, e
                                // holds whatever M_Find_class returned for the missing name.
                                AL4.AL4_object.Object_assign_hard(ref e, (THIS.Do.M_Find_class(a.get_str(0))).Obj);
                                // The trailing number indexes the enum list of the class found on
                                // the line above, not of the current class.
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Type)e.Obj).F_Enums_.get_obj(C_CCC_load.M_ending_number(a.get_str(1))).Obj);
                            }
                            break;
                        }
                    case "STRUCTURE": {
                            // występuje specjalny kod na typ 6
                            if (!a.get_str(1).Contains(".")) {
                                // This mirrors the ENUM branch, but indexes the current class's
                                // structure list.
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Type)THIS.Do.M_class().Obj).F_Structures_.get_obj(C_CCC_load.M_ending_number(a.get_str(1))).Obj);
                            }
                            else {
                                // The re-split works as in the ENUM branch: a[0] is the class name
                                // and a[1] the indexed entry.
                                C_String_functions.M_Split(a, a.get_str(1), ".");
                                AL4.AL4_object.Object_assign_hard(ref e, (THIS.Do.M_Find_class(a.get_str(0))).Obj);
                                // The structure is taken from the other class's list, using the
                                // trailing number of a[1].
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Type)e.Obj).F_Structures_.get_obj(C_CCC_load.M_ending_number(a.get_str(1))).Obj);
                            }
                            break;
                        }
                    case "CLASS": {
                            // występuje specjalny kod na typ 7            
                            AL4.AL4_object.Object_assign_hard(ref Result, (THIS.Do.M_Find_class(a.get_str(1))).Obj);
                            // For the CLASS kind, a[1] is passed whole to M_Find_class, so it must
                            // match a class name exactly.
                            break;
                        }
                }
                // If no case matched, Result is still the NoneObj type it started as.
                return Result;
            }
            finally {
                // Clears the split list and releases both temporary links, whether the method
                // returns normally or throws.
                a.Clear();
                c.Ref_dec_hard();
                e.Ref_dec_hard();
            }
        }
        // znajduje klasę o podanej nazwie
        public virtual AL4.Ref_obj M_Find_class(string X_Name) {
            // Finds a class by name among all classes known to the compiler. A name without a
            // vertical bar is matched against each class's first name. A name containing a bar is
            // matched against the whole name built by M_Whole_name. If nothing matches, the
            // NoneObj type is returned, except for the special object name handled after the
            // loops.
            AL4.Ref_obj Result = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj d = C_Type.NoneObj_C_Type.hard_link;
            try {
                // The bar decides the matching mode, so a qualified name never falls back to a
                // simple-name match.
                if (!X_Name.Contains("|")) {
                    // Classes are tried in list order, and the first exact match is returned.
                    for (int i = 0; i <= ((C_Compiler)THIS.F_Compiler_.Obj).F_All_classes.Count - 1; i++) {
                        AL4.AL4_object.Object_assign_hard(ref d, ((C_Compiler)THIS.F_Compiler_.Obj).F_All_classes.get_obj(i).Obj);
                        // zabezpieczenie przed zbyt długim czasem pracy
                        if (AL4.AL4_system.global_activity_counter-- < 0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        // The symbols at position 1 are compared first as a cheap pre-check, and
                        // the full string comparison runs only when they agree.
                        if (AL4.AL4_system.Single_symbol(X_Name, 1).Equals(AL4.AL4_system.Single_symbol(((C_Type)d.Obj).F_Names.get_str(0), 1)) && (X_Name.Equals(((C_Type)d.Obj).F_Names.get_str(0)))) {
                            AL4.AL4_object.Object_assign_hard(ref Result, d.Obj);
                            return Result;
                        }
                    }
                }
                else {
                    // This loop is the same as the one above except for the name used in the
                    // comparison.
                    for (int i = 0; i <= ((C_Compiler)THIS.F_Compiler_.Obj).F_All_classes.Count - 1; i++) {
                        AL4.AL4_object.Object_assign_hard(ref d, ((C_Compiler)THIS.F_Compiler_.Obj).F_All_classes.get_obj(i).Obj);
                        // zabezpieczenie przed zbyt długim czasem pracy
                        if (AL4.AL4_system.global_activity_counter-- < 0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        // The whole name is built for each candidate, but only after the
                        // position-1 pre-check passes.
                        if (AL4.AL4_system.Single_symbol(X_Name, 1).Equals(AL4.AL4_system.Single_symbol(((C_Type)d.Obj).F_Names.get_str(0), 1)) && (X_Name.Equals(((C_Type)d.Obj).Do.M_Whole_name()))) {
                            AL4.AL4_object.Object_assign_hard(ref Result, d.Obj);
                            return Result;
                        }
                    }
                }
                // The root object type is reached only here, after both loops fail. Its name
                // contains a bar, so it first goes through the whole-name loop.
                if ("{|Object}".Equals(X_Name)) {
                    // Returns the compiler's built-in object type for that exact name.
                    AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)THIS.F_Compiler_.Obj).F_TYPE_OBJ.Obj);
                    return Result;
                }
                // Any other unknown name gets the NoneObj type.
                return Result;
            }
            finally {
                // d was pointed at each class in turn, and its last hard link is released here.
                d.Ref_dec_hard();
            }
        }
        // odtwarza funkcję lub macierz na podstawie obrazu tekstowego
        public virtual AL4.Ref_obj M_restore_fun(string X_s) {
            // Decodes a function image into a function object. The symbol at position 0 selects
            // the form: a dollar sign names a built-in system function, an opening brace names a
            // method of another class, and anything else is a method of the current class picked
            // by its trailing number.
            AL4.Ref_obj Result = C_Fun.NoneObj_C_Fun.hard_link;
            AL4.Ref_obj x = C_Compiler.NoneObj_C_Compiler.hard_link;
            AL4.DynAStr a = new AL4.DynAStr();
            AL4.Ref_obj c = C_Type.NoneObj_C_Type.hard_link;
            try {
                // The compiler link is taken once, because every dollar case reads a field from
                // it.
                AL4.AL4_object.Object_assign_hard(ref x, THIS.F_Compiler_.Obj);
                // $Index $Len$gth $Count $Name $Find|_string $Insert $Delete $Allocate $Remove $Clear $Find|_item $Swap|_items $Str||S $Str||S|real $Str||S|bool $Int|eger_from_string $Int|eger $StrHex16 $First $Last $Next $Prev|ious  $EnumAsInt $ShiftL|eft $ShiftR|ight $RotateL|eft $RotateR|ight $CompareSubstrings $CompareSubstr1 $Clone
                if ("$".Equals(AL4.AL4_system.Single_symbol(X_s, 0))) {
                    // System functions are matched by their exact image string, including the bar
                    // characters. A dollar string not listed here leaves the NoneObj function.
                    switch (X_s) {
                        case "$.Index": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Index.Obj);
                                break;
                            }
                        case "$.Len|gth": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Len.Obj);
                                break;
                            }
                        case "$.Count": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Count.Obj);
                                break;
                            }
                        case "$.Name": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Name.Obj);
                                break;
                            }
                        case "$.Find|_string": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Find_str.Obj);
                                break;
                            }
                        case "$.Insert": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Insert.Obj);
                                break;
                            }
                        case "$.Delete": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Delete.Obj);
                                break;
                            }
                        case "$.Allocate": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Allocate.Obj);
                                break;
                            }
                        case "$.Remove": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Remove.Obj);
                                break;
                            }
                        case "$.Clear": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Clear.Obj);
                                break;
                            }
                        case "$.Find|_item": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Find_item.Obj);
                                break;
                            }
                        case "$.Swap|_items": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Swap.Obj);
                                break;
                            }
                        case "$.Str||S": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Str.Obj);
                                break;
                            }
                        case "$.Str||S|real": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_RealStr.Obj);
                                break;
                            }
                        case "$.Str||S|bool": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_BoolStr.Obj);
                                break;
                            }
                        case "$.Int|eger_from_string": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_StrInt.Obj);
                                break;
                            }
                        case "$.Int|eger": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_RealInt.Obj);
                                break;
                            }
                        case "$.StrHex16": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_StrHex16.Obj);
                                break;
                            }
                        case "$.First": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_First.Obj);
                                break;
                            }
                        case "$.Last": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Last.Obj);
                                break;
                            }
                        case "$.Next": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Next.Obj);
                                break;
                            }
                        case "$.Prev|ious": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Previous.Obj);
                                break;
                            }
                        case "$.EnumAsInt": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_EnumInt.Obj);
                                break;
                            }
                        case "$.ShiftL|eft": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Shl.Obj);
                                break;
                            }
                        case "$.ShiftR|ight": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Shr.Obj);
                                break;
                            }
                        case "$.RotateL|eft": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Rol.Obj);
                                break;
                            }
                        case "$.RotateR|ight": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Ror.Obj);
                                break;
                            }
                        case "$.CompareSubstrings": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Compare_substrings.Obj);
                                break;
                            }
                        case "$.CompareSubstr1": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Compare_substr1.Obj);
                                break;
                            }
                        case "$.Clone": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Clone.Obj);
                                break;
                            }
                        case "$.Dismiss": {
                                AL4.AL4_object.Object_assign_hard(ref Result, ((C_Compiler)x.Obj).F_SYSFUN_Dismiss.Obj);
                                break;
                            }
                    }
                }
                else if ("{".Equals(AL4.AL4_system.Single_symbol(X_s, 0))) {
                    // sama nazwa element, np. {CCC_load.ref} (numer elementu w tym przykładzie = 17)
                    // {X_C.Type}
                    a.Delete_range(0, int.MaxValue);
                    // The image is split on dots. The first part is the class name, still carrying
                    // its opening brace, and the last part carries the method number.
                    C_String_functions.M_Split(a, X_s, ".");
                    // The class is looked up with the brace-prefixed first part, which matches the
                    // bracketed form produced by M_read_name.
                    AL4.AL4_object.Object_assign_hard(ref c, (THIS.Do.M_Find_class(a.get_str(0))).Obj);
                    // The last part is used even when the image has more than two parts, so its
                    // trailing number always gives the method index.
                    AL4.AL4_object.Object_assign_hard(ref Result, ((C_Type)c.Obj).F_Method.get_obj(C_CCC_load.M_ending_number(a.get_str(a.Count - 1))).Obj);
                }
                else {
                    // A bare image such as a name ending in 5 selects method 5 of the current
                    // class.
                    AL4.AL4_object.Object_assign_hard(ref Result, ((C_Type)THIS.Do.M_class().Obj).F_Method.get_obj(C_CCC_load.M_ending_number(X_s)).Obj);
                }
                // Result is still the NoneObj function only when an unknown dollar name was given.
                return Result;
            }
            finally {
                // Releases the compiler and class links and clears the split list on every exit
                // path.
                x.Ref_dec_hard();
                a.Clear();
                c.Ref_dec_hard();
            }
        }
    }
}
