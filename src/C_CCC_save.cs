/*
 * Turns compiler data into text lines for a saved form. A constant variable becomes one prefixed
 * "const_…=" line in a string array. Strings are quoted, with special characters written as
 * #codes. A type reference becomes a parenthesised kind-and-name text. C_CCC_save objects hold the
 * class, compiler and current function links plus two integer counters, and are built through New,
 * New_nofields or New_owned. init_class_C_CCC_save sets up this class's None and Dummy objects,
 * whose Noneclass_C_CCC_save methods do nothing or return "".
 */
namespace AL4_project {

using System;
using AL4;

public class C_CCC_save : AL4.AL4_object {
  public static int First_localize_item = 0;
  public static C_CCC_save NoneObj_C_CCC_save;
  public static C_CCC_save DummyObj_C_CCC_save;
  public AL4.Ref_obj F_class;
  public AL4.Ref_obj F_Compiler_;
  public AL4.Ref_obj F_Current_f;
  public int F_Current_st;
  public int F_Current_level;
  public static AL4.FixAStr DATA = new AL4.FixAStr(new string[]{""});
  /// <summary>
  /// Typed view of the inherited write field; New sets it to the object itself, while the None
  /// object's write points at the Dummy object.
  /// </summary>
  public C_CCC_save Write {
    get { return (C_CCC_save)write; }
    set { write = (AL4.AL4_object)value; }
  }
  /// <summary>
  /// The hard link (mode 0) is what callers receive; the weak link uses mode 1. Fields start at
  /// other classes' None objects, so those must already exist.
  /// </summary>
  public static AL4.Ref_obj New() {
    C_CCC_save Result = new C_CCC_save();
    Result.hard_link = new AL4.Ref_obj(Result,0);
    Result.weak_link = new AL4.Ref_obj(Result,1);
    Result.Write = Result;
    Do_init_fields(Result);
    return Result.hard_link;
  }
  public static void Do_init_fields(C_CCC_save Result) {
    Result.F_class = C_Type.NoneObj_C_Type.hard_link;
    Result.F_Compiler_ = C_Compiler.NoneObj_C_Compiler.hard_link;
    Result.F_Current_f = C_Fun.NoneObj_C_Fun.hard_link;
    Result.F_Current_st = 0;
    Result.F_Current_level = 0;
  }
  /// <summary>
  /// Like New, but the hard link uses mode 2 and Do_init_fields is skipped, so reference fields
  /// stay null and integers stay 0.
  /// </summary>
  public static AL4.Ref_obj New_nofields() {
    C_CCC_save Result = new C_CCC_save();
    Result.hard_link = new AL4.Ref_obj(Result,2);
    Result.weak_link = new AL4.Ref_obj(Result,1);
    Result.Write = Result;
    return Result.hard_link;
  }
  /// <summary>
  /// Builds a fully initialised object, then registers it with owner through Owned_by before
  /// returning the hard link.
  /// </summary>
  public static AL4.Ref_obj New_owned(AL4.Ref_obj owner) {
    AL4.Ref_obj Result = C_CCC_save.New();
    Result.Obj.Owned_by(owner);
    return Result;
  }
  public static void init_class_C_CCC_save() {
    NoneObj_C_CCC_save = (C_CCC_save)C_CCC_save.New_nofields().Obj;
    // The None object gets Count -1 and the NONE flag. Its write target is the Dummy object, so
    // Write on None yields Dummy.
    NoneObj_C_CCC_save.hard_link.Count = -1;
    NoneObj_C_CCC_save.Is_NONE_object = true;
    DummyObj_C_CCC_save = (C_CCC_save)C_CCC_save.New_nofields().Obj;
    NoneObj_C_CCC_save.write = DummyObj_C_CCC_save;
    // Both shared objects swap their method table for Noneclass_C_CCC_save, so method calls on
    // them have no effect.
    NoneObj_C_CCC_save.DO = new Noneclass_C_CCC_save(NoneObj_C_CCC_save);
    DummyObj_C_CCC_save.DO = new Noneclass_C_CCC_save(DummyObj_C_CCC_save);
  }
  public override AL4.AL4_object NONE_base_obj() {
    return null;
  }
  public override AL4.Ref_obj NONE_obj_instance() {
    return C_CCC_save.NoneObj_C_CCC_save.hard_link;
  }
  public Methods_C_CCC_save Do {
    get { return (Methods_C_CCC_save)DO; }
  }
  public C_CCC_save() {
    DO = new Methods_C_CCC_save(this);
  }
  // -begin-const-
  // constant: DATA : (FixAStr )
  // DATA = new string[]{""}
  // -end-const-

