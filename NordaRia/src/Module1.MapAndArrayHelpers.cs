using System;
using NordaRia.ApplicationServices;

/// <summary>
/// The std::map and OdArray helpers of Module1's family that the other parts call. Same x86 layout as
/// their siblings: pointers and handles in 32-bit ints, tree head at +4 and size at +8, node links at
/// +0/+4/+8, value at +12, colour at +20 (0 red, 1 black), sentinel flag at +21; array handles point at
/// the data, with the buffer header (refs, grow step, capacity, length) 16 bytes before it.
/// </summary>
internal partial class Module1
{
	internal static unsafe Document GetDocument(GcRootDocument* handle)
	{
		return ResolveDocumentHandle(handle);
	}

	/// <summary>
	/// Map destructor: erases every node from the root down, then deletes the head.
	/// </summary>
	internal static unsafe void DestroyMenuItemTree(MenuItemTree* tree)
	{
		EraseMenuItemSubtree(tree, *MenuItemTreeRoot(tree));
		FreeMenuItemTreeHead((MenuItemTreeStorage*)tree);
		*(int*)((nint)tree + 4) = 0;
		*(int*)((nint)tree + 8) = 0;
	}

	/// <summary>
	/// lower_bound: the first node whose key is not less than the key, or the head when none is.
	/// </summary>
	internal static unsafe int MenuItemTreeLowerBoundNode(MenuItemTree* tree, uint* pKey)
	{
		MenuItemKeyLess comparer;
		MenuItemTreeNodeBase._Node* where = (MenuItemTreeNodeBase._Node*)(*(int*)((nint)tree + 4));
		MenuItemTreeNodeBase._Node* node = *MenuItemTreeRoot(tree);
		while (*MenuItemTreeNodeIsNil(node) == 0)
		{
			if (MenuItemKeyIsLess(&comparer, MenuItemTreeNodeKey(node), pKey))
			{
				node = *MenuItemTreeNodeRight(node);
			}
			else
			{
				where = node;
				node = *MenuItemTreeNodeLeft(node);
			}
		}
		return (int)where;
	}

	/// <summary>
	/// Iterator ++: the leftmost node of the right subtree, else the first ancestor reached from its
	/// left. The end (head) stays where it is.
	/// </summary>
	internal static unsafe void IncrementMenuItemTreeConstIterator(MenuItemTreeConstIterator* it)
	{
		MenuItemTreeNodeBase._Node* node = MenuItemTreeConstIteratorNode(it);
		if (*MenuItemTreeNodeIsNil(node) != 0)
		{
			return;
		}
		if (*MenuItemTreeNodeIsNil(*MenuItemTreeNodeRight(node)) == 0)
		{
			node = *MenuItemTreeNodeRight(node);
			while (*MenuItemTreeNodeIsNil(*MenuItemTreeNodeLeft(node)) == 0)
			{
				node = *MenuItemTreeNodeLeft(node);
			}
		}
		else
		{
			MenuItemTreeNodeBase._Node* parent;
			while (*MenuItemTreeNodeIsNil(parent = *MenuItemTreeNodeParent(node)) == 0 && node == *MenuItemTreeNodeRight(parent))
			{
				node = parent;
			}
			node = parent;
		}
		*(int*)it = (int)node;
	}

	/// <summary>
	/// Iterator --: from the end to the rightmost node, else the rightmost node of the left subtree,
	/// else the first ancestor reached from its right.
	/// </summary>
	internal static unsafe void DecrementMenuItemTreeConstIterator(MenuItemTreeConstIterator* it)
	{
		MenuItemTreeNodeBase._Node* node = MenuItemTreeConstIteratorNode(it);
		if (*MenuItemTreeNodeIsNil(node) != 0)
		{
			node = *MenuItemTreeNodeRight(node);
		}
		else if (*MenuItemTreeNodeIsNil(*MenuItemTreeNodeLeft(node)) == 0)
		{
			node = *MenuItemTreeNodeLeft(node);
			while (*MenuItemTreeNodeIsNil(*MenuItemTreeNodeRight(node)) == 0)
			{
				node = *MenuItemTreeNodeRight(node);
			}
		}
		else
		{
			MenuItemTreeNodeBase._Node* parent;
			while (*MenuItemTreeNodeIsNil(parent = *MenuItemTreeNodeParent(node)) == 0 && node == *MenuItemTreeNodeLeft(parent))
			{
				node = parent;
			}
			if (*MenuItemTreeNodeIsNil(parent) == 0)
			{
				node = parent;
			}
		}
		*(int*)it = (int)node;
	}

