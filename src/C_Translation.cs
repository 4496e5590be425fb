/*
 * Holds the keyword translation state for one text parser. The static M_Translate_class_from runs
 * a whole pass: it marks the parser as translated, localizes strings, builds a C_Translation bound
 * to the parser, runs CONSTRUCT then M_execute, strips comments, and saves the parser source to a
 * ".canonical" file. It then reads the paired canonical and national keyword lists to set the
 * parser's DUMMY and TEMP words. Instances come from New, which sets up the hard and weak links
 * and the field defaults. init_class_C_Translation must run first to create the NONE and dummy
 * sentinels, whose Noneclass method table turns every call into a no-op.
 */
using System;
using AL4;

namespace AL4_project {
  public class C_Translation : AL4_object {
    public static int First_localize_item;
    /// <summary>
    /// Gives the method table stored in base.DO; on the two sentinels this is a
    /// Noneclass_C_Translation.
    /// </summary>
    public new Methods_C_Translation Do {
      get { return (Methods_C_Translation) base.DO; }
    }
    /// <summary>
    /// Created by init_class_C_Translation and used as the empty value of C_Translation references,
    /// such as the starting value of the local in M_Translate_class_from.
    /// </summary>
    public static C_Translation NoneObj_C_Translation;
    public static C_Translation DummyObj_C_Translation;
    /// <summary>
    /// Starts as the parser class's NONE object and is bound to the parser being translated in
    /// M_Translate_class_from.
    /// </summary>
    public Ref_obj F_Parse;
    /// <summary>
    /// National and canonical keywords are paired by index: M_Translate_class_from reads both lists
    /// at the same position.
    /// </summary>
    public DynAStr F_National_keyw;
    public DynAStr F_Canonical_keyw;
    public DynABool F_Having_spaces;
    public DynABool F_Having_special_symbols;
    public string F_Special_symbols = "";
    public int F_Start_check;
    public string F_Source_k = "";
    public int F_Source_i;
    public int F_national_keyw_index;
    public string F_variant_looking = "";
    public int F_variant_index;
    /// <summary>
    /// Writes go through this link; for the NONE sentinel it points at DummyObj, so a write aimed
    /// at NONE lands on the dummy.
    /// </summary>
    public new C_Translation Write {
      get { return (C_Translation) base.write; }
      set { base.write = value; }
    }
    
    /// <summary>
    /// Builds a working instance: it creates the hard and weak links, points Write at the object
    /// itself, sets the field defaults, and returns the hard link.
    /// </summary>
    public static Ref_obj New() {
      C_Translation Result = new C_Translation();
      Result.hard_link = new Ref_obj(Result, 0);
      Result.weak_link= new Ref_obj(Result, 1);
      Result.Write = Result;
      Do_init_fields(Result);
      return Result.hard_link;
    }
    
    public C_Translation() : base() {
      DO = new Methods_C_Translation(this);
      
    }
    
    /// <summary>
    /// F_Parse is read from C_Text_parser's NONE object, so that class must be initialized before
    /// this runs.
    /// </summary>
    public static void Do_init_fields(C_Translation Result) {
      Result.F_Parse = AL4_project.C_Text_parser.NoneObj_C_Text_parser.hard_link;
      Result.F_National_keyw = new DynAStr();
      Result.F_Canonical_keyw = new DynAStr();
      Result.F_Having_spaces = new DynABool();
      Result.F_Having_special_symbols = new DynABool();
      Result.F_Special_symbols = ""; // C_Translation.C_Translation.Special_symbols'Initial_value = ""
      Result.F_Start_check = 0; // C_Translation.C_Translation.Start_check'Initial_value = 0
      Result.F_Source_k = ""; // C_Translation.C_Translation.Source_k'Initial_value = ""
      Result.F_Source_i = 0; // C_Translation.C_Translation.Source_i'Initial_value = 0
      Result.F_national_keyw_index = 0; // C_Translation.C_Translation.national_keyw_index'Initial_value = 0
      Result.F_variant_looking = ""; // C_Translation.C_Translation.variant_looking'Initial_value = ""
      Result.F_variant_index = 0; // C_Translation.C_Translation.variant_index'Initial_value = 0
    }
    /// <summary>
    /// Skips Do_init_fields and gives the hard link 2 instead of 0; it is used here only to build
    /// the sentinels.
    /// </summary>
    public static Ref_obj New_nofields() {
      C_Translation Result = new C_Translation();
      Result.hard_link = new Ref_obj(Result, 2);
      Result.weak_link= new Ref_obj(Result, 1);
      Result.Write = Result;
      return Result.hard_link;
    }
    
