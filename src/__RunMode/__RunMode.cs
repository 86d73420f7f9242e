// The parts of the __RunMode runtime unit that this program calls.
#pragma warning disable 1591

namespace __RunMode
{
  public class __RunMode { }
}
namespace __RunMode_implementation______
{
  public class __RunMode_implementation______
  {
    // Nothing to set up for this program.
    public static void __InitModule() { }
  }
}
