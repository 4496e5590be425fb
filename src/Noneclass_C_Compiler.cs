/*
 * Stub methods for C_Compiler on the same pattern as Noneclass_C_Config. Each override replaces a
 * compiler step with an empty body or a fixed neutral result. Object results are the hard links of
 * the NONE objects of C_Expr or C_Type rather than null. Text results are empty, flags are false
 * and counts are 0.
 */
using System;
using AL4;

namespace AL4_project
{
	public class Noneclass_C_Compiler : Methods_C_Compiler
	{
		/// <summary>
		/// Binds to the given object only; none of the stub methods read it.
		/// </summary>
		public Noneclass_C_Compiler(C_Compiler obj_this) : base(obj_this) { }
		/// <summary>
		/// Erase has an empty body, so erasing through this table changes nothing.
		/// </summary>
		public override void Erase() { }
		/// <summary>
		/// M_E0, M_E1, M_EM1 and M_Max_int all return the same shared NONE expression link instead
		/// of building an expression.
		/// </summary>
		public override AL4.Ref_obj M_E0()
		{
			return C_Expr.NoneObj_C_Expr.hard_link; 
		}
		public override AL4.Ref_obj M_E1()
		{
			return C_Expr.NoneObj_C_Expr.hard_link; 
		}
		public override AL4.Ref_obj M_EM1()
		{
			return C_Expr.NoneObj_C_Expr.hard_link; 
		}
		public override AL4.Ref_obj M_Max_int()
		{
			return C_Expr.NoneObj_C_Expr.hard_link; 
		}
		public override bool M_Allow_save_unlocalized()
		{
			return false; 
		}
		/// <summary>
		/// The compiling, cascading, renumbering, constant-loading and reporting steps below have
		/// empty bodies.
		/// </summary>
		public override void M_Compile()
		{
			;
		}
		public override void M_cascade_functions_flags()
		{
			;
		}
		/// <summary>
		/// Returns 0 without walking any functions.
		/// </summary>
		public override int M_cascade_all_deleting_fun()
		{
			return 0;
		}
		public override void M_redirect_structure(AL4.Ref_obj X_St, AL4.Ref_obj X_Old, AL4.Ref_obj X_New)
		{
			;
		}
		public override void M_Init_const(AL4.Ref_obj X_Parse)
		{
			;
		}
		public override void M_renumber_all_functions()
		{
			;
		}
		public override void M_do_test_report()
		{
			;
		}
		public override void M_load_and_apply_constants_calculated()
		{
			;
		}
		public override bool M_Generating_test()
		{
			return false;
		}
		public override void M_Reset_err()
		{
			;
		}
		/// <summary>
		/// Console colours, messages, errors and warnings are dropped: nothing is printed or
		/// recorded.
		/// </summary>
		public override void M_Console_color(Byte X_C)
		{
			;
		}
		public override void M_Console_colors(Byte X_F, Byte X_B)
		{
			;
		}
		public override void M_Write_m(string X_Text, string X_Flag)
		{
			;
		}
		public override void M_Error(string X_Text)
		{
			;
		}
		public override void M_Warning(string X_Text)
		{
			;
		}
		public override void M_Parse_command_line()
		{
			;
		}
		public override void M_only_one_section(AL4.ArrayStr X_Lines)
		{
			;
		}
		public override void M_check_optimizations_flags()
		{
			;
		}
		/// <summary>
		/// Returns an empty string rather than X_Path unchanged. The source and class path lookups
		/// below likewise return empty text.
		/// </summary>
		public override string M_replace_environment_var(string X_Path)
		{
			return ""; 
		}
		public override string M_find_in_source(string X_F)
		{
			return ""; 
		}
		public override string M_find_in_test_source(string X_F)
		{
			return ""; 
		}
		public override string M_Find_source_to_copy(string X_S, AL4.ArrayStr X_Where_search)
		{
			return ""; 
		}
		public override void M_collect_source_paths(string X_Path)
		{
			;
		}
		public override void M_Collect_all_classes()
		{
			;
		}
		/// <summary>
		/// Creates no class and returns the NONE C_Type link. M_class_just_created does the same
		/// whatever X_C is.
		/// </summary>
		public override AL4.Ref_obj M_Create_class(string X_Path)
		{
			return C_Type.NoneObj_C_Type.hard_link; 
		}
		public override AL4.Ref_obj M_class_just_created(AL4.Ref_obj X_C)
		{
			return C_Type.NoneObj_C_Type.hard_link; 
		}
		public override void M_change_language_syntax(AL4.Ref_obj X_P)
		{
			;
		}
		/// <summary>
		/// Every path is reported as absent.
		/// </summary>
		public override bool M_exists(string X_path)
		{
			return false;
		}
		public override string M_find_class_path(string X_Path, bool X_Sub)
		{
			return ""; 
		}
		/// <summary>
		/// No optimization flag is enabled, and the maximum for any flag is 0.
		/// </summary>
		public override bool M_Should_optimize(string X_Flag)
		{
			return false;
		}
		public override int M_Maximum_op(string X_Flag)
		{
			return 0;
		}
		public override void M_method_level_optimizations()
		{
			;
		}
		public override void M_do_other_optimizations()
		{
			;
		}
		public override void M_add_native_directives()
		{
			;
		}
		public override void M_collect_functions_used(AL4.Ref_obj X_F)
		{
			;
		}
		public override void M_collect_callback_functions(AL4.Ref_obj X_C)
		{
			;
		}
		public override void M_add_called_to_functions_used(AL4.Ref_obj X_F)
		{
			;
		}
		public override void M_add_all_ancestors_and_descendants_of_method(AL4.Ref_obj X_F)
		{
			;
		}
		public override void M_add_descending_method(AL4.Ref_obj X_F, AL4.Ref_obj X_C)
		{
			;
		}
		public override void M_add_ancesting_method(AL4.Ref_obj X_F, AL4.Ref_obj X_C)
		{
			;
		}
		public override void M_add_classes_from_method(AL4.Ref_obj X_F)
		{
			;
		}
		public override void M_finish_collecting_classes_used()
		{
			;
		}
		public override void M_collect_class_type_used(AL4.Ref_obj X_T)
		{
			;
		}
		public override void M_collect_class_depending_on(string X_D, AL4.Ref_obj X_Search_in)
		{
			;
		}
		/// <summary>
		/// The removal passes, like the collection passes above, leave all structures as they are.
		/// </summary>
		public override void M_remove_unused_static_functions()
		{
			;
		}
		public override void M_remove_unused_native_functions()
		{
			;
		}
		public override void M_remove_unused_final_methods()
		{
			;
		}
		public override void M_remove_references_to_method(AL4.Ref_obj X_M)
		{
			;
		}
		public override void M_remove_unused_classes()
		{
			;
		}
		public override bool M_has_used_descendant(AL4.Ref_obj X_C)
		{
			return false;
		}
		public override void M_report_remove_method(AL4.Ref_obj X_M, string X_Rule, int X_Count)
		{
			;
		}
		/// <summary>
		/// Never reports an override, whatever X_Except holds.
		/// </summary>
		public override bool M_Overridden(string X_Method, string X_Base_class, AL4.ArrayStr X_Except)
		{
			return false;
		}
		public override string M_Next_copy_var_idx()
		{
			return ""; 
		}
		/// <summary>
		/// Side-effect checks report false for any function, block or statement.
		/// </summary>
		public override bool M_Check_expressions_for_side_effects(AL4.Ref_obj X_F, AL4.ArrayObjHard X_B)
		{
			return false;
		}
		public override bool M_check_expressions_of_statement(AL4.Ref_obj X_F, AL4.Ref_obj X_St, AL4.Ref_obj X_E)
		{
			return false;
		}
	}


}
