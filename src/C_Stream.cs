/*
 * Holds the state shared by streams: a closed flag, an encoding byte, an auto-detect flag, and a
 * line buffer with its size. It uses the same creation pattern as C_File_stream, with New,
 * New_nofields and init_class_C_Stream building normal, bare and None/Dummy instances. Its
 * instance methods are in Methods_C_Stream, reached through Do. Two static helpers format data for
 * display: M_output_buffer prints a byte array as hex literals, and M_as_bc spells out a string
 * character by character.
 */
using System;

namespace AL4_project
{
    public class C_Stream : AL4.AL4_object
    {
        public static int First_localize_item = 0;
        public static C_Stream NoneObj_C_Stream;
        public static C_Stream DummyObj_C_Stream;

        /// <summary>
        /// Labels for the X_Disp values 0, 1 and 2 passed to M_Set_pos. C_File_stream.M_do_Set_pos
        /// treats them as offsets from the start, from the current position and from the end.
        /// </summary>
        public static string[] Names_E_disp =
        {
            "'BEGINNING'", "'CURRENT'", "'ENDING'"
        };



        /// <summary>
        /// Set by Methods_C_File_stream.M_Close. While it is true, the file methods skip the native
        /// stream.
        /// </summary>
        public bool F_is_closed_stream;
        public byte F_Encoding;
        public bool F_Disable_auto_detect;
        /// <summary>
        /// Do_init_fields sets it to 4096; New_nofields leaves it at 0.
        /// </summary>
        public int F_size_line_buf;
        public static AL4.FixAStr DATA = new AL4.FixAStr(new string[] { "" });

        public C_Stream Write
        {
            get 
            {
                return (C_Stream)write;
            }
            set
            {
                write = value;
            }
        }

        public static AL4.Ref_obj New()
        {
            C_Stream Result = new C_Stream();
            Result.hard_link = new AL4.Ref_obj(Result, 0);
            Result.weak_link = new AL4.Ref_obj(Result, 1);
            Result.Write = Result;
            Do_init_fields(Result);
            return Result.hard_link;
        }

        /// <summary>
        /// Gives a fresh stream an open state, encoding 0, an empty line buffer and a buffer size
        /// of 4096; C_File_stream.Do_init_fields repeats these same assignments.
        /// </summary>
        public static void Do_init_fields(C_Stream Result)
        {
            Result.F_is_closed_stream = false;
            Result.F_Encoding = 0;
            Result.F_Disable_auto_detect = false;
             Result.F_line_buf="";
                         Result.F_size_line_buf = 4096;
        }

        public static AL4.Ref_obj New_nofields()
        {
            C_Stream Result = new C_Stream();
            Result.hard_link = new AL4.Ref_obj(Result, 2);
            Result.weak_link = new AL4.Ref_obj(Result, 1);
            Result.Write = Result;
            return Result.hard_link;
        }

        public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
        {
            AL4.Ref_obj Result = New();
            ((AL4.AL4_object)Result.Obj).Owned_by(owner);
            return Result;
        }

        /// <summary>
        /// Run before NoneObj_C_Stream is used. The None object gets a hard-link count of -1 and
        /// the NONE flag, and its write reference is the Dummy object. Both objects use
        /// Noneclass_C_Stream methods.
        /// </summary>
        public static void init_class_C_Stream()
        {
            NoneObj_C_Stream = (C_Stream)New_nofields().Obj;
            NoneObj_C_Stream.hard_link.Count = -1;
            ((C_Stream)NoneObj_C_Stream).Is_NONE_object = true;
            DummyObj_C_Stream = (C_Stream)New_nofields().Obj;
            ((C_Stream)NoneObj_C_Stream).write = DummyObj_C_Stream;
            NoneObj_C_Stream.DO = new Noneclass_C_Stream(NoneObj_C_Stream);

            DummyObj_C_Stream.DO = new Noneclass_C_Stream(DummyObj_C_Stream);

        }

        /// <summary>
        /// Returns null, ending the chain that C_File_stream.NONE_base_obj starts with this class's
        /// None object.
        /// </summary>
        public override AL4.AL4_object NONE_base_obj()
        {
            return null;
        }

        public override AL4.Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_Stream.hard_link;
        }

        public Methods_C_Stream Do {
            get { return (Methods_C_Stream)DO; }
        }
        /// <summary>
        /// Buffered line text. In Methods_C_File_stream.M_Ended, the size-equals-position test
        /// counts only while this is empty.
        /// </summary>
        public string F_line_buf="";

        public C_Stream()
        {
            DO=new Methods_C_Stream((C_Stream)this);
        }





