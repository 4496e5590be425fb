/*
 * Holds the compile-time behaviour of a variable record (C_Var). Most methods read the variable
 * through THIS.hard_link.Obj and change it through the .write accessor of the same link. Some
 * derived values are computed on first request and cached in the record: the lowered names, the
 * dotted whole name and the size value. M_Parse finds the parser through the enclosing type or
 * function, and M_comp reaches the compiler through that parser, so most other methods depend on
 * the F_In_type_ and F_In_fun_ links. M_Handle_modifier records modifier bits and trap names while
 * parsing. M_Provide_traps later resolves those names into read, write or add trap functions.
 * While it does so, it temporarily switches the compiler's current class and function and the
 * parser's line.
 */
using AL4;
using System;
namespace AL4_project
{
  /// <summary>
  /// Wrapper whose methods act on one C_Var that is stored in the inherited This_obj.
  /// </summary>
  public class Methods_C_Var:AL4.Methods_AL4_object
  {
    public C_Var THIS
    {
      // The cast runs on every access, so it throws InvalidCastException if This_obj holds an
      // object that is not a C_Var.
      get {return (C_Var)This_obj;}
    }
    public Methods_C_Var (C_Var obj_this):base()
    {
      This_obj=obj_this;
    }
    public Methods_C_Var ()
    {
    }
/***  txt "**** Methods"*/
	///<summary>
	///Precomputed values to speed-up later operations
	///CHANGES: NEW_object</summary>
	public virtual void M_Provide_names_lowered ()
	{
	string V_L="";
	// Only OutOfMemoryException is caught; it is reported through Any_exception and rethrown only
	// when Recursion_counter exceeds 1, otherwise the lowered list may be left partly filled.
	try
	{
		// A non-empty lowered list counts as already built, so names added to F_Names later are
		// never lowered; an empty F_Names leaves the list empty and the loop simply runs zero
		// times again next call.
		if (((C_Var)THIS.hard_link.Obj).F_Names_low.Count>0)
			return;
		for (int X_End=((C_Var)THIS.hard_link.Obj).F_Names.Count, X_1=0;X_1<X_End;X_1++)
		{
			V_L=((C_Var)THIS.hard_link.Obj).F_Names.get_str(X_1);
			// Decrements the shared activity counter once per name and calls check_long_operation
			// after it has gone below zero.
			if ((AL4.AL4_system.global_activity_counter--)<0)
				AL4.AL4_system.check_long_operation ();
			((C_Var)THIS.hard_link.Obj.write).F_Names_low.Add(C_String_functions.M_Lower(V_L));
		}
	}
	catch (OutOfMemoryException e){AL4_system.Any_exception(e);if (AL4_system.Recursion_counter>1)throw;}
	}

	///<summary>
	///Compute the full symbol name with dots</summary>
	///
	///<returns>"" if error</returns>
	///
	///<remarks>
	///"$&lt;init field&gt;" comes from class init fields and "$" could be used to access the field</remarks>
	public virtual string M_Whole_name ()
	{
	string Result="";
		// An empty cached value means "not yet computed", so a name for which M_Whole_name_of
		// returns "" is recomputed on every call.
		if ((((C_Var)THIS.hard_link.Obj).F_whole_name).Equals("")==false)
		{
			Result=((C_Var)THIS.hard_link.Obj).F_whole_name;
			return(Result);
		}
		((C_Var)THIS.hard_link.Obj.write).F_whole_name=C_Text_parser.M_Whole_name_of(((C_Var)THIS.hard_link.Obj).F_Names);
		Result=((C_Var)THIS.hard_link.Obj).F_whole_name;
		return(Result);
	}

	/// <summary>
	/// Gives each constructed variable the next number from the compiler's F_Total_var: with the
	/// counter at 41 the variable gets 41 and the counter becomes 42. The compiler is reached
	/// through M_Parse, so the type and function links decide which counter is used.
	/// </summary>
	public override void CONSTRUCT ()
	{
	base.CONSTRUCT ();
		((C_Var)THIS.hard_link.Obj.write).F_Total_i=((C_Compiler)THIS.Do.M_comp().Obj).F_Total_var;
		((C_Compiler)THIS.Do.M_comp().Obj.write).F_Total_var=((C_Compiler)THIS.Do.M_comp().Obj).F_Total_var+1;
		// Variables created while their owning function has F_Compiling_like set are flagged with
		// F_From_LIKE.
		if (false==AL4_system.Is_none(((C_Var)THIS.hard_link.Obj).F_In_fun_) && 
			((C_Fun)((C_Var)THIS.hard_link.Obj).F_In_fun_.Obj).F_Compiling_like)
		{
			((C_Var)THIS.hard_link.Obj.write).F_From_LIKE=true;
		}
	}

