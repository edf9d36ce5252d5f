/*
 * Event data that carries a palette set's new size twice: as integer Width and Height, and as
 * double device-independent width and height.
 */
using System;

namespace NordaRia.Windows
{
   public sealed class PaletteSetSizeEventArgs : EventArgs
   {
      private int m_nWidth;
      private int m_nHeight;
      private double m_dDeviceIndependentWidth;
      private double m_dDeviceIndependentHeight;

      /// <summary>
      /// cx and cy map to Width and Height, and dx and dy to the device-independent pair; nothing
      /// here converts one pair into the other.
      /// </summary>
      public PaletteSetSizeEventArgs(int cx, int cy, double dx, double dy)
      {
         m_nWidth = cx;
         m_nHeight = cy;
         m_dDeviceIndependentWidth = dx;
         m_dDeviceIndependentHeight = dy;
      }

      public double DeviceIndependentHeight
      {
         get
         {
            return m_dDeviceIndependentHeight;
         }
      }

      public double DeviceIndependentWidth
      {
         get
         {
            return m_dDeviceIndependentWidth;
         }
      }

      public int Height
      {
         get
         {
            return m_nHeight;
         }
      }

      public int Width
      {
         get
         {
            return m_nWidth;
         }
      }
   }
}
