/*
 * Extension methods that turn page images into PdfSharpCore pages and add square annotations to
 * them. ToPdfDocument adds one PDF page per source page, in order. A page with an image gets that
 * image through FromImage. A page without one gets its error text through FromException and
 * FromMessage. The pages are returned in a dictionary keyed by page id, and the dictionary
 * overload of ApplyAnnotations uses that id to find each annotation's page. Annotation positions
 * and sizes arrive in pixels at 96 DPI, and PDF pages measure from the bottom-left corner, so both
 * overloads scale the values and flip the vertical axis.
 */
using PdfSharpCore.Drawing;
using PdfSharpCore.Drawing.Layout;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.Annotations;
using PdfSharpCore.Pdf.IO;
using System;
using System.Linq;
using UniversalMigrator.Extract.Dorbevio.Legacy;
using UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v1;
using System.Collections.Generic;
using System.Collections.Immutable;

#nullable enable

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v1
{
    using SixLabors.ImageSharp;

    internal static class DocumentGeneration_PdfSharpCore
    {
        /// <summary>
        /// Adds every annotation to this one page, whatever page the annotation records. The fill
        /// colour comes from its Color value and the box from its position.
        /// </summary>
        public static void ApplyAnnotations(this PdfPage This, IEnumerable<Annotation> Annotations)
        {
            var pageOrientation = This.Orientation;
            foreach (var annotation in Annotations)
            {
                // BitConverter uses the platform byte order, so on a little-endian machine the
                // lowest byte is red. For example, Color 0x00332211 gives r=0x11, g=0x22 and
                // b=0x33, and the highest byte is ignored.
                var bytes = BitConverter.GetBytes(annotation.Color);
                var r = bytes[0];
                var g = bytes[1];
                var b = bytes[2];

                // Y is measured from the bottom of the page. For a 792pt page with Position_Top
                // 100 and Position_Height 40, Y = 792 - 75 - 30 = 687, which puts the box's top
                // edge 75pt below the top of the page. A width of 200px becomes 150pt.
                var rect = new XRect()
                {
                    X = ((double)annotation.Position_Left) * 0.75d, //(72 / 96) = 0.75
                    Y = ((double)(This.Height) - (double)annotation.Position_Top * 0.75d - (double)annotation.Position_Height * 0.75d),
                    Width = annotation.Position_Width * 0.75d,
                    Height = annotation.Position_Height * 0.75d
                };
                // Content and Comments are each kept only if not blank, then joined with a newline
                // to form the annotation's description text.
                var contents = new[]
                {
                    annotation.Content, annotation.Comments
                }.WhereIsNotBlank().Join(Environment.NewLine);

                // The chained helpers build a raw annotation dictionary of subtype Square,
                // carrying the rectangle, fill colour, author, description and created and updated
                // timestamps, before it is turned into an annotation object.
                var pdfAnnotation = new PdfDictionary()
                    .SetId()
                    .SetType(PdfAnnotationSubtype.Square)
                    .SetBorderStyle(2)
                    .SetColor(0, 0, 0)
                    .SetOpacity(0.7)
                    .SetFillColor(r, g, b)
                    .SetRect(new PdfRectangle(rect))
                    .SetAuthor(annotation.Created_By)
                    .SetDescription(contents)
                    .SetCreatedAt(annotation.Created_At)
                    .SetUpdatedAt(annotation.Updated_At)
                    .ToAnnotation();
                This.Annotations.Add(pdfAnnotation);
            }
        }

        /// <summary>
        /// Sends each annotation to the page whose id matches its DocumentPage.PageId. An
        /// annotation with no matching entry in the dictionary is skipped without error. The
        /// geometry uses that page's own height.
        /// </summary>
        public static void ApplyAnnotations(this Dictionary<long, PdfPage> This, IEnumerable<Annotation> Annotations)
        {
            foreach (var annotation in Annotations)
            {
                if (This.TryGetValue(annotation.DocumentPage.PageId, out var page))
                {
                    var bytes = BitConverter.GetBytes(annotation.Color);
                    var r = bytes[0];
                    var g = bytes[1];
                    var b = bytes[2];

                    var rect = new XRect()
                    {
                        X = ((double)annotation.Position_Left) * 0.75d, //(72 / 96) = 0.75
                        Y = ((double)(page.Height) - (double)annotation.Position_Top * 0.75d - (double)annotation.Position_Height * 0.75d),
                        Width = annotation.Position_Width * 0.75d,
                        Height = annotation.Position_Height * 0.75d
                    };
                    var contents = new[]
                    {
                        annotation.Content, annotation.Comments
                    }.WhereIsNotBlank().Join(Environment.NewLine);

                    var pdfAnnotation = new PdfDictionary()
                        .SetId()
                        .SetType(PdfAnnotationSubtype.Square)
                        .SetBorderStyle(2)
                        .SetColor(0, 0, 0)
                        .SetOpacity(0.7)
                        .SetFillColor(r, g, b)
                        .SetRect(new PdfRectangle(rect))
                        .SetAuthor(annotation.Created_By)
                        .SetDescription(contents)
                        .SetCreatedAt(annotation.Created_At)
                        .SetUpdatedAt(annotation.Updated_At)
                        .ToAnnotation();
                    page.Annotations.Add(pdfAnnotation);
                }
            }
        }

        /// <summary>
        /// Builds a new document and fills the out Pages map. If a page id appears twice, the
        /// document still gets two pages, but the map keeps only the later one.
        /// </summary>
        public static void ToPdfDocument(
            this ImmutableArray<Page> This, Dictionary<long, Image> Images, Dictionary<long, Exception> ImageErrors,
                    out PdfDocument Document, out Dictionary<long, PdfPage> Pages)
        {
            Document = new PdfDocument();
            Pages = new Dictionary<long, PdfPage>();
            var successPages = new Dictionary<long, PdfPage>();
            var errorPages = new Dictionary<long, PdfPage>();
            foreach (var page in This)
            {
                var pdfDocumentPage = Document.AddPage();

                // A page counts as a success only if an image exists for its id. Any other page is
                // drawn as an error page, using the recorded exception if there is one.
                if (Images.TryGetValue(page.DocumentPage.PageId, out var image))
                {
                    successPages[page.DocumentPage.PageId] = pdfDocumentPage;
                    pdfDocumentPage.FromImage(image);
                }
                else
                {
                    errorPages[page.DocumentPage.PageId] = pdfDocumentPage;
                    var error = ImageErrors.TryGetValue(page.DocumentPage.PageId);
                    pdfDocumentPage.FromException(error);
                }

                Pages[page.DocumentPage.PageId] = pdfDocumentPage;
            }

            // Error pages have no image to size them, so they take the most common width and
            // height among the image pages. GroupBy keeps the order in which sizes first appear,
            // and OrderByDescending is stable, so a tie goes to the size seen first. Nothing is
            // resized when every page succeeded or every page failed.
            if (errorPages.Count > 0 && successPages.Count > 0)
            {
                var (height, width) = successPages.Values.Select(x => (x.Height, x.Width)).GroupBy(x => x).OrderByDescending(x => x.Count()).First().Key;
                foreach (var errorPage in errorPages.Values)
                {
                    (errorPage.Height, errorPage.Width) = (height, width);
                }
            }
        }

        /// <summary>
        /// Passes no Source, so the resulting message depends only on whether FileName is blank.
        /// </summary>
        public static void FromMissingFile(this PdfPage This, string FileName)
        {
            This.FromMissing(null, FileName);
        }

        /// <summary>
        /// Chooses the message text by which of Source and FileName are present, then draws it
        /// centred on the page.
        /// </summary>
        public static void FromMissing(this PdfPage This, Page Source, string FileName)
        {
            var message = $"Page is missing.";

            if (Source is not null && FileName.IsNotBlank())
            {
                message = $"Page {Source.DocumentPage.PageId} is missing via {FileName}.";
            }
            else if (Source is not null)
            {
                message = $"Page {Source.DocumentPage.PageId} is missing.";
            }
            else if (Source is null && FileName.IsNotBlank())
            {
                message = $" is missing via {FileName}.";
            }
            else
            {
                message = $"Page is missing.";
            }

            This.FromMessage(message);
        }

        public static void FromException(this PdfPage This, Exception ex)
        {
            // A null exception falls back to a fixed message, so a page with no recorded error
            // still gets text.
            var message = ex?.Message ?? $"Page is missing for an unknown reason.";
            This.FromMessage(message);
        }

        /// <summary>
        /// Draws the message in 12pt Arial, centred in a rectangle covering the whole page at its
        /// current size.
        /// </summary>
        public static void FromMessage(this PdfPage This, string Message)
        {
            using var g = XGraphics.FromPdfPage(This);
            var font = new XFont("Arial", 12);
            var origin = new XPoint(12, 12);
            var rect = new XRect(0, 0, This.Width.Value, This.Height.Value);
            g.DrawString(Message, font, XBrushes.Black, rect, XStringFormats.Center);
        }

        /// <summary>
        /// Does nothing when the image has no frames, which leaves the page blank at its default
        /// size.
        /// </summary>
        public static void FromImage(this PdfPage This, Image Source, string PagePath = null)
        {
            if (Source.Frames.FirstOrDefault() is not null)
            {
                    using (var image = XImage.FromImageSource(Source.ToImageSource()))
                    {
                        // The page is resized to the image's size in points before drawing, so the
                        // image, drawn at the origin, fills the page exactly.
                        This.Height = new XUnit(image.PointHeight);
                        This.Width = new XUnit(image.PointWidth);

                        using (var g = XGraphics.FromPdfPage(This))
                        {
                            g.DrawImage(image, 0, 0);
                        }
                    }

            }
        }

        /// <summary>
        /// Only draws when the page is not null and Build.IsDebug is true. It overlays the document
        /// id, source path id and page path at the top centre of the page.
        /// </summary>
        public static void ApplySourceWatermark(PdfPage This, DocumentFile Document, Page Page, string PagePath)
        {
            if (This is not null && System.Diagnostics.Build.IsDebug)
            {
                var msg = new[]
                {
                    $"DocumentFile.Id: {Document.Id}",
                    $"Page.FileSystemSourcePathId: {Page.FileSystemSourcePathId}, PagePath: {PagePath}"
                }.JoinLine();

                var font = new XFont("Arial", 12);
                // Append mode draws over the existing content instead of putting the text behind
                // it. XTextFormatter lays out the two joined lines as separate lines.
                using (var g = XGraphics.FromPdfPage(This, XGraphicsPdfPageOptions.Append))
                {
                    var layout = new XTextFormatter(g);
                    var rect = new XRect(0, 0, This.Width, This.Height);
                    var alignment = new TextFormatAlignment()
                    {
                        Horizontal = XParagraphAlignment.Center,
                        Vertical = PdfSharpCore.Drawing.Layout.enums.XVerticalAlignment.Top
                    };
                    layout.DrawString(msg, font, XBrushes.Black, rect, alignment);
                }

            }
        }
    }
}
