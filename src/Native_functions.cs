/*
 * Wraps the Windows registry behind integer handles, builds C_Var objects with their NONE
 * placeholder, maps ANSI SGR color parameters onto console colors, converts strings between code
 * pages, and runs command-line, environment and process helpers. Create_new_configure resolves a
 * full key path once and stores it in the static All_configs list, and each static Value_* and
 * list method looks the handle up again on every call. C_Var.New reads the NONE objects made by
 * init_class_C_Var and by the other classes' init methods, so those must run before the first New.
 * Console color state sits in static fields that persist between calls to apply_color_ansi.
 */
using System ;
using System.Runtime.InteropServices ;
using System.IO.Compression ;



using AL4 ;

using System ;
using System.Text ;
using System.Globalization ;
using System.Diagnostics ;
using System.Collections  ;
using System.Collections.Generic ;

// using ThreadIL4 ;
using System.Runtime.InteropServices ;
using Microsoft.Win32 ;
using System.IO ;
using System.IO.Compression ;



/// <summary>
/// Each instance keeps one resolved key path and its access flags; callers hold only the index
/// returned by Create_new_configure, never the instance.
/// </summary>
public class AL4_configuration
{
private string Key_name ;
private bool Read_only ;
private bool Can_create ;

/// <summary>
/// A handle is an index into this list, and every static accessor indexes it directly, so an
/// out-of-range handle throws ArgumentOutOfRangeException.
/// </summary>
public static List <AL4_configuration> All_configs = new List <AL4_configuration> () ;

/// <summary>
/// Reuses the first null slot if there is one, otherwise appends a slot, then fills it; on an empty
/// list IndexOf gives -1, so the first handle is 0.
/// </summary>
public static int Create_new_configure ( int Area , string Path , string Name , bool Write , bool Create )
{
int Result = All_configs . IndexOf ( null ) ;

if ( Result < 0 )
  {
  Result = All_configs . Count ;
  All_configs . Add ( null ) ;
  }
All_configs [ Result ] = new AL4_configuration ( Area , Path , Name , Write , Create ) ;
return Result ;
}

/// <summary>
/// Area 1 roots a relative path under HKEY_LOCAL_MACHINE and Area 0 under
/// HKEY_CURRENT_USER\Software followed by Name; any other Area, or a path already starting with
/// HKEY_, is kept as given. For example Area 0, Name "App", Path "Settings" gives
/// HKEY_CURRENT_USER\Software\App\Settings.
/// </summary>
public AL4_configuration ( int Area , string Path , string Name , bool Write , bool Create )
{
Key_name = Path ;
if ( Area == 1 && ! starting ( Key_name , "HKEY_" ) ) Key_name = "HKEY_LOCAL_MACHINE\\" + Key_name ;
else
  if ( Area == 0 && ! starting ( Key_name , "HKEY_" ) )
    Key_name = "HKEY_CURRENT_USER\\Software\\" + Name + "\\" + Key_name ;
// With Write false the setters skip writing and create_key opens keys without write access.
Read_only = ! Write ;
Can_create = Create ;
}

/// <summary>
/// Case-sensitive ordinal prefix test; the length check keeps Substring from throwing when X is
/// shorter than Y.
/// </summary>
bool starting ( string X , string Y )
{
return X . Length >= Y . Length && X . Substring ( 0 , Y . Length ) == Y ;
}

/// <summary>
/// Maps the leading hive name to its Registry root, then drops everything up to and including the
/// first backslash: HKEY_CURRENT_USER\Software\App\Settings becomes Software\App\Settings under
/// Registry.CurrentUser. An unrecognized prefix returns null.
/// </summary>
RegistryKey create_key ( string key_name )
{
string S = key_name ;
RegistryKey Curr = null ;
if ( starting ( S , "HKEY_CURRENT_USER\\" ) ) Curr = Registry . CurrentUser ;
else
  if ( starting ( S , "HKEY_LOCAL_MACHINE\\" ) ) Curr = Registry . LocalMachine ;
  else
    if ( starting ( S , "HKEY_CURRENT_CONFIG\\" ) ) Curr = Registry . CurrentConfig ;
    else
      if ( starting ( S , "HKEY_CLASSES_ROOT\\" ) ) Curr = Registry . ClassesRoot ;
      else
        if ( starting ( S , "HKEY_PERFORMANCE_DATA\\" ) ) Curr = Registry . PerformanceData ;
        else
          if ( starting ( S , "HKEY_USERS" ) ) Curr = Registry . Users ;
          else
            return null ;
for ( int I = 0 ; I < S . Length ; I ++ )
  if ( S [ I ] == '\\' )
    { S = S . Substring ( I + 1 , S . Length - I - 1 ) ; break ; }
// When read-only or without create rights the key is only opened, giving null if it does not
// exist, and it is writable only when the entry allows writes; otherwise CreateSubKey opens the
// key or creates it.
if ( Read_only || ! Can_create ) return Curr . OpenSubKey ( S , ! Read_only ) ;
return Curr . CreateSubKey ( S ) ;
}

/// <summary>
/// Returns the value as read before any write. A missing key or value gives "", and when the entry
/// cannot create, the method returns before writing. A non-string value makes the cast throw, which
/// is swallowed, so it also reads as "" but does not block the write.
/// </summary>
public static string Value_string ( int Handle , string Name_value , string New_value , bool Set_new )
{
AL4_configuration Selected = All_configs [ Handle ] ;
string Result = "" ;
try
  {
  Result = ( string ) Registry . GetValue ( Selected . Key_name , Name_value , null ) ;
  }
catch { }
if ( Result == null )
  {
  Result = "" ;
  if ( ! Selected . Can_create ) return Result ;
  }
// Registry.SetValue takes the full key name and creates the key when it is missing, so writes do
// not go through create_key.
if ( Set_new && ! Selected . Read_only )
  Registry . SetValue ( Selected . Key_name , Name_value , New_value ) ;
return Result ;
}

/// <summary>
/// Follows the same read-then-maybe-write steps as Value_string, with 0 for a missing value. There
/// is no try here, so a stored value that is not a DWORD makes the unboxing cast at the return
/// throw to the caller.
/// </summary>
public static int Value_integer ( int Handle , string Name_value , int New_value , bool Set_new )
{
AL4_configuration Selected = All_configs [ Handle ] ;
Object Result = Registry . GetValue ( Selected . Key_name , Name_value , null ) ;
if ( Result == null )
  {
  Result = 0 ;
  if ( ! Selected . Can_create ) return 0 ;
  }
if ( Set_new && ! Selected . Read_only )
  Registry . SetValue ( Selected . Key_name , Name_value , New_value ) ;
return ( int ) Result ;
}

/// <summary>
/// Booleans are stored as DWORD 1 or 0, and any nonzero DWORD reads as true; a stored value of
/// another type reads as false through the catch. The returned value is the one read before
/// writing.
/// </summary>
public static bool Value_boolean ( int Handle , string Name_value , bool New_value , bool Set_new )
{
AL4_configuration Selected = All_configs [ Handle ] ;
Object Result = Registry . GetValue ( Selected . Key_name , Name_value , null ) ;
if ( Result == null )
  {
  Result = false ;
  if ( ! Selected . Can_create ) return false ;
  }
if ( Set_new && ! Selected . Read_only )
  Registry . SetValue ( Selected . Key_name , Name_value , New_value ? 1 : 0 ) ;
try
  {
  return ( int ) Result != 0 ;
  }
catch { return false ; }
}

/// <summary>
/// Turns each byte of a binary value into one char with the same code, 0 to 255, so the string
/// length equals the byte count. A missing value leaves the array null and the Length access
/// throws; that and any other failure go to AL4_system.Any_exception, and the characters built so
/// far are returned.
/// </summary>
public static string Binary_get ( int Handle , string Name_value )
{
string Result = "" ;
AL4_configuration Selected = All_configs [ Handle ] ;
try
  {
  Object X = Registry . GetValue ( Selected . Key_name , Name_value , null ) ;
  byte [ ] Value = ( byte [ ] ) X ;
  for ( int K = 0 ; K < Value . Length ; K ++ )
    Result += ( char ) Value [ K ] ;
  }
catch ( Exception Z ) { AL4_system . Any_exception ( Z ) ; }
return Result ;
}

/// <summary>
/// False both when the value is absent and when the key is absent, because GetValue returns the
/// null default in both cases.
/// </summary>
public static bool Value_present ( int Handle , string Name_value )
{
AL4_configuration Selected = All_configs [ Handle ] ;
Object Result = Registry . GetValue ( Selected . Key_name , Name_value , null ) ;
return Result != null ;
}

/// <summary>
/// Opens the key through create_key, so an entry with create rights and write access gets the key
/// created first if it is missing; the value is deleted only when GetValue finds it.
/// </summary>
public static void Value_delete ( int Handle , string Name_value )
{
AL4_configuration Selected = All_configs [ Handle ] ;
RegistryKey Curr = Selected . create_key ( Selected . Key_name ) ;
Object Result = Registry . GetValue ( Selected . Key_name , Name_value , null ) ;
if ( Result != null )
  Curr . DeleteValue ( Name_value ) ;
}

/// <summary>
/// Deletes the named subkey and all its descendants, but only after OpenSubKey shows it exists;
/// every exception is swallowed, so the caller gets no sign of a failed delete.
/// </summary>
public static void Subkey_delete ( int Handle , string Name_subkey )
{
try
  {
  AL4_configuration Selected = All_configs [ Handle ] ;
  RegistryKey Curr = Selected . create_key ( Selected . Key_name ) ;
  RegistryKey Curr2 = Curr . OpenSubKey ( Name_subkey ) ;
  if ( Curr2 != null )
    {
    Curr2 = null ;
    Curr . DeleteSubKeyTree ( Name_subkey ) ;
    }
  }
catch { }
}

/// <summary>
/// The list is cleared before the key is opened, so a key that cannot be opened yields an empty
/// list rather than stale names.
/// </summary>
public static void Values_list ( int Handle , ArrayStr List )
{
List . Clear ( ) ;
AL4_configuration Selected = All_configs [ Handle ] ;
RegistryKey Curr = Selected . create_key ( Selected . Key_name ) ;
if ( Curr == null ) return ;
String [ ] All_items = Curr . GetValueNames ( ) ;
foreach ( String Item in All_items )
  List . Add ( Item ) ;
}

/// <summary>
/// Uses the same steps as Values_list, but fills in the names of direct subkeys instead of values.
/// </summary>
public static void Subkeys_list ( int Handle , ArrayStr List )
{
List . Clear ( ) ;
AL4_configuration Selected = All_configs [ Handle ] ;
RegistryKey Curr = Selected . create_key ( Selected . Key_name ) ;
if ( Curr == null ) return ;
String [ ] All_items = Curr . GetSubKeyNames ( ) ;
foreach ( String Item in All_items )
  List . Add ( Item ) ;
}

}


