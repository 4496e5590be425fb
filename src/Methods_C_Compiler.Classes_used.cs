/*
 * Builds the compiler's F_Classes_used list of classes reached from the code being compiled, then
 * removes methods no one uses. M_add_classes_from_method seeds the list from one function's owning
 * class, parameters, locals and result. M_collect_class_type_used adds a class and follows its
 * constructor, destructor, fields and declared dependencies, the last through
 * M_collect_class_depending_on. M_finish_collecting_classes_used sweeps the list and calls itself
 * until a pass adds nothing. M_remove_unused_static_functions treats every method absent from
 * F_Functions_used as a removal candidate, so that list has to be complete first.
 */
using System;
using AL4;

namespace AL4_project
{
	public partial class Methods_C_Compiler : Methods_AL4_object
	{
		/// <summary>
		/// Records the classes one function refers to. Its owning class gets a full collection. The
		/// types of its parameters, locals and result are appended to F_Classes_used directly,
		/// without following their members here. Entries added that way are visited later by the
		/// sweeps in M_finish_collecting_classes_used.
		/// </summary>
		public virtual void M_add_classes_from_method(Ref_obj X_F)
		///AL4: method add_classes_from_method(val F_: link C_Fun) > void
		{
			// Working reference reused for every parameter and local; the outer finally releases
			// it.
			Ref_obj F_V = C_Var.NoneObj_C_Var.hard_link;


			try
			{
				{
					// F_indent_c is extended with a marker for the length of this call and put
					// back in the finally, so exceptions and early returns never leave the marker
					// behind for the caller.
					string save_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
					try
					{
						((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "c  ";

						// A class with an empty F_Path is skipped, as M_collect_class_type_used
						// would do anyway; the Contains test avoids walking a class that is
						// already listed.
						if (!((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Contains(((C_Fun)(X_F.Obj)).Do.M_Class()) && !"".Equals(((C_Type)(((C_Fun)(X_F.Obj)).Do.M_Class().Obj)).F_Path))
						{
							THIS.Do.M_collect_class_type_used(((C_Fun)(X_F.Obj)).Do.M_Class());
						}
						int X_F_F_Param_Count = ((C_Fun)(X_F.Obj)).F_Param.Count;
						for (int F_i = 0; F_i < X_F_F_Param_Count; F_i++)
						{
							AL4_object.Object_assign_hard(ref F_V, ((C_Fun)(X_F.Obj)).F_Param.get_obj(F_i).Obj);
							// Each iteration decrements the shared activity counter, and
							// check_long_operation runs once it drops below zero.
							if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();

							// A kind 5 type is added itself; for a kind 7 type the enclosing
							// F_In_class_ is added instead. Because of the else-if, a kind 7 type
							// never adds itself.
							if (((C_Type)(((C_Var)(F_V.Obj)).F_Type_.Obj)).F_Kind == 5 && !((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Contains(((C_Var)(F_V.Obj)).F_Type_))
							{
								((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Var)(F_V.Obj)).F_Type_);
							}
							else if (((C_Type)(((C_Var)(F_V.Obj)).F_Type_.Obj)).F_Kind == 7 && !((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Contains(((C_Type)(((C_Var)(F_V.Obj)).F_Type_.Obj)).F_In_class_))
							{
								((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Type)(((C_Var)(F_V.Obj)).F_Type_.Obj)).F_In_class_);
							}
						}

						// Locals get the same kind 5 and kind 7 treatment as the parameters above.
						int X_F_F_Local_var_Count = ((C_Fun)(X_F.Obj)).F_Local_var.Count;
						for (int F_i = 0; F_i < X_F_F_Local_var_Count; F_i++)
						{
							AL4_object.Object_assign_hard(ref F_V, ((C_Fun)(X_F.Obj)).F_Local_var.get_obj(F_i).Obj);
							if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();

							if (((C_Type)(((C_Var)(F_V.Obj)).F_Type_.Obj)).F_Kind == 5 && !((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Contains(((C_Var)(F_V.Obj)).F_Type_))
							{
								((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Var)(F_V.Obj)).F_Type_);
							}
							else if (((C_Type)(((C_Var)(F_V.Obj)).F_Type_.Obj)).F_Kind == 7 && !((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Contains(((C_Type)(((C_Var)(F_V.Obj)).F_Type_.Obj)).F_In_class_))
							{
								((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Type)(((C_Var)(F_V.Obj)).F_Type_.Obj)).F_In_class_);
							}
						}


						// F_Result is dereferenced without a none check, so a function passed here
						// must carry a result variable with a type.
						if (((C_Type)(((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_.Obj)).F_Kind == 5 && !((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Contains(((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_))
						{
							((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_);
						}
						else if (((C_Type)(((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_.Obj)).F_Kind == 7 && !((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Contains(((C_Type)(((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_.Obj)).F_In_class_))
						{
							((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Type)(((C_Var)(((C_Fun)(X_F.Obj)).F_Result.Obj)).F_Type_.Obj)).F_In_class_);
						}

					}
					finally
					{
						((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = save_indent_c;
					}
				}
			}
			catch (OutOfMemoryException Exception)
			{
				// The error is reported through Any_exception. It is rethrown while
				// Recursion_counter is above 1, so only a call made at the outermost level
				// swallows it and returns.
				AL4_system.Any_exception(Exception);
				if (AL4_system.Recursion_counter > 1) throw;
				return;
			}
			finally
			{
				// Drops the hard reference that Object_assign_hard left in F_V.
				F_V.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Runs collection passes until F_Classes_used stops growing. Each pass recomputes
		/// F_Has_descendant and pulls in classes flagged F_Anyway. Then, for every listed class, it
		/// adds its F_Anyway imports, its base or enclosing class, its constructor and destructor
		/// functions, the types of its fields, method results and parameters, and its callbacks.
		/// Example: if the list holds 3 classes and a pass adds 2, the count of 5 exceeds
		/// F_Prev_count 3 and the method recurses. A pass that adds nothing ends it.
		/// </summary>
		public virtual void M_finish_collecting_classes_used()
		///AL4: method finish_collecting_classes_used() > void
		{
			// The throw comes before the increment and outside the try, so the caller's catch
			// handles it and this call's finally never runs.
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
			AL4_system.Recursion_counter++;
			// Reusable hard references for the loops below; all of them are released in the
			// finally.
			Ref_obj F_Class = C_Type.NoneObj_C_Type.hard_link;
			int F_Prev_count = 0;
			Ref_obj F_Class2 = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj F_V = C_Var.NoneObj_C_Var.hard_link;
			Ref_obj F_F = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj F_Va = C_Var.NoneObj_C_Var.hard_link;

			try
			{
				{
					string save_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
					try
					{
						((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "d  ";

						// Clearing F_Has_descendant on every class first means that, after each
						// pass, the flag reflects only the current F_Base_ links.
						int X_THIS_F_All_classes_Count = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count;
						for (int F_i = 0; F_i < X_THIS_F_All_classes_Count; F_i++)
						{
							AL4_object.Object_assign_hard(ref F_Class, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(F_i).Obj);
							if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
							((C_Type)(F_Class.Obj.write)).F_Has_descendant = false;
						}
						int X_THIS_F_All_classes_Count2 = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count;
						for (int F_i = 0; F_i < X_THIS_F_All_classes_Count2; F_i++)
						{
							AL4_object.Object_assign_hard(ref F_Class, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(F_i).Obj);
							if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();

							// Classes flagged F_Is_translation neither mark their base nor get
							// collected through F_Anyway.
							if (!((C_Type)(F_Class.Obj)).F_Is_translation)
							{
								if (!AL4_system.Is_none(((C_Type)(F_Class.Obj)).F_Base_))
								{
									((C_Type)(((C_Type)(F_Class.Obj)).F_Base_.Obj.write)).F_Has_descendant = true;
								}
								// F_Anyway classes are collected even when nothing refers to them.
								if (((C_Type)(F_Class.Obj)).F_Anyway && !((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Contains(F_Class))
								{
									THIS.Do.M_collect_class_type_used(F_Class);
								}
							}
						}


						// Snapshot of the size before the sweep. It is compared with the size
						// afterwards to decide whether another pass is needed.
						F_Prev_count = ((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Count;
						int X_THIS_F_Classes_used_Count = ((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Count;
						// The bound is read once, so classes appended during this sweep are not
						// visited in it; the recursive pass reaches them.
						for (int F_i = 0; F_i < X_THIS_F_Classes_used_Count; F_i++)
						{
							AL4_object.Object_assign_hard(ref F_Class, ((C_Compiler)THIS.hard_link.Obj).F_Classes_used.get_obj(F_i).Obj);
							if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();

							{
								string save_indent_c2 = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
								try
								{
									((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + ((C_Type)(F_Class.Obj)).F_Names.get_str(0);
									int X_F_Import__Count = ((C_Type)(F_Class.Obj)).F_Import_.Count;
									for (int F_i2 = 0; F_i2 < X_F_Import__Count; F_i2++)
									{
										AL4_object.Object_assign_hard(ref F_Class2, ((C_Type)(F_Class.Obj)).F_Import_.get_obj(F_i2).Obj);
										if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();

										// Only imported classes flagged F_Anyway are collected
										// here; other imports are not added by this loop.
										if (((C_Type)(F_Class2.Obj)).F_Anyway)
										{
											{
												string save_indent_c3 = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
												try
												{
													((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "A";
													THIS.Do.M_collect_class_type_used(F_Class2);
												}
												finally
												{
													((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = save_indent_c3;
												}
											}
										}
									}

									// The base class is added if it is missing. The enclosing
									// F_In_class_ is considered only when there is no base or the
									// base is already listed. Both are appended without a full
									// collection and are swept in a later pass.
									if (!AL4_system.Is_none(((C_Type)(F_Class.Obj)).F_Base_) && !((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Contains(((C_Type)(F_Class.Obj)).F_Base_))
									{
										((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Type)(F_Class.Obj)).F_Base_);
									}
									else if (!AL4_system.Is_none(((C_Type)(F_Class.Obj)).F_In_class_) && !((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Contains(((C_Type)(F_Class.Obj)).F_In_class_))
									{
										((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Type)(F_Class.Obj)).F_In_class_);
									}
									{
										string save_indent_c3 = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
										try
										{
											((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "1";
											// Constructor and destructor are handed to
											// M_collect_functions_used for every listed class on
											// every pass, not only for newly added ones.
											THIS.Do.M_collect_functions_used(((C_Type)(F_Class.Obj)).F_Construct);
										}
										finally
										{
											((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = save_indent_c3;
										}
									}
									{
										string save_indent_c4 = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
										try
										{
											((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "2";
											THIS.Do.M_collect_functions_used(((C_Type)(F_Class.Obj)).F_Destruct);
										}
										finally
										{
											((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = save_indent_c4;
										}
									}


									int X_F_Field__Count = ((C_Type)(F_Class.Obj)).F_Field.Count;
									for (int F_i2 = 0; F_i2 < X_F_Field__Count; F_i2++)
									{
										AL4_object.Object_assign_hard(ref F_V, ((C_Type)(F_Class.Obj)).F_Field.get_obj(F_i2).Obj);
										if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();

										// Field types of kinds 5, 4 and 7 are collected here, one
										// kind more than M_collect_class_type_used follows for
										// fields.
										if (AL4_system.ArrayContains((new byte[] { 5, 4, 7 }), ((C_Type)(((C_Var)(F_V.Obj)).F_Type_.Obj)).F_Kind))
										{
											THIS.Do.M_collect_class_type_used(((C_Var)(F_V.Obj)).F_Type_);
										}
									}

									int X_F_Method__Count = ((C_Type)(F_Class.Obj)).F_Method.Count;
									for (int F_i2 = 0; F_i2 < X_F_Method__Count; F_i2++)
									{
										AL4_object.Object_assign_hard(ref F_F, ((C_Type)(F_Class.Obj)).F_Method.get_obj(F_i2).Obj);
										if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();

										// Callback methods go to M_collect_functions_used. Every
										// method's result and parameter types are collected
										// whether or not the method itself is used.
										if (C_Compiler.M_is_callback(F_F))
										{
											THIS.Do.M_collect_functions_used(F_F);
										}


										THIS.Do.M_collect_class_type_used(((C_Var)(((C_Fun)(F_F.Obj)).F_Result.Obj)).F_Type_);

										int X_F_F2_F_Param_Count = ((C_Fun)(F_F.Obj)).F_Param.Count;
										for (int F_i3 = 0; F_i3 < X_F_F2_F_Param_Count; F_i3++)
										{
											AL4_object.Object_assign_hard(ref F_Va, ((C_Fun)(F_F.Obj)).F_Param.get_obj(F_i3).Obj);
											if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
											THIS.Do.M_collect_class_type_used(((C_Var)(F_Va.Obj)).F_Type_);
										}
									}

									// For a class not flagged F_Anyway the iteration ends here;
									// the finally still restores the indent trail.
									if (!((C_Type)(F_Class.Obj)).F_Anyway)
									{
										continue;  // Next_iteration;
									}
									{
										string save_indent_c5 = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
										try
										{
											((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "3";
											// For a kind 5 class that is already listed this call
											// changes nothing. For a kind 7 class it adds the
											// enclosing class if that is missing.
											THIS.Do.M_collect_class_type_used(F_Class);
										}
										finally
										{
											((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = save_indent_c5;
										}
									}
								}
								finally
								{
									((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = save_indent_c2;
								}
							}
						}
						// Growth means some newly added class has not been swept yet, so another
						// full pass runs. The depth grows by one per pass and is bounded by
						// Max_recursion_deep.
						if (((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Count > F_Prev_count)
						{
							THIS.Do.M_finish_collecting_classes_used();
						}

					}
					finally
					{
						((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = save_indent_c;
					}
				}
			}
			catch (OutOfMemoryException Exception)
			{
				AL4_system.Any_exception(Exception);
				if (AL4_system.Recursion_counter > 1) throw;
				return;
			}
			catch (TooDeepRecursionException Exception)
			{
				// A too-deep recursion is reported and rethrown up the chain. The level where
				// Recursion_counter is at most 1 swallows it, and the classes collected so far
				// stay in the list.
				AL4_system.Any_exception(Exception);
				if (AL4_system.Recursion_counter > 1) throw;
				return;
			}
			finally
			{
				// Decrementing in the finally balances the increment on every exit path, including
				// the returns in the catch blocks.
				AL4_system.Recursion_counter--;
				F_Class.Ref_dec_hard();
				F_Class2.Ref_dec_hard();
				F_V.Ref_dec_hard();
				F_F.Ref_dec_hard();
				F_Va.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Adds a class to F_Classes_used and follows what it needs. A type with an empty F_Path is
		/// ignored. A kind 5 type not yet listed is appended before its members are examined, so a
		/// class reached again through its own fields or dependencies stops at the Contains test
		/// instead of recursing without end. Its constructor, destructor, kind 5 and 7 field types
		/// and method dependency names are then collected, plus field trap functions when
		/// debugging. A kind 7 type contributes its enclosing F_In_class_ instead.
		/// </summary>
		public virtual void M_collect_class_type_used(Ref_obj X_T)
		///AL4: method collect_class_type_used(val T_: link C_Type) > void
		{
			if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
			AL4_system.Recursion_counter++;
			Ref_obj F_V = C_Var.NoneObj_C_Var.hard_link;
			Ref_obj F_F = C_Fun.NoneObj_C_Fun.hard_link;
			string F_class_name = "";

			try
			{
				{
					string save_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
					try
					{
						((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "e  ";

						// This return still passes through both finally blocks, so the indent
						// trail and Recursion_counter are restored.
						if ("".Equals(((C_Type)(X_T.Obj)).F_Path))
						{
							return;
						}

						if (((C_Type)(X_T.Obj)).F_Kind == 5 && !((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Contains(X_T))
						{
							((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(X_T);
							{
								string save_indent_c2 = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
								try
								{
									((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "1";
									THIS.Do.M_collect_functions_used(((C_Type)(X_T.Obj)).F_Construct);
								}
								finally
								{
									((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = save_indent_c2;
								}
							}
							{
								string save_indent_c3 = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
								try
								{
									((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "2";
									THIS.Do.M_collect_functions_used(((C_Type)(X_T.Obj)).F_Destruct);
								}
								finally
								{
									((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = save_indent_c3;
								}
							}
							{
								string save_indent_c4 = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
								try
								{
									((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "3";
									int X_T_F_Field_Count = ((C_Type)(X_T.Obj)).F_Field.Count;
									for (int F_i = 0; F_i < X_T_F_Field_Count; F_i++)
									{
										AL4_object.Object_assign_hard(ref F_V, ((C_Type)(X_T.Obj)).F_Field.get_obj(F_i).Obj);
										if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();

										// Only field kinds 5 and 7 are followed here;
										// M_finish_collecting_classes_used also follows kind 4.
										if (AL4_system.ArrayContains((new byte[] { 5, 7 }), ((C_Type)(((C_Var)(F_V.Obj)).F_Type_.Obj)).F_Kind))
										{
											THIS.Do.M_collect_class_type_used(((C_Var)(F_V.Obj)).F_Type_);
										}
									}
								}
								finally
								{
									((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = save_indent_c4;
								}
							}
							{
								string save_indent_c5 = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
								try
								{
									((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "4";
									int X_T_F_Method_Count = ((C_Type)(X_T.Obj)).F_Method.Count;
									for (int F_i = 0; F_i < X_T_F_Method_Count; F_i++)
									{
										AL4_object.Object_assign_hard(ref F_F, ((C_Type)(X_T.Obj)).F_Method.get_obj(F_i).Obj);
										if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();

										// Only methods with dependency names need the context
										// switch below.
										if (((C_Fun)(F_F.Obj)).F_Depends.Count > 0)
										{
											// F_Current_class points at X_T while the dependencies
											// are looked up, and the finally puts it back even if
											// a lookup throws.
											Ref_obj save_Current_class = C_Type.NoneObj_C_Type.hard_link;
											AL4_object.Object_assign_hard(ref save_Current_class, ((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj);
											try
											{
												AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, X_T.Obj);
												// save_Line is read after the switch, so it is X_T's
												// own parser line that is saved. While the lookups
												// run, that line shows the method's F_Line_start.
												int save_Line = ((C_Parser)(((C_Type)(((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj)).F_Parse.Obj)).F_Line;
												try
												{
													((C_Parser)(((C_Type)(((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj)).F_Parse.Obj.write)).F_Line = ((C_Fun)(F_F.Obj)).F_Line_start;
													int X_F_F2_F_Depends_Count = ((C_Fun)(F_F.Obj)).F_Depends.Count;
													for (int F_i2 = 0; F_i2 < X_F_F2_F_Depends_Count; F_i2++)
													{
														// Each entry is a name string resolved relative to
														// X_T by M_collect_class_depending_on.
														F_class_name = ((C_Fun)(F_F.Obj)).F_Depends.get_str(F_i2);
														if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();

														THIS.Do.M_collect_class_depending_on(F_class_name, X_T);
													}
												}
												finally
												{
													((C_Parser)(((C_Type)(((C_Compiler)THIS.hard_link.Obj).F_Current_class.Obj)).F_Parse.Obj.write)).F_Line = save_Line;
												}
											}
											finally
											{
												// Restored after the inner finally has put the
												// parser line back, so that finally still addresses
												// X_T's parser.
												AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.hard_link.Obj.write).F_Current_class, save_Current_class.Obj);
											}
										}
									}
								}
								finally
								{
									((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = save_indent_c5;
								}
							}
							{
								string save_indent_c6 = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
								try
								{
									((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "5";

									int X_T_F_Field_Count2 = ((C_Type)(X_T.Obj)).F_Field.Count;
									for (int F_i = 0; F_i < X_T_F_Field_Count2; F_i++)
									{
										AL4_object.Object_assign_hard(ref F_V, ((C_Type)(X_T.Obj)).F_Field.get_obj(F_i).Obj);
										if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();

										// Without F_Debugging the loop breaks on its first field,
										// so trap functions are collected only when F_Debugging is
										// set.
										if (!((C_Compiler)THIS.hard_link.Obj).F_Debugging)
										{
											break;
										}

										// Only fields with modifier 2 set have their read and
										// write trap functions collected, and only the ones that
										// are not none.
										if (((C_Var)(F_V.Obj)).F_Modifier.get_bool(2))
										{
											if (!AL4_system.Is_none(((C_Var)(F_V.Obj)).F_Trap_read_))
											{
												THIS.Do.M_collect_functions_used(((C_Var)(F_V.Obj)).F_Trap_read_);
											}
											if (!AL4_system.Is_none(((C_Var)(F_V.Obj)).F_Trap_write_))
											{
												THIS.Do.M_collect_functions_used(((C_Var)(F_V.Obj)).F_Trap_write_);
											}
										}
									}
								}
								finally
								{
									((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = save_indent_c6;
								}
							}
						}
						// This check runs whether or not the kind 5 block ran. The enclosing class
						// is appended without a full collection and is swept by a later pass of
						// M_finish_collecting_classes_used.
						if (((C_Type)(X_T.Obj)).F_Kind == 7 && !((C_Compiler)THIS.hard_link.Obj).F_Classes_used.Contains(((C_Type)(X_T.Obj)).F_In_class_))
						{
							((C_Compiler)THIS.hard_link.Obj.write).F_Classes_used.Add(((C_Type)(X_T.Obj)).F_In_class_);
						}
					}
					finally
					{
						((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = save_indent_c;
					}
				}
			}
			catch (OutOfMemoryException Exception)
			{
				AL4_system.Any_exception(Exception);
				if (AL4_system.Recursion_counter > 1) throw;
				return;
			}
			catch (TooDeepRecursionException Exception)
			{
				AL4_system.Any_exception(Exception);
				if (AL4_system.Recursion_counter > 1) throw;
				return;
			}
			finally
			{
				AL4_system.Recursion_counter--;
				F_V.Ref_dec_hard();
				F_F.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Resolves one dependency string against X_Search_in and collects what it names. A plain
		/// name is looked up with M_Find_type and that type is collected. A name containing a dot
		/// is split at the position Find_str reports: the part before it names the type, and the
		/// rest names a function that M_Find_fun looks up in that type and that then goes to
		/// M_collect_functions_used. This method keeps no recursion count and catches nothing, so
		/// errors reach the calling M_collect_class_type_used.
		/// </summary>
		public virtual void M_collect_class_depending_on(string X_D, Ref_obj X_Search_in)
		///AL4: method collect_class_depending_on(Depend_on: val str, Search_in: val link C_Type) > void
		{
			string F_name = "";
			int I = 0;
			string F_rest_path = "";
			Ref_obj F_The_class = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj F_Fun = C_Fun.NoneObj_C_Fun.hard_link;

			try
			{
				{
					string save_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c;
					try
					{
						((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = ((C_Compiler)THIS.hard_link.Obj).F_indent_c + "g  ";

						// Without a dot, F_rest_path stays empty and the whole string is the type
						// name.
						F_name = X_D;
						if (X_D.Contains("."))
						{
							I = AL4_system.Find_str(X_D, ".");
							F_rest_path = AL4_system.Substring(X_D, I + 1, X_D.Length - 1);
							F_name = AL4_system.Substring(X_D, 0, I - 1);
						}
						// The lookup result goes straight to M_collect_class_type_used, which
						// ignores any type with an empty F_Path.
						AL4_object.Object_assign_hard(ref F_The_class, ((C_Type)(X_Search_in.Obj)).Do.M_Find_type(F_name).Obj);
						THIS.Do.M_collect_class_type_used(F_The_class);

						// A plain type name needs nothing more; the finally blocks still restore
						// the trail and release the references.
						if ("".Equals(F_rest_path))
						{
							return;
						}

						AL4_object.Object_assign_hard(ref F_Fun, ((C_Type)(F_The_class.Obj)).Do.M_Find_fun(F_rest_path, true).Obj);
						THIS.Do.M_collect_functions_used(F_Fun);

					}
					finally
					{
						((C_Compiler)THIS.hard_link.Obj.write).F_indent_c = save_indent_c;
					}
				}
			}
			finally
			{
				F_The_class.Ref_dec_hard();
				F_Fun.Ref_dec_hard();
			}
		}

		/// <summary>
		/// Removes methods absent from F_Functions_used, within optimization quotas. A method is
		/// removed when its F_Final_name is not "-", modifier 3 is set, modifiers 2 and 7 are
		/// clear, F_Count_R1 is below M_Maximum_op("R1"), and the total of F_Count_R0 through
		/// F_Count_R4 is below M_Maximum_op("R").
		/// </summary>
		public virtual void M_remove_unused_static_functions()
		///AL4: method remove_unused_static_functions() > void
		{
			Ref_obj F_The_class = C_Type.NoneObj_C_Type.hard_link;
			int F_Index_of_F_F = 0;
			Ref_obj F_F = C_Fun.NoneObj_C_Fun.hard_link;

			try
			{

				int X_THIS_F_All_classes_Count = ((C_Compiler)THIS.hard_link.Obj).F_All_classes.Count;
				for (int F_Index_class = 0; F_Index_class < X_THIS_F_All_classes_Count; F_Index_class++)
				{
					AL4_object.Object_assign_hard(ref F_The_class, ((C_Compiler)THIS.hard_link.Obj).F_All_classes.get_obj(F_Index_class).Obj);
					if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();

					F_Index_of_F_F = ((C_Type)(F_The_class.Obj)).F_Method.Count - 1;
					// Methods are visited from last to first, so if M_remove_references_to_method
					// shortens F_Method, the entries still to be visited keep their indices.
					for (; F_Index_of_F_F > -1; F_Index_of_F_F--)
					{
						if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();

						AL4_object.Object_assign_hard(ref F_F, ((C_Type)(F_The_class.Obj)).F_Method.get_obj(F_Index_of_F_F).Obj);
						// Both quotas are checked again for each method, because every removal
						// raises F_Count_R1 and so the total. Example: with a maximum of 2 for R1
						// and all counters at 0, the first two qualifying methods are removed and
						// later ones are kept.
						if ("-".Equals(((C_Fun)(F_F.Obj)).F_Final_name) == false && ((C_Fun)(F_F.Obj)).F_Modifiers.get_bool(3) && ((C_Fun)(F_F.Obj)).F_Modifiers.get_bool(2) == false && !((C_Compiler)THIS.hard_link.Obj).F_Functions_used.Contains(F_F) && ((C_Fun)(F_F.Obj)).F_Modifiers.get_bool(7) == false && ((C_Compiler)THIS.hard_link.Obj).F_Count_R1 < THIS.Do.M_Maximum_op("R1") && (((C_Compiler)THIS.hard_link.Obj).F_Count_R0 + ((C_Compiler)THIS.hard_link.Obj).F_Count_R1 + ((C_Compiler)THIS.hard_link.Obj).F_Count_R2 + ((C_Compiler)THIS.hard_link.Obj).F_Count_R3 + ((C_Compiler)THIS.hard_link.Obj).F_Count_R4) < THIS.Do.M_Maximum_op("R"))
						{
							((C_Compiler)THIS.hard_link.Obj.write).F_count_removed_static_f++;
							THIS.Do.M_Console_color(11);
							// The report receives the R1 count before the increment, so the first
							// removal is reported with 0.
							THIS.Do.M_report_remove_method(F_F, "R1", ((C_Compiler)THIS.hard_link.Obj).F_Count_R1);
							((C_Compiler)THIS.hard_link.Obj.write).F_Count_R1++;
							((C_Compiler)THIS.hard_link.Obj.write).F_Optimizations_count++;
							// References to the method are removed only after the counters have
							// been updated.
							THIS.Do.M_remove_references_to_method(F_F);
						}
					}
				}
			}
			finally
			{
				// Releases the hard references held by the loop variables.
				F_The_class.Ref_dec_hard();
				F_F.Ref_dec_hard();
			}
		}
	}
}