        /// <summary>
        /// Writes each byte as 0x followed by M_Hex with width 2, separated by a comma and a space,
        /// with nothing after the last byte. The loop bound is Count - 2 + 1, which is Count - 1,
        /// so for Count 3 the loop prints indices 0 and 1 and the final Write prints index 2. The
        /// buffer must hold at least one byte. Each iteration decrements global_activity_counter
        /// and calls check_long_operation once it drops below zero.
        /// </summary>
        public static  void M_output_buffer(AL4.ArrayByte X_Buffer)


            {
                        int _i1=0;
             int _i_end =  0;
                                    
                   _i_end=X_Buffer.Count - 2;
                _i_end++;
            for (_i1=0; _i1 < _i_end; _i1++)
            {
                if ((--AL4.AL4_system.global_activity_counter) < 0)
                {
                    AL4.AL4_system.check_long_operation();
                }
                AL4.AL4_system.Write("0x" + C_String_functions.M_Hex(X_Buffer.get_byte(_i1),2) + ", ");
            }
            AL4.AL4_system.Write("0x" + C_String_functions.M_Hex(X_Buffer.get_byte(X_Buffer.Count - 1),2));
            }



        /// <summary>
        /// For each character it appends the code in brackets (M_Hex of M_Ord, width 2), then a
        /// label for special characters or the character itself. The loop step adds a space after
        /// each entry, and M_Trim removes the trailing one. A tab therefore appears as its
        /// bracketed code followed by 'TAB'.
        /// </summary>
        public static  string M_as_bc(string X_S)


        {
            string SB="";

                    try
            {
                int _X=0;
            
                _X=0;
int _i1_end=X_S.Length - 1;_i1_end++;
                for (int _i1=_X; _i1 < _i1_end; SB += " ", _i1++)
                {
                    if ((--AL4.AL4_system.global_activity_counter) < 0)
                    {
                        AL4.AL4_system.check_long_operation();
                    }

                    SB=SB + "[" + C_String_functions.M_Hex(C_String_functions.M_Ord(AL4.AL4_system.Single_symbol(X_S,_i1)),2) + "]";


                    int x13=-1;

                    // Appending \0 makes an empty symbol select the '\0' case. Each case rechecks
                    // the whole symbol, so only a single matching character gets a label. Form
                    // feed and vertical tab set no label, so like other characters they are
                    // appended as they are.
                    switch((AL4.AL4_system.Single_symbol(X_S,_i1) + "\0")[0])
                    {
                        case '\r':
                         
                            if (AL4.AL4_system.Single_symbol(X_S,_i1) == "\r")
                            {
                                x13=0;
                             }
                            break;
                        case '\n':
                         
                            if (AL4.AL4_system.Single_symbol(X_S,_i1) == "\n")
                            {
                                x13=1;
                             }
                            break;
                        case '\b':
                         
                            if (AL4.AL4_system.Single_symbol(X_S,_i1) == "\b")
                            {
                                x13=2;
                             }
                            break;
                        case '\t':
                         
                            if (AL4.AL4_system.Single_symbol(X_S,_i1) == "\t")
                            {
                                x13=3;
                             }
                            break;
                        case ' ':
                         
                            if (AL4.AL4_system.Single_symbol(X_S,_i1) == " ")
                            {
                                x13=4;
                             }
                            break;
                        case '\0':
                         
                            if (AL4.AL4_system.Single_symbol(X_S,_i1) == "\0" || AL4.AL4_system.Single_symbol(X_S,_i1) == "")
                            {
                                x13=5;
                             }
                            break;
                        case '\f':
                         
                            break;
                        case '\u000B':
                         
                            break;
                        default:
                         
                            
                                break;
                        
                     }

                                    // x13 values 0 to 5 pick the labels CR, LF, BK, TAB, SP and
                                    // 00; -1 appends the character itself.
                                    switch(x13)
                    {
                        case 0:SB += "\'CR\'";
                            break;
                        case 1:SB += "\'LF\'";
                            break;
                        case 2:SB += "\'BK\'";
                            break;
                        case 3:SB += "\'TAB\'";
                            break;
                        case 4:SB += "\'SP\'";
                            break;
                        case 5:SB += "\'00\'";
                            break;
                        default:SB += AL4.AL4_system.Single_symbol(X_S,_i1)
;
                        break;
                    }
                }
                SB=C_String_functions.M_Trim(SB);
                return SB;
            
			}
            catch (OutOfMemoryException e)
            {
                // The error is reported, then rethrown while Recursion_counter shows a nested
                // call; at top level an empty string is returned.
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return "";
            }
        }
    }
}
