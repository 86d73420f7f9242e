/*
 * Runs an interactive command prompt on the console. InitializeRuntime starts the runtime modules
 * once, and InitializeCommands fills the five command strings and creates the key buffer;
 * RunCommandLine reads both buffers, so it needs these first. RunCommandLine gathers key codes in
 * symbolkey until a terminating key, redrawing the text after each key, then rebuilds the typed
 * line and lists the commands if it reads "help".
 */
using System;

#pragma warning disable 1591

namespace CommandLine
{
  [CommandLineAttribute]
  public partial class CommandLineApp
  {
    public static char Key;
    public static string line;
    /// <summary>
    /// The one counter shared by every print and rebuild loop in RunCommandLine.
    /// </summary>
    public static int Index;
    /// <summary>
    /// The 1-based slot for the next key code, one more than the codes shown, so stored codes sit
    /// at array indexes 0..InputLength-2.
    /// </summary>
    public static int InputLength;
    public static int KeyCode;
    public static object[] ReservedArray1;
    public static object[] ReservedArray2;
    public static object[] ReservedArray3;
    public static object[] ReservedArray4;
    public static object[] ReservedArray5;
    public static object[] ReservedArray6;
    public static object[] ReservedArray7;
    public static object[] ReservedArray8;
    public static object[] ReservedArray9;
    public static bool Initialized;

    public static void RunCommandLine()
    {
      do
      {
        InputLength = 1;
        // Each command starts on an empty buffer, so its printout holds no codes of the one before.
        Array.Clear(symbolkey.NullBasedArray, 0, symbolkey.NullBasedArray.Length);
        do
        {
          // With x of 0, GotoXY leaves the cursor where it is, so these lines print wherever the
          // cursor stands after the last clear.
          CRT.CRT.GotoXY(0, 250);
          PABCSystem.PABCSystem.Writeln("Командная строка ");
          CRT.CRT.GotoXY(0, 30);
          PABCSystem.PABCSystem.Writeln("Для вывода команд введите \"help\"");
          CRT.CRT.GotoXY(0, 35);
          PABCSystem.PABCSystem.Writeln("Для выхода нажмите \"ESC\"");
          CRT.CRT.GotoXY(0, 40);
          PABCSystem.PABCSystem.Writeln("Для продолжения нажмите \"Enter или для выхода через \"Shift\" нажмите 3");
          CRT.CRT.GotoXY(0, 45);
          for (Index = 1; Index <= InputLength - 1; Index++) PABCSystem.PABCSystem.Write(PABCSystem.PABCSystem.Chr((ushort)symbolkey.NullBasedArray[Index - 1]));
          Key = CRT.CRT.ReadKey();
          // An extended key's own code follows its '\0' and is read here: Backspace's (a terminal
          // may send Backspace so) stays Backspace, any other leaves the '\0' that is dropped below.
          if (Key == (char)0 && CRT.CRT.ReadKey() == (char)8) Key = (char)8;
          // InputLength is at least 1 here, so every Backspace takes this branch, and lowering
          // InputLength, e.g. 3 to 2, hides the last code while its value stays in the array until
          // the next key overwrites it.
          if (Key == (char)8 && InputLength >= 0)
          {
            symbolkey.NullBasedArray[InputLength - 1] = 0;
            InputLength -= 1;
            CRT.CRT.GotoXY(0, 45);
            for (Index = 1; Index <= InputLength - 1; Index++) PABCSystem.PABCSystem.Write(PABCSystem.PABCSystem.Chr((ushort)symbolkey.NullBasedArray[Index - 1]));
          }
          else
          {
            KeyCode = PABCSystem.PABCSystem.Ord(Key);
            // The buffer has 1000 slots, so one command holds at most 1000 codes, Enter included.
            symbolkey.NullBasedArray[InputLength - 1] = KeyCode;
            InputLength += 1;
            if (InputLength > 0)
            {
              CRT.CRT.GotoXY(0, 45);
              for (Index = 1; Index <= InputLength - 1; Index++) PABCSystem.PABCSystem.Write(PABCSystem.PABCSystem.Chr((ushort)symbolkey.NullBasedArray[Index - 1]));
            }
            else
            {
              CRT.CRT.GotoXY(0, 45);
              PABCSystem.PABCSystem.Writeln("  ");
            }
          }
          // A 0 code just stored (the first half of an extended key) is cleared along with the
          // slot after it, and InputLength steps back by one to that 0's slot, e.g. 3 to 2.
          if (InputLength >= 2)
            if (symbolkey.NullBasedArray[InputLength - 2] == 0)
            {
              symbolkey.NullBasedArray[InputLength - 1] = 0;
              symbolkey.NullBasedArray[InputLength - 2] = 0;
              InputLength -= 1;
            }
          // Restores the minimum of 1 after a Backspace on an empty line took InputLength to 0.
          if (InputLength <= 0) InputLength = 1;
          CRT.CRT.ClrScr();
        }
        while (!((Key == '\r') || (Key == '#') || (Key == 0x2116) || (Key == (char)27)));
        PABCSystem.PABCSystem.Writeln(symbolkey);
        // The typed text is the codes before the Enter's own code, in slot InputLength-1.
        line = "";
        // E.g. "help" then Enter stores h,e,l,p,13 at indexes 0..4 with InputLength 6, so Index
        // runs 1..4.
        for (Index = 1; Index <= InputLength - 2; Index++) line += PABCSystem.PABCSystem.Chr((ushort)symbolkey.NullBasedArray[Index - 1]);
        if (line == "help")
          foreach (string commandText in command) PABCSystem.PABCSystem.Writeln(commandText);
      }
      while (!((Key == '#') || (Key == 0x2116) || (Key == (char)27)));
    }
    public static void InitializeRuntime()
    {
      // The flag lets the locale entries and module inits run once however often this is called.
      if (!Initialized)
      {
        Initialized = true;
        PABCSystem.PABCSystem.IsConsoleApplication = true;
        PABCSystem.PABCSystem.__CONFIG__.Add("locale", "ru");
        PABCSystem.PABCSystem.__CONFIG__.Add("full_locale", "ru-RU");
        PABCSystem_implementation______.PABCSystem_implementation______.__InitModule();
        PABCExtensions_implementation______.PABCExtensions_implementation______.__InitModule();
        __RunMode_implementation______.__RunMode_implementation______.__InitModule();
        // CRT starts last, after the system modules whose output and Halt its setup uses.
        CRT_implementation______.CRT_implementation______.Init();
      }
    }
    public static void InitializeCommands()
    {
      // The casts compare references, since the overloaded == would dereference a null operand,
      // and an existing buffer is reused with its slots overwritten.
      if ((object)command == null) command = new CommandBuffer();
      command.NullBasedArray[0] = " add";
      command.NullBasedArray[1] = "paste ";
      command.NullBasedArray[2] = "delete";
      command.NullBasedArray[3] = " 4. Graph";
      command.NullBasedArray[4] = " 5. Exit";
      if ((object)symbolkey == null) symbolkey = new KeyCodeBuffer();
      line = "";
    }
  }
  public class CommandLineAttribute : Attribute { }
}
