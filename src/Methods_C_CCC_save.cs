/*
 * Writes a compiled type out as a UTF-8 text file with the .ccc extension. M_Save_ccc builds the
 * whole text as an in-memory list of lines and writes it only at the end. The lines come in this
 * order: a header with attributes and imports, an interface part (enums, structures, constants,
 * fields, method signatures), an implementing part (field initializers, method bodies), then
 * trailing data lines. Method bodies go through M_save_block, which calls M_save_expr for each
 * expression tree; these two recurse into each other and share the AL4_system recursion counter.
 * M_ref_to_fun and M_ref_to_var turn references into textual paths, using the saver's F_class and
 * F_Current_f, which M_Save_ccc sets before each method and restores after it.
 */
using System;
using System.Linq;
using AL4;

namespace AL4_project
{
/// <summary>
/// Holds the saving logic for a C_CCC_save object. The working state lives on that object: the type
/// being saved, the compiler settings, the current function, the statement counter and the nesting
/// level. The methods reach this state through THIS.
/// </summary>
public class Methods_C_CCC_save:Methods_AL4_object
{
   /// <summary>
   /// Casts the stored This_obj to C_CCC_save so that the saver's fields can be read directly.
   /// </summary>
   public C_CCC_save THIS{get{return (C_CCC_save)This_obj;}}

