#pragma warning disable 109
namespace AL4_project {
public partial class Methods_C_CCC_load : AL4.Methods_AL4_object {
public virtual void M_load_enum() {
AL4.Ref_obj/* C_Type */ e_w = C_Type.NoneObj_C_Type.hard_link;
int cycle_1 = 0;
int cycle_end_2 = 0;
AL4.Ref_obj/* C_Var */ X_w = C_Var.NoneObj_C_Var.hard_link;
try {
try {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("ENUM");
AL4.AL4_object.Object_assign_hard(ref e_w, C_Type.New().Owned_by(THIS.Do.M_class()).Obj);
((C_Type) e_w.Obj.write).F_Kind = 4;
AL4.AL4_object.Object_assign_weak(ref ((C_Type) e_w.Obj.write).F_Base_, THIS.Do.M_class().Obj);
((C_Type) e_w.Obj).Do.CONSTRUCT();
((C_Type) THIS.Do.M_class().Obj.write).F_Enums_.Add(e_w);
THIS.Do.M_read_name(((C_Type) e_w.Obj).F_Names, false);
if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("final=")) {
((C_Type) e_w.Obj.write).F_Final_name = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident();
}
cycle_1 = -1;
int cycle_start_3 = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line;
int cycle_finish_4 = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
cycle_finish_4++;
cycle_end_2 = cycle_start_3;
for (; cycle_end_2 < cycle_finish_4; cycle_end_2++) {
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
AL4.AL4_system.check_long_operation();
}
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
if (! "\'".Equals(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char())) {
return ;
}
cycle_1++;
AL4.AL4_object.Object_assign_hard(ref X_w, C_Var.New().Obj);
((C_Var) X_w.Obj.write).F_Line = 0;
((C_Var) X_w.Obj.write).F_Is_const = true;
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_w.Obj.write).F_Type_, e_w.Obj);
((C_Var) X_w.Obj.write).F_Int_c = cycle_1;
((C_Var) X_w.Obj).Do.CONSTRUCT();
((C_Type) e_w.Obj).F_Items.Add(X_w);
THIS.Do.M_read_name(((C_Var) X_w.Obj).F_Names, false);
}
}
catch (System.OutOfMemoryException except_5) {
AL4.AL4_system.Any_exception(except_5);
if (AL4.AL4_system.Recursion_counter > 1) {
throw; 
}
return ;
}
}
finally {
e_w.Ref_dec_hard();
X_w.Ref_dec_hard();
}
}
public virtual void M_load_structure() {
AL4.Ref_obj/* C_Type */ c_w = C_Type.NoneObj_C_Type.hard_link;
int cycle_2 = 0;
int cycle_end_3 = 0;
string t_w = "";
AL4.DynAStr n_w = new AL4.DynAStr();
string str_n_w = "";
int line_w = 0;
string expr_w = "";
AL4.Ref_obj/* C_Var */ X_w = C_Var.NoneObj_C_Var.hard_link;
string ln_w = "";
try {
try {
((C_CCC_load) THIS.hard_link.Obj.write).F_cur_struc = ((C_CCC_load) THIS.hard_link.Obj).F_cur_struc + 1;
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("STRUCTURE");
if (! ((C_CCC_load) THIS.hard_link.Obj).F_implementing_part) {
AL4.AL4_object.Object_assign_hard(ref c_w, C_Type.New().Owned_by(THIS.Do.M_class()).Obj);
((C_Type) c_w.Obj.write).F_Kind = 7;
AL4.AL4_object.Object_assign_weak(ref ((C_Type) c_w.Obj.write).F_In_class_, THIS.Do.M_class().Obj);
((C_Type) c_w.Obj).Do.CONSTRUCT();
((C_Type) THIS.Do.M_class().Obj.write).F_Structures_.Add(c_w);
THIS.Do.M_read_name(((C_Type) c_w.Obj).F_Names, false);
if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("final=")) {
((C_Type) c_w.Obj.write).F_Final_name = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident();
}
}
else {
AL4.AL4_object.Object_assign_hard(ref c_w, ((C_Type) THIS.Do.M_class().Obj).F_Structures_.get_obj(((C_CCC_load) THIS.hard_link.Obj).F_cur_struc).Obj);
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to(" ");
}
cycle_2 = -1;
int cycle_start_4 = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line;
int cycle_finish_5 = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
cycle_finish_5++;
cycle_end_3 = cycle_start_4;
for (; cycle_end_3 < cycle_finish_5; cycle_end_3++) {
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
AL4.AL4_system.check_long_operation();
}
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(";")) {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
return ;
}
cycle_2++;
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
t_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to(" ");
n_w.Delete_range(0, System.Int32.MaxValue);
str_n_w = THIS.Do.M_read_name(n_w, true);
line_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
if ("[".Equals(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char())) {
expr_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line();
}
else {
expr_w = "";
}
if (! ((C_CCC_load) THIS.hard_link.Obj).F_implementing_part) {
AL4.AL4_object.Object_assign_hard(ref X_w, C_Var.New().Obj);
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_w.Obj.write).F_In_type_, c_w.Obj);
((C_Var) X_w.Obj.write).F_Line = 0;
((C_Var) X_w.Obj.write).F_Is_array = ! "".Equals(expr_w);
((C_Var) X_w.Obj.write).F_Is_fixed = ! AL4.AL4_system.ArrayContains(new string[]{"", "[]"}, expr_w);
((C_Var) X_w.Obj.write).F_Size_n = AL4.AL4_system.Substring(expr_w, 1, (expr_w.Length - 1) - 1);
((C_Var) X_w.Obj.write).F_Size_value = AL4.AL4_system.Int(AL4.AL4_system.Substring(expr_w, 1, (expr_w.Length - 1) - 1));
((C_Var) X_w.Obj.write).F_Type_n = t_w;
((C_Var) X_w.Obj).Do.CONSTRUCT();
((C_Type) c_w.Obj).F_Field.Add(X_w);
((C_Var) X_w.Obj.write).F_Total_i = line_w;
((C_Var) X_w.Obj).Do.M_Set_final_name(str_n_w);
int cycle_finish_6 = n_w.Count;
int cycle_start_7 = 0;
for (; cycle_start_7 < cycle_finish_6; cycle_start_7++) {
ln_w = n_w.get_str(cycle_start_7);
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
AL4.AL4_system.check_long_operation();
}
((C_Var) X_w.Obj.write).F_Names.Add(ln_w);
}
}
else {
AL4.AL4_object.Object_assign_hard(ref X_w, ((C_Type) c_w.Obj).F_Field.get_obj(cycle_2).Obj);
}
if (! ((C_CCC_load) THIS.hard_link.Obj).F_implementing_part) {
if (C_String_functions.M_Starting(t_w, "(\'CLASS\'")) {
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_w.Obj.write).F_Type_, ((C_Compiler) AL4.AL4_system.As_obj(((C_Parser) ((C_Type) THIS.Do.M_class().Obj).F_Parse.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_OBJ.Obj);
}
}
else {
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_w.Obj.write).F_Type_, THIS.Do.M_restore_type(t_w).Obj);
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
c_w.Ref_dec_hard();
n_w.Clear();
X_w.Ref_dec_hard();
}
}
public virtual void M_load_fields() {
int cycle_3 = 0;
string t_w = "";
AL4.DynAStr n_w = new AL4.DynAStr();
string str_n_w = "";
int line_w = 0;
int total_w = 0;
string expr_w = "";
AL4.Ref_obj/* C_Var */ X_w = C_Var.NoneObj_C_Var.hard_link;
string ln_w = "";
int old_w = 0;
AL4.Ref_obj/* C_Type */ type_w = C_Type.NoneObj_C_Type.hard_link;
try {
try {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("fields:");
int cycle_start_9 = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line;
int cycle_finish_10 = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
cycle_finish_10++;
cycle_3 = cycle_start_9;
for (; cycle_3 < cycle_finish_10; cycle_3++) {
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
t_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to(" ");
n_w.Delete_range(0, System.Int32.MaxValue);
str_n_w = THIS.Do.M_read_name(n_w, true);
line_w = 0;
total_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
if ("[".Equals(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char())) {
expr_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line();
}
else {
expr_w = "";
}
if (! ((C_CCC_load) THIS.hard_link.Obj).F_implementing_part) {
AL4.AL4_object.Object_assign_hard(ref X_w, C_Var.New().Obj);
((C_Var) X_w.Obj.write).F_Line = line_w;
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_w.Obj.write).F_In_type_, THIS.Do.M_class().Obj);
((C_Var) X_w.Obj.write).F_Is_array = ! "".Equals(expr_w);
((C_Var) X_w.Obj.write).F_Is_fixed = ! AL4.AL4_system.ArrayContains(new string[]{"", "[]"}, expr_w);
((C_Var) X_w.Obj).Do.CONSTRUCT();
((C_Type) THIS.Do.M_class().Obj).F_Field.Add(X_w);
((C_Var) X_w.Obj.write).F_Total_i = total_w;
((C_Var) X_w.Obj).Do.M_Set_final_name(str_n_w);
int cycle_finish_11 = n_w.Count;
int cycle_start_12 = 0;
for (; cycle_start_12 < cycle_finish_11; cycle_start_12++) {
ln_w = n_w.get_str(cycle_start_12);
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
AL4.AL4_system.check_long_operation();
}
((C_Var) X_w.Obj.write).F_Names.Add(ln_w);
}
}
else {
AL4.AL4_object.Object_assign_hard(ref X_w, ((C_Type) THIS.Do.M_class().Obj).F_Field.get_obj(((C_CCC_load) THIS.hard_link.Obj).F_cur_field).Obj);
if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line()) {
old_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line;
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("initial")) {
THIS.Do.M_load_initial_value(X_w);
}
else {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Line = old_w;
}
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1;
}
if (! "".Equals(expr_w)) {
expr_w = AL4.AL4_system.Substring(expr_w, 1, (expr_w.Length - 1) - 1);
AL4.AL4_object.Object_assign_hard(ref type_w, C_Type.NoneObj_C_Type.hard_link.Obj);
if ("{".Equals(AL4.AL4_system.Single_symbol(expr_w, 0))) {
AL4.AL4_object.Object_assign_hard(ref type_w, C_CCC_load.M_Find_type_enum(THIS.Do.M_class(), expr_w, true).Obj);
}
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_w.Obj.write).F_Size_type_, type_w.Obj);
if (! AL4.AL4_system.Is_none(type_w)) {
((C_Var) X_w.Obj.write).F_Size_value = ((C_Type) type_w.Obj).F_Items.Count;
}
else {
((C_Var) X_w.Obj.write).F_Size_value = AL4.AL4_system.Int(expr_w);
}
((C_Var) X_w.Obj.write).F_Size_n = AL4.AL4_system.Str(((C_Var) X_w.Obj).F_Size_value);
if (! "".Equals(expr_w)) {
((C_Var) X_w.Obj.write).F_Size_n = expr_w;
}
}
}
if (! ((C_CCC_load) THIS.hard_link.Obj).F_implementing_part) {
if (C_String_functions.M_Starting(t_w, "(\'CLASS\'")) {
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_w.Obj.write).F_Type_, ((C_Compiler) AL4.AL4_system.As_obj(((C_Parser) ((C_Type) THIS.Do.M_class().Obj).F_Parse.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_OBJ.Obj);
}
}
else {
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_w.Obj.write).F_Type_, THIS.Do.M_restore_type(t_w).Obj);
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
n_w.Clear();
X_w.Ref_dec_hard();
type_w.Ref_dec_hard();
}
}
public virtual void M_load_constants() {
int cycle_4 = 0;
string t_w = "";
AL4.DynAStr n_w = new AL4.DynAStr();
string str_n_w = "";
int line_w = 0;
AL4.Ref_obj/* C_Var */ X_w = C_Var.NoneObj_C_Var.hard_link;
string ln_w = "";
int old_w = 0;
string dims_w = "";
try {
try {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("constants:");
int cycle_start_14 = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line;
int cycle_finish_15 = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
cycle_finish_15++;
cycle_4 = cycle_start_14;
for (; cycle_4 < cycle_finish_15; cycle_4++) {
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
t_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to(" ");
n_w.Delete_range(0, System.Int32.MaxValue);
str_n_w = THIS.Do.M_read_name(n_w, true);
line_w = 0;
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
dims_w = "";
if ("[".Equals(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char())) {
dims_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to(" ");
}
AL4.AL4_object.Object_assign_hard(ref X_w, C_Var.New().Obj);
((C_Var) X_w.Obj.write).F_Line = line_w;
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_w.Obj.write).F_In_type_, THIS.Do.M_class().Obj);
((C_Var) X_w.Obj.write).F_Is_const = true;
((C_Var) X_w.Obj.write).F_Is_array = ! "".Equals(dims_w);
((C_Var) X_w.Obj.write).F_Is_fixed = ! AL4.AL4_system.ArrayContains(new string[]{"", "[]"}, dims_w);
((C_Var) X_w.Obj.write).F_Size_n = AL4.AL4_system.Substring(dims_w, 1, (dims_w.Length - 1) - 1);
((C_Var) X_w.Obj.write).F_Size_value = AL4.AL4_system.Int(((C_Var) X_w.Obj).F_Size_n);
((C_Var) X_w.Obj).Do.CONSTRUCT();
((C_Type) THIS.Do.M_class().Obj).F_Const.Add(X_w);
((C_Var) X_w.Obj).Do.M_Set_final_name(str_n_w);
int cycle_finish_16 = n_w.Count;
int cycle_start_17 = 0;
for (; cycle_start_17 < cycle_finish_16; cycle_start_17++) {
ln_w = n_w.get_str(cycle_start_17);
if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) {
AL4.AL4_system.check_long_operation();
}
((C_Var) X_w.Obj.write).F_Names.Add(ln_w);
}
if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line()) {
old_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line;
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
if (((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("initial")) {
THIS.Do.M_load_initial_value(X_w);
}
else {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Line = old_w;
}
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1;
}
if (! ((C_CCC_load) THIS.hard_link.Obj).F_implementing_part) {
if (C_String_functions.M_Starting(t_w, "(\'CLASS\'")) {
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_w.Obj.write).F_Type_, ((C_Compiler) AL4.AL4_system.As_obj(((C_Parser) ((C_Type) THIS.Do.M_class().Obj).F_Parse.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_TYPE_OBJ.Obj);
}
}
else {
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_w.Obj.write).F_Type_, THIS.Do.M_restore_type(t_w).Obj);
}
switch ("(\'BOOL\')".Equals(t_w) ? 0 : "(\'REAL\')".Equals(t_w) ? 1 : "(\'STR\')".Equals(t_w) ? 2 : C_String_functions.M_Starting(t_w, "(\'ENUM\'") ? 3 : - 1) {
case 0: 
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_w.Obj.write).F_Type_, ((C_Compiler) ((C_CCC_load) THIS.hard_link.Obj).F_Compiler_.Obj).F_TYPE_BOOL.Obj);
break;
case 1: 
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_w.Obj.write).F_Type_, ((C_Compiler) ((C_CCC_load) THIS.hard_link.Obj).F_Compiler_.Obj).F_TYPE_REAL.Obj);
break;
case 2: 
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_w.Obj.write).F_Type_, ((C_Compiler) ((C_CCC_load) THIS.hard_link.Obj).F_Compiler_.Obj).F_TYPE_STR.Obj);
break;
case 3: 
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_w.Obj.write).F_Type_, THIS.Do.M_restore_type(t_w).Obj);
break;
default:
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_w.Obj.write).F_Type_, ((C_Compiler) ((C_CCC_load) THIS.hard_link.Obj).F_Compiler_.Obj).F_TYPE_INT.Obj);
break;
}
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("=");
string kind_name_w = C_Type.Names_E_kind_type[((C_Type) ((C_Var) X_w.Obj).F_Type_.Obj).F_Kind];
switch ("\'BOOL\'".Equals(kind_name_w) ? 0 : "\'STR\'".Equals(kind_name_w) ? 1 : "\'REAL\'".Equals(kind_name_w) ? 2 : - 1) {
case 0: 
((C_Var) X_w.Obj.write).F_Bool_c = "TRUE".Equals(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident());
break;
case 1: 
((C_Var) X_w.Obj.write).F_Str_c = C_CCC_load.M_unquote_string(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line());
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1;
break;
case 2: 
((C_Var) X_w.Obj.write).F_Real_c = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Real_number();
break;
default:
((C_Var) X_w.Obj.write).F_Int_c = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
break;
}
for (old_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line; ((C_Var) X_w.Obj).F_Is_array; old_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).F_Line) {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
if (! ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("item=")) {
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Line = old_w;
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1;
break;
}
((C_Var) X_w.Obj.write).F_Items_.Add(THIS.Do.M_restore_var(((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line()));
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1;
}
}
}
catch (System.OutOfMemoryException except_18) {
AL4.AL4_system.Any_exception(except_18);
if (AL4.AL4_system.Recursion_counter > 1) {
throw; 
}
return ;
}
}
finally {
n_w.Clear();
X_w.Ref_dec_hard();
}
}
public virtual void M_load_initial_value(AL4.Ref_obj X_F) {
string expr_w = "";
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("=");
expr_w = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line();
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos = ((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last() + 1;
((C_Text_parser) ((C_CCC_load) THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
AL4.AL4_object.Object_assign_weak(ref ((C_Var) X_F.Obj.write).F_Initial_, THIS.Do.M_restore_expr(expr_w).Obj);
}
} // end class Methods_C_CCC_load
} // end namespace AL4_project
