// Stands in for the CAD host's native side: the C++ structs NordaRia reaches through pointers.
// Only the layouts the managed code reads are spelled out (x86 offsets, pointers kept in 32-bit ints);
// every other struct is opaque and is only ever passed around by pointer.
using System.Runtime.InteropServices;

/// <summary>Document reactor: gcroot&lt;Document&gt; slot at +8.</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
internal struct CDocumentReactor { [FieldOffset(8)] public GcRootDocument document; }
/// <summary>Document-collection reactor: gcroot&lt;DocumentCollection&gt; at +16, lock-mode veto flag at +20 (set by VetoDocumentLockModeChange).</summary>
[StructLayout(LayoutKind.Explicit, Size = 24)]
internal struct DocumentCollectionReactor { [FieldOffset(16)] public GcRootDocumentCollection collection; [FieldOffset(20)] public int vetoed; }
internal struct GcApDocManagerReactor { }
/// <summary>Application reactor: bit set of the events managed code listens to.</summary>
internal struct CApplicationReactorImpl { public int events; }
internal struct CGdUiPalette { }
internal struct CPlotReactor { }
/// <summary>The drawing view; SetFocus makes it the focused view of the host.</summary>
internal unsafe struct CView
{
	public int focused;
	public void SetFocus()
	{
		fixed (CView* self = &this)
		{
			if (CadHost.FocusedView != null) CadHost.FocusedView->focused = 0;
			self->focused = 1;
			CadHost.FocusedView = self;
		}
	}
}
internal struct GcApProfileManagerReactor { }
/// <summary>An input point: the point the host computed, three doubles at +0.</summary>
internal struct GcEdInputPoint { public double x, y, z; }
internal struct GcEdInputPointFilter { }
internal struct GcEdInputPointFilterResult { }
internal struct GcEdInputPointMonitor { }
internal struct GcEdInputPointMonitorResult { }
/// <summary>Input context reactor: gcroot&lt;Editor&gt; at +16.</summary>
[StructLayout(LayoutKind.Explicit, Size = 20)]
internal struct GcMgInputContextReactor { [FieldOffset(16)] public GcRootEditor editor; }
internal struct GcMgPointFilter { }
internal struct GcMgPointMonitor { }
/// <summary>One sheet of a sheet set: drawing and layout name (8 bytes, as the OdArray code steps).</summary>
internal struct GcPlDSDEntry { public OdString dwgName; public OdString layout; }
/// <summary>Plot device entry: device name and its full path (8 bytes).</summary>
internal struct GcPlPlotConfigInfo { public OdString deviceName; public OdString fullPath; }
internal struct GcPlPlotFactory { public int devices; }
internal struct GcPlPlotInfo { public int vtbl; public int reserved; public OdRefCounter refs; }
/// <summary>Page info: vtable slot, one reserved int, reference count at +8 (see RefCountedPlotPageInfo).</summary>
internal struct GcPlPlotPageInfo { public int vtbl; public int reserved; public OdRefCounter refs; }
internal struct GcPlPlotProgress
{
	internal enum SheetCancelStatus { Continue = 0, CanceledByCancelButton = 1, CanceledByCancelAllButton = 2, CanceledByCaller = 3 }
	internal enum PlotCancelStatus { Continue = 0, CanceledByCaller = 1, CanceledByCancelAllButton = 2 }
}
internal struct GcPlPlotReactor
{
	internal enum PlotType { Plot = 0, Preview = 1, BackgroundPackaging = 2, BackgroundPlot = 3 }
}
internal struct HWND__ { }
/// <summary>COM IUnknown (declared here: System.Data holds an internal one of the same name).</summary>
internal struct IUnknown { }
internal struct OdDbDatabase { }
internal struct OdDbFullSubentPath { }
internal struct OdDbLayerTableRecord { }
/// <summary>An object id is the OdDbStub pointer (4 bytes, see ObjectIdFromStub).</summary>
internal struct OdDbObjectId { public int stub; }
internal struct OdDbStub { }
internal struct OdDbSubentId { }
internal struct OdEdCommandStack { }
/// <summary>The editor: closeVetoed is set by SetEditorCloseVeto when a BeginDocumentClose handler vetoes.</summary>
internal struct OdEditorImpl { public int closeVetoed; }
internal struct OdEdUIContext { }
internal struct OdGeBoundBlock2d { }
internal struct OdGeCurve3d { }
internal struct OdGeEntity2d { public int impl; }
internal struct OdGeMatrix3d { public fixed_double16 entry; }
internal unsafe struct fixed_double16 { public fixed double v[16]; }
internal struct OdGePoint2d { public double x, y; }
internal struct OdGePoint3d { public double x, y, z; }
internal struct OdGeVector3d { public double x, y, z; }
internal struct OdGiDrawable
{
	internal enum DrawableType { kGeometry = 0, kDistantLight, kPointLight, kSpotLight }
}
/// <summary>A reference count (see OdRefCounterIncrement/OdRefCounterValue).</summary>
internal struct OdRefCounter { public int count; }
internal struct OdRxEventReactor { }
/// <summary>Ref-counted host object: vtable slot, one reserved int, reference count at +8 as in RefCountedPlotPageInfo (released by OdRxObjectRelease).</summary>
internal struct OdRxObject { public int vtbl; public int reserved; public OdRefCounter refs; }
internal enum OdRxObjMod { kOdRxObjAttach = 0 }
/// <summary>A host string: one 32-bit slot holding a GCHandle to the managed text (OdStringConstruct/OdStringCopyConstruct/OdStringDestroy).</summary>
internal struct OdString { public int handle; }
internal struct OdTransactionManager { }
/// <summary>Result buffer, x86 layout: next at +0, restype at +4, value (up to 3 doubles) at +8.</summary>
[StructLayout(LayoutKind.Explicit, Size = 32)]
internal unsafe struct resbuf
{
	[FieldOffset(0)] public int rbnext;
	[FieldOffset(4)] public short restype;
	[FieldOffset(8)] public double x;
	[FieldOffset(16)] public double y;
	[FieldOffset(24)] public double z;
}
/// <summary>Win32 MSG: hwnd, message, wParam, lParam, time, pt.x, pt.y.</summary>
internal unsafe struct tagMSG
{
	public HWND__* hwnd;
	public int message;
	public int wP;
	public int lP;
	public int time;
	public int pt;
	public int pt_y;
}

