/*
 * Compiles one FOR statement into a C_For node that is appended to the caller's block. After the
 * loop variable (optionally given a second name after "|") is found or created and checked against
 * enclosing loops, the text after IN selects one of three forms: a type name in braces, a
 * bracketed integer range with TO or DOWNTO, or an array expression with an optional bracketed
 * range. Range and array expressions go to M_extract_new_operations before the FOR is added to
 * X_Block, so any operations extracted into X_Block come ahead of the loop. The loop is pushed on
 * F_Nesting while its body is compiled, then popped, and a warning is issued if the loop variable
 * is never read or written. Every hard reference taken on locals is released in the final finally
 * block.
 */
using System;
using AL4;
using static AL4.AL4_system;
using static AL4.AL4_object;
using static AL4_project.C_String_functions;
using static AL4_project.C_Compiler;

namespace AL4_project {
public partial class Methods_C_Fun : Methods_AL4_object
{
 /// <summary>
 /// X_Block receives the finished C_For and anything M_extract_new_operations adds to it; a leading
 /// comma hands the whole statement to M_compile_for_infinite instead.
 /// </summary>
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
  // Holds an extra hard reference on this function for the duration of compilation; it is dropped
  // by Ref_dec_hard in the outer finally, also on the early return below.
  THIS.hard_link.Count += Ref_obj.HARD_REF;

