/*
 * Sealed, with only a private constructor, so no outside code can create one.
 */
using System;
using System.Resources;
using NordaRia.Runtime;
using NordaRia.Geometry;

namespace NordaRia.Runtime
{
    public sealed class Converter
    {
        private Converter()
        {
        }
    }
}
