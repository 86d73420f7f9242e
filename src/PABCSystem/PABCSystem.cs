// The parts of the PABCSystem runtime unit that this program calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

#pragma warning disable 1591

namespace PABCSystem
{
  public class PABCSystem
  {
    public static bool IsConsoleApplication;
    public static Dictionary<string, object> __CONFIG__ = new Dictionary<string, object>();

    public static char Chr(ushort a) => (char)a;
    public static ushort Ord(char a) => a;

    /// <summary>
    /// A sequence other than a string is written as its elements, comma-separated in brackets.
    /// </summary>
    public static void Write(object obj)
    {
      if (obj is System.Collections.IEnumerable sequence && !(obj is string))
        obj = "[" + string.Join(",", sequence.Cast<object>()) + "]";
      Console.Write(obj);
    }
    public static void Writeln(object obj)
    {
      Write(obj);
      Console.WriteLine();
    }
    public static void Halt()
    {
      Environment.Exit(0);
    }
  }
}
namespace PABCSystem_implementation______
{
  public class PABCSystem_implementation______
  {
    public static void __InitModule()
    {
      Thread.CurrentThread.CurrentCulture = new CultureInfo((string)PABCSystem.PABCSystem.__CONFIG__["full_locale"]);
    }
  }
}
