/*
 * Supplies the methods installed on the NONE and dummy C_CCC_load objects. Each override ignores
 * its input, does nothing, and returns NONE, false or an empty string, so calls through Do on
 * those objects have no effect.
 */
namespace AL4_project
{
	using AL4;
	
	// NONE object class
	public class Noneclass_C_CCC_load : Methods_C_CCC_load
	{
		/// <summary>
		/// Hands the NONE or dummy object to the Methods_C_CCC_load base constructor.
		/// </summary>
		public Noneclass_C_CCC_load(C_CCC_load obj_this) : base(obj_this) { }
		
		public override void Erase() { }

		public override Ref_obj M_class() { return C_Type.NoneObj_C_Type.hard_link; }

		/// <summary>
		/// Loading a ccc file through NONE reports false and reads nothing.
		/// </summary>
		public override bool M_Load_ccc(Ref_obj X_C) { return false; }

		public override void M_load_ex_info() { }

		public override void M_Load_ccc_2() { }

		public override void M_load_enum() { }

		public override void M_load_structure() { }

		public override void M_load_fields() { }

		public override void M_load_constants() { }

		public override void M_load_initial_value(Ref_obj X_F) { }

		public override void M_load_fun() { }
		
	  	public override Ref_obj M_restore_base_fun(Ref_obj X_C, string X_Name) { return C_Fun.NoneObj_C_Fun.hard_link; }
		
		public override string M_read_name(ArrayStr X_names, bool X_want_final) { return ""; }
		
		/// <summary>
		/// Restoring types, classes, functions, statements, expressions, variables and fields
		/// through NONE yields the NONE object of each result type.
		/// </summary>
		public override Ref_obj M_restore_type(string X_s) { return C_Type.NoneObj_C_Type.hard_link; }
		
		public override Ref_obj M_Find_class(string X_Name) { return C_Type.NoneObj_C_Type.hard_link; }
		
		public override Ref_obj M_restore_fun(string X_s) { return C_Fun.NoneObj_C_Fun.hard_link; }
		
		public override void M_load_block(ArrayObjHard X_B, int X_level) { }
		
		public override void M_restore_case_values(ArrayObjHard X_V) { }
		
		public override Ref_obj M_restore_statement(string X_S) { return C_Statement.NoneObj_C_Statement.hard_link; }
		
		public override Ref_obj M_restore_expr(string X_S) { return C_Expr.NoneObj_C_Expr.hard_link; }
		
		public override Ref_obj M_restore_var(string X_S) { return C_Var.NoneObj_C_Var.hard_link; }
		
		public override Ref_obj M_restore_field(Ref_obj X_Arg1, string X_S) { return C_Var.NoneObj_C_Var.hard_link; }
	}
}
