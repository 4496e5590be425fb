using System;
using AL4;
using static AL4.AL4_system;
using static AL4.AL4_static;
using static AL4_project.C_String_functions;
using static AL4_project.C_Compiler;

namespace AL4_project {
public partial class Methods_C_Fun : Methods_AL4_object
{
 public virtual void M_compile_for(ArrayObjHard X_Block) {
  // init:
  int VI_line = 0;
  String VS_varname = "";
  String VS_name2 = "";
  Ref_obj VO_expr_type1 = C_Type.NoneObj_C_Type.hard_link;
  Ref_obj VO_var = C_Var.NoneObj_C_Var.hard_link;
  Ref_obj VO_next = C_Statement.NoneObj_C_Statement.hard_link;
  Ref_obj VO_for = C_For.NoneObj_C_For.hard_link;
  String VS_type_name = "";
  Ref_obj VO_type = C_Type.NoneObj_C_Type.hard_link;
  bool VB_change_var_type = false;
  bool VB_step_one = false;
  bool VB_range = false;
  String VS_message = "";
  DynAObjHard VRO_block = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
  Ref_obj VO_block_item = C_Statement.NoneObj_C_Statement.hard_link;
  THIS.hard_link.Count += 2;

  try {
   // code:
   VI_line = THIS.F_Parse.O.F_Line;

   if (THIS.F_Parse.O.Do.M_Symbol(",")) {
         THIS.F_Parse.O.Do.M_Wait("INFINITE");
         THIS.Do.M_compile_for_infinite(X_Block);

         return;
   } // if

   VS_varname = THIS.F_Parse.O.Do.M_Ident();
   VS_name2 = VS_varname;

   Object_assign_hard(ref VO_expr_type1, C_Fun.M_comp(THIS.F_Parse).O.F_Current_class.O);

   if (THIS.F_Parse.O.Do.M_Symbol("|")) {
          VS_name2 = VS_varname + THIS.F_Parse.O.Do.M_Ident();
         } // if

   Object_assign_hard(ref VO_var, THIS.Do.M_Search_var(VS_varname, true).O);

   if (Is_none(VO_var)) {
         Object_assign_hard(ref VO_var, C_Var.New().O);

         Object_assign_weak(ref VO_var.O.write.F_In_fun_, THIS.hard_link.O);

         VO_var.O.write.F_Is_loop = true;
         VO_var.O.write.F_Line = THIS.F_Parse.O.F_Line;

         VO_var.O.Do.CONSTRUCT();

         THIS.F_Local_var.Add(VO_var);

         VO_var.O.write.F_Names.Add(VS_varname);
         THIS.hard_link.O.write.F_all_id.Add(VS_varname);

         if (VS_varname.Equals(VS_name2).F0()) {
               if (THIS.F_all_id.Contains(VS_name2)) {
                     THIS.F_Parse.O.Do.M_Err(Localize_str[121 + C_Fun.First_localize_item] + ": " + VS_name2);
                    } // if

               THIS.hard_link.O.write.F_all_id.Add(VS_name2);

               VO_var.O.write.F_Names.Add(VS_name2);
              } // if

         THIS.F_Parse.O.Do.M_Check_reserved(VO_var.O.F_Names);

        } // if

   if (VO_var.O.F_Is_loop.F0()) {
         THIS.Do.M_err(Localize_str[122 + C_Fun.First_localize_item] + " " + VS_varname + " " + Localize_str[123 + C_Fun.First_localize_item]);
        } // if

   if (VO_var.O.F_Names.Contains(VS_varname).F0() || VO_var.O.F_Names.Contains(VS_name2).F0()) {
         THIS.Do.M_err(Localize_str[124 + C_Fun.First_localize_item] + " " + VS_name2);
        } // if

   {
   int igap = THIS.F_Nesting.Count;
   for (int VM_sys_counter = 0 ; VM_sys_counter < igap ; VM_sys_counter++) {
       Object_assign_hard(ref VO_next, THIS.F_Nesting.get_obj(VM_sys_counter).O);
       if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
           AL4_system.check_long_operation();
       {

   if (VO_var.O == As_obj(VO_next, C_For.NoneObj_C_For.hard_link).O.F_Var.O) {
         THIS.Do.M_err(Localize_str[125 + C_Fun.First_localize_item] + " " + VO_var.O.F_Names.get_str(VO_var.O.F_Names.Count - 1) + " " + Localize_str[126 + C_Fun.First_localize_item]);
        } // if


       }
   } // for VM_sys_counter
   }

   THIS.F_Parse.O.Do.M_Wait("IN");

   Object_assign_hard(ref VO_for, C_For.New().O);

   Object_assign_hard(ref VO_for.O.write.F_Var, VO_var.O);

   VO_for.O.write.F_Line = THIS.F_Parse.O.F_Line;
   Object_assign_weak(ref VO_for.O.write.F_Function_, THIS.hard_link.O);
   VO_for.O.write.F_Level = THIS.F_Current_level;

   VO_for.O.Do.CONSTRUCT();

   Object_assign_weak(ref VO_var.O.write.F_For_, VO_for.O);

   THIS.F_Parse.O.Do.M_Skip_sp();

   if ("{".Equals(THIS.F_Parse.O.Do.M_Next_char())) {
         VS_type_name = THIS.F_Parse.O.Do.M_Scan_type();

         Object_assign_hard(ref VO_type, VO_expr_type1.O.Do.M_Find_type(VS_type_name).O);

         if (VO_type.O.F_Kind == 5) {
               THIS.F_Parse.O.Do.M_Wait(".");
               VS_type_name = THIS.F_Parse.O.Do.M_Scan_type();
               Object_assign_hard(ref VO_type, VO_type.O.Do.M_Find_type(VS_type_name).O);
              } // if

         if (VO_type.O.F_Kind != 4) {
               THIS.F_Parse.O.Do.M_Err(Localize_str[127 + C_Fun.First_localize_item]);
              } // if

         Object_assign_weak(ref VO_var.O.write.F_Type_, VO_type.O);

         Object_assign_hard(ref VO_for.O.write.F_Range1, C_Expr.New().O);

         VO_for.O.F_Range1.O.write.F_Operation = 11;

         Object_assign_hard(ref VO_for.O.F_Range1.O.write.F_Var_arg, C_Fun.M_comp(THIS.F_Parse).O.F_N0_c.O);

         THIS.hard_link.O.F_All_expr.Add(VO_for.O.F_Range1);

         Object_assign_hard(ref VO_for.O.write.F_Range2, C_Expr.New().O);

         VO_for.O.F_Range2.O.write.F_Operation = 11;

         Object_assign_hard(ref VO_for.O.F_Range2.O.write.F_Var_arg, C_Var.New().O);

         VO_for.O.F_Range2.O.F_Var_arg.O.write.F_Int_c = VO_type.O.F_Items.Count - 1;
         VO_for.O.F_Range2.O.F_Var_arg.O.write.F_Is_const = true;

         Object_assign_weak(ref VO_for.O.F_Range2.O.F_Var_arg.O.write.F_Type_, C_Fun.M_comp(THIS.F_Parse).O.F_TYPE_INT.O);

         VO_for.O.F_Range2.O.F_Var_arg.O.write.F_Line = -1;

         VO_for.O.F_Range2.O.F_Var_arg.O.Do.CONSTRUCT();
        } else {
         if ("[".Equals(THIS.F_Parse.O.Do.M_Next_char())) {
               THIS.F_Parse.O.Do.M_Skip_char();

               Object_assign_weak(ref VO_var.O.write.F_Type_, C_Fun.M_comp(THIS.F_Parse).O.F_TYPE_INT.O);

               Object_assign_hard_noincref(ref VO_for.O.write.F_Range1, C_Expr.M_Recognize_typed(THIS.F_Parse, 1).O);

               THIS.hard_link.O.F_All_expr.Add(VO_for.O.F_Range1);

               THIS.Do.M_extract_new_operations(VO_for.O.F_Range1, X_Block, 0);

               VS_message = "";

               String dba = THIS.F_Parse.O.Do.M_Ident();

               switch ((dba + "\0")[0])
           	         {
           	          case 'D' : {if (dba == "DOWNTO") VS_message = "1"; 
                       break;}

           	          case 'T' : {if (dba == "TO") VS_message = "0"; 
                       break;}

           	        }

               switch (VS_message)
           	            {
           	             case "1" : { VO_for.O.write.F_Downto = true; 
                                        break; }

           	             case "0" : { 
                                        break; }

           	             default : { THIS.Do.M_err(Localize_str[128 + C_Fun.First_localize_item] + ": " + THIS.F_Parse.O.Do.M_Next20());
                           break; }

           	            }

               Object_assign_hard_noincref(ref VO_for.O.write.F_Range2, C_Expr.M_Recognize_typed(THIS.F_Parse, 1).O);

               THIS.hard_link.O.F_All_expr.Add(VO_for.O.F_Range2);

               THIS.Do.M_extract_new_operations(VO_for.O.F_Range2, X_Block, 0);

               if (VO_for.O.F_Range2.O.F_Operation == 11) {
                     if ((VO_for.O.F_Downto
                             && (VO_for.O.F_Range2.O.F_Var_arg.O.F_Int_c == -1879048193))
                             || (!VO_for.O.F_Downto
                                  && (VO_for.O.F_Range2.O.F_Var_arg.O.F_Int_c == int.MaxValue))) {
                           THIS.Do.M_err(Localize_str[129 + C_Fun.First_localize_item] + ": " + Str(VO_for.O.F_Range2.O.F_Var_arg.O.F_Int_c));
                          } // if
                    } // if

               if (!Is_none(VO_var.O.F_Type_) && VO_var.O.F_Type_.O.F_Kind != 1) {
                     THIS.Do.M_err(Localize_str[130 + C_Fun.First_localize_item]);
                    } // if

               if (Is_none(VO_var.O.F_Type_)) {
                     Object_assign_weak(ref VO_var.O.write.F_Type_, C_Fun.M_comp(THIS.F_Parse).O.F_TYPE_INT.O);
                    } // if

               if (VO_var.O.F_Type_.O.F_Kind != 1) {
                     VB_change_var_type = true;
                    } // if

               THIS.F_Parse.O.Do.M_Wait("]");
              } else {
               String VS_source_line;

               VS_source_line = THIS.F_Parse.O.F_Source.get_str(THIS.F_Parse.O.F_Line);
               try {
                     VB_step_one = THIS.Do.M_make_empty_last_square_brackets();

                     Object_assign_hard_noincref(ref VO_for.O.write.F_Array, C_Expr.M_Recognize(THIS.F_Parse).O);

                     THIS.hard_link.O.F_All_expr.Add(VO_for.O.F_Array);

                     THIS.Do.M_extract_new_operations(VO_for.O.F_Array, X_Block, 0);
                    } finally {THIS.F_Parse.O.write.F_Source.set_str(THIS.F_Parse.O.F_Line, VS_source_line);}

               if (VO_for.O.F_Array.O.Do.M_Is_array().Dnot()) {
                     THIS.Do.M_err(Localize_str[131 + C_Fun.First_localize_item]);
                    } else {
                     if (VO_for.O.F_Array.O.Do.M_Type_expr().O.F_Kind == 7) {
                           THIS.Do.M_err(Localize_str[132 + C_Fun.First_localize_item]);
                          } // if
                    } // if

               if (Is_none(VO_var.O.F_Type_)) {
                     Object_assign_weak(ref VO_var.O.write.F_Type_, VO_for.O.F_Array.O.Do.M_Type_expr().O);
                    } // if

               if (VO_var.O.F_Type_.O != VO_for.O.F_Array.O.Do.M_Type_expr().O) {
                     VB_change_var_type = true;
                    } // if

               if (VB_step_one) {
                     THIS.F_Parse.O.write.F_Pos = THIS.F_Parse.O.F_Pos - 1;
              Ref_obj VO_save_array;
              VO_save_array = C_Expr.NoneObj_C_Expr.hard_link;
              Object_assign_hard(ref VO_save_array, C_Fun.M_comp(THIS.F_Parse).O.F_Current_array.O);
              try {

	              Object_assign_hard(ref C_Fun.M_comp(THIS.F_Parse).O.write.F_Current_array, VO_for.O.F_Array.O);


                     Object_assign_hard_noincref(ref VO_for.O.write.F_Range1, C_Expr.M_Recognize_typed(THIS.F_Parse, 1).O);

                     THIS.hard_link.O.F_All_expr.Add(VO_for.O.F_Range1);

                     THIS.Do.M_extract_new_operations(VO_for.O.F_Range1, X_Block, 0);

                     VS_message = "";

                     String dbb = THIS.F_Parse.O.Do.M_Ident();

                     switch ((dbb + "\0")[0])
           	                 {
           	                  case 'D' : {if (dbb == "DOWNTO") VS_message = "1"; 
                              break;}

           	                  case 'T' : {if (dbb == "TO") VS_message = "0"; 
                              break;}

           	                }

                     switch (VS_message)
           	            {
           	             case "1" : { VO_for.O.write.F_Downto = true; 
                                        break; }

           	             case "0" : { 
                                        break; }

           	             default : { THIS.Do.M_err(Localize_str[133 + C_Fun.First_localize_item] + ": " + THIS.F_Parse.O.Do.M_Next20());
                           break; }

           	            }

                    Object_assign_hard_noincref(ref VO_for.O.write.F_Range2, C_Expr.M_Recognize_typed(THIS.F_Parse, 1).O);

                    THIS.hard_link.O.F_All_expr.Add(VO_for.O.F_Range2);

                    THIS.Do.M_extract_new_operations(VO_for.O.F_Range2, X_Block, 0);

                     } finally {Object_assign_hard(ref C_Fun.M_comp(THIS.F_Parse).O.write.F_Current_array, VO_save_array.O);}
                     


                     THIS.F_Parse.O.Do.M_Wait("]");
                    } // if
              } // if
        } // if

   if (!Is_none(VO_for.O.F_Range1)) {
       VB_range = VO_for.O.F_Range1.O.Do.M_Type_expr().O.F_Kind == 1;

       VB_range = VB_range && VO_for.O.F_Range2.O.Do.M_Type_expr().O.F_Kind == 1;

       if (VB_range.Dnot()) {
              THIS.Do.M_err(Localize_str[134 + C_Fun.First_localize_item]);
             } // if
       } // if

   if (VB_change_var_type) {
         VS_message = Localize_str[135 + C_Fun.First_localize_item];
         VS_message = VS_message + " (" + VO_var.O.F_Type_.O.Do.M_Whole_name() + ") ";
         VS_message = VS_message + Localize_str[136 + C_Fun.First_localize_item];

         VS_message = VS_message + " (" + (VO_for.O.F_Array.O.Do.M_Type_expr().O).Do.M_Whole_name() + ")";
         THIS.F_Parse.O.Do.M_Err(VS_message);
        } // if

   if (ArrayContains(new Byte[] { (byte) 5, (byte) 7 }, VO_var.O.F_Type_.O.F_Kind)) {
         THIS.Do.M_check_type_imported(VO_var.O.F_Type_, "FOR");
        } // if

   if (THIS.F_Parse.O.Do.M_Symbol(",")) {
         THIS.F_Parse.O.Do.M_Wait("UNROLL");
         VO_for.O.write.F_Unroll = true;

         if (THIS.F_Parse.O.Do.M_Symbol("(")) {
               VO_for.O.write.F_Unroll_factor = THIS.F_Parse.O.Do.M_Number();

               THIS.F_Parse.O.Do.M_Wait(")");

               if (VO_for.O.F_Unroll_factor <= 1) {
                     THIS.F_Parse.O.Do.M_Err(Localize_str[137 + C_Fun.First_localize_item]);
                    } // if
              } else {
               if (!Is_none(VO_for.O.F_Array)) {
                     THIS.F_Parse.O.Do.M_Err(Localize_str[138 + C_Fun.First_localize_item]);
                    } else {
                     if ((VO_for.O.F_Range1.O.F_Operation != 11)
                             || (VO_for.O.F_Range2.O.F_Operation != 11)) {
                           THIS.F_Parse.O.Do.M_Err(Localize_str[139 + C_Fun.First_localize_item]);
                          } // if
                    } // if
              } // if

         if (C_Fun.M_comp(THIS.F_Parse).O.F_Not_unroll) {
               VO_for.O.write.F_Unroll = false;
              } // if
        } // if

   // creation of the FOR statement:

   X_Block.Add(VO_for);

   THIS.F_Parse.O.Do.M_Wait(":");

   THIS.hard_link.O.write.F_Nesting.Add(VO_for);
   THIS.hard_link.O.write.F_nesting_level = THIS.F_nesting_level + 1;

   VRO_block.Delete_range(0, int.MaxValue);

   THIS.Do.M_compile_block(VRO_block);

   {
   int igap = VRO_block.Count;
   for (int VM_sys_counter = 0 ; VM_sys_counter < igap ; VM_sys_counter++) {
   Object_assign_hard(ref VO_block_item, VRO_block.get_obj(VM_sys_counter).O);
   if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
   AL4_system.check_long_operation();
       {

   VO_for.O.write.F_Block_.Add(VO_block_item);

   C_Fun.M_comp(THIS.F_Parse).O.F_Current_fun.O.write.F_Keep_statements.Add(VO_block_item);


       }
   } // for VM_sys_counter
   }

   THIS.F_Nesting.Remove(VO_for);

   THIS.hard_link.O.write.F_nesting_level = THIS.F_nesting_level - 1;

   THIS.F_Parse.O.Do.M_Want_semicolon("ending FOR started at line " + Str(VI_line + 1));

   if (VO_var.O.F_Used_for_r.Dnot() && VO_var.O.F_Used_for_w.Dnot()
            && M_Upper(VO_var.O.F_Names.get_str(VO_var.O.F_Names.Count - 1)).Contains(THIS.F_Parse.O.F_Dummy_word).Dnot()
            && "".Equals(THIS.F_Parse.O.F_Syntax_name)) {
         int VI_old_line;

         VI_old_line = THIS.F_Parse.O.F_Line;
         try {
               THIS.F_Parse.O.write.F_Line = VI_line;

               THIS.Do.M_warn(Localize_str[140 + C_Fun.First_localize_item] + " " + VO_var.O.F_Names.get_str(VO_var.O.F_Names.Count - 1) + " " + Localize_str[141 + C_Fun.First_localize_item]);
              } finally {THIS.F_Parse.O.write.F_Line = VI_old_line;}
        } // if
  } catch (OutOfMemoryException VM_exception) {
         Any_exception(VM_exception);
         if (Recursion_counter > 1) {
               throw;
              } else {
               return ;
              } // if
        } finally {THIS.hard_link.Ref_dec_hard(); VO_expr_type1.Ref_dec_hard(); VO_var.Ref_dec_hard(); VO_next.Ref_dec_hard(); VO_for.Ref_dec_hard(); VO_type.Ref_dec_hard(); VRO_block.Clear(); VO_block_item.Ref_dec_hard();}
 } // compile_for

} // Methods_C_Fun

} // AL4_project
