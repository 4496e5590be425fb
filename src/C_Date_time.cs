/*
 * Represents a date-time as a double count of milliseconds, which is the OLE Automation date value
 * times 86,400,000, kept in the f_DT field of the nested St_date_time structure. Builders such as
 * M_Date, M_Now and the M_Add_* methods allocate a fresh St_date_time and set f_DT. The M_get_*
 * readers divide f_DT back to an OLE date and read one part through DateTime.FromOADate, and the
 * M_* readers take a Ref_obj and pass its f_DT on. M_Format walks a pattern and expands bracketed
 * codes through these readers and helpers such as M_leading_z, M_scanned and M_Month_names.
 * init_class_C_Date_time must run before the NONE placeholder is used.
 */
using System;
using AL4;
using AL4_project;
namespace AL4_project {
public class C_Date_time: AL4_object {

public static int First_localize_item;
/// <summary>
/// Shared NONE placeholder. It stays null until init_class_C_Date_time runs, so NONE_obj_instance
/// depends on that call having been made first.
/// </summary>
public static C_Date_time NoneObj_C_Date_time;
/// <summary>
/// Receives writes aimed at the NONE placeholder, because init_class_C_Date_time points the
/// placeholder's write link at this object.
/// </summary>
public static C_Date_time DummyObj_C_Date_time;
/// <summary>
/// Typed view of the inherited write link. New and New_nofields set it to the object itself, so
/// only the NONE placeholder differs.
/// </summary>
public C_Date_time Write {get {return (C_Date_time)write;} set{write=value;}}
/// <summary>
/// Upper-case day names wrapped in single quotes, Sunday first, so the DayOfWeek byte from
/// M_get_Week indexes them directly.
/// </summary>
public static string[]/*<string>*/ Names_E_day;
public static FixAStr DATA;

// Constructor
public static Ref_obj New()
{
    // Creates the object, points a hard link (tag 0) and a weak link (tag 1) at it, and makes it
    // its own write target. The caller keeps the returned hard link.
    C_Date_time New_item = new C_Date_time();
    New_item.hard_link = new Ref_obj(New_item,0);
    New_item.weak_link=new Ref_obj(New_item,1);
    New_item.Write=New_item;

    Do_init_fields(New_item);

    return New_item.hard_link;
}
    public static void Do_init_fields(C_Date_time Result)
    {
    }

// Constructor without fields init
public static Ref_obj New_nofields()
{
    C_Date_time New_item = new C_Date_time();
    // Works like New, except the hard link gets tag 2 and field initialisation is skipped.
    // init_class_C_Date_time builds the NONE and dummy objects this way.
    New_item.hard_link = new Ref_obj(New_item,2);
    New_item.weak_link=new Ref_obj(New_item,1);
    New_item.Write=New_item;

    return New_item.hard_link;
}

// Constructor with set owner
public static Ref_obj New_owned(Ref_obj owner)
{
    Ref_obj Result = New();
    Result.Obj.Owned_by(owner);
    return Result;
}

// Class static constructor

public static void init_class_C_Date_time()
{
    NoneObj_C_Date_time = (C_Date_time)New_nofields().Obj;

    // A hard-link count of -1 together with Is_NONE_object marks the placeholder.
    NoneObj_C_Date_time.hard_link.Count = -1;
    NoneObj_C_Date_time.Is_NONE_object = true;

    DummyObj_C_Date_time = (C_Date_time) New_nofields().Obj;
    // Redirects the placeholder's write link, so writing through Write on the NONE object changes
    // the dummy instead.
    NoneObj_C_Date_time.write = DummyObj_C_Date_time;
    // Both special objects get Noneclass_C_Date_time in place of the Methods_C_Date_time set by
    // the instance constructor.
    NoneObj_C_Date_time.DO = new Noneclass_C_Date_time(NoneObj_C_Date_time);
    DummyObj_C_Date_time.DO = new Noneclass_C_Date_time(DummyObj_C_Date_time);
}

//============

public override AL4_object NONE_base_obj()
{
    return null;
}

public override Ref_obj NONE_obj_instance()
{
    // Every C_Date_time shares one NONE instance, and this returns its hard link.
    return NoneObj_C_Date_time.hard_link;
}

