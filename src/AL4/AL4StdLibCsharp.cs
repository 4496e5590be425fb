/*
 * Reference-counted object handles, ownership trees and growable or fixed-length arrays of those
 * handles, plus plain int arrays. Each AL4_object has a hard and a weak Ref_obj whose Count moves
 * in steps of HARD_REF, with the low bit marking an owned object. Assignment helpers and the hard
 * arrays count the new target before releasing the old one. When a hard count reaches exactly
 * zero, Erase runs through the object's Methods_AL4_object, erases owned children and points both
 * links at the shared NONE object. Temporary FixAObj views are pooled through CacheOfArrays and
 * handed back by release_temp_lists.
 */
using System;
using System.Collections.Generic;
namespace AL4
{


  //////
public class AL4_object
{
  /// <summary>
  /// Shared NONE instance made by init_class_AL4_object; erased objects are redirected to it, and
  /// its Is_NONE_object flag makes Owned_by ignore it as an owner.
  /// </summary>
  public static AL4_object NoneObj_AL4_object;
  /// <summary>
  /// Second placeholder; init_class_AL4_object makes it the write target of NONE, so erased objects
  /// inherit it as their write field.
  /// </summary>
  public static AL4_object DummyObj_AL4_object;
  /// <summary>
  /// Taken from total_obj_counter by pre-increment, so the first object constructed gets 1.
  /// </summary>
  public int TOTAL_obj_index;
  public bool Is_NONE_object;
   private Ref_obj h_link;
  /// <summary>
  /// Hard references to this object are counted here in steps of HARD_REF; reaching exactly zero
  /// through Ref_dec_hard erases it. After Erase this holds the NONE object's hard link.
  /// </summary>
  public Ref_obj hard_link
  { get
    {
      return h_link;
    }
    set
    {
     h_link = value;
    }
  }

  /// <summary>
  /// Counts weak references in the same steps, but decrements never trigger Erase; New_nofields
  /// starts it at 1.
  /// </summary>
  public Ref_obj weak_link;
  /// <summary>
  /// Starts as the object itself; Erase replaces it with NONE's write, which is the dummy object.
  /// </summary>
  public AL4_object write;
  protected static Ref_obj None_obj;
  protected static Ref_obj dummy_obj;
  /// <summary>
  /// Hard links of objects attached through Owned_by; created on first attach and erased
  /// recursively by Erase.
  /// </summary>
  public List<Ref_obj> children;
  /// <summary>
  /// Method table for Erase, DESTRUCT and CONSTRUCT; NONE and the dummy get a Noneclass_AL4_object,
  /// whose Erase does nothing.
  /// </summary>
  public Methods_AL4_object DO;


 public AL4_object()
  { DO = new Methods_AL4_object(this);
    TOTAL_obj_index = ++total_obj_counter;
  }


  // ////// Methods /////
   public virtual Ref_obj NONE_obj_instance()
  { return None_obj;
  }

  static private int total_obj_counter = 0;

  public static Ref_obj Dummy_obj
  { get { return dummy_obj; }
  }
  public virtual AL4_object NONE_base_obj()
  { return null;
  }
  /// <summary>
  /// Src is incremented before Dest is released, so assigning an object to a reference that already
  /// holds it survives: count 2 goes to 4, then back to 2. In the reverse order it would reach 0
  /// and be erased. A null Dest leaves every count unchanged.
  /// </summary>
  public static void Object_assign_hard(ref Ref_obj Dest, AL4_object Src)
  {
    if (Dest == null)
    {
       return;
    }
    Src.hard_link.Count += Ref_obj.HARD_REF;
    Dest.Ref_dec_hard();
    Dest = Src.hard_link;
  }
  /// <summary>
  /// Weak counterpart with the same increment-then-release order. Dest.Ref_dec_weak lowers the weak
  /// count of the object Dest currently targets, and a weak count reaching zero erases nothing.
  /// </summary>
  public static void Object_assign_weak(ref Ref_obj Dest, AL4_object Src)
  {
    if (Dest == null)
    {
        return;
    }
    Src.weak_link.Count += Ref_obj.HARD_REF;
    Dest.Ref_dec_weak();
    Dest = Src.weak_link;
  }
  /// <summary>
  /// For a Src whose hard count already covers the new reference, such as a link from New_nofields
  /// with its starting 2; only the old target is released.
  /// </summary>
  public static void Object_assign_hard_noincref(ref Ref_obj Dest, AL4_object Src)
  {
    if (Dest == null)
    {
      return;
    }
    Dest.Ref_dec_hard();
    Dest = Src.hard_link;
  }
  /// <summary>
  /// Weak counterpart: only the old target's weak count drops, and Src's weak count is taken as
  /// already counted.
  /// </summary>
  public static void Object_assign_weak_noincref(ref Ref_obj Dest, AL4_object Src)
  {
    if (Dest == null)
    {
        return;
    }
    Dest.Ref_dec_weak();
    Dest = Src.weak_link;
  }
  public AL4_object Write
  {
    get { return write; }
    set { write = value;
        }
  }
  public static Ref_obj New()
  {
    return null;
  }
  public static Ref_obj New_owned(Ref_obj owner)
  {
    return null;
  }

  /// <summary>
  /// Records this object's hard link in owner's children, so erasing owner also erases it, and sets
  /// FLAG_OWNED. The count then stays odd and can never equal zero in steps of HARD_REF, so
  /// Ref_dec_hard never erases an owned object: 3 minus 2 is 1. A NONE owner records nothing, and
  /// calling twice adds the link twice.
  /// </summary>
  public Ref_obj Owned_by(  Ref_obj owner)
  {
    if (owner.Obj.Is_NONE_object)
    {
      return this.hard_link;
    }
    if (owner.Obj.children == null)
    {
      owner.Obj.children = new List<Ref_obj>();
    }
    owner.Obj.children.Add(this.hard_link);

    this.hard_link.Count |= Ref_obj.FLAG_OWNED;
    return this.hard_link;
  }

