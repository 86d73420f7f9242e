/*
 * Main sets up the runtime, then the commands, then runs the interactive loop; the static buffers
 * hold command texts and key codes between them.
 */
#pragma warning disable 1591

namespace CommandLine
{
  public partial class CommandLineApp
  {
    public static CommandBuffer command;
    public static KeyCodeBuffer symbolkey;

    public static void Main()
    {
      InitializeRuntime();
      InitializeCommands();
      RunCommandLine();
    }
  }
  public sealed partial class CommandBuffer
  {
    public string[] NullBasedArray;
  }
  public sealed partial class KeyCodeBuffer
  {
    public int[] NullBasedArray;
  }
}
