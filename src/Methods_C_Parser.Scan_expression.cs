/*
 * Translates Pascal-style expression source into the target expression syntax, reading tokens
 * through the helpers on THIS.Do and returning the translated text as a string. M_scan_expression
 * collects operands from M_scan_operand_expression and maps the operators between them. Operands
 * recurse back into M_scan_expression for parentheses, indexes and arguments, and M_finish_operand
 * with M_scan_chained_operand appends member access, calls, indexes and as/is casts. Backtracking
 * saves F_Pos and writes it back through hard_link.Obj.write, and M_delphi_unit_to_al4_class
 * caches a unit-name table in F_Delphi_unit_from and F_Delphi_unit_to.
 */
using AL4;
namespace AL4_project
{
public partial class Methods_C_Parser : Methods_C_Text_parser
{


/// <summary>
/// Reads operands into R and the operators between them into M, so that M[i] sits between R[i] and
/// R[i+1], then joins them with spaces. Pascal operators are rewritten: &lt;&gt; to !=, = to ==,
/// mod to %, div to /, and/or to &amp;&amp; and ||, or to &amp; and | when the {@&amp;} or {@|}
/// marker follows.
/// </summary>
public virtual string M_scan_expression()
{
    // This guard is shared with M_scan_operand_expression; the counter is decremented in finally,
    // so each increment is undone even when a scan throws.
    if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
{
throw new TooDeepRecursionException();
}

AL4_system.Recursion_counter++;

string  Result  =  "";

DynAStr  R ;
    R = new DynAStr();
DynAStr  M ;
    M = new DynAStr();
int  K  =  0;
string  S  =  "";
int  A  =  0;

// Holds a hard reference on THIS while scanning; Ref_dec_hard in finally releases it.
this.THIS.hard_link.Count += Ref_obj.HARD_REF;
try {

R.Delete_range(0, int.MaxValue);
M.Delete_range(0, int.MaxValue);


int  F = this.THIS.F_Pos;

   int  stop = this.THIS.Do.M_Last();

   stop += 1;
   K = F;
   // The remaining position count only bounds the iterations; the loop normally ends at the break
   // when no operator follows the last operand.
   for (; K < stop; K++)
   {
   // Counts down a shared activity budget and calls check_long_operation whenever it drops below
   // zero.
   if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();

R.Add(this.THIS.Do.M_scan_operand_expression());
this.THIS.Do.M_Skip_sp();
if (this.THIS.Do.M_End_of_line())
{
this.THIS.Do.M_Fin();
}
// Two-character symbols are tried before "=" and the single-character set, so <>, <= and >= are
// not split into two operators.
if (this.THIS.Do.M_Symbol("<>"))
{
M.Add("!=");
}
else if (this.THIS.Do.M_Symbol("<="))
{
M.Add("<=");
}
else if (this.THIS.Do.M_Symbol(">="))
{
M.Add(">=");
}
else if (this.THIS.Do.M_Symbol("="))
{
M.Add("==");
}
else if ("+-*=<>".Contains(this.THIS.Do.M_Next_char()))
{
M.Add(this.THIS.Do.M_Next_char());
this.THIS.Do.M_Skip_char();
}
else if ("/".Equals(this.THIS.Do.M_Next_char()))
{
// a / b is emitted as a * 1.0 / b: two operators plus the extra operand "1.0" keep R exactly one
// entry ahead of M once the next operand is added.
M.Add("*");
M.Add(this.THIS.Do.M_Next_char());
this.THIS.Do.M_Skip_char();
R.Add("1.0");
}
else if (this.THIS.Do.M_token("mod"))
{
M.Add("%");
}
else if (this.THIS.Do.M_token("div"))
{
M.Add("/");
}
else if (this.THIS.Do.M_token("and"))
{
if (this.THIS.Do.M_Symbol("{@&}"))
{
M.Add("&");
}
else
{
M.Add("&&");
}
}
else if (this.THIS.Do.M_token("or"))
{
if (this.THIS.Do.M_Symbol("{@|}"))
{
M.Add("|");
}
else
{
M.Add("||");
}
}
else if (this.THIS.Do.M_token("xor"))
{
M.Add("^");
}
else if (this.THIS.Do.M_token("shl"))
{
// shl, shr, as and in expect a single operand before them; with more, an error is reported, and
// the method returns at once with R[0] turned into a method call, cast suffix or IN list, dropping
// any earlier operators.
if (R.Count > 1)
{
this.THIS.Do.M_Err(AL4_system.Localize_str[55 + C_Parser.First_localize_item]);
}
Result = R.get_str(0) + ".ShiftL(" + this.THIS.Do.M_scan_operand_expression() + ")";
return Result;
}
else if (this.THIS.Do.M_token("shr"))
{
if (R.Count > 1)
{
this.THIS.Do.M_Err(AL4_system.Localize_str[56 + C_Parser.First_localize_item]);
}
Result = R.get_str(0) + ".ShiftR(" + this.THIS.Do.M_scan_operand_expression() + ")";
return Result;
}
else if (this.THIS.Do.M_token("as"))
{
if (R.Count > 1)
{
this.THIS.Do.M_Err(AL4_system.Localize_str[57 + C_Parser.First_localize_item]);
}
S = this.THIS.Do.M_scan_pascal_type();
Result = R.get_str(0) + "." + this.THIS.Do.M_type_convert(S);
return Result;
}
else if (this.THIS.Do.M_token("in"))
{
if (R.Count > 1)
{
this.THIS.Do.M_Err(AL4_system.Localize_str[58 + C_Parser.First_localize_item]);
}
// M_scan_array_constants reads up to and including the closing bracket, so only "[" is consumed
// here.
this.THIS.Do.M_Wait("[");
Result = R.get_str(0) + " IN [" + this.THIS.Do.M_scan_array_constants() + "]";
return Result;
}
else
{
// No recognised operator ends the expression, leaving the position just after the last operand.
break;
}
if (this.THIS.Do.M_End_of_line())
{
this.THIS.Do.M_Fin();
}
}

// Walks operators from last to first and merges each comparison whose neighbouring operator is &&
// or || into one parenthesised operand. For a = 1 and b = 2: R=[a,1,b,2], M=[==,&&,==]; A=2 gives
// R=[a,1,(b==2)], M=[==,&&]; A=0 gives R=[(a==1),(b==2)], M=[&&]. Going backwards keeps the lower
// indexes valid after each Delete.
int  stopRx = M.Count - 1;
int  stop0x  =  0;
stop0x--;
A = stopRx;
for (; A > stop0x; A--)
{
if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();

if (AL4_system.ArrayContains(new string[] {"==", "!=", "<=", ">=", "<", ">", "<>"}, M.get_str(A)))
{
if (AL4_system.ArrayContains(new string[] {"&&", "||"}, M.get_str(A - 1)) || AL4_system.ArrayContains(new string[] {"&&", "||"}, M.get_str(A + 1)))
{
R.set_str(A, "(" + R.get_str(A) + M.get_str(A) + R.get_str(A + 1) + ")");
R.Delete(A + 1);
M.Delete(A);
}
}
}

Result = R.get_str(0);

int  start0  =  0;

   int  stop1 = M.Count - 1;

   stop1 += 1;
   A = start0;
   for (; A < stop1; A++)
   {
   if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();

// Appends each operator and its right operand with single spaces, e.g. R=[x,y], M=[+] gives "x +
// y".
Result += " " + M.get_str(A) + " " + R.get_str(A + 1);
}

return Result;
}
catch (System.OutOfMemoryException ExceptionVariable)
{
{
// Nested calls rethrow so the error unwinds to the outermost scan, which returns an empty string;
// the counter still includes this call here, since finally runs after the catch.
AL4_system.Any_exception(ExceptionVariable);
   if (AL4_system.Recursion_counter > 1) throw;
}
return "";
}
catch (TooDeepRecursionException ExceptionVariable)
{
{
AL4_system.Any_exception(ExceptionVariable);
   if (AL4_system.Recursion_counter > 1) throw;
}
return "";
}
finally
{
AL4_system.Recursion_counter--;

this.THIS.hard_link.Ref_dec_hard();
{
R.Clear();
M.Clear();
}
}
}


/// <summary>
/// Reads one operand (a parenthesised subexpression, unary sign, literal, not, marker-driven cast,
/// or identifier with suffixes) and returns its translated text. Each branch jumps to L1, returning
/// Result after finally has run.
/// </summary>
public virtual string M_scan_operand_expression()
{
if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
{
throw new TooDeepRecursionException();
}

AL4_system.Recursion_counter++;

string  Result  =  "";
string  K  =  "";
string  S  =  "";
int  F  =  0;
bool  B  =  false;

this.THIS.hard_link.Count += Ref_obj.HARD_REF;
try {

// A leading {@} marker discards the identifier after it, then the operand is read normally.
if (this.THIS.Do.M_Symbol("{@}"))
{
this.THIS.Do.M_Ident();
}
else if (this.THIS.Do.M_Symbol("{@as()}"))
{
// {@as()}T(expr) is a function-style cast: the converted type name is appended to the inner
// expression as a member, then suffixes are parsed.
S = this.THIS.Do.M_Ident();
S = this.THIS.Do.M_type_convert(S);
this.THIS.Do.M_Wait("(");
Result = this.THIS.Do.M_scan_expression() + "." + S;
this.THIS.Do.M_Wait(")");
Result = this.THIS.Do.M_finish_operand(Result);
goto L1;
}

if (this.THIS.Do.M_Symbol("("))
{
Result = "(" + this.THIS.Do.M_scan_expression() + ")";
this.THIS.Do.M_Wait(")");
this.THIS.Do.M_Skip_sp();
if (this.THIS.Do.M_End_of_line())
{
this.THIS.Do.M_Fin();
}
// Suffixes on a parenthesised expression: member access or index first, then an optional {@.text}
// appended verbatim or a {@as T} cast.
if (".[".Contains(this.THIS.Do.M_Next_char()))
{
Result = this.THIS.Do.M_scan_chained_operand(Result);
}
if (this.THIS.Do.M_Symbol("{@."))
{
Result = Result + "." + this.THIS.Do.M_Skip_to("}");
this.THIS.Do.M_Wait("}");
}
else if (this.THIS.Do.M_Symbol("{@as"))
{
Result = Result + "." + this.THIS.Do.M_type_convert(this.THIS.Do.M_Ident());
this.THIS.Do.M_Wait("}");
}
goto L1;
}
else if (this.THIS.Do.M_Symbol("+"))
{
// Unary plus is dropped; unary minus is kept as a prefix.
Result = this.THIS.Do.M_scan_operand_expression();
goto L1;
}
else if (this.THIS.Do.M_Symbol("-"))
{
Result = "-" + this.THIS.Do.M_scan_operand_expression();
goto L1;
}
else if ("$'#0123456789".Contains(this.THIS.Do.M_Next_char()))
{
Result = this.THIS.Do.M_scan_const();
goto L1;
}
else if (this.THIS.Do.M_token("not"))
{
// not becomes bitwise ~ when followed by {@~}, otherwise a logical negation with its operand
// parenthesised.
if (this.THIS.Do.M_Symbol("{@~}"))
{
Result = "~" + this.THIS.Do.M_scan_operand_expression();
}
else
{
Result = "!(" + this.THIS.Do.M_scan_operand_expression() + ")";
}
goto L1;
}

K = this.THIS.Do.M_Ident();
Result = K;
F = this.THIS.F_Pos;
// An identifier followed by {@name} is replaced by name; if no letter or no closing brace follows,
// F_Pos goes back to just after the identifier so the marker is read again below.
if (this.THIS.Do.M_Symbol("{@"))
{
if (this.THIS.Do.M_Is_letter_based_on_precalculated_table(this.THIS.Do.M_Next_char()))
{
K = this.THIS.Do.M_Ident();
B = this.THIS.Do.M_Symbol("}");
if (B)
{
Result = K;
}
}
if (!B)
{
((C_Parser)this.THIS.hard_link.Obj.write).F_Pos = F;
}
}

if (this.THIS.Do.M_End_of_line())
{
this.THIS.Do.M_Fin();
}

int  case0  =  -1;
// true and false are uppercased, and nil becomes NONE.
if (K.Equals("false") || K.Equals("true"))
{
   case0 = 0;
}
else if (K.Equals("nil"))
{
   case0 = 1;
}

switch (case0)
{
   case 0:
   Result = C_String_functions.M_Upper(K);
   goto L1;

   case 1:
   Result = "NONE";
   goto L1;

   default:
   // Any {@ marker other than {@} replaces the identifier with the raw text up to the closing
   // brace.
   if (!this.THIS.Do.M_Next_symbol("{@}") && this.THIS.Do.M_Symbol("{@"))
   {
   Result = this.THIS.Do.M_Skip_to("}");
   this.THIS.Do.M_Wait("}");
   goto L1;
   }
   Result = this.THIS.Do.M_finish_operand(Result);
   goto L1;

}
}
catch (System.OutOfMemoryException ExceptionVariable)
{
{
AL4_system.Any_exception(ExceptionVariable);
   if (AL4_system.Recursion_counter > 1) throw;
}
return "";
}
catch (TooDeepRecursionException ExceptionVariable)
{
{
AL4_system.Any_exception(ExceptionVariable);
   if (AL4_system.Recursion_counter > 1) throw;
}
return "";
}
finally
{
AL4_system.Recursion_counter--;

this.THIS.hard_link.Ref_dec_hard();
{
}
}

L1:  ;
return Result;

}


/// <summary>
/// Appends suffixes to X_A until M_scan_chained_operand returns the text unchanged, which ends the
/// loop. "x as T" becomes x plus "." plus M_type_convert(T), and "is" adds " != NONE"; the
/// converted name must start with "{", or an error is reported.
/// </summary>
public virtual string M_finish_operand(string X_A)
{
string  Result  =  "";
int  A  =  0;
string  K  =  "";
string  F  =  "";
string  L  =  "";

this.THIS.hard_link.Count += Ref_obj.HARD_REF;
try {

Result = X_A;


int  T = this.THIS.F_Pos;

   int  stop = this.THIS.Do.M_Last();

   stop += 1;
   A = T;
   for (; A < stop; A++)
   {
   if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();

// {@} followed by an optional dot and an identifier drops that member from the output.
if (this.THIS.Do.M_Symbol("{@}"))
{
this.THIS.Do.M_Symbol(".");
this.THIS.Do.M_Ident();
}
else if (this.THIS.Do.M_token("as"))
{
K = this.THIS.Do.M_scan_pascal_type();
F = this.THIS.Do.M_type_convert(K);
if (!"{".Equals(AL4_system.Single_symbol(F, 0)))
{
this.THIS.Do.M_Err(AL4_system.Localize_str[59 + C_Parser.First_localize_item] + ": " + F);
}
Result = Result + "." + F;
}
else if (this.THIS.Do.M_token("is"))
{
K = this.THIS.Do.M_scan_pascal_type();
F = this.THIS.Do.M_type_convert(K);
if (!"{".Equals(AL4_system.Single_symbol(F, 0)))
{
this.THIS.Do.M_Err(AL4_system.Localize_str[60 + C_Parser.First_localize_item] + ": " + F);
}
Result = Result + "." + F + " != NONE";
}
else
{
L = Result;
Result = this.THIS.Do.M_scan_chained_operand(Result);
if (Result.Equals(L))
{
return Result;
}
}
}

return Result;
}
catch (System.OutOfMemoryException ExceptionVariable)
{
{
AL4_system.Any_exception(ExceptionVariable);
   if (AL4_system.Recursion_counter > 1) throw;
}
return "";
}
finally
{

this.THIS.hard_link.Ref_dec_hard();
{
}
}
}


/// <summary>
/// Parses at most one suffix after X_Prev (call arguments, index or member access) and returns
/// X_Prev unchanged when none follows, which M_finish_operand uses as its stop signal. assigned(x)
/// becomes "x != NONE".
/// </summary>
public virtual string M_scan_chained_operand(string X_Prev)
{
string  Result  =  "";
int  B  =  0;
bool  F  =  false;
bool  I  =  false;

this.THIS.hard_link.Count += Ref_obj.HARD_REF;
try {

Result = X_Prev;

if (this.THIS.Do.M_Symbol("("))
{
if ("assigned".Equals(X_Prev))
{
Result = this.THIS.Do.M_Ident() + " != NONE";
}
else
{
Result = X_Prev + "(" + this.THIS.Do.M_scan_parameters() + ")";
}
this.THIS.Do.M_Wait(")");
}
else if (this.THIS.Do.M_Symbol("["))
{
// The {@()} marker turns a bracketed index into call arguments, so a[{@()}i, j] gives a(i, j).
if (this.THIS.Do.M_Symbol("{@()}"))
{
Result = X_Prev + "(" + this.THIS.Do.M_scan_parameters() + ")";
this.THIS.Do.M_Wait("]");
}
else
{
Result = X_Prev + "[" + this.THIS.Do.M_scan_expression() + "]";
this.THIS.Do.M_Wait("]");
}
}
else if (this.THIS.Do.M_Symbol("."))
{
// {@} after the dot drops the member and leaves a trailing space.
if (this.THIS.Do.M_Symbol("{@}"))
{
this.THIS.Do.M_Ident();
Result = Result + " ";
goto L1;
}
// B saves the position just after the dot for backtracking.
B = this.THIS.F_Pos;
F = this.THIS.F_from_kol;
// With F_from_kol set, ".items" before "[" is dropped so the next suffix indexes the object
// directly: x.items[i] becomes "x [i]".
F = F && this.THIS.Do.M_token("items");
if (F)
{
if (this.THIS.Do.M_Next_symbol("["))
{
Result = Result + " ";
goto L1;
}
((C_Parser)this.THIS.hard_link.Obj.write).F_Pos = B;
}
I = this.THIS.F_in_left_side;
// On the left side of an assignment, x.add(e) becomes x << e; if add is not followed by "(", the
// position returns to B and add is read below as a plain member.
if (I && this.THIS.Do.M_Next_token("add"))
{
this.THIS.Do.M_Wait("add");
if (this.THIS.Do.M_Symbol("("))
{
Result = Result + " << " + this.THIS.Do.M_scan_expression();
this.THIS.Do.M_Wait(")");
goto L1;
}
((C_Parser)this.THIS.hard_link.Obj.write).F_Pos = B;
}
else if ("application".Equals(X_Prev) && this.THIS.Do.M_Next_token("exename"))
{
this.THIS.Do.M_Wait("exename");
Result = "(Start_dir Application_name)";
goto L1;
}
else if (this.THIS.F_imported_units.Contains(X_Prev))
{
if (AL4_system.ArrayContains(new string[] {"tstringlist", "tlist"}, X_Prev) && this.THIS.Do.M_token("create"))
{
this.THIS.Do.M_skip_brackets();
Result = ".Clear";
}
else if (this.THIS.Do.M_token("create"))
{
this.THIS.Do.M_Wait("(");
Result = "{" + C_String_functions.M_Upper(AL4_system.Single_symbol(X_Prev, 0)) + AL4_system.Substring(X_Prev, 1, X_Prev.Length - 1) + "}(" + this.THIS.Do.M_scan_parameters() + ")";
this.THIS.Do.M_Wait(")");
}
else
{
Result = "{" + C_String_functions.M_Upper(AL4_system.Single_symbol(X_Prev, 0)) + AL4_system.Substring(X_Prev, 1, X_Prev.Length - 1) + "}." + this.THIS.Do.M_scan_operand_expression();
}
goto L1;
}
Result = X_Prev + "." + this.THIS.Do.M_scan_operand_expression();
}

L1:  ;
return Result;

}
catch (System.OutOfMemoryException ExceptionVariable)
{
{
AL4_system.Any_exception(ExceptionVariable);
   if (AL4_system.Recursion_counter > 1) throw;
}
return "";
}
finally
{

this.THIS.hard_link.Ref_dec_hard();
{
}
}
}


/// <summary>
/// Consumes "(" and then waits for ")", so only an empty argument list is skipped.
/// </summary>
public virtual void M_skip_brackets()
{
if (this.THIS.Do.M_Symbol("("))
{
this.THIS.Do.M_Wait(")");
}
}


/// <summary>
/// Reads comma-separated constants up to "]" and expands integer ranges: "1..3, 7]" yields "1, 2,
/// 3, 7". The lower bound is emitted as read and S+1 through T are added, so a range whose upper
/// bound is not above the lower adds nothing more.
/// </summary>
public virtual string M_scan_array_constants()
{
string  Result  =  "";
int  F  =  0;
string  K  =  "";
int  S  =  0;
int  T  =  0;
int  A  =  0;

try {

int  B = this.THIS.F_Pos;

   int  stop = this.THIS.Do.M_Last();

   stop += 1;
   F = B;
   for (; F < stop; F++)
   {
   if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();

K = this.THIS.Do.M_scan_const();
Result = Result + K + ", ";
if (this.THIS.Do.M_Symbol(".."))
{
S = AL4_system.Int(K);
T = this.THIS.Do.M_Number();

   int  startA = S + 1;

   int  stopA = T;

   stopA += 1;
   A = startA;
   for (; A < stopA; A++)
   {
   if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();

Result = Result + AL4_system.Str(A) + ", ";
}
}
if (!this.THIS.Do.M_Symbol(","))
{
break;
}
}

this.THIS.Do.M_Wait("]");

Result = C_String_functions.M_Remove_ending(C_String_functions.M_TrimR(Result), ",");

return Result;
}
catch (System.OutOfMemoryException ExceptionVariable)
{
{
AL4_system.Any_exception(ExceptionVariable);
   if (AL4_system.Recursion_counter > 1) throw;
}
return "";
}
}


public virtual string M_scan_parameters()
{
string  Result  =  "";
int  B  =  0;

this.THIS.hard_link.Count += Ref_obj.HARD_REF;
try {


int  T = this.THIS.F_Pos;

   int  stop = this.THIS.Do.M_Last();

   stop += 1;
   B = T;
   for (; B < stop; B++)
   {
   if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();

if (this.THIS.Do.M_Next_symbol(")"))
{
return Result;
}
if (this.THIS.Do.M_Symbol("{@"))
{
Result = Result + this.THIS.Do.M_Ident() + "= ";
this.THIS.Do.M_Wait("}");
}
Result = Result + this.THIS.Do.M_scan_expression() + ", ";
if (!this.THIS.Do.M_Symbol(","))
{
break;
}
}

Result = C_String_functions.M_Remove_ending(C_String_functions.M_TrimR(Result), ",");

return Result;
}
catch (System.OutOfMemoryException ExceptionVariable)
{
{
AL4_system.Any_exception(ExceptionVariable);
   if (AL4_system.Recursion_counter > 1) throw;
}
return "";
}
finally
{

this.THIS.hard_link.Ref_dec_hard();
{
}
}
}


/// <summary>
/// Maps a unit name through a table read from Delphi_units_to_al4.convert in each source path, one
/// "from to" pair per line. The first match wins, so earlier lines and paths take precedence; an
/// unmatched name starting with "{" is returned as is, others are braced with the first letter
/// uppercased, e.g. "tfoo" gives "{Tfoo}".
/// </summary>
public virtual string M_delphi_unit_to_al4_class(string X_Unit)
{
string  Result  =  "";
string  Q  =  "";
string  F  =  "";
DynAStr  T ;
    T = new DynAStr();
DynAStr  Z ;
    Z = new DynAStr();
string  A  =  "";

try {

Result = X_Unit;

// The table is loaded only while empty; if no file supplies any line, the paths are searched again
// on every call.
if (this.THIS.F_Delphi_unit_from.Count == 0)
{

   int  stop = ((C_Compiler)this.THIS.Do.M_Compiler().Obj).F_Source_paths.Count;

   
   int  I = 0;
   for (; I < stop; I++)
   {
   Q = ((C_Compiler)this.THIS.Do.M_Compiler().Obj).F_Source_paths.get_str(I);
   if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();

F = C_String_functions.M_Trailing_slash(Q) + "Delphi_units_to_al4.convert";
if (C_File_path.M_Exists(F))
{
T.Delete_range(0, int.MaxValue);
C_Text_file.M_Text_load(F, T);
Z.Delete_range(0, int.MaxValue);

   int  stopA = T.Count;

   
   int  J = 0;
   for (; J < stopA; J++)
   {
   A = T.get_str(J);
   if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();

// Tabs become spaces and double spaces are collapsed before splitting, so Z[0] is the source name
// and Z[1] the target.
C_String_functions.M_Split(Z, C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(A, "\t", " "), "  ", " "), " ");
((C_Parser)this.THIS.hard_link.Obj.write).F_Delphi_unit_from.Add(Z.get_str(0));
((C_Parser)this.THIS.hard_link.Obj.write).F_Delphi_unit_to.Add(Z.get_str(1));
}
}
}

}

   int  stopB = this.THIS.F_Delphi_unit_from.Count;

   
   int  Aa = 0;
   for (; Aa < stopB; Aa++)
   {
   Q = this.THIS.F_Delphi_unit_from.get_str(Aa);
   if (--AL4_system.global_activity_counter<0) AL4_system.check_long_operation();

if (X_Unit.Equals(Q))
{
Result = this.THIS.F_Delphi_unit_to.get_str(Aa);
goto L1;
}
}

if ("{".Equals(AL4_system.Single_symbol(Result, 0)))
{
goto L1;
}

Result = "{" + C_String_functions.M_Upper(AL4_system.Single_symbol(Result, 0)) + AL4_system.Substring(Result, 1, Result.Length - 1) + "}";

L1:  ;
return Result;

}
catch (System.OutOfMemoryException ExceptionVariable)
{
{
AL4_system.Any_exception(ExceptionVariable);
   if (AL4_system.Recursion_counter > 1) throw;
}
return "";
}
finally
{
{
T.Clear();
Z.Clear();
}
}
}


/// <summary>
/// F_Class_ is weakly reset to the none object and the parser lists are cleared before
/// base.DESTRUCT, all inside finally.
/// </summary>
public override void DESTRUCT()
{
try {
	}
	finally
	{

AL4_object.Object_assign_weak(ref this.THIS.F_Class_, C_Type.NoneObj_C_Type);
this.THIS.F_r.Clear();
this.THIS.F_m.Clear();
this.THIS.F_a.Clear();
this.THIS.F_imported_units.Clear();
this.THIS.F_imported_al4.Clear();
this.THIS.F_all_fun.Clear();
this.THIS.F_Type_convert_from.Clear();
this.THIS.F_Type_convert_to.Clear();
this.THIS.F_for_nesting.Clear();
this.THIS.F_Delphi_unit_from.Clear();
this.THIS.F_Delphi_unit_to.Clear();
   base.DESTRUCT();
}
}

}
}
