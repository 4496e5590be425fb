/*
 * Keeps .NET file streams behind integer handles. The static list
 * AL4.NATIVE_File_stream.All_streams holds one BufferedStream per handle. Slot 0 is kept null, so
 * handle 0 means no stream, and every handle helper rejects handles below 1 or past the end of the
 * list. M_Read_file_stream and M_Write_file_stream build an instance through New, store the path
 * and mode, and open the native stream with M_file_stream_open, keeping the returned handle in
 * F_Handle. The other static helpers work on a handle alone, and Methods_C_File_stream calls them
 * for each instance. Noneclass_C_File_stream gives the None and Dummy placeholders methods that do
 * nothing.
 */
using System;
using System.IO;
using System.Linq;

namespace AL4_project
{
    /// <summary>
    /// file stream
    /// </summary>
    public class C_File_stream : C_Stream
    {
        public static new int First_localize_item = 0;
        /// <summary>
        /// Placeholder used in place of null, for example as the result of M_Read_file_stream when
        /// the file is missing; it is built by init_class_C_File_stream.
        /// </summary>
        public static C_File_stream NoneObj_C_File_stream;
        public static C_File_stream DummyObj_C_File_stream;

        /// <summary>
        /// Labels for F_Mode values 0, 1 and 2 in that order, matching how M_file_stream_open
        /// treats those modes.
        /// </summary>
        public static string[] Names_E_mode_file =
        {
            "'READ'", "'WRITE'", "'READ_WRITE'"
        };



        /// <summary>
        /// Index into AL4.NATIVE_File_stream.All_streams. 0 means no native stream, because slot 0
        /// is never handed out.
        /// </summary>
        public int F_Handle;
        /// <summary>
        /// 0 opens for reading with FileMode.Open. 1 opens for writing with FileMode.Create, which
        /// truncates. 2 opens for read-write with FileMode.OpenOrCreate.
        /// </summary>
        public byte F_Mode;
        public static new AL4.FixAStr DATA = new AL4.FixAStr(new string[] { "" });

        /// <summary>
        /// Typed view of the inherited write reference. New points it at the object itself, while
        /// init_class_C_File_stream points the None object's write at the Dummy object.
        /// </summary>
        public new C_File_stream Write
        {
            get 
            {
                return (C_File_stream)write;
            }
            set
            {
                write = value;
            }
        }

        /// <summary>
        /// Builds an instance with both links, points Write at itself and runs Do_init_fields. It
        /// returns the hard link for the caller to hold.
        /// </summary>
        public static new AL4.Ref_obj New()
        {
            C_File_stream Result = new C_File_stream();
            Result.hard_link = new AL4.Ref_obj(Result, 0);
            Result.weak_link = new AL4.Ref_obj(Result, 1);
            Result.Write = Result;
            Do_init_fields(Result);
            return Result.hard_link;
        }

        /// <summary>
        /// Resets the inherited C_Stream fields to the same values C_Stream.Do_init_fields uses,
        /// then clears handle, path and mode. A fresh object therefore starts with handle 0, which
        /// every helper treats as no stream.
        /// </summary>
        public static void Do_init_fields(C_File_stream Result)
        {
            /* init fields from parent classes */
            Result.F_is_closed_stream = false;
            Result.F_Encoding = 0;
            Result.F_Disable_auto_detect = false;
             Result.F_line_buf="";
                         Result.F_size_line_buf = 4096;
            /* init fields of this class */
            Result.F_Handle = 0;
            Result.F_Path="";
            Result.F_Mode = 0;
        }

        /// <summary>
        /// Like New but with a different hard-link argument and no field initialisation; here it
        /// builds the None and Dummy objects.
        /// </summary>
        public static AL4.Ref_obj New_nofields()
        {
            C_File_stream Result = new C_File_stream();
            Result.hard_link = new AL4.Ref_obj(Result, 2);
            Result.weak_link = new AL4.Ref_obj(Result, 1);
            Result.Write = Result;
            return Result.hard_link;
        }

