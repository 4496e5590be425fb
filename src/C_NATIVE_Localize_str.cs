//-----------------------------------------------------------------------
// date: 13/03/2013 13:25:00
// Localize string core functions
// this class is generated automatically
//-----------------------------------------------------------------------
using AL4;

namespace AL4_project
{
	/// <summary>
	/// Besides the THIS binding, holds two static settings shared by every instance and read and
	/// written by the static members of C_NATIVE_Localize_str.
	/// </summary>
	public class Methods_C_NATIVE_Localize_str: Methods_AL4_object
	{
		/// <summary>
		/// Read by M_Are_untranslated_saved and written by M_Set_untranslated_saved; starts false.
		/// </summary>
		static public bool	untranslated_saved = false;
		public 	C_NATIVE_Localize_str THIS { get{ return (C_NATIVE_Localize_str)This_obj; }}
		
		public Methods_C_NATIVE_Localize_str(C_NATIVE_Localize_str obj_this)
		{
			This_obj=obj_this; 
		}
		public Methods_C_NATIVE_Localize_str() {}
		/// <summary>
		/// Starts empty; M_Set_path_directory_lang overwrites it without checking the value.
		/// </summary>
		static public string directory_lang = "";
	}

	public class C_NATIVE_Localize_str : AL4_object
	{
		//----------------- static fields and methods ------------------------
		static public int First_localize_item = 0;
		static public C_NATIVE_Localize_str NoneObj_C_NATIVE_Localize_str;
		static public C_NATIVE_Localize_str DummyObj_C_NATIVE_Localize_str;
		static public FixAStr DATA = new FixAStr(new string[]{""});
		//----------------- field hiding -------------------------------------
		public C_NATIVE_Localize_str Write
		{
			get { return (C_NATIVE_Localize_str)write;}
			set { write=value;}
		}
		//--------------------- main allocator -------------------------------
		static public Ref_obj New()
		{
			C_NATIVE_Localize_str Result;
			Result=new C_NATIVE_Localize_str();
			Result.hard_link = new Ref_obj(Result,0);
			Result.weak_link = new Ref_obj(Result,1);
			Result.Write = Result;
			Do_init_fields(Result);
			return Result.hard_link;
		}
		
		static public void Do_init_fields(C_NATIVE_Localize_str Result) {}
		
		//--------------------- allocator without fields init -------------------------------
		static public Ref_obj New_nofields()
		{
			C_NATIVE_Localize_str Result;
			Result=new C_NATIVE_Localize_str();
			Result.hard_link = new Ref_obj(Result,2);
			Result.weak_link = new Ref_obj(Result,1);
			Result.Write = Result;
			return Result.hard_link;
		}
		
		//--------------------- allocator with owner -------------------------------
		static public Ref_obj New_owned(Ref_obj owner)
		{
			Ref_obj Result;
			Result= New();
			Result.Obj.Owned_by(owner);
			return Result;
		}
		
		//--------------------- own object for NONE -------------------------------
		static public void init_class_C_NATIVE_Localize_str()
		{
			// The shared NONE and dummy objects come from New_nofields, so Do_init_fields is
			// skipped for them.
			NoneObj_C_NATIVE_Localize_str = (C_NATIVE_Localize_str)(New_nofields().Obj);
			NoneObj_C_NATIVE_Localize_str.hard_link.Count = -1;
			NoneObj_C_NATIVE_Localize_str.Is_NONE_object=true;//for new native system only
			DummyObj_C_NATIVE_Localize_str = (C_NATIVE_Localize_str)(New_nofields().Obj);
			NoneObj_C_NATIVE_Localize_str.write = DummyObj_C_NATIVE_Localize_str;
			NoneObj_C_NATIVE_Localize_str.DO = new Noneclass_C_NATIVE_Localize_str(NoneObj_C_NATIVE_Localize_str);
			DummyObj_C_NATIVE_Localize_str.DO =new Noneclass_C_NATIVE_Localize_str(DummyObj_C_NATIVE_Localize_str);
		}
		
