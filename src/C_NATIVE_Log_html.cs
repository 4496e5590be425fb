//-----------------------------------------------------------------------
// date: 13/03/2013 13:25:00
// Log any data to HTML format
// this class is generated automatically
//-----------------------------------------------------------------------
using AL4;

namespace AL4_project
{
	/// <summary>
	/// Behaviour object for C_NATIVE_Log_html; THIS casts This_obj back to the concrete type.
	/// </summary>
	public class Methods_C_NATIVE_Log_html: Methods_AL4_object
	{
		public 	C_NATIVE_Log_html THIS { get{ return (C_NATIVE_Log_html)This_obj; }}
		
		public Methods_C_NATIVE_Log_html(C_NATIVE_Log_html obj_this)
		{
			This_obj=obj_this; 
		}
		public Methods_C_NATIVE_Log_html() {}
	}

	/// <summary>
	/// Instances are built by New, New_nofields and New_owned and passed around by their hard link;
	/// the log path lives in a static field of NATIVE_Log_html, not in any instance.
	/// </summary>
	public class C_NATIVE_Log_html : AL4_object
	{
		//----------------- static fields and methods ------------------------
		static public int First_localize_item = 0;
		/// <summary>
		/// Set by init_class_C_NATIVE_Log_html, which must run before NONE_obj_instance or that
		/// call throws NullReferenceException.
		/// </summary>
		static public C_NATIVE_Log_html NoneObj_C_NATIVE_Log_html;
		static public C_NATIVE_Log_html DummyObj_C_NATIVE_Log_html;
		static public FixAStr DATA = new FixAStr(new string[]{""});
		//----------------- field hiding -------------------------------------
		public C_NATIVE_Log_html Write
		{
			// write is cast to this type; any other type there raises InvalidCastException.
			get { return (C_NATIVE_Log_html)write;}
			set { write=value;}
		}
		//--------------------- main allocator -------------------------------
		static public Ref_obj New()
		{
			C_NATIVE_Log_html Result;
			Result=new C_NATIVE_Log_html();
			Result.hard_link = new Ref_obj(Result,0);
			Result.weak_link = new Ref_obj(Result,1);
			Result.Write = Result;
			Do_init_fields(Result);
			// Callers get the hard link; the object itself is reached through its Obj.
			return Result.hard_link;
		}
		
		static public void Do_init_fields(C_NATIVE_Log_html Result) {}
		
		//--------------------- allocator without fields init -------------------------------
		static public Ref_obj New_nofields()
		{
			C_NATIVE_Log_html Result;
			Result=new C_NATIVE_Log_html();
			// Only the hard link's second argument differs from New (2 instead of 0), and
			// Do_init_fields is skipped.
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
		static public void init_class_C_NATIVE_Log_html()
		{
			NoneObj_C_NATIVE_Log_html = (C_NATIVE_Log_html)(New_nofields().Obj);
			// Applied only to the NONE object, before its flag and DO are set.
			NoneObj_C_NATIVE_Log_html.hard_link.Count = -1;
			NoneObj_C_NATIVE_Log_html.Is_NONE_object=true;//for new native system only
			DummyObj_C_NATIVE_Log_html = (C_NATIVE_Log_html)(New_nofields().Obj);
			// Write on the NONE object therefore returns the dummy instead of itself.
			NoneObj_C_NATIVE_Log_html.write = DummyObj_C_NATIVE_Log_html;
			NoneObj_C_NATIVE_Log_html.DO = new Noneclass_C_NATIVE_Log_html(NoneObj_C_NATIVE_Log_html);
			DummyObj_C_NATIVE_Log_html.DO =new Noneclass_C_NATIVE_Log_html(DummyObj_C_NATIVE_Log_html);
		}
		
		//------------------- object container operations ---------------------
		public override AL4_object NONE_base_obj()
		{
			return null;
		}
		
		public override Ref_obj NONE_obj_instance()
		{
			return NoneObj_C_NATIVE_Log_html.hard_link;
		}
		
		//------------------- end static fields and methods ------------------------
		public Methods_C_NATIVE_Log_html Do {get{ return (Methods_C_NATIVE_Log_html)DO; }}
		public C_NATIVE_Log_html()
		{
			// DO starts as a plain Methods_C_NATIVE_Log_html; only the shared NONE and dummy
			// objects get Noneclass_C_NATIVE_Log_html instead.
			DO = new Methods_C_NATIVE_Log_html(this);
		}
		static public void M_Set_log_path(string X_Path)
		{
			// Stored process-wide, so every C_NATIVE_Log_html sees the last path set; the value is
			// not checked.
			NATIVE_Log_html.Path_html_stored=X_Path;
		}
		
		static public string M_Get_log_path()
		{
			string Result = "";
			// Reads back the same static field M_Set_log_path writes.
			Result=NATIVE_Log_html.Path_html_stored;
			return Result;
		}
		
		static public void M_Do_redirect_console_to_log(bool X_R,bool X_Dup)
		{
		}
		
		static public void M_Before_log()
		{
		}
		
		static public void M_After_log()
		{
		}
	}

	public class Noneclass_C_NATIVE_Log_html : Methods_C_NATIVE_Log_html
	{
		public Noneclass_C_NATIVE_Log_html(C_NATIVE_Log_html obj_this): base(obj_this) {}
		
		/// <summary>
		/// Empty, so erasing the NONE or dummy object through DO has no effect here.
		/// </summary>
		public override void Erase()
		{
		}
	}
}
