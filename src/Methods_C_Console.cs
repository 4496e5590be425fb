/*
 * Method table for C_Console that only binds to its object and adds no methods.
 */
using AL4;

namespace AL4_project
{
	public class Methods_C_Console : AL4.Methods_AL4_object
	{
		public C_Console THIS { get { return ((C_Console)(This_obj)); } }
		public Methods_C_Console(C_Console obj_this) { This_obj = obj_this; }
		public Methods_C_Console() { } 
	}


}
