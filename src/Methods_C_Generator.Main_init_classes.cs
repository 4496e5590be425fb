/*
 * Emits C# source text for a generated program: the Main entry point, optional leak-report
 * helpers, the static class-initialization sequence, enum name tables and field declarations. Each
 * method appends lines to the generator's output list F_o through THIS.write, so the generated
 * text follows the order of the calls. M_generate_main writes the leak helpers ahead of Main when
 * the defined names contain "$REPORT_LEAKS". It then calls M_generate_init_classes inside Main,
 * and that method uses M_do_init_obj to order nested structure initializers. Reference holders
 * start as None hard links, are reassigned with Object_assign_hard and released with Ref_dec_hard
 * in finally blocks.
 */
using System;
using System.Collections.Generic;
namespace AL4_project {
public partial class Methods_C_Generator : AL4.Methods_AL4_object {

  /// <summary>
  /// Writes Main so that it copies args into System_parameters and runs the class initializers.
  /// Inside a try it runs either the tests or the class's own Main function, then the optional
  /// logging, profiler and leak-report calls. A catch for Stop reports the exception, and when
  /// Stop_message is non-empty it prints "STOP: " plus the message and waits for a line of input.
  /// </summary>
  public virtual void M_generate_main(AL4.Ref_obj X_Class)
  {
    // Set only when the helpers were emitted, so Report_leaks() is called in Main only when its
    // definition exists in the output.
    bool R_report_leaks = false;
    // Starting from None hard links lets the finally block call Ref_dec_hard on both holders
    // whatever path was taken.
    AL4.Ref_obj R_F = C_Fun.NoneObj_C_Fun.hard_link;
    AL4.Ref_obj R_C2=C_Type.NoneObj_C_Type.hard_link;

    try
    {
      // A substring search, so "$REPORT_LEAKS" anywhere in F_Defined_name turns it on; the helpers
      // go out before Main, at class level.
      if (((C_Compiler)(THIS).F_Comp.Obj).F_Defined_name.
               IndexOf("$REPORT_LEAKS") >= 0)
      {
        THIS.Do.M_generate_report_leaks();
        R_report_leaks = true;
      }
      // The final name of the Main function found here is what the generated Main calls when not
      // in test mode.
      AL4.AL4_object.Object_assign_hard(ref R_F,
           ((C_Type)X_Class.Obj).Do.M_Find_fun("Main", true).Obj);

      ((C_Generator)THIS.write).F_o.Add("\r\n" +
                C_Generator.M_sp(8) + "[STAThread]" + "\r\n" +
                C_Generator.M_sp(8) +
                "static void Main(string[] args)" + "\r\n" +
                C_Generator.M_sp(8) + "{" + "\r\n" +
                C_Generator.M_sp(8) + "\t" +
                "for (int i = 0; i < args.Length; i++)"
                + "\r\n" +
                C_Generator.M_sp(8) + "\t" + "\t" +
       "AL4_system.System_parameters.Add(args[i]);"
                );

      // Initializer calls are written before the try block, so they run outside the Stop handler.
      THIS.Do.M_generate_init_classes();
      ((C_Generator)THIS.write).F_o.Add(
      "\r\n" + C_Generator.M_sp(8) + "    try {");

      if ( ((C_Compiler)THIS.F_Comp.Obj).F_Noconsole )
        ((C_Generator)THIS.write).F_o.Add(
       C_Generator.M_sp(8) + "AL4_system.Need_console = true;");


      // In test mode the class's own Do_tests() is called unqualified. Other classes with a
      // non-empty F_Test that M_Class_needs_testing accepts get a qualified call; X_Class is
      // excluded so its tests are not called twice.
      if (((C_Compiler)THIS.F_Comp.Obj).F_TEST_value)
      {
        ((C_Generator)THIS.write).F_o.Add(
                C_Generator.M_sp(16) + "Do_tests();");

        int countR2=((C_Compiler)THIS.F_Comp.Obj).F_All_classes.Count;
        for (int R2=0;R2<countR2; R2++)
        {
          AL4.AL4_object.Object_assign_hard(ref R_C2,
           ((C_Compiler)THIS.F_Comp.Obj).F_All_classes.get_obj(R2).Obj);
         // Each loop step decrements the shared activity counter, and once it drops below zero
         // check_long_operation is called; the same pattern recurs in every loop here.
         if (0 > --AL4.AL4_system.global_activity_counter){ AL4.AL4_system.check_long_operation();}

          if ( (C_Type)R_C2.Obj != (C_Type)X_Class.Obj &&
               ((C_Type)R_C2.Obj).F_Test.Count!=0 &&
               C_Testing.M_Class_needs_testing(R_C2))
          {
          ((C_Generator)THIS.write).F_o.Add(
            C_Generator.M_sp(16) + ((C_Type)R_C2.Obj).F_Final_name + ".Do_tests();");
          }
        }
      }
      else
        ((C_Generator)THIS.write).F_o.Add(C_Generator.M_sp(16) +
                              ((C_Fun)R_F.Obj).F_Final_name + "();");

      // The logging and profiler calls come after the user code, so they run once it finishes
      // normally.
      if (((C_Generator)THIS).F_LOGGING_METHODS)
      {
       ((C_Generator)THIS.write).F_o.Add(C_Generator.M_sp(16) +
                     "AL4_log_methods.log_method(" + "\"" + "\"" + ");");
      }
      if (((C_Generator)THIS).F_use_profiler!="")
      {
       ((C_Generator)THIS.write).F_o.Add(C_Generator.M_sp(16) +
                     "AL4_system.Profiler_save_reset();");
      }

      // Report_leaks() is the last call inside the generated try, after the user code and the
      // profiler save.
      if (R_report_leaks)
      {
        ((C_Generator)THIS.write).F_o.
        Add(C_Generator.M_sp(16) + "Report_leaks();");
      }

       ((C_Generator)THIS.write).F_o.Add(C_Generator.M_sp(8) +
        "    } catch (Stop S) {");
       ((C_Generator)THIS.write).F_o.Add( C_Generator.M_sp(8) +
        "      AL4_system.Any_exception(S);");
       ((C_Generator)THIS.write).F_o.Add(C_Generator.M_sp(8) +
        "\t" + "\t" + "if (S.Stop_message != " + "\"" + "\"" +") {");
       ((C_Generator)THIS.write).F_o.Add(C_Generator.M_sp(8) +
        "      " + "\t" + "AL4_system.WriteLine(" + "\"" + "STOP: " +
          "\"" + " + ");
        ((C_Generator)THIS.write).F_o.Add(C_Generator.M_sp(8) +
        "          " + "\t" + "S.Stop_message);");
        ((C_Generator)THIS.write).F_o.Add(C_Generator.M_sp(8) +
        "      " + "\t" + "Console.ReadLine();");
        ((C_Generator)THIS.write).F_o.Add(C_Generator.M_sp(8) +
        "\t" + "\t" + "}");
        ((C_Generator)THIS.write).F_o.Add(C_Generator.M_sp(8) +
        "    }");
        ((C_Generator)THIS.write).F_o.Add(C_Generator.M_sp(8) +
        "}" );
        ((C_Generator)THIS.write).F_o.Add("");
    }
    catch (OutOfMemoryException R_x)
    {
      // Out-of-memory is reported via Any_exception and rethrown only when nested
      // (Recursion_counter above 1); at the outer level it is swallowed and the output may stop
      // partway.
      AL4.AL4_system.Any_exception(R_x);
      if (AL4.AL4_system.Recursion_counter > 1) throw;
    }
    finally
    {
      R_F.Ref_dec_hard();
      R_C2.Ref_dec_hard();
    }
  }

