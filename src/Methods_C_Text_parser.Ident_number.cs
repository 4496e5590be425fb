/*
 * Low-level scanning primitives that the rest of the parser builds on. All work on the shared
 * cursor, F_Line as an index into F_Source and F_Pos as a column, mostly within one line: some
 * only inspect the character at the cursor, others advance F_Pos past whitespace, identifiers,
 * numbers or string constants and return what they read. M_Last caches the current line's length
 * per line index and re-reads it only when F_Line changes or after M_Reset_cache_last_pos. M_Fin
 * checks that the current line is finished and steps to the next non-blank one, which is how
 * multi-line constructs move between lines.
 */
using System;
using AL4;
namespace AL4_project {
public partial class Methods_C_Text_parser : Methods_AL4_object {

/// <summary>
/// THIS casts This_obj to C_Text_parser; the parameterless constructor leaves This_obj unset.
/// </summary>
public C_Text_parser THIS => (C_Text_parser)This_obj; public Methods_C_Text_parser (C_Text_parser obj_this) { This_obj = obj_this; } public Methods_C_Text_parser () {}


public virtual int M_Count () {
int Result = 0;
Result = (((C_Text_parser)(THIS.hard_link.Obj)).F_Source.Count);
return Result;
}


/// <summary>
/// Maps an F_Source index to the number shown to users: the F_Line_numbers entry when one exists,
/// else the index plus one, so index 7 with only 5 entries gives 8.
/// </summary>
public virtual int M_Line_number (int X_Index_line) {
int Result = 0;
if (X_Index_line >= (((C_Text_parser)(THIS.hard_link.Obj)).F_Line_numbers.Count)) {
Result = X_Index_line + 1;
return Result;
}
Result = (int)((((C_Text_parser)(THIS.hard_link.Obj)).F_Line_numbers.get_int(X_Index_line)));
return Result;
}


public virtual string M_Next_char () {
string Result = "";
Result = (string)(AL4_system.Single_symbol(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),((C_Text_parser)(THIS.hard_link.Obj)).F_Pos));
return Result;
}


/// <summary>
/// Index of the last character of the current line: 2 for "abc", -1 for an empty line. Because the
/// length is cached against F_last_last_line, text changed on the same line is not seen until the
/// cache is reset.
/// </summary>
public virtual int M_Last () {
int Result = 0;
if ((((C_Text_parser)(THIS.hard_link.Obj)).F_last_last_line) != (((C_Text_parser)(THIS.hard_link.Obj)).F_Line)) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_last_last_line = (((C_Text_parser)(THIS.hard_link.Obj)).F_Line);
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_last_last_length = (((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line).Length);
}
Result = (int)((((C_Text_parser)(THIS.hard_link.Obj)).F_last_last_length - 1));
return Result;
}


/// <summary>
/// Setting the cached line to -1, which is no line index, makes the next M_Last re-read the length.
/// </summary>
public virtual void M_Reset_cache_last_pos () {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_last_last_line = (-1);
}


public virtual void M_Skip_char () {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos + 1);
}


/// <summary>
/// Advances F_Pos over spaces, tabs, CR and LF and stops on the first other character; F_Line never
/// changes, and when only whitespace remains F_Pos ends at M_Last() + 1, where M_End_of_line is
/// true.
/// </summary>
public virtual void M_Skip_sp () {
int Pos_sp = 0;
for (Pos_sp = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos);Pos_sp <= ((THIS.Do.M_Last())+(1));Pos_sp += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (Pos_sp);
if (!((" "+((char)(9))+((char)(13))+((char)(10))).Contains(THIS.Do.M_Next_char()))) {
return;
}
}
}


/// <summary>
/// Like M_Skip_sp but only spaces and tabs, so CR and LF placed inside a line by M_Merge_continued
/// stop it.
/// </summary>
public virtual void M_Skip_sp_only () {
int Pos_sp = 0;
for (Pos_sp = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos);Pos_sp <= ((THIS.Do.M_Last())+(1));Pos_sp += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (Pos_sp);
if (!((" "+((char)(9))).Contains(THIS.Do.M_Next_char()))) {
return;
}
}
}


/// <summary>
/// Moves F_Pos back to the start of the whitespace run just before it: in "ab  c" with F_Pos on c
/// (4) it ends at 2; without whitespace before it, it stays.
/// </summary>
public virtual void M_Spaces_back () {
string St = "";
int Pos_sp = 0;
St = (string)(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line));
for (Pos_sp = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos) - 1;Pos_sp > ((0) - 1);Pos_sp += (-1)) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
if (!((" "+((char)(9))+((char)(13))+((char)(10))).Contains(AL4_system.Single_symbol(St,Pos_sp)))) {
return;
}
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (Pos_sp);
}
}


/// <summary>
/// Advances to where X_Sym starts and returns the text skipped, leaving F_Pos on X_Sym: abc'x from
/// column 0 with "'" returns abc and F_Pos 3. When X_Sym is absent, the rest of the line is
/// returned and F_Pos ends past the end.
/// </summary>
public virtual string M_Skip_to (string X_Sym) {
string Result = "";
int Pos_start = 0;
int Pos_sp = 0;
Pos_start = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos);
for (Pos_sp = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos);Pos_sp <= ((THIS.Do.M_Last())+(1));Pos_sp += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (Pos_sp);
if ((AL4_system.CompareSubstrWithStr(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),((C_Text_parser)(THIS.hard_link.Obj)).F_Pos,((C_Text_parser)(THIS.hard_link.Obj)).F_Pos + X_Sym.Length - 1,X_Sym)) == 0) {
Result = (string)(AL4_system.Substring(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),Pos_start,((C_Text_parser)(THIS.hard_link.Obj)).F_Pos - 1));
return Result;
}
if (THIS.Do.M_End_of_line()) {
break;
}
}
Result = (string)(AL4_system.Substring(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),Pos_start,((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line).Length - 1));
return Result;
}


