/*
 * Models one type of the AL4 language inside the compiler. A C_Type object holds the type's names,
 * kind code, members, imports, test and localization data and translation links. Objects are built
 * through New, which links each one to itself and fills every field in Do_init_fields with empty
 * containers or the none objects of other classes. For that reason init_class_C_Type and those
 * classes' own init must run first. M_Init_system_types registers the built-in types in a
 * C_Compiler, and the static helpers below handle name matching, base-class field lookup, array
 * parameter syntax and result-variable selection.
 */
using System;
using AL4;

namespace AL4_project
{
	public class C_Type : AL4.AL4_object 
	{
		/// <summary>
		/// Offset added to an index into AL4_system.Localize_str, as in M_handle_array_param, so
		/// this class's messages start at this position in the shared table.
		/// </summary>
		public static int First_localize_item = 50;
		/** Это состояние означает, что тип не определён
		    Настоящий тип объекта будет записан после первой полной компиляции с учётом типов глобальных полей */
		public static C_Type NoneObj_C_Type;
		/// <summary>
		/// Receives writes made through NoneObj_C_Type, because init_class_C_Type points the none
		/// object's write link here.
		/// </summary>
		public static C_Type DummyObj_C_Type;
		/// <summary>
		/// Index in this array equals the F_Kind code: M_Init_system_types stores 0 for BOOL, 1 for
		/// INT, 2 for REAL, 3 for STR, 4 for ENUM, 5 for CLASS and 6 for BYTE.
		/// </summary>
		public static string[] Names_E_kind_type = new string[]{"'BOOL'", "'INT'", "'REAL'", "'STR'", "'ENUM'", "'CLASS'", "'BYTE'", "'STRUCTURE'"};
		/// <summary>
		/// Sixteen names, one per slot of the 16-entry F_Modifiers and F_Detected bit arrays; slot
		/// 0 is ABSTRACT, as set for the object type in M_Init_system_types.
		/// </summary>
		public static string[] Names_E_class_mod = new string[]{"'ABSTRACT'", "'NATIVE'", "'BAD'", "'BITWISE'", "'BYTES'", "'DESTRUCTORS'", "'RECURSIVE'", "'INFINITE'", "'UNTESTED'", "'TESTED'", "'STOPPING'", "'OPERATORS'", "'OPERATIONS'", "'DEPRECATED'", "'ABANDONED'", "'SAFE'"};
		public string F_whole_name = "";
		/// <summary>
		/// Every name the type answers to; system types get several, such as "INT" and "INTEGER".
		/// </summary>
		public AL4.DynAStr F_Names;
		public AL4.DynAStr F_Names_low;
		/// <summary>
		/// Kind code, read through Names_E_kind_type; Do_init_fields sets 0.
		/// </summary>
		public byte F_Kind;
		/// <summary>
		/// Name used in generated code, such as "int" or "AL4_object" for the system types.
		/// </summary>
		public string F_Final_name = "";
		public bool F_Compiled = false;
		/** true if corresponding prm was loaded */
		public bool F_Is_precompiled = false;
		public int F_Line = 0;
		public string F_Deprecate = "";
		/// <summary>
		/// Like every container here, the list is created with its element class's none object, and
		/// Do_init_fields fills this in.
		/// </summary>
		public AL4.DynAObjHard F_Items;
		/** list base and t.bases */
		public AL4.DynAObjWeak F_Sets_constants_;
		public AL4.DynAObjHard F_Constant_expr;
		/** Including related Classes */
		public AL4.DynAObjWeak F_Enums_;
		public AL4.DynAObjWeak F_Structures_;
		/** Static final fields. Includes enum items */
		public AL4.DynAObjHard F_Const;
		public AL4.DynAObjHard F_Method;
		public AL4.DynAObjHard F_Field;
		public AL4.DynAObjHard F_Removed_method;
		/** Constructor */
		public Ref_obj F_Construct;
		/** Destructor  */
		public Ref_obj F_Destruct;
		/** in X.Y.Z X and Y */
		public AL4.DynAObjWeak F_Specified_;
		/** in X.Y.Z Y and X */
		public AL4.DynAObjWeak F_Outer_;
		/** 0 for system types (INT,STR, ..., {}) */
		public int F_base_line = 0;
		/// <summary>
		/// Base type; M_field_defined_in_base_class follows this link upward until it reaches the
		/// none object.
		/// </summary>
		public Ref_obj F_Base_;
		public Ref_obj F_In_class_;
		public Ref_obj F_Create_base;
		/** Statements without () to init fields */
		public AL4.DynAObjHard F_Init;
		/** One or more type refers to this by F_Class_ref or F_Base_class_ref fields */
		public bool F_Has_descendant = false;
		/// <summary>
		/// Set apart from F_Has_descendant; both start false.
		/// </summary>
		public bool F_Has_instances = false;
		/** flags to define by user */
		public FixABool F_Modifiers;
		/** ... and by parser */
		public FixABool F_Detected;
		/// <summary>
		/// Do_init_fields starts it at 100.
		/// </summary>
		public int F_Tested_by;
		public double F_Tested_actually = 0;
		public bool F_Anyway = false;
		public AL4.DynAObjWeak F_Import_;
		public AL4.DynAObjWeak F_Debug_import_;
		public AL4.DynAStr F_Friends;
		public AL4.DynAObjWeak F_Back_import_;
		public AL4.DynAObjWeak F_Used_imports_;
		/** Empty string if this lines are relative to normal place in file */
		public AL4.DynAStr F_Ending_lines;
		public AL4.DynAObjWeak F_Test_import_;
		public AL4.DynAObjHard F_Test;
		public bool F_Tested = false;
		public bool F_Was_changed = false;
		public int F_Total_lines_in_test = 0;
		/** Localize preparation data:
		Name of section of function where localizable string is found */
		public int F_Localize_1st_item = 0;
		public AL4.DynAStr F_Localize_n;
		/** Actual string */
		public AL4.DynAObjHard F_Localize_s;
		/** pos of expr in *_s*.al */
		public AL4.DynAInt F_Localize_line;
		/** Cache to speed up parser */
		public int F_Cached_parameters = 0;
		/// <summary>
		/// Holds C_Table objects; F_Table_fun keeps integers beside it.
		/// </summary>
		public AL4.DynAObjHard F_Table;
		public Ref_obj F_Last_fun;
		public Ref_obj F_Last_var;
		public bool F_Is_translation = false;
		public Ref_obj F_Translation_of_;
		public AL4.DynAObjWeak F_Enums_structs_;
		public AL4.DynAObjHard F_Functions_tr;
		public AL4.DynAObjHard F_Fields_constants_tr;
		public bool F_Translated = false;
		public Ref_obj F_Translated_to_;
		/** Additional information for automatic source generation:
		  keywords (export,extend,in,static),
		  correspondence with other type (of another language),
		  translation into this language,
		  name with language code, */
		public AL4.DynAStr F_Generate_info;
		public bool F_Not_for_test = false;
		public int F_Type_total_index = 0;
		public int F_Original_type_index = 0;
		public int F_Line_continue = 0;
		public int F_Pos_cont = 0;
		public AL4.DynAStr F_Ex_info;
		public int F_Count_stored = 0;
		public string F_Path = "";
		public string F_Time_source = "";
		public Ref_obj F_Parse;
		public Ref_obj F_ccc_load;
		public int F_Line_class = 0;
		public AL4.DynAStr F_all_comment;
		public AL4.DynAStr F_all_field_fun;
		public AL4.DynAStr F_all_enum_structures;
		public bool F_History_present = false;
		public bool F_corresponded = false;
		public bool F_Disable_collecting_call = false;
		public AL4.DynAInt F_Table_fun;
		public int F_Amount_of_known = 0;
		public AL4.DynAStr F_final_n;
		public string F_Prefix_f = "";
		public bool F_made_final_names = false;
		public AL4.DynAObjHard F_Enum_items_need_q;
		public AL4.DynAObjHard F_Structure_fields_need_q;
		public AL4.DynAObjWeak F_Structures_need_q_;
		/** union of related of Enums_/Structure_field_need_q */
		public AL4.DynAObjHard F_all_enum_items;
		public AL4.DynAObjHard F_all_structure_fields;
		public AL4.DynAObjWeak F_all_enums_;
		public bool F_Force_any_case = false;
		public int F_tested_lines = 0;
		public int F_total = 0;
		public int F_untested = 0;
		/** For optimal copy */
		public AL4.DynAObjWeak F_all_hard_;
		public bool F_Need_serialization = false;
		/// <summary>
		/// For an ordinary object write is the object itself, so Write returns it; for
		/// NoneObj_C_Type it returns DummyObj_C_Type.
		/// </summary>
		public C_Type Write 
		{
			get { return ((C_Type)(write)); }
			set { write = value; }
		}
		/// <summary>
		/// Builds a fully initialised type and returns its hard link; the caller gets that link,
		/// not the object.
		/// </summary>
		public static Ref_obj New() 
		{
			C_Type Result = new C_Type();
			// Each object carries its own hard and weak Ref_obj, built with different second
			// arguments.
			Result.hard_link = new AL4.Ref_obj(Result, 0);
			Result.weak_link = new AL4.Ref_obj(Result, 1);
			// Writes through Write land on the object itself; only the none object is redirected
			// elsewhere.
			Result.Write = Result;
			// Fields are filled last, after the links exist.
			Do_init_fields(Result);
			return Result.hard_link;
		}
		/// <summary>
		/// Gives every container field a fresh empty instance and every single reference the none
		/// object of its class instead of null. Every NoneObj_* read here must already be set, so
		/// init_class_C_Type and the init of C_Var, C_Expr, C_Fun, C_Assign, C_Table, C_Parser and
		/// C_CCC_load must run before the first New.
		/// </summary>
		public static void Do_init_fields(C_Type Result) 
		{
			Result.F_Names = new AL4.DynAStr();
			Result.F_Names_low = new AL4.DynAStr();
			Result.F_whole_name = "";
			Result.F_Kind = (byte)(0 /*BOOL*/);
			Result.F_Final_name = "";
			Result.F_Compiled = false;
			Result.F_Is_precompiled = false;
			Result.F_Line = 0;
			Result.F_Deprecate = "";
			Result.F_Items = new AL4.DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
			Result.F_Sets_constants_ = new AL4.DynAObjWeak(NoneObj_C_Type.hard_link);
			Result.F_Constant_expr = new AL4.DynAObjHard(C_Expr.NoneObj_C_Expr.hard_link);
			Result.F_Enums_ = new AL4.DynAObjWeak(NoneObj_C_Type.hard_link);
			Result.F_Structures_ = new AL4.DynAObjWeak(NoneObj_C_Type.hard_link);
			Result.F_Const = new AL4.DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
			Result.F_Method = new AL4.DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_Field = new AL4.DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
			Result.F_Removed_method = new AL4.DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_Construct = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_Destruct = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_Specified_ = new AL4.DynAObjWeak(NoneObj_C_Type.hard_link);
			Result.F_Outer_ = new AL4.DynAObjWeak(NoneObj_C_Type.hard_link);
			Result.F_base_line = 0;
			Result.F_Base_ = (Ref_obj)(global::AL4_project.C_Type.NoneObj_C_Type.hard_link);
			Result.F_In_class_ = (Ref_obj)(global::AL4_project.C_Type.NoneObj_C_Type.hard_link);
			Result.F_Create_base = (Ref_obj)(C_Assign.NoneObj_C_Assign.hard_link);
			Result.F_Init = new AL4.DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
			Result.F_Has_descendant = false;
			Result.F_Has_instances = false;
			// Sixteen slots, matching the sixteen names in Names_E_class_mod.
			Result.F_Modifiers = new AL4.FixABool(16);
			Result.F_Detected = new AL4.FixABool(16);
			Result.F_Tested_by = 100;
			Result.F_Tested_actually = 0;
			Result.F_Anyway = false;
			Result.F_Import_ = new AL4.DynAObjWeak(NoneObj_C_Type.hard_link);
			Result.F_Debug_import_ = new AL4.DynAObjWeak(NoneObj_C_Type.hard_link);
			Result.F_Friends = new AL4.DynAStr();
			Result.F_Back_import_ = new AL4.DynAObjWeak(NoneObj_C_Type.hard_link);
			Result.F_Used_imports_ = new AL4.DynAObjWeak(NoneObj_C_Type.hard_link);
			Result.F_Ending_lines = new AL4.DynAStr();
			Result.F_Test_import_ = new AL4.DynAObjWeak(NoneObj_C_Type.hard_link);
			Result.F_Test = new AL4.DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_Tested = false;
			Result.F_Was_changed = false;
			Result.F_Total_lines_in_test = 0;
			Result.F_Localize_1st_item = 0;
			Result.F_Localize_n = new AL4.DynAStr();
			Result.F_Localize_s = new AL4.DynAObjHard(C_Expr.NoneObj_C_Expr.hard_link);
			Result.F_Localize_line = new AL4.DynAInt();
			Result.F_Cached_parameters = 0;
			Result.F_Table = new AL4.DynAObjHard(C_Table.NoneObj_C_Table.hard_link);
			Result.F_Last_fun = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_Last_var = (Ref_obj)(C_Var.NoneObj_C_Var.hard_link);
			Result.F_Is_translation = false;
			Result.F_Translation_of_ = (Ref_obj)(global::AL4_project.C_Type.NoneObj_C_Type.hard_link);
			Result.F_Enums_structs_ = new AL4.DynAObjWeak(NoneObj_C_Type.hard_link);
			Result.F_Functions_tr = new AL4.DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_Fields_constants_tr = new AL4.DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
			Result.F_Translated = false;
			Result.F_Translated_to_ = (Ref_obj)(global::AL4_project.C_Type.NoneObj_C_Type.hard_link);
			Result.F_Generate_info = new AL4.DynAStr();
			Result.F_Not_for_test = false;
			Result.F_Type_total_index = 0;
			Result.F_Original_type_index = 0;
			Result.F_Line_continue = 0;
			Result.F_Pos_cont = 0;
			Result.F_Ex_info = new AL4.DynAStr();
			Result.F_Count_stored = 0;
			Result.F_Path = "";
			Result.F_Time_source = "";
			Result.F_Parse = (Ref_obj)(C_Parser.NoneObj_C_Parser.hard_link);
			Result.F_ccc_load = (Ref_obj)(C_CCC_load.NoneObj_C_CCC_load.hard_link);
			Result.F_Line_class = 0;
			Result.F_all_comment = new AL4.DynAStr();
			Result.F_all_field_fun = new AL4.DynAStr();
			Result.F_all_enum_structures = new AL4.DynAStr();
			Result.F_History_present = false;
			Result.F_corresponded = false;
			Result.F_Disable_collecting_call = false;
			Result.F_Table_fun = new AL4.DynAInt();
			Result.F_Amount_of_known = 0;
			Result.F_final_n = new AL4.DynAStr();
			Result.F_Prefix_f = "";
			Result.F_made_final_names = false;
			Result.F_Enum_items_need_q = new AL4.DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
			Result.F_Structure_fields_need_q = new AL4.DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
			Result.F_Structures_need_q_ = new AL4.DynAObjWeak(NoneObj_C_Type.hard_link);
			Result.F_all_enum_items = new AL4.DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
			Result.F_all_structure_fields = new AL4.DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
			Result.F_all_enums_ = new AL4.DynAObjWeak(NoneObj_C_Type.hard_link);
			Result.F_Force_any_case = false;
			Result.F_tested_lines = 0;
			Result.F_total = 0;
			Result.F_untested = 0;
			Result.F_all_hard_ = new AL4.DynAObjWeak(NoneObj_C_Type.hard_link);
			Result.F_Need_serialization = false;
		}
		/// <summary>
		/// Methods live in a separate object held in DO: Methods_C_Type for ordinary objects,
		/// Noneclass_C_Type for the two sentinels.
		/// </summary>
		public Methods_C_Type Do 
		{
			get { return ((Methods_C_Type)(DO)); }
		}
		/// <summary>
		/// Same as New but skips Do_init_fields, so container fields stay null. This is the only
		/// way to build NoneObj_C_Type, since Do_init_fields itself reads NoneObj_C_Type.hard_link.
		/// </summary>
		public static Ref_obj New_nofields()
		{
			C_Type Result = new C_Type();
			// The hard link gets a different second argument than in New.
			Result.hard_link = new AL4.Ref_obj(Result, 2);
			Result.weak_link = new AL4.Ref_obj(Result, 1);
			Result.Write = Result;
			return Result.hard_link;
		}
		/// <summary>
		/// Creates a full type through New, then hands ownership of it to owner.
		/// </summary>
		public static Ref_obj New_owned(Ref_obj owner)
		{
			AL4.Ref_obj Result = C_Type.New();
			Result.Obj.Owned_by(owner);
			return Result;
		}
		/// <summary>
		/// Creates the two sentinels for this class; must run before any New.
		/// </summary>
		public static void init_class_C_Type()
		{
			NoneObj_C_Type = (C_Type)(C_Type.New_nofields().Obj);
			// The count is -1, and the object is flagged as the NONE object.
			NoneObj_C_Type.hard_link.Count=-1;
			NoneObj_C_Type.Is_NONE_object = true;
			DummyObj_C_Type = (C_Type)(C_Type.New_nofields().Obj);
			// Writes meant for the none object are sent to the dummy, leaving the none object's
			// own data as built.
			NoneObj_C_Type.write = global::AL4_project.C_Type.DummyObj_C_Type;
			// Both sentinels get Noneclass_C_Type as DO, replacing the Methods_C_Type set by the
			// constructor.
			NoneObj_C_Type.DO = new Noneclass_C_Type(NoneObj_C_Type);
			DummyObj_C_Type.DO = new Noneclass_C_Type(DummyObj_C_Type);
		}
		/// <summary>
		/// A type has no base none object, so null is returned.
		/// </summary>
		public override AL4.AL4_object NONE_base_obj()
		{
			return null;
		}
		public override AL4.Ref_obj NONE_obj_instance()
		{
			return ((AL4.Ref_obj)(C_Type.NoneObj_C_Type.hard_link));
		}
		/// <summary>
		/// Each ordinary instance gets its own method object bound to it.
		/// </summary>
		public C_Type()
		{
			DO = new Methods_C_Type(this);
		}
		/// <summary>
		/// Creates the built-in types and stores each in its F_TYPE_* field of the compiler passed
		/// as X_C. For each type it sets names, kind code, generated name and indices, then calls
		/// CONSTRUCT. Writes go through Obj.write, reads through Obj.
		/// </summary>
		public static void M_Init_system_types(Ref_obj X_C)
		{
			C_Type F_t;
			try
			{
			  // Hard assignment into the compiler field keeps the new type alive; New's own hard
			  // link is not kept.
			  AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(X_C.Obj.write)).F_TYPE_BOOL, New().Obj);
			  F_t = (C_Type)(((C_Compiler)(X_C.Obj)).F_TYPE_BOOL.Obj.write);
			  F_t.F_Names.Add("BOOL");
			  F_t.F_Names.Add("BOOLEAN");
			  F_t.F_Kind = (byte)(0 /*BOOL*/);
			  F_t.F_Final_name = "bool";
			  // System types take total and original indices 1 to 5 in order BOOL, BYTE, INT,
			  // REAL, STR.
			  F_t.F_Type_total_index = 1;
			  F_t.F_Original_type_index = 1;
			  ((C_Type)(((C_Compiler)(X_C.Obj)).F_TYPE_BOOL.Obj)).Do.CONSTRUCT();
			  AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(X_C.Obj.write)).F_TYPE_BYTE, New().Obj);
			  F_t = (C_Type)(((C_Compiler)(X_C.Obj)).F_TYPE_BYTE.Obj.write);
			  F_t.F_Names.Add("BYTE");
			  F_t.F_Kind = (byte)(6 /*BYTE*/);
			  F_t.F_Final_name = "byte";
			  F_t.F_Type_total_index = 2;
			  F_t.F_Original_type_index = 2;
			  ((C_Type)(((C_Compiler)(X_C.Obj)).F_TYPE_BYTE.Obj)).Do.CONSTRUCT();
			  AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(X_C.Obj.write)).F_TYPE_INT, New().Obj);
			  F_t = (C_Type)(((C_Compiler)(X_C.Obj)).F_TYPE_INT.Obj.write);
			  F_t.F_Names.Add("INT");
			  F_t.F_Names.Add("INTEGER");
			  F_t.F_Kind = (byte)(1 /*INT*/);
			  F_t.F_Final_name = "int";
			  F_t.F_Type_total_index = 3;
			  F_t.F_Original_type_index = 3;
			  ((C_Type)(((C_Compiler)(X_C.Obj)).F_TYPE_INT.Obj)).Do.CONSTRUCT();
			  AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(X_C.Obj.write)).F_TYPE_REAL, New().Obj);
			  F_t = (C_Type)(((C_Compiler)(X_C.Obj)).F_TYPE_REAL.Obj.write);
			  F_t.F_Names.Add("REAL");
			  F_t.F_Kind = (byte)(2 /*REAL*/);
			  F_t.F_Final_name = "double";
			  F_t.F_Type_total_index = 4;
			  F_t.F_Original_type_index = 4;
			  ((C_Type)(((C_Compiler)(X_C.Obj)).F_TYPE_REAL.Obj)).Do.CONSTRUCT();
			  AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(X_C.Obj.write)).F_TYPE_STR, New().Obj);
			  F_t = (C_Type)(((C_Compiler)(X_C.Obj)).F_TYPE_STR.Obj.write);
			  F_t.F_Names.Add("STR");
			  F_t.F_Names.Add("STRING");
			  F_t.F_Kind = (byte)(3 /*STR*/);
			  F_t.F_Final_name = "string";
			  F_t.F_Type_total_index = 5;
			  F_t.F_Original_type_index = 5;
			  ((C_Type)(((C_Compiler)(X_C.Obj)).F_TYPE_STR.Obj)).Do.CONSTRUCT();
			  AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(X_C.Obj.write)).F_TYPE_OBJ, New().Obj);
			  F_t = (C_Type)(((C_Compiler)(X_C.Obj)).F_TYPE_OBJ.Obj.write);
			  // Both the object type and the enum pseudo-type are named "{}"; only the object type
			  // also has "{Object}".
			  F_t.F_Names.Add("{}");
			  F_t.F_Names.Add("{Object}");
			  F_t.F_Kind = (byte)(5 /*CLASS*/);
			  // The object type is abstract and has original index 0 but no F_Type_total_index
			  // set.
			  F_t.F_Modifiers.set_bool(0 /*ABSTRACT*/, true);
			  F_t.F_Final_name = "AL4_object";
			  F_t.F_Original_type_index = 0;
			  ((C_Type)(((C_Compiler)(X_C.Obj)).F_TYPE_OBJ.Obj)).Do.CONSTRUCT();
			  AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)(X_C.Obj.write)).F_TYPE_ENUM, New().Obj);
			  F_t = (C_Type)(((C_Compiler)(X_C.Obj)).F_TYPE_ENUM.Obj.write);
			  F_t.F_Names.Add("{}");
			  F_t.F_Kind = (byte)(4 /*ENUM*/);
			  // The enum pseudo-type gets original index -1 and keeps an empty F_Final_name.
			  F_t.F_Original_type_index = -1;
			  ((C_Type)(((C_Compiler)(X_C.Obj)).F_TYPE_ENUM.Obj)).Do.CONSTRUCT();
			}
			catch (System.OutOfMemoryException exc_)
			{
			    // Out-of-memory is reported; it is rethrown only when called inside deeper
			    // recursion, otherwise the remaining types are left unset.
			    AL4.AL4_system.Any_exception(exc_);
			    if (AL4.AL4_system.Recursion_counter > 1)
			        throw;
			}
		}
		/// <summary>
		/// Returns true if any field of X_B or of any type up its F_Base_ chain has any name in
		/// X_Names. Returns false on the none object, which ends the chain. Example: a field named
		/// "x" in the base of the base is found on the third call.
		/// </summary>
		public static bool M_field_defined_in_base_class(Ref_obj X_B, ArrayStr X_Names)
		{
			// The depth check and increment sit outside try, so a throw here skips the finally and
			// leaves the counter unchanged.
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
			    throw new AL4.TooDeepRecursionException();
			AL4.AL4_system.Recursion_counter++;
			bool Result = false;
			AL4.Ref_obj F_k = C_Var.NoneObj_C_Var.hard_link;
			string F_name = "";
			try
			{
			  // Reaching the none object ends the climb up the base chain.
			  if (AL4.AL4_system.Is_none(X_B))
			   {
			    return Result;
			   }
			  int F_l = ((C_Type)(X_B.Obj)).F_Field.Count;
			  int F_i=0;
			  int F_ii=F_l-1;
			  while (F_i<=F_ii)
			   {
			    // F_k holds a hard reference to the current field; the finally releases it on
			    // every exit.
			    AL4.AL4_object.Object_assign_hard(ref F_k, ((C_Type)(X_B.Obj)).F_Field.get_obj(F_i).Obj);
			    // Every loop pass lowers the shared activity counter; when it goes below zero
			    // check_long_operation is called.
			    if((global::AL4.AL4_system.global_activity_counter=
			        global::AL4.AL4_system.global_activity_counter-1)<0)
			       AL4.AL4_system.check_long_operation();
			    int F_j = 0;
			    int F_jj = X_Names.Count-1;
			    while (F_j<=F_jj)
			     {
			      F_name = X_Names.get_str(F_j);
			      if((global::AL4.AL4_system.global_activity_counter=
			          global::AL4.AL4_system.global_activity_counter-1)<0)
			         AL4.AL4_system.check_long_operation();
			      // Any name of the field against any requested name; the first hit ends the whole
			      // search.
			      if (((C_Var)(F_k.Obj)).F_Names.Contains(F_name))
			       {
			        Result = true;
			        return Result;
			       }
			      F_j++;
			     }
			    F_i++;
			   }
			  // No match here, so the search goes on in the base type; depth grows by one per base
			  // level.
			  Result = M_field_defined_in_base_class(((C_Type)(X_B.Obj)).F_Base_, X_Names);
			  return Result;
			}
			catch (AL4.TooDeepRecursionException exc_)
			{
			    // Too-deep recursion is reported. It is passed upward while nested calls remain,
			    // and the outermost call returns false.
			    AL4.AL4_system.Any_exception(exc_);
			    if (AL4.AL4_system.Recursion_counter > 1)
			        throw;
			    return false;
			}
			finally 
			{
			  // Undoes the increment made before try, on every exit from inside it.
			  AL4.AL4_system.Recursion_counter--;
			  F_k.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Halves X_N while it is even and returns true only if it reaches 1. For 8 the steps are
		/// 8, 4, 2, 1, so the result is true. For 12 the steps are 12, 6, 3, and 3 is odd, so the
		/// result is false. Zero returns false at once.
		/// </summary>
		public static bool M_is_power_of_two(int X_N)
		{
			bool Result = false;
			int F_m = 0;
			int F_i = 0;
			int F_j = 0;
			F_m = X_N;
			F_i = 0;
			// Caps the loop at 1001 passes; if the cap is reached the result stays false.
			F_j = 1000;
			F_j++;
			while (F_i<F_j)
			 {
			  if((global::AL4.AL4_system.global_activity_counter=
			      global::AL4.AL4_system.global_activity_counter-1)<0)
			     AL4.AL4_system.check_long_operation();
			  if (F_m==0)
			   {
			    return Result;
			   }
			  if (F_m==1)
			   {
			    Result = true;
			    return Result;
			   }
			  if (F_m%2!=0)
			   {
			    return Result;
			   }
			  F_m = AL4.AL4_system.Safe_div_int(F_m, 2);
			  F_i++;
			 }
			return Result;
		}
		/// <summary>
		/// Sets slot 1 (INIT) of the field's modifier array, writing through the field's write
		/// link.
		/// </summary>
		public static void M_modifier_obj_INIT(Ref_obj X_Field)
		{
			((C_Var)(X_Field.Obj.write)).F_Modifier.set_bool(1 /*INIT*/, true);
		}
		/// <summary>
		/// Parses an optional array suffix after a parameter. A plain "[" "]" marks the parameter
		/// as an array. "[*" also marks it fixed. "[{" marks it fixed, scans a type into F_Size_n
		/// and reports a localized error. Every form must close with "]".
		/// </summary>
		public static void M_handle_array_param(Ref_obj X_P, Ref_obj X_Parse)
		{
			// Without "[" nothing is consumed and the parameter is left unchanged.
			if (((C_Parser)(X_Parse.Obj)).Do.M_Symbol("["))
			 {
			  ((C_Var)(X_P.Obj.write)).F_Is_array = true;
			  // -1 means no special marker; 0 stands for "*" and 1 for "{".
			  int F_103_lxbint = -1;
			  string F_next = ((C_Parser)(X_Parse.Obj)).Do.M_Next_char();
			  // Appending a NUL character makes index 0 exist even when M_Next_char returns an
			  // empty string; NUL then matches no case and the code stays -1.
			  switch ((F_next+((char)(0)))[0])
			   {
			    case '*':
			     if (F_next=="*")
			      {
			       F_103_lxbint = 0;
			       break;
			      }
			     break;
			    case '{':
			     if (F_next=="{")
			      {
			       F_103_lxbint = 1;
			       break;
			      }
			     break;
			   }
			  switch (F_103_lxbint)
			   {
			    case 0:
			     ((C_Var)(X_P.Obj.write)).F_Is_fixed = true;
			     ((C_Parser)(X_Parse.Obj)).Do.M_Skip_char();
			     break;
			    case 1:
			     ((C_Var)(X_P.Obj.write)).F_Is_fixed = true;
			     ((C_Var)(X_P.Obj.write)).F_Size_n = ((C_Parser)(X_Parse.Obj)).Do.M_Scan_type();
			     ((C_Parser)(X_Parse.Obj)).Do.M_Err(AL4.AL4_system.Localize_str[98 + First_localize_item]);
			     break;
			   }
			  ((C_Parser)(X_Parse.Obj)).Do.M_Wait("]");
			 }
		}
		/// <summary>
		/// Compares X_Name with every entry of X_A after lowering both with M_Lower; "Item" matches
		/// "ITEM". The loop checks every entry even after a match. An empty array gives false.
		/// </summary>
		public static bool M_name_in_nocase(string X_Name, ArrayStr X_A)
		{
			bool Result = false;
			string F_s = "";
			string F_t = "";
			F_s = C_String_functions.M_Lower(X_Name);
			int F_i = 0;
			int F_ii = X_A.Count;
			while (F_i<F_ii)
			 {
			  F_t = X_A.get_str(F_i);
			  if((global::AL4.AL4_system.global_activity_counter=
			      global::AL4.AL4_system.global_activity_counter-1)<0)
			     AL4.AL4_system.check_long_operation();
			  Result = Result || C_String_functions.M_Lower(F_t).Equals(F_s);
			  F_i++;
			 }
			return Result;
		}
		/// <summary>
		/// True as soon as any name in X_X is found in X_Y by X_Y.Contains; an empty X_X gives
		/// false.
		/// </summary>
		public static bool M_surnamed(ArrayStr X_X, ArrayStr X_Y)
		{
			bool Result = false;
			string F_name = "";
			int F_i = 0;
			int F_ii = X_X.Count;
			while (F_i<F_ii)
			 {
			  F_name = X_X.get_str(F_i);
			  if((global::AL4.AL4_system.global_activity_counter=
			      global::AL4.AL4_system.global_activity_counter-1)<0)
			     AL4.AL4_system.check_long_operation();
			  if (X_Y.Contains(F_name))
			   {
			    Result = true;
			    return Result;
			   }
			  F_i++;
			 }
			return Result;
		}
		/// <summary>
		/// Strips a trailing "_&lt;digits&gt;" from X_Name. For "name_12" the last underscore is
		/// followed only by digits, so the part before it is cut with Substring(0, F_ind-1). Names
		/// without an underscore, or with any non-digit after the last one, are returned unchanged.
		/// </summary>
		public static string M_remove_ending_index(string X_Name)
		{
			string Result = "";
			int F_ind = 0;
			int F_i = 0;
			Result = X_Name;
			F_ind = C_String_functions.M_Find_last(X_Name, "_");
			if (F_ind<0)
			 {
			  return Result;
			 }
			F_i = F_ind+1;
			int F_ii = X_Name.Length-1;
			F_ii++;
			while (F_i<F_ii)
			 {
			  if((global::AL4.AL4_system.global_activity_counter=
			      global::AL4.AL4_system.global_activity_counter-1)<0)
			     AL4.AL4_system.check_long_operation();
			  // Any non-digit after the last underscore keeps the full name.
			  if (!"0123456789".Contains(AL4.AL4_system.Single_symbol(X_Name, F_i)))
			   {
			    return Result;
			   }
			  F_i++;
			 }
			// A name ending in a bare underscore, such as "abc_", also reaches here, because its
			// empty tail passes the digit check.
			Result = AL4.AL4_system.Substring(X_Name, 0, F_ind-1);
			return Result;
		}
		/// <summary>
		/// Appends to X_All_t the type of each field of X_St that is not already in the list, so
		/// each type appears once, in order of first use.
		/// </summary>
		public static void M_add_types_of_struc(Ref_obj X_St, ArrayObjHard X_All_t)
		{
			AL4.Ref_obj F_yy = C_Var.NoneObj_C_Var.hard_link;
			try
			{
			  int F_i = 0;
			  int F_ii = ((C_Type)(X_St.Obj)).F_Field.Count;
			  while (F_i<F_ii)
			   {
			    AL4.AL4_object.Object_assign_hard(ref F_yy, ((C_Type)(X_St.Obj)).F_Field.get_obj(F_i).Obj);
			    if((global::AL4.AL4_system.global_activity_counter=
			        global::AL4.AL4_system.global_activity_counter-1)<0)
			       AL4.AL4_system.check_long_operation();
			    if (!X_All_t.Contains(((C_Var)(F_yy.Obj)).F_Type_))
			     {
			      X_All_t.Add(((C_Var)(F_yy.Obj)).F_Type_);
			     }
			    F_i++;
			   }
			  return ;
			}
			catch (System.OutOfMemoryException exc_)
			{
			    AL4.AL4_system.Any_exception(exc_);
			    if (AL4.AL4_system.Recursion_counter > 1)
			        throw;
			    return;
			}
			finally 
			{
			  // Releases the hard reference F_yy holds to the last field visited.
			  F_yy.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Returns one of two codes: GREEN (2) when X_Tested is at least X_Total, else RED (12). 5
		/// of 5 and 0 of 0 both give GREEN, and 4 of 5 gives RED.
		/// </summary>
		public static byte M_color_depending_on_percentage(int X_Tested, int X_Total)
		{
			byte Result = 0;
			if (X_Tested>=X_Total)
			 {
			  Result = (byte)(2 /*GREEN*/);
			  return Result;
			 }
			Result = (byte)(12 /*RED*/);
			return Result;
		}
		/// <summary>
		/// Returns a local variable of function X_F whose type is X_T. The first non-array local
		/// with exactly that type object is reused. Otherwise a new one is created, added to
		/// F_Local_var and named "v" plus the new count. Example: with three locals the new one is
		/// the fourth and is named "v4".
		/// </summary>
		public static AL4.Ref_obj M_result_of_type(Ref_obj X_T, Ref_obj X_F)
		{
			AL4.Ref_obj Result = C_Var.NoneObj_C_Var.hard_link;
			AL4.Ref_obj F_v = C_Var.NoneObj_C_Var.hard_link;
			try
			{
			  int F_i = 0;
			  int F_ii = ((C_Fun)(X_F.Obj)).F_Local_var.Count;
			  while (F_i<F_ii)
			   {
			    AL4.AL4_object.Object_assign_hard(ref F_v, ((C_Fun)(X_F.Obj)).F_Local_var.get_obj(F_i).Obj);
			    if((global::AL4.AL4_system.global_activity_counter=
			        global::AL4.AL4_system.global_activity_counter-1)<0)
			       AL4.AL4_system.check_long_operation();
			    // Type match is by object identity, and array variables are never reused.
			    if (!((C_Var)(F_v.Obj)).F_Is_array&&((C_Var)(F_v.Obj)).F_Type_.Obj == X_T.Obj)
			     {
			      AL4.AL4_object.Object_assign_hard(ref Result, F_v.Obj);
			      return Result;
			     }
			    F_i++;
			   }
			  AL4.AL4_object.Object_assign_hard(ref Result, C_Var.New().Obj);
			  ((C_Var)(Result.Obj.write)).F_Line = 0;
			  // The variable holds only a weak link to its type.
			  AL4.AL4_object.Object_assign_weak(ref ((C_Var)(Result.Obj.write)).F_Type_, X_T.Obj);
			  ((C_Var)(Result.Obj)).Do.CONSTRUCT();
			  ((C_Fun)(X_F.Obj)).F_Local_var.Add(Result);
			  ((C_Var)(Result.Obj)).Do.M_Set_final_name("v"+AL4.AL4_system.Str(((C_Fun)(X_F.Obj)).F_Local_var.Count));
			  return Result;
			}
			catch (System.OutOfMemoryException exc_)
			{
			    AL4.AL4_system.Any_exception(exc_);
			    if (AL4.AL4_system.Recursion_counter > 1)
			        throw;
			    // On out of memory at the outermost level, the none variable is returned instead
			    // of a result.
			    return (Ref_obj)(C_Var.NoneObj_C_Var.hard_link);
			}
			finally 
			{
			  F_v.Ref_dec_hard();
			}
		}
		public static FixAStr DATA = new FixAStr(new string[]{""});
	}
	
}
