/*
 * Fires the static Module1 plot notifications directly, with host-allocated native structs as
 * arguments, and captures the events they raise through handlers attached to a locally created
 * PlotReactorManager. The first three tests cover event order, argument mapping, enum translation
 * and handler removal. The last test fills sheet and entity info structs in host memory and checks
 * that the publish argument objects read and write them. Each block allocated with CadHost.@new is
 * released with CadHost.delete, and handlers are detached in finally blocks so they do not receive
 * notifications fired by other tests.
 */
using System;
using System.Collections.Generic;
using NordaRia.DatabaseServices;
using NordaRia.PlottingServices;
using NordaRia.Publishing;
using Xunit;

namespace Tests
{
    /// <summary>
    /// unsafe is needed because the tests cast host allocations to struct pointers and pin strings
    /// with fixed.
    /// </summary>
    public unsafe class NordaRiaPlottingTests
    {
        [Fact]
        public void AWholePlotReachesHandlersSubscribedOnAnotherManager()
        {
            PlotReactorManager mine = new PlotReactorManager();
            // seen gets each event argument, or a marker string for the two cancel events, in
            // arrival order, so the indexes in the assertions follow the order of the calls below.
            List<object> seen = new List<object>(), senders = new List<object>();
            BeginPlotEventHandler beginPlot = (s, e) => { senders.Add(s); seen.Add(e); };
            BeginDocumentEventHandler beginDocument = (s, e) => seen.Add(e);
            BeginPageEventHandler beginPage = (s, e) => seen.Add(e);
            EndPageEventHandler endPage = (s, e) => seen.Add(e);
            EndDocumentEventHandler endDocument = (s, e) => seen.Add(e);
            EndPlotEventHandler endPlot = (s, e) => seen.Add(e);
            PlotCancelledEventHandler plotCancelled = (s, e) => seen.Add("plot cancelled");
            PageCancelledEventHandler pageCancelled = (s, e) => seen.Add("page cancelled");
            mine.BeginPlot += beginPlot; mine.BeginDocument += beginDocument; mine.BeginPage += beginPage; mine.EndPage += endPage;
            mine.EndDocument += endDocument; mine.EndPlot += endPlot; mine.PlotCancelled += plotCancelled; mine.PageCancelled += pageCancelled;
            // Only the address of the progress block is compared later, so 4 bytes are enough; the
            // info and page blocks get their full struct size.
            GcPlPlotProgress* progress = (GcPlPlotProgress*)CadHost.@new(4);
            GcPlPlotInfo* info = (GcPlPlotInfo*)CadHost.@new((uint)sizeof(GcPlPlotInfo));
            GcPlPlotPageInfo* page = (GcPlPlotPageInfo*)CadHost.@new((uint)sizeof(GcPlPlotPageInfo));
            try
            {
                Module1.OnBeginPlot(null, progress, GcPlPlotReactor.PlotType.Preview);
                // fixed keeps both char pointers valid for the call; the assertions later compare
                // them as managed strings, after the pinning has ended.
                fixed (char* doc = "a.dwg", file = "a.pdf")
                    Module1.OnBeginDocument(null, info, doc, 3, true, file);
                Module1.OnBeginPage(null, page, info, true);
                Module1.OnPageCancelled(null);
                Module1.OnPlotCancelled(null);
                Module1.OnEndPage(null, GcPlPlotProgress.SheetCancelStatus.CanceledByCaller);
                Module1.OnEndDocument(null, GcPlPlotProgress.PlotCancelStatus.CanceledByCaller);
                Module1.OnEndPlot(null, GcPlPlotProgress.PlotCancelStatus.CanceledByCancelAllButton);
            }
            finally
            {
                mine.BeginPlot -= beginPlot; mine.BeginDocument -= beginDocument; mine.BeginPage -= beginPage; mine.EndPage -= endPage;
                mine.EndDocument -= endDocument; mine.EndPlot -= endPlot; mine.PlotCancelled -= plotCancelled; mine.PageCancelled -= pageCancelled;
            }
            // Eight entries, one per notification in firing order, with the two cancel markers at
            // indexes 3 and 4.
            Assert.Equal(8, seen.Count);
            Assert.IsType<PlotReactorManager>(senders[0]);
            // The sender is a manager, but not the one the handlers were attached to, so
            // subscriptions reach across manager instances.
            Assert.NotSame(mine, senders[0]);
            BeginPlotEventArgs plot = (BeginPlotEventArgs)seen[0];
            Assert.Equal(NordaRia.PlottingServices.PlotType.Preview, plot.PlotType);
            // UnmanagedObject must equal the raw pointer passed in, so the wrapper refers to the
            // same host block rather than a copy.
            Assert.Equal(new IntPtr(progress), plot.PlotProgress.UnmanagedObject);
            BeginDocumentEventArgs document = (BeginDocumentEventArgs)seen[1];
            // Comparing two object arrays checks all five fields in one assertion; the boxed 3 and
            // true compare by value.
            Assert.Equal(new object[] { "a.dwg", 3, true, "a.pdf", new IntPtr(info) },
                new object[] { document.DocumentName, document.Copies, document.PlotToFile, document.FileName, document.PlotInfo.UnmanagedObject });
            BeginPageEventArgs beginPageArgs = (BeginPageEventArgs)seen[2];
            Assert.Equal(new object[] { new IntPtr(page), new IntPtr(info), true },
                new object[] { beginPageArgs.PlotPageInfo.UnmanagedObject, beginPageArgs.PlotInfo.UnmanagedObject, beginPageArgs.LastPage });
            // GetRange(3, 2) takes the two markers, with page cancel first because OnPageCancelled
            // was called first.
            Assert.Equal(new object[] { "page cancelled", "plot cancelled" }, seen.GetRange(3, 2));
            // The native status arrives as the managed enum member with the same name.
            Assert.Equal(SheetCancelStatus.CanceledByCaller, ((EndPageEventArgs)seen[5]).Status);
            Assert.Equal(PlotCancelStatus.CanceledByCaller, ((EndDocumentEventArgs)seen[6]).Status);
            Assert.Equal(PlotCancelStatus.CanceledByCancelAllButton, ((EndPlotEventArgs)seen[7]).Status);
            // The blocks are freed only after the assertions that compare their addresses.
            CadHost.delete(page);
            CadHost.delete(info);
            CadHost.delete(progress);
        }

