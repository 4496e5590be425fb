/*
 * Instance methods of a configuration object, reached through its Do. CONSTRUCT opens the store
 * from the object's area, path, name and flags and keeps the handle in F_Handle; DESTRUCT releases
 * it. The typed getters and setters funnel into the M_Value_* methods, which pass F_Handle to the
 * static wrappers in C_Config. Real numbers have no wrapper of their own and travel as strings.
 */
using AL4;

namespace AL4_project
{
	public class Methods_C_Config : AL4.Methods_AL4_object
	{
		public C_Config THIS { get { return ((C_Config)(This_obj)); } }
		public Methods_C_Config(C_Config obj_this) { This_obj = obj_this; }
		public Methods_C_Config() { } 
		public override void CONSTRUCT()
		{
			// base.CONSTRUCT runs first. The handle is written through write, which for a normal
			// object is the object itself.
			base.CONSTRUCT();
			((C_Config)(THIS.hard_link.Obj.write)).F_Handle = C_Config.M_new_configure_object(((C_Config)(THIS.hard_link.Obj)).F_Area, ((C_Config)(THIS.hard_link.Obj)).F_Path, ((C_Config)(THIS.hard_link.Obj)).F_Name, ((C_Config)(THIS.hard_link.Obj)).F_Read, ((C_Config)(THIS.hard_link.Obj)).F_Can_create); 
		}
		public override void DESTRUCT()
		{
			try
			{
				// The finally block runs base.DESTRUCT even if releasing the handle throws.
				C_Config.M_release_configure_object(((C_Config)(THIS.hard_link.Obj)).F_Handle); 
			}
			finally
			{
				base.DESTRUCT();
			}
		}
		public virtual string M_Str(string X_Name)
		{
			string Result = "";
			// The call goes through THIS.Do, so an override of M_Value_s, as in
			// Noneclass_C_Config, changes this getter too.
			Result = THIS.Do.M_Value_s(X_Name, "", false); 
			return Result; 
		}
		public virtual void M_Set_s(string X_Name, string X_Value)
		{
			// The value returned by M_Value_s is discarded.
			THIS.Do.M_Value_s(X_Name, X_Value, true); 
			return; 
		}
		public virtual string M_Value_s(string X_Name, string X_New, bool X_Set)
		{
			string Result = "";
			Result = C_Config.M_do_Value_s(((C_Config)(THIS.hard_link.Obj)).F_Handle, X_Name, X_New, X_Set); 
			return Result; 
		}
		public virtual int M_Int(string X_Name)
		{
			int Result = 0;
			Result = THIS.Do.M_Value_i(X_Name, 0, false); 
			return Result; 
		}
		public virtual void M_Set_i(string X_Name, int X_Value)
		{
			THIS.Do.M_Value_i(X_Name, X_Value, true); 
			return; 
		}
		public virtual string M_Binary(string X_Name)
		{
			string Result = "";
			Result = C_Config.M_get_Binary(((C_Config)(THIS.hard_link.Obj)).F_Handle, X_Name); 
			return Result; 
		}
		public virtual int M_Value_i(string X_Name, int X_New, bool X_Set)
		{
			int Result = 0;
			Result = C_Config.M_do_Value_i(((C_Config)(THIS.hard_link.Obj)).F_Handle, X_Name, X_New, X_Set); 
			return Result; 
		}
		public virtual bool M_Bool(string X_Name)
		{
			bool Result = false;
			Result = THIS.Do.M_Value_b(X_Name, false, false); 
			return Result; 
		}
		public virtual void M_Set_b(string X_Name, bool X_Value)
		{
			THIS.Do.M_Value_b(X_Name, X_Value, true); 
			return; 
		}
		public virtual bool M_Value_b(string X_Name, bool X_New, bool X_Set)
		{
			bool Result = false;
			Result = C_Config.M_do_Value_b(((C_Config)(THIS.hard_link.Obj)).F_Handle, X_Name, X_New, X_Set); 
			return Result; 
		}
		public virtual double M_Real(string X_Name)
		{
			double Result = 0.0;
			Result = THIS.Do.M_Value_r(X_Name, 0.0, false); 
			return Result; 
		}
		public virtual void M_Set_r(string X_Name, double X_New)
		{
			THIS.Do.M_Value_r(X_Name, X_New, true); 
			return; 
		}
		public virtual double M_Value_r(string X_Name, double X_New, bool X_Set)
		{
			double Result = 0.0;
			string LC1 = "";
			// The current text is read and parsed before any write, so the result is the old
			// value. With "2.5" stored, M_Value_r(name, 3, true) returns 2.5 and then stores
			// AL4_system.Str(3).
			LC1 = THIS.Do.M_Str(X_Name); 
			Result = C_Mathematics.M_Real(LC1); 
			if (X_Set)
			{
				THIS.Do.M_Set_s(X_Name, AL4_system.Str(X_New)); 
			}
			return Result; 
		}
		public virtual bool M_Present(string X_Name)
		{
			bool Result = false;
			Result = C_Config.M_is_Present(((C_Config)(THIS.hard_link.Obj)).F_Handle, X_Name); 
			return Result; 
		}
		public virtual void M_List_values(ArrayStr X_List)
		{
			// The list is cleared first, so entries from earlier calls do not remain.
			X_List.Clear(); 
			C_Config.M_do_List_values(((C_Config)(THIS.hard_link.Obj)).F_Handle, X_List); 
			return; 
		}
		public virtual void M_Delete_value(string X_Name)
		{
			C_Config.M_do_Delete_value(((C_Config)(THIS.hard_link.Obj)).F_Handle, X_Name); 
			return; 
		}
		public virtual void M_List_subkeys(ArrayStr X_List)
		{
			// Unlike M_List_values, X_List is not cleared before Subkeys_list is called.
			C_Config.M_do_List_subkeys(((C_Config)(THIS.hard_link.Obj)).F_Handle, X_List); 
			return; 
		}
		public virtual void M_Delete_subkey(string X_Name)
		{
			C_Config.M_do_Delete_subkey(((C_Config)(THIS.hard_link.Obj)).F_Handle, X_Name); 
			return; 
		}
	}


}