/// <summary>
/// Reads a string constant as a run of pieces and returns their concatenation: "text" in double
/// quotes, #65 or #NAME for one character, ''text'' between quote pairs, and @ or @@ switches. With
/// X_Single only one loop pass is made. Any other character is left unconsumed, and reading nothing
/// at all is an error.
/// </summary>
public virtual string M_String_const (bool X_Single) {
string Result = "";
bool Ok = false;
string St = "";
int Pos_sp = 0;
int Pos_q = 0;
int Pos_end = 0;
bool Found_next = false;
bool Lf_at_end = false;
try {
// F_Ending_incl decides whether line breaks belong to the value; a leading @ turns it on, and it
// stays set on the parser after this call.
if (THIS.Do.M_Symbol("@")) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Ending_incl = (true);
}
Ok = (bool)(false);
Pos_end = (THIS.Do.M_Last())+(1);
for (Pos_sp = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos);Pos_sp <= Pos_end;Pos_sp += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
// Skips characters with codes up to 32. With F_Ending_incl on and a piece already read, CR and LF
// met here are held in St and added only in front of a following double-quoted or # piece.
for (Pos_q = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos);Pos_q <= ((THIS.Do.M_Last())+(1));Pos_q += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
if (THIS.Do.M_End_of_line()) {
break;
}
if ((((C_Text_parser)(THIS.hard_link.Obj)).F_Ending_incl)&&(((((char)(13))+""+((char)(10))).Contains(THIS.Do.M_Next_char())))) {
if (Ok) {
St = (string)(St + THIS.Do.M_Next_char());
}
}
if ((int)(C_String_functions.M_Ord(THIS.Do.M_Next_char())) > 32) {
break;
}
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos + 1);
}
// At a line end the constant stops unless the next trimmed line starts with #, @ or '', or with a
// double quote when X_Single is false; then M_Fin moves onto that line.
if (THIS.Do.M_End_of_line()) {
if (((X_Single)||((C_String_functions.M_Starting(C_String_functions.M_Trim(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line + 1)),((char)(34))+""))==false))&&((C_String_functions.M_Starting(C_String_functions.M_Trim(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line + 1)),"#"))==false)&&((C_String_functions.M_Starting(C_String_functions.M_Trim(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line + 1)),"@"))==false)&&((C_String_functions.M_Starting(C_String_functions.M_Trim(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line + 1)),"''"))==false)) {
break;
}
THIS.Do.M_Fin();
}
int Case_3305=-1;
string Case_3305_expr = THIS.Do.M_Next_char();
switch (Case_3305_expr)
{
case  "\""  :
 if (Case_3305_expr == (((char)(34))+"")) { Case_3305 = 0; }
break;
case  "#"  :
 if (Case_3305_expr == ("#")) { Case_3305 = 1; }
break;
case  "@"  :
 if (Case_3305_expr == ("@")) { Case_3305 = 2; }
break;
case  "'"  :
 if (Case_3305_expr == ("'")) { Case_3305 = 3; }
break;
}
switch (Case_3305)
{
case  0  :
 {
Result = (string)(Result + St);
St = "";
Result = (string)(Result + THIS.Do.M_string_from_Pos());
Ok = (bool)(true);
}
break;
// After # comes either a code number, turned into a character by M_Char, or a name decoded by
// M_Encoded_char.
case  1  :
 {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos + 1);
Ok = (bool)(true);
Result = (string)(Result + St);
St = "";
if ((((string)("0123456789")).Contains(THIS.Do.M_Next_char()))) {
Result = (string)(Result + C_String_functions.M_Char(THIS.Do.M_Number()));
}
else {
Result = (string)(Result + THIS.Do.M_Encoded_char());
}
}
break;
case  2  :
 {
if (THIS.Do.M_Symbol("@@")) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Ending_incl = (false);
}
else if (THIS.Do.M_Symbol("@")) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Ending_incl = (true);
}
}
break;
// A two-quote piece needs the pair ''; a lone quote ends the constant with what was read. Text up
// to the closing '' on the same line is taken, and a missing pair is an error. After it, with
// F_Ending_incl on and X_Single false, a CR or LF at the cursor adds one CR LF pair and is
// skipped, and an LF right after is skipped too, so a source CR LF yields one break.
case  3  :
 {
if (!(THIS.Do.M_Next_symbol("''"))) {
return Result;
}
Found_next = (bool)(false);
if (THIS.Do.M_Symbol("''")) {
Result = (string)(Result + THIS.Do.M_skip_to_symbol_or_lf("''"));
Ok = (bool)(true);
Found_next = (bool)(THIS.Do.M_Next_symbol("''"));
}
else {
THIS.Do.M_Err(AL4_system.Localize_str[0 + C_Text_parser.First_localize_item]);
THIS.Do.M_Skip_char();
}
if (!(Found_next)) {
THIS.Do.M_Err(AL4_system.Localize_str[1 + C_Text_parser.First_localize_item] + ": "+THIS.Do.M_Next20());
}
else {
THIS.Do.M_Skip_char();
THIS.Do.M_Skip_char();
THIS.Do.M_Skip_sp_only();
}
if ((((C_Text_parser)(THIS.hard_link.Obj)).F_Ending_incl)&&(!(X_Single))&&((((char)(13))+""+((char)(10))).Contains(THIS.Do.M_Next_char()))) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos + 1);
Result = (string)(Result + ((char)(13)))+((char)(10));
Lf_at_end = (bool)(true);
}
else {
Lf_at_end = (bool)(false);
}
if ((Lf_at_end)&&((""+((char)(10))).Equals(THIS.Do.M_Next_char()))) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos + 1);
}
}
break;
}
if (X_Single) {
break;
}
}
if (!(Ok)) {
THIS.Do.M_Err(AL4_system.Localize_str[2 + C_Text_parser.First_localize_item] + ": "+THIS.Do.M_Next20());
}
return Result;
} catch (OutOfMemoryException   L_2e49) {AL4_system.Any_exception(L_2e49); if (AL4_system.Recursion_counter>1) { throw; } return "";} }