        [Fact]
        public void NativeStatusesAndPlotTypesKeepTheirMeaning()
        {
            PlotReactorManager mine = new PlotReactorManager();
            List<string> names = new List<string>();
            // Each handler records the managed enum name, which is compared with the native enum
            // name added to expected.
            BeginPlotEventHandler beginPlot = (s, e) => names.Add(e.PlotType.ToString());
            EndPageEventHandler endPage = (s, e) => names.Add(e.Status.ToString());
            EndDocumentEventHandler endDocument = (s, e) => names.Add(e.Status.ToString());
            EndPlotEventHandler endPlot = (s, e) => names.Add(e.Status.ToString());
            mine.BeginPlot += beginPlot; mine.EndPage += endPage; mine.EndDocument += endDocument; mine.EndPlot += endPlot;
            List<string> expected = new List<string>();
            try
            {
                GcPlPlotProgress* progress = (GcPlPlotProgress*)CadHost.@new(4);
                // Enum.GetValues walks every native plot type, so a value whose managed
                // counterpart has a different name makes the two lists differ.
                foreach (GcPlPlotReactor.PlotType type in Enum.GetValues(typeof(GcPlPlotReactor.PlotType)))
                {
                    Module1.OnBeginPlot(null, progress, type);
                    expected.Add(type.ToString());
                }
                // The progress block is needed only by the begin-plot calls.
                CadHost.delete(progress);
                foreach (GcPlPlotProgress.SheetCancelStatus status in Enum.GetValues(typeof(GcPlPlotProgress.SheetCancelStatus)))
                {
                    Module1.OnEndPage(null, status);
                    expected.Add(status.ToString());
                }
                // Each plot cancel status goes through both end-document and end-plot, hence two
                // expected entries per value.
                foreach (GcPlPlotProgress.PlotCancelStatus status in Enum.GetValues(typeof(GcPlPlotProgress.PlotCancelStatus)))
                {
                    Module1.OnEndDocument(null, status);
                    Module1.OnEndPlot(null, status);
                    expected.Add(status.ToString());
                    expected.Add(status.ToString());
                }
            }
            finally
            {
                mine.BeginPlot -= beginPlot; mine.EndPage -= endPage; mine.EndDocument -= endDocument; mine.EndPlot -= endPlot;
            }
            Assert.Equal(expected, names);
            // The two custom-size result flags must share no bits; a nonzero AND would mean the
            // values overlap.
            Assert.Equal(0, (int)(CustomSizeResults.PmpFileReadOnly & CustomSizeResults.PmpDirReadOnly));
        }

        [Fact]
        public void RemovedHandlersAreNotCalledAndUnhandledNotificationsDoNothing()
        {
            PlotReactorManager first = new PlotReactorManager(), second = new PlotReactorManager();
            int kept = 0, removed = 0;
            // keep counts calls that should happen; drop counts calls that should not.
            PlotCancelledEventHandler keep = (s, e) => kept++, drop = (s, e) => removed++;
            first.PlotCancelled += keep;
            first.PlotCancelled += drop;
            // drop is removed through a different manager than the one it was added on; removed
            // staying 0 shows the removal still takes effect.
            second.PlotCancelled -= drop;
            Module1.OnPlotCancelled(null);
            first.PlotCancelled -= keep;
            // With keep detached as well, no PlotCancelled handler is left, so kept stays 1 and
            // the call must not throw.
            Module1.OnPlotCancelled(null);
            Assert.Equal(1, kept);
            Assert.Equal(0, removed);
            // No handlers are attached for these four notifications; the test only requires that
            // none of them throws.
            Module1.OnPageCancelled(null);
            Module1.OnEndPage(null, GcPlPlotProgress.SheetCancelStatus.Continue);
            Module1.OnEndDocument(null, GcPlPlotProgress.PlotCancelStatus.Continue);
            Module1.OnEndPlot(null, GcPlPlotProgress.PlotCancelStatus.Continue);
        }

