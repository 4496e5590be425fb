/*
 * Answers questions about a parsed C_Expr node, and extends that node while parsing continues,
 * branching throughout on the node's F_Operation code. Query methods such as M_Is_array,
 * M_Type_expr, M_Is_read_only and M_Is_constant_expr recurse through F_Arg1_, F_Arg2_, F_Arg3_ and
 * F_Items_. M_calculate_type, M_Chain_operations and M_system_function_param build on these
 * queries. The two parsing methods read more tokens from a C_Parser and record the nodes they
 * create in the current function's F_All_expr. They also clear that function's F_Left_side around
 * nested parses and restore it in finally. The recursive methods share
 * AL4_system.Recursion_counter as a depth guard, and local references are released with
 * Ref_dec_hard in finally blocks.
 */
using System;
using System.Collections.Generic;
namespace AL4_project {
/// <summary>
/// Method holder for one C_Expr node. The one-argument constructor stores the node in This_obj, and
/// every method reads it back through THIS.
/// </summary>
public class Methods_C_Expr: AL4.Methods_AL4_object {
   /// <summary>
   /// Typed view of This_obj. The explicit cast throws InvalidCastException if This_obj holds a
   /// non-null object that is not a C_Expr.
   /// </summary>
   public C_Expr THIS {
	get {
		return (C_Expr) This_obj;
	}
   }//END_OF_GET_THIS
   /// <summary>
   /// Binds these methods to the given node. THIS then returns it.
   /// </summary>
   public Methods_C_Expr(C_Expr obj_this) {
	This_obj = obj_this;
   }

   /// <summary>
   /// Sets nothing, so THIS returns whatever This_obj already holds.
   /// </summary>
   public Methods_C_Expr() {
   }
/// <summary>
/// Reports whether the expression yields an array, judged only from the operation code and from the
/// nodes it links to.
/// </summary>
public virtual Boolean M_Is_array() {
   // Depth guard used by every recursive method here. The check runs before the increment and
   // outside try, so a refused call never decrements. Example with Max_recursion_deep 2: calls at
   // counter 0, 1 and 2 proceed, and the fourth sees 3 > 2 and throws. Each level above counter 1
   // rethrows after its finally decrements, and the outermost level, at 1, returns the default.
   if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
   AL4.AL4_system.Recursion_counter++;
   Boolean X_Is_array = false;
   try {
   // Operations 5, 7 and 11 take the flag from the variable in F_Var_arg, and operation 9 is an
   // array in every case. All sixteen codes 0 to 15 have a case.
   switch (((C_Expr) THIS.hard_link.Obj).F_Operation) {
   case 5:
   case 7:
   case 11:
     X_Is_array = ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Is_array;
     break;
   case 9:
     X_Is_array = true;
     break;
   case 0:
   case 1:
   case 2:
   case 3:
   case 4:
   case 8:
   case 10:
   case 13:
   case 14:
   case 15:
     X_Is_array = false;
     break;
   case 6:
     // Operation 6 is an array only when F_Arg1_ is an array and F_Arg3_ is present. For example,
     // an array Arg1 with no Arg3 gives false.
     X_Is_array = ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Is_array();
     X_Is_array = X_Is_array && !AL4.AL4_system.Is_none(((C_Expr) THIS.hard_link.Obj).F_Arg3_);
     break;
   case 12:
     X_Is_array = false;
     break;
   }
   return X_Is_array;
   } catch (AL4.TooDeepRecursionException X_err) {
   AL4.AL4_system.Any_exception(X_err);
   if (AL4.AL4_system.Recursion_counter > 1) throw;
   return false;
   } finally {
   AL4.AL4_system.Recursion_counter--;
   }
} //END_OF_M_Is_array

/// <summary>
/// Reports whether the expression is a fixed array. This method has no depth guard of its own; for
/// operation 6 it calls M_Is_array on F_Arg1_.
/// </summary>
public virtual Boolean M_Is_fixed() {
   Boolean X_Is_fixed = false;
   switch (((C_Expr) THIS.hard_link.Obj).F_Operation) {
   case 5:
   case 7:
   case 11:
     // For variable operations both F_Is_array and F_Is_fixed must be set, so a variable with
     // F_Is_fixed set but F_Is_array clear reports false.
     X_Is_fixed = ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Is_array && ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Is_fixed;
     break;
   case 9:
     X_Is_fixed = true;
     break;
   case 0:
   case 1:
   case 2:
   case 3:
   case 4:
   case 8:
   case 10:
   case 13:
   case 14:
   case 15:
     X_Is_fixed = false;
     break;
   case 6:
     X_Is_fixed = ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Is_array();
     X_Is_fixed = X_Is_fixed && !AL4.AL4_system.Is_none(((C_Expr) THIS.hard_link.Obj).F_Arg3_);
     break;
   case 12:
     X_Is_fixed = false;
     break;
   }
   return X_Is_fixed;
} //END_OF_M_Is_fixed

public virtual Boolean M_Is_temp_fixed() {
   Boolean X_Is_temp_fixed = false;
   // Only operations 5, 11 and 7 can be temp-fixed, and only when their variable is also an array.
   // Every other code returns false.
   if (AL4.AL4_system.ArrayContains(new Byte[] {5,11,7}, ((C_Expr) THIS.hard_link.Obj).F_Operation)) {
       X_Is_temp_fixed = ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Is_array && ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Is_temp_fixed;
   }
   return X_Is_temp_fixed;
} //END_OF_M_Is_temp_fixed

/// <summary>
/// Returns a hard reference to the expression's type, starting from the none type when nothing
/// matches.
/// </summary>
public virtual AL4.Ref_obj M_Type_expr() {
   if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
   AL4.AL4_system.Recursion_counter++;
   AL4.Ref_obj X_T = C_Type.NoneObj_C_Type.hard_link;
   try {
   // A type already stored in F_Type_obj_ wins over every operation rule. M_calculate_type relies
   // on this when it caches operand types.
   if (!AL4.AL4_system.Is_none(((C_Expr) THIS.hard_link.Obj).F_Type_obj_)) {
       AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Expr) THIS.hard_link.Obj).F_Type_obj_.Obj);
       return X_T;
   }
   switch (((C_Expr) THIS.hard_link.Obj).F_Operation) {
   case 2:
   case 3:
   case 4:
     // Calls take the result variable's type, or the trap field's type when the function has
     // modifier bit 18 set.
     AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Var) ((C_Fun) ((C_Expr) THIS.hard_link.Obj).F_Fun_.Obj).F_Result.Obj).F_Type_.Obj);
     if (((C_Fun) ((C_Expr) THIS.hard_link.Obj).F_Fun_.Obj).F_Modifiers.get_bool(18)) AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Var) ((C_Fun) ((C_Expr) THIS.hard_link.Obj).F_Fun_.Obj).F_Trap_field.Obj).F_Type_.Obj);
     // When the result type has kind 4 and first name "{}", the functions Prev, Next, First and
     // Last take the type of their first argument, F_Items_[0], instead.
     if (((C_Type) X_T.Obj).F_Kind == 4 && "{}".Equals(((C_Type) X_T.Obj).F_Names.get_str(0))) {
         String[] X_s = {"Prev","Next","First","Last"};
         if (AL4.AL4_system.ArrayContains(X_s, ((C_Fun) ((C_Expr) THIS.hard_link.Obj).F_Fun_.Obj).F_Names.get_str(0))) AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Items_.get_obj(0).Obj).Do.M_Type_expr().Obj);
     }
     break;
   case 7:
   case 11:
     // Field-style and constant operations use the declared type of the variable in F_Var_arg.
     AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Type_.Obj);
     break;
   case 5:
     AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Type_.Obj);
     break;
   case 9:
     // F_Type_obj_ was found none at the check above, so here operations 9, 12, 1, 8 and 10
     // receive the none type.
     AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Expr) THIS.hard_link.Obj).F_Type_obj_.Obj);
     break;
   case 6:
     // Operation 6 has the type of its first operand, and so do 13 to 15 below.
     AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj);
     break;
   case 12:
     AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Expr) THIS.hard_link.Obj).F_Type_obj_.Obj);
     break;
   case 1:
   case 8:
   case 10:
     AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Expr) THIS.hard_link.Obj).F_Type_obj_.Obj);
     break;
   case 13:
   case 14:
   case 15:
     AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj);
     break;
   case 0:
     AL4.AL4_object.Object_assign_hard(ref X_T, C_Type.NoneObj_C_Type.hard_link.Obj);
     break;
   }
   return X_T;
   } catch (AL4.TooDeepRecursionException X_err) {
   AL4.AL4_system.Any_exception(X_err);
   if (AL4.AL4_system.Recursion_counter > 1) throw;
   // On overflow at the outermost level the none type is returned.
   return C_Type.NoneObj_C_Type.hard_link;
   } finally {
   AL4.AL4_system.Recursion_counter--;
   }
} //END_OF_M_Type_expr