/// <summary>
/// True when only spaces and tabs lie between F_Pos and the line start, or between F_Pos and a CR
/// or LF inside a joined line; any other character before the cursor makes it false.
/// </summary>
public virtual bool M_is_at_start_of_line () {
bool Result = false;
int Pos_sp = 0;
for (Pos_sp = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos) - 1;Pos_sp > ((0) - 1);Pos_sp += (-1)) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
if (!((" "+((char)(9))).Contains(AL4_system.Single_symbol(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),Pos_sp)))) {
if ((((char)(13))+""+((char)(10))).Contains(AL4_system.Single_symbol(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),Pos_sp))) {
Result = (bool)(true);
}
return Result;
}
}
Result = (bool)(true);
return Result;
}


/// <summary>
/// Reads to X_To or to a line feed in the rest of the line, whichever is found first, with an LF
/// appended to the searched text so a line without one acts as if it ended there. If X_To comes
/// first, M_Skip_to leaves the cursor on it; otherwise the text before the LF is returned and F_Pos
/// is advanced by its length, onto the LF.
/// </summary>
public virtual string M_skip_to_symbol_or_lf (string X_To) {
string Result = "";
string S = "";
int I_to = 0;
int I_lf = 0;
int I_cr = 0;
S = (string)(AL4_system.Substring(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),((C_Text_parser)(THIS.hard_link.Obj)).F_Pos,((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line).Length - 1));
I_to = (int)(AL4_system.Find_str(S,X_To));
I_lf = (int)(AL4_system.Find_str(S + ((char)(10)),((char)(10))+""));
I_cr = (int)(AL4_system.Find_str(S + ((char)(13)),((char)(13))+""));
if (I_cr < I_lf) {
I_cr = (int)(I_lf);
}
if (I_to < I_lf) {
Result = (string)(THIS.Do.M_Skip_to(X_To));
return Result;
}
Result = (string)(AL4_system.Substring(S,0,I_lf - 1));
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos + Result.Length);
return Result;
}


/// <summary>
/// Expects the cursor on an opening double quote and returns the text up to the next double quote
/// on the line, with F_Pos just after it: for "hi" x at column 0 it returns hi and F_Pos 4. A quote
/// inside cannot be escaped; without a closing quote an error is raised and the result is empty.
/// </summary>
public virtual string M_string_from_Pos () {
string Result = "";
int Pos_start = 0;
int Pos_sp = 0;
Pos_start = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos) + 1;
for (Pos_sp = (Pos_start);Pos_sp <= ((THIS.Do.M_Last())+(1));Pos_sp += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (Pos_sp);
if ((((char)(34))+"").Equals(THIS.Do.M_Next_char())) {
Result = (string)(AL4_system.Substring(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),Pos_start,((C_Text_parser)(THIS.hard_link.Obj)).F_Pos - 1));
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos + 1);
return Result;
}
}
THIS.Do.M_Err(AL4_system.Localize_str[3 + C_Text_parser.First_localize_item]);
return Result;
}


/// <summary>
/// Decodes the upper-case name after # into control characters: NL gives a CR LF pair, every other
/// listed name a single character, SP a space and QU a double quote. Matching is exact, and an
/// unknown name is an error yielding an empty string.
/// </summary>
public virtual string M_Encoded_char () {
string Result = "";
string St = "";
St = (string)(THIS.Do.M_Ident());
int Case_9470=-1;
string Case_9470_expr = St;
switch (Case_9470_expr)
{
case  "NL"  :
 if (Case_9470_expr == ("NL")) { Case_9470 = 0; }
break;
case  "LF"  :
 if (Case_9470_expr == ("LF")) { Case_9470 = 1; }
break;
case  "CR"  :
 if (Case_9470_expr == ("CR")) { Case_9470 = 2; }
break;
case  "TAB"  :
 if (Case_9470_expr == ("TAB")) { Case_9470 = 3; }
break;
case  "BK"  :
 if (Case_9470_expr == ("BK")) { Case_9470 = 4; }
break;
case  "BELL"  :
 if (Case_9470_expr == ("BELL")) { Case_9470 = 6; }
break;
case  "DEL"  :
 if (Case_9470_expr == ("DEL")) { Case_9470 = 5; }
break;
case  "SP"  :
 if (Case_9470_expr == ("SP")) { Case_9470 = 7; }
break;
case  "QU"  :
 if (Case_9470_expr == ("QU")) { Case_9470 = 8; }
break;
case  "ESC"  :
 if (Case_9470_expr == ("ESC")) { Case_9470 = 9; }
break;
}
switch (Case_9470)
{
case  0  :
 {
Result = (string)(((char)(13))+""+((char)(10)));
}
break;
case  1  :
 {
Result = ((char)(10))+"";
}
break;
case  2  :
 {
Result = ((char)(13))+"";
}
break;
case  3  :
 {
Result = ((char)(9))+"";
}
break;
case  4  :
 {
Result = ((char)(8))+"";
}
break;
case  5  :
 {
Result = ((char)(12))+"";
}
break;
case  6  :
 {
Result = ((char)(7))+"";
}
break;
case  7  :
 {
Result = " ";
}
break;
case  8  :
 {
Result = ((char)(34))+"";
}
break;
case  9  :
 {
Result = ((char)(27))+"";
}
break;
default:
 {
THIS.Do.M_Err(AL4_system.Localize_str[4 + C_Text_parser.First_localize_item] + ": "+St);
}
break;
}
return Result;
}


/// <summary>
/// A first character that is neither a letter nor "_" is reported, but reading still goes on, so
/// the result may be empty or begin with a digit.
/// </summary>
public virtual string M_Ident () {
string Result = "";
THIS.Do.M_Skip_sp();
if ((!(THIS.Do.M_Next_is_letter()))&&(!("_".Equals(THIS.Do.M_Next_char())))) {
THIS.Do.M_Err(AL4_system.Localize_str[5 + C_Text_parser.First_localize_item] + ": "+THIS.Do.M_Next20());
}
Result = (string)(THIS.Do.M_continue_ident(""));
return Result;
}


