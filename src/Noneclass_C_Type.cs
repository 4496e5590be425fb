/*
 * Supplies a do-nothing variant of Methods_C_Type, tied to a C_Type object through the base
 * constructor. Every override here either has an empty body or returns a fixed neutral value: an
 * empty string, 0, false, or the hard_link of a NoneObj instance of the class the lookup would
 * return (C_Type, C_Fun, C_Var, C_Table, C_Compiler or C_CCC_load). Lookups therefore hand back a
 * typed placeholder reference rather than null. Each overridden loading, precompiling,
 * translating, checking and saving step runs without changing anything or reporting messages.
 */
namespace AL4_project
{

public class Noneclass_C_Type : Methods_C_Type
{
  /// <summary>
  /// Only forwards obj_this to the base; this class adds no fields and sets nothing else up.
  /// </summary>
  public Noneclass_C_Type(AL4_project.C_Type obj_this) : base(obj_this) {}

  /// <summary>
  /// Has nothing of its own to release, since the class declares no fields.
  /// </summary>
  public override void Erase() {}

  /// <summary>
  /// Both name queries yield "", so string concatenation or comparison with them never meets null.
  /// </summary>
  public override string M_Name_of_class() { return ""; }

  public override void M_Provide_names_lowered() {}

  public override string M_Whole_name() { return ""; }

  /// <summary>
  /// The top base is the none type placeholder itself, not some other type.
  /// </summary>
  public override AL4.Ref_obj M_Top_base() { return C_Type.NoneObj_C_Type.hard_link; }

  /// <summary>
  /// M_comp and M_Compiler return the same none compiler link.
  /// </summary>
  public override AL4.Ref_obj M_comp() { return C_Compiler.NoneObj_C_Compiler.hard_link; }

  public override AL4.Ref_obj M_Compiler() { return C_Compiler.NoneObj_C_Compiler.hard_link; }

  /// <summary>
  /// Loading reads nothing, whatever X_C and X_Ascii hold.
  /// </summary>
  public override void M_Load(AL4.Ref_obj X_C, bool X_Ascii) {}

  public override void M_Handle_header() {}

  public override void M_interprete_attributes_of_class() {}

  /// <summary>
  /// Errors and warnings addressed to this object are dropped, so no diagnostic comes out of these
  /// two calls.
  /// </summary>
  public override void M_err(string X_M) {}

  public override void M_warn(string X_M) {}

  public override void M_handle_modifier(string X_Id) {}

  public override void M_Handle_import() {}

  /// <summary>
  /// Returns 0 whatever the input; with X_From = 10 the result is still 0, not a position at or
  /// after X_From.
  /// </summary>
  public override int M_find_ending(string X_Seq, int X_From) { return 0; }

  public override void M_Handle_base() {}

  public override void M_Precompile() {}

  public override void M_do_class_translation() {}

  public override void M_translate_fields_constants(string X_Section) {}

  public override void M_translate_methods_functions(string X_Section) {}

  public override void M_translate_fun(AL4.Ref_obj X_fun, AL4.Ref_obj X_to) {}

  public override void M_translate_enums_structures(string X_Section) {}

  public override void M_translate_enum1(AL4.Ref_obj X_To) {}

  public override void M_translate_structure1(AL4.Ref_obj X_To) {}

  public override void M_collect_Ending() {}

  public override void M_precompile_base() {}

  public override void M_precompile_const() {}

  public override void M_assign_array_of_const(AL4.Ref_obj X_c) {}

  public override void M_check_constant_not_duplicated(AL4.Ref_obj X_C) {}

  /// <summary>
  /// A failed search for a constant set is shown by the none type link.
  /// </summary>
  public override AL4.Ref_obj M_Find_set_of_constants(string X_Name) { return C_Type.NoneObj_C_Type.hard_link; }

  public override void M_check_new_set_of_const(AL4.Ref_obj X_New) {}

  public override void M_precompile_var(string X_Type_n) {}

  public override void M_precompile_native() {}

  public override void M_precompile_todo() {}

  public override void M_precompile_table() {}

  public override void M_precompile_enum() {}

