// Stands in for the CAD host's native side: its configuration sections. The host hands a section out
// as an IUnknown* over an XML element; here that pointer is one 32-bit slot holding a GCHandle to a
// System.Xml element, which keeps in memory what is written to it.
using System.Runtime.InteropServices;
using System.Xml;

internal partial class Module1
{
	/// <summary>The XML element behind a host configuration section.</summary>
	internal static unsafe XmlElement gcConfigElement(IUnknown* section)
	{
		return (XmlElement)GCHandle.FromIntPtr(new System.IntPtr(*(int*)section)).Target;
	}

	/// <summary>A host configuration section over the element (a new slot on the process heap).</summary>
	internal static unsafe IUnknown* gcConfigSection(XmlElement element)
	{
		int* slot = (int*)CadHost.@new(4);
		*slot = (int)GCHandle.ToIntPtr(GCHandle.Alloc(element));
		return (IUnknown*)slot;
	}
}
