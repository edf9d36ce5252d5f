/*
 * A method attribute that can be applied more than once to a method and is not inherited; it
 * stores the file name it is given.
 */
using System;

namespace NordaRia.Runtime
{
   [AttributeUsage(AttributeTargets.Method, AllowMultiple=true, Inherited=false)]
   public sealed class FileExistsConditionAttribute : Attribute
   {
      private string m_fileName;

      public FileExistsConditionAttribute(string fileName)
      {
         m_fileName = fileName;
      }
   }
}
