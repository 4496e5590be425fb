/*
 * Method object for the NONE and dummy system-function objects; its Erase does nothing.
 */
using AL4;

namespace AL4_project {
    public class Noneclass_C_System_functions : Methods_C_System_functions {
        public Noneclass_C_System_functions(C_System_functions obj_this) : base(obj_this) {}
        public override void Erase() {}
    }
}
