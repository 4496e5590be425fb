/*
 * Implements a growable in-memory byte stream on top of the C_Stream base: a DynAByte buffer holds
 * the bytes, and two integers track the logical size and the read/write cursor, which stays apart
 * from the buffer's own length (the capacity). Each object is created through the static New
 * factories, which link it to a Methods_C_Memory_stream instance; callers reach behaviour through
 * Do, and a NONE object's methods are replaced by no-op overrides. Methods read state through
 * hard_link.Obj and write through hard_link.Obj.write, so writes aimed at a NONE object land on
 * its dummy. Most overrides share one recursion-depth guard and poll a global activity counter
 * inside byte loops. The same object/methods/NONE pattern is then repeated, without any data
 * fields, for C_NATIVE_Configuration and the methods side of C_NATIVE_Console.
 */
using System;
using AL4;

namespace AL4_project
{
    #pragma warning disable 1591
    /// <summary>
    /// Methods half of the memory stream. It holds no data of its own; every call works on the
    /// C_Memory_stream bound through This_obj, so one instance per stream object is created in that
    /// object's constructor.
    /// </summary>
    public class Methods_C_Memory_stream: Methods_C_Stream
    {
        /// <summary>
        /// Typed view of This_obj; the cast fails unless the bound object is a C_Memory_stream or a
        /// subclass.
        /// </summary>
        public C_Memory_stream THIS
        {
            get
            {
                return (C_Memory_stream) This_obj;
            }
        }

        /// <summary>
        /// Binds these methods to their stream object; C_Memory_stream's constructor passes itself
        /// here.
        /// </summary>
        public Methods_C_Memory_stream(C_Memory_stream obj_this)
        {
            This_obj = obj_this;
        }
        
        /// <summary>
        /// Leaves This_obj unset, so THIS cannot be used until something assigns it.
        /// </summary>
        public Methods_C_Memory_stream()
        {
        }

        /// <summary>
        /// Returns the logical size, meaning the number of bytes written or allocated. This is not
        /// the buffer length that M_Capacity reports.
        /// </summary>
        public override double M_Size()
        {
            // Shared guard: the depth check throws before the counter is raised and outside the
            // try, so the exception reaches the caller's catch rather than this one, and the
            // finally below only undoes an increment that really happened.
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            
            double result = 0;
            try
            {
              result = (double)( ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_size );
              return result;
            }
            catch (TooDeepRecursionException ex)
            {
              AL4_system.Any_exception(ex);
              // A nested call (counter above 1) rethrows so the overflow unwinds to the outermost
              // guarded call. Only that outermost call swallows it after Any_exception and returns
              // the default value.
              if (AL4_system.Recursion_counter > 1) throw;
              return 0;
            }
            finally {AL4_system.Recursion_counter--;}
        }

        /// <summary>
        /// Returns the cursor used by every read and write below, counted in bytes from the start
        /// of the buffer.
        /// </summary>
        public override double M_Position()
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            
            double result = 0;
            try
            {
              result = (double)( ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position );
              return result;
            }
            catch (TooDeepRecursionException ex)
            {
              AL4_system.Any_exception(ex);
              if (AL4_system.Recursion_counter > 1) throw;
              return 0;
            }
            finally {AL4_system.Recursion_counter--;}
        }