	/// <summary>
	/// Allocates count nodes with operator new; the second argument is the unused hint.
	/// </summary>
	internal static unsafe MenuItemTreeNodeBase._Node* NewMenuItemTreeNodes(uint count, int hint)
	{
		if (count > uint.MaxValue / 24)
		{
			throw new OutOfMemoryException();
		}
		return (MenuItemTreeNodeBase._Node*)CadHost.@new(count * 24);
	}

	/// <summary>
	/// Builds a red node whose links all point at the head, holding a copy of the pair.
	/// </summary>
	internal static unsafe MenuItemTreeNodeBase._Node* BuildMenuItemTreeNode(MenuItemTreeStorage* list, MenuItemInsertPair* pValue)
	{
		MenuItemTreeNodeBase._Node* node = NewMenuItemTreeNodes(1, 0);
		int head = *(int*)((nint)list + 4);
		*(int*)MenuItemTreeNodeLeft(node) = head;
		*(int*)MenuItemTreeNodeParent(node) = head;
		*(int*)MenuItemTreeNodeRight(node) = head;
		BuildMenuItemTreeValue(MenuItemTreeNodeValue(node), pValue);
		*MenuItemTreeNodeColor(node) = 0;
		*MenuItemTreeNodeIsNil(node) = 0;
		return node;
	}

	/// <summary>
	/// Inserts a built node unless its key is already present, in which case the node is destroyed
	/// and the result names the existing one with false.
	/// </summary>
	internal static unsafe MenuItemInsertResult* MenuItemTreeInsertNode(MenuItemTree* tree, MenuItemInsertResult* result, MenuItemTreeNodeBase._Node* node, bool leftish)
	{
		MenuItemKeyLess comparer;
		MenuItemTreeNodeBase._Node* head = (MenuItemTreeNodeBase._Node*)(*(int*)((nint)tree + 4));
		MenuItemTreeNodeBase._Node* where = head;
		MenuItemTreeNodeBase._Node* tryNode = *MenuItemTreeRoot(tree);
		bool addLeft = true;
		while (*MenuItemTreeNodeIsNil(tryNode) == 0)
		{
			where = tryNode;
			addLeft = leftish ? !MenuItemKeyIsLess(&comparer, MenuItemTreeNodeKey(tryNode), MenuItemTreeNodeKey(node)) : MenuItemKeyIsLess(&comparer, MenuItemTreeNodeKey(node), MenuItemTreeNodeKey(tryNode));
			tryNode = addLeft ? *MenuItemTreeNodeLeft(tryNode) : *MenuItemTreeNodeRight(tryNode);
		}
		MenuItemTreeConstIterator it;
		*(int*)&it = (int)where;
		if (addLeft)
		{
			if (where == *MenuItemTreeLeftmost(tree))
			{
				return MenuItemTreeInsertNodeResult(result, MenuItemTreeInsertNodeAt(tree, true, where, node), true);
			}
			DecrementMenuItemTreeConstIterator(&it);
		}
		if (MenuItemKeyIsLess(&comparer, MenuItemTreeNodeKey(MenuItemTreeConstIteratorNode(&it)), MenuItemTreeNodeKey(node)))
		{
			return MenuItemTreeInsertNodeResult(result, MenuItemTreeInsertNodeAt(tree, addLeft, where, node), true);
		}
		DestructMenuItemTreeValue(MenuItemTreeNodeValue(node));
		delete(node);
		return MenuItemTreeInsertNodeResult(result, MenuItemTreeConstIteratorNode(&it), false);
	}

	private static unsafe MenuItemInsertResult* MenuItemTreeInsertNodeResult(MenuItemInsertResult* result, MenuItemTreeNodeBase._Node* node, bool inserted)
	{
		*(int*)result = (int)node;
		*(sbyte*)((nint)result + 4) = (sbyte)(inserted ? 1 : 0);
		return result;
	}