  /////
  public static void init_class_AL4_object()
  {
    // NONE is created and flagged first, then the dummy; both get method tables whose Erase does
    // nothing. This must run before FixAObj(int) or any code that reads NoneObj_AL4_object.
    NoneObj_AL4_object = New_nofields().Obj;
    NoneObj_AL4_object.Is_NONE_object = true;
    None_obj = NoneObj_AL4_object.hard_link;

    DummyObj_AL4_object = New_nofields().Obj;
    NoneObj_AL4_object.write = DummyObj_AL4_object;
    NoneObj_AL4_object.DO = new Noneclass_AL4_object(NoneObj_AL4_object);
    DummyObj_AL4_object.DO = new Noneclass_AL4_object(DummyObj_AL4_object);
  }
  public static Ref_obj New_nofields()
  { AL4_object Ret = new AL4_object();
    // 2 is one HARD_REF, the reference carried by the returned link; the weak link starts at 1.
    Ret.hard_link = new Ref_obj(Ret, 2);  // initial value for ref count
    Ret.weak_link = new Ref_obj(Ret, 1);
    Ret.Write = Ret;
    return Ret.hard_link; // hard link has a reference
  }

}//class AL4_object

/// <summary>
/// Method table bound to one object through This_obj; Erase tears that object down, and subclasses
/// can override CONSTRUCT, DESTRUCT and Erase.
/// </summary>
public class Methods_AL4_object
  { static public int Debug_all_methods_counter;
    public int Debug_Total_methods_index;
    public AL4_object This_obj;
    public Methods_AL4_object()
    {
      // Only this constructor assigns an index, so tables built with the object constructor keep
      // index 0.
      Debug_Total_methods_index = Debug_all_methods_counter++;
    }
    public Methods_AL4_object(AL4_object obj_this)
    { This_obj = obj_this;
    }

    /// <summary>
    /// Global tallies bumped by CONSTRUCT and DESTRUCT; Erase calls DESTRUCT once per object it
    /// tears down.
    /// </summary>
    public static long CNT_CONSTRUCT;
    public static long CNT_DESTRUCT;
    /// <summary>
    /// Erases owned children recursively, calls DESTRUCT, then retargets both the hard and weak
    /// Ref_obj at NONE. Anyone still holding those links now sees NONE, and further Ref_dec_hard
    /// calls through them lower NONE's count, which never erases.
    /// </summary>
    public virtual void Erase()
    {
      if (This_obj == null)
      {
          return;
      }
      if (This_obj.children != null)
      {
        foreach (Ref_obj obj in This_obj.children)
        {
          obj.Obj.DO.Erase();
        }
        This_obj.children.Clear();
      }
      DESTRUCT();
      This_obj.children = null;
      { Ref_obj none_object = This_obj.NONE_obj_instance();
        // Ref_obj instances are shared by every holder, so changing their Obj redirects all
        // holders at once.
        This_obj.weak_link.Obj = none_object.Obj;
        This_obj.hard_link.Obj = none_object.Obj;
        This_obj.write = none_object.Obj.write;
        This_obj.hard_link = none_object;
        This_obj.weak_link = none_object;
        // Detaching This_obj lets the null check at the top turn any repeated Erase into a no-op.
        This_obj = null;
      }
    }
    public virtual void CONSTRUCT()
    { CNT_CONSTRUCT++;
    }
    public virtual void DESTRUCT()
    { CNT_DESTRUCT++;
    }
}

/// <summary>
/// Base for callbacks, with an empty virtual Handler for subclasses.
/// </summary>
public class AL4_handler
  {
    public virtual void Handler()
    {
    }
  }

  /// <summary>
  /// Method table for NONE and the dummy, so those placeholders survive any count of theirs
  /// reaching zero.
  /// </summary>
  public class Noneclass_AL4_object: Methods_AL4_object
  {
    public Noneclass_AL4_object(AL4_object obj_this): base(obj_this)
    {
    }

    public override void Erase()
    {
      return; // nothing to erase
    }
  }


//////////
public class Ref_obj
{
    public const int HARD_REF = 2; // reference count must be multiple of 2
    /// <summary>
    /// Setting this bit makes the count odd, so subtracting HARD_REF can never bring it to zero.
    /// </summary>
    public const int FLAG_OWNED = 1; // can be applied to attached reference count.

  /// <summary>
  /// Target object; Erase replaces it with NONE.
  /// </summary>
  public AL4_object Obj;
  /// <summary>
  /// Multiples of HARD_REF plus an optional FLAG_OWNED bit.
  /// </summary>
  public int Count;
  public Ref_obj(AL4_object obj, int count)
  {
    Obj = obj;
    Count = count; // initial value for ref count
  }

  /// <summary>
  /// Lowers the weak link of the current target, which after Erase is NONE's link rather than this
  /// one; weak counts never erase.
  /// </summary>
  public void  Ref_dec_weak()
  {  Obj.weak_link.Count -= Ref_obj.HARD_REF;
  }

