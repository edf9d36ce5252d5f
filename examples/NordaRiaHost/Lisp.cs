using System;
using System.IO;
using NordaRia.ApplicationServices;
using NordaRia.DatabaseServices;
using NordaRia.Runtime;

namespace NordaRiaHost
{
    /// <summary>
    /// Plays the host for plug-in Lisp functions: loads a copy of this program as the plug-in
    /// assembly after DotNetLoader.Initialize, then evaluates its functions by name.
    /// </summary>
    static class Lisp
    {
        public static void Run()
        {
            DotNetLoader.Initialize();
            System.Reflection.Assembly.Load(File.ReadAllBytes(typeof(Lisp).Assembly.Location));
            foreach (var entry in CadHost.LispFunctions)
                Console.WriteLine("Lisp table: " + entry.Key + " = function code " + entry.Value);
            Console.WriteLine("(addup 2 3.5) -> " + CadHost.CallLisp("addup", 2, 3.5));
            Console.WriteLine("(tally \"a\") -> " + CadHost.CallLisp("tally", "a"));
            Console.WriteLine("(addup 2 \"x\") -> " + CadHost.CallLisp("addup", 2, "x"));
        }
    }

    /// <summary>The plug-in's extension application.</summary>
    public class LispApp : IExtensionApplication
    {
        public void Initialize() { Console.WriteLine("LispApp.Initialize"); }
        public void Terminate() { Console.WriteLine("LispApp.Terminate"); }
    }

    /// <summary>The plug-in's Lisp functions: one static, one per document.</summary>
    public class LispFunctions
    {
        int m_calls;

        [LispFunction("addup")]
        public static double AddUp(ResultBuffer args)
        {
            double sum = 0;
            foreach (TypedValue value in args.AsArray())
            {
                Console.WriteLine("  addup got " + value.TypeCode + ": " + value.Value);
                sum += Convert.ToDouble(value.Value);
            }
            return sum;
        }

        [LispFunction("tally")]
        public ResultBuffer Tally(ResultBuffer args)
        {
            m_calls++;
            return new ResultBuffer(new TypedValue((int)LispDataType.Text, args.AsArray()[0].Value), new TypedValue((int)LispDataType.Int32, m_calls));
        }
    }
}
