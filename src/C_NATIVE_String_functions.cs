//-----------------------------------------------------------------------
// date: 13/03/2013 13:25:00
// String-to-String conversion functions
// this class is generated automatically
//-----------------------------------------------------------------------
using System;
using AL4;

namespace AL4_project
{
	/// <summary>
	/// THIS casts This_obj back to C_NATIVE_String_functions; CONSTRUCT only forwards to the base.
	/// </summary>
	public class Methods_C_NATIVE_String_functions: Methods_AL4_object
	{
		public 	C_NATIVE_String_functions THIS { get{ return (C_NATIVE_String_functions)This_obj; }}
		
		public Methods_C_NATIVE_String_functions(C_NATIVE_String_functions obj_this)
		{
			This_obj=obj_this; 
		}
		public Methods_C_NATIVE_String_functions() {}
		public override void CONSTRUCT() {
			base.CONSTRUCT();
		}
	}

	/// <summary>
	/// Besides the usual allocators, holds static string helpers that take plain strings and fill
	/// AL4 arrays.
	/// </summary>
	public class C_NATIVE_String_functions : AL4_object
	{
		//----------------- static fields and methods ------------------------
		static public int First_localize_item = 0;
		static public C_NATIVE_String_functions NoneObj_C_NATIVE_String_functions;
		static public C_NATIVE_String_functions DummyObj_C_NATIVE_String_functions;
		static public FixAStr DATA = new FixAStr(new string[]{""});
		//----------------- field hiding -------------------------------------
		public C_NATIVE_String_functions Write
		{
			get { return (C_NATIVE_String_functions)write;}
			set { write=value;}
		}
		//--------------------- main allocator -------------------------------
		static public Ref_obj New()
		{
			C_NATIVE_String_functions Result;
			Result=new C_NATIVE_String_functions();
			Result.hard_link = new Ref_obj(Result,0);
			Result.weak_link = new Ref_obj(Result,1);
			Result.Write = Result;
			Do_init_fields(Result);
			return Result.hard_link;
		}
		
		static public void Do_init_fields(C_NATIVE_String_functions Result) {}
		
		//--------------------- allocator without fields init -------------------------------
		static public Ref_obj New_nofields()
		{
			C_NATIVE_String_functions Result;
			Result=new C_NATIVE_String_functions();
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
		static public void init_class_C_NATIVE_String_functions()
		{
			NoneObj_C_NATIVE_String_functions = (C_NATIVE_String_functions)(New_nofields().Obj);
			NoneObj_C_NATIVE_String_functions.hard_link.Count = -1;
			NoneObj_C_NATIVE_String_functions.Is_NONE_object=true;//for new native system only
			DummyObj_C_NATIVE_String_functions = (C_NATIVE_String_functions)(New_nofields().Obj);
			NoneObj_C_NATIVE_String_functions.write = DummyObj_C_NATIVE_String_functions;
			NoneObj_C_NATIVE_String_functions.DO = new Noneclass_C_NATIVE_String_functions(NoneObj_C_NATIVE_String_functions);
			DummyObj_C_NATIVE_String_functions.DO =new Noneclass_C_NATIVE_String_functions(DummyObj_C_NATIVE_String_functions);
		}
		
		//------------------- object container operations ---------------------
		public override AL4_object NONE_base_obj()
		{
			return null;
		}
		
		public override Ref_obj NONE_obj_instance()
		{
			return NoneObj_C_NATIVE_String_functions.hard_link;
		}
		
		//------------------- end static fields and methods ------------------------
		public Methods_C_NATIVE_String_functions Do {get{ return (Methods_C_NATIVE_String_functions)DO; }}
		public C_NATIVE_String_functions()
		{
			DO = new Methods_C_NATIVE_String_functions(this);
		}
		/// <summary>
		/// Always returns the constant 3; no setting is consulted.
		/// </summary>
		static public byte M_Get_inner_encoding()
		{
			byte Result = 0;
			Result = 3;
			return Result;
		}
		
		/// <summary>
		/// Accepts every byte value: X_E is never read.
		/// </summary>
		static public bool M_Is_encoding_supported(byte X_E)
		{
			bool Result = false;
			Result = true;
			return Result;
		}
		
		/// <summary>
		/// Clears X_D and refills it with the ASCII bytes of X_S, one per character; with the .NET
		/// ASCII encoding a character above 127, such as 'é', becomes 63 ('?').
		/// </summary>
		static public void M_Get_bytes_from_default(ArrayByte X_D,string X_S)
		{
			X_D.Clear();
			// GetBytes throws ArgumentNullException for a null X_S; the capacity is then presized
			// to the byte count, which needs X_D to be a DynAByte at runtime or the cast throws
			// InvalidCastException.
			byte[] b = System.Text.Encoding.ASCII.GetBytes(X_S);
			((DynAByte)X_D).Capacity=b.Length;
			for (int i=0;i<b.Length;i++)
			{
				X_D.Add(b[i]);
			}
		}
		
		static public string M_Trim_string(string X_S)
		{
			string Result = "";
			// Trims the right end first, then the left; both steps go through C_String_functions.
			Result = C_String_functions.M_TrimL(C_String_functions.M_TrimR(X_S));
			return Result;
		}
		
		/// <summary>
		/// Scans from the start for the first character whose code is above 32, so spaces, tabs,
		/// line breaks and other control characters at or below 32 are dropped: "  ab " gives "ab
		/// ".
		/// </summary>
		static public string M_Trim_left_string(string X_S)
		{
			string Result = "";
			for (int i=0;i<X_S.Length;i++)
				if (X_S[i] > 32)
				{
					return X_S.Substring(i);
				}
			// Reached only when no character exceeds 32, so an all-blank or empty input gives "".
			return Result;
		}
		
		/// <summary>
		/// Mirror of M_Trim_left_string, scanning backwards: "  ab " gives "  ab", since
		/// Substring(0,i+1) keeps the found character.
		/// </summary>
		static public string M_Trim_right_string(string X_S)
		{
			string Result = "";
			for (int i=X_S.Length-1;i>=0;i--)
				if (X_S[i] > 32)
				{
					return X_S.Substring(0,i+1);
				}
			return Result;
		}
		
		/// <summary>
		/// Appends to X_Dest without clearing it, unlike the other fillers here.
		/// </summary>
		static public void M_Split_string_native(ArrayStr X_Dest,string X_S,string X_By)
		{
			// StringSplitOptions.None keeps empty pieces: "a,,b" split by "," adds "a", "" and
			// "b", and "a," adds "a" and "".
			string[] b= X_S.Split(new string[]{X_By}, StringSplitOptions.None);
			foreach(string s in b){X_Dest.Add(s);}
		}
		
	}

	public class Noneclass_C_NATIVE_String_functions : Methods_C_NATIVE_String_functions
	{
		public Noneclass_C_NATIVE_String_functions(C_NATIVE_String_functions obj_this): base(obj_this) {}
		
		/// <summary>
		/// Empty override, so Erase on the shared NONE or dummy object does nothing here.
		/// </summary>
		public override void Erase()
		{
		}
	}
}