  // -begin-static-
  // save const: ((X_V : (Ref_obj of Var ) ),
  // 	(X_ccc : (ArrayStr of string ) ),
  // 	(X_Prefix : string ) ) -> ()
  public static void M_save_const(AL4.Ref_obj X_V,AL4.ArrayStr X_ccc,string X_Prefix) {
  try {
    // Kind 3 writes the quoted string value, kind 2 the real, kind 0 the bool. Any other kind
    // writes the int field, e.g. prefix "  " and 5 give "  const_int=5".
    if (((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind == 3) {
      // -position 3587
      X_ccc.Add(X_Prefix + "const_str=" + C_CCC_save.M_quoted_str(((C_Var)X_V.Obj).F_Str_c));
    } else if (((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind == 2) {
      // -position 3668
      X_ccc.Add(X_Prefix + "const_real=" + AL4_system.Str(((C_Var)X_V.Obj).F_Real_c));
    } else if (((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind == 0) {
      // -position 3752
      X_ccc.Add(X_Prefix + "const_bool=" + AL4_system.Str(((C_Var)X_V.Obj).F_Bool_c));
    } else {
      // -position 3832
      X_ccc.Add(X_Prefix + "const_int=" + AL4_system.Str(((C_Var)X_V.Obj).F_Int_c));
    } // if
  } catch (OutOfMemoryException _ex_) {
    // Only OutOfMemoryException is caught; it is reported, and rethrown only when
    // Recursion_counter exceeds 1, otherwise nothing is added.
    AL4_system.Any_exception(_ex_);
    if (AL4_system.Recursion_counter > 1) {
      throw;
    }
  } // try
  }
  public static string M_quoted_str(string X_S) {
  string Result = "";
  bool ft = false;
  int max1725 = 0;
  try {
    // Fast path: with no CR, LF or double quote the text is just wrapped in quotes. A tab alone
    // does not leave this path.
    if ((X_S.IndexOf("".PadLeft(1,'\r'), StringComparison.Ordinal) < 0) && (X_S.IndexOf("".PadLeft(1,'\n'), StringComparison.Ordinal) < 0) && (X_S.IndexOf("".PadLeft(1,'\"'), StringComparison.Ordinal) < 0)) {
      // -position 4325
      Result = "".PadLeft(1,'\"') + X_S + "".PadLeft(1,'\"');
      return Result;
    } // if
    // -position 4422
    Result = "".PadLeft(1,'\"');
    // ft is true while a quoted run is open; the opening quote above already started one.
    ft = true;
    max1725 = X_S.Length - 1;
    for(int loop_counter1 = 0; loop_counter1 <= max1725; loop_counter1++) {
      // Each character uses up one unit of the global activity counter; once it goes below zero,
      // check_long_operation is called.
      if ((--AL4_system.global_activity_counter) < 0) {
        AL4_system.check_long_operation();
      }
      // to_loop_start 1726
      int X_i = loop_counter1;
      // -position 4467
      int stm = -1;
      string Ch = AL4_system.Single_symbol(X_S,X_i);
      // Appending "\0" gives an empty symbol the key '\0', which no case matches. The equality
      // tests then require the symbol to be exactly that one character.
      switch ((Ch+"\0")[0]) { // switch
      case '\n':
      if (Ch == "\n") {
        // -position 4483
        stm = 0;
      }
      break;
      case '\r':
      if (Ch == "\r") {
        // -position 4499
        stm = 0;
      }
      break;
      case '\"':
      if (Ch == "\"") {
        // -position 4531
        stm = 0;
      }
      break;
      case '\t':
      if (Ch == "\t") {
        // -position 4547
        stm = 0;
      }
      break;
      // Vertical tab and form feed leave stm at -1, so they are copied as ordinary characters
      // inside quotes.
      case '\v':
      break;
      case '\f':
      break;
      } // switch
      // stm 0 closes any open run and writes "#" plus the code. Example: "\nx" gives "" then #10,
      // then "x", making ""#10"x". Likewise a"b gives "a"#34"b".
      switch (stm) {
      case 0:
        if (ft) {
          // -position 4622
          ft = false;
          Result = Result + "".PadLeft(1,'\"');
        } // if
        // -position 4681
        Result = Result + "#" + AL4_system.Str(C_String_functions.M_Ord(AL4_system.Single_symbol(X_S,X_i)));
        break;
      default:
        if (ft == false) {
          // -position 4734
          ft = true;
          Result = Result + "".PadLeft(1,'\"');
        } // if
        // -position 4789
        Result = Result + AL4_system.Single_symbol(X_S,X_i);
        break;
      } // switch 2
    } // for_to 1726
    // Closes the last run if it ends in ordinary characters; after a #code nothing more is added.
    if (ft) {
      // -position 4822
      Result = Result + "".PadLeft(1,'\"');
    } // if
    // -position 4875
    return Result;
  } catch (OutOfMemoryException _ex_) {
    AL4_system.Any_exception(_ex_);
    if (AL4_system.Recursion_counter > 1) {
      throw;
    }
  } // try
  // -position 4891
  return "";
  }
  /// <summary>
  /// Result starts as "(" plus the kind's name and a comma. Kind 5 appends the type's whole name.
  /// </summary>
  public static string M_ref_to_type(AL4.Ref_obj X_T) {
  string Result = "";
  try {
    // -position 5671
    Result = "(" + C_Type.Names_E_kind_type[(int)((C_Type)X_T.Obj).F_Kind] + ",";
    // Kind 4 appends base name, "." and own name, then "#" and the position in the base's
    // F_Enums_. Kind 7 does the same with the enclosing class and its F_Structures_. Other kinds
    // add no name and cut the text through AL4_system.Substring with bound Length - 2.
    if (((C_Type)X_T.Obj).F_Kind == 5) {
      // -position 5765
      Result = Result + ((C_Type)X_T.Obj).Do.M_Whole_name();
    } else if (((C_Type)X_T.Obj).F_Kind == 4) {
      // -position 5865
      Result = Result + ((C_Type)((C_Type)X_T.Obj).F_Base_.Obj).Do.M_Whole_name();
      // -position 5962
      Result = Result + "." + ((C_Type)X_T.Obj).Do.M_Whole_name();
      // -position 6057
      Result = Result + "#" + AL4_system.Str(((C_Type)((C_Type)X_T.Obj).F_Base_.Obj).F_Enums_.IndexOf(X_T));
    } else if (((C_Type)X_T.Obj).F_Kind == 7) {
      // -position 6121
      Result = Result + ((C_Type)((C_Type)X_T.Obj).F_In_class_.Obj).Do.M_Whole_name();
      // -position 6222
      Result = Result + "." + ((C_Type)X_T.Obj).Do.M_Whole_name();
      // -position 6317
      Result = Result + "#" + AL4_system.Str(((C_Type)((C_Type)X_T.Obj).F_In_class_.Obj).F_Structures_.IndexOf(X_T));
    } else {
      // -position 6384
      Result = AL4_system.Substring(Result,0,Result.Length - 1 - 1);
    } // if
    // -position 6446
    Result = Result + ")";
    // An OutOfMemoryException that is not rethrown leads to the final return "".
    return Result;
  } catch (OutOfMemoryException _ex_) {
    AL4_system.Any_exception(_ex_);
    if (AL4_system.Recursion_counter > 1) {
      throw;
    }
  } // try
  // -position 6566
  return "";
  }
  // -end-static-

} // class_C_CCC_save
/// <summary>
/// Method table of the None and Dummy objects: every override is empty or returns "", so saving
/// through them produces no output.
/// </summary>
public class Noneclass_C_CCC_save:Methods_C_CCC_save {
  // none_class
  public Noneclass_C_CCC_save(C_CCC_save obj_this) : base(obj_this) {
  }
  public override void Erase() {
  }
  public override void M_Save_ccc(AL4.Ref_obj X_C,string X_Add_ext) {
  }
  public override void M_save_block(AL4.ArrayObjHard X_B,AL4.ArrayStr X_ccc,string X_Prefix,int X_level) {
  }
  public override void M_save_expr(string X_Name,AL4.Ref_obj X_E,AL4.ArrayStr X_ccc,string X_Prefix) {
  }
  public override string M_ref_to_fun(AL4.Ref_obj X_F) {
  return "";
  }
  public override string M_ref_to_var(AL4.Ref_obj X_V) {
  return "";
  }
} // class Noneclass_C_CCC_save
} // namespace AL4_project
