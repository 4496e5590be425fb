/*
 * Keeps a text file of classes whose tests passed, and compares each entry with a fresh hash and
 * length of the class source, so a class is tested again only after its source changes. Every
 * static entry point opens a new C_Testing through M_open, which builds the path under the
 * compiler destination and loads the records in CONSTRUCT. Each entry point then releases that
 * object in a finally block. M_Testing_done and M_Testing_failed both delete every record of the
 * class name before saving, so a passed class ends with exactly one record; M_Class_needs_testing
 * and M_Need_any_tests only read.
 */
using System;
using AL4;

namespace AL4_project {
  // {Testing}: decides which classes need their tests run, and remembers which passed.
  // A class needs testing when it has something to test and its source changed since it last passed:
  // the record of each tested class ("<final name> <hash> <size> <percent>") is kept in
  // <destination>TEST$/Testing_done.txt.
  public class C_Testing : AL4_object {
    public static int First_localize_item;
    public new Methods_C_Testing Do {
      get { return (Methods_C_Testing) base.DO; }
    }
    public static C_Testing NoneObj_C_Testing;
    public static C_Testing DummyObj_C_Testing;
    public Ref_obj F_Compiler_;
    public string F_Path = "";
    public DynAStr F_Records;
    public new C_Testing Write {
      get { return (C_Testing) base.write; }
      set { base.write = value; }
    }

    /// <summary>
    /// Creates an instance whose fields are set by Do_init_fields and returns its hard link;
    /// New_nofields skips that step, so F_Records stays null there.
    /// </summary>
    public static Ref_obj New() {
      C_Testing Result = new C_Testing();
      Result.hard_link = new Ref_obj(Result, 0);
      Result.weak_link= new Ref_obj(Result, 1);
      Result.Write = Result;
      Do_init_fields(Result);
      return Result.hard_link;
    }

    public C_Testing() : base() {
      DO = new Methods_C_Testing(this);
    }

    public static void Do_init_fields(C_Testing Result) {
      Result.F_Compiler_ = C_Compiler.NoneObj_C_Compiler.weak_link;
      Result.F_Path = "";
      Result.F_Records = new DynAStr();
    }
    public static Ref_obj New_nofields() {
      C_Testing Result = new C_Testing();
      Result.hard_link = new Ref_obj(Result, 2);
      Result.weak_link= new Ref_obj(Result, 1);
      Result.Write = Result;
      return Result.hard_link;
    }

    public static Ref_obj New_owned(Ref_obj owner) {
      Ref_obj Result = New();
      Result.Obj.Owned_by(owner);
      return Result;
    }