/// <summary>
/// As M_Ident, with X_Allow_add characters also accepted inside the name but not as its first
/// character.
/// </summary>
public virtual string M_Ident_ex (string X_Allow_add) {
string Result = "";
THIS.Do.M_Skip_sp();
if ((!(THIS.Do.M_Next_is_letter()))&&(!("_".Equals(THIS.Do.M_Next_char())))) {
THIS.Do.M_Err(AL4_system.Localize_str[6 + C_Text_parser.First_localize_item] + ": "+THIS.Do.M_Next20());
}
Result = (string)(THIS.Do.M_continue_ident(X_Allow_add));
return Result;
}


/// <summary>
/// Reads letters, digits, "_" and any X_Allow_add character, stopping on the first other one: with
/// "-" allowed, my-name x yields my-name.
/// </summary>
public virtual string M_continue_ident (string X_Allow_add) {
string Result = "";
int Pos_start = 0;
int Pos_sp = 0;
THIS.Do.M_Skip_sp();
Pos_start = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos);
for (Pos_sp = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos);Pos_sp <= ((THIS.Do.M_Last())+(1));Pos_sp += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (Pos_sp);
if (((!(THIS.Do.M_Next_is_letter()))&&(((((string)("0123456789")) + "_").Contains(AL4_system.Single_symbol(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),((C_Text_parser)(THIS.hard_link.Obj)).F_Pos))==false))) && ((("".Equals(X_Allow_add))||(X_Allow_add.Contains(AL4_system.Single_symbol(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),((C_Text_parser)(THIS.hard_link.Obj)).F_Pos))==false)))) {
break;
}
}
Result = (string)(AL4_system.Substring(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),Pos_start,((C_Text_parser)(THIS.hard_link.Obj)).F_Pos - 1));
return Result;
}


public virtual void M_err_all_should_from_same_letter (string X_Ident, string X_Names) {
THIS.Do.M_Err(AL4_system.Localize_str[7 + C_Text_parser.First_localize_item] + ": "+X_Names+" || "+X_Ident);
}


/// <summary>
/// Reads alternative names into X_Names. After the first identifier, || adds a full name, two
/// backslashes add one starting with exactly the same character, and | or one backslash add the
/// previous name plus a suffix, so Print|ln gives Print and Println. Double separators are tried
/// first so | does not take half of ||. A line end followed by a line starting with | continues the
/// list there.
/// </summary>
public virtual void M_Scan_names (ArrayStr X_Names, string X_Allow_add) {
int Pos_s = 0;
int Pos_end = 0;
string S = "";
try {
X_Names.Add(THIS.Do.M_Ident());
// M_Ident stops before X_Allow_add characters, so a first name followed by one is extended here.
if ((!("".Equals(X_Allow_add)))&&((X_Allow_add.Contains(AL4_system.Single_symbol(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),((C_Text_parser)(THIS.hard_link.Obj)).F_Pos))))) {
X_Names.set_str(X_Names.Count - 1,X_Names.get_str(X_Names.Count - 1) + THIS.Do.M_continue_ident(X_Allow_add));
}
Pos_end = (THIS.Do.M_Last())+(1000);
for (Pos_s = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos);Pos_s <= Pos_end;Pos_s += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
if ((THIS.Do.M_End_of_line())&&(C_String_functions.M_Starting(C_String_functions.M_Trim(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line + 1)),"|"))) {
THIS.Do.M_Fin();
}
if (THIS.Do.M_Symbol("||")) {
S = (string)(THIS.Do.M_Ident());
// A || name must start with the same letter as the first name, ignoring case, unless M_Any_case
// allows it, the joined list text already contains it, or M_in_lowered_list_s finds its lower-case
// form.
if ((THIS.Do.M_Any_case()==false)&&(!(C_String_functions.M_Upper(AL4_system.Single_symbol(X_Names.get_str(0),0)).Equals(C_String_functions.M_Upper(AL4_system.Single_symbol(S,0)))))&&((C_String_functions.M_Merge(X_Names,"").Contains(S))==false)&&((C_Text_parser.M_in_lowered_list_s(C_String_functions.M_Lower(S),X_Names))==false)) {
THIS.Do.M_err_all_should_from_same_letter(S,C_Text_parser.M_Whole_name_of(X_Names));
}
X_Names.Add(S);
}
else if (THIS.Do.M_Symbol(((char)(92))+""+((char)(92)))) {
S = (string)(THIS.Do.M_Ident());
X_Names.Add(S);
if (!(AL4_system.Single_symbol(X_Names.get_str(0),0).Equals(AL4_system.Single_symbol(S,0)))) {
THIS.Do.M_err_all_should_from_same_letter(S,C_Text_parser.M_Whole_name_of(X_Names));
}
}
else if (THIS.Do.M_Symbol("|")) {
S = (string)(X_Names.get_str(X_Names.Count - 1));
X_Names.Add(S + THIS.Do.M_continue_ident(X_Allow_add));
}
else if (THIS.Do.M_Symbol(((char)(92))+"")) {
S = (string)(X_Names.get_str(X_Names.Count - 1));
X_Names.Add(S + THIS.Do.M_continue_ident(X_Allow_add));
}
else {
break;
}
}
} catch (OutOfMemoryException   L_4541) {AL4_system.Any_exception(L_4541); if (AL4_system.Recursion_counter>1) { throw; } }
}