namespace AL4_project
{
/// <summary>
/// Holds the record of one variable; every reference-typed field starts at the NONE object of its
/// type instead of null, and objects are handed out as Ref_obj links rather than direct references.
/// </summary>
public class C_Var : AL4_object
{
public static int First_localize_item ;
/// <summary>
/// Shared placeholder meaning no variable, built by init_class_C_Var; writes through its Write
/// property land on DummyObj_C_Var.
/// </summary>
public static C_Var NoneObj_C_Var ;
public static C_Var DummyObj_C_Var ;
public static string [ ] Names_E_var_mod ;
public bool F_Is_const ;
public int F_Line ;
public DynAStr F_Names ;
public DynAStr F_Names_low ;
public string F_whole_name  = "" ;
public Ref_obj F_In_type_ ;
public Ref_obj F_In_fun_ ;
public bool F_Is_loop ;
public Ref_obj F_For_ ;
public int F_Local_offset ;
public int F_Field_index ;
public Ref_obj F_Setter_method_ ;
public Ref_obj F_Redirect_ ;
public Ref_obj F_First_st_ ;
public int F_First_index ;
public int F_Last_index ;
public bool F_Cannot_union ;
public bool F_Replaced ;
public Ref_obj F_Replace_to_ ;
public string F_Original_name = "" ;
public Ref_obj F_Corresponding_ ;
public bool F_Is_inline_param ;
public bool F_Really_temp ;
public int F_Total_i ;
public bool F_Declared_in_debug ;
public Ref_obj F_Trap_read_ ;
public Ref_obj F_Trap_write_ ;
public Ref_obj F_Trap_add_ ;
public DynAStr F_Trap_fun ;
public bool F_Same_name_as_field ;
public bool F_From_LIKE ;
public bool F_Is_param ;
public Ref_obj F_Type_ ;
public string F_Type_n  = "" ;
public FixABool F_Modifier ;
public string F_Deprecate  = "" ;
public bool F_Is_array ;
public bool F_Is_fixed ;
public bool F_Is_temp_fixed ;
public string F_Size_n  = "" ;
public Ref_obj F_Size_type_ ;
public int F_Size_value ;
public bool F_Is_native_array ;
public bool F_Used_to_add_to ;
public DynAObjWeak F_Passed_to_other_ ;
public DynAInt F_Passed_as_param ;
public string F_Constant_value  = "" ;
public Ref_obj F_Initial_ ;
public bool F_Bool_c ;
public int F_Int_c ;
public double F_Real_c ;
public string F_Str_c  = "" ;
public DynAObjWeak F_Items_ ;
public string F_fFinal_name  = "" ;
public bool F_Used_for_r ;
public bool F_Used_for_w ;
public int F_Count_ref ;
public bool F_Assigned ;
public Ref_obj F_Function_param_ ;
public bool F_Is_stored_param ;
public static FixAStr DATA ;
/// <summary>
/// Gives the object that writes should target: the object itself for normal instances,
/// DummyObj_C_Var for the NONE object.
/// </summary>
public C_Var Write { get { return ( C_Var ) write ; } set { write = value ; } }

/// <summary>
/// Creates a fully initialised instance whose hard_link, made with 0, is returned, beside a
/// weak_link made with 1, with Write pointing back at the object. Do_init_fields reads
/// NoneObj_C_Var and the NONE objects of C_Type, C_Fun, C_For, C_Statement and C_Expr, so all of
/// them must exist before the first call.
/// </summary>
public static Ref_obj New ( )
{
C_Var Result = new C_Var ( ) ;
Result . hard_link = new Ref_obj ( Result , 0 ) ;
Result . weak_link = new Ref_obj ( Result , 1 ) ;
Result . Write = Result ;
Do_init_fields ( Result ) ;
return Result . hard_link ;
}

/// <summary>
/// Resets every field to its default and gives each collection a fresh instance, so no two
/// variables share one; the weak arrays are constructed with the NONE link of their element type.
/// </summary>
public static void Do_init_fields ( C_Var Result )
{
Result . F_Is_const = false ;
Result . F_Line = 0 ;
Result . F_Names = new DynAStr ( ) ;
Result . F_Names_low = new DynAStr ( ) ;
Result . F_whole_name = "" ;
Result . F_In_type_ = C_Type . NoneObj_C_Type . hard_link ;
Result . F_In_fun_ = C_Fun . NoneObj_C_Fun . hard_link ;
Result . F_Is_loop = false ;
Result . F_For_ = C_For . NoneObj_C_For . hard_link ;
Result . F_Local_offset = 0 ;
Result . F_Field_index = 0 ;
Result . F_Setter_method_ = C_Fun . NoneObj_C_Fun . hard_link ;
Result . F_Redirect_ = NoneObj_C_Var . hard_link ;
Result . F_First_st_ = C_Statement . NoneObj_C_Statement . hard_link ;
Result . F_First_index = 0 ;
Result . F_Last_index = 0 ;
Result . F_Cannot_union = false ;
Result . F_Replaced = false ;
Result . F_Replace_to_ = NoneObj_C_Var . hard_link ;
Result . F_Original_name = "" ;
Result . F_Corresponding_ = NoneObj_C_Var . hard_link ;
Result . F_Is_inline_param = false ;
Result . F_Really_temp = false ;
Result . F_Total_i = 0 ;
Result . F_Declared_in_debug = false ;
Result . F_Trap_read_ = C_Fun . NoneObj_C_Fun . hard_link ;
Result . F_Trap_write_ = C_Fun . NoneObj_C_Fun . hard_link ;
Result . F_Trap_add_ = C_Fun . NoneObj_C_Fun . hard_link ;
Result . F_Trap_fun = new DynAStr ( ) ;
Result . F_Same_name_as_field = false ;
Result . F_From_LIKE = false ;
Result . F_Is_param = false ;
Result . F_Type_ = C_Type . NoneObj_C_Type . hard_link ;
Result . F_Type_n = "" ;
// Seven modifier flags, the same count as the names in Names_E_var_mod.
Result . F_Modifier = new FixABool ( 7 ) ;
Result . F_Deprecate = "" ;
Result . F_Is_array = false ;
Result . F_Is_fixed = false ;
Result . F_Is_temp_fixed = false ;
Result . F_Size_n = "" ;
Result . F_Size_type_ = C_Type . NoneObj_C_Type . hard_link ;
Result . F_Size_value = 0 ;
Result . F_Is_native_array = false ;
Result . F_Used_to_add_to = false ;
Result . F_Passed_to_other_ = new DynAObjWeak ( C_Fun . NoneObj_C_Fun . hard_link ) ;
Result . F_Passed_as_param = new DynAInt ( ) ;
Result . F_Constant_value = "" ;
Result . F_Initial_ = C_Expr . NoneObj_C_Expr . hard_link ;
Result . F_Bool_c = false ;
Result . F_Int_c = 0 ;
Result . F_Real_c = 0.0 ;
Result . F_Str_c = "" ;
Result . F_Items_ = new DynAObjWeak ( NoneObj_C_Var . hard_link ) ;
Result . F_fFinal_name = "" ;
Result . F_Used_for_r = false ;
Result . F_Used_for_w = false ;
Result . F_Count_ref = 0 ;
Result . F_Assigned = false ;
Result . F_Function_param_ = C_Fun . NoneObj_C_Fun . hard_link ;
Result . F_Is_stored_param = false ;
}

/// <summary>
/// Builds a bare instance with no field initialisation and a hard_link made with 2.
/// init_class_C_Var needs this because Do_init_fields reads NoneObj_C_Var, which does not exist yet
/// at that point.
/// </summary>
public static Ref_obj New_nofields ( )
{
C_Var result = new C_Var ( ) ;
result . hard_link = new Ref_obj ( result , 2 ) ;
result . weak_link = new Ref_obj ( result , 1 ) ;
result . Write = result ;
return result . hard_link ;
}

/// <summary>
/// Works like New, then registers owner as the owner of the new object through Owned_by.
/// </summary>
public static Ref_obj New_owned ( Ref_obj owner )
{
Ref_obj result = New ( ) ;
result . Obj . Owned_by ( owner ) ;
return result ;
}

/// <summary>
/// Every instance gets its own Methods_C_Var; init_class_C_Var replaces it with Noneclass_C_Var on
/// the two placeholders.
/// </summary>
public C_Var ( )
{
DO = new Methods_C_Var ( this ) ;
}

public Methods_C_Var Do { get { return ( Methods_C_Var ) DO ; } }

/// <summary>
/// Builds the NONE placeholder and its dummy and fixes the NONE link's Count at -1. Writes through
/// Write on the NONE object go to the dummy, so code writing to a NONE variable changes the dummy,
/// not the shared placeholder. Both objects get Noneclass_C_Var, so their methods return empty
/// values.
/// </summary>
public static void init_class_C_Var ( )
{
NoneObj_C_Var = ( C_Var ) ( New_nofields ( ) . Obj ) ;
NoneObj_C_Var . hard_link . Count = -1 ;
NoneObj_C_Var . Is_NONE_object = true ;
DummyObj_C_Var = ( C_Var ) ( New_nofields ( ) . Obj ) ;
NoneObj_C_Var . write = DummyObj_C_Var ;
NoneObj_C_Var . DO = new Noneclass_C_Var ( NoneObj_C_Var ) ;
DummyObj_C_Var . DO = new Noneclass_C_Var ( DummyObj_C_Var ) ;
}

static C_Var ( )
{
First_localize_item = 397 ;
Names_E_var_mod = new string [ ] { "'READ'" , "'INIT'" , "'TRAP'" , "'CLAMP'" , "'DEBUG_VAR'" , "'DEPRECATED_FIELD'" , "'ABANDONED_FIELD'" } ;
DATA = new FixAStr ( new string [ ] { "" } ) ;
}

public override AL4_object NONE_base_obj ( )
{ return null ;}

/// <summary>
/// Lets shared code ask any object for the NONE instance of its own class.
/// </summary>
public override Ref_obj NONE_obj_instance ( )
{ return NoneObj_C_Var . hard_link ;}

}


/// <summary>
/// Serves as the method table of the NONE and dummy variables. Each override returns an empty
/// string, false, 0 or the NONE object of the result type, and the void ones do nothing, so calls
/// on a NONE variable give neutral results. Erase is empty too, so erasing a placeholder leaves it
/// intact.
/// </summary>
public class Noneclass_C_Var : Methods_C_Var
{
public Noneclass_C_Var ( C_Var obj_this ) : base ( obj_this ) { }

public override void M_Provide_names_lowered ( ) { }

public override string M_Whole_name ( ) { return "" ;}

public override Ref_obj M_Parse ( ) { return C_Parser . NoneObj_C_Parser . hard_link ;}

public override Ref_obj M_comp ( ) { return C_Compiler . NoneObj_C_Compiler . hard_link ;}

public override bool M_Is_pub ( ) { return false ;}

public override bool M_Is_weak ( ) { return false ;}

public override int M_Provide_size_value ( ) { return 0 ;}

public override int M_calculate_size_value ( string X_S ) { return 0 ;}

public override string M_Final_name ( ) { return "" ;}

public override void M_Set_final_name( string X_New ) { }

public override void M_Handle_modifier ( ) { }

public override void M_Provide_traps ( ) { }

public override void Erase ( ) { }

}
}


