/*
 * Typed array containers for strings, bytes, booleans and doubles, plus a fixed integer array,
 * each built in three layers: a base class whose virtual members do nothing and return defaults, a
 * Dyn class backed by a List<T>, and a Fix class that either owns a Dyn list or is a window
 * (Starting, Count_items) onto another array's list. Indices outside an array's own count are
 * rejected without throwing: getters return the type's default and setters do nothing. Range views
 * share storage with their source, so a write through a view shows up in the source and in every
 * other view over the same list. Two exception types close the file.
 */
using System;
using System.Collections.Generic;
namespace AL4
{

 /// <summary>
 /// Base for string arrays: every member here is a no-op or returns an empty default, so only
 /// subclasses hold data, while the helpers Contains, Remove, Swap and Dispose are written against
 /// the virtual members and work for any subclass.
 /// </summary>
 public class ArrayStr : ArrayAny
 {
    /// <summary>
    /// Routes through the virtual get_str/set_str, so bounds handling belongs to the subclass; in
    /// DynAStr and FixAStr an out-of-range read yields "" and an out-of-range write is dropped.
    /// </summary>
    public string this[int index]
    { get { return get_str(index); }
      set { set_str(index, value); }
    }
    /// <summary>
    /// Default for arrays without storage; subclasses override these together with Count.
    /// </summary>
    public virtual string get_str(int index)
    { return "";
    }
    public virtual void set_str(int index, string value)
    {
    }
    public virtual void Add(string X)
    {
    }
    public virtual void Insert(int index, string X)
    {
    }
    public override void Clear()
    {
    }
    /// <summary>
    /// Returning 0 makes every bounds check and loop in the shared helpers treat a bare ArrayStr as
    /// empty.
    /// </summary>
    public override int Count
    {  get { return 0; }
    }
    public virtual int IndexOf(string value)
    {
      return -1; // so not found
    }
    /// <summary>
    /// Only empties the array through Clear; for a FixAStr range view that leaves the shared list
    /// untouched.
    /// </summary>
    public void Dispose()
    {  Clear();
    }
    public bool Contains(string value)
    {
       return IndexOf(value) >= 0;
    }
    /// <summary>
    /// Deletes only the first occurrence found by IndexOf; nothing happens when the value is
    /// absent.
    /// </summary>
    public void Remove(string value)
    { int index = IndexOf(value);
      if (index >= 0)
        Delete(index);
    }
    /// <summary>
    /// The cast to uint turns a negative index into a huge value, so one comparison rejects both
    /// negatives and indices at or past Count; i = -1 becomes 4294967295 and the swap is skipped.
    /// </summary>
    public void Swap(int i, int j)
    { if ((uint)i >= Count || (uint)j >= Count)
        return;
      string value_i = get_str(i);
      set_str(i, get_str(j));
      set_str(j, value_i);
    }

    /// <summary>
    /// Used as NewObj.Init(array): Init must run before MoveNext, which advances first and then
    /// tests, so the first MoveNext lands on index 0 and an empty array yields nothing.
    /// </summary>
    public class Enumerator_str
    {
      public ArrayStr Array;
      public int Current_index = -1;
      public static Enumerator_str NewObj
      { get { return new Enumerator_str(); }
      }
      public Enumerator_str Init(ArrayStr array)
      { Array = array;
        Current_index = -1;
        return this;
      }
      public bool MoveNext()
      { Current_index++;
        return Current_index < Array.Count;
      }
      /// <summary>
      /// Meaningful only after MoveNext returned true; before that Current_index is -1 and the
      /// shown subclasses return "" for it.
      /// </summary>
      public string Current
      { get { return Array.get_str(Current_index); }
      }
    }

 }// end of class ArrayStr


 /// <summary>
 /// String array stored directly in a List&lt;string&gt;; it can grow and shrink, and FixAStr keeps
 /// its storage in one of these.
 /// </summary>
 public class DynAStr: ArrayStr
 {
     public List<string> Base;
     public DynAStr()
    {
      Base = new List<string>();
    }

  public override string get_str(int index)
  { if ((uint)index >= Count)
         return "";
    return Base[index];
  }
    /// <summary>
    /// Writes outside 0..Count-1 are dropped; the array grows only through Add, Insert or Allocate.
    /// </summary>
    public override void set_str(int index, string value)
   { if ((uint)index >= Count)
           return;
     Base[index] = value;
   }

   public override void Add(string X)
   {  Base.Add(X);
   }
    /// <summary>
    /// Negative indices are ignored, while an index past the end is clamped to Count, so Insert(99,
    /// x) on a 3-item list appends x at index 3.
    /// </summary>
    public override void Insert(int index, string X)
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
    public override int IndexOf(string value)
    {
      return Base.IndexOf(value);
    }
    /// <summary>
    /// Out-of-range deletes are ignored instead of reaching List.RemoveAt, which would throw.
    /// </summary>
    public override void Delete(int index)
    { if ((uint)index >= Count)
       return;
     Base.RemoveAt(index);
   }


