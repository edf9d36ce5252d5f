using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using NordaRia.ApplicationServices;
using NordaRia.EditorInput;
using NordaRia.Runtime;
using NordaRia.Windows;
using std;

internal partial class Module1
{
	/// <summary>
	/// Raises the managed lock-mode event with the document wrapped from the native pointer. If any
	/// handler vetoes, the change goes back to native code through egq on the same reactor.
	/// </summary>
	internal static unsafe void ccq(DocumentCollectionReactor* a, GcApDocument* pDoc, GcAp.DocLockMode myPreviousMode, GcAp.DocLockMode myCurrentMode, GcAp.DocLockMode currentMode, char* pGlobalCmdName)
	{
		DocumentLockModeChangedEventArgs documentLockModeChangedEventArgs = new DocumentLockModeChangedEventArgs((NordaRia.ApplicationServices.DocumentLockMode)myCurrentMode, (NordaRia.ApplicationServices.DocumentLockMode)myPreviousMode, (NordaRia.ApplicationServices.DocumentLockMode)currentMode, NordaRia.ApplicationServices.Document.Create(pDoc), new string(pGlobalCmdName));
		// The DocumentCollection GCHandle lives 16 bytes into the reactor.
		ccr((ha*)((nint)a + 16)).FireDocumentLockModeChanged(documentLockModeChangedEventArgs);
		if (documentLockModeChangedEventArgs.IsVetoed)
		{
			egq((GcApDocManagerReactor*)a);
		}
	}

