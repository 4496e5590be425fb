/*
 * Holds the state for collecting generated native-function code and provides static helpers that
 * turn type and method descriptions into C# source fragments. The instance side follows the
 * runtime's object pattern. New or New_owned builds an object with its hard and weak links and
 * default fields. init_class_C_Collect_native_functions sets up a NONE object and a Dummy object
 * whose method tables do nothing. The static helpers map a C_Type kind to a C# type name or to a
 * NATIVE_interprete push/pop call, rebuild a method's declaration text from the parser's source
 * lines, test a type for flagged methods, and assign field indices across an inheritance chain.
 */
using System;
using AL4;

namespace AL4_project
{
    public class C_Collect_native_functions : AL4_object
    {
        public static int First_localize_item = 0;

        public static C_Collect_native_functions NoneObj_C_Collect_native_functions;
        public static C_Collect_native_functions DummyObj_C_Collect_native_functions;

        public static String[] Names_E_rtti_type_info = new string[] { "'Dummy'" };
        /// <summary>
        /// Starts as the C_Generator NONE reference, so Do_init_fields needs C_Generator's NONE
        /// object to exist first.
        /// </summary>
        public Ref_obj F_Generator_;
        public DynAStr F_Code;
        /// <summary>
        /// Created with the C_Fun NONE reference, which needs C_Fun's class setup to have run
        /// before New is called; F_Table_callback_f is built the same way.
        /// </summary>
        public DynAObjHard F_Table_native_f;
        public DynAStr F_Decl;
        public DynAStr F_Back;
        public DynAObjHard F_Table_callback_f;
        public DynAStr F_Callback_decl;
        public bool F_update_from_shadow_obj;
        public static FixAStr DATA = new FixAStr(new string[] { "" });

        /// <summary>
        /// Reads and sets the inherited write target. For a normal object it points back to the
        /// object itself; for the NONE object it points to the Dummy object.
        /// </summary>
        public new C_Collect_native_functions Write
        {
            get { return (C_Collect_native_functions)write; }
            set { write = value; }
        }

        /// <summary>
        /// Builds an instance with hard link mode 0 and weak link mode 1, points its write target
        /// at itself, then fills its fields. It returns the hard link, not the object.
        /// </summary>
        public static new Ref_obj New()
        {
            C_Collect_native_functions result = new C_Collect_native_functions();

            result.hard_link = new Ref_obj(result, 0);
            result.weak_link = new Ref_obj(result, 1);
            result.Write = result;
            Do_init_fields(result);
            return result.hard_link;
        }
        public static new void Do_init_fields(C_Collect_native_functions Result)
        {
            Result.F_Generator_ = C_Generator.NoneObj_C_Generator.hard_link;
            Result.F_Code = new DynAStr();
            Result.F_Table_native_f = new DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
            Result.F_Decl = new DynAStr();
            Result.F_Back = new DynAStr();
            Result.F_Table_callback_f = new DynAObjHard(C_Fun.NoneObj_C_Fun.hard_link);
            Result.F_Callback_decl = new DynAStr();
            Result.F_update_from_shadow_obj = false;
        }
        /// <summary>
        /// Used only for the NONE and Dummy singletons here: hard link mode 2 and no field
        /// initialisation, so every F_ field keeps its CLR default (null or false).
        /// </summary>
        public static new Ref_obj New_nofields()
        {
            C_Collect_native_functions result = new C_Collect_native_functions();
            result.hard_link = new Ref_obj(result, 2);
            result.weak_link = new Ref_obj(result, 1);
            result.Write = result;
            return result.hard_link;
        }
        /// <summary>
        /// Same as New, then the new object is registered as owned by the given owner.
        /// </summary>
        public static new Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj result;
            result = New();
            result.Obj.Owned_by(owner);
            return result;
        }
        /// <summary>
        /// Must run once before the NONE object is used, for example by NONE_obj_instance. The NONE
        /// object's write target is redirected to the Dummy object. Both get a Noneclass method
        /// table, so method calls through either one do nothing.
        /// </summary>
        public static void init_class_C_Collect_native_functions()
        {
            NoneObj_C_Collect_native_functions = (C_Collect_native_functions)New_nofields().Obj;
            NoneObj_C_Collect_native_functions.hard_link.Count = -1;
            NoneObj_C_Collect_native_functions.Is_NONE_object = true;
            DummyObj_C_Collect_native_functions = (C_Collect_native_functions)New_nofields().Obj;
            NoneObj_C_Collect_native_functions.write = DummyObj_C_Collect_native_functions;
            NoneObj_C_Collect_native_functions.DO = new Noneclass_C_Collect_native_functions(NoneObj_C_Collect_native_functions);
            DummyObj_C_Collect_native_functions.DO = new Noneclass_C_Collect_native_functions(DummyObj_C_Collect_native_functions);
        }
        
