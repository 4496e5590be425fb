/*
 * Restores a compiled class from its .ccc cache file in two passes that share one text parser held
 * in F_ccc. M_Load_ccc accepts the cache only if the file exists, is not older than the class
 * source, matches the compiler's debug, final and optimization settings, and every listed import
 * is unchanged; it then reads names, imports, the base type and the leading declarations into the
 * class kept in F_class_. M_Load_ccc_2 must run after it, because it continues reading from the
 * same parser position and uses the same class: it loads the create-base block, the remaining
 * declarations, enum size types of fields and the trailing data lines, then drops the text. Both
 * passes send each declaration line, by its first character, to the M_load_* readers and reset the
 * F_cur_struc, F_cur_field and F_cur_fun cursors to -1 first.
 */
using System;
using System.Runtime.CompilerServices;

namespace AL4_project {
    public partial class Methods_C_CCC_load : AL4.Methods_AL4_object {

    /// <summary>
    /// Typed view of the wrapped object; the methods below read fields through THIS.hard_link.Obj
    /// and assign through its .write form.
    /// </summary>
    public C_CCC_load THIS {
        get {
            return (C_CCC_load) This_obj;
        }
    }

    public Methods_C_CCC_load(C_CCC_load obj_this) {
        This_obj = obj_this;
    }

    public Methods_C_CCC_load() { }

    /// <summary>
    /// Returns F_class_, the class that M_Load_ccc stores, as a hard reference that starts from the
    /// C_Type None object.
    /// </summary>
    public virtual AL4.Ref_obj M_class() {
        AL4.Ref_obj Result_object = C_Type.NoneObj_C_Type.hard_link;
        AL4.AL4_object.Object_assign_hard(ref Result_object, ((C_CCC_load) THIS.hard_link.Obj).F_class_.Obj);
        return Result_object;
    }