/// <summary>
/// True only when the expression belongs to type X_T, compared by object identity. Operation 5 uses
/// the variable's declaring type F_In_type_, and operation 7 uses the type of F_Arg1_. Every other
/// code gives false.
/// </summary>
public virtual Boolean M_From_type(AL4.Ref_obj X_T) {
   Boolean X_From_type = false;
   if (((C_Expr) THIS.hard_link.Obj).F_Operation == 5) X_From_type = ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_In_type_.Obj == X_T.Obj; else if (((C_Expr) THIS.hard_link.Obj).F_Operation == 7) X_From_type = ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj == X_T.Obj;
   return X_From_type;
} //END_OF_M_From_type

/// <summary>
/// Decides whether the expression must not be assigned to. Operations without a variable or an
/// operand to inspect are read-only.
/// </summary>
public virtual Boolean M_Is_read_only() {
   if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
   AL4.AL4_system.Recursion_counter++;
   Boolean X_Is_read_only = false;
   AL4.Ref_obj X_P = C_Parser.NoneObj_C_Parser.hard_link;
   AL4.Ref_obj X_Ct = C_Type.NoneObj_C_Type.hard_link;
   try {
   switch (((C_Expr) THIS.hard_link.Obj).F_Operation) {
   case 5:
     // Modifier bit 0 of the variable marks it read-only outright.
     X_Is_read_only = ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Modifier.get_bool(0);
     // && binds before ||, so a loop variable is read-only only when its C_For has no F_Array.
     X_Is_read_only = X_Is_read_only || ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Is_loop && AL4.AL4_system.Is_none(((C_For) ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_For_.Obj).F_Array);
     break;
   case 7:
     // The compiler is reached through the parser of the field's declaring type, and its
     // F_Current_class is the class being compiled.
     AL4.AL4_object.Object_assign_hard(ref X_P, ((C_Type) ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_In_type_.Obj).F_Parse.Obj);
     AL4.AL4_object.Object_assign_hard(ref X_Ct, ((C_Compiler) C_Expr.M_comp(X_P).Obj).F_Current_class.Obj);
     X_Is_read_only = ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Modifier.get_bool(0);
     // A field is also read-only when it is not public and the current class does not descend from
     // the field's declaring type.
     X_Is_read_only = X_Is_read_only || !((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).Do.M_Is_pub() && !((C_Type) X_Ct.Obj).Do.M_Is_descend(((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_In_type_, C_Expr.M_comp(X_P));
     break;
   case 6:
     // Operations 6 and 12 inherit the answer from F_Arg1_.
     X_Is_read_only = ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Is_read_only();
     break;
   case 12:
     X_Is_read_only = ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Is_read_only();
     break;
   case 0:
   case 1:
   case 2:
   case 3:
   case 4:
   case 8:
   case 9:
   case 10:
   case 11:
   case 13:
   case 14:
   case 15:
     // Every remaining code, including calls and constants, is read-only.
     X_Is_read_only = true;
     break;
   }
   return X_Is_read_only;
   } catch (AL4.TooDeepRecursionException X_err) {
   AL4.AL4_system.Any_exception(X_err);
   if (AL4.AL4_system.Recursion_counter > 1) throw;
   return false;
   } finally {
   AL4.AL4_system.Recursion_counter--;
   // X_P and X_Ct were filled with hard assignments only on the operation 7 path; both are
   // released here.
   X_P.Ref_dec_hard();
   X_Ct.Ref_dec_hard();
   }
} //END_OF_M_Is_read_only

/// <summary>
/// Operation 8 counts as new. For any other code, modifier bit 1 of the function in F_Fun_ decides.
/// </summary>
public virtual Boolean M_Is_new() {
   Boolean X_Is_new = false;
   X_Is_new = ((C_Expr) THIS.hard_link.Obj).F_Operation == 8;
   X_Is_new = X_Is_new || ((C_Fun) ((C_Expr) THIS.hard_link.Obj).F_Fun_.Obj).F_Modifiers.get_bool(1);
   return X_Is_new;
} //END_OF_M_Is_new

/// <summary>
/// Reports whether evaluating the expression involves a call, walking operands, items and
/// assignment statements.
/// </summary>
public virtual Boolean M_Has_function_calls() {
   if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
   AL4.AL4_system.Recursion_counter++;
   Boolean X_Has_function_calls = false;
   AL4.Ref_obj X_I = C_Expr.NoneObj_C_Expr.hard_link;
   AL4.Ref_obj X_S = C_Statement.NoneObj_C_Statement.hard_link;
   try {
   switch (((C_Expr) THIS.hard_link.Obj).F_Operation) {
   case 1:
   case 6:
   case 7:
   case 9:
     // Operations 1, 6, 7 and 9 combine all three operands and every item with ||. Once the result
     // is true the remaining recursive calls are skipped, but the item loop still runs to the end.
     X_Has_function_calls = ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Has_function_calls();
     X_Has_function_calls = X_Has_function_calls || ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_Has_function_calls();
     X_Has_function_calls = X_Has_function_calls || ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg3_.Obj).Do.M_Has_function_calls();
     for (Int32 X_Count = ((C_Expr) THIS.hard_link.Obj).F_Items_.Count, X_i = 0; X_i < X_Count; X_i++) {
         AL4.AL4_object.Object_assign_hard(ref X_I, ((C_Expr) THIS.hard_link.Obj).F_Items_.get_obj(X_i).Obj);
         if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
         X_Has_function_calls = X_Has_function_calls || ((C_Expr) X_I.Obj).Do.M_Has_function_calls();
     }
     break;
   case 2:
   case 3:
   case 4:
     // Operations 2 to 4 are calls themselves.
     X_Has_function_calls = true;
     break;
   case 8:
     // Operation 8 checks its assignment statements in order and returns as soon as one of them
     // contains a call.
     for (Int32 X_Count = ((C_Expr) THIS.hard_link.Obj).F_Assignments_.Count, X_i = 0; X_i < X_Count; X_i++) {
         AL4.AL4_object.Object_assign_hard(ref X_S, ((C_Expr) THIS.hard_link.Obj).F_Assignments_.get_obj(X_i).Obj);
         if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
         X_Has_function_calls = ((C_Statement) X_S.Obj).Do.M_Has_function_calls();
         if (X_Has_function_calls) return X_Has_function_calls;
     }
     break;
   case 12:
   case 13:
   case 14:
   case 15:
     // Operations 12 to 15 depend only on F_Arg1_.
     X_Has_function_calls = ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Has_function_calls();
     break;
   // Code 0 keeps false, as do 5, 10 and 11, which have no case.
   case 0:
     break;
   }
   return X_Has_function_calls;
   } catch (AL4.TooDeepRecursionException X_err) {
   AL4.AL4_system.Any_exception(X_err);
   if (AL4.AL4_system.Recursion_counter > 1) throw;
   return false;
   } finally {
   AL4.AL4_system.Recursion_counter--;
   X_I.Ref_dec_hard();
   X_S.Ref_dec_hard();
   }
} //END_OF_M_Has_function_calls

/// <summary>
/// Searches F_Items_ depth first for an operation 4 call to system function 30, returning true at
/// the first hit.
/// </summary>
public virtual Boolean M_has_clone_in_chain() {
   if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
   AL4.AL4_system.Recursion_counter++;
   Boolean X_Is = false;
   AL4.Ref_obj X_Item = C_Expr.NoneObj_C_Expr.hard_link;
   try {
   for (Int32 X_Count = ((C_Expr) THIS.hard_link.Obj).F_Items_.Count, X_i = 0; X_i < X_Count; X_i++) {
       AL4.AL4_object.Object_assign_hard(ref X_Item, ((C_Expr) THIS.hard_link.Obj).F_Items_.get_obj(X_i).Obj);
       if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
       // The direct check comes before recursion, so a match at this level returns without
       // visiting deeper items.
       if (((C_Expr) X_Item.Obj).F_Operation == 4 && ((C_Fun) ((C_Expr) X_Item.Obj).F_Fun_.Obj).F_System_fun == 30) {
           X_Is = true;
           return X_Is;
       }
       // Otherwise the search continues into the item's own items.
       X_Is = X_Is || ((C_Expr) X_Item.Obj).Do.M_has_clone_in_chain();
   }
   return X_Is;
   } catch (AL4.TooDeepRecursionException X_err) {
   AL4.AL4_system.Any_exception(X_err);
   if (AL4.AL4_system.Recursion_counter > 1) throw;
   return false;
   } finally {
   AL4.AL4_system.Recursion_counter--;
   X_Item.Ref_dec_hard();
   }
} //END_OF_M_has_clone_in_chain

/// <summary>
/// Decides whether the expression can be treated as a constant.
/// </summary>
public virtual Boolean M_Is_constant_expr() {
   if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
   AL4.AL4_system.Recursion_counter++;
   Boolean X_Is_constant = false;
   try {
   // A node already flagged F_Is_const is accepted without looking at its parts.
   if (((C_Expr) THIS.hard_link.Obj).F_Is_const) {
       X_Is_constant = true;
       return X_Is_constant;
   }
   switch (((C_Expr) THIS.hard_link.Obj).F_Operation) {
   case 1:
   case 6:
     // Operations 1 and 6 need both operands constant, plus F_Arg3_ only when it is present.
     X_Is_constant = ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Is_constant_expr();
     X_Is_constant = X_Is_constant && ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_Is_constant_expr();
     if (!AL4.AL4_system.Is_none(((C_Expr) THIS.hard_link.Obj).F_Arg3_)) X_Is_constant = X_Is_constant && ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg3_.Obj).Do.M_Is_constant_expr();
     break;
   case 2:
   case 3:
   case 4:
     // A call is constant only when the function has modifier bit 3 set and bit 2 clear, all
     // arguments are constant, and M_Calling_natives is false.
     X_Is_constant = ((C_Fun) ((C_Expr) THIS.hard_link.Obj).F_Fun_.Obj).F_Modifiers.get_bool(3);
     X_Is_constant = X_Is_constant && !((C_Fun) ((C_Expr) THIS.hard_link.Obj).F_Fun_.Obj).F_Modifiers.get_bool(2);
     X_Is_constant = X_Is_constant && C_Expr.M_all_arguments_const(((C_Expr) THIS.hard_link.Obj).F_Items_);
     X_Is_constant = X_Is_constant && !((C_Fun) ((C_Expr) THIS.hard_link.Obj).F_Fun_.Obj).Do.M_Calling_natives();
     break;
   case 5:
     X_Is_constant = ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Is_const;
     break;
   case 9:
     X_Is_constant = true;
     break;
   case 11:
     // Operation 11 counts as constant only while F_Localize_n is empty.
     X_Is_constant = "".Equals(((C_Expr) THIS.hard_link.Obj).F_Localize_n);
     break;
   case 12:
     // Operation 12 reads its operand's F_Is_const flag directly instead of recursing, so an
     // operand constant only by the operation rules gives false.
     X_Is_constant = ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).F_Is_const;
     break;
   case 13:
   case 14:
   case 15:
     // Operations 13 to 15 are never constant, and 7, 8 and 10 have no case and keep false.
     X_Is_constant = false;
     break;
   case 0:
     break;
   }
   return X_Is_constant;
   } catch (AL4.TooDeepRecursionException X_err) {
   AL4.AL4_system.Any_exception(X_err);
   if (AL4.AL4_system.Recursion_counter > 1) throw;
   return false;
   } finally {
   AL4.AL4_system.Recursion_counter--;
   }
} //END_OF_M_Is_constant_expr

