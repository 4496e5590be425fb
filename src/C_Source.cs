/*
 * Loads a class's source text into a fresh parser and prepares the text, under three options held
 * by the C_Source object: removing comments, checking line lengths and reading as ASCII. M_Load
 * temporarily makes the class the compiler's current class. It attaches a new C_Parser to the
 * class's F_Parse, with weak links back to the compiler and the class, and reads the file into the
 * parser's source lines. It then runs the optional comment removal, the optional length check and
 * the always-run merge of continued lines, and restores the previous current class on every exit.
 * The None source uses Noneclass_C_Source, whose M_Load does nothing.
 */
namespace AL4_project
{
    using System;
    using AL4;
    
    public class Methods_C_Source : AL4.Methods_AL4_object
    {
        public C_Source THIS
        {
            get { return (C_Source)this.This_obj; }
        }

        public Methods_C_Source(C_Source obj_this) { this.This_obj = obj_this; }
        public Methods_C_Source() { }

        /// <summary>
        /// X_Class is the C_Type whose F_Path names the file, and X_C is the compiler. Any parser
        /// the class held before is replaced by the new one.
        /// </summary>
        public virtual void M_Load(Ref_obj X_Class, Ref_obj X_C)
        {
            var V_I = (byte)0;
            var V_Lines = 0;
            var V_Last_folder = C_Type.NoneObj_C_Type.hard_link;
            // The current class is saved before the try, so the finally block can restore it even
            // if loading throws.
            AL4_object.Object_assign_hard(ref V_Last_folder, ((C_Compiler)X_C.Obj).F_Current_class.Obj);
            try
            {
                {
                    AL4_object.Object_assign_hard(ref ((C_Compiler)X_C.Obj.write).F_Current_class, X_Class.Obj);
                    // Progress messages appear only when the compiler's F_Verbose2 is set. This
                    // first message shows the F_Check_len flag.
                    if (((C_Compiler)X_C.Obj).F_Verbose2)
                    {
                        AL4_system.Write("loading (" + AL4_system.Str(((C_Source)THIS.hard_link.Obj).F_Check_len) + ")...");
                    }
                    AL4_object.Object_assign_hard(ref ((C_Type)X_Class.Obj.write).F_Parse, C_Parser.New().Obj);
                    AL4_object.Object_assign_weak(ref ((C_Parser)((C_Type)X_Class.Obj).F_Parse.Obj.write).F_Compiler_, X_C.Obj);
                    AL4_object.Object_assign_weak(ref ((C_Parser)((C_Type)X_Class.Obj).F_Parse.Obj.write).F_Class_, X_Class.Obj);
                    ((C_Parser)((C_Type)X_Class.Obj).F_Parse.Obj.write).F_Warning_80 = ((C_Compiler)X_C.Obj).F_Warning_80;
                    // F_Full_path is set only for a non-empty path; otherwise it keeps the "" set
                    // by Do_init_fields.
                    if(!"".Equals(((C_Type)X_Class.Obj).F_Path))
                    {
                        ((C_Parser)((C_Type)X_Class.Obj).F_Parse.Obj.write).F_Full_path = ((C_Type)X_Class.Obj).F_Path;
                    }
                    // The encoding code passed to M_Fast_load_text is 1 when F_Encoding_ascii is
                    // set and 2 otherwise.
                    if (((C_Source)THIS.hard_link.Obj).F_Encoding_ascii)
                    {
                        V_I = 1;
                    }
                    else
                    {
                        V_I = 2;
                    }
                    C_Load_source.M_Fast_load_text(((C_Parser)((C_Type)X_Class.Obj).F_Parse.Obj).F_Source, ((C_Type)X_Class.Obj).F_Path, V_I);
                    // V_Lines stays 0 unless comment removal runs and returns a count. That same
                    // value is then passed to both the length check and M_Merge_continued.
                    if (((C_Source)THIS.hard_link.Obj).F_Remove_comments)
                    {
                        V_Lines = ((C_Parser)((C_Type)X_Class.Obj).F_Parse.Obj).Do.M_Remove_comments();
                    }
                    // Lengths are checked after loading and any comment removal, but before
                    // continued lines are merged.
                    if (((C_Source)THIS.hard_link.Obj).F_Check_len)
                    {
                        if (((C_Compiler)X_C.Obj).F_Verbose2)
                        {
                            AL4_system.Write("loaded, checking...");
                        }
                        ((C_Parser)((C_Type)X_Class.Obj).F_Parse.Obj).Do.M_Check_lines_len(V_Lines);
                    }
                    if (((C_Compiler)X_C.Obj).F_Verbose2)
                    {
                        AL4_system.Write("checked, merging...");
                    }
                    ((C_Parser)((C_Type)X_Class.Obj).F_Parse.Obj).Do.M_Merge_continued(V_Lines);
                    if (((C_Compiler)X_C.Obj).F_Verbose2)
                    {
                        AL4_system.Write("merged" + '\r'+ '\n');
                    }
                    return;
                }
            }
            finally
            {
                AL4_object.Object_assign_hard(ref ((C_Compiler)X_C.Obj.write).F_Current_class, V_Last_folder.Obj);
            }
        }


    }

