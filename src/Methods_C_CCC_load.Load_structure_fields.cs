/*
 * Reads a class's declarations from a line-based text form through the shared parser held in
 * F_ccc. It loads enum types with their items, structure types with their fields, class fields,
 * and constants with their values, initial expressions and array items. Each loader consumes a
 * header token and then walks lines until a terminator: a line not starting with a quote for
 * enums, a ';' line otherwise. Each walk is capped at the parser's line count plus one. Without
 * F_implementing_part, new C_Type and C_Var objects are created and attached to the current class;
 * with it, structures and fields made earlier are found again by position and completed with
 * resolved types, sizes and initial values. The four loaders hold working objects by hard
 * reference and release them in finally, while links to owners and types are weak.
 */
#pragma warning disable 109
namespace AL4_project {
public partial class Methods_C_CCC_load : AL4.Methods_AL4_object {
/// <summary>
/// Reads one ENUM block. It creates a kind 4 C_Type owned by the current class and registers it in
/// F_Enums_. It then reads one item per line while lines start with a quote, numbering the items
/// from 0 in order. It behaves the same whatever F_implementing_part says.
/// </summary>
public virtual void M_load_enum() {
// Starts at the none object's hard link, so the finally block can release it even when no enum was
// created.
AL4.Ref_obj/* C_Type */ enum_w = C_Type.NoneObj_C_Type.hard_link;
int item_value_w = 0;
int line_index_w = 0;
AL4.Ref_obj/* C_Var */ item_w = C_Var.NoneObj_C_Var.hard_link;
try {
try {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("ENUM");
// Created owned by the current class; the local hard reference taken here is released in finally.
AL4.AL4_object.Object_assign_hard(ref enum_w, C_Type.New().Owned_by(THIS.Do.M_class()).Obj);
((C_Type) enum_w.Obj.write).F_Kind = 4;
// Weak back link from the enum to the class it was declared in.
AL4.AL4_object.Object_assign_weak(ref ((C_Type) enum_w.Obj.write).F_Base_, THIS.Do.M_class().Obj);
((C_Type) enum_w.Obj).Do.CONSTRUCT();
((C_Type) THIS.Do.M_class().Obj.write).F_Enums_.Add(enum_w);
// false here, whereas the field loaders pass true and keep the returned final name; the result is
// ignored here.
THIS.Do.M_read_name(((C_Type) enum_w.Obj).F_Names, false);
// Optional final= clause; when present, the following identifier becomes F_Final_name, otherwise
// that field is not touched here.
if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("final=")) {
((C_Type) enum_w.Obj.write).F_Final_name = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident();
}
// Starts at -1 so the increment before each item gives the first item 0; e.g. three items get
// Int_c 0, 1 and 2.
item_value_w = -1;
int first_line_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line;
// The bound is the parser's count plus one, so the loop runs at most count minus first line plus
// one times; the usual exit is the return on the terminating line.
int line_limit_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
line_limit_w++;
line_index_w = first_line_w;
for (; line_index_w < line_limit_w; line_index_w++) {
// Decrements the global activity counter and lets check_long_operation run once it drops below
// zero; every loop below repeats this.
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
AL4.AL4_system.check_long_operation();
}
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
// Item lines begin with a quote character; the first line that does not ends the enum.
if (! "\'".Equals(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char())) {
return ;
}
item_value_w++;
// One fresh constant C_Var per item, held in the same local hard reference, which is reassigned on
// each pass.
AL4.AL4_object.Object_assign_hard(ref item_w, C_Var.New().Obj);
((C_Var) item_w.Obj.write).F_Line = 0;
((C_Var) item_w.Obj.write).F_Is_const = true;
// Weak link from the item to its enum type.
AL4.AL4_object.Object_assign_weak(ref ((C_Var) item_w.Obj.write).F_Type_, enum_w.Obj);
((C_Var) item_w.Obj.write).F_Int_c = item_value_w;
((C_Var) item_w.Obj).Do.CONSTRUCT();
((C_Type) enum_w.Obj).F_Items.Add(item_w);
// The item's name is read only after it has been added to F_Items, from the line whose quote was
// just checked.
THIS.Do.M_read_name(((C_Var) item_w.Obj).F_Names, false);
}
}
catch (System.OutOfMemoryException except_5) {
// Only OutOfMemoryException is caught. It is reported through Any_exception and rethrown when
// Recursion_counter exceeds 1; otherwise the method returns, keeping whatever was loaded so far.
AL4.AL4_system.Any_exception(except_5);
if (AL4.AL4_system.Recursion_counter > 1) {
throw; 
}
return ;
}
}
finally {
// Releases both hard references on every exit path, including the early return at the end of the
// items.
enum_w.Ref_dec_hard();
item_w.Ref_dec_hard();
}
}
/// <summary>
/// Reads one STRUCTURE block and its field lines. In the first pass it creates a kind 7 C_Type
/// under the current class and one C_Var per field. In the implementing pass it takes the structure
/// at position F_cur_struc in F_Structures_ and each field at its position, and only resolves the
/// field types.
/// </summary>
public virtual void M_load_structure() {
AL4.Ref_obj/* C_Type */ struct_w = C_Type.NoneObj_C_Type.hard_link;
// Position of the current field within this structure; it is -1 before the loop and is used only
// in the implementing pass to find the field made earlier.
int field_index_w = 0;
int line_index_w = 0;
string type_n_w = "";
// Reused for every field and emptied before each use.
AL4.DynAStr names_w = new AL4.DynAStr();
string final_name_w = "";
int total_w = 0;
string dims_w = "";
AL4.Ref_obj/* C_Var */ field_w = C_Var.NoneObj_C_Var.hard_link;
string name_w = "";
try {
try {
((C_CCC_load) THIS.hard_link.Obj.write).F_cur_struc = ((C_CCC_load) THIS.hard_link.Obj).F_cur_struc + 1;
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("STRUCTURE");
// First pass: build the structure type and attach it to the class.
if (! ((C_CCC_load) THIS.hard_link.Obj).F_implementing_part) {
AL4.AL4_object.Object_assign_hard(ref struct_w, C_Type.New().Owned_by(THIS.Do.M_class()).Obj);
((C_Type) struct_w.Obj.write).F_Kind = 7;
AL4.AL4_object.Object_assign_weak(ref ((C_Type) struct_w.Obj.write).F_In_class_, THIS.Do.M_class().Obj);
((C_Type) struct_w.Obj).Do.CONSTRUCT();
((C_Type) THIS.Do.M_class().Obj.write).F_Structures_.Add(struct_w);
THIS.Do.M_read_name(((C_Type) struct_w.Obj).F_Names, false);
if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("final=")) {
((C_Type) struct_w.Obj.write).F_Final_name = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident();
}
}
else {
// Structures are matched by order, since the counter bumped on entry selects the entry at that
// index. Both passes must therefore meet the structures in the same order. The header text up to a
// space is skipped rather than read.
AL4.AL4_object.Object_assign_hard(ref struct_w, ((C_Type) THIS.Do.M_class().Obj).F_Structures_.get_obj(((C_CCC_load) THIS.hard_link.Obj).F_cur_struc).Obj);
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to(" ");
}
field_index_w = -1;
int first_line_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line;
int line_limit_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
line_limit_w++;
line_index_w = first_line_w;
for (; line_index_w < line_limit_w; line_index_w++) {
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
AL4.AL4_system.check_long_operation();
}
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
// A ';' line closes the structure; M_Fin is called once more before returning.
if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(";")) {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
return ;
}
field_index_w++;
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
// The type name is the text up to the next space; it is kept as text in the first pass and
// resolved with M_restore_type in the implementing pass.
type_n_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to(" ");
// Empties the list left from the previous field by deleting from index 0 with Int32.MaxValue as
// the range.
names_w.Delete_range(0, System.Int32.MaxValue);
final_name_w = THIS.Do.M_read_name(names_w, true);
// The integer after the names is stored as F_Total_i in the first pass.
total_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
// A '[' after the spaces marks an array, and the rest of the line, brackets included, becomes the
// dimension text.
if ("[".Equals(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char())) {
dims_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line();
}
else {
// The reset is needed because dims_w would otherwise carry over from the previous field.
dims_w = "";
}
if (! ((C_CCC_load) THIS.hard_link.Obj).F_implementing_part) {
AL4.AL4_object.Object_assign_hard(ref field_w, C_Var.New().Obj);
// Below, Is_array is set when any dimension text was read, and Is_fixed unless that text is empty
// or exactly '[]'. Size_n drops the first and last characters; e.g. '[10]' gives Size_n '10' and
// Size_value 10.
AL4.AL4_object.Object_assign_weak(ref ((C_Var) field_w.Obj.write).F_In_type_, struct_w.Obj);
((C_Var) field_w.Obj.write).F_Line = 0;
((C_Var) field_w.Obj.write).F_Is_array = ! "".Equals(dims_w);
((C_Var) field_w.Obj.write).F_Is_fixed = ! AL4.AL4_system.ArrayContains(new string[]{"", "[]"}, dims_w);
((C_Var) field_w.Obj.write).F_Size_n = AL4.AL4_system.Substring(dims_w, 1, (dims_w.Length - 1) - 1);
((C_Var) field_w.Obj.write).F_Size_value = AL4.AL4_system.Int(AL4.AL4_system.Substring(dims_w, 1, (dims_w.Length - 1) - 1));
((C_Var) field_w.Obj.write).F_Type_n = type_n_w;
((C_Var) field_w.Obj).Do.CONSTRUCT();
((C_Type) struct_w.Obj).F_Field.Add(field_w);
((C_Var) field_w.Obj.write).F_Total_i = total_w;
((C_Var) field_w.Obj).Do.M_Set_final_name(final_name_w);
// Copies every name read for this field into its F_Names.
int name_count_w = names_w.Count;
int name_index_w = 0;
for (; name_index_w < name_count_w; name_index_w++) {
name_w = names_w.get_str(name_index_w);
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
AL4.AL4_system.check_long_operation();
}
((C_Var) field_w.Obj.write).F_Names.Add(name_w);
}
}
else {
// The implementing pass reuses the field created earlier at the same position within this
// structure, so field lines must keep their order between passes.
AL4.AL4_object.Object_assign_hard(ref field_w, ((C_Type) struct_w.Obj).F_Field.get_obj(field_index_w).Obj);
}
if (! ((C_CCC_load) THIS.hard_link.Obj).F_implementing_part) {
// In the first pass only class-typed fields get a type, the compiler's TYPE_OBJ, reached through
// the class's parser, with the none compiler given to As_obj as its fallback.
if (C_String_functions.M_Starting(type_n_w, "(\'CLASS\'")) {
AL4.AL4_object.Object_assign_weak(ref ((C_Var) field_w.Obj.write).F_Type_, ((C_Compiler) AL4.AL4_system.As_obj(((C_Parser) ((C_Type) THIS.Do.M_class().Obj).F_Parse.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_OBJ.Obj);
}
}
else {
// The implementing pass resolves each field's type from its text.
AL4.AL4_object.Object_assign_weak(ref ((C_Var) field_w.Obj.write).F_Type_, THIS.Do.M_restore_type(type_n_w).Obj);
}
}
}
catch (System.OutOfMemoryException except_8) {
AL4.AL4_system.Any_exception(except_8);
if (AL4.AL4_system.Recursion_counter > 1) {
throw; 
}
return ;
}
}
finally {
// Releases the hard references and empties the names list on every exit.
struct_w.Ref_dec_hard();
names_w.Clear();
field_w.Ref_dec_hard();
}
}
/// <summary>
/// Reads the fields: block of the current class. The first pass appends a C_Var per line to the
/// class's F_Field. The implementing pass fetches each field by the loader-wide F_cur_field
/// counter, reads an optional initial line that follows, and computes array sizes, possibly from an
/// enum type.
/// </summary>
public virtual void M_load_fields() {
int line_index_w = 0;
string type_n_w = "";
AL4.DynAStr names_w = new AL4.DynAStr();
string final_name_w = "";
// Set to 0 for each field and copied into F_Line.
int line_w = 0;
int total_w = 0;
string dims_w = "";
AL4.Ref_obj/* C_Var */ field_w = C_Var.NoneObj_C_Var.hard_link;
string name_w = "";
// Parser line to return to when the line after a field is not an initial clause.
int saved_line_w = 0;
// Enum type giving an array's size, or the none object when the size is a plain number.
AL4.Ref_obj/* C_Type */ size_type_w = C_Type.NoneObj_C_Type.hard_link;
try {
try {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("fields:");
int first_line_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line;
int line_limit_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
line_limit_w++;
line_index_w = first_line_w;
for (; line_index_w < line_limit_w; line_index_w++) {
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
AL4.AL4_system.check_long_operation();
}
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(";")) {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
return ;
}
((C_CCC_load) THIS.hard_link.Obj.write).F_cur_field = ((C_CCC_load) THIS.hard_link.Obj).F_cur_field + 1;
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
// F_cur_field was just advanced once for this field line; M_load_constants advances the same
// counter, so both walk one running index.
type_n_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to(" ");
names_w.Delete_range(0, System.Int32.MaxValue);
final_name_w = THIS.Do.M_read_name(names_w, true);
line_w = 0;
// The integer after the names is stored as F_Total_i in the first pass.
total_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
if ("[".Equals(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char())) {
dims_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line();
}
else {
dims_w = "";
}
if (! ((C_CCC_load) THIS.hard_link.Obj).F_implementing_part) {
AL4.AL4_object.Object_assign_hard(ref field_w, C_Var.New().Obj);
((C_Var) field_w.Obj.write).F_Line = line_w;
AL4.AL4_object.Object_assign_weak(ref ((C_Var) field_w.Obj.write).F_In_type_, THIS.Do.M_class().Obj);
((C_Var) field_w.Obj.write).F_Is_array = ! "".Equals(dims_w);
((C_Var) field_w.Obj.write).F_Is_fixed = ! AL4.AL4_system.ArrayContains(new string[]{"", "[]"}, dims_w);
((C_Var) field_w.Obj).Do.CONSTRUCT();
((C_Type) THIS.Do.M_class().Obj).F_Field.Add(field_w);
((C_Var) field_w.Obj.write).F_Total_i = total_w;
((C_Var) field_w.Obj).Do.M_Set_final_name(final_name_w);
int name_count_w = names_w.Count;
int name_index_w = 0;
for (; name_index_w < name_count_w; name_index_w++) {
name_w = names_w.get_str(name_index_w);
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
AL4.AL4_system.check_long_operation();
}
((C_Var) field_w.Obj.write).F_Names.Add(name_w);
}
}
else {
// Found by the shared F_cur_field counter in the class's F_Field list, unlike structures, which
// use a local index.
AL4.AL4_object.Object_assign_hard(ref field_w, ((C_Type) THIS.Do.M_class().Obj).F_Field.get_obj(((C_CCC_load) THIS.hard_link.Obj).F_cur_field).Obj);
// When the declaration line is used up, the next line is examined. If it starts with initial, the
// value is loaded onto this field; otherwise the parser's line is put back so the loop reads that
// line again. Either way the position is then set one past M_Last().
if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line()) {
saved_line_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line;
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("initial")) {
THIS.Do.M_load_initial_value(field_w);
}
else {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Line = saved_line_w;
}
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1;
}
// Sizes are computed only in this pass. E.g. '[8]' is stripped to '8' and has no enum, so
// Size_value is 8 and Size_n is '8'.
if (! "".Equals(dims_w)) {
dims_w = AL4.AL4_system.Substring(dims_w, 1, (dims_w.Length - 1) - 1);
// Reset for each field so that an enum size type found for an earlier field is not reused.
AL4.AL4_object.Object_assign_hard(ref size_type_w, C_Type.NoneObj_C_Type.hard_link.Obj);
// A leading '{' means an enum gives the size, found with M_Find_type_enum; the array then has one
// slot per enum item, so a three-item enum gives Size_value 3.
if ("{".Equals(AL4.AL4_system.Single_symbol(dims_w, 0))) {
AL4.AL4_object.Object_assign_hard(ref size_type_w, C_CCC_load.M_Find_type_enum(THIS.Do.M_class(), dims_w, true).Obj);
}
AL4.AL4_object.Object_assign_weak(ref ((C_Var) field_w.Obj.write).F_Size_type_, size_type_w.Obj);
if (! AL4.AL4_system.Is_none(size_type_w)) {
((C_Var) field_w.Obj.write).F_Size_value = ((C_Type) size_type_w.Obj).F_Items.Count;
}
else {
((C_Var) field_w.Obj.write).F_Size_value = AL4.AL4_system.Int(dims_w);
}
((C_Var) field_w.Obj.write).F_Size_n = AL4.AL4_system.Str(((C_Var) field_w.Obj).F_Size_value);
// Size_n ends as the stripped dimension text when there is any; the string built from Size_value
// remains only when that text is empty.
if (! "".Equals(dims_w)) {
((C_Var) field_w.Obj.write).F_Size_n = dims_w;
}
}
}
// Same type handling as for structure fields: TYPE_OBJ for class types in the first pass,
// M_restore_type in the implementing pass.
if (! ((C_CCC_load) THIS.hard_link.Obj).F_implementing_part) {
if (C_String_functions.M_Starting(type_n_w, "(\'CLASS\'")) {
AL4.AL4_object.Object_assign_weak(ref ((C_Var) field_w.Obj.write).F_Type_, ((C_Compiler) AL4.AL4_system.As_obj(((C_Parser) ((C_Type) THIS.Do.M_class().Obj).F_Parse.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_OBJ.Obj);
}
}
else {
AL4.AL4_object.Object_assign_weak(ref ((C_Var) field_w.Obj.write).F_Type_, THIS.Do.M_restore_type(type_n_w).Obj);
}
}
}
catch (System.OutOfMemoryException except_13) {
AL4.AL4_system.Any_exception(except_13);
if (AL4.AL4_system.Recursion_counter > 1) {
throw; 
}
return ;
}
}
finally {
names_w.Clear();
field_w.Ref_dec_hard();
size_type_w.Ref_dec_hard();
}
}
/// <summary>
/// Reads the constants: block. Unlike fields, a new constant C_Var is created and added to F_Const
/// in either pass. Each constant takes its type from the type text and its value from after '='.
/// Array constants then read the item= lines that follow.
/// </summary>
public virtual void M_load_constants() {
int line_index_w = 0;
string type_n_w = "";
AL4.DynAStr names_w = new AL4.DynAStr();
string final_name_w = "";
int line_w = 0;
AL4.Ref_obj/* C_Var */ const_w = C_Var.NoneObj_C_Var.hard_link;
string name_w = "";
int saved_line_w = 0;
string dims_w = "";
try {
try {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("constants:");
int first_line_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line;
int line_limit_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
line_limit_w++;
line_index_w = first_line_w;
for (; line_index_w < line_limit_w; line_index_w++) {
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
AL4.AL4_system.check_long_operation();
}
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(";")) {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
return ;
}
((C_CCC_load) THIS.hard_link.Obj.write).F_cur_field = ((C_CCC_load) THIS.hard_link.Obj).F_cur_field + 1;
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
// Type name up to the next space, compared below against the built-in names.
type_n_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to(" ");
names_w.Delete_range(0, System.Int32.MaxValue);
final_name_w = THIS.Do.M_read_name(names_w, true);
// The integer after the names is read and discarded here, unlike in the field loaders.
line_w = 0;
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
// Reset for each constant; with '[' only the text up to the next space is taken, leaving the rest
// of the line for the '=' value read below.
dims_w = "";
if ("[".Equals(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char())) {
dims_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to(" ");
}
// Size_n is the dimension text without its first and last characters, and Size_value is that text
// converted with Int.
AL4.AL4_object.Object_assign_hard(ref const_w, C_Var.New().Obj);
((C_Var) const_w.Obj.write).F_Line = line_w;
AL4.AL4_object.Object_assign_weak(ref ((C_Var) const_w.Obj.write).F_In_type_, THIS.Do.M_class().Obj);
((C_Var) const_w.Obj.write).F_Is_const = true;
((C_Var) const_w.Obj.write).F_Is_array = ! "".Equals(dims_w);
((C_Var) const_w.Obj.write).F_Is_fixed = ! AL4.AL4_system.ArrayContains(new string[]{"", "[]"}, dims_w);
((C_Var) const_w.Obj.write).F_Size_n = AL4.AL4_system.Substring(dims_w, 1, (dims_w.Length - 1) - 1);
((C_Var) const_w.Obj.write).F_Size_value = AL4.AL4_system.Int(((C_Var) const_w.Obj).F_Size_n);
((C_Var) const_w.Obj).Do.CONSTRUCT();
((C_Type) THIS.Do.M_class().Obj).F_Const.Add(const_w);
((C_Var) const_w.Obj).Do.M_Set_final_name(final_name_w);
int name_count_w = names_w.Count;
int name_index_w = 0;
for (; name_index_w < name_count_w; name_index_w++) {
name_w = names_w.get_str(name_index_w);
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
AL4.AL4_system.check_long_operation();
}
((C_Var) const_w.Obj.write).F_Names.Add(name_w);
}
// Same initial-line lookahead as in M_load_fields, with the line put back when no initial follows.
if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line()) {
saved_line_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line;
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("initial")) {
THIS.Do.M_load_initial_value(const_w);
}
else {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Line = saved_line_w;
}
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1;
}
// Sets a type from the text as the field loaders do, before the switch below assigns one again.
if (! ((C_CCC_load) THIS.hard_link.Obj).F_implementing_part) {
if (C_String_functions.M_Starting(type_n_w, "(\'CLASS\'")) {
AL4.AL4_object.Object_assign_weak(ref ((C_Var) const_w.Obj.write).F_Type_, ((C_Compiler) AL4.AL4_system.As_obj(((C_Parser) ((C_Type) THIS.Do.M_class().Obj).F_Parse.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_OBJ.Obj);
}
}
else {
AL4.AL4_object.Object_assign_weak(ref ((C_Var) const_w.Obj.write).F_Type_, THIS.Do.M_restore_type(type_n_w).Obj);
}
// ('BOOL'), ('REAL') and ('STR') map to the compiler's own types, and a name starting ('ENUM' is
// resolved with M_restore_type. Every other name gets TYPE_INT, class names included. Every branch
// assigns F_Type_.
switch ("(\'BOOL\')".Equals(type_n_w) ? 0 : "(\'REAL\')".Equals(type_n_w) ? 1 : "(\'STR\')".Equals(type_n_w) ? 2 : C_String_functions.M_Starting(type_n_w, "(\'ENUM\'") ? 3 : - 1) {
case 0: 
AL4.AL4_object.Object_assign_weak(ref ((C_Var) const_w.Obj.write).F_Type_, ((C_Compiler) ((C_CCC_load) THIS.hard_link.Obj).F_Compiler_.Obj).F_TYPE_BOOL.Obj);
break;
case 1: 
AL4.AL4_object.Object_assign_weak(ref ((C_Var) const_w.Obj.write).F_Type_, ((C_Compiler) ((C_CCC_load) THIS.hard_link.Obj).F_Compiler_.Obj).F_TYPE_REAL.Obj);
break;
case 2: 
AL4.AL4_object.Object_assign_weak(ref ((C_Var) const_w.Obj.write).F_Type_, ((C_Compiler) ((C_CCC_load) THIS.hard_link.Obj).F_Compiler_.Obj).F_TYPE_STR.Obj);
break;
case 3: 
AL4.AL4_object.Object_assign_weak(ref ((C_Var) const_w.Obj.write).F_Type_, THIS.Do.M_restore_type(type_n_w).Obj);
break;
default:
AL4.AL4_object.Object_assign_weak(ref ((C_Var) const_w.Obj.write).F_Type_, ((C_Compiler) ((C_CCC_load) THIS.hard_link.Obj).F_Compiler_.Obj).F_TYPE_INT.Obj);
break;
}
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("=");
// The value's format follows the kind name of the chosen type: 'BOOL', 'STR' and 'REAL' each have
// their own reader, and any other kind reads an integer into F_Int_c.
string kind_name_w = C_Type.Names_E_kind_type[((C_Type) ((C_Var) const_w.Obj).F_Type_.Obj).F_Kind];
switch ("\'BOOL\'".Equals(kind_name_w) ? 0 : "\'STR\'".Equals(kind_name_w) ? 1 : "\'REAL\'".Equals(kind_name_w) ? 2 : - 1) {
// Only the identifier exactly equal to TRUE gives true; any other identifier gives false.
case 0: 
((C_Var) const_w.Obj.write).F_Bool_c = "TRUE".Equals(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident());
break;
// The whole rest of the line, unquoted by M_unquote_string, is the value, and the position is then
// moved one past M_Last().
case 1: 
((C_Var) const_w.Obj.write).F_Str_c = C_CCC_load.M_unquote_string(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line());
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1;
break;
// Real constants read a real number.
case 2: 
((C_Var) const_w.Obj.write).F_Real_c = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Real_number();
break;
default:
((C_Var) const_w.Obj.write).F_Int_c = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
break;
}
// Runs only for array constants, as F_Is_array is the loop condition. Each item= line adds one
// element built by M_restore_var from the rest of that line, and saved_line_w is refreshed before
// each look. The first other line puts the saved line back and ends the loop.
for (saved_line_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line; ((C_Var) const_w.Obj).F_Is_array; saved_line_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line) {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
if (! ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("item=")) {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Line = saved_line_w;
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1;
break;
}
((C_Var) const_w.Obj.write).F_Items_.Add(THIS.Do.M_restore_var(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line()));
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1;
}
}
}
catch (System.OutOfMemoryException except_18) {
// Same out-of-memory handling as the enum loader.
AL4.AL4_system.Any_exception(except_18);
if (AL4.AL4_system.Recursion_counter > 1) {
throw; 
}
return ;
}
}
finally {
// Empties the names list and releases the constant's hard reference.
names_w.Clear();
const_w.Ref_dec_hard();
}
}
/// <summary>
/// Reads '= expression' from the current line and moves on with M_Fin. The expression is parsed by
/// M_restore_expr and stored as a weak link in F_Initial_. X_F must hold a C_Var.
/// </summary>
public virtual void M_load_initial_value(AL4.Ref_obj X_F) {
string expr_w = "";
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("=");
// The expression is the whole remainder of the line after '=', and the position is then put one
// past M_Last().
expr_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line();
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1;
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_F.Obj.write).F_Initial_, THIS.Do.M_restore_expr(expr_w).Obj);
}
} // end class Methods_C_CCC_load
} // end namespace AL4_project
