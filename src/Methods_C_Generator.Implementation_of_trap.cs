/*
 * Emits generated C# source lines into the generator's output list F_o and post-processes that
 * list and other line lists. M_implementation_of_trap writes a Trap_read_ or Trap_write_ method
 * for a variable, and M_remove_overridden_method_lines_from_tests_of_base writes a call that
 * removes an overridden base method's test lines. M_calculate_size_value turns a size text into a
 * count, M_split_o_by_NL breaks multi-line entries of F_o into separate entries, and
 * M_comment_unnecessary_parts comments out marked blocks, using M_class_present and the compiler's
 * M_Overridden. Each output line is started with Add and then extended in place by rewriting the
 * last entry (Count - 1).
 */
using System;
using AL4;

namespace AL4_project
{
public partial class Methods_C_Generator: Methods_AL4_object
{

//?C_Generator.Trap
public virtual void M_implementation_of_trap(Ref_obj X_F, bool X_Read) //! Trap_functions.Build_implementation_of_trap
{
// The signature is built piece by piece on one output line. For a non-array read of variable x
// whose type's final name is int, the result is "public int Trap_read_x()".
try
{
//--- write headers
if (X_Read)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("public " + ((C_Type) ((C_Var) X_F.Obj).F_Type_.Obj).F_Final_name + " Trap_read_" + ((C_Var) X_F.Obj).Do.M_Final_name() + "(");
// Array variables take the element position as an int Index parameter.
if (((C_Var) X_F.Obj).F_Is_array)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "int Index");
}

((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ")");
}
else
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("public void Trap_write_" + ((C_Var) X_F.Obj).Do.M_Final_name() + "(");
// The trailing comma here is needed because the Value parameter always follows.
if (((C_Var) X_F.Obj).F_Is_array)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "int Index, ");
}

// Kind 7 types get their enclosing class's final name as a prefix, giving a qualified "Outer.Type"
// parameter type.
if (((C_Type) ((C_Var) X_F.Obj).F_Type_.Obj).F_Kind == 7)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ((C_Type) ((C_Type) ((C_Var) X_F.Obj).F_Type_.Obj).F_In_class_.Obj).F_Final_name + ".");
}

// Kind 5 values are passed as a Ref_obj; every other kind uses the type's final name.
if (((C_Type) ((C_Var) X_F.Obj).F_Type_.Obj).F_Kind == 5)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "Ref_obj Value)");
}
else
{
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ((C_Type) ((C_Var) X_F.Obj).F_Type_.Obj).F_Final_name + " Value)");
}
}

((C_Generator)THIS.hard_link.Obj.write).F_o.Add("{");

//--- write implementation
if (X_Read)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + ((C_Fun) ((C_Var) X_F.Obj).F_Trap_read_.Obj).F_Final_name + "(");
// The read body first calls the variable's trap-read function, passing Index for arrays, and then
// returns the field.
if (((C_Var) X_F.Obj).F_Is_array)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "Index");
}

((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ");");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "return THIS." + ((C_Var) X_F.Obj).Do.M_Final_name());
// Array fields are read through a typed getter chosen by type kind, e.g. kind 1 gives "return
// THIS.x.get_int(Index);". A kind not listed in the switch leaves no getter name before "(Index)".
if (((C_Var) X_F.Obj).F_Is_array)
{
switch (((C_Type) ((C_Var) X_F.Obj).F_Type_.Obj).F_Kind)
{
case 3: 
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ".get_str");
break;
case 0: 
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ".get_bool");
break;
// Kinds 4 and 6 share the byte getter.
case 4: 
case 6: 
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ".get_byte");
break;
case 1: 
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ".get_int");
break;
// Kinds 5 and 7 are both stored as objects and read with get_obj.
case 5: 
case 7: 
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ".get_obj");
break;
case 2: 
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ".get_real");
break;
}

((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "(Index)");
}

((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ";");
}
else
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + ((C_Fun) ((C_Var) X_F.Obj).F_Trap_write_.Obj).F_Final_name + "(");
// The write body calls the trap-write function with the same arguments the generated method
// received.
if (((C_Var) X_F.Obj).F_Is_array)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "Index, ");
}

((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "Value");
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ");");
// Non-array object fields (kinds 5 and 7) are stored through Object_assign_ rather than plain
// assignment, passing Value.Obj.
if (AL4_system.ArrayContains(new byte[]{ 5, 7}, ((C_Type) ((C_Var) X_F.Obj).F_Type_.Obj).F_Kind) && !((C_Var) X_F.Obj).F_Is_array)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "AL4_object.Object_assign_");
// The suffix follows the variable's M_Is_weak, giving Object_assign_weak or Object_assign_hard.
if (((C_Var) X_F.Obj).Do.M_Is_weak())
{
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "weak");
}
else
{
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "hard");
}

((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "(ref THIS." + ((C_Var) X_F.Obj).Do.M_Final_name() + ", Value.Obj);");
}
else
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "THIS." + ((C_Var) X_F.Obj).Do.M_Final_name());
// All other cases assign directly, indexing with [Index] for arrays.
if (((C_Var) X_F.Obj).F_Is_array)
{
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + "[Index]");
}

