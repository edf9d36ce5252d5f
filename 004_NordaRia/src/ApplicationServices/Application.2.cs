using System;

namespace NordaRia.ApplicationServices
{
    public sealed partial class Application
    {
        private static void reactorAddRef(int eventBit)
        {
            throw new NotImplementedException();
        }

        private static void reactorRelease(int eventBit)
        {
            throw new NotImplementedException();
        }
    }
}
