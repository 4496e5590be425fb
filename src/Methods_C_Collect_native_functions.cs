/*
 * Generates C# source text, as lists of lines, that connects interpreted objects with compiled
 * native code, using the class list held by the generator's C_Compiler. CONSTRUCT runs
 * M_build_tables, which first fills F_Code with a class-name array, a type-index switch that
 * creates mirror or shadow objects, two switches that copy fields, a native-call dispatcher and an
 * array of declarations. It then fills F_Back with shadow subclasses whose callback methods push
 * their arguments onto the interpreter stack. M_update_fields_shadow_obj writes the field-copy
 * code in the direction set by the shared F_update_from_shadow_obj flag. M_code_call_native and
 * M_call_get_shadow_nested write each dispatcher case, and M_body_function writes each callback
 * body. F_Native_index links each native function to its position in F_Table_native_f and to its
 * case label.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using AL4;


namespace AL4_project {
//Object Methods_C_Collect_native_functions extends AL4.Methods_AL4_object
public class Methods_C_Collect_native_functions : AL4.Methods_AL4_object
{

//Kinds of types
private const byte KIND_BOOLEAN = 0;
/// <summary>
/// These are values of C_Type.F_Kind tested by the switches below. The numbers do not follow the
/// order of declaration (KIND_ENUM is 4, KIND_OBJECT 5, KIND_BYTE 6), so always match on the
/// constant names.
/// </summary>
private const byte KIND_INTEGER = 1;
private const byte KIND_REAL = 2;
private const byte KIND_STRING = 3;
/// <summary>
/// In every switch in this class KIND_BYTE shares a branch with KIND_ENUM, so enum values are
/// carried as bytes in copy code and as ints when pushed.
/// </summary>
private const byte KIND_BYTE = 6;
/// <summary>
/// Every obj_kinds array tests KIND_OBJECT together with KIND_STRUCTURE, so both kinds are handled
/// as Ref_obj references in the generated code.
/// </summary>
private const byte KIND_OBJECT = 5;
private const byte KIND_ENUM = 4;
/// <summary>
/// A structure's name is always written qualified by the F_Final_name of its F_In_class_, for
/// example Outer.Point rather than Point.
/// </summary>
private const byte KIND_STRUCTURE = 7;

//Redeclare--------------------------------------------------------------
public C_Collect_native_functions THIS { get { return (C_Collect_native_functions) This_obj; } }
//-----------------------------------------------------------------------
public Methods_C_Collect_native_functions(C_Collect_native_functions obj_this) { This_obj = obj_this;}
/// <summary>
/// This constructor leaves This_obj unset, and THIS casts This_obj, so This_obj must be assigned
/// before any method here runs.
/// </summary>
public Methods_C_Collect_native_functions() { }

//Method CONSTRUCT
public override void CONSTRUCT()
{
	  // The base part is built first. After that M_build_tables can use the object's fields and
	  // links.
	  base.CONSTRUCT(); 
	  // All code is generated during construction, so F_Generator_ must already lead to a
	  // C_Generator whose F_Comp holds the finished F_All_classes list, because M_build_tables
	  // reads it at once.
	  THIS.Do.M_build_tables();
}



//public Function: Virtual_method  932  .Collect_native_functions+_build_tables
public virtual void M_build_tables()
{
//Locals
Ref_obj cl = C_Type.NoneObj_C_Type.hard_link;
int i = 0;
String class_name = "";
Ref_obj en = C_Type.NoneObj_C_Type.hard_link;
String enum_name = "";
Ref_obj st = C_Type.NoneObj_C_Type.hard_link;
String struct_name = "";
// This is set to "shadow_" only for classes that have callback functions, so that
// Create_shadow_object builds the generated shadow subclass instead of the plain class.
String shadow_prefix = "";
// This holds each nested structure of a class in turn during the two field-copy passes. It is
// released in the finally block together with the other references.
Ref_obj structure = C_Type.NoneObj_C_Type.hard_link;
// This holds the current method in the dispatcher loop and in both callback loops. F_Native_index
// is written onto it here.
Ref_obj fn = C_Fun.NoneObj_C_Fun.hard_link;
String fn_name = "";
String decl = "";
// This holds the current parameter while signatures are written. It is released by Ref_dec_hard in
// the finally block.
Ref_obj param = C_Var.NoneObj_C_Var.hard_link;
// This holds a parameter's type text for override signatures, after the two object-array spellings
// have been mapped to ArrayObjHard.
String param_type = "";

// An OutOfMemoryException is reported. It is rethrown when Recursion_counter is above 1, and
// otherwise the method returns with F_Code and F_Back only partly built. The finally block drops
// the hard references held by the locals in every case.
try {
  ((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.Clear();
  // loop line 163
  for(int class_count=((C_Compiler)((C_Generator)((C_Collect_native_functions)THIS.hard_link.Obj).F_Generator_.Obj).F_Comp.Obj).F_All_classes.Count, ci=0; ci<class_count; ci++)
  {
    //line  165
    AL4_object.Object_assign_hard(ref cl, ((C_Compiler)((C_Generator)((C_Collect_native_functions)THIS.hard_link.Obj).F_Generator_.Obj).F_Comp.Obj).F_All_classes.get_obj(ci).Obj);
    // Every class is renumbered before any text is written, so that the class data read by the
    // later loops, such as field indices, is settled. The activity counter is decremented on each
    // iteration, and check_long_operation runs once it goes below zero.
    if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
    //line  166
    C_Collect_native_functions.M_Renumber_class_fields(cl);
    //ENDLOOP
  }
  //line  169
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("public static string[] Original_classes = {");
  //line  170
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+(char)(34)+"{Object}"+(char)(34)+","+(char)(34)+"BOOL|EAN"+(char)(34)+","+(char)(34)+"BYTE"+(char)(34)+","+(char)(34)+"INT|EGER"+(char)(34)+","+(char)(34)+"REAL"+(char)(34)+","+(char)(34)+"STR|ING"+(char)(34)+",");
  //line  171
  i = 6;
  // loop line 172
  for(int class_count=((C_Compiler)((C_Generator)((C_Collect_native_functions)THIS.hard_link.Obj).F_Generator_.Obj).F_Comp.Obj).F_All_classes.Count, ci=0; ci<class_count; ci++)
  {
    //line  174
    AL4_object.Object_assign_hard(ref cl, ((C_Compiler)((C_Generator)((C_Collect_native_functions)THIS.hard_link.Obj).F_Generator_.Obj).F_Comp.Obj).F_All_classes.get_obj(ci).Obj);
    if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
    //line  175
    class_name = ((C_Type)cl.Obj).Do.M_Whole_name();
    //line  176
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+(char)(34)+class_name+(char)(34)+" /*"+AL4_system.Str(i)+"*/ ,");
    //line  177
    i++;
    //ENDLOOP
  }
  // loop line 179
  for(int class_count=((C_Compiler)((C_Generator)((C_Collect_native_functions)THIS.hard_link.Obj).F_Generator_.Obj).F_Comp.Obj).F_All_classes.Count, ci=0; ci<class_count; ci++)
  {
    //line  181
    AL4_object.Object_assign_hard(ref cl, ((C_Compiler)((C_Generator)((C_Collect_native_functions)THIS.hard_link.Obj).F_Generator_.Obj).F_Comp.Obj).F_All_classes.get_obj(ci).Obj);
    // This second pass over the classes comes after every class name has been written. As a
    // result, enum and structure entries always follow all the class entries and keep incrementing
    // the same i.
    if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
    // loop line 182
    for(int item_count=((C_Type)cl.Obj).F_Enums_.Count, ii=0; ii<item_count; ii++)
    {
      //line  184
      AL4_object.Object_assign_hard(ref en, ((C_Type)cl.Obj).F_Enums_.get_obj(ii).Obj);
      // Each enum entry is written as class name, dot, enum name, and is indented one tab deeper
      // than the class entries.
      if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
      //line  185
      class_name = ((C_Type)cl.Obj).Do.M_Whole_name();
      //line  186
      enum_name = ((C_Type)en.Obj).Do.M_Whole_name();
      //line  187
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t\t"+(char)(34)+class_name+"."+enum_name+(char)(34)+" /*"+AL4_system.Str(i)+"*/,");
      //line  188
      i++;
      //ENDLOOP
    }
    // loop line 190
    for(int item_count=((C_Type)cl.Obj).F_Structures_.Count, ii=0; ii<item_count; ii++)
    {
      //line  192
      AL4_object.Object_assign_hard(ref st, ((C_Type)cl.Obj).F_Structures_.get_obj(ii).Obj);
      // A class's structures are listed right after its own enums, so the index order is: all
      // classes, then for each class its enums and then its structures.
      if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
      //line  193
      class_name = ((C_Type)cl.Obj).Do.M_Whole_name();
      //line  194
      struct_name = ((C_Type)st.Obj).Do.M_Whole_name();
      //line  195
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t\t"+(char)(34)+class_name+"."+struct_name+(char)(34)+" /*"+AL4_system.Str(i)+"*/,");
      //line  196
      i++;
      //ENDLOOP
    }
    //ENDLOOP
  }
  //line  200
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.Count-1, C_String_functions.M_Remove_trailing(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.Count-1), ","));
  //line  201
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("};");
  //line  203
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("");
  //line  204
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("public static List<int> Table_original_types_to_new_types = "+"\t"+"\t"+"new List<int>();");
  //line  206
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("");
  //line  207
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("public static void set_Original_to_new_type(int orig, int new_t)");
  //line  208
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("{");
  //line  209
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"while (orig >= Table_original_types_to_new_types.Count)");
  //line  210
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"Table_original_types_to_new_types.Add(-1);");
  //line  211
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"Table_original_types_to_new_types[orig] = new_t;");
  //line  212
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("}");
  //line  213
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("public static Ref_obj Create_shadow_object(int type_index, Ref_obj i_obj)");
  //line  214
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("{");
  //line  216
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"switch(type_index)");
  //line  217
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"{");
  //line  219
  for(int class_count=((C_Compiler)((C_Generator)((C_Collect_native_functions)THIS.hard_link.Obj).F_Generator_.Obj).F_Comp.Obj).F_All_classes.Count, ci=0; ci<class_count; ci++)
  {
    //line  221
    AL4_object.Object_assign_hard(ref cl, ((C_Compiler)((C_Generator)((C_Collect_native_functions)THIS.hard_link.Obj).F_Generator_.Obj).F_Comp.Obj).F_All_classes.get_obj(ci).Obj);
    // The emitted Create_shadow_object gets one case per class, keyed by F_Type_total_index. The
    // checks below run in order and the first match wins: the exact name {Form}, then derivation
    // from Separator, Paint_turtle, Paint_lines, Paint_tabs and Paintbox. A class derived from two
    // of these gets the mirror of the first one in that order.
    if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
    //line  222
    shadow_prefix = "";
    //line  223
    if(C_Collect_native_functions.M_has_callback_functions(cl)==true)  
    {
      //line  225
      shadow_prefix = "shadow_";
    }
    //ENDIF
    //line  227
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"case "+AL4_system.Str(((C_Type)cl.Obj).F_Type_total_index)+": ");
    //line  228
    if(((C_Type)cl.Obj).F_Names.get_str(0)=="{Form}")
    {
      //line  230
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"Ref_obj ff = C_Mirror_form.New_owned(i_obj);");
      //line  231
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"((C_Mirror_form)ff.Obj).Origin_ = i_obj;");
      //line  232
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"return ff;");
    }
    //line  233
    else if(THIS.Do.M_derived_from(cl, "{Separator}"))
    {
      //line  235
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"{");
      //line  236
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"Ref_obj cc = C_Mirror_separator.New_owned(i_obj);");
      //line  237
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"cc.Obj.Origin_ = i_obj;");
      //line  238
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"return cc;");
      //line  239
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"}");
    }
    //line  240
    else if(THIS.Do.M_derived_from(cl, "{Paint_turtle}"))
    {
      //line  242
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"{");
      //line  243
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"Ref_obj cc = C_Mirror_paint_turtle.New_owned(i_obj);");
      //line  244
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"cc.Obj.Origin_ = i_obj;");
      //line  245
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"return cc;");
      //line  246
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"}");
    }
    //line  247
    else if(THIS.Do.M_derived_from(cl, "{Paint_lines}"))
    {
      //line  249
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"{");
      //line  250
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"Ref_obj cc = C_Mirror_paint_lines.New_owned(i_obj);");
      //line  251
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"cc.Obj.Origin_ = i_obj;");
      //line  252
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"return cc;");
      //line  253
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"}");
    }
    //line  254
    else if(THIS.Do.M_derived_from(cl, "{Paint_tabs}"))
    {
      //line  256
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"{");
      //line  257
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"Ref_obj cc = C_Mirror_paint_tabs.New_owned(i_obj);");
      //line  258
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"cc.Obj.Origin_ = i_obj;");
      //line  259
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"return cc;");
      //line  260
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"}");
    }
    //line  261
    else if(THIS.Do.M_derived_from(cl, "{Paintbox}"))
    {
      //line  263
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"{");
      //line  264
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"Ref_obj cc = C_Mirror_paint_box.New_owned(i_obj);");
      //line  265
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"cc.Obj.Origin_ = i_obj;");
      //line  266
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"return cc;");
      //line  267
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"}");
    }
    else
    {
      //line  270
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"{");
      //line  271
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"Ref_obj cc = "+shadow_prefix+((C_Type)cl.Obj).F_Final_name+".New_owned(i_obj);");
      //line  272
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"cc.Obj.Origin_ = i_obj;");
      //line  273
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"return cc;");
      //line  274
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"}");
    }
    //ENDIF
    //ENDLOOP
  }
  //line  279
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"}");
  //line  280
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"return null;");
  //line  281
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("}");
  //line  283
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("");
  //line  285
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("public static void Update_shadow_object(Ref_obj Obj_i)");
  //line  286
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("{");
  //line  287
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"Ref_obj shadow = ((AL4_object_interpreted)Obj_i.Obj).shadow_;");
  //line  288
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"switch(((AL4_object_interpreted)Obj_i.Obj).original_object_type)");
  //line  289
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"{");
  //line  291
  for(int class_count=((C_Compiler)((C_Generator)((C_Collect_native_functions)THIS.hard_link.Obj).F_Generator_.Obj).F_Comp.Obj).F_All_classes.Count, ci=0; ci<class_count; ci++)
  {
    //line  293
    AL4_object.Object_assign_hard(ref cl, ((C_Compiler)((C_Generator)((C_Collect_native_functions)THIS.hard_link.Obj).F_Generator_.Obj).F_Comp.Obj).F_All_classes.get_obj(ci).Obj);
    // This pass emits the body of Update_shadow_object. It runs with F_update_from_shadow_obj as
    // it stands now; only the next pass forces the flag to true. Each class passes X_Top true, so
    // it gets its own case label and break.
    if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
    //line  298
    THIS.Do.M_update_fields_shadow_obj(cl, true);
    // loop line 300
    for(int item_count=((C_Type)cl.Obj).F_Structures_.Count, ii=0; ii<item_count; ii++)
    {
      //line  302
      AL4_object.Object_assign_hard(ref structure, ((C_Type)cl.Obj).F_Structures_.get_obj(ii).Obj);
      // Structures get their own cases, keyed by their own F_Type_total_index, in the same switch
      // as their enclosing class.
      if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
      //line  303
      THIS.Do.M_update_fields_shadow_obj(structure, true);
      //ENDLOOP
    }
    //ENDLOOP
  }
  //line  306
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"}");
  //line  307
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("}");
  //line  309
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("public static void Update_from_shadow(Ref_obj Obj_i)");
  //line  310
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("{");
  //line  311
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"Ref_obj shadow = ((AL4_object_interpreted)Obj_i.Obj).shadow_;");
  //line  312
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"if (shadow.Obj.Is_NONE_object) return;");
  //line  313
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"switch(((AL4_object_interpreted)Obj_i.Obj).original_object_type)");
  //line  314
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"{");
  //line  316
  bool saved_flag = ((C_Collect_native_functions)THIS.hard_link.Obj).F_update_from_shadow_obj;
  // The flag is saved and restored in finally, so an exception in this pass cannot leave later
  // calls to M_update_fields_shadow_obj copying in the wrong direction.
  try {
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_update_from_shadow_obj = true;
  // loop line 317
  for(int class_count=((C_Compiler)((C_Generator)((C_Collect_native_functions)THIS.hard_link.Obj).F_Generator_.Obj).F_Comp.Obj).F_All_classes.Count, ci=0; ci<class_count; ci++)
  {
    //line  319
    AL4_object.Object_assign_hard(ref cl, ((C_Compiler)((C_Generator)((C_Collect_native_functions)THIS.hard_link.Obj).F_Generator_.Obj).F_Comp.Obj).F_All_classes.get_obj(ci).Obj);
    // This is the same walk as for Update_shadow_object, but with the flag set to true. Each field
    // line is therefore written in reverse, from the shadow object back into the interpreted
    // Fields list.
    if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
    //line  320
    THIS.Do.M_update_fields_shadow_obj(cl, true);
    // loop line 322
    for(int item_count=((C_Type)cl.Obj).F_Structures_.Count, ii=0; ii<item_count; ii++)
    {
      //line  324
      AL4_object.Object_assign_hard(ref structure, ((C_Type)cl.Obj).F_Structures_.get_obj(ii).Obj);
      // The structure cases here mirror the ones written for Update_shadow_object, so both
      // switches have the same set of case labels.
      if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
      //line  325
      THIS.Do.M_update_fields_shadow_obj(structure, true);
      //ENDLOOP
    }
    //ENDLOOP
  }
  } finally {((C_Collect_native_functions)THIS.hard_link.Obj.write).F_update_from_shadow_obj = saved_flag;}
  //line  327
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"}");
  //line  328
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("}");
  //line  330
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("public static void Call_native_function(int Native_index)");
  //line  331
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("{");
  //line  332
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"switch(Native_index)");
  //line  333
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"{");
  //line  335
  for(int class_count=((C_Compiler)((C_Generator)((C_Collect_native_functions)THIS.hard_link.Obj).F_Generator_.Obj).F_Comp.Obj).F_All_classes.Count, ci=0; ci<class_count; ci++)
  {
    //line  337
    AL4_object.Object_assign_hard(ref cl, ((C_Compiler)((C_Generator)((C_Collect_native_functions)THIS.hard_link.Obj).F_Generator_.Obj).F_Comp.Obj).F_All_classes.get_obj(ci).Obj);
    // Only classes with modifier 1 set are scanned for native functions. A method needs modifier 2
    // set and an F_A_Name_0 other than "-" to get a dispatcher case.
    if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
    //line  338
    if(((C_Type)cl.Obj).F_Modifiers.get_bool(1))
    {
      // loop line 340
      for(int method_count=((C_Type)cl.Obj).F_Method.Count, mi=0; mi<method_count; mi++)
      {
        //line  342
        AL4_object.Object_assign_hard(ref fn, ((C_Type)cl.Obj).F_Method.get_obj(mi).Obj);
        // F_Native_index is taken from the table count before the method is added, so it equals
        // the method's position in F_Table_native_f and its entry in F_Decl. For example, the
        // third qualifying method gets index 2 and case 2.
        if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
        //line  343
        if(((C_Fun)fn.Obj).F_Modifiers.get_bool(2) && !"-".Equals(((C_Fun)fn.Obj).F_A_Name_0))
        {
          //line  346
          ((C_Fun)fn.Obj.write).F_Native_index = ((C_Collect_native_functions)THIS.hard_link.Obj).F_Table_native_f.Count;
          //line  347
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Table_native_f.Add(fn);
          //line  348
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Decl.Add(C_Collect_native_functions.M_method_decl(fn));
          //line  350
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"case "+AL4_system.Str(((C_Fun)fn.Obj).F_Native_index)+":");
          // line  353
          fn_name = ((C_Fun)fn.Obj).Do.M_Whole_name();
          //line  354
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"// call function "+((C_Type)((C_Fun)fn.Obj).Do.M_Class().Obj).F_Names.get_str(0)+"."+fn_name);
          //line  355
          THIS.Do.M_code_call_native(fn);
          //line  356
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"break;");
        }
        //ENDLOOP
      }
    }
    //ENDLOOP
  }
  //line  360
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"}");
  //line  361
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("}");
  //line  363
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("");
  //line  364
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("public static string[] Native_functions_declarations ");
  //line  365
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"= new string[]{");
  // loop line 366
  for(int decl_count=((C_Collect_native_functions)THIS.hard_link.Obj).F_Decl.Count, di=0; di<decl_count; di++)
  {
    //line  368
    decl = ((C_Collect_native_functions)THIS.hard_link.Obj).F_Decl.get_str(di);
    // This writes one quoted string per declaration collected in F_Decl, in native-index order, so
    // entry n of Native_functions_declarations describes case n of Call_native_function.
    if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
    //line  369
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+(char)(34)+decl+(char)(34)+",");
    //ENDLOOP
  }
  //line  371
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.Count-1, C_String_functions.M_Remove_trailing(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.Count-1), ","));
  //line  372
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("};");
  
  //line  375
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("");
  //Erase list
  ((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Clear();
  //line  377
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("// ------------ "+(char)(39)+"code to call CALLBACK functions"+(char)(39));
  // loop line 378
  for(int class_count=((C_Compiler)((C_Generator)((C_Collect_native_functions)THIS.hard_link.Obj).F_Generator_.Obj).F_Comp.Obj).F_All_classes.Count, ci=0; ci<class_count; ci++)
  {
    //line  380
    AL4_object.Object_assign_hard(ref cl, ((C_Compiler)((C_Generator)((C_Collect_native_functions)THIS.hard_link.Obj).F_Generator_.Obj).F_Comp.Obj).F_All_classes.get_obj(ci).Obj);
    // Only classes with callback functions get a shadow_ class and a Methods_shadow_ class. Both
    // are emitted into F_Back rather than F_Code.
    if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
    //line  381
    if(C_Collect_native_functions.M_has_callback_functions(cl))
    {
      //line  383
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("public class shadow_"+((C_Type)cl.Obj).F_Final_name+": "+((C_Type)cl.Obj).F_Final_name);
      //line  384
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("{");
      //line  385
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"public Methods_shadow_"+((C_Type)cl.Obj).F_Final_name+" Do");
      //line  386
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"{");
      //line  387
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+" get { return (Methods_shadow_"+((C_Type)cl.Obj).F_Final_name+")DO; }");
      //line  388
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"}");
      //line  389
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("");
      //line  390
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"public shadow_"+((C_Type)cl.Obj).F_Final_name+"() {");
      //line  391
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+" DO = new Methods_shadow_"+((C_Type)cl.Obj).F_Final_name+"(this);");
      //line  392
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"}");
      //line  393
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("");
      // loop line 395
      for(int method_count=((C_Type)cl.Obj).F_Method.Count, mi=0; mi<method_count; mi++)
      {
        //line  397
        AL4_object.Object_assign_hard(ref fn, ((C_Type)cl.Obj).F_Method.get_obj(mi).Obj);
        // Methods with modifiers 7 and 3 become public static methods on the shadow class. Their
        // signature is built piece by piece on the last F_Back line.
        if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
        //line  399
        if(((C_Fun)fn.Obj).F_Modifiers.get_bool(7) && ((C_Fun)fn.Obj).F_Modifiers.get_bool(3) && !"-".Equals(((C_Fun)fn.Obj).F_A_Name_0))
        {
          //line  400
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Table_callback_f.Add(fn);
          //line  401
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Callback_decl.Add(C_Collect_native_functions.M_method_decl(fn));
          //line  402
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"public static ");
          //line  404
          if(AL4_system.Is_none(((C_Fun)fn.Obj).F_Result))
          {
            //line  406
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1, ((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1)+"void ");
          }
          else
          {
            //line  408
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1, ((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1)+C_Collect_native_functions.M_type_name(((C_Var)((C_Fun)fn.Obj).F_Result.Obj).F_Type_, false, false)+" ");
          }
          //line  410
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1, ((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1)+((C_Fun)fn.Obj).F_Final_name+"(");
          // loop line 411
          for(int param_count=((C_Fun)fn.Obj).F_Param.Count, pi=0; pi<param_count; pi++)
          {
            //line  413
            AL4_object.Object_assign_hard(ref param, ((C_Fun)fn.Obj).F_Param.get_obj(pi).Obj);
            // Each parameter is appended as "type name, ". The trailing comma is removed
            // afterwards. For example, "public static void F(int a, " becomes "...F(int a)", and
            // with no parameters "F(" becomes "F()".
            if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
            //line  414
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1, ((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1)+C_Collect_native_functions.M_type_name(((C_Var)param.Obj).F_Type_, ((C_Var)param.Obj).F_Is_array, ((C_Var)param.Obj).F_Is_fixed)+" "+((C_Var)param.Obj).Do.M_Final_name()+", ");
            //ENDLOOP
          }
          //line  416
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1, C_String_functions.M_Remove_trailing(C_String_functions.M_TrimR(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1)), ",")+")");
          //line  417
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"{");
          //line  418
          THIS.Do.M_body_function(fn);
          //line  419
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"}");
          //line  420
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("");
        }
        //ENDLOOP
      }
      //line  423
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("}");
      //line  424
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("");
      //line  426
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("public class Methods_shadow_"+((C_Type)cl.Obj).F_Final_name+" : Methods_"+((C_Type)cl.Obj).F_Final_name);
      //line  427
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("{");
      //line  428
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"public Methods_shadow_"+((C_Type)cl.Obj).F_Final_name+"(shadow_"+((C_Type)cl.Obj).F_Final_name+" obj_this) { This_obj = obj_this; }");
      //line  429
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"public Methods_shadow_"+((C_Type)cl.Obj).F_Final_name+"() { }");
      //line  430
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("");
      // loop line 431
      for(int method_count=((C_Type)cl.Obj).F_Method.Count, mi=0; mi<method_count; mi++)
      {
        //line  433
        AL4_object.Object_assign_hard(ref fn, ((C_Type)cl.Obj).F_Method.get_obj(mi).Obj);
        // Methods with modifier 7 and without modifier 3 become overrides in Methods_shadow_, so
        // calls made through Do on a shadow object reach the generated body.
        if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
        //line  434
        if(((C_Fun)fn.Obj).F_Modifiers.get_bool(7) && !((C_Fun)fn.Obj).F_Modifiers.get_bool(3) && !"-".Equals(((C_Fun)fn.Obj).F_A_Name_0))
        {
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Table_callback_f.Add(fn);
          //line  438
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Callback_decl.Add(C_Collect_native_functions.M_method_decl(fn));
          //line  440
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"public override ");
          //line  442
          if(AL4_system.Is_none(((C_Fun)fn.Obj).F_Result))
          {
            //line  444
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1, ((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1)+"void ");
          }
          else
          {
            //line  446
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1, ((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1)+C_Collect_native_functions.M_type_name(((C_Var)((C_Fun)fn.Obj).F_Result.Obj).F_Type_, false, false)+" ");
          }
          //line  449
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1, ((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1)+((C_Fun)fn.Obj).F_Final_name+"(");
          // loop line 450
          for(int param_count=((C_Fun)fn.Obj).F_Param.Count, pi=0; pi<param_count; pi++)
          {
            //line  452
            AL4_object.Object_assign_hard(ref param, ((C_Fun)fn.Obj).F_Param.get_obj(pi).Obj);
            // In override signatures, the two object-array type names are replaced by
            // ArrayObjHard. All other type names are used as M_type_name returns them.
            if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
            //line  453
            param_type = C_Collect_native_functions.M_type_name(((C_Var)param.Obj).F_Type_, ((C_Var)param.Obj).F_Is_array, ((C_Var)param.Obj).F_Is_fixed);
            //line  454
            switch(param_type)
            {
              // A dynamic object array becomes ArrayObjHard in the override signature.
              case "DynAObjHard":
              //line  456
              param_type = "ArrayObjHard";break;
              // A fixed object array also becomes ArrayObjHard. Any other type text is left
              // unchanged.
              case "FixAObj":
              //line  457
              param_type = "ArrayObjHard";break;
              //end SWITCH
            }
            //line  471
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1, ((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1)+param_type+" "+((C_Var)param.Obj).Do.M_Final_name()+", ");
            //ENDLOOP
          }
          //line  473
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1, C_String_functions.M_Remove_trailing(C_String_functions.M_Trim(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Back.Count-1)), ",")+")");
          //line  474
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"{");
          //line  475
          THIS.Do.M_body_function(fn);
          //line  476
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"}");
          //line  477
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("");
        }
        //ENDLOOP
      }
      //line  481
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("}");
      //line  482
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("");
    }
    //ENDLOOP
  }
} catch(System.OutOfMemoryException ex) { AL4_system.Any_exception(ex); if(AL4_system.Recursion_counter>1) throw; return;}
finally {cl.Ref_dec_hard();en.Ref_dec_hard();st.Ref_dec_hard();structure.Ref_dec_hard();fn.Ref_dec_hard();param.Ref_dec_hard();}

}


