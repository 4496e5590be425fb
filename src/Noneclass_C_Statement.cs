/*
 * Serves as the dispatcher of a None statement, where every override does nothing. A None
 * statement reports being neither a jump nor containing function calls.
 */
namespace AL4_project
{
    using AL4;
    
    public class Noneclass_C_Statement : Methods_C_Statement
    {
        public Noneclass_C_Statement(C_Statement obj_this) : base(obj_this) { }
        public override void Erase()
        {
        }
        public override bool M_Is_jump()
        {
            return false;
        }
        public override bool M_Has_function_calls()
        {
            return false;
        }
        public override void M_Test_output()
        {
        }
    }
}
