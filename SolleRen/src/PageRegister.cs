/*
 * Returns the assembly that contains this class, for code elsewhere to use.
 */
using System.Reflection;


namespace SolleRen
{
    public static class PageRegister
    {
        /// <summary>
        /// Callers in other assemblies still get this class's assembly, not their own.
        /// </summary>
        public static Assembly GetExecutingAssembly() { return Assembly.GetExecutingAssembly(); }
    }
}