  /// <summary>
  /// Builds an independent DynAStr with the same strings in order; later changes to either list do
  /// not affect the other.
  /// </summary>
  public override ArrayAny Clone_array()
  { DynAStr ret = new DynAStr();
    for(int i = 0; i < Count; i++)
      ret.Add(this.get_str(i));
    return ret;
  }
  /// <summary>
  /// Resizes to exactly New_size: growing reserves capacity once and pads with "", shrinking
  /// removes from the end. With Count 3, Allocate(5) appends two empty strings and Allocate(1)
  /// removes index 2 then 1; a negative New_size removes every item.
  /// </summary>
  public  override void Allocate(int New_size)
     {  if (Count < New_size)
           Base.Capacity = New_size;
        for(int i = Count; i < New_size; i++)
            Base.Add("");
        for(int i = Count - 1; i >= New_size; i--)
            Base.RemoveAt(i);
     }
}// end of class DynAStr


/// <summary>
/// Fixed-length string array with two modes. Built from a size, an array or another ArrayStr it
/// owns a fresh DynAStr (Is_range false, Starting 0). Built from a base and an inclusive index pair
/// it is a view: Is_range is true, BaseList is the source's list and element i lives at
/// BaseList.Base[Starting + i]. A view of a view maps straight onto the underlying list by adding
/// the offsets.
/// </summary>
public class FixAStr: ArrayStr
{
     public DynAStr BaseList;
     /// <summary>
     /// Offset of element 0 inside BaseList.Base; stays 0 for arrays that own their list.
     /// </summary>
     public int Starting;
     /// <summary>
     /// The visible length, kept apart from BaseList.Count so a view can expose only part of the
     /// list.
     /// </summary>
     public int Count_items;
     public bool Is_range = false;
     public FixAStr(int Size)
    {
       BaseList = new DynAStr();
       // Allocate pads the new list with Size empty strings, so the array starts filled with ""
       // rather than empty; a negative Size gives 0 items.
       BaseList.Allocate(Size);
       Count_items = BaseList.Count;
    }
     /// <summary>
     /// List.AddRange copies the references into a new list, so later changes to the Items array
     /// itself do not reach this object.
     /// </summary>
     public FixAStr(string[] Items)
    {
       BaseList = new DynAStr();
       BaseList.Base.AddRange(Items);
       Count_items = BaseList.Count;
    }
     /// <summary>
     /// A null Source yields an empty owning array.
     /// </summary>
     public FixAStr(ArrayStr Source)
    {
       BaseList = new DynAStr();
       if (Source != null)
         for(int i = 0; i < Source.Count; i++)
           BaseList.Add(Source.get_str(i));
       Count_items = BaseList.Count;
    }
    public FixAStr(DynAStr base_list, int From_idx, int To_idx)
    {  Is_range = true;
       BaseList = base_list;
       Set_range(0, base_list.Count, From_idx, To_idx);
    }
    /// <summary>
    /// Passing base_list.Count bounds the new range by the parent view's own length, so a view
    /// cannot reach past its parent's window.
    /// </summary>
    public FixAStr(FixAStr base_list, int From_idx, int To_idx)
    {  Is_range = true;
       BaseList = base_list.BaseList;
       Set_range(base_list.Starting, base_list.Count, From_idx, To_idx);
    }
    /// <summary>
    /// A FixAStr source contributes its own Starting, so the new view is offset within the same
    /// underlying list; any other source is cast to DynAStr, and the cast throws
    /// InvalidCastException for any other ArrayStr subclass.
    /// </summary>
    public FixAStr(ArrayStr base_list, int From_idx, int To_idx)
    {
       Is_range = true;
       if (base_list is FixAStr)
       { BaseList = ((FixAStr)base_list).BaseList;
         Set_range(((FixAStr)base_list).Starting, base_list.Count, From_idx, To_idx);
       }
       else
       {
        BaseList = (DynAStr)base_list;
        Set_range(0, base_list.Count, From_idx, To_idx);
       }
    }
    /// <summary>
    /// Clamps the inclusive range to the source and turns it into an offset and a length: From_idx
    /// below 0 becomes 0, To_idx past the last item becomes base_count-1. A source view with
    /// Starting 2 and Count 5 asked for 1..10 gives To 4, Starting 3 and Count_items 4. An inverted
    /// range such as 4..2, or a From_idx past the end, yields Count_items 0.
    /// </summary>
    private void Set_range(int base_start, int base_count, int From_idx, int To_idx)
    {
     if (From_idx < 0) From_idx = 0;
     if (To_idx > base_count - 1) To_idx = base_count - 1;
     Starting = base_start + From_idx;
     Count_items = To_idx - From_idx + 1; // +1 because the included both ends
     if (Count_items < 0) Count_items = 0;
    }
    /// <summary>
    /// Bounds are checked against Count_items only; the read then indexes the shared list at
    /// Starting + index.
    /// </summary>
    public override string get_str(int index)
    { if ((uint)index >= Count_items)
        return "";
      else
        return BaseList.Base[Starting + index];
    }
   public override void set_str(int index, string value)
   { if ((uint)index >= Count_items)
           return;
     // For a view this write is visible through the source list and through every other view
     // covering the same slot.
     BaseList.Base[Starting + index] = value;
   }
    public override int Count
   {  get{
           return Count_items;
         }
   }

