/*
 * Parses object-creation expressions, their field initializer lists and array literals into C_Expr
 * nodes, reporting problems through the parser's M_Err. M_Obtain_new builds the creation node and
 * passes each listed field to M_init_field, which builds the field access and lets the current
 * function compile the assignment into the node. M_obtain_array collects items into an array node
 * and re-checks item types with M_check_compat_items, which widens numeric types through
 * M_int_or_real. M_New_str builds a constant string node. The compiler flags F_In_new_obj and
 * F_In_init and the parser position F_Pos are changed temporarily and restored in finally blocks,
 * so errors point at the right place and nesting stays consistent.
 */
using System.Linq;
using AL4;

namespace AL4_project
{
    public partial class C_Expr : AL4_object     // Expression node - operation with arguments
    {
        /// <summary>
        /// Builds an operation-8 node for creating an instance of X_T and parses an optional
        /// parenthesised, comma-separated list of fields to initialise. With X_Base set, the listed
        /// fields are stored permanently in X_T.F_Init and the node is returned at once. Otherwise
        /// it walks X_T and its bases and reports every field with modifier flag 1 that neither the
        /// list nor any type's F_Init covers. It returns the None expression after an
        /// OutOfMemoryException when Recursion_counter is at most 1.
        /// </summary>
        public static Ref_obj M_Obtain_new(Ref_obj X_Parse, Ref_obj X_T, bool X_Base)
        {
            Ref_obj result = NoneObj_C_Expr.hard_link;
            // init collects the fields that carry modifier flag 1 across the type chain, and init2
            // collects the fields that were initialised; comparing the two finds the missing ones.
            DynAObjHard init = new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
            DynAObjHard init2 = new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
            string name = "";
            Ref_obj field = C_Var.NoneObj_C_Var.hard_link;
            Ref_obj type = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj type2 = C_Type.NoneObj_C_Type.hard_link;
            Ref_obj sup_type = C_Type.NoneObj_C_Type.hard_link;
            int var_1 = 0;
            Ref_obj fv = C_Var.NoneObj_C_Var.hard_link;
            string fvs = "";
            string teh5 = "";
            bool was_in_new;
            int  var_2;
            int start;
            int limit;
            try
            {
                // Only types of kind 5 or 7 can be created here; for any other kind a localized
                // error is reported along with the upcoming text from M_Next20.
                if (!(new byte[]{(byte)(5),(byte)(7)}).Contains(((C_Type)(X_T.Obj)).F_Kind))
                { ((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[130+First_localize_item]
                     + ": " + ((C_Parser)(X_Parse.Obj)).Do.M_Next20()); }
                // A type with modifier flag 0 cannot be created directly unless X_Base is set or
                // the current function is a test.
                if (((C_Type)(X_T.Obj)).F_Modifiers.get_bool(0) && !X_Base 
                         && !((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_Is_test)
                { ((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[131+First_localize_item]
                     + ": " + ((C_Type)(X_T.Obj)).Do.M_Whole_name()); }
                init.Delete_range(0, int.MaxValue);
                init2.Delete_range(0, int.MaxValue);
                // The new node records the parser line and position; the missing-field check later
                // moves the parser back to F_At_pos so that its error points at this expression.
                Object_assign_hard(ref result, New().Obj);
                ((C_Expr)(result.Obj.write)).F_Operation = (byte)(8);
                Object_assign_weak(ref ((C_Expr)(result.Obj.write)).F_Type_obj_, X_T.Obj);
                ((C_Expr)(result.Obj.write)).F_At_line = ((C_Parser)(X_Parse.Obj)).F_Line;
                ((C_Expr)(result.Obj.write)).F_At_pos = ((C_Parser)(X_Parse.Obj)).F_Pos;
		        ((C_Type)(X_T.Obj.write)).F_Has_instances = true;
                // The initializer list is parsed only when '(' comes next; without it, the code
                // goes straight to the required-field check.
                if(((C_Parser)(X_Parse.Obj)).Do.M_Symbol("("))
                { 
                    // The outer value is saved so that a nested creation expression inside an
                    // initializer restores the enclosing state rather than clearing it.
                    was_in_new = ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_In_new_obj;
                    try
                    {
                    ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj.write)).F_In_new_obj = true;
                    // F_In_init works as a nesting depth: it is incremented here and reset to the
                    // saved value in the finally block, even if parsing throws.
                    var_1 = ((C_Compiler)(M_comp(X_Parse).Obj)).F_In_init;
                    try
                    {
                    ((C_Compiler)(M_comp(X_Parse).Obj.write)).F_In_init = ((C_Compiler)(M_comp(X_Parse).Obj)).F_In_init + 1;
                    // The loop index only limits the number of iterations to the remaining source
                    // length; the real exits are ')' or a missing ','. For example, with F_Pos 10
                    // and M_Last() 50, at most 41 fields are read.
                    var_2 = ((C_Parser)(X_Parse.Obj)).F_Pos;
                    limit = ((C_Parser)(X_Parse.Obj)).Do.M_Last();
                    limit++;
                    // Each pass decrements the shared activity counter and calls
                    // check_long_operation once it drops below zero; the same pattern guards every
                    // loop in this code.
                    for (start = var_2; start < limit; start++)
                    { if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                      { AL4_system.check_long_operation();}
                        ((C_Parser)(X_Parse.Obj)).Do.M_Skip_sp();
                        // If ')' comes next, the list ends; this also handles an empty '()'. The
                        // closing parenthesis is then required by M_Wait after the loop.
                        if(((C_Parser)(X_Parse.Obj)).Do.M_Next_symbol(")"))
                        { break;}
                        name = ((C_Parser)(X_Parse.Obj)).Do.M_Ident();
                        Object_assign_hard(ref field, ((C_Type)(X_T.Obj)).Do.M_Find_field(name).Obj);
                        Object_assign_hard(ref type, ((C_Var)(field.Obj)).F_Type_.Obj);
                        // A field type of kind 4 is replaced by its base type, so the import check
                        // below applies to the underlying type.
                        if (((C_Type)(type.Obj)).F_Kind == (byte)(4)) {
                            Object_assign_hard(ref type, ((C_Type)(type.Obj)).F_Base_.Obj);}
                        // type2 is the class currently being compiled; the field's type is checked
                        // against that class's import lists.
                        Object_assign_hard(ref type2, ((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_class.Obj);
                        // A kind-5 field type, other than one named "{}" or the current class
                        // itself, must appear in the class's F_Import_ or F_Debug_import_ list, or
                        // in F_Test_import_ when inside a test function. Otherwise an error names
                        // the field and the type. An accepted type is added once to
                        // F_Used_imports_.
                        if (((C_Type)(type.Obj)).F_Kind == (byte)(5)
                         && !((C_Type)(type.Obj)).F_Names.Contains("{}")
                         && (type.Obj != type2.Obj) 
                         && !((C_Type)(type2.Obj)).F_Import_.Contains(type)
                         && !((C_Type)(type2.Obj)).F_Debug_import_.Contains(type)
                         && (!((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_Is_test
                                || !((C_Type)(type2.Obj)).F_Test_import_.Contains(type))
                            )
                        {
                                ((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[132 + First_localize_item]
                                                           + " " + ((C_Var)(field.Obj)).Do.M_Whole_name()
                                                           + " " + AL4_system.Localize_str[133 + First_localize_item]
                                                           + " " + ((C_Type)(type.Obj)).Do.M_Whole_name()
                                                           + " " + AL4_system.Localize_str[134 + First_localize_item]);
                        }
                        else if (((C_Type)(type.Obj)).F_Kind == (byte)(5)
                         && (type.Obj != type2.Obj)
                         && !((C_Type)(type2.Obj)).F_Used_imports_.Contains(type))
                        {
                            ((C_Type)(type2.Obj.write)).F_Used_imports_.Add(type);
                        }
                        // In base mode the field becomes part of the type's own initialisation
                        // list, which later creations read from F_Init during the required-field
                        // walk.
                        if(X_Base)
                        {((C_Type)(X_T.Obj.write)).F_Init.Add(field);}
                        else
                        {init2.Add(field);}
                        // M_init_field reads the rest of this entry from the parser, so on return
                        // the parser sits just before the ',' or ')'.
                        M_init_field(X_Parse, result, field);
                        if(!((C_Parser)(X_Parse.Obj)).Do.M_Symbol(","))
                        { break;}
                    }
                    }
                    finally
                    {((C_Compiler)(M_comp(X_Parse).Obj.write)).F_In_init = var_1;
                    }
                    }
                    finally {      
                        ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj.write)).F_In_new_obj = was_in_new;}
                    ((C_Parser)(X_Parse.Obj)).Do.M_Wait(")");
                }
                // Base-mode creations skip the required-field check, because their fields are
                // recorded in F_Init for later creations.
                if (X_Base)
                { return result;}
                // The walk follows F_Base_ from X_T upward until it reaches the None type. The
                // outer bound of int.MaxValue only guards against an endless chain.
                Object_assign_hard(ref sup_type, X_T.Obj);
                start = 0;
                // Setting int.MaxValue - 1 and then incrementing gives exactly int.MaxValue
                // without overflow.
                limit = int.MaxValue-1;
                limit++;
                for (var_1 = start; var_1 < limit; var_1++)
                {
                if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                { AL4_system.check_long_operation();}
                    if(AL4_system.Is_none(sup_type))
                    { break;}
                    for (var_2 = ((C_Type)(sup_type.Obj)).F_Field.Count, start = 0;start < var_2; start++)
                    {
                    Object_assign_hard(ref fv, ((C_Type)(sup_type.Obj)).F_Field.get_obj(start).Obj);
                    if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    { AL4_system.check_long_operation();}
                        // Fields with modifier flag 1 are the ones that every creation must
                        // initialise.
                        if (((C_Var)(fv.Obj)).F_Modifier.get_bool(1))
                            init.Add(fv);
                    }
                    // Fields that a type already initialises in its own F_Init count as covered
                    // for this creation as well.
                    for (var_2 = ((C_Type)(sup_type.Obj)).F_Init.Count, start = 0;start < var_2; start++)
                    {
                    Object_assign_hard(ref fv, ((C_Type)(sup_type.Obj)).F_Init.get_obj(start).Obj);
                    if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    { AL4_system.check_long_operation();}
                      init2.Add(fv);
                    }
                    Object_assign_hard(ref sup_type, ((C_Type)(sup_type.Obj)).F_Base_.Obj);
                }
                // Builds a list such as "a, b, " from the whole names of the flagged fields that
                // are not in init2.
                for (var_2 = init.Count, start = 0;start < var_2; start++)
                {
                    Object_assign_hard(ref fv, init.get_obj(start).Obj);
                    if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    { AL4_system.check_long_operation();}
                    if (!(init2.Contains(fv)))
                    {
                        fvs = fvs + ((C_Var)(fv.Obj)).Do.M_Whole_name() + ", ";}
                }
                // An empty list means every required field is covered, so no error is reported.
                if ("".Equals(fvs)) {return result; }
                fvs = AL4_system.Substring(fvs, 0, fvs.Length - 1 - 2);
                // The parser position is moved to the creation node for the error and restored in
                // finally, so later parsing resumes where it left off.
                var_2 = ((C_Parser)(X_Parse.Obj)).F_Pos;
                try
                {
                    ((C_Parser)(X_Parse.Obj.write)).F_Pos = ((C_Expr)(result.Obj)).F_At_pos;
                    // A comma left in the list selects the plural message texts 135 and 136. A
                    // single name such as "a" selects the singular texts 137 and 138.
                    if (fvs.Contains(","))
                    {fvs = AL4_system.Localize_str[135+First_localize_item]+" "+ fvs;
                          teh5 = AL4_system.Localize_str[136+First_localize_item];}
                    else 
                    { fvs = AL4_system.Localize_str[137+First_localize_item] + " " + fvs;
                      teh5 = AL4_system.Localize_str[138+First_localize_item];}
                    ((C_Parser)(X_Parse.Obj)).Do.M_Err(fvs   +" "+AL4_system.Localize_str[139+First_localize_item]+" "
                        +((C_Type)(X_T.Obj)).Do.M_Whole_name()+" "+teh5+" "+AL4_system.Localize_str[140+First_localize_item]
                        +" "+((C_Parser)(X_Parse.Obj)).Do.M_Next20());
                }
                finally  { ((C_Parser)(X_Parse.Obj.write)).F_Pos = var_2; }
                
                return result; 
            }
            catch (System.OutOfMemoryException e_19)
            {
                // After an out-of-memory failure, the failure is reported; it is rethrown when
                // Recursion_counter is above 1, otherwise the None expression is returned.
                AL4_system.Any_exception(e_19); if (AL4_system.Recursion_counter > 1) { throw;}
                return NoneObj_C_Expr.hard_link; 
            }
            finally {
                // Releases the working lists and the hard references held by the locals. result is
                // not released because it is returned to the caller.
                init.Clear();
                init2.Clear();
                field.Ref_dec_hard();
                type.Ref_dec_hard();
                type2.Ref_dec_hard();
                sup_type.Ref_dec_hard();
                fv.Ref_dec_hard();
            }
        }
        
        /// <summary>
        /// Builds an operation-7 node that refers to field X_F and is owned by the creation node
        /// X_Obj. For array fields it first reads an optional bracketed index. It then checks that
        /// the field is visible from the current class. Finally it passes the access to the current
        /// function's M_Compile_assign and appends the assignments that come back to both
        /// X_Obj.F_Assignments_ and the function's F_Keep_statements.
        /// </summary>
        public static void M_init_field(Ref_obj X_Parse,  Ref_obj X_Obj,  Ref_obj X_F)
        {
            int start = 0;
            Ref_obj obj = NoneObj_C_Expr.hard_link;
            Ref_obj obj_t1 = NoneObj_C_Expr.hard_link;
            bool prot = false;
            bool priv = false;
            DynAObjHard ala = new DynAObjHard(C_Assign.NoneObj_C_Assign.hard_link);
            Ref_obj a = C_Assign.NoneObj_C_Assign.hard_link;
            int var_2;
            int limit;
            try
            {
                try
                {
                // start remembers where the field entry began; it locates the node and any
                // index-type error.
                start = ((C_Parser)(X_Parse.Obj)).F_Pos;
                    Object_assign_hard(ref obj, New().Owned_by(X_Obj).Obj);
                    ((C_Expr)(obj.Obj.write)).F_Operation = (byte)(7);
                    Object_assign_hard(ref ((C_Expr)(obj.Obj.write)).F_Var_arg, X_F.Obj);
                    ((C_Expr)(obj.Obj.write)).F_At_line = ((C_Parser)(X_Parse.Obj)).F_Line;
                    ((C_Expr)(obj.Obj.write)).F_At_pos = start;
                    // An array field must be followed by '['. An immediate ']' leaves the node as
                    // the whole field, while an index expression wraps it in an operation-6 node.
                    if (((C_Var)(X_F.Obj)).F_Is_array)
                    {
                        ((C_Parser)(X_Parse.Obj)).Do.M_Wait("[");
                        if (!(((C_Parser)(X_Parse.Obj)).Do.M_Symbol("]")))
                        {
                            Object_assign_hard(ref obj_t1, New().Owned_by(X_Obj).Obj);
                            ((C_Expr)(obj_t1.Obj.write)).F_Operation = (byte)(6);
                            Object_assign_weak(ref ((C_Expr)(obj_t1.Obj.write)).F_Arg1_, obj.Obj);
                            ((C_Expr)(obj_t1.Obj.write)).F_At_line = ((C_Parser)(X_Parse.Obj)).F_Line;
                            ((C_Expr)(obj_t1.Obj.write)).F_At_pos = ((C_Parser)(X_Parse.Obj)).F_Pos;
                            // M_Recognize parses the index expression, which is also registered in
                            // the function's F_All_expr list.
                            Object_assign_weak_noincref(ref ((C_Expr)(obj_t1.Obj.write)).F_Arg2_, M_Recognize(X_Parse).Obj);
                            ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_All_expr.Add(((C_Expr)(obj_t1.Obj)).F_Arg2_);
                            // From here on obj is the indexed access, so the compiled assignment
                            // targets the element rather than the whole field.
                            Object_assign_hard(ref obj, obj_t1.Obj);
                            // The index type is checked only when the field declares a size type;
                            // a mismatch is reported at the field's start with the expected type's
                            // name.
                            if (!(AL4_system.Is_none(((C_Var)(X_F.Obj)).F_Size_type_))
                              && ((C_Expr)(((C_Expr)(obj_t1.Obj)).F_Arg2_.Obj)).Do.M_Type_expr().Obj != ((C_Var)(X_F.Obj)).F_Size_type_.Obj)
                            {
                                var_2 = ((C_Parser)(X_Parse.Obj)).F_Pos;
                                try
                                { ((C_Parser)(X_Parse.Obj.write)).F_Pos = start;
                                    ((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[141+First_localize_item]+" "
                            +((C_Type)(((C_Var)(X_F.Obj)).F_Size_type_.Obj)).Do.M_Whole_name()+": "+ ((C_Parser)(X_Parse.Obj)).Do.M_Next20());
                                }
                                finally{ ((C_Parser)(X_Parse.Obj.write)).F_Pos = var_2; }
                            }
                            ((C_Parser)(X_Parse.Obj)).Do.M_Wait("]");
                        }
                    }
                    prot = priv = false;
                    // A non-public field is an error unless M_Is_descend, called on the current
                    // class with the created type, reports true.
                    if (!((C_Var)(X_F.Obj)).Do.M_Is_pub())
                    { priv = !((C_Type)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_class.Obj)).Do.M_Is_descend(((C_Expr)(X_Obj.Obj)).Do.M_Type_expr(), M_comp(X_Parse)); }
                    if (priv)
                    { ((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[142 + First_localize_item] + " " + ((C_Var)(X_F.Obj)).F_Names.get_str(((C_Var)(X_F.Obj)).F_Names.Count - 1)); }
                    // The protected check applies when modifier flag 0 is set and flag 1 is not.
                    // It is cleared when the current class declares the field or when M_Is_descend
                    // reports true.
                    prot = !(((C_Var)(X_F.Obj)).F_Modifier.get_bool(1)) && ((C_Var)(X_F.Obj)).F_Modifier.get_bool(0);
                    prot = prot && !(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_class.Obj == ((C_Var)(X_F.Obj)).F_In_type_.Obj);
                    prot = prot && !(((C_Type)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_class.Obj)).Do.M_Is_descend(((C_Expr)(X_Obj.Obj)).Do.M_Type_expr(), M_comp(X_Parse)));
                    if (prot)
                    { ((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[143 + First_localize_item] + " " + ((C_Var)(X_F.Obj)).F_Names.get_str(((C_Var)(X_F.Obj)).F_Names.Count - 1)); }
                    // ala must be empty before M_Compile_assign fills it with the assignments
                    // produced for this field.
                    ala.Delete_range(0, int.MaxValue);
                    ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).Do.M_Compile_assign(obj, ala);
                    for (var_2 = ala.Count, limit = 0;limit < var_2; limit++)
                    {
                    Object_assign_hard(ref a, ala.get_obj(limit).Obj);
                    if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                    { AL4_system.check_long_operation();}
                        ((C_Expr)(X_Obj.Obj.write)).F_Assignments_.Add(a);
                        ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj.write)).F_Keep_statements.Add(a);
                    }
                }
                catch (System.OutOfMemoryException fail)
                {
                    // After an out-of-memory failure, the failure is reported; it is rethrown when
                    // Recursion_counter is above 1, otherwise the method returns without adding
                    // assignments.
                    AL4_system.Any_exception(fail); if(AL4_system.Recursion_counter > 1) {throw;}
                    return ;
                }
            }
            finally
            {
                // Releases the locally held references; the created nodes stay alive through their
                // owner X_Obj and the lists they were added to.
                obj.Ref_dec_hard();
                obj_t1.Ref_dec_hard();
                ala.Clear();
                a.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Parses '[' item, item, ... ']' into an operation-9 node, with the array's type taken
        /// from its items. As in M_Obtain_new, the loop bound is only a guard based on the
        /// remaining source length; the loop ends when an item is not followed by ','.
        /// </summary>
        public static Ref_obj M_obtain_array(Ref_obj X_Parse)
        {
            Ref_obj array = NoneObj_C_Expr.hard_link;
            int start = 0;
            Ref_obj obj = NoneObj_C_Expr.hard_link;
            int limit;
            try
            {
                Object_assign_hard(ref array, New().Obj);
                ((C_Expr)(array.Obj.write)).F_Operation = (byte)(9);
                ((C_Expr)(array.Obj.write)).F_At_line = ((C_Parser)(X_Parse.Obj)).F_Line;
                ((C_Expr)(array.Obj.write)).F_At_pos = ((C_Parser)(X_Parse.Obj)).F_Pos;
                ((C_Parser)(X_Parse.Obj)).Do.M_Wait("[");
                start = ((C_Parser)(X_Parse.Obj)).F_Pos;
                limit = ((C_Parser)(X_Parse.Obj)).Do.M_Last();
                limit++;
                for(; start < limit; start++)
                    { if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
                      { AL4_system.check_long_operation();}
                        Object_assign_hard_noincref(ref obj, M_Recognize(X_Parse).Obj);
                        ((C_Fun)(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun.Obj)).F_All_expr.Add(obj);
                        ((C_Expr)(array.Obj.write)).F_Items_.Add(obj);
                        // Each item must have operation 11, the same code M_New_str gives constant
                        // string nodes; any other item gets an error but is still kept in the
                        // list.
                        if (((C_Expr)(obj.Obj)).F_Operation != (byte)(11))
                        { ((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[144+First_localize_item]); }
                        // The whole item list is checked again after each item is added, so the
                        // array type is rebuilt from item 0 every time and the work grows with the
                        // square of the item count.
                        M_check_compat_items(array, X_Parse );
                        if(!((C_Parser)(X_Parse.Obj)).Do.M_Symbol(","))
                        { break;}
                    }
                ((C_Parser)(X_Parse.Obj)).Do.M_Wait("]");
                return array;
            }
            catch (System.OutOfMemoryException fail)
            {
                AL4_system.Any_exception(fail); if(AL4_system.Recursion_counter > 1) {throw;}
                return NoneObj_C_Expr.hard_link ; 
            }
            finally {
                obj.Ref_dec_hard();
            }
        }
        
        /// <summary>
        /// Sets the array node's type from item 0, then checks each later item against item 0's
        /// type kind. Kinds 3, 4, 6 and 7 need the identical type. Kinds 1 and 2 accept each other
        /// and may widen the array type. Kind 0 needs kind 0. Kind 5 accepts a descendant of the
        /// array type or the type itself.
        /// </summary>
        public static void M_check_compat_items(Ref_obj X_A,  Ref_obj X_Parse)
        {
            Ref_obj item = NoneObj_C_Expr.hard_link;
            bool compat = false;
            int pp;
            int is_;
            int limit;
            try
            {
            limit = ((C_Expr)(X_A.Obj)).F_Items_.Count;
                for (is_ = 0; is_ < limit; is_++)
                {
                    Object_assign_hard(ref item, ((C_Expr)(X_A.Obj)).F_Items_.get_obj(is_).Obj);
            if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
            { AL4_system.check_long_operation();}
                    if (is_ == 0)
                        Object_assign_weak(ref ((C_Expr)(X_A.Obj.write)).F_Type_obj_, ((C_Expr)(item.Obj)).Do.M_Type_expr().Obj);
                    else
                    {
                        switch (((C_Type)(((C_Expr)(((C_Expr)(X_A.Obj)).F_Items_.get_obj(0).Obj)).Do.M_Type_expr().Obj)).F_Kind)
                        {
                        case (byte)(3):
                        case (byte)(6):
                        case (byte)(4):
                            compat = ((C_Expr)(item.Obj)).Do.M_Type_expr().Obj == ((C_Expr)(((C_Expr)(X_A.Obj)).F_Items_.get_obj(0).Obj)).Do.M_Type_expr().Obj;
                            break;
                        case (byte)(1):
                        case (byte)(2):
                            compat = (new byte[]{(byte)(1),(byte)(2)}).Contains(((C_Type)(((C_Expr)(item.Obj)).Do.M_Type_expr().Obj)).F_Kind);
                            // Mixing kinds 1 and 2 moves the array type toward the kind-2 type
                            // through M_int_or_real.
                            Object_assign_weak(ref ((C_Expr)(X_A.Obj.write)).F_Type_obj_, M_int_or_real(((C_Expr)(X_A.Obj)).F_Type_obj_, ((C_Expr)(item.Obj)).Do.M_Type_expr()).Obj);
                            break;
                        case (byte)(0):
                            compat = ((C_Type)(((C_Expr)(item.Obj)).Do.M_Type_expr().Obj)).F_Kind == (byte)(0);
                            break;
                        case (byte)(5):
                            compat = (((C_Type)(((C_Expr)(item.Obj)).Do.M_Type_expr().Obj)).Do.M_Is_descend(((C_Expr)(X_A.Obj)).F_Type_obj_, M_comp(X_Parse))) 
                                    || ((C_Expr)(X_A.Obj)).F_Type_obj_.Obj == ((C_Expr)(item.Obj)).Do.M_Type_expr().Obj;
                            break;
                        case (byte)(7):
                            compat = ((C_Expr)(item.Obj)).Do.M_Type_expr().Obj == ((C_Expr)(((C_Expr)(X_A.Obj)).F_Items_.get_obj(0).Obj)).Do.M_Type_expr().Obj;
                            break;
                        }
                        if (!(compat))
                        {
                            pp = ((C_Parser)(X_Parse.Obj)).F_Pos;
                            try
                            {
                                ((C_Parser)(X_Parse.Obj.write)).F_Pos = ((C_Expr)(item.Obj)).F_At_pos;
                                ((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4_system.Localize_str[145+First_localize_item]+AL4_system.Str(is_)+" "+AL4_system.Localize_str[146+First_localize_item]+": "+((C_Parser)(X_Parse.Obj)).Do.M_Next20());}
                            finally {
                                ((C_Parser)(X_Parse.Obj.write)).F_Pos = (pp);
                            }
                        }
                    }
                }
            }
            finally {
                item.Ref_dec_hard();
            }
            return ;
        }
        
        /// <summary>
        /// Returns X_T2 when its kind is 2 and X_T1 otherwise. For an array typed kind 1, an item
        /// of kind 2 switches the array to kind 2, and a later kind-1 item keeps kind 2.
        /// </summary>
        public static Ref_obj M_int_or_real(Ref_obj X_T1,  Ref_obj X_T2)
        {
            Ref_obj result = C_Type.NoneObj_C_Type.hard_link;
            if (((C_Type)(X_T2.Obj)).F_Kind == (byte)(2))
            { Object_assign_hard(ref result, X_T2.Obj); }
            else
            { Object_assign_hard(ref result, X_T1.Obj); }
            return result;
        }
        /// <summary>
        /// Creates an operation-11 node owned by the current function. Its F_Var_arg is a new
        /// constant variable of the compiler's string type, holding X_Value with line -3, and is
        /// finished by CONSTRUCT.
        /// </summary>
        public static Ref_obj M_New_str(Ref_obj X_Parse,  string X_Value)
        {
            Ref_obj result = NoneObj_C_Expr.hard_link;
            Object_assign_hard(ref result, New().Owned_by(((C_Compiler)(M_comp(X_Parse).Obj)).F_Current_fun).Obj);
                    ((C_Expr)(result.Obj.write)).F_Operation = (byte)(11);
                Object_assign_hard(ref ((C_Expr)(result.Obj.write)).F_Var_arg, C_Var.New().Obj);
                    ((C_Var)(((C_Expr)(result.Obj)).F_Var_arg.Obj.write)).F_Line = (-3);
                Object_assign_weak(ref ((C_Var)(((C_Expr)(result.Obj)).F_Var_arg.Obj.write)).F_Type_, ((C_Compiler)(M_comp(X_Parse).Obj)).F_TYPE_STR.Obj);
                   ((C_Var)(((C_Expr)(result.Obj)).F_Var_arg.Obj.write)).F_Is_const = true;
                   ((C_Var)(((C_Expr)(result.Obj)).F_Var_arg.Obj.write)).F_Str_c = X_Value;
                    ((C_Var)(((C_Expr)(result.Obj)).F_Var_arg.Obj)).Do.CONSTRUCT();
            return result;
        }
    }
}