    /// <summary>
    /// Same as New, but also registers the new object as owned by owner.
    /// </summary>
    public static Ref_obj New_owned(Ref_obj owner) {
      Ref_obj Result = New();
      Result.Obj.Owned_by(owner);
      return Result;
    }
    
    /// <summary>
    /// Sets the NONE sentinel's hard link count to -1, flags it as NONE, and gives both sentinels
    /// the no-op method table.
    /// </summary>
    public static void init_class_C_Translation() {
      C_Translation.NoneObj_C_Translation = (C_Translation) New_nofields().Obj;
      C_Translation.NoneObj_C_Translation.hard_link.Count = -1;
      C_Translation.NoneObj_C_Translation.Is_NONE_object = true;
      C_Translation.DummyObj_C_Translation = (C_Translation) New_nofields().Obj;
      C_Translation.NoneObj_C_Translation.write = C_Translation.DummyObj_C_Translation;
      C_Translation.NoneObj_C_Translation.DO = new Noneclass_C_Translation(C_Translation.NoneObj_C_Translation);
      C_Translation.DummyObj_C_Translation.DO = new Noneclass_C_Translation(C_Translation.DummyObj_C_Translation);
    }
    public override AL4_object NONE_base_obj() {
      return null;
    }
    public override Ref_obj NONE_obj_instance() {
      return C_Translation.NoneObj_C_Translation.hard_link;
    }
    /// <summary>
    /// Returns at once if X_P is already translated. The flag is set before any other work, so a
    /// second call on the same parser does nothing even if this pass throws.
    /// </summary>
    public static void M_Translate_class_from(string X_Lang, Ref_obj X_P, bool X_Write) {
      Ref_obj L_T = C_Translation.NoneObj_C_Translation.hard_link;
      Ref_obj L_Tf = AL4_project.C_Text_file.NoneObj_C_Text_file.hard_link;
      string L_Cc = "";
      try {
        if (((C_Text_parser) X_P.Obj).F_Translated) {
          return;
        }
        ((C_Text_parser) X_P.Obj.write).F_Translated = true;
        C_Localize_str.M_Localize(X_Lang, "K", X_Write);
        ((C_Text_parser) X_P.Obj.write).F_Language_keyw = X_Lang;
        // The finally block releases both locals, including on the early return, when they still
        // hold the NONE links.
        AL4_object.Object_assign_hard(ref L_T, New().Obj);
        AL4_object.Object_assign_hard(ref ((C_Translation) L_T.Obj.write).F_Parse, X_P.Obj);
        ((C_Translation)L_T.Obj).Do.CONSTRUCT();
        ((C_Translation) L_T.Obj).Do.M_execute();
        ((C_Text_parser) X_P.Obj).Do.M_Remove_comments();
        int L_I, L_J, L_Mi;
        string L_Mt;
        AL4_system.Write("saving canonical to: " + ((C_Text_parser) X_P.Obj).F_Full_path + ".canonical" + "\r" + "\n");
        AL4_object.Object_assign_hard(ref L_Tf, AL4_project.C_Text_file.New().Obj);
        ((AL4_project.C_Text_file) L_Tf.Obj.write).F_Path = ((C_Text_parser) X_P.Obj).F_Full_path + ".canonical";
        ((AL4_project.C_Text_file) L_Tf.Obj).Do.M_Save(((C_Text_parser) X_P.Obj).F_Source);
        // Walks every canonical keyword and matches it against DUMMY and TEMP. If one keyword
        // occurs more than once, the last occurrence decides the word.
        L_I = ((C_Translation) L_T.Obj).F_Canonical_keyw.Count;
        {
          L_J = 0;
          while(true) {
            if(L_J == L_I) {
              break;
            }
            L_Cc = ((C_Translation) L_T.Obj).F_Canonical_keyw.get_str(L_J);
            // Each loop here lowers the shared activity counter and calls check_long_operation
            // once it drops below zero.
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
              AL4_system.check_long_operation();
            }
            // Maps the string to an index first, then acts on that index. Example: canonical
            // "TEMP" at index 3 gives L_Mi = 1, and F_Temp_word gets national entry 3.
            L_Mi = -1;
            L_Mt = L_Cc;
            switch(L_Mt) {
              case "DUMMY":
                L_Mi = 0;
                break;
              case "TEMP":
                L_Mi = 1;
                break;
            }
            switch(L_Mi) {
              case 0 :
                ((C_Text_parser) X_P.Obj.write).F_Dummy_word = ((C_Translation) L_T.Obj).F_National_keyw.get_str(L_J);
                break;
              case 1 :
                ((C_Text_parser) X_P.Obj.write).F_Temp_word = ((C_Translation) L_T.Obj).F_National_keyw.get_str(L_J);
                break;
            }
            ++L_J;
          }
        }
      }
      finally {
        L_T.Ref_dec_hard();
        L_Tf.Ref_dec_hard();
      }
    }
    /// <summary>
    /// Checks only the first symbol. The result is true when its ordinal is at least 1280, or when
    /// it equals its own M_Upper result. Example: "A" gives true and "a" gives false.
    /// </summary>
    public static bool M_Is_uppercase(string X_Letter) {
      bool Result = false;
      if(C_String_functions.M_Ord(AL4_system.Single_symbol(X_Letter, 0)) >= 1280 || AL4_system.Single_symbol(X_Letter, 0) == (C_String_functions.M_Upper(AL4_system.Single_symbol(X_Letter, 0)))) {
        Result = true;
      }
      return Result;
    }
    /// <summary>
    /// Returns the index of the first symbol at or after X_Pos that is not a space or tab, or
    /// X_S.Length if there is none. Example: ("  ab", 0) gives 2, ("   ", 0) gives 3, and an X_Pos
    /// past the end gives the length.
    /// </summary>
    public static int M_skip_spaces(string X_S, int X_Pos) {
      int Result = 0;
      int L_I, L_J;
      L_I = X_Pos;
      L_J = (X_S.Length -1);
      {
        L_I = L_I;
        while(L_I <= L_J) {
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
            AL4_system.check_long_operation();
          }
          if(!(" " + '\t').Contains(AL4_system.Single_symbol(X_S, L_I))) {
            Result = L_I;
            return Result;
          }
          ++L_I;
        }
      }
      Result = X_S.Length;
      return Result;
    }
    /// <summary>
    /// Returns the first index at or after X_Pos whose single symbol equals X_Sym, or X_S.Length
    /// when none matches. Example: ("a=b", 0, "=") gives 1.
    /// </summary>
    public static int M_find_symbol(string X_S, int X_Pos, string X_Sym) {
      int Result = 0;
      int L_I, L_J;
      L_I = X_Pos;
      L_J = (X_S.Length -1);
      {
        L_I = L_I;
        while(L_I <= L_J) {
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
            AL4_system.check_long_operation();
          }
          if(X_Sym == AL4_system.Single_symbol(X_S, L_I)) {
            Result = L_I;
            return Result;
          }
          ++L_I;
        }
      }
      Result = X_S.Length;
      return Result;
    }
    
    /// <summary>
    /// Runs once before the class is first used and sets the static localize start and the DATA
    /// table.
    /// </summary>
    static C_Translation() {
      #region Header initializers
      AL4_project.C_Translation.First_localize_item = 939;
      AL4_project.C_Translation.DATA = new FixAStr(new string[] {""});
      #endregion
    }
    
    public static FixAStr DATA;
  }
  
  /// <summary>
  /// Method table for the sentinels: procedures do nothing, string results are "", integer results
  /// are 0 and the boolean check is false.
  /// </summary>
  public class Noneclass_C_Translation : Methods_C_Translation {
    public Noneclass_C_Translation(C_Translation obj_this) : base(obj_this) {}
    public override void Erase() {
      }
    public override void M_execute() {
      }
    public override bool M_has_special_symbols(string X_S) {
      return false;
    }
    public override void M_Fill_dictionary_keywords() {
      }
    public override void M_Fill_dictionary_modifiers() {
      }
    public override void M_check_duplicated_keywords() {
      }
    public override void M_check_duplicated_1_keyword(string X_Keyw, int X_Index) {
      }
    public override void M_check_duplicated_2_keyword(string X_Keyw) {
      }
    public override void M_Expand_dictionary() {
      }
    public override string M_translate_line(string X_S) {
      return "";
    }
    public override int M_find_letter_or_QU(string X_S, int X_Pos) {
      return 0;
    }
    public override int M_find_end_of_ident(string X_S, int X_Pos) {
      return 0;
    }
    public override int M_find_2_words_keyword(string X_Key1, string X_Key2) {
      return 0;
    }
    public override int M_find_special_symbol(string X_S, int X_Pos) {
      return 0;
    }
    public override int M_find_function_call(string X_Name) {
      return 0;
    }
  }
}
