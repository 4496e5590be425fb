/*
 * Instance methods of a file stream, which turn the object's handle, mode and closed flag into
 * calls on C_File_stream's static native helpers. Each public method uses one guard: it throws
 * TooDeepRecursionException when AL4_system.Recursion_counter already exceeds Max_recursion_deep,
 * then increments the counter and runs the body. A caught TooDeepRecursionException is reported
 * through Any_exception and rethrown unless this is the outermost call, and finally decrements the
 * counter. Once M_Close sets F_is_closed_stream, reads, writes and seeks skip the native stream.
 * DESTRUCT closes the stream and then frees the handle slot.
 */
using System;

namespace AL4_project
{
    public class Methods_C_File_stream : Methods_C_Stream
    {
        public C_File_stream THIS
        {
            get { return (C_File_stream)This_obj; }
        }

        public Methods_C_File_stream(C_File_stream obj_this)
        {
            This_obj = obj_this;
        }

        public Methods_C_File_stream()
        {
        }

        /// <summary>
        /// Closes first so the BufferedStream is closed before M_destroy_file_stream drops it from
        /// its slot, then zeroes F_Handle so later calls see no stream. base.DESTRUCT runs even if
        /// these steps throw.
        /// </summary>
        public override void DESTRUCT()
        {
            try
            {
                THIS.Do.M_Close();
                C_File_stream.M_destroy_file_stream(((C_File_stream)THIS.hard_link.Obj).F_Handle);
                ((C_File_stream)THIS.hard_link.Obj.write).F_Handle = 0;
            }
            finally
            {
                base.DESTRUCT();
            }
        }

        /// <summary>
        /// The depth check comes before the increment, so its throw needs no matching decrement.
        /// Returns 0 while the closed flag is set; C_File_stream.M_get_Size lists the other zero
        /// cases.
        /// </summary>
        public override double M_Size()
        {
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
            double Result = 0;
            try
            {
                Result = C_File_stream.M_get_Size(((C_File_stream)THIS.hard_link.Obj).F_Handle, ((C_File_stream)THIS.hard_link.Obj).F_is_closed_stream);
                return Result;
            }
            catch (AL4.TooDeepRecursionException e)
            {
                AL4.AL4_system.Any_exception(e);
                // A Recursion_counter above 1 means an outer guarded call is still active, so the
                // exception is passed up to it; the outermost call returns the default instead.
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return 0;
            }
            finally
            {
                AL4.AL4_system.Recursion_counter--;
            }
        }

        public override double M_Position()
        {
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
            double Result = 0;
            try
            {
                Result = C_File_stream.M_get_Position(((C_File_stream)THIS.hard_link.Obj).F_Handle, ((C_File_stream)THIS.hard_link.Obj).F_is_closed_stream);
                return Result;
            }
            catch (AL4.TooDeepRecursionException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return 0;
            }
            finally
            {
                AL4.AL4_system.Recursion_counter--;
            }
        }

        /// <summary>
        /// Runs the base M_Set_pos first, then moves the native position only while the stream is
        /// open, passing the value and disposition through unchanged.
        /// </summary>
        public override void M_Set_pos(double X_New, byte X_Disp)
        {
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
            try
            {
                try
                {
                    base.M_Set_pos(X_New, X_Disp);
                    if (!((C_File_stream)THIS.hard_link.Obj).F_is_closed_stream)
                    {
                        C_File_stream.M_do_Set_pos(((C_File_stream)THIS.hard_link.Obj).F_Handle, X_New, X_Disp);
                    }
                }
                catch (AL4.TooDeepRecursionException e)
                {
                    AL4.AL4_system.Any_exception(e);
                    if (AL4.AL4_system.Recursion_counter > 1)
                    {
                        throw;
                    }
                }
            }
            finally
            {
                AL4.AL4_system.Recursion_counter--;
            }
        }

        public override bool M_Ended()
        {
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
            bool Result = false;
            try
            {
                // && binds tighter than ||, so only the size-equals-position test (made with
                // M_Almost_eq) needs an empty F_line_buf. Example: handle 0, a closed stream or a
                // true base.M_Ended ends the stream regardless of the buffer, while size 100 and
                // position 100 end it only when F_line_buf is empty.
                Result = ((C_File_stream)THIS.hard_link.Obj).F_Handle == 0 || THIS.Do.M_Closed() || base.M_Ended() || C_Mathematics.M_Almost_eq(THIS.Do.M_Size(), THIS.Do.M_Position()) && "".Equals(((C_File_stream)THIS.hard_link.Obj).F_line_buf);
                return Result;
            }
            catch (AL4.TooDeepRecursionException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return false;
            }
            finally
            {
                AL4.AL4_system.Recursion_counter--;
            }
        }

        /// <summary>
        /// The native close runs only while the flag is clear, so a second call skips it, though
        /// the flag is set again either way.
        /// </summary>
        public override void M_Close()
        {
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
            try
            {
                try
                {
                    if (!((C_File_stream)THIS.hard_link.Obj).F_is_closed_stream)
                    {
                        C_File_stream.M_do_Close(((C_File_stream)THIS.hard_link.Obj).F_Handle);
                    }
                    ((C_Stream)THIS.hard_link.Obj.write).F_is_closed_stream = true;
                }
                catch (AL4.TooDeepRecursionException e)
                {
                    AL4.AL4_system.Any_exception(e);
                    if (AL4.AL4_system.Recursion_counter > 1)
                    {
                        throw;
                    }
                }
            }
            finally
            {
                AL4.AL4_system.Recursion_counter--;
            }
        }

