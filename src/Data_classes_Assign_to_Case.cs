/*
 * Defines the object model for an assignment statement, a case statement and two helper classes
 * (byte arrays and hashing), all sharing one lifecycle. New builds an instance with a hard and a
 * weak Ref_obj, points Write at itself and fills fields through Do_init_fields. New_nofields skips
 * field setup and is used only by init_class_* to build a shared NONE sentinel and a Dummy object.
 * Behaviour lives in a paired Methods_* object reached through Do, and the two shared objects get
 * a Noneclass_* whose Erase does nothing. Do_init_fields reads the NONE objects of C_Fun,
 * C_Statement, C_Expr and C_Var, so those classes must be initialised before New is called here.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using AL4;

namespace AL4_project 
{
    public partial class C_Assign : C_Statement
    {
        public static new int First_localize_item = 0;
        /// <summary>
        /// Shared sentinel used as the default for C_Assign references; built by
        /// init_class_C_Assign, null until then.
        /// </summary>
        public static C_Assign NoneObj_C_Assign;
        public static C_Assign DummyObj_C_Assign; // Use this object for temporal assignments ... := .new(...)
        new public C_Assign Write { get { return (C_Assign)write; } set { write = value; } }
        /// <summary>
        /// Starts as the C_Expr NONE hard link, so an unset destination is the sentinel rather than
        /// null.
        /// </summary>
        public Ref_obj F_Dest;//: C_Dest;  // l-value/assignee
        public Ref_obj F_Source;//: C_Expr;  // r-value/assigned expression
        public bool F_Ignore;//: BOOLEAN;  // for dead code elimination
        public bool F_Reused;//: BOOLEAN;  // for destination reuse, l-values can't be reused if they appear inside F_Source
        public bool F_Is_decl;//: BOOLEAN;
        /// <summary>
        /// Defaults to the C_Statement NONE hard link, not a C_Assign one.
        /// </summary>
        public Ref_obj F_Back_;//: C_Assign;
        public bool F_Intersect;//: BOOLEAN;

        /// <summary>
        /// Builds a fully initialised assignment and returns its hard link. The hard link is made
        /// with a second argument of 0, where New_nofields uses 2.
        /// </summary>
        public static Ref_obj New()
        {
            C_Assign Result = new C_Assign(); 
            Result.hard_link = new Ref_obj(Result, 0); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields(Result);
            // Do_init_fields has already set F_Work to 0, so this assignment keeps it at 0;
            // C_Case.New sets a nonzero value at the same point.
            Result.F_Work = 0;
            return Result.hard_link;
        }
        
        /// <summary>
        /// Resets every inherited C_Statement field and every C_Assign field to neutral values:
        /// zeros, false, an empty inline index and NONE hard links. F_Block_ gets a fresh
        /// DynAObjWeak seeded with the statement sentinel, so no two statements share a block list.
        /// </summary>
        public static void Do_init_fields(C_Assign Result)
        {
            // --
            Result.F_Function_ = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_Level = 0;
            Result.F_Work = 0;
            Result.F_Block_ = new DynAObjWeak(C_Statement.NoneObj_C_Statement.hard_link);
            Result.F_Line = 0;
            Result.F_Index_in_fun = 0;
            Result.F_Inline_index = "";
            Result.F_Total_stmt = 0;
            Result.F_Native_f = 0;
            Result.F_Dest = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_Source = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_Ignore = false;
            Result.F_Reused = false;
            Result.F_Is_decl = false;
            Result.F_Back_ = C_Statement.NoneObj_C_Statement.hard_link;
            Result.F_Intersect = false;
        }
        
        /// <summary>
        /// Creates an instance without calling Do_init_fields, so its Ref_obj fields stay null;
        /// only init_class_C_Assign uses it here.
        /// </summary>
        public static Ref_obj New_nofields()
        {
            C_Assign Result = new C_Assign(); 
            Result.hard_link = new Ref_obj(Result, 2); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
        }
        
        /// <summary>
        /// Same as New, then registers the new object with owner through Owned_by; the returned
        /// hard link is the one New made.
        /// </summary>
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj Result = C_Assign.New();
            Result.Obj.Owned_by(owner);
            return Result;
        }
        
        /// <summary>
        /// Must run once before the sentinel is used. The NONE object's hard link gets Count -1 and
        /// is flagged Is_NONE_object. Its write field is pointed at the Dummy object, so code that
        /// writes through .write on the sentinel changes the dummy instead. Both shared objects get
        /// a Noneclass method object in place of the one the constructor made.
        /// </summary>
        public static void init_class_C_Assign()
        {
            NoneObj_C_Assign = (C_Assign)New_nofields().Obj; NoneObj_C_Assign.hard_link.Count = -1; NoneObj_C_Assign.Is_NONE_object = true;
            DummyObj_C_Assign = (C_Assign)New_nofields().Obj; NoneObj_C_Assign.write = DummyObj_C_Assign;
            NoneObj_C_Assign.DO = new Noneclass_C_Assign(NoneObj_C_Assign);
            DummyObj_C_Assign.DO = new Noneclass_C_Assign(DummyObj_C_Assign);
        }
        
        /// <summary>
        /// An assignment is a statement, so its base sentinel is the C_Statement NONE object.
        /// </summary>
        public override AL4_object NONE_base_obj()
        {
            return C_Statement.NoneObj_C_Statement;
        }
        
        public override Ref_obj NONE_obj_instance()
        {
            return C_Assign.NoneObj_C_Assign.hard_link;
        }
        /// <summary>
        /// Casts the inherited DO to the class-specific method type; the cast also holds for the
        /// shared objects because Noneclass_C_Assign derives from Methods_C_Assign.
        /// </summary>
        public new Methods_C_Assign Do
        {
            get
            {
                return (Methods_C_Assign)(object)DO;
            }
        }
        
        public static FixAStr DATA;
        /// <summary>
        /// Each instance gets its own method object bound to itself; init_class replaces it only
        /// for the NONE and Dummy objects.
        /// </summary>
        public C_Assign() { DO = new Methods_C_Assign(this); }
        static C_Assign()
        {
            DATA = new FixAStr(new string[]{""});
        }
    }
    
    /// <summary>
    /// Method object for the two shared C_Assign objects; its empty Erase means erasing either of
    /// them does nothing.
    /// </summary>
    public class Noneclass_C_Assign : Methods_C_Assign
    {
        public Noneclass_C_Assign(C_Assign obj_this) : base (obj_this) {}
        
        public override void Erase()
        {
        }
    }
    
    public partial class Methods_C_Bytes_array : Methods_AL4_object
    {
        /// <summary>
        /// Typed view of This_obj, set by the constructor below; the parameterless constructor
        /// leaves it unset.
        /// </summary>
        public C_Bytes_array THIS { get { return (C_Bytes_array)This_obj; } }
        public Methods_C_Bytes_array(C_Bytes_array obj_this) : base()
        {
            This_obj = obj_this;
        }
        public Methods_C_Bytes_array() : base() {}
    }
    
    public partial class C_Bytes_array : AL4_object
    {
        public static new int First_localize_item = 0;
        public static C_Bytes_array NoneObj_C_Bytes_array;
        public static C_Bytes_array DummyObj_C_Bytes_array; // Use this object for temporal assignments ... := .new(...)
        new public C_Bytes_array Write { get { return (C_Bytes_array)write; } set { write = value; } }

        /// <summary>
        /// C_Bytes_array has no instance fields, so New only builds the links; its real work is the
        /// static M_File_as_bytes_array.
        /// </summary>
        public static Ref_obj New()
        {
            C_Bytes_array Result = new C_Bytes_array(); 
            Result.hard_link = new Ref_obj(Result, 0); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields(Result);
            return Result.hard_link;
        }
        
        public static void Do_init_fields(C_Bytes_array Result)
        {
        }
        
        public static Ref_obj New_nofields()
        {
            C_Bytes_array Result = new C_Bytes_array(); 
            Result.hard_link = new Ref_obj(Result, 2); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
        }
        
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj Result = C_Bytes_array.New();
            Result.Obj.Owned_by(owner);
            return Result;
        }
        
        public static void init_class_C_Bytes_array()
        {
            NoneObj_C_Bytes_array = (C_Bytes_array)New_nofields().Obj; NoneObj_C_Bytes_array.hard_link.Count = -1; NoneObj_C_Bytes_array.Is_NONE_object = true;
            DummyObj_C_Bytes_array = (C_Bytes_array)New_nofields().Obj; NoneObj_C_Bytes_array.write = DummyObj_C_Bytes_array;
            NoneObj_C_Bytes_array.DO = new Noneclass_C_Bytes_array(NoneObj_C_Bytes_array);
            DummyObj_C_Bytes_array.DO = new Noneclass_C_Bytes_array(DummyObj_C_Bytes_array);
        }
        
        /// <summary>
        /// C_Bytes_array derives directly from AL4_object, so there is no base sentinel and null is
        /// returned.
        /// </summary>
        public override AL4_object NONE_base_obj()
        {
            return null;
        }
        
        public override Ref_obj NONE_obj_instance()
        {
            return C_Bytes_array.NoneObj_C_Bytes_array.hard_link;
        }
        public new Methods_C_Bytes_array Do
        {
            get
            {
                return (Methods_C_Bytes_array)(object)DO;
            }
        }
        
        public static FixAStr DATA;
        public C_Bytes_array() { DO = new Methods_C_Bytes_array(this); }
        /// <summary>
        /// Reads a whole file and appends C# source lines to X_Ou declaring a byte array named
        /// App_icon that holds the file's bytes. Only OutOfMemoryException is caught; the finally
        /// block always drops the stream reference, clears the buffer and releases the temporary
        /// lists made for FixAByte views.
        /// </summary>
        public static void M_File_as_bytes_array(ArrayStr X_Ou, string X_Path) // X_Ou.size==0 
        { // X_Ou.size==0 
            List<ArrayAny> _tempcontextStack9 = ArrayAny.allocate_list_temps();
            // X_Str starts as the C_File_stream sentinel so the finally block can always call
            // Ref_dec_hard on it, even if opening the file throws.
            Ref_obj X_Str = C_File_stream.NoneObj_C_File_stream.hard_link; DynAByte X_Bytes = new DynAByte(); Int32 X_I = 0; byte X_Itemb = 0;
            try
            {
                Object_assign_hard_noincref(ref X_Str, C_File_stream.M_Read_file_stream(X_Path).Obj);
                X_Bytes.Delete_range(0, Int32.MaxValue);
                // The buffer is sized by appending one zero per byte reported by M_Size, then
                // filled in one M_Read_bytes call through a FixAByte view over indexes 0 to
                // Count-1. Each loop iteration decrements the global activity counter and calls
                // check_long_operation once it drops below zero.
                for (X_I=0; X_I<=AL4_system.RealAsInt(((C_File_stream)X_Str.Obj).Do.M_Size())-1; X_I++) {if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) {AL4_system.check_long_operation();};
                    X_Bytes.Add(0);
                };
                ((C_File_stream)X_Str.Obj).Do.M_Read_bytes(FixAByte.new_FixAByte(_tempcontextStack9, X_Bytes, 0, X_Bytes.Count-1));
                // The header line is 45 characters long and is where the first bytes are appended.
                X_Ou.Add("public static byte[] App_icon = new byte[]{  ");
                for (X_I=0; X_I<=X_Bytes.Count-1; X_I++) {if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) {AL4_system.check_long_operation();};
                    X_Itemb=X_Bytes.get_byte(X_I);
                    // A new tab-led line starts only when the current one exceeds 70 characters.
                    // With two-digit hex and six characters per entry, the header takes five bytes
                    // (45 rising to 75) and each later line takes twelve (1 rising to 73).
                    if (X_Ou.get_str(X_Ou.Count-1).Length>70) {
                        X_Ou.Add(""+'\x09');
                    };
                    X_Ou.set_str(X_Ou.Count-1, X_Ou.get_str(X_Ou.Count-1) + "0x"+C_String_functions.M_Hex(X_Itemb, 2)+", ");
                };
                // Trims the end of the last line with AL4_system.Substring and closes the
                // initializer with "};". For an empty file the loop never runs and the trimming is
                // applied to the header line.
                X_Ou.set_str(X_Ou.Count-1, AL4_system.Substring(X_Ou.get_str(X_Ou.Count-1),0,X_Ou.get_str(X_Ou.Count-1).Length-1-2)+"};");
            }
            catch (OutOfMemoryException except)
            {
                // Reports the exception, and rethrows only while AL4_system.Recursion_counter is
                // above 1.
                AL4_system.Any_exception(except); if (AL4_system.Recursion_counter>1) {throw;}
            }
            finally
            {
                X_Str.Ref_dec_hard(); X_Bytes.Clear();
                ArrayAny.release_temp_lists(_tempcontextStack9);
            }
        }
        static C_Bytes_array()
        {
            DATA = new FixAStr(new string[]{""});
        }
    }
    
    public class Noneclass_C_Bytes_array : Methods_C_Bytes_array
    {
        public Noneclass_C_Bytes_array(C_Bytes_array obj_this) : base (obj_this) {}
        
        public override void Erase()
        {
        }
    }
    
    public partial class Methods_C_Calc_hash : Methods_AL4_object
    {
        public C_Calc_hash THIS { get { return (C_Calc_hash)This_obj; } }
        public Methods_C_Calc_hash(C_Calc_hash obj_this) : base()
        {
            This_obj = obj_this;
        }
        public Methods_C_Calc_hash() : base() {}
    }
    
    public partial class C_Calc_hash : AL4_object
    {
        public static new int First_localize_item = 0;
        public static C_Calc_hash NoneObj_C_Calc_hash;
        public static C_Calc_hash DummyObj_C_Calc_hash; // Use this object for temporal assignments ... := .new(...)
        new public C_Calc_hash Write { get { return (C_Calc_hash)write; } set { write = value; } }

        public static Ref_obj New()
        {
            C_Calc_hash Result = new C_Calc_hash(); 
            Result.hard_link = new Ref_obj(Result, 0); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields(Result);
            return Result.hard_link;
        }
        
        public static void Do_init_fields(C_Calc_hash Result)
        {
        }
        
        public static Ref_obj New_nofields()
        {
            C_Calc_hash Result = new C_Calc_hash(); 
            Result.hard_link = new Ref_obj(Result, 2); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
        }
        
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj Result = C_Calc_hash.New();
            Result.Obj.Owned_by(owner);
            return Result;
        }
        
        public static void init_class_C_Calc_hash()
        {
            NoneObj_C_Calc_hash = (C_Calc_hash)New_nofields().Obj; NoneObj_C_Calc_hash.hard_link.Count = -1; NoneObj_C_Calc_hash.Is_NONE_object = true;
            DummyObj_C_Calc_hash = (C_Calc_hash)New_nofields().Obj; NoneObj_C_Calc_hash.write = DummyObj_C_Calc_hash;
            NoneObj_C_Calc_hash.DO = new Noneclass_C_Calc_hash(NoneObj_C_Calc_hash);
            DummyObj_C_Calc_hash.DO = new Noneclass_C_Calc_hash(DummyObj_C_Calc_hash);
        }
        
        public override AL4_object NONE_base_obj()
        {
            return null;
        }
        
        public override Ref_obj NONE_obj_instance()
        {
            return C_Calc_hash.NoneObj_C_Calc_hash.hard_link;
        }
        public new Methods_C_Calc_hash Do
        {
            get
            {
                return (Methods_C_Calc_hash)(object)DO;
            }
        }
        
        public static FixAStr DATA;
        public C_Calc_hash() { DO = new Methods_C_Calc_hash(this); }
        /// <summary>
        /// Folds the string into an Int32: for each character the running value is rotated left by
        /// 32 through AL4_system.RotateLeft, then XORed with the character's ordinal. An empty
        /// string returns 0 because the loop never runs.
        /// </summary>
        public static Int32 M_Calc_hash32(string X_Name)
        {
            Int32 X_Res = 0; Int32 X_I = 0;
            for (X_I=0; X_I<=X_Name.Length-1; X_I++) {if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) {AL4_system.check_long_operation();};
                X_Res=AL4_system.RotateLeft(X_Res, 32)^C_String_functions.M_Ord(AL4_system.Single_symbol(X_Name,X_I));
            };
            return X_Res;
        }
        
        /// <summary>
        /// Same fold as M_Calc_hash32 but rotating by 12 each step, so a character's position
        /// affects where its bits land; an empty string returns 0.
        /// </summary>
        public static Int32 M_Calc_hash12(string X_Name)
        {
            Int32 X_Res = 0; Int32 X_I = 0;
            for (X_I=0; X_I<=X_Name.Length-1; X_I++) {if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) {AL4_system.check_long_operation();};
                X_Res=AL4_system.RotateLeft(X_Res, 12)^C_String_functions.M_Ord(AL4_system.Single_symbol(X_Name,X_I));
            };
            return X_Res;
        }
        
        /// <summary>
        /// Thin wrapper that forwards the requested capacity to ArrayInt.Allocate without checking
        /// it.
        /// </summary>
        public static void M_Allocate_capacity(ArrayInt X_A, Int32 X_New_cap) // X_New_cap>X_A.size and that's all
        { // X_New_cap>X_A.size and that's all
            X_A.Allocate(X_New_cap);
        }
        static C_Calc_hash()
        {
            DATA = new FixAStr(new string[]{""});
        }
    }
    
    public class Noneclass_C_Calc_hash : Methods_C_Calc_hash
    {
        public Noneclass_C_Calc_hash(C_Calc_hash obj_this) : base (obj_this) {}
        
        public override void Erase()
        {
        }
    }
    
    public partial class Methods_C_Case : Methods_C_Statement
    {
        public C_Case THIS { get { return (C_Case)This_obj; } }
        public Methods_C_Case(C_Case obj_this) : base()
        {
            This_obj = obj_this;
        }
        public Methods_C_Case() : base() {}
        /// <summary>
        /// Lazily fills F_Int_values with the F_Int_c of every constant variable in F_Values. A
        /// non-empty list counts as already done, so a second call returns at once. Non-constant
        /// entries are skipped, so the list can be shorter than F_Values and its indexes need not
        /// line up. If no entry is constant, the list stays empty and every later call scans again.
        /// </summary>
        public virtual void M_Provide_int_values()
        {
            Ref_obj X_Var = C_Var.NoneObj_C_Var.hard_link;
            try
            {
                // F_Values is read through hard_link.Obj, but additions go through .write. On the
                // NONE object .write is the dummy, but Noneclass_C_Case overrides this method, so
                // that path is never taken.
                if (((C_Case)THIS.hard_link.Obj).F_Int_values.Count>0){return;};
                for (int X_temp = ((C_Case)THIS.hard_link.Obj).F_Values.Count, X_I=0; X_I<X_temp; X_I++) {if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) {AL4_system.check_long_operation();};
                    // Each entry is cast to C_Var, so F_Values must hold only C_Var objects.
                    // Object_assign_hard keeps a hard reference to the current entry, and the
                    // finally block releases the last one.
                    AL4_object.Object_assign_hard(ref X_Var, ((C_Case)THIS.hard_link.Obj).F_Values.get_obj(X_I).Obj);
                    if (((C_Var)X_Var.Obj).F_Is_const) {
                        ((C_Case)THIS.hard_link.Obj.write).F_Int_values.Add(((C_Var)X_Var.Obj).F_Int_c);
                    };
                };
            }
            catch (OutOfMemoryException except)
            {
                AL4_system.Any_exception(except); if (AL4_system.Recursion_counter>1) {throw;}
            }
            finally
            {
                X_Var.Ref_dec_hard();
            }
        }
        
        /// <summary>
        /// String counterpart of M_Provide_int_values: it caches F_Str_c of the constant values in
        /// F_Str_values, with the same early return, skipping and rescan on empty.
        /// </summary>
        public virtual void M_Provide_str_values()
        {
            Ref_obj X_Var = C_Var.NoneObj_C_Var.hard_link;
            try
            {
                if (((C_Case)THIS.hard_link.Obj).F_Str_values.Count>0){return;};
                for (int X_temp = ((C_Case)THIS.hard_link.Obj).F_Values.Count, X_I=0; X_I<X_temp; X_I++) {if ((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0) {AL4_system.check_long_operation();};
                    AL4_object.Object_assign_hard(ref X_Var, ((C_Case)THIS.hard_link.Obj).F_Values.get_obj(X_I).Obj);
                    if (((C_Var)X_Var.Obj).F_Is_const) {
                        ((C_Case)THIS.hard_link.Obj.write).F_Str_values.Add(((C_Var)X_Var.Obj).F_Str_c);
                    };
                };
            }
            catch (OutOfMemoryException except)
            {
                AL4_system.Any_exception(except); if (AL4_system.Recursion_counter>1) {throw;}
            }
            finally
            {
                X_Var.Ref_dec_hard();
            }
        }
        
        /// <summary>
        /// Releases this case's references before the statement-level teardown. Each expression
        /// field is reassigned to the C_Expr sentinel through Object_assign_hard, and the lists are
        /// emptied. base.DESTRUCT runs last, so inherited fields outlive the case's own fields
        /// during cleanup.
        /// </summary>
        public override void DESTRUCT()
        {
            try
            {
            }
            finally
            {
                AL4_object.Object_assign_hard(ref THIS.F_Condition,C_Expr.NoneObj_C_Expr);
                THIS.F_Values.Clear();
                AL4_object.Object_assign_hard(ref THIS.F_Range1,C_Expr.NoneObj_C_Expr);
                AL4_object.Object_assign_hard(ref THIS.F_Range2,C_Expr.NoneObj_C_Expr);
                AL4_object.Object_assign_hard(ref THIS.F_Formatted,C_Expr.NoneObj_C_Expr);
                THIS.F_Int_values.Clear();
                THIS.F_Str_values.Clear();
                base.DESTRUCT();
            }
        }
    }
    
    public partial class C_Case : C_Statement
    {
        public new static int First_localize_item= 0;
        public static C_Case NoneObj_C_Case;
        public static C_Case DummyObj_C_Case; // Use this object for temporal assignments ... := .new(...)
        new public C_Case Write { get { return (C_Case)write; } set { write = value; } }
        public Ref_obj F_Condition;//: C_Expr;
        /// <summary>
        /// Value list whose default element is the C_Var sentinel; the Provide methods treat every
        /// entry as a C_Var.
        /// </summary>
        public DynAObjHard F_Values;//: array{C_Object};
        public Ref_obj F_Range1;//: C_Expr;
        public Ref_obj F_Range2;//: C_Expr;
        public Ref_obj F_Formatted;//: C_Expr;
        public bool F_Top_case;//: BOOLEAN;
        /// <summary>
        /// Cache filled by M_Provide_int_values and emptied by DESTRUCT; F_Str_values below plays
        /// the same role for M_Provide_str_values.
        /// </summary>
        public DynAInt F_Int_values;//: array{INTEGER};
        public DynAStr F_Str_values;//: array{STR};

        public static Ref_obj New()
        {
            C_Case Result = new C_Case(); 
            Result.hard_link = new Ref_obj(Result, 0); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            Do_init_fields(Result);
            // Overrides the 0 set by Do_init_fields with 7 (0+2+4+1), so a new case statement
            // starts with those bits of F_Work set.
            Result.F_Work = 0+2+4+1;
            return Result.hard_link;
        }
        
        /// <summary>
        /// Same inherited resets as in C_Assign, plus case fields: expression slots on the C_Expr
        /// sentinel, and fresh empty value, integer and string lists per instance.
        /// </summary>
        public static void Do_init_fields(C_Case Result)
        {
            // --
            Result.F_Function_ = C_Fun.NoneObj_C_Fun.hard_link;
            Result.F_Level = 0;
            Result.F_Work = 0;
            Result.F_Block_ = new DynAObjWeak(C_Statement.NoneObj_C_Statement.hard_link);
            Result.F_Line = 0;
            Result.F_Index_in_fun = 0;
            Result.F_Inline_index = "";
            Result.F_Total_stmt = 0;
            Result.F_Native_f = 0;
            Result.F_Condition = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_Values = new DynAObjHard(C_Var.NoneObj_C_Var.hard_link);
            Result.F_Range1 = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_Range2 = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_Formatted = C_Expr.NoneObj_C_Expr.hard_link;
            Result.F_Top_case = false;
            Result.F_Int_values = new DynAInt();
            Result.F_Str_values = new DynAStr();
        }
        
        public static Ref_obj New_nofields()
        {
            C_Case Result = new C_Case(); 
            Result.hard_link = new Ref_obj(Result, 2); Result.weak_link = new Ref_obj(Result, 1); Result.Write = Result;
            return Result.hard_link;
        }
        
        public static Ref_obj New_owned(Ref_obj owner)
        {
            Ref_obj Result = C_Case.New();
            Result.Obj.Owned_by(owner);
            return Result;
        }
        
        public static void init_class_C_Case()
        {
            // Builds the C_Case sentinel and dummy the same way as for C_Assign, with the
            // sentinel's write redirected to the dummy.
            NoneObj_C_Case = (C_Case)New_nofields().Obj; NoneObj_C_Case.hard_link.Count = -1; NoneObj_C_Case.Is_NONE_object = true;
            DummyObj_C_Case = (C_Case)New_nofields().Obj; NoneObj_C_Case.write = DummyObj_C_Case;
            NoneObj_C_Case.DO = new Noneclass_C_Case(NoneObj_C_Case);
            DummyObj_C_Case.DO = new Noneclass_C_Case(DummyObj_C_Case);
        }
        
        public override AL4_object NONE_base_obj()
        {
            return C_Statement.NoneObj_C_Statement;
        }
        
        public override Ref_obj NONE_obj_instance()
        {
            return C_Case.NoneObj_C_Case.hard_link;
        }
        public new Methods_C_Case Do
        {
            get
            {
                return (Methods_C_Case)(object)DO;
            }
        }
        
        public static FixAStr DATA;
        public C_Case() { DO = new Methods_C_Case(this); }
        static C_Case()
        {
            DATA = new FixAStr(new string[]{""});
        }
    }
    
    /// <summary>
    /// Method object for the shared C_Case objects. Besides an empty Erase, it turns both Provide
    /// methods into no-ops, so nothing is added to the sentinel's or dummy's lists.
    /// </summary>
    public class Noneclass_C_Case : Methods_C_Case
    {
        public Noneclass_C_Case(C_Case obj_this) : base (obj_this) {}
        
        public override void Erase()
        {
        }
        /// <override>
        public override void M_Provide_int_values()
        {
            // Do nothing
        }
        
        /// <override>
        public override void M_Provide_str_values()
        {
            // Do nothing
        }
    }
}
