/*
 * Shared styling for generated flow documents: named colors, table widths and borders, and a
 * font-size factor. It also holds editor extension methods that add a footer image, a centered
 * title, a blue section heading, and centered "performed on" and "by" blocks. Each editor helper
 * starts a new paragraph with automatic spacing after turned off and writes text at the editor's
 * current position. Each returns the editor, so calls chain in document order.
 */
using System;
using Telerik.Documents.Common.Model;
using Telerik.Documents.Flow.Model;
using Telerik.Documents.Flow.Model.Editing;
using Telerik.Documents.Flow.Model.Shapes;
using Telerik.Documents.Flow.Model.Styles;
using Telerik.Documents.Media;
using Telerik.Documents.Model.Drawing.Shapes;
using System.Linq;

using Alignment = Telerik.Documents.Flow.Model.Styles.Alignment;

namespace Framework.Documents.Formats {
    public static class Theme {
        public static readonly ThemableColor
        Red = new ThemableColor(System.Windows.Media.Colors.Red),
        Blue = new ThemableColor(System.Windows.Media.Colors.Blue),
        Apple = new ThemableColor(System.Windows.Media.Color.FromRgb(112, 173, 71)),
        RoyalPurple = new ThemableColor(System.Windows.Media.Color.FromRgb(107, 63, 160)),
        Jaffa = new ThemableColor(System.Windows.Media.Color.FromRgb(239, 134, 63)),
        Fiord = new ThemableColor(System.Windows.Media.Color.FromRgb(64, 81, 105)),
        HippieGreen = new ThemableColor(System.Windows.Media.Color.FromRgb(83, 130, 75)),
        PirateGold = new ThemableColor(System.Windows.Media.Color.FromRgb(186, 127, 3)),
        Green = new ThemableColor(System.Windows.Media.Color.FromArgb(255, 0, 176, 80)),
        Orange = new ThemableColor(System.Windows.Media.Color.FromArgb(255, 255, 192, 0)),
        HeaderBlue = new ThemableColor(System.Windows.Media.Color.FromArgb(255, 47, 84, 150)),
        Black = new ThemableColor(System.Windows.Media.Colors.Black),
        Yellow = new ThemableColor(System.Windows.Media.Colors.Yellow),
        LightGray = new ThemableColor(System.Windows.Media.Colors.LightGray);
        public static readonly TableWidthUnit
        Percent100 = new TableWidthUnit(TableWidthUnitType.Percent, 100),
        Percent50 = new TableWidthUnit(TableWidthUnitType.Percent, 50);
        public static readonly TableBorders
        SolidBlackBorders = new TableBorders(new Border(1, BorderStyle.Single, Black));
        /// <summary>
        /// Title and heading sizes are multiplied by this factor. For example, 28 * 10 / 7.5 ≈
        /// 37.33 for titles and 16 * 10 / 7.5 ≈ 21.33 for section headings.
        /// </summary>
        public static readonly double FontRatio = 10 / 7.5;

        public static RadFlowDocument ApplyDefaultFooter(this RadFlowDocument This, byte[] Data, string Extension) {
            // Only the first section gets the footer. First() throws if the document has no
            // sections.
            This.Sections.First().Footers.Add().ApplyDefaultFooter(Data, Extension);
            return This;
        }
        public static Footer ApplyDefaultFooter(this Footer This, byte[] Data, string Extension) {
            // The height and width the image has once its source is set are each multiplied by
            // 0.1, which keeps its proportions. For example, 200 by 80 becomes 20 by 8.
            var Scale = 0.1;
            This.Blocks.AddParagraph().With(x => x.TextAlignment = Alignment.Right).Inlines.AddImageInline().With(Inline => {
                Inline.Image.ImageSource = new ImageSource(Data, Extension);
                Inline.Image.Height *= Scale;
                Inline.Image.Width *= Scale;
            });
            return This;
        }

