/*
 * Declares a local variable in the function being compiled and wraps it in an expression node, and
 * keeps the function's last-destination expression. M_new_var reads one or more names from the
 * function's parser. It checks each name against variables, functions of the current class and
 * names already used in the function. It then builds one C_Var owned by the function, registers it
 * unless F_Dummy_compile is set, and parses an optional array suffix. M_check_reusing_field_name
 * walks the class's base chain for a field with the same name. M_Last_dest and M_Set_last_dest
 * read and write F_Last_destination, and F_Fix_last_dest guards against reassigning it.
 */
using System;
using System.Linq;
using AL4;

namespace AL4_project
{
    public partial class Methods_C_Fun : Methods_AL4_object
    {
        /// <summary>
        /// X_T becomes the variable's type by weak link. The parser must be at the names to
        /// declare, and on return it has consumed them and any bracketed array suffix. The method
        /// returns a new expression owned by the function, or the none expression when an
        /// out-of-memory error is swallowed.
        /// </summary>
        public virtual  Ref_obj/*!C_Expr*/  M_new_var(Ref_obj/*!C_Type*/  X_T)
        {
            Ref_obj/*C_Expr*/  Result = C_Expr.NoneObj_C_Expr.hard_link;
            DynAStr/* */  Name_list = new DynAStr();
            String/* */  Name = String.Empty;
            Ref_obj/*C_Fun*/  VAS_obj = C_Fun.NoneObj_C_Fun.hard_link;
            Ref_obj/*C_Var*/  OldVar = C_Var.NoneObj_C_Var.hard_link;
            // One flag serves the whole declaration: once any name hides a non-local variable it
            // stays true for the later names, and it is copied to the new C_Var.
            bool/* */  Same_name_as_field = false;
            Ref_obj/*C_Var*/  Var = C_Var.NoneObj_C_Var.hard_link;
            int/* */  SysC = 0;
            int/* */  N = 0;
            int/* */  SysI2 = 0;
            int/* */  SysI = 0;
            try {
                // The list is emptied before M_Scan_names fills it, so only this declaration's
                // names are processed.
                Name_list.Delete_range(0, Int32.MaxValue);
                ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(Name_list, String.Empty);
                for (SysC = Name_list.Count, N = 0; N < SysC; N++) {
                    Name = Name_list.get_str(N);
                    AL4_system.global_activity_counter -= 1;
                    if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    AL4_object.Object_assign_hard(ref VAS_obj, ((C_Type) ((C_Compiler) C_Fun.M_comp(((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Search_fun(Name, 4, false).Obj);
                    if (!((C_Fun) THIS.hard_link.Obj).F_Dummy_compile)
                        AL4_object.Object_assign_hard(ref OldVar, THIS.Do.M_Search_var(Name, true).Obj);
                    // The checks are exclusive and ordered. A variable found outside F_Local_var
                    // draws a warning only when modifier bit 3 is off. A local one is an error
                    // citing its one-based line, so F_Line 0 shows as 1. Otherwise a same-named
                    // function gives a warning with its class and start line, and otherwise a name
                    // already in F_all_id is an error.
                    if (!AL4_system.Is_none(OldVar) && !((C_Fun) THIS.hard_link.Obj).F_Local_var.Contains(OldVar)) {
                        if (!((C_Fun) THIS.hard_link.Obj).F_Modifiers.get_bool(3)) {
                            THIS.Do.M_warn(AL4_system.Localize_str[214 + C_Fun.First_localize_item] + Name);
                            Same_name_as_field = true;
                        }
                    }
                    else if (!AL4_system.Is_none(OldVar))
                        THIS.Do.M_err(AL4_system.Localize_str[215 + C_Fun.First_localize_item] + ": " + Name + " (" + AL4_system.Localize_str[216 + C_Fun.First_localize_item] + " " + AL4_system.Str(((C_Var) OldVar.Obj).F_Line + 1) + ")");
                    else if (!AL4_system.Is_none(VAS_obj))
                        THIS.Do.M_warn(AL4_system.Localize_str[217 + C_Fun.First_localize_item] + ": " + Name + " (" + AL4_system.Localize_str[218 + C_Fun.First_localize_item] + " " + AL4_system.Localize_str[219 + C_Fun.First_localize_item] + ((C_Type) ((C_Fun) VAS_obj.Obj).Do.M_Class().Obj).Do.M_Whole_name() + " " + AL4_system.Str(((C_Fun) VAS_obj.Obj).F_Line_start + 1) + ")");
                    else if (((C_Fun) THIS.hard_link.Obj).F_all_id.Contains(Name))
                        THIS.Do.M_err(AL4_system.Localize_str[220 + C_Fun.First_localize_item] + ": " + Name);
                    // This uses the same condition as the shadow warning above, so with modifier
                    // bit 3 set neither field warning is given.
                    if (!((C_Fun) THIS.hard_link.Obj).F_Modifiers.get_bool(3))
                        THIS.Do.M_check_reusing_field_name(Name);
                    // The name is recorded after the checks, so reusing it in a later declaration
                    // hits the F_all_id error.
                    if (!((C_Fun) THIS.hard_link.Obj).F_Dummy_compile)
                        ((C_Fun) THIS.hard_link.Obj.write).F_all_id.Add(Name);
                }
                // A list of several names yields a single C_Var whose F_Names holds them all.
                AL4_object.Object_assign_hard(ref Var, C_Var.New().Owned_by(THIS.hard_link).Obj);
                ((C_Var) Var.Obj.write).F_Line = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Line + ((C_Compiler) C_Fun.M_comp(((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).F_Add_to_line;
                AL4_object.Object_assign_weak(ref ((C_Var) Var.Obj.write).F_Type_, X_T.Obj);
                ((C_Var) Var.Obj.write).F_Same_name_as_field = Same_name_as_field;
                // The owning function is a weak link, and CONSTRUCT runs only after all these
                // fields are set.
                AL4_object.Object_assign_weak(ref ((C_Var) Var.Obj.write).F_In_fun_, THIS.hard_link.Obj);
                ((C_Var) Var.Obj).Do.CONSTRUCT();
                for (SysI = Name_list.Count, SysI2 = 0; SysI2 < SysI; SysI2++) {
                    Name = Name_list.get_str(SysI2);
                    AL4_system.global_activity_counter -= 1;
                    if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    ((C_Var) Var.Obj.write).F_Names.Add(Name);
                }
                // Adding the variable to F_Local_var is what makes a later same-named declaration
                // take the error branch instead of the shadow warning.
                if (!((C_Fun) THIS.hard_link.Obj).F_Dummy_compile)
                    ((C_Fun) THIS.hard_link.Obj.write).F_Local_var.Add(Var);
                if (((C_Fun) THIS.hard_link.Obj).F_Compiling_debug)
                    ((C_Var) Var.Obj.write).F_Declared_in_debug = true;
                ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Var) Var.Obj).F_Names);
                ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_reserved(((C_Var) Var.Obj).F_Names);
                ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_local_names(((C_Var) Var.Obj).F_Names);
                // M_Symbol consumes "[" when present, and M_Wait then requires "]". Without a
                // following "{", the variable is an array with no fixed size.
                if (((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("[")) {
                    ((C_Var) Var.Obj.write).F_Is_array = true;
                    // For a fixed array the size is named by a type, and F_Size_value is that
                    // type's item count: a type with 4 items gives size 4.
                    if ("{".Equals(((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char())) {
                        ((C_Var) Var.Obj.write).F_Is_fixed = true;
                        ((C_Var) Var.Obj.write).F_Size_n = ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
                        AL4_object.Object_assign_weak(ref ((C_Var) Var.Obj.write).F_Size_type_, ((C_Type) ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj).Do.M_Find_type(((C_Var) Var.Obj).F_Size_n).Obj);
                        ((C_Var) Var.Obj.write).F_Size_value = ((C_Type) ((C_Var) Var.Obj).F_Size_type_.Obj).F_Items.Count;
                        ((C_Type) ((C_Compiler) C_Fun.M_comp(((C_Fun) THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Can_be_imported(((C_Var) Var.Obj).F_Size_type_, ((C_Var) Var.Obj).F_Size_n);
                    }
                    ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
                }
                // Result holds the hard reference handed to the caller, and F_Var_arg links it to
                // the new variable.
                AL4_object.Object_assign_hard(ref Result, C_Expr.New().Owned_by(THIS.hard_link).Obj);
                ((C_Expr) Result.Obj.write).F_Operation = 5;
                AL4_object.Object_assign_hard(ref ((C_Expr) Result.Obj.write).F_Var_arg, Var.Obj);
                return Result;
            }
            catch (OutOfMemoryException SysE) {
                AL4_system.Any_exception(SysE);
                // Only out-of-memory is caught. Nested calls rethrow it, and the outermost level
                // returns the none expression.
                if (AL4_system.Recursion_counter > 1) throw;
                return C_Expr.NoneObj_C_Expr.hard_link;
            }
            finally {
                // The finally block runs on every exit and drops this method's hard references;
                // Result is not released because the caller receives it.
                Name_list.Clear();
                VAS_obj.Ref_dec_hard();
                OldVar.Ref_dec_hard();
                Var.Ref_dec_hard();
            }
        }
        
        /// <summary>
        /// The search starts at the function's class and follows F_Base_ upward. It warns once, at
        /// the first field whose names contain X_N, and then stops.
        /// </summary>
        public virtual  void  M_check_reusing_field_name(String X_N)
        {
            Ref_obj/*C_Type*/  Obj = C_Type.NoneObj_C_Type.hard_link;
            int/* */  I = 0;
            Ref_obj/*C_Var*/  Var = C_Var.NoneObj_C_Var.hard_link;
            try {
                AL4_object.Object_assign_hard(ref Obj, THIS.Do.M_Class().Obj);
                int SysC3 = 100;
                bool SysD3 = (1 + SysC3) < 0;
                for (I = 1; I <= SysC3; I += SysD3 ? -1 : 1) {
                    AL4_system.global_activity_counter -= 1;
                    if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    for (int SysC4 = ((C_Type) Obj.Obj).F_Field.Count, Var2 = 0; Var2 < SysC4; Var2++) {
                        AL4_object.Object_assign_hard(ref Var, ((C_Type) Obj.Obj).F_Field.get_obj(Var2).Obj);
                        AL4_system.global_activity_counter -= 1;
                        if (AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                        if (((C_Var) Var.Obj).F_Names.Contains(X_N)) {
                            THIS.Do.M_warn(AL4_system.Localize_str[221 + C_Fun.First_localize_item] + " " + X_N + " " + AL4_system.Localize_str[222 + C_Fun.First_localize_item]);
                            return;
                        }
                    }
                    // Reaching the none object ends the search without a warning.
                    AL4_object.Object_assign_hard(ref Obj, ((C_Type) Obj.Obj).F_Base_.Obj);
                    if (AL4_system.Is_none(Obj)) return;
                }
            }
            finally {
                Obj.Ref_dec_hard();
                Var.Ref_dec_hard();
            }
        }
        
        /// <summary>
        /// The hard assignment gives the caller its own reference, which may be the none
        /// expression.
        /// </summary>
        public virtual  Ref_obj/*!C_Expr*/  M_Last_dest()
        {
            Ref_obj/*C_Expr*/  Result = C_Expr.NoneObj_C_Expr.hard_link;
            AL4_object.Object_assign_hard(ref Result, ((C_Fun) THIS.hard_link.Obj).F_Last_destination.Obj);
            return Result;
        }
        
        public virtual  void  M_Set_last_dest(/*!C_Expr*/ Ref_obj/*C_Expr*/  X_Value, bool X_Fix)
        {
            // If the last call fixed the destination, a parser error quotes the current source
            // line, yet the assignment below still happens.
            if (((C_Fun) THIS.hard_link.Obj).F_Fix_last_dest)
                ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[223 + C_Fun.First_localize_item] + ": [" + ((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(((C_Parser) ((C_Fun) THIS.hard_link.Obj).F_Parse.Obj).F_Line) + "]");
            // X_Fix replaces the flag on every call, so passing false allows the next change
            // without an error.
            AL4_object.Object_assign_hard(ref ((C_Fun) THIS.hard_link.Obj.write).F_Last_destination, X_Value.Obj);
            ((C_Fun) THIS.hard_link.Obj.write).F_Fix_last_dest = X_Fix;
        }
    }
}