    /// <summary>
    /// Returns true only when the "i" line is reached; any failed check, a "." line or running out
    /// of lines gives false, and the caller then cannot use the cache.
    /// </summary>
    public virtual bool M_Load_ccc(AL4.Ref_obj X_C) {
        bool Result = false;
        AL4.Ref_obj X_compiler = C_Compiler.NoneObj_C_Compiler.hard_link;
        string path = "";
        String filetime = "";
        AL4.DynAStr Import_names = new AL4.DynAStr();
        String name = "";
        String options = "";
        int Cl_no = 0;
        AL4.DynAStr Save_name = new AL4.DynAStr();
        String Time_source = "";
        Boolean Friend = false;
        String ffiletime = "";
        AL4.Ref_obj X_t = C_Type.NoneObj_C_Type.hard_link;
        int I1 = 0;
        // Holds this loader with a hard reference for the whole call; the finally block releases
        // it, so every early return stays balanced.
        THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
        try {
            // Stored weakly so that M_class() and the readers called below all reach X_C through
            // this loader.
            AL4.AL4_object.Object_assign_weak(ref ((C_CCC_load) THIS.hard_link.Obj.write).F_class_, X_C.Obj);
            AL4.AL4_object.Object_assign_hard(ref X_compiler, ((C_CCC_load) THIS.hard_link.Obj).F_Compiler_.Obj);
            // F_Destination is used as a plain prefix with no separator added, then the source
            // file name with its extension replaced by .ccc is appended.
            path = ((C_Compiler) X_compiler.Obj).F_Destination;
            path += C_File_path.M_Change_ext(
                    C_File_path.M_Extract_file_name(((C_Type) X_C.Obj).F_Path), ".ccc");
            if (!(C_File_path.M_Exists(path))) return false;
            ((C_CCC_load) THIS.hard_link.Obj.write).F_Path_ccc = path;
            filetime =
                    C_File_path.M_Get_file_modified_time_formatted(path);
            // A source modified after the cache file makes the cache stale; this is a string
            // comparison of the formatted times, so it holds only as far as that text sorts in
            // time order.
            if ((((C_Type) X_C.Obj).F_Time_source.CompareTo(filetime)) > (0)) return false;
            AL4.AL4_object.Object_assign_hard(ref ((C_CCC_load) THIS.hard_link.Obj.write).F_ccc, C_Text_parser.New().Obj);
            // A cache of at most one line has no usable content, so it is rejected before any
            // parsing.
            C_Load_source.M_Fast_load_text(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Source, path, 2);
            if ((((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Source.Count) <= (1)) {
                return false;
            }

            // The header line gives the class names followed by its final name.
            THIS.Do.M_read_name(((C_Type) X_C.Obj).F_Names, false);
            ((C_Type) X_C.Obj.write).F_Final_name =
                    ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident();
            ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();

            // Temporary names storing
            Import_names.Delete_range(0, int.MaxValue);
            // The names are moved out and F_Names is emptied while the attributes are checked,
            // then refilled once the checks pass; the early returns inside that check leave
            // F_Names empty.
            int cntr0 = ((C_Type) X_C.Obj).F_Names.Count;
            for (int I = 0; I < cntr0; I++) {
                name = ((C_Type) X_C.Obj).F_Names.get_str(I);
                // Each loop in this file spends one unit of the global activity counter and calls
                // check_long_operation once it goes below zero.
                if (--AL4.AL4_system.global_activity_counter < 0)
                    AL4.AL4_system.check_long_operation();
                Import_names.Add(name);
            }
            ((C_Type) X_C.Obj).F_Names.Clear();


            // Without an attributes line, no debug, final or optimization check is made.
            if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("attributes:")) {
                // The cache is refused if it was built with debug=Y or if the compiler is now
                // debugging; final=Y is treated the same way below.
                if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("debug=Y") || ( 
                        ((C_Compiler) ((C_CCC_load) THIS.hard_link.Obj).F_Compiler_.Obj).F_Debugging)) return false;
                if ((((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("final=Y") || (
                        ((C_Compiler) ((C_CCC_load) THIS.hard_link.Obj).F_Compiler_.Obj).F_Final))) return false;
                ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
                options = C_String_functions.M_Trim(
                        ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line());
                // The rest of the line must equal "op=" plus the compiler's setting after
                // trimming; for example, a setting of 3 needs exactly "op=3".
                if	(!(("op=" + ((C_Compiler) ((C_CCC_load) THIS.hard_link.Obj).F_Compiler_.Obj).F_Optimizations).Equals(options))) {
                    return false;
                }
                ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = 
                        (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1);
                ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
            }


            // Restores the names saved above, in their original order.
            for (int cntr1 = Import_names.Count, I = 0; I < cntr1; I++) {
                name = Import_names.get_str(I);
                if (--AL4.AL4_system.global_activity_counter < 0)
                AL4.AL4_system.check_long_operation();
                ((C_Type) X_C.Obj.write).F_Names.Add(name);
            }
            
            // The progress message is written only after every header check has passed.
            String S1 = "CCC loading: " + path + '\r' + '\n';
            AL4.AL4_system.Write(S1);

            if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("import:")) {
                ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();

                Cl_no = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line;
                I1 = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
                I1 += 1;
                for (int cntr2 = I1, I = Cl_no; I < cntr2; I++) {
                    if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                    // A ";" line ends the import list.
                    if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(";")) {
                        ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                        break;
                    }
                    // Each import line holds, in order, a name (read into Save_name), two
                    // space-separated tokens with the recorded time, an optional [FRIEND] marker,
                    // and the file path up to the end of the line.
                    Save_name.Delete_range(0, int.MaxValue);
                    THIS.Do.M_read_name(Save_name, false);
                    ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
                    // The two tokens are joined with one space; for example, "A" and "B" give "A
                    // B", which is then compared with the formatted time of the file.
                    ffiletime = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to(" ");
                    ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
                    ffiletime = ffiletime + " " + ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to(" ");
                    ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
                    Friend = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[FRIEND]");
                    path = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line();
                    // A missing or changed import makes the whole cache invalid; imports and names
                    // collected so far are cleared before returning false.
                    if (!(C_File_path.M_Exists(path))) {
                        ((C_Type) X_C.Obj).F_Import_.Clear();
                        ((C_Type) X_C.Obj).F_Names.Clear();
                        return false;
                    }
                    Time_source =
                            C_File_path.M_Get_file_modified_time_formatted(
                                    path);
                    if ((Time_source.CompareTo(ffiletime)) > (0)) {

                        ((C_Type) X_C.Obj).F_Import_.Clear();
                        ((C_Type) X_C.Obj).F_Names.Clear();
                        return false;
                    }

                    // The compiler creates or supplies the class for that path; it is added to the
                    // class's imports and to the compiler's list of all classes only if it is not
                    // already there.
                    AL4.AL4_object.Object_assign_hard(ref X_t, (((C_Compiler) X_compiler.Obj).Do.M_Create_class(path).Obj));
                    if (!(((C_Type) X_C.Obj).F_Import_.Contains(X_t))) {
                        ((C_Type) X_C.Obj.write).F_Import_.Add(X_t);
                    }
                    if (!(((C_Compiler) X_compiler.Obj).F_All_classes.Contains(X_t))) {
                        ((C_Compiler) X_compiler.Obj.write).F_All_classes.Add(X_t);
                    }

                    // A friend import records the first name of the imported class on the class
                    // being loaded.
                    if (Friend) {
                        ((C_Type) THIS.Do.M_class().Obj.write).F_Friends.Add(
                                ((C_Type) X_t.Obj).F_Names.get_str(0));
                    }

                    ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                }
            }
            // The base type is rebuilt from the text after "base=", and the parser then moves past
            // the end of that line.
            if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("base=")) {
                AL4.AL4_object.Object_assign_weak(ref ((C_Type) THIS.Do.M_class().Obj.write).F_Base_,
                        THIS.Do.M_restore_type(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line()).Obj);
                ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = 
                        (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1);
                ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
            }

            ((C_Type) THIS.Do.M_class().Obj.write).F_Compiled = true;

            ((C_Type) THIS.Do.M_class().Obj.write).F_Not_for_test = true;

            ((C_CCC_load) THIS.hard_link.Obj.write).F_cur_struc = -1;
            ((C_CCC_load) THIS.hard_link.Obj.write).F_cur_field = -1;
            ((C_CCC_load) THIS.hard_link.Obj.write).F_cur_fun = -1;
            // Same bounded loop over the rest of the text as for imports; each pass reads one
            // declaration.
            Cl_no = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line;
            I1 = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
            I1 += 1;
            for (int cntr3 = I1, I = Cl_no; I < cntr3; I++) {

                if (--AL4.AL4_system.global_activity_counter < 0)
                AL4.AL4_system.check_long_operation();
                // First-character dispatch: E enum, S structure, f fields, c constants, e extra
                // info, i start of the implementing part, "." end of text; -, M, O, o, F, C and D
                // all go to M_load_fun. Any other character leaves key at -1, so nothing is read
                // for it here.
                int key = -1;
                string chh = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char();
                switch (chh) {
                    case "E": key = 0;
                        break;
                    case "-": key = 4;
                        break;
                    case "S": key = 1;
                        break;
                    case "f": key = 2;
                        break;
                    case "M": key = 4;
                        break;
                    case "c": key = 3;
                        break;
                    case "O": key = 4;
                        break;
                    case "o": key = 4;
                        break;
                    case "e": key = 5;
                        break;
                    case "F": key = 4;
                        break;
                    case "C": key = 4;
                        break;
                    case "i": key = 6;
                        break;
                    case "D": key = 4;
                        break;
                    case ".": key = 7;
                        break;
                }

                switch (key) {
                    case 0:
                        THIS.Do.M_load_enum();
                        break;
                    case 1:
                        THIS.Do.M_load_structure();
                        break;
                    case 2:
                        THIS.Do.M_load_fields();
                        break;
                    case 3:
                        THIS.Do.M_load_constants();
                        break;
                    case 4:
                        THIS.Do.M_load_fun();
                        break;
                    case 5:
                        THIS.Do.M_load_ex_info();
                        break;
                    // Reaching the implementing part is the only success path; it also marks the
                    // class as needing serialization.
                    case 6:
                        ((C_CCC_load) THIS.hard_link.Obj.write).F_implementing_part = true;
                        ((C_Type) THIS.Do.M_class().Obj.write).F_Need_serialization = true;
                        ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                        AL4.AL4_system.Write("." + '\r' + '\n');
                        Result = true;
                        return Result;
                    // A "." line ends the text before any implementing part, so the result stays
                    // false.
                    case 7:
                        return Result;
                    default: break;
                }
            }

            // The line limit ran out without an "i" or "." line.
            return Result;
        } catch (OutOfMemoryException ex) {
            // Out-of-memory is reported; it is rethrown when the recursion counter is above 1, and
            // otherwise the load only reports false.
            AL4.AL4_system.Any_exception(ex);
            if (AL4.AL4_system.Recursion_counter > 1) throw;
            return false;
        } finally {
            // Releases the hard reference taken at entry and the working references, and empties
            // the temporary name lists.
            THIS.hard_link.Ref_dec_hard();
            X_compiler.Ref_dec_hard();

            Import_names.Clear();

            Save_name.Clear();
            X_t.Ref_dec_hard();
        }

    } // M_Load_ccc 