// std::map<uint, gcroot<MenuItem>> and OdArray plumbing of Module1 (x86 layout: 32-bit pointers and handles).
internal struct MenuItemMapIterator { public int node; }
internal struct MenuItemKeyLess { }
internal struct OdDbObjectIdArray { public int data; }
internal struct MenuItemMap { public int alloc; public int head; public int size; }
internal struct MenuItemInsertPair { public uint key; public GcRootMenuItem value; }
internal struct MenuItemConstKeyPair { public uint key; public GcRootMenuItem value; }
internal struct GcRootContextMenuExtension { public int handle; }
internal struct MenuItemTree { public int alloc; public int head; public int size; }
internal struct MenuItemTreeIterator { public int node; }
internal struct MenuItemTreeValue { public uint key; public GcRootMenuItem value; }
internal struct GcRootMenuItem { public int handle; }
internal struct MenuItemValueAllocator { }
internal struct MenuItemTreeStorage { public int alloc; public int head; public int size; }
internal struct MenuItemTreeNodeBase
{
	[StructLayout(LayoutKind.Explicit, Size = 24)]
	internal struct _Node
	{
		[FieldOffset(0)] public int left;
		[FieldOffset(4)] public int parent;
		[FieldOffset(8)] public int right;
		[FieldOffset(12)] public MenuItemTreeValue value;
		[FieldOffset(20)] public sbyte color;
		[FieldOffset(21)] public sbyte isnil;
	}
}
internal struct MenuItemTreeConstIterator { public int node; }
internal struct MenuItemTreeNodeAllocator { }
internal struct MenuItemValueCompare { }
internal struct MenuItemInsertResult { public int node; public byte inserted; }
internal struct MenuItemKeyHandlePair { public uint key; public GcRootMenuItem value; }
internal struct fx { }
internal struct GcRootUserConfigurationManager { public int handle; }
internal unsafe struct GdsMatrix { public fixed double v[16]; }
internal struct GcRootDocument { public int handle; }
internal struct GcRootEditor { public int handle; }
internal struct GcRootPointFilterEventHandler { public int handle; }
internal struct GcRootPointMonitorEventHandler { public int handle; }
internal struct GcRootDocumentCollection { public int handle; }
internal struct OdRxEventReactorPtr { public int ptr; }
internal struct OdEdCommandStackPtr { public int ptr; }
internal struct GcRootJig { public int handle; }
internal struct GcRootEntity { public int handle; }
internal struct GcRootDrawJig { public int handle; }
internal struct OdDbLayerTableRecordPtr { public int ptr; }
internal struct RefCountedPlotPageInfo { public int vtbl; public int reserved; public OdRefCounter refs; }
internal struct GcPlPlotPageInfoPtr { public int ptr; }
/// <summary>OdArray buffer header: refcount +0, grow step +4, capacity +8, length +12, data at +16.</summary>
internal struct OdArrayBuffer { public int refs; public int growBy; public int physicalLength; public int length; }
internal struct GcPlDSDEntryArray { public int data; internal struct Buffer { public OdArrayBuffer header; } }
internal struct OdGePoint3dArray { public int data; internal struct Buffer { public OdArrayBuffer header; } }
internal struct gx { public int data; internal struct Buffer { public OdArrayBuffer header; } }
internal struct OdDbObjectIdArrayArray { public int data; internal struct Buffer { public OdArrayBuffer header; } }
internal struct OdGeCurve3dPtrArray { public int data; internal struct Buffer { public OdArrayBuffer header; } }
internal struct OdRxEventReactorPtrArray { public int data; internal struct Buffer { public OdArrayBuffer header; } }
internal struct OdDbFullSubentPathArray { public int data; internal struct Buffer { public OdArrayBuffer header; } }
internal struct OdDbStubPtrArray { public int data; internal struct Buffer { public OdArrayBuffer header; } }
internal struct CharPtrArray { public int data; internal struct Buffer { public OdArrayBuffer header; } }
internal struct GcPlPlotConfigInfoArray { public int data; internal struct Buffer { public OdArrayBuffer header; } }
internal struct OdStringArray
{
	public int data;
	internal struct Buffer { public OdArrayBuffer header; }
	/// <summary>Old buffer at +0, "kept" flag at +4 (see DestroyStringArrayReallocator).</summary>
	internal struct reallocator { public int buffer; public sbyte kept; }
}

namespace std { internal struct _Iterator_base0 { } }
namespace Oda
{
	internal enum OdResult { eOk = 0 }
	internal enum PromptStatus { Error = -5001, Cancel = -5002, Keyword = -5005, None = 5000, OK = 5100 }
}
namespace GcAp { internal enum DocLockMode { kNone = 0, kAutoWrite = 1, kNotLocked = 2, kWrite = 4, kProtectedAutoWrite = 20, kRead = 32, kXWrite = 64 } }
namespace NordaRia.GdUiInterop { internal struct CGdUiTabExtensionManager { } }
namespace NordaRia.Windows { internal struct ContextMenuExtImpl { public int vtbl; public GcRootContextMenuExtension extension; } }
