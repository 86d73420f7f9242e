/*
 * Wraps the console for Pascal-style programs: GotoXY moves the cursor with 1-based coordinates,
 * ReadKey reads keys without echo and ClrScr clears the screen. ReadKey shares nextkey with the
 * implementation class, and a key with no character comes back through it over two calls.
 * __InitModule, reached through Init, halts the program when the executing assembly holds the
 * redirect type.
 */
using System;
using System.IO.Compression;
using System.Reflection;
using System.Numerics;
using PABCSystem;
using PABCExtensions;

#pragma warning disable 1591

namespace CRT
{
  [UnitAttribute]
  public class CRT
  {
    public static void GotoXY(int x, int y)
    {
      // Coordinates outside 1..WindowWidth and 1..WindowHeight, 0 included, are ignored with no
      // move, and (1,1) maps to the console's (0,0).
      if (x <= Console.WindowWidth && y <= Console.WindowHeight && x > 0 && y > 0) Console.SetCursorPosition(x - 1, y - 1);
    }

    public static char ReadKey()
    {
      if (CRT_implementation______.CRT_implementation______.nextkey != PABCSystem.PABCSystem.Chr(0))
      {
        char pendingKey = CRT_implementation______.CRT_implementation______.nextkey;
        CRT_implementation______.CRT_implementation______.nextkey = '\x00';
        return pendingKey;
      }
      ConsoleKeyInfo cki = Console.ReadKey(true);
      // A key with no character, such as an arrow, returns '\0' now and queues its ConsoleKey
      // value as a char for the next call.
      if (cki.KeyChar == 0) CRT_implementation______.CRT_implementation______.nextkey = Convert.ToChar(cki.Key);
      return cki.KeyChar;
    }
    public static void ClrScr()
    {
      Console.Clear();
    }
  }
  public class UnitAttribute : Attribute { }
}
namespace CRT_implementation______
{
  [RuntimeModuleAttribute]
  public class CRT_implementation______
  {
    public static char nextkey;
    public static string BlankString = "";

    public static void Init()
    {
      __InitModule();
    }

    public static void __InitModule()
    {
      if (!RedirectIOUnitUsed())
      {
        Console.CursorSize = 15;
        // One column short of the buffer width, e.g. 79 spaces for an 80-column buffer.
        BlankString = new string(' ',Console.BufferWidth - 1);
      }
      else
      {
        Console.WriteLine("Программу с подключенным модулем CRT нельзя запускать по F9.");
        Console.WriteLine("Запустите программу, используя Shift-F9");
        PABCSystem.PABCSystem.Halt();
      }
    }
    public static bool RedirectIOUnitUsed()
    {
      var asmb = System.Reflection.Assembly.GetExecutingAssembly();
      var tp = asmb.GetType("__RedirectIOMode.__RedirectIOMode");
      return tp != null;
    }
  }
  public class RuntimeModuleAttribute : Attribute { }
}
