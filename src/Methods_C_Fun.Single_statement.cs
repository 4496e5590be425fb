/*
 * Compiles one statement of a function body. M_compile_single_statement looks first at the next
 * character and then at the next identifier to choose which compile routine handles the statement,
 * passes it X_Block, and keeps the per-line counts of simple and block statements on the C_Fun
 * object. The other methods are helpers: checks on where statements sit and how many there are,
 * assertion warnings for generated tests, RETURN and infinite FOR compilation, and a search of the
 * F_Nesting stack. Their shared state is the parser position F_Pos, F_Current_level, the statement
 * counters and F_Nesting, which the FOR compiler pushes before compiling its body and pops
 * afterwards.
 */
namespace AL4_project {
public partial class Methods_C_Fun : AL4.Methods_AL4_object {
/// <summary>
/// Returns true in only two cases: a comment reached while F_block_until_comment equals
/// F_Current_level, and the NATIVE keyword. Every other path returns false, and so does an
/// OutOfMemoryException when Recursion_counter is not above 1.
/// </summary>
public virtual bool M_compile_single_statement(AL4.ArrayObjHard X_Block, int X_N_simple, int X_N_block)  {
    bool _ret_ = false;
    
    AL4.Ref_obj _v_comment = C_Assign.NoneObj_C_Assign.hard_link;AL4.Ref_obj _v_left_expr = C_Expr.NoneObj_C_Expr.hard_link;int _v_start_pos = 0;string _v_ident = "";
    AL4.Ref_obj _v_prev_assign = C_Assign.NoneObj_C_Assign.hard_link;AL4.Ref_obj _v_last_assign = C_Assign.NoneObj_C_Assign.hard_link;
    // Holds an extra hard reference on THIS for the whole call. The finally block releases it
    // together with the four local references, whatever path the method leaves by.
    THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;try {
      // Clears F_Last_arg to the empty expression so nothing from the previous statement carries
      // over.
      AL4.AL4_object.Object_assign_hard(ref ((C_Fun)THIS.hard_link.Obj.write).F_Last_arg , C_Expr.NoneObj_C_Expr.hard_link.Obj);
      
      // Warns when the last statement already in X_Block is a jump and the line does not begin
      // with a "--" comment, meaning code follows the jump.
      if ( ((C_Statement)X_Block.get_obj(X_Block.Count - 1).Obj).Do.M_Is_jump() && !(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol( "--") )) {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn( AL4.AL4_system.Localize_str[114 + C_Fun.First_localize_item]);
       }
      ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Incremented.Clear();
      // -1 means no character matched, and the method then goes on to the keyword recognition
      // below.
      int _char_case = -1;
      string _next_char = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char();
      // Appending "\0" before indexing makes an empty string yield '\0' instead of throwing. The
      // inner equality tests then require the whole string to be exactly that one symbol.
      switch( (_next_char + "\0")[0] ) {
        case '\0': {
        if(_next_char == "\0" || _next_char == "") { 
        _char_case = 0; }
        break;
        }
        case '-': {
        if(_next_char == "-") { 
        _char_case = 1; }
        break;
        }
        case '{': {
        if(_next_char == "{") { 
        _char_case = 2; }
        break;
        }
        case '=': {
        if(_next_char == "=") { 
        _char_case = 3; }
        break;
        }
        case '<': {
        if(_next_char == "<") { 
        _char_case = 4; }
        break;
        }
        case '>': {
        if(_next_char == ">") { 
        _char_case = 5; }
        break;
        }
        case '(': {
        if(_next_char == "(") { 
        _char_case = 7; }
        break;
        }
        case '.': {
        if(_next_char == ".") { 
        _char_case = 6; }
        break;
        }
      }

      // Each case either returns or, for a single "." that is not "..", breaks out so the line is
      // tried as a keyword or simple statement.
      switch( _char_case )
    {  
      case 0 : {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); return _ret_;
      }
      case 1 : {
        if (!(((C_Fun)THIS.hard_link.Obj).F_Compiling_debug)) // no counting in `debug block
          {
          // X_N_simple and X_N_block are the counts the caller passes in. Each is checked against
          // the limit of 7 only when a comment line closes the group.
          THIS.Do.M_check_amount_simple( X_N_simple);
          THIS.Do.M_check_amount_block( X_N_block);
          }
        THIS.Do.M_check_assertions( X_Block);
        // Returns true before M_compile_comment runs, so the comment is left unparsed at this
        // level.
        if (((C_Fun)THIS.hard_link.Obj).F_block_until_comment == ((C_Fun)THIS.hard_link.Obj).F_Current_level) { _ret_ = true; return _ret_;  }
        // The comment statement is stored in X_Block like any other statement. Both counters then
        // restart at zero for the statements that follow it.
        AL4.AL4_object.Object_assign_hard_noincref(ref _v_comment ,THIS.Do.M_compile_comment().Obj);
        X_Block.Add(_v_comment);
        ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = 0; // §§ reset it for the next line
        ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_block = 0; // §§ reset it for the next line
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); return _ret_;   
      }
      case 2 : {
        // A declaration counts as one simple statement only when M_compile_declaration reports
        // success.
        if (THIS.Do.M_compile_declaration( X_Block)) { ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1; }
        return _ret_;
      }
      case 3 : {
        // Only "==>" compiles a return. Any other text starting with '=' returns false without
        // compiling anything or moving the counters.
        if(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol( "==>"))
          {
          ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool( 2);
          // The return statement counts as one simple statement.
          THIS.Do.M_compile_return(X_Block);
          ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1;
          }
        return _ret_;
      }
      case 4 : {
        // '<' starts an output statement, compiled with false as the second argument. Like input
        // below, it counts as one simple statement.
        THIS.Do.M_compile_output( X_Block,  false); ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1;
        return _ret_;
      }
      case 5 : {
        THIS.Do.M_compile_input( X_Block); ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1;
        return _ret_;
      }
      case 6 : {
        // ".." goes straight to M_compile_simple and, unlike the default path, does not raise the
        // simple counter.
        if(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol( "..")) { THIS.Do.M_compile_simple( X_Block); return _ret_;   }
        break;
      }
      case 7 : {
        // F_Left_side is switched on only while the target expression is recognized. The finally
        // block restores the earlier value even if recognition throws.
        bool _old_left_side = ((C_Fun)THIS.hard_link.Obj).F_Left_side;
        try { ((C_Fun)THIS.hard_link.Obj.write).F_Left_side = true;
          AL4.AL4_object.Object_assign_hard_noincref(ref _v_left_expr , C_Expr.M_Recognize(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
          ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(_v_left_expr);
         } finally { ((C_Fun)THIS.hard_link.Obj.write).F_Left_side = _old_left_side;   }
        // The recognized target, also recorded in F_All_expr, is handed with the block to
        // M_Compile_assign.
        THIS.Do.M_Compile_assign( _v_left_expr, X_Block); ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1;
        return _ret_;
      }
    }
// now let's check reserved words for statements
 
    _v_start_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; _v_ident = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
      // The start position saved just above lets several cases rewind the parser so the identifier
      // is read again by the routine they call.
      int _keyword_case = -1;
      string _keyword = _v_ident;
      // Matching is case-sensitive and only on upper-case spellings. All the type names (BOOL,
      // BOOLEAN, BYTE, INT, INTEGER, REAL, STR, STRING) map to case 0. Any other identifier,
      // including an empty one, falls to default.
      switch( (_keyword + "\0")[0] ) {
        case 'B': {
        if(_keyword == "BOOL") { 
        _keyword_case = 0; } else
        if(_keyword == "BOOLEAN") { 
        _keyword_case = 0; } else
        if(_keyword == "BYTE") { 
        _keyword_case = 0; } else
        if(_keyword == "BREAK") { 
        _keyword_case = 4; }
        break;
        }
        case 'I': {
        if(_keyword == "INT") { 
        _keyword_case = 0; } else
        if(_keyword == "INTEGER") { 
        _keyword_case = 0; }
        break;
        }
        case 'R': {
        if(_keyword == "REAL") { 
        _keyword_case = 0; } else
        if(_keyword == "REVERT") { 
        _keyword_case = 11; }
        break;
        }
        case 'S': {
        if(_keyword == "STR") { 
        _keyword_case = 0; } else
        if(_keyword == "STRING") { 
        _keyword_case = 0; } else
        if(_keyword == "STOP") { 
        _keyword_case = 6; }
        break;
        }
        case 'F': {
        if(_keyword == "FOR") { 
        _keyword_case = 1; }
        break;
        }
        case 'C': {
        if(_keyword == "CASE") { 
        _keyword_case = 2; } else
        if(_keyword == "CONTINUE") { 
        _keyword_case = 5; }
        break;
        }
        case 'P': {
        if(_keyword == "PUSH") { 
        _keyword_case = 3; }
        break;
        }
        case 'A': {
        if(_keyword == "ASSERT") { 
        _keyword_case = 7; }
        break;
        }
        case 'D': {
        if(_keyword == "DEBUG") { 
        _keyword_case = 8; }
        break;
        }
        case 'N': {
        if(_keyword == "NATIVE") { 
        _keyword_case = 9; }
        break;
        }
        case 'L': {
        if(_keyword == "LIKE") { 
        _keyword_case = 10; }
        break;
        }
        case 'U': {
        if(_keyword == "UNCOOKED") { 
        _keyword_case = 12; }
        break;
        }
      }

      switch( _keyword_case )
    {  
      // Rewinding to _v_start_pos lets the declaration compiler read the type name itself.
      case 0 : {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = _v_start_pos;
        if (THIS.Do.M_compile_declaration( X_Block))
         { ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1; }
        
        
        break;
      }
      // FOR, CASE and PUSH are block statements: M_block_statement first rejects anything written
      // before the keyword on the same line, and each adds one to the block counter.
      case 1 : {
        THIS.Do.M_block_statement( _v_start_pos);
        THIS.Do.M_compile_for(X_Block);
        ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_block = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_block + 1;
        
        
        break;
      }
      case 2 : {
        THIS.Do.M_block_statement( _v_start_pos);
        THIS.Do.M_compile_case(X_Block);
        ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_block = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_block + 1;
        
        
        break;
      }
      case 3 : {
        THIS.Do.M_block_statement( _v_start_pos);
        THIS.Do.M_compile_push(X_Block);
        ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_block = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_block + 1;
        
        
        break;
      }
      case 4 : {
        THIS.Do.M_compile_break(X_Block); ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1;
        break;
      }
      case 5 : {
        THIS.Do.M_compile_continue(X_Block); ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1;
        break;
      }
      case 6 : {
        THIS.Do.M_compile_stop(X_Block); ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1;
        break;
      }
      // ASSERT is compiled without changing either counter.
      case 7 : {
        THIS.Do.M_compile_assert(X_Block);

        break;
      }
      // DEBUG must stand at the start of its line and is compiled with true, also without
      // counting.
      case 8 : {
        THIS.Do.M_block_statement( _v_start_pos);
        THIS.Do.M_compile_debug(X_Block,  true);
        
        
        break;
      }
      case 9 : {
        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = _v_start_pos; _ret_ = true; return _ret_;  // leave it for be compiled as ASM
      }
      case 10 : {
        THIS.Do.M_compile_like(X_Block); ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1;
        break;
      }
      case 11 : {
        THIS.Do.M_compile_revert(X_Block);
        ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1;
        
        
        break;
      }
      // UNCOOKED raises an error unless modifier 9 is set. The message depends on
      // F_Compiling_like, and the statement is counted as simple in every case.
      case 12 : {
        if (!(((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool( 9)))
          {if ( ((C_Fun)THIS.hard_link.Obj).F_Compiling_like ) { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( AL4.AL4_system.Localize_str[116 + C_Fun.First_localize_item]); } else
              { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( AL4.AL4_system.Localize_str[117 + C_Fun.First_localize_item]); } }
        ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1;
        break;
      }
      // Anything else is rewound and compiled as a simple statement. If the last two entries of
      // X_Block are both assignments with the same non-none F_Var_arg on their destination, the
      // increment is undone. For example, two consecutive assignments to one variable argument
      // count once.
      default: {
      ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple + 1;
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = _v_start_pos; THIS.Do.M_compile_simple( X_Block); AL4.AL4_object.Object_assign_hard(ref _v_prev_assign, AL4.AL4_system.As_obj(X_Block.get_obj(X_Block.Count - 1 - 1), C_Assign.NoneObj_C_Assign.hard_link).Obj);AL4.AL4_object.Object_assign_hard(ref _v_last_assign, AL4.AL4_system.As_obj(X_Block.get_obj(X_Block.Count - 1), C_Assign.NoneObj_C_Assign.hard_link).Obj);if(!AL4.AL4_system.Is_none(((C_Expr)((C_Assign)_v_prev_assign.Obj).F_Dest.Obj).F_Var_arg)
      && ((C_Expr)((C_Assign)_v_prev_assign.Obj).F_Dest.Obj).F_Var_arg.Obj == ((C_Expr)((C_Assign)_v_last_assign.Obj).F_Dest.Obj).F_Var_arg.Obj)
      { ((C_Fun)THIS.hard_link.Obj.write).F_count_compiled_simple = ((C_Fun)THIS.hard_link.Obj).F_count_compiled_simple - 1; }
      
      break;
      }
    }
    // The line is finished only when the parser is at its end. Otherwise the parser is left after
    // the statement just compiled.
    if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); }
    
    
    
    _ret_ = false; return _ret_;
} catch(System.OutOfMemoryException _v_ex_) { AL4.AL4_system.Any_exception(_v_ex_); if (AL4.AL4_system.Recursion_counter > 1) { throw; } else { return false; } } finally { THIS.hard_link.Ref_dec_hard();_v_comment.Ref_dec_hard();_v_left_expr.Ref_dec_hard();_v_prev_assign.Ref_dec_hard();_v_last_assign.Ref_dec_hard(); }   
  }


/// <summary>
/// Takes the current source line up to just before X_Pos, trims it, and reports an error if
/// anything other than blanks precedes the keyword.
/// </summary>
public virtual void M_block_statement( int X_Pos)  {
    
    string  _v_before = "";
    _v_before = C_String_functions.M_Trim( AL4.AL4_system.Substring(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str( ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line), 0,X_Pos - 1));
    if ( !("".Equals(_v_before)) ) { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( AL4.AL4_system.Localize_str[118 + C_Fun.First_localize_item]); }
    
    
    }


/// <summary>
/// Acts only at nesting level 1. Deeper levels return before the reset, so F_assertions keeps
/// accumulating until a level-1 check.
/// </summary>
public virtual void M_check_assertions( AL4.ArrayObjHard X_Block)  {
    
    
    if(((C_Fun)THIS.hard_link.Obj).F_Current_level != 1) { return; }  
    // Warns when tests are being generated, the block is not empty, no assertion was recorded, and
    // the last statement's F_Work is not 15.
    if( ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).Do.M_Generating_test()
        && (X_Block.Count > 0) && (((C_Fun)THIS.hard_link.Obj).F_assertions == 0)
        && !(((C_Statement)X_Block.get_obj(X_Block.Count - 1).Obj).F_Work == 15)) { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Warn( AL4.AL4_system.Localize_str[119 + C_Fun.First_localize_item]); }
    ((C_Fun)THIS.hard_link.Obj.write).F_assertions = 0; // reset
    
    }


/// <summary>
/// Marks the function as having a return and appends a C_Case with F_Work 6 at the current line and
/// level.
/// </summary>
public virtual void M_compile_return( AL4.ArrayObjHard X_Block)  {
    
    AL4.Ref_obj _v_return = C_Case.NoneObj_C_Case.hard_link;AL4.Ref_obj _v_nested = C_Statement.NoneObj_C_Statement.hard_link;
    
    try {{ ((C_Fun)THIS.hard_link.Obj.write).F_Has_return = true;
      AL4.AL4_object.Object_assign_hard(ref _v_return, (C_Case.New().Obj));((C_Case)_v_return.Obj.write).F_Work = 6;((C_Case)_v_return.Obj.write).F_Line =  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;AL4.AL4_object.Object_assign_weak(ref ((C_Case)_v_return.Obj.write).F_Function_,THIS.hard_link.Obj);((C_Case)_v_return.Obj.write).F_Level =  ((C_Fun)THIS.hard_link.Obj).F_Current_level;((C_Statement)_v_return.Obj).Do.CONSTRUCT();
      X_Block.Add( _v_return);
      // Walks F_Nesting from innermost to outermost. Every entry whose F_Work is 10 is flagged
      // F_Intersect through its C_Assign view. The activity counter check runs on each step, as in
      // the other loops here.
      for(int _stop_ = -1, _nest_index = ((C_Fun)THIS.hard_link.Obj).F_Nesting.Count - 1; _nest_index > _stop_; --_nest_index) 
        {if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); };
        AL4.AL4_object.Object_assign_hard(ref _v_nested, (((C_Fun)THIS.hard_link.Obj).F_Nesting.get_obj( _nest_index).Obj));if (((C_Statement)_v_nested.Obj).F_Work == 10) { ((C_Assign)AL4.AL4_system.As_obj(_v_nested,C_Assign.NoneObj_C_Assign.hard_link).Obj.write).F_Intersect = true; } }
      
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
      int _matched = -1; // -1 for no match
      // A following "." or ";" is left in place for the caller. Any other text makes the parser
      // finish the line.
      string _next_char = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char();
      switch ( (_next_char + "\0")[0] )
        {
          case '.': if ( _next_char == "." ) { _matched = 0; } break;
          case ';': if ( _next_char == ";" ) { _matched = 0; } break;
        }
        switch ( _matched ) 
        {
          case 0: {
            return;
          }
          default: { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); break; }
        }
      return; }} catch(System.OutOfMemoryException _v_ex_) { AL4.AL4_system.Any_exception(_v_ex_); if (AL4.AL4_system.Recursion_counter > 1) { throw; } else { return; } } finally { _v_return.Ref_dec_hard();_v_nested.Ref_dec_hard(); }   
    }