  /// <summary>
  /// Scans only the window and returns a position relative to it, so a match at BaseList index
  /// Starting + 2 is reported as 2; items outside the window are never found.
  /// </summary>
  public override int IndexOf(string value)
    {
      for(int i = Starting; i < Starting + Count_items; i++)
          if (EqualityComparer<string>.Default.Equals(BaseList.Base[i], value))
            return i - Starting;
       return -1; // so not found
    }

  /// <summary>
  /// An owning array empties its own list; a view only sets its length to 0, leaving the shared
  /// list and other views unchanged.
  /// </summary>
  public override void Clear()
   { if (!Is_range)
      { BaseList.Dispose();
      }
     Count_items = 0;
   }
   /// <summary>
   /// Pool shared by all new_FixAStr calls; objects are taken from the end of its list.
   /// </summary>
   public static CacheOfArrays cache_FixAStr = new CacheOfArrays(); // cache of dismissed arrays
   /// <summary>
   /// Returns a range view over base_list, reusing the last pooled FixAStr when there is one and
   /// otherwise constructing one and recording the pool in its Temps. A reused object gets
   /// Is_range, BaseList, Starting and Count_items set afresh, while its Temps is left as it was.
   /// When List_temps is given the result is also appended to it.
   /// </summary>
   public static FixAStr new_FixAStr(List<ArrayAny> List_temps, ArrayStr base_list, int From_idx, int To_idx)
   { FixAStr ret = null;
     if (cache_FixAStr.list.Count > 0)
     { ret = (FixAStr)cache_FixAStr.list[cache_FixAStr.list.Count - 1];
       cache_FixAStr.list.RemoveAt(cache_FixAStr.list.Count - 1);
       ret.Is_range = true;
       if (base_list is FixAStr)
       { ret.BaseList = ((FixAStr)base_list).BaseList;
         ret.Set_range(((FixAStr)base_list).Starting, base_list.Count, From_idx, To_idx);
       }
       else
       { ret.BaseList = (DynAStr)base_list;
         ret.Set_range(0, base_list.Count, From_idx, To_idx);
       }
     }
     else
     { ret = new FixAStr(base_list, From_idx, To_idx);
       ret.Temps = cache_FixAStr;
     }
     if (List_temps != null)
     {   List_temps.Add(ret);
     }
    return ret;
   }
   /// <summary>
   /// Produces an owning copy of the visible items only: the new array starts empty from
   /// FixAStr(0), receives them in order, and then has Count_items set to match, since the
   /// constructor fixed it at 0.
   /// </summary>
   public override ArrayAny Clone_array()
  {
    FixAStr ret = new FixAStr(0);
    for(int i = 0; i < Count; i++)
       ret.BaseList.Add(get_str(i));
    ret.Count_items = this.Count;
    return ret;
  }
   /// <summary>
   /// Overwrites every visible item with "" and keeps the length; for a view this blanks the
   /// matching slots of the shared list.
   /// </summary>
   public void Nullify()
   { for (int i = 0; i < Count; i++) set_str(i, "");
   }
}// end of class FixAStr


 /// <summary>
 /// Byte counterpart of ArrayStr, with the same do-nothing defaults (0 for reads) plus ToBytes for
 /// copying into a plain byte array.
 /// </summary>
 public class ArrayByte : ArrayAny
 {
    public byte this[int index]
    { get { return get_byte(index); }
      set { set_byte(index, value); }
    }
    public virtual byte get_byte(int index)
    { return 0;
    }
    public virtual void set_byte(int index, byte value)
    {
    }
    public virtual void Add(byte X)
    {
    }
    public virtual void Insert(int index, byte X)
    {
    }
    public override void Clear()
    {
    }
    public override int Count
    {  get { return 0; }
    }
    public virtual int IndexOf(byte value)
    {
      return -1; // so not found
    }
    public void Dispose()
    {  Clear();
    }
    public bool Contains(byte value)
    {
       return IndexOf(value) >= 0;
    }
    public void Remove(byte value)
    { int index = IndexOf(value);
      if (index >= 0)
        Delete(index);
    }
    public void Swap(int i, int j)
    { if ((uint)i >= Count || (uint)j >= Count)
        return;
      byte value_i = get_byte(i);
      set_byte(i, get_byte(j));
      set_byte(j, value_i);
    }