  /// <summary>
  /// Releases one hard reference on the current target and erases it only at exactly zero: 2 goes
  /// to 0 and is erased, 4 goes to 2 and is kept. An owned object's odd count never triggers this.
  /// </summary>
  public void Ref_dec_hard()
  {
     Obj.hard_link.Count -= Ref_obj.HARD_REF;
    if (Obj.hard_link.Count == 0)
     {
     Obj.DO.Erase();
  }
  }
  /// <summary>
  /// Same steps as AL4_object.Owned_by, but it records this link, hard or weak, in owner's
  /// children.
  /// </summary>
  public Ref_obj Owned_by(Ref_obj owner)
  {
    if (owner.Obj.Is_NONE_object)
    {
      return this; // so ignore ownership;
    }
    if (owner.Obj.children == null)
    {
      owner.Obj.children = new List<Ref_obj>();
    }
    owner.Obj.children.Add(this);

    this.Count |=  Ref_obj.FLAG_OWNED;
    return this;
  }

}
/////////////

    public static class Handle_list<T>
    {
      public static int Count(List<T> list)
      {
        return list.Count;
      }
    }
//////////
public class Record_any
 {
   public virtual void copy(Record_any source)
   {
   }
   public virtual Record_any Clone()
   {
     return null;
   }
 }

/// <summary>
/// Base for value-like objects whose Clone comes from subclasses; its static helpers move a hard
/// reference out of a variable or an array slot.
/// </summary>
public class Structure_any : AL4_object
 {
   public virtual Ref_obj Clone()
    {return null;
    }
   /// <summary>
   /// The count is unchanged: source's reference is handed to the returned link, and source becomes
   /// NONE without a decrement. The cast throws when the target is not a Structure_any.
   /// </summary>
   public static Ref_obj Dismiss_structure(ref Ref_obj source)
   // transfer the reference to the object from the source structure to returned object,
   // voiding the source object reference
   {
     Structure_any retval = (Structure_any)source.Obj;
     source = source.Obj.NONE_obj_instance();
     return retval.hard_link;
   }
   public static Ref_obj Dismiss_array_item(ArrayObjHard array, int Index)
     // transfer the reference to the object from the array element to returned object,
     // voiding the array element
   { Structure_any retval = (Structure_any)array.get_obj(Index).Obj;
     // Counts the returned reference first; the set_obj below drops the slot's reference, so a
     // non-NONE target ends where it started, for example 2 to 4 to 2.
     retval.hard_link.Count += Ref_obj.HARD_REF;
     // remember - the reference to NONE object always positive because inrements were balanced by decs
     if (!retval.Is_NONE_object)
     {
     // set_obj raises NONE's count and releases retval. A NONE element leaves the slot as is, and
     // the increment above stays on NONE.
     array.set_obj(Index, retval.NONE_obj_instance());
     }
     return retval.hard_link;
   }
 }


public class ArrayAny
{
   /// <summary>
   /// Cap on cleared arrays per CacheOfArrays; arrays released when a cache is full are simply
   /// dropped.
   /// </summary>
   public static int MAX_CACHED_ARRAYS = 1024;
   /// <summary>
   /// Pool of empty temp lists: release_temp_lists pushes onto it and allocate_list_temps pops from
   /// it.
   /// </summary>
   public static List<List<ArrayAny>> List_lists_temps = new List<List<ArrayAny>>(); // cache of lists of temps lists caches
   /// <summary>
   /// The cache that created this array, set by new_FixAObj; arrays built any other way have null
   /// here and are never pooled.
   /// </summary>
   public CacheOfArrays Temps;
   public virtual void Clear()
    {
    }
   /// <summary>
   /// Clears each array from last to first and returns it to its own cache while below
   /// MAX_CACHED_ARRAYS. List is then emptied and pooled, so allocate_list_temps may hand it out
   /// again. Clearing a FixAObj view only sets its length to zero.
   /// </summary>
   public static void release_temp_lists(List<ArrayAny> List)
   {
     for (int i = List.Count - 1; i >= 0; i--)
     {
       var cached_array = List[i];
       cached_array.Clear();
       var cache = cached_array.Temps; // this is the cache that allocated the array
       if (cache != null)
       {
         if (cache.list.Count < ArrayAny.MAX_CACHED_ARRAYS)
           {
             cache.list.Add(cached_array);
           }
       }
     }
     List.Clear();
     ArrayAny.List_lists_temps.Add(List);
   }
   /// <summary>
   /// Same recycling as release_temp_lists, but List stays with the caller instead of going to the
   /// pool.
   /// </summary>
   public static void clear_list_temps(List<ArrayAny> List)
   {
     for (int i = List.Count - 1; i >= 0; i--)
     {
       var cached_array = List[i];
       cached_array.Clear();
       var cache = cached_array.Temps; // this is the cache that allocated the array
       if (cache != null)
       { if (cache.list.Count < ArrayAny.MAX_CACHED_ARRAYS)
         {
           cache.list.Add(cached_array);
         }
       }
     }
     List.Clear();
   }
   /// <summary>
   /// Pops the most recently pooled list, or creates one when the pool is empty; pooled lists are
   /// always empty.
   /// </summary>
   public static List<ArrayAny> allocate_list_temps()
   {
     List<ArrayAny> List;
     if (List_lists_temps.Count > 0)
     { List = List_lists_temps[List_lists_temps.Count - 1];
       List_lists_temps.RemoveAt(List_lists_temps.Count - 1);
       return List;
     }
     List = new List<ArrayAny>();
     return List;
   }
   public virtual int Count
    {   get { return 0; }
    }
    public virtual void Delete(int index)
    { }
    /// <summary>
    /// The negative part of the range is dropped: index -2, count 5 becomes index 0, count 3. A
    /// range from 0 covering everything calls Clear. Otherwise it deletes at the same index while
    /// later items shift down, so Count 10, index 3, count 4 removes the original items 3 to 6.
    /// </summary>
    public virtual void Delete_range(int index, int count)
    {
      if (index < 0)
      { // deleting a subrange starting at negative index
        // should remove only those with non-negative
        count = count + index; // decresed by the substructed negative part
        index = 0;
      }
      if ((index == 0) && (count >= Count))
      { Clear();
        return;
      }
      while (index < Count && count-- > 0)
      {
        Delete(index);
      }
     }
    /// <summary>
    /// The base returns the same instance; subclasses return a fresh empty array of their own kind.
    /// </summary>
    public virtual ArrayAny Create_empty_array()
    {  return this; // dummy
    }
    public virtual ArrayAny Clone_array()
    { return null;
    }
    public virtual ArrayAny Clone_struct_array()
    { return null;
    }
    public virtual void Allocate(int New_capacity)
    { }
}


