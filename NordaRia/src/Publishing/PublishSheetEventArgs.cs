#define GC_MGD
using System;

namespace NordaRia.Publishing
{
   public partial class PublishSheetEventArgs : EventArgs
   {
      /// <summary>
      /// Per-sheet publish data. Rotation, paper unit, logger, plot type, database and layout id
      /// are fixed at construction; the remaining members go through the native sheet reactor info.
      /// </summary>
      private DatabaseServices.PlotRotation m_plotrotation;
      private DatabaseServices.PlotPaperUnit m_plotpaperunit;
      private PlottingServices.PlotLogger m_plotlogger;
      private DatabaseServices.PlotType m_plottype;
      private DatabaseServices.Database m_database;
      private DatabaseServices.ObjectId m_plotlayoutid;
      private PlottingServices.DsdData m_dsddata;
      private IntPtr m_pDMMSheetReactorInfo;

      /// <summary>
      /// Leaves every field at its default, including a zero native pointer.
      /// </summary>
      internal PublishSheetEventArgs()
      {
      }

      /// <summary>
      /// Arguments are stored as given, with no null or pointer checks.
      /// </summary>
      internal PublishSheetEventArgs(IntPtr dmmSheetReactorInfo, DatabaseServices.PlotRotation plotrotation, DatabaseServices.PlotPaperUnit plotpaperunit, PlottingServices.PlotLogger plotlogger, DatabaseServices.PlotType plottype, DatabaseServices.Database database, DatabaseServices.ObjectId plotlayoutid)
      {
         m_pDMMSheetReactorInfo = dmmSheetReactorInfo;
         m_plotrotation = plotrotation;
         m_plotpaperunit = plotpaperunit;
         m_plotlogger = plotlogger;
         m_plottype = plottype;
         m_database = database;
         m_plotlayoutid = plotlayoutid;
      }

