/*
 * Method table for C_Date_time objects: the typed constructor records the target object, and THIS
 * casts it back to C_Date_time.
 */
#pragma warning disable 162, 219, 109
using AL4;
using static AL4.AL4_system;
namespace AL4_project
{
    public class Methods_C_Date_time : Methods_AL4_object
    {
        public C_Date_time THIS
        {
            get
            {
                return (C_Date_time) (This_obj);
            }
        }
        public Methods_C_Date_time (C_Date_time obj_this) : base ()
        {
            This_obj = obj_this;
        }
        public Methods_C_Date_time ()
        { }
    }
}
#pragma warning restore 162, 219, 109
