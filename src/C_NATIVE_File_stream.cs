//-----------------------------------------------------------------------
// date: 13/03/2013 13:25:00
// File streaming behavior
// this class is generated automatically
//-----------------------------------------------------------------------
using AL4;

namespace AL4_project
{
	/// <summary>
	/// Method holder bound to one C_NATIVE_File_stream through This_obj, which THIS casts back.
	/// </summary>
	public class Methods_C_NATIVE_File_stream: Methods_AL4_object
	{
		public 	C_NATIVE_File_stream THIS { get{ return (C_NATIVE_File_stream)This_obj; }}
		
		public Methods_C_NATIVE_File_stream(C_NATIVE_File_stream obj_this)
		{
			This_obj=obj_this; 
		}
		public Methods_C_NATIVE_File_stream() {}
		/// <summary>
		/// Adds nothing beyond the base CONSTRUCT.
		/// </summary>
		public override void CONSTRUCT() {
			base.CONSTRUCT();
		}
	}

	public class C_NATIVE_File_stream : AL4_object
	{
		//----------------- static fields and methods ------------------------
		static public int First_localize_item = 0;
		/// <summary>
		/// Null until init_class_C_NATIVE_File_stream runs; NONE_obj_instance reads its hard link.
		/// </summary>
		static public C_NATIVE_File_stream NoneObj_C_NATIVE_File_stream;
		static public C_NATIVE_File_stream DummyObj_C_NATIVE_File_stream;
		static public FixAStr DATA = new FixAStr(new string[]{""});
		//----------------- field hiding -------------------------------------
		public C_NATIVE_File_stream Write
		{
			get { return (C_NATIVE_File_stream)write;}
			set { write=value;}
		}
		//--------------------- main allocator -------------------------------
		static public Ref_obj New()
		{
			C_NATIVE_File_stream Result;
			Result=new C_NATIVE_File_stream();
			Result.hard_link = new Ref_obj(Result,0);
			Result.weak_link = new Ref_obj(Result,1);
			// Write is pointed back at Result only after both links exist, so an ordinary object
			// writes to itself.
			Result.Write = Result;
			Do_init_fields(Result);
			return Result.hard_link;
		}
		
		/// <summary>
		/// Empty, so New adds no field setup beyond what New_nofields does.
		/// </summary>
		static public void Do_init_fields(C_NATIVE_File_stream Result) {}
		
		//--------------------- allocator without fields init -------------------------------
		static public Ref_obj New_nofields()
		{
			C_NATIVE_File_stream Result;
			Result=new C_NATIVE_File_stream();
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
			// Owned_by is called on the object behind the returned hard link, after New has run
			// Do_init_fields.
			Result.Obj.Owned_by(owner);
			return Result;
		}
		
		//--------------------- own object for NONE -------------------------------
		static public void init_class_C_NATIVE_File_stream()
		{
			// New_nofields is used for both shared objects, so Do_init_fields never runs on them.
			NoneObj_C_NATIVE_File_stream = (C_NATIVE_File_stream)(New_nofields().Obj);
			NoneObj_C_NATIVE_File_stream.hard_link.Count = -1;
			NoneObj_C_NATIVE_File_stream.Is_NONE_object=true;//for new native system only
			DummyObj_C_NATIVE_File_stream = (C_NATIVE_File_stream)(New_nofields().Obj);
			// The NONE object's write goes to the dummy, so Write on it returns the dummy, not
			// itself.
			NoneObj_C_NATIVE_File_stream.write = DummyObj_C_NATIVE_File_stream;
			NoneObj_C_NATIVE_File_stream.DO = new Noneclass_C_NATIVE_File_stream(NoneObj_C_NATIVE_File_stream);
			DummyObj_C_NATIVE_File_stream.DO =new Noneclass_C_NATIVE_File_stream(DummyObj_C_NATIVE_File_stream);
		}
		
		//------------------- object container operations ---------------------
		public override AL4_object NONE_base_obj()
		{
			return null;
		}
		
		public override Ref_obj NONE_obj_instance()
		{
			// Returns the shared NONE object's hard link, the same instance for every
			// C_NATIVE_File_stream.
			return NoneObj_C_NATIVE_File_stream.hard_link;
		}
		
		//------------------- end static fields and methods ------------------------
		public Methods_C_NATIVE_File_stream Do {get{ return (Methods_C_NATIVE_File_stream)DO; }}
		public C_NATIVE_File_stream()
		{
			// Every instance starts with a fresh behaviour object; init_class_C_NATIVE_File_stream
			// later overwrites DO on the two shared ones.
			DO = new Methods_C_NATIVE_File_stream(this);
		}
	}

	public class Noneclass_C_NATIVE_File_stream : Methods_C_NATIVE_File_stream
	{
		public Noneclass_C_NATIVE_File_stream(C_NATIVE_File_stream obj_this): base(obj_this) {}
		
		/// <summary>
		/// Empty override: Erase on the NONE or dummy object goes through here and does nothing.
		/// </summary>
		public override void Erase()
		{
		}
	}
}
