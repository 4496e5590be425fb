/*
 * Parses the header of one function or method declaration inside a type and registers the result
 * as a C_Fun in the type's F_Method list. Control goes in order: names (or a single "." name), an
 * optional bracketed parameter list, an optional "==>" result, comma-separated modifiers, then ":"
 * before the body is skipped with M_skip_to_end_of_fun. All reading goes through the parser shared
 * in the type's F_Parse, whose F_Line and F_Pos move as symbols are consumed. When any parameter
 * type lists comma-separated variants, the function is then expanded into one overload per
 * variant, each with its own copied parameters and result.
 */
using System;

namespace AL4_project {
public partial class Methods_C_Type: AL4.Methods_AL4_object {
  /// <summary>
  /// X_Keyword is the declaring word; "FUN"/"FUNCTION" set modifier bit 3 up front, "TEST" and
  /// "OVERRIDE" reject variant types, and "METHOD" requires bit 3 to stay clear. Every reference
  /// local starts as a None object and is released in the finally block.
  /// </summary>
  public virtual void M_precompile_fun(/* const */ string X_Keyword) {
    AL4.Ref_obj R_fun = C_Fun.NoneObj_C_Fun.hard_link;
    AL4.Ref_obj R_met = C_Fun.NoneObj_C_Fun.hard_link;
    bool L_is_oper = false;
    string L_name_of_fun = ""; // string
    bool L_has_param_list = false;
    AL4.DynAStr L_param_names = new AL4.DynAStr();
    int L_str_count = 0;
    int L_cur_pass = 0;
    AL4.Ref_obj R_new_par = C_Var.NoneObj_C_Var.hard_link;
    bool L_has_comma = false;
    int L_line = 0;
    AL4.Ref_obj R_par = C_Var.NoneObj_C_Var.hard_link;
    AL4.DynAStr L_variants = new AL4.DynAStr();
    int L_variant_count = 0;
    int L_variant_index = 0;
    AL4.Ref_obj R_overload_fun = C_Fun.NoneObj_C_Fun.hard_link;
    string L_name = ""; // string
    AL4.Ref_obj R_result = C_Var.NoneObj_C_Var.hard_link;
    
// Both F_Line_start and F_Header_line start as the parser's current line; F_Line_start may move
// later when the result arrow sits on a following line.
try{
      AL4.AL4_object.Object_assign_hard(ref R_fun, C_Fun.New().Owned_by(THIS.hard_link).Obj);
      AL4.AL4_object.Object_assign_hard(ref ((C_Fun) R_fun.Obj.write).F_Parse, ((C_Type) THIS.hard_link.Obj).F_Parse.Obj);
      ((C_Fun) R_fun.Obj.write).F_Line_start = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      ((C_Fun) R_fun.Obj.write).F_A_Name_0 = "";
      ((C_Fun) R_fun.Obj.write).F_Header_line = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      ((C_Fun) R_fun.Obj).Do.CONSTRUCT();
      // Bit 3 is set before any modifiers are read, so the checks further down see it for
      // FUN/FUNCTION regardless of what the header contains.
      if (AL4.AL4_system.ArrayContains(new string[]{"FUN", "FUNCTION"}, X_Keyword)) {
        ((C_Fun) R_fun.Obj.write).F_Modifiers.set_bool(3, true);
      }
      // A "." in place of a name selects the L_is_oper form: its parameters go in "[...]" and it
      // must declare a "==>" result. The bit-3 check right below reports an error when this form
      // is combined with FUN/FUNCTION.
      if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(".")) {
        if (((C_Fun) R_fun.Obj).F_Modifiers.get_bool(3)) {
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[71+C_Type.First_localize_item]);
        }
        ((C_Fun) R_fun.Obj.write).F_Names.Add(".");
        for (int L_method_count = ((C_Type) THIS.hard_link.Obj).F_Method.Count, L_method_i = 0; L_method_i < L_method_count; L_method_i++) {
          AL4.AL4_object.Object_assign_hard(ref R_met, ((C_Type) THIS.hard_link.Obj).F_Method.get_obj(L_method_i).Obj);
          // The same pattern recurs in every loop here: a global counter is decremented per
          // iteration, and check_long_operation runs once it drops below zero.
          if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
            AL4.AL4_system.check_long_operation();
          }
          if (".".Equals(((C_Fun) R_met.Obj).F_Names.get_str(0))) {
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[72+C_Type.First_localize_item] + ": " + AL4.AL4_system.Str(((C_Fun) R_met.Obj).F_Line_start + 1));
            break;
          }
        }
        L_is_oper = true;
      } else {
        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Fun) R_fun.Obj).F_Names, "");
        // Names are checked against every field and function already known to the type; duplicates
        // are reported by M_check_names_uniq.
        THIS.Do.M_check_names_uniq(((C_Fun) R_fun.Obj).F_Names, ((C_Type) THIS.hard_link.Obj).F_all_field_fun, true);
        for (int L_name_count = ((C_Fun) R_fun.Obj).F_Names.Count, L_name_i = 0; L_name_i < L_name_count; L_name_i++) {
          L_name_of_fun = ((C_Fun) R_fun.Obj).F_Names.get_str(L_name_i);
          if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
            AL4.AL4_system.check_long_operation();
          }
          // Only the last character is examined, so a name such as "Get_" produces a warning while
          // "_Get" does not.
          if ("_".Equals(AL4.AL4_system.Single_symbol(L_name_of_fun, L_name_of_fun.Length - 1))) {
            THIS.Do.M_warn(AL4.AL4_system.Localize_str[73+C_Type.First_localize_item]);
          }
        }
        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Fun) R_fun.Obj).F_Names);
        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_reserved(((C_Fun) R_fun.Obj).F_Names);
      }
      ((C_Fun) R_fun.Obj.write).F_A_Name_0 = ((C_Fun) R_fun.Obj).F_Names.get_str(0);
      ((C_Type) THIS.hard_link.Obj.write).F_Method.Add(R_fun);
      // The || evaluates only one M_Symbol call, because the L_is_oper flag selects which bracket
      // is tried. The other bracket is therefore never consumed by mistake.
      L_has_param_list = (L_is_oper && (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("["))) || (!L_is_oper && (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("(")));
      if (L_has_param_list) {
        // When the opening bracket is the last thing on the line, M_Fin is called before the first
        // parameter is scanned.
        if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
        }
        // The list collects parameter names across the whole parameter list, so M_check_names_uniq
        // can catch the same name used in two parameters.
        L_param_names.Delete_range(0, int.MaxValue);
        // The upper bound is the larger of M_Last() and the source line count. It only caps the
        // iterations; the loop really ends when no comma follows a parameter.
        L_str_count = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
        if (L_str_count < ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count) {
          L_str_count = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count;
        }
        for (int L_pass = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Pos, L_pass_end = L_str_count + 1; L_pass < L_pass_end; L_pass++) {
          L_cur_pass = L_pass;
          if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
            AL4.AL4_system.check_long_operation();
          }
          if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
          }
          // Each loop pass builds one parameter group: a type, then one or more names. F_In_fun_
          // is set with a weak assignment pointing back at the function.
          AL4.AL4_object.Object_assign_hard(ref R_new_par, C_Var.New().Obj);
          AL4.AL4_object.Object_assign_weak(ref ((C_Var) R_new_par.Obj.write).F_In_fun_, R_fun.Obj);
          ((C_Var) R_new_par.Obj.write).F_Line = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
          ((C_Var) R_new_par.Obj.write).F_Type_n = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
          ((C_Var) R_new_par.Obj.write).F_Is_param = true;
          ((C_Var) R_new_par.Obj).Do.CONSTRUCT();
          ((C_Fun) R_fun.Obj).F_Param.Add(R_new_par);
          // L_has_comma never resets, so once one parameter type contains a comma, the checks
          // below also run for every later parameter.
          if (((C_Var) R_new_par.Obj).F_Type_n.Contains(",")) {
            L_has_comma = true;
          }
          if (L_has_comma && L_is_oper) {
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[74+C_Type.First_localize_item] + ": " + ((C_Var) R_new_par.Obj).F_Type_n);
          } else if (L_has_comma && "TEST".Equals(X_Keyword)) {
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[75+C_Type.First_localize_item]);
          } else if (L_has_comma && "OVERRIDE".Equals(X_Keyword)) {
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[76+C_Type.First_localize_item]);
          }
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Var) R_new_par.Obj).F_Names, "");
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Var) R_new_par.Obj).F_Names);
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_reserved(((C_Var) R_new_par.Obj).F_Names);
          // Names are checked for uniqueness within this parameter list only, using L_param_names.
          THIS.Do.M_check_names_uniq(((C_Var) R_new_par.Obj).F_Names, L_param_names, true);
          // Array handling runs after the names are read, using the shared parser.
          C_Type.M_handle_array_param(R_new_par, ((C_Type) THIS.hard_link.Obj).F_Parse);
          // A parameter not followed by "," ends the list; the matching "]" or ")" is then
          // required by M_Wait.
          if (!((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",")) {
            break;
          }
        }
        if (L_is_oper) {
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
        } else {
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
        }
      }
      // When the header line ends here, the next non-blank source line is checked. If that line
      // starts with "==>" after left trimming, M_Fin is called and F_Line_start moves to the
      // parser's new line. The loop stops at the first non-blank line either way.
      if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
        for (int L_line_i = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line + 1, L_line_count = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; L_line_i < L_line_count; L_line_i++) {
          L_line = L_line_i;
          if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
            AL4.AL4_system.check_long_operation();
          }
          if (!"".Equals(C_String_functions.M_Trim(((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(L_line)))) {
            if (C_String_functions.M_Starting(C_String_functions.M_TrimL(((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(L_line)), "==>")) {
              ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
              ((C_Fun) R_fun.Obj.write).F_Line_start = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
            }
            break;
          }
        }
      }
      // The result is a C_Var owned by the function, with the fixed name "RESULT", flagged as a
      // parameter. After the type, an optional "RESULT" must be followed by "|" and an identifier.
      if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("==>")) {
        AL4.AL4_object.Object_assign_hard(ref ((C_Fun) R_fun.Obj.write).F_Result, C_Var.New().Owned_by(R_fun).Obj);
        AL4.AL4_object.Object_assign_weak(ref ((C_Var) ((C_Fun) R_fun.Obj).F_Result.Obj.write).F_In_fun_, R_fun.Obj);
        ((C_Var) ((C_Fun) R_fun.Obj).F_Result.Obj.write).F_Type_n = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
        ((C_Var) ((C_Fun) R_fun.Obj).F_Result.Obj.write).F_Names.Add("RESULT");
        ((C_Var) ((C_Fun) R_fun.Obj).F_Result.Obj.write).F_Is_param = true;
        ((C_Var) ((C_Fun) R_fun.Obj).F_Result.Obj.write).F_Line = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
        ((C_Var) ((C_Fun) R_fun.Obj).F_Result.Obj).Do.CONSTRUCT();
        ((C_Var) ((C_Fun) R_fun.Obj).F_Result.Obj).Do.M_Set_final_name("RESULT");
        if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("RESULT")) {
          if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
          }
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("|");
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
        }
      } else if (L_is_oper) {
        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[77+C_Type.First_localize_item]);
      }
      // Each modifier must be preceded by a comma. M_Last() + 1000 is only an iteration cap; the
      // loop exits at the first position without a comma.
      for (int L_pass = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Pos, L_pass_end = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last() + 1000 + 1; L_pass < L_pass_end; L_pass++) {
        L_cur_pass = L_pass;
        if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
          AL4.AL4_system.check_long_operation();
        }
        if (!((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",")) {
          break;
        }
        if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
        }
        ((C_Fun) R_fun.Obj).Do.M_Handle_modifier();
      }
      // Modifier bit 6 without bit 3 also sets bit 4. Bit 2 is accepted only together with bit 3;
      // otherwise an error is reported.
      if (!((C_Fun) R_fun.Obj).F_Modifiers.get_bool(3) && ((C_Fun) R_fun.Obj).F_Modifiers.get_bool(6)) {
        ((C_Fun) R_fun.Obj.write).F_Modifiers.set_bool(4, true);
      }
      if (((C_Fun) R_fun.Obj).F_Modifiers.get_bool(2) && !((C_Fun) R_fun.Obj).F_Modifiers.get_bool(3)) {
        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[78+C_Type.First_localize_item]);
      }
      if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
      }
      ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
      ((C_Fun) R_fun.Obj.write).F_Pos_start = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
      for (int L_param_count = ((C_Fun) R_fun.Obj).F_Param.Count, L_param_i = 0; L_param_i < L_param_count; L_param_i++) {
        AL4.AL4_object.Object_assign_hard(ref R_par, ((C_Fun) R_fun.Obj).F_Param.get_obj(L_param_i).Obj);
        if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
          AL4.AL4_system.check_long_operation();
        }
        // The first character of a parameter's first name is compared with its lower-case form.
        // Characters without case (digits, "_") also match, so they warn too, unless M_Any_case
        // holds.
        if (((C_Fun) R_fun.Obj).Do.M_Is_public() && AL4.AL4_system.Single_symbol(((C_Var) R_par.Obj).F_Names.get_str(0), 0).Equals(C_String_functions.M_Lower(AL4.AL4_system.Single_symbol(((C_Var) R_par.Obj).F_Names.get_str(0), 0))) && !THIS.Do.M_Any_case()) {
          THIS.Do.M_warn(AL4.AL4_system.Localize_str[79+C_Type.First_localize_item]);
        }
      }
      // The keyword and bit 3 must agree. METHOD with bit 3 set is an error, and every other
      // keyword without bit 3 is an error.
      if ("METHOD".Equals(X_Keyword)) {
        if (((C_Fun) R_fun.Obj).F_Modifiers.get_bool(3)) {
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[80+C_Type.First_localize_item]);
        }
      } else if (!((C_Fun) R_fun.Obj).F_Modifiers.get_bool(3)) {
        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[81+C_Type.First_localize_item]);
      }
      // When the function lacks bit 3 and the base type already has a function with the same first
      // name, an error is reported. The parser line is moved to F_Line_start for that report and
      // restored in the finally block, even if M_Err throws.
      if (!AL4.AL4_system.Is_none(((C_Type) THIS.hard_link.Obj).F_Base_) && !((C_Fun) R_fun.Obj).F_Modifiers.get_bool(3) && !AL4.AL4_system.Is_none(((C_Type) ((C_Type) THIS.hard_link.Obj).F_Base_.Obj).Do.M_Search_fun(((C_Fun) R_fun.Obj).F_Names.get_str(0), 4, false))) {
        int L_saved_line = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
try{
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun) R_fun.Obj).F_Line_start;
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[82+C_Type.First_localize_item] + " " + ((C_Fun) R_fun.Obj).F_Names.get_str(0) + " " + AL4.AL4_system.Localize_str[83+C_Type.First_localize_item]);
}finally{
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = L_saved_line;
        }
      }
      ((C_Fun) R_fun.Obj.write).F_Line_end = THIS.Do.M_skip_to_end_of_fun(R_fun);
      // After a function, F_Last_fun points to it and F_Last_var is reset to None.
      AL4.AL4_object.Object_assign_hard(ref ((C_Type) THIS.hard_link.Obj.write).F_Last_var, C_Var.NoneObj_C_Var.hard_link.Obj);
      AL4.AL4_object.Object_assign_hard(ref ((C_Type) THIS.hard_link.Obj.write).F_Last_fun, R_fun.Obj);
      // Without any comma-separated parameter type, the function is complete and no overloads are
      // made.
      if (!L_has_comma) {
        return;
      }
      // The variant count comes only from the first parameter whose type contains a comma. For
      // example, "INT,REAL" splits into 2, so two overloads are built.
      for (int L_param_count = ((C_Fun) R_fun.Obj).F_Param.Count, L_param_i = 0; L_param_i < L_param_count; L_param_i++) {
        AL4.AL4_object.Object_assign_hard(ref R_par, ((C_Fun) R_fun.Obj).F_Param.get_obj(L_param_i).Obj);
        if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
          AL4.AL4_system.check_long_operation();
        }
        if (((C_Var) R_par.Obj).F_Type_n.Contains(",")) {
          L_variants.Delete_range(0, int.MaxValue);
          C_String_functions.M_Split(L_variants, ((C_Var) R_par.Obj).F_Type_n, ",");
          L_variant_count = L_variants.Count;
          break;
        }
      }
      // With no variants found, an error is reported at position 0 of the function's start line.
      // Both F_Line and F_Pos are saved and restored. The overload loop below then runs zero
      // times.
      if (L_variant_count == 0) {
        int L_saved_line = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
try{
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun) R_fun.Obj).F_Line_start;
          int L_saved_pos = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