    /// <summary>
    /// Copies the first min(Count_bytes, Count) items into Dest from Dest_index on, so with Count 3
    /// and Count_bytes 10 three bytes are copied; Dest itself is not range-checked, and a too-short
    /// destination raises IndexOutOfRangeException.
    /// </summary>
    public void ToBytes(byte[] Dest, int Dest_index, int Count_bytes)
    {
      for(int i = 0; i < Count_bytes && i < Count; i++)
        Dest[Dest_index + i] = get_byte(i);
    }

 }// end of class ArrayByte


 /// <summary>
 /// List&lt;byte&gt;-backed byte array with the DynAStr bounds rules, using 0 as pad and
 /// out-of-range value, and exposing the list's Capacity.
 /// </summary>
 public class DynAByte: ArrayByte
 {
     public List<byte> Base;
     public DynAByte()
    {
      Base = new List<byte>();
    }

  public override byte get_byte(int index)
  { if ((uint)index >= Count)
         return 0;
    return Base[index];
  }
    public override void set_byte(int index, byte value)
   { if ((uint)index >= Count)
           return;
     Base[index] = value;
   }

   public override void Add(byte X)
   {  Base.Add(X);
   }
    public override void Insert(int index, byte X)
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
    public override int IndexOf(byte value)
    {
      return Base.IndexOf(value);
    }
    public override void Delete(int index)
    { if ((uint)index >= Count)
       return;
     Base.RemoveAt(index);
   }


   /// <summary>
   /// The setter ignores values below the current item count, which List&lt;T&gt;.Capacity would
   /// reject with ArgumentOutOfRangeException; a larger value only reserves space and leaves Count
   /// unchanged.
   /// </summary>
   public int Capacity
   { get { return Base.Capacity; }
     set { if (value >= Base.Count) Base.Capacity = value; }
   }
   /// <summary>
   /// Same as Allocate: items beyond New_size are dropped and new ones are 0.
   /// </summary>
   public void Reallocate(int New_size)
   { Allocate(New_size);
   }

  public override ArrayAny Clone_array()
  { DynAByte ret = new DynAByte();
    for(int i = 0; i < Count; i++)
      ret.Add(this.get_byte(i));
    return ret;
  }
  public  override void Allocate(int New_size)
     {  if (Count < New_size)
           Base.Capacity = New_size;
        for(int i = Count; i < New_size; i++)
            Base.Add(0);
        for(int i = Count - 1; i >= New_size; i--)
            Base.RemoveAt(i);
     }
}// end of class DynAByte


/// <summary>
/// Byte version of FixAStr: it either owns a DynAByte or views a slice of one, with the same range,
/// pooling and clone behavior.
/// </summary>
public class FixAByte: ArrayByte
{
     public DynAByte BaseList;
     public int Starting;
     public int Count_items;
     public bool Is_range = false;
     public FixAByte(int Size)
    {
       BaseList = new DynAByte();
       BaseList.Allocate(Size);
       Count_items = BaseList.Count;
    }
     /// <summary>
     /// The bytes are copied into a new list; the passed array is not kept.
     /// </summary>
     public FixAByte(byte[] Items)
    {
       BaseList = new DynAByte();
       BaseList.Base.AddRange(Items);
       Count_items = BaseList.Count;
    }
     public FixAByte(ArrayByte Source)
    {
       BaseList = new DynAByte();
       if (Source != null)
         for(int i = 0; i < Source.Count; i++)
           BaseList.Add(Source.get_byte(i));
       Count_items = BaseList.Count;
    }
    public FixAByte(DynAByte base_list, int From_idx, int To_idx)
    {  Is_range = true;
       BaseList = base_list;
       Set_range(0, base_list.Count, From_idx, To_idx);
    }
    public FixAByte(FixAByte base_list, int From_idx, int To_idx)
    {  Is_range = true;
       BaseList = base_list.BaseList;
       Set_range(base_list.Starting, base_list.Count, From_idx, To_idx);
    }
    public FixAByte(ArrayByte base_list, int From_idx, int To_idx)
    {
       Is_range = true;
       if (base_list is FixAByte)
       { BaseList = ((FixAByte)base_list).BaseList;
         Set_range(((FixAByte)base_list).Starting, base_list.Count, From_idx, To_idx);
       }
       else
       {
        BaseList = (DynAByte)base_list;
        Set_range(0, base_list.Count, From_idx, To_idx);
       }
    }
    private void Set_range(int base_start, int base_count, int From_idx, int To_idx)
    {
     if (From_idx < 0) From_idx = 0;
     if (To_idx > base_count - 1) To_idx = base_count - 1;
     Starting = base_start + From_idx;
     Count_items = To_idx - From_idx + 1; // +1 because the included both ends
     if (Count_items < 0) Count_items = 0;
    }
    /// <summary>
    /// A read outside the window returns 0, which cannot be told apart from a stored zero.
    /// </summary>
    public override byte get_byte(int index)
    { if ((uint)index >= Count_items)
        return 0;
      else
        return BaseList.Base[Starting + index];
    }
   public override void set_byte(int index, byte value)
   { if ((uint)index >= Count_items)
           return;
     BaseList.Base[Starting + index] = value;
   }
    public override int Count
   {  get{
           return Count_items;
         }
   }

