/*
 * Event data for one entity being published: a managed snapshot of the entity, plot logger, cancel
 * flag, unique id and effective block-layer id, plus unsafe methods that work on a native
 * GcDMMEntityReactorInfo object. Each unsafe method gets the native pointer through GetImpObj and
 * makes one call on it, so the native object must stay alive while these methods are used. The
 * read-only properties return the values captured at construction and are not refreshed from the
 * native side.
 */
#define GC_MGD
using System;

namespace NordaRia.Publishing
{
   public partial class PublishEntityEventArgs : EventArgs
   {
      private DatabaseServices.Entity m_entity;
      private PlottingServices.PlotLogger m_plotlogger;
      private bool m_iscancelled;
      private string m_uniqueentityid;
      private DatabaseServices.ObjectId m_effectiveblocklayerid;
      private IntPtr m_pDMMEntityReactorInfo;

      internal PublishEntityEventArgs()
      {
      }

      /// <summary>
      /// Stores the native reactor-info handle along with the snapshot values; the parameterless
      /// constructor leaves every field at its default.
      /// </summary>
      internal PublishEntityEventArgs(IntPtr dmmEntityReactorInfo, DatabaseServices.Entity entity, PlottingServices.PlotLogger plotlogger, bool iscancelled, string uniqueentityid, DatabaseServices.ObjectId effectiveblocklayerid)
      {
         m_pDMMEntityReactorInfo = dmmEntityReactorInfo;
         m_entity = entity;
         m_plotlogger = plotlogger;
         m_iscancelled = iscancelled;
         m_uniqueentityid = uniqueentityid;
         m_effectiveblocklayerid = effectiveblocklayerid;
      }

      unsafe public void Flush()
      {
         Unmanaged.GcDMMEntityReactorInfo* thisImp = GetImpObj();
         thisImp->flush();
      }

      /// <summary>
      /// Cancellation goes only to the native object; IsCancelled keeps returning the flag passed
      /// to the constructor.
      /// </summary>
      unsafe public void Cancel()
      {
         Unmanaged.GcDMMEntityReactorInfo* thisImp = GetImpObj();
         thisImp->cancel();
      }

      unsafe public DwfNode GetNode(int nodeId)
      {
         Unmanaged.GcDMMEntityReactorInfo* thisImp = GetImpObj();
         // Returns null when the native object reports no node for nodeId, and a new DwfNode
         // otherwise.
         return thisImp->hasNode(nodeId) ? new DwfNode() : null;
      }

      unsafe public bool SetCurrentNode(int nodeId, DatabaseServices.ObjectIdCollection objIds)
      {
         // objIds must not be null, because reading UnmanagedObject on a null reference throws
         // before the native call is made.
         IntPtr unmanagedObjIds = objIds.UnmanagedObject;
         Unmanaged.GcDMMEntityReactorInfo* thisImp = GetImpObj();
         return thisImp->setCurrentNode(nodeId, (OdDbObjectIdArray*)unmanagedObjIds.ToPointer());
      }

      unsafe public int GetGraphicIDs()
      {
         Unmanaged.GcDMMEntityReactorInfo* thisImp = GetImpObj();
         return thisImp->getGraphicIDs();
      }

      unsafe public DatabaseServices.ObjectIdCollection getEntityBlockRefPath()
      {
         Unmanaged.GcDMMEntityReactorInfo* thisImp = GetImpObj();
         // A null native block-reference path gives null rather than an empty collection;
         // otherwise the native array is wrapped in an ObjectIdCollection.
         return thisImp->blockRefPath == null ? null : new DatabaseServices.ObjectIdCollection(new IntPtr(thisImp->blockRefPath), false);
      }

      public DatabaseServices.ObjectId EffectiveBlockLayerId
      {
         get
         {
            return m_effectiveblocklayerid;
         }
      }

      public DatabaseServices.Entity Entity
      {
         get
         {
            return m_entity;
         }
      }

      public string UniqueEntityId
      {
         get
         {
            return m_uniqueentityid;
         }
      }

      public bool IsCancelled
      {
         get
         {
            return m_iscancelled;
         }
      }

      public PlottingServices.PlotLogger PlotLogger
      {
         get
         {
            return m_plotlogger;
         }
      }
   }
}
