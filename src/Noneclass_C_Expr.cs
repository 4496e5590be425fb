/*
 * Overrides of Methods_C_Expr whose queries all return false, the None type or the None
 * expression, and whose actions all do nothing. Calls made through this class therefore never read
 * or change expression fields.
 */
using AL4;

namespace AL4_project
{
    public class Noneclass_C_Expr : Methods_C_Expr
    {
        public Noneclass_C_Expr(C_Expr obj_this) : base (obj_this) {}
        
        public override void Erase()
        {
        }

        public override bool M_Is_array()
        {
		    return false;
        }

        public override bool M_Is_fixed()
        {
		    return false;
        }

        public override bool M_Is_temp_fixed()
        {
		    return false;
        }

        /// <summary>
        /// Returns the None type; callers that read its F_Kind get the None type's kind instead of
        /// a real expression type.
        /// </summary>
        public override Ref_obj M_Type_expr()
        {
		    return C_Type.NoneObj_C_Type.hard_link;
        }

        public override bool M_From_type(Ref_obj X_T)
        {
		    return false;
        }

        public override bool M_Is_read_only()
        {
		    return false;
        }

        public override bool M_Is_new()
        {
		    return false;
        }

        public override bool M_Has_function_calls()
        {
		    return false;
        }

        public override bool M_has_clone_in_chain()
        {
		    return false;
        }

        public override bool M_Is_constant_expr()
        {
		    return false;
        }

        public override void M_remove_children_from_const_expr(Ref_obj X_Class)
        {
        }

        public override void M_remove_from_const_expr(Ref_obj X_Class)
        {
        }

        public override Ref_obj M_calculate_type(Ref_obj X_C)
        {
		    return C_Type.NoneObj_C_Type.hard_link;
        }

        /// <summary>
        /// Returns the None expression, so no operation chain is built from this object.
        /// </summary>
        public override Ref_obj M_Chain_operations(Ref_obj X_Parse, bool X_Br)
        {
		    return C_Expr.NoneObj_C_Expr.hard_link;
        }


        public override bool M_system_function_param(Ref_obj X_System_f, Ref_obj X_Parse, Ref_obj X_Call)
        {
		    return false;
        }

        public override bool M_has_CR_LF(Ref_obj X_Parse)
        {
		    return false;
        }

        /// <summary>
        /// Copies no location, because there is no expression data here to copy.
        /// </summary>
        public override void M_Copy_location(Ref_obj X_E)
        {
        }

        public override bool M_Is_weak()
        {
		    return false;
        }

        public override void M_Test_output(string X_Level)
        {
        }
    }
}