  public override int IndexOf(byte value)
    {
      for(int i = Starting; i < Starting + Count_items; i++)
          if (EqualityComparer<byte>.Default.Equals(BaseList.Base[i], value))
            return i - Starting;
       return -1; // so not found
    }

  public override void Clear()
   { if (!Is_range)
      { BaseList.Dispose();
      }
     Count_items = 0;
   }
   public static CacheOfArrays cache_FixAByte = new CacheOfArrays(); // cache of dismissed arrays
   /// <summary>
   /// Pooled factory working like new_FixAStr, but drawing from cache_FixAByte.
   /// </summary>
   public static FixAByte new_FixAByte(List<ArrayAny> List_temps, ArrayByte base_list, int From_idx, int To_idx)
   { FixAByte ret = null;
     if (cache_FixAByte.list.Count > 0)
     { ret = (FixAByte)cache_FixAByte.list[cache_FixAByte.list.Count - 1];
       cache_FixAByte.list.RemoveAt(cache_FixAByte.list.Count - 1);
       ret.Is_range = true;
       if (base_list is FixAByte)
       { ret.BaseList = ((FixAByte)base_list).BaseList;
         ret.Set_range(((FixAByte)base_list).Starting, base_list.Count, From_idx, To_idx);
       }
       else
       { ret.BaseList = (DynAByte)base_list;
         ret.Set_range(0, base_list.Count, From_idx, To_idx);
       }
     }
     else
     { ret = new FixAByte(base_list, From_idx, To_idx);
       ret.Temps = cache_FixAByte;
     }
     if (List_temps != null)
     {   List_temps.Add(ret);
     }
    return ret;
   }
   public override ArrayAny Clone_array()
  {
    FixAByte ret = new FixAByte(0);
    for(int i = 0; i < Count; i++)
       ret.BaseList.Add(get_byte(i));
    ret.Count_items = this.Count;
    return ret;
  }
   /// <summary>
   /// Zeroes the visible bytes in place.
   /// </summary>
   public void Nullify()
   { for (int i = 0; i < Count; i++) set_byte(i, 0);
   }
}// end of class FixAByte


 /// <summary>
 /// Boolean counterpart of ArrayStr; reads default to false.
 /// </summary>
 public class ArrayBool : ArrayAny
 {
    public bool this[int index]
    { get { return get_bool(index); }
      set { set_bool(index, value); }
    }
    public virtual bool get_bool(int index)
    { return false;
    }
    public virtual void set_bool(int index, bool value)
    {
    }
    public virtual void Add(bool X)
    {
    }
    public virtual void Insert(int index, bool X)
    {
    }
    public override void Clear()
    {
    }
    public override int Count
    {  get { return 0; }
    }
    public virtual int IndexOf(bool value)
    {
      return -1; // so not found
    }
    public void Dispose()
    {  Clear();
    }
    public bool Contains(bool value)
    {
       return IndexOf(value) >= 0;
    }
    public void Remove(bool value)
    { int index = IndexOf(value);
      if (index >= 0)
        Delete(index);
    }
    public void Swap(int i, int j)
    { if ((uint)i >= Count || (uint)j >= Count)
        return;
      bool value_i = get_bool(i);
      set_bool(i, get_bool(j));
      set_bool(j, value_i);
    }

 }// end of class ArrayBool


 /// <summary>
 /// List&lt;bool&gt;-backed boolean array following the DynAStr rules and padding with false.
 /// </summary>
 public class DynABool: ArrayBool
 {
     public List<bool> Base;
     public DynABool()
    {
      Base = new List<bool>();
    }

  public override bool get_bool(int index)
  { if ((uint)index >= Count)
         return false;
    return Base[index];
  }
    public override void set_bool(int index, bool value)
   { if ((uint)index >= Count)
           return;
     Base[index] = value;
   }

