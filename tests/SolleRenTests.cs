/*
 * Checks that PageRegister.GetExecutingAssembly returns the SolleRen assembly rather than the test
 * assembly calling it.
 */
using System.Reflection;
using Xunit;

namespace Tests
{
    public class SolleRenTests
    {
        [Fact]
        public void GetExecutingAssemblyReturnsSolleRenNotTheCaller()
        {
            Assembly assembly = SolleRen.PageRegister.GetExecutingAssembly();
            Assert.Equal("SolleRen", assembly.GetName().Name);
            Assert.NotEqual(Assembly.GetExecutingAssembly(), assembly);
        }
    }
}
