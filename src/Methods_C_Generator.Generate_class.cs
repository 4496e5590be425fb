/*
 * Turns one class, X_Class, into C# source text appended line by line to the generator's F_o list.
 * The text holds two classes: a Methods_ class with most method bodies, and a data class with
 * fields, enums, structures, RTTI, bit-3 methods and, in test mode, the test driver.
 * M_generate_class walks X_Class's method list several times with different filters and hands each
 * item to helpers on THIS.Do. It then passes F_o to M_split_o_by_NL and
 * M_comment_unnecessary_parts before adding the None class and the closing brace. F_tcl and the
 * compiler's current class are set at the start, and F_tcl is read back near the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AL4;

namespace AL4_project
{
    public partial class Methods_C_Generator: Methods_AL4_object
    {
        /// <summary>
        /// Output is added after whatever F_o already holds, because F_o is never cleared here.
        /// Returns true only when the compiler's error count is zero once generation ends. An
        /// OutOfMemoryException yields false, or is rethrown when Recursion_counter is above 1.
        /// </summary>
        public virtual bool M_generate_class(Ref_obj X_Class)
        {
            bool result = false;
            // These reference-counted locals start as the None objects' hard links and are
            // reassigned in the loops with Object_assign_hard. The finally block releases each of
            // them, so any new local of this kind needs the same release there.
            Ref_obj method1 = C_Fun.NoneObj_C_Fun.hard_link;
            string newdef = "";
            Ref_obj field1 = C_Var.NoneObj_C_Var.hard_link;
            // first_local_def has two uses. In the method passes it stays true until the first
            // method whose final name is not "-". In the profiler section it chooses whether
            // counter names get the Methods_ prefix.
            bool first_local_def = false;
            Ref_obj enum1 = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj struct1 = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj const1 = C_Var.NoneObj_C_Var.hard_link;
            Ref_obj test = C_Fun.NoneObj_C_Fun.hard_link;
            // Becomes true once any test in F_Test takes no parameters; only then are the verbose
            // message and the Output_test_data calls emitted.
            bool noparam_test = false;
            int ln = 0;
            // nn, desc and desc2 are scratch strings used only by the profiler section.
            string nn = "";
            string desc = "";
            string desc2 = "";
            // Holds an extra hard reference to THIS for the length of the call; the finally block
            // gives it back on every exit, including the OutOfMemoryException path.
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            // The first two statements round F_total_gen_field up to a multiple of 100. With
            // Safe_rest as the remainder by 100, 250 becomes 349 and then 349 - 49 = 300, while
            // 300 becomes 399 and then returns to 300.
            try
            {
                ((C_Generator)this.THIS.hard_link.Obj.write).F_total_gen_field = ((C_Generator)this.THIS.hard_link.Obj).F_total_gen_field + 99;
                ((C_Generator)this.THIS.hard_link.Obj.write).F_total_gen_field = ((C_Generator)this.THIS.hard_link.Obj).F_total_gen_field - AL4_system.Safe_rest(((C_Generator)this.THIS.hard_link.Obj).F_total_gen_field, 100);
                // Makes X_Class the compiler's current class. F_tcl is then emptied, so
                // init_test_lines below holds only entries gathered after this point.
                AL4_object.Object_assign_hard(ref ((C_Compiler)((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj.write).F_Current_class, X_Class.Obj);
                ((C_Generator)this.THIS.hard_link.Obj).F_tcl.Clear();
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("using System;" + '\r' + '\n' + "using System.Collections.Generic;" + '\r' + '\n' + "using System.Linq;" + '\r' + '\n' + "using System.Text;" + '\r' + '\n' + "using AL4;");
                // An empty F_use_profiler turns profiling off; any other value adds System.IO here
                // and the Collect_cnt method near the end.
                if (!("".Equals(((C_Generator)this.THIS.hard_link.Obj).F_use_profiler)))
                {
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("using System.IO;");
                };
                if (((C_Compiler)(((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj)).F_Debugging)
                {
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("using System.Runtime.InteropServices;");
                };
                // First pass: methods named "-" at the start of the list carry native code, and
                // those whose code starts with "using" become extra using lines before the
                // namespace. The loop stops at the first method with any other name, so a "-"
                // method later in the list is not treated as native code. None entries are skipped
                // without ending the loop.
                for (int stop = ((C_Type)X_Class.Obj).F_Method.Count - 1, i = 0; i <= stop; i++)
                {
                    AL4_object.Object_assign_hard(ref method1, ((C_Type)X_Class.Obj).F_Method.get_obj(i).Obj);
                    // Every loop here decrements global_activity_counter and calls
                    // check_long_operation once it drops below zero.
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    };
                    if (!(AL4_system.Is_none(method1)))
                    {
                        if (!"-".Equals(((C_Fun)method1.Obj).F_Final_name))
                        {
                            break;
                        };
                        if (C_String_functions.M_Starting(((C_Fun)method1.Obj).F_Native_code, "using"))
                        {
                            ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add(((C_Fun)method1.Obj).F_Native_code);
                        };
                    }
                    ;
                };
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("namespace AL4_project");
                // In test mode the namespace line gets a trailing " //Test" comment.
                if (((C_Compiler)(((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj)).F_TEST_value)
                {
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_o.get_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1) + " //Test");
                };
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("{");
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("    public class Methods_" + ((C_Type)X_Class.Obj).F_Final_name + ": Methods_");
                // The Methods_ class derives from Methods_AL4_object when there is no base class,
                // else from Methods_ plus the base's final name. For example, base Foo gives
                // "Methods_Foo".
                if (AL4_system.Is_none(((C_Type)X_Class.Obj).F_Base_))
                {
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_o.get_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1) + "AL4_object");
                }
                else
                {
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_o.get_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1) + ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name);
                };
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("    {");
                // With a base class, the generated THIS property and, later, the Do property hide
                // inherited members of the same name, so both get "new ".
                if (!(AL4_system.Is_none(((C_Type)X_Class.Obj).F_Base_)))
                {
                    newdef = "new ";
                };
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("        public " + newdef + ((C_Type)X_Class.Obj).F_Final_name + " THIS {" + '\r' + '\n' + "              get {" + '\r' + '\n' + "                  return (" + ((C_Type)X_Class.Obj).F_Final_name + ")This_obj;" + '\r' + '\n' + "              }" + '\r' + '\n' + "          }");
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("        public Methods_" + ((C_Type)X_Class.Obj).F_Final_name + "(" + ((C_Type)X_Class.Obj).F_Final_name + " obj_this) { This_obj = obj_this; }");
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("        public Methods_" + ((C_Type)X_Class.Obj).F_Final_name + "() { }");
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("");
                // Trap pass. The break fires on the first field unless Debugging or TEST_value is
                // set, so otherwise nothing here runs. When active, each field whose modifier bit
                // 2 is set gets its read trap (true) and write trap (false) implemented, if
                // present.
                for (int stop = ((C_Type)X_Class.Obj).F_Field.Count - 1, i = 0; i <= stop; i++)
                {
                    AL4_object.Object_assign_hard(ref field1, ((C_Type)X_Class.Obj).F_Field.get_obj(i).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    };
                    if (!(((C_Compiler)(((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj)).F_Debugging) && !(((C_Compiler)(((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj)).F_TEST_value))
                    {
                        break;
                    };
                    if (((C_Var)field1.Obj).F_Modifier.get_bool(2))
                    {
                        if (!(AL4_system.Is_none(((C_Var)field1.Obj).F_Trap_read_)))
                        {
                            this.THIS.Do.M_implementation_of_trap(field1, true);
                        };
                        if (!(AL4_system.Is_none(((C_Var)field1.Obj).F_Trap_write_)))
                        {
                            this.THIS.Do.M_implementation_of_trap(field1, false);
                        };
                    }
                    ;
                };
                // Second pass: leading "-" native blocks are skipped. After the first named
                // method, first_local_def turns false, so every later entry passes, including "-"
                // ones.
                first_local_def = true;
                for (int stop = ((C_Type)X_Class.Obj).F_Method.Count - 1, i = 0; i <= stop; i++)
                {
                    AL4_object.Object_assign_hard(ref method1, ((C_Type)X_Class.Obj).F_Method.get_obj(i).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    };
                    if (!(AL4_system.Is_none(method1)))
                    {
                        if ((!("-".Equals(((C_Fun)method1.Obj).F_Final_name)) || !(first_local_def)))
                        {
                            first_local_def = false;
                            if (!(((C_Fun)method1.Obj).F_Modifiers.get_bool(3)) && ((C_Fun)method1.Obj).F_Overloaded_.Count <= 0)
                            {
                                this.THIS.Do.M_generate_method(method1);
                            };
                        }
                    }
                    ;
                };
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("    }");
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("    public ");
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_o.get_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1) + "class " + ((C_Type)X_Class.Obj).F_Final_name);
                // The data class header is closed with ": AL4_object" when there is no base, else
                // with ":" and the base's final name.
                if (AL4_system.Is_none(((C_Type)X_Class.Obj).F_Base_))
                {
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_o.get_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1) + ": AL4_object");
                }
                else
                {
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_o.get_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1) + ":" + ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name);
                };
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("    {");
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("        public static int First_localize_item = ");
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_o.get_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1) + AL4_system.Str(((C_Type)X_Class.Obj).F_Localize_1st_item) + ";");
                // When M_class_present reports "{RTTI}", RTTI_object_type returns the class's
                // index in F_All_classes plus 7. The first class returns 7, the fourth 10.
                if (THIS.Do.M_class_present("{RTTI}"))
                {
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "public override int RTTI_object_type() {");
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(12) + "return "
                                                        + AL4_system.Str(((C_Compiler)(((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj)).F_All_classes.IndexOf(X_Class) + 7) + ";");
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "}");
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("");
                    THIS.Do.M_generate_RTTI_methods(X_Class);
                };
                // Third pass over the same leading "-" methods as the first pass. This time the
                // native code that does not start with "using" is pasted into the data class body,
                // since the using lines were already placed above the namespace.
                for (int stop = ((C_Type)X_Class.Obj).F_Method.Count - 1, i = 0; i <= stop; i++)
                {
                    AL4_object.Object_assign_hard(ref method1, ((C_Type)X_Class.Obj).F_Method.get_obj(i).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    };
                    if (!(AL4_system.Is_none(method1)))
                    {
                        if (!"-".Equals(((C_Fun)method1.Obj).F_Final_name))
                        {
                            break;
                        };
                        if (!(C_String_functions.M_Starting(((C_Fun)method1.Obj).F_Native_code, "using")))
                        {
                            ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add(((C_Fun)method1.Obj).F_Native_code);
                        };
                    }
                    ;
                };
                this.THIS.Do.M_generate_ref(X_Class);
                this.THIS.Do.M_generate_NONE(X_Class);
                // Only the class at index 0 of F_All_classes gets the main entry. The test
                // compares object references, not names.
                if (X_Class.Obj == ((C_Compiler)(((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj)).F_All_classes.get_obj(0).Obj)
                {
                    this.THIS.Do.M_generate_main(X_Class);
                };
                // Enums, then structures, then every field, with no filter, are written into the
                // data class in that order.
                for (int stop = ((C_Type)X_Class.Obj).F_Enums_.Count - 1, i = 0; i <= stop; i++)
                {
                    AL4_object.Object_assign_hard(ref enum1, ((C_Type)X_Class.Obj).F_Enums_.get_obj(i).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    };
                    this.THIS.Do.M_generate_enum(enum1);
                };
                for (int stop = ((C_Type)X_Class.Obj).F_Structures_.Count - 1, i = 0; i <= stop; i++)
                {
                    AL4_object.Object_assign_hard(ref struct1, ((C_Type)X_Class.Obj).F_Structures_.get_obj(i).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    };
                    this.THIS.Do.M_generate_structure_decl(struct1);
                };
                for (int stop = ((C_Type)X_Class.Obj).F_Field.Count - 1, i = 0; i <= stop; i++)
                {
                    AL4_object.Object_assign_hard(ref field1, ((C_Type)X_Class.Obj).F_Field.get_obj(i).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    };
                    this.THIS.Do.M_generate_field(field1);
                };
                // Only constants marked F_Is_array produce output here; other constants are
                // skipped.
                for (int stop = ((C_Type)X_Class.Obj).F_Const.Count - 1, i = 0; i <= stop; i++)
                {
                    AL4_object.Object_assign_hard(ref const1, ((C_Type)X_Class.Obj).F_Const.get_obj(i).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    };
                    if (((C_Var)const1.Obj).F_Is_array)
                    {
                        this.THIS.Do.M_generate_constant_array(const1);
                    };
                };
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "public " + newdef + "Methods_" + ((C_Type)X_Class.Obj).F_Final_name + " Do" + '\r' + '\n' + C_Generator.M_sp(8) + "{" + '\r' + '\n' + C_Generator.M_sp(8) + "    get { return (Methods_" + ((C_Type)X_Class.Obj).F_Final_name + ")DO; }" + '\r' + '\n' + C_Generator.M_sp(8) + "}" + '\r' + '\n' + C_Generator.M_sp(8) + "public " + ((C_Type)X_Class.Obj).F_Final_name + "() {" + '\r' + '\n' + C_Generator.M_sp(8) + "   DO = new Methods_" + ((C_Type)X_Class.Obj).F_Final_name + "(this);" + '\r' + '\n' + C_Generator.M_sp(8) + "}" + '\r' + '\n');
                first_local_def = true;
                for (int stop = ((C_Type)X_Class.Obj).F_Method.Count - 1, i = 0; i <= stop; i++)
                {
                    AL4_object.Object_assign_hard(ref method1, ((C_Type)X_Class.Obj).F_Method.get_obj(i).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                    {
                        AL4_system.check_long_operation();
                    };
                    if (!(AL4_system.Is_none(method1)))
                    {
                        if ((!("-".Equals(((C_Fun)method1.Obj).F_Final_name)) || !(first_local_def)))
                        {
                            first_local_def = false;
                            if (((C_Fun)method1.Obj).F_Overloaded_.Count <= 0 && ((C_Fun)method1.Obj).F_Modifiers.get_bool(3))
                            {
                                this.THIS.Do.M_generate_method(method1);
                            };
                        }
                    }
                    ;
                };
                // Test mode: every test is generated, then a static Do_tests method and the arrays
                // it refers to are written.
                if (((C_Compiler)(((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj)).F_TEST_value)
                {
                    for (int stop = ((C_Type)X_Class.Obj).F_Test.Count - 1, i = 0; i <= stop; i++)
                    {
                        AL4_object.Object_assign_hard(ref test, ((C_Type)X_Class.Obj).F_Test.get_obj(i).Obj);
                        if (--AL4_system.global_activity_counter < 0)
                        {
                            AL4_system.check_long_operation();
                        };
                        if (((C_Fun)test.Obj).F_Param.Count == 0)
                        {
                            noparam_test = true;
                        };
                        this.THIS.Do.M_generate_method(test);
                    };
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("" + '\r' + '\n' + "public static ");
                    // Do_tests hides the base class's Do_tests, so it gets "new" when a base
                    // exists.
                    if (!(AL4_system.Is_none(((C_Type)X_Class.Obj).F_Base_)))
                    {
                        ((C_Generator)this.THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_o.get_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1) + "new ");
                    };
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_o.get_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1) + "void Do_tests() {");
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "AL4_system.Clear_test_data(test_lines_" + ((C_Type)X_Class.Obj).F_Final_name + ", init_test_lines_" + ((C_Type)X_Class.Obj).F_Final_name + ");");
                    // When the base's modifier bit 0 is set, the base's test data is cleared as
                    // well. Each method of this class is then given to
                    // M_remove_overridden_method_lines_from_tests_of_base. The base is read here
                    // without an Is_none check.
                    if (((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Modifiers.get_bool(0))
                    {
                        ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "AL4_system.Clear_test_data(" + ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name + ".test_lines_" + ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name + ", " + ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name + ".init_test_lines_" + ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name + ");");
                        for (int stop = ((C_Type)X_Class.Obj).F_Method.Count - 1, i = 0; i <= stop; i++)
                        {
                            AL4_object.Object_assign_hard(ref method1, ((C_Type)X_Class.Obj).F_Method.get_obj(i).Obj);
                            if (--AL4_system.global_activity_counter < 0)
                            {
                                AL4_system.check_long_operation();
                            };
                            if (!(AL4_system.Is_none(method1)))
                            {
                                this.THIS.Do.M_remove_overridden_method_lines_from_tests_of_base(method1);
                            }
                            ;
                        };
                    };
                    // Each parameterless test gets a call in Do_tests, while tests with parameters
                    // are generated above but never called. M_Class_needs_testing is asked on
                    // every pass for the same class, so a false answer breaks at the first test
                    // and no calls are emitted.
                    for (int stop = ((C_Type)X_Class.Obj).F_Test.Count - 1, i = 0; i <= stop; i++)
                    {
                        AL4_object.Object_assign_hard(ref test, ((C_Type)X_Class.Obj).F_Test.get_obj(i).Obj);
                        if (--AL4_system.global_activity_counter < 0)
                        {
                            AL4_system.check_long_operation();
                        };
                        if (!(C_Testing.M_Class_needs_testing(X_Class)))
                        {
                            break;
                        };
                        if (((C_Fun)test.Obj).F_Param.Count == 0)
                        {
                            ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + ((C_Fun)test.Obj).F_Final_name + "();");
                        };
                    };
                    // The "Saving test data" line is emitted only with Verbose set and at least
                    // one parameterless test.
                    if (((C_Compiler)(((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj)).F_Verbose)
                    {
                        if (noparam_test)
                        {
                            ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("    AL4_system.WriteLine(@" + '"' + "Saving test data: " + C_String_functions.M_Trailing_slash
                                                                  (((C_Compiler)(((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj)).F_Destination) + ((C_Type)X_Class.Obj).F_Final_name + ".test" + '"' + ");");
                        };
                    };
                    // The class's own data goes to the destination folder plus the class name plus
                    // ".test", along with the class's F_Path. The base's data, when its bit 0 is
                    // set, goes to a file named after both classes: class Foo with base Bar writes
                    // "Foo.Bar.test".
                    if (noparam_test)
                    {
                        ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "AL4_system.Output_test_data(test_lines_" + ((C_Type)X_Class.Obj).F_Final_name + ", test_assert_" + ((C_Type)X_Class.Obj).F_Final_name + ", test_assert_failed_text_" + ((C_Type)X_Class.Obj).F_Final_name + ", @" + '"' + C_String_functions.M_Trailing_slash(((C_Compiler)(((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj)).F_Destination) + ((C_Type)X_Class.Obj).F_Final_name + ".test" + '"' + ", @" + '"' + ((C_Type)X_Class.Obj).F_Path + '"' + ");");
                        if (((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Modifiers.get_bool(0))
                        {
                            ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "AL4_system.Output_test_data(" + ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name + ".test_lines_" + ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name + ", " + ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name + ".test_assert_" + ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name + ", " + ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name + ".test_assert_failed_text_" + ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name + ", @" + '"' + C_String_functions.M_Trailing_slash(((C_Compiler)(((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj)).F_Destination) + ((C_Type)X_Class.Obj).F_Final_name + "." + ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name + ".test" + '"' + ", @" + '"' + ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Path + '"' + ");");
                        };
                    };
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("}");
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("");
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("public static long[] test_lines_" + ((C_Type)X_Class.Obj).F_Final_name + " = new long[" + AL4_system.Str(((C_Generator)this.THIS.hard_link.Obj).F_tcl.Count) + "];");
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("");
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("public static long[] init_test_lines_" + ((C_Type)X_Class.Obj).F_Final_name + " = new long[]{");
                    // init_test_lines lists F_tcl's entries in order, then one extra -1. It
                    // therefore has one element more than test_lines, whose size is F_tcl.Count.
                    for (int stop = ((C_Generator)this.THIS.hard_link.Obj).F_tcl.Count - 1, i = 0; i <= stop; i++)
                    {
                        ln = ((C_Generator)this.THIS.hard_link.Obj).F_tcl.get_int(i);
                        if (--AL4_system.global_activity_counter < 0)
                        {
                            AL4_system.check_long_operation();
                        };
                        // F_Total_lines_in_test becomes one past the index of the last
                        // non-negative entry. For F_tcl [5, -1, 12, -1] that is 3. If no entry is
                        // non-negative, the field is not set here.
                        if (ln >= 0)
                        {
                            ((C_Type)X_Class.Obj.write).F_Total_lines_in_test = i + 1;
                        };
                        ((C_Generator)this.THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_o.get_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1) + AL4_system.Str(ln) + ",");
                        // Entries are appended to the current last line, and a fresh empty line
                        // starts once it reaches 80 characters, so the array literal wraps.
                        if (((C_Generator)this.THIS.hard_link.Obj).F_o.get_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1).Length >= 80)
                        {
                            ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("");
                        };
                    };
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("-1 };");
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("");
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("public static List<int> test_assert_" + ((C_Type)X_Class.Obj).F_Final_name + " = null;");
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("public static List<string> test_assert_failed_text_" + ((C_Type)X_Class.Obj).F_Final_name + " = null;");
                };
                // With profiling on, a static Collect_cnt method is written. It reports each
                // counter found in F_o and resets it to zero.
                if (!("".Equals(((C_Generator)this.THIS.hard_link.Obj).F_use_profiler)))
                {
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("");
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("      public static void ");
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)this.THIS.hard_link.Obj).F_o.get_str(((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1) + "Collect_cnt(List<string> all_cnts)");
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("      {");
                    // The first two reported entries are an empty string and the class's whole
                    // name followed by a space and its path.
                    nn = ((C_Type)X_Class.Obj).Do.M_Whole_name();
                    nn = nn + " " + ((C_Type)X_Class.Obj).F_Path;
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "all_cnts.Add(" + '"' + '"' + ");");
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "all_cnts.Add(@" + '"' + nn + '"' + ");");
                    first_local_def = true;
                    // Scans F_o backward. The start index is fixed before the loop, so lines added
                    // inside it are never visited. first_local_def is reset to true so the scan
                    // starts with unprefixed names.
                    for (int stop = 0, i = ((C_Generator)this.THIS.hard_link.Obj).F_o.Count - 1; i >= stop; i--)
                    {
                        if (--AL4_system.global_activity_counter < 0)
                        {
                            AL4_system.check_long_operation();
                        };
                        desc = C_String_functions.M_TrimL(((C_Generator)this.THIS.hard_link.Obj).F_o.get_str(i));
                        // Only left-trimmed lines that start with one of these two inc_cnt call
                        // forms name a counter.
                        if (C_String_functions.M_Starting(desc, "if (AL4_system.inc_cnt(ref CNT_") || C_String_functions.M_Starting(desc, "AL4_system.inc_cnt(ref CNT_"))
                        {
                            // The text after "ref" is trimmed, and M_starting_ident then yields
                            // the counter name. For counter CNT_7 in class Foo, the emitted lines
                            // are all_cnts.Add("CNT_7:" + Foo.CNT_7.ToString()); and Foo.CNT_7 =
                            // 0;.
                            desc = C_String_functions.M_Trim(AL4_system.Substring(desc, AL4_system.Find_str(desc, "ref") + 3, desc.Length - 1));
                            desc = C_Generator.M_starting_ident(desc);
                            desc2 = '"' + desc + ":" + '"';
                            desc2 += " + ";
                            if (!(first_local_def))
                            {
                                // Once the backward scan has passed the "public class C_" line,
                                // counters are qualified as Methods_ plus the class name. Before
                                // that they use the class name alone.
                                nn = "Methods_";
                            }
                            else
                            {
                                nn = "";
                            };
                            nn = nn + ((C_Type)X_Class.Obj).F_Final_name + "." + desc;
                            desc2 = desc2 + nn + ".ToString()";
                            ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "all_cnts.Add(" + desc2 + ");");
                            ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + nn + " = 0;");
                        }
                        else
                        {
                            // This switch happens once: first_local_def stays false for the rest
                            // of the scan.
                            if (C_String_functions.M_Starting(desc, "public class C_"))
                            {
                                first_local_def = false;
                            };
                        };
                    };
                    ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("      }");
                };
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("    }");
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("");
                // M_split_o_by_NL and M_comment_unnecessary_parts run before the None class is
                // written, so they see everything except the None class and the final closing
                // brace.
                this.THIS.Do.M_split_o_by_NL();
                this.THIS.Do.M_comment_unnecessary_parts(((C_Generator)this.THIS.hard_link.Obj).F_o);
                this.THIS.Do.M_generate_Noneclass(X_Class);
                ((C_Generator)this.THIS.hard_link.Obj.write).F_o.Add("}");
                // True exactly when the compiler's F_Errors_count is zero, which may include
                // errors recorded before this call.
                result = ((C_Compiler)(((C_Generator)this.THIS.hard_link.Obj).F_Comp.Obj)).F_Errors_count == 0;
                return result;
            }
            catch (System.OutOfMemoryException E)
            {
                // Any_exception reports the failure first. The exception is then rethrown when
                // Recursion_counter is above 1, and otherwise turned into a false result.
                AL4_system.Any_exception(E);
                if (AL4_system.Recursion_counter > 1)
                {
                    throw;
                };
                result = false;
                return result;
            }
            finally
            {
                // Releases THIS's extra reference and every local hard link, whether the method
                // returned normally, returned false from the catch, or rethrew.
                THIS.hard_link.Ref_dec_hard();
                method1.Ref_dec_hard();
                field1.Ref_dec_hard();
                enum1.Ref_dec_hard();
                struct1.Ref_dec_hard();
                const1.Ref_dec_hard();
                test.Ref_dec_hard();
            };
        }
    }
}
