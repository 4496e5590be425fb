/*
 * Cursor helpers and whole-source passes for a line-based text parser. The shared cursor is
 * F_Line, an index into the line list F_Source, plus the column F_Pos. The token-level methods
 * read at the cursor, move F_Pos along the current line and report problems through M_Err and
 * M_Warn, which also count them. The whole-source passes walk every line and set F_Line as they
 * go, so messages name the line being checked, while they rewrite F_Source in place to strip
 * comments, join continued lines and check lengths and quotes. Lookahead methods save F_Pos and
 * restore it in finally blocks.
 */
using AL4;
using System;
using AL4_project;
namespace AL4_project {
public partial class Methods_C_Text_parser {


/// <summary>
/// True for any character code of 1280 or more, and below that as the lazily built letter table
/// says; the cursor does not move.
/// </summary>
public virtual bool M_Next_is_letter () {
bool Result = false;
string Ch = "";
Ch = (string)(THIS.Do.M_Next_char());
Result = (bool)(((int)(C_String_functions.M_Ord(Ch))>=1280)||(THIS.Do.M_Is_letter_based_on_precalculated_table(Ch)));
return Result;
}


/// <summary>
/// Context snippet for error messages: the current line from F_Pos up to end index F_Pos + 20, read
/// without moving the cursor.
/// </summary>
public virtual string M_Next20 () {
string Result = "";
Result = (string)(AL4_system.Substring(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),((C_Text_parser)(THIS.hard_link.Obj)).F_Pos,((C_Text_parser)(THIS.hard_link.Obj)).F_Pos + 20));
return Result;
}


/// <summary>
/// When the rest of the line is blank, the M_Next20 snippet would show nothing, so a line break and
/// the whole next line are shown instead, pointing at where parsing resumes.
/// </summary>
public virtual string M_Next20_next () {
string Result = "";
Result = (string)(AL4_system.Substring(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),((C_Text_parser)(THIS.hard_link.Obj)).F_Pos,((C_Text_parser)(THIS.hard_link.Obj)).F_Pos + 20));
if (("".Equals(C_String_functions.M_Trim(Result)))) {
Result = (string)(((char)(13))+""+((char)(10))+((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line + 1));
}
return Result;
}


/// <summary>
/// Consumes X_S at the cursor and returns true, or returns false. Leading whitespace is skipped
/// first and stays skipped even on failure; on success the whitespace after X_S is skipped too, so
/// F_Pos lands on the next token. The compared range is F_Pos to F_Pos + X_S.Length - 1, e.g.
/// columns 5 and 6 for "TO" at column 5.
/// </summary>
public virtual bool M_Symbol (string X_S) {
bool Result = false;
bool Before = false;
THIS.Do.M_Skip_sp();
if ((AL4_system.CompareSubstrWithStr(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),((C_Text_parser)(THIS.hard_link.Obj)).F_Pos,((C_Text_parser)(THIS.hard_link.Obj)).F_Pos + X_S.Length - 1,X_S)) == 0) {
Before = (bool)(THIS.Do.M_Next_is_letter());
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos + X_S.Length);
// Word boundary rule: when X_S starts and ends with letters and a letter follows the match, it is
// only the front of a longer word, as "TO" against "TOTAL", so the cursor goes back to the match
// start and false is returned.
if (((C_Text_parser.M_is_letter(AL4_system.Single_symbol(X_S,0))))&&((Before)&&(THIS.Do.M_Next_is_letter())&&(C_Text_parser.M_is_letter(AL4_system.Single_symbol(X_S,X_S.Length - 1))))) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos - X_S.Length);
return Result;
}
THIS.Do.M_Skip_sp();
Result = (bool)(true);
}
return Result;
}


