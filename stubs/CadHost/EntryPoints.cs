// Stands in for the CAD host's native side: the native entry points NordaRia calls. The host is not
// rebuilt; these do the plain work their callers expect (heap, strings, reference counts, flags the
// host would read back) on the process heap, keeping pointers in 32-bit ints as the x86 host does.
using System;
using System.Runtime.InteropServices;

/// <summary>Host functions reached by simple name (global using static): heap and the drawing view.</summary>
internal static unsafe partial class CadHost
{
	internal static CView* FocusedView;
	static CView* s_view;
	static OdEditorImpl* s_editor;
	/// <summary>Times the host was asked to repaint (gcedUpdateDisplay).</summary>
	internal static int DisplayUpdates;

	/// <summary>C++ operator new on the process heap; zero-filled.</summary>
	internal static void* @new(uint size)
	{
		void* p = Marshal.AllocHGlobal((int)size).ToPointer();
		for (uint i = 0; i < size; i++) ((byte*)p)[i] = 0;
		return p;
	}

	/// <summary>C++ operator delete; null is ignored.</summary>
	internal static void delete(void* p)
	{
		if (p != null) Marshal.FreeHGlobal(new IntPtr(p));
	}

	/// <summary>The active drawing view, created on first use.</summary>
	internal static CView* gcedGetGcadDwgView()
	{
		if (s_view == null) s_view = (CView*)@new((uint)sizeof(CView));
		return s_view;
	}

	internal static OdEditorImpl* Editor()
	{
		if (s_editor == null) s_editor = (OdEditorImpl*)@new((uint)sizeof(OdEditorImpl));
		return s_editor;
	}
}

internal partial class Module1
{
	internal static unsafe void delete(void* p) => CadHost.delete(p);
	internal static unsafe void* odrxAlloc(uint size) => CadHost.@new(size);
	internal static unsafe void odrxFree(void* p) => CadHost.delete(p);

	/// <summary>Frees a host-allocated buffer and clears the caller's pointer.</summary>
	internal static unsafe void odutDelBuffer(void** p)
	{
		odrxFree(*p);
		*p = null;
	}

	internal static unsafe void* odedEditor() => CadHost.Editor();

	/// <summary>Passes a BeginDocumentClose veto to the editor.</summary>
	internal static unsafe void SetEditorCloseVeto(OdEditorImpl* editor, bool vetoed) => editor->closeVetoed = vetoed ? 1 : 0;

	/// <summary>Vetoes the lock-mode change on the reactor that reported it.</summary>
	internal static unsafe void VetoDocumentLockModeChange(GcApDocManagerReactor* reactor) => ((DocumentCollectionReactor*)reactor)->vetoed = 1;

	/// <summary>OdRxObject::release: drops one reference and frees the object with the last one.</summary>
	internal static unsafe void OdRxObjectRelease(OdRxObject* obj)
	{
		if (--obj->refs.count == 0) odrxFree(obj);
	}

	internal static unsafe void OdRefCounterIncrement(OdRefCounter* counter) => counter->count++;
	internal static unsafe int OdRefCounterValue(OdRefCounter* counter) => counter->count;

	/// <summary>GcPlPlotPageInfo release: one reference less, freed with the last.</summary>
	internal static unsafe void GcPlPlotPageInfoRelease(GcPlPlotPageInfo* info)
	{
		if (--info->refs.count == 0) odrxFree(info);
	}

	/// <summary>OdString default ctor: an empty string.</summary>
	internal static unsafe void OdStringConstruct(OdString* str) => str->handle = (int)GCHandle.ToIntPtr(GCHandle.Alloc(string.Empty));

	/// <summary>OdString copy ctor: the copy gets its own handle to the same (immutable) text.</summary>
	internal static unsafe void OdStringCopyConstruct(OdString* dst, OdString* src) =>
		dst->handle = (int)GCHandle.ToIntPtr(GCHandle.Alloc(GCHandle.FromIntPtr(new IntPtr(src->handle)).Target));

	/// <summary>OdString dtor: frees the handle.</summary>
	internal static unsafe void OdStringDestroy(OdString* str)
	{
		if (str->handle != 0) GCHandle.FromIntPtr(new IntPtr(str->handle)).Free();
		str->handle = 0;
	}

	internal static unsafe void GcPlDSDEntryConstruct(GcPlDSDEntry* entry)
	{
		OdStringConstruct(&entry->dwgName);
		OdStringConstruct(&entry->layout);
	}

	internal static unsafe void GcPlDSDEntryConstruct(GcPlDSDEntry* dst, GcPlDSDEntry* src)
	{
		OdStringCopyConstruct(&dst->dwgName, &src->dwgName);
		OdStringCopyConstruct(&dst->layout, &src->layout);
	}

	/// <summary>GcPlDSDEntry assignment: drops the old strings, copies the source's.</summary>
	internal static unsafe void GcPlDSDEntryAssign(GcPlDSDEntry* dst, GcPlDSDEntry* src)
	{
		if (dst == src) return;
		OdStringDestroy(&dst->dwgName);
		OdStringDestroy(&dst->layout);
		GcPlDSDEntryConstruct(dst, src);
	}

	internal static unsafe void GcPlPlotConfigInfoCopyConstruct(GcPlPlotConfigInfo* dst, GcPlPlotConfigInfo* src)
	{
		OdStringCopyConstruct(&dst->deviceName, &src->deviceName);
		OdStringCopyConstruct(&dst->fullPath, &src->fullPath);
	}

	/// <summary>OdGeEntity2d dtor: frees its implementation block, if any.</summary>
	internal static unsafe void OdGeEntity2dDestroy(OdGeEntity2d* entity)
	{
		odrxFree((void*)entity->impl);
		entity->impl = 0;
	}

	/// <summary>GcPlPlotFactory dtor: frees the device list block it holds.</summary>
	internal static unsafe void GcPlPlotFactoryDestroy(GcPlPlotFactory* factory)
	{
		odrxFree((void*)factory->devices);
		factory->devices = 0;
	}
}

namespace NordaRia.EditorInput
{
	internal static class Module1
	{
		/// <summary>Asks the host to repaint.</summary>
		internal static void gcedUpdateDisplay() => CadHost.DisplayUpdates++;
	}

	internal static unsafe class NativeMethods
	{
		/// <summary>A zeroed result buffer of the given type.</summary>
		internal static resbuf* odutNewRb(int type)
		{
			resbuf* rb = CadHost.NewRb();
			rb->restype = (short)type;
			return rb;
		}

		/// <summary>Releases a whole chain of result buffers.</summary>
		internal static void odutRelRb(resbuf* rb)
		{
			while (rb != null)
			{
				resbuf* next = (resbuf*)rb->rbnext;
				CadHost.DeleteRb(rb);
				rb = next;
			}
		}
	}
}
