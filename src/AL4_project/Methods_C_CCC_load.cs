using System;
using p = AL4.AL4_system;
using oc = AL4.Ref_obj;
using fo = AL4.AL4_object;
using z = AL4.AL4_system;
using c = AL4.AL4_system;
using sb = AL4.DynAStr;
using ay = AL4.ArrayAny;
using sp = AL4.FixAStr;
using aa = AL4.ArrayObjHard;
using T_as = System.String;
using System.Linq;
namespace AL4_project
{
public partial class Methods_C_CCC_load: AL4.Methods_AL4_object{
public virtual void M_load_block(aa X_B,int X_level){
var a_list_temps= ay.allocate_list_temps();
if(z.Recursion_counter>z.Max_recursion_deep)
throw new AL4.TooDeepRecursionException();
z.Recursion_counter++;
int j73;
int j75;
T_as j78;
int j79;
int j80;
oc dd81= C_Assign.NoneObj_C_Assign.hard_link;
oc dd82= C_Case.NoneObj_C_Case.hard_link;
oc dd83= C_For.NoneObj_C_For.hard_link;
sb j87= new sb();
int j92;
int j95;
T_as j96;
bool j102;
try{
try{
int j61=((C_CCC_load)THIS.hard_link.Obj).F_Current_level;
try{
((C_CCC_load)THIS.hard_link.Obj.write).F_Current_level=X_level;
int j65=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).F_Line;
int j66=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
j66++;
for(j73=j65;j73<j66;j73++){
if((p.global_activity_counter=p.global_activity_counter-1)<0)
p.check_long_operation();
ay.clear_list_temps(a_list_temps);
if(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(":end:")){
j75=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
return ;
}
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("'");
j78=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Ident();
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("'");
j79=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
j80=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Integer();
fo.Object_assign_hard(ref dd81,C_Assign.NoneObj_C_Assign.hard_link.Obj);
fo.Object_assign_hard(ref dd82,C_Case.NoneObj_C_Case.hard_link.Obj);
fo.Object_assign_hard(ref dd83,C_For.NoneObj_C_For.hard_link.Obj);
int j85= -1;
T_as TUC_switch200= j78;
switch((TUC_switch200+'\0')[0]){
case 'A':
if(TUC_switch200 == "ASSIGN"){
j85=0;
}else if(TUC_switch200 == "APPEND"){
j85=1;
}else if(TUC_switch200 == "ASSERT"){
j85=9;
}
break;
case 'P':
if(TUC_switch200 == "PUSH"){
j85=2;
}
break;
case 'O':
if(TUC_switch200 == "OUTPUT"){
j85=3;
}
break;
case 'I':
if(TUC_switch200 == "INPUT"){
j85=4;
}
break;
case 'C':
if(TUC_switch200 == "COMMENT"){
j85=5;
}else if(TUC_switch200 == "CASE"){
j85=6;
}else if(TUC_switch200 == "CONTINUE"){
j85=12;
}else if(TUC_switch200 == "CALL_NATIVE"){
j85=13;
}
break;
case 'E':
if(TUC_switch200 == "ELSE"){
j85=7;
}
break;
case 'S':
if(TUC_switch200 == "STOP"){
j85=8;
}
break;
case 'F':
if(TUC_switch200 == "FOR"){
j85=10;
}
break;
case 'B':
if(TUC_switch200 == "BREAK"){
j85=11;
}
break;
case 'R':
if(TUC_switch200 == "RETURN"){
j85=14;
}
break;
case 'D':
if(TUC_switch200 == "DEBUG"){
j85=15;
}
break;
case 'n':
if(TUC_switch200 == "native_code"){
j85=16;
}
break;
default:
break;
}
int j101= j85;
switch(j101){
case 0:
fo.Object_assign_hard(ref dd81,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)dd81.Obj.write).F_Line= j79;
((C_Assign)dd81.Obj.write).F_Work= 0;
fo.Object_assign_weak(ref ((C_Assign)dd81.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)dd81.Obj.write).F_Level= X_level;
((C_Statement)dd81.Obj).Do.CONSTRUCT();
break;
case 1:
fo.Object_assign_hard(ref dd81,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)dd81.Obj.write).F_Line= j79;
((C_Assign)dd81.Obj.write).F_Work= 1;
fo.Object_assign_weak(ref ((C_Assign)dd81.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)dd81.Obj.write).F_Level= X_level;
((C_Statement)dd81.Obj).Do.CONSTRUCT();
break;
case 2:
fo.Object_assign_hard(ref dd81,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)dd81.Obj.write).F_Line= j79;
((C_Assign)dd81.Obj.write).F_Work= 10;
fo.Object_assign_weak(ref ((C_Assign)dd81.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)dd81.Obj.write).F_Level= X_level;
((C_Statement)dd81.Obj).Do.CONSTRUCT();
break;
case 3:
fo.Object_assign_hard(ref dd81,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)dd81.Obj.write).F_Line= j79;
((C_Assign)dd81.Obj.write).F_Work= 2;
fo.Object_assign_weak(ref ((C_Assign)dd81.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)dd81.Obj.write).F_Level= X_level;
((C_Statement)dd81.Obj).Do.CONSTRUCT();
break;
case 4:
fo.Object_assign_hard(ref dd81,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)dd81.Obj.write).F_Line= j79;
((C_Assign)dd81.Obj.write).F_Work= 3;
fo.Object_assign_weak(ref ((C_Assign)dd81.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)dd81.Obj.write).F_Level= X_level;
((C_Statement)dd81.Obj).Do.CONSTRUCT();
break;
case 5:
fo.Object_assign_hard(ref dd81,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)dd81.Obj.write).F_Line= j79;
((C_Assign)dd81.Obj.write).F_Work= 15;
fo.Object_assign_weak(ref ((C_Assign)dd81.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)dd81.Obj.write).F_Level= X_level;
((C_Statement)dd81.Obj).Do.CONSTRUCT();
break;
case 6:
fo.Object_assign_hard(ref dd82,C_Case.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Case)dd82.Obj.write).F_Line= j79;
((C_Case)dd82.Obj.write).F_Work= 7;
((C_Case)dd82.Obj.write).F_Top_case= ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("top=yes");
fo.Object_assign_weak(ref ((C_Case)dd82.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Case)dd82.Obj.write).F_Level= X_level;
((C_Statement)dd82.Obj).Do.CONSTRUCT();
break;
case 7:
fo.Object_assign_hard(ref dd82,C_Case.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Case)dd82.Obj.write).F_Line= j79;
((C_Case)dd82.Obj.write).F_Work= 8;
fo.Object_assign_weak(ref ((C_Case)dd82.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Case)dd82.Obj.write).F_Level= X_level;
((C_Statement)dd82.Obj).Do.CONSTRUCT();
break;
case 8:
fo.Object_assign_hard(ref dd82,C_Case.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Case)dd82.Obj.write).F_Line= j79;
((C_Case)dd82.Obj.write).F_Work= 11;
fo.Object_assign_weak(ref ((C_Case)dd82.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Case)dd82.Obj.write).F_Level= X_level;
((C_Statement)dd82.Obj).Do.CONSTRUCT();
break;
case 9:
fo.Object_assign_hard(ref dd82,C_Case.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Case)dd82.Obj.write).F_Line= j79;
((C_Case)dd82.Obj.write).F_Work= 13;
fo.Object_assign_weak(ref ((C_Case)dd82.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Case)dd82.Obj.write).F_Level= X_level;
((C_Statement)dd82.Obj).Do.CONSTRUCT();
break;
case 10:
fo.Object_assign_hard(ref dd83,C_For.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_For)dd83.Obj.write).F_Line= j79;
((C_For)dd83.Obj.write).F_Work= 9;
fo.Object_assign_weak(ref ((C_For)dd83.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_For)dd83.Obj.write).F_Level= X_level;
((C_Statement)dd83.Obj).Do.CONSTRUCT();
break;
case 11:
fo.Object_assign_hard(ref dd83,C_For.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_For)dd83.Obj.write).F_Line= j79;
((C_For)dd83.Obj.write).F_Work= 4;
fo.Object_assign_weak(ref ((C_For)dd83.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_For)dd83.Obj.write).F_Level= X_level;
((C_Statement)dd83.Obj).Do.CONSTRUCT();
break;
case 12:
fo.Object_assign_hard(ref dd83,C_For.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_For)dd83.Obj.write).F_Line= j79;
((C_For)dd83.Obj.write).F_Work= 5;
fo.Object_assign_weak(ref ((C_For)dd83.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_For)dd83.Obj.write).F_Level= X_level;
((C_Statement)dd83.Obj).Do.CONSTRUCT();
break;
case 13:
fo.Object_assign_hard(ref dd81,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)dd81.Obj.write).F_Line= j79;
((C_Assign)dd81.Obj.write).F_Work= 12;
fo.Object_assign_weak(ref ((C_Assign)dd81.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)dd81.Obj.write).F_Level= X_level;
((C_Statement)dd81.Obj).Do.CONSTRUCT();
j87.Delete_range(0,int.MaxValue);
j87.Clear();
int j89=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).F_Line;
int j90=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
j90++;
for(j92=j89;j92<j90;j92++){
if((p.global_activity_counter=p.global_activity_counter-1)<0)
p.check_long_operation();
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
if(!((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("=")){
break ;
}
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
j87.Add(C_CCC_load.M_unquote_string(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line()));
}
((C_Fun)((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj.write).F_Native_code= C_String_functions.M_Merge(sp.new_FixAStr(a_list_temps,j87,0,j87.Count-1),'\r'.ToString()+'\n'.ToString());
break;
case 14:
fo.Object_assign_hard(ref dd81,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)dd81.Obj.write).F_Line= j79;
((C_Assign)dd81.Obj.write).F_Work= 6;
fo.Object_assign_weak(ref ((C_Assign)dd81.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)dd81.Obj.write).F_Level= X_level;
((C_Statement)dd81.Obj).Do.CONSTRUCT();
break;
case 15:
fo.Object_assign_hard(ref dd81,C_Assign.New().Owned_by(((C_CCC_load)THIS.hard_link.Obj).F_Current_f).Obj);
((C_Assign)dd81.Obj.write).F_Line= j79;
((C_Assign)dd81.Obj.write).F_Work= 14;
fo.Object_assign_weak(ref ((C_Assign)dd81.Obj.write).F_Function_,((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj);
((C_Assign)dd81.Obj.write).F_Level= X_level;
((C_Statement)dd81.Obj).Do.CONSTRUCT();
break;
case 16:
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("=");
((C_Fun)((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj.write).F_Modifiers.set_bool(2,true);
((C_Fun)((C_CCC_load)THIS.hard_link.Obj).F_Current_f.Obj.write).F_Native_code= C_CCC_load.M_unquote_string(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line());
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos= ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last()+1;
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
break;
default:
break;
}
if(!c.Is_none(dd81)){
X_B.Add(dd81);
((C_CCC_load)THIS.hard_link.Obj.write).F_statements_in_f.Add(dd81);
((C_Assign)dd81.Obj.write).F_Total_stmt= j80;
if(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("[INTERSECT]")){
((C_Assign)dd81.Obj.write).F_Intersect= true;
}
int j112=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).F_Line;
int j113=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
j113++;
for(j95=j112;j95<j113;j95++){
if((p.global_activity_counter=p.global_activity_counter-1)<0)
p.check_long_operation();
if(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line()){
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
}
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
if("';:".Contains(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char())){
break ;
}
j78=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to("=");
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("=");
j96=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line();
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos= ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last()+1;
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
int j98= -1;
T_as TUC_switch201= j78;
switch((TUC_switch201+'\0')[0]){
case 'd':
if(TUC_switch201 == "dst"){
j98=0;
}
break;
case 's':
if(TUC_switch201 == "src"){
j98=1;
}
break;
case 'b':
if(TUC_switch201 == "back"){
j98=2;
}
break;
default:
break;
}
int j106= j98;
switch(j106){
case 0:
fo.Object_assign_hard(ref ((C_Assign)dd81.Obj.write).F_Dest,THIS.Do.M_restore_expr(j96).Obj);
if(((C_Expr)((C_Assign)dd81.Obj).F_Dest.Obj).F_Operation==5||((C_Expr)((C_Assign)dd81.Obj).F_Dest.Obj).F_Operation==7)
((C_Var)((C_Expr)((C_Assign)dd81.Obj).F_Dest.Obj).F_Var_arg.Obj.write).F_Assigned=true;
break;
case 1:
fo.Object_assign_hard(ref ((C_Assign)dd81.Obj.write).F_Source,THIS.Do.M_restore_expr(j96).Obj);
break;
case 2:
fo.Object_assign_weak(ref ((C_Assign)dd81.Obj.write).F_Back_,THIS.Do.M_restore_statement(j96).Obj);
break;
default:
break;
}
}
}else if(!c.Is_none(dd83)){
X_B.Add(dd83);
((C_CCC_load)THIS.hard_link.Obj.write).F_statements_in_f.Add(dd83);
((C_For)dd83.Obj.write).F_Total_stmt= j80;
if(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol("var=")){
fo.Object_assign_hard(ref ((C_For)dd83.Obj.write).F_Var,THIS.Do.M_restore_var(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line()).Obj);
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos= ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last()+1;
}
int j121=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).F_Line;
int j122=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
j122++;
for(j95=j121;j95<j122;j95++){
if((p.global_activity_counter=p.global_activity_counter-1)<0)
p.check_long_operation();
if(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line()){
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
}
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
if("';:".Contains(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char())){
break ;
}
j78=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to("=");
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("=");
j96=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line();
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos= ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last()+1;
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
int j124= -1;
T_as TUC_switch202= j78;
switch((TUC_switch202+'\0')[0]){
case 'i':
if(TUC_switch202 == "infinite"){
j124=0;
}else if(TUC_switch202 == "index_var"){
j124=9;
}
break;
case 'a':
if(TUC_switch202 == "array"){
j124=1;
}
break;
case 'r':
if(TUC_switch202 == "range1"){
j124=2;
}else if(TUC_switch202 == "range2"){
j124=3;
}
break;
case 'd':
if(TUC_switch202 == "downto"){
j124=4;
}
break;
case 'l':
if(TUC_switch202 == "loop"){
j124=5;
}
break;
case 'b':
if(TUC_switch202 == "breaked"){
j124=6;
}
break;
case 'c':
if(TUC_switch202 == "continued"){
j124=7;
}else if(TUC_switch202 == "cont_label"){
j124=8;
}
break;
case 'u':
if(TUC_switch202 == "unroll"){
j124=10;
}
break;
default:
break;
}
int j134= j124;
switch(j134){
case 0:
((C_For)dd83.Obj.write).F_Infinite= true;
break;
case 1:
fo.Object_assign_hard(ref ((C_For)dd83.Obj.write).F_Array,THIS.Do.M_restore_expr(j96).Obj);
break;
case 2:
fo.Object_assign_hard(ref ((C_For)dd83.Obj.write).F_Range1,THIS.Do.M_restore_expr(j96).Obj);
break;
case 3:
fo.Object_assign_hard(ref ((C_For)dd83.Obj.write).F_Range2,THIS.Do.M_restore_expr(j96).Obj);
break;
case 4:
((C_For)dd83.Obj.write).F_Downto= "yes".Equals(j96);
break;
case 5:
fo.Object_assign_weak(ref ((C_For)dd83.Obj.write).F_Loop_,z.As_obj(((C_CCC_load)THIS.hard_link.Obj).F_statements_in_f.get_obj(c.Int(j96)),C_For.NoneObj_C_For.hard_link).Obj);
break;
case 6:
((C_For)dd83.Obj.write).F_Breaked= "yes".Equals(j96);
break;
case 7:
((C_For)dd83.Obj.write).F_Continued= "yes".Equals(j96);
break;
case 8:
((C_For)dd83.Obj.write).F_Continue_label= C_String_functions.M_Trim(j96);
break;
case 9:
((C_For)dd83.Obj.write).F_Index_var= j96;
break;
case 10:
((C_For)dd83.Obj.write).F_Unroll= true;
break;
default:
break;
}
if(((C_For)dd83.Obj).F_Unroll && "unroll".Equals(j78)){
((C_For)dd83.Obj.write).F_Unroll_factor= c.Int(j96);
}
}
}else if(!c.Is_none(dd82)){
X_B.Add(dd82);
((C_CCC_load)THIS.hard_link.Obj.write).F_statements_in_f.Add(dd82);
((C_Case)dd82.Obj.write).F_Total_stmt= j80;
int j145=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).F_Line;
int j146=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Count();
j146++;
for(j95=j145;j95<j146;j95++){
if((p.global_activity_counter=p.global_activity_counter-1)<0)
p.check_long_operation();
if(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_End_of_line()){
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
}
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_sp();
if("';:".Contains(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Next_char())){
break ;
}
j78=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Skip_to("=");
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Wait("=");
j102=false;
j96=((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Rest_of_line();
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj.write).F_Pos= ((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Last()+1;
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
int j148= -1;
T_as TUC_switch203= j78;
switch((TUC_switch203+'\0')[0]){
case 'c':
if(TUC_switch203 == "cond"){
j148=0;
}
break;
case 'r':
if(TUC_switch203 == "range1"){
j148=1;
}else if(TUC_switch203 == "range2"){
j148=2;
}
break;
case 'f':
if(TUC_switch203 == "formatted"){
j148=3;
}
break;
case 'v':
if(TUC_switch203 == "values"){
j148=4;
}
break;
default:
break;
}
int j160= j148;
switch(j160){
case 0:
fo.Object_assign_hard(ref ((C_Case)dd82.Obj.write).F_Condition,THIS.Do.M_restore_expr(j96).Obj);
break;
case 1:
fo.Object_assign_hard(ref ((C_Case)dd82.Obj.write).F_Range1,THIS.Do.M_restore_expr(j96).Obj);
break;
case 2:
fo.Object_assign_hard(ref ((C_Case)dd82.Obj.write).F_Range2,THIS.Do.M_restore_expr(j96).Obj);
break;
case 3:
fo.Object_assign_hard(ref ((C_Case)dd82.Obj.write).F_Formatted,THIS.Do.M_restore_expr(j96).Obj);
break;
case 4:
j102=true;
break;
default:
break;
}
if(j102){
THIS.Do.M_restore_case_values(((C_Case)dd82.Obj).F_Values);
}
if(j102){
break ;
}
}
}
if(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(":block:")){
((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Fin();
THIS.Do.M_load_block(((C_Statement)X_B.get_obj(X_B.Count-1).Obj).F_Block_,X_level+1);
}else if(((C_Text_parser)((C_CCC_load)THIS.hard_link.Obj).F_ccc.Obj).Do.M_Symbol(";")){
return ;
}
}
}finally{
((C_CCC_load)THIS.hard_link.Obj.write).F_Current_level= j61;
}
}
catch(System.OutOfMemoryException j170){
p.Any_exception(j170);
if(z.Recursion_counter>1)
throw ;
return ;
}
catch(AL4.TooDeepRecursionException j169){
p.Any_exception(j169);
if(z.Recursion_counter>1)
throw ;
return ;
}
}finally{
z.Recursion_counter--;
dd81.Ref_dec_hard();
dd82.Ref_dec_hard();
dd83.Ref_dec_hard();
j87.Clear();
ay.release_temp_lists(a_list_temps);
}
}
}
}
