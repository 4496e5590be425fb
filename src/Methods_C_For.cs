/*
 * Teardown for a for-loop statement object.
 */
namespace AL4_project
{
    public class Methods_C_For : Methods_C_Statement
    {
        public C_For THIS
        {
            get { return (C_For)This_obj; }
        }

        public Methods_C_For(C_For obj_this)
        {
            This_obj = obj_this;
        }

        public Methods_C_For()
        {
        }

        /// <summary>
        /// Drops the loop's references by setting the variable, the array and both range
        /// expressions to their None objects with hard assignment, and the loop link to the None
        /// C_For with weak assignment. It then runs the base teardown.
        /// </summary>
        public override void DESTRUCT()
        {
            try
            {
            }
            finally
            {
                AL4.AL4_object.Object_assign_hard(ref THIS.F_Var, C_Var.NoneObj_C_Var);
                AL4.AL4_object.Object_assign_hard(ref THIS.F_Array, C_Expr.NoneObj_C_Expr);
                AL4.AL4_object.Object_assign_hard(ref THIS.F_Range1, C_Expr.NoneObj_C_Expr);
                AL4.AL4_object.Object_assign_hard(ref THIS.F_Range2, C_Expr.NoneObj_C_Expr);
                AL4.AL4_object.Object_assign_weak(ref THIS.F_Loop_, C_For.NoneObj_C_For);
                base.DESTRUCT();
            }
        }
    }
}