    public static void init_class_C_Testing() {
      // The NONE instance is built without fields and marked as NONE, and its write is redirected
      // to a separate dummy, so writes made through it land on the dummy. Both get Noneclass
      // methods, whose M_find gives -1 and whose M_forget and M_save do nothing.
      C_Testing.NoneObj_C_Testing = (C_Testing) New_nofields().Obj;
      C_Testing.NoneObj_C_Testing.hard_link.Count = -1;
      C_Testing.NoneObj_C_Testing.Is_NONE_object = true;
      C_Testing.DummyObj_C_Testing = (C_Testing) New_nofields().Obj;
      C_Testing.NoneObj_C_Testing.write = C_Testing.DummyObj_C_Testing;
      C_Testing.NoneObj_C_Testing.DO = new Noneclass_C_Testing(C_Testing.NoneObj_C_Testing);
      C_Testing.DummyObj_C_Testing.DO = new Noneclass_C_Testing(C_Testing.DummyObj_C_Testing);
    }
    public override AL4_object NONE_base_obj() {
      return null;
    }
    public override Ref_obj NONE_obj_instance() {
      return C_Testing.NoneObj_C_Testing.hard_link;
    }
    // the records of the compiler X_Compiler, loaded by CONSTRUCT
    static Ref_obj M_open(Ref_obj X_Compiler) {
      Ref_obj Result = New();
      // The last character of the slashed destination is taken as the separator, so this relies on
      // a non-empty result: "out/" becomes "out/TEST$/", and a destination already ending in
      // "TEST$/" is kept as is.
      string L_Dst = C_String_functions.M_Trailing_slash(((C_Compiler) X_Compiler.Obj).F_Destination);
      if (!L_Dst.EndsWith("TEST$" + L_Dst.Substring(L_Dst.Length - 1))) {
        L_Dst = L_Dst + "TEST$" + L_Dst.Substring(L_Dst.Length - 1);
      }
      // F_Path must be set before CONSTRUCT, because CONSTRUCT loads the records from it; a
      // missing file leaves F_Records empty.
      AL4_object.Object_assign_weak(ref ((C_Testing) Result.Obj.write).F_Compiler_, X_Compiler.Obj);
      ((C_Testing) Result.Obj.write).F_Path = L_Dst + "Testing_done.txt";
      ((C_Testing) Result.Obj).Do.CONSTRUCT();
      return Result;
    }
    public static bool M_Need_any_tests(Ref_obj X_Compiler) {
      // A defined name containing "$ALLTESTS" forces testing without looking at any class;
      // otherwise the loop stops at the first class that needs it.
      if (((C_Compiler) X_Compiler.Obj).F_Defined_name.Contains("$ALLTESTS")) {
        return true;
      }
      for (int L_I = 0; L_I < ((C_Compiler) X_Compiler.Obj).F_All_classes.Count; L_I++) {
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
          AL4_system.check_long_operation();
        }
        if (M_Class_needs_testing(((C_Compiler) X_Compiler.Obj).F_All_classes.get_obj(L_I))) {
          return true;
        }
      }
      return false;
    }
    public static int M_Int(string X_S) {
      int Result = 0;
      // TryParse sets Result to 0 when the text is not a whole number, so "12x" or "" gives 0.
      int.TryParse(X_S, out Result);
      return Result;
    }
    // a class has something to test when it is not UNTESTED or has TESTs
    public static bool M_Class_needs_testing(Ref_obj X_Class) {
      // Modifier flag 8 with an empty F_Test list means there is nothing to test; any other class
      // needs testing unless its current record is found.
      if (((C_Type) X_Class.Obj).F_Modifiers.get_bool(8) && ((C_Type) X_Class.Obj).F_Test.Count == 0) {
        return false;
      }
      Ref_obj L_T = M_open(((C_Type) X_Class.Obj).Do.M_comp());
      try {
        return ((C_Testing) L_T.Obj).Do.M_find(X_Class) < 0;
      }
      finally {
        L_T.Ref_dec_hard();
      }
    }
    // "<final name> <hash> <size> ": the start of the record of X_Class as its source stands now
    public static string M_record_of(Ref_obj X_Class) {
      // The trailing space closes the size, so a size of 56 does not match a stored 567; the hash
      // and the size each load the source file separately.
      return ((C_Type) X_Class.Obj).F_Final_name + " " + AL4_system.Str(M_hash_calc(X_Class)) + " " + AL4_system.Str(M_size_calc(X_Class)) + " ";
    }
    // hash of the class source text
    public static int M_hash_calc(Ref_obj X_Class) {
      // The source is loaded as lines rejoined with CR LF, so hash and size stay the same when
      // only the line ends change between LF and CR LF, or when one final line end is added or
      // removed.
      return C_Calc_hash.M_Calc_hash32(C_Text_file.M_Load_text(((C_Type) X_Class.Obj).F_Path));
    }
    // size of the class source text, in characters
    public static int M_size_calc(Ref_obj X_Class) {
      return C_Text_file.M_Load_text(((C_Type) X_Class.Obj).F_Path).Length;
    }
    // a class is recorded only when its tests passed: no error was reported while they were analysed
    public static void M_Testing_done(Ref_obj X_Class, double X_Percent) {
      // Any error counted by the class's compiler turns the pass into a failure, which only drops
      // the old record.
      if (((C_Compiler) ((C_Type) X_Class.Obj).Do.M_comp().Obj).F_Errors_count > 0) {
        M_Testing_failed(X_Class);
        return;
      }
      // Old records with the same final name are removed first, then "Foo 1234 567 " followed by
      // the percent text is appended and the whole file is rewritten.
      Ref_obj L_T = M_open(((C_Type) X_Class.Obj).Do.M_comp());
      try {
        ((C_Testing) L_T.Obj).Do.M_forget(X_Class);
        ((C_Testing) L_T.Obj).F_Records.Add(M_record_of(X_Class) + AL4_system.Str(X_Percent));
        ((C_Testing) L_T.Obj).Do.M_save();
      }
      finally {
        L_T.Ref_dec_hard();
      }
    }
    public static void M_Testing_failed(Ref_obj X_Class) {
      // Dropping the record makes M_find miss it, so the class needs testing on the next check
      // even if its source is unchanged.
      Ref_obj L_T = M_open(((C_Type) X_Class.Obj).Do.M_comp());
      try {
        ((C_Testing) L_T.Obj).Do.M_forget(X_Class);
        ((C_Testing) L_T.Obj).Do.M_save();
      }
      finally {
        L_T.Ref_dec_hard();
      }
    }

