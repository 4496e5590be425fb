/*
 * Translates Pascal declarations into lines of the target notation: record and class fields, typed
 * and untyped constants, and constant arrays. Each result is appended to the output line F_r at
 * F_Line of the parser reached through THIS.hard_link. Field and constant translation reads a type
 * with M_scan_pascal_type and maps it with M_type_convert. That mapping turns primitive names into
 * BOOL, BYTE, INT, REAL or STR, and other names into braced names, using the imported unit names
 * and a conversion table loaded when first needed. Literal values are read by
 * M_scan_pascal_string, M_scan_number, M_scan_hex and M_scan_const. Methods with a try block
 * report out-of-memory errors through AL4_system.Any_exception and rethrow them only when
 * Recursion_counter exceeds 1.
 */
namespace AL4_project
{

using System;
using AL4;

public partial class Methods_C_Parser : Methods_C_Text_parser
{

/// <summary>
/// Emits one field declaration for the names already scanned into X_names, after the colon. Open
/// arrays become "TYPE name[]", arrays [0..N] become "TYPE name[N+1]", and any other type becomes
/// "TYPE name", with a dimension suffix of the converted type moved after the name.
/// </summary>
public virtual void M_declare_1_field(bool X_Is_public, ArrayStr X_names)
  {
    // Pascal record field or class data field declaration...
    string str = "";
    string str2 = "";
    int ins = 0;
    string typ = "";
    string dem = "";

    try
    {
        THIS.Do.M_Wait(":");

        // In F_from_kol mode a last name part shorter than 8 characters gets an extra part built
        // from it. The extra part ends in "fields_var_" when the last part already ends with "_",
        // and in "_field_var" otherwise; e.g. last part "id" adds "id_field_var".
        if ((((C_Parser)THIS.hard_link.Obj).F_from_kol) && (X_names.get_str(X_names.Count - 1).Length < 8))
        {
          if ((AL4_system.Single_symbol((X_names.get_str(X_names.Count - 1)), (int)((X_names.get_str(X_names.Count - 1)).Length - 1))).Equals("_"))
          {
            X_names.Add(X_names.get_str(X_names.Count - 1) + "fields_var_");
          }
          else
          {
            X_names.Add(X_names.get_str(X_names.Count - 1) + "_field_var");
          }
        }
        if (X_Is_public)
        {
          // Public fields get the first character of the first name part upper-cased, followed by
          // the rest of the whole name after that part; a single part "count" gives "Count".
          str = (C_String_functions.M_Upper(AL4_system.Single_symbol(X_names.get_str(0), 0))) + (AL4_system.Substring(X_names.get_str(0), 1, (X_names.get_str(0)).Length - 1)) + (C_String_functions.M_Remove_starting((C_Text_parser.M_Whole_name_of(X_names)), X_names.get_str(0)));
        }
        else
        {
          str = C_Text_parser.M_Whole_name_of(X_names);
        }
        if (THIS.Do.M_token("array"))
        {
          // An open array "array of T" has no bounds, so it is written with empty brackets.
          if (THIS.Do.M_token("of"))
          {
            typ = THIS.Do.M_scan_pascal_type();
            ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str(((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str(((C_Parser)THIS.hard_link.Obj).F_Line) + (THIS.Do.M_type_convert(typ)) + " " + str + "[]");
            THIS.Do.M_Wait(";");
            THIS.Do.M_Fin();
            return;
          }
          // Only zero-based bounds are accepted, and the upper bound must be a literal number, so
          // "array[0..9] of integer" is written as "INT name[10]".
          THIS.Do.M_Wait("[");
          THIS.Do.M_Wait("0");
          THIS.Do.M_Wait("..");
          THIS.Do.M_Skip_sp();
          if (("0123456789").Contains(THIS.Do.M_Next_char()))
          {
            ins = THIS.Do.M_Number();
          }
          else
          {
            THIS.Do.M_Err(AL4_system.Localize_str[26 + C_Parser.First_localize_item]);
          }
          THIS.Do.M_Wait("]");
          THIS.Do.M_Wait("of");
          typ = THIS.Do.M_scan_pascal_type();
          ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str(((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str(((C_Parser)THIS.hard_link.Obj).F_Line) + (THIS.Do.M_type_convert(typ)) + " " + str + "[" + (AL4_system.Str(ins + 1)) + "]");
          THIS.Do.M_Wait(";");
          THIS.Do.M_Fin();
          return;
        }
        typ = THIS.Do.M_scan_pascal_type();
        str2 = THIS.Do.M_type_convert(typ);
        // A converted type carrying a suffix such as "[]" or "[*]" is split so the suffix follows
        // the field name: "X[*]" gives "X name[*]".
        if (str2.Contains("["))
        {
          dem = AL4_system.Substring(str2, AL4_system.Find_str(str2, "["), str2.Length - 1);
          str2 = C_String_functions.M_Remove_ending(str2, dem);
        }
        else if ("STR".Equals(str2) && THIS.Do.M_Symbol("["))
        {
          THIS.Do.M_Skip_to("]");
          THIS.Do.M_Wait("]");
        }

        ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str(((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str(((C_Parser)THIS.hard_link.Obj).F_Line) + str2 + " " + str + dem);
        THIS.Do.M_Wait(";");
        THIS.Do.M_Fin();
    }
    catch (OutOfMemoryException ex)
    {
        // Out-of-memory is reported and rethrown only inside a nested call (Recursion_counter
        // above 1); otherwise the method returns normally. The other methods here handle it the
        // same way, returning an empty or zero result.
        AL4_system.Any_exception(ex);
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
    }
    
}

/// <summary>
/// Reads a type name, optionally qualified by one dot, and resolves the list forms and {@...}
/// annotations that give element types. The result may end in "[]" or "[*]", which M_type_convert
/// keeps as a suffix.
/// </summary>
public virtual string M_scan_pascal_type()
  {
    string result = "";
    string dop = "";

    try
    {
        result = THIS.Do.M_Ident();
        if (THIS.Do.M_Symbol("."))
        {
          result = result + "." + THIS.Do.M_Ident();
        }
        // Both string-list names collapse to tstringlist, and a "{@[*]}" annotation marks it with
        // "[*]".
        if (AL4_system.ArrayContains(new string[] { "tstringlist", "pstrlist" }, result))
        {

          if (THIS.Do.M_Symbol("{@[*]}"))
          {
            result = "tstringlist[*]";
          }
          else
          {
            result = "tstringlist";
          }
          return result;
        }
        // A tlist with an annotation such as {@TItem[*]} or {@TItem[]} is replaced by its element
        // type name plus "[*]" or "[]".
        if ("tlist".Equals(result) && THIS.Do.M_Symbol("{@"))
        {

          result = THIS.Do.M_Ident();
          THIS.Do.M_Wait("[");
          if (THIS.Do.M_Symbol("*"))
          {
            dop = "[*]";
          }
          else
          {
            dop = "[]";
          }
          THIS.Do.M_Wait("]");
          THIS.Do.M_Wait("}");
          result += dop;
          return result;
        }
        // Any other type followed by {@Name} or {@Name[]} takes the annotated name instead, with
        // "[]" added when brackets are present.
        if (THIS.Do.M_Symbol("{@"))
        {

          result = THIS.Do.M_Ident();
          if (THIS.Do.M_Symbol("["))
          {
            THIS.Do.M_Wait("]");
            result += "[]";
          }
          THIS.Do.M_Wait("}");
        }
        return result;
    }
    catch (OutOfMemoryException locex)
    {
        AL4_system.Any_exception(locex);
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
        return string.Empty;
    }
}

/// <summary>
/// Maps a scanned Pascal type to the target notation. Primitive names give fixed keywords, and a
/// dotted name gives two braced parts. Other names must start with t (or p in F_from_kol mode) and
/// lose that letter; unless they match an imported unit, they are braced and looked up in the
/// conversion table. A bracket suffix is kept only on this last path.
/// </summary>
public virtual string M_type_convert(string X_Type)
  {
    string result = "";
    string w_type = "";
    string end = "";
    DynAStr parts = new DynAStr();
    string s = "";
    string pas_name = "";
    string dos_name = "";
    DynAStr source = new DynAStr();
    DynAStr sp = new DynAStr();
    string nm = "";

    try
    {
        w_type = X_Type;
        // end keeps the text from "[" to the end, and w_type the text before it; e.g. "tfoo[*]"
        // splits into "tfoo" and "[*]".
        if (w_type.Contains("["))
        {
          end = AL4_system.Substring(w_type, AL4_system.Find_str(w_type, "["), w_type.Length - 1);
          w_type = AL4_system.Substring(w_type, 0, AL4_system.Find_str(w_type, "[") - 1);
        }

        // switch w_type
        int type_kind = -1;
        // Integer-like names all map to INT and both floating types to REAL; unlisted names keep
        // type_kind -1 and fall through to the block below.
        switch (w_type)
        {
        case "boolean":  type_kind = 0; break;
        case "byte":  type_kind = 1; break;
        case "integer":  type_kind = 2; break;
        case "smallint":  type_kind = 2; break;
        case "shortint":  type_kind = 2; break;
        case "word":  type_kind = 2; break;
        case "dword":  type_kind = 2; break;
        case "cardinal":  type_kind = 2; break;
        case "single":  type_kind = 3; break;
        case "double":  type_kind = 3; break;
        case "string":  type_kind = 4; break;
        }

        // cases from constant list
        switch (type_kind)
        {
        case 0 :
            {
              result = "BOOL";
              return result;
            }
        case 1 :
            {
              result = "BYTE";
              return result;
            }
        case 2 :
            {
              result = "INT";
              return result;
            }
        case 3 :
            {
              result = "REAL";
              return result;
            }
        case 4 :
            {
              result = "STR";
              return result;
            }
        }
        {

          if (w_type.Contains("."))
          {

            parts.Delete_range(0, int.MaxValue);

            C_String_functions.M_Split(parts, w_type, ".");
            // The first part is capitalised and the first letter of the second part is dropped:
            // "unit.tfoo" gives "{Unit}.{foo}".
            result = "{" + (C_String_functions.M_Upper(AL4_system.Single_symbol(parts.get_str(0), 0))) + (AL4_system.Substring(parts.get_str(0), 1, (parts.get_str(0)).Length - 1)) + "}.{" + (AL4_system.Substring(parts.get_str(1), 1, (parts.get_str(1)).Length - 1)) + "}";
            return result;
          }
          // The leading letter is required to be t, or p when F_from_kol is set, and is then
          // removed, so "tfoo" becomes "foo".
          if (!("t".Equals(AL4_system.Single_symbol(w_type, 0))) && (!(((C_Parser)THIS.hard_link.Obj).F_from_kol && "p".Equals(AL4_system.Single_symbol(w_type, 0)))))
          {
              THIS.Do.M_Err(AL4_system.Localize_str[27 + C_Parser.First_localize_item] + ": " + w_type);
          }
          w_type = AL4_system.Substring(w_type, 1, w_type.Length - 1);
          // A name equal to an imported unit name, compared with any surrounding braces stripped,
          // is returned braced with its first letter upper-cased, skipping the table.
          for (int unit_count = ((C_Parser)THIS.hard_link.Obj).F_imported_units.Count, j = 0; j < unit_count; j++)
          {
              s = ((C_Parser)THIS.hard_link.Obj).F_imported_units.get_str(j);
              // Counts down the shared activity counter and lets check_long_operation run once it
              // goes negative; every loop in this file repeats this step.
              if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) { AL4_system.check_long_operation(); }
              if ("{".Equals(AL4_system.Single_symbol(s, 0)))
              {
                s = AL4_system.Substring(s, 1, s.Length - 1 - 1);
              }
              if ((s).Equals(w_type))
              {
                result = "{" + (C_String_functions.M_Upper(AL4_system.Single_symbol(w_type, 0))) + (AL4_system.Substring(w_type, 1, w_type.Length - 1)) + "}";
                return result;
              }
          }
          w_type = "{" + w_type + "}";

          // The conversion table is filled from the conversion file in each of the compiler's
          // source paths, in path order. If no file is found the table stays empty, and the search
          // repeats on the next call.
          if (((C_Parser)THIS.hard_link.Obj).F_Type_convert_from.Count == 0)
          {

            for (int path_count = ((C_Compiler)THIS.Do.M_Compiler().Obj).F_Source_paths.Count, i = 0; i < path_count; i++)
            {
                pas_name = ((C_Compiler)THIS.Do.M_Compiler().Obj).F_Source_paths.get_str(i);
                if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) { AL4_system.check_long_operation(); }
                dos_name = C_String_functions.M_Trailing_slash(pas_name) + "Delphi_type_to_al4.convert";

                if (C_File_path.M_Exists(dos_name))
                {
                    source.Delete_range(0, int.MaxValue);

                    C_Text_file.M_Text_load(dos_name, source);
                    sp.Delete_range(0, int.MaxValue);

                    for (int line_count = source.Count, k = 0; k < line_count; k++)
                    {
                        nm = source.get_str(k);
                        if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) { AL4_system.check_long_operation(); }
                        // Tabs become spaces and double spaces are collapsed before splitting, so
                        // part 0 is the source name and part 1 the target. Since the lookup
                        // compares against the braced form, only entries written like {foo} can
                        // match.
                        C_String_functions.M_Split(sp, C_String_functions.M_Replace_all(C_String_functions.M_Replace_all(nm, "\t", " "), "  ", " "), " ");
                        ((C_Parser)THIS.hard_link.Obj.write).F_Type_convert_from.Add(sp.get_str(0));
                        ((C_Parser)THIS.hard_link.Obj.write).F_Type_convert_to.Add(sp.get_str(1));
                    }
                }
            }
          }

          // The first matching entry wins; without a match the braced name is kept, so "tfoo[]"
          // becomes "{foo}[]".
          for (int type_count = ((C_Parser)THIS.hard_link.Obj).F_Type_convert_from.Count, i = 0; i < type_count; i++)
          {
              pas_name = ((C_Parser)THIS.hard_link.Obj).F_Type_convert_from.get_str(i);
              if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) { AL4_system.check_long_operation(); }
              if ((w_type).Equals(pas_name))
              {
                w_type = ((C_Parser)THIS.hard_link.Obj).F_Type_convert_to.get_str(i);
                break;
              }
          }
          result = w_type + end;

          return result;
        }
    }
    catch (OutOfMemoryException ex)
    {
        AL4_system.Any_exception(ex);
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
        return string.Empty;
    }
    finally
    {
        // The scratch lists are cleared on every exit, including the early returns.
        parts.Clear();
        source.Clear();
        sp.Clear();
    }
}

/// <summary>
/// Translates the entries of a Pascal const section into CONSTANT lines, one entry per iteration.
/// It returns when "(*" comes next, or with the position restored at the next section keyword.
/// </summary>
public virtual void M_pascal_constants()
  {
    DynAStr names = new DynAStr();

    int step = 0;
    int line = 0;
    int start_pos = 0;
    string typ = "";
    string cn_line = "";
    bool cn_was_null = false;
    string s = "";

    try
    {
        names.Delete_range(0, int.MaxValue);

        step = -1;
        int first_line = ((C_Parser)THIS.hard_link.Obj).F_Line;
        int last_line = ((C_Parser)THIS.hard_link.Obj).F_Source.Count - 1;
        // line only bounds the number of iterations; the parser calls move the actual position.
        for (line = first_line; line <= last_line; line++)
        {
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) { AL4_system.check_long_operation(); }
          if (THIS.Do.M_End_of_line())
          {
              THIS.Do.M_Fin();
          }
          if (THIS.Do.M_Next_symbol("(*"))
          {
              return;
          }
          // The first iteration never ends the section, so its identifier is read as a constant
          // name. On later iterations a section keyword ends the loop with the position put back,
          // so the caller reads it.
          step++;
          start_pos = ((C_Parser)THIS.hard_link.Obj).F_Pos;
          typ = THIS.Do.M_Ident();
          if (step > 0 && AL4_system.ArrayContains(new string[] { "const", "var", "threadvar", "function", "procedure", "constructor", "destructor", "type", "implementation" }, typ))
          {
              ((C_Parser)THIS.hard_link.Obj.write).F_Pos = start_pos;
              return;
          }
          ((C_Parser)THIS.hard_link.Obj.write).F_Pos = start_pos;
          THIS.Do.M_scan_pascal_names(names);

          // A short last name part gets an extra part with "_CONSTANT" appended.
          if ((names.get_str(names.Count - 1).Length) < 8)
          {
            names.Add(names.get_str(names.Count - 1) + "_CONSTANT");
          }
          if (THIS.Do.M_Symbol(":"))
          {
            typ = THIS.Do.M_scan_pascal_type();
            // Typed array constants are handed over whole to M_pascal_const_array, which consumes
            // through the closing ";".
            if ("array".Equals(typ))
            {
              THIS.Do.M_pascal_const_array(names);
              continue;
            }
            if (!(AL4_system.ArrayContains(new string[] { "boolean", "byte", "integer", "double", "single", "string" }, typ)))
            {
                THIS.Do.M_Err(AL4_system.Localize_str[28 + C_Parser.First_localize_item]);
            }
            // Typed constants produce "CONSTANT TYPE: NAME" with the whole name upper-cased;
            // untyped ones default to INT with a space before the colon.
            cn_line = "CONSTANT " + (THIS.Do.M_type_convert(typ)) + ": " + (C_String_functions.M_Upper(C_Text_parser.M_Whole_name_of(names)));
          }
          else
          {
            cn_line = "CONSTANT INT : " + (C_String_functions.M_Upper(C_Text_parser.M_Whole_name_of(names)));
            cn_was_null = true;
          }
          THIS.Do.M_Wait("=");
          // Hex literals are copied up to the ";" with a 0x prefix in place of the $, so $FF gives
          // 0xFF.
          if (THIS.Do.M_Symbol("$"))
          {
            ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str(((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str(((C_Parser)THIS.hard_link.Obj).F_Line) + cn_line + " = 0x" + (THIS.Do.M_Skip_to(";")) + " .");
          }
          else if (("'#").Contains(THIS.Do.M_Next_char()))
          {
            // A string literal for a constant declared INT raises an error. When cn_was_null is
            // set, CONSTANT INT is rewritten to CONSTANT STR instead.
            if ((!cn_was_null && C_String_functions.M_Starting(cn_line, "CONSTANT INT")))
            {
              THIS.Do.M_Err(AL4_system.Localize_str[29 + C_Parser.First_localize_item]);
            }
            else if (((cn_was_null && C_String_functions.M_Starting(cn_line, "CONSTANT INT"))))
            {
              cn_line = C_String_functions.M_Replace(cn_line, "CONSTANT INT ", "CONSTANT STR ");
            }
            s = THIS.Do.M_scan_pascal_string();

            ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str(((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str(((C_Parser)THIS.hard_link.Obj).F_Line) + cn_line + " = " + (C_Parser.M_as_string_const(s)) + " .");
          }
          else
          {
            // Any other value is copied as written up to the ";".
            s = THIS.Do.M_Skip_to(";");

            ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str(((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str(((C_Parser)THIS.hard_link.Obj).F_Line) + cn_line + " = " + s + " .");
          }
          THIS.Do.M_Wait(";");
          THIS.Do.M_Fin();
        }
    }
    catch (OutOfMemoryException ex)
    {
        AL4_system.Any_exception(ex);
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
        return;
    }
    finally
    {
        names.Clear();
    }
}

/// <summary>
/// Reads "[0..N] of T = (v1, v2, ...)" after the colon and writes "CONST T: NAME = [v1, v2, ...]
/// .". N is read but not used; the element count comes from the list itself.
/// </summary>
public virtual void M_pascal_const_array(ArrayStr X_names)
  {

    string type = "";
    string als_type = "";
    int step = 0;
    string s = "";

    try
    {
        THIS.Do.M_Wait("[");
        THIS.Do.M_Wait("0");
        THIS.Do.M_Wait("..");
        THIS.Do.M_Number();
        THIS.Do.M_Wait("]");
        THIS.Do.M_Wait("of");
        type = THIS.Do.M_scan_pascal_type();
        THIS.Do.M_Wait("=");
        THIS.Do.M_Wait("(");
        als_type = THIS.Do.M_type_convert(type);
        ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str(((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str(((C_Parser)THIS.hard_link.Obj).F_Line) + "CONST " + als_type + ": " + (C_String_functions.M_Upper(C_Text_parser.M_Whole_name_of(X_names))) + " = [");
        // The loop bound only limits how many elements are read; each pass reads one element and
        // stops at the first one not followed by a comma.
        int last = C_Parser.M_Max(((C_Parser)THIS.hard_link.Obj).F_Source.Count, THIS.Do.M_Last());
        for (int i = 0; i <= last; i++)
        {
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) { AL4_system.check_long_operation(); }
          step = -1;
          string typ = type;
          // Element parsing depends on the Pascal element type; single, smallint and any other
          // name not listed here take the default branch and report an error.
          switch (typ)
          {
          case "boolean":  step = 0; break;
          case "byte":  step = 1; break;
          case "integer":  step = 1; break;
          case "word":  step = 1; break;
          case "dword":  step = 1; break;
          case "double":  step = 2; break;
          case "string":  step = 3; break;
          }
          switch (step)
          {
          case 0 :
              s = THIS.Do.M_Ident();
              if (!(AL4_system.ArrayContains(new string[] { "true", "false" }, s)))
              {
                  THIS.Do.M_Err(AL4_system.Localize_str[30 + C_Parser.First_localize_item] + ": " + s);
              }
              break;
          case 1 :
              s = AL4_system.Str(THIS.Do.M_Integer());
              break;
          case 2 :
              s = AL4_system.Str(THIS.Do.M_Real_number());
              break;
          case 3 :
              s = THIS.Do.M_scan_pascal_string();
              s = C_Parser.M_as_string_const(s);
              break;
          default :  THIS.Do.M_Err("Unknown Pascal type " + type); break;
          }

          ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str(((C_Parser)THIS.hard_link.Obj).F_Line, ((C_Parser)THIS.hard_link.Obj).F_r.get_str(((C_Parser)THIS.hard_link.Obj).F_Line) + s + ", ");
          if (!(THIS.Do.M_Symbol(","))) break;
          // At the end of a source line M_Fin is called before the next element is read, so a list
          // may span lines.
          if (THIS.Do.M_End_of_line())
          {
              THIS.Do.M_Fin();
          }
        }

        ((C_Parser)THIS.hard_link.Obj.write).F_r.set_str(((C_Parser)THIS.hard_link.Obj).F_Line, C_String_functions.M_Remove_ending(C_String_functions.M_TrimR(((C_Parser)THIS.hard_link.Obj).F_r.get_str(((C_Parser)THIS.hard_link.Obj).F_Line)), ",") + "] .");
        THIS.Do.M_Wait(")");
        THIS.Do.M_Wait(";");
        THIS.Do.M_Fin();
    }
    catch (OutOfMemoryException ex)
    {
        AL4_system.Any_exception(ex);
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
    }
    
}

/// <summary>
/// Reads one literal and returns it in target form, choosing by its first character. Quotes and #
/// start a string, and $ a hex number written as "0x" plus M_Hex at width 2. A +, -, %, &amp; or
/// anything else goes to M_scan_number, with only the + skipped first.
/// </summary>
public virtual string M_scan_const()
  {
    string result = "";

    THIS.Do.M_Skip_sp();
    int i = -1;
    string next_ch = THIS.Do.M_Next_char();
    switch (next_ch)
    {
    case "#":  i = 0; break;
    case "'":  i = 0; break;
    case "$":  i = 1; break;
    case "%":  i = 2; break;
    case "&":  i = 2; break;
    case "-":  i = 2; break;
    case "+":  i = 3; break;
    }
    switch (i)
    {
    case 0 :
        result = THIS.Do.M_scan_pascal_string();
        result = C_Parser.M_as_string_const(result);
        break;
    case 1 :
        THIS.Do.M_Skip_char();
        result = "0x" + (C_String_functions.M_Hex(THIS.Do.M_scan_hex(), 2));
        break;
    case 2 :
        result = THIS.Do.M_scan_number();
        break;
    case 3 :
        THIS.Do.M_Skip_char();
        result = THIS.Do.M_scan_number();
        break;
    default :
        result = THIS.Do.M_scan_number();
        break;
    }

    return result;
}

/// <summary>
/// Returns a number as text: integer digits, then a fraction and an exponent if present; "1.5E3"
/// gives "1.5e3" and "7." gives "7.0".
/// </summary>
public virtual string M_scan_number()
  {
    string result = "";

    int i = 0;

    try
    {
        result = AL4_system.Str(THIS.Do.M_Integer());
        if (".".Equals(THIS.Do.M_Next_char()))
        {
          // A ".." after the integer marks a range as in 0..9, so the integer is returned alone.
          if (THIS.Do.M_Next_symbol(".."))
          {
              return result;
          }
          result += ".";

          int pos_save = ((C_Parser)THIS.hard_link.Obj).F_Pos;
          int last = THIS.Do.M_Last();
          // Each pass skips the current character (first the dot, then the digit just appended)
          // and appends the next one while it is a digit.
          for (i = pos_save; i <= last; i++)
          {
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) { AL4_system.check_long_operation(); }
            THIS.Do.M_Skip_char();
            if (!(("0123456789").Contains(THIS.Do.M_Next_char())))
            {
                break;
            }
            result += (THIS.Do.M_Next_char());
          }
          if ((AL4_system.Single_symbol(result, (int)(result.Length - 1))).Equals("."))
          {
            result += "0";
          }
        }
        if (("Ee").Contains(THIS.Do.M_Next_char()))
        {
          THIS.Do.M_Skip_char();
          result = result + "e" + (AL4_system.Str(THIS.Do.M_Integer()));
        }

        return result;
    }
    catch (OutOfMemoryException ex)
    {
        AL4_system.Any_exception(ex);
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
        return string.Empty;
    }
}

/// <summary>
/// Reads a Pascal string made of quoted segments and #n or #$hh character codes in any sequence. It
/// stops at the first character that starts neither; e.g. 'A'#66 gives "AB".
/// </summary>
public virtual string M_scan_pascal_string()
  {
    string result = "";

    int c = 0;

    try
    {

        int last = THIS.Do.M_Last();
        for (int i = ((C_Parser)THIS.hard_link.Obj).F_Pos; i <= last; i++)
        {
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) { AL4_system.check_long_operation(); }
          if (THIS.Do.M_Symbol("#"))
          {
            if (THIS.Do.M_Symbol("$"))
            {
              c = THIS.Do.M_scan_hex();
            }
            else
            {
              c = THIS.Do.M_Number();
            }
            result += (C_String_functions.M_Char(c));
          }
          else if (THIS.Do.M_Symbol("'"))
          {
            result += (THIS.Do.M_Skip_to("'"));
            THIS.Do.M_Skip_char();
            // A doubled quote inside a segment adds one quote, and the second quote then opens the
            // next segment, so 'it''s' gives "it's".
            if ("'".Equals(THIS.Do.M_Next_char()))
            {
                result += "'";
            }
          }
          else
          {
            return result;
          }
        }
        return result;
    }
    catch (OutOfMemoryException ex)
    {
        AL4_system.Any_exception(ex);
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
        return string.Empty;
    }
}

/// <summary>
/// Consumes hexadecimal digits from the current position and returns their value; no digits give 0,
/// and "1F" gives 1*16+15 = 31.
/// </summary>
public virtual int M_scan_hex()
  {
    int result = 0;

    string s = "";
    int i = 0;

    try
    {
        s = "";

        int last = THIS.Do.M_Last();
        for (i = ((C_Parser)THIS.hard_link.Obj).F_Pos; i <= last; i++)
        {
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) { AL4_system.check_long_operation(); }
          if (!(("0123456789ABCDEFabcdef").Contains(THIS.Do.M_Next_char())))
          {
              break;
          }
          s += (THIS.Do.M_Next_char());
          THIS.Do.M_Skip_char();
        }

        s = C_String_functions.M_Upper(s);

        for (i = 0; i < s.Length; i++)
        {
          if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) { AL4_system.check_long_operation(); }
          if (("ABCDEF").Contains(AL4_system.Single_symbol(s, i)))
          {
            // After upper-casing, letters A-F count as 10-15 and digits as their own value.
            result = result * 16 + (C_String_functions.M_Ord(AL4_system.Single_symbol(s, i))) - (C_String_functions.M_Ord("A")) + 10;
          }
          else
          {
            result = result * 16 + (C_String_functions.M_Ord(AL4_system.Single_symbol(s, i))) - (C_String_functions.M_Ord("0"));
          }
        }
        return result;
    }
    catch (OutOfMemoryException ex)
    {
        AL4_system.Any_exception(ex);
        if (AL4_system.Recursion_counter > 1)
        {
          throw;
        }
        return 0;
    }
}

} // partial class Methods_C_Parser

} // namespace AL4_project
