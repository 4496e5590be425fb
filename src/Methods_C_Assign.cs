using AL4;
namespace AL4_project
{
#if LEFT_OUT_DUPLICATE
public class C_Assign : C_Statement
{
 public static int First_localize_item = 0;
 public C_Assign Write { get { return (C_Assign)write; } set { write = value; } }
 //--------------
 public static Ref_obj New ()
 {
  var result = new C_Assign();
  result.hard_link = new Ref_obj(result,0);
  result.weak_link = new Ref_obj(result,1);
  result.Write = result;
  Do_init_fields(result);
  return result.hard_link;
 }
 public static void Do_init_fields(C_Assign Result)
 {
  C_Statement.Do_init_fields(Result);
  Result.F_Dest = C_Expr.NoneObj_C_Expr.hard_link;
  Result.F_Source = C_Expr.NoneObj_C_Expr.hard_link;
  Result.F_BC_operation = 0;
  Result.F_Assign_operator = 0;
  Result.F_Back_ = C_Statement.NoneObj_C_Statement.hard_link;
  Result.F_Break_level = 0;
  Result.F_After_native = 0;
 }
 public static Ref_obj New_nofields  ()
 {
  var result = new C_Assign();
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
 public static C_Assign NoneObj_C_Assign;
 public static C_Assign DummyObj_C_Assign;
 public static void init_class_C_Assign()
 {
  NoneObj_C_Assign = (C_Assign)New_nofields().Obj;
  NoneObj_C_Assign.hard_link.Count = -1;
  NoneObj_C_Assign.Is_NONE_object = true;
  DummyObj_C_Assign = (C_Assign)New_nofields().Obj;
  NoneObj_C_Assign.write = DummyObj_C_Assign;
  NoneObj_C_Assign.DO = new Noneclass_C_Assign(NoneObj_C_Assign);
  DummyObj_C_Assign.DO = new Noneclass_C_Assign(DummyObj_C_Assign);
 }
 public Ref_obj F_Dest;
 public Ref_obj F_Source;
 public byte F_BC_operation;
 public byte F_Assign_operator;
 public Ref_obj F_Back_;
 public int F_Break_level;
 public int F_After_native;
 public Methods_C_Assign Do { get { return (Methods_C_Assign)DO; }  }
 public C_Assign() {DO = new Methods_C_Assign(this); }
}
#endif
//--------------------------------------------------------------------
public class Methods_C_Assign : Methods_C_Statement
{
 public C_Assign THIS { get { return (C_Assign)This_obj; } }
 public Methods_C_Assign ( C_Assign obj_this) { This_obj = obj_this; }
 public Methods_C_Assign () { }
 public override void DESTRUCT()
 {
 try {
 } // try
 finally { AL4_object.Object_assign_hard(ref  THIS.F_Dest,C_Expr.NoneObj_C_Expr); AL4_object.Object_assign_hard(ref  THIS.F_Source,C_Expr.NoneObj_C_Expr); AL4_object.Object_assign_weak(ref  THIS.F_Back_,C_Statement.NoneObj_C_Statement); base.DESTRUCT();}
 }
}
//--------------------------------------------------------------------
#if LEFT_OUT_DUPLICATE

public class Noneclass_C_Assign : Methods_C_Assign
{
 public Noneclass_C_Assign( C_Assign obj_this) : base(obj_this) { }
 public override void Erase()
 {
 }
}
#endif
}