	///<summary>
	///Easy access</summary>
	public virtual AL4.Ref_obj M_Parse ()
	{
	// The parser comes from the enclosing type when its kind is 5, from that type's F_In_class_
	// when its kind is 7, and from the owning function otherwise; the None start value is replaced
	// in every branch.
	AL4.Ref_obj Result=C_Parser.NoneObj_C_Parser.hard_link;
		if (((C_Type)((C_Var)THIS.hard_link.Obj).F_In_type_.Obj).F_Kind==5)
		{
			AL4_object.Object_assign_hard(ref Result, ((C_Type)((C_Var)THIS.hard_link.Obj).F_In_type_.Obj).F_Parse.Obj);
		}
		else
		{
		if (((C_Type)((C_Var)THIS.hard_link.Obj).F_In_type_.Obj).F_Kind==7)
		{
			AL4_object.Object_assign_hard(ref Result, ((C_Type)((C_Type)((C_Var)THIS.hard_link.Obj).F_In_type_.Obj).F_In_class_.Obj).F_Parse.Obj);
		}
		else
		{
			AL4_object.Object_assign_hard(ref Result, ((C_Fun)((C_Var)THIS.hard_link.Obj).F_In_fun_.Obj).F_Parse.Obj);
		}
		}
		return(Result);
	}

