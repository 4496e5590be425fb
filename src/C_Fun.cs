/*
 * Holds the compiler's record for one function, plus static helpers that inspect and rewrite
 * expression and statement trees. New builds an instance that refers to itself and fills every
 * field through Do_init_fields. New_nofields builds the shared None and Dummy objects that
 * init_class_C_Fun installs and that Do_init_fields then uses as default references. The helpers
 * branch on numeric F_Operation, F_Work and F_Kind codes and descend through F_Arg1_..F_Arg3_,
 * F_This_, F_Items_ and F_Block_. Recursive helpers share AL4_system.Recursion_counter as a depth
 * guard, and loops decrement AL4_system.global_activity_counter.
 */
using System;
using AL4;

namespace AL4_project {
/// <summary>
/// After New or New_nofields, an instance's write reference is the instance itself. Only the None
/// object's write is redirected, to the Dummy object, so field updates made through .write on the
/// None object land on the Dummy and leave the shared None record unchanged.
/// </summary>
public class C_Fun : AL4_object{ 


/// <summary>
/// Typed view of the inherited write reference; field updates elsewhere in this file go through
/// Obj.write rather than Obj.
/// </summary>
public C_Fun Write {
 get { return(C_Fun)write; }
 set {write=value; }}
/// <summary>
/// Builds a fully initialised function object and returns its hard link; callers work with the
/// Ref_obj, and the C_Fun itself is reached through .Obj.
/// </summary>
public static Ref_obj  New() {
 C_Fun  Result = new C_Fun();
// New_nofields passes 2 here instead of 0; the weak link is built the same way in both.
Result.hard_link =new Ref_obj(Result,0);
 Result.weak_link = new Ref_obj(Result,1);
// Makes the object its own write target, so writes through .write on an ordinary instance modify
// the instance itself.
Result.Write=Result;
 // Do_init_fields reads the None objects of C_Fun, C_Parser, C_Var, C_Statement, C_Expr, C_Type
 // and C_Assign, so each of their class initialisers must already have run; a null NoneObj_C_Fun,
 // for example, would throw at the first F_Redirect_ assignment.
 Do_init_fields(Result);
return Result.hard_link;}

/// <summary>
/// Gives every field its starting value: Ref_obj fields point at the None instance of the
/// referenced class instead of null, and each list, int array and string array is a new container
/// per function, so no two functions share one. Lists of objects are constructed with the matching
/// None link as argument.
/// </summary>
public static void Do_init_fields(C_Fun Result){
     Result.F_Parse= C_Parser.NoneObj_C_Parser.hard_link;
     Result.F_A_Name_0="";
     Result.F_Names= new DynAStr();
     Result.F_whole_name="";
     Result.F_hash_name= new DynAInt();
     Result.F_hash_low= new DynAInt();
     Result.F_Param= new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
     Result.F_Result= C_Var.NoneObj_C_Var.hard_link;
     Result.F_Is_test=false;
     Result.F_Is_trivial=false;
     Result.F_Redirect_= NoneObj_C_Fun.hard_link;
     Result.F_Header_line=0;
     Result.F_Line_start=0;
     Result.F_Pos_start=0;
     Result.F_Line_end=0;
     Result.F_Line_native=0;
     Result.F_Final_name="";
     Result.F_Block= new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
     Result.F_Local_var= new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
     Result.F_Native_code="";
     Result.F_Is_system=false;
     Result.F_System_fun=0;
     Result.F_Call_functions_= new DynAObjWeak(NoneObj_C_Fun.hard_link);
     Result.F_Use_functions_= new DynAObjWeak(NoneObj_C_Fun.hard_link);
     Result.F_Call_from= new DynAStr();
     Result.F_Recursive=false;
     Result.F_Has_stop=false;
     Result.F_Usage_count=0;
     Result.F_Count_ref=0;
     Result.F_Removed=false;
     Result.F_Ancestor_= NoneObj_C_Fun.hard_link;
     Result.F_Is_operator=false;
     Result.F_Level_operand=0;
     Result.F_Class_= C_Type.NoneObj_C_Type.hard_link;
     Result.F_Overridden=false;
     Result.F_All_expr= new DynAObjHard(C_Expr.NoneObj_C_Expr.hard_link);
     Result.F_All_var= new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
     Result.F_Keep_statements= new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
     Result.F_This_used=false;
     Result.F_Has_add=false;
     Result.F_Has_return=false;
     Result.F_Has_break_cont=false;
     Result.F_Total_fn=0;
     Result.F_Global_n=0;
     Result.F_Passing_arrays= new DynAInt();
     Result.F_Weak_arrays_passing= new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
     Result.F_Passing_to_function_= new DynAObjWeak(NoneObj_C_Fun.hard_link);
     Result.F_Passing_as_param= new DynAInt();
     Result.F_Overloaded_= new DynAObjWeak(NoneObj_C_Fun.hard_link);
     Result.F_Is_overload=false;
     Result.F_Stored_param= C_Var.NoneObj_C_Var.hard_link;
     Result.F_Stored_initial_value=0;
     Result.F_Calls_stored_fun=false;
     Result.F_Getter_method_= NoneObj_C_Fun.hard_link;
     Result.F_Getter_field_= C_Var.NoneObj_C_Var.hard_link;
     Result.F_Setter_= NoneObj_C_Fun.hard_link;
     Result.F_Wait_names_f= new DynAStr();
     Result.F_Waiting_= new DynAObjWeak(NoneObj_C_Fun.hard_link);
     Result.F_Lines_waiting= new DynAInt();
     Result.F_Internal_index=0;
     Result.F_Native_index=0;
     Result.F_Virtual_index=0;
     Result.F_Last_expr= C_Expr.NoneObj_C_Expr.hard_link;
     Result.F_Wait_var=false;
     Result.F_Wait_field=false;
     Result.F_Wait_fun=false;
     Result.F_Optimizations_G=false;
     Result.F_Inlined_calls=0;
     Result.F_Is_deleting_obj=false;
     Result.F_Last_fun_= NoneObj_C_Fun.hard_link;
     Result.F_Operator_classes_= new DynAObjWeak(C_Type.NoneObj_C_Type.hard_link);
     // One slot per entry of Names_E_fun_mod, which has 22 names; M_is_simple_expr reads slots 3
     // and 2 of this array.
     Result.F_Modifiers= new FixABool(22);
     Result.F_Deprecate="";
     Result.F_Restricts=0;
     Result.F_Warned_about_deprecated=false;
     Result.F_Pop_method_= NoneObj_C_Fun.hard_link;
     Result.F_Depends= new DynAStr();
     Result.F_Trap_field= C_Var.NoneObj_C_Var.hard_link;
     Result.F_Error_if_not_inlined=false;
     Result.F_line_restr=0;
     Result.F_actually_restrict=false;
     Result.F_Nesting= new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
     Result.F_has_new=false;
     Result.F_Calls_base=false;
     Result.F_Assignments_to_RESULT= new DynAObjHard(C_Assign.NoneObj_C_Assign.hard_link);
     Result.F_all_final= new DynAStr();
     Result.F_Current_level=0;
     Result.F_all_id= new DynAStr();
     Result.F_nesting_level=0;
     Result.F_block_until_comment=0;
     Result.F_count_compiled_simple=0;
     Result.F_count_compiled_block=0;
     Result.F_Last_arg= C_Expr.NoneObj_C_Expr.hard_link;
     Result.F_All_statements= new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
     Result.F_position_case=0;
     Result.F_Compiling_debug=false;
     Result.F_Compiling_push=false;
     Result.F_nesting_LIKE=false;
     Result.F_Compiling_like=false;
     Result.F_replace_from= new DynAStr();
     Result.F_replace_to= new DynAStr();
     Result.F_count_replace= new DynAInt();
     Result.F_save_repl= new DynAStr();
     Result.F_Left_side=false;
     Result.F_Dummy_compile=false;
     Result.F_Fix_last_dest=false;
     Result.F_Last_destination= C_Expr.NoneObj_C_Expr.hard_link;
     Result.F_temp_local=0;
     Result.F_has_assignments_to_fields=false;
     Result.F_In_new_obj=false;
     Result.F_extract_if_no_assignments=false;
     // Only Do_init_fields gives this a non-empty value; objects from New_nofields keep the empty
     // field initializer.
     Result.F_assign_verb="ssign";
     Result.F_Classes_created_= new DynAObjWeak(C_Type.NoneObj_C_Type.hard_link);
     Result.F_Compiling_output=false;
     Result.F_assertions=0;
     Result.F_checked_recursive=false;
     Result.F_functions_passed_to_= new DynAObjWeak(NoneObj_C_Fun.hard_link);
     Result.F_Union_done=false;
     Result.F_reason_cannot="";
     Result.F_removing_var= C_Var.NoneObj_C_Var.hard_link;
     Result.F_level_expr=0;
     Result.F_is_calling_natives=false;
     Result.F_found_is_calling_natives=false;
     Result.F_formal_p= new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
     Result.F_actual_p= new DynAObjHard(C_Expr.NoneObj_C_Expr.hard_link);
     Result.F_actual_this= C_Expr.NoneObj_C_Expr.hard_link;
     Result.F_level_copy=0;
     Result.F_final_replace_var=false;
     Result.F_failed_copy_expr=false;
     Result.F_set_inline_index=0;
     Result.F_inline_fun_= NoneObj_C_Fun.hard_link;
     Result.F_actual_result= C_Expr.NoneObj_C_Expr.hard_link;
     Result.F_temp_inline=0;
     Result.F_debug_Expr= C_Expr.NoneObj_C_Expr.hard_link;
     Result.F_has_side_effects=false;
     Result.F_checking_now=false;
    } 
/// <summary>
/// Same self-linking as New but skips Do_init_fields, so reference fields stay null and only the
/// string fields hold their "" initializers. It is used for the None and Dummy objects, which must
/// exist before Do_init_fields can run.
/// </summary>
public static Ref_obj New_nofields(){
  C_Fun  Result = new C_Fun();
Result.hard_link =new Ref_obj(Result,2);
 Result.weak_link = new Ref_obj(Result,1);
Result.Write=Result;
return Result.hard_link;}

/// <summary>
/// New followed by Owned_by on the new object, returning the same hard link New produced.
/// </summary>
public static Ref_obj  New_owned(Ref_obj owner) {
 Ref_obj Result = New();
  Result.Obj.Owned_by(owner);
  return Result;}


/// <summary>
/// Must run before any call to New, because Do_init_fields copies NoneObj_C_Fun.hard_link into
/// several fields. It creates the None object, flags it with Is_NONE_object, gives its hard link a
/// Count of -1, and creates the Dummy object.
/// </summary>
public static void init_class_C_Fun(){
  NoneObj_C_Fun=(C_Fun)New_nofields().Obj; 
  NoneObj_C_Fun.hard_link.Count=-1; 
    NoneObj_C_Fun.Is_NONE_object= true;
DummyObj_C_Fun=(C_Fun)New_nofields().Obj; 
  // Redirects the None object's write target to the Dummy, so stray writes through
  // NoneObj_C_Fun.write cannot alter the None record itself.
  NoneObj_C_Fun.write= DummyObj_C_Fun;
// Both shared objects get a Noneclass_C_Fun as DO in place of the Methods_C_Fun the constructor
// installed.
NoneObj_C_Fun.DO=new Noneclass_C_Fun(NoneObj_C_Fun);
 DummyObj_C_Fun.DO=new Noneclass_C_Fun(DummyObj_C_Fun);}
/// <summary>
/// C_Fun reports no base None object.
/// </summary>
public override AL4_object NONE_base_obj() {
   return null;}
/// <summary>
/// Every C_Fun instance reports the same shared None link.
/// </summary>
public override Ref_obj NONE_obj_instance() {
   return NoneObj_C_Fun.hard_link;}


/// <summary>
/// Typed access to the method object stored in DO; the constructor sets a Methods_C_Fun, and
/// init_class_C_Fun replaces it with a Noneclass_C_Fun for the None and Dummy objects.
/// </summary>
public Methods_C_Fun Do {
get { return (Methods_C_Fun)DO; }}
public static int First_localize_item=561;
public static C_Fun NoneObj_C_Fun;
public static C_Fun DummyObj_C_Fun; 
//fields & methods
public static string[] Names_E_system_fun = {"'SYSFUN_UNDEFINED'", "'SYSFUN_Index'", "'SYSFUN_Len'", "'SYSFUN_Count'", "'SYSFUN_Name'","'SYSFUN_Find_str'",
"'SYSFUN_Insert'","'SYSFUN_Delete'","'SYSFUN_Allocate'","'SYSFUN_Remove'","'SYSFUN_Clear'","'SYSFUN_Find_item'",
"'SYSFUN_Swap'","'SYSFUN_Str'","'SYSFUN_RealStr'","'SYSFUN_BoolStr'","'SYSFUN_StrInt'","'SYSFUN_RealInt'","'SYSFUN_EnumInt'",
"'SYSFUN_StrHex16'","'SYSFUN_First'","'SYSFUN_Next'","'SYSFUN_Previous'","'SYSFUN_Last'", 
"'SYSFUN_Shl'","'SYSFUN_Shr'","'SYSFUN_Rol'","'SYSFUN_Ror'","'SYSFUN_Compare_substrings'","'SYSFUN_Compare_substr1'",
"'SYSFUN_Clone'","'SYSFUN_Dismiss'"};
/// <summary>
/// Quoted display names, 22 in all, the same count as the slots of F_Modifiers.
/// </summary>
public static string[] Names_E_fun_mod = {"'RECURSIVE_FUN'", "'NEW'", "'NATIVE_FUN'", "'STATIC'", "'REPLACE'", "'DEPRECATED_FUN'", "'ABANDONED_FUN'", 
 "'CALLBACK'", "'HANDLER'", "'UNCOOKED'", "'PUBLIC'", "'PUSH_METHOD'",  
  "'POP'", "'STORE'", "'FORGET'", "'WAIT'", "'SETTER'", "'OPERATORS'", "'TRAP_FUN'", "'INLINE'", 
  "'DEBUG_FUN'", "'UNSUPPORTED'"};
 /// <summary>
 /// Three quoted display names; nothing in this file indexes them.
 /// </summary>
 public static string[] Names_E_is_last = {"'FIRTHER_ASSIGNMENTS'", "'LAST_ASSIGNMENT'", "'EXIT_FOUND'"};
 
