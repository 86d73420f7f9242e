/*
 * Most tests start the built program under mono in a pseudo-terminal and check its output and exit
 * code, while the rest call the buffer types and command setup in-process. Terminal waits must
 * follow output order, since each search starts past the previous match.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using Xunit;

#pragma warning disable 1591

namespace CommandLine.Tests
{
  /// <summary>
  /// The built program, started as a user starts it, under a terminal that script makes.
  /// </summary>
  public sealed class Terminal : IDisposable
  {
    readonly Process process;
    readonly StringBuilder output = new StringBuilder();
    int seen;

    public Terminal()
    {
      // script gives the program a real terminal: -q hides its banner, -e passes on the child's
      // exit code, and /dev/null discards the typescript. stty -icrnl keeps Enter as 13 rather
      // than 10.
      var info = new ProcessStartInfo("script", "-qec \"stty -icrnl cols 80 rows 25; mono '" + typeof(CommandLineApp).Assembly.Location + "'\" /dev/null")
      {
        UseShellExecute = false,
        RedirectStandardInput = true,
        RedirectStandardOutput = true,
        StandardOutputEncoding = Encoding.UTF8
      };
      // A UTF-8 locale, so the Cyrillic title can be decoded as UTF-8.
      info.EnvironmentVariables["LANG"] = "C.UTF-8";
      info.EnvironmentVariables["TERM"] = "xterm";
      process = Process.Start(info);
      // Reads output on a background thread so the pipe never fills and stalls the program; every
      // access to output locks it.
      new Thread(() =>
      {
        var buffer = new char[4096];
        int count;
        while ((count = process.StandardOutput.Read(buffer, 0, buffer.Length)) > 0)
          lock (output) output.Append(buffer, 0, count);
      }) { IsBackground = true }.Start();
    }

    public void Type(string keys)
    {
      byte[] bytes = Encoding.UTF8.GetBytes(keys);
      // Raw bytes reach the terminal unchanged, escape and control characters included, and the
      // flush sends them at once.
      process.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
      process.StandardInput.BaseStream.Flush();
    }

    /// <summary>
    /// Waits until the text is shown after what the last wait saw.
    /// </summary>
    public void WaitFor(string text)
    {
      // Polls every 50 ms for up to 20 seconds; a match moves seen past it, so a repeated text
      // must appear again later.
      for (DateTime deadline = DateTime.Now.AddSeconds(20); DateTime.Now < deadline; Thread.Sleep(50))
        lock (output)
        {
          int at = output.ToString().IndexOf(text, seen, StringComparison.Ordinal);
          if (at >= 0)
          {
            seen = at + text.Length;
            return;
          }
        }
      // The message shows only output after the last match.
      lock (output) throw new Xunit.Sdk.XunitException("Not shown: " + text + "\nShown:\n" + output.ToString(seen, output.Length - seen));
    }

    public int ExitCode()
    {
      // Fails the test if the program has not ended within 20 seconds.
      Assert.True(process.WaitForExit(20000), "The program did not end.");
      return process.ExitCode;
    }

    public void Dispose()
    {
      if (!process.HasExited) process.Kill();
    }
  }

  public class CommandLineTests
  {
    [Fact]
    public void TypedKeysAreEchoedPrintedAsCodesOnEnterAndHashEnds()
    {
      using (var terminal = new Terminal())
      {
        terminal.WaitFor("Командная строка");
        terminal.Type("ab\r");
        // Codes print after Enter: a, b and Enter give 97, 98 and 13, then zeros follow.
        terminal.WaitFor("[97,98,13,0,");
        terminal.Type("c\r");
        terminal.WaitFor("[99,13,0,");
        // Left and End (the terminal's application-mode sequences) add no key and don't end.
        terminal.Type("d\x1bOD\x1bOFe\r");
        // d and e give 100 and 101; neither sequence adds a code.
        terminal.WaitFor("[100,101,13,0,");
        terminal.Type("#");
        Assert.Equal(0, terminal.ExitCode());
      }
    }

    [Fact]
    public void HelpShowsTheFiveCommandsAndEscEnds()
    {
      using (var terminal = new Terminal())
      {
        terminal.WaitFor("Командная строка");
        terminal.Type("help\r");
        // The terminal ends each line with CR LF, and each text must follow the previous one.
        foreach (string commandText in new[] { " add", "paste ", "delete", " 4. Graph", " 5. Exit" }) terminal.WaitFor(commandText + "\r\n");
        // A lone Escape ends the program with code 0.
        terminal.Type("\x1b");
        Assert.Equal(0, terminal.ExitCode());
      }
    }

    [Fact]
    public void BackspaceTakesBackOneKey()
    {
      using (var terminal = new Terminal())
      {
        terminal.WaitFor("Командная строка");
        // 0x7f is Backspace: c is dropped and x (120) takes its place.
        terminal.Type("abc\x7fx\r");
        terminal.WaitFor("[97,98,120,13,");
        terminal.Type("#");
        Assert.Equal(0, terminal.ExitCode());
      }
    }

    [Fact]
    public void CommandBufferCloneIsEqualAndIndependent()
    {
      var source = new CommandBuffer();
      source.NullBasedArray[3] = " 4. Graph";
      CommandBuffer clone = source.Clone();
      // == compares contents rather than references, and comparing with null throws instead of
      // returning false.
      Assert.True(clone == source);
      clone.NullBasedArray[3] = "changed";
      Assert.True(clone != source);
      Assert.Equal(" 4. Graph", source.NullBasedArray[3]);
      Assert.Throws<NullReferenceException>(() => source == null);
    }

    [Fact]
    public void KeyCodeBufferCloneIsEqualAndIndependent()
    {
      var source = new KeyCodeBuffer();
      // Index 999 is valid, so the key buffer holds at least 1000 codes.
      source.NullBasedArray[999] = 13;
      KeyCodeBuffer clone = source.Clone();
      Assert.True(clone == source);
      clone.NullBasedArray[999] = 0;
      Assert.True(clone != source);
      Assert.Equal(13, source.NullBasedArray[999]);
      Assert.Throws<NullReferenceException>(() => null != source);
    }

    [Fact]
    public void InitializeCommandsWritesTheFiveCommandsAgainAndKeepsTheKeyCodes()
    {
      // Runs in-process on the shared static fields, which the first call sets up.
      CommandLineApp.InitializeCommands();
      KeyCodeBuffer keys = CommandLineApp.symbolkey;
      CommandLineApp.command.NullBasedArray[2] = "changed";
      CommandLineApp.InitializeCommands();
      // Repeated setup rewrites the command texts but keeps the same key buffer object.
      Assert.Same(keys, CommandLineApp.symbolkey);
      Assert.Equal(new[] { " add", "paste ", "delete", " 4. Graph", " 5. Exit" }, CommandLineApp.command);
    }
  }
}
