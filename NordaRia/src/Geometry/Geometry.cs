/*
 * Defines immutable value types for 3D points and vectors, a matrix whose entries are copied in
 * and out, and a list type for points. Matrix3d clones its array both when built and in ToArray,
 * so no caller shares its storage.
 */
using System;
using System.Collections.Generic;

namespace NordaRia.Geometry
{
    public struct Point3d
    {
        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }
    }

    /// <summary>
    /// A 4x4 matrix kept as 16 doubles, row by row.
    /// </summary>
    public struct Matrix3d
    {
        private readonly double[] m_entries;

        public Matrix3d(double[] data)
        {
            // Cloning keeps later writes to the caller's array out of the matrix; a null data
            // throws NullReferenceException.
            m_entries = (double[])data.Clone();
        }

        /// <summary>
        /// The 16 values row by row (all zero for default(Matrix3d)).
        /// </summary>
        public double[] ToArray()
        {
            // Each call returns a fresh copy, so editing the result leaves the matrix unchanged.
            return m_entries == null ? new double[16] : (double[])m_entries.Clone();
        }
    }

    public sealed class Point3dCollection : List<Point3d>
    {
    }
}