  /// <summary>
  /// Emits add_report and Report_leaks. add_report adds a tab-separated line only when the counts
  /// differ; for example 5 constructions and 3 destructions give "5\t3\tName", while equal counts
  /// add nothing. If any line was added, a header row is inserted at index 0. The list is saved as
  /// Report_leaks.txt in F_Destination, which is written as a verbatim literal with a trailing
  /// slash ensured.
  /// </summary>
  public virtual void M_generate_report_leaks()
  {
    AL4.Ref_obj R_C=C_Type.NoneObj_C_Type.hard_link;

    try
    {
      ((C_Generator)THIS.write).F_o.
      Add("\r\n"+
      "    static void add_report(String class_nm,"+ "\r\n" +
      "         long n_constr, long n_destr, List<String> RL)" + "\r\n" +
      "    {"+ "\r\n" +
      "        if (n_constr == n_destr) return;"+ "\r\n" +
      "        RL.Add(n_constr.ToString() + '\\t' +"+ "\r\n" +
      "          n_destr.ToString() + '\\t' + class_nm);"+ "\r\n" +
      "    }"+ "\r\n" +
      "\r\n" +
      "    static void Report_leaks()"+ "\r\n" +
      "    {"+ "\r\n" +
      "        List<String> RL = new List<String>();");

      int countR=((C_Compiler)THIS.F_Comp.Obj).F_All_classes.Count;
      for (int R=0;R<countR; R++)
      {
      AL4.AL4_object.Object_assign_hard(ref R_C,
       ((C_Compiler)THIS.F_Comp.Obj).F_All_classes.get_obj(R).Obj);
       if (0 > --AL4.AL4_system.global_activity_counter){ AL4.AL4_system.check_long_operation();}

      // A class is reported only if it is not a translation, has both a constructor and a
      // destructor, and M_skip_class does not exclude it. Its line refers to the CNT_CONSTRUCT and
      // CNT_DESTRUCT counters of Methods_<name>.
      if ((!((C_Type)R_C.Obj).F_Is_translation &&
            AL4.AL4_system.Is_none(((C_Type)R_C.Obj).F_Construct) == false &&
            AL4.AL4_system.Is_none(((C_Type)R_C.Obj).F_Destruct) == false &&
            !THIS.Do.M_skip_class(R_C)))
      {
         ((C_Generator)THIS.write).F_o.Add(
           C_Generator.M_sp(8) + "add_report(" 
           + "\"" + ((C_Type)R_C.Obj).F_Final_name + "\"" + ", Methods_"
           + ((C_Type)R_C.Obj).F_Final_name + ".CNT_CONSTRUCT, Methods_"
           + ((C_Type)R_C.Obj).F_Final_name + ".CNT_DESTRUCT, RL);");
      }
      }

      ((C_Generator)THIS.write).F_o.
      Add("        if (RL.Count() > 0)"+ "\r\n" +       
      "        {"+ "\r\n" +       
      "           RL.Insert(0, " +  "\"" + "constr" + "\"" +  " + '\\t' + "+ "\r\n" +       
      "               " + "\"" + "destr" + "\"" + " + '\\t' + " + "\"" + "class" + "\"" + ");"+ "\r\n" +       
      "        }"+ "\r\n" +       
      "        AL4_system.Save_strings(RL, "+ "\r\n" +
      "@" + "\"" +C_String_functions.
      M_Trailing_slash(((C_Compiler)THIS.F_Comp.Obj).F_Destination) +
                "Report_leaks.txt" +   
      "\"" + "\r\n" +       
      "        );"+ "\r\n" +       
      "    }"+ "\r\n" 
      );
    }
    catch (OutOfMemoryException R_x)
    {
      AL4.AL4_system.Any_exception(R_x);
      if (AL4.AL4_system.Recursion_counter > 1) throw;
    }
    finally
    {
      R_C.Ref_dec_hard();
    }
  }