        [Fact]
        public void PublishArgsReadTheHostsSheetAndEntityInfo()
        {
            Unmanaged.GcDMMSheetReactorInfo* sheetInfo = (Unmanaged.GcDMMSheetReactorInfo*)CadHost.@new((uint)sizeof(Unmanaged.GcDMMSheetReactorInfo));
            // Bounds of 1 and 11 give the width of 10 checked below through the wrapper.
            sheetInfo->layoutBoundsMinX = 1;
            sheetInfo->layoutBoundsMaxX = 11;
            sheetInfo->isModelLayout = true;
            // The configuration text is set back to null before the struct is freed.
            Unmanaged.GcDMMSheetReactorInfo.SetText(&sheetInfo->configuration, "DWF6 ePlot.pc3");
            // The wrapper is built on the raw pointer, so later writes through sheetInfo show
            // through it.
            PublishSheetEventArgs sheet = new PublishSheetEventArgs(new IntPtr(sheetInfo), PlotRotation.Degrees090, PlotPaperUnit.Millimeters, null, NordaRia.DatabaseServices.PlotType.Layout, null, default(ObjectId));
            Assert.Equal(10, sheet.LayoutBoundsMaxX - sheet.LayoutBoundsMinX);
            Assert.True(sheet.IsModelLayout);
            Assert.Equal("DWF6 ePlot.pc3", sheet.Configuration);
            Assert.Null(sheet.ViewPlotted);
            // Changed after construction and still seen by IsPlotJobCancelled, so the property
            // reads the struct on each access.
            sheetInfo->isPlotJobCancelled = true;
            Assert.True(sheet.IsPlotJobCancelled);
            Dwf3dNavigationTreeNode tree = new Dwf3dNavigationTreeNode();
            // A plain settable property: it returns the same instance, and null after it is
            // cleared.
            sheet.Dwf3dNavigationTreeNode = tree;
            Assert.Same(tree, sheet.Dwf3dNavigationTreeNode);
            sheet.Dwf3dNavigationTreeNode = null;
            Assert.Null(sheet.Dwf3dNavigationTreeNode);
            Unmanaged.GcDMMSheetReactorInfo.SetText(&sheetInfo->configuration, null);
            CadHost.delete(sheetInfo);

            Unmanaged.GcDMMEntityReactorInfo* entityInfo = (Unmanaged.GcDMMEntityReactorInfo*)CadHost.@new((uint)sizeof(Unmanaged.GcDMMEntityReactorInfo));
            OdDbObjectIdArray* path = (OdDbObjectIdArray*)CadHost.@new((uint)sizeof(OdDbObjectIdArray));
            // A nodeCount of 2 makes 0 and 1 the valid node indexes.
            entityInfo->nodeCount = 2;
            PublishEntityEventArgs entity = new PublishEntityEventArgs(new IntPtr(entityInfo), null, null, false, "E1", default(ObjectId));
            // While blockRefPath is null, the getter returns null instead of a wrapper.
            Assert.Null(entity.getEntityBlockRefPath());
            entityInfo->blockRefPath = path;
            ObjectIdCollection ids = entity.getEntityBlockRefPath();
            Assert.Equal(new IntPtr(path), ids.UnmanagedObject);
            // Index 1 is below nodeCount and is stored; index 2 is rejected and leaves currentNode
            // at 1.
            Assert.True(entity.SetCurrentNode(1, ids));
            Assert.False(entity.SetCurrentNode(2, ids));
            Assert.Equal(1, entityInfo->currentNode);
            Assert.NotNull(entity.GetNode(0));
            // A negative index gives null rather than throwing.
            Assert.Null(entity.GetNode(-1));
            // The two calls return 0 and then 1, so each call yields the next graphic id.
            Assert.Equal(new[] { 0, 1 }, new[] { entity.GetGraphicIDs(), entity.GetGraphicIDs() });
            entity.Flush();
            entity.Cancel();
            // One Flush adds 1 to the flushes counter, and Cancel sets the cancelled flag in the
            // struct.
            Assert.Equal(1, entityInfo->flushes);
            Assert.True(entityInfo->cancelled);
            // path is freed on its own, since entityInfo only holds its address.
            CadHost.delete(path);
            CadHost.delete(entityInfo);
        }
    }
}