  public override void M_subtype_abandoned_or_deprecated(AL4.Ref_obj X_Sub) {}

  public override void M_precompile_structure() {}

  public override void M_modifier_obj_CLAMP(AL4.Ref_obj X_Field) {}

  public override void M_precompile_fun(string X_Keyword) {}

  public override void M_precompile_override() {}

  public override void M_wait_for_array(AL4.Ref_obj X_P, AL4.Ref_obj X_P2) {}

  public override void M_check_names_uniq(AL4.ArrayStr X_N, AL4.ArrayStr X_A, bool X_Append) {}

  public override void M_precompile_construct() {}

  public override void M_precompile_destruct() {}

  public override void M_handle_constr_destr(AL4.Ref_obj X_F) {}

  public override void M_precompile_test() {}

  public override void M_precompile_operator() {}

  /// <summary>
  /// Reports 0 as the end position for any function.
  /// </summary>
  public override int M_skip_to_end_of_fun(AL4.Ref_obj X_F) { return 0; }

  public override void M_precompile_history() {}

  public override void M_history_created_updated() {}

  public override void M_items_added_fixed_changed() {}

  public override void M_skip_string() {}

  public override void M_Correspond() {}

  public override void M_Can_be_imported(AL4.Ref_obj X_T, string X_N) {}

  public override void M_method_correspond_types(AL4.Ref_obj X_F) {}

  public override void M_Use_imported(AL4.Ref_obj X_C) {}

  /// <summary>
  /// Every type, enum or structure search gives the none type link, and X_Error does not produce a
  /// message.
  /// </summary>
  public override AL4.Ref_obj M_Find_type(string X_T) { return C_Type.NoneObj_C_Type.hard_link; }

  public override AL4.Ref_obj M_Find_enum(string X_T, bool X_Structures, bool X_Error) { return C_Type.NoneObj_C_Type.hard_link; }

  public override AL4.Ref_obj M_find_enum_or_struct(string X_T, bool X_Structures, bool X_Error) { return C_Type.NoneObj_C_Type.hard_link; }

  /// <summary>
  /// Enum item lookups give the none variable link, the same placeholder used for fields and
  /// constants.
  /// </summary>
  public override AL4.Ref_obj M_Find_enum_item(string X_N) { return C_Var.NoneObj_C_Var.hard_link; }

  public override AL4.Ref_obj M_Search_enum_item(string X_N) { return C_Var.NoneObj_C_Var.hard_link; }

  public override AL4.Ref_obj M_Find_table(string X_Name) { return C_Table.NoneObj_C_Table.hard_link; }

  /// <summary>
  /// All function, test and operator searches give the none function link, whatever the flags,
  /// operator byte or operands; X_Usage_inc changes nothing.
  /// </summary>
  public override AL4.Ref_obj M_Find_fun(string X_N, bool X_Usage_inc) { return C_Fun.NoneObj_C_Fun.hard_link; }

  public override AL4.Ref_obj M_Find_fun_of_val(string X_N) { return C_Fun.NoneObj_C_Fun.hard_link; }

  public override AL4.Ref_obj M_Search_fun(string X_N, int X_Flags, bool X_Usage_inc) { return C_Fun.NoneObj_C_Fun.hard_link; }

  /// <summary>
  /// Reports that nothing is imported for any X_C.
  /// </summary>
  public override bool M_Importing(AL4.Ref_obj X_C) { return false; }

  public override void M_provide_hash_table_functions() {}

  public override AL4.Ref_obj M_do_search_fun(string X_N, int X_Flags, bool X_Usage_inc) { return C_Fun.NoneObj_C_Fun.hard_link; }

  public override AL4.Ref_obj M_Search_test(string X_N) { return C_Fun.NoneObj_C_Fun.hard_link; }

  public override AL4.Ref_obj M_Search_operator(byte X_Op, AL4.Ref_obj X_A, AL4.Ref_obj X_B) { return C_Fun.NoneObj_C_Fun.hard_link; }