   public override void Add(bool X)
   {  Base.Add(X);
   }
    public override void Insert(int index, bool X)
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
    public override int IndexOf(bool value)
    {
      return Base.IndexOf(value);
    }
    public override void Delete(int index)
    { if ((uint)index >= Count)
       return;
     Base.RemoveAt(index);
   }


  public override ArrayAny Clone_array()
  { DynABool ret = new DynABool();
    for(int i = 0; i < Count; i++)
      ret.Add(this.get_bool(i));
    return ret;
  }
  public  override void Allocate(int New_size)
     {  if (Count < New_size)
           Base.Capacity = New_size;
        for(int i = Count; i < New_size; i++)
            Base.Add(false);
        for(int i = Count - 1; i >= New_size; i--)
            Base.RemoveAt(i);
     }
}// end of class DynABool


/// <summary>
/// Boolean version of FixAStr with the owned and view modes but no pooled factory.
/// </summary>
public class FixABool: ArrayBool
{
     public DynABool BaseList;
     public int Starting;
     public int Count_items;
     public bool Is_range = false;
     public FixABool(int Size)
    {
       BaseList = new DynABool();
       BaseList.Allocate(Size);
       Count_items = BaseList.Count;
    }
     public FixABool(bool[] Items)
    {
       BaseList = new DynABool();
       BaseList.Base.AddRange(Items);
       Count_items = BaseList.Count;
    }
     public FixABool(ArrayBool Source)
    {
       BaseList = new DynABool();
       if (Source != null)
         for(int i = 0; i < Source.Count; i++)
           BaseList.Add(Source.get_bool(i));
       Count_items = BaseList.Count;
    }
    public FixABool(DynABool base_list, int From_idx, int To_idx)
    {  Is_range = true;
       BaseList = base_list;
       Set_range(0, base_list.Count, From_idx, To_idx);
    }
    public FixABool(FixABool base_list, int From_idx, int To_idx)
    {  Is_range = true;
       BaseList = base_list.BaseList;
       Set_range(base_list.Starting, base_list.Count, From_idx, To_idx);
    }
    public FixABool(ArrayBool base_list, int From_idx, int To_idx)
    {
       Is_range = true;
       if (base_list is FixABool)
       { BaseList = ((FixABool)base_list).BaseList;
         Set_range(((FixABool)base_list).Starting, base_list.Count, From_idx, To_idx);
       }
       else
       {
        BaseList = (DynABool)base_list;
        Set_range(0, base_list.Count, From_idx, To_idx);
       }
    }
    private void Set_range(int base_start, int base_count, int From_idx, int To_idx)
    {
     if (From_idx < 0) From_idx = 0;
     if (To_idx > base_count - 1) To_idx = base_count - 1;
     Starting = base_start + From_idx;
     Count_items = To_idx - From_idx + 1; // +1 because the included both ends
     if (Count_items < 0) Count_items = 0;
    }
    /// <summary>
    /// A read outside the window returns false, the same as a stored false.
    /// </summary>
    public override bool get_bool(int index)
    { if ((uint)index >= Count_items)
        return false;
      else
        return BaseList.Base[Starting + index];
    }
   public override void set_bool(int index, bool value)
   { if ((uint)index >= Count_items)
           return;
     BaseList.Base[Starting + index] = value;
   }
    public override int Count
   {  get{
           return Count_items;
         }
   }

  public override int IndexOf(bool value)
    {
      for(int i = Starting; i < Starting + Count_items; i++)
          if (EqualityComparer<bool>.Default.Equals(BaseList.Base[i], value))
            return i - Starting;
       return -1; // so not found
    }

  public override void Clear()
   { if (!Is_range)
      { BaseList.Dispose();
      }
     Count_items = 0;
   }
   public override ArrayAny Clone_array()
  {
    FixABool ret = new FixABool(0);
    for(int i = 0; i < Count; i++)
       ret.BaseList.Add(get_bool(i));
    ret.Count_items = this.Count;
    return ret;
  }
   public void Nullify()
   { for (int i = 0; i < Count; i++) set_bool(i, false);
   }
}// end of class FixABool


 /// <summary>
 /// Double counterpart of ArrayStr; reads default to 0.0.
 /// </summary>
 public class ArrayReal : ArrayAny
 {
    public double this[int index]
    { get { return get_real(index); }
      set { set_real(index, value); }
    }
    public virtual double get_real(int index)
    { return 0.0;
    }
    public virtual void set_real(int index, double value)
    {
    }
    public virtual void Add(double X)
    {
    }
    public virtual void Insert(int index, double X)
    {
    }
    public override void Clear()
    {
    }
    public override int Count
    {  get { return 0; }
    }
    public virtual int IndexOf(double value)
    {
      return -1; // so not found
    }
    public void Dispose()
    {  Clear();
    }
    public bool Contains(double value)
    {
       return IndexOf(value) >= 0;
    }
    public void Remove(double value)
    { int index = IndexOf(value);
      if (index >= 0)
        Delete(index);
    }
    public void Swap(int i, int j)
    { if ((uint)i >= Count || (uint)j >= Count)
        return;
      double value_i = get_real(i);
      set_real(i, get_real(j));
      set_real(j, value_i);
    }

 }// end of class ArrayReal


