/*
 * Holds the state and static helpers of a loader that rebuilds types, fields and functions of a
 * compiler object from *.ccc text. Do_init_fields reads the NONE objects of C_Type, C_Compiler,
 * C_Text_parser, C_Fun and C_Statement, so those must exist before New is called.
 * init_class_C_CCC_load builds this class's own NONE and dummy objects. The static helpers search
 * names through a compiler's classes, their structures, enums and imports, and parse small text
 * forms such as number#number, quoted strings with #code escapes, and leading words. Each loop
 * decrements AL4_system.global_activity_counter and calls check_long_operation once it drops below
 * zero.
 */
namespace AL4_project
{
	using System;
	using AL4;
	
	public class C_CCC_load : AL4_object
	{
		public static int First_localize_item;
		
		public static C_CCC_load NoneObj_C_CCC_load;
		public static C_CCC_load DummyObj_C_CCC_load;
		// Current type of load.
		// The access to compiler.
		// Parser of *.ccc files.
		// Current structure in file.
		// Current field in file.
		// Current function in file.
		// The function which body is parsed.
		// Is implementing part of header.
		// Last overloaded function.
		// Collected statements of coming body.
		// Current level in parsed text.
		// Access to standard type.
		public AL4.Ref_obj  F_class_;
		public AL4.Ref_obj  F_Compiler_;
		public AL4.Ref_obj  F_ccc;
		public int  F_cur_struc;
		public int  F_cur_field;
		public int  F_cur_fun;
		public AL4.Ref_obj  F_Current_f;
		public bool  F_implementing_part;
		public AL4.Ref_obj  F_last_overloaded;
		public AL4.DynAObjHard  F_statements_in_f;
		public int  F_Current_level;
		public AL4.Ref_obj  F_default_type_;
		
		/// <summary>
		/// Writes go through write rather than the object itself. New points write at the same
		/// object, while the NONE object's write is the dummy, so field changes made through .write
		/// on NONE land on the dummy.
		/// </summary>
		public C_CCC_load Write { 
			get { return (C_CCC_load) write; }
			set { write = value; } 
		}
		
		// ------------ New and DO constructors ---------------
		public static Ref_obj New()
		{
			C_CCC_load X = new C_CCC_load();
			X.hard_link = new Ref_obj(X, 0); 
			X.weak_link = new Ref_obj(X, 1);
			X.Write = X;
			// Without this call every reference field would be null; New_nofields skips it, and
			// init_class_C_CCC_load uses that form for the NONE and dummy objects.
			Do_init_fields(X);
			return X.hard_link;
		}
		
		public static Ref_obj New_owned(Ref_obj owner)
		{
			Ref_obj Result;
			Result = New();
			Result.Obj.Owned_by(owner);
			return Result;
		}
		
		public static void Do_init_fields(C_CCC_load Result)
		{
			Result.F_class_ = C_Type.NoneObj_C_Type.hard_link;
			Result.F_Compiler_ = C_Compiler.NoneObj_C_Compiler.hard_link;
			Result.F_ccc = C_Text_parser.NoneObj_C_Text_parser.hard_link;
			Result.F_cur_struc = -1;
			Result.F_cur_field = -1;
			Result.F_cur_fun = -1;
			Result.F_Current_f = C_Fun.NoneObj_C_Fun.hard_link;
			Result.F_Path_ccc = "";
			Result.F_implementing_part = false;
			Result.F_last_overloaded = C_Fun.NoneObj_C_Fun.hard_link;
			Result.F_statements_in_f = new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
			Result.F_Current_level = 0;
			Result.F_default_type_ = C_Type.NoneObj_C_Type.hard_link;
		}
		
		public static Ref_obj New_nofields()
		{
			C_CCC_load X = new C_CCC_load();
			X.hard_link = new Ref_obj(X, 2);
			X.weak_link = new Ref_obj(X, 1);
			X.Write = X;
			return X.hard_link;
		}
		