    /// <summary>
    /// Holds the loading options read by M_Load; New creates it with all three options false.
    /// </summary>
    public class C_Source : AL4_object
    {
        #region Preamble
        #region Constructor
        public C_Source() {
        this.DO = new Methods_C_Source(this);
        }
        static C_Source() {
        First_localize_item = 0;
        DATA = new FixAStr(new string[] { "" });
        }
        #endregion
        #region Fields
        public static new int First_localize_item;
        public static new C_Source NoneObj_C_Source;
        public static new C_Source DummyObj_C_Source;
        public bool F_Remove_comments;
        public bool F_Check_len;
        public bool F_Encoding_ascii;
        public static new FixAStr DATA;
        #endregion
        #region Property
        public new C_Source Write
        {
            get {return (C_Source)write;}
            set{write = value;}
        }
        #endregion
        #region Object_feautures
        new
        public static AL4.Ref_obj New()
        {
        C_Source Result = new C_Source();
        Result.hard_link= new AL4.Ref_obj(Result,0); 
        Result.weak_link= new AL4.Ref_obj(Result,1); 
        Result.Write = Result;
        Do_init_fields(Result);
        return Result.hard_link;
        }
        new
        public static void Do_init_fields(C_Source Result)
        {
        Result.F_Remove_comments = false;
        Result.F_Check_len = false;
        Result.F_Encoding_ascii = false;
        }
        new
        public static AL4.Ref_obj New_nofields()
        {
        C_Source Result = new C_Source();
        Result.hard_link= new AL4.Ref_obj(Result,2); 
        Result.weak_link= new AL4.Ref_obj(Result,1); 
        Result.Write = Result;
        return Result.hard_link;
        }
        new
        public static AL4.Ref_obj New_owned(Ref_obj owner)
        {
          AL4.Ref_obj Result = C_Source.New();
          Result.Obj.Owned_by(owner);
          return Result;
        }
        new
        public static void init_class_C_Source()
        {
        NoneObj_C_Source = (C_Source)New_nofields().Obj; 
        NoneObj_C_Source.hard_link.Count = -1;
        NoneObj_C_Source.Is_NONE_object = true;
        DummyObj_C_Source = (C_Source)New_nofields().Obj; 
        NoneObj_C_Source.write = DummyObj_C_Source;
        NoneObj_C_Source.DO = new Noneclass_C_Source(NoneObj_C_Source);
        DummyObj_C_Source.DO = new Noneclass_C_Source(DummyObj_C_Source);
        }
        public override AL4_object NONE_base_obj()
        {
        return null;
        }
        public override Ref_obj NONE_obj_instance()
        {
        return NoneObj_C_Source.hard_link;
        }
        #region Methods_dispatcher
        new
        public Methods_C_Source Do
        {
            get{ return (Methods_C_Source)DO; }
        }
        #endregion
        #endregion
        #endregion
    }

    /// <summary>
    /// M_Load on the None source does nothing, so no parser is created and the compiler's current
    /// class stays unchanged.
    /// </summary>
    public class Noneclass_C_Source : Methods_C_Source
    {
        public Noneclass_C_Source(C_Source obj_this) : base(obj_this) { }
        public override void Erase()
        {
        }
        public override void M_Load(Ref_obj X_Class, Ref_obj X_C)
        {
        }
    }
}
