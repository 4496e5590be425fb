/*
 * Rewrites a parsed variable access into a call of that variable's trap-read function when the
 * compiler has debugging or TEST mode on. M_may_be_trapping_scalar runs a chain of early returns,
 * and each one hands back the input expression unchanged. Expressions with operation 6 go on to
 * M_may_be_trapping_array, which builds the call with the second operand added as an item. Both
 * methods reach the compiler through M_comp and raise the trap function's usage count for each
 * call they create. The returned expression carries a hard reference that the caller owns.
 */
using AL4;
using System;

namespace AL4_project
{
    public partial class C_Expr : AL4_object
    {

        /// <summary>
        /// Returns X_Ex itself with one added hard reference, unless every check passes. In that
        /// case it returns a new operation-2 expression whose F_Fun_ is the variable's
        /// F_Trap_read_. For example, with debugging on, an operation-7 access to a non-array
        /// variable that has modifier bit 2 and trap function F becomes a call of F on the original
        /// F_Arg1_, and F's usage count goes from 0 to 1.
        /// </summary>
        public static Ref_obj M_may_be_trapping_scalar(Ref_obj X_Ex, Ref_obj X_Parse) {
            Ref_obj Result = NoneObj_C_Expr.hard_link;
            Ref_obj Local_fun_expr = NoneObj_C_Expr.hard_link;
            Ref_obj Obj = NoneObj_C_Expr.hard_link;
            try {
                Object_assign_hard(ref Result, X_Ex.Obj);
                // When the current function has modifier 18, nothing is rewritten and the error
                // below is not reported.
                if (((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Modifiers.get_bool(18)) {
                    return Result;
                }
                // Reporting the error does not stop processing: an operation-2 expression then
                // reaches an unchanged return at one of the later checks.
                if (((C_Expr)X_Ex.Obj).F_Operation == 2 && ((C_Fun)((C_Expr)X_Ex.Obj).F_Fun_.Obj).F_Modifiers.get_bool(18)) {
                    ((C_Parser)X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[14 + First_localize_item] + ": " + ((C_Fun)((C_Expr)X_Ex.Obj).F_Fun_.Obj).Do.M_Whole_name());
                }
                // No trap call is made while the current function's F_Left_side flag is set.
                if (((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Left_side) {
                    return Result;
                }
                // Trap calls are inserted only when at least one of F_Debugging or F_TEST_value is
                // set.
                if (! ((C_Compiler)M_comp(X_Parse).Obj).F_Debugging && ! ((C_Compiler)M_comp(X_Parse).Obj).F_TEST_value) {
                    return Result;
                }
                if (((C_Expr)Result.Obj).F_Operation == 6) {
                    // The array method's result already holds its own hard reference, so it is
                    // stored here without another increment.
                    Object_assign_hard_noincref(ref Result, M_may_be_trapping_array(Result, X_Parse).Obj);
                    return Result;
                }
                // Only operations 7 and 5 are rewritten here. Operation 7 takes the target object
                // from F_Arg1_ and operation 5 takes it from F_This_.
                if (AL4.AL4_system.ArrayContains(new byte[]{7,5}, ((C_Expr)Result.Obj).F_Operation) == false) {
                    return Result;
                }
                // Array variables are handled only through the operation-6 path above.
                if (((C_Var)((C_Expr)Result.Obj).F_Var_arg.Obj).F_Is_array) {
                    return Result;
                }
                if (! ((C_Var)((C_Expr)Result.Obj).F_Var_arg.Obj).F_Modifier.get_bool(2)) {
                    return Result;
                }
                if (AL4.AL4_system.Is_none(((C_Var)((C_Expr)Result.Obj).F_Var_arg.Obj).F_Trap_read_) || ! ((C_Compiler)M_comp(X_Parse).Obj).F_Debugging && ! ((C_Compiler)M_comp(X_Parse).Obj).F_TEST_value) {
                    return Result;
                }
                if (((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Modifiers.get_bool(18)) {
                    return Result;
                }
                // Local_fun_expr keeps the original expression alive after Result is replaced by
                // the new call below.
                Object_assign_hard(ref Local_fun_expr, Result.Obj);
                if (((C_Expr)Result.Obj).F_Operation == 7) {
                    Object_assign_hard(ref Obj, ((C_Expr)Local_fun_expr.Obj).F_Arg1_.Obj);
                } else {
                    Object_assign_hard(ref Obj, ((C_Expr)Local_fun_expr.Obj).F_This_.Obj);
                }
                Object_assign_hard(ref Result, New().Obj);
                ((C_Expr)Result.Obj.write).F_Operation = 2;
                Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Fun_, ((C_Var)((C_Expr)Local_fun_expr.Obj).F_Var_arg.Obj).F_Trap_read_.Obj);
                Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_This_, Obj.Obj);
                // The new call keeps a link to the expression it replaces.
                Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Original_variable_expr_, Local_fun_expr.Obj);
                ((C_Fun)((C_Var)((C_Expr)Local_fun_expr.Obj).F_Var_arg.Obj).F_Trap_read_.Obj.write).F_Usage_count = ((C_Fun)((C_Var)((C_Expr)Local_fun_expr.Obj).F_Var_arg.Obj).F_Trap_read_.Obj).F_Usage_count + 1;
                return Result;
            } finally {
                Local_fun_expr.Ref_dec_hard();
                Obj.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Expects an operation-6 expression whose F_Arg1_ is an operation-7 or operation-5
        /// variable access. It builds a call of that variable's trap-read function on the accessed
        /// object, with X_Ex's F_Arg2_ as the only entry of F_Items_. Unlike the scalar path, it
        /// does not check F_Is_array or F_Left_side and reports no error.
        /// </summary>
        public static Ref_obj M_may_be_trapping_array(Ref_obj X_Ex, Ref_obj X_Parse) {
            Ref_obj Result = NoneObj_C_Expr.hard_link;
            Ref_obj Local_fun_expr = NoneObj_C_Expr.hard_link;
            try {
                Object_assign_hard(ref Result, X_Ex.Obj);
                if (((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Modifiers.get_bool(18)) {
                    return Result;
                }
                if (AL4.AL4_system.ArrayContains(new byte[]{7,5}, ((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_Operation) == false) {
                    return Result;
                }
                if (! ((C_Var)((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Modifier.get_bool(2)) {
                    return Result;
                }
                if (AL4.AL4_system.Is_none(((C_Var)((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Trap_read_) || ! ((C_Compiler)M_comp(X_Parse).Obj).F_Debugging && ! ((C_Compiler)M_comp(X_Parse).Obj).F_TEST_value) {
                    return Result;
                }
                if (((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_Operation == 7) {
                    Object_assign_hard(ref Local_fun_expr, ((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_Arg1_.Obj);
                } else {
                    Object_assign_hard(ref Local_fun_expr, ((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_This_.Obj);
                }
                Object_assign_hard(ref Result, New().Obj);
                ((C_Expr)Result.Obj.write).F_Operation = 2;
                Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Fun_, ((C_Var)((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Trap_read_.Obj);
                Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_This_, Local_fun_expr.Obj);
                ((C_Expr)Result.Obj.write).F_Items_.Add(((C_Expr)X_Ex.Obj).F_Arg2_);
                Object_assign_weak(ref ((C_Expr)Result.Obj.write).F_Original_variable_expr_, X_Ex.Obj);
                ((C_Fun)((C_Var)((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Trap_read_.Obj.write).F_Usage_count = ((C_Fun)((C_Var)((C_Expr)((C_Expr)X_Ex.Obj).F_Arg1_.Obj).F_Var_arg.Obj).F_Trap_read_.Obj).F_Usage_count + 1;
                return Result;
            } catch (OutOfMemoryException Recurse_exc_0) {
                AL4.AL4_system.Any_exception(Recurse_exc_0);
                if (AL4.AL4_system.Recursion_counter > 1) throw;
                return NoneObj_C_Expr.hard_link;
            } finally {
                Local_fun_expr.Ref_dec_hard();
            }
        }

        /// <summary>
        /// Returns the parser's F_Compiler_ as a hard reference, using As_obj with the none
        /// compiler as the fallback.
        /// </summary>
        public static Ref_obj M_comp(Ref_obj X_P) {
            Ref_obj Result = C_Compiler.NoneObj_C_Compiler.hard_link;
            Object_assign_hard(ref Result, AL4.AL4_system.As_obj(((C_Parser)X_P.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj);
            return Result;
        }
    }
}