/// <summary>
/// Removes from X_Class's constant list those direct children of this node that M_Is_constant_expr
/// accepts: the three operands and each item. Deeper descendants are left as they are.
/// </summary>
public virtual void M_remove_children_from_const_expr(AL4.Ref_obj X_Class) {
   AL4.Ref_obj X_Item = C_Expr.NoneObj_C_Expr.hard_link;
   // Adding HARD_REF pins this node for the duration of the call. The finally block releases it
   // with Ref_dec_hard.
   THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
   try {
   if (((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Is_constant_expr()) ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_remove_from_const_expr(X_Class);
   if (((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_Is_constant_expr()) ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_remove_from_const_expr(X_Class);
   if (((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg3_.Obj).Do.M_Is_constant_expr()) ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg3_.Obj).Do.M_remove_from_const_expr(X_Class);
   for (Int32 X_Count = ((C_Expr) THIS.hard_link.Obj).F_Items_.Count, X_i = 0; X_i < X_Count; X_i++) {
       AL4.AL4_object.Object_assign_hard(ref X_Item, ((C_Expr) THIS.hard_link.Obj).F_Items_.get_obj(X_i).Obj);
       if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
       // Each accepted item is removed through M_remove_from_const_expr, which also clears its
       // flag.
       if (((C_Expr) X_Item.Obj).Do.M_Is_constant_expr()) ((C_Expr) X_Item.Obj).Do.M_remove_from_const_expr(X_Class);
   }
   } finally {
   THIS.hard_link.Ref_dec_hard();
   X_Item.Ref_dec_hard();
   } //Finally
} //END_OF_M_remove_children_from_const_expr

/// <summary>
/// Takes this node out of X_Class's F_Constant_expr list and clears F_Is_const, so the flag
/// shortcut in M_Is_constant_expr no longer applies. The operation rules can still accept the node.
/// </summary>
public virtual void M_remove_from_const_expr(AL4.Ref_obj X_Class) {
   // Pins this node while the list and flag are changed.
   THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
   try {
   ((C_Type) X_Class.Obj).F_Constant_expr.Remove(THIS.hard_link);
   ((C_Expr) THIS.hard_link.Obj.write).F_Is_const = false;
   } finally {
   THIS.hard_link.Ref_dec_hard();
   } //Finally
} //END_OF_M_remove_from_const_expr

/// <summary>
/// Computes the result type of a binary operation 1 node using the built-in types held by compiler
/// X_C. Other operations are passed to M_Type_expr.
/// </summary>
public virtual AL4.Ref_obj M_calculate_type(AL4.Ref_obj X_C) {
   if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
   AL4.AL4_system.Recursion_counter++;
   AL4.Ref_obj X_T = C_Type.NoneObj_C_Type.hard_link;
   try {
   // A none node yields the none type.
   if (AL4.AL4_system.Is_none(THIS.hard_link)) return X_T;
   if (((C_Expr) THIS.hard_link.Obj).F_Operation == 1) {
      // Sign 20 always yields TYPE_STR. M_has_CR_LF also expects sign 20 on operation 1.
      if (((C_Expr) THIS.hard_link.Obj).F_Sign == 20) {
          AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Compiler) X_C.Obj).F_TYPE_STR.Obj);
          return X_T;
      }
   } else {
      AL4.AL4_object.Object_assign_hard(ref X_T, THIS.Do.M_Type_expr().Obj);
      return X_T;
   }
   // Binary operands get their own type computed first and stored weakly in their F_Type_obj_, so
   // later M_Type_expr calls on them return that cached type.
   if (((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).F_Operation == 1) AL4.AL4_object.Object_assign_weak(ref ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj.write).F_Type_obj_, ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_calculate_type(X_C).Obj);
   if (((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg2_.Obj).F_Operation == 1) AL4.AL4_object.Object_assign_weak(ref ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg2_.Obj.write).F_Type_obj_, ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_calculate_type(X_C).Obj);
   switch (((C_Expr) THIS.hard_link.Obj).F_Sign) {
   case 8:
   case 9:
   case 10:
   case 11:
   case 12:
   case 13:
   case 14:
   case 15:
   case 16:
   case 17:
   case 18:
   case 19:
     // Signs 8 to 19 give TYPE_BOOL and signs 4 to 7 give TYPE_INT.
     AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Compiler) X_C.Obj).F_TYPE_BOOL.Obj);
     break;
   case 20:
     AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Compiler) X_C.Obj).F_TYPE_STR.Obj);
     break;
   case 4:
   case 5:
   case 6:
   case 7:
     AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Compiler) X_C.Obj).F_TYPE_INT.Obj);
     break;
   case 0:
   case 1:
   case 2:
   case 3:
     // Signs 0 to 3 start from Arg1's type. Example: Arg1 kind 1 and Arg2 kind 2 gives Arg2's
     // type. Arg1 kind 1 and Arg2 kind 6 switches to Arg2 and then back to Arg1. Arg1 kind 6 and
     // Arg2 kind 6 also ends on Arg1.
     AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj);
     if (((C_Type) X_T.Obj).F_Kind == 1) AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_Type_expr().Obj);
     if (((C_Type) X_T.Obj).F_Kind == 6) AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_Type_expr().Obj);
     if (((C_Type) X_T.Obj).F_Kind == 6) AL4.AL4_object.Object_assign_hard(ref X_T, ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Type_expr().Obj);
     break;
   }
   // Signs above 20 fall through with the none type.
   return X_T;
   } catch (AL4.TooDeepRecursionException X_err) {
   AL4.AL4_system.Any_exception(X_err);
   if (AL4.AL4_system.Recursion_counter > 1) throw;
   return C_Type.NoneObj_C_Type.hard_link;
   } finally {
   AL4.AL4_system.Recursion_counter--;
   }
} //END_OF_M_calculate_type

