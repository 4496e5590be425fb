/*
 * Precompiles one class of the AL4 source. First it resolves the class's base type with a
 * look-ahead that leaves the parser where it was. Then it walks the class body item by item and
 * hands each declaration keyword to the matching precompile method. While either pass runs, the
 * compiler's current class is set to this type and is restored in a finally block, even when an
 * error occurs. A base class is precompiled before its descendant, and F_Is_precompiled keeps a
 * class from being processed twice. Classes flagged as translations go through a separate reader
 * of sectioned lists that give new names to members found in the base type.
 */
using System;
using AL4;

namespace AL4_project
{
public partial class Methods_C_Type : Methods_AL4_object
{


/// <summary>
/// Resolves F_Base_ from a "BASE CLASS : {Name} ." clause without consuming it. The parser line and
/// position are restored afterwards, so M_Precompile later reads the same clause again through
/// M_precompile_base.
/// </summary>
public virtual void M_Handle_base() {
    string _base;
    _base = "";
    // Raises the hard reference count of this object for the whole call; the outer finally
    // releases it with Ref_dec_hard.
    THIS.hard_link.Count = THIS.hard_link.Count + 2;
    try {
        // The compiler's current class is saved here and put back in the finally, so nested
        // lookups such as M_Find_type run with this type as the current class.
        Ref_obj savedClass = C_Type.NoneObj_C_Type.hard_link;
        AL4_object.Object_assign_hard(ref savedClass, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
        try {
            AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, THIS.hard_link.Obj);
            // Imports are handled here only when F_Import_ is still empty, so a class whose
            // imports were already recorded is not scanned for them again.
            if (((C_Type)THIS.hard_link.Obj).F_Import_.Count == 0) {
                THIS.Do.M_Handle_import();
            }
            // The probe runs only while no base is set; a class whose base is already linked keeps
            // it unchanged.
            if (AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Base_)) {
                // The saved line and position are written back by the two finally blocks. The
                // lines that record F_Line_continue and F_Pos_cont run after that restore, so the
                // continuation point is the spot before any BASE clause.
                int savedLine = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                try {
                    int savedPos = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
                    try {
                        // If M_Symbol does not match "BASE", nothing is parsed and the base stays
                        // none.
                        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("BASE")) {
                            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("CLASS");
                            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(":");
                            // The base name is read as a type, so it is expected in braces, for
                            // example "{Shape}".
                            _base = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type();
                            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(".");
                            // The name must start with "{", and its second symbol must equal its
                            // upper-cased form. For "{Shape}" the symbols are "{" and "S", so the
                            // check passes; "{shape}" fails on "s".
                            if ( !("{".Equals(AL4_system.Single_symbol(_base, 0))) || !(AL4_system.Single_symbol(_base, 1).Equals(C_String_functions.M_Upper(AL4_system.Single_symbol(_base, 1)))) ) {
                                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[23 + C_Type.First_localize_item]);
                                // This early return still runs the finally blocks, but it skips
                                // recording F_Line_continue and F_Pos_cont.
                                return;
                            }
                            // The base is linked weakly, and the base type is marked
                            // F_Has_descendant.
                            AL4_object.Object_assign_weak(ref ((C_Type)THIS.hard_link.Obj.write).F_Base_, THIS.Do.M_Find_type(_base).Obj);
                            ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj.write).F_Has_descendant = true;
                        }
                    } finally { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = savedPos; }
                } finally { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = savedLine; }
            }
        } finally { AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, savedClass.Obj); }
        ((C_Type)THIS.hard_link.Obj.write).F_Line_continue = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
        ((C_Type)THIS.hard_link.Obj.write).F_Pos_cont = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
    } finally { THIS.hard_link.Ref_dec_hard(); }
}

