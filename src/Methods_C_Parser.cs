using AL4;
using static AL4.AL4_system;

namespace AL4_project
{
    public partial class Methods_C_Parser : Methods_C_Text_parser
    {
        public virtual void M_pascal_block_code(string X_End)
        {
            if (Recursion_counter > Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            Recursion_counter++;
            int Hidden_condition = 0;
            int i = 0;
            THIS.hard_link.Count += 2;

            try
            {
                string Old_prefix = THIS.F_indent;

                try
                {
                    ((C_Parser)THIS.write).F_indent = THIS.F_indent + "    ";
                    Hidden_condition = 0;

                    int Start = THIS.F_Line;
                    int Last = THIS.F_Source.Count - 1;
                    Last = Last + 1;
                    i = Start;

                    for (; i < Last; i++)
                    {
                        if (--global_activity_counter < 0)
                            check_long_operation();

                        if (THIS.Do.M_End_of_line())
                            THIS.Do.M_Fin();

                        if (THIS.Do.M_Next_symbol("(*"))
                        {
                            if ((Hidden_condition == 0) && THIS.Do.M_Symbol("(*$ifdef al4*)"))
                                Hidden_condition = 1;
                            else if ((Hidden_condition == 0) && THIS.Do.M_Symbol("(*$ifdef al4code*)"))
                                Hidden_condition = 2;
                            else if ((Hidden_condition > 0) && THIS.Do.M_Symbol("(*$else*)"))
                                Hidden_condition = -1;
                            else if ((Hidden_condition != 0) && THIS.Do.M_Symbol("(*$endif*)"))
                                Hidden_condition = 0;

                            if (THIS.Do.M_End_of_line())
                                continue;
                        }

                        if (Hidden_condition == 2)
                        {
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_Source.get_str(THIS.F_Line));
                            ((C_Parser)THIS.write).F_Pos = THIS.Do.M_Last() + 1;
                        }
                        else if (THIS.Do.M_Next_symbol("(*$"))
                        {
                        }
                        else if (Hidden_condition < 0)
                        {
                            ((C_Parser)THIS.write).F_Pos = THIS.Do.M_Last() + 1;
                        }
                        else
                        {
                            if (THIS.Do.M_End_of_line())
                                THIS.Do.M_Fin();

                            if (THIS.Do.M_Next_symbol("{@--"))
                            {
                                THIS.Do.M_pascal_statement();
                            }
                            else
                            {
                                if (THIS.Do.M_token(X_End))
                                    return;

                                THIS.Do.M_pascal_statement();

                                if (THIS.Do.M_Symbol(";"))
                                {
                                    THIS.Do.M_Fin();
                                }
                                else
                                {
                                    if (THIS.Do.M_End_of_line())
                                        THIS.Do.M_Fin();

                                    if (!THIS.Do.M_Next_token("end") && !THIS.Do.M_Next_token("else"))
                                        THIS.Do.M_Err(Localize_str[52 + C_Parser.First_localize_item]);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    ((C_Parser)THIS.write).F_indent = Old_prefix;
                }
            }
            catch (TooDeepRecursionException e)
            {
                Any_exception(e);

                if (Recursion_counter > 1)
                    throw;
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                Recursion_counter--;
            }
        }

        public virtual string M_pascal_block_code_2(string X_End1, string X_End2)
        {
            if (Recursion_counter > Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            Recursion_counter++;
            string Result = "";
            int Hidden_condition = 0;
            int i = 0;
            THIS.hard_link.Count += 2;

            try
            {
                string Old_prefix = THIS.F_indent;

                try
                {
                    ((C_Parser)THIS.write).F_indent = THIS.F_indent + "    ";
                    Hidden_condition = 0;

                    int Start = THIS.F_Line;
                    int Last = THIS.F_Source.Count - 1;
                    Last = Last + 1;
                    i = Start;

                    for (; i < Last; i++)
                    {
                        if (--global_activity_counter < 0) check_long_operation();

                        if (THIS.Do.M_End_of_line())
                            THIS.Do.M_Fin();

                        if ((Hidden_condition == 0) && THIS.Do.M_Symbol("(*$ifdef al4*)"))
                            Hidden_condition = 1;
                        else if ((Hidden_condition == 0) && THIS.Do.M_Symbol("(*$ifdef al4code*)"))
                            Hidden_condition = 2;
                        else if ((Hidden_condition > 0) && THIS.Do.M_Symbol("(*$else*)"))
                            Hidden_condition = -1;
                        else if ((Hidden_condition != 0) && THIS.Do.M_Symbol("(*$endif*)"))
                            Hidden_condition = 0;

                        if (THIS.Do.M_End_of_line())
                            continue;

                        if (Hidden_condition == 2)
                        {
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_Source.get_str(THIS.F_Line));
                            ((C_Parser)THIS.write).F_Pos = THIS.Do.M_Last() + 1;
                        }
                        else if (THIS.Do.M_Next_symbol("(*$"))
                        {
                        }
                        else if (Hidden_condition < 0)
                        {
                            ((C_Parser)THIS.write).F_Pos = THIS.Do.M_Last() + 1;
                        }
                        else
                        {
                            if (THIS.Do.M_token(X_End1))
                            {
                                Result = X_End1;
                                return Result;
                            }

                            if (THIS.Do.M_token(X_End2))
                            {
                                Result = X_End2;
                                return Result;
                            }

                            if (THIS.Do.M_Next_symbol("{@--"))
                            {
                                THIS.Do.M_pascal_statement();
                                continue;
                            }

                            THIS.Do.M_pascal_statement();

                            if (THIS.Do.M_Symbol(";"))
                            {
                                THIS.Do.M_Fin();
                            }
                            else if (THIS.Do.M_End_of_line())
                            {
                                THIS.Do.M_Fin();
                            }
                        }
                    }
                }
                finally
                {
                    ((C_Parser)THIS.write).F_indent = Old_prefix;
                }

                return Result;
            }
            catch (TooDeepRecursionException e)
            {
                Any_exception(e);

                if (Recursion_counter > 1)
                    throw;

                return "";
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                Recursion_counter--;
            }
        }

        public virtual void M_pascal_statement()
        {
            if (Recursion_counter > Max_recursion_deep)
            {
                throw new TooDeepRecursionException();
            }

            Recursion_counter++;
            string s = "";
            THIS.hard_link.Count += 2;

            try
            {
                try
                {
                    if (THIS.Do.M_token("begin"))
                        THIS.Do.M_pascal_block_code("end");
                    else if (THIS.Do.M_token("if"))
                        THIS.Do.M_pascal_if();
                    else if (THIS.Do.M_token("case"))
                        THIS.Do.M_pascal_case();
                    else if (THIS.Do.M_token("for"))
                        THIS.Do.M_pascal_for();
                    else if (THIS.Do.M_token("while"))
                        THIS.Do.M_pascal_while();
                    else if (THIS.Do.M_token("do"))
                        THIS.Do.M_pascal_do_while();
                    else if (THIS.Do.M_token("repeat"))
                        THIS.Do.M_pascal_repeat_until();
                    else if (THIS.Do.M_token("with"))
                        THIS.Do.M_Err(Localize_str[53 + C_Parser.First_localize_item]);
                    else if (THIS.Do.M_token("try"))
                        THIS.Do.M_pascal_try();
                    else if (THIS.Do.M_Symbol("{@--"))
                    {
                        THIS.Do.M_Skip_to("'");
                        THIS.Do.M_Wait("'");
                        s = THIS.Do.M_Skip_to("'");
                        THIS.Do.M_Wait("'");
                        ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + "-- '" + s + "'");
                        THIS.Do.M_Wait("}");
                    }
                    else
                        THIS.Do.M_pascal_simple_statement();
                }
                catch (System.OutOfMemoryException e)
                {
                    Any_exception(e);

                    if (Recursion_counter > 1)
                        throw;
                }
                catch (TooDeepRecursionException e)
                {
                    Any_exception(e);

                    if (Recursion_counter > 1)
                        throw;
                }
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                Recursion_counter--;
            }
        }

        public virtual void M_pascal_simple_statement()
        {
            string LLeft_value = "";
            bool b = false;
            string Params_str2 = "";
            DynAStr Params = new DynAStr();
            string t2 = "";
            string Right_value = "";
            THIS.hard_link.Count += 2;

            try
            {
                try
                {
                    if (THIS.Do.M_Symbol("{@none=}"))
                    {
                        LLeft_value = "NONE";
                    }
                    else
                    {
                        if (THIS.Do.M_token("exit"))
                        {
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + "==>");
                            return;
                        }
                        else if (THIS.Do.M_token("break"))
                        {
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + "BREAK " + THIS.F_for_nesting.get_str(THIS.F_for_nesting.Count - 1));
                            return;
                        }
                        else if (THIS.Do.M_token("continue"))
                        {
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + "CONTINUE " + THIS.F_for_nesting.get_str(THIS.F_for_nesting.Count - 1));
                            return;
                        }
                        else
                        {
                            bool old3 = THIS.F_in_left_side;

                            try
                            {
                                ((C_Parser)THIS.write).F_in_left_side = true;
                                LLeft_value = THIS.Do.M_scan_expression();
                            }
                            finally
                            {
                                ((C_Parser)THIS.write).F_in_left_side = old3;
                            }
                        }
                    }

                    b = THIS.Do.M_Next_symbol(";");
                    b = b || THIS.Do.M_Next_token("else");
                    b = b || THIS.Do.M_Next_token("end");
                    b = b || THIS.Do.M_End_of_line();

                    if (b)
                    {
                        if ("inherited".Equals(LLeft_value))
                        {
                            if (!THIS.F_in_construct && !THIS.F_in_destruct)
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + "BASE");
                        }
                        else if (C_String_functions.M_Starting(LLeft_value, "inc("))
                        {
                            Params_str2 = Substring(LLeft_value, "inc(".Length, LLeft_value.Length - 1 - 1);
                            Params.Delete_range(0, 2147483647);
                            C_String_functions.M_Split(Params, Params_str2, ",");

                            if ("".Equals(Params.get_str(1)))
                            {
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + Params_str2 + " += 1");
                            }
                            else
                            {
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + Params.get_str(0) + " += " + Params.get_str(1));
                            }
                        }
                        else if (C_String_functions.M_Starting(LLeft_value, "dec("))
                        {
                            Params_str2 = Substring(LLeft_value, "inc(".Length, LLeft_value.Length - 1 - 1);
                            C_String_functions.M_Split(Params, Params_str2, ",");

                            if ("".Equals(Params.get_str(1)))
                            {
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + Params_str2 + " -= 1");
                            }
                            else
                            {
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + Params.get_str(0) + " -= " + Params.get_str(1));
                            }
                        }
                        else if (C_String_functions.M_Starting(LLeft_value, "freeandnil(") || C_String_functions.M_Starting(LLeft_value, "free_and_nil("))
                        {
                            Params_str2 = Substring(LLeft_value, Find_str(LLeft_value, "(") + 1, LLeft_value.Length - 1 - 1);

                            if (THIS.Do.M_Symbol("{@clear}"))
                            {
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + Params_str2 + ".Clear();");
                            }
                            else
                            {
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + Params_str2 + " = NONE");
                            }
                        }
                        else if (C_String_functions.M_Ending(LLeft_value, ".free"))
                        {
                            Params_str2 = C_String_functions.M_Remove_ending(LLeft_value, ".free");

                            if (THIS.Do.M_Symbol("{@clear}"))
                            {
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + Params_str2 + ".Clear();");
                            }
                            else
                            {
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + Params_str2 + " = NONE");
                            }
                        }
                        else if (THIS.F_delphi2al4 && C_String_functions.M_Starting(LLeft_value, "push("))
                        {
                            Params_str2 = Substring(LLeft_value, Find_str(LLeft_value, "(") + 1, LLeft_value.Length - 1);

                            if (Params_str2.Contains(","))
                            {
                                Params_str2 = Substring(Params_str2, 0, Find_str(Params_str2, ",") - 1);
                                t2 = Substring(LLeft_value, Find_str(LLeft_value, ",") + 1, LLeft_value.Length - 1 - 1);
                            }

                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_indent + "PUSH " + Params_str2);

                            if (!"".Equals(t2))
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + " = " + t2);

                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + " :");
                            THIS.Do.M_Wait(";");
                            THIS.Do.M_Fin();
                            THIS.Do.M_Wait("try");
                            THIS.Do.M_pascal_block_code("finally");
                            THIS.Do.M_Wait("pop");
                            THIS.Do.M_Wait("(");
                            THIS.Do.M_Wait(Params_str2);
                            THIS.Do.M_Wait(")");
                            THIS.Do.M_Wait(";");
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + ";");
                            THIS.Do.M_Wait("end");
                        }
                        else
                        {
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_indent + LLeft_value);
                        }
                    }
                    else if (THIS.Do.M_End_of_line())
                        ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + LLeft_value);
                    else
                    {
                        THIS.Do.M_Wait(":=");

                        if (THIS.Do.M_End_of_line())
                            THIS.Do.M_Fin();

                        Right_value = THIS.Do.M_scan_expression();

                        if (THIS.F_from_kol && "newlist".Equals(Right_value))
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + LLeft_value + ".Clear");
                        else if (THIS.F_from_kol && "newstrlist".Equals(Right_value))
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + LLeft_value + ".Clear");
                        else if (".Clear".Equals(Right_value))
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + LLeft_value + Right_value);
                        else if (C_String_functions.M_Ending(Right_value, ".create"))
                        {
                            Right_value = C_String_functions.M_Remove_ending(Right_value, ".create");

                            if ("tlist".Equals(Right_value))
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + LLeft_value + "[].Clear");
                            else if ("tstringlist".Equals(Right_value))
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + LLeft_value + "[].Clear");
                            else
                            {
                                Right_value = THIS.Do.M_type_convert(Right_value);
                                ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + LLeft_value + " = " + Right_value);
                            }
                        }
                        else
                            ((C_Parser)THIS.write).F_r.set_str(THIS.F_Line, THIS.F_r.get_str(THIS.F_Line) + THIS.F_indent + LLeft_value + " = " + Right_value);
                    }
                }
                catch (System.OutOfMemoryException e)
                {
                    Any_exception(e);

                    if (Recursion_counter > 1)
                        throw;
                }
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                Params.Clear();
            }
        }
            public virtual void M_Convert_from_pascal()
        {
        }

        public virtual string M_uppercase_first_letter(string X_S)
        {
            return X_S;
        }

        public virtual void M_import_class(int X_y, string X_Class)
        {
        }

        public virtual void M_append_import(string X_List)
        {
        }

        public virtual void M_pascal_type_definitions()
        {
        }

        public virtual void M_enumeration(ArrayStr X_Names)
        {
        }

        public virtual void M_class_or_structure_declaration(string X_Original, ArrayStr X_Names, bool X_Can_be_class)
        {
        }

        public virtual void M_pascal_function_procedure(string X_Keyw, bool X_Is_method, bool X_Is_public)
        {
        }

        public virtual void M_pascal_property()
        {
        }

        public virtual void M_go_to_line_containing(string X_S)
        {
        }

        public virtual void M_declare_field(bool X_Is_class_unit, bool X_Is_public)
        {
        }
    }
}