		// --- Constructors for NONE and DUMMY objects ---
		public static void init_class_C_CCC_load()
		{  NoneObj_C_CCC_load = (C_CCC_load) New_nofields().Obj;
			NoneObj_C_CCC_load.hard_link.Count = -1;
			NoneObj_C_CCC_load.Is_NONE_object = true;
			
			DummyObj_C_CCC_load = (C_CCC_load) New_nofields().Obj;
			// NONE redirects its writes to the dummy, and both get Noneclass_C_CCC_load as DO, so
			// method calls through Do on either of them do nothing.
			NoneObj_C_CCC_load.write = DummyObj_C_CCC_load;
			NoneObj_C_CCC_load.DO = new Noneclass_C_CCC_load(NoneObj_C_CCC_load);
			DummyObj_C_CCC_load.DO = new Noneclass_C_CCC_load(DummyObj_C_CCC_load);

		}
		
		public override AL4_object NONE_base_obj()
		{
			return null;
		}
		
		public override Ref_obj NONE_obj_instance()
		{
			return NoneObj_C_CCC_load.hard_link;
		}
		public Methods_C_CCC_load Do
			{ get { return (Methods_C_CCC_load) DO; } }
		
		// Current path to CCC file
		public string F_Path_ccc = "";
		
		public C_CCC_load()
		{  DO = new Methods_C_CCC_load(this); }
		
		// At types in new classes find their right forms.
		public static void M_Restore_structure_fields_types(Ref_obj X_Comp)
		{
			// Locals start as NONE so that the finally block can release each one even when a loop
			// throws.
			Ref_obj  cls = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj  structure = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj  field = C_Var.NoneObj_C_Var.hard_link;
			Ref_obj  enum_type = C_Type.NoneObj_C_Type.hard_link;
			
			try
			{
				int class_count = ((C_Compiler)X_Comp.Obj).F_All_classes.Count;
				
				for (int class_index = 0 ; class_index < class_count ; class_index += 1)
				{
					AL4_object.Object_assign_hard(ref cls, ((C_Compiler)X_Comp.Obj).F_All_classes.get_obj(class_index).Obj);
					if ((AL4_system.global_activity_counter-=1) < 0)
						AL4_system.check_long_operation();
					// Only classes loaded from a ccc file are visited; other classes keep their
					// field types unchanged.
					if (((C_Type)cls.Obj).Do.M_Loaded_from_ccc())
					{
						int struct_count = ((C_Type)cls.Obj).F_Structures_.Count;
						
						for (int struct_index = 0 ; struct_index < struct_count ; struct_index += 1)
						{
							AL4_object.Object_assign_hard(ref structure, ((C_Type)cls.Obj).F_Structures_.get_obj(struct_index).Obj);
							if ((AL4_system.global_activity_counter-=1) < 0)
								AL4_system.check_long_operation();
							int field_count = ((C_Type)structure.Obj).F_Field.Count;
							
							for (int field_index = 0 ; field_index < field_count ; field_index += 1)
							{
								AL4_object.Object_assign_hard(ref field, ((C_Type)structure.Obj).F_Field.get_obj(field_index).Obj);
								if ((AL4_system.global_activity_counter-=1) < 0)
									AL4_system.check_long_operation();
								// A field whose type is still NONE gets it rebuilt from its text
								// form F_Type_n by the ccc loader of its class, and the result is
								// stored as a weak reference through the field's write object.
								if (AL4_system.Is_none(((C_Var)field.Obj).F_Type_))
									// if not restored already
									AL4_object.Object_assign_weak(ref ((C_Var)field.Obj.write).F_Type_, ((C_CCC_load)((C_Type)cls.Obj).Do.M_Get_ccc().Obj).Do.M_restore_type(((C_Var)field.Obj).F_Type_n).Obj);
								// When F_Size_n starts with '{' it names an enum, looked up in the
								// class and its imports, and the field size becomes that enum's
								// item count; an enum with 4 items gives F_Size_value 4.
								if ("{".Equals(AL4_system.Single_symbol(((C_Var)field.Obj).F_Size_n, 0)))
								{
									// obsolete, but left for backward compatibility
									AL4_object.Object_assign_hard(ref enum_type, C_CCC_load.M_Find_type_enum(cls, ((C_Var)field.Obj).F_Size_n, true).Obj);
									((C_Var)field.Obj.write).F_Size_value = ((C_Type)enum_type.Obj).F_Items.Count;
								}
							}
						}
					}
				}
			}
			finally
			{
				cls.Ref_dec_hard();
				structure.Ref_dec_hard();
				field.Ref_dec_hard();
				enum_type.Ref_dec_hard();
			}
		}
		