/// <summary>
/// Pure lookahead: the finally block restores the saved F_Pos whether or not M_Symbol matched or
/// threw, so neither X_S nor the whitespace before it is consumed.
/// </summary>
public virtual bool M_Next_symbol (string X_S) {
bool Result = false;
int Pos = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos);
try {
if (THIS.Do.M_Symbol(X_S)) {
Result = (bool)(true);
}
}
finally
{((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (Pos);}
return Result;
}


/// <summary>
/// Demands X_S at the cursor. On a match it is consumed; otherwise one error is raised whose text
/// lists the nearby source with the failure column marked.
/// </summary>
public virtual void M_Wait (string X_S) {
string S = "";
int I_line = 0;
string S_line = "";
int I_beg = 0;
int I_up = 0;
// Only OutOfMemoryException is caught; it goes to AL4_system.Any_exception and is rethrown only
// when Recursion_counter exceeds 1, otherwise the method returns normally. The other methods here
// with this catch do the same.
try {
if (THIS.Do.M_Symbol(X_S)) {
return;
}
S = (string)(AL4_system.Localize_str[19 + C_Text_parser.First_localize_item] + " "+X_S+", "+AL4_system.Localize_str[20 + C_Text_parser.First_localize_item]+": ");
for (I_line = ((C_Text_parser)(THIS.hard_link.Obj)).F_Line;I_line > ((0) - 1);I_line += (-1)) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
S_line = (string)(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(I_line));
if (!("".Equals(S_line))) {
if (I_line != ((C_Text_parser)(THIS.hard_link.Obj)).F_Line) {
for (I_beg = I_line;I_beg <= ((((C_Text_parser)(THIS.hard_link.Obj)).F_Line)-(1));I_beg += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
S = (string)(S+((char)(13))+""+((char)(10))+AL4_system.Str(I_beg)+": "+((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(I_beg));
}
}
break;
}
}
// The current line is shown up to column F_Pos - 1 with an arrow marker, and the next message line
// shows the unmatched rest indented by F_Pos spaces.
S = (string)(S+((char)(13))+""+((char)(10))+AL4_system.Str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line)+": "+AL4_system.Substring(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),0,((C_Text_parser)(THIS.hard_link.Obj)).F_Pos - 1)+"<---------------");
S = (string)(S+((char)(13))+""+((char)(10))+C_String_functions.M_Repeat(" ",((C_Text_parser)(THIS.hard_link.Obj)).F_Pos)+THIS.Do.M_Rest_of_line());
for (I_up = ((C_Text_parser)(THIS.hard_link.Obj)).F_Line + 1;I_up <= (((C_Text_parser)(THIS.hard_link.Obj)).F_Source.Count - 1);I_up += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
S = (string)(S+((char)(13))+""+((char)(10))+AL4_system.Str(I_up)+": "+((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(I_up));
if (!("".Equals(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(I_up)))) {
break;
}
}
THIS.Do.M_Err(S);
} catch (OutOfMemoryException   L_43ad) {AL4_system.Any_exception(L_43ad); if (AL4_system.Recursion_counter>1) { throw; } }
}


public virtual void M_Wait_det (string X_S, string X_Det) {
if (THIS.Do.M_Symbol(X_S)==false) {
THIS.Do.M_Err(AL4_system.Localize_str[21 + C_Text_parser.First_localize_item] + " "+X_S+", "+X_Det+", "+AL4_system.Localize_str[22 + C_Text_parser.First_localize_item]+": "+THIS.Do.M_Next20_next());
}
}


/// <summary>
/// A missing ";" is reported with X_Reason in the text. Unless a "." comes next, M_Fin then
/// requires the rest of the line to be empty or a // comment and moves to the next non-blank line;
/// a following "." is left for the caller.
/// </summary>
public virtual void M_Want_semicolon (string X_Reason) {
if (THIS.Do.M_Symbol(";")==false) {
THIS.Do.M_Err(AL4_system.Localize_str[23 + C_Text_parser.First_localize_item] + " "+X_Reason+", "+AL4_system.Localize_str[24 + C_Text_parser.First_localize_item]+": "+THIS.Do.M_Next20());
}
if (THIS.Do.M_Next_symbol(".")==false) {
THIS.Do.M_Fin();
}
}


/// <summary>
/// Looks only at the end of the whole current line, trailing whitespace removed, whatever F_Pos is:
/// a trimmed line of length 10 and X_S of length 2 compares columns 8 and 9.
/// </summary>
public virtual bool M_Ending (string X_S) {
bool Result = false;
string St = "";
St = (string)(C_String_functions.M_TrimR(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line)));
Result = (bool)((AL4_system.CompareSubstrWithStr(St,St.Length - X_S.Length,St.Length - 1,X_S)) == 0);
return Result;
}


public virtual int M_Remove_comments () {
int Result = 0;
int I_comments_start = 0;
int I_comments_end = 0;
int I_lcomm = 0;
string St = "";
string St_trimmed = "";
int Ix = 0;
// I_comments_start is positive outside a block, holding the line after the last closing line, and
// negative inside a block; I_comments_end is non-negative only on a line where a range must be
// blanked.
I_comments_start = (int)(1);
I_comments_end = (int)((-1));
for (I_lcomm = 0;I_lcomm <= (((C_Text_parser)(THIS.hard_link.Obj)).F_Source.Count - 1);I_lcomm += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Line = (I_lcomm);
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (0);
St = (string)(C_String_functions.M_TrimR(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(I_lcomm)));
St_trimmed = (string)(C_String_functions.M_TrimL(St));
if ((I_comments_start < 0)&&(AL4_system.CompareSubstrWithStr(St,St.Length - 1 - 1,St.Length - 1,"*/") == 0)) {
if (I_lcomm == ((C_Text_parser)(THIS.hard_link.Obj)).F_Source.Count - 1) {
I_comments_end = (int)(I_lcomm);
}
else
{
I_comments_start = (int)(I_lcomm + 1);
}
}
else if ((I_comments_start > 0)&&(AL4_system.CompareSubstrWithStr(St_trimmed,0,1,"/*") == 0)) {
I_comments_end = (int)(I_comments_start - 1);
I_comments_start = (int)((-1));
}
if ("END".Equals(St_trimmed)) {
if (I_comments_start < 0) {
THIS.Do.M_remove_final_comment_close("*/",I_lcomm + 1,false);
Result = (int)(I_lcomm - 1);
return Result;
}
THIS.Do.M_Warn(AL4_system.Localize_str[25 + C_Text_parser.First_localize_item] + " "+AL4_system.Str(I_comments_start));
}
if (((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(I_lcomm).Length > St.Length) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Source.set_str(I_lcomm,St);
}
// Runs on F_Line, which the loop set to this line, after the trimmed text was stored so it sees
// that text.
THIS.Do.M_Remove_single_line_comment();
// The blanking range ends at F_Line, so it includes the current line.
if ((I_comments_end)>=(0)) {
for (Ix = I_comments_end;Ix <= (((C_Text_parser)(THIS.hard_link.Obj)).F_Line);Ix += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Source.set_str(Ix,"");
}
I_comments_end = (int)((-1));
}
}
Result = (int)((((C_Text_parser)(THIS.hard_link.Obj)).F_Source.Count - 1));
return Result;
}


/// <summary>
/// Looks from line X_From for a line whose trimmed text is exactly X_Sym and blanks it. Non-blank
/// lines passed on the way are only collected; when X_Sym is never found and X_Old is false, one
/// error lists them.
/// </summary>
public virtual void M_remove_final_comment_close (string X_Sym, int X_From, bool X_Old) {
int I_lcomm = 0;
string St_trimmed = "";
string Lines_wr = "";
try {
for (I_lcomm = X_From;I_lcomm <= (((C_Text_parser)(THIS.hard_link.Obj)).F_Source.Count - 1);I_lcomm += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
St_trimmed = (string)(C_String_functions.M_Trim(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(I_lcomm)));
if (X_Sym.Equals(St_trimmed)) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Source.set_str(I_lcomm,"");
return;
}
if (("".Equals(St_trimmed))==false) {
Lines_wr = (string)(Lines_wr+St_trimmed+((char)(13))+""+((char)(10)));
}
}
if (X_Old==false) {
if (("".Equals(Lines_wr))==false) {
THIS.Do.M_Err(AL4_system.Localize_str[26 + C_Text_parser.First_localize_item] + ": "+Lines_wr);
}
}
} catch (OutOfMemoryException   L_4484) {AL4_system.Any_exception(L_4484); if (AL4_system.Recursion_counter>1) { throw; } }
}


/// <summary>
/// Strips a // comment from the line at F_Line in place, leaving quoted text alone; lines without
/// "//" return at once.
/// </summary>
public virtual void M_Remove_single_line_comment () {
string St = "";
bool In_singl_quotes = false;
bool In_dble_quotes = false;
int I_comments_start_n = 0;
int Ii = 0;
St = (string)(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line));
if ((St.Contains("//"))==false) {
return;
}
In_singl_quotes = (bool)(false);
In_dble_quotes = (bool)(false);
// A line beginning with '' is cut right after the next '' pair; with no closing pair the general
// scan below runs instead.
if ((C_String_functions.M_Starting(C_String_functions.M_Trim(St),"''"))) {
I_comments_start_n = (int)(AL4_system.Find_str(St,"''"));
for (Ii = I_comments_start_n + 2;Ii <= (St.Length-1);Ii += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
if (("'".Equals(AL4_system.Single_symbol(St,Ii)))&&("'".Equals(AL4_system.Single_symbol(St,Ii + 1)))) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Source.set_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line,AL4_system.Substring(St,0,Ii + 1));
return;
}
}
}
// A double quote flips one in-quote flag unless the other is set, and a single quote flips the
// other unless the first is set, so quotes inside the other kind are ignored. The first "//" with
// both flags clear cuts the line to columns 0 through Ii - 1: for x = 1; // note the "//" is at 7
// and columns 0 to 6 stay.
for (Ii = 0;Ii <= (St.Length-1);Ii += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
int Case_49833=-1;
string Case_49833_expr = AL4_system.Single_symbol(St,Ii);
switch (Case_49833_expr)
{
case  "\""  :
 if (Case_49833_expr == (((char)(34))+"")) { Case_49833 = 0; }
break;
case  "'"  :
 if (Case_49833_expr == ("'")) { Case_49833 = 1; }
break;
case  "/"  :
 if (Case_49833_expr == ("/")) { Case_49833 = 2; }
break;
}
switch (Case_49833)
{
case  0  :
 {
if (In_dble_quotes==false) {
In_singl_quotes = (bool)((In_singl_quotes)==false);
}
}
break;
case  1  :
 {
if (In_singl_quotes==false) {
In_dble_quotes = (bool)((In_dble_quotes)==false);
}
}
break;
case  2  :
 {
if (((In_singl_quotes)==false)&&((In_dble_quotes)==false)&&("/".Equals(AL4_system.Single_symbol(St,Ii + 1)))) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Source.set_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line,AL4_system.Substring(St,0,Ii - 1));
return;
}
}
break;
}
}
}


