using System;
using NordaRia.Runtime;

namespace NordaRia.DatabaseServices
{
    public sealed class Database
    {
    }

    public abstract class Entity
    {
    }

    public enum LineWeight
    {
        /// <summary>
        /// The special weights are negative, apart from any real weight value.
        /// </summary>
        ByLayer = -1,
        ByBlock = -2,
        ByLineWeightDefault = -3,
    }

    public enum PlotPaperUnit
    {
        Inches = 0,
        Millimeters = 1,
        Pixels = 2,
    }

    public enum PlotRotation
    {
        Degrees000 = 0,
        Degrees090 = 1,
        Degrees180 = 2,
        Degrees270 = 3,
    }

    public enum PlotType
    {
        Display = 0,
        Extents = 1,
        Limits = 2,
        View = 3,
        Window = 4,
        Layout = 5,
    }

    public struct ObjectId
    {
    }

    /// <summary>
    /// Wraps a host OdDbObjectIdArray; deleting it empties the array and frees it.
    /// </summary>
    public sealed class ObjectIdCollection : DisposableWrapper
    {
        internal ObjectIdCollection(IntPtr unmanagedObject, bool autoDelete)
            : base(unmanagedObject, autoDelete)
        {
        }

        /// <summary>
        /// The array is cleared before it is deleted, because delete frees the memory that clearing
        /// works on.
        /// </summary>
        protected override unsafe void DeleteUnmanagedObject()
        {
            OdDbObjectIdArray* array = (OdDbObjectIdArray*)UnmanagedObject.ToPointer();
            global::Module1.ClearObjectIdArray(array);
            global::Module1.delete(array);
        }
    }

    /// <summary>
    /// One item of a result buffer: a type code and its value.
    /// </summary>
    public struct TypedValue
    {
        public TypedValue(int typeCode, object value)
        {
            // The type code is narrowed to short, so 70000 is stored as 4464.
            TypeCode = (short)typeCode;
            Value = value;
        }

        public short TypeCode { get; }

        public object Value { get; }
    }

    public abstract class Transaction : DisposableWrapper
    {
        private TransactionManager m_manager;

        protected Transaction(IntPtr unmanagedPointer, bool autoDelete)
            : base(unmanagedPointer, autoDelete)
        {
        }

        /// <summary>
        /// Derived classes set this after construction; until then TransactionManager returns null.
        /// </summary>
        protected void SetTransactionManager(TransactionManager manager)
        {
            m_manager = manager;
        }

        public virtual TransactionManager TransactionManager
        {
            get { return m_manager; }
        }

        /// <summary>
        /// This releases the native object through its reference rather than deleting it outright.
        /// </summary>
        protected override unsafe void DeleteUnmanagedObject()
        {
            global::Module1.OdRxObjectRelease((OdRxObject*)UnmanagedObject.ToPointer());
        }
    }

    public abstract class TransactionManager : RXObject
    {
        protected TransactionManager(IntPtr unmanagedObject, bool autoDelete)
            : base(unmanagedObject, autoDelete)
        {
        }
    }
}
