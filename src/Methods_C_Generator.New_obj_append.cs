/*
 * Turns parsed statements into lines or fragments of C# source text. M_gen_init_new_obj takes the
 * pending initialisation assignments from F_new_init, points each one at the variable being
 * initialised, and passes it to M_generate_assign_or_append, which picks M_generate_assign or
 * M_generate_append by the statement's F_Work. The output, input, break, continue and return
 * generators add finished lines to the shared list F_o, indented with F_spaces.
 * M_gen_sequential_case turns the branches of a case statement into a nested if/else chain and,
 * when profiling is on, calls M_make_cnt to declare and bump per-branch counters. Most methods pin
 * THIS with a hard reference on entry and drop it in finally, and all of them report out-of-memory
 * errors and rethrow only when Recursion_counter is above 1.
 */
using System;
using AL4;

namespace AL4_project
{
    public partial class Methods_C_Generator : Methods_AL4_object
    {
        // Generate initialisation, constructors, sequential
        public virtual string M_gen_init_new_obj(Ref_obj X_A)
        { string R_Str = "";
            // The three locals are hard links that start on the shared none objects; each is
            // released once in the outer finally, whatever it holds at that point.
            Ref_obj LW_Expr = C_Expr.NoneObj_C_Expr.hard_link;  Ref_obj LW_Sa = C_Statement.NoneObj_C_Statement.hard_link;
            Ref_obj LW_Sa_Assign = C_Assign.NoneObj_C_Assign.hard_link; 
            // Pins THIS for the whole call; matched by Ref_dec_hard in the finally.
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            // Takes the pending initialisation expression into LW_Expr and resets F_new_init to
            // the none expression, so from here the list is held through LW_Expr and no longer
            // through the generator field.
            try { AL4_object.Object_assign_hard(ref LW_Expr, THIS.F_new_init.Obj);
                AL4_object.Object_assign_hard(ref ((C_Generator)THIS.hard_link.Obj.write).F_new_init, C_Expr.NoneObj_C_Expr.hard_link.Obj); ;
                // The count is read once, before any assignment is generated.
                int EI = 0; int EI_Count = ((C_Expr)LW_Expr.Obj).F_Assignments_.Count;
                for (; EI < EI_Count; ++EI)
                { AL4_object.Object_assign_hard(ref LW_Sa, ((C_Expr)LW_Expr.Obj).F_Assignments_.get_obj(EI).Obj);
                    // When the global activity counter drops below zero, check_long_operation is
                    // called.
                    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    // Takes the statement as a C_Assign, with the none assignment given as the
                    // fallback.
                    AL4_object.Object_assign_hard(ref LW_Sa_Assign , AL4_system.As_obj( LW_Sa , C_Assign.NoneObj_C_Assign.hard_link).Obj);
                    // Dispatches on the destination's operation: 7 field, 5 variable, 6 index and
                    // 8 new object are generated; 0 to 4 fall through to the error below; any
                    // other value is skipped silently.
                    switch (((C_Expr)((C_Assign)LW_Sa_Assign.Obj).F_Dest.Obj).F_Operation)
                    { case 7: // field
                            Ref_obj LW_tmp_arg = C_Expr.NoneObj_C_Expr.hard_link;
                            // Keeps the field's original owner expression so the finally can put
                            // it back.
                            AL4_object.Object_assign_hard(ref LW_tmp_arg, ((C_Expr)((C_Assign)LW_Sa_Assign.Obj).F_Dest.Obj).F_Arg1_.Obj);
                            // While generating, the field's owner is weakly replaced by the
                            // destination of X_A, so the field assignment is written against the
                            // object being initialised; the finally restores the owner even if
                            // generation throws.
                            try
                            { AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)LW_Sa_Assign.Obj).F_Dest.Obj.write).F_Arg1_, ((C_Assign)X_A.Obj).F_Dest.Obj);
                              R_Str = R_Str + "\r\n" +  THIS.Do.M_generate_assign_or_append(LW_Sa_Assign);
                              // continue leaves the switch through the finally, so the owner is
                              // restored before the next assignment is read.
                              continue;
                            } finally { AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)LW_Sa_Assign.Obj).F_Dest.Obj.write).F_Arg1_, LW_tmp_arg.Obj); }
                        case 5: // variable
                            // A source with operation 2 gets its F_This_ replaced by the
                            // initialised variable in the same save, swap, restore pattern, and
                            // goes through M_generate_assign only.
                            if (((C_Expr)((C_Assign)LW_Sa_Assign.Obj).F_Source.Obj).F_Operation == 2)
                            { Ref_obj LW_tmp_This = C_Expr.NoneObj_C_Expr.hard_link;
                                AL4_object.Object_assign_hard(ref LW_tmp_This, ((C_Expr)((C_Assign)LW_Sa_Assign.Obj).F_Source.Obj).F_This_.Obj);
                                try
                                { AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)LW_Sa_Assign.Obj).F_Source.Obj.write).F_This_, ((C_Assign)X_A.Obj).F_Dest.Obj);
                                  R_Str = R_Str + "\r\n" +  THIS.Do.M_generate_assign(LW_Sa_Assign);
                                  continue;
                                } finally { AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)LW_Sa_Assign.Obj).F_Source.Obj.write).F_This_, LW_tmp_This.Obj); }
                            }
                            // Any other variable assignment is generated unchanged.
                            R_Str = R_Str + "\r\n" + THIS.Do.M_generate_assign(LW_Sa_Assign); continue;
                        case 6: // index
                        { // indexed_sel . select .
                            // Only an index applied to a field selection (operation 7) is
                            // supported; that field's owner is redirected to the initialised
                            // variable.
                            if (((C_Expr)((C_Expr)((C_Assign)LW_Sa_Assign.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Operation == 7)
                            {   Ref_obj LW_tmp_index_sel = C_Expr.NoneObj_C_Expr.hard_link;
                                AL4_object.Object_assign_hard(ref LW_tmp_index_sel, ((C_Expr)((C_Expr)((C_Assign)LW_Sa_Assign.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Arg1_.Obj);
                                try
                                { AL4_object.Object_assign_weak(ref ((C_Expr)((C_Expr)((C_Assign)LW_Sa_Assign.Obj).F_Dest.Obj).F_Arg1_.Obj.write).F_Arg1_,
                                     ((C_Assign)X_A.Obj).F_Dest.Obj); // here target_name is the var being initialized
                                    R_Str = R_Str + "\r\n" + THIS.Do.M_generate_assign_or_append(LW_Sa_Assign); // this_.component.variable = init_value;
                                    continue;
                                  } finally { AL4_object.Object_assign_weak(ref ((C_Expr)((C_Expr)((C_Assign)LW_Sa_Assign.Obj).F_Dest.Obj).F_Arg1_.Obj.write).F_Arg1_, LW_tmp_index_sel.Obj); }
                            }
                            ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[C_Generator.First_localize_item + 27] + " " +
                                 C_Expr.Names_E_operation[((C_Expr)((C_Expr)((C_Assign)LW_Sa_Assign.Obj).F_Dest.Obj).F_Arg1_.Obj).F_Operation] + "?");
                            // After reporting the unsupported indexed form (message item 27, the
                            // operation name and "?"), the assignment is skipped and the loop goes
                            // on.
                            continue;
                        }
                        case 8: // new object: save and restore the expression around the assignment
                            Ref_obj LW_tmp_Expr = C_Expr.NoneObj_C_Expr.hard_link;
                            AL4_object.Object_assign_hard(ref LW_tmp_Expr, LW_Expr.Obj);
                            // LW_Expr holds the none expression while the nested assignment is
                            // generated; the finally puts the list back before the next pass reads
                            // F_Assignments_ through it.
                            try
                            { AL4_object.Object_assign_hard(ref LW_Expr, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                              R_Str = R_Str + "\r\n" + THIS.Do.M_generate_assign_or_append(LW_Sa_Assign);
                              continue;
                            } finally { AL4_object.Object_assign_hard(ref LW_Expr, LW_tmp_Expr.Obj); }
                        // Operations 0 to 4 break out of the switch to the error report with
                        // message item 28 and the operation name; only the default case skips the
                        // report.
                        case 0: break;
                        case 2: break;
                        case 3: break;
                        case 4: break;
                        case 1: break; // binary
                        default: continue;
                    }    ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[C_Generator.First_localize_item + 28] + " " +
                                 C_Expr.Names_E_operation[((C_Expr)((C_Assign)LW_Sa_Assign.Obj).F_Dest.Obj).F_Operation]);
                 } return R_Str;
            } catch (OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) { throw; } return ""; }
            finally { THIS.hard_link.Ref_dec_hard(); LW_Expr.Ref_dec_hard(); LW_Sa.Ref_dec_hard(); LW_Sa_Assign.Ref_dec_hard(); }
        }

        /// <summary>
        /// Routes a statement by F_Work: 0 goes to M_generate_assign, 1 to M_generate_append.
        /// </summary>
        public virtual string M_generate_assign_or_append(Ref_obj X_A)
        { string R_Str = "";
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            { switch (((C_Assign)X_A.Obj).F_Work)
                { case 0: // ASSIGN
                    R_Str += THIS.Do.M_generate_assign(X_A); break;
                    case 1: // APPEND
                    R_Str += THIS.Do.M_generate_append(X_A); break;
                    // Every other value, listed here or not, reports message item 29 and the
                    // method returns the empty string.
                    case 2: // OUTPUT
                    case 3: // INPUT
                    case 13: // ASSERT
                    case 9: // FOR
                    case 4: // BREAK
                    case 5: // CONTINUE
                    case 7: // CASE
                    case 6: default: /* RETURN and other statements */ ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[C_Generator.First_localize_item + 29]); break;
                 } return R_Str;
            } catch (OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) { throw; } return ""; }
            finally { THIS.hard_link.Ref_dec_hard(); }
        }
        /// <summary>
        /// Builds one append statement: the destination is generated as a left side, then either
        /// ".Add(...)" for an array target or a string concatenation for anything else.
        /// </summary>
        public virtual string M_generate_append(Ref_obj X_A) // source or "NONE"?
        { string Res = ""; string Append = ""; string Source_str = "";
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            // F_is_left_side is saved, set only for the destination and restored in finally, so
            // later expression generation sees the outer value again.
            try { bool Tmp_left = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
                try { ((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;
                    Res += ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest);
                    // target is an array?
                } finally { ((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = Tmp_left; }
                if (((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_array())
                { Append = ".Add";
                    // A source that is the compiler's NONE constant, compared by reference, is
                    // replaced by M_gen_none_val for the destination's type.
                    if ((object)((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Var_arg.Obj == (object)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_NONE_c.Obj)
                    { Source_str = C_Generator.M_gen_none_val(((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr()); }
                    else { Source_str = C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source)); }
                    // For a destination type of kind 6 the value is narrowed with
                    // unchecked((byte)(...)), so an out-of-range value wraps instead of raising an
                    // overflow error.
                    if (((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj).F_Kind == 6 /*BYTE*/) { Source_str = "unchecked((byte)(" + C_Generator.M_remove_br(Source_str) + "))"; }
                    // With destination text a and source text v this gives F_spaces + "a.Add(v);".
                    Append = Append + "(" + Source_str + ");";
                    // as for set_obj in M_generate_assign: the object returned by a function call already holds its reference
                    if (((C_Expr)((C_Assign)X_A.Obj).F_Source.Obj).F_Operation == 2 && AL4_system.ArrayContains(new byte[] { 5, 7 }, ((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj).F_Kind) && !((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Is_weak()) { Append = Append + "\r\n" + ((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest) + ".get_obj(" + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest) + ".Count - 1).Ref_dec_hard();"; }
                    // Array appends return here; the string branch below is not reached.
                    Res += Append; return Res;
                }
                // string append, or char append
                if (((C_Generator)THIS.hard_link.Obj).F_close_br) { Append = " " + C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest));
                    Append = Append + " + " + C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source)) + ");"; ((C_Generator)THIS.hard_link.Obj.write).F_close_br = false; }
                else { Append = " += " + C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source)) + ";"; }
                // Without the flag, destination s and source t give F_spaces + "s += t;".
                Res += Append; return Res;
            } catch (OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) { throw; } return ""; }
            finally { THIS.hard_link.Ref_dec_hard(); }
        }
        /// <summary>
        /// Writes one line "AL4_system.Write(&lt;source&gt;);" to F_o; nothing is returned.
        /// </summary>
        public virtual void M_generate_output(Ref_obj X_A) { string R_Str = "";
            THIS.hard_link.Count += Ref_obj.HARD_REF; try { R_Str = C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Source)); ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "AL4_system.Write(" + R_Str + ");"); }
            catch (OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) { throw; } return; } finally { THIS.hard_link.Ref_dec_hard(); } }
        /// <summary>
        /// Emits the read for an input statement in one of three shapes chosen by the destination:
        /// none, kind 3, or any other type read through a temporary and Safe_convert.
        /// </summary>
        public virtual void M_generate_input(Ref_obj X_A)
        { string Tmp_name = ""; THIS.hard_link.Count += Ref_obj.HARD_REF;
            try
            { if (AL4_system.Is_none(((C_Assign)X_A.Obj).F_Dest)) // File is none: read console: no string to read.
                { ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "Console.ReadLine();"); return; }
                // Kind 3 reads straight into the destination; Null_to_EOF handles the null that
                // ReadLine returns at end of input.
                if (((C_Type)((C_Expr)((C_Assign)X_A.Obj).F_Dest.Obj).Do.M_Type_expr().Obj).F_Kind == 3) // STR //a = File.read()
                { ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest) + " = AL4_system.Null_to_EOF(Console.ReadLine());"); return; } // Char read is only 1 character. Null will be EOF (-1).
                // The temporary is named from the statement's line, e.g. F_Line 12 gives "tmp12".
                Tmp_name = "tmp" + AL4_system.Str(((C_Assign)X_A.Obj).F_Line);
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "string " + Tmp_name + ";");
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + Tmp_name + " = AL4_system.Null_to_EOF(Console.ReadLine());");
                // The destination text is added as a left side on its own line, then the line at
                // F_o.Count - 1, the one just added, is extended with " = Safe_convert(tmpN);".
                bool Tmp_left = ((C_Generator)THIS.hard_link.Obj).F_is_left_side;
                try { ((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = true;
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + THIS.Do.M_gen_expr(((C_Assign)X_A.Obj).F_Dest)); // x =
                } finally { ((C_Generator)THIS.hard_link.Obj.write).F_is_left_side = Tmp_left; }
                // If type is not string, we have to convert ...Safe_convert(txt_file_name);
                ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1,
                     ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " = Safe_convert(" + Tmp_name + ");"); // x = ...Safe_convert(<str>).
            } catch (OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) { throw; } return; }
            finally { THIS.hard_link.Ref_dec_hard(); }
        }
        /// <summary>
        /// Jumps to "Brk_" plus the enclosing loop's F_Total_stmt, e.g. 14 gives "goto Brk_14;".
        /// </summary>
        public virtual void M_generate_break(Ref_obj X_Br) // For and While loops.. Label required per loop but not for while
        { try { ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "goto Brk_" + AL4_system.Str(((C_For)((C_For)X_Br.Obj).F_Loop_.Obj).F_Total_stmt) + ";"); }
            catch (OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) { throw; } return; } }
        /// <summary>
        /// Jumps to the continue label stored on the enclosing loop.
        /// </summary>
        public virtual void M_generate_cont(Ref_obj X_Cont)
        { try { ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "goto " + ((C_For)((C_For)X_Cont.Obj).F_Loop_.Obj).F_Continue_label + ";"); }
            catch (OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) { throw; } return; } }
        /// <summary>
        /// Chooses between "return;" and "return RESULT;" by whether the current function's
        /// F_Result is none.
        /// </summary>
        public virtual void M_generate_return(Ref_obj X_Ret) { 
            try { if (AL4_system.Is_none(((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Result)) { // return NONE = return; === { };
                        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "return;"); return; }
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "return RESULT;"); } 
            catch (OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) { throw; } return; } }    
        /// <summary>
        /// Emits branch X_Index of case X_Sw, then, by recursion on X_Index + 1, the remaining
        /// branches, each nested inside the previous branch's "else { ... }" with four more spaces.
        /// </summary>
        public virtual void M_gen_sequential_case(Ref_obj X_Sw, int X_Index)
        { if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) { throw new TooDeepRecursionException(); }
            // The depth check throws before the increment and outside the try, so this call's
            // finally does not decrement; the caller's TooDeepRecursionException handler reports
            // it.
            ++AL4_system.Recursion_counter; string Condition = ""; bool Extra_if = false; string Cnt = "";
            // First check cnt (later than in AL4) no pure elif in C#
            THIS.hard_link.Count += Ref_obj.HARD_REF;
            // Example: branches a, b and ELSE give "if (a) {...}", then "else {" holding "if (b)
            // {...}" and "else {" holding the ELSE block, closed by two "}" lines.
            try
            { if (((C_Statement)((C_Case)X_Sw.Obj).F_Block_.get_obj(X_Index).Obj).F_Work != 8) // ELSE
                { Condition = THIS.Do.M_gen_expr(((C_Case)AL4_system.As_obj(((C_Case)X_Sw.Obj).F_Block_.get_obj(X_Index), C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition);
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "if (" + C_Generator.M_remove_br(Condition) + ") {"); Extra_if = true; }
                // Profiling counters are added only when F_use_profiler is contained in "BA" and
                // the compiler is not in final mode.
                if ("BA".Contains(((C_Generator)THIS.hard_link.Obj).F_use_profiler) && !((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Final) {
                     // M_make_cnt writes the counter test before the branch body and returns the
                     // counter's name.
                     Cnt = THIS.Do.M_make_cnt(((C_Statement)((C_Case)X_Sw.Obj).F_Block_.get_obj(X_Index).Obj).F_Line); }
                THIS.Do.M_generate_block(((C_Case)AL4_system.As_obj(((C_Case)X_Sw.Obj).F_Block_.get_obj(X_Index), C_Case.NoneObj_C_Case.hard_link).Obj).F_Block_);
                // After the body a second inc_cnt on the same counter pair is written.
                if (!"".Equals(Cnt))
                { ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "  AL4_system.inc_cnt(ref CNT_" + Cnt);
                    ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", ref CNT1_" + Cnt + ");"); }
                if (Extra_if) { ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "}"); }
                // The last branch ends the chain without an else.
                if (X_Index >= ((C_Case)X_Sw.Obj).F_Block_.Count - 1) { return; }
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "else {");
                // F_line_current_statement points at the first line of the else body during the
                // nested call and is restored afterwards, as is F_spaces.
                int Tmp_line = ((C_Generator)THIS.hard_link.Obj).F_line_current_statement;
                try
                { ((C_Generator)THIS.hard_link.Obj.write).F_line_current_statement = ((C_Generator)THIS.hard_link.Obj).F_o.Count;
                    string Tmp_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces;
                    try { ((C_Generator)THIS.hard_link.Obj.write).F_spaces = ((C_Generator)THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4);
                        THIS.Do.M_gen_sequential_case(X_Sw, X_Index + 1);
                    } finally { ((C_Generator)THIS.hard_link.Obj.write).F_spaces = Tmp_spaces; }
                } finally { ((C_Generator)THIS.hard_link.Obj.write).F_line_current_statement = Tmp_line; }
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "}");

            } catch (OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) { throw; } return; }
            catch (TooDeepRecursionException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) { throw; } return; }
            finally { THIS.hard_link.Ref_dec_hard(); --AL4_system.Recursion_counter; }
        }
        /// <summary>
        /// Creates one profiling counter pair for a source line and returns its name.
        /// </summary>
        public virtual string M_make_cnt(int X_line)
        {   string R_Str = "";  string AL4_cnt = "";
            // F_cnt_int grows on every call, so two counters on the same line still get distinct
            // names.
            try { ((C_Generator)THIS.hard_link.Obj.write).F_cnt_int = ((C_Generator)THIS.hard_link.Obj).F_cnt_int + 1;
                // Example: F_Final_name "Main", X_line 9 and F_cnt_int 3 give "Main_Line10__3";
                // the line is shown one-based.
                AL4_cnt = ((C_Fun)((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_fun.Obj).F_Final_name + "_Line" +
                    AL4_system.Str(X_line + 1) + "__" + AL4_system.Str(((C_Generator)THIS.hard_link.Obj).F_cnt_int);
                ((C_Generator)THIS.hard_link.Obj).F_o.Insert(((C_Generator)THIS.hard_link.Obj).F_line_with_cnt, "public static long CNT1_" + AL4_cnt + ";");
                ((C_Generator)THIS.hard_link.Obj).F_o.Insert(((C_Generator)THIS.hard_link.Obj).F_line_with_cnt, "public static long CNT_" + AL4_cnt + ";");
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "if (AL4_system.inc_cnt(ref CNT_" + AL4_cnt);
                ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", ref CNT1_" + AL4_cnt + ") == 0)");
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(((C_Generator)THIS.hard_link.Obj).F_spaces + "{ }");
                // Both static long declarations went in at F_line_with_cnt, the CNT one inserted
                // second at that index, and the call site got "if (AL4_system.inc_cnt(ref
                // CNT_<name>, ref CNT1_<name>) == 0)" followed by an empty "{ }".
                R_Str = AL4_cnt;
                return R_Str;
            } catch (OutOfMemoryException e) { AL4_system.Any_exception(e); if (AL4_system.Recursion_counter > 1) { throw; } return ""; }
        }
    }
}