//public Function: Virtual_method  911  .Collect_native_functions+_derived_from
public virtual bool M_derived_from(Ref_obj X_Class, String X_From)
{
// This stays false unless X_From matches the first name of the class or of one of its ancestors.
bool result = false;
//Locals
Ref_obj man = C_Type.NoneObj_C_Type.hard_link;
// Counts the steps taken up the base chain. The walk is bounded by the class count plus one.
int i = 0;

// The finally block releases the hard reference held in man, even when the method returns from
// inside the loop.
try
{
  //line  5
  AL4_object.Object_assign_hard(ref man, X_Class.Obj);
  //line  7
  result = false;
  //line  8
  
  // Loop
  
  int start = 0;
  // A chain cannot have more links than there are classes, so this bound stops the walk even when
  // the F_Base_ links form a cycle.
  int end = (((C_Compiler)((C_Generator)((C_Collect_native_functions)THIS.hard_link.Obj).F_Generator_.Obj).F_Comp.Obj).F_All_classes.Count)+1;
  // Worked example: if the first name of the base of the base of cl is {Separator}, the third
  // comparison matches and the method returns true. The class itself counts as derived from its
  // own name.
  i = start;
  // Each step compares F_Names[0] first and only then moves man to F_Base_. The walk stops when
  // the base is none.
  for(; i < end; i++)
  {
    //line  10
    if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
    //line  11
    if(X_From.Equals(((C_Type)man.Obj).F_Names.get_str(0)))
    {
      //line  13
      result = true;
      //line  14
      return result;
    }
    //line  16
    AL4_object.Object_assign_hard(ref man, ((C_Type)man.Obj).F_Base_.Obj);
    //line  17
    if(AL4_system.Is_none(man)) break;
  }
  //ENDLOOP
  //line  18
  return result;
}

finally{
/* line 32 */man.Ref_dec_hard();
}
}


