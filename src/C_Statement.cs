using System;
using AL4;
namespace AL4_project
{
public class C_Statement : AL4_object
{
 public static int First_localize_item = 0;
 public static string[] Names_E_work = new string[]{ "'ASSIGN'", "'APPEND'", "'OUTPUT'", "'INPUT'", "'BREAK'", "'CONTINUE'", "'RETURN'", "'CASE'", "'ELSE'", "'FOR'", "'PUSH'", "'STOP'", "'CALL_NATIVE'", "'ASSERT'", "'DEBUG'", "'COMMENT'" };
 public C_Statement Write { get { return (C_Statement)write; } set { write = value; } }
 //--------------
 public static Ref_obj New ()
 {
  var result = new C_Statement();
  result.hard_link = new Ref_obj(result,0);
  result.weak_link = new Ref_obj(result,1);
  result.Write = result;
  Do_init_fields(result);
  return result.hard_link;
 }
 public static void Do_init_fields(C_Statement Result)
 {
  Result.F_Function_ = C_Fun.NoneObj_C_Fun.hard_link;
  Result.F_Level = 0;
  Result.F_Work = 0;
  Result.F_Block_ = new DynAObjWeak ( NoneObj_C_Statement.hard_link );
  Result.F_Line = 0;
  Result.F_Index_in_fun = 0;
  Result.F_Inline_index = "";
  Result.F_Total_stmt = 0;
  Result.F_Native_f = 0;
 }
 public static Ref_obj New_nofields  ()
 {
  var result = new C_Statement();
  result.hard_link = new Ref_obj(result,2);
  result.weak_link = new Ref_obj(result,1);
  result.Write = result;
  return result.hard_link;
 }
 public static Ref_obj New_owned  (Ref_obj owner)
 {
  var result = New();
  result.Obj.Owned_by(owner);
  return result;
 }
 public static C_Statement NoneObj_C_Statement;
 public static C_Statement DummyObj_C_Statement;
 public static void init_class_C_Statement()
 {
  NoneObj_C_Statement = (C_Statement)New_nofields().Obj;
  NoneObj_C_Statement.hard_link.Count = -1;
  NoneObj_C_Statement.Is_NONE_object = true;
  DummyObj_C_Statement = (C_Statement)New_nofields().Obj;
  NoneObj_C_Statement.write = DummyObj_C_Statement;
  NoneObj_C_Statement.DO = new Noneclass_C_Statement(NoneObj_C_Statement);
  DummyObj_C_Statement.DO = new Noneclass_C_Statement(DummyObj_C_Statement);
 }
 public override AL4_object NONE_base_obj()
 {
  return null;
 }
 public override Ref_obj NONE_obj_instance()
 {
  return NoneObj_C_Statement.hard_link;
 }
 public Ref_obj F_Function_;
 public int F_Level;
 public byte F_Work;
 public DynAObjWeak F_Block_;
 public int F_Line;
 public int F_Index_in_fun;
 public string F_Inline_index = "";
 public int F_Total_stmt;
 public int F_Native_f;
 public static FixAStr DATA = new FixAStr(new string[]{ "" });
 public Methods_C_Statement Do { get { return (Methods_C_Statement)DO; }  }
 public C_Statement() {DO = new Methods_C_Statement(this); }
}
//--------------------------------------------------------------------
public class Methods_C_Statement : Methods_AL4_object
{
 public C_Statement THIS { get { return (C_Statement)This_obj; } }
 public Methods_C_Statement ( C_Statement obj_this) { This_obj = obj_this; }
 public Methods_C_Statement () { }
 public override void CONSTRUCT()
 {
  base.CONSTRUCT();
  ((C_Statement)THIS.hard_link.Obj.write).F_Total_stmt = ((C_Compiler)((C_Fun)((C_Statement)THIS.hard_link.Obj).F_Function_.Obj).Do.M_Compiler().Obj).F_Total_st;
  ((C_Compiler)((C_Fun)((C_Statement)THIS.hard_link.Obj).F_Function_.Obj).Do.M_Compiler().Obj.write).F_Total_st =  ((C_Compiler)((C_Fun)((C_Statement)THIS.hard_link.Obj).F_Function_.Obj).Do.M_Compiler().Obj).F_Total_st + 1;
 }
 
