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
	internal static unsafe void egs(OdEditorImpl* editor, bool vetoed) => editor->closeVetoed = vetoed ? 1 : 0;

	/// <summary>Vetoes the lock-mode change on the reactor that reported it.</summary>
	internal static unsafe void egq(GcApDocManagerReactor* reactor) => ((DocumentCollectionReactor*)reactor)->vetoed = 1;

	/// <summary>OdRxObject::release: drops one reference and frees the object with the last one.</summary>
	internal static unsafe void egk(OdRxObject* obj)
	{
		if (--obj->refs.count == 0) odrxFree(obj);
	}

	internal static unsafe void eeb(OdRefCounter* counter) => counter->count++;
	internal static unsafe int edz(OdRefCounter* counter) => counter->count;

	/// <summary>GcPlPlotPageInfo release: one reference less, freed with the last.</summary>
	internal static unsafe void emj(GcPlPlotPageInfo* info)
	{
		if (--info->refs.count == 0) odrxFree(info);
	}

	/// <summary>OdString default ctor: an empty string.</summary>
	internal static unsafe void ekq(OdString* str) => str->handle = (int)GCHandle.ToIntPtr(GCHandle.Alloc(string.Empty));

	/// <summary>OdString copy ctor: the copy gets its own handle to the same (immutable) text.</summary>
	internal static unsafe void eef(OdString* dst, OdString* src) =>
		dst->handle = (int)GCHandle.ToIntPtr(GCHandle.Alloc(GCHandle.FromIntPtr(new IntPtr(src->handle)).Target));

	/// <summary>OdString dtor: frees the handle.</summary>
	internal static unsafe void eeq(OdString* str)
	{
		if (str->handle != 0) GCHandle.FromIntPtr(new IntPtr(str->handle)).Free();
		str->handle = 0;
	}

	internal static unsafe void ekp(GcPlDSDEntry* entry)
	{
		ekq(&entry->dwgName);
		ekq(&entry->layout);
	}

	internal static unsafe void ekp(GcPlDSDEntry* dst, GcPlDSDEntry* src)
	{
		eef(&dst->dwgName, &src->dwgName);
		eef(&dst->layout, &src->layout);
	}

	/// <summary>GcPlDSDEntry assignment: drops the old strings, copies the source's.</summary>
	internal static unsafe void ekr(GcPlDSDEntry* dst, GcPlDSDEntry* src)
	{
		if (dst == src) return;
		eeq(&dst->dwgName);
		eeq(&dst->layout);
		ekp(dst, src);
	}

	internal static unsafe void elf(GcPlPlotConfigInfo* dst, GcPlPlotConfigInfo* src)
	{
		eef(&dst->deviceName, &src->deviceName);
		eef(&dst->fullPath, &src->fullPath);
	}

	/// <summary>OdGeEntity2d dtor: frees its implementation block, if any.</summary>
	internal static unsafe void elc(OdGeEntity2d* entity)
	{
		odrxFree((void*)entity->impl);
		entity->impl = 0;
	}

	/// <summary>GcPlPlotFactory dtor: frees the device list block it holds.</summary>
	internal static unsafe void elo(GcPlPlotFactory* factory)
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