  /// <summary>
  /// Writes the initialization in three phases. First come init_class_AL4_object and
  /// init_class_&lt;name&gt; for each kept class, while the nested structures are gathered. Next
  /// the structure initializers are written in dependency order. Last, Do_init_fields is written
  /// for the NoneObj_ and DummyObj_ instances of each class and nested structure, so fields are set
  /// only after every init_class call.
  /// </summary>
  public virtual void M_generate_init_classes()
  {
    // R_CH holds the nested structure types. M_do_init_obj overwrites each emitted entry with
    // None, so the list doubles as a record of what is already written.
    AL4.DynAObjHard R_CH=new AL4.DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
    AL4.Ref_obj R_C3=C_Type.NoneObj_C_Type.hard_link;
    AL4.Ref_obj R_C4=C_Type.NoneObj_C_Type.hard_link;

    string R_nm="";
    int R_ch=0;
    AL4.Ref_obj R_V3=C_Type.NoneObj_C_Type.hard_link;

    try
    {
      ((C_Generator)THIS.write).F_o.
      Add(C_Generator.M_sp(8) + "    // init classes");
      ((C_Generator)THIS.write).F_o.
      Add(C_Generator.M_sp(12) +
           "AL4_object.init_class_AL4_object();");

      // Empties the list before it is filled from the classes.
      R_CH.Delete_range(0, Int32.MaxValue);
      int countR3=((C_Compiler)THIS.F_Comp.Obj).F_All_classes.Count;
      for (int R3=0;R3<countR3; R3++)
      {
      AL4.AL4_object.Object_assign_hard(ref R_C3,
       ((C_Compiler)THIS.F_Comp.Obj).F_All_classes.get_obj(R3).Obj);
       if (0 > --AL4.AL4_system.global_activity_counter){ AL4.AL4_system.check_long_operation();}

      // Translation classes and classes rejected by M_skip_class get no init call, and their
      // structures are not gathered.
      if (!((C_Type)R_C3.Obj).F_Is_translation && !THIS.Do.M_skip_class(R_C3))
      {
        int countR4=((C_Type)R_C3.Obj).F_Structures_.Count;
      for (int R4=0;R4<countR4; R4++)
        {
          AL4.AL4_object.Object_assign_hard(ref R_C4,
                                       ((C_Type)R_C3.Obj).F_Structures_.get_obj(R4).Obj);
         if (0 > --AL4.AL4_system.global_activity_counter){ AL4.AL4_system.check_long_operation();}
          // Structures are appended in class order, then in declaration order within each class.
          R_CH.Add(R_C4);
        }
        R_nm = ((C_Type)R_C3.Obj).F_Final_name;
        ((C_Generator)THIS.write).F_o.Add(
        C_Generator.M_sp(12) + R_nm +
        ".init_class_" + R_nm + "();");
      }

      }

      // Entries already emitted by a recursive call are None and skipped. For example, with R_CH =
      // [A, B] and A holding a kind-7 field of type B, index 0 writes B and then A and sets both
      // to None, so index 1 is skipped.
      for (R_ch=0;R_ch<=R_CH.Count-1; R_ch++)
      {
       if (0 > --AL4.AL4_system.global_activity_counter){ AL4.AL4_system.check_long_operation();}
       if (!AL4.AL4_system.Is_none(R_CH.get_obj(R_ch)))
            THIS.Do.M_do_init_obj(R_CH, R_ch);
      }

      // Second pass over the classes, run only after every class and structure initializer has
      // been written.
      int countR5=((C_Compiler)THIS.F_Comp.Obj).F_All_classes.Count;
      for (int R5=0;R5<countR5; R5++)
      {
      AL4.AL4_object.Object_assign_hard(ref R_C3,
       ((C_Compiler)THIS.F_Comp.Obj).F_All_classes.get_obj(R5).Obj);
       if (0 > --AL4.AL4_system.global_activity_counter){ AL4.AL4_system.check_long_operation();}

      if (!((C_Type)R_C3.Obj).F_Is_translation && !THIS.Do.M_skip_class(R_C3))
      {
        R_nm=((C_Type)R_C3.Obj).F_Final_name;

        ((C_Generator)THIS.write).F_o.Add(
        C_Generator.M_sp(12) + R_nm  + ".Do_init_fields(" + R_nm + 
        ".NoneObj_" + R_nm + ");");

        ((C_Generator)THIS.write).F_o.Add(
        C_Generator.M_sp(12) + R_nm  + ".Do_init_fields(" + R_nm + 
        ".DummyObj_" + R_nm + ");");

        int countR6=((C_Type)R_C3.Obj).F_Structures_.Count;
      for (int R6=0;R6<countR6; R6++)
        {
          AL4.AL4_object.Object_assign_hard(ref R_V3,
                                       ((C_Type)R_C3.Obj).F_Structures_.get_obj(R6).Obj);
         if (0 > --AL4.AL4_system.global_activity_counter){ AL4.AL4_system.check_long_operation();}

          // A nested structure is qualified as Outer.Inner, but its None and Dummy objects are
          // named with the inner name alone.
          R_nm= ((C_Type)R_C3.Obj).F_Final_name + "." +
                ((C_Type)R_V3.Obj).F_Final_name;

          ((C_Generator)THIS.write).F_o.Add(
          C_Generator.M_sp(12) + R_nm + ".Do_init_fields(" + R_nm + 
          ".NoneObj_" + ((C_Type)R_V3.Obj).F_Final_name + ");");

          ((C_Generator)THIS.write).F_o.Add(
          C_Generator.M_sp(12) + R_nm + ".Do_init_fields(" + R_nm + 
          ".DummyObj_" + ((C_Type)R_V3.Obj).F_Final_name + ");");

        }
      }
      }
    }
    catch (OutOfMemoryException R_x)
    {
      AL4.AL4_system.Any_exception(R_x);
      if (AL4.AL4_system.Recursion_counter > 1) throw;
    }
    finally
    {
      // Clears the structure list and releases the holders even when an exception left the loops
      // partway.
      R_CH.Clear();
      R_C3.Ref_dec_hard();
      R_C4.Ref_dec_hard();
      R_V3.Ref_dec_hard();
    }
  }