   public Methods_C_CCC_save(C_CCC_save obj_this){This_obj = obj_this;}
   public Methods_C_CCC_save(){}
   /// <summary>
   /// Writes the .ccc text for type X_C into the compiler's destination directory, with X_Add_ext
   /// appended to the file name. A type loaded from a .ccc file, or flagged as a translation, is
   /// skipped unless X_Add_ext is non-empty. Methods are listed twice, first as signatures and then
   /// with bodies, and both passes use the same ordered list so their "#" numbers match.
   /// </summary>
   public virtual void M_Save_ccc(Ref_obj X_C, string X_Add_ext)
   {
      String L_dir = "";
      // Collects every output line; nothing touches the disk until the final M_Save, so an
      // exception before that point leaves no partial file.
      DynAStr L_ccc = new DynAStr();
      Ref_obj L_type = C_Type.NoneObj_C_Type.hard_link;
      Ref_obj L_e = C_Type.NoneObj_C_Type.hard_link;
      Ref_obj L_c = C_Var.NoneObj_C_Var.hard_link;
      Ref_obj L_st = C_Type.NoneObj_C_Type.hard_link;
      // Ordered list of the methods to write. It is filled from F_Method, patched with removed
      // methods, and reordered for overloads before either pass reads it.
      DynAObjHard L_ar_fun = new DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
      Ref_obj L_f = C_Fun.NoneObj_C_Fun.hard_link;
      // Scratch reference: during the reorder it holds the candidate overload, and around each
      // method it holds the previous F_Current_f so that it can be restored.
      Ref_obj L_pom = C_Fun.NoneObj_C_Fun.hard_link;
      // True when the method header should also carry the method's whole name; constructors and
      // destructors clear it.
      bool L_write_overloaded = false;
      Ref_obj L_v = C_Var.NoneObj_C_Var.hard_link;
      string L_s = "";
      DynAObjHard L_ar_st = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
      DynAObjHard L_ar_var = new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
      Ref_obj L_file = C_Text_file.NoneObj_C_Text_file.hard_link;
      
      THIS.hard_link.Count+=2;
      try
      {
         // Stores the type on the saver first, because M_ref_to_fun, M_ref_to_var and the localize
         // lookup in M_save_expr resolve names against F_class.
         AL4.AL4_object.Object_assign_hard(ref ((C_CCC_save)THIS.hard_link.Obj.write).F_class, X_C.Obj);
         
         // A type already loaded from .ccc or marked as a translation is not rewritten on a plain
         // save. Only a call with an extra extension still produces a file. The return still runs
         // the finally block, which releases the locals.
         if (((C_Type)X_C.Obj).Do.M_Loaded_from_ccc() || ((C_Type)X_C.Obj).F_Is_translation)
         {
            if ("".Equals(X_Add_ext))
               return;
         }
         
         // The output path is the compiler's destination followed by the type's file name with its
         // extension changed to .ccc. X_Add_ext is appended only when the file is created at the
         // end.
         L_dir = ((C_Compiler)((C_CCC_save)THIS.hard_link.Obj).F_Compiler_.Obj).F_Destination;
         L_dir += C_File_path.M_Change_ext(C_File_path.M_Extract_file_name(((C_Type)X_C.Obj).F_Path), ".ccc");
         
         // The first line is the type's whole name followed by its final name, separated by a
         // space.
         L_ccc.Add(((C_Type)X_C.Obj).Do.M_Whole_name());
         L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+((C_Type)X_C.Obj).F_Final_name);
         // Settings line. For example, with debugging and final both on and optimizations set to
         // 2, it reads "attributes: debug=Y final=Y op=2"; op= is always present.
         L_ccc.Add("attributes:");
         if (((C_Compiler)((C_CCC_save)THIS.hard_link.Obj).F_Compiler_.Obj).F_Debugging)
            L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" debug=Y");
         if (((C_Compiler)((C_CCC_save)THIS.hard_link.Obj).F_Compiler_.Obj).F_Final)
            L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" final=Y");
         L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+ " op=" + ((C_Compiler)((C_CCC_save)THIS.hard_link.Obj).F_Compiler_.Obj).F_Optimizations);
         
         // Each import becomes one line: whole name, the formatted modification time of its source
         // path, an optional [FRIEND] marker, then the path itself.
         L_ccc.Add("import:");
         for (int I1 = 0, Cnt1 = ((C_Type)((C_CCC_save)THIS.hard_link.Obj).F_class.Obj).F_Import_.Count; I1<Cnt1; I1++)
         {
            AL4.AL4_object.Object_assign_hard(ref L_type, ((C_Type)((C_CCC_save)THIS.hard_link.Obj).F_class.Obj).F_Import_.get_obj(I1).Obj);
            
            // Every loop here decrements the shared activity counter and calls
            // check_long_operation once it drops below zero, so long saves give the system a
            // periodic checkpoint.
            if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
            
            L_ccc.Add(((C_Type)L_type.Obj).Do.M_Whole_name());
            L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+C_File_path.M_Get_file_modified_time_formatted(((C_Type)L_type.Obj).F_Path));
            // Friendship is decided by the imported type's first name only (F_Names entry 0),
            // looked up in the saved type's F_Friends.
            if (((C_Type)((C_CCC_save)THIS.hard_link.Obj).F_class.Obj).F_Friends.Contains(((C_Type)L_type.Obj).F_Names.get_str(0)))
               L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [FRIEND]");
            L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+((C_Type)L_type.Obj).F_Path);
         }
         // Debug-only imports use the same line layout as regular imports and follow them.
         for (int I1 = 0, Cnt1 = ((C_Type)((C_CCC_save)THIS.hard_link.Obj).F_class.Obj).F_Debug_import_.Count; I1<Cnt1; I1++)
         {
            AL4.AL4_object.Object_assign_hard(ref L_type, ((C_Type)((C_CCC_save)THIS.hard_link.Obj).F_class.Obj).F_Debug_import_.get_obj(I1).Obj);
            
            if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
            
            // A type found in both lists is written once, from the regular import loop.
            if (!((C_Type)((C_CCC_save)THIS.hard_link.Obj).F_class.Obj).F_Import_.Contains(L_type))
            {
               L_ccc.Add(((C_Type)L_type.Obj).Do.M_Whole_name());
               L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+C_File_path.M_Get_file_modified_time_formatted(((C_Type)L_type.Obj).F_Path));
               if (((C_Type)((C_CCC_save)THIS.hard_link.Obj).F_class.Obj).F_Friends.Contains(((C_Type)L_type.Obj).F_Names.get_str(0)))
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [FRIEND]");
               L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+((C_Type)L_type.Obj).F_Path);
            }
         }
         // A lone ";" closes the import list.
         L_ccc.Add(";");

         // A base= line is written only when the type has a base; M_ref_to_type formats the
         // reference.
         if (!AL4_system.Is_none(((C_Type)X_C.Obj).F_Base_))
            L_ccc.Add("base="+C_CCC_save.M_ref_to_type(((C_Type)X_C.Obj).F_Base_));
         // Each enum is written as an "ENUM name" line with an optional final= suffix, followed by
         // one tab-indented line per item. No terminator line follows an enum, unlike structures.
         for (int I1 = 0, Cnt1 = ((C_Type)X_C.Obj).F_Enums_.Count; I1<Cnt1; I1++)
         {
            AL4.AL4_object.Object_assign_hard(ref L_e, ((C_Type)X_C.Obj).F_Enums_.get_obj(I1).Obj);
            
            if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
            
            L_ccc.Add("ENUM "+((C_Type)L_e.Obj).Do.M_Whole_name());
            // final= is appended only when a final name exists; an empty final name adds nothing.
            if (!"".Equals(((C_Type)L_e.Obj).F_Final_name))
               L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" final="+((C_Type)L_e.Obj).F_Final_name);
            
            for (int I2 = 0, Cnt2 = ((C_Type)L_e.Obj).F_Items.Count; I2<Cnt2; I2++)
            {
               AL4.AL4_object.Object_assign_hard(ref L_c, ((C_Type)L_e.Obj).F_Items.get_obj(I2).Obj);
               
               if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
               
               L_ccc.Add("\t"+((C_Var)L_c.Obj).Do.M_Whole_name());
            }
         }
         
         // Each structure is written as a "STRUCTURE name" line, one tab-indented line per field,
         // then ";".
         for (int I1 = 0, Cnt1 = ((C_Type)X_C.Obj).F_Structures_.Count; I1<Cnt1; I1++)
         {
            AL4.AL4_object.Object_assign_hard(ref L_st, ((C_Type)X_C.Obj).F_Structures_.get_obj(I1).Obj);
            
            if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
            
            L_ccc.Add("STRUCTURE "+((C_Type)L_st.Obj).Do.M_Whole_name());
            if (!"".Equals(((C_Type)L_st.Obj).F_Final_name))
               L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" final="+((C_Type)L_st.Obj).F_Final_name);
            
            for (int I2 = 0, Cnt2 = ((C_Type)L_st.Obj).F_Field.Count; I2<Cnt2; I2++)
            {
               AL4.AL4_object.Object_assign_hard(ref L_v, ((C_Type)L_st.Obj).F_Field.get_obj(I2).Obj);

               if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
               
               // Variable line layout, used for structure fields, constants, fields, parameters,
               // locals and results: type reference, whole name, optional final=, F_Total_i, then
               // a size suffix.
               L_ccc.Add("\t"+C_CCC_save.M_ref_to_type(((C_Var)L_v.Obj).F_Type_));
               L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+((C_Var)L_v.Obj).Do.M_Whole_name());
               if (!"".Equals(((C_Var)L_v.Obj).Do.M_Final_name()))
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" final="+((C_Var)L_v.Obj).Do.M_Final_name());
               L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+AL4_system.Str(((C_Var)L_v.Obj).F_Total_i));
               // Size suffix for fixed-size variables, chosen in this order: the whole name of a
               // size type of kind 4, else the F_Size_n text, else the numeric F_Size_value. For
               // example, F_Size_n "N" gives " [N]", and an empty F_Size_n with size 8 gives "
               // [8]". Non-fixed arrays get " []".
               if (((C_Var)L_v.Obj).F_Is_fixed)
               {
                  if (!(AL4_system.Is_none(((C_Var)L_v.Obj).F_Size_type_)) && ((C_Type)((C_Var)L_v.Obj).F_Size_type_.Obj).F_Kind==4)
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+((C_Type)((C_Var)L_v.Obj).F_Size_type_.Obj).Do.M_Whole_name()+"]");
                  else if (!"".Equals(((C_Var)L_v.Obj).F_Size_n))
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+((C_Var)L_v.Obj).F_Size_n+"]");
                  else
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+AL4_system.Str(((C_Var)L_v.Obj).F_Size_value)+"]");
               }
               else if (((C_Var)L_v.Obj).F_Is_array)
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" []");
            }
            // Ends the field list of this structure.
            L_ccc.Add(";");
         }
         
         // The constants section appears only when the type has at least one constant.
         if (((C_Type)X_C.Obj).F_Const.Count>0)
         {
            L_ccc.Add("constants:");
            for (int I1 = 0, Cnt1 = ((C_Type)X_C.Obj).F_Const.Count; I1<Cnt1; I1++)
            {
               AL4.AL4_object.Object_assign_hard(ref L_v, ((C_Type)X_C.Obj).F_Const.get_obj(I1).Obj);

               if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
               
               L_ccc.Add("\t"+C_CCC_save.M_ref_to_type(((C_Var)L_v.Obj).F_Type_));
               L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+((C_Var)L_v.Obj).Do.M_Whole_name());
               if (!"".Equals(((C_Var)L_v.Obj).Do.M_Final_name()))
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" final="+((C_Var)L_v.Obj).Do.M_Final_name());
               L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+AL4_system.Str(((C_Var)L_v.Obj).F_Total_i));
               if (((C_Var)L_v.Obj).F_Is_fixed)
               {
                  if (!(AL4_system.Is_none(((C_Var)L_v.Obj).F_Size_type_)) && ((C_Type)((C_Var)L_v.Obj).F_Size_type_.Obj).F_Kind==4)
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+((C_Type)((C_Var)L_v.Obj).F_Size_type_.Obj).Do.M_Whole_name()+"]");
                  else if (!"".Equals(((C_Var)L_v.Obj).F_Size_n))
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+((C_Var)L_v.Obj).F_Size_n+"]");
                  else
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+AL4_system.Str(((C_Var)L_v.Obj).F_Size_value)+"]");
               }
               else if (((C_Var)L_v.Obj).F_Is_array)
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" []");
               
               // The constant's value is appended according to the kind name of its type. 'BOOL',
               // 'STR' and 'REAL' read their matching value field, with strings quoted through
               // M_quoted_str; every other kind, enums included, writes F_Int_c. For example, an
               // integer constant 5 ends with " =5".
               switch (C_Type.Names_E_kind_type[(int)((C_Type)((C_Var)L_v.Obj).F_Type_.Obj).F_Kind])
               {
                  case "'BOOL'":
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ="+
                              AL4_system.Str(((C_Var)L_v.Obj).F_Bool_c));
                     break;
                  case "'STR'":
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ="+
                        C_CCC_save.M_quoted_str(((C_Var)L_v.Obj).F_Str_c));
                     break;
                  case "'REAL'":
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ="+
                        AL4_system.Str(((C_Var)L_v.Obj).F_Real_c));
                     break;
                  default:
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ="+
                              AL4_system.Str(((C_Var)L_v.Obj).F_Int_c));
                     break;
               }
               // Each element of a constant array gets its own line, "\t\titem=", followed by its
               // M_ref_to_var path.
               for (int I2 = 0, Cnt2 = ((C_Var)L_v.Obj).F_Items_.Count; I2<Cnt2; I2++)
                  L_ccc.Add("\t\titem="+THIS.Do.M_ref_to_var(((C_Var)L_v.Obj).F_Items_.get_obj(I2)));
            }
            L_ccc.Add(";");
         }
         
         // Interface listing of the fields. Initial values are not written here; they appear in
         // the second fields section under "implementing".
         if (((C_Type)X_C.Obj).F_Field.Count>0)
         {
            L_ccc.Add("fields:");
            for (int I1 = 0, Cnt1 = ((C_Type)X_C.Obj).F_Field.Count; I1<Cnt1; I1++)
            {
               AL4.AL4_object.Object_assign_hard(ref L_v, ((C_Type)X_C.Obj).F_Field.get_obj(I1).Obj);
               
               if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
               
               L_ccc.Add("\t"+C_CCC_save.M_ref_to_type(((C_Var)L_v.Obj).F_Type_));
               L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+((C_Var)L_v.Obj).Do.M_Whole_name());
               if (!"".Equals(((C_Var)L_v.Obj).Do.M_Final_name()))
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" final="+((C_Var)L_v.Obj).Do.M_Final_name());
               L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+AL4_system.Str(((C_Var)L_v.Obj).F_Total_i));
               if (((C_Var)L_v.Obj).F_Is_fixed)
               {
                  if (!(AL4_system.Is_none(((C_Var)L_v.Obj).F_Size_type_)) && ((C_Type)((C_Var)L_v.Obj).F_Size_type_.Obj).F_Kind==4)
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+((C_Type)((C_Var)L_v.Obj).F_Size_type_.Obj).Do.M_Whole_name()+"]");
                  else if (!"".Equals(((C_Var)L_v.Obj).F_Size_n))
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+((C_Var)L_v.Obj).F_Size_n+"]");
                  else
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+AL4_system.Str(((C_Var)L_v.Obj).F_Size_value)+"]");
               }
               else if (((C_Var)L_v.Obj).F_Is_array)
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" []");
            }
            L_ccc.Add(";");
         }
         
         // Empties the method list before filling it, so only this type's methods are listed.
         L_ar_fun.Delete_range(0, Int32.MaxValue); L_ar_fun.Clear();
         for (int I1 = 0, Cnt1 = ((C_Type)X_C.Obj).F_Method.Count; I1<Cnt1; I1++)
         {
            AL4.AL4_object.Object_assign_hard(ref L_f, ((C_Type)X_C.Obj).F_Method.get_obj(I1).Obj);
            
            if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
            
            L_ar_fun.Add(L_f);
         }
         // A removed method at index I1 fills slot I1 only if that slot holds a none entry. A live
         // method at the same index keeps its place.
         for (int I1 = 0, Cnt1 = ((C_Type)X_C.Obj).F_Removed_method.Count; I1<Cnt1; I1++)
         {
            AL4.AL4_object.Object_assign_hard(ref L_f, ((C_Type)X_C.Obj).F_Removed_method.get_obj(I1).Obj);
            
            if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
            
            if (AL4_system.Is_none(L_ar_fun.get_obj(I1)))
               L_ar_fun.set_obj(I1, L_f);
         }
         // Walks from the end and moves each method that has overloads in front of the first of
         // its overloads in the list. For example, [a, b, X] where X lists a: X is at index 2, a
         // is found at 0, so X is removed and inserted at 0, giving [X, a, b].
         for (int I1 = L_ar_fun.Count-1; I1>-1; I1--)
         {
            AL4.AL4_object.Object_assign_hard(ref L_f, L_ar_fun.get_obj(I1).Obj);
            
            if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
            
            if (((C_Fun)L_f.Obj).F_Overloaded_.Count>0)
            {
               for (int I3 = 0, Cnt3 = L_ar_fun.Count; I3<Cnt3; I3++)
               {
                  AL4.AL4_object.Object_assign_hard(ref L_pom, L_ar_fun.get_obj(I3).Obj);
                  
                  if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
                  
                  if (((C_Fun)L_f.Obj).F_Overloaded_.Contains(L_pom))
                  {
                     // The overload already comes after this method, so the order is kept.
                     if (I1<I3)
                        break;
                     L_ar_fun.Delete(I1);
                     L_ar_fun.Insert(I3, L_f);
                     break;
                  }
               }
            }
         }
         // First pass: one header line per method, with no bodies.
         for (int I1 = 0, Cnt1 = L_ar_fun.Count; I1<Cnt1; I1++)
         {
            AL4.AL4_object.Object_assign_hard(ref L_f, L_ar_fun.get_obj(I1).Obj);

            if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
            
            // An entry whose F_A_Name_0 is "-" is written as a bare "-" here; the implementing
            // pass writes its native code instead.
            if ("-".Equals(((C_Fun)L_f.Obj).F_A_Name_0))
            {
               L_ccc.Add("-");
               continue;
            }
            
            // Saves the current function so the finally block can restore it; nested calls to
            // M_ref_to_var read F_Current_f to number parameters and locals.
            AL4.AL4_object.Object_assign_hard(ref L_pom, ((C_CCC_save)THIS.hard_link.Obj).F_Current_f.Obj);
            try
            {
               AL4.AL4_object.Object_assign_hard(ref ((C_CCC_save)THIS.hard_link.Obj.write).F_Current_f, L_f.Obj);
               ((C_CCC_save)THIS.hard_link.Obj.write).F_Current_st = -1;
               L_write_overloaded = true;
               
               // Test methods write nothing. The continue still runs the finally block, so
               // F_Current_f is restored.
               if (((C_Fun)L_f.Obj).F_Is_test)
                  continue;
               
               // Keyword priority: modifier 3 gives FUN, then operator, then the type's
               // constructor or destructor, then OVERRIDE when there is an ancestor, otherwise
               // METHOD. Constructors and destructors are written without their name.
               if (((C_Fun)L_f.Obj).F_Modifiers.get_bool(3))
                  L_ccc.Add("FUN");
               else if (((C_Fun)L_f.Obj).F_Is_operator)
                  L_ccc.Add("operator");
               else if (L_f.Obj==((C_Type)X_C.Obj).F_Construct.Obj)
               {
                  L_ccc.Add("CONSTRUCT");
                  L_write_overloaded=false;
               }
               else if (L_f.Obj==((C_Type)X_C.Obj).F_Destruct.Obj)
               {
                  L_ccc.Add("DESTRUCT");
                  L_write_overloaded=false;
               }
               else if (!(AL4_system.Is_none(((C_Fun)L_f.Obj).F_Ancestor_)))
                  L_ccc.Add("OVERRIDE");
               else
                  L_ccc.Add("METHOD");
               
               // The "#" number is the method's position in the reordered list, not its index in
               // F_Method. Both passes use the same loop index, so the headers match.
               L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" #"+AL4_system.Str(I1));
               L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" line#"+AL4_system.Str(((C_Fun)L_f.Obj).F_Line_start)+" Total_fn="+AL4_system.Str(((C_Fun)L_f.Obj).F_Total_fn));
               if (L_write_overloaded)
               {
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+((C_Fun)L_f.Obj).Do.M_Whole_name());
                  if (!"".Equals(((C_Fun)L_f.Obj).F_Final_name))
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" final="+((C_Fun)L_f.Obj).F_Final_name);
               }
               // An overriding method refers to the method it overrides through M_ref_to_fun.
               if (!(AL4_system.Is_none(((C_Fun)L_f.Obj).F_Ancestor_)))
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ancestor_="+THIS.Do.M_ref_to_fun(((C_Fun)L_f.Obj).F_Ancestor_));
               
               // The compact parameter list uses Single_symbol of each parameter's first name at
               // position 0, plus "[*]" for fixed or "[]" for array, separated by commas. For
               // example, symbols a and b with b an array give " (a,b[])"; the trailing comma is
               // cut off before ")".
               if (((C_Fun)L_f.Obj).F_Param.Count>0)
               {
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" (");
                  for (int I2 = 0, Cnt2 = ((C_Fun)L_f.Obj).F_Param.Count; I2<Cnt2; I2++)
                  {
                     AL4.AL4_object.Object_assign_hard(ref L_v, ((C_Fun)L_f.Obj).F_Param.get_obj(I2).Obj);
                     
                     if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
                     
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+AL4_system.Single_symbol(((C_Var)L_v.Obj).F_Names.get_str(0), 0));
                     if (((C_Var)L_v.Obj).F_Is_fixed)
                        L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+"[*]");
                     else if (((C_Var)L_v.Obj).F_Is_array)
                        L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+"[]");
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+",");
                  }
                  L_ccc.set_str(L_ccc.Count-1, C_String_functions.M_Remove_ending(L_ccc.get_str(L_ccc.Count-1), ",") + ")");
               }
               // Only a "==>" marker is written here; the result type is written in the
               // implementing pass.
               if (!(AL4_system.Is_none(((C_Fun)L_f.Obj).F_Result)))
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+"==>");
               
               // [PUBLIC] needs modifier 10 and a first symbol that is not already upper case. A
               // name starting "foo" is marked, because "f" differs from "F"; a name starting
               // "Foo" is not.
               if (((C_Fun)L_f.Obj).F_Modifiers.get_bool(10)
                     && !AL4_system.Single_symbol(((C_Fun)L_f.Obj).F_Names.get_str(0), 0).Equals(C_String_functions.M_Upper(AL4_system.Single_symbol(((C_Fun)L_f.Obj).F_Names.get_str(0), 0))))
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [PUBLIC]");
               if (((C_Fun)L_f.Obj).F_Modifiers.get_bool(0))
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [RECURSIVE]");
               // A method with modifier 2 and no native code gets a single space as native code.
               // That makes it non-empty, so the implementing pass still writes a native_code
               // entry for it.
               if (((C_Fun)L_f.Obj).F_Modifiers.get_bool(2) 
                     && "".Equals(((C_Fun)L_f.Obj).F_Native_code))
                  ((C_Fun)L_f.Obj.write).F_Native_code=" ";
               if (((C_Fun)L_f.Obj).F_Modifiers.get_bool(1))
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [NEW]");
               // Trap methods name the field they guard. For example, the field's read trap gives
               // " [TRAP,READ] field=" followed by the field reference. A method that is none of
               // read, write or add gives " [TRAP] field=".
               if (((C_Fun)L_f.Obj).F_Modifiers.get_bool(18) && !AL4_system.Is_none(((C_Fun)L_f.Obj).F_Trap_field))
               {
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [TRAP");
                  if (L_f.Obj==((C_Var)((C_Fun)L_f.Obj).F_Trap_field.Obj).F_Trap_read_.Obj)
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+",READ");
                  else if (L_f.Obj==((C_Var)((C_Fun)L_f.Obj).F_Trap_field.Obj).F_Trap_write_.Obj)
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+",WRITE");
                  else if (L_f.Obj==((C_Var)((C_Fun)L_f.Obj).F_Trap_field.Obj).F_Trap_add_.Obj)
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+",ADD");
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+"] field="+THIS.Do.M_ref_to_var(((C_Fun)L_f.Obj).F_Trap_field));
               }
               if (((C_Fun)L_f.Obj).F_Modifiers.get_bool(11))
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [PUSH]");
               if (((C_Fun)L_f.Obj).F_Modifiers.get_bool(12))
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [POP]");
               
               // A method with overloads ends its header with [OVERLOADED]; the remaining flags
               // below are skipped for it.
               if (((C_Fun)L_f.Obj).F_Overloaded_.Count>0)
               {
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [OVERLOADED]");
                  continue;
               }
               
               if (((C_Fun)L_f.Obj).F_Is_overload)
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [IS_OVERLOAD]");
               if (((C_Fun)L_f.Obj).F_Has_add)
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [HAS_ADD]");
               if (((C_Fun)L_f.Obj).F_Has_return)
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [HAS_RET]");
               if (((C_Fun)L_f.Obj).F_Has_break_cont)
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [HAS_BRK]");
               if (((C_Fun)L_f.Obj).F_Is_deleting_obj)
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [IS_DEL]");
               // A stored parameter is written by whole name, with an optional final= and its init
               // value.
               if (!AL4_system.Is_none(((C_Fun)L_f.Obj).F_Stored_param))
               {
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [STORED] "+((C_Var)((C_Fun)L_f.Obj).F_Stored_param.Obj).Do.M_Whole_name());
                  if (!"".Equals(((C_Var)((C_Fun)L_f.Obj).F_Stored_param.Obj).Do.M_Final_name()))
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" final="+((C_Var)((C_Fun)L_f.Obj).F_Stored_param.Obj).Do.M_Final_name());
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" init="+AL4_system.Str(((C_Fun)L_f.Obj).F_Stored_initial_value));
               }
               if (!AL4_system.Is_none(((C_Fun)L_f.Obj).F_Getter_method_))
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [getter="+THIS.Do.M_ref_to_fun(((C_Fun)L_f.Obj).F_Getter_method_)+"]");
               if (!AL4_system.Is_none(((C_Fun)L_f.Obj).F_Setter_))
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [setter="+THIS.Do.M_ref_to_fun(((C_Fun)L_f.Obj).F_Setter_)+"]");
               // getter_f refers to the getter field by its index in the F_Field list of the
               // method's class.
               if (!AL4_system.Is_none(((C_Fun)L_f.Obj).F_Getter_field_))
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" [getter_f=#"+AL4_system.Str(((C_Type)((C_Fun)L_f.Obj).Do.M_Class().Obj).F_Field.IndexOf(((C_Fun)L_f.Obj).F_Getter_field_))+"]");
            }
            finally
            {
               // Runs on every exit from the try block, including the continue statements, so the
               // next method starts from the caller's F_Current_f.
               AL4.AL4_object.Object_assign_hard(ref ((C_CCC_save)THIS.hard_link.Obj.write).F_Current_f, L_pom.Obj);
            }
         }
         
         // Extra info strings are each written quoted on a line starting "= ", and a ";" closes
         // the list.
         if (((C_Type)X_C.Obj).F_Ex_info.Count>0)
         {
            L_ccc.Add("ex_info:");
            for (int I1 = 0, Cnt1 = ((C_Type)X_C.Obj).F_Ex_info.Count; I1<Cnt1; I1++)
            {
               L_s = ((C_Type)X_C.Obj).F_Ex_info.get_str(I1);
               
               if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
               
               L_ccc.Add("= "+C_CCC_save.M_quoted_str(L_s));
            }
            L_ccc.Add(";");
         }
         
         // Everything written from here on belongs to the implementing part.
         L_ccc.Add("implementing");
         // The type's create_base statement is saved as its own block between ":create_base:" and
         // ":end: 0".
         if (!(AL4_system.Is_none(((C_Type)X_C.Obj).F_Create_base)))
         {
            L_ccc.Add(":create_base:");
            AL4.AL4_object.Object_assign_hard(ref L_pom, ((C_CCC_save)THIS.hard_link.Obj).F_Current_f.Obj);
            try
            {
               // A temporary constructor_temp function, with no parser and an empty F_A_Name_0,
               // becomes the current function while the create_base statement is saved. Variable
               // references inside it therefore resolve against this throwaway function rather
               // than the last real method.
               AL4.AL4_object.Object_assign_hard(ref ((C_CCC_save)THIS.hard_link.Obj.write).F_Current_f, C_Fun.New().Obj);
               ((C_Fun)((C_CCC_save)THIS.hard_link.Obj).F_Current_f.Obj.write).F_Names.Add("constructor_temp");
               AL4.AL4_object.Object_assign_hard(ref ((C_Fun)((C_CCC_save)THIS.hard_link.Obj).F_Current_f.Obj.write).F_Parse, C_Parser.NoneObj_C_Parser.hard_link.Obj);
               ((C_Fun)((C_CCC_save)THIS.hard_link.Obj).F_Current_f.Obj.write).F_A_Name_0="";
               ((C_Fun)((C_CCC_save)THIS.hard_link.Obj).F_Current_f.Obj).Do.CONSTRUCT();
               
               // M_save_block takes a statement list, so the single statement is wrapped in a
               // one-element list and saved at level 0.
               L_ar_st.Add(((C_Type)X_C.Obj).F_Create_base);
               
               THIS.Do.M_save_block(L_ar_st, L_ccc, "\t", 0);
               
               L_ccc.Add(":end: 0");
            }
            finally
            {
               AL4.AL4_object.Object_assign_hard(ref ((C_CCC_save)THIS.hard_link.Obj.write).F_Current_f, L_pom.Obj);
            }
         }
         
         // Second fields section: the same field lines as the interface part, each followed by its
         // initial expression when one exists.
         if (((C_Type)X_C.Obj).F_Field.Count>0)
         {
            L_ccc.Add("fields:");
            for (int I1 = 0, Cnt1 = ((C_Type)X_C.Obj).F_Field.Count; I1<Cnt1; I1++)
            {
               AL4.AL4_object.Object_assign_hard(ref L_v, ((C_Type)X_C.Obj).F_Field.get_obj(I1).Obj);
               
               if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
               
               L_ccc.Add("\t"+C_CCC_save.M_ref_to_type(((C_Var)L_v.Obj).F_Type_));
               L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+((C_Var)L_v.Obj).Do.M_Whole_name());
               
               if (!"".Equals(((C_Var)L_v.Obj).Do.M_Final_name()))
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" final="+((C_Var)L_v.Obj).Do.M_Final_name());
               L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+AL4_system.Str(((C_Var)L_v.Obj).F_Total_i));
               if (((C_Var)L_v.Obj).F_Is_fixed)
               {
                  if (!(AL4_system.Is_none(((C_Var)L_v.Obj).F_Size_type_)) && ((C_Type)((C_Var)L_v.Obj).F_Size_type_.Obj).F_Kind==4)
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+((C_Type)((C_Var)L_v.Obj).F_Size_type_.Obj).Do.M_Whole_name()+"]");
                  else if (!"".Equals(((C_Var)L_v.Obj).F_Size_n))
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+((C_Var)L_v.Obj).F_Size_n+"]");
                  else
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+AL4_system.Str(((C_Var)L_v.Obj).F_Size_value)+"]");
               }
                else if (((C_Var)L_v.Obj).F_Is_array)
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" []");
               
               // The initial expression is saved as a tree under the label "initial=", with a tab
               // prefix.
               if (!(AL4_system.Is_none(((C_Var)L_v.Obj).F_Initial_)))
                  THIS.Do.M_save_expr("initial=", (Ref_obj)((C_Var)L_v.Obj).F_Initial_, (ArrayStr)L_ccc, "\t");
            }
            L_ccc.Add(";");
         }
         
         // Second pass: full signature, locals and body for each method, in the same order and
         // with the same "#" numbers as the first pass.
         for (int I1 = 0, Cnt1 = L_ar_fun.Count; I1<Cnt1; I1++)
         {
            AL4.AL4_object.Object_assign_hard(ref L_f, L_ar_fun.get_obj(I1).Obj);
            
            if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
            
            // A "-" entry carries only its native code, quoted on one line.
            if ("-".Equals(((C_Fun)L_f.Obj).F_A_Name_0))
            {
               L_ccc.Add("- "+C_CCC_save.M_quoted_str(((C_Fun)L_f.Obj).F_Native_code));
               continue;
            }
            
            AL4.AL4_object.Object_assign_hard(ref L_pom, ((C_CCC_save)THIS.hard_link.Obj).F_Current_f.Obj);
            try
            {
               AL4.AL4_object.Object_assign_hard(ref ((C_CCC_save)THIS.hard_link.Obj.write).F_Current_f, L_f.Obj);
               ((C_CCC_save)THIS.hard_link.Obj.write).F_Current_st = -1;
               L_write_overloaded=true;
               
               if (((C_Fun)L_f.Obj).F_Is_test)
                  continue;
               
               if (((C_Fun)L_f.Obj).F_Modifiers.get_bool(3))
                  L_ccc.Add("FUN");
               else if (((C_Fun)L_f.Obj).F_Is_operator)
                  L_ccc.Add("operator");
               else if (L_f.Obj==((C_Type)X_C.Obj).F_Construct.Obj)
               {
                  L_ccc.Add("CONSTRUCT");
                  L_write_overloaded=false;
               }
               else if (L_f.Obj==((C_Type)X_C.Obj).F_Destruct.Obj)
               {
                  L_ccc.Add("DESTRUCT");
                  L_write_overloaded=false;
               }
               else if (!(AL4_system.Is_none(((C_Fun)L_f.Obj).F_Ancestor_)))
                  L_ccc.Add("OVERRIDE");
               else
                  L_ccc.Add("METHOD");

               L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" #"+AL4_system.Str(I1));
               L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" line#"+AL4_system.Str(((C_Fun)L_f.Obj).F_Line_start)+" Total_fn="+AL4_system.Str(((C_Fun)L_f.Obj).F_Total_fn));
               if (L_write_overloaded)
               {
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+((C_Fun)L_f.Obj).Do.M_Whole_name());
                  if (!"".Equals(((C_Fun)L_f.Obj).F_Final_name))
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" final="+((C_Fun)L_f.Obj).F_Final_name);
               }
               if (!(AL4_system.Is_none(((C_Fun)L_f.Obj).F_Ancestor_)))
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ancestor_="+THIS.Do.M_ref_to_fun(((C_Fun)L_f.Obj).F_Ancestor_));
               // A method with modifier 11 and a pop method gets the pop reference on a separate
               // line.
               if (((C_Fun)L_f.Obj).F_Modifiers.get_bool(11) && !(AL4_system.Is_none(((C_Fun)L_f.Obj).F_Pop_method_)))
                  L_ccc.Add(" pop="+THIS.Do.M_ref_to_fun(((C_Fun)L_f.Obj).F_Pop_method_));
               
               // Parameters here are written in full, one line each in the variable layout,
               // between "(" and ")" lines.
               if (((C_Fun)L_f.Obj).F_Param.Count>0)
               {
                  L_ccc.Add("(");
                  for (int I2 = 0, Cnt2 = ((C_Fun)L_f.Obj).F_Param.Count; I2<Cnt2; I2++)
                  {
                     AL4.AL4_object.Object_assign_hard(ref L_v, ((C_Fun)L_f.Obj).F_Param.get_obj(I2).Obj);
                     
                     if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
                     
                     L_ccc.Add("\t"+C_CCC_save.M_ref_to_type(((C_Var)L_v.Obj).F_Type_));
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+((C_Var)L_v.Obj).Do.M_Whole_name());
                     if (!"".Equals(((C_Var)L_v.Obj).Do.M_Final_name()))
                        L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" final="+((C_Var)L_v.Obj).Do.M_Final_name());
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+AL4_system.Str(((C_Var)L_v.Obj).F_Total_i));
                     if (((C_Var)L_v.Obj).F_Is_fixed)
                     {
                        if (!(AL4_system.Is_none(((C_Var)L_v.Obj).F_Size_type_)) && ((C_Type)((C_Var)L_v.Obj).F_Size_type_.Obj).F_Kind==4)
                           L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+((C_Type)((C_Var)L_v.Obj).F_Size_type_.Obj).Do.M_Whole_name()+"]");
                        else if (!"".Equals(((C_Var)L_v.Obj).F_Size_n))
                           L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+((C_Var)L_v.Obj).F_Size_n+"]");
                        else
                           L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+AL4_system.Str(((C_Var)L_v.Obj).F_Size_value)+"]");
                     }
                     else if (((C_Var)L_v.Obj).F_Is_array)
                        L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" []");
                  }
                  L_ccc.Add(")");
               }
               // The result variable is written on a "==> " line in the same variable layout.
               if (!(AL4_system.Is_none(((C_Fun)L_f.Obj).F_Result)))
               {
                  L_ccc.Add("==> "+C_CCC_save.M_ref_to_type(((C_Var)((C_Fun)L_f.Obj).F_Result.Obj).F_Type_));
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+((C_Var)((C_Fun)L_f.Obj).F_Result.Obj).Do.M_Whole_name());
                  if (!"".Equals(((C_Var)((C_Fun)L_f.Obj).F_Result.Obj).Do.M_Final_name()))
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" final="+((C_Var)((C_Fun)L_f.Obj).F_Result.Obj).Do.M_Final_name());
                  L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+AL4_system.Str(((C_Var)((C_Fun)L_f.Obj).F_Result.Obj).F_Total_i));
                  if (((C_Var)((C_Fun)L_f.Obj).F_Result.Obj).F_Is_fixed)
                  {
                     if (!(AL4_system.Is_none(((C_Var)((C_Fun)L_f.Obj).F_Result.Obj).F_Size_type_)) && ((C_Type)((C_Var)((C_Fun)L_f.Obj).F_Result.Obj).F_Size_type_.Obj).F_Kind==4)
                        L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+((C_Type)((C_Var)((C_Fun)L_f.Obj).F_Result.Obj).F_Size_type_.Obj).Do.M_Whole_name()+"]");
                     else if (!"".Equals(((C_Var)((C_Fun)L_f.Obj).F_Result.Obj).F_Size_n))
                        L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+((C_Var)((C_Fun)L_f.Obj).F_Result.Obj).F_Size_n+"]");
                     else
                        L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+AL4_system.Str(((C_Var)((C_Fun)L_f.Obj).F_Result.Obj).F_Size_value)+"]");
                  }
                  else if (((C_Var)((C_Fun)L_f.Obj).F_Result.Obj).F_Is_array)
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" []");
               }
               L_ar_var.Delete_range(0, Int32.MaxValue); L_ar_var.Clear();
               // Pulls the parameter variables out of F_Local_var, walking backwards so that each
               // Delete does not shift indexes not yet visited. While they are out, the local
               // indexes that M_ref_to_var writes as "$local.name#i" count only non-parameter
               // locals, in the same order as the decl lines below.
               for (int I2 = ((C_Fun)L_f.Obj).F_Local_var.Count-1; I2>-1; I2--)
               {
                  AL4.AL4_object.Object_assign_hard(ref L_v, ((C_Fun)L_f.Obj).F_Local_var.get_obj(I2).Obj);
                  
                  if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
                  
                  if (((C_Var)L_v.Obj).F_Is_param)
                  {
                     L_ar_var.Add(L_v);
                     ((C_Fun)L_f.Obj).F_Local_var.Delete(I2);
                  }
               }
               // One decl line per remaining local, in list order.
               for (int I2 = 0, Cnt2 = ((C_Fun)L_f.Obj).F_Local_var.Count; I2<Cnt2; I2++)
               {
                  AL4.AL4_object.Object_assign_hard(ref L_v, ((C_Fun)L_f.Obj).F_Local_var.get_obj(I2).Obj);

                  if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
                  
                  if (((C_Var)L_v.Obj).F_Is_param==false)
                  {
                     L_ccc.Add("decl "+C_CCC_save.M_ref_to_type(((C_Var)L_v.Obj).F_Type_));
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+((C_Var)L_v.Obj).Do.M_Whole_name());
                     if (!"".Equals(((C_Var)L_v.Obj).Do.M_Final_name()))
                        L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" final="+((C_Var)L_v.Obj).Do.M_Final_name());
                     L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" "+AL4_system.Str(((C_Var)L_v.Obj).F_Total_i));
                     if (((C_Var)L_v.Obj).F_Is_fixed)
                     {
                        if (!(AL4_system.Is_none(((C_Var)L_v.Obj).F_Size_type_)) && ((C_Type)((C_Var)L_v.Obj).F_Size_type_.Obj).F_Kind==4)
                           L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+((C_Type)((C_Var)L_v.Obj).F_Size_type_.Obj).Do.M_Whole_name()+"]");
                        else if (!"".Equals(((C_Var)L_v.Obj).F_Size_n))
                           L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+((C_Var)L_v.Obj).F_Size_n+"]");
                        else
                           L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" ["+AL4_system.Str(((C_Var)L_v.Obj).F_Size_value)+"]");
                     }
                     else if (((C_Var)L_v.Obj).F_Is_array)
                        L_ccc.set_str(L_ccc.Count-1, L_ccc.get_str(L_ccc.Count-1)+" []");
                  }
               }
               
               // A ":" line separates the declarations from the body statements.
               L_ccc.Add(":");
               
               // Saves the method body at level 0; nested blocks inside it get higher levels.
               THIS.Do.M_save_block(((C_Fun)L_f.Obj).F_Block, L_ccc, "\t", 0);
               
               // The native_code entry is written only when the method has native code; this
               // includes the single-space placeholder set in the first pass.
               if (!"".Equals(((C_Fun)L_f.Obj).F_Native_code))
                  L_ccc.Add("\'"+"native_code"+"\'"+"="+C_CCC_save.M_quoted_str(((C_Fun)L_f.Obj).F_Native_code));
               
               // Closes the method body. The 0 matches the level passed to M_save_block.
               L_ccc.Add(":end: 0");
               
               // Puts the parameter variables back into F_Local_var. They are appended after the
               // remaining locals, in the order they were collected.
               for (int I2 = 0, Cnt2 = L_ar_var.Count; I2<Cnt2; I2++)
               {
                  AL4.AL4_object.Object_assign_hard(ref L_v, L_ar_var.get_obj(I2).Obj);
                  
                  if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
                  
                  ((C_Fun)L_f.Obj.write).F_Local_var.Add(L_v);
               }
            }
            finally
            {
               // Restores the caller's current function, even when a test method was skipped with
               // continue.
               AL4.AL4_object.Object_assign_hard(ref ((C_CCC_save)THIS.hard_link.Obj.write).F_Current_f, L_pom.Obj);
            }
         }
         // A "." line ends the implementing part.
         L_ccc.Add(".");
         
         // The type's ending lines are written after a 'DATA'= line, each quoted on a line
         // starting "= ", and a ";" closes the list.
         if (((C_Type)X_C.Obj).F_Ending_lines.Count>0)
         {
            L_ccc.Add("\'"+"DATA"+"\'"+"=");
            for (int I1 = 0, Cnt1 = ((C_Type)X_C.Obj).F_Ending_lines.Count; I1<Cnt1; I1++)
            {
               L_s = ((C_Type)X_C.Obj).F_Ending_lines.get_str(I1);
               
               if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
               
               L_ccc.Add("= "+C_CCC_save.M_quoted_str(L_s));
            }
            L_ccc.Add(";");
         }
         
         // The file path gets X_Add_ext appended here, and the collected lines are written in a
         // single M_Save call using UTF-8.
         AL4.AL4_object.Object_assign_hard(ref L_file, C_Text_file.New().Obj);
         ((C_Text_file)L_file.Obj.write).F_Path=L_dir+X_Add_ext;
         ((C_Text_file)L_file.Obj.write).F_Encoding=C_Text_file.Et_encoding.Ec_utf_8;
         ((C_Text_file)L_file.Obj).Do.M_Save(L_ccc);
      }
      catch (System.OutOfMemoryException e)
      {
         // Memory exhaustion is reported. It is rethrown while called inside recursion deeper than
         // one level; otherwise the method returns without writing the file.
         AL4_system.Any_exception(e);
         
         if (AL4_system.Recursion_counter>1)
            throw;
         
         return;
      }
      finally
      {
         // Releases the hard references held by the locals and empties the line and object lists,
         // whether the save succeeded, returned early or failed.
         THIS.hard_link.Ref_dec_hard();
         L_ccc.Clear();
         L_type.Ref_dec_hard();
         L_e.Ref_dec_hard();
         L_c.Ref_dec_hard();
         L_st.Ref_dec_hard();
         L_ar_fun.Clear();
         L_f.Ref_dec_hard();
         L_pom.Ref_dec_hard();
         L_v.Ref_dec_hard();
         L_ar_st.Clear();
         L_ar_var.Clear();
         L_file.Ref_dec_hard();
      }
  
   }

   
   /// <summary>
   /// Writes each statement of X_B as a header line under X_Prefix, followed by its kind-specific
   /// expressions and then its nested block, which is saved recursively one level deeper. X_level
   /// is published as F_Current_level so M_save_expr can number the blocks it saves. Too-deep
   /// recursion and memory exhaustion are reported and rethrown while nested.
   /// </summary>
   public virtual void M_save_block(ArrayObjHard X_B, ArrayStr X_ccc, String X_Prefix, int X_level)
   {
      // Guards against unbounded nesting. The counter is raised only after the check, and the
      // outer finally lowers it again.
      if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep)
         throw new TooDeepRecursionException();
      AL4_system.Recursion_counter++;

      Ref_obj L_st = C_Statement.NoneObj_C_Statement.hard_link;
      Ref_obj L_as = C_Assign.NoneObj_C_Assign.hard_link;
      DynAObjHard L_ar = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
      Ref_obj L_ca = C_Case.NoneObj_C_Case.hard_link;
      Ref_obj L_c = C_Var.NoneObj_C_Var.hard_link;
      Ref_obj L_fo = C_For.NoneObj_C_For.hard_link;
      DynAStr L_ar_s = new DynAStr();
      String L_s = "";

      try
      {
         // The previous level is restored in the inner finally, so a nested call cannot leave the
         // level changed for its caller.
         int level_old = ((C_CCC_save)THIS.hard_link.Obj).F_Current_level;
         try
         {
            ((C_CCC_save)THIS.hard_link.Obj.write).F_Current_level = X_level;

            for (int I1 = 0, Cnt1 = X_B.Count; I1<Cnt1; I1++)
            {
               // Each statement receives the next F_Current_st value as its F_Index_in_fun.
               // Numbering runs across nested blocks in visiting order, and loop= later refers to
               // these numbers.
               AL4.AL4_object.Object_assign_hard(ref L_st, X_B.get_obj(I1).Obj);

               if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();

               ((C_CCC_save)THIS.hard_link.Obj.write).F_Current_st = ((C_CCC_save)THIS.hard_link.Obj).F_Current_st+1;
               ((C_Statement)L_st.Obj.write).F_Index_in_fun = ((C_CCC_save)THIS.hard_link.Obj).F_Current_st;

               // Header line: prefix, work name, source line and F_Total_stmt, separated by
               // spaces.
               X_ccc.Add(X_Prefix+C_Statement.Names_E_work[(int)((C_Statement)L_st.Obj).F_Work]+" "+AL4_system.Str(((C_Statement)L_st.Obj).F_Line)+" "+AL4_system.Str(((C_Statement)L_st.Obj).F_Total_stmt));
               // The statement is viewed through As_obj with the none C_Assign as fallback, so the
               // intersect flag is checked before the statement kind is switched on.
               if (((C_Assign)AL4_system.As_obj(L_st, C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Intersect)
                  X_ccc.set_str(X_ccc.Count-1, X_ccc.get_str(X_ccc.Count-1)+" [INTERSECT]");

               // The work code decides which extra data follow: assignment-like codes write
               // dst/src, case-like codes write conditions and values, loop-like codes write loop
               // settings, and code 12 writes native code lines.
               switch (((C_Statement)L_st.Obj).F_Work)
               {
               case 0:// C_Assign
               case 1:
               case 2:
               case 3:
               case 6:
               case 10:
               case 14:
               case 15:
                  AL4.AL4_object.Object_assign_hard(ref L_as, AL4_system.As_obj(L_st, C_Assign.NoneObj_C_Assign.hard_link).Obj);
                  // Both sides are saved one tab deeper; M_save_expr writes nothing for a none
                  // expression.
                  THIS.Do.M_save_expr("dst=", (Ref_obj)((C_Assign)L_as.Obj).F_Dest, (ArrayStr)X_ccc, X_Prefix+"\t");
                  THIS.Do.M_save_expr("src=", (Ref_obj)((C_Assign)L_as.Obj).F_Source, (ArrayStr)X_ccc, X_Prefix+"\t");
                  
                  // The back statement is wrapped in a one-element list and saved as its own
                  // nested block, closed by ":end:" with the next level number.
                  if (!(AL4_system.Is_none(((C_Assign)L_as.Obj).F_Back_)))
                  {
                     X_ccc.Add(X_Prefix+"back=");
                     L_ar.Delete_range(0, Int32.MaxValue); L_ar.Clear();
                     L_ar.Add(((C_Assign)L_as.Obj).F_Back_);
                     THIS.Do.M_save_block(L_ar, X_ccc, X_Prefix+"\t", X_level+1);
                     X_ccc.Add(X_Prefix+":end: "+AL4_system.Str(X_level+1));
                  }
                  break;
               case 7:// C_Case
               case 8:
               case 11:
               case 13:
                  AL4.AL4_object.Object_assign_hard(ref L_ca, AL4_system.As_obj(L_st, C_Case.NoneObj_C_Case.hard_link).Obj);
                  // top=yes is appended to the statement's header line rather than written as a
                  // separate line.
                  if (((C_Case)L_ca.Obj).F_Top_case)
                     X_ccc.set_str(X_ccc.Count-1, X_ccc.get_str(X_ccc.Count-1)+" top=yes");
                  
                  THIS.Do.M_save_expr("cond=", (Ref_obj)((C_Case)L_ca.Obj).F_Condition, (ArrayStr)X_ccc, X_Prefix+"\t");
                  THIS.Do.M_save_expr("range1=", (Ref_obj)((C_Case)L_ca.Obj).F_Range1, (ArrayStr)X_ccc, X_Prefix+"\t");
                  THIS.Do.M_save_expr("range2=", (Ref_obj)((C_Case)L_ca.Obj).F_Range2, (ArrayStr)X_ccc, X_Prefix+"\t");
                  THIS.Do.M_save_expr("formatted=", (Ref_obj)((C_Case)L_ca.Obj).F_Formatted, (ArrayStr)X_ccc, X_Prefix+"\t");

                  // Case values are written as constants through M_save_const, between a "values="
                  // line and a ";" line.
                  if (((C_Case)L_ca.Obj).F_Values.Count>0)
                  {
                     X_ccc.Add(X_Prefix+"values=");
                     for (int I2 = 0, Cnt2 = ((C_Case)L_ca.Obj).F_Values.Count; I2<Cnt2; I2++)
                     {
                        AL4.AL4_object.Object_assign_hard(ref L_c, ((C_Case)L_ca.Obj).F_Values.get_obj(I2).Obj);
                        
                        if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
                        
                        C_CCC_save.M_save_const(L_c, (ArrayStr)X_ccc, X_Prefix+"\t");
                     }
                     X_ccc.Add(X_Prefix+";");
                  }
                  break;
               case 9:// C_For
               case 4:
               case 5:
                  AL4.AL4_object.Object_assign_hard(ref L_fo, AL4_system.As_obj(L_st, C_For.NoneObj_C_For.hard_link).Obj);
                  // The loop variable is appended to the header line as a var= reference.
                  if (!(AL4_system.Is_none(((C_For)L_fo.Obj).F_Var)))
                     X_ccc.set_str(X_ccc.Count-1, X_ccc.get_str(X_ccc.Count-1)+" var="+THIS.Do.M_ref_to_var(((C_For)L_fo.Obj).F_Var));
                  if (((C_For)L_fo.Obj).F_Infinite)
                     X_ccc.Add(X_Prefix+"infinite=yes");
                  THIS.Do.M_save_expr("array=", (Ref_obj)((C_For)L_fo.Obj).F_Array, (ArrayStr)X_ccc, X_Prefix+"\t");
                  THIS.Do.M_save_expr("range1=", (Ref_obj)((C_For)L_fo.Obj).F_Range1, (ArrayStr)X_ccc, X_Prefix+"\t");
                  THIS.Do.M_save_expr("range2=", (Ref_obj)((C_For)L_fo.Obj).F_Range2, (ArrayStr)X_ccc, X_Prefix+"\t");
                  if (((C_For)L_fo.Obj).F_Downto)
                     X_ccc.Add(X_Prefix+"downto=yes");
                  if (!(AL4_system.Is_none(((C_For)L_fo.Obj).F_Loop_)))
                     X_ccc.Add(X_Prefix+"loop="+AL4_system.Str(((C_For)((C_For)L_fo.Obj).F_Loop_.Obj).F_Index_in_fun));
                  if (((C_For)L_fo.Obj).F_Breaked)
                     X_ccc.Add(X_Prefix+"breaked=yes");
                  if (((C_For)L_fo.Obj).F_Continued)
                     X_ccc.Add(X_Prefix+"continued=yes");
                  if (!"".Equals(((C_For)L_fo.Obj).F_Continue_label))
                     X_ccc.Add(X_Prefix+"cont_label="+((C_For)L_fo.Obj).F_Continue_label);
                  if (!"".Equals(((C_For)L_fo.Obj).F_Index_var))
                     X_ccc.Add(X_Prefix+"index_var="+((C_For)L_fo.Obj).F_Index_var);
                  if (((C_For)L_fo.Obj).F_Unroll)
                     X_ccc.Add(X_Prefix+"unroll="+AL4_system.Str(((C_For)L_fo.Obj).F_Unroll_factor));
                  break;
               case 12:// native code
                  // Splits the current function's whole native code on "\n" and writes every part
                  // as a quoted line starting with "=", without the prefix.
                  L_ar_s.Delete_range(0, Int32.MaxValue);
                  C_String_functions.M_Split(L_ar_s, ((C_Fun)((C_CCC_save)THIS.hard_link.Obj).F_Current_f.Obj).F_Native_code, "\n");
                  for (int I2 = 0, Cnt2 = L_ar_s.Count; I2<Cnt2; I2++)
                  {
                     L_s = L_ar_s.get_str(I2);
                     
                     if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
                     
                     if (C_String_functions.M_Ending(L_s, "\r"))
                        L_s = AL4_system.Substring(L_s, 0, L_s.Length-1-1);
                     X_ccc.Add("="+C_CCC_save.M_quoted_str(L_s));
                  }
                  break;
               }

               // Nested blocks are framed by ":block:" and ":end:" lines carrying the child level.
               // For example, a block inside a body saved at level 0 ends with ":end: 1".
               if (((C_Statement)L_st.Obj).F_Block_.Count>0)
               {
                  X_ccc.Add(X_Prefix+":block:");
                  THIS.Do.M_save_block(((C_Statement)L_st.Obj).F_Block_, X_ccc, X_Prefix+"\t", X_level+1);
                  X_ccc.Add(X_Prefix+":end: "+AL4_system.Str(X_level+1));
               }
            }
         }
         finally
         {
            ((C_CCC_save)THIS.hard_link.Obj.write).F_Current_level = level_old;
         }
      }
      catch (System.OutOfMemoryException e)
      {
         // At the outermost recursion level the error is only reported and the partial output
         // stays in X_ccc; deeper calls rethrow it so the caller unwinds too.
         AL4_system.Any_exception(e);
         
         if (AL4_system.Recursion_counter>1)
            throw;
         
         return;
      }
      catch (TooDeepRecursionException e)
      {
         AL4_system.Any_exception(e);
         
         if (AL4_system.Recursion_counter>1)
            throw;
         
         return;
      }
      finally
      {
         // Lowers the shared counter on every exit, including the early returns, matching the
         // increment made before the try block.
         AL4_system.Recursion_counter--;
         L_st.Ref_dec_hard();
         L_as.Ref_dec_hard();
         L_ar.Clear();
         L_ca.Ref_dec_hard();
         L_c.Ref_dec_hard();
         L_fo.Ref_dec_hard();
         L_ar_s.Clear();
      }
  
   }

   /// <summary>
   /// Writes expression X_E under the label X_Name as a header line, followed by a "{" ... "}"
   /// section holding its sub-expressions and attributes, each one tab deeper. Nothing is written
   /// when X_E is none. It recurses into itself and into M_save_block for embedded statement lists.
   /// </summary>
   public virtual void M_save_expr(String X_Name, Ref_obj X_E, ArrayStr X_ccc, String X_Prefix)
   {
      if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep)
         throw new TooDeepRecursionException();
      AL4_system.Recursion_counter++;

      Ref_obj L_it = C_Expr.NoneObj_C_Expr.hard_link;

      try
      {
         // A none expression writes nothing; this is why callers can pass optional parts such as
         // range2= without checking them.
         if (AL4_system.Is_none(X_E))
            return;
         
         X_ccc.Add(X_Prefix+X_Name);
         // The label is followed directly by the operation name. For example, "src=" plus an
         // operation name gives a line such as "src=" followed by that name with no space.
         X_ccc.set_str(X_ccc.Count-1, X_ccc.get_str(X_ccc.Count-1)+C_Expr.Names_E_operation[(int)((C_Expr)X_E.Obj).F_Operation]);
         // Operation 1 also carries the name of its binary sign.
         if(((C_Expr)X_E.Obj).F_Operation == 1)
            X_ccc.set_str(X_ccc.Count-1, X_ccc.get_str(X_ccc.Count-1)+" "+C_Expr.Names_E_bin[(int)((C_Expr)X_E.Obj).F_Sign]);
         if (((C_Expr)X_E.Obj).F_Is_param)
            X_ccc.set_str(X_ccc.Count-1, X_ccc.get_str(X_ccc.Count-1)+" "+"Is_param"+"="+"yes");

         // The position is written only for a positive line, as "line/pos=L/P".
         if (((C_Expr)X_E.Obj).F_At_line>0)
            X_ccc.set_str(X_ccc.Count-1, X_ccc.get_str(X_ccc.Count-1)+" line/pos="+AL4_system.Str(((C_Expr)X_E.Obj).F_At_line)+"/"+AL4_system.Str(((C_Expr)X_E.Obj).F_At_pos));
         X_ccc.Add(X_Prefix+"{");

         // The three argument slots are saved in fixed order; empty slots produce no lines.
         this.THIS.Do.M_save_expr("Arg1_=", (Ref_obj)((C_Expr)X_E.Obj).F_Arg1_, (ArrayStr)X_ccc, X_Prefix+"\t");
         this.THIS.Do.M_save_expr("Arg2_=", (Ref_obj)((C_Expr)X_E.Obj).F_Arg2_, (ArrayStr)X_ccc, X_Prefix+"\t");
         this.THIS.Do.M_save_expr("Arg3_=", (Ref_obj)((C_Expr)X_E.Obj).F_Arg3_, (ArrayStr)X_ccc, X_Prefix+"\t");
   
         // A called function is referenced through M_ref_to_fun, so the reference is a "#" index
         // rather than a copy of the function.
         if (!(AL4_system.Is_none(((C_Expr)X_E.Obj).F_Fun_)))
            X_ccc.Add(X_Prefix+"Fun_="+THIS.Do.M_ref_to_fun(((C_Expr)X_E.Obj).F_Fun_));

         this.THIS.Do.M_save_expr("This_=", ((C_Expr)X_E.Obj).F_This_, X_ccc, X_Prefix+"\t");
   
         if (!(AL4_system.Is_none(((C_Expr)X_E.Obj).F_Var_arg)))
            X_ccc.Add(X_Prefix+"Var_arg="+THIS.Do.M_ref_to_var(((C_Expr)X_E.Obj).F_Var_arg));
   
         // List items are labelled with their index, such as "item[0]=", and a ";" closes the
         // list.
         if (((C_Expr)X_E.Obj).F_Items_.Count>0)
         {
            X_ccc.Add(X_Prefix+"items=");
            for (int I1 = 0, Cnt1 = ((C_Expr)X_E.Obj).F_Items_.Count; I1<Cnt1; I1++)
            {
               AL4.AL4_object.Object_assign_hard(ref L_it, ((C_Expr)X_E.Obj).F_Items_.get_obj(I1).Obj);
               
               if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();
               
               this.THIS.Do.M_save_expr("item["+AL4_system.Str(I1)+"]=", L_it, X_ccc, X_Prefix+"\t");
            }
            X_ccc.Add(X_Prefix+";");
         }
   
         if (!(AL4_system.Is_none(((C_Expr)X_E.Obj).F_Type_obj_)))
            X_ccc.Add(X_Prefix+"Type_obj_="+C_CCC_save.M_ref_to_type(((C_Expr)X_E.Obj).F_Type_obj_));
   
         if (((C_Expr)X_E.Obj).F_Assignments_.Count>0)
         {
            X_ccc.Add(X_Prefix+"Assignments_=");
            // Embedded statement lists are saved one level below the current block level. For
            // example, inside a block at level 1 they are saved at level 2, and the closing line
            // reads ":end: 2".
            THIS.Do.M_save_block(((C_Expr)X_E.Obj).F_Assignments_, X_ccc, X_Prefix+"\t", ((C_CCC_save)THIS.hard_link.Obj).F_Current_level+1);
            X_ccc.Add(X_Prefix+":end: "+AL4_system.Str(((C_CCC_save)THIS.hard_link.Obj).F_Current_level+1));
         }
   
         if (((C_Expr)X_E.Obj).F_Before_assign_.Count>0)
         {
            X_ccc.Add(X_Prefix+"Before_assign_=");
            THIS.Do.M_save_block(((C_Expr)X_E.Obj).F_Before_assign_, X_ccc, X_Prefix+"\t", ((C_CCC_save)THIS.hard_link.Obj).F_Current_level+1);
            X_ccc.Add(X_Prefix+":end: "+AL4_system.Str(((C_CCC_save)THIS.hard_link.Obj).F_Current_level+1));
         }
   
         this.THIS.Do.M_save_expr("Array_=", ((C_Expr)X_E.Obj).F_Array_, X_ccc, X_Prefix+"\t");
         this.THIS.Do.M_save_expr("Owned_=", ((C_Expr)X_E.Obj).F_Owned_, X_ccc, X_Prefix+"\t");
         
         // The Is_const line is not written for operation 8.
         if (((C_Expr)X_E.Obj).F_Is_const && ((C_Expr)X_E.Obj).F_Operation!=8)
            X_ccc.Add(X_Prefix+"Is_const=yes"+" #"+AL4_system.Str(((C_Expr)X_E.Obj).F_Total_const));
         if (((C_Expr)X_E.Obj).F_Calculated)
            X_ccc.Add(X_Prefix+"Calculated=yes");
         if (!"".Equals(((C_Expr)X_E.Obj).F_Replace_index))
            X_ccc.Add(X_Prefix+"Replace_index="+((C_Expr)X_E.Obj).F_Replace_index);
         if (((C_Expr)X_E.Obj).F_Pass_by_ref)
            X_ccc.Add(X_Prefix+"Pass_by_ref=yes");
         if (((C_Expr)X_E.Obj).F_Is_star_operation)
            X_ccc.Add(X_Prefix+"Is_star_operation=yes");
         if (!"".Equals(((C_Expr)X_E.Obj).F_Localize_n))
         {
            X_ccc.Add(X_Prefix+"Localize_n="+((C_Expr)X_E.Obj).F_Localize_n);
            // Besides the localize name, writes the quoted string constant found in the class's
            // F_Localize_s entry at F_Localize_i. This requires that index to be valid for the
            // class stored in F_class.
            X_ccc.set_str(X_ccc.Count-1, X_ccc.get_str(X_ccc.Count-1)+" "+C_CCC_save.M_quoted_str(((C_Var)((C_Expr)((C_Type)((C_CCC_save)THIS.hard_link.Obj).F_class.Obj).F_Localize_s.get_obj(((C_Expr)X_E.Obj).F_Localize_i).Obj).F_Var_arg.Obj).F_Str_c));
         }
         
         // Closes the section opened with "{".
         X_ccc.Add(X_Prefix+"}");
      }
      catch (System.OutOfMemoryException e)
      {
         // Same error handling as M_save_block: report, rethrow while nested, return at the
         // outermost level.
         AL4_system.Any_exception(e);
         
         if (AL4_system.Recursion_counter>1)
            throw;
         
         return;
      }
      catch (TooDeepRecursionException e)
      {
         AL4_system.Any_exception(e);
         
         if (AL4_system.Recursion_counter>1)
            throw;
         
         return;
      }
      finally
      {
         // Always balances the increment made before the try block, including the return taken for
         // a none expression.
         AL4_system.Recursion_counter--;
         L_it.Ref_dec_hard();
      }
  
   }

   /// <summary>
   /// Builds a textual reference to function X_F: "$." plus the name for a function without a
   /// class, name#index for a method of the saved class, and Class.name#index for a method of
   /// another class.
   /// </summary>
   public virtual String M_ref_to_fun(Ref_obj X_F)
   {
      String L_s = "";
      int L_i = 0;
      
      try
      {
        // Starts from the function's whole name; the prefix and index are added below.
        L_s = ((C_Fun)X_F.Obj).Do.M_Whole_name();

        // A function with no class cannot be indexed, so it is returned as "$.name".
        if (AL4_system.Is_none(((C_Fun)X_F.Obj).Do.M_Class()))
        {
           L_s = "$."+L_s;
           return L_s;
        }

        // vraci to index metody v tride.
        if (((C_Fun)X_F.Obj).Do.M_Class().Obj==((C_CCC_save)THIS.hard_link.Obj).F_class.Obj)
        {
           // The index is looked up in the methods first and then in the removed methods.
           L_i = ((C_Type)((C_CCC_save)THIS.hard_link.Obj).F_class.Obj).F_Method.IndexOf(X_F);
           if (L_i<0)
              L_i = ((C_Type)((C_CCC_save)THIS.hard_link.Obj).F_class.Obj).F_Removed_method.IndexOf(X_F);
        }
        else
        {
           // A method of another class is prefixed with that class's whole name and indexed in
           // that class's lists.
           L_s = ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).Do.M_Whole_name()+"."+L_s;
           
           L_i = ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Method.IndexOf(X_F);
           if (L_i<0)
              L_i = ((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Removed_method.IndexOf(X_F);
        }
        // For example, the fourth method foo of another class Bar gives "Bar.foo#3".
        L_s = L_s+"#"+AL4_system.Str(L_i);
        
        return L_s;
      }
      catch (System.OutOfMemoryException e)
      {
         // Memory exhaustion yields an empty reference at the outermost level and is rethrown
         // while nested.
         AL4_system.Any_exception(e);
         
         if (AL4_system.Recursion_counter>1)
            throw;
         
         return "";
      }
   }


   /// <summary>
   /// Builds a textual reference to variable X_V. The form depends on whether it is a constant, a
   /// parameter, a result, a local, or a member of a type of kind 5 or 7. Parameter and local
   /// indexes come from the saver's F_Current_f, so this must be called while the right function is
   /// current.
   /// </summary>
   public virtual String M_ref_to_var(Ref_obj X_V)
   {
      String L_s = "";
      int L_i = 0;
      String L_s_nat = "";
      
      try
      {
        // A constant array declared in a type is referenced by position, such as
        // "Type.const.name#2", from its index in that type's F_Const.
        if (((C_Var)X_V.Obj).F_Is_const && ((C_Var)X_V.Obj).F_Is_array && !AL4_system.Is_none(((C_Var)X_V.Obj).F_In_type_))
            return ((C_Type)((C_Var)X_V.Obj).F_In_type_.Obj).Do.M_Whole_name()+".const."+((C_Var)X_V.Obj).Do.M_Whole_name()+"#"+AL4_system.Str(((C_Type)((C_Var)X_V.Obj).F_In_type_.Obj).F_Const.IndexOf(X_V));
        if (((C_Var)X_V.Obj).F_Is_const)
        {
            // Other constants are written inline as "const(kind name,value)", with the value field
            // chosen by the kind number below.
            L_s="const("+C_Type.Names_E_kind_type[(int)((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind]+",";
            if (((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind==3)
               L_s=L_s+C_CCC_save.M_quoted_str(((C_Var)X_V.Obj).F_Str_c);
            else if (((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind==0)
               L_s=L_s+AL4_system.Str(((C_Var)X_V.Obj).F_Bool_c);
            else if (((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind==2)
           {
              // NaN is written as the literal text NaN rather than being passed to AL4_system.Str.
              if(double.IsNaN( ((C_Var)X_V.Obj).F_Real_c ))
                 L_s=L_s+"NaN";
              else
                 L_s=L_s+AL4_system.Str(((C_Var)X_V.Obj).F_Real_c);
           }
            else if (((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind==5)
               L_s+="NONE";
            else
               L_s=L_s+AL4_system.Str(((C_Var)X_V.Obj).F_Int_c);
            
            // For kind 4 an extra part names the enum: the base type's name, the enum's name and
            // the enum's index in the base type's F_Enums_.
            if (((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind==4)
               L_s = L_s+","+((C_Type)((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Base_.Obj).Do.M_Whole_name()+"."+((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).Do.M_Whole_name()+"#"+AL4_system.Str(((C_Type)((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Base_.Obj).F_Enums_.IndexOf(((C_Var)X_V.Obj).F_Type_));
            
            L_s += ")";
            return L_s;
        }
        
        L_s = ((C_Var)X_V.Obj).Do.M_Whole_name();

        // A single-named THIS whose constant value is "this" becomes "$local.THIS".
        if (((C_Var)X_V.Obj).F_Names.Count==1 && "THIS".Equals(L_s) 
            && "this".Equals(((C_Var)X_V.Obj).F_Constant_value))
        {
           L_s = "$local."+L_s;
           return L_s;
        }
        
         // A THIS that does not belong to a type also maps to "$local.THIS", and gets no index.
         if (AL4_system.Is_none(((C_Var)X_V.Obj).F_In_type_) && "THIS".Equals(L_s))
         {
            L_s = "$local.THIS";
         }
         else
         if (AL4_system.Is_none(((C_Var)X_V.Obj).F_In_type_) && ((C_Var)X_V.Obj).F_Is_param)
         {
            // A parameter that is its function's result becomes "$result", whatever its name.
            if (X_V.Obj==((C_Fun)((C_Var)X_V.Obj).F_In_fun_.Obj).F_Result.Obj)
            {
               L_s = "$result";
            }
            else
            {
               // A stored parameter is qualified by its function's reference. Any other parameter
               // gets its index in the current function's parameter list, such as "$param.x#1".
               if (((C_Var)X_V.Obj).F_Is_stored_param)
                  L_s = "$stored_param."+THIS.Do.M_ref_to_fun(((C_Var)X_V.Obj).F_In_fun_)+"."+L_s;
               else
                  L_s = "$param."+L_s+"#"+AL4_system.Str(((C_Fun)((C_CCC_save)THIS.hard_link.Obj).F_Current_f.Obj).F_Param.IndexOf(X_V));
            }
         }
         else
         if (AL4_system.Is_none(((C_Var)X_V.Obj).F_In_type_))
         {
            // Local indexes count F_Local_var of the current function. While M_Save_ccc writes a
            // body, parameters are temporarily removed from that list, so these indexes skip them.
            L_s = "$local."+L_s+"#"+AL4_system.Str(((C_Fun)((C_CCC_save)THIS.hard_link.Obj).F_Current_f.Obj).F_Local_var.IndexOf(X_V));
         }
         else
         if (((C_Type)((C_Var)X_V.Obj).F_In_type_.Obj).F_Kind==5)
         {
            // A field of a kind 5 type is qualified by the type's name and gets a "#" index only
            // when it is found in F_Field.
            L_s = ((C_Type)((C_Var)X_V.Obj).F_In_type_.Obj).Do.M_Whole_name()+"."+L_s;
            L_i = ((C_Type)((C_Var)X_V.Obj).F_In_type_.Obj).F_Field.IndexOf(X_V);
            if (L_i>=0)
               L_s = L_s+"#"+AL4_system.Str(L_i);
         }
         else
         if (((C_Type)((C_Var)X_V.Obj).F_In_type_.Obj).F_Kind==7)
         {
            // A field of a kind 7 type is qualified by both the enclosing class and the type, such
            // as "Class.Type.name#0".
            L_s_nat = L_s;
            L_s = ((C_Type)((C_Type)((C_Var)X_V.Obj).F_In_type_.Obj).F_In_class_.Obj).Do.M_Whole_name();
            L_s = L_s+"."+((C_Type)((C_Var)X_V.Obj).F_In_type_.Obj).Do.M_Whole_name()+"."+L_s_nat;
            L_s = L_s+"#"+AL4_system.Str(((C_Type)((C_Var)X_V.Obj).F_In_type_.Obj).F_Field.IndexOf(X_V));
         }
         // Variables that match none of the cases above keep just their whole name.
         return L_s;
      }
      catch (System.OutOfMemoryException e)
      {
         AL4_system.Any_exception(e);
         
         if (AL4_system.Recursion_counter>1)
            throw;
         
         return "";
      }
   }

   /// <summary>
   /// Drops the saver's references to the type, the compiler and the current function before the
   /// base destructor runs. The compiler link is weak, so it is cleared with a weak assignment.
   /// </summary>
   public override void DESTRUCT()
   {
      try
      {
      }
      finally
      {
         AL4.AL4_object.Object_assign_hard(ref THIS.F_class, C_Type.NoneObj_C_Type);
         AL4.AL4_object.Object_assign_weak(ref THIS.F_Compiler_, C_Compiler.NoneObj_C_Compiler);
         AL4.AL4_object.Object_assign_hard(ref THIS.F_Current_f, C_Fun.NoneObj_C_Fun);
         base.DESTRUCT();
      }
   }
}
}
