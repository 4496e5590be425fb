/*
 * Checks whether expressions, variables and types are compatible, compiles output, input, stop and
 * assert statements, and detects recursion through the call graph of the function reached through
 * THIS. Each compile method reads tokens through the function's F_Parse parser, builds a C_Assign
 * or C_Case, runs CONSTRUCT on it and appends it to the caller's ArrayObjHard block.
 * M_compile_output can hand off to M_compile_input, and both can hand off to M_compile_return when
 * they meet their marker symbols. Local Ref_obj references start as a None link and are released
 * with Ref_dec_hard in finally blocks, so hard counts stay balanced even on early return.
 * Out-of-memory exceptions are reported and rethrown only when Recursion_counter is above 1.
 */
using System;
using AL4;
using static AL4.AL4_system;
namespace AL4_project {
public partial class Methods_C_Fun : Methods_AL4_object {
  /// <summary>
  /// Decides whether expression X_R can be used where X_L is expected. When both are arrays and the
  /// left kind is not 5, only the kinds are compared. Otherwise the right type's F_Kind chooses the
  /// rule, and a kind not listed in the switch leaves the result false.
  /// </summary>
  public virtual bool M_Check_compat(Ref_obj X_L, Ref_obj X_R)
    { bool result = false;
      // Both type links start as the None link so that the finally block can release them
      // unconditionally, even if an exception is thrown before the assignment.
      Ref_obj l_L_type = C_Type.NoneObj_C_Type.hard_link;
      Ref_obj l_R_type = C_Type.NoneObj_C_Type.hard_link;
      bool l_OK = false;
      try {
      // Object_assign_hard takes a hard reference on each expression type, and the finally block
      // gives it back.
      AL4.AL4_object.Object_assign_hard(ref l_L_type, (((C_Expr)(X_L.Obj)).Do.M_Type_expr()).Obj);
      AL4.AL4_object.Object_assign_hard(ref l_R_type, (((C_Expr)(X_R.Obj)).Do.M_Type_expr()).Obj);
      // l_OK is true only when both sides are arrays and the left kind is not 5. For example, two
      // arrays whose left type is of kind 5 skip this branch and go through the switch instead.
      l_OK = ((C_Expr)(X_L.Obj)).Do.M_Is_array();
      l_OK = l_OK && ((C_Expr)(X_R.Obj)).Do.M_Is_array();
      l_OK = l_OK && (!(((C_Type)(l_L_type.Obj)).F_Kind==5));
      // For arrays only equal kinds are required; the two type objects themselves are not
      // compared.
      if (l_OK) {result = ((C_Type)(l_L_type.Obj)).F_Kind==
      ((C_Type)(l_R_type.Obj)).F_Kind;
      return result;}
      switch (((C_Type)(l_R_type.Obj)).F_Kind) {
      case 0: case 2: case 3:
        // Kinds 0, 2 and 3 need the very same type object. As a fallback, a left expression whose
        // F_Var_arg is the compiler's F_NONE_c constant is also accepted.
        result = l_L_type.Obj==l_R_type.Obj;
        result = result || ((C_Expr)(X_L.Obj)).F_Var_arg.Obj==(
        (C_Compiler) C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_NONE_c.Obj;
        break;
      case 1:
        // A right type of kind 1 accepts a left type of kind 6, 1 or 2. For example, a left kind
        // of 2 against a right kind of 1 gives true.
        result = ArrayContains(new byte[]{6, 1, 2},
        ((C_Type)(l_L_type.Obj)).F_Kind);
        break;
      // Kind 6 uses the same rule as kind 1.
      case 6:
        result = ArrayContains(new byte[]{6, 1, 2},
        ((C_Type)(l_L_type.Obj)).F_Kind);
        break;
      // Kinds 4 and 7 are matched by structure rather than by identity: the kinds must be equal,
      // the first two F_Names entries must be equal, and F_Base_ must be the same object. Two
      // distinct type objects can therefore pass.
      case 4: case 7:
        result = ((C_Type)(l_L_type.Obj)).F_Kind==
        ((C_Type)(l_R_type.Obj)).F_Kind;
        result = result && ((C_Type)(l_R_type.Obj)).F_Names.get_str(0).
        Equals(((C_Type)(l_L_type.Obj)).F_Names.get_str(0));
        result = result && ((C_Type)(l_R_type.Obj)).F_Names.get_str(1).
        Equals(((C_Type)(l_L_type.Obj)).F_Names.get_str(1));
        result = result && ((C_Type)(l_L_type.Obj)).F_Base_.Obj==
        ((C_Type)(l_R_type.Obj)).F_Base_.Obj;
        break;
      case 5:
        // For kind 5 the right type is asked whether it descends from the left type. As a
        // fallback, either side whose F_Var_arg is the F_NONE_c constant makes the pair
        // compatible.
        result = ((C_Type)(l_R_type.Obj)).Do.M_Is_descend(l_L_type,
        C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse));
        result = result || ((C_Expr)(X_L.Obj)).F_Var_arg.Obj==(
        (C_Compiler) C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_NONE_c.Obj;
        result = result || ((C_Expr)(X_R.Obj)).F_Var_arg.Obj==(
        (C_Compiler) C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_NONE_c.Obj;
        break;}
      return result;
      }
      finally {
      l_L_type.Ref_dec_hard();
      l_R_type.Ref_dec_hard();
      }
    }
  /// <summary>
  /// Applies the switch of M_Check_compat directly to two type objects, with no array or F_NONE_c
  /// handling. Unlike M_Check_compat, kinds 4 and 7 need the identical type object here.
  /// </summary>
  public virtual bool M_Check_types_compat(Ref_obj X_L, Ref_obj X_R)
    { bool result = false;
      switch (((C_Type)(X_R.Obj)).F_Kind) {
      case 0: case 2: case 3: case 4:
        result = X_L.Obj==X_R.Obj;
        break;
      case 1:
        result = ArrayContains(new byte[]{6, 1, 2},
        ((C_Type)(X_L.Obj)).F_Kind);
        break;
      case 6:
        result = ArrayContains(new byte[]{6, 1, 2},
        ((C_Type)(X_L.Obj)).F_Kind);
        break;
      case 7:
        result = X_L.Obj==X_R.Obj;
        break;
      case 5:
        result = ((C_Type)(X_R.Obj)).Do.M_Is_descend(X_L, C_Fun.M_comp(
        ((C_Fun)THIS.hard_link.Obj).F_Parse));
        break;}
      return result;
    }
  /// <summary>
  /// Wraps each variable in a temporary expression with F_Operation 5 whose F_Var_arg holds the
  /// variable, so that M_Check_compat can judge them as expressions. The temporary expressions are
  /// released in the finally block.
  /// </summary>
  public virtual bool M_Variables_compat(Ref_obj X_L, Ref_obj X_R)
    { bool result = false;
      Ref_obj l_L_expr = C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj l_R_expr = C_Expr.NoneObj_C_Expr.hard_link;
      try {
      AL4.AL4_object.Object_assign_hard(ref l_L_expr, C_Expr.New().Obj);
      ((C_Expr)l_L_expr.Obj.write).F_Operation = 5;
      AL4.AL4_object.Object_assign_hard(ref ((C_Expr)l_L_expr.Obj.write).
      F_Var_arg, X_L.Obj);
      AL4.AL4_object.Object_assign_hard(ref l_R_expr, C_Expr.New().Obj);
      ((C_Expr)l_R_expr.Obj.write).F_Operation = 5;
      AL4.AL4_object.Object_assign_hard(ref ((C_Expr)l_R_expr.Obj.write).
      F_Var_arg, X_R.Obj);
      // The call goes through THIS.Do, so an overriding M_Check_compat is the one used.
      result = THIS.Do.M_Check_compat(l_L_expr, l_R_expr);
      return result;
      }
      finally {
      l_L_expr.Ref_dec_hard();
      l_R_expr.Ref_dec_hard();
      }
    }
  /// <summary>
  /// Compiles a chain of output items. Each "&lt;&lt;" (or the first item, without a symbol, when
  /// X_Skip_f is true) becomes a C_Assign with F_Work 2 whose F_Source is the recognized
  /// expression. A following "&gt;&gt;" passes control to M_compile_input, "==&gt;" passes it to
  /// M_compile_return, and any other token ends the loop.
  /// </summary>
  public virtual void M_compile_output(ArrayObjHard X_Block, bool X_Skip_f)
    { bool l_skip_symbol = false;
      int l_i = 0;
      Ref_obj l_assign = C_Assign.NoneObj_C_Assign.hard_link;
      // Raises THIS's hard count for the duration of the method; the finally block lowers it
      // again.
      THIS.hard_link.Count += Ref_obj.HARD_REF;
      try {
      l_skip_symbol = X_Skip_f;
      // The loop runs from the parser position through M_Last() inclusive, which is why one is
      // added to the stop value. l_i is never read inside the body, so it only bounds the number
      // of passes; the parser position advances through the symbol checks.
      int L_first = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
      int L_stop = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
      L_stop = L_stop+1;
      l_i = L_first;
      // Every pass decrements global_activity_counter and calls check_long_operation once the
      // counter goes negative.
      for (; l_i<L_stop; l_i ++) {if ((global_activity_counter=
      global_activity_counter-1)<0) check_long_operation();
      // X_Skip_f affects only the first pass, because the flag is cleared on the next line.
      if (l_skip_symbol || ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("<<")) {
      l_skip_symbol = false;
      // F_Compiling_output is set to true while the source expression is recognized, and the
      // finally block restores the saved value even on an exception.
      bool old_F_Compiling_output = ((C_Fun)THIS.hard_link.Obj).F_Compiling_output;
      try {
      ((C_Fun)THIS.hard_link.Obj.write).F_Compiling_output = true;
      AL4.AL4_object.Object_assign_hard(ref l_assign, C_Assign.New().Obj);
      ((C_Assign)l_assign.Obj.write).F_Work = 2;
      ((C_Assign)l_assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).
      F_Parse.Obj).F_Line;
      // F_Function_ is only a weak link back to the function, unlike the hard links kept for
      // statements.
      AL4.AL4_object.Object_assign_weak(ref ((C_Assign)l_assign.Obj.write).
      F_Function_, THIS.hard_link.Obj);
      ((C_Assign)l_assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
      ((C_Statement)(l_assign.Obj)).Do.CONSTRUCT();
      // The noincref assignment adopts the reference returned by M_Recognize_typed without adding
      // another count.
      AL4.AL4_object.Object_assign_hard_noincref(ref ((C_Assign)l_assign.Obj.write).
      F_Source, C_Expr.M_Recognize_typed(((C_Fun)THIS.hard_link.Obj).F_Parse, 3).Obj);
      // This runs before the assignment is added, so any statements it appends to X_Block come
      // before the output assignment.
      THIS.Do.M_extract_new_operations(((C_Assign)l_assign.Obj).F_Source,
      X_Block, 0);
      X_Block.Add(l_assign);}
      finally {
      ((C_Fun)THIS.hard_link.Obj.write).F_Compiling_output = old_F_Compiling_output;
      }}
      else if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol(">>")) {
      // The input compiler takes over the rest of the statement, so this method returns right
      // away.
      THIS.Do.M_compile_input(X_Block);
      return;}
      else if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("==>")) {
      THIS.Do.M_compile_return(X_Block);
      return;}
      else break;
      }}
      catch (System.OutOfMemoryException L_pool_overflow_1) {
      Any_exception(L_pool_overflow_1);
      if (Recursion_counter>1) throw;}
      finally {
      THIS.hard_link.Ref_dec_hard();
      l_assign.Ref_dec_hard();
      }
    }
  /// <summary>
  /// Compiles a chain of "&gt;&gt;" input items, each becoming a C_Assign with F_Work 3. If the
  /// expression does not end right after the symbol, a destination is parsed into F_Dest: the
  /// STRING or STR keyword creates a new string variable, and anything else is recognized as an
  /// expression. A "==&gt;" passes control to M_compile_return, and any other token ends the loop.
  /// </summary>
  public virtual void M_compile_input(ArrayObjHard X_Block)
    { int l_i = 0;
      int l_dest_pos = 0;
      Ref_obj l_assign = C_Assign.NoneObj_C_Assign.hard_link;
      THIS.hard_link.Count += Ref_obj.HARD_REF;
      try {
      int L_first = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
      int L_stop = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
      L_stop = L_stop+1;
      l_i = L_first;
      for (; l_i<L_stop; l_i ++) {if ((global_activity_counter=
      global_activity_counter-1)<0) check_long_operation();
      if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(">>")) {
      // The position just after ">>" is saved so that a bad destination can be reported from where
      // it starts.
      l_dest_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
      AL4.AL4_object.Object_assign_hard(ref l_assign, C_Assign.New().Obj);
      ((C_Assign)l_assign.Obj.write).F_Work = 3;
      AL4.AL4_object.Object_assign_weak(ref ((C_Assign)l_assign.Obj.write).
      F_Function_, THIS.hard_link.Obj);
      ((C_Assign)l_assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).
      F_Parse.Obj).F_Line;
      ((C_Assign)l_assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
      ((C_Statement)(l_assign.Obj)).Do.CONSTRUCT();
      // The assignment is added to the block before F_Dest is filled in. At the end of an
      // expression F_Dest stays the None link.
      X_Block.Add(l_assign);
      if (!((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_expr()) {
      if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("STRING") ||
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("STR")) {
      AL4.AL4_object.Object_assign_hard_noincref(ref ((C_Assign)l_assign.Obj.write).
      F_Dest, THIS.Do.M_new_var(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).
      F_Parse).Obj).F_TYPE_STR).Obj);
      // The new string variable is also checked with M_array_can_not_be_input.
      THIS.Do.M_array_can_not_be_input(((C_Assign)l_assign.Obj).F_Dest);}
      else AL4.AL4_object.Object_assign_hard_noincref(ref ((C_Assign)l_assign.Obj.write).
      F_Dest, C_Expr.M_Recognize_typed(((C_Fun)THIS.hard_link.Obj).F_Parse, 3).Obj);
      // Valid destinations have F_Operation 5, 6 or 7 and are not arrays. For example, F_Operation
      // 5 on a non-array passes, while F_Operation 11, or any array, reports an error.
      if (!ArrayContains(new byte[]{5, 6, 7},
      ((C_Expr)((C_Assign)l_assign.Obj).F_Dest.Obj).F_Operation) || ((
      C_Expr)((C_Assign)l_assign.Obj).F_Dest.Obj).Do.M_Is_array()) {
      // F_Pos is moved back to the destination for M_Err and M_Next20 and then restored in the
      // finally block, so parsing continues from where it was.
      int old_F_Pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
      try {
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = l_dest_pos;
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[310 +
      C_Fun.First_localize_item]+": "+((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).
      Do.M_Next20());}
      finally {
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = old_F_Pos;
      }}}}
      else if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("==>")) {
      THIS.Do.M_compile_return(X_Block);
      return;}
      else break;
      }}
      catch (System.OutOfMemoryException L_pool_overflow_1) {
      Any_exception(L_pool_overflow_1);
      if (Recursion_counter>1) throw;}
      finally {
      THIS.hard_link.Ref_dec_hard();
      l_assign.Ref_dec_hard();
      }
    }
  /// <summary>
  /// Reports an error only when the destination expression is an array; otherwise it does nothing.
  /// </summary>
  public virtual void M_array_can_not_be_input(Ref_obj X_Dest)
    { if (((C_Expr)X_Dest.Obj).Do.M_Is_array()) ((C_Parser)((C_Fun)THIS.hard_link.Obj).
      F_Parse.Obj).Do.M_Err(Localize_str[311 + C_Fun.First_localize_item]);
    }
  /// <summary>
  /// Sets F_Has_stop on the function and appends a C_Case with F_Work 11. Its condition is an
  /// expression with F_Operation 11 holding a new constant string C_Var whose text comes from
  /// M_Scan_string_const(17) and whose F_Line is -1. Afterwards M_Detect(10) is called on the
  /// compiler's current class.
  /// </summary>
  public virtual void M_compile_stop(ArrayObjHard X_Block)
    { Ref_obj l_case = C_Case.NoneObj_C_Case.hard_link;
      string l_message = "";
      try {
      ((C_Fun)THIS.hard_link.Obj.write).F_Has_stop = true;
      AL4.AL4_object.Object_assign_hard(ref l_case, C_Case.New().Obj);
      ((C_Case)l_case.Obj.write).F_Work = 11;
      ((C_Case)l_case.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).
      F_Parse.Obj).F_Line;
      AL4.AL4_object.Object_assign_weak(ref ((C_Case)l_case.Obj.write).
      F_Function_, THIS.hard_link.Obj);
      ((C_Case)l_case.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
      ((C_Statement)(l_case.Obj)).Do.CONSTRUCT();
      // The case is appended before its condition is built; the block holds the same object, so
      // the later assignments still reach it.
      X_Block.Add(l_case);
      l_message = THIS.Do.M_Scan_string_const(17);
      AL4.AL4_object.Object_assign_hard(ref ((C_Case)l_case.Obj.write).
      F_Condition, C_Expr.New().Obj);
      ((C_Expr)((C_Case)l_case.Obj).F_Condition.Obj.write).F_Operation = 11;
      AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Case)l_case.Obj).
      F_Condition.Obj.write).F_Var_arg, C_Var.New().Obj);
      AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)((C_Case)l_case.Obj).
      F_Condition.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)C_Fun.
      M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_STR.Obj);
      ((C_Var)((C_Expr)((C_Case)l_case.Obj).F_Condition.Obj).F_Var_arg.Obj.
      write).F_Is_const = true;
      ((C_Var)((C_Expr)((C_Case)l_case.Obj).F_Condition.Obj).F_Var_arg.Obj.
      write).F_Str_c = l_message;
      ((C_Var)((C_Expr)((C_Case)l_case.Obj).F_Condition.Obj).F_Var_arg.Obj.
      write).F_Line = -1;
      ((C_Var)(((C_Expr)((C_Case)l_case.Obj).F_Condition.Obj).
      F_Var_arg.Obj)).Do.CONSTRUCT();
      ((C_Type)(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).
      F_Current_class.Obj)).Do.M_Detect(10);}
      catch (System.OutOfMemoryException L_pool_overflow_1) {
      Any_exception(L_pool_overflow_1);
      if (Recursion_counter>1) throw;}
      finally {
      l_case.Ref_dec_hard();
      }
    }
  /// <summary>
  /// Delegates to the compiler's current class, passing X_Where through unchanged.
  /// </summary>
  public virtual string M_Scan_string_const(int X_Where)
    { string result = "";
      result = ((C_Type)(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).
      F_Parse).Obj).F_Current_class.Obj)).Do.M_Scan_string_const(X_Where);
      return result;
    }
  /// <summary>
  /// Compiles an assertion. It counts the assertion in F_assertions, then reports errors if the
  /// compiler is not generating a test or if the statement is nested inside a C_For. Next it parses
  /// the predicate and an optional ", message" part, moves extracted statements onto the current
  /// line, and appends a C_Case with F_Work 13.
  /// </summary>
  public virtual void M_compile_assert(ArrayObjHard X_Block)
    { Ref_obj l_nested = C_Statement.NoneObj_C_Statement.hard_link;
      int l_first_added = 0;
      Ref_obj l_pred = C_Expr.NoneObj_C_Expr.hard_link;
      Ref_obj l_case = C_Case.NoneObj_C_Case.hard_link;
      int l_i = 0;
      THIS.hard_link.Count += Ref_obj.HARD_REF;
      try {
      ((C_Fun)THIS.hard_link.Obj.write).F_assertions = ((C_Fun)THIS.hard_link.Obj).
      F_assertions+1;
      // Only an error is reported here; compilation of the assertion goes on.
      if (!(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).Do.
      M_Generating_test()))
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[312 +
      C_Fun.First_localize_item]);
      {int L_nest_count = ((C_Fun)THIS.hard_link.Obj).F_Nesting.Count;
      int L_nest_index = 0;
      for (; L_nest_index<L_nest_count; L_nest_index ++) {
      AL4.AL4_object.Object_assign_hard(ref l_nested, ((C_Fun)THIS.hard_link.Obj).
      F_Nesting.get_obj(L_nest_index).Obj);
      if ((global_activity_counter=global_activity_counter-1)<0)
      check_long_operation();
      // As_obj yields a non-None link only for a C_For nesting level, and each such level reports
      // its own error.
      if (!(Is_none(As_obj(l_nested, C_For.NoneObj_C_For.hard_link))))
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[313 +
      C_Fun.First_localize_item]);
      }}
      // The block size is recorded before extraction, so the later line loop covers exactly the
      // statements extracted for the predicate and the message.
      l_first_added = X_Block.Count;
      AL4.AL4_object.Object_assign_hard_noincref(ref l_pred, C_Expr.
      M_Recognize_typed(((C_Fun)THIS.hard_link.Obj).F_Parse, 0).Obj);
      THIS.Do.M_extract_new_operations(l_pred, X_Block, 0);
      AL4.AL4_object.Object_assign_hard(ref l_case, C_Case.New().Obj);
      ((C_Case)l_case.Obj.write).F_Work = 13;
      ((C_Case)l_case.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).
      F_Parse.Obj).F_Line;
      AL4.AL4_object.Object_assign_weak(ref ((C_Case)l_case.Obj.write).
      F_Function_, THIS.hard_link.Obj);
      ((C_Case)l_case.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
      // A hard increment is used because l_pred keeps its own reference, which is released in the
      // finally block.
      AL4.AL4_object.Object_assign_hard(ref ((C_Case)l_case.Obj.write).F_Condition,
      l_pred.Obj);
      ((C_Statement)(l_case.Obj)).Do.CONSTRUCT();
      if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(",")) {
      AL4.AL4_object.Object_assign_hard_noincref(ref ((C_Case)l_case.Obj.write).
      F_Formatted, C_Expr.M_Recognize_typed(((C_Fun)THIS.hard_link.Obj).F_Parse, 3).Obj);
      THIS.Do.M_extract_new_operations(((C_Case)l_case.Obj).F_Formatted,
      X_Block, 0);}
      {int L_stop = X_Block.Count;
      L_stop = L_stop-1;
      L_stop = L_stop+1;
      l_i = l_first_added;
      for (; l_i<L_stop; l_i ++) {if ((global_activity_counter=
      global_activity_counter-1)<0) check_long_operation();
      ((C_Statement)X_Block.get_obj(l_i).Obj.write).F_Line = ((C_Parser)((C_Fun)
      THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      }}
      // The case is appended after every statement extracted from its predicate and message.
      X_Block.Add(l_case);}
      catch (System.OutOfMemoryException L_pool_overflow_1) {
      Any_exception(L_pool_overflow_1);
      if (Recursion_counter>1) throw;}
      finally {
      THIS.hard_link.Ref_dec_hard();
      l_nested.Ref_dec_hard();
      l_pred.Ref_dec_hard();
      l_case.Ref_dec_hard();
      }
    }
  /// <summary>
  /// Reports whether the function is recursive, with the answer cached through F_checked_recursive
  /// and bit 0 of F_Modifiers. The function's F_Call_functions_ list is expanded by M_add_calling
  /// in repeated passes until a pass adds nothing, and F_Recursive is set when the list then
  /// contains the function itself. An unflagged recursive function gets bit 0 set and errors
  /// reported; a flagged one that is not recursive gets a warning.
  /// </summary>
  public virtual bool M_Check_recursive()
    { bool result = false;
      bool l_calls_itself = false;
      int l_i = 0;
      int l_added = 0;
      Ref_obj l_fun = C_Fun.NoneObj_C_Fun.hard_link;
      bool l_callee_recursive = false;
      string l_path = "";
      try {
      // On repeated calls the cached answer is bit 0 of F_Modifiers, not F_Recursive.
      if (((C_Fun)THIS.hard_link.Obj).F_checked_recursive) {result = ((C_Fun)THIS.
      hard_link.Obj).F_Modifiers.get_bool(0); return result;}
      ((C_Fun)THIS.hard_link.Obj.write).F_checked_recursive = true;
      // Overloaded functions return false, and because the checked flag is already set, later
      // calls answer from bit 0.
      if (((C_Fun)THIS.hard_link.Obj).F_Overloaded_.Count>0) return result;
      // A direct self call is known before any expansion and skips the expansion loop.
      if (((C_Fun)THIS.hard_link.Obj).F_Call_functions_.Contains(THIS.hard_link))
      l_calls_itself = true;
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)
      THIS.hard_link.Obj).F_Line_start;
      // The stop value becomes int.MaxValue, so the loop is practically unbounded and ends when a
      // pass adds nothing. The call count is read once per pass, so each pass covers only the
      // entries present when it began.
      if (!(l_calls_itself)) {{int L_stop = int.MaxValue-1;
      L_stop = L_stop+1;
      l_i = 0;
      for (; l_i<L_stop; l_i ++) {if ((global_activity_counter=
      global_activity_counter-1)<0) check_long_operation();
      l_added = 0;
      {int L_call_count = ((C_Fun)THIS.hard_link.Obj).F_Call_functions_.Count;
      int L_call_index = 0;
      for (; L_call_index<L_call_count; L_call_index ++) {
      AL4.AL4_object.Object_assign_hard(ref l_fun, ((C_Fun)THIS.hard_link.Obj).
      F_Call_functions_.get_obj(L_call_index).Obj);
      if ((global_activity_counter=global_activity_counter-1)<0)
      check_long_operation();
      l_added = l_added+THIS.Do.M_add_calling(l_fun);}}
      if (l_added==0) break;}}}
      ((C_Fun)THIS.hard_link.Obj.write).F_Recursive = ((C_Fun)THIS.hard_link.Obj).
      F_Call_functions_.Contains(THIS.hard_link);
      // When the recursion is only indirect, this looks for a callee that already carries modifier
      // bit 0.
      if (((C_Fun)THIS.hard_link.Obj).F_Recursive && !(l_calls_itself)) {{int L_call_count =
      ((C_Fun)THIS.hard_link.Obj).F_Call_functions_.Count;
      int L_call_index = 0;
      for (; L_call_index<L_call_count; L_call_index ++) {
      AL4.AL4_object.Object_assign_hard(ref l_fun, ((C_Fun)THIS.hard_link.Obj).
      F_Call_functions_.get_obj(L_call_index).Obj);
      if ((global_activity_counter=global_activity_counter-1)<0)
      check_long_operation();
      if (((C_Fun)l_fun.Obj).F_Modifiers.get_bool(0)) {
      l_callee_recursive = true; break;}}}}
      // If the function or a callee is already flagged, it returns true without any message.
      // Otherwise bit 0 is set and errors are reported; for example, if A calls B and B calls A
      // and neither is flagged, A gets the errors.
      if (((C_Fun)THIS.hard_link.Obj).F_Recursive) {if (((C_Fun)THIS.hard_link.Obj).
      F_Modifiers.get_bool(0) || l_callee_recursive) {result = true; return result;}
      ((C_Fun)THIS.hard_link.Obj.write).F_Modifiers.set_bool(0, true);
      if (((C_Fun)THIS.hard_link.Obj).F_Is_test) ((C_Parser)((C_Fun)THIS.hard_link.Obj).
      F_Parse.Obj).Do.M_Err(Localize_str[314 +
      C_Fun.First_localize_item]+" "+THIS.Do.M_Whole_name()+" "+
      Localize_str[315 + C_Fun.First_localize_item]);
      // In verbose mode each callee becomes one line, class name, dot, whole name, then " <-- "
      // and F_Call_from at the same index, so the two lists are read in step.
      if (!(l_callee_recursive) && ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).
      F_Parse).Obj).F_Verbose)
      {
      {int L_call_count = ((C_Fun)THIS.hard_link.Obj).F_Call_functions_.Count;
      int L_call_index = 0;
      for (; L_call_index<L_call_count; L_call_index ++) {
      AL4.AL4_object.Object_assign_hard(ref l_fun, ((C_Fun)THIS.hard_link.Obj).
      F_Call_functions_.get_obj(L_call_index).Obj);
      if ((global_activity_counter=global_activity_counter-1)<0)
      check_long_operation();
      l_path = l_path+((C_Type)(((C_Fun)l_fun.Obj).Do.M_Class().Obj)).
      F_Names.get_str(0)+"."+((C_Fun)l_fun.Obj).Do.M_Whole_name()+" <-- "+
      ((C_Fun)THIS.hard_link.Obj).F_Call_from.get_str(L_call_index)+'\r'+'\n';
      }}
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[316 +
      C_Fun.First_localize_item]+" "+((C_Fun)THIS.hard_link.Obj).F_Names.get_str(
      ((C_Fun)THIS.hard_link.Obj).F_Names.Count-1)+" "+Localize_str[317 +
      C_Fun.First_localize_item]+": "+Substring(l_path, 0, l_path.Length-1-2));}
      if (!(l_callee_recursive)) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.
      M_Err(Localize_str[318 + C_Fun.First_localize_item]+" "+((C_Fun)THIS.
      hard_link.Obj).F_Names.get_str(((C_Fun)THIS.hard_link.Obj).F_Names.Count-
      1)+" "+Localize_str[319 + C_Fun.First_localize_item]+" "+Localize_str[320
      + C_Fun.First_localize_item]);
      ((C_Type)(((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).
      F_Current_class.Obj)).Do.M_Detect(6);
      result = true; 
      return result;}
      // This is reached only when the function is not recursive; a set bit 0 then produces a
      // warning, and the result stays false.
      if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(0)) ((C_Parser)((C_Fun)
      THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn(Localize_str[321 +
      C_Fun.First_localize_item]+" "+((C_Fun)THIS.hard_link.Obj).F_Names.get_str(
      ((C_Fun)THIS.hard_link.Obj).F_Names.Count-1)+" "+Localize_str[322 +
      C_Fun.First_localize_item]);
      return result;}
      catch (System.OutOfMemoryException L_pool_overflow_1) {
      Any_exception(L_pool_overflow_1);
      if (Recursion_counter>1) throw;
      // At the outermost level an out-of-memory exception gives false.
      return false;}
      finally {
      l_fun.Ref_dec_hard();
      }
    }
  /// <summary>
  /// Calls M_Check_recursive for its effects on F_Call_functions_ and F_Recursive, then returns
  /// true as soon as any function in the call list has F_Recursive set.
  /// </summary>
  public virtual bool M_Calling_any_recursive_fun()
    { bool result = false;
      Ref_obj l_fun = C_Fun.NoneObj_C_Fun.hard_link;
      try {
      THIS.Do.M_Check_recursive();
      {int L_call_count = ((C_Fun)THIS.hard_link.Obj).F_Call_functions_.Count;
      int L_call_index = 0;
      for (; L_call_index<L_call_count; L_call_index ++) {
      AL4.AL4_object.Object_assign_hard(ref l_fun, ((C_Fun)THIS.hard_link.Obj).
      F_Call_functions_.get_obj(L_call_index).Obj);
      if ((global_activity_counter=global_activity_counter-1)<0)
      check_long_operation();
      if (((C_Fun)l_fun.Obj).F_Recursive) {result = true; return result;}}}
      return result;}
      finally {
      l_fun.Ref_dec_hard();
      }
    }
  /// <summary>
  /// Walks up the F_Ancestor_ chain for at most 1000 steps, with l_i running from 1 through 1000.
  /// It returns true at the first ancestor that calls a recursive function and false at a None
  /// ancestor or when the limit is reached.
  /// </summary>
  public virtual bool M_Overrides_any_calling_recursive_fun()
    { bool result = false;
      Ref_obj l_ancestor = C_Fun.NoneObj_C_Fun.hard_link;
      int l_i = 0;
      try {
      AL4.AL4_object.Object_assign_hard(ref l_ancestor, ((C_Fun)THIS.hard_link.Obj).
      F_Ancestor_.Obj);
      {int L_stop = 1000;
      L_stop = L_stop+1;
      l_i = 1;
      for (; l_i<L_stop; l_i ++) {if ((global_activity_counter=
      global_activity_counter-1)<0) check_long_operation();
      if (Is_none(l_ancestor)) return result;
      if (((C_Fun)l_ancestor.Obj).Do.M_Calling_any_recursive_fun()) {result = true;
      return result;}
      AL4.AL4_object.Object_assign_hard(ref l_ancestor, ((C_Fun)l_ancestor.Obj).F_Ancestor_.
      Obj);
      }}
      return result;}
      finally {
      l_ancestor.Ref_dec_hard();
      }
    }
  public virtual void M_Assign_check_compat(Ref_obj X_L, Ref_obj X_Right)
    { // checks that the value X_Right can be assigned to the destination X_L
      Ref_obj l_L_type = C_Type.NoneObj_C_Type.hard_link;
      Ref_obj l_R_type = C_Type.NoneObj_C_Type.hard_link;
      try {
      // A None destination is reported and no further checks run.
      if (Is_none(X_L)) {((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(
      Localize_str[301 + C_Fun.First_localize_item]); return;}
      // The types are computed only when compatibility fails, to build the error message from both
      // whole names.
      if (THIS.Do.M_Check_compat(X_L, X_Right)) return;
      AL4.AL4_object.Object_assign_hard(ref l_L_type, (((C_Expr)(X_L.Obj)).Do.M_Type_expr()).Obj);
      AL4.AL4_object.Object_assign_hard(ref l_R_type, (((C_Expr)(X_Right.Obj)).Do.M_Type_expr()).Obj);
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[302 +
      C_Fun.First_localize_item]+" ("+Localize_str[303 + C_Fun.First_localize_item]+" "+
      ((C_Type)(l_L_type.Obj)).Do.M_Whole_name()+Localize_str[304 + C_Fun.First_localize_item]+" "+
      ((C_Type)(l_R_type.Obj)).Do.M_Whole_name()+")");
      }
      finally {
      l_L_type.Ref_dec_hard();
      l_R_type.Ref_dec_hard();
      }
    }
  public virtual void M_Append_check_compat(Ref_obj X_L, Ref_obj X_R, String X_Op)
    { // checks that the item X_R can be added (X_Op = "<<", ">>", "Insert") to the array X_L,
      // or (X_Op = "") can be compared with its items
      Ref_obj l_L_type = C_Type.NoneObj_C_Type.hard_link;
      Ref_obj l_R_type = C_Type.NoneObj_C_Type.hard_link;
      bool l_OK = false;
      try {
      // A non-empty X_Op needs an array on the left, while an empty X_Op forbids one; each failure
      // reports its own error and returns.
      if (!("".Equals(X_Op)) && !(((C_Expr)(X_L.Obj)).Do.M_Is_array())) {
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[306 +
      C_Fun.First_localize_item]); return;}
      if ("".Equals(X_Op) && ((C_Expr)(X_L.Obj)).Do.M_Is_array()) {
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[309 +
      C_Fun.First_localize_item]); return;}
      // The item itself may not be an array in either mode.
      if (((C_Expr)(X_R.Obj)).Do.M_Is_array()) {
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(Localize_str[307 +
      C_Fun.First_localize_item]); return;}
      AL4.AL4_object.Object_assign_hard(ref l_L_type, (((C_Expr)(X_L.Obj)).Do.M_Type_expr()).Obj);
      AL4.AL4_object.Object_assign_hard(ref l_R_type, (((C_Expr)(X_R.Obj)).Do.M_Type_expr()).Obj);
      l_OK = THIS.Do.M_Check_types_compat(l_L_type, l_R_type);
      // A left type of kind 5 also accepts an item that is the F_NONE_c constant.
      l_OK = l_OK || ((C_Type)(l_L_type.Obj)).F_Kind==5 && ((C_Expr)(X_R.Obj)).F_Var_arg.Obj==(
      (C_Compiler) C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_NONE_c.Obj;
      if (!(l_OK)) {((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(
      ((C_Type)(l_L_type.Obj)).Do.M_Whole_name()+", "+((C_Type)(l_R_type.Obj)).Do.M_Whole_name()+
      Localize_str[308 + C_Fun.First_localize_item]); return;}
      // The ownership checks below apply only to append operations whose item is a new object.
      if ("".Equals(X_Op) || !(((C_Expr)(X_R.Obj)).Do.M_Is_new())) return;
      if (((C_Expr)(X_L.Obj)).Do.M_Is_weak()) {((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).
      Do.M_Err(Localize_str[294 + C_Fun.First_localize_item]); return;}
      // A new item whose type kind is not 7, that has no F_Owned_ and whose target is only a local
      // variable is reported as an error.
      if (((C_Type)(l_R_type.Obj)).F_Kind!=7 && Is_none(((C_Expr)(X_R.Obj)).F_Owned_) &&
      THIS.Do.M_is_local_var_only(X_L)) ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).
      Do.M_Err(Localize_str[296 + C_Fun.First_localize_item]);
      }
      finally {
      l_L_type.Ref_dec_hard();
      l_R_type.Ref_dec_hard();
      }
    }
  public virtual void M_Call_method_wait(Ref_obj X_M)
    { // after a call of X_M having the modifier WAIT(...) one of the functions listed there
      // must be called later in this function: the list is added to the waited ones
      Ref_obj l_fun = C_Fun.NoneObj_C_Fun.hard_link;
      try {
      // With no wait names nothing is recorded, so F_Waiting_ gains nothing for this call.
      if (((C_Fun)X_M.Obj).F_Wait_names_f.Count==0) return;
      ((C_Fun)THIS.hard_link.Obj.write).F_Waiting_.Add(C_Fun.NoneObj_C_Fun.hard_link);
      ((C_Fun)THIS.hard_link.Obj.write).F_Lines_waiting.Add(((C_Parser)((C_Fun)THIS.
      hard_link.Obj).F_Parse.Obj).F_Line);
      {int L_name_count = ((C_Fun)X_M.Obj).F_Wait_names_f.Count;
      int L_name_index = 0;
      for (; L_name_index<L_name_count; L_name_index ++) {
      if ((global_activity_counter=global_activity_counter-1)<0)
      check_long_operation();
      // Each name is looked up with M_Find_fun in X_M's own class, and names that are not found
      // are skipped.
      AL4.AL4_object.Object_assign_hard(ref l_fun, ((C_Type)(((C_Fun)X_M.Obj).Do.M_Class().
      Obj)).Do.M_Find_fun(((C_Fun)X_M.Obj).F_Wait_names_f.get_str(L_name_index), true).Obj);
      if (Is_none(l_fun)) continue;
      ((C_Fun)THIS.hard_link.Obj.write).F_Waiting_.Add(l_fun);
      ((C_Fun)THIS.hard_link.Obj.write).F_Lines_waiting.Add(((C_Parser)((C_Fun)THIS.
      hard_link.Obj).F_Parse.Obj).F_Line);}}
      }
      finally {
      l_fun.Ref_dec_hard();
      }
    }
}}
