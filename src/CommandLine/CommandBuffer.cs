/*
 * Holds exactly five strings, all starting as "", with a 1-based indexer over the zero-based
 * array, a Clone that copies all five, enumeration in array order and slot-by-slot equality.
 */
#pragma warning disable 1591

namespace CommandLine
{
  public sealed partial class CommandBuffer : System.Collections.Generic.IEnumerable<string>, System.Collections.IEnumerable
  {
    public CommandBuffer()
    {
      this.NullBasedArray = new string[5];
      for (int i = 0; i < 5; i++) this.NullBasedArray[i] = "";
    }

    public CommandBuffer Clone()
    {
      CommandBuffer a = new CommandBuffer();
      System.Array.Copy(NullBasedArray, a.NullBasedArray, 5);
      return a;
    }

    [System.Runtime.CompilerServices.IndexerName("index")]
    internal string this[int param]
    {
      // Index 1 reads slot 0, and 0 or 6 throw IndexOutOfRangeException.
      get=> NullBasedArray[param - 1];
      set=>NullBasedArray[param - 1] = value;
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => NullBasedArray.GetEnumerator();

    public System.Collections.Generic.IEnumerator<string> GetEnumerator() => ((System.Collections.Generic.IEnumerable<string>)NullBasedArray).GetEnumerator();

    /// <summary>
    /// Compares strings by value, slot by slot, and dereferences both operands, so callers test for
    /// null with a cast to object.
    /// </summary>
    public static bool operator ==(CommandBuffer a, CommandBuffer b)
    {
      for (int i = 0; i < 5; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i]) return false;
      return true;
    }
    public static bool operator !=(CommandBuffer a, CommandBuffer b)
    {
      for (int i = 0; i < 5; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i]) return true;
      return false;
    }
  }
}