//public Function: Virtual_method  992  .Collect_native_functions+_body_function
public virtual void M_body_function(Ref_obj X_F)
{
// This holds the push call for a placeholder result. It is chosen by the result type's kind before
// the function name is pushed.
String push_call = "";
// This holds each parameter in turn while the push lines are written. It is released in finally.
Ref_obj param = C_Var.NoneObj_C_Var.hard_link;


// The emitted callback saves RP, sets RP to SP, pushes the result placeholder (or the "--->"
// marker), the function name, the object itself when modifier 3 is not set, and then each
// argument. It calls the interpreted method through M_call_fun, resets SP and restores RP.
try {
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"\t"+"int save_RP = NATIVE_interprete.RP;");
  //line  994
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"\t"+"NATIVE_interprete.RP = NATIVE_interprete.SP;");
  // IF X_F.Obj.F_Result NOT NONE
  if(!AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result))
  {
    //line  999
    switch(((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_Kind)
    {
      // A boolean result reserves its slot with false.
      case KIND_BOOLEAN:
      //line  1000
      push_call = "push_bool(false)";
      break;
      // Byte and enum results share the integer placeholder push_int(0) with KIND_INTEGER.
      case KIND_BYTE:
      case KIND_ENUM:
      push_call = "push_int(0)";
      break;
      case KIND_INTEGER:
      //line  1003
      push_call = "push_int(0)";
      break;
      // A real result reserves its slot with push_real(0).
      case KIND_REAL:
      //line  1006
      push_call = "push_real(0)";
      break;
      // A string result reserves its slot with an empty string literal.
      case KIND_STRING:
      //line  1009
      push_call = "push_str("+(char)(34)+(char)(34)+")";
      break;
      // An object result reserves its slot with the NoneObj_ instance of its class. For a class
      // named T this is push_object(T.NoneObj_T).
      case KIND_OBJECT:
      //line  1012
      push_call = "push_object("+((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_Final_name+".NoneObj_"+((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_Final_name+")";
      break;
      // A structure's NoneObj_ is reached through its enclosing class, for example
      // Outer.Point.NoneObj_Point, because structure types are nested in that class.
      case KIND_STRUCTURE:
      //line  1014
      push_call = "push_object("+((C_Type)((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_In_class_.Obj).F_Final_name+"."+((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_Final_name+".NoneObj_"+((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_Final_name+")";
      break;
    }
    //line  1016
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"\t"+"NATIVE_interprete."+push_call+";");
  }
  else
  {
    //line  1019
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"\t"+"NATIVE_interprete.push_str("+(char)(34)+"--->"+(char)(34)+");");
  }
  //line  1022
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"\t"+"NATIVE_interprete.push_str("+(char)(34)+((C_Fun)X_F.Obj).F_Final_name+(char)(34)+");");
  //line  1024
  if(!((C_Fun)X_F.Obj).F_Modifiers.get_bool(3))
  {
    //line  1026
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"\t"+"NATIVE_interprete.push_object(THIS.hard_link);");
  }
  // loop line 1030
  for(int param_count=((C_Fun)X_F.Obj).F_Param.Count, pi=0; pi<param_count; pi++)
  {
    //line  1032
    AL4_object.Object_assign_hard(ref param, ((C_Fun)X_F.Obj).F_Param.get_obj(pi).Obj);
    if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
    //line  1033
    if(((C_Var)param.Obj).F_Is_array)
    {
      //line  1034
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"\t"+"NATIVE_interprete.push_object("+((C_Var)param.Obj).Do.M_Final_name()+");");
    }
    else
    {
      //line  1035
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"\t"+C_Collect_native_functions.M_push_name(((C_Type)((C_Var)param.Obj).F_Type_.Obj).F_Kind)+"("+((C_Var)param.Obj).Do.M_Final_name()+");");
    }
    //ENDLOOP
  }
  //line  1038
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"\t"+"\t"+"C_Compiler c = (C_Compiler) NATIVE_interprete.Interpreter.F_Comp.Obj;");
  //line  1039
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"\t"+"\t"+"C_Type t = (C_Type)c.F_All_classes.get_obj("+AL4_system.Str(((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Type_total_index)+").Obj;");
  //line  1040
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"\t"+"NATIVE_interprete.Interpreter.Do.M_call_fun(t.F_Method.get_obj("+AL4_system.Str(((C_Fun)X_F.Obj).F_Internal_index)+"));");
  // IF X_F.Obj.F_Result NOT NONE
  if(!AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result))
  {
    //line  1042
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"\t"+"NATIVE_interprete.SP = NATIVE_interprete.RP+1;");
  }
  else
  {
    //line  1044
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"\t"+"NATIVE_interprete.SP = NATIVE_interprete.RP;");
  }
  
  //line  1046
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"\t"+"NATIVE_interprete.RP = save_RP;");
  // IF X_F.Obj.F_Result   NONE
  //line  1047
  if(AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result)) return;
  //line  1049
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Back.Add("\t"+"\t"+"return "+C_Collect_native_functions.M_pop_name(((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_)+"();");
} catch(System.OutOfMemoryException ex) { AL4_system.Any_exception(ex); if(AL4_system.Recursion_counter>1) throw; return;}
finally {param.Ref_dec_hard();}
}