        public override bool M_Closed()
        {
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
            bool Result = false;
            try
            {
                // Closed when the base reports it or when M_Position is negative.
                Result = base.M_Closed() || THIS.Do.M_Position() < 0;
                return Result;
            }
            catch (AL4.TooDeepRecursionException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return false;
            }
            finally
            {
                AL4.AL4_system.Recursion_counter--;
            }
        }

        /// <summary>
        /// Fills X_Dest with up to X_Count bytes from the current position and shrinks it to the
        /// number read. It returns false without reading when X_Count is 0, the handle is 0, the
        /// mode is 1 (write only) or the stream is closed. Otherwise it returns true only if at
        /// least one byte was read.
        /// </summary>
        public override  bool M_Load_bytes(AL4.ArrayByte X_Dest,int X_Count)


        {
              System.Collections.Generic.List<AL4.ArrayAny > _ = AL4.ArrayAny.allocate_list_temps();

            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
                        bool Result=false;

                    int _F_Read_bytes=0;
            int _i=0;
                        // Takes an extra hard reference for the length of the call; the finally
                        // block releases it with Ref_dec_hard, together with the temp lists from
                        // allocate_list_temps.
                        THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
            try
            {
                if (X_Count==0 || ( ((C_File_stream)THIS.hard_link.Obj).F_Handle)==0 || ( ((C_File_stream)THIS.hard_link.Obj).F_Mode)==1 || THIS.Do.M_Closed())
                {
                    
                     return Result;
                    
                }

                C_System_functions.M_Allocate_bytes(X_Dest,X_Count);
                // Reads through a FixAByte view over indices 0 to Count - 1 of X_Dest, so at most
                // X_Dest.Count bytes are read.
                _F_Read_bytes=THIS.Do.M_Read_bytes(AL4.FixAByte.new_FixAByte(_,(AL4.ArrayByte )(AL4.DynAByte) X_Dest,0,X_Dest.Count - 1));
                int _i_end1, _i_step1;
                // Deletes unfilled elements from the end down to the read count. Example: X_Count
                // 10 with 4 bytes read gives _i_end1 9 and _i_step1 3, so indices 9 to 4 are
                // deleted and 4 remain; 0 bytes read deletes all 10. M_minimum_index keeps a
                // negative count from pushing the loop to negative indices.
                if (_F_Read_bytes<X_Dest.Count)
                {
                    
                    _i_end1=X_Dest.Count - 1;
                    _i_step1=C_File_stream.M_minimum_index(_F_Read_bytes); _i_step1--;
                    _i=_i_end1;
                    for (; _i > _i_step1; _i--)
                    {
                        if ((--AL4.AL4_system.global_activity_counter) < 0)
                        {
                            AL4.AL4_system.check_long_operation();
                        }
                        X_Dest.Delete(_i);
                    }
                    
                 }

                Result=_F_Read_bytes>0;
                return Result;
            


            }
            catch (AL4.TooDeepRecursionException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return false;
            }
            finally
            {
                THIS.hard_link.Ref_dec_hard();
                AL4.AL4_system.Recursion_counter--;
                AL4.ArrayAny.release_temp_lists(_);
            }
        }

        /// <summary>
        /// Returns 0 without reading while the closed flag is set; otherwise
        /// C_File_stream.M_do_Read_bytes fills X_Dest from its start.
        /// </summary>
        public override  int M_Read_bytes(AL4.ArrayByte X_Dest)


        {
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
                        int Result=0;

                    try
            {
                if (!((C_File_stream)THIS.hard_link.Obj).F_is_closed_stream)
                {
                    
                    Result=C_File_stream.M_do_Read_bytes(((C_File_stream)THIS.hard_link.Obj).F_Handle,X_Dest);
                    
                 }

                return Result;
            


            }
            catch (AL4.TooDeepRecursionException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return 0;
            }
            finally
            {
                AL4.AL4_system.Recursion_counter--;
            }
        }

        /// <summary>
        /// Returns 0 without writing while closed; otherwise it writes all of X_Source and returns
        /// how far the position moved.
        /// </summary>
        public override  int M_Save_bytes(AL4.ArrayByte X_Source)


        {
            if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep)
            {
                throw new AL4.TooDeepRecursionException();
            }
            AL4.AL4_system.Recursion_counter++;
                        int Result=0;

                    try
            {
                if (!((C_File_stream)THIS.hard_link.Obj).F_is_closed_stream)
                {
                    
                    Result=C_File_stream.M_do_Write_bytes(((C_File_stream)THIS.hard_link.Obj).F_Handle,X_Source);
                    
                 }

                return Result;
            


            }
            catch (AL4.TooDeepRecursionException e)
            {
                AL4.AL4_system.Any_exception(e);
                if (AL4.AL4_system.Recursion_counter > 1)
                {
                    throw;
                }
                return 0;
            }
            finally
            {
                AL4.AL4_system.Recursion_counter--;
            }
        }
    }
}
