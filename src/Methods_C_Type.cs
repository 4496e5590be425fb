using System;

namespace AL4_project {
public partial class Methods_C_Type: AL4.Methods_AL4_object {
  public virtual void M_precompile_fun(/* const */ string X_Keyword) {
    AL4.Ref_obj R_fun_7 = C_Fun.NoneObj_C_Fun.hard_link; // auto release obj by X_Set_none
    AL4.Ref_obj R_met_8 = C_Fun.NoneObj_C_Fun.hard_link; // auto release obj by X_Set_none
    bool L_is_oper_9 = false;
    string L_name_of_fun_10 = ""; // string
    bool L_is_test_11 = false;
    AL4.DynAStr L_tps_12 = new AL4.DynAStr(); // auto clear for new by X_CreateDynamic
    int L_str_count_13 = 0;
    int L_u_14 = 0;
    AL4.Ref_obj R_par_15 = C_Var.NoneObj_C_Var.hard_link; // auto release obj by X_Set_none
    bool L_has_comma_16 = false;
    int L_i_17 = 0;
    AL4.Ref_obj R_par_18 = C_Var.NoneObj_C_Var.hard_link; // auto release obj by X_Set_none
    AL4.DynAStr L_variants_19 = new AL4.DynAStr(); // auto clear for new by X_CreateDynamic
    int L_variant_count_20 = 0;
    int L_u_21 = 0;
    AL4.Ref_obj R_fun_22 = C_Fun.NoneObj_C_Fun.hard_link; // auto release obj by X_Set_none
    string L_str_23 = ""; // string
    AL4.Ref_obj R_res_24 = C_Var.NoneObj_C_Var.hard_link; // auto release obj by X_Set_none
    
try{
      AL4.AL4_object.Object_assign_hard(ref R_fun_7, /* call_object */ C_Fun.New().Owned_by(THIS.hard_link).Obj);
      AL4.AL4_object.Object_assign_hard(ref ((C_Fun) R_fun_7.Obj.write).F_Parse, ((C_Type) THIS.hard_link.Obj).F_Parse.Obj);
      ((C_Fun) R_fun_7.Obj.write).F_Line_start = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      ((C_Fun) R_fun_7.Obj.write).F_A_Name_0 = "";
      ((C_Fun) R_fun_7.Obj.write).F_Header_line = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      ((C_Fun) R_fun_7.Obj).Do.CONSTRUCT();
      if (AL4.AL4_system.ArrayContains(new string[]{"FUN", "FUNCTION"}, X_Keyword)) {
        ((C_Fun) R_fun_7.Obj.write).F_Modifiers.set_bool(3, true);
      }
      if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(".")) {
        if (((C_Fun) R_fun_7.Obj).F_Modifiers.get_bool(3)) {
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[71+C_Type.First_localize_item]);
        }
        ((C_Fun) R_fun_7.Obj.write).F_Names.Add(".");
        for (int tmp_8 = ((C_Type) THIS.hard_link.Obj).F_Method.Count, T_ham_0 = 0; T_ham_0 < tmp_8; T_ham_0++) { // auto release obj by X_Set_none after for
          AL4.AL4_object.Object_assign_hard(ref R_met_8, ((C_Type) THIS.hard_link.Obj).F_Method.get_obj(T_ham_0).Obj);
          if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
            AL4.AL4_system.check_long_operation();
          }
          if (".".Equals(((C_Fun) R_met_8.Obj).F_Names.get_str(0))) {
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[72+C_Type.First_localize_item] + ": " + AL4.AL4_system.Str(((C_Fun) R_met_8.Obj).F_Line_start + 1));
            break;
          }
        }
        L_is_oper_9 = true;
      } else {
        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Fun) R_fun_7.Obj).F_Names, "");
        THIS.Do.M_check_names_uniq(((C_Fun) R_fun_7.Obj).F_Names, ((C_Type) THIS.hard_link.Obj).F_all_field_fun, true);
        for (int tmp_10 = ((C_Fun) R_fun_7.Obj).F_Names.Count, T_ham_1 = 0; T_ham_1 < tmp_10; T_ham_1++) {
          L_name_of_fun_10 = ((C_Fun) R_fun_7.Obj).F_Names.get_str(T_ham_1);
          if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
            AL4.AL4_system.check_long_operation();
          }
          if ("_".Equals(AL4.AL4_system.Single_symbol(L_name_of_fun_10, L_name_of_fun_10.Length - 1))) {
            THIS.Do.M_warn(AL4.AL4_system.Localize_str[73+C_Type.First_localize_item]);
          }
        }
        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Fun) R_fun_7.Obj).F_Names);
        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_reserved(((C_Fun) R_fun_7.Obj).F_Names);
      }
      ((C_Fun) R_fun_7.Obj.write).F_A_Name_0 = ((C_Fun) R_fun_7.Obj).F_Names.get_str(0);
      ((C_Type) THIS.hard_link.Obj.write).F_Method.Add(R_fun_7);
      L_is_test_11 = (L_is_oper_9 && (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("["))) || (!L_is_oper_9 && (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("(")));
      if (L_is_test_11) {
        if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
        }
        L_tps_12.Delete_range(0, int.MaxValue);
        L_str_count_13 = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
        if (L_str_count_13 < ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count) {
          L_str_count_13 = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count;
        }
        for (int tmp_17 = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Pos, tmp_18 = L_str_count_13 + 1, T_ham_2 = tmp_17; T_ham_2 < tmp_18; T_ham_2++) {
          L_u_14 = T_ham_2;
          if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
            AL4.AL4_system.check_long_operation();
          }
          if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
          }
          AL4.AL4_object.Object_assign_hard(ref R_par_15, /* call_object */ C_Var.New().Obj); // auto release obj by X_Set_none
          AL4.AL4_object.Object_assign_weak(ref ((C_Var) R_par_15.Obj.write).F_In_fun_, R_fun_7.Obj);
          ((C_Var) R_par_15.Obj.write).F_Line = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
          ((C_Var) R_par_15.Obj.write).F_Type_n = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
          ((C_Var) R_par_15.Obj.write).F_Is_param = true;
          ((C_Var) R_par_15.Obj).Do.CONSTRUCT();
          ((C_Fun) R_fun_7.Obj).F_Param.Add(R_par_15);
          if (((C_Var) R_par_15.Obj).F_Type_n.Contains(",")) {
            L_has_comma_16 = true;
          }
          if (L_has_comma_16 && L_is_oper_9) {
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[74+C_Type.First_localize_item] + ": " + ((C_Var) R_par_15.Obj).F_Type_n);
          } else if (L_has_comma_16 && "TEST".Equals(X_Keyword)) {
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[75+C_Type.First_localize_item]);
          } else if (L_has_comma_16 && "OVERRIDE".Equals(X_Keyword)) {
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[76+C_Type.First_localize_item]);
          }
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Var) R_par_15.Obj).F_Names, "");
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Var) R_par_15.Obj).F_Names);
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_reserved(((C_Var) R_par_15.Obj).F_Names);
          THIS.Do.M_check_names_uniq(((C_Var) R_par_15.Obj).F_Names, L_tps_12, true);
          C_Type.M_handle_array_param(R_par_15, ((C_Type) THIS.hard_link.Obj).F_Parse);
          if (!((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",")) {
            break;
          }
        }
        if (L_is_oper_9) {
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
        } else {
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
        }
      }
      if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
        for (int tmp_28 = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line + 1, tmp_29 = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count, T_ham_3 = tmp_28; T_ham_3 < tmp_29; T_ham_3++) {
          L_i_17 = T_ham_3;
          if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
            AL4.AL4_system.check_long_operation();
          }
          if (!"".Equals(C_String_functions.M_Trim(((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(L_i_17)))) {
            if (C_String_functions.M_Starting(C_String_functions.M_TrimL(((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(L_i_17)), "==>")) {
              ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
              ((C_Fun) R_fun_7.Obj.write).F_Line_start = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
            }
            break;
          }
        }
      }
      if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("==>")) {
        AL4.AL4_object.Object_assign_hard(ref ((C_Fun) R_fun_7.Obj.write).F_Result, /* call_object */ C_Var.New().Owned_by(R_fun_7).Obj);
        AL4.AL4_object.Object_assign_weak(ref ((C_Var) ((C_Fun) R_fun_7.Obj).F_Result.Obj.write).F_In_fun_, R_fun_7.Obj);
        ((C_Var) ((C_Fun) R_fun_7.Obj).F_Result.Obj.write).F_Type_n = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
        ((C_Var) ((C_Fun) R_fun_7.Obj).F_Result.Obj.write).F_Names.Add("RESULT");
        ((C_Var) ((C_Fun) R_fun_7.Obj).F_Result.Obj.write).F_Is_param = true;
        ((C_Var) ((C_Fun) R_fun_7.Obj).F_Result.Obj.write).F_Line = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
        ((C_Var) ((C_Fun) R_fun_7.Obj).F_Result.Obj).Do.CONSTRUCT();
        ((C_Var) ((C_Fun) R_fun_7.Obj).F_Result.Obj).Do.M_Set_final_name("RESULT");
        if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("RESULT")) {
          if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
          }
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("|");
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
        }
      } else if (L_is_oper_9) {
        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[77+C_Type.First_localize_item]);
      }
      for (int tmp_38 = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Pos, tmp_39 = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last() + 1000 + 1, T_ham_4 = tmp_38; T_ham_4 < tmp_39; T_ham_4++) {
        L_u_14 = T_ham_4;
        if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
          AL4.AL4_system.check_long_operation();
        }
        if (!((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",")) {
          break;
        }
        if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
        }
        ((C_Fun) R_fun_7.Obj).Do.M_Handle_modifier();
      }
      if (!((C_Fun) R_fun_7.Obj).F_Modifiers.get_bool(3) && ((C_Fun) R_fun_7.Obj).F_Modifiers.get_bool(6)) {
        ((C_Fun) R_fun_7.Obj.write).F_Modifiers.set_bool(4, true);
      }
      if (((C_Fun) R_fun_7.Obj).F_Modifiers.get_bool(2) && !((C_Fun) R_fun_7.Obj).F_Modifiers.get_bool(3)) {
        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[78+C_Type.First_localize_item]);
      }
      if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
      }
      ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
      ((C_Fun) R_fun_7.Obj.write).F_Pos_start = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
      for (int tmp_45 = ((C_Fun) R_fun_7.Obj).F_Param.Count, T_ham_5 = 0; T_ham_5 < tmp_45; T_ham_5++) { // auto release obj by X_Set_none after for
        AL4.AL4_object.Object_assign_hard(ref R_par_18, ((C_Fun) R_fun_7.Obj).F_Param.get_obj(T_ham_5).Obj);
        if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
          AL4.AL4_system.check_long_operation();
        }
        if (((C_Fun) R_fun_7.Obj).Do.M_Is_public() && AL4.AL4_system.Single_symbol(((C_Var) R_par_18.Obj).F_Names.get_str(0), 0).Equals(C_String_functions.M_Lower(AL4.AL4_system.Single_symbol(((C_Var) R_par_18.Obj).F_Names.get_str(0), 0))) && !THIS.Do.M_Any_case()) {
          THIS.Do.M_warn(AL4.AL4_system.Localize_str[79+C_Type.First_localize_item]);
        }
      }
      if ("METHOD".Equals(X_Keyword)) {
        if (((C_Fun) R_fun_7.Obj).F_Modifiers.get_bool(3)) {
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[80+C_Type.First_localize_item]);
        }
      } else if (!((C_Fun) R_fun_7.Obj).F_Modifiers.get_bool(3)) {
        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[81+C_Type.First_localize_item]);
      }
      if (!AL4.AL4_system.Is_none(((C_Type) THIS.hard_link.Obj).F_Base_) && !((C_Fun) R_fun_7.Obj).F_Modifiers.get_bool(3) && !AL4.AL4_system.Is_none(((C_Type) ((C_Type) THIS.hard_link.Obj).F_Base_.Obj).Do.M_Search_fun(((C_Fun) R_fun_7.Obj).F_Names.get_str(0), 4, false))) {
        int tmp_48 = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
try{
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun) R_fun_7.Obj).F_Line_start;
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[82+C_Type.First_localize_item] + " " + ((C_Fun) R_fun_7.Obj).F_Names.get_str(0) + " " + AL4.AL4_system.Localize_str[83+C_Type.First_localize_item]);
}finally{
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = tmp_48;
        }
      }
      ((C_Fun) R_fun_7.Obj.write).F_Line_end = THIS.Do.M_skip_to_end_of_fun(R_fun_7);
      AL4.AL4_object.Object_assign_hard(ref ((C_Type) THIS.hard_link.Obj.write).F_Last_var, C_Var.NoneObj_C_Var.hard_link.Obj);
      AL4.AL4_object.Object_assign_hard(ref ((C_Type) THIS.hard_link.Obj.write).F_Last_fun, R_fun_7.Obj);
      if (!L_has_comma_16) {
        return;
      }
      for (int tmp_59 = ((C_Fun) R_fun_7.Obj).F_Param.Count, T_ham_6 = 0; T_ham_6 < tmp_59; T_ham_6++) { // auto release obj by X_Set_none after for
        AL4.AL4_object.Object_assign_hard(ref R_par_18, ((C_Fun) R_fun_7.Obj).F_Param.get_obj(T_ham_6).Obj);
        if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
          AL4.AL4_system.check_long_operation();
        }
        if (((C_Var) R_par_18.Obj).F_Type_n.Contains(",")) {
          L_variants_19.Delete_range(0, int.MaxValue);
          C_String_functions.M_Split(L_variants_19, ((C_Var) R_par_18.Obj).F_Type_n, ",");
          L_variant_count_20 = L_variants_19.Count;
          break;
        }
      }
      if (L_variant_count_20 == 0) {
        int tmp_62 = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
try{
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun) R_fun_7.Obj).F_Line_start;
          int tmp_63 = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
