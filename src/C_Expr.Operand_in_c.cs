/*
 * Parses one operand of an expression at the parser's current position and returns a C_Expr node
 * for it. It skips spaces, peeks at the next character and dispatches: a parenthesised expression,
 * unary -, +, ! or ~, numbers, string constants, quoted enum items, type references in braces,
 * arrays, '*', '$' defined names, or, by default, an identifier. An identifier is tried in this
 * order: underscore-prefixed localizable text, SQL keywords, variables, BASE and class functions,
 * system constants, class constants, then traditional system functions. Unary branches re-enter
 * the parser through M_obtain_operand1 and M_Chain_operations. The current function's
 * F_Level_operand is raised for the call and restored afterwards, so nested calls see a deeper
 * level.
 */
using AL4;
using System;
using System.Linq;

namespace AL4_project
{
	public partial class C_Expr : AL4_object {

	/// <summary>
	/// Reads one operand, with X_C as the type whose names are searched. Inside a '{type}.'
	/// reference, X_C is that type. Returns a none expression if an out-of-memory or recursion
	/// error reaches the outermost counted call, or if the default branch finds nothing.
	/// </summary>
	public static Ref_obj M_obtain_operand_in_c(Ref_obj X_Parse, Ref_obj X_C)
	{

// The depth check runs before the try, so an overflow thrown here skips this method's own catch
// and finally and leaves Recursion_counter unchanged.
if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) { throw new TooDeepRecursionException(); } AL4_system.Recursion_counter++;