/// <summary>
/// Two passes with F_Line set to each line so messages name it. Lines up to X_To that do not begin
/// with // may hold at most 80 characters after right-trimming; a longer one is a warning when
/// F_Warning_80 is set, else an error. Then every line with a quote character, X_To or not, gets
/// the quote check.
/// </summary>
public virtual void M_Check_lines_len (int X_To) {
string S = "";
string S_err = "";
int I_lines, I;
for (I_lines = ((C_Text_parser)(THIS.hard_link.Obj)).F_Source.Count, I = 0; I < I_lines; I += 1) {
S = (string)(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(I));
if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Line = (I);
if (((C_Text_parser)(THIS.hard_link.Obj)).F_Line > X_To) {
break;
}
if ((C_String_functions.M_Starting(C_String_functions.M_TrimL(S),"//"))==false) {
if ((C_String_functions.M_TrimR(S).Length) > 80) {
S_err = (string)(AL4_system.Localize_str[27 + C_Text_parser.First_localize_item] + ": ["+S+"], Len="+AL4_system.Str(C_String_functions.M_TrimR(S).Length));
if ((((C_Text_parser)(THIS.hard_link.Obj)).F_Warning_80)==true) {
THIS.Do.M_Warn(S_err);
}
else
{
THIS.Do.M_Err(S_err);
}
}
}
}
int Ix;
for (I_lines = ((C_Text_parser)(THIS.hard_link.Obj)).F_Source.Count, Ix = 0; Ix < I_lines; Ix += 1) {
S = (string)(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(Ix));
if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Line = (Ix);
// F_Line must be set first because the quote check's error quotes the untrimmed line at F_Line,
// not the trimmed text it is given.
if ((S.Contains(((char)(34))+""))||(S.Contains("'"))) {
THIS.Do.M_check_1_line_quot(C_String_functions.M_Trim(S),X_To);
}
}
}


