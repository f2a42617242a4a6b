/*
 * Caps the number of lines a text box keeps: with the attached TotalLines set above zero, each
 * text change trims text from the start. The change callback attaches the TextChanged handler only
 * for positive values. The handler detaches itself while it edits, so its own write to the text
 * doesn't raise a nested trim, and then reattaches. A plain TextBox keeps its last TotalLines
 * lines. A RichTextBox has its document cut from the start through a line-break match.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace Framework.Windows.Wpf.Controls
{
    /// <summary>
    /// https://www.reddit.com/r/csharp/comments/13fka2l/textbox_with_a_trim_at_max_number_of_lines/
    /// </summary>
    public static partial class TextBoxExtensions
    {
        public static readonly DependencyProperty TotalLinesProperty = DependencyProperty.RegisterAttached(
              "TotalLines"
            , typeof(int?)
            , typeof(TextBoxExtensions)
            , new PropertyMetadata(default(int?), TotalLines.PropertyChanged)
            );
        /// <summary>
        /// Takes a long? but stores it as int?, because the property is registered as int?.
        /// </summary>
        public static void SetTotalLines(this TextBoxBase element, long? value)
        {
            element.SetValue(TotalLinesProperty, (int?)value);
        }
        public static int? GetTotalLines(this TextBoxBase element)
        {
            return (int?)element.GetValue(TotalLinesProperty);
        }
        private static class TotalLines
        {
            public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                if (sender is TextBoxBase This)
                {
                    PropertyChanged_Disable(This);
                    // Null, zero or negative values leave the handler detached, so no trimming
                    // happens.
                    if (e.NewValue is int newValue && newValue > 0)
                    {
                        PropertyChanged_Enable(This);
                    }
                }
            }
            private static void PropertyChanged_Enable(TextBoxBase sender)
            {
                sender.AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler(V1_TextChanged), true);
            }
            private static void PropertyChanged_Disable(TextBoxBase sender)
            {
                sender.RemoveHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler(V1_TextChanged));
            }

            private static void V1_TextChanged(object sender, TextChangedEventArgs e)
            {
                if (sender is TextBoxBase This)
                {
                    if (This.GetTotalLines() is int totalLines)
                    {
                        PropertyChanged_Disable(This);
                        if (sender is RichTextBox richTextBox)
                        {
                            FlowDocument Document = richTextBox.Document;
                            TextRange Text = new TextRange(Document.ContentStart, Document.ContentEnd);
                            string TextDocument = Text.Text;
                            // Takes the match at zero-based position totalLines in the sequence
                            // from LastIndexOfAny_OLD. If the sequence has no element there,
                            // SearchResult is null and nothing is removed.
                            var SearchResult =
                                StringExtensions.LastIndexOfAny_OLD(TextDocument, Strings.NewLines).ToList()
                                .Skip(totalLines)
                                .FirstOrDefault()
                                ;
                            if (SearchResult is not null)
                            {
                                (string Line, int Index) = SearchResult;
                                // The cut runs from the document start to just past the matched
                                // break. Offset counts characters, and SubString3 converts it to a
                                // document position.
                                int Offset = Index + Line.Length;
                                TextRange? Res = Text.SubString3(0, Offset);
                                if (Res is not null)
                                {
                                    Res.Text = "";
                                }
                            }
                        }
                        if (sender is TextBox textBox)
                        {
                            var AllLines = textBox.Text.SplitLine();
                            // Both checks are needed, because LineCount counts displayed lines
                            // while AllLines counts lines split from the text. Example: with
                            // totalLines 3, the text a, b, c, d, e on five lines is trimmed to c,
                            // d and e.
                            if (textBox.LineCount > totalLines && AllLines.Length > totalLines)
                            {
                                string[] Lines = AllLines[^totalLines..];
                                textBox.Text = Lines.JoinLine(LineBreakDepth:1);
                            }
                        }
                        PropertyChanged_Enable(This);
                    }
                }
            }
        }
    }
}