/// <summary>
/// The first name may not start with "_", the last must have at least 8 characters (Do_it fails),
/// the last two must agree on ending in "_", and no name may contain "__"; each broken rule is its
/// own error.
/// </summary>
public virtual void M_Check_names (ArrayStr X_Names) {
string S = "";
if ("_".Equals(AL4_system.Single_symbol(X_Names.get_str(0),0))) {
THIS.Do.M_Err(AL4_system.Localize_str[8 + C_Text_parser.First_localize_item]);
}
if (X_Names.get_str(X_Names.Count - 1).Length < 8) {
THIS.Do.M_Err(AL4_system.Localize_str[9 + C_Text_parser.First_localize_item] + ": "+X_Names.get_str(X_Names.Count - 1));
}
if ((X_Names.Count > 1)&&(!(("_".Equals(AL4_system.Single_symbol(X_Names.get_str(X_Names.Count - 1),X_Names.get_str(X_Names.Count - 1).Length - 1)))==("_".Equals(AL4_system.Single_symbol(X_Names.get_str(X_Names.Count - 1 - 1),X_Names.get_str(X_Names.Count - 1 - 1).Length - 1)))))) {
THIS.Do.M_Err(AL4_system.Localize_str[10 + C_Text_parser.First_localize_item]);
}
int Sx_col, Sx;
for (Sx_col = X_Names.Count, Sx = 0; Sx < Sx_col; Sx += 1) {
S = (string)(X_Names.get_str(Sx));
if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
if ((S.Contains("__"))) {
THIS.Do.M_Err(AL4_system.Localize_str[11 + C_Text_parser.First_localize_item] + ": "+S);
}
}
}


/// <summary>
/// Only exact-case matches count, so RESULT is rejected but Result is not.
/// </summary>
public virtual void M_Check_reserved (ArrayStr X_Names) {
string S = "";
int Sx_col, Sx;
for (Sx_col = X_Names.Count, Sx = 0; Sx < Sx_col; Sx += 1) {
S = (string)(X_Names.get_str(Sx));
if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
int Case_13685=-1;
string Case_13685_expr = S;
switch (Case_13685_expr)
{
case  "THIS"  :
 if (Case_13685_expr == ("THIS")) { Case_13685 = 0; }
break;
case  "RESULT"  :
 if (Case_13685_expr == ("RESULT")) { Case_13685 = 0; }
break;
case  "FALSE"  :
 if (Case_13685_expr == ("FALSE")) { Case_13685 = 0; }
break;
case  "CASE"  :
 if (Case_13685_expr == ("CASE")) { Case_13685 = 0; }
break;
case  "PUSH"  :
 if (Case_13685_expr == ("PUSH")) { Case_13685 = 0; }
break;
case  "OVERRIDE"  :
 if (Case_13685_expr == ("OVERRIDE")) { Case_13685 = 0; }
break;
case  "BREAK"  :
 if (Case_13685_expr == ("BREAK")) { Case_13685 = 0; }
break;
case  "INT"  :
 if (Case_13685_expr == ("INT")) { Case_13685 = 0; }
break;
case  "STR"  :
 if (Case_13685_expr == ("STR")) { Case_13685 = 0; }
break;
case  "DATA"  :
 if (Case_13685_expr == ("DATA")) { Case_13685 = 0; }
break;
case  "END"  :
 if (Case_13685_expr == ("END")) { Case_13685 = 0; }
break;
case  "FOR"  :
 if (Case_13685_expr == ("FOR")) { Case_13685 = 0; }
break;
case  "STRING"  :
 if (Case_13685_expr == ("STRING")) { Case_13685 = 0; }
break;
case  "INTEGER"  :
 if (Case_13685_expr == ("INTEGER")) { Case_13685 = 0; }
break;
case  "CONTINUE"  :
 if (Case_13685_expr == ("CONTINUE")) { Case_13685 = 0; }
break;
case  "FUN"  :
 if (Case_13685_expr == ("FUN")) { Case_13685 = 0; }
break;
case  "FUNCTION"  :
 if (Case_13685_expr == ("FUNCTION")) { Case_13685 = 0; }
break;
case  "CLASS"  :
 if (Case_13685_expr == ("CLASS")) { Case_13685 = 0; }
break;
case  "TRUE"  :
 if (Case_13685_expr == ("TRUE")) { Case_13685 = 0; }
break;
case  "BOOL"  :
 if (Case_13685_expr == ("BOOL")) { Case_13685 = 0; }
break;
case  "BOOLEAN"  :
 if (Case_13685_expr == ("BOOLEAN")) { Case_13685 = 0; }
break;
case  "BYTE"  :
 if (Case_13685_expr == ("BYTE")) { Case_13685 = 0; }
break;
case  "REAL"  :
 if (Case_13685_expr == ("REAL")) { Case_13685 = 0; }
break;
case  "STOP"  :
 if (Case_13685_expr == ("STOP")) { Case_13685 = 0; }
break;
}
switch (Case_13685)
{
case  0  :
 {
THIS.Do.M_Err(AL4_system.Localize_str[12 + C_Text_parser.First_localize_item] + ": "+S);
}
break;
}
}
}


/// <summary>
/// An upper-case first letter draws a warning unless M_Any_case is true; digits and "_" pass, as
/// they equal both case forms. A trailing "_" is an error.
/// </summary>
public virtual void M_Check_local_names (ArrayStr X_Names) {
string S = "";
int Sx_col, Sx;
for (Sx_col = X_Names.Count, Sx = 0; Sx < Sx_col; Sx += 1) {
S = (string)(X_Names.get_str(Sx));
if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
if ((AL4_system.Single_symbol(S,0).Equals(C_String_functions.M_Upper(AL4_system.Single_symbol(S,0))))&&(!(AL4_system.Single_symbol(S,0).Equals(C_String_functions.M_Lower(AL4_system.Single_symbol(S,0)))))&&(THIS.Do.M_Any_case()==false)) {
THIS.Do.M_Warn(AL4_system.Localize_str[13 + C_Text_parser.First_localize_item] + ": "+S);
}
if ("_".Equals(AL4_system.Single_symbol(S,S.Length - 1))) {
THIS.Do.M_Err(AL4_system.Localize_str[14 + C_Text_parser.First_localize_item]);
}
}
}