/// <summary>
/// Precompiles this class: it makes sure the base class is done, resumes the parser at the
/// continuation point and dispatches every item up to END.
/// </summary>
public virtual void M_Precompile() {
    // The depth check comes before this call's try, so a too-deep exception thrown here is caught
    // by the caller's catch, not this one.
    if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) { throw new TooDeepRecursionException(); }
    AL4_system.Recursion_counter++;
    int _actionCount;
    _actionCount = 0;
    bool nbeg;
    nbeg = false;
    int rl;
    rl = 0;
    string item = "";
    bool done;
    done = false;
    THIS.hard_link.Count = THIS.hard_link.Count + 2;
    try {
        try {
            Ref_obj savedClass = C_Type.NoneObj_C_Type.hard_link;
            AL4_object.Object_assign_hard(ref savedClass, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
            try {
                AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, THIS.hard_link.Obj);
                // A base that is neither precompiled nor compiled is precompiled first, so its
                // members exist before the descendant's items are handled.
                if ( !(AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Base_)) &&  !(((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_Is_precompiled) && !(((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_Compiled) ) {
                    ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Precompile();
                }
                // Returning here also covers a class reached again through its base chain. The
                // flag is set before the body is read, so re-entry stops here. F_Total_fun is then
                // rounded up to a multiple of 1000 by adding 999 and subtracting the remainder:
                // 1234 becomes 2233 minus 233, which is 2000; 2000 stays 2000; 0 stays 0.
                if (((C_Type)THIS.hard_link.Obj).F_Is_precompiled) { return; }
                ((C_Type)THIS.hard_link.Obj.write).F_Is_precompiled = true;
                ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Total_fun = ((C_Compiler)THIS.Do.M_comp().Obj).F_Total_fun + 999;
                ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Total_fun = ((C_Compiler)THIS.Do.M_comp().Obj).F_Total_fun - AL4_system.Safe_rest(((C_Compiler)THIS.Do.M_comp().Obj).F_Total_fun, 1000);
                // Translation classes never reach the item loop below; M_do_class_translation
                // handles their whole body.
                if (((C_Type)THIS.hard_link.Obj).F_Is_translation) {
                    THIS.Do.M_do_class_translation();
                    return;
                }
                // In verbose mode, prints the last entry of F_Names and the path of the parser's
                // class.
                if (((C_Compiler)THIS.Do.M_comp().Obj).F_Verbose) { AL4_system.Write( AL4_system.Localize_str[24 + C_Type.First_localize_item] + ": " + ((C_Type)THIS.hard_link.Obj).F_Names.get_str(((C_Type)THIS.hard_link.Obj).F_Names.Count - 1) + " (" + ((C_Type)((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj).F_Path + ")" + '\r' + '\n'); }
                _actionCount = 0;
                // A continuation line of 0 counts as not recorded, so the parser is left where it
                // is.
                if (((C_Type)THIS.hard_link.Obj).F_Line_continue > 0) {
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Type)THIS.hard_link.Obj).F_Line_continue;
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Type)THIS.hard_link.Obj).F_Pos_cont;
                }
                // A leading BASE clause goes to M_precompile_base; otherwise a leading IMPORT goes
                // to M_Handle_import.
                if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("BASE")) {
                    THIS.Do.M_precompile_base();
                 }
                else if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol("IMPORT")) {
                    THIS.Do.M_Handle_import();
                }
                // nbeg marks a parse that starts at the very beginning of the source, where header
                // lines still have to be skipped.
                if (( (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line == 0)) && ( (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos == 0)) ) {
                    nbeg = true;
                }
                // rl is not the parser's line. It only caps the number of loop passes at
                // Source.Count minus the start line plus one; one pass handles one item, whatever
                // its length.
                int startLine = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                int lineLimit = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count;
                lineLimit++;
                rl = startLine;
                for (; rl < lineLimit; rl++) {
                    // Each pass decrements the global activity counter, and check_long_operation
                    // is called once it drops below zero.
                    if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) { AL4_system.check_long_operation(); }
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
                    // Blank remainders of a line are finished with M_Fin and do not count as
                    // items.
                    if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
                        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                        continue;
                    }
                    // Appending '\0' lets an empty string select no case instead of failing on
                    // index 0; the Equals checks then confirm the whole token.
                    int _sw2 = -1;
                    string ch = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char();
                    switch ((ch + '\0')[0]) {
                    case '-': {
                        if (ch.Equals("-")) { _sw2 = 1; }
                        break; }
                    case '{': {
                        if (ch.Equals("{")) { _sw2 = 0; }
                        break; }
                    }
                    switch (_sw2) {
                        // An item that starts with "{" is a variable whose type is written in
                        // braces. It counts toward _actionCount like a keyword-typed variable.
                        case 0: { THIS.Do.M_precompile_var(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_type());
                        _actionCount++;
                        continue; }
                        case 1: {
                        // _actionCount counts variables declared since the last comment block,
                        // function or override. More than 7 in a row gives a warning, and a "-"
                        // comment block resets the count and clears the last function and
                        // variable.
                        if (_actionCount > 7) { THIS.Do.M_warn(AL4_system.Localize_str[25 + C_Type.First_localize_item]); }
                        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_block_comment(((C_Type)THIS.hard_link.Obj).F_all_comment);
                        _actionCount = 0;
                        AL4_object.Object_assign_hard(ref ((C_Type)THIS.hard_link.Obj.write).F_Last_fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                        AL4_object.Object_assign_hard(ref ((C_Type)THIS.hard_link.Obj.write).F_Last_var, C_Var.NoneObj_C_Var.hard_link.Obj);
                        continue; }
                    }
                    // Keyword items are read as identifiers and matched case-sensitively against
                    // the upper-case spellings below.
                    item = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
                    if (nbeg) {
                        // While nbeg holds, header lines beginning with CLASS, BASE, IMPORT, DEBUG
                        // or FRIENDS are skipped whole by moving to the next line.
                        if (AL4_system.ArrayContains(new string[] {"CLASS", "BASE", "IMPORT", "DEBUG", "FRIENDS"}, item)) {
                            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line + 1;
                            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = 0;
                            continue;
                        }
                    }
                    // Only items at the very start are treated as headers; the first other item
                    // ends that phase.
                    nbeg = false;
                    int _sw3 = -1;
                    string ch2 = item;
                    // Synonyms map to the same case, for example CONST and CONSTANT to 0, FUN,
                    // FUNCTION and METHOD to 4, and BOOL, BYTE, INT, REAL and STR to 9.
                    switch ((ch2 + '\0')[0]) {
                    case 'B': {
                        if (ch2.Equals("BOOL")) { _sw3 = 9; }
                        else if (ch2.Equals("BYTE")) { _sw3 = 9; }
                        break; }
                    case 'C': {
                        if (ch2.Equals("CONST")) { _sw3 = 0; }
                        else if (ch2.Equals("CONSTANT")) { _sw3 = 0; }
                        else if (ch2.Equals("CONSTRUCT")) { _sw3 = 6; }
                        else if (ch2.Equals("CONSTRUCTION")) { _sw3 = 6; }
                        break; }
                    case 'D': {
                        if (ch2.Equals("DESTRUCT")) { _sw3 = 7; }
                        else if (ch2.Equals("DESTRUCTION")) { _sw3 = 7; }
                        break; }
                    case 'E': {
                        if (ch2.Equals("ENUM")) { _sw3 = 2; }
                        else if (ch2.Equals("ENUMERATION")) { _sw3 = 2; }
                        else if (ch2.Equals("END")) { _sw3 = 13; }
                        break; }
                    case 'F': {
                        if (ch2.Equals("FUN")) { _sw3 = 4; }
                        else if (ch2.Equals("FUNCTION")) { _sw3 = 4; }
                        break; }
                    case 'I': {
                        if (ch2.Equals("INT")) { _sw3 = 9; }
                        break; }
                    case 'M': {
                        if (ch2.Equals("METHOD")) { _sw3 = 4; }
                        break; }
                    case 'N': {
                        if (ch2.Equals("NATIVE")) { _sw3 = 10; }
                        break; }
                    case 'O': {
                        if (ch2.Equals("OVERRIDE")) { _sw3 = 5; }
                        else if (ch2.Equals("OPERATOR")) { _sw3 = 8; }
                        break; }
                    case 'R': {
                        if (ch2.Equals("REAL")) { _sw3 = 9; }
                        break; }
                    case 'S': {
                        if (ch2.Equals("STRUCTURE")) { _sw3 = 3; }
                        else if (ch2.Equals("STR")) { _sw3 = 9; }
                        break; }
                    case 'T': {
                        if (ch2.Equals("TEST")) { _sw3 = 1; }
                        else if (ch2.Equals("TODO")) { _sw3 = 11; }
                        else if (ch2.Equals("TABLE")) { _sw3 = 12; }
                        break; }
                    }
                    switch (_sw3) {
                        case 0: { THIS.Do.M_precompile_const();
                        break; }
                        case 1: { THIS.Do.M_precompile_test();
                        break; }
                        case 2: { THIS.Do.M_precompile_enum();
                        break; }
                        case 3: { THIS.Do.M_precompile_structure();
                        break; }
                        // The keyword itself is passed on, so M_precompile_fun can tell FUN,
                        // FUNCTION and METHOD apart.
                        case 4: { THIS.Do.M_precompile_fun(item);
                        _actionCount = 0;
                        break; }
                        case 5: { THIS.Do.M_precompile_override();
                        _actionCount = 0; 
                        break; }
                        case 6: { THIS.Do.M_precompile_construct();
                        break; }
                        case 7: { THIS.Do.M_precompile_destruct();
                        break; }
                        case 8: { THIS.Do.M_precompile_operator();
                        break; }
                        // Keyword-typed variables receive their type name as item and count toward
                        // the warning threshold.
                        case 9: { THIS.Do.M_precompile_var(item);
                        _actionCount++;
                        break; }
                        case 10: { THIS.Do.M_precompile_native();
                        break; }
                        case 11: { THIS.Do.M_precompile_todo();
                        break; }
                        case 12: { THIS.Do.M_precompile_table();
                        break; }
                        // END finishes its line and sets done, so the loop stops after this pass.
                        case 13: { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
                        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                        done = true;
                        // M_collect_Ending may move the parser's line. The line is put back before
                        // M_precompile_history runs, even if collection fails.
                        int savedLine = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
                        try { THIS.Do.M_collect_Ending(); } finally { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = savedLine; }
                        THIS.Do.M_precompile_history();
                        break; }
                        // An unknown item is reported with its text, and the rest of its line is
                        // skipped by advancing F_Line.
                        default: { THIS.Do.M_err(AL4_system.Localize_str[26 + C_Type.First_localize_item] + ": " + item + " " + AL4_system.Localize_str[27 + C_Type.First_localize_item]);
                        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line + 1;
                        break; }
                    }
                    if (done) { break; }
                    // Any item other than a function, method, override or keyword-typed variable
                    // clears F_Last_fun and F_Last_var, so only an item directly before keeps that
                    // role.
                    if ( !(AL4_system.ArrayContains(new string[] {"FUN", "FUNCTION", "METHOD", "OVERRIDE", "BOOL", "BYTE", "INT", "REAL", "STR"}, item)) ) {
                        AL4_object.Object_assign_hard(ref ((C_Type)THIS.hard_link.Obj.write).F_Last_fun, C_Fun.NoneObj_C_Fun.hard_link.Obj);
                        AL4_object.Object_assign_hard(ref ((C_Type)THIS.hard_link.Obj.write).F_Last_var, C_Var.NoneObj_C_Var.hard_link.Obj);
                    }
                }
                // Running out of passes without END is reported as an error.
                if ( !(done) ) {
                    THIS.Do.M_err(AL4_system.Localize_str[28 + C_Type.First_localize_item]);
                }
                // A run of more than 7 variables at the end of the class body also gets a warning.
                if (_actionCount > 7) {
                    THIS.Do.M_warn(AL4_system.Localize_str[29 + C_Type.First_localize_item]);
                }
            } finally { AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, savedClass.Obj); }
        } catch (TooDeepRecursionException ex) {
            // The exception is reported, then rethrown to outer calls; only the outermost call,
            // with Recursion_counter at 1, swallows it and returns.
            AL4_system.Any_exception(ex);
            if (AL4_system.Recursion_counter > 1) { throw; }
            return;
        }
    } finally { THIS.hard_link.Ref_dec_hard(); AL4_system.Recursion_counter--; }
}

