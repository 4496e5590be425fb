/*
 * Translates source lines written with national keywords into canonical AL-IV keywords.
 * Construction fills the four parallel lists F_National_keyw, F_Canonical_keyw, F_Having_spaces
 * and F_Having_special_symbols by comparing the current localization table with the canonical
 * snapshot, checks each entry, splits "A|B" variants and looks for clashes; index i of every list
 * describes the same entry, so every change must keep them aligned. M_execute then rewrites the
 * parser's F_Source in place from F_Start_check on, each line through M_translate_line, which
 * walks the line left to right choosing between symbol keywords, quoted text, comments,
 * identifiers and single characters.
 */
using System;
using AL4;

namespace AL4_project {
  // {Translation}: the source of F_Parse is written with national keywords (K-keys of a *_xx.lng file,
  // loaded into AL4_system.Localize_str by C_Localize_str.M_Localize(lang, "K", ...)); execute turns each
  // line into canonical AL-IV.
  public class Methods_C_Translation : Methods_AL4_object {
    // the canonical keywords, as built in
    static readonly string[] Canonical_strings = (string[]) AL4_system.Localize_str.Clone();
    /// <summary>
    /// Matching snapshot of the entry names, used by M_fill to find the keyword and modifier
    /// sections and to pick the K-entries.
    /// </summary>
    static readonly string[] Canonical_names = (string[]) AL4_system.Localize_name.Clone();
    // taken when the classes are initialized at the start, before a "K" localization replaces them
    static Methods_C_Translation() { }
    public C_Translation THIS { get { return (C_Translation) This_obj; } }
    public Methods_C_Translation(C_Translation obj_this) { This_obj = obj_this; }
    public Methods_C_Translation() { }
    /// <summary>
    /// Order matters: F_Special_symbols must be set before filling, since M_add tests national
    /// words against it; keywords are added before modifiers; and variants are split before the
    /// duplicate checks, so each variant is checked on its own.
    /// </summary>
    public override void CONSTRUCT() {
      base.CONSTRUCT();
      THIS.F_Special_symbols = "!$%^&*-+=<>?/\\|~:;,@";
      THIS.F_Start_check = 0;
      THIS.Do.M_Fill_dictionary_keywords();
      THIS.Do.M_Fill_dictionary_modifiers();
      THIS.Do.M_Expand_dictionary();
      THIS.Do.M_check_duplicated_keywords();
    }
    /// <summary>
    /// Drops the parser reference and empties all four lists together.
    /// </summary>
    public override void DESTRUCT() {
      AL4_object.Object_assign_hard(ref THIS.F_Parse, C_Text_parser.NoneObj_C_Text_parser);
      THIS.F_National_keyw.Clear();
      THIS.F_Canonical_keyw.Clear();
      THIS.F_Having_spaces.Clear();
      THIS.F_Having_special_symbols.Clear();
      base.DESTRUCT();
    }
    C_Text_parser Parse { get { return (C_Text_parser) THIS.F_Parse.Obj; } }
    /// <summary>
    /// Lines before F_Start_check stay as they are; the activity counter is decremented per line
    /// and check_long_operation runs once it drops below zero. The parser's F_Line follows the line
    /// being rewritten and is reset to 0 afterwards.
    /// </summary>
    public virtual void M_execute() {
      for (int L_I = THIS.F_Start_check; L_I < Parse.F_Source.Count; L_I++) {
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
          AL4_system.check_long_operation();
        }
        ((C_Text_parser) THIS.F_Parse.Obj.write).F_Line = L_I;
        ((C_Text_parser) THIS.F_Parse.Obj.write).F_Source.set_str(L_I, THIS.Do.M_translate_line(Parse.F_Source.get_str(L_I)));
      }
      ((C_Text_parser) THIS.F_Parse.Obj.write).F_Line = 0;
    }
    /// <summary>
    /// True when any character of X_S occurs in F_Special_symbols; an empty string gives false.
    /// </summary>
    public virtual bool M_has_special_symbols(string X_S) {
      for (int L_I = 0; L_I < X_S.Length; L_I++) {
        if (THIS.F_Special_symbols.Contains(AL4_system.Single_symbol(X_S, L_I))) {
          return true;
        }
      }
      return false;
    }
    // adds the pair national -> canonical of the K-entry L_I
    void M_add(int X_I) {
      string L_Nat = AL4_system.Localize_str[X_I];
      string L_Can = Canonical_strings[X_I];
      // Empty or unchanged entries add nothing, so text using them is copied as it stands.
      if (L_Nat == "" || L_Nat == L_Can) {
        return;
      }
      // A function name (canonical starting with ".") may not contain special symbols after its
      // dot.
      if (L_Can.StartsWith(".") && M_has_special_symbols(L_Nat.Substring(1))) {
        Parse.Do.M_Err(AL4_system.Localize_str[0 + C_Translation.First_localize_item] + " " + L_Nat + " " + AL4_system.Localize_str[1 + C_Translation.First_localize_item]);
        return;
      }
      // A constant name after "#" must come back unchanged from M_Only_letters_dig, otherwise the
      // entry is rejected.
      if (L_Can.StartsWith("#") && L_Nat.Substring(1) != Parse.Do.M_Only_letters_dig(L_Nat.Substring(1), true)) {
        Parse.Do.M_Err(AL4_system.Localize_str[2 + C_Translation.First_localize_item] + " " + L_Nat + " " + AL4_system.Localize_str[3 + C_Translation.First_localize_item]);
        return;
      }
      // A canonical "!" entry accepts only a national form starting with "!" or ".", or one made
      // solely of special symbols, which trimming those symbols from both ends reduces to "".
      if (L_Can.StartsWith("!") && !L_Nat.StartsWith("!") && !L_Nat.StartsWith(".") && L_Nat.Trim(THIS.F_Special_symbols.ToCharArray()) != "") {
        Parse.Do.M_Err(AL4_system.Localize_str[4 + C_Translation.First_localize_item] + " " + L_Nat + " " + AL4_system.Localize_str[5 + C_Translation.First_localize_item]);
        return;
      }
      // Each accepted entry is appended to all four lists at once, keeping them aligned.
      THIS.F_National_keyw.Add(L_Nat);
      THIS.F_Canonical_keyw.Add(L_Can);
      THIS.F_Having_spaces.Add(L_Nat.Contains(" "));
      THIS.F_Having_special_symbols.Add(M_has_special_symbols(L_Nat));
    }
    // the K-entries of the modifiers (ABANDONED..WAIT) when X_Modifiers, else the keywords before them and the
    // .functions and #constants after them
    void M_fill(bool X_Modifiers) {
      bool L_Modifiers = false;
      // The scan runs from First_localize_item up to the first name starting with "["; the
      // modifier section begins at Kabandoned and ends at the first canonical starting with "." or
      // "#", and only names starting with K are taken, so each K-entry is considered in exactly
      // one of the two calls.
      for (int L_I = C_Translation.First_localize_item; L_I < Canonical_names.Length && !Canonical_names[L_I].StartsWith("["); L_I++) {
        if (Canonical_names[L_I] == "Kabandoned") L_Modifiers = true;
        if (Canonical_strings[L_I].StartsWith(".") || Canonical_strings[L_I].StartsWith("#")) L_Modifiers = false;
        if (Canonical_names[L_I].StartsWith("K") && L_Modifiers == X_Modifiers) M_add(L_I);
      }
    }
    public virtual void M_Fill_dictionary_keywords() {
      M_fill(false);
    }
    public virtual void M_Fill_dictionary_modifiers() {
      M_fill(true);
    }
    public virtual void M_check_duplicated_keywords() {
      for (int L_I = 0; L_I < THIS.F_National_keyw.Count; L_I++) {
        // F_Source_i tells M_check_duplicated_2_keyword which index is being checked.
        THIS.F_Source_i = L_I;
        THIS.Do.M_check_duplicated_1_keyword(THIS.F_National_keyw.get_str(L_I), L_I);
        THIS.Do.M_check_duplicated_2_keyword(THIS.F_National_keyw.get_str(L_I));
      }
    }
    // a national keyword may not be a canonical keyword of another meaning
    public virtual void M_check_duplicated_1_keyword(string X_Keyw, int X_Index) {
      for (int L_J = 0; L_J < THIS.F_Canonical_keyw.Count; L_J++) {
        // Compares the national word with the canonical words at other indices; it is an error
        // only when this entry does not itself map to that same canonical word.
        if (L_J != X_Index && THIS.F_Canonical_keyw.get_str(L_J) == X_Keyw && THIS.F_Canonical_keyw.get_str(X_Index) != X_Keyw) {
          Parse.Do.M_Err(AL4_system.Localize_str[137 + C_Translation.First_localize_item] + " " + X_Keyw + " " + AL4_system.Localize_str[138 + C_Translation.First_localize_item]);
          return;
        }
      }
    }
    // a national keyword is used for one canonical keyword only
    public virtual void M_check_duplicated_2_keyword(string X_Keyw) {
      // Finds the first entry with this national word and looks for a later one mapping to a
      // different canonical word. The error is raised only when that later index is the one being
      // checked, so for clashing entries at 3 and 7 the message appears once, when index 7 is
      // reached.
      int L_First = THIS.F_National_keyw.IndexOf(X_Keyw);
      for (int L_J = L_First + 1; L_J < THIS.F_National_keyw.Count; L_J++) {
        if (THIS.F_National_keyw.get_str(L_J) == X_Keyw && THIS.F_Canonical_keyw.get_str(L_J) != THIS.F_Canonical_keyw.get_str(L_First)) {
          if (L_J == THIS.F_Source_i) {
            Parse.Do.M_Err(AL4_system.Localize_str[139 + C_Translation.First_localize_item] + " " + X_Keyw + " " + AL4_system.Localize_str[140 + C_Translation.First_localize_item]);
          }
          return;
        }
      }
    }
    // variants of a national keyword are given as "A|B": each variant becomes an entry of its own
    public virtual void M_Expand_dictionary() {
      // Runs backwards from the last original entry, so variants appended at the end are never
      // revisited. For "A|B|" the entry keeps A with its flags recomputed, B is appended with the
      // same canonical word, and the empty last variant is skipped. M_add validated the joined
      // string, not the single variants.
      for (THIS.F_variant_index = THIS.F_National_keyw.Count - 1; THIS.F_variant_index >= 0; THIS.F_variant_index--) {
        THIS.F_variant_looking = THIS.F_National_keyw.get_str(THIS.F_variant_index);
        if (!THIS.F_variant_looking.Contains("|")) continue;
        string[] L_Variants = THIS.F_variant_looking.Split('|');
        string L_Can = THIS.F_Canonical_keyw.get_str(THIS.F_variant_index);
        THIS.F_National_keyw.set_str(THIS.F_variant_index, L_Variants[0]);
        THIS.F_Having_spaces.set_bool(THIS.F_variant_index, L_Variants[0].Contains(" "));
        THIS.F_Having_special_symbols.set_bool(THIS.F_variant_index, M_has_special_symbols(L_Variants[0]));
        for (int L_V = 1; L_V < L_Variants.Length; L_V++) {
          if (L_Variants[L_V] == "") continue;
          THIS.F_National_keyw.Add(L_Variants[L_V]);
          THIS.F_Canonical_keyw.Add(L_Can);
          THIS.F_Having_spaces.Add(L_Variants[L_V].Contains(" "));
          THIS.F_Having_special_symbols.Add(M_has_special_symbols(L_Variants[L_V]));
        }
      }
    }
    /// <summary>
    /// At each position the tests run in a fixed order: special-symbol keywords, then quoted text,
    /// then a // comment, then identifiers, and finally the single character is copied.
    /// </summary>
    public virtual string M_translate_line(string X_S) {
      string Result = "";
      int L_Pos = 0;
      while (L_Pos < X_S.Length) {
        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) {
          AL4_system.check_long_operation();
        }
        int L_Sym = THIS.Do.M_find_special_symbol(X_S, L_Pos);
        if (L_Sym >= 0) {
          Result += THIS.F_Canonical_keyw.get_str(L_Sym);
          // Advances by the length of the national form, which can differ from the canonical text
          // just emitted.
          L_Pos += THIS.F_National_keyw.get_str(L_Sym).Length;
          continue;
        }
        string L_Ch = AL4_system.Single_symbol(X_S, L_Pos);
        if (L_Ch == "\"" || L_Ch == "'") {
          // The quoted text is copied through its closing mark unchanged; Math.Min keeps Substring
          // in range when M_find_symbol returns a position at or past the end.
          int L_End = C_Translation.M_find_symbol(X_S, L_Pos + 1, L_Ch);
          Result += X_S.Substring(L_Pos, Math.Min(L_End + 1, X_S.Length) - L_Pos);
          L_Pos = L_End + 1;
          continue;
        }
        // Everything from // on is returned untranslated.
        if (X_S.Substring(L_Pos).StartsWith("//")) {
          return Result + X_S.Substring(L_Pos);
        }
        // An identifier starts at a letter, or at "." or "#" immediately followed by a letter or
        // quote; M_find_letter_or_QU returning exactly L_Pos + 1 is that test.
        if ((L_Ch == "." || L_Ch == "#") && L_Pos + 1 < X_S.Length && THIS.Do.M_find_letter_or_QU(X_S, L_Pos + 1) == L_Pos + 1
            || Parse.Do.M_Is_letter_based_on_precalculated_table(L_Ch)) {
          int L_End = THIS.Do.M_find_end_of_ident(X_S, L_Pos + (L_Ch == "." || L_Ch == "#" ? 1 : 0));
          THIS.F_Source_k = X_S.Substring(L_Pos, L_End - L_Pos);
          int L_K = -1;
          int L_Next = L_End;
          if (L_Ch == ".") {
            // Function names are looked up with their dot included.
            L_K = THIS.Do.M_find_function_call(THIS.F_Source_k);
          }
          else if (C_Translation.M_Is_uppercase(THIS.F_Source_k)) {
            // An uppercase word may begin a two-word keyword: the next word after the spaces is
            // tried first and consumed with it on a match, otherwise the word is looked up alone.
            L_Next = C_Translation.M_skip_spaces(X_S, L_End);
            int L_End2 = THIS.Do.M_find_end_of_ident(X_S, L_Next);
            L_K = THIS.Do.M_find_2_words_keyword(THIS.F_Source_k, X_S.Substring(L_Next, L_End2 - L_Next));
            if (L_K >= 0) {
              L_End = L_End2;
            }
            else {
              L_K = THIS.F_National_keyw.IndexOf(THIS.F_Source_k);
            }
            // A canonical keyword left untranslated and not all lowercase is reported, and is then
            // copied as written.
            if (L_K < 0 && THIS.F_Canonical_keyw.Contains(THIS.F_Source_k) && THIS.F_Source_k != C_String_functions.M_Lower(THIS.F_Source_k)) {
              Parse.Do.M_Err(AL4_system.Localize_str[141 + C_Translation.First_localize_item] + ": " + THIS.F_Source_k);
            }
          }
          // Words with no match, and words neither dotted nor uppercase, are copied unchanged.
          Result += L_K >= 0 ? THIS.F_Canonical_keyw.get_str(L_K) : X_S.Substring(L_Pos, L_End - L_Pos);
          L_Pos = L_End;
          continue;
        }
        Result += L_Ch;
        L_Pos++;
      }
      return Result;
    }
    // the position of the next letter or quotation mark from X_Pos (or the length of X_S)
    public virtual int M_find_letter_or_QU(string X_S, int X_Pos) {
      for (int L_I = X_Pos; L_I < X_S.Length; L_I++) {
        string L_Ch = AL4_system.Single_symbol(X_S, L_I);
        if (L_Ch == "\"" || L_Ch == "'" || Parse.Do.M_Is_letter_based_on_precalculated_table(L_Ch)) {
          return L_I;
        }
      }
      return X_S.Length;
    }
    /// <summary>
    /// Returns the first position at or after X_Pos that is not a letter, digit or underscore,
    /// which is X_Pos itself when none there qualifies.
    /// </summary>
    public virtual int M_find_end_of_ident(string X_S, int X_Pos) {
      int L_I = X_Pos;
      while (L_I < X_S.Length && (Parse.Do.M_Is_letter_based_on_precalculated_table(AL4_system.Single_symbol(X_S, L_I))
        || char.IsDigit(X_S[L_I]) || X_S[L_I] == '_')) {
        L_I++;
      }
      return L_I;
    }
    public virtual int M_find_2_words_keyword(string X_Key1, string X_Key2) {
      for (int L_I = 0; L_I < THIS.F_National_keyw.Count; L_I++) {
        // Only entries flagged as having spaces are compared, joined with exactly one space, so "A
        // B" can match but a form with two spaces or three words never does here.
        if (THIS.F_Having_spaces.get_bool(L_I) && THIS.F_National_keyw.get_str(L_I) == X_Key1 + " " + X_Key2) {
          return L_I;
        }
      }
      return -1;
    }
    // a national keyword made of special symbols, standing at X_Pos
    public virtual int M_find_special_symbol(string X_S, int X_Pos) {
      // Function entries are skipped; the first matching entry in list order wins rather than the
      // longest, and a form running past the end of X_S does not match.
      for (int L_I = 0; L_I < THIS.F_National_keyw.Count; L_I++) {
        if (THIS.F_Having_special_symbols.get_bool(L_I) && !THIS.F_Canonical_keyw.get_str(L_I).StartsWith(".")
            && string.CompareOrdinal(X_S, X_Pos, THIS.F_National_keyw.get_str(L_I), 0, THIS.F_National_keyw.get_str(L_I).Length) == 0) {
          return L_I;
        }
      }
      return -1;
    }
    /// <summary>
    /// Returns the first function entry whose national form, dot included, equals X_Name, or -1.
    /// </summary>
    public virtual int M_find_function_call(string X_Name) {
      for (int L_I = 0; L_I < THIS.F_National_keyw.Count; L_I++) {
        if (THIS.F_Canonical_keyw.get_str(L_I).StartsWith(".") && THIS.F_National_keyw.get_str(L_I) == X_Name) {
          return L_I;
        }
      }
      return -1;
    }
  }
}
