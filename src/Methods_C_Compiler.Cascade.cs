/*
 * Spreads the deleting flag through the call graph and redirects the fields of structures.
 * M_cascade_functions_flags repeats M_cascade_all_deleting_fun, which walks every method of every
 * class in F_All_classes and sets F_Is_deleting_obj on each unflagged function that calls a
 * flagged one, until a pass sets nothing. M_redirect_structure walks a structure's fields
 * recursively. Both decrement the shared global_activity_counter and call check_long_operation
 * once it drops below zero.
 */
using AL4;

namespace AL4_project
{
	public partial class Methods_C_Compiler : Methods_AL4_object
	{
		public virtual void M_cascade_functions_flags()
		{
			int X_i = 0;
			int X_j = 0;
			int X_we_change = 0;
			X_i = X_we_change;
			for ( ; ; X_i++)
			{
				if(--AL4.AL4_system.global_activity_counter<0)
					AL4.AL4_system.check_long_operation();
				
				// A pass that marks nothing ends the loop. Each nonzero pass flags at least one
				// new function, so the loop is finite; for A calls B calls C with C flagged, three
				// passes can be needed.
				X_j = THIS.Do.M_cascade_all_deleting_fun();
				if (X_j == 0)
				{ 
					return;
				}
			}
			return;
		}

		///<summary>
		///cascade all is deleting classes for all functions </summary>
		public virtual int M_cascade_all_deleting_fun()
		{
			// These hard references are released in the finally block, even when an exception
			// leaves the loops.
			Ref_obj X_cl = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj X_func = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj X_called_func = C_Fun.NoneObj_C_Fun.hard_link;
			try
			{
				int X_i = 0;
				int X_j = 0;
				int X_called_count = 0;
				int X_cascade_count = 0;
				int X_class_count = 0;
				X_class_count = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count;
				for (X_i = 0; X_i < X_class_count; X_i++)
				{
					AL4_object.Object_assign_hard(ref X_cl, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(X_i).Obj);
					if(--AL4.AL4_system.global_activity_counter<0)
						AL4.AL4_system.check_long_operation();
					
					for (X_j = 0; X_j < ((C_Type)X_cl.Obj).F_Method.Count; X_j++)
					{
						AL4_object.Object_assign_hard(ref X_func, ((C_Type)X_cl.Obj).F_Method.get_obj(X_j).Obj);
						if(--AL4.AL4_system.global_activity_counter<0)
							AL4.AL4_system.check_long_operation();
						
						// Flagged functions are skipped, so only new marks are counted. One count
						// is added per flagged callee, so two flagged callees add 2.
						if (((C_Fun)X_func.Obj).F_Is_deleting_obj == false)
						{
							X_called_count = ((C_Fun)X_func.Obj).F_Call_functions_.Count;
							for (int i = 0; i < X_called_count; i++)
							{
								AL4_object.Object_assign_hard(ref X_called_func, ((C_Fun)X_func.Obj).F_Call_functions_.get_obj(i).Obj);
								if(--AL4.AL4_system.global_activity_counter<0)
									AL4.AL4_system.check_long_operation();
								
								if (((C_Fun)X_called_func.Obj).F_Is_deleting_obj == true)
								{
									((C_Fun)X_func.Obj.write).F_Is_deleting_obj = true;
									X_cascade_count = X_cascade_count + 1;
								}
							}
						}
					}
				}
				return X_cascade_count;
			}
			finally
			{
				X_cl.Ref_dec_hard();
				X_func.Ref_dec_hard();
				X_called_func.Ref_dec_hard();
			}
		}

		public virtual void M_redirect_structure(Ref_obj X_St, Ref_obj X_Old, Ref_obj X_New)
		{
			if(AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) 
				throw new AL4.TooDeepRecursionException();
			AL4.AL4_system.Recursion_counter++;
			Ref_obj X_var = C_Var.NoneObj_C_Var.hard_link;
			try
			{
				try
				{
					for (int X_i = 0; X_i < ((C_Type)X_St.Obj).F_Field.Count; X_i++)
					{
						AL4_object.Object_assign_hard(ref X_var, ((C_Type)X_St.Obj).F_Field.get_obj(X_i).Obj);
						if(--AL4.AL4_system.global_activity_counter<0)
							AL4.AL4_system.check_long_operation();
						
						// Nested structures are handled by recursion, and any other field goes to
						// M_redirect_var_class.
						if (((C_Type)((C_Var)X_var.Obj).F_Type_.Obj).F_Kind == 7 /*STRUCTURE*/)
						{
							THIS.Do.M_redirect_structure(((C_Var)X_var.Obj).F_Type_, X_Old, X_New);
						}
						else
						{
							C_Compiler.M_redirect_var_class(X_var, X_Old, X_New);
						}
					}
				}
				catch(TooDeepRecursionException X_p)
				{
					AL4_system.Any_exception(X_p);
					// The exception is rethrown while Recursion_counter exceeds 1 and absorbed
					// where it equals 1.
					if(AL4.AL4_system.Recursion_counter > 1) throw;
					return;
				}
			}
			finally
			{
				AL4.AL4_system.Recursion_counter--;
				X_var.Ref_dec_hard();
			}
		}
	}
}
