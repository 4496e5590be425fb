using System;

using AL4;

namespace AL4_project
{
public class C_Mathematics : AL4.AL4_object
{
public static AL4.FixAStr DATA;
public C_Mathematics Write
{
get 
{   return ((C_Mathematics)write);   }
set {   this.write = value;   }

}

/* STATIC METHODS OF AL4_CLASS C_Mathematics:
   C_Mathematics.New():Ref_obj
   C_Mathematics.Do_init_fields(C_Mathematics:Result):void
   C_Mathematics.New_nofields():Ref_obj
   C_Mathematics.New_owned(Ref_obj:owner):Ref_obj
   C_Mathematics.init_class_C_Mathematics():void
   C_Mathematics.M_Square(double:X_V):double
   C_Mathematics.M_Cube(double:X_V):double
   C_Mathematics.M_Power(double:X_B, double:X_Exp):double
   C_Mathematics.M_Sqrt(double:X_X):double
   C_Mathematics.M_Is_NAN(double:X_V):bool
   C_Mathematics.M_Is_INF(double:X_V):bool
   C_Mathematics.M_Abs(int:X_X):int
   C_Mathematics.M_Absolute_number(double:X_X):double
   C_Mathematics.M_IAbs(int:X_X):int
   C_Mathematics.M_Sign(int:X_X):int
   C_Mathematics.M_Sign_of_number(double:X_X):int
   C_Mathematics.M_Round(double:X_X):double
   C_Mathematics.M_Trunc(double:X_X):int
   C_Mathematics.M_Almost_eq(double:X_X, double:X_C):bool
   C_Mathematics.M_Near(double:X_X, double:X_C):bool
   C_Mathematics.M_Item_min(ArrayReal:X_A):double
   C_Mathematics.M_Item_max(ArrayReal:X_A):double
   C_Mathematics.M_Average(ArrayInt:X_A):double
   C_Mathematics.M_Average_number(ArrayReal:X_A):double
   C_Mathematics.M_Log10(double:X_X):double
   C_Mathematics.M_Ln(double:X_X):double
   C_Mathematics.M_Base_log(double:X_Base, double:X_X):double
   C_Mathematics.M_PI():double
   C_Mathematics.M_Sin(double:X_X):double
   C_Mathematics.M_Cos(double:X_X):double
   C_Mathematics.M_Tan(double:X_X):double
   C_Mathematics.M_Cotan(double:X_X):double
   C_Mathematics.M_Arcsin(double:X_X):double
   C_Mathematics.M_Arccos(double:X_X):double
   C_Mathematics.M_Arctan(double:X_X):double
   C_Mathematics.M_Arctan2(double:X_Y, double:X_X):double
   C_Mathematics.M_Exp(double:X_X):double
   C_Mathematics.M_Sinh(double:X_X):double
   C_Mathematics.M_Cosh(double:X_X):double
   C_Mathematics.M_Tanh(double:X_X):double
   C_Mathematics.M_Coth(double:X_X):double
   C_Mathematics.M_Arcsinh(double:X_X):double
   C_Mathematics.M_Arccosh(double:X_X):double
   C_Mathematics.M_Arctanh(double:X_X):double
   C_Mathematics.M_Int_pow(int:X_B, int:X_Exp):int
   C_Mathematics.M_Is_negative(int:X_Value):bool
   C_Mathematics.M_Rome(int:X_X):String
   C_Mathematics.M_rome_digits(int:X_U, String:X_R, int:X_N):String
   C_Mathematics.M_remove_rome_digits(int:X_U, int:X_N):int
   C_Mathematics.M_Real(String:X_S):double
   C_Mathematics.M_S_float(double:X_R, int:X_Decimal_digits):String
   C_Mathematics.M_increment(String:X_S):String
*/
public static AL4.Ref_obj New()
{
C_Mathematics Obj;
AL4.Ref_obj Result, link_result;
Obj = new C_Mathematics();
// The hard link is made with 0 and the link with 1. The same object is held by both.
Result = new AL4.Ref_obj(Obj, 0);
link_result = new AL4.Ref_obj(Obj, 1);	// AL4_obj's link
Obj.hard_link = Result;
Obj.weak_link = link_result;
// The object is its own write target until something else is assigned.
Obj.Write = Obj;	// Write_link is now bounded to itself
Do_init_fields(Obj);
return Result;   // Returned AL4_object address
}
public static void Do_init_fields(C_Mathematics Result)
{
}
public static AL4.Ref_obj New_nofields()
{
C_Mathematics Obj;
AL4.Ref_obj Result, link_result;
Obj = new C_Mathematics();
// Made with 2 instead of 0, and Do_init_fields is skipped.
Result = new AL4.Ref_obj(Obj, 2);
link_result = new AL4.Ref_obj(Obj, 1);	// AL4_obj's link
Obj.hard_link = Result;
Obj.weak_link = link_result;
Obj.Write = Obj;	// Write_link is now bounded to itself
return Result;   // Returned AL4_object address
}
public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
{
AL4.Ref_obj Result;
Result = C_Mathematics.New();
// The object is created fully initialised before the owner is attached.
Result.Obj.Owned_by(owner);
return Result;
}
static C_Mathematics()
{
First_localize_item = 0;
DATA = new AL4.FixAStr(new String[] {""});
}
public static int First_localize_item;
public static C_Mathematics NoneObj_C_Mathematics;
public static C_Mathematics DummyObj_C_Mathematics;
public static void init_class_C_Mathematics ()
{
AL4.Ref_obj Result;
Result = C_Mathematics.New_nofields();
NoneObj_C_Mathematics = (C_Mathematics)Result.Obj;
// The NONE object is marked by the -1 count and the flag.
NoneObj_C_Mathematics.hard_link.Count = -1;
NoneObj_C_Mathematics.Is_NONE_object = true;
Result = C_Mathematics.New_nofields();
DummyObj_C_Mathematics = (C_Mathematics)Result.Obj;
// The dummy must exist before this line; the NONE object writes go to it.
NoneObj_C_Mathematics.write = DummyObj_C_Mathematics;
// Both shared objects get method tables whose Erase does nothing.
NoneObj_C_Mathematics.DO = new Noneclass_C_Mathematics(NoneObj_C_Mathematics);
DummyObj_C_Mathematics.DO = new Noneclass_C_Mathematics(DummyObj_C_Mathematics);
}
public override AL4.AL4_object NONE_base_obj()
{
return (null);
}
public override AL4.Ref_obj NONE_obj_instance()
{
// Valid only after init_class_C_Mathematics has run. Before that the static field is null.
return (C_Mathematics.NoneObj_C_Mathematics.hard_link);
}
public Methods_C_Mathematics Do

{
get {   return ((Methods_C_Mathematics)DO);  }

}


