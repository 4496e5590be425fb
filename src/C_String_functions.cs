/*
 * Static string helpers on the AL4 runtime: prefix and suffix tests, trimming, search and replace,
 * LIKE-style matching with % and ?, splitting and joining string arrays, hex and zero-padded
 * numbers, and conversion between strings and byte arrays in several encodings. Most helpers build
 * on M_Starting, M_Ending and M_Find_from, and they call AL4_system.Substring with the last index
 * to keep, not a length. Every scanning loop decrements the shared
 * AL4_system.global_activity_counter and calls check_long_operation once it drops below zero. The
 * recursive M_fast_like and M_do_merge share AL4_system.Recursion_counter.
 * init_class_C_String_functions must run before NONE_obj_instance is used.
 */
namespace AL4_project
{
public class C_String_functions : AL4.AL4_object
{
public static int First_localize_item;
public static C_String_functions NoneObj_C_String_functions;
public static C_String_functions DummyObj_C_String_functions;
/// <summary>
/// Eight quoted encoding names in a fixed order, filled by the static constructor.
/// </summary>
public static string[] Names_E_encoding;
public static AL4.FixAStr DATA;
/// <summary>
/// Reads the inherited write field back as this class; New and New_nofields point it at the object
/// itself.
/// </summary>
public C_String_functions Write
{
get { return (C_String_functions)write; }
set { write = value; }
}
/// <summary>
/// Builds an object with a hard link (kind 0) and a weak link (kind 1), points Write at itself,
/// runs field initialisation and hands back the hard link.
/// </summary>
public static AL4.Ref_obj New()
{
C_String_functions Result = new C_String_functions();
Result.hard_link = new AL4.Ref_obj(Result,0);
Result.weak_link = new AL4.Ref_obj(Result,1);
Result.Write = Result;
Do_init_fields(Result);
return Result.hard_link;
}
public static void Do_init_fields(C_String_functions Result)
{
}
/// <summary>
/// Like New, but the hard link gets kind 2 and Do_init_fields is skipped;
/// init_class_C_String_functions uses it for the NONE and dummy objects.
/// </summary>
public static AL4.Ref_obj New_nofields()
{
C_String_functions Result = new C_String_functions();
Result.hard_link = new AL4.Ref_obj(Result,2);
Result.weak_link = new AL4.Ref_obj(Result,1);
Result.Write = Result;
return Result.hard_link;
}
public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
{
AL4.Ref_obj t = New();
t.Obj.Owned_by(owner);
return t;
}
/// <summary>
/// Sets up the shared NONE object with a hard-link count of -1 and Is_NONE_object set. Its write
/// target is a separate dummy object. Both receive a Noneclass method table whose Erase does
/// nothing. NONE_obj_instance reads NoneObj_C_String_functions, so this must run first.
/// </summary>
public static void init_class_C_String_functions()
{
NoneObj_C_String_functions = (C_String_functions)New_nofields().Obj;
NoneObj_C_String_functions.hard_link.Count = -1;
NoneObj_C_String_functions.Is_NONE_object = true;
DummyObj_C_String_functions = (C_String_functions)New_nofields().Obj;
NoneObj_C_String_functions.write = DummyObj_C_String_functions;
NoneObj_C_String_functions.DO = new Noneclass_C_String_functions(NoneObj_C_String_functions);
DummyObj_C_String_functions.DO = new Noneclass_C_String_functions(DummyObj_C_String_functions);
}
public override AL4.AL4_object NONE_base_obj()
{
return null;
}
public override AL4.Ref_obj NONE_obj_instance()
{
return NoneObj_C_String_functions.hard_link;
}
public Methods_C_String_functions Do
{
get { return (Methods_C_String_functions)DO;}
}
/// <summary>
/// Each instance gets its own Methods_C_String_functions table, which the Do property casts back.
/// </summary>
public C_String_functions()
{
DO = new Methods_C_String_functions(this);
}
static C_String_functions()
{
First_localize_item=0;
Names_E_encoding=new string[]{"'DEFAULT'","'ASCII'","'UTF8'","'UTF16'","'UTF16_BIG'","'UTF7'","'UTF32'","'UTF32_BIG'"};
DATA = new AL4.FixAStr(new string[]{""});
}
/// <summary>
/// Appends X_Trail only when X_S does not already end with it, so "a/" with "/" stays "a/" while
/// "a" becomes "a/".
/// </summary>
public static string M_Add_trail(string X_S,string X_Trail)
{
string Result = "";
if(M_Ending(X_S,X_Trail))
{
Result = X_S;
return Result;
}
Result = X_S+X_Trail;
return Result;
}
public static string M_Trailing_slash(string X_P)
{
string Result = "";
// An empty path stays empty instead of becoming a bare separator.
if("".Equals(X_P))
return Result;
Result = M_Add_trail(X_P,M_Path_sep());
return Result;
}
public static string M_Path_sep()
{
string Result = "";
Result = System.IO.Path.DirectorySeparatorChar.ToString(); // "\\" on Windows
return Result;
}
/// <summary>
/// Cuts X_T.Length characters off the end when X_S ends with X_T. For "file.txt" and ".txt" the
/// last kept index is 8-1-4 = 3, giving "file". M_Remove_ending does exactly the same.
/// </summary>
public static string M_Remove_trailing(string X_S,string X_T)
{
string Result = "";
Result = X_S;
if(M_Ending(X_S,X_T))
{
Result = AL4.AL4_system.Substring(X_S,0,X_S.Length-1-X_T.Length);
}
return Result;
}
public static string M_Remove_ending(string X_S,string X_T)
{
string Result = "";
Result = X_S;
if(M_Ending(X_S,X_T))
{
Result = AL4.AL4_system.Substring(X_S,0,X_S.Length-1-X_T.Length);
}
return Result;
}
/// <summary>
/// Keeps everything from index X_T.Length to the end when X_S starts with X_T, so "abcd" with "ab"
/// gives "cd".
/// </summary>
public static string M_Remove_starting(string X_S,string X_T)
{
string Result = "";
Result = X_S;
if(M_Starting(X_S,X_T))
{
Result = AL4.AL4_system.Substring(X_S,X_T.Length,X_S.Length-1);
}
return Result;
}
/// <summary>
/// Removes the first occurrence of X_W again and again until none is left. The number of passes is
/// capped at the length of X_S, which is enough because each pass removes at least one character
/// when X_W is not empty. Text joined by a removal is searched again: "aabb" without "ab" becomes
/// "ab" and then "".
/// </summary>
public static string M_Exclude(string X_S,string X_W)
{
string Result = "";
int Pos = 0;
Result = X_S;
for(int i = Result.Length-1;i > -1;i--)
{
// The same counter pattern appears in every loop in this file.
if(--AL4.AL4_system.global_activity_counter < 0)
AL4.AL4_system.check_long_operation();
Pos = AL4.AL4_system.Find_str(Result,X_W);
if(Pos < 0)
return Result;
Result = AL4.AL4_system.Substring(Result,0,Pos-1)+AL4.AL4_system.Substring(Result,Pos+X_W.Length,Result.Length-1);
}
return Result;
}
public static string M_Remove_all(string X_S,string X_W)
{
string Result = "";
Result = M_Exclude(X_S,X_W);
return Result;
}
/// <summary>
/// Compares the first X_B.Length characters of X_S with X_B.
/// </summary>
public static bool M_Starting(string X_S,string X_B)
{
bool Result = false;
Result = AL4.AL4_system.CompareSubstrWithStr(X_S,0,X_B.Length-1,X_B)==0;
return Result;
}
/// <summary>
/// Compares the last X_E.Length characters, from index Length-Length(X_E) to Length-1, with X_E.
/// </summary>
public static bool M_Ending(string X_S,string X_E)
{
bool Result = false;
Result = AL4.AL4_system.CompareSubstrWithStr(X_S,X_S.Length-1-X_E.Length+1,X_S.Length-1,X_E)==0;
return Result;
}
/// <summary>
/// Scans start positions from the last one that still fits down to 0 and returns the first match.
/// For "abab" and "ab" it checks i=2 first and returns 2. Returns -1 when nothing matches.
/// </summary>
public static int M_Find_last(string X_S,string X_W)
{
int Result = 0;
int W_last = 0;
W_last = X_W.Length-1;
for(int i = X_S.Length-X_W.Length;i > -1;i--)
{
if(--AL4.AL4_system.global_activity_counter < 0)
AL4.AL4_system.check_long_operation();
if(AL4.AL4_system.CompareSubstrWithStr(X_S,i,i+W_last,X_W)==0)
{
Result = i;
return Result;
}
}
Result = -1;
return Result;
}
/// <summary>
/// Scans forward from X_From. Stop is the last start index where X_W still fits, plus one. Returns
/// -1 when no match is found.
/// </summary>
public static int M_Find_from(string X_S,int X_From,string X_W)
{
int Result = 0;
int W_last = 0;
W_last = X_W.Length-1;
for(int i = X_From, Stop = X_S.Length-X_W.Length+1;i < Stop;i++)
{
if(--AL4.AL4_system.global_activity_counter < 0)
AL4.AL4_system.check_long_operation();
if(AL4.AL4_system.CompareSubstrWithStr(X_S,i,i+W_last,X_W)==0)
{
Result = i;
return Result;
}
}
Result = -1;
return Result;
}
public static string M_if(bool X_Cond,string X_S)
{
string Result = "";
if(X_Cond)
{
Result = X_S;
}
return Result;
}
public static string M_if_else(bool X_Cond,string X_S,string X_E)
{
string Result = "";
if(X_Cond)
{
Result = X_S;
}
else
{
Result = X_E;
}
return Result;
}
public static bool M_Like(string X_S1,string X_S2)
{
bool Result = false;
Result = M_fast_like(X_S1,X_S2,0,0);
return Result;
}
/// <summary>
/// Matches X_S1 from X_Pos1 against pattern X_S2 from X_Pos2, where ? matches any one character and
/// % matches any run. Ordinary characters must match exactly. A pattern % opposite a literal % is
/// consumed as an ordinary match. When the pattern runs out before the text, or a non-% character
/// differs, the result is false.
/// </summary>
public static bool M_fast_like(string X_S1,string X_S2,int X_Pos1,int X_Pos2)
{
// The depth check runs before the try, so the exception is raised in the caller's frame and
// handled by that caller's catch.
if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
 throw new AL4.TooDeepRecursionException();
AL4.AL4_system.Recursion_counter++;
bool Result = false;
int Pos2 = 0;
int Stop1 = 0;
int From1 = 0;
int From2 = 0;
bool Percent_later = false;
bool Question_later = false;
try
{
Pos2 = X_Pos2;
Stop1 = X_S1.Length-1; Stop1++;
for(int i = X_Pos1;i < Stop1;i++)
{
if(--AL4.AL4_system.global_activity_counter < 0)
AL4.AL4_system.check_long_operation();
if(Pos2 >= X_S2.Length)
return Result;
if(AL4.AL4_system.Single_symbol(X_S2,Pos2).Equals(AL4.AL4_system.Single_symbol(X_S1,i))||"?".Equals(AL4.AL4_system.Single_symbol(X_S2,Pos2)))
{
Pos2++;
}
else
{
if("%".Equals(AL4.AL4_system.Single_symbol(X_S2,Pos2)))
{
// A % at the end of the pattern matches the whole rest of the text.
if(Pos2 >= X_S2.Length-1)
{
Result = true;
return Result;
}
From1 = i;
From2 = Pos2+1;
Percent_later = M_Find_last(X_S2,"%")>=From2;
Question_later = M_Find_last(X_S2,"?")>=From2;
// With no later % or ?, the rest of the pattern is a fixed tail and is compared with the text's
// tail. For "abc" and "a%c", From1 is moved from 1 to 3-1 = 2, and "c" is compared with "c", which
// is true.
if(!Percent_later&&!Question_later)
{
if(X_S1.Length-From1 > X_S2.Length-From2)
From1 = X_S1.Length-(X_S2.Length-From2);
Result = AL4.AL4_system.CompareSubstrings(X_S1,X_S2,From1,X_S1.Length-1,From2,X_S2.Length-1)==0;
return Result;
}
// First tries letting % match the empty run. Only when a later % exists does it go on to try every
// later start j in the text. With only a later ?, this single attempt decides the result.
Result = M_fast_like(X_S1,X_S2,From1,From2);
if(Result)
return Result;
if(!Percent_later)
return Result;
for(int j = From1+1, Stop = X_S1.Length-1+1;j < Stop;j++)
{
if(--AL4.AL4_system.global_activity_counter < 0)
AL4.AL4_system.check_long_operation();
Result = M_fast_like(X_S1,X_S2,j,From2);
if(Result)
return Result;
}
}
return Result;
}
}
// The text is used up. The match succeeds if the pattern is too, or if it stands at a % and the
// rest of the pattern matches empty text; the recursive call then skips its loop.
if(Pos2 == X_S2.Length)
{
Result = true;
return Result;
}
if("%".Equals(AL4.AL4_system.Single_symbol(X_S2,Pos2)))
Result = M_fast_like("",X_S2,0,Pos2+1);
return Result;
}
catch(AL4.TooDeepRecursionException Ex)
{
AL4.AL4_system.Any_exception(Ex);
if(AL4.AL4_system.Recursion_counter>1)
 throw;
return false;
}
finally
{
// The counter is restored on every exit path, including the early returns and a rethrow.
AL4.AL4_system.Recursion_counter--;
}
}
public static string M_Char(int X_I)
{
string Result = "";
Result = ((char)X_I).ToString();
return Result;
}
public static int M_Ord(string X_Ch)
{
int Result = 0;
// Appending a NUL character makes an empty string give 0 instead of failing on index 0.
Result = (X_Ch+'\0')[0];
return Result;
}
public static string M_Upper(string X_S)
{
string Result = "";
Result = AL4.AL4_system.ToUpper1(X_S);
return Result;
}
public static string M_Lower(string X_S)
{
string Result = "";
Result = AL4.AL4_system.ToLower1(X_S);
return Result;
}
public static bool M_Contains(AL4.ArrayStr X_A,string X_Value,bool X_Ignore_case)
{
bool Result = false;
Result = M_Index_of(X_A,X_Value,X_Ignore_case)>=0;
return Result;
}
/// <summary>
/// With X_Ignore_case set, X_Value is lowered once and each item is lowered on comparison, giving
/// the first match or -1. Otherwise the array's own IndexOf is used.
/// </summary>
public static int M_Index_of(AL4.ArrayStr X_A,string X_Value,bool X_Ignore_case)
{
int Result = 0;
string Lower_value = "";
string Item = "";
if(X_Ignore_case)
{
Lower_value = M_Lower(X_Value);
for(int Stop = X_A.Count, j = 0;j < Stop;j++)
{
Item = X_A.get_str(j);
if(--AL4.AL4_system.global_activity_counter < 0)
AL4.AL4_system.check_long_operation();
if(Lower_value.Equals(M_Lower(Item)))
{
Result = j;
return Result;
}
}
Result = -1;
}
else
{
Result = X_A.IndexOf(X_Value);
}
return Result;
}
public static string M_Trim(string X_S)
{
string Result = "";
Result = C_NATIVE_String_functions.M_Trim_string(X_S);
return Result;
}
public static string M_TrimR(string X_S)
{
string Result = "";
Result = C_NATIVE_String_functions.M_Trim_right_string(X_S);
return Result;
}
public static string M_TrimL(string X_S)
{
string Result = "";
Result = C_NATIVE_String_functions.M_Trim_left_string(X_S);
return Result;
}
/// <summary>
/// RTrim and LTrim make the same native calls as TrimR and TrimL.
/// </summary>
public static string M_RTrim(string X_S)
{
string Result = "";
Result = C_NATIVE_String_functions.M_Trim_right_string(X_S);
return Result;
}
public static string M_LTrim(string X_S)
{
string Result = "";
Result = C_NATIVE_String_functions.M_Trim_left_string(X_S);
return Result;
}
/// <summary>
/// The destination is cleared first, so earlier contents never mix with the new parts.
/// </summary>
public static void M_Split(AL4.ArrayStr X_Dest,string X_S,string X_By)
{
X_Dest.Clear();
C_NATIVE_String_functions.M_Split_string_native(X_Dest,X_S,X_By);
}
public static void M_Split_to(string X_S,AL4.ArrayStr X_Dest,string X_By)
{
M_Split(X_Dest,X_S,X_By);
}
public static string M_Merge(AL4.ArrayStr X_S,string X_Sep)
{
string Result = "";
Result = M_do_merge(X_S,X_Sep,0);
return Result;
}
/// <summary>
/// Arrays of more than 4 items are split into halves, joined recursively and put together with one
/// separator between the halves. Recursion stops at depth 32, and shorter arrays are joined in a
/// loop. For 6 items, Half is 3, so items 0..2 and 3..5 are joined separately.
/// </summary>
public static string M_do_merge(AL4.ArrayStr X_S,string X_Sep,int X_L)
{
if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
 throw new AL4.TooDeepRecursionException();
AL4.AL4_system.Recursion_counter++;
string Result = "";
int Half = 0;
AL4.FixAStr Left = new AL4.FixAStr(0);
AL4.FixAStr Right = new AL4.FixAStr(0);
string Item = "";
try
{
if(X_S.Count>4&&X_L<32)
{
Half = AL4.AL4_system.Safe_div_int(X_S.Count,2);
Left.Dispose();
Left = new AL4.FixAStr(X_S,0,Half-1);
Result = M_do_merge(Left,X_Sep,X_L+1);
Result = Result+X_Sep;
Right.Dispose();
Right = new AL4.FixAStr(X_S,Half,X_S.Count-1);
Result = Result+M_do_merge(Right,X_Sep,X_L+1);
return Result;
}
Result = X_S.get_str(0);
// imax(1,0) is 1, so the loop appends items 1 onwards after item 0.
for(int i = AL4.AL4_system.imax(1,0), Stop = X_S.Count-1+1;i < Stop;i++)
{
Item = X_S.get_str(i);
if(--AL4.AL4_system.global_activity_counter < 0)
AL4.AL4_system.check_long_operation();
Result = Result+X_Sep+Item;
}
return Result;
}
catch(System.OutOfMemoryException Ex)
{
AL4.AL4_system.Any_exception(Ex);
if(AL4.AL4_system.Recursion_counter>1)
 throw;
return "";
}
catch(AL4.TooDeepRecursionException Ex)
{
AL4.AL4_system.Any_exception(Ex);
if(AL4.AL4_system.Recursion_counter>1)
 throw;
return "";
}
finally
{
AL4.AL4_system.Recursion_counter--;
Left.Clear();
Right.Clear();
}
}
public static int M_Count_char(string X_S,string X_C)
{
int Result = 0;
for(int i = 0, Stop = X_S.Length-1+1;i < Stop;i++)
{
if(--AL4.AL4_system.global_activity_counter < 0)
AL4.AL4_system.check_long_operation();
if(X_C.Equals(AL4.AL4_system.Single_symbol(X_S,i)))
{
Result++;
}
}
return Result;
}
/// <summary>
/// Only the first occurrence is replaced; see M_Replace_all for every occurrence.
/// </summary>
public static string M_Replace(string X_S,string X_F,string X_T)
{
string Result = "";
int Pos = 0;
Result = X_S;
Pos = AL4.AL4_system.Find_str(Result,X_F);
if(Pos < 0)
return Result;
Result = AL4.AL4_system.Substring(Result,0,Pos-1)+X_T+AL4.AL4_system.Substring(Result,Pos+X_F.Length,Result.Length-1);
return Result;
}
public static string M_Replace_no_case(string X_S,string X_F,string X_T)
{
string Result = "";
int Pos = 0;
Result = X_S;
// The position is found in lowercased copies but cut from the original text, with X_F.Length as
// the width removed.
Pos = AL4.AL4_system.Find_str(M_Lower(Result),M_Lower(X_F));
if(Pos < 0)
return Result;
Result = AL4.AL4_system.Substring(Result,0,Pos-1)+X_T+AL4.AL4_system.Substring(Result,Pos+X_F.Length,Result.Length-1);
return Result;
}
/// <summary>
/// Replaces occurrences one at a time, with at most Length(X_S) passes. When X_T contains X_F, the
/// search resumes after the inserted text so it is not replaced again: "x" to "xy" on "xx" gives
/// "xyxy". Otherwise the search restarts at 0, so matches created by a replacement are also
/// replaced. Stops early when a pass changes nothing.
/// </summary>
public static string M_Replace_all(string X_S,string X_F,string X_T)
{
string Result = "";
int Pos = 0;
string Before = "";
Result = X_S;
int Max_passes = X_S.Length-1; Max_passes++;
for(int i = 0;i < Max_passes;i++)
{
if(--AL4.AL4_system.global_activity_counter < 0)
AL4.AL4_system.check_long_operation();
Before = Result;
Pos = M_Find_from(Result,Pos,X_F);
if(Pos < 0)
return Result;
Result = AL4.AL4_system.Substring(Result,0,Pos-1)+X_T+AL4.AL4_system.Substring(Result,Pos+X_F.Length,Result.Length-1);
Pos = X_T.Contains(X_F) ? Pos+X_T.Length : 0;
if(Before.Equals(Result))
return Result;
}
return Result;
}
/// <summary>
/// Same loop as M_Replace_all, but searches lowercased copies and splices the original text.
/// </summary>
public static string M_Replace_all_no_case(string X_S,string X_F,string X_T)
{
string Result = "";
int Pos = 0;
string Before = "";
Result = X_S;
int Max_passes = X_S.Length-1; Max_passes++;
for(int i = 0;i < Max_passes;i++)
{
if(--AL4.AL4_system.global_activity_counter < 0)
AL4.AL4_system.check_long_operation();
Before = Result;
Pos = M_Find_from(M_Lower(Result),Pos,M_Lower(X_F));
if(Pos < 0)
return Result;
Result = AL4.AL4_system.Substring(Result,0,Pos-1)+X_T+AL4.AL4_system.Substring(Result,Pos+X_F.Length,Result.Length-1);
Pos = M_Lower(X_T).Contains(M_Lower(X_F)) ? Pos+X_T.Length : 0;
if(Before.Equals(Result))
return Result;
}
return Result;
}
public static string M_Repeat(string X_What,int X_Count)
{
string Result = "";
// A zero or negative count, or an empty X_What, gives "". This also makes the zero padding in
// M_Hex and M_S0 a no-op when the text is already long enough.
if(X_Count*X_What.Length <= 0)
return Result;
Result = M_do_repeat_string(X_What,X_Count);
return Result;
}
public static string M_do_repeat_string(string X_What,int X_Count)
{
string Result = "";
System.Text.StringBuilder Builder = new System.Text.StringBuilder(X_What.Length*X_Count);
for(int i=0;i<X_Count;i++)
Builder.Append(X_What);
Result = Builder.ToString();
return Result;
}
/// <summary>
/// Takes the low 4 bits at a time, maps 0-9 to '0'-'9' and 10-15 to 'A'-'F', and prepends each
/// digit, for at most 20 digits. It then pads with zeros to X_Min characters. For 255 with X_Min 4
/// it gives "FF", then "00FF". Zero with X_Min 0 gives "".
/// </summary>
public static string M_Hex(int X_N,int X_Min)
{
string Result = "";
int Rest = 0;
int Digit = 0;
int Digit_base = 0;
Rest = X_N;
int Stop = 20; Stop++;
for(int i = 1;i < Stop;i++)
{
if(--AL4.AL4_system.global_activity_counter < 0)
AL4.AL4_system.check_long_operation();
if(Rest == 0) break;
Digit = Rest&15;
if(Digit < 10)
{
Digit_base = 48;
}
else
{
Digit = Digit-10;
Digit_base = 65;
}
Result = M_Char(Digit_base+Digit)+Result;
Rest = AL4.AL4_system.ShiftRight(Rest,4);
}
Result = M_Repeat("0",X_Min-Result.Length)+Result;
return Result;
}
/// <summary>
/// Reads hex digits in either case and stops at the first other character, returning the value so
/// far. "1aZ" gives 1*16+10 = 26. An empty string gives 0.
/// </summary>
public static int M_From_hex(string X_S)
{
int Result = 0;
for(int i = 0, Stop = X_S.Length-1+1;i < Stop;i++)
{
if(--AL4.AL4_system.global_activity_counter < 0)
AL4.AL4_system.check_long_operation();
if("0123456789".Contains(AL4.AL4_system.Single_symbol(X_S,i)))
{
Result = Result*16+M_Ord(AL4.AL4_system.Single_symbol(X_S,i))-M_Ord("0");
}
else if("ABCDEF".Contains(M_Upper(AL4.AL4_system.Single_symbol(X_S,i))))
{
Result = Result*16+M_Ord(M_Upper(AL4.AL4_system.Single_symbol(X_S,i)))-M_Ord("A")+10;
}
else
{
return Result;
}
}
return Result;
}
/// <summary>
/// Pads the Str text of X_N with leading zeros to X_Min characters, so (7,3) gives "007". Longer
/// text is left as is.
/// </summary>
public static string M_S0(int X_N,int X_Min)
{
string Result = "";
Result = AL4.AL4_system.Str(X_N);
Result = M_Repeat("0",X_Min-Result.Length)+Result;
return Result;
}
public static byte M_Inner_encoding()
{
byte Result = 0;
Result = C_NATIVE_String_functions.M_Get_inner_encoding();
return Result;
}
public static bool M_Encoding_supported(byte X_E)
{
bool Result = false;
Result = C_NATIVE_String_functions.M_Is_encoding_supported(X_E);
return Result;
}
public static string M_Bytes_to_ascii(AL4.ArrayByte X_B)
{
string Result = "";
byte[] Bytes = new byte[X_B.Count];
X_B.ToBytes(Bytes,0,X_B.Count);
// Decodes with Encoding.Default, so the result depends on the runtime's default encoding, not on
// the ASCII encoding.
Result = System.Text.Encoding.Default.GetString(Bytes);
return Result;
}
public static string M_Bytes_to_utf8(AL4.ArrayByte X_B)
{
string Result = "";
byte[] Bytes = new byte[X_B.Count];
X_B.ToBytes(Bytes,0,X_B.Count);
Result = System.Text.Encoding.UTF8.GetString(Bytes);
return Result;
}
public static string M_Bytes_to_utf7(AL4.ArrayByte X_B)
{
string Result = "";
byte[] Bytes = new byte[X_B.Count];
X_B.ToBytes(Bytes,0,X_B.Count);
Result = System.Text.Encoding.UTF7.GetString(Bytes);
return Result;
}
public static string M_Bytes_to_utf16(AL4.ArrayByte X_B)
{
string Result = "";
byte[] Bytes = new byte[X_B.Count];
X_B.ToBytes(Bytes,0,X_B.Count);
Result = System.Text.Encoding.Unicode.GetString(Bytes);
return Result;
}
public static string M_Bytes_to_utf16_big(AL4.ArrayByte X_B)
{
string Result = "";
byte[] Bytes = new byte[X_B.Count];
X_B.ToBytes(Bytes,0,X_B.Count);
Result = System.Text.Encoding.BigEndianUnicode.GetString(Bytes);
return Result;
}
public static string M_Bytes_to_utf32(AL4.ArrayByte X_B)
{
string Result = "";
byte[] Bytes = new byte[X_B.Count];
X_B.ToBytes(Bytes,0,X_B.Count);
Result = System.Text.Encoding.UTF32.GetString(Bytes);
return Result;
}
public static string M_Bytes_to_utf32_big(AL4.ArrayByte X_B)
{
string Result = "";
byte[] Bytes = new byte[X_B.Count];
X_B.ToBytes(Bytes,0,X_B.Count);
// Reverses each full 4-byte group to turn big-endian UTF-32 into the little-endian form that
// Encoding.UTF32 reads. Any bytes beyond the last full group are left in place.
for(int i = 0, Stop = Bytes.Length-4+1;i < Stop;i+=4)
{
byte B1 = Bytes[i];
byte B2 = Bytes[i+1];
byte B3 = Bytes[i+2];
byte B4 = Bytes[i+3];
Bytes[i] = B4;
Bytes[i+1] = B3;
Bytes[i+2] = B2;
Bytes[i+3] = B1;
}
Result = System.Text.Encoding.UTF32.GetString(Bytes);
return Result;
}
public static void M_Bytes_from_default(AL4.ArrayByte X_D,string X_S)
{
C_NATIVE_String_functions.M_Get_bytes_from_default(X_D,X_S);
}
public static void M_Bytes_from_ascii(AL4.ArrayByte X_D,string X_S)
{
X_D.Clear();
// X_D must actually be a DynAByte, since the cast below throws otherwise. Capacity is set to the
// byte count before the bytes are added one by one. The same holds for each M_Bytes_from method
// below.
byte[] Bytes = System.Text.Encoding.ASCII.GetBytes(X_S);
((AL4.DynAByte)X_D).Capacity = Bytes.Length;
for(int i=0;i<Bytes.Length;i++)
{
X_D.Add(Bytes[i]);
}
}
public static void M_Bytes_from_utf8(AL4.ArrayByte X_D,string X_S)
{
X_D.Clear();
byte[] Bytes = System.Text.Encoding.UTF8.GetBytes(X_S);
((AL4.DynAByte)X_D).Capacity = Bytes.Length;
for(int i=0;i<Bytes.Length;i++)
{
X_D.Add(Bytes[i]);
}
}
public static void M_Bytes_from_utf7(AL4.ArrayByte X_D,string X_S)
{
X_D.Clear();
byte[] Bytes = System.Text.Encoding.UTF7.GetBytes(X_S);
((AL4.DynAByte)X_D).Capacity = Bytes.Length;
for(int i=0;i<Bytes.Length;i++)
{
X_D.Add(Bytes[i]);
}
}
public static void M_Bytes_from_utf16(AL4.ArrayByte X_D,string X_S)
{
X_D.Clear();
byte[] Bytes = System.Text.Encoding.Unicode.GetBytes(X_S);
((AL4.DynAByte)X_D).Capacity = Bytes.Length;
for(int i=0;i<Bytes.Length;i++)
{
X_D.Add(Bytes[i]);
}
}
public static void M_Bytes_from_utf16_big_endian(AL4.ArrayByte X_D,string X_S)
{
X_D.Clear();
byte[] Bytes = System.Text.Encoding.BigEndianUnicode.GetBytes(X_S);
((AL4.DynAByte)X_D).Capacity = Bytes.Length;
for(int i=0;i<Bytes.Length;i++)
{
X_D.Add(Bytes[i]);
}
}
public static void M_Bytes_from_utf32(AL4.ArrayByte X_D,string X_S)
{
X_D.Clear();
byte[] Bytes = System.Text.Encoding.UTF32.GetBytes(X_S);
((AL4.DynAByte)X_D).Capacity = Bytes.Length;
for(int i=0;i<Bytes.Length;i++)
{
X_D.Add(Bytes[i]);
}
}
public static void M_Bytes_from_utf32_big_endian(AL4.ArrayByte X_D,string X_S)
{
X_D.Clear();
byte[] Bytes = System.Text.Encoding.UTF32.GetBytes(X_S);
// UTF32.GetBytes yields little-endian groups of 4 bytes; each is reversed in place to give
// big-endian output.
for(int i=0;i<Bytes.Length;i+=4)
{
byte B1 = Bytes[i];
byte B2 = Bytes[i+1];
byte B3 = Bytes[i+2];
byte B4 = Bytes[i+3];
Bytes[i] = B4;
Bytes[i+1] = B3;
Bytes[i+2] = B2;
Bytes[i+3] = B1;
}
((AL4.DynAByte)X_D).Capacity = Bytes.Length;
for(int j=0;j<Bytes.Length;j++)
{
X_D.Add(Bytes[j]);
}
}
public static void M_Unicode16_to_Ansi(string X_U,AL4.ArrayByte X_A)
{
AL4.NATIVE_String_functions.Do_unicode16_to_ansi(X_U,X_A);
}
/// <summary>
/// Uses a two-slot array: slot 0 holds the input and slot 1 receives the converted text from
/// M_do_Oem_to_string. Empty input returns "" without conversion. Only the outermost call turns
/// out-of-memory into "".
/// </summary>
public static string M_Oem_to_string(string X_Oem)
{
string Result = "";
AL4.DynAStr Pair = new AL4.DynAStr();
try
{
if("".Equals(X_Oem))
return Result;
Pair.Add(X_Oem);
Pair.Add(X_Oem);
M_do_Oem_to_string(Pair);
Result = Pair[1];
return Result;
}
catch(System.OutOfMemoryException Ex)
{
AL4.AL4_system.Any_exception(Ex);
if(AL4.AL4_system.Recursion_counter>1)
 throw;
return "";
}
finally
{
Pair.Clear();
}
}
public static void M_do_Oem_to_string(AL4.ArrayStr X_S)
{
X_S[1] = AL4.NATIVE_String_functions.Do_oem_to_string(X_S[0]);
}
}
/// <summary>
/// Method table for the NONE and dummy objects; its Erase is empty, so erasing those shared objects
/// does nothing.
/// </summary>
public class Noneclass_C_String_functions : Methods_C_String_functions
{
public Noneclass_C_String_functions(C_String_functions obj_this):base(obj_this){}
public override void Erase(){}
}
}
