/*
 * Rebuilds the statement tree of the current function from a line-oriented text description read
 * through the `F_ccc` text parser. Each statement header names a keyword, which selects one of
 * three statement types (`C_Assign`, `C_Case` or `C_For`) and a `F_Work` code. Attribute lines of
 * the form `name=value` follow, and the restored objects come from `M_restore_expr`,
 * `M_restore_var`, `M_restore_statement` and `M_restore_case_values`. Each statement is appended
 * both to the caller's block and to the function-wide `F_statements_in_f` list. A `:block:` marker
 * recurses one level deeper into the last statement's block. The parser's current position is the
 * only state shared between nesting levels; `F_Current_level` is saved and restored around each
 * call.
 */
using System;
using AL4;
using System.Linq;
namespace AL4_project
{
public partial class Methods_C_CCC_load: AL4.Methods_AL4_object{
/// <summary>
/// Loads statements into `X_B` until a `:end:` marker or a `;` terminator is reached. `X_level` is
/// stored on every statement created here and in `F_Current_level` while the call runs; nested
/// blocks are loaded with `X_level+1`.
/// </summary>
public virtual void M_load_block(ArrayObjHard X_B,int X_level){
// Temporary lists are cleared at the start of every statement iteration and released in the outer
// finally, so temporaries never outlive one statement.
var a_list_temps= ArrayAny.allocate_list_temps();
// The depth check happens before the counter is incremented and outside the try blocks. A throw
// here therefore leaves the counter untouched and runs no finally of this frame; the caller's
// catch handles it instead.
if(AL4_system.Recursion_counter>AL4_system.Max_recursion_deep)
throw new AL4.TooDeepRecursionException();
AL4_system.Recursion_counter++;
int line_index;
int end_level;
string keyword;
int stmt_line;
int total_stmt;
// These three slots start as None links and are reset to None before every statement, so at most
// one of them is non-None after the keyword dispatch. They hold hard links that are released in
// the outer finally.
Ref_obj assign_stmt= C_Assign.NoneObj_C_Assign.hard_link;
Ref_obj case_stmt= C_Case.NoneObj_C_Case.hard_link;
Ref_obj for_stmt= C_For.NoneObj_C_For.hard_link;
DynAStr native_lines= new DynAStr();
int native_line_index;
int attr_line_index;
string attr_value;
bool has_values;
try{
try{
// The previous level is restored in the inner finally, so a nested call for a child block hands
// the parent's level back when it returns or throws.
int saved_level=((C_CCC_load)THIS.hard_link.Obj).F_Current_level;
try{
((C_CCC_load)THIS.hard_link.Obj.write).F_Current_level=X_level;
// The loop index is never read in the body; it only caps the iterations at the parser's count plus
// one, measured at entry. For example, `F_Line` 10 and a count of 20 allow at most 11 statements
// before the loop gives up.
int first_line=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).F_Line;
int line_limit=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
line_limit++;
for(line_index=first_line;line_index<line_limit;line_index++){
// The global activity counter is decremented once per statement, and `check_long_operation` runs
// only once it drops below zero.
if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0)
AL4_system.check_long_operation();
ArrayAny.clear_list_temps(a_list_temps);
// A `:end:` marker closes this block level; its integer and the rest of the line are consumed so
// the caller resumes at the next line.
if(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(":end:")){
end_level=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
return ;
}
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("'");
// The header has the shape `'KEYWORD' line total`. For example, `'FOR' 12 30` yields keyword FOR,
// `stmt_line` 12 and `total_stmt` 30.
keyword=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident();
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("'");
stmt_line=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
total_stmt=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
// This reset to None is what makes the if/else chain below attach only the statement created in
// this iteration.
AL4_object.Object_assign_hard(ref assign_stmt,C_Assign.NoneObj_C_Assign.hard_link.Obj);
AL4_object.Object_assign_hard(ref case_stmt,C_Case.NoneObj_C_Case.hard_link.Obj);
AL4_object.Object_assign_hard(ref for_stmt,C_For.NoneObj_C_For.hard_link.Obj);
int stmt_kind= -1;
string stmt_keyword= keyword;
// Appending `'\0'` makes indexing safe for an empty keyword: `""` becomes `"\0"`, its first char
// hits default, and `stmt_kind` stays -1. Unknown keywords also stay -1 and create no statement.
switch((stmt_keyword+'\0')[0]){
case 'A':
if(stmt_keyword == "ASSIGN"){
stmt_kind=0;
}else if(stmt_keyword == "APPEND"){
stmt_kind=1;
}else if(stmt_keyword == "ASSERT"){
stmt_kind=9;
}
break;
case 'P':
if(stmt_keyword == "PUSH"){
stmt_kind=2;
}
break;
case 'O':
if(stmt_keyword == "OUTPUT"){
stmt_kind=3;
}
break;
case 'I':
if(stmt_keyword == "INPUT"){
stmt_kind=4;
}
break;
case 'C':
if(stmt_keyword == "COMMENT"){
stmt_kind=5;
}else if(stmt_keyword == "CASE"){
stmt_kind=6;
}else if(stmt_keyword == "CONTINUE"){
stmt_kind=12;
}else if(stmt_keyword == "CALL_NATIVE"){
stmt_kind=13;
}
break;
case 'E':
if(stmt_keyword == "ELSE"){
stmt_kind=7;
}
break;
case 'S':
if(stmt_keyword == "STOP"){
stmt_kind=8;
}
break;
case 'F':
if(stmt_keyword == "FOR"){
stmt_kind=10;
}
break;
case 'B':
if(stmt_keyword == "BREAK"){
stmt_kind=11;
}
break;
case 'R':
if(stmt_keyword == "RETURN"){
stmt_kind=14;
}
break;
case 'D':
if(stmt_keyword == "DEBUG"){
stmt_kind=15;
}
break;
case 'n':
if(stmt_keyword == "native_code"){
stmt_kind=16;
}
break;
default:
break;
}
// Keywords map to types and `F_Work` codes as follows. `C_Assign` handles ASSIGN 0, APPEND 1,
// OUTPUT 2, INPUT 3, RETURN 6, PUSH 10, CALL_NATIVE 12, DEBUG 14 and COMMENT 15. `C_Case` handles
// CASE 7, ELSE 8, STOP 11 and ASSERT 13. `C_For` handles FOR 9, BREAK 4 and CONTINUE 5.
switch(stmt_kind){
// Every branch follows the same order. It creates the statement owned by the current function,
// sets line, work code, a weak link back to the function and the level, then calls `CONSTRUCT`
// after those fields are in place.
case 0:
AL4_object.Object_assign_hard(ref assign_stmt,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)assign_stmt.Obj.write).F_Line= stmt_line;
((C_Assign)assign_stmt.Obj.write).F_Work= 0;
AL4_object.Object_assign_weak(ref ((C_Assign)assign_stmt.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)assign_stmt.Obj.write).F_Level= X_level;
((C_Statement)assign_stmt.Obj).Do.CONSTRUCT();
break;
case 1:
AL4_object.Object_assign_hard(ref assign_stmt,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)assign_stmt.Obj.write).F_Line= stmt_line;
((C_Assign)assign_stmt.Obj.write).F_Work= 1;
AL4_object.Object_assign_weak(ref ((C_Assign)assign_stmt.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)assign_stmt.Obj.write).F_Level= X_level;
((C_Statement)assign_stmt.Obj).Do.CONSTRUCT();
break;
case 2:
AL4_object.Object_assign_hard(ref assign_stmt,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)assign_stmt.Obj.write).F_Line= stmt_line;
((C_Assign)assign_stmt.Obj.write).F_Work= 10;
AL4_object.Object_assign_weak(ref ((C_Assign)assign_stmt.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)assign_stmt.Obj.write).F_Level= X_level;
((C_Statement)assign_stmt.Obj).Do.CONSTRUCT();
break;
case 3:
AL4_object.Object_assign_hard(ref assign_stmt,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)assign_stmt.Obj.write).F_Line= stmt_line;
((C_Assign)assign_stmt.Obj.write).F_Work= 2;
AL4_object.Object_assign_weak(ref ((C_Assign)assign_stmt.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)assign_stmt.Obj.write).F_Level= X_level;
((C_Statement)assign_stmt.Obj).Do.CONSTRUCT();
break;
case 4:
AL4_object.Object_assign_hard(ref assign_stmt,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)assign_stmt.Obj.write).F_Line= stmt_line;
((C_Assign)assign_stmt.Obj.write).F_Work= 3;
AL4_object.Object_assign_weak(ref ((C_Assign)assign_stmt.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)assign_stmt.Obj.write).F_Level= X_level;
((C_Statement)assign_stmt.Obj).Do.CONSTRUCT();
break;
case 5:
AL4_object.Object_assign_hard(ref assign_stmt,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)assign_stmt.Obj.write).F_Line= stmt_line;
((C_Assign)assign_stmt.Obj.write).F_Work= 15;
AL4_object.Object_assign_weak(ref ((C_Assign)assign_stmt.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)assign_stmt.Obj.write).F_Level= X_level;
((C_Statement)assign_stmt.Obj).Do.CONSTRUCT();
break;
case 6:
AL4_object.Object_assign_hard(ref case_stmt,C_Case.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Case)case_stmt.Obj.write).F_Line= stmt_line;
((C_Case)case_stmt.Obj.write).F_Work= 7;
((C_Case)case_stmt.Obj.write).F_Top_case= ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("top=yes");
AL4_object.Object_assign_weak(ref ((C_Case)case_stmt.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Case)case_stmt.Obj.write).F_Level= X_level;
((C_Statement)case_stmt.Obj).Do.CONSTRUCT();
break;
case 7:
AL4_object.Object_assign_hard(ref case_stmt,C_Case.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Case)case_stmt.Obj.write).F_Line= stmt_line;
((C_Case)case_stmt.Obj.write).F_Work= 8;
AL4_object.Object_assign_weak(ref ((C_Case)case_stmt.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Case)case_stmt.Obj.write).F_Level= X_level;
((C_Statement)case_stmt.Obj).Do.CONSTRUCT();
break;
case 8:
AL4_object.Object_assign_hard(ref case_stmt,C_Case.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Case)case_stmt.Obj.write).F_Line= stmt_line;
((C_Case)case_stmt.Obj.write).F_Work= 11;
AL4_object.Object_assign_weak(ref ((C_Case)case_stmt.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Case)case_stmt.Obj.write).F_Level= X_level;
((C_Statement)case_stmt.Obj).Do.CONSTRUCT();
break;
case 9:
AL4_object.Object_assign_hard(ref case_stmt,C_Case.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Case)case_stmt.Obj.write).F_Line= stmt_line;
((C_Case)case_stmt.Obj.write).F_Work= 13;
AL4_object.Object_assign_weak(ref ((C_Case)case_stmt.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Case)case_stmt.Obj.write).F_Level= X_level;
((C_Statement)case_stmt.Obj).Do.CONSTRUCT();
break;
case 10:
AL4_object.Object_assign_hard(ref for_stmt,C_For.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_For)for_stmt.Obj.write).F_Line= stmt_line;
((C_For)for_stmt.Obj.write).F_Work= 9;
AL4_object.Object_assign_weak(ref ((C_For)for_stmt.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_For)for_stmt.Obj.write).F_Level= X_level;
((C_Statement)for_stmt.Obj).Do.CONSTRUCT();
break;
case 11:
AL4_object.Object_assign_hard(ref for_stmt,C_For.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_For)for_stmt.Obj.write).F_Line= stmt_line;
((C_For)for_stmt.Obj.write).F_Work= 4;
AL4_object.Object_assign_weak(ref ((C_For)for_stmt.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_For)for_stmt.Obj.write).F_Level= X_level;
((C_Statement)for_stmt.Obj).Do.CONSTRUCT();
break;
case 12:
AL4_object.Object_assign_hard(ref for_stmt,C_For.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_For)for_stmt.Obj.write).F_Line= stmt_line;
((C_For)for_stmt.Obj.write).F_Work= 5;
AL4_object.Object_assign_weak(ref ((C_For)for_stmt.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_For)for_stmt.Obj.write).F_Level= X_level;
((C_Statement)for_stmt.Obj).Do.CONSTRUCT();
break;
case 13:
AL4_object.Object_assign_hard(ref assign_stmt,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)assign_stmt.Obj.write).F_Line= stmt_line;
((C_Assign)assign_stmt.Obj.write).F_Work= 12;
AL4_object.Object_assign_weak(ref ((C_Assign)assign_stmt.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)assign_stmt.Obj.write).F_Level= X_level;
((C_Statement)assign_stmt.Obj).Do.CONSTRUCT();
// The native-code buffer is emptied first, so lines from an earlier CALL_NATIVE in the same block
// are not carried over.
native_lines.Delete_range(0,int.MaxValue);
native_lines.Clear();
// After the CALL_NATIVE header, each following line that starts with `=` contributes one unquoted
// line. The first line without `=` ends collection, and the collected lines are passed to
// `M_Merge` with CR LF as the separator to form the function's `F_Native_code`.
int native_first_line=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).F_Line;
int native_line_limit=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
native_line_limit++;
for(native_line_index=native_first_line;native_line_index<native_line_limit;native_line_index++){
if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0)
AL4_system.check_long_operation();
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
// Reaching a line without `=` leaves the parser at that line's start, so the attribute loop below
// reads it next.
if(!((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("=")){
break ;
}
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
native_lines.Add(C_CCC_load.M_unquote_string(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line()));
}
((C_Fun)((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj.write).F_Native_code= C_String_functions.M_Merge(FixAStr.new_FixAStr(a_list_temps,native_lines,0,native_lines.Count-1),'\r'.ToString()+'\n'.ToString());
break;
case 14:
AL4_object.Object_assign_hard(ref assign_stmt,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)assign_stmt.Obj.write).F_Line= stmt_line;
((C_Assign)assign_stmt.Obj.write).F_Work= 6;
AL4_object.Object_assign_weak(ref ((C_Assign)assign_stmt.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)assign_stmt.Obj.write).F_Level= X_level;
((C_Statement)assign_stmt.Obj).Do.CONSTRUCT();
break;
case 15:
AL4_object.Object_assign_hard(ref assign_stmt,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)assign_stmt.Obj.write).F_Line= stmt_line;
((C_Assign)assign_stmt.Obj.write).F_Work= 14;
AL4_object.Object_assign_weak(ref ((C_Assign)assign_stmt.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)assign_stmt.Obj.write).F_Level= X_level;
((C_Statement)assign_stmt.Obj).Do.CONSTRUCT();
break;
// Unlike the other keywords, `native_code` creates no statement. It sets modifier bit 2 on the
// current function, stores the unquoted value after `=` as its native code and moves past the
// line. All three slots stay None, so no attributes are read for it.
case 16:
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("=");
((C_Fun)((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj.write).F_Modifiers.set_bool(2,true);
((C_Fun)((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj.write).F_Native_code= C_CCC_load.M_unquote_string(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line());
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos= ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last()+1;
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
break;
default:
break;
}
// The new statement goes both into this block and into the function-wide list; the `loop=`
// attribute of FOR statements resolves targets by position in that list.
if(!AL4_system.Is_none(assign_stmt)){
X_B.Add(assign_stmt);
((C_CCC_load)THIS.hard_link.Obj.write).F_statements_in_f.Add(assign_stmt);
((C_Assign)assign_stmt.Obj.write).F_Total_stmt= total_stmt;
// `[INTERSECT]` is optional and, if present, must follow directly on the header line.
if(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[INTERSECT]")){
((C_Assign)assign_stmt.Obj.write).F_Intersect= true;
}
// The attribute loop is bounded like the statement loop and reads one `name=value` line per
// iteration.
int attr_first_line=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).F_Line;
int attr_line_limit=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
attr_line_limit++;
for(attr_line_index=attr_first_line;attr_line_index<attr_line_limit;attr_line_index++){
if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0)
AL4_system.check_long_operation();
// An unconsumed line end from the header is skipped before looking at the next attribute.
if(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line()){
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
}
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
// A leading `'`, `;` or `:` marks the next statement header, a terminator or a `:block:`/`:end:`
// marker. The character is left unconsumed so the outer loop or the check after the chain can read
// it.
if("';:".Contains(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char())){
break ;
}
// Each value runs to the end of its line. `F_Pos` is then set just past the last character and
// `M_Fin` moves on, so a value may contain any characters except a line break.
keyword=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to("=");
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("=");
attr_value=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line();
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos= ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last()+1;
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
int assign_attr= -1;
string assign_attr_name= keyword;
switch((assign_attr_name+'\0')[0]){
case 'd':
if(assign_attr_name == "dst"){
assign_attr=0;
}
break;
case 's':
if(assign_attr_name == "src"){
assign_attr=1;
}
break;
case 'b':
if(assign_attr_name == "back"){
assign_attr=2;
}
break;
default:
break;
}
switch(assign_attr){
case 0:
AL4_object.Object_assign_hard(ref ((C_Assign)assign_stmt.Obj.write).F_Dest,THIS.Do.M_restore_expr(attr_value).Obj);
// When the restored destination's `F_Operation` is 5 or 7, the variable it references through
// `F_Var_arg` is flagged as assigned.
if(((C_Expr)((C_Assign)assign_stmt.Obj).F_Dest.Obj).F_Operation==5||((C_Expr)((C_Assign)assign_stmt.Obj).F_Dest.Obj).F_Operation==7)
((C_Var)((C_Expr)((C_Assign)assign_stmt.Obj).F_Dest.Obj).F_Var_arg.Obj.write).F_Assigned=true;
break;
case 1:
AL4_object.Object_assign_hard(ref ((C_Assign)assign_stmt.Obj.write).F_Source,THIS.Do.M_restore_expr(attr_value).Obj);
break;
case 2:
// `back` is stored as a weak link, restored from the value text by `M_restore_statement`.
AL4_object.Object_assign_weak(ref ((C_Assign)assign_stmt.Obj.write).F_Back_,THIS.Do.M_restore_statement(attr_value).Obj);
break;
default:
break;
}
}
}else if(!AL4_system.Is_none(for_stmt)){
X_B.Add(for_stmt);
((C_CCC_load)THIS.hard_link.Obj.write).F_statements_in_f.Add(for_stmt);
((C_For)for_stmt.Obj.write).F_Total_stmt= total_stmt;
// `var=` is optional and must follow directly on the FOR header line, before any attribute lines.
if(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("var=")){
AL4_object.Object_assign_hard(ref ((C_For)for_stmt.Obj.write).F_Var,THIS.Do.M_restore_var(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line()).Obj);
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos= ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last()+1;
}
int attr_first_line=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).F_Line;
int attr_line_limit=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
attr_line_limit++;
for(attr_line_index=attr_first_line;attr_line_index<attr_line_limit;attr_line_index++){
if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0)
AL4_system.check_long_operation();
if(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line()){
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
}
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
if("';:".Contains(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char())){
break ;
}
keyword=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to("=");
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("=");
attr_value=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line();
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos= ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last()+1;
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
int for_attr= -1;
string for_attr_name= keyword;
switch((for_attr_name+'\0')[0]){
case 'i':
if(for_attr_name == "infinite"){
for_attr=0;
}else if(for_attr_name == "index_var"){
for_attr=9;
}
break;
case 'a':
if(for_attr_name == "array"){
for_attr=1;
}
break;
case 'r':
if(for_attr_name == "range1"){
for_attr=2;
}else if(for_attr_name == "range2"){
for_attr=3;
}
break;
case 'd':
if(for_attr_name == "downto"){
for_attr=4;
}
break;
case 'l':
if(for_attr_name == "loop"){
for_attr=5;
}
break;
case 'b':
if(for_attr_name == "breaked"){
for_attr=6;
}
break;
case 'c':
if(for_attr_name == "continued"){
for_attr=7;
}else if(for_attr_name == "cont_label"){
for_attr=8;
}
break;
case 'u':
if(for_attr_name == "unroll"){
for_attr=10;
}
break;
default:
break;
}
switch(for_attr){
case 0:
((C_For)for_stmt.Obj.write).F_Infinite= true;
break;
case 1:
AL4_object.Object_assign_hard(ref ((C_For)for_stmt.Obj.write).F_Array,THIS.Do.M_restore_expr(attr_value).Obj);
break;
case 2:
AL4_object.Object_assign_hard(ref ((C_For)for_stmt.Obj.write).F_Range1,THIS.Do.M_restore_expr(attr_value).Obj);
break;
case 3:
AL4_object.Object_assign_hard(ref ((C_For)for_stmt.Obj.write).F_Range2,THIS.Do.M_restore_expr(attr_value).Obj);
break;
// `downto`, `breaked` and `continued` are true only for the exact, case-sensitive value `yes`; any
// other text sets false.
case 4:
((C_For)for_stmt.Obj.write).F_Downto= "yes".Equals(attr_value);
break;
case 5:
// The value is an integer position into `F_statements_in_f`, which holds only the statements
// loaded so far, this FOR included. The result is cast to `C_For`, with the None FOR as the
// fallback.
AL4_object.Object_assign_weak(ref ((C_For)for_stmt.Obj.write).F_Loop_,AL4_system.As_obj(((C_CCC_load)THIS.hard_link.Obj).F_statements_in_f.get_obj(AL4_system.Int(attr_value)),C_For.NoneObj_C_For.hard_link).Obj);
break;
case 6:
((C_For)for_stmt.Obj.write).F_Breaked= "yes".Equals(attr_value);
break;
case 7:
((C_For)for_stmt.Obj.write).F_Continued= "yes".Equals(attr_value);
break;
case 8:
((C_For)for_stmt.Obj.write).F_Continue_label= C_String_functions.M_Trim(attr_value);
break;
case 9:
((C_For)for_stmt.Obj.write).F_Index_var= attr_value;
break;
case 10:
((C_For)for_stmt.Obj.write).F_Unroll= true;
break;
default:
break;
}
// The `unroll` line both sets the flag and supplies the factor. The keyword test keeps later
// attribute lines from overwriting the factor once `F_Unroll` is true.
if(((C_For)for_stmt.Obj).F_Unroll && "unroll".Equals(keyword)){
((C_For)for_stmt.Obj.write).F_Unroll_factor= AL4_system.Int(attr_value);
}
}
}else if(!AL4_system.Is_none(case_stmt)){
X_B.Add(case_stmt);
((C_CCC_load)THIS.hard_link.Obj.write).F_statements_in_f.Add(case_stmt);
((C_Case)case_stmt.Obj.write).F_Total_stmt= total_stmt;
int attr_first_line=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).F_Line;
int attr_line_limit=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
attr_line_limit++;
for(attr_line_index=attr_first_line;attr_line_index<attr_line_limit;attr_line_index++){
if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0)
AL4_system.check_long_operation();
if(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line()){
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
}
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
if("';:".Contains(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char())){
break ;
}
keyword=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to("=");
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("=");
// Reset per attribute line, so only a `values` line triggers reading the value list.
has_values=false;
attr_value=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line();
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos= ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last()+1;
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
int case_attr= -1;
string case_attr_name= keyword;
switch((case_attr_name+'\0')[0]){
case 'c':
if(case_attr_name == "cond"){
case_attr=0;
}
break;
case 'r':
if(case_attr_name == "range1"){
case_attr=1;
}else if(case_attr_name == "range2"){
case_attr=2;
}
break;
case 'f':
if(case_attr_name == "formatted"){
case_attr=3;
}
break;
case 'v':
if(case_attr_name == "values"){
case_attr=4;
}
break;
default:
break;
}
switch(case_attr){
case 0:
AL4_object.Object_assign_hard(ref ((C_Case)case_stmt.Obj.write).F_Condition,THIS.Do.M_restore_expr(attr_value).Obj);
break;
case 1:
AL4_object.Object_assign_hard(ref ((C_Case)case_stmt.Obj.write).F_Range1,THIS.Do.M_restore_expr(attr_value).Obj);
break;
case 2:
AL4_object.Object_assign_hard(ref ((C_Case)case_stmt.Obj.write).F_Range2,THIS.Do.M_restore_expr(attr_value).Obj);
break;
case 3:
AL4_object.Object_assign_hard(ref ((C_Case)case_stmt.Obj.write).F_Formatted,THIS.Do.M_restore_expr(attr_value).Obj);
break;
case 4:
has_values=true;
break;
default:
break;
}
// The `values=` line itself has already been consumed, so `M_restore_case_values` reads the
// entries from the lines that follow.
if(has_values){
THIS.Do.M_restore_case_values(((C_Case)case_stmt.Obj).F_Values);
}
// `values` ends the attribute list of a CASE; no further attribute lines are looked for after it.
if(has_values){
break ;
}
}
}
// `:block:` loads a nested block into the last element of `X_B`. If this iteration created no
// statement, that element is the previously loaded one.
if(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(":block:")){
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
// After the nested call returns on its `:end:`, this loop continues with the next statement at the
// current level.
THIS.Do.M_load_block(((C_Statement)X_B.get_obj(X_B.Count-1).Obj).F_Block_,X_level+1);
}else if(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(";")){
// `;` ends this block without an `:end:` marker.
return ;
}
}
}finally{
((C_CCC_load)THIS.hard_link.Obj.write).F_Current_level= saved_level;
}
}
catch(System.OutOfMemoryException ex){
// The error is reported, then rethrown while nested calls are on the stack. This frame's counter
// has not yet been decremented here, so a value of 1 means it is the outermost counted call and
// the error is swallowed.
AL4_system.Any_exception(ex);
if(AL4_system.Recursion_counter>1)
throw ;
return ;
}
catch(AL4.TooDeepRecursionException ex){
// Depth errors from a nested call follow the same rule, so the error unwinds every nested level
// and is swallowed only at the outermost one.
AL4_system.Any_exception(ex);
if(AL4_system.Recursion_counter>1)
throw ;
return ;
}
}finally{
// This decrement pairs with the increment made after the depth check. It also runs on early
// returns and exceptions, as do the release of the three hard links and of the temporary lists.
AL4_system.Recursion_counter--;
assign_stmt.Ref_dec_hard();
case_stmt.Ref_dec_hard();
for_stmt.Ref_dec_hard();
native_lines.Clear();
ArrayAny.release_temp_lists(a_list_temps);
}
}
}
}