/// <summary>
/// Reads the body of a translation class from its first line as named sections, each handed to a
/// translate method, until END.
/// </summary>
public virtual void M_do_class_translation() {
    int _actionCount;
    _actionCount = 0;
    string item = "";
    Ref_obj oldClass = C_Type.NoneObj_C_Type.hard_link;
    AL4_object.Object_assign_hard(ref oldClass, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
    try {
        AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, THIS.hard_link.Obj);
        // _actionCount serves here only as the pass counter, capping passes at Source.Count plus
        // one.
        int firstLine = 0;
        int lineLimit = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count;
        lineLimit++;
        _actionCount = firstLine;
        for (; _actionCount < lineLimit; _actionCount++) {
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) { AL4_system.check_long_operation(); }
            if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                continue; } 
            // Section names are matched exactly: FIELDS and CONSTANTS share one handler, FUNCTIONS
            // and METHODS another, and ENUMERATIONS and STRUCTURES a third.
            item = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
            int _sw4 = -1;
            string ch3 = item;
            switch ((ch3 + '\0')[0]) {
            case 'C': {
                if (ch3.Equals("CONSTANTS")) { _sw4 = 0; }
                break; }
            case 'E': {
                if (ch3.Equals("ENUMERATIONS")) { _sw4 = 2; }
                else if (ch3.Equals("END")) { _sw4 = 3; }
                break; }
            case 'F': {
                if (ch3.Equals("FIELDS")) { _sw4 = 0; }
                else if (ch3.Equals("FUNCTIONS")) { _sw4 = 1; }
                break; }
            case 'M': {
                if (ch3.Equals("METHODS")) { _sw4 = 1; }
                break; }
            case 'S': {
                if (ch3.Equals("STRUCTURES")) { _sw4 = 2; }
                break; }
            }
            switch (_sw4) {
                case 0: { THIS.Do.M_translate_fields_constants(item);
                break; }
                case 1: { THIS.Do.M_translate_methods_functions(item);
                break; }
                case 2: { THIS.Do.M_translate_enums_structures(item);
                break; }
                case 3: { ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("*/");
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol("*/");
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
                if ( !(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_source()) ) {
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[30 + C_Type.First_localize_item] + ": " + ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Rest_of_line() + '\r' + '\n' + AL4_system.Str(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line) + ":" + AL4_system.Str(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Pos));
                }
                return; }
                // An unknown section name is reported with M_Next20's text. The parser then jumps
                // to M_Last and finishes the line, so the loop goes on with the next line.
                default: {
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[31 + C_Type.First_localize_item] + ": " + ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20());
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last();
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
                break; }
            }
        }
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[32 + C_Type.First_localize_item]);
    } finally { AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, oldClass.Obj); }
}

