/*
 * Reads one function-modifier keyword from the parser and records it in the function's F_Modifiers
 * bit set. Some keywords also take arguments, which are parsed into fields of the function. Then
 * pairs of modifiers that may not be combined are checked. While it runs, the compiler's
 * F_Current_class is temporarily set to the parser's class and is restored in a finally block, so
 * type and function lookups resolve against that class. M_Operators_modifier and
 * M_handle_list_of_dependances are helpers for the OPERATORS and NATIVE argument lists; both stop
 * at the first missing comma. All three methods count down the global activity counter in their
 * loops and treat OutOfMemoryException the same way.
 */
using System;

using AL4;

namespace AL4_project
{
public partial class Methods_C_Fun : Methods_AL4_object
{
	/// <summary>
	/// Each call consumes a single modifier keyword. A function with several modifiers needs
	/// several calls, and the conflict checks at the end see every bit set so far, so a forbidden
	/// pair is reported whichever of the two came first.
	/// </summary>
	public virtual void M_Handle_modifier()
	{
     int Pos = 0;
		string ident = "";
		byte modifier = 0;
		int pow = 0;
		string p = "";
     // Holds the function found by POP, not a class. It starts as the none link, and its hard
     // reference is released in the outer finally.
     Ref_obj class_ = C_Fun.NoneObj_C_Fun.hard_link;
     string i = "";
		bool detected = false;
		int i_14 = 0;
     try
     {
     try
     {
     // Saves the compiler's current class so that the inner finally can put it back. This holds
     // even after the early returns for RESTRICT/IF and for unknown keywords.
     Ref_obj _ref_x_14 = C_Type.NoneObj_C_Type.hard_link;
     AL4.AL4_object.Object_assign_hard(ref _ref_x_14, ((C_Compiler)C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj).F_Current_class.Obj);
     try
     {
      // Lookups further down, including M_Operators_modifier and the POP check against F_Last_fun,
      // read the compiler's current class, so it must point at the class being parsed before
      // anything is scanned.
      AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj.write).F_Current_class, ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).F_Class_.Obj);
      if (((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_End_of_line()) 
      {
       ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Fin();
      }//endif
      // Remembers where the keyword starts, so that RESTRICT/IF can rewind and let
      // M_check_restrictions_syntax read the whole clause itself.
      Pos = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).F_Pos;
      ident = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Ident();
      {
       // Maps the keyword to a case number in two stages: first by its first letter, then by full
       // string comparison. For example, "STORE" goes to 'S', then to switch_cond 14, and then to
       // modifier 13. A keyword that matches nothing leaves the value at -1.
       int switch_cond_274 = -1;
       {
        // A null identifier becomes "\0", and an empty one yields '\0' as its first character;
        // neither matches a case, so both fall to the unknown-modifier error.
        String ident_274=(ident) ?? "\0";
        switch(ident_274.Length>0?ident_274[0]:'\0'){
         case 'R':
         if(ident_274 == ("RECURSIVE"))switch_cond_274=0;else
         if(ident_274 == ("REPLACE"))switch_cond_274=4;else
         if(ident_274 == ("RESTRICT"))switch_cond_274=11;
         break;
         case 'N':
         if(ident_274 == ("NEW"))switch_cond_274=1;else
         if(ident_274 == ("NATIVE"))switch_cond_274=2;
         break;
         case 'S':
         if(ident_274 == ("STATIC"))switch_cond_274=3;else
         if(ident_274 == ("STORE"))switch_cond_274=14;else
         if(ident_274 == ("SETTER"))switch_cond_274=16;
         break;
         case 'D':
         if(ident_274 == ("DEPRECATED"))switch_cond_274=5;else
         if(ident_274 == ("DEBUG"))switch_cond_274=21;
         break;
         case 'A':
         if(ident_274 == ("ABANDONED"))switch_cond_274=6;
         break;
         case 'C':
         if(ident_274 == ("CALLBACK"))switch_cond_274=7;
         break;
         case 'H':
         if(ident_274 == ("HANDLER"))switch_cond_274=8;
         break;
         case 'U':
         if(ident_274 == ("UNCOOKED"))switch_cond_274=9;else
         if(ident_274 == ("UNSUPPORTED"))switch_cond_274=22;
         break;
         case 'P':
         if(ident_274 == ("PUBLIC"))switch_cond_274=10;else
         if(ident_274 == ("PUSH"))switch_cond_274=12;else
         if(ident_274 == ("POP"))switch_cond_274=13;
         break;
         case 'I':
         if(ident_274 == ("IF"))switch_cond_274=11;else
         if(ident_274 == ("INLINE"))switch_cond_274=20;
         break;
         case 'F':
         if(ident_274 == ("FORGET"))switch_cond_274=15;
         break;
         case 'O':
         if(ident_274 == ("OPERATORS"))switch_cond_274=17;
         break;
         case 'W':
         if(ident_274 == ("WAIT"))switch_cond_274=18;
         break;
         case 'T':
         if(ident_274 == ("TRAP"))switch_cond_274=19;
         break;
        }//end switch
       }//end block
       
       // Case numbers and modifier bit numbers are not the same from PUSH onward: PUSH is 11, POP
       // 12, STORE 13, FORGET 14, WAIT 15, SETTER 16, OPERATORS 17, TRAP 18, INLINE 19, DEBUG 20,
       // UNSUPPORTED 21. The later switch and the conflict checks use the bit numbers.
       switch(switch_cond_274)
       {
        case 0: 
         {
         modifier = 0;
         }
        break;//end case block
        case 1: 
         {
         modifier = 1;
         }
        break;//end case block
        case 2: 
         {
         modifier = 2;
         // NATIVE may be followed by an optional parenthesized dependency list; without "("
         // nothing more is read.
         if(((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Symbol("(")) 
         {
          THIS.Do.M_handle_list_of_dependances();
          ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait(")");
         }//endif
         }
        break;//end case block
        case 3: 
         {
         modifier = 3;
         }
        break;//end case block
        case 4: 
         {
         modifier = 4;
         }
        break;//end case block
        case 5: 
         {
         modifier = 5;
         }
        break;//end case block
        case 6: 
         {
         modifier = 6;
         }
        break;//end case block
        case 7: 
         {
         modifier = 7;
         }
        break;//end case block
        case 8: 
         {
         modifier = 8;
         }
        break;//end case block
        case 9: 
         {
         modifier = 9;
         }
        break;//end case block
        case 10: 
         {
         modifier = 10;
         // Warns, but still sets the bit, when M_Is_public already reports the function as public.
         if(THIS.Do.M_Is_public()) 
         {
          ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[6 + C_Fun.First_localize_item]);
         }//endif
         }
        break;//end case block
        // RESTRICT and IF share this case. The parser position is rewound to the keyword, and the
        // method returns before any bit is set or any conflict check runs.
        case 11: 
         {
         ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj.write).F_Pos = (Pos);
         THIS.Do.M_check_restrictions_syntax();
         return;
         }
        // From here on the modifier number is one less than the case number, up to FORGET.
        case 12: 
         {
         modifier = 11;
         }
        break;//end case block
        case 13: 
         {
         modifier = 12;
         }
        break;//end case block
        case 14: 
         {
         modifier = 13;
         }
        break;//end case block
        case 15: 
         {
         modifier = 14;
         }
        break;//end case block
        case 16: 
         {
         modifier = 16;
         // SETTER checks its own bit before it is set and reports an error. The generic duplicate
         // check below then also warns for the same repeat.
         if(((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(modifier)) 
         {
          ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[7 + C_Fun.First_localize_item]);
         }//endif
         }
        break;//end case block
        case 17: 
         {
         modifier = 17;
         }
        break;//end case block
        // WAIT gets bit 15, which falls between FORGET (14) and SETTER (16).
        case 18: 
         {
         modifier = 15;
         }
        break;//end case block
        case 19: 
         {
         modifier = 18;
         }
        break;//end case block
        case 20: 
         {
         modifier = 19;
         }
        break;//end case block
        case 21: 
         {
         modifier = 20;
         }
        break;//end case block
        case 22: 
         {
         modifier = 21;
         }
        break;//end case block
        // An unrecognized keyword is reported together with its text, and the method returns
        // without touching F_Modifiers.
        default: 
         {
         ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[8 + C_Fun.First_localize_item] + ": " + ident);
        return;
         }
       }//end switch
      }//end block
      
      // A repeated modifier only gives a warning, which names the modifier through
      // Names_E_fun_mod. The bit is set again and its arguments are parsed again.
      if(((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(modifier)) 
      {
       ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Warn(AL4.AL4_system.Localize_str[9 + C_Fun.First_localize_item] + " " + C_Fun.Names_E_fun_mod[modifier]);
      }//endif
      ((C_Fun)(THIS.hard_link.Obj.write)).F_Modifiers.set_bool(modifier, true);
      // The second switch works on bit numbers. It parses the arguments that follow a keyword and
      // checks rules that depend on other parts of the function. Modifiers with no case here take
      // no arguments.
      switch(modifier)
      {
       // RECURSIVE calls M_Detect(6) on the class the function belongs to.
       case 0: 
        {
        ((C_Type)THIS.Do.M_Class().Obj).Do.M_Detect(6);
        }
       break;//end case block
       // STATIC is an error when the function has an ancestor. REPLACE, below, is an error when it
       // has none.
       case 3: 
        {
        if(!AL4.AL4_system.Is_none(((C_Fun)(THIS.hard_link.Obj)).F_Ancestor_)) 
        {
         ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[10 + C_Fun.First_localize_item]);
        }//endif
        }
       break;//end case block
       case 4: 
        {
        if(AL4.AL4_system.Is_none(((C_Fun)(THIS.hard_link.Obj)).F_Ancestor_)) 
        {
         ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[11 + C_Fun.First_localize_item]);
        }//endif
        }
       break;//end case block
       // DEPRECATED, ABANDONED and UNSUPPORTED share one syntax, ( 'text' ). The text is stored in
       // F_Deprecate.
       case 5: 
       case 6: 
       case 21: 
        {
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait("(");
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait("'");
        // Pos is reused here to mark where the quoted text starts, just after the opening quote.
        // F_Pos, after M_Skip_to, marks where it ends. The text is cut from the current source
        // line F_Line.
        Pos = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).F_Pos;
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Skip_to("'");
        ((C_Fun)(THIS.hard_link.Obj.write)).F_Deprecate = AL4.AL4_system.Substring(((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).F_Source.get_str(((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).F_Line), Pos, ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).F_Pos - 1);
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait("'");
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait(")");
        // Counts how many of bits 5, 6 and 21 are set. Setting two of them, such as DEPRECATED and
        // then ABANDONED, gives pow = 2 and an error.
        pow = 0;
        if(((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(5)) pow = pow + 1;
        if(((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(6)) pow = pow + 1;
        if(((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(21)) pow = pow + 1;
        if(pow > 1) 
        {
         ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[12 + C_Fun.First_localize_item]);
        }//endif
        }
       break;//end case block
       // POP ( name ) links this function to the PUSH function it names.
       case 12: 
        {
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait("(");
        p = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Ident();
        // M_Find_fun searches the class of this function for the name given in the parentheses.
        AL4.AL4_object.Object_assign_hard(ref class_, ((C_Type)THIS.Do.M_Class().Obj).Do.M_Find_fun(p, true).Obj);
        // The named function must be the last function recorded in the current class; otherwise an
        // error is reported.
        if(((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj).F_Current_class.Obj).F_Last_fun.Obj != class_.Obj) 
        {
         ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[13 + C_Fun.First_localize_item]);
        }//endif
        // Bit 11 is PUSH, so the function that POP names must itself carry the PUSH modifier.
        if(((C_Fun)(class_.Obj)).F_Modifiers.get_bool(11)==false) 
        {
         ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[14 + C_Fun.First_localize_item] + " " + ((C_Fun)(class_.Obj)).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[15 + C_Fun.First_localize_item]);
        }//endif
        // A weak link from the PUSH function back to this POP function, stored in F_Pop_method_.
        AL4.AL4_object.Object_assign_weak(ref ((C_Fun)(class_.Obj.write)).F_Pop_method_, THIS.hard_link.Obj);
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait(")");
        // A POP function must take no parameters. This is checked against the parameters parsed so
        // far.
        if(((C_Fun)(THIS.hard_link.Obj)).F_Param.Count > 0) 
        {
         ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[16 + C_Fun.First_localize_item]);
        }//endif
        }
       break;//end case block
       // STORE ( names [= integer] ) creates one hidden INT parameter variable for the function.
       // Only one STORE is allowed per function.
       case 13: 
        {
        if(!AL4.AL4_system.Is_none(((C_Fun)(THIS.hard_link.Obj)).F_Stored_param)) 
        {
         THIS.Do.M_err(AL4.AL4_system.Localize_str[17 + C_Fun.First_localize_item]);
        }//endif
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait("(");
        // The new variable is held by a hard link in F_Stored_param. Its type and owning function
        // are weak links, and it is marked as both a parameter and a stored parameter before
        // CONSTRUCT is called.
        AL4.AL4_object.Object_assign_hard(ref ((C_Fun)(THIS.hard_link.Obj.write)).F_Stored_param, C_Var.New().Obj);
        ((C_Var)((C_Fun)(THIS.hard_link.Obj)).F_Stored_param.Obj.write).F_Line = (((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).F_Line);
        AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)(THIS.hard_link.Obj)).F_Stored_param.Obj.write).F_Type_, ((C_Compiler)C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj).F_TYPE_INT.Obj);
        AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)(THIS.hard_link.Obj)).F_Stored_param.Obj.write).F_In_fun_, THIS.hard_link.Obj);
        ((C_Var)((C_Fun)(THIS.hard_link.Obj)).F_Stored_param.Obj.write).F_Is_param = (true);
        ((C_Var)((C_Fun)(THIS.hard_link.Obj)).F_Stored_param.Obj.write).F_Is_stored_param = (true);
        ((C_Var)((C_Fun)(THIS.hard_link.Obj)).F_Stored_param.Obj).Do.CONSTRUCT();
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Scan_names(((C_Var)((C_Fun)(THIS.hard_link.Obj)).F_Stored_param.Obj).F_Names, "");
        // Each scanned name must be new among the function's identifiers in F_all_id. A clash is
        // reported, but the name is still added.
        for(int l_5 = ((C_Var)((C_Fun)(THIS.hard_link.Obj)).F_Stored_param.Obj).F_Names.Count, i_5 = 0; i_5 < l_5; i_5++)
        {
         i = ((C_Var)((C_Fun)(THIS.hard_link.Obj)).F_Stored_param.Obj).F_Names.get_str(i_5);
         if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
         if(((C_Fun)(THIS.hard_link.Obj)).F_all_id.Contains(i)) 
         {
          THIS.Do.M_err(AL4.AL4_system.Localize_str[18 + C_Fun.First_localize_item] + ": " + i);
         }//endif
         ((C_Fun)(THIS.hard_link.Obj.write)).F_all_id.Add(i);
        }//endfor
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Check_names(((C_Var)((C_Fun)(THIS.hard_link.Obj)).F_Stored_param.Obj).F_Names);
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Check_reserved(((C_Var)((C_Fun)(THIS.hard_link.Obj)).F_Stored_param.Obj).F_Names);
        // The initial value is optional and is read with M_Integer; without "=" the field
        // F_Stored_initial_value is not assigned here.
        if(((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Symbol("=")) 
        {
         ((C_Fun)(THIS.hard_link.Obj.write)).F_Stored_initial_value = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Integer();
        }//endif
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait(")");
        }
       break;//end case block
       // FORGET is an error for a function that has a result.
       case 14: 
        {
        if(!AL4.AL4_system.Is_none(((C_Fun)(THIS.hard_link.Obj)).F_Result)) 
        {
         THIS.Do.M_err(AL4.AL4_system.Localize_str[19 + C_Fun.First_localize_item]);
        }//endif
        }
       break;//end case block
       // SETTER FOR takes either ".[ ]", which is passed to M_setup_setter as ".", or a plain
       // identifier, which is passed as the name.
       case 16: 
        {
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait("FOR");
        if(((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Symbol(".")) 
        {
         ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait("[");
         ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait("]");
         THIS.Do.M_setup_setter(".");
        }else
        {
         THIS.Do.M_setup_setter(((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Ident());
        }//endif
        }
       break;//end case block
       // OPERATORS reads its own parenthesized list through M_Operators_modifier. This relies on
       // F_Current_class having been set at the top of this method.
       case 17: 
        {
        THIS.Do.M_Operators_modifier();
        }
       break;//end case block
       // TRAP requires a function with no result and at most two parameters. With zero or one
       // parameter no type check is made.
       case 18: 
        {
        if(!AL4.AL4_system.Is_none(((C_Fun)(THIS.hard_link.Obj)).F_Result)) 
        {
         THIS.Do.M_err(AL4.AL4_system.Localize_str[20 + C_Fun.First_localize_item]);
        }else
        if(((C_Fun)(THIS.hard_link.Obj)).F_Param.Count > 2) 
        {
         THIS.Do.M_err(AL4.AL4_system.Localize_str[21 + C_Fun.First_localize_item]);
        }else
        if(((C_Fun)(THIS.hard_link.Obj)).F_Param.Count == 2) 
        {
         // With two parameters, the accepted forms are a first parameter of type name INT with any
         // second parameter, or BOOL followed by INT. For example, (BOOL, INT) passes and (BOOL,
         // BOOL) fails.
         detected = "INT".Equals(((C_Var)((C_Fun)(THIS.hard_link.Obj)).F_Param.get_obj(0).Obj).F_Type_n);
         detected = detected || ("BOOL".Equals(((C_Var)((C_Fun)(THIS.hard_link.Obj)).F_Param.get_obj(0).Obj).F_Type_n) && "INT".Equals(((C_Var)((C_Fun)(THIS.hard_link.Obj)).F_Param.get_obj(1).Obj).F_Type_n));
         // F_Result was already found to be none in the first branch, so this term keeps the value
         // computed just above.
         detected = detected && AL4.AL4_system.Is_none(((C_Fun)(THIS.hard_link.Obj)).F_Result);
         if(detected == false) 
         {
          // The error message names the kinds of both parameters, taken from Names_E_kind_type.
          THIS.Do.M_err(AL4.AL4_system.Localize_str[22 + C_Fun.First_localize_item] + " " + AL4.AL4_system.Localize_str[23 + C_Fun.First_localize_item] + ":(" + C_Type.Names_E_kind_type[((C_Type)((C_Var)((C_Fun)(THIS.hard_link.Obj)).F_Param.get_obj(0).Obj).F_Type_.Obj).F_Kind] + ", " + C_Type.Names_E_kind_type[((C_Type)((C_Var)((C_Fun)(THIS.hard_link.Obj)).F_Param.get_obj(1).Obj).F_Type_.Obj).F_Kind] + ")");
         }//endif
        }//endif
        }
       break;//end case block
       // WAIT ( a, b, ... ) adds each identifier to F_Wait_names_f in order.
       case 15: 
        {
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait("(");
        //block1
        {
         // The loop bound runs from the current position to M_Last() inclusive and caps the number
         // of items read. The list actually ends at the first item that is not followed by a
         // comma.
         int _begin114 = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).F_Pos;
         int _end114 = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Last();
         _end114++;
         for(i_14 = (_begin114); i_14 < (_end114);i_14++)
         {
          if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
          ((C_Fun)(THIS.hard_link.Obj.write)).F_Wait_names_f.Add(((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Ident());
          if(((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Symbol(",")==false) break;
         }//endfor
        }//endblock1
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait(")");
        }
       break;//end case block
       // INLINE may be followed by (TRUE), which sets F_Error_if_not_inlined. Any other content
       // inside the parentheses fails at M_Wait.
       case 19: 
        {
        if(((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Symbol("(")) 
        {
         ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait("TRUE");
         ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait(")");
         ((C_Fun)(THIS.hard_link.Obj.write)).F_Error_if_not_inlined = true;
        }//endif
        }
       break;//end case block
      }//end switch
      // Forbidden pairs, given as bit numbers: NATIVE with RECURSIVE; POP, STORE or FORGET with
      // STATIC; FORGET with REPLACE; STATIC with SETTER; INLINE with RECURSIVE, NATIVE or NEW.
      if(((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(2) && ((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(0)) 
      {
       THIS.Do.M_err(AL4.AL4_system.Localize_str[24 + C_Fun.First_localize_item]);
      }//endif
      if(((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(12) && ((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(3)) 
      {
       ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[25 + C_Fun.First_localize_item]);
      }//endif
      if(((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(13) && ((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(3)) 
      {
       ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[26 + C_Fun.First_localize_item]);
      }//endif
      if(((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(14) && ((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(3)) 
      {
       ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[27 + C_Fun.First_localize_item]);
      }//endif
      if(((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(14) && ((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(4)) 
      {
       ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[28 + C_Fun.First_localize_item]);
      }//endif
      if(((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(3) && ((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(16)) 
      {
       ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[29 + C_Fun.First_localize_item]);
      }//endif
      if(((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(19) && ((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(0)) 
      {
       ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[30 + C_Fun.First_localize_item]);
      }//endif
      if(((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(19) && ((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(2)) 
      {
       ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[31 + C_Fun.First_localize_item]);
      }//endif
      if(((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(19) && ((C_Fun)(THIS.hard_link.Obj)).F_Modifiers.get_bool(1)) 
      {
       ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[32 + C_Fun.First_localize_item]);
      }//endif
     }finally
     {
      // Restores the class saved on entry, so callers keep their own compiler context even if
      // parsing failed or returned early.
      AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj.write).F_Current_class, _ref_x_14.Obj);
     }//endtry
     }catch(OutOfMemoryException exc)
     {
      // An out-of-memory error is passed to Any_exception. It is rethrown only when
      // Recursion_counter is above 1; otherwise the modifier is dropped and the method returns.
      AL4.AL4_system.Any_exception(exc);
      if(AL4.AL4_system.Recursion_counter > 1) throw;
      return;
     }//try
    }finally
    {
     // Releases the hard reference taken when POP looked up its function. When POP was not parsed,
     // it releases the none link set at the start.
     class_.Ref_dec_hard();
    }//endtry
	}
	
	/// <summary>
	/// Parses OPERATORS ( T1, T2, ... ). Each type is resolved against the compiler's current
	/// class, so the caller must set that class first. Each type is appended to
	/// F_Operator_classes_.
	/// </summary>
	public virtual void M_Operators_modifier()
	{
     int Pos = 0;
		string ident = "";
     Ref_obj C_type = C_Type.NoneObj_C_Type.hard_link;
     try
     {
     try
     {
     ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait("(");
     //block1
     {
      // The loop bound runs from the current position to M_Last() inclusive and only limits the
      // count; the list ends at the first missing comma.
      int _begin115 = (((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).F_Pos);
      int _end115 = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Last();
      _end115++;
      for(Pos = (_begin115);Pos < (_end115);Pos++)
      {
       if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
       ident = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Scan_type();
       // C_type keeps a hard reference to the type found last, and the finally block releases it.
       AL4.AL4_object.Object_assign_hard(ref C_type, ((C_Type)((C_Compiler)C_Fun.M_comp(((C_Fun)(THIS.hard_link.Obj)).F_Parse).Obj).F_Current_class.Obj).Do.M_Find_type(ident).Obj);
       // Every listed type must have kind 5. A type with another kind is reported but still added
       // to the list.
       if(((C_Type)C_type.Obj).F_Kind != 5) 
       {
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[33 + C_Fun.First_localize_item]);
       }//endif
       ((C_Fun)(THIS.hard_link.Obj.write)).F_Operator_classes_.Add(C_type);
       // After the loop, ")" must follow the last type.
       if(((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Symbol(",")==false) break;
      }//endfor
     }//endblock1
     ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Wait(")");
     }catch(OutOfMemoryException exc)
     {
      AL4.AL4_system.Any_exception(exc);
      if(AL4.AL4_system.Recursion_counter > 1) throw;
      return;
     }//try
    }finally
    {
     C_type.Ref_dec_hard();
    }//endtry
	}
	
	/// <summary>
	/// Reads the dependency list of NATIVE, after the caller has consumed "(". Each entry is a type
	/// name with an optional ".member" suffix and is stored as text in F_Depends; the caller then
	/// expects ")".
	/// </summary>
	public virtual void M_handle_list_of_dependances()
	{
     int i = 0;
		string ident = "";
     Ref_obj q = C_Type.NoneObj_C_Type.hard_link;
		string p = "";
     try
     {
     try
     {
     //block1
     {
      // Counting starts at 0, so the maximum number of entries is M_Last() + 1.
      int _begin116 = 0;
      int _end116 = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Last();
      _end116++;
      for(i = (_begin116);i < (_end116);i++)
      {
       if((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
       // The end of the line stops the list without an error. Entries already read stay in
       // F_Depends.
       if(((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_End_of_line()) 
       {
        return;
       }//endif
       // Unlike M_Operators_modifier, the type is looked up in the class of this function,
       // M_Class(), not in the compiler's current class.
       ident = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Scan_type();
       AL4.AL4_object.Object_assign_hard(ref q, ((C_Type)THIS.Do.M_Class().Obj).Do.M_Find_type(ident).Obj);
       // A type whose kind is not 5 is reported with its name, but it is still recorded.
       if(((C_Type)q.Obj).F_Kind != 5) 
       {
        ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[34 + C_Fun.First_localize_item] + ": " + ident);
       }//endif
       // A member name after a dot is joined to the type name: "T" followed by ".m" is stored as
       // "T.m".
       if(((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Symbol(".")) 
       {
        p = ((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Ident();
        ident = ident + "." + p;
       }//endif
       ((C_Fun)(THIS.hard_link.Obj.write)).F_Depends.Add(ident);
       // A missing comma ends the list after the current entry.
       if(((C_Parser)((C_Fun)(THIS.hard_link.Obj)).F_Parse.Obj).Do.M_Symbol(",")==false) break;
      }//endfor
     }//endblock1
     }catch(OutOfMemoryException exc)
     {
      AL4.AL4_system.Any_exception(exc);
      if(AL4.AL4_system.Recursion_counter > 1) throw;
      return;
     }//try
    }finally
    {
     // Releases the hard reference to the type found last, or the initial none link when no entry
     // was read.
     q.Ref_dec_hard();
    }//endtry
	}
}//endclass

}//endnamespace