      /// <summary>
      /// Free list of cleared arrays: new_FixAObj pops from it, and release_temp_lists and
      /// clear_list_temps push onto it.
      /// </summary>
      public class CacheOfArrays
      {
        public List<ArrayAny> list = new List<ArrayAny>();  // list of created and cleared objects
      }

       /// <summary>
       /// Base for arrays of Ref_obj. The bulk helpers use only get_obj, set_obj and Count, so
       /// reference counting comes from each subclass's set_obj.
       /// </summary>
       public class ArrayObjHard: ArrayAny
       {  public Ref_obj none_obj; // cheaper to have it in here because of no check
          public ArrayObjHard(Ref_obj  none): base()
         {
           none_obj = none;
         }
         public virtual Ref_obj get_obj(int index)
         { return null; //dummy for compilation
         }
         public virtual void set_obj(int index, Ref_obj value)
         {
         }
         public virtual void Add(Ref_obj X)
         {
         }
         public virtual void Insert(int index, Ref_obj X)
         {
         }
         public override void Clear()
         {
         }
         public override int Count
         {  get { return 0; }
         }
         public virtual int IndexOf(Ref_obj Obj)
         {
           return -1; // so not found
         }
         public virtual void Remove(Ref_obj Obj)
         {
         }
         public virtual void Swap(int i, int j)
         {
         }
         public void Dispose()
         {  Clear();
         }
         public bool Contains(Ref_obj Obj)
         {
            return IndexOf(Obj) >= 0;
         }
         /// <summary>
         /// Copies all of Source starting at to_index and stops at this array's end: with Count 5,
         /// to_index 3 and a Source of 4, only Source[0] and Source[1] land in slots 3 and 4.
         /// </summary>
         public virtual void  Copy (int to_index, FixAObj Source)
          {int from_index = 0;
           for(int i = to_index; i < to_index + Source.Count; i++)
           {
            if (i >= Count)
            return;
            set_obj(i, Source.get_obj(from_index++));
           }
          }
         /// <summary>
         /// from_end is inclusive and left is the last destination slot: to_index 2 with source
         /// 5..7 gives left 4, writing slots 2 to 4 from 5 to 7. A left past Count becomes Count -
         /// 1; a left equal to Count stays, and that write is ignored by the set_obj overrides.
         /// </summary>
         public virtual void  Copy (int to_index, ArrayObjHard Source, int from_start, int from_end)
          {int from_index = from_start;
           int left = to_index + from_end - from_start;
           if (left > Count)
            left = Count - 1;
           for(int i = to_index; i <= left; i++)
           {
            set_obj(i, Source.get_obj(from_index++));
           }
          }
         /// <summary>
         /// Each write goes through set_obj, so in a hard array every filled slot holds its own
         /// reference to Obj.
         /// </summary>
         public void  Fill (int to_index, Ref_obj Obj, int count_fill)
          {
           for(int i = to_index; i < to_index + count_fill; i++)
           {
            if (i >= Count)
            return;
            set_obj(i, Obj);
           }
          }

         /// <summary>
         /// Writes Source count_repeat times back to back and stops at the end: Source [a,b], count
         /// 3, into Count 5 from 0 gives a b a b a.
         /// </summary>
         public void  Repeat (int to_index, FixAObj Source, int count_repeat)
          {
           for(int j = 0; j < count_repeat; j++)
            { for(int i = 0; i < Source.Count; i++)
              {
                if (to_index >= Count)
                 return;
                set_obj(to_index++, Source.get_obj(i) );
              }
            }

          }

         /// <summary>
         /// Same as above, using the inclusive slice from_start..from_end of Source.
         /// </summary>
         public void  Repeat(int to_index, ArrayObjHard Source, int from_start, int from_end, int count_repeat)
          {
           for(int j = 0; j < count_repeat; j++)
            { for(int i = from_start; i <= from_end; i++)
              {
                if (to_index >= Count)
                    return;
                set_obj(to_index++, Source.get_obj(i) );
              }
            }

          }

       }// end of class ArrayObjHard

       /// <summary>
       /// Growable hard array over List&lt;Ref_obj&gt;. Each element stored through Add, Insert or
       /// set_obj holds one HARD_REF on its target, which set_obj, Delete, Remove and Clear
       /// release.
       /// </summary>
       public class DynAObjHard: ArrayObjHard
  {
     public List<Ref_obj> Base;
     public DynAObjHard(Ref_obj none): base(none)
    {
      Base = new List<Ref_obj>();
    }

