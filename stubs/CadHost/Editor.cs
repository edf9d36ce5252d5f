// Stands in for the CAD host's native side of editor input: the managed point filter and point
// monitor objects (x86 layout: vtable slot at +0, gcroot<Editor> at +4, gcroot of the handler at +8)
// that the host creates for an Editor and hands to Module1's OnPointFilterInputPoint/OnPointMonitorInputPoint with each input point.
using NordaRia.EditorInput;

internal static unsafe class CadHostEditor
{
	/// <summary>A point filter of the editor, with no handler yet.</summary>
	internal static GcMgPointFilter* NewPointFilter(Editor editor)
	{
		byte* filter = (byte*)CadHost.@new(12);
		Module1.SetEditorSlot(Module1.InitEditorSlot((GcRootEditor*)(filter + 4)), editor);
		Module1.InitPointFilterHandlerSlot((GcRootPointFilterEventHandler*)(filter + 8));
		return (GcMgPointFilter*)filter;
	}

	internal static void DeletePointFilter(GcMgPointFilter* filter)
	{
		Module1.FreeEditorSlot((GcRootEditor*)((byte*)filter + 4));
		Module1.FreePointFilterHandlerSlot((GcRootPointFilterEventHandler*)((byte*)filter + 8));
		CadHost.delete(filter);
	}

	/// <summary>A point monitor of the editor, with no handler yet.</summary>
	internal static GcMgPointMonitor* NewPointMonitor(Editor editor)
	{
		byte* monitor = (byte*)CadHost.@new(12);
		Module1.SetEditorSlot(Module1.InitEditorSlot((GcRootEditor*)(monitor + 4)), editor);
		Module1.InitPointMonitorHandlerSlot((GcRootPointMonitorEventHandler*)(monitor + 8));
		return (GcMgPointMonitor*)monitor;
	}

	internal static void DeletePointMonitor(GcMgPointMonitor* monitor)
	{
		Module1.FreeEditorSlot((GcRootEditor*)((byte*)monitor + 4));
		Module1.FreePointMonitorHandlerSlot((GcRootPointMonitorEventHandler*)((byte*)monitor + 8));
		CadHost.delete(monitor);
	}
}