/// <summary>
/// Reads one FIELDS or CONSTANTS section. Each entry has the form "BaseName = NewNames", ending in
/// "." at the end of the section, and creates a variable of this type that redirects to the named
/// member of the base type.
/// </summary>
public virtual void M_translate_fields_constants(string X_Section) {
    int they;
    they = 0;
    string t = "";
    Ref_obj U_New_item = C_Var.NoneObj_C_Var.hard_link;
    Ref_obj v = C_Var.NoneObj_C_Var.hard_link;
    try {
        ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(":");
        // A section header alone on its line moves the parser to the next line before entries are
        // read.
        if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_End_of_line()) {
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin(); }
        int startLine = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
        int lineLimit = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Source.Count;
        lineLimit++;
        they = startLine;
        for (; they < lineLimit; they++) {
            if ((AL4_system.global_activity_counter = AL4_system.global_activity_counter - 1) < 0) { AL4_system.check_long_operation(); }
            // A "." in place of an entry closes the section and returns to M_do_class_translation.
            if (((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(".")) {
                return;
            }
            // t is the name of the existing member in the base type; the new names come after "=".
            t = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("=");
            int _sw5 = -1;
            string ch4 = X_Section;
            switch ((ch4 + '\0')[0]) {
            case 'F': {
                if (ch4.Equals("FIELDS")) { _sw5 = 0; }
                break; }
            case 'C': {
                if (ch4.Equals("CONSTANTS")) { _sw5 = 1; }
                break; }
            }
            switch (_sw5) {
                // Fields are looked up with M_Find_field in the base type only, not in this type.
                case 0: { AL4_object.Object_assign_hard(ref U_New_item, ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Find_field(t).Obj);
                break; }
                // Constants are searched in the base type, and a name with no match is reported as
                // an error.
                case 1: { AL4_object.Object_assign_hard(ref U_New_item, ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_Search_const(t, false).Obj);
                if (AL4_system.Is_none(U_New_item)) {
                    ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[33 + C_Type.First_localize_item] + ": " + t);
                }
                break; }
            }
            // The new variable is owned by this type and copies the base item's line-independent
            // shape: its type, sizes and array and fixed flags. F_Redirect_ points back at that
            // base item.
            AL4_object.Object_assign_hard(ref v, C_Var.New().Owned_by(THIS.hard_link).Obj);
            ((C_Var)v.Obj.write).F_Line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
            AL4_object.Object_assign_weak(ref ((C_Var)v.Obj.write).F_Type_, ((C_Var)U_New_item.Obj).F_Type_.Obj);
            AL4_object.Object_assign_weak(ref ((C_Var)v.Obj.write).F_Redirect_, U_New_item.Obj);
            ((C_Var)v.Obj.write).F_Size_n = ((C_Var)U_New_item.Obj).F_Size_n;
            ((C_Var)v.Obj.write).F_Size_value = ((C_Var)U_New_item.Obj).F_Size_value;
            ((C_Var)v.Obj.write).F_Is_array = ((C_Var)U_New_item.Obj).F_Is_array;
            ((C_Var)v.Obj.write).F_Is_fixed = ((C_Var)U_New_item.Obj).F_Is_fixed;
            ((C_Var)v.Obj).Do.CONSTRUCT();
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Scan_names(((C_Var)v.Obj).F_Names, "");
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_reserved(((C_Var)v.Obj).F_Names);
            ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Check_names(((C_Var)v.Obj).F_Names);
            // The new names must not clash with members of this type or of the base; the last
            // argument differs between the two calls.
            THIS.Do.M_check_names_uniq(((C_Var)v.Obj).F_Names, ((C_Type)THIS.hard_link.Obj).F_all_field_fun, true);
            THIS.Do.M_check_names_uniq(((C_Var)v.Obj).F_Names, ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_all_field_fun, false);
            int _sw6 = -1;
            string ch5 = X_Section;
            switch ((ch5 + '\0')[0]) {
            case 'F': {
                if (ch5.Equals("FIELDS")) { _sw6 = 0; }
                break; }
            case 'C': {
                if (ch5.Equals("CONSTANTS")) { _sw6 = 1; }
                break; }
            }
            switch (_sw6) {
                // The entry is stored as a field or a constant according to the section name.
                case 0: { ((C_Type)THIS.hard_link.Obj.write).F_Field.Add(v);
                break; }
                case 1: { ((C_Type)THIS.hard_link.Obj.write).F_Const.Add(v);
                break; }
            }
            // When the base item is an array, the entry must be followed by "[" and "]".
            if (((C_Var)U_New_item.Obj).F_Is_array) {
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("[");
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait("]");
            }
            // Unless "." comes next, the rest of the line is finished, so each entry takes its own
            // line.
            if ( !(((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_symbol(".")) ) {
                ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Fin();
            }
        } 
    } catch (OutOfMemoryException ex) {
        // Out-of-memory is reported and rethrown to outer calls; it is swallowed only when
        // Recursion_counter is 1 or less. Both references are released in the finally.
        AL4_system.Any_exception(ex);
        if (AL4_system.Recursion_counter > 1) { throw; }
        return;
    } finally { U_New_item.Ref_dec_hard(); v.Ref_dec_hard(); }
}

} // class Methods_C_Type
} // namespace AL4_project