/// <summary>
/// Returns false here, so the case rules in M_Scan_names and M_Check_local_names apply.
/// </summary>
public virtual bool M_Any_case () {
bool Result = false;
return Result;
}


/// <summary>
/// A lookahead, undone by the finally block, tells a list from a single type: "{", an identifier,
/// then a comma means a list. A single type is {Name}, optionally followed by .{Name}, or a bare
/// identifier; for {Node}.x the dot is given back and {Node} returned. A list {A, {B}} returns
/// A,{B} without the outer braces.
/// </summary>
public virtual string M_Scan_type () {
string Result = "";
bool Found_ta = false;
int Npos = 0;
int I = 0;
try {
int Pos_start = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos);
try {
if (THIS.Do.M_Symbol("{")) {
if (!(THIS.Do.M_Symbol("{"))) {
THIS.Do.M_Ident();
}
Found_ta = (bool)(THIS.Do.M_Symbol(","));
}
}
finally
{((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (Pos_start);}
if ((Found_ta)==(false)) {
if (THIS.Do.M_Symbol("{")) {
Result = (string)("{" + THIS.Do.M_Ident() + "}");
THIS.Do.M_Wait("}");
Npos = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos);
if (!(THIS.Do.M_Symbol("."))) {
return Result;
}
if (!(THIS.Do.M_Symbol("{"))) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (Npos);
return Result;
}
Result = (string)(Result + ".{" + THIS.Do.M_Ident() + "}");
THIS.Do.M_Wait("}");
}
else {
Result = (string)(THIS.Do.M_Ident());
}
return Result;
}
THIS.Do.M_Wait("{");
for (I = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos);I <= (THIS.Do.M_Last());I += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
if (!("".Equals(Result))) {
Result = (string)(Result + ",");
}
if (THIS.Do.M_Symbol("{")) {
Result = (string)(Result + "{" + THIS.Do.M_Ident() + "}");
THIS.Do.M_Wait("}");
}
else {
Result = (string)(Result + THIS.Do.M_Ident());
}
if (THIS.Do.M_Symbol(",")==false) {
break;
}
}
THIS.Do.M_Wait("}");
return Result;
} catch (OutOfMemoryException   L_2698) {AL4_system.Any_exception(L_2698); if (AL4_system.Recursion_counter>1) { throw; } return "";} }


public virtual string M_Class_name () {
string Result = "";
THIS.Do.M_Wait("{");
Result = (string)("{" + THIS.Do.M_Ident() + "}");
THIS.Do.M_Wait("}");
return Result;
}


/// <summary>
/// A 0x, 0b or 0o prefix in either case selects base 16, 2 or 8 and is skipped, else base 10: 0x1F
/// gives 31. A non-digit start is reported but parsing still runs.
/// </summary>
public virtual int M_Number () {
int Result = 0;
THIS.Do.M_Skip_sp();
if ((((string)("0123456789")).Contains(THIS.Do.M_Next_char()))==false) {
THIS.Do.M_Err(AL4_system.Localize_str[15 + C_Text_parser.First_localize_item] + ": "+THIS.Do.M_Next20());
}
int Case_21511=-1;
string Case_21511_expr = C_String_functions.M_Lower(AL4_system.Substring(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),((C_Text_parser)(THIS.hard_link.Obj)).F_Pos,((C_Text_parser)(THIS.hard_link.Obj)).F_Pos + 1));
switch (Case_21511_expr)
{
case  "0x"  :
 if (Case_21511_expr == ("0x")) { Case_21511 = 0; }
break;
case  "0b"  :
 if (Case_21511_expr == ("0b")) { Case_21511 = 1; }
break;
case  "0o"  :
 if (Case_21511_expr == ("0o")) { Case_21511 = 2; }
break;
}
switch (Case_21511)
{
case  0  :
 {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos + 2);
Result = (int)(THIS.Do.M_Radix_number(16));
}
break;
case  1  :
 {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos + 2);
Result = (int)(THIS.Do.M_Radix_number(2));
}
break;
case  2  :
 {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos + 2);
Result = (int)(THIS.Do.M_Radix_number(8));
}
break;
default:
 {
Result = (int)(THIS.Do.M_Radix_number(10));
}
break;
}
return Result;
}


