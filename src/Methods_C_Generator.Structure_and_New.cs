/*
 * Generates C# source text for structure classes and object factory methods, appending it line by
 * line to the generator's shared output list F_o. M_generate_structure_decl writes a class
 * deriving from Structure_any: a constructor filled by M_init_object_arrays, field declarations
 * and a Clone override, then hands off to M_generate_ref and M_generate_NONE before closing the
 * class. M_generate_ref emits the Write accessor, calls M_generate_New for New, Do_init_fields and
 * New_nofields, and adds New_owned. M_generate_New splices base-class initialisation from
 * M_gen_create_base into the body of New. Several lines are built in pieces by appending to the
 * last F_o entry, and M_gen_create_base temporarily replaces the shared F_new_init and restores it
 * afterwards.
 */
using System;
using AL4;

namespace AL4_project {
    public partial class Methods_C_Generator : Methods_AL4_object {

        /// <summary>
        /// Indentation is fixed by depth: 4 spaces for the class line, 8 for members, 12 for
        /// statements inside generated bodies. F_Field is walked twice, first for declarations and
        /// then for the Clone body, so both stay in the same field order.
        /// </summary>
        public virtual void M_generate_structure_decl (Ref_obj X_Obj) {
            // Starting on the NoneObj hard link gives the finally block a valid reference to
            // release even when F_Field is empty; each Object_assign_hard then swaps in the
            // current field.
            Ref_obj V_Field__0 = C_Var.NoneObj_C_Var.hard_link;
            // Holds an extra hard reference on THIS for the whole method; the Ref_dec_hard in
            // finally balances it on every exit path.
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try {
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (4) + "public class " + ((C_Type)X_Obj.Obj).F_Final_name + " : Structure_any");
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (4) + "{");
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (8) + "public " + ((C_Type)X_Obj.Obj).F_Final_name + "() {");
                // The constructor body comes from M_init_object_arrays writing into the same F_o
                // list with a 12-space prefix. Because this runs before the declaration loop, it
                // normally caches each fixed field's F_Size_value first.
                THIS.Do.M_init_object_arrays (((C_Generator)THIS.hard_link.Obj).F_o, X_Obj, C_Generator.M_sp (12));
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (8) + "}");
                int V_C = ((C_Type)X_Obj.Obj).F_Field.Count; {int V_I = 0; for (;V_I < V_C;V_I ++) {
                    AL4_object.Object_assign_hard (ref V_Field__0, ((C_Type)X_Obj.Obj).F_Field.get_obj(V_I).Obj);
                    // The global counter is decremented on every iteration, and
                    // check_long_operation runs once it drops below zero; the same pattern appears
                    // in every loop here.
                    if (-- AL4_system.global_activity_counter < 0) {
                        AL4_system.check_long_operation ();
                    }
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (8) + "public ");
                    // A fixed field's size is computed from F_Size_n only while F_Size_value is
                    // still 0, then cached on the field. Here it is recomputed only if the earlier
                    // computation returned 0.
                    if (((C_Var)V_Field__0.Obj).F_Is_fixed) {
                        if (((C_Var)V_Field__0.Obj).F_Size_value == 0) {
                            ((C_Var)V_Field__0.Obj.write).F_Size_value = THIS.Do.M_calculate_size_value (((C_Var)V_Field__0.Obj).F_Size_n);
                        }
                        ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "FixA" + C_Generator.M_array_type (((C_Var)V_Field__0.Obj).F_Type_) + C_Generator.M_clamp_array (V_Field__0) + " " + ((C_Var)V_Field__0.Obj).Do.M_Final_name() + "; // size array: " + AL4_system.Str (((C_Var)V_Field__0.Obj).F_Size_value));
                    } else {
                        ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + C_Generator.M_var_type_gen (V_Field__0) + " " + ((C_Var)V_Field__0.Obj).Do.M_Final_name() + ";");
                    }
                }}
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (8) + "public override Ref_obj Clone() {");
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (12) + ((C_Type)X_Obj.Obj).F_Final_name + " result = new " + ((C_Type)X_Obj.Obj).F_Final_name + "();");
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (12) + "result.hard_link = new Ref_obj(result, 0);");
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (12) + "result.weak_link = new Ref_obj(result, 1);");
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (12) + "result.Write = result;");
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (12) + "//------------------- fields:");
                // The Clone body gets one line (or two, for kind 5) per field, chosen by the array
                // flag and by the F_Kind of the field's type.
                V_C = ((C_Type)X_Obj.Obj).F_Field.Count; {int V_I = 0; for (;V_I < V_C;V_I ++) {
                    AL4_object.Object_assign_hard (ref V_Field__0, ((C_Type)X_Obj.Obj).F_Field.get_obj(V_I).Obj);
                    if (-- AL4_system.global_activity_counter < 0) {
                        AL4_system.check_long_operation ();
                    }
                    // For array fields the cast type comes from M_type_gen with a suffix of "A"
                    // plus the fixed and weak markers, and the source array is then cloned rather
                    // than shared.
                    if (((C_Var)V_Field__0.Obj).F_Is_array) {
                        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (12) + "result." + ((C_Var)V_Field__0.Obj).Do.M_Final_name() + " = (" + C_Generator.M_type_gen (((C_Var)V_Field__0.Obj).F_Type_, "A" + C_Generator.M_F_if (((C_Var)V_Field__0.Obj).F_Is_fixed) + C_Generator.M_W_if (((C_Var)V_Field__0.Obj).Do.M_Is_weak())));
                        // Modifier bit 3 appends "_clamp" to the cast text, so the cast type name
                        // ends in "_clamp".
                        if (((C_Var)V_Field__0.Obj).F_Modifier.get_bool(3)) {
                            ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "_clamp");
                        }
                        ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ")" + ((C_Var)V_Field__0.Obj).Do.M_Final_name());
                        // Arrays whose element type has kind 7 call Clone_struct_array; every
                        // other element kind calls Clone_array.
                        if (((C_Type)((C_Var)V_Field__0.Obj).F_Type_.Obj).F_Kind == 7) {
                            ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ".Clone_struct_array();");
                        } else {
                            ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ".Clone_array();");
                        }
                    } else {
                        // Scalar fields of kinds 0–4 and 6 are copied with a plain assignment.
                        // Kind values outside 0–7 produce no line, so the clone keeps whatever its
                        // constructor set.
                        switch (((C_Type)((C_Var)V_Field__0.Obj).F_Type_.Obj).F_Kind) {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 6:
                            ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (12) + "result." + ((C_Var)V_Field__0.Obj).Do.M_Final_name() + " = " + ((C_Var)V_Field__0.Obj).Do.M_Final_name() + ";");
                            break;
                        // Kind 5 writes two lines: result's field is first set to a NONE instance
                        // of the field's type, then Object_assign_weak or Object_assign_hard
                        // (chosen by M_Is_weak) points it at the same object as the source. The
                        // referenced object itself is not copied.
                        case 5:
                            ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (12) + "result." + ((C_Var)V_Field__0.Obj).Do.M_Final_name() + " = ((" + ((C_Type)((C_Var)V_Field__0.Obj).F_Type_.Obj).F_Final_name + ")" + ((C_Var)V_Field__0.Obj).Do.M_Final_name() + ".Obj).NONE_obj_instance();");
                            if (((C_Var)V_Field__0.Obj).Do.M_Is_weak()) {
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (12) + "Object_assign_weak(");
                            } else {
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (12) + "Object_assign_hard(");
                            }
                            ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "ref result." + ((C_Var)V_Field__0.Obj).Do.M_Final_name() + ", " + ((C_Var)V_Field__0.Obj).Do.M_Final_name() + ".Obj);");
                            break;
                        // Kind 7 fields are deep-copied through Structure_any.Clone on the source
                        // field's object.
                        case 7:
                            ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (12) + "result." + ((C_Var)V_Field__0.Obj).Do.M_Final_name() + " = ((Structure_any)" + ((C_Var)V_Field__0.Obj).Do.M_Final_name() + ".Obj).Clone();");
                            break;
                        }
                    }
                }}
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (12) + "return result.hard_link;");
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (8) + "}");
                // The reference accessors, New methods and NONE members are appended after Clone,
                // still inside the class's braces.
                THIS.Do.M_generate_ref (X_Obj);
                THIS.Do.M_generate_NONE (X_Obj);
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (4) + "}");
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add ("");
            } catch (OutOfMemoryException V_exc) {
                // An out-of-memory error is reported through Any_exception and rethrown only while
                // Recursion_counter is above 1. At the outermost level the method returns
                // normally, and any partial output stays in F_o.
                AL4_system.Any_exception (V_exc);
                if (AL4_system.Recursion_counter > 1) {
                    throw;
                }
            } finally {
                THIS.hard_link.Ref_dec_hard ();
                V_Field__0.Ref_dec_hard ();
            }
        }

        /// <summary>
        /// Appends one initialisation statement per field that needs it to X_Out, each prefixed
        /// with X_Prefix. Unlike the other generators, it does not adjust THIS's reference count.
        /// </summary>
        public virtual void M_init_object_arrays (ArrayStr X_Out, Ref_obj X_Obj, string X_Prefix) {
            Ref_obj V_Field__1 = C_Var.NoneObj_C_Var.hard_link;
            string V_sp = "";
            try {
                int V_C = ((C_Type)X_Obj.Obj).F_Field.Count; {int V_I = 0; for (;V_I < V_C;V_I ++) {
                    AL4_object.Object_assign_hard (ref V_Field__1, ((C_Type)X_Obj.Obj).F_Field.get_obj(V_I).Obj);
                    if (-- AL4_system.global_activity_counter < 0) {
                        AL4_system.check_long_operation ();
                    }
                    // Fixed fields get a size-specific constructor. For example, a field buf whose
                    // size works out to 16 produces "buf = new FixA" followed by the M_array_type
                    // and M_clamp_array text and "(16);".
                    if (((C_Var)V_Field__1.Obj).F_Is_fixed) {
                        if (((C_Var)V_Field__1.Obj).F_Size_value == 0) {
                            ((C_Var)V_Field__1.Obj.write).F_Size_value = THIS.Do.M_calculate_size_value (((C_Var)V_Field__1.Obj).F_Size_n);
                        }
                        V_sp = C_Generator.M_array_type (((C_Var)V_Field__1.Obj).F_Type_);
                        X_Out.Add (X_Prefix + ((C_Var)V_Field__1.Obj).Do.M_Final_name() + " = new FixA" + V_sp + C_Generator.M_clamp_array (V_Field__1) + "(" + AL4_system.Str (((C_Var)V_Field__1.Obj).F_Size_value) + ");");
                    } else {
                        // A dynamic array whose element kind is 5 or 7 gets a Weak or Hard suffix
                        // and is constructed with the element type's NONE object. Any other
                        // element kind gets a constructor with no arguments.
                        if (((C_Var)V_Field__1.Obj).F_Is_array) {
                            V_sp = C_Generator.M_array_type (((C_Var)V_Field__1.Obj).F_Type_);
                            if ((AL4_system.ArrayContains (new byte[] { 5, 7 }, ((C_Type)((C_Var)V_Field__1.Obj).F_Type_.Obj).F_Kind)) && (((C_Var)V_Field__1.Obj).Do.M_Is_weak())) {
                                V_sp = V_sp + "Weak";
                            } else if (AL4_system.ArrayContains (new byte[] { 5, 7 }, ((C_Type)((C_Var)V_Field__1.Obj).F_Type_.Obj).F_Kind)) {
                                V_sp = V_sp + "Hard";
                            } else {
                                X_Out.Add (X_Prefix + ((C_Var)V_Field__1.Obj).Do.M_Final_name() + " = new DynA" + V_sp + "();");
                                // Skips the shared constructor-argument text below, because that
                                // text only applies to kinds 5 and 7.
                                continue;
                            }
                            // The line is left open here and is completed in place by the
                            // following set_str calls.
                            X_Out.Add (X_Prefix + ((C_Var)V_Field__1.Obj).Do.M_Final_name() + " = new DynA" + V_sp + "(");
                            // Element types of kind 7 are qualified by the final name of their
                            // F_In_class_ type.
                            if (((C_Type)((C_Var)V_Field__1.Obj).F_Type_.Obj).F_Kind == 7) {
                                X_Out.set_str(X_Out.Count - 1, X_Out.get_str(X_Out.Count - 1) + ((C_Type)((C_Type)((C_Var)V_Field__1.Obj).F_Type_.Obj).F_In_class_.Obj).F_Final_name + ".");
                            }
                            // For a hard array of kind-5 type Node, the line ends
                            // "(Node.NoneObj_Node.hard_link);". If Node has kind 7 and its
                            // F_In_class_ is Outer, it becomes
                            // "(Outer.Node.NoneObj_Node.hard_link);".
                            X_Out.set_str(X_Out.Count - 1, X_Out.get_str(X_Out.Count - 1) + ((C_Type)((C_Var)V_Field__1.Obj).F_Type_.Obj).F_Final_name + ".NoneObj_" + ((C_Type)((C_Var)V_Field__1.Obj).F_Type_.Obj).F_Final_name + ".hard_link");
                            X_Out.set_str(X_Out.Count - 1, X_Out.get_str(X_Out.Count - 1) + ");");
                        } else {
                            // Among non-array fields only kind 3 gets an initialiser, the empty
                            // string literal; other scalar kinds emit nothing.
                            if (((C_Type)((C_Var)V_Field__1.Obj).F_Type_.Obj).F_Kind == 3) {
                                X_Out.Add (X_Prefix + ((C_Var)V_Field__1.Obj).Do.M_Final_name() + " = " + '"' + '"' + ";");
                            }
                        }
                    }
                }}
            } catch (OutOfMemoryException V_exc) {
                AL4_system.Any_exception (V_exc);
                if (AL4_system.Recursion_counter > 1) {
                    throw;
                }
            } finally {
                // Releases whichever field reference was assigned last, or the NoneObj link if the
                // loop never ran.
                V_Field__1.Ref_dec_hard ();
            }
        }

        /// <summary>
        /// Member order is the Write accessor, then the output of M_generate_New, then New_owned;
        /// every member carries the "new " modifier.
        /// </summary>
        public virtual void M_generate_ref (Ref_obj X_Class) {
            string V_class_name = "";
            string V_new = "";
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try {
                V_class_name = ((C_Type)X_Class.Obj).F_Final_name;
                V_new = "new ";
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (8) + "public " + V_new + V_class_name + " Write" + "\r\n" + C_Generator.M_get_set_link ("write", V_class_name));
                // New_owned below calls New(), so M_generate_New must emit New for the generated
                // code to compile.
                THIS.Do.M_generate_New (X_Class, ((C_Type)X_Class.Obj).F_Final_name);
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add ("\r\n" + C_Generator.M_sp (8) + "public static " + V_new + "Ref_obj New_owned(Ref_obj owner)" + "\r\n" + C_Generator.M_sp (8) + "{" + "\r\n" + C_Generator.M_sp (8) + "    Ref_obj Result = New();" + "\r\n" + C_Generator.M_sp (8) + "    Result.Obj.Owned_by(owner);" + "\r\n" + C_Generator.M_sp (8) + "    return Result;" + "\r\n" + C_Generator.M_sp (8) + "}" + "\r\n");
            } catch (OutOfMemoryException V_exc) {
                AL4_system.Any_exception (V_exc);
                if (AL4_system.Recursion_counter > 1) {
                    throw;
                }
            } finally {
                THIS.hard_link.Ref_dec_hard ();
            }
        }

        /// <summary>
        /// X_N is the class name placed in the generated text. Besides New this emits New_nofields,
        /// which creates its hard_link with Ref_obj(Result, 2) instead of 0 and skips both field
        /// and base initialisation.
        /// </summary>
        public virtual void M_generate_New (Ref_obj X_Class, string X_N) {
            string V_class_name = "";
            bool V_has_fields = false;
            string V_init = "";
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try {
                // Despite its name, V_class_name holds the "new " modifier text here, not a class
                // name.
                V_class_name = "new ";
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (8) + "public static " + V_class_name + "\tRef_obj New()" + "\r\n" + C_Generator.M_sp (8) + "{" + "\r\n" + C_Generator.M_sp (8) + "    " + X_N + " Result = new " + X_N + "();" + "\r\n" + C_Generator.M_sp (8) + "    Result.hard_link = new Ref_obj(Result, 0);" + "\r\n" + C_Generator.M_sp (8) + "    Result.weak_link = new Ref_obj(Result, 1);" + "\r\n" + C_Generator.M_sp (8) + "    Result.Write = Result;");
                // Find_str returns a negative value when "Noneclass_" is absent. Only such classes
                // get the Do_init_fields call and the matching method; NONE classes get neither.
                if (AL4_system.Find_str (X_N, "Noneclass_") < 0) {
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (12) + "Do_init_fields(Result);");
                    V_has_fields = true;
                }
                // Base initialisation is emitted after the Do_init_fields call, so in the
                // generated New it runs once fields are already initialised.
                THIS.Do.M_gen_create_base (X_Class);
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add ("\r\n" + C_Generator.M_sp (8) + "    return Result.hard_link;" + "\r\n" + C_Generator.M_sp (8) + "}" + "\r\n");
                if (V_has_fields) {
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (8) + "public static void Do_init_fields(" + X_N + " Result)");
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (8) + "{");
                    // M_gen_init_fields returns the whole method body as one string, which becomes
                    // a single F_o entry.
                    V_init = THIS.Do.M_gen_init_fields (X_Class, false);
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (V_init + "\r\n");
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (8) + "}");
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add ("");
                }
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (8) + "public static " + V_class_name + "Ref_obj New_nofields()" + "\r\n" + C_Generator.M_sp (8) + "{" + "\r\n" + C_Generator.M_sp (8) + "    " + X_N + " Result = new " + X_N + "();" + "\r\n" + C_Generator.M_sp (8) + "    Result.hard_link = new Ref_obj(Result, 2);" + "\r\n" + C_Generator.M_sp (8) + "    Result.weak_link = new Ref_obj(Result, 1);" + "\r\n" + C_Generator.M_sp (8) + "    Result.Write = Result;" + "\r\n" + C_Generator.M_sp (8) + "    return Result.hard_link;" + "\r\n" + C_Generator.M_sp (8) + "}" + "\r\n");
            } catch (OutOfMemoryException V_exc) {
                AL4_system.Any_exception (V_exc);
                if (AL4_system.Recursion_counter > 1) {
                    throw;
                }
            } finally {
                THIS.hard_link.Ref_dec_hard ();
            }
        }

        /// <summary>
        /// Emits statements that initialise Result from the class's F_Create_base assignment, with
        /// base classes handled first, then rewrites those statements to assign through Result
        /// directly.
        /// </summary>
        public virtual void M_gen_create_base (Ref_obj X_Class) {
            // The check comes before the increment and outside the try, so a throw here leaves
            // Recursion_counter unchanged and the finally does not decrement it.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) {
                throw new TooDeepRecursionException ();
            }
            AL4_system.Recursion_counter += 1;
            int V_start = 0;
            Ref_obj V_Fun = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj V_Assign = C_Assign.NoneObj_C_Assign.hard_link;
            int V_i = 0;
            string V_Str = "";
            int V_p = 0;
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try {
                // For kind 5 with a base type, the recursion runs first, so each ancestor's init
                // lines come before the derived class's in New.
                if (((C_Type)X_Class.Obj).F_Kind == 5) {
                    if (!AL4_system.Is_none (((C_Type)X_Class.Obj).F_Base_)) {
                        THIS.Do.M_gen_create_base (((C_Type)X_Class.Obj).F_Base_);
                    }
                }
                // Taken after the recursion, so the rewrite loop below touches only this call's
                // lines; the base's lines were already rewritten by the recursive call.
                V_start = ((C_Generator)THIS.hard_link.Obj).F_o.Count;
                Ref_obj V_new_init__11 = C_Expr.NoneObj_C_Expr.hard_link;
                // Saves the generator's current F_new_init so the inner finally can restore it,
                // including after the early return.
                AL4_object.Object_assign_hard (ref V_new_init__11, ((C_Generator)THIS.hard_link.Obj).F_new_init.Obj);
                try {
                    AL4_object.Object_assign_hard (ref ((C_Generator)THIS.hard_link.Obj.write).F_new_init, ((C_Assign)((C_Type)X_Class.Obj).F_Create_base.Obj).F_Source.Obj);
                    // With no create-base source nothing is emitted and the rewrite loop is
                    // skipped. Both finally blocks still restore F_new_init, release references
                    // and decrement the counter.
                    if (AL4_system.Is_none (((C_Generator)THIS.hard_link.Obj).F_new_init)) {
                        return;
                    }
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (C_Generator.M_sp (12) + "// init base: " + ((C_Type)X_Class.Obj).Do.M_Whole_name());
                    // A throwaway function carrying the class's F_Parse and an empty name gives
                    // the synthetic assignment a function context.
                    AL4_object.Object_assign_hard (ref V_Fun, C_Fun.New().Obj);
                    AL4_object.Object_assign_hard (ref ((C_Fun)V_Fun.Obj.write).F_Parse, ((C_Type)X_Class.Obj).F_Parse.Obj);
                    ((C_Fun)V_Fun.Obj.write).F_A_Name_0 = "";
                    ((C_Fun)V_Fun.Obj).Do.CONSTRUCT();
                    AL4_object.Object_assign_hard (ref V_Assign, C_Assign.New().Obj);
                    ((C_Assign)V_Assign.Obj.write).F_Line = 0;
                    AL4_object.Object_assign_weak (ref ((C_Assign)V_Assign.Obj.write).F_Function_, V_Fun.Obj);
                    ((C_Assign)V_Assign.Obj.write).F_Level = 0;
                    AL4_object.Object_assign_hard (ref ((C_Assign)V_Assign.Obj.write).F_Dest, C_Expr.New().Obj);
                    ((C_Expr)((C_Assign)V_Assign.Obj).F_Dest.Obj.write).F_Operation = 5;
                    AL4_object.Object_assign_hard (ref ((C_Expr)((C_Assign)V_Assign.Obj).F_Dest.Obj.write).F_Var_arg, C_Var.New().Obj);
                    ((C_Var)((C_Expr)((C_Assign)V_Assign.Obj).F_Dest.Obj).F_Var_arg.Obj.write).F_Line = 0;
                    AL4_object.Object_assign_weak (ref ((C_Var)((C_Expr)((C_Assign)V_Assign.Obj).F_Dest.Obj).F_Var_arg.Obj.write).F_Type_, X_Class.Obj);
                    ((C_Var)((C_Expr)((C_Assign)V_Assign.Obj).F_Dest.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                    ((C_Statement)V_Assign.Obj).Do.CONSTRUCT();
                    ((C_Var)((C_Expr)((C_Assign)V_Assign.Obj).F_Dest.Obj).F_Var_arg.Obj).Do.M_Set_final_name("Result");
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add (THIS.Do.M_gen_init_new_obj (V_Assign));
                } finally {
                    AL4_object.Object_assign_hard (ref ((C_Generator)THIS.hard_link.Obj.write).F_new_init, V_new_init__11.Obj);
                }
                // The bounds are inclusive: from V_start through the last entry present after
                // M_gen_init_new_obj appended its text.
                V_i = V_start; for (int V_C = ((C_Generator)THIS.hard_link.Obj).F_o.Count - 1; V_i <= V_C; V_i ++) {
                    if (-- AL4_system.global_activity_counter < 0) {
                        AL4_system.check_long_operation ();
                    }
                    V_Str = ((C_Generator)THIS.hard_link.Obj).F_o.get_str(V_i);
                    // Lines beginning with "//", such as the "// init base" header, are left
                    // unchanged.
                    if (AL4_system.CompareSubstrWithStr (V_Str, 0, 1, "//") != 0) {
                        V_p = AL4_system.Find_str (V_Str, ".write).");
                        // The match must be at a position above 0. For "    ((T)X.Obj.write).F_a =
                        // 1;", p points at ".write)." and p + 7 at the dot after ")". The line
                        // becomes 12 spaces plus "Result.F_a = 1;", so the original indentation is
                        // replaced.
                        if (V_p > 0) {
                            ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(V_i, C_Generator.M_sp (12) + "Result" + AL4_system.Substring (V_Str, V_p + 7, V_Str.Length - 1));
                        }
                    }
                }
            } catch (OutOfMemoryException V_exc) {
                AL4_system.Any_exception (V_exc);
                if (AL4_system.Recursion_counter > 1) {
                    throw;
                }
            } catch (TooDeepRecursionException V_exc) {
                // A too-deep recursion from the nested call is handled like out-of-memory: it is
                // reported, then rethrown only while Recursion_counter is above 1.
                AL4_system.Any_exception (V_exc);
                if (AL4_system.Recursion_counter > 1) {
                    throw;
                }
            } finally {
                THIS.hard_link.Ref_dec_hard ();
                // Balances the increment made after the guard. It runs after the catch blocks, so
                // the counter they test still includes this call.
                AL4_system.Recursion_counter -= 1;
                V_Fun.Ref_dec_hard ();
                V_Assign.Ref_dec_hard ();
            }
        }
    }

}