  /// <summary>
  /// Field lookups by either method give the none variable link.
  /// </summary>
  public override AL4.Ref_obj M_Find_field(string X_N) { return C_Var.NoneObj_C_Var.hard_link; }

  public override AL4.Ref_obj M_Search_field(string X_Name) { return C_Var.NoneObj_C_Var.hard_link; }

  public override void M_Make_final_names(AL4.ArrayStr X_All_class_fin) {}

  public override void M_Set_method_final_name(AL4.Ref_obj X_M) {}

  /// <summary>
  /// Final name queries yield "", both for an ancestor method and for the next free name.
  /// </summary>
  public override string M_ancestor_method_final_name(AL4.Ref_obj X_A) { return ""; }

  public override void M_make_final_name(string X_Pref, AL4.ArrayStr X_All_class_fin) {}

  public override void M_class_having_callback_functions_must_not_conflict() {}

  public override string M_Next_final_name(AL4.ArrayStr X_N) { return ""; }

  /// <summary>
  /// No name ever counts as used, so M_name_is_used returns false even for a name already in the
  /// list.
  /// </summary>
  public override bool M_name_is_used(string X_Name) { return false; }

  public override void M_Calculate_const() {}

  public override void M_calculate_1_const(AL4.Ref_obj X_c) {}

  public override void M_Check_surnamed_enums() {}

  public override void M_mark_surnamed_enums(AL4.ArrayObjHard X_Enums) {}

  public override void M_mark_surnamed(AL4.Ref_obj X_It, AL4.ArrayObjHard X_All) {}

  public override void M_Compile_code() {}

  public override void M_check_field_hides_defined_in_base_classes(string X_Name) {}

  public override void M_fix_field_final_name(AL4.Ref_obj X_Field) {}

  public override void M_Ensure_table_compiled(AL4.Ref_obj X_Table) {}

  public override void M_Provide_construct() {}

  public override void M_Detect_bad(string X_Text) {}

  public override void M_Detect_descr(byte X_A, string X_Descr) {}

  public override void M_Detect(byte X_A) {}

  /// <summary>
  /// Returns false for any pair of objects, including the same object passed twice.
  /// </summary>
  public override bool M_Is_descend(AL4.Ref_obj X_B, AL4.Ref_obj X_C) { return false; }

  public override bool M_Any_case() { return false; }

  /// <summary>
  /// A constant search gives the none variable link whether or not nesting is allowed.
  /// </summary>
  public override AL4.Ref_obj M_Search_const(string X_Name, bool X_Allow_nesting) { return C_Var.NoneObj_C_Var.hard_link; }

  public override void M_Check_recursive() {}

  public override void M_Check_structure_recursive(AL4.Ref_obj X_St, int X_Total_struc) {}

  public override void M_Check_tested() {}

  public override void M_analyse_tests(string X_Path, string X_Call) {}

  public override void M_Collect_ref() {}

  public override void M_Check_ref() {}

  /// <summary>
  /// Returns false and leaves X_Hard unchanged.
  /// </summary>
  public override bool M_add_types_ref(AL4.ArrayObjHard X_Hard) { return false; }

  public override void M_message_hard_ref(AL4.Ref_obj X_T) {}

  /// <summary>
  /// Reports no destructors.
  /// </summary>
  public override bool M_Has_destructors() { return false; }

  /// <summary>
  /// Scanning a string constant yields "" at any offset.
  /// </summary>
  public override string M_Scan_string_const(int X_Where) { return ""; }

  public override void M_Create_constants_calc() {}

  public override void M_gen_save_result(int X_Index, AL4.Ref_obj X_V, AL4.Ref_obj X_F) {}

  public override void M_Optimize() {}

  public override void M_Save_ccc(AL4.Ref_obj X_C, string X_Ext) {}

  public override void M_Load_ccc_second_stage() {}

  /// <summary>
  /// Reports that nothing was loaded from ccc, which matches M_Get_ccc returning the none loader
  /// link.
  /// </summary>
  public override bool M_Loaded_from_ccc() { return false; }

  public override AL4.Ref_obj M_Get_ccc() { return C_CCC_load.NoneObj_C_CCC_load.hard_link; }
}

}