    static C_Testing() {
      AL4_project.C_Testing.First_localize_item = 0;
      AL4_project.C_Testing.DATA = new FixAStr(new string[] {""});
    }

    public static FixAStr DATA;
  }

  public class Methods_C_Testing : Methods_AL4_object {
    public C_Testing THIS { get { return (C_Testing) This_obj; } }
    public Methods_C_Testing(C_Testing obj_this) { This_obj = obj_this; }
    public Methods_C_Testing() { }
    public override void CONSTRUCT() {
      base.CONSTRUCT();
      C_Text_file.M_Text_load(THIS.F_Path, THIS.F_Records);
    }
    public override void DESTRUCT() {
      // The compiler link is pointed back at the NONE compiler and the records are emptied before
      // the base DESTRUCT runs.
      AL4_object.Object_assign_weak(ref THIS.F_Compiler_, C_Compiler.NoneObj_C_Compiler);
      THIS.F_Records.Clear();
      base.DESTRUCT();
    }
    // index of the record of X_Class with its source unchanged, or -1
    public virtual int M_find(Ref_obj X_Class) {
      string L_Rec = C_Testing.M_record_of(X_Class);
      for (int L_I = 0; L_I < THIS.F_Records.Count; L_I++) {
        // This is a prefix match on name, hash and size: "Foo 1234 567 80" matches the current
        // "Foo 1234 567 " whatever its percent, while an edit that changes the hash or the size
        // gives -1.
        if (THIS.F_Records.get_str(L_I).StartsWith(L_Rec)) {
          return L_I;
        }
      }
      return -1;
    }
    public virtual void M_forget(Ref_obj X_Class) {
      // The loop runs from the end, so a deletion does not shift entries still to be checked. The
      // trailing space keeps "Foo" from removing "FooBar" records, and every "Foo" record goes,
      // whatever its hash.
      for (int L_I = THIS.F_Records.Count - 1; L_I >= 0; L_I--) {
        if (THIS.F_Records.get_str(L_I).StartsWith(((C_Type) X_Class.Obj).F_Final_name + " ")) {
          THIS.F_Records.Delete(L_I);
        }
      }
    }
    public virtual void M_save() {
      // The list replaces the file, written as UTF-8 without a byte order mark and with CR LF line
      // ends.
      C_Text_file.M_Text_save(THIS.F_Path, THIS.F_Records);
    }
  }

  public class Noneclass_C_Testing : Methods_C_Testing {
    public Noneclass_C_Testing(C_Testing obj_this) : base(obj_this) {}
    public override void Erase() {
    }
    public override int M_find(Ref_obj X_Class) {
      return -1;
    }
    public override void M_forget(Ref_obj X_Class) {
    }
    public override void M_save() {
    }
  }
}
