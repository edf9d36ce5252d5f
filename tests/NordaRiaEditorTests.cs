/*
 * Tests the editor input layer. It covers how prompt options split a message and keyword list and
 * format the prompt, and how host return codes map to PromptStatus. It checks that point filters
 * and monitors pass the host's input point to managed handlers. It also checks how geometry and
 * typed values are written to and read back from native buffers. Native structures come from
 * CadHostEditor, stackalloc or the resbuf allocator, and each test releases what it allocates. One
 * test sets the private mbReadonly flag of PromptOptions by reflection to reach the read-only
 * path.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using NordaRia.DatabaseServices;
using NordaRia.EditorInput;
using NordaRia.Geometry;
using NordaRia.Runtime;
using Xunit;

namespace Tests
{
    public unsafe class NordaRiaEditorTests
    {
        sealed class Jig : DrawJig { }

        [Fact]
        public void MessageAndKeywordsGiveThePromptTheUserSees()
        {
            // The bracketed part of the message becomes the local keywords and is cut from
            // Message, which keeps its trailing space. The second string gives the global names in
            // the same order.
            PromptDoubleOptions options = new PromptDoubleOptions("Pick a side [Left/Right]", "Links Rechts");
            Assert.Equal("Pick a side ", options.Message);
            Assert.Equal(new[] { "Left", "Right" }, options.Keywords.LocalNames);
            Assert.Equal(new[] { "Links", "Rechts" }, options.Keywords.GlobalNames);
            options.DefaultValue = 2.5;
            // FormatPrompt trims the message and appends the keyword list, then the default in
            // angle brackets, then ": ".
            Assert.Equal("Pick a side[Left/Right] <2.5>: ", options.FormatPrompt());

            // The trailing ": " of the new message is not doubled in the prompt. A global list
            // shorter than the local one is filled with the local names, giving X, then B and C.
            options.SetMessageAndKeywords("Angle [A/B/C]: ", "X");
            Assert.Equal(new[] { "X", "B", "C" }, options.Keywords.GlobalNames);
            Assert.Equal("Angle[A/B/C] <2.5>: ", options.FormatPrompt());
            // The angle and distance option types share the same message and keyword handling.
            Assert.Equal("Turn", new PromptAngleOptions("Turn [Cw/Ccw]", "Cw Ccw").FormatPrompt().Substring(0, 4));
            // GetDisplayString(true) gives only the bracketed list, with no default part.
            Assert.Equal("[Near/Far]", new PromptDistanceOptions("Gap [Near/Far]", "Near Far").Keywords.GetDisplayString(true));
        }

        [Fact]
        public void NativeConstructorsSplitKeywordsAtTheUnderscore()
        {
            double length = 4;
            // The native form takes a pointer to the default value, the prompt, an integer passed
            // as 0 and one keyword string. The part of that string before the underscore gives the
            // local names and the part after it the global ones, so "Kurz Lang_Short Long" gives
            // Kurz and Lang, then Short and Long.
            fixed (char* prompt = "Length", split = "Kurz Lang_Short Long", both = "Short Long", none = "")
            {
                PromptDoubleOptions options = new PromptDoubleOptions(&length, prompt, 0, split);
                Assert.Equal(new[] { "Kurz", "Lang" }, options.Keywords.LocalNames);
                Assert.Equal(new[] { "Short", "Long" }, options.Keywords.GlobalNames);
                Assert.Equal("Length[Kurz/Lang] <4>: ", options.FormatPrompt());

                // Without an underscore the same words serve as both local and global names, and
                // the message stays as given.
                options = new PromptDoubleOptions(&length, prompt, 0, both);
                Assert.Equal(options.Keywords.LocalNames, options.Keywords.GlobalNames);
                Assert.Equal("Length", options.Message);

                // An empty keyword string gives no display string at all, so the prompt has only
                // the message and the default 4.
                options = new PromptDoubleOptions(&length, prompt, 0, none);
                Assert.Null(options.Keywords.GetDisplayString(false));
                Assert.Equal("Length <4>: ", options.FormatPrompt());
            }
        }

        [Fact]
        public void DefaultKeywordIsShownOnlyWithoutADefaultValue()
        {
            // Keywords.Default appears in angle brackets only in the full display string, and only
            // while no DefaultValue is set.
            PromptAngleOptions options = new PromptAngleOptions("Side [Left/Right]", "Left Right");
            options.Keywords.Default = "Right";
            Assert.Equal("[Left/Right] <Right>", options.Keywords.GetDisplayString(false));
            Assert.Equal("[Left/Right]", options.Keywords.GetDisplayString(true));
            Assert.Equal("Side[Left/Right] <Right>: ", options.FormatPrompt());
            // Once a DefaultValue is set, it takes the place of the default keyword in the prompt.
            options.DefaultValue = 1.5;
            Assert.Equal("Side[Left/Right] <1.5>: ", options.FormatPrompt());
        }

        [Fact]
        public void ReadOnlyOptionsRefuseNewKeywords()
        {
            PromptDoubleOptions options = new PromptDoubleOptions("Width [Thin/Thick]", "Thin Thick");
            typeof(PromptOptions).GetField("mbReadonly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(options, true);
            // The refused call must leave Message and Keywords exactly as they were.
            Assert.Throws<FormatException>(() => options.SetMessageAndKeywords("Other [A]", "A"));
            Assert.Equal("Width ", options.Message);
            Assert.Equal(new[] { "Thin", "Thick" }, options.Keywords.LocalNames);
        }

        /// <summary>
        /// Each of the six host codes maps to a different status, and both result types carry their
        /// text and value through unchanged.
        /// </summary>
        [Theory]
        [InlineData(5100, PromptStatus.OK)]
        [InlineData(5000, PromptStatus.None)]
        [InlineData(-5002, PromptStatus.Cancel)]
        [InlineData(-5005, PromptStatus.Keyword)]
        [InlineData(-5001, PromptStatus.Error)]
        [InlineData(5001, PromptStatus.Other)]
        public void HostReturnCodesBecomePromptStatus(int code, PromptStatus status)
        {
            fixed (char* text = "Left")
            {
                PromptResult result = new PromptResult((Oda.PromptStatus)code, text);
                PromptDoubleResult number = new PromptDoubleResult((Oda.PromptStatus)code, 7.25, text);
                Assert.Equal(status, result.Status);
                Assert.Equal("Left", result.StringResult);
                Assert.Equal(status, number.Status);
                Assert.Equal(7.25, number.Value);
            }
        }

        [Fact]
        public void PointFilterAndMonitorHandlersGetTheHostsInputPoint()
        {
            NordaRia.EditorInput.Editor editor = new NordaRia.EditorInput.Editor();
            GcEdInputPoint input = new GcEdInputPoint { x = 1, y = 2, z = 3 };
            List<string> seen = new List<string>();
            PointFilterEventHandler filtered = (s, e) => seen.Add("filter " + (s == editor) + " " + e.InputPoint.Y);
            PointMonitorEventHandler monitored = (s, e) => seen.Add("monitor " + (s == editor) + " " + e.InputPoint.Z);

            // Filter and monitor are native objects bound to the editor, which comes back to the
            // handlers as the sender checked by s == editor.
            GcMgPointFilter* filter = CadHostEditor.NewPointFilter(editor);
            GcMgPointMonitor* monitor = CadHostEditor.NewPointMonitor(editor);
            // A new filter has no handlers.
            Assert.True(Module1.IsPointFilterEmpty(filter));
            Module1.AddPointFilterHandler(filter, filtered);
            Module1.AddPointMonitorHandler(monitor, monitored);
            Assert.False(Module1.IsPointFilterEmpty(filter) || Module1.IsPointMonitorEmpty(monitor));
            // Both callbacks return eOk; the filter handler records Y (2) and the monitor handler
            // records Z (3) of the same point.
            Assert.Equal(Oda.OdResult.eOk, Module1.OnPointFilterInputPoint(filter, &input, null));
            Assert.Equal(Oda.OdResult.eOk, Module1.OnPointMonitorInputPoint(monitor, &input, null));
            Module1.RemovePointFilterHandler(filter, filtered);
            Module1.RemovePointMonitorHandler(monitor, monitored);
            Assert.True(Module1.IsPointFilterEmpty(filter) && Module1.IsPointMonitorEmpty(monitor));
            // After removal the monitor callback still returns eOk but reaches no handler, so seen
            // keeps only two entries.
            Assert.Equal(Oda.OdResult.eOk, Module1.OnPointMonitorInputPoint(monitor, &input, null));
            CadHostEditor.DeletePointFilter(filter);
            CadHostEditor.DeletePointMonitor(monitor);
            Assert.Equal(new[] { "filter True 2", "monitor True 3" }, seen);
        }

        [Fact]
        public void SelectedObjectsAreWalkedInOrderAndMarshalledOnce()
        {
            int marshalled = 0;
            // The factory runs once for each index it is asked for, and marshalled counts the
            // runs.
            SelectionSetDelayMarshalled set = new SelectionSetDelayMarshalled(3, i => { marshalled++; return "object " + i; });
            SelectedObjectEnumerator walk = new SelectedObjectEnumerator(set);
            Assert.Throws<InvalidOperationException>(() => walk.Current);
            List<object> seen = new List<object>();
            while (walk.MoveNext())
            {
                seen.Add(walk.Current);
                // Reading Current twice must not marshal again: six reads of three objects give
                // three runs.
                seen.Add(walk.Current);
            }
            // After MoveNext has returned false, Current throws again.
            Assert.Throws<InvalidOperationException>(() => walk.Current);
            Assert.Equal(new object[] { "object 0", "object 0", "object 1", "object 1", "object 2", "object 2" }, seen);
            Assert.Equal(3, marshalled);
            // Reset goes back before the first object, so object 0 is read again.
            walk.Reset();
            Assert.True(walk.MoveNext());
            Assert.Equal("object 0", walk.Current);
        }

        [Fact]
        public void GeometryGoesToNativeBuffersAndBack()
        {
            double* xyz = stackalloc double[3];
            // A point and a vector each fill three doubles in order and read back unchanged.
            EditorUtilities.Point3dToGdsPoint(new Point3d(1, 2, 3), xyz);
            Assert.Equal(new Point3d(1, 2, 3), EditorUtilities.GdsPointToPoint3d(xyz));
            EditorUtilities.Vector3dToGdsPoint(new Vector3d(4, 5, 6), xyz);
            Assert.Equal(new Vector3d(4, 5, 6), EditorUtilities.GdsPointToVector3d(xyz));

            double[] values = new double[16];
            for (int i = 0; i < 16; i++) values[i] = i + 0.5;
            GdsMatrix matrix;
            // The sixteen matrix values go to GdsMatrix in the same order, so v[7] holds
            // values[7], which is 7 + 0.5 = 7.5.
            EditorUtilities.Matrix3dToGdsMatrix(new Matrix3d(values), &matrix);
            Assert.Equal(7.5, matrix.v[7]);
            Assert.Equal(values, EditorUtilities.GdsMatrixToMgd(&matrix).ToArray());
            double* ge = stackalloc double[16];
            // The OdGeMatrix3d form is written into sixteen doubles on the stack and read back
            // unchanged.
            EditorUtilities.MgdToGeMatrix(new Matrix3d(values), (OdGeMatrix3d*)ge);
            Assert.Equal(values, EditorUtilities.GeMatrixToMgd((OdGeMatrix3d*)ge).ToArray());

            // An empty collection gives a null list, not an empty node.
            Assert.True(EditorUtilities.Point3dArrayToGdsResbuf(new Point3dCollection()) == null);
            // One point gives one node of type 5009 with x, y and z set and a zero rbnext; it is
            // freed with odutRelRb.
            resbuf* rb = EditorUtilities.Point3dArrayToGdsResbuf(new Point3dCollection { new Point3d(7, 8, 9) });
            Assert.Equal(5009, rb->restype);
            Assert.Equal(new[] { 7.0, 8, 9 }, new[] { rb->x, rb->y, rb->z });
            Assert.Equal(0, rb->rbnext);
            NativeMethods.odutRelRb(rb);
        }

        [Fact]
        public void TypedValuesBecomeResultBuffersByValueType()
        {
            // As with points, an empty array gives null.
            Assert.True(EditorUtilities.TypedValuesToGdsResbuf(new TypedValue[0]) == null);
            TypedValue[][] single =
            {
                new[] { new TypedValue(5001, 2.75) },
                new[] { new TypedValue(5009, new Point3d(1, 2, 3)) },
                new[] { new TypedValue(5003, (short)-4) },
                new[] { new TypedValue(5010, 70000) },
            };
            List<string> seen = new List<string>();
            foreach (TypedValue[] values in single)
            {
                resbuf* rb = EditorUtilities.TypedValuesToGdsResbuf(values);
                // Whole numbers are read from the start of x, as a short for 5003 and as an int
                // otherwise; doubles and points are read from x and z.
                int whole = rb->restype == 5003 ? *(short*)&rb->x : *(int*)&rb->x;
                seen.Add(rb->restype + ":" + (values[0].Value is double || values[0].Value is Point3d ? rb->x + "," + rb->z : whole.ToString()));
                NativeMethods.odutRelRb(rb);
            }
            // The type code is kept as given, and a double goes to x with z left at 0. A point
            // fills x to z, and -4 and 70000 keep their sign and size.
            Assert.Equal(new[] { "5001:2.75,0", "5009:1,3", "5003:-4", "5010:70000" }, seen);
        }

        [Fact]
        public void DrawJigSlotHoldsAndFreesItsJig()
        {
            Jig jig = new Jig();
            GcRootDrawJig slot;
            // The slot holds a handle to the jig, and GetGcRootDrawJig gives the same object back.
            Module1.AllocGcRootDrawJig(&slot, jig);
            Assert.Same(jig, Module1.GetGcRootDrawJig(&slot));
            Module1.FreeGcRootDrawJig(&slot);
            // Freeing the slot clears its handle to zero.
            Assert.Equal(0, slot.handle);
        }
    }
}
