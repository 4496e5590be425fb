using System;
using AL4;

namespace AL4_project
{
  public partial class Methods_C_Type : Methods_AL4_object
  {
    /// <summary>
    /// Copies every source line from the parser's current line to the end of the source into
    /// F_Ending_lines, right-trimmed, leaving out HISTORY sections. It then drops trailing blank
    /// lines. The loop uses its own index, so the parser's F_Line is not moved.
    /// </summary>
    public virtual void M_collect_Ending()
    {
      // F_S holds the right-trimmed text of the line being examined.
      string F_S = "";
      // Starts at the parser's current line, so only lines from that point on are collected.
      int F_I1 = 0;
      // Becomes true at a line starting with HISTORY and false again at a line reading exactly
      // "HISTORY ENDED"; neither marker line is ever kept.
      bool F_In_history = false;
      ((C_Type)THIS.hard_link.Obj.write).F_Ending_lines.Clear();
      {F_I1 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      // The bound is the total source line count, so the scan runs to the last line.
      int forlimit = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count;
      // Each pass handles one source line.
      for (; F_I1 < forlimit; F_I1++) {
        // Each pass spends one unit of the global activity budget; when the counter drops below
        // zero, check_long_operation is called. The same pattern repeats in every loop below.
        if (((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)) < 0)
        {AL4.AL4_system.check_long_operation();}
        // Only trailing spaces are removed here; leading indentation is kept in the stored line.
        F_S = C_String_functions.M_TrimR(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(F_I1));
        // HISTORY section (handled by precompile_history) is not a part of DATA
        if (C_String_functions.M_Starting(C_String_functions.M_Trim(F_S), "HISTORY"))
        {
          // A "HISTORY ..." line opens the section and "HISTORY ENDED" closes it. A line such as
          // "HISTORY ENDED." does not equal the closing text, so the section stays open.
          F_In_history = !"HISTORY ENDED".Equals(C_String_functions.M_Trim(F_S));
          continue;
        }
        // Lines inside an open HISTORY section are skipped.
        if (F_In_history)
        continue;
        ((C_Type)THIS.hard_link.Obj.write).F_Ending_lines.Add(F_S);
      }/*for F_I1*/}
      {int forlimit = ((C_Type)THIS.hard_link.Obj).F_Ending_lines.Count; for (int i = 0; i < forlimit; i++) {
        // The bound is the count before any removal, which is enough to delete every line if all
        // are blank. Example: ["a", "", "  "] loses two lines and keeps ["a"].
        if (((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)) < 0)
        {AL4.AL4_system.check_long_operation();}
        // The Count == 0 test stops the loop before get_str(-1) would be called once every
        // collected line has been removed.
        if (((C_Type)THIS.hard_link.Obj).F_Ending_lines.Count == 0 || !"".Equals(C_String_functions.M_Trim(((C_Type)THIS.hard_link.Obj).F_Ending_lines.get_str(((C_Type)THIS.hard_link.Obj).F_Ending_lines.Count-1))))
        break;
        ((C_Type)THIS.hard_link.Obj.write).F_Ending_lines.Delete(((C_Type)THIS.hard_link.Obj).F_Ending_lines.Count-1);
      }/*for i*/}
    }

    /// <summary>
    /// Records the line of the base declaration, then expects CLASS, ':', a type name and '.' in
    /// that order, and reports an error when the scanned name breaks the case rule below.
    /// </summary>
    public virtual void M_precompile_base()
    {
      // F_Base_n holds the type name exactly as M_Scan_type returned it.
      string F_Base_n = "";
      ((C_Type)THIS.hard_link.Obj.write).F_base_line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("CLASS");
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(":");
      // The scanned base type name is only checked here; it is not stored.
      F_Base_n = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
      // The symbol at index 1 of the name must equal its upper-case form. A character without
      // case, such as a digit, also passes.
      if (!AL4.AL4_system.Single_symbol(F_Base_n, 1).Equals(C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(F_Base_n, 1))))
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("" + AL4.AL4_system.Localize_str[44+C_Type.First_localize_item] + ": " + F_Base_n);
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(".");
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
    }