	/// <summary>
	/// Links the node under where, keeps the head's leftmost/rightmost links, and rebalances.
	/// </summary>
	private static unsafe MenuItemTreeNodeBase._Node* MenuItemTreeInsertNodeAt(MenuItemTree* tree, bool addLeft, MenuItemTreeNodeBase._Node* where, MenuItemTreeNodeBase._Node* node)
	{
		MenuItemTreeNodeBase._Node* head = (MenuItemTreeNodeBase._Node*)(*(int*)((nint)tree + 4));
		*(int*)((nint)tree + 8) += 1;
		*MenuItemTreeNodeParent(node) = where;
		if (where == head)
		{
			*MenuItemTreeRoot(tree) = node;
			*MenuItemTreeLeftmost(tree) = node;
			*MenuItemTreeRightmost(tree) = node;
		}
		else if (addLeft)
		{
			*MenuItemTreeNodeLeft(where) = node;
			if (where == *MenuItemTreeLeftmost(tree))
			{
				*MenuItemTreeLeftmost(tree) = node;
			}
		}
		else
		{
			*MenuItemTreeNodeRight(where) = node;
			if (where == *MenuItemTreeRightmost(tree))
			{
				*MenuItemTreeRightmost(tree) = node;
			}
		}
		MenuItemTreeNodeBase._Node* p = node;
		while (*MenuItemTreeNodeColor(*MenuItemTreeNodeParent(p)) == 0)
		{
			MenuItemTreeNodeBase._Node* parent = *MenuItemTreeNodeParent(p);
			MenuItemTreeNodeBase._Node* grand = *MenuItemTreeNodeParent(parent);
			bool parentIsLeft = parent == *MenuItemTreeNodeLeft(grand);
			MenuItemTreeNodeBase._Node* uncle = parentIsLeft ? *MenuItemTreeNodeRight(grand) : *MenuItemTreeNodeLeft(grand);
			if (*MenuItemTreeNodeColor(uncle) == 0)
			{
				*MenuItemTreeNodeColor(parent) = 1;
				*MenuItemTreeNodeColor(uncle) = 1;
				*MenuItemTreeNodeColor(grand) = 0;
				p = grand;
				continue;
			}
			if (p == (parentIsLeft ? *MenuItemTreeNodeRight(parent) : *MenuItemTreeNodeLeft(parent)))
			{
				p = parent;
				MenuItemTreeRotate(tree, p, parentIsLeft);
			}
			*MenuItemTreeNodeColor(*MenuItemTreeNodeParent(p)) = 1;
			*MenuItemTreeNodeColor(*MenuItemTreeNodeParent(*MenuItemTreeNodeParent(p))) = 0;
			MenuItemTreeRotate(tree, *MenuItemTreeNodeParent(*MenuItemTreeNodeParent(p)), !parentIsLeft);
		}
		*MenuItemTreeNodeColor(*MenuItemTreeRoot(tree)) = 1;
		return node;
	}

	/// <summary>
	/// Rotates left (the right child rises) or right (the left child rises) around where.
	/// </summary>
	private static unsafe void MenuItemTreeRotate(MenuItemTree* tree, MenuItemTreeNodeBase._Node* where, bool left)
	{
		MenuItemTreeNodeBase._Node** down = left ? MenuItemTreeNodeRight(where) : MenuItemTreeNodeLeft(where);
		MenuItemTreeNodeBase._Node* p = *down;
		MenuItemTreeNodeBase._Node** across = left ? MenuItemTreeNodeLeft(p) : MenuItemTreeNodeRight(p);
		*down = *across;
		if (*MenuItemTreeNodeIsNil(*across) == 0)
		{
			*MenuItemTreeNodeParent(*across) = where;
		}
		*MenuItemTreeNodeParent(p) = *MenuItemTreeNodeParent(where);
		if (where == *MenuItemTreeRoot(tree))
		{
			*MenuItemTreeRoot(tree) = p;
		}
		else if (where == *MenuItemTreeNodeLeft(*MenuItemTreeNodeParent(where)))
		{
			*MenuItemTreeNodeLeft(*MenuItemTreeNodeParent(where)) = p;
		}
		else
		{
			*MenuItemTreeNodeRight(*MenuItemTreeNodeParent(where)) = p;
		}
		*across = where;
		*MenuItemTreeNodeParent(where) = p;
	}

