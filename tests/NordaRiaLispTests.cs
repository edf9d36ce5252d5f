/*
 * Tests how DotNetLoader turns the LispFunction methods of a loaded assembly into host Lisp
 * functions. Each test loads this assembly again from its bytes, so each load has its own
 * LispTestApp counters and its own NetAppInstance. That instance is found by reflection in the
 * loader's private m_dotnetapp table and disposed at the end. Calls go through CadHost.CallLisp,
 * and the assertions compare the printed results as strings. The instance method lt-count keeps
 * its count per instance, which shows which document's instance a call reached.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using NordaRia.ApplicationServices;
using NordaRia.DatabaseServices;
using NordaRia.Runtime;
using Xunit;

namespace Tests
{
    /// <summary>The plug-in the tests load (as a fresh copy of this assembly each time).</summary>
    public class LispTestApp : IExtensionApplication
    {
        /// <summary>
        /// These statics belong to each loaded copy, so Counter reads them from the plugin's own
        /// type, not from this one.
        /// </summary>
        public static int Initialized, Terminated;
        public void Initialize() { Initialized++; }
        public void Terminate() { Terminated++; }
    }

    public class LispTestFunctions
    {
        /// <summary>
        /// Instance state: its count shows which instance a call reached.
        /// </summary>
        int m_calls;

        [LispFunction("lt-sum")]
        public static double Sum(ResultBuffer args) => args.AsArray().Sum(v => Convert.ToDouble(v.Value));

        [LispFunction("lt-count")]
        public int Count() => ++m_calls;

        [LispFunction("lt-fail")]
        public static object Fail() => throw new InvalidOperationException("boom");

        [LispFunction("lt-echo")]
        public static ResultBuffer Echo(ResultBuffer args) => args;

        [LispFunction("lt-quiet")]
        public static void Quiet() { }

        /// <summary>
        /// Answers T when no arguments came and nil otherwise.
        /// </summary>
        [LispFunction("lt-noargs")]
        public static bool NoArgs(ResultBuffer args) => args == null;

        /// <summary>
        /// A plain object has no Lisp form, and the call gives "; error: NotApplicable".
        /// </summary>
        [LispFunction("lt-odd")]
        public static object Odd() => new object();
    }

    public unsafe class NordaRiaLispTests
    {
        static NordaRiaLispTests()
        {
            // The loader is initialized once for the class, before any plugin is loaded.
            DotNetLoader.Initialize();
        }

        /// <summary>
        /// Loading from bytes gives a new assembly each time, even from the same file.
        /// </summary>
        static Assembly LoadPlugin() => Assembly.Load(File.ReadAllBytes(typeof(LispTestApp).Assembly.Location));

        static NetAppInstance AppOf(Assembly plugin) =>
            (NetAppInstance)((Hashtable)typeof(DotNetLoader).GetField("m_dotnetapp", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))[plugin];

        static int Counter(Assembly plugin, string name) => (int)plugin.GetType(typeof(LispTestApp).FullName).GetField(name).GetValue(null);

        [Fact]
        public void LoadingRegistersEachLispFunctionWithTheNextCodeAndInitializesOnce()
        {
            Assembly plugin = LoadPlugin();
            try
            {
                short first = CadHost.LispFunctions["lt-sum"];
                string[] names = { "lt-sum", "lt-count", "lt-fail", "lt-echo", "lt-quiet", "lt-noargs", "lt-odd" };
                // Codes follow declaration order: each function's code is the first code plus its
                // index.
                Assert.Equal(names.Select((n, i) => (short)(first + i)), names.Select(n => CadHost.LispFunctions[n]));
                // Raising the load event again for the same assembly must neither initialize it a
                // second time nor renumber its functions.
                DotNetLoader.OnAssemblyLoad(null, new AssemblyLoadEventArgs(plugin));
                Assert.Equal(1, Counter(plugin, "Initialized"));
                Assert.Equal(first, CadHost.LispFunctions["lt-sum"]);
            }
            finally { AppOf(plugin).Dispose(); }
        }

        [Fact]
        public void CallingRunsTheMethodWithTheArgumentsOnTheActiveDocumentsInstance()
        {
            Assembly plugin = LoadPlugin();
            GcApDocument* a = CadHost.OpenDocument(), b = CadHost.OpenDocument();
            try
            {
                Assert.Equal("5.5", CadHost.CallLisp("lt-sum", 2, 3.5));
                // With no active document each call gets a fresh instance, so the count is 1 both
                // times.
                CadHost.ActivateDocument(null);
                Assert.Equal(new[] { "1", "1" }, new[] { CadHost.CallLisp("lt-count"), CadHost.CallLisp("lt-count") });
                // Document a keeps its own instance counting and b starts at 1; back on a, the
                // count goes on to 3.
                CadHost.ActivateAndNotify(a);
                Assert.Equal(new[] { "1", "2" }, new[] { CadHost.CallLisp("lt-count"), CadHost.CallLisp("lt-count") });
                CadHost.ActivateAndNotify(b);
                Assert.Equal("1", CadHost.CallLisp("lt-count"));
                CadHost.ActivateAndNotify(a);
                Assert.Equal("3", CadHost.CallLisp("lt-count"));
            }
            finally
            {
                CadHost.DestroyDocument(a);
                CadHost.DestroyDocument(b);
                AppOf(plugin).Dispose();
            }
        }

        [Fact]
        public void ValuesCrossTheHostBoundaryBothWays()
        {
            Assembly plugin = LoadPlugin();
            try
            {
                // The arguments come back as a list: string, integer, real, T for true and nil for
                // null.
                Assert.Equal("(\"a\" 7 2.5 T nil)", CadHost.CallLisp("lt-echo", "a", 7, 2.5, true, null));
                // A void method gives an empty result.
                Assert.Equal("", CadHost.CallLisp("lt-quiet"));
                Assert.Equal("T", CadHost.CallLisp("lt-noargs"));
                // One argument makes args non-null, so lt-noargs answers nil.
                Assert.Equal("nil", CadHost.CallLisp("lt-noargs", 1));
            }
            finally { AppOf(plugin).Dispose(); }
        }

        [Fact]
        public void AThrowingMethodGivesTheHostAnErrorResult()
        {
            Assembly plugin = LoadPlugin();
            try
            {
                // The exception's message becomes the error text.
                Assert.Equal("; error: boom", CadHost.CallLisp("lt-fail"));
                Assert.Equal("; error: NotApplicable", CadHost.CallLisp("lt-odd"));
                // An error leaves later calls working; 1 + 2 prints as the real 3.0.
                Assert.Equal("3.0", CadHost.CallLisp("lt-sum", 1, 2));
            }
            finally { AppOf(plugin).Dispose(); }
        }

        [Fact]
        public void FirstActivationRegistersAgainAndADestroyedDocumentsInstanceIsDropped()
        {
            Assembly plugin = LoadPlugin();
            GcApDocument* doc = CadHost.OpenDocument();
            try
            {
                // With the host table cleared, the first activation of a document registers the
                // functions again.
                CadHost.LispFunctions.Clear();
                CadHost.ActivateAndNotify(doc);
                Assert.Equal(new[] { "1", "2" }, new[] { CadHost.CallLisp("lt-count"), CadHost.CallLisp("lt-count") });
                CadHost.LispFunctions.Clear();
                // A second activation of the same document does not register them again.
                CadHost.ActivateAndNotify(doc);
                Assert.False(CadHost.LispFunctions.ContainsKey("lt-count"));
                // Destroying the document drops its instance, so the next activation starts a new
                // count at 1.
                CadHost.DestroyDocument(doc);
                CadHost.ActivateAndNotify(doc);
                Assert.Equal("1", CadHost.CallLisp("lt-count"));
            }
            finally
            {
                CadHost.DestroyDocument(doc);
                AppOf(plugin).Dispose();
            }
        }

        [Fact]
        public void DisposingUnregistersTheFunctionsAndReleasesTheApplication()
        {
            Assembly plugin = LoadPlugin();
            // Disposing calls Terminate once and removes the functions from the host, after which
            // a call reports no function definition.
            AppOf(plugin).Dispose();
            Assert.Equal(1, Counter(plugin, "Terminated"));
            Assert.False(CadHost.LispFunctions.ContainsKey("lt-sum"));
            Assert.StartsWith("; error: no function definition", CadHost.CallLisp("lt-sum", 1));
            // Disposing an instance made with null must pass without an exception.
            new NetAppInstance(null).Dispose();
        }
    }
}
