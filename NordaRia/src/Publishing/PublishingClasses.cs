/*
 * Declares the publishing event-argument and node types. The two partial argument classes expose
 * their native reactor info by turning the stored IntPtr field into a typed native pointer.
 */
using System;

namespace NordaRia.Publishing
{
    public sealed class AboutToBeginBackgroundPublishingEventArgs : EventArgs { }
    public sealed class AboutToBeginPublishingEventArgs : EventArgs { }
    public sealed class BeginAggregationEventArgs : EventArgs { }
    public sealed class BeginPublishingSheetEventArgs : EventArgs { }
    public sealed class PublishUIEventArgs : EventArgs { }

    public sealed class Dwf3dNavigationTreeNode
    {
    }

    public sealed class DwfNode
    {
    }

    public sealed class EPlotPropertyCollection
    {
    }

    public sealed class Publisher
    {
    }

    public partial class PublishEntityEventArgs
    {
        /// <summary>
        /// The pointer is converted as stored, so a zero field comes back as a null pointer, and
        /// the caller must check it before use.
        /// </summary>
        internal unsafe Unmanaged.GcDMMEntityReactorInfo* GetImpObj()
        {
            return (Unmanaged.GcDMMEntityReactorInfo*)m_pDMMEntityReactorInfo.ToPointer();
        }
    }

    public partial class PublishSheetEventArgs
    {
        internal unsafe Unmanaged.GcDMMSheetReactorInfo* GetImpObj()
        {
            return (Unmanaged.GcDMMSheetReactorInfo*)m_pDMMSheetReactorInfo.ToPointer();
        }
    }
}
