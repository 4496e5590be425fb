/*
 * Emits C# source text into the generator's output line list F_o. One method writes a public
 * static array field whose items are wrapped into rows. The other makes a function the current
 * one, generates its method through M_do_generate_method, and restores the previous function
 * afterwards. It then tidies the output: local variables whose line is -2 are dropped, and the
 * last two "//try" or "//finally" markers are either uncommented, when temporaries are present, or
 * removed together with an empty finally2 block.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;

using AL4;
using File = System.IO.File;
using Thread = System.Threading.Thread;
using System.Linq;
using static AL4.AL4_system;
using static AL4.AL4_object;
namespace AL4_project{  //Start_of_namespace
using i8=System.SByte;
using i16=System.Int16;
using i32=System.Int32;
using i64=System.Int64;
using u8=System.Byte;
using u16=System.UInt16;
using u32=System.UInt32;
using u64=System.UInt64;
using Stopwatch=System.Diagnostics.Stopwatch;
//from UNITS

//from UNITS
public partial class Methods_C_Generator : Methods_AL4_object {
/// <summary>
/// Writes a blank line, the declaration header, then item rows indented by 12 spaces. Each value is
/// appended with ", "; after the loop the last row is right-trimmed, its trailing comma removed and
/// "};" appended, so an empty item list still closes with "};".
/// </summary>
public virtual void   M_generate_constant_array(Ref_obj/*C_Var*/X_C)
{
 Ref_obj X_const=C_Var.NoneObj_C_Var.hard_link;String S=("");
try
{
((C_Generator)THIS.hard_link.Obj.write).F_o.Add((""));
((C_Generator)THIS.hard_link.Obj.write).F_o.Add( (
              C_Generator.M_sp(8)+"public static "+C_Generator.M_type_gen(((C_Var)X_C.Obj).F_Type_,"")+"[] "+((C_Var)X_C.Obj).Do.M_Final_name()+" = {" )
                 );

((C_Generator)THIS.hard_link.Obj.write).F_o.Add((C_Generator.M_sp(12)));


int items_count;int i;
for(items_count=((C_Var)X_C.Obj).F_Items_.Count,i=0;i<items_count;i++)
{
 // X_const holds the current item and is released in the finally block.
 Object_assign_hard(ref/*C_Expr*/X_const,((C_Var)X_C.Obj).F_Items_.get_obj(i).Obj);
if((global_activity_counter-=1)<0)check_long_operation();

 S=THIS.Do.M_gen_const_value(X_const);

// A new row starts only when the current row already has at least 50 characters and adding S would
// reach 79. A 60-character row with a 20-character value wraps (80), while a 40-character row
// takes even a 50-character value.
if(((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1).Length>=50
&&(((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1).Length
+S.Length)>=79
)

      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add((C_Generator.M_sp(12)));

 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)+S+", ");

}

 ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1,
    C_String_functions.M_Remove_trailing(
         C_String_functions.M_TrimR(((C_Generator)THIS.hard_link.Obj).F_o.get_str(((C_Generator)THIS.hard_link.Obj).F_o.Count-1)),",")+"};" );

}// of try

catch(OutOfMemoryException T){ Any_exception(T);if (Recursion_counter>1)throw;return;}
finally { X_const.Ref_dec_hard(); }

}//C_Generator.M_generate_constant_array

public virtual void   M_generate_method(Ref_obj/*C_Fun*/X_F)
{
int original_nr_lines_gen=0;bool is_there_something_to_delete=false;
int i,j;

 String S=( "");
THIS.hard_link.Count+=2;
try{
if(Is_none(X_F))return;
Ref_obj old_fun=C_Fun.NoneObj_C_Fun.hard_link;
// The previous current function is kept here so the inner finally can restore it even when
// generation throws.
Object_assign_hard(ref/*C_Fun*/old_fun,((C_Generator)THIS.hard_link.Obj).F_current_generated_fun.Obj);//1060211

try{
   Object_assign_hard(ref/*C_Fun*/((C_Generator)THIS.hard_link.Obj.write).F_current_generated_fun,X_F.Obj);//C_Generator.M_do_generate_fun
   Object_assign_hard(ref/*C_Expr*/((C_Generator)THIS.hard_link.Obj.write).F_new_init,C_Expr.NoneObj_C_Expr.hard_link.Obj);

   // The line count before generation bounds the later backward scan. That scan stops above this
   // index, so the first new line is never examined.
   original_nr_lines_gen=((C_Generator)THIS.hard_link.Obj).F_o.Count;

   THIS.Do.M_do_generate_method(X_F);

   is_there_something_to_delete= C_Generator.M_list_temps_present(X_F);//1030312 possible error can be cause by a variable named "temps" from here it originates the presence of "try....finally" construction within the code. Therefore need to eliminate these constructions with braces
// Walks backward so that Delete(i) does not shift entries not yet visited.
for(i=((C_Fun)X_F.Obj).F_Local_var.Count-1;i>=0;i--)//1030312
{
if((global_activity_counter-=1)<0)check_long_operation();if(((C_Var)((C_Fun)X_F.Obj).F_Local_var.get_obj(i).Obj).F_Line==-2)((C_Fun)X_F.Obj).F_Local_var.Delete(i);

}//1030312
i=0;
for(j=((C_Generator)THIS.hard_link.Obj).F_o.Count-1;j>original_nr_lines_gen;j--)
{
if((global_activity_counter-=1)<0)check_long_operation();

// i counts only matched markers, so at most the last two in the output are handled.
if(i>=2)break;
S=C_String_functions.M_Trim(((C_Generator)THIS.hard_link.Obj).F_o.get_str(j));
if(AL4_system.ArrayContains(new string[]{"//try","//finally"},S) )
if(is_there_something_to_delete)
   {
   ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(j,C_String_functions.M_Replace(((C_Generator)THIS.hard_link.Obj).F_o.get_str(j),("//"),("")));
   i=i+1;
   }else{
       ((C_Generator)THIS.hard_link.Obj).F_o.Delete(j);
       i=i+1;
       // After Delete(j) the following lines shift up by one, so j now holds the former next line
       // and j+1 the one after it. When these form an empty "{ //begin finally2" / "} //end of
       // finally" pair, both are deleted, j+1 first so that j stays valid.
       if("//finally".Equals(S)
   && "} //end of finally".Equals(C_String_functions.M_Trim(((C_Generator)THIS.hard_link.Obj).F_o.get_str(j+1)) )
   &&"{ //begin finally2".Equals(C_String_functions.M_Trim(((C_Generator)THIS.hard_link.Obj).F_o.get_str(j)) ))
      {

      ((C_Generator)THIS.hard_link.Obj).F_o.Delete(j+1);
      ((C_Generator)THIS.hard_link.Obj).F_o.Delete(j);

      }
      }

}//for j

}//try
finally { Object_assign_hard(ref/*C_Fun*/((C_Generator)THIS.hard_link.Obj.write).F_current_generated_fun,old_fun.Obj); }

}//try
finally { THIS.hard_link.Ref_dec_hard(); }

}//C_Generator.M_generate_method

}//Last_line
}//End_of_namespace