   /* INSTANCE METHODS OF AL4_CLASS C_Mathematics:
   C_Mathematics:Constructor()
   curr_obj.Do.Erase():void
   */
public C_Mathematics() 
 {
// Every instance gets its own method table, reached through Do.
DO = new Methods_C_Mathematics(this);    // Constructor
 }

/// <summary>
/// Square function.
///     *
/// Postcondition:
///     - The returned square value of X_V number.
///     *
///</summary>
/// <param name="X_V"></param>
public static double M_Square(double X_V)
{
double Result = 0;
Result = X_V*X_V;
return Result;
}

/// <summary>
/// Cube function.
///     *
/// Postcondition:
///     - The returned cube value of X_V number.
///     *
///</summary>
/// <param name="X_V"></param>
public static double M_Cube(double X_V)
{
double Result = 0;
Result = X_V*X_V*X_V;
return Result;
}

/// <summary>
/// Exponent, power function.
///     *
/// Parameters:
///     1. A floating point number.
///     2. A floating point number.
///     *
/// Postcondition:
///     - The returned number is exponent of the first parameter number.
///     *
///</summary>
/// <param name="X_B"></param>
/// <param name="X_Exp"></param>
public static double M_Power(double X_B, double X_Exp)
{
double Result = 0;
Result = Math.Pow(X_B, X_Exp);
return Result;
}

   
/// <summary>
/// Square root function.
///     *
/// Postcondition:
///     - The returned number is square root value of X_X floating point number.
///     *
///</summary>
/// <param name="X_X"></param>
   public static double M_Sqrt(double X_X)
   {
   double Result=0;
   // Math.Sqrt returns NaN for negative input instead of throwing. The catch path also yields NaN
   // after reporting.
   try {  Result = Math.Sqrt(X_X);  }
   catch(Exception error) 
   { 
     AL4_system.Any_exception(error);
     Result = double.NaN;
   }  
   return Result;
   }

/// <summary>
/// Not a number function.
///     *
/// Postcondition:
///     - The result is true if X_V is not a number otherwise is false.
///     *
///</summary>
/// <param name="X_V"></param>
   public static bool M_Is_NAN(double X_V)
   {
   bool Result = false;
   Result = double.IsNaN(X_V);
   return Result;
   }

/// <summary>
/// Infinity function
///     *
/// Postcondition:
///     - The result is true if X_V is infinity otherwise is false.
///     *
///</summary>
/// <param name="X_V"></param>
   public static bool M_Is_INF(double X_V)
   {
   bool Result = false;
   Result = double.IsInfinity(X_V);
   return Result;
   }

/// <summary>
/// Absolute integer number function.
///     *
/// Postcondition:
///     - The X_X integer is non separable until there is an overflow, for MIN_INT.
///     *
///</summary>
/// <param name="X_X"></param>
   public static int M_Abs(int X_X)
   {
   int Result=0;
   if(X_X>=0) Result = X_X;
   else 
     {
     Result = -X_X;
     // For Int32.MinValue the negation wraps back to itself, and that case returns 0. Every other
     // input returns its true magnitude.
     if(Result == X_X)  Result = 0;
     }
   return Result;
   }


/// <summary>
/// Absolute real number function.
///     *
/// Postcondition:
///     - The X_X floating point is non separable until there is an overflow.
///<summary>
/// <param name="X_X"></param>
   public static double M_Absolute_number(double X_X)
   {
   double Result=0;
   // NaN fails the test and stays NaN; -0.0 passes and is returned as -0.0.
   if(X_X>=0) Result = X_X; else Result = -X_X;
   return Result;
   }

/// <summary>
/// Integer absolute function.
///     *
/// Postcondition:
///     - The X_X integer separable in Integer format.
///<summary>
/// <param name="X_X"></param>
    public static int M_IAbs(int X_X)
    {   
    int Result=0;
    if(X_X<0) 
      {
      // In an unchecked context, Int32.MinValue negates to itself, so this returns it unchanged,
      // unlike M_Abs.
      Result = -X_X;
      return Result;
      }
  
    Result = X_X;
    return Result;
    }

/// <summary>
/// Sign integer number function.
///     *
/// Postcondition:
///    - Returned sign for integer number: if number X_X is less than 0 then result value is -1, if number 
///      X_X is equal to 0 then result value is 0, if numbe X_X id grather than 0 then result value is +1
///      (or just 1).
///<summary>
/// <param name="X_X">Integer value.</param>
   public static int M_Sign(int X_X)
   {
   int Result=0;
   if(X_X<0) {Result = -1; return Result; }
   if(X_X>0) Result = 1;
   return Result;

   }

/// <summary>
/// Sign real number function.
///     *
/// Postcondition:
///    - Returned sign for real number: if number X_X is less than 0 then result value is -1, if number 
///      X_X is equal to 0 then result value is 0, if numbe X_X id grather than 0 then result value is +1
///      (or just 1).
///<summary>
/// <param name="X_X">Real value.</param>
   public static int M_Sign_of_number(double X_X)
   {
   int Result=0;
   // NaN fails both tests and returns 0.
   if(X_X<0) {Result = -1; return Result; }
   if(X_X>0) Result = 1;
   return Result;

   }

/// <summary>
/// Round function.
///     *
/// Parameters:
///     1. Floating point number to be rounded.
///     *
/// Postcondition:
///     - The returned number is a representation of rounded real number value.
///</summary>
/// <param name="X_X"></param>
   public static double M_Round(double X_X)
{
double Result = 0;
// Math.Round without a mode rounds halves to the even neighbour: 2.5 gives 2 and 3.5 gives 4.
Result = Math.Round(X_X);
return Result;
}

/// <summary>
/// Real to integer representation function.
///     *
/// Parameters:
///     1. Floating point number.
///     *
/// Postcondition:
///     - The returned integer number is a representation of real number parameter
///       value.
///     - Conversion toward 0 point is done.
///</summary>
/// <param name="X_X"></param>
   public static int M_Trunc(double X_X)
{
   int Result = 0;
   // Truncation goes toward zero: -2.7 gives -2.
   Result = (int)( Math.Truncate(X_X) );
return Result;
}

/// <summary>
/// Almost equal number function.
///     *
/// Parameters:
///     1. A floating point number.
///     2. A floating point number.
///     *
/// Postcondition:
///     - The result is true if the (Absolute_number(X_X - X_C) < Delta_epsilon) condition is true.
///     - Otherwise false is result.
///     - Not a number values are out of equivalence relations.
///</summary>
/// <param name="X_X"></param>
/// <param name="X_C"></param>
   public static bool M_Almost_eq(double X_X, double X_C)
{
const double epsilon = 1E-9;
const double min_epsilon = 1E-11;
double De=0;
double Ce=0;
   bool Result=false;
   // NaN on either side makes the result false, even for two NaNs.
   if(C_Mathematics.M_Is_NAN(X_X) || C_Mathematics.M_Is_NAN(X_C)) return Result; 
   De = C_Mathematics.M_Absolute_number(X_X)*epsilon;
   Ce = C_Mathematics.M_Absolute_number(X_C)*epsilon;
   if(De > Ce) De = Ce;
   // The tolerance is relative: epsilon times the smaller magnitude. When that falls to 1E-15 or
   // below, the fixed 1E-11 floor is used. Example: 1000 vs 1000.0000005 gives a tolerance of
   // 1E-6, so true. 0 vs 1E-12 gives a tolerance of 0, floored to 1E-11, so true.
   if(De*1E6 <= epsilon) De = min_epsilon;
   Result = 
     C_Mathematics.M_Absolute_number(X_X - X_C) < De;
return Result;
}

/// <summary>
/// Nearly equal number function.
///     *
/// Parameters:
///     1. A floating point number.
///     2. A floating point number.
///     *
/// Postcondition:
///     - The result is true when the (Absolute_number(X_X - X_C) < Delta_epsilon). Otherwise false is
///       the result.
///     - Not a number values are out of equivalence relations.
///</summary>
/// <param name="X_X"></param>
/// <param name="X_C"></param>
   public static bool M_Near(double X_X, double X_C)
{
const double epsilon = 1E-9;
const double min_epsilon = 1E-11;
double De=0;
double Ce=0;
   bool Result=false;
   // Same rule as M_Almost_eq: a relative tolerance of 1E-9 with a 1E-11 floor, and NaN is never
   // near anything.
   if(C_Mathematics.M_Is_NAN(X_X) || C_Mathematics.M_Is_NAN(X_C)) return Result; 
   De = C_Mathematics.M_Absolute_number(X_X)*epsilon;
   Ce = C_Mathematics.M_Absolute_number(X_C)*epsilon;
   if(De > Ce) De = Ce;
   if(De*1E6 <= epsilon) De = min_epsilon;
   Result = 
     C_Mathematics.M_Absolute_number(X_X - X_C) < De;
return Result;
}

/// <summary>
/// Minimum value of array data function.
///     *
/// Parameters:
///     1. List of floating point numbers.
///     *
/// Postcondition:
///     - The returned value is a result of minimum value computation.
///</summary>
/// <param name="X_A"></param>
   public static double M_Item_min(AL4.ArrayReal X_A)
{
double Result=0;
// An empty array returns NaN. NaN elements after the first never win a comparison, so they are
// skipped.
if(X_A.Count == 0) { Result = double.NaN; return Result; }
Result = X_A.get_real(0);
for(int X_q = 1, _to = X_A.Count - 1, _step = 1; X_q<=_to; X_q+=_step) 
{
     // Each pass decrements the shared counter. Once it drops below zero the shared long-operation
     // check is called.
     if( (--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
      if(X_A.get_real(X_q)<Result) Result = X_A.get_real(X_q);
}
return Result;
}

/// <summary>
/// Maximum value of array data function.
///     *
/// Parameters:
///     1. List of floating point numbers.
///     *
/// Postcondition:
///     - The returned value is a result of maximum value computation.
///</summary>
/// <param name="X_A"></param>
   public static double M_Item_max(AL4.ArrayReal X_A)
{
double Result=0;
// Same rules as M_Item_min: NaN for an empty array, and later NaN elements are ignored.
if(X_A.Count == 0) { Result = double.NaN; return Result; }
Result = X_A.get_real(0);
for(int X_q = 1, _to = X_A.Count - 1, _step = 1; X_q<=_to; X_q+=_step) 
{
     if( (--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
      if(X_A.get_real(X_q)>Result) Result = X_A.get_real(X_q);
}
return Result;
}

/// <summary>
/// Average value function.
///     *
/// Parameters:
///     1. Collection of integer numbers.
///     *
/// Postcondition:
///     - A floating point number is the arithmetic mean result of elements included
///       in a collection.
///</summary>
/// <param name="X_A"></param>
   public static double M_Average(AL4.ArrayInt X_A)
{
double Result=0;
int n=0;
int k=0;
// An empty collection returns NaN before any division.
if(X_A.Count == 0) { Result = double.NaN; return Result; }
n = X_A.Count;
for(int X_i=0, _to = n - 1, _step = 1; X_i<=_to; X_i+=_step) 
{
     if( (--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
   k = X_A.get_int(X_i);
   // Sums in double, so many large ints do not overflow as an int sum would.
   Result += k;
}
Result = AL4_system.Safe_div(Result, X_A.Count);

return Result;
}

/// <summary>
/// Average value function.
///     *
/// Parameters:
///     1. Collection of floating point numbers.
///     *
/// Postcondition:
///     - A floating point number is the arithmetic mean result of elements included
///       in a collection.
///</summary>
/// <param name="X_A"></param>
   public static double M_Average_number(AL4.ArrayReal X_A)
{
double Result=0;
int n=0;
double x=0;
// An empty collection returns NaN before any division.
if(X_A.Count == 0) { Result = double.NaN; return Result; }
n = X_A.Count;
for(int X_i=0, _to = n - 1, _step = 1; X_i<=_to; X_i+=_step) 
{
     if( (--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
   x = X_A.get_real(X_i);
   Result += x;
}
Result = AL4_system.Safe_div(Result, X_A.Count);

return Result;
}

/* Logarithm functions */  

/// <summary>
/// Base 10 logarithm function.
///     *
/// Parameters:
///     1. A floating point number.
///     *
/// Postcondition:
///     - The result is a floating point number.
///     - The Log10 of 0 or negative number is a Undefined.
///     - Mathematical common logarithm (base 10) is computed.
///</summary>
/// <param name="X_X"></param>
   public static double M_Log10(double X_X)
{
double Result=0;
  // Math.Log10 gives -infinity for 0 and NaN for negatives without throwing.
  try {   Result = Math.Log10(X_X);  }
  catch(Exception error)
   {
   AL4_system.Any_exception(error);
   Result = double.NaN;
   }
  return Result;
}

/// <summary>
/// Natural logarithm function (base e).
///     *
/// Parameters:
///     1. A floating point number (X_X).
///     *
/// Postcondition:
///     - The result is a floating point number like the X_X number.
///     - The Log of 0 or negative number is a Undefined.
///<summary>
/// <param name="X_X"></param>
   public static double M_Ln(double X_X)
{
double Result=0;
   try {   Result = Math.Log(X_X);   }
   catch(Exception error)
   {  
   AL4_system.Any_exception(error);  
   Result = double.NaN;
   }
 return Result;
}

/// <summary>
/// Logarithm with arbitrary base.
///     *
/// Parameters:
///     1. A floating point number greater than 1.
///     2. A floating point number.
///     *
/// Postcondition:
///     - The result is a floating point number.
///     - The Log of number less or equal to 0 is Undefined.
///     - Not a number can be returned.
///<summary>
/// <param name="X_Base"></param>
/// <param name="X_X"></param>
    public static double M_Base_log(double X_Base, double X_X)
{
double Result=0;
  // Example: base 2 of 8 gives 3. Base 1 divides by Log(1) = 0, giving infinity or NaN.
  try {   Result = Math.Log(X_X)/Math.Log(X_Base);   }
  catch(Exception error)
  {  
  AL4_system.Any_exception(error);  
  Result = double.NaN;
  }
return Result;
}

/// <summary>
/// Pi number function.
///     *
/// Postcondition:
///     - The result is a floating point number.
///     - The value is near pi = 3.14159 26535 89793.
///<summary>
    public static double M_PI( )
  {
  double Result=0;
  Result = 3.141592653589793;  
  return Result;
  }

/* Circular functions */
  
/// <summary>
/// Sine function with X_X argument.
///     *
/// Parameters:
///     1. A floating point number like an angle in radian.
///     *
/// Postcondition:
///     - The result is a floating point number.
///<summary>
/// <param name="X_X"></param>
   public static double M_Sin(double X_X)
{
double Result=0;
  try   {  Result = Math.Sin(X_X);}
  catch(Exception error)
  {
  AL4_system.Any_exception(error);
  Result = double.NaN;
  }
 return Result;
}

/// <summary>
/// Cosine function with X_X argument.
///     *
/// Parameters:
///     1. A floating point number like an angle in radian.
///     *
/// Postcondition:
///     - The result is a floating point number.
///<summary>
/// <param name="X_X"></param>
   public static double M_Cos(double X_X)
{
double Result=0;
  try   {   Result = Math.Cos(X_X);  }
  catch(Exception error)
  {
  AL4_system.Any_exception(error);
  Result = double.NaN;
  }
 return Result;
}

/// <summary>
/// Tangent function with X_X argument.
///     *
/// Parameters:
///     1. A floating point number like an angle in radian.
///     *
/// Postcondition:
///     - The result is a floating point number.
///<summary>
/// <param name="X_X"></param>
   public static double M_Tan(double X_X)
{
double Result=0;
  try   {   Result = Math.Tan(X_X);  }
  catch(Exception error)
  {
   AL4_system.Any_exception(error);
   Result = double.NaN;
  }
 return Result;
}

/// <summary>
/// Cotangent function with X_X argument.
///     *
/// Parameters:
///     1. A floating point number like an angle in radian.
///     *
/// Postcondition:
///     - The result is a floating point number.
///<summary>
/// <param name="X_X"></param>
   public static double M_Cotan(double X_X)
{
double Result=0;
  // Double division does not throw: at 0, Tan is 0 and the result is +infinity.
  try   {   Result = 1/Math.Tan(X_X);  }
  catch(Exception error)
  {
  AL4_system.Any_exception(error);
  Result = double.NaN;
  }
 return Result;
}

/// <summary>
/// Arc sine function.
///     *
/// Parameters:
///     1. A floating point number.
///     *
/// Postcondition:
///     - The result is a floating point number.
///     - Inverse sine value of parameter number is computed.
///<summary>
/// <param name="X_X"></param>
   public static double M_Arcsin(double X_X)
{
   double Result=0;
   try   {   Result = Math.Asin(X_X);  }
   catch(Exception error)
   {
   AL4_system.Any_exception(error);
   Result = double.NaN;
   }
    return Result;
}

/// <summary>
/// Arc cosine function.
///     *
/// Parameters:
///     1. A floating point number.
///     *
/// Postcondition:
///     - The result is a floating point number.
///     - Inverse cosine value of parameter number is computed.
///<summary>
/// <param name="X_X"></param>
   public static double M_Arccos(double X_X)
{
double Result=0;
  try   {   Result = Math.Acos(X_X);  }
  catch(Exception error)
  {
  AL4_system.Any_exception(error);
  Result = double.NaN;
  }
return Result;
}

/// <summary>
/// Arc tangent function.
///     *
/// Parameters:
///     1. A floating point number.
///     *
/// Postcondition:
///     - The result is a floating point number.
///     - Inverse tangent value of parameter number is computed.
///<summary>
/// <param name="X_X"></param>
    public static double M_Arctan(double X_X)
{
double Result=0;
  try   {   Result = Math.Atan(X_X);  }
  catch(Exception error)
  {
  AL4_system.Any_exception(error);
  Result = double.NaN;
  }
  return Result;
}

/// <summary>
/// Arc tangent 2 function.
///     *
/// Parameters:
///     1. A floating point number.
///     2. A floating point number.
///     *
/// Postcondition:
///     - The result is a floating point number.
///     - Arc tangent (2) value of parameters number is computed.
///<summary>
/// <param name="X_Y"></param>
/// <param name="X_X"></param>
    public static double M_Arctan2(double X_Y, double X_X)
{
double Result=0;
  // Argument order is Y then X, as in Math.Atan2, so the quadrant follows both signs.
  try   {   Result = Math.Atan2(X_Y, X_X);  }
  catch(Exception error)
  {
  AL4_system.Any_exception(error);
  Result = double.NaN;
  }
return Result;
}

/// <summary>
/// Exponential function.
///     *
/// Parameters:
///     1. A floating point number.
///     *
/// Postcondition:
///     - Exponential number is computed: for X_X equals 1 e number (natural constant value) is
///       returned respectively.
///<summary>
/// <param name="X_X"></param>
   public static double M_Exp(double X_X)
{
double Result=0;
  try   {  Result = Math.Exp(X_X);   }
  catch(Exception error)
  {
  AL4_system.Any_exception(error);
  Result = double.NaN;
  }
  return Result;
}

/// <summary>
/// Hyperbolic sine function.
///     *
/// Postcondition:
///     - The result is a floating point number.
///     - Single hyperbolic sine value of parameter number is computed.
///<summary>
/// <param name="X_X"></param>
   public static double M_Sinh(double X_X)
{
double Result=0;
  try   {   Result = Math.Sinh(X_X);   }
  catch(Exception error)
  {
  AL4_system.Any_exception(error);
  Result = double.NaN;
  }
  return Result;
}

/// <summary>
/// Hyperbolic cosine function.
///     *
/// Parameters:
///     1. A floating point number.
///     *
/// Postcondition:
///     - The result is a floating point number.
///     - Single hyperbolic cosine value of parameter number is computed.
///<summary>
/// <param name="X_X"></param>
   public static double M_Cosh(double X_X)
{
double Result=0;
  try   {   Result = Math.Cosh(X_X);   }
  catch(Exception error)
  {
  AL4_system.Any_exception(error);
  Result = double.NaN;
  }
  return Result;
}

/// <summary>
/// Hyperbolic tangent function.
///     *
/// Parameters:
///     1. A floating point number.
///     *
/// Postcondition:
///     - The result is a floating point number.
///     - Single hyperbolic tangent value of parameter number is computed.
///<summary>
/// <param name="X_X"></param>
   public static double M_Tanh(double X_X)
{
double Result=0;
  try   {    Result = Math.Tanh(X_X);  }
  catch(Exception error)
  {
   AL4_system.Any_exception(error);
   Result = double.NaN;
  }
return Result;
}

/// <summary>
/// Hyperbolic cotangent function.
///     *
/// Parameters:
///     1. A floating point number.
///     *
/// Postcondition:
///     - The result is a floating point number.
///     - Single hyperbolic cotangent value of parameter number is computed.
///</summary>
/// <param name="X_X"></param>
   public static double M_Coth(double X_X)
{
double Result=0;
  // At 0, Tanh is 0 and the result is infinity, not an exception.
  try   {   Result = 1/Math.Tanh(X_X); }
  catch(Exception error)
  {
  AL4_system.Any_exception(error);
  Result = double.NaN;
  }
return Result;
}

/* Inverse hyperbolic functions */

/// <summary>
/// Inverse hyperbolic sine function.
///     *
/// Parameters:
///     1. A floating point number.
///     *
/// Postcondition:
///     - The result is a floating point number.
///     - Inverse singled hyperbolic sine value of X_X number is computed.
///<summary>
/// <param name="X_X"></param>
    public static double M_Arcsinh(double X_X)
{
double Result=0;
  // For negative input it mirrors the formula and negates, because x + sqrt(x*x+1) cancels to 0
  // for large negative x. Example: at -1E8 the direct form gives Log(0), which is -infinity.
  try   {  Result = X_X < 0 ? -Math.Log(-X_X + Math.Sqrt(X_X*X_X + 1)) : Math.Log(X_X + Math.Sqrt(X_X*X_X + 1));  }
  catch(Exception error)
  {
  AL4_system.Any_exception(error);
  Result = double.NaN;
  }
return Result;
}

/// <summary>
/// Inverse hyperbolic cosine function.
///     *
/// Parameters:
///     1. A floating point number.
///     *
/// Postcondition:
///     - The result is a floating point number.
///     - Inverse singled hyperbolic cosine value of X_X number is computed.
///<summary>
/// <param name="X_X"></param>
   public static double M_Arccosh(double X_X)
{
double Result=0;
  // Inputs below 1 take the square root of a negative number, so the result is NaN rather than an
  // exception.
  try   {  Result = Math.Log(X_X + Math.Sqrt(X_X*X_X - 1));  }
  catch(Exception error)
  {
   AL4_system.Any_exception(error);
   Result = double.NaN;
  }
return Result;
}

/// <summary>
/// Inverse hyperbolic tangent function.
///     *
/// Parameters:
///     1. A floating point number.
///     *
/// Postcondition:
///     - The result is a floating point number.
///     - Inverse singled hyperbolic tangent value of X_X number is computed.
///<summary>
/// <param name="X_X"></param>
   public static double M_Arctanh(double X_X)
{
double Result=0;
  // At 1 the ratio is +infinity; beyond ±1 it is negative and the logarithm gives NaN.
  try   {   Result = 0.5*Math.Log((1+X_X)/(1-X_X));   }
  catch(Exception error)
  {
   AL4_system.Any_exception(error);
   Result = double.NaN;
  }
return Result;
}

/// <summary>
/// Exponent, power function (integer version).
///     *
/// Parameters:
///     1. An integer number.
///     2. An integer number.
///     *
/// Postcondition:
///     - The returned integer number is exponent of the first parameter number.
///     - If X_Exp=0 then result equals 1.
///     - If X_Exp<0 then result equals 0 (computed rational value is truncated toward 0).
///     - In overflow case Max_I is result.
///     *
///</summary>
/// <param name="X_B"></param>
/// <param name="X_Exp"></param>
   public static int M_Int_pow(int X_B, int X_Exp)
   {
   // Edge rules apply in this order: base 1 first, then a negative exponent, then exponent 0. So
   // 0^0 is 1.
   int Result=0;
   int base_value=0;
   bool negative_pow=false;
   // Base 1 returns 1 before the exponent checks, so 1 to a negative power gives 1, while any
   // other base gives 0.
   if(X_B==1) {Result = 1; return Result; }
   if(X_Exp<0) {Result = 0; return Result; }
   if(X_Exp==0) {Result = 1; return Result; }
   base_value = X_B;
   if(base_value < 0) { base_value = -base_value; 
        // The magnitude is raised on its own and the sign comes back only for odd exponents.
        // Example: (-3)^3 computes 27 and then returns -27.
        negative_pow = AL4_system.Safe_rest(X_Exp, 2) == 1; }
   Result = base_value;
   // Runs X_Exp-1 multiplications. Bases 0 and -1 never saturate, so they loop the full exponent
   // count.
   for(int X_q = 2, _to = X_Exp, _step = 1; X_q<=_to; X_q+=_step) 
   {
     if( (--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
     // Multiplies in long before storing, so an overflow is caught before it happens; the result
     // then saturates at Int32.MaxValue. Example: 2^31 reaches 2^30 at the last step, and 2^30*2
     // exceeds the limit. M_Is_negative covers a base whose negation stayed negative.
     if(C_Mathematics.M_Is_negative(Result) || (long)Result * base_value > Int32.MaxValue)
     {
       Result = Int32.MaxValue;
       break;
     }
     Result = Result * base_value; 
   }
  
 if(negative_pow)
   {
   // A saturated odd power of a negative base returns this fixed value, not -Int32.MaxValue.
   if(Result == Int32.MaxValue) { Result = -1879048193; return Result; }
   Result = -Result;
   }
  return Result;
  }

/// <summary>
/// Is negative function.
///     *
/// Parameters:
///     1. An integer value.
///     *
/// Postcondition:
///     - The result is true if integer value is negative. 
///<summary>
/// <param name="X_Value"></param>
   public static bool M_Is_negative(int X_Value)
{
   bool Result=false;
   Result = X_Value<0;
return Result;
}

/// <summary>
/// Roman number representation in ASCII code.
///     *
/// Parameters:
///     1. An integer number.
///     *
/// Postcondition:
///     - The result is a non empty representation of number if absolute value of function
///       parameter (integer number) is not greater than 100000; otherwise returned
//        an empty representation line.
///     - Roman character T is used for 5000 number instead of V: since V denotes
///       5 number.
///     - Because the ASCII code is a choice, only numbers less or equal to 100000 
///       are legal.
///     *
///</summary>
/// <param name="X_X"></param>
   public static string M_Rome(int X_X)
   {
   string Result = "";
   int X=0;
   try{
   X = X_X;
   if(X==0) return Result;
   // The sign is emitted first. Zero returns the empty string.
   if(X<0) { Result = "-"; X = -X_X; }
   if(X>100000) {Result = ""; return Result; }
   // Emits one T per 5000 until less than 5000 remains. 21 passes cover the 100000 limit. Example:
   // 100000 gives 20 T's and nothing else.
   for(int X_digit_counter = 0, _to = 20, _step = 1; X_digit_counter<=_to; X_digit_counter+=_step) 
   {
      if( (--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
   if(X < 5000) break;
    Result = Result + "T";
    X = X - 5000;
   }
   // X is below 5000 here, so the ninefold branch for 1000 never fires and the third symbol is not
   // reached. 4000 uses the first two symbols, "MT".
   Result = Result + C_Mathematics.M_rome_digits(1000, "MT?", X);
   X = C_Mathematics.M_remove_rome_digits(1000, X);
    
   Result = Result + C_Mathematics.M_rome_digits(100, "CDM", X);
   X = C_Mathematics.M_remove_rome_digits(100, X);
    
   Result = Result + C_Mathematics.M_rome_digits(10, "XLC", X);
   X = C_Mathematics.M_remove_rome_digits(10, X);
    
   Result = Result + C_Mathematics.M_rome_digits(1, "IVX", X);
   X = C_Mathematics.M_remove_rome_digits(1, X);
    return Result;
   }
   catch(OutOfMemoryException error)
   {
   AL4_system.Any_exception(error);
   if(AL4_system.Recursion_counter > 1) throw;
   Result = ""; return Result;
   }
   }
 
/// <summary>
/// Utility function for symbols denotes a roman number.
///     *
/// Parameters:
///     1. An integer digit.
///     2. A string result.
///     3. An integer.
///     *
/// Postcondition:
///     - Computes a roman symbolic representation of X_U unit.
///     - Parameter X_R must be >= to 3 symbols length. Symbols must be: unit symbol, 
///       five units symbol, ten units symbol.
///<summary>
/// <param name="X_U"></param>
/// <param name="X_R"></param>
/// <param name="X_N"></param>
   public static string M_rome_digits(int X_U, string X_R, int X_N)
   {
   string Result="";
   int n=0;
   try
   {
   n = X_N;
   // Nine units are written as unit plus ten, as in IX or XC.
   if(n >= X_U*9) { Result = Result + AL4_system.Single_symbol(X_R, 0)+ AL4_system.Single_symbol(X_R, 2); n -= X_U*9; }
   if(n >= X_U*5) 
   {
   Result = Result + AL4_system.Single_symbol(X_R, 1);
   for(int X_digit_counter = 1, _to = 3, _step = 1; X_digit_counter<=_to; X_digit_counter+=_step) 
   {
      if( (--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
     if(n <= X_U*5) break;
     Result = Result + AL4_system.Single_symbol(X_R, 0);
     n -= X_U;
   }
   n -= X_U*5;
   }
   
   // Four units are written as the first two symbols, unit then five, as in IV or XL.
   if(n >= X_U*4) { Result = Result + AL4_system.Substring(X_R, 0, 1); n -= X_U*4; }
   for(int X_digit_counter = 1, _to = 3, _step = 1; X_digit_counter<=_to; X_digit_counter+=_step) 
   {
     if( (--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
   if(n < X_U) break;
    Result = Result + AL4_system.Single_symbol(X_R, 0);
    n -= X_U;
   }
   return Result;
   }
   catch(OutOfMemoryException error)
   {
   AL4_system.Any_exception(error);
   if(AL4_system.Recursion_counter > 1) throw;
   Result = ""; return Result;
   }
   }

/// <summary>
/// Utility function for symbols denotes a roman number in class String.
///     *
/// Parameters:
///     1. An integer digit.
///     2. An integer number.
///     *
/// Postcondition:
///     - Computes a roman symbolic remainder by substracting subsequent unit from parameter number.
///</summary>
/// <param name="X_U"></param>
/// <param name="X_N"></param>
   public static int M_remove_rome_digits(int X_U, int X_N)
   {
   int Result=0;
   Result = X_N;
   // Strips up to nine whole X_U units, leaving what is below X_U when X_N is below ten units.
   // Example: 987 with X_U 100 gives 87.
   for(int X_digit_counter = 1, _to = 9, _step = 1; X_digit_counter<=_to; X_digit_counter+=_step) 
   {
      if( (--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
   if(Result < X_U) {return Result; }
   Result -= X_U;
   }
   return Result;
   }

/// <summary>
/// Real from string representation function.
///     *
/// Parameters:
///     1. A string.
///<b>
/// Precondition:</b>
///     - Parameter string must not be a empty one.
///<b>
/// Postcondition:</b>
///     - The floating point number is a result of computation.
///     - Computation of real value for a classic notation such as: 3.14, 3,14e10
///       10E+23, 12e-02 and evoiding of underscore characters being a separator.
///     - The negative or positive zeros are possible.
///</summary>
/// <param name="X_S"></param>
   public static double M_Real(string X_S)
   {
   // X_S must not be empty, since position 0 is read after the scans.
   double Result=0;
   int k=0;
   int i=0;
   int j=0;
   double b=0;
   double exponent=0;
   bool found=false;
   k = 1;
   // The first scan reads the integer part. A sign counts only at position 0, and underscores are
   // skipped. A '.', 'e' or 'E' stops the scan and records its position in i. Any other character
   // ends parsing with the value so far.
   for(int X_q = 0, _to = X_S.Length - 1, _step = 1; X_q<=_to && !found; X_q+=_step) 
   {
      if( (--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
   j = (-1);
   switch(AL4_system.Single_symbol(X_S, X_q))
   {
   case "-":
     j = 0;
     break;
   case "+":
     j = 1;
     break;
   case "_":
     j = 2;
     break;
   case "0":
     j = 3;
     break;
   case "1":
     j = 3;
     break;
   case "2":
     j = 3;
     break;
   case "3":
     j = 3;
     break;
   case "4":
     j = 3;
     break;
   case "5":
     j = 3;
     break;
   case "6":
     j = 3;
     break;
   case "7":
     j = 3;
     break;
   case "8":
     j = 3;
     break;
   case "9":
     j = 3;
     break;
   case ".":
     j = 4;
     break;
   case "e":
     j = 4;
     break;
   case "E":
     j = 4;
     break;
   }
   switch(j)
   {
   case 2:
     break;
   case 0:
     if(X_q > 0) return Result;
     k = -1;
     break;
   case 1:
     if(X_q > 0) return Result;
     break;
   case 3:
     Result = Result*10 + C_String_functions.M_Ord(AL4_system.Single_symbol(X_S, X_q)) - C_String_functions.M_Ord("0");
     break;
   case 4:
     i = X_q;
     found = true;
     break;
   default:
     Result *= k;
     return Result;
   }
   }
   b = 1;
   found = false;
   // The fraction scan runs only when the stop was a '.'. Each digit is weighted by a power of ten
   // that drops by one each time. Example: "3.14" adds 0.1 and then 0.04.
   if(".".Equals(AL4_system.Single_symbol(X_S, i)))
   for(int X_q = i + 1, _to1 = X_S.Length - 1, _step = 1; X_q<=_to1 && !found; X_q+=_step) 
    {
      if( (--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
   j = (-1);
   switch(AL4_system.Single_symbol(X_S, X_q))
   {
   case "_":
     j = 0;
     break;
   case "0":
     j = 1;
     break;
   case "1":
     j = 1;
     break;
   case "2":
     j = 1;
     break;
   case "3":
     j = 1;
     break;
   case "4":
     j = 1;
     break;
   case "5":
     j = 1;
     break;
   case "6":
     j = 1;
     break;
   case "7":
     j = 1;
     break;
   case "8":
     j = 1;
     break;
   case "9":
     j = 1;
     break;
   case "e":
     j = 2;
     break;
   case "E":
     j = 2;
     break;
   }
   switch(j)
   {
   case 0:
     break;
   case 1:
     b = b * 0.1;
     Result = Result + b * (C_String_functions.M_Ord(AL4_system.Single_symbol(X_S, X_q)) - C_String_functions.M_Ord("0"));
     break;
   case 2:
     i = X_q;
     found = true;
     break;
   default:
     Result *= k;
     return Result;
   }
   }
   // An exponent with an optional sign scales the value by a power of ten. Example: "12e-02" gives
   // 12 * 10^-2 = 0.12.
   if("eE".Contains(AL4_system.Single_symbol(X_S, i)))
   {
   j = (-1);
   switch(AL4_system.Single_symbol(X_S, i + 1))
   {
   case "-":
     j = 0;
     break;
   case "+":
     j = 1;
     break;
   }
   switch(j)
   {
   case 0:
     exponent = -AL4_system.Int(AL4_system.Substring(X_S, i + 1 + 1, X_S.Length - 1)); 
     break;
   case 1:
     exponent = AL4_system.Int(AL4_system.Substring(X_S, i + 1 + 1, X_S.Length - 1)); 
     break;
   default:
     exponent = AL4_system.Int(AL4_system.Substring(X_S, i + 1, X_S.Length - 1)); 
     break;
   }
   Result = Result* C_Mathematics.M_Power(10, exponent);
   }
   // The leading '-' is applied only here or on the early exits that multiply by k.
   Result *= k;
   return Result;
   }

/// <summary>
/// Float to string representation function.
///     *
/// Parameters:
///     1. A floating point number.
///     2. A integer number.
///<b>
/// Precondition:</b>
///     - The given float number has absolute value less than Max_D.
///     - The Decimal characters number is in [-Max_digits..Max_digits] interval.
///<b>
/// Postcondition:</b>
///     - The returned string is a representation of float number.
///     - The decimal part is rounded to selected number of decimal characters.
///     - The integer part must has at least 1 (one) decimal character.
///     - The negative zero representation is impossible.
///</summary>
/// <param name="X_R"></param>
/// <param name="X_Decimal_digits"></param>
   public static string M_S_float(double X_R, int X_Decimal_digits)
   {
   string Result="";
   int d=0;
   string sign="";
   int i=0;
   int num=0;
   int len=0;
   try
   {
   // The comma is replaced so a culture that writes a decimal comma still yields '.'.
   Result = C_String_functions.M_Replace(C_String_functions.M_Upper(AL4_system.Str(X_R)), ",", ".");
   d = X_Decimal_digits;
   if(d<0) d = -d;
   
   // The sign is held apart and put back in front of the final string.
   switch(AL4_system.Single_symbol(Result, 0))
    {
    case "+":
      Result = AL4_system.Substring(Result, 1, Result.Length - 1); 
      break;
    case "-": 
      Result = AL4_system.Substring(Result, 1, Result.Length - 1); 
      sign = "-"; 
      break;
    }
   
   // Expands exponent notation into plain digits. Example: "1.5E-05" becomes "15" with num -6, is
   // padded to "0000015", and gets the dot inserted to give "0.000015".
   if(Result.Contains("E"))
       {
       i = AL4_system.Find_str(Result, "E");
       num = AL4_system.Int(AL4_system.Substring(Result, i + 1, Result.Length - 1));
       Result = AL4_system.Substring(Result, 0, i - 1);
       if(num!=0 && Result.Contains("."))
       {
        i = AL4_system.Find_str(Result, ".");
        len = Result.Length - i - 1;
        Result = C_String_functions.M_Replace(Result, ".", "");
        num -= len;
        }
       // A positive exponent appends zeros, including d decimal places, and then leaves exactly d
       // digits after the dot. Example: "1.5E+20" with d 2 gives 150000000000000000000.00.
       if(num > 0)
         {
         for(int X_q = 1, _to = num + d, _step = 1; X_q<=_to; X_q+=_step) 
    {
      if( (--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
          Result+="0";
         }
         num = -d;
         }
         if(num<0 && -num>Result.Length)
         for(int X_q = Result.Length, _to = -num, _step = 1; X_q<=_to; X_q+=_step) 
    {
      if( (--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
         Result = "0" + Result;
         }
       len = -num;
       i = Result.Length - len;
       
       Result = AL4_system.Substring(Result, 0, i - 1) + "." + AL4_system.Substring(Result, i, Result.Length - 1);
       
       }
   
   if(".".Equals(AL4_system.Single_symbol(Result, 0))) Result = "0" + Result;
   
   i = AL4_system.Find_str(Result, ".");
   if(i<0) {i = Result.Length; Result = Result + "."; }
   
   len = Result.Length - i - 1;
   
   // With no more digits than requested, it pads with zeros to d. With d 0, the trailing dot is
   // removed.
   if(d>=len)
     {
     for(int X_q = len + 1, _to = d, _step = 1; X_q<=_to; X_q+=_step) 
    {
      if( (--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
      Result+="0";
     }
   Result = sign + Result;
   if(".".Equals(AL4_system.Single_symbol(Result, Result.Length - 1))) Result = AL4_system.Substring(Result, 0, 
      Result.Length - 1 - 1);
   return Result;
   }
   
   // i is the index of the last kept character, the dot index plus d. Example: "3.14159" with d 2
   // gives i 3 and keeps "3.14".
   i = Result.Length - len + d - 1;
        
   if("01234".Contains(AL4_system.Single_symbol(Result, i + 1)))
     { Result = sign + AL4_system.Substring(Result, 0, i); return Result; }
   
   // Digits 0-4 after the cut truncate and 6-9 round up. A 5 rounds up only when a nonzero digit
   // follows it. Example: 1.2351 with d 2 gives 1.24.
   if("6789".Contains(AL4_system.Single_symbol(Result, i + 1)))
     { Result = sign + C_Mathematics.M_increment(AL4_system.Substring(Result, 0, i)); return Result; }

   if(X_Decimal_digits >= 0 )
   {
   if("123456789".Contains(AL4_system.Single_symbol(Result, i + 2)))
   {　Result = sign + C_Mathematics.M_increment(AL4_system.Substring(Result, 0, i));　}
   else 
   {　Result = sign + AL4_system.Substring(Result, 0, i);　}
   　return Result;
    }
   if("123456789".Contains(AL4_system.Single_symbol(Result, i + 2)))
   {　Result = sign + C_Mathematics.M_increment(AL4_system.Substring(Result, 0, i));　}
   else 
   {　Result = sign + AL4_system.Substring(Result, 0, i);　}
   return Result;
   }
   catch(OutOfMemoryException error)
   {
   AL4_system.Any_exception(error);
   if(AL4_system.Recursion_counter > 1) throw;
   Result = ""; return Result;
   }
   }

/// <summary>
/// Increment function.
///     *
/// Parameters:
///     1. A string.
///     *
/// Postcondition:
///     - Function returns a string.
///     - If all digits are 9 (i.e. 9.999) then the returned string is "10.000".
///<summary>
/// <param name="X_S"></param>
   public static string M_increment(string X_S)
   {
   string Result="";
   Result = X_S;
   // Walks from the right and skips the dot. The first digit 0-8 is raised by one; every 9 on the
   // way becomes 0. Example: "1.29" gives "1.30".
   for(int X_q = Result.Length - 1, _to = 0 + 1 - 1, _step = -1; X_q>=_to; X_q+=_step) 
   {
     if( (--AL4_system.global_activity_counter) < 0) AL4_system.check_long_operation();
   if(!(".".Equals(AL4_system.Single_symbol(Result, X_q))))
    if("012345678".Contains(AL4_system.Single_symbol(Result, X_q)))
      { 
      // Raising the character code by one turns digit d into d+1, since '0'-'9' are consecutive.
      Result = AL4_system.Substring(Result, 0, X_q - 1) + C_String_functions.M_Char(C_String_functions.M_Ord(AL4_system.Single_symbol(Result, X_q)) + 1) + AL4_system.Substring(Result, X_q + 1, Result.Length - 1);
      return Result;
      }
     else Result = AL4_system.Substring(Result, 0, X_q - 1) + "0" + AL4_system.Substring(Result, X_q + 1, Result.Length - 1);
   }
   // Reached only when every digit carried, so "9.99" becomes "10.00".
   Result = "1" + Result;
   return Result;
   }

}

/// <summary>
/// Noneclass_to_AL4_class C_Mathematics.
///</summary>
public class Noneclass_C_Mathematics : Methods_C_Mathematics
{
public Noneclass_C_Mathematics(C_Mathematics obj_this) : base(obj_this)
{
}

public override void Erase ()
{
}

}
}
