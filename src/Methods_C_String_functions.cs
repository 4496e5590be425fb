/*
 * Method set for C_String_functions objects; it only exposes the owning object, cast from This_obj
 * through THIS.
 */
using AL4;


namespace AL4_project 
 {public class Methods_C_String_functions:Methods_AL4_object
   {
   public C_String_functions THIS
     {get{return (C_String_functions)This_obj;}}

   public Methods_C_String_functions(C_String_functions obj_this )
     {this.This_obj = obj_this;}

   public Methods_C_String_functions( )
     {}

   }//of class Methods_C_String_functions
   
 } //of namespace AL4_project
