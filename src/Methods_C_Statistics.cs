/*
 * Method dispatcher for C_Statistics objects; it only exposes the owning object through THIS and
 * defines no methods.
 */
namespace AL4_project
{
    using AL4;
    
    public class Methods_C_Statistics : AL4.Methods_AL4_object
    {
        public C_Statistics THIS
        {
            get { return (C_Statistics)this.This_obj; }
        }

        public Methods_C_Statistics(C_Statistics obj_this) { this.This_obj = obj_this; }
        public Methods_C_Statistics() { }

    }
}
