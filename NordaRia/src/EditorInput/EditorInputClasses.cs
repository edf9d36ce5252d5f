using System;
using System.Collections.Generic;
using NordaRia.Geometry;

namespace NordaRia.EditorInput
{
    public sealed class DraggingEndedEventArgs : EventArgs { }
    public sealed class DraggingEventArgs : EventArgs { }
    public sealed class PromptEntityOptionsEventArgs : EventArgs { }
    public sealed class PromptEntityResultEventArgs : EventArgs { }
    public sealed class PromptForEntityEndingEventArgs : EventArgs { }
    public sealed class PromptForSelectionEndingEventArgs : EventArgs { }
    public sealed class PromptIntegerOptionsEventArgs : EventArgs { }
    public sealed class PromptIntegerResultEventArgs : EventArgs { }
    public sealed class PromptKeywordOptionsEventArgs : EventArgs { }
    public sealed class PromptNestedEntityOptionsEventArgs : EventArgs { }
    public sealed class PromptNestedEntityResultEventArgs : EventArgs { }
    public sealed class PromptPointOptionsEventArgs : EventArgs { }
    public sealed class PromptPointResultEventArgs : EventArgs { }
    public sealed class PromptSelectionOptionsEventArgs : EventArgs { }
    public sealed class PromptSelectionResultEventArgs : EventArgs { }
    public sealed class PromptStringOptionsEventArgs : EventArgs { }
    public sealed class PromptStringResultEventArgs : EventArgs { }
    public sealed class RolloverEventArgs : EventArgs { }
    public sealed class SelectionAddedEventArgs : EventArgs { }
    public sealed class SelectionRemovedEventArgs : EventArgs { }
    public sealed class SelectionTextInputEventArgs : EventArgs { }

    public class Editor
    {
    }

    public abstract class Jig
    {
    }

    public abstract class DrawJig
    {
    }

    public class SelectionSet
    {
    }

    /// <summary>
    /// A selection whose objects are marshalled from the host one by one, on first access.
    /// </summary>
    internal sealed class SelectionSetDelayMarshalled
    {
        private readonly object[] m_objects;
        private readonly Func<int, object> m_marshal;

        internal SelectionSetDelayMarshalled(int count, Func<int, object> marshal)
        {
            m_objects = new object[count];
            m_marshal = marshal;
        }

        public int Count
        {
            get { return m_objects.Length; }
        }

        public object this[int index]
        {
            get { return m_objects[index] ?? (m_objects[index] = m_marshal(index)); }
        }
    }

    /// <summary>
    /// The input point a point filter sees, with the native result it may change.
    /// </summary>
    public sealed class PointFilterEventArgs : EventArgs
    {
        private readonly unsafe GcEdInputPoint* m_input;
        private readonly unsafe GcEdInputPointFilterResult* m_result;
        private readonly unsafe GcMgPointFilter* m_filter;

        internal unsafe PointFilterEventArgs(GcEdInputPoint* input, GcEdInputPointFilterResult* result, GcMgPointFilter* filter)
        {
            m_input = input;
            m_result = result;
            m_filter = filter;
        }

        /// <summary>The point the host computed for this input.</summary>
        public unsafe Point3d InputPoint
        {
            get { return EditorUtilities.GdsPointToPoint3d((double*)m_input); }
        }
    }

    /// <summary>
    /// The input point a point monitor sees, with the native result it may add to.
    /// </summary>
    public sealed class PointMonitorEventArgs : EventArgs
    {
        private readonly unsafe GcEdInputPoint* m_input;
        private readonly unsafe GcEdInputPointMonitorResult* m_result;
        private readonly unsafe GcMgPointMonitor* m_monitor;

        internal unsafe PointMonitorEventArgs(GcEdInputPoint* input, GcEdInputPointMonitorResult* result, GcMgPointMonitor* monitor)
        {
            m_input = input;
            m_result = result;
            m_monitor = monitor;
        }

        /// <summary>The point the host computed for this input.</summary>
        public unsafe Point3d InputPoint
        {
            get { return EditorUtilities.GdsPointToPoint3d((double*)m_input); }
        }
    }

    /// <summary>
    /// The keywords of a prompt: the local names the user sees and the global names, pair by pair.
    /// </summary>
    public sealed class KeywordCollection
    {
        internal readonly List<string> LocalNames = new List<string>();
        internal readonly List<string> GlobalNames = new List<string>();

        /// <summary>The keyword an empty reply stands for; null when there is none.</summary>
        public string Default { get; set; }

        /// <summary>
        /// "[Left/Right]", followed by " &lt;Left&gt;" for the default keyword unless showNoDefault
        /// (a default value is shown instead); null when there are no keywords.
        /// </summary>
        public string GetDisplayString(bool showNoDefault)
        {
            if (LocalNames.Count == 0)
            {
                return null;
            }
            string display = "[" + string.Join("/", LocalNames) + "]";
            if (!showNoDefault && Default != null)
            {
                display += " <" + Default + ">";
            }
            return display;
        }
    }

    /// <summary>
    /// Splits "Message [Local1/Local2]" and "Global1 Global2" into the message and the keywords.
    /// </summary>
    internal sealed class PromptParser
    {
        private static readonly char[] Separators = { '/', ' ', '\t' };
        private string m_prompt;
        private readonly KeywordCollection m_keywords = new KeywordCollection();

        /// <summary>The message with the bracketed keywords taken out.</summary>
        public string Prompt
        {
            get { return m_prompt; }
        }

        public KeywordCollection Keywords
        {
            get { return m_keywords; }
        }

        /// <summary>
        /// Local names come from the bracket, global names from globalKeywords in the same order; a
        /// missing global name is the local one, and with no bracket the global names serve as both.
        /// </summary>
        public void Parse(string messageAndKeywords, string globalKeywords)
        {
            string text = messageAndKeywords ?? string.Empty;
            string[] locals = new string[0];
            int open = text.IndexOf('[');
            int close = open < 0 ? -1 : text.IndexOf(']', open);
            if (close > open)
            {
                locals = text.Substring(open + 1, close - open - 1).Split(Separators, StringSplitOptions.RemoveEmptyEntries);
                text = text.Substring(0, open) + text.Substring(close + 1);
            }
            string[] globals = (globalKeywords ?? string.Empty).Split(Separators, StringSplitOptions.RemoveEmptyEntries);
            if (locals.Length == 0)
            {
                locals = globals;
            }
            m_prompt = text;
            for (int i = 0; i < locals.Length; i++)
            {
                m_keywords.LocalNames.Add(locals[i]);
                m_keywords.GlobalNames.Add(i < globals.Length ? globals[i] : locals[i]);
            }
        }
    }
}