 /// <summary>
 /// List&lt;double&gt;-backed array following the DynAStr rules and padding with 0.0.
 /// </summary>
 public class DynAReal: ArrayReal
 {
     public List<double> Base;
     public DynAReal()
    {
      Base = new List<double>();
    }

  public override double get_real(int index)
  { if ((uint)index >= Count)
         return 0.0;
    return Base[index];
  }
    public override void set_real(int index, double value)
   { if ((uint)index >= Count)
           return;
     Base[index] = value;
   }

   public override void Add(double X)
   {  Base.Add(X);
   }
    public override void Insert(int index, double X)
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
    /// List&lt;double&gt;.IndexOf compares with double.Equals, so a NaN argument finds a stored NaN
    /// and 0.0 finds -0.0.
    /// </summary>
    public override int IndexOf(double value)
    {
      return Base.IndexOf(value);
    }
    public override void Delete(int index)
    { if ((uint)index >= Count)
       return;
     Base.RemoveAt(index);
   }


  public override ArrayAny Clone_array()
  { DynAReal ret = new DynAReal();
    for(int i = 0; i < Count; i++)
      ret.Add(this.get_real(i));
    return ret;
  }
  public  override void Allocate(int New_size)
     {  if (Count < New_size)
           Base.Capacity = New_size;
        for(int i = Count; i < New_size; i++)
            Base.Add(0.0);
        for(int i = Count - 1; i >= New_size; i--)
            Base.RemoveAt(i);
     }
}// end of class DynAReal


/// <summary>
/// Double version of FixAStr with the owned and view modes and no pooled factory.
/// </summary>
public class FixAReal: ArrayReal
{
     public DynAReal BaseList;
     public int Starting;
     public int Count_items;
     public bool Is_range = false;
     public FixAReal(int Size)
    {
       BaseList = new DynAReal();
       BaseList.Allocate(Size);
       Count_items = BaseList.Count;
    }
     public FixAReal(double[] Items)
    {
       BaseList = new DynAReal();
       BaseList.Base.AddRange(Items);
       Count_items = BaseList.Count;
    }
     public FixAReal(ArrayReal Source)
    {
       BaseList = new DynAReal();
       if (Source != null)
         for(int i = 0; i < Source.Count; i++)
           BaseList.Add(Source.get_real(i));
       Count_items = BaseList.Count;
    }
    public FixAReal(DynAReal base_list, int From_idx, int To_idx)
    {  Is_range = true;
       BaseList = base_list;
       Set_range(0, base_list.Count, From_idx, To_idx);
    }
    public FixAReal(FixAReal base_list, int From_idx, int To_idx)
    {  Is_range = true;
       BaseList = base_list.BaseList;
       Set_range(base_list.Starting, base_list.Count, From_idx, To_idx);
    }
    public FixAReal(ArrayReal base_list, int From_idx, int To_idx)
    {
       Is_range = true;
       if (base_list is FixAReal)
       { BaseList = ((FixAReal)base_list).BaseList;
         Set_range(((FixAReal)base_list).Starting, base_list.Count, From_idx, To_idx);
       }
       else
       {
        BaseList = (DynAReal)base_list;
        Set_range(0, base_list.Count, From_idx, To_idx);
       }
    }
    private void Set_range(int base_start, int base_count, int From_idx, int To_idx)
    {
     if (From_idx < 0) From_idx = 0;
     if (To_idx > base_count - 1) To_idx = base_count - 1;
     Starting = base_start + From_idx;
     Count_items = To_idx - From_idx + 1; // +1 because the included both ends
     if (Count_items < 0) Count_items = 0;
    }
    public override double get_real(int index)
    { if ((uint)index >= Count_items)
        return 0.0;
      else
        return BaseList.Base[Starting + index];
    }
   public override void set_real(int index, double value)
   { if ((uint)index >= Count_items)
           return;
     BaseList.Base[Starting + index] = value;
   }
    public override int Count
   {  get{
           return Count_items;
         }
   }

  /// <summary>
  /// Matching is exact equality through EqualityComparer&lt;double&gt;.Default, so values that
  /// differ only by rounding are not found.
  /// </summary>
  public override int IndexOf(double value)
    {
      for(int i = Starting; i < Starting + Count_items; i++)
          if (EqualityComparer<double>.Default.Equals(BaseList.Base[i], value))
            return i - Starting;
       return -1; // so not found
    }

