/*
 * Compiles one type, at most once, as part of the compiler walk: it pads the compiler's statement
 * and object counters, checks field names, and compiles the base type before anything that depends
 * on it. It then builds the base-creation assignment and a synthetic DATA string array, compiles
 * every method and then the test methods, and parses field constant initialisers. Shared compiler
 * state (current class, current function, test flag) and parser state (line, position, one source
 * line) are switched for each step and put back in finally blocks. It ends by adding a destructor
 * or constructor where needed and reporting unused imports, unspecified outer types, and
 * unreferenced non-public methods and fields.
 */
using AL4; using System; using System.Collections; using System.Text; namespace AL4_project {
public partial class Methods_C_Type : Methods_AL4_object {
public virtual void M_Compile_code() {;
// The depth check runs before the try, so this throw goes straight to the caller without touching
// the counter. A nested caller's own catch then reports it and rethrows it up to the outermost
// level.
if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {;
throw new TooDeepRecursionException();
}
// Every call that gets past the check is matched by the decrement in the finally block at the end,
// including the early return for an already compiled type.
AL4_system.Recursion_counter++;
Ref_obj v_var = C_Var.NoneObj_C_Var.hard_link;
int v_begin_line = 0;
int v_end_line = 0;
int v_i = 0;
Ref_obj v_u = C_Var.NoneObj_C_Var.hard_link;
string v_u_name = "";
string v_new_line = "";
Ref_obj v_fun = C_Fun.NoneObj_C_Fun.hard_link;
Ref_obj v_result = C_Var.NoneObj_C_Var.hard_link;
Ref_obj v_method = C_Fun.NoneObj_C_Fun.hard_link;
DynAObjHard v_imports = new DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
Ref_obj v_import = C_Type.NoneObj_C_Type.hard_link;
Ref_obj v_test_method = C_Fun.NoneObj_C_Fun.hard_link;
Ref_obj v_fld = C_Var.NoneObj_C_Var.hard_link;
Ref_obj v_e = C_Expr.NoneObj_C_Expr.hard_link;
int v_cnt = 0;
string v_unused408 = "";
bool v_need_destruct = false;
string v_unused410 = "";
Ref_obj v_out_ = C_Type.NoneObj_C_Type.hard_link;
// Holds a hard reference on this type for the whole call, released first in the finally block.
this.THIS.hard_link.Count += Ref_obj.HARD_REF;
try {
        // F_Compiled is set before any other work. A cycle that reaches this type again, for
        // example through the base compile below, returns here instead of recursing forever.
        if ((THIS.F_Compiled) || THIS.F_Is_translation) {;
        return;
        }
        ((C_Type)THIS.hard_link.Obj.write).F_Compiled = true;
        ;
        if ((((C_Compiler)THIS.Do.M_comp().Obj).F_Verbose)) {;
        AL4_system.Write(AL4_system.Localize_str[159 + C_Type.First_localize_item] + ": " + THIS.F_Names.get_str(0) + " (" + ((C_Type)((C_Parser)THIS.F_Parse.Obj).F_Class_.Obj).F_Path + ")\r\n");
        }
        ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Total_st = ((C_Compiler)THIS.Do.M_comp().Obj).F_Total_st + 999;
        ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Total_st = ((C_Compiler)THIS.Do.M_comp().Obj).F_Total_st - AL4_system.Safe_rest(((C_Compiler)THIS.Do.M_comp().Obj).F_Total_st, 1000);
        AL4_object.Object_assign_hard(ref v_var, C_Var.New().Obj);
        ((C_Var)v_var.Obj.write).F_Line = 0;
        ((C_Var)v_var.Obj).Do.CONSTRUCT();
        // The index of a newly made C_Var marks where this type's objects begin. The end is
        // rounded up with 999 as the step: a begin of 1500 gives 2499, minus 2499 rest 999 = 501,
        // so 1998.
        v_begin_line = C_System_functions.M_Total_obj_index(v_var);
        v_end_line = v_begin_line + 999;
        v_end_line -= AL4_system.Safe_rest(v_end_line, 999);
        // Creates one throwaway C_Var for each index after the begin up to the end, 498 objects
        // for the example above. This pads the object numbering to the rounded boundary.
        for (v_i = v_begin_line + 1; v_i < v_end_line + 1; v_i++) {;
        // Every loop in this method decrements the shared activity counter and calls
        // check_long_operation when it drops below zero, so a long compile still gets periodic
        // checks.
        if (--AL4_system.global_activity_counter < 0) {;
        AL4_system.check_long_operation();
        }
        AL4_object.Object_assign_hard(ref v_var, C_Var.New().Obj);
        ((C_Var)v_var.Obj.write).F_Line = 0;
        ((C_Var)v_var.Obj).Do.CONSTRUCT();
        }
        ;
        // Every name of every field is checked against the base classes before the field's final
        // name is fixed. A field can carry several names, so the inner loop walks all of them.
        for (int v_1_cnt = THIS.F_Field.Count, v_1_idx = 0; v_1_idx < v_1_cnt; v_1_idx++) {;
        AL4_object.Object_assign_hard(ref v_u, THIS.F_Field.get_obj(v_1_idx).Obj);
        if (--AL4_system.global_activity_counter < 0) {;
        AL4_system.check_long_operation();
        }
        for (int v_2_cnt = ((C_Var)v_u.Obj).F_Names.Count, v_2_idx = 0; v_2_idx < v_2_cnt; v_2_idx++) {;
        v_u_name = ((C_Var)v_u.Obj).F_Names.get_str(v_2_idx);
        if (--AL4_system.global_activity_counter < 0) {;
        AL4_system.check_long_operation();
        }
        THIS.Do.M_check_field_hides_defined_in_base_classes(v_u_name);
        }
        THIS.Do.M_fix_field_final_name(v_u);
        }
        ;
        Ref_obj v_was_class = C_Type.NoneObj_C_Type.hard_link;
        // Saves the compiler's current class so the finally block near the end can restore it,
        // even if compiling a method throws.
        AL4_object.Object_assign_hard(ref v_was_class, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
        try {
                AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, THIS.hard_link.Obj);
                // The source file name without folder or extension must start, ignoring case, with
                // the type's first name minus its first and last characters. With a name of xFoox
                // and a file foobar, "foobar" starts with "foo" and no warning is given.
                v_u_name = C_File_path.M_Change_ext(C_File_path.M_Extract_file_name(THIS.F_Path), "");
                if (!C_String_functions.M_Starting(C_String_functions.M_Lower(v_u_name), C_String_functions.M_Lower(AL4_system.Substring(THIS.F_Names.get_str(0), 1, THIS.F_Names.get_str(0).Length - 1 - 1)))) {;
                ((C_Parser)THIS.F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[160 + C_Type.First_localize_item] + " " + AL4_system.Substring(THIS.F_Names.get_str(0), 1, THIS.F_Names.get_str(0).Length - 1 - 1) + " " + AL4_system.Localize_str[161 + C_Type.First_localize_item] + " (" + v_u_name + ")");
                }
                ;
                // The base type is compiled first, when one exists and is not yet compiled. Its
                // compiled state is then in place before this type's base assignment and methods
                // are compiled.
                if (!(AL4_system.Is_none(THIS.F_Base_)) && !(((C_Type)THIS.F_Base_.Obj).F_Compiled)) {;
                ((C_Type)THIS.F_Base_.Obj).Do.M_Compile_code();
                }
                ;
                ;
                // A positive F_base_line means a base declaration exists in the source. The parser
                // is moved back to that line at position 0 and re-reads BASE CLASS : and the type
                // before building the assignment.
                if (THIS.F_base_line > 0) {;
                // The temporary function, owned by this type, only gives the base-creation
                // assignment a function context. It is set as current function for the build and
                // replaced afterwards.
                AL4_object.Object_assign_hard(ref v_fun, C_Fun.New().Owned_by(THIS.hard_link).Obj);
                AL4_object.Object_assign_hard(ref ((C_Fun)v_fun.Obj.write).F_Parse, THIS.F_Parse.Obj);
                ((C_Fun)v_fun.Obj.write).F_A_Name_0 = "temp";
                ((C_Fun)v_fun.Obj).Do.CONSTRUCT();
                ;
                ((C_Parser)THIS.F_Parse.Obj.write).F_Line = THIS.F_base_line;
                ((C_Parser)THIS.F_Parse.Obj.write).F_Pos = 0;
                ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("BASE");
                ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("CLASS");
                ((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(":");
                ((C_Parser)THIS.F_Parse.Obj).Do.M_Scan_type();
                Ref_obj v_was_fun = C_Fun.NoneObj_C_Fun.hard_link;
                AL4_object.Object_assign_hard(ref v_was_fun, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj);
                try {
                        AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_fun, v_fun.Obj);
                        // F_Create_base is a level 0 assignment on the parser's current line whose
                        // source expression comes from M_Obtain_new for the base type. The
                        // assignment refers to the temporary function only weakly.
                        AL4_object.Object_assign_hard(ref ((C_Type)THIS.hard_link.Obj.write).F_Create_base, C_Assign.New().Obj);
                        AL4_object.Object_assign_weak(ref ((C_Assign)THIS.F_Create_base.Obj.write).F_Function_, v_fun.Obj);
                        ((C_Assign)THIS.F_Create_base.Obj.write).F_Level = 0;
                        ((C_Assign)THIS.F_Create_base.Obj.write).F_Line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
                        AL4_object.Object_assign_hard_noincref(ref ((C_Assign)THIS.F_Create_base.Obj.write).F_Source, C_Expr.M_Obtain_new(THIS.F_Parse, THIS.F_Base_, true).Obj);
                        ((C_Statement)THIS.F_Create_base.Obj).Do.CONSTRUCT();
                }
                finally {
                        // Restores whatever function was current before; the parser line moved
                        // above is not put back here.
                        AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_fun, v_was_fun.Obj);
                }
                }
                ;
                ;
                // Builds a field named DATA before the methods compile, so they can refer to it.
                // It is a fixed-size array of strings indexed by int, with one slot per entry in
                // F_Ending_lines, modifier 0 set, and line -3.
                AL4_object.Object_assign_hard(ref v_result, C_Var.New().Obj);
                ((C_Var)v_result.Obj.write).F_Line = -3;
                ((C_Var)v_result.Obj.write).F_Is_array = true;
                ((C_Var)v_result.Obj.write).F_Is_fixed = true;
                ((C_Var)v_result.Obj.write).F_Size_value = THIS.F_Ending_lines.Count;
                ;
                ((C_Var)v_result.Obj.write).F_Modifier.set_bool(0, true);
                ((C_Var)v_result.Obj.write).F_Names.Add("DATA");
                AL4_object.Object_assign_weak(ref ((C_Var)v_result.Obj.write).F_In_type_, THIS.hard_link.Obj);
                AL4_object.Object_assign_weak(ref ((C_Var)v_result.Obj.write).F_Type_, ((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_STR.Obj);
                AL4_object.Object_assign_weak(ref ((C_Var)v_result.Obj.write).F_Size_type_, ((C_Compiler)THIS.Do.M_comp().Obj).F_TYPE_INT.Obj);
                ((C_Var)v_result.Obj).Do.CONSTRUCT();
                THIS.F_Field.Add(v_result);
                ((C_Var)v_result.Obj).Do.M_Set_final_name("DATA");
                ;
                // Each loop below reads its count once at the start. Methods added while
                // compiling, such as a destructor added later, are not compiled by this loop.
                for (int v_3_cnt = THIS.F_Method.Count, v_3_idx = 0; v_3_idx < v_3_cnt; v_3_idx++) {;
                AL4_object.Object_assign_hard(ref v_method, THIS.F_Method.get_obj(v_3_idx).Obj);
                if (--AL4_system.global_activity_counter < 0) {;
                AL4_system.check_long_operation();
                }
                ((C_Fun)v_method.Obj).Do.M_Compile();
                }
                ;
                // Test methods compile with the compiler's TEST flag switched on, and the previous
                // value is restored in the finally block.
                bool v_was_test = ((C_Compiler)THIS.Do.M_comp().Obj).F_TEST_value;
                try {
                        ((C_Compiler)THIS.Do.M_comp().Obj.write).F_TEST_value = true;
                        // The used-imports list is copied before the tests compile and written
                        // back afterwards. Imports used only by test methods are therefore dropped
                        // and still count as unused in the check below.
                        v_imports.Delete_range(0, int.MaxValue);
                        for (int v_4_cnt = THIS.F_Used_imports_.Count, v_4_idx = 0; v_4_idx < v_4_cnt; v_4_idx++) {;
                        AL4_object.Object_assign_hard(ref v_import, THIS.F_Used_imports_.get_obj(v_4_idx).Obj);
                        if (--AL4_system.global_activity_counter < 0) {;
                        AL4_system.check_long_operation();
                        }
                        v_imports.Add(v_import);
                        }
                        ;
                        for (int v_5_cnt = THIS.F_Test.Count, v_5_idx = 0; v_5_idx < v_5_cnt; v_5_idx++) {;
                        AL4_object.Object_assign_hard(ref v_test_method, THIS.F_Test.get_obj(v_5_idx).Obj);
                        if (--AL4_system.global_activity_counter < 0) {;
                        AL4_system.check_long_operation();
                        }
                        ((C_Fun)v_test_method.Obj).Do.M_Compile();
                        }
                        ;
                        THIS.F_Used_imports_.Clear();
                        for (int v_6_cnt = v_imports.Count, v_6_idx = 0; v_6_idx < v_6_cnt; v_6_idx++) {;
                        AL4_object.Object_assign_hard(ref v_import, v_imports.get_obj(v_6_idx).Obj);
                        if (--AL4_system.global_activity_counter < 0) {;
                        AL4_system.check_long_operation();
                        }
                        ((C_Type)THIS.hard_link.Obj.write).F_Used_imports_.Add(v_import);
                        }
                }
                finally {
                        ((C_Compiler)THIS.Do.M_comp().Obj.write).F_TEST_value = v_was_test;
                }
                ;
                ;
                for (int v_7_cnt = THIS.F_Field.Count, v_7_idx = 0; v_7_idx < v_7_cnt; v_7_idx++) {;
                AL4_object.Object_assign_hard(ref v_fld, THIS.F_Field.get_obj(v_7_idx).Obj);
                if (--AL4_system.global_activity_counter < 0) {;
                AL4_system.check_long_operation();
                }
                // Only fields with a non-empty constant value text get an initialiser. That text
                // is parsed as an expression in place of the field's source line, with the type's
                // constructor as the current function.
                if ("".Equals(((C_Var)v_fld.Obj).F_Constant_value) == false) {;
                AL4_object.Object_assign_hard(ref v_fun, C_Fun.New().Owned_by(THIS.hard_link).Obj);
                AL4_object.Object_assign_hard(ref ((C_Fun)v_fun.Obj.write).F_Parse, THIS.F_Parse.Obj);
                ((C_Fun)v_fun.Obj.write).F_A_Name_0 = "temp";
                ((C_Fun)v_fun.Obj).Do.CONSTRUCT();
                ;
                ((C_Parser)THIS.F_Parse.Obj.write).F_Line = ((C_Var)v_fld.Obj).F_Line;
                Ref_obj v_was_fun2 = C_Fun.NoneObj_C_Fun.hard_link;
                AL4_object.Object_assign_hard(ref v_was_fun2, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj);
                try {
                        AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_fun, THIS.F_Construct.Obj);
                        // The real source line is saved here and written back in the inner
                        // finally, so the substituted constant text never stays in the parser's
                        // source.
                        v_new_line = ((C_Parser)THIS.F_Parse.Obj).F_Source.get_str(((C_Parser)THIS.F_Parse.Obj).F_Line);
                        try {
                                ((C_Parser)THIS.F_Parse.Obj.write).F_Source.set_str(((C_Parser)THIS.F_Parse.Obj).F_Line, ((C_Var)v_fld.Obj).F_Constant_value);
                                ((C_Parser)THIS.F_Parse.Obj.write).F_Pos = 0;
                                ;
                                // A field whose type has kind 2 is parsed with M_Recognize_typed
                                // for kind 2; any other kind is parsed by the temporary function's
                                // M_Expr. Either way the expression is kept in the function's
                                // F_All_expr, and the field's F_Initial_ only refers to it weakly.
                                if (((C_Type)((C_Var)v_fld.Obj).F_Type_.Obj).F_Kind == 2) {;
                                AL4_object.Object_assign_hard_noincref(ref v_e, C_Expr.M_Recognize_typed(THIS.F_Parse, 2).Obj);
                                ((C_Fun)v_fun.Obj).F_All_expr.Add(v_e);
                                AL4_object.Object_assign_weak(ref ((C_Var)v_fld.Obj.write).F_Initial_, v_e.Obj);
                                }
                                else {;
                                AL4_object.Object_assign_weak_noincref(ref ((C_Var)v_fld.Obj.write).F_Initial_, ((C_Fun)v_fun.Obj).Do.M_Expr().Obj);
                                ((C_Fun)v_fun.Obj).F_All_expr.Add(((C_Var)v_fld.Obj).F_Initial_);
                                }
                        }
                        finally {
                                ((C_Parser)THIS.F_Parse.Obj.write).F_Source.set_str(((C_Parser)THIS.F_Parse.Obj).F_Line, v_new_line);
                        }
                }
                finally {
                        AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_fun, v_was_fun2.Obj);
                }
                }
                }
                ;
                // An import is reported only when it was not used, declares at least one method,
                // field or constant, and lacks F_Anyway. For each one, v_cnt grows by one and the
                // name is appended with a trailing ", ".
                for (int v_8_cnt = THIS.F_Import_.Count, v_8_idx = 0; v_8_idx < v_8_cnt; v_8_idx++) {;
                AL4_object.Object_assign_hard(ref v_import, THIS.F_Import_.get_obj(v_8_idx).Obj);
                if (--AL4_system.global_activity_counter < 0) {;
                AL4_system.check_long_operation();
                }
                if (!(THIS.F_Used_imports_.Contains(v_import)) && ((C_Type)v_import.Obj).F_Method.Count + (((C_Type)v_import.Obj).F_Field.Count + ((C_Type)v_import.Obj).F_Const.Count) > 0 && !(((C_Type)v_import.Obj).F_Anyway)) {;
                v_cnt++;
                v_unused408 = v_unused408 + ((C_Type)v_import.Obj).Do.M_Whole_name() + ", ";
                }
                }
                ;
                if ("".Equals(v_unused408) == false) {;
                ((C_Parser)THIS.F_Parse.Obj.write).F_Line = 0;
                if ("".Equals(((C_Parser)THIS.F_Parse.Obj).F_Syntax_name)) {;
                if (v_cnt == 1) {;
                ((C_Parser)THIS.F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[162 + C_Type.First_localize_item] + " " + AL4_system.Substring(v_unused408, 0, v_unused408.Length - 1 - 2) + " " + AL4_system.Localize_str[163 + C_Type.First_localize_item] + " " + THIS.Do.M_Whole_name() + " " + AL4_system.Localize_str[164 + C_Type.First_localize_item]);
                }
                else {;
                ((C_Parser)THIS.F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[165 + C_Type.First_localize_item] + " " + AL4_system.Substring(v_unused408, 0, v_unused408.Length - 1 - 2) + " " + AL4_system.Localize_str[166 + C_Type.First_localize_item] + " " + THIS.Do.M_Whole_name() + " " + AL4_system.Localize_str[167 + C_Type.First_localize_item]);
                }
                }
                }
                ;
                ;
                // When no code marked the DATA field as used, the ending lines it would hold are
                // discarded.
                if (!((C_Var)v_result.Obj).F_Used_for_r) {;
                THIS.F_Ending_lines.Clear();
                }
                ;
                ;
                // Only a type with no destructor gets one generated. One is made when a field is a
                // non-fixed array or has a type of kind 5 or 7, or whenever $REPORT_LEAKS is
                // defined; the scan stops at the first field that qualifies.
                if (AL4_system.Is_none(THIS.F_Destruct)) {;
                for (int v_9_cnt = THIS.F_Field.Count, v_9_idx = 0; v_9_idx < v_9_cnt; v_9_idx++) {;
                AL4_object.Object_assign_hard(ref v_fld, THIS.F_Field.get_obj(v_9_idx).Obj);
                if (--AL4_system.global_activity_counter < 0) {;
                AL4_system.check_long_operation();
                }
                if (((C_Var)v_fld.Obj).F_Is_array && ((C_Var)v_fld.Obj).F_Is_fixed == false) {;
                v_need_destruct = true;
                break;
                }
                if (AL4_system.ArrayContains(new byte[]{ 5, 7 }, ((C_Type)((C_Var)v_fld.Obj).F_Type_.Obj).F_Kind)) {;
                v_need_destruct = true;
                break;
                }
                }
                ;
                if (v_need_destruct || ((C_Compiler)THIS.Do.M_comp().Obj).F_Defined_name.IndexOf("$REPORT_LEAKS") >= 0) {;
                AL4_object.Object_assign_hard(ref ((C_Type)THIS.hard_link.Obj.write).F_Destruct, C_Fun.New().Obj);
                AL4_object.Object_assign_hard(ref ((C_Fun)THIS.F_Destruct.Obj.write).F_Parse, THIS.F_Parse.Obj);
                ((C_Fun)THIS.F_Destruct.Obj.write).F_Line_start = 0;
                ((C_Fun)THIS.F_Destruct.Obj.write).F_Names.Add("_Destruct");
                ((C_Fun)THIS.F_Destruct.Obj.write).F_Final_name = "DESTRUCT";
                ((C_Fun)THIS.F_Destruct.Obj.write).F_A_Name_0 = "DESTRUCT";
                ((C_Fun)THIS.F_Destruct.Obj).Do.CONSTRUCT();
                THIS.F_Method.Add(THIS.F_Destruct);
                }
                ;
                // A constructor is also supplied for $REPORT_LEAKS. This check sits inside the
                // no-destructor branch, so a type that already had a destructor is not given one.
                if (AL4_system.Is_none(THIS.F_Construct) && ((C_Compiler)THIS.Do.M_comp().Obj).F_Defined_name.IndexOf("$REPORT_LEAKS") >= 0) {;
                THIS.Do.M_Provide_construct();
                }
                }
                ;
                ;
                v_unused410 = "";
                for (int v_10_cnt = THIS.F_Outer_.Count, v_10_idx = 0; v_10_idx < v_10_cnt; v_10_idx++) {;
                AL4_object.Object_assign_hard(ref v_out_, THIS.F_Outer_.get_obj(v_10_idx).Obj);
                if (--AL4_system.global_activity_counter < 0) {;
                AL4_system.check_long_operation();
                }
                // Each outer type not listed in F_Specified_ is added as its base's whole name, a
                // dot and its own whole name. Each entry starts on a new line and ends with ", ",
                // which is trimmed before the warning.
                if (THIS.F_Specified_.Contains(v_out_) == false) {;
                v_unused410 = v_unused410 + "\r\n" + ((C_Type)((C_Type)v_out_.Obj).F_Base_.Obj).Do.M_Whole_name() + "." + ((C_Type)v_out_.Obj).Do.M_Whole_name() + ", ";
                }
                }
                ;
                if ("".Equals(v_unused410) == false && "".Equals(((C_Parser)THIS.F_Parse.Obj).F_Syntax_name)) {;
                ((C_Parser)THIS.F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[168 + C_Type.First_localize_item] + ": " + AL4_system.Substring(v_unused410, 0, v_unused410.Length - 1 - 2));
                }
                ;
                ;
                for (int v_11_cnt = THIS.F_Method.Count, v_11_idx = 0; v_11_idx < v_11_cnt; v_11_idx++) {;
                AL4_object.Object_assign_hard(ref v_method, THIS.F_Method.get_obj(v_11_idx).Obj);
                if (--AL4_system.global_activity_counter < 0) {;
                AL4_system.check_long_operation();
                }
                // A method with modifier 11 but no F_Pop_method_ is an error reported at the
                // method's starting line. v_cnt is reused to save the parser line, which the
                // finally block puts back.
                if (((C_Fun)v_method.Obj).F_Modifiers.get_bool(11) && AL4_system.Is_none(((C_Fun)v_method.Obj).F_Pop_method_)) {;
                v_cnt = ((C_Parser)THIS.F_Parse.Obj).F_Line;
                try {
                        ((C_Parser)THIS.F_Parse.Obj.write).F_Line = ((C_Fun)v_method.Obj).F_Line_start;
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[169 + C_Type.First_localize_item]);
                }
                finally {
                        ((C_Parser)THIS.F_Parse.Obj.write).F_Line = v_cnt;
                }
                }
                // A method is reported as unreferenced only if every listed condition holds. Among
                // them: it is not a test, not public and not an overload; its first name starts
                // with a character that differs from its upper-case form; and it has no ancestor
                // or getter link. Also required: modifiers 5, 6, 7, 12, 18 and 20 are unset, its
                // last name lacks "local" in any case, F_Count_ref is 0, and F_Syntax_name is
                // empty.
                if (!((C_Fun)v_method.Obj).F_Is_test && !AL4_system.Single_symbol(((C_Fun)v_method.Obj).F_Names.get_str(0), 0).Equals(C_String_functions.M_Upper(AL4_system.Single_symbol(((C_Fun)v_method.Obj).F_Names.get_str(0), 0))) && !((C_Fun)v_method.Obj).Do.M_Is_public() && !((C_Fun)v_method.Obj).F_Modifiers.get_bool(18) && !((C_Fun)v_method.Obj).F_Modifiers.get_bool(7) && !((C_Fun)v_method.Obj).F_Modifiers.get_bool(12) && AL4_system.Is_none(((C_Fun)v_method.Obj).F_Ancestor_) && !C_String_functions.M_Lower(((C_Fun)v_method.Obj).F_Names.get_str(((C_Fun)v_method.Obj).F_Names.Count - 1)).Contains("local") && AL4_system.Is_none(((C_Fun)v_method.Obj).F_Getter_field_) && AL4_system.Is_none(((C_Fun)v_method.Obj).F_Getter_method_) && !((C_Fun)v_method.Obj).F_Is_overload && ((C_Fun)v_method.Obj).F_Count_ref == 0 && !((C_Fun)v_method.Obj).F_Modifiers.get_bool(20) && !((C_Fun)v_method.Obj).F_Modifiers.get_bool(5) && !((C_Fun)v_method.Obj).F_Modifiers.get_bool(6) && "".Equals(((C_Parser)THIS.F_Parse.Obj).F_Syntax_name)) {;
                v_cnt = ((C_Parser)THIS.F_Parse.Obj).F_Line;
                try {
                        ((C_Parser)THIS.F_Parse.Obj.write).F_Line = ((C_Fun)v_method.Obj).F_Line_start;
                        // Modifier 3 only chooses which of the two warning texts is used; both
                        // name the method by its whole name.
                        if (((C_Fun)v_method.Obj).F_Modifiers.get_bool(3)) {;
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[170 + C_Type.First_localize_item] + ": " + ((C_Fun)v_method.Obj).Do.M_Whole_name());
                        }
                        else {;
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[171 + C_Type.First_localize_item] + ": " + ((C_Fun)v_method.Obj).Do.M_Whole_name());
                        }
                }
                finally {
                        ((C_Parser)THIS.F_Parse.Obj.write).F_Line = v_cnt;
                }
                }
                }
                ;
                ;
                for (int v_12_cnt = THIS.F_Field.Count, v_12_idx = 0; v_12_idx < v_12_cnt; v_12_idx++) {;
                AL4_object.Object_assign_hard(ref v_fld, THIS.F_Field.get_obj(v_12_idx).Obj);
                if (--AL4_system.global_activity_counter < 0) {;
                AL4_system.check_long_operation();
                }
                // A field is reported as unreferenced when it is not public, has modifier 4 unset,
                // has no "local" in its last name, has an F_Count_ref of 0, and F_Syntax_name is
                // empty. The parser line is moved to the field's line for the warning and then
                // restored.
                if (!((C_Var)v_fld.Obj).Do.M_Is_pub() && !((C_Var)v_fld.Obj).F_Modifier.get_bool(4) && !C_String_functions.M_Lower(((C_Var)v_fld.Obj).F_Names.get_str(((C_Var)v_fld.Obj).F_Names.Count - 1)).Contains("local") && ((C_Var)v_fld.Obj).F_Count_ref == 0 && "".Equals(((C_Parser)THIS.F_Parse.Obj).F_Syntax_name)) {;
                v_cnt = ((C_Parser)THIS.F_Parse.Obj).F_Line;
                try {
                        ((C_Parser)THIS.F_Parse.Obj.write).F_Line = ((C_Var)v_fld.Obj).F_Line;
                        ((C_Parser)THIS.F_Parse.Obj).Do.M_Warn(AL4_system.Localize_str[172 + C_Type.First_localize_item] + ": " + ((C_Var)v_fld.Obj).Do.M_Whole_name());
                }
                finally {
                        ((C_Parser)THIS.F_Parse.Obj.write).F_Line = v_cnt;
                }
                }
                }
        }
        finally {
                // Restores the class that was current before this call, after every step above,
                // whether it ended normally or by an exception.
                AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, v_was_class.Obj);
        }
}
catch (System.OutOfMemoryException v_13_e) {;
// Out-of-memory is reported and then rethrown while Recursion_counter is above 1. The counter
// still includes this call's own increment, so only a call at depth 1 swallows the error and
// returns.
AL4_system.Any_exception(v_13_e);
if (AL4_system.Recursion_counter > 1) {;
throw;
}
return;
}
catch (TooDeepRecursionException v_14_e) {;
// Too-deep recursion is handled the same way: reported, then passed up through nested calls until
// a call at depth 1 absorbs it.
AL4_system.Any_exception(v_14_e);
if (AL4_system.Recursion_counter > 1) {;
throw;
}
return;
}
finally {
// Releases the hold on this type taken before the try and undoes the recursion increment. It then
// drops the hard references held by the working variables and empties the import snapshot.
this.THIS.hard_link.Ref_dec_hard();
AL4_system.Recursion_counter--;
v_var.Ref_dec_hard();
v_u.Ref_dec_hard();
v_fun.Ref_dec_hard();
v_result.Ref_dec_hard();
v_method.Ref_dec_hard();
v_imports.Clear();
v_import.Ref_dec_hard();
v_test_method.Ref_dec_hard();
v_fld.Ref_dec_hard();
v_e.Ref_dec_hard();
v_out_.Ref_dec_hard();
}
}
}
}
