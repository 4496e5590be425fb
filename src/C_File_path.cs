/*
 * Static helpers that wrap System.IO and one Windows shell call for file and directory work:
 * existence tests, delete and recycle, rename/move/copy, directory catalogs, path-string
 * splitting, file times and attributes, size formatting and whole-file text I/O. Most public M_
 * methods check their inputs first (existence, and in test mode a "test" path guard) and then hand
 * off to a lower-case worker that makes the actual call. Nearly all workers swallow exceptions and
 * return silently or return default values. M_Catalog_detailed builds one St_file_detail per
 * catalog entry through M_File_detail, which reads raw data from M_native_File_details. Times are
 * stored as milliseconds on the OLE Automation date scale. The class-init methods must run before
 * NONE_obj_instance is used, because they create the NONE sentinels it returns.
 */
using AL4;
using System;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;

namespace AL4_project {
/*$CLASS_MODIFIER$*/public class C_File_path : AL4.AL4_object {
/*$CLASS_MODIFIER$*/public class St_file_detail : AL4.Structure_any {
    /// <summary>
    /// Nine flags, set by M_File_detail. Index i has the meaning of Names_E_file_attr[i]: READONLY,
    /// HIDDEN, SYSTEM, DIRECTORY, ARCHIVE, NORMAL, TEMPORARY, COMPRESSED, OFFLINE.
    /// </summary>
    public AL4.FixABool f_Attr;
    /// <summary>
    /// Length in bytes. It stays 0 for directories, wildcard paths, or when attributes could not be
    /// read.
    /// </summary>
    public double f_Size;
    /// <summary>
    /// This and the next two times are OLE Automation day counts multiplied by 24 * 3,600,000, so
    /// they are milliseconds. For example, OA date 45000.5 is stored as 3,888,043,200,000.
    /// </summary>
    public double f_Creation;
    public double f_Modified;
    public double f_Accessed;
    public static St_file_detail NoneObj_St_file_detail /*$CLASS_MODIFIER$*/;
    public static St_file_detail DummyObj_St_file_detail /*$CLASS_MODIFIER$*/;
    public St_file_detail()
        {
     f_Attr = new AL4.FixABool(9);
        }
    /// <summary>
    /// Builds a new instance with its own hard and weak links and a self Write. The attribute array
    /// is copied through Clone_array, so the clone does not share flags with the source. The
    /// clone's hard link is returned.
    /// </summary>
    public override AL4.Ref_obj Clone() {
        St_file_detail temp_obj;
        temp_obj = new St_file_detail();
        temp_obj.hard_link = new Ref_obj(temp_obj, 0);
        temp_obj.weak_link = new Ref_obj(temp_obj, 1);
        temp_obj.Write = temp_obj;
        temp_obj.f_Attr = (AL4.FixABool)f_Attr.Clone_array();
        temp_obj.f_Size = f_Size;
        temp_obj.f_Creation = f_Creation;
        temp_obj.f_Modified = f_Modified;
        temp_obj.f_Accessed = f_Accessed;
        return temp_obj.hard_link;
    }

    public St_file_detail Write {
        get {
            return (St_file_detail)write;
        }
        set {
            write = value;
            }
    }
    
    /// <summary>
    /// Standard constructor path: the hard link takes 0 and the weak link takes 1, Write points to
    /// the object itself, and Do_init_fields resets every field before the hard link is returned.
    /// </summary>
    public static Ref_obj New() {
        St_file_detail Result;
        Result = new St_file_detail();
        Result.hard_link = new Ref_obj(Result, 0);
        Result.weak_link = new Ref_obj(Result, 1);
        Result.Write = Result;
        // Fields;
        Do_init_fields(Result);
        return Result.hard_link;
    }

    /// <summary>
    /// Replaces f_Attr with a fresh nine-flag array and zeros the size and all three times. This is
    /// also the state M_File_detail returns for an empty path.
    /// </summary>
    public static void Do_init_fields(St_file_detail Result) {
        Result.f_Attr = new AL4.FixABool(9);
        Result.f_Size = 0.0;
        Result.f_Creation = 0.0;
        Result.f_Modified = 0.0;
        Result.f_Accessed = 0.0;
    }

    /// <summary>
    /// Same as New, except the hard link is created with 2 instead of 0 and Do_init_fields is
    /// skipped. The class-init method builds its sentinel objects this way.
    /// </summary>
    public static Ref_obj New_nofields() {
        St_file_detail Result;
        Result = new St_file_detail();
        Result.hard_link = new Ref_obj(Result, 2);
        Result.weak_link = new Ref_obj(Result, 1);
        Result.Write = Result;
        return Result.hard_link;
    }
    /// <summary>
    /// Creates through New and then registers the given owner with Owned_by, so the caller gets an
    /// already-owned reference.
    /// </summary>
    public static Ref_obj New_owned(Ref_obj owner)
        {
     Ref_obj Result;
        Result = New();
        Result.Obj.Owned_by(owner);
        return Result;
        }
    /// <summary>
    /// Builds the NONE sentinel: its hard-link count is -1 and Is_NONE_object is set. Its write
    /// field points to a separate dummy instance, so Write on the sentinel returns the dummy, not
    /// the sentinel itself.
    /// </summary>
    public static void init_class_St_file_detail() {
        NoneObj_St_file_detail = (St_file_detail)New_nofields().Obj;
            NoneObj_St_file_detail.hard_link.Count = -1;
        NoneObj_St_file_detail.Is_NONE_object = true;
        DummyObj_St_file_detail = (St_file_detail)New_nofields().Obj;
        NoneObj_St_file_detail.write = DummyObj_St_file_detail;
    }
    public override AL4.AL4_object NONE_base_obj() {
        return null;
    }    
    public override AL4.Ref_obj NONE_obj_instance() {
        return NoneObj_St_file_detail.hard_link;
    }
    
    } /*$END_CLASS$*//*St_file_detail*/

    public static int First_localize_item = 0;
    public static C_File_path NoneObj_C_File_path /*$CLASS_MODIFIER$*/;
    public static C_File_path DummyObj_C_File_path /*$CLASS_MODIFIER$*/;
    /// <summary>
    /// Display names for the nine attribute flags, filled by the static constructor.
    /// </summary>
    public static string[] Names_E_file_attr /*$CLASS_MODIFIER$*/;
    public static FixAStr DATA /*$CLASS_MODIFIER$*/;
    
    public C_File_path Write {
        get {
            return (C_File_path)write;
        }
        set {
            write = value;
            }
    }
    
    public static Ref_obj New() {
        C_File_path Result;
        Result = new C_File_path();
        Result.hard_link = new Ref_obj(Result, 0);
        Result.weak_link = new Ref_obj(Result, 1);
        Result.Write = Result;
        // Fields;
        Do_init_fields(Result);
        return Result.hard_link;
    }

    public static void Do_init_fields(C_File_path Result) {
    }

    public static Ref_obj New_nofields() {
        C_File_path Result;
        Result = new C_File_path();
        Result.hard_link = new Ref_obj(Result, 2);
        Result.weak_link = new Ref_obj(Result, 1);
        Result.Write = Result;
        return Result.hard_link;
    }
    public static Ref_obj New_owned(Ref_obj owner)
        {
     Ref_obj Result;
        Result = New();
        Result.Obj.Owned_by(owner);
        return Result;
        }
    /// <summary>
    /// Same sentinel setup as for St_file_detail. In addition, the NONE and dummy objects get a
    /// Noneclass_C_File_path as DO, whose Erase does nothing.
    /// </summary>
    public static void init_class_C_File_path() {
        NoneObj_C_File_path = (C_File_path)New_nofields().Obj;
            NoneObj_C_File_path.hard_link.Count = -1;
        NoneObj_C_File_path.Is_NONE_object = true;
        DummyObj_C_File_path = (C_File_path)New_nofields().Obj;
        NoneObj_C_File_path.write = DummyObj_C_File_path;
        NoneObj_C_File_path.DO = new Noneclass_C_File_path(NoneObj_C_File_path);
        DummyObj_C_File_path.DO = new Noneclass_C_File_path(DummyObj_C_File_path);
    }
    public override AL4.AL4_object NONE_base_obj() {
        return null;
    }    
    public override AL4.Ref_obj NONE_obj_instance() {
        return NoneObj_C_File_path.hard_link;
    }
    
    
/*#=====CLASS_OBJECT_METHODS====IN=INTERFACE====START============*/


    public Methods_C_File_path Do {
        get {
            return (Methods_C_File_path)DO;
        }
    }

    /// <summary>
    /// Every ordinary instance gets a Methods_C_File_path as DO. init_class_C_File_path replaces it
    /// on the two sentinels.
    /// </summary>
    public C_File_path() {
        DO = new Methods_C_File_path(this);
    }
    
    
    /// <summary>
    /// Empty or whitespace-only paths are false without touching the disk. Directories also give
    /// false, because File.Exists and Directory.GetFiles only see files; callers that accept
    /// folders test M_Directory_exists separately.
    /// </summary>
    public static bool M_Exists(string X_Path) {
        bool Result = false;
        if ("".Equals(C_String_functions.M_Trim(X_Path))) return Result;
        // Handle network paths properly using do_Exists method
        Result = M_do_Exists(X_Path);
        return Result;
    }
    
    public static bool M_do_Exists(string X_Path) {
        bool Result = false;
        
        // Primary attempt
        if (System.IO.File.Exists(X_Path)) return true;
        
        // If it fails, list the directory and compare the found files case-insensitively
        try {
            // GetDirectoryName gives "" for a bare name such as "a.txt" and null for a root, and
            // in both cases the fallback is skipped. Otherwise the file name is used as the search
            // pattern, and each hit is compared with the lower-cased input. For example,
            // "C:\Data\Report.TXT" matches a found "C:\Data\report.txt".
            var dir = System.IO.Path.GetDirectoryName(X_Path);
            if (dir != null && dir != "") {
                string fileName = System.IO.Path.GetFileName(X_Path);
                var files = System.IO.Directory.GetFiles(dir, fileName, System.IO.SearchOption.TopDirectoryOnly);
                if (files.Length > 0) {
                   X_Path = X_Path.ToLower();
                   for (int i = files.Length - 1; i >= 0; i--) {
                       string current = files[i].ToLower();
                       if (current == X_Path) return true;
                   }
                }
            }
        }
        catch {
             // Ignore errors (e.g. access denied, invalid path chars)
        }
        
        Result = false;
        return Result;
    }
    
    
    /// <summary>
    /// A directory path goes straight to M_delete_dir. For a file, the method returns quietly when
    /// its folder part is non-empty but missing, or when M_Exists says the file is absent.
    /// </summary>
    public static void M_Delete_file(string X_File) {
        bool Is_dir = false;
        string path = "";
        Is_dir = M_Directory_exists(X_File);
        if ( ! (Is_dir)) {
            path = M_Extract_path(X_File);
            if ((! ("".Equals(path)) && ! (M_Directory_exists(path))) || ! (M_Exists(X_File))) return ;
        }
        // In test mode, any path without "test" (case-insensitive) stops the program before
        // anything is deleted.
        if (C_System_functions.M_TEST() && ! (C_String_functions.M_Lower(X_File).Contains("test"))) AL4.AL4_system.STOP("In test mode, only TEST files can be deleted");
        if (Is_dir) M_delete_dir(X_File); else M_delete(X_File);
    }

    /// <summary>
    /// Errors such as a missing, locked or read-only file are ignored, so the caller cannot tell
    /// whether the file is gone.
    /// </summary>
    public static void M_delete(string X_Path) {
        try {
            System.IO.File.Delete(X_Path);
        }
        catch {
        }
    }
    
    /// <summary>
    /// Directory.Delete without the recursive flag only removes empty directories. For a non-empty
    /// one it throws, and that exception is swallowed here.
    /// </summary>
    public static void M_delete_dir(string X_Path) {
        try {
            System.IO.Directory.Delete(X_Path);
        }
        catch {
        }
    }
    
    /// <summary>
    /// The argument may hold several paths separated by ";". Each ";" becomes a NUL and two NULs
    /// are appended, giving the double-NUL list that SHFileOperation expects. For example,
    /// "a.txt;b.txt" becomes "a.txt\0b.txt\0\0". The test-mode guard checks the whole joined string
    /// once.
    /// </summary>
    public static void M_Recycle_file(string X_File) {
        if (C_System_functions.M_TEST() && ! (C_String_functions.M_Lower(X_File).Contains("test"))) AL4.AL4_system.STOP("In test mode, only TEST files can be deleted");
        M_recycle(C_String_functions.M_Replace_all(X_File, ";", '\x00'.ToString()) + '\x00' + '\x00');
    }

    /// <summary>
    /// FO_DELETE together with FOF_ALLOWUNDO asks the shell to move the items to the Recycle Bin,
    /// and FOF_NOCONFIRMATION suppresses the prompts. The return code of SHFileOperation is not
    /// checked.
    /// </summary>
    public static void M_recycle(string X_Path) {
        const int FO_DELETE = 3;       // delete operation
        const short FOF_ALLOWUNDO = 64;        //Preserve undo information, if possible//
        const short FOF_NOCONFIRMATION = 16; //0x0010  Respond with "Yes to All" for any dialog box that is displayed//
        var fileop = new Methods_C_File_path.SHFILEOPSTRUCT();
        
        try {
            fileop.wFunc = FO_DELETE;
            fileop.fFlags = (short)(FOF_ALLOWUNDO | FOF_NOCONFIRMATION);
            fileop.pFrom = X_Path;
            Methods_C_File_path.SHFileOperation(ref fileop);
        }
        catch {
        }
    }

    /// <summary>
    /// Does nothing unless the source exists as a file or a directory. When both tests pass, the
    /// file branch wins. In test mode, both the old and the new path must contain "test".
    /// </summary>
    public static void M_Rename(string X_Path, string X_New) {
        bool Is_file = false;
        bool Is_dir = false;
        // Test if the path exists:
        Is_file = M_Exists(X_Path);
        Is_dir = M_Directory_exists(X_Path);
        if ( ! (Is_file) && ! (Is_dir)) return ;
        if (C_System_functions.M_TEST()) {
            if ( ! (C_String_functions.M_Lower(X_Path).Contains("test")) || ! (C_String_functions.M_Lower(X_New).Contains("test"))) AL4.AL4_system.STOP("In TEST mode only TEST files can be renamed and only to TEST places");
        }
        if (Is_file) M_rename_file(X_Path, X_New); else M_rename_dir(X_Path, X_New);
    }

    /// <summary>
    /// Unlike M_rename_dir, an existing destination file is overwritten.
    /// </summary>
    public static void M_rename_file(string X_Path, string X_New) {
        try {
            
            // if the source does not exist do nothing
            if (!System.IO.File.Exists(X_Path)) return;
            
            // if destination exists, we must remove it first because Move fails if dest exists
            if (System.IO.File.Exists(X_New) && !string.Equals(System.IO.Path.GetFullPath(X_New), System.IO.Path.GetFullPath(X_Path), System.OperatingSystem.IsWindows() ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal)) {
                // The delete is skipped when both paths resolve to the same full path
                // (case-insensitive on Windows). Without that check, a case-only rename such as
                // "X.txt" to "x.txt" would delete the source before the move.
                System.IO.File.Delete(X_New);
            }
            
            // Double check source existence right before move
            if (System.IO.File.Exists(X_Path)) {
                System.IO.File.Move(X_Path, X_New);
            }
        }
        catch (System.Exception) {
        }
    }
 
    /// <summary>
    /// Refuses silently when the destination directory already exists, so directory renames never
    /// overwrite anything.
    /// </summary>
    public static void M_rename_dir(string X_Path, string X_New) {
        try {
            // if the source does not exist do nothing. 
            if (!System.IO.Directory.Exists(X_Path)) return;
            
            // if destination exists, do nothing
            if (System.IO.Directory.Exists(X_New)) return;
            
            if (System.IO.Directory.Exists(X_Path)) {
                System.IO.Directory.Move(X_Path, X_New);
            }
        }
        catch {
        }
    }
    
    /// <summary>
    /// This is only an alias for M_Rename, so it has the same existence and test-mode checks and
    /// also moves directories.
    /// </summary>
    public static void M_Move_file(string X_Path, string X_New) {
        M_Rename(X_Path, X_New);
    }
    
    /// <summary>
    /// The source must be an existing file, and the destination's folder part must exist. A bare
    /// destination name gives an empty folder part, Directory.Exists("") is false, and so that copy
    /// is skipped.
    /// </summary>
    public static void M_Copy_file(string X_S, string X_D) {
        // Check if destination folder exists:
        if ( ! (M_Exists(X_S))) return ;
        if ( ! (M_Directory_exists(M_Extract_path(X_D)))) return ;
        C_System_functions.M_Stop_if_test(X_S);
        C_System_functions.M_Stop_if_test(X_D);
        M_do_copy_file(X_S, X_D);
    }
    
    public static void M_do_copy_file(string X_S, string X_D) {
        // Copy, overwriting the destination:
        
        try {
            // The true argument overwrites an existing destination. Failures are ignored.
            System.IO.File.Copy(X_S, X_D, true);
        }
        catch {
        }
    }
    
    public static bool M_Directory_exists(string X_Path) {
        bool Result = false;
        Result = System.IO.Directory.Exists(X_Path);
        return Result;
    }
    
    /// <summary>
    /// CreateDirectory also creates any missing parent folders and succeeds if the folder already
    /// exists. Other errors are swallowed.
    /// </summary>
    public static void M_Create_dir(string X_Path) {
        if (X_Path == "") return ;
        // Create dir:
        
        try {
            System.IO.Directory.CreateDirectory(X_Path);
        }
        catch {
        }
    }
    
    /// <summary>
    /// Fills X_Cat with bare names only: all subdirectories first, each with "\" appended, then the
    /// top-level files, in the order the OS returns them. X_Cat is cleared first, so a missing
    /// directory leaves it empty. If listing fails part-way, the exception is reported and the list
    /// stays partial.
    /// </summary>
    public static void M_Catalog(string X_Dir, ArrayStr X_Cat) {
        string dir = "";
        X_Cat.Clear();
        // Add "\" to the path of not there
        dir = C_String_functions.M_Trailing_slash(X_Dir);
        if ( ! (M_Directory_exists(dir))) return ;
        try {
            
            // Get the directories:
            string[] dirs = System.IO.Directory.GetDirectories(dir);
            string[] files = System.IO.Directory.GetFiles(dir, "*.*", System.IO.SearchOption.TopDirectoryOnly);
            
            // Handle directories:
            for (int i = 0, ub = ((int)(dirs.Length) - 1); i <= ub; i++) {
                // add to catalog:
                X_Cat.Add(Path.GetFileName(dirs[i]) + "\\");
            }
        
            // Handle files:
            for (int i = 0, ub = ((int)(files.Length) - 1); i <= ub; i++) {
                // add to catalog:
                X_Cat.Add(Path.GetFileName(files[i]));
            }
        }
        catch (Exception e) {
            AL4.AL4_system.Any_exception(e);
        }
        
    }
    
    /// <summary>
    /// Same as M_Catalog with the arguments in the opposite order.
    /// </summary>
    public static void M_Get_cat(ArrayStr X_Cat, string X_Path) {
        M_Catalog(X_Path, X_Cat);
    }
    
    /// <summary>
    /// After the call, X_Det runs parallel to X_Cat: entry i holds the St_file_detail for catalog
    /// name i. Directory names lose their trailing separator before the lookup.
    /// </summary>
    public static void M_Catalog_detailed(string X_Dir, ArrayStr X_Cat,
     ArrayObjHard X_Det) {
        string dir = "";
        string file = "";
        // One local hard reference is reused for every entry. Object_assign_hard repoints it to
        // each new detail before it is added, and finally releases it once on every exit path.
        Ref_obj detail = St_file_detail.New();
        
        // Level 2 try:
        try {
            X_Cat.Clear();
            X_Det.Clear();
            
            // get the catalog first:
            M_Catalog(X_Dir, X_Cat);
            dir = C_String_functions.M_Trailing_slash(X_Dir);
            
            for (int i = X_Cat.Count, ub = ((int)(i) - 1), LCV = 0; LCV <= ub; LCV++) {
                file = X_Cat.get_str(LCV);
                // This decrement-and-check pattern, repeated in the loops below, calls
                // check_long_operation each time the global activity counter drops below zero.
                if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
                AL4.AL4_object.Object_assign_hard(ref detail, M_File_detail(dir + C_String_functions.M_Remove_trailing(file, C_String_functions.M_Path_sep())).Obj);
                X_Det.Add(detail);
            }
        }
        
        // Level 2 catch:
        
        catch (System.OutOfMemoryException er) {
            AL4.AL4_system.Any_exception(er);
            if (AL4.AL4_system.Recursion_counter > 1) throw;
            return ;
        }
        finally {
            detail.Ref_dec_hard(); // Level 3
        }
    }
    
    /// <summary>
    /// Returns a fresh St_file_detail. An empty path returns it with the defaults from
    /// Do_init_fields.
    /// </summary>
    public static Ref_obj M_File_detail(string X_Path) {
        Ref_obj Result = St_file_detail.New();
        DynAStr attr = new DynAStr();
        DynAReal times = new DynAReal();
        
        // Level 1 try:
        try {
            if ("".Equals(X_Path)) return Result;
            attr.Delete_range(0, Int32.MaxValue);
            times.Delete_range(0, Int32.MaxValue);
            ((St_file_detail)Result.Obj.write).f_Size = M_native_File_details(X_Path, attr, times);
            ((St_file_detail)Result.Obj.write).f_Creation = times.get_real(0);
            ((St_file_detail)Result.Obj.write).f_Modified = times.get_real(1);
            ((St_file_detail)Result.Obj.write).f_Accessed = times.get_real(2);
            // dir;r;h;s;c;n;i;a:
            ((St_file_detail)Result.Obj.write).f_Attr.set_bool(0, attr.get_str(0).Contains("R"));
            ((St_file_detail)Result.Obj.write).f_Attr.set_bool(1, attr.get_str(0).Contains("H"));
            ((St_file_detail)Result.Obj.write).f_Attr.set_bool(2, attr.get_str(0).Contains("S"));
            ((St_file_detail)Result.Obj.write).f_Attr.set_bool(3, attr.get_str(0).Contains("D"));

            ((St_file_detail)Result.Obj.write).f_Attr.set_bool(4, attr.get_str(0).Contains("A"));
            ((St_file_detail)Result.Obj.write).f_Attr.set_bool(5, attr.get_str(0).Contains("N"));
            ((St_file_detail)Result.Obj.write).f_Attr.set_bool(6, attr.get_str(0).Contains("T"));
            ((St_file_detail)Result.Obj.write).f_Attr.set_bool(7, attr.get_str(0).Contains("C"));
            ((St_file_detail)Result.Obj.write).f_Attr.set_bool(8, attr.get_str(0).Contains("O"));
            return Result;
        }
        finally {
            // Clear all memory events before evacuation:
            attr.Clear();
            times.Clear();
        }
    }
    
    /// <summary>
    /// Appends at most one attribute string and three times to the given arrays, and returns the
    /// byte length for files or 0 otherwise. A path with "*" or "?" returns 0 and appends nothing.
    /// </summary>
    public static double M_native_File_details(string X_Path, ArrayStr X_attr,
     ArrayReal X_times) {
        double Result = 0.0;
        if (X_Path.Contains("*") || X_Path.Contains("?")) return Result;
        FileInfo info = null;
        
        try {
            info = new FileInfo(X_Path);
        }
        catch {
        }
        
        if (info != null) {
            // get the attributes:
            
            try {
                var attr = info.Attributes;
                // An attributes value of -1 is skipped entirely, so no attribute string is added
                // and the size stays 0.
                if (attr != (FileAttributes)(-1)) {
                    // dir;r;h;s;c;n;i;a:
                    String a = "";
                    if ((attr & FileAttributes.ReadOnly) != 0) a = a + 'R';
                    if ((attr & FileAttributes.Hidden) != 0) a = a + 'H';
                    if ((attr & FileAttributes.System) != 0) a = a + 'S';
                    if ((attr & FileAttributes.Directory) != 0) a = a + 'D';
                    if ((attr & FileAttributes.Archive) != 0) a = a + 'A';
                    if ((attr & FileAttributes.Normal) != 0) a = a + 'N';
                    if ((attr & FileAttributes.Temporary) != 0) a = a + 'T';
                    if ((attr & FileAttributes.Compressed) != 0) a = a + 'C';
                    if ((attr & FileAttributes.Offline) != 0) a = a + 'O';
                    X_attr.Add(a);
                    // Directories report no length, so their size stays 0.
                    if ((attr & FileAttributes.Directory) == 0) Result = info.Length;
                }
            }
            catch {
            }

            try {
                // times in milliseconds: created, modified, accessed
                X_times.Add(info.CreationTime.ToOADate() * 24.0 * 3600000.0);
                X_times.Add(info.LastWriteTime.ToOADate() * 24.0 * 3600000.0);
                X_times.Add(info.LastAccessTime.ToOADate() * 24.0 * 3600000.0);
            }
            catch {
            }
        }
        return Result;
    }
    
    /// <summary>
    /// Scans backwards from the end. The first "." found before any "\" or "/" marks the extension.
    /// The text before the dot is kept and X_New_ex is appended, so the new extension must carry
    /// its own dot: "C:\a\b.txt" with ".bak" gives "C:\a\b.bak". If a separator comes first, as in
    /// "C:\v1.2\file", X_New_ex is simply appended.
    /// </summary>
    public static string M_Change_ext(string X_Path, string X_New_ex) {
        string Result = "";
        
        for (int last = X_Path.Length - 1, LCV = last, ub = 0; LCV >= ub; LCV--) {
            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
            string symbol = AL4.AL4_system.Single_symbol(X_Path, LCV);
            if (symbol.Equals(".")) {
                // part of the new ext:
                Result = AL4.AL4_system.Substring(X_Path, 0, LCV - 1) + X_New_ex;
                return Result;
            }
            // This path has no ex:
            if (symbol.Equals("\\") || symbol.Equals("/")) break;
        }
        Result = X_Path + X_New_ex;
        return Result;
    }
    
    /// <summary>
    /// Removes the extension with M_Change_ext and returns whatever follows the remaining length,
    /// dot included, for example ".txt". It returns "" when there is no extension.
    /// </summary>
    public static string M_Ext(string X_Path) {
        string Result = "";
        string base_str = "";
        // Get rid of the X_Path and return the rest;
        base_str = C_File_path.M_Change_ext(X_Path, "");
        Result = AL4.AL4_system.Substring(X_Path, base_str.Length, X_Path.Length - 1);
        return Result;
    }
    
    /// <summary>
    /// Scans backwards for the last ":", "\" or "/" and returns everything up to and including it:
    /// "C:\a\b.txt" gives "C:\a\" and "C:b.txt" gives "C:". With no separator it returns "".
    /// </summary>
    public static string M_Extract_path(string X_Path) {
        string Result = "";
        
        for (int last = X_Path.Length - 1, LCV = last, ub = 0; LCV >= ub; LCV--) {
            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
            if (":\\/".Contains(AL4.AL4_system.Single_symbol(X_Path, LCV))) {
                Result = AL4.AL4_system.Substring(X_Path, 0, LCV);
                return Result;
            }
        }
        return Result;
    }
    
    /// <summary>
    /// Mirror of M_Extract_path: returns the text after the last ":", "\" or "/", or the whole
    /// input when there is none.
    /// </summary>
    public static string M_Extract_file_name(string X_Path) {
        string Result = "";
        
        for (int last = X_Path.Length - 1, LCV = last, ub = 0; LCV >= ub; LCV--) {
            if ((AL4.AL4_system.global_activity_counter = AL4.AL4_system.global_activity_counter - 1) < 0) AL4.AL4_system.check_long_operation();
            if (":\\/".Contains(AL4.AL4_system.Single_symbol(X_Path, LCV))) {
                Result = AL4.AL4_system.Substring(X_Path, LCV + 1, X_Path.Length - 1);
                return Result;
            }
        }
        Result = X_Path;
        return Result;
    }
    
    /// <summary>
    /// Seconds between the current local time and the last write time. The result is positive for a
    /// file modified in the past.
    /// </summary>
    public static double M_Get_file_time_age_seconds(string X_Path) {
        double Result = 0.0;
        FileInfo fileInfo = new FileInfo(X_Path);
        Result = DateTime.Now.Subtract(fileInfo.LastWriteTime).TotalSeconds;
        return Result;
    }
    
    /// <summary>
    /// Returns "" for an empty path or when neither a file nor a directory exists. Otherwise it
    /// gives the local last-write time as a 15-character "yyyyMMdd HHmmss" string.
    /// </summary>
    public static string M_Get_file_modified_time_formatted(string X_Path) {
        string Result = "";
        if ("".Equals(X_Path) || ( ! (M_Exists(X_Path)) && ! (M_Directory_exists(X_Path)))) return Result;
        FileInfo info = new FileInfo(X_Path);
        // AL4 time:
        Result = info.LastWriteTime.ToString("yyyyMMdd HHmmss");
        return Result;
    }
    
    /// <summary>
    /// Applies only to existing files. f_DT is expected on the same millisecond scale that
    /// M_native_File_details produces.
    /// </summary>
    public static void M_Set_file_time_age(string X_Path, Ref_obj X_Age) {
        if ( ! (M_Exists(X_Path))) return ;
        M_do_Set_file_time_age(X_Path, ((C_Date_time.St_date_time)X_Age.Obj).f_DT);
    }
    
    public static void M_do_Set_file_time_age(string X_Path, double X_Age) {
        // Set the last write time for path;
        
        try {
            // Reverses the millisecond scaling back to OA days: 3,888,043,200,000 / 86,400,000 =
            // 45000.5.
            System.IO.File.SetLastWriteTime(X_Path, DateTime.FromOADate(X_Age / 24.0 / 3600000.0));
        }
        catch {
        }
    }
    
    /// <summary>
    /// Same as M_Set_file_age, but sets the creation time instead.
    /// </summary>
    public static void M_Set_file_creation_time(string X_Path, Ref_obj X_T) {
        if ( ! (M_Exists(X_Path))) return ;
        M_do_Set_file_creation_time(X_Path, ((C_Date_time.St_date_time)X_T.Obj).f_DT);
    }
    
    public static void M_do_Set_file_creation_time(string X_Path, double X_T) {
        
        try {
            System.IO.File.SetCreationTime(X_Path, DateTime.FromOADate(X_T / 24.0 / 3600000.0));
        }
        catch {
        }
    }
    
    /// <summary>
    /// Only the letters H, R and S are read. Any other attribute currently on the file is dropped,
    /// because the worker starts from Normal.
    /// </summary>
    public static void M_Set_file_attr(string X_Path, string X_Attr) {
        bool hidden = false;
        bool read_only = false;
        bool system = false;
        if ( ! (M_Exists(X_Path))) return ;
        hidden = X_Attr.Contains("H");
        read_only = X_Attr.Contains("R");
        system = X_Attr.Contains("S");
        M_do_Set_file_attr(X_Path, hidden, read_only, system);
    }

    /// <summary>
    /// Unlike the other workers it has no try block, so IO and access errors reach the caller.
    /// </summary>
    public static void M_do_Set_file_attr(string X_Path, bool X_Hidden, bool X_Readonly, bool X_System) {
        FileAttributes attr = FileAttributes.Normal;
        if (X_Hidden) attr |= FileAttributes.Hidden;
        if (X_Readonly) attr |= FileAttributes.ReadOnly;
        if (X_System) attr |= FileAttributes.System;
        System.IO.File.SetAttributes(X_Path, attr);
    }

    /// <summary>
    /// Picks the unit by threshold: under 1024 is whole bytes; KBytes until 0.9 MiB (943,718.4
    /// bytes); MBytes until 0.9 GiB; then GBytes, TBytes and PBytes, each up to 0.75 of the next
    /// unit; larger values use "HBytes". For example, 1,000,000 bytes is already at least
    /// 943,718.4, so it is shown as about 0.95 MBytes.
    /// </summary>
    public static string M_Format_size(double X_Size) {
        string Result = "";
        
        try {
            if (X_Size < 1024.0) Result = AL4.AL4_system.Str(AL4.AL4_system.RealAsInt(X_Size)) + " Bytes";
            else if (X_Size < 1024.0 * (double)1024 * (double)90 / (double)100)
                       {
                       Result = AL4.AL4_system.Str(AL4.AL4_system.Safe_div(X_Size, 1024.0));
                     // A culture decimal comma is turned into a dot before the number is cut a
                     // fixed number of characters after the dot. The KBytes branch keeps one
                     // position fewer than the larger units.
                     Result = C_String_functions.M_Replace(Result, ",", ".");
                       if (Result.Contains(".")) Result = AL4.AL4_system.Substring(Result, 0, AL4.AL4_system.Find_str(Result, ".") + 1);
                       Result = Result + " KBytes";
            }
            else if (X_Size < 1024.0 * (double)1024 * (double)1024 * (double)90 / (double)100)
                       {
                       Result = AL4.AL4_system.Str(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(X_Size, 1024.0), 1024.0));
                     Result = C_String_functions.M_Replace(Result, ",", ".");
                       if (Result.Contains(".")) Result = AL4.AL4_system.Substring(Result, 0, AL4.AL4_system.Find_str(Result, ".") + 2);
                       Result = Result + " MBytes";
            }
            else if (X_Size < 1024.0 * (double)1024 * (double)1024 * (double)1024 * (double)75 / (double)100)
                       {
                       Result = AL4.AL4_system.Str(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(X_Size, 1024.0), 1024.0), 1024.0));
                     Result = C_String_functions.M_Replace(Result, ",", ".");
                       if (Result.Contains(".")) Result = AL4.AL4_system.Substring(Result, 0, AL4.AL4_system.Find_str(Result, ".") + 2);
                       Result = Result + " GBytes";
            }
            else if (X_Size < 1024.0 * (double)1024 * (double)1024 * (double)1024 * (double)1024 * (double)75 / (double)100)
                       {
                       Result = AL4.AL4_system.Str(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(X_Size, 1024.0), 1024.0), 1024.0), 1024.0));
                     Result = C_String_functions.M_Replace(Result, ",", ".");
                       if (Result.Contains(".")) Result = AL4.AL4_system.Substring(Result, 0, AL4.AL4_system.Find_str(Result, ".") + 2);
                       Result = Result + " TBytes";
            }
            else if (X_Size < 1024.0 * (double)1024 * (double)1024 * (double)1024 * (double)1024 * (double)1024 * (double)75 / (double)100)
                       {
                       Result = AL4.AL4_system.Str(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(X_Size, 1024.0), 1024.0), 1024.0), 1024.0), 1024.0));
                     Result = C_String_functions.M_Replace(Result, ",", ".");
                       if (Result.Contains(".")) Result = AL4.AL4_system.Substring(Result, 0, AL4.AL4_system.Find_str(Result, ".") + 2);
                       Result = Result + " PBytes";
            }
            else
                       {
                       Result = AL4.AL4_system.Str(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(AL4.AL4_system.Safe_div(X_Size, 1024.0), 1024.0), 1024.0), 1024.0), 1024.0), 1024.0));
                     Result = C_String_functions.M_Replace(Result, ",", ".");
                       if (Result.Contains(".")) Result = AL4.AL4_system.Substring(Result, 0, AL4.AL4_system.Find_str(Result, ".") + 2);
                       Result = Result + " HBytes";
            }
            return Result;
        }
        catch (OutOfMemoryException er) {
            AL4.AL4_system.Any_exception(er);
            if (AL4.AL4_system.Recursion_counter > 1) throw;
            return "";
        }
    }
    
    /// <summary>
    /// Returns "" when the file is missing or cannot be read. The default StreamReader honours a
    /// byte-order mark and otherwise reads UTF-8.
    /// </summary>
    public static string M_File_to_string(string X_Path) {
        string Result = "";
        
        // Load the whole file into a string;
        if ( ! (M_Exists(X_Path))) return Result;
        try {
            System.IO.StreamReader f = new System.IO.StreamReader(X_Path);
            try {
                Result = f.ReadToEnd();
            }
            finally {
                f.Close();
            }
        }
        catch (Exception) {
        }
        return Result;
    }
    
    /// <summary>
    /// Same as M_File_to_string, but decodes with the OEM code page of the current culture. Any
    /// failure, including failure to get that encoding, yields "".
    /// </summary>
    public static string M_Oem_file_to_string(string X_Path) {
        string Result = "";
        
        // Load the whole file into a string;
        if ( ! (M_Exists(X_Path))) return Result;
        try {
            System.IO.StreamReader f = new System.IO.StreamReader(X_Path, System.Text.Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.OEMCodePage));
            try {
                Result = f.ReadToEnd();
            }
            finally {
                f.Close();
            }
        }
        catch (Exception) {
        }
        return Result;
    }
    
    /// <summary>
    /// An empty path is ignored. In test mode the path goes through M_Stop_if_test, and an existing
    /// file is replaced. The default StreamWriter writes UTF-8, and write errors are swallowed.
    /// </summary>
    public static void M_String_to_file(string X_S, string X_Path) {
        if ("".Equals(X_Path)) return ;
        C_System_functions.M_Stop_if_test(X_Path);
        // Store the string;
        
        try {
            System.IO.StreamWriter f = new System.IO.StreamWriter(X_Path);
            try {
                f.Write(X_S);
            }
            finally {
                f.Close();
            }
        }
        catch (Exception) {
        }
    }

