/*
 * Method object for the C_For NONE and dummy instances, overriding Erase to do nothing.
 */
using AL4;

namespace AL4_project
{
    public class Noneclass_C_For : Methods_C_For
    {
        public Noneclass_C_For(C_For obj_this) : base(obj_this)
        {
        }

        public override void Erase()
        {
        }  //__noclass_Erase
    } // Noneclass_C_For
} // AL4_project
