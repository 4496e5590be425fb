using System;
using AL4;

namespace AL4_project {
  public class Methods_C_Translation : Methods_AL4_object {
    public C_Translation THIS { get { return (C_Translation) This_obj; } }
    public Methods_C_Translation(C_Translation obj_this) { This_obj = obj_this; }
    public Methods_C_Translation() { }
    public virtual void M_execute() { }
    public virtual bool M_has_special_symbols(string X_S) { return false; }
    public virtual void M_Fill_dictionary_keywords() { }
    public virtual void M_Fill_dictionary_modifiers() { }
    public virtual void M_check_duplicated_keywords() { }
    public virtual void M_check_duplicated_1_keyword(string X_Keyw, int X_Index) { }
    public virtual void M_check_duplicated_2_keyword(string X_Keyw) { }
    public virtual void M_Expand_dictionary() { }
    public virtual string M_translate_line(string X_S) { return X_S; }
    public virtual int M_find_letter_or_QU(string X_S, int X_Pos) { return 0; }
    public virtual int M_find_end_of_ident(string X_S, int X_Pos) { return 0; }
    public virtual int M_find_2_words_keyword(string X_Key1, string X_Key2) { return -1; }
    public virtual int M_find_special_symbol(string X_S, int X_Pos) { return -1; }
    public virtual int M_find_function_call(string X_Name) { return -1; }
  }
}