try{
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = 0;
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[84+C_Type.First_localize_item]);
}finally{
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = L_saved_pos;
          }
}finally{
          ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = L_saved_line;
        }
      }
      // L_variant_count - 1 + 1 is simply L_variant_count, so one overload is made per variant
      // index.
      for (int L_variant_i = 0, L_variant_end = L_variant_count - 1 + 1; L_variant_i < L_variant_end; L_variant_i++) {
        L_variant_index = L_variant_i;
        if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
          AL4.AL4_system.check_long_operation();
        }
        // Each overload copies the original's source span, bits 3 and 0, and all names, and is
        // marked F_Is_overload. It is added both to the original's F_Overloaded_ and to the type's
        // F_Method, so the type keeps the original plus one entry per variant.
        AL4.AL4_object.Object_assign_hard(ref R_overload_fun, C_Fun.New().Owned_by(THIS.hard_link).Obj);
        AL4.AL4_object.Object_assign_hard(ref ((C_Fun) R_overload_fun.Obj.write).F_Parse, ((C_Type) THIS.hard_link.Obj).F_Parse.Obj);
        ((C_Fun) R_overload_fun.Obj.write).F_Line_start = ((C_Fun) R_fun.Obj).F_Line_start;
        ((C_Fun) R_overload_fun.Obj.write).F_Pos_start = ((C_Fun) R_fun.Obj).F_Pos_start;
        ((C_Fun) R_overload_fun.Obj.write).F_A_Name_0 = "";
        ((C_Fun) R_overload_fun.Obj.write).F_Header_line = ((C_Fun) R_fun.Obj).F_Header_line;
        ((C_Fun) R_overload_fun.Obj.write).F_Line_end = ((C_Fun) R_fun.Obj).F_Line_end;
        ((C_Fun) R_overload_fun.Obj.write).F_Modifiers.set_bool(3, ((C_Fun) R_fun.Obj).F_Modifiers.get_bool(3));
        ((C_Fun) R_overload_fun.Obj.write).F_Modifiers.set_bool(0, ((C_Fun) R_fun.Obj).F_Modifiers.get_bool(0));
        ((C_Fun) R_overload_fun.Obj.write).F_Is_overload = true;
        ((C_Fun) R_overload_fun.Obj).Do.CONSTRUCT();
        for (int L_name_count = ((C_Fun) R_fun.Obj).F_Names.Count, L_name_i = 0; L_name_i < L_name_count; L_name_i++) {
          L_name = ((C_Fun) R_fun.Obj).F_Names.get_str(L_name_i);
          if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
            AL4.AL4_system.check_long_operation();
          }
          ((C_Fun) R_overload_fun.Obj.write).F_Names.Add(L_name);
        }
        ((C_Fun) R_fun.Obj.write).F_Overloaded_.Add(R_overload_fun);
        ((C_Type) THIS.hard_link.Obj.write).F_Method.Add(R_overload_fun);
        // Parameters are copied one by one, with the type resolved through a weak F_Type_ link,
        // the array and fixed flags, and every name.
        for (int L_param_count = ((C_Fun) R_fun.Obj).F_Param.Count, L_param_i = 0; L_param_i < L_param_count; L_param_i++) {
          AL4.AL4_object.Object_assign_hard(ref R_par, ((C_Fun) R_fun.Obj).F_Param.get_obj(L_param_i).Obj);
          if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
            AL4.AL4_system.check_long_operation();
          }
          AL4.AL4_object.Object_assign_hard(ref R_new_par, C_Var.New().Obj);
          AL4.AL4_object.Object_assign_weak(ref ((C_Var) R_new_par.Obj.write).F_In_fun_, R_overload_fun.Obj);
          ((C_Var) R_new_par.Obj.write).F_Line = ((C_Var) R_par.Obj).F_Line;
          ((C_Var) R_new_par.Obj.write).F_Type_n = ((C_Var) R_par.Obj).F_Type_n;
          AL4.AL4_object.Object_assign_weak(ref ((C_Var) R_new_par.Obj.write).F_Type_, ((C_Var) R_par.Obj).F_Type_.Obj);
          ((C_Var) R_new_par.Obj.write).F_Is_array = ((C_Var) R_par.Obj).F_Is_array;
          ((C_Var) R_new_par.Obj.write).F_Is_fixed = ((C_Var) R_par.Obj).F_Is_fixed;
          ((C_Var) R_new_par.Obj.write).F_Is_param = true;
          ((C_Var) R_new_par.Obj).Do.CONSTRUCT();
          ((C_Fun) R_overload_fun.Obj).F_Param.Add(R_new_par);
          for (int L_name_count = ((C_Var) R_par.Obj).F_Names.Count, L_name_i = 0; L_name_i < L_name_count; L_name_i++) {
            L_name = ((C_Var) R_par.Obj).F_Names.get_str(L_name_i);
            if ((AL4.AL4_system.global_activity_counter -= 1) < 0) {
              AL4.AL4_system.check_long_operation();
            }
            ((C_Var) R_new_par.Obj.write).F_Names.Add(L_name);
          }
          // A parameter type with variants is cut down to the variant at the current index. With
          // "INT,REAL", overload 0 gets "INT" and overload 1 gets "REAL". Types without a comma
          // stay as they are in every overload.
          if (((C_Var) R_new_par.Obj).F_Type_n.Contains(",")) {
            L_variants.Clear();
            C_String_functions.M_Split(L_variants, ((C_Var) R_new_par.Obj).F_Type_n, ",");
            // Every variant parameter must list the same number of variants as the first one; the
            // reported parameter number is 1-based.
            if (L_variants.Count != L_variant_count) {
              ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[85+C_Type.First_localize_item] + ": parameter #" + AL4.AL4_system.Str(L_param_i + 1) + " (" + AL4.AL4_system.Str(L_variants.Count) + ") but variants are: " + AL4.AL4_system.Str(L_variant_count));
            }
            ((C_Var) R_new_par.Obj.write).F_Type_n = L_variants.get_str(L_variant_index);
          }
        }
        // The result is copied into a new RESULT var owned by the overload. If its type has
        // variants, it is narrowed by the same index, and a count mismatch is reported with M_Err.
        if (!AL4.AL4_system.Is_none(((C_Fun) R_fun.Obj).F_Result)) {
          AL4.AL4_object.Object_assign_hard(ref R_result, C_Var.New().Owned_by(R_overload_fun).Obj);
          AL4.AL4_object.Object_assign_weak(ref ((C_Var) R_result.Obj.write).F_In_fun_, R_overload_fun.Obj);
          ((C_Var) R_result.Obj.write).F_Type_n = ((C_Var) ((C_Fun) R_fun.Obj).F_Result.Obj).F_Type_n;
          AL4.AL4_object.Object_assign_weak(ref ((C_Var) R_result.Obj.write).F_Type_, ((C_Var) ((C_Fun) R_fun.Obj).F_Result.Obj).F_Type_.Obj);
          ((C_Var) R_result.Obj.write).F_Names.Add("RESULT");
          ((C_Var) R_result.Obj.write).F_Is_param = true;
          ((C_Var) R_result.Obj.write).F_Line = ((C_Var) ((C_Fun) R_fun.Obj).F_Result.Obj).F_Line;
          ((C_Var) R_result.Obj).Do.CONSTRUCT();
          AL4.AL4_object.Object_assign_hard(ref ((C_Fun) R_overload_fun.Obj.write).F_Result, R_result.Obj);
          ((C_Var) ((C_Fun) R_overload_fun.Obj).F_Result.Obj).Do.M_Set_final_name("RESULT");
          if (((C_Var) ((C_Fun) R_overload_fun.Obj).F_Result.Obj).F_Type_n.Contains(",")) {
            L_variants.Clear();
            C_String_functions.M_Split(L_variants, ((C_Var) ((C_Fun) R_overload_fun.Obj).F_Result.Obj).F_Type_n, ",");
            if (L_variants.Count != L_variant_count) {
              ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[86+C_Type.First_localize_item]);
            }
            ((C_Var) ((C_Fun) R_overload_fun.Obj).F_Result.Obj.write).F_Type_n = L_variants.get_str(L_variant_index);
          }
        }
      }
}catch(System.OutOfMemoryException exc_out) {
      // Only OutOfMemoryException is caught. It is reported, then rethrown when Recursion_counter
      // exceeds 1; otherwise the method just returns.
      AL4.AL4_system.Any_exception(exc_out);
      if (AL4.AL4_system.Recursion_counter > 1) {
        throw;
      }
      ;
return;
}finally{
      // The hard references held by the locals are dropped here, and the string lists are cleared,
      // on every exit path.
      R_fun.Ref_dec_hard();
      R_met.Ref_dec_hard();
      L_param_names.Clear();
      R_new_par.Ref_dec_hard();
      R_par.Ref_dec_hard();
      L_variants.Clear();
      R_overload_fun.Ref_dec_hard();
      R_result.Ref_dec_hard();
    }
  }

}}
