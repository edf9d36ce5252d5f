using System;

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

    internal sealed class SelectionSetDelayMarshalled
    {
        public int Count
        {
            get { throw new NotImplementedException(); }
        }

        public object this[int index]
        {
            get { throw new NotImplementedException(); }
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
    }

    public sealed class KeywordCollection
    {
        public string Default
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public string GetDisplayString(bool showNoDefault)
        {
            throw new NotImplementedException();
        }
    }

    internal sealed class PromptParser
    {
        public string Prompt
        {
            get { throw new NotImplementedException(); }
        }

        public KeywordCollection Keywords
        {
            get { throw new NotImplementedException(); }
        }

        public void Parse(string messageAndKeywords, string globalKeywords)
        {
            throw new NotImplementedException();
        }
    }
}