	public Methods_C_Date_time Do {
		get {			
			// The cast holds because the instance constructor stores a Methods_C_Date_time and the
			// NONE objects store its subclass.
			return (Methods_C_Date_time)DO;
		}
	}

	

public C_Date_time():base()
{
    DO=new Methods_C_Date_time(this);
}

public static Ref_obj/*<Structure_any(a struct St_date_time)>*/ M_Date(
// Returns new date. Month has to be value 1-12.
int/*(0:3.. )*/ X_Year,
int/*(1:)*/ X_Month,
int/*(1:)*/ X_Day)
{


	Ref_obj/*<Structure_any(a struct St_date_time)>*/ Result=C_Date_time.St_date_time.New();

	// Result ends up holding a second fresh St_date_time, and f_DT is then written through that
	// object's write link.
	Object_assign_hard(ref Result,C_Date_time.St_date_time.New().Obj);
    ((C_Date_time.St_date_time)Result.Obj.write).f_DT=M_get_Date(X_Year,X_Month,X_Day);
    
    return Result;

}


public static double/*<struct St_date_time>*/ M_get_Date(
// Returns new date. Month has to be value 1-12.
int/*(0:3.. )*/ X_Year,
int/*(1:)*/ X_Month,
int/*(1:)*/ X_Day)
{

  double Result=0.0;

      try
      {	  
    // DateTime throws on a month outside 1–12, a day past the month's end or a year outside
    // 1–9999. The exception goes to Any_exception while Result stays 0.0.
    DateTime D=new DateTime(X_Year, X_Month, X_Day);
    
    // Converts to milliseconds: an OLE date of 1.5 becomes 1.5 × 86,400,000 = 129,600,000. Every
    // M_get_* reader divides by the same factor.
    Result=D.ToOADate()*24.0*60.0*60.0*1000.0;
      }
      catch(Exception Exc){
          AL4_system.Any_exception(Exc);
    }	

    return Result;

} 


public static Ref_obj/*<Structure_any(a struct St_date_time)>*/ M_Now()
{
    
	Ref_obj/*<Structure_any(a struct St_date_time)>*/ Result=C_Date_time.St_date_time.New();

    Object_assign_hard(ref Result, C_Date_time.St_date_time.New().Obj);
    ((C_Date_time.St_date_time) Result.Obj.write).f_DT=M_get_Now();

    return Result;
}


public static double/*<struct St_date_time>*/ M_get_Now()
{
    
    double Result = 0.0;

    // Uses the local clock, so the value differs from M_get_UTC by the local offset.
    Result=System.DateTime.Now.ToOADate()*24.0*60.0*60.0*1000.0;
    return Result;
}

public static Ref_obj M_UTC_now()
{
    
    // Same as M_Now, but stamped from the UTC clock through M_get_UTC.
    Ref_obj Result=C_Date_time.St_date_time.New();

    Object_assign_hard(ref Result, C_Date_time.St_date_time.New().Obj);
    ((C_Date_time.St_date_time) Result.Obj.write).f_DT=M_get_UTC();

    return Result;
}


public static double M_get_UTC()
{
    double Result = 0.0;

    Result=System.DateTime.UtcNow.ToOADate()*24.0*60.0*60.0*1000.0;
    return Result;
}

public static Ref_obj M_Add_months(
Ref_obj/*<Structure_any(a struct St_date_time)>*/ X_DT,
int X_M)
{

	Ref_obj/*<Structure_any(a struct St_date_time)>*/ Result=C_Date_time.St_date_time.New();

    int D1 = 0;
    int M1 = 0;
    int Y1 = 0;
    int Tar = 0;
    bool Onko = false;
    // Only the calendar date is read. The time of day of X_DT is lost because the result is
    // rebuilt with M_Date.
    Y1=M_Year(X_DT);
    M1=M_Month(X_DT);
    D1=M_Day(X_DT);

    M1 = M1 + X_M;

    // Each pass folds 12 months into one year. Example: month 11 plus 3 gives 14; the first pass
    // makes it 2 and raises the year, and the second pass stops.
    if(X_M>0)
    for(Tar = 1; Tar <= X_M; Tar++) 
    {
        // Shared countdown: every loop pass decrements it and calls check_long_operation once it
        // drops below zero.
        AL4.AL4_system.global_activity_counter--; if(AL4.AL4_system.global_activity_counter < 0){AL4.AL4_system.check_long_operation();}

        if(M1 <= 12) break;
        M1 = M1 - 12;
        Y1++;
    }
    else
    for(Tar = 0 - 1; Tar >= X_M; Tar--) 
    {
        AL4.AL4_system.global_activity_counter--; if(AL4.AL4_system.global_activity_counter < 0){AL4.AL4_system.check_long_operation();}

        // Zero or negative X_M comes here, and zero skips the loop. Example: month 3 minus 5 gives
        // -2; the first pass makes it 10 of the previous year, and the second pass stops.
        if(M1 >= 1) break;
        M1 = M1 + 12;
        Y1 = Y1 - 1;
    }

    // Rolls a day that the target month lacks into the following month, so M_Date is not given an
    // impossible day.
    switch(M1) {
            case 4: 
            case 6: 
            case 9: 
            case 11: 
                // Only day 31 can exceed 30, so it becomes day 1 of the next month. Example: month
                // 1 day 31 plus 3 months ends as month 5 day 1.
                if(D1 > 30) {
                    D1 = D1 - 30;
                    M1++;
                    if(M1 == 13) {
                        M1 = 1;
                        Y1++;
                    }
                }
                break;
            case 2: 
                Onko = M_Is_leap_year(Y1);
                // Day 29–31 in a common year, or 30–31 in a leap year, moves into March. Example:
                // month 1 day 31 plus one month gives month 3 day 3, or day 2 in a leap year.
                if(D1 > 28 && !Onko || D1 > 29 && Onko) {
                    if(Onko)
						{
						D1 = D1 - 29;
						}
						else
						{
						D1 = D1 - 28;
						}
                    M1 = 3;
                }
                break;
           case 1:
           case 3:
           case 5:
           case 7:
           case 8:
           case 10:
           case 12:
           // Months with 31 days can hold any day the source month had.
           break;
       } // End switch

    			// M_Date builds the result at midnight from the adjusted year, month and day.
    			Object_assign_hard(ref Result,M_Date(Y1,M1,D1).Obj);
    return Result;
}


public static Ref_obj /*<Structure_any(St_date_time)>*/ M_Add_days(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT_source,
double/*<struct St_date_time>*/ X_D)
{

	Ref_obj/*<Structure_any(a struct St_date_time)>*/ Result=C_Date_time.St_date_time.New();

    // X_D may be fractional: 0.5 adds 43,200,000 ms, which is 12 hours.
    Object_assign_hard(ref Result, C_Date_time.St_date_time.New().Obj);
    ((C_Date_time.St_date_time) Result.Obj.write).f_DT=((C_Date_time.St_date_time)X_DT_source.Obj).f_DT+X_D*24*60*60*1000;

    return Result;
}



public static Ref_obj M_Add_hours(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT_source,
int X_Hours)
{

	Ref_obj/*<Structure_any(a struct St_date_time)>*/ Result=C_Date_time.St_date_time.New();

    // Each hour adds 3,600,000 ms to the source value, and X_DT_source itself is left unchanged.
    Object_assign_hard(ref Result, C_Date_time.St_date_time.New().Obj);
    ((C_Date_time.St_date_time) Result.Obj.write).f_DT=((C_Date_time.St_date_time)X_DT_source.Obj).f_DT+(double)X_Hours*1000.0*60.0*60.0+1/4.0;

    return Result;
}



public static Ref_obj M_Add_minutes(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT_source,
int X_M)
{

	Ref_obj/*<Structure_any(a struct St_date_time)>*/ Result=C_Date_time.St_date_time.New();

    // Each minute adds 60,000 ms, and a negative count moves backwards.
    Object_assign_hard(ref Result, C_Date_time.St_date_time.New().Obj);
    ((C_Date_time.St_date_time) Result.Obj.write).f_DT=((C_Date_time.St_date_time)X_DT_source.Obj).f_DT+(double) X_M*1000*60;
    return Result;
}



public static Ref_obj M_Add_seconds(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT_source,
int X_S)
{

	Ref_obj/*<Structure_any(a struct St_date_time)>*/ Result=C_Date_time.St_date_time.New();

    Object_assign_hard(ref Result, C_Date_time.St_date_time.New().Obj);
    ((C_Date_time.St_date_time)Result.Obj.write).f_DT=((C_Date_time.St_date_time)X_DT_source.Obj).f_DT+(double)X_S*1000;
    return Result;
}



public static Ref_obj M_Add_millisec(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT_source,
int X_MS)
{

	Ref_obj/*<Structure_any(a struct St_date_time)>*/ Result=C_Date_time.St_date_time.New();

    // f_DT is already in milliseconds, so X_MS is added as it is.
    Object_assign_hard(ref Result, C_Date_time.St_date_time.New().Obj);
    ((C_Date_time.St_date_time) Result.Obj.write).f_DT=((C_Date_time.St_date_time)X_DT_source.Obj).f_DT+X_MS;
    return Result;
}



public static double/*<struct St_date_time>*/ M_Difference(
Ref_obj/*<Structure_any(St_date_time)>*/ X_A,
Ref_obj/*<Structure_any(St_date_time)>*/ X_B)
{

    double Result = 0.0;

    // Divides the millisecond gap by 86,400,000 to give days. Example: A 36 hours after B gives
    // 129,600,000 / 86,400,000 = 1.5, and A before B gives a negative result.
    Result=AL4.AL4_system.Safe_div(((C_Date_time.St_date_time)X_A.Obj).f_DT-((C_Date_time.St_date_time)X_B.Obj).f_DT,24.0*60.0*60.0*1000.0);
    return Result;
}


public static double /*<struct St_date_time>*/ M_Compare(
Ref_obj/*<Structure_any(St_date_time)>*/ X_A,
Ref_obj/*<Structure_any(St_date_time)>*/ X_B)
{
double Result = 0.0;

    // Raw millisecond gap whose sign gives the order: positive when A is later, zero when the two
    // are equal.
    Result=((C_Date_time.St_date_time)X_A.Obj).f_DT-((C_Date_time.St_date_time)X_B.Obj).f_DT;
    return Result;
}


public static double /*<struct St_date_time>*/ M_Hours_diff(
Ref_obj/*<Structure_any(St_date_time)>*/ X_A,
Ref_obj/*<Structure_any(St_date_time)>*/ X_B)
{
double Result = 0.0;

    // Days times 24, so the 1.5-day gap above gives 36.
    Result=C_Date_time.M_Difference(X_A,X_B)*24.0;

    return Result;
}


public static double /*<struct St_date_time>*/ M_Minutes_diff(
Ref_obj/*<Structure_any(St_date_time)>*/ X_A,
Ref_obj/*<Structure_any(St_date_time)>*/ X_B)
{
double Result = 0.0;

    // Divides the millisecond gap by 60,000, so 90,000 ms gives 1.5.
    Result=AL4.AL4_system.Safe_div(((C_Date_time.St_date_time)X_A.Obj).f_DT-((C_Date_time.St_date_time)X_B.Obj).f_DT,1000.0*60.0);

    return Result;
}


public static double /*<struct St_date_time>*/ M_Seconds_diff(
Ref_obj/*<Structure_any(St_date_time)>*/ X_A,
Ref_obj/*<Structure_any(St_date_time)>*/ X_B)
{
double Result = 0.0;

    Result=AL4.AL4_system.Safe_div(((C_Date_time.St_date_time)X_A.Obj).f_DT-((C_Date_time.St_date_time)X_B.Obj).f_DT,1000.0);

    return Result;
}


public static double /*<struct St_date_time>*/ M_Milliseconds_diff(
Ref_obj/*<Structure_any(St_date_time)>*/ X_A,
Ref_obj/*<Structure_any(St_date_time)>*/ X_B)
{
double Result = 0.0;

    Result=((C_Date_time.St_date_time)X_A.Obj).f_DT-((C_Date_time.St_date_time)X_B.Obj).f_DT;

    return Result;
}


public static Ref_obj M_Only_date(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT_source)
{

	Ref_obj/*<Structure_any(a struct St_date_time)>*/ Result=C_Date_time.St_date_time.New();


    // Rebuilding from year, month and day drops the time of day.
    Object_assign_hard(ref Result, M_Date(M_Year(X_DT_source),M_Month(X_DT_source),M_Day(X_DT_source)).Obj);

    return Result;
}


public static int M_Year(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT)
{

    int Result = 0;

    Result=C_Date_time.M_get_Year(((C_Date_time.St_date_time)X_DT.Obj).f_DT);
    return Result;
}


public static int M_get_Year(
double/*<St_date_time>*/ X_D)
{

    int Result = 0;

    // Undoes the millisecond scaling before FromOADate. The other M_get_* readers decode the same
    // way and differ only in the DateTime part they read.
    Result=DateTime.FromOADate(X_D/24.0/60.0/60.0/1000.0).Year;
    return Result;
}


public static int M_Month(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT)
{

    int Result = 0;

    Result=C_Date_time.M_get_Month(((C_Date_time.St_date_time)X_DT.Obj).f_DT);
    return Result;
}


public static int M_get_Month(
double/*<St_date_time>*/ X_D)
{

    int Result = 0;

    Result=DateTime.FromOADate(X_D/24.0/60.0/60.0/1000.0).Month;
    return Result;
}


public static int M_Day(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT)
{

    int Result = 0;

    Result=C_Date_time.M_get_Day(((C_Date_time.St_date_time)X_DT.Obj).f_DT);

    return Result;
}


public static int M_get_Day(
double/*<St_date_time>*/ X_D)
{

    int Result = 0;

    Result=DateTime.FromOADate(X_D/24.0/60.0/60.0/1000.0).Day;

    return Result;
}


public static byte/*<E_day>*/ M_Week_day(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT)
{

byte Result = 0;

    Result=C_Date_time.M_get_Week(((C_Date_time.St_date_time)X_DT.Obj).f_DT);
    return Result;
}


public static byte/*<E_day>*/ M_get_Week(
double/*<St_date_time>*/ X_D)
{

byte Result = 0;

        // DayOfWeek numbers Sunday as 0 through Saturday as 6. M_Weekday_2, Names_E_day and the W
        // list form of M_Format all rely on this order.
        Result=((byte)DateTime.FromOADate(X_D/24.0/60.0/60.0/1000.0).DayOfWeek);

    return Result;
}


public static int M_Hour(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT)
{

    int Result = 0;

    Result=C_Date_time.M_get_Hour(((C_Date_time.St_date_time)X_DT.Obj).f_DT);
    return Result;
}


public static int M_get_Hour(
double/*<St_date_time>*/ X_D)
{

    int Result = 0;

    Result=DateTime.FromOADate(X_D/24.0/60.0/60.0/1000.0).Hour;
    return Result;
}


public static int M_Minute(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT)
{

    int Result = 0;

    Result=C_Date_time.M_get_Minute(((C_Date_time.St_date_time)X_DT.Obj).f_DT);

    return Result;
}


public static int M_get_Minute(
double/*<St_date_time>*/ X_D)
{

    int Result = 0;

    Result=DateTime.FromOADate(X_D/24.0/60.0/60.0/1000.0).Minute;

    return Result;
}





public static int M_Second(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT)
{

    int Result = 0;

    Result=C_Date_time.M_get_Second(((C_Date_time.St_date_time)X_DT.Obj).f_DT);

    return Result;
}


public static int M_get_Second(
double/*<St_date_time>*/ X_D)
{

    int Result = 0;

    Result=DateTime.FromOADate(X_D/24.0/60.0/60.0/1000.0).Second;

    return Result;
}





public static int M_Millisec(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT)
{

    int Result = 0;

    Result=C_Date_time.M_get_Msec(((C_Date_time.St_date_time)X_DT.Obj).f_DT);

    return Result;
}


public static int M_get_Msec(
double/*<St_date_time>*/ X_D)
{

    int Result = 0;

    Result=DateTime.FromOADate(X_D/24.0/60.0/60.0/1000.0).Millisecond;

    return Result;
}





public static int M_Day_of_year(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT)
{

    int Result = 0;

    Result=C_Date_time.M_get_Day_of_year(((C_Date_time.St_date_time)X_DT.Obj).f_DT);

    return Result;
}


public static int M_get_Day_of_year(
double/*<St_date_time>*/ X_D)
{

    int Result = 0;

    Result=DateTime.FromOADate(X_D/24.0/60.0/60.0/1000.0).DayOfYear;

    return Result;
}


public static int M_Days_in_month(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT)
{

    int Result = 0;

    Result=C_Date_time.M_get_Days_in_month(((C_Date_time.St_date_time)X_DT.Obj).f_DT);

    return Result;
}


public static int M_get_Days_in_month(
double/*<St_date_time>*/ X_D)
{

    int Result = 0;

    DateTime Paiva=DateTime.FromOADate(X_D/24.0/60.0/60.0/1000.0);
   // Takes the year and month from the decoded date, then asks DateTime for that month's length,
   // which is 28 to 31.
   Result=DateTime.DaysInMonth(Paiva.Year, Paiva.Month); 

    return Result;
}


public static bool M_Is_leap_year(
int/*(0:9999)*/ X_Y)
{

    bool Result = false;

    // Day1 is released with Ref_dec_hard in the finally block once the answer is known.
    Ref_obj/*<Structure_any(St_date_time)>*/ Day1 = C_Date_time.St_date_time.New();
    try{

    // February 1 of the year is enough, because February has 29 days only in a leap year and the
    // test is days > 28.
    Object_assign_hard(ref Day1,M_Date(X_Y,2,1).Obj);
    Result=M_Days_in_month(Day1)>28;    

    return Result;
    
    }finally{	Day1.Ref_dec_hard();}

}


public static string M_S(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT)
{

string Result = "";

    // The text comes from DateTime.ToString in the current culture and is then passed through
    // M_RTrim.
    Result=C_String_functions.M_RTrim(C_Date_time.M_get_as_str(((C_Date_time.St_date_time)X_DT.Obj).f_DT));
    return Result;
}


public static string M_get_as_str(
double/*<St_date_time>*/ X_D)
{

string Result = "";

    Result=DateTime.FromOADate(X_D/24.0/60.0/60.0/1000.0).ToString();
    return Result;
}


public static string M_Format(
Ref_obj/*<Structure_any(St_date_time)>*/ X_DT,
// Codes are read inside []: Y year, M month, D day, W weekday, H hour,
// h 12-hour clock, a/A am-pm, m minute, s second, n millisecond.
// Two symbols give a leading zero, a following R a Roman number,
// a following ':' picks the item from the rest of the format split by ':'.
// Outside [] the chars are copied as they are.
string X_F)
{

string Result = "";

    // Set after a ':' list has been used. While it is set, the rest of the code block up to ']' is
    // skipped.
    bool Async_read = false;
    // True between '[' and ']'. Only then are letters read as codes.
    bool Scanning = false;

    int Tar = 0;
    // Length of the run of identical letters that ends at the current position. It picks the
    // variant, for example 2 for a leading zero.
    int Symbols = 0;
    int Siirre = 0;

    try
    {
        // A run of equal letters is acted on only at its last letter. Example: "[YYYY-MM-DD]"
        // skips the first three Y and reads Symbols 4 at the fourth, which writes the full year.
        // It then copies '-', writes the month zero-padded to two digits, and so on.
        for(Tar = 0; Tar <= X_F.Length-1; Tar++) 
        {
            AL4.AL4_system.global_activity_counter--; if(AL4.AL4_system.global_activity_counter < 0){AL4.AL4_system.check_long_operation();}

            /*String_case kommenttina*/
            {
                int String_case_number=-1;

            switch(AL4.AL4_system.Single_symbol(X_F,Tar)) {
            case "[":
            String_case_number=0;
            break;
            case "]":
            String_case_number=1;
            break;
                } // End string case

            switch(String_case_number) {

            case 0: // "["
                // A second '[' while scanning is written out literally, and scanning stays on.
                if(Scanning) {
                    Result+="[";
                }
                Scanning=true;

            break;
            case 1: // "]"
                // A closing ']' ends the code block and clears any list skip. A ']' outside a
                // block is copied.
                if(Scanning) {
                    Scanning=false;
                    Async_read=false;
                }
                else
                {
                    Result+="]";
                }
            break;

        default:
                if(!Scanning)
                {
                    Result+=AL4.AL4_system.Single_symbol(X_F,Tar);
                }
                else
                {
                    // Acts only when no list skip is active and the next character differs, so a
                    // run like "MM" is handled once, at its second M.
                    if(!Async_read && !(AL4.AL4_system.Single_symbol(X_F,Tar).Equals(AL4.AL4_system.Single_symbol(X_F,Tar+1))))
									{
									Symbols=1;
									// Counts back over equal letters: for "MMM" the loop adds two,
									// and Symbols ends at 3.
									for(Siirre =Tar-1;Siirre >0-1; Siirre--) 
									{
                    AL4.AL4_system.global_activity_counter--; if(AL4.AL4_system.global_activity_counter < 0){AL4.AL4_system.check_long_operation();}

									if(!(AL4.AL4_system.Single_symbol(X_F,Tar).Equals(AL4.AL4_system.Single_symbol(X_F,Siirre)))){
									break;
										}
									Symbols++;
									}

		/*Select kommenttina*/
		{
		// Maps the letter to a case. Letters not listed fall to the default branch and are copied.
		int Select_case_number=-1;
		if(AL4.AL4_system.Single_symbol(X_F,Tar).Equals(" "))Select_case_number=0;
		if(AL4.AL4_system.Single_symbol(X_F,Tar).Equals(":"))Select_case_number=0;
		if(AL4.AL4_system.Single_symbol(X_F,Tar).Equals("."))Select_case_number=0;
		if(AL4.AL4_system.Single_symbol(X_F,Tar).Equals("R"))Select_case_number=1;
		if(AL4.AL4_system.Single_symbol(X_F,Tar).Equals("Y"))Select_case_number=2;
		if(AL4.AL4_system.Single_symbol(X_F,Tar).Equals("M"))Select_case_number=3;
		if(AL4.AL4_system.Single_symbol(X_F,Tar).Equals("D"))Select_case_number=4;
		if(AL4.AL4_system.Single_symbol(X_F,Tar).Equals("W"))Select_case_number=5;
		if(AL4.AL4_system.Single_symbol(X_F,Tar).Equals("H"))Select_case_number=6;
		if(AL4.AL4_system.Single_symbol(X_F,Tar).Equals("h"))Select_case_number=7;
		if(AL4.AL4_system.Single_symbol(X_F,Tar).Equals("a"))Select_case_number=8;
		if(AL4.AL4_system.Single_symbol(X_F,Tar).Equals("A"))Select_case_number=8;
		if(AL4.AL4_system.Single_symbol(X_F,Tar).Equals("m"))Select_case_number=9;
		if(AL4.AL4_system.Single_symbol(X_F,Tar).Equals("s"))Select_case_number=10;
		if(AL4.AL4_system.Single_symbol(X_F,Tar).Equals("n"))Select_case_number=11;
		switch(Select_case_number) {
		// Space, ':' and '.' are copied like any unlisted character.
		case 0:
		{
		Result+=AL4.AL4_system.Single_symbol(X_F,Tar);
		continue;
		}
		case 1:
		// An 'R' only marks the preceding Y or M for Roman output and writes nothing itself.
		continue;
		case 2:
		{
		if("R".Equals(AL4.AL4_system.Single_symbol(X_F,Tar+1)))
		{
		Result+=C_Mathematics.M_Rome(M_Year(X_DT));
		continue;
		}
		else
		{
		// Two Y letters give the year modulo 100; other counts give the full year.
		if(Symbols == 2) 
		{
		Result+=AL4.AL4_system.Str(AL4.AL4_system.Safe_rest(M_Year(X_DT),100));
		continue;
		}
		else
		{
		Result+=AL4.AL4_system.Str(M_Year(X_DT));
		continue;
		}
		}
		}
		case 3:
		{
		if("R".Equals(AL4.AL4_system.Single_symbol(X_F,Tar+1)))
		{
		Result+=C_Mathematics.M_Rome(M_Month(X_DT));
		continue;
		}
		else
		{
		if(":".Equals(AL4.AL4_system.Single_symbol(X_F,Tar+1)))
		{
		// "M:" takes the rest of the pattern as a ':'-separated list and writes the entry at month
		// minus 1. Async_read then skips the list text. A ':' placed right after M, W, a or A is
		// always read this way.
		Result+=M_scanned(AL4.AL4_system.Substring(X_F,Tar+2,X_F.Length-1),M_Month(X_DT)-1);
		Async_read=true;
		continue;
		}
		else
		{
			
/*Select kommenttina*/
{
int Select_case_number2=-1;
// MM gives a two-digit month, MMM a short form cut from the English name, and any other count the
// full name.
if(Symbols == 2)Select_case_number2=0;
if(Symbols == 3)Select_case_number2=1;
switch(Select_case_number2) {
case 0:
{
Result+=M_leading_z(AL4.AL4_system.Str(M_Month(X_DT)),2);
continue;
}
case 1:
{
Result+=AL4.AL4_system.Substring(M_Month_names(M_Month(X_DT)),0,2);
continue;
}
default:
{
Result+=M_Month_names(M_Month(X_DT));
continue;
}
}
} // End of: select
		}
	}
	}
	case 4:
	{
	// DD pads the day to two digits; other counts give the plain number.
	if(Symbols == 2)
	{
	Result+=M_leading_z(AL4.AL4_system.Str(M_Day(X_DT)),2);
	continue;
	}
	else
	{
	Result+=AL4.AL4_system.Str(M_Day(X_DT));
	continue;
	}
	}
	case 5:
	{
	if(":".Equals(AL4.AL4_system.Single_symbol(X_F,Tar+1)))
	{
	// The weekday list is indexed by the DayOfWeek byte, so its first entry is used on Sunday.
	Result+=M_scanned(AL4.AL4_system.Substring(X_F,Tar+2,X_F.Length-1),AL4.AL4_system.EnumAsInt(M_Week_day(X_DT)));
	Async_read=true;
	continue;
	}
	else
	{
		
/*Select kommenttina*/
{
int Select_case_number2=-1;
// WW gives the two-letter code from M_Weekday_2, WWW a cut of the full name, and any other count
// the full name.
if(Symbols == 2)Select_case_number2=0;
if(Symbols == 3)Select_case_number2=1;
switch(Select_case_number2) {
case 0:
{
Result+=M_Weekday_2(M_Week_day(X_DT));
continue;
}
case 1:
{
Result+=AL4.AL4_system.Substring(M_Weekday_name(M_Week_day(X_DT)),0,2);
continue;
}
default:
{
Result+=M_Weekday_name(M_Week_day(X_DT));
continue;
}
}
} // End of: select
	}
	}
	case 6:
	{
	if(Symbols == 2)
	{
	Result+=M_leading_z(AL4.AL4_system.Str(M_Hour(X_DT)),2);
	continue;
	}
	else
	{
	Result+=AL4.AL4_system.Str(M_Hour(X_DT));
	continue;
	}
	}
	case 7:
	{
	// h goes through M_twelve, so hour 15 prints as 3, and as 03 with hh.
	if(Symbols == 2)
	{
	Result+=M_leading_z(AL4.AL4_system.Str(M_twelve(M_Hour(X_DT))),2);
	continue;
	}
	else
	{
	Result+=AL4.AL4_system.Str(M_twelve(M_Hour(X_DT)));
	continue;
	}
	}
	case 8:
	{
	// a and A pick an entry by M_half_of_day: index 0 before hour 12, and 1 from hour 12 on.
	if(":".Equals(AL4.AL4_system.Single_symbol(X_F,Tar+1)))
	{
	Result+=M_scanned(AL4.AL4_system.Substring(X_F,Tar+2,X_F.Length-1),M_half_of_day(M_Hour(X_DT)));
	Async_read=true;
	continue;
	}
	else
	{
	// Four letters give "a.m."/"p.m." and other counts give "am"/"pm". A capital A upper-cases the
	// text.
	if(Symbols == 4)
	{
	Result+=M_uppered_if(M_scanned("a.m.:p.m.",M_half_of_day(M_Hour(X_DT))),"A".Equals(AL4.AL4_system.Single_symbol(X_F,Tar)));
	continue;
	}
	else
	{
	Result+=M_uppered_if(M_scanned("am:pm",M_half_of_day(M_Hour(X_DT))),"A".Equals(AL4.AL4_system.Single_symbol(X_F,Tar)));
	continue;
	}
	}
	}
	case 9:
	{
	if(Symbols == 2)
	{
	Result+=M_leading_z(AL4.AL4_system.Str(M_Minute(X_DT)),2);
	continue;
	}
	else
	{
	Result+=AL4.AL4_system.Str(M_Minute(X_DT));
	continue;
	}
	}
	case 10:
	{
	if(Symbols == 2)
	{
	Result+=M_leading_z(AL4.AL4_system.Str(M_Second(X_DT)),2);
	continue;
	}
	else
	{
	Result+=AL4.AL4_system.Str(M_Second(X_DT));
	continue;
	}
	}
	case 11:
	{
	
/*Select kommenttina*/
{
int Select_case_number2=-1;
// nnn pads milliseconds to three digits, nn to two, and a single n writes the plain number, so 7
// ms gives 007, 07 or 7.
if(Symbols ==3)Select_case_number2=0;
if(Symbols ==2)Select_case_number2=1;
switch(Select_case_number2) {
case 0:
{
Result+=M_leading_z(AL4.AL4_system.Str(M_Millisec(X_DT)),3);
continue;
}
default:
{
if(Symbols == 2)
{
Result+=M_leading_z(AL4.AL4_system.Str(M_Millisec(X_DT)),2);
continue;
}
else
{
Result+=AL4.AL4_system.Str(M_Millisec(X_DT));
continue;
}
}
}
} // End of: select
	}
default:
{
// Unlisted letters inside brackets are copied as they are.
Result+=AL4.AL4_system.Single_symbol(X_F,Tar);
continue;
}
}
}
	}
	}
            // Reached for characters copied outside brackets, and for letters skipped inside a run
            // or during a list skip.
            break;
            }
            }
        }
    } // End tryloop

    catch(OutOfMemoryException OONE){AL4_system.Any_exception(OONE);

    // Out-of-memory is reported through Any_exception. It is rethrown when Recursion_counter is
    // above 1; otherwise the method returns an empty string.
    if(AL4_system.Recursion_counter>1){throw;}
    return "";
    }
    return Result;
}





public static string M_leading_z(
string X_N,
int/*(4;10)*/ X_T)
{

string Result = "";

      int Laskuri = 0;
    Result=X_N;
    // Prepends zeros until the length reaches X_T, so "7" with 3 gives "007". Text already X_T
    // long or longer is returned as it is.
    for(Laskuri = X_N.Length+1; Laskuri <= X_T; Laskuri++) 
    {
            AL4.AL4_system.global_activity_counter--; if(AL4.AL4_system.global_activity_counter < 0){AL4.AL4_system.check_long_operation();}

    Result="0"+Result;
    }
    return Result;
}





public static string M_scanned(
string X_S,
int/*(0:)*/ X_I)
{

string Result = "";

DynAStr Luokka= new DynAStr();


try
{
// The list is emptied before the split fills it, and cleared again in finally.
Luokka.Delete_range(0,int.MaxValue);
C_String_functions.M_Split(Luokka,X_S,":");
// Returns entry X_I of X_S split on ':', so "am:pm" with 1 gives "pm".
Result=Luokka.get_str(X_I);
return Result;

}// End try block
finally
{
Luokka.Clear();
}// End finally
}


public static int M_twelve(
int X_Hours)
{

int Result = 0;

 Result=X_Hours;
// Hours 13–23 lose 12; hours 0 through 12 are returned unchanged.
if(Result >12)
{
 Result=Result-12;
}
return Result;
}


public static int M_half_of_day(
int X_Hours)
{

int Result = 0;

 // The quotient by 12 is capped at 1. With whole-number division, hours 0–11 give 0 and 12–23 give
 // 1, the index used for am:pm lists.
 Result=AL4.AL4_system.Safe_div_int(X_Hours,12);
if(Result >0)
{
 Result=1;
}

return Result;
}


public static string M_uppered_if(
string X_S,
bool X_U)
{

string Result = "";

 Result=X_S;
if(X_U)
{
 // Only the letter case changes, and X_S is returned as it is when X_U is false.
 Result=C_String_functions.M_Upper(X_S);
}

return Result;
}


public static string M_Month_names(
int X_M)
{

string Result = "";

DynAStr Luokka= new DynAStr();
try
{
Luokka.Add("January");
Luokka.Add("February");
Luokka.Add("March");
Luokka.Add("April");
Luokka.Add("May");
Luokka.Add("June");
Luokka.Add("July");
Luokka.Add("August");
Luokka.Add("September");
Luokka.Add("October");
Luokka.Add("November");
Luokka.Add("December");
    // X_M is 1-based, so 1 gives January. The list is cleared in finally after the value is read.
    Result=Luokka.get_str(X_M-1);
       return Result;
}// End try block

catch(OutOfMemoryException OONE){AL4_system.Any_exception(OONE);

    // Same out-of-memory handling as M_Format.
    if(AL4_system.Recursion_counter>1){throw;}
   return "";
}

finally
{
Luokka.Clear();
}// End finally
}


public static string M_Weekday_2(
byte X_W)
{

string Result = "";

    	

			// Byte values 0–6 follow DayOfWeek, Sunday first. Any other value leaves the result
			// empty.
			switch(X_W) {
case 0: // Sunday
		{		
			Result="Sn";
			
			break;
		}
case 1: // Monday
		{		
			Result="Mo";
			
			break;
		}
case 2: // Tuesday
		{		
			Result="Tu";
			
			break;
		}
case 3: // Wednesday
		{		
			Result="Wd";
			
			break;
		}
case 4: // Thursday
		{		
			Result="Th";
			
			break;
		}
case 5: // Friday
		{		
			Result="Fr";
			
			break;
		}
case 6: // Saturday
		{		
			Result="St";
			
			break;
		}
	}

 

return Result;
}


public static string M_Weekday_name(
byte X_W)
{

string Result = "";

    	

 		// Drops the leading and trailing quote from the stored name, so "'SUNDAY'" becomes SUNDAY.
 		Result=AL4.AL4_system.Substring(Names_E_day[X_W],1,Names_E_day[X_W].Length-1-1);
		// Keeps the first letter upper case and lowers the rest, so SUNDAY becomes Sunday.
		Result=C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(Result,0)) +C_String_functions.M_Lower(AL4.AL4_system.Substring(Result,1,Result.Length-1));

return Result;
}


static C_Date_time()
{
    First_localize_item = 0;
    // The quotes are part of each stored string, and M_Weekday_name strips them.
    Names_E_day = new string[] {
        "'SUNDAY'",
        "'MONDAY'",
        "'TUESDAY'",
        "'WEDNESDAY'",
        "'THURSDAY'",
        "'FRIDAY'",
        "'SATURDAY'"
    };
    DATA = new FixAStr /*const*/ (new string[] {
        ""
    });
}


public static string M_all_bytes_as_hex(
string X_S)
{

string Result = "";

string Tmp="";
     int Tar = 0;

    Tmp=X_S;
    
    // Walks from the end, so replacing a character with a longer tag never shifts characters still
    // to be checked.
    for(Tar = X_S.Length-1; Tar >0-1; Tar--) 
    {
            AL4.AL4_system.global_activity_counter--; if(AL4.AL4_system.global_activity_counter < 0){AL4.AL4_system.check_long_operation();}

        // Each character whose code is at or below that of a space is replaced by its M_Hex form
        // inside angle brackets.
        if(C_String_functions.M_Ord(AL4.AL4_system.Single_symbol(Tmp,Tar)) <= C_String_functions.M_Ord(" "))
        {
            Tmp=AL4.AL4_system.Substring(Tmp,0,Tar)+"<"+C_String_functions.M_Hex(C_String_functions.M_Ord(AL4.AL4_system.Single_symbol(Tmp,Tar)),2)+">"+AL4.AL4_system.Substring(Tmp,Tar+1,Tmp.Length-1);
        }
    }

    Result=Tmp;

    return Result;
}

	

/// <summary>
/// Holds one date-time value. Builders return it by hard link, and the readers cast Ref_obj.Obj
/// back to it to reach f_DT.
/// </summary>
public class St_date_time : Structure_any {

/// <summary>
/// Milliseconds equal to the OLE Automation date times 86,400,000. A value of 0 is OLE date zero at
/// midnight.
/// </summary>
public double f_DT;

public static St_date_time NoneObj_St_date_time;
public static St_date_time DummyObj_St_date_time;

/// <summary>
/// Gives a separate structure with its own links and the same f_DT, so later changes to either copy
/// stay apart.
/// </summary>
public override Ref_obj Clone()
{
    St_date_time New_item = new St_date_time();
    New_item.hard_link = new Ref_obj(New_item,0);
    New_item.weak_link=new Ref_obj(New_item,1);
    New_item.Write=New_item;

    New_item.f_DT=f_DT;

    return New_item.hard_link;
}


public St_date_time(

)
 : base ()
{}


public St_date_time Write {get {return (St_date_time)write;} set{write=value;}}
// Constructor
public static Ref_obj New()
{
    St_date_time New_item = new St_date_time();
    New_item.hard_link = new Ref_obj(New_item,0);
    New_item.weak_link=new Ref_obj(New_item,1);
    New_item.Write=New_item;

    Do_init_fields(New_item);

    return New_item.hard_link;
}
    public static void Do_init_fields(St_date_time Result)
    {
        Result.f_DT =0;
    }
// Constructor without fields init
public static Ref_obj New_nofields()
{
    St_date_time New_item = new St_date_time();
    // Tag 2 on the hard link and no field initialisation, as in C_Date_time.New_nofields.
    New_item.hard_link = new Ref_obj(New_item,2);
    New_item.weak_link=new Ref_obj(New_item,1);
    New_item.Write=New_item;

    return New_item.hard_link;
}

// Constructor with set owner
public static Ref_obj New_owned(Ref_obj owner)
{
    Ref_obj Result = New();
    Result.Obj.Owned_by(owner);
    return Result;
}

// Class static constructor

public static void init_class_St_date_time()
{
    NoneObj_St_date_time = (St_date_time)New_nofields().Obj;

    // Marks the structure's NONE placeholder the same way as C_Date_time's.
    NoneObj_St_date_time.hard_link.Count = -1;
    NoneObj_St_date_time.Is_NONE_object = true;

    DummyObj_St_date_time = (St_date_time) New_nofields().Obj;
    // Writes aimed at the placeholder go to the dummy instead.
    NoneObj_St_date_time.write = DummyObj_St_date_time;
}

//============

public override AL4_object NONE_base_obj()
{
    return null;
}
public override Ref_obj NONE_obj_instance()
{
    return NoneObj_St_date_time.hard_link;
}
} // End of struct

} // End of class

}// End of namespace AL4_project