        /// <summary>
        /// Builds a normal instance and passes it to owner through Owned_by before returning it.
        /// </summary>
        public static AL4.Ref_obj New_owned(AL4.Ref_obj owner)
        {
            AL4.Ref_obj Result = New();
            ((AL4.AL4_object)Result.Obj).Owned_by(owner);
            return Result;
        }

        /// <summary>
        /// Must run before NoneObj_C_File_stream or DummyObj_C_File_stream is used. The None object
        /// gets a hard-link count of -1 and the NONE flag. Its write reference points at the Dummy
        /// object, so code that assigns fields through Obj.write on the None object changes the
        /// Dummy object instead. Both placeholders get Noneclass methods.
        /// </summary>
        public static void init_class_C_File_stream()
        {
            NoneObj_C_File_stream = (C_File_stream)New_nofields().Obj;
            NoneObj_C_File_stream.hard_link.Count = -1;
            ((C_File_stream)NoneObj_C_File_stream).Is_NONE_object = true;
            DummyObj_C_File_stream = (C_File_stream)New_nofields().Obj;
            ((C_File_stream)NoneObj_C_File_stream).write = DummyObj_C_File_stream;
            NoneObj_C_File_stream.DO = new Noneclass_C_File_stream(NoneObj_C_File_stream);

            DummyObj_C_File_stream.DO = new Noneclass_C_File_stream(DummyObj_C_File_stream);

        }

        /// <summary>
        /// Links this class's None object to the None object of the base stream class.
        /// </summary>
        public override AL4.AL4_object NONE_base_obj()
        {
            return C_Stream.NoneObj_C_Stream;
        }

        public override AL4.Ref_obj NONE_obj_instance()
        {
            return NoneObj_C_File_stream.hard_link;
        }

        public new Methods_C_File_stream Do {
            get { return (Methods_C_File_stream)DO; }
        }
        /// <summary>
        /// имя файла
        /// </summary>
        public string F_Path="";

        /// <summary>
        /// Every instance, placeholders included, first gets the real method set;
        /// init_class_C_File_stream then replaces it for the placeholders.
        /// </summary>
        public C_File_stream()
        {
            DO=new Methods_C_File_stream((C_File_stream)this);
        }



        /// <summary>
        /// Opens an existing file for reading. When C_File_path.M_Exists reports the path missing,
        /// the None object's hard link comes back and nothing is opened. Otherwise a new instance
        /// gets mode 0 and the handle from M_file_stream_open.
        /// </summary>
        public static  AL4.Ref_obj M_Read_file_stream(string X_Path)


        {
            AL4.Ref_obj Result = C_File_stream.NoneObj_C_File_stream.hard_link;
            if (!C_File_path.M_Exists(X_Path))
            {
                return Result;
            }

            // Fields are set through write, which for an object made by New is the object itself.
            AL4.AL4_object.Object_assign_hard(ref Result, C_File_stream.New().Obj);
            ((C_File_stream)Result.Obj.write).F_Path = X_Path;
            ((C_File_stream)Result.Obj.write).F_Mode = 0;
            ((C_File_stream)Result.Obj.write).F_Handle = C_File_stream.M_file_stream_open(((C_File_stream)Result.Obj).F_Path, ((C_File_stream)Result.Obj).F_Mode);
            return Result;
                
			 

        }

        /// <summary>
        /// Opens a file for writing. X_Can_read false gives mode 1, so an existing file is
        /// truncated. X_Can_read true gives mode 2, so an existing file is opened and its contents
        /// kept. Unlike M_Read_file_stream, no existence check is made.
        /// </summary>
        public static  AL4.Ref_obj M_Write_file_stream(string X_Path, bool X_Can_read)