/// <summary>
/// Accumulates digits in X_Base: 0-9 and A-F or a-f add values 0-15, "_" is skipped, and any other
/// character stops unconsumed; base 16 1_F gives 1*16 + 15 = 31. A digit not below X_Base, like 2
/// in base 2, is reported once per number but still added.
/// </summary>
public virtual int M_Radix_number (int X_Base) {
int Result = 0;
bool Overflow = false;
bool Dollar_occured = false;
bool Dig_seen = false;
int Pos_sp = 0;
THIS.Do.M_Skip_sp();
for (Pos_sp = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos);Pos_sp <= ((THIS.Do.M_Last())+(1));Pos_sp += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (Pos_sp);
// In base 10 an E or e after a digit begins an exponent, so it ends the integer instead of
// counting as 14.
if ((("Ee").Contains(THIS.Do.M_Next_char()))&&(X_Base == 10)) {
if (Dig_seen) {
break;
}
}
int Case_26814=-1;
string Case_26814_expr = THIS.Do.M_Next_char();
switch (Case_26814_expr)
{
case  "_"  :
 if (Case_26814_expr == ("_")) { Case_26814 = 0; }
break;
case  "0"  :
 if (Case_26814_expr == ("0")) { Case_26814 = 1; }
break;
case  "1"  :
 if (Case_26814_expr == ("1")) { Case_26814 = 1; }
break;
case  "2"  :
 if (Case_26814_expr == ("2")) { Case_26814 = 1; }
break;
case  "3"  :
 if (Case_26814_expr == ("3")) { Case_26814 = 1; }
break;
case  "4"  :
 if (Case_26814_expr == ("4")) { Case_26814 = 1; }
break;
case  "5"  :
 if (Case_26814_expr == ("5")) { Case_26814 = 1; }
break;
case  "6"  :
 if (Case_26814_expr == ("6")) { Case_26814 = 1; }
break;
case  "7"  :
 if (Case_26814_expr == ("7")) { Case_26814 = 1; }
break;
case  "8"  :
 if (Case_26814_expr == ("8")) { Case_26814 = 1; }
break;
case  "9"  :
 if (Case_26814_expr == ("9")) { Case_26814 = 1; }
break;
case  "A"  :
 if (Case_26814_expr == ("A")) { Case_26814 = 2; }
break;
case  "B"  :
 if (Case_26814_expr == ("B")) { Case_26814 = 2; }
break;
case  "C"  :
 if (Case_26814_expr == ("C")) { Case_26814 = 2; }
break;
case  "D"  :
 if (Case_26814_expr == ("D")) { Case_26814 = 2; }
break;
case  "E"  :
 if (Case_26814_expr == ("E")) { Case_26814 = 2; }
break;
case  "F"  :
 if (Case_26814_expr == ("F")) { Case_26814 = 2; }
break;
case  "a"  :
 if (Case_26814_expr == ("a")) { Case_26814 = 3; }
break;
case  "b"  :
 if (Case_26814_expr == ("b")) { Case_26814 = 3; }
break;
case  "c"  :
 if (Case_26814_expr == ("c")) { Case_26814 = 3; }
break;
case  "d"  :
 if (Case_26814_expr == ("d")) { Case_26814 = 3; }
break;
case  "e"  :
 if (Case_26814_expr == ("e")) { Case_26814 = 3; }
break;
case  "f"  :
 if (Case_26814_expr == ("f")) { Case_26814 = 3; }
break;
}
if (Case_26814 < 0) {
break;
}
switch (Case_26814)
{
case  1  :
 {
Result = (int)(Result*X_Base + (int)(C_String_functions.M_Ord(THIS.Do.M_Next_char())) - (int)(C_String_functions.M_Ord("0")));
Overflow = (bool)(((int)(C_String_functions.M_Ord(THIS.Do.M_Next_char())) - (int)(C_String_functions.M_Ord("0")) >= X_Base));
Dig_seen = (bool)(true);
}
break;
case  2  :
 {
Result = (int)(Result*X_Base);
Result = (int)(Result + (int)(C_String_functions.M_Ord(THIS.Do.M_Next_char())) + 10 - (int)(C_String_functions.M_Ord("A")));
Overflow = (bool)(((int)(C_String_functions.M_Ord(THIS.Do.M_Next_char())) - (int)(C_String_functions.M_Ord("A")) + 10 >= X_Base));
}
break;
case  3  :
 {
Result = (int)(Result*X_Base);
Result = (int)(Result + (int)(C_String_functions.M_Ord(THIS.Do.M_Next_char())) + 10 - (int)(C_String_functions.M_Ord("a")));
Overflow = (bool)(((int)(C_String_functions.M_Ord(THIS.Do.M_Next_char())) - (int)(C_String_functions.M_Ord("a")) + 10 >= X_Base));
}
break;
}
if ((Overflow)&&(Dollar_occured==false)) {
THIS.Do.M_Err(AL4_system.Localize_str[16 + C_Text_parser.First_localize_item] + " "+AL4_system.Str(X_Base)+": "+THIS.Do.M_Next20());
Dollar_occured = (bool)(true);
}
}
return Result;
}


/// <summary>
/// Reads an optional "-", digits with "_" separators, an optional fraction and an optional E or e
/// exponent read by M_Integer, which may be signed. Fraction digits are weighted by a factor
/// Safe_div shrinks tenfold per digit: 1_250.5e-2 gives 1250.5, times 10 to the -2, which is
/// 12.505. The sign is applied last.
/// </summary>
public virtual double M_Real_number () {
double Result = 0;
bool Negativna = false;
int Pos_sp = 0;
double Cccr = 0;
int Pos_p = 0;
int Rexp = 0;
THIS.Do.M_Skip_sp();
if (THIS.Do.M_Next_char().Equals("-")) {
THIS.Do.M_Skip_char();
THIS.Do.M_Skip_sp();
Negativna = (bool)(true);
}
for (Pos_sp = 0;Pos_sp <= (THIS.Do.M_Last());Pos_sp += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
int Case_32109=-1;
string Case_32109_expr = THIS.Do.M_Next_char();
switch (Case_32109_expr)
{
case  "0"  :
 if (Case_32109_expr == ("0")) { Case_32109 = 0; }
break;
case  "1"  :
 if (Case_32109_expr == ("1")) { Case_32109 = 0; }
break;
case  "2"  :
 if (Case_32109_expr == ("2")) { Case_32109 = 0; }
break;
case  "3"  :
 if (Case_32109_expr == ("3")) { Case_32109 = 0; }
break;
case  "4"  :
 if (Case_32109_expr == ("4")) { Case_32109 = 0; }
break;
case  "5"  :
 if (Case_32109_expr == ("5")) { Case_32109 = 0; }
break;
case  "6"  :
 if (Case_32109_expr == ("6")) { Case_32109 = 0; }
break;
case  "7"  :
 if (Case_32109_expr == ("7")) { Case_32109 = 0; }
break;
case  "8"  :
 if (Case_32109_expr == ("8")) { Case_32109 = 0; }
break;
case  "9"  :
 if (Case_32109_expr == ("9")) { Case_32109 = 0; }
break;
case  "_"  :
 if (Case_32109_expr == ("_")) { Case_32109 = 1; }
break;
}
if (Case_32109 < 0) {
break;
}
switch (Case_32109)
{
case  0  :
 {
Result = Result*10.0 + C_String_functions.M_Ord(THIS.Do.M_Next_char()) - C_String_functions.M_Ord("0");
THIS.Do.M_Skip_char();
}
break;
case  1  :
 {
THIS.Do.M_Skip_char();
}
break;
}
}
// A "." must be followed by a digit; otherwise an error is raised and the fraction stays zero.
if (".".Equals(THIS.Do.M_Next_char())) {
THIS.Do.M_Skip_char();
if ((((string)("0123456789")).Contains(THIS.Do.M_Next_char()))==false) {
THIS.Do.M_Err(AL4_system.Localize_str[17 + C_Text_parser.First_localize_item]);
}
Cccr = (double)(1);
for (Pos_p = (((C_Text_parser)(THIS.hard_link.Obj)).F_Pos);Pos_p <= (THIS.Do.M_Last());Pos_p += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
if (("_").Equals(THIS.Do.M_Next_char())) {
THIS.Do.M_Skip_char();
}
else if ((((string)("0123456789")).Contains(THIS.Do.M_Next_char()))==false) {
break;
}
else
{
Cccr = (double)(AL4_system.Safe_div(Cccr,10));
Result = Result + (C_String_functions.M_Ord(THIS.Do.M_Next_char()) - C_String_functions.M_Ord("0"))*Cccr;
THIS.Do.M_Skip_char();
}
}
}
int Case_34707=-1;
string Case_34707_expr = THIS.Do.M_Next_char();
switch (Case_34707_expr)
{
case  "E"  :
 if (Case_34707_expr == ("E")) { Case_34707 = 0; }
break;
case  "e"  :
 if (Case_34707_expr == ("e")) { Case_34707 = 0; }
break;
}
switch (Case_34707)
{
case  0  :
 {
THIS.Do.M_Skip_char();
Rexp = (int)(THIS.Do.M_Integer());
Result = (double)(Result*C_Mathematics.M_Power(10,Rexp));
}
break;
}
if (Negativna) {
Result = (double)((-Result));
}
return Result;
}