try{
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = 0;
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[84+C_Type.First_localize_item]);
}finally{
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = tmp_63;
          }
}finally{
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = tmp_62;
        }
      }
      for (int tmp_64 = 0, tmp_65 = L_variant_count_20 - 1 + 1, T_ham_7 = tmp_64; T_ham_7 < tmp_65; T_ham_7++) { // auto release obj by X_Set_none after for
        L_u_21 = T_ham_7;
        if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
          AL4.AL4_system.check_long_operation();
        }
        AL4.AL4_object.Object_assign_hard(ref R_fun_22, /* call_object */ C_Fun.New().Owned_by(THIS.hard_link).Obj); // auto release obj by X_Set_none
        AL4.AL4_object.Object_assign_hard(ref ((C_Fun) R_fun_22.Obj.write).F_Parse, ((C_Type) THIS.hard_link.Obj).F_Parse.Obj);
        ((C_Fun) R_fun_22.Obj.write).F_Line_start = ((C_Fun) R_fun_7.Obj).F_Line_start;
        ((C_Fun) R_fun_22.Obj.write).F_Pos_start = ((C_Fun) R_fun_7.Obj).F_Pos_start;
        ((C_Fun) R_fun_22.Obj.write).F_A_Name_0 = "";
        ((C_Fun) R_fun_22.Obj.write).F_Header_line = ((C_Fun) R_fun_7.Obj).F_Header_line;
        ((C_Fun) R_fun_22.Obj.write).F_Line_end = ((C_Fun) R_fun_7.Obj).F_Line_end;
        ((C_Fun) R_fun_22.Obj.write).F_Modifiers.set_bool(3, ((C_Fun) R_fun_7.Obj).F_Modifiers.get_bool(3));
        ((C_Fun) R_fun_22.Obj.write).F_Modifiers.set_bool(0, ((C_Fun) R_fun_7.Obj).F_Modifiers.get_bool(0));
        ((C_Fun) R_fun_22.Obj.write).F_Is_overload = true;
        ((C_Fun) R_fun_22.Obj).Do.CONSTRUCT();
        for (int tmp_73 = ((C_Fun) R_fun_7.Obj).F_Names.Count, T_ham_8 = 0; T_ham_8 < tmp_73; T_ham_8++) {
          L_str_23 = ((C_Fun) R_fun_7.Obj).F_Names.get_str(T_ham_8);
          if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
            AL4.AL4_system.check_long_operation();
          }
          ((C_Fun) R_fun_22.Obj.write).F_Names.Add(L_str_23);
        }
        ((C_Fun) R_fun_7.Obj.write).F_Overloaded_.Add(R_fun_22);
        ((C_Type) THIS.hard_link.Obj.write).F_Method.Add(R_fun_22);
        for (int tmp_77 = ((C_Fun) R_fun_7.Obj).F_Param.Count, T_ham_9 = 0; T_ham_9 < tmp_77; T_ham_9++) { // auto release obj by X_Set_none after for
          AL4.AL4_object.Object_assign_hard(ref R_par_18, ((C_Fun) R_fun_7.Obj).F_Param.get_obj(T_ham_9).Obj);
          if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
            AL4.AL4_system.check_long_operation();
          }
          AL4.AL4_object.Object_assign_hard(ref R_par_15, /* call_object */ C_Var.New().Obj); // auto release obj by X_Set_none
          AL4.AL4_object.Object_assign_weak(ref ((C_Var) R_par_15.Obj.write).F_In_fun_, R_fun_22.Obj);
          ((C_Var) R_par_15.Obj.write).F_Line = ((C_Var) R_par_18.Obj).F_Line;
          ((C_Var) R_par_15.Obj.write).F_Type_n = ((C_Var) R_par_18.Obj).F_Type_n;
          AL4.AL4_object.Object_assign_weak(ref ((C_Var) R_par_15.Obj.write).F_Type_, ((C_Var) R_par_18.Obj).F_Type_.Obj);
          ((C_Var) R_par_15.Obj.write).F_Is_array = ((C_Var) R_par_18.Obj).F_Is_array;
          ((C_Var) R_par_15.Obj.write).F_Is_fixed = ((C_Var) R_par_18.Obj).F_Is_fixed;
          ((C_Var) R_par_15.Obj.write).F_Is_param = true;
          ((C_Var) R_par_15.Obj).Do.CONSTRUCT();
          ((C_Fun) R_fun_22.Obj).F_Param.Add(R_par_15);
          for (int tmp_82 = ((C_Var) R_par_18.Obj).F_Names.Count, T_ham_10 = 0; T_ham_10 < tmp_82; T_ham_10++) {
            L_str_23 = ((C_Var) R_par_18.Obj).F_Names.get_str(T_ham_10);
            if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
              AL4.AL4_system.check_long_operation();
            }
            ((C_Var) R_par_15.Obj.write).F_Names.Add(L_str_23);
          }
          if (((C_Var) R_par_15.Obj).F_Type_n.Contains(",")) {
            L_variants_19.Clear();
            C_String_functions.M_Split(L_variants_19, ((C_Var) R_par_15.Obj).F_Type_n, ",");
            if (L_variants_19.Count != L_variant_count_20) {
              ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[85+C_Type.First_localize_item] + ": parameter #" + AL4.AL4_system.Str(T_ham_9 + 1) + " (" + AL4.AL4_system.Str(L_variants_19.Count) + ") but variants are: " + AL4.AL4_system.Str(L_variant_count_20));
            }
            ((C_Var) R_par_15.Obj.write).F_Type_n = L_variants_19.get_str(L_u_21);
          }
        }
        if (!AL4.AL4_system.Is_none(((C_Fun) R_fun_7.Obj).F_Result)) {
          AL4.AL4_object.Object_assign_hard(ref R_res_24, /* call_object */ C_Var.New().Owned_by(R_fun_22).Obj); // auto release obj by X_Set_none
          AL4.AL4_object.Object_assign_weak(ref ((C_Var) R_res_24.Obj.write).F_In_fun_, R_fun_22.Obj);
          ((C_Var) R_res_24.Obj.write).F_Type_n = ((C_Var) ((C_Fun) R_fun_7.Obj).F_Result.Obj).F_Type_n;
          AL4.AL4_object.Object_assign_weak(ref ((C_Var) R_res_24.Obj.write).F_Type_, ((C_Var) ((C_Fun) R_fun_7.Obj).F_Result.Obj).F_Type_.Obj);
          ((C_Var) R_res_24.Obj.write).F_Names.Add("RESULT");
          ((C_Var) R_res_24.Obj.write).F_Is_param = true;
          ((C_Var) R_res_24.Obj.write).F_Line = ((C_Var) ((C_Fun) R_fun_7.Obj).F_Result.Obj).F_Line;
          ((C_Var) R_res_24.Obj).Do.CONSTRUCT();
          AL4.AL4_object.Object_assign_hard(ref ((C_Fun) R_fun_22.Obj.write).F_Result, R_res_24.Obj);
          ((C_Var) ((C_Fun) R_fun_22.Obj).F_Result.Obj).Do.M_Set_final_name("RESULT");
          if (((C_Var) ((C_Fun) R_fun_22.Obj).F_Result.Obj).F_Type_n.Contains(",")) {
            L_variants_19.Clear();
            C_String_functions.M_Split(L_variants_19, ((C_Var) ((C_Fun) R_fun_22.Obj).F_Result.Obj).F_Type_n, ",");
            if (L_variants_19.Count != L_variant_count_20) {
              ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[86+C_Type.First_localize_item]);
            }
            ((C_Var) ((C_Fun) R_fun_22.Obj).F_Result.Obj.write).F_Type_n = L_variants_19.get_str(L_u_21);
          }
        }
      }
}catch(System.OutOfMemoryException exc_out) {
      AL4.AL4_system.Any_exception(exc_out);
      if (AL4.AL4_system.Recursion_counter > 1) {
        throw;
      }
      ;
return;
}finally{
      R_fun_7.Ref_dec_hard();
      R_met_8.Ref_dec_hard();
      L_tps_12.Clear();
      R_par_15.Ref_dec_hard();
      R_par_18.Ref_dec_hard();
      L_variants_19.Clear();
      R_fun_22.Ref_dec_hard();
      R_res_24.Ref_dec_hard();
    }
  }

}}