/// <summary>
/// Checks that double quotes on one line pair up. A single quote outside double quotes flips a
/// region in which double quotes are ignored; each other double quote flips the in-string state and
/// is counted. In say "it's" the apostrophe is inside the string, so both double quotes count.
/// Lines beginning with '' are skipped.
/// </summary>
public virtual void M_check_1_line_quot (string X_S, int X_To) {
string St = "";
int Qtot = 0;
bool Dbl_beg = false;
bool In_singl_quotes = false;
int Ia = 0;
string S_err = "";
St = (string)(X_S);
if ((C_String_functions.M_Starting(C_String_functions.M_Trim(St),"''"))) {
return;
}
Qtot = (int)(0);
Dbl_beg = (bool)(false);
In_singl_quotes = (bool)(false);
for (Ia = 0;Ia <= (St.Length-1);Ia += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
int Case_55764=-1;
string Case_55764_expr = AL4_system.Single_symbol(St,Ia);
switch (Case_55764_expr)
{
case  "\""  :
 if (Case_55764_expr == (((char)(34))+"")) { Case_55764 = 0; }
break;
case  "'"  :
 if (Case_55764_expr == ("'")) { Case_55764 = 1; }
break;
}
switch (Case_55764)
{
case  0  :
 {
if ((Dbl_beg)==true) {
continue;
}
In_singl_quotes = (bool)((In_singl_quotes)==false);
Qtot = (int)(Qtot + 1);
}
break;
case  1  :
 {
if ((In_singl_quotes)==false) {
Dbl_beg = (bool)((Dbl_beg)==false);
}
}
break;
}
}
if (AL4_system.Safe_rest(Qtot,2) == 0) {
return;
}
S_err = (string)(AL4_system.Localize_str[28 + C_Text_parser.First_localize_item]);
// Beyond line X_To only a plain warning is issued; up to X_To the error quotes the line and its
// length.
if (((C_Text_parser)(THIS.hard_link.Obj)).F_Line > X_To) {
THIS.Do.M_Warn(S_err);
return;
}
THIS.Do.M_Err(S_err+": ["+((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line)+"], Len="+AL4_system.Str(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line).Length));
}


