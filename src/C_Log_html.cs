/*
 * Writes colored, HTML-escaped log lines by appending them to an HTML file, and builds the same
 * markup into string arrays. Every logging entry point ends in M_Log_colored2, which resolves the
 * path (configured, or Log.html in the working directory), writes an HTML header into an empty
 * file, and appends one line. M_format_line, M_Encode_color and M_Encode_html turn text and
 * integer colors into markup. The class also sets up the shared NONE and dummy objects, and the
 * file ends with a typed method wrapper for C_Mathematics.
 */
using System;
using System.Runtime.CompilerServices;
using AL4;

namespace AL4_project {
public class C_Log_html : AL4_object
{
public static int First_localize_item;
public static C_Log_html NoneObj_C_Log_html;
public static C_Log_html DummyObj_C_Log_html;
public C_Log_html Write { get { return (C_Log_html)write; } set { write = value; } }
/// <summary>
/// Creates an instance, gives it hard and weak link records, points Write at itself and runs field
/// initialisation; callers hold the returned hard link.
/// </summary>
public static Ref_obj New()
  { C_Log_html Result=new C_Log_html(); Result.hard_link=new Ref_obj(Result, 0); Result.weak_link=new Ref_obj(Result, 1);
    Result.Write = Result;
    Do_init_fields(Result);
    return Result.hard_link;
   }
public static void Do_init_fields(C_Log_html Result)
  { }
/// <summary>
/// Same as New but skips Do_init_fields; init_class_C_Log_html uses it to build the NONE and dummy
/// objects.
/// </summary>
public static Ref_obj New_nofields()
  { C_Log_html Result=new C_Log_html(); Result.hard_link=new Ref_obj(Result, 2); Result.weak_link=new Ref_obj(Result, 1);
    Result.Write = Result;
    return Result.hard_link;
   }
public static Ref_obj New_owned(Ref_obj owner)
  { Ref_obj Result=New();
    Result.Obj.Owned_by(owner);
    return Result;
   }
/// <summary>
/// Must run before NONE_obj_instance, which reads NoneObj_C_Log_html. The NONE object's count is
/// set to -1 and its write slot points at the dummy, and both use Noneclass_C_Log_html methods.
/// </summary>
public static void init_class_C_Log_html()
  { NoneObj_C_Log_html = (C_Log_html)New_nofields().Obj;
    NoneObj_C_Log_html.hard_link.Count= -1;
    NoneObj_C_Log_html.Is_NONE_object= true;
    DummyObj_C_Log_html = (C_Log_html)New_nofields().Obj;
    NoneObj_C_Log_html.write = DummyObj_C_Log_html;
    NoneObj_C_Log_html.DO = new Noneclass_C_Log_html(NoneObj_C_Log_html);
    DummyObj_C_Log_html.DO = new Noneclass_C_Log_html(DummyObj_C_Log_html); }
public override AL4_object NONE_base_obj()
 { return null; }
public override Ref_obj NONE_obj_instance()
 { return NoneObj_C_Log_html.hard_link; }
public Methods_C_Log_html Do { get { return (Methods_C_Log_html)DO; } }
public C_Log_html()
  { DO = new Methods_C_Log_html(this); }
/// <summary>
/// The stored path is read back by M_Log_colored2 and M_Clear_log; an empty path makes both fall
/// back to Log.html in the working directory.
/// </summary>
public static void M_Log_path(string X_Path)
  { 
    AL4_project.C_NATIVE_Log_html.M_Set_log_path(X_Path);
  }
/// <summary>
/// Passes 16777215 (0xFFFFFF) as background, which M_Log_colored2 treats as "no background span".
/// </summary>
public static void M_Log_colored(int X_Color, string X_Text)
  { 
    M_Log_colored2(X_Color, 16777215, X_Text);
  }
public static void M_Log_colored2(int X_F, int X_B, string X_Text)
  { string V_Path= "";
    // Starts as the NONE stream's hard link so the finally block has something to release even if
    // opening the file throws.
    Ref_obj V_SW= AL4_project.C_File_stream.NoneObj_C_File_stream.hard_link;
    string V_Buff= "";
    try 
    { AL4_project.C_NATIVE_Log_html.M_Before_log();
      V_Path = AL4_project.C_NATIVE_Log_html.M_Get_log_path();
      // An empty configured path falls back to Log.html in the working directory, matching
      // M_Clear_log.
      if (("").Equals(V_Path))
        { V_Path= AL4_project.C_String_functions.M_Trailing_slash(AL4_project.C_System_functions.M_Get_working_dir()) + "Log.html"; }
      AL4_object.Object_assign_hard_noincref(ref V_SW, AL4_project.C_File_stream.M_Write_file_stream(V_Path, true).Obj);
      ((AL4_project.C_File_stream)V_SW.Obj).Do.M_Set_pos(0, 2);
      ((AL4_project.C_File_stream)V_SW.Obj).Do.M_Set_encoding(2);
      // The header is written only into an empty file, so later calls just append. The body tag is
      // added only when a background is given (X_B != -1).
      if (AL4_project.C_Mathematics.M_Almost_eq(((AL4_project.C_File_stream)V_SW.Obj).Do.M_Size(), 0))
        { ((AL4_project.C_File_stream)V_SW.Obj).Do.M_Write_line("<!DOCTYPE html>");
          ((AL4_project.C_File_stream)V_SW.Obj).Do.M_Write_line("<html>");
          ((AL4_project.C_File_stream)V_SW.Obj).Do.M_Write_line("<head>");
          ((AL4_project.C_File_stream)V_SW.Obj).Do.M_Write_line("<meta charset=" + '"' + "utf-8" + '"' + ">");
          ((AL4_project.C_File_stream)V_SW.Obj).Do.M_Write_line("</head>");
          if (X_B != -1)
            { ((AL4_project.C_File_stream)V_SW.Obj).Do.M_Write_line("<body bgcolor=" + M_Encode_color(X_B) + " style='font-family:courier new'>"); }
         }
      // Both colors -1 (M_Log_tag) writes the text raw, without escaping, so callers can emit
      // their own markup.
      if ((X_F == -1) && (X_B == -1))
        { V_Buff = X_Text; }
       else
        { V_Buff = M_format_line(X_F, X_Text);
          // Any background whose low 24 bits are all set (white) adds no span. For example, M_Log
          // passes 16777215 and gets plain escaped text.
          if ((X_B & 16777215) != 16777215)
            { V_Buff= "<span style='background-color:" + M_Encode_color(X_B) + "'>" + V_Buff + "</span>"; }
         }
      ((AL4_project.C_File_stream)V_SW.Obj).Do.M_Write_line(V_Buff);
      ((AL4_project.C_File_stream)V_SW.Obj).Do.M_Close();
      // Skipped if any earlier step throws, although the stream is still released in finally.
      AL4_project.C_NATIVE_Log_html.M_After_log();
     }
    finally
     { V_SW.Ref_dec_hard(); }
   }
public static void M_Log_tag(string X_Text)
  { 
    M_Log_colored2(-1, -1, X_Text);
  }
/// <summary>
/// Does nothing when M_TEST is true, or when the resolved log file does not exist.
/// </summary>
public static void M_Clear_log()
  { string V_FS= "";
    if (AL4_project.C_System_functions.M_TEST())
      { return; }
    V_FS = AL4_project.C_NATIVE_Log_html.M_Get_log_path();
    if (("").Equals(V_FS))
      { V_FS= AL4_project.C_String_functions.M_Trailing_slash(AL4_project.C_System_functions.M_Get_working_dir()) + "Log.html"; }
    if (AL4_project.C_File_path.M_Exists(V_FS).Equals(false))
      { return; }
    AL4_project.C_File_path.M_Delete_file(V_FS);
  }
public static void M_Redirect_console_to_log(bool X_Dup)
  { 
    AL4_project.C_NATIVE_Log_html.M_Do_redirect_console_to_log(true, X_Dup);
  }
/// <summary>
/// A color whose low 24 bits are zero (such as -16777216, i.e. 0xFF000000) gets no font tag. On
/// OutOfMemoryException it reports the error, rethrows when Recursion_counter exceeds 1, and
/// otherwise returns "".
/// </summary>
public static string M_format_line(int X_Color, string X_Text)
  { string V_Result= "";
    bool V_Is= false;
    try 
    { if ((X_Color & 16777215) != 0)
        { V_Is = true;
          V_Result = V_Result + "<font color=" + M_Encode_color(X_Color) + ">";
         }
      V_Result = V_Result + M_Encode_html(X_Text);
      if (V_Is)
        { V_Result = V_Result + "</font>"; }
      return V_Result;
     }
    catch (System.OutOfMemoryException restrarg)
    {
      AL4_system.Any_exception(restrarg);
      if (AL4_system.Recursion_counter > 1)
        { throw; }
      return "";
     }
  }
/// <summary>
/// -16777216 has zero low 24 bits, so the line is escaped but gets no font color.
/// </summary>
public static void M_Log(string X_Text)
  { 
    M_Log_colored(-16777216, X_Text);
  }
/// <summary>
/// Builds the same markup as the file logger but appends it to X_Dest. It has the same
/// out-of-memory handling, except that nothing is added when the error is swallowed.
/// </summary>
public static void M_Html_colored(AL4.ArrayStr X_Dest, int X_Color, string X_Text)
  { 
    try 
    { X_Dest.Add(M_format_line(X_Color, X_Text));
     }
    catch (System.OutOfMemoryException restrarg)
    {
      AL4_system.Any_exception(restrarg);
      if (AL4_system.Recursion_counter > 1)
        { throw; }
     }
  }
public static void M_Html_line(AL4.ArrayStr X_Dest, string X_Text)
  { 
    M_Html_colored(X_Dest, -16777216, X_Text);
  }
/// <summary>
/// Swaps the lowest and third bytes and drops the top byte. For example, 0x123456 becomes 0x563412
/// and encodes as "#" plus the 6-digit hex of 0x563412.
/// </summary>
public static string M_Encode_color(int X_Color)
  { string V_Result= "";
    int V_Color= 0;
    V_Color = AL4_system.ShiftLeft(X_Color & 255, 16) | (X_Color & 65280) | AL4_system.ShiftRight(X_Color & 16711680, 16);
    V_Result = "#" + AL4_project.C_String_functions.M_Hex(V_Color & 16777215, 6);
    return V_Result;
  }
/// <summary>
/// Escapes each symbol in turn. Tab becomes &amp;#09;, quotes, ampersand and angle brackets become
/// entities, line breaks become &lt;br&gt;, and codes above 127 become decimal entities (é, code
/// 233, gives &amp;#233;).
/// </summary>
public static string M_Encode_html(string X_Text)
  { string V_Result= "";
    int I= 0;
    int VV_7;
    int VV_9;
    int V_C= 0;
    string V_CH= "";
    try 
    { V_Result = "";
      VV_7 = 0;
      VV_9 = X_Text.Length - 1;
      VV_9++;
      for (I=VV_7; I <= VV_9 - 1; I = I + 1)
        { if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0)
            { AL4_system.check_long_operation(); }
          V_C = -1;
          V_CH = AL4_system.Single_symbol(X_Text, I);
          // Appending '\0' guarantees index 0 exists for an empty symbol. Each case then compares
          // the whole symbol, not just its first character.
          switch ((V_CH+'\0')[0])
          { case '\t':
              if (V_CH.Equals("\t"))
                { V_C = 0; }
              break;
            case '\r':
              if (V_CH.Equals("\r"))
                { V_C = 1; }
              break;
            case '\n':
              if (V_CH.Equals("\n"))
                { V_C = 2; }
              break;
            case '\'':
              if (V_CH.Equals("'"))
                { V_C = 3; }
              break;
            case '"':
              if (V_CH.Equals("\""))
                { V_C = 4; }
              break;
            case '&':
              if (V_CH.Equals("&"))
                { V_C = 5; }
              break;
            case '<':
              if (V_CH.Equals("<"))
                { V_C = 6; }
              break;
            case '>':
              if (V_CH.Equals(">"))
                { V_C = 7; }
              break; }
          switch (V_C)
          { case 0:
                V_Result = V_Result + "&#09;";
                break;
            case 1:
              // A CR directly followed by LF emits nothing, so CRLF produces a single <br> (from
              // the LF), while a lone CR still produces one.
              if (("\n").Equals(AL4_system.Single_symbol(X_Text, I + 1)).Equals(false))
                { V_Result = V_Result + "<br>"; }
              break;
            case 2:
                V_Result = V_Result + "<br>";
              break;
            case 3:
                V_Result = V_Result + "&apos;";
              break;
            case 4:
                V_Result = V_Result + "&quot;";
              break;
            case 5:
                V_Result = V_Result + "&amp;";
              break;
            case 6:
                V_Result = V_Result + "&lt;";
              break;
            case 7:
                V_Result = V_Result + "&gt;";
              break;
            default:
              if (AL4_project.C_String_functions.M_Ord(AL4_system.Single_symbol(X_Text, I)) > 127)
                { V_Result = V_Result + "&#" + AL4_system.Str(AL4_project.C_String_functions.M_Ord(AL4_system.Single_symbol(X_Text, I))) + ";"; }
               else
                { V_Result = V_Result + AL4_system.Single_symbol(X_Text, I); }
              break; }
         }
      return V_Result;
     }
    catch (System.OutOfMemoryException restrarg)
    {
      AL4_system.Any_exception(restrarg);
      if (AL4_system.Recursion_counter > 1)
        { throw; }
      return "";
     }
  }
public static FixAStr DATA= new FixAStr(new string[] { "" });
static C_Log_html()
 { First_localize_item = 0; }
}


/// <summary>
/// NONE and dummy objects use these methods; Erase is overridden to do nothing.
/// </summary>
public class Noneclass_C_Log_html : Methods_C_Log_html
{
public Noneclass_C_Log_html(C_Log_html obj_this) : base(obj_this) {  }
public override void Erase()
 {}
}



/// <summary>
/// Gives typed access to the C_Mathematics object through THIS. The parameterless constructor
/// leaves This_obj unset.
/// </summary>
public class Methods_C_Mathematics : AL4.Methods_AL4_object
{
public C_Mathematics THIS { get { return (C_Mathematics)This_obj; } }
public Methods_C_Mathematics(C_Mathematics obj_this) { This_obj = obj_this; }
public Methods_C_Mathematics() {}
}


}
