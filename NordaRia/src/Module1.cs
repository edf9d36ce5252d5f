/*
 * Connects native editor callbacks and native container memory to managed objects. Native
 * structures keep managed references as GCHandle values, which are read and written as 32-bit ints
 * in fixed slots. Create and Init methods allocate a handle and store it in a slot. Resolve and
 * Get methods turn the stored value back into the target object. Destroy and Free methods free the
 * handle and zero the slot. The document reactor callbacks find their handle slot at a fixed
 * offset from the reactor pointer and raise a managed event only for the active document. The
 * menu-item helpers work on a tree whose nodes hold left, parent and right pointers, then a key
 * and a handle, then a color byte and a nil flag.
 */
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
	/// handler vetoes, the change goes back to native code through VetoDocumentLockModeChange on the same reactor.
	/// </summary>
	internal static unsafe void OnDocumentLockModeChanged(DocumentCollectionReactor* reactor, GcApDocument* pDoc, GcAp.DocLockMode myPreviousMode, GcAp.DocLockMode myCurrentMode, GcAp.DocLockMode currentMode, char* pGlobalCmdName)
	{
		// The lock modes go to the constructor as current, previous and then the third mode, which
		// is not the order of the parameters. new string(char*) copies the native command name up
		// to its terminating null character.
		DocumentLockModeChangedEventArgs documentLockModeChangedEventArgs = new DocumentLockModeChangedEventArgs((NordaRia.ApplicationServices.DocumentLockMode)myCurrentMode, (NordaRia.ApplicationServices.DocumentLockMode)myPreviousMode, (NordaRia.ApplicationServices.DocumentLockMode)currentMode, NordaRia.ApplicationServices.Document.Create(pDoc), new string(pGlobalCmdName));
		// The DocumentCollection handle slot sits 16 bytes into the reactor. Every handler runs
		// inside FireDocumentLockModeChanged before IsVetoed is read.
		ResolveDocumentCollectionHandle((GcRootDocumentCollection*)((nint)reactor + 16)).FireDocumentLockModeChanged(documentLockModeChangedEventArgs);
		if (documentLockModeChangedEventArgs.IsVetoed)
		{
			// Any single veto is enough; the reactor pointer is passed back reinterpreted as the
			// manager reactor it came from.
			VetoDocumentLockModeChange((GcApDocManagerReactor*)reactor);
		}
	}

	/// <summary>
	/// Turns a stored 32-bit GCHandle value back into its target. The handle must still be
	/// allocated; after DestroyContextMenuExtensionHandle, DestroyMenuItemHandle or similar it has been zeroed and cannot be resolved.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe DocumentCollection ResolveDocumentCollectionHandle(GcRootDocumentCollection* handle)
	{
		// The stored int is widened to IntPtr and cast to GCHandle. A zero slot, left by a Destroy
		// or Free method, makes the cast throw InvalidOperationException. A target of another type
		// makes the cast to DocumentCollection throw.
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		return (DocumentCollection)gCHandle.Target;
	}

	/// <summary>
	/// Uses the same slot as the callbacks below, 8 bytes into the reactor, and compares the
	/// document found there with the MDI active document using ==.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsReactorDocumentActive(CDocumentReactor* reactor)
	{
		return GetDocument((GcRootDocument*)((nint)reactor + 8)) == Application.DocumentManager.MdiActiveDocument;
	}

	internal static unsafe void OnUnknownCommand(CDocumentReactor* reactor, char* cmdStr, fx* al)
	{
		// The document handle slot lies 8 bytes into the reactor; every document callback below
		// uses the same offset. The cmdStr and al arguments are only used as shown here.
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)reactor + 8);
		// Callbacks for documents that are not MDI-active are dropped without raising anything, so
		// background documents never reach managed handlers.
		if (GetDocument((GcRootDocument*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			ResolveDocumentHandle((GcRootDocument*)ptr).FireUnknownCommand(new UnknownCommandEventArgs(new string(cmdStr)));
		}
	}

	internal static unsafe void OnCommandWillStart(CDocumentReactor* reactor, char* cmdStr)
	{
		// Same gate as OnUnknownCommand: only the active document's command-start notification
		// reaches managed code, with the command name copied to a managed string.
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)reactor + 8);
		if (GetDocument((GcRootDocument*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			ResolveDocumentHandle((GcRootDocument*)ptr).FireCommandWillStart(new CommandEventArgs(new string(cmdStr)));
		}
	}

	internal static unsafe void OnCommandEnded(CDocumentReactor* reactor, char* cmdStr)
	{
		// Ended, cancelled and failed commands each go through the same offset-and-active-check
		// path and differ only in which Fire method they call.
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)reactor + 8);
		if (GetDocument((GcRootDocument*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			ResolveDocumentHandle((GcRootDocument*)ptr).FireCommandEnded(new CommandEventArgs(new string(cmdStr)));
		}
	}

	internal static unsafe void OnCommandCancelled(CDocumentReactor* reactor, char* cmdStr)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)reactor + 8);
		if (GetDocument((GcRootDocument*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			ResolveDocumentHandle((GcRootDocument*)ptr).FireCommandCancelled(new CommandEventArgs(new string(cmdStr)));
		}
	}

	internal static unsafe void OnCommandFailed(CDocumentReactor* reactor, char* cmdStr)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)reactor + 8);
		if (GetDocument((GcRootDocument*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			ResolveDocumentHandle((GcRootDocument*)ptr).FireCommandFailed(new CommandEventArgs(new string(cmdStr)));
		}
	}

	internal static unsafe void OnLispWillStart(CDocumentReactor* reactor, char* firstLine)
	{
		// firstLine is copied to a managed string before the event is raised, so handlers never
		// see the native buffer.
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)reactor + 8);
		if (GetDocument((GcRootDocument*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			ResolveDocumentHandle((GcRootDocument*)ptr).FireLispWillStart(new LispWillStartEventArgs(new string(firstLine)));
		}
	}

	internal static unsafe void OnLispEnded(CDocumentReactor* reactor)
	{
		// The Lisp end and cancel notifications carry no data; handlers receive a fresh EventArgs
		// each time.
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)reactor + 8);
		if (GetDocument((GcRootDocument*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			ResolveDocumentHandle((GcRootDocument*)ptr).FireLispEnded(new EventArgs());
		}
	}

	internal static unsafe void OnLispCancelled(CDocumentReactor* reactor)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)reactor + 8);
		if (GetDocument((GcRootDocument*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			ResolveDocumentHandle((GcRootDocument*)ptr).FireLispCancelled(new EventArgs());
		}
	}

	/// <summary>
	/// A veto from a BeginDocumentClose handler is passed to the native editor through SetEditorCloseVeto with
	/// true. Handlers that do not veto let the close go on.
	/// </summary>
	internal static unsafe void OnBeginDocumentClose(CDocumentReactor* reactor, OdDbDatabase* pDwg)
	{
		// Same document slot at +8. The close veto is sent to the editor returned by odedEditor(),
		// not to the reactor.
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)reactor + 8);
		if (GetDocument((GcRootDocument*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			DocumentBeginCloseEventArgs documentBeginCloseEventArgs = new DocumentBeginCloseEventArgs();
			ResolveDocumentHandle((GcRootDocument*)ptr).FireBeginDocumentClose(documentBeginCloseEventArgs);
			if (documentBeginCloseEventArgs.IsVetoed)
			{
				// Only true is ever passed here; when no handler vetoes, nothing is sent.
				SetEditorCloseVeto((OdEditorImpl*)odedEditor(), true);
			}
		}
	}

	internal static unsafe void OnCloseAborted(CDocumentReactor* reactor, OdDbDatabase* pDwg)
	{
		// Abort and will-start notifications for closing are forwarded only for the active
		// document; the pDwg argument is not used.
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)reactor + 8);
		if (GetDocument((GcRootDocument*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			ResolveDocumentHandle((GcRootDocument*)ptr).FireCloseAborted(new EventArgs());
		}
	}

	internal static unsafe void OnCloseWillStart(CDocumentReactor* reactor, OdDbDatabase* pDwg)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)reactor + 8);
		if (GetDocument((GcRootDocument*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			ResolveDocumentHandle((GcRootDocument*)ptr).FireCloseWillStart(new EventArgs());
		}
	}

	internal static unsafe void OnImpliedSelectionChanged(CDocumentReactor* reactor)
	{
		// Selection and view changes are raised with empty EventArgs; which selection or view
		// changed is not passed on.
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)reactor + 8);
		if (GetDocument((GcRootDocument*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			ResolveDocumentHandle((GcRootDocument*)ptr).FireImpliedSelectionChanged(new EventArgs());
		}
	}

	internal static unsafe void OnViewChanged(CDocumentReactor* reactor)
	{
		CDocumentReactor* ptr = (CDocumentReactor*)((nint)reactor + 8);
		if (GetDocument((GcRootDocument*)ptr) == Application.DocumentManager.MdiActiveDocument)
		{
			ResolveDocumentHandle((GcRootDocument*)ptr).FireViewChanged(new EventArgs());
		}
	}

	/// <summary>
	/// Decodes the slot the same way as ResolveDocumentCollectionHandle but casts the target to
	/// Document.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Document ResolveDocumentHandle(GcRootDocument* handle)
	{
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		return (Document)gCHandle.Target;
	}

	/// <summary>
	/// The array object's first int is the address of its element data.
	/// </summary>
	internal static unsafe OdRxEventReactorPtr* EventReactorArrayData(OdRxEventReactorPtrArray* str)
	{
		return (OdRxEventReactorPtr*)(*(int*)str);
	}

	internal static unsafe OdRxEventReactorPtrArray.Buffer* EventReactorArrayBuffer(OdRxEventReactorPtrArray* str)
	{
		// The buffer header sits 16 bytes before the element data, so it is found by subtracting
		// 16 from the data address.
		return (OdRxEventReactorPtrArray.Buffer*)(*(int*)str - 16);
	}

	/// <summary>
	/// The header's first int is the reference count; it is raised by a plain read-add-write.
	/// </summary>
	internal static unsafe void EventReactorArrayBufferAddRef(OdRxEventReactorPtrArray.Buffer* buffer)
	{
		*(int*)buffer = *(int*)buffer + 1;
	}

	/// <summary>
	/// A reactor smart pointer holds the raw reactor address as its first int.
	/// </summary>
	internal static unsafe OdRxEventReactor* GetEventReactor(OdRxEventReactorPtr* ptr)
	{
		return (OdRxEventReactor*)(*(int*)ptr);
	}

	internal static unsafe void OnContextMenuPopup(ContextMenuExtImpl* impl)
	{
		// The context menu extension handle slot sits 4 bytes into the implementation object.
		// Popup is raised only when that handle's target is not null.
		ContextMenuExtImpl* ptr = (ContextMenuExtImpl*)((nint)impl + 4);
		if (GetContextMenuExtension((GcRootContextMenuExtension*)ptr) != null)
		{
			ResolveContextMenuExtensionHandle((GcRootContextMenuExtension*)ptr).FirePopup(new EventArgs());
		}
	}

	/// <summary>
	/// Drops one reference on the native context object through OdRxObjectRelease.
	/// </summary>
	internal static unsafe void ReleaseEdUIContext(OdEdUIContext* f)
	{
		OdRxObjectRelease((OdRxObject*)f);
	}

	/// <summary>
	/// A menu-item map has the same layout as its tree, so destroying the map is destroying the
	/// tree.
	/// </summary>
	internal static unsafe void DestroyMenuItemMap(MenuItemMap* map)
	{
		DestroyMenuItemTree((MenuItemTree*)map);
	}

	internal static unsafe void DestroyMenuItemMapPair(MenuItemInsertPair* pair)
	{
		// In a map pair the key is at +0 and the handle at +4; only the handle needs freeing.
		DestroyMenuItemHandle((GcRootMenuItem*)((nint)pair + 4));
	}

	internal static unsafe void DestroyMenuItemConstKeyPair(MenuItemConstKeyPair* pair)
	{
		DestroyMenuItemHandle((GcRootMenuItem*)((nint)pair + 4));
	}

	/// <summary>
	/// A public static method named Create is preferred only when its return type is exactly the
	/// given type. For example, a Create returning a base class is skipped and Activator is used.
	/// Create is invoked with no arguments. GetMethod throws AmbiguousMatchException if several
	/// public static Create overloads exist.
	/// </summary>
	internal static object CreateInstanceOfType(Type type)
	{
		MethodInfo method = type.GetMethod("Create", BindingFlags.Static | BindingFlags.Public);
		if (method != null && method.ReturnType == type)
		{
			return method.Invoke(null, null);
		}
		// Needs a public parameterless constructor; otherwise Activator.CreateInstance throws.
		return Activator.CreateInstance(type);
	}

	internal static unsafe OdEdCommandStack* GetCommandStack(OdEdCommandStackPtr* ptr)
	{
		// A command-stack smart pointer holds the raw object address as its first int.
		return (OdEdCommandStack*)(*(int*)ptr);
	}

	/// <summary>
	/// Allocates a normal (strong) GCHandle, which keeps the extension alive until DestroyContextMenuExtensionHandle frees it.
	/// </summary>
	internal static unsafe GcRootContextMenuExtension* CreateContextMenuExtensionHandle(GcRootContextMenuExtension* slot, ContextMenuExtension extension)
	{
		// The handle is stored as a 32-bit int in the slot, and the slot pointer is returned to
		// the caller.
		IntPtr newHandle = (nint)GCHandle.Alloc(extension);
		*(int*)slot = (int)newHandle.ToPointer();
		return slot;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot. Calling this twice on the same slot makes the second
	/// cast from zero throw.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void DestroyContextMenuExtensionHandle(GcRootContextMenuExtension* slot)
	{
		IntPtr target = new IntPtr(*(int*)slot);
		GCHandle gCHandle = (GCHandle)target;
		gCHandle.Free();
		*(int*)slot = 0;
	}

	/// <summary>
	/// Same body as ResolveDocumentCollectionHandle but for extensions; OnContextMenuPopup uses it
	/// as a null test before resolving again.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe ContextMenuExtension GetContextMenuExtension(GcRootContextMenuExtension* handle)
	{
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		return (ContextMenuExtension)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe ContextMenuExtension ResolveContextMenuExtensionHandle(GcRootContextMenuExtension* handle)
	{
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		return (ContextMenuExtension)gCHandle.Target;
	}

	/// <summary>
	/// The end iterator is the head node, whose address is the int at tree+4.
	/// </summary>
	internal static unsafe MenuItemTreeIterator* MenuItemTreeEnd(MenuItemTree* tree, MenuItemTreeIterator* result)
	{
		*(int*)result = *(int*)((nint)tree + 4);
		return result;
	}

	/// <summary>
	/// Iterators are single node addresses, so two iterators are unequal exactly when they point at
	/// different nodes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MenuItemMapIteratorNotEqual(MenuItemMapIterator* iterator, MenuItemMapIterator* pOther)
	{
		return *(int*)iterator != *(int*)pOther;
	}

	/// <summary>
	/// Allocates a strong handle to the menu item. Each slot filled here must later be passed to
	/// DestroyMenuItemHandle exactly once.
	/// </summary>
	internal static unsafe GcRootMenuItem* CreateMenuItemHandle(GcRootMenuItem* slot, MenuItem item)
	{
		IntPtr newHandle = (nint)GCHandle.Alloc(item);
		*(int*)slot = (int)newHandle.ToPointer();
		return slot;
	}

	/// <summary>
	/// Every menu-item value and pair destructor in this file ends up here, always on the handle
	/// stored 4 bytes after the key.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void DestroyMenuItemHandle(GcRootMenuItem* slot)
	{
		IntPtr target = new IntPtr(*(int*)slot);
		GCHandle gCHandle = (GCHandle)target;
		gCHandle.Free();
		*(int*)slot = 0;
	}

	/// <summary>
	/// Returns the MenuItem behind a slot; a zeroed slot throws on the cast.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe MenuItem GetMenuItemFromHandle(GcRootMenuItem* handle)
	{
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		return (MenuItem)gCHandle.Target;
	}

	/// <summary>
	/// The iterator is just the node address returned by MenuItemTreeLowerBoundNode, written into
	/// result.
	/// </summary>
	internal static unsafe MenuItemTreeIterator* MenuItemTreeLowerBound(MenuItemTree* tree, MenuItemTreeIterator* result, uint* pKey)
	{
		*(int*)result = MenuItemTreeLowerBoundNode(tree, pKey);
		return result;
	}

	internal static unsafe void FreeMenuItemTreeHead(MenuItemTreeStorage* list)
	{
		// The head node pointer is the int at list+4; this frees only the head, so the other nodes
		// must be erased first.
		delete((void*)(*(int*)((nint)list + 4)));
	}

	internal static unsafe uint* MenuItemTreeNodeKey(MenuItemTreeNodeBase._Node* node)
	{
		// A node's value starts at +12 with the key first, so the key and value addresses coincide
		// and the handle is at +16.
		return (uint*)((nint)node + 12);
	}

	/// <summary>
	/// The allocator holds no state, so initializing it just returns it; the same is true of the
	/// other Init methods that only return self.
	/// </summary>
	internal static unsafe MenuItemValueAllocator* InitMenuItemValueAllocator(MenuItemValueAllocator* allocator)
	{
		return allocator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MenuItemKeyIsLess(MenuItemKeyLess* comparer, uint* pLeft, uint* pRight)
	{
		// Keys are compared as unsigned ints, so for example 0xFFFFFFFF sorts after 1.
		return *pLeft < *pRight;
	}

	internal static unsafe MenuItemTreeIterator* InitMenuItemTreeIterator(MenuItemTreeIterator* iterator, MenuItemTreeNodeBase._Node* node, MenuItemTreeStorage* list)
	{
		*(int*)iterator = (int)node;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MenuItemMapIteratorEqual(MenuItemMapIterator* iterator, MenuItemMapIterator* pOther)
	{
		return *(int*)iterator == *(int*)pOther;
	}

	internal static unsafe MenuItemTreeNodeBase._Node* MenuItemTreeConstIteratorNode(MenuItemTreeConstIterator* iterator)
	{
		// Reads back the node address that the Init iterator methods stored.
		return (MenuItemTreeNodeBase._Node*)(*(int*)iterator);
	}

	internal static unsafe MenuItemTreeValue* MenuItemTreeNodeValue(MenuItemTreeNodeBase._Node* node)
	{
		return (MenuItemTreeValue*)((nint)node + 12);
	}

	internal static unsafe void DeallocateMenuItemTreeNode(MenuItemTreeNodeAllocator* allocator, MenuItemTreeNodeBase._Node* pNode, uint cNode)
	{
		// cNode is ignored; exactly one node is freed per call.
		delete(pNode);
	}

	internal static unsafe MenuItemMapIterator* InitMenuItemMapIterator(MenuItemMapIterator* iterator, MenuItemTreeNodeBase._Node* node, MenuItemTreeStorage* list)
	{
		*(int*)iterator = (int)node;
		return iterator;
	}

	internal static unsafe MenuItemTreeNodeBase._Node** MenuItemTreeLeftmost(MenuItemTree* tree)
	{
		// The head node's left field points at the smallest node in the tree.
		return (MenuItemTreeNodeBase._Node**)(*(int*)((nint)tree + 4));
	}

	internal static unsafe MenuItemTreeNodeBase._Node** MenuItemTreeRoot(MenuItemTree* tree)
	{
		// The head node's parent field, 4 bytes in, holds the root.
		return (MenuItemTreeNodeBase._Node**)(*(int*)((nint)tree + 4) + 4);
	}

	internal static unsafe sbyte* MenuItemTreeNodeColor(MenuItemTreeNodeBase._Node* node)
	{
		// The color byte is at node+20, just after the 8-byte key/handle value.
		return (sbyte*)((nint)node + 20);
	}

	internal static unsafe sbyte* MenuItemTreeNodeIsNil(MenuItemTreeNodeBase._Node* node)
	{
		// A nonzero byte at node+21 marks the head or sentinel node, which holds no value and ends
		// traversal.
		return (sbyte*)((nint)node + 21);
	}

	internal static unsafe MenuItemTreeNodeBase._Node** MenuItemTreeNodeLeft(MenuItemTreeNodeBase._Node* node)
	{
		// The left child pointer is the node's first field, at offset 0.
		return (MenuItemTreeNodeBase._Node**)node;
	}

	internal static unsafe MenuItemTreeNodeBase._Node** MenuItemTreeNodeParent(MenuItemTreeNodeBase._Node* node)
	{
		// The parent pointer is at offset 4 and the right child pointer at offset 8.
		return (MenuItemTreeNodeBase._Node**)((nint)node + 4);
	}

	internal static unsafe MenuItemTreeNodeBase._Node** MenuItemTreeNodeRight(MenuItemTreeNodeBase._Node* node)
	{
		return (MenuItemTreeNodeBase._Node**)((nint)node + 8);
	}

	internal static unsafe MenuItemTreeNodeBase* InitMenuItemTreeNodeBase(MenuItemTreeNodeBase* self, MenuItemKeyLess* _Parg, MenuItemValueAllocator* _Al)
	{
		return self;
	}

	internal static unsafe MenuItemTreeNodeBase._Node* AllocateMenuItemTreeNodes(MenuItemTreeNodeAllocator* allocator, uint _Count)
	{
		// Delegates to NewMenuItemTreeNodes with the requested count and 0 as its second argument.
		return NewMenuItemTreeNodes(_Count, 0);
	}

	internal static unsafe MenuItemTreeConstIterator* InitMenuItemTreeConstIterator(MenuItemTreeConstIterator* iterator, MenuItemTreeNodeBase._Node* node, MenuItemTreeStorage* list)
	{
		*(int*)iterator = (int)node;
		return iterator;
	}

	internal static unsafe void EraseMenuItemSubtree(MenuItemTree* tree, MenuItemTreeNodeBase._Node* _Rootnode)
	{
		MenuItemTreeNodeBase._Node* ptr = _Rootnode;
		// A nil node holds no value, so erasing stops here; this is what ends the recursion.
		if (*(sbyte*)((nint)_Rootnode + 21) != 0)
		{
			return;
		}
		do
		{
			// The right subtree is erased recursively first, and then the loop walks down the left
			// child. Recursion depth follows right links, while left links are handled by
			// iteration.
			MenuItemTreeNodeBase._Node* ptr2 = (MenuItemTreeNodeBase._Node*)(*(int*)((nint)_Rootnode + 8));
			EraseMenuItemSubtree(tree, ptr2);
			// The left pointer must be read before the node is deleted, because the node memory is
			// gone after delete.
			ptr = (MenuItemTreeNodeBase._Node*)(*(int*)_Rootnode);
			MenuItemTreeValue* ptr3 = (MenuItemTreeValue*)((nint)_Rootnode + 12);
			// The node's handle sits at node+16 (value at +12, handle 4 bytes into it) and is
			// freed before the node memory.
			DestroyMenuItemHandle((GcRootMenuItem*)((nint)ptr3 + 4));
			delete(_Rootnode);
			_Rootnode = ptr;
		}
		while (*(sbyte*)((nint)ptr + 21) == 0);
	}

	internal static unsafe MenuItemTreeNodeBase._Node** MenuItemTreeRightmost(MenuItemTree* tree)
	{
		// The head node's right field, 8 bytes in, points at the largest node.
		return (MenuItemTreeNodeBase._Node**)(*(int*)((nint)tree + 4) + 8);
	}

	internal static unsafe MenuItemValueCompare* InitMenuItemValueCompare(MenuItemValueCompare* self, MenuItemKeyLess pLeft)
	{
		return self;
	}

	internal static unsafe MenuItemMapIterator* IncrementMenuItemMapIterator(MenuItemMapIterator* iterator)
	{
		// Map iterators share the const iterator's layout, so stepping is delegated with a cast.
		IncrementMenuItemTreeConstIterator((MenuItemTreeConstIterator*)iterator);
		return iterator;
	}

	internal static unsafe MenuItemInsertResult* MenuItemTreeInsert(MenuItemTree* tree, MenuItemInsertResult* result, MenuItemInsertPair* pValue)
	{
		// The node is built from a copy of the pair, which duplicates its GCHandle, and is then
		// linked in by MenuItemTreeInsertNode. The caller's pair keeps its own handle.
		MenuItemTreeInsertNode(tree, result, BuildMenuItemTreeNode((MenuItemTreeStorage*)tree, pValue), false);
		return result;
	}

	internal static unsafe uint* MenuItemTreeValueKey(MenuItemTreeValue* value)
	{
		// The key is the value's first field.
		return (uint*)value;
	}

	internal static unsafe void SwapSByteValues(sbyte* left, sbyte* right)
	{
		// Swaps two single bytes, such as the node color bytes at +20.
		sbyte b = *left;
		*left = *right;
		*right = b;
	}

	internal static unsafe MenuItemTreeValue* MenuItemTreeValueIdentity(MenuItemTreeValue* value)
	{
		return value;
	}

	internal static unsafe void DestroyMenuItemTreeValue(MenuItemValueAllocator* allocator, MenuItemTreeValue* value)
	{
		// Frees only the handle inside the value; the value's memory is left to the caller.
		DestroyMenuItemHandle((GcRootMenuItem*)((nint)value + 4));
	}

	internal static unsafe MenuItemTreeNodeAllocator* InitMenuItemTreeNodeAllocator(MenuItemTreeNodeAllocator* self, MenuItemValueAllocator* other)
	{
		return self;
	}

	internal static unsafe void FreeMenuItemTreeValueHandle(MenuItemValueAllocator* allocator, MenuItemTreeValue* value)
	{
		DestroyMenuItemHandle((GcRootMenuItem*)((nint)value + 4));
	}

	internal static unsafe MenuItemTreeIterator* DecrementMenuItemTreeIterator(MenuItemTreeIterator* iterator)
	{
		// Decrement, like increment, goes through the const iterator routine on the same
		// single-pointer layout.
		DecrementMenuItemTreeConstIterator((MenuItemTreeConstIterator*)iterator);
		return iterator;
	}

	internal static unsafe uint MenuItemTreeMaxSize(MenuItemTree* tree)
	{
		// A fixed limit independent of the tree's contents; the tree argument is unused.
		return 536870911u;
	}

	internal static unsafe MenuItemMapIterator* DecrementMenuItemMapIterator(MenuItemMapIterator* iterator)
	{
		DecrementMenuItemTreeConstIterator((MenuItemTreeConstIterator*)iterator);
		return iterator;
	}

	internal static unsafe uint MenuItemValueAllocatorMaxSize(MenuItemValueAllocator* allocator)
	{
		// Same fixed limit as MenuItemTreeMaxSize, also independent of the allocator.
		return 536870911u;
	}

	internal static unsafe uint* MenuItemTreeUIntIdentity(uint* arg)
	{
		return arg;
	}

	internal static unsafe GcRootMenuItem* GcRootMenuItemIdentity(GcRootMenuItem* arg)
	{
		return arg;
	}

	/// <summary>
	/// Copying a key/handle pair allocates a second GCHandle to the same target rather than sharing
	/// the first one, so each copy owns its handle and must free it on its own (DestroyMenuItemHandle at +4).
	/// </summary>
	internal static unsafe MenuItemInsertPair* InitMenuItemInsertPair(MenuItemInsertPair* pair, uint* key, GcRootMenuItem* handle)
	{
		*(int*)pair = *(int*)key;
		nint valueSlot = (nint)pair + 4;
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		IntPtr newHandle = (nint)GCHandle.Alloc(gCHandle.Target);
		*(int*)valueSlot = (int)newHandle.ToPointer();
		return pair;
	}

	internal static unsafe MenuItemInsertPair* MenuItemInsertPairIdentity(MenuItemInsertPair* arg)
	{
		return arg;
	}

	internal static unsafe sbyte* MenuItemTreeSByteIdentity(sbyte* arg)
	{
		return arg;
	}

	internal static unsafe void DestructMenuItemTreeValue(MenuItemTreeValue* value)
	{
		// DestructMenuItemTreeValue, FreeMenuItemTreeValue and FreeMenuItemKeyHandlePair all free
		// the handle at +4 and leave the memory in place.
		DestroyMenuItemHandle((GcRootMenuItem*)((nint)value + 4));
	}

	internal static unsafe MenuItemTreeIterator* MenuItemTreeIteratorIdentity(MenuItemTreeIterator* arg)
	{
		return arg;
	}

	internal static unsafe bool* cgy(bool* arg)
	{
		return arg;
	}

	internal static unsafe void* DeleteMenuItemTreeValue(MenuItemTreeValue* self, uint flags)
	{
		// The handle is always freed. Bit 1 of flags also frees the value's own memory, and the
		// same address is returned either way.
		DestroyMenuItemHandle((GcRootMenuItem*)((nint)self + 4));
		if ((flags & 1) != 0)
		{
			delete(self);
		}
		return self;
	}

	internal static unsafe void FreeMenuItemTreeValue(MenuItemTreeValue* value)
	{
		DestroyMenuItemHandle((GcRootMenuItem*)((nint)value + 4));
	}

	internal static unsafe void FreeMenuItemKeyHandlePair(MenuItemKeyHandlePair* pair)
	{
		DestroyMenuItemHandle((GcRootMenuItem*)((nint)pair + 4));
	}

	internal static unsafe MenuItemConstKeyPair* BuildMenuItemConstKeyPair(MenuItemConstKeyPair* pair, uint* key, GcRootMenuItem* handle)
	{
		*(int*)pair = *(int*)key;
		nint valueSlot = (nint)pair + 4;
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		IntPtr newHandle = (nint)GCHandle.Alloc(gCHandle.Target);
		*(int*)valueSlot = (int)newHandle.ToPointer();
		return pair;
	}

	/// <summary>
	/// A null destination counts as constructed with no work done, so the finally block never
	/// deletes; a non-null one is filled by BuildMenuItemTreeValue, and any exception it throws leaves constructed
	/// false.
	/// </summary>
	internal static unsafe void ConstructMenuItemTreeValueCopy(MenuItemValueAllocator* _Alval, MenuItemTreeValue* _Pdest, MenuItemInsertPair* _Src)
	{
		MenuItemTreeValue* ptr = _Pdest;
		bool constructed = false;
		try
		{
			if (_Pdest == null)
			{
				constructed = true;
			}
			else
			{
				BuildMenuItemTreeValue(_Pdest, _Src);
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

	internal static unsafe MenuItemTreeIterator* chf(MenuItemTreeIterator* arg)
	{
		return arg;
	}

	internal static unsafe bool* chg(bool* arg)
	{
		return arg;
	}

	/// <summary>
	/// Follows the same null and failure rules as ConstructMenuItemTreeValueCopy, with
	/// BuildMenuItemTreeValue doing the copy.
	/// </summary>
	internal static unsafe void ConstructMenuItemTreeValue(MenuItemValueAllocator* _Alval, MenuItemTreeValue* _Ptr, MenuItemInsertPair* _Val)
	{
		MenuItemTreeValue* ptr = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
			}
			else
			{
				BuildMenuItemTreeValue(_Ptr, _Val);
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
	/// Every value built here needs its own DestroyMenuItemHandle call later, as DeleteMenuItemTreeValue, DestroyMenuItemTreeValue and DestructMenuItemTreeValue do.
	/// </summary>
	internal static unsafe MenuItemTreeValue* BuildMenuItemTreeValue(MenuItemTreeValue* self, MenuItemInsertPair* pOther)
	{
		*(int*)self = *(int*)pOther;
		nint valueSlot = (nint)self + 4;
		// The source handle is read from the pair's second int, at +4, just as every destructor
		// frees it.
		IntPtr target = new IntPtr(*(int*)((nint)pOther + 4));
		GCHandle gCHandle = (GCHandle)target;
		IntPtr newHandle = (nint)GCHandle.Alloc(gCHandle.Target);
		*(int*)valueSlot = (int)newHandle.ToPointer();
		return self;
	}

	internal static unsafe uint* chk(uint* arg)
	{
		return arg;
	}

	internal static unsafe GcRootMenuItem* chl(GcRootMenuItem* arg)
	{
		return arg;
	}

	internal static unsafe MenuItemKeyHandlePair* BuildMenuItemKeyHandlePair(MenuItemKeyHandlePair* pair, uint* key, GcRootMenuItem* handle)
	{
		*(int*)pair = *(int*)key;
		nint valueSlot = (nint)pair + 4;
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		IntPtr newHandle = (nint)GCHandle.Alloc(gCHandle.Target);
		*(int*)valueSlot = (int)newHandle.ToPointer();
		return pair;
	}

	internal static unsafe void delete(void* p0, void* p1)
	{
	}

	internal static unsafe void AdoptIteratorContainer(_Iterator_base0* iterator, void* container)
	{
	}

	internal static unsafe void* AllocateOdrxMemory(uint s)
	{
		// Memory from AllocateOdrxMemory must be released with FreeOdrxMemory, which calls
		// odrxFree.
		return odrxAlloc(s);
	}

	internal static unsafe void FreeOdrxMemory(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe GcRootUserConfigurationManager* InitUserConfigurationManagerSlot(GcRootUserConfigurationManager* slot, UserConfigurationManager t)
	{
		// A strong handle keeps the configuration manager alive until
		// FreeUserConfigurationManagerSlot frees it.
		IntPtr value = (nint)GCHandle.Alloc(t);
		*(int*)slot = (int)value.ToPointer();
		return slot;
	}

	/// <summary>
	/// Copy-initializes a slot by allocating a new handle to the other slot's target, so both slots
	/// must be freed separately.
	/// </summary>
	[SpecialName]
	internal static unsafe GcRootUserConfigurationManager* InitUserConfigurationManagerSlot(GcRootUserConfigurationManager* handle, GcRootUserConfigurationManager* pOther)
	{
		IntPtr target = new IntPtr(*(int*)pOther);
		GCHandle gCHandle = (GCHandle)target;
		IntPtr newHandle = (nint)GCHandle.Alloc(gCHandle.Target);
		*(int*)handle = (int)newHandle.ToPointer();
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeUserConfigurationManagerSlot(GcRootUserConfigurationManager* handle)
	{
		// Frees the handle and zeroes the slot, so a later Get on the same slot throws on the zero
		// value.
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		gCHandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Retargets the existing handle in place without allocating. Both slots then refer to the same
	/// manager but still own separate handles. The destination slot must already hold a live
	/// handle.
	/// </summary>
	internal static unsafe GcRootUserConfigurationManager* AssignUserConfigurationManagerSlot(GcRootUserConfigurationManager* handle, GcRootUserConfigurationManager* pOther)
	{
		UserConfigurationManager target = GetUserConfigurationManager(pOther);
		IntPtr target2 = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target2;
		gCHandle.Target = target;
		return handle;
	}

	[SecuritySafeCritical]
	internal static unsafe UserConfigurationManager GetUserConfigurationManager(GcRootUserConfigurationManager* handle)
	{
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		return (UserConfigurationManager)gCHandle.Target;
	}

	internal static unsafe void odutDelString(char** pString)
	{
		// The string pointer is freed as a generic buffer through odutDelBuffer.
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

	internal static unsafe void ReleaseInputPointFilter(GcEdInputPointFilter* f)
	{
		// Input point filters and monitors are released by reference count through
		// OdRxObjectRelease.
		OdRxObjectRelease((OdRxObject*)f);
	}

	internal static unsafe void ReleaseInputPointMonitor(GcEdInputPointMonitor* f)
	{
		OdRxObjectRelease((OdRxObject*)f);
	}

	internal static unsafe void* DeleteInputContextReactor(GcMgInputContextReactor* self, uint flags)
	{
		// The Editor handle slot lies 16 bytes into the input context reactor. Bit 1 of flags also
		// frees the reactor itself.
		FreeEditorSlot((GcRootEditor*)((nint)self + 16));
		if ((flags & 1) != 0)
		{
			delete(self);
		}
		return self;
	}

	internal static unsafe void DestroyInputContextReactor(GcMgInputContextReactor* reactor)
	{
		// Frees only the Editor handle at +16; the reactor memory is left to the caller.
		FreeEditorSlot((GcRootEditor*)((nint)reactor + 16));
	}

	/// <summary>
	/// Starts with a handle to null so that SetEditorSlot can later retarget it with no allocation; FreeEditorSlot must
	/// still free it.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe GcRootEditor* InitEditorSlot(GcRootEditor* slot)
	{
		IntPtr newHandle = (nint)GCHandle.Alloc(null);
		*(int*)slot = (int)newHandle.ToPointer();
		return slot;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeEditorSlot(GcRootEditor* handle)
	{
		// Frees the handle and zeroes the slot; a second free on the same slot throws on the zero
		// value.
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		gCHandle.Free();
		*(int*)handle = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe GcRootEditor* SetEditorSlot(GcRootEditor* handle, Editor pOther)
	{
		// Changes the target of the handle InitEditorSlot allocated; a zeroed slot throws here.
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		gCHandle.Target = pOther;
		return handle;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe GcRootPointFilterEventHandler* InitPointFilterHandlerSlot(GcRootPointFilterEventHandler* slot)
	{
		// Like InitEditorSlot, starts with a handle to null that must later be freed with
		// FreePointFilterHandlerSlot.
		IntPtr newHandle = (nint)GCHandle.Alloc(null);
		*(int*)slot = (int)newHandle.ToPointer();
		return slot;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreePointFilterHandlerSlot(GcRootPointFilterEventHandler* handle)
	{
		// Frees the filter handler handle and zeroes its slot.
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		gCHandle.Free();
		*(int*)handle = 0;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe GcRootPointMonitorEventHandler* InitPointMonitorHandlerSlot(GcRootPointMonitorEventHandler* handle)
	{
		// Allocates a handle to null for the point monitor handler slot;
		// FreePointMonitorHandlerSlot frees it.
		IntPtr newHandle = (nint)GCHandle.Alloc(null);
		*(int*)handle = (int)newHandle.ToPointer();
		return handle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreePointMonitorHandlerSlot(GcRootPointMonitorEventHandler* handle)
	{
		// Frees the monitor handler handle and zeroes its slot, as the other Free methods do.
		IntPtr target = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)target;
		gCHandle.Free();
		*(int*)handle = 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool cjk(GcEdInputPointMonitor* monitor, OdDbObjectIdArray* nestedEntity, int gsSelectionMark)
	{
		return false;
	}
}
