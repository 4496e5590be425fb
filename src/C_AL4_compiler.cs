/*
 * Starts the compiler and hosts the AL4 object plumbing for its own class. Main first copies the
 * command-line arguments into AL4_system.System_parameters. It then runs two start-up phases. In
 * the first, every class's init_class routine creates its NONE and dummy singletons without
 * fields. In the second, Do_init_fields fills those singletons, once every class's NONE object
 * exists. M_Main then creates a C_Compiler, runs CONSTRUCT and M_Compile, and reports the outcome
 * with a localized message padded to 80 columns. A Stop exception escaping M_Main is caught in
 * Main, and its message is shown.
 */
using System;
using AL4;
namespace AL4_project
{
public class C_AL4_compiler : AL4_object
{
 /// <summary>
 /// Offset into AL4_system.Localize_str; M_Main reads items First_localize_item and
 /// First_localize_item+1, that is indexes 1 and 2.
 /// </summary>
 public static int First_localize_item = 1;
 /// <summary>
 /// For an object made by New or New_nofields, write is the object itself. For the NONE singleton,
 /// init_class_C_AL4_compiler points write at the dummy, so writes made through Write land on the
 /// dummy instead of the shared NONE object.
 /// </summary>
 public C_AL4_compiler Write { get { return (C_AL4_compiler)write; } set { write = value; } }
 //--------------
 public static Ref_obj New ()
 {
  // Builds the object and both of its links, points Write at itself, and fills fields before
  // handing back the hard link.
  var result = new C_AL4_compiler();
  result.hard_link = new Ref_obj(result,0);
  result.weak_link = new Ref_obj(result,1);
  result.Write = result;
  Do_init_fields(result);
  return result.hard_link;
 }
 /// <summary>
 /// This class declares no fields, so the body is empty. Main still calls it for the NONE and dummy
 /// singletons, as it does for every other class.
 /// </summary>
 public static void Do_init_fields(C_AL4_compiler Result)
 {
 }
 /// <summary>
 /// Same as New except for the hard link's second argument and the skipped Do_init_fields.
 /// init_class uses it so the singletons exist before their fields are filled in Main's second
 /// phase.
 /// </summary>
 public static Ref_obj New_nofields  ()
 {
  var result = new C_AL4_compiler();
  result.hard_link = new Ref_obj(result,2);
  result.weak_link = new Ref_obj(result,1);
  result.Write = result;
  return result.hard_link;
 }
 /// <summary>
 /// A New object whose ownership is handed to owner through Owned_by.
 /// </summary>
 public static Ref_obj New_owned  (Ref_obj owner)
 {
  var result = New();
  result.Obj.Owned_by(owner);
  return result;
 }
 /// <summary>
 /// Null until init_class_C_AL4_compiler runs. NONE_obj_instance dereferences it, so that call must
 /// come first.
 /// </summary>
 public static C_AL4_compiler NoneObj_C_AL4_compiler;
 public static C_AL4_compiler DummyObj_C_AL4_compiler;
 /// <summary>
 /// After this runs, the NONE object has a hard-link count of -1 and Is_NONE_object set, and its
 /// writes are redirected to the dummy. Both singletons get a Noneclass methods object, whose Erase
 /// does nothing.
 /// </summary>
 public static void init_class_C_AL4_compiler()
 {
  NoneObj_C_AL4_compiler = (C_AL4_compiler)New_nofields().Obj;
  NoneObj_C_AL4_compiler.hard_link.Count = -1;
  NoneObj_C_AL4_compiler.Is_NONE_object = true;
  DummyObj_C_AL4_compiler = (C_AL4_compiler)New_nofields().Obj;
  NoneObj_C_AL4_compiler.write = DummyObj_C_AL4_compiler;
  NoneObj_C_AL4_compiler.DO = new Noneclass_C_AL4_compiler(NoneObj_C_AL4_compiler);
  DummyObj_C_AL4_compiler.DO = new Noneclass_C_AL4_compiler(DummyObj_C_AL4_compiler);
 }
 /// <summary>
 /// Returns null here; the class derives directly from AL4_object.
 /// </summary>
 public override AL4_object NONE_base_obj()
 {
  return null;
 }
 /// <summary>
 /// Every caller gets the same shared NONE hard link, not a fresh object.
 /// </summary>
 public override Ref_obj NONE_obj_instance()
 {
  return NoneObj_C_AL4_compiler.hard_link;
 }
 /// <summary>
 /// Runs the main thread in a single-threaded COM apartment.
 /// </summary>
 [STAThread]
 static void Main(string[] args )
 {
  // Arguments are stored in their command-line order before any class is initialized.
  for(int i1=0; i1 < args.Length; i1 ++)
   AL4_system.System_parameters.Add(args[i1]);
   // AL4_object is initialized before any derived class.
   AL4_object.init_class_AL4_object();
  init_class_C_AL4_compiler();
  C_Compiler.init_class_C_Compiler();
  C_Console.init_class_C_Console();
  C_Localize_str.init_class_C_Localize_str();
  C_File_path.init_class_C_File_path();
  C_Text_file.init_class_C_Text_file();
  C_String_functions.init_class_C_String_functions();
  C_System_functions.init_class_C_System_functions();
  C_Mathematics.init_class_C_Mathematics();
  C_Date_time.init_class_C_Date_time();
  C_Type.init_class_C_Type();
  C_Text_parser.init_class_C_Text_parser();
  C_Parser.init_class_C_Parser();
  C_Var.init_class_C_Var();
  C_Expr.init_class_C_Expr();
  C_Fun.init_class_C_Fun();
  C_Statement.init_class_C_Statement();
  C_Assign.init_class_C_Assign();
  C_Case.init_class_C_Case();
  C_For.init_class_C_For();
  C_Generator.init_class_C_Generator();
  C_Translation.init_class_C_Translation();
  C_Log_html.init_class_C_Log_html();
  C_Testing.init_class_C_Testing();
  C_Table.init_class_C_Table();
  C_CCC_load.init_class_C_CCC_load();
  C_NATIVE_Console.init_class_C_NATIVE_Console();
  C_NATIVE_Localize_str.init_class_C_NATIVE_Localize_str();
  C_File_stream.init_class_C_File_stream();
  C_Memory_stream.init_class_C_Memory_stream();
  C_Stream.init_class_C_Stream();
  C_NATIVE_String_functions.init_class_C_NATIVE_String_functions();
  C_NATIVE_Mathematics.init_class_C_NATIVE_Mathematics();
  C_NATIVE_Date_time.init_class_C_NATIVE_Date_time();
  C_Source.init_class_C_Source();
  C_CCC_save.init_class_C_CCC_save();
  C_Calc_hash.init_class_C_Calc_hash();
  C_Errors_show.init_class_C_Errors_show();
  C_Bytes_array.init_class_C_Bytes_array();
  C_Statistics.init_class_C_Statistics();
  C_Collect_native_functions.init_class_C_Collect_native_functions();
  C_Import_native_functions.init_class_C_Import_native_functions();
  C_NATIVE_Log_html.init_class_C_NATIVE_Log_html();
  C_Config.init_class_C_Config();
  C_Load_source.init_class_C_Load_source();
  C_NATIVE_File_stream.init_class_C_NATIVE_File_stream();
  C_NATIVE_Configuration.init_class_C_NATIVE_Configuration();
  // The nested classes are initialized after their enclosing classes.
  C_File_path.St_file_detail.init_class_St_file_detail();
  C_Date_time.St_date_time.init_class_St_date_time();
  C_Parser.St_function_decl.init_class_St_function_decl();
  C_Table.St_join.init_class_St_join();
  // This second phase must follow all init_class calls. For example, C_Statement.Do_init_fields
  // stores C_Fun.NoneObj_C_Fun.hard_link and NoneObj_C_Statement.hard_link, which would still be
  // null if it ran earlier.
  Do_init_fields(NoneObj_C_AL4_compiler);
  Do_init_fields(DummyObj_C_AL4_compiler);
  C_Compiler.Do_init_fields(C_Compiler.NoneObj_C_Compiler);
  C_Compiler.Do_init_fields(C_Compiler.DummyObj_C_Compiler);
  C_Console.Do_init_fields(C_Console.NoneObj_C_Console);
  C_Console.Do_init_fields(C_Console.DummyObj_C_Console);
  C_Localize_str.Do_init_fields(C_Localize_str.NoneObj_C_Localize_str);
  C_Localize_str.Do_init_fields(C_Localize_str.DummyObj_C_Localize_str);
  C_File_path.Do_init_fields(C_File_path.NoneObj_C_File_path);
  C_File_path.Do_init_fields(C_File_path.DummyObj_C_File_path);
  C_File_path.St_file_detail.Do_init_fields(C_File_path.St_file_detail.NoneObj_St_file_detail);
  C_File_path.St_file_detail.Do_init_fields(C_File_path.St_file_detail.DummyObj_St_file_detail);
  C_Text_file.Do_init_fields(C_Text_file.NoneObj_C_Text_file);
  C_Text_file.Do_init_fields(C_Text_file.DummyObj_C_Text_file);
  C_String_functions.Do_init_fields(C_String_functions.NoneObj_C_String_functions);
  C_String_functions.Do_init_fields(C_String_functions.DummyObj_C_String_functions);
  C_System_functions.Do_init_fields(C_System_functions.NoneObj_C_System_functions);
  C_System_functions.Do_init_fields(C_System_functions.DummyObj_C_System_functions);
  C_Mathematics.Do_init_fields(C_Mathematics.NoneObj_C_Mathematics);
  C_Mathematics.Do_init_fields(C_Mathematics.DummyObj_C_Mathematics);
  C_Date_time.Do_init_fields(C_Date_time.NoneObj_C_Date_time);
  C_Date_time.Do_init_fields(C_Date_time.DummyObj_C_Date_time);
  C_Date_time.St_date_time.Do_init_fields(C_Date_time.St_date_time.NoneObj_St_date_time);
  C_Date_time.St_date_time.Do_init_fields(C_Date_time.St_date_time.DummyObj_St_date_time);
  C_Type.Do_init_fields(C_Type.NoneObj_C_Type);
  C_Type.Do_init_fields(C_Type.DummyObj_C_Type);
  C_Text_parser.Do_init_fields(C_Text_parser.NoneObj_C_Text_parser);
  C_Text_parser.Do_init_fields(C_Text_parser.DummyObj_C_Text_parser);
  C_Parser.Do_init_fields(C_Parser.NoneObj_C_Parser);
  C_Parser.Do_init_fields(C_Parser.DummyObj_C_Parser);
  C_Parser.St_function_decl.Do_init_fields(C_Parser.St_function_decl.NoneObj_St_function_decl);
  C_Parser.St_function_decl.Do_init_fields(C_Parser.St_function_decl.DummyObj_St_function_decl);
  C_Var.Do_init_fields(C_Var.NoneObj_C_Var);
  C_Var.Do_init_fields(C_Var.DummyObj_C_Var);
  C_Expr.Do_init_fields(C_Expr.NoneObj_C_Expr);
  C_Expr.Do_init_fields(C_Expr.DummyObj_C_Expr);
  C_Fun.Do_init_fields(C_Fun.NoneObj_C_Fun);
  C_Fun.Do_init_fields(C_Fun.DummyObj_C_Fun);
  C_Statement.Do_init_fields(C_Statement.NoneObj_C_Statement);
  C_Statement.Do_init_fields(C_Statement.DummyObj_C_Statement);
  C_Assign.Do_init_fields(C_Assign.NoneObj_C_Assign);
  C_Assign.Do_init_fields(C_Assign.DummyObj_C_Assign);
  C_Case.Do_init_fields(C_Case.NoneObj_C_Case);
  C_Case.Do_init_fields(C_Case.DummyObj_C_Case);
  C_For.Do_init_fields(C_For.NoneObj_C_For);
  C_For.Do_init_fields(C_For.DummyObj_C_For);
  C_Generator.Do_init_fields(C_Generator.NoneObj_C_Generator);
  C_Generator.Do_init_fields(C_Generator.DummyObj_C_Generator);
  C_Translation.Do_init_fields(C_Translation.NoneObj_C_Translation);
  C_Translation.Do_init_fields(C_Translation.DummyObj_C_Translation);
  C_Log_html.Do_init_fields(C_Log_html.NoneObj_C_Log_html);
  C_Log_html.Do_init_fields(C_Log_html.DummyObj_C_Log_html);
  C_Testing.Do_init_fields(C_Testing.NoneObj_C_Testing);
  C_Testing.Do_init_fields(C_Testing.DummyObj_C_Testing);
  C_Table.Do_init_fields(C_Table.NoneObj_C_Table);
  C_Table.Do_init_fields(C_Table.DummyObj_C_Table);
  C_Table.St_join.Do_init_fields(C_Table.St_join.NoneObj_St_join);
  C_Table.St_join.Do_init_fields(C_Table.St_join.DummyObj_St_join);
  C_CCC_load.Do_init_fields(C_CCC_load.NoneObj_C_CCC_load);
  C_CCC_load.Do_init_fields(C_CCC_load.DummyObj_C_CCC_load);
  C_NATIVE_Console.Do_init_fields(C_NATIVE_Console.NoneObj_C_NATIVE_Console);
  C_NATIVE_Console.Do_init_fields(C_NATIVE_Console.DummyObj_C_NATIVE_Console);
  C_NATIVE_Localize_str.Do_init_fields(C_NATIVE_Localize_str.NoneObj_C_NATIVE_Localize_str);
  C_NATIVE_Localize_str.Do_init_fields(C_NATIVE_Localize_str.DummyObj_C_NATIVE_Localize_str);
  C_File_stream.Do_init_fields(C_File_stream.NoneObj_C_File_stream);
  C_File_stream.Do_init_fields(C_File_stream.DummyObj_C_File_stream);
  C_Memory_stream.Do_init_fields(C_Memory_stream.NoneObj_C_Memory_stream);
  C_Memory_stream.Do_init_fields(C_Memory_stream.DummyObj_C_Memory_stream);
  C_Stream.Do_init_fields(C_Stream.NoneObj_C_Stream);
  C_Stream.Do_init_fields(C_Stream.DummyObj_C_Stream);
  C_NATIVE_String_functions.Do_init_fields(C_NATIVE_String_functions.NoneObj_C_NATIVE_String_functions);
  C_NATIVE_String_functions.Do_init_fields(C_NATIVE_String_functions.DummyObj_C_NATIVE_String_functions);
  C_NATIVE_Mathematics.Do_init_fields(C_NATIVE_Mathematics.NoneObj_C_NATIVE_Mathematics);
  C_NATIVE_Mathematics.Do_init_fields(C_NATIVE_Mathematics.DummyObj_C_NATIVE_Mathematics);
  C_NATIVE_Date_time.Do_init_fields(C_NATIVE_Date_time.NoneObj_C_NATIVE_Date_time);
  C_NATIVE_Date_time.Do_init_fields(C_NATIVE_Date_time.DummyObj_C_NATIVE_Date_time);
  C_Source.Do_init_fields(C_Source.NoneObj_C_Source);
  C_Source.Do_init_fields(C_Source.DummyObj_C_Source);
  C_CCC_save.Do_init_fields(C_CCC_save.NoneObj_C_CCC_save);
  C_CCC_save.Do_init_fields(C_CCC_save.DummyObj_C_CCC_save);
  C_Calc_hash.Do_init_fields(C_Calc_hash.NoneObj_C_Calc_hash);
  C_Calc_hash.Do_init_fields(C_Calc_hash.DummyObj_C_Calc_hash);
  C_Errors_show.Do_init_fields(C_Errors_show.NoneObj_C_Errors_show);
  C_Errors_show.Do_init_fields(C_Errors_show.DummyObj_C_Errors_show);
  C_Bytes_array.Do_init_fields(C_Bytes_array.NoneObj_C_Bytes_array);
  C_Bytes_array.Do_init_fields(C_Bytes_array.DummyObj_C_Bytes_array);
  C_Statistics.Do_init_fields(C_Statistics.NoneObj_C_Statistics);
  C_Statistics.Do_init_fields(C_Statistics.DummyObj_C_Statistics);
  C_Collect_native_functions.Do_init_fields(C_Collect_native_functions.NoneObj_C_Collect_native_functions);
  C_Collect_native_functions.Do_init_fields(C_Collect_native_functions.DummyObj_C_Collect_native_functions);
  C_Import_native_functions.Do_init_fields(C_Import_native_functions.NoneObj_C_Import_native_functions);
  C_Import_native_functions.Do_init_fields(C_Import_native_functions.DummyObj_C_Import_native_functions);
  C_NATIVE_Log_html.Do_init_fields(C_NATIVE_Log_html.NoneObj_C_NATIVE_Log_html);
  C_NATIVE_Log_html.Do_init_fields(C_NATIVE_Log_html.DummyObj_C_NATIVE_Log_html);
  C_Config.Do_init_fields(C_Config.NoneObj_C_Config);
  C_Config.Do_init_fields(C_Config.DummyObj_C_Config);
  C_Load_source.Do_init_fields(C_Load_source.NoneObj_C_Load_source);
  C_Load_source.Do_init_fields(C_Load_source.DummyObj_C_Load_source);
  C_NATIVE_File_stream.Do_init_fields(C_NATIVE_File_stream.NoneObj_C_NATIVE_File_stream);
  C_NATIVE_File_stream.Do_init_fields(C_NATIVE_File_stream.DummyObj_C_NATIVE_File_stream);
  C_NATIVE_Configuration.Do_init_fields(C_NATIVE_Configuration.NoneObj_C_NATIVE_Configuration);
  C_NATIVE_Configuration.Do_init_fields(C_NATIVE_Configuration.DummyObj_C_NATIVE_Configuration);
  
  // Only Stop is caught here; any other exception leaves Main. After Any_exception, a non-empty
  // Stop_message is printed with a "STOP: " prefix, and the program waits for Enter.
  try {   M_Main();    }
  catch( Stop _Se_stop )
  {  AL4_system.Any_exception (_Se_stop);
   if ( _Se_stop.Stop_message != "" ) { AL4_system.WriteLine("STOP: "+_Se_stop.Stop_message);  System.Console.ReadLine();} }
 }
 public static FixAStr DATA = new FixAStr(new string[]{ "" });
 /// <summary>
 /// Casts the inherited DO. The constructor sets it to a Methods_C_AL4_compiler, and init_class
 /// replaces it with a Noneclass object for the two singletons.
 /// </summary>
 public Methods_C_AL4_compiler Do { get { return (Methods_C_AL4_compiler)DO; }  }
 public C_AL4_compiler() {DO = new Methods_C_AL4_compiler(this); }
 //---------------------------------------------
 public static void M_Main()
 {
  // Compiler starts as the C_Compiler NONE link, so the finally block's Ref_dec_hard always has an
  // object to release, even if creation fails.
  Ref_obj Compiler = C_Compiler.NoneObj_C_Compiler.hard_link;
  string _Loc_str = "";
  try {
  // Holds a hard reference to the new compiler until the finally block releases it.
  AL4_object.Object_assign_hard(ref  Compiler,C_Compiler.New().Obj);
  ((C_Compiler)Compiler.Obj).Do.CONSTRUCT();
  ((C_Compiler)Compiler.Obj).Do.M_Compile();
  // When F_Ok2 is set, M_Main returns without colors or a message, but the finally block still
  // releases the compiler.
  if ( ((C_Compiler)Compiler.Obj).F_Ok2 ) return;
  
  // The colors set here stay in effect until the reset at the end of the try block.
  C_Console.M_Console_colors(15,2);
  if ( ((C_Compiler)Compiler.Obj).F_Errors_count > 0 || ((C_Compiler)Compiler.Obj).F_Ok2 ) {
      C_Console.M_Console_colors(14,12);
      _Loc_str = AL4_system.Localize_str[First_localize_item]; // Compile error(s) or exception(s)
      // Pads the message with spaces to 80 characters. An 8-character message gets 72 spaces; a
      // message of 80 or more characters gets none, because M_repeat returns "" for a count of
      // zero or less.
      AL4_system.Write(_Loc_str+ M_repeat(" ",80-_Loc_str.Length));
      System.Console.ReadLine();
      System.Console.ReadLine();}         // ReadLine is executed twice after compiler exception -- this can cause run-time exceptions otherwise, if the console (.exe) window processes some keystrokes and leave some characters in input stream                 
  else 
      { _Loc_str = AL4_system.Localize_str[1+First_localize_item]; // 'Compiled' 
        AL4_system.Write(_Loc_str+ M_repeat(" ",80-_Loc_str.Length));
        // On success, the program pauses for Enter only when F_Ok_warnings is false.
        if (!((C_Compiler)Compiler.Obj).F_Ok_warnings) System.Console.ReadLine();
      }
  // Restores the console colors only when the try block completes normally; an exception skips
  // this line.
  C_Console.M_Console_colors(7,0);
   
  }// try
  finally {Compiler.Ref_dec_hard();}
 }
 /// <summary>
 /// Builds the result by appending X_S once per step for steps 1 through X_Count, so M_repeat(" ",
 /// 3) gives three spaces. Each step decrements global_activity_counter and calls
 /// check_long_operation once it drops below zero. On OutOfMemoryException, the error is reported;
 /// it is rethrown when Recursion_counter is above 1, and otherwise "" is returned.
 /// </summary>
 public static string M_repeat(string X_S, int X_Count)
 {string Result = "";
   int SItem_111 = 0;
 try {
  for(int Itm=1, StepCnt= X_Count+1; Itm < StepCnt; Itm++)
  {SItem_111 = Itm;
  if ((AL4_system.global_activity_counter-=1) < 0) AL4_system.check_long_operation();
   Result += X_S; 
  } // for  SItem_111
   return Result;
  } catch (OutOfMemoryException _SException){AL4_system.Any_exception(_SException);
  if (AL4_system.Recursion_counter > 1) throw; else return "";}
  
 }
 
}
//--------------------------------------------------------------------

public class Methods_C_AL4_compiler : Methods_AL4_object
{
 /// <summary>
 /// Casts the object bound by the one-argument constructor. The parameterless constructor leaves
 /// This_obj unset.
 /// </summary>
 public C_AL4_compiler THIS { get { return (C_AL4_compiler)This_obj; } }
 public Methods_C_AL4_compiler( C_AL4_compiler obj_this) { This_obj = obj_this; }
 public Methods_C_AL4_compiler() { }
}

/// <summary>
/// Methods object attached only to the NONE and dummy singletons. Its Erase override does nothing,
/// so erasing a singleton leaves it intact.
/// </summary>
public class Noneclass_C_AL4_compiler : Methods_C_AL4_compiler
{
 public Noneclass_C_AL4_compiler( C_AL4_compiler obj_this) : base(obj_this) { }
 public override void Erase()
 {
 }
}
}
