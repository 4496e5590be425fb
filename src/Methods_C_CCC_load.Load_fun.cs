/*
 * Reads one function entry from the text parser in F_ccc and builds a C_Fun on the current class,
 * in one of two passes chosen by F_implementing_part. In the declaring pass it creates the C_Fun,
 * appends it to the class's F_Method list and reads one header line of names and bracketed flags.
 * In the implementing pass it fetches that same C_Fun by the running F_cur_fun index. It then
 * fills in typed parameters, the result, local variables and, after a ':', the body through
 * M_load_block. F_cur_fun is the only link between the passes, so both must meet functions in the
 * same order. A '-' entry marks native code and takes a short path in either pass.
 */
using System;

namespace AL4_project {
    public partial class Methods_C_CCC_load : AL4.Methods_AL4_object {
        /// <summary>
        /// Each call consumes one function entry and advances F_cur_fun by one. Every early return
        /// still runs the finally block that releases the working references.
        /// </summary>
        public virtual void M_load_fun() {
            // Each object reference starts as the none object of its type, so the finally block
            // can call Ref_dec_hard on it even on paths that never assign it.
            AL4.Ref_obj fun = C_Fun.NoneObj_C_Fun.hard_link;
            int param_pos = 0;
            AL4.Ref_obj new_param = C_Var.NoneObj_C_Var.hard_link;
            string trap_kind = "";
            string stored_name = "";
            // line_no, decl_line and param_pos are the counters of the three bounded loops below.
            int line_no = 0;
            string type_name = "";
            // names is a reusable buffer that M_read_name fills for parameters and declarations;
            // the finally block empties it.
            AL4.DynAStr names = new AL4.DynAStr();
            string final_name = "";
            int var_line = 0;
            int total_i = 0;
            string dims = "";
            AL4.Ref_obj param = C_Var.NoneObj_C_Var.hard_link;
            string name = "";
            int decl_line = 0;
            AL4.Ref_obj local_var = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj param_ref = C_Var.NoneObj_C_Var.hard_link;
            // F_cur_fun is advanced before either branch, so the nth call in the declaring pass
            // and the nth call in the implementing pass compute the same index into F_Method.
            // Skipping the increment on any path would shift every later function onto the wrong
            // C_Fun.
            try {
                ((C_CCC_load)THIS.hard_link.Obj.write).F_cur_fun = ((C_CCC_load)THIS.hard_link.Obj).F_cur_fun + 1;
                // A leading '-' marks a native-code function, which gets the fixed name '-'
                // instead of names read from the text.
                if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("-")) {
                    if (!((C_CCC_load)THIS.hard_link.Obj).F_implementing_part) {
                        // The new function shares the class's F_Parse and holds only a weak
                        // back-link to the class. It is appended to F_Method so the implementing
                        // pass can find it again by F_cur_fun.
                        AL4.AL4_object.Object_assign_hard(ref fun, C_Fun.New().Obj);
                        ((C_Fun)fun.Obj.write).F_A_Name_0 = "-";
                        ((C_Fun)fun.Obj.write).F_Final_name = "-";
                        AL4.AL4_object.Object_assign_hard(ref ((C_Fun)fun.Obj.write).F_Parse, ((C_Type)THIS.Do.M_class().Obj).F_Parse.Obj);
                        AL4.AL4_object.Object_assign_weak(ref ((C_Fun)fun.Obj.write).F_Class_, THIS.Do.M_class().Obj);
                        ((C_Fun)fun.Obj).Do.CONSTRUCT();
                        ((C_Type)THIS.Do.M_class().Obj).F_Method.Add(fun);
                        // Both tags are optional; when one is absent, F_Line_start or F_Total_fn
                        // keeps the value the new C_Fun already holds.
                        if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("line#")) {
                            ((C_Fun)fun.Obj.write).F_Line_start = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
                        }
                        if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("Total_fn=")) {
                            ((C_Fun)fun.Obj.write).F_Total_fn = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
                        }
                    } else {
                        // The function created in the declaring pass is fetched by index. The rest
                        // of the line is unquoted and becomes its native code, which
                        // M_Interprete_native_code then processes with the compiler object.
                        AL4.AL4_object.Object_assign_hard(ref fun, ((C_Type)THIS.Do.M_class().Obj).F_Method.get_obj(((C_CCC_load)THIS.hard_link.Obj).F_cur_fun).Obj);
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
                        ((C_Fun)fun.Obj.write).F_Native_code = C_CCC_load.M_unquote_string(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line());
                        ((C_Fun)fun.Obj).Do.M_Interprete_native_code(((C_CCC_load)THIS.hard_link.Obj).F_Compiler_);
                    }
                    ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1;
                    ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                    // Before this return the parser position was set one past M_Last() and M_Fin
                    // was called, so any text left on the line is dropped in both passes.
                    return;
                }
                string ident;
                int pos_from, pos_to;
                // Each from/to pair bounds a loop below by a character or line count; each loop's
                // real exit is a break on a text marker.
                int param_from, param_to, name_count, name_idx, decl_from, decl_to, decl_name_count, decl_name_idx, param_count, param_idx;
                AL4.Ref_obj saved_fun;
                // Declaring pass: one header line holds the keyword, then the names, parameters
                // and bracketed flags, which are read left to right.
                if (!((C_CCC_load)THIS.hard_link.Obj).F_implementing_part) {
                    AL4.AL4_object.Object_assign_hard(ref fun, C_Fun.New().Obj);
                    AL4.AL4_object.Object_assign_hard(ref ((C_Fun)fun.Obj.write).F_Parse, ((C_Type)THIS.Do.M_class().Obj).F_Parse.Obj);
                    ((C_Fun)fun.Obj.write).F_A_Name_0 = "";
                    AL4.AL4_object.Object_assign_weak(ref ((C_Fun)fun.Obj.write).F_Class_, THIS.Do.M_class().Obj);
                    ((C_Fun)fun.Obj).Do.CONSTRUCT();
                    ((C_Type)THIS.Do.M_class().Obj).F_Method.Add(fun);
                    // The first identifier selects the kind of function. Any identifier other than
                    // the four cases leaves the function unmarked and still goes on to name
                    // reading.
                    ident = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident();
                    switch (ident) {
                    // CONSTRUCT and DESTRUCT set F_Final_name here, which makes the name-reading
                    // step below skip. They also register the function as the class's constructor
                    // or destructor.
                    case "CONSTRUCT":
                        ((C_Fun)fun.Obj.write).F_Names.Add("CONSTRUCT");
                        ((C_Fun)fun.Obj.write).F_Final_name = "CONSTRUCT";
                        AL4.AL4_object.Object_assign_hard(ref ((C_Type)THIS.Do.M_class().Obj.write).F_Construct, fun.Obj);
                        break;
                    // The destructor's name list holds '_Destruct' while its final name is
                    // 'DESTRUCT'. The implementing pass recognises it by comparing against
                    // F_Destruct, not by name.
                    case "DESTRUCT":
                        ((C_Fun)fun.Obj.write).F_Names.Add("_Destruct");
                        ((C_Fun)fun.Obj.write).F_Final_name = "DESTRUCT";
                        AL4.AL4_object.Object_assign_hard(ref ((C_Type)THIS.Do.M_class().Obj.write).F_Destruct, fun.Obj);
                        break;
                    // FUN sets modifier bit 3 and operator sets F_Is_operator; both still read
                    // their names below.
                    case "FUN":
                        ((C_Fun)fun.Obj.write).F_Modifiers.set_bool(3, true);
                        break;
                    case "operator":
                        ((C_Fun)fun.Obj.write).F_Is_operator = true;
                        break;
                    }
                    // A '#' tag carries an integer that is read and discarded only to move past
                    // it.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("#")) {
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
                    }
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("line#")) {
                        ((C_Fun)fun.Obj.write).F_Line_start = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
                    }
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("Total_fn=")) {
                        ((C_Fun)fun.Obj.write).F_Total_fn = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
                    }
                    ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
                    // Names are read only when the line still has text and the next character is
                    // not '[', '(' or '='. For example 'FUN foo(a)' reads 'foo', while 'FUN (a)'
                    // reads no name.
                    if (!((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line() && !"[(=".Contains(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char())) {
                        if ("".Equals(((C_Fun)fun.Obj).F_Final_name)) {
                            // A lone '.' is kept as the name itself. Otherwise M_read_name fills
                            // F_Names, and 'final=' can then replace the final name with the
                            // identifier that follows.
                            if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(".")) {
                                ((C_Fun)fun.Obj.write).F_Names.Add(".");
                            } else {
                                THIS.Do.M_read_name(((C_Fun)fun.Obj).F_Names, false);
                            }
                        }
                        if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("final=")) {
                            ((C_Fun)fun.Obj.write).F_Final_name = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident();
                        }
                    }
                    ((C_Fun)fun.Obj.write).F_A_Name_0 = ((C_Fun)fun.Obj).F_Names.get_str(0);
                    // The first name, copied into F_A_Name_0 just above, is what the implementing
                    // pass uses to look up the base function. Here the 'ancestor_=' value is only
                    // skipped up to the next space.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("ancestor_=")) {
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to(" ");
                    }
                    // Untyped parameter names follow in parentheses. For example '(a, b[], c[*])'
                    // gives three parameters: b is an array, and c is fixed and therefore also an
                    // array.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("(")) {
                        // The bound is the count of characters left on the line, which only caps
                        // the number of iterations; the loop really ends when no ',' follows a
                        // parameter.
                        pos_from = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).F_Pos;
                        pos_to = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last();
                        pos_to++;
                        param_pos = pos_from;
                        for (; param_pos < pos_to; param_pos++) {
                            // Each loop ticks the shared activity counter down and calls
                            // check_long_operation whenever it drops below zero, so long loads
                            // reach that check periodically.
                            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                                AL4.AL4_system.check_long_operation();
                            }
                            // Parameter types are not read in this pass. The implementing pass
                            // clears this list when it reads its own '(' section and rebuilds it
                            // with types.
                            AL4.AL4_object.Object_assign_hard(ref new_param, C_Var.New().Obj);
                            ((C_Var)new_param.Obj.write).F_Names.Add(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident());
                            ((C_Var)new_param.Obj.write).F_Line = 0;
                            ((C_Var)new_param.Obj).Do.CONSTRUCT();
                            ((C_Fun)fun.Obj.write).F_Param.Add(new_param);
                            // '[*]' marks the last added parameter fixed. The next test turns any
                            // fixed parameter into an array as well, so '[]' is only tested when
                            // '[*]' was absent.
                            if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[*]")) {
                                ((C_Var)((C_Fun)fun.Obj).F_Param.get_obj(((C_Fun)fun.Obj).F_Param.Count - 1).Obj.write).F_Is_fixed = true;
                            }
                            if (((C_Var)((C_Fun)fun.Obj).F_Param.get_obj(((C_Fun)fun.Obj).F_Param.Count - 1).Obj).F_Is_fixed || ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[]")) {
                                ((C_Var)((C_Fun)fun.Obj).F_Param.get_obj(((C_Fun)fun.Obj).F_Param.Count - 1).Obj.write).F_Is_array = true;
                            }
                            if (!((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(",")) {
                                break;
                            }
                        }
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait(")");
                    }
                    // '==>' only creates a placeholder result here; the implementing pass replaces
                    // F_Result with a typed one.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("==>")) {
                        AL4.AL4_object.Object_assign_hard(ref ((C_Fun)fun.Obj.write).F_Result, C_Var.New().Obj);
                        ((C_Var)((C_Fun)fun.Obj).F_Result.Obj.write).F_Line = 0;
                        ((C_Var)((C_Fun)fun.Obj).F_Result.Obj).Do.CONSTRUCT();
                    }
                    // Each flag sets one F_Modifiers bit: PUBLIC 10, RECURSIVE 0, NEW 1, TRAP 18,
                    // PUSH 11, POP 12 and STORED 13. Bit 11 is read back in the implementing pass
                    // to decide whether 'pop=' is read.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[PUBLIC]")) {
                        ((C_Fun)fun.Obj.write).F_Modifiers.set_bool(10, true);
                    }
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[RECURSIVE]")) {
                        ((C_Fun)fun.Obj.write).F_Modifiers.set_bool(0, true);
                    }
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[NEW]")) {
                        ((C_Fun)fun.Obj.write).F_Modifiers.set_bool(1, true);
                    }
                    // A trap header reads '[TRAP,' then a kind and ']', then 'field=' and a field
                    // name. The field is restored by name and marked with its own modifier bit 2.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[TRAP,")) {
                        ((C_Fun)fun.Obj.write).F_Modifiers.set_bool(18, true);
                        trap_kind = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident();
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("]");
                        if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("field=")) {
                            AL4.AL4_object.Object_assign_hard(ref ((C_Fun)fun.Obj.write).F_Trap_field, THIS.Do.M_restore_var(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to(" ")).Obj);
                            ((C_Var)((C_Fun)fun.Obj).F_Trap_field.Obj.write).F_Modifier.set_bool(2, true);
                        }
                        // The kind links the field weakly back to this function as its read, write
                        // or add trap. Other kinds add no link, but this function's first name is
                        // still added to the field's F_Trap_fun list. These steps go through
                        // F_Trap_field as set by 'field='.
                        switch (trap_kind) {
                        case "READ":
                            AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)fun.Obj).F_Trap_field.Obj.write).F_Trap_read_, fun.Obj);
                            break;
                        case "WRITE":
                            AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)fun.Obj).F_Trap_field.Obj.write).F_Trap_write_, fun.Obj);
                            break;
                        case "ADD":
                            AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)fun.Obj).F_Trap_field.Obj.write).F_Trap_add_, fun.Obj);
                            break;
                        }
                        ((C_Var)((C_Fun)fun.Obj).F_Trap_field.Obj.write).F_Trap_fun.Add(((C_Fun)fun.Obj).F_Names.get_str(0));
                    }
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[PUSH]")) {
                        ((C_Fun)fun.Obj.write).F_Modifiers.set_bool(11, true);
                    }
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[POP]")) {
                        ((C_Fun)fun.Obj.write).F_Modifiers.set_bool(12, true);
                    }
                    // '[OVERLOADED]' records this function as the head of an overload group and
                    // ends the line at once, so no flag after it on that line is read.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[OVERLOADED]")) {
                        AL4.AL4_object.Object_assign_hard(ref ((C_CCC_load)THIS.hard_link.Obj.write).F_last_overloaded, fun.Obj);
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                        return;
                    }
                    // '[IS_OVERLOAD]' adds this function to the group of the most recent
                    // '[OVERLOADED]' function, so that head must appear earlier in the input.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[IS_OVERLOAD]")) {
                        ((C_Fun)((C_CCC_load)THIS.hard_link.Obj).F_last_overloaded.Obj.write).F_Overloaded_.Add(fun);
                        ((C_Fun)fun.Obj.write).F_Is_overload = true;
                    }
                    // The HAS_ and IS_DEL flags set plain booleans on the function rather than
                    // modifier bits.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[HAS_ADD]")) {
                        ((C_Fun)fun.Obj.write).F_Has_add = true;
                    }
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[HAS_RET]")) {
                        ((C_Fun)fun.Obj.write).F_Has_return = true;
                    }
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[HAS_BRK]")) {
                        ((C_Fun)fun.Obj.write).F_Has_break_cont = true;
                    }
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[IS_DEL]")) {
                        ((C_Fun)fun.Obj.write).F_Is_deleting_obj = true;
                    }
                    // '[STORED]' gives the function an extra int parameter, flagged as a stored
                    // param and weakly linked back to the function. Its name is read from the
                    // text, 'final=' can override its final name, and 'init=' sets
                    // F_Stored_initial_value.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[STORED]")) {
                        ((C_Fun)fun.Obj.write).F_Modifiers.set_bool(13, true);
                        AL4.AL4_object.Object_assign_hard(ref ((C_Fun)fun.Obj.write).F_Stored_param, C_Var.New().Obj);
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)fun.Obj).F_Stored_param.Obj.write).F_In_fun_, fun.Obj);
                        ((C_Var)((C_Fun)fun.Obj).F_Stored_param.Obj.write).F_Is_stored_param = true;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)fun.Obj).F_Stored_param.Obj.write).F_Type_, ((C_Compiler)((C_CCC_load)THIS.hard_link.Obj).F_Compiler_.Obj).F_TYPE_INT.Obj);
                        ((C_Var)((C_Fun)fun.Obj).F_Stored_param.Obj.write).F_Is_param = true;
                        ((C_Var)((C_Fun)fun.Obj).F_Stored_param.Obj.write).F_Line = 0;
                        ((C_Var)((C_Fun)fun.Obj).F_Stored_param.Obj).Do.CONSTRUCT();
                        // M_read_name fills the variable's F_Names and returns the final name,
                        // which is applied at once and may be replaced by 'final=' right after.
                        stored_name = THIS.Do.M_read_name(((C_Var)((C_Fun)fun.Obj).F_Stored_param.Obj).F_Names, true);
                        ((C_Var)((C_Fun)fun.Obj).F_Stored_param.Obj).Do.M_Set_final_name(stored_name);
                        if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("final=")) {
                            ((C_Var)((C_Fun)fun.Obj).F_Stored_param.Obj).Do.M_Set_final_name(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident());
                        }
                        if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("init=")) {
                            ((C_Fun)fun.Obj.write).F_Stored_initial_value = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
                        }
                    }
                    // getter= and setter= name another function, read up to ']', and link the two
                    // both ways. 'getter=' stores the target in F_Getter_method_ and puts this
                    // function in the target's F_Setter_; 'setter=' does the mirror image.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[getter=")) {
                        AL4.AL4_object.Object_assign_weak(ref ((C_Fun)fun.Obj.write).F_Getter_method_, THIS.Do.M_restore_fun(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to("]")).Obj);
                        AL4.AL4_object.Object_assign_weak(ref ((C_Fun)((C_Fun)fun.Obj).F_Getter_method_.Obj.write).F_Setter_, fun.Obj);
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("]");
                    }
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[setter=")) {
                        AL4.AL4_object.Object_assign_weak(ref ((C_Fun)fun.Obj.write).F_Setter_, THIS.Do.M_restore_fun(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to("]")).Obj);
                        AL4.AL4_object.Object_assign_weak(ref ((C_Fun)((C_Fun)fun.Obj).F_Setter_.Obj.write).F_Getter_method_, fun.Obj);
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("]");
                    }
                    // '[getter_f=#n]' picks entry n of the class's F_Field list, so '#2' is the
                    // third field, and stores this function in that field's F_Setter_method_.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[getter_f=#")) {
                        AL4.AL4_object.Object_assign_weak(ref ((C_Fun)fun.Obj.write).F_Getter_field_, ((C_Type)THIS.Do.M_class().Obj).F_Field.get_obj(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer()).Obj);
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)fun.Obj).F_Getter_field_.Obj.write).F_Setter_method_, fun.Obj);
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("]");
                    }
                    // M_Fin is called only when every tag on the line was consumed; otherwise the
                    // parser stays where reading stopped.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line()) {
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                    }
                } else {
                    // Implementing pass: the function made in the declaring pass is fetched by the
                    // same F_cur_fun index and filled with detail that spans several lines.
                    AL4.AL4_object.Object_assign_hard(ref fun, ((C_Type)THIS.Do.M_class().Obj).F_Method.get_obj(((C_CCC_load)THIS.hard_link.Obj).F_cur_fun).Obj);
                    // Because && binds tighter than ||, the ancestor is resolved in two cases. One
                    // is when the identifier is OVERRIDE. The other is when the function is the
                    // class constructor or destructor and the rest of the line contains '
                    // ancestor_='. M_Ident always runs; an OVERRIDE match short-circuits past
                    // M_Rest_of_line. The base function is looked up by F_A_Name_0.
                    if ("OVERRIDE".Equals(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident()) || (((C_Type)THIS.Do.M_class().Obj).F_Construct.Obj == fun.Obj || ((C_Type)THIS.Do.M_class().Obj).F_Destruct.Obj == fun.Obj) && ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line().Contains(" ancestor_=")) {
                        AL4.AL4_object.Object_assign_weak(ref ((C_Fun)fun.Obj.write).F_Ancestor_, THIS.Do.M_restore_base_fun(THIS.Do.M_class(), ((C_Fun)fun.Obj).F_A_Name_0).Obj);
                    }
                    ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1;
                    ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                    // 'pop=' is looked for only on functions declared with '[PUSH]' (bit 11); the
                    // && keeps M_Symbol from being tried otherwise. The rest of that line names
                    // the pop function.
                    if (((C_Fun)fun.Obj).F_Modifiers.get_bool(11) && ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("pop=")) {
                        AL4.AL4_object.Object_assign_weak(ref ((C_Fun)fun.Obj.write).F_Pop_method_, THIS.Do.M_restore_fun(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line()).Obj);
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                    }
                    // Typed parameters come one per line, each as a type, names, a Total_i integer
                    // and optional dimensions, and a line starting with ')' closes the list. The
                    // untyped entries from the declaring pass are discarded first.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("(")) {
                        ((C_Fun)fun.Obj).F_Param.Clear();
                        // The bound is the number of lines left, so the loop cannot run past the
                        // text. The actual exit is the ')' test, made after M_Fin moves on to the
                        // next line.
                        param_from = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).F_Line;
                        param_to = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
                        param_to++;
                        line_no = param_from;
                        for (; line_no < param_to; line_no++) {
                            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                                AL4.AL4_system.check_long_operation();
                            }
                            ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                            if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(")")) {
                                break;
                            }
                            type_name = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to(" ");
                            // names is emptied for each parameter so that names from earlier
                            // parameters do not carry over.
                            names.Delete_range(0, int.MaxValue);
                            final_name = THIS.Do.M_read_name(names, true);
                            // var_line is always 0, so every parameter gets F_Line 0.
                            var_line = 0;
                            total_i = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
                            ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
                            // Dimensions are taken only when the next non-space character is '[',
                            // and they then span the rest of the line.
                            if ("[".Equals(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char())) {
                                dims = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line();
                            } else {
                                dims = "";
                            }
                            AL4.AL4_object.Object_assign_hard(ref param, C_Var.New().Obj);
                            ((C_Var)param.Obj.write).F_Line = var_line;
                            AL4.AL4_object.Object_assign_weak(ref ((C_Var)param.Obj.write).F_Type_, THIS.Do.M_restore_type(type_name).Obj);
                            ((C_Var)param.Obj.write).F_Is_param = true;
                            ((C_Var)param.Obj.write).F_Is_array = !"".Equals(dims);
                            C_Var param_var = (C_Var)param.Obj.write;
                            // A parameter is fixed when dims is neither empty nor '[]'. For
                            // example '[10]' gives a fixed array with F_Size_n '10' and
                            // F_Size_value 10, taken by dropping the first and last characters,
                            // while '[]' gives an open array.
                            string[] open_dims = new string[2];
                            open_dims[0] = "";
                            open_dims[1] = "[]";
                            param_var.F_Is_fixed = !AL4.AL4_system.ArrayContains(open_dims, dims);
                            ((C_Var)param.Obj.write).F_Size_n = AL4.AL4_system.Substring(dims, 1, dims.Length - 1 - 1);
                            ((C_Var)param.Obj.write).F_Size_value = AL4.AL4_system.Int(AL4.AL4_system.Substring(dims, 1, dims.Length - 1 - 1));
                            ((C_Var)param.Obj).Do.CONSTRUCT();
                            ((C_Fun)fun.Obj).F_Param.Add(param);
                            ((C_Var)param.Obj.write).F_Total_i = total_i;
                            ((C_Var)param.Obj).Do.M_Set_final_name(final_name);
                            // The names read by M_read_name are copied onto the parameter after
                            // its final name has been set.
                            for (name_count = names.Count, name_idx = 0; name_idx < name_count; name_idx++) {
                                name = names.get_str(name_idx);
                                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                                    AL4.AL4_system.check_long_operation();
                                }
                                ((C_Var)param.Obj.write).F_Names.Add(name);
                            }
                        }
                    }
                    // After the ')' line, M_Fin advances only if nothing is left on the current
                    // line.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line()) {
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                    }
                    // The result always gets the name and final name 'RESULT' and a weak link back
                    // to the function. Its type is read up to the next space. The name in the text
                    // and an optional 'final=' identifier are read and discarded, and the integer
                    // after them becomes F_Total_i.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("==>")) {
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
                        AL4.AL4_object.Object_assign_hard(ref ((C_Fun)fun.Obj.write).F_Result, C_Var.New().Obj);
                        ((C_Var)((C_Fun)fun.Obj).F_Result.Obj.write).F_Line = 0;
                        ((C_Var)((C_Fun)fun.Obj).F_Result.Obj.write).F_Is_param = true;
                        ((C_Var)((C_Fun)fun.Obj).F_Result.Obj.write).F_Names.Add("RESULT");
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)fun.Obj).F_Result.Obj.write).F_In_fun_, fun.Obj);
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)fun.Obj).F_Result.Obj.write).F_Type_, THIS.Do.M_restore_type(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to(" ")).Obj);
                        ((C_Var)((C_Fun)fun.Obj).F_Result.Obj).Do.CONSTRUCT();
                        ((C_Var)((C_Fun)fun.Obj).F_Result.Obj).Do.M_Set_final_name("RESULT");
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident();
                        if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("final=")) {
                            ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident();
                        }
                        ((C_Var)((C_Fun)fun.Obj).F_Result.Obj.write).F_Total_i = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
                    }
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line()) {
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                    }
                    // Local variables follow, one 'decl ' line each, read the same way as
                    // parameters. The first line without 'decl ' ends the loop; the line-count
                    // bound only stops it running past the text.
                    decl_from = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).F_Line;
                    decl_to = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
                    decl_to++;
                    decl_line = decl_from;
                    for (; decl_line < decl_to; decl_line++) {
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        if (!((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("decl ")) {
                            break;
                        }
                        type_name = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to(" ");
                        final_name = THIS.Do.M_read_name(names, true);
                        var_line = 0;
                        total_i = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
                        if ("[".Equals(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char())) {
                            dims = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line();
                        } else {
                            dims = "";
                        }
                        AL4.AL4_object.Object_assign_hard(ref local_var, C_Var.New().Obj);
                        ((C_Var)local_var.Obj.write).F_Line = var_line;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)local_var.Obj.write).F_Type_, THIS.Do.M_restore_type(type_name).Obj);
                        ((C_Var)local_var.Obj.write).F_Is_array = !"".Equals(dims);
                        C_Var local = (C_Var)local_var.Obj.write;
                        string[] open_local_dims = new string[2];
                        open_local_dims[0] = "";
                        open_local_dims[1] = "[]";
                        local.F_Is_fixed = !AL4.AL4_system.ArrayContains(open_local_dims, dims);
                        ((C_Var)local_var.Obj.write).F_Size_n = AL4.AL4_system.Substring(dims, 1, dims.Length - 1 - 1);
                        ((C_Var)local_var.Obj.write).F_Size_value = AL4.AL4_system.Int(AL4.AL4_system.Substring(dims, 1, dims.Length - 1 - 1));
                        // A size starting with '{' names an enum type, and the size becomes that
                        // enum's item count. For example '[{E}]' with three items in E gives
                        // F_Size_value 3.
                        if ("{".Equals(AL4.AL4_system.Single_symbol(((C_Var)local_var.Obj).F_Size_n, 0))) {
                            AL4.AL4_object.Object_assign_weak(ref ((C_Var)local_var.Obj.write).F_Size_type_, C_CCC_load.M_Find_type_enum(THIS.Do.M_class(), ((C_Var)local_var.Obj).F_Size_n, true).Obj);
                            ((C_Var)local_var.Obj.write).F_Size_value = ((C_Type)((C_Var)local_var.Obj).F_Size_type_.Obj).F_Items.Count;
                        }
                        ((C_Var)local_var.Obj).Do.CONSTRUCT();
                        ((C_Fun)fun.Obj).F_Local_var.Add(local_var);
                        ((C_Var)local_var.Obj.write).F_Total_i = total_i;
                        // An empty final name leaves the variable's own final name untouched.
                        if (!"".Equals(final_name)) {
                            ((C_Var)local_var.Obj).Do.M_Set_final_name(final_name);
                        }
                        for (decl_name_count = names.Count, decl_name_idx = 0; decl_name_idx < decl_name_count; decl_name_idx++) {
                            name = names.get_str(decl_name_idx);
                            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                                AL4.AL4_system.check_long_operation();
                            }
                            ((C_Var)local_var.Obj.write).F_Names.Add(name);
                        }
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                    }
                    // Parameters and then the result are appended after the locals, so F_Local_var
                    // ends up ordered as locals, then parameters, then the result.
                    for (param_count = ((C_Fun)fun.Obj).F_Param.Count, param_idx = 0; param_idx < param_count; param_idx++) {
                        AL4.AL4_object.Object_assign_hard(ref param_ref, ((C_Fun)fun.Obj).F_Param.get_obj(param_idx).Obj);
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        ((C_Fun)fun.Obj.write).F_Local_var.Add(param_ref);
                    }
                    if (!AL4.AL4_system.Is_none(((C_Fun)fun.Obj).F_Result)) {
                        ((C_Fun)fun.Obj.write).F_Local_var.Add(((C_Fun)fun.Obj).F_Result);
                    }
                    // Without ':' after the header the function has no body and the call ends
                    // here.
                    if (!((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(":")) {
                        return;
                    }
                    ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                    // F_Current_f is switched to this function while the body loads and restored
                    // in finally. The previous value therefore comes back even if M_load_block
                    // throws, and a nested load sees its own function.
                    saved_fun = C_Fun.NoneObj_C_Fun.hard_link;
                    AL4.AL4_object.Object_assign_hard(ref saved_fun, ((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
                    try {
                        AL4.AL4_object.Object_assign_hard(ref ((C_CCC_load)THIS.hard_link.Obj.write).F_Current_f, fun.Obj);
                        ((C_CCC_load)THIS.hard_link.Obj).F_statements_in_f.Clear();
                        // F_statements_in_f is cleared before and after the body, so statements
                        // gathered for this function do not carry into the next one.
                        THIS.Do.M_load_block(((C_Fun)fun.Obj).F_Block, 0);
                        if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line()) {
                            ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                        }
                        ((C_CCC_load)THIS.hard_link.Obj).F_statements_in_f.Clear();
                    } finally {
                        AL4.AL4_object.Object_assign_hard(ref ((C_CCC_load)THIS.hard_link.Obj.write).F_Current_f, saved_fun.Obj);
                    }
                }
            } catch (System.OutOfMemoryException ex) {
                // Out-of-memory is reported through Any_exception and rethrown only when
                // Recursion_counter is above 1; at the outermost level it is absorbed and the call
                // returns.
                AL4.AL4_system.Any_exception(ex);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw;
                }
                return;
            } finally {
                // Every exit, including the early returns, releases the hard references held by
                // the working variables and empties the names buffer.
                fun.Ref_dec_hard();
                new_param.Ref_dec_hard();
                names.Clear();
                param.Ref_dec_hard();
                local_var.Ref_dec_hard();
                param_ref.Ref_dec_hard();
            }
        }
    }
}
