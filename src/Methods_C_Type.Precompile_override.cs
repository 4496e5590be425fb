/*
 * Parses the headers of overriding functions, constructors, destructors and tests inside a type
 * being precompiled, and builds C_Fun objects for them on the type's F_Method or F_Test list.
 * Every method advances the type's shared parser F_Parse, so each one starts reading at the
 * current token. Override and constructor/destructor handling walk the base-type chain through
 * F_Base_ to find an ancestor function; an override also copies the ancestor's parameter and
 * result layout while it checks the names written in the source. Each header ends at ":", and
 * M_skip_to_end_of_fun then skips the body and returns its end line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AL4;

namespace AL4_project {
//class Methods_C_Type : begin

public partial class Methods_C_Type : Methods_AL4_object {

/// <summary>
/// Reads an optional FUNCTION or FUN keyword (only to warn about it), the function name and any
/// "|"-separated alternatives. It then creates the overriding C_Fun, links it to the nearest
/// ancestor with that name, and parses parameters, result, modifiers and the ":" terminator to
/// match that ancestor.
/// </summary>
public virtual void     M_precompile_override    () {
  // Reference locals start as the None objects' hard links so the finally block can call
  // Ref_dec_hard on each one, even if an exception comes before it is reassigned.
  bool is_fun = false;
  string fun_name = "";
  int i = 0;
  Ref_obj N = C_Fun.NoneObj_C_Fun.hard_link;
  Ref_obj T = C_Type.NoneObj_C_Type.hard_link;
  int j = 0;
  Ref_obj F = C_Fun.NoneObj_C_Fun.hard_link;
  DynAStr names = new DynAStr();
  Ref_obj R = C_Var.NoneObj_C_Var.hard_link;
  Ref_obj P = C_Var.NoneObj_C_Var.hard_link;
  string X_Err = "";
  try {

  if (((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Symbol("FUNCTION")) {
    is_fun = true;
  }
  else if (((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Symbol("FUN")) {
    is_fun = true;
  }
  ;

  if (is_fun) {
    ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Warn("Ambiguous symbol FUN|CTION after OVERRIDE");
  }
  ;
  // The first identifier is the only name recorded: it becomes both F_A_Name_0 and F_Names[0] of
  // the new function.
  fun_name = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Ident();
  i = 0;
  // Consumes "|" or "||" followed by an identifier until another token appears; those identifiers
  // are read without being stored. For example, "Foo | Bar :" records Foo and steps past Bar.
  // M_Last bounds the number of iterations.
  for (i = 0; i <= ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Last(); i ++) {
    // Each loop decrements the global activity counter, and check_long_operation runs once it
    // drops below zero.
    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
    if (((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Symbol("||") == false && ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Symbol("|") == false) {
      break;
    }
    ;
    ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Ident();
  }
  // The new function is owned by this type and added to F_Method before the ancestor search. That
  // is why the duplicate-ancestor loop below must skip N by identity.
  AL4_object.Object_assign_hard(ref N, C_Fun.New().@Owned_by(@THIS.hard_link).Obj);
  AL4_object.Object_assign_hard(ref ((C_Fun)N.Obj.write).@F_Parse, ((C_Type)@THIS.hard_link.Obj).F_Parse.Obj);
  ((C_Fun)N.Obj.write).@F_Line_start = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).F_Line;
  ((C_Fun)N.Obj.write).@F_A_Name_0 = fun_name;
  ((C_Fun)N.Obj.write).@F_Names.Add(fun_name);
  ((C_Fun)N.Obj).Do.CONSTRUCT();
  ((C_Type)@THIS.hard_link.Obj.write).F_Method.Add(N);
  // Starting from the direct base, up to 1001 ancestor levels are searched with M_Find_fun. If the
  // chain reaches None first, the error reports the name and the depth j. For example, if the base
  // lacks Foo but its own base has it, the match comes at j = 1.
  AL4_object.Object_assign_hard(ref T, ((C_Type)@THIS.hard_link.Obj).F_Base_.Obj);
    for (j = 0; j <= 1000; j ++) {
      if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
      if (AL4_system.Is_none(T)) {
        ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Err(AL4_system.Localize_str[87 + C_Type.First_localize_item] + " " + fun_name + " " + AL4_system.Localize_str[88 + C_Type.First_localize_item] + ", x = " + AL4_system.Str(j));
        break;
      }
      ;
      // The ancestor link is a weak reference, and the found ancestor is flagged F_Overridden so
      // later stages know it has been replaced.
      AL4_object.Object_assign_weak(ref ((C_Fun)N.Obj.write).F_Ancestor_, ((C_Type)T.Obj).@Do.M_Find_fun(fun_name, true).Obj);
      if (!AL4_system.Is_none(((C_Fun)N.Obj).F_Ancestor_)) {
        ((C_Fun)((C_Fun)N.Obj).F_Ancestor_.Obj.write).F_Overridden = true;
        break;
      }
      ;
      AL4_object.Object_assign_hard(ref T, ((C_Type)T.Obj).F_Base_.Obj);
    }
  // Two overrides in one type cannot share an ancestor; the error quotes the start line of the
  // earlier method.
  for (int E = 0; E < ((C_Type)@THIS.hard_link.Obj).F_Method.Count; E ++) {
    AL4_object.Object_assign_hard(ref F, ((C_Type)@THIS.hard_link.Obj).F_Method.get_obj(E).Obj);
    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
    if (F.Obj != N.Obj && ((C_Fun)F.Obj).F_Ancestor_.Obj == ((C_Fun)N.Obj).F_Ancestor_.Obj) {
      ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Err(AL4_system.Localize_str[89 + C_Type.First_localize_item] + " " + AL4_system.Str(((C_Fun)F.Obj).F_Line_start) + ")");
    }
    ;
  }
  // Modifier flag 9 on the ancestor only produces a warning that names the ancestor's first name.
  if (((C_Fun)((C_Fun)N.Obj).F_Ancestor_.Obj).F_Modifiers.get_bool(9)) {
    ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Warn(AL4_system.Localize_str[90 + C_Type.First_localize_item] + " " + ((C_Fun)((C_Fun)N.Obj).F_Ancestor_.Obj).F_Names.get_str(0) + " " + AL4_system.Localize_str[91 + C_Type.First_localize_item]);
  }
  ;
  // Each ancestor parameter R is matched by a freshly scanned parameter P in the same order: type
  // first, then names. P's F_In_fun_ is weakly linked to N.
  if (((C_Fun)((C_Fun)N.Obj).F_Ancestor_.Obj).F_Param.Count > 0) {
    ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Wait("(");
    // Clearing names limits the uniqueness check to this override's own parameters.
    names.Delete_range(0,Int32.MaxValue);
    for (int E = 0; E < ((C_Fun)((C_Fun)N.Obj).F_Ancestor_.Obj).F_Param.Count; E ++) {
      AL4_object.Object_assign_hard(ref R, ((C_Fun)((C_Fun)N.Obj).F_Ancestor_.Obj).F_Param.get_obj(E).Obj);
      if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
      AL4_object.Object_assign_hard(ref P, C_Var.New().Obj);
      AL4_object.Object_assign_weak(ref ((C_Var)P.Obj.write).@F_In_fun_, N.Obj);
      ((C_Var)P.Obj.write).F_Line = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      ((C_Var)P.Obj.write).@F_Type_n = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Scan_type();
      ((C_Var)P.Obj.write).F_Is_param = true;
      ((C_Var)P.Obj).Do.CONSTRUCT();
      ((C_Fun)N.Obj).F_Param.Add(P);
      ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Scan_names(((C_Var)P.Obj).F_Names, "");
      ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Check_names(((C_Var)P.Obj).F_Names);
      ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Check_reserved(((C_Var)P.Obj).F_Names);
      // Compares Single_symbol(name, 0) of the ancestor's and the override's first parameter name
      // after upper-casing, so that symbol must match regardless of case.
      if (C_String_functions.M_Upper(@AL4.AL4_system.Single_symbol(((C_Var)R.Obj).F_Names.get_str(0), 0)).Equals(C_String_functions.M_Upper(@AL4.AL4_system.Single_symbol(((C_Var)P.Obj).F_Names.get_str(0), 0))) == false) {
        X_Err = AL4_system.Localize_str[92 + C_Type.First_localize_item];
        X_Err = X_Err + ": " + ((C_Var)R.Obj).@Do.M_Whole_name();
        X_Err = X_Err + " <-- " + ((C_Var)P.Obj).@Do.M_Whole_name();
        ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Err(X_Err);
      }
      ;
      // With append set to true, every name of P is checked against the earlier parameters and
      // then added to names.
      @THIS.@Do.M_check_names_uniq(((C_Var)P.Obj).F_Names, names, true);
      // Array parameters copy the ancestor's array and fixed flags, and the bracket part is parsed
      // against the ancestor's size.
      if (((C_Var)R.Obj).F_Is_array) {
        ((C_Var)P.Obj.write).F_Is_array = true;
        ((C_Var)P.Obj.write).F_Is_fixed = ((C_Var)R.Obj).F_Is_fixed;
        @THIS.@Do.M_wait_for_array(R, P);
      }
      ;
      // A comma is required after every parameter except the ancestor's last one, which is found
      // by identity. For three parameters, commas are expected after the first and the second.
      if (R.Obj != ((C_Fun)((C_Fun)N.Obj).F_Ancestor_.Obj).F_Param.get_obj(((C_Fun)((C_Fun)N.Obj).F_Ancestor_.Obj).F_Param.Count - 1).Obj) {
        ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Wait(",");
      }
      ;
    }
    ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Wait(")");
  }
  ;
  // A result is required exactly when the ancestor has one. It is owned by N, named RESULT and
  // typed from the source. An "==>" without an ancestor result is an error.
  if (AL4_system.Is_none(((C_Fun)((C_Fun)N.Obj).F_Ancestor_.Obj).F_Result) == false) {
    ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Wait("==>");
    AL4_object.Object_assign_hard(ref ((C_Fun)N.Obj.write).F_Result, C_Var.New().@Owned_by(N).Obj);
    AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)N.Obj).F_Result.Obj.write).@F_In_fun_, N.Obj);
    ((C_Var)((C_Fun)N.Obj).F_Result.Obj.write).@F_Type_n = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Scan_type();
    ((C_Var)((C_Fun)N.Obj).F_Result.Obj.write).F_Names.Add("RESULT");
    ((C_Var)((C_Fun)N.Obj).F_Result.Obj.write).F_Is_param = true;
    ((C_Var)((C_Fun)N.Obj).F_Result.Obj.write).F_Line = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).F_Line;
    ((C_Var)((C_Fun)N.Obj).F_Result.Obj).Do.CONSTRUCT();
    ((C_Var)((C_Fun)N.Obj).F_Result.Obj).Do.M_Set_final_name("RESULT");
  }
  else if (((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Symbol("==>")) {
    ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Err(AL4_system.Localize_str[93 + C_Type.First_localize_item]);
  }
  ;
  // Each leading "," introduces one modifier, which M_Handle_modifier parses into N; the loop
  // stops at the first token that is not a comma.
  for (i = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).F_Pos; i <= ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Last(); i ++) {
    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
    if (((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Symbol(",") == false) {
      break;
    }
    ;
    ((C_Fun)N.Obj).@Do.M_Handle_modifier();
  }
  // Modifier flag 1 on the ancestor must be repeated on the override, and modifier flag 2 on the
  // override is reported as an error.
  if (((C_Fun)((C_Fun)N.Obj).F_Ancestor_.Obj).F_Modifiers.get_bool(1) && ((C_Fun)N.Obj).F_Modifiers.get_bool(1) == false) {
    ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Err(AL4_system.Localize_str[94 + C_Type.First_localize_item]);
  }
  ;
  if (((C_Fun)N.Obj).F_Modifiers.get_bool(2)) {
    ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Err(AL4_system.Localize_str[95 + C_Type.First_localize_item]);
  }
  ;
  if (((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_End_of_line()) {
    ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Fin();
  }
  // After ":", the body start position is stored, and M_skip_to_end_of_fun moves past the body and
  // returns the line stored as F_Line_end.
  ;
  ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Wait(":");
  ((C_Fun)N.Obj.write).F_Pos_start = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
  ((C_Fun)N.Obj.write).F_Line_end = @THIS.@Do.M_skip_to_end_of_fun(N);
} catch (OutOfMemoryException X_E) {
// Out-of-memory is passed to Any_exception; it is rethrown only when Recursion_counter exceeds 1,
// otherwise the method returns and the finally block still runs.
AL4.AL4_system.Any_exception(X_E);
if (AL4.AL4_system.Recursion_counter > 1) throw; else return;
}
// Finally
 finally {
  // Releases the hard references the locals hold and empties the scratch name list.
  N.Ref_dec_hard();
  T.Ref_dec_hard();
  F.Ref_dec_hard();
  names.Clear();
  R.Ref_dec_hard();
  P.Ref_dec_hard();
}
}
/// <summary>
/// Parses "[ ... ]" for an override's array parameter X_P2 according to the ancestor parameter X_P.
/// A non-fixed ancestor needs "[]". A fixed ancestor needs "[*]" unless its F_Size_n begins with
/// "{", in which case a type is scanned as the new size.
/// </summary>
public virtual void     M_wait_for_array         (Ref_obj X_P, Ref_obj X_P2) {
  ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Wait("[");
  if (((C_Var)X_P.Obj).F_Is_fixed) {
    if ("{".Equals(@AL4.AL4_system.Single_symbol(((C_Var)X_P.Obj).F_Size_n, 0))) {
      ((C_Var)X_P2.Obj.write).F_Size_n = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Scan_type();
    } else {
      ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Wait("*");
    }
  }
  ;
  ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Wait("]");
}
/// <summary>
/// Reports each name of X_N that is already in X_A, with one message for the appending mode and
/// another for the checking-only mode. When X_Append is set, each name is added after its check, so
/// repeats inside X_N are also caught: for [a, a] with an empty X_A, the second a is an error.
/// Duplicates are still appended.
/// </summary>
public virtual void     M_check_names_uniq       (ArrayStr X_N,  ArrayStr X_A,  bool X_Append) {
  try {
  for (int X_I = 0; X_I < X_N.Count; X_I ++) {
    string X_S = X_N.get_str(X_I);
    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
    if (X_A.Contains(X_S)) {
      if (X_Append) {
        THIS.@Do.M_err(@AL4.AL4_system.Localize_str[96 + C_Type.First_localize_item] + ": " + X_S);
      } else {
        THIS.@Do.M_err(@AL4.AL4_system.Localize_str[97 + C_Type.First_localize_item] + ": " + X_S);
      }
      ;
    }
    ;
    if (X_Append) {
      X_A.Add(X_S);
    }
    ;
  }
} catch (OutOfMemoryException X_E) {
AL4.AL4_system.Any_exception(X_E);
// The exception is rethrown only when Recursion_counter exceeds 1; otherwise it is absorbed after
// Any_exception.
if (AL4.AL4_system.Recursion_counter > 1) throw;
}
}
/// <summary>
/// Handles an explicit constructor header. A constructor with F_Line_start == -1 and an empty
/// F_Block is removed from F_Method and reset to None so the explicit one can take its place; any
/// other existing constructor is a duplicate error. M_Provide_construct then supplies F_Construct,
/// which gets the current source line before the shared header handling.
/// </summary>
public virtual void     M_precompile_construct   () {

  // Adds a hard reference to THIS for the duration of the call; the finally block removes it with
  // Ref_dec_hard.
  THIS.hard_link.Count += Ref_obj.HARD_REF;

try {

  if (AL4_system.Is_none(((C_Type)@THIS.hard_link.Obj).F_Construct) == false
   && ((C_Fun)((C_Type)@THIS.hard_link.Obj).F_Construct.Obj).F_Line_start == -1
   && ((C_Fun)((C_Type)@THIS.hard_link.Obj).F_Construct.Obj).F_Block.Count == 0
  ) {
    ((C_Type)@THIS.hard_link.Obj).F_Method.Remove(((C_Type)@THIS.hard_link.Obj).F_Construct);
    AL4_object.Object_assign_hard(ref ((C_Type)@THIS.hard_link.Obj.write).F_Construct, C_Fun.NoneObj_C_Fun.hard_link.Obj);
  }
  ;

  if (AL4_system.Is_none(((C_Type)@THIS.hard_link.Obj).F_Construct) == false) {
    THIS.@Do.M_err(AL4_system.Localize_str[99 + C_Type.First_localize_item]);
  }
  ;
  THIS.@Do.M_Provide_construct();
  ((C_Fun)((C_Type)@THIS.hard_link.Obj).F_Construct.Obj.write).F_Line_start = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).F_Line;
  THIS.@Do.M_handle_constr_destr(((C_Type)@THIS.hard_link.Obj).F_Construct);

} finally {
  THIS.hard_link.Ref_dec_hard();
}

}

/// <summary>
/// Handles a destructor header. A destructor that already exists is reported, and then F_Destruct
/// is replaced by a new C_Fun named "_Destruct" with final name DESTRUCT. The new function is added
/// to F_Method before the shared header handling.
/// </summary>
public virtual void     M_precompile_destruct    () {
  try {
  if (AL4_system.Is_none(((C_Type)@THIS.hard_link.Obj).F_Destruct) == false) {
    THIS.@Do.M_err(AL4_system.Localize_str[100 + C_Type.First_localize_item]);
  }
  ;
  AL4_object.Object_assign_hard(ref ((C_Type)@THIS.hard_link.Obj.write).F_Destruct, C_Fun.New().Obj);
  AL4_object.Object_assign_hard(ref ((C_Fun)((C_Type)@THIS.hard_link.Obj).F_Destruct.Obj.write).@F_Parse, ((C_Type)@THIS.hard_link.Obj).F_Parse.Obj);
  ((C_Fun)((C_Type)@THIS.hard_link.Obj).F_Destruct.Obj.write).F_Line_start = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).F_Line;
  ((C_Fun)((C_Type)@THIS.hard_link.Obj).F_Destruct.Obj.write).F_Names.Add("_Destruct");
  ((C_Fun)((C_Type)@THIS.hard_link.Obj).F_Destruct.Obj.write).@F_Final_name = "DESTRUCT";
  ((C_Fun)((C_Type)@THIS.hard_link.Obj).F_Destruct.Obj.write).@F_A_Name_0 = "DESTRUCT";
  ((C_Fun)((C_Type)@THIS.hard_link.Obj).F_Destruct.Obj).@Do.CONSTRUCT();
  ((C_Type)@THIS.hard_link.Obj).F_Method.Add(((C_Type)@THIS.hard_link.Obj).F_Destruct);
  THIS.@Do.M_handle_constr_destr(((C_Type)@THIS.hard_link.Obj).F_Destruct);
} catch (OutOfMemoryException X_E) {
AL4.AL4_system.Any_exception(X_E);
if (AL4.AL4_system.Recursion_counter > 1) throw;
}
}

/// <summary>
/// Shared tail for constructors and destructors. It expects ":", records the body start, looks up
/// an ancestor with the same first name through up to 1001 base levels, then skips the body. A
/// missing ancestor is not an error here, unlike in M_precompile_override.
/// </summary>
public virtual void     M_handle_constr_destr    (Ref_obj X_F) {
  Ref_obj J = C_Type.NoneObj_C_Type.hard_link;
  int i = 0;
  try {

  ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Wait(":");
  ((C_Fun)X_F.Obj.write).F_Pos_start = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
  AL4_object.Object_assign_hard(ref J, ((C_Type)@THIS.hard_link.Obj).F_Base_.Obj);
    for (i = 0; i <= 1000; i ++) {
      if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
      if (AL4_system.Is_none(J)) {
        break;
      }
      // Error reporting is switched off during M_Search_fun, and the compiler's previous
      // F_Suppress_err value is restored in finally even if the search throws.
      bool X_Suppress_err = ((C_Compiler)THIS.@Do.M_comp().Obj).F_Suppress_err;
      try {
        ((C_Compiler)THIS.@Do.M_comp().Obj.write).F_Suppress_err = true;
        AL4_object.Object_assign_weak(ref ((C_Fun)X_F.Obj.write).F_Ancestor_, ((C_Type)J.Obj).@Do.M_Search_fun(((C_Fun)X_F.Obj).F_Names.get_str(0), 4, false).Obj);
      }
      // Finally
       finally {
        ((C_Compiler)THIS.@Do.M_comp().Obj.write).F_Suppress_err = X_Suppress_err;
      }
      if (AL4_system.Is_none(((C_Fun)X_F.Obj).F_Ancestor_) == false) {
        break;
      }
      ;
      AL4_object.Object_assign_hard(ref J, ((C_Type)J.Obj).F_Base_.Obj);
    }
  ((C_Fun)X_F.Obj.write).F_Line_end = @THIS.@Do.M_skip_to_end_of_fun(X_F);

} finally {
  J.Ref_dec_hard();
}
}

/// <summary>
/// Parses a test header into a C_Fun flagged F_Is_test with modifier 3 set, added to F_Test rather
/// than F_Method. Its display name is "TEST " followed by the first scanned name. An optional
/// parameter list, an optional "==&gt;" result and an optional ", OPERATORS" clause precede ":",
/// then the body is skipped.
/// </summary>
public virtual void     M_precompile_test        () {
  Ref_obj N = C_Fun.NoneObj_C_Fun.hard_link;
  DynAStr names = new DynAStr();
  int i = 0;
  Ref_obj P = C_Var.NoneObj_C_Var.hard_link;

  try {

  AL4_object.Object_assign_hard(ref N, C_Fun.New().Obj);
  AL4_object.Object_assign_hard(ref ((C_Fun)N.Obj.write).F_Parse, ((C_Type)@THIS.hard_link.Obj).F_Parse.Obj);
  ((C_Fun)N.Obj.write).F_Modifiers.set_bool(3, true);
  ((C_Fun)N.Obj.write).F_Is_test = true;
  ((C_Fun)N.Obj.write).F_Line_start = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).F_Line;
  ((C_Fun)N.Obj.write).F_Header_line = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).F_Line;
  ((C_Fun)N.Obj.write).F_Is_test = true;
  ((C_Fun)N.Obj.write).F_A_Name_0 = "TEST ";
  ((C_Fun)N.Obj).Do.CONSTRUCT();
  ((C_Type)@THIS.hard_link.Obj).F_Test.Add(N);
  ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Scan_names(((C_Fun)N.Obj).F_Names, "");
  ((C_Fun)N.Obj.write).F_A_Name_0 += ((C_Fun)N.Obj).F_Names.get_str(0);
  // Test names must not clash with any entry already in F_all_field_fun, and they are added there.
  THIS.@Do.M_check_names_uniq(((C_Fun)N.Obj).F_Names, ((C_Type)@THIS.hard_link.Obj).F_all_field_fun, true);
  ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Check_reserved(((C_Fun)N.Obj).F_Names);
  if (((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Symbol("(")) {
    names.Delete_range(0,Int32.MaxValue);
    for (i = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).F_Pos; i <= ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Last(); i ++) {
      if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
      AL4_object.Object_assign_hard(ref P, C_Var.New().Obj);
      ((C_Var)P.Obj.write).F_Line = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      ((C_Var)P.Obj.write).F_Is_param = true;
      ((C_Var)P.Obj.write).@F_Type_n = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Scan_type();
      AL4_object.Object_assign_weak(ref ((C_Var)P.Obj.write).@F_In_fun_, N.Obj);
      ((C_Var)P.Obj).Do.CONSTRUCT();
      ((C_Fun)N.Obj).F_Param.Add(P);
      ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Scan_names(((C_Var)P.Obj).F_Names, "");
      ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Check_names(((C_Var)P.Obj).F_Names);
      ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Check_reserved(((C_Var)P.Obj).F_Names);
      // Warns when Single_symbol(name, 0) is unchanged by M_Lower and M_Any_case is false. For
      // example, "x" equals its lower form and is warned about, while "X" is not.
      if (@AL4.AL4_system.Single_symbol(((C_Var)P.Obj).F_Names.get_str(0), 0).Equals(C_String_functions.M_Lower(@AL4.AL4_system.Single_symbol(((C_Var)P.Obj).F_Names.get_str(0), 0))) && THIS.@Do.M_Any_case() == false) {
        THIS.@Do.M_warn(@AL4.AL4_system.Localize_str[101 + C_Type.First_localize_item] + ": " + ((C_Var)P.Obj).@F_Names.get_str(0));
      }
      ;
      // TEST NAME UNIQ-CHECK
      THIS.@Do.M_check_names_uniq(((C_Var)P.Obj).F_Names, names, true);
      // Unlike in overrides, array syntax on a test parameter is parsed by the static
      // M_handle_array_param without any ancestor to follow.
      C_Type.M_handle_array_param(P,((C_Type)@THIS.hard_link.Obj).F_Parse);
      // The list ends at the first parameter not followed by a comma, and ")" must come next.
      if (((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Symbol(",") == false) {
        break;
      }
      ;
    }
    ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Wait(")");
  }
  ;
  // Four or more parameters are flagged through M_Detect_bad on the parser's class.
  if (((C_Fun)N.Obj).F_Param.Count > 3) {
    ((C_Type)((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj).@Do.M_Detect_bad("More then 3 parameters");
  }
  // Unlike an override's result, this result variable has no owner and no F_In_fun_ link set here.
  if (((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Symbol("==>")) {
    AL4_object.Object_assign_hard(ref ((C_Fun)N.Obj.write).F_Result, C_Var.New().Obj);
    ((C_Var)((C_Fun)N.Obj).F_Result.Obj.write).F_Line = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).F_Line;
    ((C_Var)((C_Fun)N.Obj).F_Result.Obj.write).@F_Type_n = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Scan_type();
    ((C_Var)((C_Fun)N.Obj).F_Result.Obj.write).F_Names.Add("RESULT");
    ((C_Var)((C_Fun)N.Obj).F_Result.Obj).Do.CONSTRUCT();
    ((C_Var)((C_Fun)N.Obj).F_Result.Obj).Do.M_Set_final_name("RESULT");
  }
  ;
  if (((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Symbol(",")) {
    ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Wait("OPERATORS");
    ((C_Fun)N.Obj).@Do.M_Operators_modifier();
  }
  ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Wait(":");
  if (((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_End_of_line()) {
    ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).@Do.M_Fin();
  }
  // F_Line_start is overwritten with the line reached after ":" (and after M_Fin when the header
  // ended the line), while F_Header_line keeps the line of the header.
  ;
  ((C_Fun)N.Obj.write).F_Line_start = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).F_Line;
  ((C_Fun)N.Obj.write).F_Pos_start = ((C_Parser)((C_Type)@THIS.hard_link.Obj).F_Parse.Obj).F_Pos;

  ((C_Fun)N.Obj.write).F_Line_end = @THIS.@Do.M_skip_to_end_of_fun(N);
} catch (OutOfMemoryException X_E) {
AL4.AL4_system.Any_exception(X_E);
// On out-of-memory, the method returns unless Recursion_counter exceeds 1, and the finally block
// then releases N and P.
if (AL4.AL4_system.Recursion_counter > 1) throw; else return;
}
// Finally
 finally {
  N.Ref_dec_hard();
  names.Clear();
  P.Ref_dec_hard();
}
}

} // class end

//class Methods_C_Type : end

} // namespace