 public virtual bool M_Is_jump()
 {
  if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();AL4_system.Recursion_counter ++ ;
  bool Result = false;
  Ref_obj _Loc_stmt = C_Statement.NoneObj_C_Statement.hard_link;
 try {
  if(AL4_system.ArrayContains(new byte[]{ 4,5,6 }, ((C_Statement)THIS.hard_link.Obj).F_Work))
  {Result = true;return Result;}
  if(((C_Statement)THIS.hard_link.Obj).F_Work == 7)
  {
   if ( ((C_Statement)((C_Statement)THIS.hard_link.Obj).F_Block_.get_obj(((C_Statement)THIS.hard_link.Obj).F_Block_.Count-1).Obj).F_Work != 8 && 
   ((C_Type)((C_Expr)((C_Case)AL4_system.As_obj(THIS.hard_link,C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition.Obj).Do.M_Type_expr().Obj).F_Kind != 4) return Result;
   int stepcnt = ((C_Statement)THIS.hard_link.Obj).F_Block_.Count;
   for (int  _Itm = 0; _Itm< stepcnt; _Itm++)
   {
   AL4_object.Object_assign_hard(ref  _Loc_stmt, ((C_Statement)((C_Statement)THIS.hard_link.Obj).F_Block_.get_obj(_Itm).Obj));
   if ((AL4_system.global_activity_counter-=1) < 0) AL4_system.check_long_operation();
   if (!((C_Statement)((C_Statement)_Loc_stmt.Obj).F_Block_.get_obj(((C_Statement)_Loc_stmt.Obj).F_Block_.Count-1).Obj).Do.M_Is_jump()) return Result;
   } 
   Result = true;
  }
  return Result;
 }// try
 catch(TooDeepRecursionException _SException){AL4_system.Any_exception(_SException);
 if (AL4_system.Recursion_counter > 1) throw; else return false;}  finally {AL4_system.Recursion_counter--;     _Loc_stmt.Ref_dec_hard();} 
 }
 
 public virtual bool M_Has_function_calls()
 {
  if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();AL4_system.Recursion_counter ++ ;
  bool Result = false;
  Ref_obj _Loc_stmt = C_Statement.NoneObj_C_Statement.hard_link;
 try {
  switch ( ((C_Statement)THIS.hard_link.Obj).F_Work)
  {
  case  0: case  1: case  2: case  3: case  10:
  Result = ((C_Expr)((C_Assign)AL4_system.As_obj(THIS.hard_link,C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Dest.Obj).Do.M_Has_function_calls();
  Result = Result || ((C_Expr)((C_Assign)AL4_system.As_obj(THIS.hard_link,C_Assign.NoneObj_C_Assign.hard_link).Obj).F_Source.Obj).Do.M_Has_function_calls();
  break;
  case  7:
  Result = ((C_Expr)((C_Case)AL4_system.As_obj(THIS.hard_link,C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition.Obj).Do.M_Has_function_calls();
  break;
  case  9:
  Result = ((C_Expr)((C_For)AL4_system.As_obj(THIS.hard_link,C_For.NoneObj_C_For.hard_link).Obj).F_Array.Obj).Do.M_Has_function_calls();
  Result = Result || ((C_Expr)((C_For)AL4_system.As_obj(THIS.hard_link,C_For.NoneObj_C_For.hard_link).Obj).F_Range1.Obj).Do.M_Has_function_calls();
  Result = Result || ((C_Expr)((C_For)AL4_system.As_obj(THIS.hard_link,C_For.NoneObj_C_For.hard_link).Obj).F_Range2.Obj).Do.M_Has_function_calls();
  break;
  case  12:Result = true;break;
  case  13:// ASSERT
  break;
  case  14:// DEBUG
  break;
  case  15:// COMMENT
  break;
  }//switch
  if(Result)return Result;
  int stepcnt = ((C_Statement)THIS.hard_link.Obj).F_Block_.Count;
  for (int  _Itm = 0; _Itm< stepcnt; _Itm++)
  {
   AL4_object.Object_assign_hard(ref  _Loc_stmt, ((C_Statement)THIS.hard_link.Obj).F_Block_.get_obj(_Itm).Obj);
   if ((AL4_system.global_activity_counter-=1) < 0) AL4_system.check_long_operation();
   Result =  ((C_Statement)_Loc_stmt.Obj).Do.M_Has_function_calls();
   if(Result) return Result;
  } 
  return Result;
 }// try
 catch(TooDeepRecursionException _SException){AL4_system.Any_exception(_SException);
 if (AL4_system.Recursion_counter > 1) throw; else return false;}  finally {AL4_system.Recursion_counter--;     _Loc_stmt.Ref_dec_hard();} 
 }
 
 public virtual void M_Test_output()
 {
  AL4_system.Write("------------------- "+AL4_system.Str(((C_Statement)THIS.hard_link.Obj).F_Total_stmt)+" Work == "+C_Statement.Names_E_work[(int)((C_Statement)THIS.hard_link.Obj).F_Work]+'\r'+'\n' );
  if(!AL4_system.Is_none(AL4_system.As_obj(THIS.hard_link,C_Case.NoneObj_C_Case.hard_link)) && !AL4_system.Is_none(((C_Case)AL4_system.As_obj(THIS.hard_link,C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition)) ((C_Expr)((C_Case)AL4_system.As_obj(THIS.hard_link,C_Case.NoneObj_C_Case.hard_link).Obj).F_Condition.Obj).Do.M_Test_output("  ");
  AL4_system.Null_to_EOF(System.Console.ReadLine());
 }
 
 public override void DESTRUCT()
 {
 try {
 } // try
 finally { AL4_object.Object_assign_weak(ref  THIS.F_Function_,C_Fun.NoneObj_C_Fun); THIS.F_Block_.Clear(); base.DESTRUCT();}
 }
}
//--------------------------------------------------------------------
#if LEFT_OUT_DUPLICATE

public class Noneclass_C_Statement : Methods_C_Statement
{
 public Noneclass_C_Statement( C_Statement obj_this) : base(obj_this) { }
 public override void Erase()
 {
 }
}
#endif
}
