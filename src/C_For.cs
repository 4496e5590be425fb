/*
 * Defines a for-loop statement object built on C_Statement. New allocates an instance with hard
 * and weak Ref_obj links back to itself, gives every field a default through Do_init_fields, and
 * returns the hard link. init_class_C_For must run first, because Do_init_fields copies
 * NoneObj_C_For's hard link into F_Loop_. That method builds the shared NONE and dummy instances,
 * whose method objects are Noneclass_C_For.
 */
using AL4;

namespace AL4_project
{
    public class C_For : C_Statement
    {
        public static int First_localize_item;
        public new static C_For NoneObj_C_For; // __def
        public static C_For DummyObj_C_For; // __def

        /// <summary>
        /// For the NONE object the getter yields DummyObj_C_For, because init_class_C_For points
        /// its write field there; the cast assumes write holds a C_For.
        /// </summary>
        public new C_For Write
        {
            get
            {
                return (C_For)write;
            }
            set
            {
                write = value;
            }
        } // Write


        public static Ref_obj New()
        {
            C_For Result;
            Result = new C_For();
            // The hard link is built with 0 here but with 2 in New_nofields; both links refer back
            // to the new object.
            Result.hard_link = new Ref_obj(Result, 0);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            Do_init_fields(Result);
            // Overrides the 0 that Do_init_fields just wrote to F_Work, so this assignment must
            // stay after that call.
            Result.F_Work = 9;
            return Result.hard_link;
        } //New


        /// <summary>
        /// Resets inherited C_Statement fields as well as the loop's own; object fields point at
        /// the NONE instances of their types instead of null, and F_Block_ wraps the NONE statement
        /// in a DynAObjWeak.
        /// </summary>
        public new static void Do_init_fields(C_For Result)
        {
            Result.F_Function_ = C_Fun.NoneObj_C_Fun.hard_link;  // 0
            Result.F_Level = 0;  // 0
            Result.F_Work = 0;  // 0
            Result.F_Block_ = new DynAObjWeak(C_Statement.NoneObj_C_Statement.hard_link);  // 0
            Result.F_Line = 0;  // 0
            Result.F_Index_in_fun = 0;  // 0
            Result.F_Inline_index = new string((char)0, 0);  // <>
            Result.F_Total_stmt = 0;  // 0
            Result.F_Native_f = 0;  // 0
            Result.F_Var = C_Var.NoneObj_C_Var.hard_link;  // 0
            Result.F_Array = C_Expr.NoneObj_C_Expr.hard_link;  // 0
            Result.F_Range1 = C_Expr.NoneObj_C_Expr.hard_link;  // 0
            Result.F_Range2 = C_Expr.NoneObj_C_Expr.hard_link;  // 0
            Result.F_Downto = false;  // 0
            Result.F_Infinite = false;  // 0
            // Reads NoneObj_C_For, so this throws a NullReferenceException if init_class_C_For has
            // not run yet.
            Result.F_Loop_ = NoneObj_C_For.hard_link;  // 0
            Result.F_Breaked = false;  // 0
            Result.F_Continued = false;  // 0
            Result.F_First_index_in_fun = 0;  // 0
            Result.F_Last_index_in_fun = 0;  // 0
            Result.F_Unroll = false;  // 0
            Result.F_Unroll_factor = 0;  // 0
            Result.F_Continue_label = new string((char)0, 0);  // <>
            Result.F_Index_var = new string((char)0, 0);  // <>
            Result.F_Index_value_offset = 0;  // 0
            Result.F_Total_FOR = 0;  // 0
        } //Do_init_fields


        /// <summary>
        /// Skips Do_init_fields, leaving fields at their declared defaults; init_class_C_For builds
        /// its two shared instances this way.
        /// </summary>
        public static Ref_obj New_nofields()
        {
            C_For Result;
            Result = new C_For();
            Result.hard_link = new Ref_obj(Result, 2);
            Result.weak_link = new Ref_obj(Result, 1);
            Result.Write = Result;
            return Result.hard_link;
        } //New_nofields


        /// <summary>
        /// Creates a fully initialized instance through New, then passes the owner to Owned_by on
        /// the new object.
        /// </summary>
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj Result;
            Result = New();
            Result.Obj.Owned_by(owner);
            return Result;
        } //New_owned


        /// <summary>
        /// Dummy is created before NONE's write is redirected to it; both instances replace their
        /// Methods_C_For with Noneclass_C_For.
        /// </summary>
        public static void init_class_C_For()
        {
            NoneObj_C_For = (C_For)New_nofields().Obj;
            NoneObj_C_For.hard_link.Count = -1;
            NoneObj_C_For.Is_NONE_object = true;
            DummyObj_C_For = (C_For)New_nofields().Obj;
            NoneObj_C_For.write = DummyObj_C_For;
            NoneObj_C_For.DO = new Noneclass_C_For(NoneObj_C_For);
            DummyObj_C_For.DO = new Noneclass_C_For(DummyObj_C_For);
        } // init_class_C_For


        public override AL4_object NONE_base_obj()
        {
            return C_Statement.NoneObj_C_Statement;
        } // NONE_base_obj


        public override Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_For.hard_link;
        } // NONE_obj_instance


        public new Methods_C_For Do
        {
            get
            {
                return (Methods_C_For)this.DO;
            }
        } // Do


        public C_For()
        {
            DO = new Methods_C_For(this);
        } // C_For


        public static FixAStr DATA = new FixAStr(new string[] { "Inline_" });
        public string F_Continue_label = new string((char)0, 0); // ""
        public string F_Index_var = new string((char)0, 0); // ""
        public bool F_Breaked;
        public bool F_Continued;
        public bool F_Downto;
        public int F_First_index_in_fun;
        public bool F_Infinite;
        public int F_Index_value_offset;
        public int F_Last_index_in_fun;
        public Ref_obj F_Loop_;
        public bool F_Unroll;
        public int F_Unroll_factor;
        public int F_Total_FOR;
        public Ref_obj F_Var;
        public Ref_obj F_Array;
        public Ref_obj F_Range1;
        public Ref_obj F_Range2;
    } //C_For

} // AL4_project
