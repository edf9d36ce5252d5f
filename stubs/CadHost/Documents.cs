// Stands in for the CAD host's native side: its open documents (each with the document reactor that
// reports its events), the document manager (active document, iterator over the open ones) and the
// application reactor whose event bits the managed layer refers and releases. Plain host-heap
// objects; the managed side reaches them only by pointer.
using System;
using System.Collections.Generic;

/// <summary>An open drawing: its number and the document reactor the host reports its events to.</summary>
internal unsafe struct GcApDocument { public int id; public CDocumentReactor* reactor; }

/// <summary>Walks the host's open documents in the order they were opened.</summary>
internal struct GcApDocumentIterator
{
	public int index;
	public bool done() => index >= CadHost.s_documents.Count;
	public void step() => index++;
	public unsafe GcApDocument* document() => (GcApDocument*)CadHost.s_documents[index].ToPointer();
}

internal static unsafe partial class CadHost
{
	internal static readonly List<IntPtr> s_documents = new List<IntPtr>();
	static GcApDocument* s_current;
	/// <summary>The document-manager reactor the managed layer registered.</summary>
	internal static DocumentCollectionReactor* DocManagerReactor;
	/// <summary>The application reactor the managed layer registered (null until its first event handler).</summary>
	internal static CApplicationReactorImpl* AppReactor;

	/// <summary>Opens a drawing: a new native document with its own document reactor.</summary>
	internal static GcApDocument* OpenDocument()
	{
		GcApDocument* doc = (GcApDocument*)@new((uint)sizeof(GcApDocument));
		doc->id = s_documents.Count + 1;
		doc->reactor = (CDocumentReactor*)@new((uint)sizeof(CDocumentReactor));
		s_documents.Add(new IntPtr(doc));
		return doc;
	}

	/// <summary>Makes the document the active (MDI) one; null leaves no document active.</summary>
	internal static void ActivateDocument(GcApDocument* doc) => s_current = doc;

	/// <summary>The document manager's active document, or null.</summary>
	internal static GcApDocument* curDoc() => s_current;

	/// <summary>The reactor through which the host reports the document's events.</summary>
	internal static CDocumentReactor* docReactor(GcApDocument* doc) => doc->reactor;

	/// <summary>A new iterator, positioned on the first open document.</summary>
	internal static GcApDocumentIterator* newDocumentIterator() => (GcApDocumentIterator*)@new((uint)sizeof(GcApDocumentIterator));

	/// <summary>Creates the document-manager reactor and registers it with the host.</summary>
	internal static DocumentCollectionReactor* newDocManagerReactor()
	{
		DocManagerReactor = (DocumentCollectionReactor*)@new((uint)sizeof(DocumentCollectionReactor));
		return DocManagerReactor;
	}

	/// <summary>Creates the application reactor and registers it with the host, with no event bit set.</summary>
	internal static CApplicationReactorImpl* newApplicationReactor()
	{
		AppReactor = (CApplicationReactorImpl*)@new((uint)sizeof(CApplicationReactorImpl));
		return AppReactor;
	}

	/// <summary>The host reports the event of this bit to the reactor from now on.</summary>
	internal static void reactorAddEvent(CApplicationReactorImpl* reactor, int eventBit) => reactor->events |= eventBit;

	/// <summary>The host stops reporting the event of this bit.</summary>
	internal static void reactorRemoveEvent(CApplicationReactorImpl* reactor, int eventBit) => reactor->events &= ~eventBit;

	/// <summary>Whether the host reports the event of this bit to the managed layer.</summary>
	internal static bool Reports(int eventBit) => AppReactor != null && (AppReactor->events & eventBit) != 0;
}