((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " = Value");
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ";");
}
}

((C_Generator)THIS.hard_link.Obj.write).F_o.Add("}");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add("");
}
catch (OutOfMemoryException e)
{
// Out-of-memory is reported, then rethrown only when Recursion_counter exceeds 1; otherwise it is
// swallowed and the method may leave a partly written output.
AL4_system.Any_exception(e);
if (AL4_system.Recursion_counter > 1)
{
throw;
}

}
} //#M

//?C_Generator.Override
public virtual void M_remove_overridden_method_lines_from_tests_of_base(Ref_obj X_F) //! Build_c_cs_code.M_remove_overridden_method_lines_from_tests_of_base
{
// ancestor starts as the none object's hard link so the finally block always has a link to
// release.
Ref_obj ancestor = C_Fun.NoneObj_C_Fun.hard_link;
string anc_name = "";
string cls = "";
string me = "";

try
{
AL4_object.Object_assign_hard(ref ancestor, ((C_Fun) X_F.Obj).F_Ancestor_.Obj);
// Only an ancestor that lives directly in the class's F_Base_ is handled; a missing ancestor or
// one further up the hierarchy produces no output.
if (AL4_system.Is_none(ancestor) || ((C_Fun) ancestor.Obj).Do.M_Class().Obj != ((C_Type) ((C_Fun) X_F.Obj).Do.M_Class().Obj).F_Base_.Obj)
{
//--- eponymous function or function from another class in hiearachy
return;
}

// The first emitted line is a comment naming the ancestor method, the base class and this method.
anc_name = ((C_Fun) ancestor.Obj).Do.M_Whole_name();
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "//--- remove ancestor method " + anc_name);
// The second line calls Remove_test_data on the base class's test_lines_ member, passing the
// ancestor's F_Line_start and F_Line_end.
cls = ((C_Type) ((C_Type) ((C_Fun) X_F.Obj).Do.M_Class().Obj).F_Base_.Obj).Do.M_Whole_name();
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " from test data of class " + cls);
me = ((C_Fun) X_F.Obj).Do.M_Whole_name();
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + " (method " + me + ")");
((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(4) + "AL4_system.Remove_test_data(" + ((C_Type) ((C_Type) ((C_Fun) X_F.Obj).Do.M_Class().Obj).F_Base_.Obj).F_Final_name);
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ".test_lines_" + ((C_Type) ((C_Type) ((C_Fun) X_F.Obj).Do.M_Class().Obj).F_Base_.Obj).F_Final_name);
((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count - 1) + ", " + AL4_system.Str(((C_Fun) ancestor.Obj).F_Line_start) + ", " + AL4_system.Str(((C_Fun) ancestor.Obj).F_Line_end) + ");");
}
catch (OutOfMemoryException e)
{
// Same out-of-memory handling as the trap method: report, rethrow only when Recursion_counter
// exceeds 1.
AL4_system.Any_exception(e);
if (AL4_system.Recursion_counter > 1)
{
throw;
}

return;
}
finally
{
// Releases the hard reference taken by Object_assign_hard on every exit path, including the early
// return.
ancestor.Ref_dec_hard();
}
} //#M