		// Restore enum type name.
		// Find enum type C_Type.
		public static Ref_obj M_Find_type_enum(Ref_obj X_C, string X_Name, bool X_Allow_import)
		{ if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
// The guard before this throws TooDeepRecursionException once the depth passes Max_recursion_deep;
// finally decreases the counter again on every exit.
AL4_system.Recursion_counter++;

			Ref_obj  found = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj  item = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj  imported = C_Type.NoneObj_C_Type.hard_link;
			
			try
			{
				int enum_count = ((C_Type)X_C.Obj).F_Enums_.Count;
				
				for (int enum_index = 0 ; enum_index < enum_count ; enum_index += 1)
				{
					AL4_object.Object_assign_hard(ref item, ((C_Type)X_C.Obj).F_Enums_.get_obj(enum_index).Obj);
					if ((AL4_system.global_activity_counter-=1) < 0)
						AL4_system.check_long_operation();
					// Matching uses the full name from M_Whole_name, and the first enum that
					// matches wins. found is returned without being released in finally.
					if (X_Name.Equals(((C_Type)item.Obj).Do.M_Whole_name()))
					{
						AL4_object.Object_assign_hard(ref found, item.Obj);
						return found;
					}
				}
				// With imports disallowed, the search ends at the class's own enums and returns
				// NONE if none matched.
				if (!X_Allow_import)
					return found;
				int import_count = ((C_Type)X_C.Obj).F_Import_.Count;
				
				for (int import_index = 0 ; import_index < import_count ; import_index += 1)
				{
					AL4_object.Object_assign_hard(ref imported, ((C_Type)X_C.Obj).F_Import_.get_obj(import_index).Obj);
					if ((AL4_system.global_activity_counter-=1) < 0)
						AL4_system.check_long_operation();
					// Each imported class is searched with imports disallowed, so the search goes
					// only one level deep and cannot cycle through classes that import each other.
					AL4_object.Object_assign_hard(ref found, C_CCC_load.M_Find_type_enum(imported, X_Name, false).Obj);
					if (!AL4_system.Is_none(found))
						return found;
				}
				return found;
			}
			catch(TooDeepRecursionException RecEx)
			{
				 AL4_system.Any_exception(RecEx);
				 // The exception is rethrown while other counted calls are on the stack
				 // (Recursion_counter above 1); only the outermost level reports it and returns
				 // NONE.
				 if (AL4_system.Recursion_counter>1) throw;
				 return C_Type.NoneObj_C_Type.hard_link;
			}
			finally
			{
				AL4_system.Recursion_counter--;
			item.Ref_dec_hard();
			imported.Ref_dec_hard();
			}
		}
		
		// Restore structure name of X_cl.
		// Find structure C_Type.
		public static Ref_obj M_Find_structure(Ref_obj X_Cl, string X_Name)
		{
			Ref_obj  found = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj  item = C_Type.NoneObj_C_Type.hard_link;
			
			try
			{
				int count = ((C_Type)X_Cl.Obj).F_Structures_.Count;
				
				for (int index = 0 ; index < count ; index += 1)
				{
					AL4_object.Object_assign_hard(ref item, ((C_Type)X_Cl.Obj).F_Structures_.get_obj(index).Obj);
					if ((AL4_system.global_activity_counter-=1) < 0)
						AL4_system.check_long_operation();
					// The character at position 1 of both names is compared first as a cheap
					// filter before the full M_Whole_name comparison. The first structure passing
					// both tests is returned, NONE otherwise.
					if (AL4_system.Single_symbol(X_Name, 1).Equals(AL4_system.Single_symbol(((C_Type)item.Obj).F_Names.get_str(0), 1)) && X_Name.Equals(((C_Type)item.Obj).Do.M_Whole_name()))
					{
						// Find read/write structures.
						AL4_object.Object_assign_hard(ref found, item.Obj);
						return found;
					}
				}
				return found;
			}
			finally
			{
				item.Ref_dec_hard();
			}
		}
		