//public Function: Virtual_method  276  .Collect_native_functions+_update_fields_shadow_obj
public virtual void M_update_fields_shadow_obj(Ref_obj X_Class, bool X_Top)
{
// Recursion happens through the F_Base_ chain. The guard throws once Recursion_counter passes
// Max_recursion_deep, and the catch below handles that exception.
if(AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
// The increment is undone in finally, so an exception does not leave the counter raised.
AL4_system.Recursion_counter++;
//Locals
String cls_name = "";
// This holds each field of X_Class in turn. It is released in finally.
Ref_obj field = C_Var.NoneObj_C_Var.hard_link;
// This is the suffix of the get_ and set_ calls in the element-by-element copy lines, such as
// get_int and set_int. It is chosen by the field's kind.
String accessor = "";
// This is the interpreted-side array type used to cast Fields entries. For objects and structures
// it is ArrayObjHard.
String array_type = "";
// This is the shadow-side fixed array type used for whole-array copies. The object and structure
// branch does not assign it, but those kinds never reach the lines that use it.
String fixed_type = "";
// This is the C# type that scalar Fields entries are cast to. When it is "byte", a conversion path
// through Convert.ToInt32 is used instead of a cast.
String value_type = "";
int ii = 0;
// This chooses Object_assign_weak or Object_assign_hard in the emitted reference copies. Field
// names ending in "_" get the weak form.
String link_kind = "";

// Only the top-level call writes the case label and break. Base classes are walked with X_Top
// false, so their fields are written first, inside the derived class's case.
try
{
  // IF X_Top is true
  if(X_Top==true)
  {
    //line  279
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"case "+AL4_system.Str(((C_Type)X_Class.Obj).F_Type_total_index)+":");
  }
  //line  281
  if(!AL4_system.Is_none(((C_Type)X_Class.Obj).F_Base_))
  {
    //line  283
    THIS.Do.M_update_fields_shadow_obj(((C_Type)X_Class.Obj).F_Base_, false);
  }
  //line  286
  cls_name = ((C_Type)X_Class.Obj).F_Final_name;
  // IF X_Class is a structure
  if(((C_Type)X_Class.Obj).F_Kind==KIND_STRUCTURE)
  {
    //line  287
    cls_name = ((C_Type)((C_Type)X_Class.Obj).F_In_class_.Obj).F_Final_name+"."+cls_name;
  }
  // loop line 289
  for(int field_count=((C_Type)X_Class.Obj).F_Field.Count, fi=0; fi<field_count; fi++)
  {
    //line  291
    AL4_object.Object_assign_hard(ref field, ((C_Type)X_Class.Obj).F_Field.get_obj(fi).Obj);
    // Worked example: if B derives from A, the case for B lists A's fields and then B's own
    // fields, each through its own F_Field_index.
    if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
    //line  293
    switch(((C_Type)((C_Var)field.Obj).F_Type_.Obj).F_Kind)
    {
      // Each kind sets all four names used by the lines written below. For example, a real field
      // gives real, ArrayReal, FixAReal and double.
      case KIND_BOOLEAN:
      //line  294
      accessor = "bool";
      //line  295
      array_type = "ArrayBool";
      //line  296
      fixed_type = "FixABool";
      //line  297
      value_type = "bool";
      break;
      // An enum field is copied as a byte, like a byte field.
      case KIND_BYTE:
      case KIND_ENUM:
      //line  299
      accessor = "byte";
      //line  300
      array_type = "ArrayByte";
      //line  301
      fixed_type = "FixAByte";
      //line  302
      value_type = "byte";
      break;
      case KIND_INTEGER:
      //line  304
      accessor = "int";
      //line  305
      array_type = "ArrayInt";
      //line  306
      fixed_type = "FixAInt";
      //line  307
      value_type = "int";
      break;
      case KIND_REAL:
      //line  309
      accessor = "real";
      //line  310
      array_type = "ArrayReal";
      //line  311
      fixed_type = "FixAReal";
      //line  312
      value_type = "double";
      break;
      case KIND_STRING:
      //line  314
      accessor = "str";
      //line  315
      array_type = "ArrayStr";
      //line  316
      fixed_type = "FixAStr";
      //line  317
      value_type = "String";
      break;
      case KIND_OBJECT:
      case KIND_STRUCTURE:
      //line  319
      accessor = "obj";
      //line  320
      value_type = "Ref_obj";
      //line  321
      array_type = "ArrayObjHard";
      // An object or structure field leaves fixed_type as set by an earlier field. The fixed-array
      // branches below skip object kinds, so that value is not used for these kinds.
      break;
    }
    //line  324
    if(((C_Var)field.Obj).F_Is_fixed==true && "{".Equals(AL4_system.Single_symbol(((C_Var)field.Obj).F_Size_n, 0)) && ((C_Collect_native_functions)THIS.hard_link.Obj).F_update_from_shadow_obj==false)
    {
      //line  325
      ii = 0;
      // loop line 327
      int last_item = ((C_Type)((C_Var)field.Obj).F_Size_type_.Obj).F_Items.Count-1;
      // A fixed array whose size text starts with "{" is copied one element at a time over the
      // items of F_Size_type_. For example, a size type with three items gives three lines for
      // indices 0, 1 and 2.
      for(; ii<=last_item; ii++)
      {
        //line  329
        if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
        //line  331
        ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"(("+cls_name+")shadow.Obj)."+((C_Var)field.Obj).Do.M_Final_name()+".set_"+accessor+"("+AL4_system.Str(ii)+", (("+array_type+")(((AL4_object_interpreted)Obj_i.Obj).Fields["+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+"])).get_"+accessor+"("+AL4_system.Str(ii)+"));/*a1*/");
        //ENDLOOP
      }
    }
    //line  334
    else if(((C_Var)field.Obj).F_Is_fixed==true && "{".Equals(AL4_system.Single_symbol(((C_Var)field.Obj).F_Size_n, 0)) && ((C_Collect_native_functions)THIS.hard_link.Obj).F_update_from_shadow_obj==true)
    {
      //line  335
      ii = 0;
      // loop line 337
      int last_item = ((C_Type)((C_Var)field.Obj).F_Size_type_.Obj).F_Items.Count-1;
      // In the reverse direction, each element is read from the shadow object's field and written
      // into the interpreted array at the same index.
      for(; ii<=last_item; ii++)
      {
        //line  339
        if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
        //line  342
        ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"(("+array_type+")(((AL4_object_interpreted)Obj_i.Obj).Fields["+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+"])).set_"+accessor+"("+AL4_system.Str(ii)+", (("+cls_name+")shadow.Obj)."+((C_Var)field.Obj).Do.M_Final_name()+".get_"+accessor+"("+AL4_system.Str(ii)+"));/*a2*/");
        //ENDLOOP
      }
    }
    else
    {
      // IF field is an array and the name does not end with "_"
      if(((C_Var)field.Obj).F_Is_array && ((C_Collect_native_functions)THIS.hard_link.Obj).F_update_from_shadow_obj==false && !"_".Equals(AL4_system.Single_symbol(((C_Var)field.Obj).F_Names.get_str(0), ((C_Var)field.Obj).F_Names.get_str(0).Length-1)))
      {
        // An object array without the trailing "_" is not assigned as a whole. Instead, the
        // emitted loop calls get_Shadow on each interpreted element, and continue skips all the
        // later branches.
        byte[] obj_kinds = {KIND_OBJECT, KIND_STRUCTURE};
        if(AL4_system.ArrayContains(obj_kinds,((C_Type)((C_Var)field.Obj).F_Type_.Obj).F_Kind))
        {
          //line  346
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"if ("+"((AL4_object_interpreted)Obj_i.Obj)."+"Fields.Count > "+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+")");
          //line  347
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"for (int j = 0; j < (("+array_type+")(((AL4_object_interpreted)Obj_i.Obj)).Fields["+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+"]).Count; j++)");
          //line  348
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"{");
          //line  350
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"Ref_obj x = (("+array_type+")(((AL4_object_interpreted)Obj_i.Obj)).Fields["+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+"]).get_obj(j);/*a3*/");
          //line  351
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"if (x.Obj is AL4_object_interpreted)");
          //line  352
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"\t"+"((AL4_object_interpreted)x.Obj).get_Shadow();/*a4*/");
          //line  353
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"}");
          // When the element kind is not an object, execution falls through, so a fixed primitive
          // array can still be handled by the whole-array branch below.
          continue;
        }
      }
      // IF field is fixed and update_from_shadow_obj is false
      if(((C_Var)field.Obj).F_Is_fixed==true && ((C_Collect_native_functions)THIS.hard_link.Obj).F_update_from_shadow_obj==false)
      {
        // A fixed non-object array other than DATA is copied as a whole, by casting the Fields
        // entry to fixed_type. The Fields.Count guard skips objects that have fewer fields.
        byte[] obj_kinds = {KIND_OBJECT, KIND_STRUCTURE};
        if(!AL4_system.ArrayContains(obj_kinds,((C_Type)((C_Var)field.Obj).F_Type_.Obj).F_Kind) && !"DATA".Equals(((C_Var)field.Obj).F_Names.get_str(0)))
        {
          //line  356
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"if ("+"((AL4_object_interpreted)Obj_i.Obj)."+"Fields.Count > "+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+")");
          //line  358
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"(("+cls_name+")shadow.Obj)."+((C_Var)field.Obj).Do.M_Final_name()+" = ("+fixed_type+")(((AL4_object_interpreted)Obj_i.Obj).Fields["+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+"]);/*a5*/");
          // continue keeps the non-array branches from also writing a line for this field.
          continue;
        }
      }
      // IF field is fixed and update_from_shadow_obj is true
      if(((C_Var)field.Obj).F_Is_fixed==true && ((C_Collect_native_functions)THIS.hard_link.Obj).F_update_from_shadow_obj==true)
      {
        // This is the reverse whole-array copy: the shadow's fixed array reference is stored back
        // into the Fields entry. DATA fields and object kinds are again excluded.
        byte[] obj_kinds = {KIND_OBJECT, KIND_STRUCTURE};
        if(!AL4_system.ArrayContains(obj_kinds,((C_Type)((C_Var)field.Obj).F_Type_.Obj).F_Kind) && !"DATA".Equals(((C_Var)field.Obj).F_Names.get_str(0)))
        {
          //line  361
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"if ("+"((AL4_object_interpreted)Obj_i.Obj)."+"Fields.Count > "+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+")");
          //line  363
          ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"(((AL4_object_interpreted)Obj_i.Obj).Fields["+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+"]) = (("+cls_name+")shadow.Obj)."+((C_Var)field.Obj).Do.M_Final_name()+";/*a6*/");
          // Any array that reaches past this point is skipped by the check below, because only
          // non-array fields are handled after it.
          continue;
        }
      }
      // IF field is not an array
      if(!((C_Var)field.Obj).F_Is_array)
      {
        // IF update_from_shadow_obj is false
        if(((C_Collect_native_functions)THIS.hard_link.Obj).F_update_from_shadow_obj==false)
        {
          //line  368
          // IF the name ends with "_"
          if("_".Equals(AL4_system.Single_symbol(((C_Var)field.Obj).F_Names.get_str(0), ((C_Var)field.Obj).F_Names.get_str(0).Length-1)))
          {
            //line  369
            link_kind = "weak";
          }
          else
          {
            //line  370
            link_kind = "hard";
          }
          // A byte or enum value goes through object and Convert.ToInt32 before the cast to byte.
          // For example, a stored 3 of any integer type becomes (byte)3.
          if("byte".Equals(value_type))
          {
            //line  371
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"if ("+"((AL4_object_interpreted)Obj_i.Obj)."+"Fields.Count > "+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+")");
            //line  372
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"{");
            //line  374
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"object x = (((AL4_object_interpreted)Obj_i.Obj).Fields["+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+"]);/*a7*/");
            //line  375
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"int i = Convert.ToInt32(x);/*a8*/");
            //line  376
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"(("+cls_name+")shadow.Obj)."+((C_Var)field.Obj).Do.M_Final_name()+" = (byte)i;/*a9*/");
            //line  377
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"}");
          }
          else
          {
            // For an object field, the shadow field is linked to the field object's shadow_, and
            // only when the field is not NONE and already has a shadow.
            byte[] obj_kinds = {KIND_OBJECT, KIND_STRUCTURE};
            // A plain value falls to the direct cast in the else branch, for example (double) for
            // a real field.
            if(AL4_system.ArrayContains(obj_kinds,((C_Type)((C_Var)field.Obj).F_Type_.Obj).F_Kind))
            {
              //line  379
              ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"if ("+"((AL4_object_interpreted)Obj_i.Obj)."+"Fields.Count > "+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+")");
              //line  380
              ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"{");
              //line  382
              ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"Ref_obj rFld = (Ref_obj)((AL4_object_interpreted)Obj_i.Obj).Fields["+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+"];/*b1*/");
              //line  383
              ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"if (!rFld.Obj.Is_NONE_object)");
              //line  384
              ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"{");
              //line  386
              ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"\t"+"AL4_object_interpreted iFld = (AL4_object_interpreted)rFld.Obj;/*b2*/");
              //line  387
              ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"\t"+"if (iFld.shadow_ != null)");
              //line  388
              ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"\t"+"\t"+"AL4_object.Object_assign_"+link_kind+"(ref  (("+cls_name+")shadow.Obj)."+((C_Var)field.Obj).Do.M_Final_name()+", iFld.shadow_.Obj);/*b3*/");
              //line  389
              ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"}");
              //line  390
              ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"}");
            }
            else
            {
              //line  393
              ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t");
              //line  395
              ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"if ("+"((AL4_object_interpreted)Obj_i.Obj)."+"Fields.Count > "+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+")");
              //line  396
              ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("   (("+cls_name+")shadow.Obj)."+((C_Var)field.Obj).Do.M_Final_name()+" = ("+value_type+")(((AL4_object_interpreted)Obj_i.Obj).Fields["+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+"]);/*b4*/");
            }
          }
        }
        // IF update_from_shadow_obj is true
        else if(((C_Collect_native_functions)THIS.hard_link.Obj).F_update_from_shadow_obj==true)
        {
          // IF the name ends with "_"
          if("_".Equals(AL4_system.Single_symbol(((C_Var)field.Obj).F_Names.get_str(0), ((C_Var)field.Obj).F_Names.get_str(0).Length-1)))
          {
            //line  413
            link_kind = "weak";
          }
          else
          {
            //line  414
            link_kind = "hard";
          }
          // In the reverse direction, an object field takes the Origin_ of the shadow field's
          // object and stores it back into Fields with a weak or hard link.
          byte[] obj_kinds = {KIND_OBJECT, KIND_STRUCTURE};
          // Plain values are assigned straight from the shadow field into Fields, with no
          // conversion, in the reverse direction.
          if(AL4_system.ArrayContains(obj_kinds,((C_Type)((C_Var)field.Obj).F_Type_.Obj).F_Kind))
          {
            //line  416
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"if ("+"((AL4_object_interpreted)Obj_i.Obj)."+"Fields.Count > "+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+")");
            //line  417
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"{");
            //line  419
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"Ref_obj rFld = (Ref_obj)((AL4_object_interpreted)Obj_i.Obj).Fields["+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+"];/*b5*/");
            //line  420
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"if ((("+cls_name+")shadow.Obj)."+((C_Var)field.Obj).Do.M_Final_name()+".Obj.Origin_ != null)");
            //line  421
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"\t"+"AL4_object.Object_assign_"+link_kind+"(ref rFld, (("+cls_name+")shadow.Obj)."+((C_Var)field.Obj).Do.M_Final_name()+".Obj.Origin_.Obj);/*b6*/");
            //line  422
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"((AL4_object_interpreted)Obj_i.Obj).Fields["+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+"] = rFld;/*b7*/");
            //line  423
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"}");
          }
          else
          {
            //line  424
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"if ("+"((AL4_object_interpreted)Obj_i.Obj)."+"Fields.Count > "+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+")");
            //line  426
            ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"(((AL4_object_interpreted)Obj_i.Obj).Fields["+AL4_system.Str(((C_Var)field.Obj).F_Field_index)+"]) = (("+cls_name+")shadow.Obj)."+((C_Var)field.Obj).Do.M_Final_name()+";/*b8*/");
          }
        }
      }
    }
    //ENDLOOP
  }
  
  //line  432
  // IF X_Top is true
  if(X_Top==true)
  {
    //line  433
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"break;/*b9*/");
  }
} catch(System.OutOfMemoryException ex) { AL4_system.Any_exception(ex); if(AL4_system.Recursion_counter>1) throw; return;}
catch(AL4.TooDeepRecursionException ex) { AL4_system.Any_exception(ex); if(AL4_system.Recursion_counter>1) throw; return;}

