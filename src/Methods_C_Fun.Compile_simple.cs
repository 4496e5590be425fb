/*
 * Compiles one simple statement of a function body and appends the resulting statement objects to
 * the block passed in. It reads a leading identifier, or the ".." marker, from the function's
 * parser and resolves it in order: as a base call, a listed system function, a variable, a
 * function of the current class, or else a new local variable declaration. A function call becomes
 * an assignment statement with only a source, sometimes followed by assignments that reset
 * "_cache_" fields. Other operands are built into an expression, extended by M_Chain_operations,
 * and then closed either as a standalone statement, with trap calls and checks keyed on the
 * operation code, or through M_Compile_assign. Parser position, F_Fix_last_dest, F_Left_side and
 * the function's last destination are shared state: the first three are saved and restored in
 * finally blocks, and every hard-referenced local is released in the outer finally.
 */
using AL4;
namespace AL4_project
{
   public partial class
   Methods_C_Fun
      :Methods_AL4_object
   {
      /// <summary>
      /// X_Block is only appended to or inserted into, so statements come out in source order.
      /// Several branches return early once their statements are added. Problems are reported
      /// through the parser's M_Err or THIS.Do.M_err, and the code after those calls keeps going.
      /// </summary>
      public virtual void M_compile_simple(ArrayObjHard X_Block)
      {
         // Every Ref_obj local starts as its type's none object, so the outer finally can call
         // Ref_dec_hard on each of them whether or not the branch that uses it ran.
         Ref_obj compiler = C_Compiler.NoneObj_C_Compiler.hard_link;
         // Records the parser position before the identifier. It is the start point for parsing a
         // system function call and the position an error is reported at when a static function
         // calls a non-static one.
         int start_pos = 0;
         string ident = "";
         // Set when the statement starts with ".." or when ".." follows the first operand. While
         // it is true, the tail does not overwrite the function's last destination.
         bool uses_last_dest = false;
         string lookup_name = "";
         Ref_obj fun = C_Fun.NoneObj_C_Fun.hard_link;
         Ref_obj expr = C_Expr.NoneObj_C_Expr.hard_link;
         Ref_obj sys_expr = C_Expr.NoneObj_C_Expr.hard_link;
         Ref_obj sys_assign = C_Assign.NoneObj_C_Assign.hard_link;
         Ref_obj variable = C_Var.NoneObj_C_Var.hard_link;
         // Stays 0 on a case-insensitive parser and becomes 4 on a case-sensitive one. It is
         // always combined with 8 in the function search, so the flags are 12 or 8.
         int search_flags = 0;
         string message = "";
         string caller_name = "";
         // True when a call result is followed by "<<". In that case no call statement is built
         // here, and the call expression goes on to the shared tail instead.
         bool result_shifted = false;
         Ref_obj assign = C_Assign.NoneObj_C_Assign.hard_link;
         Ref_obj field = C_Var.NoneObj_C_Var.hard_link;
         Ref_obj cache_assign = C_Assign.NoneObj_C_Assign.hard_link;
         string type_name = "";
         string details = "";
         Ref_obj this_expr = C_Expr.NoneObj_C_Expr.hard_link;
         Ref_obj trap_this = C_Expr.NoneObj_C_Expr.hard_link;
         Ref_obj true_expr = C_Expr.NoneObj_C_Expr.hard_link;
         Ref_obj insert_assign = C_Assign.NoneObj_C_Assign.hard_link;
         Ref_obj false_expr = C_Expr.NoneObj_C_Expr.hard_link;
         Ref_obj delete_assign = C_Assign.NoneObj_C_Assign.hard_link;
         Ref_obj minus_one_expr = C_Expr.NoneObj_C_Expr.hard_link;
         Ref_obj clear_assign = C_Assign.NoneObj_C_Assign.hard_link;
         Ref_obj return_case = C_Case.NoneObj_C_Case.hard_link;
         // Raises THIS's hard count so the function object stays alive while it is being compiled.
         // The first release in the outer finally balances it.
         THIS.hard_link.Count += Ref_obj.HARD_REF;
         try
         {
            // Only OutOfMemoryException is caught here. Any other exception passes through the
            // outer finally, which still releases the references.
            try
            {
               // Compiles a statement containing only simple expressions.
               AL4.AL4_object.Object_assign_hard(ref compiler, C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
               // Must be read before M_Symbol or M_Ident moves the parser past the identifier.
               start_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
               // A leading ".." continues on the previous destination. For any other identifier,
               // F_Fix_last_dest is cleared first. That happens before the value is saved further
               // down, so the restore at the end puts false back, not the value this method found
               // on entry.
               if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol((".."))) 
               {
                  ident = "..";
                  uses_last_dest = true;
               }
               else 
               {
                  // Only a real identifier clears the fixed last destination, because this
                  // statement will choose its own destination.
                  ident = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
                  ((C_Fun)THIS.hard_link.Obj.write).F_Fix_last_dest = false;
               }
               ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
               // On an any-case parser the lookup name is upper-cased, so "count" becomes "COUNT"
               // and matches the list. Otherwise the identifier must match a listed spelling
               // exactly: "Count" matches, "count" does not.
               if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Any_case()) 
               {
                  // Only the system-function lookup uses lookup_name. Function and variable
                  // searches below still receive the unchanged ident.
                  lookup_name = C_String_functions.M_Upper(ident);
               }
               else 
               {
                  lookup_name = ident;
               }
               // Declared once here because the later branches use them inside their own
               // try/finally blocks.
               int saved_pos, field_count, field_index, restore_pos;
               bool saved_fix_last_dest, saved_left_side;
               // "BASE" is compared with ident, not lookup_name, so only the upper-case spelling
               // takes this branch. It calls the ancestor of the function being compiled.
               if (("BASE").Equals(ident)) 
               {
                  // A base call is rejected when the current function declares a result.
                  if (AL4.AL4_system.Is_none(((C_Fun)THIS.hard_link.Obj).F_Result) == false) 
                  {
                     ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[224 + C_Fun.First_localize_item]);
                  }
                  // Modifier bit 4 of the current function also forbids a base call.
                  if (((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(4)) 
                  {
                     ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[225 + C_Fun.First_localize_item]);
                  }
                  // The callee is the ancestor function. F_Calls_base is set even when no ancestor
                  // exists, so later stages still see the base call.
                  AL4.AL4_object.Object_assign_hard(ref fun, ((C_Fun)THIS.hard_link.Obj).F_Ancestor_.Obj);
                  ((C_Fun)THIS.hard_link.Obj.write).F_Calls_base = true;
                  // With no ancestor, an error names this function by its whole name.
                  if (AL4.AL4_system.Is_none(fun)) 
                  {
                     if (AL4.AL4_system.Is_none(fun)) 
                     {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[226 + C_Fun.First_localize_item] + " " + THIS.Do.M_Whole_name());
                     }
                     // A missing ancestor gets a further error when THIS is its class's
                     // constructor or destructor, found by comparing object identity with
                     // F_Construct and F_Destruct.
                     if (THIS.hard_link.Obj == ((C_Type)THIS.Do.M_Class().Obj).F_Construct.Obj || THIS.hard_link.Obj == ((C_Type)THIS.Do.M_Class().Obj).F_Destruct.Obj) 
                     {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[227 + C_Fun.First_localize_item]);
                     }
                  }
               }
               else if (("..").Equals(ident)) 
               {
                  // The expression comes from M_Last_dest, so the statement goes on from the
                  // previous destination. fun and variable stay none here, so both the call branch
                  // and the new-variable branch are skipped.
                  AL4.AL4_object.Object_assign_hard(ref expr, THIS.Do.M_Last_dest().Obj);
               }
               else 
               {
                  // Set only when the identifier is in the list and a system function of that name
                  // is found in the current class.
                  bool is_system_function = false;
                  // Only an identifier followed by "(" is checked against the system function
                  // names. A plain variable named like one of them is therefore never caught here.
                  if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol(("("))) 
                  {
                     // Holds 74 names: 37 upper-case spellings followed by 37 mixed-case ones.
                     // Some words have several spellings, such as "SHIFTL", "SHIFT_LEFT" and
                     // "SHIFTLEFT". The array is rebuilt on every call that reaches this branch.
                     string[] system_functions = new string[74];
                     system_functions[0] = ("COUNT");
                     system_functions[1] = ("CLEAR");
                     system_functions[2] = ("LEN");
                     system_functions[3] = ("LENGTH");
                     system_functions[4] = ("NAME");
                     system_functions[5] = ("INDEX");
                     system_functions[6] = ("STR");
                     system_functions[7] = ("STRING");
                     system_functions[8] = ("INT");
                     system_functions[9] = ("INTEGER");
                     system_functions[10] = ("NEXT");
                     system_functions[11] = ("PREV");
                     system_functions[12] = ("PREVIOUS");
                     system_functions[13] = ("FIRST");
                     system_functions[14] = ("LAST");
                     system_functions[15] = ("CLONE");
                     system_functions[16] = ("DISMISS");
                     system_functions[17] = ("FIND");
                     system_functions[18] = ("INSERT");
                     system_functions[19] = ("ALLOCATE");
                     system_functions[20] = ("DELETE");
                     system_functions[21] = ("REMOVE");
                     system_functions[22] = ("HEX");
                     system_functions[23] = ("HEXADECIMAL");
                     system_functions[24] = ("SHIFTL");
                     system_functions[25] = ("SHIFT_LEFT");
                     system_functions[26] = ("SHIFTLEFT");
                     system_functions[27] = ("SHIFTR");
                     system_functions[28] = ("SHIFT_RIGHT");
                     system_functions[29] = ("SHIFTRIGHT");
                     system_functions[30] = ("ROTATEL");
                     system_functions[31] = ("ROTATE_LEFT");
                     system_functions[32] = ("ROTATELEFT");
                     system_functions[33] = ("ROTATER");
                     system_functions[34] = ("ROTATE_RIGHT");
                     system_functions[35] = ("ROTATERIGHT");
                     system_functions[36] = ("SWAP");
                     system_functions[37] = ("Count");
                     system_functions[38] = ("Clear");
                     system_functions[39] = ("Len");
                     system_functions[40] = ("Length");
                     system_functions[41] = ("Name");
                     system_functions[42] = ("Index");
                     system_functions[43] = ("Str");
                     system_functions[44] = ("String");
                     system_functions[45] = ("Int");
                     system_functions[46] = ("Integer");
                     system_functions[47] = ("Next");
                     system_functions[48] = ("Prev");
                     system_functions[49] = ("Previous");
                     system_functions[50] = ("First");
                     system_functions[51] = ("Last");
                     system_functions[52] = ("Clone");
                     system_functions[53] = ("Dismiss");
                     system_functions[54] = ("Find");
                     system_functions[55] = ("Insert");
                     system_functions[56] = ("Allocate");
                     system_functions[57] = ("Delete");
                     system_functions[58] = ("Remove");
                     system_functions[59] = ("Hex");
                     system_functions[60] = ("Hexadecimal");
                     system_functions[61] = ("ShiftL");
                     system_functions[62] = ("Shift_left");
                     system_functions[63] = ("ShiftLeft");
                     system_functions[64] = ("ShiftR");
                     system_functions[65] = ("Shift_Right");
                     system_functions[66] = ("ShiftRight");
                     system_functions[67] = ("RotateL");
                     system_functions[68] = ("Rotate_Left");
                     system_functions[69] = ("RotateLeft");
                     system_functions[70] = ("RotateR");
                     system_functions[71] = ("Rotate_Right");
                     system_functions[72] = ("RotateRight");
                     system_functions[73] = ("Swap");
                     // ArrayContains compares the lookup name with each entry.
                     if (AL4.AL4_system.ArrayContains(system_functions, lookup_name)) 
                     {
                        // The call is parsed from start_pos, so the parser re-reads the identifier
                        // and its arguments. The result joins F_All_expr even when it is the none
                        // object.
                        AL4.AL4_object.Object_assign_hard_noincref(ref sys_expr, C_Expr.M_System_function_traditional(ident, ((C_Fun)THIS.hard_link.Obj).F_Parse, start_pos).Obj);
                        ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(sys_expr);
                        // A parsed system call becomes an assignment with a source and no
                        // destination. It records the current line, a weak back-reference to this
                        // function and the current level, is constructed, appended, and ends the
                        // method.
                        if (AL4.AL4_system.Is_none(sys_expr) == false) 
                        {
                           // Object_assign_hard takes a reference that the outer finally gives
                           // back through sys_assign.Ref_dec_hard.
                           AL4.AL4_object.Object_assign_hard(ref sys_assign, C_Assign.New().Obj);
                           AL4.AL4_object.Object_assign_hard(ref ((C_Assign)sys_assign.Obj.write).F_Source, sys_expr.Obj);
                           ((C_Assign)sys_assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                           // The owning function is held weakly, so the statement does not add a
                           // hard reference to THIS.
                           AL4.AL4_object.Object_assign_weak(ref ((C_Assign)sys_assign.Obj.write).F_Function_, THIS.hard_link.Obj);
                           ((C_Assign)sys_assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                           ((C_Statement)sys_assign.Obj).Do.CONSTRUCT();
                           X_Block.Add(sys_assign);
                           return;
                        }
                        // When the traditional form yields nothing, the name is searched in the
                        // current class with flags 12. A miss is an error naming the identifier.
                        AL4.AL4_object.Object_assign_hard(ref fun, ((C_Type)((C_Compiler)compiler.Obj).F_Current_class.Obj).Do.M_Search_fun(ident, 12, true).Obj);
                        if (AL4.AL4_system.Is_none(fun)) 
                        {
                           ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[228 + C_Fun.First_localize_item] + ": " + ident);
                        }
                        // Marking the name as a system function skips the variable lookup below,
                        // even when the search above failed.
                        is_system_function = true;
                     }
                  }
                  if (is_system_function == false) 
                  {
                     // The variable search is exact-case unless the parser is in any-case mode.
                     AL4.AL4_object.Object_assign_hard(ref variable, THIS.Do.M_Search_var(ident, (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Any_case() == false)).Obj);
                     // A variable whose F_In_type_ is set and which is directly followed by "(" is
                     // dropped, so the name is tried as a function call instead.
                     if (AL4.AL4_system.Is_none(((C_Var)variable.Obj).F_In_type_) == false && ("(").Equals(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char())) 
                     {
                        AL4.AL4_object.Object_assign_hard(ref variable, C_Var.NoneObj_C_Var.hard_link.Obj);
                     }
                     // With no variable, the current class is searched for a function: flags 12 on
                     // a case-sensitive parser (4 | 8), or 8 otherwise.
                     if (AL4.AL4_system.Is_none(variable)) 
                     {
                        if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Case_insensitive == false) 
                        {
                           search_flags = (int)(4);
                        }
                        AL4.AL4_object.Object_assign_hard(ref fun, ((C_Type)((C_Compiler)compiler.Obj).F_Current_class.Obj).Do.M_Search_fun(ident, search_flags | 8, true).Obj);
                     }
                  }
               }
               // A call to a non-public function is allowed only from a descendant class or from a
               // class whose first name is in the callee class's F_Friends. Otherwise the error
               // message is a fixed text plus a localized text plus "Class.Function", built from
               // the callee's whole names.
               if (AL4.AL4_system.Is_none(fun) == false && ((C_Fun)fun.Obj).Do.M_Is_public() == false && ((C_Type)THIS.Do.M_Class().Obj).Do.M_Is_descend(((C_Fun)fun.Obj).Do.M_Class(), compiler) == false && ((C_Type)((C_Fun)fun.Obj).Do.M_Class().Obj).F_Friends.Contains(((C_Type)THIS.Do.M_Class().Obj).F_Names.get_str(0)) == false) 
               {
                  message = ("Calling non-public function from a ");
                  message += AL4.AL4_system.Localize_str[229 + C_Fun.First_localize_item];
                  message = message + ": " + ((C_Type)((C_Fun)fun.Obj).Do.M_Class().Obj).Do.M_Whole_name();
                  message = message + "." + ((C_Fun)fun.Obj).Do.M_Whole_name();
                  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(message);
               }
               // The call graph is updated only on the first call to each callee from this
               // function. F_Count_ref therefore counts calling functions, not calls: three calls
               // to the same callee add 1.
               if (AL4.AL4_system.Is_none(fun) == false) 
               {
                  if (((C_Fun)THIS.hard_link.Obj).F_Call_functions_.Contains(fun) == false) 
                  {
                     ((C_Fun)THIS.hard_link.Obj.write).F_Call_functions_.Add(fun);
                     // The caller is recorded as the class whole name, a dot and this function's
                     // first name.
                     caller_name = ((C_Type)THIS.Do.M_Class().Obj).Do.M_Whole_name();
                     caller_name = caller_name + "." + ((C_Fun)THIS.hard_link.Obj).F_Names.get_str(0);
                     ((C_Fun)THIS.hard_link.Obj.write).F_Call_from.Add(caller_name);
                     ((C_Fun)fun.Obj.write).F_Count_ref = ((C_Fun)fun.Obj).F_Count_ref + 1;
                     // Calls made from test functions neither warn about deprecation nor add to
                     // F_Usage_count.
                     if (((C_Fun)THIS.hard_link.Obj).F_Is_test == false) 
                     {
                        ((C_Fun)fun.Obj).Do.M_Warn_about_deprecated();
                        ((C_Fun)fun.Obj.write).F_Usage_count = ((C_Fun)fun.Obj).F_Usage_count + 1;
                     }
                  }
                  // An error is raised when the current function has modifier bit 3 and the callee
                  // does not. The parser is moved back to start_pos so the error points at the
                  // start of the statement. The finally puts the position back even if M_Err
                  // throws. The message uses the callee's last name.
                  if (((C_Fun)fun.Obj).F_Modifiers.get_bool(3) == false && ((C_Fun)((C_Compiler)compiler.Obj).F_Current_fun.Obj).F_Modifiers.get_bool(3)) 
                  {
                     saved_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                     try
                     {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = start_pos;
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[230 + C_Fun.First_localize_item] + " (" + ((C_Fun)fun.Obj).F_Names.get_str(((C_Fun)fun.Obj).F_Names.Count - 1) + ") " + AL4.AL4_system.Localize_str[231 + C_Fun.First_localize_item]);
                     }
                     finally
                     {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = saved_pos;
                     }
                  }
                  // A callee without modifier bit 3 is called on the compiler's THIS expression,
                  // and the current function is marked as using THIS. A callee with bit 3 gets the
                  // none object as its receiver.
                  if (((C_Fun)fun.Obj).F_Modifiers.get_bool(3) == false) 
                  {
                     ((C_Fun)((C_Compiler)compiler.Obj).F_Current_fun.Obj.write).F_This_used = true;
                     // The call expression replaces expr without a reference increment and is also
                     // recorded in F_All_expr.
                     AL4.AL4_object.Object_assign_hard_noincref(ref expr, C_Expr.M_Operation_call_fun(fun, ((C_Compiler)compiler.Obj).F_THIS_expr, ((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
                     ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(expr);
                  }
                  else 
                  {
                     AL4.AL4_object.Object_assign_hard_noincref(ref expr, C_Expr.M_Operation_call_fun(fun, C_Expr.NoneObj_C_Expr.hard_link, ((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
                     ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(expr);
                  }
                  // The call becomes the last destination unless a fixed one is in force.
                  if (((C_Fun)THIS.hard_link.Obj).F_Fix_last_dest == false) 
                  {
                     THIS.Do.M_Set_last_dest(expr, false);
                  }
                  // A base call keeps the expression M_Operation_call_fun built but changes its
                  // operation code to 3.
                  if (("BASE").Equals(ident)) 
                  {
                     ((C_Expr)expr.Obj.write).F_Operation = (int)(3);
                  }
                  // A callee with a result hands the call to M_Chain_operations, which takes the
                  // parser and may return a different expression. A callee without a result is
                  // stored as the function's last expression instead.
                  if (AL4.AL4_system.Is_none(((C_Fun)fun.Obj).F_Result) == false) 
                  {
                     AL4.AL4_object.Object_assign_hard_noincref(ref expr, ((C_Expr)expr.Obj).Do.M_Chain_operations(((C_Fun)THIS.hard_link.Obj).F_Parse, false).Obj);
                     ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(expr);
                  }
                  else 
                  {
                     THIS.Do.M_Set_last_expr(expr);
                  }
                  // If the chained expression ends with operation 5 or 7, the statement is
                  // compiled as an assignment to it. The target is marked assigned, new operations
                  // are extracted into X_Block, the destination is checked, and M_Compile_assign
                  // finishes before the method returns.
                  byte[] dest_operations = new byte[2];
                  dest_operations[0] = 5;
                  dest_operations[1] = 7;
                  if (AL4.AL4_system.ArrayContains(dest_operations, ((C_Expr)expr.Obj).F_Operation)) 
                  {
                     ((C_Var)((C_Expr)expr.Obj).F_Var_arg.Obj.write).F_Assigned = true;
                     THIS.Do.M_extract_new_operations(expr, X_Block, 0);
                     THIS.Do.M_check_destination_var(expr);
                     THIS.Do.M_Compile_assign(expr, X_Block);
                     return;
                  }
                  // A plain call (operation 2) whose callee has a result must be followed by "<<",
                  // unless the parser ignores function results. A result whose type has F_Kind 5
                  // needs "<<" even then. A missing "<<" is an error naming the callee.
                  if (((C_Expr)expr.Obj).F_Operation == 2 && AL4.AL4_system.Is_none(((C_Fun)((C_Expr)expr.Obj).F_Fun_.Obj).F_Result) == false) 
                  {
                     if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Ignore_function_result == false || ((C_Type)((C_Var)((C_Fun)((C_Expr)expr.Obj).F_Fun_.Obj).F_Result.Obj).F_Type_.Obj).F_Kind == 5) 
                     {
                        // Only "<<" counts as using the result. Any other following symbol leads
                        // to the error below.
                        if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol(("<<"))) 
                        {
                           result_shifted = true;
                        }
                        else 
                        {
                           ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[232 + C_Fun.First_localize_item] + " " + ((C_Fun)((C_Expr)expr.Obj).F_Fun_.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[233 + C_Fun.First_localize_item]);
                        }
                     }
                  }
                  // Runs before the call statement is built, so anything it adds to X_Block is
                  // placed before that statement.
                  THIS.Do.M_extract_new_operations(expr, X_Block, 0);
                  // Without "<<" the call becomes an assignment statement with only a source. With
                  // "<<" nothing is added here, and the expression goes through the shared tail
                  // below.
                  if (result_shifted == false) 
                  {
                     AL4.AL4_object.Object_assign_hard(ref assign, C_Assign.New().Obj);
                     AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Source, expr.Obj);
                     ((C_Assign)assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                     AL4.AL4_object.Object_assign_weak(ref ((C_Assign)assign.Obj.write).F_Function_, THIS.hard_link.Obj);
                     ((C_Assign)assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                     ((C_Statement)assign.Obj).Do.CONSTRUCT();
                     X_Block.Add(assign);
                     // The method returns here unless the expression is still a plain call
                     // (operation 2) and the callee has modifier bit 14.
                     if (((C_Expr)expr.Obj).F_Operation != 2 || ((C_Fun)fun.Obj).F_Modifiers.get_bool(14) == false) 
                     {
                        ;// Exit from function and output code.
                        return;
                     }
                     // For a callee with bit 14, each field of THIS's class whose first name
                     // starts with "_cache_" gets an assignment after the call. With fields
                     // "_cache_size" and "count", exactly one assignment is added.
                     for (field_count = ((C_Type)THIS.Do.M_Class().Obj).F_Field.Count, field_index = 0; field_index < field_count; field_index++) 
                     {
                        // field is a reused hard reference. Each assignment drops the previous
                        // field's reference, and the outer finally releases the last one.
                        AL4.AL4_object.Object_assign_hard(ref field, ((C_Type)THIS.Do.M_Class().Obj).F_Field.get_obj(field_index).Obj);
                        // The shared activity counter is decremented once per field.
                        // check_long_operation runs whenever it goes below zero.
                        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) 
                        {
                           AL4.AL4_system.check_long_operation();
                        }
                        // M_Starting checks the field's first name only. Other names of the field
                        // are ignored.
                        if (C_String_functions.M_Starting(((C_Var)field.Obj).F_Names.get_str(0), ("_cache_"))) 
                        {
                           // The cache assignment is owned by THIS and has F_Work 0.
                           AL4.AL4_object.Object_assign_hard(ref cache_assign, C_Assign.New().Owned_by(THIS.hard_link).Obj);
                           ((C_Assign)cache_assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                           AL4.AL4_object.Object_assign_weak(ref ((C_Assign)cache_assign.Obj.write).F_Function_, THIS.hard_link.Obj);
                           ((C_Assign)cache_assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                           ((C_Assign)cache_assign.Obj.write).F_Work = (int)(0);
                           // Its source is operation 11 on the variable of the field's F_Initial_
                           // expression, so the field's initial expression must carry a variable.
                           AL4.AL4_object.Object_assign_hard(ref ((C_Assign)cache_assign.Obj.write).F_Source, C_Expr.New().Obj);
                           ((C_Expr)((C_Assign)cache_assign.Obj).F_Source.Obj.write).F_Operation = (int)(11);
                           AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)cache_assign.Obj).F_Source.Obj.write).F_Var_arg, ((C_Expr)((C_Var)field.Obj).F_Initial_.Obj).F_Var_arg.Obj);
                           // Its destination is operation 5 on the field itself.
                           AL4.AL4_object.Object_assign_hard(ref ((C_Assign)cache_assign.Obj.write).F_Dest, C_Expr.New().Obj);
                           ((C_Expr)((C_Assign)cache_assign.Obj).F_Dest.Obj.write).F_Operation = (int)(5);
                           AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)cache_assign.Obj).F_Dest.Obj.write).F_Var_arg, field.Obj);
                           ((C_Statement)cache_assign.Obj).Do.CONSTRUCT();
                           // Appended after the call statement, so cache fields are reset after
                           // the call in the order the fields are listed.
                           X_Block.Add(cache_assign);
                        }
                     }
                     ;// Exit from function and output code.
                     return;
                  }
               }
               // Reached when no function was resolved, or with "..", or after "<<". Only when
               // expr is still none is the variable searched again here, using the parser's
               // F_Case_insensitive flag this time.
               if (AL4.AL4_system.Is_none(expr)) 
               {
                  // ".." never triggers this search, because its expression came from the last
                  // destination.
                  if (AL4.AL4_system.Is_none(variable) && ("..").Equals(ident) == false) 
                  {
                     AL4.AL4_object.Object_assign_hard(ref variable, THIS.Do.M_Search_var(ident, ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Case_insensitive == false).Obj);
                  }
                  // A field of the current class used inside a function without modifier bit 3
                  // marks the function as using THIS.
                  if (AL4.AL4_system.Is_none(variable) == false && ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(3) == false && ((C_Type)((C_Compiler)compiler.Obj).F_Current_class.Obj).F_Field.Contains(variable)) 
                  {
                     ((C_Fun)THIS.hard_link.Obj.write).F_This_used = true;
                  }
                  // An unresolved "NONE" (upper-case only) maps to the compiler's NONE constant,
                  // so it is not taken as a new local variable.
                  if (AL4.AL4_system.Is_none(variable) && ("NONE").Equals(ident)) 
                  {
                     AL4.AL4_object.Object_assign_hard(ref variable, ((C_Compiler)compiler.Obj).F_NONE_c.Obj);
                  }
               }
               // An identifier that is still unresolved declares a new local variable of this
               // function. Its name goes into F_Local_var, into its own F_Names and into F_all_id.
               if (AL4.AL4_system.Is_none(expr) && AL4.AL4_system.Is_none(variable) && ("..").Equals(ident) == false) 
               {
                  AL4.AL4_object.Object_assign_hard(ref variable, C_Var.New().Obj);
                  ((C_Var)variable.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                  // The variable refers back to its function weakly.
                  AL4.AL4_object.Object_assign_weak(ref ((C_Var)variable.Obj.write).F_In_fun_, THIS.hard_link.Obj);
                  ((C_Var)variable.Obj).Do.CONSTRUCT();
                  ((C_Fun)THIS.hard_link.Obj).F_Local_var.Add(variable);
                  ((C_Var)variable.Obj.write).F_Names.Add(ident);
                  ((C_Fun)THIS.hard_link.Obj.write).F_all_id.Add(ident);
                  // "|" adds a second name: the first name joined with the next identifier, so
                  // "abc|def" gives "abc" and "abcdef". An error is raised if that combined name
                  // is already in F_all_id, and it is registered either way.
                  if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("|")) 
                  {
                     ((C_Var)variable.Obj.write).F_Names.Add(ident + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident());
                     if (((C_Fun)THIS.hard_link.Obj).F_all_id.Contains(((C_Var)variable.Obj).F_Names.get_str(((C_Var)variable.Obj).F_Names.Count - 1))) 
                     {
                        THIS.Do.M_err(AL4.AL4_system.Localize_str[234 + C_Fun.First_localize_item] + ": " + ((C_Var)variable.Obj).F_Names.get_str(((C_Var)variable.Obj).F_Names.Count - 1));
                     }
                     ((C_Fun)THIS.hard_link.Obj.write).F_all_id.Add(((C_Var)variable.Obj).F_Names.get_str(((C_Var)variable.Obj).F_Names.Count - 1));
                  }
                  // The parser position is saved before looking ahead for "= {". The finally
                  // restores it whether the type was read or the error path returned. Because of
                  // that, the assignment itself is parsed again by the code below.
                  restore_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                  try
                  {
                     // A new variable is accepted only when "=" is followed by "{". The type is
                     // then read with M_Scan_type, looked up in the current class, and checked
                     // with M_Can_be_imported.
                     if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("=") && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol(("{"))) 
                     {
                        type_name = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
                        // The variable holds its type weakly.
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)variable.Obj.write).F_Type_, ((C_Type)((C_Compiler)compiler.Obj).F_Current_class.Obj).Do.M_Find_type(type_name).Obj);
                        ((C_Type)((C_Compiler)compiler.Obj).F_Current_class.Obj).Do.M_Can_be_imported(((C_Var)variable.Obj).F_Type_, type_name);
                     }
                     else 
                     {
                        // The extra text from M_error_details_unknown is added to the
                        // unknown-identifier error only in verbose mode. Otherwise details stays
                        // empty.
                        if (((C_Compiler)compiler.Obj).F_Verbose) 
                        {
                           details = THIS.Do.M_error_details_unknown(ident);
                        }
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[235 + C_Fun.First_localize_item] + " " + ident + " " + AL4.AL4_system.Localize_str[236 + C_Fun.First_localize_item] + details);
                        // The return runs the finally first, so the parser is left where it was
                        // before the lookahead.
                        return;
                     }
                  }
                  finally
                  {
                     ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = restore_pos;
                  }
                  // On a case-sensitive parser, a new variable whose first symbol equals its
                  // upper-case form draws a warning: "Counter" warns, "counter" does not.
                  if (AL4.AL4_system.Single_symbol(ident, 0).Equals(C_String_functions.M_Upper(AL4.AL4_system.Single_symbol(ident, 0))) && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Case_insensitive == false) 
                  {
                     THIS.Do.M_warn(AL4.AL4_system.Localize_str[237 + C_Fun.First_localize_item] + ": " + ident);
                  }
                  // The last name of a new variable must have at least 8 characters. "counter" (7)
                  // is an error and "counters" (8) is not. With "|" only the combined name is
                  // measured, so "abc|defgh" gives "abcdefgh" and passes.
                  if (((C_Var)variable.Obj).F_Names.get_str(((C_Var)variable.Obj).F_Names.Count - 1).Length < 8) 
                  {
                     THIS.Do.M_err(AL4.AL4_system.Localize_str[238 + C_Fun.First_localize_item] + ": " + ((C_Var)variable.Obj).F_Names.get_str(((C_Var)variable.Obj).F_Names.Count - 1));
                  }
               }
               // Saved here and restored in the finally at the end of the statement, so later
               // calls see the value as it stands at this point.
               saved_fix_last_dest = ((C_Fun)THIS.hard_link.Obj).F_Fix_last_dest;
               try
               {
                  // With no expression yet, one is built for the variable. A variable whose
                  // F_In_type_ is not set gets operation 5. A field gets operation 7, with Arg1
                  // set to a THIS expression (operation 5 on the compiler's F_THIS_var, typed as
                  // the field's type), and the function is marked as using THIS.
                  if (AL4.AL4_system.Is_none(expr)) 
                  {
                     if (AL4.AL4_system.Is_none(((C_Var)variable.Obj).F_In_type_)) 
                     {
                        AL4.AL4_object.Object_assign_hard(ref expr, C_Expr.New().Owned_by(THIS.hard_link).Obj);
                        ((C_Expr)expr.Obj.write).F_Operation = (int)(5);
                        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)expr.Obj.write).F_Var_arg, variable.Obj);
                     }
                     else 
                     {
                        AL4.AL4_object.Object_assign_hard(ref this_expr, C_Expr.New().Owned_by(THIS.hard_link).Obj);
                        ((C_Expr)this_expr.Obj.write).F_Operation = (int)(5);
                        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)this_expr.Obj.write).F_Var_arg, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_THIS_var.Obj);
                        // Type object and Arg1 are weak references, while Var_arg is hard.
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)this_expr.Obj.write).F_Type_obj_, ((C_Var)variable.Obj).F_In_type_.Obj);
                        AL4.AL4_object.Object_assign_hard(ref expr, C_Expr.New().Owned_by(THIS.hard_link).Obj);
                        ((C_Expr)expr.Obj.write).F_Operation = (int)(7);
                        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)expr.Obj.write).F_Var_arg, variable.Obj);
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)expr.Obj.write).F_Arg1_, this_expr.Obj);
                        ((C_Fun)THIS.hard_link.Obj.write).F_This_used = true;
                     }
                     // The last destination is cleared, so an earlier statement's destination
                     // cannot be reused after a fresh operand.
                     THIS.Do.M_Set_last_dest(C_Expr.NoneObj_C_Expr.hard_link, false);
                  }
                  // A constant variable turns the expression into operation 11, whichever branch
                  // built it.
                  if (((C_Var)variable.Obj).F_Is_const) 
                  {
                     ((C_Expr)expr.Obj.write).F_Operation = (int)(11);
                  }
                  // F_Left_side is true only while the operand is chained, and the finally
                  // restores the previous value even if chaining throws.
                  saved_left_side = ((C_Fun)THIS.hard_link.Obj).F_Left_side;
                  try
                  {
                     ((C_Fun)THIS.hard_link.Obj.write).F_Left_side = true;
                     // ".." after the operand makes it the last destination with the second
                     // argument true, and stops the update below.
                     if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("..")) 
                     {
                        THIS.Do.M_Set_last_dest(expr, true);
                        uses_last_dest = true;
                     }
                     // The chained expression replaces expr without a reference increment and is
                     // kept in F_All_expr.
                     AL4.AL4_object.Object_assign_hard_noincref(ref expr, ((C_Expr)expr.Obj).Do.M_Chain_operations(((C_Fun)THIS.hard_link.Obj).F_Parse, false).Obj);
                     ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(expr);
                     // The last destination is updated only when the statement did not use "..",
                     // no fixed destination is set, and the chain ended on operation 5 or 7.
                     if (uses_last_dest == false && ((C_Fun)THIS.hard_link.Obj).F_Fix_last_dest == false) 
                     {
                        byte[] last_dest_operations = new byte[2];
                        last_dest_operations[0] = 5;
                        last_dest_operations[1] = 7;
                        if (AL4.AL4_system.ArrayContains(last_dest_operations, ((C_Expr)expr.Obj).F_Operation)) 
                        {
                           THIS.Do.M_Set_last_dest(expr, false);
                        }
                     }
                  }
                  finally
                  {
                     ((C_Fun)THIS.hard_link.Obj.write).F_Left_side = saved_left_side;
                  }
                  ((C_Var)variable.Obj.write).F_Used_for_w = true;
                  ((C_Var)variable.Obj.write).F_Count_ref = ((C_Var)variable.Obj).F_Count_ref + 1;
                  // A variable declared in debug code may only be used while debug code is being
                  // compiled. Otherwise an error names it.
                  if (((C_Var)variable.Obj).F_Declared_in_debug && ((C_Fun)THIS.hard_link.Obj).F_Compiling_debug == false) 
                  {
                     ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[239 + C_Fun.First_localize_item] + " " + ((C_Var)variable.Obj).Do.M_Whole_name() + " " + AL4.AL4_system.Localize_str[240 + C_Fun.First_localize_item]);
                  }
                  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
                  // A statement that ends at end of line, "==>" or ";" is a standalone expression.
                  // Anything else is compiled as an assignment through M_Check_destination_var and
                  // M_Compile_assign.
                  if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line() || ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("==>") || ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol(";")) 
                  {
                     if (((C_Expr)expr.Obj).F_Var_arg.Obj == ((C_Compiler)compiler.Obj).F_NONE_c.Obj) 
                     {
                        ;// Enough, and getting stuck in an assignment statement later would not leave a local variable declaration
                        return;
                     }
                     // New operations are extracted before the expression statement is appended,
                     // just as in the call path.
                     THIS.Do.M_extract_new_operations(expr, X_Block, 0);
                     AL4.AL4_object.Object_assign_hard(ref assign, C_Assign.New().Obj);
                     AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Source, expr.Obj);
                     ((C_Assign)assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                     AL4.AL4_object.Object_assign_weak(ref ((C_Assign)assign.Obj.write).F_Function_, THIS.hard_link.Obj);
                     ((C_Assign)assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                     ((C_Statement)assign.Obj).Do.CONSTRUCT();
                     X_Block.Add(assign);
                     // The receiver for trap calls is chosen by the outer operation: operation 5
                     // uses F_This_ of the first item, any other operation uses its F_Arg1_. Both
                     // read item 0 of F_Items_.
                     if (((C_Expr)expr.Obj).F_Operation == 5) 
                     {
                        AL4.AL4_object.Object_assign_hard(ref trap_this, ((C_Expr)((C_Expr)expr.Obj).F_Items_.get_obj(0).Obj).F_This_.Obj);
                     }
                     else 
                     {
                        AL4.AL4_object.Object_assign_hard(ref trap_this, ((C_Expr)((C_Expr)expr.Obj).F_Items_.get_obj(0).Obj).F_Arg1_.Obj);
                     }
                     // The added trap statements pass the trap's own receiver and the call's
                     // second item.
                     if (((C_Expr)expr.Obj).F_Operation == 2) 
                     {
                        byte[] trap_operations = new byte[2];
                        trap_operations[0] = 7;
                        trap_operations[1] = 5;
                        // Trap statements are added only for a plain call whose first item is
                        // operation 7 or 5 on a variable with a F_Trap_add_ function.
                        if (AL4.AL4_system.ArrayContains(trap_operations, ((C_Expr)((C_Expr)expr.Obj).F_Items_.get_obj(0).Obj).F_Operation) && AL4.AL4_system.Is_none(((C_Var)((C_Expr)((C_Expr)expr.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Trap_add_) == false) 
                        {
                           // For the Insert system function, a call to the trap function with
                           // arguments TRUE and the inserted item is appended after the statement.
                           if (((C_Expr)expr.Obj).F_Fun_.Obj == ((C_Compiler)compiler.Obj).F_SYSFUN_Insert.Obj) 
                           {
                              AL4.AL4_object.Object_assign_hard(ref true_expr, C_Expr.New().Owned_by(THIS.hard_link).Obj);
                              ((C_Expr)true_expr.Obj.write).F_Operation = (int)(11);
                              AL4.AL4_object.Object_assign_hard(ref ((C_Expr)true_expr.Obj.write).F_Var_arg, ((C_Compiler)compiler.Obj).F_TRUE_c.Obj);
                              AL4.AL4_object.Object_assign_hard(ref insert_assign, C_Assign.New().Obj);
                              AL4.AL4_object.Object_assign_weak(ref ((C_Assign)insert_assign.Obj.write).F_Function_, THIS.hard_link.Obj);
                              ((C_Assign)insert_assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                              ((C_Assign)insert_assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                              AL4.AL4_object.Object_assign_hard(ref ((C_Assign)insert_assign.Obj.write).F_Source, C_Expr.New().Obj);
                              ((C_Expr)((C_Assign)insert_assign.Obj).F_Source.Obj.write).F_Operation = (int)(2);
                              AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)insert_assign.Obj).F_Source.Obj.write).F_Fun_, ((C_Var)((C_Expr)((C_Expr)expr.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Trap_add_.Obj);
                              AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)insert_assign.Obj).F_Source.Obj.write).F_This_, trap_this.Obj);
                              ((C_Expr)((C_Assign)insert_assign.Obj).F_Source.Obj.write).F_Items_.Add(true_expr);
                              ((C_Expr)((C_Assign)insert_assign.Obj).F_Source.Obj.write).F_Items_.Add(((C_Expr)expr.Obj).F_Items_.get_obj(1));
                              ((C_Statement)insert_assign.Obj).Do.CONSTRUCT();
                              // Appended, so for Insert the trap call runs after the insert
                              // statement.
                              X_Block.Add(insert_assign);
                           }
                           else if (((C_Expr)expr.Obj).F_Fun_.Obj == ((C_Compiler)compiler.Obj).F_SYSFUN_Delete.Obj) 
                           {
                              AL4.AL4_object.Object_assign_hard(ref false_expr, C_Expr.New().Owned_by(THIS.hard_link).Obj);
                              ((C_Expr)false_expr.Obj.write).F_Operation = (int)(11);
                              AL4.AL4_object.Object_assign_hard(ref ((C_Expr)false_expr.Obj.write).F_Var_arg, ((C_Compiler)compiler.Obj).F_FALSE_c.Obj);
                              AL4.AL4_object.Object_assign_hard(ref delete_assign, C_Assign.New().Owned_by(THIS.hard_link).Obj);
                              AL4.AL4_object.Object_assign_weak(ref ((C_Assign)delete_assign.Obj.write).F_Function_, THIS.hard_link.Obj);
                              ((C_Assign)delete_assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                              ((C_Assign)delete_assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                              AL4.AL4_object.Object_assign_hard(ref ((C_Assign)delete_assign.Obj.write).F_Source, C_Expr.New().Obj);
                              ((C_Expr)((C_Assign)delete_assign.Obj).F_Source.Obj.write).F_Operation = (int)(2);
                              AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)delete_assign.Obj).F_Source.Obj.write).F_Fun_, ((C_Var)((C_Expr)((C_Expr)expr.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Trap_add_.Obj);
                              AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)delete_assign.Obj).F_Source.Obj.write).F_This_, trap_this.Obj);
                              ((C_Expr)((C_Assign)delete_assign.Obj).F_Source.Obj.write).F_Items_.Add(false_expr);
                              ((C_Expr)((C_Assign)delete_assign.Obj).F_Source.Obj.write).F_Items_.Add(((C_Expr)expr.Obj).F_Items_.get_obj(1));
                              ((C_Statement)delete_assign.Obj).Do.CONSTRUCT();
                              // Inserted at Count - 1, which is the index of the statement just
                              // added. A block [A, S] becomes [A, D, S], so the trap sees the
                              // delete before it happens.
                              X_Block.Insert(X_Block.Count - 1, delete_assign);
                           }
                           else if (((C_Expr)expr.Obj).F_Fun_.Obj == ((C_Compiler)compiler.Obj).F_SYSFUN_Clear.Obj) 
                           {
                              // For Clear the trap receives FALSE and a -1 constant instead of an
                              // item.
                              AL4.AL4_object.Object_assign_hard(ref false_expr, C_Expr.New().Owned_by(THIS.hard_link).Obj);
                              ((C_Expr)false_expr.Obj.write).F_Operation = (int)(11);
                              AL4.AL4_object.Object_assign_hard(ref ((C_Expr)false_expr.Obj.write).F_Var_arg, ((C_Compiler)compiler.Obj).F_FALSE_c.Obj);
                              AL4.AL4_object.Object_assign_hard(ref minus_one_expr, C_Expr.New().Owned_by(THIS.hard_link).Obj);
                              ((C_Expr)minus_one_expr.Obj.write).F_Operation = (int)(11);
                              // The -1 argument is a new constant INT variable. Its text is "-1",
                              // its integer value is -1 and its line is -1.
                              AL4.AL4_object.Object_assign_hard(ref ((C_Expr)minus_one_expr.Obj.write).F_Var_arg, C_Var.New().Obj);
                              ((C_Var)((C_Expr)minus_one_expr.Obj).F_Var_arg.Obj.write).F_Is_const = true;
                              AL4.AL4_object.Object_assign_weak(ref ((C_Var)((C_Expr)minus_one_expr.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)compiler.Obj).F_TYPE_INT.Obj);
                              ((C_Var)((C_Expr)minus_one_expr.Obj).F_Var_arg.Obj.write).F_Constant_value = "-1";
                              ((C_Var)((C_Expr)minus_one_expr.Obj).F_Var_arg.Obj.write).F_Int_c = (int)(-1);
                              ((C_Var)((C_Expr)minus_one_expr.Obj).F_Var_arg.Obj.write).F_Line = (int)(-1);
                              ((C_Var)((C_Expr)minus_one_expr.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
                              AL4.AL4_object.Object_assign_hard(ref clear_assign, C_Assign.New().Owned_by(THIS.hard_link).Obj);
                              AL4.AL4_object.Object_assign_weak(ref ((C_Assign)clear_assign.Obj.write).F_Function_, THIS.hard_link.Obj);
                              ((C_Assign)clear_assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                              ((C_Assign)clear_assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                              AL4.AL4_object.Object_assign_hard(ref ((C_Assign)clear_assign.Obj.write).F_Source, C_Expr.New().Obj);
                              ((C_Expr)((C_Assign)clear_assign.Obj).F_Source.Obj.write).F_Operation = (int)(2);
                              AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)clear_assign.Obj).F_Source.Obj.write).F_Fun_, ((C_Var)((C_Expr)((C_Expr)expr.Obj).F_Items_.get_obj(0).Obj).F_Var_arg.Obj).F_Trap_add_.Obj);
                              AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)clear_assign.Obj).F_Source.Obj.write).F_This_, trap_this.Obj);
                              ((C_Expr)((C_Assign)clear_assign.Obj).F_Source.Obj.write).F_Items_.Add(false_expr);
                              ((C_Expr)((C_Assign)clear_assign.Obj).F_Source.Obj.write).F_Items_.Add(minus_one_expr);
                              ((C_Statement)clear_assign.Obj).Do.CONSTRUCT();
                              // Inserted before the clear statement, in the same way as the delete
                              // trap.
                              X_Block.Insert(X_Block.Count - 1, clear_assign);
                           }
                        }
                     }
                     // Checks a standalone statement by its final operation code. It decides only
                     // whether an error is reported, and adds no statements.
                     switch (((C_Expr)expr.Obj).F_Operation)
                     {
                     // Operations 12 to 15 are accepted without any check.
                     case 12:
                     case 13:
                     case 14:
                     case 15:
                     break;
                     case 2:
                     case 3:
                     case 4:
                     // Operations 2, 3 and 4 are an error when the function has a result and
                     // results are not ignored.
                     if (AL4.AL4_system.Is_none(((C_Fun)((C_Expr)expr.Obj).F_Fun_.Obj).F_Result) == false && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Ignore_function_result == false) 
                     {
                        THIS.Do.M_err(AL4.AL4_system.Localize_str[241 + C_Fun.First_localize_item]);
                     }
                     break;
                     case 5:
                     case 6:
                     case 7:
                     // Operations 5, 6 and 7 are an error only at end of line. A bare operand
                     // followed by ";" or "==>" passes this check.
                     if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line() && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Ignore_function_result == false) 
                     {
                        THIS.Do.M_err(AL4.AL4_system.Localize_str[242 + C_Fun.First_localize_item]);
                     }
                     break;
                     // Operation 11 is accepted only for the NONE constant. Any other constant
                     // standing alone is an error.
                     case 11:
                     if (((C_Expr)expr.Obj).F_Var_arg.Obj == ((C_Compiler)compiler.Obj).F_NONE_c.Obj) 
                     {
                        break;
                     }
                     THIS.Do.M_err(AL4.AL4_system.Localize_str[243 + C_Fun.First_localize_item]);
                     break;
                     case 0:
                     case 1:
                     case 8:
                     case 9:
                     case 10:
                     // Operations 0, 1 and 8 to 10 are accepted only when the parser ignores
                     // function results.
                     if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Ignore_function_result) 
                     {
                        break;
                     }
                     THIS.Do.M_err(AL4.AL4_system.Localize_str[244 + C_Fun.First_localize_item]);
                     break;
                     default:
                     break;
                     }
                  }
                  else 
                  {
                     ((C_Var)((C_Expr)expr.Obj).F_Var_arg.Obj.write).F_Assigned = true;
                     // Destination checks come before M_Compile_assign, and the variable has
                     // already been marked assigned.
                     THIS.Do.M_check_destination_var(expr);
                     THIS.Do.M_Compile_assign(expr, X_Block);
                  }
                  // "==>" after the statement appends a case statement with F_Work 6 and marks the
                  // function as having a return.
                  if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("==>")) 
                  {
                     AL4.AL4_object.Object_assign_hard(ref return_case, C_Case.New().Obj);
                     ((C_Case)return_case.Obj.write).F_Work = (int)(6);
                     ((C_Case)return_case.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                     AL4.AL4_object.Object_assign_weak(ref ((C_Case)return_case.Obj.write).F_Function_, THIS.hard_link.Obj);
                     ((C_Case)return_case.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                     ((C_Statement)return_case.Obj).Do.CONSTRUCT();
                     X_Block.Add(return_case);
                     ((C_Fun)THIS.hard_link.Obj.write).F_Has_return = true;
                  }
                  // Text left on the line other than ";" or "." is an error showing the next 20
                  // characters. The parser then jumps to M_Last and M_Fin is called, so the rest
                  // of the line is not compiled.
                  if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line() == false && (";.").Contains(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()) == false) 
                  {
                     ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[245 + C_Fun.First_localize_item] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
                     ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
                     ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                  }
               }
               finally
               {
                  ((C_Fun)THIS.hard_link.Obj.write).F_Fix_last_dest = saved_fix_last_dest;
               }
            }
            catch (System.OutOfMemoryException ex)
            {
               // The exception is reported through Any_exception. It is rethrown only when
               // Recursion_counter exceeds 1; otherwise the method returns as if the statement
               // were finished.
               AL4.AL4_system.Any_exception(ex);
               if (AL4.AL4_system.Recursion_counter > 1) 
               {
                  throw;
               }
               return ;
            }
         }
         finally
         {
            // Matches the increment at the start of the method.
            THIS.hard_link.Ref_dec_hard();
            // Each local is released once here. Locals never used still hold the none object.
            compiler.Ref_dec_hard();
            fun.Ref_dec_hard();
            expr.Ref_dec_hard();
            sys_expr.Ref_dec_hard();
            sys_assign.Ref_dec_hard();
            variable.Ref_dec_hard();
            assign.Ref_dec_hard();
            field.Ref_dec_hard();
            cache_assign.Ref_dec_hard();
            this_expr.Ref_dec_hard();
            trap_this.Ref_dec_hard();
            true_expr.Ref_dec_hard();
            insert_assign.Ref_dec_hard();
            false_expr.Ref_dec_hard();
            delete_assign.Ref_dec_hard();
            minus_one_expr.Ref_dec_hard();
            clear_assign.Ref_dec_hard();
            return_case.Ref_dec_hard();
         }
      }
   }
}