        {
            AL4.Ref_obj Result = C_File_stream.NoneObj_C_File_stream.hard_link;
            byte F_Access_mode=0;


            C_System_functions.M_Stop_if_test(X_Path);

            F_Access_mode=(byte)(1);
            if (X_Can_read)
            {
                F_Access_mode=(byte)(2);
             }

            AL4.AL4_object.Object_assign_hard(ref Result, C_File_stream.New().Obj);
            ((C_File_stream)Result.Obj.write).F_Path = X_Path;
            ((C_File_stream)Result.Obj.write).F_Mode = (byte)F_Access_mode;
            ((C_File_stream)Result.Obj.write).F_Handle = C_File_stream.M_file_stream_open(((C_File_stream)Result.Obj).F_Path, ((C_File_stream)Result.Obj).F_Mode);
            return Result;
                
			 

        }

        /// <summary>
        /// Reserves a slot and opens the file into it. Slot 0 is filled with null on first use.
        /// LastIndexOf(null) picks the highest null slot, and if that is slot 0 a new slot is
        /// appended. Example: [null, s1, null, s3] gives handle 2, and [null, s1] gives handle 2
        /// after appending. If FileStream throws, the error goes to Any_exception and the handle is
        /// still returned. Its slot stays null, so the handle helpers treat it as having no stream.
        /// </summary>
        public static  int M_file_stream_open(string X_Path,byte X_Mode)


        {
            int Result=0;
            int X_New_handle=0;
            FileAccess fa=FileAccess.Read;
            FileMode fm=FileMode.Open;
            FileStream fs;
            if (AL4.NATIVE_File_stream.All_streams.Count()==0)
            {
                AL4.NATIVE_File_stream.All_streams.Add(null);
             }

            X_New_handle=AL4.NATIVE_File_stream.All_streams.LastIndexOf(null);
            if (X_New_handle <= 0)
            {
                X_New_handle=AL4.NATIVE_File_stream.All_streams.Count();
                AL4.NATIVE_File_stream.All_streams.Add(null);
             }

            // Mode 0, and any value other than 1 or 2, keeps the Read and Open defaults.
            switch (X_Mode)
            {
                case 1:
                    
                    fa=FileAccess.Write;
fm=FileMode.Create;
                    break;
                case 2:
                    
                    fa=FileAccess.ReadWrite;
fm=FileMode.OpenOrCreate;
                    break;
                
             }

            try
            {
                fs = (new FileStream(X_Path,fm,fa));
                // The FileStream is wrapped in a 16384-byte BufferedStream, and only the wrapper
                // is stored in the slot.
                AL4.NATIVE_File_stream.All_streams[X_New_handle]=(new BufferedStream(fs,16384));
            }
            catch (Exception e)
            {
                AL4.AL4_system.Any_exception(e);
            }

            Result=X_New_handle;
            return Result;
        }

        /// <summary>
        /// Clears the slot so M_file_stream_open can reuse it. The stream itself is not closed
        /// here, so callers close first, as Methods_C_File_stream.DESTRUCT does through M_Close.
        /// </summary>
        public static  void M_destroy_file_stream(int X_Handle)


        {
            if (X_Handle < 1 || X_Handle >= AL4.NATIVE_File_stream.All_streams.Count())
            {
                return;
            }

            if (AL4.NATIVE_File_stream.All_streams[X_Handle]==null)
            {
                return;
             }

            AL4.NATIVE_File_stream.All_streams[X_Handle]=null;
        }

        /// <summary>
        /// Returns the length in bytes as a double. It returns 0 for an out-of-range handle, an
        /// empty slot, a set X_Is_closed, a stream that cannot read (such as a write-only mode 1
        /// stream) or any exception.
        /// </summary>
        public static  double M_get_Size(int X_Handle,bool X_Is_closed)


