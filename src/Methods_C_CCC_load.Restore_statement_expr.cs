/*
 * Rebuilds compiler objects from a line-based text dump, reading it through the shared parser held
 * in F_ccc. M_restore_case_values reads "type = value" lines until a ";" line and appends one new
 * constant C_Var per line to the caller's array. M_restore_expr builds one C_Expr from a header
 * string of space-separated tokens. When the next line opens a "{" body, it reads "name = value"
 * records until "}", recursing into itself for sub-expressions and into M_restore_fun,
 * M_restore_var, M_restore_field, M_restore_type and M_load_block for the other parts.
 * M_restore_statement loads one nested block and returns its first statement. All of these advance
 * the same parser position, so the order of calls must follow the order of lines in the dump.
 */
namespace AL4_project {
    public partial class Methods_C_CCC_load : global::AL4.Methods_AL4_object {
        /// <summary>
        /// Reads constant values one per line, each as "type = value", and stops at a line that
        /// starts with ";". Every value becomes a new constant C_Var appended to X_V, so X_V grows
        /// by one entry per value line read.
        /// </summary>
        public virtual void M_restore_case_values(
                            global::AL4.ArrayObjHard/*<C_Var>*/ X_V)
        {
            // The compiler is held by a hard link for the whole call because each branch reads its
            // built-in type objects; the finally block releases it.
            global::AL4.Ref_obj/*<C_Compiler>*/ L_Compiler =
              global::AL4_project.C_Compiler.NoneObj_C_Compiler.hard_link;
            int L_c = 0;
            string L_type = "";
            global::AL4.Ref_obj/*<C_Var>*/ L_v =
              global::AL4_project.C_Var.NoneObj_C_Var.hard_link;
            try {
                try {
                    global::AL4.AL4_object.Object_assign_hard(ref L_Compiler,
                      ((C_CCC_load)THIS.hard_link.Obj).F_Compiler_.Obj);
                    // The loop runs from the parser's current line up to and including the line
                    // count. The counter indexes nothing; it only caps the iterations so that
                    // input with no ";" cannot loop forever. For example, F_Line 10 and Count 40
                    // allow at most 31 passes.
                    int L_i32__981_991_ = ((C_Text_parser)((C_CCC_load)THIS
                      .hard_link.Obj).F_ccc.Obj).F_Line;
                    int L_i32__981_991__1 = ((C_Text_parser)((C_CCC_load)THIS
                      .hard_link.Obj).F_ccc.Obj).Do.M_Count();L_i32__981_991__1++;
                    L_c = L_i32__981_991_;
                    for( ; L_c < L_i32__981_991__1; L_c++) 
                    {
                        // Decrements the global activity counter on each pass and calls
                        // check_long_operation once it drops below zero, the same step used in
                        // every loop in this file.
                        if ((global::AL4.AL4_system.global_activity_counter =
                          global::AL4.AL4_system.global_activity_counter -
                          1) < 0) { 
                          global::AL4.AL4_system.check_long_operation();}
                        // A ";" line ends the list. The terminator line is finished with M_Fin
                        // before returning, so the next reader starts after it.
                        if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                          .F_ccc.Obj).Do.M_Symbol(";"))  {
                          ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                            .F_ccc.Obj).Do.M_Fin();
                          return;}
                        // The word before "=" picks the parser for the value; the "=" itself must
                        // follow, since M_Wait consumes it.
                        L_type = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                          .F_ccc.Obj).Do.M_Ident();
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                          .F_ccc.Obj).Do.M_Wait("=");
                        // Each branch makes a fresh constant with F_Line 0 and a type taken from
                        // the compiler, calls CONSTRUCT and only then adds it to X_V. After the
                        // switch, the position is set one past M_Last() and the line is finished,
                        // so any text left after the value is skipped.
                        switch(L_type) { 
                          // A string value is the rest of the line, passed through
                          // M_unquote_string.
                          case "const_str": 
                            {
                            // Assigning a new C_Var replaces the link L_v held for the previous
                            // value line.
                            global::AL4.AL4_object.Object_assign_hard(
                              ref L_v,C_Var.New().Obj);
                            ((C_Var)L_v.Obj.write).F_Line = 0;
                            ((C_Var)L_v.Obj.write).F_Is_const = true;
                            global::AL4.AL4_object.Object_assign_weak(
                              ref ((C_Var)L_v.Obj.write).F_Type_,
                              ((C_Compiler)L_Compiler.Obj).F_TYPE_STR.Obj);
                            ((C_Var)L_v.Obj.write).F_Str_c = 
                              C_CCC_load.M_unquote_string(((C_Text_parser)
                                ((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj)
                                .Do.M_Rest_of_line());
                            ((C_Var)L_v.Obj).Do.CONSTRUCT();
                            X_V.Add(L_v);
                            break;}
                          
                          // F_Bool_c is true only when the value text is the symbol TRUE; any
                          // other text yields false.
                          case "const_bool": 
                            {
                            global::AL4.AL4_object.Object_assign_hard(
                              ref L_v,C_Var.New().Obj);
                            ((C_Var)L_v.Obj.write).F_Line = 0;
                            ((C_Var)L_v.Obj.write).F_Is_const = true;
                            global::AL4.AL4_object.Object_assign_weak(
                              ref ((C_Var)L_v.Obj.write).F_Type_,
                              ((C_Compiler)L_Compiler.Obj).F_TYPE_BOOL.Obj);
                            ((C_Var)L_v.Obj.write).F_Bool_c = ((C_Text_parser)
                              ((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj)
                              .Do.M_Symbol("TRUE");
                            ((C_Var)L_v.Obj).Do.CONSTRUCT();
                            X_V.Add(L_v);
                            break;}
                          
                          // A real value is read with M_Real_number and typed with the compiler's
                          // real type.
                          case "const_real": 
                            {
                            global::AL4.AL4_object.Object_assign_hard(
                              ref L_v,C_Var.New().Obj);
                            ((C_Var)L_v.Obj.write).F_Line = 0;
                            ((C_Var)L_v.Obj.write).F_Is_const = true;
                            global::AL4.AL4_object.Object_assign_weak(
                              ref ((C_Var)L_v.Obj.write).F_Type_,
                              ((C_Compiler)L_Compiler.Obj).F_TYPE_REAL.Obj);
                            ((C_Var)L_v.Obj.write).F_Real_c = ((C_Text_parser)
                              ((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj)
                              .Do.M_Real_number();
                            ((C_Var)L_v.Obj).Do.CONSTRUCT();
                            X_V.Add(L_v);
                            break;}
                          
                          // Any type word other than the three above is read as an integer and
                          // given the compiler's integer type.
                          default: 
                            {
                            global::AL4.AL4_object.Object_assign_hard(
                              ref L_v,C_Var.New().Obj);
                            ((C_Var)L_v.Obj.write).F_Line = 0;
                            ((C_Var)L_v.Obj.write).F_Is_const = true;
                            global::AL4.AL4_object.Object_assign_weak(
                              ref ((C_Var)L_v.Obj.write).F_Type_,
                              ((C_Compiler)L_Compiler.Obj).F_TYPE_INT.Obj);
                            ((C_Var)L_v.Obj.write).F_Int_c = ((C_Text_parser)
                              ((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj)
                              .Do.M_Integer();
                            ((C_Var)L_v.Obj).Do.CONSTRUCT();
                            X_V.Add(L_v);
                            break;}
                          }
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                          .F_ccc.Obj.write).F_Pos = 
                          ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                          .F_ccc.Obj).Do.M_Last() + 1;
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                          .F_ccc.Obj).Do.M_Fin();}
                    }
                catch (global::System.OutOfMemoryException L_exc) {
                    // Out-of-memory is reported through Any_exception. While the recursion counter
                    // shows an enclosing frame it is rethrown so that frame unwinds as well;
                    // otherwise the method returns, and X_V keeps only the values added so far.
                    global::AL4.AL4_system.Any_exception(L_exc);
                    if (global::AL4.AL4_system.Recursion_counter > 1)

                      {throw;}
                    return;}
                }
            finally {
                // Runs on every exit, including the early return at the ";" line, so both hard
                // links are always released.
                L_Compiler.Ref_dec_hard();
                L_v.Ref_dec_hard();}}
        
        
        /// <summary>
        /// Loads one block one level deeper than F_Current_level into a temporary array and returns
        /// the statement at index 0.
        /// </summary>
        public virtual global::AL4.Ref_obj/*<C_Statement>*/
                            M_restore_statement(
                            string X_S)
        {
            global::AL4.Ref_obj/*<C_Statement>*/ L_st =
              global::AL4_project.C_Statement.NoneObj_C_Statement.hard_link;
            global::AL4.DynAObjHard/*<C_Statement,8>*/ L_T =
              new global::AL4.DynAObjHard/*<C_Statement,8>*/
              (global::AL4_project.C_Statement.NoneObj_C_Statement.hard_link);
            try {
                // Empties the temporary array so it holds only what this load adds.
                L_T.Delete_range(0, int.MaxValue);
                // The nesting level passed is the current level plus one, matching the other
                // M_load_block calls in this file.
                THIS.Do.M_load_block(L_T, ((C_CCC_load)THIS.hard_link.Obj)
                  .F_Current_level + 1);
                // The statement is taken into L_st with a hard assignment before the finally block
                // clears L_T.
                global::AL4.AL4_object.Object_assign_hard(ref L_st,
                  L_T.get_obj(0).Obj);
                return L_st;
                }
            finally {L_T.Clear();}}
        
        
        /// <summary>
        /// Rebuilds one expression. X_S is its header line, and any "{ ... }" body follows on the
        /// parser's next lines. The method is reentrant: nested records call it again, and each
        /// call consumes its own body lines.
        /// </summary>
        public virtual global::AL4.Ref_obj/*<C_Expr>*/
                            M_restore_expr(
                            string X_S)
        {
            // The depth check runs before the counter is incremented and outside the try. A call
            // refused here therefore leaves the counter unchanged, and the finally decrement below
            // never runs for it.
            if (global::AL4.AL4_system.Recursion_counter >
              global::AL4.AL4_system.Max_recursion_deep) {
              throw new global::AL4.TooDeepRecursionException();}
            global::AL4.AL4_system.Recursion_counter++;
            global::AL4.Ref_obj/*<C_Expr>*/ L_exp =
              global::AL4_project.C_Expr.NoneObj_C_Expr.hard_link;
            // L_ss first holds the header tokens. Once the last token has been read, it is reused
            // for the line and position parts.
            global::AL4.DynAStr L_ss = new global::AL4.DynAStr();
            byte L_op = 0;
            byte L_sign = 0;
            int L_c = 0;
            string L_arg = "";
            string L_Str = "";
            int L_i = 0;
            global::AL4.Ref_obj/*<C_Expr>*/ L_expr
              = global::AL4_project.C_Expr.NoneObj_C_Expr.hard_link;
            global::AL4.Ref_obj/*<C_Expr>*/ L_e_none
              = global::AL4_project.C_Expr.NoneObj_C_Expr.hard_link;
            // The caller's F_default_type_ is saved here and restored in the inner finally block.
            // A NEW_OBJECT type set while reading this body can therefore affect only this
            // expression and its nested reads.
            try {
            {global::AL4.Ref_obj/*<C_Type>*/ L_prev_def =
              global::AL4_project.C_Type.NoneObj_C_Type.hard_link;
            global::AL4.AL4_object.Object_assign_hard(ref L_prev_def,
              ((C_CCC_load)THIS.hard_link.Obj).F_default_type_.Obj);
            try {{
                L_ss.Delete_range(0, int.MaxValue);
                // Splits the header on spaces. Token 0 names the operation, token 1 the sign for
                // BINARY, and the last token may carry "line/pos=".
                C_String_functions.M_Split(L_ss, X_S, " ");{
                // The first and last characters of token 0 are dropped before matching; an
                // 8-character token, for example, is matched by its 6 inner characters. A name
                // matching no case leaves L_op at 0, the same code as NOP.
                switch(global::AL4.AL4_system.Substring(L_ss.get_str(0),
                  1, L_ss.get_str(0).Length - 1 - 1)) {
                  case "NOP": 
                    L_op = 0;
                    break;
                  
                  case "BINARY": 
                    L_op = 1;
                    break;
                  
                  case "CALL": 
                    L_op = 2;
                    break;
                  
                  case "CALL_BASE": 
                    L_op = 3;
                    break;
                  
                  case "CALL_SYSTEM": 
                    L_op = 4;
                    break;
                  
                  case "VAR": 
                    L_op = 5;
                    break;
                  
                  case "INDEX": 
                    L_op = 6;
                    break;
                  
                  case "TO_REAL": 
                    L_op = 12;
                    break;
                  
                  case "FIELD": 
                    L_op = 7;
                    break;
                  
                  case "NEW_OBJECT": 
                    L_op = 8;
                    break;
                  
                  case "BIT_NOT": 
                    L_op = 13;
                    break;
                  
                  case "NOT": 
                    L_op = 14;
                    break;
                  
                  case "MINUS": 
                    L_op = 15;
                    break;
                  
                  case "ARRAY": 
                    L_op = 9;
                    break;
                  
                  case "TYPECAST": 
                    L_op = 10;
                    break;
                  
                  case "CONST": 
                    L_op = 11;
                    break;
                  }}
                // A sign is parsed only for BINARY (code 1), from token 1 with its first and last
                // characters dropped. For other operations, and for unknown sign names, L_sign
                // stays 0, the same as PLUS.
                if (L_op == 1) {{
                  switch(global::AL4.AL4_system.Substring(L_ss.get_str(1),
                    1, L_ss.get_str(1).Length - 1 - 1)) {
                    case "PLUS": 
                      L_sign = 0;
                      break;
                    
                    case "MINUS": 
                      L_sign = 1;
                      break;
                    
                    case "MUL": 
                      L_sign = 2;
                      break;
                    
                    case "DIV": 
                      L_sign = 3;
                      break;
                    
                    case "MOD": 
                      L_sign = 4;
                      break;
                    
                    case "BIT_AND": 
                      L_sign = 5;
                      break;
                    
                    case "AND": 
                      L_sign = 8;
                      break;
                    
                    case "BIT_OR": 
                      L_sign = 6;
                      break;
                    
                    case "OR": 
                      L_sign = 9;
                      break;
                    
                    case "BIT_XOR": 
                      L_sign = 7;
                      break;
                    
                    case "EQ": 
                      L_sign = 10;
                      break;
                    
                    case "LT": 
                      L_sign = 11;
                      break;
                    
                    case "LE": 
                      L_sign = 14;
                      break;
                    
                    case "GT": 
                      L_sign = 12;
                      break;
                    
                    case "GE": 
                      L_sign = 15;
                      break;
                    
                    case "NE": 
                      L_sign = 13;
                      break;
                    
                    case "IN": 
                      L_sign = 16;
                      break;
                    
                    case "NOT_IN": 
                      L_sign = 17;
                      break;
                    
                    case "LIKE": 
                      L_sign = 18;
                      break;
                    
                    case "NOT_LIKE": 
                      L_sign = 19;
                      break;
                    
                    case "STR_PLUS": 
                      L_sign = 20;
                      break;
                    }}
                    }
                // The new expression is owned by F_Current_f. F_Is_param is set when a header
                // token is "Is_param=yes", and F_Is_const is set only for CONST (code 11).
                global::AL4.AL4_object.Object_assign_hard(ref L_exp,
                  global::AL4_project.
                  C_Expr.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj)
                  .F_Current_f).Obj);
                ((C_Expr)L_exp.Obj.write).F_Operation = L_op;
                ((C_Expr)L_exp.Obj.write).F_Sign = L_sign;
                ((C_Expr)L_exp.Obj.write).F_Is_param = L_ss.Contains("Is_param=yes");
                ((C_Expr)L_exp.Obj.write).F_Is_const = L_op == 11;
                // If the last token starts with "line/pos=", the remainder is split on "/" into
                // line and position. For example, "line/pos=12/5" gives F_At_line 12 and F_At_pos
                // 5. L_ss can be overwritten here because the header tokens are no longer needed.
                if (C_String_functions.M_Starting(L_ss.get_str(L_ss.Count - 1),
                "line/pos=")) {
                  C_String_functions.M_Split(L_ss,
                    global::AL4.AL4_system.Substring(L_ss.get_str
                    (L_ss.Count - 1), "line/pos=".Length,
                    L_ss.get_str(L_ss.Count - 1).Length - 1), "/");
                  ((C_Expr)L_exp.Obj.write).F_At_line = 
                    global::AL4.AL4_system.Int(L_ss.get_str(0));
                  ((C_Expr)L_exp.Obj.write).F_At_pos =
                    global::AL4.AL4_system.Int(L_ss.get_str(1));}
                // Finishes the current line if the parser stands at its end, so the "{" check
                // below looks at the next line.
                if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj)
                  .Do.M_End_of_line())  {
                  ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj)
                    .Do.M_Fin();}
                // Without a "{" the expression has no body and is returned as built. The finally
                // blocks still restore the default type and decrement the counter.
                if (!((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj)
                  .Do.M_Symbol("{"))  {return L_exp;}
                ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj)
                  .Do.M_Fin();
                // Bounds the body loop by the remaining line count, just as the case-value loop is
                // bounded.
                int L_i32__1240_1317_ = ((C_Text_parser)((C_CCC_load)THIS
                  .hard_link.Obj).F_ccc.Obj).F_Line;
                int L_i32__1240_1317__1 = ((C_Text_parser)((C_CCC_load)THIS
                  .hard_link.Obj).F_ccc.Obj).Do.M_Count();L_i32__1240_1317__1++;
                L_c = L_i32__1240_1317_;
                for( ; L_c < L_i32__1240_1317__1; L_c++) 
                {
                    if ((global::AL4.AL4_system.global_activity_counter =
                      global::AL4.AL4_system.global_activity_counter -
                      1) < 0) { 
                      global::AL4.AL4_system.check_long_operation();}
                    // A "}" line closes the body and returns the expression with every record
                    // applied.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                      .F_ccc.Obj).Do.M_Symbol("}"))  {
                      return L_exp;}
                    // The record line is read and finished before the switch. Any recursive
                    // restore therefore starts on the following line, which is where a nested "{"
                    // body would be.
                    L_arg = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                      .F_ccc.Obj).Do.M_Ident();
                    ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                      .F_ccc.Obj).Do.M_Wait("=");
                    L_Str = ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                      .F_ccc.Obj).Do.M_Rest_of_line();((C_Text_parser)
                    ((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                    // Each record name fills one part. Arg1_, Arg2_, Arg3_, This_, Array_ and
                    // Owned_ recurse into M_restore_expr, and Fun_ uses M_restore_fun. Names
                    // matching no case are skipped.
                    switch(L_arg) { 
                      case "Arg1_": 
                        global::AL4.AL4_object.Object_assign_weak(
                        ref ((C_Expr)L_exp.Obj.write).F_Arg1_, THIS.Do.
                        M_restore_expr(L_Str).Obj);
                        break;
                      
                      case "Arg2_": 
                        global::AL4.AL4_object.Object_assign_weak(
                        ref ((C_Expr)L_exp.Obj.write).F_Arg2_, THIS.Do
                        .M_restore_expr(L_Str).Obj);
                        break;
                      
                      case "Arg3_": 
                        global::AL4.AL4_object.Object_assign_weak(
                        ref ((C_Expr)L_exp.Obj.write).F_Arg3_, THIS.Do
                        .M_restore_expr(L_Str).Obj);
                        break;
                      
                      case "Fun_": 
                        global::AL4.AL4_object.Object_assign_weak(
                        ref ((C_Expr)L_exp.Obj.write).F_Fun_, THIS
                        .Do.M_restore_fun(L_Str).Obj);
                        break;
                      
                      case "This_": 
                        global::AL4.AL4_object.Object_assign_weak(
                        ref ((C_Expr)L_exp.Obj.write).F_This_, THIS
                        .Do.M_restore_expr(L_Str).Obj);
                        break;
                      
                      case "Var_arg": 
                        {
                        // For FIELD (code 7), M_restore_field resolves the field against Arg1_. If
                        // Arg1_ is still none, a temporary VAR expression (code 5) is placed
                        // there. It refers to the compiler's THIS variable and is typed with the
                        // current default type.
                        if (L_op == 7) {
                          // Saves Arg1_ so the finally block can put it back, which leaves any
                          // temporary expression visible only to M_restore_field.
                          global::AL4.Ref_obj/*<C_Expr>*/ L_arg1_saved =
                            global::AL4_project.C_Expr.NoneObj_C_Expr.hard_link;
                          global::AL4.AL4_object.Object_assign_hard(
                            ref L_arg1_saved, ((C_Expr)L_exp.Obj).F_Arg1_.Obj);
                          try {
                            if (global::AL4.AL4_system.Is_none(((C_Expr)L_exp.Obj)
                              .F_Arg1_))  {
                              global::AL4.AL4_object.Object_assign_weak(
                                ref ((C_Expr)L_exp.Obj.write).F_Arg1_,
                                global::AL4_project.C_Expr.New()
                                .Owned_by(THIS.Do.M_class()).Obj);
                              ((C_Expr)((C_Expr)L_exp.Obj).F_Arg1_.Obj.write)
                                .F_Operation = 5;
                              global::AL4.AL4_object.Object_assign_hard(
                                ref ((C_Expr)((C_Expr)L_exp.Obj).F_Arg1_.Obj
                                .write).F_Var_arg,
                                ((C_Compiler)((C_CCC_load)THIS.hard_link.Obj)
                                .F_Compiler_.Obj).F_THIS_var.Obj);
                              global::AL4.AL4_object.Object_assign_weak(
                                ref ((C_Expr)((C_Expr)L_exp.Obj).F_Arg1_.Obj
                                .write).F_Type_obj_,
                                ((C_CCC_load)THIS.hard_link.Obj)
                                .F_default_type_.Obj);}
                            // Runs after the Arg1_ fallback, so M_restore_field always receives a
                            // non-none object expression.
                            global::AL4.AL4_object.Object_assign_hard(
                              ref ((C_Expr)L_exp.Obj.write).F_Var_arg,
                              THIS.Do.M_restore_field(((C_Expr)L_exp.Obj).F_Arg1_,
                                L_Str).Obj);}
                          finally {
                            // Restores the saved Arg1_, even when that is none, whether or not
                            // M_restore_field throws.
                            global::AL4.AL4_object.Object_assign_weak(
                              ref ((C_Expr)L_exp.Obj.write).F_Arg1_,
                              L_arg1_saved.Obj);}}
                        else {
                          // For every operation other than FIELD, the variable is resolved by
                          // M_restore_var from the record text alone.
                          global::AL4.AL4_object.Object_assign_hard(
                            ref ((C_Expr)L_exp.Obj.write).F_Var_arg,
                            THIS.Do.M_restore_var(L_Str)
                            .Obj);}
                        break;}
                      
                      // Reads item lines until a ";" line. On each line, the text before "=" is
                      // skipped and the rest is restored as an expression and appended to F_Items_
                      // in reading order.
                      case "items": 
                        {
                        int L_i32__1043_1127_ = ((C_Text_parser)((C_CCC_load)THIS
                          .hard_link.Obj).F_ccc.Obj).F_Line;
                        int L_i32__1043_1127__1 = ((C_Text_parser)((C_CCC_load)THIS
                          .hard_link.Obj).F_ccc.Obj).Do.M_Count();L_i32__1043_1127__1++;
                        L_i = L_i32__1043_1127_;
                        for( ; L_i < L_i32__1043_1127__1; L_i++) 
                        {
                            // The same activity check as in the outer loops, applied to each item
                            // line.
                            if ((global::AL4.AL4_system.global_activity_counter =
                              global::AL4.AL4_system.global_activity_counter -
                              1) < 0) { 
                              global::AL4.AL4_system.check_long_operation();}
                            if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                              .F_ccc.Obj).Do.M_Symbol(";"))  {
                              break;}
                            ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                              .F_ccc.Obj).Do.M_Skip_sp();
                            ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                              .F_ccc.Obj).Do.M_Skip_to("=");
                            ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                              .F_ccc.Obj).Do.M_Wait("=");
                            // The item line is finished before the recursive call, so a nested
                            // item body is read from the next line.
                            L_Str = ((C_Text_parser)((C_CCC_load)THIS.hard_link
                              .Obj).F_ccc.Obj).Do.M_Rest_of_line();((C_Text_parser)
                            ((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
                            global::AL4.AL4_object.Object_assign_hard(ref L_expr,
                              THIS.Do.M_restore_expr(L_Str).Obj);
                            if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                              .F_ccc.Obj).Do.M_End_of_line()) {
                              ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                                .F_ccc.Obj).Do.M_Fin();}
                            ((C_Expr)L_exp.Obj.write).F_Items_.Add(L_expr);}
                        // For ARRAY (code 9), the expression type is taken from M_Type_expr of the
                        // last item read, held in L_expr.
                        if (L_op == 9) {
                          global::AL4.AL4_object.Object_assign_weak(
                            ref ((C_Expr)L_exp.Obj.write).F_Type_obj_,
                            ((C_Expr)L_expr.Obj).Do.M_Type_expr()
                            .Obj);}
                        ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                          .F_ccc.Obj).Do.M_Fin();
                        break;}
                      
                      // Reads the expression type. For NEW_OBJECT (code 8), that type also becomes
                      // F_default_type_, so records read later in this same body, such as
                      // Assignments_, see it until the finally block restores the previous value.
                      case "Type_obj_": 
                        global::AL4.AL4_object.Object_assign_weak(
                        ref ((C_Expr)L_exp.Obj.write).F_Type_obj_, THIS
                        .Do.M_restore_type(L_Str).Obj);
                        if (L_op == 8) {
                          global::AL4.AL4_object.Object_assign_weak(
                            ref ((C_CCC_load)THIS.hard_link.Obj.write)
                            .F_default_type_,
                            ((C_Expr)L_exp.Obj).F_Type_obj_.Obj);}
                        break;
                      
                      // Assignment statements are loaded as a nested block one level deeper,
                      // straight into the expression's F_Assignments_ list.
                      case "Assignments_": 
                        THIS.Do.M_load_block(((C_Expr)L_exp.Obj).F_Assignments_,
                          ((C_CCC_load)THIS.hard_link.Obj).F_Current_level
                          + 1);
                        break;
                      
                      // The statements that run before the assignment are loaded in the same way,
                      // into F_Before_assign_.
                      case "Before_assign_": 
                        THIS.Do.M_load_block(
                        ((C_Expr)L_exp.Obj).F_Before_assign_,
                        ((C_CCC_load)THIS.hard_link.Obj).F_Current_level + 1);
                        break;
                      
                      case "Array_": 
                        global::AL4.AL4_object.Object_assign_weak(
                        ref ((C_Expr)L_exp.Obj.write).F_Array_, THIS
                        .Do.M_restore_expr(L_Str).Obj);
                        break;
                      
                      case "Owned_": 
                        global::AL4.AL4_object.Object_assign_weak(
                        ref ((C_Expr)L_exp.Obj.write).F_Owned_, THIS
                        .Do.M_restore_expr(L_Str).Obj);
                        break;
                      
                      // Marks the expression constant and takes F_Total_const from the number at
                      // the end of the record text.
                      case "Is_const": 
                        ((C_Expr)L_exp.Obj.write).F_Is_const = true;
                        ((C_Expr)L_exp.Obj.write).F_Total_const = 
                          C_CCC_load.M_ending_number(L_Str);
                        break;
                      
                      // This flag and the other "yes" flags below are true only when the text is
                      // exactly "yes".
                      case "Calculated": 
                        ((C_Expr)L_exp.Obj.write).F_Calculated = "yes"
                        .Equals(L_Str);
                        break;
                      
                      case "Replace_index": 
                        ((C_Expr)L_exp.Obj.write).F_Replace_index = L_Str;
                        break;
                      
                      case "Pass_by_ref": 
                        ((C_Expr)L_exp.Obj.write).F_Pass_by_ref = "yes".Equals(L_Str);
                        break;
                      
                      case "Is_star_operation": 
                        ((C_Expr)L_exp.Obj.write).F_Is_star_operation = "yes"
                        .Equals(L_Str);
                        break;
                      
                      // Registers a localized entry on the current class by appending one element
                      // to each of F_Localize_n, F_Localize_s and F_Localize_line, keeping the
                      // three lists at equal length. F_Localize_i is the new index: with 3 entries
                      // already present, it becomes 3.
                      case "Localize_n": 
                        ((C_Expr)L_exp.Obj.write).F_Localize_n =
                          C_CCC_load.M_Leading_word(L_Str);
                        ((C_Type)THIS.Do.M_class().Obj.write).F_Localize_n
                        .Add(((C_Expr)L_exp.Obj).F_Localize_n)
                        ;
                        // Resets L_e_none to none before the new expression is assigned to it.
                        global::AL4.AL4_object.Object_assign_hard(ref L_e_none,
                          global::AL4_project.C_Expr.NoneObj_C_Expr.hard_link.
                          Obj);
                        global::AL4.AL4_object.Object_assign_hard(ref
                        L_e_none, global::AL4_project.C_Expr.New()
                        .Owned_by(THIS.Do.M_class()).Obj);
                        ((C_Expr)L_e_none.Obj.write).F_Operation = 11;
                        // The CONST expression (code 11) stored in F_Localize_s shares this
                        // expression's F_Var_arg.
                        global::AL4.AL4_object.Object_assign_hard(ref
                        ((C_Expr)L_e_none.Obj.write).F_Var_arg,
                        ((C_Expr)L_exp.Obj).F_Var_arg.Obj);
                        ((C_Type)THIS.Do.M_class().Obj.write).F_Localize_s.Add(L_e_none);
                        ((C_Type)THIS.Do.M_class().Obj.write).F_Localize_line.Add(0);
                        ((C_Expr)L_exp.Obj.write).F_Localize_i =
                        ((C_Type)THIS.Do.M_class().Obj).F_Localize_n.Count - 1;
                        break;}
                    // After each record, finishes the line if the parser stands at its end, so the
                    // next pass starts on a fresh line.
                    if (((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                      .F_ccc.Obj).Do.M_End_of_line()) {
                      ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj)
                        .F_ccc.Obj).Do.M_Fin();}}
                }}
                finally {
                  // Puts back the default type saved on entry, on every exit from the body,
                  // including the return at "}".
                  global::AL4.AL4_object.Object_assign_weak(
                    ref ((C_CCC_load)THIS.hard_link.Obj.write).F_default_type_,
                    L_prev_def.Obj);}
                }
                // Reached only when the line budget runs out before a "}" line, and returns the
                // expression as built so far.
                return L_exp;
                }
            catch (global::System.OutOfMemoryException L_exc) {
                // Out-of-memory is rethrown while the counter shows an enclosing frame. Otherwise
                // it is reported, and the none expression is returned.
                global::AL4.AL4_system.Any_exception(L_exc);
                if (global::AL4.AL4_system.Recursion_counter > 1)
                  {throw;}
                return C_Expr.NoneObj_C_Expr.hard_link;}
            catch (global::AL4.TooDeepRecursionException L_exc) {
                // The depth error thrown by a nested call is handled the same way: it unwinds
                // through the nested calls, and an outermost call returns the none expression.
                global::AL4.AL4_system.Any_exception(L_exc);
                if (global::AL4.AL4_system.Recursion_counter > 1)
                  {throw;}
                return C_Expr.NoneObj_C_Expr.hard_link;}
            
            finally {global::AL4.AL4_system.Recursion_counter--;
                L_ss.Clear();
                L_expr.Ref_dec_hard();
                L_e_none.Ref_dec_hard();}}}}
