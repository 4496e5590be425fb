/*
 * Gives C_Table a method set in which every override is inert: void methods return at once, string
 * results are empty, and the three recognizers return C_Expr.NoneObj_C_Expr.hard_link rather than
 * a null reference. Any sequence of calls leaves everything unchanged.
 */
using System;
using AL4;
namespace AL4_project
{
    public class Noneclass_C_Table : Methods_C_Table
    {
        /// <summary>
        /// Passes the owning C_Table to the base class; this class stores no state of its own.
        /// </summary>
        public Noneclass_C_Table(C_Table obj_this) : base(obj_this) { }
        public override void Erase()
        {
        }
        public override string M_Whole_name()
        {
            return "";
        }
        public override void M_Handle_specification(Ref_obj X_Parse)
        {
        }
        public override string M_Actual_field_name(string X_Name, Ref_obj X_Parse)
        {
            return "";
        }
        public override Ref_obj M_recognize_sql_condition()
        {
            return C_Expr.NoneObj_C_Expr.hard_link;
        }
        public override Ref_obj M_recognize_condition_simple()
        {
            return C_Expr.NoneObj_C_Expr.hard_link;
        }
        public override Ref_obj M_recognize_operand_sql()
        {
            return C_Expr.NoneObj_C_Expr.hard_link;
        }
        public override void M_check_operands_compatible(byte X_Kind1, byte X_Kind2, string X_Sign)
        {
        }
        public override void M_Translate_read_from_db(Ref_obj X_Left, Ref_obj X_Right, ArrayObjHard X_Block)
        {
        }
        public override string M_find_name_in_table(ArrayStr X_Names, Ref_obj X_Type_f)
        {
            return "";
        }
    }
}