namespace AL4_project
{
public class Console_functions
{
public static byte Last_foreground_color = 8 ;
public static byte Last_background_color = 0 ;
private static bool prev_intensity = false ;
/// <summary>
/// Set by code 1 and cleared by 0; decides whether codes 30 to 37 and 40 to 47 pick the bright or
/// the dark variant.
/// </summary>
private static bool high_intensity = false ;
/// <summary>
/// Slots for codes 108 and 109; before any save they hold Gray on Black without intensity.
/// </summary>
private static ConsoleColor prev_Foreground = ConsoleColor . Gray ;
private static ConsoleColor prev_Background = ConsoleColor . Black ;

public static bool End_input_detected = false ;

[ DllImport ( "user32.dll" , EntryPoint = "GetKeyState" , CallingConvention = CallingConvention . StdCall , CharSet = CharSet . Auto ) ]
public static extern
short GetKeyState
(
int nVirtKey
) ;

/// <summary>
/// GetKeyState sets the high-order bit of its short result while the key is down, so masking with
/// 0x8000 tests only that bit.
/// </summary>
public static bool Key_pressed ( int nVirtKey )
{
return ( GetKeyState ( nVirtKey ) & 0x8000 ) != 0 ;
}

/// <summary>
/// Swaps the program-wide output delegate: Extended_write when support is wanted,
/// AL4_system.Write_direct otherwise.
/// </summary>
public static void Console_ANSI_colors ( bool Add_support )
{
if ( Add_support ) AL4_system . Redirect_write = Extended_write ;
else AL4_system . Redirect_write = AL4_system . Write_direct ;
}

public static void Extended_write ( string S )
{
C_Console . M_Extended_write ( S ) ;
}

/// <summary>
/// Scans an SGR parameter list from index i to the terminating 'm' and returns its index, or
/// S.Length when there is none. The first two numbers fill param1 and param2, each only while still
/// negative, so callers must start them below zero. A ':' resets both to -1 and ignores all later
/// numbers. For "1;31m" from 0, param1 becomes 1, param2 31, and 4 is returned.
/// </summary>
private static int scan_to_m ( string S , int i , ref int param1 , ref int param2 )
{
bool Ignore = false ;
for ( int K = i ; K < S . Length ; K ++ )
  {
  if ( S [ K ] == 'm' ) return K ;
  if ( S [ K ] == ':' ) { Ignore = true ; param1 = -1 ; param2 = -1 ; }
  else
    if ( S [ K ] != ';' && S [ K ] >= '0' && S [ K ] <= '9' )
      {
      int V = 0 ;
      while ( K < S . Length && S [ K ] >= '0' && S [ K ] <= '9' )
        { V = V * 10 + S [ K ] - '0' ; K ++ ; }
      if ( param1 < 0 && ! Ignore ) param1 = V ;
      else
        if ( param2 < 0 && ! Ignore ) param2 = V ;
      // The inner loop leaves K on the first non-digit; stepping back lets the outer K++ land on
      // it, so it still gets examined.
      K -- ;
      }
  }
return S . Length ;
}

private static int Abs ( int X ) { if ( X >= 0 ) return X ; return -X ; }

/// <summary>
/// Expects red in the low byte and blue in bits 16 to 23, and returns the console color with the
/// smallest sum of channel differences. D_min starts at 0x300 (768), above the largest possible sum
/// of 765, so some color always wins; on a tie the lower enum value stays. Example: 0x0000FF gives
/// R 255; Red (0xC0) is 63 away and DarkRed 127, so Red is chosen.
/// </summary>
private static ConsoleColor console_color_nearest_to ( int color_RGB )
{
int R = color_RGB & 0xFF ;
int G = ( color_RGB >> 8 ) & 0xFF ;
int B = ( color_RGB >> 16 ) & 0xFF ;
ConsoleColor Result = ConsoleColor . Black ;
int D_min = 0x300 ;
// Values 0 to 15 cover all 16 ConsoleColor members.
for ( int I = 0 ; I < 16 ; I ++ )
  {
  int DW = 0 ;
  switch ( ( ConsoleColor ) I )
    {
    case ConsoleColor . Black : DW = 0x000000 ; break ;
    case ConsoleColor . Blue : DW = 0xC00000 ; break ;
    case ConsoleColor . Cyan : DW = 0xC0C000 ; break ;
    case ConsoleColor . DarkBlue : DW = 0x800000 ; break ;
    case ConsoleColor . DarkCyan : DW = 0x808000 ; break ;
    case ConsoleColor . DarkGray : DW = 0x404040 ; break ;
    case ConsoleColor . DarkGreen : DW = 0x008000 ; break ;
    case ConsoleColor . DarkMagenta : DW = 0x800080 ; break ;
    case ConsoleColor . DarkRed : DW = 0x000080 ; break ;
    case ConsoleColor . DarkYellow : DW = 0x008080 ; break ;
    case ConsoleColor . Gray : DW = 0x808080 ; break ;
    case ConsoleColor . Green : DW = 0x00C000 ; break ;
    case ConsoleColor . Magenta : DW = 0xC000C0 ; break ;
    case ConsoleColor . Red : DW = 0x0000C0 ; break ;
    case ConsoleColor . White : DW = 0xC0C0C0 ; break ;
    case ConsoleColor . Yellow : DW = 0x00C0C0 ; break ;
    }
  int S_R = DW & 0xFF ;
  int S_G = ( DW >> 8 ) & 0xFF ;
  int S_B = ( DW >> 16 ) & 0xFF ;
  int D = Abs ( S_R - R ) + Abs ( S_G - G ) + Abs ( S_B - B ) ;
  if ( D < D_min )
    { D_min = D ; Result = ( ConsoleColor ) I ; }
  }
return  Result ;
}

/// <summary>
/// Applies one SGR parameter to the console; color_rgb is used only by 38 and 48, and codes with no
/// case, such as 2 or 90, leave the console unchanged.
/// </summary>
public static void apply_color_ansi ( int param , int color_rgb )
{
switch ( param )
  {
  // -1 is what scan_to_m leaves for a missing parameter, so it is skipped.
  case - 1 : break ;
  case 0 : high_intensity = false ; Console . ForegroundColor = ConsoleColor . Gray ;
    Console . BackgroundColor = ConsoleColor . Black ;
    break ;
  // Besides setting the flag, brightens any dark color already set for foreground and background,
  // so a 1 that follows a color code still takes effect; colors that are already bright stay as
  // they are.
  case 1 : high_intensity = true ;
    switch ( Console . ForegroundColor )
      {
      case ConsoleColor . Black : Console . ForegroundColor = ConsoleColor . DarkGray ; break ;
      case ConsoleColor . DarkRed : Console . ForegroundColor = ConsoleColor . Red ; break ;
      case ConsoleColor . DarkGreen : Console . ForegroundColor = ConsoleColor . Green ; break ;
      case ConsoleColor . DarkYellow : Console . ForegroundColor = ConsoleColor . Yellow ; break ;
      case ConsoleColor . DarkBlue : Console . ForegroundColor = ConsoleColor . Blue ; break ;
      case ConsoleColor . DarkMagenta : Console . ForegroundColor = ConsoleColor . Magenta ; break ;
      case ConsoleColor . DarkCyan : Console . ForegroundColor = ConsoleColor . Cyan ; break ;
      case ConsoleColor . Gray : Console . ForegroundColor = ConsoleColor . White ; break ;
      }
    switch ( Console . BackgroundColor )
      {
      case ConsoleColor . Black : Console . BackgroundColor = ConsoleColor . DarkGray ; break ;
      case ConsoleColor . DarkRed : Console . BackgroundColor = ConsoleColor . Red ; break ;
      case ConsoleColor . DarkGreen : Console . BackgroundColor = ConsoleColor . Green ; break ;
      case ConsoleColor . DarkYellow : Console . BackgroundColor = ConsoleColor . Yellow ; break ;
      case ConsoleColor . DarkBlue : Console . BackgroundColor = ConsoleColor . Blue ; break ;
      case ConsoleColor . DarkMagenta : Console . BackgroundColor = ConsoleColor . Magenta ; break ;
      case ConsoleColor . DarkCyan : Console . BackgroundColor = ConsoleColor . Cyan ; break ;
      case ConsoleColor . Gray : Console . BackgroundColor = ConsoleColor . White ; break ;
      }
    break ;
  // Swaps foreground and background in place; applying 7 twice restores them.
  case 7 :
  { ConsoleColor T ;
  T = Console . ForegroundColor ;
  Console . ForegroundColor = Console . BackgroundColor ;
  Console . BackgroundColor = T ;
  }
  break ;
  #region 30
  case 30 : Console . ForegroundColor = high_intensity ? ConsoleColor . DarkGray : ConsoleColor . Black ; break ;
  case 31 : Console . ForegroundColor = high_intensity ? ConsoleColor . Red : ConsoleColor . DarkRed ; break ;
  case 32 : Console . ForegroundColor = high_intensity ? ConsoleColor . Green : ConsoleColor . DarkGreen ; break ;
  case 33 : Console . ForegroundColor = high_intensity ? ConsoleColor . Yellow : ConsoleColor . DarkYellow ; break ;
  case 34 : Console . ForegroundColor = high_intensity ? ConsoleColor . Blue : ConsoleColor . DarkBlue ; break ;
  case 35 : Console . ForegroundColor = high_intensity ? ConsoleColor . Magenta : ConsoleColor . DarkMagenta ; break ;
  case 36 : Console . ForegroundColor = high_intensity ? ConsoleColor . Cyan : ConsoleColor . DarkCyan ; break ;
  case 37 : Console . ForegroundColor = high_intensity ? ConsoleColor . White : ConsoleColor . Gray ; break ;
  case 38 : Console . ForegroundColor = console_color_nearest_to ( color_rgb ) ; break ;
  #endregion
  #region 40
  case 40 : Console . BackgroundColor = high_intensity ? ConsoleColor . DarkGray : ConsoleColor . Black ; break ;
  case 41 : Console . BackgroundColor = high_intensity ? ConsoleColor . Red : ConsoleColor . DarkRed ; break ;
  case 42 : Console . BackgroundColor = high_intensity ? ConsoleColor . Green : ConsoleColor . DarkGreen ; break ;
  case 43 : Console . BackgroundColor = high_intensity ? ConsoleColor . Yellow : ConsoleColor . DarkYellow ; break ;
  case 44 : Console . BackgroundColor = high_intensity ? ConsoleColor . Blue : ConsoleColor . DarkBlue ; break ;
  case 45 : Console . BackgroundColor = high_intensity ? ConsoleColor . Magenta : ConsoleColor . DarkMagenta ; break ;
  case 46 : Console . BackgroundColor = high_intensity ? ConsoleColor . Cyan : ConsoleColor . DarkCyan ; break ;
  case 47 : Console . BackgroundColor = high_intensity ? ConsoleColor . White : ConsoleColor . Gray ; break ;
  case 48 : Console . BackgroundColor = console_color_nearest_to ( color_rgb ) ; break ;
  #endregion
  #region saved colors and 39
  // 108 and 109 save and restore foreground, background and intensity together; each save
  // overwrites the last, so saves do not nest.
  case 108 :
    prev_Foreground = Console . ForegroundColor ;
    prev_Background = Console . BackgroundColor ;
    prev_intensity = high_intensity ;
    break ;
  case 109 :
    high_intensity = prev_intensity ;
    Console . ForegroundColor = prev_Foreground ;
    Console . BackgroundColor = prev_Background ;
    break ;
  // 39 is accepted but changes nothing.
  case 39 :
    break ;
    #endregion
  }
}
}
}
namespace AL4
{
public class NATIVE_File_stream
{
// A buffer size of 16384 is the magic value that gives good performance
// See: http://www.microsoft.com/en-us/download/details.aspx?id=21480
public const int BufferSize = 16384 ;
/// <summary>
/// Static, so one list of buffered streams is shared process-wide.
/// </summary>
public static List <System . IO . BufferedStream> All_streams = new List <System . IO . BufferedStream> ( ) ;

public NATIVE_File_stream ( ) { }

}
}
public class NATIVE_Localize_str
{
public NATIVE_Localize_str ( ) { }

}
public class NATIVE_Log_html
{
public static string Path_html_stored = "" ;

public NATIVE_Log_html ( ) { }

}
namespace AL4
{
public class NATIVE_String_functions
{
[ DllImport ( "kernel32.dll" ) ]
private static extern
int WideCharToMultiByte
(
uint CodePage ,
uint dwFlags ,
[ MarshalAs ( UnmanagedType . LPWStr ) ]
string lpWideCharStr ,
int cchWideChar ,
[ MarshalAs ( UnmanagedType . LPArray ) , Out ]
byte [ ] lpMultiByteStr ,
int cbMultiByte ,
IntPtr lpDefaultChar ,
IntPtr lpUsedDefaultChar
) ;

/// <summary>
/// Converts U to the system ANSI code page (code page 0) in two passes: the first call, with no
/// buffer, returns the byte count, and the second fills an array of that size. The length -1 marks
/// U as null-terminated, so the count includes a trailing zero byte and "ab" appends 'a', 'b' and
/// 0. Bytes are appended without clearing A, which must be a DynAByte for the Capacity cast.
/// </summary>
public static void Do_unicode16_to_ansi ( string U , ArrayByte A )
{
int j =
 WideCharToMultiByte
   ( 0 , 0x270 , U , - 1 , null , 0 , System . IntPtr . Zero , System . IntPtr . Zero ) ;
// A zero count means the conversion failed, and A is left untouched.
if ( j == 0 ) return ;
( ( DynAByte ) A ) . Capacity = j ;
byte [ ] Arr = new byte [ j ] ;
WideCharToMultiByte ( 0 , 0x270 , U , - 1 , Arr , Arr . Length , System . IntPtr . Zero , System . IntPtr . Zero ) ;
for ( int K = 0 ; K < Arr . Length ; K ++ )
  A . Add ( Arr [ K ] ) ;
}

/// <summary>
/// Keeps only the low byte of each char, treating every char of Oem as one byte, then decodes those
/// bytes with the current culture's OEM code page; chars above 255 lose their high byte.
/// </summary>
public static string Do_oem_to_string ( string Oem )
{ // ANSI is Encoding.Default, Console is OEMCodePage
Encoding Arg_ansi = Encoding . GetEncoding ( CultureInfo . CurrentCulture . TextInfo . OEMCodePage ) ;
Encoding Arg_unicode = Encoding . Unicode ;
byte [ ] U = Array . ConvertAll ( Oem . ToCharArray ( ) , C => ( byte ) C ) ;
string Result = Arg_ansi . GetString ( U ) ;
return Result ;
}
}
}
namespace AL4_project
{
public class System_functions
{
public static string test_command_line = "" ;

/// <summary>
/// When not null, this list replaces the real command line for both counting and lookup.
/// </summary>
public static List <string> parameters = null ;

public static int Get_count_param ( )
{
if ( parameters != null ) return parameters . Count ;
return Environment . GetCommandLineArgs ( ) . Length ;
}

/// <summary>
/// Out-of-range indexes give "" instead of throwing; with the real command line, index 0 is the
/// program path.
/// </summary>
public static string Get_parameter ( int X_Index )
{
if ( parameters != null )
  {
  if ( X_Index < 0 || X_Index >= parameters . Count ) return "" ;
  return parameters [ X_Index ] ;
  }
if ( X_Index < 0 || X_Index >= Environment . GetCommandLineArgs ( ) . Length ) return "" ;
return Environment . GetCommandLineArgs ( ) [ X_Index ] ;
}

public static string Get_command_line ( )
{
return Environment . CommandLine ;
}

/// <summary>
/// Maps an unset variable to "", so callers cannot tell it apart from one set to an empty value.
/// </summary>
public static string Do_Get_environment_var ( string Name )
{
string S = Environment . GetEnvironmentVariable ( Name ) ;
if ( S == null ) S = "" ;
return S ;
}

/// <summary>
/// Directory of the program path from the command line, ending in a backslash unless it is empty,
/// so file names can be appended directly.
/// </summary>
public static string Start_dir ( )
{
string Result = Path . GetDirectoryName ( Environment . GetCommandLineArgs ( ) [ 0 ] ) ;
if ( Result != "" && Result [ Result . Length - 1 ] != '\\' ) Result += '\\' ;
return Result ;
}

/// <summary>
/// Runs App with Param and blocks until it exits. With Redirect, standard output is captured and
/// returned; UseShellExecute must be false for redirection. All output is read before WaitForExit,
/// so a child that fills the pipe does not stall while the parent waits. Without Redirect it
/// returns "" once the child ends.
/// </summary>
public static string Execute_program ( string App , string Param , bool Redirect )
{
System . Diagnostics . Process S ;
S = new System . Diagnostics . Process ( )
    { StartInfo = new System . Diagnostics . ProcessStartInfo ( App , Param ) } ;
if ( Redirect )
  {
  S . StartInfo . RedirectStandardOutput = true ;
  S . StartInfo . UseShellExecute = false ;
  S . Start ( ) ;
  string Result = S . StandardOutput . ReadToEnd ( ) ;
  S . WaitForExit ( ) ;
  return Result ;
  }
else
  { S . Start ( ) ; S . WaitForExit ( ) ; return "" ; }
}

/// <summary>
/// Starts App without waiting and returns its process id, or 0 when Process.Start gives back no
/// process.
/// </summary>
public static int Start_program ( string App , string Param , bool Visible , bool Set_env )
{
System . Diagnostics . ProcessStartInfo S = new System . Diagnostics . ProcessStartInfo ( App , Param ) ;
if ( ! Visible ) S . WindowStyle = System . Diagnostics . ProcessWindowStyle . Hidden ;
// Builds the child environment from this process's variables and then overlays the machine-level
// ones, so a machine value replaces a process value of the same name. UseShellExecute is turned
// off because a custom environment applies only without the shell, and CreateNoWindow hides
// console children when not Visible.
if ( Set_env )
  {
  S . EnvironmentVariables . Clear ( ) ;
  IDictionary All_envs = Environment . GetEnvironmentVariables ( EnvironmentVariableTarget . Process ) ;
  foreach ( DictionaryEntry K in All_envs )
    S . EnvironmentVariables . Add ( ( string ) K . Key , ( string ) K . Value ) ;
  All_envs = Environment . GetEnvironmentVariables ( EnvironmentVariableTarget . Machine ) ;
  foreach ( DictionaryEntry K in All_envs )
    if ( S . EnvironmentVariables [ ( string ) K . Key ] != null )
      S . EnvironmentVariables [ ( string ) K . Key ] = ( string ) K . Value ;
    else
      S . EnvironmentVariables . Add ( ( string ) K . Key , ( string ) K . Value ) ;
  S . UseShellExecute = false ;
  S . CreateNoWindow = ! Visible ;
  }
Process C = Process . Start ( S ) ;
if ( C != null ) return C . Id ; else return 0 ;
}
}
}