        /// <summary>
        /// Moves the cursor. X_Disp 0 means absolute, 1 means relative to the cursor and 2 means
        /// relative to the size; the result is then clamped to 0..size. Example with size 10 and
        /// cursor 4: (3,1) gives 7, (-2,2) gives 8, (20,0) gives 10.
        /// </summary>
        public override void M_Set_pos(double X_New, byte X_Disp)
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            
            try
            {
              // An X_Disp outside 0..2 matches no case, so the cursor keeps its value and is only
              // run through the clamp below.
              switch (X_Disp)
              {
                case 0:
                  
                  {
                      ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_position = AL4_system.RealAsInt(X_New);
                  }
                  
                  break;
                case 1:
                  
                  {
                      ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_position = ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position + AL4_system.RealAsInt(X_New);
                  }
                  
                  break;
                // For the size-relative case the offset is added to the size as a double before
                // RealAsInt turns the sum into an int.
                case 2:
                  
                  {
                      ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_position = AL4_system.RealAsInt( ((THIS).Do.M_Size()) + X_New);
                  }
                  
                  break;
              }
              // A negative result is set to 0 and the method returns at once, so base.M_Set_pos is
              // skipped in that case only.
              if (((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position < 0)
              {
                  ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_position = 0;
                return;
              }
              else if (((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position >= ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_size)
              {
                  ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_position = ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_size;
              }
              // The base implementation receives the caller's original arguments, not the clamped
              // cursor.
              base.M_Set_pos(X_New, X_Disp);
            }
            catch (TooDeepRecursionException ex)
            {
              AL4_system.Any_exception(ex);
              if (AL4_system.Recursion_counter > 1) throw;
              return;
            }
            finally {AL4_system.Recursion_counter--;}
        }

        /// <summary>
        /// Capacity is the buffer's element count. It can exceed the size after M_Set_capacity,
        /// M_Make_empty or a growing write, and no recursion guard is used here.
        /// </summary>
        public virtual int M_Capacity()
        {
            int result = 0;
            result =  (int)( ((C_Memory_stream)((THIS).hard_link.Obj)).F_Memory.Count );
            return result;
        }

        /// <summary>
        /// Only grows the buffer, and only when X_Value exceeds the current capacity; a smaller
        /// value does nothing. Size and cursor are untouched.
        /// </summary>
        public virtual void M_Set_capacity(int X_Value)
        {
            if (X_Value > ((THIS).Do.M_Capacity()))
            {
                C_System_functions.M_Allocate_bytes(((C_Memory_stream)((THIS).hard_link.Obj)).F_Memory, X_Value);
            }
        }

        /// <summary>
        /// Makes X_Value bytes part of the stream by allocating the buffer and setting the size to
        /// X_Value, while leaving the cursor as it is. A value equal to the current size still
        /// reallocates.
        /// </summary>
        public virtual void M_Allocate(int X_Value)
        {
            // Never shrinks: a request below the current size returns without touching anything.
            if (X_Value < ((THIS).Do.M_Size()))
            {
              return;
            }
            ((C_Memory_stream)((THIS).hard_link.Obj)).F_Memory.Allocate(X_Value);
            ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_size = X_Value;
        }

        /// <summary>
        /// Releases the buffer contents and resets size and cursor to 0. M_Closed still reports
        /// false afterwards, so the stream can keep being written.
        /// </summary>
        public override void M_Close()
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            
            try
            {
              ((C_Memory_stream)((THIS).hard_link.Obj)).F_Memory.Clear();
              ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_size = 0;
              ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_position = 0;
            }
            catch (TooDeepRecursionException ex)
            {
              AL4_system.Any_exception(ex);
              if (AL4_system.Recursion_counter > 1) throw;
              return;
            }
            finally {AL4_system.Recursion_counter--;}
        }

        /// <summary>
        /// Resets size and cursor but, unlike M_Close, keeps the buffer, so its capacity is reused
        /// by later writes.
        /// </summary>
        public virtual void M_Make_empty()
        {
            ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_size = 0;
            ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_position = 0;
        }

        /// <summary>
        /// Always reports false; a memory stream is never seen as closed.
        /// </summary>
        public override bool M_Closed()
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            
            bool result = false;
            try
            {
              result = false;
              return result;
            }
            catch (TooDeepRecursionException ex)
            {
              AL4_system.Any_exception(ex);
              if (AL4_system.Recursion_counter > 1) throw;
              return false;
            }
            finally {AL4_system.Recursion_counter--;}
        }

        /// <summary>
        /// Fills X_Dest with up to X_Count bytes from the cursor and returns true only when exactly
        /// X_Count bytes were read. Example: size 10, cursor 8, X_Count 5 gives count 2; two bytes
        /// are read and the result is false.
        /// </summary>
        public override bool M_Load_bytes(ArrayByte X_Dest, int X_Count)
        {
            // The temp list collects the FixAByte view made below and is released in finally.
            System.Collections.Generic.List<ArrayAny> local_temps = ArrayAny.allocate_list_temps();if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            
            bool result = false;
            int count = 0;
            try
            {
              count = X_Count;
              // Limits the request to the bytes left between cursor and size; with an exact fit
              // (cursor + X_Count == size) the count is unchanged.
              if ((((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position + X_Count) >= ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_size)
              {
                  count = (int)( ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_size - ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position );
              }
              // X_Dest is emptied when there is nothing to read or when it is longer than count,
              // before M_Allocate_bytes is asked for count bytes.
              if (count <= 0 || X_Dest.Count > count)
              {
                X_Dest.Clear();
              }
              C_System_functions.M_Allocate_bytes(X_Dest, count);
              // The read goes through a FixAByte view spanning all of X_Dest, so M_Read_bytes
              // copies as many bytes as X_Dest holds, limited by what remains.
              result = THIS.Do.M_Read_bytes(FixAByte.new_FixAByte(local_temps, (ArrayByte)(DynAByte)X_Dest, 0,  X_Dest.Count - 1)) == X_Count;
              return result;
            }
            catch (TooDeepRecursionException ex)
            {
              AL4_system.Any_exception(ex);
              if (AL4_system.Recursion_counter > 1) throw;
              return false;
            }
            finally {AL4_system.Recursion_counter--; ArrayAny.release_temp_lists(local_temps);}
        }

        /// <summary>
        /// Copies bytes from the cursor into X_Dest, at most X_Dest.Count and at most size minus
        /// cursor, advancing the cursor once per byte. Example: size 10, cursor 7, X_Dest.Count 5
        /// copies bytes 7..9 into X_Dest[0..2], leaves X_Dest[3..4] unchanged, returns 3 and leaves
        /// the cursor at 10.
        /// </summary>
        public override int M_Read_bytes(ArrayByte X_Dest)
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            
            int count = 0;
            int i = 0;
            try
            {
              count = X_Dest.Count;
              if (count > (((C_Memory_stream)((THIS).hard_link.Obj)).F_current_size - ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position))
              {
                  count = (int)( ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_size - ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position );
              }
              if ((i = 0) <= ( (count - 1) ))
                  do {
                    // Each byte lowers the global activity counter; when it drops below zero,
                    // check_long_operation runs.
                    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    X_Dest.set_byte( i, ((C_Memory_stream)((THIS).hard_link.Obj)).F_Memory.get_byte(((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position) );
                    ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_position = ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position + 1;
                  }
                  while (++i <= (count - 1));
              // The return value is the clamped count, which can be below X_Dest.Count at the end
              // of the data.
              return count;
            }
            catch (TooDeepRecursionException ex)
            {
              AL4_system.Any_exception(ex);
              if (AL4_system.Recursion_counter > 1) throw;
              return 0;
            }
            finally {AL4_system.Recursion_counter--;}
        }

        /// <summary>
        /// Reads one byte at the cursor and advances it by one. Unlike M_Read_bytes there is no
        /// comparison with F_current_size here, so behaviour past the end rests on
        /// F_Memory.get_byte.
        /// </summary>
        public override byte M_Read_byte()
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            
            byte result = 0;
            try
            {
                result = ((C_Memory_stream)((THIS).hard_link.Obj)).F_Memory.get_byte(((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position);
                ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_position = ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position + 1;
              return result;
            }
            catch (TooDeepRecursionException ex)
            {
              AL4_system.Any_exception(ex);
              if (AL4_system.Recursion_counter > 1) throw;
              return 0;
            }
            finally {AL4_system.Recursion_counter--;}
        }

        /// <summary>
        /// Writes all of X_Source at the cursor, overwriting or extending, and returns the count
        /// written, which is always X_Source.Count. Example: size 4, cursor 2 and 5 source bytes
        /// grow the buffer to 7, fill indices 2..6 and leave both cursor and size at 7.
        /// </summary>
        public override int M_Save_bytes(ArrayByte X_Source)
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            
            int i = 0;
            int written = 0;
            try
            {
              // The buffer is grown to cursor + source length before the loop, so every set_byte
              // index below is inside it.
              if ((((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position + X_Source.Count) > ((C_Memory_stream)((THIS).hard_link.Obj)).F_Memory.Count)
              {
                  C_System_functions.M_Allocate_bytes(((C_Memory_stream)((THIS).hard_link.Obj)).F_Memory, ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position + X_Source.Count);
              }
              if ((i = 0) <= ( ( X_Source.Count - 1) ))
                  do {
                    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    ((C_Memory_stream)THIS.hard_link.Obj.write).F_Memory.set_byte(((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position, X_Source.get_byte(i));
                    ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_position = ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position + 1;
                    written = written + 1;
                  }
                  while (++i <= ( (X_Source.Count - 1) ));
              // The size only grows: writing inside existing data leaves it unchanged.
              if (((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position > ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_size)
              {
                  ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_size = ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position;
              }
              // For an empty source the loop is skipped and 0 is returned.
              return written;
            }
            catch (TooDeepRecursionException ex)
            {
              AL4_system.Any_exception(ex);
              if (AL4_system.Recursion_counter > 1) throw;
              return 0;
            }
            finally {AL4_system.Recursion_counter--;}
        }

        /// <summary>
        /// Writes one byte at the cursor and advances it.
        /// </summary>
        public override void M_Write_byte(byte X_B)
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            
            DynAByte B1 = new DynAByte();
            FixAByte FA = new FixAByte(0);
            try
            {
              // In the usual case, with the cursor at or before the end, the byte is wrapped in a
              // one-element array with a 0..0 view and written through M_Save_bytes, which grows
              // the buffer and the size.
              if (((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position <= ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_size)
              {
                  B1.Add(X_B);
                  FA.Dispose();FA = new FixAByte((ArrayByte)B1, 0, 0);
                  THIS.Do.M_Save_bytes(FA);
              }
              else 
              {
                  // With the cursor past the size, the size becomes cursor + 1 and the byte is
                  // stored directly, without the growth step M_Save_bytes performs.
                  if (((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position > ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_size)
                  {
                      ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_size = ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position + 1;
                  }
                  ((C_Memory_stream)THIS.hard_link.Obj.write).F_Memory.set_byte(((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position, X_B);
                  ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_position = ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position + 1;
              }
            }
            catch (System.OutOfMemoryException ex)
            {
              // An out-of-memory failure gets the same treatment as too-deep recursion: reported,
              // rethrown when nested, otherwise swallowed.
              AL4_system.Any_exception(ex);
              if (AL4_system.Recursion_counter > 1) throw;
              return;
            }
            catch (TooDeepRecursionException ex)
            {
              AL4_system.Any_exception(ex);
              if (AL4_system.Recursion_counter > 1) throw;
              return;
            }
            finally {AL4_system.Recursion_counter--; B1.Clear(); FA.Clear();}
        }

        /// <summary>
        /// Copies up to X_Len bytes from another stream straight into this buffer at the cursor,
        /// then advances the cursor by the number the source reports read. The size grows if the
        /// cursor passes it.
        /// </summary>
        public override void M_Copy_part_of_stream(Ref_obj X_Source, double X_Len)
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            
            int read = 0;
            FixAByte FA = new FixAByte(0);
            try
            {
              // A length that is infinite, NaN or below 1 does nothing.
              if (C_Mathematics.M_Is_INF(X_Len) || C_Mathematics.M_Is_NAN(X_Len) || X_Len < 1)
              {
                return;
              }
              // The buffer is grown to cursor + length first, so the view created next lies inside
              // it.
              if ((((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position + AL4_system.RealAsInt(X_Len)) > ((C_Memory_stream)((THIS).hard_link.Obj)).F_Memory.Count)
              {
                  C_System_functions.M_Allocate_bytes(((C_Memory_stream)((THIS).hard_link.Obj)).F_Memory, ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position + AL4_system.RealAsInt(X_Len));
              }
              // The view covers buffer indices cursor..cursor+len-1. The source writes into this
              // buffer through it, so no intermediate array is used.
              FA.Dispose();FA = new FixAByte((ArrayByte)((C_Memory_stream)((THIS).hard_link.Obj)).F_Memory, ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position, ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position + AL4_system.RealAsInt(X_Len) - 1);
              // The source is reached through its own Do, so any C_Stream subclass can be copied
              // from.
              read = ((C_Stream)((X_Source).Obj)).Do.M_Read_bytes(FA);
              ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_position = ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position + read;
              // The size grows only when the copy ran past the old end. Bytes the source did not
              // fill stay outside the size unless the size already covered them.
              if (((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position > ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_size)
              {
                  ((C_Memory_stream)THIS.hard_link.Obj.write).F_current_size = ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_position;
              }
            }
            catch (TooDeepRecursionException ex)
            {
              AL4_system.Any_exception(ex);
              if (AL4_system.Recursion_counter > 1) throw;
              return;
            }
            finally {AL4_system.Recursion_counter--; FA.Clear();}
        }

        /// <summary>
        /// Reads one text line from the cursor, moves the cursor past its terminator and decodes
        /// the bytes without the terminator. Example with bytes "ab\r\ncd": the first call finds CR
        /// at 2 and LF at 3, sets the cursor to 4 and decodes bytes 0..1 as "ab"; the next call
        /// finds no terminator, uses size 6, decodes 4..5 as "cd" and the cursor is clamped to 6.
        /// </summary>
        public override string M_Get_line()
        {
            if (AL4_system.Recursion_counter > AL4_system.Max_recursion_deep) throw new TooDeepRecursionException();
            AL4_system.Recursion_counter++;
            
            string result = "";
            int start = 0;
            byte old_encoding = 0;
            int line_end = 0;
            int i = 0;
            bool has_cr = false;
            FixAByte B0 = new FixAByte(0);
            FixAByte B1 = new FixAByte(0);
            FixAByte B2 = new FixAByte(0);
            try
            {
              // The starting cursor is saved so the line can be cut from it and restored for the
              // delegated encodings.
              start = AL4_system.RealAsInt( ((THIS).Do.M_Position()) );
              old_encoding = ((C_Memory_stream)((THIS).hard_link.Obj)).F_Encoding;
              // Encoding detection runs only when reading from offset 0 with no encoding set yet.
              if (start == 0 && old_encoding == 0)
              {
                (THIS).Do.M_Detect_encoding();
              }
              // For encodings 4, 3, 7 and 6 the cursor is put back to start and F_Encoding is set
              // back to its value before detection. Then the base stream's line reader does the
              // work.
              if (AL4_system.ArrayContains(new byte[]{4, 3, 7, 6},  ((C_Memory_stream)((THIS).hard_link.Obj)).F_Encoding))
              {
                  (THIS).Do.M_Set_pos(start, 0);
                  ((C_Stream)THIS.hard_link.Obj.write).F_Encoding = old_encoding;
                  result = base.M_Get_line();
                return result;
              }
              // Start is read again because detection may have moved the cursor.
              start = AL4_system.RealAsInt( ((THIS).Do.M_Position()) );
              // -1 means no terminator has been found yet; the loop condition stops at the first
              // match.
              line_end = -1;
              if ((i = start) <= ( ( ((C_Memory_stream)((THIS).hard_link.Obj)).F_current_size - 1) ))
                  do {
                    if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
                    // LF ends the line at its own index. A CR ends it at the following LF when one
                    // is next, and otherwise at the CR itself, so CRLF, lone LF and lone CR are
                    // all accepted.
                    switch (((C_Memory_stream)((THIS).hard_link.Obj)).F_Memory.get_byte(i))
                    {
                      case 10:
                        line_end = i;
                        break;
                        
                      case 13:
                        if (((C_Memory_stream)((THIS).hard_link.Obj)).F_Memory.get_byte(i + 1) == 10)
                        {
                            line_end = i + 1;
                          break;
                        }
                        line_end = i;
                        break;
                        
                    }
                  }
                  while (line_end < 0 && ++i <= ( (((C_Memory_stream)((THIS).hard_link.Obj)).F_current_size - 1) ));
              // With no terminator the line runs to the end of the data, and line_end becomes the
              // size.
              if (line_end < 0)
              {
                line_end = AL4_system.RealAsInt( ((THIS).Do.M_Size()) );
              }
              // has_cr is true only when the byte before line_end is a CR, which happens in the
              // CRLF case where line_end points at the LF.
              has_cr =  ((C_Memory_stream)((THIS).hard_link.Obj)).F_Memory.get_byte(line_end - 1) == 13 ;
              // line_end is increased by Safe_rest(line_end, 1) when that value is positive.
              if (AL4_system.Safe_rest(line_end, 1) > 0)
              {
                  line_end = line_end + AL4_system.Safe_rest(line_end, 1);
              }
              (THIS).Do.M_Set_pos(line_end + 1, 0);
              // With a CRLF, line_end moves back onto the CR so the text excludes both terminator
              // bytes; the cursor was already set past the LF.
              switch (((has_cr)) ? 1 : 0)
              {
                  
                  case 1:
                    line_end = line_end - 1;
                    break;
              }
              // An empty line (terminator at start) returns "" with the cursor already past the
              // terminator.
              if (line_end <= start)
              {
                return result;
              }
              // The result is first a run of spaces as long as the line in bytes; encodings not
              // handled by a case below leave it that way.
              result = C_String_functions.M_Repeat(((string)(" ")), line_end - start);
              // From here line_end is the inclusive index of the last text byte, as the FixAByte
              // views expect.
              line_end = line_end - 1;
              // Encodings 0 and 1 decode as ASCII, 2 as UTF-8 and 5 as UTF-7, each over the same
              // start..line_end view of the buffer.
              switch (((C_Memory_stream)((THIS).hard_link.Obj)).F_Encoding)
              {
                case 0:
                case 1:
                  
                  {
                    B0.Dispose();B0 = new FixAByte((ArrayByte)((C_Memory_stream)((THIS).hard_link.Obj)).F_Memory, start, line_end);
                    result = C_String_functions.M_Bytes_to_ascii(B0);
                  }
                  
                  break;
                case 2:
                  
                  {
                    B1.Dispose();B1 = new FixAByte((ArrayByte)((C_Memory_stream)((THIS).hard_link.Obj)).F_Memory, start, line_end);
                    result = C_String_functions.M_Bytes_to_utf8(B1);
                  }
                  
                  break;
                case 5:
                  
                  {
                    B2.Dispose();B2 = new FixAByte((ArrayByte)((C_Memory_stream)((THIS).hard_link.Obj)).F_Memory, start, line_end);
                    result = C_String_functions.M_Bytes_to_utf7(B2);
                  }
                  
                  break;
                case 6:
                  break;
                case 7:
                  break;
              }
              return result;
            }
            catch (TooDeepRecursionException ex)
            {
              AL4_system.Any_exception(ex);
              if (AL4_system.Recursion_counter > 1) throw;
              return "";
            }
            finally {AL4_system.Recursion_counter--; B0.Clear(); B1.Clear(); B2.Clear();}
        }

        /// <summary>
        /// Clears the buffer and then runs the base teardown; the finally makes sure both run.
        /// </summary>
        public override void DESTRUCT()
        {
            try
            {
            }
            finally {THIS.F_Memory.Clear();
            base.DESTRUCT();}
        }

        
        #pragma warning restore 1591
        }

    #pragma warning disable 1591
    /// <summary>
    /// Data half of the memory stream. The buffer, cursor and size are public fields that
    /// Methods_C_Memory_stream reads through hard_link.Obj and writes through .write.
    /// </summary>
    public class C_Memory_stream: C_Stream
    {
        public static int First_localize_item;
        public new C_Memory_stream Write
        {
            get { return (C_Memory_stream)write; }
            set { write = value; }
        }

        /// <summary>
        /// The NONE object stands in for "no stream", and its writes are redirected to the dummy.
        /// Both are built by init_class_C_Memory_stream, which has to run before either is used,
        /// M_File_to_memory included.
        /// </summary>
        public static C_Memory_stream NoneObj_C_Memory_stream;
        public static C_Memory_stream DummyObj_C_Memory_stream;
        /// <summary>
        /// Backing buffer; its Count is the capacity and may exceed F_current_size.
        /// </summary>
        public DynAByte F_Memory;
        /// <summary>
        /// Read/write cursor. M_Set_pos clamps it to 0..F_current_size, but M_Write_byte also
        /// handles a cursor past the size.
        /// </summary>
        public int F_current_position;
        /// <summary>
        /// Logical length. It rises through writes and M_Allocate and drops to 0 only in M_Close
        /// and M_Make_empty.
        /// </summary>
        public int F_current_size;

        /// <summary>
        /// Creates a stream with hard and weak links to itself, points Write at itself so writes
        /// change the same object, initialises every field and returns the hard link.
        /// </summary>
        public static new Ref_obj New()
        {
              C_Memory_stream new_cur_obj;
              new_cur_obj = new C_Memory_stream();
              // The second Ref_obj argument is 0 here, whereas New_nofields passes 2.
              new_cur_obj.hard_link = new Ref_obj(new_cur_obj, 0);
              new_cur_obj.weak_link = new Ref_obj(new_cur_obj, 1);
              new_cur_obj.Write = new_cur_obj;
              Do_init_fields(new_cur_obj);
              return new_cur_obj.hard_link;
        }
        public static new void Do_init_fields(C_Memory_stream Result)
        {
              Result.F_is_closed_stream = false;
              Result.F_Encoding = (byte)(0);
              Result.F_Disable_auto_detect = false;
              Result.F_line_buf = "";
              Result.F_size_line_buf = (int)(4096);
              Result.F_Memory = new DynAByte();
              Result.F_current_position = (int)(0);
              Result.F_current_size = (int)(0);
        }
        /// <summary>
        /// Same linking as New but without Do_init_fields, so F_Memory stays null. Only
        /// init_class_C_Memory_stream uses it here, for the NONE and dummy objects.
        /// </summary>
        public static new Ref_obj New_nofields()
        {
              C_Memory_stream new_cur_obj;
              new_cur_obj = new C_Memory_stream();
              new_cur_obj.hard_link = new Ref_obj(new_cur_obj, 2);
              new_cur_obj.weak_link = new Ref_obj(new_cur_obj, 1);
              new_cur_obj.Write = new_cur_obj;
              return new_cur_obj.hard_link;
        }
        /// <summary>
        /// A normal New followed by registration with owner through Owned_by.
        /// </summary>
        public static new Ref_obj New_owned(Ref_obj owner)
        {
              Ref_obj result = New();
              result.Obj.Owned_by(owner);
              return result;
        }
        /// <summary>
        /// Builds the class's NONE and dummy objects and swaps their methods for the no-op
        /// Noneclass, so calls on them return zero, false or "" and change nothing.
        /// </summary>
        public static void init_class_C_Memory_stream()
        {
            NoneObj_C_Memory_stream = (C_Memory_stream)( New_nofields().Obj );
            // The NONE object's hard link gets a count of -1, while links created through New keep
            // whatever count Ref_obj starts them with.
            NoneObj_C_Memory_stream.hard_link.Count = -1;
            NoneObj_C_Memory_stream .Is_NONE_object = true;
            DummyObj_C_Memory_stream = (C_Memory_stream)( New_nofields().Obj );
            // Writes through NoneObj.write go to the dummy, so the shared NONE object's own fields
            // stay untouched.
            NoneObj_C_Memory_stream.write = DummyObj_C_Memory_stream;
            // This replaces the DO set by the constructor; only NONE and dummy objects get the
            // no-op methods.
            NoneObj_C_Memory_stream.DO = new Noneclass_C_Memory_stream(NoneObj_C_Memory_stream);
            DummyObj_C_Memory_stream.DO = new Noneclass_C_Memory_stream(DummyObj_C_Memory_stream);
        }

        /// <summary>
        /// Points to the parent class's NONE object, which links this class's NONE to C_Stream's.
        /// </summary>
        public override AL4_object NONE_base_obj()
        {
            return AL4_project.C_Stream.NoneObj_C_Stream;
        }

        public override Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_Memory_stream.hard_link;
        }

        /// <summary>
        /// Typed access to DO. All stream calls in this code go through it, so replacing DO changes
        /// the behaviour.
        /// </summary>
        public new Methods_C_Memory_stream Do { get { return (Methods_C_Memory_stream)DO; } }
        /// <summary>
        /// Every instance gets its own methods object bound to itself; init_class_C_Memory_stream
        /// overrides this only for the NONE and dummy objects.
        /// </summary>
        public C_Memory_stream() : base()
        {
            DO = new Methods_C_Memory_stream(this);
        }

        /// <summary>
        /// Reads a whole file into a new memory stream and returns it with the cursor at 0. Result
        /// starts as the NONE link, so if a step throws before the stream is assigned, no new
        /// stream is returned.
        /// </summary>
        public static Ref_obj M_File_to_memory(string X_Path)
        {
            Ref_obj Result = NoneObj_C_Memory_stream.hard_link;
            Ref_obj loc_file = C_File_stream.NoneObj_C_File_stream.hard_link;
            try {
                // The file link is taken over without incrementing its count; the finally below
                // drops that hard reference whether or not the copy succeeds.
                AL4_object.Object_assign_hard_noincref(ref loc_file, C_File_stream.M_Read_file_stream(X_Path).Obj);
                // M_Allocate then sets both the buffer and the size to the file size. The copy
                // after it therefore fills bytes 0..size-1 and only moves the cursor, since the
                // size already covers them.
                AL4_object.Object_assign_hard(ref Result, C_Memory_stream.New().Obj);
                ((C_Memory_stream)Result.Obj).Do.M_Allocate( AL4_system.RealAsInt( ((C_File_stream)loc_file.Obj).Do.M_Size() ));
                ((C_Memory_stream)Result.Obj).Do.M_Copy_part_of_stream(loc_file, ((C_File_stream)loc_file.Obj).Do.M_Size());
                ((C_File_stream)loc_file.Obj).Do.M_Close();
                ((C_Memory_stream)Result.Obj).Do.M_Set_pos(0, 0);
                return Result;
            } finally {
                // Releases the file stream reference on every path; the memory stream in Result is
                // returned with its own hard reference.
                loc_file.Ref_dec_hard();
            }
        }

        public static FixAStr DATA = new FixAStr(new string[]{""});
        }

    /// <summary>
    /// No-op methods for the NONE and dummy memory streams: every query returns 0, false or "", and
    /// no state is changed.
    /// </summary>
    public class Noneclass_C_Memory_stream: Methods_C_Memory_stream
    {
        public Noneclass_C_Memory_stream(C_Memory_stream obj_this): base(obj_this)
        {
        }
        public override void Erase()
        {
        }
        public override double M_Size()
        {
            return (double)(0);
        }

        public override double M_Position()
        {
            return (double)(0);
        }

        public override void M_Set_pos(double X_New, byte X_Disp)
        {
        }

        public override int M_Capacity()
        {
            return (int)(0);
        }

        public override void M_Set_capacity(int X_Value)
        {
        }

        public override void M_Allocate(int X_Value)
        {
        }

        public override void M_Close()
        {
        }

        public override void M_Make_empty()
        {
        }

        public override bool M_Closed()
        {
            return false;
        }

        public override bool M_Load_bytes(ArrayByte X_Dest, int X_Count)
        {
            return false;
        }

        public override int M_Read_bytes(ArrayByte X_Dest)
        {
            return (int)(0);
        }

        public override byte M_Read_byte()
        {
            return (byte)(0);
        }

        public override int M_Save_bytes(ArrayByte X_Source)
        {
            return (int)(0);
        }

        public override void M_Write_byte(byte X_B)
        {
        }

        public override void M_Copy_part_of_stream(Ref_obj X_Source, double X_Len)
        {
        }

        public override string M_Get_line()
        {
            return "";
        }
        }

    /// <summary>
    /// Methods for C_NATIVE_Configuration. They add nothing beyond CONSTRUCT, which only runs the
    /// base version.
    /// </summary>
    public class Methods_C_NATIVE_Configuration: Methods_AL4_object
    {
        public C_NATIVE_Configuration THIS
        {
            get
            {
                return (C_NATIVE_Configuration) This_obj;
            }
        }

        public Methods_C_NATIVE_Configuration(C_NATIVE_Configuration obj_this)
        {
            This_obj = obj_this;
        }
        
        public Methods_C_NATIVE_Configuration()
        {
        }

        public override void CONSTRUCT()
        {
            base.CONSTRUCT();
        }

        
        #pragma warning restore 1591
        }

    #pragma warning disable 1591
    /// <summary>
    /// Configuration object with no data fields. It is created and linked the same way as
    /// C_Memory_stream, through New, New_nofields, New_owned and a NONE/dummy pair built in
    /// init_class_C_NATIVE_Configuration.
    /// </summary>
    public class C_NATIVE_Configuration: AL4_object
    {
        public static int First_localize_item;
        public new C_NATIVE_Configuration Write
        {
            get { return (C_NATIVE_Configuration)write; }
            set { write = value; }
        }

        public static C_NATIVE_Configuration NoneObj_C_NATIVE_Configuration;
        public static C_NATIVE_Configuration DummyObj_C_NATIVE_Configuration;

        public static new Ref_obj New()
        {
              C_NATIVE_Configuration new_cur_obj;
              new_cur_obj = new C_NATIVE_Configuration();
              new_cur_obj.hard_link = new Ref_obj(new_cur_obj, 0);
              new_cur_obj.weak_link = new Ref_obj(new_cur_obj, 1);
              new_cur_obj.Write = new_cur_obj;
              Do_init_fields(new_cur_obj);
              return new_cur_obj.hard_link;
        }
        public static new void Do_init_fields(C_NATIVE_Configuration Result)
        {
        }
        public static new Ref_obj New_nofields()
        {
              C_NATIVE_Configuration new_cur_obj;
              new_cur_obj = new C_NATIVE_Configuration();
              new_cur_obj.hard_link = new Ref_obj(new_cur_obj, 2);
              new_cur_obj.weak_link = new Ref_obj(new_cur_obj, 1);
              new_cur_obj.Write = new_cur_obj;
              return new_cur_obj.hard_link;
        }
        public static new Ref_obj New_owned(Ref_obj owner)
        {
              Ref_obj result = New();
              result.Obj.Owned_by(owner);
              return result;
        }
        public static void init_class_C_NATIVE_Configuration()
        {
            NoneObj_C_NATIVE_Configuration = (C_NATIVE_Configuration)( New_nofields().Obj );
            NoneObj_C_NATIVE_Configuration.hard_link.Count = -1;
            NoneObj_C_NATIVE_Configuration .Is_NONE_object = true;
            DummyObj_C_NATIVE_Configuration = (C_NATIVE_Configuration)( New_nofields().Obj );
            NoneObj_C_NATIVE_Configuration.write = DummyObj_C_NATIVE_Configuration;
            NoneObj_C_NATIVE_Configuration.DO = new Noneclass_C_NATIVE_Configuration(NoneObj_C_NATIVE_Configuration);
            DummyObj_C_NATIVE_Configuration.DO = new Noneclass_C_NATIVE_Configuration(DummyObj_C_NATIVE_Configuration);
        }

        /// <summary>
        /// Returns null, meaning no parent NONE object exists above this class, unlike
        /// C_Memory_stream, which links to C_Stream's.
        /// </summary>
        public override AL4_object NONE_base_obj()
        {
            return null;
        }

        public override Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_NATIVE_Configuration.hard_link;
        }

        public new Methods_C_NATIVE_Configuration Do { get { return (Methods_C_NATIVE_Configuration)DO; } }
        public C_NATIVE_Configuration() : base()
        {
            DO = new Methods_C_NATIVE_Configuration(this);
        }

        public static FixAStr DATA = new FixAStr(new string[]{""});
        }

    /// <summary>
    /// No-op methods installed on the NONE and dummy configuration objects; Erase is the only
    /// override.
    /// </summary>
    public class Noneclass_C_NATIVE_Configuration: Methods_C_NATIVE_Configuration
    {
        public Noneclass_C_NATIVE_Configuration(C_NATIVE_Configuration obj_this): base(obj_this)
        {
        }
        public override void Erase()
        {
        }
        }

    /// <summary>
    /// Methods for C_NATIVE_Console, with the same THIS binding pattern as the classes above;
    /// CONSTRUCT only runs the base version.
    /// </summary>
    public class Methods_C_NATIVE_Console: Methods_AL4_object
    {
        public C_NATIVE_Console THIS
        {
            get
            {
                return (C_NATIVE_Console) This_obj;
            }
        }

        public Methods_C_NATIVE_Console(C_NATIVE_Console obj_this)
        {
            This_obj = obj_this;
        }
        
        public Methods_C_NATIVE_Console()
        {
        }

        public override void CONSTRUCT()
        {
            base.CONSTRUCT();
        }

        
    #pragma warning restore 1591
        }

}