finally{
// The counter is decremented in every exit path, so calls with X_Top true and false stay balanced.
AL4_system.Recursion_counter--;
/* line 434 */field.Ref_dec_hard();
}
}


//public Function: Virtual_method  852  .Collect_native_functions+_code_call_native
public virtual void M_code_call_native(Ref_obj X_F)
{
//Locals
int i = 0;
// This holds each parameter in turn for the reading pass and for the update-after-call pass.
Ref_obj param = C_Var.NoneObj_C_Var.hard_link;
// This first holds the declared type of each parameter and later the result's type, for the
// "Result =" line.
String type_name = "";
// This is text put before the stack read, either a cast or a conversion call, chosen by the
// parameter's kind. It is reset for every parameter.
String cast_prefix = "";
// This closes the conversion call opened by cast_prefix. It stays empty for plain casts.
String cast_suffix = "";
// This is the push method for the result. It is only set when the function has a result.
String push_name = "";
// This holds each parameter again while the argument list of the call is built.
Ref_obj arg = C_Var.NoneObj_C_Var.hard_link;

// The emitted case opens its own block, so names such as p1 and Result do not clash between cases
// of the dispatcher switch.
try {
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"{");
  // loop line 855
  int param_count = ((C_Fun)X_F.Obj).F_Param.Count;
  // Parameter n (counting from 1) is read from Stack[RP + n + 1]. For example, the third parameter
  // gives p3 read from Stack[NATIVE_interprete.RP + 4].
  for(i = 0; i<param_count; i++)
  {
    //line  856
    if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
    //line  857
    AL4_object.Object_assign_hard(ref param, ((C_Fun)X_F.Obj).F_Param.get_obj(i).Obj);
    //line  858
    type_name = C_Collect_native_functions.M_type_name(((C_Var)param.Obj).F_Type_, ((C_Var)param.Obj).F_Is_array, ((C_Var)param.Obj).F_Is_fixed);
    //line  859
    cast_prefix = "";
    // IF param is not an array
    if(((C_Var)param.Obj).F_Is_array==false)
    {
      //line  860
      cast_suffix = "";
      //line  863
      switch(((C_Type)((C_Var)param.Obj).F_Type_.Obj).F_Kind)
      {
        // A boolean is unboxed with a direct cast.
        case KIND_BOOLEAN:
        //line  864
        cast_prefix = "(Boolean)";
        break;
        // Byte and enum values go through Convert.ToInt32 and then a byte cast, so any integer
        // type stored on the stack is accepted.
        case KIND_BYTE:
        case KIND_ENUM:
        //line  867
        cast_prefix = "(byte)Convert.ToInt32(";
        //line  868
        cast_suffix = ")";
        break;
        // An integer is read through Convert.ToInt32 rather than by unboxing, so a byte or other
        // integer type stored on the stack still converts.
        case KIND_INTEGER:
        cast_prefix = "Convert.ToInt32(";
        cast_suffix = ")";
        break;
        case KIND_REAL:
        //line  872
        cast_prefix = "Convert.ToDouble(";
        //line  873
        cast_suffix = ")";
        break;
        // A string is unboxed with a direct cast.
        case KIND_STRING:
        //line  877
        cast_prefix = "(String)";
        break;
        // An object or structure stays a Ref_obj. Its shadow is obtained separately below.
        case KIND_OBJECT:
        case KIND_STRUCTURE:
        //line  880
        cast_prefix = "(Ref_obj)";
        break;
      }
      //line  882
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+type_name+" p"+AL4_system.Str(i+1)+" = "+cast_prefix+"NATIVE_interprete.Stack[NATIVE_interprete.RP + "+AL4_system.Str(i+2)+"]"+cast_suffix+";/*c1*/");
      // IF param is an object or a structure
      byte[] obj_kinds = {KIND_OBJECT, KIND_STRUCTURE};
      // For an object or structure that is not an array, P<n> holds the shadow passed to native
      // code, while p<n> keeps the interpreted reference used for the update after the call.
      if(AL4_system.ArrayContains(obj_kinds,((C_Type)((C_Var)param.Obj).F_Type_.Obj).F_Kind) && !(((C_Var)param.Obj).F_Is_array==true))
      {
        //line  885
        ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"Ref_obj P"+AL4_system.Str(i+1)+" = AL4_object.NoneObj_AL4_object.hard_link;/*c2*/");
        //line  886
        ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"if (!p"+AL4_system.Str(i+1)+".Obj.Is_NONE_object)");
        //line  887
        ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"\t"+"P"+AL4_system.Str(i+1)+" = ((AL4_object_interpreted)p"+AL4_system.Str(i+1)+".Obj).get_Shadow();/*c3*/");
        // This also writes get_Shadow calls for the object's own object fields, so nested objects
        // have shadows before the native call.
        THIS.Do.M_call_get_shadow_nested("((AL4_object_interpreted)p"+AL4_system.Str(i+1)+".Obj)", ((C_Var)param.Obj).F_Type_);
      }
    }
    else
    {
      //line  892
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+type_name+" p"+AL4_system.Str(i+1)+" = ("+type_name+")NATIVE_interprete.Stack[NATIVE_interprete.RP + "+AL4_system.Str(i+2)+"];/*c4*/");
    }
    //ENDLOOP
  }
  // IF the function is not static
  if(!((C_Fun)X_F.Obj).F_Modifiers.get_bool(3))
  {
    //line  897
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Final_name+" _This = ("+((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Final_name+")"+"\t"+"((Ref_obj"+")NATIVE_interprete.pop_object()).Obj;/*c5*/");
  }
  //line  899
  // IF   X_F.Obj.F_Result IS NOT NONE
  if(!AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result))
  {
    //line  900
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"NATIVE_interprete.SP = NATIVE_interprete.RP;/*c6*/");
    //line  901
    type_name = C_Collect_native_functions.M_type_name(((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_, false, false);
    //line  903
    push_name = C_Collect_native_functions.M_push_name(((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_Kind);
    //line  904
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+type_name+" Result = ");
  }
  else
  {
    //line  905
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t");
  }
  //line  907
  // IF the function is not static
  if(!((C_Fun)X_F.Obj).F_Modifiers.get_bool(3))
  {
    //line  908
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.Count-1, ((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.Count-1)+"_This.Do."+((C_Fun)X_F.Obj).F_Final_name+"(");
  }
  else
  {
    //line  909
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.Count-1, ((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.Count-1)+((C_Type)((C_Fun)X_F.Obj).Do.M_Class().Obj).F_Final_name+"."+((C_Fun)X_F.Obj).F_Final_name+"(");
  }
  // loop line 910
  for(int arg_count=((C_Fun)X_F.Obj).F_Param.Count, ai=0; ai<arg_count; ai++)
  {
    //line  913
    AL4_object.Object_assign_hard(ref arg, ((C_Fun)X_F.Obj).F_Param.get_obj(ai).Obj);
    //line  912
    if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
    // IF arg is not an array and is an object or a structure
    if(((C_Var)arg.Obj).F_Is_array==false)
    {
      // Non-array object arguments are passed as P<n>, their shadows, and all other arguments as
      // p<n>.
      byte[] obj_kinds = {KIND_OBJECT, KIND_STRUCTURE};
      // Arrays always take the p<n> branch, even when their elements are objects.
      if(AL4_system.ArrayContains(obj_kinds,((C_Type)((C_Var)arg.Obj).F_Type_.Obj).F_Kind))
      {
        //line  914
        ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.Count-1, ((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.Count-1)+"P"+AL4_system.Str(ai+1)+", ");
        // continue keeps the plain p<n> from being appended as well.
        continue;
      }
    }
    //line  916
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.Count-1, ((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.Count-1)+"p"+AL4_system.Str(ai+1)+", ");
    //ENDLOOP
  }
  //line  920
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.Count-1, C_String_functions.M_Remove_trailing(C_String_functions.M_TrimR(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.Count-1)), ",")+");/*c5*/");
  //line  923
  // IF the result is an object or a structure
  byte[] result_kinds = {KIND_OBJECT, KIND_STRUCTURE};
  // An object result is wrapped in a new interpreted object of the mapped type. Result becomes its
  // shadow_, update_from_Shadow copies the fields in, and the wrapper is pushed.
  if(AL4_system.ArrayContains(result_kinds,((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_Kind))
  {
    //line  924
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"Ref_obj result = NATIVE_interprete.New_object(AL4_system.Table_original_types_to_new_types["+AL4_system.Str(((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_Type_total_index)+"], "+AL4_system.Str(((C_Type)((C_Var)((C_Fun)X_F.Obj).F_Result.Obj).F_Type_.Obj).F_Type_total_index)+");/*c7*/");
    //line  925
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"((AL4_object_interpreted)result.Obj).shadow_ = Result;/*c8*/");
    //line  926
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"((AL4_object_interpreted)result.Obj).update_from_Shadow();/*c9*/");
    //line  927
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+(push_name)+"(result);/*d1*/");
  }
  // IF   X_F.Obj.F_Result NOT NONE
  else if(!AL4_system.Is_none(((C_Fun)X_F.Obj).F_Result))
  {
    //line  928
    ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+(push_name)+"(Result);/*d2*/");
  }
  // loop line 931
  param_count = ((C_Fun)X_F.Obj).F_Param.Count;
  // After the call, interpreted object arguments are refreshed from their shadows, so changes made
  // by native code are written back.
  for(i = 0; i<param_count; i++)
  {
    //line  932
    if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
    //line  933
    AL4_object.Object_assign_hard(ref param, ((C_Fun)X_F.Obj).F_Param.get_obj(i).Obj);
    // IF param is an object and not an array
    byte[] object_kind = {KIND_OBJECT};
    // Object arguments are refreshed only when they are not NONE.
    if(AL4_system.ArrayContains(object_kind,((C_Type)((C_Var)param.Obj).F_Type_.Obj).F_Kind) && !((C_Var)param.Obj).F_Is_array)
    {
      //line  934
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"if (!p"+AL4_system.Str(i+1)+".Obj.Is_NONE_object)");
      //line  935
      ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"\t"+"((AL4_object_interpreted)p"+AL4_system.Str(i+1)+".Obj).update_from_Shadow();/*d4*/");
    }
    else
    {
      // IF param is a structure and not an array
      byte[] structure_kind = {KIND_STRUCTURE};
      // Structure arguments are refreshed with no NONE check.
      if(AL4_system.ArrayContains(structure_kind,((C_Type)((C_Var)param.Obj).F_Type_.Obj).F_Kind) && !((C_Var)param.Obj).F_Is_array)
      {
        //line  938
        ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"((AL4_object_interpreted)p"+AL4_system.Str(i+1)+".Obj).update_from_Shadow();/*d5*/");
      }
    }
    //ENDLOOP
  }
  //line  947
  ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"}");
} catch(System.OutOfMemoryException ex) { AL4_system.Any_exception(ex); if(AL4_system.Recursion_counter>1) throw; return;}
finally {param.Ref_dec_hard();arg.Ref_dec_hard();}
}


