/*
 * Generates a C# project from a compiled program, builds it with the C# command-line compiler, and
 * can then run it. M_Create_project drives the process. It checks the defined options, sets the
 * logging lists on a generator made by M_Prepare_project_generator, and deletes old .cs files. It
 * then generates the sources, writes a response file and a command script, runs the compiler, and
 * scans its output with M_errors_in. The remaining static helpers turn types, enums, versions and
 * strings into the text fragments that the generator emits. Objects are built through New, or
 * through New_nofields for the shared NONE and dummy instances made in init_class_C_Generator.
 */
using AL4;
namespace AL4_project
{
public partial class C_Generator : AL4.AL4_object 
{
/// <summary>
/// Base index into AL4_system.Localize_str for this class's messages; M_Create_project reads
/// offsets 0, 1, 2, 3, 5 and 6 from it.
/// </summary>
public static int First_localize_item = 900;
/// <summary>
/// Reads and writes go through the write link, so a write to the NONE instance lands on the dummy
/// object that init_class_C_Generator attaches to it.
/// </summary>
public C_Generator Write { get { return (C_Generator)write; } set { write = value; } }
public DynAByte F_Rtti_all_types;
public Ref_obj F_Comp;
public DynAStr F_o;
public string F_spaces = "";
public bool F_LOGGING_METHODS;
public string F_LOGGING_RESET = "";
public DynAStr F_do_not_log_classes;
public DynAStr F_do_not_log_methods;
public bool F_renumber_classes;
public string F_use_profiler = "";
public string F_RTTI_prefix = "";
public bool F_no_visual_option_reported;
public int F_last_found_method;
public DynAInt F_tcl;
public int F_total_init_fld;
public int F_total_temp_new_obj;
public int F_total_gen_field;
public bool F_FINAL_CODE;
public DynAObjHard F_All_methods;
public DynAObjHard F_do_not_release;
public Ref_obj F_current_generated_fun;
public int F_line_with_cnt;
public int F_level_expr;
public bool F_is_left_side;
public bool F_close_br;
public int F_line_current_statement;
public int F_dummy_var;
public int F_CNT_init_expr;
public int F_case_count;
public int F_total_case;
public DynAObjHard F_nesting_for;
public int F_total_for;
public bool F_list_temps_used;
public bool F_warning_nolongop;
public int F_save_total;
public int F_cnt_int;
public bool F_generating_localized_strings;
public int F_temp_rec;
public Ref_obj F_new_init;
/// <summary>
/// Builds a generator with all fields set by Do_init_fields and returns its hard link.
/// </summary>
public static Ref_obj New()
{
   C_Generator result = new C_Generator();
   result.hard_link = new Ref_obj(result,0); result.weak_link = new Ref_obj(result,1);
   result.Write = result;
   Do_init_fields(result);
   return result.hard_link;
}
/// <summary>
/// Sets every field to its starting value. It reads the NONE objects of C_Compiler, C_Fun, C_Var,
/// C_For and C_Expr, so their init_class methods must have run first, or the .hard_link access
/// fails on a null static.
/// </summary>
public static void Do_init_fields(C_Generator Result)
{
   Result.F_Rtti_all_types = new DynAByte();
   Result.F_Comp = C_Compiler.NoneObj_C_Compiler.hard_link;
   Result.F_o = new DynAStr();
   Result.F_spaces = "";
   Result.F_LOGGING_METHODS = false;
   Result.F_LOGGING_RESET = "";
   Result.F_do_not_log_classes = new DynAStr();
   Result.F_do_not_log_methods = new DynAStr();
   Result.F_renumber_classes = false;
   Result.F_use_profiler = "";
   Result.F_RTTI_prefix = "";
   Result.F_no_visual_option_reported = false;
   Result.F_last_found_method = 0;
   Result.F_tcl = new DynAInt();
   Result.F_total_init_fld = 0;
   Result.F_total_temp_new_obj = 0;
   Result.F_total_gen_field = 0;
   // F_FINAL_CODE is the only flag here that starts true.
   Result.F_FINAL_CODE = true;
   Result.F_All_methods = new DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
   Result.F_do_not_release = new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
   Result.F_current_generated_fun = C_Fun.NoneObj_C_Fun.hard_link;
   Result.F_line_with_cnt = 0;
   Result.F_level_expr = 0;
   Result.F_is_left_side = false;
   Result.F_close_br = false;
   Result.F_line_current_statement = 0;
   Result.F_dummy_var = 0;
   Result.F_CNT_init_expr = 0;
   Result.F_case_count = 0;
   Result.F_total_case = 0;
   Result.F_nesting_for = new DynAObjHard(C_For.NoneObj_C_For.hard_link);
   Result.F_total_for = 0;
   Result.F_list_temps_used = false;
   Result.F_warning_nolongop = false;
   Result.F_save_total = 0;
   Result.F_cnt_int = 0;
   Result.F_generating_localized_strings = false;
   Result.F_temp_rec = 0;
   Result.F_new_init = C_Expr.NoneObj_C_Expr.hard_link;
}
/// <summary>
/// Same as New, but it skips Do_init_fields; init_class_C_Generator uses it for the NONE and dummy
/// instances.
/// </summary>
public static Ref_obj New_nofields()
{
   C_Generator result = new C_Generator();
   result.hard_link = new Ref_obj(result,2); result.weak_link = new Ref_obj(result,1);
   result.Write = result;
   return result.hard_link;
}
/// <summary>
/// Builds a generator through New and then registers the given owner on it.
/// </summary>
public static Ref_obj New_owned(  Ref_obj owner)
{
   Ref_obj result = New();
   result.Obj.Owned_by(owner);
   return result;
}
public static C_Generator NoneObj_C_Generator;
public static C_Generator DummyObj_C_Generator;
/// <summary>
/// The NONE object gets a reference count of -1 and the NONE flag. Its write link points at the
/// dummy object, so field writes made through a NONE reference change the dummy and not the shared
/// NONE. Both objects have their method table replaced by a Noneclass_C_Generator.
/// </summary>
public static void init_class_C_Generator()
{
   NoneObj_C_Generator = (C_Generator)New_nofields().Obj;
   NoneObj_C_Generator.hard_link.Count = -1;
   NoneObj_C_Generator.Is_NONE_object = true;
   DummyObj_C_Generator = (C_Generator)New_nofields().Obj;
   NoneObj_C_Generator.write = DummyObj_C_Generator;
   NoneObj_C_Generator.DO = (new Noneclass_C_Generator(NoneObj_C_Generator));
   DummyObj_C_Generator.DO = (new Noneclass_C_Generator(DummyObj_C_Generator));
}
public override AL4.AL4_object NONE_base_obj(){ return null; } 
public override AL4.Ref_obj NONE_obj_instance(){ return NoneObj_C_Generator.hard_link; } 
public Methods_C_Generator Do { get { return (Methods_C_Generator)DO; } }
   /// <summary>
   /// Names of the E_what_return values, indexed by value.
   /// </summary>
   public static string[] Names_E_what_return = new string[] {"RET_NONE","RET_NORMAL_CLASS","RET_BASE_CLASS"};
public static AL4.FixAStr DATA;
public C_Generator()
{
   // Every real instance gets a Methods_C_Generator; only init_class_C_Generator replaces it.
   DO = new Methods_C_Generator(this);
  
}

public static bool M_Tests_available()
{
   bool result = false;
   result = true;
   return result;
}

/// <summary>
/// Returns true whatever compiler is passed.
/// </summary>
public static bool M_Optimizations_allowed(Ref_obj X_C)
{
   bool result = false;
   result = true;
   return result;
}

public static void M_Additional_classes(Ref_obj X_C)
{
} 

public static string M_TARGET_LANG(Ref_obj X_C)
{
   string result = "";
   result = "C#";
   return result;
}

/// <summary>
/// Creates a generator, links it to compiler X_C, and runs CONSTRUCT on it. The result takes its
/// own hard reference, and the finally block releases the local one, so the caller receives the
/// only count added here.
/// </summary>
public static Ref_obj M_Prepare_project_generator(Ref_obj X_C)
{
   Ref_obj result = NoneObj_C_Generator.hard_link;
   Ref_obj generator = NoneObj_C_Generator.hard_link;
   try
   {
   Object_assign_hard(ref generator,New().Obj);
   Object_assign_hard(ref ((C_Generator)generator.Obj.write).F_Comp,X_C.Obj);
   ((C_Generator)generator.Obj).Do.CONSTRUCT();
   Object_assign_hard(ref result,generator.Obj);
   return result;
   }
   finally
   {
      generator.Ref_dec_hard() ;
   }
}

/// <summary>
/// Validates the options, generates the sources and compiles them, then can run the program and
/// report leaks. It returns false when generation fails, when the old executable can't be deleted,
/// when the compiler output contains an error, or when memory runs out.
/// </summary>
public static bool M_Create_project(Ref_obj X_G, Ref_obj X_C)
{
   bool result = false;
   Ref_obj generator = NoneObj_C_Generator.hard_link;
   string name = "";
   int i = 0;
   string s_class = "";
   Ref_obj class_C = C_Type.NoneObj_C_Type.hard_link;
   int all_tests = 0;
   DynAStr param = new DynAStr();
   string s_param = "";
   string icon = "";
   string last_dir = "";
   Ref_obj config_file = C_Text_file.NoneObj_C_Text_file.hard_link;
   string full_exe_name = "";
   Ref_obj compile_script = C_Text_file.NoneObj_C_Text_file.hard_link;
   string csc_compiler = "";
   Ref_obj file_leaks = C_Text_file.NoneObj_C_Text_file.hard_link;
   string file_name_leaks = "";
   try
   {
   Object_assign_hard(ref generator,X_G.Obj);
   for (int cnt_1gr=((C_Compiler)X_C.Obj).F_Defined_name.Count, num_1gr=0;num_1gr<cnt_1gr;num_1gr++)
   {
      name = ((C_Compiler)X_C.Obj).F_Defined_name.get_str(num_1gr);
      if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      // Each defined name is checked against this fixed set of options, and any name outside it is
      // reported as an error.
      if(!AL4_system.ArrayContains(new string[] {"$ICON","$VISUAL","$ALLTESTS","$NOTESTS","$COMPILER","$CCC","$PROFILER","$LOG_RESET","$LOG_METHODS","$DO_NOT_LOG","$x64","$REPORT_LEAKS","$Title","$Description","$Configuration","$Company","$ProductName","$Copyright","$Trademark","$Version","$FileVersion","$INTERPRETER","$INC","$INCREMENTAL","$NOLONGOP","$NO_STMT_NUM","$NO_SIDE_EFFECTS","$Visual"},name))
      {
         ((C_Compiler)X_C.Obj).Do.M_Error("Unknown option: " + name);
      }
   }
   if(((C_Compiler)X_C.Obj).F_Defined_name.Contains("$LOG_METHODS"))
   {
      ((C_Generator)generator.Obj.write).F_LOGGING_METHODS = true;
      // The $DO_NOT_LOG value is split on commas. Entries containing a dot are then moved to the
      // method list, so "A,B.m" leaves ["A"] as classes and ["B.m"] as methods.
      C_String_functions.M_Split(((C_Generator)generator.Obj).F_do_not_log_classes,((C_Compiler)X_C.Obj).F_Defined_value.get_str(((C_Compiler)X_C.Obj).F_Defined_name.IndexOf("$DO_NOT_LOG")),",");
      // Walks backwards so that Delete(i) only shifts entries already visited.
      for (i=((C_Generator)generator.Obj).F_do_not_log_classes.Count - 1;i>-1;i--)
      {
         if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
         s_class = ((C_Generator)generator.Obj).F_do_not_log_classes.get_str(i);
         if(s_class.Contains("."))
         {
            ((C_Generator)generator.Obj.write).F_do_not_log_methods.Add(s_class);
            ((C_Generator)generator.Obj).F_do_not_log_classes.Delete(i);
         }
      }
      if(((C_Compiler)X_C.Obj).F_Defined_name.Contains("$LOG_RESET"))
      {
         ((C_Generator)generator.Obj.write).F_LOGGING_RESET = ((C_Compiler)X_C.Obj).F_Defined_value.get_str(((C_Compiler)X_C.Obj).F_Defined_name.IndexOf("$LOG_RESET"));

      }

   }
   ((C_Generator)generator.Obj).Do.M_Delete_cs_files(C_String_functions.M_Trailing_slash(((C_Compiler)X_C.Obj).F_Destination));
   result = ((C_Generator)generator.Obj).Do.M_do_generate_project();
   // Compilation is skipped when generation failed or when the lowercased start directory contains
   // "test".
   if(!result || C_String_functions.M_Lower(C_System_functions.M_Start_dir()).Contains("test"))
   {
      return result;
   }
   for (int cnt_2gr=((C_Compiler)X_C.Obj).F_All_classes.Count, num_2gr=0;num_2gr<cnt_2gr;num_2gr++)
   {
      Object_assign_hard(ref class_C,((C_Compiler)X_C.Obj).F_All_classes.get_obj(num_2gr).Obj);
      if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      all_tests = all_tests + ((C_Type)class_C.Obj).F_Test.Count;
   }
   // In test mode, a program with no tests at all gets a warning and counts as a success without
   // being compiled.
   if(all_tests == 0 && ((C_Compiler)X_C.Obj).F_TEST_value)
   {
      ((C_Compiler)X_C.Obj).Do.M_Warning(AL4_system.Localize_str[First_localize_item]);
      result = true;
      return result;
   }
   // Builds the response file line by line. For a console build without $x64 the first line is
   // "/unsafe /target:exe /platform:x86  -warn:0". With Noconsole outside test mode the target
   // becomes "winexe".
   param.Add("/unsafe /target:");
   if(!((C_Compiler)X_C.Obj).F_TEST_value && ((C_Compiler)X_C.Obj).F_Noconsole)
   {
      param.set_str(param.Count - 1, param.get_str(param.Count - 1) + "win");
   }
   if(((C_Compiler)X_C.Obj).F_Defined_name.Contains("$x64"))
   {
      s_param = "/platform:x64 ";
   }
   else
   {
      s_param = "/platform:x86 ";
   }
   param.set_str(param.Count - 1, param.get_str(param.Count - 1) + "exe " + s_param + " -warn:0");
   if(((C_Compiler)X_C.Obj).F_Defined_name.Contains("$ICON"))
   {
      icon = ((C_Compiler)X_C.Obj).F_Defined_value.get_str(((C_Compiler)X_C.Obj).F_Defined_name.IndexOf("$ICON"));
      // An icon path with no drive colon and no leading separator counts as relative and is
      // resolved against the first source path.
      if(!icon.Contains(":") && !icon.StartsWith(C_String_functions.M_Path_sep()))
      {
         icon = C_String_functions.M_Trailing_slash(((C_Compiler)X_C.Obj).F_Source_paths.get_str(0)) + icon;
      }
      if(!C_File_path.M_Exists(icon))
      {
         ((C_Compiler)X_C.Obj).Do.M_Error(AL4_system.Localize_str[1 + First_localize_item] + ": " + icon);
      }
      param.Add("/win32icon:" + '\u0022' + icon + '\u0022');
   }
   // The last line names the output executable and compiles every .cs file in the working
   // directory.
   param.Add("/o /out:" + ((C_Compiler)X_C.Obj).F_Project + ".exe *.cs");
   // The absolute destination with a trailing slash; the response file, the script and the
   // executable all go here.
   last_dir = C_String_functions.M_Trailing_slash(C_System_functions.M_Absolute_path(((C_Compiler)X_C.Obj).F_Destination));
   Object_assign_hard(ref config_file,C_Text_file.New().Obj);
   ((C_Text_file)config_file.Obj.write).F_Path = last_dir + ((C_Compiler)X_C.Obj).F_Project + ".rsp";
   ((C_Text_file)config_file.Obj).Do.M_Save(param);
   full_exe_name = last_dir + ((C_Compiler)X_C.Obj).F_Project + ".exe";
   // Runs at most twice. On the first pass, an executable that survives deletion makes the user
   // press Enter before a second try. On the second pass it is an error and the method returns
   // false. If the file is gone, the loop stops at once.
   for (int cnt_3gr=3, num_3gr=1;num_3gr<cnt_3gr;num_3gr++)
   {
      if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      if(C_File_path.M_Exists(full_exe_name))
      {
         C_File_path.M_Delete_file(full_exe_name);
      }
      if(C_File_path.M_Exists(full_exe_name) && num_3gr==1)
      {
         C_Console.M_Console_color(11);
         AL4_system.Write(AL4_system.Localize_str[2 + First_localize_item]);
         System.Console.ReadLine();
         C_Console.M_Console_color(7);
      }
      else
      {
      if(C_File_path.M_Exists(full_exe_name) && num_3gr==2)
      {
         ((C_Compiler)X_C.Obj).Do.M_Error(AL4_system.Localize_str[3 + First_localize_item] + " " + full_exe_name);
         result = false;
         return result;
      }
      else
      {
         break;
      }
      }
   }
   // The working directory becomes the destination, so the relative "csc.exe", "*.cs" and
   // "@Project.rsp" resolve there.
   C_System_functions.M_Set_working_dir(last_dir);
   // A csc.exe in the destination directory is preferred over a search of the system.
   if(!C_File_path.M_Exists("csc.exe"))
   {
      csc_compiler = M_find_csc_compiler();
   }
   else
   {
      csc_compiler = "csc.exe";
   }
   param.Clear();
   // The saved script holds the same compiler call followed by "pause", so the build can be
   // repeated by hand.
   param.Add(csc_compiler + " @" + ((C_Compiler)X_C.Obj).F_Project + ".rsp");
   param.Add("pause");
   Object_assign_hard(ref compile_script,C_Text_file.New().Obj);
   ((C_Text_file)compile_script.Obj.write).F_Path = last_dir + C_File_path.M_Extract_path(((C_Compiler)X_C.Obj).F_Project) + "_compile.cmd";
   ((C_Text_file)compile_script.Obj).Do.M_Save(param);
   param.Clear();
   // The compiler's captured output is split into lines on CRLF, shown with highlighting, and then
   // scanned.
   s_param = C_System_functions.M_Execute_program(csc_compiler,"@" + ((C_Compiler)X_C.Obj).F_Project + ".rsp",1);
   C_String_functions.M_Split(param,s_param,"\r\n");
   M_out_messages_to_console(param);
   for (int cnt_4gr=param.Count, num_4gr=0;num_4gr<cnt_4gr;num_4gr++)
   {
      s_param = param.get_str(num_4gr);
      if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      // A single line with the word "error" in it makes the whole build count as failed.
      if(M_errors_in(C_String_functions.M_Lower(s_param)))
      {
         result = false;
         return result;
      }
   }
   ((C_Compiler)X_C.Obj.write).F_Executable = full_exe_name;
   Object_assign_hard(ref ((C_Compiler)X_C.Obj.write).F_Time_finished,C_Date_time.M_Now().Obj);
   C_Statistics.M_Statistics_show(X_C);
   // The program is run only in test mode or when Run is set; otherwise the successful result is
   // returned here.
   if(!((C_Compiler)X_C.Obj).F_TEST_value && !((C_Compiler)X_C.Obj).F_Run)
   {
      return result;
   }
   if(((C_Compiler)X_C.Obj).F_Verbose && ((C_Compiler)X_C.Obj).F_TEST_value)
   {
      AL4_system.Write("" + AL4_system.Localize_str[5 + First_localize_item] + "\r\n");
   }
   if(!((C_Compiler)X_C.Obj).F_TEST_value && ((C_Compiler)X_C.Obj).F_Run && ((C_Compiler)X_C.Obj).F_Verbose)
   {
      AL4_system.Write("" + AL4_system.Localize_str[6 + First_localize_item] + "\r\n");
   }
   int wait = 0;
   if(((C_Compiler)X_C.Obj).F_TEST_value)
   {
      wait = 0;
   }
   if(!((C_Compiler)X_C.Obj).F_Defined_name.Contains("$INC"))
   {
      ((C_Compiler)X_C.Obj).F_Defined_name.Contains("$INCREMENTAL");
   }
   C_System_functions.M_Execute_program(full_exe_name,((C_Compiler)X_C.Obj).F_Param,wait);
   // When $REPORT_LEAKS is defined, reads Report_leaks.txt from the destination after the run. An
   // empty file means no leaks, and otherwise the line count minus one is reported as the number
   // of classes.
   if(((C_Compiler)X_C.Obj).F_Defined_name.IndexOf("$REPORT_LEAKS") >= 0)
   {
      file_name_leaks = C_String_functions.M_Trailing_slash(((C_Compiler)X_C.Obj).F_Destination) + "Report_leaks.txt";
      if(!C_File_path.M_Exists(file_name_leaks))
      {
         C_Console.M_Console_color(12);
         AL4_system.Write("Could not report leaks" + "\r\n");
         C_Console.M_Console_color(7);
         return result;
      }
      param.Clear();
      Object_assign_hard(ref file_leaks,C_Text_file.New().Obj);
      ((C_Text_file)file_leaks.Obj.write).F_Path = file_name_leaks;
      ((C_Text_file)file_leaks.Obj).Do.M_Load(param);
      if(param.Count == 0)
      {
         C_Console.M_Console_color(2);
         AL4_system.Write("There were not leaks detected" + "\r\n");
         C_Console.M_Console_color(7);
      }
      else
      {
         C_Console.M_Console_color(12);
         AL4_system.Write("There were leaks in " + AL4_system.Str(param.Count - 1) + " classes" + "\r\n");
         C_Console.M_Console_color(7);
      }
   }
   return result;
   }
   catch(  System.OutOfMemoryException exc)
   {
      AL4_system.Any_exception(  exc);
      // Out of memory is reported; it is rethrown when nested, otherwise the method returns false.
      if (AL4_system.Recursion_counter>1)
      throw;
      result = false;
      return result;
   }
   finally
   {
      // Releases every local hard reference and clears the parameter list on each exit path,
      // including the early returns.
      generator.Ref_dec_hard() ;
      class_C.Ref_dec_hard() ;
      param.Clear() ;
      config_file.Ref_dec_hard() ;
      compile_script.Ref_dec_hard() ;
      file_leaks.Ref_dec_hard() ;
   }
}

/// <summary>
/// Prints each line. In a line containing "error" in any case, the first match is split out so that
/// the five characters at the match print in a second color and the text around them in the first.
/// The color is reset at the end.
/// </summary>
public static void M_out_messages_to_console(ArrayStr X_T)
{
   string s = "";
   int hit = 0;
   C_Console.M_Console_color(11);
   for (int cnt_5gr=X_T.Count, num_5gr=0;num_5gr<cnt_5gr;num_5gr++)
   {
      s = X_T.get_str(num_5gr);
      if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      if(C_String_functions.M_Lower(s).Contains("error"))
      {
         hit = AL4_system.Find_str(C_String_functions.M_Lower(s),"error");
         AL4_system.Write(AL4_system.Substring(s,0,hit - 1));
         C_Console.M_Console_color(12);
         // Substring takes inclusive bounds here, so hit to hit + 4 covers exactly the five
         // letters.
         AL4_system.Write(AL4_system.Substring(s,hit,hit + 4));
         C_Console.M_Console_color(11);
         AL4_system.Write(AL4_system.Substring(s,hit + 5,s.Length - 1) + "\r\n");
      }
      else
      {
         AL4_system.Write(s + "\r\n");
      }
   }
   C_Console.M_Console_color(7);
}

/// <summary>
/// Looks in an already lowercased line for "error" as a whole word, with no letter, digit or
/// underscore on either side. "error cs0103: ..." gives true, while "0 errors" gives false because
/// "s" follows.
/// </summary>
public static bool M_errors_in(string X_S)
{
   bool result = false;
   int kg = 0;
   int bt = 0;
   int cnt_6gr=X_S.Length - 6;
   cnt_6gr = cnt_6gr+1;
   for (int num_6gr=bt;num_6gr<cnt_6gr;num_6gr++)
   {
      kg = num_6gr;
      if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      if("e".Equals(AL4_system.Single_symbol(X_S,kg)) && AL4_system.CompareSubstrWithStr(X_S,kg,kg + "error".Length - 1,"error") == 0 && !M_is_letter_digit_underline(AL4_system.Single_symbol(X_S,kg - 1)) && !M_is_letter_digit_underline(AL4_system.Single_symbol(X_S,kg + "error".Length)))
      {
         result = true;
         return result;
      }
   }
   return result;
}

/// <summary>
/// Accepts only lowercase letters, digits and underscore, so callers lowercase their text first;
/// the empty string gives false.
/// </summary>
public static bool M_is_letter_digit_underline(string X_S)
{
   bool result = false;
   result = !"".Equals(X_S) && "abcdefghijklmnopqrstuvwxyz0123456789_".Contains(X_S);
   return result;
}

/// <summary>
/// Outside Windows, returns a compiler name at once. On Windows, it scans entries under the Windows
/// directory's Microsoft.NET\Framework\, keeps directories that hold csc.exe, and picks the full
/// path that sorts greatest by CompareTo. If none is found it stops with an error.
/// </summary>
public static string M_find_csc_compiler()
{
   string result = "";
   string lg = "";
   string path = "";
   DynAStr m_filter = new DynAStr();
   string s = "";
   try
   {
   if(!System.OperatingSystem.IsWindows()) return "mcs"; // Linux: Mono's C# compiler (Debian's mono-mcs) stands for csc.exe
   lg = C_String_functions.M_Trailing_slash(C_System_functions.M_Get_windows_dir());
   path = lg + "Microsoft.NET\\Framework\\";
   m_filter.Delete_range(0,int.MaxValue);
   C_File_path.M_Catalog(path,m_filter);
   for (int cnt_1gz=m_filter.Count, num_1gz=0;num_1gz<cnt_1gz;num_1gz++)
   {
      s = m_filter.get_str(num_1gz);
      if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      // Only entries ending in a backslash are treated as directories.
      if("\\".Equals(AL4_system.Single_symbol(s,s.Length - 1)) && C_File_path.M_Exists(path + s + "csc.exe") && (path + s + "csc.exe").CompareTo(result) > 0)
      {
         result = path + s + "csc.exe";
      }
   }
   if("".Equals(result))
   {
      AL4_system.STOP("Can not find csc.exe");
   }
   return result;
   }
   finally
   {
      m_filter.Clear();
   }
}

public static string M_time_file(string X_path)
{
   string result = "";
   result = C_File_path.M_Get_file_modified_time_formatted(X_path);
   return result;
}

/// <summary>
/// Returns true when the file at X_Path differs from X_Text in line count or in any line, compared
/// case-sensitively; it returns false only when all lines match in order.
/// </summary>
public static bool M_check_changed(string X_Path, ArrayStr X_Text)
{
   bool result = false;
   Ref_obj file = C_Text_file.NoneObj_C_Text_file.hard_link;
   DynAStr m_text = new DynAStr();
   string s = "";
   try
   {
   Object_assign_hard(ref file,C_Text_file.New().Obj);
   ((C_Text_file)file.Obj.write).F_Path = X_Path;
   m_text.Delete_range(0,int.MaxValue);
   ((C_Text_file)file.Obj).Do.M_Load(m_text);
   if(m_text.Count != X_Text.Count)
   {
      result = true;
      return result;
   }
   for (int cnt_2gz=m_text.Count, num_2gz=0;num_2gz<cnt_2gz;num_2gz++)
   {
      s = m_text.get_str(num_2gz);
      if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      if(!X_Text.get_str(num_2gz).Equals(s))
      {
         result = true;
         return result;
      }
   }
   return result;
   }
   finally
   {
      file.Ref_dec_hard() ;
      m_text.Clear() ;
   }
}

public static int M_bool_as_int(bool X_Value)
{
   int result = 0;
   if(X_Value)
   {
      result = 1;
   }
   else
   {
      result = 0;
   }
   return result;
}

/// <summary>
/// Appends one line per enum item: eight spaces, the item's whole name in double quotes, then a
/// comma, which fits a string array initializer.
/// </summary>
public static void M_add_items_of_enum(ArrayStr X_List, Ref_obj X_E)
{
   Ref_obj v = C_Var.NoneObj_C_Var.hard_link;
   try
   {
   for (int cnt_3gz=((C_Type)X_E.Obj).F_Items.Count, num_3gz=0;num_3gz<cnt_3gz;num_3gz++)
   {
      Object_assign_hard(ref v,((C_Type)X_E.Obj).F_Items.get_obj(num_3gz).Obj);
      if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      X_List.Add(M_sp(8) + '\u0022' + ((C_Var)v.Obj).Do.M_Whole_name() + '\u0022' + ",");
   }
   }
   catch(  System.OutOfMemoryException exc)
   {
      AL4_system.Any_exception(  exc);
      if (AL4_system.Recursion_counter>1)
      throw;
      return;
   }
   finally
   {
      v.Ref_dec_hard() ;
   }
}

public static bool M_valid_version(string X_V)
{
   bool result = false;
   DynAStr parsed = new DynAStr();
   string s = "";
   int j = 0;
   try
   {
   if("".Equals(X_V))
   {
      result = true;
      return result;
   }
   parsed.Delete_range(0,int.MaxValue);
   C_String_functions.M_Split(parsed,X_V,".");
   if(parsed.Count != 4)
   {
      return result;
   }
   for (int cnt_4gz=parsed.Count, num_4gz=0;num_4gz<cnt_4gz;num_4gz++)
   {
      s = parsed.get_str(num_4gz);
      if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      int cnt_5gz=s.Length - 1;
      cnt_5gz = cnt_5gz+1;
      for (int num_5gz=0;num_5gz<cnt_5gz;num_5gz++)
      {
         j = num_5gz;
         if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
         if(!"0123456789".Contains(AL4_system.Single_symbol(s,j)))
         {
            return result;
         }
      }
   }
   result = true;
   return result;
   }
   finally
   {
      parsed.Clear() ;
   }
}

/// <summary>
/// For kinds 0, 1, 2, 3 and 6, takes the kind's name and drops its first and last character, so a
/// five-letter name "abcde" gives "bcd". Kind 4 gives the base type's whole name, a dot, then its
/// own whole name. Kinds 5 and 7 give the whole name, and any other kind gives "".
/// </summary>
public static string M_type_represent(Ref_obj X_T)
{
   string result = "";
   string ln = "";
   string nm = "";
   try
   {
   switch(((C_Type)X_T.Obj).F_Kind)
   {
      case 0: case 1: case 2: case 3: case 6: 
      
         result = C_Type.Names_E_kind_type[(int)((C_Type)X_T.Obj).F_Kind];
         result = AL4_system.Substring(result,1,result.Length - 1 - 1);
      break;
      case 4: 
      {
      
         ln = ((C_Type)((C_Type)X_T.Obj).F_Base_.Obj).Do.M_Whole_name();
         nm = ((C_Type)X_T.Obj).Do.M_Whole_name();
         result = result + ln + "." + nm;
      }
      break;
      case 5: case 7: 
      
         result = result + ((C_Type)X_T.Obj).Do.M_Whole_name();
      break;
   }

   return result;
   }
   catch(  System.OutOfMemoryException exc)
   {
      AL4_system.Any_exception(  exc);
      if (AL4_system.Recursion_counter>1)
      throw;
      return "";
   }
}

/// <summary>
/// Returns the leading run of identifier characters, compared case-insensitively. "abc(1)" stops at
/// "(" with i = 3 and returns Substring(0, 2), which is "abc".
/// </summary>
public static string M_starting_ident(string X_S)
{
   string result = "";
   int i = 0;
   int cnt_6gz=X_S.Length;
   cnt_6gz = cnt_6gz+1;
   for (int num_6gz=0;num_6gz<cnt_6gz;num_6gz++)
   {
      i = num_6gz;
      if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      if(!M_is_letter_digit_underline(C_String_functions.M_Lower(AL4_system.Single_symbol(X_S,i))))
      {
         result = AL4_system.Substring(X_S,0,i - 1);
         return result;
      }
   }
   return result;
}

/// <summary>
/// Maps a type kind to the suffix of its dynamic array class (Bool, Byte, Int, Str, Real or Obj);
/// kinds not listed give "".
/// </summary>
public static string M_array_type(Ref_obj X_Type)
{
   string result = "";
   string t = "";
   switch(((C_Type)X_Type.Obj).F_Kind)
   {
      case 0: 
         t = "Bool";
      break;
      case 4: case 6: 
         t = "Byte";
      break;
      case 1: 
         t = "Int";
      break;
      case 3: 
         t = "Str";
      break;
      case 2: 
         t = "Real";
      break;
      case 5: case 7: 
         t = "Obj";
      break;
   }

   result = t;
   return result;
}

/// <summary>
/// Gives the "_clamp" suffix when modifier flag 3 of the field is set, and "" otherwise.
/// </summary>
public static string M_clamp_array(Ref_obj X_Field)
{
   string result = "";
   if(!((C_Var)X_Field.Obj).F_Modifier.get_bool(3))
   {
      return result;
   }
   result = "_clamp";
   return result;
}

/// <summary>
/// Parses leading decimal digits and stops at the first non-digit, so "42px" gives 42 and "" or
/// "px" gives 0. There is no sign handling.
/// </summary>
public static int M_int_from_str(string X_S)
{
   int result = 0;
   int i = 0;
   int cnt_7gz=X_S.Length - 1;
   cnt_7gz = cnt_7gz+1;
   for (int num_7gz=0;num_7gz<cnt_7gz;num_7gz++)
   {
      i = num_7gz;
      if((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) AL4_system.check_long_operation();
      if("0123456789".Contains(AL4_system.Single_symbol(X_S,i)))
      {
         result = result*10 + C_String_functions.M_Ord(AL4_system.Single_symbol(X_S,i)) - C_String_functions.M_Ord("0");
      }
      else
      {
         return result;
      }
   }
   return result;
}

public static string M_sp(int X_Count)
{
   string result = "";
   result = C_Text_parser.M_Sp(X_Count);
   return result;
}

/// <summary>
/// Builds a four-line property body indented eight spaces, with a getter that casts X_Link to X_Cl
/// and a setter that assigns to X_Link. It has the shape of the Write property above, with CRLF
/// line breaks and no trailing newline.
/// </summary>
public static string M_get_set_link(string X_Link, string X_Cl)
{
   string result = "";
   result = M_sp(8) + "{" + '\r' + '\n' + M_sp(8) + "    get { return (" + X_Cl + ")" + X_Link + "; }" + '\r' + '\n' + M_sp(8) + "    set { " + X_Link + " = value; }" + '\r' + '\n' + M_sp(8) + "}";
   return result;
}


}
}
