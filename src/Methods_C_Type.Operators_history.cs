/*
 * Parses two kinds of declaration in a type's source during precompilation: operator headers and a
 * HISTORY block. M_precompile_operator builds a C_Fun with parameter A, an optional B and a RESULT
 * variable, reports a clash with an existing operator, registers the function on the type, and
 * calls M_skip_to_end_of_fun to step over its body. M_precompile_history reads CREATED/UPDATED
 * entries through M_history_created_updated, which passes each item list to
 * M_items_added_fixed_changed, and that uses M_skip_string for quoted items. All methods share one
 * cursor, the type's F_Parse parser, and each expects F_Line and F_Pos where the previous call
 * left them.
 */
using System;
using AL4;
using AL4_project;
namespace AL4_project
{
#pragma warning disable 109 //The new keyword is not required.
#pragma warning disable 1591 
#pragma warning disable 162 //unreachable code
#pragma warning disable 108 //hides inherited member

public partial class Methods_C_Type :AL4.Methods_AL4_object
{

/// <summary>
/// Reads one operator header at the parser cursor and registers the resulting function on the type.
/// The body is not compiled here; only its line range and start position are recorded for later
/// passes.
/// </summary>
public virtual void M_precompile_operator ()
{
// Every reference local starts as the None object, so the finally block can release all four
// whatever point the method reaches.
Ref_obj X_F = C_Fun.NoneObj_C_Fun.hard_link; string T1 = "";
string T2 = ""; Ref_obj X_A = C_Var.NoneObj_C_Var.hard_link;
Ref_obj X_B = C_Var.NoneObj_C_Var.hard_link; Ref_obj X_F2 =
C_Fun.NoneObj_C_Fun.hard_link; int S2 = 0;
try {
// The new function is owned by this type and reads from the type's own parser, so its line fields
// below come from the same cursor.
AL4.AL4_object.Object_assign_hard(ref X_F, C_Fun.New().Owned_by(THIS.hard_link).Obj); 
AL4.AL4_object.Object_assign_hard(ref ((C_Fun)X_F.Obj.write).F_Parse, ((C_Type)THIS.hard_link.Obj).F_Parse.Obj); 
((C_Fun)X_F.Obj.write).F_Modifiers.set_bool((System.Int32)(3), (System.Boolean)(true)); 
((C_Fun)X_F.Obj.write).F_Modifiers.set_bool((System.Int32)(19), (System.Boolean)(true)); 
((C_Fun)X_F.Obj.write).F_Line_start = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
((C_Fun)X_F.Obj.write).F_Header_line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
((C_Fun)X_F.Obj.write).F_Modifiers.set_bool((System.Int32)(10), (System.Boolean)(true)); 
((C_Fun)X_F.Obj.write).F_Is_operator = true; 
((C_Fun)X_F.Obj.write).F_A_Name_0 = "OPERATOR "; 
((C_Fun)X_F.Obj).Do.CONSTRUCT(); 
THIS.Do.M_Detect((System.Int32)(11)); 
// A leading "-" makes a unary minus with a single operand type. Otherwise the form is operand
// type, operator character, operand type.
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)("-")))
{ 
((C_Fun)X_F.Obj.write).F_Names.Add((System.String)("_Minus")); 
T1 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type(); 
} 
else { 
// The operator is a single character taken straight after the first type. For example, with "+"
// next, S2 becomes 0, "_Plus" is added, and F_Pos is then stepped past the "+".
T1 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type(); 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp(); 
// S2 stays -1 for any character other than + - * /, and then no name is added by the switch below.
S2 = -1; 
String S3 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char(); 
// The character is first mapped to an index, and the second switch turns that index into the
// operator's name.
switch (S3) { 
  case "+": 
S2 = 0; 
break; 
  case "-": 
S2 = 1; 
break; 
  case "*": 
S2 = 2; 
break; 
  case "/": 
S2 = 3; 
break; 
} 
switch (S2) { 
  case 0: 
((C_Fun)X_F.Obj.write).F_Names.Add((System.String)("_Plus")); 
break; 
  case 1: 
((C_Fun)X_F.Obj.write).F_Names.Add((System.String)("_Minus")); 
break; 
  case 2: 
((C_Fun)X_F.Obj.write).F_Names.Add((System.String)("_Multiply")); 
break; 
  case 3: 
((C_Fun)X_F.Obj.write).F_Names.Add((System.String)("_Divide")); 
break; 
} 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos++; 
// The cursor was moved one position past the operator character, so the second type is scanned
// from just after it.
T2 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type(); 
} 
((C_Fun)X_F.Obj.write).F_A_Name_0 += (System.String)(((C_Fun)X_F.Obj).F_Names.get_str((System.Int32)(0))); 
// Parameter A takes the first type. B is created only when a second type was scanned, so a unary
// minus has exactly one parameter.
AL4.AL4_object.Object_assign_hard(ref X_A, C_Var.New().Obj); 
AL4.AL4_object.Object_assign_weak(ref ((C_Var)X_A.Obj.write).F_In_fun_, X_F.Obj); 
((C_Var)X_A.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
((C_Var)X_A.Obj.write).F_Type_n = T1; 
((C_Var)X_A.Obj.write).F_Is_param = true; 
((C_Var)X_A.Obj.write).F_Names.Add((System.String)("A")); 
((C_Var)X_A.Obj).Do.CONSTRUCT(); 
((C_Fun)X_F.Obj.write).F_Param.Add((AL4.Ref_obj)(X_A)); 
if (!"".Equals(T2)) { 
AL4.AL4_object.Object_assign_hard(ref X_B, C_Var.New().Obj); 
AL4.AL4_object.Object_assign_weak(ref ((C_Var)X_B.Obj.write).F_In_fun_, X_F.Obj); 
((C_Var)X_B.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
((C_Var)X_B.Obj.write).F_Type_n = T2; 
((C_Var)X_B.Obj.write).F_Is_param = true; 
((C_Var)X_B.Obj.write).F_Names.Add((System.String)("B")); 
((C_Var)X_B.Obj).Do.CONSTRUCT(); 
((C_Fun)X_F.Obj.write).F_Param.Add((AL4.Ref_obj)(X_B)); 
} 
// Checks the type's methods before the new one is added, so it is never compared with itself.
for (System.Int32 X_F_2 = ((C_Type)THIS.hard_link.Obj).F_Method.Count, S_F_2 = 0; S_F_2 < X_F_2; S_F_2++) {
AL4.AL4_object.Object_assign_hard(ref X_F2, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj((System.Int32)(S_F_2)).Obj); 
if (--AL4.AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
// Two operators clash when they share the first name, the first parameter type and the parameter
// count; for binary operators the second type must also match.
if (((C_Fun)X_F2.Obj).F_Is_operator && ((C_Fun)X_F.Obj).F_Names.get_str((System.Int32)(0)).Equals((System.String)(((C_Fun)X_F2.Obj).F_Names.get_str((System.Int32)(0)))) && ((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj((System.Int32)(0)).Obj).F_Type_n.Equals((System.String)(((C_Var)((C_Fun)X_F2.Obj).F_Param.get_obj((System.Int32)(0)).Obj).F_Type_n)) && ((C_Fun)X_F2.Obj).F_Param.Count == ((C_Fun)X_F.Obj).F_Param.Count) {
// The error gives the earlier operator's start line plus one. The new function is still added to
// F_Method after the error.
if (((C_Fun)X_F2.Obj).F_Param.Count == 1 || ((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj((System.Int32)(1)).Obj).F_Type_n.Equals((System.String)(((C_Var)((C_Fun)X_F2.Obj).F_Param.get_obj((System.Int32)(1)).Obj).F_Type_n))) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 102)] + ", " + AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 103)] + " " + AL4.AL4_system.Str(((C_Fun)X_F2.Obj).F_Line_start + 1))); 
// Only the first clash found is reported.
break; 
} 
} 
} 
((C_Type)THIS.hard_link.Obj.write).F_Method.Add((AL4.Ref_obj)(X_F)); 
// If the header ends at the end of the line, M_Fin moves on so "==>" can be expected on the next
// line.
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)("==>")); 
// The RESULT variable is owned by the function itself, unlike A and B, and its type is whatever
// follows "==>".
AL4.AL4_object.Object_assign_hard(ref ((C_Fun)X_F.Obj.write).F_Result, C_Var.New().Owned_by(X_F).Obj); 
AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_In_fun_, X_F.Obj); 
((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_Type_n = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type(); 
((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_Names.Add((System.String)("RESULT")); 
((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_Is_param = true; 
((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).Do.CONSTRUCT(); 
((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).Do.M_Set_final_name((System.String)("RESULT")); 
// Limits the modifier loop to the positions left on the current line, so it cannot run past the
// line.
System.Int32 X_source_start_position; X_source_start_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; 
System.Int32 X_source_end_position; X_source_end_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last(); X_source_end_position++; 
for (System.Int32 X_I = X_source_start_position, S_I = X_source_end_position; X_I < S_I; X_I++) {
if (--AL4.AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
// Each modifier must be introduced by a comma; the first position without one ends the list.
if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)(","))) { break; }
// OPERATORS is handed to the function's own handler, and NEW sets modifier bit 1. Any other word
// after a comma is passed over by both branches.
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("OPERATORS")) {
((C_Fun)X_F.Obj).Do.M_Operators_modifier(); 
} 
else if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("NEW")) {
((C_Fun)X_F.Obj.write).F_Modifiers.set_bool((System.Int32)(1), (System.Boolean)(true)); 
} 
} 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)(":")); 
// The body starts after ":", either on the same line or, when the line ends there, on the next
// one.
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} 
((C_Fun)X_F.Obj.write).F_Line_start = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
((C_Fun)X_F.Obj.write).F_Pos_start = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; 
((C_Fun)X_F.Obj.write).F_Line_end = THIS.Do.M_skip_to_end_of_fun((AL4.Ref_obj)(X_F)); 
} catch (System.OutOfMemoryException e) {
// Only out-of-memory failures are caught here. Nested calls rethrow, and the outermost one reports
// the failure and returns.
AL4.AL4_system.Any_exception(e); if (AL4.AL4_system.Recursion_counter > 1) {throw;} return;} finally { X_F.Ref_dec_hard(); X_A.Ref_dec_hard(); X_B.Ref_dec_hard(); X_F2.Ref_dec_hard(); }
}
/// <summary>
/// Scans forward line by line from the parser's current line to find where a body ends, and returns
/// that line number. It returns 0 when a declaration keyword is met first or when the source runs
/// out, so callers get 0 for a body that is not terminated.
/// </summary>
public virtual System.Int32 M_skip_to_end_of_fun (AL4.Ref_obj X_F)
{
System.Int32 X_end_line = 0; System.Int32 X_L = 0; System.Boolean X_ok = false;
X_end_line = 0; 

// The first line is scanned from the current F_Pos, which lets the body begin on the header's
// line. Later lines start at position 0 because F_Pos is reset at the end of each pass.
System.Int32 X_pre_line; X_pre_line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
System.Int32 X_source_inclusive_end; X_source_inclusive_end = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; X_source_inclusive_end--; 
 // The bound includes the last source line, Count - 1.
 for (System.Int32 X_L_2 = X_pre_line, S_L_2 = X_source_inclusive_end; X_L_2 <= S_L_2; X_L_2++) {
if (--AL4.AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = X_L_2; 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp(); 
// Only a line that starts with a letter is checked for keywords. The identifier read there is
// consumed before the line ending is checked.
X_ok = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_is_letter(); 
if (X_ok) {
switch (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident()) { 
  case "FUN": case "FUNCTION": case "METHOD": case "CONSTRUCT": case "DESTRUCT": case "CONST": case "CONSTANT": case "OVERRIDE": case "TABLE": case "STRUCTURE": case "ENUM": case "ENUMERATION": case "END": case "TODO":
// The message names the function and its start line when a function was passed; with the None
// object a generic message is used.
if (!AL4.AL4_system.Is_none((AL4.Ref_obj)(X_F))) {
THIS.Do.M_err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 104)] + " " + ((C_Fun)X_F.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 105)] + " " + AL4.AL4_system.Str(((C_Fun)X_F.Obj).F_Line_start + 1) + " " + AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 106)])); 
} 
else {
THIS.Do.M_err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 107)])); 
} 
return X_end_line; 
} 
} 
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ending((System.String)("."))) {
X_end_line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last(); ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos++; 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
return X_end_line; 
} 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = 0; 
} 
return X_end_line; 
}
/// <summary>
/// Does nothing unless the cursor is at HISTORY. After that keyword the colon is optional, because
/// M_Symbol is used instead of M_Wait.
/// </summary>
public virtual void M_precompile_history ()
{
System.Int32 X_source_start_position = 0; System.Boolean X_defined = false; System.Int32 X_L = 0; System.String X_name = ""; 
if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)("HISTORY"))) {
return ; 
} 
((C_Type)THIS.hard_link.Obj.write).F_History_present = true; 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)(":")); 
X_defined = false; 
// The loop bound is a line count plus one and acts only as a cap; the loop normally ends through
// one of the returns.
X_source_start_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
System.Int32 X_source_end_position; X_source_end_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; X_source_end_position++; 
 for (System.Int32 X_L_2 = X_source_start_position, S_L_2 = X_source_end_position; X_L_2 < S_L_2; X_L_2++) {
if (--AL4.AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
// Reaching the end of the source ends the block even without the closing HISTORY ENDED line.
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_source()) {
return ; 
} 
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} 
// A second HISTORY keyword must be followed by ENDED and closes the block.
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("HISTORY")) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)("ENDED")); 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
return ; 
} 
X_name = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(); 
switch (X_name) { 
  case "CREATED": 
// A repeated CREATED entry only gets a warning and is then parsed like the first one.
if (X_defined) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 108)]); 
} 
X_defined = true; 
THIS.Do.M_history_created_updated(); 
break; 
  case "UPDATED": 
