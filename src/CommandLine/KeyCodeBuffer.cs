/*
 * Stores 1000 int key codes, all 0 at construction, with a 1-based indexer, a Clone that copies
 * every slot, enumeration of all 1000 slots in order and slot-by-slot equality.
 */
#pragma warning disable 1591

namespace CommandLine
{
  public sealed partial class KeyCodeBuffer : System.Collections.Generic.IEnumerable<int>, System.Collections.IEnumerable
  {
    public KeyCodeBuffer()
    {
      this.NullBasedArray = new int[1000];
    }

    public KeyCodeBuffer Clone()
    {
      KeyCodeBuffer a = new KeyCodeBuffer();
      System.Array.Copy(NullBasedArray, a.NullBasedArray, 1000);
      return a;
    }

    [System.Runtime.CompilerServices.IndexerName("index")]
    internal int this[int param]
    {
      // Index 1 reads slot 0, so valid indexes run 1..1000.
      get=> NullBasedArray[param - 1];
      set=>NullBasedArray[param - 1] = value;
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => NullBasedArray.GetEnumerator();

    public System.Collections.Generic.IEnumerator<int> GetEnumerator() => ((System.Collections.Generic.IEnumerable<int>)NullBasedArray).GetEnumerator();

    /// <summary>
    /// Dereferences both operands and compares all 1000 slots, so codes left past the typed text
    /// still count toward equality.
    /// </summary>
    public static bool operator ==(KeyCodeBuffer a, KeyCodeBuffer b)
    {
      for (int i = 0; i < 1000; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i]) return false;
      return true;
    }
    public static bool operator !=(KeyCodeBuffer a, KeyCodeBuffer b)
    {
      for (int i = 0; i < 1000; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i]) return true;
      return false;
    }
  }
}