    /// <summary>
    /// The uint cast turns a negative index into a large value, so one comparison rejects both
    /// ends; out-of-range reads return none_obj instead of throwing.
    /// </summary>
    public override Ref_obj get_obj(int index)
    { if ((uint)index >= Count)
        return none_obj;
      else
        return Base[index];
    }
    /// <summary>
    /// The new value is counted before the old one is released, so storing the object already in
    /// the slot cannot erase it. Out-of-range writes change nothing.
    /// </summary>
    public override void set_obj(int index, Ref_obj value)
   { if ((uint)index >= Count)
           return;
     Ref_obj old_obj = Base[index]; // new
     Base[index] = value;
     value.Obj.hard_link.Count += Ref_obj.HARD_REF;
     old_obj.Ref_dec_hard();
   }

   /// <summary>
   /// Counts one hard reference for the array; the caller keeps its own.
   /// </summary>
   public override void Add(Ref_obj X)
   {  Base.Add(X);
      X.Obj.hard_link.Count += Ref_obj.HARD_REF;
   }
    /// <summary>
    /// A negative index is ignored; an index past the end appends.
    /// </summary>
    public override void Insert(int index, Ref_obj X)
   { if (index < 0)
       return;

     if (index > Base.Count)
       index = Base.Count;
     Base.Insert(index, X);
     X.Obj.hard_link.Count += Ref_obj.HARD_REF;
   }

   /// <summary>
   /// Releases one hard reference on the last element but leaves it in Base.
   /// </summary>
   public void Ref_dec_last()
    { if (Count == 0)
         return;
       get_obj(Count-1).Ref_dec_hard();
     }

    /// <summary>
    /// Releases elements from last to first before emptying Base; any target whose count reaches
    /// zero is erased inside the loop.
    /// </summary>
    public override void Clear()
    {
     for(int i = Count - 1;  i >= 0;  i--)
     { Ref_obj x = get_obj(i);
       x.Ref_dec_hard();
     }
     Base.Clear();
   }

    public override int Count
   {  get{
           return Base.Count;
         }
   }
    /// <summary>
    /// Matches by target object rather than by Ref_obj, so hard and weak links to the same object
    /// both match.
    /// </summary>
    public override int IndexOf(Ref_obj Obj)
    {
      for(int i = 0; i < Count; i++)
          if (Base[i].Obj == Obj.Obj)
            return i;
       return -1; // so not found
    }

   /// <summary>
   /// Out-of-range indexes are ignored; the reference is released before removal.
   /// </summary>
   public override void Delete(int index)
    { if ((uint)index >= Base.Count)
      return;
     Base[index].Ref_dec_hard();
     Base.RemoveAt(index);
   }

  /// <summary>
  /// Removes only the first element with the same target. The release goes through the argument,
  /// which lowers the same target's count.
  /// </summary>
  public override void Remove(Ref_obj Obj)
    {
      for(int i = 0; i < Count; i++)
          if (Base[i].Obj == Obj.Obj)
           { Obj.Ref_dec_hard();
             Base.RemoveAt(i);
             break;
           }
     }

  /// <summary>
  /// Only moves existing links, so counts are unchanged.
  /// </summary>
  public override void Swap(int i, int j)
   { if ((uint)i >= Count || (uint)j >= Count)
     return;
     Ref_obj value_i = Base[i];
     Ref_obj value_j = Base[j];
     Base[i] = value_j;
     Base[j]= value_i;
   }
  public static DynAObjHard new_DynAObjHard(Ref_obj none)
  { DynAObjHard ret = new DynAObjHard(none);
    return ret;
  }
  public override ArrayAny Create_empty_array()
  {
    return new DynAObjHard(none_obj);
  }
  /// <summary>
  /// Shallow copy: the new array shares the same targets, each gaining one hard reference through
  /// Add.
  /// </summary>
  public override ArrayAny Clone_array()
  {
    DynAObjHard ret = new DynAObjHard(none_obj);
    for(int i = 0; i < Count; i++)
      ret.Add(this.get_obj(i));
    return ret;
  }
  /// <summary>
  /// Deep copy: every target must be a Structure_any, and Add counts one more reference on each
  /// link returned by Clone.
  /// </summary>
  public override ArrayAny Clone_struct_array()
  {
    DynAObjHard ret = new DynAObjHard(none_obj);
    for(int i = 0; i < Count; i++)
      ret.Add(((Structure_any)get_obj(i).Obj).Clone());
    return ret;
  }
  /// <summary>
  /// Growing raises Capacity once and appends none_obj straight to Base, without the increment Add
  /// does; shrinking deletes from the end and releases references. Count 3 to 5 appends two NONE
  /// links; Count 5 to 2 deletes 4, 3 and 2.
  /// </summary>
  public override  void Allocate(int New_size)
     {
       if (Count < New_size)
         Base.Capacity = New_size;
       for(int i = Count; i < New_size; i++)
            Base.Add(none_obj);
       for(int i = Count - 1; i >= New_size; i--)
            Delete(i);
     }
}// end of class DynAObjHard

/// <summary>
/// Same storage as DynAObjHard, but every count goes to the target's weak link, so nothing here
/// ever erases a target.
/// </summary>
public class DynAObjWeak : DynAObjHard
{
  public DynAObjWeak(Ref_obj none): base(none)
   {
     none_obj = none;
   }

   public override Ref_obj get_obj(int index)
   { if ((uint)index >= Count)
       return none_obj;
     else
       return Base[index];
   }
   /// <summary>
   /// Same order as the hard version: count the new value, then release the old one.
   /// </summary>
   public override void set_obj(int index, Ref_obj value)
  { if ((uint)index >= Count)
          return;
    Ref_obj old_obj = Base[index]; // new
    Base[index] = value;
    value.Obj.weak_link.Count += Ref_obj.HARD_REF;
    old_obj.Ref_dec_weak();
  }

