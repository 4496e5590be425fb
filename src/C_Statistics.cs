/*
 * Prints compile timing and executable size to the console for a compiler object, inside an
 * AL4_object class that holds no fields of its own. New and New_nofields build an instance, give
 * it hard and weak Ref_obj links back to itself and point Write at the instance itself.
 * init_class_C_Statistics must run before NONE_obj_instance is called, because that method reads
 * the hard link of the none object it creates. M_Statistics_show reads start and finish times from
 * the C_Compiler behind its argument and prints each difference as seconds with three millisecond
 * digits. It releases its two temporary structures in the finally block.
 */
using AL4;


namespace AL4_project 
 {public class C_Statistics:AL4_object
 {

 public C_Statistics Write { get{return (C_Statistics)write;} 
                          set{write=value;} }

 public static Ref_obj New()
   {

   C_Statistics New = new C_Statistics();
   New.hard_link = new Ref_obj(New,0);
   New.weak_link = new Ref_obj(New,1);
   New.Write = New;
   Do_init_fields(New);

   return New.hard_link;
   }
 public static void Do_init_fields(C_Statistics Result)
   {








   }

 public static Ref_obj New_nofields()
   {
   C_Statistics New = new C_Statistics();
   New.hard_link = new Ref_obj(New,2);
   New.weak_link = new Ref_obj(New,1);
   New.Write = New;

   return New.hard_link;
   }

 /// <summary>
 /// Builds a fully initialised object through New, then registers the owner through Owned_by before
 /// handing back the hard link.
 /// </summary>
 public static Ref_obj New_owned(Ref_obj owner)
    {
    Ref_obj Result = New();
    Result.Obj.Owned_by(owner);
    return Result;
    }

   public static int First_localize_item=0;
   public static C_Statistics NoneObj_C_Statistics;
   public static C_Statistics DummyObj_C_Statistics;
   public static FixAStr DATA = new FixAStr(new string[]{""});

   public static void init_class_C_Statistics()
   {
   // The none object is marked with a hard-link count of -1 and with Is_NONE_object.
   NoneObj_C_Statistics = (C_Statistics)New_nofields().Obj;
   NoneObj_C_Statistics.hard_link.Count = -1;
   NoneObj_C_Statistics.Is_NONE_object = true;
   DummyObj_C_Statistics = (C_Statistics)New_nofields().Obj;
   // Because the Write getter casts the write field, writes made through Write on the none object
   // reach the dummy object instead.
   NoneObj_C_Statistics.write = DummyObj_C_Statistics;

   // Both shared objects get method sets whose Erase override is empty.
   NoneObj_C_Statistics.DO = new Noneclass_C_Statistics(NoneObj_C_Statistics);
   DummyObj_C_Statistics.DO = new Noneclass_C_Statistics(DummyObj_C_Statistics);

   }

   public override AL4_object NONE_base_obj()
   {return null;}
   public override Ref_obj NONE_obj_instance()
   {return NoneObj_C_Statistics.hard_link;}

 public Methods_C_Statistics Do
  {get{return (Methods_C_Statistics)DO;}}

 public C_Statistics()
  {
  DO = new Methods_C_Statistics(this);
  }

  //Module: C_Statistics / Obtaining statistics

  public static void M_Statistics_show(Ref_obj X_C )
  {Ref_obj F_Finish_time = C_Date_time.St_date_time.New();
  int F_Diff1;int F_Diff2;Ref_obj F_File_detail = C_File_path.St_file_detail.New();double F_Exec_size;

  try
  {
  // Works on a clone of the finish time, so this local owns its own copy and can release it in
  // finally.
  Object_assign_hard(ref F_Finish_time,((Structure_any)((C_Compiler)X_C.Obj).F_Time_finished.Obj).Clone().Obj);

  // Elapsed milliseconds since F_Time_start0, converted to int; for example, 12345 ms is later
  // split by 1000 into 12 and a remainder of 345, which goes to M_StrZ with width 3.
  F_Diff1 = AL4_system.RealAsInt(C_Date_time.M_Milliseconds_diff(F_Finish_time,((C_Compiler)X_C.Obj).F_Time_start0));

  F_Diff2 = AL4_system.RealAsInt(C_Date_time.M_Milliseconds_diff(F_Finish_time,((C_Compiler)X_C.Obj).F_Time_start1));



  C_Console.M_Console_colors(15,2);

  // A negative difference means the finish time lies before the start, so that line is skipped.
  if(F_Diff1 >= 0)
    {AL4_system.Write("Total time compiling and testing: "+AL4_system.Str(AL4_system.Safe_div_int(F_Diff1,1000))+"."+C_Compiler.M_StrZ(AL4_system.Safe_rest(F_Diff1,1000),3)+" sec"+(char)13+(char)10);
    }

  // The build-only line also needs F_Time_start1 to be set rather than none.
  if(F_Diff2 >= 0 && !AL4_system.Is_none(((C_Compiler)X_C.Obj).F_Time_start1))
    {AL4_system.Write("Time compiling and building only: "+AL4_system.Str(AL4_system.Safe_div_int(F_Diff2,1000))+"."+C_Compiler.M_StrZ(AL4_system.Safe_rest(F_Diff2,1000),3)+" sec"+(char)13+(char)10);
    }

  Object_assign_hard(ref  F_File_detail,C_File_path.M_File_detail(((C_Compiler)X_C.Obj).F_Executable).Obj);

  F_Exec_size = ((C_File_path.St_file_detail)F_File_detail.Obj).f_Size;

  // A size of zero or less prints nothing.
  if(F_Exec_size > 0)
    {AL4_system.Write("Size of executable: "+C_File_path.M_Format_size(F_Exec_size)+(char)13+(char)10);}


   // Restores the console colours, taking the background from the compiler's F_Back_color.
   C_Console.M_Console_colors(7,((C_Compiler)X_C.Obj).F_Back_color);

  }//of_try
  finally
    {F_Finish_time.Ref_dec_hard();F_File_detail.Ref_dec_hard();}
  }//of_method M_Statistics_show

  /*
   Module: C_Statistics public static
   Class: C_Statistics

   Parent class: AL4_object, Parent modul: .
   
   Class C_Statistics Methods:
Flow 	method public static M_Statistics_show

 */
  
  
  
  
  }//of class C_Statistics
  
  
  
  
  
  
  
 public class Noneclass_C_Statistics:Methods_C_Statistics
    {
    public Noneclass_C_Statistics(C_Statistics obj_this ):base(obj_this)
      {}

    public override void Erase()
      {}
    }//of Noneclass_C_Statistics
  
 } //of namespace AL4_project
