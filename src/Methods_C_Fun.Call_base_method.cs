using System;
using AL4;
using static AL4.AL4_object;
namespace AL4_project {
public partial class Methods_C_Fun : AL4.Methods_AL4_object {
#if LEFT_OUT_DUPLICATE
    public Methods_C_Fun( C_Fun parent_) : base( parent_) {}
#endif

    //#line 4
    #pragma warning disable 219  // Turn off warning "Variable is assigned but never used"

    //#line 7
    public virtual void M_check_destination_var( AL4.Ref_obj X_left) {
        Ref_obj comp__ = C_Compiler.NoneObj_C_Compiler.hard_link;
        try {{

        //#line 8
        if (! ((C_Var)((C_Expr)X_left.Obj).F_Var_arg.Obj).F_Same_name_as_field) {

        //#line 12
          return;
        }
        Object_assign_hard( ref comp__, C_Fun.M_comp( ((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);

        //#line 13
        if (! AL4_system.Is_none( ((C_Type)((C_Compiler)comp__.Obj).F_Current_class.Obj).Do.M_Search_field( THIS.Do.M_last_ident()))) {
          ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( AL4.AL4_system.Localize_str[246 + C_Fun.First_localize_item]);
        }}
        }
        finally{
          comp__.Ref_dec_hard();
        }
    }

    //#line 16
    public virtual string M_last_ident() {
        string result = ""; // Function result
        string s = ""; // Parsed line
        int last_ch_pos = 0;
        int j = 0;

        //#line 18
        s = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str( ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line);

        //#line 19
        last_ch_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos - 1;

        //#line 20
        for (; last_ch_pos >= -1; last_ch_pos--) {
          if ( ((--AL4_system.global_activity_counter)) < 0) AL4_system.check_long_operation();

          //#line 21
          j = (last_ch_pos);

          //#line 22
          if (!(new string( (char)32, 1) + (char)9).Contains( AL4_system.Single_symbol( s, last_ch_pos))) break; // Until
        }

        //#line 24
        for (; j >= -1; j--) {
          if ( ((--AL4_system.global_activity_counter)) < 0) AL4_system.check_long_operation();

          //#line 25
          if (j < 0 || ! ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Is_letter_based_on_precalculated_table( AL4_system.Single_symbol( s, j)) && ! "_0123456789".Contains( AL4_system.Single_symbol( s, j))) {

            //#line 26
            result = C_String_functions.M_TrimR( AL4_system.Substring( s, j + 1, ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos - 1));

            //#line 26
            return result;
          }
        }
        return result;
    }

    //#line 30
    public virtual Ref_obj M_call_base_method() {
        Ref_obj l = C_Expr.NoneObj_C_Expr.hard_link;
        Ref_obj expr = C_Expr.NoneObj_C_Expr.hard_link;
        Ref_obj vr = C_Var.NoneObj_C_Var.hard_link;
        Ref_obj w = C_Expr.NoneObj_C_Expr.hard_link;
      try {

        //#line 31
        Object_assign_hard( ref expr, C_Expr.New().Obj);

        //#line 32
        ((C_Expr)expr.Obj.write).F_Operation = 5;

        //#line 33
        Object_assign_hard( ref ((C_Expr)expr.Obj.write).F_Var_arg, ((C_Compiler)C_Fun.M_comp( ((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_THIS_var.Obj);

        //#line 34
        Object_assign_weak( ref ((C_Expr)expr.Obj.write).F_Type_obj_, ((C_Type)((C_Fun)((C_Compiler)C_Fun.M_comp( ((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj).Do.M_Class().Obj).F_Base_.Obj);

        //#line 35
        ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add( expr);

        //#line 36
        Object_assign_hard( ref l, C_Expr.New().Obj);

        //#line 37
        ((C_Expr)l.Obj.write).F_Operation = 2;

        //#line 38
        Object_assign_weak( ref ((C_Expr)l.Obj.write).F_Fun_, ((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj);

        //#line 39
        Object_assign_weak( ref ((C_Expr)l.Obj.write).F_This_, expr.Obj);

        //#line 40
        for (int p = ((C_Fun)THIS.hard_link.Obj).F_Param.Count, pMM_di_index = 0; pMM_di_index < p; pMM_di_index++) {

          //#line 41
          Object_assign_hard( ref vr, ((C_Fun)THIS.hard_link.Obj).F_Param.get_obj( pMM_di_index).Obj);
          if ( ((--AL4_system.global_activity_counter)) < 0) AL4_system.check_long_operation();

          //#line 42
          Object_assign_hard( ref w, C_Expr.New().Obj);

          //#line 43
          ((C_Expr)w.Obj.write).F_Operation = 5;

          //#line 44
          Object_assign_hard( ref ((C_Expr)w.Obj.write).F_Var_arg, vr.Obj);

          //#line 45
          ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add( w);

          //#line 46
          ((C_Expr)l.Obj.write).F_Items_.Add( w);
        }

        //#line 48
        return l;
      } catch(System.OutOfMemoryException e) {
        AL4_system.Any_exception( e);

        //#line 49
        if (AL4_system.Recursion_counter > 1) {
          throw ;
        }

        //#line 50
        return C_Expr.NoneObj_C_Expr.hard_link;
      }
      finally {
        expr.Ref_dec_hard();
        vr.Ref_dec_hard();
        w.Ref_dec_hard();
      }
    }

    //#line 53
    public virtual string M_error_details_unknown( string X_Id) {
        string result = ""; // Function result
        Ref_obj fun_ = C_Fun.NoneObj_C_Fun.hard_link;
        Ref_obj vr = C_Var.NoneObj_C_Var.hard_link;
      try {

        //#line 54
        result = AL4.AL4_system.Localize_str[247 + C_Fun.First_localize_item];

        //#line 55
        Object_assign_hard( ref fun_, ((C_Type)((C_Compiler)C_Fun.M_comp( ((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Search_fun( X_Id, 8, false).Obj);

        //#line 56
        if (! AL4_system.Is_none( fun_)) {

          //#line 57
          result = result + @", " + AL4.AL4_system.Localize_str[248 + C_Fun.First_localize_item] + " ";
          result += ((C_Type)((C_Fun)fun_.Obj).Do.M_Class().Obj).Do.M_Whole_name();

          //#line 59
          result = result + @"." + ((C_Fun)fun_.Obj).Do.M_Whole_name() + " ?";
        } else {

          //#line 61
          if (! ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol( "(")) {

            //#line 62
            Object_assign_hard( ref vr, THIS.Do.M_Search_var( X_Id, false).Obj);
          }
        }

        //#line 64
        if (! AL4_system.Is_none( vr)) {

          //#line 65
          result = result + $@", {AL4.AL4_system.Localize_str[249 + C_Fun.First_localize_item]} {((C_Var)vr.Obj).Do.M_Whole_name()} ?";
        }

        //#line 67
        result = @" (" + result + @")";
        return result;
      } catch(System.OutOfMemoryException e) {
        AL4_system.Any_exception( e);

        //#line 68
        if (AL4_system.Recursion_counter > 1) {
          throw ;
        }

        //#line 69
        return "";
      }
      finally {
        fun_.Ref_dec_hard();
        vr.Ref_dec_hard();
      }
    }
}} // namespace AL4_project