  public override void Add(Ref_obj X)
  {  Base.Add(X);
     X.Obj.weak_link.Count += Ref_obj.HARD_REF;
  }
   public override void Insert(int index, Ref_obj X)
  { if (index < 0)
      return;

    if (index > Base.Count)
      index = Base.Count;
    Base.Insert(index, X);
    X.Obj.weak_link.Count += Ref_obj.HARD_REF;
  }

   public override void Clear()
   {
    for(int i = Count - 1;  i >= 0;  i--)
    { Ref_obj x = get_obj(i);
      x.Ref_dec_weak();
    }
    Base.Clear();
  }

  public override void Delete(int index)
   { if ((uint)index >= Base.Count)
     return;
    Base[index].Ref_dec_weak();
    Base.RemoveAt(index);
  }

  /// <summary>
  /// Unlike the hard Remove, this matches by Ref_obj identity, so it finds only the exact link
  /// stored.
  /// </summary>
  public override void Remove(Ref_obj Obj)
   {
     for(int i = 0; i < Count; i++)
         if (Base[i] == Obj)
          { Obj.Ref_dec_weak();
            Base.RemoveAt(i);
            break;
          }
    }
  public static new DynAObjWeak new_DynAObjWeak(Ref_obj none)
  { DynAObjWeak retval = new DynAObjWeak(none);
    return retval;
  }
  public override ArrayAny Create_empty_array()
  {
    return new DynAObjWeak(none_obj);
  }
  /// <summary>
  /// Shallow copy whose elements each gain a weak reference.
  /// </summary>
  public override ArrayAny Clone_array()
  {
    DynAObjWeak ret = new DynAObjWeak(none_obj);
    for(int i = 0; i < Count; i++)
      ret.Add(this.get_obj(i));
    return ret;
  }
}// end of class DynAObjWeak

/// <summary>
/// Fixed-length array of Ref_obj. It either owns a private DynAObjHard (Is_range false) or views
/// Count_items slots from Starting in a shared one (Is_range true). Reads index BaseList.Base
/// directly; writes go through BaseList.set_obj, so the base list keeps the counts.
/// </summary>
public class FixAObj: ArrayObjHard
{
     public DynAObjHard BaseList;
     public int Starting;
     public int Count_items;
     public bool Is_range = false;
     /// <summary>
     /// Empty owning array with Count_items 0, built on NONE's hard link.
     /// </summary>
     public FixAObj(int N_ignored_use_0): base(AL4_object.NoneObj_AL4_object.hard_link)
    {
       BaseList = new DynAObjHard(AL4_object.NoneObj_AL4_object.hard_link);
    }
     public FixAObj(Ref_obj none): base(none)
    {
       BaseList = new DynAObjHard(none);
    }

    /// <summary>
    /// Both bounds are inclusive and unclamped: 2..4 gives Starting 2, Count_items 3.
    /// </summary>
    public FixAObj(DynAObjHard base_list, int From_idx, int To_idx): base(base_list.none_obj)
    {  Is_range = true;
       BaseList = base_list;
       Starting = From_idx;
       Count_items = To_idx - From_idx + 1;
    }
    /// <summary>
    /// A view of a view is flattened onto the shared DynAObjHard: parent Starting 4 with 1..3 gives
    /// Starting 5, Count_items 3, base slots 5 to 7.
    /// </summary>
    public FixAObj(FixAObj base_list, int From_idx, int To_idx): base(base_list.none_obj)
    {  Is_range = true;
       BaseList = base_list.BaseList;
       Starting = From_idx + base_list.Starting;
       Count_items = To_idx + 1 - From_idx;
    }

    /// <summary>
    /// Any argument that is not a FixAObj must be a DynAObjHard, or the cast throws.
    /// </summary>
    public FixAObj(ArrayObjHard base_list, int From_idx, int To_idx): base(base_list.none_obj)
    {
       if (base_list is FixAObj)
       { Is_range = true;
         BaseList = ((FixAObj)base_list).BaseList;
         Starting = From_idx + ((FixAObj)base_list).Starting;
         Count_items = To_idx + 1 - From_idx;
       }
       else
       {
        Is_range = true;
        BaseList = (DynAObjHard)base_list;
        Starting = From_idx;
        Count_items = To_idx - From_idx + 1;
       }
    }
    public static List<DynAObjHard> Finalized_lists = new List<DynAObjHard>(); // released on the main thread by check_long_operation
    /// <summary>
    /// Range views do not own BaseList, so only owning arrays queue theirs.
    /// </summary>
    ~FixAObj()
    { if (!Is_range) lock (Finalized_lists) Finalized_lists.Add(BaseList); // not Dispose() here: the finalizer thread must not change reference counts
      BaseList = null;
    }
    /// <summary>
    /// The index is relative to the view and checked only against Count_items; misses return the
    /// base list's none_obj.
    /// </summary>
    public override Ref_obj get_obj(int index)
    { if ((uint)index >= Count_items)
        return BaseList.none_obj;
      else
        return BaseList.Base[Starting + index];
    }
   public override void set_obj(int index, Ref_obj value)
   { if ((uint)index >= Count_items)
           return;
     BaseList.set_obj(Starting + index, value);
   }
    public override int Count
   {  get{
           return Count_items;
         }
   }

  /// <summary>
  /// Compares targets like DynAObjHard.IndexOf and returns a position relative to the view.
  /// </summary>
  public override int IndexOf(Ref_obj Obj)
    {
      for(int i = Starting; i < Starting + Count_items; i++)
          if (BaseList.Base[i].Obj == Obj.Obj)
            return i - Starting;
       return -1; // so not found
    }

