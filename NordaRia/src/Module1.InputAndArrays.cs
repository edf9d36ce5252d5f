/*
 * Connects native editor, array and plot callbacks to managed objects by reading and writing raw
 * memory at fixed byte offsets. Managed objects sit behind GCHandles whose values are stored as
 * 32-bit ints in native slots. An Alloc helper fills a slot, Get and Set helpers reopen the handle
 * from it, and a Free helper releases it and zeroes the slot, so a slot needs an Alloc before any
 * Get or Set and only one Free. The point filter and monitor callbacks read their handler and
 * editor slots and pass input on to managed delegates. The array helpers assume that the array's
 * first 4 bytes hold a data pointer, with a 16-byte header just before that data.
 */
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
	/// Reads the int in the slot back into an IntPtr and turns it into the GCHandle it came from.
	/// The target is then cast to Jig, and that cast throws if the target is some other type.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Jig GetGcRootJig(GcRootJig* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		return (Jig)gchandle.Target;
	}

	/// <summary>
	/// Allocates a new GCHandle that keeps the entity reachable and stores it in the slot. The
	/// handle must be released with FreeGcRootEntity, or the entity is never collected.
	/// </summary>
	internal unsafe static GcRootEntity* AllocGcRootEntity(GcRootEntity* handle, Entity t)
	{
		// GCHandle.Alloc with no type argument gives a normal handle, which keeps t reachable but
		// does not pin it. The handle's value is written as an int into the 4-byte slot.
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(int*)handle = intPtr.ToInt32();
		return handle;
	}

	/// <summary>
	/// Frees the handle recorded in the slot and then writes 0 there. After this, a Get on the same
	/// slot needs a new Alloc first.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeGcRootEntity(GcRootEntity* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		gchandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Same lookup as GetGcRootJig, with the target cast to Entity.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Entity GetGcRootEntity(GcRootEntity* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		return (Entity)gchandle.Target;
	}

	/// <summary>
	/// Same as AllocGcRootEntity, for a DrawJig. FreeGcRootDrawJig releases the handle and zeroes
	/// the slot.
	/// </summary>
	internal unsafe static GcRootDrawJig* AllocGcRootDrawJig(GcRootDrawJig* handle, DrawJig t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(int*)handle = intPtr.ToInt32();
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeGcRootDrawJig(GcRootDrawJig* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		gchandle.Free();
		*(int*)handle = 0;
	}

	[SecuritySafeCritical]
	internal unsafe static DrawJig GetGcRootDrawJig(GcRootDrawJig* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		return (DrawJig)gchandle.Target;
	}

	internal unsafe static int DrawableMouseHit(OdGiDrawable* drawable, uint nSubentId, uint nMouseFlags, int bReset)
	{
		return 0;
	}

	internal unsafe static OdGiDrawable.DrawableType GetDrawableType(OdGiDrawable* drawable)
	{
		return OdGiDrawable.DrawableType.kGeometry;
	}

	/// <summary>
	/// The native filter object holds the editor's handle slot at byte 4 and the handler slot at
	/// byte 8. With no handler attached, the method returns at once and builds no event args.
	/// Otherwise the combined delegate calls each subscriber in turn, with the editor as sender and
	/// one shared PointFilterEventArgs that wraps the native input and output. Each normal return
	/// is eOk.
	/// </summary>
	internal unsafe static Oda.OdResult OnPointFilterInputPoint(GcMgPointFilter* filter, GcEdInputPoint* input, GcEdInputPointFilterResult* output)
	{
		GcMgPointFilter* ptr = (GcMgPointFilter*)((byte*)filter + 8);
		// GetGcRootPointFilterHandler and DerefGcRootPointFilterHandler read the same slot in the
		// same way. This null test keeps Invoke from being called on an empty handler.
		if (Module1.GetGcRootPointFilterHandler((GcRootPointFilterEventHandler*)ptr) != null)
		{
			PointFilterEventArgs pointFilterEventArgs = new PointFilterEventArgs(input, output, filter);
			Module1.DerefGcRootPointFilterHandler((GcRootPointFilterEventHandler*)ptr).Invoke(Module1.GetGcRootEditor((GcRootEditor*)((byte*)filter + 4)), pointFilterEventArgs);
		}
		return Oda.OdResult.eOk;
	}

	/// <summary>
	/// The filter counts as empty when the target in the handler slot is null. That is the case
	/// before any Add and after the last handler is removed.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsPointFilterEmpty(GcMgPointFilter* filter)
	{
		return Module1.GetGcRootPointFilterHandler((GcRootPointFilterEventHandler*)((byte*)filter + 8)) == null;
	}

	/// <summary>
	/// Delegate.Combine with a null current target returns evt alone, so the first Add needs no
	/// special case. Adding the same delegate twice makes it run twice for each input point.
	/// SetGcRootPointFilterHandler only replaces the target, so the handle in the slot must already
	/// be allocated.
	/// </summary>
	internal unsafe static void AddPointFilterHandler(GcMgPointFilter* filter, PointFilterEventHandler evt)
	{
		Module1.SetGcRootPointFilterHandler((GcRootPointFilterEventHandler*)((byte*)filter + 8), (PointFilterEventHandler)System.Delegate.Combine(Module1.GetGcRootPointFilterHandler((GcRootPointFilterEventHandler*)((byte*)filter + 8)), evt));
	}

	/// <summary>
	/// Delegate.Remove takes out only the last matching occurrence, so a handler that was added
	/// twice needs two removals. Removing a handler that was never added leaves the list unchanged.
	/// </summary>
	internal unsafe static void RemovePointFilterHandler(GcMgPointFilter* filter, PointFilterEventHandler evt)
	{
		// Removing the last handler leaves a null target, which IsPointFilterEmpty then reports as empty.
		Module1.SetGcRootPointFilterHandler((GcRootPointFilterEventHandler*)((byte*)filter + 8), (PointFilterEventHandler)System.Delegate.Remove(Module1.GetGcRootPointFilterHandler((GcRootPointFilterEventHandler*)((byte*)filter + 8)), evt));
	}

	/// <summary>
	/// Same layout and rules as OnPointFilterInputPoint, for the point monitor.
	/// </summary>
	internal unsafe static Oda.OdResult OnPointMonitorInputPoint(GcMgPointMonitor* monitor, GcEdInputPoint* input, GcEdInputPointMonitorResult* output)
	{
		GcMgPointMonitor* ptr = (GcMgPointMonitor*)((byte*)monitor + 8);
		if (Module1.GetGcRootPointMonitorHandler((GcRootPointMonitorEventHandler*)ptr) != null)
		{
			PointMonitorEventArgs pointMonitorEventArgs = new PointMonitorEventArgs(input, output, monitor);
			Module1.DerefGcRootPointMonitorHandler((GcRootPointMonitorEventHandler*)ptr).Invoke(Module1.GetGcRootEditor((GcRootEditor*)((byte*)monitor + 4)), pointMonitorEventArgs);
		}
		return Oda.OdResult.eOk;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsPointMonitorEmpty(GcMgPointMonitor* monitor)
	{
		return Module1.GetGcRootPointMonitorHandler((GcRootPointMonitorEventHandler*)((byte*)monitor + 8)) == null;
	}

	/// <summary>
	/// The same Combine and Remove rules as in the point filter helpers apply to the monitor's slot
	/// at byte 8.
	/// </summary>
	internal unsafe static void AddPointMonitorHandler(GcMgPointMonitor* monitor, PointMonitorEventHandler evt)
	{
		Module1.SetGcRootPointMonitorHandler((GcRootPointMonitorEventHandler*)((byte*)monitor + 8), (PointMonitorEventHandler)System.Delegate.Combine(Module1.GetGcRootPointMonitorHandler((GcRootPointMonitorEventHandler*)((byte*)monitor + 8)), evt));
	}

	internal unsafe static void RemovePointMonitorHandler(GcMgPointMonitor* monitor, PointMonitorEventHandler evt)
	{
		Module1.SetGcRootPointMonitorHandler((GcRootPointMonitorEventHandler*)((byte*)monitor + 8), (PointMonitorEventHandler)System.Delegate.Remove(Module1.GetGcRootPointMonitorHandler((GcRootPointMonitorEventHandler*)((byte*)monitor + 8)), evt));
	}

	[SecuritySafeCritical]
	internal unsafe static Editor GetGcRootEditor(GcRootEditor* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		return (Editor)gchandle.Target;
	}

	/// <summary>
	/// Replaces the Target of the handle already in the slot instead of allocating a new handle.
	/// The slot value therefore stays the same and the native side keeps a valid handle. Setting
	/// null keeps the handle allocated with an empty target.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static GcRootPointFilterEventHandler* SetGcRootPointFilterHandler(GcRootPointFilterEventHandler* handle, PointFilterEventHandler t)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		gchandle.Target = t;
		return handle;
	}

	/// <summary>
	/// Returns null once the target has been set to null, and IsPointFilterEmpty relies on that.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static PointFilterEventHandler GetGcRootPointFilterHandler(GcRootPointFilterEventHandler* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		return (PointFilterEventHandler)gchandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static PointFilterEventHandler DerefGcRootPointFilterHandler(GcRootPointFilterEventHandler* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		return (PointFilterEventHandler)gchandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static GcRootPointMonitorEventHandler* SetGcRootPointMonitorHandler(GcRootPointMonitorEventHandler* handle, PointMonitorEventHandler t)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		gchandle.Target = t;
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static PointMonitorEventHandler GetGcRootPointMonitorHandler(GcRootPointMonitorEventHandler* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		return (PointMonitorEventHandler)gchandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static PointMonitorEventHandler DerefGcRootPointMonitorHandler(GcRootPointMonitorEventHandler* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)(*(&intPtr));
		return (PointMonitorEventHandler)gchandle.Target;
	}

	/// <summary>
	/// The element address is the data pointer plus the index times 4, the pointer size used
	/// throughout these helpers; index 3 gives data + 12. No bounds check is done, so the index
	/// must be below the array's length.
	/// </summary>
	internal unsafe static OdGeCurve3d** CurveArrayAt(OdGeCurve3dPtrArray* array, int arrayIndex)
	{
		return (OdGeCurve3d**)(arrayIndex * 4 + *(int*)array);
	}

	internal unsafe static OdDbObjectId* ObjectIdArrayData(OdDbObjectIdArray* array)
	{
		return (OdDbObjectId*)(*(int*)array);
	}

	internal unsafe static gx.Buffer* cqp(gx* array)
	{
		return (gx.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	internal unsafe static OdGeCurve3d** CurveArrayData(OdGeCurve3dPtrArray* array)
	{
		return (OdGeCurve3d**)(*(int*)array);
	}

	/// <summary>
	/// The buffer header starts 16 bytes before the data pointer. CurveArrayBufferData adds the 16
	/// back, so the two calls undo each other.
	/// </summary>
	internal unsafe static OdGeCurve3dPtrArray.Buffer* CurveArrayBuffer(OdGeCurve3dPtrArray* array)
	{
		return (OdGeCurve3dPtrArray.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	internal unsafe static OdDbObjectIdArray* ObjectIdArraysData(OdDbObjectIdArrayArray* array)
	{
		return (OdDbObjectIdArray*)(*(int*)array);
	}

	internal unsafe static OdDbObjectIdArrayArray.Buffer* ObjectIdArraysBuffer(OdDbObjectIdArrayArray* array)
	{
		return (OdDbObjectIdArrayArray.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	/// <summary>
	/// Raises the int at the start of the buffer header by one. Nothing in this method lowers it
	/// again.
	/// </summary>
	internal unsafe static void CurveArrayBufferAddRef(OdGeCurve3dPtrArray.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	internal unsafe static void ObjectIdArraysBufferAddRef(OdDbObjectIdArrayArray.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	internal unsafe static void DestroyCurvePointers(OdGeCurve3d** objects, int numObjects)
	{
	}

	internal unsafe static OdGeCurve3d** CurveArrayBufferData(OdGeCurve3dPtrArray.Buffer* buffer)
	{
		return (OdGeCurve3d**)((ulong)buffer + 16UL);
	}

	internal unsafe static OdDbObjectIdArray* ObjectIdArraysBufferData(OdDbObjectIdArrayArray.Buffer* buffer)
	{
		return (OdDbObjectIdArray*)((ulong)buffer + 16UL);
	}

	/// <summary>
	/// Copies 4-byte pointer slots. offset is the source minus the destination, so the source element
	/// is read at the destination address plus offset. A null destination is skipped but still
	/// advanced.
	/// </summary>
	internal unsafe static void CopyCurvePointerRange(OdGeCurve3d** pDestination, OdGeCurve3d** pSource, int numObjects)
	{
		if (numObjects != 0)
		{
			// Example: a destination at 200 and a source at 240 give an offset of 40, so the slot
			// at 204 is filled from 244.
			int offset = (int)((long)pSource - (long)pDestination);
			do
			{
				numObjects--;
				if (pDestination != null)
				{
					*(int*)pDestination = *(int*)((byte*)pDestination + offset);
				}
				pDestination = (OdGeCurve3d**)((ulong)pDestination + 4UL);
			}
			while (numObjects != 0);
		}
	}

	internal unsafe static void DestroyCurvePointers(OdGeCurve3d** pObject)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool cro()
	{
		return false;
	}

	/// <summary>
	/// Here offset is the destination minus the source, the reverse of CopyCurvePointerRange. CopyOdDbObjectIdArray receives the
	/// destination first.
	/// </summary>
	internal unsafe static void CopyObjectIdArrays(OdDbObjectIdArray* pDestination, OdDbObjectIdArray* pSource, int numObjects)
	{
		if (numObjects != 0)
		{
			int offset = (int)((long)pDestination - (long)pSource);
			do
			{
				numObjects--;
				// Each call gets the destination element first, found by adding the offset to the
				// current source. The stride is 4 bytes, so each OdDbObjectIdArray element is just
				// its data pointer.
				Module1.CopyOdDbObjectIdArray((OdDbObjectIdArray*)((byte*)pSource + offset), pSource);
				pSource = (OdDbObjectIdArray*)((ulong)pSource + 4UL);
			}
			while (numObjects != 0);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool crr()
	{
		return false;
	}

	/// <summary>
	/// Copies one 4-byte pointer value. When pObject is null, nothing is read or written.
	/// </summary>
	internal unsafe static void CopyCurvePointer(OdGeCurve3d** pObject, OdGeCurve3d** value)
	{
		if (pObject != null)
		{
			*(int*)pObject = *(int*)value;
		}
	}

	/// <summary>
	/// Copies x, y and z as three doubles at offsets 0, 8 and 16, so a point takes 24 bytes, which
	/// matches the stride in Point3dArrayAt.
	/// </summary>
	internal unsafe static OdGePoint3d* CopyGePoint3d(OdGePoint3d* point, OdGePoint3d* source)
	{
		*(double*)point = *(double*)source;
		*(double*)((ulong)point + 8UL) = *(double*)((ulong)source + 8UL);
		*(double*)((ulong)point + 16UL) = *(double*)((ulong)source + 16UL);
		return point;
	}

	/// <summary>
	/// Reinterprets the point in place as its three coordinates, with x at index 0. No copy is
	/// made, so writes through the result change the point itself.
	/// </summary>
	internal unsafe static double* asDblArray(OdGePoint3d* pnt)
	{
		return (double*)pnt;
	}

	/// <summary>
	/// Writes the raw pointer into the smart-pointer slot. The modifier is not read and no
	/// reference count is changed here.
	/// </summary>
	internal unsafe static OdDbLayerTableRecordPtr* AttachLayerTableRecordPtr(OdDbLayerTableRecordPtr* pointer, OdDbLayerTableRecord* pObject, OdRxObjMod modifier)
	{
		*(int*)pointer = (int)pObject;
		return pointer;
	}

	internal unsafe static OdDbLayerTableRecord* GetLayerTableRecordFromPtr(OdDbLayerTableRecordPtr* pointer)
	{
		return (OdDbLayerTableRecord*)(*(int*)pointer);
	}

	/// <summary>
	/// Uses the same 4-byte stride as CurveArrayAt, since each object id is a single pointer-sized
	/// word.
	/// </summary>
	internal unsafe static OdDbObjectId* ObjectIdArrayAt(OdDbObjectIdArray* array, int arrayIndex)
	{
		return (OdDbObjectId*)(arrayIndex * 4 + *(int*)array);
	}

	/// <summary>
	/// Uses a 24-byte stride, three doubles per point, so index 2 lands at data + 48.
	/// </summary>
	internal unsafe static OdGePoint3d* Point3dArrayAt(OdGePoint3dArray* array, int arrayIndex)
	{
		return (OdGePoint3d*)(arrayIndex * 24 + *(int*)array);
	}

	internal unsafe static OdGePoint3d* Point3dArrayData(OdGePoint3dArray* array)
	{
		return (OdGePoint3d*)(*(int*)array);
	}

	internal unsafe static OdGePoint3dArray.Buffer* Point3dArrayBuffer(OdGePoint3dArray* array)
	{
		return (OdGePoint3dArray.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	/// <summary>
	/// Returns true when nFlags and cb share any set bit. For example, nFlags 5 and cb 6 share the
	/// bit of value 4 and give true, while cb 2 gives false. A cb of 0 always gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsAnyFlagSet(int nFlags, int cb)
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
	/// Adds cb's bits with OR or clears them with AND NOT, and leaves every other bit as it was.
	/// For example, nFlags 5 with cb 4 and bAdd false gives 1.
	/// </summary>
	internal unsafe static void SetOrClearFlags(ref int nFlags, int cb, [MarshalAs(UnmanagedType.U1)] bool bAdd)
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

	/// <summary>
	/// Follows the same 16-byte header rule as the other array buffers.
	/// </summary>
	internal unsafe static OdDbFullSubentPathArray.Buffer* FullSubentPathArrayBuffer(OdDbFullSubentPathArray* array)
	{
		return (OdDbFullSubentPathArray.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	internal unsafe static OdDbFullSubentPath* FullSubentPathArrayBufferData(OdDbFullSubentPathArray.Buffer* buffer)
	{
		return (OdDbFullSubentPath*)((ulong)buffer + 16UL);
	}

	internal unsafe static void FullSubentPathArrayBufferAddRef(OdDbFullSubentPathArray.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	internal unsafe static void StubArrayBufferAddRef(OdDbStubPtrArray.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	/// <summary>
	/// Zeroes three 4-byte fields at offsets 0, 4 and 8, which together make up the whole id as
	/// written here.
	/// </summary>
	internal unsafe static OdDbSubentId* ZeroSubentId(OdDbSubentId* subentId)
	{
		*(int*)subentId = 0;
		*(int*)((ulong)subentId + 4UL) = 0;
		*(int*)((ulong)subentId + 8UL) = 0;
		return subentId;
	}

	internal unsafe static void DestroyStubPointers(OdDbStub** objects, int numObjects)
	{
	}

	internal unsafe static OdDbStub** StubArrayBufferData(OdDbStubPtrArray.Buffer* buffer)
	{
		return (OdDbStub**)((ulong)buffer + 16UL);
	}

	internal unsafe static OdDbStubPtrArray.Buffer* StubArrayBuffer(OdDbStubPtrArray* array)
	{
		return (OdDbStubPtrArray.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	internal unsafe static double* asDblArray(OdGeVector3d* vec)
	{
		return (double*)vec;
	}

	/// <summary>
	/// asPnt3d and asVec3d reinterpret three consecutive doubles in place, the reverse of
	/// asDblArray.
	/// </summary>
	internal unsafe static OdGePoint3d* asPnt3d(double* pnt)
	{
		return (OdGePoint3d*)pnt;
	}

	internal unsafe static OdGeVector3d* asVec3d(double* vec)
	{
		return (OdGeVector3d*)vec;
	}

	/// <summary>
	/// Does the same three-double copy as CopyGePoint3d, for a vector, and returns the destination.
	/// </summary>
	internal unsafe static OdGeVector3d* CopyGeVector3d(OdGeVector3d* vector, OdGeVector3d* source)
	{
		*(double*)vector = *(double*)source;
		*(double*)((ulong)vector + 8UL) = *(double*)((ulong)source + 8UL);
		*(double*)((ulong)vector + 16UL) = *(double*)((ulong)source + 16UL);
		return vector;
	}

	/// <summary>
	/// Each row is 32 bytes, or four doubles, so the matrix is read as 4 by 4 in row order; row 2
	/// starts at byte 64. GeMatrix3dRowAt computes the same address.
	/// </summary>
	internal unsafe static double* GeMatrix3dRow(OdGeMatrix3d* matrix, int row)
	{
		return (double*)((byte*)matrix + row * 32);
	}

	internal unsafe static double* GeMatrix3dRowAt(OdGeMatrix3d* matrix, int row)
	{
		return (double*)((byte*)matrix + row * 32);
	}

	/// <summary>
	/// Passes the data pointers from OdDbObjectIdArrayBegin and OdDbObjectIdArrayEnd to EraseOdDbObjectIdArrayRange and returns the same array.
	/// </summary>
	internal unsafe static OdDbObjectIdArray* ClearObjectIdArray(OdDbObjectIdArray* array)
	{
		OdDbObjectId* ptr = Module1.OdDbObjectIdArrayEnd(array);
		Module1.EraseOdDbObjectIdArrayRange(array, Module1.OdDbObjectIdArrayBegin(array), ptr);
		return array;
	}

	internal unsafe static OdDbObjectId* GetObjectIdArrayBegin(OdDbObjectIdArray* array)
	{
		return Module1.OdDbObjectIdArrayBegin(array);
	}

	internal unsafe static OdDbObjectId* GetObjectIdArrayEnd(OdDbObjectIdArray* array)
	{
		return Module1.OdDbObjectIdArrayEnd(array);
	}

	/// <summary>
	/// Stores the stub pointer itself in the id's first 4 bytes; no lookup is done.
	/// </summary>
	internal unsafe static OdDbObjectId* ObjectIdFromStub(OdDbObjectId* id, OdDbStub* objectId)
	{
		*(int*)id = (int)objectId;
		return id;
	}

	/// <summary>
	/// Releases the buffer found 16 bytes before the data pointer. The data pointer in the array is
	/// left as it was.
	/// </summary>
	internal unsafe static void DestroyStringArray(OdStringArray* array)
	{
		Module1.ReleaseOdStringArrayBuffer((OdStringArray.Buffer*)((ulong)(*(int*)array) - 16UL));
	}

	internal unsafe static OdStringArray.Buffer* StringArrayBuffer(OdStringArray* array)
	{
		return (OdStringArray.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	internal unsafe static GcPlDSDEntryArray.Buffer* DsdEntryArrayBuffer(GcPlDSDEntryArray* array)
	{
		return (GcPlDSDEntryArray.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	internal unsafe static OdString* StringArrayBufferData(OdStringArray.Buffer* buffer)
	{
		return (OdString*)((ulong)buffer + 16UL);
	}

	internal unsafe static void AddRefStringArrayBuffer(OdStringArray.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	internal unsafe static GcPlDSDEntry* DsdEntryArrayBufferData(GcPlDSDEntryArray.Buffer* buffer)
	{
		return (GcPlDSDEntry*)((ulong)buffer + 16UL);
	}

	internal unsafe static void AddRefDsdEntryArrayBuffer(GcPlDSDEntryArray.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	/// <summary>
	/// Moves the string array into a newly allocated buffer and then releases the old one. The
	/// header ints used are the grow step at offset 4, a value at offset 8 that is compared with
	/// len, and the element count at offset 12. With force_size the new capacity is exactly len.
	/// Otherwise a positive step rounds the capacity to a multiple of the step, and a zero or
	/// negative step is read as a percentage of the current count.
	/// </summary>
	internal unsafe static void ReallocStringArrayBuffer(OdStringArray* array, int len, [MarshalAs(UnmanagedType.U1)] bool may_use_realloc, [MarshalAs(UnmanagedType.U1)] bool force_size)
	{
		OdStringArray.Buffer* oldBuffer = (OdStringArray.Buffer*)((ulong)(*(int*)array) - 16UL);
		int growLength = *(int*)((ulong)oldBuffer + 4UL);
		int newCapacity = len;
		if (!force_size)
		{
			if (growLength > 0)
			{
				// Example: with step 8, len 10 and a value of 8 at offset 8, len exceeds both, so
				// the capacity becomes 20 and is then rounded down to 16. With len 5 instead, the
				// capacity becomes 13 and then 8. In both branches the result stays at least len.
				if (len > *(int*)((ulong)oldBuffer + 8UL) && len > growLength)
				{
					newCapacity = len << 1;
				}
				else
				{
					newCapacity = growLength + len;
				}
				// A step of zero would divide by zero here. That is why this branch runs only when
				// growLength > 0.
				newCapacity = unchecked((newCapacity - 1) / growLength) * growLength;
			}
			else
			{
				// Example: a count of 10 and a step of -50 give 10 * -50 / -100 + 10 = 15. A step
				// of 0 gives 10, and any result below len is raised to len.
				newCapacity = *(int*)((ulong)oldBuffer + 12UL);
				newCapacity = newCapacity * growLength / -100 + newCapacity;
				if (newCapacity < len)
				{
					newCapacity = len;
				}
			}
		}
		// The grow step is passed on, so the new buffer keeps the same growth rule.
		OdStringArray.Buffer* newBuffer = Module1.AllocateOdStringArrayBuffer(newCapacity, growLength);
		// Only min(old count, len) elements carry over, so shrinking drops the tail; with len 3
		// and 5 old strings, 3 are copied.
		int oldLength = *(int*)((ulong)oldBuffer + 12UL);
		int copyLength;
		if (oldLength < len)
		{
			copyLength = oldLength;
		}
		else
		{
			copyLength = len;
		}
		int remaining = copyLength;
		OdString* pSource = (OdString*)((ulong)oldBuffer + 16UL);
		if (copyLength != 0)
		{
			// The offset moves each source element to the matching slot in the new buffer, with 4
			// bytes per element.
			int offset = (int)((long)newBuffer + 16L - ((long)oldBuffer + 16L));
			do
			{
				remaining--;
				Module1.ConstructStringElement((OdString*)((byte*)pSource + offset), pSource);
				pSource = (OdString*)((ulong)pSource + 4UL);
			}
			while (remaining != 0);
		}
		*(int*)((ulong)newBuffer + 12UL) = copyLength;
		*(int*)array = (int)((ulong)newBuffer + 16UL);
		// The release comes last because the copy loop reads from the old buffer.
		Module1.ReleaseOdStringArrayBuffer(oldBuffer);
	}

	/// <summary>
	/// Copy-constructs numObjects strings from source to destination and handles overlap the way
	/// memmove does. When the destination is at or before the source, or starts past the end of the
	/// source range, it copies front to back. Otherwise it copies back to front, so no source
	/// element is overwritten before it is read.
	/// </summary>
	internal unsafe static void MoveStringElements(OdString* pDestination, OdString* pSource, int numObjects)
	{
		byte* destination = (byte*)pDestination;
		byte* source = (byte*)pSource;
		if (destination <= source || destination >= source + numObjects * 4)
		{
			int offset = (int)(destination - source);
			for (OdString* ptr = pSource; numObjects != 0; ptr = (OdString*)((ulong)ptr + 4UL))
			{
				numObjects--;
				Module1.OdStringCopyConstruct((OdString*)((byte*)ptr + offset), ptr);
			}
			return;
		}
		// Example: with the source at 100, the destination at 104 and three strings, the ranges
		// overlap. ptr2 starts at 116 and fills 112 from 108, then 108 from 104, then 104 from
		// 100.
		byte* ptr2 = destination + numObjects * 4;
		int num3 = (int)(source - destination);
		while (numObjects != 0)
		{
			numObjects--;
			ptr2 -= 4;
			Module1.OdStringCopyConstruct((OdString*)ptr2, (OdString*)(ptr2 + num3));
		}
	}

	/// <summary>
	/// flag becomes true once construction returns, or at once for a null pointer. If
	/// OdStringConstruct throws, flag is still false, and the finally block passes the memory to
	/// delete before the exception goes on. A null pObject is accepted and nothing is constructed.
	/// </summary>
	internal unsafe static void ConstructStringElement(OdString* pObject)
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
				Module1.OdStringConstruct(pObject);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(result, pObject);
			}
		}
	}

	/// <summary>
	/// Destroys the elements from last to first, the reverse of construction order. ptr starts one
	/// element past the end, so three elements at 100 are destroyed at 108, 104 and 100.
	/// </summary>
	internal unsafe static void DestroyStringElements(OdString* objects, int numObjects)
	{
		if (numObjects != 0)
		{
			OdString* ptr = (OdString*)((byte*)objects + numObjects * 4);
			do
			{
				numObjects--;
				ptr = (OdString*)((ulong)ptr - 4UL);
				Module1.OdStringDestroy(ptr);
			}
			while (numObjects != 0);
		}
	}

	/// <summary>
	/// Same overlap rule as MoveStringElements, for 8-byte GcPlDSDEntry elements.
	/// </summary>
	internal unsafe static void MoveDsdEntryElements(GcPlDSDEntry* pDestination, GcPlDSDEntry* pSource, int numObjects)
	{
		byte* destination = (byte*)pDestination;
		byte* source = (byte*)pSource;
		if (destination <= source || destination >= source + numObjects * 8)
		{
			int offset = (int)(destination - source);
			for (GcPlDSDEntry* ptr = pSource; numObjects != 0; ptr = (GcPlDSDEntry*)((ulong)ptr + 8UL))
			{
				numObjects--;
				Module1.GcPlDSDEntryAssign((GcPlDSDEntry*)((byte*)ptr + offset), ptr);
			}
			return;
		}
		byte* ptr2 = destination + numObjects * 8;
		int num3 = (int)(source - destination);
		while (numObjects != 0)
		{
			numObjects--;
			ptr2 -= 8;
			Module1.GcPlDSDEntryAssign((GcPlDSDEntry*)ptr2, (GcPlDSDEntry*)(ptr2 + num3));
		}
	}

	internal unsafe static void ConstructDsdEntryElement(GcPlDSDEntry* pObject)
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
				Module1.GcPlDSDEntryConstruct(pObject);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(result, pObject);
			}
		}
	}

	/// <summary>
	/// The byte at offset 4 decides whether the buffer pointer at offset 0 is released. When that
	/// byte is nonzero, the buffer is left alone.
	/// </summary>
	internal unsafe static void DestroyStringArrayReallocator(OdStringArray.reallocator* reallocator)
	{
		if (*(sbyte*)((ulong)reallocator + 4UL) == 0)
		{
			Module1.ReleaseOdStringArrayBuffer((OdStringArray.Buffer*)(*(int*)reallocator));
		}
	}

	/// <summary>
	/// Copy-constructs each destination string from its source counterpart, front to back, with no
	/// overlap check. MoveStringElements handles ranges that overlap.
	/// </summary>
	internal unsafe static void CopyStringElements(OdString* pDestination, OdString* pSource, int numObjects)
	{
		if (numObjects != 0)
		{
			int offset = (int)((long)pDestination - (long)pSource);
			do
			{
				numObjects--;
				OdString* ptr = (OdString*)((byte*)pSource + offset);
				Module1.OdStringCopyConstruct(ptr, pSource);
				pSource = (OdString*)((ulong)pSource + 4UL);
			}
			while (numObjects != 0);
		}
	}

	/// <summary>
	/// Constructs numObjects copies of value, filling from the last slot back to the first.
	/// </summary>
	internal unsafe static void ConstructStringElements(OdString* pDestination, int numObjects, OdString* value)
	{
		if (numObjects != 0)
		{
			OdString* ptr = (OdString*)((byte*)pDestination + numObjects * 4);
			do
			{
				numObjects--;
				ptr = (OdString*)((ulong)ptr - 4UL);
				Module1.ConstructStringElement(ptr, value);
			}
			while (numObjects != 0);
		}
	}

	/// <summary>
	/// Uses the same walk as CopyStringElements but goes through ConstructStringElement. That call
	/// skips a null destination and hands the memory to delete if construction throws.
	/// </summary>
	internal unsafe static void ConstructStringElements(OdString* pDestination, OdString* pSource, int numObjects)
	{
		if (numObjects != 0)
		{
			int offset = (int)((long)pDestination - (long)pSource);
			do
			{
				numObjects--;
				OdString* ptr = (OdString*)((byte*)pSource + offset);
				Module1.ConstructStringElement(ptr, pSource);
				pSource = (OdString*)((ulong)pSource + 4UL);
			}
			while (numObjects != 0);
		}
	}

	internal unsafe static void DestroyStringElements(OdString* pObject)
	{
		Module1.OdStringDestroy(pObject);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool cvm()
	{
		return false;
	}

	/// <summary>
	/// Uses GcPlDSDEntryAssign rather than a construct call, unlike ConstructDsdEntryElements,
	/// stepping 8 bytes per entry.
	/// </summary>
	internal unsafe static void CopyDsdEntryElements(GcPlDSDEntry* pDestination, GcPlDSDEntry* pSource, int numObjects)
	{
		if (numObjects != 0)
		{
			int offset = (int)((long)pDestination - (long)pSource);
			do
			{
				numObjects--;
				GcPlDSDEntry* ptr = (GcPlDSDEntry*)((byte*)pSource + offset);
				Module1.GcPlDSDEntryAssign(ptr, pSource);
				pSource = (GcPlDSDEntry*)((ulong)pSource + 8UL);
			}
			while (numObjects != 0);
		}
	}

	internal unsafe static void ConstructDsdEntryElements(GcPlDSDEntry* pDestination, int numObjects, GcPlDSDEntry* value)
	{
		if (numObjects != 0)
		{
			GcPlDSDEntry* ptr = (GcPlDSDEntry*)((byte*)pDestination + numObjects * 8);
			do
			{
				numObjects--;
				ptr = (GcPlDSDEntry*)((ulong)ptr - 8UL);
				Module1.ConstructDsdEntryElement(ptr, value);
			}
			while (numObjects != 0);
		}
	}

	/// <summary>
	/// Always runs the string destructor, and frees the memory as well when bit 0 of flags is set.
	/// The pointer is returned in both cases, and after a free it must not be dereferenced.
	/// </summary>
	internal unsafe static void* OdStringDeletingDestructor(OdString* str, uint flags)
	{
		Module1.OdStringDestroy(str);
		if ((flags & 1U) != 0U)
		{
			delete(str);
		}
		return str;
	}

	internal unsafe static void ConstructStringElement(OdString* pObject, OdString* value)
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
				Module1.InitOdString(pObject, value);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(result, pObject);
			}
		}
	}

	/// <summary>
	/// Does the same guarded construction as ConstructStringElement, copying from value.
	/// </summary>
	internal unsafe static void ConstructDsdEntryElement(GcPlDSDEntry* pObject, GcPlDSDEntry* value)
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
				Module1.GcPlDSDEntryConstruct(pObject, value);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(result, pObject);
			}
		}
	}

	internal unsafe static void ConstructDsdEntryElements(GcPlDSDEntry* pDestination, GcPlDSDEntry* pSource, int numObjects)
	{
		if (numObjects != 0)
		{
			int offset = (int)((long)pDestination - (long)pSource);
			do
			{
				numObjects--;
				GcPlDSDEntry* ptr = (GcPlDSDEntry*)((byte*)pSource + offset);
				Module1.ConstructDsdEntryElement(ptr, pSource);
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

	internal unsafe static OdString* InitOdString(OdString* str)
	{
		Module1.OdStringConstruct(str);
		return str;
	}

	/// <summary>
	/// Passes the full begin-to-end range to EraseDsdEntryArrayRange.
	/// </summary>
	internal unsafe static void ClearDsdEntryArray(GcPlDSDEntryArray* array)
	{
		GcPlDSDEntry* ptr = Module1.DsdEntryArrayEnd(array);
		Module1.EraseDsdEntryArrayRange(array, Module1.DsdEntryArrayBegin(array), ptr);
	}

	internal unsafe static GcPlDSDEntry* GetDsdEntryArrayBegin(GcPlDSDEntryArray* array)
	{
		return Module1.DsdEntryArrayBegin(array);
	}

	internal unsafe static GcPlDSDEntry* GetDsdEntryArrayEnd(GcPlDSDEntryArray* array)
	{
		return Module1.DsdEntryArrayEnd(array);
	}

	internal unsafe static void ConstructDsdEntryElements(GcPlDSDEntry* pDestination, int numObjects)
	{
		if (numObjects != 0)
		{
			GcPlDSDEntry* ptr = (GcPlDSDEntry*)((byte*)pDestination + numObjects * 8);
			do
			{
				numObjects--;
				ptr = (GcPlDSDEntry*)((ulong)ptr - 8UL);
				Module1.ConstructDsdEntryElement(ptr);
			}
			while (numObjects != 0);
		}
	}

	internal unsafe static GcPlDSDEntry* DsdEntryArrayDataPtr(GcPlDSDEntryArray* array)
	{
		return (GcPlDSDEntry*)(*(int*)array);
	}

	/// <summary>
	/// Destroys the block through its OdGeEntity2d base by reinterpreting the same address. No
	/// memory is freed here.
	/// </summary>
	internal unsafe static void DestroyBoundBlock2d(OdGeBoundBlock2d* block)
	{
		OdGeEntity2d* val = (OdGeEntity2d*)block;
		Module1.OdGeEntity2dDestroy(val);
	}

	internal unsafe static CharPtrArray.Buffer* CharPtrArrayBuffer(CharPtrArray* array)
	{
		return (CharPtrArray.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	internal unsafe static char** CharPtrArrayBufferData(CharPtrArray.Buffer* buffer)
	{
		return (char**)((ulong)buffer + 16UL);
	}

	internal unsafe static void AddRefCharPtrArrayBuffer(CharPtrArray.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	internal unsafe static void DestroyCharPtrElements(char** objects, int numObjects)
	{
	}

	/// <summary>
	/// Uses the same offset scheme and null skip as CopyCurvePointerRange. Only the pointer values
	/// are copied, not the characters they point to.
	/// </summary>
	internal unsafe static void ConstructCharPtrElements(char** pDestination, char** pSource, int numObjects)
	{
		if (numObjects != 0)
		{
			int offset = (int)((long)pSource - (long)pDestination);
			do
			{
				numObjects--;
				if (pDestination != null)
				{
					*(int*)pDestination = *(int*)((byte*)pDestination + offset);
				}
				pDestination = (char**)((ulong)pDestination + 4UL);
			}
			while (numObjects != 0);
		}
	}

	internal unsafe static void DestroyCharPtrElements(char** pObject)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool cxe()
	{
		return false;
	}

	internal unsafe static void ConstructCharPtrElement(char** pObject, char** value)
	{
		if (pObject != null)
		{
			*(int*)pObject = *(int*)value;
		}
	}

	/// <summary>
	/// Sets x and y, the two doubles at offsets 0 and 8, to zero.
	/// </summary>
	internal unsafe static OdGePoint2d* ZeroPoint2d(OdGePoint2d* point)
	{
		*(double*)point = 0.0;
		*(double*)((ulong)point + 8UL) = 0.0;
		return point;
	}

	internal unsafe static GcPlPlotConfigInfoArray.Buffer* PlotConfigInfoArrayBuffer(GcPlPlotConfigInfoArray* array)
	{
		return (GcPlPlotConfigInfoArray.Buffer*)((ulong)(*(int*)array) - 16UL);
	}

	internal unsafe static GcPlPlotConfigInfo* PlotConfigInfoArrayBufferData(GcPlPlotConfigInfoArray.Buffer* buffer)
	{
		return (GcPlPlotConfigInfo*)((ulong)buffer + 16UL);
	}

	internal unsafe static void AddRefPlotConfigInfoArrayBuffer(GcPlPlotConfigInfoArray.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	/// <summary>
	/// Copy-constructs each config info through ConstructPlotConfigInfoElement, stepping 8 bytes
	/// per element.
	/// </summary>
	internal unsafe static void ConstructPlotConfigInfoElements(GcPlPlotConfigInfo* pDestination, GcPlPlotConfigInfo* pSource, int numObjects)
	{
		if (numObjects != 0)
		{
			int offset = (int)((long)pDestination - (long)pSource);
			do
			{
				numObjects--;
				GcPlPlotConfigInfo* ptr = (GcPlPlotConfigInfo*)((byte*)pSource + offset);
				Module1.ConstructPlotConfigInfoElement(ptr, pSource);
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

	internal unsafe static void ConstructPlotConfigInfoElement(GcPlPlotConfigInfo* pObject, GcPlPlotConfigInfo* value)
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
				Module1.GcPlPlotConfigInfoCopyConstruct(pObject, value);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(result, pObject);
			}
		}
	}

	/// <summary>
	/// Same destructor-then-optional-free contract as OdStringDeletingDestructor, for the plot factory.
	/// </summary>
	internal unsafe static void* PlotFactoryDeletingDestructor(GcPlPlotFactory* factory, uint flags)
	{
		Module1.GcPlPlotFactoryDestroy(factory);
		if ((flags & 1U) != 0U)
		{
			delete(factory);
		}
		return factory;
	}

	/// <summary>
	/// The reference counter sits 8 bytes into the object, and PlotPageInfoImplRefCount reads that
	/// same counter.
	/// </summary>
	internal unsafe static void AddRefPlotPageInfoImpl(RefCountedPlotPageInfo* self)
	{
		OdRefCounter* ptr = (OdRefCounter*)((ulong)self + 8UL);
		Module1.OdRefCounterIncrement(ptr);
	}

	internal unsafe static int PlotPageInfoImplRefCount(RefCountedPlotPageInfo* self)
	{
		return Module1.OdRefCounterValue((OdRefCounter*)((ulong)self + 8UL));
	}

	internal unsafe static GcPlPlotPageInfo* PlotPageInfoPtrGet(GcPlPlotPageInfoPtr* pointer)
	{
		return (GcPlPlotPageInfo*)(*(int*)pointer);
	}

	/// <summary>
	/// The memory comes from odrxAlloc and must be returned through FreePlotPageInfoImpl, which
	/// calls odrxFree.
	/// </summary>
	internal unsafe static void* AllocPlotPageInfoImpl(uint s)
	{
		return odrxAlloc(s);
	}

	internal unsafe static void FreePlotPageInfoImpl(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Does the same raw store as AttachLayerTableRecordPtr; the modifier is not read.
	/// </summary>
	internal unsafe static GcPlPlotPageInfoPtr* AttachPlotPageInfoPtr(GcPlPlotPageInfoPtr* pointer, GcPlPlotPageInfo* pObject, OdRxObjMod modifier)
	{
		*(int*)pointer = (int)pObject;
		return pointer;
	}

	/// <summary>
	/// The release goes through the GcPlPlotPageInfo view of the same address.
	/// </summary>
	internal unsafe static void ReleasePlotPageInfoImpl(RefCountedPlotPageInfo* self)
	{
		Module1.GcPlPlotPageInfoRelease((GcPlPlotPageInfo*)self);
	}

	/// <summary>
	/// Wraps the native progress pointer in a PlotProgress and converts the plot type by a cast. It
	/// then raises BeginPlot on a PlotReactorManager created for this call, which is also passed as
	/// sender. The enum cast keeps the numeric value, so both enums must number the plot types the
	/// same way.
	/// </summary>
	internal unsafe static void OnBeginPlot(CPlotReactor* reactor, GcPlPlotProgress* pPlotProgress, GcPlPlotReactor.PlotType type)
	{
		IntPtr intPtr = new IntPtr(pPlotProgress);
		BeginPlotEventArgs e = new BeginPlotEventArgs(new PlotProgress(intPtr, false), (PlotType)type);
		PlotReactorManager plotReactorManager = new PlotReactorManager();
		plotReactorManager.raise_BeginPlot(plotReactorManager, e);
	}
}
