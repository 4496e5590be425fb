/*
 * Generates the runtime type information section of the C# output. It writes tables describing
 * every compiled class and the enums and structures nested in it, and per-class override methods
 * that give access to fields by index. M_output_RTTI_info_tables gives each type a global index
 * and writes a type-info array, a matching type-kind array and an enum item array into the
 * generator's output line list F_o. It then adds default virtual RTTI methods that report no
 * fields. M_generate_RTTI_methods emits a class's overrides by calling M_generate_1_RTTI_method
 * once per method code, and that method hands the switch cases to M_generate_RTTI_fields.
 */
using System;
using AL4;
namespace AL4_project
{
public partial class Methods_C_Generator : Methods_AL4_object {

/// <summary>
/// Writes RTTI_type_info and RTTI_type_kinds so that one index selects the same type in both. Index
/// 0 is Object, indices 1 to 5 are the five primitives, then come the classes in F_All_classes
/// order, then every nested enum and structure record. Example with 3 classes, where the first has
/// one enum and one structure: the classes get 6, 7 and 8, the enum gets 9 and the structure 10,
/// and the first class line carries ",rec:9,count:2". Each new index is stored in the type's
/// F_Type_total_index through M_renumber.
/// </summary>
public virtual void M_output_RTTI_info_tables
  () {
  // Nested enum and structure records for RTTI_type_info, held back so they land after all class
  // entries.
  DynAStr Info_records = new DynAStr();
  // Enum item lines for RTTI_enum_items; its Count at the time an enum is visited is that enum's
  // start offset in the table.
  DynAStr Items = new DynAStr();
  // Buffer for the RTTI_type_kinds array, header included; it is flushed into F_o only after the
  // type-info array is closed, because F_o is written strictly in sequence.
  DynAStr E = new DynAStr();
  // Kind entries for the nested records, kept in the same order as Info_records so both arrays
  // share indices.
  DynAStr Enum_infos = new DynAStr();
  // X_Class, E_type and S_type hold hard references to the type being visited, taken by
  // Object_assign_hard and released in the finally block.
  Ref_obj X_Class = C_Type.NoneObj_C_Type.hard_link;
  string X = "";
  Ref_obj E_type = C_Type.NoneObj_C_Type.hard_link;
  Ref_obj S_type = C_Type.NoneObj_C_Type.hard_link;
  string S = "";
  string EE = "";
  try {
    Info_records.Delete_range(0, Int32.MaxValue);
    Items.Delete_range(0, Int32.MaxValue);
    // The kind array and the info array are started together and receive one entry per type in the
    // same order.
    E.Add(C_Generator.M_sp(4) + "public static int[] RTTI_type_kinds = {");
    Enum_infos.Delete_range(0, Int32.MaxValue);
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public static string[] RTTI_type_info = {");
    // Kind 7 for index 0, the "{|Object}" entry written to F_o next.
    E.Add(C_Generator.M_sp(8) + "7, ");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "\"" + "{|Object}" + "\",");
    // Kinds 0 to 4 for the five primitive entries at indices 1 to 5, written on one line.
    E.Add(C_Generator.M_sp(8) + "0, 1, 2, 3, 4, ");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "\"" + "BOOL|EAN" + "\",");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "\"" + "BYTE" + "\",");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "\"" + "INT|EGER" + "\",");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "\"" + "REAL" + "\",");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "\"" + "STR|ING" + "\",");
    // Class at position AA gets index 6 + AA, right after the six fixed entries.
    for (int A = ((C_Compiler) ((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count, AA = 0; AA < A; AA++) {
      AL4_object.Object_assign_hard(ref X_Class, ((C_Compiler) ((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj(AA).Obj);
      // Each loop step uses one unit of the shared activity counter, and when it goes below zero
      // check_long_operation is called; the same pattern is in every loop below.
      if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
      ((C_Type) X_Class.Obj.write).F_Type_total_index = THIS.Do.M_renumber(((C_Type) X_Class.Obj).F_Type_total_index, 6 + AA);
      // The kind line carries the class's first name as a trailing comment in the generated code.
      E.Add(C_Generator.M_sp(8) + "7, // " + ((C_Type) X_Class.Obj).F_Names.get_str(0));
      X = ((C_Type) X_Class.Obj).Do.M_Whole_name();
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "\"" + X);
      // The base is referred to by its type index, its position in F_All_classes plus 6.
      if (!AL4_system.Is_none(((C_Type) X_Class.Obj).F_Base_))
        ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ",base:" + AL4_system.Str(((C_Compiler) ((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.IndexOf(((C_Type) X_Class.Obj).F_Base_) + 6));
      // rec is the type index of this class's first nested record: 6 + class count + records
      // already queued. count covers enums and structures together, which are queued contiguously,
      // enums first.
      if (((C_Type) X_Class.Obj).F_Enums_.Count + ((C_Type) X_Class.Obj).F_Structures_.Count > 0) {
        ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ",rec:" + AL4_system.Str(6 + ((C_Compiler) ((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count + Info_records.Count) + ",count:" + AL4_system.Str(((C_Type) X_Class.Obj).F_Enums_.Count + ((C_Type) X_Class.Obj).F_Structures_.Count));
        for (int B = ((C_Type) X_Class.Obj).F_Enums_.Count, BB = 0; BB < B; BB++) {
          AL4_object.Object_assign_hard(ref E_type, ((C_Type) X_Class.Obj).F_Enums_.get_obj(BB).Obj);
          if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
          ((C_Type) E_type.Obj.write).F_Type_total_index = THIS.Do.M_renumber(((C_Type) E_type.Obj).F_Type_total_index, 6 + ((C_Compiler) ((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count + Info_records.Count);
          Enum_infos.Add(C_Generator.M_sp(14) + "5, //" + ((C_Type) E_type.Obj).F_Names.get_str(0));
          // items is the enum's start offset in RTTI_enum_items (the current Items.Count) and
          // count is its number of items. M_add_items_of_enum then appends exactly those lines,
          // which keeps the next enum's offset correct.
          Info_records.Add(C_Generator.M_sp(14) + "\"" + ((C_Type) E_type.Obj).Do.M_Whole_name() + ",items:" + AL4_system.Str(Items.Count) + ",count:" + AL4_system.Str(((C_Type) E_type.Obj).F_Items.Count) + "\",");
          C_Generator.M_add_items_of_enum(Items, E_type);
          } // for enums
        for (int C = ((C_Type) X_Class.Obj).F_Structures_.Count, CC = 0; CC < C; CC++) {
          AL4_object.Object_assign_hard(ref S_type, ((C_Type) X_Class.Obj).F_Structures_.get_obj(CC).Obj);
          if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
          ((C_Type) S_type.Obj.write).F_Type_total_index = THIS.Do.M_renumber(((C_Type) S_type.Obj).F_Type_total_index, 6 + ((C_Compiler) ((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count + Info_records.Count);
          // Structures get kind 7, like classes; the comment in the generated line is the owner
          // class name and the structure name.
          Enum_infos.Add(C_Generator.M_sp(14) + "7, //" + ((C_Type) X_Class.Obj).F_Names.get_str(0) + "." + ((C_Type) S_type.Obj).F_Names.get_str(0));
          // Structure records carry no items part; the generated comment repeats the type index
          // just assigned.
          Info_records.Add(C_Generator.M_sp(14) + "\"" + ((C_Type) S_type.Obj).Do.M_Whole_name() + "\",// / " + AL4_system.Str(((C_Type) S_type.Obj).F_Type_total_index));
          } // for structures
        } // if at least 1 enum or structure
      ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "\"" + ", // " + AL4_system.Str(((C_Type) X_Class.Obj).F_Type_total_index));
      } // for classes
    // Nested record kinds follow the class kinds in E, matching the order in which Info_records
    // follows the class entries in F_o.
    for (int D = Enum_infos.Count, DD = 0; DD < D; DD++) {
      S = Enum_infos.get_str(DD);
      if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
      E.Add(S);
      } // for copy type kinds
    // Records are written only after every class line, which is what makes the rec values computed
    // above valid.
    for (int F = Info_records.Count, FF = 0; FF < F; FF++) {
      S = Info_records.get_str(FF);
      if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(S);
      } // for copy
    // The kind array ends with -1 and the info array with an empty string, so generated code can
    // find the end of either table without a count.
    E.Add(C_Generator.M_sp(8) + "-1 };");
    E.Add("");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "\"" + "\"" + "};");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("");
    // The buffered kind array goes out only now, after the info array is closed with "};".
    for (int G = E.Count, GG = 0; GG < G; GG++) {
      S = E.get_str(GG);
      if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(S);
      } // for table
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public static string[] RTTI_enum_items = {");
    // Each item line is copied as M_add_items_of_enum formatted it. After the loop the trailing
    // comma is stripped from the last line, which is the array header when there are no items. The
    // RTTI_object_* methods written next are base defaults that report zero fields and return
    // neutral values; classes replace them with overrides from M_generate_1_RTTI_method.
    for (int H = Items.Count, HH = 0; HH < H; HH++) {
      EE = Items.get_str(HH);
      if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(EE);
      } // for enum item table
    ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, C_String_functions.M_Remove_trailing(((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1), ","));
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "};");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual int RTTI_object_field_count()");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return 0;");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual string RTTI_object_field_name(int index)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return " + "\"" + "\"" + ";");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual int RTTI_object_info_field(int index, int What)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return  0;");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual bool RTTI_object_get_bool(int index, int Index_in_array)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return false;");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual byte RTTI_object_get_byte(int index, int Index_in_array)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return 0;");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual int RTTI_object_get_int(int index, int Index_in_array)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return 0;");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual double RTTI_object_get_real(int index, int Index_in_array)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return 0;");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual ArrayAny RTTI_object_get_array(int index)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return null;");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual bool RTTI_object_set_bool(int index, bool Value, int Index_in_array)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return false;");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual bool RTTI_object_set_byte(int index, int Value, int Index_in_array)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return false;");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual bool RTTI_object_set_int(int index, int Value, int Index_in_array)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return false;");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual bool RTTI_object_set_real(int index, double Value, int Index_in_array)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return false;");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual string RTTI_object_get_string(int index, int Index_in_array)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return " + "\"" + "\"" + ";");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual bool RTTI_object_set_string(int index, string Value, int Index_in_array)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return false;");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual Ref_obj RTTI_object_get_object(int index, int Index_in_array)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return NoneObj_AL4_object.hard_link;");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual bool RTTI_object_set_object(int index, Ref_obj Value, int Index_in_array)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return false;");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual void RTTI_object_field_array_insert(int index, int Insert_pos_in_array)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual void RTTI_object_field_array_delete(int index, int Delete_pos_in_array, int Count_to_delete)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public virtual void RTTI_object_field_array_allocate(int index, int Count_to_allocate)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    } // try
  catch (OutOfMemoryException Ouch) {
    // An out-of-memory error is passed to Any_exception and rethrown only when Recursion_counter
    // is above 1; otherwise the method returns with F_o holding whatever was written up to that
    // point.
    AL4_system.Any_exception(Ouch); if ( AL4_system.Recursion_counter > 1 ) throw;
    } // catch OutOfMemory
  finally {
    // Runs on success and on failure, emptying the four buffers.
    Info_records.Clear(); Items.Clear(); E.Clear(); Enum_infos.Clear();
    // Drops the hard reference each visitor local still holds on the last type assigned to it, or
    // on the none object if its loop never ran.
    X_Class.Ref_dec_hard();
    E_type.Ref_dec_hard();
    S_type.Ref_dec_hard();
    } // finally
  }

/// <summary>
/// Emits eight override methods for X_Class, one per method code from 0 to 7. Each call appends a
/// complete method to F_o, so the call order here is the order of the methods in the generated
/// class.
/// </summary>
public virtual void M_generate_RTTI_methods
  ( Ref_obj X_Class )
  {
    // Code 0 gives the parameterless field count; every other code gets an index parameter and a
    // switch on it.
    THIS.Do.M_generate_1_RTTI_method(X_Class, "int RTTI_object_field_count", 0);
    THIS.Do.M_generate_1_RTTI_method(X_Class, "string RTTI_object_field_name", 1);
    THIS.Do.M_generate_1_RTTI_method(X_Class, "int RTTI_object_info_field", 2);
    // Code 3 is the only getter emitted here; codes 4 to 7 are setters for bool, int, real and
    // string.
    THIS.Do.M_generate_1_RTTI_method(X_Class, "string RTTI_object_get_string", 3);
    THIS.Do.M_generate_1_RTTI_method(X_Class, "bool RTTI_object_set_bool", 4);
    THIS.Do.M_generate_1_RTTI_method(X_Class, "bool RTTI_object_set_int", 5);
    THIS.Do.M_generate_1_RTTI_method(X_Class, "bool RTTI_object_set_real", 6);
    THIS.Do.M_generate_1_RTTI_method(X_Class, "bool RTTI_object_set_string", 7);
  }

/// <summary>
/// Writes one override method into F_o. X_What selects the parameter list, whether the body
/// switches on index, and the fallback return. The body contents come from M_generate_RTTI_fields.
/// Example: code 5 yields "public override bool RTTI_object_set_int(int index, int Value, int
/// Index_in_array)", a switch on index, then "return false;".
/// </summary>
public virtual void M_generate_1_RTTI_method
  ( Ref_obj  X_Class
  , string X_Method_name
  , byte X_What )
  { try {
    string A = "";
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "public override " + X_Method_name + "(");
    // Every code except 0 starts its parameter list with "int index"; the switch below appends the
    // rest to the same line.
    if (X_What != 0) ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "int index");
    // Extra parameters are chosen by code: 4 to 7 add a typed Value and Index_in_array, 3, 8 and 9
    // add only Index_in_array, 2 adds What, and 0 and 1 add nothing.
    switch (X_What) {
      case 4  : ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", bool Value, int Index_in_array"); break;
      case 5  : ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", int Value, int Index_in_array"); break;
      case 6  : ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", double Value, int Index_in_array"); break;
      case 7  : ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", string Value, int Index_in_array"); break;
      case 8  :
      case 9  :
      case 3  : ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", int Index_in_array"); break;
      case 2  : ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", int What"); break;
      case 0  :
      case 1  : break;
      } // switch
    ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ")");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "{");
    // Only indexed methods switch on index; for code 0 the braces written next form a plain block.
    if (X_What != 0) ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "switch(index)");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "{");
    // Fills the brace block with whatever M_generate_RTTI_fields emits for X_Class and this code.
    THIS.Do.M_generate_RTTI_fields(X_Class, 0, X_What);
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "}");
    // Fallback return for when no case in the switch returned.
    switch (X_What) {
      // For code 0, M_generate_RTTI_fields is called a second time and its returned number becomes
      // the literal field count in "return N;".
      case 0  : A = AL4_system.Str(THIS.Do.M_generate_RTTI_fields(X_Class, 0, X_What));
                ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return " + A + ";"); break;
      // Codes 1 and 3 return strings, so their fallback is an empty string.
      case 1  :
      case 3  : ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return " + "\"" + "\"" + ";"); break;
      // Setter codes fall back to false.
      case 4  :
      case 5  :
      case 6  :
      case 7  :
      case 9  : ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return false;"); break;
      // Code 8 falls back to NoneObj_AL4_object.
      case 8  : ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return NoneObj_AL4_object;"); break;
      } // switch
    // Code 2 has no case in the switch above, so its fallback "return 0;" is added here.
    if (X_What == 2) ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8) + "return 0;");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "}");
    ((C_Generator)THIS.hard_link.Obj.write).F_o.Add("");
    } // try
  catch (OutOfMemoryException Ouch) {
    // Same out-of-memory handling as in M_output_RTTI_info_tables: reported, and rethrown only
    // when Recursion_counter is above 1.
    AL4_system.Any_exception(Ouch); if ( AL4_system.Recursion_counter > 1 ) throw;
    } // catch OutOfMemory
  }
} // class AL4_project.Methods_C_Generator
} // namespace
