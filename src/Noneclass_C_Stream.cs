/*
 * Method set for a C_Stream object in which every override shown here has an empty body or returns
 * a constant. Reads return zero, false or an empty string, and writes and encoding calls are
 * dropped. So code that calls a stream through this set gets no data and no errors. Its
 * constructor passes the object on to the Methods_C_Stream base.
 */
using System;
using AL4;


namespace AL4_project 
 {
 public class Noneclass_C_Stream:Methods_C_Stream
    {
    public Noneclass_C_Stream(C_Stream obj_this ):base(obj_this)
      {}

    public override void Erase()
      {}


  public override double M_Size()
   {return 0;}

  public override double M_Position()
   {return 0;}

  public override void M_Set_pos(double X_New ,byte X_Disp)
   {}

  public override void M_Rewind()
   {}

  /// <summary>
  /// Always reports that the stream has not ended, so a loop that stops only on M_Ended would never
  /// finish; such a loop must also stop when M_Read_bytes returns 0.
  /// </summary>
  public override bool M_Ended()
   {return false;}

  public override bool M_ended_wo_line_buf()
   {return false;}

  public override void M_Close()
   {}

  /// <summary>
  /// Reports the stream as open even after M_Close, since closing does nothing here.
  /// </summary>
  public override bool M_Closed()
   {return false;}

  /// <summary>
  /// Returns false and leaves X_Dest unchanged.
  /// </summary>
  public override bool M_Load_bytes(ArrayByte X_Dest ,int X_Count)
   {
   return false;
   }

  public override int M_Read_bytes(ArrayByte X_Dest)
   {
   return 0;
   }

  public override byte M_Read_byte()
   {
   return 0;
   }

  public override int M_Read_word()
   {
   return 0;
   }

  public override int M_Read_dword()
   {
   return 0;
   }

  public override int M_Save_bytes(ArrayByte X_Source)
   {
   return 0;
   }

  public override void M_Write_byte(byte X_B )
   {
   ;
   }

  public override void M_Copy_stream(Ref_obj X_Source)
   {
   ;
   }

  public override void M_Copy_part_of_stream(Ref_obj X_Source ,double X_Len )
   {
   ;
   ;
   ;
   ;
   }

  public override void M_Set_encoding(byte X_Value )
   {
   ;
   ;
   }

  public override void M_Detect_encoding()
   {
   ;
   }

  public override void M_auto_detect_encoding()
   {
   ;
   }

  public override String M_Get_string(int X_Len)
   {return "";}

  //local
  public override String M_get_string_LOCAL(int X_Len)
   {return "";}

  public override void M_append_buffer_utf8(ArrayByte X_Buffer )
   {
   ;
   }

  public override String M_Get_line()
   {return "";}

  public override String M_do_get_line()
   {return "";}

  public override void M_Write(string X_S )
   {
   ;
   }

  /// <summary>
  /// Both string writers return false, so callers can see that nothing was written.
  /// </summary>
  public override bool M_Write_string(String X_S)
   {return false;}

  public override bool M_Write_line(String X_S)
   {return false;}

  public override void M_Write_bom()
   {
   ;
   }

    }//of Noneclass_C_Stream
  
 } //of namespace AL4_project