	///<summary>
	///Easy access</summary>
	public virtual AL4.Ref_obj M_comp ()
	{
	AL4.Ref_obj Result=C_Compiler.NoneObj_C_Compiler.hard_link;
		// The parser's F_Compiler_ link goes through As_obj with the None compiler as its fallback
		// argument.
		AL4_object.Object_assign_hard(ref Result, AL4_system.As_obj(((C_Parser)THIS.Do.M_Parse().Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj);
		return(Result);
	}

	///<summary>
	///TRUE if public</summary>
	public virtual bool M_Is_pub ()
	{
	bool Result=false;
		// Public when upper-casing leaves the first symbol of the first name unchanged: "Count"
		// gives "C" against "C" (true), "count" gives "C" against "c" (false); a leading digit or
		// "_" also counts as public.
		Result=AL4_system.Single_symbol(C_String_functions.M_Upper(((C_Var)THIS.hard_link.Obj).F_Names.get_str(0)), 0).Equals(AL4_system.Single_symbol(((C_Var)THIS.hard_link.Obj).F_Names.get_str(0), 0));
		return(Result);
	}

	///<summary>
	///TRUE if weak*variable</summary>
	public virtual bool M_Is_weak ()
	{
	bool Result=false;
		// Weak when the first name ends in "_", e.g. "buffer_" is weak and "buffer" is not.
		Result="_".Equals(AL4_system.Single_symbol(((C_Var)THIS.hard_link.Obj).F_Names.get_str(0), ((C_Var)THIS.hard_link.Obj).F_Names.get_str(0).Length-1));
		return(Result);
	}

	///<summary>
	///Verify if there is a size defined by integer or constant or type with class type size</summary>
	///
	///<returns>size if any specified, 0 if none.</returns>
	public virtual int M_Provide_size_value ()
	{
	int Result=0;
		// Zero marks "not computed", so a size that computes to 0 is not cached and is calculated
		// again on the next call.
		if (((C_Var)THIS.hard_link.Obj).F_Size_value==0)
		{
			((C_Var)THIS.hard_link.Obj.write).F_Size_value=THIS.Do.M_calculate_size_value(((C_Var)THIS.hard_link.Obj).F_Size_n);
		}
		Result=((C_Var)THIS.hard_link.Obj).F_Size_value;
		return(Result);
	}

	///<summary>
	///A block or integer value is expeceted, otherwise error</summary>
	public virtual int M_calculate_size_value (string X_S)
	{
	int Result=0;
	AL4.Ref_obj V_T=C_Type.NoneObj_C_Type.hard_link;
	AL4.Ref_obj V_Typ=C_Type.NoneObj_C_Type.hard_link;
	try
	{
		// Text starting with "{" names a type, and the size is that type's item count: "{Colors}"
		// naming a kind-4 type with 3 items gives 3.
		if ("{".Equals(AL4_system.Single_symbol(X_S, 0))) //{class_name}
		{
			AL4_object.Object_assign_hard(ref V_T, C_Type.NoneObj_C_Type.hard_link.Obj);
			AL4_object.Object_assign_hard(ref V_T, ((C_Var)THIS.hard_link.Obj).F_In_type_.Obj); //var type or function type
			// For a kind-7 type the lookup starts from its F_In_class_ instead.
			if (((C_Type)V_T.Obj).F_Kind==7)
				AL4_object.Object_assign_hard(ref V_T, ((C_Type)V_T.Obj).F_In_class_.Obj);
			AL4_object.Object_assign_hard(ref V_Typ, ((C_Type)V_T.Obj).Do.M_Find_type(X_S).Obj);
			// The missing-type and wrong-kind cases use consecutive localized messages, each
			// followed by the size text X_S.
			if (AL4_system.Is_none(V_Typ))
			{
				((C_Parser)((C_Type)V_T.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[C_Var.First_localize_item]+": "+X_S);
			}
			if (((C_Type)V_Typ.Obj).F_Kind!=4)
			{
				((C_Parser)((C_Type)V_T.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[1+C_Var.First_localize_item]+": "+X_S);
			}
			Result=((C_Type)V_Typ.Obj).F_Items.Count;
			return(Result);
		}
		//INTEGER expected
		Result=C_Fun.M_ToInt(X_S);
		// Plain integer text such as "8" yields 8; zero or below is reported through the enclosing
		// class's parser, and the value is still returned.
		if (Result<=0)
		{
			AL4_object.Object_assign_hard(ref V_T, ((C_Var)THIS.hard_link.Obj).F_In_type_.Obj);
			if (((C_Type)V_T.Obj).F_Kind==7)
				AL4_object.Object_assign_hard(ref V_T, ((C_Type)V_T.Obj).F_In_class_.Obj);
			((C_Parser)((C_Type)V_T.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[2+C_Var.First_localize_item]);
		}
		return(Result);
	}
	finally
	{
		// Runs on both the brace return and the integer return, releasing the hard references
		// taken on the two type locals.
		V_T.Ref_dec_hard();
		V_Typ.Ref_dec_hard();
	}
	}

	///<summary>
	///Only if needed, becasue the possible duplications must be solved</summary>
	public virtual string M_Final_name ()
	{
	string Result="";
		// Returns whatever M_Set_final_name last stored; nothing here derives the name.
		Result=((C_Var)THIS.hard_link.Obj).F_fFinal_name;
		return(Result);
	}

	public virtual void M_Set_final_name (string X_New)
	{
		((C_Var)THIS.hard_link.Obj.write).F_fFinal_name=X_New;
	}

	/// <summary>
	/// Reads one identifier and matches it case-insensitively; each known word selects the
	/// F_Modifier bit to set (READ and READONLY select bit 0), and an unknown word is reported to
	/// the compiler and returns before any bit is set.
	/// </summary>
	public virtual void M_Handle_modifier ()
	{
	string V_Word="";
	byte V_No=0;
	string V_Only="";
	int V_Start_pos=0;
	try
	{
		V_Word=C_String_functions.M_Upper(((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Ident());
switch (V_Word) {
case "INIT":
case "INITIALIZY":
	V_No=1;
break;
case "READ":
case "READONLY":
	V_No=0;
break;
case "TRAP":
	V_No=2;
break;
case "CLAMP":
	V_No=3;
break;
case "DEPRECATED":
	V_No=5;
break;
case "DEBUG":
	V_No=4;
break;
case "ABANDONED":
	V_No=6;
break;
default:
	((C_Compiler)THIS.Do.M_comp().Obj).Do.M_Error("Unknown variable modifier: "+V_Word);
	return;
}
		((C_Var)THIS.hard_link.Obj.write).F_Modifier.set_bool(V_No, true);
		// TRAP, DEPRECATED and ABANDONED (bits 2, 5 and 6) need an enclosing type; only the
		// presence of the link is tested here.
		if (AL4_system.ArrayContains(new byte[]{2, 5, 6}, V_No) && 
			AL4_system.Is_none(((C_Var)THIS.hard_link.Obj).F_In_type_))
		{
			((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(V_Word+" "+AL4_system.Localize_str[C_Var.First_localize_item+3]);
		}
		//Can't check the type here, because class variable declaration might precede the class declaration
switch (V_No) {
// TRAP takes one or two function names in parentheses; they accumulate in F_Trap_fun across
// repeated TRAP modifiers and are resolved later by M_Provide_traps.
case 2:
		((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Wait("(");
		V_Word=((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Ident();
		((C_Var)THIS.hard_link.Obj.write).F_Trap_fun.Add(V_Word);
		if (((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Symbol(","))
		{
			V_Word=((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Ident();
			((C_Var)THIS.hard_link.Obj.write).F_Trap_fun.Add(V_Word);
		}
		((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Wait(")");
break;
case 3:
		// CLAMP is accepted only on a variable already marked F_Is_fixed.
		if (((C_Var)THIS.hard_link.Obj).F_Is_fixed==false)
		{
			((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4_system.Localize_str[C_Var.First_localize_item+4]);
		}
break;
case 5:
case 6:
		((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Wait("(");
		((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Wait("'");
		// The message starts just after the opening quote. After skipping to the closing quote, it
		// is cut from the source line the parser is then on, ending at F_Pos-1, and stored in
		// F_Deprecate for both DEPRECATED and ABANDONED.
		V_Start_pos=((C_Parser)THIS.Do.M_Parse().Obj).F_Pos;
		((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Skip_to("'");
		((C_Var)THIS.hard_link.Obj.write).F_Deprecate=AL4_system.Substring(((C_Parser)THIS.Do.M_Parse().Obj).F_Source.get_str(((C_Parser)THIS.Do.M_Parse().Obj).F_Line), V_Start_pos, ((C_Parser)THIS.Do.M_Parse().Obj).F_Pos-1);
		((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Wait("'");
		((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Wait(")");
		// Bits accumulate, so the conflict between ABANDONED and DEPRECATED is caught when the
		// second of the two is parsed.
		if (((C_Var)THIS.hard_link.Obj).F_Modifier.get_bool(6) && ((C_Var)THIS.hard_link.Obj).F_Modifier.get_bool(5))
		{
			((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4_system.Localize_str[C_Var.First_localize_item+5]);
		}
break;
default:
break;
}
	}
	catch (OutOfMemoryException e){AL4_system.Any_exception(e);if (AL4_system.Recursion_counter>1)throw;}
	}

	/// <summary>
	/// Turns each trap name into a function of the owning class and files it as a read, write or
	/// add trap by its signature. It returns early when there are no names, or when any trap link
	/// is already set, so it normally resolves a variable once.
	/// </summary>
	public virtual void M_Provide_traps ()
	{
	AL4.Ref_obj V_Class=C_Type.NoneObj_C_Type.hard_link;
	string V_T="";
	AL4.Ref_obj V_Trp=C_Fun.NoneObj_C_Fun.hard_link;
	AL4.Ref_obj V_Chosen=C_Fun.NoneObj_C_Fun.hard_link;
	AL4.Ref_obj V_Read=C_Fun.NoneObj_C_Fun.hard_link;
	AL4.Ref_obj V_Write=C_Fun.NoneObj_C_Fun.hard_link;
	AL4.Ref_obj V_Add=C_Fun.NoneObj_C_Fun.hard_link;
	try
	{
		if (((C_Var)THIS.hard_link.Obj).F_Trap_fun.Count==0)
			return;
		//Provide only if needed
		if (false==AL4_system.Is_none(((C_Var)THIS.hard_link.Obj).F_Trap_read_) || 
			false==AL4_system.Is_none(((C_Var)THIS.hard_link.Obj).F_Trap_write_) || 
			false==AL4_system.Is_none(((C_Var)THIS.hard_link.Obj).F_Trap_add_))
			return;
		// The compiler's current class and the parser's line are switched to the variable's type
		// and declaration line so errors point at the declaration; nested finally blocks restore
		// them even when an error throws.
		AL4.Ref_obj X_Store_current_class=C_Type.NoneObj_C_Type.hard_link;
		AL4_object.Object_assign_hard(ref X_Store_current_class, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
		try
		{
		AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, ((C_Var)THIS.hard_link.Obj).F_In_type_.Obj);
		int X_Store_pos=((C_Parser)THIS.Do.M_Parse().Obj).F_Line;
		try
		{
			((C_Parser)THIS.Do.M_Parse().Obj.write).F_Line=((C_Var)THIS.hard_link.Obj).F_Line;
		AL4_object.Object_assign_hard(ref V_Class, ((C_Var)THIS.hard_link.Obj).F_In_type_.Obj);
		if (((C_Type)V_Class.Obj).F_Kind==7)
			AL4_object.Object_assign_hard(ref V_Class, ((C_Type)V_Class.Obj).F_In_class_.Obj);
		for (int X_End=((C_Var)THIS.hard_link.Obj).F_Trap_fun.Count, X_1=0;X_1<X_End;X_1++)
		{
			V_T=((C_Var)THIS.hard_link.Obj).F_Trap_fun.get_str(X_1);
			if ((AL4.AL4_system.global_activity_counter--)<0)
				AL4.AL4_system.check_long_operation ();
			AL4.Ref_obj X_Store_current_fun=C_Fun.NoneObj_C_Fun.hard_link;
			AL4_object.Object_assign_hard(ref X_Store_current_fun, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_fun.Obj);
			try
			{
				// F_Current_fun is None during the function lookup and is restored right after,
				// even if the lookup throws.
				AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
				AL4_object.Object_assign_hard(ref V_Trp, ((C_Type)V_Class.Obj).Do.M_Find_fun(V_T, false).Obj);
				// A found trap function must have modifier bit 18 set.
				if (((C_Fun)V_Trp.Obj).F_Modifiers.get_bool(18)==false)
				{
					((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4_system.Localize_str[C_Var.First_localize_item+6]);
				}
			}
			finally
			{
				AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_fun, X_Store_current_fun.Obj);
			}
			AL4.Ref_obj X_Store_current_class2=C_Type.NoneObj_C_Type.hard_link;
			AL4_object.Object_assign_hard(ref X_Store_current_class2, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
			try
			{
				AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, V_Class.Obj);
			int X_Store_line2=((C_Parser)THIS.Do.M_Parse().Obj).F_Line;
			try
			{
				((C_Parser)THIS.Do.M_Parse().Obj.write).F_Line=((C_Var)THIS.hard_link.Obj).F_Line;
			// The function must belong to the same class as the variable, comparing objects by
			// identity, and must not have modifier bit 3 set.
			if (((C_Fun)V_Trp.Obj).Do.M_Class().Obj!=V_Class.Obj)
			{
				((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4_system.Localize_str[C_Var.First_localize_item+7]);
			}
			if (((C_Fun)V_Trp.Obj).F_Modifiers.get_bool(3))
			{
				((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4_system.Localize_str[C_Var.First_localize_item+8]);
			}
			// First match wins. For an array, one parameter of kind 1 means read; a kind-1
			// parameter plus one of the variable's own type means write; a kind-0 parameter plus a
			// kind-1 one means add. For a non-array, no parameters means read and one parameter of
			// the variable's type means write. Types are compared as objects.
			AL4_object.Object_assign_hard(ref V_Read, C_Fun.NoneObj_C_Fun.hard_link.Obj);
			AL4_object.Object_assign_hard(ref V_Write, C_Fun.NoneObj_C_Fun.hard_link.Obj);
			AL4_object.Object_assign_hard(ref V_Add, C_Fun.NoneObj_C_Fun.hard_link.Obj);
			if (((C_Var)THIS.hard_link.Obj).F_Is_array && ((C_Fun)V_Trp.Obj).F_Param.Count==1 && ((C_Type)((C_Var)((C_Fun)V_Trp.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj).F_Kind==1)
			{
				AL4_object.Object_assign_hard(ref V_Read, V_Trp.Obj);
			}
			else
			{
			if (((C_Var)THIS.hard_link.Obj).F_Is_array && ((C_Fun)V_Trp.Obj).F_Param.Count==2 && ((C_Type)((C_Var)((C_Fun)V_Trp.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj).F_Kind==1 && ((C_Var)((C_Fun)V_Trp.Obj).F_Param.get_obj(1).Obj).F_Type_.Obj==((C_Var)THIS.hard_link.Obj).F_Type_.Obj)
			{
				AL4_object.Object_assign_hard(ref V_Write, V_Trp.Obj);
			}
			else
			{
			if (((C_Var)THIS.hard_link.Obj).F_Is_array==false && ((C_Fun)V_Trp.Obj).F_Param.Count==0)
			{
				AL4_object.Object_assign_hard(ref V_Read, V_Trp.Obj);
			}
			else
			{
			if (((C_Var)THIS.hard_link.Obj).F_Is_array==false && ((C_Fun)V_Trp.Obj).F_Param.Count==1 && ((C_Var)((C_Fun)V_Trp.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj==((C_Var)THIS.hard_link.Obj).F_Type_.Obj)
			{
				AL4_object.Object_assign_hard(ref V_Write, V_Trp.Obj);
			}
			else
			{
			if (((C_Var)THIS.hard_link.Obj).F_Is_array && ((C_Fun)V_Trp.Obj).F_Param.Count==2 && ((C_Type)((C_Var)((C_Fun)V_Trp.Obj).F_Param.get_obj(0).Obj).F_Type_.Obj).F_Kind==0 && ((C_Type)((C_Var)((C_Fun)V_Trp.Obj).F_Param.get_obj(1).Obj).F_Type_.Obj).F_Kind==1)
			{
				AL4_object.Object_assign_hard(ref V_Add, V_Trp.Obj);
			}
			}
			}
			}
			}
			// A signature that fits none of the five patterns gets a different message for arrays
			// and for plain variables.
			if (AL4_system.Is_none(V_Write) && AL4_system.Is_none(V_Add) && AL4_system.Is_none(V_Read))
			{
				if (((C_Var)THIS.hard_link.Obj).F_Is_array)
				{
					((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4_system.Localize_str[C_Var.First_localize_item+9]);
				}
				else
				{
					((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4_system.Localize_str[C_Var.First_localize_item+10]);
				}
			}
			// A second function landing in a slot that is already filled is reported with the
			// variable's first name and then replaces the previous link; the links are weak, while
			// V_Chosen holds a hard reference for the checks below.
			if (AL4_system.Is_none(V_Read)==false)
			{
				if (false==AL4_system.Is_none(((C_Var)THIS.hard_link.Obj).F_Trap_read_))
				{
					((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4_system.Localize_str[C_Var.First_localize_item+11]+" "+((C_Var)THIS.hard_link.Obj).F_Names.get_str(0));
				}
				AL4_object.Object_assign_weak(ref ((C_Var)THIS.hard_link.Obj.write).F_Trap_read_, V_Read.Obj);
				// In debugging mode the chosen trap's usage count is raised by one.
				if (((C_Compiler)THIS.Do.M_comp().Obj).F_Debugging)
				{
					((C_Fun)((C_Var)THIS.hard_link.Obj).F_Trap_read_.Obj.write).F_Usage_count=((C_Fun)((C_Var)THIS.hard_link.Obj).F_Trap_read_.Obj).F_Usage_count+1;
				}
				AL4_object.Object_assign_hard(ref V_Chosen, V_Read.Obj);
			}
			else
			{
			if (AL4_system.Is_none(V_Write)==false)
			{
				if (false==AL4_system.Is_none(((C_Var)THIS.hard_link.Obj).F_Trap_write_))
				{
					((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4_system.Localize_str[C_Var.First_localize_item+12]+" "+((C_Var)THIS.hard_link.Obj).F_Names.get_str(0));
				}
				AL4_object.Object_assign_weak(ref ((C_Var)THIS.hard_link.Obj.write).F_Trap_write_, V_Write.Obj);
				if (((C_Compiler)THIS.Do.M_comp().Obj).F_Debugging)
				{
					((C_Fun)((C_Var)THIS.hard_link.Obj).F_Trap_write_.Obj.write).F_Usage_count=((C_Fun)((C_Var)THIS.hard_link.Obj).F_Trap_write_.Obj).F_Usage_count+1;
				}
				AL4_object.Object_assign_hard(ref V_Chosen, V_Write.Obj);
			}
			else
			{
			if (AL4_system.Is_none(V_Add)==false)
			{
				if (false==AL4_system.Is_none(((C_Var)THIS.hard_link.Obj).F_Trap_add_))
				{
					((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4_system.Localize_str[C_Var.First_localize_item+13]+" "+((C_Var)THIS.hard_link.Obj).F_Names.get_str(0));
				}
				AL4_object.Object_assign_weak(ref ((C_Var)THIS.hard_link.Obj.write).F_Trap_add_, V_Add.Obj);
				if (((C_Compiler)THIS.Do.M_comp().Obj).F_Debugging)
				{
					((C_Fun)((C_Var)THIS.hard_link.Obj).F_Trap_add_.Obj.write).F_Usage_count=((C_Fun)((C_Var)THIS.hard_link.Obj).F_Trap_add_.Obj).F_Usage_count+1;
				}
				AL4_object.Object_assign_hard(ref V_Chosen, V_Add.Obj);
			}
			}
			}
			// A function may trap only one variable: if its F_Trap_field already points at another
			// variable an error is reported, and then it is linked to this one.
			if (((C_Fun)V_Chosen.Obj).F_Trap_field.Obj!=THIS.hard_link.Obj && AL4_system.Is_none(((C_Fun)V_Chosen.Obj).F_Trap_field)==false)
			{
				((C_Parser)THIS.Do.M_Parse().Obj).Do.M_Err(AL4_system.Localize_str[C_Var.First_localize_item+14]);
			}
			AL4_object.Object_assign_hard(ref ((C_Fun)V_Chosen.Obj.write).F_Trap_field, THIS.hard_link.Obj);
			}
			finally
			{
				((C_Parser)THIS.Do.M_Parse().Obj.write).F_Line=X_Store_line2;
			}
			}
			finally
			{
				AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, X_Store_current_class2.Obj);
			}
		}
		}
		finally
		{
			((C_Parser)THIS.Do.M_Parse().Obj.write).F_Line=X_Store_pos;
		}
		}
		finally
		{
			AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, X_Store_current_class.Obj);
		}
	}
	finally
	{
		// Releases the hard references taken on the local function and class links, whichever way
		// the method leaves.
		V_Class.Ref_dec_hard();
		V_Trp.Ref_dec_hard();
		V_Read.Ref_dec_hard();
		V_Write.Ref_dec_hard();
		V_Add.Ref_dec_hard();
		V_Chosen.Ref_dec_hard();
	}
	}

  /// <summary>
  /// The empty try makes the cleanup a finally block. It clears the name, trap and usage lists and
  /// resets each link field to its type's None object, and only then calls base.DESTRUCT.
  /// </summary>
  public override void DESTRUCT ()
  {
    try
    {
    }
    finally               
    {
        THIS.F_Names.Clear();
        THIS.F_Names_low.Clear();
        AL4_object.Object_assign_weak(ref THIS.F_In_type_, C_Type.NoneObj_C_Type);
        AL4_object.Object_assign_weak(ref THIS.F_In_fun_, C_Fun.NoneObj_C_Fun);
        AL4_object.Object_assign_weak(ref THIS.F_For_, C_For.NoneObj_C_For);
        AL4_object.Object_assign_weak(ref THIS.F_Setter_method_, C_Fun.NoneObj_C_Fun);
        AL4_object.Object_assign_weak(ref THIS.F_Redirect_, C_Var.NoneObj_C_Var);
        AL4_object.Object_assign_weak(ref THIS.F_First_st_, C_Statement.NoneObj_C_Statement);
        AL4_object.Object_assign_weak(ref THIS.F_Replace_to_, C_Var.NoneObj_C_Var);
        AL4_object.Object_assign_weak(ref THIS.F_Corresponding_, C_Var.NoneObj_C_Var);
        AL4_object.Object_assign_weak(ref THIS.F_Trap_read_, C_Fun.NoneObj_C_Fun);
        AL4_object.Object_assign_weak(ref THIS.F_Trap_write_, C_Fun.NoneObj_C_Fun);
        AL4_object.Object_assign_weak(ref THIS.F_Trap_add_, C_Fun.NoneObj_C_Fun);
        THIS.F_Trap_fun.Clear();
        AL4_object.Object_assign_weak(ref THIS.F_Type_, C_Type.NoneObj_C_Type);
        AL4_object.Object_assign_weak(ref THIS.F_Size_type_, C_Type.NoneObj_C_Type);
        THIS.F_Passed_to_other_.Clear();
        THIS.F_Passed_as_param.Clear();
        AL4_object.Object_assign_weak(ref THIS.F_Initial_, C_Expr.NoneObj_C_Expr);
        THIS.F_Items_.Clear();
        AL4_object.Object_assign_weak(ref THIS.F_Function_param_, C_Fun.NoneObj_C_Fun);
        base.DESTRUCT();
    }
  }
  }
}