  try {
   // code:
   VI_line = ((C_Parser)THIS.F_Parse.Obj).F_Line;

   // A comma right after the keyword must be followed by INFINITE; the return still passes through
   // the outer finally, so references are released.
   if (((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(",")) {
         ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("INFINITE");
         THIS.Do.M_compile_for_infinite(X_Block);

         return;
   } // if

   VS_varname = ((C_Parser)THIS.F_Parse.Obj).Do.M_Ident();
   VS_name2 = VS_varname;

   // The current class serves later as the scope in which a braced type name is resolved with
   // M_Find_type.
   Object_assign_hard(ref VO_expr_type1, ((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_Current_class.Obj);

   // With "|", the second name is the first name joined to the next identifier, e.g. "IN" and
   // "DEX" give "INDEX"; without it both names are equal.
   if (((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("|")) {
          VS_name2 = VS_varname + ((C_Parser)THIS.F_Parse.Obj).Do.M_Ident();
         } // if

   Object_assign_hard(ref VO_var, THIS.Do.M_Search_var(VS_varname, true).Obj);

   // When no variable is found, a new one is created as a loop variable, weakly tied to this
   // function, added to F_Local_var and registered in F_all_id under its name or names.
   if (Is_none(VO_var)) {
         Object_assign_hard(ref VO_var, C_Var.New().Obj);

         Object_assign_weak(ref ((C_Var)VO_var.Obj.write).F_In_fun_, THIS.hard_link.Obj);

         ((C_Var)VO_var.Obj.write).F_Is_loop = true;
         ((C_Var)VO_var.Obj.write).F_Line = ((C_Parser)THIS.F_Parse.Obj).F_Line;

         ((C_Var)VO_var.Obj).Do.CONSTRUCT();

         THIS.F_Local_var.Add(VO_var);

         ((C_Var)VO_var.Obj.write).F_Names.Add(VS_varname);
         ((C_Fun)THIS.hard_link.Obj.write).F_all_id.Add(VS_varname);

         if (!VS_varname.Equals(VS_name2)) {
               // A second name that already exists in F_all_id is reported, but it is still added
               // to the variable.
               if (THIS.F_all_id.Contains(VS_name2)) {
                     ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(Localize_str[121 + C_Fun.First_localize_item] + ": " + VS_name2);
                    } // if

               ((C_Fun)THIS.hard_link.Obj.write).F_all_id.Add(VS_name2);

               ((C_Var)VO_var.Obj.write).F_Names.Add(VS_name2);
              } // if

         ((C_Parser)THIS.F_Parse.Obj).Do.M_Check_reserved(((C_Var)VO_var.Obj).F_Names);

        } // if

   // A reused variable must be a loop variable, and it must carry both names given here, otherwise
   // an error is raised.
   if (!((C_Var)VO_var.Obj).F_Is_loop) {
         THIS.Do.M_err(Localize_str[122 + C_Fun.First_localize_item] + " " + VS_varname + " " + Localize_str[123 + C_Fun.First_localize_item]);
        } // if

   if (!((C_Var)VO_var.Obj).F_Names.Contains(VS_varname) || !((C_Var)VO_var.Obj).F_Names.Contains(VS_name2)) {
         THIS.Do.M_err(Localize_str[124 + C_Fun.First_localize_item] + " " + VS_name2);
        } // if

   {
   // Walks the enclosing statements; As_obj yields NoneObj_C_For for entries that are not FOR
   // loops, so only real enclosing loops can match and trigger the error about reusing their
   // variable.
   int igap = THIS.F_Nesting.Count;
   for (int VM_sys_counter = 0 ; VM_sys_counter < igap ; VM_sys_counter++) {
       Object_assign_hard(ref VO_next, THIS.F_Nesting.get_obj(VM_sys_counter).Obj);
       // Each iteration decrements the global activity counter and calls check_long_operation once
       // it falls below zero.
       if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
           AL4_system.check_long_operation();
       {

   if (VO_var.Obj == ((C_For)As_obj(VO_next, C_For.NoneObj_C_For.hard_link).Obj).F_Var.Obj) {
         THIS.Do.M_err(Localize_str[125 + C_Fun.First_localize_item] + " " + ((C_Var)VO_var.Obj).F_Names.get_str(((C_Var)VO_var.Obj).F_Names.Count - 1) + " " + Localize_str[126 + C_Fun.First_localize_item]);
        } // if


       }
   } // for VM_sys_counter
   }

   ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("IN");

   Object_assign_hard(ref VO_for, C_For.New().Obj);

   Object_assign_hard(ref ((C_For)VO_for.Obj.write).F_Var, VO_var.Obj);

   ((C_For)VO_for.Obj.write).F_Line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
   Object_assign_weak(ref ((C_For)VO_for.Obj.write).F_Function_, THIS.hard_link.Obj);
   ((C_For)VO_for.Obj.write).F_Level = THIS.F_Current_level;

   ((C_For)VO_for.Obj).Do.CONSTRUCT();

   Object_assign_weak(ref ((C_Var)VO_var.Obj.write).F_For_, VO_for.Obj);

   ((C_Parser)THIS.F_Parse.Obj).Do.M_Skip_sp();

   // A brace starts the type form, which iterates over the items of a named type.
   if ("{".Equals(((C_Parser)THIS.F_Parse.Obj).Do.M_Next_char())) {
         VS_type_name = ((C_Parser)THIS.F_Parse.Obj).Do.M_Scan_type();

         Object_assign_hard(ref VO_type, ((C_Type)VO_expr_type1.Obj).Do.M_Find_type(VS_type_name).Obj);

         // A kind-5 type must be followed by "." and a second name that is looked up inside it;
         // the final type must be of kind 4.
         if (((C_Type)VO_type.Obj).F_Kind == 5) {
               ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait(".");
               VS_type_name = ((C_Parser)THIS.F_Parse.Obj).Do.M_Scan_type();
               Object_assign_hard(ref VO_type, ((C_Type)VO_type.Obj).Do.M_Find_type(VS_type_name).Obj);
              } // if

         if (((C_Type)VO_type.Obj).F_Kind != 4) {
               ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(Localize_str[127 + C_Fun.First_localize_item]);
              } // if

         Object_assign_weak(ref ((C_Var)VO_var.Obj.write).F_Type_, VO_type.Obj);

         // Range1 is an operation-11 expression over the compiler's F_N0_c; Range2 is built on a
         // new constant int whose value is F_Items.Count - 1, e.g. 3 for a type with four items.
         Object_assign_hard(ref ((C_For)VO_for.Obj.write).F_Range1, C_Expr.New().Obj);

         ((C_Expr)((C_For)VO_for.Obj).F_Range1.Obj.write).F_Operation = 11;

         Object_assign_hard(ref ((C_Expr)((C_For)VO_for.Obj).F_Range1.Obj.write).F_Var_arg, ((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_N0_c.Obj);

         ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_For)VO_for.Obj).F_Range1);

         Object_assign_hard(ref ((C_For)VO_for.Obj.write).F_Range2, C_Expr.New().Obj);

         ((C_Expr)((C_For)VO_for.Obj).F_Range2.Obj.write).F_Operation = 11;

         Object_assign_hard(ref ((C_Expr)((C_For)VO_for.Obj).F_Range2.Obj.write).F_Var_arg, C_Var.New().Obj);

         ((C_Var)((C_Expr)((C_For)VO_for.Obj).F_Range2.Obj).F_Var_arg.Obj.write).F_Int_c = ((C_Type)VO_type.Obj).F_Items.Count - 1;
         ((C_Var)((C_Expr)((C_For)VO_for.Obj).F_Range2.Obj).F_Var_arg.Obj.write).F_Is_const = true;

         Object_assign_weak(ref ((C_Var)((C_Expr)((C_For)VO_for.Obj).F_Range2.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_TYPE_INT.Obj);

         ((C_Var)((C_Expr)((C_For)VO_for.Obj).F_Range2.Obj).F_Var_arg.Obj.write).F_Line = -1;

         ((C_Var)((C_Expr)((C_For)VO_for.Obj).F_Range2.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
        } else {
         // Bracket form: the variable is typed as int before the bounds are parsed.
         if ("[".Equals(((C_Parser)THIS.F_Parse.Obj).Do.M_Next_char())) {
               ((C_Parser)THIS.F_Parse.Obj).Do.M_Skip_char();

               Object_assign_weak(ref ((C_Var)VO_var.Obj.write).F_Type_, ((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_TYPE_INT.Obj);

               Object_assign_hard_noincref(ref ((C_For)VO_for.Obj.write).F_Range1, C_Expr.M_Recognize_typed(THIS.F_Parse, 1).Obj);

               ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_For)VO_for.Obj).F_Range1);

               // Operations extracted from the bound go into X_Block now, ahead of the FOR added
               // later.
               THIS.Do.M_extract_new_operations(((C_For)VO_for.Obj).F_Range1, X_Block, 0);

               VS_message = "";

               String dba = ((C_Parser)THIS.F_Parse.Obj).Do.M_Ident();

               // Appending "\0" keeps indexing valid for an empty identifier: "" becomes "\0", no
               // case matches, VS_message stays "" and the default branch reports an error.
               switch ((dba + "\0")[0])
           	         {
           	          case 'D' : {if (dba == "DOWNTO") VS_message = "1"; 
                       break;}

           	          case 'T' : {if (dba == "TO") VS_message = "0"; 
                       break;}

           	        }

               // "1" marks a descending loop, "0" keeps the ascending default, and anything else
               // reports an error showing the text from M_Next20.
               switch (VS_message)
           	            {
           	             case "1" : { ((C_For)VO_for.Obj.write).F_Downto = true; 
                                        break; }

           	             case "0" : { 
                                        break; }

           	             default : { THIS.Do.M_err(Localize_str[128 + C_Fun.First_localize_item] + ": " + ((C_Parser)THIS.F_Parse.Obj).Do.M_Next20());
                           break; }

           	            }

               Object_assign_hard_noincref(ref ((C_For)VO_for.Obj.write).F_Range2, C_Expr.M_Recognize_typed(THIS.F_Parse, 1).Obj);

               ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_For)VO_for.Obj).F_Range2);

               THIS.Do.M_extract_new_operations(((C_For)VO_for.Obj).F_Range2, X_Block, 0);

               // When the end bound is an operation-11 expression, a constant end equal to
               // int.MaxValue for TO, or to the value tested here for DOWNTO, is rejected.
               if (((C_Expr)((C_For)VO_for.Obj).F_Range2.Obj).F_Operation == 11) {
                     if ((((C_For)VO_for.Obj).F_Downto
                             && (((C_Var)((C_Expr)((C_For)VO_for.Obj).F_Range2.Obj).F_Var_arg.Obj).F_Int_c == -1879048193))
                             || (!((C_For)VO_for.Obj).F_Downto
                                  && (((C_Var)((C_Expr)((C_For)VO_for.Obj).F_Range2.Obj).F_Var_arg.Obj).F_Int_c == int.MaxValue))) {
                           THIS.Do.M_err(Localize_str[129 + C_Fun.First_localize_item] + ": " + Str(((C_Var)((C_Expr)((C_For)VO_for.Obj).F_Range2.Obj).F_Var_arg.Obj).F_Int_c));
                          } // if
                    } // if

               // The variable's type must be of kind 1; a type of another kind also sets
               // VB_change_var_type for the combined message later.
               if (!Is_none(((C_Var)VO_var.Obj).F_Type_) && ((C_Type)((C_Var)VO_var.Obj).F_Type_.Obj).F_Kind != 1) {
                     THIS.Do.M_err(Localize_str[130 + C_Fun.First_localize_item]);
                    } // if

               if (Is_none(((C_Var)VO_var.Obj).F_Type_)) {
                     Object_assign_weak(ref ((C_Var)VO_var.Obj.write).F_Type_, ((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_TYPE_INT.Obj);
                    } // if

               if (((C_Type)((C_Var)VO_var.Obj).F_Type_.Obj).F_Kind != 1) {
                     VB_change_var_type = true;
                    } // if

               ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("]");
              } else {
               // Array form: the current source line is saved and written back in finally, so
               // changes made by M_make_empty_last_square_brackets while the array is parsed do
               // not remain in F_Source, even on an exception.
               String VS_source_line;

               VS_source_line = ((C_Parser)THIS.F_Parse.Obj).F_Source.get_str(((C_Parser)THIS.F_Parse.Obj).F_Line);
               try {
                     VB_step_one = THIS.Do.M_make_empty_last_square_brackets();

                     Object_assign_hard_noincref(ref ((C_For)VO_for.Obj.write).F_Array, C_Expr.M_Recognize(THIS.F_Parse).Obj);

                     ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_For)VO_for.Obj).F_Array);

                     THIS.Do.M_extract_new_operations(((C_For)VO_for.Obj).F_Array, X_Block, 0);
                    } finally {((C_Parser)THIS.F_Parse.Obj.write).F_Source.set_str(((C_Parser)THIS.F_Parse.Obj).F_Line, VS_source_line);}

               // The expression must be an array and its type must not be of kind 7.
               if (!((C_Expr)((C_For)VO_for.Obj).F_Array.Obj).Do.M_Is_array()) {
                     THIS.Do.M_err(Localize_str[131 + C_Fun.First_localize_item]);
                    } else {
                     if (((C_Type)((C_Expr)((C_For)VO_for.Obj).F_Array.Obj).Do.M_Type_expr().Obj).F_Kind == 7) {
                           THIS.Do.M_err(Localize_str[132 + C_Fun.First_localize_item]);
                          } // if
                    } // if

               // A variable without a type takes the array expression's type; a variable whose
               // existing type differs sets VB_change_var_type.
               if (Is_none(((C_Var)VO_var.Obj).F_Type_)) {
                     Object_assign_weak(ref ((C_Var)VO_var.Obj.write).F_Type_, ((C_Expr)((C_For)VO_for.Obj).F_Array.Obj).Do.M_Type_expr().Obj);
                    } // if

               if (((C_Var)VO_var.Obj).F_Type_.Obj != ((C_Expr)((C_For)VO_for.Obj).F_Array.Obj).Do.M_Type_expr().Obj) {
                     VB_change_var_type = true;
                    } // if

               // When M_make_empty_last_square_brackets returned true, the parser steps back one
               // character and a bracketed range follows the array.
               if (VB_step_one) {
                     ((C_Parser)THIS.F_Parse.Obj.write).F_Pos = ((C_Parser)THIS.F_Parse.Obj).F_Pos - 1;
              Ref_obj VO_save_array;
              VO_save_array = C_Expr.NoneObj_C_Expr.hard_link;
              // F_Current_array is switched to this loop's array while the bounds are parsed and
              // restored from VO_save_array in finally.
              Object_assign_hard(ref VO_save_array, ((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_Current_array.Obj);
              try {

	              Object_assign_hard(ref ((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj.write).F_Current_array, ((C_For)VO_for.Obj).F_Array.Obj);


                     Object_assign_hard_noincref(ref ((C_For)VO_for.Obj.write).F_Range1, C_Expr.M_Recognize_typed(THIS.F_Parse, 1).Obj);

                     ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_For)VO_for.Obj).F_Range1);

                     THIS.Do.M_extract_new_operations(((C_For)VO_for.Obj).F_Range1, X_Block, 0);

                     VS_message = "";

                     // Same TO/DOWNTO decoding as the bracket form, with its own error message.
                     String dbb = ((C_Parser)THIS.F_Parse.Obj).Do.M_Ident();

                     switch ((dbb + "\0")[0])
           	                 {
           	                  case 'D' : {if (dbb == "DOWNTO") VS_message = "1"; 
                              break;}

           	                  case 'T' : {if (dbb == "TO") VS_message = "0"; 
                              break;}

           	                }

                     switch (VS_message)
           	            {
           	             case "1" : { ((C_For)VO_for.Obj.write).F_Downto = true; 
                                        break; }

           	             case "0" : { 
                                        break; }

           	             default : { THIS.Do.M_err(Localize_str[133 + C_Fun.First_localize_item] + ": " + ((C_Parser)THIS.F_Parse.Obj).Do.M_Next20());
                           break; }

           	            }

                    Object_assign_hard_noincref(ref ((C_For)VO_for.Obj.write).F_Range2, C_Expr.M_Recognize_typed(THIS.F_Parse, 1).Obj);

                    ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_For)VO_for.Obj).F_Range2);

                    THIS.Do.M_extract_new_operations(((C_For)VO_for.Obj).F_Range2, X_Block, 0);

                     } finally {Object_assign_hard(ref ((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj.write).F_Current_array, VO_save_array.Obj);}
                     


                     ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("]");
                    } // if
              } // if
        } // if

   // Whenever Range1 was set, both bounds must have types of kind 1.
   if (!Is_none(((C_For)VO_for.Obj).F_Range1)) {
       VB_range = ((C_Type)((C_Expr)((C_For)VO_for.Obj).F_Range1.Obj).Do.M_Type_expr().Obj).F_Kind == 1;

       VB_range = VB_range && ((C_Type)((C_Expr)((C_For)VO_for.Obj).F_Range2.Obj).Do.M_Type_expr().Obj).F_Kind == 1;

       if (!VB_range) {
              THIS.Do.M_err(Localize_str[134 + C_Fun.First_localize_item]);
             } // if
       } // if

   // The message names the variable's type and the type of the array expression.
   if (VB_change_var_type) {
         VS_message = Localize_str[135 + C_Fun.First_localize_item];
         VS_message = VS_message + " (" + ((C_Type)((C_Var)VO_var.Obj).F_Type_.Obj).Do.M_Whole_name() + ") ";
         VS_message = VS_message + Localize_str[136 + C_Fun.First_localize_item];

         VS_message = VS_message + " (" + ((C_Type)((C_Expr)((C_For)VO_for.Obj).F_Array.Obj).Do.M_Type_expr().Obj).Do.M_Whole_name() + ")";
         ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(VS_message);
        } // if

   // Loop variables whose type has kind 5 or 7 are passed to M_check_type_imported with the tag
   // "FOR".
   if (ArrayContains(new Byte[] { (byte) 5, (byte) 7 }, ((C_Type)((C_Var)VO_var.Obj).F_Type_.Obj).F_Kind)) {
         THIS.Do.M_check_type_imported(((C_Var)VO_var.Obj).F_Type_, "FOR");
        } // if

   // Optional ", UNROLL": an explicit "(n)" factor must be above 1; without a factor, array loops
   // are rejected and both bounds must be operation-11 expressions.
   if (((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol(",")) {
         ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait("UNROLL");
         ((C_For)VO_for.Obj.write).F_Unroll = true;

         if (((C_Parser)THIS.F_Parse.Obj).Do.M_Symbol("(")) {
               ((C_For)VO_for.Obj.write).F_Unroll_factor = ((C_Parser)THIS.F_Parse.Obj).Do.M_Number();

               ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait(")");

               if (((C_For)VO_for.Obj).F_Unroll_factor <= 1) {
                     ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(Localize_str[137 + C_Fun.First_localize_item]);
                    } // if
              } else {
               if (!Is_none(((C_For)VO_for.Obj).F_Array)) {
                     ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(Localize_str[138 + C_Fun.First_localize_item]);
                    } else {
                     if ((((C_Expr)((C_For)VO_for.Obj).F_Range1.Obj).F_Operation != 11)
                             || (((C_Expr)((C_For)VO_for.Obj).F_Range2.Obj).F_Operation != 11)) {
                           ((C_Parser)THIS.F_Parse.Obj).Do.M_Err(Localize_str[139 + C_Fun.First_localize_item]);
                          } // if
                    } // if
              } // if

         // F_Not_unroll turns unrolling off only after the syntax above has been checked.
         if (((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_Not_unroll) {
               ((C_For)VO_for.Obj.write).F_Unroll = false;
              } // if
        } // if

   // creation of the FOR statement:

   X_Block.Add(VO_for);

   ((C_Parser)THIS.F_Parse.Obj).Do.M_Wait(":");

   ((C_Fun)THIS.hard_link.Obj.write).F_Nesting.Add(VO_for);
   ((C_Fun)THIS.hard_link.Obj.write).F_nesting_level = THIS.F_nesting_level + 1;

   // The body is compiled into an emptied temporary block while this FOR sits on F_Nesting, so
   // nested loops see it in the check at the top.
   VRO_block.Delete_range(0, int.MaxValue);

   THIS.Do.M_compile_block(VRO_block);

   {
   int igap = VRO_block.Count;
   // Each body statement is added both to the FOR's F_Block_ and to the current function's
   // F_Keep_statements.
   for (int VM_sys_counter = 0 ; VM_sys_counter < igap ; VM_sys_counter++) {
   Object_assign_hard(ref VO_block_item, VRO_block.get_obj(VM_sys_counter).Obj);
   if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
   AL4_system.check_long_operation();
       {

   ((C_For)VO_for.Obj.write).F_Block_.Add(VO_block_item);

   ((C_Fun)((C_Compiler)C_Fun.M_comp(THIS.F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(VO_block_item);


       }
   } // for VM_sys_counter
   }

   // Pops this loop and restores the nesting level before the terminating semicolon is required.
   THIS.F_Nesting.Remove(VO_for);

   ((C_Fun)THIS.hard_link.Obj.write).F_nesting_level = THIS.F_nesting_level - 1;

   ((C_Parser)THIS.F_Parse.Obj).Do.M_Want_semicolon("ending FOR started at line " + Str(VI_line + 1));

   // Warns only when the variable is neither read nor written, its last name in upper case does
   // not contain F_Dummy_word, and F_Syntax_name is empty.
   if (!((C_Var)VO_var.Obj).F_Used_for_r && !((C_Var)VO_var.Obj).F_Used_for_w
            && !M_Upper(((C_Var)VO_var.Obj).F_Names.get_str(((C_Var)VO_var.Obj).F_Names.Count - 1)).Contains(((C_Parser)THIS.F_Parse.Obj).F_Dummy_word)
            && "".Equals(((C_Parser)THIS.F_Parse.Obj).F_Syntax_name)) {
         int VI_old_line;

         // F_Line is set to the header line so the warning points at the FOR, then restored in
         // finally.
         VI_old_line = ((C_Parser)THIS.F_Parse.Obj).F_Line;
         try {
               ((C_Parser)THIS.F_Parse.Obj.write).F_Line = VI_line;

               THIS.Do.M_warn(Localize_str[140 + C_Fun.First_localize_item] + " " + ((C_Var)VO_var.Obj).F_Names.get_str(((C_Var)VO_var.Obj).F_Names.Count - 1) + " " + Localize_str[141 + C_Fun.First_localize_item]);
              } finally {((C_Parser)THIS.F_Parse.Obj.write).F_Line = VI_old_line;}
        } // if
  } catch (OutOfMemoryException VM_exception) {
         // Only OutOfMemoryException is caught: it is reported, then rethrown when
         // Recursion_counter exceeds 1, otherwise the method returns.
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