  /// <summary>
  /// Depth-first writes the init call for X_Obj[X_Index] after those of the structures its fields
  /// depend on. It then marks the entry as emitted so later searches neither find nor repeat it.
  /// </summary>
  public virtual void M_do_init_obj(AL4.ArrayObjHard X_Obj,
                                    int X_Index)
  {
    // The counter is raised only after the depth check passes and is lowered in finally, so it
    // stays balanced on every exit.
    if (AL4.AL4_system.Recursion_counter>AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
    AL4.AL4_system.Recursion_counter++;

    AL4.Ref_obj R_VR3=C_Var.NoneObj_C_Var.hard_link;
    int R_ch=0;
    string R_nm="";

    try
    {
      int countR7=((C_Type)X_Obj.get_obj(X_Index).Obj).F_Field.Count;
      for (int R7=0;R7<countR7; R7++)
      {
      AL4.AL4_object.Object_assign_hard(ref R_VR3,
       ((C_Type)X_Obj.get_obj(X_Index).Obj).F_Field.get_obj(R7).Obj);
       if (0 > --AL4.AL4_system.global_activity_counter){ AL4.AL4_system.check_long_operation();}

      // A dependency is followed only when the field's type has F_Kind 7, is not the structure
      // itself and is still in the list. Entries already emitted were replaced by None, so
      // Contains no longer finds them.
      if ((((C_Type)((C_Var)R_VR3.Obj).F_Type_.Obj).F_Kind ==
           7 &&
          (C_Type)((C_Var)R_VR3.Obj).F_Type_.Obj !=
           (C_Type)X_Obj.get_obj(X_Index).Obj &&
          X_Obj.Contains(((C_Var)R_VR3.Obj).F_Type_)))
       {
          R_ch = X_Obj.IndexOf(((C_Var)R_VR3.Obj).F_Type_);
          THIS.Do.M_do_init_obj(X_Obj, R_ch);
       }
      }
      // The call is qualified by the enclosing class from F_In_class_, giving
      // Outer.Name.init_class_Name().
      R_nm = ((C_Type)X_Obj.get_obj(X_Index).Obj).F_Final_name;

      ((C_Generator)THIS.write).F_o.
      Add(C_Generator.M_sp(12) +
         ((C_Type)((C_Type)X_Obj.get_obj(X_Index).Obj).F_In_class_.Obj).
             F_Final_name + "." +
          R_nm + ".init_class_" + R_nm + "();");

      // Replacing the entry with None makes both the caller's loop and later Contains checks skip
      // this structure.
      X_Obj.set_obj(X_Index, C_Type.NoneObj_C_Type.hard_link);
    }
    catch (OutOfMemoryException R_x)
    {
      AL4.AL4_system.Any_exception(R_x);
      if (AL4.AL4_system.Recursion_counter > 1) throw;
    }
    catch (AL4.TooDeepRecursionException R_x)
    {
      // Too-deep recursion is handled like out-of-memory: it is rethrown while nested and reported
      // once it reaches the outer call.
      AL4.AL4_system.Any_exception(R_x);
      if (AL4.AL4_system.Recursion_counter > 1) throw;
    }
    finally
    {
      AL4.AL4_system.Recursion_counter--;
      R_VR3.Ref_dec_hard();
    }
  }

  /// <summary>
  /// Writes a Names_&lt;enum&gt; string array with one line per item, each holding the item's first
  /// name in quotes followed by a comma. After the loop the last written line is cut at its end
  /// with AL4_system.Substring and closed with "};".
  /// </summary>
  public virtual void M_generate_enum(AL4.Ref_obj X_E)
  {
    AL4.Ref_obj R_VR=C_Var.NoneObj_C_Var.hard_link;

    try
    {
      ((C_Generator)THIS.write).F_o.
        Add(C_Generator.M_sp(8) + "public static string[] Names_" +
            ((C_Type)X_E.Obj).F_Final_name + " = new string[]{");

      int countR8=((C_Type)X_E.Obj).F_Items.Count;
      for (int R8=0;R8<countR8; R8++)
      {
      AL4.AL4_object.Object_assign_hard(ref R_VR,
       ((C_Type)X_E.Obj).F_Items.get_obj(R8).Obj);
       if (0 > --AL4.AL4_system.global_activity_counter){ AL4.AL4_system.check_long_operation();}

        ((C_Generator)THIS.write).F_o.Add(
          C_Generator.M_sp(12) +
          "\"" + ((C_Var)R_VR.Obj).F_Names.get_str(0) + "\"" + ","
               );
      }

      ((C_Generator)THIS.write).F_o.set_str(
         THIS.F_o.Count-1,
         AL4.AL4_system.Substring(THIS.F_o.get_str(THIS.F_o.Count-1),
                                  0,
                                  THIS.F_o.get_str(THIS.F_o.Count-1).Length-1-1 )
          + "};");

      ((C_Generator)THIS.write).F_o.Add("");

    }
    catch (OutOfMemoryException R_x)
    {
      AL4.AL4_system.Any_exception(R_x);
      if (AL4.AL4_system.Recursion_counter > 1) throw;
    }
    finally
    {
      R_VR.Ref_dec_hard();
    }
  }

  /// <summary>
  /// Writes a numbered "// declare: N" line, then builds "public [static [new]] type name" by
  /// appending to that last line. F_total_gen_field numbers the declarations across calls.
  /// </summary>
  public virtual void M_generate_field(AL4.Ref_obj X_V)
  {
    string R_s="";

    try
    {
      ((C_Generator)THIS.write).F_o.Add(C_Generator.M_sp(8) + "// declare: " +
                    AL4.AL4_system.Str(THIS.F_total_gen_field) );
      ((C_Generator)THIS.write).F_total_gen_field = THIS.F_total_gen_field + 1;


      ((C_Generator)THIS.write).F_o.
      Add(C_Generator.M_sp(8) + "public ");
      // A field named DATA becomes static, and it gets "new" when the current class has a base,
      // which hides a DATA inherited from that base.
      if ("DATA" == ((C_Var)X_V.Obj).Do.M_Final_name())
      {
        ((C_Generator)THIS.write).F_o.set_str(
             ((C_Generator)THIS).F_o.Count-1,
             ((C_Generator)THIS).F_o.get_str(((C_Generator)THIS).F_o.Count-1)
                 + "static ");

        if (AL4.AL4_system.Is_none(((C_Type)
              ((C_Compiler)THIS.F_Comp.Obj).F_Current_class.Obj).F_Base_) ==
              false)
        {
          ((C_Generator)THIS.write).F_o.set_str(
           ((C_Generator)THIS).F_o.Count-1,
           ((C_Generator)THIS).F_o.get_str(((C_Generator)THIS).F_o.Count-1)
           + "new ");
        }
      }
      ((C_Generator)THIS.write).F_o.set_str(
           ((C_Generator)THIS).F_o.Count-1,
           ((C_Generator)THIS).F_o.get_str(((C_Generator)THIS).F_o.Count-1)
             + C_Generator.M_var_type_gen(X_V) + " " +
             ((C_Var)X_V.Obj).Do.M_Final_name() );

      // Arrays end here: only DATA gets an initializer, and any other array field gets just the
      // semicolon.
      if (((C_Var)X_V.Obj).F_Is_array)
      {
      if ("DATA" == ((C_Var)X_V.Obj).Do.M_Final_name())
      {
        ((C_Generator)THIS.write).F_o.set_str(
           ((C_Generator)THIS).F_o.Count-1,
           ((C_Generator)THIS).F_o.get_str(((C_Generator)THIS).F_o.Count-1)
             + " = new FixAStr(new string[]{");

        int countR9=((C_Type)((C_Compiler)THIS.F_Comp.Obj).F_Current_class.Obj).F_Ending_lines.Count;
      // Each ending line of the current class becomes an element written by M_as_str, one per
      // output line. The closing "" element takes the comma after the last real line, so zero
      // lines gives {""}.
      for (int R9=0;R9<countR9; R9++)
        {
       if (0 > --AL4.AL4_system.global_activity_counter){ AL4.AL4_system.check_long_operation();}
          R_s = ((C_Type)((C_Compiler)THIS.F_Comp.Obj).F_Current_class.Obj).F_Ending_lines.get_str(R9);
          ((C_Generator)THIS.write).F_o.Add( C_Generator.M_as_str(R_s)
                + ",");
        }

       ((C_Generator)THIS.write).F_o.Add("\"" + "\"" + "})");

      }

       ((C_Generator)THIS.write).F_o.set_str(
           ((C_Generator)THIS).F_o.Count-1,
           ((C_Generator)THIS).F_o.get_str(((C_Generator)THIS).F_o.Count-1)
              + ";");

       // Returning here keeps the kind-based switch below for non-array fields only.
       return;
      }

      switch( ((C_Type)((C_Var)X_V.Obj).F_Type_.Obj).F_Kind )
      {
        // Kind 3 gets an empty-string initializer, the kinds listed next get only a semicolon, and
        // any other kind adds nothing to the line.
        case 3:
          ((C_Generator)THIS.write).F_o.set_str(
             ((C_Generator)THIS).F_o.Count-1,
             ((C_Generator)THIS).F_o.get_str(((C_Generator)THIS).F_o.Count-1)
             + " = " + '\"' + '\"' + ";");
        break;
        case 1:
        case 2:
        case 6:
        case 4:
        case 0:
        case 5:
        case 7:
        ((C_Generator)THIS.write).F_o.set_str(
             ((C_Generator)THIS).F_o.Count-1,
             ((C_Generator)THIS).F_o.get_str(((C_Generator)THIS).F_o.Count-1)
             + ";");
        break;
      }

    }
    catch (OutOfMemoryException R_x)
    {
      AL4.AL4_system.Any_exception(R_x);
      if (AL4.AL4_system.Recursion_counter > 1) throw;
    }
  }
}
}