  /// <summary>
  /// An owning array releases all its references through Dispose; a view only drops to length zero,
  /// leaving the shared list untouched.
  /// </summary>
  public override void Clear()
   { if (!Is_range)
      { BaseList.Dispose();
      }
     Count_items = 0;
   }
   /// <summary>
   /// Keeps the length but releases every reference, since set_obj swaps each slot for none_obj.
   /// </summary>
   public void Nullify()
   { for (int i = 0; i < Count; i++)
     set_obj(i, none_obj);
   }
  /// <summary>
  /// Swaps inside the shared list, so the change shows through every view that overlaps those
  /// slots.
  /// </summary>
  public override void Swap(int i, int j)
   { if ((uint)i >= Count || (uint)j >= Count)
     return;
     Ref_obj value_i = BaseList.Base[Starting + i];
     Ref_obj value_j = BaseList.Base[Starting + j];
     BaseList.Base[Starting + i] = value_j;
     BaseList.Base[Starting + j] = value_i;

   }
   /// <summary>
   /// One cache shared by all views made through new_FixAObj.
   /// </summary>
   public static CacheOfArrays cache_FixAObj = new CacheOfArrays(); // cache of dismissed arrays
   /// <summary>
   /// Reuses a cached view or builds one bound to cache_FixAObj so it can be recycled. From below 0
   /// becomes 0, From past Count becomes Count, and To at or past Count becomes Count - 1. With
   /// base Count 5, -2..10 gives Count_items 5, and 7..9 gives 5..4, length 0. Adding to List_temps
   /// lets release_temp_lists recycle it.
   /// </summary>
   public static FixAObj new_FixAObj(List<ArrayAny> List_temps, DynAObjHard base_list, int From_idx, int To_idx)
     // intorduced in  attempt to eleminate creatiion of new object for every temp arrays (otherwise 194 total objects)
   { FixAObj ret = null;
     if (cache_FixAObj.list.Count > 0)
     { ret = (FixAObj)cache_FixAObj.list[cache_FixAObj.list.Count - 1];
       cache_FixAObj.list.RemoveAt(cache_FixAObj.list.Count - 1);
     }
     else
     { ret = new FixAObj(base_list, From_idx, To_idx);
       ret.Temps = cache_FixAObj;
     }
     ret.BaseList = base_list;
     if (From_idx < 0) From_idx = 0;
     if (From_idx > base_list.Count) From_idx = base_list.Count;
     if (To_idx >= base_list.Count) To_idx = base_list.Count - 1;
     ret.Starting = From_idx;
     ret.Count_items = To_idx - From_idx + 1;
     if (List_temps != null)
     {   List_temps.Add(ret);
     }
    return ret;
   }
   /// <summary>
   /// Clamps against the view's own length, then shifts by its Starting: a view at Starting 3 with
   /// 4 items, asked for 1..9, gives Starting 4, Count_items 3.
   /// </summary>
   public static FixAObj new_FixAObj(List<ArrayAny> List_temps, FixAObj base_list, int From_idx, int To_idx)
     // intorduced in attempt to eleminate creatiion of new object for every temp arrays (otherwise 194 total objects)
   { FixAObj ret = null;
     if (cache_FixAObj.list.Count > 0)
     { ret = (FixAObj)cache_FixAObj.list[cache_FixAObj.list.Count - 1];
       cache_FixAObj.list.RemoveAt(cache_FixAObj.list.Count - 1);
     }
     else
     { ret = new FixAObj(base_list, From_idx, To_idx);
       ret.Temps = cache_FixAObj;
     }
     ret.BaseList = base_list.BaseList;
     if (From_idx < 0) From_idx = 0;
     if (From_idx > base_list.Count) From_idx = base_list.Count;
     if (To_idx >= base_list.Count) To_idx = base_list.Count - 1;
     ret.Starting = From_idx + base_list.Starting;
     ret.Count_items = To_idx - From_idx + 1; // +1 because the included both ends
     if (List_temps != null)
     {   List_temps.Add(ret);
     }
    return ret;
   }
   /// <summary>
   /// A DynAObjWeak passes the DynAObjHard test and takes the first overload.
   /// </summary>
   public static FixAObj new_FixAObj(List<ArrayAny> List_temps, ArrayObjHard base_array_obj, int From_idx, int To_idx)
   { if (base_array_obj is DynAObjHard) 
        return new_FixAObj(List_temps, (DynAObjHard)base_array_obj, From_idx, To_idx);
     else if  (base_array_obj is FixAObj)
        return new_FixAObj(List_temps, (FixAObj)base_array_obj, From_idx, To_idx);
     else throw new Exception("Incorrect array parameter type to create FixAObj");
   }
   /// <summary>
   /// The result owns a fresh DynAObjHard, replacing the one its constructor made, and each element
   /// gains one hard reference.
   /// </summary>
   public override ArrayAny Clone_array()
  {
    FixAObj ret = new FixAObj(none_obj);
    ret.BaseList = new DynAObjHard(none_obj);
    for(int i = 0; i < Count; i++)
       ret.BaseList.Add(get_obj(i));
    ret.Count_items = this.Count;
    return ret;
  }
  /// <summary>
  /// Deep version of Clone_array; every target must be a Structure_any.
  /// </summary>
  public override ArrayAny Clone_struct_array()
  {
    FixAObj ret = new FixAObj(none_obj);
    ret.BaseList = new DynAObjHard(none_obj);
    for(int i = 0; i < Count; i++)
      ret.BaseList.Add(((Structure_any)get_obj(i).Obj).Clone());
    ret.Count_items = this.Count;
    return ret;
  }

}// end of class FixAObj  ////////////////////////


