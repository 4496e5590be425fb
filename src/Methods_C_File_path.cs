/*
 * Declares a P/Invoke binding to shell32's SHFileOperation and its SHFILEOPSTRUCT argument,
 * alongside a method holder whose THIS property returns the attached object as a C_File_path.
 */
using System;
using System.Runtime.InteropServices;
using AL4;

namespace AL4_project
{
    public class Methods_C_File_path : Methods_AL4_object
    {
		[DllImport("shell32.dll",
        		CharSet=CharSet.Auto)]

		public static extern int SHFileOperation(ref SHFILEOPSTRUCT FileOp);


		/// <summary>
		/// The native function reads these fields in declaration order, packed with Pack=1, so
		/// their order and types must not change.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,Pack=1,
		CharSet=CharSet.Auto)]

		public struct SHFILEOPSTRUCT
		{
		    public IntPtr hwnd;
		    [MarshalAs(UnmanagedType.U4)]
		    public int wFunc;
		
		    public string pFrom;
		    public string pTo;
		    public short fFlags;
		    [MarshalAs(UnmanagedType.Bool)]
		    public Boolean fAnyOperationsAborted;
		    public IntPtr hNameMappings;
		    public string lpszProgressTitle;
		}


        public C_File_path THIS
        {
            get { return (C_File_path)This_obj;}
        }
        
        public Methods_C_File_path(C_File_path obj_this) { This_obj = obj_this;}
        public Methods_C_File_path() {}
        
    }
}
