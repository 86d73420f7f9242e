/*
 * Declares the console I/O contract: peek and read_symbol for single characters, ref-parameter
 * read overloads for each primitive type and string, readln, and write or writeln for objects and
 * raw pointers.
 */
#pragma warning disable 1591
namespace PABCSystem
{
  public interface IOSystem
  {
    int peek();
    char read_symbol();
    void read(ref int x);
    void read(ref double x);
    void read(ref char x);
    void read(ref string x);
    void read(ref byte x);
    void read(ref sbyte x);
    void read(ref short x);
    void read(ref ushort x);
    void read(ref uint x);
    void read(ref long x);
    void read(ref ulong x);
    void read(ref float x);
    void read(ref bool x);
    void readln();
    void write(object obj);
    unsafe void write(void* p);
    void writeln();
  }
}