public virtual void M_check_amount_simple( int X_N)  {
    
    
    // The limit is 7, so a count of 8 reports the class through M_Detect_bad and a count of 7
    // passes.
    if ( X_N > 7) { ((C_Type)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj).Do.M_Detect_bad( "More then 7 simple statements in block"); }
    
    
    }


public virtual void M_check_amount_block( int X_N)  {
    
    
    // Same limit of 7 as M_check_amount_simple, applied to block statements.
    if ( X_N > 7) { ((C_Type)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj).Do.M_Detect_bad( "More then 7 block statements in a block"); }
    
    
    }


/// <summary>
/// Pins THIS while delegating to C_Expr.M_Recognize on this function's parser.
/// </summary>
public virtual AL4.Ref_obj M_Expr()  {
    AL4.Ref_obj _v_E = C_Expr.NoneObj_C_Expr.hard_link;
    THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;try {{ AL4.AL4_object.Object_assign_hard_noincref(ref _v_E , C_Expr.M_Recognize(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
      return _v_E; // recognizes root of expression
    }} finally { THIS.hard_link.Ref_dec_hard(); }   
  }


/// <summary>
/// Builds a FOR with F_Work 9 and F_Infinite set, appends it to X_Block, and pushes it on F_Nesting
/// with F_nesting_level raised. The body is compiled into a temporary block, the nesting changes
/// are undone, and a semicolon is required. Test functions get an error here, but compilation still
/// continues.
/// </summary>
public virtual void M_compile_for_infinite( AL4.ArrayObjHard X_Block)  {
    
    AL4.Ref_obj _v_for = C_For.NoneObj_C_For.hard_link;AL4.DynAObjHard  _v_Ref_Block = new AL4.DynAObjHard(
  C_Statement.NoneObj_C_Statement.hard_link 
);AL4.Ref_obj _v_stmt = C_Statement.NoneObj_C_Statement.hard_link;
    THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;try {{ if(((C_Fun)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj).F_Is_test) { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err( AL4.AL4_system.Localize_str[120 + C_Fun.First_localize_item]); }  
      
      ((C_Type)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj).Do.M_Detect( 7);
      ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait( ":");
      // The loop records the parser line, a weak link back to this function, and the current level
      // before CONSTRUCT runs.
      AL4.AL4_object.Object_assign_hard(ref _v_for, (C_For.New().Obj));((C_For)_v_for.Obj.write).F_Work = 9;
      ((C_For)_v_for.Obj.write).F_Line =  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
      AL4.AL4_object.Object_assign_weak(ref ((C_For)_v_for.Obj.write).F_Function_,THIS.hard_link.Obj);
      ((C_For)_v_for.Obj.write).F_Level =  ((C_Fun)THIS.hard_link.Obj).F_Current_level;
      ((C_For)_v_for.Obj.write).F_Infinite = true;
      ((C_Statement)_v_for.Obj).Do.CONSTRUCT();
      X_Block.Add( _v_for);
      ((C_Fun)THIS.hard_link.Obj.write).F_Nesting.Add( _v_for);
      ((C_Fun)THIS.hard_link.Obj.write).F_nesting_level = ((C_Fun)THIS.hard_link.Obj).F_nesting_level + 1;
      // Clears the temporary block so the body starts empty.
      _v_Ref_Block.Delete_range( 0,int.MaxValue);
      THIS.Do.M_compile_block( _v_Ref_Block);
      
      // Each body statement is copied into the loop's F_Block_ and also into the current
      // function's F_Keep_statements.
      for(int _count_ = _v_Ref_Block.Count, _stmt_index = 0; _stmt_index < _count_; _stmt_index++) 
        { AL4.AL4_object.Object_assign_hard(ref _v_stmt, (_v_Ref_Block.get_obj( _stmt_index).Obj));
        if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); };
        ((C_For)_v_for.Obj.write).F_Block_.Add(_v_stmt);
        ((C_Fun)((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Current_fun.Obj.write).F_Keep_statements.Add(_v_stmt);
        }
      
      ((C_Fun)THIS.hard_link.Obj).F_Nesting.Remove( _v_for);
      ((C_Fun)THIS.hard_link.Obj.write).F_nesting_level = ((C_Fun)THIS.hard_link.Obj).F_nesting_level - 1; ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Want_semicolon( "ending infinite FOR at " + AL4.AL4_system.Str(((C_For)_v_for.Obj).F_Line + 1));
    // The temporary block is cleared in finally together with the reference releases. The
    // expected-semicolon message above reports the loop's line as F_Line + 1.
    return;}} catch(System.OutOfMemoryException _v_ex_) { AL4.AL4_system.Any_exception(_v_ex_); if (AL4.AL4_system.Recursion_counter > 1) { throw; } else { return; } } finally { THIS.hard_link.Ref_dec_hard();_v_for.Ref_dec_hard();_v_Ref_Block.Clear();_v_stmt.Ref_dec_hard(); }   
    }


/// <summary>
/// Scans F_Nesting from innermost outward, viewing each entry as a C_For (or none). For the first
/// loop whose F_Var is X_V and whose F_Array is none, it returns true. A matching loop with an
/// array does not stop the scan, and the result is false if no such loop is found.
/// </summary>
public virtual bool M_loop_by_range( AL4.Ref_obj X_V)  {
    bool _ret_ = false;
    AL4.Ref_obj _v_for = C_For.NoneObj_C_For.hard_link;
    try {for(int _stop_ = -1, _nest_index = ((C_Fun)THIS.hard_link.Obj).F_Nesting.Count - 1; _nest_index > _stop_; --_nest_index) 
      { if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) { AL4.AL4_system.check_long_operation(); };
        AL4.AL4_object.Object_assign_hard(ref _v_for, AL4.AL4_system.As_obj(((C_Fun)THIS.hard_link.Obj).F_Nesting.get_obj( _nest_index),C_For.NoneObj_C_For.hard_link).Obj); if(((C_For)_v_for.Obj).F_Var.Obj == X_V.Obj)
        { _ret_ = AL4.AL4_system.Is_none(((C_For)_v_for.Obj).F_Array);
          if (_ret_)  { return _ret_; }       }
      }
    return _ret_;} finally { _v_for.Ref_dec_hard(); }   
  }
}
}