//?C_Generator.Size
public virtual int M_calculate_size_value(string X_S) //! Build_c_cs_code.M_calculate_size_value
{

int _return_value = 0;
Ref_obj container = C_Type.NoneObj_C_Type.hard_link;

try
{
// A size starting with "{" names a type whose item count is the size; anything else is parsed as a
// number.
if ("{".Equals(AL4_system.Single_symbol(X_S, 0)))
{
// The type is looked up from the compiler's current class, passing the whole text including the
// brace.
AL4_object.Object_assign_hard(ref container, ((C_Type) ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Current_class.Obj).Do.M_Find_type(X_S).Obj);
// Lookup failure is reported through M_Error, and execution then continues to the kind check
// below.
if (AL4_system.Is_none(container))
{
((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[23 + C_Generator.First_localize_item] + ": " + X_S);
}

// Only a kind 4 type is accepted as a size source.
if (((C_Type) container.Obj).F_Kind != 4)
{
((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[24 + C_Generator.First_localize_item] + ": " + X_S);
}

// E.g. a kind 4 type with 3 items yields 3.
_return_value = ((C_Type) container.Obj).F_Items.Count;
return _return_value;
}

// E.g. "16" yields 16, while "0" is reported as an error and 0 is still returned.
_return_value = C_Generator.M_int_from_str(X_S);
if (_return_value <= 0)
{
((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(AL4_system.Localize_str[25 + C_Generator.First_localize_item]);
}

return _return_value;
}
finally
{
// Releases the hard reference held by container, set or not.
container.Ref_dec_hard();
}
} //#M

//?C_Generator.Split
public virtual void M_split_o_by_NL() //! Misc_functions.M_split_output
{
int i = 0;
string s = "";
DynAStr split = new DynAStr();
string s2 = "";


// Holds an extra hard reference on this generator while F_o is rewritten; the finally block
// removes it.
THIS.hard_link.Count += Ref_obj.HARD_REF;

try
{
// Walks from the last entry down, so inserting split pieces at i and above never shifts the
// entries still to be visited.
i = ((C_Generator)THIS.hard_link.Obj).F_o.Count - 1;
for (; i > -1; i--)
{
// The shared activity counter is decremented per step, and check_long_operation runs once it drops
// below zero.
if (--AL4_system.global_activity_counter < 0)
{
AL4_system.check_long_operation();
}
s = ((C_Generator)THIS.hard_link.Obj).F_o.get_str(i);
// Only entries that contain CRLF are changed.
if (!s.Contains("\r\n"))
continue;
// Empties the reused split list before each split.
split.Delete_range(0, Int32.MaxValue);
C_String_functions.M_Split(split, s, "\r\n");
((C_Generator)THIS.hard_link.Obj).F_o.Delete(i);
// The pieces replace the removed entry in order, e.g. entry 5 holding "a\r\nb" becomes entry 5 "a"
// and entry 6 "b".
for (int _lim1 = split.Count-1, j = 0; j <= _lim1; j++)
{
s2 = split.get_str(j);
if (--AL4_system.global_activity_counter < 0)
{
AL4_system.check_long_operation();
}
((C_Generator)THIS.hard_link.Obj).F_o.Insert(i + j, s2);
}
}
}
catch (OutOfMemoryException e)
{
AL4_system.Any_exception(e);
if (AL4_system.Recursion_counter > 1)
{
throw;
}

return;
}
finally
{
THIS.hard_link.Ref_dec_hard();
split.Clear();
}
} //#M

//?C_Generator.Comment_unnecessary
public virtual void M_comment_unnecessary_parts(ArrayStr X_Lines) //! Structures.Comments.M_comment_unnecessary_parts
{
string code = "";
string line = "";
DynAStr split = new DynAStr();
string Name = "";
string Method = "";
string All = "";

// Same extra-hard-reference pattern as M_split_o_by_NL, released in finally.
THIS.hard_link.Count += Ref_obj.HARD_REF;
try
{
// code works as a depth counter: each "." is one open disabled block, and while it is non-empty
// the lines are commented out.
code = "";
for (int _lim = X_Lines.Count-1, i = 0; i <= _lim; i++)
{
line = X_Lines.get_str(i);
if (--AL4_system.global_activity_counter < 0)
{
AL4_system.check_long_operation();
}
// A "//?" marker line opens a block only when its class is unknown or its method is not
// overridden.
if (C_String_functions.M_Starting(line, "//?"))
{
split.Delete_range(0, Int32.MaxValue);
// The marker text from position 3 is split on ".", so "//?C_Generator.Trap" yields C_Generator and
// Trap.
C_String_functions.M_Split(split, AL4_system.Substring(line, 3, line.Length - 1), ".");
Name = C_String_functions.M_Trim(split.get_str(0));
// An unknown class always opens a disabled block.
if (!THIS.Do.M_class_present(Name))
{
code += ".";
}
else if (split.Count > 1)
{
// The class and method parts are removed so that only the remaining parts are passed to
// M_Overridden.
Method = C_String_functions.M_Trim(split.get_str(1));
All = C_String_functions.M_Trim(split.get_str(0));
split.Delete(1);
split.Delete(0);
// A marker with a known class but no method part opens no block.
if (!((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Overridden(Method, All, split))
{
code += ".";
}
}
}
else if (!"".Equals(code))
{
// A line that is exactly "//." after trimming closes one level and is itself left unchanged.
if (C_String_functions.M_Starting(line, "//.") && "//.".Equals(C_String_functions.M_Trim(line)))
{
// Shortens code by one level; once it is empty, later lines are no longer commented out.
code = AL4_system.Substring(code, 0, code.Length - 1 - 1);
}
else
{
// Marker lines inside a block are handled above, so only ordinary lines get the "//-->" prefix.
X_Lines.set_str(i, "//-->" + line);
}
}
}
}
finally
{
// Releases the generator reference and empties split on every exit path.
THIS.hard_link.Ref_dec_hard();
split.Clear();
}
} //#M

//?C_Generator.Class names
public virtual bool M_class_present(string X_Name) //! Structures.Comments.M_class_present
{

bool _return_value = false;
Ref_obj class_ = C_Type.NoneObj_C_Type.hard_link;

try
{
// Linear scan of the compiler's class list; an empty list returns false.
for (int _lim = ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.Count-1, i = 0; i <= _lim; i++)
{
AL4_object.Object_assign_hard(ref class_, ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_All_classes.get_obj(i).Obj);
if (--AL4_system.global_activity_counter < 0)
{
AL4_system.check_long_operation();
}
// Only each class's first name is compared, with case-sensitive Equals, and the first match
// returns true.
if (((C_Type) class_.Obj).F_Names.get_str(0).Equals(X_Name))
{
_return_value = true;
return _return_value;
}
}
}
finally
{
// Releases the last class held by class_, including after an early return.
class_.Ref_dec_hard();
}
return _return_value;
} //#M
} //#C
}
