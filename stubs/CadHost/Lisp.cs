// Stands in for the CAD host's native side of plug-in Lisp functions and commands: its Lisp function
// table (gcedDefun, gcedUndef, gcedRegFunc), its command stack reached through Module1.GetCommandStack, the
// arguments a Lisp call hands over (gcedGetArgs), the value it gets back (gcedRetVal) or the error it
// is told of (gcdbFail), document activation, and result buffers kept below 4 GB as in the x86 host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using NordaRia.ApplicationServices;

internal static unsafe partial class CadHost
{
	/// <summary>The host's Lisp function table: global name to function code.</summary>
	internal static readonly Dictionary<string, short> LispFunctions = new Dictionary<string, short>(StringComparer.OrdinalIgnoreCase);
	/// <summary>The command stack: "GROUP.GLOBALNAME" to its handler.</summary>
	internal static readonly Dictionary<string, IntPtr> Commands = new Dictionary<string, IntPtr>(StringComparer.OrdinalIgnoreCase);
	/// <summary>The handler the host calls for each function code.</summary>
	static readonly Dictionary<short, IntPtr> s_lispHandlers = new Dictionary<short, IntPtr>();
	static OdEdCommandStackPtr* s_cmdStack;
	static resbuf* s_args;
	static string s_result, s_error;
	static byte* s_low;
	static int s_lowUsed;
	static readonly Stack<IntPtr> s_freeRbs = new Stack<IntPtr>();

	[DllImport("libc")]
	static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

	/// <summary>A zeroed result buffer below 4 GB, so the 32-bit next links of a chain hold on a 64-bit process.</summary>
	internal static resbuf* NewRb()
	{
		if (s_freeRbs.Count == 0 && IntPtr.Size == 8 && s_low == null)
			s_low = (byte*)mmap(new IntPtr(0x10000000), new UIntPtr(1 << 20), 3, 0x22, -1, IntPtr.Zero);
		resbuf* rb;
		if (s_freeRbs.Count > 0) rb = (resbuf*)s_freeRbs.Pop();
		else if (s_low != null && (long)s_low < uint.MaxValue && s_lowUsed < (1 << 20)) { rb = (resbuf*)(s_low + s_lowUsed); s_lowUsed += sizeof(resbuf); }
		else return (resbuf*)@new((uint)sizeof(resbuf));
		*rb = default(resbuf);
		return rb;
	}

	/// <summary>Frees one result buffer and the text a string buffer holds.</summary>
	internal static void DeleteRb(resbuf* rb)
	{
		if (rb->restype == 5005) Marshal.FreeHGlobal(*(IntPtr*)&rb->x);
		if ((byte*)rb >= s_low && (byte*)rb < s_low + s_lowUsed) s_freeRbs.Push(new IntPtr(rb));
		else delete(rb);
	}

	/// <summary>Enters a global name in the Lisp function table under its function code.</summary>
	internal static bool gcedDefun(string globalName, short funcode)
	{
		LispFunctions[globalName] = funcode;
		return true;
	}

	/// <summary>Removes a name from the table if it still stands for that function code.</summary>
	internal static bool gcedUndef(string globalName, short funcode)
	{
		return LispFunctions.TryGetValue(globalName, out short code) && code == funcode && LispFunctions.Remove(globalName);
	}

	/// <summary>Sets the handler the host calls for a function code (null removes it).</summary>
	internal static void gcedRegFunc(IntPtr handler, short funcode)
	{
		if (handler == IntPtr.Zero) s_lispHandlers.Remove(funcode);
		else s_lispHandlers[funcode] = handler;
	}

	/// <summary>The arguments of the Lisp call in progress (null when it has none).</summary>
	internal static resbuf* gcedGetArgs() => s_args;

	/// <summary>The value a Lisp function hands back; the host prints it, the caller keeps the chain.</summary>
	internal static void gcedRetVal(resbuf* rb) => s_result = Print(rb);

	/// <summary>Tells the host the call in progress failed.</summary>
	internal static void gcdbFail(string message) => s_error = message;

