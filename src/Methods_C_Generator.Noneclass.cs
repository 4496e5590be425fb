/*
 * Generates C# source text for a class's none-object machinery: field initializer statements, a
 * static NoneObj_/DummyObj_ pair with its init_class_ method, and a Noneclass_ subclass whose
 * method overrides return none values. M_gen_init_fields returns its text as a string and puts the
 * base class's initializers in front through a recursive call. The other three methods append
 * lines to the generator's F_o output list, often by extending its last entry in place.
 * M_generate_Noneclass calls M_generate_noneclass_methods between the class header and its closing
 * brace. Generator state is written through .write and read through .Obj, and every loop
 * decrements AL4_system.global_activity_counter.
 */
using System;
using System.Linq;

using AL4;

namespace AL4_project
{
  public partial class Methods_C_Generator: Methods_AL4_object
  {
    /// <summary>
    /// Returns the initializer statements for X_Class's fields, each shaped as "Result.&lt;name&gt;
    /// = &lt;value&gt;;" after a numbered "// init fld:" comment; fields named DATA are skipped.
    /// X_Non drops non-array fields of kinds 0, 1, 2 and 4. The recursive call for the base class
    /// always passes false, so the base class's fields of those kinds are emitted even when X_Non
    /// is true.
    /// </summary>
    public virtual string M_gen_init_fields( Ref_obj X_Class, bool X_Non )
    {
    // The depth check runs before the increment and outside the try. A TooDeepRecursionException
    // thrown here therefore leaves the counter unchanged and is handled by the caller's catch, not
    // by this method's catch.
    if ( AL4_system.Recursion_counter > AL4_system.Max_recursion_deep ) throw new TooDeepRecursionException();
    AL4_system.Recursion_counter++;
      string Result = "";
      // V_F holds a hard reference to the current field, starting at the C_Var none object;
      // Object_assign_hard moves it from field to field, and the finally releases the last one
      // held.
      Ref_obj V_F = C_Var.NoneObj_C_Var.hard_link;
      string V_value = "";
      string V_t = "";
      string V_b = "";
      
      THIS.hard_link.Count = THIS.hard_link.Count + 2;
    try
    {
      for ( int i = 0, FOR_end = ( ((C_Type)X_Class.Obj).F_Field ).Count, FOR_step = 1; FOR_step > 0 ? i < FOR_end : i > FOR_end; i += FOR_step )
      {
      AL4_object.Object_assign_hard( ref V_F, ( ((C_Type)X_Class.Obj).F_Field ).get_obj(i).Obj );
      // Counts down the shared activity budget and calls check_long_operation once the budget goes
      // negative.
      if ( --AL4_system.global_activity_counter < 0 ) AL4_system.check_long_operation();
      if ( !"DATA".Equals( ((C_Var)V_F.Obj).Do.M_Final_name() ) )
      {
      // The printed number is F_total_init_fld before the increment below, so the counter numbers
      // emitted fields across every class this generator processes.
      V_value = "\r\n" + C_Generator.M_sp(12) + "// init fld: " + AL4_system.Str( ( (C_Generator)THIS.hard_link.Obj).F_total_init_fld ) + "\r\n" + C_Generator.M_sp(12) + "Result." + ((C_Var)V_F.Obj).Do.M_Final_name() + " = ";
      ((C_Generator)THIS.hard_link.Obj.write).F_total_init_fld = ((C_Generator)THIS.hard_link.Obj).F_total_init_fld + 1;
      
      if ( ((C_Var)V_F.Obj).F_Is_array )
      {
      // Maps the element kind to the runtime array class suffix: 0 Bool, 1 Int, 2 Real, 3 Str, 4
      // and 6 Byte, 5 and 7 Obj.
      if ( ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Kind == 0 ) V_t = "Bool";
      else if ( ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Kind == 1 ) V_t = "Int";
      else if ( ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Kind == 2 ) V_t = "Real";
      else if ( ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Kind == 3 ) V_t = "Str";
      else if ( ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Kind == 4 || ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Kind == 6 ) V_t = "Byte";
      else if ( ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Kind == 5 || ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Kind == 7 ) V_t = "Obj";

      // Only non-fixed object arrays get a suffix: DynAObjWeak for a weak field, otherwise
      // DynAObjHard. Fixed object arrays keep plain Obj.
      if ( "Obj".Equals( V_t ) && ((C_Var)V_F.Obj).Do.M_Is_weak() && !((C_Var)V_F.Obj).F_Is_fixed ) V_t = V_t + "Weak";
      else if ( "Obj".Equals( V_t ) && !((C_Var)V_F.Obj).F_Is_fixed
                  && AL4_system.ArrayContains( new byte[] {5, 7}, ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Kind ) )
                V_t = V_t + "Hard";


      // A size text starting with "{" takes its length from the item count of the size type; for
      // example, a size type with 4 items yields "new FixA<t><clamp>(4);".
      if ( ((C_Var)V_F.Obj).F_Is_fixed && "{".Equals( AL4_system.Single_symbol( ((C_Var)V_F.Obj).F_Size_n, 0 )) )
      {
      Result = Result + V_value + "new FixA" + V_t + C_Generator.M_clamp_array( V_F ) + "("
        + AL4_system.Str( ((C_Type)((C_Var)V_F.Obj).F_Size_type_.Obj).F_Items.Count ) + ");\r\n";
      continue;
      }
      // Fixed non-object arrays take their length from the size text. "*" gives 0, a positive
      // F_Size_value gives that number, and otherwise the size text is copied verbatim as an
      // expression.
      if ( ((C_Var)V_F.Obj).F_Is_fixed && !( AL4_system.ArrayContains( new byte[] {5,7}, ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Kind ) ) )
      {
      Result = Result + V_value + "new FixA" + V_t + C_Generator.M_clamp_array( V_F ) + "(";
    if ( "*".Equals( ((C_Var)V_F.Obj).F_Size_n ) )
      Result = Result + "0";
    else if ( ((C_Var)V_F.Obj).F_Size_value > 0 )
      Result = Result + AL4_system.Str( ((C_Var)V_F.Obj).F_Size_value );
    else
      Result = Result + ((C_Var)V_F.Obj).F_Size_n;
      Result = Result + ");\r\n";
      continue;
      }
      // A sized fixed array of kind-7 elements is pre-filled. The generated code builds a temp
      // DynAObjHard, adds New() once per element in a loop, and then builds the fixed array over
      // indexes 0 to Count-1 of that temp. Without a size, the field falls through to the
      // none-filler constructor below.
      if ( ((C_Var)V_F.Obj).F_Is_fixed && ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Kind == 7 )
      {
      if ( !("".Equals(((C_Var)V_F.Obj).F_Size_n)) || ((C_Var)V_F.Obj).F_Size_value > 0 )
      {
      // An empty size text is filled in from F_Size_value so the generated loop has a bound. This
      // writes the value back into the field's model.
      if ( "".Equals( ((C_Var)V_F.Obj).F_Size_n ) ) ((C_Var)V_F.Obj.write).F_Size_n = AL4_system.Str( ((C_Var)V_F.Obj).F_Size_value );
      ((C_Generator)THIS.hard_link.Obj.write).F_total_temp_new_obj = ((C_Generator)THIS.hard_link.Obj).F_total_temp_new_obj + 1;
      // Incrementing F_total_temp_new_obj first keeps each temp name distinct; for example, a
      // counter at 0 yields temp__1.
      V_b = "temp__" + AL4_system.Str( ( (C_Generator)THIS.hard_link.Obj).F_total_temp_new_obj );
      Result = Result + ((C_Generator)THIS.hard_link.Obj).F_spaces + "DynAObjHard " + V_b +  " = new DynAObjHard("
        + ((C_Type)((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_In_class_.Obj).F_Final_name + "." + ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Final_name + ".NoneObj_"
        + ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Final_name + ".hard_link);\r\n";
      Result = Result + ((C_Generator)THIS.hard_link.Obj).F_spaces + "for (int k=0; k < " + ((C_Var)V_F.Obj).F_Size_n + "; k++)";
      Result = Result + ((C_Generator)THIS.hard_link.Obj).F_spaces + "  " + V_b + ".Add(" + ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Final_name + ".New());";
      Result = Result + V_value + "new FixA" + V_t + C_Generator.M_clamp_array( V_F ) + "(" + V_b + ", 0, " + V_b + ".Count-1);" + ";";
      continue;
      }}
      
      // Reached only by non-fixed arrays, and by fixed arrays whose element kind is 5, or 7
      // without a size.
      if ( ((C_Var)V_F.Obj).F_Is_fixed ) V_value = V_value + "new FixA" + V_t + C_Generator.M_clamp_array( V_F );
      else V_value = V_value + "new DynA" + V_t;

      // Object arrays get the element class's none object as their constructor argument. Kind-7
      // types are qualified by the name of their enclosing class, and other kinds get "()".
      if ( ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Kind == 5 )
        V_value = V_value + "(" + ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Final_name + ".NoneObj_" + ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Final_name + ".hard_link)";
      else if ( ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Kind == 7 )
        V_value = V_value + "(" + ((C_Type)((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_In_class_.Obj).F_Final_name + "." + ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Final_name + ".NoneObj_"
            + ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Final_name + ".hard_link)";
      else V_value = V_value + "()";
      }
      else
      {
      // The counter was already advanced at the top of the loop, so a field skipped here leaves a
      // gap in the "// init fld:" numbering.
      if ( X_Non && AL4_system.ArrayContains( new byte[] {0,1,2,4}, ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Kind ) )
        continue;
      // Uses the declared initializer expression if there is one, otherwise a fresh New() for
      // kind-7 types, otherwise the type's none value from M_gen_none_val.
      if ( !AL4_system.Is_none( ((C_Var)V_F.Obj).F_Initial_ ) )
        V_value = V_value + THIS.Do.M_gen_expr( ((C_Var)V_F.Obj).F_Initial_  );
      else if ( ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Kind == 7 )
        V_value = V_value + ((C_Type)((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_In_class_.Obj).F_Final_name + "." + ((C_Type)((C_Var)V_F.Obj).F_Type_.Obj).F_Final_name + ".New()";
      else
        V_value = V_value + C_Generator.M_gen_none_val( ((C_Var)V_F.Obj).F_Type_  );
      }
      Result = Result + V_value + ";";
      }
      }
      // The header comment is added only when some field produced text. The base class's block
      // goes in front, so base fields are assigned first.
      if ( !"".Equals( Result ) )
        Result = "\r\n" + C_Generator.M_sp(12) + "// init fields: " + ((C_Type)X_Class.Obj).F_Final_name + "\r\n" + Result;
      if ( !AL4_system.Is_none( ((C_Type)X_Class.Obj).F_Base_ ) )
        Result = THIS.Do.M_gen_init_fields( ((C_Type)X_Class.Obj).F_Base_, false ) + "\r\n" + Result;
      return Result;
    }
    catch (OutOfMemoryException V_E)
    {
      // The exception is reported, then rethrown while the counter shows an outer call; only the
      // outermost level swallows it and returns "". The finally runs after the catch, so the
      // counter still includes this call here.
      AL4_system.Any_exception(V_E);
      if ( AL4_system.Recursion_counter > 1 ) throw;
      return "";
    }
    catch (TooDeepRecursionException V_E)
    {
      AL4_system.Any_exception(V_E);
      if ( AL4_system.Recursion_counter > 1 ) throw;
      return "";
    }
    finally
    {
      // Releases a reference on the generator and on the last field, and undoes the depth
      // increment.
      THIS.hard_link.Ref_dec_hard();
    AL4_system.Recursion_counter--;
      V_F.Ref_dec_hard();
    }
    }
    
    /// <summary>
    /// Appends X_Class's static NoneObj_ and DummyObj_ fields and an init_class_ method that
    /// creates both through New_nofields. That method marks NoneObj_ as the none object and points
    /// its write at DummyObj_, matching the .write pattern used for updates in this file. Overrides
    /// of NONE_base_obj and NONE_obj_instance follow.
    /// </summary>
    public virtual void M_generate_NONE( Ref_obj X_Class )
    {
      string V_maj_name = "";
      
      try
      {
      V_maj_name = ((C_Type)X_Class.Obj).F_Final_name;
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(
        "\r\n" + C_Generator.M_sp(8) + "public static " + V_maj_name + " NoneObj_" + V_maj_name + ";"
       + "\r\n" + C_Generator.M_sp(8) + "public static " + V_maj_name + " DummyObj_" + V_maj_name + ";"
       + "\r\n"
       + "\r\n" + C_Generator.M_sp(8) + "public static void init_class_" + V_maj_name + "()"
       + "\r\n" + C_Generator.M_sp(8) + "{"
       + "\r\n" + C_Generator.M_sp(8) + "    NoneObj_" + V_maj_name + " = (" + V_maj_name + ")" + V_maj_name + ".New_nofields().Obj;"
       + "\r\n" + C_Generator.M_sp(8) + "\t  NoneObj_" + V_maj_name + ".hard_link.Count = -1;"
       + "\r\n" + C_Generator.M_sp(8) + "    NoneObj_" + V_maj_name + ".Is_NONE_object = true;"
       + "\r\n" + C_Generator.M_sp(8) + "    DummyObj_" + V_maj_name + " = (" + V_maj_name + ")" + V_maj_name + ".New_nofields().Obj;"
       + "\r\n" + C_Generator.M_sp(8) + "    NoneObj_" + V_maj_name + ".write = DummyObj_" + V_maj_name + ";"
        );
      // Kind-7 types get no Noneclass_ DO; for other kinds, both objects are given a generated
      // Noneclass_ instance as DO.
      if ( ((C_Type)X_Class.Obj).F_Kind != 7 )
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(
        "\r\n" + C_Generator.M_sp(8) + "    NoneObj_" + V_maj_name + ".DO = new Noneclass_" + V_maj_name + "("
       + "\r\n" + C_Generator.M_sp(8) + "          NoneObj_" + V_maj_name + ");"
       + "\r\n" + C_Generator.M_sp(8) + "    DummyObj_" + V_maj_name + ".DO = new Noneclass_" + V_maj_name + "("
       + "\r\n" + C_Generator.M_sp(8) + "          DummyObj_" + V_maj_name + ");"
        );
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(
        C_Generator.M_sp(8) + "}"
      + "\r\n"
      + "\r\n" + C_Generator.M_sp(8) + "public override AL4_object NONE_base_obj()"
      + "\r\n" + C_Generator.M_sp(8) + "{"
      + "\r\n" + C_Generator.M_sp(8) + "    return "
        );
      // Appends to the last F_o entry, which ends in "return ". The result is "return null;"
      // without a base class, or "return <Base>.NoneObj_<Base>;" otherwise.
      if ( AL4_system.Is_none( ((C_Type)X_Class.Obj).F_Base_ ) )
        ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str( ((C_Generator)THIS.hard_link.Obj).F_o.Count-1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str( ((C_Generator)THIS.hard_link.Obj).F_o.Count-1 ) + "null" );
      else
        ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str( ((C_Generator)THIS.hard_link.Obj).F_o.Count-1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str( ((C_Generator)THIS.hard_link.Obj).F_o.Count-1 ) + ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name + ".NoneObj_" + ((C_Type)((C_Type)X_Class.Obj).F_Base_.Obj).F_Final_name );
      ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str( ((C_Generator)THIS.hard_link.Obj).F_o.Count-1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str( ((C_Generator)THIS.hard_link.Obj).F_o.Count-1 ) + ";" );
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(
        C_Generator.M_sp(8) + "}"
      + "\r\n"
      + "\r\n" + C_Generator.M_sp(8) + "public override Ref_obj NONE_obj_instance()"
      + "\r\n" + C_Generator.M_sp(8) + "{"
      + "\r\n" + C_Generator.M_sp(8) + "    return NoneObj_" + V_maj_name
        + ".hard_link;"
      + "\r\n" + C_Generator.M_sp(8) + "}"
      + "\r\n" ); 
      }
      catch (OutOfMemoryException V_E)
      {
      // Entries already added to F_o stay there when the exception is swallowed at the outermost
      // level.
      AL4_system.Any_exception(V_E);
      if ( AL4_system.Recursion_counter > 1 ) throw;
      }
    }

    /// <summary>
    /// Appends a Noneclass_ subclass of Methods_ whose constructor passes the object to the base
    /// and whose Erase is empty, then a commented-out Init_none stub. The order of the Add calls is
    /// the order of the emitted source.
    /// </summary>
    public virtual void M_generate_Noneclass( Ref_obj X_Class )
    {
      string V_maj_name = "";
      
      try
      {
      V_maj_name = ((C_Type)X_Class.Obj).F_Final_name;
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(
        "\r\n" + C_Generator.M_sp(4)
        + "public class Noneclass_" + V_maj_name + ": Methods_" + V_maj_name + C_Generator.M_sp(4) + "{"
        + "\r\n" + C_Generator.M_sp(4) + "    public Noneclass_" + V_maj_name + "(" + V_maj_name + " obj_this)"
        + "\r\n" + C_Generator.M_sp(4) + "           : base(obj_this)"
        + "\r\n" + C_Generator.M_sp(4) + "    {"
        + "\r\n" + C_Generator.M_sp(4) + "    "
        + "\r\n" + C_Generator.M_sp(4) + "    }"
        + "\r\n" + C_Generator.M_sp(4) + "    public override void Erase() { }"
        + "\r\n" );
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(
        "\r\n" + C_Generator.M_sp(4) + "    //public void Init_none()"
      + "\r\n" + C_Generator.M_sp(4) + "    //{"
      + "\r\n" + C_Generator.M_sp(4) + "    //    Noneclass_" + V_maj_name + " Result = this;"
      + "\r\n" + C_Generator.M_sp(4) + "    //    Result.Is_NONE_object = true;"
        );
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(
        "" + C_Generator.M_sp(4) + "    //}"
       + "\r\n" );

      // Runs between the header and the closing brace, so the overrides land inside the class
      // body.
      THIS.Do.M_generate_noneclass_methods( X_Class );
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add(
        "" + C_Generator.M_sp(4) + "}"
       + "\r\n" );
      }
      catch (OutOfMemoryException V_E)
      {
      AL4_system.Any_exception(V_E);
      if ( AL4_system.Recursion_counter > 1 ) throw;
      }
    }
    
    /// <summary>
    /// Appends an override for each method of X_C; its body returns the result type's none value,
    /// or is empty when there is no result. Skips methods that are none, are named "-", have
    /// modifier 3 set, or are the constructor or destructor.
    /// </summary>
    public virtual void M_generate_noneclass_methods( Ref_obj X_C )
    {    
      // Hard references to the current method and parameter start at the none objects; the finally
      // releases both.
      Ref_obj V_FF = C_Fun.NoneObj_C_Fun.hard_link, V_F = C_Var.NoneObj_C_Var.hard_link;
      
      try
      {
      for ( int FOR_2 = ( ( C_Type)X_C.Obj).F_Method.Count, FOR_1 = 0; FOR_1 < FOR_2; FOR_1++ )
      {
      AL4_object.Object_assign_hard( ref V_FF, ( ( C_Type)X_C.Obj).F_Method.get_obj(FOR_1).Obj );
      if ( --AL4_system.global_activity_counter < 0 ) AL4_system.check_long_operation();
      if ( AL4_system.Is_none( V_FF ) || "-".Equals( ((C_Fun)V_FF.Obj).F_Final_name ) || true == ((C_Fun)V_FF.Obj).F_Modifiers.get_bool(3) || V_FF.Obj == ((C_Type)X_C.Obj).F_Construct.Obj || V_FF.Obj == ((C_Type)X_C.Obj).F_Destruct.Obj )
        continue;
      
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( "" );
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( C_Generator.M_sp(8) + "public override " );
        if ( !AL4_system.Is_none( ((C_Fun)V_FF.Obj).F_Result ) )
          ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(  ((C_Generator)THIS.hard_link.Obj).F_o.Count-1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str( ((C_Generator)THIS.hard_link.Obj).F_o.Count-1 ) + C_Generator.M_type_gen( ((C_Var)((C_Fun)V_FF.Obj).F_Result.Obj).F_Type_, "" ) +  " " );
        else
          ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(  ((C_Generator)THIS.hard_link.Obj).F_o.Count-1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str( ((C_Generator)THIS.hard_link.Obj).F_o.Count-1 ) + "void " );
      ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(  ((C_Generator)THIS.hard_link.Obj).F_o.Count-1, ((C_Generator)THIS.hard_link.Obj).F_o.get_str( ((C_Generator)THIS.hard_link.Obj).F_o.Count-1 ) + ((C_Fun)V_FF.Obj).F_Final_name + "( " );
      
      for ( int FOR_3 = ( ( C_Fun)V_FF.Obj).F_Param.Count, FOR_0 = 0; FOR_0 < FOR_3; FOR_0++ )
      {
      AL4_object.Object_assign_hard( ref V_F, ( ( C_Fun)V_FF.Obj).F_Param.get_obj(FOR_0).Obj );
      if ( --AL4_system.global_activity_counter < 0 ) AL4_system.check_long_operation();
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( C_Generator.M_sp(16) + C_Generator.M_type_gen_A( ((C_Var)V_F.Obj).F_Type_, C_Generator.M_A_if( ((C_Var)V_F.Obj).F_Is_array ) + C_Generator.M_F_if( ((C_Var)V_F.Obj).F_Is_fixed ) + C_Generator.M_W_if( ((C_Var)V_F.Obj).Do.M_Is_weak() ) ) + " " + ((C_Var)V_F.Obj).Do.M_Final_name() + "," );
      }
      // Modifier 13 appends a "ref int" parameter named after the stored parameter.
      if ( true == ((C_Fun)V_FF.Obj).F_Modifiers.get_bool(13) )
        ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( C_Generator.M_sp(8) + "ref int " + ((C_Var)((C_Fun)V_FF.Obj).F_Stored_param.Obj).Do.M_Final_name() + "," );

      ((C_Generator)THIS.hard_link.Obj.write).F_o.set_str(  ((C_Generator)THIS.hard_link.Obj).F_o.Count-1, AL4_system.Substring( ((C_Generator)THIS.hard_link.Obj).F_o.get_str( ((C_Generator)THIS.hard_link.Obj).F_o.Count-1 ), 0, ((C_Generator)THIS.hard_link.Obj).F_o.get_str( ((C_Generator)THIS.hard_link.Obj).F_o.Count-1 ).Length-1-1 ) + ")" );
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( C_Generator.M_sp(8) + "{" );
      if ( !AL4_system.Is_none( ((C_Fun)V_FF.Obj).F_Result ) )
          ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( C_Generator.M_sp(12) + "return " + C_Generator.M_gen_none_val( ((C_Var)((C_Fun)V_FF.Obj).F_Result.Obj).F_Type_ ) + ";" );
      ((C_Generator)THIS.hard_link.Obj.write).F_o.Add( C_Generator.M_sp(8) + "}" );
      }
      }
      catch (OutOfMemoryException V_E)
      {
      AL4_system.Any_exception(V_E);
      if ( AL4_system.Recursion_counter > 1 ) throw;
      }
      finally
      {
      V_FF.Ref_dec_hard();V_F.Ref_dec_hard();
      }
    }
  
  }
}
