using System;

namespace NordaRia.Runtime
{
    /// <summary>
    /// Base of every wrapper over a native object. The wrapper deletes the native object on Dispose or
    /// finalization only when it owns it (autoDelete), and only once.
    /// </summary>
    public abstract class DisposableWrapper : IDisposable
    {
        private IntPtr m_imp;
        private bool m_autoDelete;

        protected DisposableWrapper()
        {
        }

        protected DisposableWrapper(IntPtr unmanagedObject, bool autoDelete)
        {
            m_imp = unmanagedObject;
            m_autoDelete = autoDelete;
        }

        ~DisposableWrapper()
        {
            Dispose(false);
        }

        public IntPtr UnmanagedObject
        {
            get { return m_imp; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (m_imp != IntPtr.Zero && m_autoDelete)
            {
                DeleteUnmanagedObject();
            }
            m_imp = IntPtr.Zero;
        }

        protected abstract void DeleteUnmanagedObject();
    }

    /// <summary>
    /// A wrapper over a reference-counted host object: deleting it releases one reference.
    /// </summary>
    public abstract class RXObject : DisposableWrapper
    {
        protected RXObject(IntPtr unmanagedObject, bool autoDelete)
            : base(unmanagedObject, autoDelete)
        {
        }

        protected override unsafe void DeleteUnmanagedObject()
        {
            global::Module1.OdRxObjectRelease((OdRxObject*)UnmanagedObject.ToPointer());
        }
    }

    public sealed class RXClass
    {
    }

    public enum ErrorStatus
    {
        NotImplementedYet = 1,
        NotApplicable = 2,
    }

    /// <summary>
    /// The exception thrown by the API; it carries the ErrorStatus it was raised with.
    /// </summary>
    public class Exception : System.Exception
    {
        public Exception(ErrorStatus errorStatus)
            : base(errorStatus.ToString())
        {
            ErrorStatus = errorStatus;
        }

        public ErrorStatus ErrorStatus { get; }
    }

    /// <summary>
    /// Names the native class a managed class wraps.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WrapperAttribute : Attribute
    {
        public WrapperAttribute(string wrappedClass)
        {
            WrappedClass = wrappedClass;
        }

        public string WrappedClass { get; }
    }

    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    /// <summary>
    /// The Runtime face of ApplicationServices.Marshaler, adding the result-buffer conversion.
    /// </summary>
    public abstract class Marshaler : NordaRia.ApplicationServices.Marshaler
    {
        /// <summary>
        /// One host result buffer per value, linked in order (ResultBuffer.ToResbuf); an empty or null
        /// array gives IntPtr.Zero.
        /// </summary>
        internal static unsafe IntPtr TypedValuesToGdsResbuf(NordaRia.DatabaseServices.TypedValue[] values)
        {
            return new IntPtr(NordaRia.DatabaseServices.ResultBuffer.ToResbuf(values ?? new NordaRia.DatabaseServices.TypedValue[0]));
        }
    }
}
