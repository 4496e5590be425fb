/*
 * Method table bound to a C_System_functions object, exposed as THIS; CONSTRUCT only runs the
 * base.
 */
namespace AL4_project
{
public class Methods_C_System_functions : AL4.Methods_AL4_object
{
public C_System_functions THIS
{
get { return (C_System_functions)This_obj; }
}
public Methods_C_System_functions(C_System_functions obj_this)
{
This_obj = obj_this;
}
public Methods_C_System_functions()
{
}
public override void CONSTRUCT()
{
 base.CONSTRUCT(); 
}
}
}