/// <summary>
/// Extends this expression with trailing "." member accesses and "[" index operations read from
/// X_Parse, and returns the final node of the chain. X_Br tells it that brackets have already been
/// applied.
/// </summary>
public virtual AL4.Ref_obj M_Chain_operations(AL4.Ref_obj X_Parse,Boolean X_Br) {
   if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
   AL4.AL4_system.Recursion_counter++;
   AL4.Ref_obj X_E = C_Expr.NoneObj_C_Expr.hard_link;
   Boolean X_Br0 = false;
   Int32 X_last = 0;
   AL4.Ref_obj X_P = C_Expr.NoneObj_C_Expr.hard_link;
   AL4.Ref_obj X_where = C_Expr.NoneObj_C_Expr.hard_link;
   Boolean X_Br1 = false;
   Boolean X_Br2 = false;
   // Pins this node while the chain is built. The finally block releases it.
   THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
   try {
   // X_E starts as this node and is replaced each time a link is added to the chain.
   AL4.AL4_object.Object_assign_hard(ref X_E, THIS.hard_link.Obj);
   // Inside a function, the starting node becomes the function's last expression and is recorded
   // in F_All_expr.
   if (!AL4.AL4_system.Is_none(((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun)) {
      ((C_Fun) ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).Do.M_Set_last_expr(X_E);
      ((C_Fun) ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_All_expr.Add(X_E);
   }
   // X_Br0 is true once brackets have been applied. Operation 9 starts out counted as bracketed.
   X_Br0 = X_Br || ((C_Expr) THIS.hard_link.Obj).F_Operation == 9;
   // The bound only caps the number of steps at the remaining parser positions. Normal exits leave
   // through goto _break.
   for (Int32 X_start = ((C_Parser) X_Parse.Obj).F_Pos, X_i = X_start, X_stop = ((C_Parser) X_Parse.Obj).Do.M_Last() + 1; X_i < X_stop; X_i++) {
       if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
       ((C_Parser) X_Parse.Obj).Do.M_Skip_sp();
       // An unbracketed array must be followed by "[" unless the parser allows the brackets to be
       // left out, and M_Wait is asked for it.
       if (!X_Br0 && ((C_Expr) X_E.Obj).Do.M_Is_array() && !"[".Equals(((C_Parser) X_Parse.Obj).Do.M_Next_char()) && !((C_Parser) X_Parse.Obj).F_Allow_omit_array_brackets) ((C_Parser) X_Parse.Obj).Do.M_Wait("[");
       X_last = -1;
       // X_last is 0 for ".", 1 for "[" and -1 for anything else, which ends the chain.
       switch (((C_Parser) X_Parse.Obj).Do.M_Next_char()) {
       case ".":
         X_last = 0;
         break;
       case "[":
         X_last = 1;
         break;
       }
       switch (X_last) {
       case 0:
         // A ".." marks the current node as the last destination through M_Set_last_dest.
         if (((C_Parser) X_Parse.Obj).Do.M_Symbol("..")) ((C_Fun) ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).Do.M_Set_last_dest(X_E, true);
         {
             // Looks ahead: a "." at the end of a line stops the chain. The finally block restores
             // F_Pos on both paths, so the lookahead never consumes the dot.
             Int32 X_Pos_save = ((C_Parser) X_Parse.Obj).F_Pos;
             try {
                if (((C_Parser) X_Parse.Obj).Do.M_Symbol(".") && ((C_Parser) X_Parse.Obj).Do.M_End_of_line()) goto _break;
             } finally {
             ((C_Parser) X_Parse.Obj.write).F_Pos = X_Pos_save;
             }
         }
         switch (((C_Expr) X_E.Obj).F_Operation) {
         case 2:
         case 3:
         case 4:
         case 5:
         case 6:
         case 7:
         case 8:
         case 10:
         case 13:
         case 14:
         case 15:
           // For these operations the member is parsed by M_chain_field_or_fun. The result is then
           // passed through M_may_be_trapping_scalar, and both nodes are recorded in F_All_expr.
           AL4.AL4_object.Object_assign_hard_noincref(ref X_E, C_Expr.M_chain_field_or_fun(X_E, X_Parse).Obj);
           ((C_Fun) ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(X_E);
           AL4.AL4_object.Object_assign_hard_noincref(ref X_P, C_Expr.M_may_be_trapping_scalar(X_E, X_Parse).Obj);
           ((C_Fun) ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(X_P);
           AL4.AL4_object.Object_assign_hard(ref X_E, X_P.Obj);
           ((C_Fun) ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).Do.M_Set_last_expr(X_E);
           break;
         case 1:
         case 11:
           // Operations 1 and 11 are chained with M_chain_fun_of_val.
           AL4.AL4_object.Object_assign_hard_noincref(ref X_E, C_Expr.M_chain_fun_of_val(X_E, X_Parse).Obj);
           ((C_Fun) ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(X_E);
           ((C_Fun) ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).Do.M_Set_last_expr(X_E);
           break;
         case 0:
         case 9:
           ((C_Parser) X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[83 + C_Expr.First_localize_item] + ": " + ((C_Parser) X_Parse.Obj).Do.M_Next20());
           goto _break;
         case 12:
           // Operation 12 restarts the chain from this node's F_Arg1_ with X_Br false.
           AL4.AL4_object.Object_assign_hard_noincref(ref X_E, ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Chain_operations(X_Parse, false).Obj);
           ((C_Fun) ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(X_E);
           break;
         }
         // After a member access, a following array must be bracketed again.
         X_Br0 = false;
         break;
       case 1:
         {
             // F_Left_side is saved, cleared while the index is parsed, and restored in finally
             // even when parsing throws.
             Boolean X_Left_side = ((C_Fun) ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_Left_side;
             try {
                ((C_Fun) ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Left_side = false;
                AL4.AL4_object.Object_assign_hard(ref X_where, X_E.Obj);
                // Indexing needs an array or a value whose type has kind 3; otherwise an error is
                // reported.
                X_Br1 = !((C_Expr) X_where.Obj).Do.M_Is_array();
                X_Br1 = X_Br1 && !(((C_Type) ((C_Expr) X_where.Obj).Do.M_Type_expr().Obj).F_Kind == 3);
                if (X_Br1) ((C_Parser) X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[84 + C_Expr.First_localize_item] + ": " + ((C_Parser) X_Parse.Obj).Do.M_Next20());
                ((C_Parser) X_Parse.Obj).Do.M_Skip_char();
                // Empty brackets "[]" set X_Br2 and add no index node. Otherwise M_chain_index
                // builds the index and M_may_be_trapping_array wraps it.
                if (((C_Parser) X_Parse.Obj).Do.M_Symbol("]")) X_Br2 = true; else {
                    AL4.AL4_object.Object_assign_hard_noincref(ref X_E, C_Expr.M_chain_index(X_E, X_Parse).Obj);
                    ((C_Fun) ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(X_E);
                    ((C_Fun) ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).Do.M_Set_last_expr(X_E);
                    AL4.AL4_object.Object_assign_hard_noincref(ref X_E, C_Expr.M_may_be_trapping_array(X_E, X_Parse).Obj);
                    ((C_Fun) ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj).F_All_expr.Add(X_E);
                }
                // Empty brackets on something that is not an array are an error.
                if (X_Br2 && !((C_Expr) X_where.Obj).Do.M_Is_array()) ((C_Parser) X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[85 + C_Expr.First_localize_item]);
             } finally {
             ((C_Fun) ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Left_side = X_Left_side;
             }
         }
         X_Br0 = true;
         break;
       default:
         // Any other character ends the chain quietly unless an array is left unbracketed while
         // brackets are required; that case is reported as an error first.
         if (!((C_Expr) X_E.Obj).Do.M_Is_array() || X_Br0 || ((C_Parser) X_Parse.Obj).F_Allow_omit_array_brackets) goto _break;
         ((C_Parser) X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[86 + C_Expr.First_localize_item] + ": " + ((C_Parser) X_Parse.Obj).Do.M_Next20());
         goto _break;
       }
   }
   // When the chain ends on an operation 7 node, its F_Arg1_ becomes the function's F_Last_arg.
   _break:
   if (((C_Expr) X_E.Obj).F_Operation == 7) AL4.AL4_object.Object_assign_hard(ref ((C_Fun) ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj.write).F_Last_arg, ((C_Expr) X_E.Obj).F_Arg1_.Obj);
   return X_E;
   } catch (OutOfMemoryException X_err) {
   AL4.AL4_system.Any_exception(X_err);
   if (AL4.AL4_system.Recursion_counter > 1) throw;
   return C_Expr.NoneObj_C_Expr.hard_link;
   } catch (AL4.TooDeepRecursionException X_err) {
   AL4.AL4_system.Any_exception(X_err);
   if (AL4.AL4_system.Recursion_counter > 1) throw;
   return C_Expr.NoneObj_C_Expr.hard_link;
   } finally {
   // Releases the pin on this node and the locals X_P and X_where. X_E is not released because it
   // is returned.
   THIS.hard_link.Ref_dec_hard();
   AL4.AL4_system.Recursion_counter--;
   X_P.Ref_dec_hard();
   X_where.Ref_dec_hard();
   }
} //END_OF_M_Chain_operations

/// <summary>
/// Parses the arguments of system function X_System_f applied to this expression, attaches them to
/// X_Call, and returns whether the function applies to this expression.
/// </summary>
public virtual Boolean M_system_function_param(AL4.Ref_obj X_System_f,AL4.Ref_obj X_Parse,AL4.Ref_obj X_Call) {
   Boolean X_OK = false;
   AL4.Ref_obj X_E = C_Expr.NoneObj_C_Expr.hard_link;
   AL4.Ref_obj X_F = C_Fun.NoneObj_C_Fun.hard_link;
   Int32 X_Size = 0;
   Boolean X_Br = false;
   AL4.Ref_obj X_X = C_Expr.NoneObj_C_Expr.hard_link;
   AL4.Ref_obj X_Item = C_Expr.NoneObj_C_Expr.hard_link;
   AL4.Ref_obj X_Sort = C_Expr.NoneObj_C_Expr.hard_link;
   THIS.hard_link.Count += AL4.Ref_obj.HARD_REF;
   try {
   AL4.AL4_object.Object_assign_hard(ref X_E, THIS.hard_link.Obj);
   // X_F is the function being compiled; argument nodes are recorded in its F_All_expr.
   AL4.AL4_object.Object_assign_hard(ref X_F, ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_Current_fun.Obj);
   switch (((C_Fun) X_System_f.Obj).F_System_fun) {
   case 3:
     // For a fixed array that is not temp-fixed, not a parameter and whose F_Size_n is not "*",
     // the call is folded into a constant.
     if (((C_Expr) X_E.Obj).Do.M_Is_fixed() && !((C_Expr) X_E.Obj).Do.M_Is_temp_fixed() && !((C_Var) ((C_Expr) X_E.Obj).F_Var_arg.Obj).F_Is_param && !"*".Equals(((C_Var) ((C_Expr) X_E.Obj).F_Var_arg.Obj).F_Size_n)) {
         if (AL4.AL4_system.Is_none(((C_Expr) X_E.Obj).F_Var_arg)) ((C_Parser) X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[111 + C_Expr.First_localize_item]);
         // The array's size is taken from M_Provide_size_value.
         X_Size = ((C_Var) ((C_Expr) X_E.Obj).F_Var_arg.Obj).Do.M_Provide_size_value();
         ((C_Expr) X_Call.Obj.write).F_Operation = 11;
         AL4.AL4_object.Object_assign_weak(ref ((C_Expr) X_Call.Obj.write).F_Fun_, C_Fun.NoneObj_C_Fun.hard_link.Obj);
         AL4.AL4_object.Object_assign_hard(ref ((C_Expr) X_Call.Obj.write).F_Var_arg, C_Var.New().Obj);
         ((C_Var) ((C_Expr) X_Call.Obj).F_Var_arg.Obj.write).F_Line = -1;
         ((C_Var) ((C_Expr) X_Call.Obj).F_Var_arg.Obj.write).F_Is_const = true;
         AL4.AL4_object.Object_assign_weak(ref ((C_Var) ((C_Expr) X_Call.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Compiler) C_Expr.M_comp(X_Parse).Obj).F_TYPE_INT.Obj);
         ((C_Var) ((C_Expr) X_Call.Obj).F_Var_arg.Obj.write).F_Int_c = X_Size;
         ((C_Var) ((C_Expr) X_Call.Obj).F_Var_arg.Obj).Do.CONSTRUCT();
         X_OK = true;
         return X_OK;
     }
     // Otherwise system function 3 applies only to arrays.
     X_Br = ((C_Expr) X_E.Obj).Do.M_Is_array();
     break;
   case 10:
     X_Br = ((C_Expr) X_E.Obj).Do.M_Is_array();
     break;
   case 6:
     ((C_Fun) X_F.Obj.write).F_Has_add = true;
     ((C_Parser) X_Parse.Obj).Do.M_Wait("(");
     {
         // The same save, clear and restore of F_Left_side guards every argument parse in this
         // method.
         Boolean X_Br1 = ((C_Fun) X_F.Obj).F_Left_side;
         try {
            ((C_Fun) X_F.Obj.write).F_Left_side = false;
            AL4.AL4_object.Object_assign_hard_noincref(ref X_X, C_Expr.M_Recognize_typed(X_Parse, 1).Obj);
            ((C_Fun) X_F.Obj).F_All_expr.Add(X_X);
            ((C_Parser) X_Parse.Obj).Do.M_Wait(",");
            AL4.AL4_object.Object_assign_hard_noincref(ref X_Item, C_Expr.M_Recognize(X_Parse).Obj);
            ((C_Fun) X_F.Obj).F_All_expr.Add(X_Item);
         } finally {
         ((C_Fun) X_F.Obj.write).F_Left_side = X_Br1;
         }
     }
     ((C_Parser) X_Parse.Obj).Do.M_Wait(")");
     X_Br = ((C_Expr) X_E.Obj).Do.M_Is_array();
     // This function applies only to an array target with a non-array item; an array item also
     // raises a not-applicable error.
     X_Br = X_Br && !((C_Expr) X_Item.Obj).Do.M_Is_array();
     if (((C_Expr) X_Item.Obj).Do.M_Is_array()) C_Expr.M_not_applicable(X_Parse, AL4.AL4_system.Localize_str[112 + C_Expr.First_localize_item]);
     ((C_Fun) X_F.Obj).Do.M_Append_check_compat(X_E, X_Item, "Insert");
     break;
   case 7:
   case 8:
     X_Br = ((C_Expr) X_E.Obj).Do.M_Is_array();
     ((C_Parser) X_Parse.Obj).Do.M_Wait("(");
     {
         Boolean X_Br1 = ((C_Fun) X_F.Obj).F_Left_side;
         try {
            ((C_Fun) X_F.Obj.write).F_Left_side = false;
            AL4.AL4_object.Object_assign_hard_noincref(ref X_X, C_Expr.M_Recognize_typed(X_Parse, 1).Obj);
            ((C_Fun) X_F.Obj).F_All_expr.Add(X_X);
         } finally {
         ((C_Fun) X_F.Obj.write).F_Left_side = X_Br1;
         }
     }
     ((C_Parser) X_Parse.Obj).Do.M_Wait(")");
     X_Br = X_Br && !((C_Expr) X_X.Obj).Do.M_Is_array();
     break;
   case 9:
     X_Br = ((C_Expr) X_E.Obj).Do.M_Is_array();
     ((C_Parser) X_Parse.Obj).Do.M_Wait("(");
     {
         Boolean X_Br1 = ((C_Fun) X_F.Obj).F_Left_side;
         try {
            ((C_Fun) X_F.Obj.write).F_Left_side = false;
            AL4.AL4_object.Object_assign_hard_noincref(ref X_X, C_Expr.M_Recognize(X_Parse).Obj);
            ((C_Fun) X_F.Obj).F_All_expr.Add(X_X);
         } finally {
         ((C_Fun) X_F.Obj.write).F_Left_side = X_Br1;
         }
     }
     ((C_Parser) X_Parse.Obj).Do.M_Wait(")");
     // System function 9 reports an error when its argument is incompatible with the target, and a
     // not-applicable error unless the target is an array and the argument is not.
     if (!((C_Fun) X_F.Obj).Do.M_Check_compat(X_E, X_X)) ((C_Parser) X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[113 + C_Expr.First_localize_item]);
     X_Br = X_Br && !((C_Expr) X_X.Obj).Do.M_Is_array();
     if (!X_Br) C_Expr.M_not_applicable(X_Parse, AL4.AL4_system.Localize_str[114 + C_Expr.First_localize_item]);
     break;
   case 12:
     X_Br = ((C_Expr) X_E.Obj).Do.M_Is_array();
     ((C_Parser) X_Parse.Obj).Do.M_Wait("(");
     {
         Boolean X_Br1 = ((C_Fun) X_F.Obj).F_Left_side;
         try {
            ((C_Fun) X_F.Obj.write).F_Left_side = false;
            AL4.AL4_object.Object_assign_hard_noincref(ref X_X, C_Expr.M_Recognize_typed(X_Parse, 1).Obj);
            ((C_Fun) X_F.Obj).F_All_expr.Add(X_X);
            ((C_Parser) X_Parse.Obj).Do.M_Wait(",");
            AL4.AL4_object.Object_assign_hard_noincref(ref X_Item, C_Expr.M_Recognize_typed(X_Parse, 1).Obj);
            ((C_Fun) X_F.Obj).F_All_expr.Add(X_Item);
         } finally {
         ((C_Fun) X_F.Obj.write).F_Left_side = X_Br1;
         }
     }
     ((C_Parser) X_Parse.Obj).Do.M_Wait(")");
     X_Br = X_Br && !((C_Expr) X_X.Obj).Do.M_Is_array();
     X_Br = X_Br && !((C_Expr) X_Item.Obj).Do.M_Is_array();
     break;
   case 1:
     // System function 1 applies only to a loop variable, so F_Var_arg must be set.
     X_Br = ((C_Var) ((C_Expr) X_E.Obj).F_Var_arg.Obj).F_Is_loop;
     break;
   case 2:
     // The following cases accept only non-array targets whose type kind is in a given set, for
     // example kind 3 for system functions 2, 5 and 16.
     X_Br = ((C_Type) ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj).F_Kind == 3;
     X_Br = X_Br && !((C_Expr) X_E.Obj).Do.M_Is_array();
     if (!X_Br) C_Expr.M_not_applicable(X_Parse, AL4.AL4_system.Localize_str[115 + C_Expr.First_localize_item]);
     break;
   case 4:
     X_Br = ((C_Type) ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj).F_Kind == 4;
     if (!X_Br) C_Expr.M_not_applicable(X_Parse, AL4.AL4_system.Localize_str[116 + C_Expr.First_localize_item]);
     break;
   case 5:
     X_Br = !((C_Expr) X_E.Obj).Do.M_Is_array();
     X_Br = X_Br && ((C_Type) ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj).F_Kind == 3;
     ((C_Parser) X_Parse.Obj).Do.M_Wait("(");
     {
         Boolean X_Br1 = ((C_Fun) X_F.Obj).F_Left_side;
         try {
            ((C_Fun) X_F.Obj.write).F_Left_side = false;
            AL4.AL4_object.Object_assign_hard_noincref(ref X_X, C_Expr.M_Recognize_typed(X_Parse, 3).Obj);
            ((C_Fun) X_F.Obj).F_All_expr.Add(X_X);
         } finally {
         ((C_Fun) X_F.Obj.write).F_Left_side = X_Br1;
         }
     }
     ((C_Parser) X_Parse.Obj).Do.M_Wait(")");
     break;
   case 11:
     X_Br = ((C_Expr) X_E.Obj).Do.M_Is_array();
     ((C_Parser) X_Parse.Obj).Do.M_Wait("(");
     {
         Boolean X_Br1 = ((C_Fun) X_F.Obj).F_Left_side;
         try {
            ((C_Fun) X_F.Obj.write).F_Left_side = false;
            AL4.AL4_object.Object_assign_hard_noincref(ref X_X, C_Expr.M_Recognize(X_Parse).Obj);
            ((C_Fun) X_F.Obj).F_All_expr.Add(X_X);
            // System function 11 builds an operation 5 node X_Sort over the function's second
            // declared parameter. It gives that parameter the target's type and checks the parsed
            // argument against it.
            AL4.AL4_object.Object_assign_hard(ref X_Sort, C_Expr.New().Obj);
            ((C_Expr) X_Sort.Obj.write).F_Operation = 5;
            AL4.AL4_object.Object_assign_hard(ref ((C_Expr) X_Sort.Obj.write).F_Var_arg, ((C_Fun) X_System_f.Obj).F_Param.get_obj(1).Obj);
            ((C_Fun) X_F.Obj).F_All_expr.Add(X_Sort);
            AL4.AL4_object.Object_assign_weak(ref ((C_Var) ((C_Expr) X_Sort.Obj).F_Var_arg.Obj.write).F_Type_, ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj);
            ((C_Fun) X_F.Obj).Do.M_Append_check_compat(X_Sort, X_X, "");
         } finally {
         ((C_Fun) X_F.Obj.write).F_Left_side = X_Br1;
         }
     }
     ((C_Parser) X_Parse.Obj).Do.M_Wait(")");
     break;
   case 13:
     X_Br = AL4.AL4_system.ArrayContains(new Byte[] {6,1}, ((C_Type) ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj).F_Kind);
     X_Br = X_Br && !((C_Expr) X_E.Obj).Do.M_Is_array();
     break;
   case 15:
     X_Br = ((C_Type) ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj).F_Kind == 0;
     X_Br = X_Br && !((C_Expr) X_E.Obj).Do.M_Is_array();
     break;
   case 14:
     X_Br = ((C_Type) ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj).F_Kind == 2;
     X_Br = X_Br && !((C_Expr) X_E.Obj).Do.M_Is_array();
     break;
   case 17:
     X_Br = ((C_Type) ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj).F_Kind == 2;
     X_Br = X_Br && !((C_Expr) X_E.Obj).Do.M_Is_array();
     break;
   case 16:
     X_Br = ((C_Type) ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj).F_Kind == 3;
     X_Br = X_Br && !((C_Expr) X_E.Obj).Do.M_Is_array();
     break;
   case 19:
     X_Br = ((C_Type) ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj).F_Kind == 1;
     X_Br = X_Br && !((C_Expr) X_E.Obj).Do.M_Is_array();
     ((C_Parser) X_Parse.Obj).Do.M_Wait("(");
     {
         Boolean X_Br1 = ((C_Fun) X_F.Obj).F_Left_side;
         try {
            ((C_Fun) X_F.Obj.write).F_Left_side = false;
            AL4.AL4_object.Object_assign_hard_noincref(ref X_X, C_Expr.M_Recognize_typed(X_Parse, 1).Obj);
            ((C_Fun) X_F.Obj).F_All_expr.Add(X_X);
         } finally {
         ((C_Fun) X_F.Obj.write).F_Left_side = X_Br1;
         }
     }
     ((C_Parser) X_Parse.Obj).Do.M_Wait(")");
     break;
   case 18:
     X_Br = ((C_Type) ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj).F_Kind == 4;
     X_Br = X_Br && !((C_Expr) X_E.Obj).Do.M_Is_array();
     break;
   case 24:
   case 25:
   case 26:
   case 27:
     X_Br = AL4.AL4_system.ArrayContains(new Byte[] {1,6}, ((C_Type) ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj).F_Kind);
     X_Br = X_Br && !((C_Expr) X_E.Obj).Do.M_Is_array();
     ((C_Parser) X_Parse.Obj).Do.M_Wait("(");
     {
         Boolean X_Br1 = ((C_Fun) X_F.Obj).F_Left_side;
         try {
            ((C_Fun) X_F.Obj.write).F_Left_side = false;
            AL4.AL4_object.Object_assign_hard_noincref(ref X_X, C_Expr.M_Recognize_typed(X_Parse, 1).Obj);
            ((C_Fun) X_F.Obj).F_All_expr.Add(X_X);
         } finally {
         ((C_Fun) X_F.Obj.write).F_Left_side = X_Br1;
         }
     }
     ((C_Parser) X_Parse.Obj).Do.M_Wait(")");
     X_Br = X_Br && !((C_Expr) X_X.Obj).Do.M_Is_array();
     break;
   case 20:
   case 21:
   case 22:
   case 23:
     X_Br = ((C_Type) ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj).F_Kind == 4;
     X_Br = X_Br && !((C_Expr) X_E.Obj).Do.M_Is_array();
     break;
   case 30:
   case 31:
     X_Br = ((C_Type) ((C_Expr) X_E.Obj).Do.M_Type_expr().Obj).F_Kind == 7;
     X_Br = X_Br && !((C_Expr) X_E.Obj).Do.M_Is_array();
     break;
   case 28:
   case 29:
     // System functions 28 and 29 apply to anything.
     X_Br = true;
     break;
   case 0:
     ((C_Parser) X_Parse.Obj).Do.M_Err("Undefined system function");
     break;
   }
   // Arguments that were parsed are appended to X_Call's items and flagged as parameters, first
   // X_X and then X_Item.
   if (!AL4.AL4_system.Is_none(X_X)) {
      ((C_Expr) X_Call.Obj.write).F_Items_.Add(X_X);
      ((C_Expr) X_X.Obj.write).F_Is_param = true;
   }
   if (!AL4.AL4_system.Is_none(X_Item)) {
      ((C_Expr) X_Call.Obj.write).F_Items_.Add(X_Item);
      ((C_Expr) X_Item.Obj.write).F_Is_param = true;
   }
   // The result is the applicability flag collected in X_Br by the matching case.
   X_OK = X_Br;
   return X_OK;
   } catch (OutOfMemoryException X_err) {
   AL4.AL4_system.Any_exception(X_err);
   if (AL4.AL4_system.Recursion_counter > 1) throw;
   return false;
   } finally {
   // Releases the pin on this node and every local reference, including those a case never filled.
   THIS.hard_link.Ref_dec_hard();
   X_E.Ref_dec_hard();
   X_F.Ref_dec_hard();
   X_X.Ref_dec_hard();
   X_Item.Ref_dec_hard();
   X_Sort.Ref_dec_hard();
   }
} //END_OF_M_system_function_param

/// <summary>
/// Reports whether a string expression contains a carriage return (13) or line feed (10), reporting
/// an error for any node that is neither a constant nor a sign 20 operation.
/// </summary>
public virtual Boolean M_has_CR_LF(AL4.Ref_obj X_Parse) {
   if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
   AL4.AL4_system.Recursion_counter++;
   Boolean X_Has_CR_LF = false;
   try {
   if (((C_Expr) THIS.hard_link.Obj).F_Operation == 11) {
       // Operation 11 checks the constant's F_Str_c.
       X_Has_CR_LF = ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Str_c.Contains(AL4.AL4_system.Chr(13)) || ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Str_c.Contains(AL4.AL4_system.Chr(10));
       return X_Has_CR_LF;
   }
   // Any other node must be operation 1 with sign 20, the sign M_calculate_type maps to TYPE_STR.
   // Otherwise an error is reported, and both operands are still searched.
   if (((C_Expr) THIS.hard_link.Obj).F_Operation != 1 || ((C_Expr) THIS.hard_link.Obj).F_Sign != 20) ((C_Parser) X_Parse.Obj).Do.M_Err(AL4.AL4_system.Localize_str[127 + C_Expr.First_localize_item]);
   X_Has_CR_LF = ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_has_CR_LF(X_Parse);
   // The right operand is searched only when the left one has no line break.
   X_Has_CR_LF = X_Has_CR_LF || ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_has_CR_LF(X_Parse);
   return X_Has_CR_LF;
   } catch (AL4.TooDeepRecursionException X_err) {
   AL4.AL4_system.Any_exception(X_err);
   if (AL4.AL4_system.Recursion_counter > 1) throw;
   return false;
   } finally {
   AL4.AL4_system.Recursion_counter--;
   }
} //END_OF_M_has_CR_LF

/// <summary>
/// Copies the source line and position of X_E onto this node.
/// </summary>
public virtual void M_Copy_location(AL4.Ref_obj X_E) {
   ((C_Expr) THIS.hard_link.Obj.write).F_At_line = ((C_Expr) X_E.Obj).F_At_line;
   ((C_Expr) THIS.hard_link.Obj.write).F_At_pos = ((C_Expr) X_E.Obj).F_At_pos;
} //END_OF_M_Copy_location

/// <summary>
/// Treats a variable or field as weak when its first name ends in "_", for example "Arg1_".
/// Operation 6 inherits the answer from F_Arg1_.
/// </summary>
public virtual Boolean M_Is_weak() {
   if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
   AL4.AL4_system.Recursion_counter++;
   Boolean X_Is_weak = false;
   try {
   switch (((C_Expr) THIS.hard_link.Obj).F_Operation) {
   case 5:
   case 7:
     // Single_symbol is given the index of the name's last character.
     X_Is_weak = "_".Equals(AL4.AL4_system.Single_symbol(((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Names.get_str(0), ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Names.get_str(0).Length - 1));
     break;
   case 6:
     X_Is_weak = ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Is_weak();
     break;
   case 0:
   case 1:
   case 2:
   case 3:
   case 4:
   case 8:
   case 9:
   case 10:
   case 11:
   case 12:
   case 13:
   case 14:
   case 15:
     X_Is_weak = false;
     break;
   }
   return X_Is_weak;
   } catch (AL4.TooDeepRecursionException X_err) {
   AL4.AL4_system.Any_exception(X_err);
   if (AL4.AL4_system.Recursion_counter > 1) throw;
   return false;
   } finally {
   AL4.AL4_system.Recursion_counter--;
   }
} //END_OF_M_Is_weak

/// <summary>
/// Writes an indented dump of the expression tree. Each nested level adds two spaces to X_Level.
/// </summary>
public virtual void M_Test_output(String X_Level) {
   if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) throw new AL4.TooDeepRecursionException();
   AL4.AL4_system.Recursion_counter++;
   AL4.Ref_obj X_Item = C_Expr.NoneObj_C_Expr.hard_link;
   try {
   // Header line with the object's index and the operation name from Names_E_operation, followed
   // on the same line by the array flags.
   AL4.AL4_system.Write(X_Level + "EXPRESSION Total_obj_index=" + AL4.AL4_system.Str(C_System_functions.M_Total_obj_index(THIS.hard_link)) + " Kind=" + C_Expr.Names_E_operation[((C_Expr) THIS.hard_link.Obj).F_Operation]);
   if (THIS.Do.M_Is_array()) {
      AL4.AL4_system.Write(" Is_array");
      if (THIS.Do.M_Is_fixed()) AL4.AL4_system.Write(" Is_fixed");
   }
   switch (((C_Expr) THIS.hard_link.Obj).F_Operation) {
   case 0:
     AL4.AL4_system.Write(AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10));
     break;
   case 1:
     AL4.AL4_system.Write(" op=" + C_Expr.Names_E_bin[((C_Expr) THIS.hard_link.Obj).F_Sign] + AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10));
     // A binary node prints Arg1_ and Arg2_ when Arg1_ is present; otherwise it lists its items.
     if (!AL4.AL4_system.Is_none(((C_Expr) THIS.hard_link.Obj).F_Arg1_)) {
         AL4.AL4_system.Write(X_Level + "Arg1_=");
         ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Test_output(X_Level + "  ");
         AL4.AL4_system.Write(X_Level + "Arg2_=");
         ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_Test_output(X_Level + "  ");
         break;
     }
     for (Int32 X_Count = ((C_Expr) THIS.hard_link.Obj).F_Items_.Count, X_i = 0; X_i < X_Count; X_i++) {
       AL4.AL4_object.Object_assign_hard(ref X_Item, ((C_Expr) THIS.hard_link.Obj).F_Items_.get_obj(X_i).Obj);
       if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
       AL4.AL4_system.Write(X_Level + "item[" + AL4.AL4_system.Str(X_i) + "]=");
       ((C_Expr) X_Item.Obj).Do.M_Test_output(X_Level + "  ");
     }
     break;
   case 2:
   case 3:
   case 4:
     // Calls print the function's first name and then each parameter.
     AL4.AL4_system.Write(" fun=" + ((C_Fun) ((C_Expr) THIS.hard_link.Obj).F_Fun_.Obj).F_Names.get_str(0) + AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10));
     for (Int32 X_Count = ((C_Expr) THIS.hard_link.Obj).F_Items_.Count, X_i = 0; X_i < X_Count; X_i++) {
       AL4.AL4_object.Object_assign_hard(ref X_Item, ((C_Expr) THIS.hard_link.Obj).F_Items_.get_obj(X_i).Obj);
       if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
       AL4.AL4_system.Write(X_Level + "param[" + AL4.AL4_system.Str(X_i) + "]=");
       ((C_Expr) X_Item.Obj).Do.M_Test_output(X_Level + "  ");
     }
     break;
   case 5:
     AL4.AL4_system.Write(" var=" + ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Names.get_str(0) + AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10));
     break;
   case 6:
     AL4.AL4_system.Write(AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10));
     AL4.AL4_system.Write(X_Level + "Arg1_=");
     ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Test_output(X_Level + "  ");
     AL4.AL4_system.Write(X_Level + "Arg2_=");
     ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg2_.Obj).Do.M_Test_output(X_Level + "  ");
     if (!AL4.AL4_system.Is_none(((C_Expr) THIS.hard_link.Obj).F_Arg3_)) {
         AL4.AL4_system.Write(X_Level + "Arg3_=");
         ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg3_.Obj).Do.M_Test_output(X_Level + "  ");
     }
     break;
   case 7:
     AL4.AL4_system.Write(" field=" + ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Names.get_str(0) + AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10));
     AL4.AL4_system.Write(X_Level + "Arg1_=");
     ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Test_output(X_Level + "  ");
     break;
   case 8:
     AL4.AL4_system.Write(AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10));
     break;
   case 9:
     for (Int32 X_Count = ((C_Expr) THIS.hard_link.Obj).F_Items_.Count, X_i = 0; X_i < X_Count; X_i++) {
       AL4.AL4_object.Object_assign_hard(ref X_Item, ((C_Expr) THIS.hard_link.Obj).F_Items_.get_obj(X_i).Obj);
       if (--AL4.AL4_system.global_activity_counter < 0) AL4.AL4_system.check_long_operation();
       AL4.AL4_system.Write(X_Level + "item[" + AL4.AL4_system.Str(X_i) + "]=");
       ((C_Expr) X_Item.Obj).Do.M_Test_output(X_Level + "  ");
     }
     break;
   case 10:
     AL4.AL4_system.Write(AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10));
     break;
   case 11:
     // A constant is printed by its type kind; kind 7 prints nothing, not even a line break.
     switch (((C_Type) ((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind) {
     case 7:
       break;
     case 0:
       if (((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Bool_c) AL4.AL4_system.Write("TRUE" + AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10)); else AL4.AL4_system.Write("ELSE" + AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10));
       break;
     case 1:
     case 4:
     case 6:
       AL4.AL4_system.Write(AL4.AL4_system.Str(((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Int_c) + AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10));
       break;
     case 2:
       AL4.AL4_system.Write(AL4.AL4_system.Str(((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Real_c) + AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10));
       break;
     case 3:
       AL4.AL4_system.Write(((C_Var) ((C_Expr) THIS.hard_link.Obj).F_Var_arg.Obj).F_Str_c + AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10));
       break;
     }
     break;
   case 12:
     // Operations 12 to 15 print their operand wrapped in a marker and a closing parenthesis.
     AL4.AL4_system.Write("(REAL)(" + AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10));
     ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Test_output(X_Level + "  ");
     AL4.AL4_system.Write(")" + AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10));
     break;
   case 13:
     AL4.AL4_system.Write("(~");
     ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Test_output(X_Level + "  ");
     AL4.AL4_system.Write(")" + AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10));
     break;
   case 14:
     AL4.AL4_system.Write("(!");
     ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Test_output(X_Level + "  ");
     AL4.AL4_system.Write(")" + AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10));
     break;
   case 15:
     AL4.AL4_system.Write("(-");
     ((C_Expr) ((C_Expr) THIS.hard_link.Obj).F_Arg1_.Obj).Do.M_Test_output(X_Level + "  ");
     AL4.AL4_system.Write(")" + AL4.AL4_system.Chr(13) + AL4.AL4_system.Chr(10));
     break;
   }
   } catch (AL4.TooDeepRecursionException X_err) {
   AL4.AL4_system.Any_exception(X_err);
   if (AL4.AL4_system.Recursion_counter > 1) throw;
   return;
   } finally {
   AL4.AL4_system.Recursion_counter--;
   // X_Item, filled by the item loops, is released here.
   X_Item.Ref_dec_hard();
   }
} //END_OF_M_Test_output

/// <summary>
/// Drops every link the node holds before the base destructor runs. Weak links are reset to the
/// none objects and the lists are cleared.
/// </summary>
public override void DESTRUCT() {
   try {
   } finally {
   AL4.AL4_object.Object_assign_weak(ref THIS.F_Arg1_, C_Expr.NoneObj_C_Expr);
   AL4.AL4_object.Object_assign_weak(ref THIS.F_Arg2_, C_Expr.NoneObj_C_Expr);
   AL4.AL4_object.Object_assign_weak(ref THIS.F_Arg3_, C_Expr.NoneObj_C_Expr);
   AL4.AL4_object.Object_assign_weak(ref THIS.F_Fun_, C_Fun.NoneObj_C_Fun);
   AL4.AL4_object.Object_assign_weak(ref THIS.F_This_, C_Expr.NoneObj_C_Expr);
   // F_Var_arg is the only link reset through a hard assignment, so it goes through the hard
   // counting path.
   AL4.AL4_object.Object_assign_hard(ref THIS.F_Var_arg, C_Var.NoneObj_C_Var);
   THIS.F_Items_.Clear();
   THIS.F_Int_items.Clear();
   THIS.F_Str_items.Clear();
   AL4.AL4_object.Object_assign_weak(ref THIS.F_Type_obj_, C_Type.NoneObj_C_Type);
   THIS.F_Assignments_.Clear();
   THIS.F_Before_assign_.Clear();
   AL4.AL4_object.Object_assign_weak(ref THIS.F_Array_, C_Expr.NoneObj_C_Expr);
   AL4.AL4_object.Object_assign_weak(ref THIS.F_Owned_, C_Expr.NoneObj_C_Expr);
   AL4.AL4_object.Object_assign_weak(ref THIS.F_Original_variable_expr_, C_Expr.NoneObj_C_Expr);
   base.DESTRUCT();
   }
} //END_OF_DESTRUCT

}
}
