/*
 * Parses one structure definition from the source held by the current type's parser and builds it
 * as a new C_Type of kind 7 that is owned by, and listed in, the current type's F_Structures_. The
 * definition is read in this order: brace-wrapped names up to "}", an optional "," that takes the
 * deprecated route, then ":". After that come field lines, each giving a C_Var with a type, names,
 * an optional array suffix and up to two comma-led modifiers, until a "." ends the structure.
 * Every step reads and advances the same parser state (F_Line, F_Pos) through F_Parse.
 * M_modifier_obj_CLAMP is the CLAMP modifier handler, applied after a field's array suffix has
 * been read.
 */
using AL4;
using AL4_project;
#pragma warning disable 109, 162

namespace AL4_project {

public partial class Methods_C_Type : Methods_AL4_object {

    /// <summary>
    /// The new type and each field are held by local hard references, which the finally block
    /// releases even when parsing reports errors or exits early.
    /// </summary>
    public virtual  void  M_precompile_structure() {
        Ref_obj                  X_Type = C_Type.NoneObj_C_Type.hard_link;
        string                   name = "" ;
        DynAStr                  used_names = new DynAStr();
        int                      D = 0;
        Ref_obj                  X_Field = C_Var.NoneObj_C_Var.hard_link;
        int                      I2 = 0;
        bool                     H1 = false;
        int                      K4 = 0;
        string                   im = "" ;
        try {
            // The new structure shares the owner's parser object, so it advances the same reading
            // position as the rest of this method.
            AL4_object.Object_assign_hard(ref X_Type, C_Type.New().Owned_by( ( THIS.hard_link ) ).Obj);
            AL4_object.Object_assign_hard(ref ((C_Type) X_Type.Obj.write).F_Parse , ((C_Type) THIS.hard_link.Obj).F_Parse.Obj);
            AL4_object.Object_assign_weak(ref ((C_Type) X_Type.Obj.write).F_Base_ , C_Type.NoneObj_C_Type.hard_link.Obj);
            ((C_Type) X_Type.Obj.write).F_Kind = 7;
            AL4_object.Object_assign_weak(ref ((C_Type) X_Type.Obj.write).F_In_class_ , ( THIS.hard_link ).Obj);
            ((C_Type) X_Type.Obj.write).F_Line = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
            ((C_Type) X_Type.Obj.write).F_Original_type_index = -1;
            ((C_Type) X_Type.Obj).Do.CONSTRUCT();
            ((C_Type) THIS.hard_link.Obj.write).F_Structures_.Add( X_Type);
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("{");
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Type) X_Type.Obj).F_Names , "");
            // Each loop here decrements the global activity counter and calls check_long_operation
            // once it drops below zero.
            for (int NI = 0, NS = ((C_Type) X_Type.Obj).F_Names.Count ; NI < NS ; NI++) { name = ((C_Type) X_Type.Obj).F_Names.get_str(NI) ; if( (--AL4_system.global_activity_counter) < 0 ) AL4_system.check_long_operation();
        {
                ((C_Type) X_Type.Obj.write).F_Names.set_str(NI,  "{" + name + "}"  );
                // Reports error 65 when the first symbol differs from its lowercase form, so
                // "Point" is rejected and "point" passes.
                if (!AL4_system.Single_symbol(name , 0).Equals(C_String_functions.M_Lower(AL4_system.Single_symbol(name , 0))))
                    ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[65 + C_Type.First_localize_item]  /* NAZVY TYP? MUS? ZA?INAT MALOU */ );
            }
            }   // NEXT x1
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("}");
            // A "," right after the closing brace sends the structure to the deprecated handler,
            // but parsing still continues with ":".
            if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
                // DEPRECATED
                THIS.Do.M_subtype_abandoned_or_deprecated(X_Type);
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Type) X_Type.Obj).F_Names);
            // COMPILE_STRUCTURE
            if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
                // JE KONEC ??DKU
                ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
            // Empties the name set so that duplicate detection covers only the fields of this
            // structure.
            used_names.Delete_range(0,  int.MaxValue  /* {INFINITY} */ );
            // The counter i is not read in the body. It only caps the number of passes at the
            // remaining source lines plus one, while the real exit is a ".".
            for (int i = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line, FOR_LIMIT0 = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count ; i <= FOR_LIMIT0 ; i++) { if( (--AL4_system.global_activity_counter) < 0 ) AL4_system.check_long_operation();
        {
                if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("."))
                    // KONEC DEFINICE T?CHTO STRUKTUR
                    break;
                // A line starting with "--" is skipped by moving the parser to column 0 of the
                // next line, and no field is created for it.
                if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("--"))
                {
                    ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line + 1;
                    ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = 0;
                }
                else
                {
                    // Each field gets a fresh C_Var whose weak F_In_type_ points back to the
                    // structure, whose F_Field list holds it.
                    AL4_object.Object_assign_hard(ref X_Field, C_Var.New().Obj);
                    ((C_Var) X_Field.Obj.write).F_Line = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                    AL4_object.Object_assign_weak(ref ((C_Var) X_Field.Obj.write).F_In_type_ , X_Type.Obj);
                    ((C_Var) X_Field.Obj).Do.CONSTRUCT();
                    ((C_Type) X_Type.Obj).F_Field.Add( X_Field);
                    ((C_Var) X_Field.Obj.write).F_Type_n = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
                    ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Var) X_Field.Obj).F_Names , "");
                    // I2 is the position of the last "{" in the field's type name, or negative
                    // when there is none.
                    I2 = C_String_functions.M_Find_last(((C_Var) X_Field.Obj).F_Type_n , "{");
                    // Reports error 66 when the symbol after that brace equals its uppercase form,
                    // unless the first field name ends in "_". For example, type "{Point}" with
                    // name "p" fails, but with name "p_" it passes.
                    if (I2 >= 0 && AL4_system.Single_symbol(((C_Var) X_Field.Obj).F_Type_n , I2 + 1).Equals(C_String_functions.M_Upper(AL4_system.Single_symbol(((C_Var) X_Field.Obj).F_Type_n , I2 + 1))) && !"_".Equals(AL4_system.Single_symbol(((C_Var) X_Field.Obj).F_Names.get_str(0) , ((C_Var) X_Field.Obj).F_Names.get_str(0).Length - 1)))
                        // NELZE POU??T TYPY TVAROVAN? JAKO INITIALIZE
                        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[66 + C_Type.First_localize_item]);
                    for (int i2 = 0, FOR_LIMIT1 = ((C_Var) X_Field.Obj).F_Names.Count ; i2 < FOR_LIMIT1 ; ++i2) { if( (--AL4_system.global_activity_counter) < 0 ) AL4_system.check_long_operation();
        { name = ((C_Var) X_Field.Obj).F_Names.get_str(i2);
                        // Names are checked against every earlier field of this structure. A
                        // repeat reports error 67 with the name but is still added, so parsing
                        // goes on.
                        if (used_names.Contains(name))
                            // JSOU_STEJN?
                            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[67 + C_Type.First_localize_item] + ": " + name);
                        used_names.Add(name);
                    }
                    }   // NEXT n
                    ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Var) X_Field.Obj).F_Names);
                    // H1 records that the closing "]" has already been consumed, which keeps the
                    // later steps from reading it twice.
                    if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("["))
                        // [ ]  nebo [ p1 ]  nebo [ ,{p1] [,..] nebo [ [pos] ]
                        // [ {p1] [,..] nebo [ [ k,  ] ]
                        // [ [ pos,  ] ]
                        {
                        H1 = false;
                        ((C_Var) X_Field.Obj.write).F_Is_array = true;
                        // "[]" marks an array with no fixed size. F_Is_fixed stays as CONSTRUCT
                        // left it.
                        if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("]"))
                            H1 = true;
                        // "[{...}]" takes its size from a scanned type name in F_Size_n and
                        // consumes the closing bracket here.
                        if (!H1 && ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("{"))
                            {
                            ((C_Var) X_Field.Obj.write).F_Is_fixed = true;
                            ((C_Var) X_Field.Obj.write).F_Size_n = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
                            H1 = true;
                            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
                        }
                        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
                        // Any other non-empty content is read as an integer constant size, as in
                        // "[16]".
                        if (!H1 && !((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("]"))
                            {
                            ((C_Var) X_Field.Obj.write).F_Is_fixed = true;
                            ((C_Var) X_Field.Obj.write).F_Size_value = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Integer();
                        }
                        if (!H1)
                            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
                        // Only a constant size is range-checked, and it must lie in 1..1048576. So
                        // "[0]" and "[2000000]" report error 68, while a size given through
                        // F_Size_n skips this check.
                        if (((C_Var) X_Field.Obj).F_Is_fixed && "".Equals(((C_Var) X_Field.Obj).F_Size_n))
                            // JE KONSTANTA
                            if (((C_Var) X_Field.Obj).F_Size_value <= 0 || ((C_Var) X_Field.Obj).F_Size_value > 1048576  /* MiB */ )
                                ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[68 + C_Type.First_localize_item]);
                    }   // ARRAY
                    // At most two modifiers are read, each preceded by ",", and the loop stops at
                    // the first missing comma.
                    for (int i3 = 1, FOR_LIMIT2 = 2 ; i3 <= FOR_LIMIT2 ; ++i3) { if( (--AL4_system.global_activity_counter) < 0 ) AL4_system.check_long_operation();
        {
                        if (!((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
                            // [,]
                            break;
                        // INIT and INITIALIZE call the same static handler. Any other identifier
                        // reports error 69 with its text.
                        im = ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
                        switch (im)
                        {
                            case "CLAMP" :
                                THIS.Do.M_modifier_obj_CLAMP( X_Field);
                                break;
                            case "INIT" :
                                C_Type.M_modifier_obj_INIT( X_Field);
                                break;
                            case "INITIALIZE" :
                                C_Type.M_modifier_obj_INIT( X_Field);
                                break;
                            default:
                                ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[69 + C_Type.First_localize_item] + ": " + im);
                                break;
                        }
                    }
                    }   // NEXT j
                    // A "." after a field ends the whole structure. Otherwise the line is finished
                    // and the loop moves on.
                    if (((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("."))
                        // KONEC PARAMETR?
                        break;
                    ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                }   // else
            }
            }   // NEXT i
            // COMPILE_STRUCTURE
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
        }
        catch ( System.OutOfMemoryException /* OutOfMemory */ ex
        )
        {
            // Only OutOfMemoryException is caught. It is rethrown when Recursion_counter exceeds 1
            // and otherwise ends the method after being reported.
            AL4_system.Any_exception(ex);
            if (AL4_system.Recursion_counter > 1)
                throw ;
        }
        finally {
            // Releases the local hard references to the structure and the last field and clears
            // the name set, whatever path left the try block.
            X_Type.Ref_dec_hard();
            used_names.Clear();
            X_Field.Ref_dec_hard();
        }
    }

    /// <summary>
    /// Sets modifier flag 3 and requires F_Size_value to be a nonzero power of two. A size of 16
    /// passes, while 12 or 0 reports error 70 with the size in parentheses.
    /// </summary>
    public virtual  void  M_modifier_obj_CLAMP( Ref_obj X_Field) {
        int size = 0;
        ((C_Var) X_Field.Obj.write).F_Modifier.set_bool(3,  true );
        size = ((C_Var) X_Field.Obj).F_Size_value;
        // Zero is rejected explicitly before the power-of-two test runs.
        if (size == 0 || !(C_Type.M_is_power_of_two(size)))
            ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[70 + C_Type.First_localize_item] + " (" + AL4_system.Str(size) + ")");
    }

}

}
