/*
 * Turns flat lists of operands and operator sign codes into expression trees, one priority group
 * at a time, and provides keyword lookahead for the parser. M_priority finds the first sign in the
 * requested group and folds its two neighbouring operands into a new C_Expr owned by the parser.
 * It then shrinks both lists, and for sign code 20 it keeps absorbing the following operands into
 * one multi-item node. In the "<" group, a comparison with a string item on either side is passed
 * to M_optimize_comparing_substring, which rewrites it as a system-function call compared against
 * a new operand. M_token and M_Next_token consume or peek a keyword by moving and restoring F_Pos,
 * and M_Any_case reads the case-insensitivity flag under the shared recursion guard.
 */
using System;
using System.Linq;
using AL4;

namespace AL4_project
{
    public partial class Methods_C_Parser : Methods_C_Text_parser
    {

        // Рекурсивная функция, реализующая приоритет операций при разборе выражений
        // Параметры:
        //   X_Set - обозначение набора операций одного приоритета, например "+"
        //   X_Operands - список операндов
        //   X_Signs - список знаков операций
        public virtual bool M_priority(
             string X_Set
           , ArrayObjHard X_Operands
           , ArrayByte X_Signs
        )
        {
            // Does one reduction step for the group X_Set, changing X_Operands and X_Signs in
            // place; Result becomes true once a matching pair has been folded, so a caller can
            // repeat the call until it returns false.
            bool Result = false;
            byte S = 0;
            bool Found = false;
            int I = 0;
            Ref_obj Op1 = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj Op = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj Op1b = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj Op2b = C_Expr.NoneObj_C_Expr.hard_link;
            bool Done = false;
            bool Ok2 = false;
            int K = 0;
            bool DoneVar = false;

            // Raises the reference count of the parser object held by THIS while the method works;
            // the finally block calls Ref_dec_hard on it.
            THIS.hard_link.Count = THIS.hard_link.Count + 2;

            try
            {
                // Scans the signs from left to right, so the leftmost operator of a group is
                // folded first: with two same-group signs, operands 0 and 1 are joined before
                // operand 2. The bound iter_1 is fixed at the starting count.
                for (int iter_1 = X_Signs.Count, 
                   iter_2 = 0; iter_2 < iter_1; iter_2++)
                {
                    S = X_Signs.get_byte(iter_2);
                    // Each pass decrements the shared activity counter, and check_long_operation
                    // is called whenever the counter drops below zero.
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) <
                         0) AL4_system.check_long_operation();
                    // Maps the group name in X_Set to a fixed set of sign codes; any name not
                    // listed matches only code 20.
                    switch (X_Set)
                    {
                        case "*": Found = AL4_system.ArrayContains(new byte[] { 2, 3, 4 }, S); break;
                        case "+": Found = AL4_system.ArrayContains(new byte[] { 0, 1 }, S); break;
                        case "<": Found = AL4_system.ArrayContains(new byte[] {
                                                                                11,
                                                                                14,
                                                                                12,
                                                                                15,
                                                                                10,
                                                                                13
                                         }, S); break;
                        case "^": Found = AL4_system.ArrayContains(new byte[] { 5, 7 }, S); break;
                        case "|": Found = AL4_system.ArrayContains(new byte[] { 6 }, S); break;
                        case "I": Found = AL4_system.ArrayContains(new byte[] { 16, 17 }, S); break;
                        case "L": Found = AL4_system.ArrayContains(new byte[] { 18, 19 }, S); break;
                        case "&&": Found = AL4_system.ArrayContains(new byte[] { 8 }, S); break;
                        case "||": Found = AL4_system.ArrayContains(new byte[] { 9 }, S); break;
                        default: Found = S == 20; break;
                    }  //switch
                    if (Found)
                    {
                        I = iter_2;
                        AL4_object.Object_assign_hard(ref Op1, X_Operands.get_obj(I).Obj);
                        // The new node is owned by the parser and gets operation code 1, with weak
                        // links to both neighbouring operands as its arguments.
                        AL4_object.Object_assign_hard(ref Op, 
                            C_Expr.New().Owned_by(THIS.hard_link).Obj);
                        ((C_Expr)Op.Obj.write).F_Operation = 1;
                        AL4_object.Object_assign_weak(ref ((C_Expr)Op.Obj.write).F_Arg1_, Op1.Obj);
                        AL4_object.Object_assign_weak(ref ((C_Expr)Op.Obj.write).F_Arg2_, 
                                       X_Operands.get_obj(I + 1).Obj);
                        ((C_Expr)Op.Obj.write).F_Sign = X_Signs.get_byte(I);
                        ((C_Expr)Op.Obj.write).F_At_line = ((C_Expr)Op1.Obj).F_At_line;
                        ((C_Expr)Op.Obj.write).F_At_pos = ((C_Expr)Op1.Obj).F_At_pos;
                        // The arguments are read back after M_check_operation instead of reusing
                        // Op1, so the substring tests below see whatever the check left in F_Arg1_
                        // and F_Arg2_.
                        THIS.Do.M_check_operation(Op);
                        AL4_object.Object_assign_hard(ref Op1b, 
                                                          ((C_Expr)Op.Obj).F_Arg1_.Obj);
                        AL4_object.Object_assign_hard(ref Op2b, 
                                                          ((C_Expr)Op.Obj).F_Arg2_.Obj);
                        Done = false;
                        // In the comparison group, a left argument with operation 6, type kind 3,
                        // no array and a non-none F_Arg3_ is rewritten by
                        // M_optimize_comparing_substring. Done then keeps the right-side test from
                        // rewriting the same node a second time.
                        if ("<".Equals(X_Set) && ((C_Expr)Op1b.Obj).F_Operation == 6)
                        {
                            //left arg is string item
                            Ok2 = ((C_Type)((C_Expr)Op1b.Obj).Do.M_Type_expr().Obj).F_Kind == 3;
                            Ok2 = Ok2 && !((C_Expr)Op1b.Obj).Do.M_Is_array();
                            Ok2 = Ok2 && !AL4_system.Is_none(((C_Expr)Op1b.Obj).F_Arg3_);
                            if (Ok2)
                            {
                                THIS.Do.M_optimize_comparing_substring(Op);
                                Done = true;
                            }  //if
                        }
                        // Otherwise the same four conditions are tested on the right argument; the
                        // optimizer chooses its branch from the operation codes of both arguments.
                        if (!Done && "<".Equals(X_Set))
                        {
                            //right arg is string item
                            Ok2 = !((C_Expr)Op2b.Obj).Do.M_Is_array();
                            Ok2 = Ok2 && ((C_Expr)Op2b.Obj).F_Operation == 6;
                            Ok2 = Ok2 && ((C_Type)((C_Expr)Op2b.Obj).Do.M_Type_expr().Obj).F_Kind == 3;
                            Ok2 = Ok2 && !AL4_system.Is_none(((C_Expr)Op2b.Obj).F_Arg3_);
                            if (Ok2)
                                THIS.Do.M_optimize_comparing_substring(Op);
                        }  //if
                        // Collapses the pair in place. For example, operands [a,b,c] with signs
                        // [x,y] and a match on y at I=1 become [a, node(b y c)] with signs [x].
                        X_Operands.set_obj(I, Op);
                        X_Operands.Delete(I + 1);
                        X_Signs.Delete(I);
                        Result = true;
                        // Only sign 20 goes on from here; every other sign returns true right
                        // after the single fold.
                        switch (((C_Expr)Op.Obj).F_Sign)
                        {
                            // A sign-20 node keeps its operands in F_Items_ rather than in
                            // F_Arg1_/F_Arg2_, so both arguments are moved into the list and the
                            // argument links are set to none.
                            case 20:
                                {
                                    ((C_Expr)Op.Obj.write).F_Items_.Add(((C_Expr)Op.Obj).F_Arg1_);
                                    ((C_Expr)Op.Obj.write).F_Items_.Add(((C_Expr)Op.Obj).F_Arg2_);
                                    AL4_object.Object_assign_weak(ref ((C_Expr)Op.Obj.write).F_Arg1_, 
                                              C_Expr.NoneObj_C_Expr.hard_link.Obj);
                                    AL4_object.Object_assign_weak(ref ((C_Expr)Op.Obj.write).F_Arg2_, 
                                             C_Expr.NoneObj_C_Expr.hard_link.Obj);
                                    for (int iter_3 = I + 1, iter_4 = X_Operands.Count - 1 + 1, 
                                              iter_5 = iter_3; iter_5 < iter_4; iter_5++)
                                    {
                                        if ((AL4_system.global_activity_counter =
                                             AL4_system.global_activity_counter - 1) < 0)
                                                   AL4_system.check_long_operation();
                                        // Every absorbed operand must have type kind 3 and must
                                        // not be an array; otherwise an error is reported unless
                                        // F_Ignore_errors is set.
                                        if (X_Signs.get_byte(I) == 20)
                                        {
                                            //пересчитать последнюю сумму
                                            DoneVar = ((C_Type)((C_Expr)X_Operands.get_obj(I + 1).Obj).Do.M_Type_expr().Obj).F_Kind == 3;
                                            DoneVar = DoneVar && !((C_Expr)X_Operands.get_obj(I + 1).Obj).Do.M_Is_array();
                                            if (!DoneVar && !((C_Parser)THIS.hard_link.Obj).F_Ignore_errors)
                                            {
                                                // F_Pos is moved to the offending operand so that
                                                // M_Err and M_Next20 report at that place. The
                                                // finally block puts F_Pos back even if M_Err
                                                // throws.
                                                K = ((C_Parser)THIS.hard_link.Obj).F_Pos;
                                                try
                                                {
                                                    ((C_Parser)THIS.hard_link.Obj.write).F_Pos = 
                                                             ((C_Expr)X_Operands.get_obj(I + 1).Obj).F_At_pos;
                                                    THIS.Do.M_Err(AL4_system.Localize_str[8 + C_Parser.First_localize_item] +
                                                                  ": " + THIS.Do.M_Next20());
                                                }  //try
                                                finally
                                                {
                                                    ((C_Parser)THIS.hard_link.Obj.write).F_Pos = K;
                                                }  //finally
                                            }  //if
                                            ((C_Expr)Op.Obj.write).F_Items_.Add(X_Operands.get_obj(I + 1));
                                            X_Operands.Delete(I + 1);
                                            X_Signs.Delete(I);
                                        }  //if
                                        else
                                            return Result;
                                    }  //for
                                    // When the loop ends without meeting a sign other than 20,
                                    // control returns to the outer scan.
                                    break;
                                }  //case
                            default:
                                return Result;
                        }  //switch
                    }  //if
                }  //for
                // Reached when no sign of the group matched, with Result still false, or after a
                // sign-20 run has used up the inner loop.
                return Result;
            }  //try
            catch (OutOfMemoryException E)
            {
                // Out-of-memory is reported through Any_exception. It is rethrown when other
                // recursion-counted calls are still open, and turned into false at the outermost
                // level.
                AL4_system.Any_exception(E);
                if (AL4_system.Recursion_counter > 1) throw;
                else return false;
            }  //catch
            finally
            {
                // Releases the hard references that Object_assign_hard took for the locals, along
                // with the parser reference raised on entry.
                THIS.hard_link.Ref_dec_hard();
                Op1.Ref_dec_hard();
                Op.Ref_dec_hard();
                Op1b.Ref_dec_hard();
                Op2b.Ref_dec_hard();
            }  //finally
        }

        /// <summary>
        /// Rewrites the comparison node X_C, where one or both sides is an operation-6 item, into a
        /// call expression (operation 4) to a compiler system function. That call becomes X_C's
        /// first argument, and a new operation-11 operand linked to the compiler's F_N0_c becomes
        /// the second. X_C keeps its own sign.
        /// </summary>
        public virtual void M_optimize_comparing_substring(
             Ref_obj X_C
        )
        {
            Ref_obj Left_arg = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj Right_arg = C_Expr.NoneObj_C_Expr.hard_link;
            Ref_obj Sub8 = C_Expr.NoneObj_C_Expr.hard_link;
            try
            {
                AL4_object.Object_assign_hard(ref Left_arg, 
                                          ((C_Expr)X_C.Obj).F_Arg1_.Obj);
                AL4_object.Object_assign_hard(ref Right_arg, 
                                          ((C_Expr)X_C.Obj).F_Arg2_.Obj);
                // Both sides are items. Compare_substrings gets six entries: left F_Arg1_, right
                // F_Arg1_, left F_Arg2_, left F_Arg3_ passed through M_ensure_2nd with left
                // F_Arg2_, right F_Arg2_, and the same M_ensure_2nd pairing for the right side.
                if (((C_Expr)Left_arg.Obj).F_Operation == 6 && 
                                           ((C_Expr)Right_arg.Obj).F_Operation == 6)
                {
                    //is COMPARE_SUBSTRINGS
                    AL4_object.Object_assign_hard(ref Sub8, 
                                    C_Expr.New().Owned_by(X_C).Obj);
                    ((C_Expr)Sub8.Obj.write).F_Operation = 4;
                    ((C_Expr)Sub8.Obj.write).F_At_line = ((C_Expr)Left_arg.Obj).F_At_line;
                    ((C_Expr)Sub8.Obj.write).F_At_pos = ((C_Expr)Left_arg.Obj).F_At_pos;
                    AL4_object.Object_assign_weak(ref ((C_Expr)Sub8.Obj.write).F_Fun_, 
                                                  ((C_Compiler)AL4_system.As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_,
                                                      C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_SYSFUN_Compare_substrings.Obj);
                    ((C_Expr)Sub8.Obj.write).F_Items_.Add(((C_Expr)Left_arg.Obj).F_Arg1_);
                    ((C_Expr)Sub8.Obj.write).F_Items_.Add(((C_Expr)Right_arg.Obj).F_Arg1_);
                    ((C_Expr)Sub8.Obj.write).F_Items_.Add(((C_Expr)Left_arg.Obj).F_Arg2_);
                    ((C_Expr)Sub8.Obj.write).F_Items_.Add(C_Parser.M_ensure_2nd(
                                     ((C_Expr)Left_arg.Obj).F_Arg3_, 
                                     ((C_Expr)Left_arg.Obj).F_Arg2_));
                    ((C_Expr)Sub8.Obj.write).F_Items_.Add(((C_Expr)Right_arg.Obj).F_Arg2_);
                    ((C_Expr)Sub8.Obj.write).F_Items_.Add(C_Parser.M_ensure_2nd(
                                     ((C_Expr)Right_arg.Obj).F_Arg3_, 
                                     ((C_Expr)Right_arg.Obj).F_Arg2_));
                    // Only the operands of X_C change here, and its sign stays as parsed; the
                    // other two branches end the same way.
                    AL4_object.Object_assign_weak(ref ((C_Expr)X_C.Obj.write).F_Arg1_, Sub8.Obj);
                    AL4_object.Object_assign_weak(ref ((C_Expr)X_C.Obj.write).F_Arg2_, 
                                       C_Expr.New().Owned_by(X_C).Obj);
                    ((C_Expr)((C_Expr)X_C.Obj).F_Arg2_.Obj.write).F_Operation = 11;
                    AL4_object.Object_assign_hard(ref ((C_Expr)((C_Expr)X_C.Obj).F_Arg2_.Obj.write).F_Var_arg, 
                                  ((C_Compiler)AL4_system.As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, 
                                                      C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_N0_c.Obj);
                }  //if
                else if (((C_Expr)Left_arg.Obj).F_Operation == 6)
                {
                    //is COMPARE_SUBSTR1
                    AL4_object.Object_assign_hard(ref Sub8, 
                                    C_Expr.New().Owned_by(X_C).Obj);
                    ((C_Expr)Sub8.Obj.write).F_Operation = 4;
                    ((C_Expr)Sub8.Obj.write).F_At_line = ((C_Expr)Left_arg.Obj).F_At_line;
                    ((C_Expr)Sub8.Obj.write).F_At_pos = ((C_Expr)Left_arg.Obj).F_At_pos;
                    // Only the left side is an item. Compare_substr1 receives its three argument
                    // links followed by the whole right expression.
                    AL4_object.Object_assign_weak(ref ((C_Expr)Sub8.Obj.write).F_Fun_, 
                                                  ((C_Compiler)AL4_system.As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_,
                                                      C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_SYSFUN_Compare_substr1.Obj);
                    ((C_Expr)Sub8.Obj.write).F_Items_.Add(((C_Expr)Left_arg.Obj).F_Arg1_);
                    ((C_Expr)Sub8.Obj.write).F_Items_.Add(((C_Expr)Left_arg.Obj).F_Arg2_);
                    ((C_Expr)Sub8.Obj.write).F_Items_.Add(((C_Expr)Left_arg.Obj).F_Arg3_);
                    ((C_Expr)Sub8.Obj.write).F_Items_.Add(Right_arg);
                    AL4_object.Object_assign_weak(ref ((C_Expr)X_C.Obj.write).F_Arg1_, Sub8.Obj);
                    AL4_object.Object_assign_weak(ref ((C_Expr)X_C.Obj.write).F_Arg2_, 
                                       C_Expr.New().Owned_by(X_C).Obj);
                    ((C_Expr)((C_Expr)X_C.Obj).F_Arg2_.Obj.write).F_Operation = 11;
                    AL4_object.Object_assign_hard(ref ((C_Expr)((C_Expr)X_C.Obj).F_Arg2_.Obj.write).F_Var_arg, 
                                  ((C_Compiler)AL4_system.As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, 
                                                      C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_N0_c.Obj);
                }  //else if
                else
                {
                    //is LEFT_ARG<RIGHT_ARG for substring comparing
                    AL4_object.Object_assign_hard(ref Sub8, 
                                    C_Expr.New().Owned_by(X_C).Obj);
                    ((C_Expr)Sub8.Obj.write).F_Operation = 4;
                    ((C_Expr)Sub8.Obj.write).F_At_line = ((C_Expr)Left_arg.Obj).F_At_line;
                    ((C_Expr)Sub8.Obj.write).F_At_pos = ((C_Expr)Left_arg.Obj).F_At_pos;
                    // The right side is the item, so its three parts go first and the left
                    // expression goes last, the reverse of the source order.
                    AL4_object.Object_assign_weak(ref ((C_Expr)Sub8.Obj.write).F_Fun_, 
                                                  ((C_Compiler)AL4_system.As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_,
                                                      C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_SYSFUN_Compare_substr1.Obj);
                    ((C_Expr)Sub8.Obj.write).F_Items_.Add(((C_Expr)Right_arg.Obj).F_Arg1_);
                    ((C_Expr)Sub8.Obj.write).F_Items_.Add(((C_Expr)Right_arg.Obj).F_Arg2_);
                    ((C_Expr)Sub8.Obj.write).F_Items_.Add(((C_Expr)Right_arg.Obj).F_Arg3_);
                    ((C_Expr)Sub8.Obj.write).F_Items_.Add(Left_arg);
                    // Because the operands trade places, sign codes 11/12 and 14/15 are swapped so
                    // that the comparison keeps its meaning; any other code is left unchanged.
                    switch (((C_Expr)X_C.Obj).F_Sign)
                    {
                        case 11: ((C_Expr)X_C.Obj.write).F_Sign = 12; break;
                        case 12: ((C_Expr)X_C.Obj.write).F_Sign = 11; break;
                        case 14: ((C_Expr)X_C.Obj.write).F_Sign = 15; break;
                        case 15: ((C_Expr)X_C.Obj.write).F_Sign = 14; break;
                    }  //switch
                    AL4_object.Object_assign_weak(ref ((C_Expr)X_C.Obj.write).F_Arg1_, Sub8.Obj);
                    AL4_object.Object_assign_weak(ref ((C_Expr)X_C.Obj.write).F_Arg2_, 
                                 C_Expr.New().Owned_by(X_C).Obj);
                    ((C_Expr)((C_Expr)X_C.Obj).F_Arg2_.Obj.write).F_Operation = 11;
                    AL4_object.Object_assign_hard(ref ((C_Expr)((C_Expr)X_C.Obj).F_Arg2_.Obj.write).F_Var_arg, 
                                  ((C_Compiler)AL4_system.As_obj(((C_Parser)THIS.hard_link.Obj).F_Compiler_, 
                                                      C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_N0_c.Obj);
                }  //else
            }  //try
            catch (OutOfMemoryException E)
            {
                // Reports out-of-memory and rethrows it only while nested inside another
                // recursion-counted call; otherwise the method returns.
                AL4_system.Any_exception(E);
                if (AL4_system.Recursion_counter > 1) throw;
            }  //catch
            finally
            {
                // Drops the hard references taken on the locals, on every exit path.
                Left_arg.Ref_dec_hard();
                Right_arg.Ref_dec_hard();
                Sub8.Ref_dec_hard();
            }  //finally
        }

        /// <summary>
        /// Returns the parser's F_Case_insensitive flag, wrapped in the shared recursion-depth
        /// guard.
        /// </summary>
        public override bool M_Any_case()
        {
            // The depth check comes before the try, so a TooDeepRecursionException thrown here
            // leaves the counter unchanged and is not caught by this method's own catch.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
                     throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            bool Result_adr = false;
            try
            {
                Result_adr = ((C_Parser)THIS.hard_link.Obj).F_Case_insensitive;
                return Result_adr;
            }  //try
            catch (TooDeepRecursionException E1)
            {
                AL4_system.Any_exception(E1);
                // When nested, the exception is rethrown to the enclosing counted call; at the
                // outermost level the answer becomes false.
                if (AL4_system.Recursion_counter > 1) throw;
                else return false;
            }  //catch
            finally
            {
                // Undoes the increment on every exit path from the try.
                AL4_system.Recursion_counter--;
            }  //finally
        }

        /// <summary>
        /// Consumes X_Token only as a whole identifier. After skipping spaces and passing the
        /// M_Next_symbol check, it reads an identifier and succeeds only if that identifier equals
        /// X_Token, leaving F_Pos after it.
        /// </summary>
        public virtual bool M_token(
            string X_Token
        )
        {
            bool Result = false;
            int Pos1 = 0;
            THIS.Do.M_Skip_sp();
            // Returns false without reading an identifier when the next symbol does not match.
            if (!THIS.Do.M_Next_symbol(X_Token)) return Result;
            Pos1 = ((C_Parser)THIS.hard_link.Obj).F_Pos;
            // This string.Equals comparison is ordinal and case-sensitive, whatever M_Any_case
            // reports.
            if (X_Token.Equals(THIS.Do.M_Ident()))
            {
                Result = true;
                return Result;
            }  //if
            ((C_Text_parser)THIS.hard_link.Obj.write).F_Pos = Pos1;
            return Result;
        }

        /// <summary>
        /// Checks for X_Token without consuming it. Spaces are skipped first, and F_Pos is then
        /// always restored to the position after them.
        /// </summary>
        public virtual bool M_Next_token(
            string X_Token
        )
        {
            bool Result = false;
            THIS.Do.M_Skip_sp();
            int Old_Pos = ((C_Parser)THIS.hard_link.Obj).F_Pos;
            try
            {
                // The finally block resets F_Pos whether M_token succeeds, fails or throws, so
                // only the leading spaces stay skipped.
                Result = THIS.Do.M_token(X_Token);
            }  //try
            finally
            {
                ((C_Parser)THIS.hard_link.Obj.write).F_Pos = Old_Pos;
            }  //finally
            return Result;
        }
    }  //Methods_C_Parser
}  //AL4_project
