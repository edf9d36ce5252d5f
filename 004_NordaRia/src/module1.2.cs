using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using NordaRia.Colors;
using NordaRia.DatabaseServices;
using NordaRia.EditorInput;
using NordaRia.Geometry;
using NordaRia.PlottingServices;
using NordaRia.Runtime;

internal partial class Module1
{
	/// <summary>
	/// The native slot holds a 32-bit GCHandle value. It is converted back to a handle to reach the
	/// managed object. A slot of 0 is not a valid handle.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Jig cpa(ic* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		return (Jig)gchandle.Target;
	}

	/// <summary>
	/// Allocates a new GCHandle that keeps the entity reachable and stores it in the slot. The
	/// handle must be released with cpc, or the entity is never collected.
	/// </summary>
	internal unsafe static ie* cpb(ie* handle, Entity t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(int*)handle = intPtr.ToInt32();
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void cpc(ie* handle)
	{
		// Frees the handle, then zeroes the slot so a later read does not reuse a freed handle.
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		gchandle.Free();
		*(int*)handle = 0;
	}

	[SecuritySafeCritical]
	internal unsafe static Entity cpd(ie* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		return (Entity)gchandle.Target;
	}

	internal unsafe static ig* cpe(ig* handle, DrawJig t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(int*)handle = intPtr.ToInt32();
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void cpf(ig* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		gchandle.Free();
		*(int*)handle = 0;
	}

	[SecuritySafeCritical]
	internal unsafe static DrawJig cpg(ig* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		return (DrawJig)gchandle.Target;
	}

	internal unsafe static int cpi(OdGiDrawable* drawable, uint nSubentId, uint nMouseFlags, int bReset)
	{
		return 0;
	}

	internal unsafe static OdGiDrawable.DrawableType cpj(OdGiDrawable* drawable)
	{
		return OdGiDrawable.DrawableType.kGeometry;
	}

	/// <summary>
	/// The filter keeps the Editor handle at +4 and the handler handle at +8. Handlers run only
	/// when at least one is attached. The result is always eOk, whatever the handlers do.
	/// </summary>
	internal unsafe static Oda.OdResult cpo(GcMgPointFilter* filter, GcEdInputPoint* input, GcEdInputPointFilterResult* output)
	{
		GcMgPointFilter* ptr = (GcMgPointFilter*)((byte*)filter + 8);
		if (Module1.cpy((gh*)ptr) != null)
		{
			PointFilterEventArgs pointFilterEventArgs = new PointFilterEventArgs(input, output, filter);
			Module1.cpz((gh*)ptr).Invoke(Module1.cpw((gg*)((byte*)filter + 4)), pointFilterEventArgs);
		}
		return Oda.OdResult.eOk;
	}

	/// <summary>
	/// True when no point-filter handler is attached.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cpp(GcMgPointFilter* filter)
	{
		return Module1.cpy((gh*)((byte*)filter + 8)) == null;
	}

	internal unsafe static void cpq(GcMgPointFilter* filter, PointFilterEventHandler evt)
	{
		// The combined delegate replaces the handle's target, so the handle itself stays allocated
		// while handlers change.
		Module1.cpx((gh*)((byte*)filter + 8), (PointFilterEventHandler)System.Delegate.Combine(Module1.cpy((gh*)((byte*)filter + 8)), evt));
	}

	internal unsafe static void cpr(GcMgPointFilter* filter, PointFilterEventHandler evt)
	{
		// Removing the last handler leaves a null target, which cpp then reports as empty.
		Module1.cpx((gh*)((byte*)filter + 8), (PointFilterEventHandler)System.Delegate.Remove(Module1.cpy((gh*)((byte*)filter + 8)), evt));
	}

	/// <summary>
	/// Same layout and rules as cpo, for the point monitor.
	/// </summary>
	internal unsafe static Oda.OdResult cps(GcMgPointMonitor* monitor, GcEdInputPoint* input, GcEdInputPointMonitorResult* output)
	{
		GcMgPointMonitor* ptr = (GcMgPointMonitor*)((byte*)monitor + 8);
		if (Module1.cqb((gi*)ptr) != null)
		{
			PointMonitorEventArgs pointMonitorEventArgs = new PointMonitorEventArgs(input, output, monitor);
			Module1.cqc((gi*)ptr).Invoke(Module1.cpw((gg*)((byte*)monitor + 4)), pointMonitorEventArgs);
		}
		return Oda.OdResult.eOk;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cpt(GcMgPointMonitor* monitor)
	{
		return Module1.cqb((gi*)((byte*)monitor + 8)) == null;
	}

	internal unsafe static void cpu(GcMgPointMonitor* monitor, PointMonitorEventHandler evt)
	{
		Module1.cqa((gi*)((byte*)monitor + 8), (PointMonitorEventHandler)System.Delegate.Combine(Module1.cqb((gi*)((byte*)monitor + 8)), evt));
	}

	internal unsafe static void cpv(GcMgPointMonitor* monitor, PointMonitorEventHandler evt)
	{
		Module1.cqa((gi*)((byte*)monitor + 8), (PointMonitorEventHandler)System.Delegate.Remove(Module1.cqb((gi*)((byte*)monitor + 8)), evt));
	}

	[SecuritySafeCritical]
	internal unsafe static Editor cpw(gg* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		return (Editor)gchandle.Target;
	}

	/// <summary>
	/// Retargets an existing handle in place. The slot must already hold an allocated handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static gh* cpx(gh* handle, PointFilterEventHandler t)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		gchandle.Target = t;
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static PointFilterEventHandler cpy(gh* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		return (PointFilterEventHandler)gchandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static PointFilterEventHandler cpz(gh* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		return (PointFilterEventHandler)gchandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static gi* cqa(gi* handle, PointMonitorEventHandler t)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		gchandle.Target = t;
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static PointMonitorEventHandler cqb(gi* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		return (PointMonitorEventHandler)gchandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static PointMonitorEventHandler cqc(gi* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		return (PointMonitorEventHandler)gchandle.Target;
	}

	internal unsafe static OdGeCurve3d** cqh(gz* array, int arrayIndex)
	{
		// Each element is a 4-byte pointer. Example: index 3 is 12 bytes past the data start.
		return (OdGeCurve3d**)(arrayIndex * 4 + *(int*)array);
	}

	internal unsafe static OdDbObjectId* cqo(au* array)
	{
		return (OdDbObjectId*)(*(int*)array);
	}

	/// <summary>
	/// Array handles point at the data, and each buffer header sits 16 bytes before it. The same
	/// 16-byte offset is used by every Buffer accessor below.
	/// </summary>
	internal unsafe static gx.Buffer* cqp(gx* array)
	{
		return (gx.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	internal unsafe static OdGeCurve3d** cqr(gz* array)
	{
		return (OdGeCurve3d**)(*(int*)array);
	}

	internal unsafe static gz.Buffer* cqs(gz* array)
	{
		return (gz.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	internal unsafe static au* cqu(gy* array)
	{
		return (au*)(*(int*)array);
	}

	internal unsafe static gy.Buffer* cqv(gy* array)
	{
		return (gy.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	/// <summary>
	/// Adds one to the first int of the buffer header. The same pattern repeats for the other
	/// Buffer types.
	/// </summary>
	internal unsafe static void cqx(gz.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	internal unsafe static void cqz(gy.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	internal unsafe static void crd(OdGeCurve3d** objects, int numObjects)
	{
	}

	internal unsafe static OdGeCurve3d** cri(gz.Buffer* buffer)
	{
		return (OdGeCurve3d**)((ulong)buffer + 16UL);
	}

	internal unsafe static au* crk(gy.Buffer* buffer)
	{
		return (au*)((ulong)buffer + 16UL);
	}

	/// <summary>
	/// Copies 4-byte pointer slots. num is the source minus the destination, so the source element
	/// is read at the destination address plus num. A null destination is skipped but still
	/// advanced.
	/// </summary>
	internal unsafe static void crn(OdGeCurve3d** pDestination, OdGeCurve3d** pSource, int numObjects)
	{
		if (numObjects != 0)
		{
			int num = (int)((long)pSource - (long)pDestination);
			do
			{
				numObjects--;
				if (pDestination != null)
				{
					*(int*)pDestination = *(int*)((byte*)pDestination + num);
				}
				pDestination = (OdGeCurve3d**)((ulong)pDestination + 4UL);
			}
			while (numObjects != 0);
		}
	}

	internal unsafe static void crd(OdGeCurve3d** pObject)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool cro()
	{
		return false;
	}

	/// <summary>
	/// Here num is the destination minus the source, the reverse of crn. crw receives the
	/// destination first.
	/// </summary>
	internal unsafe static void crq(au* pDestination, au* pSource, int numObjects)
	{
		if (numObjects != 0)
		{
			int num = (int)((long)pDestination - (long)pSource);
			do
			{
				numObjects--;
				Module1.crw((au*)((byte*)pSource + num), pSource);
				pSource = (au*)((ulong)pSource + 4UL);
			}
			while (numObjects != 0);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool crr()
	{
		return false;
	}

	internal unsafe static void crv(OdGeCurve3d** pObject, OdGeCurve3d** value)
	{
		if (pObject != null)
		{
			*(int*)pObject = *(int*)value;
		}
	}

	/// <summary>
	/// Copies x, y and z at byte offsets 0, 8 and 16.
	/// </summary>
	internal unsafe static OdGePoint3d* cjo(OdGePoint3d* point, OdGePoint3d* source)
	{
		*(double*)point = *(double*)source;
		*(double*)((ulong)point + 8UL) = *(double*)((ulong)source + 8UL);
		*(double*)((ulong)point + 16UL) = *(double*)((ulong)source + 16UL);
		return point;
	}

	internal unsafe static double* asDblArray(OdGePoint3d* pnt)
	{
		return (double*)pnt;
	}

	internal unsafe static iv* crx(iv* pointer, OdDbLayerTableRecord* pObject, OdRxObjMod modifier)
	{
		*(int*)pointer = (int)pObject;
		return pointer;
	}

	internal unsafe static OdDbLayerTableRecord* csc(iv* pointer)
	{
		return (OdDbLayerTableRecord*)(*(int*)pointer);
	}

	internal unsafe static OdDbObjectId* cse(au* array, int arrayIndex)
	{
		return (OdDbObjectId*)(arrayIndex * 4 + *(int*)array);
	}

	internal unsafe static OdGePoint3d* csg(gw* array, int arrayIndex)
	{
		// Points are three doubles, 24 bytes. Example: index 2 is 48 bytes in.
		return (OdGePoint3d*)(arrayIndex * 24 + *(int*)array);
	}

	internal unsafe static OdGePoint3d* csh(gw* array)
	{
		return (OdGePoint3d*)(*(int*)array);
	}

	internal unsafe static gw.Buffer* csi(gw* array)
	{
		return (gw.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	/// <summary>
	/// True when any bit of cb is set in nFlags.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool csj(int nFlags, int cb)
	{
		bool result;
		if ((nFlags & cb) != 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Sets the bits of cb when bAdd is true, and clears them otherwise.
	/// </summary>
	internal unsafe static void csk(ref int nFlags, int cb, [MarshalAs(UnmanagedType.U1)] bool bAdd)
	{
		if (bAdd)
		{
			nFlags |= cb;
		}
		else
		{
			nFlags &= ~cb;
		}
	}

	internal unsafe static io.Buffer* csp(io* array)
	{
		return (io.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	internal unsafe static OdDbFullSubentPath* csq(io.Buffer* buffer)
	{
		return (OdDbFullSubentPath*)((ulong)buffer + 16UL);
	}

	internal unsafe static void cst(io.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	internal unsafe static void csw(je.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	/// <summary>
	/// Zeroes the three 4-byte fields of the subentity id.
	/// </summary>
	internal unsafe static OdDbSubentId* csy(OdDbSubentId* subentId)
	{
		*(int*)subentId = 0;
		*(int*)((ulong)subentId + 4UL) = 0;
		*(int*)((ulong)subentId + 8UL) = 0;
		return subentId;
	}

	internal unsafe static void ctb(OdDbStub** objects, int numObjects)
	{
	}

	internal unsafe static OdDbStub** ctc(je.Buffer* buffer)
	{
		return (OdDbStub**)((ulong)buffer + 16UL);
	}

	internal unsafe static je.Buffer* cte(je* array)
	{
		return (je.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	internal unsafe static double* asDblArray(OdGeVector3d* vec)
	{
		return (double*)vec;
	}

	internal unsafe static OdGePoint3d* asPnt3d(double* pnt)
	{
		return (OdGePoint3d*)pnt;
	}

	internal unsafe static OdGeVector3d* asVec3d(double* vec)
	{
		return (OdGeVector3d*)vec;
	}

	internal unsafe static OdGeVector3d* cti(OdGeVector3d* vector, OdGeVector3d* source)
	{
		*(double*)vector = *(double*)source;
		*(double*)((ulong)vector + 8UL) = *(double*)((ulong)source + 8UL);
		*(double*)((ulong)vector + 16UL) = *(double*)((ulong)source + 16UL);
		return vector;
	}

	/// <summary>
	/// Matrix rows are four doubles, 32 bytes. Example: row 2 starts 64 bytes in.
	/// </summary>
	internal unsafe static double* ctj(OdGeMatrix3d* matrix, int row)
	{
		return (double*)((byte*)matrix + row * 32);
	}

	internal unsafe static double* esg(OdGeMatrix3d* matrix, int row)
	{
		return (double*)((byte*)matrix + row * 32);
	}

	/// <summary>
	/// Passes the data pointers from ctr and cts to ctp and returns the same array.
	/// </summary>
	internal unsafe static au* ctm(au* array)
	{
		OdDbObjectId* ptr = Module1.cts(array);
		Module1.ctp(array, Module1.ctr(array), ptr);
		return array;
	}

	internal unsafe static OdDbObjectId* ctn(au* array)
	{
		return Module1.ctr(array);
	}

	internal unsafe static OdDbObjectId* cto(au* array)
	{
		return Module1.cts(array);
	}

	internal unsafe static OdDbObjectId* cks(OdDbObjectId* id, OdDbStub* objectId)
	{
		*(int*)id = (int)objectId;
		return id;
	}

	internal unsafe static void cty(jg* array)
	{
		Module1.cul((jg.Buffer*)((ulong)(*(int*)array) - 16UL));
	}

	internal unsafe static jg.Buffer* cuf(jg* array)
	{
		return (jg.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	internal unsafe static fv.Buffer* cui(fv* array)
	{
		return (fv.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	internal unsafe static OdString* cuj(jg.Buffer* buffer)
	{
		return (OdString*)((ulong)buffer + 16UL);
	}

	internal unsafe static void cum(jg.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	internal unsafe static GcPlDSDEntry* cun(fv.Buffer* buffer)
	{
		return (GcPlDSDEntry*)((ulong)buffer + 16UL);
	}

	internal unsafe static void cuq(fv.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	/// <summary>
	/// Reallocates a string array's buffer to hold at least len elements. The int at header +4 is
	/// the grow step. A positive step rounds the new capacity to a multiple of it. Zero or a
	/// negative step grows by a percentage instead. force_size skips all growth rules and uses len
	/// exactly.
	/// </summary>
	internal unsafe static void cus(jg* array, int len, [MarshalAs(UnmanagedType.U1)] bool may_use_realloc, [MarshalAs(UnmanagedType.U1)] bool force_size)
	{
		jg.Buffer* ptr = (jg.Buffer*)((ulong)(*(int*)array) - 16UL);
		int num = *(int*)((ulong)ptr + 4UL);
		int num2 = len;
		if (!force_size)
		{
			if (num > 0)
			{
				// With a positive step the capacity starts at twice len or at old step plus len,
				// then is rounded by the step. Example: step 8, len 10 above both the value at +8
				// and the step gives 20, and (20 - 1) / 8 * 8 = 16.
				if (len > *(int*)((ulong)ptr + 8UL) && len > num)
				{
					num2 = len << 1;
				}
				else
				{
					num2 = num + len;
				}
				// A step of zero would divide by zero here. That is why this branch runs only when
				// num > 0.
				num2 = unchecked((num2 - 1) / num) * num;
			}
			else
			{
				// With a negative step the growth is a percentage of the length at header +12.
				// Example: length 10, step -50 gives 10 * -50 / -100 + 10 = 15. The result is
				// never below len.
				num2 = *(int*)((ulong)ptr + 12UL);
				num2 = num2 * num / -100 + num2;
				if (num2 < len)
				{
					num2 = len;
				}
			}
		}
		jg.Buffer* ptr2 = Module1.cvs(num2, num);
		int num3 = *(int*)((ulong)ptr + 12UL);
		int num4;
		// Only min(old length, len) elements are copied, so shrinking drops the tail.
		if (num3 < len)
		{
			num4 = num3;
		}
		else
		{
			num4 = len;
		}
		int num5 = num4;
		OdString* pSource = (OdString*)((ulong)ptr + 16UL);
		if (num4 != 0)
		{
			// This is the byte distance between the old and new data areas, so one moving pointer
			// reaches both. Each element is 4 bytes.
			int num6 = (int)((long)ptr2 + 16L - ((long)ptr + 16L));
			do
			{
				num5--;
				Module1.cux((OdString*)((byte*)pSource + num6), pSource);
				pSource = (OdString*)((ulong)pSource + 4UL);
			}
			while (num5 != 0);
		}
		*(int*)((ulong)ptr2 + 12UL) = num4;
		*(int*)array = (int)((ulong)ptr2 + 16UL);
		Module1.cul(ptr);
	}

	/// <summary>
	/// Copies OdString elements between ranges that may overlap. If destination lies before the
	/// source or past its end, the copy runs forward. Otherwise it runs backward from the last
	/// element so no source element is overwritten before it is read. Example: 3 elements,
	/// destination one slot after source, copies slot 2, then 1, then 0.
	/// </summary>
	internal unsafe static void cuw(OdString* pDestination, OdString* pSource, int numObjects)
	{
		byte* destination = (byte*)pDestination;
		byte* source = (byte*)pSource;
		if (destination <= source || destination >= source + numObjects * 4)
		{
			int num = (int)(destination - source);
			for (OdString* ptr = pSource; numObjects != 0; ptr = (OdString*)((ulong)ptr + 4UL))
			{
				numObjects--;
				Module1.eef((OdString*)((byte*)ptr + num), ptr);
			}
			return;
		}
		byte* ptr2 = destination + numObjects * 4;
		int num3 = (int)(source - destination);
		while (numObjects != 0)
		{
			numObjects--;
			ptr2 -= 4;
			Module1.eef((OdString*)ptr2, (OdString*)(ptr2 + num3));
		}
	}

	/// <summary>
	/// Constructs in place at pObject. The flag stays false only if construction throws. The
	/// finally block then releases the memory, matching placement-new cleanup. A null pObject is a
	/// no-op.
	/// </summary>
	internal unsafe static void cux(OdString* pObject)
	{
		OdString* result = pObject;
		bool flag = false;
		try
		{
			if (pObject == null)
			{
				flag = true;
			}
			else
			{
				Module1.ekq(pObject);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)result, (void*)pObject);
			}
		}
	}

	/// <summary>
	/// Destroys the elements in reverse order, last to first.
	/// </summary>
	internal unsafe static void cuy(OdString* objects, int numObjects)
	{
		if (numObjects != 0)
		{
			OdString* ptr = (OdString*)((byte*)objects + numObjects * 4);
			do
			{
				numObjects--;
				ptr = (OdString*)((ulong)ptr - 4UL);
				Module1.eeq(ptr);
			}
			while (numObjects != 0);
		}
	}

	/// <summary>
	/// Same overlap rule as cuw, for 8-byte GcPlDSDEntry elements.
	/// </summary>
	internal unsafe static void cva(GcPlDSDEntry* pDestination, GcPlDSDEntry* pSource, int numObjects)
	{
		byte* destination = (byte*)pDestination;
		byte* source = (byte*)pSource;
		if (destination <= source || destination >= source + numObjects * 8)
		{
			int num = (int)(destination - source);
			for (GcPlDSDEntry* ptr = pSource; numObjects != 0; ptr = (GcPlDSDEntry*)((ulong)ptr + 8UL))
			{
				numObjects--;
				Module1.ekr((GcPlDSDEntry*)((byte*)ptr + num), ptr);
			}
			return;
		}
		byte* ptr2 = destination + numObjects * 8;
		int num3 = (int)(source - destination);
		while (numObjects != 0)
		{
			numObjects--;
			ptr2 -= 8;
			Module1.ekr((GcPlDSDEntry*)ptr2, (GcPlDSDEntry*)(ptr2 + num3));
		}
	}

	internal unsafe static void cvb(GcPlDSDEntry* pObject)
	{
		GcPlDSDEntry* result = pObject;
		bool flag = false;
		try
		{
			if (pObject == null)
			{
				flag = true;
			}
			else
			{
				Module1.ekp(pObject);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)result, (void*)pObject);
			}
		}
	}

	/// <summary>
	/// The flag byte at +4 decides ownership. The buffer at +0 is released only when that byte is
	/// zero.
	/// </summary>
	internal unsafe static void cvf(jg.reallocator* reallocator)
	{
		if (*(sbyte*)((ulong)reallocator + 4UL) == 0)
		{
			Module1.cul((jg.Buffer*)(*(int*)reallocator));
		}
	}

	internal unsafe static void cvk(OdString* pDestination, OdString* pSource, int numObjects)
	{
		if (numObjects != 0)
		{
			int num = (int)((long)pDestination - (long)pSource);
			do
			{
				int num2 = numObjects - 1;
				numObjects = num2;
				OdString* ptr = (OdString*)((byte*)pSource + num);
				Module1.eef(ptr, pSource);
				pSource = (OdString*)((ulong)pSource + 4UL);
			}
			while (numObjects != 0);
		}
	}

	/// <summary>
	/// Fills the elements from the end toward the start, constructing each as a copy of value.
	/// </summary>
	internal unsafe static void cvl(OdString* pDestination, int numObjects, OdString* value)
	{
		if (numObjects != 0)
		{
			OdString* ptr = (OdString*)((byte*)pDestination + numObjects * 4);
			do
			{
				numObjects--;
				ptr = (OdString*)((ulong)ptr - 4UL);
				Module1.cux(ptr, value);
			}
			while (numObjects != 0);
		}
	}

	internal unsafe static void cvl(OdString* pDestination, OdString* pSource, int numObjects)
	{
		if (numObjects != 0)
		{
			int num = (int)((long)pDestination - (long)pSource);
			do
			{
				int num2 = numObjects - 1;
				numObjects = num2;
				OdString* ptr = (OdString*)((byte*)pSource + num);
				Module1.cux(ptr, pSource);
				pSource = (OdString*)((ulong)pSource + 4UL);
			}
			while (numObjects != 0);
		}
	}

	internal unsafe static void cuy(OdString* pObject)
	{
		Module1.eeq(pObject);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool cvm()
	{
		return false;
	}

	internal unsafe static void cvq(GcPlDSDEntry* pDestination, GcPlDSDEntry* pSource, int numObjects)
	{
		if (numObjects != 0)
		{
			int num = (int)((long)pDestination - (long)pSource);
			do
			{
				int num2 = numObjects - 1;
				numObjects = num2;
				GcPlDSDEntry* ptr = (GcPlDSDEntry*)((byte*)pSource + num);
				Module1.ekr(ptr, pSource);
				pSource = (GcPlDSDEntry*)((ulong)pSource + 8UL);
			}
			while (numObjects != 0);
		}
	}

	internal unsafe static void cvr(GcPlDSDEntry* pDestination, int numObjects, GcPlDSDEntry* value)
	{
		if (numObjects != 0)
		{
			GcPlDSDEntry* ptr = (GcPlDSDEntry*)((byte*)pDestination + numObjects * 8);
			do
			{
				numObjects--;
				ptr = (GcPlDSDEntry*)((ulong)ptr - 8UL);
				Module1.cvb(ptr, value);
			}
			while (numObjects != 0);
		}
	}

	/// <summary>
	/// Always runs the destructor. Bit 1 of flags also frees the memory, as a scalar deleting
	/// destructor does. The returned pointer is dangling in that case.
	/// </summary>
	internal unsafe static void* cvt(OdString* str, uint flags)
	{
		Module1.eeq(str);
		if ((flags & 1U) != 0U)
		{
			delete((void*)str);
		}
		return (void*)str;
	}

	internal unsafe static void cux(OdString* pObject, OdString* value)
	{
		OdString* result = pObject;
		bool flag = false;
		try
		{
			if (pObject == null)
			{
				flag = true;
			}
			else
			{
				Module1.cvy(pObject, value);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)result, (void*)pObject);
			}
		}
	}

	internal unsafe static void cvb(GcPlDSDEntry* pObject, GcPlDSDEntry* value)
	{
		GcPlDSDEntry* result = pObject;
		bool flag = false;
		try
		{
			if (pObject == null)
			{
				flag = true;
			}
			else
			{
				Module1.ekp(pObject, value);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)result, (void*)pObject);
			}
		}
	}

	internal unsafe static void cvr(GcPlDSDEntry* pDestination, GcPlDSDEntry* pSource, int numObjects)
	{
		if (numObjects != 0)
		{
			int num = (int)((long)pDestination - (long)pSource);
			do
			{
				int num2 = numObjects - 1;
				numObjects = num2;
				GcPlDSDEntry* ptr = (GcPlDSDEntry*)((byte*)pSource + num);
				Module1.cvb(ptr, pSource);
				pSource = (GcPlDSDEntry*)((ulong)pSource + 8UL);
			}
			while (numObjects != 0);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool cvv()
	{
		return false;
	}

	internal unsafe static OdString* cvy(OdString* str)
	{
		Module1.ekq(str);
		return str;
	}

	internal unsafe static void cwa(fv* array)
	{
		GcPlDSDEntry* ptr = Module1.cwl(array);
		Module1.cwg(array, Module1.cwk(array), ptr);
	}

	internal unsafe static GcPlDSDEntry* cwd(fv* array)
	{
		return Module1.cwk(array);
	}

	internal unsafe static GcPlDSDEntry* cwe(fv* array)
	{
		return Module1.cwl(array);
	}

	internal unsafe static void cvr(GcPlDSDEntry* pDestination, int numObjects)
	{
		if (numObjects != 0)
		{
			GcPlDSDEntry* ptr = (GcPlDSDEntry*)((byte*)pDestination + numObjects * 8);
			do
			{
				numObjects--;
				ptr = (GcPlDSDEntry*)((ulong)ptr - 8UL);
				Module1.cvb(ptr);
			}
			while (numObjects != 0);
		}
	}

	internal unsafe static GcPlDSDEntry* esi(fv* array)
	{
		return (GcPlDSDEntry*)(*(int*)array);
	}

	internal unsafe static void cwn(OdGeBoundBlock2d* block)
	{
		OdGeEntity2d* val = (OdGeEntity2d*)block;
		Module1.elc(val);
	}

	internal unsafe static jj.Buffer* cwt(jj* array)
	{
		return (jj.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	internal unsafe static char** cwu(jj.Buffer* buffer)
	{
		return (char**)((ulong)buffer + 16UL);
	}

	internal unsafe static void cwx(jj.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	internal unsafe static void cxb(char** objects, int numObjects)
	{
	}

	internal unsafe static void cxd(char** pDestination, char** pSource, int numObjects)
	{
		if (numObjects != 0)
		{
			int num = (int)((long)pSource - (long)pDestination);
			do
			{
				numObjects--;
				if (pDestination != null)
				{
					*(int*)pDestination = *(int*)((byte*)pDestination + num);
				}
				pDestination = (char**)((ulong)pDestination + 4UL);
			}
			while (numObjects != 0);
		}
	}

	internal unsafe static void cxb(char** pObject)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool cxe()
	{
		return false;
	}

	internal unsafe static void cxh(char** pObject, char** value)
	{
		if (pObject != null)
		{
			*(int*)pObject = *(int*)value;
		}
	}

	internal unsafe static OdGePoint2d* cxi(OdGePoint2d* point)
	{
		*(double*)point = 0.0;
		*(double*)((ulong)point + 8UL) = 0.0;
		return point;
	}

	internal unsafe static jl.Buffer* cxp(jl* array)
	{
		return (jl.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	internal unsafe static GcPlPlotConfigInfo* cxq(jl.Buffer* buffer)
	{
		return (GcPlPlotConfigInfo*)((ulong)buffer + 16UL);
	}

	internal unsafe static void cxt(jl.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	internal unsafe static void cxz(GcPlPlotConfigInfo* pDestination, GcPlPlotConfigInfo* pSource, int numObjects)
	{
		if (numObjects != 0)
		{
			int num = (int)((long)pDestination - (long)pSource);
			do
			{
				int num2 = numObjects - 1;
				numObjects = num2;
				GcPlPlotConfigInfo* ptr = (GcPlPlotConfigInfo*)((byte*)pSource + num);
				Module1.cyc(ptr, pSource);
				pSource = (GcPlPlotConfigInfo*)((ulong)pSource + 8UL);
			}
			while (numObjects != 0);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool cya()
	{
		return false;
	}

	internal unsafe static void cyc(GcPlPlotConfigInfo* pObject, GcPlPlotConfigInfo* value)
	{
		GcPlPlotConfigInfo* result = pObject;
		bool flag = false;
		try
		{
			if (pObject == null)
			{
				flag = true;
			}
			else
			{
				Module1.elf(pObject, value);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)result, (void*)pObject);
			}
		}
	}

	/// <summary>
	/// Same destructor-then-optional-free contract as cvt, for the plot factory.
	/// </summary>
	internal unsafe static void* cyd(GcPlPlotFactory* factory, uint flags)
	{
		Module1.elo(factory);
		if ((flags & 1U) != 0U)
		{
			delete((void*)factory);
		}
		return (void*)factory;
	}

	/// <summary>
	/// The reference counter lives 8 bytes into the object.
	/// </summary>
	internal unsafe static void cye(jn* self)
	{
		OdRefCounter* ptr = (OdRefCounter*)((ulong)self + 8UL);
		Module1.eeb(ptr);
	}

	internal unsafe static int cyg(jn* self)
	{
		return Module1.edz((OdRefCounter*)((ulong)self + 8UL));
	}

	internal unsafe static GcPlPlotPageInfo* cyj(jo* pointer)
	{
		return (GcPlPlotPageInfo*)(*(int*)pointer);
	}

	internal unsafe static void* cyk(uint s)
	{
		return odrxAlloc(s);
	}

	internal unsafe static void cyl(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static jo* cyn(jo* pointer, GcPlPlotPageInfo* pObject, OdRxObjMod modifier)
	{
		*(int*)pointer = (int)pObject;
		return pointer;
	}

	internal unsafe static void cyq(jn* self)
	{
		Module1.emj((GcPlPlotPageInfo*)self);
	}

	/// <summary>
	/// Wraps the native progress pointer without taking ownership (the false argument). The event
	/// is raised through a new PlotReactorManager, which is also passed as the sender.
	/// </summary>
	internal unsafe static void cyu(CPlotReactor* reactor, GcPlPlotProgress* pPlotProgress, GcPlPlotReactor.PlotType type)
	{
		IntPtr intPtr = new IntPtr((void*)pPlotProgress);
		BeginPlotEventArgs e = new BeginPlotEventArgs(new PlotProgress(intPtr, false), (PlotType)type);
		PlotReactorManager plotReactorManager = new PlotReactorManager();
		plotReactorManager.raise_BeginPlot(plotReactorManager, e);
	}
}
