/*
 * Wraps one configuration store opened through AL4_configuration, holding its location (area,
 * path, name), its read and create flags and the integer handle the store returns.
 * M_New_read_config and M_New_write_config build an object, fill those fields and call
 * Do.CONSTRUCT, which in Methods_C_Config passes them to M_new_configure_object and keeps the
 * returned handle in F_Handle. Later value and subkey calls go through the static M_* wrappers
 * here, keyed by that handle. init_class_C_Config must run before either factory, because both
 * start from the NONE object's link.
 */
using System;
using AL4;

namespace AL4_project
{
	public class C_Config : AL4.AL4_object
	{
		public static int First_localize_item;
		/// <summary>
		/// NoneObj_C_Config stands for "no config"; its write target is DummyObj_C_Config, so
		/// assignments made through write land on the dummy and leave NoneObj's own fields as they
		/// were.
		/// </summary>
		public static C_Config NoneObj_C_Config;
		public static C_Config DummyObj_C_Config;
		public new C_Config Write { get { return ((C_Config)(write)); } set { write = value; } }
		/// <summary>
		/// The object keeps a hard and a weak Ref_obj to itself and writes to itself. New_nofields
		/// differs only in passing 2 instead of 0 for the hard link and in skipping Do_init_fields.
		/// </summary>
		public static AL4.Ref_obj New() { C_Config obj_new = new C_Config(); obj_new.hard_link = new AL4.Ref_obj(obj_new, 0); obj_new.weak_link = new AL4.Ref_obj(obj_new, 1); obj_new.Write = obj_new; Do_init_fields(obj_new); return obj_new.hard_link; }
		public static void Do_init_fields(C_Config Result)
		{
			Result.F_Handle = 0; 
			Result.F_Name = ""; 
			Result.F_Area = 0; 
			Result.F_Path = ""; 
			Result.F_Read = false; 
			// Only Do_init_fields sets this to true; the field has no initializer, so objects from
			// New_nofields start with false.
			Result.F_Can_create = true; 
		}
		public static AL4.Ref_obj New_nofields() { C_Config obj_new = new C_Config(); obj_new.hard_link = new AL4.Ref_obj(obj_new, 2); obj_new.weak_link = new AL4.Ref_obj(obj_new, 1); obj_new.Write = obj_new; return obj_new.hard_link; }
		public static AL4.Ref_obj New_owned(AL4.Ref_obj owner) { AL4.Ref_obj Result = New(); Result.Obj.Owned_by(owner); return Result; }
		/// <summary>
		/// Two quoted names, indexed from 0.
		/// </summary>
		public static string[] Names_E_area = {
			"'USER'",
			"'MACHINE'"
		};
		public static void init_class_C_Config()
		{
			// Count -1 on the hard link and Is_NONE_object mark the placeholder. Both placeholders
			// get Noneclass_C_Config as DO, so calls through Do on them do nothing.
			NoneObj_C_Config = ((C_Config)(New_nofields().Obj)); NoneObj_C_Config.hard_link.Count = -1; NoneObj_C_Config.Is_NONE_object = true; 
			DummyObj_C_Config = ((C_Config)(New_nofields().Obj)); NoneObj_C_Config.write = DummyObj_C_Config; 
			NoneObj_C_Config.DO = new Noneclass_C_Config(NoneObj_C_Config); 
			DummyObj_C_Config.DO = new Noneclass_C_Config(DummyObj_C_Config); 
		}
		public override AL4.AL4_object NONE_base_obj() { return null; }
		public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Config.hard_link; }
		public static FixAStr DATA = new FixAStr(new String[] {
			""
		}); 
		public Methods_C_Config Do { get { return ((Methods_C_Config)(DO)); } }
		public string F_Name = "";
		public Byte F_Area = 0;
		public string F_Path = "";
		public bool F_Read = false;
		public bool F_Can_create;
		public int F_Handle = 0;
		public C_Config()
		{
			DO = new Methods_C_Config(this); 
		}
		public static int M_new_configure_object(Byte X_Area, string X_Path, string X_Name, bool X_Read, bool X_Can_create)
		{
			int Result = 0;
			// X_Read is inverted on the way in: a read config (F_Read true) passes false for this
			// argument, and a write config passes true.
			Result = AL4_configuration.Create_new_configure(X_Area, X_Path, X_Name, X_Read == false, X_Can_create); 
			return Result; 
		}
		public static void M_release_configure_object(int X_Handle)
		{
			// Negative or out-of-range handles are ignored. A valid slot is set to null rather
			// than removed, so Count and the index of every other handle stay the same.
			if (AL4_configuration.All_configs.Count > X_Handle && X_Handle >= 0)
			{
				AL4_configuration.All_configs[X_Handle] = null;
			}
			return; 
		}
		public static AL4.Ref_obj M_New_read_config(string X_Name, Byte X_Area, string X_Path)
		{
			AL4.Ref_obj Result = NoneObj_C_Config.hard_link;
			// Replaces the NONE reference with a fresh object. The fields must be set before
			// CONSTRUCT, because CONSTRUCT reads them to open the store.
			AL4.AL4_object.Object_assign_hard(ref Result, New().Obj);
			((C_Config)(Result.Obj.write)).F_Area = X_Area; 
			((C_Config)(Result.Obj.write)).F_Path = X_Path; 
			((C_Config)(Result.Obj.write)).F_Name = X_Name; 
			((C_Config)(Result.Obj.write)).F_Read = true; 
			((C_Config)(Result.Obj.write)).F_Can_create = false; 
			((C_Config)(Result.Obj)).Do.CONSTRUCT(); 
			return Result; 
		}
		public static AL4.Ref_obj M_New_write_config(string X_Name, Byte X_Area, string X_Path)
		{
			AL4.Ref_obj Result = NoneObj_C_Config.hard_link;
			// Same as M_New_read_config, except F_Can_create keeps the true set by Do_init_fields.
			AL4.AL4_object.Object_assign_hard(ref Result, New().Obj);
			((C_Config)(Result.Obj.write)).F_Area = X_Area; 
			((C_Config)(Result.Obj.write)).F_Name = X_Name; 
			((C_Config)(Result.Obj.write)).F_Path = X_Path; 
			((C_Config)(Result.Obj.write)).F_Read = false; 
			((C_Config)(Result.Obj)).Do.CONSTRUCT(); 
			return Result; 
		}
		public static string M_do_Value_s(int X_Handle, string X_Name, string X_New, bool X_Set)
		{
			string Result = "";
			// These wrappers forward the handle and arguments unchanged; Methods_C_Config calls
			// them with X_Set false to read and true to write.
			Result = AL4_configuration.Value_string(X_Handle, X_Name, X_New, X_Set); 
			return Result; 
		}
		public static string M_get_Binary(int X_Handle, string X_Name)
		{
			string Result = "";
			Result = AL4_configuration.Binary_get(X_Handle, X_Name); 
			return Result; 
		}
		public static int M_do_Value_i(int X_Handle, string X_Name, int X_New, bool X_Set)
		{
			int Result = 0;
			Result = AL4_configuration.Value_integer(X_Handle, X_Name, X_New, X_Set); 
			return Result; 
		}
		public static bool M_do_Value_b(int X_Handle, string X_Name, bool X_New, bool X_Set)
		{
			bool Result = false;
			Result = AL4_configuration.Value_boolean(X_Handle, X_Name, X_New, X_Set); 
			return Result; 
		}
		public static bool M_is_Present(int X_Handle, string X_Name)
		{
			bool Result = false;
			Result = AL4_configuration.Value_present(X_Handle, X_Name); 
			return Result; 
		}
		public static void M_do_List_values(int X_Handle, ArrayStr X_List)
		{
			AL4_configuration.Values_list(X_Handle, X_List); 
			return; 
		}
		public static void M_do_Delete_value(int X_Handle, string X_Name)
		{
			AL4_configuration.Value_delete(X_Handle, X_Name); 
			return; 
		}
		public static void M_do_List_subkeys(int X_Handle, ArrayStr X_List)
		{
			AL4_configuration.Subkeys_list(X_Handle, X_List); 
			return; 
		}
		public static void M_do_Delete_subkey(int X_Handle, string X_Name)
		{
			AL4_configuration.Subkey_delete(X_Handle, X_Name); 
			return; 
		}
	}


}
