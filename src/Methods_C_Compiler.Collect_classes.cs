/*
 * Finds, creates and registers the class objects of a compiler run, and answers queries about its
 * optimisation flags. M_collect_source_paths seeds the source directories from the first path it
 * is given. M_Create_class resolves a name or path through M_find_class_path, and through M_exists
 * with its optional lowercased file cache, to a file. It reuses a class already in F_All_classes
 * or appends a new one, which M_class_just_created loads and parses. M_Collect_all_classes then
 * walks F_All_classes as a growing work list, handling headers and imports. F_Current_class is
 * shared: each method that switches it restores the previous value in a finally block, and
 * M_find_class_path reads it to prefer directories under the current class.
 */
namespace AL4_project
{
    public partial class Methods_C_Compiler : AL4.Methods_AL4_object
    {
        /// <summary>
        /// Returns the first existing file formed by appending X_F to each test source directory,
        /// in list order. For example, directories "a" and "b" with X_F "t.txt" try "a/t.txt" and
        /// then "b/t.txt", assuming M_Trailing_slash appends the separator.
        /// </summary>
        public virtual string M_find_in_test_source(string X_F)
        {
            string Result = "";

            string Current = "";
            int I = new int();
            // The bound is read once, so directories added to the list during the loop are not
            // searched.
            int tmp_to = ((C_Compiler)THIS.hard_link.Obj).F_Source_test_paths.Count;
            for (I = 0; I < tmp_to; I++)
            {
                // Each iteration decrements the shared activity counter, and check_long_operation
                // runs only when the counter goes below zero.
                if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); };
                Current = ((C_Compiler)THIS.hard_link.Obj).F_Source_test_paths.get_str(I);
                {
                    Result = C_String_functions.M_Trailing_slash(Current) + X_F;
                }
                if (C_File_path.M_Exists(Result)) { return Result; }
            }
            // When nothing is found, the error is reported but the method still returns, and
            // Result holds the last candidate tried, or "" if there are no test directories.
            THIS.Do.M_Error($"{AL4.AL4_system.Localize_str[34 + C_Compiler.First_localize_item]}: {X_F} {AL4.AL4_system.Localize_str[35 + C_Compiler.First_localize_item]}");
            return Result;
        }
        /// <summary>
        /// Looks for X_S under each directory of X_Where_search, trying the compiler's three
        /// extensions F_Ext, F_Ext2 and F_Ext3 in that order. On success it returns only the name
        /// plus extension, without the directory. On failure it reports an error and returns "".
        /// </summary>
        public virtual string M_Find_source_to_copy(string X_S, AL4.ArrayStr X_Where_search)
        {
            string Result = "";

            string S = "";
            string I = "";
            S = X_S;
            // A name ending in ".*" means any extension, so the ".*" is removed and the three
            // known extensions are tried instead; e.g. "Lib.*" is searched as "Lib" plus each
            // extension.
            if (C_String_functions.M_Ending(X_S, ".*"))
            {
                S = C_File_path.M_Change_ext(X_S, "");
            }
            int tmp_to = X_Where_search.Count;
            for (int J = 0; J < tmp_to; J++)
            {
                if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); };
                I = X_Where_search.get_str(J);
                {
                    I = C_String_functions.M_Trailing_slash(I);
                    // The first directory wins, and within a directory F_Ext beats F_Ext2, which
                    // beats F_Ext3.
                    if (C_File_path.M_Exists(I + S + ((C_Compiler)THIS.hard_link.Obj).F_Ext))
                    {
                        Result = S + ((C_Compiler)THIS.hard_link.Obj).F_Ext; return Result;
                    }
                    if (C_File_path.M_Exists(I + S + ((C_Compiler)THIS.hard_link.Obj).F_Ext2))
                    {
                        Result = S + ((C_Compiler)THIS.hard_link.Obj).F_Ext2; return Result;
                    }
                    if (C_File_path.M_Exists(I + S + ((C_Compiler)THIS.hard_link.Obj).F_Ext3))
                    {
                        Result = S + ((C_Compiler)THIS.hard_link.Obj).F_Ext3; return Result;
                    }
                }
            }
            THIS.Do.M_Error((AL4.AL4_system.Localize_str[36 + C_Compiler.First_localize_item]) + ": " + X_S);
            return Result;
        }
        /// <summary>
        /// Seeds the source and test directory lists from the directory of X_Path, and derives the
        /// default output folder from it. Only the first call that finds F_Source_paths empty adds
        /// directories; later calls can still change the destination.
        /// </summary>
        public virtual void M_collect_source_paths(string X_Path)
        {

            try
            {
                if (((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Count == 0)
                {
                    // A bare file name has no directory part to add, so nothing is recorded until
                    // a path with a separator arrives.
                    if (X_Path.Contains("\\") || X_Path.Contains("/"))
                    {
                        ((C_Compiler)THIS.hard_link.Obj.write).F_Source_paths.Add(C_File_path.M_Extract_path(X_Path));
                        // The test directory is added only while the test list is shorter than the
                        // source list, which keeps a directory given earlier from being
                        // duplicated.
                        if (((C_Compiler)THIS.hard_link.Obj).F_Source_test_paths.Count < ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Count)
                        {
                            ((C_Compiler)THIS.hard_link.Obj.write).F_Source_test_paths.Add(C_File_path.M_Extract_path(X_Path));
                        }
                    }
                }
                // The literal "Compiled" acts as a placeholder: it becomes "<dir of
                // X_Path>/Compiled/" with a trailing separator. Once replaced, it no longer
                // matches, so this happens at most once.
                if ("Compiled".Equals(((C_Compiler)THIS.hard_link.Obj).F_Destination))
                {
                    ((C_Compiler)THIS.hard_link.Obj.write).F_Destination = C_String_functions.M_Trailing_slash(C_String_functions.M_Trailing_slash(C_File_path.M_Extract_path(X_Path)) + "Compiled");
                }
            }
            catch (System.OutOfMemoryException generatedExceptionName)
            {
                AL4.AL4_system.Any_exception(generatedExceptionName);
                // An out-of-memory error is reported and swallowed at the outermost level. It is
                // re-thrown only when an enclosing counted call is active, that is, when
                // Recursion_counter is above 1.
                if (AL4.AL4_system.Recursion_counter > 1) { throw; }
            }
        }
        /// <summary>
        /// Loads the class of the first source file, then processes F_All_classes as a work list.
        /// Classes appended while a header or import is handled get processed in later iterations,
        /// because Count is re-read on each pass.
        /// </summary>
        public virtual void M_Collect_all_classes()
        {
            int I = new int();
            int Ie = new int();
            // Takes a hard reference on this compiler object for the duration of the call; the
            // finally block releases it with Ref_dec_hard.
            THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
            try
            {
                // F_Source_files must hold at least one entry; its class becomes the first item of
                // the work list.
                THIS.Do.M_Create_class(((C_Compiler)THIS.hard_link.Obj).F_Source_files.get_str(0));
                I = 0;
                int tmp_to = 2147483646;
                tmp_to++;
                for (Ie = 0; Ie < tmp_to; Ie++)
                {
                    if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); };
                    if (I >= ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count) break;
                    AL4.Ref_obj Prev_c = C_Type.NoneObj_C_Type.hard_link;
                    // The current class is saved so that the nested handling, which reads
                    // F_Current_class, sees class I, and so that the caller's value can be put
                    // back afterwards.
                    AL4.AL4_object.Object_assign_hard(ref Prev_c, ((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj);
                    try
                    {
                        AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(I).Obj);
                        ((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).Do.M_Handle_header();
                        ((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).Do.M_Handle_import();
                    }
                    finally
                    {
                        // Restoring in finally keeps F_Current_class correct even if header or
                        // import handling throws.
                        AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, Prev_c.Obj);
                    }
                    I++;
                }
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Returns the class for X_Path, reusing an already-registered one when possible; otherwise
        /// it creates, registers and loads a new class. On failure it reports an error and returns
        /// the none object. The recursion counter is raised for the whole call and lowered in
        /// finally.
        /// </summary>
        public virtual AL4.Ref_obj M_Create_class(string X_Path)
        {
            // The depth check runs before the try, so this exception goes to the caller's handler,
            // not to this method's catch.
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) { throw new AL4.TooDeepRecursionException(); };
            AL4.AL4_system.Recursion_counter++;
            AL4.Ref_obj Result = C_Type.NoneObj_C_Type.hard_link;

            AL4.Ref_obj C = C_Type.NoneObj_C_Type.hard_link;
            string Probable_path = "";
            string Lower_path = "";
            AL4.Ref_obj Output = C_Type.NoneObj_C_Type.hard_link;
            THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
            try
            {
                int tmp2_to;
                // A bare name without a separator is first looked up among known class names. The
                // braces make only a whole name match: "List" looks for "{List}" and is not
                // matched by "{ListItem}".
                if ((!X_Path.Contains("\\")) && (!X_Path.Contains("/")))
                {
                    {
                        tmp2_to = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count;
                        for (int tmp2_step = 1, tmp2_i = 0; tmp2_i < tmp2_to; tmp2_i += tmp2_step)
                        {
                            AL4.AL4_object.Object_assign_hard(ref C, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(tmp2_i).Obj);
                            if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); };
                            if (((C_Type)C.Obj).F_Names.Contains("{" + X_Path + "}"))
                            {
                                AL4.AL4_object.Object_assign_hard(ref Result, C.Obj); return Result;
                            }
                        }
                    }
                }
                // The first attempt searches only directories related to the current class's
                // directory; the second, with false, searches all source directories.
                Probable_path = THIS.Do.M_find_class_path(X_Path, true);
                if ((!C_File_path.M_Exists(Probable_path)) || ((!Probable_path.Contains("\\")) && (!Probable_path.Contains("/"))))
                {
                    Probable_path = THIS.Do.M_find_class_path(X_Path, false);
                }
                // A candidate is accepted only if it exists and contains a directory separator;
                // M_find_class_path returns the normalised input when nothing is found, so a bare
                // name fails here.
                if ((!C_File_path.M_Exists(Probable_path)) || ((!Probable_path.Contains("\\")) && (!Probable_path.Contains("/"))))
                {
                    THIS.Do.M_Error((AL4.AL4_system.Localize_str[37 + C_Compiler.First_localize_item]) + ": " + X_Path); return Result;
                }
                // Paths are compared in lower case, so "Src/A.x" and "src/a.x" resolve to the same
                // registered class and no duplicate is created.
                Lower_path = C_String_functions.M_Lower(Probable_path);
                {
                    tmp2_to = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count;
                    for (int tmp2_step = 1, tmp2_i = 0; tmp2_i < tmp2_to; tmp2_i += tmp2_step)
                    {
                        AL4.AL4_object.Object_assign_hard(ref C, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(tmp2_i).Obj);
                        if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); };
                        if (C_String_functions.M_Lower(((C_Type)C.Obj).F_Path).Equals(Lower_path))
                        {
                            AL4.AL4_object.Object_assign_hard(ref Result, C.Obj); return Result;
                        }
                    }
                }
                if (((C_Compiler)THIS.hard_link.Obj).F_Verbose2) { AL4.AL4_system.Write("Create new class " + X_Path + "..............\r\n"); };
                // The new class gets its resolved path and fixed initial values before CONSTRUCT.
                // It is appended to F_All_classes before loading, so recursive lookups made while
                // loading already find it by path.
                AL4.AL4_object.Object_assign_hard(ref Output, C_Type.New().Obj);
                ((C_Type)Output.Obj.write).F_Path = Probable_path;
                ((C_Type)Output.Obj.write).F_Kind = 5;
                ((C_Type)Output.Obj.write).F_Original_type_index = -1;
                ((C_Type)Output.Obj).Do.CONSTRUCT();
                ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Add(Output);
                AL4.AL4_object.Object_assign_hard(ref Result, Output.Obj);
                // Loading and header parsing happen here, after registration; see
                // M_class_just_created.
                THIS.Do.M_class_just_created(Result);
                return Result;
            }
            catch (System.OutOfMemoryException generatedExceptionName)
            {
                AL4.AL4_system.Any_exception(generatedExceptionName);
                // Both handlers re-throw only inside an enclosing counted call. The outermost call
                // reports the error and returns the none object instead.
                if (AL4.AL4_system.Recursion_counter > 1) { throw; }
                return C_Type.NoneObj_C_Type.hard_link;
            }
            catch (AL4.TooDeepRecursionException generatedExceptionName)
            {
                AL4.AL4_system.Any_exception(generatedExceptionName);
                if (AL4.AL4_system.Recursion_counter > 1) { throw; }
                return C_Type.NoneObj_C_Type.hard_link;
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                // The counter is lowered in finally, so every exit path, including returns from
                // inside the loops, undoes the increment made at entry.
                AL4.AL4_system.Recursion_counter--;
                C.Ref_dec_hard();
                Output.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Makes X_C the current class, loads it, and positions its parser at the start of the
        /// text. If the text opens with a bracketed language/syntax declaration, that declaration
        /// is processed before the header is handled. The caller's current class is restored at the
        /// end, and X_C is returned.
        /// </summary>
        public virtual AL4.Ref_obj M_class_just_created(AL4.Ref_obj X_C)
        {
            AL4.Ref_obj Result = C_Type.NoneObj_C_Type.hard_link;

            AL4.Ref_obj Prev_c = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj Parser1 = C_Parser.NoneObj_C_Parser.hard_link;
            THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
            try
            {
                AL4.AL4_object.Object_assign_hard(ref Result, X_C.Obj);
                AL4.AL4_object.Object_assign_hard(ref Prev_c, ((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj);
                try
                {
                    AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, Result.Obj);
                    ((C_Type)Result.Obj).Do.M_Load(THIS.hard_link, false);
                    AL4.AL4_object.Object_assign_hard(ref Parser1, ((C_Type)Result.Obj).F_Parse.Obj);
                    // An empty class path leaves the parser's own F_Full_path unchanged.
                    if (!"".Equals(((C_Type)X_C.Obj).F_Path))
                    {
                        ((C_Parser)Parser1.Obj.write).F_Full_path = ((C_Type)X_C.Obj).F_Path;
                    }
                    ((C_Parser)Parser1.Obj.write).F_Line = 0; ((C_Parser)Parser1.Obj.write).F_Pos = 0;
                    // If the first line holds nothing to parse, M_Fin is called before looking for
                    // the opening bracket.
                    if (((C_Parser)Parser1.Obj).Do.M_End_of_line())
                    {
                        ((C_Parser)Parser1.Obj).Do.M_Fin();
                    }
                    // Only a leading "[" triggers the declaration handling; the parser is then
                    // reset to the beginning, so header handling starts from the top of the
                    // possibly translated text.
                    if (((C_Parser)Parser1.Obj).Do.M_Symbol("["))
                    {
                        THIS.Do.M_change_language_syntax(Parser1);
                    }
                    ((C_Parser)Parser1.Obj.write).F_Line = 0; ((C_Parser)Parser1.Obj.write).F_Pos = 0;
                    ((C_Type)Result.Obj).Do.M_Handle_header();
                }
                finally
                {
                    AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, Prev_c.Obj);
                }
                return Result;
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                Parser1.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Parses the items of a leading declaration such as [language='x', syntax='y'], stopping
        /// at the closing "]". Items may be named with language= or syntax=, or given by position:
        /// the first unnamed item is the language and the second is the syntax. A language item
        /// triggers translation of the class text from that language.
        /// </summary>
        public virtual void M_change_language_syntax(AL4.Ref_obj X_P)
        {
            int N = new int();
            string Keyw = "";
            int P = new int();
            THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
            try
            {
                N = 0;
                // The loop bound is the parser's last position plus one. It only caps the number
                // of items; the real exits are end of line or a following "]".
                int tmp3_to = ((C_Parser)X_P.Obj).Do.M_Last();
                tmp3_to++;
                for (int tmp3_step = 1, tmp3_i = ((C_Parser)X_P.Obj).F_Pos; tmp3_i < tmp3_to; tmp3_i += tmp3_step)
                {
                    if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); };
                    if (((C_Parser)X_P.Obj).Do.M_End_of_line()) break;
                    if (((C_Parser)X_P.Obj).Do.M_Next_symbol("]")) break;
                    Keyw = "";
                    // P records where the item starts, so an identifier that is not a keyword can
                    // be re-read as a value.
                    P = ((C_Parser)X_P.Obj).F_Pos;
                    ((C_Parser)X_P.Obj).Do.M_Skip_sp();
                    if (((C_Parser)X_P.Obj).Do.M_Next_is_letter())
                    {
                        string Ident = C_String_functions.M_Lower(((C_Parser)X_P.Obj).Do.M_Ident());
                        switch (Ident)
                        {
                            case "language":
                                Keyw = "L";
                                ((C_Parser)X_P.Obj).Do.M_Wait("=");
                                break;
                            case "syntax":
                                Keyw = "S";
                                ((C_Parser)X_P.Obj).Do.M_Wait("=");
                                break;
                            default:
                                ((C_Parser)X_P.Obj.write).F_Pos = P;
                                break;
                        }
                    }
                    // Positional defaults: item 0 is the language and item 1 is the syntax; later
                    // unnamed items get no keyword.
                    if ("".Equals(Keyw) && (N == 0)) Keyw = "L";
                    if ("".Equals(Keyw) && (N == 1)) Keyw = "S";
                    ((C_Parser)X_P.Obj).Do.M_Skip_sp();
                    switch (Keyw)
                    {
                        case "L":
                            ((C_Parser)X_P.Obj).Do.M_Wait("'");
                            ((C_Parser)X_P.Obj.write).F_Language_keyw = ((C_Parser)X_P.Obj).Do.M_Ident();
                            ((C_Parser)X_P.Obj).Do.M_Wait("'");
                            {
                                // Line and position are saved here and restored in finally, so
                                // parsing of the declaration resumes right after the closing quote
                                // whatever translation and comment removal do to the parser's
                                // position.
                                int tmp4_l = ((C_Parser)X_P.Obj).F_Line;
                                try
                                {
                                    int tmp4_s = ((C_Parser)X_P.Obj).F_Pos;
                                    try
                                    {
                                        // The quoted identifier read above selects the source
                                        // language. M_Allow_save_unlocalized is passed through to
                                        // the translation.
                                        C_Translation.M_Translate_class_from(((C_Parser)X_P.Obj).F_Language_keyw, X_P, THIS.Do.M_Allow_save_unlocalized());
                                        ((C_Parser)X_P.Obj).Do.M_Remove_comments();
                                    }
                                    finally
                                    {
                                        ((C_Parser)X_P.Obj.write).F_Pos = tmp4_s;
                                    }
                                }
                                finally
                                {
                                    ((C_Parser)X_P.Obj.write).F_Line = tmp4_l;
                                }
                            }
                            break;
                        case "S":
                            ((C_Parser)X_P.Obj).Do.M_Skip_to("]");
                            break;
                    }
                    // N counts items, including named ones, so a named first item still makes the
                    // next unnamed item count as the syntax. The comma between items is optional.
                    N++;
                    ((C_Parser)X_P.Obj).Do.M_Symbol(",");
                }
                ((C_Parser)X_P.Obj).Do.M_Wait("]");
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Tests whether a file exists. An empty F_cache_dir means the file system is asked
        /// directly. Once the cache has entries, only cache membership counts, compared in lower
        /// case, so a file on disk but not in the cache reports false.
        /// </summary>
        public virtual bool M_exists(string X_path)
        {
            bool Result = false;

            if (((C_Compiler)THIS.hard_link.Obj).F_cache_dir.Count == 0)
            {
                Result = C_File_path.M_Exists(X_path); return Result;
            }
            Result = ((C_Compiler)THIS.hard_link.Obj).F_cache_dir.Contains(C_String_functions.M_Lower(X_path));
            return Result;
        }
        /// <summary>
        /// Resolves X_Path to an existing class file and returns the full path, or the input with
        /// separators normalised when nothing is found. X_Sub limits the search to source
        /// directories related to the current class's directory. Candidates are checked through
        /// M_exists, so the cache filled at the start takes part.
        /// </summary>
        public virtual string M_find_class_path(string X_Path, bool X_Sub)
        {
            string Result = "";

            AL4.DynAStr Lst = new AL4.DynAStr();
            string F_name = "";
            string Sub_path = "";
            string Act_path = "";
            string Probable_path = "";
            try
            {
                // The cache is built only while it is empty. If no catalog entry qualifies, it
                // stays empty, the scan is repeated on every call, and M_exists keeps using the
                // file system.
                if (((C_Compiler)THIS.hard_link.Obj).F_cache_dir.Count == 0)
                {
                    int tmp5_to = ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Count - 1;
                    tmp5_to++;
                    for (int tmp5_step = 1, tmp5_i = 0; tmp5_i < tmp5_to; tmp5_i += tmp5_step)
                    {
                        if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); };
                        // The list is emptied before each directory is catalogued, so entries from
                        // one directory are not processed twice.
                        Lst.Delete_range(0, int.MaxValue);
                        C_File_path.M_Catalog(((C_Compiler)THIS.hard_link.Obj).F_Source_paths.get_str(tmp5_i), Lst);
                        int tmp6_to = Lst.Count;
                        for (int tmp6_step = 1, tmp6_i = 0; tmp6_i < tmp6_to; tmp6_i += tmp6_step)
                        {
                            if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); };
                            F_name = Lst.get_str(tmp6_i);
                            // Entries ending in the path separator are directories and are
                            // skipped; the others are stored lowercased only when they pass the
                            // extension comparison, matching the lowercase lookup in M_exists.
                            if (!C_String_functions.M_Ending(F_name, C_String_functions.M_Path_sep()))
                            {
                                if (((C_Compiler)THIS.hard_link.Obj).F_Ext.Equals(F_name) || ((C_Compiler)THIS.hard_link.Obj).F_Ext2.Equals(F_name) || ((C_Compiler)THIS.hard_link.Obj).F_Ext3.Equals(F_name))
                                {
                                    ((C_Compiler)THIS.hard_link.Obj.write).F_cache_dir.Add(C_String_functions.M_Lower(F_name));
                                }
                            }
                        }
                    }
                }
                // Both separator styles are converted to the platform's M_Path_sep, so "a\\b/c"
                // becomes one consistent form before any comparison.
                Result = C_String_functions.M_Replace_all(X_Path, "\\", C_String_functions.M_Path_sep());
                Result = C_String_functions.M_Replace_all(Result, "/", C_String_functions.M_Path_sep());
                // An input that already names a path is returned as is when it exists, and the
                // directory search below is skipped.
                if (Result.Contains("\\") || Result.Contains("/"))
                {
                    if (THIS.Do.M_exists(Result))
                    {
                        if (((C_Compiler)THIS.hard_link.Obj).F_Verbose) { AL4.AL4_system.Write("Found path: " + Result + "\r\n"); }; return Result;
                    }
                }
                {
                    // The directory of the current class, lowercased, is used to decide which
                    // source directories count as related when X_Sub is set.
                    Sub_path = C_String_functions.M_Lower(C_File_path.M_Extract_path(((C_Type)((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj).F_Path));
                    int tmp7_to = ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Count;
                    // The loop runs one step past the last source directory. That extra step uses
                    // the directory of the first source file instead of a source path entry.
                    tmp7_to++;
                    for (int tmp7_step = 1, tmp7_i = 0; tmp7_i < tmp7_to; tmp7_i += tmp7_step)
                    {
                        if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); };
                        Act_path = ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.get_str(tmp7_i);
                        if (tmp7_i == ((C_Compiler)THIS.hard_link.Obj).F_Source_paths.Count)
                        {
                            Act_path = C_File_path.M_Extract_path(((C_Compiler)THIS.hard_link.Obj).F_Source_files.get_str(0));
                        }
                        Act_path = C_String_functions.M_Replace_all(Act_path, "/", C_String_functions.M_Path_sep());
                        Act_path = C_String_functions.M_Replace_all(Act_path, "\\", C_String_functions.M_Path_sep());
                        // A directory is tried when X_Sub is off, when its lowercased leading
                        // part, as cut by AL4_system.Substring, equals Sub_path, or when it is
                        // empty.
                        if ((!X_Sub) || (Sub_path.Equals(C_String_functions.M_Lower(AL4.AL4_system.Substring(Act_path, 0, Sub_path.Length - 1)))) || ("".Equals(Act_path)))
                        {
                            Probable_path = C_String_functions.M_Trailing_slash(Act_path) + Result;
                            if (Probable_path.Contains("\\") || Probable_path.Contains("/"))
                            {
                                // The name is first tried as given, but only if it already has an
                                // extension, meaning Change_ext with "" changes it.
                                if ((!Result.Equals(C_File_path.M_Change_ext(Result, ""))) && (THIS.Do.M_exists(Probable_path)))
                                {
                                    Result = Probable_path; return Result;
                                }
                            }
                            // Each step replaces the previous extension, trying F_Ext, F_Ext2,
                            // F_Ext3 and then ".AL4". For example, "src/Strings" becomes
                            // "src/Strings" plus F_Ext first.
                            Probable_path = C_File_path.M_Change_ext(Probable_path, ((C_Compiler)THIS.hard_link.Obj).F_Ext);
                            if (THIS.Do.M_exists(Probable_path))
                            {
                                Result = Probable_path; return Result;
                            }
                            Probable_path = C_File_path.M_Change_ext(Probable_path, ((C_Compiler)THIS.hard_link.Obj).F_Ext2);
                            if (THIS.Do.M_exists(Probable_path))
                            {
                                Result = Probable_path; return Result;
                            }
                            Probable_path = C_File_path.M_Change_ext(Probable_path, ((C_Compiler)THIS.hard_link.Obj).F_Ext3);
                            if (THIS.Do.M_exists(Probable_path))
                            {
                                Result = Probable_path; return Result;
                            }
                            Probable_path = C_File_path.M_Change_ext(Probable_path, ".AL4");
                            if (THIS.Do.M_exists(Probable_path))
                            {
                                Result = Probable_path; return Result;
                            }
                        }
                    }
                }
                // Reaching here means no candidate existed; the normalised X_Path goes back, and
                // M_Create_class rejects it by its existence and separator test.
                return Result;
            }
            catch (System.OutOfMemoryException generatedExceptionName)
            {
                AL4.AL4_system.Any_exception(generatedExceptionName);
                if (AL4.AL4_system.Recursion_counter > 1) { throw; }
                return "";
            }
            finally
            {
                Lst.Clear();
            }
        }
        /// <summary>
        /// Tells whether optimisation X_Flag is switched on in the F_Optimizations string.
        /// Optimisations must be allowed by the generator at all; then the flag counts if it
        /// appears anywhere as a substring, or, for flags of two or more characters, if its first
        /// letter appears not followed by a digit.
        /// </summary>
        public virtual bool M_Should_optimize(string X_Flag)
        {
            bool Result = false;

            if (!C_Generator.M_Optimizations_allowed(THIS.hard_link))
            {
                return Result;
            }
            // The substring test is checked first, so an exact flag name anywhere in the string is
            // enough, even inside a longer entry.
            if (((C_Compiler)THIS.hard_link.Obj).F_Optimizations.Contains(X_Flag))
            {
                Result = true; return Result;
            }
            // For one-character flags the substring test above already covers the first-letter
            // test, so nothing more is checked.
            if (X_Flag.Length <= 1)
            {
                return Result;
            }
            {
                int tmp8_to = ((C_Compiler)THIS.hard_link.Obj).F_Optimizations.Length - 1;
                tmp8_to++;
                for (int tmp8_step = 1, tmp8_i = 0; tmp8_i < tmp8_to; tmp8_i += tmp8_step)
                {
                    if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); };
                    // A letter followed by a digit does not count as shorthand. With
                    // F_Optimizations "ab3", flag "ax" matches the "a" followed by "b", while flag
                    // "bx" fails because "b" is followed by "3".
                    if (AL4.AL4_system.Single_symbol(X_Flag, 0).Equals(AL4.AL4_system.Single_symbol(((C_Compiler)THIS.hard_link.Obj).F_Optimizations, tmp8_i)) && !("0123456789".Contains(AL4.AL4_system.Single_symbol(((C_Compiler)THIS.hard_link.Obj).F_Optimizations, tmp8_i + 1))))
                    {
                        Result = true; return Result;
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Reads the numeric limit written as flag followed by "&lt;" and digits. It returns
        /// int.MaxValue when there is no such entry, meaning unlimited, and 0 when no digits follow
        /// the "&lt;".
        /// </summary>
        public virtual int M_Maximum_op(string X_Flag)
        {
            int Result = 0;

            int J = new int();
            // Only the first occurrence of X_Flag followed by "<" is used.
            J = AL4.AL4_system.Find_str(((C_Compiler)THIS.hard_link.Obj).F_Optimizations, X_Flag + "<");
            if (J < 0)
            {
                Result = int.MaxValue; return Result;
            }
            // J skips the flag and the "<", so parsing starts at the first digit. For "i<12x" and
            // flag "i", J goes from 0 to 2.
            J += 1 + X_Flag.Length;
            int tmp9_to = ((C_Compiler)THIS.hard_link.Obj).F_Optimizations.Length - 1;
            tmp9_to++;
            for (int tmp9_step = 1, tmp9_i = J; tmp9_i < tmp9_to; tmp9_i += tmp9_step)
            {
                if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); };
                if ("0123456789".Contains(AL4.AL4_system.Single_symbol(((C_Compiler)THIS.hard_link.Obj).F_Optimizations, tmp9_i)))
                {
                    // Digits are accumulated in decimal. For "i<12x": '1' gives 1, '2' gives 12,
                    // and 'x' stops the scan with result 12.
                    Result = Result * 10 + C_String_functions.M_Ord(AL4.AL4_system.Single_symbol(((C_Compiler)THIS.hard_link.Obj).F_Optimizations, tmp9_i)) - C_String_functions.M_Ord("0");
                }
                else
                {
                    return Result;
                }
            }
            return Result;
        }
        /// <summary>
        /// Runs three passes over all classes in a fixed order: it clears every F_Has_descendant
        /// flag, sets the flag on each base of a non-translation class, and then calls M_Optimize.
        /// The flags must be complete before any class optimises, so the passes cannot be merged.
        /// </summary>
        public virtual void M_method_level_optimizations()
        {
            AL4.Ref_obj C = C_Type.NoneObj_C_Type.hard_link;
            THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
            try
            {
                // Clearing first means a class that lost its last descendant does not keep a flag
                // left over from a previous run.
                int tmp10_to = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count;
                for (int tmp10_step = 1, tmp10_i = 0; tmp10_i < tmp10_to; tmp10_i += tmp10_step)
                {
                    if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); };
                    AL4.AL4_object.Object_assign_hard(ref C, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(tmp10_i).Obj);
                    ((C_Type)C.Obj.write).F_Has_descendant = false;
                }
                // Translation classes are skipped, so a base whose only derived classes are
                // translations stays marked as having no descendant.
                int tmp11_to = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count;
                for (int tmp11_step = 1, tmp11_i = 0; tmp11_i < tmp11_to; tmp11_i += tmp11_step)
                {
                    if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); };
                    AL4.AL4_object.Object_assign_hard(ref C, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(tmp11_i).Obj);
                    if (!(((C_Type)C.Obj).F_Is_translation) && !AL4.AL4_system.Is_none(((C_Type)C.Obj).F_Base_))
                    {
                        ((C_Type)((C_Type)C.Obj).F_Base_.Obj.write).F_Has_descendant = true;
                    }
                }
                // Every class is optimised only after all descendant flags are final; M_Optimize
                // may read the flag of this class or of others.
                int tmp12_to = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count;
                for (int tmp12_step = 1, tmp12_i = 0; tmp12_i < tmp12_to; tmp12_i += tmp12_step)
                {
                    if ((--AL4.AL4_system.global_activity_counter) < 0) { AL4.AL4_system.check_long_operation(); };
                    AL4.AL4_object.Object_assign_hard(ref C, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(tmp12_i).Obj);
                    ((C_Type)C.Obj).Do.M_Optimize();
                }
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                C.Ref_dec_hard();
            }
        }
    }
}
