/*
 * Builds a plug-in's length prompt with two keywords, a default value and a default keyword, then
 * prints its message, keyword display and formatted prompt. It then plays the host side of a point
 * monitor. It creates a native monitor bound to a new Editor, attaches the plug-in's handler
 * through Module1, hands it one input point and detaches the handler before deleting the monitor.
 */
using System;
using NordaRia.EditorInput;
using NordaRia.Geometry;

namespace NordaRiaHost
{
    /// <summary>
    /// Editor input: a plug-in's double prompt with keywords and a default, and a point monitor the
    /// host feeds one input point.
    /// </summary>
    static class Editor
    {
        /// <summary>The plug-in: builds a prompt and watches the cursor.</summary>
        sealed class CursorPlugIn
        {
            public PromptDoubleOptions LengthPrompt()
            {
                PromptDoubleOptions options = new PromptDoubleOptions("Enter a length [Short/Long]", "Short Long");
                options.DefaultValue = 2.5;
                options.Keywords.Default = "Short";
                return options;
            }

            public void OnPointMonitor(object sender, PointMonitorEventArgs e)
            {
                Point3d p = e.InputPoint;
                Console.WriteLine("  PointMonitor from " + sender.GetType().Name + ": (" + p.X + ", " + p.Y + ", " + p.Z + ")");
            }
        }

        public static unsafe void Run()
        {
            CursorPlugIn plugIn = new CursorPlugIn();
            PromptDoubleOptions options = plugIn.LengthPrompt();
            Console.WriteLine("Editor: Message '" + options.Message + "', keywords " + options.Keywords.GetDisplayString(false));
            Console.WriteLine("  the user sees '" + options.FormatPrompt() + "'");

            GcMgPointMonitor* monitor = CadHostEditor.NewPointMonitor(new NordaRia.EditorInput.Editor());
            Module1.AddPointMonitorHandler(monitor, plugIn.OnPointMonitor);
            // The point sits on Run's stack, so its address stays valid only while Run is
            // executing.
            GcEdInputPoint input = new GcEdInputPoint { x = 1.5, y = 2, z = 0 };
            Console.WriteLine("  host input point -> " + Module1.OnPointMonitorInputPoint(monitor, &input, null));
            Module1.RemovePointMonitorHandler(monitor, plugIn.OnPointMonitor);
            // DeletePointMonitor frees the editor and handler slots and then the 12-byte block, so
            // the monitor must not be used after this.
            CadHostEditor.DeletePointMonitor(monitor);
        }
    }
}
