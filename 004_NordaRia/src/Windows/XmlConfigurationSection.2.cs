using System;
using NordaRia.ApplicationServices;

namespace NordaRia.Windows
{
   internal partial class XmlConfigurationSection
   {
      public IConfigurationSection CreateSubsection(string name) { throw new NotImplementedException(); }
      public IConfigurationSection OpenSubsection(string name) { throw new NotImplementedException(); }
      public bool ContainsSubsection(string name) { throw new NotImplementedException(); }
      public void DeleteSubsection(string name) { throw new NotImplementedException(); }
      public object ReadProperty(string name, object defaultValue) { throw new NotImplementedException(); }
      public void WriteProperty(string name, object value) { throw new NotImplementedException(); }
      public bool Contains(string name) { throw new NotImplementedException(); }
      public void Delete(string name) { throw new NotImplementedException(); }
   }
}