	/// <summary>The command stack smart pointer: its slot holds a GCHandle to the command table (fits 32 bits).</summary>
	internal static OdEdCommandStackPtr* odedRegCmds()
	{
		if (s_cmdStack == null)
		{
			s_cmdStack = (OdEdCommandStackPtr*)@new((uint)sizeof(OdEdCommandStackPtr));
			s_cmdStack->ptr = (int)GCHandle.ToIntPtr(GCHandle.Alloc(Commands));
		}
		return s_cmdStack;
	}

	static Dictionary<string, IntPtr> Stack(OdEdCommandStack* stack) => (Dictionary<string, IntPtr>)GCHandle.FromIntPtr(new IntPtr(stack)).Target;

	internal static void addCommand(OdEdCommandStack* stack, string groupName, string globalName, string localName, int flags, IntPtr handler) =>
		Stack(stack)[groupName + "." + globalName] = handler;

	internal static void removeCmd(OdEdCommandStack* stack, string groupName, string globalName) => Stack(stack).Remove(groupName + "." + globalName);

	/// <summary>
	/// Evaluates (name args...) as the host's Lisp would and returns what it prints: the value, or
	/// "; error: ..." when the function is unknown or failed. Arguments: int, double, string, true, null (nil).
	/// </summary>
	internal static string CallLisp(string name, params object[] args)
	{
		if (!LispFunctions.TryGetValue(name, out short code) || !s_lispHandlers.TryGetValue(code, out IntPtr handler))
			return "; error: no function definition: " + name.ToUpperInvariant();
		resbuf* head = null, tail = null;
		foreach (object arg in args)
		{
			resbuf* rb = NewRb();
			switch (arg)
			{
				case int i: rb->restype = 5010; *(int*)&rb->x = i; break;
				case double d: rb->restype = 5001; rb->x = d; break;
				case string s: rb->restype = 5005; *(IntPtr*)&rb->x = Marshal.StringToHGlobalUni(s); break;
				case true: rb->restype = 5021; break;
				default: rb->restype = 5019; break;
			}
			if (head == null) head = rb; else tail->rbnext = (int)rb;
			tail = rb;
		}
		s_args = head;
		s_result = "nil";
		s_error = null;
		Marshal.GetDelegateForFunctionPointer<GcLispWapper>(handler)();
		s_args = null;
		while (head != null) { resbuf* next = (resbuf*)head->rbnext; DeleteRb(head); head = next; }
		return s_error != null ? "; error: " + s_error : s_result;
	}

	static string Real(double d) => d.ToString(d == Math.Floor(d) ? "0.0" : "R", CultureInfo.InvariantCulture);

	static string Print(resbuf* rb)
	{
		var items = new List<string>();
		for (; rb != null; rb = (resbuf*)rb->rbnext)
		{
			switch (rb->restype)
			{
				case 5001: items.Add(Real(rb->x)); break;
				case 5003: items.Add((*(short*)&rb->x).ToString(CultureInfo.InvariantCulture)); break;
				case 5010: items.Add((*(int*)&rb->x).ToString(CultureInfo.InvariantCulture)); break;
				case 5005: items.Add("\"" + Marshal.PtrToStringUni(*(IntPtr*)&rb->x) + "\""); break;
				case 5009: items.Add("(" + Real(rb->x) + " " + Real(rb->y) + " " + Real(rb->z) + ")"); break;
				case 5016: items.Add("("); break;
				case 5017: items.Add(")"); break;
				case 5021: items.Add("T"); break;
				case 5014: break;
				default: items.Add("nil"); break;
			}
		}
		string text = string.Join(" ", items).Replace("( ", "(").Replace(" )", ")");
		return items.Count > 1 && items[0] != "(" ? "(" + text + ")" : text;
	}

	/// <summary>Makes a document the active one and tells the managed side, as the host's document manager does.</summary>
	internal static void ActivateAndNotify(GcApDocument* doc)
	{
		ActivateDocument(doc);
		Application.DocumentManager.FireDocumentActivated(new DocumentCollectionEventArgs(Document.Create(doc)));
	}

	/// <summary>Tells the managed side a document goes away; it is no longer active.</summary>
	internal static void DestroyDocument(GcApDocument* doc)
	{
		Application.DocumentManager.FireDocumentToBeDestroyed(new DocumentCollectionEventArgs(Document.Create(doc)));
		if (curDoc() == doc) ActivateDocument(null);
	}
}
