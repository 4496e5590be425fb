/*
 * Holds one compiler run's global state: options, built-in types and constants, class lists,
 * statistics and logging state, plus static helpers for option parsing and class dependency
 * checks. New builds a working instance and fills every field through Do_init_fields.
 * init_class_C_Compiler uses New_nofields to build the NONE and Dummy placeholder instances, and
 * writes through the NONE instance are redirected to the Dummy one. The static helpers turn option
 * text into paths, booleans, numbers and strings, with %NAME% environment expansion for paths.
 * Other helpers walk C_Fun, C_Expr and C_Type graphs to find field reads, cross-class calls and
 * type uses, releasing every hard reference they take in finally blocks.
 */
using System;
using AL4;

namespace AL4_project
{
	public class C_Compiler : AL4.AL4_object 
	{
		/// <summary>
		/// Offset added to indices into AL4_system.Localize_str; the error text in
		/// M_side_effects_in_expr is entry 44 + 4 = 48.
		/// </summary>
		public static int First_localize_item = 4;
		/// <summary>
		/// Placeholder meaning "no compiler", built by init_class_C_Compiler;
		/// M_side_effects_in_expr starts its compiler local from its hard link.
		/// </summary>
		public static C_Compiler NoneObj_C_Compiler;
		/// <summary>
		/// Target of writes made through the NONE object: init_class_C_Compiler sets
		/// NoneObj_C_Compiler.write to this object, so Write on the NONE object returns this one.
		/// </summary>
		public static C_Compiler DummyObj_C_Compiler;
		/** take the command line from the process parameters */
		public bool F_USE_PARAMETERS = true;
		public AL4.DynAStr F_Source_files;
		public AL4.DynAStr F_Source_paths;
		public AL4.DynAStr F_Source_test_paths;
		public AL4.DynAStr F_Copy_files;
		public AL4.DynAObjHard F_Copy_for_class;
		public AL4.DynAStr F_Copy_files_test;
		/** $NAME options */
		public AL4.DynAStr F_Defined_name;
		/** values of $NAME options (same index) */
		public AL4.DynAStr F_Defined_value;
		public string F_Destination = "";
		public string F_Project = "";
		public string F_section = "";
		/// <summary>
		/// Three case spellings of the same extension are kept as separate fields; Do_init_fields
		/// resets each of them to these values.
		/// </summary>
		public string F_Ext = ".AL4";
		public string F_Ext2 = ".al4";
		public string F_Ext3 = ".Al4";
		public int F_Max_err = 0;
		public int F_Max_warn = 100;
		public bool F_Warning_80 = false;
		public bool F_Verbose = false;
		public bool F_Verbose2 = false;
		public bool F_Final = false;
		public bool F_Debugging = false;
		/** letters of optimizations allowed */
		public string F_Optimizations = "";
		public bool F_Noconsole = false;
		public bool F_Test_report = true;
		public bool F_Test_report_show = false;
		public bool F_Run = false;
		public string F_Param = "";
		public bool F_Ok_warnings = false;
		public bool F_Ok2 = false;
		public bool F_Not_auto_inline = false;
		public bool F_Not_unroll = false;
		public bool F_Do_not_localize = false;
		public bool F_Do_not_save_unlocalized = false;
		public bool F_Do_not_show_platform_dependent = false;
		public bool F_Do_not_stop = false;
		public int F_Max_count_call_replacements = -2;
		/// <summary>
		/// Each Ref_obj field of the built-in type, constant, expression and system-function groups
		/// below starts, after Do_init_fields, at the NONE object of its class (C_Type, C_Var,
		/// C_Expr or C_Fun). It is never left null, so Is_none is the test for "not set yet".
		/// </summary>
		public Ref_obj F_TYPE_BOOL;
		public Ref_obj F_TYPE_BYTE;
		public Ref_obj F_TYPE_INT;
		public Ref_obj F_TYPE_REAL;
		public Ref_obj F_TYPE_STR;
		public Ref_obj F_TYPE_OBJ;
		public Ref_obj F_TYPE_ENUM;
		public Ref_obj F_TRUE_c;
		public Ref_obj F_FALSE_c;
		public Ref_obj F_NONE_c;
		public Ref_obj F_N0_c;
		public Ref_obj F_N1_c;
		public Ref_obj F_M1_c;
		public Ref_obj F_e0;
		public Ref_obj F_e1;
		public Ref_obj F_em1;
		public Ref_obj F_e_Max_int;
		public Ref_obj F_EMPTY_str;
		public Ref_obj F_TEST_f;
		public Ref_obj F_THIS_var;
		public Ref_obj F_THIS_expr;
		public Ref_obj F_INFINITY_c;
		public Ref_obj F_NAN_c;
		public Ref_obj F_SYSFUN_Index;
		public Ref_obj F_SYSFUN_Len;
		public Ref_obj F_SYSFUN_Count;
		public Ref_obj F_SYSFUN_Name;
		public Ref_obj F_SYSFUN_Find_str;
		public Ref_obj F_SYSFUN_Clear;
		public Ref_obj F_SYSFUN_Insert;
		public Ref_obj F_SYSFUN_Delete;
		public Ref_obj F_SYSFUN_Allocate;
		public Ref_obj F_SYSFUN_Remove;
		public Ref_obj F_SYSFUN_Find_item;
		public Ref_obj F_SYSFUN_Swap;
		public Ref_obj F_SYSFUN_Str;
		public Ref_obj F_SYSFUN_RealStr;
		public Ref_obj F_SYSFUN_BoolStr;
		public Ref_obj F_SYSFUN_StrInt;
		public Ref_obj F_SYSFUN_RealInt;
		public Ref_obj F_SYSFUN_EnumInt;
		public Ref_obj F_SYSFUN_StrHex16;
		public Ref_obj F_SYSFUN_First;
		public Ref_obj F_SYSFUN_Next;
		public Ref_obj F_SYSFUN_Previous;
		public Ref_obj F_SYSFUN_Last;
		public Ref_obj F_SYSFUN_Shl;
		public Ref_obj F_SYSFUN_Shr;
		public Ref_obj F_SYSFUN_Rol;
		public Ref_obj F_SYSFUN_Ror;
		public Ref_obj F_SYSFUN_Compare_substrings;
		public Ref_obj F_SYSFUN_Compare_substr1;
		public Ref_obj F_SYSFUN_Clone;
		public Ref_obj F_SYSFUN_Dismiss;
		public Ref_obj F_Enumeration_wait;
		/// <summary>
		/// These start at the NONE object of C_Date_time.St_date_time.
		/// </summary>
		public Ref_obj F_Time_start0;
		public Ref_obj F_Time_start1;
		public Ref_obj F_Time_finished;
		public AL4.DynAStr F_Changed_classes;
		/** all classes loaded (0 = main class) */
		public AL4.DynAObjHard F_All_classes;
		public AL4.DynAObjHard F_Removed_classes;
		public AL4.DynAStr F_All_class_names;
		public AL4.DynAStr F_Incremented;
		/// <summary>
		/// Saved and restored around the error report in M_side_effects_in_expr, so the report is
		/// tied to the reported function's class without leaving that class current afterwards.
		/// </summary>
		public Ref_obj F_Current_class;
		public Ref_obj F_Current_fun;
		public Ref_obj F_Current_array;
		public Ref_obj F_prev_class_;
		public Ref_obj F_prev_class_w_;
		public AL4.DynAStr F_cache_dir;
		public AL4.DynAObjHard F_Functions_used;
		public AL4.DynAObjHard F_observed;
		public AL4.DynAObjHard F_Classes_objects_created;
		public AL4.DynAObjHard F_Classes_used;
		/// <summary>
		/// Statistics counters; Do_init_fields sets all of them to zero.
		/// </summary>
		public int F_Count_C0 = 0;
		public int F_Count_C1 = 0;
		public int F_Count_E0 = 0;
		public int F_Count_E1 = 0;
		public int F_Count_E2 = 0;
		public int F_Count_F0 = 0;
		public int F_Count_F1 = 0;
		public int F_Count_F2 = 0;
		public int F_Count_I1 = 0;
		public int F_Count_I2 = 0;
		public int F_Count_P0 = 0;
		public int F_Count_R0 = 0;
		public int F_Count_R1 = 0;
		public int F_Count_R2 = 0;
		public int F_Count_R3 = 0;
		public int F_Count_R4 = 0;
		public int F_Count_V0 = 0;
		public int F_Count_V2 = 0;
		public int F_Count_V3 = 0;
		public int F_Count_V4 = 0;
		public int F_Count_call_replacements = 0;
		public int F_Count_extr = 0;
		public int F_Count_remove_local_var = 0;
		public int F_Debug_Attempt = 0;
		public int F_Errors_count = 0;
		public int F_Warnings_count = 0;
		public int F_I1_optimizations = 0;
		public int F_Optimizations_count = 0;
		public int F_Total_fun = 0;
		public int F_Total_inline_fun = 0;
		public int F_Total_replace_index = 0;
		public int F_Total_st = 0;
		public int F_Total_temp_var = 0;
		public int F_Total_var = 0;
		public int F_count_removed_static_f = 0;
		public int F_total_constant_expr = 0;
		public int F_total_copy_var = 0;
		public bool F_TEST_value = false;
		public bool F_Want_tests = false;
		public bool F_Any_class_from_ccc = false;
		public bool F_And_or_operations_present = false;
		public bool F_Compiling_LIKE = false;
		public bool F_Suppress_err = false;
		public bool F_Todo_warn = false;
		public bool F_stop_html_log = false;
		public int F_Add_to_line = 0;
		public string F_Additional_text = "";
		public string F_Error_prefix = "";
		public int F_Error_Called_from_line = 0;
		public string F_Executable = "";
		/// <summary>
		/// Starts at -1, where the other integer state fields start at 0.
		/// </summary>
		public int F_prev_line = -1;
		public int F_prev_line_w = -1;
		public byte F_Back_color = 0;
		public int F_color_log = 0;
		public int F_back_color_log = 0;
		public string F_path_log = "";
		public int F_Class_level = 0;
		public int F_In_init = 0;
		public string F_indent_c = "";
		public int F_level_add = 0;
		/// <summary>
		/// Casts the inherited write field. For an object made by New or New_nofields it is the
		/// object itself; for the NONE object it is DummyObj_C_Compiler.
		/// </summary>
		public C_Compiler Write 
		{
			get { return ((C_Compiler)(write)); }
			set { write = value; }
		}
		/// <summary>
		/// Creates a compiler and its hard and weak links. It points Write at the object itself,
		/// fills all fields, and returns the hard link rather than the object.
		/// </summary>
		public static Ref_obj New() 
		{
			C_Compiler Result = new C_Compiler();
			Result.hard_link = new AL4.Ref_obj(Result, 0);
			Result.weak_link = new AL4.Ref_obj(Result, 1);
			Result.Write = Result;
			Do_init_fields(Result);
			return Result.hard_link;
		}
		/// <summary>
		/// Gives every field its declared default. Collection and reference fields are declared
		/// without initializers, so only this method gives them values: fresh DynAStr/DynAObjHard
		/// lists and the NONE objects of C_Type, C_Var, C_Expr, C_Fun and St_date_time. Those
		/// NoneObj_ statics must already be set when this runs.
		/// </summary>
		public static void Do_init_fields(C_Compiler Result) 
		{
			Result.F_USE_PARAMETERS = true;
			Result.F_Source_files = new AL4.DynAStr();
			Result.F_Source_paths = new AL4.DynAStr();
			Result.F_Source_test_paths = new AL4.DynAStr();
			Result.F_Copy_files = new AL4.DynAStr();
			Result.F_Copy_for_class = new AL4.DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
			Result.F_Copy_files_test = new AL4.DynAStr();
			Result.F_Defined_name = new AL4.DynAStr();
			Result.F_Defined_value = new AL4.DynAStr();
			Result.F_Destination = "";
			Result.F_Project = "";
			Result.F_section = "";
			Result.F_Ext = ".AL4";
			Result.F_Ext2 = ".al4";
			Result.F_Ext3 = ".Al4";
			Result.F_Max_err = 0;
			Result.F_Max_warn = 100;
			Result.F_Warning_80 = false;
			Result.F_Verbose = false;
			Result.F_Verbose2 = false;
			Result.F_Final = false;
			Result.F_Debugging = false;
			Result.F_Optimizations = "";
			Result.F_Noconsole = false;
			Result.F_Test_report = true;
			Result.F_Test_report_show = false;
			Result.F_Run = false;
			Result.F_Param = "";
			Result.F_Ok_warnings = false;
			Result.F_Ok2 = false;
			Result.F_Not_auto_inline = false;
			Result.F_Not_unroll = false;
			Result.F_Do_not_localize = false;
			Result.F_Do_not_save_unlocalized = false;
			Result.F_Do_not_show_platform_dependent = false;
			Result.F_Do_not_stop = false;
			Result.F_Max_count_call_replacements = -2;
			Result.F_TYPE_BOOL = (Ref_obj)(C_Type.NoneObj_C_Type.hard_link);
			Result.F_TYPE_BYTE = (Ref_obj)(C_Type.NoneObj_C_Type.hard_link);
			Result.F_TYPE_INT = (Ref_obj)(C_Type.NoneObj_C_Type.hard_link);
			Result.F_TYPE_REAL = (Ref_obj)(C_Type.NoneObj_C_Type.hard_link);
			Result.F_TYPE_STR = (Ref_obj)(C_Type.NoneObj_C_Type.hard_link);
			Result.F_TYPE_OBJ = (Ref_obj)(C_Type.NoneObj_C_Type.hard_link);
			Result.F_TYPE_ENUM = (Ref_obj)(C_Type.NoneObj_C_Type.hard_link);
			Result.F_TRUE_c = (Ref_obj)(C_Var.NoneObj_C_Var.hard_link);
			Result.F_FALSE_c = (Ref_obj)(C_Var.NoneObj_C_Var.hard_link);
			Result.F_NONE_c = (Ref_obj)(C_Var.NoneObj_C_Var.hard_link);
			Result.F_N0_c = (Ref_obj)(C_Var.NoneObj_C_Var.hard_link);
			Result.F_N1_c = (Ref_obj)(C_Var.NoneObj_C_Var.hard_link);
			Result.F_M1_c = (Ref_obj)(C_Var.NoneObj_C_Var.hard_link);
			Result.F_e0 = (Ref_obj)(C_Expr.NoneObj_C_Expr.hard_link);
			Result.F_e1 = (Ref_obj)(C_Expr.NoneObj_C_Expr.hard_link);
			Result.F_em1 = (Ref_obj)(C_Expr.NoneObj_C_Expr.hard_link);
			Result.F_e_Max_int = (Ref_obj)(C_Expr.NoneObj_C_Expr.hard_link);
			Result.F_EMPTY_str = (Ref_obj)(C_Var.NoneObj_C_Var.hard_link);
			Result.F_TEST_f = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_THIS_var = (Ref_obj)(C_Var.NoneObj_C_Var.hard_link);
			Result.F_THIS_expr = (Ref_obj)(C_Expr.NoneObj_C_Expr.hard_link);
			Result.F_INFINITY_c = (Ref_obj)(C_Var.NoneObj_C_Var.hard_link);
			Result.F_NAN_c = (Ref_obj)(C_Var.NoneObj_C_Var.hard_link);
			Result.F_SYSFUN_Index = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Len = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Count = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Name = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Find_str = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Clear = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Insert = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Delete = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Allocate = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Remove = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Find_item = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Swap = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Str = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_RealStr = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_BoolStr = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_StrInt = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_RealInt = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_EnumInt = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_StrHex16 = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_First = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Next = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Previous = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Last = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Shl = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Shr = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Rol = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Ror = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Compare_substrings = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Compare_substr1 = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Clone = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_SYSFUN_Dismiss = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_Enumeration_wait = (Ref_obj)(C_Type.NoneObj_C_Type.hard_link);
			Result.F_Time_start0 = (Ref_obj)(C_Date_time.St_date_time.NoneObj_St_date_time.hard_link);
			Result.F_Time_start1 = (Ref_obj)(C_Date_time.St_date_time.NoneObj_St_date_time.hard_link);
			Result.F_Time_finished = (Ref_obj)(C_Date_time.St_date_time.NoneObj_St_date_time.hard_link);
			Result.F_Changed_classes = new AL4.DynAStr();
			Result.F_All_classes = new AL4.DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
			Result.F_Removed_classes = new AL4.DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
			Result.F_All_class_names = new AL4.DynAStr();
			Result.F_Incremented = new AL4.DynAStr();
			Result.F_Current_class = (Ref_obj)(C_Type.NoneObj_C_Type.hard_link);
			Result.F_Current_fun = (Ref_obj)(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_Current_array = (Ref_obj)(C_Expr.NoneObj_C_Expr.hard_link);
			Result.F_prev_class_ = (Ref_obj)(C_Type.NoneObj_C_Type.hard_link);
			Result.F_prev_class_w_ = (Ref_obj)(C_Type.NoneObj_C_Type.hard_link);
			Result.F_cache_dir = new AL4.DynAStr();
			Result.F_Functions_used = new AL4.DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_observed = new AL4.DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
			Result.F_Classes_objects_created = new AL4.DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
			Result.F_Classes_used = new AL4.DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
			Result.F_Count_C0 = 0;
			Result.F_Count_C1 = 0;
			Result.F_Count_E0 = 0;
			Result.F_Count_E1 = 0;
			Result.F_Count_E2 = 0;
			Result.F_Count_F0 = 0;
			Result.F_Count_F1 = 0;
			Result.F_Count_F2 = 0;
			Result.F_Count_I1 = 0;
			Result.F_Count_I2 = 0;
			Result.F_Count_P0 = 0;
			Result.F_Count_R0 = 0;
			Result.F_Count_R1 = 0;
			Result.F_Count_R2 = 0;
			Result.F_Count_R3 = 0;
			Result.F_Count_R4 = 0;
			Result.F_Count_V0 = 0;
			Result.F_Count_V2 = 0;
			Result.F_Count_V3 = 0;
			Result.F_Count_V4 = 0;
			Result.F_Count_call_replacements = 0;
			Result.F_Count_extr = 0;
			Result.F_Count_remove_local_var = 0;
			Result.F_Debug_Attempt = 0;
			Result.F_Errors_count = 0;
			Result.F_Warnings_count = 0;
			Result.F_I1_optimizations = 0;
			Result.F_Optimizations_count = 0;
			Result.F_Total_fun = 0;
			Result.F_Total_inline_fun = 0;
			Result.F_Total_replace_index = 0;
			Result.F_Total_st = 0;
			Result.F_Total_temp_var = 0;
			Result.F_Total_var = 0;
			Result.F_count_removed_static_f = 0;
			Result.F_total_constant_expr = 0;
			Result.F_total_copy_var = 0;
			Result.F_TEST_value = false;
			Result.F_Want_tests = false;
			Result.F_Any_class_from_ccc = false;
			Result.F_And_or_operations_present = false;
			Result.F_Compiling_LIKE = false;
			Result.F_Suppress_err = false;
			Result.F_Todo_warn = false;
			Result.F_stop_html_log = false;
			Result.F_Add_to_line = 0;
			Result.F_Additional_text = "";
			Result.F_Error_prefix = "";
			Result.F_Error_Called_from_line = 0;
			Result.F_Executable = "";
			Result.F_prev_line = -1;
			Result.F_prev_line_w = -1;
			Result.F_Back_color = 0;
			Result.F_color_log = 0;
			Result.F_back_color_log = 0;
			Result.F_path_log = "";
			Result.F_Class_level = 0;
			Result.F_In_init = 0;
			Result.F_indent_c = "";
			Result.F_level_add = 0;
		}
		/// <summary>
		/// Typed access to the method object in DO. The constructor stores a Methods_C_Compiler
		/// there; init_class_C_Compiler replaces it with a Noneclass_C_Compiler on the NONE and
		/// Dummy objects.
		/// </summary>
		public Methods_C_Compiler Do 
		{
			get { return ((Methods_C_Compiler)(DO)); }
		}
		/// <summary>
		/// Same as New but skips Do_init_fields, so the collection and reference fields stay null.
		/// Only the placeholder objects in init_class_C_Compiler are built this way.
		/// </summary>
		public static Ref_obj New_nofields()
		{
			C_Compiler Result = new C_Compiler();
			Result.hard_link = new AL4.Ref_obj(Result, 2);
			Result.weak_link = new AL4.Ref_obj(Result, 1);
			Result.Write = Result;
			return Result.hard_link;
		}
		/// <summary>
		/// Builds a fully initialized compiler with New, then records owner through Owned_by on the
		/// new object.
		/// </summary>
		public static Ref_obj New_owned(Ref_obj owner)
		{
			AL4.Ref_obj Result = C_Compiler.New();
			Result.Obj.Owned_by(owner);
			return Result;
		}
		/// <summary>
		/// Must run before NoneObj_C_Compiler or DummyObj_C_Compiler is used. It builds both
		/// placeholders without fields and marks the NONE one with Is_NONE_object and a hard-link
		/// Count of -1. It redirects the NONE object's writes to the Dummy object and gives both a
		/// Noneclass_C_Compiler in DO.
		/// </summary>
		public static void init_class_C_Compiler()
		{
			NoneObj_C_Compiler = (C_Compiler)(C_Compiler.New_nofields().Obj);
			NoneObj_C_Compiler.hard_link.Count=-1;
			NoneObj_C_Compiler.Is_NONE_object = true;
			DummyObj_C_Compiler = (C_Compiler)(C_Compiler.New_nofields().Obj);
			NoneObj_C_Compiler.write = global::AL4_project.C_Compiler.DummyObj_C_Compiler;
			NoneObj_C_Compiler.DO = new Noneclass_C_Compiler(NoneObj_C_Compiler);
			DummyObj_C_Compiler.DO = new Noneclass_C_Compiler(DummyObj_C_Compiler);
		}
		public override AL4.AL4_object NONE_base_obj()
		{
			// Returns null instead of a base object.
			return null;
		}
		public override AL4.Ref_obj NONE_obj_instance()
		{
			// Returns the hard link of the shared NONE compiler, not a new object.
			return ((AL4.Ref_obj)(C_Compiler.NoneObj_C_Compiler.hard_link));
		}
		public static FixAStr DATA = new FixAStr(new string[]{ "" });
		/// <summary>
		/// Each instance gets its own Methods_C_Compiler bound to it; init_class_C_Compiler later
		/// swaps this for Noneclass_C_Compiler on the two placeholders.
		/// </summary>
		public C_Compiler()
		{
			DO = new Methods_C_Compiler(this);
		}
		//---------------------------------------------
		// static functions of {Compiler}
		public static string M_get_command_line()
		{
			string Result = "";
			// Delegates to C_System_functions and passes the result through unchanged.
			Result = C_System_functions.M_Get_command_line();
			return Result;
		}
		/** Path (or value) of an option: a string constant in quotes, or the text up to the next space */
		public static string M_get_path(Ref_obj X_Parser)
		{
			// Spaces are skipped first, so the quote test looks at the value's first character. A
			// quoted value is read with M_String_const; anything else is read with M_Skip_to up to
			// the next space. Both results are trimmed and then expanded by M_Decode_env; for
			// example, with HOME set to /h, an unquoted %HOME%/x yields /h/x.
			string Result = "";
			((C_Parser)X_Parser.Obj).Do.M_Skip_sp();
			if ("\"".Equals(((C_Parser)X_Parser.Obj).Do.M_Next_char()))
			{
				Result = ((C_Parser)X_Parser.Obj).Do.M_String_const(true);
			}
			else
			{
				Result = ((C_Parser)X_Parser.Obj).Do.M_Skip_to(" ");
			}
			Result = M_Decode_env(C_String_functions.M_Trim(Result));
			return Result;
		}
		/** Replaces %NAME% with the value of the environment variable NAME (left as is when not defined) */
		public static string M_Decode_env(string X_Path)
		{
			string Result = "";
			int F_i = 0;
			int F_j = 0;
			string F_name = "";
			string F_value = "";
			// Scans for %NAME% pairs. AL4_system.Substring takes an inclusive end index: in
			// "a%X%b", F_i = 1 and F_j = 3, so the name is Substring(2, 2) = "X". The replacement
			// is "a" + value + Substring(4, 4) = "b". An unmatched % ends the scan with the text
			// unchanged from that point.
			Result = X_Path;
			F_i = AL4.AL4_system.Find_str(Result, "%");
			while (F_i >= 0)
			{
				// Every loop pass decrements the shared AL4_system activity counter and calls
				// check_long_operation once it drops below zero; the same pair recurs in each loop
				// below.
				if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
					AL4.AL4_system.check_long_operation();
				F_j = C_String_functions.M_Find_from(Result, F_i + 1, "%");
				if (F_j < 0)
				{
					return Result;
				}
				F_name = AL4.AL4_system.Substring(Result, F_i + 1, F_j - 1);
				F_value = C_System_functions.M_Get_environment_var(F_name);
				// An empty name ("%%") or a variable with no value or an empty value is left in
				// place. The next search starts after the closing %, so that % is not taken as a
				// new opening one.
				if ("".Equals(F_name) || "".Equals(F_value))
				{
					F_i = C_String_functions.M_Find_from(Result, F_j + 1, "%");
					continue;
				}
				Result = AL4.AL4_system.Substring(Result, 0, F_i - 1) + F_value + AL4.AL4_system.Substring(Result, F_j + 1, Result.Length - 1);
				// The search resumes after the inserted value, so any % inside the value is never
				// expanded. This also keeps the loop from running forever on a value that contains
				// its own %NAME%.
				F_i = C_String_functions.M_Find_from(Result, F_i + F_value.Length, "%");
			}
			return Result;
		}
		/** Removes comment lines (starting with # or //) and empty lines of an options file */
		public static void M_remove_options_comments(ArrayStr X_Lines)
		{
			string F_line = "";
			int F_i = 0;
			// Walks from the end so that Delete only shifts entries already visited. Walking
			// forward would skip the line after each deleted one.
			for (F_i = X_Lines.Count - 1; F_i >= 0; F_i--)
			{
				if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
					AL4.AL4_system.check_long_operation();
				// Trimming is used only for the test; lines that are kept are not changed.
				F_line = C_String_functions.M_Trim(X_Lines.get_str(F_i));
				if ("".Equals(F_line) || C_String_functions.M_Starting(F_line, "#") || C_String_functions.M_Starting(F_line, "//"))
				{
					X_Lines.Delete(F_i);
				}
			}
		}
		/** Value written by BoolStr: TRUE / FALSE */
		public static bool M_string_to_bool(string X_S)
		{
			bool Result = false;
			// Case-insensitive after trimming: " true " gives true, while "1", "yes" or an empty
			// string give false.
			Result = "TRUE".Equals(C_String_functions.M_Upper(C_String_functions.M_Trim(X_S)));
			return Result;
		}
		public static int M_string_to_int(string X_S)
		{
			int Result = 0;
			string F_s = "";
			string F_c = "";
			bool F_neg = false;
			int F_i = 0;
			// Reads an optional sign, then digits, ignoring underscores and stopping at the first
			// other character. No range check is made. For example, " -1_000x" gives 1000, which
			// becomes -1000; text with no leading digits gives 0.
			F_s = C_String_functions.M_Trim(X_S);
			F_i = 0;
			if ("-".Equals(AL4.AL4_system.Single_symbol(F_s, 0)))
			{
				F_neg = true;
				F_i = 1;
			}
			else if ("+".Equals(AL4.AL4_system.Single_symbol(F_s, 0)))
			{
				F_i = 1;
			}
			for (; F_i < F_s.Length; F_i++)
			{
				if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
					AL4.AL4_system.check_long_operation();
				F_c = AL4.AL4_system.Single_symbol(F_s, F_i);
				if ("_".Equals(F_c))
				{
					continue;
				}
				if (!"0123456789".Contains(F_c))
				{
					break;
				}
				// M_Ord of the digit minus M_Ord("0") is the digit's value, added after shifting
				// the running total one decimal place.
				Result = Result * 10 + C_String_functions.M_Ord(F_c) - C_String_functions.M_Ord("0");
			}
			if (F_neg)
			{
				Result = -Result;
			}
			return Result;
		}
		/** Value written by RealStr (also +INF, -INF, NAN_constant) */
		public static double M_string_to_real(string X_S)
		{
			double Result = 0;
			string F_s = "";
			F_s = C_String_functions.M_Trim(X_S);
			// The special spellings are compared case-sensitively after trimming. Anything
			// starting with NAN, such as NAN_constant, gives NaN; an empty string gives 0. All
			// other text goes to C_Mathematics.M_Real.
			if ("+INF".Equals(F_s) || "INF".Equals(F_s))
			{
				Result = double.PositiveInfinity;
				return Result;
			}
			if ("-INF".Equals(F_s))
			{
				Result = double.NegativeInfinity;
				return Result;
			}
			if (C_String_functions.M_Starting(F_s, "NAN"))
			{
				Result = double.NaN;
				return Result;
			}
			if ("".Equals(F_s))
			{
				return Result;
			}
			Result = C_Mathematics.M_Real(F_s);
			return Result;
		}
		/** Decodes a string written by StrHex16 (four hex digits per character) */
		public static string M_hex_to_string(string X_S)
		{
			string Result = "";
			int F_i = 0;
			string F_s = "";
			// Consumes whole groups of four digits; the condition F_i + 3 < Length drops an
			// incomplete tail. With ten digits, two characters are produced and the last two
			// digits are ignored. Each group passes through M_From_hex and then M_Char.
			F_s = C_String_functions.M_Trim(X_S);
			for (F_i = 0; F_i + 3 < F_s.Length; F_i += 4)
			{
				if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
					AL4.AL4_system.check_long_operation();
				Result = Result + C_String_functions.M_Char(C_String_functions.M_From_hex(AL4.AL4_system.Substring(F_s, F_i, F_i + 3)));
			}
			return Result;
		}
		/** Number X_N with leading zeroes up to X_Digits digits */
		public static string M_StrZ(int X_N, int X_Digits)
		{
			string Result = "";
			// Pads only: M_StrZ(7, 3) gives "007", while M_StrZ(1234, 2) stays "1234".
			Result = AL4.AL4_system.Str(X_N);
			while (Result.Length < X_Digits)
			{
				Result = "0" + Result;
			}
			return Result;
		}
		/** CALLBACK function: called from NATIVE code, so it is used even when it is not called from AL/4 code */
		public static bool M_is_callback(Ref_obj X_F)
		{
			bool Result = false;
			// A NONE function gives false. Otherwise the answer is the bool stored at index 7 of
			// the function's F_Modifiers.
			if (AL4.AL4_system.Is_none(X_F))
			{
				return Result;
			}
			Result = ((C_Fun)X_F.Obj).F_Modifiers.get_bool(7);
			return Result;
		}
		/** Error: operands of the expression call functions with side effects, the order of calculation matters */
		public static void M_side_effects_in_expr(Ref_obj X_F, Ref_obj X_St, Ref_obj X_E)
		{
			// Reports the error through the function's own parser and compiler; a function with no
			// parser produces no report. X_E is not read.
			Ref_obj F_parse = C_Parser.NoneObj_C_Parser.hard_link;
			Ref_obj F_comp = NoneObj_C_Compiler.hard_link;
			Ref_obj F_prev_class = C_Type.NoneObj_C_Type.hard_link;
			int F_line = 0;
			try
			{
				AL4.AL4_object.Object_assign_hard(ref F_parse, ((C_Fun)X_F.Obj).F_Parse.Obj);
				if (AL4.AL4_system.Is_none(F_parse))
				{
					return;
				}
				AL4.AL4_object.Object_assign_hard(ref F_comp, ((C_Parser)F_parse.Obj).F_Compiler_.Obj);
				// The compiler's current class and the parser line are saved before either is
				// changed, so the inner finally can put both back.
				AL4.AL4_object.Object_assign_hard(ref F_prev_class, ((C_Compiler)F_comp.Obj).F_Current_class.Obj);
				F_line = ((C_Parser)F_parse.Obj).F_Line;
				try
				{
					if (!AL4.AL4_system.Is_none(((C_Fun)X_F.Obj).F_Class_))
					{
						// Errors are reported against the current class and the parser's line, so
						// both are pointed at the function's class and the statement's line for
						// the call to M_Err. Each is changed only when its source is not NONE.
						AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)F_comp.Obj.write).F_Current_class, ((C_Fun)X_F.Obj).F_Class_.Obj);
					}
					if (!AL4.AL4_system.Is_none(X_St))
					{
						((C_Parser)F_parse.Obj.write).F_Line = ((C_Statement)X_St.Obj).F_Line;
					}
					((C_Parser)F_parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[44 + First_localize_item]);
				}
				finally
				{
					((C_Parser)F_parse.Obj.write).F_Line = F_line;
					// Runs even if M_Err throws, so the compiler's current class and the parser
					// line never keep the temporary values.
					AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)F_comp.Obj.write).F_Current_class, F_prev_class.Obj);
				}
			}
			finally
			{
				// Releases the hard references taken by Object_assign_hard. This also covers the
				// early return when there is no parser.
				F_parse.Ref_dec_hard();
				F_comp.Ref_dec_hard();
				F_prev_class.Ref_dec_hard();
			}
		}
		/** Expression reads fields of objects (directly or in its operands) */
		public static bool M_accessing_fields(Ref_obj X_E)
		{
			// The depth check and its throw come before the increment and outside the try, so an
			// overflowing call leaves Recursion_counter unchanged and the exception reaches its
			// caller's catch.
			if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
				throw new AL4.TooDeepRecursionException();
			AL4.AL4_system.Recursion_counter++;
			bool Result = false;
			int F_i = 0;
			try
			{
				if (AL4.AL4_system.Is_none(X_E))
				{
					return Result;
				}
				// Operation 7 marks a field access, and it answers true at once. Otherwise the
				// three argument slots and then F_Items_ are searched, stopping at the first hit.
				if (((C_Expr)X_E.Obj).F_Operation == 7 /*field*/)
				{
					Result = true;
					return Result;
				}
				Result = M_accessing_fields(((C_Expr)X_E.Obj).F_Arg1_) || M_accessing_fields(((C_Expr)X_E.Obj).F_Arg2_) || M_accessing_fields(((C_Expr)X_E.Obj).F_Arg3_);
				for (F_i = 0; F_i < ((C_Expr)X_E.Obj).F_Items_.Count && !Result; F_i++)
				{
					if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
						AL4.AL4_system.check_long_operation();
					Result = M_accessing_fields(((C_Expr)X_E.Obj).F_Items_.get_obj(F_i));
				}
				return Result;
			}
			catch (AL4.TooDeepRecursionException exc_)
			{
				// Each nested level calls Any_exception and rethrows while Recursion_counter is
				// above 1. The level that sees the counter at 1 returns false instead, so a
				// too-deep expression is treated as not accessing fields.
				AL4.AL4_system.Any_exception(exc_);
				if (AL4.AL4_system.Recursion_counter > 1)
					throw;
				return false;
			}
			finally
			{
				// Undoes this call's increment on every exit path, including returns and rethrows.
				AL4.AL4_system.Recursion_counter--;
			}
		}
		/** Some method of class C1 calls a function of another class C2 */
		public static bool M_class_methods_call_functions_of_class(Ref_obj X_C1, Ref_obj X_C2)
		{
			bool Result = false;
			Ref_obj F_m = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj F_f = C_Fun.NoneObj_C_Fun.hard_link;
			try
			{
				// A class is never counted as calling itself, so the same object in both arguments
				// gives false.
				if (X_C1.Obj == X_C2.Obj)
				{
					return Result;
				}
				// For each method of X_C1, each function it calls is checked; the first one whose
				// F_Class_ is X_C2 ends the search with true.
				for (int F_i = 0; F_i < ((C_Type)X_C1.Obj).F_Method.Count; F_i++)
				{
					AL4.AL4_object.Object_assign_hard(ref F_m, ((C_Type)X_C1.Obj).F_Method.get_obj(F_i).Obj);
					if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
						AL4.AL4_system.check_long_operation();
					for (int F_j = 0; F_j < ((C_Fun)F_m.Obj).F_Call_functions_.Count; F_j++)
					{
						AL4.AL4_object.Object_assign_hard(ref F_f, ((C_Fun)F_m.Obj).F_Call_functions_.get_obj(F_j).Obj);
						if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
							AL4.AL4_system.check_long_operation();
						if (((C_Fun)F_f.Obj).F_Class_.Obj == X_C2.Obj)
						{
							Result = true;
							return Result;
						}
					}
				}
				return Result;
			}
			finally
			{
				// Releases the last method and function held in the loop variables, on the early
				// return as well.
				F_m.Ref_dec_hard();
				F_f.Ref_dec_hard();
			}
		}
		/** Fields of class C1 or parameters, results, local variables of its methods have types of class C2 (the class or its enumerations, structures) */
		public static bool M_class_methods_use_types_of_class(Ref_obj X_C1, Ref_obj X_C2)
		{
			bool Result = false;
			Ref_obj F_m = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj F_v = C_Var.NoneObj_C_Var.hard_link;
			AL4.DynAObjHard F_vars = new AL4.DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
			try
			{
				// As in the previous method, the same class in both arguments gives false.
				if (X_C1.Obj == X_C2.Obj)
				{
					return Result;
				}
				// First gathers all candidate variables into F_vars: the class fields, then each
				// method's result, parameters and local variables. It then tests their types in a
				// single pass.
				for (int F_k = 0; F_k < ((C_Type)X_C1.Obj).F_Field.Count; F_k++)
				{
					F_vars.Add(((C_Type)X_C1.Obj).F_Field.get_obj(F_k));
				}
				for (int F_i = 0; F_i < ((C_Type)X_C1.Obj).F_Method.Count; F_i++)
				{
					AL4.AL4_object.Object_assign_hard(ref F_m, ((C_Type)X_C1.Obj).F_Method.get_obj(F_i).Obj);
					if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
						AL4.AL4_system.check_long_operation();
					F_vars.Add(((C_Fun)F_m.Obj).F_Result);
					for (int F_k = 0; F_k < ((C_Fun)F_m.Obj).F_Param.Count; F_k++)
					{
						F_vars.Add(((C_Fun)F_m.Obj).F_Param.get_obj(F_k));
					}
					for (int F_k = 0; F_k < ((C_Fun)F_m.Obj).F_Local_var.Count; F_k++)
					{
						F_vars.Add(((C_Fun)F_m.Obj).F_Local_var.get_obj(F_k));
					}
				}
				for (int F_k = 0; F_k < F_vars.Count; F_k++)
				{
					AL4.AL4_object.Object_assign_hard(ref F_v, F_vars.get_obj(F_k).Obj);
					if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0)
						AL4.AL4_system.check_long_operation();
					// Entries that are NONE, or that have no type, are skipped rather than
					// compared.
					if (AL4.AL4_system.Is_none(F_v) || AL4.AL4_system.Is_none(((C_Var)F_v.Obj).F_Type_))
					{
						continue;
					}
					// A match is a type equal to X_C2 or a type whose F_In_class_ is X_C2, so
					// types declared inside X_C2 count as uses of X_C2.
					if (((C_Var)F_v.Obj).F_Type_.Obj == X_C2.Obj || ((C_Type)((C_Var)F_v.Obj).F_Type_.Obj).F_In_class_.Obj == X_C2.Obj)
					{
						Result = true;
						return Result;
					}
				}
				return Result;
			}
			finally
			{
				F_m.Ref_dec_hard();
				F_v.Ref_dec_hard();
				// F_vars is cleared on every exit, including the early return.
				F_vars.Clear();
			}
		}
		/** A variable (field of a structure) of type X_Old gets type X_New */
		public static void M_redirect_var_class(Ref_obj X_Var, Ref_obj X_Old, Ref_obj X_New)
		{
			// Only a variable whose type is exactly X_Old is changed. The new type is stored as a
			// weak reference through write; a variable of any other type is left as it is.
			if (((C_Var)X_Var.Obj).F_Type_.Obj == X_Old.Obj)
			{
				AL4.AL4_object.Object_assign_weak(ref ((C_Var)X_Var.Obj.write).F_Type_, X_New.Obj);
			}
		}
	}
}