      /// <summary>
      /// Unlike the values captured at construction, this one is both read and written through the
      /// native sheet info.
      /// </summary>
      unsafe public Dwf3dNavigationTreeNode Dwf3dNavigationTreeNode
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            Dwf3dNavigationTreeNode dwf3dnav = thisImp->NavigationTree();
            return dwf3dnav;
         }
         set
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            thisImp->SetNavigationTree(value);
         }
      }

      unsafe public bool PublishingTo3DDwf
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            bool result = thisImp->publishingTo3DDwf;
            return result;
         }
      }

      /// <summary>
      /// Integer counterparts of EffectivePlotOffsetY and EffectivePlotOffsetX below.
      /// </summary>
      unsafe public int EffectivePlotOffsetYDevice
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            int result = thisImp->effectivePlotOffsetYDevice;
            return result;
         }
      }

      unsafe public int EffectivePlotOffsetXDevice
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            int result = thisImp->effectivePlotOffsetXDevice;
            return result;
         }
      }

      unsafe public double EffectivePlotOffsetY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->effectivePlotOffsetY;
            return result;
         }
      }

      unsafe public double EffectivePlotOffsetX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->effectivePlotOffsetX;
            return result;
         }
      }

      /// <summary>
      /// Layout, plot, display, margin and window extents come as separate Min and Max X and Y
      /// values; one rectangle needs all four of a group, for example width = LayoutBoundsMaxX -
      /// LayoutBoundsMinX, so 11 - 1 gives 10.
      /// </summary>
      unsafe public double LayoutBoundsMaxY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->layoutBoundsMaxY;
            return result;
         }
      }

      unsafe public double LayoutBoundsMaxX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->layoutBoundsMaxX;
            return result;
         }
      }

      unsafe public double LayoutBoundsMinY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->layoutBoundsMinY;
            return result;
         }
      }

      unsafe public double LayoutBoundsMinX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->layoutBoundsMinX;
            return result;
         }
      }

      unsafe public double PlotBoundsMaxY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->plotBoundsMaxY;
            return result;
         }
      }

      unsafe public double PlotBoundsMaxX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->plotBoundsMaxX;
            return result;
         }
      }

      unsafe public double PlotBoundsMinY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->plotBoundsMinY;
            return result;
         }
      }

      unsafe public double PlotBoundsMinX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->plotBoundsMinX;
            return result;
         }
      }

      /// <summary>
      /// String members such as this may be null; check before use.
      /// </summary>
      unsafe public string CanonicalMediaName
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            string result = Unmanaged.GcDMMSheetReactorInfo.Text(thisImp->canonicalMediaName);
            return result;
         }
      }

      unsafe public string PlotToFileName
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            string result = Unmanaged.GcDMMSheetReactorInfo.Text(thisImp->plotToFileName);
            return result;
         }
      }

      unsafe public string PlotToFilePath
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            string result = Unmanaged.GcDMMSheetReactorInfo.Text(thisImp->plotToFilePath);
            return result;
         }
      }

      unsafe public string Configuration
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            string result = Unmanaged.GcDMMSheetReactorInfo.Text(thisImp->configuration);
            return result;
         }
      }

      /// <summary>
      /// Conversion factor between inches and steps; for example 1000 steps per inch turns a 2 inch
      /// offset into 2000 steps.
      /// </summary>
      unsafe public double StepsPerInch
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->stepsPerInch;
            return result;
         }
      }

      unsafe public double MaxBoundsY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->maxBoundsY;
            return result;
         }
      }

      unsafe public double MaxBoundsX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->maxBoundsX;
            return result;
         }
      }

      unsafe public double PrintableBoundsY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->printableBoundsY;
            return result;
         }
      }

      unsafe public double PrintableBoundsX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->printableBoundsX;
            return result;
         }
      }

      unsafe public double LayoutMarginMaxY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->layoutMarginMaxY;
            return result;
         }
      }

      unsafe public double LayoutMarginMaxX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->layoutMarginMaxX;
            return result;
         }
      }

      unsafe public double LayoutMarginMinY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->layoutMarginMinY;
            return result;
         }
      }

      unsafe public double LayoutMarginMinX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->layoutMarginMinX;
            return result;
         }
      }

      unsafe public double DisplayMaxY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->displayMaxY;
            return result;
         }
      }

      unsafe public double DisplayMaxX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->displayMaxX;
            return result;
         }
      }

      unsafe public double DisplayMinY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->displayMinY;
            return result;
         }
      }

      unsafe public double DisplayMinX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->displayMinX;
            return result;
         }
      }

      /// <summary>
      /// Flags in this group are read one at a time through the native info and are not cached.
      /// </summary>
      unsafe public bool AreScalingLineWeights
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            bool result = thisImp->areScalingLineWeights;
            return result;
         }
      }

      unsafe public bool ArePlottingLineWeights
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            bool result = thisImp->arePlottingLineWeights;
            return result;
         }
      }

      unsafe public bool AreLinesHidden
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            bool result = thisImp->areLinesHidden;
            return result;
         }
      }

      unsafe public bool IsScaleSpecified
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            bool result = thisImp->isScaleSpecified;
            return result;
         }
      }

      unsafe public string ViewPlotted
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            string result = Unmanaged.GcDMMSheetReactorInfo.Text(thisImp->viewPlotted);
            return result;
         }
      }

      unsafe public double PlotWindowMaxY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->plotWindowMaxY;
            return result;
         }
      }

      unsafe public double PlotWindowMaxX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->plotWindowMaxX;
            return result;
         }
      }

      unsafe public double PlotWindowMinY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->plotWindowMinY;
            return result;
         }
      }

      unsafe public double PlotWindowMinX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->plotWindowMinX;
            return result;
         }
      }

      unsafe public double OriginY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->originY;
            return result;
         }
      }

      unsafe public double OriginX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->originX;
            return result;
         }
      }

      /// <summary>
      /// Together with DrawingScale above, gives the plot ratio; for example PaperScale 1 and
      /// DrawingScale 50 describe a 1:50 plot.
      /// </summary>
      unsafe public double DrawingScale
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->drawingScale;
            return result;
         }
      }

      unsafe public double PaperScale
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            double result = thisImp->paperScale;
            return result;
         }
      }

      /// <summary>
      /// These three come from constructor arguments rather than native data, so they stay fixed
      /// for the life of the object.
      /// </summary>
      public DatabaseServices.PlotPaperUnit PlotPaperUnit
      {
         get
         {
            return m_plotpaperunit;
         }
      }

      public DatabaseServices.PlotRotation PlotRotation
      {
         get
         {
            return m_plotrotation;
         }
      }

      public DatabaseServices.PlotType PlotType
      {
         get
         {
            return m_plottype;
         }
      }

      unsafe public bool IsModelLayout
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            bool result = thisImp->isModelLayout;
            return result;
         }
      }

      public DatabaseServices.ObjectId PlotLayoutId
      {
         get
         {
            return m_plotlayoutid;
         }
      }

      unsafe public string UniqueLayoutId
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            string result = Unmanaged.GcDMMSheetReactorInfo.Text(thisImp->uniqueLayoutId);
            return result;
         }
      }

      /// <summary>
      /// Read through the native info on each access, not from a value captured at construction.
      /// </summary>
      unsafe public bool IsPlotJobCancelled
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            bool result = thisImp->isPlotJobCancelled;
            return result;
         }
      }

      /// <summary>
      /// Only a reference is held; this class does not dispose the database.
      /// </summary>
      public DatabaseServices.Database Database
      {
         get
         {
            return m_database;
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