		// Find number at the end of string in form number#number.
		public static int M_ending_number(string X_s)
		{
			int Result = 0;
			// Converts everything after the first '#': for "x#12" Find_str gives 1, so the
			// substring runs from 2 to 3 and yields 12.
			Result = AL4_system.Int(AL4_system.Substring(X_s, AL4_system.Find_str(X_s, "#")+1, X_s.Length-1));
			
			return Result;
		}
		// Restoring string.
		public static string M_unquote_string(string X_q)
		{
			string Result = "";
			bool  in_quote = false;
			int  pos = 0;
			
			try
			{
				in_quote = false;
				int start = 0;
				int end = X_q.Length-1;
				
				end += 1;
				
				for (pos = start ; pos < end ; pos += 1)
				{
					if ((AL4_system.global_activity_counter-=1) < 0)
						AL4_system.check_long_operation();
					if (!in_quote)
					{
						// before quote
						switch (((X_q[pos] == '#') ? (0) : ((X_q[pos] == '"') ? (1) : (-1))))
						{
							// Outside quotes, '#' appends M_Char of the number parsed from the
							// rest of the string. The digits that follow are then skipped one by
							// one, because outside quotes only '#' and '"' have any effect.
							case 0:
								// write character with written ascii
								Result+=C_String_functions.M_Char(AL4_system.Int(AL4_system.Substring(X_q, pos+1, X_q.Length-1)));
								break;
							// An opening quote switches to copy mode, and the quote itself is not
							// copied.
							case 1:
								in_quote = true;
								break;
						}
						continue;
					}
					// after quote
					if ('"'.Equals(X_q[pos]))
					{
						// Quote characters only toggle the mode and are never copied, so the input
						// "ab" gives ab.
						in_quote = false;
						continue;
					}
					Result += X_q[pos];
				}
			}
			catch(System.OutOfMemoryException RecEx)
			{
				AL4_system.Any_exception(RecEx);
				// Out-of-memory is rethrown while other counted calls are on the stack; at the
				// outermost level the result becomes an empty string.
				if (AL4_system.Recursion_counter > 1) throw;
				Result = "";
			}
			
			return Result;
		}
		
		// Get the first word from X_S.
		public static string M_Leading_word(string X_S)
		{
			string  Result;
			
			// Returns the text before the first space: for "int x" Find_str gives 3 and the
			// substring runs from 0 to 2, giving int.
			Result = AL4_system.Substring(X_S, 0, AL4_system.Find_str(X_S, " ")-1);
			return Result;
		}
		
		// Copy X_F1 time to X_F2.
		public static void M_Renew_file_time(string X_F1, string X_F2)
		{
			Ref_obj  detail = C_File_path.St_file_detail.New();
			Ref_obj  new_time = C_Date_time.St_date_time.New();
			Ref_obj  old_time = C_Date_time.St_date_time.New();
			
			try
			{
				AL4_object.Object_assign_hard(ref detail, C_File_path.M_File_detail(X_F1).Obj);
				AL4_object.Object_assign_hard(ref new_time, C_Date_time.St_date_time.New().Obj);
				AL4_object.Object_assign_hard(ref old_time, C_Date_time.St_date_time.New().Obj);
				((C_Date_time.St_date_time)old_time.Obj.write).f_DT = ((C_File_path.St_file_detail)detail.Obj).f_Modified;
				// X_F2 gets the modification time of X_F1 plus 2 seconds, so it ends up 2 seconds
				// newer than X_F1.
				AL4_object.Object_assign_hard(ref new_time, C_Date_time.M_Add_seconds(old_time, 2).Obj);
				C_File_path.M_Set_file_time_age(X_F2, new_time);
			}
			finally
			{
				detail.Ref_dec_hard();
				new_time.Ref_dec_hard();
				old_time.Ref_dec_hard();
			}
		}
		
		public static FixAStr  DATA = new FixAStr(new string[] { "" });
		
		static C_CCC_load()
		{
			First_localize_item = 0;
			
			
		}
	}
}