public virtual void M_Merge_continued (int X_Last) {
int Ln = 0;
int Lj = 0;
string S = "";
string S2 = "";
try {
for (Ln = X_Last;Ln > ((0) - 1);Ln += (-1)) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
if ((((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(Ln).Contains(((char)(34))+""))) {
THIS.Do.M_check_quotes_balance(Ln);
}
for (Lj = Ln;Lj > ((0) - 1);Lj += (-1)) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Line = (Lj);
if (("".Equals(C_String_functions.M_Trim(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line))))==false) {
break;
}
}
if ((("".Equals(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line)))==false)&&(((".;".Contains(AL4_system.Single_symbol(C_String_functions.M_TrimR(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line)),C_String_functions.M_TrimR(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line)).Length - 1)))==false))) {
// A line ending in ",", "(" or "[" always continues, e.g. call(a, followed by b) becomes one
// entry.
if ((""+","+"("+"["+"").Contains(AL4_system.Single_symbol(C_String_functions.M_TrimR(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line)),C_String_functions.M_TrimR(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line)).Length - 1))) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Source.set_str(Ln,((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(Ln)+((char)(13))+""+((char)(10))+((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(Ln + 1));
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Source.set_str(Ln + 1,"");
}
else
{
S2 = (string)(C_String_functions.M_TrimL(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(Ln + 1)));
if (("".Equals(S2))==false) {
// A line ending in '' followed by one starting with '' is joined and the remaining tests are
// skipped.
if (("'".Equals(AL4_system.Single_symbol(C_String_functions.M_TrimR(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line)),C_String_functions.M_TrimR(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line)).Length - 1)))) {
S = (string)(C_String_functions.M_TrimR(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line)));
S = (string)(AL4_system.Substring(S,S.Length - 1 - 1,S.Length - 1));
if ((("''".Equals(S)))&&(AL4_system.CompareSubstrWithStr(S2,0,1,"''") == 0)) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Source.set_str(Ln,((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(Ln)+((char)(13))+""+((char)(10))+((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(Ln + 1));
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Source.set_str(Ln + 1,"");
continue;
}
}
if ((((C_String_functions.M_Starting(C_String_functions.M_TrimL(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(Ln)),"--") == false)&&(("<"+"{"+"["+"("+"."+";").Contains(AL4_system.Single_symbol(S2,0))) == false))) {
if (((!(AL4_system.ArrayContains(new string[]{"--",">>","*/"     }, AL4_system.Substring(S2, 0, 1)))) && ((C_String_functions.M_Ord(AL4_system.Single_symbol(S2,0)))<(1280))) && ((!("0123456789".Contains(AL4_system.Single_symbol(S2,0))))&&(THIS.Do.M_Is_letter_based_on_precalculated_table(AL4_system.Single_symbol(S2,0))==false))) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Source.set_str(Ln,((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(Ln)+((char)(13))+""+((char)(10))+((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(Ln + 1));
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Source.set_str(Ln + 1,"");
}
}
}
}
}
}
} catch (OutOfMemoryException   L_6a4e) {AL4_system.Any_exception(L_6a4e); if (AL4_system.Recursion_counter>1) { throw; } }
}


/// <summary>
/// Same quote counting as M_check_1_line_quot on line X_L untrimmed. F_Line is switched to X_L only
/// while the error is raised, so the message names that line, and finally restores the caller's
/// F_Line.
/// </summary>
public virtual void M_check_quotes_balance (int X_L) {
string St = "";
int Qtot = 0;
bool Dbl_beg = false;
bool In_singl_quotes = false;
int Ty = 0;
St = (string)(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(X_L));
if ((C_String_functions.M_Starting(C_String_functions.M_Trim(St),"''"))) {
return;
}
Qtot = (int)(0);
Dbl_beg = (bool)(false);
In_singl_quotes = (bool)(false);
for (Ty = 0;Ty <= (St.Length-1);Ty += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
int Case_73691=-1;
string Case_73691_expr = AL4_system.Single_symbol(St,Ty);
switch (Case_73691_expr)
{
case  "\""  :
 if (Case_73691_expr == (((char)(34))+"")) { Case_73691 = 0; }
break;
case  "'"  :
 if (Case_73691_expr == ("'")) { Case_73691 = 1; }
break;
}
switch (Case_73691)
{
case  0  :
 {
if ((Dbl_beg)==true) {
continue;
}
In_singl_quotes = (bool)((((In_singl_quotes)==false)));
Qtot = (int)(Qtot + 1);
}
break;
case  1  :
 {
if ((In_singl_quotes)==false) {
Dbl_beg = (bool)(((((Dbl_beg)==false))));
}
}
break;
}
}
if ((AL4_system.Safe_rest(Qtot,2)) == ((0))) {
return;
}
int I_old = 0;
I_old = (int)(((C_Text_parser)(THIS.hard_link.Obj)).F_Line);
try {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Line = (X_L);
THIS.Do.M_Err(AL4_system.Localize_str[29 + C_Text_parser.First_localize_item]+": "+((char)(13))+""+((char)(10))+St+((char)(13))+""+((char)(10)));
}
finally
{((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Line = (I_old);}
}


/// <summary>
/// Skips one expression and returns its trimmed source text, leaving F_Pos on the character that
/// ended it. All bracket kinds share one depth; a closing bracket taking it below zero, an empty or
/// NUL character, or ":", ";", "." or "," at depth zero ends the expression unconsumed. For a[i, 2]
/// + f(x)), y the scan stops at the second ")" and returns a[i, 2] + f(x).
/// </summary>
public virtual string M_Scan_expr () {
string Result = "";
int Pos_start = 0;
int Bkt_level = 0;
int Pos_sp = 0;
int Pos_end = 0;
bool Expr_end = false;
Pos_start = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos);
Bkt_level = (int)(0);
Pos_end = (THIS.Do.M_Last())+(1);
for (Pos_sp = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos);Pos_sp <= Pos_end;Pos_sp += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
THIS.Do.M_Skip_sp();
int Case_78991=-1;
string Case_78991_expr = THIS.Do.M_Next_char();
switch (Case_78991_expr)
{
case  "\0" :
case  ""  :
 if (Case_78991_expr == (((char)(0))+"") ||
Case_78991_expr == ("")) { Case_78991 = 0; }
break;
case  "\""  :
 if (Case_78991_expr == (((char)(34))+"")) { Case_78991 = 1; }
break;
case  "#"  :
 if (Case_78991_expr == ("#")) { Case_78991 = 1; }
break;
case  "@"  :
 if (Case_78991_expr == ("@")) { Case_78991 = 1; }
break;
case  "("  :
 if (Case_78991_expr == ("(")) { Case_78991 = 2; }
break;
case  "["  :
 if (Case_78991_expr == ("[")) { Case_78991 = 2; }
break;
case  "{"  :
 if (Case_78991_expr == ("{")) { Case_78991 = 2; }
break;
case  ")"  :
 if (Case_78991_expr == (")")) { Case_78991 = 3; }
break;
case  "]"  :
 if (Case_78991_expr == ("]")) { Case_78991 = 3; }
break;
case  "}"  :
 if (Case_78991_expr == ("}")) { Case_78991 = 3; }
break;
case  "!"  :
 if (Case_78991_expr == ("!")) { Case_78991 = 4; }
break;
case  "<"  :
 if (Case_78991_expr == ("<")) { Case_78991 = 4; }
break;
case  ">"  :
 if (Case_78991_expr == (">")) { Case_78991 = 4; }
break;
case  "="  :
 if (Case_78991_expr == ("=")) { Case_78991 = 4; }
break;
case  "+"  :
 if (Case_78991_expr == ("+")) { Case_78991 = 4; }
break;
case  "-"  :
 if (Case_78991_expr == ("-")) { Case_78991 = 4; }
break;
case  "*"  :
 if (Case_78991_expr == ("*")) { Case_78991 = 4; }
break;
case  "/"  :
 if (Case_78991_expr == ("/")) { Case_78991 = 4; }
break;
case  "%"  :
 if (Case_78991_expr == ("%")) { Case_78991 = 4; }
break;
case  "&"  :
 if (Case_78991_expr == ("&")) { Case_78991 = 4; }
break;
case  "|"  :
 if (Case_78991_expr == ("|")) { Case_78991 = 4; }
break;
case  "^"  :
 if (Case_78991_expr == ("^")) { Case_78991 = 4; }
break;
case  "0"  :
 if (Case_78991_expr == ("0")) { Case_78991 = 5; }
break;
case  "1"  :
 if (Case_78991_expr == ("1")) { Case_78991 = 5; }
break;
case  "2"  :
 if (Case_78991_expr == ("2")) { Case_78991 = 5; }
break;
case  "3"  :
 if (Case_78991_expr == ("3")) { Case_78991 = 5; }
break;
case  "4"  :
 if (Case_78991_expr == ("4")) { Case_78991 = 5; }
break;
case  "5"  :
 if (Case_78991_expr == ("5")) { Case_78991 = 5; }
break;
case  "6"  :
 if (Case_78991_expr == ("6")) { Case_78991 = 5; }
break;
case  "7"  :
 if (Case_78991_expr == ("7")) { Case_78991 = 5; }
break;
case  "8"  :
 if (Case_78991_expr == ("8")) { Case_78991 = 5; }
break;
case  "9"  :
 if (Case_78991_expr == ("9")) { Case_78991 = 5; }
break;
case  ":"  :
 if (Case_78991_expr == (":")) { Case_78991 = 6; }
break;
case  ";"  :
 if (Case_78991_expr == (";")) { Case_78991 = 6; }
break;
case  "."  :
 if (Case_78991_expr == (".")) { Case_78991 = 6; }
break;
case  ","  :
 if (Case_78991_expr == (",")) { Case_78991 = 6; }
break;
case  "'"  :
 if (Case_78991_expr == ("'")) { Case_78991 = 7; }
break;
}
// String constants starting with a double quote, # or @ go through M_String_const, digits through
// M_Real_number, names through M_Ident; operator characters are skipped singly, and a single quote
// must enclose an identifier, as in 'name'.
switch (Case_78991)
{
case  0  :
 {
Expr_end = (bool)(true);
}
break;
case  1  :
 {
THIS.Do.M_String_const(false);
}
break;
case  2  :
 {
Bkt_level = (int)(Bkt_level + 1);
THIS.Do.M_Skip_char();
}
break;
case  3  :
 {
Bkt_level = (int)(Bkt_level - 1);
if (Bkt_level < 0) {
Expr_end = (bool)(true);
}
else {
THIS.Do.M_Skip_char();
}
}
break;
case  4  :
 {
THIS.Do.M_Skip_char();
}
break;
case  5  :
 {
THIS.Do.M_Real_number();
}
break;
case  6  :
 {
if (Bkt_level <= 0) {
Expr_end = (bool)(true);
}
else {
THIS.Do.M_Skip_char();
}
}
break;
case  7  :
 {
THIS.Do.M_Skip_char();
THIS.Do.M_Ident();
THIS.Do.M_Wait("'");
}
break;
default:
 {
THIS.Do.M_Ident();
}
break;
}
if (Expr_end) {
break;
}
}
// The current line is cut from the start column to just before F_Pos; an empty result is an error.
Result = (string)(C_String_functions.M_Trim(AL4_system.Substring(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),Pos_start,((C_Text_parser)(THIS.hard_link.Obj)).F_Pos - 1)));
if (("".Equals(Result))) {
THIS.Do.M_Err(AL4_system.Localize_str[30 + C_Text_parser.First_localize_item]);
}
return Result;
}


/// <summary>
/// Reads [expr, expr, ...] and rebuilds it with ", " separators, e.g. [1,2 ,3] gives [1, 2, 3]; the
/// loop ends at the first item not followed by a comma.
/// </summary>
public virtual string M_Scan_array () {
string Result = "";
int Isc = 0;
int Isc_end = 0;
try {
THIS.Do.M_Wait("[");
Result = (string)("[" + THIS.Do.M_Scan_expr());
Isc_end = (THIS.Do.M_Last());
for (Isc = ((C_Text_parser)(THIS.hard_link.Obj)).F_Pos;Isc <= Isc_end;Isc += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
if (THIS.Do.M_Symbol(",")==false) {
break;
}
Result = (string)(Result + ", " + THIS.Do.M_Scan_expr());
}
THIS.Do.M_Wait("]");
Result = (string)(Result + "]");
return Result;
} catch (OutOfMemoryException   L_8374) {AL4_system.Any_exception(L_8374); if (AL4_system.Recursion_counter>1) { throw; } return "";} }


/// <summary>
/// Reads a heading of leading dashes and an identifier: a quoted name, optionally followed by ",
/// REUSED", or else the rest of the line, with F_Pos then put past the line end. For --- 'Intro'
/// the result is 'Intro' with its quotes. A repeat already in X_All_id is reported but added again;
/// M_Fin then moves to the next non-blank line.
/// </summary>
public virtual string M_Skip_block_comment (ArrayStr X_All_id) {
string Result = "";
int I = 0;
try {
for (I = ((C_Text_parser)(THIS.hard_link.Obj)).F_Pos;I <= (THIS.Do.M_Last());I += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
if (THIS.Do.M_Next_char().Equals("-")==false) {
break;
}
THIS.Do.M_Skip_char();
}
if (THIS.Do.M_Symbol("'")) {
Result = (string)("'"+C_String_functions.M_Trim(THIS.Do.M_Skip_to("'"))+"'");
THIS.Do.M_Wait("'");
if (THIS.Do.M_Symbol(",")) {
THIS.Do.M_Wait("REUSED");
}
}
else
{
Result = (string)(C_String_functions.M_Trim(THIS.Do.M_Rest_of_line()));
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (THIS.Do.M_Last() + 1);
}
if (X_All_id.Contains(Result)) {
THIS.Do.M_Err(AL4_system.Localize_str[31 + C_Text_parser.First_localize_item] + ": "+Result);
}
X_All_id.Add(Result);
THIS.Do.M_Fin();
return Result;
} catch (OutOfMemoryException   L_7841) {AL4_system.Any_exception(L_7841); if (AL4_system.Recursion_counter>1) { throw; } return "";} }


/// <summary>
/// Lookahead for the end of an expression: whitespace is skipped and stays skipped, but the
/// multi-character tests use M_Next_symbol, which restores F_Pos. The end of the line counts as an
/// end.
/// </summary>
public virtual bool M_End_of_expr () {
bool Result = false;
THIS.Do.M_Skip_sp();
if (THIS.Do.M_End_of_line()) {
Result = (bool)(true);
return Result;
}
int Cod = -1;
string Pn = THIS.Do.M_Next_char();
int Case_95050=-1;
string Case_95050_expr = Pn;
switch (Case_95050_expr)
{
case  "]"  :
 if (Case_95050_expr == ("]")) { Case_95050 = 1; }
break;
case  "}"  :
 if (Case_95050_expr == ("}")) { Case_95050 = 2; }
break;
case  ")"  :
 if (Case_95050_expr == (")")) { Case_95050 = 10; }
break;
case  ","  :
 if (Case_95050_expr == (",")) { Case_95050 = 11; }
break;
case  "."  :
 if (Case_95050_expr == (".")) { Case_95050 = 12; }
break;
case  ":"  :
 if (Case_95050_expr == (":")) { Case_95050 = 13; }
break;
case  ";"  :
 if (Case_95050_expr == (";")) { Case_95050 = 14; }
break;
case  "<"  :
 if (Case_95050_expr == ("<")) { Case_95050 = 20; }
break;
case  ">"  :
 if (Case_95050_expr == (">")) { Case_95050 = 21; }
break;
case  "?"  :
 if (Case_95050_expr == ("?")) { Case_95050 = 29; }
break;
case  "="  :
 if (Case_95050_expr == ("=")) { Case_95050 = 30; }
break;
case  "T"  :
 if (Case_95050_expr == ("T")) { Case_95050 = 40; }
break;
case  "D"  :
 if (Case_95050_expr == ("D")) { Case_95050 = 50; }
break;
}
switch (Case_95050)
{
case  1  :
 {
if ((Pn=="]")) {
Cod = (int)(1);
}
}
break;
case  2  :
 {
if ((Pn=="}")) {
Cod = (int)(1);
}
}
break;
case  10  :
 {
if ((Pn==")")) {
Cod = (int)(1);
}
}
break;
case  11  :
 {
if ((Pn==",")) {
Cod = (int)(1);
}
}
break;
case  12  :
 {
if ((Pn==".")) {
Cod = (int)(1);
}
}
break;
case  13  :
 {
if ((Pn==":")) {
Cod = (int)(1);
}
}
break;
case  14  :
 {
if ((Pn==";")) {
Cod = (int)(1);
}
}
break;
case  20  :
 {
if ((Pn=="<")) {
Cod = (int)(2);
}
}
break;
case  21  :
 {
if ((Pn==">")) {
Cod = (int)(3);
}
}
break;
case  29  :
 {
if ((Pn=="?")) {
Cod = (int)(1);
}
}
break;
case  30  :
 {
if ((Pn=="=")) {
Cod = (int)(4);
}
}
break;
case  40  :
 {
if ((Pn=="T")) {
Cod = (int)(5);
}
}
break;
case  50  :
 {
if (Pn=="D") {
Cod = (int)(6);
}
}
break;
}
// ] } ) , . : ; and ? end an expression. "<" and ">" end it only as "<<" or ">>", "T" only as TO
// and "D" only as DOWNTO, so TOTAL does not. A lone "=" or "==>" ends it, "==" otherwise does not.
// Any other character does not.
switch (Cod)
{
case  1  :
 {
Result = (bool)(true);
}
break;
case  2  :
 {
Result = (bool)(THIS.Do.M_Next_symbol("<<"));
}
break;
case  3  :
 {
Result = (bool)(THIS.Do.M_Next_symbol(">>"));
}
break;
case  4  :
 {
Result = (bool)(THIS.Do.M_Next_symbol("==>"));
Result = (bool)((Result)||(THIS.Do.M_Next_symbol("==")==false));
}
break;
case  5  :
 {
Result = (bool)(THIS.Do.M_Next_symbol("TO"));
}
break;
case  6  :
 {
Result = (bool)(THIS.Do.M_Next_symbol("DOWNTO"));
}
break;
}
return Result;
}


/// <summary>
/// Counts the error in F_Errors_count and hands the message with F_Compiler_ to
/// C_Errors_show.M_Err; M_Warn does the same for warnings.
/// </summary>
public virtual void M_Err (string X_M) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Errors_count = (((C_Text_parser)(THIS.hard_link.Obj)).F_Errors_count + 1);
C_Errors_show.M_Err(((C_Text_parser)(THIS.hard_link.Obj)).F_Compiler_,X_M);
}


