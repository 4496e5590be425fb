/*
 * Adds four compiler routines to the C_Fun methods class: parsing a ">>" (add to array) or "OWNED
 * BY" suffix after an expression, building the statement that calls a setter for a DOT operator,
 * and two recursive checks on variable expressions. The two compiling routines add a hard
 * reference to THIS on entry and release it in a finally block. The two checks guard recursion
 * with AL4_system.Recursion_counter in the same way. While validating an operator, the parser
 * position is rewound to the operator's start and restored afterwards, so any error text quoted by
 * M_Next20 begins at the operator.
 */
using System;
using AL4;
using AL4_project;

namespace AL4_project
{
    ///<summary>All methods of the C_Fun class.</summary>
    public partial class Methods_C_Fun : Methods_AL4_object
    {
        /// <summary>
        ///Implementation of the OWNED BY and >> operators. See ''Language_specification.txt''.
        /// </summary>
        public virtual void M_compile_owner(Ref_obj X_E, Ref_obj X_Parse)
        {
            // p1 will hold the parser position after leading spaces, where the operator starts;
            // both branches rewind to it before reporting errors.
            int p1 = 0;
            // Keeps this function object alive for the whole call; the finally block's
            // Ref_dec_hard balances it on every exit path.
            THIS.hard_link.Count += Ref_obj.HARD_REF;
                try
                {
                    ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
                    p1 = ((C_Parser)X_Parse.Obj).F_Pos;
                    int v_t_num = -1;
                    // Only the first character is examined here to choose a branch; each branch
                    // then uses M_Wait to expect the full keyword.
                    string v_t = ((C_Parser)X_Parse.Obj).Do.M_Next_char();
                    // Appending '\0' makes index 0 exist even when v_t is empty, so an empty token
                    // reaches no case and v_t_num stays -1.
                    switch ((v_t + '\0')[0])
                    {
                        // The branch is chosen only when the token is exactly ">"; a longer token
                        // beginning with '>' leaves v_t_num at -1 and goes to the default error.
                        case '>':
                            if (v_t == ">")
                                v_t_num = 0;
                            break;
                        case 'O':
                            if (v_t == "O")
                                v_t_num = 1;
                            break;
                    }
                    int v_t2, v_t3;
                    switch (v_t_num)
                    {
                        case 0:
                            //-------------------- Add to array
                            ((C_Parser)X_Parse.Obj).Do.M_Wait(">>");
                            // The expression left of ">>" must have type kind 5; any other kind is
                            // reported together with its name taken from Names_E_kind_type.
                            if (((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_Kind != 5)
                                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[270 + C_Fun.First_localize_item] + ": " + C_Type.Names_E_kind_type[(int)((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj).F_Kind]);
                            ((C_Fun)THIS.hard_link.Obj.write).F_Has_add = true;
                            // The target after ">>" is parsed by M_Recognize and linked weakly as
                            // F_Array_; the next line also records it in the function's F_All_expr
                            // list. The target variable is then marked as written and its
                            // reference count is raised by one.
                            AL4_object.Object_assign_weak_noincref(ref ((C_Expr)X_E.Obj.write).F_Array_, C_Expr.M_Recognize(X_Parse).Obj);
                            ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_Expr)X_E.Obj).F_Array_);
                            ((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Array_.Obj).F_Var_arg.Obj.write).F_Used_for_w = true;
                            ((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Array_.Obj).F_Var_arg.Obj.write).F_Count_ref = ((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Array_.Obj).F_Var_arg.Obj).F_Count_ref + 1;
                            // A variable declared in debug code may be added to only while debug
                            // code is being compiled.
                            if (((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Array_.Obj).F_Var_arg.Obj).F_Declared_in_debug && !((C_Fun)THIS.hard_link.Obj).F_Compiling_debug)
                                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[271 + C_Fun.First_localize_item] + " " + ((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Array_.Obj).F_Var_arg.Obj).Do.M_Whole_name() + " " + AL4_system.Localize_str[272 + C_Fun.First_localize_item]);
                            // A weak target expression cannot receive added elements.
                            if (((C_Expr)((C_Expr)X_E.Obj).F_Array_.Obj).Do.M_Is_weak())
                                ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[273 + C_Fun.First_localize_item]);
                            // v_t2 keeps the position after the target so the finally block can
                            // restore it even when a check fails.
                            v_t2 = ((C_Parser)X_Parse.Obj).F_Pos;
                            try
                            {
                                ((C_Parser)X_Parse.Obj.write).F_Pos = p1;
                                // Because the checks are chained with else-if, only the first
                                // failure is reported: not an array, then fixed size, then
                                // read-only. A read-only target is accepted when M_From_type
                                // matches the class currently being compiled.
                                if (!((C_Expr)((C_Expr)X_E.Obj).F_Array_.Obj).Do.M_Is_array())
                                    ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[274 + C_Fun.First_localize_item] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
                                else if (((C_Expr)((C_Expr)X_E.Obj).F_Array_.Obj).Do.M_Is_fixed())
                                    ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[275 + C_Fun.First_localize_item] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
                                else if (((C_Expr)((C_Expr)X_E.Obj).F_Array_.Obj).Do.M_Is_read_only() && 
                                    !((C_Expr)((C_Expr)X_E.Obj).F_Array_.Obj).Do.M_From_type(((C_Compiler)C_Fun.M_comp(X_Parse).Obj).F_Current_class))
                                    ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[276 + C_Fun.First_localize_item] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
                                // The element and array compatibility check also runs while the
                                // position is rewound, so its messages point at the operator.
                                THIS.Do.M_Append_check_compat(((C_Expr)X_E.Obj).F_Array_, X_E, ">>");
                            }
                            finally
                            {
                                ((C_Parser)X_Parse.Obj.write).F_Pos = v_t2;
                            }
                            // Only parameters are flagged F_Used_to_add_to; other variables are
                            // left unchanged here.
                            if (((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Array_.Obj).F_Var_arg.Obj).F_Is_param)
                                ((C_Var)((C_Expr)((C_Expr)X_E.Obj).F_Array_.Obj).F_Var_arg.Obj.write).F_Used_to_add_to = true;
                            break;
                        case 1:
                            //-------------------- Owned by
                            ((C_Parser)X_Parse.Obj).Do.M_Wait("OWNED");
                            ((C_Parser)X_Parse.Obj).Do.M_Wait("BY");
                            // The owner expression after "OWNED BY" is parsed and linked weakly as
                            // F_Owned_, in the same way the ">>" branch stores its target.
                            AL4_object.Object_assign_weak_noincref(ref ((C_Expr)X_E.Obj.write).F_Owned_, C_Expr.M_Recognize(X_Parse).Obj);
                            ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(((C_Expr)X_E.Obj).F_Owned_);
                            // v_t3 keeps the position after the owner so the finally block can
                            // restore it.
                            v_t3 = ((C_Parser)X_Parse.Obj).F_Pos;
                            try
                            {
                                ((C_Parser)X_Parse.Obj.write).F_Pos = p1;
                                // The first check rejects kind 7 and the second rejects every kind
                                // outside {5, 7}, so only an owner of kind 5 passes both. The
                                // owned expression itself must then be neither an array nor
                                // operation 2.
                                if (((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Owned_.Obj).Do.M_Type_expr().Obj).F_Kind == 7)
                                    ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[277 + C_Fun.First_localize_item]);
                                else if (!AL4_system.ArrayContains(new byte[] { 5, 7 },
                                    ((C_Type)((C_Expr)((C_Expr)X_E.Obj).F_Owned_.Obj).Do.M_Type_expr().Obj).F_Kind))
                                    ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[278 + C_Fun.First_localize_item] + ": " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
                                else if (((C_Expr)X_E.Obj).Do.M_Is_array())
                                    ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[279 + C_Fun.First_localize_item]);
                                else if (((C_Expr)X_E.Obj).F_Operation == 2)
                                    ((C_Parser)X_Parse.Obj).Do.M_Err(AL4_system.Localize_str[280 + C_Fun.First_localize_item]);
                            }
                            finally
                            {
                                ((C_Parser)X_Parse.Obj.write).F_Pos = v_t3;
                            }
                            break;
                        // Reached when the first character is neither ">" nor "O", or when the
                        // token is longer than one character.
                        default:
                            ((C_Parser)X_Parse.Obj).Do.M_Err("Waiting for an owner or add to array operation, but: " + ((C_Parser)X_Parse.Obj).Do.M_Next20());
                            break;
                    }
                }
                catch (System.OutOfMemoryException e)
                {
                    // Only OutOfMemoryException is caught. It is reported and rethrown when
                    // Recursion_counter exceeds 1; otherwise the method returns normally.
                    AL4_system.Any_exception(e);
                    if (AL4_system.Recursion_counter > 1)
                        throw;
                }
                finally
                {
                    // Releases the hard reference taken on entry.
                    THIS.hard_link.Ref_dec_hard();  
                }
        }
        /// <summary>
        ///<para>Implementation of the setter of the DOT operator for classes. See ''Language_specification.txt''.</para>
        ///<para>''X_Left'' is the left expression operand of the DOT operator, which is a CALL operator too.</para>
        ///<para>''X_Block'' is the block of statements where the (possibly void) CALL expressions are appended.</para>
        /// </summary>
        public virtual void M_call_setter_of_dot(Ref_obj X_Left, ArrayObjHard X_Block)
        {
            // The locals start at the None singletons' links so that the finally block can call
            // Ref_dec_hard on each of them even if an exception occurs before they are reassigned.
            Ref_obj p1 = C_Assign.NoneObj_C_Assign.hard_link;
            Ref_obj p2 = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj v_target = C_Expr.NoneObj_C_Expr.hard_link;
            THIS.hard_link.Count += Ref_obj.HARD_REF;
                try
                {
                    // p1 holds a hard reference to the new assignment statement; its source
                    // becomes a call to the setter.
                    AL4_object.Object_assign_hard(ref p1, C_Assign.New().Obj);

                    ((C_Assign)p1.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                    // The statement links back to this function weakly; the line and level are
                    // copied from the parser and the function.
                    AL4_object.Object_assign_weak(ref ((C_Assign)p1.Obj.write).F_Function_, THIS.hard_link.Obj);
                    ((C_Assign)p1.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                    // The source expression is given operation code 2, the same code that
                    // M_compile_owner rejects for an OWNED BY operand.
                    AL4_object.Object_assign_hard(ref ((C_Assign)p1.Obj.write).F_Source, C_Expr.New().Obj);
                    ((C_Expr)((C_Assign)p1.Obj).F_Source.Obj.write).F_Operation = 2;
                    // The call targets the setter of the getter function named on the left and
                    // reuses the left operand's F_This_ object.
                    AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)p1.Obj).F_Source.Obj.write).F_Fun_, ((C_Fun)((C_Expr)X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj);
                    AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)p1.Obj).F_Source.Obj.write).F_This_, ((C_Expr)X_Left.Obj).F_This_.Obj);

                    ((C_Statement)p1.Obj).Do.CONSTRUCT();
                    // The statement is appended to the caller's block only after CONSTRUCT has
                    // run.
                    X_Block.Add(p1);
                    // The Contains test keeps the setter in F_Call_functions_ only once, but its
                    // usage and reference counts on the next lines rise on every call.
                    if (!((C_Fun)THIS.hard_link.Obj).F_Call_functions_.Contains(((C_Fun)((C_Expr)X_Left.Obj).F_Fun_.Obj).F_Setter_))
                        ((C_Fun)THIS.hard_link.Obj.write).F_Call_functions_.Add(((C_Fun)((C_Expr)X_Left.Obj).F_Fun_.Obj).F_Setter_);

                    ((C_Fun)((C_Fun)((C_Expr)X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj.write).F_Usage_count = ((C_Fun)((C_Fun)((C_Expr)X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj).F_Usage_count + 1;
                    ((C_Fun)((C_Fun)((C_Expr)X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj.write).F_Count_ref = ((C_Fun)((C_Fun)((C_Expr)X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj).F_Count_ref + 1;

                    // The item count i is read once, before the loop. Each argument of the left
                    // call is copied in order into the setter call, passing through p2 as a hard
                    // reference.
                    for (int i = ((C_Expr)X_Left.Obj).F_Items_.Count, c = 0; c < i; c++)
                    {
                        AL4_object.Object_assign_hard(ref p2, ((C_Expr)X_Left.Obj).F_Items_.get_obj(c).Obj);
                        // Every copied item spends one unit of the global activity budget;
                        // check_long_operation runs once the budget drops below zero.
                        if (--AL4_system.global_activity_counter < 0)
                            AL4_system.check_long_operation();
                        ((C_Expr)((C_Assign)p1.Obj).F_Source.Obj.write).F_Items_.Add(p2);
                    }
                    // The assigned value is parsed with the kind of the setter's last parameter as
                    // a hint. Because it is added after the copied items, a left call with 2
                    // arguments yields 3 arguments, and the value lines up with the final
                    // parameter.
                    AL4_object.Object_assign_hard_noincref(ref v_target, C_Expr.M_Recognize_typed(
                            ((C_Fun)THIS.hard_link.Obj).F_Parse,
                            ((C_Type)((C_Var)((C_Fun)((C_Fun)((C_Expr)X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj).F_Param.get_obj(((C_Fun)((C_Fun)((C_Expr)X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj).F_Param.Count - 1).Obj).F_Type_.Obj).F_Kind).Obj);
                    ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(v_target);

                    // An array value cannot be passed to a setter.
                    if (((C_Expr)v_target.Obj).Do.M_Is_array())
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[268 + C_Fun.First_localize_item]);
                    // The value's type is checked against the declared type of that last
                    // parameter.
                    if (!THIS.Do.M_Check_types_compat(((C_Var)((C_Fun)((C_Fun)((C_Expr)X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj).F_Param.get_obj(((C_Fun)((C_Fun)((C_Expr)X_Left.Obj).F_Fun_.Obj).F_Setter_.Obj).F_Param.Count - 1).Obj).F_Type_,
                        ((C_Expr)v_target.Obj).Do.M_Type_expr())
                        )
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[269 + C_Fun.First_localize_item]);
                    ((C_Expr)((C_Assign)p1.Obj).F_Source.Obj.write).F_Items_.Add(v_target);
                }
                catch (System.OutOfMemoryException e)
                {
                    // Same OutOfMemoryException handling as in M_compile_owner.
                    AL4_system.Any_exception(e);
                    if (AL4_system.Recursion_counter > 1)
                        throw;
                }
                finally
                {
                    // Releases THIS and the three local links; p2 still holds the last copied
                    // item, or the None object if the left call had no items.
                    THIS.hard_link.Ref_dec_hard();
                    p1.Ref_dec_hard();
                    p2.Ref_dec_hard();
                    v_target.Ref_dec_hard();  
                }
        }
        /// <summary>Is a variable only used for reading, so not added to, nor owned.</summary>
        public virtual bool M_is_read_only(Ref_obj X_V)
        {
            // The depth check comes before the try block, so the catch below handles only
            // exceptions thrown by nested calls.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
                throw new AL4.TooDeepRecursionException();
                AL4_system.Recursion_counter++;
                try
                {
                    // Computed once, but it is used only in the operation 7 case below.
                    bool is_fix_type = ((C_Type)((C_Expr)((C_Expr)X_V.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj).F_Kind == 7;
                    // When the variable's first modifier flag is set, it is writable only from a
                    // class descending from its declaring type or from a class whose first name
                    // appears in that type's friend list; otherwise it is read-only.
                    if (((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Modifier.get_bool(0))
                    {
                        if (((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).Do.M_Is_descend(((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_In_type_, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse)))
                            return false;
                        if (((C_Type)((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_In_type_.Obj).F_Friends.Contains(((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_class.Obj).F_Names.get_str(0)))
                            return false;
                        return true;
                    }
                    // A variable named RESULT is never read-only.
                    if ("RESULT".Equals(((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Names.get_str(0)))
                        return false;
                    // Parameters are read-only unless they are stored parameters.
                    if (((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Is_param && !((C_Var)((C_Expr)X_V.Obj).F_Var_arg.Obj).F_Is_stored_param)
                        return true;
                    // For operation 7 with a kind 7 argument, the result follows the argument: it
                    // is read-only when its F_Arg1_ is read-only. Every other case falls through
                    // to false.
                    if (((C_Expr)X_V.Obj).F_Operation == 7)
                        if (is_fix_type && THIS.Do.M_is_read_only(((C_Expr)X_V.Obj).F_Arg1_))
                            return true;
                    return false;
                }
                catch (AL4.TooDeepRecursionException e)
                {
                    // Too deep a recursion is reported and rethrown to outer levels; the outermost
                    // call answers false.
                    AL4_system.Any_exception(e);
                    if (AL4_system.Recursion_counter > 1)
                        throw;
                    return false;
                }
                finally
                {
                    // Undoes the increment on every exit, including the early returns.
                    AL4_system.Recursion_counter--;
                }
        }
        /// <summary>Is the expression made of local variables only. So no attributes nor parameters.</summary>
        public virtual bool M_is_local_var_only(Ref_obj X_L)
        {   //Id est, only contains local variables, no attributes.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
                throw new AL4.TooDeepRecursionException();
                AL4_system.Recursion_counter++;
                try
                {
                    bool v_t = false;  
                    // Since && binds tighter than ||, the result variable is excluded only when
                    // the function's second modifier flag is set, while any parameter is always
                    // excluded.
                    if ((object)((C_Expr)X_L.Obj).F_Var_arg.Obj == (object)((C_Fun)THIS.hard_link.Obj).F_Result.Obj && ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(1) ||
                            ((C_Var)((C_Expr)X_L.Obj).F_Var_arg.Obj).F_Is_param)
                        return false;
                    // A variable is excluded when the upper-cased last part of its name contains
                    // the parser's F_Temp_word.
                    if (C_String_functions.M_Upper(((C_Var)((C_Expr)X_L.Obj).F_Var_arg.Obj).F_Names.get_str(((C_Var)((C_Expr)X_L.Obj).F_Var_arg.Obj).F_Names.Count - 1)).Contains(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Temp_word))
                        return false;
                    // Operation 5 is true only for a variable in F_Local_var. Operations 6 and 12
                    // to 15 defer to their first argument, and every other operation gives false.
                    switch (((C_Expr)X_L.Obj).F_Operation)
                    {
                        case 5:
                            if (((C_Fun)THIS.hard_link.Obj).F_Local_var.Contains(((C_Expr)X_L.Obj).F_Var_arg))
                                v_t = true;
                            break;
                        case 6:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                            v_t = THIS.Do.M_is_local_var_only(((C_Expr)X_L.Obj).F_Arg1_);
                            break;
                    }
                    return v_t;
                }
                catch (AL4.TooDeepRecursionException e)
                {
                    // Same recursion handling as in M_is_read_only; the outermost call answers
                    // false.
                    AL4_system.Any_exception(e);
                    if (AL4_system.Recursion_counter > 1)
                        throw;
                    return false;
                }
                finally
                {
                    // Balances the increment made before the try block, whichever branch returned.
                    AL4_system.Recursion_counter--;
                }
        }
    }
}
