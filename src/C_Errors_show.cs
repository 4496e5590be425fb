/*
 * Reports compiler diagnostics: the static M_Err and M_Warn pass a message to the C_Compiler
 * behind a reference, and do nothing when that reference is a none object. The rest follows the
 * AL4 object pattern. New builds an instance with hard and weak Ref_obj links, points Write at the
 * object itself and runs field initialization. init_class_C_Errors_show creates the shared none
 * and dummy objects, so it has to run before NONE_obj_instance, which reads the none object's hard
 * link.
 */
using System;
namespace AL4_project
{
    public class Methods_C_Errors_show : AL4.Methods_AL4_object
    {
        public C_Errors_show THIS { get { return ((C_Errors_show)(This_obj)); } }

        public Methods_C_Errors_show(C_Errors_show obj_this) { This_obj = obj_this; }
        public Methods_C_Errors_show()
        { }

    } //*** END Methods_C_Errors_show ***//

    public class C_Errors_show : AL4.AL4_object
    {
        public static int First_localize_item = 0;
        /*-----------------------------------------*/


        /*---- Declare static TYPEnames objects */
        public static C_Errors_show NoneObj_C_Errors_show;
        public static C_Errors_show DummyObj_C_Errors_show;

        public static AL4.FixAStr DATA = new AL4.FixAStr(new string[] { "" });

        /*---------- Access properties functions */
        public C_Errors_show Write { get { return ((C_Errors_show)write); } set { write = value; } }

        /*------- Object memory allocator: New() */
        public static AL4.Ref_obj New()
        {
            C_Errors_show Result = new C_Errors_show();
            Result.hard_link = new AL4.Ref_obj(Result, 0); Result.weak_link = new AL4.Ref_obj(Result, 1);
            // Write points back at the object itself. Field initialization runs only after both
            // links exist.
            Result.Write = Result; Do_init_fields(Result);
            return Result.hard_link;
        }

        /*-------- Static data initializer function */
        public static void Do_init_fields(C_Errors_show Result) { /*--local parameter fields */ { } }

        /*- Object memory allocator: New_nofields */
        public static AL4.Ref_obj New_nofields()
        {
            C_Errors_show Result = new C_Errors_show();
            // Unlike New, this passes 2 for the hard link and skips Do_init_fields. The class
            // initializer uses it to build the none and dummy objects.
            Result.hard_link = new AL4.Ref_obj(Result, 2); Result.weak_link = new AL4.Ref_obj(Result, 1);
            Result.Write = Result;
            return Result.hard_link;
        }

        /*- Object memory allocator: New_owned */
        public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
        { AL4.Ref_obj Result; Result = New(); Result.Obj.Owned_by(owner); return Result; }

        /*---- CLASS STATIC INITIALIZER --- */
        public static void init_class_C_Errors_show()
        { NoneObj_C_Errors_show = (C_Errors_show)New_nofields().Obj;
          // The none object gets a hard link count of -1 and the NONE flag, which set it apart
          // from ordinary instances.
          NoneObj_C_Errors_show.hard_link.Count = -1; NoneObj_C_Errors_show.Is_NONE_object = true;
          DummyObj_C_Errors_show = (C_Errors_show)New_nofields().Obj;
          // Writes made through the none object go to the dummy object, not to the none object
          // itself.
          NoneObj_C_Errors_show.write = DummyObj_C_Errors_show;
          // Both special objects get the Noneclass method table, whose Erase does nothing.
          NoneObj_C_Errors_show.DO = new Noneclass_C_Errors_show(NoneObj_C_Errors_show);
          DummyObj_C_Errors_show.DO = new Noneclass_C_Errors_show(DummyObj_C_Errors_show); }

        public override AL4.AL4_object NONE_base_obj() { return null; }

        public override AL4.Ref_obj NONE_obj_instance() { return NoneObj_C_Errors_show.hard_link; }

        /*-------------------------------------------------------------*/

        public Methods_C_Errors_show Do { get { return ((Methods_C_Errors_show)DO); } }

        public C_Errors_show()
        { DO = new Methods_C_Errors_show(this); }

        /*---------- Define methods ---------- */
        public static void M_Err(AL4.Ref_obj X_C, string X_M)
        {
            // If X_C is a none object, the message is dropped. Otherwise As_obj is given the none
            // compiler's hard link as its second argument, and the result is cast to C_Compiler to
            // report the error.
            if (!AL4.AL4_system.Is_none(X_C)) { ((C_Compiler)AL4.AL4_system.As_obj(X_C, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).Do.M_Error(X_M); }
        }

        public static void M_Warn(AL4.Ref_obj X_C, string X_M)
        {
            if (!AL4.AL4_system.Is_none(X_C)) { ((C_Compiler)AL4.AL4_system.As_obj(X_C, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).Do.M_Warning(X_M); }
        }

        /*-----------------------------------------*/

    } //*** END C_Errors_show ***//

    /*- **** none class ( _C_Errors_show) **** -*/
    public class Noneclass_C_Errors_show : Methods_C_Errors_show
    {
        public Noneclass_C_Errors_show(C_Errors_show obj_this) : base(obj_this)
        {
        }
        /// <summary>
        /// Left empty, so erasing the none or dummy object has no effect.
        /// </summary>
        public override void Erase()
        {
        }
    }//*** END Noneclass_C_Errors_show ***//

} //*** END namespace AL4_project ***//