//public Function: Virtual_method  304  .Collect_native_functions+_call_get_shadow_nested
public virtual void M_call_get_shadow_nested(String X_V, Ref_obj X_T)
{
// This holds each field of X_T in turn. It is released in finally.
Ref_obj rFld = C_Var.NoneObj_C_Var.hard_link;
// This is X_V with the "(AL4_object_interpreted)" cast text removed. For example,
// "((AL4_object_interpreted)p1.Obj)" becomes "(p1.Obj)" for the Is_NONE_object test.
String nvFld = "";


// The Fields index written is the field's position i in F_Field, not F_Field_index. The method
// goes only one level deep; fields of those fields are not visited.
try {
  // loop line 307
  for(int field_count=((C_Type)X_T.Obj).F_Field.Count, i=0; i<field_count; i++)
  {
    //line  309
    AL4_object.Object_assign_hard(ref rFld, ((C_Type)X_T.Obj).F_Field.get_obj(i).Obj);
    //line  308
    if((AL4_system.global_activity_counter= AL4_system.global_activity_counter-1) < 0) AL4_system.check_long_operation();
    // Only object or structure fields whose names do not end in "_" get get_Shadow calls, so
    // fields with a trailing "_" are left without shadows here.
    byte[] obj_kinds = {KIND_OBJECT, KIND_STRUCTURE};
    // A single object field is guarded by both a NONE test and a Fields.Count test. An array field
    // is cast to DynAObjHard, and get_Shadow is called on each of its elements.
    if(AL4_system.ArrayContains(obj_kinds,((C_Type)((C_Var)rFld.Obj).F_Type_.Obj).F_Kind) && !"_".Equals(AL4_system.Single_symbol(((C_Var)rFld.Obj).F_Names.get_str(0), ((C_Var)rFld.Obj).F_Names.get_str(0).Length-1)))
    {
      // IF   rFld.Obj.F_Is_array is false
      if(((C_Var)rFld.Obj).F_Is_array==false)
      {
        //line  311
        nvFld = C_String_functions.M_Replace(X_V, "(AL4_object_interpreted)", "");
        //line  312
        ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"if (!"+nvFld+".Is_NONE_object");
        //line  313
        ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.set_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.Count-1, ((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.get_str(((C_Collect_native_functions)THIS.hard_link.Obj).F_Code.Count-1)+" && "+X_V+".Fields.Count > "+AL4_system.Str(i)+")");
        //line  314
        ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"\t"+"((AL4_object_interpreted)((Ref_obj)"+X_V+".Fields["+AL4_system.Str(i)+"]).Obj).get_Shadow();/*e1*/");
      }
      else
      {
        //line  316
        ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"if ("+X_V+".Fields.Count > "+AL4_system.Str(i)+")");
        //line  317
        ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"for (int i=0; i < (("+"DynAObjHard"+")"+X_V+".Fields["+AL4_system.Str(i)+"]).Count; i++)");
        //line  318
        ((C_Collect_native_functions)THIS.hard_link.Obj.write).F_Code.Add("\t"+"\t"+"\t"+"\t"+"((AL4_object_interpreted)((("+"DynAObjHard"+")"+X_V+".Fields["+AL4_system.Str(i)+"]).get_obj(i)).Obj).get_Shadow();/*e2*/");
      }
    }
    //ENDLOOP
  }
} catch(System.OutOfMemoryException ex) { AL4_system.Any_exception(ex); if(AL4_system.Recursion_counter>1) throw; return;}
finally {rFld.Ref_dec_hard();}
}
/// <summary>
/// This runs when the object is destroyed. It releases the generator link and clears every
/// collected list.
/// </summary>
public override void DESTRUCT()
{
// The body is empty, so only the finally block below does any work.
try {
} finally {
  // The generator link is set to the none object with a weak assignment.
  AL4_object.Object_assign_weak(ref THIS.F_Generator_, C_Generator.NoneObj_C_Generator);
  // The generated main code lines are dropped, so they must be read before the object is
  // destroyed.
  THIS.F_Code.Clear();
  THIS.F_Table_native_f.Clear();
  THIS.F_Decl.Clear();
  // The generated callback class lines in F_Back are dropped as well.
  THIS.F_Back.Clear();
  THIS.F_Table_callback_f.Clear();
  THIS.F_Callback_decl.Clear();
  // The base cleanup runs last, after this object's own lists are cleared.
  base.DESTRUCT();}
}

}


}
