/*
 * Turns a parsed case statement into C# source lines appended to the generator's output list F_o,
 * indented by the shared F_spaces prefix. M_gen_case picks the form from the condition's type
 * kind: an if/else, a string dispatch, or a direct switch. For the string form,
 * M_gen_calc_str_index first writes code that maps the string to a branch number, then M_gen_case
 * switches on that number. For the direct switch, M_gen_switch_int_enum_cases writes the case
 * labels and bodies. Every method changes F_spaces only inside try/finally, so indentation is
 * restored even when a nested generator throws.
 */
#pragma warning disable 0219
using System;
using System.Linq;
using AL4;
namespace AL4_project {
public partial class Methods_C_Generator : Methods_AL4_object {
  /// <summary>
  /// X_Sw must hold a C_Case whose F_Block_ lists branch statements in source order; a branch with
  /// F_Work 8 is emitted as the else or default part.
  /// </summary>
  public virtual void M_gen_case(AL4.Ref_obj X_Sw) {
    string v_cnt = "";
    string v_loop_target = "";
    Ref_obj v_line = C_Statement.NoneObj_C_Statement.hard_link;

    // Takes a hard reference on this object for the whole call; the outer finally releases it, so
    // every exit path stays balanced.
    THIS.hard_link.Count += Ref_obj.HARD_REF;
    try {
      try {
        // A case without a condition is handed to M_gen_sequential_case, and no braces are written
        // here.
        if (AL4_system.Is_none(((C_Case) X_Sw.Obj).F_Condition)) {
          THIS.Do.M_gen_sequential_case(X_Sw, 0);
          return; // HAPEND
        }
        int v_i; int v_j;
        string v_tgt; string v_inx;
        // The closing brace after this switch is written for every kind, including kind 7, which
        // adds nothing before it.
        switch (((C_Type) ((C_Expr) ((C_Case) X_Sw.Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind) {
          // Kind 0 becomes a plain if: the first branch is the then part and a trailing F_Work 8
          // branch becomes the else part.
          case 0:
            ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "if (" + C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_Case) X_Sw.Obj).F_Condition)) + ") {");
            // If the first branch is itself the F_Work 8 branch, no then-body is written, which
            // leaves an empty if block.
            if (((C_Statement) ((C_Case) X_Sw.Obj).F_Block_.get_obj(0).Obj).F_Work != 8) {
              if ("BA".Contains(((C_Generator) THIS.hard_link.Obj).F_use_profiler) && ! ((C_Compiler) ((C_Generator) THIS.hard_link.Obj).F_Comp.Obj).F_Final) {
                v_tgt = ((C_Generator) THIS.hard_link.Obj).F_spaces;
                try {
                  ((C_Generator) THIS.hard_link.Obj.write).F_spaces = ((C_Generator) THIS.hard_link.Obj).F_spaces + "  /**/";
                  v_cnt = THIS.Do.M_make_cnt(((C_Statement) ((C_Case) X_Sw.Obj).F_Block_.get_obj(0).Obj).F_Line);
                } finally {
                  ((C_Generator) THIS.hard_link.Obj.write).F_spaces = v_tgt;
                }
              }
              THIS.Do.M_generate_block(((C_Statement) ((C_Case) X_Sw.Obj).F_Block_.get_obj(0).Obj).F_Block_);
              // A non-empty counter name N yields the line "AL4_system.inc_cnt(ref CNT_N, ref
              // CNT1_N);". It is built by adding the first half and then appending the rest to the
              // last line of F_o.
              if ("".Equals(v_cnt) == false) {
                ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "  AL4_system.inc_cnt(ref CNT_" + v_cnt);
                ((C_Generator) THIS.hard_link.Obj.write).F_o.set_str(((C_Generator) THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator) THIS.hard_link.Obj).F_o.get_str( ((C_Generator) THIS.hard_link.Obj).F_o.Count - 1 ) + ", ref CNT1_" + v_cnt + ");");
              }
            }
            // Only the last branch is checked for the else part, so any branches between the first
            // and the last are not emitted in this form.
            if (((C_Statement) ((C_Case) X_Sw.Obj).F_Block_.get_obj(((C_Case) X_Sw.Obj).F_Block_.Count - 1).Obj).F_Work == 8) {
              ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "} else {");
              v_cnt = "";
              if ("BA".Contains(((C_Generator) THIS.hard_link.Obj).F_use_profiler) && ! ((C_Compiler) ((C_Generator) THIS.hard_link.Obj).F_Comp.Obj).F_Final) {
                v_inx = ((C_Generator) THIS.hard_link.Obj).F_spaces;
                try {
                  ((C_Generator) THIS.hard_link.Obj.write).F_spaces = ((C_Generator) THIS.hard_link.Obj).F_spaces + "  /**/";
                  v_cnt = THIS.Do.M_make_cnt(((C_Statement) ((C_Case) X_Sw.Obj).F_Block_.get_obj(((C_Case) X_Sw.Obj).F_Block_.Count - 1).Obj).F_Line);
                } finally {
                  ((C_Generator) THIS.hard_link.Obj.write).F_spaces = v_inx;
                }
              }
              THIS.Do.M_generate_block(((C_Statement) ((C_Case) X_Sw.Obj).F_Block_.get_obj(((C_Case) X_Sw.Obj).F_Block_.Count - 1).Obj).F_Block_);
              if ("".Equals(v_cnt) == false) {
                ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "  AL4_system.inc_cnt(ref CNT_" + v_cnt);
                ((C_Generator) THIS.hard_link.Obj.write).F_o.set_str(((C_Generator) THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator) THIS.hard_link.Obj).F_o.get_str( ((C_Generator) THIS.hard_link.Obj).F_o.Count - 1 ) + ", ref CNT1_" + v_cnt + ");");
              }
            }
            break;
          case 3:
            {
              v_loop_target = AL4_system.Str(((C_Case) X_Sw.Obj).F_Line) + "_" + AL4_system.Str(((C_Generator) THIS.hard_link.Obj).F_case_count);
              ((C_Generator) THIS.hard_link.Obj.write).F_case_count = ((C_Generator) THIS.hard_link.Obj).F_case_count + 1;
              // The inline index is added only when it holds digits, which keeps the names
              // distinct when the same source line is generated more than once.
              if (C_Generator.M_has_digits(((C_Case) X_Sw.Obj).F_Inline_index)) {
                v_loop_target = v_loop_target + "_" + ((C_Case) X_Sw.Obj).F_Inline_index;
              }
              ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "int tmp" + v_loop_target + " = -1;");
              ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "string str" + v_loop_target + " = " + THIS.Do.M_gen_expr(((C_Case) X_Sw.Obj).F_Condition) + ";");
              // This writes code that sets tmp to a branch number. The numbers are positions in
              // F_Block_, the same v_j used for the case labels below, so both loops must walk
              // F_Block_ in the same order.
              THIS.Do.M_gen_calc_str_index(X_Sw, v_loop_target);
              ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "switch (tmp" + v_loop_target + ") {");
              // When no string matches, tmp stays -1. Labels run from 0 upward, so control falls
              // to the default label if there is one, or skips the switch.
              for (v_i = ((C_Case) X_Sw.Obj).F_Block_.Count, v_j = 0; v_j < v_i; v_j++) {
                AL4_object.Object_assign_hard(ref v_line, ((C_Case) X_Sw.Obj).F_Block_.get_obj(v_j).Obj);
                // This countdown appears in every loop here. When the global activity counter
                // drops below zero, check_long_operation is called.
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
                  AL4_system.check_long_operation();
                }
                if (((C_Statement) v_line.Obj).F_Work != 8) {
                  ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "case " + AL4_system.Str(v_j) + ":");
                }
                else {
                  ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "default:");
                }
                // Branch bodies are indented 8 spaces past the switch line; the outer F_spaces is
                // saved and restored in finally.
                v_tgt = ((C_Generator) THIS.hard_link.Obj).F_spaces;
                try {
                  ((C_Generator) THIS.hard_link.Obj.write).F_spaces = ((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(8);
                  v_cnt = "";
                  if ("BA".Contains(((C_Generator) THIS.hard_link.Obj).F_use_profiler) && ! ((C_Compiler) ((C_Generator) THIS.hard_link.Obj).F_Comp.Obj).F_Final) {
                    v_inx = ((C_Generator) THIS.hard_link.Obj).F_spaces;
                    try {
                      ((C_Generator) THIS.hard_link.Obj.write).F_spaces = ((C_Generator) THIS.hard_link.Obj).F_spaces + "  /**/";
                      v_cnt = THIS.Do.M_make_cnt(((C_Statement) v_line.Obj).F_Line);
                    } finally {
                      ((C_Generator) THIS.hard_link.Obj.write).F_spaces = v_inx;
                    }
                  }
                  THIS.Do.M_generate_block(((C_Statement) v_line.Obj).F_Block_);
                  if ("".Equals(v_cnt) == false) {
                    ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "  AL4_system.inc_cnt(ref CNT_");
                    ((C_Generator) THIS.hard_link.Obj.write).F_o.set_str(((C_Generator) THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator) THIS.hard_link.Obj).F_o.get_str( ((C_Generator) THIS.hard_link.Obj).F_o.Count - 1 ) + v_cnt + ", ref CNT1_" + v_cnt + ");");
                  }
                  // No break is written when the body's last statement is a jump, because the jump
                  // already leaves the case section.
                  if (((C_Statement) ((C_Statement) v_line.Obj).F_Block_.get_obj(((C_Statement) v_line.Obj).F_Block_.Count - 1).Obj).Do.M_Is_jump() == false) {
                    ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "break;");
                  }
                } finally {
                  ((C_Generator) THIS.hard_link.Obj.write).F_spaces = v_tgt;
                }
              }
            }
            break;
          // For these kinds the condition value is switched on directly, and the labels come from
          // the branch values.
          case 1: case 4: case 6:
            ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "switch (" + THIS.Do.M_gen_expr(((C_Case) X_Sw.Obj).F_Condition) + ") {");
            THIS.Do.M_gen_switch_int_enum_cases(X_Sw);
            break;
          case 7:
            break;
        }
        ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "}");
      } catch (System.OutOfMemoryException v_exa) {
        // On running out of memory, the exception is reported. It is rethrown only when
        // Recursion_counter is above 1; otherwise the method returns without writing the closing
        // brace.
        AL4_system.Any_exception(v_exa);
        if (AL4_system.Recursion_counter > 1) {
          throw ;
        }
        return; // HAPEND
      }

    } finally {
      // Releases the reference taken at entry and the hard link held in v_line, which starts as
      // the none statement's link so the release is valid even if no branch was visited.
      THIS.hard_link.Ref_dec_hard();
      v_line.Ref_dec_hard();
    }
  }

  /// <summary>
  /// X_T is the suffix from M_gen_case, naming the strX_T input variable and the tmpX_T result
  /// variable that this method's emitted code reads and writes.
  /// </summary>
  public virtual void M_gen_calc_str_index(AL4.Ref_obj X_Sw, string X_T) {
    DynAStr v4Sc = new DynAStr();
    DynAInt v4Ints = new DynAInt();
    Ref_obj v_line = C_Statement.NoneObj_C_Statement.hard_link;
    Ref_obj v_enumc = C_Var.NoneObj_C_Var.hard_link;
    string v_symbol = "";

    try {
      ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "switch ((str" + X_T + " + (char)0)[0]) {");
      v4Sc.Delete_range(0, int.MaxValue);
      v4Ints.Delete_range(0, int.MaxValue);
      // The loops flatten all values into parallel lists: v4Sc holds each value's string and
      // v4Ints holds the index of the branch it belongs to.
      for (int v_i = ((C_Case) X_Sw.Obj).F_Block_.Count, v_j = 0; v_j < v_i; v_j++) {
        AL4_object.Object_assign_hard(ref v_line, ((C_Case) X_Sw.Obj).F_Block_.get_obj(v_j).Obj);
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
          AL4_system.check_long_operation();
        }
        for (int v_i1 = ((C_Case) AL4_system.As_obj(v_line, C_Case.NoneObj_C_Case.hard_link).Obj).F_Values.Count, v_j1 = 0; v_j1 < v_i1; v_j1++) {
          AL4_object.Object_assign_hard(ref v_enumc, ((C_Case) AL4_system.As_obj(v_line, C_Case.NoneObj_C_Case.hard_link).Obj).F_Values.get_obj(v_j1).Obj);
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
            AL4_system.check_long_operation();
          }
          v4Sc.Add(((C_Var) v_enumc.Obj).F_Str_c);
          v4Ints.Add(v_j);
        }
      }
      for (int v_i2 = v4Sc.Count, v_j2 = 0; v_j2 < v_i2; v_j2++) {
        v_symbol = v4Sc.get_str(v_j2);
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
          AL4_system.check_long_operation();
        }
        // A slot set to -1 was already emitted under an earlier label with the same first
        // character, so it gets no label of its own; duplicate labels would not compile.
        if (v4Ints.get_int(v_j2) >= 0) {
          ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "case " + C_Generator.M_as_char(v_symbol) + ": // case " + AL4_system.Str(((C_Generator) THIS.hard_link.Obj).F_total_case));
          ((C_Generator) THIS.hard_link.Obj.write).F_total_case = ((C_Generator) THIS.hard_link.Obj).F_total_case + 1;
          // The value made of a single NUL also matches the empty string, because both have '\0'
          // as their first character after the append above.
          if (((char)0 + "").Equals(v_symbol) == false) {
            ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "if (str" + X_T + " == " + C_Generator.M_remove_br(C_Generator.M_as_str(v_symbol)) + ") tmp" + X_T + " = " + AL4_system.Str(v4Ints.get_int(v_j2)) + ";");
          }
          else {
            ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "if (str" + X_T + " == " + '"' + "\\0" + '"' + " || str" + X_T + " == " + '"' + '"' + ") tmp" + X_T + " = " + AL4_system.Str(v4Ints.get_int(v_j2)) + ";");
          }
          // Later values with the same first character join this label as else-if tests. Values
          // "ab"→0, "ac"→1, "x"→2 give case 'a' testing "ab" then "ac", mark slot 1 as -1, then
          // give case 'x'. With identical strings, the earlier one wins.
          for (int v_j3 = v_j2 + 1, v_3 = v4Sc.Count - 1 + 1; v_j3 < v_3; v_j3++) {
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
              AL4_system.check_long_operation();
            }
            if (AL4_system.Single_symbol(v4Sc.get_str(v_j3), 0).Equals(AL4_system.Single_symbol(v_symbol, 0))) {
              ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "else if (str" + X_T + " == " + C_Generator.M_as_str(v4Sc.get_str(v_j3)) + ") tmp" + X_T + " = " + AL4_system.Str(v4Ints.get_int(v_j3)) + ";");
              v4Ints.set_int(v_j3, -1);
            }
          }
          ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "break;");
        }
      }
      ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "}");

    } catch (System.OutOfMemoryException v_exa) {
      AL4_system.Any_exception(v_exa);
      if (AL4_system.Recursion_counter > 1) {
        throw ;
      }
      return; // HAPEND
    }

    finally {
      // Both lists are emptied on every exit, and the hard links taken in the loops are released.
      v4Sc.Clear();
      v4Ints.Clear();
      v_line.Ref_dec_hard();
      v_enumc.Ref_dec_hard();
    }
  }

  /// <summary>
  /// Writes the labels and bodies inside a switch already opened by the caller; the caller writes
  /// the closing brace.
  /// </summary>
  public virtual void M_gen_switch_int_enum_cases(Ref_obj X_Sw) {
    Ref_obj v_line = C_Statement.NoneObj_C_Statement.hard_link;
    Ref_obj v_acase = C_Case.NoneObj_C_Case.hard_link;
    Ref_obj v_enum = C_Var.NoneObj_C_Var.hard_link;
    int v_intc1 = 0;
    string v_end = "";

    THIS.hard_link.Count += Ref_obj.HARD_REF;
    try {

      for (int v_i = ((C_Case) X_Sw.Obj).F_Block_.Count, v_j = 0; v_j < v_i; v_j++) {
        AL4_object.Object_assign_hard(ref v_line, ((C_Case) X_Sw.Obj).F_Block_.get_obj(v_j).Obj);
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
          AL4_system.check_long_operation();
        }
        AL4_object.Object_assign_hard(ref v_acase, AL4_system.As_obj(v_line, C_Case.NoneObj_C_Case.hard_link).Obj);
        // A branch with F_Work 7 and listed values gets one label per value, taken from each
        // value's F_Int_c.
        if (((C_Case) v_acase.Obj).F_Work == 7 && ((C_Case) v_acase.Obj).F_Values.Count > 0) {
          for (int v_i1 = ((C_Case) AL4_system.As_obj(v_line, C_Case.NoneObj_C_Case.hard_link).Obj).F_Values.Count, v_j1 = 0; v_j1 < v_i1; v_j1++) {
            AL4_object.Object_assign_hard(ref v_enum, ((C_Case) AL4_system.As_obj(v_line, C_Case.NoneObj_C_Case.hard_link).Obj).F_Values.get_obj(v_j1).Obj);
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
              AL4_system.check_long_operation();
            }
            ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "case " + AL4_system.Str(((C_Var) v_enum.Obj).F_Int_c) + ":");
          }
        }
        // A branch with F_Work 7 and no values is a range: every integer from Range1 to Range2
        // inclusive gets a label. For 3..5, the labels are case 3, case 4 and case 5. If Range2 is
        // below Range1, no labels are written.
        if (((C_Case) v_acase.Obj).F_Work == 7 && ((C_Case) v_acase.Obj).F_Values.Count == 0) {
          v_intc1 = ((C_Var) ((C_Expr) ((C_Case) v_acase.Obj).F_Range1.Obj).F_Var_arg.Obj).F_Int_c;
          int v_2 = ((C_Var) ((C_Expr) ((C_Case) v_acase.Obj).F_Range2.Obj).F_Var_arg.Obj).F_Int_c;
          for (int v_i3 = v_intc1, v_j3 = v_2 + 1; v_i3 < v_j3; v_i3++) {
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
              AL4_system.check_long_operation();
            }
            ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "case " + AL4_system.Str(v_i3) + ":");
          }
        }
        // The F_Work 8 branch gets the default label and then its body, the same as other
        // branches.
        if (((C_Statement) v_line.Obj).F_Work == 8) {
          ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(4) + "default:");
        }
        {
          string v_tgt = ((C_Generator) THIS.hard_link.Obj).F_spaces;
          try {
            ((C_Generator) THIS.hard_link.Obj.write).F_spaces = ((C_Generator) THIS.hard_link.Obj).F_spaces + C_Generator.M_sp(8);
            if ("BA".Contains(((C_Generator) THIS.hard_link.Obj).F_use_profiler) && ! ((C_Compiler) ((C_Generator) THIS.hard_link.Obj).F_Comp.Obj).F_Final) {
              string v_inx = ((C_Generator) THIS.hard_link.Obj).F_spaces;
              try {
                ((C_Generator) THIS.hard_link.Obj.write).F_spaces = ((C_Generator) THIS.hard_link.Obj).F_spaces + "  /**/";
                v_end = THIS.Do.M_make_cnt(((C_Statement) v_line.Obj).F_Line);
              } finally {
                ((C_Generator) THIS.hard_link.Obj.write).F_spaces = v_inx;
              }
            }
            THIS.Do.M_generate_block(((C_Statement) v_line.Obj).F_Block_);
            if ("".Equals(v_end) == false) {
              ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "  AL4_system.inc_cnt(ref CNT_" + v_end);
              ((C_Generator) THIS.hard_link.Obj.write).F_o.set_str(((C_Generator) THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator) THIS.hard_link.Obj).F_o.get_str( ((C_Generator) THIS.hard_link.Obj).F_o.Count - 1 ) + ", ref CNT1_" + v_end + ");");
            }
            // A break is written when the body is empty or does not end in a jump, so no case
            // section falls through.
            if ((((C_Statement) v_line.Obj).F_Block_.Count == 0) || (((C_Statement) ((C_Statement) v_line.Obj).F_Block_.get_obj(((C_Statement) v_line.Obj).F_Block_.Count - 1).Obj).Do.M_Is_jump() == false)) {
              ((C_Generator) THIS.hard_link.Obj.write).F_o.Add(((C_Generator) THIS.hard_link.Obj).F_spaces + "break;");
            }
          } finally {
            ((C_Generator) THIS.hard_link.Obj.write).F_spaces = v_tgt;
          }
        }
      }
    } catch (System.OutOfMemoryException v_exa) {
      AL4_system.Any_exception(v_exa);
      if (AL4_system.Recursion_counter > 1) {
        throw ;
      }
      return; // HAPEND
    }

    finally {
      // Releases the reference to this object taken at entry and the hard links held by the loop
      // variables.
      THIS.hard_link.Ref_dec_hard();
      v_line.Ref_dec_hard();
      v_acase.Ref_dec_hard();
      v_enum.Ref_dec_hard();
    }
  }

}
}
#pragma warning restore 0219