public virtual void M_Warn (string X_M) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Warnings_count = (((C_Text_parser)(THIS.hard_link.Obj)).F_Warnings_count + 1);
C_Errors_show.M_Warn(((C_Text_parser)(THIS.hard_link.Obj)).F_Compiler_,X_M);
}


public virtual string M_Rest_of_line () {
string Result = "";
Result = (string)(AL4_system.Substring(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),((C_Text_parser)(THIS.hard_link.Obj)).F_Pos,((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line).Length - 1));
return Result;
}


public virtual string M_Current_line () {
string Result = "";
Result = (string)(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line));
return Result;
}


/// <summary>
/// Reduces X_Name to identifier characters. With X_National, underscores, digits and table letters
/// are kept and all else dropped. Otherwise ASCII letters, digits and "_" are kept, and each other
/// character is replaced by the transliteration of its upper-case form, lower-cased again if the
/// original was not upper case, or dropped when that is empty.
/// </summary>
public virtual string M_Only_letters_dig (string X_Name, bool X_National) {
string Result = "";
int I = 0;
string St_ch = "";
string Rplc_ch = "";
try {
if (X_National) {
for (I = 0;I <= (X_Name.Length-1);I += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
St_ch = (string)(AL4_system.Single_symbol(X_Name,I));
if (((("_".Equals(St_ch)))||(THIS.Do.M_Is_letter_based_on_precalculated_table(St_ch)))||(("0123456789".Contains(St_ch)))) {
Result = (string)(Result+St_ch);
}
}
return Result;
}
for (I = 0;I <= (X_Name.Length-1);I += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
St_ch = (string)(AL4_system.Single_symbol(X_Name,I));
if ((("_ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789").Contains(St_ch))) {
Result = (string)(Result+St_ch);
}
else
{
Rplc_ch = (string)(C_String_functions.M_Upper(St_ch));
Rplc_ch = (string)(C_Text_parser.M_Transliteration(Rplc_ch));
if (("".Equals(Rplc_ch))==false) {
if ((C_String_functions.M_Upper(St_ch).Equals(St_ch))==false) {
Rplc_ch = (string)(C_String_functions.M_Lower(Rplc_ch));
}
Result = (string)(Result+Rplc_ch);
}
}
}
return Result;
} catch (OutOfMemoryException   L_9a3b) {AL4_system.Any_exception(L_9a3b); if (AL4_system.Recursion_counter>1) { throw; } return "";} }