  /// <summary>
  /// Reference-typed fields below are Ref_obj links; after New, none of them is null, because
  /// Do_init_fields points each one at a None instance.
  /// </summary>
  public Ref_obj F_Parse;
  public DynAStr F_Names;
  public DynAInt F_hash_name;
  public DynAInt F_hash_low;
  public DynAObjHard F_Param;
  public Ref_obj F_Result;
  public bool F_Is_test;
  public bool F_Is_trivial;
  public Ref_obj F_Redirect_;
  public int F_Header_line;
  public int F_Line_start;
  public int F_Pos_start;
  public int F_Line_end;
  public int F_Line_native;
  public DynAObjHard F_Block;
  public DynAObjHard F_Local_var;
  public bool F_Is_system;
  /// <summary>
  /// Byte code that starts at 0 in Do_init_fields; Names_E_system_fun holds quoted names, with
  /// 'SYSFUN_UNDEFINED' first.
  /// </summary>
  public byte F_System_fun;
  public DynAObjWeak F_Call_functions_;
  public DynAObjWeak F_Use_functions_;
  public DynAStr F_Call_from;
  public bool F_Recursive;
  public bool F_Has_stop;
  public int F_Usage_count;
  public int F_Count_ref;
  public bool F_Removed;
  public Ref_obj F_Ancestor_;
  public bool F_Is_operator;
  public int F_Level_operand;
  public Ref_obj F_Class_;
  public bool F_Overridden;
  public DynAObjHard F_All_expr;
  public DynAObjHard F_All_var;
  public DynAObjHard F_Keep_statements;
  public bool F_This_used;
  public bool F_Has_add;
  public bool F_Has_return;
  public bool F_Has_break_cont;
  public int F_Total_fn;
  public int F_Global_n;
  public DynAInt F_Passing_arrays;
  public DynAObjHard F_Weak_arrays_passing;
  public DynAObjWeak F_Passing_to_function_;
  public DynAInt F_Passing_as_param;
  public DynAObjWeak F_Overloaded_;
  public bool F_Is_overload;
  public Ref_obj F_Stored_param;
  public int F_Stored_initial_value;
  public bool F_Calls_stored_fun;
  public Ref_obj F_Getter_method_;
  public Ref_obj F_Getter_field_;
  public Ref_obj F_Setter_;
  public DynAStr F_Wait_names_f;
  public DynAObjWeak F_Waiting_;
  public DynAInt F_Lines_waiting;
  public int F_Internal_index;
  public int F_Native_index;
  public int F_Virtual_index;
  public Ref_obj F_Last_expr;
  public bool F_Wait_var;
  public bool F_Wait_field;
  public bool F_Wait_fun;
  public bool F_Optimizations_G;
  public int F_Inlined_calls;
  public bool F_Is_deleting_obj;
  public Ref_obj F_Last_fun_;
  public DynAObjWeak F_Operator_classes_;
  /// <summary>
  /// Boolean flag per modifier position; M_is_simple_expr treats a called function as simple only
  /// when slot 3 is set and slot 2 is clear.
  /// </summary>
  public FixABool F_Modifiers;
  public int F_Restricts;
  public bool F_Warned_about_deprecated;
  public Ref_obj F_Pop_method_;
  public DynAStr F_Depends;
  public Ref_obj F_Trap_field;
  public bool F_Error_if_not_inlined;
  public int F_line_restr;
  public bool F_actually_restrict;
  public DynAObjHard F_Nesting;
  public bool F_has_new;
  public bool F_Calls_base;
  public DynAObjHard F_Assignments_to_RESULT;
  public DynAStr F_all_final;
  public int F_Current_level;
  public DynAStr F_all_id;
  public int F_nesting_level;
  public int F_block_until_comment;
  public int F_count_compiled_simple;
  public int F_count_compiled_block;
  public Ref_obj F_Last_arg;
  public DynAObjHard F_All_statements;
  public int F_position_case;
  public bool F_Compiling_debug;
  public bool F_Compiling_push;
  public bool F_nesting_LIKE;
  public bool F_Compiling_like;
  public DynAStr F_replace_from;
  public DynAStr F_replace_to;
  public DynAInt F_count_replace;
  public DynAStr F_save_repl;
  public bool F_Left_side;
  public bool F_Dummy_compile;
  public bool F_Fix_last_dest;
  public Ref_obj F_Last_destination;
  public int F_temp_local;
  public bool F_has_assignments_to_fields;
  public bool F_In_new_obj;
  public bool F_extract_if_no_assignments;
  public DynAObjWeak F_Classes_created_;
  public bool F_Compiling_output;
  public int F_assertions;
  public bool F_checked_recursive;
  public DynAObjWeak F_functions_passed_to_;
  public bool F_Union_done;
  public Ref_obj F_removing_var;
  public int F_level_expr;
  public bool F_is_calling_natives;
  public bool F_found_is_calling_natives;
  public DynAObjHard F_formal_p;
  public DynAObjHard F_actual_p;
  public Ref_obj F_actual_this;
  public int F_level_copy;
  public bool F_final_replace_var;
  public bool F_failed_copy_expr;
  public int F_set_inline_index;
  public Ref_obj F_inline_fun_;
  public Ref_obj F_actual_result;
  public int F_temp_inline;
  public Ref_obj F_debug_Expr;
  public bool F_has_side_effects;
  public bool F_checking_now;
    /// <summary>
    /// String fields carry "" initializers so that objects from New_nofields, which skips
    /// Do_init_fields, still have non-null strings.
    /// </summary>
    public string F_A_Name_0="";
  public string F_whole_name="";
  public string F_Final_name="";
  public string F_Native_code="";
  public string F_Deprecate="";
  public string F_assign_verb="";
  public string F_reason_cannot="";
/// <summary>
/// Every instance starts with a Methods_C_Fun bound to itself; init_class_C_Fun later swaps it for
/// the two shared objects.
/// </summary>
public C_Fun(){ DO=new Methods_C_Fun(this);}
  /// <summary>
  /// Returns the compiler attached to parser X_P. F_Compiler_ passes through As_obj with the
  /// C_Compiler None link as second argument, and the result goes through Object_assign_hard into
  /// Result, which starts at that None link.
  /// </summary>
  public static Ref_obj  M_comp(Ref_obj X_P){ 
 Ref_obj  Result=C_Compiler.NoneObj_C_Compiler.hard_link;
{
  AL4_object.Object_assign_hard(ref Result,AL4_system.As_obj((((C_Parser)X_P.Obj).F_Compiler_),C_Compiler.NoneObj_C_Compiler.hard_link).Obj); 
 return Result;
} }
 /// <summary>
 /// True for an operation-11 expression, or for an operation-1 expression whose two arguments both
 /// qualify recursively. Any other operation gives false. Example: operation 1 over (operation 11,
 /// operation 5) gives true &amp;&amp; false = false.
 /// </summary>
 public static bool M_is_parameter_constant(Ref_obj X_E){ 
 bool Result=false;
  // Depth guard shared with the other recursive helpers. The check throws before the increment and
  // outside the try, so no matching decrement is needed; once past it, the finally block always
  // takes the increment back.
  if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) {
   throw new TooDeepRecursionException();
  } ;
  AL4_system.Recursion_counter=AL4_system.Recursion_counter+1;
  try {
if ((((C_Expr)X_E.Obj).F_Operation)==11){ 
  Result=true;
  return Result;
 }
 if ((((C_Expr)X_E.Obj).F_Operation)==1){ 
  Result=M_is_parameter_constant((((C_Expr)X_E.Obj).F_Arg1_));
   // The && short-circuits, so Arg2_ is not visited when Arg1_ already failed.
   Result=(Result && M_is_parameter_constant((((C_Expr)X_E.Obj).F_Arg2_)));
 }
 return Result;
}
catch (TooDeepRecursionException e_or_999){TooDeepRecursionException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
return false; 
 }
 finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1;}} 
 /// <summary>
 /// Walks every constant item of every type in X_Sets_of_const and compares its F_Int_c with X_E.
 /// When X_Any is false, it needs an exact match with X_E's F_Var_arg. When X_Any is true, the item
 /// value only has to appear in X_E through M_number_present_in_flags. Empty sets give false; the
 /// first hit returns true at once.
 /// </summary>
 public static bool M_check_const_in_sets(Ref_obj X_E, ArrayObjHard X_Sets_of_const, bool X_Any){ 
 bool Result=false;
 Ref_obj  O_const=C_Type.NoneObj_C_Type.hard_link;
 Ref_obj  O_cons=C_Var.NoneObj_C_Var.hard_link;
 int Ien=0;
try {
{int Ifin_1116=X_Sets_of_const.Count,I_1116=0;for(;I_1116<Ifin_1116;I_1116++){ 
 AL4_object.Object_assign_hard(ref O_const,X_Sets_of_const.get_obj(I_1116).Obj); 
 // Long-loop hook used throughout the file: each iteration decrements the shared activity counter,
 // and check_long_operation is called once it goes below zero.
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
int Ifin_1117=((C_Type)O_const.Obj ).F_Items.Count,I_1117=0;for(;I_1117<Ifin_1117;I_1117++){ 
 AL4_object.Object_assign_hard(ref O_cons,((C_Type)O_const.Obj ).F_Items.get_obj(I_1117).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 Ien=((C_Var)O_cons.Obj ).F_Int_c ; 
 // X_E's F_Var_arg is read afresh for each item, so X_E must carry a variable with an integer
 // value in this mode.
 if (((!X_Any) && Ien==((C_Var)((C_Expr)X_E.Obj ).F_Var_arg.Obj ).F_Int_c)) { 
  Result=true;
  return Result;
}
 // X_Any mode hands the item value to M_number_present_in_flags, which walks X_E looking for that
 // number.
 if ((X_Any && M_number_present_in_flags(Ien,X_E))) { 
  Result=true;
  return Result;
}}
}}
 return Result;
}
 finally{O_const.Ref_dec_hard();O_cons.Ref_dec_hard();}} 
 /// <summary>
 /// Searches an expression tree for integer X_N. An operation-11 leaf matches when its variable's
 /// F_Int_c equals X_N. An operation-1 node is searched only when its F_Sign is 6, and then either
 /// argument may match. Example: X_N=4 over sign-6 node (value 1, value 4) gives false || true =
 /// true.
 /// </summary>
 public static bool M_number_present_in_flags(int X_N, Ref_obj X_E){ 
 bool Result=false;
  if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) {
   throw new TooDeepRecursionException();
  } ;
  AL4_system.Recursion_counter=AL4_system.Recursion_counter+1;
  try {
if ((((C_Expr)X_E.Obj).F_Operation)==11){ 
  Result=(X_N==((C_Var)((C_Expr)X_E.Obj ).F_Var_arg.Obj ).F_Int_c);
  return Result;
 }
 if ((((C_Expr)X_E.Obj).F_Operation)==1){ 
  // Operation-1 nodes with any other sign stop the search with false, even if a matching number
  // sits below them.
  Result=(((C_Expr)X_E.Obj ).F_Sign ==(byte)6);
  if (Result){ 
   Result=M_number_present_in_flags(X_N, (((C_Expr)X_E.Obj ).F_Arg1_));
    Result=(Result || M_number_present_in_flags(X_N, (((C_Expr)X_E.Obj ).F_Arg2_)));
}
 }
 return Result;
}
catch (TooDeepRecursionException e_or_999){TooDeepRecursionException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
return false; 
 }
 finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1;}} 
 /// <summary>
 /// Depth-first search through nested blocks for any statement whose F_Work is 6. It returns true
 /// at the first one, and false for an empty list.
 /// </summary>
 public static bool M_return_statements_present(ArrayObjHard X_St){ 
 bool Result=false;
  if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) {
   throw new TooDeepRecursionException();
  } ;
  AL4_system.Recursion_counter=AL4_system.Recursion_counter+1;
 Ref_obj  Cdo=C_Statement.NoneObj_C_Statement.hard_link;
