namespace NordaRia.Colors
{
    public sealed class Color
    {
    }
}

// Namespaces the files import that hold no type yet.
namespace NordaRia.BoundaryRepresentation { }
namespace NordaRia.GraphicsInterface { }
namespace NordaRia.MacroRecord { }
namespace NordaRia.Windows.Data { }
