//-----------------------------------------------------------------------
// date: 13/03/2013 13:25:00
// Complex mathematics' native functions
// this class is generated automatically
//-----------------------------------------------------------------------
using AL4;

namespace AL4_project
{
	/// <summary>
	/// Holds the C_NATIVE_Mathematics it serves in This_obj; THIS returns it with the concrete
	/// type.
	/// </summary>
	public class Methods_C_NATIVE_Mathematics: Methods_AL4_object
	{
		public 	C_NATIVE_Mathematics THIS { get{ return (C_NATIVE_Mathematics)This_obj; }}
		
		public Methods_C_NATIVE_Mathematics(C_NATIVE_Mathematics obj_this)
		{
			This_obj=obj_this; 
		}
		public Methods_C_NATIVE_Mathematics() {}
		/// <summary>
		/// Calls only the base CONSTRUCT.
		/// </summary>
		public override void CONSTRUCT() {
			base.CONSTRUCT();
		}
	}

	/// <summary>
	/// Each allocator wires the two links and points Write at the object before returning the hard
	/// link.
	/// </summary>
	public class C_NATIVE_Mathematics : AL4_object
	{
		//----------------- static fields and methods ------------------------
		static public int First_localize_item = 0;
		/// <summary>
		/// Stays null until init_class_C_NATIVE_Mathematics runs; NONE_obj_instance depends on it.
		/// </summary>
		static public C_NATIVE_Mathematics NoneObj_C_NATIVE_Mathematics;
		static public C_NATIVE_Mathematics DummyObj_C_NATIVE_Mathematics;
		static public FixAStr DATA = new FixAStr(new string[]{""});
		//----------------- field hiding -------------------------------------
		public C_NATIVE_Mathematics Write
		{
			// Throws InvalidCastException if write was assigned an object of another type.
			get { return (C_NATIVE_Mathematics)write;}
			set { write=value;}
		}
		//--------------------- main allocator -------------------------------
		static public Ref_obj New()
		{
			C_NATIVE_Mathematics Result;
			Result=new C_NATIVE_Mathematics();
			Result.hard_link = new Ref_obj(Result,0);
			Result.weak_link = new Ref_obj(Result,1);
			Result.Write = Result;
			// Runs last, after the links and Write exist; the method body is empty.
			Do_init_fields(Result);
			return Result.hard_link;
		}
		
		static public void Do_init_fields(C_NATIVE_Mathematics Result) {}
		
		//--------------------- allocator without fields init -------------------------------
		static public Ref_obj New_nofields()
		{
			C_NATIVE_Mathematics Result;
			Result=new C_NATIVE_Mathematics();
			// New_nofields passes 2 for the hard link where New passes 0, and leaves out
			// Do_init_fields.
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
			// Ownership goes on after New, so the owned object has had its field setup.
			Result.Obj.Owned_by(owner);
			return Result;
		}
		
		//--------------------- own object for NONE -------------------------------
		static public void init_class_C_NATIVE_Mathematics()
		{
			// Each call builds two fresh shared objects and overwrites both static fields.
			NoneObj_C_NATIVE_Mathematics = (C_NATIVE_Mathematics)(New_nofields().Obj);
			NoneObj_C_NATIVE_Mathematics.hard_link.Count = -1;
			NoneObj_C_NATIVE_Mathematics.Is_NONE_object=true;//for new native system only
			DummyObj_C_NATIVE_Mathematics = (C_NATIVE_Mathematics)(New_nofields().Obj);
			// The NONE object writes to the dummy, not to itself as objects from New do.
			NoneObj_C_NATIVE_Mathematics.write = DummyObj_C_NATIVE_Mathematics;
			// DO is swapped for Noneclass_C_NATIVE_Mathematics on both shared objects, so their
			// Erase does nothing.
			NoneObj_C_NATIVE_Mathematics.DO = new Noneclass_C_NATIVE_Mathematics(NoneObj_C_NATIVE_Mathematics);
			DummyObj_C_NATIVE_Mathematics.DO =new Noneclass_C_NATIVE_Mathematics(DummyObj_C_NATIVE_Mathematics);
		}
		
		//------------------- object container operations ---------------------
		public override AL4_object NONE_base_obj()
		{
			return null;
		}
		
		public override Ref_obj NONE_obj_instance()
		{
			// Same shared instance for every C_NATIVE_Mathematics object.
			return NoneObj_C_NATIVE_Mathematics.hard_link;
		}
		
		//------------------- end static fields and methods ------------------------
		public Methods_C_NATIVE_Mathematics Do {get{ return (Methods_C_NATIVE_Mathematics)DO; }}
		public C_NATIVE_Mathematics()
		{
			// Each ordinary instance gets its own behaviour object.
			DO = new Methods_C_NATIVE_Mathematics(this);
		}
	}

	public class Noneclass_C_NATIVE_Mathematics : Methods_C_NATIVE_Mathematics
	{
		public Noneclass_C_NATIVE_Mathematics(C_NATIVE_Mathematics obj_this): base(obj_this) {}
		
		public override void Erase()
		{
		}
	}
}
