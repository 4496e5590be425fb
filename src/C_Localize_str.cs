/*
 * Localizes program strings from text files with the .lng extension, made of bracketed section
 * headers followed by key=value lines. M_Localize finds the language file, copies its lines over
 * the program's untranslated list wherever section and key match, then splits the result into
 * parallel key and value lists for C_NATIVE_Localize_str. M_Save_untranslated writes the current
 * untranslated strings to a default file once per run. If they differ from what that file held, it
 * updates every .lng file beside it: sections no longer present are marked, obsolete keys are
 * deleted and new keys are added. M_load, M_save and the section and search helpers do the
 * line-level work for both paths, and the class also carries the AL4 object scaffolding (links and
 * NONE and Dummy instances). The second namespace block holds the method holder for C_Log_html.
 */
namespace AL4_project {
    using AL4;
    /// <summary>
    /// The class has no instance fields; all the localization work is in static methods, and an
    /// instance only serves the AL4 object model.
    /// </summary>
    public class C_Localize_str : AL4.AL4_object {
        /// <summary>
        /// Typed view of the base write field. New points it at the object itself, while
        /// init_class_C_Localize_str points the NONE object's write at the Dummy object.
        /// </summary>
        new public C_Localize_str Write {
            get { return (C_Localize_str)write; }
            set { write = value; }
        }
        public static int First_localize_item;
        /// <summary>
        /// Builds an object with a hard link (code 0) and a weak link (code 1), runs field
        /// initialization and returns the hard link, so callers keep the Ref_obj rather than the
        /// object.
        /// </summary>
        public static AL4.Ref_obj New() {
            C_Localize_str f = new C_Localize_str();
            f.hard_link = new AL4.Ref_obj(f, 0);
            f.weak_link = new AL4.Ref_obj(f, 1);
            f.Write = f;
            Do_init_fields(f);
            return f.hard_link;
        }
        public static void Do_init_fields(C_Localize_str Result) {
        }
        public static C_Localize_str NoneObj_C_Localize_str;
        public static C_Localize_str DummyObj_C_Localize_str;
        /// <summary>
        /// Same as New, but the hard link gets code 2 and Do_init_fields is skipped; used only to
        /// build the NONE and Dummy instances.
        /// </summary>
        public static AL4.Ref_obj New_nofields() {
            C_Localize_str f = new C_Localize_str();
            f.hard_link = new AL4.Ref_obj(f, 2);
            f.weak_link = new AL4.Ref_obj(f, 1);
            f.Write = f;
            return f.hard_link;
        }
        /// <summary>
        /// Creates an object through New and registers it as owned by owner before returning its
        /// hard link.
        /// </summary>
        public static AL4.Ref_obj New_owned(AL4.Ref_obj owner) {
            AL4.Ref_obj f = New();
            f.Obj.Owned_by(owner);
            return f;
        }
        /// <summary>
        /// Must run before NONE_obj_instance or any use of NoneObj_C_Localize_str, because both
        /// static fields stay null until here.
        /// </summary>
        public static void init_class_C_Localize_str() {
            NoneObj_C_Localize_str = (C_Localize_str)New_nofields().Obj;
            // A count of -1 on the NONE object's hard link sets it apart from objects made through
            // New.
            NoneObj_C_Localize_str.hard_link.Count = -1;
            NoneObj_C_Localize_str.Is_NONE_object = true;
            DummyObj_C_Localize_str = (C_Localize_str)New_nofields().Obj;
            NoneObj_C_Localize_str.write = DummyObj_C_Localize_str;
            // The NONE and Dummy objects get Noneclass_C_Localize_str as their method holder,
            // whose Erase does nothing.
            NoneObj_C_Localize_str.DO = new Noneclass_C_Localize_str(NoneObj_C_Localize_str);
            DummyObj_C_Localize_str.DO = new Noneclass_C_Localize_str(DummyObj_C_Localize_str);
        }
        public override AL4.AL4_object NONE_base_obj() {
            return null;
        }
        public override AL4.Ref_obj NONE_obj_instance() {
            return NoneObj_C_Localize_str.hard_link;
        }
        new public Methods_C_Localize_str Do {
            get { return (Methods_C_Localize_str)DO; }
        }
        /// <summary>
        /// Each ordinary instance gets a Methods_C_Localize_str holder; init_class_C_Localize_str
        /// replaces it on the NONE and Dummy objects.
        /// </summary>
        public C_Localize_str() {
            DO = new Methods_C_Localize_str(this);
        }
        /// <summary>
        /// Lines of the language file that start with X_Prefix replace the matching key=value lines
        /// of the untranslated list, section by section. Only when at least one line was replaced
        /// are the key and value lists handed to C_NATIVE_Localize_str.
        /// </summary>
        public static void M_Localize(string X_Lang, string X_Prefix, bool X_Write) {
            string path = "";
            AL4.DynAStr L_in = new AL4.DynAStr();
            AL4.DynAStr L_out = new AL4.DynAStr();
            string s = "";
            int sec = 0;
            int pos = 0;
            string L_key = "";
            int j = 0;
            int f = 0;
            int key = 0;
            bool changed = false;
            AL4.DynAStr copy_in = new AL4.DynAStr();
            try {
                if (X_Write) {
                    // With an empty language code this writes Default_.lng, which
                    // M_find_language_file later accepts for an empty X_Lang because that name
                    // ends in "_".
                    M_Save_untranslated("", "Default");
                }
                // Search order: the configured language directory, or the start directory when
                // none is set, then the translated-strings path that M_find_language_file falls
                // back to when given an empty source.
                path = C_NATIVE_Localize_str.M_Get_path_directory_lang();
                if ("".Equals(path)) {
                    path = C_System_functions.M_Start_dir();
                }
                path = M_find_language_file(X_Lang, path);
                if (!(C_File_path.M_Exists(path))) {
                    path = M_find_language_file(X_Lang, "");
                }
                if (!(C_File_path.M_Exists(path))) {
                    return;
                }
                // Deleting the range 0 to int.MaxValue empties the list; M_load clears it again
                // anyway.
                L_in.Delete_range((0), (2147483647));
                M_load(path, L_in);
                L_out.Delete_range((0), (2147483647));
                C_NATIVE_Localize_str.M_Get_untranslated_strings(L_out);
                int limit_29 = L_in.Count;
                for (j = 0; j < limit_29; ++j) {
                    s = L_in.get_str(j);
                    // Every loop iteration in this class decrements the shared
                    // global_activity_counter and calls check_long_operation once it drops below
                    // zero.
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    if ("[".Equals(AL4.AL4_system.Single_symbol(s, 0))) {
                        // sec is the index of the same header in L_out, or -1 when the section is
                        // absent; lines of an absent section are then skipped until the next
                        // header.
                        sec = M_find_section(L_out, s);
                    }
                    else if (sec >= 0 && C_String_functions.M_Starting(s, X_Prefix)) {
                        // Substring takes an inclusive end index, so for "Caption=Datei" pos is 7
                        // and L_key is "Caption", characters 0 to 6.
                        pos = AL4.AL4_system.Find_str(s, "=");
                        L_key = AL4.AL4_system.Substring(s, 0, (pos - 1));
                        int start_31 = (sec + 1);
                        int stop_32 = (L_out.Count - 1);
                        // The scan runs to the end of L_out but stops at the next section header
                        // or at a line identical to s, so the search stays inside the section.
                        for (f = start_31; f < (stop_32 + 1); ++f) {
                            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                                AL4.AL4_system.check_long_operation();
                            }
                            if ("[".Equals(AL4.AL4_system.Single_symbol(L_out.get_str(f), 0)) || L_out.get_str(f).Equals(s)) {
                                break;
                            }
                            key = AL4.AL4_system.Find_str(L_out.get_str(f), "=");
                            // Comparing the positions of "=" first makes the keys equal in length,
                            // so "Cap" cannot match "Caption". Every match in the section is
                            // overwritten, not just the first.
                            if (pos == key && ((AL4.AL4_system.CompareSubstrWithStr(L_out.get_str(f), 0, (key - 1), L_key)) == 0)) {
                                L_out.set_str(f, s);
                                changed = true;
                            }
                        }
                    }
                }
                // The merged list is split in place: headers go to copy_in with an empty value,
                // and other lines give their key to copy_in and the text after "=" to L_out,
                // keeping both lists index-aligned.
                if (changed) {
                    copy_in.Delete_range((0), (2147483647));
                    int limit_34 = L_out.Count;
                    for (j = 0; j < limit_34; ++j) {
                        s = L_out.get_str(j);
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        if ("[".Equals(AL4.AL4_system.Single_symbol(s, 0))) {
                            copy_in.Add(s);
                            L_out.set_str(j, "");
                        }
                        else {
                            pos = AL4.AL4_system.Find_str(s, "=");
                            copy_in.Add(AL4.AL4_system.Substring(s, 0, (pos - 1)));
                            L_out.set_str(j, AL4.AL4_system.Substring(s, (pos + 1), (s.Length - 1)));
                        }
                    }
                    C_NATIVE_Localize_str.M_Set_translated_strings(copy_in, L_out);
                }
            }
            catch (System.OutOfMemoryException e) {
                // Out of memory is reported through Any_exception and rethrown only when
                // Recursion_counter is above 1; otherwise the method returns and the finally block
                // still empties the lists.
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1) throw;
                return;
            }
            finally {
                L_in.Clear();
                L_out.Clear();
                copy_in.Clear();
            }
        }
        /// <summary>
        /// Returns the full path of the first catalog entry with a .lng extension (any case) whose
        /// base name ends in "_" plus the lowercased X_Lang, or "" when none matches or the
        /// directory is missing.
        /// </summary>
        public static string M_find_language_file(string X_Lang, string X_Source) {
            string key = "";
            string L_path = "";
            AL4.DynAStr L_list = new AL4.DynAStr();
            string fname = "";
            string fext = "";
            try {
                L_path = C_String_functions.M_Trailing_slash(X_Source);
                // An empty source directory falls back to the native translated-strings path.
                if ("".Equals(L_path)) {
                    L_path = C_NATIVE_Localize_str.M_Path_translated_strings();
                }
                if (!(C_File_path.M_Directory_exists(L_path))) {
                    return key;
                }
                L_list.Delete_range((0), (2147483647));
                C_File_path.M_Catalog(L_path, L_list);
                int limit_35 = L_list.Count;
                for (int i = 0; i < limit_35; ++i) {
                    fname = L_list.get_str(i);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    // The lowercased name equals itself with its extension changed to .lng only
                    // when it already has that extension.
                    if (C_String_functions.M_Lower(fname).Equals(C_File_path.M_Change_ext(C_String_functions.M_Lower(fname), ".lng"))) {
                        fext = C_File_path.M_Change_ext(C_String_functions.M_Lower(fname), "");
                        // For example "English_EN.lng" with X_Lang "en" gives "english_en", which
                        // ends in "_en", so L_path + "English_EN.lng" is returned with the
                        // catalog's own casing.
                        if (C_String_functions.M_Ending(fext, ("_" + C_String_functions.M_Lower(X_Lang)))) {
                            key = (L_path + fname);
                            return key;
                        }
                    }
                }
                return key;
            }
            finally {
                L_list.Clear();
            }
        }
        /// <summary>
        /// Stores the directory with a trailing slash so that other methods can append file names
        /// to it directly.
        /// </summary>
        public static void M_Set_directory_lang(string X_Dir) {
            C_NATIVE_Localize_str.M_Set_path_directory_lang(C_String_functions.M_Trailing_slash(X_Dir));
        }
        public static string M_Get_directory_lang() {
            string key = "";
            key = C_NATIVE_Localize_str.M_Get_path_directory_lang();
            return key;
        }
        public static AL4.FixAStr DATA;
        /// <summary>
        /// DATA starts as a one-element array holding an empty string.
        /// </summary>
        static C_Localize_str() {
            First_localize_item = 0;
            DATA = new AL4.FixAStr(new string[]{""});
        }
        /// <summary>
        /// Writes the program's current untranslated strings to X_Language_name_X_Lang.lng and,
        /// when the file's previous content differs, merges the changes into every .lng file in the
        /// same directory.
        /// </summary>
        public static void M_Save_untranslated(string X_Lang, string X_Language_name) {
            AL4.DynAStr L_old = new AL4.DynAStr();
            AL4.DynAStr L_new = new AL4.DynAStr();
            string L_dir = "";
            string s = "";
            bool L_changed = false;
            string st = "";
            int L_start_section = 0;
            string L_parent_path = "";
            AL4.DynAStr L_file_list = new AL4.DynAStr();
            bool L_marked = false;
            try {
                // The saved flag is set before any file work, so later calls return at once even
                // when this attempt fails.
                if (C_NATIVE_Localize_str.M_Are_untranslated_saved()) {
                    return;
                }
                C_NATIVE_Localize_str.M_Set_untranslated_saved(true);
                L_old.Delete_range((0), (2147483647));
                C_NATIVE_Localize_str.M_Get_untranslated_strings(L_old);
                L_new.Delete_range((0), (2147483647));
                L_dir = C_NATIVE_Localize_str.M_Get_path_directory_lang();
                if ("".Equals(L_dir)) {
                    L_dir = C_System_functions.M_Start_dir();
                }
                // The previous file content is read into L_new before the same path is overwritten
                // with the current strings in L_old; a missing file leaves L_new empty.
                M_load(string.Concat(new string[]{L_dir,X_Language_name,"_",X_Lang,".lng"}), L_new);
                s = string.Concat(new string[]{L_dir,X_Language_name,"_",X_Lang,".lng"});
                // M_save reports success by whether the file exists afterwards. Only when the
                // language directory differs from the start directory is the translated-strings
                // path tried next, and if that also fails nothing is merged.
                if (!(M_save(s, L_old))) {
                    if (!((C_System_functions.M_Start_dir()).Equals(L_dir))) {
                        s = string.Concat(new string[]{C_String_functions.M_Trailing_slash(C_NATIVE_Localize_str.M_Path_translated_strings()),X_Language_name,"_",X_Lang,".lng"});
                        M_load(s, L_new);
                        if (!(M_save(s, L_old))) {
                            return;
                        }
                    }
                }
                // A different line count is enough to count as changed; with equal counts each
                // section of the old file is compared with the same section of the new strings.
                if (!(L_new.Count == L_old.Count)) {
                    L_changed = true;
                }
                if (!(L_changed)) {
                    int limit_37 = L_new.Count;
                    for (int i = 0; i < limit_37; ++i) {
                        st = L_new.get_str(i);
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        if ("[".Equals(AL4.AL4_system.Single_symbol(st, 0))) {
                            L_start_section = L_start_section + 1;
                            if (!(M_equal_sections(st, L_new, L_old))) {
                                L_changed = true;
                                break;
                            }
                        }
                    }
                }
                if (!(L_changed)) {
                    return;
                }
                // The merge covers the directory of whichever file was just written.
                L_parent_path = C_File_path.M_Extract_path(s);
                L_file_list.Delete_range((0), (2147483647));
                C_File_path.M_Catalog(L_parent_path, L_file_list);
                int limit_38 = L_file_list.Count;
                for (int i = 0; i < limit_38; ++i) {
                    st = L_file_list.get_str(i);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    if (C_String_functions.M_Lower(st).Equals(C_File_path.M_Change_ext(C_String_functions.M_Lower(st), ".lng"))) {
                        L_dir = (L_parent_path + st);
                        // With a non-empty parent path the full path never equals the bare name,
                        // so every .lng entry is loaded, including the file just written.
                        if (!(C_String_functions.M_Lower(L_dir).Equals(C_String_functions.M_Lower(st)))) {
                            L_new.Clear();
                            M_load(L_dir, L_new);
                            // L_new (the file) is first stripped of keys missing from L_old and
                            // then given the keys it lacks; it is saved only if either step
                            // changed it.
                            L_marked = M_delete_not_present(L_new, L_old);
                            if (L_marked || M_add_new(L_new, L_old)) {
                                M_save(L_dir, L_new);
                            }
                        }
                    }
                }
            }
            finally {
                L_old.Clear();
                L_new.Clear();
                L_file_list.Clear();
            }
        }
        /// <summary>
        /// Compares the section headed X_Sec in both lists regardless of line order: each non-blank
        /// line of one section must occur, ignoring trailing spaces, inside the other's section,
        /// and the first miss returns false.
        /// </summary>
        public static bool M_equal_sections(string X_Sec, AL4.ArrayStr X_A, AL4.ArrayStr X_B) {
            bool key = false;
            int a = 0;
            int ae = 0;
            int b = 0;
            int be = 0;
            int i = 0;
            int s = 0;
            a = M_find_str(X_A, X_Sec, 0);
            ae = M_end_of_sec(X_A, a);
            b = M_find_str(X_B, X_Sec, 0);
            be = M_end_of_sec(X_B, b);
            int local_start = a + 1;
            int local_stop = ae + 1;
            for (i = local_start; i < local_stop; ++i) {
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                    AL4.AL4_system.check_long_operation();
                }
                if (!("".Equals(X_A.get_str(i)))) {
                    s = M_find_str(X_B, X_A.get_str(i), b);
                    // M_find_str searches from the header index itself, so a result of -1 or the
                    // header line (s <= b) or a hit past the section end (s > be) counts as a
                    // miss.
                    if (s <= b || s > be) {
                        return key;
                    }
                }
            }
            local_start = b + 1;
            local_stop = be + 1;
            for (i = local_start; i < local_stop; ++i) {
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                    AL4.AL4_system.check_long_operation();
                }
                if (!("".Equals(X_B.get_str(i)))) {
                    s = M_find_str(X_A, X_B.get_str(i), a);
                    if (s <= a || s > ae) {
                        return key;
                    }
                }
            }
            key = true;
            return key;
        }
        /// <summary>
        /// Returns the first index at or after X_Start whose line equals X_What once trailing
        /// whitespace is removed from both, or -1.
        /// </summary>
        public static int M_find_str(AL4.ArrayStr X_List, string X_What, int X_Start) {
            int key = 0;
            string wha = "";
            int i = 0;
            wha = C_String_functions.M_RTrim(X_What);
            int start_39 = X_Start;
            int stop_40 = (X_List.Count - 1);
            for (i = start_39; i < (stop_40 + 1); ++i) {
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                    AL4.AL4_system.check_long_operation();
                }
                if (wha.Equals(C_String_functions.M_RTrim(X_List.get_str(i)))) {
                    key = i;
                    return key;
                }
            }
            key = -1;
            return key;
        }
        /// <summary>
        /// Returns the last index of the section that starts at X_Line. For lines "[A]", "x", "y",
        /// "[B]" and X_Line 0 it returns 2; when no header follows, it returns Count - 1.
        /// </summary>
        public static int M_end_of_sec(AL4.ArrayStr X_List, int X_Line) {
            int key = 0;
            int i = 0;
            int start_41 = (X_Line + 1);
            int stop_42 = X_List.Count;
            for (i = start_41; i < (stop_42 + 1); ++i) {
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                    AL4.AL4_system.check_long_operation();
                }
                key = i - 1;
                if ("[".Equals(AL4.AL4_system.Single_symbol(X_List.get_str(i), 0))) {
                    return key;
                }
            }
            return key;
        }
        /// <summary>
        /// Adds to X_Old every line of X_New it lacks and returns true if anything was added. Lines
        /// are matched by section header and by the text before "=".
        /// </summary>
        public static bool M_add_new(AL4.ArrayStr X_Old, AL4.ArrayStr X_New) {
            bool key = false;
            string s = "";
            int sec = 0;
            int pos = 0;
            string ke = "";
            int j = 0;
            try {
                int limit_43 = X_New.Count;
                for (int i = 0; i < limit_43; ++i) {
                    s = X_New.get_str(i);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    if ("[".Equals(AL4.AL4_system.Single_symbol(s, 0))) {
                        // sec keeps its value across key lines; it starts at 0, so key lines
                        // before any header are looked up in the section at index 0.
                        sec = M_find_section(X_Old, s);
                    }
                    // When the header is missing from X_Old, sec is -1, so the header and every
                    // line of that section are appended at the end in their original order.
                    if (sec < 0) {
                        key = true;
                        X_Old.Add(s);
                    }
                    else {
                        if (!("[".Equals(AL4.AL4_system.Single_symbol(s, 0)))) {
                            pos = AL4.AL4_system.Find_str(s, "=");
                            ke = AL4.AL4_system.Substring(s, 0, (pos - 1));
                            bool found = false;
                            int start_44 = sec + 1;
                            int stop_45 = X_Old.Count - 1;
                            // The key is looked for from the line after the header up to the next
                            // header; CompareSubstrWithStr returns 0 when characters 0 to pos-1
                            // equal ke.
                            for (j = start_44; j < (stop_45 + 1); ++j) {
                                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                                    AL4.AL4_system.check_long_operation();
                                }
                                if ("[".Equals(AL4.AL4_system.Single_symbol(X_Old.get_str(j), 0))) {
                                    break;
                                }
                                pos = AL4.AL4_system.Find_str(X_Old.get_str(j), "=");
                                if ((AL4.AL4_system.CompareSubstrWithStr(X_Old.get_str(j), 0, (pos - 1), ke)) == 0) {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found) {
                                key = true;
                                // A missing key goes directly under the header, so the header's
                                // index sec stays valid for the following lines.
                                X_Old.Insert(sec + 1, s);
                            }
                        }
                    }
                }
                return key;
            }
            catch (System.OutOfMemoryException e) {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1) throw;
                return false;
            }
        }
        /// <summary>
        /// Removes from X_Old every key line of a section in X_New whose key does not appear in
        /// that section of X_New. Sections missing from X_New keep their lines and only get their
        /// header marked. Returns true if any line was removed.
        /// </summary>
        public static bool M_delete_not_present(AL4.ArrayStr X_Old, AL4.ArrayStr X_New) {
            bool key = false;
            bool ins = false;
            string s = "";
            int j = 0;
            string kj = "";
            string kn = "";
            ins = false;
            int limit_46 = X_Old.Count;
            for (int i = 0; i < limit_46; ++i) {
                s = X_Old.get_str(i);
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                    AL4.AL4_system.check_long_operation();
                }
                if ("[".Equals(AL4.AL4_system.Single_symbol(s, 0))) {
                    ins = false;
                    // j becomes the index after the matching header in X_New, or 0 when the
                    // section is missing; ins then makes the section's key lines be skipped.
                    j = M_find_section(X_New, s);
                    if (j < 0) {
                        M_mark_section_remove(X_Old, i);
                        ins = true;
                    }
                    j = j + 1;
                    continue;
                }
                if (!(ins)) {
                    // The end index is the position of "=", so kj keeps the "=" (for example
                    // "Caption="). The prefix test below therefore cannot match a longer key such
                    // as "Caption2".
                    kj = AL4.AL4_system.Substring(s, 0, AL4.AL4_system.Find_str(s, "="));
                    if (!("".Equals(kj))) {
                        int start_47 = AL4.AL4_system.imax(j, 0);
                        int stop_48 = X_New.Count - 1;
                        for (int k = start_47; k < (stop_48 + 1); ++k) {
                            kn = X_New.get_str(k);
                            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                                AL4.AL4_system.check_long_operation();
                            }
                            // Reaching the next header without a match tags the line with the " -
                            // " prefix; running off the end of X_New leaves it untouched.
                            if ("[".Equals(AL4.AL4_system.Single_symbol(kn, 0))) {
                                X_Old.set_str(i, " - " + s);
                                break;
                            }
                            if (C_String_functions.M_Starting(kn, kj)) {
                                break;
                            }
                        }
                    }
                }
            }
            // Both arguments are Count - 1, so the pass starts at the last line. Walking backwards
            // keeps the indices of lines not yet visited valid while tagged lines are deleted.
            int start_48 = AL4.AL4_system.imin(X_Old.Count - 1, X_Old.Count - 1);
            int stop_49 = 0;
            stop_49 = stop_49 - 1;
            for (int i = start_48; i > stop_49; --i) {
                s = X_Old.get_str(i);
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                    AL4.AL4_system.check_long_operation();
                }
                if (C_String_functions.M_Starting(s, " - ")) {
                    key = true;
                    X_Old.Delete(i);
                }
            }
            return key;
        }
        /// <summary>
        /// Rewrites the header at X_Start as its text up to and including "]" plus a note with the
        /// current date and time.
        /// </summary>
        public static void M_mark_section_remove(AL4.ArrayStr X_Old, int X_Start) {
            string s = "";
            AL4.Ref_obj now = C_Date_time.St_date_time.New();
            try {
                s = X_Old.get_str(X_Start);
                AL4.AL4_object.Object_assign_hard(ref now, (C_Date_time.M_Now()).Obj);
                // Because the text is cut after "]", an older note is replaced rather than
                // extended, and M_find_section still matches the header.
                X_Old.set_str(X_Start, AL4.AL4_system.Substring(s, 0, AL4.AL4_system.Find_str(s, "]")) + (" // did not used ? " + (C_Date_time.M_S(now))));
            }
            finally {
                // The date-time object comes from New and receives a hard assignment, and the
                // finally block releases that hard reference even if formatting fails.
                now.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Matches header lines by their text up to and including "]", ignoring anything after it,
        /// and returns the first index or -1.
        /// </summary>
        public static int M_find_section(AL4.ArrayStr X_L, string X_Section) {
            int key = 0;
            string s = "";
            string sect = "";
            sect = AL4.AL4_system.Substring(X_Section, 0, AL4.AL4_system.Find_str(X_Section, "]"));
            int limit_50 = X_L.Count;
            for (int i = 0; i < limit_50; ++i) {
                s = X_L.get_str(i);
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                    AL4.AL4_system.check_long_operation();
                }
                if (("[".Equals(AL4.AL4_system.Single_symbol(s, 0))) && ((AL4.AL4_system.CompareSubstrWithStr(s, 0, AL4.AL4_system.Find_str(s, "]"), sect)) == 0)) {
                    key = i;
                    return key;
                }
            }
            key = -1;
            return key;
        }
        /// <summary>
        /// Writes all lines with encoding code 2 after a byte-order mark, then returns whether the
        /// file exists at X_Path.
        /// </summary>
        public static bool M_save(string X_Path, AL4.ArrayStr X_Lines) {
            bool key = false;
            // fs starts as the NONE stream's link so that the finally block always has a reference
            // to release.
            AL4.Ref_obj fs = C_File_stream.NoneObj_C_File_stream.hard_link;
            string p = "";
            try {
                AL4.AL4_object.Object_assign_hard_noincref(ref fs, (C_File_stream.M_Write_file_stream(X_Path, false)).Obj);
                ((C_File_stream)fs.Obj).Do.M_Set_encoding(2);
                ((C_File_stream)fs.Obj).Do.M_Write_bom();
                int limit_51 = X_Lines.Count;
                for (int i = 0; i < limit_51; ++i) {
                    p = X_Lines.get_str(i);
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    ((C_File_stream)fs.Obj).Do.M_Write_line(p);
                }
                ((C_File_stream)fs.Obj).Do.M_Close();
                key = C_File_path.M_Exists(X_Path);
                return key;
            }
            finally {
                fs.Ref_dec_hard();
            }
        }
        /// <summary>
        /// X_Lines is cleared first, so a missing file leaves it empty and returns false. Otherwise
        /// every line up to the end of the stream is added with CR and LF trimmed, and the result
        /// is true.
        /// </summary>
        public static bool M_load(string X_Path, AL4.ArrayStr X_Lines) {
            bool key = false;
            AL4.Ref_obj ms = C_Memory_stream.NoneObj_C_Memory_stream.hard_link;
            int i = 0;
            string ms_line = "";
            try {
                X_Lines.Clear();
                if (!(C_File_path.M_Exists(X_Path))) {
                    return key;
                }
                AL4.AL4_object.Object_assign_hard_noincref(ref ms, (C_Memory_stream.M_File_to_memory(X_Path)).Obj);
                ((C_Memory_stream)ms.Obj).Do.M_Set_encoding(0);
                ((C_Memory_stream)ms.Obj).Do.M_Detect_encoding();
                // After detection, a file detected as encoding code 1 is read with code 2, the
                // code M_save writes.
                if (((C_Memory_stream)ms.Obj).F_Encoding == 1) {
                    ((C_Memory_stream)ms.Obj).Do.M_Set_encoding(2);
                }
                int start_55 = 0;
                int stop_56 = 2147483646 + 1;
                // The int.MaxValue bound never stops reading in practice; the loop ends when
                // M_Ended reports the end of the stream.
                for (i = start_55; i < stop_56; ++i) {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    if ((((C_Memory_stream)ms.Obj).Do.M_Ended())) {
                        break;
                    }
                    ms_line = ((C_Memory_stream)ms.Obj).Do.M_Get_line();
                    (X_Lines).Add(M_trim_CR_LF(ms_line));
                }
                key = true;
                return key;
            }
            catch (System.OutOfMemoryException e) {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1) throw;
                return false;
            }
            finally {
                ms.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Strips CR and LF characters, one per iteration, first from the start and then from the
        /// end, stopping at the first other character at both ends.
        /// </summary>
        public static string M_trim_CR_LF(string X_S) {
            string key = "";
            int i = 0;
            key = X_S;
            int start_59 = 0;
            int stop_60 = key.Length - 1;
            for (i = start_59; i < (stop_60 + 1); ++i) {
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                    AL4.AL4_system.check_long_operation();
                }
                // For "\r\nabc\r" the first two iterations remove "\r" and "\n" at the front, and
                // the third removes the trailing "\r", leaving "abc". Each iteration removes one
                // character, so the loop bound of the original length is never too short.
                if ((string.Concat((object)('\r'))).Equals(AL4.AL4_system.Single_symbol(key, 0)) || (string.Concat((object)('\n'))).Equals(AL4.AL4_system.Single_symbol(key, 0))) {
                    key = AL4.AL4_system.Substring(key, 1, (key.Length - 1));
                }
                else {
                    if ((string.Concat((object)('\r'))).Equals(AL4.AL4_system.Single_symbol(key, key.Length - 1)) || (string.Concat((object)('\n'))).Equals(AL4.AL4_system.Single_symbol(key, key.Length - 1))) {
                        key = AL4.AL4_system.Substring(key, 0, (key.Length - 1 - 1));
                    }
                    else {
                        break;
                    }
                }
            }
            return key;
        }
        /// <summary>
        /// Returns a ";"-separated list of name and code pairs taken from .lng file names. For
        /// "English_en.lng" and "Deutsch_de.lng" it returns "English;en;Deutsch;de".
        /// </summary>
        public static string M_List_languages() {
            string s = "";
            string p = "";
            int j = 0;
            AL4.DynAStr L_list = new AL4.DynAStr();
            string fname = "";
            string fext = "";
            int a = 0;
            try {
                p = C_NATIVE_Localize_str.M_Get_path_directory_lang();
                if ("".Equals(p)) {
                    p = C_System_functions.M_Start_dir();
                }
                int start_64 = 0;
                int stop_65 = 1 + 1;
                // Two passes at most: the language directory (or the start directory), then the
                // translated-strings path, which is used only when the first pass found nothing.
                for (j = start_64; j < stop_65; ++j) {
                    if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    L_list.Delete_range((0), (2147483647));
                    C_File_path.M_Catalog(p, L_list);
                    int limit_66 = L_list.Count;
                    for (int i = 0; i < limit_66; ++i) {
                        fname = L_list.get_str(i);
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        if (C_String_functions.M_Lower(fname).Equals(C_File_path.M_Change_ext(C_String_functions.M_Lower(fname), ".lng"))) {
                            fext = C_File_path.M_Change_ext(fname, "");
                            // The split is at the last "_", so a name that itself contains "_"
                            // stays whole, and Default_.lng adds "Default" with an empty code.
                            a = C_String_functions.M_Find_last(fext, "_");
                            s = string.Concat(new string[]{s,";",AL4.AL4_system.Substring(fext, 0, (a - 1)),";",AL4.AL4_system.Substring(fext, a + 1, fext.Length - 1)});
                        }
                    }
                    if (!("".Equals(s))) {
                        break;
                    }
                    p = C_NATIVE_Localize_str.M_Path_translated_strings();
                }
                // Drops the leading ";" added before the first pair.
                s = AL4.AL4_system.Substring(s, 1, (s.Length - 1));
                return s;
            }
            catch (System.OutOfMemoryException e) {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1) throw;
                return "";
            }
            finally {
                L_list.Clear();
            }
        }
    }
    /// <summary>
    /// Method holder for the NONE and Dummy objects: Erase is overridden to do nothing.
    /// </summary>
    public class Noneclass_C_Localize_str : Methods_C_Localize_str {
        public Noneclass_C_Localize_str(C_Localize_str obj_this) : base(obj_this) {
        }
        public override void Erase() {
        }
    }
}
namespace AL4_project {
    using AL4;
    /// <summary>
    /// Method holder for C_Log_html: THIS casts the stored object, and CONSTRUCT only calls the
    /// base version.
    /// </summary>
    public class Methods_C_Log_html : AL4.Methods_AL4_object {
        new public C_Log_html THIS {
            get { return (C_Log_html)This_obj; }
        }
        public override void CONSTRUCT() {
            base.CONSTRUCT();
        }
        public Methods_C_Log_html(C_Log_html obj_this) {
            This_obj = obj_this;
        }
        /// <summary>
        /// The parameterless constructor leaves This_obj unset, so THIS returns null until it is
        /// assigned.
        /// </summary>
        public Methods_C_Log_html() {
        }
    }
}
