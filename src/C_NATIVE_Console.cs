//-----------------------------------------------------------------------
// date: 13/03/2013 13:25:00
// Console functions
// this class is generated automatically
//-----------------------------------------------------------------------
using System;
using AL4;

namespace AL4_project
{
	/// <summary>
	/// Native-side Console object; New, New_nofields and New_owned build instances and hand back
	/// the hard link, and init_class_C_NATIVE_Console builds the shared NONE and dummy objects.
	/// </summary>
	public class C_NATIVE_Console : AL4_object
	{
		//----------------- static fields and methods ------------------------
		static public int First_localize_item = 0;
		/// <summary>
		/// Filled only by init_class_C_NATIVE_Console and null until then, so NONE_obj_instance
		/// throws NullReferenceException if it is called first.
		/// </summary>
		static public C_NATIVE_Console NoneObj_C_NATIVE_Console;
		static public C_NATIVE_Console DummyObj_C_NATIVE_Console;
		static public FixAStr DATA = new FixAStr(new string[]{""});
		//----------------- field hiding -------------------------------------
		public C_NATIVE_Console Write
		{
			// The cast throws InvalidCastException if write holds an object of another type; New
			// leaves it pointing at the object itself.
			get { return (C_NATIVE_Console)write;}
			set { write=value;}
		}
		//--------------------- main allocator -------------------------------
		static public Ref_obj New()
		{
			C_NATIVE_Console Result;
			Result=new C_NATIVE_Console();
			Result.hard_link = new Ref_obj(Result,0);
			Result.weak_link = new Ref_obj(Result,1);
			Result.Write = Result;
			// Runs after both links and Write are set; the body is empty, so New and New_nofields
			// differ only in the hard link's second argument (0 here, 2 there).
			Do_init_fields(Result);
			return Result.hard_link;
		}
		
		static public void Do_init_fields(C_NATIVE_Console Result) {}
		
		//--------------------- allocator without fields init -------------------------------
		static public Ref_obj New_nofields()
		{
			C_NATIVE_Console Result;
			Result=new C_NATIVE_Console();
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
			// New runs first, so the object has had its field setup before ownership is assigned.
			Result.Obj.Owned_by(owner);
			return Result;
		}
		
		//--------------------- own object for NONE -------------------------------
		static public void init_class_C_NATIVE_Console()
		{
			NoneObj_C_NATIVE_Console = (C_NATIVE_Console)(New_nofields().Obj);
			NoneObj_C_NATIVE_Console.hard_link.Count = -1;
			NoneObj_C_NATIVE_Console.Is_NONE_object=true;//for new native system only
			DummyObj_C_NATIVE_Console = (C_NATIVE_Console)(New_nofields().Obj);
			// Unlike objects from New, the NONE object's write points at the dummy rather than at
			// itself.
			NoneObj_C_NATIVE_Console.write = DummyObj_C_NATIVE_Console;
			// Both shared objects get Noneclass_C_NATIVE_Console, whose Erase override has an
			// empty body, in place of the behaviour object the constructor made.
			NoneObj_C_NATIVE_Console.DO = new Noneclass_C_NATIVE_Console(NoneObj_C_NATIVE_Console);
			DummyObj_C_NATIVE_Console.DO =new Noneclass_C_NATIVE_Console(DummyObj_C_NATIVE_Console);
		}
		
		//------------------- object container operations ---------------------
		public override AL4_object NONE_base_obj()
		{
			return null;
		}
		
		public override Ref_obj NONE_obj_instance()
		{
			return NoneObj_C_NATIVE_Console.hard_link;
		}
		
		//------------------- end static fields and methods ------------------------
		public Methods_C_NATIVE_Console Do {get{ return (Methods_C_NATIVE_Console)DO; }}
		public C_NATIVE_Console()
		{
			DO = new Methods_C_NATIVE_Console(this);
		}
	}
	
	public class Noneclass_C_NATIVE_Console : Methods_C_NATIVE_Console
	{
		public Noneclass_C_NATIVE_Console(C_NATIVE_Console obj_this): base(obj_this) {}
		
		public override void Erase()
		{
		}
	}
}