try {
{int Ifin_1118=X_St.Count,I_1118=0;for(;I_1118<Ifin_1118;I_1118++){ 
 AL4_object.Object_assign_hard(ref Cdo,X_St.get_obj(I_1118).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 if ((((C_Statement)Cdo.Obj).F_Work)==6){ 
  Result=true;
  return Result;
 }
 // Recursing only into non-empty blocks spares a guarded call per leaf statement; a true result
 // from below ends the whole search.
 if (((((C_Statement)Cdo.Obj).F_Block_.Count)>0)){ 
  Result=M_return_statements_present((((C_Statement)Cdo.Obj).F_Block_));
  if (Result){ 
   return Result;
}}}}
 return Result;
}
catch (TooDeepRecursionException e_or_999){TooDeepRecursionException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
return false; 
 }
 finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1;Cdo.Ref_dec_hard();}} 
 /// <summary>
 /// Counts every statement in X_Block and in all blocks nested under it, at any depth. Example: two
 /// statements, the first holding a block of three leaf statements, give 2 + 3 + 0 = 5.
 /// </summary>
 public static int M_count_statements(ArrayObjHard X_Block){ 
 int Result=0;
  if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) {
   throw new TooDeepRecursionException();
  } ;
  AL4_system.Recursion_counter=AL4_system.Recursion_counter+1;
 Ref_obj  Osta=C_Statement.NoneObj_C_Statement.hard_link;
try {
 // Starts from this level's count; each loop step then adds the count of one child's own block,
 // which is 0 for an empty block.
 Result=X_Block.Count;
{int Ifin_1119=X_Block.Count,I_1119=0;for(;I_1119<Ifin_1119;I_1119++){ 
 AL4_object.Object_assign_hard(ref Osta,X_Block.get_obj(I_1119).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 Result=Result+M_count_statements((((C_Statement)Osta.Obj ).F_Block_));
}}
 return Result;
}
catch (TooDeepRecursionException e_or_999){TooDeepRecursionException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
return 0; 
 }
 finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1;Osta.Ref_dec_hard();}} 
 /// <summary>
 /// Records a source file, and its header when one exists, in the compiler's copy list; X_test
 /// selects F_Copy_files_test and the test search paths. Entries already in the list are not added
 /// again, so repeated calls are harmless.
 /// </summary>
 public static void M_file_to_copy(string X_S, Ref_obj X_The_Compiler, bool X_test){ 
 string Vfil="";
try {
// A name ending in ".*" is resolved through M_Find_source_to_copy against the search paths; any
// other name is used exactly as given.
if (C_String_functions.M_Ending(X_S,".*")){ 
  if ((!X_test)){ 
   Vfil=((C_Compiler)X_The_Compiler.Obj).Do.M_Find_source_to_copy(X_S, (((C_Compiler)X_The_Compiler.Obj ).F_Source_paths));
  } else{ 
   Vfil=((C_Compiler)X_The_Compiler.Obj).Do.M_Find_source_to_copy(X_S, (((C_Compiler)X_The_Compiler.Obj ).F_Source_test_paths));
}
  // A resolved name with neither "\" nor "/" that ends in ".cpp" is discarded in favour of the
  // original X_S.
  if ((((!Vfil.Contains("\\")) && (!Vfil.Contains("/")))) && C_String_functions.M_Ending(Vfil,".cpp")){ 
   Vfil=X_S;
}
  } else{ 
  Vfil=X_S;
}
 // Lists are checked with Contains before Add so a file appears once; additions go through the
 // compiler's write reference.
 if ((!X_test)){ 
  if ((!((C_Compiler)X_The_Compiler.Obj ).F_Copy_files.Contains(Vfil))){ 
   ((C_Compiler)X_The_Compiler.Obj.write).F_Copy_files.Add(Vfil);
}
 } else{ 
  if ((!((C_Compiler)X_The_Compiler.Obj ).F_Copy_files_test.Contains(Vfil))){ 
   ((C_Compiler)X_The_Compiler.Obj.write).F_Copy_files_test.Add(Vfil);
}
}
 // Only ".cpp" names go on to the header step; every other name stops after being listed itself.
 if ((!C_String_functions.M_Ending(Vfil,".cpp"))){ 
  return ;
}
 // Example: "lib/a.cpp" becomes "lib/a.h". The header is listed only if M_Exists reports it
 // present and it is not listed yet.
 Vfil=C_File_path.M_Change_ext(Vfil, ".h");
 if ((!X_test)){ 
  if ((!((C_Compiler)X_The_Compiler.Obj ).F_Copy_files.Contains(Vfil))){ 
   if (C_File_path.M_Exists(Vfil)){ 
    ((C_Compiler)X_The_Compiler.Obj.write).F_Copy_files.Add(Vfil);
}
}
 } else{ 
  if ((!((C_Compiler)X_The_Compiler.Obj ).F_Copy_files_test.Contains(Vfil))){ 
   if (C_File_path.M_Exists(Vfil)){ 
    ((C_Compiler)X_The_Compiler.Obj.write).F_Copy_files_test.Add(Vfil);
}
}
}
}
catch (System.OutOfMemoryException e_or_999){System.OutOfMemoryException e = e_or_999;AL4_system.Any_exception(e);
 // Out-of-memory is reported and rethrown inside nested guarded calls; at the outermost level the
 // method simply returns, leaving any entries already added in place.
 if (AL4_system.Recursion_counter>1)  throw ;
 
 }} 
 /// <summary>
 /// Depth-first search for any statement whose F_Work is 15, at any nesting level; an empty list
 /// gives false.
 /// </summary>
 public static bool M_has_section_comments(ArrayObjHard X_B){ 
 bool Result=false;
  if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) {
   throw new TooDeepRecursionException();
  } ;
  AL4_system.Recursion_counter=AL4_system.Recursion_counter+1;
 Ref_obj  Ost=C_Statement.NoneObj_C_Statement.hard_link;
try {
{int Ifin_1120=X_B.Count,I_1120=0;for(;I_1120<Ifin_1120;I_1120++){ 
 AL4_object.Object_assign_hard(ref Ost,X_B.get_obj(I_1120).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 if ((((C_Statement)Ost.Obj).F_Work)==15){ 
  Result=true;
  return Result;
 }
 // Unlike M_return_statements_present, this recurses into every child block, including empty ones,
 // which just return false.
 Result=M_has_section_comments((((C_Statement)Ost.Obj).F_Block_));
 if (Result){ 
  return Result;
}}}
 return Result;
}
catch (TooDeepRecursionException e_or_999){TooDeepRecursionException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
return false; 
 }
 finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1;Ost.Ref_dec_hard();}} 
 /// <summary>
 /// True when X_St is X_B itself or lies in any block nested under it, at any depth.
 /// </summary>
 public static bool M_block_contains_statement(ArrayObjHard X_B, Ref_obj X_St){ 
 bool Result=false;
  if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) {
   throw new TooDeepRecursionException();
  } ;
  AL4_system.Recursion_counter=AL4_system.Recursion_counter+1;
 Ref_obj  Cdo=C_Statement.NoneObj_C_Statement.hard_link;