        {
            double Result=0;

                    try
            {
                if (X_Handle < 1 || X_Handle >= AL4.NATIVE_File_stream.All_streams.Count() || AL4.NATIVE_File_stream.All_streams[X_Handle]==null || X_Is_closed)
                {
                    Result=0;
                }
                else
                {
                    BufferedStream fs = AL4.NATIVE_File_stream.All_streams[X_Handle];
                    if (!fs.CanRead)
                    {
                        return Result;
                    }
                    Result=fs.Length;
                }

                return Result;
            


            }
            catch (Exception )
            {
                
                return Result;
            }
        }

        /// <summary>
        /// Returns the position as a double, or 0 for a bad handle, an empty slot or a set closed
        /// flag. Unlike M_get_Size it has no catch, so an exception from Position reaches the
        /// caller.
        /// </summary>
        public static  double M_get_Position(int X_Handle, bool X_Is_closed)


        {
            double Result=0;
            if (X_Handle < 1 || X_Handle >= AL4.NATIVE_File_stream.All_streams.Count() || AL4.NATIVE_File_stream.All_streams[X_Handle]==null || X_Is_closed)
            {
                Result=0;
            }
            else
            {
                Result=AL4.NATIVE_File_stream.All_streams[X_Handle].Position;
            }

            return Result;
        }

        /// <summary>
        /// X_Disp 1 adds X_New to the current position, 2 adds it to the length, and any other
        /// value uses it as an absolute offset. X_New is truncated to long and the target is
        /// clamped to 0..Length. Example with length 100 and position 40: (-10, 1) gives 30, (-10,
        /// 2) gives 90, (5, 2) gives 100 and (-50, 0) gives 0. A bad handle or an unseekable stream
        /// returns early, and exceptions are swallowed.
        /// </summary>
        public static  void M_do_Set_pos(int X_Handle,double X_New,byte X_Disp)


            {
            BufferedStream fs=null;
                long lpos=0;
            
            try
            {
                if (X_Handle < 1 || X_Handle >= AL4.NATIVE_File_stream.All_streams.Count() || AL4.NATIVE_File_stream.All_streams[X_Handle]==null)
                {
                    
                    return;
                 }
                                fs=AL4.NATIVE_File_stream.All_streams[X_Handle];
                if (!fs.CanSeek)
                {
                    
                    return;
                 }
                
                // If the position is past the current length, the length is first extended to the
                // position, so the clamp below works against that larger length.
                if (fs.Position > fs.Length)
                {
                    
                    fs.SetLength(fs.Position);
                 }
                // Pushes buffered data out before Length and Position are used to compute the
                // target.
                fs.Flush();
                lpos=(long)X_New;
                switch (X_Disp)
                {
                    default:
                        ;
                        break;
                    case 1:
                        
                            lpos += fs.Position;
                            break;
                    case 2:
                        
                            lpos=fs.Length + lpos;
                            break;
                    
                 }

                if (lpos < 0)
                {
                    
                    lpos=0;
                 }

                if (lpos >= fs.Length)
                {
                    
                    lpos=fs.Length;
                 }

                fs.Seek(lpos,SeekOrigin.Begin);
            }
            catch (Exception )
            {
                
            }
        }

        /// <summary>
        /// Closes the BufferedStream for a valid handle but leaves it in its slot;
        /// M_destroy_file_stream is what frees the slot. Exceptions during close are swallowed.
        /// </summary>
        public static  void M_do_Close(int X_Handle)


        {
            BufferedStream fs=null;
            try
            {
                if (X_Handle < 1 || X_Handle >= AL4.NATIVE_File_stream.All_streams.Count() || AL4.NATIVE_File_stream.All_streams[X_Handle]==null)
                {
                    return;
                }

                fs=AL4.NATIVE_File_stream.All_streams[X_Handle];
                fs?.Close();
            }
            catch (Exception )
            {
                
            }
        }

        /// <summary>
        /// Clamps negative values to 0; M_Load_bytes uses it on a read count.
        /// </summary>
        public static  int M_minimum_index(int X_I)


