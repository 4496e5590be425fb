/*
 * Supplies the default text and binary behaviour of a C_Stream: byte and word helpers built on
 * M_Load_bytes, M_Read_bytes and M_Save_bytes, chunked copying, encoding detection from the first
 * bytes, and string and line reading and writing in eight numbered encodings. The base size,
 * position and transfer methods return fixed values (infinite size, NaN position, no bytes moved),
 * so real I/O depends on overrides reached through THIS.Do, which every peer call here uses.
 * Stream state is read from hard_link.Obj but always assigned through its write member. Shared
 * state is F_Encoding, F_is_closed_stream and F_line_buf, which holds decoded text that has been
 * read but not yet returned as a line.
 */
using System;

namespace AL4_project
{
    public class Methods_C_Stream : AL4.Methods_AL4_object
    {
        /// <summary>
        /// Typed view of This_obj; the cast throws if This_obj holds something other than a
        /// C_Stream.
        /// </summary>
        public C_Stream THIS { get { return (C_Stream)This_obj; } }
        public Methods_C_Stream(C_Stream obj_this) { This_obj = obj_this; }
        public Methods_C_Stream()
        {
        }
        /// <summary>
        /// Base size is positive infinity, so any finite position compares as not yet at the end.
        /// </summary>
        public virtual double M_Size()
        {
            double result = 0;
            result = double.PositiveInfinity;
            return result;
        }
        /// <summary>
        /// Base position is NaN; every comparison with NaN is false, so with both base values
        /// M_Ended and M_ended_wo_line_buf report false.
        /// </summary>
        public virtual double M_Position()
        {
            double result = 0;
            result = double.NaN;
            return result;
        }
        /// <summary>
        /// The base version moves nothing and ignores both arguments; it only empties F_line_buf,
        /// so text decoded before a seek is not returned after it.
        /// </summary>
        public virtual void M_Set_pos(double X_New, byte X_Disp)
        {
            ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_line_buf = "";
        }
        /// <summary>
        /// Rewinding is a seek to offset 0 with mode 0, so any override of M_Set_pos sees the same
        /// call.
        /// </summary>
        public virtual void M_Rewind()
        {
            THIS.Do.M_Set_pos(0, (byte)0);
        }
        /// <summary>
        /// True only when the byte position has reached the size and F_line_buf is also empty,
        /// since buffered text still counts as unread.
        /// </summary>
        public virtual bool M_Ended()
        {
            bool result = false;
            result = THIS.Do.M_Position() >= THIS.Do.M_Size() && "".Equals(((C_Stream)THIS.hard_link.Obj).F_line_buf);
            return result;
        }
        /// <summary>
        /// Same test as M_Ended but ignoring F_line_buf; the decoding methods use it to decide
        /// whether more bytes can be fetched.
        /// </summary>
        public virtual bool M_ended_wo_line_buf()
        {
            bool result = false;
            result = THIS.Do.M_Position() >= THIS.Do.M_Size();
            return result;
        }
        /// <summary>
        /// Only sets the flag that M_Closed reports; no resource is released here.
        /// </summary>
        public virtual void M_Close()
        {
            ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_is_closed_stream = true;
        }
        public virtual bool M_Closed()
        {
            bool result = false;
            result = ((C_Stream)THIS.hard_link.Obj).F_is_closed_stream;
            return result;
        }
        /// <summary>
        /// Base version loads nothing and reports failure, so readers built on it return zero or
        /// empty results.
        /// </summary>
        public virtual bool M_Load_bytes(AL4.ArrayByte X_Dest, int X_Count)
        {
            bool result = false;
            return result;
        }
        /// <summary>
        /// Base version reads nothing and returns a count of 0.
        /// </summary>
        public virtual int M_Read_bytes(AL4.ArrayByte X_Dest)
        {
            int result = 0;
            return result;
        }
        /// <summary>
        /// Reads one byte through M_Load_bytes into a fresh list; if the load fails, 0 is returned,
        /// so a failed read looks the same as a zero byte.
        /// </summary>
        public virtual byte M_Read_byte()
        {
            byte result = 0;
            AL4.DynAByte m_temp_lst_1 = new AL4.DynAByte();
            try
            {
                m_temp_lst_1.Delete_range(0, Int32.MaxValue);
                if (THIS.Do.M_Load_bytes(m_temp_lst_1, 1))
                    result = m_temp_lst_1.get_byte(0);
                return result;
            }
            finally
            {
                m_temp_lst_1.Clear();
            }
        }
        /// <summary>
        /// Little-endian: the first byte becomes the low 8 bits and the second the high 8 bits.
        /// Bytes 52 then 18 give 52 | (18 &lt;&lt; 8) = 4660.
        /// </summary>
        public virtual int M_Read_word()
        {
            int result = 0;
            result = THIS.Do.M_Read_byte();
            result = result | AL4.AL4_system.ShiftLeft(Convert.ToInt32(THIS.Do.M_Read_byte()), (int)8);
            return result;
        }
        /// <summary>
        /// Combines two little-endian words, the first as the low 16 bits and the second shifted
        /// into the high 16 bits.
        /// </summary>
        public virtual int M_Read_dword()
        {
            int result = 0;
            result = THIS.Do.M_Read_word();
            result = result | AL4.AL4_system.ShiftLeft(Convert.ToInt32(THIS.Do.M_Read_word()), (int)16);
            return result;
        }
        /// <summary>
        /// Base version writes nothing and returns 0 bytes saved.
        /// </summary>
        public virtual int M_Save_bytes(AL4.ArrayByte X_Source)
        {
            int result = 0;
            return result;
        }
        /// <summary>
        /// Wraps the single byte in a one-element list and passes a view of its index 0 to
        /// M_Save_bytes.
        /// </summary>
        public virtual void M_Write_byte(byte X_B)
        {
            AL4.DynAByte m_temp_lst_1 = new AL4.DynAByte();
            AL4.FixAByte m_temp_lst_0 = new AL4.FixAByte(((AL4.ArrayByte)null));
            try
            {
                try
                {
                    m_temp_lst_1.Add(X_B);
                    m_temp_lst_0.Dispose();
                    m_temp_lst_0 = new AL4.FixAByte(((AL4.ArrayByte)m_temp_lst_1), ((int)0), ((int)0));
                    THIS.Do.M_Save_bytes(((AL4.ArrayByte)m_temp_lst_0));
                }
                catch (OutOfMemoryException m_ex)
                {
                    AL4.AL4_system.Any_exception(m_ex);
                    if (AL4.AL4_system.Recursion_counter > 1)
                        throw;
                    return;
                }
            }
            finally
            {
                m_temp_lst_1.Clear();
                m_temp_lst_0.Clear();
            }
        }
        /// <summary>
        /// Copies from the source's current position to its end. With the base size and position
        /// the length is infinity minus NaN, which is NaN, so nothing is copied.
        /// </summary>
        public virtual void M_Copy_stream(AL4.Ref_obj X_Source)
        {
            THIS.Do.M_Copy_part_of_stream(X_Source, ((C_Stream)X_Source.Obj).Do.M_Size() - ((C_Stream)X_Source.Obj).Do.M_Position());
        }
        /// <summary>
        /// Copies X_Len bytes in chunks of at most 65536, reading each chunk from the source and
        /// saving exactly the count that was read.
        /// </summary>
        public virtual void M_Copy_part_of_stream(AL4.Ref_obj X_Source, double X_Len)
        {
            int m_size = 0;
            AL4.DynAByte m_temp_lst_0 = new AL4.DynAByte();
            double m_end = 0;
            double m_count = 0;
            int m_i = 0;
            int m_read = 0;
            int m_part = 0;
            AL4.FixAByte m_temp_lst_1 = new AL4.FixAByte(((AL4.ArrayByte)null));
            AL4.FixAByte m_temp_lst_2 = new AL4.FixAByte(((AL4.ArrayByte)null));
            try
            {
                // Written as a negation so a NaN length also returns here, along with anything
                // below 1.
                if (!(X_Len >= 1))
                    return;
                // Chunk size is 65536, or X_Len itself when smaller; one buffer of that size is
                // reused for every chunk.
                m_size = 65536;
                if (m_size > X_Len)
                    m_size = AL4.AL4_system.RealAsInt(X_Len);
                m_temp_lst_0.Delete_range(0, Int32.MaxValue);
                C_System_functions.M_Allocate_bytes(m_temp_lst_0, (int)m_size);
                // m_end is the absolute source position to stop at, clipped to the source size, so
                // a length running past the end copies only what exists.
                m_end = ((C_Stream)X_Source.Obj).Do.M_Position() + X_Len;
                if (m_end > ((C_Stream)X_Source.Obj).Do.M_Size())
                    m_end = ((C_Stream)X_Source.Obj).Do.M_Size();
                // Rounds up the number of chunks; the loop allows one extra pass, and the M_Ended
                // check ends it early.
                m_count = AL4.AL4_system.Safe_div(X_Len + m_size - 1, (double)m_size);
                {
                    int _ = 0;
                    int FOR_end = 1 + AL4.AL4_system.RealAsInt(m_count);
                    for (m_i = _; m_i < FOR_end; m_i++)
                    {
                        // Decrements a shared activity counter and calls check_long_operation each
                        // time it drops below zero; the same step appears in every loop here.
                        if ((AL4.AL4_system.global_activity_counter -= 1) < 0)
                            AL4.AL4_system.check_long_operation();
                        if (((C_Stream)X_Source.Obj).Do.M_Ended())
                            return;
                        // The last chunk is shortened to stop at m_end. Example: starting at 0
                        // with X_Len 100000, the second pass starts at 65536 and reads 100000 -
                        // 65536 = 34464 bytes.
                        m_part = m_size;
                        if (((C_Stream)X_Source.Obj).Do.M_Position() + m_part > m_end)
                            m_part = AL4.AL4_system.RealAsInt(m_end - ((C_Stream)X_Source.Obj).Do.M_Position());
                        m_temp_lst_1.Dispose();
                        // A view of indices 0 to m_part - 1 of the shared buffer, so M_Read_bytes
                        // fills at most m_part bytes.
                        m_temp_lst_1 = new AL4.FixAByte(((AL4.ArrayByte)m_temp_lst_0), ((int)0), ((int)(m_part - 1)));
                        m_read = ((C_Stream)X_Source.Obj).Do.M_Read_bytes(((AL4.ArrayByte)m_temp_lst_1));
                        m_temp_lst_2.Dispose();
                        // The save view covers only the m_read bytes actually read, so a short
                        // read does not write stale bytes from an earlier chunk.
                        m_temp_lst_2 = new AL4.FixAByte(((AL4.ArrayByte)m_temp_lst_0), ((int)0), ((int)(m_read - 1)));
                        THIS.Do.M_Save_bytes(((AL4.ArrayByte)m_temp_lst_2));
                    }
                }
            }
            finally
            {
                m_temp_lst_0.Clear();
                m_temp_lst_1.Clear();
                m_temp_lst_2.Clear();
            }
        }
        /// <summary>
        /// Any encoding other than 2 discards F_line_buf; only encoding 2 keeps text already
        /// buffered.
        /// </summary>
        public virtual void M_Set_encoding(byte X_Value)
        {
            if (X_Value != 2)
                ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_line_buf = "";
            ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = X_Value;
        }
        /// <summary>
        /// Delegates to M_auto_detect_encoding through THIS.Do.
        /// </summary>
        public virtual void M_Detect_encoding()
        {
            THIS.Do.M_auto_detect_encoding();
        }
        /// <summary>
        /// Reads up to four bytes and sets F_Encoding from a leading marker, or else from where
        /// zero bytes fall; the marker values match those M_Write_bom writes.
        /// </summary>
        public virtual void M_auto_detect_encoding()
        {
            AL4.DynAByte m_temp_lst_0 = new AL4.DynAByte();
            double m_old_pos = 0;
            try
            {
                m_temp_lst_0.Delete_range(0, Int32.MaxValue);
                // The starting position is kept so the probe read can be undone when no marker is
                // consumed.
                m_old_pos = THIS.Do.M_Position();
                // If the four bytes cannot be loaded, detection stops and F_Encoding is left
                // unchanged.
                if (!THIS.Do.M_Load_bytes(m_temp_lst_0, 4))
                    return;
                switch (m_temp_lst_0.get_byte(0))
                {
                    // Matches the four bytes M_Write_bom writes for encoding 5, accepting any of
                    // the four listed values as the last byte.
                    case (byte)43:
                    {
                        //  + /
                        if ((m_temp_lst_0.get_byte(1) == (byte)47 && m_temp_lst_0.get_byte(2) == (byte)118) && AL4.AL4_system.ArrayContains(new int[] { 56, 57, 43, 47 }, m_temp_lst_0.get_byte(3)))
                            ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = 5;
                        // The position stays after the four bytes just read.
                        break;
                    }
                    // Matches the three bytes M_Write_bom writes for encoding 2 and seeks to 3 so
                    // reading starts just after them.
                    case (byte)239:
                    {
                        if (m_temp_lst_0.get_byte(1) == (byte)187 && m_temp_lst_0.get_byte(2) == (byte)191)
                        {
                            ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = 2;
                            THIS.Do.M_Set_pos(3, (byte)0);
                        }
                        break;
                    }
                    // Matches the four bytes M_Write_bom writes for encoding 7; the position is
                    // not moved back.
                    case (byte)0:
                    {
                        // BOM
                        if ((m_temp_lst_0.get_byte(1) == (byte)0 && m_temp_lst_0.get_byte(2) == (byte)254) && m_temp_lst_0.get_byte(3) == (byte)255)
                            ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = 7;
                        break;
                    }
                    // Matches the two bytes M_Write_bom writes for encoding 4 and skips them by
                    // seeking to 2.
                    case (byte)254:
                    {
                        if (m_temp_lst_0.get_byte(1) == (byte)255)
                        {
                            ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = 4;
                            THIS.Do.M_Set_pos(2, (byte)0);
                        }
                        break;
                    }
                    // The four-byte test for encoding 6 runs first; the two-byte test for encoding
                    // 3 then fires only if F_Encoding is still 0, so 255,254,0,0 yields 6 and not
                    // 3.
                    case (byte)255:
                    {
                        if (m_temp_lst_0.get_byte(1) == (byte)254 && m_temp_lst_0.get_byte(2) == (byte)0 && m_temp_lst_0.get_byte(3) == (byte)0)
                            ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = 6;
                        if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 0 && m_temp_lst_0.get_byte(1) == (byte)254)
                        {
                            ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = 3;
                            THIS.Do.M_Set_pos(2, (byte)0);
                        }
                        break;
                    }
                    // With no marker and an encoding already set, the probe is undone and the set
                    // value kept.
                    default:
                    {
                        if (((C_Stream)THIS.hard_link.Obj).F_Encoding != 0)
                        {
                            THIS.Do.M_Set_pos(m_old_pos, (byte)0);
                            return;
                        }
                        break;
                    }
                }
                // With no marker, a guess from zero bytes. Example: 65,0,66,0 gives 1 from the
                // first byte, is not 6 because byte 2 is nonzero, then 3 because byte 1 is zero.
                // 0,65,0,66 skips both tests and gives 4.
                if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 0)
                {
                    if (m_temp_lst_0.get_byte(0) >= (byte)32)
                    {
                        ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = 1;
                        // Three zeros after a printable first byte, with all four bytes present,
                        // selects 6 instead.
                        if (((m_temp_lst_0.get_byte(1) == (byte)0 && m_temp_lst_0.get_byte(2) == (byte)0) && m_temp_lst_0.get_byte(3) == (byte)0) && m_temp_lst_0.Count == 4)
                            ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = 6;
                        if ((((C_Stream)THIS.hard_link.Obj).F_Encoding != 6 && m_temp_lst_0.get_byte(1) == (byte)0) && m_temp_lst_0.Count >= 2)
                            ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = 3;
                    }
                    // Two leading zeros with four bytes present select 7; this can replace a 1 or
                    // 3 set above only when byte 0 is at least 32, which excludes it, so in
                    // practice it applies only while still 0.
                    if ((m_temp_lst_0.get_byte(0) == (byte)0 && m_temp_lst_0.get_byte(1) == (byte)0) && m_temp_lst_0.Count == 4)
                        ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = 7;
                    if ((((C_Stream)THIS.hard_link.Obj).F_Encoding == 0 && m_temp_lst_0.get_byte(0) == (byte)0) && m_temp_lst_0.get_byte(1) != (byte)0)
                        ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = 4;
                    // After a guess the probe is always undone, since no marker bytes need
                    // skipping.
                    THIS.Do.M_Set_pos(m_old_pos, (byte)0);
                }
                // If no encoding was found, the position is put back so the bytes are read again
                // as plain text.
                if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 0)
                    THIS.Do.M_Set_pos(m_old_pos, (byte)0);
            }
            finally
            {
                m_temp_lst_0.Clear();
            }
        }
        /// <summary>
        /// Auto-detects only when at position 0, no encoding is set and F_Disable_auto_detect is
        /// false, so the detected value is saved below and outlives this call.
        /// </summary>
        public virtual string M_Get_string(int X_Len)
        {
            string result = "";
            if (C_Mathematics.M_Almost_eq(THIS.Do.M_Position(), 0) && ((C_Stream)THIS.hard_link.Obj).F_Encoding == 0 && !((C_Stream)THIS.hard_link.Obj).F_Disable_auto_detect)
                THIS.Do.M_auto_detect_encoding();
            // The saved value is taken after detection, and the finally block restores it, so the
            // temporary override below never persists.
            byte m_save_encoding = ((C_Stream)THIS.hard_link.Obj).F_Encoding;
            try
            {
                // When the stream's encoding equals the one reported by M_Inner_encoding (2 or 3),
                // F_Encoding is set to 0 for this read so M_get_string_LOCAL takes its
                // byte-per-character path.
                switch (C_String_functions.M_Inner_encoding())
                {
                    case 2:
                    {
                        if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 2)
                            ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = 0;
                        break;
                    }
                    case 3:
                    {
                        // ucs
                        if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 3)
                            ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = 0;
                        break;
                    }
                    case 0:
                    {
                        break;
                    }
                    case 1:
                    {
                        break;
                    }
                    case 4:
                    {
                        break;
                    }
                    case 5:
                    {
                        break;
                    }
                    case 6:
                    {
                        break;
                    }
                    case 7:
                    {
                        break;
                    }
                }
                result = THIS.Do.M_get_string_LOCAL(X_Len);
            }
            finally
            {
                ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = m_save_encoding;
            }
            return result;
        }
        /// <summary>
        /// Decodes roughly X_Len characters in the current F_Encoding. It returns an empty string
        /// when the byte position is already at the end, and also for an encoding outside 0 to 7.
        /// </summary>
        public virtual string M_get_string_LOCAL(int X_Len)
        {
            // Temporary FixAByte views created by new_FixAByte are registered here and freed by
            // clear_list_temps and release_temp_lists.
            System.Collections.Generic.List<AL4.ArrayAny> m_temp_lst_temp_ = AL4.ArrayAny.allocate_list_temps();
            string result = "";
            AL4.DynAByte m_buffer = new AL4.DynAByte();
            int m_l = 0;
            try
            {
                if (THIS.Do.M_ended_wo_line_buf())
                    return result;
                m_buffer.Delete_range(0, Int32.MaxValue);
                switch (((C_Stream)THIS.hard_link.Obj).F_Encoding)
                {
                    case 0:
                    case 1:
                    {
                        // Encodings 0 and 1 take one byte per character: exactly X_Len bytes,
                        // converted by M_Bytes_to_ascii.
                        THIS.Do.M_Load_bytes(m_buffer, X_Len);
                        result = C_String_functions.M_Bytes_to_ascii(((AL4.ArrayByte)AL4.FixAByte.new_FixAByte(m_temp_lst_temp_, ((AL4.ArrayByte)m_buffer), ((int)0), ((int)(m_buffer.Count - 1)))));
                        break;
                    }
                    case 2:
                    case 5:
                    {
                        // Encodings 2 and 5 first load X_Len bytes and complete any multi-byte
                        // sequence cut at the end, so the decoder never sees a partial character.
                        m_buffer.Clear();
                        THIS.Do.M_Load_bytes(m_buffer, X_Len);
                        THIS.Do.M_append_buffer_utf8(m_buffer);
                        if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 2)
                            result = result + C_String_functions.M_Bytes_to_utf8(((AL4.ArrayByte)AL4.FixAByte.new_FixAByte(m_temp_lst_temp_, ((AL4.ArrayByte)m_buffer), ((int)0), ((int)(m_buffer.Count - 1)))));
                        else
                            result = result + C_String_functions.M_Bytes_to_utf7(((AL4.ArrayByte)AL4.FixAByte.new_FixAByte(m_temp_lst_temp_, ((AL4.ArrayByte)m_buffer), ((int)0), ((int)(m_buffer.Count - 1)))));
                        // Multi-byte characters decode to fewer than X_Len characters. Example:
                        // X_Len 4 with bytes for a, a two-byte character and b gives 3 characters,
                        // so the loop below reads one more byte.
                        if (result.Length >= X_Len || THIS.Do.M_ended_wo_line_buf())
                            return result;
                        {
                            int _ = 1;
                            int FOR_end = X_Len + 1;
                            // Reads one byte at a time, completing each sequence, for at most
                            // X_Len passes, until the length is reached or the bytes run out.
                            for (m_l = _; m_l < FOR_end; m_l++)
                            {
                                if ((AL4.AL4_system.global_activity_counter -= 1) < 0)
                                    AL4.AL4_system.check_long_operation();
                                // Views from the previous pass are cleared before new ones are
                                // made, so temporaries do not pile up across passes.
                                AL4.ArrayAny.clear_list_temps(m_temp_lst_temp_);
                                m_buffer.Clear();
                                THIS.Do.M_Load_bytes(m_buffer, 1);
                                THIS.Do.M_append_buffer_utf8(m_buffer);
                                if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 2)
                                    result = result + C_String_functions.M_Bytes_to_utf8(((AL4.ArrayByte)AL4.FixAByte.new_FixAByte(m_temp_lst_temp_, ((AL4.ArrayByte)m_buffer), ((int)0), ((int)(m_buffer.Count - 1)))));
                                else
                                    result = result + C_String_functions.M_Bytes_to_utf7(((AL4.ArrayByte)AL4.FixAByte.new_FixAByte(m_temp_lst_temp_, ((AL4.ArrayByte)m_buffer), ((int)0), ((int)(m_buffer.Count - 1)))));
                                if (result.Length >= X_Len || THIS.Do.M_ended_wo_line_buf())
                                    return result;
                            }
                        }
                        break;
                    }
                    // Encodings 3 and 4 load two bytes per requested character; 3 decodes with
                    // M_Bytes_to_utf16 and 4 with M_Bytes_to_utf16_big.
                    case 3:
                    case 4:
                    {
                        // ucs
                        THIS.Do.M_Load_bytes(m_buffer, X_Len * 2);
                        if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 3)
                            result = C_String_functions.M_Bytes_to_utf16(((AL4.ArrayByte)AL4.FixAByte.new_FixAByte(m_temp_lst_temp_, ((AL4.ArrayByte)m_buffer), ((int)0), ((int)(m_buffer.Count - 1)))));
                        else
                            result = C_String_functions.M_Bytes_to_utf16_big(((AL4.ArrayByte)AL4.FixAByte.new_FixAByte(m_temp_lst_temp_, ((AL4.ArrayByte)m_buffer), ((int)0), ((int)(m_buffer.Count - 1)))));
                        break;
                    }
                    // Encodings 6 and 7 load four bytes per character; 6 decodes with
                    // M_Bytes_to_utf32 and 7 with M_Bytes_to_utf32_big.
                    case 6:
                    case 7:
                    {
                        THIS.Do.M_Load_bytes(m_buffer, X_Len * 4);
                        if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 6)
                            result = C_String_functions.M_Bytes_to_utf32(((AL4.ArrayByte)AL4.FixAByte.new_FixAByte(m_temp_lst_temp_, ((AL4.ArrayByte)m_buffer), ((int)0), ((int)(m_buffer.Count - 1)))));
                        else
                            result = C_String_functions.M_Bytes_to_utf32_big(((AL4.ArrayByte)AL4.FixAByte.new_FixAByte(m_temp_lst_temp_, ((AL4.ArrayByte)m_buffer), ((int)0), ((int)(m_buffer.Count - 1)))));
                        break;
                    }
                }
                return result;
            }
            catch (OutOfMemoryException m_ex)
            {
                AL4.AL4_system.Any_exception(m_ex);
                if (AL4.AL4_system.Recursion_counter > 1)
                    throw;
                return "";
            }
            finally
            {
                m_buffer.Clear();
                AL4.ArrayAny.release_temp_lists(m_temp_lst_temp_);
            }
        }
        /// <summary>
        /// If the buffer ends inside a multi-byte sequence, reads the missing continuation bytes
        /// from the stream and appends them to X_Buffer.
        /// </summary>
        public virtual void M_append_buffer_utf8(AL4.ArrayByte X_Buffer)
        {
            int m_c = 0;
            int m_i = 0;
            AL4.FixAByte m_temp_lst_0 = new AL4.FixAByte(((AL4.ArrayByte)null));
            try
            {
                try
                {
                    m_c = X_Buffer.get_byte(X_Buffer.Count - 1);
                    // A last byte with the top bit clear ends a complete character, so nothing is
                    // added.
                    if ((m_c & 128) == 0)
                        return;
                    // Walks back over continuation bytes (top bits 10) to find the lead byte, at
                    // most three positions back and never past index 0.
                    m_i = X_Buffer.Count - 1;
                    while (m_i > 0 && m_i > X_Buffer.Count - 4 && (X_Buffer.get_byte(m_i) & 192) == 128)
                        m_i--;
                    m_c = X_Buffer.get_byte(m_i);
                    // A lead byte must have both top bits set; otherwise the tail is left as it
                    // is.
                    if ((m_c & 192) != 192)
                        return;
                    // Shifts the lead byte left once per continuation byte already present, so bit
                    // 64 now tells whether another is needed. Example: lead 226 with one
                    // continuation becomes 452, bit 64 set, so one byte is read; it then becomes
                    // 904, bit 64 clear, so the sequence stops at 3 bytes.
                    m_c = AL4.AL4_system.ShiftLeft(m_c, X_Buffer.Count - 1 - m_i);
                    {
                        int _ = 2;
                        int FOR_end = 7 + 1;
                        // At most six further bytes, and it stops early at the end of the stream.
                        for (m_i = _; m_i < FOR_end; m_i++)
                        {
                            if ((AL4.AL4_system.global_activity_counter -= 1) < 0)
                                AL4.AL4_system.check_long_operation();
                            if (THIS.Do.M_ended_wo_line_buf() || (m_c & 64) == 0)
                                return;
                            m_c = AL4.AL4_system.ShiftLeft(m_c, 1);
                            // Adds a slot and reads one byte into a one-element view of that new
                            // last index.
                            X_Buffer.Add(0);
                            m_temp_lst_0.Dispose();
                            m_temp_lst_0 = new AL4.FixAByte(((AL4.ArrayByte)X_Buffer), ((int)(X_Buffer.Count - 1)), ((int)(X_Buffer.Count - 1)));
                            THIS.Do.M_Read_bytes(((AL4.ArrayByte)m_temp_lst_0));
                        }
                    }
                }
                catch (OutOfMemoryException m_ex)
                {
                    AL4.AL4_system.Any_exception(m_ex);
                    if (AL4.AL4_system.Recursion_counter > 1)
                        throw;
                    return;
                }
            }
            finally
            {
                m_temp_lst_0.Clear();
            }
        }
        /// <summary>
        /// Reads a line with the same temporary encoding override as M_Get_string, then restores
        /// F_Encoding to its saved value unless M_do_get_line changed it.
        /// </summary>
        public virtual string M_Get_line()
        {
            string result = "";
            byte m_old_encoding = 0;
            byte m_new_encoding = 0;
            byte m_save_encoding = ((C_Stream)THIS.hard_link.Obj).F_Encoding;
            try
            {
                switch (C_String_functions.M_Inner_encoding())
                {
                    case 2:
                    {
                        if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 2)
                            ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = 0;
                        break;
                    }
                    case 3:
                    {
                        // ucs
                        if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 3)
                            ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = 0;
                        break;
                    }
                    case 0:
                    {
                        break;
                    }
                    case 1:
                    {
                        break;
                    }
                    case 4:
                    {
                        break;
                    }
                    case 5:
                    {
                        break;
                    }
                    case 6:
                    {
                        break;
                    }
                    case 7:
                    {
                        break;
                    }
                }
                m_old_encoding = ((C_Stream)THIS.hard_link.Obj).F_Encoding;
                result = THIS.Do.M_do_get_line();
                m_new_encoding = ((C_Stream)THIS.hard_link.Obj).F_Encoding;
            }
            finally
            {
                ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = m_save_encoding;
            }
            // A change made inside M_do_get_line, such as detection at position 0, wins over the
            // restore. Example: saved 0, detection sets 2, so 2 is written back.
            if (m_new_encoding != m_old_encoding)
                ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_Encoding = m_new_encoding;
            return result;
        }
        /// <summary>
        /// Returns the next line from F_line_buf, refilling it from the stream, and keeps the text
        /// after the line break in F_line_buf for the next call.
        /// </summary>
        public virtual string M_do_get_line()
        {
            string result = "";
            int m_I = 0;
            int m_i = 0;
            int m_i_eol = 0;
            try
            {
                // Detection runs only at position 0 with no encoding set.
                if (C_Mathematics.M_Almost_eq(THIS.Do.M_Position(), 0) && ((C_Stream)THIS.hard_link.Obj).F_Encoding == 0)
                    THIS.Do.M_Detect_encoding();
                // For encoding 2 the buffer is topped up until it holds an LF, the bytes run out,
                // or it reaches 4096 characters, with at most 4096 refills.
                if (((C_Stream)THIS.hard_link.Obj).F_Encoding == 2)
                {
                    {
                        int _ = 1;
                        int FOR_end = 4096 + 1;
                        for (m_I = _; m_I < FOR_end; m_I++)
                        {
                            if ((AL4.AL4_system.global_activity_counter -= 1) < 0)
                                AL4.AL4_system.check_long_operation();
                            if (THIS.Do.M_Ended())
                                break;
                            m_i_eol = AL4.AL4_system.Find_str(((C_Stream)THIS.hard_link.Obj).F_line_buf, AL4.AL4_system.Single_symbol_str((char)10));
                            if (m_i_eol >= 0 || !(THIS.Do.M_Position() < THIS.Do.M_Size()) || ((C_Stream)THIS.hard_link.Obj).F_line_buf.Length >= 4096)
                                break;
                            ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_line_buf = ((C_Stream)THIS.hard_link.Obj).F_line_buf + THIS.Do.M_get_string_LOCAL(((C_Stream)THIS.hard_link.Obj).F_size_line_buf - ((C_Stream)THIS.hard_link.Obj).F_line_buf.Length);
                        }
                    }
                    m_i_eol = AL4.AL4_system.Find_str(((C_Stream)THIS.hard_link.Obj).F_line_buf, AL4.AL4_system.Single_symbol_str((char)10));
                    if (m_i_eol < 0)
                        m_i_eol = ((C_Stream)THIS.hard_link.Obj).F_line_buf.Length;
                    // Substring takes an inclusive end index here, as the remainder call with
                    // Length - 1 shows, so this keeps the characters before the LF. Example:
                    // buffer ab, CR, LF, cd gives eol 3, a line of ab with its trailing CR
                    // dropped, and cd left buffered.
                    result = result + AL4.AL4_system.Substring(((C_Stream)THIS.hard_link.Obj).F_line_buf, 0, m_i_eol - 1);
                    if (AL4.AL4_system.Single_symbol_str((char)13).Equals(AL4.AL4_system.Single_symbol(result, result.Length - 1)))
                        result = AL4.AL4_system.Substring(result, 0, result.Length - 1 - 1);
                    ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_line_buf = AL4.AL4_system.Substring(((C_Stream)THIS.hard_link.Obj).F_line_buf, m_i_eol + 1, ((C_Stream)THIS.hard_link.Obj).F_line_buf.Length - 1);
                    return result;
                }
                // Other encodings append a single chunk of F_size_line_buf characters, and only
                // when the buffer is empty or has no LF yet.
                if (!THIS.Do.M_ended_wo_line_buf())
                    if ("".Equals(((C_Stream)THIS.hard_link.Obj).F_line_buf) || AL4.AL4_system.Find_str(((C_Stream)THIS.hard_link.Obj).F_line_buf, AL4.AL4_system.Single_symbol_str((char)10)) < 0)
                        ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_line_buf = ((C_Stream)THIS.hard_link.Obj).F_line_buf + THIS.Do.M_get_string_LOCAL(((C_Stream)THIS.hard_link.Obj).F_size_line_buf);
                {
                    int _ = 0;
                    int FOR_end = ((C_Stream)THIS.hard_link.Obj).F_line_buf.Length - 1 + 1;
                    for (m_i = _; m_i < FOR_end; m_i++)
                    {
                        if ((AL4.AL4_system.global_activity_counter -= 1) < 0)
                            AL4.AL4_system.check_long_operation();
                        // Scans for CR or LF. A CR followed directly by LF is skipped, so the LF
                        // position ends the line; a lone CR also ends one.
                        if (("" + AL4.AL4_system.Single_symbol_str((char)13) + AL4.AL4_system.Single_symbol_str((char)10)).Contains(AL4.AL4_system.Single_symbol(((C_Stream)THIS.hard_link.Obj).F_line_buf, m_i)))
                        {
                            if (!("" + AL4.AL4_system.Single_symbol_str((char)13)).Equals(AL4.AL4_system.Single_symbol(((C_Stream)THIS.hard_link.Obj).F_line_buf, m_i)) || !("" + AL4.AL4_system.Single_symbol_str((char)10)).Equals(AL4.AL4_system.Single_symbol(((C_Stream)THIS.hard_link.Obj).F_line_buf, m_i + 1)))
                            {
                                result = AL4.AL4_system.Substring(((C_Stream)THIS.hard_link.Obj).F_line_buf, 0, m_i - 1);
                                // When the terminator is the LF of a CR LF pair, the CR at the end
                                // of the text before it is dropped.
                                if (AL4.AL4_system.CompareSubstrWithStr(((C_Stream)THIS.hard_link.Obj).F_line_buf, m_i - 1, m_i, "" + AL4.AL4_system.Single_symbol_str((char)13) + AL4.AL4_system.Single_symbol_str((char)10)) == 0)
                                    result = AL4.AL4_system.Substring(result, 0, result.Length - 1 - 1);
                                ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_line_buf = AL4.AL4_system.Substring(((C_Stream)THIS.hard_link.Obj).F_line_buf, m_i + 1, ((C_Stream)THIS.hard_link.Obj).F_line_buf.Length - 1);
                                return result;
                            }
                        }
                    }
                }
                // With no terminator in the buffer, everything buffered is returned as the line
                // and the buffer is emptied.
                result = ((C_Stream)THIS.hard_link.Obj).F_line_buf;
                ((C_Stream)((C_Stream)THIS.hard_link.Obj).write).F_line_buf = "";
                return result;
            }
            catch (OutOfMemoryException m_ex)
            {
                AL4.AL4_system.Any_exception(m_ex);
                if (AL4.AL4_system.Recursion_counter > 1)
                    throw;
                return "";
            }
        }
        /// <summary>
        /// Writes the string and discards the success flag that M_Write_string returns.
        /// </summary>
        public virtual void M_Write(string X_S)
        {
            THIS.Do.M_Write_string(X_S);
        }
        /// <summary>
        /// Encodes X_S with the converter selected by F_Encoding and saves the bytes in one call;
        /// true only when M_Save_bytes reports the full byte count.
        /// </summary>
        public virtual bool M_Write_string(string X_S)
        {
            System.Collections.Generic.List<AL4.ArrayAny> m_temp_lst_temp_ = AL4.ArrayAny.allocate_list_temps();
            bool result = false;
            AL4.DynAByte m_temp_lst_0 = new AL4.DynAByte();
            try
            {
                m_temp_lst_0.Delete_range(0, Int32.MaxValue);
                switch (((C_Stream)THIS.hard_link.Obj).F_Encoding)
                {
                    case 0:
                    {
                        // Encoding 0 uses M_Bytes_from_default, which is separate from the ASCII
                        // conversion used for 1.
                        C_String_functions.M_Bytes_from_default(m_temp_lst_0, X_S);
                        break;
                    }
                    case 1:
                    {
                        C_String_functions.M_Bytes_from_ascii(m_temp_lst_0, X_S);
                        break;
                    }
                    case 2:
                    {
                        C_String_functions.M_Bytes_from_utf8(m_temp_lst_0, X_S);
                        break;
                    }
                    case 5:
                    {
                        // utf-7
                        C_String_functions.M_Bytes_from_utf7(m_temp_lst_0, X_S);
                        break;
                    }
                    case 3:
                    {
                        // ucs
                        C_String_functions.M_Bytes_from_utf16(m_temp_lst_0, X_S);
                        break;
                    }
                    case 4:
                    {
                        C_String_functions.M_Bytes_from_utf16_big_endian(m_temp_lst_0, X_S);
                        break;
                    }
                    case 6:
                    {
                        C_String_functions.M_Bytes_from_utf32(m_temp_lst_0, X_S);
                        break;
                    }
                    case 7:
                    {
                        C_String_functions.M_Bytes_from_utf32_big_endian(m_temp_lst_0, X_S);
                        break;
                    }
                }
                result = THIS.Do.M_Save_bytes(((AL4.ArrayByte)AL4.FixAByte.new_FixAByte(m_temp_lst_temp_, ((AL4.ArrayByte)m_temp_lst_0), ((int)0), ((int)(m_temp_lst_0.Count - 1))))) == m_temp_lst_0.Count;
                return result;
            }
            finally
            {
                m_temp_lst_0.Clear();
                AL4.ArrayAny.release_temp_lists(m_temp_lst_temp_);
            }
        }
        /// <summary>
        /// Appends CR LF, the same pair M_do_get_line strips when reading.
        /// </summary>
        public virtual bool M_Write_line(string X_S)
        {
            bool result = false;
            result = THIS.Do.M_Write_string(X_S + AL4.AL4_system.Single_symbol_str((char)13) + AL4.AL4_system.Single_symbol_str((char)10));
            return result;
        }
        /// <summary>
        /// Writes the byte-order marker for the current encoding, only at position 0; these are the
        /// byte sequences M_auto_detect_encoding recognises.
        /// </summary>
        public virtual void M_Write_bom()
        {
            System.Collections.Generic.List<AL4.ArrayAny> m_temp_lst_temp_ = AL4.ArrayAny.allocate_list_temps();
            AL4.DynAByte m_buffer = new AL4.DynAByte();
            try
            {
                try
                {
                    if (!C_Mathematics.M_Almost_eq(THIS.Do.M_Position(), 0))
                        return;
                    switch (((C_Stream)THIS.hard_link.Obj).F_Encoding)
                    {
                        // Encoding 1 has no marker, so nothing is written.
                        case 1:
                        {
                            return;
                        }
                        // Encodings 0 and 3 share the marker 255,254, which detection maps to
                        // encoding 3.
                        case 0:
                        case 3:
                        {
                            m_buffer.Add(255);
                            m_buffer.Add(254);
                            break;
                        }
                        case 2:
                        {
                            m_buffer.Add(239);
                            m_buffer.Add(187);
                            m_buffer.Add(191);
                            break;
                        }
                        case 5:
                        {
                            // utf-7
                            m_buffer.Add(43);
                            m_buffer.Add(47);
                            m_buffer.Add(118);
                            // The last byte 43 is one of the four fourth-byte values that
                            // detection accepts for encoding 5.
                            m_buffer.Add(43);
                            break;
                        }
                        case 4:
                        {
                            m_buffer.Add(254);
                            m_buffer.Add(255);
                            break;
                        }
                        case 6:
                        {
                            m_buffer.Add(255);
                            m_buffer.Add(254);
                            m_buffer.Add(0);
                            m_buffer.Add(0);
                            break;
                        }
                        case 7:
                        {
                            m_buffer.Add(0);
                            m_buffer.Add(0);
                            m_buffer.Add(254);
                            m_buffer.Add(255);
                            break;
                        }
                    }
                    // Saves whatever the switch produced; for an encoding outside 0 to 7 the
                    // buffer is empty.
                    THIS.Do.M_Save_bytes(((AL4.ArrayByte)AL4.FixAByte.new_FixAByte(m_temp_lst_temp_, ((AL4.ArrayByte)m_buffer), ((int)0), ((int)(m_buffer.Count - 1)))));
                }
                catch (OutOfMemoryException m_ex)
                {
                    AL4.AL4_system.Any_exception(m_ex);
                    if (AL4.AL4_system.Recursion_counter > 1)
                        throw;
                    return;
                }
            }
            finally
            {
                m_buffer.Clear();
                AL4.ArrayAny.release_temp_lists(m_temp_lst_temp_);
            }
        }
    }
}
