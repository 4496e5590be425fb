/*
 * Compiles a LIKE statement, which reuses a block of source text from a function of the same class
 * that is declared earlier. The block is found by a -- comment line carrying the same quoted
 * label, may be edited by BUT replacement pairs, is compiled in place, and is then put back.
 * M_compile_like parses the statement and calls M_scan_replacements, which fills the parallel
 * lists F_replace_from, F_replace_to and F_count_replace. It then moves the parser to the target's
 * lines and runs M_do_replacements, M_compile_block and M_restore_replacements in that order.
 * M_do_replacements copies the original lines into F_save_repl during its first pattern pass, and
 * M_restore_replacements writes that copy back after compilation.
 */
using AL4; using System; using System.Collections.Generic; using System.Text; using System.Diagnostics; namespace AL4_project {
using A_Txt=AL4.ArrayObjHard;
public partial class Methods_C_Fun: Methods_AL4_object {
// class Methods_C_Fun
public virtual void M_compile_like(ArrayObjHard X_Block){
// v_CT and v_FN start as the None objects and are released with THIS in the outermost finally. A
// positive F_block_until_comment, checked next, means a LIKE block is already being compiled. The
// F_nesting_LIKE flag set in that case is reported by the outer call after its block, and then
// cleared.
Ref_obj v_CT = C_Type.NoneObj_C_Type.hard_link; Ref_obj v_FN = C_Fun.NoneObj_C_Fun.hard_link; int v_k=0; string v_born=""; int v_startline=0; int v_pos=0; int v_l=0; THIS.hard_link.Count +=2; try{ 
// Begin
if((this.THIS).F_block_until_comment > 0){
((C_Fun)THIS.hard_link.Obj.write).F_nesting_LIKE=true; };
// Re-entry guard: a LIKE met while this function is still compiling a LIKE is rejected, and
// nothing more of it is parsed.
if((this.THIS).F_Compiling_like){
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[179+ C_Fun.First_localize_item]);
return;
};
// The saved flag is restored in the matching finally, which also runs on the early returns below.
bool xLastF_Compiling_like = (this.THIS).F_Compiling_like; try{ ((C_Fun)THIS.hard_link.Obj.write).F_Compiling_like=true;
// Obtains current class CT
AL4.AL4_object.Object_assign_hard(ref v_CT,((C_Compiler)AL4_project.C_Fun.M_comp((this.THIS).F_Parse).Obj).F_Current_class.Obj);
// Obtains FN that is to be called.
if(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Next_symbol("...")){
// With the ... token, the reused block belongs to the function now being compiled, so no lookup or
// count update is done.
AL4.AL4_object.Object_assign_hard(ref v_FN,((C_Compiler)AL4_project.C_Fun.M_comp((this.THIS).F_Parse).Obj).F_Current_fun.Obj);
}
else{
// Otherwise the name is looked up in the current class. When it is found, its deprecation warning
// is issued and its usage and reference counts are raised.
AL4.AL4_object.Object_assign_hard(ref v_FN,((C_Type)v_CT.Obj).Do.M_Find_fun(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Ident(),false).Obj);
// Usage count and warning about deprecated
if(!AL4_system.Is_none((v_FN))){
((C_Fun)v_FN.Obj).Do.M_Warn_about_deprecated();
((C_Fun)v_FN.Obj.write).F_Usage_count = ((C_Fun)v_FN.Obj).F_Usage_count + 1;
((C_Fun)v_FN.Obj.write).F_Count_ref = ((C_Fun)v_FN.Obj).F_Count_ref + 1; //	// needed for incremental comp.
};
};
// The target must belong to the current class; the error is reported, but parsing continues.
if(!(((C_Fun)v_FN.Obj).Do.M_Class().Obj==(C_Type)v_CT.Obj)){
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[180+ C_Fun.First_localize_item]);
};
// The target must come before this function in the class's method list. In the ... case both
// indices are equal, so no error is raised.
if(((C_Type)v_CT.Obj).F_Method.IndexOf(THIS.hard_link) < ((C_Type)v_CT.Obj).F_Method.IndexOf(v_FN)){
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[181+ C_Fun.First_localize_item]);
};
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Wait("...");
// Parameters
int xLast = ((C_Parser)(this.THIS).F_Parse.Obj).F_Pos; int xTo = ((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Last(); xTo++; for(v_k =xLast;v_k<xTo;v_k++){ if(AL4_system.global_activity_counter-- < 0 ) AL4_system.check_long_operation(); if(!(
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Symbol("."))){ break; };}
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Wait("'");
// The loop just before this consumes any run of . symbols. v_born keeps the label together with
// its quotes, so it can be compared directly with the rebuilt quoted text of a comment line. For
// example, the label init gives 'init'.
v_born="'" + ((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Skip_to("'")+ "'";
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Wait("'");
(this.THIS).F_replace_from.Clear();
(this.THIS).F_replace_to.Clear();
(this.THIS).F_count_replace.Clear();
// The lists were cleared just before this, so a LIKE without BUT runs no replacements left over
// from an earlier statement. A comma introduces the BUT list, which may start on the next line.
if(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Symbol(",")){
if(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_End_of_line()){
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Fin();
};
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Wait("BUT");
THIS.Do.M_scan_replacements();
};
if(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_End_of_line()){
// The parser line and position are put back after M_Fin, so v_startline still records the LIKE
// statement's own line.
v_l = ((C_Parser)(this.THIS).F_Parse.Obj).F_Line; v_pos = ((C_Parser)(this.THIS).F_Parse.Obj).F_Pos; ((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Fin(); ((C_Parser)(this.THIS).F_Parse.Obj.write).F_Line = v_l; ((C_Parser)(this.THIS).F_Parse.Obj.write).F_Pos = v_pos; };
// v_startline is the line used for error messages: both the missing-label error and the
// replacement count errors point here.
v_startline = ((C_Parser)(this.THIS).F_Parse.Obj).F_Line;
// Each of the following overrides saves the old value and restores it in a finally, in reverse
// order. This returns the parser and compiler to the LIKE statement however the block compile
// ends.
bool xLastF_Compiling_LIKE = ((C_Compiler)C_Fun.M_comp((this.THIS).F_Parse).Obj).F_Compiling_LIKE; try{ ((C_Compiler)C_Fun.M_comp((this.THIS).F_Parse).Obj.write).F_Compiling_LIKE=true;
string xLastF_Error_prefix = ((C_Compiler)C_Fun.M_comp((this.THIS).F_Parse).Obj).F_Error_prefix; try{ ((C_Compiler)C_Fun.M_comp((this.THIS).F_Parse).Obj.write).F_Error_prefix="(Called from line " + AL4_system.Str(((C_Parser)(this.THIS).F_Parse.Obj).F_Line + 1) + ")";
int xLastF_Error_Called_from_line = ((C_Compiler)C_Fun.M_comp((this.THIS).F_Parse).Obj).F_Error_Called_from_line; try{ ((C_Compiler)C_Fun.M_comp((this.THIS).F_Parse).Obj.write).F_Error_Called_from_line=((C_Parser)(this.THIS).F_Parse.Obj).F_Line;
// The search for the label starts at column 0 of the line after the target's F_Line_start.
int xLastF_Line = ((C_Parser)(this.THIS).F_Parse.Obj).F_Line; try{ ((C_Parser)(this.THIS).F_Parse.Obj.write).F_Line=((C_Fun)v_FN.Obj).F_Line_start + 1; // block starts
int xLastF_Pos = ((C_Parser)(this.THIS).F_Parse.Obj).F_Pos; try{ ((C_Parser)(this.THIS).F_Parse.Obj.write).F_Pos=0;
// F_block_until_comment is set one above the current level, which marks this block compile for any
// nested LIKE.
int xLastF_block_until_comment = (this.THIS).F_block_until_comment; try{ ((C_Fun)THIS.hard_link.Obj.write).F_block_until_comment=(this.THIS).F_Current_level + 1;
int xLastF_nesting_level = (this.THIS).F_nesting_level; try{ ((C_Fun)THIS.hard_link.Obj.write).F_nesting_level=0;
// Walks forward line by line to the first -- comment whose quoted label equals v_born.
int xTo_1 = ((C_Parser)(this.THIS).F_Parse.Obj).F_Source.Count-1; xTo_1++; for(int xi =((C_Parser)(this.THIS).F_Parse.Obj).F_Line;xi<xTo_1;xi++){ if(AL4_system.global_activity_counter-- < 0 ) AL4_system.check_long_operation(); ((C_Parser)(this.THIS).F_Parse.Obj.write).F_Line=xi; ((C_Parser)(this.THIS).F_Parse.Obj.write).F_Pos=0;
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Skip_sp();
if(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Symbol("--")){
// Further - signs after the leading -- are consumed, so longer dash runs are also read as a label
// comment.
v_k = ((C_Parser)(this.THIS).F_Parse.Obj).F_Pos; int xTo_2 = ((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Last(); xTo_2++; for(int xi_2=v_k;xi_2<xTo_2;xi_2++){ 
if(AL4_system.global_activity_counter-- < 0 ) AL4_system.check_long_operation(); if(!(
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Symbol("-"))){ break; };} //	free space between "--" and "-"
// A comment matches only if its quoted text, rebuilt with quotes, equals v_born; other comments
// are passed over.
if(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Symbol("'") && ("'"+
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Skip_to("'")+"'").Equals(v_born)){ //matches
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Wait("'");
// Check that this BORN comment was marked as REUSED
if(!(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Symbol(",") && ((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Symbol("REUSED"))){ ((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[184+ C_Fun.First_localize_item]+" ---- "+v_born+" "+AL4_system.Localize_str[185+ C_Fun.First_localize_item]); };
((C_Parser)(this.THIS).F_Parse.Obj.write).F_Line=xi + 1; ((C_Parser)(this.THIS).F_Parse.Obj.write).F_Pos=0;
// Leaves the parser at column 0 of the line after the label comment, where the reused block
// begins.
break;
}; // end matches
}
else{
// If a line at class level is reached before any matching label, the target has no such label. The
// error is reported at the LIKE line, and the statement ends here.
if(C_Fun.M_is_class_level((this.THIS).F_Parse)){
int xLastLine = ((C_Parser)(this.THIS).F_Parse.Obj).F_Line; try{ ((C_Parser)(this.THIS).F_Parse.Obj.write).F_Line=v_startline; ((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[182+ C_Fun.First_localize_item]+" "+v_born+" "+AL4_system.Localize_str[183+ C_Fun.First_localize_item]+" "+((C_Fun)v_FN.Obj).Do.M_Whole_name()); }finally 
{ ((C_Parser)(this.THIS).F_Parse.Obj.write).F_Line=xLastLine;} // until "--"
return;
};
};} // comments lines and see until it's found
// v_l must be taken before compiling moves the parser, because the restore writes the saved lines
// back starting at this line.
v_l = ((C_Parser)(this.THIS).F_Parse.Obj).F_Line;
if((this.THIS).F_replace_from.Count > 0){
// M_do_replacements edits lines from the parser's current line, which is the block's first line;
// v_startline serves only as the line for its error messages.
THIS.Do.M_do_replacements(v_startline); // after v_Born
};
THIS.Do.M_compile_block(X_Block);
if((this.THIS).F_replace_from.Count > 0){
THIS.Do.M_restore_replacements(v_l);
};
// After the block, the parser must stand on the closing -- comment; otherwise the error shows the
// next 20 characters.
if(!(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Symbol("--"))){
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[186+ C_Fun.First_localize_item]+": "+((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Next20());
};
}finally { ((C_Fun)THIS.hard_link.Obj.write).F_nesting_level=xLastF_nesting_level;}
}finally { ((C_Fun)THIS.hard_link.Obj.write).F_block_until_comment=xLastF_block_until_comment;}
}finally { ((C_Parser)(this.THIS).F_Parse.Obj.write).F_Pos=xLastF_Pos;}
}finally { ((C_Parser)(this.THIS).F_Parse.Obj.write).F_Line=xLastF_Line;}
}finally { ((C_Compiler)C_Fun.M_comp((this.THIS).F_Parse).Obj.write).F_Error_Called_from_line=xLastF_Error_Called_from_line;}
}finally { ((C_Compiler)C_Fun.M_comp((this.THIS).F_Parse).Obj.write).F_Error_prefix=xLastF_Error_prefix;}
}finally { ((C_Compiler)C_Fun.M_comp((this.THIS).F_Parse).Obj.write).F_Compiling_LIKE=xLastF_Compiling_LIKE;}
// This flag is set by a nested LIKE during the block compile; it is reported here once and cleared
// for the next statement.
if((this.THIS).F_nesting_LIKE){
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[187+ C_Fun.First_localize_item]);
};
((C_Fun)THIS.hard_link.Obj.write).F_nesting_LIKE=false;
}finally{((C_Fun)THIS.hard_link.Obj.write).F_Compiling_like = xLastF_Compiling_like;}
}finally{THIS.hard_link.Ref_dec_hard(); v_CT.Ref_dec_hard(); v_FN.Ref_dec_hard(); }}
/// <summary>
/// Parses the BUT list into three parallel lists, one entry per pair. For example, ('a b' ==&gt;
/// 'c') * 2, (x ==&gt; y) adds a b to c with count 2, and x to y with the default count 1. At most
/// 1000 pairs are read.
/// </summary>
public virtual void M_scan_replacements(){
int v_i=0; string v_fr = ""; string v_to = ""; int v_cr=0; try{ 
// (0.25)
int xTo = 1000; xTo++;for(v_i =1;v_i<xTo;v_i++){ if(AL4_system.global_activity_counter-- < 0 ) AL4_system.check_long_operation();
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Wait("(");
// A quoted pattern keeps its spaces exactly; an unquoted one runs up to ==> and is trimmed.
if(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Symbol("'")){
v_fr=((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Skip_to("'");
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Wait("'");
}
else{
v_fr=C_String_functions.M_Trim(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Skip_to("==>"));
};
// An empty or all-blank pattern is an error, but the pair is still stored.
if("".Equals(C_String_functions.M_Trim(v_fr))){
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[188+ C_Fun.First_localize_item]);
};
if(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_End_of_line()){
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Fin();
};
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Wait("==>"); // LIKE ... BUT 'sss' ==> 'ddd'
// The target follows the same rule: quoted text is kept as is, and unquoted text runs up to ) and
// is trimmed.
if(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Symbol("'")){
v_to=((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Skip_to("'");
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Wait("'");
}
else{
v_to=C_String_functions.M_Trim(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Skip_to(")"));
};
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Wait(")");
// Without a * count, the pattern is expected exactly once.
v_cr=1;
if(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Symbol("*")){ // LIKE ... BUT 'sss' ==> 'ddd' * cr
v_cr = ((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Number();
};
((C_Fun)THIS.hard_link.Obj.write).F_replace_from.Add(v_fr);
((C_Fun)THIS.hard_link.Obj.write).F_replace_to.Add(v_to);
((C_Fun)THIS.hard_link.Obj.write).F_count_replace.Add(v_cr);
// A comma continues the list, possibly on the next line; anything else ends it.
if(!(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Symbol(","))){ break; };
if(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_End_of_line()){
((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Fin();
};};}catch(System.OutOfMemoryException E){AL4_system.Any_exception(E);if(AL4_system.Recursion_counter>1) throw;}}
/// <summary>
/// Applies each pair to the source lines from the parser's current line up to the block's closing
/// -- comment, and writes the edited lines back into F_Source.
/// </summary>
public virtual void M_do_replacements(int X_from_line){
int v_i=0; string v_fr = ""; int v_cr=0; int v_k=0; string v_lin = ""; string v_W = ""; int v_j=0; int v_n=0; try{ 
(this.THIS).F_save_repl.Clear();
// v_j counts lines starting with CASE, FOR, DEBUG or PUSH against lines ending in ;. It is set
// only once, here, and is zero again whenever a pass stops at the closing comment.
v_j = 0; int xTo = (this.THIS).F_replace_from.Count;for(int xi=0;xi<xTo;xi++){v_i = xi;
v_fr = (this.THIS).F_replace_from.get_str(v_i);
if(AL4_system.global_activity_counter-- < 0 ) AL4_system.check_long_operation();
v_cr = 0;
int xLast_1=((C_Parser)(this.THIS).F_Parse.Obj).F_Line; int xTo_1 = ((C_Parser)(this.THIS).F_Parse.Obj).F_Source.Count-1;xTo_1++;for(int xi_1=xLast_1;xi_1<xTo_1;xi_1++){v_k = xi_1; if(AL4_system.global_activity_counter-- < 0 ) AL4_system.check_long_operation();
v_lin = ((C_Parser)(this.THIS).F_Parse.Obj).F_Source.get_str(v_k);
// Only the first pass saves lines, so F_save_repl holds the original text of every line that pass
// visited, including the closing comment line.
if(v_i==0){
((C_Fun)THIS.hard_link.Obj.write).F_save_repl.Add(v_lin);
};
// Every visited line is stored back trimmed and with tabs replaced, even if it has no match; the
// restore undoes this as well.
v_lin = C_String_functions.M_Trim(C_String_functions.M_Replace_all(v_lin,""+('\t')," ")); // Param's space can be just space or Tab both, hence we convert to just space before search here.
// Count the level of unsufficient END (skip it)
v_W = THIS.Do.M_get_first_id(v_lin);
// The first-letter check is a quick filter before the keyword comparison.
if("CFDP".Contains(AL4_system.Single_symbol(v_W,0))){
if(AL4_system.ArrayContains(new string[] { "CASE","FOR","DEBUG","PUSH" }, v_W)){
v_j++;
};
}; // END
if(C_String_functions.M_Ending(v_lin,";")){
v_j--;
};
// A -- line ends the block only at depth zero, so comment lines inside open constructs do not stop
// the scan.
if((v_j==0) && C_String_functions.M_Starting(v_lin,"--")){
break;
};
// The loop is bounded by the line's length before any edits, so a target that contains its own
// pattern cannot make it repeat forever. Each replace call counts as one replacement.
int xTo_2 = v_lin.Length-1; xTo_2++; for(v_n =0;v_n<xTo_2;v_n++){ if(AL4_system.global_activity_counter-- < 0 ) AL4_system.check_long_operation();
if(!v_lin.Contains(v_fr)){ break; };
v_lin = C_String_functions.M_Replace(v_lin,v_fr,(this.THIS).F_replace_to.get_str(v_i));
v_cr++;};
((C_Parser)(this.THIS).F_Parse.Obj.write).F_Source.set_str(v_k,v_lin);
};
// For example, * 2 with three replacements found reports specified 2 but actually 3, positioned at
// X_from_line.
if(v_cr!=(this.THIS).F_count_replace.get_int(v_i)){
int xLastLine=((C_Parser)(this.THIS).F_Parse.Obj).F_Line; try{ ((C_Parser)(this.THIS).F_Parse.Obj.write).F_Line=X_from_line; ((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Err("Amount of replacements ("+v_fr+" ==> "+(this.THIS).F_replace_to.get_str(v_i)+") was specified * "+AL4_system.Str((this.THIS).F_count_replace.get_int(v_i))+" but actually there were "+AL4_system.Str(v_cr)+" patterns found"); }finally 
{ ((C_Parser)(this.THIS).F_Parse.Obj.write).F_Line=xLastLine;} // after replacement
};};}catch(System.OutOfMemoryException E){AL4_system.Any_exception(E);if(AL4_system.Recursion_counter>1) throw;}}
/// <summary>
/// Returns the leading run of letters in X_S, as judged by the parser's letter table. For example,
/// FOR i gives FOR, and a string that starts with a non-letter gives an empty string.
/// </summary>
public virtual string M_get_first_id(string X_S){
string v_i = ""; int v_j=0; try{ 
int xTo = X_S.Length-1;xTo++;for(v_j =0;v_j<xTo;v_j++){ if(AL4_system.global_activity_counter-- < 0 ) AL4_system.check_long_operation();
if(!(((C_Parser)(this.THIS).F_Parse.Obj).Do.M_Is_letter_based_on_precalculated_table(AL4_system.Single_symbol(X_S,v_j)))){ return v_i; };
v_i = v_i + AL4_system.Single_symbol(X_S,v_j);};
return v_i;}catch(System.OutOfMemoryException E){AL4_system.Any_exception(E);if(AL4_system.Recursion_counter>1) throw;}
return "";}
/// <summary>
/// Writes the i-th saved line back to line X_from_line + i. The caller passes the line where the
/// first pass started, so each line gets back its text from before the replacements.
/// </summary>
public virtual void M_restore_replacements(int X_from_line){
string v_lin = ""; int v_i=0; int xTo = (this.THIS).F_save_repl.Count;for(int xi=0;xi<xTo;xi++){v_i = xi;
v_lin = (this.THIS).F_save_repl.get_str(v_i);
if(AL4_system.global_activity_counter-- < 0 ) AL4_system.check_long_operation();
((C_Parser)(this.THIS).F_Parse.Obj.write).F_Source.set_str(X_from_line + v_i,v_lin);};}
}}
