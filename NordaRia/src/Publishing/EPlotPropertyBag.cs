/*
 * Holds a property bag's id, namespace URL, namespace location, an optional list of reference
 * strings and a property collection. All of these are plain fields, set through the constructors
 * or the property setters. Nothing is checked or copied, so each getter returns exactly what was
 * last stored.
 */
namespace NordaRia.Publishing
{
   public sealed class EPlotPropertyBag
   {
      private string m_id;
      private string m_namespaceUrl;
      private string m_namespaceLocation;
      private System.Collections.Specialized.StringCollection m_references;
      private EPlotPropertyCollection m_propertyCollection;

      /// <summary>
      /// Leaves every field null; callers fill in Id, NamespaceUrl, NamespaceLocation and
      /// References afterwards through the setters.
      /// </summary>
      public EPlotPropertyBag()
      {
         m_id = null;
         m_namespaceUrl = null;
         m_namespaceLocation = null;
         m_references = null;
         m_propertyCollection = null;
      }

      /// <summary>
      /// References and the property collection still start null here, so References reads null
      /// until a caller assigns it.
      /// </summary>
      public EPlotPropertyBag(string id, string namespaceUrl, string namespaceLocation)
      {
         m_id = id;
         m_namespaceUrl = namespaceUrl;
         m_namespaceLocation = namespaceLocation;
         m_references = null;
         m_propertyCollection = null;
      }

      public EPlotPropertyCollection Properties
      {
         get
         {
            return m_propertyCollection;
         }
      }

      public System.Collections.Specialized.StringCollection References
      {
         get
         {
            return m_references;
         }
         set
         {
            m_references = value;
         }
      }

      public string NamespaceLocation
      {
         get
         {
            return m_namespaceLocation;
         }
         set
         {
            m_namespaceLocation = value;
         }
      }

      public string NamespaceUrl
      {
         get
         {
            return m_namespaceUrl;
         }
         set
         {
            m_namespaceUrl = value;
         }
      }

      public string Id
      {
         get
         {
            return m_id;
         }
         set
         {
            m_id = value;
         }
      }
   };
}