        {
             int Result=0;
            
            Result=X_I;
            if (X_I < 0)
            {
                
                Result=0;
             }

            return Result;
        }

        /// <summary>
        /// Reads at most X_Dest.Count bytes, and no more than remain before the end, into a
        /// temporary array. Only the bytes actually read are copied to the start of X_Dest, and
        /// later elements keep their old values. Example: X_Dest has 10 elements, length is 25 and
        /// position is 20, so 5 bytes are requested. A bad handle, an empty slot or a stream that
        /// cannot read returns 0. Exceptions go to Any_exception and the current Result is
        /// returned.
        /// </summary>
        public static  int M_do_Read_bytes(int X_Handle,AL4.ArrayByte X_Dest)


            {
            int Result=0;
            if (X_Handle < 1 || X_Handle >= AL4.NATIVE_File_stream.All_streams.Count() || AL4.NATIVE_File_stream.All_streams[X_Handle]==null)
            {
                return 0;
            }
            BufferedStream fs = AL4.NATIVE_File_stream.All_streams[X_Handle];
            if (!fs.CanRead)
            {
                return 0;
             }
            byte[] arr;
            int len=0;
            int _i=0;
            try
            {
                arr=new byte[X_Dest.Count];
                len=X_Dest.Count;
                if (len > fs.Length - fs.Position)
                {
                    
                    len=(int)(fs.Length - fs.Position);
                 }

                                Result=fs.Read(arr,0,len);
                                int _i_end1=Result;
                for (_i=0; _i < _i_end1; _i++)
                {
                    X_Dest[_i]=arr[_i];
                }
            }
            catch (Exception e)
            {
                AL4.AL4_system.Any_exception(e);
            }

            return Result;
        }

        /// <summary>
        /// Writes all of X_Source and returns how far the position moved, which is the byte count
        /// on success. A bad handle or an empty slot returns 0 without writing. Exceptions go to
        /// Any_exception.
        /// </summary>
        public static  int M_do_Write_bytes(int X_Handle, AL4.ArrayByte X_Source)


        {
              int Result=0;
            if (X_Handle < 1 || X_Handle >= AL4.NATIVE_File_stream.All_streams.Count() || AL4.NATIVE_File_stream.All_streams[X_Handle]==null)
            {
                return 0;
             }

            BufferedStream fs = AL4.NATIVE_File_stream.All_streams[X_Handle];
            long lbefore=0;
            byte[] arr;
            try
            {
                lbefore=fs.Position;
                arr=new byte[X_Source.Count];
                X_Source.ToBytes(arr,0,X_Source.Count);
                fs.Write(arr,0,X_Source.Count);

                Result=(int)(fs.Position - lbefore);
            }
            catch (Exception e)
            {
                AL4.AL4_system.Any_exception(e);
            }

            return Result;
        }
    }

    /// <summary>
    /// Method set for the None and Dummy placeholders. Each override here does nothing and returns
    /// 0 or false, so calls on a placeholder never reach a native stream.
    /// </summary>
    public class Noneclass_C_File_stream : Methods_C_File_stream
        {
            public Noneclass_C_File_stream(C_File_stream obj_this) : base(obj_this)
            {
            }

            public override void Erase()
            {
            }
        public override  double M_Size()

        {
             return 0;
        }public override  double M_Position()

        {
             return 0;
        }public override void M_Set_pos(double X_New, byte X_Disp)

        {
        }public override  bool M_Ended()

        {
             return false;
        }public override void M_Close()

        {
        }public override  bool M_Closed()

        {
             return false;
        }public override  bool M_Load_bytes(AL4.ArrayByte X_Dest, int X_Count)

        {
             return false;
        }public override  int M_Read_bytes(AL4.ArrayByte X_Dest)

        {
             return 0;
        }public override  int M_Save_bytes(AL4.ArrayByte X_Source)

        {
             return 0;
        }
        }
}
