/*
 * Generates C# source lines for run-time type information (RTTI) and for function-name tables,
 * appending them to the generator's output list F_o. M_generate_RTTI_fields walks a type's fields,
 * including a kind-5 type's base fields first, and emits one numbered "case" block per field for
 * the accessor selected by X_What, returning the next unused case number.
 * M_output_all_function_names gathers every named method of every compiled class into a table
 * indexed by F_Global_n and writes it as quoted, comma-separated entries, labelling each with
 * M_unique_class_name. M_is_console_app reads the compiler's options and sets a flag on the
 * generator as a side effect. Each method holds hard references to the loop objects and releases
 * them in a finally block.
 */
using System;
using AL4;
namespace AL4_project
{
    public partial class Methods_C_Generator : AL4.Methods_AL4_object
    {
        //Methods
        public virtual int M_generate_RTTI_fields(AL4.Ref_obj X_Class, int X_Case, byte X_What)
        {
            // The depth check runs before the increment, so a throw here leaves Recursion_counter
            // unchanged and does not reach the finally block that decrements it.
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
            int result = 0;
            int Case_no = 0;
            Case_no = X_Case;
            // VAR holds a hard reference to the field being processed. It starts at the C_Var none
            // object and is released in finally.
            AL4.Ref_obj VAR = C_Var.NoneObj_C_Var.hard_link;
            int i = 0, ie = 0;
            try
            {
                // For a kind-5 type with a base, the base's fields are numbered first and the
                // count continues from there. For example, X_Case=0 with 2 base fields and 3 own
                // fields gives the base cases 0 and 1 and the own fields cases 2 to 4, and the
                // method returns 5.
                if (((C_Type)X_Class.Obj).F_Kind==5 && !AL4.AL4_system.Is_none(((C_Type)X_Class.Obj).F_Base_))
                {
                    Case_no = THIS.Do.M_generate_RTTI_fields(((C_Type)X_Class.Obj).F_Base_, Case_no, X_What);
                }
                // The field count is read once into i, before the loop starts.
                for (i = ((C_Type)X_Class.Obj).F_Field.Count, ie = 0; ie < i; ie++)
                {
                    // Each iteration also decrements the global activity counter and calls
                    // check_long_operation once that counter drops below zero.
                    AL4.AL4_object.Object_assign_hard(ref VAR, ((C_Type)X_Class.Obj).F_Field.get_obj(ie).Obj);AL4.AL4_system.global_activity_counter--; if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                    // With X_What 0 nothing is written. The fields are only counted, so the return
                    // value shows how many case numbers this type and its bases use.
                    if (X_What==0)
                    {
                        Case_no=Case_no+1;
                    }
                    else
                    {
                        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(12)+"case "+AL4.AL4_system.Str(Case_no)+":");
                        Case_no=Case_no+1;
                        switch(X_What)
                        {
                            // Returns the field's first name, with F_RTTI_prefix in front, as a
                            // quoted string literal.
                            case 1:((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"return "+(char)34+((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix+((C_Var)VAR.Obj).F_Names.get_str(0)+(char)34+";");
                                break;
                            // Cases 4 to 6 emit a typed setter. The label from Names_E_what_return
                            // is appended as a comment to the "case N:" line just written.
                            case 4:
                            case 5:
                            case 6:
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1)+"// "+C_Generator.Names_E_what_return[(int)X_What]+": "+((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix+((C_Var)VAR.Obj).Do.M_Final_name());
                                // Arrays and fields whose type kind is 5, 7 or 3 never get a
                                // setter here.
                                if (((C_Var)VAR.Obj).F_Is_array||AL4.AL4_system.ArrayContains(new byte[]{5, 7, 3},((C_Type)((C_Var)VAR.Obj).F_Type_.Obj).F_Kind))
                                {
                                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"return false;");
                                }
                                else
                                {
                                    // Each scalar kind is accepted for only one X_What: kind 0
                                    // with 4, kind 2 with 6, and kinds 6, 1 and 4 with 5. For
                                    // example, a kind-2 field under X_What 4 gets "return false;".
                                    if ((((C_Type)((C_Var)VAR.Obj).F_Type_.Obj).F_Kind==0 && X_What!=4)||(((C_Type)((C_Var)VAR.Obj).F_Type_.Obj).F_Kind==2 && X_What!=6)||(AL4.AL4_system.ArrayContains(new byte[]{6,1,4},((C_Type)((C_Var)VAR.Obj).F_Type_.Obj).F_Kind) && X_What!=5))
                                    {
                                        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"return false;");
                                    }
                                    else
                                    {
                                        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix+((C_Var)VAR.Obj).Do.M_Final_name()+" = ");
                                        // The assignment line is completed in place. Kinds 0, 1
                                        // and 2 take Value directly, while kinds 4 and 6 take a
                                        // byte cast of Value.
                                        switch(((C_Type)((C_Var)VAR.Obj).F_Type_.Obj).F_Kind)
                                        {
                                            case 0:
                                            case 1:
                                            case 2:
                                                ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1)+"Value;");
                                                break;
                                            case 4:
                                            case 6:
                                                ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1)+"(byte)Value;");
                                                break;
                                            // Kinds 3, 5 and 7 were already routed to "return
                                            // false;" by the check above.
                                            case 3:
                                            case 5:
                                            case 7:
                                                ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, C_Generator.M_sp(16)+"return false;");
                                                // continue skips the "return true;" below and moves
                                                // straight on to the next field.
                                                continue;
                                        }
                                        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"return true;");
                                    }
                                }
                                break;
                            // The string getter returns the field only for a non-array field of
                            // kind 3. Every other field returns an empty string literal.
                            case 3:
                                if (((C_Var)VAR.Obj).F_Is_array||((C_Type)((C_Var)VAR.Obj).F_Type_.Obj).F_Kind != 3)
                                {
                                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"return "+(char)34+(char)34+";");
                                }
                                else
                                {
                                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"return "+((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix+((C_Var)VAR.Obj).Do.M_Final_name()+";");
                                }
                                break;
                            // The string setter assigns Value and emits "break;" instead of a
                            // return, so the generated code leaves its switch after the
                            // assignment.
                            case 7:
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1)+"// SET_STRING: "+((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix+((C_Var)VAR.Obj).Do.M_Final_name());
                                if (((C_Var)VAR.Obj).F_Is_array||((C_Type)((C_Var)VAR.Obj).F_Type_.Obj).F_Kind != 3)
                                {
                                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"return false;");
                                }
                                else
                                {
                                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix+((C_Var)VAR.Obj).Do.M_Final_name()+" = Value;");
                                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"break;");
                                }
                                break;
                            // The object getter handles kinds 5 and 7. For an array it fetches the
                            // element at Index_in_array through GetObjects, otherwise it returns
                            // the field itself. Any other field returns an empty string literal.
                            case 8:
                                if (((C_Var)VAR.Obj).F_Is_array && AL4.AL4_system.ArrayContains(new byte[]{5, 7},((C_Type)((C_Var)VAR.Obj).F_Type_.Obj).F_Kind))
                                {
                                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"return "+((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix+((C_Var)VAR.Obj).Do.M_Final_name()+".GetObjects(Index_in_array);");
                                }
                                else
                                {
                                    if (AL4.AL4_system.ArrayContains(new byte[]{5,7},((C_Type)((C_Var)VAR.Obj).F_Type_.Obj).F_Kind))
                                    {
                                        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"return "+((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix+((C_Var)VAR.Obj).Do.M_Final_name()+" ;");
                                    }
                                    else
                                    {
                                        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"return "+(char)34+(char)34+";");
                                    }
                                }
                                break;
                            // The object setter writes array elements through SetObjects. For a
                            // non-array field of kind 5 or 7 it uses Object_assign_weak or
                            // Object_assign_hard, chosen by M_Is_weak. Any other field returns
                            // false.
                            case 9:
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1)+"// SET_OBJECT: "+((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix+((C_Var)VAR.Obj).Do.M_Final_name());
                                if (((C_Var)VAR.Obj).F_Is_array && AL4.AL4_system.ArrayContains(new byte[]{5,7},((C_Type)((C_Var)VAR.Obj).F_Type_.Obj).F_Kind))
                                {
                                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix+((C_Var)VAR.Obj).Do.M_Final_name()+".SetObjects(Index_in_array, Value);");
                                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"return true;");
                                }
                                else
                                {
                                    // The weak test only runs when the kind is 5 or 7, so the
                                    // hard-assign branch below handles exactly the non-weak fields
                                    // of those kinds.
                                    if (AL4.AL4_system.ArrayContains(new byte[]{5,7},((C_Type)((C_Var)VAR.Obj).F_Type_.Obj).F_Kind) && ((C_Var)VAR.Obj).Do.M_Is_weak())
                                    {
                                        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"Object_assign_weak("+((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix+((C_Var)VAR.Obj).Do.M_Final_name()+", Value);");
                                        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"return true;");
                                    }
                                    else
                                    {
                                        if (AL4.AL4_system.ArrayContains(new byte[]{5,7},((C_Type)((C_Var)VAR.Obj).F_Type_.Obj).F_Kind))
                                        {
                                            ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"Object_assign_hard("+((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix+((C_Var)VAR.Obj).Do.M_Final_name()+", Value);");
                                            ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"return true;");
                                        }
                                        else
                                        {
                                            ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"return false;");
                                        }
                                    }
                                }
                                break;
                            // Any other X_What, including 2 and values above 9, emits a nested
                            // switch on What. It returns the field type's F_Type_total_index, the
                            // array and fixed flags as integers, and whether the name's first
                            // character equals its upper-case form.
                            default:
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1)+"// FIELD_INFO: "+((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix+((C_Var)VAR.Obj).F_Names.get_str(0));
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"switch(What)");
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"{");
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(20)+"case 0:");
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(24)+"return "+AL4.AL4_system.Str(((C_Type)((C_Var)VAR.Obj).F_Type_.Obj).F_Type_total_index)+";");
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(20)+"case 1:");
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(24)+"return "+AL4.AL4_system.Str(C_Generator.M_bool_as_int(((C_Var)VAR.Obj).F_Is_array))+";");
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(20)+"case 2:");
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(24)+"return "+AL4.AL4_system.Str(C_Generator.M_bool_as_int(((C_Var)VAR.Obj).F_Is_fixed))+";");
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(20)+"case 3:");
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(24)+"return "+AL4.AL4_system.Str(C_Generator.M_bool_as_int(AL4.AL4_system.Single_symbol(((C_Var)VAR.Obj).F_Names.get_str(0), 0).Equals(C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(((C_Var)VAR.Obj).F_Names.get_str(0), 0)))))+";");
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(20)+"case 4:");
                                // What 4 yields the element count only for arrays; a scalar field
                                // yields 0.
                                if (((C_Var)VAR.Obj).F_Is_array)
                                {
                                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(24)+"return "+((C_Generator)THIS.hard_link.Obj).F_RTTI_prefix+((C_Var)VAR.Obj).Do.M_Final_name()+".Count;");
                                }
                                else
                                {
                                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(24)+"return 0;");
                                }
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"}");
                                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(16)+"break;");
                                // The generated nested switch ends with "break;" so the outer
                                // generated case does not fall through.
                                break;
                        }
                    }
                }
                // result is the next free case number, which a caller can pass as X_Case to
                // continue numbering.
                result=Case_no;
            }
            catch(OutOfMemoryException xx)
            {
                // The exception is reported through Any_exception. While Recursion_counter is
                // above 1 it is rethrown so outer calls also unwind. At the outermost level the
                // method returns 0 instead.
                AL4.AL4_system.Any_exception(xx);
                if (AL4.AL4_system.Recursion_counter > 1) throw;
                result=0;
            }
            catch(TooDeepRecursionException xx)
            {
                // Handled the same way as out-of-memory: reported, rethrown while nested, and
                // turned into a 0 result at the outermost level.
                AL4.AL4_system.Any_exception(xx);
                if (AL4.AL4_system.Recursion_counter > 1) throw;
                result=0;
            }
            finally
            {
                // Runs on success and on every exception path inside try, keeping the depth
                // counter balanced with the increment above.
                AL4.AL4_system.Recursion_counter--;
                VAR.Ref_dec_hard();
            }
            return result;
        }


        /// <summary>
        /// Returns false when the compiler's F_Noconsole is set or F_Defined_name contains
        /// "$Visual", and true otherwise. On a true result it also sets
        /// F_no_visual_option_reported, which keeps that flag set on later calls.
        /// </summary>
        public virtual bool M_is_console_app()
        {
            bool result = false;
            if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Noconsole)
            {
                return result;
            }
            if (((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.Contains("$Visual"))
            {
                return result;
            }
            result = true;
            // The result is true on both paths from here. Only the flag update differs.
            if (((C_Generator)THIS.hard_link.Obj).F_no_visual_option_reported)
            {
                return result;
            }
            ((C_Generator)THIS.hard_link.Obj.write).F_no_visual_option_reported = true;
            return result;
        }


        /// <summary>
        /// Builds the method-name table in id, with one slot per F_Global_n value, and writes one
        /// quoted entry per slot to F_o.
        /// </summary>
        public virtual void M_output_all_function_names()
        {
            AL4.DynAStr id = new AL4.DynAStr();
            AL4.Ref_obj Class = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj Fun = C_Fun.NoneObj_C_Fun.hard_link;
            int i = 0, ie = 0;
            string Name = "";
            try
            {
                // Clears id before filling it.
                id.Delete_range(0, int.MaxValue);
                for (int a = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count, a_ = 0; a_ < a; a_++)
                {
                    AL4.AL4_object.Object_assign_hard(ref Class, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj(a_).Obj);AL4.AL4_system.global_activity_counter--; if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                    for (int b = ((C_Type)Class.Obj).F_Method.Count, b_ = 0; b_ < b; b_++)
                    {
                        AL4.AL4_object.Object_assign_hard(ref Fun, ((C_Type)Class.Obj).F_Method.get_obj(b_).Obj);AL4.AL4_system.global_activity_counter--; if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                        // Methods whose F_Final_name is "-" get no slot.
                        if (!"-".Equals(((C_Fun)Fun.Obj).F_Final_name))
                        {
                            i = id.Count;
                            // id is padded with "?" until index F_Global_n exists. For example,
                            // methods with F_Global_n 0 and 3 give the slots [A.f, ?, ?, B.g]. A
                            // later method with the same F_Global_n overwrites the earlier entry.
                            for (ie = i; ie < ((C_Fun)Fun.Obj).F_Global_n + 1; ie++)
                            {
                                AL4.AL4_system.global_activity_counter--; if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                                id.Add("?");
                            }
                            // The entry is the class label from M_unique_class_name, a dot, and
                            // the method's first name.
                            id.set_str(((C_Fun)Fun.Obj).F_Global_n, this.THIS.Do.M_unique_class_name(Class)+"."+((C_Fun)Fun.Obj).F_Names.get_str(0));
                        }
                    }
                }

                for (int c = id.Count, c_ = 0; c_ < c; c_++)
                {
                    Name = id.get_str(c_);
                    AL4.AL4_system.global_activity_counter--; if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((char)34)+Name+((char)34)+",");
                }
                // Only the last line of F_o is checked. When id is empty, that line is one written
                // before this method was called.
                if (",".Equals(AL4.AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1), ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1).Length - 1)))
                {
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, AL4.AL4_system.Substring(((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1), 0, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1).Length - 1 - 1));
                }
            }
            catch(OutOfMemoryException xx)
            {
                AL4.AL4_system.Any_exception(xx);
                // Only out-of-memory is caught here. This method does not change Recursion_counter
                // and rethrows whenever the counter is above 1.
                if (AL4.AL4_system.Recursion_counter > 1) throw;
            }
            finally
            {
                // Empties the local table and releases the hard references held by the class and
                // method loop variables.
                id.Clear();
                Class.Ref_dec_hard();
                Fun.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Returns the class's first name, or M_Whole_name() when any other class object in
        /// F_All_classes has the same first name. This lets duplicate short names be told apart in
        /// generated code.
        /// </summary>
        public virtual string M_unique_class_name(AL4.Ref_obj X_Class)
        {
            string result = "";
            AL4.Ref_obj C = C_Type.NoneObj_C_Type.hard_link;
            try
            {
                for (int i__1 = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count, i_ = 0; i_ < i__1; i_++)
                {
                    AL4.AL4_object.Object_assign_hard(ref C, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj(i_).Obj);AL4.AL4_system.global_activity_counter--; if (AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
                    // The identity test skips X_Class's own entry. The name comparison uses
                    // string.Equals, which is ordinal and case-sensitive, so names differing only
                    // in case count as unique.
                    if (C.Obj != X_Class.Obj && ((C_Type)X_Class.Obj).F_Names.get_str(0).Equals(((C_Type)C.Obj).F_Names.get_str(0)))
                    {
                        // The early return still runs the finally block, so C is released on this
                        // path too.
                        result=((C_Type)X_Class.Obj).Do.M_Whole_name();
                        return result;
                    }
                }
                // No other class shares the first name, so the short name is used.
                result=((C_Type)X_Class.Obj).F_Names.get_str(0);
            }
            finally
            {
                C.Ref_dec_hard();
            }
            return result;
        }

    }
}