		// Result starts as the none expression. Unlike the locals below, it is not released in the
		// outer finally, so it can be handed back to the caller.
		Ref_obj Result = C_Expr.NoneObj_C_Expr.hard_link; 

// Every reference local starts as the none object of its type, so each one has a value when the
// outer finally calls Ref_dec_hard on it, whichever branch ran.
Ref_obj VAR__obtain_operand_in_c__Var_k__1 = C_Fun.NoneObj_C_Fun.hard_link;
int VAR__obtain_operand_in_c__Var_pos__1 = (int) (0);
Ref_obj VAR__obtain_operand_in_c__Var_fun1__1 = C_Fun.NoneObj_C_Fun.hard_link;
Ref_obj VAR__obtain_operand_in_c__Var_operand1__1 = C_Expr.NoneObj_C_Expr.hard_link;
bool VAR__obtain_operand_in_c__Var_wrong_type__1 = false;
Ref_obj VAR__obtain_operand_in_c__Var_rq__1 = C_Expr.NoneObj_C_Expr.hard_link;
Ref_obj VAR__obtain_operand_in_c__Var_inner__1 = C_Expr.NoneObj_C_Expr.hard_link;
string VAR__obtain_operand_in_c__Var_nc__1 = "";
Ref_obj VAR__obtain_operand_in_c__Var_t__1 = C_Type.NoneObj_C_Type.hard_link;
bool VAR__obtain_operand_in_c__Var_imported__1 = false;
int VAR__obtain_operand_in_c__Var_i1__1 = (int) (0);
Ref_obj VAR__obtain_operand_in_c__Var_v__1 = C_Var.NoneObj_C_Var.hard_link;
string VAR__obtain_operand_in_c__Var_arg__1 = "";
int VAR__obtain_operand_in_c__Var_ind__1 = (int) (0);
string VAR__obtain_operand_in_c__Var_id__1 = "";
bool VAR__obtain_operand_in_c__Var_is_base__1 = false;
Ref_obj VAR__obtain_operand_in_c__Var_v2__1 = C_Var.NoneObj_C_Var.hard_link;
Ref_obj VAR__obtain_operand_in_c__Var_th__1 = C_Expr.NoneObj_C_Expr.hard_link;
Ref_obj VAR__obtain_operand_in_c__Var_f2__1 = C_Fun.NoneObj_C_Fun.hard_link;
int VAR__obtain_operand_in_c__Var_i2__1 = (int) (0);
// Scratch values for the two-step dispatch: 42 holds the saved operand level, 43 the peeked
// character, 44 the category number and 45 its copy for the second switch.
int VAR____ChoiceVar__42;
string VAR____ChoiceVar__43;
int VAR____ChoiceVar__44;
int VAR____ChoiceVar__45;
try
{
 // k is the function being compiled. The next line dereferences it directly, so a current function
 // must exist here.
 Object_assign_hard(ref VAR__obtain_operand_in_c__Var_k__1, ((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj);
// The level is saved before the inner try, so its finally can restore it on every return and on
// exceptions.
VAR____ChoiceVar__42 = (((C_Fun) VAR__obtain_operand_in_c__Var_k__1.Obj).F_Level_operand);
try
{
(((C_Fun) VAR__obtain_operand_in_c__Var_k__1.Obj.write).F_Level_operand) = (((C_Fun) VAR__obtain_operand_in_c__Var_k__1.Obj).F_Level_operand + 1);
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Skip_sp();
// pos marks where the operand starts. Error branches rewind here so M_Next20 quotes the operand's
// text, and variable and constant nodes store it as F_At_pos.
VAR__obtain_operand_in_c__Var_pos__1 = ((C_Parser) X_Parse.Obj).F_Pos;
// The character is only peeked. Branches that need to consume it call M_Skip_char themselves.
VAR____ChoiceVar__43 = (((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Next_char();
// -1 means no listed character matched, which selects the identifier branch.
VAR____ChoiceVar__44 = -1;
// Appending '\0' before taking [0] keeps an empty string from failing. For "" the switch sees
// '\0', matches no case and leaves -1. Each case also compares the whole string, so a longer
// string whose first character matches still yields -1.
switch ((VAR____ChoiceVar__43 + '\0')[0])
{
case '(':
if (VAR____ChoiceVar__43 == "(")
{
 VAR____ChoiceVar__44 = 0;
}
break;
case '-':
if (VAR____ChoiceVar__43 == "-")
{
 VAR____ChoiceVar__44 = 1;
}
break;
case '+':
if (VAR____ChoiceVar__43 == "+")
{
 VAR____ChoiceVar__44 = 2;
}
break;
case '!':
if (VAR____ChoiceVar__43 == "!")
{
 VAR____ChoiceVar__44 = 3;
}
break;
case '~':
if (VAR____ChoiceVar__43 == "~")
{
 VAR____ChoiceVar__44 = 4;
}
break;
// All ten digits share category 5, the numeric constant branch.
case '0':
if (VAR____ChoiceVar__43 == "0")
{
 VAR____ChoiceVar__44 = 5;
}
break;
case '1':
if (VAR____ChoiceVar__43 == "1")
{
 VAR____ChoiceVar__44 = 5;
}
break;
case '2':
if (VAR____ChoiceVar__43 == "2")
{
 VAR____ChoiceVar__44 = 5;
}
break;
case '3':
if (VAR____ChoiceVar__43 == "3")
{
 VAR____ChoiceVar__44 = 5;
}
break;
case '4':
if (VAR____ChoiceVar__43 == "4")
{
 VAR____ChoiceVar__44 = 5;
}
break;
case '5':
if (VAR____ChoiceVar__43 == "5")
{
 VAR____ChoiceVar__44 = 5;
}
break;
case '6':
if (VAR____ChoiceVar__43 == "6")
{
 VAR____ChoiceVar__44 = 5;
}
break;
case '7':
if (VAR____ChoiceVar__43 == "7")
{
 VAR____ChoiceVar__44 = 5;
}
break;
case '8':
if (VAR____ChoiceVar__43 == "8")
{
 VAR____ChoiceVar__44 = 5;
}
break;
case '9':
if (VAR____ChoiceVar__43 == "9")
{
 VAR____ChoiceVar__44 = 5;
}
break;
// A double quote, '#' and '@' share category 6. All three are read by M_String_const.
case '"':
if (VAR____ChoiceVar__43 == (""+'"'))
{
 VAR____ChoiceVar__44 = 6;
}
break;
case '#':
if (VAR____ChoiceVar__43 == "#")
{
 VAR____ChoiceVar__44 = 6;
}
break;
case '@':
if (VAR____ChoiceVar__43 == "@")
{
 VAR____ChoiceVar__44 = 6;
}
break;
case '\'':
if (VAR____ChoiceVar__43 == (""+'\''))
{
 VAR____ChoiceVar__44 = 7;
}
break;
case '{':
if (VAR____ChoiceVar__43 == "{")
{
 VAR____ChoiceVar__44 = 8;
}
break;
case '[':
if (VAR____ChoiceVar__43 == "[")
{
 VAR____ChoiceVar__44 = 9;
}
break;
case '*':
if (VAR____ChoiceVar__43 == "*")
{
 VAR____ChoiceVar__44 = 10;
}
break;
case '$':
if (VAR____ChoiceVar__43 == "$")
{
 VAR____ChoiceVar__44 = 11;
}
break;
}
VAR____ChoiceVar__45 = (VAR____ChoiceVar__44);
switch (VAR____ChoiceVar__45)
{
// '(' is consumed, then a complete expression is parsed and the closing ')' is required.
case 0:
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Skip_char();
Object_assign_hard_noincref(ref Result, (((C_Expr) M_Recognize(X_Parse).Obj)));
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Wait((""+')'));
return Result;
// Unary minus. The operand after '-' is parsed with its chained operations, and each intermediate
// node is recorded in the current function's F_All_expr.
case 1:
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Skip_char();
Object_assign_hard_noincref(ref Result, (((C_Expr) M_obtain_operand1(X_Parse).Obj)));
((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(Result);
Object_assign_hard_noincref(ref Result, (((C_Expr) (((C_Expr) Result.Obj).Do as Methods_C_Expr).M_Chain_operations(X_Parse, false).Obj)));
((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(Result);
// For type kinds 5 and 7 an operator function with code 1 is looked up. A kind outside {1, 2, 5,
// 7}, or a 5/7 kind with no operator found, sets wrong_type.
if (AL4_system.ArrayContains(new byte[] { 5, 7 }, ((C_Type) (((C_Expr) Result.Obj).Do as Methods_C_Expr).M_Type_expr().Obj).F_Kind))
{
 // When an operator is found, its reference and usage counts grow and the caller is noted through
 // M_Calls_fun. The operand is then passed as the only item of an operation-2 node, which links
 // the function weakly.
 Object_assign_hard(ref VAR__obtain_operand_in_c__Var_fun1__1, (((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj).Do as Methods_C_Fun).M_Search_operator(1, Result, NoneObj_C_Expr.hard_link).Obj);
if (!(AL4_system.Is_none(VAR__obtain_operand_in_c__Var_fun1__1)))
{
 (((C_Fun) VAR__obtain_operand_in_c__Var_fun1__1.Obj.write).F_Count_ref) = (((C_Fun) VAR__obtain_operand_in_c__Var_fun1__1.Obj).F_Count_ref + 1);
(((C_Fun) VAR__obtain_operand_in_c__Var_fun1__1.Obj.write).F_Usage_count) = (((C_Fun) VAR__obtain_operand_in_c__Var_fun1__1.Obj).F_Usage_count + 1);
(((C_Fun) (((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj)).Do as Methods_C_Fun).M_Calls_fun(VAR__obtain_operand_in_c__Var_fun1__1);
Object_assign_hard(ref VAR__obtain_operand_in_c__Var_operand1__1, Result.Obj);
(((C_Expr) VAR__obtain_operand_in_c__Var_operand1__1.Obj.write).F_Is_param) = (true);
((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_All_expr.Add(VAR__obtain_operand_in_c__Var_operand1__1);
// The call node replaces Result. The operand survives through F_Items_ and the operand1 local.
Object_assign_hard(ref Result, (((C_Expr) New().Obj)));
(((C_Expr) Result.Obj.write).F_Operation) = (2);
Object_assign_weak(ref ((C_Expr) Result.Obj.write).F_Fun_, VAR__obtain_operand_in_c__Var_fun1__1.Obj);
((C_Expr) Result.Obj.write).F_Items_.Add(VAR__obtain_operand_in_c__Var_operand1__1);
((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(Result);
return Result;
}
 // Reached only when a kind 5 or 7 had no matching operator.
 VAR__obtain_operand_in_c__Var_wrong_type__1 = true;
}
else if (!AL4_system.ArrayContains(new byte[] { 1, 2 }, ((C_Type) (((C_Expr) Result.Obj).Do as Methods_C_Expr).M_Type_expr().Obj).F_Kind))
{
 VAR__obtain_operand_in_c__Var_wrong_type__1 = true;
}
if (VAR__obtain_operand_in_c__Var_wrong_type__1)
{
 // The parser position is saved, set back to the operand start for the message, and restored in
 // finally. Parsing therefore continues after the operand even though the message shows its start.
 VAR__obtain_operand_in_c__Var_i1__1 = (((C_Parser) X_Parse.Obj).F_Pos);
try
{
((C_Parser) X_Parse.Obj.write).F_Pos = (VAR__obtain_operand_in_c__Var_pos__1);
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Err(AL4_system.Localize_str[15 + First_localize_item] + " " + C_Type.Names_E_kind_type[(int)((C_Type) (((C_Expr) Result.Obj).Do as Methods_C_Expr).M_Type_expr().Obj).F_Kind] + ": " + (((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Next20());
}
finally
{
((C_Parser) X_Parse.Obj.write).F_Pos = (VAR__obtain_operand_in_c__Var_i1__1);
}
}
// Wraps the operand in an operation-15 node that links it through a weak F_Arg1_. This happens
// after any error report as well.
Object_assign_hard(ref VAR__obtain_operand_in_c__Var_rq__1, Result.Obj);
Object_assign_hard(ref Result, (((C_Expr) New().Obj)));
(((C_Expr) Result.Obj.write).F_Operation) = (15);
Object_assign_weak(ref ((C_Expr) Result.Obj.write).F_Arg1_, VAR__obtain_operand_in_c__Var_rq__1.Obj);
((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(Result);
return Result;
// Unary plus accepts only kinds 1 and 2 and returns the operand itself, with no wrapper node.
case 2:
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Skip_char();
Object_assign_hard_noincref(ref Result, (((C_Expr) M_obtain_operand1(X_Parse).Obj)));
((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(Result);
Object_assign_hard_noincref(ref Result, (((C_Expr) (((C_Expr) Result.Obj).Do as Methods_C_Expr).M_Chain_operations(X_Parse, false).Obj)));
if (!AL4_system.ArrayContains(new byte[] { 1, 2 }, ((C_Type) (((C_Expr) Result.Obj).Do as Methods_C_Expr).M_Type_expr().Obj).F_Kind))
{
 VAR__obtain_operand_in_c__Var_i1__1 = (((C_Parser) X_Parse.Obj).F_Pos);
try
{
((C_Parser) X_Parse.Obj.write).F_Pos = (VAR__obtain_operand_in_c__Var_pos__1);
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Err(AL4_system.Localize_str[16 + First_localize_item] + ": " + (((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Next20());
}
finally
{
((C_Parser) X_Parse.Obj.write).F_Pos = (VAR__obtain_operand_in_c__Var_i1__1);
}
}
return Result;
// '!' requires an operand whose type is not none and has kind 0. The Is_none test comes first so
// F_Kind is never read from a none type.
case 3:
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Skip_char();
Object_assign_hard_noincref(ref Result, (((C_Expr) M_obtain_operand1(X_Parse).Obj)));
((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(Result);
Object_assign_hard_noincref(ref Result, (((C_Expr) (((C_Expr) Result.Obj).Do as Methods_C_Expr).M_Chain_operations(X_Parse, false).Obj)));
((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(Result);
if ((!(AL4_system.Is_none((((C_Expr) Result.Obj).Do as Methods_C_Expr).M_Type_expr()))) && (((C_Type) (((C_Expr) Result.Obj).Do as Methods_C_Expr).M_Type_expr().Obj).F_Kind == 0))
{
 // On success the operand is wrapped in an operation-14 node. On failure the unwrapped operand is
 // returned after the error.
 Object_assign_hard(ref VAR__obtain_operand_in_c__Var_inner__1, Result.Obj);
Object_assign_hard(ref Result, (((C_Expr) New().Obj)));
(((C_Expr) Result.Obj.write).F_Operation) = (14);
Object_assign_weak(ref ((C_Expr) Result.Obj.write).F_Arg1_, VAR__obtain_operand_in_c__Var_inner__1.Obj);
((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(Result);
}
else {
 VAR__obtain_operand_in_c__Var_i1__1 = (((C_Parser) X_Parse.Obj).F_Pos);
try
{
((C_Parser) X_Parse.Obj.write).F_Pos = (VAR__obtain_operand_in_c__Var_pos__1);
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Err(AL4_system.Localize_str[17 + First_localize_item] + ": " + (((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Next20());
}
finally
{
((C_Parser) X_Parse.Obj.write).F_Pos = (VAR__obtain_operand_in_c__Var_i1__1);
}
}
return Result;
// '~' accepts kinds 1 and 6. On success it calls M_Detect(3) on the current class.
case 4:
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Skip_char();
Object_assign_hard_noincref(ref Result, (((C_Expr) M_obtain_operand1(X_Parse).Obj)));
((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(Result);
Object_assign_hard_noincref(ref Result, (((C_Expr) (((C_Expr) Result.Obj).Do as Methods_C_Expr).M_Chain_operations(X_Parse, false).Obj)));
((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(Result);
if (AL4_system.ArrayContains(new byte[] { 1, 6 }, ((C_Type) (((C_Expr) Result.Obj).Do as Methods_C_Expr).M_Type_expr().Obj).F_Kind))
{
(((C_Type) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_class.Obj).Do as Methods_C_Type).M_Detect((int) (3));
}
else {
 VAR__obtain_operand_in_c__Var_i1__1 = (((C_Parser) X_Parse.Obj).F_Pos);
try
{
((C_Parser) X_Parse.Obj.write).F_Pos = (VAR__obtain_operand_in_c__Var_pos__1);
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Err(AL4_system.Localize_str[18 + First_localize_item] + ": " + (((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Next20());
}
finally
{
((C_Parser) X_Parse.Obj.write).F_Pos = (VAR__obtain_operand_in_c__Var_i1__1);
}
}
// Unlike '!', the operation-13 wrapper is built whether or not the kind check failed.
Object_assign_hard(ref VAR__obtain_operand_in_c__Var_inner__1, Result.Obj);
Object_assign_hard(ref Result, (((C_Expr) New().Obj)));
(((C_Expr) Result.Obj.write).F_Operation) = (13);
Object_assign_weak(ref ((C_Expr) Result.Obj.write).F_Arg1_, VAR__obtain_operand_in_c__Var_inner__1.Obj);
((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(Result);
return Result;
case 5:
Object_assign_hard_noincref(ref Result, (((C_Expr) M_obtain_num_const(X_Parse).Obj)));
return Result;
// String constant: a new constant C_Var of the compiler's string type gets its text from
// M_String_const(false) and is then finished by CONSTRUCT. The node's line and position are taken
// before the string is read.
case 6:
Object_assign_hard(ref Result, (((C_Expr) New().Obj)));
(((C_Expr) Result.Obj.write).F_Operation) = (11);
(((C_Expr) Result.Obj.write).F_At_line) = (((C_Parser) X_Parse.Obj).F_Line);
(((C_Expr) Result.Obj.write).F_At_pos) = (((C_Parser) X_Parse.Obj).F_Pos);
Object_assign_hard(ref ((C_Expr) Result.Obj.write).F_Var_arg, (((C_Var) C_Var.New().Obj)));
(((C_Var) ((C_Expr) Result.Obj).F_Var_arg.Obj.write).F_Is_const) = (true);
(((C_Var) ((C_Expr) Result.Obj).F_Var_arg.Obj.write).F_Line) = (((C_Parser) X_Parse.Obj).F_Line);
Object_assign_weak(ref ((C_Var) ((C_Expr) Result.Obj).F_Var_arg.Obj.write).F_Type_, (((C_Compiler) M_comp(X_Parse).Obj).F_TYPE_STR.Obj));
(((C_Var) ((C_Expr) Result.Obj).F_Var_arg.Obj.write).F_Str_c) = (((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_String_const(false);
(((C_Var) ((C_Expr) Result.Obj).F_Var_arg.Obj).Do as Methods_C_Var).CONSTRUCT();
return Result;
// A quoted enum item with no named type is resolved against the compiler's F_Enumeration_wait
// type.
case 7:
Object_assign_hard_noincref(ref Result, (((C_Expr) M_obtain_enum_item(X_Parse, ((C_Compiler)M_comp(X_Parse).Obj).F_Enumeration_wait).Obj)));
return Result;
case 8:
// M_Scan_type returns the type name text. It is looked up in X_C, and M_Can_be_imported is then
// called for the current class with that type and name.
VAR__obtain_operand_in_c__Var_nc__1 = (((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Scan_type();
Object_assign_hard(ref VAR__obtain_operand_in_c__Var_t__1, (((C_Type) X_C.Obj).Do as Methods_C_Type).M_Find_type(VAR__obtain_operand_in_c__Var_nc__1).Obj);
(((C_Type) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_class.Obj).Do as Methods_C_Type).M_Can_be_imported(VAR__obtain_operand_in_c__Var_t__1, VAR__obtain_operand_in_c__Var_nc__1);
// A kind-5 type, reached while X_C is not the current class, must be followed by '.'. The rest is
// parsed by a recursive call with that type as the new search scope. For example, in '{A}.{B}.x'
// each step narrows the scope.
if ((AL4_system.ArrayContains(new byte[] { 5 }, ((C_Type)VAR__obtain_operand_in_c__Var_t__1.Obj).F_Kind)) && ((object)X_C.Obj != (object)((C_Compiler) M_comp(X_Parse).Obj).F_Current_class.Obj))
{
 (((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Wait((""+'.'));
VAR__obtain_operand_in_c__Var_imported__1 = true;
Object_assign_hard_noincref(ref Result, (((C_Expr) M_obtain_operand_in_c(X_Parse, VAR__obtain_operand_in_c__Var_t__1).Obj)));
return Result;
}
// This error applies only when searching the current class itself, the type is listed in its
// F_Structure_fields_need_q, and the name does not already contain the "}.{" qualified form.
if ((((C_Type)X_C.Obj).F_Structure_fields_need_q.Contains(VAR__obtain_operand_in_c__Var_t__1)) && ((object)X_C.Obj == (object)((C_Compiler) M_comp(X_Parse).Obj).F_Current_class.Obj) && (!VAR__obtain_operand_in_c__Var_imported__1) && (!VAR__obtain_operand_in_c__Var_nc__1.Contains("}.{")))
{
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Err(AL4_system.Localize_str[19 + First_localize_item] + " " + VAR__obtain_operand_in_c__Var_nc__1 + " " + AL4_system.Localize_str[20 + First_localize_item]);
}
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Skip_sp();
// A '.' after the type selects a member. Without it, the type reference means creating a new
// object.
if (".".Equals((((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Next_char()))
{
 VAR__obtain_operand_in_c__Var_i1__1 = (((C_Parser) X_Parse.Obj).F_Pos);
 (((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Skip_char();
// A '.' at the end of a line is not a member access. The position goes back before the '.', and
// the type is treated as a new-object expression.
if ((((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_End_of_line())
{
 ((C_Parser) X_Parse.Obj.write).F_Pos = (VAR__obtain_operand_in_c__Var_i1__1);
Object_assign_hard_noincref(ref Result, (((C_Expr) M_Obtain_new(X_Parse, VAR__obtain_operand_in_c__Var_t__1, false).Obj)));
return Result;
}
 (((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Skip_sp();
// '{T}.' followed by a quote is an enum item of T.
if ("'".Equals((((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Next_char()))
{
 Object_assign_hard_noincref(ref Result, (((C_Expr) M_obtain_enum_item(X_Parse, VAR__obtain_operand_in_c__Var_t__1).Obj)));
return Result;
}
 // i1 is reset to the start of the member name, so a failed constant lookup can rewind and let
 // M_obtain_static_fun read the same identifier again.
 VAR__obtain_operand_in_c__Var_i1__1 = (((C_Parser) X_Parse.Obj).F_Pos);
 // The identifier is tried first as a constant of T, with flag false. A hit becomes an
 // operation-11 node that holds the constant variable.
 Object_assign_hard(ref VAR__obtain_operand_in_c__Var_v__1, (((C_Type) VAR__obtain_operand_in_c__Var_t__1.Obj).Do as Methods_C_Type).M_Search_const((((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Ident(), false).Obj);
if (!(AL4_system.Is_none(VAR__obtain_operand_in_c__Var_v__1)))
{
 Object_assign_hard(ref Result, (((C_Expr) New().Obj)));
(((C_Expr) Result.Obj.write).F_Operation) = (11);
Object_assign_hard(ref ((C_Expr) Result.Obj.write).F_Var_arg, VAR__obtain_operand_in_c__Var_v__1.Obj);
((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(Result);
return Result;
}
 ((C_Parser) X_Parse.Obj.write).F_Pos = (VAR__obtain_operand_in_c__Var_i1__1);
Object_assign_hard_noincref(ref Result, (((C_Expr) M_obtain_static_fun(X_Parse, VAR__obtain_operand_in_c__Var_t__1).Obj)));
return Result;
}
 // With no '.', the braces name a type to instantiate.
 Object_assign_hard_noincref(ref Result, (((C_Expr) M_Obtain_new(X_Parse, VAR__obtain_operand_in_c__Var_t__1, false).Obj)));
return Result;
case 9:
Object_assign_hard_noincref(ref Result, (((C_Expr) M_obtain_array(X_Parse).Obj)));
return Result;
case 10:
Object_assign_hard_noincref(ref Result, (((C_Expr) M_obtain_index_last(X_Parse).Obj)));
return Result;
// '$' plus an identifier looks up a defined name, stored with its leading '$'. For example,
// '$DEBUG' is searched as "$DEBUG" in F_Defined_name.
case 11:
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Skip_char();
VAR__obtain_operand_in_c__Var_arg__1 = "$"+(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Ident();
// An unknown name only warns. The value is still fetched with index -1 and turned into a string
// node.
VAR__obtain_operand_in_c__Var_ind__1 = (((C_Compiler)M_comp(X_Parse).Obj).F_Defined_name.IndexOf(VAR__obtain_operand_in_c__Var_arg__1));
if (VAR__obtain_operand_in_c__Var_ind__1 < 0)
{
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Warn(AL4_system.Localize_str[21 + First_localize_item] + " " + VAR__obtain_operand_in_c__Var_arg__1 + " " + AL4_system.Localize_str[22 + First_localize_item]);
}
 Object_assign_hard_noincref(ref Result, (((C_Expr) M_New_str(X_Parse, ((C_Compiler)M_comp(X_Parse).Obj).F_Defined_value.get_str(VAR__obtain_operand_in_c__Var_ind__1)).Obj)));
return Result;
// Any other start is read as an identifier, and the checks below run in a fixed priority order.
default:
VAR__obtain_operand_in_c__Var_id__1 = (((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Ident();
// One leading underscore, such as '_x', marks a localizable string: '(' expression ')' follows,
// and the name after the underscore is passed on. A double underscore, such as '__x', skips this
// branch.
if (("_".Equals(AL4_system.Single_symbol(VAR__obtain_operand_in_c__Var_id__1, 0))) && (!"_".Equals(AL4_system.Single_symbol(VAR__obtain_operand_in_c__Var_id__1, 1))))
{
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Wait("(");
Object_assign_hard_noincref(ref Result, (((C_Expr) M_Recognize_typed(X_Parse, 3).Obj)));
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Wait((""+')'));
 M_make_localizable(Result, AL4_system.Substring(VAR__obtain_operand_in_c__Var_id__1, 1, ((VAR__obtain_operand_in_c__Var_id__1.Length)- 1)), X_Parse);
return Result;
}
// Only these exact uppercase words start an SQL expression, handled by C_Table.
if (AL4_system.ArrayContains(new string[] { "SELECT", "INSERT", "UPDATE", "DELETE" }, VAR__obtain_operand_in_c__Var_id__1))
{
 Object_assign_hard_noincref(ref Result, (((C_Expr) C_Table.M_Recognize_SQL(VAR__obtain_operand_in_c__Var_id__1, X_Parse).Obj)));
return Result;
}
 // BASE skips the variable search and goes straight to the ancestor-function path below.
 VAR__obtain_operand_in_c__Var_is_base__1 = "BASE".Equals(VAR__obtain_operand_in_c__Var_id__1);
if ((!VAR__obtain_operand_in_c__Var_is_base__1) && (!AL4_system.Is_none(VAR__obtain_operand_in_c__Var_k__1)))
{
 // Case-sensitive variable search unless the parser is in case-insensitive mode.
 Object_assign_hard(ref VAR__obtain_operand_in_c__Var_v2__1, (((C_Fun) VAR__obtain_operand_in_c__Var_k__1.Obj).Do as Methods_C_Fun).M_Search_var(VAR__obtain_operand_in_c__Var_id__1, !((C_Parser) X_Parse.Obj).F_Case_insensitive).Obj);
}
 if (!AL4_system.Is_none(VAR__obtain_operand_in_c__Var_v2__1))
{
 // An array variable needs a following '[' unless the parser allows omitting brackets.
 if ((((C_Var)VAR__obtain_operand_in_c__Var_v2__1.Obj).F_Is_array) && (!(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Next_symbol("[")) && (!((C_Parser) X_Parse.Obj).F_Allow_omit_array_brackets))
{
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Err(AL4_system.Localize_str[23 + First_localize_item]);
}
 // A variable counts as written only when the function is compiling a left side and this operand
 // is at level 1, meaning the level was 0 before this call. A variable met at a deeper level, such
 // as inside parentheses on the left side, counts as read.
 if ((((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Left_side) && (((C_Fun) VAR__obtain_operand_in_c__Var_k__1.Obj).F_Level_operand == 1))
{
 (((C_Var) VAR__obtain_operand_in_c__Var_v2__1.Obj.write).F_Used_for_w) = (true);
}
else {
 (((C_Var) VAR__obtain_operand_in_c__Var_v2__1.Obj.write).F_Used_for_r) = (true);
}
(((C_Var) VAR__obtain_operand_in_c__Var_v2__1.Obj.write).F_Count_ref) = (((C_Var) VAR__obtain_operand_in_c__Var_v2__1.Obj).F_Count_ref + 1);
(((C_Var) VAR__obtain_operand_in_c__Var_v2__1.Obj).Do as Methods_C_Var).M_Provide_traps();
 // Variables declared in debug code may be used only while the function is compiling debug code.
 if ((((C_Var)VAR__obtain_operand_in_c__Var_v2__1.Obj).F_Declared_in_debug) && (!(((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Compiling_debug)))
{
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Err(AL4_system.Localize_str[24 + First_localize_item] + " " + (((C_Var) VAR__obtain_operand_in_c__Var_v2__1.Obj).Do as Methods_C_Var).M_Whole_name() + " " + AL4_system.Localize_str[25 + First_localize_item]);
}
 // Modifier bits 6 and 5 both report the variable's F_Deprecate text: bit 6 as an error, bit 5 as
 // a warning.
 if (((C_Var)VAR__obtain_operand_in_c__Var_v2__1.Obj).F_Modifier.get_bool(6))
{
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Err(AL4_system.Localize_str[26 + First_localize_item] + " " + (((C_Var) VAR__obtain_operand_in_c__Var_v2__1.Obj).Do as Methods_C_Var).M_Whole_name() + " " + AL4_system.Localize_str[27 + First_localize_item] + ": " + (((C_Var)VAR__obtain_operand_in_c__Var_v2__1.Obj).F_Deprecate));
}
 if (((C_Var)VAR__obtain_operand_in_c__Var_v2__1.Obj).F_Modifier.get_bool(5))
{
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Warn(AL4_system.Localize_str[28 + First_localize_item] + " " + (((C_Var) VAR__obtain_operand_in_c__Var_v2__1.Obj).Do as Methods_C_Var).M_Whole_name() + " " + AL4_system.Localize_str[29 + First_localize_item] + ": " + (((C_Var)VAR__obtain_operand_in_c__Var_v2__1.Obj).F_Deprecate));
}
 // Using a variable whose final name is "this" marks the function as using this.
 if ("this".Equals((((C_Var) VAR__obtain_operand_in_c__Var_v2__1.Obj).Do as Methods_C_Var).M_Final_name())) { (((C_Fun) VAR__obtain_operand_in_c__Var_k__1.Obj.write).F_This_used) = (true); }
// A variable that is not one of the current function's locals marks this as used, unless the
// function k has modifier bit 3.
if ((!(((C_Fun)VAR__obtain_operand_in_c__Var_k__1.Obj).F_Modifiers.get_bool(3))) && (!(((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Local_var.Contains(VAR__obtain_operand_in_c__Var_v2__1)))) { (((C_Fun) VAR__obtain_operand_in_c__Var_k__1.Obj.write).F_This_used) = (true); }
 // Loop-variable checks: on a left side it must be followed by '.', modifier bit 0 is an error,
 // and it must not be used outside its loop. The last message quotes the last entry of F_Names.
 if (((C_Var)VAR__obtain_operand_in_c__Var_v2__1.Obj).F_Is_loop)
{
 if ((((C_Fun)VAR__obtain_operand_in_c__Var_k__1.Obj).F_Left_side) && (!(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Next_symbol(".")))
{
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Err(AL4_system.Localize_str[30 + First_localize_item] + ": " + (((C_Var) VAR__obtain_operand_in_c__Var_v2__1.Obj).Do as Methods_C_Var).M_Whole_name());
}
 if (((C_Var)VAR__obtain_operand_in_c__Var_v2__1.Obj).F_Modifier.get_bool(0))
{
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Err(AL4_system.Localize_str[31 + First_localize_item]);
}
 if (M_loop_variable_is_out(X_Parse, VAR__obtain_operand_in_c__Var_v2__1))
{
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Err(AL4_system.Localize_str[32 + First_localize_item] + ": " + ((C_Var)VAR__obtain_operand_in_c__Var_v2__1.Obj).F_Names.get_str(((C_Var)VAR__obtain_operand_in_c__Var_v2__1.Obj).F_Names.Count - 1));
}
}
 // A variable with no F_In_type_ becomes a plain operation-5 node, owned by the parser.
 if (AL4_system.Is_none(((C_Var)VAR__obtain_operand_in_c__Var_v2__1.Obj).F_In_type_))
{
Object_assign_hard(ref Result, (((C_Expr) New().Owned_by(X_Parse).Obj)));
(((C_Expr) Result.Obj.write).F_Operation) = (5);
Object_assign_hard(ref ((C_Expr) Result.Obj.write).F_Var_arg, VAR__obtain_operand_in_c__Var_v2__1.Obj);
(((C_Expr) Result.Obj.write).F_At_line) = (((C_Parser) X_Parse.Obj).F_Line);
(((C_Expr) Result.Obj.write).F_At_pos) = (VAR__obtain_operand_in_c__Var_pos__1);
return Result;
}
 // A variable that belongs to a type is read through an implicit this. th is an operation-5 node
 // on the compiler's THIS variable, typed as the current function's class, and Result is an
 // operation-7 node whose weak F_Arg1_ points at th.
 Object_assign_hard(ref VAR__obtain_operand_in_c__Var_th__1, (((C_Expr) New().Owned_by(X_Parse).Obj)));
(((C_Expr) VAR__obtain_operand_in_c__Var_th__1.Obj.write).F_Operation) = (5);
Object_assign_hard(ref ((C_Expr) VAR__obtain_operand_in_c__Var_th__1.Obj.write).F_Var_arg, ((C_Compiler)M_comp(X_Parse).Obj).F_THIS_var.Obj);
 Object_assign_weak(ref ((C_Expr) VAR__obtain_operand_in_c__Var_th__1.Obj.write).F_Type_obj_, (((C_Fun) ((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).Do as Methods_C_Fun).M_Class().Obj);
Object_assign_hard(ref Result, (((C_Expr) New().Owned_by(X_Parse).Obj)));
(((C_Expr) Result.Obj.write).F_Operation) = (7);
Object_assign_hard(ref ((C_Expr) Result.Obj.write).F_Var_arg, VAR__obtain_operand_in_c__Var_v2__1.Obj);
(((C_Expr) Result.Obj.write).F_At_line) = (((C_Parser) X_Parse.Obj).F_Line);
(((C_Expr) Result.Obj.write).F_At_pos) = (VAR__obtain_operand_in_c__Var_pos__1);
 Object_assign_weak(ref ((C_Expr) Result.Obj.write).F_Arg1_, VAR__obtain_operand_in_c__Var_th__1.Obj);
return Result;
}
 // From here on no variable was found. Either the identifier is BASE, or a function or constant is
 // tried.
 if (VAR__obtain_operand_in_c__Var_is_base__1)
{
 (((C_Fun) VAR__obtain_operand_in_c__Var_k__1.Obj.write).F_Calls_base) = (true);
 // BASE calls the function's ancestor and sets F_Calls_base. A missing ancestor, or a constructor
 // or destructor of the current class, reports an error.
 Object_assign_hard(ref VAR__obtain_operand_in_c__Var_f2__1, ((C_Fun)VAR__obtain_operand_in_c__Var_k__1.Obj).F_Ancestor_.Obj);
if (AL4_system.Is_none(VAR__obtain_operand_in_c__Var_f2__1))
{
 (((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Err(AL4_system.Localize_str[33 + First_localize_item] + " " + (((C_Fun) VAR__obtain_operand_in_c__Var_k__1.Obj).Do as Methods_C_Fun).M_Whole_name());
}
 if (((object)VAR__obtain_operand_in_c__Var_k__1.Obj == (object)((C_Type)((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj).F_Construct.Obj) || ((object)VAR__obtain_operand_in_c__Var_k__1.Obj == (object)((C_Type)((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj).F_Destruct.Obj))
{
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Err(AL4_system.Localize_str[34 + First_localize_item]);
}
}
else if ((AL4_system.Is_none(VAR__obtain_operand_in_c__Var_f2__1)) && (!AL4_system.Is_none(((C_Compiler)M_comp(X_Parse).Obj).F_Current_class)))
{
 // Search flags for M_Search_fun: 8 always, plus 4 when names are case-sensitive. That gives 12,
 // or 8 in case-insensitive mode.
 VAR__obtain_operand_in_c__Var_i2__1 = 8;
if (!((C_Parser) X_Parse.Obj).F_Case_insensitive)
{
 VAR__obtain_operand_in_c__Var_i2__1 |= 4;
}
 // f2 is still none here, so this lookup in the current class runs whenever a current class
 // exists.
 Object_assign_hard(ref VAR__obtain_operand_in_c__Var_f2__1, (((C_Type) ((C_Compiler)M_comp(X_Parse).Obj).F_Current_class.Obj).Do as Methods_C_Type).M_Search_fun(VAR__obtain_operand_in_c__Var_id__1, VAR__obtain_operand_in_c__Var_i2__1, true).Obj);
}
 if (!AL4_system.Is_none(VAR__obtain_operand_in_c__Var_f2__1))
{
 // A function with modifier bit 12 always reports the second error, and also the first one when
 // not compiling push code.
 if ((((C_Fun)VAR__obtain_operand_in_c__Var_f2__1.Obj).F_Modifiers.get_bool(12)) && (!(((C_Fun)((C_Compiler)M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Compiling_push)))
{
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Err(AL4_system.Localize_str[35 + First_localize_item]);
}
 if (((C_Fun)VAR__obtain_operand_in_c__Var_f2__1.Obj).F_Modifiers.get_bool(12))
{
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Err(AL4_system.Localize_str[36 + First_localize_item] + " " + (((C_Fun) VAR__obtain_operand_in_c__Var_f2__1.Obj).Do as Methods_C_Fun).M_Whole_name());
}
 // A function with bit 3 set may not call a function without it.
 if ((!(((C_Fun)VAR__obtain_operand_in_c__Var_f2__1.Obj).F_Modifiers.get_bool(3))) && (((C_Fun)VAR__obtain_operand_in_c__Var_k__1.Obj).F_Modifiers.get_bool(3)))
{
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Err(AL4_system.Localize_str[37 + First_localize_item]);
}
 // A function without bit 3 is called on the compiler's THIS expression and marks this as used.
 // For BASE the call node's operation is changed to 3.
 if (!(((C_Fun)VAR__obtain_operand_in_c__Var_f2__1.Obj).F_Modifiers.get_bool(3)))
{
 Object_assign_hard_noincref(ref Result, (((C_Expr) M_Operation_call_fun(VAR__obtain_operand_in_c__Var_f2__1, (((C_Compiler) M_comp(X_Parse).Obj).F_THIS_expr), X_Parse).Obj)));
 if (VAR__obtain_operand_in_c__Var_is_base__1)
{
 (((C_Expr) Result.Obj.write).F_Operation) = (3);
}
 (((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_This_used) = (true);
return Result;
}
 // A function with bit 3 is called with a none object in place of this.
 Object_assign_hard_noincref(ref Result, (((C_Expr) M_Operation_call_fun(VAR__obtain_operand_in_c__Var_f2__1, NoneObj_C_Expr.hard_link, X_Parse).Obj)));
return Result;
}
 // The system-constant result is added to F_All_expr before its none check, so the list also
 // receives the none object when nothing matches.
 Object_assign_hard_noincref(ref Result, M_system_const(VAR__obtain_operand_in_c__Var_id__1, X_Parse, VAR__obtain_operand_in_c__Var_pos__1).Obj);
((C_Fun) ((C_Compiler) M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(Result);
if (!AL4_system.Is_none(Result))
{
return Result;
}
 // The identifier is next tried as a constant of X_C, with flag true, giving an operation-11 node
 // at the operand's start.
 Object_assign_hard(ref VAR__obtain_operand_in_c__Var_v2__1, (((C_Type) X_C.Obj).Do as Methods_C_Type).M_Search_const(VAR__obtain_operand_in_c__Var_id__1, true).Obj);
if (!AL4_system.Is_none(VAR__obtain_operand_in_c__Var_v2__1))
{
 Object_assign_hard(ref Result, (((C_Expr) New().Obj)));
(((C_Expr) Result.Obj.write).F_Operation) = (11);
Object_assign_hard(ref ((C_Expr) Result.Obj.write).F_Var_arg, VAR__obtain_operand_in_c__Var_v2__1.Obj);
(((C_Expr) Result.Obj.write).F_At_line) = (((C_Parser) X_Parse.Obj).F_Line);
(((C_Expr) Result.Obj.write).F_At_pos) = (VAR__obtain_operand_in_c__Var_pos__1);
return Result;
}
 // The last candidate is a traditional system function. If that also fails, an error is reported
 // and Result stays none.
 Object_assign_hard_noincref(ref Result, M_System_function_traditional(VAR__obtain_operand_in_c__Var_id__1, X_Parse, VAR__obtain_operand_in_c__Var_pos__1).Obj);
if (!AL4_system.Is_none(Result))
{
return Result;
}
(((C_Parser) X_Parse.Obj).Do as Methods_C_Parser).M_Err(AL4_system.Localize_str[38 + First_localize_item] + ": " + VAR__obtain_operand_in_c__Var_id__1 + " (May be it necessary to refine a context?)");
// Leaving the switch runs the inner finally and then returns the none Result.
break;
}
}
finally
{
(((C_Fun) VAR__obtain_operand_in_c__Var_k__1.Obj.write).F_Level_operand) = (VAR____ChoiceVar__42);
}
}
catch (OutOfMemoryException errorName) { AL4_system.Any_exception(errorName); if (AL4_system.Recursion_counter > 1) { throw; } else { Result = C_Expr.NoneObj_C_Expr.hard_link; }}
catch (TooDeepRecursionException errorName) { AL4_system.Any_exception(errorName); if (AL4_system.Recursion_counter > 1) { throw; } else { Result = C_Expr.NoneObj_C_Expr.hard_link; }}
finally
{
// Runs after every return above. It undoes the counter increment from entry and releases each
// reference local, but never Result.
AL4_system.Recursion_counter--;
VAR__obtain_operand_in_c__Var_k__1.Ref_dec_hard();
VAR__obtain_operand_in_c__Var_fun1__1.Ref_dec_hard();
VAR__obtain_operand_in_c__Var_operand1__1.Ref_dec_hard();
VAR__obtain_operand_in_c__Var_rq__1.Ref_dec_hard();
VAR__obtain_operand_in_c__Var_inner__1.Ref_dec_hard();
VAR__obtain_operand_in_c__Var_t__1.Ref_dec_hard();
VAR__obtain_operand_in_c__Var_v__1.Ref_dec_hard();
VAR__obtain_operand_in_c__Var_v2__1.Ref_dec_hard();
VAR__obtain_operand_in_c__Var_th__1.Ref_dec_hard();
VAR__obtain_operand_in_c__Var_f2__1.Ref_dec_hard();
}
 // Reached after the default branch fails or after the outermost call catches an out-of-memory or
 // recursion error.
 return Result;
	}
	}
}
