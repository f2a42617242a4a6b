// Stand-in for Telerik.Documents.Flow.FormatProviders.Docx.DocxFormatProvider (Telerik Document
// Processing, not served): writes the flow model as a Word document with DocumentFormat.OpenXml —
// paragraphs (alignment, automatic spacing after), runs (size, colour), hyperlinks, inline images and
// each section's default footer, on a Letter page with 1 in margins. The timeout is accepted; the
// export does not stop early.
using System.Globalization;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Telerik.Documents.Flow.Model;
using Telerik.Documents.Flow.Model.Fields;
using Telerik.Documents.Flow.Model.Shapes;
using Telerik.Documents.Flow.Model.Styles;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Telerik.Documents.Flow.FormatProviders.Docx;

public class DocxFormatProvider
{
    public void Export(RadFlowDocument Document, Stream Output, TimeSpan? Timeout)
    {
        // The package needs a seekable stream; the finished file is copied to the caller's stream.
        using var Buffer = new MemoryStream();
        using (var Package = WordprocessingDocument.Create(Buffer, WordprocessingDocumentType.Document))
        {
            var Main = Package.AddMainDocumentPart();
            var Body = new W.Body();
            Main.Document = new W.Document(Body);
            uint DrawingId = 0;

            for (int i = 0; i < Document.Sections.Count; i++)
            {
                var Section = Document.Sections[i];
                foreach (var Block in Section.Blocks)
                    if (Block is Paragraph Paragraph)
                        Body.Append(ExportParagraph(Main, Paragraph, ref DrawingId));

                var Properties = new W.SectionProperties();
                if (Section.Footers.Default is { } Footer)
                {
                    var Part = Main.AddNewPart<FooterPart>();
                    var Content = new W.Footer();
                    foreach (var Block in Footer.Blocks)
                        if (Block is Paragraph Paragraph)
                            Content.Append(ExportParagraph(Part, Paragraph, ref DrawingId));
                    if (!Content.HasChildren)
                        Content.Append(new W.Paragraph());
                    Part.Footer = Content;
                    Properties.Append(new W.FooterReference { Type = W.HeaderFooterValues.Default, Id = Main.GetIdOfPart(Part) });
                }
                Properties.Append(
                    new W.PageSize { Width = 12240U, Height = 15840U },
                    new W.PageMargin { Top = 1440, Right = 1440U, Bottom = 1440, Left = 1440U, Header = 720U, Footer = 720U, Gutter = 0U });

                if (i == Document.Sections.Count - 1)
                    Body.Append(Properties);
                else
                {
                    // A section ends with the properties in its last paragraph.
                    if (Body.LastChild is not W.Paragraph Last || Last.ParagraphProperties?.GetFirstChild<W.SectionProperties>() != null)
                        Body.Append(Last = new W.Paragraph());
                    (Last.ParagraphProperties ??= new W.ParagraphProperties()).Append(Properties);
                }
            }
            Main.Document.Save();
        }
        Buffer.Position = 0;
        Buffer.CopyTo(Output);
    }

    static W.Paragraph ExportParagraph(OpenXmlPart Part, Paragraph Paragraph, ref uint DrawingId)
    {
        var Result = new W.Paragraph();
        var Properties = new W.ParagraphProperties();
        if (Paragraph.Spacing.AutomaticSpacingAfter)
            Properties.Append(new W.SpacingBetweenLines { AfterAutoSpacing = true });
        if (Paragraph.TextAlignment != Alignment.Left)
            Properties.Append(new W.Justification { Val = Paragraph.TextAlignment == Alignment.Center ? W.JustificationValues.Center : W.JustificationValues.Right });
        if (Properties.HasChildren)
            Result.Append(Properties);

        foreach (var Inline in Paragraph.Inlines)
        {
            switch (Inline)
            {
                case Run Run:
                    var RunProperties = new W.RunProperties();
                    if (Run.ForegroundColor != null)
                        RunProperties.Append(new W.Color { Val = ColorHex.Of(Run.ForegroundColor) });
                    if (Run.FontSize != Run.DefaultFontSize)
                    {
                        // Half-points: a device-independent pixel is 3/4 pt.
                        var HalfPoints = Math.Round(Run.FontSize * 1.5).ToString(CultureInfo.InvariantCulture);
                        RunProperties.Append(new W.FontSize { Val = HalfPoints }, new W.FontSizeComplexScript { Val = HalfPoints });
                    }
                    Result.Append(TextRun(Run.Text, RunProperties));
                    break;
                case Hyperlink Link:
                    var Anchor = new W.Hyperlink(TextRun(Link.Text, new W.RunProperties(
                        new W.Color { Val = "0563C1" },
                        new W.Underline { Val = W.UnderlineValues.Single })));
                    if (Link.IsAnchor)
                        Anchor.Anchor = Link.Uri;
                    else
                        Anchor.Id = Part.AddHyperlinkRelationship(new Uri(Link.Uri, UriKind.RelativeOrAbsolute), true).Id;
                    if (Link.ToolTip != null)
                        Anchor.Tooltip = Link.ToolTip;
                    Result.Append(Anchor);
                    break;
                case ImageInline Image when Image.Image.ImageSource != null:
                    Result.Append(new W.Run(Drawing(Part, Image, ++DrawingId)));
                    break;
            }
        }
        return Result;
    }

    static W.Run TextRun(string Text, W.RunProperties Properties)
    {
        var Result = new W.Run();
        if (Properties.HasChildren)
            Result.Append(Properties);
        Result.Append(new W.Text(Text) { Space = SpaceProcessingModeValues.Preserve });
        return Result;
    }

    static W.Drawing Drawing(OpenXmlPart Part, ImageInline Inline, uint Id)
    {
        var Source = Inline.Image.ImageSource;
        var ContentType = "image/" + Source.Extension switch { "jpg" => "jpeg", "tif" => "tiff", var Other => Other };
        var ImagePart = Part.AddNewPart<ImagePart>(ContentType, null);
        using (var Data = new MemoryStream(Source.Data))
            ImagePart.FeedData(Data);

        // English Metric Units: 9525 per device-independent pixel.
        long Cx = (long)Math.Round(Inline.Image.Width * 9525), Cy = (long)Math.Round(Inline.Image.Height * 9525);
        return new W.Drawing(
            new DW.Inline(
                new DW.Extent { Cx = Cx, Cy = Cy },
                new DW.EffectExtent { LeftEdge = 0L, TopEdge = 0L, RightEdge = 0L, BottomEdge = 0L },
                new DW.DocProperties { Id = Id, Name = "Picture " + Id },
                new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks { NoChangeAspect = true }),
                new A.Graphic(
                    new A.GraphicData(
                        new PIC.Picture(
                            new PIC.NonVisualPictureProperties(
                                new PIC.NonVisualDrawingProperties { Id = 0U, Name = "Picture " + Id },
                                new PIC.NonVisualPictureDrawingProperties()),
                            new PIC.BlipFill(
                                new A.Blip { Embed = Part.GetIdOfPart(ImagePart) },
                                new A.Stretch(new A.FillRectangle())),
                            new PIC.ShapeProperties(
                                new A.Transform2D(new A.Offset { X = 0L, Y = 0L }, new A.Extents { Cx = Cx, Cy = Cy }),
                                new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle })))
                    { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
            { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U });
    }
}
