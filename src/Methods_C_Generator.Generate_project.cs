/*
 * Turns the compiler's loaded classes into C# source files in the destination folder, plus one
 * project-level file that holds assembly attributes, RTTI tables, function names, localized
 * strings and the application icon. M_do_generate_project drives the run: it writes the RTTI
 * tables into the shared output buffer F_o, then M_generate_project moves that buffer into the
 * project file, then each class is generated into F_o and saved, and finally the extra files are
 * copied. F_o is shared by all generation steps, so each step clears it or consumes it before the
 * next one fills it. M_Delete_cs_files is a separate cleanup that writes and runs a batch file to
 * delete generated .cs files.
 */
namespace AL4_project {
		using System;
		using AL4;
		public partial class Methods_C_Generator : global::AL4.Methods_AL4_object {
			/// <summary>
			/// Hides the base THIS so that code here gets This_obj already cast to C_Generator; the
			/// cast fails if This_obj holds any other type.
			/// </summary>
			public new C_Generator THIS {
				get {
					return(C_Generator)This_obj;
				}
			} // THIS
			/// <summary>
			/// Binds these methods to the given generator; all later calls reach its fields through
			/// This_obj.
			/// </summary>
			public Methods_C_Generator(C_Generator obj_this) {
				This_obj=obj_this;
			} // constructor
			public Methods_C_Generator() : base() {
			}
			/// <summary>
			/// X_Path is used as a plain prefix for both the listed names and the batch file, so it
			/// must already end with a path separator.
			/// </summary>
			public virtual void M_Delete_cs_files(string X_Path) {
				global::AL4.Ref_obj X_C=C_Type.NoneObj_C_Type.hard_link;
				global::AL4.DynAStr X_S=new global::AL4.DynAStr();
				int X_X=0;
				string X_Z="";
				global::AL4.DynAStr X_Files=new global::AL4.DynAStr();
				global::AL4.Ref_obj X_T=C_Text_file.NoneObj_C_Text_file.hard_link;
				THIS.hard_link.Count+=2;
				try {
					int tv0;int tv1;
					// If even one class came from a ccc file, nothing is deleted at all, so its
					// generated file stays in place.
					for(tv0=((C_Compiler)((C_Generator)THIS.hard_link.Obj
							).F_Comp.Obj).F_All_classes.Count,tv1=0; tv1 < tv0; tv1++) {
						global::AL4.AL4_object.Object_assign_hard(ref X_C,((C_Compiler)((C_Generator)THIS.hard_link.Obj
							).F_Comp.Obj).F_All_classes.get_obj(tv1).Obj);
						// The activity counter is decremented on every pass, and
						// check_long_operation runs once it drops below zero; the same guard
						// appears in every loop below.
						if((global::AL4.AL4_system.global_activity_counter--)<0) {
							global::AL4.AL4_system.check_long_operation();
						}
						if(((C_Type)X_C.Obj).Do.M_Loaded_from_ccc()) {
							return;
						} // if
					} // for
					// The list is emptied first because M_Get_cat fills X_S with the entries of
					// X_Path.
					X_S.Delete_range(0,int.MaxValue);
					C_File_path.M_Get_cat(X_S,X_Path);
					int tv2=X_S.Count - 1;
					int tv3=0;
					tv3--;
					X_X=tv2;
					// Walks from the last index down to 0, so Delete(X_X) only shifts entries that
					// were already checked. Extensions are lowered first, so "A.CS" and "a.cs" are
					// both kept.
					for(; X_X>tv3; X_X--) {
						if((global::AL4.AL4_system.global_activity_counter--)<0) {
							global::AL4.AL4_system.check_long_operation();
						}
						if(!(".cs").Equals(C_String_functions.M_Lower(C_File_path.M_Ext(X_S.get_str(X_X))))) {
							X_S.Delete(X_X);
						} // if
					} // for X_X
					int tv4=X_S.Count - 1;
					int tv5=0;
					tv5--;
					X_X=tv4;
					// Also walks backwards so that deleting an entry does not skip the next one;
					// the inner break stops at the first class that matches.
					for(; X_X>tv5; X_X--) {
						if((global::AL4.AL4_system.global_activity_counter--)<0) {
							global::AL4.AL4_system.check_long_operation();
						}
						X_Z=X_S.get_str(X_X);
						int tv6;int tv7;
						for(tv6=((C_Compiler)((C_Generator)THIS.hard_link.Obj
							).F_Comp.Obj).F_All_classes.Count,tv7=0; tv7 < tv6; tv7++
							) {
							global::AL4.AL4_object.Object_assign_hard(ref X_C,((C_Compiler)((C_Generator)THIS.hard_link.Obj
								).F_Comp.Obj).F_All_classes.get_obj(tv7).Obj);
							if((global::AL4.AL4_system.global_activity_counter--)<0) {
								global::AL4.AL4_system.check_long_operation();
							}
							if((X_Z).Equals(((C_Type)X_C.Obj).F_Final_name+".cs")
								&&  ((C_Type)X_C.Obj).Do.M_Loaded_from_ccc()) {
								X_S.Delete(X_X);
								break;
							} // if
						} // for
					} // for X_X
					X_Files.Delete_range(0,int.MaxValue);
					int tv8=0;
					int tv9=X_S.Count - 1;
					tv9++;
					X_X=tv8;
					for(; X_X<tv9; X_X++) {
						if((global::AL4.AL4_system.global_activity_counter--)<0) {
							global::AL4.AL4_system.check_long_operation();
						}
						// The name is quoted so paths with spaces stay one argument, and each % is
						// doubled because a batch file would otherwise treat it as a variable
						// reference, e.g. "50%.cs" is written as "50%%.cs".
						X_Files.Add("del /q "+'"'+(X_Path+X_S.get_str(X_X)).Replace("%","%%")+'"');
					} // for X_X
					// The delete commands are saved as del_cs.bat inside X_Path and then run as a
					// program, so the files are deleted by that batch file and not directly from
					// here.
					global::AL4.AL4_object.Object_assign_hard(ref X_T,C_Text_file.New().Obj);
					((C_Text_file)X_T.Obj.write).F_Path=X_Path+"del_cs.bat";
					((C_Text_file)X_T.Obj).Do.M_Save(X_Files);
					C_System_functions.M_Execute_program(X_Path+"del_cs.bat","",0);
				} catch (System.OutOfMemoryException OutOfMemoryException) {

					// An out-of-memory error is reported, then rethrown only when
					// Recursion_counter is above 1; otherwise the method just returns. The finally
					// block runs on both paths.
					AL4.AL4_system.Any_exception(OutOfMemoryException);
						if(AL4_system.Recursion_counter > 1) throw;
						return;
				} finally {

					// Releases THIS and the local hard links and empties both lists, on normal
					// exit, early return and exception alike.
					THIS.hard_link.Ref_dec_hard();
					X_C.Ref_dec_hard();
					X_S.Clear();
					X_Files.Clear();
					X_T.Ref_dec_hard();
				} // try
			} // M_Delete_cs_files
			/// <summary>
			/// Gives false at once in test mode or when the optimization string is blank or only
			/// whitespace, and also when the class has F_Anyway set.
			/// </summary>
			public virtual bool M_skip_class(global::AL4.Ref_obj X_C) {
				bool Result=false;
				if(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value
					 || "".Equals(C_String_functions.M_Trim(((C_Compiler)((C_Generator)
					THIS.hard_link.Obj).F_Comp.Obj).F_Optimizations))) {
					// TEST version of compiler, skip nothing
					return Result;
				} // if
				if(((C_Type)X_C.Obj).F_Anyway) {
					// skip nothing, because of writing to file, or running .exe from file
					return Result;
				} // if
				Result=false;
				return Result;
			} // M_skip_class
			/// <summary>
			/// Chooses the next number when renumbering is on, otherwise keeps the current one;
			/// e.g. with X_Curr=5 and X_Next=3 it gives 3 if F_renumber_classes is set and 5 if
			/// not.
			/// </summary>
			public virtual int M_renumber(int X_Curr,int X_Next) {
				int Result=0;
				if(((C_Generator)THIS.hard_link.Obj).F_renumber_classes) {
					Result=X_Next;
					return Result;
				} // if
				Result=X_Curr;
				return Result;
			} // M_renumber
			public virtual bool M_do_generate_project() {
				bool Result=false;
				int X_X=0;
				global::AL4.Ref_obj X_C=C_Type.NoneObj_C_Type.hard_link;
				string X_Src="";
				string X_Dst="";
				bool X_Changed=false;
				global::AL4.Ref_obj X_T=C_Text_file.NoneObj_C_Text_file.hard_link;
				string X_Dir="";
				string X_Src_dst="";
				int X_S=0;
				THIS.hard_link.Count+=2;
				try {
					((C_Generator)THIS.hard_link.Obj.write).F_FINAL_CODE=((C_Compiler)((C_Generator)
						THIS.hard_link.Obj).F_Comp.Obj).F_Final;
					// The renumbering flag is saved here and forced to true only while the RTTI
					// tables are written; the finally block puts it back even if the writer
					// throws.
					bool tv0=((C_Generator)THIS.hard_link.Obj).F_renumber_classes;
					try {
						// Write tables with RTTI info to output.
						// Preset renumbering to be sure that there will be no extra classes.
						((C_Generator)THIS.hard_link.Obj.write).F_renumber_classes=true;
						// The tables go into F_o, and M_generate_project takes them from there, so
						// nothing else may write to F_o between these two calls.
						THIS.Do.M_output_RTTI_info_tables();
					} finally {

						((C_Generator)THIS.hard_link.Obj.write).F_renumber_classes=tv0;
					} // try
					// check if used $PROFILER {functions, blocks, lines, all }
					if(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj
						).F_Defined_name.Contains("$PROFILER")) {
						// In a final build the profiler option only raises a warning and
						// F_use_profiler is left as it was.
						if(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Final) {
							((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj
								).Do.M_Warning(global::AL4.AL4_system.Localize_str[7+C_Generator.First_localize_item]
								);
						} else {
							// The index of the name in F_Defined_name is used to read
							// F_Defined_value, so the two lists must stay aligned entry by entry.
							X_S=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj
								).F_Defined_name.IndexOf("$PROFILER");
							((C_Generator)THIS.hard_link.Obj.write).F_use_profiler=C_String_functions.M_Upper(((C_Compiler
								)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_value.get_str(X_S)
								);
							// A bare $PROFILER with no value means function profiling.
							if(("").Equals(((C_Generator)THIS.hard_link.Obj).F_use_profiler)) {
								((C_Generator)THIS.hard_link.Obj.write).F_use_profiler="FUNCTIONS";
							} // if
							// A value whose first letter is not one of F, C, B, L or A only causes
							// a warning; the first letter is still stored, e.g. "lines" becomes
							// "LINES" and then "L", and "xyz" is stored as "X".
							if(!"FCBLA".Contains(AL4.AL4_system.Single_symbol(((C_Generator)
								THIS.hard_link.Obj).F_use_profiler,0))) {
								((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj
									).Do.M_Warning(global::AL4.AL4_system.Localize_str[8+C_Generator.First_localize_item]
									+" "+((C_Generator)THIS.hard_link.Obj).F_use_profiler+", "+global::AL4.AL4_system.Localize_str[9
									+C_Generator.First_localize_item]);
							} // if
							// the generator checks the first letter: "BA" (branches) and "LA" (loops) contain it
							((C_Generator)THIS.hard_link.Obj.write).F_use_profiler=AL4.AL4_system.Single_symbol(((C_Generator)THIS.hard_link.Obj).F_use_profiler,0);
						} // if
					} // if
					// create project file
					THIS.Do.M_generate_project(((C_Compiler)((C_Generator)THIS.hard_link.Obj
						).F_Comp.Obj).F_Project);
					// compile all classes
					int tv1;int tv2;
					// A class generator that fails stops the whole run and returns false; later
					// classes and the copy step are not processed.
					for(tv1=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj
						).F_All_classes.Count,tv2=0; tv2 < tv1; tv2++) {
						global::AL4.AL4_object.Object_assign_hard(ref X_C,((C_Compiler)((C_Generator)THIS.hard_link.Obj
							).F_Comp.Obj).F_All_classes.get_obj(tv2).Obj);
						if((global::AL4.AL4_system.global_activity_counter--)<0) {
							global::AL4.AL4_system.check_long_operation();
						}
						// Classes marked as translation data, or those M_skip_class rejects,
						// produce no .cs file.
						if(((C_Type)X_C.Obj).F_Is_translation || THIS.Do.M_skip_class(X_C)) {
							// skip XL4 file with translation data only
						} else {
							// The output name is the class's final name plus ".cs", placed
							// directly in the destination folder.
							X_Src=((C_Type)X_C.Obj).F_Final_name+".cs";
							X_Dst=C_String_functions.M_Trailing_slash(((C_Compiler)((C_Generator
								)THIS.hard_link.Obj).F_Comp.Obj).F_Destination)+C_File_path.M_Extract_file_name(
								X_Src);
							// Regeneration is skipped only when all four tests hold: this is not
							// the first class (index 0 is always regenerated), the class came from
							// a ccc file, the destination exists, and the ccc file's time compares
							// greater than the destination's time.
							if(tv2 > 0 && ((C_Type)X_C.Obj).Do.M_Loaded_from_ccc() && C_File_path.M_Exists(
								X_Dst) && C_Generator.M_time_file(((C_CCC_load)((C_Type)X_C.Obj
								).Do.M_Get_ccc().Obj).F_Path_ccc).CompareTo(C_Generator.M_time_file(
								X_Dst)) > 0) {
								// destination is unchanged, no need to regenerate
							} else {
								((C_Generator)THIS.hard_link.Obj).F_o.Clear();
								// F_o was cleared just above, so it now holds only this class's
								// lines.
								if(!THIS.Do.M_generate_class(X_C)) {
									Result=false;
									return Result;
								} // if
								if(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj
									).F_Defined_name.Contains("/$CHCH") || ((C_Compiler)((C_Generator
									)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.Contains(
									"/$CHECK_CHANGED")) {
									// if it contains "$CHCH" or "$CHECK_CHANGED" option
									// then check which changes were done by translator
									X_Changed=C_Generator.M_check_changed(X_Dst,((C_Generator
										)THIS.hard_link.Obj).F_o);
								} else {
									// if no "$CHCH" option, then suppose that it is
									// changed without even checking
									X_Changed=true;
								} // if
								// When X_Changed is false the existing destination file is left
								// untouched, and so is its time stamp.
								if(X_Changed) {
									// this file was changed, write new one
									global::AL4.AL4_object.Object_assign_hard(ref X_T,C_Text_file.New().Obj
										);
									((C_Text_file)X_T.Obj.write).F_Path=X_Dst;
									if(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj
										).F_Verbose) {
										global::AL4.AL4_system.Write(global::AL4.AL4_system.Localize_str[10
											+C_Generator.First_localize_item]+": "+((C_Text_file)X_T.Obj
											).F_Path+" ("+global::AL4.AL4_system.Str(((C_Generator)THIS.hard_link.Obj
											).F_o.Count)+")"+"\r"+"\n");
									} // if
									((C_Text_file)X_T.Obj).Do.M_Save(((C_Generator)THIS.hard_link.Obj
										).F_o);
									// After saving, the new file's time is updated from the ccc
									// file path, and the up-to-date test above uses those two
									// times on the next run.
									if(((C_Type)X_C.Obj).Do.M_Loaded_from_ccc()) {
										C_CCC_load.M_Renew_file_time(((C_Text_file)X_T.Obj).F_Path,((C_CCC_load
											)((C_Type)X_C.Obj).Do.M_Get_ccc().Obj).F_Path_ccc);
									} // if
								} // if
							} // if
						} // if
					} // for
					// copy additional file into destination directory if not already there
					int tv3=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj
						).F_Copy_files.Count;
					int tv4=0;
					for(; tv4 < tv3; tv4++) {
						X_Src=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Copy_files.get_str(
							tv4);
						if((global::AL4.AL4_system.global_activity_counter--)<0) {
							global::AL4.AL4_system.check_long_operation();
						}
						// A file is copied in test mode, when the optimizations lack "R", when it
						// has no owning class, or when its owning class is among the compiled
						// classes. So with "R" on, a file tied to a class that is not in
						// F_All_classes is left out.
						if(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value
							 || !((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj
							).F_Optimizations.Contains("R") || AL4.AL4_system.Is_none(
							((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Copy_for_class.get_obj(
							tv4)) || ((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj
							).F_All_classes.Contains(((C_Compiler)((C_Generator)THIS.hard_link.Obj
							).F_Comp.Obj).F_Copy_for_class.get_obj(tv4))) {
							// For a "<bin>" entry the destination name comes from the path after
							// that prefix, so the marker never reaches the output name.
							if(C_String_functions.M_Starting(X_Src,"<bin>")) {
								X_Src_dst=C_File_path.M_Extract_file_name(AL4.AL4_system.Substring(X_Src,"<bin>".Length,X_Src.Length
									 - 1));
							} else {
								X_Src_dst=C_File_path.M_Extract_file_name(X_Src);
							} // if
							THIS.Do.M_copy_file_removing_comments(X_Src,C_String_functions.M_Trailing_slash(
								((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Destination
								)+X_Src_dst);
						} // if
					} // for
					// Success is set before the debugging output, so that extra step does not
					// change the result.
					Result=true;
					if(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Debugging
						) {
						// Walks from the end down to index 1 and removes an entry equal to the one
						// before it, so only adjacent duplicates collapse. For example, [a,a,b]
						// becomes [a,b], while [a,b,a] stays unchanged.
						int tv5=((C_Generator)THIS.hard_link.Obj).F_All_methods.Count - 1;
						int tv6=1;
						tv6--;
						X_X=tv5;
						for(; X_X>tv6; X_X--) {
							if((global::AL4.AL4_system.global_activity_counter--)<0) {
								global::AL4.AL4_system.check_long_operation();
							}
							if(((C_Generator)THIS.hard_link.Obj).F_All_methods.get_obj(X_X
								).Obj == ((C_Generator)THIS.hard_link.Obj).F_All_methods.get_obj(X_X
								 - 1).Obj) {
								((C_Generator)THIS.hard_link.Obj).F_All_methods.Delete(X_X);
							} // if
						} // for
						THIS.Do.M_generate_methods_info();
					} // if
				} finally {

					THIS.hard_link.Ref_dec_hard();
					X_C.Ref_dec_hard();
					X_T.Ref_dec_hard();
				} // try
				return Result;
			} // M_do_generate_project
			/// <summary>
			/// Copies X_Src to X_Dst, either as a raw binary copy or as text with leftover comment
			/// lines replaced, and reports errors through the compiler.
			/// </summary>
			public virtual void M_copy_file_removing_comments(string X_Src,string X_Dst) {
				string X_S="";
				string X_P="";
				global::AL4.DynAStr X_O=new global::AL4.DynAStr();
				global::AL4.Ref_obj X_T=C_Text_file.NoneObj_C_Text_file.hard_link;
				int X_X=0;
				bool X_Result=false;
				THIS.hard_link.Count+=2;
				try {
					// The old destination is deleted first; if it still exists afterwards an error
					// is reported, but the copy is still attempted.
					if(C_File_path.M_Exists(X_Dst)) {
						C_File_path.M_Delete_file(X_Dst);
					} // if
					if(C_File_path.M_Exists(X_Dst)) {
						((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(
							global::AL4.AL4_system.Localize_str[11+C_Generator.First_localize_item]+" "+X_Dst);
					} // if
					X_S=X_Src;
					// "<bin>" entries are copied byte for byte with no text processing. If the
					// copy fails, a message is written and the method waits for a console line
					// before returning.
					if(C_String_functions.M_Starting(X_Src,"<bin>")) {
						X_S=AL4.AL4_system.Substring(X_Src,"<bin>".Length,X_Src.Length - 1);
						C_File_path.M_Copy_file(X_S,X_Dst);
						if(!C_File_path.M_Exists(X_Dst)) {
							global::AL4.AL4_system.Write("Can not copy "+X_S+" to "+X_Dst+" ");
							Console.ReadLine();
						} // if
						return;
					} // if
					// A bare file name with no slash or backslash is searched for in
					// F_Source_paths in order, and the first folder that holds it wins; if none
					// does, X_S stays the bare name.
					if(!X_Src.Contains("\\") && !X_Src.Contains("/")) {
						int tv0;int tv1;
						for(tv0=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj
							).F_Source_paths.Count,tv1=0; tv1 < tv0; tv1++) {
							X_P=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj
								).F_Source_paths.get_str(tv1);
							if((global::AL4.AL4_system.global_activity_counter--)<0) {
								global::AL4.AL4_system.check_long_operation();
							}
							if(C_File_path.M_Exists(C_String_functions.M_Trailing_slash(
								X_P)+X_Src)) {
								X_S=C_String_functions.M_Trailing_slash(X_P)+X_Src;
								break;
							} // if
						} // for
					} // if
					if(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose
						) {
						global::AL4.AL4_system.Write(global::AL4.AL4_system.Localize_str[12
							+C_Generator.First_localize_item]+": "+X_S+" to "+X_Dst+"\r"+"\n");
					} // if
					X_O.Delete_range(0,int.MaxValue);
					global::AL4.AL4_object.Object_assign_hard(ref X_T,C_Text_file.New().Obj
						);
					((C_Text_file)X_T.Obj.write).F_Path=X_S;
					((C_Text_file)X_T.Obj).Do.M_Load(X_O);
					// Runs before the loop below, so the loop sees the lines as
					// M_comment_unnecessary_parts left them.
					THIS.Do.M_comment_unnecessary_parts(X_O);
					int tv2=X_O.Count - 1;
					int tv3=0;
					tv3--;
					X_X=tv2;
					// A line whose trimmed text starts with "//" is replaced by a localized line,
					// except "//." on its own and lines starting with "//?" or "//-->". Those two
					// prefixes are checked on the untrimmed text, so an indented "//?" is replaced
					// too.
					for(; X_X>tv3; X_X--) {
						if((global::AL4.AL4_system.global_activity_counter--)<0) {
							global::AL4.AL4_system.check_long_operation();
						}
						if(!C_String_functions.M_Starting(X_O.get_str(X_X),"//?") && !C_String_functions.M_Starting(
							X_O.get_str(X_X),"//-->") && !("//.").Equals(C_String_functions.M_Trim(
							X_O.get_str(X_X))) && AL4.AL4_system.CompareSubstrWithStr(C_String_functions.M_Trim(
							X_O.get_str(X_X)),0,1,"//") == 0) {
							// this comment was not used for anything - comment it!
							X_O.set_str(X_X,global::AL4.AL4_system.Localize_str[13+C_Generator.First_localize_item]);
						} // if
					} // for X_X
					((C_Text_file)X_T.Obj.write).F_Path=X_Dst;
					// The same text file object is reused: only its path is switched from the
					// source to the destination before saving.
					X_Result=((C_Text_file)X_T.Obj).Do.M_Save(X_O);
					if(!X_Result) {
						((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(
							global::AL4.AL4_system.Localize_str[14+C_Generator.First_localize_item]+" "+X_S
							+" "+global::AL4.AL4_system.Localize_str[15+C_Generator.First_localize_item]+" "+X_Dst
							);
					} // if
				} finally {

					THIS.hard_link.Ref_dec_hard();
					X_O.Clear();
					X_T.Ref_dec_hard();
				} // try
			} // M_copy_file_removing_comments
			/// <summary>
			/// X_Exe is only used for the output file's name, which is its file name part followed
			/// by "_project.cs" in the destination folder.
			/// </summary>
			public virtual void M_generate_project(string X_Exe) {
				// write the project-level C# file: assembly info, RTTI tables, function names, localized strings, icon
				global::AL4.DynAStr X_Rtti=new global::AL4.DynAStr();
				global::AL4.DynAStr X_Opt=new global::AL4.DynAStr();
				global::AL4.DynAStr X_Attr=new global::AL4.DynAStr();
				global::AL4.Ref_obj X_C=C_Type.NoneObj_C_Type.hard_link;
				global::AL4.Ref_obj X_T=C_Text_file.NoneObj_C_Text_file.hard_link;
				string X_V="";
				string X_Src="";
				int X_I=0;
				int X_Set=0;
				THIS.hard_link.Count+=2;
				try {
					// RTTI tables were just written to F_o by M_output_RTTI_info_tables
					X_Rtti.Delete_range(0,int.MaxValue);
					// The RTTI lines are moved out of F_o into X_Rtti and F_o is cleared, so F_o
					// can be reused to build this file.
					int tv0;int tv1;
					for(tv0=((C_Generator)THIS.hard_link.Obj).F_o.Count,tv1=0; tv1 < tv0; tv1++) {
						X_Rtti.Add(((C_Generator)THIS.hard_link.Obj).F_o.get_str(tv1));
					} // for
					((C_Generator)THIS.hard_link.Obj).F_o.Clear();
					// a file to copy must not replace the file of a class
					int tv2;int tv3;
					// Names are compared in lower case, so "Foo.cs" clashes with a class whose
					// final name is "foo". A clash is reported as an error but does not stop
					// generation.
					for(tv2=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj
						).F_Copy_files.Count,tv3=0; tv3 < tv2; tv3++) {
						X_Src=C_String_functions.M_Lower(C_File_path.M_Extract_file_name(((C_Compiler)((C_Generator
							)THIS.hard_link.Obj).F_Comp.Obj).F_Copy_files.get_str(tv3)));
						if((global::AL4.AL4_system.global_activity_counter--)<0) {
							global::AL4.AL4_system.check_long_operation();
						}
						int tv4;int tv5;
						for(tv4=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj
							).F_All_classes.Count,tv5=0; tv5 < tv4; tv5++) {
							global::AL4.AL4_object.Object_assign_hard(ref X_C,((C_Compiler)((C_Generator)THIS.hard_link.Obj
								).F_Comp.Obj).F_All_classes.get_obj(tv5).Obj);
							if((X_Src).Equals(C_String_functions.M_Lower(((C_Type)X_C.Obj).F_Final_name+".cs"))) {
								((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(
									global::AL4.AL4_system.Localize_str[18+C_Generator.First_localize_item]+" "+X_Src);
							} // if
						} // for
					} // for
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add("using System;");
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add("using System.Collections.Generic;");
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add("using System.Reflection;");
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add("");
					// assembly info from $Title, ..., $FileVersion
					X_Opt.Add("$Title");X_Attr.Add("AssemblyTitle");
					X_Opt.Add("$Description");X_Attr.Add("AssemblyDescription");
					X_Opt.Add("$Configuration");X_Attr.Add("AssemblyConfiguration");
					X_Opt.Add("$Company");X_Attr.Add("AssemblyCompany");
					X_Opt.Add("$ProductName");X_Attr.Add("AssemblyProduct");
					X_Opt.Add("$Copyright");X_Attr.Add("AssemblyCopyright");
					X_Opt.Add("$Trademark");X_Attr.Add("AssemblyTrademark");
					X_Opt.Add("$Version");X_Attr.Add("AssemblyVersion");
					X_Opt.Add("$FileVersion");X_Attr.Add("AssemblyFileVersion");
					X_Set=0;
					int tv6;int tv7;
					for(tv6=X_Opt.Count,tv7=0; tv7 < tv6; tv7++) {
						// Options that are not defined are skipped, so their attributes are left
						// out entirely.
						X_I=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.IndexOf(
							X_Opt.get_str(tv7));
						if(X_I < 0) {
							continue;
						} // if
						X_V=((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_value.get_str(
							X_I);
						// An invalid $Version or $FileVersion value is reported and its attribute
						// is not written.
						if(("$Version").Equals(X_Opt.get_str(tv7)) && !C_Generator.M_valid_version(X_V)) {
							((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(
								global::AL4.AL4_system.Localize_str[19+C_Generator.First_localize_item]+": "+X_V);
							continue;
						} // if
						if(("$FileVersion").Equals(X_Opt.get_str(tv7)) && !C_Generator.M_valid_version(X_V)) {
							((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(
								global::AL4.AL4_system.Localize_str[20+C_Generator.First_localize_item]+": "+X_V);
							continue;
						} // if
						((C_Generator)THIS.hard_link.Obj.write).F_o.Add("[assembly: "+X_Attr.get_str(tv7)+"("+'"'
							+X_V.Replace("\\","\\\\").Replace("\"","\\\"")+'"'+")]");
						X_Set++;
					} // for
					// The warning fires when between one and eight of the nine options were
					// written; none at all or all nine give no warning.
					if(X_Set > 0 && X_Set < X_Opt.Count) {
						((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Warning(
							global::AL4.AL4_system.Localize_str[21+C_Generator.First_localize_item]);
					} // if
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add("");
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add("namespace AL4");
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add("{");
					// The RTTI tables are written into AL4_object only when a class named "{RTTI}"
					// is present; otherwise the lines taken from F_o are dropped.
					if(THIS.Do.M_class_present("{RTTI}")) {
						((C_Generator)THIS.hard_link.Obj.write).F_o.Add("public partial class AL4_object");
						((C_Generator)THIS.hard_link.Obj.write).F_o.Add("{");
						int tv8;int tv9;
						for(tv8=X_Rtti.Count,tv9=0; tv9 < tv8; tv9++) {
							((C_Generator)THIS.hard_link.Obj.write).F_o.Add(X_Rtti.get_str(tv9));
						} // for
						((C_Generator)THIS.hard_link.Obj.write).F_o.Add("}");
					} // if
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add("public partial class AL4_system");
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add("{");
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8)+"public static string[] Function_names = { // -- Zero index is not used, function indices should be from 1");
					// M_output_all_function_names adds the entries of the array begun on the line
					// above, and the next line closes it.
					THIS.Do.M_output_all_function_names();
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add("};");
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add("");
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8)+"public static bool Is_TEST_stage()");
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8)+"{");
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(12)+"return "+C_String_functions.M_Lower(
						global::AL4.AL4_system.Str(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_TEST_value))+";");
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8)+"}");
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add("");
					// also sets F_Localize_1st_item of each class, used when the classes are generated
					THIS.Do.M_add_localize_data();
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add("");
					// Without $ICON the project still declares App_icon, as an empty array, so
					// App_icon is declared either way.
					if(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Defined_name.Contains("$ICON")) {
						THIS.Do.M_add_app_icon();
					} else {
						((C_Generator)THIS.hard_link.Obj.write).F_o.Add(C_Generator.M_sp(8)+"public static byte[] App_icon = new byte[0];");
					} // if
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add("}");
					((C_Generator)THIS.hard_link.Obj.write).F_o.Add("}");
					// The file is written into the destination folder, which gets a trailing slash
					// first.
					global::AL4.AL4_object.Object_assign_hard(ref X_T,C_Text_file.New().Obj);
					((C_Text_file)X_T.Obj.write).F_Path=C_String_functions.M_Trailing_slash(((C_Compiler)((C_Generator
						)THIS.hard_link.Obj).F_Comp.Obj).F_Destination)+C_File_path.M_Extract_file_name(X_Exe)+"_project.cs";
					if(((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).F_Verbose) {
						global::AL4.AL4_system.Write(global::AL4.AL4_system.Localize_str[10+C_Generator.First_localize_item]
							+": "+((C_Text_file)X_T.Obj).F_Path+" ("+global::AL4.AL4_system.Str(((C_Generator)THIS.hard_link.Obj
							).F_o.Count)+")"+"\r"+"\n");
					} // if
					// A failed save is reported as an error, and F_o is still cleared afterwards
					// so that class generation starts with an empty buffer.
					if(!((C_Text_file)X_T.Obj).Do.M_Save(((C_Generator)THIS.hard_link.Obj).F_o)) {
						((C_Compiler)((C_Generator)THIS.hard_link.Obj).F_Comp.Obj).Do.M_Error(
							global::AL4.AL4_system.Localize_str[14+C_Generator.First_localize_item]+" "+((C_Text_file)X_T.Obj).F_Path);
					} // if
					((C_Generator)THIS.hard_link.Obj).F_o.Clear();
				} finally {

					// Releases THIS and the local links and empties the three temporary lists,
					// even when an error is thrown during generation.
					THIS.hard_link.Ref_dec_hard();
					X_Rtti.Clear();
					X_Opt.Clear();
					X_Attr.Clear();
					X_C.Ref_dec_hard();
					X_T.Ref_dec_hard();
				} // try
			} // M_generate_project
		}
}
