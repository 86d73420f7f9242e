// The parts of the PABCExtensions runtime unit that this program calls.
#pragma warning disable 1591

namespace PABCExtensions
{
  public class PABCExtensions { }
}
namespace PABCExtensions_implementation______
{
  public class PABCExtensions_implementation______
  {
    // Nothing to set up for this program.
    public static void __InitModule() { }
  }
}