  public override void Clear()
   { if (!Is_range)
      { BaseList.Dispose();
      }
     Count_items = 0;
   }
   public override ArrayAny Clone_array()
  {
    FixAReal ret = new FixAReal(0);
    for(int i = 0; i < Count; i++)
       ret.BaseList.Add(get_real(i));
    ret.Count_items = this.Count;
    return ret;
  }
   /// <summary>
   /// Sets the visible items to 0.0 in place.
   /// </summary>
   public void Nullify()
   { for (int i = 0; i < Count; i++) set_real(i, 0);
   }
}// end of class FixAReal


/// <summary>
/// Integer version of the Fix pattern over DynAInt and ArrayInt; besides the owned and view modes
/// it overrides Swap.
/// </summary>
public class FixAInt: ArrayInt
{
     public DynAInt BaseList;
     public int Starting;
     public int Count_items;
     public bool Is_range = false;
     public FixAInt(int Size)
    {
       BaseList = new DynAInt();
       BaseList.Allocate(Size);
       Count_items = BaseList.Count;
    }
     public FixAInt(int[] Items)
    {
       BaseList = new DynAInt();
       BaseList.Base.AddRange(Items);
       Count_items = BaseList.Count;
    }
     public FixAInt(ArrayInt Source)
    {
       BaseList = new DynAInt();
       if (Source != null)
         for(int i = 0; i < Source.Count; i++)
           BaseList.Add(Source.get_int(i));
       Count_items = BaseList.Count;
    }
    public FixAInt(DynAInt base_list, int From_idx, int To_idx)
    {  Is_range = true;
       BaseList = base_list;
       Set_range(0, base_list.Count, From_idx, To_idx);
    }
    public FixAInt(FixAInt base_list, int From_idx, int To_idx)
    {  Is_range = true;
       BaseList = base_list.BaseList;
       Set_range(base_list.Starting, base_list.Count, From_idx, To_idx);
    }
    public FixAInt(ArrayInt base_list, int From_idx, int To_idx)
    {
       Is_range = true;
       if (base_list is FixAInt)
       { BaseList = ((FixAInt)base_list).BaseList;
         Set_range(((FixAInt)base_list).Starting, base_list.Count, From_idx, To_idx);
       }
       else
       {
        BaseList = (DynAInt)base_list;
        Set_range(0, base_list.Count, From_idx, To_idx);
       }
    }
    private void Set_range(int base_start, int base_count, int From_idx, int To_idx)
    {
     if (From_idx < 0) From_idx = 0;
     if (To_idx > base_count - 1) To_idx = base_count - 1;
     Starting = base_start + From_idx;
     Count_items = To_idx - From_idx + 1; // +1 because the included both ends
     if (Count_items < 0) Count_items = 0;
    }
    public override int get_int(int index)
    { if ((uint)index >= Count_items)
        return 0;
      else
        return BaseList.Base[Starting + index];
    }
   public override void set_int(int index, int value)
   { if ((uint)index >= Count_items)
           return;
     BaseList.Base[Starting + index] = value;
   }
    public override int Count
   {  get{
           return Count_items;
         }
   }

  public override int IndexOf(int value)
    {
      for(int i = Starting; i < Starting + Count_items; i++)
          if (EqualityComparer<int>.Default.Equals(BaseList.Base[i], value))
            return i - Starting;
       return -1; // so not found
    }
  /// <summary>
  /// Goes through get_int/set_int, so for a view the exchange happens in the shared list at
  /// Starting + i and Starting + j.
  /// </summary>
  public override void Swap(int i, int j)
   { if ((uint)i >= Count || (uint)j >= Count)
      return;
     int value_i = get_int(i);
     set_int(i, get_int(j));
     set_int(j, value_i);
   }

  public override void Clear()
   { if (!Is_range)
      { BaseList.Dispose();
      }
     Count_items = 0;
   }
   /// <summary>
   /// Copies only the visible window into a new owning array.
   /// </summary>
   public override ArrayAny Clone_array()
  {
    FixAInt ret = new FixAInt(0);
    for(int i = 0; i < Count; i++)
       ret.BaseList.Add(get_int(i));
    ret.Count_items = this.Count;
    return ret;
  }
   public void Nullify()
   { for (int i = 0; i < Count; i++) set_int(i, 0);
   }
}// end of class FixAInt


 /// <summary>
 /// Exception that keeps its message a second time in Stop_message, readable without going through
 /// Exception.Message.
 /// </summary>
 public class Stop : Exception
 {
   public string Stop_message;
   public Stop(string message): base(message)
   { Stop_message = message;
   }
 }

 /// <summary>
 /// Takes no arguments; its message is always "Too deep recursion".
 /// </summary>
 public class TooDeepRecursionException : Exception
 {
   public TooDeepRecursionException(): base("Too deep recursion")
   {
   }
 }
}// end of namespace AL4
