/*
 * Read-only event data for a DWF publish run: the output file name, a temporary file name, a
 * password, and whether the output is multi-sheet. Both constructors are internal, so only this
 * assembly creates instances, and the values are fixed once built.
 */
using System;

namespace NordaRia.Publishing
{
   public class PublishEventArgs : EventArgs
   {
      private string m_dwfpassword;
      private string m_dwffilename;
      private bool m_ismultisheetdwf;
      private string m_temporarydwffilename;

      /// <summary>
      /// Defaults: all strings are null and IsMultiSheetDwf is false.
      /// </summary>
      internal PublishEventArgs()
      {
         m_dwfpassword = null;
         m_dwffilename = null;
         m_ismultisheetdwf = false;
         m_temporarydwffilename = null;
      }

      /// <summary>
      /// Stores the arguments unchanged; a null file name or password stays null.
      /// </summary>
      internal PublishEventArgs(string dwfpassword, string dwffilename, bool ismultisheetdwf, string temporarydwffilename)
      {
         m_dwfpassword = dwfpassword;
         m_dwffilename = dwffilename;
         m_ismultisheetdwf = ismultisheetdwf;
         m_temporarydwffilename = temporarydwffilename;
      }

      public bool IsMultiSheetDwf
      {
         get
         {
            return m_ismultisheetdwf;
         }
      }

      public string DwfPassword
      {
         get
         {
            return m_dwfpassword;
         }
      }

      public string TemporaryDwfFileName
      {
         get
         {
            return m_temporarydwffilename;
         }
      }

      public string DwfFileName
      {
         get
         {
            return m_dwffilename;
         }
      }
   }
}