		//------------------- object container operations ---------------------
		public override AL4_object NONE_base_obj()
		{
			return null;
		}
		
		public override Ref_obj NONE_obj_instance()
		{
			return NoneObj_C_NATIVE_Localize_str.hard_link;
		}
		
		//------------------- end static fields and methods ------------------------
		public Methods_C_NATIVE_Localize_str Do {get{ return (Methods_C_NATIVE_Localize_str)DO; }}
		public C_NATIVE_Localize_str()
		{
			DO = new Methods_C_NATIVE_Localize_str(this);
		}
		/// <summary>
		/// Stored in a static field, so the setting is shared by every caller.
		/// </summary>
		static public void M_Set_path_directory_lang(string X_Dir)
		{
			Methods_C_NATIVE_Localize_str.directory_lang=X_Dir;
		}
		
		static public string M_Get_path_directory_lang()
		{
			string Result = "";
			Result=Methods_C_NATIVE_Localize_str.directory_lang;
			return Result;
		}
		
		/// <summary>
		/// Rebuilds X_S from scratch, one line per localized entry in the order of
		/// AL4_system.Localize_str, which sets the loop bound, so Localize_name must be at least as
		/// long.
		/// </summary>
		static public void M_Get_untranslated_strings(ArrayStr X_S)
		{
			X_S.Clear();
			for (int i=0;i<AL4_system.Localize_str.Length;i++)
			{
				// An empty translation yields the name in brackets, "Open" becoming "[Open]",
				// while a name already starting with '[' is added unchanged; a translated entry
				// "Open" with "Ouvrir" yields "Open=Ouvrir".
				if (AL4_system.Localize_str[i] =="")
				{
					// An untranslated entry needs a non-empty name, since its first character is
					// read; an empty one throws IndexOutOfRangeException.
					if (AL4_system.Localize_name[i][0] != '[') {X_S.Add("["+AL4_system.Localize_name[i]+"]");}
					else {X_S.Add(AL4_system.Localize_name[i]);}
				}
				else {X_S.Add(AL4_system.Localize_name[i]+"="+AL4_system.Localize_str[i]);}
			}
		}
		
		/// <summary>
		/// Overwrites names and strings pairwise from index 0; X_N must hold at least as many items
		/// as are copied, and entries past X_S.Count keep their old values.
		/// </summary>
		static public void M_Set_translated_strings(ArrayStr X_N,ArrayStr X_S)
		{
			for (int i=0;i<X_S.Count;i++)
			{
				// Caps the copy at the table size: with 5 names and 7 items in X_S, only indices 0
				// to 4 are written and the rest are ignored.
				if (i>= AL4_system.Localize_name.Length) break;
				AL4_system.Localize_name[i]=X_N[i];
				AL4_system.Localize_str[i]=X_S[i];
			}
		}
		
		static public bool M_Are_untranslated_saved()
		{
			bool Result = false;
			Result=Methods_C_NATIVE_Localize_str.untranslated_saved;
			return Result;
		}
		
		static public void M_Set_untranslated_saved(bool X_Sav)
		{
			Methods_C_NATIVE_Localize_str.untranslated_saved=X_Sav;
		}
		
		/// <summary>
		/// Returns the application data directory unchanged; directory_lang plays no part in it.
		/// </summary>
		static public string M_Path_translated_strings()
		{
			string Result = "";
			Result=C_System_functions.M_Get_application_data_dir();
			return Result;
		}
	}

	public class Noneclass_C_NATIVE_Localize_str : Methods_C_NATIVE_Localize_str
	{
		public Noneclass_C_NATIVE_Localize_str(C_NATIVE_Localize_str obj_this): base(obj_this) {}
		
		public override void Erase()
		{
		}
	}
}
