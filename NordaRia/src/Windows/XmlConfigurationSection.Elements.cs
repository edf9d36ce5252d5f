/*
 * Keeps configuration values in a host XML element. Element is fetched from the host handle on
 * each use. Find looks for a direct child by element name and Name attribute. CreateSubsection,
 * OpenSubsection and WriteProperty build on Find and FindOrAdd, while DeleteSubsection and Delete
 * build on Remove. Each property round-trips as invariant-culture text plus its TypeCode.
 */
using System;
using System.Globalization;
using System.Xml;
using NordaRia.ApplicationServices;

namespace NordaRia.Windows
{
   /// <summary>
   /// The section is the host's XML element: a subsection is a child Section element, a property a
   /// child Property element holding the value's text and its TypeCode, so it reads back as written.
   /// </summary>
   internal partial class XmlConfigurationSection
   {
      unsafe private XmlElement Element
      {
         // The element is not cached, so each access uses whatever the host currently returns for
         // m_pUnk.
         get { return Module1.gcConfigElement(m_pUnk); }
      }

      private XmlElement Find(string kind, string name)
      {
         // Only direct children are scanned, and the first match wins, so a later duplicate is
         // never seen. Text and comment nodes fail the cast and are skipped.
         foreach (XmlNode node in Element.ChildNodes)
         {
            XmlElement child = node as XmlElement;
            if (child != null && child.Name == kind && child.GetAttribute("Name") == name)
            {
               return child;
            }
         }
         return null;
      }

      private XmlElement FindOrAdd(string kind, string name)
      {
         XmlElement child = Find(kind, name);
         if (child == null)
         {
            // The new element is created in the element's own document and appended as the last
            // child. AppendChild returns it for tagging.
            child = (XmlElement)Element.AppendChild(Element.OwnerDocument.CreateElement(kind));
            child.SetAttribute("Name", name);
         }
         return child;
      }

      private void Remove(string kind, string name)
      {
         XmlElement child = Find(kind, name);
         if (child != null)
         {
            Element.RemoveChild(child);
         }
      }

      unsafe private static IConfigurationSection Wrap(XmlElement element)
      {
         // A null element stays null, which is how OpenSubsection reports a missing section.
         return element == null ? null : new XmlConfigurationSection(Module1.gcConfigSection(element));
      }

      /// <summary>Opens the subsection when it already exists.</summary>
      public IConfigurationSection CreateSubsection(string name) { return Wrap(FindOrAdd("Section", name)); }
      /// <summary>Null when there is no such subsection.</summary>
      public IConfigurationSection OpenSubsection(string name) { return Wrap(Find("Section", name)); }
      public bool ContainsSubsection(string name) { return Find("Section", name) != null; }
      public void DeleteSubsection(string name) { Remove("Section", name); }

      public object ReadProperty(string name, object defaultValue)
      {
         XmlElement property = Find("Property", name);
         if (property == null)
         {
            return defaultValue;
         }
         // Convert.GetTypeCode gives Empty for null, so a null write reads back as null. Any other
         // value is converted back from its text. For example, 25 is stored as Type Int32, text
         // "25", and reads back as Int32 25.
         TypeCode type = (TypeCode)Enum.Parse(typeof(TypeCode), property.GetAttribute("Type"));
         return type == TypeCode.Empty ? null : Convert.ChangeType(property.InnerText, type, CultureInfo.InvariantCulture);
      }

      public void WriteProperty(string name, object value)
      {
         XmlElement property = FindOrAdd("Property", name);
         property.SetAttribute("Type", Convert.GetTypeCode(value).ToString());
         // The invariant culture keeps decimal separators stable between writing and reading.
         property.InnerText = Convert.ToString(value, CultureInfo.InvariantCulture);
      }

      public bool Contains(string name) { return Find("Property", name) != null; }
      public void Delete(string name) { Remove("Property", name); }
   }
}
