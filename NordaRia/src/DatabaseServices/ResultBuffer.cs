using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NordaRia.EditorInput;
using NordaRia.Runtime;
using NordaRia.Geometry;

namespace NordaRia.DatabaseServices
{
    /// <summary>
    /// A list of typed values as a Lisp call passes them; read from and written to the host's result
    /// buffers (x86 layout: next at +0, type at +4, value from +8).
    /// </summary>
    public sealed class ResultBuffer
    {
        private readonly List<TypedValue> m_values;

        public ResultBuffer(params TypedValue[] values)
        {
            m_values = new List<TypedValue>(values);
        }

        public TypedValue[] AsArray()
        {
            return m_values.ToArray();
        }

        /// <summary>Reads a host chain; a null chain (a call without arguments) gives null.</summary>
        internal static unsafe ResultBuffer FromResbuf(resbuf* rb)
        {
            if (rb == null)
            {
                return null;
            }
            ResultBuffer buffer = new ResultBuffer();
            for (; rb != null; rb = (resbuf*)rb->rbnext)
            {
                object value;
                switch (rb->restype)
                {
                    case (int)LispDataType.Double: case (int)LispDataType.Angle: case (int)LispDataType.Orientation: value = rb->x; break;
                    case (int)LispDataType.Int16: value = *(short*)&rb->x; break;
                    case (int)LispDataType.Int32: value = *(int*)&rb->x; break;
                    case (int)LispDataType.Text: value = Marshal.PtrToStringUni(*(IntPtr*)&rb->x); break;
                    case (int)LispDataType.Point3d: value = new Point3d(rb->x, rb->y, rb->z); break;
                    default: value = null; break;
                }
                buffer.m_values.Add(new TypedValue(rb->restype, value));
            }
            return buffer;
        }

        /// <summary>Writes the values as a host chain (NativeMethods.odutRelRb releases it); none gives null.</summary>
        internal static unsafe resbuf* ToResbuf(TypedValue[] values)
        {
            resbuf* head = null;
            resbuf* tail = null;
            foreach (TypedValue value in values)
            {
                resbuf* rb = NativeMethods.odutNewRb(value.TypeCode);
                switch (value.Value)
                {
                    case double d: rb->x = d; break;
                    case short s: *(short*)&rb->x = s; break;
                    case int i: *(int*)&rb->x = i; break;
                    case string text: *(IntPtr*)&rb->x = Marshal.StringToHGlobalUni(text); break;
                    case Point3d p: rb->x = p.X; rb->y = p.Y; rb->z = p.Z; break;
                }
                if (head == null)
                {
                    head = rb;
                }
                else
                {
                    tail->rbnext = (int)rb;
                }
                tail = rb;
            }
            return head;
        }
    }
}
