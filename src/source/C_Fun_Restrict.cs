using AL4;
using System;

namespace AL4_project 
{
	public partial class Methods_C_Fun : Methods_AL4_object
	{
		public virtual void M_setup_setter(string X_F)
		{
			int a = 0;
			
			 /*step 61*/   if (!AL4_system.Is_none(THIS.Do.M_Class().Obj.F_Last_var)) //RESTRICT_FLD 
			{
				if ((int)(THIS.hard_link.Obj.F_Param.Count) != 1) //RESTRICT_FLD 
				{
					  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[35 + C_Fun.First_localize_item]); //RESTRICT_CALL 
				}
				 AL4_object.Object_assign_weak(ref THIS.hard_link.Obj.write.F_Getter_field_, THIS.Do.M_Class().Obj.F_Last_var.Obj); //RESTRICT_WRITE 
				 /*step 63*/   if (!(  THIS.hard_link.Obj.F_Getter_field_.Obj.F_Names.Contains(  X_F ) )) //RESTRICT_FLD 
				{
					  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[36 + C_Fun.First_localize_item]
					   + " "
					   +  THIS.hard_link.Obj.F_Getter_field_.Obj.Do.M_Whole_name() //RESTRICT_FLD 
					   + " "
					   + AL4_system.Localize_str[37 + C_Fun.First_localize_item]
					   + " "
					   +  X_F );  //RESTRICT_W_FLD 
				}
				 /*step 65*/   if (!(  (  THIS.hard_link.Obj.F_Param.get_obj(0).Obj.F_Type_n ).Equals(  THIS.hard_link.Obj.F_Getter_field_.Obj.F_Type_n ) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
				{
					  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[38 + C_Fun.First_localize_item]
					   + " "
					   +  (  THIS.hard_link.Obj.F_Param.get_obj(0).Obj.F_Type_n )  //RESTRICT_FLD_RESTRICT_FLD 
					   + " "
					   + AL4_system.Localize_str[39 + C_Fun.First_localize_item]
					   + " "
					   +  THIS.hard_link.Obj.F_Getter_field_.Obj.F_Type_n );  //RESTRICT_W_FLD 
				}
				 /*step 67*/   if (THIS.hard_link.Obj.F_Param.get_obj(0).Obj.F_Is_array) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
				{
					  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[40 + C_Fun.First_localize_item] ); //RESTRICT_FLD_RESTRICT_FLD 
				}
				 AL4_object.Object_assign_weak(ref THIS.hard_link.Obj.F_Getter_field_.Obj.write.F_Setter_method_, THIS.hard_link.Obj); //RESTRICT_W_FLD_WRITE 
			}
			else  /*step 69*/   if (!AL4_system.Is_none(THIS.Do.M_Class().Obj.F_Last_fun)) //RESTRICT_FLD 
			{
				 AL4_object.Object_assign_weak(ref THIS.hard_link.Obj.write.F_Getter_method_, THIS.Do.M_Class().Obj.F_Last_fun.Obj); //RESTRICT_WRITE 
				 /*step 71*/   if (!(  THIS.hard_link.Obj.F_Getter_method_.Obj.F_Names.Contains(  X_F ) )) //RESTRICT_W_FLD 
				{
					  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[41 + C_Fun.First_localize_item]
					   + " "
					   +  THIS.hard_link.Obj.F_Getter_method_.Obj.Do.M_Whole_name() //RESTRICT_W_FLD 
					   + " "
					   + AL4_system.Localize_str[42 + C_Fun.First_localize_item]
					   + " "
					   +  X_F );  //RESTRICT_W_FLD 
				}
				 /*step 73*/   if ((int)(THIS.hard_link.Obj.F_Param.Count) != (int)(THIS.hard_link.Obj.F_Getter_method_.Obj.F_Param.Count + 1)) //RESTRICT_W_FLD 
				{
					  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[43 + C_Fun.First_localize_item] );//RESTRICT_W_FLD 
				}
				 /*step 75*/   if (AL4_system.Is_none(THIS.hard_link.Obj.F_Getter_method_.Obj.F_Result)) //RESTRICT_W_FLD 
				{
					  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[44 + C_Fun.First_localize_item]
					   + " "
					   +  X_F
					   + " "
					   + AL4_system.Localize_str[45 + C_Fun.First_localize_item] );  //RESTRICT_W_FLD 
				}
				 /*step 77*/   if (!(  (  THIS.hard_link.Obj.F_Param.get_obj(THIS.hard_link.Obj.F_Param.Count - 1).Obj.F_Type_n ).Equals(  THIS.hard_link.Obj.F_Getter_method_.Obj.F_Result.Obj.F_Type_n ) )) //RESTRICT_FLD_RESTRICT_W_FLD_RESTRICT_W_FLD 
				{
					  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[46 + C_Fun.First_localize_item]
					   + " "
					   +  THIS.hard_link.Obj.F_Getter_method_.Obj.F_Result.Obj.F_Type_n //RESTRICT_W_FLD_RESTRICT_W_FLD 
					   + " "
					   + AL4_system.Localize_str[47 + C_Fun.First_localize_item]
					   + " "
					   +  (  THIS.hard_link.Obj.F_Param.get_obj(THIS.hard_link.Obj.F_Param.Count - 1).Obj.F_Type_n )  );  //RESTRICT_FLD_RESTRICT_FLD 
				}
				 /*step 79*/   if (THIS.hard_link.Obj.F_Param.get_obj(THIS.hard_link.Obj.F_Param.Count - 1).Obj.F_Is_array) //RESTRICT_FLD_RESTRICT_FLD 
				{
					  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[48 + C_Fun.First_localize_item] ); //RESTRICT_FLD 
				}
				int b = 0;
				 /*step 81*/   int d=(int)(THIS.hard_link.Obj.F_Param.Count - 2); ++d; for(  a =  b; a < d; ++a ) //RESTRICT_FLD_RESTRICT_W_FLD 
				{
					if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
					 /*step 83*/   if (!(  (  THIS.hard_link.Obj.F_Getter_method_.Obj.F_Param.get_obj(a).Obj.F_Type_n ).Equals(  //RESTRICT_FLD_RESTRICT_W_FLD_RESTRICT_FIELD_INDEX 
					 (  THIS.hard_link.Obj.F_Param.get_obj(a).Obj.F_Type_n ) //RESTRICT_FLD_RESTRICT_FLD 
					 ) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX 
					{
						  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[49 + C_Fun.First_localize_item] ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX 
					}
				}
				 /*step 85*/ AL4_object.Object_assign_weak(ref THIS.hard_link.Obj.F_Getter_method_.Obj.write.F_Setter_, THIS.hard_link.Obj); //RESTRICT_W_FLD_WRITE 
			}
			else
			{
				  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[50 + C_Fun.First_localize_item]); //RESTRICT_FLD_RESTRICT_FLD 
			}
		}
		public virtual void M_check_restrictions_syntax()
		{
			bool a = false;
			int b = 0;
			string d = "";
			bool i = false;
			 THIS.hard_link.Obj.write.F_Restricts = THIS.hard_link.Obj.F_Parse.Obj.F_Pos;
			//RESTRICT_FLD_RESTRICT_W_FLD 
			a=false; int j =(int)(THIS.hard_link.Obj.F_Parse.Obj.F_Pos); int m =(int)(THIS.hard_link.Obj.F_Parse.Obj.Do.M_Last()); ++m; for(  b = j; b < m; ++b ) //RESTRICT_FLD_RESTRICT_FLD 
			{
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				 /*step 87*/   if (a) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX 
				{
					  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Wait(  ("THEN")  );  //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_TAG_SYMBOL 
					a = false;
				}
				else
				{
					 d = THIS.hard_link.Obj.F_Parse.Obj.Do.M_Ident();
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
								 THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[51 + C_Fun.First_localize_item]);
								 break;
					 }
				}
				  THIS.Do.M_check_restriction_1(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_TAG_SYMBOL_RESTRICT_RESTRICT_RESTRICT_RESTRICT 
				 /*step 97*/   if (!(  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  "," ) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_TAG_SYMBOL_RESTRICT_RESTRICT_RESTRICT_RESTRICT_RESTRICT 
				{
					//RESTRICT_FLD_RESTRICT_W_FLD 
					return; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_W_FLD 
				}
				 /*step 99*/   if (a) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
				{
					 i =  THIS.Do.M_check_restrictions_AND(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_W_FLD 
					 /*step 6*/   i = i && ( !(  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  "," ) ) ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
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
			 /*step 103*/   a=false; int d =(int)(THIS.hard_link.Obj.F_Parse.Obj.F_Pos); int i =(int)(THIS.hard_link.Obj.F_Parse.Obj.Do.M_Last()); ++i; for(  b = d; b < i; ++b ) //RESTRICT_FLD_RESTRICT_FLD 
			{
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				 /*step 105*/   if (!(  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  "AND" ) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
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
			 /*step 107*/   a =  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Ident(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			 AL4_object.Object_assign_hard(ref b, C_Var.NoneObj_C_Var.hard_link.Obj); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			int j, m;
			 /*step 109*/   for(  j = 0, m =(int)(THIS.hard_link.Obj.F_Param.Count); j < m; ++j ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				
				 AL4_object.Object_assign_hard(ref d, (THIS.hard_link.Obj.F_Param.get_obj(j).Obj)); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX 
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				 /*step 111*/   if (  d.Obj.F_Names.Contains(  a ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX 
				{
					 AL4_object.Object_assign_hard(ref b, d.Obj); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD 
					break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD 
				}
			}
			 /*step 113*/   if (AL4_system.Is_none(b)) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[52 + C_Fun.First_localize_item]
				   + " "
				   + a
				   + " "
				   + AL4_system.Localize_str[53 + C_Fun.First_localize_item] ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX 
			}
			 /*step 115*/   if (b.Obj.F_Is_array) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[54 + C_Fun.First_localize_item]
				   + " "
				   +  a
				   + " "
				   + AL4_system.Localize_str[55 + C_Fun.First_localize_item] ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			}
			byte s = b.Obj.F_Type_.Obj.F_Kind;
			 /*step 117*/ switch(s) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				case (byte)C_Type.Kind_type.K_class:
				case (byte)C_Type.Kind_type.K_array:
					  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[56 + C_Fun.First_localize_item]
					   + " "
					   +  b.Obj.Do.M_Whole_name() //RESTRICT_FLD_RESTRICT_FLD 
					   + " "
					   + AL4_system.Localize_str[57 + C_Fun.First_localize_item] ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD 
					 /*step 131*/   break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_CLASS_CLASS_CLASS_CLASS 
				case (byte)C_Type.Kind_type.K_none:
					 /*step 119*/   break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_CLASS 
				case (byte)C_Type.Kind_type.K_int:
					 /*step 123*/   break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_CLASS_CLASS_CLASS 
				case (byte)C_Type.Kind_type.K_real:
					 /*step 125*/   break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_CLASS_CLASS_CLASS 
				case (byte)C_Type.Kind_type.K_bool:
					 /*step 127*/   break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_CLASS_CLASS_CLASS 
				case (byte)C_Type.Kind_type.K_str:
					 /*step 129*/   break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_CLASS_CLASS_CLASS 
			}
			 /*step 133*/   if (  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  "IS" ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				 /*step 139*/   if (!(  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  ("CONSTANT")  ) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
				{
					  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Wait(  ("CONST")  );  //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
				}
			}
			else  /*step 143*/   if (  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  "<=" ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				  THIS.Do.M_real_value(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD 
			}
			else  /*step 145*/   if (  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  ">=" ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				  THIS.Do.M_real_value(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
			}
			else  /*step 147*/   if (  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  "==" ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				  THIS.Do.M_real_value(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
			}
			else  /*step 149*/   if (  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  "!=" ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				  THIS.Do.M_real_value(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
			}
			else  /*step 151*/   if (  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  "<" ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				  THIS.Do.M_real_value(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
			}
			else  /*step 153*/   if (  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  ">" ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
			{
				  THIS.Do.M_real_value(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
			}
			else
			{
				  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Wait(  "IN" );  //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
				 i =  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  "FLAGS" ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
				if (i) //RESTRICT_FLD_RESTRICT_W_FLD 
				{
					 /*step 159*/   if (!(  AL4_system.ArrayContains(  new string[] {"INT", "INTEGER", "BYTE"}, b.Obj.F_Type_n ) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD 
					{
						  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[58 + C_Fun.First_localize_item]
						   + " "
						   +  b.Obj.Do.M_Whole_name() //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
						   + " "
						   + AL4_system.Localize_str[59 + C_Fun.First_localize_item]
						   + " "
						   +  C_Type.Names_E_kind_type[ (int)b.Obj.F_Type_.Obj.F_Kind ] //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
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
			 THIS.hard_link.Obj.F_Parse.Obj.Do.M_Skip_sp();
			if ( !(  ("," ).Equals(  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Next_char() )) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD_SETUP 
			{
				//RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD_SETUP_IDENT 
				return; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD_SETUP 
			}
			int i =(int)(THIS.hard_link.Obj.F_Parse.Obj.F_Pos); int j =(int)(THIS.hard_link.Obj.F_Parse.Obj.Do.M_Last()); ++j; for(  a = i; a < j; ++a ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD 
			{
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				 b = THIS.hard_link.Obj.F_Parse.Obj.F_Pos; //RESTRICT_FLD_RESTRICT_W_FLD 
				 /*step 163*/   bool d=(bool)(  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  "," ) ); d = d && ( THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  "OR" ) ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD_SETUP_IDENT 
				 /*step 9*/   if (d) //RESTRICT_FLD_RESTRICT_W_FLD 
				{
					 /*step 11*/   THIS.hard_link.Obj.F_Parse.Obj.Do.M_Wait(  ("IN")  ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
					  THIS.Do.M_check_contained_in1(X_P, X_Flags); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG 
				}
				else
				{
					 THIS.hard_link.Obj.F_Parse.Obj.write.F_Pos = b; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG 
				}
			}
		}
		public virtual void M_check_contained_in1(Ref_obj X_P, bool X_Flags)
		{
			 /*step 17*/   if (  AL4_system.ArrayContains(  new string[] {"INT", "INTEGER", "BYTE", "STR", "STRING"}, X_P.Obj.F_Type_n ) && THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  "{" ) ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG 
			{
				 /*step 19*/   THIS.hard_link.Obj.F_Parse.Obj.Do.M_Ident(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG_SYMBOL 
				  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Wait(  ("}")  );  //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG_SYMBOL 
				 /*step 21*/   if (THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  "." )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG 
				{
					 /*step 23*/   THIS.hard_link.Obj.F_Parse.Obj.Do.M_Wait(  ("{")  ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
					 /*step 25*/   THIS.hard_link.Obj.F_Parse.Obj.Do.M_Ident(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD 
					  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Wait(  ("}")  );  //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD_TAG_SYMBOL 
				}
				return; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_CLASS 
			}
			 /*step 27*/   THIS.hard_link.Obj.F_Parse.Obj.Do.M_Wait(  "["); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG_SYMBOL 
			 /*step 29*/   if (X_P.Obj.F_Type_.Obj.F_Kind == (byte)C_Type.Kind_type.K_real || "REAL".Equals(X_P.Obj.F_Type_n)) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG 
			{
				 /*step 31*/   THIS.Do.M_real_value(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD 
				 THIS.hard_link.Obj.F_Parse.Obj.Do.M_Wait(  "TO"); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG_SYMBOL 
				 /*step 33*/   THIS.Do.M_real_value(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_TAG 
			}
			else
			{
				  THIS.Do.M_list_of_values(X_P.Obj.F_Type_n, X_Flags); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD 
			}
			 THIS.hard_link.Obj.F_Parse.Obj.Do.M_Wait(  "]");//RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
		}
		public virtual void M_Check_actual_parameters_restrictions(ArrayObjHard X_E)
		{
			int a = 0;
			 THIS.hard_link.Obj.write.F_line_restr = THIS.hard_link.Obj.F_Parse.Obj.F_Line;
			 /*step 35*/   int b = THIS.hard_link.Obj.F_Parse.Obj.F_Line; try {
			 THIS.hard_link.Obj.F_Parse.Obj.write.F_Line = THIS.hard_link.Obj.F_Line_start; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD 
			
			int d = THIS.hard_link.Obj.F_Parse.Obj.F_Pos; try {
			 THIS.hard_link.Obj.F_Parse.Obj.write.F_Pos = THIS.hard_link.Obj.F_Restricts; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_W_FLD 
			
			Ref_obj i = C_Type.NoneObj_C_Type.hard_link;
			 AL4_object.Object_assign_hard(ref i, THIS.hard_link.Obj.F_Parse.Obj.Do.M_Compiler().Obj.F_Current_class.Obj); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD 
			try {
			 AL4_object.Object_assign_hard(ref THIS.hard_link.Obj.F_Parse.Obj.Do.M_Compiler().Obj.write.F_Current_class, THIS.hard_link.Obj.F_Parse.Obj.F_Class_.Obj); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_W_FLD 
			 /*step 37*/   int j =(int)(THIS.hard_link.Obj.F_Parse.Obj.F_Pos); int m =(int)(THIS.hard_link.Obj.F_Parse.Obj.Do.M_Last()); ++m; for(  a = j; a < m; ++a ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD 
			{
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				 int n=-1; string r =  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Ident(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_W_FLD 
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
							  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err("Internal error - while scanning restrictions for parameters: " + THIS.hard_link.Obj.F_Parse.Obj.Do.M_Next20() ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD 
							 break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_SETUP_IDENT_SETUP 
				 }
				 /*step 43*/   if (!(  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  "," ) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL 
				{
					//RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL 
					break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD_TAG_SYMBOL 
				}
			}
			}
			finally { AL4_object.Object_assign_hard(ref THIS.hard_link.Obj.F_Parse.Obj.Do.M_Compiler().Obj.write.F_Current_class, i.Obj); }
			
			}
			finally { THIS.hard_link.Obj.F_Parse.Obj.write.F_Pos = d; }
			
			}
			finally { THIS.hard_link.Obj.F_Parse.Obj.write.F_Line = b; }
		
		}
		public virtual void M_conditional_restrict_param(ArrayObjHard X_E)
		{
			bool a = false;
			int b = 0;
			 /*step 45*/   a =  THIS.Do.M_check_single_restriction(X_E); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_RESTRICT_W_FLD_TAG_SYMBOL 
			
			int d=(int)(THIS.hard_link.Obj.F_Parse.Obj.F_Pos); int i =(int)(THIS.hard_link.Obj.F_Parse.Obj.Do.M_Last()); ++i; for(  b = d; b < i; ++b ) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL 
			{
				if (--AL4_system.global_activity_counter < 0) AL4_system.check_long_operation();
				 /*step 47*/   THIS.hard_link.Obj.F_Parse.Obj.Do.M_Wait(  ("," ) ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_SETUP 
				 /*step 49*/   if (!(  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Symbol(  "AND" ) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_SETUP_IDENT 
				{
					//RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_SETUP_IDENT_SETUP 
					break; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_SETUP_IDENT_TAG_SYMBOL 
				}
				 /*step 51*/   if (!(  THIS.Do.M_check_single_restriction(X_E) )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_SETUP_IDENT 
				{
					 a = false; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_SETUP_IDENT_TAG_SYMBOL 
				}
			}
			 /*step 53*/ THIS.hard_link.Obj.F_Parse.Obj.Do.M_Wait(  "THEN" ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_RESTRICT 
			 THIS.Do.M_restrict_param(X_E, a); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_RESTRICT_FLD 
		}
		public virtual void M_restrict_param(ArrayObjHard X_E, bool X_A)
		{
			int a = 0;
			bool b = false;
			string d = "";
			bool i = THIS.hard_link.Obj.F_actually_restrict;
			try {
			 THIS.hard_link.Obj.write.F_actually_restrict = X_A;
			 a = THIS.hard_link.Obj.F_Parse.Obj.F_Pos;
			 b =  THIS.Do.M_check_single_restriction(X_E);
			if (X_A && ! ( b )) //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_RESTRICT_FLD 
			{
				
				int j = THIS.hard_link.Obj.F_Parse.Obj.F_Pos; try {
				 THIS.hard_link.Obj.F_Parse.Obj.write.F_Pos = a; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_RESTRICT_FLD_RESTRICT_FIELD_INDEX 
				 d =  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Next20(); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_RESTRICT_FLD_RESTRICT_W_FLD 
				 /*step 55*/   int m =(int)(THIS.hard_link.Obj.F_Parse.Obj.F_Line); try {
				 THIS.hard_link.Obj.F_Parse.Obj.write.F_Line = THIS.hard_link.Obj.F_line_restr; //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_W_FLD 
				  THIS.hard_link.Obj.F_Parse.Obj.Do.M_Err(AL4_system.Localize_str[60 + C_Fun.First_localize_item] + ": " + d ); //RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD_TAG_SYMBOL_TAG_SYMBOL_TAG_SYMBOL_RESTRICT_FLD_RESTRICT_FIELD_INDEX_RESTRICT_FLD 
				} finally { THIS.hard_link.Obj.F_Parse.Obj.write.F_Line = m; }
				
				} finally { THIS.hard_link.Obj.F_Parse.Obj.write.F_Pos = j; }
				
			}
			} finally { THIS.hard_link.Obj.write.F_actually_restrict = i; }
		}
	}
}
