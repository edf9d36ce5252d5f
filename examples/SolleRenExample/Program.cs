/*
 * Prints the running assembly's name beside the name and location of the assembly that
 * SolleRen.PageRegister.GetExecutingAssembly returns, so the two can be compared.
 */
using System;
using System.Reflection;

namespace SolleRenExample
{
    class Program
    {
        static void Main()
        {
            Assembly assembly = SolleRen.PageRegister.GetExecutingAssembly();
            Console.WriteLine("Called from:  " + Assembly.GetExecutingAssembly().GetName().Name);
            Console.WriteLine("Assembly:     " + assembly.GetName().Name);
            Console.WriteLine("Location:     " + assembly.Location);
        }
    }
}