	/// <summary>
	/// Turns a stored 32-bit GCHandle value back into its target. The handle must still be
	/// allocated; after ced, cel or similar it has been zeroed and cannot be resolved.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe DocumentCollection ccr(ha* handle)
	{
		// Handles are kept as 32-bit ints, so this layout holds only while pointers are 4 bytes
		// wide.
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		return (DocumentCollection)gCHandle.Target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ccs(CDocumentReactor* a)
	{
		return cao((gf*)((nint)a + 8)) == Application.DocumentManager.MdiActiveDocument;
	}

	/// <summary>
	/// Every document reactor callback below resolves the owning Document from the handle 8 bytes
	/// into the reactor and fires only when that document is the MDI active one, so events from
	/// background drawings are dropped.
	/// </summary>
	internal static unsafe void cct(CDocumentReactor* a, char* cmdStr, fx* al)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)a + 8);
		if (cao((gf*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			cdg((gf*)ptr).FireUnknownCommand(new UnknownCommandEventArgs(new string(cmdStr)));
		}
	}

	internal static unsafe void ccu(CDocumentReactor* a, char* cmdStr)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)a + 8);
		if (cao((gf*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			cdg((gf*)ptr).FireCommandWillStart(new CommandEventArgs(new string(cmdStr)));
		}
	}

	internal static unsafe void ccv(CDocumentReactor* a, char* cmdStr)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)a + 8);
		if (cao((gf*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			cdg((gf*)ptr).FireCommandEnded(new CommandEventArgs(new string(cmdStr)));
		}
	}

	internal static unsafe void ccw(CDocumentReactor* a, char* cmdStr)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)a + 8);
		if (cao((gf*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			cdg((gf*)ptr).FireCommandCancelled(new CommandEventArgs(new string(cmdStr)));
		}
	}

	internal static unsafe void ccx(CDocumentReactor* a, char* cmdStr)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)a + 8);
		if (cao((gf*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			cdg((gf*)ptr).FireCommandFailed(new CommandEventArgs(new string(cmdStr)));
		}
	}

	internal static unsafe void ccy(CDocumentReactor* a, char* firstLine)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)a + 8);
		if (cao((gf*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			cdg((gf*)ptr).FireLispWillStart(new LispWillStartEventArgs(new string(firstLine)));
		}
	}

	internal static unsafe void ccz(CDocumentReactor* a)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)a + 8);
		if (cao((gf*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			cdg((gf*)ptr).FireLispEnded(new EventArgs());
		}
	}

	internal static unsafe void cda(CDocumentReactor* a)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)a + 8);
		if (cao((gf*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			cdg((gf*)ptr).FireLispCancelled(new EventArgs());
		}
	}

	/// <summary>
	/// A veto from a BeginDocumentClose handler is passed to the native editor through egs with
	/// true. Handlers that do not veto let the close go on.
	/// </summary>
	internal static unsafe void cdb(CDocumentReactor* a, OdDbDatabase* pDwg)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)a + 8);
		if (cao((gf*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			DocumentBeginCloseEventArgs documentBeginCloseEventArgs = new DocumentBeginCloseEventArgs();
			cdg((gf*)ptr).FireBeginDocumentClose(documentBeginCloseEventArgs);
			if (documentBeginCloseEventArgs.IsVetoed)
			{
				egs((OdEditorImpl*)odedEditor(), true);
			}
		}
	}

	internal static unsafe void cdc(CDocumentReactor* a, OdDbDatabase* pDwg)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)a + 8);
		if (cao((gf*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			cdg((gf*)ptr).FireCloseAborted(new EventArgs());
		}
	}

	internal static unsafe void cdd(CDocumentReactor* a, OdDbDatabase* pDwg)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)a + 8);
		if (cao((gf*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			cdg((gf*)ptr).FireCloseWillStart(new EventArgs());
		}
	}

	internal static unsafe void cde(CDocumentReactor* a)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)a + 8);
		if (cao((gf*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			cdg((gf*)ptr).FireImpliedSelectionChanged(new EventArgs());
		}
	}

	internal static unsafe void cdf(CDocumentReactor* a)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)a + 8);
		if (cao((gf*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			cdg((gf*)ptr).FireViewChanged(new EventArgs());
		}
	}

	[SecuritySafeCritical]
	internal static unsafe Document cdg(gf* handle)
	{
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		return (Document)gCHandle.Target;
	}

	internal static unsafe hh* cdi(hj* str)
	{
		return (hh*)(*(int*)str);
	}

	internal static unsafe hj.Buffer* cdj(hj* str)
	{
		return (hj.Buffer*)(*(int*)str - 16);
	}

	internal static unsafe void cdk(hj.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	internal static unsafe OdRxEventReactor* cdl(hh* ptr)
	{
		return (OdRxEventReactor*)(*(int*)ptr);
	}

	/// <summary>
	/// The popup event is raised only when the extension handle at +4 still resolves to an object.
	/// </summary>
	internal static unsafe void cds(ContextMenuExtImpl* a)
	{
		ContextMenuExtImpl* ptr = (ContextMenuExtImpl*)((nint)a + 4);
		if (cee((bb*)ptr) != null)
		{
			cef((bb*)ptr).FirePopup(new EventArgs());
		}
	}

	internal static unsafe void cdw(OdEdUIContext* f)
	{
		egk((OdRxObject*)f);
	}

	internal static unsafe void cdx(av* map)
	{
		ceh((bc*)map);
	}

	internal static unsafe void cdy(aw* pair)
	{
		cel((bf*)((nint)pair + 4));
	}

	internal static unsafe void cea(ax* pair)
	{
		cel((bf*)((nint)pair + 4));
	}

	/// <summary>
	/// Prefers a public static Create whose return type is exactly the requested type, and
	/// otherwise falls back to the public parameterless constructor. A Create returning a base or
	/// derived type is ignored.
	/// </summary>
	internal static object ceb(Type type)
	{
		MethodInfo method = type.GetMethod("Create", BindingFlags.Static | BindingFlags.Public);
		if (method != null && method.ReturnType == type)
		{
			return method.Invoke(null, null);
		}
		return Activator.CreateInstance(type);
	}

	internal static unsafe OdEdCommandStack* cec(hs* ptr)
	{
		return (OdEdCommandStack*)(*(int*)ptr);
	}

	/// <summary>
	/// Allocates a normal (strong) GCHandle, which keeps the extension alive until ced frees it.
	/// </summary>
	internal static unsafe bb* bve(bb* a, ContextMenuExtension t)
	{
		IntPtr value2 = (nint)GCHandle.Alloc(t);
		*(int*)a = (int)value2.ToPointer();
		return a;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot so the same slot is not freed twice. Calling this on a
	/// slot that is already zero is not guarded.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void ced(bb* a)
	{
		IntPtr target = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)target;
		gCHandle.Free();
		*(int*)a = 0;
	}

	[SecuritySafeCritical]
	internal static unsafe ContextMenuExtension cee(bb* handle)
	{
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		return (ContextMenuExtension)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe ContextMenuExtension cef(bb* handle)
	{
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		return (ContextMenuExtension)gCHandle.Target;
	}

	/// <summary>
	/// The tree's head pointer sits at +4, and begin/end style iterators are just that node
	/// address.
	/// </summary>
	internal static unsafe bd* cei(bc* tree, bd* result)
	{
		*(int*)result = *(int*)((nint)tree + 4);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool cek(ao* iterator, ao* pOther)
	{
		return *(int*)iterator != *(int*)pOther;
	}

	internal static unsafe bf* bxp(bf* a, MenuItem t)
	{
		IntPtr value2 = (nint)GCHandle.Alloc(t);
		*(int*)a = (int)value2.ToPointer();
		return a;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void cel(bf* a)
	{
		IntPtr target = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)target;
		gCHandle.Free();
		*(int*)a = 0;
	}

	[SecuritySafeCritical]
	internal static unsafe MenuItem cem(bf* handle)
	{
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		return (MenuItem)gCHandle.Target;
	}

	internal static unsafe bd* ceo(bc* tree, bd* result, uint* pKey)
	{
		*(int*)result = cey(tree, pKey);
		return result;
	}

	internal static unsafe void ceq(bp* list)
	{
		delete((void*)(*(int*)((nint)list + 4)));
	}

	internal static unsafe uint* cer(bq._Node* node)
	{
		return (uint*)((nint)node + 12);
	}

	internal static unsafe bm* bxb(bm* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Map ordering is a plain unsigned less-than on the uint keys.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ces(aq* comparer, uint* pLeft, uint* pRight)
	{
		return *pLeft < *pRight;
	}

	internal static unsafe bd* cet(bd* iterator, bq._Node* node, bp* list)
	{
		*(int*)iterator = (int)node;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ceu(ao* iterator, ao* pOther)
	{
		return *(int*)iterator == *(int*)pOther;
	}

	internal static unsafe bq._Node* cev(br* iterator)
	{
		return (bq._Node*)(*(int*)iterator);
	}

	internal static unsafe be* cfa(bq._Node* node)
	{
		return (be*)((nint)node + 12);
	}

	internal static unsafe void cfb(bs* allocator, bq._Node* pNode, uint cNode)
	{
		delete(pNode);
	}

	internal static unsafe ao* cfc(ao* iterator, bq._Node* node, bp* list)
	{
		*(int*)iterator = (int)node;
		return iterator;
	}

	/// <summary>
	/// The head node's first three pointers are left, parent and right, at +0, +4 and +8.
	/// </summary>
	internal static unsafe bq._Node** cfe(bc* tree)
	{
		return (bq._Node**)(*(int*)((nint)tree + 4));
	}

	internal static unsafe bq._Node** cff(bc* tree)
	{
		return (bq._Node**)(*(int*)((nint)tree + 4) + 4);
	}

	/// <summary>
	/// Node layout: links at +0, +4 and +8, the key/value pair at +12 (key, then handle at +16),
	/// the colour byte at +20 and the sentinel flag at +21.
	/// </summary>
	internal static unsafe sbyte* cfg(bq._Node* node)
	{
		return (sbyte*)((nint)node + 20);
	}

	internal static unsafe sbyte* cfh(bq._Node* node)
	{
		return (sbyte*)((nint)node + 21);
	}

	internal static unsafe bq._Node** cfi(bq._Node* node)
	{
		return (bq._Node**)node;
	}

	internal static unsafe bq._Node** cfj(bq._Node* node)
	{
		return (bq._Node**)((nint)node + 4);
	}

	internal static unsafe bq._Node** cfk(bq._Node* node)
	{
		return (bq._Node**)((nint)node + 8);
	}

	internal static unsafe bq* cfl(bq* a, aq* _Parg, bm* _Al)
	{
		aq aq = *_Parg;
		return a;
	}

	internal static unsafe bq._Node* cfm(bs* allocator, uint _Count)
	{
		return cge(_Count, 0);
	}

	internal static unsafe br* cfo(br* iterator, bq._Node* node, bp* list)
	{
		*(int*)iterator = (int)node;
		return iterator;
	}

	/// <summary>
	/// Tears down a red-black subtree without rebalancing: recurse into the right child, free the
	/// node's managed handle, delete the node, then walk left. Byte +21 marks the sentinel head, so
	/// hitting it ends both the recursion and the loop; an empty tree returns at once.
	/// </summary>
	internal static unsafe void cfp(bc* tree, bq._Node* _Rootnode)
	{
		bq._Node* ptr = _Rootnode;
		if (*(sbyte*)((nint)_Rootnode + 21) != 0)
		{
			return;
		}
		do
		{
			bq._Node* ptr2 = (bq._Node*)(*(int*)((nint)_Rootnode + 8));
			cfp(tree, ptr2);
			ptr = (bq._Node*)(*(int*)_Rootnode);
			be* ptr3 = (be*)((nint)_Rootnode + 12);
			// The node's value starts at +12 and its handle sits 4 bytes in, so the GCHandle at
			// +16 must be freed before the node memory goes, or the managed target stays rooted.
			cel((bf*)((nint)ptr3 + 4));
			delete(_Rootnode);
			_Rootnode = ptr;
		}
		while (*(sbyte*)((nint)ptr + 21) == 0);
	}

	internal static unsafe bq._Node** cfr(bc* tree)
	{
		return (bq._Node**)(*(int*)((nint)tree + 4) + 8);
	}

	internal static unsafe bt* cfv(bt* a, aq pLeft)
	{
		return a;
	}

	internal static unsafe ao* cfn(ao* iterator)
	{
		cfw((br*)iterator);
		return iterator;
	}

	internal static unsafe bu* cfy(bc* tree, bu* result, aw* pValue)
	{
		cgf(tree, result, cgt((bp*)tree, pValue), false);
		return result;
	}

	internal static unsafe uint* cfz(be* value)
	{
		return (uint*)value;
	}

	internal static unsafe void cga(sbyte* left, sbyte* right)
	{
		sbyte b = *left;
		*left = *right;
		*right = b;
	}

	internal static unsafe be* cgb(be* value)
	{
		return value;
	}

	internal static unsafe void cgc(bm* allocator, be* value)
	{
		cel((bf*)((nint)value + 4));
	}

	internal static unsafe bs* cgd(bs* a, bm* other)
	{
		return a;
	}

	internal static unsafe void cgg(bm* allocator, be* value)
	{
		cel((bf*)((nint)value + 4));
	}

	internal static unsafe bd* cgi(bd* iterator)
	{
		cgo((br*)iterator);
		return iterator;
	}

	/// <summary>
	/// Largest element count the tree reports, 0x1FFFFFFF, which is 2^29 - 1.
	/// </summary>
	internal static unsafe uint cgk(bc* tree)
	{
		return 536870911u;
	}

	internal static unsafe ao* cgl(ao* iterator)
	{
		cgo((br*)iterator);
		return iterator;
	}

	internal static unsafe uint cgn(bm* allocator)
	{
		return 536870911u;
	}

	internal static unsafe uint* cgp(uint* arg)
	{
		return arg;
	}

	internal static unsafe bf* cgq(bf* arg)
	{
		return arg;
	}

	/// <summary>
	/// Copying a key/handle pair allocates a second GCHandle to the same target rather than sharing
	/// the first one, so each copy owns its handle and must free it on its own (cel at +4).
	/// </summary>
	internal static unsafe aw* cgr(aw* pair, uint* key, bf* handle)
	{
		*(int*)pair = *(int*)key;
		nint num = (nint)pair + 4;
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		IntPtr value2 = (nint)GCHandle.Alloc(gCHandle.Target);
		*(int*)num = (int)value2.ToPointer();
		return pair;
	}

	internal static unsafe aw* cgs(aw* arg)
	{
		return arg;
	}

	internal static unsafe sbyte* cgu(sbyte* arg)
	{
		return arg;
	}

	internal static unsafe void cgw(be* value)
	{
		cel((bf*)((nint)value + 4));
	}

	internal static unsafe bd* cgx(bd* arg)
	{
		return arg;
	}

	internal static unsafe bool* cgy(bool* arg)
	{
		return arg;
	}

	/// <summary>
	/// Scalar deleting destructor form: the handle is always freed, while bit 0 of flags decides
	/// whether the value's own memory is released as well. A flags value of 0 only destructs in
	/// place.
	/// </summary>
	internal static unsafe void* cgz(be* a, uint flags)
	{
		cel((bf*)((nint)a + 4));
		if ((flags & 1) != 0)
		{
			delete(a);
		}
		return a;
	}

	internal static unsafe void cha(be* value)
	{
		cel((bf*)((nint)value + 4));
	}

	internal static unsafe void chb(ck* pair)
	{
		cel((bf*)((nint)pair + 4));
	}

	internal static unsafe ax* chd(ax* pair, uint* key, bf* handle)
	{
		*(int*)pair = *(int*)key;
		nint num = (nint)pair + 4;
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		IntPtr value2 = (nint)GCHandle.Alloc(gCHandle.Target);
		*(int*)num = (int)value2.ToPointer();
		return pair;
	}

	/// <summary>
	/// A null destination counts as constructed with no work done, so the finally block never
	/// deletes; a non-null one is filled by chj, and any exception it throws leaves constructed
	/// false.
	/// </summary>
	internal static unsafe void che(bm* _Alval, be* _Pdest, aw* _Src)
	{
		be* ptr = _Pdest;
		bool constructed = false;
		try
		{
			if (_Pdest == null)
			{
				constructed = true;
			}
			else
			{
				chj(_Pdest, _Src);
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(ptr, _Pdest);
			}
		}
	}

	internal static unsafe bd* chf(bd* arg)
	{
		return arg;
	}

	internal static unsafe bool* chg(bool* arg)
	{
		return arg;
	}

	internal static unsafe void chi(bm* _Alval, be* _Ptr, aw* _Val)
	{
		be* ptr = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
			}
			else
			{
				chj(_Ptr, _Val);
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete(ptr, _Ptr);
			}
		}
	}

	/// <summary>
	/// Builds a tree value from a pair: key copied as is, handle duplicated into a fresh GCHandle.
	/// Every value built here needs its own cel call later, as cgz, cgc and cgw do.
	/// </summary>
	internal static unsafe be* chj(be* a, aw* pOther)
	{
		*(int*)a = *(int*)pOther;
		nint num = (nint)a + 4;
		IntPtr target = new IntPtr(*(int*)((nint)pOther + 4));
		GCHandle gCHandle = (GCHandle)target;
		IntPtr value2 = (nint)GCHandle.Alloc(gCHandle.Target);
		*(int*)num = (int)value2.ToPointer();
		return a;
	}

	internal static unsafe uint* chk(uint* arg)
	{
		return arg;
	}

	internal static unsafe bf* chl(bf* arg)
	{
		return arg;
	}

	internal static unsafe ck* chm(ck* pair, uint* key, bf* handle)
	{
		*(int*)pair = *(int*)key;
		nint num = (nint)pair + 4;
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		IntPtr value2 = (nint)GCHandle.Alloc(gCHandle.Target);
		*(int*)num = (int)value2.ToPointer();
		return pair;
	}

	internal static unsafe void delete(void* p0, void* p1)
	{
	}

	internal static unsafe void chn(_Iterator_base0* iterator, void* container)
	{
	}

	internal static unsafe void* cho(uint s)
	{
		return odrxAlloc(s);
	}

	internal static unsafe void chr(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe fy* chx(fy* a, UserConfigurationManager t)
	{
		IntPtr value = (nint)GCHandle.Alloc(t);
		*(int*)a = (int)value.ToPointer();
		return a;
	}

	/// <summary>
	/// Copy construction: the new slot gets its own GCHandle to the same settings object, so source
	/// and copy are freed independently.
	/// </summary>
	[SpecialName]
	internal static unsafe fy* chx(fy* handle, fy* pOther)
	{
		IntPtr target = new IntPtr(*(int*)pOther);
		GCHandle gCHandle = (GCHandle)target;
		IntPtr value2 = (nint)GCHandle.Alloc(gCHandle.Target);
		*(int*)handle = (int)value2.ToPointer();
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void chy(fy* handle)
	{
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		gCHandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Assignment reuses this handle and only retargets it, so no new GCHandle is allocated; both
	/// slots must already hold live handles.
	/// </summary>
	internal static unsafe fy* chz(fy* handle, fy* pOther)
	{
		UserConfigurationManager target = cia(pOther);
		IntPtr target2 = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target2;
		gCHandle.Target = target;
		return handle;
	}

	[SecuritySafeCritical]
	internal static unsafe UserConfigurationManager cia(fy* handle)
	{
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		return (UserConfigurationManager)gCHandle.Target;
	}

	internal static unsafe void odutDelString(char** pString)
	{
		odutDelBuffer((void**)pString);
	}

	internal static unsafe void cib(GcApProfileManagerReactor* reactor, char* profileName)
	{
	}

	internal static unsafe void cic(GcApProfileManagerReactor* reactor, char* profileName)
	{
	}

	internal static unsafe void cid(GcApProfileManagerReactor* reactor, char* profileName)
	{
	}

	internal static unsafe void cie(GcApProfileManagerReactor* reactor, char* profileName)
	{
	}

	internal static unsafe void cif(GcApProfileManagerReactor* reactor, char* profileName)
	{
	}

	internal static unsafe void cig(GcApProfileManagerReactor* reactor, char* profileName)
	{
	}

	internal static unsafe void cih(GcApProfileManagerReactor* reactor, char* profileName)
	{
	}

	internal static unsafe void cii(GcApProfileManagerReactor* reactor, char* profileName)
	{
	}

	internal static unsafe void cij(GcApProfileManagerReactor* reactor, char* profileName)
	{
	}

	internal static unsafe void cik(GcApProfileManagerReactor* reactor, char* profileName)
	{
	}

	internal static unsafe void ciq(GcEdInputPointFilter* f)
	{
		egk((OdRxObject*)f);
	}

	internal static unsafe void ciw(GcEdInputPointMonitor* f)
	{
		egk((OdRxObject*)f);
	}

	/// <summary>
	/// Same pattern for the input context reactor: the editor handle at +16 is always freed, and
	/// the reactor memory is deleted only when bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* cjb(GcMgInputContextReactor* a, uint flags)
	{
		cje((gg*)((nint)a + 16));
		if ((flags & 1) != 0)
		{
			delete(a);
		}
		return a;
	}

	internal static unsafe void cjc(GcMgInputContextReactor* reactor)
	{
		cje((gg*)((nint)reactor + 16));
	}

	/// <summary>
	/// Starts with a handle to null so that cjf can later retarget it with no allocation; cje must
	/// still free it.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe gg* cjd(gg* a)
	{
		IntPtr value2 = (nint)GCHandle.Alloc(null);
		*(int*)a = (int)value2.ToPointer();
		return a;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void cje(gg* handle)
	{
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		gCHandle.Free();
		*(int*)handle = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe gg* cjf(gg* handle, Editor pOther)
	{
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		gCHandle.Target = pOther;
		return handle;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe gh* cjg(gh* a)
	{
		IntPtr value2 = (nint)GCHandle.Alloc(null);
		*(int*)a = (int)value2.ToPointer();
		return a;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void cjh(gh* handle)
	{
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		gCHandle.Free();
		*(int*)handle = 0;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe gi* cji(gi* handle)
	{
		IntPtr value2 = (nint)GCHandle.Alloc(null);
		*(int*)handle = (int)value2.ToPointer();
		return handle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void cjj(gi* handle)
	{
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		gCHandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Always returns false, so the monitor never claims the nested entity for the given selection
	/// mark.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool cjk(GcEdInputPointMonitor* monitor, au* nestedEntity, int gsSelectionMark)
	{
		return false;
	}
}