try {
 // Direct membership is tested first, so a statement at this level is found without descending.
 if (X_B.Contains(X_St)){ 
  Result=true;
  return Result;
}
{int Ifin_1121=X_B.Count,I_1121=0;for(;I_1121<Ifin_1121;I_1121++){ 
 AL4_object.Object_assign_hard(ref Cdo,X_B.get_obj(I_1121).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 if (((((C_Statement)Cdo.Obj).F_Block_.Count)>0)){ 
  Result=M_block_contains_statement((((C_Statement)Cdo.Obj).F_Block_),X_St);
  if (Result){ 
   return Result;
}}}}
 return Result;
}
catch (TooDeepRecursionException e_or_999){TooDeepRecursionException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
return false; 
 }
 finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1;Cdo.Ref_dec_hard();}} 
 /// <summary>
 /// Counts positions of X_S whose single symbol equals X_C. Example: "a,b,c" with "," gives 2. An
 /// empty X_S gives 0, since the loop runs from 0 to Length-1.
 /// </summary>
 public static int M_count_ch(string X_S, string X_C){ 
 int Result=0;
 int Idx=0;
{int Ifin_1122=X_S.Length-1+1,I_1122=Idx;for(;I_1122<Ifin_1122;I_1122++){ 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 if (X_C.Equals(AL4_system.Single_symbol(X_S, (I_1122)))){ 
  Result=Result+1;
}}
}
 return Result;
} 
 /// <summary>
 /// True when parameter X_P has a compatible type in every overload listed in F_Overloaded_ of
 /// X_OF. Overload 0 is the reference. The others must share its type kind, and for kinds 4, 7 and
 /// 5 they must also use the very same type object. The method expects at least one overload and a
 /// parameter X_P in each.
 /// </summary>
 public static bool M_the_same_type_parameter(Ref_obj X_OF, int X_P){ 
 bool Result=false;
 Ref_obj  T0=C_Type.NoneObj_C_Type.hard_link;
 Ref_obj  Octs=NoneObj_C_Fun.hard_link;
try {
 AL4_object.Object_assign_hard(ref T0,((C_Var)((C_Fun)((C_Fun)X_OF.Obj).F_Overloaded_.get_obj(0).Obj).F_Param.get_obj(X_P).Obj).F_Type_.Obj); 
{int Ifin_1123=((C_Fun)X_OF.Obj ).F_Overloaded_.Count,I_1123=0;for(;I_1123<Ifin_1123;I_1123++){ 
 AL4_object.Object_assign_hard(ref Octs,((C_Fun)X_OF.Obj ).F_Overloaded_.get_obj(I_1123).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 // Overload 0 is skipped, as it supplies T0 and would only compare with itself.
 if ((I_1123!=0)){ 
  if ((((C_Type)((C_Var)((C_Fun)Octs.Obj).F_Param.get_obj(X_P).Obj ).F_Type_.Obj ).F_Kind!=((C_Type)T0.Obj ).F_Kind)){ 
   return Result;
 }
  // Kind alone decides for other kinds; for kinds 4, 7 and 5 the type objects themselves are
  // compared by reference.
  if ((AL4_system.ArrayContains(new byte[]{4,7,5},((C_Type)T0.Obj ).F_Kind) && ((C_Var)((C_Fun)Octs.Obj).F_Param.get_obj(X_P).Obj ).F_Type_.Obj!=T0.Obj)){ 
   return Result;
}
}}
}
 Result=true;
 return Result;
}
 finally{T0.Ref_dec_hard();Octs.Ref_dec_hard();}} 
 /// <summary>
 /// Appends the first X_Count items of X_Source to the end of X_Dest, in order. Nothing is added
 /// when X_Count is 0 or negative.
 /// </summary>
 public static void M_copy_param(ArrayObjHard X_Dest, ArrayObjHard X_Source, int X_Count){ 
try {
{int Ifin_1124=X_Count-1+1,I_1124=0;for(;I_1124<Ifin_1124;I_1124++){ 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 X_Dest.Add(X_Source.get_obj(I_1124));
}
}
}
catch (System.OutOfMemoryException e_or_999){System.OutOfMemoryException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
 
 }} 
 /// <summary>
 /// Follows the chain of F_Arg1_ links through operations 7 and 6 until it reaches operation 5,
 /// which gives true. Any other operation stops with false. Example: 7, then 6, then 5 returns true
 /// on the third step.
 /// </summary>
 public static bool M_is_field_of_variable(Ref_obj X_A){ 
 bool Result=false;
 Ref_obj  E=C_Expr.NoneObj_C_Expr.hard_link;
try {
 AL4_object.Object_assign_hard(ref E,X_A.Obj); 
{int Ifin_1125=1000000+1,I_1125=1;for(;I_1125<Ifin_1125;I_1125++){ 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 if (AL4_system.ArrayContains(new byte[]{5}, (((C_Expr)E.Obj ).F_Operation))){ 
  Result=true;
  return Result;
 }
 if ((((C_Expr)E.Obj).F_Operation)==7){ 
  AL4_object.Object_assign_hard(ref E,(((C_Expr)E.Obj ).F_Arg1_.Obj)); 
 } else if ((((C_Expr)E.Obj).F_Operation)==6){ 
  AL4_object.Object_assign_hard(ref E,(((C_Expr)E.Obj ).F_Arg1_.Obj)); 
 } else{ 
  return Result;
}
}}
 return Result;
}
 finally{E.Ref_dec_hard();}} 
 /// <summary>
 /// True when the expression refers to a variable whose F_In_type_ is None. Operations 1-4, 6 and 7
 /// search all three arguments, F_This_ and every item. Operations 12-15 search only Arg1_. Every
 /// other operation gives false.
 /// </summary>
 public static bool M_local_vars_used_in(Ref_obj X_X){ 
 bool Result=false;
  if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) {
   throw new TooDeepRecursionException();
  } ;
  AL4_system.Recursion_counter=AL4_system.Recursion_counter+1;
 Ref_obj  Oarg=C_Expr.NoneObj_C_Expr.hard_link;
try {
switch ((((C_Expr)X_X.Obj).F_Operation)){ 
case (byte)1:
case (byte)2:
case (byte)3:
case (byte)4:
case (byte)6:
case (byte)7:
  // Each step uses ||, so once one branch returns true the remaining arguments and items are not
  // visited.
  Result=M_local_vars_used_in((((C_Expr)X_X.Obj ).F_Arg1_));
   Result=(Result || M_local_vars_used_in((((C_Expr)X_X.Obj ).F_Arg2_)));
   Result=(Result || M_local_vars_used_in((((C_Expr)X_X.Obj ).F_Arg3_)));
   Result=(Result || M_local_vars_used_in((((C_Expr)X_X.Obj ).F_This_)));
{int Ifin_1126=((C_Expr)X_X.Obj ).F_Items_.Count,I_1126=0;for(;I_1126<Ifin_1126;I_1126++){ 
 AL4_object.Object_assign_hard(ref Oarg,((C_Expr)X_X.Obj ).F_Items_.get_obj(I_1126).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 Result=(Result || M_local_vars_used_in(Oarg));
}}
 break;
case (byte)5:
 // A variable leaf decides the result alone: true exactly when the variable has no F_In_type_.
 Result=AL4_system.Is_none((((C_Var)((C_Expr)X_X.Obj).F_Var_arg.Obj).F_In_type_)); 
 break;
case (byte)12:
case (byte)13:
case (byte)14:
case (byte)15:
  Result=M_local_vars_used_in((((C_Expr)X_X.Obj ).F_Arg1_));
 break;
default:  
 break;
} ;
 return Result;
}
catch (TooDeepRecursionException e_or_999){TooDeepRecursionException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
return false; 
 }
 finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1;Oarg.Ref_dec_hard();}} 
 /// <summary>
 /// Looks ahead without consuming input: it skips spaces and, if a letter follows, reads one
 /// identifier. True when that word is in the keyword list.
 /// </summary>
 public static bool M_is_class_level(Ref_obj X_Parse){ 
 bool Result=false;
 string W="";
 // The starting position is saved so the finally block can reset F_Pos on every exit path,
 // including the early return and any exception.
 int Pls=((C_Parser)X_Parse.Obj).F_Pos;
try {
 ((C_Parser)X_Parse.Obj).Do.M_Skip_sp();
if (!((C_Parser)X_Parse.Obj).Do.M_Next_is_letter()){ 
  return Result;
}
 W=((C_Parser)X_Parse.Obj).Do.M_Ident();
// Membership is tested on the word exactly as M_Ident returned it; "ENUMERASTION" is in the list
// as written.
if (AL4_system.ArrayContains(new string[]{"FUN", "FUNCTION", "OVERRIDE", "METHOD", "CONST", "CONSTANT", "ENUM", "ENUMERASTION", 
"RECORD", "OBJECT", "TABLE", "END"}, W)){ 
  Result=true;
}
}
 finally{((C_Parser)X_Parse.Obj.write).F_Pos=Pls;}
 return Result;} 
 /// <summary>
 /// Lookahead for the symbol sequence ",", "OWNED", "BY"; &amp;&amp; stops at the first symbol that
 /// fails. The parser position is reset to P on every exit, so the symbols are never consumed.
 /// </summary>
 public static bool M_follow_owned_by(Ref_obj X_Parse){ 
 bool Result=false;
 int P=((C_Parser)X_Parse.Obj).F_Pos;
try {
if ((((C_Parser)X_Parse.Obj).Do.M_Symbol(",") && ((C_Parser)X_Parse.Obj).Do.M_Symbol("OWNED"))  && ((C_Parser)X_Parse.Obj).Do.M_Symbol("BY")){ 
  Result=true;
}
}
 finally{((C_Parser)X_Parse.Obj.write).F_Pos=P;}
 return Result;} 
 /// <summary>
 /// For kinds 5, 7 and 4 it returns the type's whole name with a leading space, ready to append to
 /// text; every other kind gives "".
 /// </summary>
 public static string M_complex_type_name(Ref_obj X_T){ 
 string Result="";
if (AL4_system.ArrayContains(new byte[]{5,7,4},((C_Type)X_T.Obj ).F_Kind)){ 
  Result=" " + ((C_Type)X_T.Obj).Do.M_Whole_name();
}
 return Result;} 
 /// <summary>
 /// True for operations 2, 3, 4 and 8. Operations 1, 6, 10 and 12-15 are searched through the
 /// arguments listed per case; everything else gives false. F_Items_ is never inspected.
 /// </summary>
 public static bool M_functions_called_in_expr(Ref_obj X_E){ 
 bool Result=false;
  if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) {
   throw new TooDeepRecursionException();
  } ;
  AL4_system.Recursion_counter=AL4_system.Recursion_counter+1;
