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

public virtual void M_precompile_operator ()
{
Ref_obj X_F = C_Fun.NoneObj_C_Fun.hard_link; string T1 = "";
string T2 = ""; Ref_obj X_A = C_Var.NoneObj_C_Var.hard_link;
Ref_obj X_B = C_Var.NoneObj_C_Var.hard_link; Ref_obj X_F2 =
C_Fun.NoneObj_C_Fun.hard_link; int S2 = 0;
try {
#line 10554 "ULF_to_CS.altv"
AL4.AL4_object.Object_assign_hard(ref X_F, C_Fun.New().Owned_by(THIS.hard_link).Obj); 
#line 10555 "ULF_to_CS.altv"
AL4.AL4_object.Object_assign_hard(ref ((C_Fun)X_F.Obj.write).F_Parse, ((C_Type)THIS.hard_link.Obj).F_Parse.Obj); 
#line 10556 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_Modifiers.set_bool((System.Int32)(3), (System.Boolean)(true)); 
#line 10557 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_Modifiers.set_bool((System.Int32)(19), (System.Boolean)(true)); 
#line 10559 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_Line_start = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
#line 10560 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_Header_line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
#line 10562 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_Modifiers.set_bool((System.Int32)(10), (System.Boolean)(true)); 
#line 10564 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_Is_operator = true; 
#line 10565 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_A_Name_0 = "OPERATOR "; 
#line 10570 "ULF_to_CS.altv"
((C_Fun)X_F.Obj).Do.CONSTRUCT(); 
#line 10572 "ULF_to_CS.altv"
THIS.Do.M_Detect((System.Int32)(11)); 
#line 10574 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)("-")))
#line 10576 "ULF_to_CS.altv"
{ 
#line 10577 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_Names.Add((System.String)("_Minus")); 
#line 10580 "ULF_to_CS.altv"
T1 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type(); 
} 
#line 10583 "ULF_to_CS.altv"
else { 
#line 10585 "ULF_to_CS.altv"
T1 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type(); 
#line 10586 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp(); 
#line 10589 "ULF_to_CS.altv"
S2 = -1; 
#line 10590 "ULF_to_CS.altv"
String S3 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char(); 
#line 10591 "ULF_to_CS.altv"
switch (S3) { 
  case "+": 
#line 10593 "ULF_to_CS.altv"
S2 = 0; 
#line 10594 "ULF_to_CS.altv"
break; 
  case "-": 
#line 10596 "ULF_to_CS.altv"
S2 = 1; 
#line 10597 "ULF_to_CS.altv"
break; 
  case "*": 
#line 10599 "ULF_to_CS.altv"
S2 = 2; 
#line 10600 "ULF_to_CS.altv"
break; 
  case "/": 
#line 10602 "ULF_to_CS.altv"
S2 = 3; 
#line 10603 "ULF_to_CS.altv"
break; 
} 
#line 10605 "ULF_to_CS.altv"
switch (S2) { 
  case 0: 
#line 10607 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_Names.Add((System.String)("_Plus")); 
#line 10610 "ULF_to_CS.altv"
break; 
  case 1: 
#line 10612 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_Names.Add((System.String)("_Minus")); 
#line 10615 "ULF_to_CS.altv"
break; 
  case 2: 
#line 10617 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_Names.Add((System.String)("_Multiply")); 
#line 10620 "ULF_to_CS.altv"
break; 
  case 3: 
#line 10622 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_Names.Add((System.String)("_Divide")); 
#line 10625 "ULF_to_CS.altv"
break; 
} 
#line 10627 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos++; 
#line 10629 "ULF_to_CS.altv"
T2 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type(); 
} 
#line 10631 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_A_Name_0 += (System.String)(((C_Fun)X_F.Obj).F_Names.get_str((System.Int32)(0))); 
#line 10636 "ULF_to_CS.altv"
AL4.AL4_object.Object_assign_hard(ref X_A, C_Var.New().Obj); 
#line 10637 "ULF_to_CS.altv"
AL4.AL4_object.Object_assign_weak(ref ((C_Var)X_A.Obj.write).F_In_fun_, X_F.Obj); 
#line 10638 "ULF_to_CS.altv"
((C_Var)X_A.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
#line 10639 "ULF_to_CS.altv"
((C_Var)X_A.Obj.write).F_Type_n = T1; 
#line 10640 "ULF_to_CS.altv"
((C_Var)X_A.Obj.write).F_Is_param = true; 
#line 10641 "ULF_to_CS.altv"
((C_Var)X_A.Obj.write).F_Names.Add((System.String)("A")); 
#line 10642 "ULF_to_CS.altv"
((C_Var)X_A.Obj).Do.CONSTRUCT(); 
#line 10644 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_Param.Add((AL4.Ref_obj)(X_A)); 
#line 10646 "ULF_to_CS.altv"
if (!"".Equals(T2)) { 
#line 10648 "ULF_to_CS.altv"
AL4.AL4_object.Object_assign_hard(ref X_B, C_Var.New().Obj); 
#line 10649 "ULF_to_CS.altv"
AL4.AL4_object.Object_assign_weak(ref ((C_Var)X_B.Obj.write).F_In_fun_, X_F.Obj); 
#line 10650 "ULF_to_CS.altv"
((C_Var)X_B.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
#line 10651 "ULF_to_CS.altv"
((C_Var)X_B.Obj.write).F_Type_n = T2; 
#line 10652 "ULF_to_CS.altv"
((C_Var)X_B.Obj.write).F_Is_param = true; 
#line 10653 "ULF_to_CS.altv"
((C_Var)X_B.Obj.write).F_Names.Add((System.String)("B")); 
#line 10654 "ULF_to_CS.altv"
((C_Var)X_B.Obj).Do.CONSTRUCT(); 
#line 10656 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_Param.Add((AL4.Ref_obj)(X_B)); 
} 
#line 10659 "ULF_to_CS.altv"
for (System.Int32 X_F_2 = ((C_Type)THIS.hard_link.Obj).F_Method.Count, S_F_2 = 0; S_F_2 < X_F_2; S_F_2++) {
#line 10660 "ULF_to_CS.altv"
AL4.AL4_object.Object_assign_hard(ref X_F2, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj((System.Int32)(S_F_2)).Obj); 
if (--AL4.AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
#line 10662 "ULF_to_CS.altv"
if (((C_Fun)X_F2.Obj).F_Is_operator && ((C_Fun)X_F.Obj).F_Names.get_str((System.Int32)(0)).Equals((System.String)(((C_Fun)X_F2.Obj).F_Names.get_str((System.Int32)(0)))) && ((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj((System.Int32)(0)).Obj).F_Type_n.Equals((System.String)(((C_Var)((C_Fun)X_F2.Obj).F_Param.get_obj((System.Int32)(0)).Obj).F_Type_n)) && ((C_Fun)X_F2.Obj).F_Param.Count == ((C_Fun)X_F.Obj).F_Param.Count) {
#line 10664 "ULF_to_CS.altv"
if (((C_Fun)X_F2.Obj).F_Param.Count == 1 || ((C_Var)((C_Fun)X_F.Obj).F_Param.get_obj((System.Int32)(1)).Obj).F_Type_n.Equals((System.String)(((C_Var)((C_Fun)X_F2.Obj).F_Param.get_obj((System.Int32)(1)).Obj).F_Type_n))) {
#line 10665 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 102)] + ", " + AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 103)] + " " + AL4.AL4_system.Str(((C_Fun)X_F2.Obj).F_Line_start + 1))); 
#line 10666 "ULF_to_CS.altv"
break; 
} 
} 
} 
#line 10671 "ULF_to_CS.altv"
((C_Type)THIS.hard_link.Obj.write).F_Method.Add((AL4.Ref_obj)(X_F)); 
#line 10672 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
#line 10673 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} 
#line 10675 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)("==>")); 
#line 10680 "ULF_to_CS.altv"
AL4.AL4_object.Object_assign_hard(ref ((C_Fun)X_F.Obj.write).F_Result, C_Var.New().Owned_by(X_F).Obj); 
#line 10681 "ULF_to_CS.altv"
AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_In_fun_, X_F.Obj); 
#line 10682 "ULF_to_CS.altv"
((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_Type_n = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type(); 
#line 10683 "ULF_to_CS.altv"
((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_Names.Add((System.String)("RESULT")); 
#line 10684 "ULF_to_CS.altv"
((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_Is_param = true; 
#line 10685 "ULF_to_CS.altv"
((C_Var)((C_Fun)X_F.Obj).F_Result.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
#line 10686 "ULF_to_CS.altv"
((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).Do.CONSTRUCT(); 
#line 10687 "ULF_to_CS.altv"
((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).Do.M_Set_final_name((System.String)("RESULT")); 
#line 10688 "ULF_to_CS.altv"
System.Int32 X_source_start_position; X_source_start_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; 
#line 10689 "ULF_to_CS.altv"
System.Int32 X_source_end_position; X_source_end_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last(); X_source_end_position++; 
#line 10690 "ULF_to_CS.altv"
for (System.Int32 X_I = X_source_start_position, S_I = X_source_end_position; X_I < S_I; X_I++) {
if (--AL4.AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
#line 10692 "ULF_to_CS.altv"
if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)(","))) { break; }
#line 10694 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("OPERATORS")) {
#line 10695 "ULF_to_CS.altv"
((C_Fun)X_F.Obj).Do.M_Operators_modifier(); 
} 
#line 10696 "ULF_to_CS.altv"
else if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("NEW")) {
#line 10697 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_Modifiers.set_bool((System.Int32)(1), (System.Boolean)(true)); 
} 
} 
#line 10700 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)(":")); 
#line 10701 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
#line 10702 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} 
#line 10705 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_Line_start = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
#line 10706 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_Pos_start = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; 
#line 10712 "ULF_to_CS.altv"
((C_Fun)X_F.Obj.write).F_Line_end = THIS.Do.M_skip_to_end_of_fun((AL4.Ref_obj)(X_F)); 
} catch (System.OutOfMemoryException e) {
AL4.AL4_system.Any_exception(e); if (AL4.AL4_system.Recursion_counter > 1) {throw;} return;} finally { X_F.Ref_dec_hard(); X_A.Ref_dec_hard(); X_B.Ref_dec_hard(); X_F2.Ref_dec_hard(); }
}
public virtual System.Int32 M_skip_to_end_of_fun (AL4.Ref_obj X_F)
{
System.Int32 X_end_line = 0; System.Int32 X_L = 0; System.Boolean X_ok = false;
#line 10723 "ULF_to_CS.altv"
X_end_line = 0; 
#line 10724 "ULF_to_CS.altv"

#line 10725 "ULF_to_CS.altv"
System.Int32 X_pre_line; X_pre_line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
#line 10726 "ULF_to_CS.altv"
System.Int32 X_source_inclusive_end; X_source_inclusive_end = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; X_source_inclusive_end--; 
#line 10727 "ULF_to_CS.altv"
 for (System.Int32 X_L_2 = X_pre_line, S_L_2 = X_source_inclusive_end; X_L_2 <= S_L_2; X_L_2++) {
if (--AL4.AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
#line 10728 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = X_L_2; 
#line 10729 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp(); 
#line 10730 "ULF_to_CS.altv"
X_ok = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_is_letter(); 
#line 10731 "ULF_to_CS.altv"
if (X_ok) {
#line 10732 "ULF_to_CS.altv"
switch (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident()) { 
  case "FUN": case "FUNCTION": case "METHOD": case "CONSTRUCT": case "DESTRUCT": case "CONST": case "CONSTANT": case "OVERRIDE": case "TABLE": case "STRUCTURE": case "ENUM": case "ENUMERATION": case "END": case "TODO":
#line 10752 "ULF_to_CS.altv"
if (!AL4.AL4_system.Is_none((AL4.Ref_obj)(X_F))) {
#line 10753 "ULF_to_CS.altv"
THIS.Do.M_err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 104)] + " " + ((C_Fun)X_F.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 105)] + " " + AL4.AL4_system.Str(((C_Fun)X_F.Obj).F_Line_start + 1) + " " + AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 106)])); 
} 
#line 10755 "ULF_to_CS.altv"
else {
#line 10756 "ULF_to_CS.altv"
THIS.Do.M_err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 107)])); 
} 
#line 10758 "ULF_to_CS.altv"
return X_end_line; 
} 
} 
#line 10760 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ending((System.String)("."))) {
#line 10762 "ULF_to_CS.altv"
X_end_line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
#line 10763 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last(); ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos++; 
#line 10765 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
#line 10766 "ULF_to_CS.altv"
return X_end_line; 
} 
#line 10767 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = 0; 
} 
#line 10769 "ULF_to_CS.altv"
return X_end_line; 
}
public virtual void M_precompile_history ()
{
System.Int32 X_source_start_position = 0; System.Boolean X_defined = false; System.Int32 X_L = 0; System.String X_name = ""; 
#line 10863 "ULF_to_CS.altv"
#line 10864 "ULF_to_CS.altv"
if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)("HISTORY"))) {
#line 10865 "ULF_to_CS.altv"
return ; 
} 
#line 10866 "ULF_to_CS.altv"
((C_Type)THIS.hard_link.Obj.write).F_History_present = true; 
#line 10868 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)(":")); 
#line 10870 "ULF_to_CS.altv"
X_defined = false; 
#line 10871 "ULF_to_CS.altv"
X_source_start_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
#line 10872 "ULF_to_CS.altv"
System.Int32 X_source_end_position; X_source_end_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; X_source_end_position++; 
#line 10873 "ULF_to_CS.altv"
 for (System.Int32 X_L_2 = X_source_start_position, S_L_2 = X_source_end_position; X_L_2 < S_L_2; X_L_2++) {
if (--AL4.AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
#line 10875 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_source()) {
#line 10876 "ULF_to_CS.altv"
return ; 
} 
#line 10877 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
#line 10878 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} 
#line 10880 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("HISTORY")) {
#line 10881 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)("ENDED")); 
#line 10882 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
#line 10883 "ULF_to_CS.altv"
return ; 
} 
#line 10887 "ULF_to_CS.altv"
X_name = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(); 
#line 10888 "ULF_to_CS.altv"
switch (X_name) { 
  case "CREATED": 
#line 10890 "ULF_to_CS.altv"
if (X_defined) {
#line 10891 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 108)]); 
} 
#line 10893 "ULF_to_CS.altv"
X_defined = true; 
#line 10894 "ULF_to_CS.altv"
THIS.Do.M_history_created_updated(); 
#line 10895 "ULF_to_CS.altv"
break; 
  case "UPDATED": 
#line 10897 "ULF_to_CS.altv"
THIS.Do.M_history_created_updated(); 
#line 10898 "ULF_to_CS.altv"
break; 
  default: 
#line 10900 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 109)] + ": " + X_name)); 
break; 
} 
} 
}
public virtual void M_history_created_updated ()
{
System.Int32 X_entry_order = 0; System.Int32 X_month = 0; System.Int32 X_day = 0; 
System.String X_version = ""; System.String X_by = ""; System.Int32 X_L = 0; 
System.String X_entry_name = "";
#line 10912 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)("(")); 
#line 10915 "ULF_to_CS.altv"
X_entry_order = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number(); 
#line 10916 "ULF_to_CS.altv"
if (X_entry_order < 2016) {
#line 10917 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 110)] + ": " + AL4.AL4_system.Str(X_entry_order))); 
} 
#line 10919 "ULF_to_CS.altv"
if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)("/"))) {
#line 10920 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)("-")); 
} 
#line 10921 "ULF_to_CS.altv"
X_month = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number(); 
#line 10922 "ULF_to_CS.altv"
if (X_month < 1 || X_month > 12) {
#line 10923 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 111)] + ": " + AL4.AL4_system.Str(X_month))); 
} 
#line 10925 "ULF_to_CS.altv"
if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol((System.String)(")"))) {
#line 10926 "ULF_to_CS.altv"
if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)("/"))) {
#line 10927 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)("-")); 
} 
#line 10928 "ULF_to_CS.altv"
X_day = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number(); 
#line 10929 "ULF_to_CS.altv"
if (X_day < 1 || X_day > 31) {
#line 10930 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 112)] + ": " + AL4.AL4_system.Str(X_day))); 
} 
} 
#line 10932 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)(")")); 
#line 10933 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)(","))) {
#line 10934 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("VERSION") || ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("VER")) {
#line 10935 "ULF_to_CS.altv"
X_version = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_String_const(true); 
} 
#line 10937 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("BY")) {
#line 10938 "ULF_to_CS.altv"
X_by = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_String_const(true); 
} 
#line 10939 "ULF_to_CS.altv"
if ("".Equals(X_version) && "".Equals(X_by)) {
#line 10940 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 113)] + ": " + ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20())); 
} 
} 
#line 10942 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)(":")); 
#line 10943 "ULF_to_CS.altv"
System.Int32 X_source_end_position; X_source_end_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; X_source_end_position++; 
#line 10945 "ULF_to_CS.altv"
 for (System.Int32 X_L_2 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line, S_L_2 = X_source_end_position; X_L_2 < S_L_2; X_L_2++) {
if (--AL4.AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
#line 10946 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
#line 10947 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} 
#line 10948 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_source()) {
#line 10949 "ULF_to_CS.altv"
return ; 
} 
#line 10950 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)("."))) {
#line 10951 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
#line 10952 "ULF_to_CS.altv"
return ; 
} 
#line 10954 "ULF_to_CS.altv"
X_entry_name = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(); 
#line 10955 "ULF_to_CS.altv"
if (!AL4.AL4_system.ArrayContains((System.String[])new System.String[] {"ADDED", "FIXED", "CHANGED", "REMOVED"}, X_entry_name)) {
#line 10956 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 114)] + ": " + X_entry_name)); 
} 
#line 10958 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)(":")); 
#line 10959 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
#line 10960 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} 
#line 10961 "ULF_to_CS.altv"
THIS.Do.M_items_added_fixed_changed(); 
} 
}
public virtual void M_items_added_fixed_changed ()
{
System.Int32 X_source_start_position = 0; System.String X_function_name = ""; 
AL4.Ref_obj X_F = C_Fun.NoneObj_C_Fun.hard_link; AL4.Ref_obj X_V = C_Var.NoneObj_C_Var.hard_link; 
try {
#line 10980 "ULF_to_CS.altv"
X_source_start_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; 
#line 10981 "ULF_to_CS.altv"
System.Int32 X_source_end_position; X_source_end_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last() + ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; X_source_end_position++; 
#line 10982 "ULF_to_CS.altv"
 for (System.Int32 X_I = X_source_start_position, S_I = X_source_end_position; X_I < S_I; X_I++) {
if (--AL4.AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
#line 10984 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
#line 10985 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} 
#line 10986 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol((System.String)("."))) {
#line 10987 "ULF_to_CS.altv"
return ; 
} 
#line 10988 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)(";"))) {
#line 10989 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
#line 10990 "ULF_to_CS.altv"
return ; 
} 
#line 10992 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
#line 10993 "ULF_to_CS.altv"
return ; 
} 
#line 10994 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp(); 
#line 10995 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol(((char)('\"')).ToString())) {
#line 10998 "ULF_to_CS.altv"
THIS.Do.M_skip_string(); 
} 
#line 10999 "ULF_to_CS.altv"
else {
#line 11000 "ULF_to_CS.altv"
X_function_name = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(); 
#line 11001 "ULF_to_CS.altv"
AL4.AL4_object.Object_assign_hard(ref X_F, THIS.Do.M_Search_fun((System.String)(X_function_name), (System.Int32)(4), (System.Boolean)(false)).Obj); 
#line 11002 "ULF_to_CS.altv"
AL4.AL4_object.Object_assign_hard(ref X_V, C_Var.NoneObj_C_Var.hard_link.Obj); 
#line 11003 "ULF_to_CS.altv"
if (AL4.AL4_system.Is_none((AL4.Ref_obj)(X_F))) {
#line 11004 "ULF_to_CS.altv"
AL4.AL4_object.Object_assign_hard(ref X_V, THIS.Do.M_Search_field((System.String)(X_function_name)).Obj); 
} 
#line 11005 "ULF_to_CS.altv"
if (AL4.AL4_system.Is_none((AL4.Ref_obj)(X_V)) && AL4.AL4_system.Is_none((AL4.Ref_obj)(X_F))) {
#line 11006 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn((AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 115)] + ": " + X_function_name + "(" + AL4.AL4_system.Localize_str[(C_Type.First_localize_item + 116)] + ")")); 
} 
} 
#line 11007 "ULF_to_CS.altv"
if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((System.String)(","))) {
break; 
} 
#line 11008 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
#line 11009 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} 
} 
#line 11011 "ULF_to_CS.altv"
if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol((System.String)("."))) {
#line 11012 "ULF_to_CS.altv"
return ; 
} 
#line 11013 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait((System.String)(";")); 
#line 11014 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} finally { X_F.Ref_dec_hard(); X_V.Ref_dec_hard(); }
}
public virtual void M_skip_string ()
{
System.Int32 X_L = 0; System.String X_after = ""; 
#line 11026 "ULF_to_CS.altv"
System.Int32 X_source_start_position; X_source_start_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line; 
#line 11027 "ULF_to_CS.altv"
System.Int32 X_source_end_position; X_source_end_position = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count; X_source_end_position++; 
#line 11028 "ULF_to_CS.altv"
 for (System.Int32 X_L_2 = X_source_start_position, S_L_2 = X_source_end_position; X_L_2 < S_L_2; X_L_2++) {
if (--AL4.AL4_system.global_activity_counter < 0) { AL4.AL4_system.check_long_operation(); }
#line 11030 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_String_const(false); 
#line 11031 "ULF_to_CS.altv"
if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
#line 11032 "ULF_to_CS.altv"
return ; 
} 
#line 11033 "ULF_to_CS.altv"
X_after = C_String_functions.M_Trim((System.String)(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line + 1))); 
#line 11034 "ULF_to_CS.altv"
if (!(((char)('\"')).ToString().Equals((System.String)(AL4.AL4_system.Single_symbol((System.String)(X_after), (System.Int32)(0)))))) {
#line 11035 "ULF_to_CS.altv"
return ; 
} 
#line 11036 "ULF_to_CS.altv"
((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); 
} 
}

}
}
