using System.Collections.Immutable;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Framework.Windows.Wpf
{
    /// <summary>
    /// Loggers that write to a log view: each event of Information and above becomes a line at the
    /// end of the document, e.g. "14:03:22 [Information] Testing Database...", added on the
    /// document's own thread, so the logger may be used from any thread.
    /// </summary>
    public static class RichTextBoxLogger
    {
        /// <summary>
        /// Writes to the document each box shows at the time of the event, and scrolls the box to it.
        /// </summary>
        public static ILogger Create(IEnumerable<RichTextBox> Targets)
        {
            var Boxes = Targets.WhereIsNotNull().ToImmutableArray();
            return ActionLogger.Create(Entry =>
            {
                foreach (var Box in Boxes)
                {
                    Box.Dispatcher.InvokeAsync(() =>
                    {
                        Append(Box.Document, Entry);
                        Box.ScrollToEnd();
                    });
                }
            });
        }

        /// <summary>
        /// Writes to the documents themselves, whether or not a box shows them yet.
        /// </summary>
        public static ILogger Create(IEnumerable<FlowDocument> Targets)
        {
            var Documents = Targets.WhereIsNotNull().ToImmutableArray();
            return ActionLogger.Create(Entry =>
            {
                foreach (var Document in Documents)
                {
                    Document.Dispatcher.InvokeAsync(() => Append(Document, Entry));
                }
            });
        }

        private static void Append(FlowDocument Document, ActionLoggerEntry Entry)
        {
            var Text = $"{Entry.Created_At.ToLocalTime():HH:mm:ss} [{Entry.Level}] {Entry.Message}";
            if (Entry.Exception is { } Error)
            {
                Text += Environment.NewLine + Error;
            }

            Document.Blocks.Add(new Paragraph(new Run(Text)) { Margin = new System.Windows.Thickness(0) });
        }
    }
}
