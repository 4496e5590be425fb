/*
 * Builds the compiler's shared constant expressions on demand and runs its setup. M_E0, M_E1,
 * M_EM1 and M_Max_int each create their expression on the first call, store it in a compiler
 * field, and return a hard reference to that same stored object on later calls. CONSTRUCT runs
 * base construction, builds a system C_Type whose parser links back to this compiler, then sets up
 * system types, constants, console output and the destination. Reads go through hard_link.Obj and
 * changes through its write accessor.
 */
using AL4;
namespace AL4_project {
    public partial class Methods_C_Compiler : Methods_AL4_object {
      /// <summary>
      /// Casts the stored object on every access, so it is valid only after This_obj holds a
      /// C_Compiler.
      /// </summary>
      public C_Compiler THIS { get { return (C_Compiler) This_obj; } }
      // Constructors
      public Methods_C_Compiler( C_Compiler obj_this ) { This_obj = obj_this; }
      /// <summary>
      /// Leaves This_obj unset, so THIS cannot be used until something assigns it.
      /// </summary>
      public Methods_C_Compiler() {}
      public virtual Ref_obj M_E0() {
        // Starts as the none expression and is then overwritten with the stored one; the
        // expression is built only while F_e0 is none, so every call returns the same object.
        Ref_obj result = C_Expr.NoneObj_C_Expr.hard_link;
        if ( AL4_system.Is_none( ((C_Compiler)THIS.hard_link.Obj).F_e0 ) ) {
          AL4_object.Object_assign_hard( ref ((C_Compiler)THIS.hard_link.Obj.write).F_e0, C_Expr.New().Obj );
          ((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e0.Obj.write).F_Operation = 11;
          // The expression wraps the compiler's existing F_N0_c rather than a new variable; M_E1
          // and M_EM1 follow the same pattern with F_N1_c and F_M1_c.
          AL4_object.Object_assign_hard( ref ((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e0.Obj.write).F_Var_arg, ((C_Compiler)THIS.hard_link.Obj).F_N0_c.Obj );
        }
        AL4_object.Object_assign_hard( ref result, ((C_Compiler)THIS.hard_link.Obj).F_e0.Obj );
        return result;
      }
      public virtual Ref_obj M_E1() {
        Ref_obj result = C_Expr.NoneObj_C_Expr.hard_link;
        if ( AL4_system.Is_none( ((C_Compiler)THIS.hard_link.Obj).F_e1 ) ) {
          AL4_object.Object_assign_hard( ref ((C_Compiler)THIS.hard_link.Obj.write).F_e1, C_Expr.New().Obj );
          ((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e1.Obj.write).F_Operation = 11;
          AL4_object.Object_assign_hard( ref ((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e1.Obj.write).F_Var_arg, ((C_Compiler)THIS.hard_link.Obj).F_N1_c.Obj );
        }
        AL4_object.Object_assign_hard( ref result, ((C_Compiler)THIS.hard_link.Obj).F_e1.Obj );
        return result;
      }
      public virtual Ref_obj M_EM1() {
        Ref_obj result = C_Expr.NoneObj_C_Expr.hard_link;
        if ( AL4_system.Is_none( ((C_Compiler)THIS.hard_link.Obj).F_em1 ) ) {
          AL4_object.Object_assign_hard( ref ((C_Compiler)THIS.hard_link.Obj.write).F_em1, C_Expr.New().Obj );
          ((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_em1.Obj.write).F_Operation = 11;
          AL4_object.Object_assign_hard( ref ((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_em1.Obj.write).F_Var_arg, ((C_Compiler)THIS.hard_link.Obj).F_M1_c.Obj );
        }
        AL4_object.Object_assign_hard( ref result, ((C_Compiler)THIS.hard_link.Obj).F_em1.Obj );
        return result;
      }
      public virtual Ref_obj M_Max_int() {
        Ref_obj result = C_Expr.NoneObj_C_Expr.hard_link;
        if ( AL4_system.Is_none( ((C_Compiler)THIS.hard_link.Obj).F_e_Max_int ) ) {
          AL4_object.Object_assign_hard( ref ((C_Compiler)THIS.hard_link.Obj.write).F_e_Max_int, C_Expr.New().Obj );
          ((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e_Max_int.Obj.write).F_Operation = 11;
          // Unlike the other getters, this one builds a fresh variable holding the int maximum,
          // 2147483647, and calls its CONSTRUCT only after line, type, value and const flag are
          // all set.
          AL4_object.Object_assign_hard( ref ((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e_Max_int.Obj.write).F_Var_arg, C_Var.New().Obj );
          ((C_Var)((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e_Max_int.Obj).F_Var_arg.Obj.write).F_Line = 0;
          // The weak link means this variable does not hold a hard reference to the compiler's
          // F_TYPE_INT.
          AL4_object.Object_assign_weak( ref ((C_Var)((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e_Max_int.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler)THIS.hard_link.Obj).F_TYPE_INT.Obj );
          ((C_Var)((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e_Max_int.Obj).F_Var_arg.Obj.write).F_Int_c = 2147483647;
          ((C_Var)((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e_Max_int.Obj).F_Var_arg.Obj.write).F_Is_const = true;
          ((C_Var)((C_Expr)((C_Compiler)THIS.hard_link.Obj).F_e_Max_int.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
        }
        AL4_object.Object_assign_hard( ref result, ((C_Compiler)THIS.hard_link.Obj).F_e_Max_int.Obj );
        return result;
      }
      public override void CONSTRUCT() {
        // Base construction runs before any compiler-specific setup below.
        base.CONSTRUCT();
        Ref_obj system_class = C_Type.NoneObj_C_Type.hard_link;
        try {
          AL4_object.Object_assign_hard( ref system_class, C_Type.New().Obj );
          AL4_object.Object_assign_hard( ref ((C_Type)system_class.Obj.write).F_Parse, C_Parser.New().Obj );
          AL4_object.Object_assign_weak( ref ((C_Parser)((C_Type)system_class.Obj).F_Parse.Obj.write).F_Compiler_, THIS.hard_link.Obj );
          // The parser's class starts as none and is pointed at system_class only after that
          // type's CONSTRUCT has run.
          AL4_object.Object_assign_weak( ref ((C_Parser)((C_Type)system_class.Obj).F_Parse.Obj.write).F_Class_, C_Type.NoneObj_C_Type.hard_link.Obj );
          ((C_Parser)((C_Type)system_class.Obj).F_Parse.Obj.write).F_Warning_80 = ((C_Compiler)THIS.hard_link.Obj).F_Warning_80;
          ((C_Type)system_class.Obj.write).F_Original_type_index = -1;
          ((C_Type)system_class.Obj).Do.CONSTRUCT();
          AL4_object.Object_assign_weak( ref ((C_Parser)((C_Type)system_class.Obj).F_Parse.Obj.write).F_Class_, system_class.Obj );
          // System types are set up once the system class is wired, and constants follow through
          // its parser, so M_Init_const sees both.
          C_Type.M_Init_system_types( THIS.hard_link );
          THIS.Do.M_Init_const( ((C_Type)system_class.Obj).F_Parse );
          THIS.Do.M_Console_colors( 7, 0 );
          C_Console.M_Console_ANSI( true );
          ((C_Compiler)THIS.hard_link.Obj.write).F_Destination = "Compiled";
        } finally {
          // Drops the local hard reference even if a step throws; whether the system type stays
          // alive depends on references taken during setup.
          system_class.Ref_dec_hard();
        }
      }
      public virtual bool M_Allow_save_unlocalized() {
        bool result = false;
        // True unless F_Do_not_save_unlocalized is set; the field is converted to bool before it
        // is negated.
        result = System.Convert.ToBoolean( !System.Convert.ToBoolean( ((C_Compiler)THIS.hard_link.Obj).F_Do_not_save_unlocalized ) );
        return result;
      }
    }

}
