/*
 * Carries the data for one sheet of a publish run to managed event handlers, drawn from two
 * sources. Rotation, paper unit, logger, plot type, database and layout id are taken from the
 * internal constructor, kept in fields and returned unchanged. Every other property calls
 * GetImpObj on each access and reads one member of the returned GcDMMSheetReactorInfo, with native
 * strings turned into managed ones through GcDMMSheetReactorInfo.Text. Nothing native is cached,
 * so two reads of the same property can differ if the native data changes between them. The
 * navigation tree is the only member that also writes back to the native side.
 */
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
      /// <summary>
      /// Returned as is by PlotLogger; nothing in this class creates a logger, so it stays null
      /// after the parameterless constructor.
      /// </summary>
      private PlottingServices.PlotLogger m_plotlogger;
      private DatabaseServices.PlotType m_plottype;
      private DatabaseServices.Database m_database;
      private DatabaseServices.ObjectId m_plotlayoutid;
      private PlottingServices.DsdData m_dsddata;
      /// <summary>
      /// Address of the native sheet reactor info, copied from the first constructor argument.
      /// </summary>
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
         // No native member is read during construction; native values are fetched only later,
         // each time a property getter runs.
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
         // Returns whatever the native NavigationTree call yields at the moment of the read.
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->NavigationTree();
         }
         // The value goes to SetNavigationTree without a null check, so a null is forwarded to the
         // native side unchanged.
         set
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            thisImp->SetNavigationTree(value);
         }
      }

      /// <summary>
      /// Read from the native info on every access and not stored on this object.
      /// </summary>
      unsafe public bool PublishingTo3DDwf
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->publishingTo3DDwf;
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
            return thisImp->effectivePlotOffsetYDevice;
         }
      }

      /// <summary>
      /// Read from its own native field, separately from EffectivePlotOffsetX; this class does no
      /// conversion between the two, so it does not guarantee that they agree.
      /// </summary>
      unsafe public int EffectivePlotOffsetXDevice
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->effectivePlotOffsetXDevice;
         }
      }

      unsafe public double EffectivePlotOffsetY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->effectivePlotOffsetY;
         }
      }

      /// <summary>
      /// Double offsets, each read on its own; combining X and Y takes two separate native reads.
      /// </summary>
      unsafe public double EffectivePlotOffsetX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->effectivePlotOffsetX;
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
            return thisImp->layoutBoundsMaxY;
         }
      }

      /// <summary>
      /// Min and Max come from separate native fields and are not checked against each other here,
      /// so a width computed as Max minus Min is negative if the native data has them reversed, for
      /// example 1 - 11 gives -10.
      /// </summary>
      unsafe public double LayoutBoundsMaxX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->layoutBoundsMaxX;
         }
      }

      unsafe public double LayoutBoundsMinY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->layoutBoundsMinY;
         }
      }

      /// <summary>
      /// Completes the layout bounds rectangle together with LayoutBoundsMinY, LayoutBoundsMaxX and
      /// LayoutBoundsMaxY.
      /// </summary>
      unsafe public double LayoutBoundsMinX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->layoutBoundsMinX;
         }
      }

      unsafe public double PlotBoundsMaxY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->plotBoundsMaxY;
         }
      }

      /// <summary>
      /// Plot bounds follow the same Min and Max pattern as the layout bounds, for example height =
      /// PlotBoundsMaxY - PlotBoundsMinY.
      /// </summary>
      unsafe public double PlotBoundsMaxX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->plotBoundsMaxX;
         }
      }

      unsafe public double PlotBoundsMinY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->plotBoundsMinY;
         }
      }

      unsafe public double PlotBoundsMinX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->plotBoundsMinX;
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
            return Unmanaged.GcDMMSheetReactorInfo.Text(thisImp->canonicalMediaName);
         }
      }

      /// <summary>
      /// File name and path are returned as separate strings; a caller that needs the full target
      /// joins them itself.
      /// </summary>
      unsafe public string PlotToFileName
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return Unmanaged.GcDMMSheetReactorInfo.Text(thisImp->plotToFileName);
         }
      }

      unsafe public string PlotToFilePath
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return Unmanaged.GcDMMSheetReactorInfo.Text(thisImp->plotToFilePath);
         }
      }

      /// <summary>
      /// Converted from the native field through Text on each access, so each read produces a fresh
      /// managed string.
      /// </summary>
      unsafe public string Configuration
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return Unmanaged.GcDMMSheetReactorInfo.Text(thisImp->configuration);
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
            return thisImp->stepsPerInch;
         }
      }

      unsafe public double MaxBoundsY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->maxBoundsY;
         }
      }

      /// <summary>
      /// Unlike the bounds groups, maximum bounds come as one X and Y pair with no Min counterpart.
      /// </summary>
      unsafe public double MaxBoundsX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->maxBoundsX;
         }
      }

      unsafe public double PrintableBoundsY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->printableBoundsY;
         }
      }

      /// <summary>
      /// Printable bounds are also a single X and Y pair, each read from its own native field.
      /// </summary>
      unsafe public double PrintableBoundsX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->printableBoundsX;
         }
      }

      unsafe public double LayoutMarginMaxY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->layoutMarginMaxY;
         }
      }

      /// <summary>
      /// Margins use the same four-value layout as the bounds, for example a margin width of
      /// LayoutMarginMaxX - LayoutMarginMinX.
      /// </summary>
      unsafe public double LayoutMarginMaxX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->layoutMarginMaxX;
         }
      }

      unsafe public double LayoutMarginMinY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->layoutMarginMinY;
         }
      }

      unsafe public double LayoutMarginMinX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->layoutMarginMinX;
         }
      }

      unsafe public double DisplayMaxY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->displayMaxY;
         }
      }

      /// <summary>
      /// Display extents form another four-value group; all four are needed to describe one
      /// rectangle.
      /// </summary>
      unsafe public double DisplayMaxX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->displayMaxX;
         }
      }

      unsafe public double DisplayMinY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->displayMinY;
         }
      }

      unsafe public double DisplayMinX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->displayMinX;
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
            return thisImp->areScalingLineWeights;
         }
      }

      /// <summary>
      /// Read independently of AreScalingLineWeights; this class does not relate the two flags.
      /// </summary>
      unsafe public bool ArePlottingLineWeights
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->arePlottingLineWeights;
         }
      }

      unsafe public bool AreLinesHidden
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->areLinesHidden;
         }
      }

      unsafe public bool IsScaleSpecified
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->isScaleSpecified;
         }
      }

      /// <summary>
      /// Goes through Text like the other native strings rather than being stored at construction.
      /// </summary>
      unsafe public string ViewPlotted
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return Unmanaged.GcDMMSheetReactorInfo.Text(thisImp->viewPlotted);
         }
      }

      unsafe public double PlotWindowMaxY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->plotWindowMaxY;
         }
      }

      /// <summary>
      /// Plot window values are four separate native reads; a caller building one window should
      /// read all four together.
      /// </summary>
      unsafe public double PlotWindowMaxX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->plotWindowMaxX;
         }
      }

      unsafe public double PlotWindowMinY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->plotWindowMinY;
         }
      }

      unsafe public double PlotWindowMinX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->plotWindowMinX;
         }
      }

      unsafe public double OriginY
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->originY;
         }
      }

      /// <summary>
      /// Origin is a single point split into X and Y, each fetched on its own.
      /// </summary>
      unsafe public double OriginX
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->originX;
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
            return thisImp->drawingScale;
         }
      }

      /// <summary>
      /// Dividing PaperScale by DrawingScale gives the ratio, for example 1 / 50 = 0.02; with a
      /// DrawingScale of zero, double division yields infinity instead of throwing.
      /// </summary>
      unsafe public double PaperScale
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->paperScale;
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

      /// <summary>
      /// Comes from native data, while PlotLayoutId comes from the constructor; the two are not
      /// checked against each other here.
      /// </summary>
      unsafe public bool IsModelLayout
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return thisImp->isModelLayout;
         }
      }

      public DatabaseServices.ObjectId PlotLayoutId
      {
         get
         {
            return m_plotlayoutid;
         }
      }

      /// <summary>
      /// Native string identifier, distinct from the ObjectId held in PlotLayoutId.
      /// </summary>
      unsafe public string UniqueLayoutId
      {
         get
         {
            Unmanaged.GcDMMSheetReactorInfo* thisImp = GetImpObj();
            return Unmanaged.GcDMMSheetReactorInfo.Text(thisImp->uniqueLayoutId);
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
            return thisImp->isPlotJobCancelled;
         }
      }

      /// <summary>
      /// Only a reference is held; this class does not dispose the database.
      /// </summary>
      public DatabaseServices.Database Database
      {
         // Null after the parameterless constructor, since only the full constructor assigns it.
         get
         {
            return m_database;
         }
      }

      /// <summary>
      /// Same logger passed to the constructor; null when the parameterless constructor was used.
      /// </summary>
      public PlottingServices.PlotLogger PlotLogger
      {
         get
         {
            return m_plotlogger;
         }
      }
   }
}