/*#=====CLASS_OBJECT_METHODS====IN=INTERFACE====END==============*/

    static C_File_path() {
        // The order of these names matches the f_Attr indexes and the letter order used in
        // M_File_detail.
        Names_E_file_attr = new string[9];
        Names_E_file_attr[0] = "'READONLY'"; 
        Names_E_file_attr[1] = "'HIDDEN'"; 
        Names_E_file_attr[2] = "'SYSTEM'"; 
        Names_E_file_attr[3] = "'DIRECTORY'"; 
        Names_E_file_attr[4] = "'ARCHIVE'"; 
        Names_E_file_attr[5] = "'NORMAL'"; 
        Names_E_file_attr[6] = "'TEMPORARY'"; 
        Names_E_file_attr[7] = "'COMPRESSED'"; 
        Names_E_file_attr[8] = "'OFFLINE'"; 
        
        string[] __tmp0 =
        { "" };
        DATA = new AL4.FixAStr(__tmp0);

    }

} /*$END_CLASS$*/
}
/*#==========================CLASS=Noneclass_C_File_path=========NONE==START==========#*/
namespace AL4_project {
/// <summary>
/// The DO object for the NONE and dummy sentinels. Its Erase is empty, so erasing a sentinel
/// changes nothing.
/// </summary>
public class Noneclass_C_File_path : Methods_C_File_path {
    public Noneclass_C_File_path(C_File_path obj_this) : base(obj_this) {}
    
    public override void Erase () {
    }
}
}
/*#==========================CLASS=Noneclass_C_File_path=========NONE====end==========#*/
