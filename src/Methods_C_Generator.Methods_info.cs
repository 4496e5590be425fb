/*
 * Writes a debug listing of generated methods to a text file, resolves and loads an application
 * icon, and emits the localized-string arrays into the generator's output list F_o.
 * M_generate_methods_info walks every total function number up to the last method's F_Total_fn and
 * asks M_find_method_by_total_fn for each one. That lookup keeps F_last_found_method as a resume
 * point between calls. M_add_localize_data sets F_generating_localized_strings while it generates
 * expressions and restores the previous value afterwards. Every Ref_obj local starts as a None
 * hard link and is released with Ref_dec_hard in a finally block.
 */
using System;
using AL4;
namespace AL4_project{
public partial class Methods_C_Generator:Methods_AL4_object{
    /// <summary>
    /// For each found method that is not overloaded, builds one line of the form "n
    /// Class.Name(params)==&gt;result:L[...],R[...],o[...]." and saves all lines to
    /// debug_functions.txt in the compiler's destination folder.
    /// </summary>
    public virtual void M_generate_methods_info(){
        DynAStr list=new DynAStr();
        int i=0;
        Ref_obj x=C_Fun.NoneObj_C_Fun.hard_link;
        string trec=null;
        string tname=null;
        Ref_obj v=C_Var.NoneObj_C_Var.hard_link;
        string str=null;
        Ref_obj prm=C_Var.NoneObj_C_Var.hard_link;
        Ref_obj o=C_Text_file.NoneObj_C_Text_file.hard_link;
        try{
            list.Delete_range(0,int.MaxValue);
            int fm_stp=0;
            // The upper bound is taken from the last entry of F_All_methods and incremented so
            // that number is included; for example, a last F_Total_fn of 41 gives lookups for 0
            // through 41.
            int fm_lim=((C_Fun)(((C_Generator)(THIS.hard_link.Obj)).F_All_methods.get_obj(((C_Generator)(THIS.hard_link.Obj)).F_All_methods.Count-1).Obj)).F_Total_fn;
            fm_lim++;
            for(i=fm_stp;i<fm_lim;i++){
                // Decrementing the shared activity counter and calling check_long_operation once
                // it drops below zero spreads long-operation checks across every loop in this
                // file.
                if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0){
                    AL4_system.check_long_operation();
                }
                AL4_object.Object_assign_hard(ref x,THIS.Do.M_find_method_by_total_fn(i).Obj);
                // Numbers that match no method come back as None and are skipped, as are methods
                // whose F_Overloaded_ list is non-empty.
                if(!AL4_system.Is_none(x)&&((C_Fun)(x.Obj)).F_Overloaded_.Count<=0){
                    trec=((C_Type)(((C_Fun)(x.Obj)).Do.M_Class().Obj)).Do.M_Whole_name();
                    tname=((C_Fun)(x.Obj)).Do.M_Whole_name();
                    list.Add(AL4_system.Str(i)+" "+trec+"."+tname+"(");
                    // When modifier flag 3 is clear, an implicit THIS entry is written before the
                    // declared parameters.
                    if(!((C_Fun)(x.Obj)).F_Modifiers.get_bool(3)){
                        list.set_str(list.Count-1,list.get_str(list.Count-1)+"THIS,");
                    }
                    int prm_stp=0;
                    int prm_lim=((C_Fun)(x.Obj)).F_Param.Count;
                    for(int pi=prm_stp;pi<prm_lim;pi++){
                        AL4_object.Object_assign_hard(ref prm,((C_Fun)(x.Obj)).F_Param.get_obj(pi).Obj);
                        if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0){
                            AL4_system.check_long_operation();
                        }
                        str=((C_Var)(prm.Obj)).Do.M_Whole_name();
                        list.set_str(list.Count-1,list.get_str(list.Count-1)+C_Generator.M_type_represent(((C_Var)(prm.Obj)).F_Type_)+" "+str);
                        // A fixed parameter with a size string gets "[size]", a fixed one with an
                        // empty size gets "[*]", and a plain array gets "[]"; a fixed parameter
                        // never also gets "[]".
                        if(((C_Var)(prm.Obj)).F_Is_fixed&&!"".Equals(((C_Var)(prm.Obj)).F_Size_n)){
                            list.set_str(list.Count-1,list.get_str(list.Count-1)+"["+((C_Var)(prm.Obj)).F_Size_n+"]");
                        } else if(((C_Var)(prm.Obj)).F_Is_fixed){
                            list.set_str(list.Count-1,list.get_str(list.Count-1)+"[*]");
                        } else if(((C_Var)(prm.Obj)).F_Is_array){
                            list.set_str(list.Count-1,list.get_str(list.Count-1)+"[]");
                        }
                        list.set_str(list.Count-1,list.get_str(list.Count-1)+",");
                    }
                    // Only a line whose last character is a comma is shortened, via
                    // AL4_system.Substring with end argument Length-2; a method with no THIS and
                    // no parameters still ends in "(" and is left unchanged.
                    if(",".Equals(AL4_system.Single_symbol(list.get_str(list.Count-1),list.get_str(list.Count-1).Length-1))){
                        list.set_str(list.Count-1,AL4_system.Substring(list.get_str(list.Count-1),0,list.get_str(list.Count-1).Length-1-1));
                    }
                    list.set_str(list.Count-1,list.get_str(list.Count-1)+")");
                    // The "==>type" suffix appears only when the method has a result variable.
                    if(!AL4_system.Is_none(((C_Fun)(x.Obj)).F_Result)){
                        list.set_str(list.Count-1,list.get_str(list.Count-1)+"==>"+C_Generator.M_type_represent(((C_Var)(((C_Fun)(x.Obj)).F_Result.Obj)).F_Type_));
                    }
                    // Locals are listed in three sections by type kind. L holds non-arrays whose
                    // kind is not 5, 7, 2 or 3. R holds non-arrays of kind 2. o holds arrays or
                    // kinds 5, 7 and 3, so an array of kind 2 lands in o. Each entry is prefixed
                    // with its position in F_Local_var, so skipped locals leave gaps in the
                    // numbering.
                    list.set_str(list.Count-1,list.get_str(list.Count-1)+":L[");
                    int loc_stp=0;
                    int loc_lim=((C_Fun)(x.Obj)).F_Local_var.Count;
                    for(int li=loc_stp;li<loc_lim;li++){
                        AL4_object.Object_assign_hard(ref v,((C_Fun)(x.Obj)).F_Local_var.get_obj(li).Obj);
                        if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0){
                            AL4_system.check_long_operation();
                        }
                        if(!((C_Var)(v.Obj)).F_Is_array&&!AL4_system.ArrayContains(new byte[]{5,7,2,3},((C_Type)(((C_Var)(v.Obj)).F_Type_.Obj)).F_Kind)){
                            str=((C_Var)(v.Obj)).Do.M_Whole_name();
                            list.set_str(list.Count-1,list.get_str(list.Count-1)+AL4_system.Str(li)+":");
                            list.set_str(list.Count-1,list.get_str(list.Count-1)+C_Generator.M_type_represent(((C_Var)(v.Obj)).F_Type_));
                            list.set_str(list.Count-1,list.get_str(list.Count-1)+" "+str+",");
                        }
                    }
                    // Same trailing-comma trim as for parameters, applied before the L section is
                    // closed.
                    if(",".Equals(AL4_system.Single_symbol(list.get_str(list.Count-1),list.get_str(list.Count-1).Length-1))){
                        list.set_str(list.Count-1,AL4_system.Substring(list.get_str(list.Count-1),0,list.get_str(list.Count-1).Length-1-1));
                    }
                    list.set_str(list.Count-1,list.get_str(list.Count-1)+"],R[");
                    loc_stp=0;
                    loc_lim=((C_Fun)(x.Obj)).F_Local_var.Count;
                    for(int li=loc_stp;li<loc_lim;li++){
                        AL4_object.Object_assign_hard(ref v,((C_Fun)(x.Obj)).F_Local_var.get_obj(li).Obj);
                        if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0){
                            AL4_system.check_long_operation();
                        }
                        // Only non-array locals whose type kind is exactly 2 are written here.
                        if(!((C_Var)(v.Obj)).F_Is_array&&((C_Type)(((C_Var)(v.Obj)).F_Type_.Obj)).F_Kind==2){
                            str=((C_Var)(v.Obj)).Do.M_Whole_name();
                            list.set_str(list.Count-1,list.get_str(list.Count-1)+AL4_system.Str(li)+":"+C_Generator.M_type_represent(((C_Var)(v.Obj)).F_Type_)+" "+str+",");
                        }
                    }
                    if(",".Equals(AL4_system.Single_symbol(list.get_str(list.Count-1),list.get_str(list.Count-1).Length-1))){
                        list.set_str(list.Count-1,AL4_system.Substring(list.get_str(list.Count-1),0,list.get_str(list.Count-1).Length-1-1));
                    }
                    list.set_str(list.Count-1,list.get_str(list.Count-1)+"],o[");
                    loc_stp=0;
                    loc_lim=((C_Fun)(x.Obj)).F_Local_var.Count;
                    for(int li=loc_stp;li<loc_lim;li++){
                        AL4_object.Object_assign_hard(ref v,((C_Fun)(x.Obj)).F_Local_var.get_obj(li).Obj);
                        if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0){
                            AL4_system.check_long_operation();
                        }
                        // Any array local is written here whatever its kind, as is any non-array
                        // local of kind 5, 7 or 3.
                        if(((C_Var)(v.Obj)).F_Is_array||AL4_system.ArrayContains(new byte[]{5,7,3},((C_Type)(((C_Var)(v.Obj)).F_Type_.Obj)).F_Kind)){
                            if(li>=0){
                                str=((C_Var)(v.Obj)).Do.M_Whole_name();
                                list.set_str(list.Count-1,list.get_str(list.Count-1)+AL4_system.Str(li)+":"+C_Generator.M_type_represent(((C_Var)(v.Obj)).F_Type_)+" "+str+",");
                            }
                        }
                    }
                    if(",".Equals(AL4_system.Single_symbol(list.get_str(list.Count-1),list.get_str(list.Count-1).Length-1))){
                        list.set_str(list.Count-1,AL4_system.Substring(list.get_str(list.Count-1),0,list.get_str(list.Count-1).Length-1-1));
                    }
                    list.set_str(list.Count-1,list.get_str(list.Count-1)+"].");
                }
            }
            // The file path is the compiler destination with a trailing separator ensured,
            // followed by the fixed name debug_functions.txt.
            AL4_object.Object_assign_hard(ref o,C_Text_file.New().Obj);
            ((C_Text_file)(o.Obj.write)).F_Path=C_String_functions.M_Trailing_slash(((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Destination)+"debug_functions.txt";
            ((C_Text_file)(o.Obj)).Do.M_Save(list);
        } catch(System.OutOfMemoryException ex){
            // Out-of-memory is reported through Any_exception. It is rethrown only when
            // Recursion_counter exceeds 1; otherwise the method returns without saving the file.
            AL4_system.Any_exception(ex);
            if(AL4_system.Recursion_counter>1){
                throw;
            }
            return;
        } finally{
            // Releases the collected lines and every hard link taken in the loops, on normal and
            // exceptional exit alike.
            list.Clear();
            x.Ref_dec_hard();
            prm.Ref_dec_hard();
            v.Ref_dec_hard();
            o.Ref_dec_hard();
        }
    }
    /// <summary>
    /// Returns the F_All_methods entry whose F_Total_fn equals X_Index, or None. The scan starts at
    /// the cached F_last_found_method and runs to the end, so ascending requests resume where the
    /// previous hit was found. For example, with the cache at 5 and the match at position 7, it
    /// checks 5, 6 and 7, then stores 7.
    /// </summary>
    public virtual Ref_obj M_find_method_by_total_fn(int X_Index){
        Ref_obj Result=C_Fun.NoneObj_C_Fun.hard_link;
        int i=0;
        Ref_obj cfn=C_Fun.NoneObj_C_Fun.hard_link;
        try{
            int has=((C_Generator)(THIS.hard_link.Obj)).F_last_found_method;
            int ltt=((C_Generator)(THIS.hard_link.Obj)).F_All_methods.Count-1;
            ltt++;
            for(i=has;i<ltt;i++){
                if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0){
                    AL4_system.check_long_operation();
                }
                if(((C_Fun)(((C_Generator)(THIS.hard_link.Obj)).F_All_methods.get_obj(i).Obj)).F_Total_fn==X_Index){
                    AL4_object.Object_assign_hard(ref Result,((C_Generator)(THIS.hard_link.Obj)).F_All_methods.get_obj(i).Obj);
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_last_found_method=i;
                    return Result;
                }
            }
            // Matches that lie before the cached position are found only by this full rescan from
            // 0. On a hit it also updates the cache.
            int st=((C_Generator)(THIS.hard_link.Obj)).F_All_methods.Count;
            for(int j = 0;j<st;j++){
                AL4_object.Object_assign_hard(ref cfn,((C_Generator)(THIS.hard_link.Obj)).F_All_methods.get_obj(j).Obj);
                if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0){
                    AL4_system.check_long_operation();
                }
                if(((C_Fun)(cfn.Obj)).F_Total_fn==X_Index){
                    AL4_object.Object_assign_hard(ref Result,cfn.Obj);
                    ((C_Generator)(THIS.hard_link.Obj.write)).F_last_found_method=j;
                    return Result;
                }
            }
            // Still holds the None link when no entry carries X_Index.
            return Result;
        } finally{
            cfn.Ref_dec_hard();
        }
    }
    /// <summary>
    /// Reads the value stored under "$ICON" by taking the index of that name in F_Defined_name and
    /// reading F_Defined_value at the same index, then passes the resolved path and F_o to
    /// C_Bytes_array.M_File_as_bytes_array.
    /// </summary>
    public virtual void M_add_app_icon(){
        string path=null;
        path=((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Defined_value.get_str(((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Defined_name.IndexOf("$ICON"));
        // A path with no ':' that does not start with the path separator is treated as relative to
        // the first source path.
        if(!path.Contains(":") && !path.StartsWith(C_String_functions.M_Path_sep())){
            path=C_String_functions.M_Trailing_slash(((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_Source_paths.get_str(0))+path;
        }
        // A missing file is reported with localized message 22, offset by First_localize_item and
        // followed by the path.
        if(!C_File_path.M_Exists(path)){
            ((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).Do.M_Error(AL4_system.Localize_str[22+C_Generator.First_localize_item]+": "+path);
        }
        C_Bytes_array.M_File_as_bytes_array(((C_Generator)(THIS.hard_link.Obj)).F_o,path);
    }
    /// <summary>
    /// Emits two parallel arrays. Localize_str goes straight into F_o with generated expressions.
    /// Localize_name is gathered in str and appended after Localize_str closes. Each class with
    /// localized names gets a "" placeholder paired with "[ClassName]", and its strings follow.
    /// </summary>
    public virtual void M_add_localize_data(){
        DynAStr str=new DynAStr();
        int idx=0;
        Ref_obj cls=C_Type.NoneObj_C_Type.hard_link;
        Ref_obj expr=C_Expr.NoneObj_C_Expr.hard_link;
        string line=null;
        // Raises the generator's link count before the work; the outer finally calls Ref_dec_hard
        // on it.
        THIS.hard_link.Count+=2;
        try {
            str.Add(C_Generator.M_sp(6)+"public static string[]");
            str.Add(" Localize_name = new string[] {");
            // The previous flag value is kept so the inner finally restores it even if M_gen_expr
            // throws.
            bool was_loc=((C_Generator)(THIS.hard_link.Obj)).F_generating_localized_strings;
            try {
                ((C_Generator)(THIS.hard_link.Obj.write)).F_generating_localized_strings=true;
                idx=0;
                for(int st_ctt=0,stp=((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_All_classes.Count;st_ctt<stp;st_ctt++){
                    AL4_object.Object_assign_hard(ref cls,((C_Compiler)(((C_Generator)(THIS.hard_link.Obj)).F_Comp.Obj)).F_All_classes.get_obj(st_ctt).Obj);
                    if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0){
                        AL4_system.check_long_operation();
                    }
                    if(((C_Type)(cls.Obj)).F_Localize_n.Count!=0){
                        // The Localize_str header is written only once, when the first class with
                        // localized names is reached.
                        if(idx==0){
                            ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(6)+"public static string[] Localize_str = new string[] {");
                        }
                        ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(10)+'"'+'"'+",");
                        // The class label uses the last element of F_Names.
                        str.Add(C_Generator.M_sp(10)+'"'+"["+((C_Type)(cls.Obj)).F_Names.get_str(((C_Type)(cls.Obj)).F_Names.Count-1)+"]"+'"'+",");
                        idx++;
                        ((C_Type)(cls.Obj.write)).F_Localize_1st_item=idx;
                        for(int st2_ctt=0,stp0=((C_Type)(cls.Obj)).F_Localize_s.Count;st2_ctt<stp0;st2_ctt++){
                            AL4_object.Object_assign_hard(ref expr,((C_Type)(cls.Obj)).F_Localize_s.get_obj(st2_ctt).Obj);
                            if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0){
                                AL4_system.check_long_operation();
                            }
                            // F_Localize_n is read at the same position as F_Localize_s, so names
                            // and generated expressions stay aligned index by index.
                            str.Add(C_Generator.M_sp(10)+'"'+((C_Type)(cls.Obj)).F_Localize_n.get_str(st2_ctt)+'"'+",");
                            ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(C_Generator.M_sp(10)+THIS.Do.M_gen_expr(expr)+",");
                            idx++;
                        }
                    }
                }
            } finally {
                ((C_Generator)(THIS.hard_link.Obj.write)).F_generating_localized_strings=was_loc;
            }
            // When no class has localized names, F_o is left untouched and the collected name
            // lines are discarded.
            if(idx==0){
                return;
            }
            ((C_Generator)(THIS.hard_link.Obj.write)).F_o.set_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1,AL4_system.Substring(((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1),0,((C_Generator)(THIS.hard_link.Obj)).F_o.get_str(((C_Generator)(THIS.hard_link.Obj)).F_o.Count-1).Length-1-1)+"};");
            // The last entry of both arrays ends in a comma. Each is cut via Substring to end
            // index Length-2 and closed with "};".
            str.set_str(str.Count-1,AL4_system.Substring(str.get_str(str.Count-1),0,str.get_str(str.Count-1).Length-1-1)+"};");
            int strstp=0;
            int strlim=str.Count;
            // Appends the Localize_name declaration after Localize_str, including its header,
            // which is split across the first two str entries.
            for(;strstp<strlim;strstp++){
                line=str.get_str(strstp);
                if((AL4_system.global_activity_counter=AL4_system.global_activity_counter-1)<0){
                    AL4_system.check_long_operation();
                }
                ((C_Generator)(THIS.hard_link.Obj.write)).F_o.Add(line);
            }
        } catch(System.OutOfMemoryException ex){
            // Same out-of-memory handling as in M_generate_methods_info; F_o may already hold part
            // of the arrays when this path returns.
            AL4_system.Any_exception(ex);
            if(AL4_system.Recursion_counter>1){
                throw;
            }
            return;
        } finally{
            THIS.hard_link.Ref_dec_hard();
            str.Clear();
            cls.Ref_dec_hard();
            expr.Ref_dec_hard();
        }
    }
}
}
