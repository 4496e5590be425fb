/*
 * Compiles one assignment statement into statement objects appended to a block, starting from a
 * left-hand expression that has already been recognized. M_Compile_assign reads the operator from
 * the function's parser and validates the left side. It then recognizes the right side and builds
 * a C_Assign, whose source or destination may be rewritten into a setter call, a trap-write call,
 * a temporary variable or a compound binary expression. M_right_side_is_new_object and M_binary
 * are helpers on that path. All three methods share the parser, whose F_Pos they move and restore
 * to place error messages. Hard references they take are released in finally blocks, except a
 * result handed back to the caller.
 */
using System;
using AL4 ;
namespace AL4_project {
    public partial class Methods_C_Fun : AL4.Methods_AL4_object {
        /// <summary>
        /// Parses the operator after X_Left, then the right side, and appends the resulting
        /// statements to X_Block. Most paths add one C_Assign. A new object of a different type
        /// adds two: a store into a temp and then the real assignment. The "&lt;&lt;" path is
        /// handed to M_compile_append, and errors may add nothing. Checks run before the operator
        /// is judged, so a read-only error can be reported even when the text turns out not to be
        /// an assignment.
        /// </summary>
        public virtual void M_Compile_assign(AL4.Ref_obj X_Left, AL4.ArrayObjHard X_Block){
            int startPos = 0;
            bool isAssignOp = false;
            string opText = "";
            bool leftIsArray = false;
            // Every reference local starts at a shared none object, so the finally block can call
            // Ref_dec_hard on each of them on every exit path without null checks.
            AL4.Ref_obj assign = C_Assign.NoneObj_C_Assign.hard_link;
            int exprPos = 0;
            // Snapshot of the left variable's F_Count_ref, taken before the right side is
            // recognized, so the code can tell whether the right side mentions the left variable.
            int countRefBefore = 0;
            bool wasReferenced = false;
            AL4.Ref_obj source = C_Expr.NoneObj_C_Expr.hard_link;
            bool refAdded = false;
            AL4.Ref_obj sourceType = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj destType = C_Type.NoneObj_C_Type.hard_link;
            bool needTemp = false;
            AL4.Ref_obj tempVar = C_Var.NoneObj_C_Var.hard_link;
            AL4.Ref_obj innerSource = C_Expr.NoneObj_C_Expr.hard_link;
            bool leftReadOnly = false;
            // The position of an operator in this array becomes the sign code passed to M_binary.
            // For example "*=" is index 2 and "&&=" is index 8, so reordering the array changes
            // the generated operations.
            string[] compoundOps = { "+=", "-=", "*=", "/=", "%=", "&=", "|=", "^=", "&&=", "||=" };
            // Keeps the current function alive for the duration of the call. It is balanced by the
            // first Ref_dec_hard in the finally block.
            THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
            try {
                try {
                    // F_has_assignments_to_fields is only ever OR-ed to true here, never cleared.
                    // It becomes set as soon as the left side matches one of these operation-code
                    // patterns, including a nested check on the left's first argument for code 6
                    // and on the variable's owning type kind for code 5.
                    C_Expr left = (C_Expr)X_Left.Obj;
                    ((C_Fun)THIS.hard_link.Obj.write).F_has_assignments_to_fields =
                        ((C_Fun)THIS.hard_link.Obj).F_has_assignments_to_fields
                        || left.F_Operation == 7
                        || (left.F_Operation == 6 && ((C_Expr)left.F_Arg1_.Obj).F_Operation == 7)
                        || (left.F_Operation == 5 && ((C_Type)((C_Var)left.F_Var_arg.Obj).F_In_type_.Obj).F_Kind == 5);
                    ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
                    // startPos marks where the operator text begins. It is used to cut out opText
                    // and to rewind the parser for the "<<" path.
                    startPos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                    // Each branch tries only the operators that start with the peeked character.
                    // Any other character leaves isAssignOp false, which sends control to the
                    // non-assignment handling below.
                    switch (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char()) {
                        case "<":
                            isAssignOp = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("<<");
                            break;
                        case "=":
                            // "==" is rejected first so that a comparison is not consumed as a
                            // single "=" assignment.
                            isAssignOp = !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("==");
                            isAssignOp = isAssignOp && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("=");
                            break;
                        case "+":
                            isAssignOp = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("+=");
                            break;
                        case "-":
                            isAssignOp = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("-=");
                            break;
                        case "*":
                            isAssignOp = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("*=");
                            break;
                        case "/":
                            isAssignOp = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("/=");
                            break;
                        case "%":
                            isAssignOp = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("%=");
                            break;
                        case "&":
                            isAssignOp = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("&=");
                            // "&=" is tried before "&&=". If the first match fails, the parser is
                            // asked for the longer form.
                            isAssignOp = isAssignOp || ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("&&=");
                            break;
                        case "|":
                            isAssignOp = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("|=");
                            isAssignOp = isAssignOp || ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("||=");
                            break;
                        case "^":
                            isAssignOp = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("^=");
                            break;
                    }
                    // Cuts the source line from startPos up to the parser position after the
                    // operator match, then trims it. opText therefore holds exactly the operator
                    // that was consumed, for example "+=", or possibly an empty string when
                    // nothing matched.
                    opText = C_String_functions.M_Trim(AL4.AL4_system.Substring(
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Source.get_str(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line),
                        startPos,
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos - 1));
                    leftIsArray = left.Do.M_Is_array();
                    // The read-only check is skipped only for "<<" applied to an array. An error
                    // is raised only if every escape route fails: no variable setter usable with a
                    // plain "=", no function setter usable with a plain "=", no modifier-1
                    // exception inside a new-object context, and no "<<" on a kind-5 type that
                    // offers a Write function found by M_Search_fun.
                    if (!"<<".Equals(opText) || !leftIsArray) {
                        if (THIS.Do.M_is_read_only(X_Left)
                            && (AL4.AL4_system.Is_none(((C_Var)left.F_Var_arg.Obj).F_Setter_method_) || !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Allow_assign_to_fields || !"=".Equals(opText))
                            && (AL4.AL4_system.Is_none(((C_Fun)left.F_Fun_.Obj).F_Setter_) || !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Allow_assign_to_fields || !"=".Equals(opText))
                            && (!((C_Fun)THIS.hard_link.Obj).F_In_new_obj || !((C_Var)left.F_Var_arg.Obj).F_Modifier.get_bool(1))
                            && (!"<<".Equals(opText) || ((C_Type)((C_Var)left.F_Var_arg.Obj).F_Type_.Obj).F_Kind != 5 || AL4.AL4_system.Is_none(((C_Type)((C_Var)left.F_Var_arg.Obj).F_Type_.Obj).Do.M_Search_fun("Write", 4, false)))) {
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[250 + C_Fun.First_localize_item]);
                        }
                    }
                    // Without an assignment operator, only two forms are accepted. One is a
                    // call-like expression (codes 2, 3 or 4) whose function returns nothing; it is
                    // kept as a statement. The other is code 11 referring to the compiler's
                    // F_NONE_c, which compiles to nothing.
                    if (!isAssignOp) {
                        if ((left.F_Operation == 2 || left.F_Operation == 3 || left.F_Operation == 4)
                            && AL4.AL4_system.Is_none(((C_Fun)left.F_Fun_.Obj).F_Result)) {
                            // Here the C_Assign carries only F_Source, which is the left
                            // expression itself. No destination is set, so the call is emitted as
                            // a standalone statement.
                            AL4.AL4_object.Object_assign_hard(ref assign, C_Assign.New().Obj);
                            AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Source, X_Left.Obj);
                            AL4.AL4_object.Object_assign_weak(ref ((C_Assign)assign.Obj.write).F_Function_, THIS.hard_link.Obj);
                            ((C_Assign)assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                            ((C_Assign)assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                            ((C_Statement)assign.Obj).Do.CONSTRUCT();
                            // New-object sub-expressions inside the call are extracted into
                            // X_Block first, and they must precede the statement that uses them.
                            // That is why the assign is added afterwards.
                            THIS.Do.M_extract_new_operations(((C_Assign)assign.Obj).F_Source, X_Block, 0);
                            X_Block.Add(assign);
                            return;
                        }
                        if (left.F_Operation == 11
                            && left.F_Var_arg.Obj == ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_NONE_c.Obj) {
                            return;
                        }
                        // Any other left side followed by a non-operator is an error. The message
                        // is followed by the upcoming source text from M_Next20, and M_Fin is
                        // called before returning, so nothing is added to the block.
                        THIS.Do.M_err(AL4.AL4_system.Localize_str[251 + C_Fun.First_localize_item] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                        return;
                    }
                    // Per-operation validation of the destination. Codes not listed here (for
                    // example 6 and 7) pass without checks at this point.
                    switch (left.F_Operation) {
                        case 5:
                            // A variable flagged as a loop variable, whose type has kind 1 and for
                            // which M_loop_by_range holds, may not be assigned.
                            if (((C_Var)left.F_Var_arg.Obj).F_Is_loop
                                && ((C_Type)((C_Var)left.F_Var_arg.Obj).F_Type_.Obj).F_Kind == 1
                                && THIS.Do.M_loop_by_range(left.F_Var_arg)) {
                                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[252 + C_Fun.First_localize_item]);
                            }
                            break;
                        case 11:
                            // Code 11 may be assigned only when it refers to the compiler's
                            // F_NONE_c object; anything else is an error.
                            if (left.F_Var_arg.Obj != ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_NONE_c.Obj) {
                                THIS.Do.M_err(AL4.AL4_system.Localize_str[253 + C_Fun.First_localize_item]);
                            }
                            break;
                        case 2: case 3: case 4:
                            // For call-like destinations the checks apply only when the function's
                            // trap field does not already designate this same function as its
                            // write trap.
                            if (((C_Var)((C_Fun)left.F_Fun_.Obj).F_Trap_field.Obj).F_Trap_write_.Obj != left.F_Fun_.Obj) {
                                // A "." function with a setter is compiled as a setter call
                                // through M_call_setter_of_dot. Only plain "=" is allowed there; a
                                // compound operator reports an error but still goes on to the
                                // setter call.
                                if (".".Equals(((C_Fun)left.F_Fun_.Obj).F_Names.get_str(0))
                                    && !AL4.AL4_system.Is_none(((C_Fun)left.F_Fun_.Obj).F_Setter_)) {
                                    if (!"=".Equals(opText)) {
                                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[254 + C_Fun.First_localize_item]);
                                    }
                                    THIS.Do.M_call_setter_of_dot(X_Left, X_Block);
                                    return;
                                }
                                // The error is raised when there is no trap field, no setter is
                                // usable (none, or assignment to fields not allowed), and the
                                // operator is not "<<".
                                if (AL4.AL4_system.Is_none(((C_Fun)left.F_Fun_.Obj).F_Trap_field)
                                    && (AL4.AL4_system.Is_none(((C_Fun)left.F_Fun_.Obj).F_Setter_) || !((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Allow_assign_to_fields)
                                    && !"<<".Equals(opText)) {
                                    THIS.Do.M_err(AL4.AL4_system.Localize_str[255 + C_Fun.First_localize_item]);
                                }
                            }
                            break;
                        case 0: case 1: case 8: case 9: case 10: case 12: case 13: case 14: case 15:
                            THIS.Do.M_err(AL4.AL4_system.Localize_str[256 + C_Fun.First_localize_item]);
                            break;
                    }
                    // For "<<" the parser is rewound to startPos so that M_compile_append re-reads
                    // the operator itself. The last destination is recorded only when
                    // F_Fix_last_dest is not set.
                    if ("<<".Equals(opText)) {
                        ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = startPos;
                        if (!((C_Fun)THIS.hard_link.Obj).F_Fix_last_dest) {
                            THIS.Do.M_Set_last_dest(X_Left, false);
                        }
                        THIS.Do.M_compile_append(X_Left, X_Block);
                        return;
                    }
                    // exprPos is the start of the right side. It is later used to place errors on
                    // the right side rather than at the end of the statement.
                    exprPos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                    // Recognizing the right side may increment the left variable's F_Count_ref.
                    // For example, 2 before and 3 after gives refAdded true, meaning the right
                    // side mentions the left variable.
                    countRefBefore = ((C_Var)left.F_Var_arg.Obj).F_Count_ref;
                    wasReferenced = countRefBefore > 0;
                    ((C_Var)left.F_Var_arg.Obj.write).F_Used_for_w = false;
                    // The recognized expression's own hard reference is adopted without an
                    // increment, so the single release in finally balances it.
                    AL4.AL4_object.Object_assign_hard_noincref(ref source, C_Expr.M_Recognize(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj);
                    ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(source);
                    // Extraction of new operations gets flag 1 only for left operation code 6, and
                    // 0 otherwise. The extracted statements are placed in X_Block ahead of the
                    // assignment.
                    if (left.F_Operation == 6) {
                        THIS.Do.M_extract_new_operations(source, X_Block, 1);
                    }
                    else {
                        THIS.Do.M_extract_new_operations(source, X_Block, 0);
                    }
                    C_Expr.M_Check_structure_clone_dismiss(source, ((C_Fun)THIS.hard_link.Obj).F_Parse);
                    refAdded = ((C_Var)left.F_Var_arg.Obj).F_Count_ref > countRefBefore;
                    if (((C_Expr)source.Obj).Do.M_Is_new()) {
                        // Creating a new object with operation code 8 while the right side also
                        // references the left variable is reported, naming the variable.
                        if (refAdded && ((C_Expr)source.Obj).F_Operation == 8) {
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[257 + C_Fun.First_localize_item] + ": " + ((C_Var)left.F_Var_arg.Obj).Do.M_Whole_name());
                        }
                        // Checks weak or local-only destinations against the new object, with
                        // errors positioned at exprPos.
                        THIS.Do.M_right_side_is_new_object(X_Left, source, exprPos);
                        // When the new object is an array, the left variable is marked as read and
                        // its reference count is bumped by one.
                        if (!AL4.AL4_system.Is_none(((C_Expr)source.Obj).F_Array_)) {
                            ((C_Var)left.F_Var_arg.Obj.write).F_Used_for_r = true;
                            ((C_Var)left.F_Var_arg.Obj.write).F_Count_ref = ((C_Var)left.F_Var_arg.Obj).F_Count_ref + 1;
                        }
                        // Assigning a new object to RESULT (with a destination type kind other
                        // than 7) marks the function as F_has_new. Unless the function has
                        // modifier 1, the object must be owned or be an array; otherwise an error
                        // names the function by the last entry of F_Names.
                        if (((C_Type)left.Do.M_Type_expr().Obj).F_Kind != 7
                            && "RESULT".Equals(((C_Var)left.F_Var_arg.Obj).F_Names.get_str(0))) {
                            ((C_Fun)THIS.hard_link.Obj.write).F_has_new = true;
                            if (!((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(1)
                                && AL4.AL4_system.Is_none(((C_Expr)source.Obj).F_Owned_)
                                && AL4.AL4_system.Is_none(((C_Expr)source.Obj).F_Array_)) {
                                Methods_C_Parser parserDo = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do;
                                parserDo.M_Err(AL4.AL4_system.Localize_str[258 + C_Fun.First_localize_item] + " "
                                    + ((C_Fun)THIS.hard_link.Obj).F_Names.get_str(((C_Fun)THIS.hard_link.Obj).F_Names.Count - 1) + " "
                                    + AL4.AL4_system.Localize_str[259 + C_Fun.First_localize_item]);
                            }
                        }
                    }
                    AL4.AL4_object.Object_assign_hard(ref sourceType, ((C_Expr)source.Obj).Do.M_Type_expr().Obj);
                    AL4.AL4_object.Object_assign_hard(ref destType, left.Do.M_Type_expr().Obj);
                    // A temp is needed only when the source is a new object, its type differs from
                    // the destination type, X_Left is not none, and the left operation is not code
                    // 11.
                    needTemp = ((C_Expr)source.Obj).Do.M_Is_new();
                    if (needTemp) {
                        needTemp = needTemp && sourceType.Obj != destType.Obj;
                        needTemp = needTemp && !AL4.AL4_system.Is_none(X_Left);
                        needTemp = needTemp && left.F_Operation != 11;
                    }
                    if (needTemp) {
                        // The temp gets a name from the per-function counter, for example
                        // F_temp_local 3 gives "_temp3" and moves the counter to 4. It has line
                        // -1, a reference count of 1 and the write flag set, and it is added to
                        // the function's locals.
                        AL4.AL4_object.Object_assign_hard(ref tempVar, C_Var.New().Obj);
                        ((C_Var)tempVar.Obj.write).F_Names.Add("_temp" + AL4.AL4_system.Str(((C_Fun)THIS.hard_link.Obj).F_temp_local));
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)tempVar.Obj.write).F_Type_, ((C_Expr)source.Obj).Do.M_Type_expr().Obj);
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)tempVar.Obj.write).F_In_fun_, THIS.hard_link.Obj);
                        ((C_Var)tempVar.Obj.write).F_Line = -1;
                        ((C_Var)tempVar.Obj.write).F_Count_ref = 1;
                        ((C_Var)tempVar.Obj.write).F_Used_for_w = true;
                        ((C_Var)tempVar.Obj).Do.CONSTRUCT();
                        ((C_Fun)THIS.hard_link.Obj).F_Local_var.Add(tempVar);
                        ((C_Fun)THIS.hard_link.Obj.write).F_temp_local = ((C_Fun)THIS.hard_link.Obj).F_temp_local + 1;
                        // First statement: the temp (an operation-5 expression bound to tempVar)
                        // receives the new object. It is added to X_Block before the real
                        // assignment built below.
                        AL4.AL4_object.Object_assign_hard(ref assign, C_Assign.New().Obj);
                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Dest, C_Expr.New().Obj);
                        ((C_Expr)((C_Assign)assign.Obj).F_Dest.Obj.write).F_Operation = 5;
                        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)((C_Assign)assign.Obj).F_Dest.Obj.write).F_Var_arg, tempVar.Obj);
                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Source, source.Obj);
                        ((C_Assign)assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Assign)assign.Obj.write).F_Function_, THIS.hard_link.Obj);
                        ((C_Assign)assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                        ((C_Statement)assign.Obj).Do.CONSTRUCT();
                        X_Block.Add(assign);
                        // The source is then replaced by a fresh operation-5 expression reading
                        // tempVar. Everything after this point, including type checks, sees the
                        // temp rather than the new-object expression.
                        AL4.AL4_object.Object_assign_hard(ref source, C_Expr.New().Obj);
                        ((C_Expr)source.Obj.write).F_Operation = 5;
                        AL4.AL4_object.Object_assign_hard(ref ((C_Expr)source.Obj.write).F_Var_arg, tempVar.Obj);
                        ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(source);
                    }
                    ((C_Var)left.F_Var_arg.Obj.write).F_Used_for_w = ((C_Var)left.F_Var_arg.Obj).F_Used_for_w || wasReferenced;
                    // An array right side is reported here at exprPos. The parser position is
                    // restored in finally even if M_Err throws.
                    if (((C_Expr)source.Obj).Do.M_Is_array()) {
                        int savedPos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                        try {
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = exprPos;
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[260 + C_Fun.First_localize_item] + ": " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
                        }
                        finally {
                            ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = savedPos;
                        }
                    }
                    // Type inference for an untyped variable destination (code 5): the variable
                    // takes the source's type. The first rule covers a kind-5 source type when the
                    // left expression has no type; the second covers any source type when the
                    // variable's F_Type_ is still none.
                    if (AL4.AL4_system.Is_none(left.Do.M_Type_expr())
                        && left.F_Operation == 5
                        && ((C_Type)((C_Expr)source.Obj).Do.M_Type_expr().Obj).F_Kind == 5) {
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)left.F_Var_arg.Obj.write).F_Type_, ((C_Expr)source.Obj).Do.M_Type_expr().Obj);
                    }
                    if (left.F_Operation == 5 && AL4.AL4_system.Is_none(((C_Var)left.F_Var_arg.Obj).F_Type_)) {
                        AL4.AL4_object.Object_assign_weak(ref ((C_Var)left.F_Var_arg.Obj.write).F_Type_, ((C_Expr)source.Obj).Do.M_Type_expr().Obj);
                    }
                    // A kind-1 source assigned to a kind-2 destination is wrapped in an
                    // operation-12 expression typed with the compiler's F_TYPE_REAL and owned by
                    // the current function. innerSource keeps the original expression referenced.
                    if (((C_Type)sourceType.Obj).F_Kind == 1 && ((C_Type)destType.Obj).F_Kind == 2) {
                        AL4.AL4_object.Object_assign_hard(ref innerSource, source.Obj);
                        AL4.AL4_object.Object_assign_hard(ref source, C_Expr.New().Owned_by(THIS.hard_link).Obj);
                        ((C_Expr)source.Obj.write).F_Operation = 12;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)source.Obj.write).F_Arg1_, innerSource.Obj);
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)source.Obj.write).F_Type_obj_, ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TYPE_REAL.Obj);
                    }
                    // A read-only variable with a setter method, with field assignment allowed and
                    // a plain "=", becomes a call (code 2) to that setter. The call takes the
                    // source as its argument and left.F_Arg1_ as the object. It returns early, so
                    // the later array and compatibility checks do not run.
                    leftReadOnly = left.Do.M_Is_read_only();
                    if (leftReadOnly
                        && !AL4.AL4_system.Is_none(((C_Var)left.F_Var_arg.Obj).F_Setter_method_)
                        && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Allow_assign_to_fields
                        && "=".Equals(opText)) {
                        AL4.AL4_object.Object_assign_hard(ref assign, C_Assign.New().Obj);
                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Dest, C_Expr.New().Obj);
                        ((C_Expr)((C_Assign)assign.Obj).F_Dest.Obj.write).F_Operation = 2;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign.Obj).F_Dest.Obj.write).F_Fun_, ((C_Var)left.F_Var_arg.Obj).F_Setter_method_.Obj);
                        ((C_Expr)((C_Assign)assign.Obj).F_Dest.Obj.write).F_Items_.Add(source);
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign.Obj).F_Dest.Obj.write).F_This_, left.F_Arg1_.Obj);
                        ((C_Assign)assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Assign)assign.Obj.write).F_Function_, THIS.hard_link.Obj);
                        ((C_Assign)assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                        ((C_Statement)assign.Obj).Do.CONSTRUCT();
                        X_Block.Add(assign);
                        return;
                    }
                    // Same rewrite through the left function's F_Setter_, using left.F_This_ as
                    // the object and the setter result variable's type as the call's type. It also
                    // returns without the later checks.
                    if (leftReadOnly
                        && !AL4.AL4_system.Is_none(((C_Fun)left.F_Fun_.Obj).F_Setter_)
                        && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Allow_assign_to_fields
                        && "=".Equals(opText)) {
                        AL4.AL4_object.Object_assign_hard(ref assign, C_Assign.New().Obj);
                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Dest, C_Expr.New().Obj);
                        ((C_Expr)((C_Assign)assign.Obj).F_Dest.Obj.write).F_Operation = 2;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign.Obj).F_Dest.Obj.write).F_Fun_, ((C_Fun)left.F_Fun_.Obj).F_Setter_.Obj);
                        ((C_Expr)((C_Assign)assign.Obj).F_Dest.Obj.write).F_Items_.Add(source);
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign.Obj).F_Dest.Obj.write).F_This_, left.F_This_.Obj);
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign.Obj).F_Dest.Obj.write).F_Type_obj_, ((C_Var)((C_Fun)((C_Fun)left.F_Fun_.Obj).F_Setter_.Obj).F_Result.Obj).F_Type_.Obj);
                        ((C_Assign)assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Assign)assign.Obj.write).F_Function_, THIS.hard_link.Obj);
                        ((C_Assign)assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                        ((C_Statement)assign.Obj).Do.CONSTRUCT();
                        X_Block.Add(assign);
                        return;
                    }
                    // General case: the destination is X_Left and the source is the (possibly
                    // temp- or conversion-wrapped) right side. The assignment is added now, and
                    // later steps mutate its source and destination in place.
                    AL4.AL4_object.Object_assign_hard(ref assign, C_Assign.New().Obj);
                    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Dest, X_Left.Obj);
                    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Source, source.Obj);
                    ((C_Assign)assign.Obj.write).F_Line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                    AL4.AL4_object.Object_assign_weak(ref ((C_Assign)assign.Obj.write).F_Function_, THIS.hard_link.Obj);
                    ((C_Assign)assign.Obj.write).F_Level = ((C_Fun)THIS.hard_link.Obj).F_Current_level;
                    ((C_Statement)assign.Obj).Do.CONSTRUCT();
                    X_Block.Add(assign);
                    // Array rules: an array source must be fixed-size. An array destination must
                    // not be fixed and needs an array source. A non-array destination cannot take
                    // an array source.
                    if (((C_Expr)source.Obj).Do.M_Is_array() && !((C_Expr)source.Obj).Do.M_Is_fixed()) {
                        THIS.Do.M_err(AL4.AL4_system.Localize_str[261 + C_Fun.First_localize_item]);
                    }
                    if (left.Do.M_Is_array()) {
                        if (left.Do.M_Is_fixed()) {
                            THIS.Do.M_err(AL4.AL4_system.Localize_str[262 + C_Fun.First_localize_item]);
                        }
                        if (!((C_Expr)source.Obj).Do.M_Is_array()) {
                            THIS.Do.M_err(AL4.AL4_system.Localize_str[263 + C_Fun.First_localize_item]);
                        }
                    }
                    else if (((C_Expr)source.Obj).Do.M_Is_array()) {
                        THIS.Do.M_err(AL4.AL4_system.Localize_str[264 + C_Fun.First_localize_item]);
                    }
                    // A variable whose constant value is "NONE" may not receive a source whose
                    // type has kind 7.
                    if ("NONE".Equals(((C_Var)left.F_Var_arg.Obj).F_Constant_value)
                        && ((C_Type)((C_Expr)source.Obj).Do.M_Type_expr().Obj).F_Kind == 7) {
                        THIS.Do.M_err(AL4.AL4_system.Localize_str[265 + C_Fun.First_localize_item]);
                    }
                    // In a function with modifier 1, every assignment to RESULT is recorded in
                    // F_Assignments_to_RESULT.
                    if ("RESULT".Equals(((C_Var)left.F_Var_arg.Obj).F_Names.get_str(0))
                        && ((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(1)) {
                        ((C_Fun)THIS.hard_link.Obj.write).F_Assignments_to_RESULT.Add(assign);
                    }
                    switch (opText) {
                        case "+=": case "-=": case "*=": case "/=": case "%=":
                        case "&=": case "|=": case "^=": case "&&=": case "||=":
                            // A compound operator replaces the source with "left op right" built
                            // by M_binary, using the array index as the sign. M_binary hands over
                            // its result's hard reference, hence the no-increment assign.
                            AL4.AL4_object.Object_assign_hard_noincref(ref ((C_Assign)assign.Obj.write).F_Source, THIS.Do.M_binary(X_Left, (byte)Array.IndexOf(compoundOps, opText), source).Obj);
                            break;
                        case "=":
                            // Assigning the result of a call (code 2) to a function without a
                            // result is an error, unless that function has modifier 18.
                            if (!AL4.AL4_system.Is_none(X_Left)
                                && ((C_Expr)source.Obj).F_Operation == 2
                                && AL4.AL4_system.Is_none(((C_Fun)((C_Expr)source.Obj).F_Fun_.Obj).F_Result)
                                && !((C_Fun)((C_Expr)source.Obj).F_Fun_.Obj).F_Modifiers.get_bool(18)) {
                                THIS.Do.M_err(AL4.AL4_system.Localize_str[266 + C_Fun.First_localize_item]);
                            }
                            // Except for the code-11 F_NONE_c destination, the variable behind the
                            // destination gets its traps provided. For code 6 that is the variable
                            // of the first argument; for codes 5 and 7 it is the variable itself.
                            if (left.F_Operation != 11
                                || left.F_Var_arg.Obj != ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_NONE_c.Obj) {
                                if (left.F_Operation == 7 || left.F_Operation == 5) {
                                    ((C_Var)left.F_Var_arg.Obj).Do.M_Provide_traps();
                                }
                                else if (left.F_Operation == 6) {
                                    ((C_Var)((C_Expr)left.F_Arg1_.Obj).F_Var_arg.Obj).Do.M_Provide_traps();
                                }
                                // In debugging or test mode, outside functions with modifier 18, a
                                // write to a variable with a write trap becomes a call to that
                                // trap. The object comes from the left side and the value is
                                // passed as an item, the trap's usage count rises, and the
                                // destination is cleared to none.
                                if (left.F_Operation == 7
                                    && !AL4.AL4_system.Is_none(((C_Var)left.F_Var_arg.Obj).F_Trap_write_)
                                    && !((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(18)
                                    && (((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Debugging || ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TEST_value)) {
                                    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Source, C_Expr.New().Obj);
                                    ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_Operation = 2;
                                    AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_Fun_, ((C_Var)left.F_Var_arg.Obj).F_Trap_write_.Obj);
                                    AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_This_, left.F_Arg1_.Obj);
                                    ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_Items_.Add(source);
                                    ((C_Fun)((C_Var)left.F_Var_arg.Obj).F_Trap_write_.Obj.write).F_Usage_count = ((C_Fun)((C_Var)left.F_Var_arg.Obj).F_Trap_write_.Obj).F_Usage_count + 1;
                                    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                                }
                                else if (left.F_Operation == 5
                                    && !AL4.AL4_system.Is_none(((C_Var)left.F_Var_arg.Obj).F_Trap_write_)
                                    && !((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(18)
                                    && (((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Debugging || ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TEST_value)) {
                                    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Source, C_Expr.New().Obj);
                                    ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_Operation = 2;
                                    AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_Fun_, ((C_Var)left.F_Var_arg.Obj).F_Trap_write_.Obj);
                                    AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_This_, left.F_This_.Obj);
                                    ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_Items_.Add(source);
                                    ((C_Fun)((C_Var)left.F_Var_arg.Obj).F_Trap_write_.Obj.write).F_Usage_count = ((C_Fun)((C_Var)left.F_Var_arg.Obj).F_Trap_write_.Obj).F_Usage_count + 1;
                                    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                                }
                                else if (left.F_Operation == 6
                                    && !AL4.AL4_system.Is_none(((C_Var)((C_Expr)left.F_Arg1_.Obj).F_Var_arg.Obj).F_Trap_write_)
                                    && !((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(18)
                                    && (((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Debugging || ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TEST_value)) {
                                    // For code 6 the trap receives two items in order: the left's
                                    // second argument, then the value. The object is the first
                                    // argument's own first argument.
                                    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Source, C_Expr.New().Obj);
                                    ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_Operation = 2;
                                    AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_Fun_, ((C_Var)((C_Expr)left.F_Arg1_.Obj).F_Var_arg.Obj).F_Trap_write_.Obj);
                                    AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_This_, ((C_Expr)left.F_Arg1_.Obj).F_Arg1_.Obj);
                                    ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_Items_.Add(left.F_Arg2_);
                                    ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_Items_.Add(source);
                                    ((C_Fun)((C_Var)((C_Expr)left.F_Arg1_.Obj).F_Var_arg.Obj).F_Trap_write_.Obj.write).F_Usage_count = ((C_Fun)((C_Var)((C_Expr)left.F_Arg1_.Obj).F_Var_arg.Obj).F_Trap_write_.Obj).F_Usage_count + 1;
                                    AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                                }
                                // Compatibility is checked against the original source, not the
                                // trap call. The return skips the code after the switch. A code-11
                                // F_NONE_c destination instead breaks out with no checks at all.
                                THIS.Do.M_Assign_check_compat(X_Left, source);
                                return;
                            }
                            break;
                        default:
                            // Any other operator text is reported with the text in brackets, for
                            // example "[<]". No compatibility check follows.
                            THIS.Do.M_err(AL4.AL4_system.Localize_str[267 + C_Fun.First_localize_item] + ": [" + opText + "]");
                            return;
                    }
                    // Reached for compound operators. The check uses the new binary expression as
                    // the source.
                    if (left.F_Operation != 11
                        || left.F_Var_arg.Obj != ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_NONE_c.Obj) {
                        THIS.Do.M_Assign_check_compat(X_Left, ((C_Assign)assign.Obj).F_Source);
                    }
                    // Compound assignments through code 6 with a write trap get the same trap-call
                    // rewrite as "=". In that case the binary expression becomes the value item.
                    if (left.F_Operation == 6
                        && !AL4.AL4_system.Is_none(((C_Var)((C_Expr)left.F_Arg1_.Obj).F_Var_arg.Obj).F_Trap_write_)
                        && !((C_Fun)THIS.hard_link.Obj).F_Modifiers.get_bool(18)
                        && (((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_Debugging || ((C_Compiler)C_Fun.M_comp(((C_Fun)THIS.hard_link.Obj).F_Parse).Obj).F_TEST_value)) {
                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Source, C_Expr.New().Obj);
                        ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_Operation = 2;
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_Fun_, ((C_Var)((C_Expr)left.F_Arg1_.Obj).F_Var_arg.Obj).F_Trap_write_.Obj);
                        AL4.AL4_object.Object_assign_weak(ref ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_This_, ((C_Expr)left.F_Arg1_.Obj).F_Arg1_.Obj);
                        ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_Items_.Add(left.F_Arg2_);
                        ((C_Expr)((C_Assign)assign.Obj).F_Source.Obj.write).F_Items_.Add(source);
                        ((C_Fun)((C_Var)((C_Expr)left.F_Arg1_.Obj).F_Var_arg.Obj).F_Trap_write_.Obj.write).F_Usage_count = ((C_Fun)((C_Var)((C_Expr)left.F_Arg1_.Obj).F_Var_arg.Obj).F_Trap_write_.Obj).F_Usage_count + 1;
                        AL4.AL4_object.Object_assign_hard(ref ((C_Assign)assign.Obj.write).F_Dest, C_Expr.NoneObj_C_Expr.hard_link.Obj);
                    }
                }
                catch (System.OutOfMemoryException ex) {
                    // On OutOfMemoryException the error is reported, then rethrown when
                    // Recursion_counter exceeds 1 and otherwise swallowed by returning.
                    AL4.AL4_system.Any_exception(ex);
                    if (AL4.AL4_system.Recursion_counter > 1) {
                        throw;
                    }
                    return;
                }
            }
            finally {
                // Releases the function reference taken at entry and every hard reference held in
                // locals. The unused ones hold none objects, so every path can release them all.
                THIS.hard_link.Ref_dec_hard();
                assign.Ref_dec_hard();
                source.Ref_dec_hard();
                sourceType.Ref_dec_hard();
                destType.Ref_dec_hard();
                tempVar.Ref_dec_hard();
                innerSource.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Runs only when the right side creates a new object. It reports destinations that cannot
        /// hold it: a weak destination always errs (with one of two messages chosen by the kind-7
        /// test). A non-weak destination errs when the right side's type is not kind 7, is neither
        /// owned nor an array, and M_is_local_var_only holds for it.
        /// </summary>
        public virtual void M_right_side_is_new_object(AL4.Ref_obj X_Left, AL4.Ref_obj X_R, int X_Pos_r){
            // X_Left = new object (or a structure) created in the right side X_R, which starts at the position X_Pos_r
            int savedPos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
            try {
                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = X_Pos_r;
                // Parser position is moved to X_Pos_r so that any error points at the right side.
                // The finally block restores it for the caller.
                if (((C_Expr)X_Left.Obj).Do.M_Is_weak()) {
                    if (((C_Type)((C_Expr)X_R.Obj).Do.M_Type_expr().Obj).F_Kind == 7) {
                        THIS.Do.M_err(AL4.AL4_system.Localize_str[292 + C_Fun.First_localize_item]);
                    }
                    else {
                        THIS.Do.M_err(AL4.AL4_system.Localize_str[293 + C_Fun.First_localize_item]);
                    }
                }
                else if (((C_Type)((C_Expr)X_R.Obj).Do.M_Type_expr().Obj).F_Kind != 7
                    && AL4.AL4_system.Is_none(((C_Expr)X_R.Obj).F_Owned_)
                    && AL4.AL4_system.Is_none(((C_Expr)X_R.Obj).F_Array_)
                    && THIS.Do.M_is_local_var_only(X_Left)) {
                    THIS.Do.M_err(AL4.AL4_system.Localize_str[295 + C_Fun.First_localize_item]);
                }
            }
            finally {
                ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = savedPos;
            }
        }
        /// <summary>
        /// Builds an operation-1 expression with X_B as its sign, X_L and X_R as weak arguments,
        /// and the parser's current line and position. The result is registered in F_All_expr and
        /// its type is the left operand's type, for example the type of x in x += y.
        /// </summary>
        public virtual AL4.Ref_obj M_binary(AL4.Ref_obj X_L, byte X_B, AL4.Ref_obj X_R){
            // builds the expression X_L op X_R for a compound assignment X_L op= X_R (X_B is the sign of the operation)
            AL4.Ref_obj result = C_Expr.NoneObj_C_Expr.hard_link;
            // Operand types are held by hard links only for this call and released in finally.
            AL4.Ref_obj leftType = C_Type.NoneObj_C_Type.hard_link;
            AL4.Ref_obj rightType = C_Type.NoneObj_C_Type.hard_link;
            try {
                AL4.AL4_object.Object_assign_hard(ref result, C_Expr.New().Obj);
                ((C_Expr)result.Obj.write).F_Operation = 1;
                ((C_Expr)result.Obj.write).F_Sign = X_B;
                AL4.AL4_object.Object_assign_weak(ref ((C_Expr)result.Obj.write).F_Arg1_, X_L.Obj);
                AL4.AL4_object.Object_assign_weak(ref ((C_Expr)result.Obj.write).F_Arg2_, X_R.Obj);
                ((C_Expr)result.Obj.write).F_At_line = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                ((C_Expr)result.Obj.write).F_At_pos = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                ((C_Fun)THIS.hard_link.Obj).F_All_expr.Add(result);
                AL4.AL4_object.Object_assign_hard(ref leftType, ((C_Expr)X_L.Obj).Do.M_Type_expr().Obj);
                AL4.AL4_object.Object_assign_hard(ref rightType, ((C_Expr)X_R.Obj).Do.M_Type_expr().Obj);
                AL4.AL4_object.Object_assign_weak(ref ((C_Expr)result.Obj.write).F_Type_obj_, leftType.Obj);
                // Array operands are rejected outright. Otherwise incompatible operand types are
                // reported with both type names. The expression is returned even after an error.
                if (((C_Expr)X_L.Obj).Do.M_Is_array() || ((C_Expr)X_R.Obj).Do.M_Is_array()) {
                    THIS.Do.M_err(AL4.AL4_system.Localize_str[299 + C_Fun.First_localize_item]);
                }
                else if (!THIS.Do.M_Check_types_compat(leftType, rightType)) {
                    THIS.Do.M_err(AL4.AL4_system.Localize_str[300 + C_Fun.First_localize_item] + ": " + ((C_Type)leftType.Obj).Do.M_Whole_name() + ", " + ((C_Type)rightType.Obj).Do.M_Whole_name());
                }
                // The hard reference on result is not released here, so the caller owns it, as
                // M_Compile_assign does with its no-increment assign.
                return result;
            }
            catch (System.OutOfMemoryException ex) {
                AL4.AL4_system.Any_exception(ex);
                if (AL4.AL4_system.Recursion_counter > 1) {
                    throw;
                }
                // After a swallowed out-of-memory error the shared none expression is returned
                // instead of a partial one.
                return C_Expr.NoneObj_C_Expr.hard_link;
            }
            finally {
                leftType.Ref_dec_hard();
                rightType.Ref_dec_hard();
            }
        }
    }
}