THIS.Do.M_history_created_updated(); 
break; 
  // An unknown entry word is reported, and the loop goes on to the next iteration.
  default: 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 109)] + ": " + X_name)); 
break; 
} 
} 
}
/// <summary>
/// Reads one entry header of the form "(" number sep number [sep number] ")", then an optional ",
/// VERSION/VER string BY string" part and a colon. After that it reads item lists until "." or the
/// end of the source.
/// </summary>
public virtual void M_history_created_updated ()
{
System.Int32 X_entry_order = 0; System.Int32 X_month = 0; System.Int32 X_day = 0; 
System.String X_version = ""; System.String X_by = ""; System.Int32 X_L = 0; 
System.String X_entry_name = "";
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)("(")); 
X_entry_order = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number(); 
// The first number must be at least 2016; anything lower is reported as an error but parsing goes
// on.
if (X_entry_order < 2016) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 110)] + ": " + AL4.AL4_system.Str(X_entry_order))); 
} 
// Each separator may be "/" or "-", and the two separators are chosen independently.
if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)("/"))) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)("-")); 
} 
X_month = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number(); 
if (X_month < 1 || X_month > 12) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 111)] + ": " + AL4.AL4_system.Str(X_month))); 
} 
// The third number is read only if ")" does not follow the second one; it must lie in 1..31.
if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol((System.String)(")"))) {
if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)("/"))) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)("-")); 
} 
X_day = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number(); 
if (X_day < 1 || X_day > 31) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 112)] + ": " + AL4.AL4_system.Str(X_day))); 
} 
} 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)(")")); 
// After a comma at least one of VERSION/VER or BY must follow; otherwise the error shows M_Next20
// from the cursor.
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)(","))) {
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("VERSION") || ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("VER")) {
X_version = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_String_const(true); 
} 
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("BY")) {
X_by = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_String_const(true); 
} 
if ("".Equals(X_version) && "".Equals(X_by)) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 113)] + ": " + ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20())); 
} 
} 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)(":")); 
// This bound is also only a cap; the loop ends at "." or at the end of the source.
System.Int32 X_source_end_position; X_source_end_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; X_source_end_position++; 
 for (System.Int32 X_L_2 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line, S_L_2 = X_source_end_position; X_L_2 < S_L_2; X_L_2++) {
if (--AL4.AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} 
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_source()) {
return ; 
} 
// A "." closes this entry. M_items_added_fixed_changed leaves that "." unconsumed so it is found
// here.
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)("."))) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
return ; 
} 
X_entry_name = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(); 
// Each list must be headed by ADDED, FIXED, CHANGED or REMOVED and a colon. An unknown heading is
// reported, but its items are still read.
if (!AL4.AL4_system.ArrayContains((System.String[])new System.String[] {"ADDED", "FIXED", "CHANGED", "REMOVED"}, X_entry_name)) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 114)] + ": " + X_entry_name)); 
} 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)(":")); 
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} 
THIS.Do.M_items_added_fixed_changed(); 
} 
}
/// <summary>
/// Reads the comma-separated items of one list. A quoted item is skipped as text. A bare name is
/// looked up first as a function and then as a field, and only a warning is given if neither is
/// found. The list ends at ";", which is consumed, or before ".", which is left for the caller.
/// </summary>
public virtual void M_items_added_fixed_changed ()
{
System.Int32 X_source_start_position = 0; System.String X_function_name = ""; 
AL4.Ref_obj X_F = C_Fun.NoneObj_C_Fun.hard_link; AL4.Ref_obj X_V = C_Var.NoneObj_C_Var.hard_link; 
try {
X_source_start_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; 
// The bound adds the line's last position and the source line count, and serves only as a cap on
// the number of items.
System.Int32 X_source_end_position; X_source_end_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last() + ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; X_source_end_position++; 
 for (System.Int32 X_I = X_source_start_position, S_I = X_source_end_position; X_I < S_I; X_I++) {
if (--AL4.AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} 
// The "." is only peeked at, not consumed, so that M_history_created_updated can close the entry.
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol((System.String)("."))) {
return ; 
} 
// ";" ends this list, and the caller then reads the next heading.
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)(";"))) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
return ; 
} 
// Still being at the end of a line after the earlier M_Fin is treated as an empty list.
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
return ; 
} 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp(); 
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol(((char)('\"')).ToString())) {
THIS.Do.M_skip_string(); 
} 
else {
X_function_name = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(); 
// The two arguments after the name are passed to M_Search_fun unchanged, and the field search runs
// only when no function is found.
AL4.AL4_object.Object_assign_hard(ref X_F, THIS.Do.M_Search_fun((System.String)(X_function_name), (System.Int32)(4), (System.Boolean)(false)).Obj); 
AL4.AL4_object.Object_assign_hard(ref X_V, C_Var.NoneObj_C_Var.hard_link.Obj); 
if (AL4.AL4_system.Is_none((AL4.Ref_obj)(X_F))) {
AL4.AL4_object.Object_assign_hard(ref X_V, THIS.Do.M_Search_field((System.String)(X_function_name)).Obj); 
} 
if (AL4.AL4_system.Is_none((AL4.Ref_obj)(X_V)) && AL4.AL4_system.Is_none((AL4.Ref_obj)(X_F))) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 115)] + ": " + X_function_name + "(" + AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 116)] + ")")); 
} 
} 
// A missing comma ends the list; after a comma the items may continue on the next line.
if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)(","))) {
break; 
} 
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} 
} 
// After the loop the list must end at "." (left unconsumed) or at ";" (consumed).
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol((System.String)("."))) {
return ; 
} 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)(";")); 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} finally { X_F.Ref_dec_hard(); X_V.Ref_dec_hard(); }
}
/// <summary>
/// Consumes a quoted text item that may continue across lines. Each following line whose trimmed
/// text starts with a quote is read as another part of the same item.
/// </summary>
public virtual void M_skip_string ()
{
System.Int32 X_L = 0; System.String X_after = ""; 
System.Int32 X_source_start_position; X_source_start_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
System.Int32 X_source_end_position; X_source_end_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; X_source_end_position++; 
 for (System.Int32 X_L_2 = X_source_start_position, S_L_2 = X_source_end_position; X_L_2 < S_L_2; X_L_2++) {
if (--AL4.AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_String_const(false); 
// Anything after the string on the same line, such as a comma, stops the scan and is left for the
// caller.
if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
return ; 
} 
// Only the next source line is looked at. The scan moves to it only if its trimmed text starts
// with a double quote.
X_after = C_String_functions.M_Trim((System.String)(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line + 1))); 
if (!(((char)('\"')).ToString().Equals((System.String)(AL4.AL4_system.Single_symbol((System.String)(X_after), (System.Int32)(0)))))) {
return ; 
} 
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} 
}

}
}