 /// <summary>
 /// Int array base with no reference counting; the indexer routes through get_int and set_int, so
 /// the bulk helpers work on any subclass.
 /// </summary>
 public class ArrayInt : ArrayAny
 {
    public int this[int index]
    { get { return get_int(index); }
      set { set_int(index, value); }
    }
    public virtual int get_int(int index)
    { return 0;
    }
    public virtual void set_int(int index, int value)
    {
    }
    public virtual void Add(int X)
    {
    }
    public virtual void Insert(int index, int X)
    {
    }
    public override void Clear()
    {
    }
    public override int Count
    {  get { return 0; }
    }
    public virtual int IndexOf(int value)
    {
      return -1; // so not found
    }
    public virtual void Remove(int value)
    {
    }
    public virtual void Set_capacity(int new_cap)
    {
    }

    public virtual void Swap(int i, int j)
    {
    }
    public void Dispose()
    {  Clear();
    }

    public bool Contains(int value)
    {
       return IndexOf(value) >= 0;
    }
    /// <summary>
    /// Stops at this array's end, like ArrayObjHard.Copy.
    /// </summary>
    public virtual void  Copy (int to_index, FixAInt Source)
     {int from_index = 0;
      for(int i = to_index; i < to_index + Source.Count; i++)
      {
       if (i >= Count)
            return;
        set_int(i, Source[from_index++]);
      }
     }
    /// <summary>
    /// Inclusive from_end, clipped the same way as the Ref_obj version.
    /// </summary>
    public virtual void  Copy (int to_index, ArrayInt Source, int from_start, int from_end)
     {int from_index = from_start;
      int left = to_index + from_end - from_start;
      if (left > Count)
            left = Count - 1;
      for(int i = to_index; i <= left; i++)
      {
        set_int(i, Source[from_index++]);
      }
     }
    public void  Fill (int to_index, int Value, int count_fill)
     {
      for(int i = to_index; i < to_index + count_fill; i++)
      {
       if (i >= Count)
         {
          return;
         }
        set_int(i, Value);
      }
     }
    /// <summary>
    /// Writes Source count_repeat times back to back, stopping at this array's end.
    /// </summary>
    public void  Repeat (int to_index, ArrayInt Source, int count_repeat)
     {
      for(int j = 0; j < count_repeat; j++)
       { for(int i = 0; i < Source.Count; i++)
         {
           if (to_index >= Count)
            return;
           set_int(to_index++, Source[i]);
         }
       }

     }
    public void  Repeat (int to_index, ArrayInt Source, int from_start, int from_end, int count_repeat)
     {
      for(int j = 0; j < count_repeat; j++)
       { for(int i = from_start; i <= from_end; i++)
         {
           if (to_index >= Count)
               {
                 return;
               }
           set_int(to_index++, Source[i]);
         }
       }
     }

 }// end of class ArrayInt

 /// <summary>
 /// Int array over List&lt;int&gt;, with the same bounds rules as DynAObjHard.
 /// </summary>
 public class DynAInt: ArrayInt
 {
     public List<int> Base;
     public DynAInt()
    {
      Base = new List<int>();
    }

  /// <summary>
  /// Out-of-range reads return 0, which looks the same as a stored 0.
  /// </summary>
  public override int get_int(int index)
  { if ((uint)index >= Count)
         return 0;
    return Base[index];
  }
    public override void set_int(int index, int value)
   { if ((uint)index >= Count)
           return;
     Base[index] = value;
   }


   public override void Add(int X)
   {  Base.Add(X);
   }
    /// <summary>
    /// A negative index is ignored; an index past the end appends.
    /// </summary>
    public override void Insert(int index, int X)
   { if (index < 0)
         return;
     if (index > Base.Count)
       index = Base.Count;

     Base.Insert(index, X);
   }

    public override void Clear()
    {
     Base.Clear();
   }

    public override int Count
   {  get{ return Base.Count;
         }
   }
    /// <summary>
    /// Position of the first occurrence, or -1.
    /// </summary>
    public override int IndexOf(int value)
    {
      return Base.IndexOf(value);
    }
    public override void Delete(int index)
    { if ((uint)index >= Count)
       return;
     Base.RemoveAt(index);
   }

  /// <summary>
  /// Removes the first occurrence only; an absent value changes nothing.
  /// </summary>
  public override void Remove(int value)
    {
      Base.Remove(value);
    }
  public override void Swap(int i, int j)
   { if ((uint)i >= Count || (uint)j >= Count)
      return;
     int value_i = Base[i];
     int value_j = Base[j];
     Base[i] = value_j;
     Base[j]= value_i;
   }

   /// <summary>
   /// List&lt;int&gt;.Capacity throws ArgumentOutOfRangeException when set below Count.
   /// </summary>
   public override void Set_capacity(int new_cap)
   {
    Base.Capacity = new_cap;
   }

  public static new DynAInt new_DynAInt()
  { DynAInt ret = new DynAInt();
    return ret;
  }
  public override ArrayAny Create_empty_array()
  { return new DynAInt();
  }
  public override ArrayAny Clone_array()
  { DynAInt ret = new DynAInt();
    for(int i = 0; i < Count; i++)
      ret.Add(this.get_int(i));
    return ret;
  }
  /// <summary>
  /// Count 2 to 4 appends two zeros; Count 4 to 1 removes indexes 3, 2 and 1.
  /// </summary>
  public  override void Allocate(int New_size)
     {  if (Count < New_size)
           Base.Capacity = New_size;
        for(int i = Count; i < New_size; i++)
            Base.Add(0);
        for(int i = Count - 1; i >= New_size; i--)
            Base.RemoveAt(i);
     }
}// end of class DynAInt




}// end of namespace AL4
