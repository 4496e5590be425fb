/*
 * Resolves names inside a C_Type: enums and structures, enum items, tables and functions. Each
 * lookup first scans the type's own lists; enum, structure and table lookups and the function
 * ambiguity check go on to its imports (plus test imports while a test function compiles) only
 * when this type is the compiler's current class. Recursive lookups share a global recursion
 * counter capped at Max_recursion_deep, and every loop step lowers a global activity counter that
 * calls check_long_operation once it goes negative. Found objects are held through Ref_obj hard
 * links filled by Object_assign_hard, and locals are released with Ref_dec_hard in finally blocks.
 * Misses are reported as localized errors, and M_Search_fun also records call and usage data.
 */
namespace AL4_project
{
    public partial class Methods_C_Type : global::AL4.Methods_AL4_object
    {
        /// <summary>
        /// Searches enums, then structures when X_Structures is true, then imports. A translation
        /// type found at any stage is swapped for its F_Base_. On a miss it returns the C_Type none
        /// object, and it reports an error only when X_Error is true and the import stage was
        /// reached.
        /// </summary>
        public virtual global::AL4.Ref_obj M_find_enum_or_struct(string X_T, bool X_Structures, bool X_Error)
        {
            // The depth check runs before the try, so a throw here skips the finally and the
            // counter stays balanced. The increment after it is undone in the finally on every
            // other exit.
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
            // The none object marks "not found"; callers test it with Is_none instead of null.
            global::AL4.Ref_obj Result = C_Type.NoneObj_C_Type.hard_link;
            global::AL4.Ref_obj Loc_item = C_Type.NoneObj_C_Type.hard_link;
            global::AL4.Ref_obj Loc_item2 = C_Type.NoneObj_C_Type.hard_link;
            int Loc_index = 0;
            global::AL4.Ref_obj Loc_t = C_Type.NoneObj_C_Type.hard_link;
            
            try
            {
                int Loc_cnt;
                Loc_cnt = ((C_Type)THIS.hard_link.Obj).F_Enums_.Count;
                for (int Loc_i = 0; Loc_i < Loc_cnt; Loc_i++)
                {
                    global::AL4.AL4_object.Object_assign_hard(ref Loc_item, ((C_Type)THIS.hard_link.Obj).F_Enums_.get_obj(Loc_i).Obj);
                    // Shared throttle: each iteration lowers the global activity counter, and
                    // check_long_operation runs only when it drops below zero.
                    if ((global::AL4.AL4_system.global_activity_counter = global::AL4.AL4_system.global_activity_counter-1) < 0) global::AL4.AL4_system.check_long_operation();
                    
                    // A type can carry several names; a hit on any of them counts.
                    if (((C_Type)Loc_item.Obj).F_Names.Contains(X_T))
                    {
                        global::AL4.AL4_object.Object_assign_hard(ref Result, Loc_item.Obj);
                        // A translation stands for its base type, so the base is returned instead.
                        if (((C_Type)Result.Obj).F_Is_translation)
                        {
                            global::AL4.AL4_object.Object_assign_hard(ref Result, ((C_Type)Result.Obj).F_Base_.Obj);
                        }
                        
                        // The first enum match wins, so a structure with the same name is never
                        // considered.
                        return Result;
                    }
                }
                if (X_Structures)
                {
                    int Loc_cnt3;
                    Loc_cnt3 = ((C_Type)THIS.hard_link.Obj).F_Structures_.Count;
                    for (int Loc_s = 0; Loc_s < Loc_cnt3; Loc_s++)
                    {
                        global::AL4.AL4_object.Object_assign_hard(ref Loc_item2, ((C_Type)THIS.hard_link.Obj).F_Structures_.get_obj(Loc_s).Obj);
                        if ((global::AL4.AL4_system.global_activity_counter = global::AL4.AL4_system.global_activity_counter-1) < 0) global::AL4.AL4_system.check_long_operation();
                        
                        if (((C_Type)Loc_item2.Obj).F_Names.Contains(X_T))
                        {
                            global::AL4.AL4_object.Object_assign_hard(ref Result, Loc_item2.Obj);
                            break;
                        }
                    }
                    // The structure loop only breaks on a hit, so a non-none Result here means a
                    // structure matched.
                    if (!global::AL4.AL4_system.Is_none(Result))
                    {
                        if (((C_Type)Result.Obj).F_Is_translation)
                        {
                            global::AL4.AL4_object.Object_assign_hard(ref Result, ((C_Type)Result.Obj).F_Base_.Obj);
                        }
                        
                        return Result;
                    }
                }
                // Imports are visible only from the class being compiled. For any other type a
                // miss returns none silently, even with X_Error true.
                if (((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj != THIS.hard_link.Obj)
                {
                    return Result;
                }
                Loc_index = 0;
                // The -1 and the following ++ cancel, so Loc_to is the import count plus the
                // test-import count. Example: 3 imports and 2 test imports give indices 0..4; 0..2
                // read F_Import_, and 3..4 read F_Test_import_ at 0..1 by subtracting the import
                // count.
                int Loc_to = ((C_Type)THIS.hard_link.Obj).F_Import_.Count +
                    ((C_Type)THIS.hard_link.Obj).F_Test_import_.Count -
                    1;
                Loc_to++;
                for(Loc_index = 0; Loc_index < Loc_to; Loc_index++)
                {
                    if ((global::AL4.AL4_system.global_activity_counter = global::AL4.AL4_system.global_activity_counter-1) < 0) global::AL4.AL4_system.check_long_operation();
                    
                    if (Loc_index < ((C_Type)THIS.hard_link.Obj).F_Import_.Count)
                    {
                        global::AL4.AL4_object.Object_assign_hard(ref Loc_t, ((C_Type)THIS.hard_link.Obj).F_Import_.get_obj(Loc_index).Obj);
                    }
                    else
                    {
                        // Test imports sit after all plain imports, so outside a test function the
                        // break ends the scan at the first test-import index.
                        if (((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test)
                        {
                            global::AL4.AL4_object.Object_assign_hard(ref Loc_t, ((C_Type)THIS.hard_link.Obj).F_Test_import_.get_obj(Loc_index-((C_Type)THIS.hard_link.Obj).F_Import_.Count).Obj);
                        }
                        else
                        {
                            break;
                        }
                    }
                    // For any import other than this type, the nested call stops at the
                    // current-class check above. Only the import's own enums and structures are
                    // searched, one level deep, and the passed-in true never reaches the error
                    // message.
                    global::AL4.AL4_object.Object_assign_hard(ref Result, ((C_Type)Loc_t.Obj).Do.M_find_enum_or_struct(X_T, X_Structures, true).Obj);
                    if (!global::AL4.AL4_system.Is_none(Result))
                    {
                        // Records which imports actually supplied a name, adding each one at most
                        // once.
                        if (!((C_Type)THIS.hard_link.Obj).F_Used_imports_.Contains(Loc_t))
                        {
                            ((C_Type)THIS.hard_link.Obj.write).F_Used_imports_.Add(Loc_t);
                        }
                        if (((C_Type)Result.Obj).F_Is_translation)
                        {
                            global::AL4.AL4_object.Object_assign_hard(ref Result, ((C_Type)Result.Obj).F_Base_.Obj);
                        }
                        
                        return Result;
                    }
                }
                // With X_Error false, a full miss is silent and the caller gets the none object.
                if (!X_Error)
                {
                    return Result;
                }
                // The message wraps the name between localized strings 125 and 126, offset by
                // First_localize_item.
                THIS.Do.M_err(AL4.AL4_system.Localize_str[125+C_Type.First_localize_item]+" "+X_T+" "+AL4.AL4_system.Localize_str[126+C_Type.First_localize_item]);
                
                return Result;
            }
            catch (System.OutOfMemoryException Ex_1)
            {
                // The counter still includes this call here, because the finally has not run yet.
                // A value above 1 means an outer guarded call is active, so the exception is
                // rethrown to it. Only the outermost call swallows it and returns none.
                AL4.AL4_system.Any_exception(Ex_1);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return C_Type.NoneObj_C_Type.hard_link;
            }
            catch (AL4.TooDeepRecursionException Ex_2)
            {
                AL4.AL4_system.Any_exception(Ex_2);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return C_Type.NoneObj_C_Type.hard_link;
            }
            finally
            {
                // Result is not released because it is handed to the caller; only the loop locals
                // give up their hard references.
                AL4.AL4_system.Recursion_counter--;
                
                Loc_item.Ref_dec_hard();
                Loc_item2.Ref_dec_hard();
                Loc_t.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Wraps M_Search_enum_item and turns a miss into an error. The message names the item and
        /// this type's last entry in F_Names; the none C_Var is still returned.
        /// </summary>
        public virtual global::AL4.Ref_obj M_Find_enum_item(string X_N)
        {
            global::AL4.Ref_obj Result = C_Var.NoneObj_C_Var.hard_link;
            global::AL4.AL4_object.Object_assign_hard(ref Result, THIS.Do.M_Search_enum_item(X_N).Obj);
            if (AL4.AL4_system.Is_none(Result))
            {
                THIS.Do.M_err(AL4.AL4_system.Localize_str[127+C_Type.First_localize_item]+" "+X_N+" "+AL4.AL4_system.Localize_str[128+C_Type.First_localize_item]+" "+((C_Type)THIS.hard_link.Obj).F_Names.get_str(((C_Type)THIS.hard_link.Obj).F_Names.Count-1));
                
            }
            return Result;
        }
        /// <summary>
        /// Looks up an enum item by name among F_Items and returns the matching C_Var, or the none
        /// C_Var without an error.
        /// </summary>
        public virtual global::AL4.Ref_obj M_Search_enum_item(string X_N)
        {
            global::AL4.Ref_obj Result = C_Var.NoneObj_C_Var.hard_link;
            string Loc_name = "";
            global::AL4.Ref_obj Loc_v_item = C_Var.NoneObj_C_Var.hard_link;
            
            try
            {
                // Any kind other than 4 triggers an error, but the search below still runs.
                if (((C_Type)THIS.hard_link.Obj).F_Kind != 4)
                {
                    THIS.Do.M_err(AL4.AL4_system.Localize_str[129+C_Type.First_localize_item]+" "+((C_Type)THIS.hard_link.Obj).F_Names.get_str(((C_Type)THIS.hard_link.Obj).F_Names.Count-1)+" "+AL4.AL4_system.Localize_str[130+C_Type.First_localize_item]+" "+X_N);
                    
                }
                // The current class is reached through this type's parser and its compiler. Its
                // M_Any_case decides whether names are compared case-insensitively.
                if (((C_Type)((C_Compiler)((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj).Do.M_Any_case())
                {
                    // X_N is lowered once. Each item's lowered names are filled by
                    // M_Provide_names_lowered just before F_Names_low is checked.
                    Loc_name = C_String_functions.M_Lower(X_N);
                    int Loc_cnt;
                    Loc_cnt = ((C_Type)THIS.hard_link.Obj).F_Items.Count;
                    for (int Loc_i = 0; Loc_i < Loc_cnt; Loc_i++)
                    {
                        global::AL4.AL4_object.Object_assign_hard(ref Loc_v_item, ((C_Type)THIS.hard_link.Obj).F_Items.get_obj(Loc_i).Obj);
                        if ((global::AL4.AL4_system.global_activity_counter = global::AL4.AL4_system.global_activity_counter-1) < 0) global::AL4.AL4_system.check_long_operation();
                        
                        ((C_Var)Loc_v_item.Obj).Do.M_Provide_names_lowered();
                        if (((C_Var)Loc_v_item.Obj).F_Names_low.Contains(Loc_name))
                        {
                            global::AL4.AL4_object.Object_assign_hard(ref Result, Loc_v_item.Obj);
                            
                            return Result;
                        }
                    }
                }
                else
                {
                    int Loc_cnt2;
                    Loc_cnt2 = ((C_Type)THIS.hard_link.Obj).F_Items.Count;
                    for (int Loc_i2 = 0; Loc_i2 < Loc_cnt2; Loc_i2++)
                    {
                        global::AL4.AL4_object.Object_assign_hard(ref Loc_v_item, ((C_Type)THIS.hard_link.Obj).F_Items.get_obj(Loc_i2).Obj);
                        if ((global::AL4.AL4_system.global_activity_counter = global::AL4.AL4_system.global_activity_counter-1) < 0) global::AL4.AL4_system.check_long_operation();
                        
                        // Exact match against the item's names when the current class is not
                        // case-insensitive.
                        if (((C_Var)Loc_v_item.Obj).F_Names.Contains(X_N))
                        {
                            global::AL4.AL4_object.Object_assign_hard(ref Result, Loc_v_item.Obj);
                            
                            return Result;
                        }
                    }
                }
                
                // A miss falls through with the none C_Var and no message; M_Find_enum_item does
                // the reporting.
                return Result;
            }
            finally
            {
                
                Loc_v_item.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Finds a table by name in this type, then in its imports. Unlike the enum search, a miss
        /// is always reported, through the parser's M_Err, once the import stage is reached.
        /// </summary>
        public virtual global::AL4.Ref_obj M_Find_table(string X_Name)
        {
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
            global::AL4.Ref_obj Result = C_Table.NoneObj_C_Table.hard_link;
            global::AL4.Ref_obj Loc_cl = C_Type.NoneObj_C_Type.hard_link;
            global::AL4.Ref_obj Loc_tabl = C_Table.NoneObj_C_Table.hard_link;
            int Loc_index = 0;
            global::AL4.Ref_obj Loc_t = C_Type.NoneObj_C_Type.hard_link;
            
            try
            {
                // The current class comes through the parser's compiler here, while the import
                // check below uses M_comp; both read F_Current_class.
                global::AL4.AL4_object.Object_assign_hard(ref Loc_cl, ((C_Compiler)((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj);
                int Loc_cnt;
                Loc_cnt = ((C_Type)THIS.hard_link.Obj).F_Table.Count;
                for (int Loc_i = 0; Loc_i < Loc_cnt; Loc_i++)
                {
                    global::AL4.AL4_object.Object_assign_hard(ref Loc_tabl, ((C_Type)THIS.hard_link.Obj).F_Table.get_obj(Loc_i).Obj);
                    if ((global::AL4.AL4_system.global_activity_counter = global::AL4.AL4_system.global_activity_counter-1) < 0) global::AL4.AL4_system.check_long_operation();
                    
                    if (((C_Table)Loc_tabl.Obj).F_Names.Contains(X_Name))
                    {
                        // A local hit marks this type as a used import of the current class, once.
                        // This also happens when this type is itself the current class.
                        if (!((C_Type)Loc_cl.Obj).F_Used_imports_.Contains(THIS.hard_link))
                        {
                            ((C_Type)Loc_cl.Obj.write).F_Used_imports_.Add(THIS.hard_link);
                        }
                        global::AL4.AL4_object.Object_assign_hard(ref Result, Loc_tabl.Obj);
                        
                        return Result;
                    }
                }
                // As in M_find_enum_or_struct, imports are searched only from the class being
                // compiled; otherwise a miss returns none without an error.
                if (THIS.hard_link.Obj != ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj)
                {
                    return Result;
                }
                Loc_index = 0;
                int Loc_to = ((C_Type)THIS.hard_link.Obj).F_Import_.Count +
                    ((C_Type)THIS.hard_link.Obj).F_Test_import_.Count -
                    1;
                // Cancels the -1 above, so the loop covers every plain import and then every test
                // import.
                Loc_to++;
                for(Loc_index = 0; Loc_index < Loc_to; Loc_index++)
                {
                    if ((global::AL4.AL4_system.global_activity_counter = global::AL4.AL4_system.global_activity_counter-1) < 0) global::AL4.AL4_system.check_long_operation();
                    
                    if (Loc_index < ((C_Type)THIS.hard_link.Obj).F_Import_.Count)
                    {
                        global::AL4.AL4_object.Object_assign_hard(ref Loc_t, ((C_Type)THIS.hard_link.Obj).F_Import_.get_obj(Loc_index).Obj);
                    }
                    else
                    {
                        // Test imports are reached only while the current function is a test;
                        // otherwise the loop ends.
                        if (((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test)
                        {
                            global::AL4.AL4_object.Object_assign_hard(ref Loc_t, ((C_Type)THIS.hard_link.Obj).F_Test_import_.get_obj(Loc_index-((C_Type)THIS.hard_link.Obj).F_Import_.Count).Obj);
                        }
                        else
                        {
                            break;
                        }
                    }
                    // The nested call on an import marks that import as used in the current class
                    // when it finds the table there. It stops before its own imports because it is
                    // not the current class.
                    global::AL4.AL4_object.Object_assign_hard(ref Result, ((C_Type)Loc_t.Obj).Do.M_Find_table(X_Name).Obj);
                    if (!global::AL4.AL4_system.Is_none(Result))
                    {
                        return Result;
                    }
                }
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[131+C_Type.First_localize_item]+" "+X_Name+" "+AL4.AL4_system.Localize_str[132+C_Type.First_localize_item]);
                
                // Getting here means neither this type nor any visible import had the table; the
                // error above has been issued and the none table is returned.
                return Result;
            }
            catch (System.OutOfMemoryException Ex_1)
            {
                AL4.AL4_system.Any_exception(Ex_1);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return C_Table.NoneObj_C_Table.hard_link;
            }
            catch (AL4.TooDeepRecursionException Ex_2)
            {
                AL4.AL4_system.Any_exception(Ex_2);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return C_Table.NoneObj_C_Table.hard_link;
            }
            finally
            {
                AL4.AL4_system.Recursion_counter--;
                
                Loc_cl.Ref_dec_hard();
                Loc_tabl.Ref_dec_hard();
                Loc_t.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Resolves a function by name and reports an error on a miss. Flag 8 is always set, which
        /// lets M_Search_fun run its import ambiguity check; flag 4 is added when this class is not
        /// any-case. In verbose mode a miss is retried without flag 4 to suggest a near match.
        /// </summary>
        public virtual global::AL4.Ref_obj M_Find_fun(string X_N, bool X_Usage_inc)
        {
            global::AL4.Ref_obj Result = C_Fun.NoneObj_C_Fun.hard_link;
            int Loc_flags = 0;
            global::AL4.Ref_obj Loc_no_restriction = C_Fun.NoneObj_C_Fun.hard_link;
            string Loc_name = "";
            
            try
            {
                Loc_flags = 8;
                if (!THIS.Do.M_Any_case())
                {
                    Loc_flags |= 4;
                }
                global::AL4.AL4_object.Object_assign_hard(ref Result, THIS.Do.M_Search_fun(X_N, Loc_flags, X_Usage_inc).Obj);
                if (!global::AL4.AL4_system.Is_none(Result))
                {
                    
                    return Result;
                }
                // The retry passes 8 alone and so drops flag 4. A hit produces a "did you mean
                // class.function?" style message, but Result stays none and is what gets returned.
                if (((C_Compiler)THIS.Do.M_comp().Obj).F_Verbose)
                {
                    global::AL4.AL4_object.Object_assign_hard(ref Loc_no_restriction, THIS.Do.M_Search_fun(X_N, 8, X_Usage_inc).Obj);
                    if (!global::AL4.AL4_system.Is_none(Loc_no_restriction))
                    {
                        Loc_name = AL4.AL4_system.Localize_str[133+C_Type.First_localize_item]+" "+X_N;
                        Loc_name = Loc_name+" "+AL4.AL4_system.Localize_str[134+C_Type.First_localize_item]+" ";
                        // The suggestion names the function's class by whole name, then the
                        // function's whole name after a dot, ending with "?".
                        Loc_name += ((C_Type)((C_Fun)Loc_no_restriction.Obj).Do.M_Class().Obj).Do.M_Whole_name();
                        Loc_name = Loc_name+"."+((C_Fun)Loc_no_restriction.Obj).Do.M_Whole_name()+"?";
                        THIS.Do.M_err(Loc_name);
                        
                        return Result;
                    }
                }
                // The generic miss message appends the parser's M_Next20 text after the name.
                THIS.Do.M_err(AL4.AL4_system.Localize_str[135+C_Type.First_localize_item]+" "+X_N+" "+AL4.AL4_system.Localize_str[136+C_Type.First_localize_item]+": "+((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
                
                return Result;
            }
            catch (System.OutOfMemoryException Ex_9)
            {
                // Only out-of-memory is caught here. This method does not change the recursion
                // counter; it relies on M_Search_fun for depth handling.
                AL4.AL4_system.Any_exception(Ex_9);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return C_Fun.NoneObj_C_Fun.hard_link;
            }
            finally
            {
                
                Loc_no_restriction.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Looks a function up with usage counting, then reports an error if modifier 3 is not set.
        /// The function found is returned either way.
        /// </summary>
        public virtual global::AL4.Ref_obj M_Find_fun_of_val(string X_N)
        {
            global::AL4.Ref_obj Result = C_Fun.NoneObj_C_Fun.hard_link;
            global::AL4.AL4_object.Object_assign_hard(ref Result, THIS.Do.M_Find_fun(X_N, true).Obj);
            if (!((C_Fun)Result.Obj).F_Modifiers.get_bool(3))
            {
                THIS.Do.M_err(AL4.AL4_system.Localize_str[137+C_Type.First_localize_item]+" "+X_N+" "+AL4.AL4_system.Localize_str[138+C_Type.First_localize_item]+": "+((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
                
            }
            return Result;
        }
        /// <summary>
        /// Core function lookup. It delegates the match to M_do_search_fun and follows one
        /// redirect. It then records call and usage data, checks imports for a competing public
        /// function when modifier 3 is set, and finally checks that the compiled class may reach
        /// the function's class.
        /// </summary>
        public virtual global::AL4.Ref_obj M_Search_fun(string X_N, int X_Flags, bool X_Usage_inc)
        {
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
            global::AL4.Ref_obj Result = C_Fun.NoneObj_C_Fun.hard_link;
            global::AL4.Ref_obj Loc_compiled_class = C_Type.NoneObj_C_Type.hard_link;
            string Loc_called_in = "";
            int Loc_index = 0;
            global::AL4.Ref_obj Loc_t = C_Type.NoneObj_C_Type.hard_link;
            int Loc_flags = 0;
            global::AL4.Ref_obj Loc_other_fun = C_Fun.NoneObj_C_Fun.hard_link;
            string Loc_err = "";
            
            try
            {
                // The class being compiled is the reference point for import and access rules;
                // when none is set, this type stands in.
                global::AL4.AL4_object.Object_assign_hard(ref Loc_compiled_class, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
                if (global::AL4.AL4_system.Is_none(Loc_compiled_class))
                {
                    global::AL4.AL4_object.Object_assign_hard(ref Loc_compiled_class, THIS.hard_link.Obj);
                }
                global::AL4.AL4_object.Object_assign_hard(ref Result, THIS.Do.M_do_search_fun(X_N, X_Flags, X_Usage_inc).Obj);
                // Only one redirect hop is followed; a redirect target's own F_Redirect_ is not
                // checked.
                if (!global::AL4.AL4_system.Is_none(((C_Fun)Result.Obj).F_Redirect_))
                {
                    global::AL4.AL4_object.Object_assign_hard(ref Result, ((C_Fun)Result.Obj).F_Redirect_.Obj);
                }
                if (!global::AL4.AL4_system.Is_none(Result))
                {
                    // Recording runs only while the callee is not yet in the current function's
                    // F_Call_functions_. A dummy compile blocks both adding it and counting it.
                    // With F_Disable_collecting_call set, the callee is never added, so every
                    // later lookup from that function counts it again.
                    if (X_Usage_inc && !((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Call_functions_.Contains(Result))
                    {
                        if (!((C_Type)THIS.hard_link.Obj).F_Disable_collecting_call && !((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Dummy_compile)
                        {
                            ((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj.write).F_Call_functions_.Add(Result);
                            if (!global::AL4.AL4_system.Is_none(((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun) && !global::AL4.AL4_system.Is_none(((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Class()))
                            {
                                // Builds "class.function" from the current function's class whole
                                // name and its first name; for class A.B and function f this gives
                                // "A.B.f". It is appended to that same current function's
                                // F_Call_from.
                                Loc_called_in = ((C_Type)((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Class().Obj).Do.M_Whole_name();
                                Loc_called_in = Loc_called_in+"."+((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Names.get_str(0);
                                ((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj.write).F_Call_from.Add(Loc_called_in);
                            }
                        }
                        // Test functions and dummy compiles neither bump F_Usage_count nor mark
                        // imports as used.
                        if (X_Usage_inc && !((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test && !((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Dummy_compile)
                        {
                            // A callee from another class marks that class as a used import of the
                            // compiled class, at most once.
                            if (Loc_compiled_class.Obj != ((C_Fun)Result.Obj).Do.M_Class().Obj && !((C_Type)Loc_compiled_class.Obj).F_Used_imports_.Contains(((C_Fun)Result.Obj).Do.M_Class()))
                            {
                                ((C_Type)Loc_compiled_class.Obj.write).F_Used_imports_.Add(((C_Fun)Result.Obj).Do.M_Class());
                            }
                            ((C_Fun)Result.Obj.write).F_Usage_count = ((C_Fun)Result.Obj).F_Usage_count+1;
                        }
                    }
                }
                // The competing-definition check runs only for functions with modifier 3 and only
                // when this type is the class being compiled.
                if (((C_Fun)Result.Obj).F_Modifiers.get_bool(3) && ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj == THIS.hard_link.Obj)
                {
                    int Loc_to = ((C_Type)THIS.hard_link.Obj).F_Import_.Count + ((C_Type)THIS.hard_link.Obj).F_Test_import_.Count - 1;
                    Loc_to++;
                    for(Loc_index = 0; Loc_index < Loc_to; Loc_index++)
                    {
                        if ((global::AL4.AL4_system.global_activity_counter = global::AL4.AL4_system.global_activity_counter-1) < 0) global::AL4.AL4_system.check_long_operation();
                        
                        if (Loc_index < ((C_Type)THIS.hard_link.Obj).F_Import_.Count)
                        {
                            global::AL4.AL4_object.Object_assign_hard(ref Loc_t, ((C_Type)THIS.hard_link.Obj).F_Import_.get_obj(Loc_index).Obj);
                        }
                        else
                        {
                            if (((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test)
                            {
                                global::AL4.AL4_object.Object_assign_hard(ref Loc_t, ((C_Type)THIS.hard_link.Obj).F_Test_import_.get_obj(Loc_index-((C_Type)THIS.hard_link.Obj).F_Import_.Count).Obj);
                            }
                            else
                            {
                                break;
                            }
                        }
                        // An import that is the result's own class cannot compete with it and is
                        // skipped.
                        if (Loc_t.Obj != ((C_Fun)Result.Obj).Do.M_Class().Obj)
                        {
                            // Nested searches get flag 1 plus the caller's flag 4; flag 8 is
                            // dropped. The nested search also receives X_Usage_inc, so a match in
                            // an import is recorded for the current function too.
                            Loc_flags = 1 | ((X_Flags & 4));
                            global::AL4.AL4_object.Object_assign_hard(ref Loc_other_fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                            // Without flag 8 in X_Flags, Loc_other_fun stays none and nothing is
                            // reported.
                            if ((X_Flags & 8) != 0)
                            {
                                global::AL4.AL4_object.Object_assign_hard(ref Loc_other_fun, ((C_Type)Loc_t.Obj).Do.M_Search_fun(X_N, Loc_flags, X_Usage_inc).Obj);
                            }
                            // A distinct, public function with the same name in an import is
                            // reported unless errors are suppressed. The original Result is still
                            // returned, and the first such import ends the search.
                            if (Loc_other_fun.Obj != Result.Obj && !global::AL4.AL4_system.Is_none(Loc_other_fun) && ((C_Fun)Loc_other_fun.Obj).Do.M_Is_public() && !((C_Compiler)THIS.Do.M_comp().Obj).F_Suppress_err)
                            {
                                Loc_err = AL4.AL4_system.Localize_str[139+C_Type.First_localize_item]+" "+X_N;
                                Loc_err = Loc_err+" "+AL4.AL4_system.Localize_str[140+C_Type.First_localize_item];
                                Loc_err = Loc_err+" "+((C_Type)((C_Fun)Result.Obj).Do.M_Class().Obj).Do.M_Whole_name();
                                Loc_err += " "+AL4.AL4_system.Localize_str[141+C_Type.First_localize_item]+" "+((C_Type)Loc_t.Obj).Do.M_Whole_name();
                                Loc_err = Loc_err+"), "+AL4.AL4_system.Localize_str[142+C_Type.First_localize_item];
                                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Loc_err);
                                return Result;
                            }
                        }
                    }
                }
                // A miss returns none with no message; M_Find_fun reports it.
                if (global::AL4.AL4_system.Is_none(Result))
                {
                    return Result;
                }
                // Access rule: a non-system function must belong to a class that the compiled
                // class descends from or imports. Otherwise an error is issued, ending with " cc="
                // and the compiled class's F_Final_name, though Result is still returned.
                if (!((C_Fun)Result.Obj).F_Is_system && !((C_Type)Loc_compiled_class.Obj).Do.M_Is_descend(((C_Fun)Result.Obj).Do.M_Class(), THIS.Do.M_comp()) &&
                    !((C_Type)Loc_compiled_class.Obj).Do.M_Importing(((C_Fun)Result.Obj).Do.M_Class()) &&
                    !((C_Compiler)THIS.Do.M_comp().Obj).F_Suppress_err)
                {
                    Loc_err = AL4.AL4_system.Localize_str[143+C_Type.First_localize_item];
                    Loc_err = Loc_err+" "+((C_Type)((C_Fun)Result.Obj).Do.M_Class().Obj).Do.M_Whole_name();
                    Loc_err = Loc_err+" "+AL4.AL4_system.Localize_str[144+C_Type.First_localize_item];
                    Loc_err = Loc_err+": "+((C_Fun)Result.Obj).Do.M_Whole_name();
                    Loc_err = Loc_err+" cc="+((C_Type)Loc_compiled_class.Obj).F_Final_name;
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Loc_err);
                }
                return Result;
            }
            catch (System.OutOfMemoryException Ex_1)
            {
                AL4.AL4_system.Any_exception(Ex_1);
                // Same depth protocol as the other guarded lookups: rethrow while nested, return
                // the none C_Fun at the outermost level.
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return C_Fun.NoneObj_C_Fun.hard_link;
            }
            catch (AL4.TooDeepRecursionException Ex_2)
            {
                AL4.AL4_system.Any_exception(Ex_2);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return C_Fun.NoneObj_C_Fun.hard_link;
            }
            finally
            {
                // Undoes the increment made at entry; Result keeps its reference for the caller.
                AL4.AL4_system.Recursion_counter--;
                
                Loc_compiled_class.Ref_dec_hard();
                Loc_t.Ref_dec_hard();
                Loc_other_fun.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Tells whether X_C is directly imported by this type, either as the import itself or as
        /// an import's F_Translated_to_. Only direct imports count; imports of imports are not
        /// followed.
        /// </summary>
        public virtual bool M_Importing(global::AL4.Ref_obj X_C)
        {
            bool Result = false;
            global::AL4.Ref_obj Loc_c_impo = C_Type.NoneObj_C_Type.hard_link;
            
            try
            {
                int Loc_cnt;
                Loc_cnt = ((C_Type)THIS.hard_link.Obj).F_Import_.Count;
                for (int Loc_i = 0; Loc_i < Loc_cnt; Loc_i++)
                {
                    global::AL4.AL4_object.Object_assign_hard(ref Loc_c_impo, ((C_Type)THIS.hard_link.Obj).F_Import_.get_obj(Loc_i).Obj);
                    if ((global::AL4.AL4_system.global_activity_counter = global::AL4.AL4_system.global_activity_counter-1) < 0) global::AL4.AL4_system.check_long_operation();
                    
                    // A translated import also grants access to the type it was translated to.
                    if (Loc_c_impo.Obj == X_C.Obj || ((C_Type)Loc_c_impo.Obj).F_Translated_to_.Obj == X_C.Obj)
                    {
                        Result = true;
                        return Result;
                    }
                }
                int Loc_cnt3;
                // Debug imports count only while the current function is being compiled in debug
                // mode.
                if (((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Compiling_debug)
                {
                    Loc_cnt3 = ((C_Type)THIS.hard_link.Obj).F_Debug_import_.Count;
                    for (int Loc_i3 = 0; Loc_i3 < Loc_cnt3; Loc_i3++)
                    {
                        global::AL4.AL4_object.Object_assign_hard(ref Loc_c_impo, ((C_Type)THIS.hard_link.Obj).F_Debug_import_.get_obj(Loc_i3).Obj);
                        if ((global::AL4.AL4_system.global_activity_counter = global::AL4.AL4_system.global_activity_counter-1) < 0) global::AL4.AL4_system.check_long_operation();
                        
                        if (Loc_c_impo.Obj == X_C.Obj || ((C_Type)Loc_c_impo.Obj).F_Translated_to_.Obj == X_C.Obj)
                        {
                            Result = true;
                            return Result;
                        }
                    }
                }
                int Loc_cnt4;
                // Test imports count only when the compiler's F_TEST_value is set.
                if (((C_Compiler)THIS.Do.M_comp().Obj).F_TEST_value)
                {
                    Loc_cnt4 = ((C_Type)THIS.hard_link.Obj).F_Test_import_.Count;
                    for (int Loc_i4 = 0; Loc_i4 < Loc_cnt4; Loc_i4++)
                    {
                        global::AL4.AL4_object.Object_assign_hard(ref Loc_c_impo, ((C_Type)THIS.hard_link.Obj).F_Test_import_.get_obj(Loc_i4).Obj);
                        if ((global::AL4.AL4_system.global_activity_counter = global::AL4.AL4_system.global_activity_counter-1) < 0) global::AL4.AL4_system.check_long_operation();
                        
                        if (Loc_c_impo.Obj == X_C.Obj || ((C_Type)Loc_c_impo.Obj).F_Translated_to_.Obj == X_C.Obj)
                        {
                            Result = true;
                            return Result;
                        }
                    }
                }
                // False when no list consulted held X_C or a translation of it.
                return Result;
            }
            finally
            {
                
                // Only the loop local is released; X_C stays owned by the caller.
                Loc_c_impo.Ref_dec_hard();
            }
        }
    }
}
