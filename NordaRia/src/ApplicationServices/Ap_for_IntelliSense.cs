/*
 * Declares application-level wrapper and event-argument types. DocumentWindowCollection exposes
 * window arrangement and the ICollection members, but every one of them except IsSynchronized and
 * SyncRoot throws a NotApplicable runtime exception. AppTransaction keeps the transaction manager
 * it is given and reports it. TransactionManager wraps an unmanaged pointer and frees nothing
 * itself. The event-argument classes carry a command name, a first line, or a one-way close veto.
 */
using System;

#pragma warning disable 1591

namespace NordaRia.ApplicationServices
{

public sealed class DocumentWindowCollection : System.Collections.ICollection
{

public DocumentWindowCollection()
{
}

public void ArrangeIcons()
{
    throw new NordaRia.Runtime.Exception(NordaRia.Runtime.ErrorStatus.NotApplicable);
}

public void TileVertically()
{
    throw new NordaRia.Runtime.Exception(NordaRia.Runtime.ErrorStatus.NotApplicable);
}

public void TileHorizontally()
{
    throw new NordaRia.Runtime.Exception(NordaRia.Runtime.ErrorStatus.NotApplicable);
}

public void Cascade()
{
    throw new NordaRia.Runtime.Exception(NordaRia.Runtime.ErrorStatus.NotApplicable);
}

/// <summary>
/// A foreach over this collection fails here, before any item is produced.
/// </summary>
public System.Collections.IEnumerator GetEnumerator()
{
    throw new NordaRia.Runtime.Exception(NordaRia.Runtime.ErrorStatus.NotApplicable);
}

public void CopyTo(Array array, Int32 index)
{
    throw new NordaRia.Runtime.Exception(NordaRia.Runtime.ErrorStatus.NotApplicable);
}

public Boolean IsSynchronized
{
    get
    {
        return false;
    }
}

public object SyncRoot
{
    get
    {
        // Because this returns null, lock(collection.SyncRoot) throws ArgumentNullException.
        return null;
    }
}

public int Count
{
    get
    {
        throw new NordaRia.Runtime.Exception(NordaRia.Runtime.ErrorStatus.NotApplicable);
    }
}

}
}
namespace NordaRia.ApplicationServices
{

public sealed class AppTransaction: NordaRia.DatabaseServices.Transaction
{

private TransactionManager m_mgr;

/// <summary>
/// mgr is stored in m_mgr, which backs the TransactionManager override, and is also passed to the
/// base through SetTransactionManager.
/// </summary>
protected internal AppTransaction(IntPtr unmanagedPointer, bool autoDelete, TransactionManager mgr)
    : base(unmanagedPointer, autoDelete)
{
    m_mgr = mgr;
    SetTransactionManager(mgr);
}

public override NordaRia.DatabaseServices.TransactionManager TransactionManager
{
    get
    {
        return m_mgr;
    }
}

}
}
namespace NordaRia.ApplicationServices
{

[NordaRia.Runtime.Wrapper("GcTransactionManager")]
public sealed class TransactionManager: NordaRia.DatabaseServices.TransactionManager
{

internal TransactionManager(IntPtr unmanagedObject, bool bAutoDelete)
    : base(unmanagedObject, bAutoDelete)
{
}

/// <summary>
/// Reinterprets the UnmanagedObject handle as a native pointer, so a zero handle yields a null
/// pointer.
/// </summary>
internal unsafe OdTransactionManager* GetImpObj()
{
    IntPtr unmanaged = UnmanagedObject;
    return (OdTransactionManager*)unmanaged.ToPointer();
}

/// <summary>
/// Left empty, so disposing or finalizing this wrapper never releases the native manager.
/// </summary>
protected sealed override void DeleteUnmanagedObject()
{
}

}
}
namespace NordaRia.ApplicationServices
{

public sealed class CommandEventArgs: System.EventArgs
{

private string m_globalcommandname;

/// <summary>
/// Leaves GlobalCommandName null, because only the internal constructor sets it.
/// </summary>
public CommandEventArgs()
{
}

internal CommandEventArgs(string globalcommandname)
{
    m_globalcommandname = globalcommandname;
}

public string GlobalCommandName
{
    get
    {
        return m_globalcommandname;
    }
}

}

}

namespace NordaRia.ApplicationServices
{

public sealed class UnknownCommandEventArgs: System.EventArgs
{

private string m_globalcommandname;

internal UnknownCommandEventArgs(string globalcommandname)
{
    m_globalcommandname = globalcommandname;
}

public string GlobalCommandName
{
    get
    {
        return m_globalcommandname;
    }
}

}

}
namespace NordaRia.ApplicationServices
{

public sealed class LispWillStartEventArgs: System.EventArgs
{

private string m_firstline;

internal LispWillStartEventArgs(string firstline)
{
    m_firstline = firstline;
}

public string FirstLine
{
    get
    {
        return m_firstline;
    }
}

}

}
namespace NordaRia.ApplicationServices
{

public sealed class DocumentBeginCloseEventArgs: EventArgs
{

private bool m_veto;

/// <summary>
/// Internal, so only this assembly can read whether a handler vetoed the close.
/// </summary>
internal bool IsVetoed
{
    get
    {
        return m_veto;
    }
}

public DocumentBeginCloseEventArgs()
{
    m_veto = false;
}

/// <summary>
/// Nothing resets the flag, so once any handler calls this, IsVetoed stays true for these
/// arguments.
/// </summary>
public void Veto()
{
    m_veto = true;
}

}
}
