using AL4;
using System;

namespace AL4_project 
{
	public partial class Methods_C_Fun : Methods_AL4_object
	{
		public virtual void M_setup_setter(string X_F)
		{
			int a = 0;
			
			 /*step 61*/   if (!AL4_system.Is_none(((C_Type)THIS.Do.M_Class().Obj).F_Last_var)) //RESTRICT_FLD 
			{
				if ((int)(((C_Fun)THIS.hard_link.Obj).F_Param.Count) != 1) //RESTRICT_FLD 
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[35 + C_Fun.First_localize_item]); //RESTRICT_CALL 
				}
				 AL4_object.Object_assign_weak(ref ((C_Fun)THIS.hard_link.Obj.write).F_Getter_field_, ((C_Type)THIS.Do.M_Class().Obj).F_Last_var.Obj); //RESTRICT_WRITE 
				 /*step 63*/   if (!(  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Getter_field_.Obj).F_Names.Contains(  X_F ) )) //RESTRICT_FLD 
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[36 + C_Fun.First_localize_item]
					   + " "
					   +  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Getter_field_.Obj).Do.M_Whole_name() //RESTRICT_FLD 
					   + " "
					   + AL4_system.Localize_str[37 + C_Fun.First_localize_item]
					   + " "
					   +  X_F );  //RESTRICT_W_FLD 
				}
				 /*step 65*/   if (!(  (  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(0).Obj).F_Type_n ).Equals(  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Getter_field_.Obj).F_Type_n ) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[38 + C_Fun.First_localize_item]
					   + " "
					   +  (  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(0).Obj).F_Type_n )  //RESTRICT_FLD_RESTRICT_FLD 
					   + " "
					   + AL4_system.Localize_str[39 + C_Fun.First_localize_item]
					   + " "
					   +  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Getter_field_.Obj).F_Type_n );  //RESTRICT_W_FLD 
				}
				 /*step 67*/   if (((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(0).Obj).F_Is_array) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[40 + C_Fun.First_localize_item] ); //RESTRICT_FLD_RESTRICT_FLD 
				}
				 AL4_object.Object_assign_weak(ref ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Getter_field_.Obj.write).F_Setter_method_, THIS.hard_link.Obj); //RESTRICT_W_FLD_WRITE 
			}
			else  /*step 69*/   if (!AL4_system.Is_none(((C_Type)THIS.Do.M_Class().Obj).F_Last_fun)) //RESTRICT_FLD 
			{
				 AL4_object.Object_assign_weak(ref ((C_Fun)THIS.hard_link.Obj.write).F_Getter_method_, ((C_Type)THIS.Do.M_Class().Obj).F_Last_fun.Obj); //RESTRICT_WRITE 
				 /*step 71*/   if (!(  ((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Names.Contains(  X_F ) )) //RESTRICT_W_FLD 
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[41 + C_Fun.First_localize_item]
					   + " "
					   +  ((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).Do.M_Whole_name() //RESTRICT_W_FLD 
					   + " "
					   + AL4_system.Localize_str[42 + C_Fun.First_localize_item]
					   + " "
					   +  X_F );  //RESTRICT_W_FLD 
				}
				 /*step 73*/   if ((int)(((C_Fun)THIS.hard_link.Obj).F_Param.Count) != (int)(((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Param.Count + 1)) //RESTRICT_W_FLD 
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[43 + C_Fun.First_localize_item] );//RESTRICT_W_FLD 
				}
				 /*step 75*/   if (AL4_system.Is_none(((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Result)) //RESTRICT_W_FLD 
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[44 + C_Fun.First_localize_item]
					   + " "
					   +  X_F
					   + " "
					   + AL4_system.Localize_str[45 + C_Fun.First_localize_item] );  //RESTRICT_W_FLD 
				}
				 /*step 77*/   if (!(  (  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(((C_Fun)THIS.hard_link.Obj).F_Param.Count - 1).Obj).F_Type_n ).Equals(  ((C_Var)((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Result.Obj).F_Type_n ) )) //RESTRICT_FLD_RESTRICT_W_FLD_RESTRICT_W_FLD 
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[46 + C_Fun.First_localize_item]
					   + " "
					   +  ((C_Var)((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Result.Obj).F_Type_n //RESTRICT_W_FLD_RESTRICT_W_FLD 
					   + " "
					   + AL4_system.Localize_str[47 + C_Fun.First_localize_item]
					   + " "
					   +  (  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(((C_Fun)THIS.hard_link.Obj).F_Param.Count - 1).Obj).F_Type_n )  );  //RESTRICT_FLD_RESTRICT_FLD 
				}
				 /*step 79*/   if (((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(((C_Fun)THIS.hard_link.Obj).F_Param.Count - 1).Obj).F_Is_array) //RESTRICT_FLD_RESTRICT_FLD 
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[48 + C_Fun.First_localize_item] ); //RESTRICT_FLD 
				}
				int b = 0;
				 /*step 81*/   int d=(int)(((C_Fun)THIS.hard_link.Obj).F_Param.Count - 2); ++d; for(  a =  b; a < d; ++a ) //RESTRICT_FLD_RESTRICT_W_FLD 
				{
					if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
					 /*step 83*/   if (!(  (  ((C_Var)((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj).F_Param.get_obj(a).Obj).F_Type_n ).Equals(  //RESTRICT_FLD_RESTRICT_W_FLD_RESTRICT_FIELD_INDEX 
					 (  ((C_Var)((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(a).Obj).F_Type_n ) //RESTRICT_FLD_RESTRICT_FLD 
					 ) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX 
					{
						  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[49 + C_Fun.First_localize_item] ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX 
					}
				}
				 /*step 85*/ AL4_object.Object_assign_weak(ref ((C_Fun)((C_Fun)THIS.hard_link.Obj).F_Getter_method_.Obj.write).F_Setter_, THIS.hard_link.Obj); //RESTRICT_W_FLD_WRITE 
			}
			else
			{
				  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[50 + C_Fun.First_localize_item]); //RESTRICT_FLD_RESTRICT_FLD 
			}
		}
		public virtual void M_check_restrictions_syntax()
		{
			bool a = false;
			int b = 0;
			string d = "";
			bool i = false;
			 ((C_Fun)THIS.hard_link.Obj.write).F_Restricts = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
			//RESTRICT_FLD_RESTRICT_W_FLD 
			a=false; int j =(int)(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos); int m =(int)(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last()); ++m; for(  b = j; b < m; ++b ) //RESTRICT_FLD_RESTRICT_FLD 
			{
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				 /*step 87*/   if (a) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX 
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  ("THEN")  );  //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_TAG_SYMBOL 
					a = false;
				}
				else
				{
					 d = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident();
					 /*step 89*/ switch(d) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX 
					 {
						 case "RESTRICT":
								 /*step 91*/   a = false; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_TAG_SYMBOL_RESTRICT 
								 break;
						 case "THEN":
								 /*step 93*/   a = false; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_TAG_SYMBOL_RESTRICT_RESTRICT 
								 break;
						 case "IF":
								 /*step 95*/   a = true; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_TAG_SYMBOL_RESTRICT_RESTRICT_RESTRICT 
								 break;
						 default:
								 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[51 + C_Fun.First_localize_item]);
								 break;
					 }
				}
				  THIS.Do.M_check_restriction_1(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_TAG_SYMBOL_RESTRICT_RESTRICT_RESTRICT_RESTRICT 
				 /*step 97*/   if (!(  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "," ) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_TAG_SYMBOL_RESTRICT_RESTRICT_RESTRICT_RESTRICT_RESTRICT 
				{
					//RESTRICT_FLD_RESTRICT_W_FLD 
					return; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_W_FLD 
				}
				 /*step 99*/   if (a) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
				{
					 i =  THIS.Do.M_check_restrictions_AND(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_W_FLD 
					 /*step 6*/   i = i && ( !(  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "," ) ) ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
					 /*step 101*/   if (i) //RESTRICT_FLD_RESTRICT_W_FLD 
					{
						//RESTRICT_FLD_RESTRICT_FLD_RESTRICT_W_FLD 
						return; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
					}
				}
			}
		}
		public virtual bool M_check_restrictions_AND()
		{
			bool a = false;
			int b = 0;
			 /*step 103*/   a=false; int d =(int)(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos); int i =(int)(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last()); ++i; for(  b = d; b < i; ++b ) //RESTRICT_FLD_RESTRICT_FLD 
			{
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				 /*step 105*/   if (!(  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "AND" ) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
				{
					//RESTRICT_FLD_RESTRICT_W_FLD 
					break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_W_FLD 
				}
				a = true;
				  THIS.Do.M_check_restriction_1(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			}
			return a;
		}
		public virtual void M_check_restriction_1()
		{
			string a = "";
			Ref_obj b = C_Var.NoneObj_C_Var.hard_link;
			Ref_obj d = C_Var.NoneObj_C_Var.hard_link;
			bool i = false;
			try
			{
			 /*step 107*/   a =  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			 AL4_object.Object_assign_hard(ref b, C_Var.NoneObj_C_Var.hard_link.Obj); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			int j, m;
			 /*step 109*/   for(  j = 0, m =(int)(((C_Fun)THIS.hard_link.Obj).F_Param.Count); j < m; ++j ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				
				 AL4_object.Object_assign_hard(ref d, (((C_Fun)THIS.hard_link.Obj).F_Param.get_obj(j).Obj)); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX 
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				 /*step 111*/   if (  ((C_Var)d.Obj).F_Names.Contains(  a ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX 
				{
					 AL4_object.Object_assign_hard(ref b, d.Obj); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD 
					break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD 
				}
			}
			 /*step 113*/   if (AL4_system.Is_none(b)) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[52 + C_Fun.First_localize_item]
				   + " "
				   + a
				   + " "
				   + AL4_system.Localize_str[53 + C_Fun.First_localize_item] ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX 
			}
			 /*step 115*/   if (((C_Var)b.Obj).F_Is_array) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[54 + C_Fun.First_localize_item]
				   + " "
				   +  a
				   + " "
				   + AL4_system.Localize_str[55 + C_Fun.First_localize_item] ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			}
			byte s = ((C_Type)((C_Var)b.Obj).F_Type_.Obj).F_Kind;
			 /*step 117*/ switch(s) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				case 5:
				case 7:
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[56 + C_Fun.First_localize_item]
					   + " "
					   +  ((C_Var)b.Obj).Do.M_Whole_name() //RESTRICT_FLD_RESTRICT_FLD 
					   + " "
					   + AL4_system.Localize_str[57 + C_Fun.First_localize_item] ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD 
					 /*step 131*/   break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_CLASS_CLASS_CLASS_CLASS 
				case 4:
					 /*step 119*/   break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_CLASS 
				case 1:
					 /*step 123*/   break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_CLASS_CLASS_CLASS 
				case 2:
					 /*step 125*/   break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_CLASS_CLASS_CLASS 
				case 0:
					 /*step 127*/   break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_CLASS_CLASS_CLASS 
				case 3:
					 /*step 129*/   break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_CLASS_CLASS_CLASS 
			}
			 /*step 133*/   if (  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "IS" ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				 /*step 139*/   if (!(  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  ("CONSTANT")  ) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
				{
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  ("CONST")  );  //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
				}
			}
			else  /*step 143*/   if (  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "<=" ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				  THIS.Do.M_real_value(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD 
			}
			else  /*step 145*/   if (  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  ">=" ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				  THIS.Do.M_real_value(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
			}
			else  /*step 147*/   if (  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "==" ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				  THIS.Do.M_real_value(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
			}
			else  /*step 149*/   if (  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "!=" ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				  THIS.Do.M_real_value(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
			}
			else  /*step 151*/   if (  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "<" ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				  THIS.Do.M_real_value(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
			}
			else  /*step 153*/   if (  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  ">" ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				  THIS.Do.M_real_value(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
			}
			else
			{
				  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  "IN" );  //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
				 i =  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "FLAGS" ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
				if (i) //RESTRICT_FLD_RESTRICT_W_FLD 
				{
					 /*step 159*/   if (!(  AL4_system.ArrayContains(  new string[] {"INT", "INTEGER", "BYTE"}, ((C_Var)b.Obj).F_Type_n ) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD 
					{
						  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[58 + C_Fun.First_localize_item]
						   + " "
						   +  ((C_Var)b.Obj).Do.M_Whole_name() //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
						   + " "
						   + AL4_system.Localize_str[59 + C_Fun.First_localize_item]
						   + " "
						   +  C_Type.Names_E_kind_type[ (int)((C_Type)((C_Var)b.Obj).F_Type_.Obj).F_Kind ] //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
						   );  //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD 
					}
				}
				 /*step 161*/ THIS.Do.M_check_contained_in_syntax(b, i); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD_SETUP 
			}
			}
			finally { b.Ref_dec_hard(); d.Ref_dec_hard(); }
		}
		public virtual void M_check_contained_in_syntax(Ref_obj X_P, bool X_Flags)
		{
			int a = 0;
			int b = 0;
			 THIS.Do.M_check_contained_in1(X_P, X_Flags);
			 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Skip_sp();
			if ( !(  ("," ).Equals(  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next_char() )) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD_SETUP 
			{
				//RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD_SETUP_IDENT 
				return; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD_SETUP 
			}
			int i =(int)(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos); int j =(int)(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last()); ++j; for(  a = i; a < j; ++a ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD 
			{
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				 b = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; //RESTRICT_FLD_RESTRICT_W_FLD 
				 /*step 163*/   bool d=(bool)(  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "," ) ); d = d && ( ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "OR" ) ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD_SETUP_IDENT 
				 /*step 9*/   if (d) //RESTRICT_FLD_RESTRICT_W_FLD 
				{
					 /*step 11*/   ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  ("IN")  ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
					  THIS.Do.M_check_contained_in1(X_P, X_Flags); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG 
				}
				else
				{
					 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = b; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG 
				}
			}
		}
		public virtual void M_check_contained_in1(Ref_obj X_P, bool X_Flags)
		{
			 /*step 17*/   if (  AL4_system.ArrayContains(  new string[] {"INT", "INTEGER", "BYTE", "STR", "STRING"}, ((C_Var)X_P.Obj).F_Type_n ) && ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "{" ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG 
			{
				 /*step 19*/   ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG_SYMBOL 
				  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  ("}")  );  //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG_SYMBOL 
				 /*step 21*/   if (((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "." )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG 
				{
					 /*step 23*/   ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  ("{")  ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
					 /*step 25*/   ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD 
					  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  ("}")  );  //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD_TAG_SYMBOL 
				}
				return; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_CLASS 
			}
			 /*step 27*/   ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  "["); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG_SYMBOL 
			 /*step 29*/   if (((C_Type)((C_Var)X_P.Obj).F_Type_.Obj).F_Kind == 2 || "REAL".Equals(((C_Var)X_P.Obj).F_Type_n)) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG 
			{
				 /*step 31*/   THIS.Do.M_real_value(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
				 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  "TO"); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG_SYMBOL 
				 /*step 33*/   THIS.Do.M_real_value(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG 
			}
			else
			{
				  THIS.Do.M_list_of_values(((C_Var)X_P.Obj).F_Type_n, X_Flags); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD 
			}
			 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  "]");//RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
		}
		public virtual void M_Check_actual_parameters_restrictions(ArrayObjHard X_E)
		{
			int a = 0;
			 ((C_Fun)THIS.hard_link.Obj.write).F_line_restr = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line;
			 /*step 35*/   int b = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line; try {
			 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_Line_start; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD 
			
			int d = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; try {
			 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = ((C_Fun)THIS.hard_link.Obj).F_Restricts; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_W_FLD 
			
			Ref_obj i = C_Type.NoneObj_C_Type.hard_link;
			 AL4_object.Object_assign_hard(ref i, ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj).F_Current_class.Obj); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD 
			try {
			 AL4_object.Object_assign_hard(ref ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj.write).F_Current_class, ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Class_.Obj); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_W_FLD 
			 /*step 37*/   int j =(int)(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos); int m =(int)(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last()); ++m; for(  a = j; a < m; ++a ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD 
			{
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				 int n=-1; string r =  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Ident(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_W_FLD 
				 /*step 39*/ switch(r) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX 
				 {
					 case "RESTRICT":
							 n = 0;
							 break;
					 case "IF":
							 n = 1;
							 break;
				 }
				 /*step 41*/ switch(n) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_W_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX 
				 {
					 case 0:
							  THIS.Do.M_restrict_param(X_E, true); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD 
							 break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD 
					 case 1:
							  THIS.Do.M_conditional_restrict_param(X_E); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_SETUP 
							 break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_SETUP_IDENT 
					 default:
							  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err("Internal error - while scanning restrictions for parameters: " + ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20() ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD 
							 break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_SETUP_IDENT_SETUP 
				 }
				 /*step 43*/   if (!(  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "," ) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
				{
					//RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL 
					break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD_TAG_SYMBOL 
				}
			}
			}
			finally { AL4_object.Object_assign_hard(ref ((C_Compiler)((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Compiler().Obj.write).F_Current_class, i.Obj); }
			
			}
			finally { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = d; }
			
			}
			finally { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = b; }
		
		}
		public virtual void M_conditional_restrict_param(ArrayObjHard X_E)
		{
			bool a = false;
			int b = 0;
			 /*step 45*/   a =  THIS.Do.M_check_single_restriction(X_E); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD_TAG_SYMBOL 
			
			int d=(int)(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos); int i =(int)(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Last()); ++i; for(  b = d; b < i; ++b ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL 
			{
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				 /*step 47*/   ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  ("," ) ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_SETUP 
				 /*step 49*/   if (!(  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Symbol(  "AND" ) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_SETUP_IDENT 
				{
					//RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_SETUP_IDENT_SETUP 
					break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_SETUP_IDENT_TAG_SYMBOL 
				}
				 /*step 51*/   if (!(  THIS.Do.M_check_single_restriction(X_E) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_SETUP_IDENT 
				{
					 a = false; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_SETUP_IDENT_TAG_SYMBOL 
				}
			}
			 /*step 53*/ ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Wait(  "THEN" ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_RESTRICT 
			 THIS.Do.M_restrict_param(X_E, a); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_RESTRICT_FLD 
		}
		public virtual void M_restrict_param(ArrayObjHard X_E, bool X_A)
		{
			int a = 0;
			bool b = false;
			string d = "";
			bool i = ((C_Fun)THIS.hard_link.Obj).F_actually_restrict;
			try {
			 ((C_Fun)THIS.hard_link.Obj.write).F_actually_restrict = X_A;
			 a = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos;
			 b =  THIS.Do.M_check_single_restriction(X_E);
			if (X_A && ! ( b )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_RESTRICT_FLD 
			{
				
				int j = ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Pos; try {
				 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = a; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_RESTRICT_FLD_RESTRICT_FIELD_INDEX 
				 d =  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Next20(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_RESTRICT_FLD_RESTRICT_W_FLD 
				 /*step 55*/   int m =(int)(((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).F_Line); try {
				 ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = ((C_Fun)THIS.hard_link.Obj).F_line_restr; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_W_FLD 
				  ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(AL4_system.Localize_str[60 + C_Fun.First_localize_item] + ": " + d ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD 
				} finally { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Line = m; }
				
				} finally { ((C_Parser)((C_Fun)THIS.hard_link.Obj).F_Parse.Obj.write).F_Pos = j; }
				
			}
			} finally { ((C_Fun)THIS.hard_link.Obj.write).F_actually_restrict = i; }
		}
	}
}