        public override AL4_object NONE_base_obj()
        {
            return null;
        }
        public override Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_Collect_native_functions.hard_link;
        }
        
        /// <summary>
        /// Casts the inherited method table. For the NONE and Dummy objects this is a
        /// Noneclass_C_Collect_native_functions, whose overrides are empty.
        /// </summary>
        public new Methods_C_Collect_native_functions Do
        {
            get { return (Methods_C_Collect_native_functions)DO; }
        }
        public C_Collect_native_functions()
            :base()
        {
            DO = new Methods_C_Collect_native_functions(this);
        }
        
        /// <summary>
        /// Walks the methods of the C_Type in X_C and returns true at the first one whose modifier
        /// flag at position 7 is set. It returns false when the type has no methods or none has
        /// that flag. The finally block releases the hard reference V_F took, even on the early
        /// return.
        /// </summary>
        public static bool M_has_callback_functions(Ref_obj X_C)
        {
            bool result = false;
            Ref_obj V_F = C_Fun.NoneObj_C_Fun.hard_link;
            try
            {
                for (int _FOR_root = ((C_Type)(X_C.Obj)).F_Method.Count, i = 0; i < _FOR_root; ++i)
                {
                    Object_assign_hard(ref V_F, ((C_Type)(X_C.Obj)).F_Method.get_obj(i).Obj);
                    // Each iteration spends one unit of the global activity budget. When the
                    // budget runs out, check_long_operation is called.
                    if (--AL4_system.global_activity_counter < 0)
                        AL4_system.check_long_operation();
                    if (((C_Fun)(V_F.Obj)).F_Modifiers.get_bool(7))
                    {
                        result = true;
                        return result;
                    }
                }
                return result;
            }
            finally
            {
                V_F.Ref_dec_hard();
            }
        }
        /// <summary>
        /// Maps a type kind to the C# type name written into generated code. With X_A, it builds an
        /// array class name instead. For example, kind 5 with X_Fix false gives "DynAObjHard", and
        /// kind 1 with X_Fix true gives "FixAInt". A kind outside 0..7 yields just the prefix in
        /// array mode, or "" otherwise.
        /// </summary>
        public static String M_type_name(Ref_obj X_T, bool X_A, bool X_Fix)
        {
            String result = "";
            string V_N = "";
            try
            {
                if (X_A)
                {
                    if (X_Fix)
                        V_N = "FixA";
                    else
                        V_N = "DynA";
                    switch (((C_Type)(X_T.Obj)).F_Kind)
                    {
                        case 0:
                            V_N = V_N + "Bool";
                            break;
                        case 4:
                        case 6:
                            V_N = V_N + "Byte";
                            break;
                        case 1:
                            V_N = V_N + "Int";
                            break;
                        case 2:
                            V_N = V_N + "Real";
                            break;
                        case 3:
                            V_N = V_N + "Str";
                            break;
                        case 5:
                        case 7:
                            V_N = V_N + "Obj";
                            // Only dynamic object arrays get the "Hard" suffix; fixed ones stay
                            // "FixAObj".
                            if (!X_Fix)
                                V_N = V_N + "Hard";
                            break;
                    }
                    result = V_N;
                    return result;
                }
                switch (((C_Type)(X_T.Obj)).F_Kind)
                {
                    case 0:
                        V_N = "Boolean";
                        break;
                    case 4:
                    case 6:
                        V_N = "byte";
                        break;
                    case 1:
                        V_N = "int";
                        break;
                    case 2:
                        V_N = "Double";
                        break;
                    case 3:
                        V_N = "String";
                        break;
                    case 5:
                    case 7:
                        V_N = "Ref_obj";
                        break;
                }
                result = V_N;
                return result;
            }
            catch (OutOfMemoryException Exception)
            {
                AL4_system.Any_exception(Exception);
                if (AL4_system.Recursion_counter > 1)
                    throw;
                return "";
            }
        }
        /// <summary>
        /// Takes a raw kind byte rather than a type. Kinds 4 and 6 share push_int with kind 1,
        /// because no byte-specific push is produced. An unlisted kind yields "NATIVE_interprete."
        /// with nothing after the dot.
        /// </summary>
        public static String M_push_name(byte X_K)
        {
            String result = "";
            string X = "";
            switch (X_K)
            {
                case 0:
                    X = "push_bool";
                    break;
                case 4:
                case 6:
                    X = "push_int";
                    break;
                case 1:
                    X = "push_int";
                    break;
                case 2:
                    X = "push_real";
                    break;
                case 3:
                    X = "push_str";
                    break;
                case 5:
                case 7:
                    X = "push_object";
                    break;
            }
            result = "NATIVE_interprete." + X;
            return result;
        }
        /// <summary>
        /// Pop counterpart of M_push_name, but it takes a type. It prefixes a cast where the pop
        /// result needs narrowing. For example, kind 4 gives "(byte)NATIVE_interprete.pop_int", and
        /// kind 7 gives "(Ref_obj)NATIVE_interprete.pop_object".
        /// </summary>
        public static String M_pop_name(Ref_obj X_T)
        {
            String result = "";
            string X = "";
            string V_Cast = "";
            switch (((C_Type)(X_T.Obj)).F_Kind)
            {
                case 0:
                    X = "pop_bool";
                    break;
                case 4:
                case 6:
                    X = "pop_int";
                    V_Cast = "(byte)";
                    break;
                case 1:
                    X = "pop_int";
                    break;
                case 2:
                    X = "pop_real";
                    break;
                case 3:
                    X = "pop_str";
                    break;
                case 5:
                case 7:
                    X = "pop_object";
                    V_Cast = "(Ref_obj)";
                    break;
            }
            result = V_Cast + "NATIVE_interprete." + X;
            return result;
        }
        /// <summary>
        /// Rebuilds a method's declaration as one line of text. It reads the owning class's parser
        /// source from the method's start line and strips each line's "//" tail. It stops once a
        /// ":" appears, then normalises whitespace and prefixes the class's first name.
        /// </summary>
        public static String M_method_decl(Ref_obj X_M)
        {
            String result = "";
            int V_Line = 0;
            string V_S = "";
            int _FOR_root_1;
            int V_I = 0;
            int _FOR_root_2;
            int V_J = 0;
            string V_V = "";
            try
            {
                int _FOR_start = ((C_Fun)(X_M.Obj)).F_Line_start;
                _FOR_root_1 = ((C_Parser)(((C_Type)(((C_Fun)(X_M.Obj)).Do.M_Class().Obj)).F_Parse.Obj)).F_Source.Count - 1;
                _FOR_root_1++;
                // Lines are joined with a leading space, so the first line break becomes a space.
                // When no ":" occurs, the loop runs to the last source line and keeps all of it.
                for (V_Line = _FOR_start; V_Line < _FOR_root_1; ++V_Line)
                {
                    if (--AL4_system.global_activity_counter < 0)
                        AL4_system.check_long_operation();
                    V_S = ((C_Parser)(((C_Type)(((C_Fun)(X_M.Obj)).Do.M_Class().Obj)).F_Parse.Obj)).F_Source.get_str(V_Line);
                    result = result + " " + M_remove_comment_ending(V_S);
                    V_I = AL4_system.Find_str(result, ":");
                    if (V_I >= 0)
                    {
                        // The search covers the whole accumulated text, so the cut happens at the
                        // first colon across all joined lines.
                        result = AL4_system.Substring(result, 0, V_I-1);

                        break;
                    }
                }
                // Repeats until a pass changes nothing. The first pass turns CR, LF and tab into
                // spaces, and every later change shrinks the text by collapsing double spaces.
                // That means Length+1 passes is enough. Example: " Foo(\t\tX)" becomes " Foo( X)"
                // after pass one, then pass two sees no change and stops.
                for (V_J = 0, _FOR_root_2 = result.Length + 1; V_J < _FOR_root_2; ++V_J)
                {
                    if (--AL4_system.global_activity_counter < 0)
                        AL4_system.check_long_operation();
                    V_V = result;
                    result = C_String_functions.M_Replace(result, ((char)13).ToString(), " ");
                    result = C_String_functions.M_Replace(result, ((char)10).ToString(), " ");
                    result = C_String_functions.M_Replace(result, ((char)9).ToString(), " ");
                    result = C_String_functions.M_Replace(result, "  ", " ");
                    if (result.Equals(V_V))
                        break;
                }
                // The result has the form ClassName.declaration, using the name at index 0 of the
                // class's name list, with the outer spaces trimmed.
                result = ((C_Type)(((C_Fun)(X_M.Obj)).Do.M_Class().Obj)).F_Names.get_str(0) + "." + C_String_functions.M_Trim(result);
                return result;
            }
            catch (OutOfMemoryException Exception)
            {
                AL4_system.Any_exception(Exception);
                if (AL4_system.Recursion_counter > 1)
                    throw;
                return "";
            }
        }

        /// <summary>
        /// Cuts a line at the first "//". A line with no "//" is returned unchanged; a line that
        /// starts with "//" leaves nothing useful.
        /// </summary>
        public static String M_remove_comment_ending(String X_S)
        {
            String result = "";
            int V_I = 0;
            V_I = AL4_system.Find_str(X_S, "//");
            if (V_I < 0)
            {
                result = X_S;
                return result;
            }
            result = AL4_system.Substring(X_S, 0, V_I-1);
            return result;
        }

        public static void M_Compare_native_functions(Ref_obj X_Comp, ArrayStr X_Decl)
        {

        }

        // Fills in field indices on C_Var after those of the base class; nested structures are numbered from zero.
        public static int M_Renumber_class_fields(Ref_obj X_Class)
        {
            // Recursion is counted because the method recurses up the base-class chain. Exceeding
            // the limit throws, and the catch below turns that into a result of 0 at the outermost
            // level.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep)
                throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            int result = 0;
            int V_N = 0;
            Ref_obj V_F = C_Var.NoneObj_C_Var.hard_link;
            Ref_obj V_C = C_Type.NoneObj_C_Type.hard_link;
            try
            {

                // The base is numbered first, so its count becomes the starting index here.
                // Example: a base with 2 fields and a class with 3 gives the class's fields
                // indices 2, 3 and 4, and a result of 5.
                if (!AL4_system.Is_none(((C_Type)(X_Class.Obj)).F_Base_))
                    V_N = M_Renumber_class_fields(((C_Type)(X_Class.Obj)).F_Base_);
               
                for (int _FOR_root = ((C_Type)(X_Class.Obj)).F_Field.Count, i = 0; i < _FOR_root; ++i)
                {
                    Object_assign_hard(ref V_F, ((C_Type)(X_Class.Obj)).F_Field.get_obj(i).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                        AL4_system.check_long_operation();
                    ((C_Var)(V_F.Obj.write)).F_Field_index = V_N;
                    V_N++;
                }
                // The returned count covers inherited and own fields only; fields of nested
                // structures do not add to it.
                result = V_N;
                for (int _FOR_root_1 = ((C_Type)(X_Class.Obj)).F_Structures_.Count, i = 0; i < _FOR_root_1; ++i)
                {
                    Object_assign_hard(ref V_C, ((C_Type)(X_Class.Obj)).F_Structures_.get_obj(i).Obj);
                    if (--AL4_system.global_activity_counter < 0)
                        AL4_system.check_long_operation();
                    // Each nested structure restarts at 0 and ignores inheritance, so a structure
                    // with 2 fields always gets indices 0 and 1.
                    for (int _FOR_root_2 = ((C_Type)(V_C.Obj)).F_Field.Count, j = 0; j < _FOR_root_2; ++j)
                    {
                        Object_assign_hard(ref V_F, ((C_Type)(V_C.Obj)).F_Field.get_obj(j).Obj);
                        if (--AL4_system.global_activity_counter < 0)
                            AL4_system.check_long_operation();
                        ((C_Var)(V_F.Obj.write)).F_Field_index = j;
                    }
                }
                return result;
            }
            catch (TooDeepRecursionException Exception)
            {
                AL4_system.Any_exception(Exception);
                if (AL4_system.Recursion_counter > 1)
                    throw;
                return 0;
            }
            finally
            {
                --AL4_system.Recursion_counter;
                V_F.Ref_dec_hard();
                V_C.Ref_dec_hard();
            }
        }
    }
    /// <summary>
    /// Method table given to the NONE and Dummy objects. Each override either does nothing or
    /// returns false, so calls made on those placeholders have no effect.
    /// </summary>
    public class Noneclass_C_Collect_native_functions : Methods_C_Collect_native_functions
    {
        public Noneclass_C_Collect_native_functions(C_Collect_native_functions obj_this)
            : base(obj_this)
        {
        }

        public override void Erase()
        {
        }
        public override void M_build_tables()
        {
        }
        public override bool M_derived_from(Ref_obj X_Class, String X_From)
        {
            return false;
        }
        public override void M_body_function(Ref_obj X_F)
        {
        }
        public override void M_update_fields_shadow_obj(Ref_obj X_Class, bool X_Top)
        {
        }
        public override void M_code_call_native(Ref_obj X_F)
        {
        }
        public override void M_call_get_shadow_nested(string X_V, Ref_obj X_T)
        {
        }
    }
}