/// <summary>
/// Codes of 1280 or more are letters without a lookup. Below that, F_table_is_letter is filled on a
/// call that finds it empty, from C_Text_parser.DATA: the lines after the one starting "-- is
/// letter", up to the next line starting "--", give one flag per character, "1" meaning letter.
/// Flags run on across lines, so code k is the k-th character overall, e.g. with 64-character lines
/// code 65 is the second character of the second line.
/// </summary>
public virtual bool M_Is_letter_based_on_precalculated_table (string X_Ch) {
bool Result = false;
bool Lfound = false;
string St = "";
int Ic = 0;
try {
if (C_String_functions.M_Ord(X_Ch) >= 1280)
{Result = (bool)(true);
return Result;}
if (((C_Text_parser)(THIS.hard_link.Obj)).F_table_is_letter.Count == 0)
{Lfound = (bool)(false);
int Ia_col, Ia;
for (Ia_col = C_Text_parser.DATA.Count, Ia = 0; Ia < Ia_col; Ia += 1) {St = (string)(C_Text_parser.DATA.get_str(Ia));
if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
if (Lfound==false && C_String_functions.M_Starting(St, "-- is letter"))
{Lfound = (bool)(true);
}
else
{if (Lfound)
{if (C_String_functions.M_Starting(St, "--")) {
break;
}
for (Ic = 0; Ic <= St.Length - 1; Ic += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_table_is_letter.Add(("1").Equals(AL4_system.Single_symbol(St, Ic)));
}
}}}
}

Result = (bool)(((C_Text_parser)(THIS.hard_link.Obj)).F_table_is_letter.get_bool(C_String_functions.M_Ord(X_Ch)));
return Result;
} catch (OutOfMemoryException   L_aeb0) {AL4_system.Any_exception(L_aeb0); if (AL4_system.Recursion_counter>1) { throw; } return false;} }


/// <summary>
/// Empties the line lists and letter table and weakly reassigns F_Compiler_ to the none object
/// before base.DESTRUCT runs.
/// </summary>
public override void DESTRUCT () { try { } finally {
THIS.F_Source.Clear();
THIS.F_Line_numbers.Clear();
AL4_object.Object_assign_weak(ref THIS.F_Compiler_, AL4_object.NoneObj_AL4_object);
THIS.F_table_is_letter.Clear();
base.DESTRUCT(); } }

} // class Methods_C_Text_parser
} // namespace
