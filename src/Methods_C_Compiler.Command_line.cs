/*
 * Reads the compiler's command line into the fields of the current C_Compiler.
 * M_Parse_command_line joins the arguments into one C_Parser line and drops the first token. It
 * then reads each remaining token as either a source file name or a "/" or "-" option, with the
 * parser's F_Source, F_Line and F_Pos as the shared cursor. The /@ option adds lines from a
 * response file to F_Source while the loop runs, and M_only_one_section filters those lines first.
 * M_replace_environment_var, M_find_in_source and M_check_optimizations_flags resolve option
 * arguments. After the loop, defaults are filled in and conflicting settings are reported through
 * M_Error.
 */
using System;
using System.IO;
using AL4;
using AL4_project;

namespace AL4_project{
public partial class Methods_C_Compiler: AL4.Methods_AL4_object{

public virtual void M_Parse_command_line(){
Ref_obj V_Parser = C_Parser.NoneObj_C_Parser.hard_link;
string V_Param = ""; int V_I = 0; int V_Pos = 0; string V_S = ""; string V_Mode = "";
int V_Val = 0;bool V_US = false; Ref_obj V_Text_file = C_Text_file.NoneObj_C_Text_file.hard_link;
DynAStr V_Lines = new DynAStr();
string V_Line = ""; string V_Bin = ""; string V_Saved = "";
// The hard reference taken here keeps this object alive for the whole call; the finally block at
// the end releases it together with the parser, the text file and the line buffer.
THIS.hard_link.Count += Ref_obj.HARD_REF;try{{

AL4.AL4_object.Object_assign_hard( ref V_Parser, C_Parser.New().Obj);AL4.AL4_object.Object_assign_weak( ref ((C_Parser)V_Parser.Obj.write). F_Compiler_, THIS.hard_link.Obj);
AL4.AL4_object.Object_assign_weak( ref ((C_Parser)V_Parser.Obj.write). F_Class_, C_Type.NoneObj_C_Type.hard_link.Obj);
((C_Parser)V_Parser.Obj.write).F_Warning_80 = ((C_Compiler)this.THIS).F_Warning_80;
// Arguments 0 through M_Count_param()-1 are joined with a space after each, so three arguments
// give "a b c " before trimming.
if ( ((C_Compiler)this.THIS).F_USE_PARAMETERS){
// Each pass decrements the shared activity counter and calls check_long_operation once it drops
// below zero; every loop in these methods repeats this step.
V_Param = ""; {int V_From = 0; int V_To = C_System_functions.M_Count_param() - 1; V_To += 1; V_I = V_From; for (; V_I < V_To; V_I++){if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation(); V_Param = V_Param + C_System_functions.M_Parameter(V_I) + " ";}}}
// When the joined arguments are empty or only blanks, the raw string from M_get_command_line is
// parsed instead.
if ("".Equals( C_String_functions.M_Trim(V_Param))){
V_Param = C_Compiler.M_get_command_line();}
V_Param = C_String_functions.M_Trim(V_Param);
((C_Parser)V_Parser.Obj.write).F_Source.Add( V_Param);
// The first token is skipped: a quoted one is consumed as a string constant so that spaces inside
// it don't split it, otherwise everything up to the next space is passed over.
if ("\"".Equals(((C_Parser)V_Parser.Obj).Do.M_Next_char())){
((C_Parser)V_Parser.Obj).Do.M_String_const(true);} else {
((C_Parser)V_Parser.Obj).Do.M_Skip_to(" ");}
{int V_From = 0; int V_To = 1000000; V_To += 1; V_I = V_From;
// The loop is capped at 1000001 passes and normally ends through the end-of-source break below.
for (; V_I < V_To; V_I++){
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
((C_Parser)V_Parser.Obj).Do.M_Skip_sp();
if (((C_Parser)V_Parser.Obj).Do.M_End_of_line()){
((C_Parser)V_Parser.Obj).Do.M_Fin();}
((C_Parser)V_Parser.Obj).Do.M_Skip_sp();
if (((C_Parser)V_Parser.Obj).Do.M_End_of_source()){
break;}
V_S = "";
V_Mode = "";
// V_Pos marks where this token starts, so the Linux check below can read the raw token from the
// current line.
V_Pos = ((C_Parser)V_Parser.Obj).F_Pos;
// V_Val selects how the token is read: 0 as a quoted file name, 1 as an option, -1 as a bare file
// name.
V_Val = -1;
switch( ((C_Parser)V_Parser.Obj).Do.M_Next_char()){
case "\"":
V_Val = 0;
break;
case "/":
V_Val = 1;
// The token is cut at the next space and environment-decoded before the existence test, so
// "/home/x/main" counts as a file only if that decoded path exists.
if ( !System.OperatingSystem.IsWindows() && C_File_path.M_Exists(C_Compiler.M_Decode_env(((C_Parser)V_Parser.Obj).Do.M_Current_line().Substring(V_Pos).Split(' ')[0]))){
V_Val = -1;} // Linux: an absolute path to a source file, not an option
break;
case "-":
V_Val = 1;
break;
// A leading dot, as in ./main, keeps -1 and is read as a bare file name.
case ".":
break;
default:
break;}
switch( V_Val){
case 0:
V_S = ((C_Parser)V_Parser.Obj).Do.M_String_const(true);
break;
case 1:
((C_Parser)V_Parser.Obj).Do.M_Skip_char();
// A [name] right after the option character selects the response-file section; only the first one
// counts, because F_section must still be empty.
if ( "".Equals(((C_Compiler)this.THIS).F_section) && ((C_Parser)V_Parser.Obj).Do.M_Symbol("[")){
((C_Compiler)this.THIS.hard_link.Obj.write).F_section = ((C_Parser)V_Parser.Obj).Do.M_Skip_to("]");
((C_Parser)V_Parser.Obj).Do.M_Wait("]");
continue;}
// Option names are read as /@, "!" plus a lowercase identifier, /$, or a lowercase identifier; the
// case labels below rely on this lowercasing.
if ( ((C_Parser)V_Parser.Obj).Do.M_Symbol("@")){
V_Mode = "@";
} else if ( ((C_Parser)V_Parser.Obj).Do.M_Symbol("!")){
V_Mode = "!" + C_String_functions.M_Lower(((C_Parser)V_Parser.Obj).Do.M_Ident());}
if ( "".Equals(V_Mode) && ((C_Parser)V_Parser.Obj).Do.M_Symbol("$")){
V_Mode = "$";}
if ( "".Equals(V_Mode)){
V_Mode = C_String_functions.M_Lower(((C_Parser)V_Parser.Obj).Do.M_Ident());}
break;
default:
// A bare name runs up to the next space, so an unquoted path cannot contain spaces.
V_S = ((C_Parser)V_Parser.Obj).Do.M_Skip_to(" ");
break;}
V_S = C_Compiler.M_Decode_env(V_S);
// A file name token is handled in this branch and ends with continue, so it never reaches the
// option switch.
if ( !"".Equals(V_S)){
// If the name does not exist as given, its extension is replaced by F_Ext, F_Ext2, F_Ext3 and then
// .AL4, stopping at the first that exists; only /ext options read before this token take effect.
if ( !C_File_path.M_Exists(V_S)){
V_S = C_File_path.M_Change_ext(V_S, ((C_Compiler)this.THIS).F_Ext);}
if ( !C_File_path.M_Exists(V_S)){
V_S = C_File_path.M_Change_ext(V_S, ((C_Compiler)this.THIS).F_Ext2);}
if ( !C_File_path.M_Exists(V_S)){
V_S = C_File_path.M_Change_ext(V_S, ((C_Compiler)this.THIS).F_Ext3);}
if ( !C_File_path.M_Exists(V_S)){
V_S = C_File_path.M_Change_ext(V_S, ".AL4");}
if ( !C_File_path.M_Exists(V_S)){
THIS.Do.M_Error("File not found: " + V_S);}
((C_Compiler)this.THIS.hard_link.Obj.write).F_Source_files.Add(V_S);
// When /prj has not been given before it, the first source file names the project after its file
// name without extension, so dir/main.al4 gives main.
if ( ((C_Compiler)this.THIS).F_Source_files.Count == 1
 && "".Equals(((C_Compiler)this.THIS).F_Project)){
((C_Compiler)this.THIS.hard_link.Obj.write).F_Project = C_File_path.M_Change_ext(C_File_path.M_Extract_file_name(V_S), "");}
THIS.Do.M_collect_source_paths(V_S);
continue;}
((C_Parser)V_Parser.Obj).Do.M_Skip_sp();
// V_Pos now marks where the option's argument starts; the options that need an argument compare it
// with F_Pos afterwards to detect that nothing was read.
V_Pos = ((C_Parser)V_Parser.Obj).F_Pos;
switch( V_Mode){
case "src": case "source": case "src_test": case "source_test":
// Modes ending in _test add to F_Source_test_paths instead of F_Source_paths.
V_US = C_String_functions.M_Ending(V_Mode, "_test");
V_S = C_Compiler.M_get_path(V_Parser);
if ("".Equals(V_S)){
THIS.Do.M_Error("Source path is not specified for /src");}
if (".".Equals(AL4.AL4_system.Single_symbol(V_S, 0))){
V_S = C_System_functions.M_Absolute_path(V_S);}
if ("%".Equals(AL4.AL4_system.Single_symbol(V_S, 0))){
V_S = C_Compiler.M_Decode_env(V_S);}
// A path that is not found as a directory is retried with a trailing slash before the error is
// raised.
if ( !C_File_path.M_Directory_exists(V_S)){
V_S = C_String_functions.M_Trailing_slash(V_S);}
if ( !C_File_path.M_Directory_exists(V_S)){
THIS.Do.M_Error(AL4.AL4_system.Localize_str[18*1 + C_Compiler.First_localize_item] + ": " + V_S);}
if ( !"".Equals(V_S) && V_US != false){
((C_Compiler)this.THIS.hard_link.Obj.write).F_Source_test_paths.Add(V_S);
} else if ( !"".Equals(V_S)){
((C_Compiler)this.THIS.hard_link.Obj.write).F_Source_paths.Add(V_S);}
// Test paths are kept at least as many as source paths, so a plain /src also becomes a test path:
// /src a gives source [a] and test [a], and a later /src_test b gives test [a, b].
if ( ((C_Compiler)this.THIS).F_Source_test_paths.Count < ((C_Compiler)this.THIS).F_Source_paths.Count){
((C_Compiler)this.THIS.hard_link.Obj.write).F_Source_test_paths.Add(V_S);}
break;
case "dst": case "dest": case "destination":
if ("\"".Equals(((C_Parser)V_Parser.Obj).Do.M_Next_char())){
((C_Compiler)this.THIS.hard_link.Obj.write).F_Destination = C_Compiler.M_Decode_env(((C_Parser)V_Parser.Obj).Do.M_String_const(true));
} else {
((C_Compiler)this.THIS.hard_link.Obj.write).F_Destination = C_Compiler.M_get_path(V_Parser);}
((C_Compiler)this.THIS.hard_link.Obj.write).F_Destination = C_String_functions.M_Trailing_slash(C_System_functions.M_Absolute_path(((C_Compiler)this.THIS).F_Destination));
if ( V_Pos == ((C_Parser)V_Parser.Obj).F_Pos){
THIS.Do.M_Error(AL4.AL4_system.Localize_str[19*1 + C_Compiler.First_localize_item]);}
break;
case "err": case "errors":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Max_err = (int)((C_Parser)V_Parser.Obj).Do.M_Number();
break;
case "warn": case "warnings":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Max_warn = (int)((C_Parser)V_Parser.Obj).Do.M_Number();
break;
case "warn80": case "warning80":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Warning_80 = true;
break;
case "v": case "verbose":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Verbose = true;
break;
case "v2": case "vv": case "verbose2":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Verbose2 = true;
break;
case "ext": case "extension":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Ext = "." + ((C_Parser)V_Parser.Obj).Do.M_Ident();
break;
case "ext2":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Ext2 = "." + ((C_Parser)V_Parser.Obj).Do.M_Ident();
break;
case "ext3":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Ext3 = "." + ((C_Parser)V_Parser.Obj).Do.M_Ident();
break;
case "prj": case "proj": case "project":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Project = ((C_Parser)V_Parser.Obj).Do.M_Ident();
break;
case "@": case "at":
V_S = C_Compiler.M_get_path(V_Parser);
if ( V_Pos == ((C_Parser)V_Parser.Obj).F_Pos){
THIS.Do.M_Error(AL4.AL4_system.Localize_str[20*1 + C_Compiler.First_localize_item]);}
if ( !C_File_path.M_Exists(V_S)){
THIS.Do.M_Error(AL4.AL4_system.Localize_str[21*1 + C_Compiler.First_localize_item] + ": " + V_S);}
AL4.AL4_object.Object_assign_hard( ref V_Text_file, C_Text_file.New().Obj);
((C_Text_file)V_Text_file.Obj.write).F_Path = V_S;
// V_Lines is emptied first so that lines from an earlier /@ are not inserted again.
V_Lines.Delete_range(0, Int32.MaxValue);
((C_Text_file)V_Text_file.Obj).Do.M_Load(V_Lines);
THIS.Do.M_only_one_section(V_Lines);
C_Compiler.M_remove_options_comments(V_Lines);
{ArrayStr.Enumerator_str V_Enum=ArrayStr.Enumerator_str.NewObj.Init(V_Lines);
while(V_Enum.MoveNext()){V_Line = V_Enum.Current;
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
((C_Parser)V_Parser.Obj).F_Source.Insert(((C_Parser)V_Parser.Obj).F_Line + 1 + V_Enum.Current_index, V_Line);}}
((C_Parser)V_Parser.Obj.write).F_Source.Add(AL4.AL4_system.Substring(((C_Parser)V_Parser.Obj).F_Source.get_str(((C_Parser)V_Parser.Obj).F_Line), ((C_Parser)V_Parser.Obj).F_Pos, ((C_Parser)V_Parser.Obj).F_Source.get_str(((C_Parser)V_Parser.Obj).F_Line).Length - 1));
((C_Parser)V_Parser.Obj.write).F_Line = ((C_Parser)V_Parser.Obj).F_Line + 1;
((C_Parser)V_Parser.Obj.write).F_Pos = 0;
// The working directory moves to the response file's folder so later relative paths resolve from
// there; a name without a folder part leaves it unchanged.
V_S = C_File_path.M_Extract_path(V_S);
if ( "".Equals(V_S)){
break;}
C_System_functions.M_Set_working_dir(V_S);
break;
case "$":
V_S = ((C_Parser)V_Parser.Obj).Do.M_Ident();
// A repeated $name only warns, showing the text that follows it, and is still added again.
if ( ((C_Compiler)this.THIS).F_Defined_name.Contains("$" + V_S)){
THIS.Do.M_Warning("$" + V_S + " " + AL4.AL4_system.Localize_str[22*1 + C_Compiler.First_localize_item] + ": " + ((C_Parser)V_Parser.Obj).Do.M_Next20());}
((C_Compiler)this.THIS.hard_link.Obj.write).F_Defined_name.Add("$" + V_S);
if ( ((C_Parser)V_Parser.Obj).Do.M_Symbol("=")){
((C_Compiler)this.THIS.hard_link.Obj.write).F_Defined_value.Add(C_Compiler.M_get_path(V_Parser));
break;}
// $name.part renames the last stored entry to "$name.part" and gives it an empty value.
if ( ((C_Parser)V_Parser.Obj).Do.M_Symbol(".")){
((C_Compiler)this.THIS.hard_link.Obj.write).F_Defined_name.set_str(((C_Compiler)this.THIS).F_Defined_name.Count - 1, ((C_Compiler)this.THIS).F_Defined_name.get_str(((C_Compiler)this.THIS).F_Defined_name.Count - 1) + "." + ((C_Parser)V_Parser.Obj).Do.M_Ident());
((C_Compiler)this.THIS.hard_link.Obj.write).F_Defined_value.Add("");
break;}
((C_Compiler)this.THIS.hard_link.Obj.write).F_Defined_value.Add("");
break;
case "copy":
V_Pos = ((C_Parser)V_Parser.Obj).F_Pos;
// An optional -binary or -BINARY marks a binary copy; without it the position is restored, so a
// leading minus stays part of the path.
V_US = ((C_Parser)V_Parser.Obj).Do.M_Symbol("-");
if ( V_US){
V_US = ((C_Parser)V_Parser.Obj).Do.M_Symbol("binary");
V_US = V_US || ((C_Parser)V_Parser.Obj).Do.M_Symbol("BINARY");}
if ( V_US){
V_S = C_Compiler.M_get_path(V_Parser);
V_Bin = "<bin>";
} else{
((C_Parser)V_Parser.Obj.write).F_Pos = V_Pos;
V_S = C_Compiler.M_get_path(V_Parser);
V_Bin = "";}
// The name is resolved twice: against source paths for F_Copy_files, then from the saved original
// against test source paths for F_Copy_files_test; the finally restores V_S even if the first
// attempt raises an error.
V_Saved = V_S;
try{
// Only a name without a backslash is searched in the source paths, and binary entries are stored
// with the "<bin>" prefix.
if ( !C_File_path.M_Exists(V_S) && !V_S.Contains("\\")){
V_S = THIS.Do.M_find_in_source(V_S);}
if ( "%".Equals(AL4.AL4_system.Single_symbol(V_S, 0))){
V_S = THIS.Do.M_replace_environment_var(V_S);}
if ( !C_File_path.M_Exists(V_S)){
THIS.Do.M_Error(AL4.AL4_system.Localize_str[23*1 + C_Compiler.First_localize_item] + ": " + V_S);}
((C_Compiler)this.THIS.hard_link.Obj.write).F_Copy_files.Add(V_Bin + V_S);} finally{
V_S = V_Saved;}
if ( !C_File_path.M_Exists(V_S) && !V_S.Contains("\\")){
V_S = THIS.Do.M_find_in_test_source(V_S);}
if ( "%".Equals(AL4.AL4_system.Single_symbol(V_S, 0))){
V_S = THIS.Do.M_replace_environment_var(V_S);}
if ( !C_File_path.M_Exists(V_S)){
THIS.Do.M_Error(AL4.AL4_system.Localize_str[24*1 + C_Compiler.First_localize_item] + ": " + V_S);}
((C_Compiler)this.THIS.hard_link.Obj.write).F_Copy_files_test.Add(V_Bin + V_S);
break;
case "f": case "final":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Final = true;
break;
case "debug":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Debugging = true;
break;
case "op": case "optimizations":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Optimizations = C_String_functions.M_Trim(C_Compiler.M_get_path(V_Parser));
THIS.Do.M_check_optimizations_flags();
break;
case "noc": case "noconsole":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Noconsole = true;
break;
case "t": case "testreport":
if ( ((C_Parser)V_Parser.Obj).Do.M_Symbol("-")){
((C_Compiler)this.THIS.hard_link.Obj.write).F_Test_report = false;
break;}
// With short-circuit evaluation, a "+" is consumed without testing SHOW; only SHOW sets
// F_Test_report_show.
if ( ((C_Parser)V_Parser.Obj).Do.M_Symbol("+") || !((C_Parser)V_Parser.Obj).Do.M_Symbol("SHOW")){
break;}
((C_Compiler)this.THIS.hard_link.Obj.write).F_Test_report_show = true;
break;
case "run": case "r":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Run = true;
break;
case "norun":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Run = false;
((C_Compiler)this.THIS.hard_link.Obj.write).F_Ok_warnings = true;
((C_Compiler)this.THIS.hard_link.Obj.write).F_Ok2 = true;
break;
case "param": case "parameters":
((C_Parser)V_Parser.Obj).Do.M_Wait("[");
V_Pos = ((C_Parser)V_Parser.Obj).F_Pos;
((C_Compiler)this.THIS.hard_link.Obj.write).F_Param = ((C_Parser)V_Parser.Obj).Do.M_Skip_to("]");
((C_Parser)V_Parser.Obj).Do.M_Wait("]");
break;
case "ok": case "okwarnings":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Ok_warnings = true;
break;
case "ok2": case "okok": case "okerrors":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Ok_warnings = true;
((C_Compiler)this.THIS.hard_link.Obj.write).F_Ok2 = true;
break;
case "!autoinline":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Not_auto_inline = true;
break;
case "!unroll":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Not_unroll = true;
break;
case "!loc": case "!localize": case "do_not_localize":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Do_not_localize = true;
break;
case "!uloc": case "!write_unlocalized":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Do_not_save_unlocalized = true;
break;
case "!platform": case "!platform_dependent":
((C_Compiler)this.THIS.hard_link.Obj.write).F_Do_not_show_platform_dependent = true;
break;
default:
THIS.Do.M_Error(AL4.AL4_system.Localize_str[25*1 + C_Compiler.First_localize_item] + ": " + V_Mode);
break;}
}}
// Without /op, all letters A to Z are enabled; /op - stored a single space, which is not empty and
// is therefore kept.
if ("".Equals(((C_Compiler)this.THIS).F_Optimizations)){
((C_Compiler)this.THIS.hard_link.Obj.write).F_Optimizations = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";}
// /debug clears the optimizations after this default is applied, so it overrides /op.
if ( ((C_Compiler)this.THIS).F_Debugging){
((C_Compiler)this.THIS.hard_link.Obj.write).F_Optimizations = "";}
if ( ((C_Compiler)this.THIS).F_Source_files.Count == 0){
THIS.Do.M_Error(AL4.AL4_system.Localize_str[26*1 + C_Compiler.First_localize_item]);}
// A destination without a colon is placed under the first source path when that path has one, so
// C:\p and out\ give C:\p\out\.
if ( !((C_Compiler)this.THIS).F_Destination.Contains(":") && ((C_Compiler)this.THIS).F_Source_paths.get_str(0).Contains(":")){
((C_Compiler)this.THIS.hard_link.Obj.write).F_Destination = C_String_functions.M_Trailing_slash(((C_Compiler)this.THIS).F_Source_paths.get_str(0)) + ((C_Compiler)this.THIS).F_Destination;}
if ( ((C_Compiler)this.THIS).F_Verbose){
AL4.AL4_system.Write(AL4.AL4_system.Localize_str[27*1 + C_Compiler.First_localize_item] + ": " + ((C_Compiler)this.THIS).F_Destination + Environment.NewLine);}
// /final cannot be combined with $REPORT_LEAKS or with /debug.
if ( ((C_Compiler)this.THIS).F_Final && ((C_Compiler)this.THIS).F_Defined_name.IndexOf("$REPORT_LEAKS") >= 0){
THIS.Do.M_Error(AL4.AL4_system.Localize_str[28*1 + C_Compiler.First_localize_item]);}
if ( ((C_Compiler)this.THIS).F_Final && ((C_Compiler)this.THIS).F_Debugging){
THIS.Do.M_Error(AL4.AL4_system.Localize_str[29*1 + C_Compiler.First_localize_item]);}
}} catch (System.OutOfMemoryException V_Exc){AL4.AL4_system.Any_exception(V_Exc); if(AL4.AL4_system.Recursion_counter > 1) throw; return;}
finally{THIS.hard_link.Ref_dec_hard();V_Parser.Ref_dec_hard();V_Text_file.Ref_dec_hard();V_Lines.Clear();};
return;}

/// <summary>
/// Keeps only the lines of the chosen section, removing everything before its header and everything
/// from the next header on. With section "a", the lines [/v, [a], /src x, [b], /dst y] become [/src
/// x]. With no section, the lines before the first header are kept.
/// </summary>
public virtual void M_only_one_section( ArrayStr X_Lines){
int V_First = 0; string V_Line = ""; int V_I = 0;
THIS.hard_link.Count += Ref_obj.HARD_REF;try{{

if ( "".Equals(THIS.F_section)){
V_First = 0;
} else{
// V_First starts at Count, so if no header matches, every line is deleted.
V_First = X_Lines.Count;
{ArrayStr.Enumerator_str V_Enum=ArrayStr.Enumerator_str.NewObj.Init(X_Lines);
while(V_Enum.MoveNext()){V_Line = V_Enum.Current;
{ if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();}
// A header matches when the line's first character is "[" and the trimmed line equals "[section]";
// the kept part starts on the line after it.
if ("[".Equals(AL4.AL4_system.Single_symbol(V_Line, 0)) && ("[" + THIS.F_section + "]").Equals(C_String_functions.M_Trim(V_Line))){
V_First = V_Enum.Current_index + 1;
break;}}}}
{int V_From = V_First - 1; int V_To = 0; V_To -= 1; V_I = V_From;
for (; V_I > V_To; V_I--){
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
X_Lines.Delete(V_I);}}
{ArrayStr.Enumerator_str V_Enum=ArrayStr.Enumerator_str.NewObj.Init(X_Lines);
while(V_Enum.MoveNext()){V_Line = V_Enum.Current;
V_I = V_Enum.Current_index;
{ if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();}
// A header ends the kept part: it and all lines after it are deleted, and the method returns at
// once, so the enumerator is never advanced over the shortened list.
if ("[".Equals(AL4.AL4_system.Single_symbol(V_Line, 0))){
{int V_From = X_Lines.Count - 1; int V_To = V_I; V_To -= 1; V_I = V_From;
for (; V_I > V_To; V_I--){
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
X_Lines.Delete(V_I);}}
return;}}}
// An empty list is only printed in console colors 12 and 14, then the colors are reset to 7 and 0;
// parsing goes on without an error.
if ( X_Lines.Count == 0){
THIS.Do.M_Console_colors(12, 14);
AL4.AL4_system.Write("Section [" + THIS.F_section + "] was not found");
THIS.Do.M_Console_colors(7, 0);
AL4.AL4_system.Write(Environment.NewLine);}
}} finally{THIS.hard_link.Ref_dec_hard();};
return;}

/// <summary>
/// /op + enables all letters, while /op - becomes a single space, which turns them all off without
/// being empty, so the default in M_Parse_command_line does not refill it.
/// </summary>
public virtual void M_check_optimizations_flags(){
if ( "+".Equals(THIS.F_Optimizations)){
((C_Compiler)this.THIS.hard_link.Obj.write).F_Optimizations = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";}
if ( "-".Equals(THIS.F_Optimizations)){
((C_Compiler)this.THIS.hard_link.Obj.write).F_Optimizations = " ";}
return;}

public virtual string M_replace_environment_var( string X_Path){
string V_S = ""; string V_T = ""; int V_I = 0; string V_Env = ""; string V_Var2 = "";

// For %LIB%\x.dll, V_T is LIB%\x.dll, V_I is 3, V_Env is LIB, and the result is LIB's value
// followed by \x.dll.
V_T = AL4.AL4_system.Substring(X_Path, 1, X_Path.Length - 1);
V_I = AL4.AL4_system.Find_str(V_T, "%");
V_Env = AL4.AL4_system.Substring(V_T, 0, V_I - 1);
V_Var2 = C_System_functions.M_Get_environment_var(V_Env);
// The variable's value must be an existing directory; otherwise M_Error reports both the value and
// the variable name.
if ( !C_File_path.M_Directory_exists(V_Var2)){
THIS.Do.M_Error(AL4.AL4_system.Localize_str[30*1 + C_Compiler.First_localize_item] + " " + V_Var2 + " (" + AL4.AL4_system.Localize_str[31*1 + C_Compiler.First_localize_item] + " %" + V_Env + "%) " + AL4.AL4_system.Localize_str[32*1 + C_Compiler.First_localize_item]);}
V_S = V_Var2 + AL4.AL4_system.Substring(V_T, V_I + 1, V_T.Length - 1);
return V_S;}

/// <summary>
/// Each source path gets a trailing slash and X_F appended, and the first path that exists is
/// returned; if none exists, M_Error names X_F.
/// </summary>
public virtual string M_find_in_source( string X_F){
string V_S = ""; string V_Dir = ""; bool V_Exists = false;

{ArrayStr.Enumerator_str V_Enum=ArrayStr.Enumerator_str.NewObj.Init(((C_Compiler)this.THIS).F_Source_paths);
while(V_Enum.MoveNext()){V_Dir = V_Enum.Current;
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
V_S = C_String_functions.M_Trailing_slash(V_Dir) + X_F;
V_Exists = C_File_path.M_Exists(V_S);
if ( V_Exists){
break;}}}
if ( V_Exists != true){
THIS.Do.M_Error(AL4.AL4_system.Localize_str[33*1 + C_Compiler.First_localize_item] + ": " + X_F);}
return V_S;}

}

}