    /// <summary>
    /// Reads extra information lines up to a ";" line; each line's text after "=" is unquoted and
    /// added to the class's F_Ex_info in order.
    /// </summary>
    public virtual void M_load_ex_info() {
        try {
            ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
            int cl = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line;
            // Same bound as in M_Load_ccc: at most M_Count()+1 minus the current line iterations.
            int i1 = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
            i1 += 1;
            for (int cntr = i1, I = cl; I < cntr; I++) {
                if (--AL4.AL4_system.global_activity_counter < 0)
                AL4.AL4_system.check_long_operation();
                // The closing ";" is consumed here, so the caller's loop resumes on the line after
                // it.
                if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(";")) {
                    ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                    break;
                }
                ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("=");
                ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
                ((C_Type) THIS.Do.M_class().Obj.write).F_Ex_info.Add(
                        (C_CCC_load.M_unquote_string(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line())));
                ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
            }
        } catch (OutOfMemoryException ex) {
            AL4.AL4_system.Any_exception(ex);
            // Same out-of-memory rule as M_Load_ccc, but there is no result to return.
            if (AL4.AL4_system.Recursion_counter > 1) throw;
        }

    } // M_load_ex_info 

    /// <summary>
    /// Second pass, run on the parser position left by M_Load_ccc; it needs F_ccc and F_class_
    /// already set.
    /// </summary>
    public virtual void M_Load_ccc_2() {
        AL4.DynAObjHard Statement = new AL4.DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
        int Cl_no = 0;
        AL4.Ref_obj X_C = C_Type.NoneObj_C_Type.hard_link;
        AL4.Ref_obj X_adr = C_Var.NoneObj_C_Var.hard_link;
        try {
            ((C_Type) THIS.Do.M_class().Obj.write).F_Compiled = true;
            {
                // The current function is saved and restored in a finally block, so the block
                // loaded for create-base does not replace F_Current_f for later readers, even on
                // an exception.
                AL4.Ref_obj Prv_f;

                AL4.AL4_system.Write("CCC(2) loading: " + ((String) 
                                ((C_Type) THIS.Do.M_class().Obj).Do.M_Whole_name()) + '\r' + '\n');
                // Create method create before class implementation
                if ((((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(":create_base:"))) {
                    ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                    Prv_f = C_Fun.NoneObj_C_Fun.hard_link;
                    AL4.AL4_object.Object_assign_hard(ref Prv_f, ((C_CCC_load) THIS.hard_link.Obj).F_Current_f.Obj);
                    try {
                        AL4.AL4_object.Object_assign_hard(ref ((C_CCC_load) THIS.hard_link.Obj.write).F_Current_f,
                                C_Fun.New().Owned_by(THIS.Do.M_class()).Obj);
                        ((C_Fun) ((C_CCC_load) THIS.hard_link.Obj).F_Current_f.Obj.write).F_Line_start = 0;
                        AL4.AL4_object.Object_assign_hard(ref ((C_Fun) ((C_CCC_load) THIS.hard_link.Obj).F_Current_f.Obj.write).F_Parse,
                                 (C_Parser.NoneObj_C_Parser.hard_link.Obj));
                        ((C_Fun) ((C_CCC_load) THIS.hard_link.Obj).F_Current_f.Obj.write).F_A_Name_0 = "";
                        ((C_Fun) ((C_CCC_load) THIS.hard_link.Obj).F_Current_f.Obj).Do.CONSTRUCT();
                        // The statement list is emptied so that index 0 after M_load_block is the
                        // first statement of this block.
                        Statement.Delete_range(0, int.MaxValue);
                        Statement.Clear();
                        THIS.Do.M_load_block(Statement, 0);
                        // Create_base becomes that first statement as a C_Assign, with the
                        // C_Assign None object given to As_obj as the fallback.
                        AL4.AL4_object.Object_assign_hard(ref ((C_Type) THIS.Do.M_class().Obj.write).F_Create_base,
                                 AL4.AL4_system.As_obj(Statement.get_obj(0), C_Assign.NoneObj_C_Assign.hard_link).Obj);
                    } finally {
                        AL4.AL4_object.Object_assign_hard(ref ((C_CCC_load) THIS.hard_link.Obj.write).F_Current_f, Prv_f.Obj);
                    }
                }

                ((C_CCC_load) THIS.hard_link.Obj.write).F_cur_struc = (-1);
                ((C_CCC_load) THIS.hard_link.Obj.write).F_cur_field = (-1);
                ((C_CCC_load) THIS.hard_link.Obj.write).F_cur_fun = (-1);
                Cl_no = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line;
                int I1 = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
                I1 += 1;
                // Same dispatch as in M_Load_ccc, with one difference: a "." line leaves the loop
                // so that field size types and data lines are still handled.
                for (int cntr1 = I1, I = Cl_no; I < cntr1; I++) {
                    if (--AL4.AL4_system.global_activity_counter < 0)
                    AL4.AL4_system.check_long_operation();

                    int key = -1;
                    string chh = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char();
                    switch (chh) {
                        case "E": key = 0;
                            break;
                        case "-": key = 4;
                            break;
                        case "S": key = 1;
                            break;
                        case "f": key = 2;
                            break;
                        case "M": key = 4;
                            break;
                        case "c": key = 3;
                            break;
                        case "O": key = 4;
                            break;
                        case "o": key = 4;
                            break;
                        case "e": key = 5;
                            break;
                        case "F": key = 4;
                            break;
                        case "C": key = 4;
                            break;
                        case "i": key = 6;
                            break;
                        case "D": key = 4;
                            break;
                        case ".": key = 7;
                            break;
                    }

                    // Breaking here on key 7 goes on to the field passes instead of returning.
                    if (key == 7) break;
                    switch (key) {
                        case 0:
                            THIS.Do.M_load_enum();
                            break;
                        case 1:
                            THIS.Do.M_load_structure();
                            break;
                        case 2:
                            THIS.Do.M_load_fields();
                            break;
                        case 3:
                            THIS.Do.M_load_constants();
                            break;
                        case 4:
                            THIS.Do.M_load_fun();
                            break;
                        case 5:
                            THIS.Do.M_load_ex_info();
                            break;
                        case 6:
                            ((C_CCC_load) THIS.hard_link.Obj.write).F_implementing_part = true;
                            ((C_Type) THIS.Do.M_class().Obj.write).F_Need_serialization = true;
                            ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                            AL4.AL4_system.Write("." + '\r' + '\n');
                            // The "i" case returns at once, so the size-type resolution, the
                            // 'DATA' section and the clearing of the source below do not run on
                            // this path.
                            return;
                    }
                }

                // Size types are resolved only now, after every declaration has been loaded, so
                // that enums declared later in the text can be found.
                int cntr2 = ((C_Type) THIS.Do.M_class().Obj).F_Structures_.Count;
                for (int I = 0; I < cntr2; I++) {
                    AL4.AL4_object.Object_assign_hard(ref X_C, ((C_Type) THIS.Do.M_class().Obj).F_Structures_.get_obj(I).Obj);
                    if (--AL4.AL4_system.global_activity_counter < 0)
                    AL4.AL4_system.check_long_operation();
                    int cntr3 = ((C_Type) X_C.Obj).F_Field.Count;
                    for (int J = 0; J < cntr3; J++) {
                        AL4.AL4_object.Object_assign_hard(ref X_adr, ((C_Type) X_C.Obj).F_Field.get_obj(J).Obj);
                        if (--AL4.AL4_system.global_activity_counter < 0)
                        AL4.AL4_system.check_long_operation();
                        // A size whose first character is "{" names an enum; its type is looked up
                        // from the class and stored weakly in F_Size_type_.
                        if ("{".Equals(AL4.AL4_system.Single_symbol((((C_Var) X_adr.Obj).F_Size_n), 0))) {
                            AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_adr.Obj.write).F_Size_type_, C_CCC_load.M_Find_type_enum(
                                    THIS.Do.M_class(), ((C_Var) X_adr.Obj).F_Size_n, true).Obj);
                        }
                    }
                }


                // The class's own fields get the same treatment as the fields of its structures.
                int cntr = ((C_Type) THIS.Do.M_class().Obj).F_Field.Count;
                for (int I = 0; I < cntr; I++) {
                    AL4.AL4_object.Object_assign_hard(ref X_adr, ((C_Type) THIS.Do.M_class().Obj).F_Field.get_obj(I).Obj);
                    if (--AL4.AL4_system.global_activity_counter < 0)
                    AL4.AL4_system.check_long_operation();
                    if ("{".Equals(AL4.AL4_system.Single_symbol((((C_Var) X_adr.Obj).F_Size_n), 0))) {
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_adr.Obj.write).F_Size_type_, C_CCC_load.M_Find_type_enum(
                                THIS.Do.M_class(), ((C_Var) X_adr.Obj).F_Size_n, true).Obj);
                    }
                }


                ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                // Optional trailing data: each following line that starts with "=" adds its
                // unquoted rest to F_Ending_lines.
                if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("'DATA'=")) {
                    ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                    Cl_no = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line;
                    I1 = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
                    I1 += 1;
                    for (int cntr4 = I1, I = Cl_no; I < cntr4; I++) {
                        if (--AL4.AL4_system.global_activity_counter < 0)
                        AL4.AL4_system.check_long_operation();
                        // The first line not starting with "=" ends the list; the parser then
                        // waits for the closing ";".
                        if (!(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("="))) {
                            break;
                        }
                        ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
                        ((C_Type) THIS.Do.M_class().Obj.write).F_Ending_lines.Add(
                                (C_CCC_load.M_unquote_string(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line())));
                        ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = 
                                (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1);
                        ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                    }

                    ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait(";");
                }

                ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Source.Clear();
                // The source lines were cleared just above, so the parser no longer holds the
                // cache text after this pass.
                AL4.AL4_system.Write("." + '\r' + '\n');
            }
        } catch (OutOfMemoryException ex) {
            // Out-of-memory is reported and rethrown when the recursion counter is above 1;
            // otherwise the pass ends quietly.
            AL4.AL4_system.Any_exception(ex);
            if (AL4.AL4_system.Recursion_counter > 1) throw;
        } finally {
            // Releases the statement list and the working references to structures and fields.
            Statement.Clear();
            X_C.Ref_dec_hard();
            X_adr.Ref_dec_hard();
        }
    } // M_Load_ccc_2




} // Methods_C_CCC_load 
}
