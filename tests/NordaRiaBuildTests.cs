/*
 * Checks the ownership rule of DisposableWrapper through a subclass whose delete step only counts
 * calls: an owning wrapper deletes once however often it is disposed, a non-owning one never
 * deletes, and the pointer reads zero afterwards.
 */
using System;
using NordaRia.Runtime;
using Xunit;

namespace Tests
{
    public class NordaRiaBuildTests
    {
        sealed class Counted : DisposableWrapper
        {
            public int Deleted;

            public Counted(bool autoDelete) : base(new IntPtr(1), autoDelete)
            {
            }

            protected override void DeleteUnmanagedObject()
            {
                Deleted++;
            }
        }

        [Fact]
        public void DisposeDeletesTheNativeObjectOnceAndOnlyWhenOwned()
        {
            Counted owned = new Counted(true), borrowed = new Counted(false);
            owned.Dispose();
            // The second Dispose must delete nothing more, since the count must stay at one.
            owned.Dispose();
            borrowed.Dispose();
            Assert.Equal(1, owned.Deleted);
            Assert.Equal(0, borrowed.Deleted);
            Assert.Equal(IntPtr.Zero, owned.UnmanagedObject);
        }
    }
}
