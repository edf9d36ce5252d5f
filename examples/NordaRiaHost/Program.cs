using System;
using System.Reflection;

namespace NordaRiaHost
{
    /// <summary>
    /// Plays the CAD host for NordaRia: it loads the API layer and calls Module1's callbacks as the
    /// native side would (stubs/CadHost stands in for that side's structs and functions).
    /// Each job adds its own file (Documents.cs, Lisp.cs, Editor.cs, Plotting.cs, Config.cs) holding a
    /// static class with a Run() that Main calls.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            Assembly nordaRia = typeof(NordaRia.ApplicationServices.Application).Assembly;
            Console.WriteLine("Loaded " + nordaRia.GetName().Name + " " + nordaRia.GetName().Version);
            Documents.Run();
            Config.Run();
            Editor.Run();
            Plotting.Run();
            Lisp.Run();
        }
    }
}
