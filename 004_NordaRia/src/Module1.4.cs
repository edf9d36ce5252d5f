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
	internal static unsafe Document cao(gf* handle)
	{
		return cdg(handle);
	}

	/// <summary>
	/// Map destructor: erases every node from the root down, then deletes the head.
	/// </summary>
	internal static unsafe void ceh(bc* tree)
	{
		cfp(tree, *cff(tree));
		ceq((bp*)tree);
		*(int*)((nint)tree + 4) = 0;
		*(int*)((nint)tree + 8) = 0;
	}

	/// <summary>
	/// lower_bound: the first node whose key is not less than the key, or the head when none is.
	/// </summary>
	internal static unsafe int cey(bc* tree, uint* pKey)
	{
		aq comparer;
		bq._Node* where = (bq._Node*)(*(int*)((nint)tree + 4));
		bq._Node* node = *cff(tree);
		while (*cfh(node) == 0)
		{
			if (ces(&comparer, cer(node), pKey))
			{
				node = *cfk(node);
			}
			else
			{
				where = node;
				node = *cfi(node);
			}
		}
		return (int)where;
	}

	/// <summary>
	/// Iterator ++: the leftmost node of the right subtree, else the first ancestor reached from its
	/// left. The end (head) stays where it is.
	/// </summary>
	internal static unsafe void cfw(br* it)
	{
		bq._Node* node = cev(it);
		if (*cfh(node) != 0)
		{
			return;
		}
		if (*cfh(*cfk(node)) == 0)
		{
			node = *cfk(node);
			while (*cfh(*cfi(node)) == 0)
			{
				node = *cfi(node);
			}
		}
		else
		{
			bq._Node* parent;
			while (*cfh(parent = *cfj(node)) == 0 && node == *cfk(parent))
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
	internal static unsafe void cgo(br* it)
	{
		bq._Node* node = cev(it);
		if (*cfh(node) != 0)
		{
			node = *cfk(node);
		}
		else if (*cfh(*cfi(node)) == 0)
		{
			node = *cfi(node);
			while (*cfh(*cfk(node)) == 0)
			{
				node = *cfk(node);
			}
		}
		else
		{
			bq._Node* parent;
			while (*cfh(parent = *cfj(node)) == 0 && node == *cfi(parent))
			{
				node = parent;
			}
			if (*cfh(parent) == 0)
			{
				node = parent;
			}
		}
		*(int*)it = (int)node;
	}

	/// <summary>
	/// Allocates count nodes with operator new; the second argument is the unused hint.
	/// </summary>
	internal static unsafe bq._Node* cge(uint count, int hint)
	{
		if (count > uint.MaxValue / 24)
		{
			throw new OutOfMemoryException();
		}
		return (bq._Node*)CadHost.@new(count * 24);
	}

	/// <summary>
	/// Builds a red node whose links all point at the head, holding a copy of the pair.
	/// </summary>
	internal static unsafe bq._Node* cgt(bp* list, aw* pValue)
	{
		bq._Node* node = cge(1, 0);
		int head = *(int*)((nint)list + 4);
		*(int*)cfi(node) = head;
		*(int*)cfj(node) = head;
		*(int*)cfk(node) = head;
		chj(cfa(node), pValue);
		*cfg(node) = 0;
		*cfh(node) = 0;
		return node;
	}

	/// <summary>
	/// Inserts a built node unless its key is already present, in which case the node is destroyed
	/// and the result names the existing one with false.
	/// </summary>
	internal static unsafe bu* cgf(bc* tree, bu* result, bq._Node* node, bool leftish)
	{
		aq comparer;
		bq._Node* head = (bq._Node*)(*(int*)((nint)tree + 4));
		bq._Node* where = head;
		bq._Node* tryNode = *cff(tree);
		bool addLeft = true;
		while (*cfh(tryNode) == 0)
		{
			where = tryNode;
			addLeft = leftish ? !ces(&comparer, cer(tryNode), cer(node)) : ces(&comparer, cer(node), cer(tryNode));
			tryNode = addLeft ? *cfi(tryNode) : *cfk(tryNode);
		}
		br it;
		*(int*)&it = (int)where;
		if (addLeft)
		{
			if (where == *cfe(tree))
			{
				return cgfResult(result, cgfInsertAt(tree, true, where, node), true);
			}
			cgo(&it);
		}
		if (ces(&comparer, cer(cev(&it)), cer(node)))
		{
			return cgfResult(result, cgfInsertAt(tree, addLeft, where, node), true);
		}
		cgw(cfa(node));
		delete(node);
		return cgfResult(result, cev(&it), false);
	}

	private static unsafe bu* cgfResult(bu* result, bq._Node* node, bool inserted)
	{
		*(int*)result = (int)node;
		*(sbyte*)((nint)result + 4) = (sbyte)(inserted ? 1 : 0);
		return result;
	}

	/// <summary>
	/// Links the node under where, keeps the head's leftmost/rightmost links, and rebalances.
	/// </summary>
	private static unsafe bq._Node* cgfInsertAt(bc* tree, bool addLeft, bq._Node* where, bq._Node* node)
	{
		bq._Node* head = (bq._Node*)(*(int*)((nint)tree + 4));
		*(int*)((nint)tree + 8) += 1;
		*cfj(node) = where;
		if (where == head)
		{
			*cff(tree) = node;
			*cfe(tree) = node;
			*cfr(tree) = node;
		}
		else if (addLeft)
		{
			*cfi(where) = node;
			if (where == *cfe(tree))
			{
				*cfe(tree) = node;
			}
		}
		else
		{
			*cfk(where) = node;
			if (where == *cfr(tree))
			{
				*cfr(tree) = node;
			}
		}
		bq._Node* p = node;
		while (*cfg(*cfj(p)) == 0)
		{
			bq._Node* parent = *cfj(p);
			bq._Node* grand = *cfj(parent);
			bool parentIsLeft = parent == *cfi(grand);
			bq._Node* uncle = parentIsLeft ? *cfk(grand) : *cfi(grand);
			if (*cfg(uncle) == 0)
			{
				*cfg(parent) = 1;
				*cfg(uncle) = 1;
				*cfg(grand) = 0;
				p = grand;
				continue;
			}
			if (p == (parentIsLeft ? *cfk(parent) : *cfi(parent)))
			{
				p = parent;
				cgfRotate(tree, p, parentIsLeft);
			}
			*cfg(*cfj(p)) = 1;
			*cfg(*cfj(*cfj(p))) = 0;
			cgfRotate(tree, *cfj(*cfj(p)), !parentIsLeft);
		}
		*cfg(*cff(tree)) = 1;
		return node;
	}

	/// <summary>
	/// Rotates left (the right child rises) or right (the left child rises) around where.
	/// </summary>
	private static unsafe void cgfRotate(bc* tree, bq._Node* where, bool left)
	{
		bq._Node** down = left ? cfk(where) : cfi(where);
		bq._Node* p = *down;
		bq._Node** across = left ? cfi(p) : cfk(p);
		*down = *across;
		if (*cfh(*across) == 0)
		{
			*cfj(*across) = where;
		}
		*cfj(p) = *cfj(where);
		if (where == *cff(tree))
		{
			*cff(tree) = p;
		}
		else if (where == *cfi(*cfj(where)))
		{
			*cfi(*cfj(where)) = p;
		}
		else
		{
			*cfk(*cfj(where)) = p;
		}
		*across = where;
		*cfj(where) = p;
	}

	/// <summary>
	/// OdArray copy: the copy shares the source's buffer, which gains a reference.
	/// </summary>
	internal static unsafe void crw(au* dst, au* src)
	{
		*(int*)dst = *(int*)src;
		*(int*)(*(int*)src - 16) += 1;
	}

	internal static unsafe OdDbObjectId* ctr(au* array)
	{
		return (OdDbObjectId*)(*(int*)array);
	}

	internal static unsafe OdDbObjectId* cts(au* array)
	{
		return (OdDbObjectId*)(*(int*)array + *(int*)(*(int*)array - 4) * 4);
	}

	/// <summary>
	/// Erases [first, last): the tail moves down and the length shrinks by the erased count.
	/// </summary>
	internal static unsafe void ctp(au* array, OdDbObjectId* first, OdDbObjectId* last)
	{
		OdDbObjectId* end = cts(array);
		while (last < end)
		{
			*first++ = *last++;
		}
		*(int*)(*(int*)array - 4) = (int)(first - ctr(array));
	}

	/// <summary>
	/// Drops one reference to a string buffer; the last one destroys the strings and frees it.
	/// </summary>
	internal static unsafe void cul(jg.Buffer* buffer)
	{
		*(int*)buffer -= 1;
		if (*(int*)buffer == 0)
		{
			cuy(cuj(buffer), *(int*)((nint)buffer + 12));
			odrxFree(buffer);
		}
	}

	/// <summary>
	/// A new string buffer with one reference, room for physLen strings, and no elements.
	/// </summary>
	internal static unsafe jg.Buffer* cvs(int physLen, int growBy)
	{
		jg.Buffer* buffer = (jg.Buffer*)odrxAlloc((uint)(16 + physLen * 4));
		*(int*)buffer = 1;
		*(int*)((nint)buffer + 4) = growBy;
		*(int*)((nint)buffer + 8) = physLen;
		*(int*)((nint)buffer + 12) = 0;
		return buffer;
	}

	internal static unsafe OdString* cvy(OdString* str, OdString* value)
	{
		eef(str, value);
		return str;
	}

	internal static unsafe GcPlDSDEntry* cwk(fv* array)
	{
		return (GcPlDSDEntry*)(*(int*)array);
	}

	internal static unsafe GcPlDSDEntry* cwl(fv* array)
	{
		return (GcPlDSDEntry*)(*(int*)array + *(int*)(*(int*)array - 4) * 8);
	}

	/// <summary>
	/// Erases [first, last) of sheet entries: the tail is assigned down, the freed slots at the end
	/// are destroyed and the length shrinks.
	/// </summary>
	internal static unsafe void cwg(fv* array, GcPlDSDEntry* first, GcPlDSDEntry* last)
	{
		GcPlDSDEntry* end = cwl(array);
		GcPlDSDEntry* to = first;
		for (GcPlDSDEntry* from = last; from < end; from++, to++)
		{
			ekr(to, from);
		}
		for (GcPlDSDEntry* dead = to; dead < end; dead++)
		{
			eeq(&dead->dwgName);
			eeq(&dead->layout);
		}
		*(int*)(*(int*)array - 4) = (int)(to - cwk(array));
	}
}
