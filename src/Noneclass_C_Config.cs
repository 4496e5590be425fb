/*
 * Stub methods that init_class_C_Config installs on both the NONE and dummy C_Config objects.
 * Getters return an empty string, 0 or false, and setters, lists and deletes do nothing, so
 * F_Handle is never used.
 */
using AL4;

namespace AL4_project
{
	public class Noneclass_C_Config : Methods_C_Config
	{
		public Noneclass_C_Config(C_Config obj_this) : base(obj_this) { }
		public override void Erase() { }
		public override string M_Str(string X_Name)
		{
			return ""; 
		}
		public override void M_Set_s(string X_Name, string X_Value)
		{
			;
		}
		public override string M_Value_s(string X_Name, string X_New, bool X_Set)
		{
			return ""; 
		}
		public override int M_Int(string X_Name)
		{
			return 0;
		}
		public override void M_Set_i(string X_Name, int X_Value)
		{
			;
		}
		public override string M_Binary(string X_Name)
		{
			return ""; 
		}
		public override int M_Value_i(string X_Name, int X_New, bool X_Set)
		{
			return 0;
		}
		public override bool M_Bool(string X_Name)
		{
			return false;
		}
		public override void M_Set_b(string X_Name, bool X_Value)
		{
			;
		}
		public override bool M_Value_b(string X_Name, bool X_New, bool X_Set)
		{
			return false;
		}
		public override double M_Real(string X_Name)
		{
			return 0;
		}
		public override void M_Set_r(string X_Name, double X_New)
		{
			;
		}
		/// <summary>
		/// Overrides M_Value_r directly, so the base's read, parse and write path through strings
		/// is skipped.
		/// </summary>
		public override double M_Value_r(string X_Name, double X_New, bool X_Set)
		{
			return 0;
		}
		public override bool M_Present(string X_Name)
		{
			return false;
		}
		/// <summary>
		/// X_List is left as passed in, whereas the base version clears it first.
		/// </summary>
		public override void M_List_values(ArrayStr X_List)
		{
			;
		}
		public override void M_Delete_value(string X_Name)
		{
			;
		}
		public override void M_List_subkeys(ArrayStr X_List)
		{
			;
		}
		public override void M_Delete_subkey(string X_Name)
		{
			;
		}
	}


}