try {
switch ((((C_Expr)X_E.Obj).F_Operation)){ 
case (byte)2:
case (byte)3:
case (byte)4:
case (byte)8:
  Result=true;
 break;
case (byte)1:
  Result=M_functions_called_in_expr((((C_Expr)X_E.Obj ).F_Arg1_));
   Result=(Result || M_functions_called_in_expr((((C_Expr)X_E.Obj ).F_Arg2_)));
 break;
case (byte)12:
case (byte)13:
case (byte)14:
case (byte)15:
  Result=M_functions_called_in_expr((((C_Expr)X_E.Obj ).F_Arg1_));
 break;
case (byte)6:
  Result=M_functions_called_in_expr((((C_Expr)X_E.Obj ).F_Arg1_));
   Result=(Result || M_functions_called_in_expr((((C_Expr)X_E.Obj ).F_Arg2_)));
   Result=(Result || M_functions_called_in_expr((((C_Expr)X_E.Obj ).F_Arg3_)));
 break;
case (byte)10:
  Result=M_functions_called_in_expr((((C_Expr)X_E.Obj ).F_Arg1_));
 break;
default:  
 break;
} ;
 return Result;
}
catch (TooDeepRecursionException e_or_999){TooDeepRecursionException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
return false; 
 }
 finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1;}} 
 /// <summary>
 /// Looks only at the direct arguments in the call's F_Items_. It is true if any of them has a
 /// non-empty F_Before_assign_ list, and nested arguments are not searched.
 /// </summary>
 public static bool M_before_assigns_in_params(Ref_obj X_Call){ 
 bool Result=false;
 Ref_obj  Oexp=C_Expr.NoneObj_C_Expr.hard_link;
try {
{int Ifin_1127=((C_Expr)X_Call.Obj ).F_Items_.Count,I_1127=0;for(;I_1127<Ifin_1127;I_1127++){ 
 AL4_object.Object_assign_hard(ref Oexp,((C_Expr)X_Call.Obj ).F_Items_.get_obj(I_1127).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 if ((((C_Expr)Oexp.Obj ).F_Before_assign_.Count>0)){ 
  Result=true;
  return Result;
}}
}
 return Result;
}
 finally{Oexp.Ref_dec_hard();}} 
 /// <summary>
 /// Produces the upper-case words "TRUE" or "FALSE".
 /// </summary>
 public static string M_Bool2Str(bool X_V){ 
 string Result="";
if (X_V){ 
  Result="TRUE";
  return Result;
}
 Result="FALSE";
 return Result;} 
 /// <summary>
 /// Compares two expressions by identity, not structure. For operation 5 they must use the same
 /// variable object. For operation 7 they need both the same variable object and the same Arg1_
 /// object. Different operations, or any other shared operation, give false.
 /// </summary>
 public static bool M_same_array_operand(Ref_obj X_A, Ref_obj X_B){ 
 bool Result=false;
if ((((C_Expr)X_A.Obj).F_Operation!=((C_Expr)X_B.Obj).F_Operation)){ 
  return Result;
}
if ((((C_Expr)X_A.Obj).F_Operation==5)){ 
  Result=(((C_Expr)X_A.Obj ).F_Var_arg.Obj ==(((C_Expr)X_B.Obj ).F_Var_arg.Obj));
  return Result;
}
if ((((C_Expr)X_A.Obj).F_Operation==7)){ 
  // Example: two operation-7 nodes on the same variable, whose Arg1_ nodes are separate objects
  // with equal content, still give false.
  Result=((((C_Expr)X_A.Obj ).F_Var_arg.Obj ==(((C_Expr)X_B.Obj ).F_Var_arg.Obj)) && (((C_Expr)X_A.Obj ).F_Arg1_.Obj ==(((C_Expr)X_B.Obj ).F_Arg1_.Obj)));
}
 return Result;} 
 /// <summary>
 /// Replaces the case statement at X_Index in block X_B with the statements of the branch chosen
 /// for its condition. If no branch is chosen, the statement is simply removed. The condition's
 /// F_Var_arg must carry the value being tested.
 /// </summary>
 public static void M_case_to_single_branch(ArrayObjHard X_B, int X_Index){ 
 Ref_obj  Ocase=C_Case.NoneObj_C_Case.hard_link;
 Ref_obj  Oexp=C_Expr.NoneObj_C_Expr.hard_link;
 Ref_obj  Ost=C_Statement.NoneObj_C_Statement.hard_link;
 Ref_obj  Ocsa=C_Case.NoneObj_C_Case.hard_link;
 DynAObjHard  Li_st=new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
try {
 AL4_object.Object_assign_hard(ref Ocase,AL4_system.As_obj((X_B.get_obj(X_Index)),C_Case.NoneObj_C_Case.hard_link).Obj); 
 AL4_object.Object_assign_hard(ref Oexp,(((C_Case)Ocase.Obj).F_Condition.Obj)); 
// Kind-0 conditions pick by F_Bool_c: true takes branch 0 and false takes branch 1, so the case
// must have at least two branches here.
if ((((C_Type)((C_Expr)((C_Case)Ocase.Obj ).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind)==(byte)0){ 
if (((C_Var)((C_Expr)((C_Case)Ocase.Obj ).F_Condition.Obj).F_Var_arg.Obj).F_Bool_c){ 
 M_replace_statement(X_B,X_Index,((C_Case)AL4_system.As_obj((((C_Case)Ocase.Obj).F_Block_.get_obj(0)),C_Case.NoneObj_C_Case.hard_link).Obj ).F_Block_); 
 return ;
 } else{ 
 M_replace_statement(X_B,X_Index,((C_Case)AL4_system.As_obj((((C_Case)Ocase.Obj).F_Block_.get_obj(1)),C_Case.NoneObj_C_Case.hard_link).Obj ).F_Block_); 
 return ;
}
}
{int Ifin_1128=((C_Case)Ocase.Obj ).F_Block_.Count,I_1128=0;for(;I_1128<Ifin_1128;I_1128++){ 
 // Branches are tried in order, and the first one taken wins, so reordering them changes the
 // result.
 AL4_object.Object_assign_hard(ref Ost,((C_Case)Ocase.Obj ).F_Block_.get_obj(I_1128).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
// A branch whose F_Work is 8 is taken as soon as it is reached, without testing the value;
// branches after it are never considered.
if ((((C_Statement)Ost.Obj).F_Work)==8){ 
 M_replace_statement(X_B,X_Index,((C_Statement)Ost.Obj ).F_Block_); 
 return ;
}
 AL4_object.Object_assign_hard(ref Ocsa,AL4_system.As_obj(Ost,C_Case.NoneObj_C_Case.hard_link).Obj); 
 // Other branches are taken when M_satisfying_branch matches the condition against their range or
 // value list.
 if (M_satisfying_branch(Oexp,Ocsa)){ 
 M_replace_statement(X_B,X_Index,((C_Statement)Ost.Obj ).F_Block_); 
 return ;
}}
}
 // No branch applied: splicing in an empty list just deletes the case statement.
 Li_st.Delete_range(0,int.MaxValue); 
 M_replace_statement(X_B,X_Index,Li_st);
}
 finally{Ocase.Ref_dec_hard();Oexp.Ref_dec_hard();Ost.Ref_dec_hard();Ocsa.Ref_dec_hard();Li_st.Clear();}} 
 /// <summary>
 /// True when every branch holds only statements whose F_Work is 15; a case with no branches, or
 /// with empty branches, also counts as empty.
 /// </summary>
 public static bool M_all_branches_empty(Ref_obj X_Cas){ 
 bool Result=false;
 Ref_obj  Ost=C_Statement.NoneObj_C_Statement.hard_link;
 Ref_obj  Op=C_Statement.NoneObj_C_Statement.hard_link;
try {
{int Ifin_1129=((C_Case)X_Cas.Obj ).F_Block_.Count,I_1129=0;for(;I_1129<Ifin_1129;I_1129++){ 
 AL4_object.Object_assign_hard(ref Ost,((C_Case)X_Cas.Obj ).F_Block_.get_obj(I_1129).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
{int Ifin_1130=((C_Case)AL4_system.As_obj(Ost,C_Case.NoneObj_C_Case.hard_link).Obj ).F_Block_.Count,I_1130=0;for(;I_1130<Ifin_1130;I_1130++){ 
 AL4_object.Object_assign_hard(ref Op,((C_Case)AL4_system.As_obj(Ost,C_Case.NoneObj_C_Case.hard_link).Obj ).F_Block_.get_obj(I_1130).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 if ((((C_Statement)Op.Obj).F_Work)!=15){ 
  return Result;
}}}
}
}
 Result=true;
 return Result;
}
 finally{Ost.Ref_dec_hard();Op.Ref_dec_hard();}} 
 /// <summary>
 /// Tests one case branch against a condition value. For kinds 1, 4 and 6 it compares F_Int_c; for
 /// kind 3 it compares F_Str_c. Every other kind gives false.
 /// </summary>
 public static bool M_satisfying_branch(Ref_obj X_Cond, Ref_obj X_Br){ 
 bool Result=false;
 Ref_obj  Ov1=C_Var.NoneObj_C_Var.hard_link;
try {
switch ((((C_Type)((C_Expr)X_Cond.Obj ).Do.M_Type_expr().Obj).F_Kind)){ 
case (byte)1:
case (byte)4:
case (byte)6:
 // A branch with F_Range1 set is treated as a closed range: Range1 <= value <= Range2. Example: 5
 // within 1..9 matches, 10 does not, and the value list is then ignored.
 if ((!AL4_system.Is_none((((C_Case)X_Br.Obj).F_Range1)))){ 
 Result=((((C_Var)((C_Expr)X_Cond.Obj ).F_Var_arg.Obj ).F_Int_c >=((C_Var)((C_Expr)((C_Case)X_Br.Obj).F_Range1.Obj).F_Var_arg.Obj).F_Int_c) && (! (((C_Var)((C_Expr)X_Cond.Obj ).F_Var_arg.Obj ).F_Int_c >((C_Var)((C_Expr)((C_Case)X_Br.Obj).F_Range2.Obj).F_Var_arg.Obj).F_Int_c)));
  return Result;
 }
{int Ifin_1131=((C_Case)X_Br.Obj ).F_Values.Count,I_1131=0;for(;I_1131<Ifin_1131;I_1131++){ 
 AL4_object.Object_assign_hard(ref Ov1,((C_Case)X_Br.Obj ).F_Values.get_obj(I_1131).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 if ((((C_Var)Ov1.Obj ).F_Int_c == (((C_Var)((C_Expr)X_Cond.Obj ).F_Var_arg.Obj ).F_Int_c))){ 
  Result=true;
  return Result;
}}}
 break;
case (byte)3:
 if ((!AL4_system.Is_none((((C_Case)X_Br.Obj).F_Range1)))){ 
 // String ranges use String.CompareTo, which orders by the current culture, while the value list
 // below uses Equals, which compares ordinally.
 Result=((((C_Var)((C_Expr)X_Cond.Obj ).F_Var_arg.Obj ).F_Str_c.CompareTo(((C_Var)((C_Expr)((C_Case)X_Br.Obj).F_Range1.Obj).F_Var_arg.Obj ).F_Str_c) >= 0) && (! (((C_Var)((C_Expr)X_Cond.Obj ).F_Var_arg.Obj ).F_Str_c.CompareTo(((C_Var)((C_Expr)((C_Case)X_Br.Obj).F_Range2.Obj).F_Var_arg.Obj ).F_Str_c) > 0)));
  return Result;
 }
{int Ifin_1132=((C_Case)X_Br.Obj ).F_Values.Count,I_1132=0;for(;I_1132<Ifin_1132;I_1132++){ 
 AL4_object.Object_assign_hard(ref Ov1,((C_Case)X_Br.Obj ).F_Values.get_obj(I_1132).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 // Without a range, the branch matches when any listed value equals the condition string.
 if ((((C_Var)((C_Expr)X_Cond.Obj ).F_Var_arg.Obj ).F_Str_c.Equals((((C_Var)Ov1.Obj ).F_Str_c)))){ 
  Result=true;
  return Result;
}}}
 break;
default:  
 break;
} ;
 return Result;
}
 finally{Ov1.Ref_dec_hard();}} 
 /// <summary>
 /// Deletes X_B[X_Index] and splices X_List into the same position. Example: B=[a,X,c], index 1,
 /// list [p,q] becomes [a,c], then [a,q,c], then [a,p,q,c]. An empty list just deletes.
 /// </summary>
 public static void M_replace_statement(ArrayObjHard X_B, int X_Index, ArrayObjHard X_List){ 
 int Ien=0;
try {
 X_B.Delete(X_Index);
 Ien=0; 
 Ien=Ien-1; 
{int Ifin_1133=Ien,I_1133=X_List.Count-1;for(;I_1133>Ifin_1133;I_1133--){ 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 X_B.Insert(X_Index,X_List.get_obj(I_1133));
}
}
}
catch (System.OutOfMemoryException e_or_999){System.OutOfMemoryException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
 
 }} 
 /// <summary>
 /// Removes a for loop whose two bounds are operation-11 constants that cannot be iterated and
 /// returns true. Example: ascending 5 to 3 is removed. Downto 3 to 5 is removed too, while 3 to 5
 /// ascending is kept. Non-constant bounds leave the statement alone and return false.
 /// </summary>
 public static bool M_for_remove_loop_not_executing(ArrayObjHard X_B, int X_Index){ 
 bool Result=false;
 Ref_obj  Ofor=C_For.NoneObj_C_For.hard_link;
 DynAObjHard  Li_st=new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
try {
 AL4_object.Object_assign_hard(ref Ofor,AL4_system.As_obj((X_B.get_obj(X_Index)),C_For.NoneObj_C_For.hard_link).Obj); 
// Both bounds must be operation 11; otherwise nothing is decided and the loop stays.
if (((((C_Expr)((C_For)Ofor.Obj).F_Range1.Obj).F_Operation==11) && (((C_Expr)((C_For)Ofor.Obj).F_Range2.Obj).F_Operation==11))){ 
if ((((C_For)Ofor.Obj).F_Downto && ((C_Var)((C_Expr)((C_For)Ofor.Obj).F_Range1.Obj ).F_Var_arg.Obj ).F_Int_c >=((C_Var)((C_Expr)((C_For)Ofor.Obj).F_Range2.Obj ).F_Var_arg.Obj).F_Int_c)){ 
  return Result;
 } else{ 
if (((!((C_For)Ofor.Obj).F_Downto) && ((C_Var)((C_Expr)((C_For)Ofor.Obj).F_Range1.Obj ).F_Var_arg.Obj ).F_Int_c <=((C_Var)((C_Expr)((C_For)Ofor.Obj).F_Range2.Obj ).F_Var_arg.Obj).F_Int_c)){ 
  return Result;
}
}
 // Reaching here means the bounds run the wrong way for the loop's direction, so the statement is
 // deleted via an empty splice.
 Result=true;
 Li_st.Delete_range(0,int.MaxValue); 
 M_replace_statement(X_B,X_Index,Li_st);
}
 return Result;
}
 finally{Ofor.Ref_dec_hard();Li_st.Clear();}} 
 /// <summary>
 /// Deletes a for loop with an empty body when both bounds use operations 11, 5, 7 or 6, and
 /// returns true. A loop with any body statement, or other bound operations, is kept and gives
 /// false.
 /// </summary>
 public static bool M_for_remove_loop_not_having_body(ArrayObjHard X_B, int X_Index){ 
 bool Result=false;
 Ref_obj  Ofor=C_For.NoneObj_C_For.hard_link;
 DynAObjHard  Li_st=new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
try {
 AL4_object.Object_assign_hard(ref Ofor,AL4_system.As_obj((X_B.get_obj(X_Index)),C_For.NoneObj_C_For.hard_link).Obj); 
// Bounds outside these four operations keep the loop, even when its body is empty.
if ((AL4_system.ArrayContains(new byte[]{11,5,7,6}, ((C_Expr)((C_For)Ofor.Obj).F_Range1.Obj).F_Operation) && AL4_system.ArrayContains(new byte[]{11,5,7,6}, ((C_Expr)((C_For)Ofor.Obj).F_Range2.Obj).F_Operation))){ 
if ((((C_For)Ofor.Obj).F_Block_.Count>0)){ 
  return Result;
}
 Result=true;
 Li_st.Delete_range(0,int.MaxValue); 
 M_replace_statement(X_B,X_Index,Li_st);
}
 return Result;
}
 finally{Ofor.Ref_dec_hard();Li_st.Clear();}} 
 /// <summary>
 /// Reports whether statement X_St reads or writes variable X_V. X_V's two flags are cleared, the
 /// statement is walked as a one-item list, both flags are read, and the saved values are put back.
 /// </summary>
 public static bool M_variable_used_in_st(Ref_obj X_St, Ref_obj X_V){ 
 bool Result=false;
 DynAObjHard  Li_st=new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
try {
 // Nested try/finally blocks restore F_Used_for_r and F_Used_for_w even when the walk throws. Only
 // X_V's flags are restored; flags the walk sets on other variables stay set.
 bool saveVar_1=((C_Var)X_V.Obj ).F_Used_for_r;
try {
 ((C_Var)X_V.Obj.write).F_Used_for_r=false; 
 bool saveVar_2=((C_Var)X_V.Obj ).F_Used_for_w;
try {
 ((C_Var)X_V.Obj.write).F_Used_for_w=false; 
 Li_st.Add(X_St);
 M_walk_statements_marking_vars_used(Li_st);
 // Either flag counts as a use, so a variable that is only written still gives true.
 Result=(((C_Var)X_V.Obj ).F_Used_for_r || ((C_Var)X_V.Obj ).F_Used_for_w);
}
 finally{((C_Var)X_V.Obj.write).F_Used_for_w=saveVar_2; }} finally{ ((C_Var)X_V.Obj.write).F_Used_for_r=saveVar_1; }
 return Result;
}
catch (System.OutOfMemoryException e_or_999){System.OutOfMemoryException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
return false; 
 }
 finally{Li_st.Clear();}} 
 /// <summary>
 /// Same save, clear, mark and restore sequence as M_variable_used_in_st, but it marks a single
 /// expression through M_mark_used_variables; flags on other variables also stay set.
 /// </summary>
 public static bool M_variable_used_in_expr(Ref_obj X_E, Ref_obj X_V){ 
 bool Result=false;
 bool saveVar_1=((C_Var)X_V.Obj ).F_Used_for_r;
try {
 ((C_Var)X_V.Obj.write).F_Used_for_r=false; 
 bool saveVar_2=((C_Var)X_V.Obj ).F_Used_for_w;
try {
 ((C_Var)X_V.Obj.write).F_Used_for_w=false; 
 M_mark_used_variables(X_E);
 Result=(((C_Var)X_V.Obj ).F_Used_for_r || ((C_Var)X_V.Obj ).F_Used_for_w);
}
 finally{((C_Var)X_V.Obj.write).F_Used_for_w=saveVar_2; }} finally{ ((C_Var)X_V.Obj.write).F_Used_for_r=saveVar_1; }
 return Result;
} 
 /// <summary>
 /// Sets usage flags for every variable referred to by the statements in X_B and by all blocks
 /// nested under them. F_Work selects the statement's shape: assignments (0-3, 10, 13-15), for
 /// loops (4, 5, 9) or cases (6-8, 11). The fields of that shape are then marked.
 /// </summary>
 public static void M_walk_statements_marking_vars_used(ArrayObjHard X_B){ 
  if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) {
   throw new TooDeepRecursionException();
  } ;
  AL4_system.Recursion_counter=AL4_system.Recursion_counter+1;
 Ref_obj  Ost=C_Statement.NoneObj_C_Statement.hard_link;
 DynAObjHard  Li_st=new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
try {
try {
{int Ifin_1134=X_B.Count,I_1134=0;for(;I_1134<Ifin_1134;I_1134++){ 
 AL4_object.Object_assign_hard(ref Ost,X_B.get_obj(I_1134).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
switch ((((C_Statement)Ost.Obj).F_Work)){ 
case (byte)0:
case (byte)1:
case (byte)2:
case (byte)3:
case (byte)10:
case (byte)13:
case (byte)14:
case (byte)15:
// A destination with operation 5 is skipped, so writing to that variable does not mark it
// F_Used_for_r. Other destinations are marked, since they read the variables used to reach the
// target.
if ((((C_Expr)((C_Assign)AL4_system.As_obj(Ost,C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).F_Operation!=5)){ 
 M_mark_used_variables((((C_Assign)AL4_system.As_obj(Ost,C_Assign.NoneObj_C_Assign.hard_link).Obj ).F_Dest)); 
}
 M_mark_used_variables((((C_Assign)AL4_system.As_obj(Ost,C_Assign.NoneObj_C_Assign.hard_link).Obj ).F_Source));
// An assignment's F_Back_ statement is walked as a one-item list; Li_st is emptied first because
// it is reused across iterations.
if ((!AL4_system.Is_none((((C_Assign)AL4_system.As_obj(Ost,C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Back_)))){ 
 Li_st.Delete_range(0,int.MaxValue); 
 Li_st.Add((((C_Assign)AL4_system.As_obj(Ost,C_Assign.NoneObj_C_Assign.hard_link).Obj ).F_Back_));
 M_walk_statements_marking_vars_used(Li_st);
}
 break;
case (byte)4:
case (byte)5:
case (byte)9:
 ((C_Var)((C_For)AL4_system.As_obj(Ost,C_For.NoneObj_C_For.hard_link).Obj).F_Var.Obj.write).F_Used_for_r=true; 
 M_mark_used_variables((((C_For)AL4_system.As_obj(Ost,C_For.NoneObj_C_For.hard_link).Obj ).F_Array)); 
 M_mark_used_variables((((C_For)AL4_system.As_obj(Ost,C_For.NoneObj_C_For.hard_link).Obj ).F_Range1)); 
 M_mark_used_variables((((C_For)AL4_system.As_obj(Ost,C_For.NoneObj_C_For.hard_link).Obj ).F_Range2));
 break;
case (byte)6:
case (byte)7:
case (byte)8:
case (byte)11:
 M_mark_used_variables((((C_Case)AL4_system.As_obj(Ost,C_Case.NoneObj_C_Case.hard_link).Obj ).F_Condition)); 
 M_mark_used_variables((((C_Case)AL4_system.As_obj(Ost,C_Case.NoneObj_C_Case.hard_link).Obj ).F_Range1)); 
 M_mark_used_variables((((C_Case)AL4_system.As_obj(Ost,C_Case.NoneObj_C_Case.hard_link).Obj ).F_Range2)); 
 M_mark_used_variables((((C_Case)AL4_system.As_obj(Ost,C_Case.NoneObj_C_Case.hard_link).Obj ).F_Formatted));
 break;
default:  
 break;
} ;
 // Every statement's own block is walked whatever its F_Work, including statements with no case
 // above.
 M_walk_statements_marking_vars_used((((C_Statement)Ost.Obj ).F_Block_));
}
}
}
catch (System.OutOfMemoryException e_or_999){System.OutOfMemoryException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
 
 }
catch (TooDeepRecursionException e_or_999){TooDeepRecursionException e = e_or_999;AL4_system.Any_exception(e);
 // Out-of-memory and depth errors are reported and rethrown while nested; the outermost guarded
 // call swallows them, leaving whatever flags were already set.
 if (AL4_system.Recursion_counter>1)  throw ;
 
 }
 return ;
}
 finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1;Ost.Ref_dec_hard();Li_st.Clear();}} 
 /// <summary>
 /// True only for an operation-2 expression whose called function is not marked F_Is_system.
 /// </summary>
 public static bool M_is_fun(Ref_obj X_E){ 
 bool Result=false;
 Result=(((C_Expr)X_E.Obj).F_Operation==2);
if ((!Result)){ 
  return Result;
}
if ((((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Is_system)){ 
  Result=false;
}
 return Result;} 
 /// <summary>
 /// Marks every variable reachable from X_E. Operation-5 leaves set F_Used_for_r on their variable.
 /// A replaced variable also gets its F_Replace_to_ target flagged F_Used_for_w. The walk then
 /// continues into F_Array_ and F_Owned_ and into the statements in F_Assignments_ and
 /// F_Before_assign_.
 /// </summary>
 public static void M_mark_used_variables(Ref_obj X_E){ 
  if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) {
   throw new TooDeepRecursionException();
  } ;
  AL4_system.Recursion_counter=AL4_system.Recursion_counter+1;
 Ref_obj  Oexp=C_Expr.NoneObj_C_Expr.hard_link;
 DynAObjHard  Li_st=new DynAObjHard(C_Statement.NoneObj_C_Statement.hard_link);
 Ref_obj  Ocst=C_Statement.NoneObj_C_Statement.hard_link;
try {
try {
// None expressions end the recursion, so callers may pass unset argument links freely.
if (AL4_system.Is_none(X_E)){ 
  return ;
}
 M_mark_used_variables((((C_Expr)X_E.Obj ).F_Arg1_));
 M_mark_used_variables((((C_Expr)X_E.Obj ).F_Arg2_));
 M_mark_used_variables((((C_Expr)X_E.Obj ).F_Arg3_));
 M_mark_used_variables((((C_Expr)X_E.Obj ).F_This_));
{int Ifin_1135=((C_Expr)X_E.Obj ).F_Items_.Count,I_1135=0;for(;I_1135<Ifin_1135;I_1135++){ 
 AL4_object.Object_assign_hard(ref Oexp,((C_Expr)X_E.Obj ).F_Items_.get_obj(I_1135).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 M_mark_used_variables(Oexp);
}}
// Arguments, F_This_ and items are marked before the leaf check, so each of them is already
// visited whatever X_E's operation is.
if ((((C_Expr)X_E.Obj).F_Operation==5)){ 
if ((((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Replaced)){ 
 ((C_Var)((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj).F_Replace_to_.Obj.write).F_Used_for_w=true; 
}
 ((C_Var)((C_Expr)X_E.Obj).F_Var_arg.Obj.write).F_Used_for_r=true; 
}
 M_mark_used_variables((((C_Expr)X_E.Obj ).F_Array_)); 
 M_mark_used_variables((((C_Expr)X_E.Obj ).F_Owned_)); 
 M_walk_statements_marking_vars_used((((C_Expr)X_E.Obj ).F_Assignments_));
// The before-assign statements are copied into a fresh local list and X_E's list is cleared while
// they are walked. If the walk reaches X_E again, it sees no before-assign statements and does not
// re-enter them. They are re-added afterwards in their original order.
if ((((C_Expr)X_E.Obj ).F_Before_assign_.Count>0)){ 
 Li_st.Delete_range(0,int.MaxValue); 
{int Ifin_1136=((C_Expr)X_E.Obj ).F_Before_assign_.Count,I_1136=0;for(;I_1136<Ifin_1136;I_1136++){ 
 AL4_object.Object_assign_hard(ref Ocst,((C_Expr)X_E.Obj ).F_Before_assign_.get_obj(I_1136).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 Li_st.Add(Ocst);
}}
 ((C_Expr)X_E.Obj).F_Before_assign_.Clear();
 M_walk_statements_marking_vars_used(Li_st);
{int Ifin_1137=Li_st.Count,I_1137=0;for(;I_1137<Ifin_1137;I_1137++){ 
 AL4_object.Object_assign_hard(ref Ocst,Li_st.get_obj(I_1137).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 ((C_Expr)X_E.Obj.write).F_Before_assign_.Add(Ocst);
}}
}
}
catch (System.OutOfMemoryException e_or_999){System.OutOfMemoryException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
 
 }
catch (TooDeepRecursionException e_or_999){TooDeepRecursionException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
 
 }
 return ;
}
 finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1;Oexp.Ref_dec_hard();Li_st.Clear();Ocst.Ref_dec_hard();}} 
 /// <summary>
 /// Looks at the top level of X_B only. It is true when any statement has an F_Work other than 15,
 /// and false for an empty list.
 /// </summary>
 public static bool M_has_statements(ArrayObjHard X_B){ 
 bool Result=false;
 Ref_obj  Op=C_Statement.NoneObj_C_Statement.hard_link;
try {
{int Ifin_1138=X_B.Count,I_1138=0;for(;I_1138<Ifin_1138;I_1138++){ 
 AL4_object.Object_assign_hard(ref Op,X_B.get_obj(I_1138).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 if ((((C_Statement)Op.Obj).F_Work)!=15){ 
  Result=true;
  return Result;
}}}
 return Result;
}
 finally{Op.Ref_dec_hard();}} 
 /// <summary>
 /// True when an expression can be evaluated without anything beyond the cases listed. Operations
 /// 0, 5 and 11 are simple, 8-10 are not, and unlisted operations give false. Compound operations
 /// depend on the parts each case names.
 /// </summary>
 public static bool M_is_simple_expr(Ref_obj X_E){ 
 bool Result=false;
  if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) {
   throw new TooDeepRecursionException();
  } ;
  AL4_system.Recursion_counter=AL4_system.Recursion_counter+1;
 Ref_obj  Oar=C_Expr.NoneObj_C_Expr.hard_link;
try {
switch ((((C_Expr)X_E.Obj).F_Operation)){ 
case (byte)0:
case (byte)5:
case (byte)11:
  Result=true;
 break;
case (byte)1:
  Result=M_is_simple_expr((((C_Expr)X_E.Obj ).F_Arg1_));
   Result=(Result && M_is_simple_expr((((C_Expr)X_E.Obj ).F_Arg2_)));
 break;
case (byte)2:
case (byte)3:
case (byte)4:
  // A call is simple only when its function has modifier slot 3 set, slot 2 clear (the 'STATIC'
  // and 'NATIVE_FUN' positions of Names_E_fun_mod), and M_Calling_natives is false. Every argument
  // must then be simple too, and the first one that fails ends the check.
  Result=((((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Modifiers.get_bool((int)(3)) && !((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).F_Modifiers.get_bool((int)(2))) && !((C_Fun)((C_Expr)X_E.Obj).F_Fun_.Obj).Do.M_Calling_natives());
if ((!Result)){ 
  return Result;
}
{int Ifin_1139=((C_Expr)X_E.Obj ).F_Items_.Count,I_1139=0;for(;I_1139<Ifin_1139;I_1139++){ 
 AL4_object.Object_assign_hard(ref Oar,((C_Expr)X_E.Obj ).F_Items_.get_obj(I_1139).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 Result=M_is_simple_expr(Oar);
if ((!Result)){ 
  return Result;
}}}
 break;
// Operation 6 needs Arg2_ simple and Arg3_ either None or simple; Arg1_ is not examined.
case (byte)6:
  Result=M_is_simple_expr((((C_Expr)X_E.Obj ).F_Arg2_));
 if (Result){ 
  Result=AL4_system.Is_none((((C_Expr)X_E.Obj ).F_Arg3_));
   Result=(Result || M_is_simple_expr((((C_Expr)X_E.Obj ).F_Arg3_)));
}
 break;
case (byte)12:
case (byte)13:
case (byte)14:
case (byte)15:
  Result=M_is_simple_expr((((C_Expr)X_E.Obj ).F_Arg1_));
 break;
case (byte)7:
  Result=M_is_simple_expr((((C_Expr)X_E.Obj ).F_Arg1_));
 break;
case (byte)8:
case (byte)9:
case (byte)10:
  Result=false;
 break;
default:  
 break;
} ;
 return Result;
}
catch (TooDeepRecursionException e_or_999){TooDeepRecursionException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
return false; 
 }
 finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1;Oar.Ref_dec_hard();}} 
 /// <summary>
 /// True when the expression or any part below it has a pending statement, meaning a non-empty
 /// F_Assignments_ or F_Before_assign_ list. F_This_, the three arguments and then the items are
 /// searched. None gives false.
 /// </summary>
 public static bool M_has_assignments(Ref_obj X_E){ 
 bool Result=false;
  if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) {
   throw new TooDeepRecursionException();
  } ;
  AL4_system.Recursion_counter=AL4_system.Recursion_counter+1;
 Ref_obj  Oexp=C_Expr.NoneObj_C_Expr.hard_link;
try {
 Result=false;
if (AL4_system.Is_none(X_E)){ 
  return Result;
}
 // This node's own lists are checked first, so the subtree is searched only when they are both
 // empty.
 Result=((((C_Expr)X_E.Obj ).F_Assignments_.Count>0));
 Result=(Result || ((((C_Expr)X_E.Obj ).F_Before_assign_.Count>0)));
if (Result){ 
  return Result;
}
 Result=M_has_assignments((((C_Expr)X_E.Obj ).F_This_));
 Result=(Result || M_has_assignments((((C_Expr)X_E.Obj ).F_Arg1_)));
 Result=(Result || M_has_assignments((((C_Expr)X_E.Obj ).F_Arg2_)));
 Result=(Result || M_has_assignments((((C_Expr)X_E.Obj ).F_Arg3_)));
if (Result){ 
  return Result;
}
{int Ifin_1140=((C_Expr)X_E.Obj ).F_Items_.Count,I_1140=0;for(;I_1140<Ifin_1140;I_1140++){ 
 AL4_object.Object_assign_hard(ref Oexp,((C_Expr)X_E.Obj ).F_Items_.get_obj(I_1140).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
if (M_has_assignments(Oexp)){ 
  Result=true;
  return Result;
}}}
 return Result;
}
catch (TooDeepRecursionException e_or_999){TooDeepRecursionException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
return false; 
 }
 finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1;Oexp.Ref_dec_hard();}} 
 /// <summary>
 /// Like M_has_assignments, but an operation-3 node also counts, and F_Array_ and F_Owned_ are
 /// searched as well. None gives false.
 /// </summary>
 public static bool M_nested_statements(Ref_obj X_E){ 
 bool Result=false;
  if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) {
   throw new TooDeepRecursionException();
  } ;
  AL4_system.Recursion_counter=AL4_system.Recursion_counter+1;
 Ref_obj  Oexp=C_Expr.NoneObj_C_Expr.hard_link;
try {
 Result=false;
if (AL4_system.Is_none(X_E)){ 
  return Result;
}
if (((((C_Expr)X_E.Obj ).F_Assignments_.Count+(((C_Expr)X_E.Obj ).F_Before_assign_.Count))>0)){ 
  Result=true;
  return Result;
}
// Operation 3 answers true even when no statements are attached.
if ((((C_Expr)X_E.Obj).F_Operation==3)){ 
  Result=true;
  return Result;
}
 Result=M_nested_statements((((C_Expr)X_E.Obj ).F_Arg1_));
 Result=(Result || M_nested_statements((((C_Expr)X_E.Obj ).F_Arg2_)));
 Result=(Result || M_nested_statements((((C_Expr)X_E.Obj ).F_Arg3_)));
 Result=(Result || M_nested_statements((((C_Expr)X_E.Obj ).F_This_)));
 Result=(Result || M_nested_statements((((C_Expr)X_E.Obj ).F_Array_)));
 Result=(Result || M_nested_statements((((C_Expr)X_E.Obj ).F_Owned_)));
if (Result){ 
  return Result;
}
{int Ifin_1141=((C_Expr)X_E.Obj ).F_Items_.Count,I_1141=0;for(;I_1141<Ifin_1141;I_1141++){ 
 AL4_object.Object_assign_hard(ref Oexp,((C_Expr)X_E.Obj ).F_Items_.get_obj(I_1141).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
if (M_nested_statements(Oexp)){ 
  Result=true;
  return Result;
}}}
 return Result;
}
catch (TooDeepRecursionException e_or_999){TooDeepRecursionException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
return false; 
 }
 finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1;Oexp.Ref_dec_hard();}} 
 /// <summary>
 /// Counts statements other than those with F_Work 15, including every nested block under a counted
 /// statement. A statement with F_Work 15 is skipped together with its block. Example: [s1 with
 /// block [c15, s2], c15] gives 1 + 1 = 2.
 /// </summary>
 public static int M_statements_count(ArrayObjHard X_B){ 
 int Result=0;
  if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) {
   throw new TooDeepRecursionException();
  } ;
  AL4_system.Recursion_counter=AL4_system.Recursion_counter+1;
 Ref_obj  Oa=C_Statement.NoneObj_C_Statement.hard_link;
try {
{int Ifin_1142=X_B.Count,I_1142=0;for(;I_1142<Ifin_1142;I_1142++){ 
 AL4_object.Object_assign_hard(ref Oa,X_B.get_obj(I_1142).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
// Unlike M_count_statements, a statement with F_Work 15 is neither counted nor descended into.
if ((((C_Statement)Oa.Obj).F_Work)!=15){ 
  Result=(Result + 1);
if (((((C_Statement)Oa.Obj).F_Block_.Count)>0)){ 
  Result=Result + M_statements_count((((C_Statement)Oa.Obj ).F_Block_));
}
}
}}
 return Result;
}
catch (TooDeepRecursionException e_or_999){TooDeepRecursionException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
return 0; 
 }
 finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1;Oa.Ref_dec_hard();}} 
 /// <summary>
 /// Reads the leading decimal digits of X_S and stops at the first other symbol. Example: "12a"
 /// gives 12, while "a12" and "" give 0. Each digit adds its M_Ord distance from "0" to Result*10,
 /// which assumes M_Ord gives consecutive codes for digits. No sign is accepted.
 /// </summary>
 public static int M_ToInt(string X_S){ 
 int Result=0;
 int Idx=0;
{int Ifin_1143=X_S.Length-1+1,I_1143=Idx;for(;I_1143<Ifin_1143;I_1143++){ 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
// Any non-digit ends parsing at once; the digits read so far are returned.
if ("0123456789".Contains(AL4_system.Single_symbol(X_S,I_1143))){ 
  Result=((Result*10) + (C_String_functions.M_Ord(AL4_system.Single_symbol(X_S,I_1143))-C_String_functions.M_Ord("0")));
 } else{ 
  return Result;
}}
}
 return Result;
} 
 /// <summary>
 /// Builds a new operation-11 expression owned by X_Dest that carries the compiler constant
 /// matching the destination's type kind. Kind 0 gets F_FALSE_c; kinds 1, 2, 4 and 6 get F_N0_c;
 /// kind 3 gets F_EMPTY_str; kinds 5 and 7 get F_NONE_c.
 /// </summary>
 public static Ref_obj  M_None_const(Ref_obj X_Dest, Ref_obj X_Comp){ 
 Ref_obj  Result=C_Expr.NoneObj_C_Expr.hard_link;
// Array variables, and any kind not listed below, get the C_Expr None link back instead of a new
// expression.
if (((C_Var)X_Dest.Obj).F_Is_array){ 
  return Result;
}
switch ((((C_Type)((C_Var)X_Dest.Obj).F_Type_.Obj).F_Kind)){ 
case (byte)0:
{ 
  AL4_object.Object_assign_hard(ref Result,C_Expr.New().Owned_by(X_Dest).Obj); 
  ((C_Expr)Result.Obj.write).F_Operation=(byte)11; 
  AL4_object.Object_assign_hard(ref ((C_Expr)Result.Obj.write).F_Var_arg,(((C_Compiler)X_Comp.Obj ).F_FALSE_c.Obj)); 
 } 
 break;
case (byte)1:
case (byte)2:
case (byte)4:
case (byte)6:
{ 
  AL4_object.Object_assign_hard(ref Result,C_Expr.New().Owned_by(X_Dest).Obj); 
  ((C_Expr)Result.Obj.write).F_Operation=(byte)11; 
  AL4_object.Object_assign_hard(ref ((C_Expr)Result.Obj.write).F_Var_arg,(((C_Compiler)X_Comp.Obj ).F_N0_c.Obj)); 
 } 
 break;
case (byte)3:
{ 
  AL4_object.Object_assign_hard(ref Result,C_Expr.New().Owned_by(X_Dest).Obj); 
  ((C_Expr)Result.Obj.write).F_Operation=(byte)11; 
  AL4_object.Object_assign_hard(ref ((C_Expr)Result.Obj.write).F_Var_arg,(((C_Compiler)X_Comp.Obj ).F_EMPTY_str.Obj)); 
 } 
 break;
case (byte)5:
case (byte)7:
{ 
  AL4_object.Object_assign_hard(ref Result,C_Expr.New().Owned_by(X_Dest).Obj); 
  ((C_Expr)Result.Obj.write).F_Operation=(byte)11; 
  AL4_object.Object_assign_hard(ref ((C_Expr)Result.Obj.write).F_Var_arg,(((C_Compiler)X_Comp.Obj ).F_NONE_c.Obj)); 
 } 
 break;
default:  
 break;
} ;
 return Result;
} 
 /// <summary>
 /// True when evaluating the expression involves more than object references. Operations 5 and 7
 /// qualify unless their type kind is 5 or 7. Calls (2-4) and operation 8 always qualify.
 /// Operations 0 and 9-11 never do, and 1, 6 and 12-15 depend on their arguments.
 /// </summary>
 public static bool M_has_fields_not_objects(Ref_obj X_E){ 
 bool Result=false;
  if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) {
   throw new TooDeepRecursionException();
  } ;
  AL4_system.Recursion_counter=AL4_system.Recursion_counter+1;
try {
switch ((((C_Expr)X_E.Obj).F_Operation)){ 
case (byte)5:
case (byte)7:
  Result=(!AL4_system.ArrayContains(new byte[]{5,7}, (((C_Type)((C_Expr)X_E.Obj).Do.M_Type_expr().Obj ).F_Kind)));
 break;
case (byte)0:
case (byte)9:
case (byte)11:
  Result=false;
 break;
case (byte)10:
  Result=false;
 break;
case (byte)1:
case (byte)6:
  Result=M_has_fields_not_objects((((C_Expr)X_E.Obj ).F_Arg1_));
   Result=(Result || M_has_fields_not_objects((((C_Expr)X_E.Obj ).F_Arg2_)));
   Result=(Result || M_has_fields_not_objects((((C_Expr)X_E.Obj ).F_Arg3_)));
 break;
case (byte)12:
case (byte)13:
case (byte)14:
case (byte)15:
  Result=M_has_fields_not_objects((((C_Expr)X_E.Obj ).F_Arg1_));
 break;
case (byte)2:
case (byte)3:
case (byte)4:
  Result=true;
 break;
case (byte)8:
  Result=true;
 break;
default:  
 break;
} ;
 return Result;
}
catch (TooDeepRecursionException e_or_999){TooDeepRecursionException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
return false; 
 }
 finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1;}} 
 /// <summary>
 /// Searches the expression for a node whose F_Var_arg is exactly X_V, comparing by object
 /// identity. F_This_, the three arguments and the items are searched, but F_Array_ and F_Owned_
 /// are not. None gives false.
 /// </summary>
 public static bool M_var_present_in_expr(Ref_obj X_E, Ref_obj X_V){ 
 bool Result=false;
  if (AL4_system.Recursion_counter>AL4_system.Max_recursion_deep) {
   throw new TooDeepRecursionException();
  } ;
  AL4_system.Recursion_counter=AL4_system.Recursion_counter+1;
 Ref_obj  Oa=C_Expr.NoneObj_C_Expr.hard_link;
try {
 Result=false;
if (AL4_system.Is_none(X_E)){ 
  return Result;
}
// The node's own variable is tested before any of its children, so a match at the root returns
// without recursion.
if ((((C_Expr)X_E.Obj ).F_Var_arg.Obj == X_V.Obj)){ 
  Result=true;
  return Result;
}
 Result=M_var_present_in_expr((((C_Expr)X_E.Obj ).F_This_),X_V);
 Result=(Result || M_var_present_in_expr((((C_Expr)X_E.Obj ).F_Arg1_),X_V));
 Result=(Result || M_var_present_in_expr((((C_Expr)X_E.Obj ).F_Arg2_),X_V));
 Result=(Result || M_var_present_in_expr((((C_Expr)X_E.Obj ).F_Arg3_),X_V));
if (Result){ 
  return Result;
}
{int Ifin_1144=((C_Expr)X_E.Obj ).F_Items_.Count,I_1144=0;for(;I_1144<Ifin_1144;I_1144++){ 
 AL4_object.Object_assign_hard(ref Oa,((C_Expr)X_E.Obj ).F_Items_.get_obj(I_1144).Obj); 
 AL4_system.global_activity_counter=AL4_system.global_activity_counter-1; if(AL4_system.global_activity_counter<0){ AL4_system.check_long_operation(); } 
 Result=M_var_present_in_expr(Oa,X_V);
if (Result){ 
  return Result;
}}}
 return Result;
}
catch (TooDeepRecursionException e_or_999){TooDeepRecursionException e = e_or_999;AL4_system.Any_exception(e);
 if (AL4_system.Recursion_counter>1)  throw ;
return false; 
 }
 finally{AL4_system.Recursion_counter=AL4_system.Recursion_counter-1;Oa.Ref_dec_hard();}} 

public static FixAStr DATA=new FixAStr(new string[]{""});
}}