/// <summary>
/// A "+" is consumed only when no "-" was, since M_Number takes no sign itself.
/// </summary>
public virtual int M_Integer () {
int Result = 0;
bool Iminus = false;
THIS.Do.M_Skip_sp();
if (THIS.Do.M_Symbol("-")) {
Iminus = (bool)(true);
}
if (Iminus==false) {
THIS.Do.M_Symbol("+");
}
Result = (int)(THIS.Do.M_Number());
if (Iminus) {
Result = (int)((-Result));
}
return Result;
}


public virtual bool M_End_of_line () {
bool Result = false;
Result = (bool)((((C_Text_parser)(THIS.hard_link.Obj)).F_Line >= ((C_Text_parser)(THIS.hard_link.Obj)).F_Source.Count)||(((C_Text_parser)(THIS.hard_link.Obj)).F_Pos > (THIS.Do.M_Last())));
return Result;
}


/// <summary>
/// True past the last line, or on the last line once F_Pos reaches M_Last(), so standing on the
/// final character already counts.
/// </summary>
public virtual bool M_End_of_source () {
bool Result = false;
Result = (bool)((((C_Text_parser)(THIS.hard_link.Obj)).F_Line >= ((C_Text_parser)(THIS.hard_link.Obj)).F_Source.Count)||((((C_Text_parser)(THIS.hard_link.Obj)).F_Line == ((C_Text_parser)(THIS.hard_link.Obj)).F_Source.Count - 1)&&((((C_Text_parser)(THIS.hard_link.Obj)).F_Pos < (THIS.Do.M_Last()))==false)));
return Result;
}


/// <summary>
/// Remaining text, after whitespace, must begin with //, or an error quoting it is raised. Then
/// F_Line steps on with F_Pos 0 to the next line with non-whitespace text; when none remains F_Line
/// ends at F_Source.Count, where M_End_of_line is true.
/// </summary>
public virtual void M_Fin () {
int Ln = 0;
if ((THIS.Do.M_End_of_line())==false) {
THIS.Do.M_Skip_sp();
if ((AL4_system.CompareSubstrWithStr(((C_Text_parser)(THIS.hard_link.Obj)).F_Source.get_str(((C_Text_parser)(THIS.hard_link.Obj)).F_Line),((C_Text_parser)(THIS.hard_link.Obj)).F_Pos,((C_Text_parser)(THIS.hard_link.Obj)).F_Pos + 1,"//")) != 0) {
THIS.Do.M_Err(AL4_system.Localize_str[18 + C_Text_parser.First_localize_item] + ": "+THIS.Do.M_Next20());
}
}
for (Ln = ((((C_Text_parser)(THIS.hard_link.Obj)).F_Line)+1);Ln <= (((C_Text_parser)(THIS.hard_link.Obj)).F_Source.Count);Ln += 1) {if (AL4_system.global_activity_counter-- < 0) { AL4_system.check_long_operation(); }
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Line = (Ln);
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (0);
THIS.Do.M_Skip_sp();
if (THIS.Do.M_End_of_line()==false) {
break;
}
}
}


/// <summary>
/// Appends X_Append and points the cursor at its column 0: F_Line becomes the old line count, the
/// new line's index, e.g. 5 for 5 lines, and the M_Last cache is reset. A cursor already at or past
/// the count keeps its F_Line.
/// </summary>
public virtual void M_Test_line (string X_Append) {
try {
if (((C_Text_parser)(THIS.hard_link.Obj)).F_Line < ((C_Text_parser)(THIS.hard_link.Obj)).F_Source.Count) {
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Line = (((C_Text_parser)(THIS.hard_link.Obj)).F_Source.Count);
}
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_last_last_line = (-1);
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Pos = (0);
((C_Text_parser)(((C_Text_parser)(THIS.hard_link.Obj)).write)).F_Source.Add(X_Append);
} catch (OutOfMemoryException   L_53a4) {AL4_system.Any_exception(L_53a4); if (AL4_system.Recursion_counter>1) { throw; } }
}


} // class Methods_C_Text_parser
} // namespace
