/*
 * Emits C# source text for one "for" statement into the generator's output list F_o. The generated
 * code is an infinite while loop, a counted range loop or an index loop over an array, and it
 * loads the current element when an array is iterated. The body is generated between a temporary
 * marker line so that a list-temps cleanup call can be inserted at the top of each iteration.
 * Continue and break labels and optional profiler counters are emitted around the body. The
 * statement is kept on F_nesting_for while its body is generated, and F_list_temps_used is saved
 * on entry and restored on exit so nested loops do not disturb the outer value.
 */
using System;
using AL4;

namespace AL4_project
{
  public partial class Methods_C_Generator:Methods_AL4_object
  {
    public virtual void M_generate_for
      (                     // Generate "for" statement
      Ref_obj X_F
      )
    {
      bool Tempb = false;
      string Tempstr = "";
      string Tempstr1 = "";
      string Temp_I = "";
      string Temp_J = "";
      string Tempstr2 = "";
      string Tempstr3 = "";
      string Temp_cnt = "";
      int I = 0;
      int TempI = 0;
      // Takes a hard reference on this object for the whole call; the outer finally releases it
      // with Ref_dec_hard even on return or exception.
      THIS.hard_link.Count += Ref_obj.HARD_REF;
      try
      {
        // Saves the outer list-temps flag; it is cleared here so that, after the body, the flag
        // reports only temps used inside this loop's body.
        var Temp2 = THIS.F_list_temps_used;
        try
        {
((C_Generator)THIS.write).F_list_temps_used = false;
          ((C_Generator)THIS.write).F_nesting_for.Add(X_F);
          // Unrolling happens only when the statement asks for it with a non-negative factor and
          // the compiler's optimization set contains "U"; in that case M_unroll_for produces all
          // output.
          if (((C_For)X_F.Obj).F_Unroll && ((C_For)X_F.Obj).F_Unroll_factor >= 0
          && ((C_Compiler)THIS.F_Comp.Obj).F_Optimizations.Contains("U"))
          {
            THIS.Do.M_unroll_for(X_F);
THIS.F_nesting_for.Remove(X_F);
            return;
          }
          if (((C_For)X_F.Obj).F_Infinite)
          {
            // Tempb marks an infinite loop, which later suppresses the continue label and forces
            // the break label.
            Tempb = true;
            ((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+"while (true) {");
          }
          else      // If not Infinite
          {
            Tempstr = ((C_Var)(((C_For)X_F.Obj).F_Var.Obj)).Do.M_Final_name();
            // For loop variables of type kind 4 or 6, a "(byte)" cast is placed before from/to in
            // the plain ascending loop header.
            if (AL4_system.ArrayContains(new byte[]{6,4},(
            (C_Type)((C_Var)(((C_For)X_F.Obj).F_Var.Obj)).F_Type_.Obj).F_Kind))
            {
              Tempstr1 = "(byte)";
            }
            // A replaced variable is written under its replacement's final name.
            if (((C_Var)(((C_For)X_F.Obj).F_Var.Obj)).F_Replaced)
            {        // If variable is replaced
              Tempstr =
              ((C_Var)(((C_Var)(((C_For)X_F.Obj).F_Var.Obj)).F_Replace_to_.Obj)).Do.M_Final_name();
            }
            ((C_Generator)THIS.write).F_total_for = THIS.F_total_for+1;
            // Temp_I makes the generated from/to/count/Cont names unique. With statement number 3
            // and loop total 1 it is "_3_1", which gives Temp_J "idx_3_1_1".
            Temp_I = "_"+AL4_system.Str(((C_For)X_F.Obj).F_Total_stmt)+
            "_"+AL4_system.Str(THIS.F_total_for);
            Temp_J = "idx"+Temp_I+"_"+AL4_system.Str(THIS.F_total_for);
            ((C_For)X_F.Obj.write).F_Index_var = Temp_J;
            if (!AL4_system.Is_none(((C_For)X_F.Obj).F_Range1))
            {   // If for range
              // The range bounds are first stored in locals, so each bound expression is evaluated
              // once. When an array is iterated, the start is clamped to a valid index.
              Tempstr2 = "int from"+Temp_I+" = ";
              if (!AL4_system.Is_none(((C_For)X_F.Obj).F_Array) &&
                  ((C_For)X_F.Obj).F_Downto)
              {
                Tempstr2 = Tempstr2+C_Generator.M_min_max("imin",C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range1)),
                THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".Count-1")+";";
              }
              else if (!AL4_system.Is_none(((C_For)X_F.Obj).F_Array))
              {
                Tempstr2 = Tempstr2+C_Generator.M_min_max("imax",C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range1)),
                "0")+";";
              }
              else
              {
                Tempstr2 = Tempstr2+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range1))+";";
              }
              ((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+Tempstr2);
              // The end bound is inclusive: it is moved one step past the limit (to-- for downto,
              // to++ otherwise) so the header can use a strict comparison. Range 1..5 yields
              // "to_3_1 = 5; to_3_1++;" and the test "< to_3_1", which runs 1 through 5.
              Tempstr3 = "int to"+Temp_I+" = ";
              if (!AL4_system.Is_none(((C_For)X_F.Obj).F_Array) &&
                  ((C_For)X_F.Obj).F_Downto)
              {
                Tempstr3 = Tempstr3+C_Generator.M_min_max("imax",C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range2)),
                "0")+
                "; to"+Temp_I+"--;";
                ((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+Tempstr3);
                ((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+"for (int "+Temp_J+" = from"+Temp_I
                  +"; "+Temp_J+" > to"+Temp_I+"; "+Temp_J+"--) {");
              }
              else if (((C_For)X_F.Obj).F_Downto)
              {
                // A downto range without an array counts the loop variable itself from "from" down
                // to the adjusted "to".
                Tempstr3 = Tempstr3+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range2))+
                "; to"+Temp_I+"--;";
                ((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+Tempstr3);
                ((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+"for ("+Tempstr
                  +" = from"+Temp_I+"; "+Tempstr+" > to"+Temp_I+"; "+Tempstr+"--) {");
              }
              else if (!AL4_system.Is_none(((C_For)X_F.Obj).F_Array))
              {
                Tempstr3 = Tempstr3+C_Generator.M_min_max("imin",C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range2)),
                THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".Count-1")+
                "; to"+Temp_I+"++;";
                ((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+Tempstr3);
                ((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+"for (int "+Temp_J+" = from"+Temp_I
                  +"; "+Temp_J+" < to"+Temp_I+"; "+Temp_J+"++) {");
              }
              else
              {
                // A plain ascending range uses the loop variable directly as the counter; it is
                // the only header that receives the byte cast.
                Tempstr3 = Tempstr3+C_Generator.M_remove_br(THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Range2))+ 
                "; to"+Temp_I+"++;";
                ((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+Tempstr3);
                ((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+"for ("+Tempstr
                  +" = "+Tempstr1+" from"+Temp_I+"; "+Tempstr+
                  " < "+Tempstr1+"to"+Temp_I+"; "+Tempstr+"++) {");
              }
            }
            else                // For array
            {
              ((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+"int count"+Temp_I+" = "+THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".Count;");
              ((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+"for (int "+Temp_J+" = 0; "+Temp_J+" < count"+Temp_I+"; "+Temp_J+"++) {");
            }
            // When an array is present, the first statement of the body assigns the element at
            // index Temp_J to the loop variable. The getter is chosen by the type kind of the
            // array expression.
            if (!AL4_system.Is_none(((C_For)X_F.Obj).F_Array))
            {            // If for array
              switch (((C_Type)((C_Expr)(((C_For)X_F.Obj).F_Array.Obj)).Do.M_Type_expr().Obj).F_Kind)
              {
              // Kinds 5 and 7 are assigned through Object_assign_hard rather than a plain
              // assignment.
              case 5:
              case 7:
((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+C_Generator.M_sp(4)+"AL4_object.Object_assign_hard(ref "+
                Tempstr+", "+THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+
                ".get_obj("+Temp_J+").Obj);");
                break;
              case 4:
              case 6:
((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+C_Generator.M_sp(4)+Tempstr+" = "+
                THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".get_byte("+Temp_J+");");
                break;
              case 0:          // Boolean
((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+C_Generator.M_sp(4)+Tempstr+" = "+
                THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".get_bool("+Temp_J+");");
                break;
              case 1:          // Integer
((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+C_Generator.M_sp(4)+Tempstr+" = "+
                THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".get_int("+Temp_J+");");
                break;
              case 2:          // Real
((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+C_Generator.M_sp(4)+Tempstr+" = "+
                THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".get_real("+Temp_J+");");
                break;
              case 3:          // String
((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+C_Generator.M_sp(4)+Tempstr+" = "+
                THIS.Do.M_gen_expr(((C_For)X_F.Obj).F_Array)+".get_str("+Temp_J+");");
                break;
              }
            }
          }
          // Unless $NOLONGOP is defined, each iteration decrements the global activity counter and
          // calls the long-operation check. The localized warning is printed only once per
          // generator because F_warning_nolongop latches.
          if (!((C_Compiler)THIS.F_Comp.Obj).F_Defined_name.Contains("$NOLONGOP"))
          {       // If not debugging
            if (!THIS.F_warning_nolongop)
            {
              ((C_Generator)THIS.write).F_warning_nolongop = true;
              AL4_system.Write(AL4_system.Localize_str[30+C_Generator.First_localize_item]+'\r'+'\n');
            }
((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+C_Generator.M_sp(4)+"if (--AL4_system.global_activity_counter < 0)");
((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+C_Generator.M_sp(8)+"AL4_system.check_long_operation();");
          }
          if ("LA".Contains(THIS.F_use_profiler)
          && !((C_Compiler)THIS.F_Comp.Obj).F_Final)
          {
            Tempstr2 = THIS.F_spaces;
            try
            {
((C_Generator)THIS.write).F_spaces = THIS.F_spaces+"  /**/";
              Temp_cnt = THIS.Do.M_make_cnt(((C_For)X_F.Obj).F_Line);
            }
            finally
            {
((C_Generator)THIS.write).F_spaces = Tempstr2;
            }
          }
          I = THIS.F_o.Count;
((C_Generator)THIS.write).F_o.Add("//***");
          ((C_For)X_F.Obj.write).F_Continue_label = "Cont"+Temp_I;
          // The continue label is set before the body so that continue statements inside can refer
          // to it.
          THIS.Do.M_generate_block(((C_For)X_F.Obj).F_Block_);
          // The increment call is built in two steps, by appending the second counter argument to
          // the line just added.
          if (!"".Equals(Temp_cnt))
          {
((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+"  AL4_system.inc_cnt(ref CNT_"
+Temp_cnt);
            ((C_Generator)THIS.write).F_o.set_str(THIS.F_o.Count-1,
              THIS.F_o.get_str(THIS.F_o.Count-1)+", ref CNT1_"+Temp_cnt+");");
          }
          TempI = I;
          for (int I_end = THIS.F_o.Count; TempI < I_end; TempI++)
          {
            if (--AL4_system.global_activity_counter < 0)
              AL4_system.check_long_operation();
            if ("//***".Equals(THIS.F_o.get_str(TempI)))
            {
              I = TempI;
              break;
            }
          }
          if (THIS.F_list_temps_used)
          {
// The clear call goes where the marker was, at the top of the body, so the temps list is emptied
// at the start of every iteration.
THIS.F_o.Insert(I,THIS.F_spaces+"ArrayAny.clear_list_temps(List_temps);");
            ++I;
          }
          // The marker is removed only if it is actually at I, which guards against the search
          // having failed.
          if ("//***".Equals(THIS.F_o.get_str(I)))
          {
            THIS.F_o.Delete(I);
          }
          // The continue label is placed just before the closing brace so that a goto to it ends
          // the current iteration; infinite loops never get it.
          if (!Tempb && ((C_For)X_F.Obj).F_Continued)
          {
((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+C_Generator.M_sp(4)
            +((C_For)X_F.Obj).F_Continue_label+": ;");
          }
((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+"}");
          // The break label follows the closing brace. It is emitted for infinite loops
          // unconditionally, and for other loops only when a break occurred.
          if (!Tempb && ((C_For)X_F.Obj).F_Breaked
          || ((C_For)X_F.Obj).F_Infinite)
          {
((C_Generator)THIS.write).F_o.Add(THIS.F_spaces+"Brk_"+AL4_system.Str(((C_For)X_F.Obj).F_Total_stmt)
            +": ;");
          }
// The statement leaves the nesting list only on normal completion; an exception skips this line.
THIS.F_nesting_for.Remove(X_F);
        }
        finally
        {
((C_Generator)THIS.write).F_list_temps_used = Temp2;
        }
      }
      catch (System.OutOfMemoryException e)
      {
        // Out-of-memory is reported. It is rethrown only when nested deeper than one recursion
        // level, and otherwise generation of this statement simply stops.
        AL4_system.Any_exception(e);
        if (AL4_system.Recursion_counter > 1)
          throw;
        return;
      }
      finally
      {
        THIS.hard_link.Ref_dec_hard();
      }
    }
  }
}