    /// <summary>
    /// Parses a constant declaration: a type, an optional {set} name list, ':', then
    /// comma-separated "NAME [size] = value" items up to '.' or ';'. Each constant becomes a C_Var
    /// in F_Const. When a set is named, each constant is also placed in that set's F_Items.
    /// </summary>
    public virtual void M_precompile_const()
    {
      // F_Type_n is the type text shared by every constant in this declaration.
      string F_Type_n = "";
      // F_S is a scratch string for the name being checked or rewritten.
      string F_S = "";
      // F_I1 only bounds the item loop; it is not used as an index.
      int F_I1 = 0;
      // F_Set stays the None object when no '{' follows the type; the Is_none test inside the loop
      // relies on this.
      Ref_obj F_Set = C_Type.NoneObj_C_Type.hard_link;
      // F_C is reused for each constant in the list; every new assignment replaces the previous
      // hard reference.
      Ref_obj F_C = C_Var.NoneObj_C_Var.hard_link;
      // An OutOfMemoryException is reported through Any_exception and rethrown only when
      // Recursion_counter is above 1. The finally block releases F_Set and F_C on every path.
      try
      {
        // The type is scanned first, so it applies to all constants that follow.
        F_Type_n = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
        // A '{' right after the type opens a named set, for example CONST INT {sizes} : ...
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("{"))
        {
          // named set of constants: CONST INT {set_name} : ...
          AL4.AL4_object.Object_assign_hard(ref F_Set, C_Type.New().Owned_by(THIS.hard_link).Obj);
          // The weak link back to this type does not keep it alive.
          AL4.AL4_object.Object_assign_weak(ref ((C_Type)F_Set.Obj.write).F_Base_, THIS.hard_link.Obj); /*weak*/
          ((C_Type)F_Set.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
          ((C_Type)F_Set.Obj.write).F_Original_type_index = -1;
          ((C_Type)F_Set.Obj).Do.CONSTRUCT();
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Type)F_Set.Obj).F_Names, "");
          {int forlimit = ((C_Type)F_Set.Obj).F_Names.Count; for (int i = 0; i < forlimit; i++) {
            // Set names are stored with their braces, so "sizes" becomes "{sizes}".
            // M_Find_set_of_constants compares against that stored form.
            F_S = ((C_Type)F_Set.Obj).F_Names.get_str(i);
            // Uses the shared activity budget check.
            if (((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)) < 0)
            {AL4.AL4_system.check_long_operation();}
            ((C_Type)F_Set.Obj.write).F_Names.set_str(i, "{" + F_S + "}");
          }/*for i*/}
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("}");
          // The collision check runs before the new set is added to F_Sets_constants_, so it is
          // never compared with itself.
          THIS.Do.M_check_new_set_of_const(F_Set);
          ((C_Type)THIS.hard_link.Obj.write).F_Sets_constants_.Add(F_Set);
        }
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
        // When ':' ends the line, M_Fin is called so the first constant can start on the next
        // line.
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();

        {F_I1 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
        // The line count serves only as an upper bound on the number of items; the loop normally
        // ends at the break when no ',' follows a value.
        int forlimit = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count;
        // Each pass creates one constant.
        for (; F_I1 < forlimit; F_I1++) {
          // Uses the shared activity budget check.
          if (((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)) < 0)
          {AL4.AL4_system.check_long_operation();}
          // A fresh C_Var is made for each item; the list entries and F_C then hold references to
          // it.
          AL4.AL4_object.Object_assign_hard(ref F_C, C_Var.New().Obj);
          ((C_Var)F_C.Obj.write).F_Type_n = F_Type_n;
          // This is a weak back link to the declaring type.
          AL4.AL4_object.Object_assign_weak(ref ((C_Var)F_C.Obj.write).F_In_type_, THIS.hard_link.Obj); /*weak*/
          ((C_Var)F_C.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
          ((C_Var)F_C.Obj.write).F_Is_const = true;
          ((C_Var)F_C.Obj).Do.CONSTRUCT();
          ((C_Type)THIS.hard_link.Obj).F_Const.Add(F_C);
          // The constant joins the named set only when a set was opened above.
          if (!AL4.AL4_system.Is_none(F_Set))
          ((C_Type)F_Set.Obj).F_Items.Add(F_C);
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Var)F_C.Obj).F_Names, "");
          {int forlimit1 = ((C_Var)F_C.Obj).F_Names.Count; for (int j = 0; j < forlimit1; j++) {
            // Each name of the constant is checked in turn.
            F_S = ((C_Var)F_C.Obj).F_Names.get_str(j);
            // Uses the shared activity budget check.
            if (((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)) < 0)
            {AL4.AL4_system.check_long_operation();}
            // Constant names must be entirely upper case: "MAX_SIZE" passes, while "Max_size" is
            // reported. Parsing continues after the error.
            if (!F_S.Equals(C_String_functions.M_Upper(F_S)))
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("" + AL4.AL4_system.Localize_str[45+C_Type.First_localize_item] + ": " + F_S);
          }/*for j*/}
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Var)F_C.Obj).F_Names);
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_reserved(((C_Var)F_C.Obj).F_Names);
          // Names must not clash with existing fields and functions listed in F_all_field_fun.
          THIS.Do.M_check_names_uniq(((C_Var)F_C.Obj).F_Names, ((C_Type)THIS.hard_link.Obj).F_all_field_fun, true);

          // The size brackets are optional. "[*]" takes the size from the item count, "[n]" fixes
          // it at n, and "[]" marks an array with no fixed size.
          if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("["))
          {
            ((C_Var)F_C.Obj.write).F_Is_array = true;
            // The '*' size is resolved later in M_assign_array_of_const, once the items are
            // counted.
            if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("*"))
            {
              ((C_Var)F_C.Obj.write).F_Is_fixed = true;
              ((C_Var)F_C.Obj.write).F_Size_n = "*";
            }
            else
            if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("]"))
            {
              ((C_Var)F_C.Obj.write).F_Is_fixed = true;
              // A number is read only when the next character is a digit. Otherwise the check
              // below judges whatever F_Size_value already holds.
              if ("0123456789".Contains(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()))
              ((C_Var)F_C.Obj.write).F_Size_value = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number();
              // A size of zero or less is an error. Skipping to ']' lets the M_Wait("]") below
              // still find the closing bracket.
              if (((C_Var)F_C.Obj).F_Size_value <= 0)
              {
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("" + AL4.AL4_system.Localize_str[46+C_Type.First_localize_item] + "");
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_to("]");
              }
              ((C_Var)F_C.Obj.write).F_Size_n = AL4.AL4_system.Str(((C_Var)F_C.Obj).F_Size_value);
            }
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
          }
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("=");
          // M_Next_symbol only peeks, so the '[' is left for M_Scan_array to read as part of the
          // array text.
          if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("["))
          {
            ((C_Var)F_C.Obj.write).F_Is_array = true;
            ((C_Var)F_C.Obj.write).F_Constant_value = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_array();
            // Splits the scanned array text into separate item constants and checks the declared
            // size.
            THIS.Do.M_assign_array_of_const(F_C);
          }
          else
          ((C_Var)F_C.Obj.write).F_Constant_value = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_expr();
          // Runs after the value is known, because the duplicate message compares values.
          THIS.Do.M_check_constant_not_duplicated(F_C);
          // With no ',' the list is finished, and control leaves the loop to find the terminator.
          if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
          break;
          // A ',' at the end of a line continues the list on the next line.
          if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
        }/*for F_I1*/}
        // The declaration may end with either '.' or ';'.
        if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("."))
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(";");
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();

      } catch (System.OutOfMemoryException Ex) {AL4.AL4_system.Any_exception(Ex); if (AL4.AL4_system.Recursion_counter > 1) {throw;} return;
      } finally {F_Set.Ref_dec_hard(); F_C.Ref_dec_hard();
      }
    }

    /// <summary>
    /// Re-parses the text of an array constant such as "[1, 2, 3]" into item C_Vars owned by X_c.
    /// It temporarily puts that text in place of the current source line and resets the position to
    /// 0. The finally block restores the line text, F_Line and F_Pos, so the caller's parse
    /// continues where it stopped.
    /// </summary>
    public virtual void M_assign_array_of_const(Ref_obj X_c)
    {
      // F_Item holds the item being built; each new assignment replaces the previous reference.
      Ref_obj F_Item = C_Var.NoneObj_C_Var.hard_link;
      // F_I1 only bounds the loop.
      int F_I1 = 0;
      // The current line, position and line text are saved so they can be restored afterwards.
      int F_Line_ = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      // F_Pos_ is restored in the finally block.
      int F_Pos_ = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
      // F_S_line keeps the original text of the line being replaced.
      string F_S_line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(F_Line_);
      // An OutOfMemoryException is reported and rethrown only when Recursion_counter is above 1;
      // the parser state is restored either way.
      try
      {
        // the items are scanned from the text of the array constant "[item, item, ...]"
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Source.set_str(F_Line_, ((C_Var)X_c.Obj).F_Constant_value);
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = 0;
        ((C_Var)X_c.Obj.write).F_Items_.Clear();
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("[");
        {F_I1 = 0;
        // Each item takes at least one character, so the text length is an upper bound on the
        // number of items.
        int forlimit = ((C_Var)X_c.Obj).F_Constant_value.Length;
        // Each pass scans one item expression.
        for (; F_I1 < forlimit; F_I1++) {
          // Uses the shared activity budget check.
          if (((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)) < 0)
          {AL4.AL4_system.check_long_operation();}
          // An empty array "[]" ends before any item is made.
          if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("]"))
          break;
          // Items are owned by the array constant X_c, not by this type.
          AL4.AL4_object.Object_assign_hard(ref F_Item, C_Var.New().Owned_by(X_c).Obj);
          ((C_Var)F_Item.Obj.write).F_Line = ((C_Var)X_c.Obj).F_Line;
          ((C_Var)F_Item.Obj.write).F_Type_n = ((C_Var)X_c.Obj).F_Type_n;
          // Each item takes the name and resolved type of the whole array constant.
          AL4.AL4_object.Object_assign_weak(ref ((C_Var)F_Item.Obj.write).F_Type_, ((C_Var)X_c.Obj).F_Type_.Obj); /*weak*/
          // Items also get a weak link to this declaring type.
          AL4.AL4_object.Object_assign_weak(ref ((C_Var)F_Item.Obj.write).F_In_type_, THIS.hard_link.Obj); /*weak*/
          ((C_Var)F_Item.Obj.write).F_Is_const = true;
          ((C_Var)F_Item.Obj.write).F_Constant_value = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_expr();
          ((C_Var)F_Item.Obj).Do.CONSTRUCT();
          ((C_Var)X_c.Obj.write).F_Items_.Add(F_Item);
          // Without a ',' the last item has been read.
          if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
          break;
        }/*for F_I1*/}
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
        // For "[*]", the size becomes the item count: "[1, 2, 3]" gives F_Size_value 3 and
        // F_Size_n "3". Arrays without a fixed size accept any count.
        if (((C_Var)X_c.Obj).F_Is_fixed && "*".Equals(((C_Var)X_c.Obj).F_Size_n))
        {
          ((C_Var)X_c.Obj.write).F_Size_value = ((C_Var)X_c.Obj).F_Items_.Count;
          ((C_Var)X_c.Obj.write).F_Size_n = AL4.AL4_system.Str(((C_Var)X_c.Obj).F_Size_value);
        }
        else if (((C_Var)X_c.Obj).F_Is_fixed && ((C_Var)X_c.Obj).F_Size_value != ((C_Var)X_c.Obj).F_Items_.Count)
        {
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Source.set_str(F_Line_, F_S_line);
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("" + AL4.AL4_system.Localize_str[47+C_Type.First_localize_item] + ": " + ((C_Var)X_c.Obj).Do.M_Whole_name() + " (" + AL4.AL4_system.Str(((C_Var)X_c.Obj).F_Items_.Count) + " / " + ((C_Var)X_c.Obj).F_Size_n + ")");
        }

      } catch (System.OutOfMemoryException Ex) {AL4.AL4_system.Any_exception(Ex); if (AL4.AL4_system.Recursion_counter > 1) {throw;} return;
      } finally {F_Item.Ref_dec_hard();
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Source.set_str(F_Line_, F_S_line);
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = F_Line_;
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = F_Pos_;
      }
    }

    /// <summary>
    /// Reports an error when X_C repeats a constant already in F_Const, or when one of its names is
    /// already a constant of the base type. A name whose whole name contains AGAIN, in any case, is
    /// exempt from the base check. At most one error is reported per call.
    /// </summary>
    public virtual void M_check_constant_not_duplicated(Ref_obj X_C)
    {
      // F_K walks over this type's constants.
      Ref_obj F_K = C_Var.NoneObj_C_Var.hard_link;
      // F_Old holds the base-type constant found for the name being checked.
      Ref_obj F_Old = C_Var.NoneObj_C_Var.hard_link;
      // F_Name is the name of X_C being looked up in the base type.
      string F_Name = "";
      // The finally block releases F_K and F_Old.
      try
      {
        {int forlimit = ((C_Type)THIS.hard_link.Obj).F_Const.Count; for (int i = 0; i < forlimit; i++) {
          // X_C is already in F_Const by the time this runs, which is why it is skipped by
          // identity below.
          AL4.AL4_object.Object_assign_hard(ref F_K, ((C_Type)THIS.hard_link.Obj).F_Const.get_obj(i).Obj);
          // Uses the shared activity budget check.
          if (((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)) < 0)
          {AL4.AL4_system.check_long_operation();}
          // A constant counts as a clash only when C_Type.M_surnamed returns true for the two name
          // lists.
          if (F_K.Obj == X_C.Obj || !C_Type.M_surnamed(((C_Var)X_C.Obj).F_Names, ((C_Var)F_K.Obj).F_Names))
          continue;
          // Equal values give the short message; different values add both values to the text.
          if (((C_Var)F_K.Obj).F_Constant_value.Equals(((C_Var)X_C.Obj).F_Constant_value))
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("" + AL4.AL4_system.Localize_str[48+C_Type.First_localize_item] + ": " + ((C_Var)X_C.Obj).Do.M_Whole_name());
          else
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("" + AL4.AL4_system.Localize_str[48+C_Type.First_localize_item] + ": " + ((C_Var)X_C.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[49+C_Type.First_localize_item] + " " + ((C_Var)X_C.Obj).F_Constant_value + ", " + AL4.AL4_system.Localize_str[50+C_Type.First_localize_item] + " " + ((C_Var)F_K.Obj).F_Constant_value);
          // Only the first clash is reported.
          return;
        }/*for i*/}
        // A type with no base has nothing more to check.
        if (AL4.AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Base_))
        return;
        {int forlimit = ((C_Var)X_C.Obj).F_Names.Count; for (int i = 0; i < forlimit; i++) {
          // Each name is looked up separately in the base type.
          F_Name = ((C_Var)X_C.Obj).F_Names.get_str(i);
          // Uses the shared activity budget check.
          if (((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)) < 0)
          {AL4.AL4_system.check_long_operation();}
          // Searches the base type's constants by this single name.
          AL4.AL4_object.Object_assign_hard(ref F_Old, ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Search_const(F_Name, false).Obj);
          // Example: redefining a base constant is reported unless the whole name contains "again"
          // in some case, such as LIMIT_AGAIN.
          if (!AL4.AL4_system.Is_none(F_Old) && !C_String_functions.M_Upper(C_Text_parser.M_Whole_name_of(((C_Var)X_C.Obj).F_Names)).Contains("AGAIN"))
          {
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("" + AL4.AL4_system.Localize_str[51+C_Type.First_localize_item] + " " + ((C_Var)X_C.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[52+C_Type.First_localize_item] + "");
            // One error per constant is enough.
            return;
          }
        }/*for i*/}

      } finally {F_K.Ref_dec_hard(); F_Old.Ref_dec_hard();
      }
    }

    /// <summary>
    /// Looks up a constant set by its stored name, braces included (for example "{sizes}"), first
    /// among this type's own sets. Imported classes are searched only when this type is the
    /// compiler's current class. Test imports are added only when the current function is a test.
    /// The recursive call runs on an imported class that is not the current class, so that class
    /// checks only its own sets.
    /// </summary>
    public virtual Ref_obj M_Find_set_of_constants(string X_Name)
    {
      // The recursion guard throws once the global depth limit is passed; the finally block lowers
      // the counter again.
      if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
      {throw new TooDeepRecursionException();}
      // The counter is raised here and lowered in the finally block on every exit, including
      // returns.
      AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter + 1;

      // Rt stays the None object when nothing is found; it is not released in the finally block
      // because it is the returned reference.
      Ref_obj Rt = C_Type.NoneObj_C_Type.hard_link;
      // F_Item holds the set being examined.
      Ref_obj F_Item = C_Type.NoneObj_C_Type.hard_link;
      // F_I1 indexes the combined list of regular and test imports.
      int F_I1 = 0;
      // F_Class holds the imported class being searched.
      Ref_obj F_Class = C_Type.NoneObj_C_Type.hard_link;
      // TooDeepRecursionException is caught and rethrown while an outer call is active; the
      // outermost call returns None instead.
      try
      {
        {int forlimit = ((C_Type)THIS.hard_link.Obj).F_Sets_constants_.Count; for (int i = 0; i < forlimit; i++) {
          // The list of this type's own sets is searched first.
          AL4.AL4_object.Object_assign_hard(ref F_Item, ((C_Type)THIS.hard_link.Obj).F_Sets_constants_.get_obj(i).Obj);

          // Uses the shared activity budget check.
          if (((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)) < 0)
          {AL4.AL4_system.check_long_operation();}
          // Names are matched against the stored form, braces included.
          if (((C_Type)F_Item.Obj).F_Names.Contains(X_Name))
          {
            // The found set is returned at once.
            AL4.AL4_object.Object_assign_hard(ref Rt, F_Item.Obj);
            // The first match wins.
            return Rt;
          }

        }/*for i*/}

        // Only the current class looks into its imports and reports a missing set.
        if (((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj == THIS.hard_link.Obj)
        {
          {int forlimit = ((C_Type)THIS.hard_link.Obj).F_Import_.Count+((C_Type)THIS.hard_link.Obj).F_Test_import_.Count-1;
          // Example: with 2 imports and 1 test import the bound is 2. Indexes 0 and 1 read
          // F_Import_, and index 2 reads F_Test_import_[0].
          F_I1 = 0;
          // Regular imports come first, then test imports.
          for (; F_I1 <= forlimit; F_I1++) {
            // Uses the shared activity budget check.
            if (((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)) < 0)
            {AL4.AL4_system.check_long_operation();}
            // Indexes below the import count refer to regular imports.
            if (F_I1 < ((C_Type)THIS.hard_link.Obj).F_Import_.Count)
            AL4.AL4_object.Object_assign_hard(ref F_Class, ((C_Type)THIS.hard_link.Obj).F_Import_.get_obj(F_I1).Obj);
            else
            {
              // Test imports are searched only while the current function is a test; otherwise the
              // search stops after the regular imports.
              if (!((C_Fun)((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test)
              break;
              // The test-import index is shifted down by the count of regular imports.
              AL4.AL4_object.Object_assign_hard(ref F_Class, ((C_Type)THIS.hard_link.Obj).F_Test_import_.get_obj(F_I1-((C_Type)THIS.hard_link.Obj).F_Import_.Count).Obj);
            }
            // Recurses into the imported class.
            AL4.AL4_object.Object_assign_hard(ref Rt, ((C_Type)F_Class.Obj).Do.M_Find_set_of_constants(X_Name).Obj);
            // The first imported class that has the set supplies the result.
            if (!AL4.AL4_system.Is_none(Rt))
            return Rt;
          }}/*for F_I1*/
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("" + AL4.AL4_system.Localize_str[53+C_Type.First_localize_item] + " " + X_Name + " " + AL4.AL4_system.Localize_str[54+C_Type.First_localize_item] + "");
        }

        // Returns None when the current class found nothing (after reporting the error) and when a
        // non-current class has no matching set of its own.
        return Rt;

      } catch (TooDeepRecursionException Ex) {AL4.AL4_system.Any_exception(Ex); if (AL4.AL4_system.Recursion_counter > 1) {throw;} return C_Type.NoneObj_C_Type.hard_link;

      } finally {AL4.AL4_system.Recursion_counter = AL4.AL4_system.Recursion_counter-1;
        // Only the loop references are released here.
        F_Item.Ref_dec_hard(); F_Class.Ref_dec_hard();
      }
    }

    /// <summary>
    /// Reports an error when any name of the new set X_New is already used by an existing set,
    /// giving the line of the earlier set; scanning stops at the first clash. It then warns when
    /// the first name starts with an upper-case letter, unless M_Any_case allows it. X_New must
    /// have at least one name.
    /// </summary>
    public virtual void M_check_new_set_of_const(Ref_obj X_New)
    {
      // F_S holds the existing set being compared.
      Ref_obj F_S = C_Type.NoneObj_C_Type.hard_link;
      // F_Name is the new set's name being looked for.
      string F_Name = "";
      // F_Found carries the inner break out to the outer loop.
      bool F_Found = false;
      // The finally block releases F_S.
      try
      {
        {int forlimit = ((C_Type)THIS.hard_link.Obj).F_Sets_constants_.Count; for (int i = 0; i < forlimit; i++) {
          // Each set already registered is compared.
          AL4.AL4_object.Object_assign_hard(ref F_S, ((C_Type)THIS.hard_link.Obj).F_Sets_constants_.get_obj(i).Obj);

          // Uses the shared activity budget check.
          if (((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)) < 0)
          {AL4.AL4_system.check_long_operation();}
          {int forlimit1 = ((C_Type)X_New.Obj).F_Names.Count; for (int j = 0; j < forlimit1; j++) {
            // The names being compared are the braced forms.
            F_Name = ((C_Type)X_New.Obj).F_Names.get_str(j);

            // Uses the shared activity budget check.
            if (((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)) < 0)
            {AL4.AL4_system.check_long_operation();}
            // A name shared with an earlier set is an error.
            if (((C_Type)F_S.Obj).F_Names.Contains(F_Name))
            {
              ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("" + AL4.AL4_system.Localize_str[55+C_Type.First_localize_item] + ": "+F_Name+" (" + AL4.AL4_system.Localize_str[56+C_Type.First_localize_item] + " "+AL4.AL4_system.Str(((C_Type)F_S.Obj).F_Line)+" " + AL4.AL4_system.Localize_str[57+C_Type.First_localize_item] + ")");
              // This flag lets the outer loop stop as well.
              F_Found = true;
              // One error per new set is enough.
              break;
            }
          }/*for j*/}
          // Stops scanning after the first clash.
          if (F_Found)
          break;

        }/*for i*/}
        // Names are stored as "{name}", so index 1 is the first character inside the brace.
        // "{Sizes}" warns unless M_Any_case is true; "{sizes}" does not. A non-letter there, such
        // as '_', also equals its upper-case form and warns.
        if ((AL4.AL4_system.Single_symbol(((C_Type)X_New.Obj).F_Names.get_str(0), 1).Equals(C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(((C_Type)X_New.Obj).F_Names.get_str(0), 1))) && (!THIS.Do.M_Any_case())))
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn("" + AL4.AL4_system.Localize_str[58+C_Type.First_localize_item] + "");

      } finally {
        // Releases the set reference.
        F_S.Ref_dec_hard();
      }
    }

    /// <summary>
    /// Parses one field declaration of type X_Type_n: its names, optional array size, optional
    /// initial value and trailing ", modifier" list. It appends the field to F_Field and records it
    /// as F_Last_var.
    /// </summary>
    public virtual void M_precompile_var(string X_Type_n)
    {
      // F_Var holds the new field.
      Ref_obj F_Var = C_Var.NoneObj_C_Var.hard_link;
      // F_I1 only bounds the modifier loop.
      int F_I1 = 0;
      // An OutOfMemoryException is reported and rethrown only when Recursion_counter is above 1;
      // F_Var is released in the finally block.
      try
      {
        // The field is created before its names are scanned, so errors below can name it.
        AL4.AL4_object.Object_assign_hard(ref F_Var, C_Var.New().Obj);
        ((C_Var)F_Var.Obj.write).F_Type_n = X_Type_n;
        // This is a weak back link to the declaring type.
        AL4.AL4_object.Object_assign_weak(ref ((C_Var)F_Var.Obj.write).F_In_type_, THIS.hard_link.Obj); /*weak*/
        ((C_Var)F_Var.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
        ((C_Var)F_Var.Obj).Do.CONSTRUCT();
        ((C_Type)THIS.hard_link.Obj).F_Field.Add(F_Var);
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Var)F_Var.Obj).F_Names, "");

        // A field may not reuse a name that C_Type.M_field_defined_in_base_class finds in the base
        // type.
        if (C_Type.M_field_defined_in_base_class(((C_Type)THIS.hard_link.Obj).F_Base_, ((C_Var)F_Var.Obj).F_Names))
        {
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("" + AL4.AL4_system.Localize_str[59+C_Type.First_localize_item] + ": "+((C_Var)F_Var.Obj).Do.M_Whole_name()+"");
        }
        // Error case: the type starts with '{' followed by a lower-case (or caseless) character,
        // the first field name ends with '_', and the parser is case-sensitive. Example: type
        // "{color}" with field "Paint_" is reported.
        if ("{".Equals(AL4.AL4_system.Single_symbol(((C_Var)F_Var.Obj).F_Type_n, 0)) && AL4.AL4_system.Single_symbol(((C_Var)F_Var.Obj).F_Type_n, 1).Equals(C_String_functions.M_Lower(AL4.AL4_system.Single_symbol(((C_Var)F_Var.Obj).F_Type_n, 1))) && "_".Equals(AL4.AL4_system.Single_symbol(((C_Var)F_Var.Obj).F_Names.get_str(0), ((C_Var)F_Var.Obj).F_Names.get_str(0).Length-1)) && !((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Case_insensitive)
        {
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("" + AL4.AL4_system.Localize_str[60+C_Type.First_localize_item] + "");
        }
        // Field names must not clash with entries already in F_all_field_fun.
        THIS.Do.M_check_names_uniq(((C_Var)F_Var.Obj).F_Names, ((C_Type)THIS.hard_link.Obj).F_all_field_fun, true);
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Var)F_Var.Obj).F_Names);
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_reserved(((C_Var)F_Var.Obj).F_Names);

        // The size brackets are optional. "[*]" leaves the size to be set later, "[{...}]" takes
        // the size from a type name, "[n]" takes a number, and "[]" gives an array with no fixed
        // size.
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("["))
        {
          ((C_Var)F_Var.Obj.write).F_Is_array = true;
          // '*' marks a fixed size that is not yet known.
          if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("*"))
          {
            ((C_Var)F_Var.Obj.write).F_Is_fixed = true;
            ((C_Var)F_Var.Obj.write).F_Size_n = "*";
          }
          else
          if ("{".Equals(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()))
          {
            ((C_Var)F_Var.Obj.write).F_Is_fixed = true;
            ((C_Var)F_Var.Obj.write).F_Size_n = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
          }
          else
          if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("]"))
          {
            ((C_Var)F_Var.Obj.write).F_Is_fixed = true;
            ((C_Var)F_Var.Obj.write).F_Size_value = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Number();
            ((C_Var)F_Var.Obj.write).F_Size_n = AL4.AL4_system.Str(((C_Var)F_Var.Obj).F_Size_value);
          }
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
        }

        // An initial value is read unless the type starts with '{' followed by a letter that has
        // case. Example: INT accepts "= 5", while "{Color}" leaves any '=' unread here.
        if (!("{".Equals(AL4.AL4_system.Single_symbol(((C_Var)F_Var.Obj).F_Type_n, 0)) && (!C_String_functions.M_Lower(AL4.AL4_system.Single_symbol(((C_Var)F_Var.Obj).F_Type_n, 1)).Equals(C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(((C_Var)F_Var.Obj).F_Type_n, 1))))))
        {
          // The initial value is optional.
          if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("="))
          {
            // Array fields take bracketed array text; other fields take a single expression.
            if (((C_Var)F_Var.Obj).F_Is_array)
            ((C_Var)F_Var.Obj.write).F_Constant_value = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_array();
            else
            ((C_Var)F_Var.Obj.write).F_Constant_value = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_expr();
          }
        }
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();

        {F_I1 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
        // Each pass expects ", modifier". The bound only caps the number of passes; the loop
        // normally ends at the end of the line.
        int forlimit = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
        // Each pass reads one modifier.
        for (; F_I1 <= forlimit; F_I1++) {
          // Uses the shared activity budget check.
          if (((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)) < 0)
          {AL4.AL4_system.check_long_operation();}
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(",");
          ((C_Var)F_Var.Obj).Do.M_Handle_modifier();
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
          // Modifiers must all be on the declaration's line.
          if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
          break;
        }}
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();

        // After a field declaration, F_Last_fun is set to None.
        AL4.AL4_object.Object_assign_hard(ref ((C_Type)THIS.hard_link.Obj.write).F_Last_fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
        // F_Last_var now refers to this field.
        AL4.AL4_object.Object_assign_hard(ref ((C_Type)THIS.hard_link.Obj.write).F_Last_var, F_Var.Obj);

      } catch (System.OutOfMemoryException Ex) {AL4.AL4_system.Any_exception(Ex); if (AL4.AL4_system.Recursion_counter > 1) {throw;} return;
      } finally {F_Var.Ref_dec_hard();
      }
    }

    /// <summary>
    /// Handles a native method: after ':' (and a move to the next line if ':' ends it), it records
    /// the start line and position. It then creates a C_Fun named "-" that shares this type's
    /// parser, appends it to F_Method and skips its body with M_skip_to_end_of_fun.
    /// </summary>
    public virtual void M_precompile_native()
    {
      // F_Rt holds the new function.
      Ref_obj F_Rt = C_Fun.NoneObj_C_Fun.hard_link;
      // An OutOfMemoryException is reported and rethrown only when Recursion_counter is above 1;
      // F_Rt is released in the finally block.
      try
      {
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
        // When ':' ends the line, M_Fin is called so the body starts on the next line.
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();

        // The start is recorded after the optional move, so it points at the first body text.
        AL4.AL4_object.Object_assign_hard(ref F_Rt, C_Fun.New().Obj);
        ((C_Fun)F_Rt.Obj.write).F_Line_start = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
        ((C_Fun)F_Rt.Obj.write).F_Pos_start = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
        ((C_Fun)F_Rt.Obj.write).F_Modifiers.set_bool(2, true);
        ((C_Fun)F_Rt.Obj.write).F_A_Name_0 = "-";
        ((C_Fun)F_Rt.Obj.write).F_Final_name = "-";
        // The function reads its body with the same parser object as the type.
        AL4.AL4_object.Object_assign_hard(ref ((C_Fun)F_Rt.Obj.write).F_Parse, ((C_Type)THIS.hard_link.Obj).F_Parse.Obj);
        ((C_Fun)F_Rt.Obj).Do.CONSTRUCT();

        ((C_Type)THIS.hard_link.Obj).F_Method.Add(F_Rt);
        // Moves the parser past the native body so parsing of the type continues after it.
        THIS.Do.M_skip_to_end_of_fun(F_Rt);

      } catch (System.OutOfMemoryException Ex) {AL4.AL4_system.Any_exception(Ex); if (AL4.AL4_system.Recursion_counter > 1) {throw;} return;
      } finally {F_Rt.Ref_dec_hard();
      }
    }

    /// <summary>
    /// Reads ": 'text' ." and issues a warning carrying that text at the line where the note began.
    /// It sets F_Todo_warn during the warning.
    /// </summary>
    public virtual void M_precompile_todo()
    {
      // F_Line_start keeps the line where the note began.
      int F_Line_start = 0;
      // F_S receives the note text read by M_String_const.
      string F_S = "";
      // Saved before parsing, because M_Fin may move the parser to a later line.
      F_Line_start = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
      // The note text is the string constant after ':'.
      F_S = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_String_const(false);
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();

      // The current line is saved, and the parser points at the note's start line while the
      // warning is issued.
      int Tmp_line_ = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      // The outer finally block restores the parser line.
      try {
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = F_Line_start;
        // The previous F_Todo_warn value is saved and restored by the inner finally block, before
        // the outer block restores the line.
        bool Tmp_s_ = ((C_Compiler)THIS.Do.M_comp().Obj).F_Todo_warn;
        // The inner finally block restores F_Todo_warn even if the warning throws.
        try {
          ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Todo_warn = true;
          ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn("" + AL4.AL4_system.Localize_str[61+C_Type.First_localize_item] + ": " + F_S);
        }
        finally {((C_Compiler)THIS.Do.M_comp().Obj.write).F_Todo_warn = Tmp_s_;}
      }
      finally {((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = Tmp_line_;}
    }

    /// <summary>
    /// Registers a table: its names are scanned, checked and tested for uniqueness, and ':' is
    /// required. The line and position after ':' are stored on the C_Table, and the table body is
    /// skipped with no function attached.
    /// </summary>
    public virtual void M_precompile_table()
    {
      // F_Tab holds the new table.
      Ref_obj F_Tab = C_Table.NoneObj_C_Table.hard_link;
      // An OutOfMemoryException is reported and rethrown only when Recursion_counter is above 1;
      // F_Tab is released in the finally block.
      try
      {
        // The table is appended to F_Table before its names are read.
        AL4.AL4_object.Object_assign_hard(ref F_Tab, C_Table.New().Obj);
        ((C_Type)THIS.hard_link.Obj).F_Table.Add(F_Tab);
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Table)F_Tab.Obj).F_Names, "");
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Table)F_Tab.Obj).F_Names);
        // Table names share the name space of fields and functions in F_all_field_fun.
        THIS.Do.M_check_names_uniq(((C_Table)F_Tab.Obj).F_Names, ((C_Type)THIS.hard_link.Obj).F_all_field_fun, true);
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");

        ((C_Table)F_Tab.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
        ((C_Table)F_Tab.Obj.write).F_Pos = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
        // Passing the None function skips the body without tying it to any method.
        THIS.Do.M_skip_to_end_of_fun(C_Fun.NoneObj_C_Fun.hard_link);

      } catch (System.OutOfMemoryException Ex) {AL4.AL4_system.Any_exception(Ex); if (AL4.AL4_system.Recursion_counter > 1) {throw;} return;
      } finally {F_Tab.Ref_dec_hard();
      }
    }

    /// <summary>
    /// Parses an enumeration "{name} [, DEPRECATED/ABANDONED('text')] : 'a', 'b', ... ." into a
    /// C_Type owned by this type, registered in F_Enums_. Each quoted item becomes a constant C_Var
    /// with F_Int_c numbered from 0. A "--" comment skips the rest of a line, and more than 256
    /// items is an error.
    /// </summary>
    public virtual void M_precompile_enum()
    {
      // F_Enum holds the new enumeration type.
      Ref_obj F_Enum = C_Type.NoneObj_C_Type.hard_link;
      // F_S holds the name being checked or rewritten.
      string F_S = "";
      // F_Cur_value holds the value for the next item.
      int F_Cur_value = 0;
      // F_I1 only bounds the item loop.
      int F_I1 = 0;
      // F_Var holds the item being built.
      Ref_obj F_Var = C_Var.NoneObj_C_Var.hard_link;
      // An OutOfMemoryException is reported and rethrown only when Recursion_counter is above 1;
      // F_Enum and F_Var are released in the finally block.
      try
      {
        // The enum type is owned by this type.
        AL4.AL4_object.Object_assign_hard(ref F_Enum, C_Type.New().Owned_by(THIS.hard_link).Obj);
        // The enum shares this type's parser.
        AL4.AL4_object.Object_assign_hard(ref ((C_Type)F_Enum.Obj.write).F_Parse, ((C_Type)THIS.hard_link.Obj).F_Parse.Obj);
        // The enum keeps a weak base link to this type.
        AL4.AL4_object.Object_assign_weak(ref ((C_Type)F_Enum.Obj.write).F_Base_, THIS.hard_link.Obj); /*weak*/
        ((C_Type)F_Enum.Obj.write).F_Kind = 4;
        ((C_Type)F_Enum.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
        ((C_Type)F_Enum.Obj.write).F_Original_type_index = -1;
        ((C_Type)F_Enum.Obj).Do.CONSTRUCT();
        ((C_Type)THIS.hard_link.Obj.write).F_Enums_.Add(F_Enum);
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("{");
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Type)F_Enum.Obj).F_Names, "");

        {int forlimit = ((C_Type)F_Enum.Obj).F_Names.Count; for (int i = 0; i < forlimit; i++) {
          // Enum names are stored in braced form, like set names.
          F_S = ((C_Type)F_Enum.Obj).F_Names.get_str(i);

          // Uses the shared activity budget check.
          if (((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)) < 0)
          {AL4.AL4_system.check_long_operation();}
          ((C_Type)F_Enum.Obj.write).F_Names.set_str(i, "{" + F_S + "}");
          // Checked on the unbraced name: its first character must equal its lower-case form, so
          // "{Color}" is reported while "{color}" passes.
          if (!(AL4.AL4_system.Single_symbol(F_S, 0).Equals(C_String_functions.M_Lower(AL4.AL4_system.Single_symbol(F_S, 0)))))
          {
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("" + AL4.AL4_system.Localize_str[62+C_Type.First_localize_item] + "");
          }
        }/*for i*/}

        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("}");
        // An optional ',' introduces a DEPRECATED or ABANDONED clause that applies to the whole
        // enum.
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
        THIS.Do.M_subtype_abandoned_or_deprecated(F_Enum);
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
        // When ':' ends the line, M_Fin is called so the items can start on the next line.
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();

        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Type)F_Enum.Obj).F_Names);
        // Enum names are checked for uniqueness against F_all_enum_structures, not against fields.
        THIS.Do.M_check_names_uniq(((C_Type)F_Enum.Obj).F_Names, ((C_Type)THIS.hard_link.Obj).F_all_enum_structures, true);

        // Values restart at 0 for each enum: 'red', 'green', 'blue' get 0, 1 and 2.
        F_Cur_value = 0;

        {F_I1 = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
        // The bound is taken once from the current line and only caps the passes; the loop
        // normally ends when an item has no ',' after it.
        int forlimit = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
        // Each pass reads one item or one "--" comment.
        for (; F_I1 <= forlimit; F_I1++) {
          // Uses the shared activity budget check.
          if (((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)) < 0)
          {AL4.AL4_system.check_long_operation();}
          // "--" starts a comment: the position is moved past the last position of the line, and
          // M_Fin is called.
          if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("--"))
          {
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last()+1;
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
          }
          else
          {
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
            // Each quoted item becomes a constant of this enum type.
            AL4.AL4_object.Object_assign_hard(ref F_Var, C_Var.New().Obj);
            // The item gets a weak link to the declaring type.
            AL4.AL4_object.Object_assign_weak(ref ((C_Var)F_Var.Obj.write).F_In_type_, THIS.hard_link.Obj); /*weak*/
            // The item's type is the enum itself, set directly rather than by name.
            AL4.AL4_object.Object_assign_weak(ref ((C_Var)F_Var.Obj.write).F_Type_, F_Enum.Obj); /*weak*/
            ((C_Var)F_Var.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
            ((C_Var)F_Var.Obj.write).F_Is_const = true;
            ((C_Var)F_Var.Obj.write).F_Int_c = F_Cur_value;
            ((C_Var)F_Var.Obj).Do.CONSTRUCT();
            ((C_Type)F_Enum.Obj).F_Items.Add(F_Var);
            // The value is assigned before the names are scanned, so numbering follows source
            // order.
            F_Cur_value = F_Cur_value+1;
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Var)F_Var.Obj).F_Names, "-");
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
            {int forlimit1 = ((C_Var)F_Var.Obj).F_Names.Count; for (int j = 0; j < forlimit1; j++) {
              // Item names are stored with their quotes, so red becomes 'red'.
              F_S = ((C_Var)F_Var.Obj).F_Names.get_str(j);

              // Uses the shared activity budget check.
              if (((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter-1)) < 0)
              {AL4.AL4_system.check_long_operation();}
              // Wraps the name in quotes.
              F_S = "'" + F_S + "'";
              ((C_Var)F_Var.Obj.write).F_Names.set_str(j, F_S);
            }/*for j*/}

            // Quoted item names are checked against F_all_field_fun.
            THIS.Do.M_check_names_uniq(((C_Var)F_Var.Obj).F_Names, ((C_Type)THIS.hard_link.Obj).F_all_field_fun, true);
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Var)F_Var.Obj).F_Names);
            // The list ends at the first item without a ',' after it.
            if (!((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(","))
            break;
          }
        }}
        // After the last item, M_Fin is called at the end of the line, so the closing '.' may sit
        // on the next line.
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line())
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
        // 256 items are accepted; 257 or more is an error.
        if (((C_Type)F_Enum.Obj).F_Items.Count > 256)
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("" + AL4.AL4_system.Localize_str[63+C_Type.First_localize_item] + "");
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(".");
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();

      } catch (System.OutOfMemoryException Ex) {AL4.AL4_system.Any_exception(Ex); if (AL4.AL4_system.Recursion_counter > 1) {throw;} return;
      } finally {F_Enum.Ref_dec_hard(); F_Var.Ref_dec_hard();
      }
    }

    /// <summary>
    /// Reads DEPRECATED or ABANDONED followed by ('text'). It sets modifier flag 13 or 14 on X_Sub,
    /// or reports an error for any other word, and then stores the quoted text in F_Deprecate.
    /// </summary>
    public virtual void M_subtype_abandoned_or_deprecated(Ref_obj X_Sub)
    {
      // F_Start is the position just after the opening quote.
      int F_Start = 0;
      // F_I selects the branch in the switch below.
      int F_I = 0;
      // -1 selects the error branch unless one of the two words matches.
      F_I = -1;
      // The identifier is read once, then dispatched on its first character and its full text.
      string tempw__ = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
      // Appending "\0" makes an empty identifier yield '\0' instead of indexing past the end.
      char tempu__ = (tempw__ + "\0")[0];
      // The comparison is exact and case-sensitive, so "deprecated" falls to the error branch.
      if (tempu__ == 'D') {
        // DEPRECATED selects branch 0.
        if ("DEPRECATED".Equals(tempw__))
        {F_I = 0;}
      } else if (tempu__ == 'A') {
        // ABANDONED selects branch 1.
        if ("ABANDONED".Equals(tempw__))
        {F_I = 1;}
      }
      // An unknown word is reported, but the text in parentheses is still parsed.
      switch (F_I)
      {case 0: 
        ((C_Type)X_Sub.Obj.write).F_Modifiers.set_bool(13, true); break;
      // ABANDONED sets flag 14.
      case 1: 
        ((C_Type)X_Sub.Obj.write).F_Modifiers.set_bool(14, true); break;
      // Any other word is an error.
      default: 
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[64+C_Type.First_localize_item]); break;
      }
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("(");
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
      // The text is taken from this position up to the closing quote, found by M_Skip_to; the text
      // must close on the same line.
      F_Start = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_to("'");
      ((C_Type)X_Sub.Obj.write).F_Deprecate = AL4.AL4_system.Substring(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line), F_Start, ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos-1);
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("'");
      ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(")");
    }
  }
}
