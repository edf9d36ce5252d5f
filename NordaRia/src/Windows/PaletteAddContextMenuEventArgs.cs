/*
 * Event data for building a palette context menu: a list of items to add, a list of integer ids to
 * remove, a hit flag, and the tab that was right-clicked.
 */
#define GC_MGD
using System;
using System.Collections.Generic;

namespace NordaRia.Windows
{
   public sealed class PaletteAddContextMenuEventArgs : EventArgs
   {
      private List<MenuItem> m_menuitems;
      private List<int> m_removeMenuItems;
      private int m_nHitFlag;
      private int m_nRightClkTab;

      /// <summary>
      /// The lists are kept by reference, so a handler that changes MenuItems or RemoveMenuItems
      /// changes the caller's lists directly.
      /// </summary>
      public PaletteAddContextMenuEventArgs(
          List<MenuItem> menuitems,
          List<int> removeMenuItems,
          int nHitFlag,
          int nRightClkTab)
      {
         m_menuitems = menuitems;
         m_removeMenuItems = removeMenuItems;
         m_nHitFlag = nHitFlag;
         m_nRightClkTab = nRightClkTab;
      }

      public List<MenuItem> MenuItems
      { 
         get 
         {
            return m_menuitems;
         }
      }

      public List<int> RemoveMenuItems
      { 
         get
         {
            return m_removeMenuItems;
         }
      }

      public int RightClickTab
      {
         get
         {
            return m_nRightClkTab;
         }
      }

      public int HitFlag
      {
         get
         {
            return m_nHitFlag;
         }
      }
   }
}