	/// <summary>
	/// OdArray copy: the copy shares the source's buffer, which gains a reference.
	/// </summary>
	internal static unsafe void CopyOdDbObjectIdArray(OdDbObjectIdArray* dst, OdDbObjectIdArray* src)
	{
		*(int*)dst = *(int*)src;
		*(int*)(*(int*)src - 16) += 1;
	}

	internal static unsafe OdDbObjectId* OdDbObjectIdArrayBegin(OdDbObjectIdArray* array)
	{
		return (OdDbObjectId*)(*(int*)array);
	}

	internal static unsafe OdDbObjectId* OdDbObjectIdArrayEnd(OdDbObjectIdArray* array)
	{
		return (OdDbObjectId*)(*(int*)array + *(int*)(*(int*)array - 4) * 4);
	}

	/// <summary>
	/// Erases [first, last): the tail moves down and the length shrinks by the erased count.
	/// </summary>
	internal static unsafe void EraseOdDbObjectIdArrayRange(OdDbObjectIdArray* array, OdDbObjectId* first, OdDbObjectId* last)
	{
		OdDbObjectId* end = OdDbObjectIdArrayEnd(array);
		while (last < end)
		{
			*first++ = *last++;
		}
		*(int*)(*(int*)array - 4) = (int)(first - OdDbObjectIdArrayBegin(array));
	}

	/// <summary>
	/// Drops one reference to a string buffer; the last one destroys the strings and frees it.
	/// </summary>
	internal static unsafe void ReleaseOdStringArrayBuffer(OdStringArray.Buffer* buffer)
	{
		*(int*)buffer -= 1;
		if (*(int*)buffer == 0)
		{
			DestroyStringElements(StringArrayBufferData(buffer), *(int*)((nint)buffer + 12));
			odrxFree(buffer);
		}
	}

	/// <summary>
	/// A new string buffer with one reference, room for physLen strings, and no elements.
	/// </summary>
	internal static unsafe OdStringArray.Buffer* AllocateOdStringArrayBuffer(int physLen, int growBy)
	{
		OdStringArray.Buffer* buffer = (OdStringArray.Buffer*)odrxAlloc((uint)(16 + physLen * 4));
		*(int*)buffer = 1;
		*(int*)((nint)buffer + 4) = growBy;
		*(int*)((nint)buffer + 8) = physLen;
		*(int*)((nint)buffer + 12) = 0;
		return buffer;
	}

	internal static unsafe OdString* InitOdString(OdString* str, OdString* value)
	{
		OdStringCopyConstruct(str, value);
		return str;
	}

	internal static unsafe GcPlDSDEntry* DsdEntryArrayBegin(GcPlDSDEntryArray* array)
	{
		return (GcPlDSDEntry*)(*(int*)array);
	}

	internal static unsafe GcPlDSDEntry* DsdEntryArrayEnd(GcPlDSDEntryArray* array)
	{
		return (GcPlDSDEntry*)(*(int*)array + *(int*)(*(int*)array - 4) * 8);
	}

	/// <summary>
	/// Erases [first, last) of sheet entries: the tail is assigned down, the freed slots at the end
	/// are destroyed and the length shrinks.
	/// </summary>
	internal static unsafe void EraseDsdEntryArrayRange(GcPlDSDEntryArray* array, GcPlDSDEntry* first, GcPlDSDEntry* last)
	{
		GcPlDSDEntry* end = DsdEntryArrayEnd(array);
		GcPlDSDEntry* to = first;
		for (GcPlDSDEntry* from = last; from < end; from++, to++)
		{
			GcPlDSDEntryAssign(to, from);
		}
		for (GcPlDSDEntry* dead = to; dead < end; dead++)
		{
			OdStringDestroy(&dead->dwgName);
			OdStringDestroy(&dead->layout);
		}
		*(int*)(*(int*)array - 4) = (int)(to - DsdEntryArrayBegin(array));
	}
}