        public static RadFlowDocumentEditor InsertTitle(this RadFlowDocumentEditor Editor, string Title) {
            // Opening a fresh paragraph first means centering the run's paragraph affects only the
            // title, not earlier text.
            Editor.InsertNewLine();
            Editor.InsertText(Title).With(x => {
                x.Paragraph.TextAlignment = Alignment.Center;
                x.FontSize = 28 * FontRatio;
            });
            return Editor;
        }

        public static RadFlowDocumentEditor InsertSection1(this RadFlowDocumentEditor Editor, string Title) {
            // Only the run's size and color are set, so the heading keeps the new paragraph's
            // default alignment.
            Editor.InsertNewLine();
            Editor.InsertText(Title).With(x => {
                x.FontSize = 16 * FontRatio;
                x.ForegroundColor = HeaderBlue;
            });
            return Editor;
        }

        public static RadFlowDocumentEditor InsertNewLine(this RadFlowDocumentEditor Editor) {
            Editor.InsertParagraph().With(x => x.Spacing.AutomaticSpacingAfter = false);
            return Editor;
        }

        /// <summary>
        /// The header defaults to "Performed On:" and the date is formatted with its default
        /// ToString. A null date becomes a null string, so nothing is written.
        /// </summary>
        public static RadFlowDocumentEditor InsertPerformedOn(this RadFlowDocumentEditor Editor, DateTimeOffset? Date) =>
            InsertPerformedOn(Editor, "Performed On:", Date);
        public static RadFlowDocumentEditor InsertPerformedOn(this RadFlowDocumentEditor Editor, string Header, DateTimeOffset? Date) =>
            InsertPerformedOn(Editor, Header, Date?.ToString());
        public static RadFlowDocumentEditor InsertPerformedOn(this RadFlowDocumentEditor Editor, string Header, string Date) {
            // A null date writes nothing. An empty string still writes the header paragraph
            // followed by an empty centered paragraph.
            if(Date != null) {
                Editor.InsertParagraph().With(x => {
                    x.Spacing.AutomaticSpacingAfter = false;
                    x.TextAlignment = Alignment.Center;
                });
                Editor.InsertText(Header);
                Editor.InsertParagraph().With(x => {
                    x.Spacing.AutomaticSpacingAfter = false;
                    x.TextAlignment = Alignment.Center;
                });
                Editor.InsertText(Date ?? "");
            }
            return Editor;
        }

        public static RadFlowDocumentEditor InsertBy(this RadFlowDocumentEditor Editor, string Name, string EMail) =>
            InsertBy(Editor, "By:", Name, EMail);
        public static RadFlowDocumentEditor InsertBy(this RadFlowDocumentEditor Editor, string Prefix, string Name, string EMail) {
            // The prefix and name lines are written only when Name or EMail passes
            // IsNotNullOrEmpty.
            if(Name.IsNotNullOrEmpty() || EMail.IsNotNullOrEmpty()) {
                Editor.InsertParagraph().With(x => {
                    x.Spacing.AutomaticSpacingAfter = false;
                    x.TextAlignment = Alignment.Center;
                });
                Editor.InsertText(Prefix);
                Editor.InsertParagraph().With(x => {
                    x.Spacing.AutomaticSpacingAfter = false;
                    x.TextAlignment = Alignment.Center;
                });
                // With both parts present the second line reads Name (address), with the address
                // shown as a link to "mailto:" plus the address. With only one part present, that
                // part appears alone without parentheses.
                if(Name.IsNotNullOrEmpty())
                    Editor.InsertText(Name ?? "");
                if(Name.IsNotNullOrEmpty() && EMail.IsNotNullOrEmpty())
                    Editor.InsertText(" (");
                if(EMail.IsNotNullOrEmpty())
                    Editor.InsertHyperlink(EMail ?? "", "mailto:" + EMail, false, null);
                if(Name.IsNotNullOrEmpty() && EMail.IsNotNullOrEmpty())
                Editor.InsertText(")");
            }
            return Editor;
        }
    }
}
