/*
 * Measures test coverage for a class during compilation, and finds fields that hold hard
 * references which can lead back to the class itself. M_Check_tested finds the class's ".test"
 * file and hands it to M_analyse_tests, which reads one counter per source line into F_total,
 * F_tested_lines and F_untested. M_Check_tested then turns those counts into a percentage, prints
 * it and compares it with F_Tested_by. M_Collect_ref builds F_all_hard_ from the field types and
 * their base chains. M_Check_ref expands that set through related classes with M_add_types_ref,
 * and reports offending fields with M_message_hard_ref. M_Has_destructors tells whether this class
 * or any class related by inheritance declares a destructor.
 */
using System;
using System.Net.Sockets;
using AL4;


namespace AL4_project
{
	public partial class Methods_C_Type : AL4.Methods_AL4_object
	{
		/// <summary>
		/// Returns early unless C_Testing says the class needs testing, the class is not already
		/// marked tested, and it has at least one method or test. The compiler's F_Current_class is
		/// swapped to this class for the whole check and restored in the finally block, so that
		/// messages are attributed to it.
		/// </summary>
		public virtual  void  M_Check_tested() {
			string c_path = "";
			Ref_obj meth = C_Fun.NoneObj_C_Fun.hard_link;
			Ref_obj test_ = C_Fun.NoneObj_C_Fun.hard_link;
			bool no_param = false;
			try {
				if (!(C_Testing.M_Class_needs_testing(THIS.hard_link)))
				{
					return ;
				}
				// A class with no methods and no tests has nothing to measure, so it is skipped
				// here as well as when F_Tested is set.
				if (((((C_Type)THIS.hard_link.Obj).F_Tested) || (((C_Type)THIS.hard_link.Obj).F_Method.Count + ((C_Type)THIS.hard_link.Obj).F_Test.Count==0)))
				{
					return ;
				}
				if (((C_Compiler)THIS.Do.M_comp().Obj).F_Verbose)
				{
					AL4.AL4_system.Write((AL4.AL4_system.Localize_str[185 + C_Type.First_localize_item]+" "+THIS.Do.M_Whole_name()+" "+AL4.AL4_system.Localize_str[186 + C_Type.First_localize_item]+'\r'+'\n'));
				}
				// The previous current class is held in its own hard reference, so it can be put
				// back even if an exception leaves partway through.
				Ref_obj old = C_Type.NoneObj_C_Type.hard_link;
				AL4.AL4_object.Object_assign_hard(ref old, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
				try {
				AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, THIS.hard_link.Obj);
				c_path = ((C_Compiler)THIS.Do.M_comp().Obj).F_Destination;
				// The file sits in the compiler's F_Destination and is named after the final name,
				// so a class with final name Foo is looked up as Foo.test there.
				c_path = C_String_functions.M_Trailing_slash(c_path)+((C_Type)THIS.hard_link.Obj).F_Final_name+".test";
				if (C_File_path.M_Exists(c_path))
				{
					// When modifier bit 8 is set, the warning is tied to the class declaration
					// line. The parser's line is moved there only for the warning and is put back
					// in the finally block, so later parsing positions are unaffected.
					if (((C_Type)THIS.hard_link.Obj).F_Modifiers.get_bool(8))
					{
						int last_line = ((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
						try {
						((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Type)THIS.hard_link.Obj).F_Line_class;
						THIS.Do.M_warn(AL4.AL4_system.Localize_str[187 + C_Type.First_localize_item]);
						} finally {((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = last_line;}
					}
					// An empty call string is passed because these are the class's own counters;
					// the base pass below passes a suffix naming this class.
					THIS.Do.M_analyse_tests(c_path, "");
					// Only runs when the base class has modifier bit 0 set, and only if this
					// class's own file produced counters. For Foo with base Bar it reads
					// Foo.Bar.test, which records how well the inherited code was exercised
					// through Foo.
					if (((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_Modifiers.get_bool(0))
					{
						c_path = C_String_functions.M_Trailing_slash(((C_Compiler)THIS.Do.M_comp().Obj).F_Destination)+((C_Type)THIS.hard_link.Obj).F_Final_name+"."+((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_Final_name+".test";
						if (C_File_path.M_Exists(c_path) && ((C_Type)THIS.hard_link.Obj).F_total>0)
						{
							Ref_obj old2 = C_Type.NoneObj_C_Type.hard_link;
							AL4.AL4_object.Object_assign_hard(ref old2, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
							try {
							AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, ((C_Type)THIS.hard_link.Obj).F_Base_.Obj);
							((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).Do.M_analyse_tests(c_path, AL4.AL4_system.Localize_str[188 + C_Type.First_localize_item]+" "+THIS.Do.M_Whole_name()+")");
							((C_Type)THIS.hard_link.Obj.write).F_total = ((C_Type)THIS.hard_link.Obj).F_total + ((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_total;
							((C_Type)THIS.hard_link.Obj.write).F_tested_lines = ((C_Type)THIS.hard_link.Obj).F_tested_lines+((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_tested_lines;
							} finally {AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, old2.Obj);}
						}
					}
					if (((C_Type)THIS.hard_link.Obj).F_total>0)
					{
						// The percentage is tested_lines*100.0/total through Safe_div. For
						// example, 17 of 20 lines gives 85. With F_Tested_by at 95, 85 is below
						// the 90 threshold, so the line is printed in colour 12 instead of the
						// percentage colour.
						C_Console.M_Console_color(C_Type.M_color_depending_on_percentage(((C_Type)THIS.hard_link.Obj).F_tested_lines, ((C_Type)THIS.hard_link.Obj).F_total));
						((C_Type)THIS.hard_link.Obj.write).F_Tested_actually = AL4.AL4_system.Safe_div(((C_Type)THIS.hard_link.Obj).F_tested_lines*100.0, ((C_Type)THIS.hard_link.Obj).F_total);
						// The five-point margin means a class is flagged only when it falls more
						// than 5 percent short of F_Tested_by. Exactly 5 short still passes.
						if (((C_Type)THIS.hard_link.Obj).F_Tested_actually<((C_Type)THIS.hard_link.Obj).F_Tested_by-5)
						{
							C_Console.M_Console_color(12);
						}
						AL4.AL4_system.Write((AL4.AL4_system.Localize_str[189 + C_Type.First_localize_item]+" "+THIS.Do.M_Whole_name()+" "+AL4.AL4_system.Localize_str[190 + C_Type.First_localize_item]+" "+AL4.AL4_system.Str(((C_Type)THIS.hard_link.Obj).F_Tested_actually)+" %"));
						// The target is printed only when it is below 100, so a full-coverage
						// target adds nothing to the line.
						if (((C_Type)THIS.hard_link.Obj).F_Tested_by<100)
						{
							AL4.AL4_system.Write((" ("+AL4.AL4_system.Localize_str[191 + C_Type.First_localize_item]+": "+AL4.AL4_system.Str(((C_Type)THIS.hard_link.Obj).F_Tested_by)+" %)"));
						}
						AL4.AL4_system.Write(("\r\n"));
						// The console is reset to colour 7 after the report line, so later output
						// is not tinted.
						C_Console.M_Console_color(7);
					}
					// Uses the same five-point margin, but reports a finding only for classes
					// without modifier bit 0 and only when at least one line was counted.
					if (((C_Type)THIS.hard_link.Obj).F_Tested_actually<((C_Type)THIS.hard_link.Obj).F_Tested_by-5 && !((C_Type)THIS.hard_link.Obj).F_Modifiers.get_bool(0) && ((C_Type)THIS.hard_link.Obj).F_total>0)
					{
						THIS.Do.M_Detect_descr(8, "tested lines:"+AL4.AL4_system.Str(((C_Type)THIS.hard_link.Obj).F_tested_lines)+", total:"+AL4.AL4_system.Str(((C_Type)THIS.hard_link.Obj).F_total)+" (Base:"+AL4.AL4_system.Str(((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_tested_lines)+"/"+AL4.AL4_system.Str(((C_Type)((C_Type)THIS.hard_link.Obj).F_Base_.Obj).F_total)+"), "+AL4.AL4_system.Localize_str[192 + C_Type.First_localize_item]+": "+AL4.AL4_system.Str(((C_Type)THIS.hard_link.Obj).F_Tested_actually)+" "+AL4.AL4_system.Localize_str[193 + C_Type.First_localize_item]+": "+AL4.AL4_system.Str(((C_Type)THIS.hard_link.Obj).F_Tested_by));
					}
					// Records the measured percentage with C_Testing whether or not the class
					// reached its target.
					C_Testing.M_Testing_done(THIS.hard_link, ((C_Type)THIS.hard_link.Obj).F_Tested_actually);
				}
				else
				{
					// The test file is missing, so the class is recorded as failed before looking
					// for a reason to report.
					C_Testing.M_Testing_failed(THIS.hard_link);
					if (((C_Compiler)THIS.Do.M_comp().Obj).F_Verbose)
					{
						AL4.AL4_system.Write((AL4.AL4_system.Localize_str[194 + C_Type.First_localize_item]+" "+c_path+" "+AL4.AL4_system.Localize_str[195 + C_Type.First_localize_item]+"."+'\r'+'\n'));
					}
					if (!(((C_Type)THIS.hard_link.Obj).F_Modifiers.get_bool(0)))
					{
						// Only the first method that has a body is named, because the loop breaks
						// after one report. Methods without a body do not count as untested code.
						for(int i = 0; i <= ((C_Type)THIS.hard_link.Obj).F_Method.Count-1; i++)
						{
							AL4.AL4_object.Object_assign_hard(ref meth, ((C_Type)THIS.hard_link.Obj).F_Method.get_obj(i).Obj);
							if (--AL4.AL4_system.global_activity_counter<0)
							{
								AL4.AL4_system.check_long_operation();
							}
							if (((C_Fun)meth.Obj).F_Block.Count>0)
							{
								THIS.Do.M_Detect_descr(8, AL4.AL4_system.Localize_str[196 + C_Type.First_localize_item]+" "+((C_Fun)meth.Obj).Do.M_Whole_name()+" "+AL4.AL4_system.Localize_str[197 + C_Type.First_localize_item]);
								break;
							}
						}
					}
					// Checks whether any test takes no parameters. If one does and the generator
					// reports tests as available, a parser error is raised, because such a test
					// could have produced the missing file.
					for(int i = 0; i <= ((C_Type)THIS.hard_link.Obj).F_Test.Count-1; i++)
					{
						AL4.AL4_object.Object_assign_hard(ref test_, ((C_Type)THIS.hard_link.Obj).F_Test.get_obj(i).Obj);
						if (--AL4.AL4_system.global_activity_counter<0)
						{
							AL4.AL4_system.check_long_operation();
						}
						if (((C_Fun)test_.Obj).F_Param.Count==0)
						{
							no_param = true;
						}
					}
					if (no_param && C_Generator.M_Tests_available())
					{
						((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[198 + C_Type.First_localize_item]);
					}
				}
				} finally {
				// Restores the compiler's current class on every exit path, including the early
				// returns inside the try.
				AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, old.Obj);
				}
			} finally {
			// Releases the hard references that the loops left in meth and test_.
			meth.Ref_dec_hard();
			test_.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Loads the file at X_Path into a new parser's source and treats each integer as the hit
		/// count of one class source line, in order. Counting stops at a line starting with "*".
		/// The lines after it list entries that are reported as parser errors. X_Call is appended
		/// to every message to show which class's file produced it.
		/// </summary>
		public virtual  void  M_analyse_tests(string X_Path, string X_Call) {
			Ref_obj file = C_Text_file.NoneObj_C_Text_file.hard_link;
			Ref_obj parse = C_Parser.NoneObj_C_Parser.hard_link;
			int i = 0;
			int z = 0;
			int x = 0;
			int tested = 0;
			int c = 0;
			int linenr = 0;
			string cmt = "";
			try {
				// A class without methods has no lines to measure, so its counters are left
				// unchanged.
				if (((C_Type)THIS.hard_link.Obj).F_Method.Count==0)
				{
					return ;
				}
				// The parser gets only weak links to the compiler and class, so this local parser
				// does not keep them alive.
				AL4.AL4_object.Object_assign_hard(ref file, C_Text_file.New().Obj);
				((C_Text_file)file.Obj.write).F_Path = X_Path;
				AL4.AL4_object.Object_assign_hard(ref parse, C_Parser.New().Obj);
				AL4.AL4_object.Object_assign_weak(ref ((C_Parser)parse.Obj.write).F_Compiler_, THIS.Do.M_comp().Obj);
				AL4.AL4_object.Object_assign_weak(ref ((C_Parser)parse.Obj.write).F_Class_, THIS.hard_link.Obj);
				((C_Parser)parse.Obj.write).F_Warning_80 = ((C_Compiler)THIS.Do.M_comp().Obj).F_Warning_80;
				((C_Text_file)file.Obj).Do.M_Load(((C_Parser)parse.Obj).F_Source);
				((C_Type)THIS.hard_link.Obj.write).F_tested_lines = 0;
				((C_Type)THIS.hard_link.Obj.write).F_untested = 0;
				((C_Type)THIS.hard_link.Obj.write).F_total = 0;
				// The counters were reset just above, so each call starts from zero. The base pass
				// relies on this.
				for(i = 0; i <= ((C_Parser)parse.Obj).F_Source.Count-1; i++)
				{
					if (--AL4.AL4_system.global_activity_counter<0)
					{
						AL4.AL4_system.check_long_operation();
					}
					((C_Parser)parse.Obj.write).F_Line = i;
					((C_Parser)parse.Obj.write).F_Pos = 0;
					((C_Parser)parse.Obj).Do.M_Skip_sp();
					if (((C_Parser)parse.Obj).Do.M_End_of_line())
					{
						((C_Parser)parse.Obj).Do.M_Fin();
					}
					else if (((C_Parser)parse.Obj).F_Line!=0 || !((C_Parser)parse.Obj).Do.M_Symbol("source") || !((C_Parser)parse.Obj).Do.M_Symbol(":"))
					{
						// A line starting with "*" ends the counter section, and the parser is
						// left on that line for the listing below.
						if (((C_Parser)parse.Obj).Do.M_Next_symbol("*"))
						{
							break;
						}
						for(z = 0; z <= ((C_Parser)parse.Obj).Do.M_Last(); z++)
						{
							if (--AL4.AL4_system.global_activity_counter<0)
							{
								AL4.AL4_system.check_long_operation();
							}
							((C_Parser)parse.Obj).Do.M_Skip_sp();
							if (((C_Parser)parse.Obj).Do.M_End_of_line())
							{
								break;
							}
							// c counts every integer across all lines, so c-1 is the zero-based
							// class source line that the current counter belongs to.
							c = c + 1;
							tested = ((C_Parser)parse.Obj).Do.M_Integer();
							// Negative values still advance c but are not counted in total. For "3
							// 0 -1", total becomes 2, tested_lines 1, and one warning is raised
							// for the second counter.
							if (tested>=0)
							{
								((C_Type)THIS.hard_link.Obj.write).F_total = ((C_Type)THIS.hard_link.Obj).F_total+1;
								// At most five untested-line warnings are raised per call. Each
								// one points the class's own parser at line c-1.
								if (tested==0 && ((C_Type)THIS.hard_link.Obj).F_untested<5)
								{
									((C_Type)THIS.hard_link.Obj.write).F_untested = ((C_Type)THIS.hard_link.Obj).F_untested+1;
									((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = c-1;
									THIS.Do.M_warn(AL4.AL4_system.Localize_str[199 + C_Type.First_localize_item]+" "+X_Call);
								}
								if (tested>0)
								{
									((C_Type)THIS.hard_link.Obj.write).F_tested_lines = ((C_Type)THIS.hard_link.Obj).F_tested_lines + 1;
								}
							}
						}
					}
				}
				// An error is raised when the file yielded no counters but the class expected some
				// lines to be tested.
				if (((C_Type)THIS.hard_link.Obj).F_total==0 && ((C_Type)THIS.hard_link.Obj).F_Total_lines_in_test>0)
				{
					THIS.Do.M_err(AL4.AL4_system.Localize_str[200 + C_Type.First_localize_item]+" ("+AL4.AL4_system.Str(((C_Type)THIS.hard_link.Obj).F_total)+" "+AL4.AL4_system.Localize_str[201 + C_Type.First_localize_item]+" "+AL4.AL4_system.Str(((C_Type)THIS.hard_link.Obj).F_Total_lines_in_test)+")");
				}
				// After the "*" line, each non-empty line begins with a line number. Any text
				// after it becomes a ": comment" suffix on the error.
				if (((C_Parser)parse.Obj).Do.M_Symbol("*"))
				{
					((C_Parser)parse.Obj.write).F_Pos = ((C_Parser)parse.Obj).Do.M_Last()+1;
					((C_Parser)parse.Obj).Do.M_Fin();
					for(i = ((C_Parser)parse.Obj).F_Line; i <= ((C_Parser)parse.Obj).F_Source.Count-1; i++)
					{
						if (--AL4.AL4_system.global_activity_counter<0)
						{
							AL4.AL4_system.check_long_operation();
						}
						((C_Parser)parse.Obj.write).F_Line = i;
						((C_Parser)parse.Obj.write).F_Pos = 0;
						if (!(((C_Parser)parse.Obj).Do.M_End_of_line()))
						{
							linenr = ((C_Parser)parse.Obj).Do.M_Number();
							((C_Parser)parse.Obj).Do.M_Skip_sp();
							cmt = C_String_functions.M_Trim((AL4.AL4_system.Substring(((C_Parser)parse.Obj).F_Source.get_str(((C_Parser)parse.Obj).F_Line), ((C_Parser)parse.Obj).F_Pos, ((C_Parser)parse.Obj).F_Source.get_str(((C_Parser)parse.Obj).F_Line).Length-1)));
							if (!("".Equals(cmt)))
							{
								cmt = ": "+cmt;
							}
							x = x + 1;
							// Stops after ten entries, so no more than ten errors are reported
							// from one file.
							if (x>10)
							{
								break;
							}
							((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = linenr;
							((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[202 + C_Type.First_localize_item]+" "+X_Call+cmt);
						}
					}
				}
			} finally {
			// Releases the local file and parser when the method ends.
			file.Ref_dec_hard();
			parse.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Fills F_all_hard_ with the type of every kind-5 field whose first name does not end in
		/// "_", together with each base class of that type. Types are added only once, and the walk
		/// stops at a none base or after 10000 steps.
		/// </summary>
		public virtual  void  M_Collect_ref() {
			Ref_obj field = C_Var.NoneObj_C_Var.hard_link;
			Ref_obj t = C_Type.NoneObj_C_Type.hard_link;
			int i = 0;
			try {
			try {
				for(int k = 0; k <= ((C_Type)THIS.hard_link.Obj).F_Field.Count-1; k++)
				{
					AL4.AL4_object.Object_assign_hard(ref field, ((C_Type)THIS.hard_link.Obj).F_Field.get_obj(k).Obj);
					if (--AL4.AL4_system.global_activity_counter<0)
					{
						AL4.AL4_system.check_long_operation();
					}
					// The name check reads the last character of the field's first name, so a
					// trailing "_" takes the field out of the collection.
					if (((C_Type)((C_Var)field.Obj).F_Type_.Obj).F_Kind==5 && !("_".Equals(AL4.AL4_system.Single_symbol(((C_Var)field.Obj).F_Names.get_str(0), ((C_Var)field.Obj).F_Names.get_str(0).Length-1))))
					{
						AL4.AL4_object.Object_assign_hard(ref t, ((C_Var)field.Obj).F_Type_.Obj);
						for(i = 1; i <= 10000; i++)
						{
							if (--AL4.AL4_system.global_activity_counter<0)
							{
								AL4.AL4_system.check_long_operation();
							}
							if (!((C_Type)THIS.hard_link.Obj).F_all_hard_.Contains(t))
							{
								((C_Type)THIS.hard_link.Obj.write).F_all_hard_.Add(t);
							}
							// Moves t to its base so the next iteration adds it. The loop ends
							// when no base is left.
							AL4.AL4_object.Object_assign_hard(ref t, ((C_Type)t.Obj).F_Base_.Obj);
							if (AL4.AL4_system.Is_none(t))
							{
								break;
							}
						}
					}
				}
			} catch (System.OutOfMemoryException e) {
				// On running out of memory, the exception is reported. It is rethrown only when
				// nested, meaning Recursion_counter is above one; otherwise the method returns
				// with whatever was collected.
				AL4.AL4_system.Any_exception(e);
				if (AL4.AL4_system.Recursion_counter>1)
				{
					throw ;
				}
				return ;
			}
			} finally {
			field.Ref_dec_hard();
			t.Ref_dec_hard();
			}
		}
		/// <summary>
		/// For each collected type t, it builds the set of classes related to t by descent in
		/// either direction. It then grows that set through their hard-reference lists. If the set
		/// ever contains this class, the fields of type t are reported as a hard reference that
		/// leads back to this class.
		/// </summary>
		public virtual  void  M_Check_ref() {
			AL4.DynAObjHard back_list = new AL4.DynAObjHard(C_Type.NoneObj_C_Type.hard_link);
			Ref_obj t = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj t2 = C_Type.NoneObj_C_Type.hard_link;
			int i = 0;
			try {
			try {
				Ref_obj current = C_Type.NoneObj_C_Type.hard_link;
				AL4.AL4_object.Object_assign_hard(ref current, ((C_Compiler)THIS.Do.M_comp().Obj).F_Current_class.Obj);
				try {
				AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, THIS.hard_link.Obj);
				back_list.Delete_range(0,Int32.MaxValue);
				for(int j = 0; j <= ((C_Type)THIS.hard_link.Obj).F_all_hard_.Count-1; j++)
				{
					AL4.AL4_object.Object_assign_hard(ref t, ((C_Type)THIS.hard_link.Obj).F_all_hard_.get_obj(j).Obj);
					if (--AL4.AL4_system.global_activity_counter<0)
					{
						AL4.AL4_system.check_long_operation();
					}
					// Each collected type starts its own set, so results for one type do not carry
					// over to the next.
					back_list.Clear();
					back_list.Add(t);
					for(int x = 0; x <= ((C_Compiler)THIS.Do.M_comp().Obj).F_All_classes.Count-1; x++)
					{
						AL4.AL4_object.Object_assign_hard(ref t2, ((C_Compiler)THIS.Do.M_comp().Obj).F_All_classes.get_obj(x).Obj);
						if (--AL4.AL4_system.global_activity_counter<0)
						{
							AL4.AL4_system.check_long_operation();
						}
						if (!(back_list.Contains(t2)))
						{
							// M_Is_descend is checked both ways, so t's ancestors and descendants
							// join the set alongside t itself.
							if ((((C_Type)t2.Obj).Do.M_Is_descend(t, THIS.Do.M_comp())) || (((C_Type)t.Obj).Do.M_Is_descend(t2, THIS.Do.M_comp())))
							{
								back_list.Add(t2);
							}
						}
					}
					// The growth is capped at one more pass than the number of classes. It also
					// stops earlier as soon as M_add_types_ref adds nothing.
					for(i = 0; i <= ((C_Compiler)THIS.Do.M_comp().Obj).F_All_classes.Count; i++)
					{
						if (--AL4.AL4_system.global_activity_counter<0)
						{
							AL4.AL4_system.check_long_operation();
						}
						// The set is checked before each growth pass, so a cycle found at any
						// depth is reported.
						if (back_list.Contains(THIS.hard_link))
						{
							THIS.Do.M_message_hard_ref(t);
						}
						if (!(THIS.Do.M_add_types_ref(back_list)))
						{
							break;
						}
					}
				}
				} finally {AL4.AL4_object.Object_assign_hard(ref ((C_Compiler)THIS.Do.M_comp().Obj.write).F_Current_class, current.Obj);}
			} catch (System.OutOfMemoryException e) {
				AL4.AL4_system.Any_exception(e);
				if (AL4.AL4_system.Recursion_counter>1)
				{
					throw ;
				}
				return ;
			}
			} finally {
			back_list.Clear();
			t.Ref_dec_hard();
			t2.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Appends to X_Hard every type in the F_all_hard_ list of each entry, leaving out this
		/// class's own list, and skipping types already present. It returns true if anything was
		/// added, which tells M_Check_ref to keep growing.
		/// </summary>
		public virtual  bool  M_add_types_ref( AL4.ArrayObjHard X_Hard) {
			bool R_Result = false;
			Ref_obj t = C_Type.NoneObj_C_Type.hard_link;
			Ref_obj t2 = C_Type.NoneObj_C_Type.hard_link;
			try {
			try {
				// X_Hard.Count is read again on every pass, so entries appended during this loop
				// are also expanded in the same call.
				for(int i = 0; i <= X_Hard.Count-1; i++)
				{
					AL4.AL4_object.Object_assign_hard(ref t, X_Hard.get_obj(i).Obj);
					if (--AL4.AL4_system.global_activity_counter<0)
					{
						AL4.AL4_system.check_long_operation();
					}
					// Skipping this class keeps its own collected types from being re-added to its
					// own set.
					if (!(t.Obj==THIS.hard_link.Obj))
					{
						for(int x = 0; x <= ((C_Type)t.Obj).F_all_hard_.Count-1; x++)
						{
							AL4.AL4_object.Object_assign_hard(ref t2, ((C_Type)t.Obj).F_all_hard_.get_obj(x).Obj);
							if (--AL4.AL4_system.global_activity_counter<0)
							{
								AL4.AL4_system.check_long_operation();
							}
							if (!(X_Hard.Contains(t2)))
							{
								X_Hard.Add(t2);
								R_Result = true ;
							}
						}
					}
				}
				return R_Result ;
			} catch (System.OutOfMemoryException e) {
				AL4.AL4_system.Any_exception(e);
				if (AL4.AL4_system.Recursion_counter>1)
				{
					throw ;
				}
				// When running out of memory at the top level, it returns false, which ends the
				// caller's growth loop.
				return false ;
			}
			} finally {
			t.Ref_dec_hard();
			t2.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Raises a parser error at the declaration line of every field of this class whose type is
		/// exactly X_T and which is not weak.
		/// </summary>
		public virtual  void  M_message_hard_ref( AL4.Ref_obj X_T) {
			Ref_obj field = C_Var.NoneObj_C_Var.hard_link;
			try {
				for(int i = 0; i <= ((C_Type)THIS.hard_link.Obj).F_Field.Count-1; i++)
				{
					AL4.AL4_object.Object_assign_hard(ref field, ((C_Type)THIS.hard_link.Obj).F_Field.get_obj(i).Obj);
					if (--AL4.AL4_system.global_activity_counter<0)
					{
						AL4.AL4_system.check_long_operation();
					}
					// Only an exact type match counts here. Weak fields are excluded because they
					// do not hold the object.
					if ((((C_Var)field.Obj).F_Type_.Obj==X_T.Obj && (((C_Var)field.Obj).Do.M_Is_weak()==false)))
					{
						((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Var)field.Obj).F_Line;
						((C_Parser)((C_Type)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[203 + C_Type.First_localize_item]+" "+((C_Var)field.Obj).F_Names.get_str(0)+" "+AL4.AL4_system.Localize_str[204 + C_Type.First_localize_item]);
					}
				}
			} finally {
			field.Ref_dec_hard();
			}
		}
		/// <summary>
		/// Returns true as soon as this class declares F_Destruct. Otherwise it searches all
		/// compiled classes for one with a destructor that is related to this class by M_Is_descend
		/// in either direction.
		/// </summary>
		public virtual  bool  M_Has_destructors() {
			bool R_Result = false;
			Ref_obj compiler = C_Compiler.NoneObj_C_Compiler.hard_link;
			Ref_obj t2 = C_Type.NoneObj_C_Type.hard_link;
			try {
				if (!(AL4.AL4_system.Is_none(((C_Type)THIS.hard_link.Obj).F_Destruct)))
				{
					R_Result = true ;
					return R_Result;
				}
				AL4.AL4_object.Object_assign_hard(ref compiler, THIS.Do.M_comp().Obj);
				for(int i = 0; i <= ((C_Compiler)compiler.Obj).F_All_classes.Count-1; i++)
				{
					AL4.AL4_object.Object_assign_hard(ref t2, ((C_Compiler)compiler.Obj).F_All_classes.get_obj(i).Obj);
					if (--AL4.AL4_system.global_activity_counter<0)
					{
						AL4.AL4_system.check_long_operation();
					}
					// Both directions are checked, so a destructor in an ancestor or in a
					// descendant makes the result true.
					if (!(AL4.AL4_system.Is_none(((C_Type)t2.Obj).F_Destruct)) && ((((C_Type)t2.Obj).Do.M_Is_descend(THIS.hard_link, compiler)) || (THIS.Do.M_Is_descend(t2, compiler))))
					{
						R_Result = true ;
						return R_Result;
					}
				}
				return R_Result;
			} finally {
			compiler.Ref_dec_hard();
			t2.Ref_dec_hard();
			}
		}
	}
}
