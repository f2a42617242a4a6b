/*
 * Builds a PdfSharpCore document from a sequence of pages, filling each PDF page with its page
 * image or, when no image is available, with a centered error message. It also overlays text
 * annotations. ToPdfDocument runs first: it creates the document and the page-id-to-PdfPage map
 * that the dictionary overload of ApplyAnnotations needs to place each annotation on its page. All
 * message pages funnel into FromMessage, and ApplySourceWatermark draws identifying text only in
 * debug builds.
 */
namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v2
{
    using SixLabors.ImageSharp;
    using PdfSharpCore.Drawing;
    using PdfSharpCore.Pdf;
    using PdfSharpCore.Pdf.Annotations;
    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Linq;
    using UniversalMigrator.Extract.Dorbevio.Legacy;

    using PdfSharpCore = PdfSharpCore;

    internal static class DocumentGeneration_PdfSharpCore
    {
        /// <summary>
        /// Puts every annotation on this one page, whatever page id the annotation carries.
        /// </summary>
        public static void ApplyAnnotations(this PdfPage This, IEnumerable<Annotation> Annotations)
        {
            var Orientation = This.Orientation;
            foreach (var Annotation in Annotations)
            {
                // The first three bytes of Color's BitConverter representation become the fill
                // colour components, in that order.
                var C = System.BitConverter.GetBytes(Annotation.Color);
                // Positions are scaled by 0.75, and Y is flipped because the page origin is at the
                // bottom while Position_Top is measured from the top; for a page height of 792,
                // Top 100 and Height 40, Y = 792 - 75 - 30 = 687.
                var A = new XRect()
                {
                    X = Annotation.Position_Left * 0.75,
                    Y = This.Height - (Annotation.Position_Top * 0.75) - (Annotation.Position_Height * 0.75),
                    Width = Annotation.Position_Width * 0.75,
                    Height = Annotation.Position_Height * 0.75,
                };
                // Blank Content or Comments are dropped before joining, so an annotation with only
                // comments still shows them.
                var contents = (new string[] { Annotation.Content, Annotation.Comments, }).WhereIsNotBlank().Join
                ();
                // Builds a raw Text annotation dictionary through chained helpers: black border
                // colour, 0.7 opacity and the annotation's colour as the fill.
                var Annot = new PdfDictionary()
                    .SetId()
                    .SetType(PdfAnnotationSubtype.Text)
                    .SetBorderStyle(2)
                    .SetColor(0, 0, 0)
                    .SetOpacity(0.7)
                    .SetFillColor(C[0], C[1], C[2])
                    .SetRect(new PdfRectangle(A))
                    .SetAuthor(Annotation.Created_By)
                    .SetDescription(contents)
                    .SetCreatedAt(Annotation.Created_At)
                    .SetUpdatedAt(Annotation.Updated_At)
                    .ToAnnotation()
                ;

                This.Annotations.Add(Annot);
            }
        }
        /// <summary>
        /// Routes each annotation to the page mapped to its PageId; annotations whose page id is
        /// not in the map are skipped without error. The geometry is the same as the single-page
        /// overload.
        /// </summary>
        public static void ApplyAnnotations(this Dictionary<long, PdfPage> This, IEnumerable<Annotation> Annotations)
        {
            foreach (var Annotation in Annotations)
            {
                if (This.TryGetValue(Annotation.DocumentPage.PageId, out var PdfPage))
                {
                    var C = System.BitConverter.GetBytes(Annotation.Color);
                    var A = new XRect()
                    {
                        X = Annotation.Position_Left * 0.75,
                        Y = PdfPage.Height - (Annotation.Position_Top * 0.75) - (Annotation.Position_Height * 0.75),
                        Width = Annotation.Position_Width * 0.75,
                        Height = Annotation.Position_Height * 0.75,
                    };
                    var contents = (new string[] { Annotation.Content, Annotation.Comments, }).WhereIsNotBlank().Join
                    ();
                    var Annot = new PdfDictionary()
                        .SetId()
                        .SetType(PdfAnnotationSubtype.Text)
                        .SetBorderStyle(2)
                        .SetColor(0, 0, 0)
                        .SetOpacity(0.7)
                        .SetFillColor(C[0], C[1], C[2])
                        .SetRect(new PdfRectangle(A))
                        .SetAuthor(Annotation.Created_By)
                        .SetDescription(contents)
                        .SetCreatedAt(Annotation.Created_At)
                        .SetUpdatedAt(Annotation.Updated_At)
                        .ToAnnotation()
                    ;

                    PdfPage.Annotations.Add(Annot);
                }
            }
        }
        /// <summary>
        /// Adds one PDF page per source page, in order, and records it under its PageId; a repeated
        /// PageId keeps both pages in the document, but the map points only to the later one.
        /// </summary>
        public static void ToPdfDocument(this ImmutableArray<Page> This, Dictionary<long, Image> Images, Dictionary<long, System.Exception> ImageErrors, out PdfDocument Document, out Dictionary<long, PdfPage> Pages)
        {
            Document = new PdfDocument();
            Pages = new Dictionary<long, PdfSharpCore.Pdf.PdfPage>();

            // The first map collects pages that received an image, the second pages that did not.
            var missingPagesWithFallbackFound = new Dictionary<long, PdfPage>();
            var missingPagesWithoutFallbackFound = new Dictionary<long, PdfPage>();

            foreach (var Page in This)
            {
                var PdfPage = Document.AddPage();
                if (Images.TryGetValue(Page.DocumentPage.PageId, out var Image))
                {
                    missingPagesWithFallbackFound[Page.DocumentPage.PageId] = PdfPage;
                    PdfPage.FromImage(Image);
                }
                else
                {
                    missingPagesWithoutFallbackFound[Page.DocumentPage.PageId] = PdfPage;
                    // The lookup may yield nothing, and FromException then falls back to a generic
                    // message.
                    var ex = ImageErrors.TryGetValue(Page.DocumentPage.PageId);
                    PdfPage.FromException(ex);
                }
                Pages[Page.DocumentPage.PageId] = PdfPage;
            }

            // Resizing only happens when both groups are non-empty; if no page has an image,
            // image-less pages keep the default size.
            if(missingPagesWithoutFallbackFound.Count > 0 && missingPagesWithFallbackFound.Count > 0)
            {
                // Picks the (Height, Width) pair shared by most imaged pages; sizes A, A, B give
                // A, and on a tie the first size seen wins because OrderByDescending is stable.
                var mostCommonPageSize = missingPagesWithFallbackFound.Values.Select(x => (x.Height, x.Width)).GroupBy(x => x).OrderByDescending(x => x.Count()).First().Key;

                foreach (var item in missingPagesWithoutFallbackFound.Values)
                {
                    (item.Height, item.Width) = mostCommonPageSize;
                }
            }
        }
        /// <summary>
        /// Passes a null source, so the message can mention only the file name.
        /// </summary>
        public static void FromMissingFile(this PdfPage This, string FileName)
        {
            FromMissing(This, null, FileName);
        }
        public static void FromMissing(this PdfPage This, Page Source, string FileName)
        {
            var message = "This page is missing from the source document";
            // The branches differ only in the suffix: page id and file name, page id alone, file
            // name alone, or none when there is no source and the file name is blank.
            if (Source is object && FileName.IsNotBlank())
            {
                message = $"This page is missing from the source document - {Source.DocumentPage.PageId} - {FileName}";
            }
            else if (Source is object)
            {
                message = $"This page is missing from the source document - {Source.DocumentPage.PageId}";
            }
            else if (Source is null && FileName.IsNotBlank())
            {
                message = $"This page is missing from the source document - {FileName}";
            }
            else
            {
                message = $"This page is missing from the source document";
            }

            FromMessage(This, message);
        }
        public static void FromException(this PdfPage This, System.Exception ex)
        {
            // A null exception still produces a page, with a generic message.
            var message = ex?.Message ?? $"An unspecified error occurred";

            FromMessage(This, message);
        }
        /// <summary>
        /// Draws the text centered in a rectangle covering the page's current size, so any later
        /// resize does not move it.
        /// </summary>
        public static void FromMessage(this PdfPage This, string Message)
        {
            using var Graphics = XGraphics.FromPdfPage(This);
            var Font = new XFont("Verdana", 12, XFontStyle.Regular);
            var Position = new XPoint(12, 12);
            var Rectangle = new XRect(0, 0, This.Width.Value, This.Height.Value);
            Graphics.DrawString(Message, Font, XBrushes.Black, Rectangle, XStringFormats.Center);
        }
        /// <summary>
        /// Does nothing when the image has no frames. Otherwise the page is first resized to the
        /// image's point size, so drawing at 0,0 covers the whole page.
        /// </summary>
        public static void FromImage(this PdfPage This, Image Source, string PagePath = null)
        {
            if (Source.Frames?.FirstOrDefault() is object)
            {
                using var image = XImage.FromImageSource(Source.ToImageSource());

                This.Height = new XUnit(image.PointHeight);
                This.Width = new XUnit(image.PointWidth);

                using var gfx = XGraphics.FromPdfPage(This);
                gfx.DrawImage(image, 0, 0);
            }
        }
        /// <summary>
        /// This is not an extension method. It draws nothing when the page is null or the build is
        /// not a debug build.
        /// </summary>
        public static void ApplySourceWatermark(PdfPage This, DocumentFile Document, Page Page, string PagePath)
        {
            if (This is object && Build.IsDebug)
            {
                var watermark = new[]
                {
                    $"Source: v11 id - {Document.Id}",
                    $"Page: v11 id - {Page.FileSystemSourcePathId} - {PagePath}",
                }.JoinLine();

                var font = new XFont("Verdana", 12, XFontStyle.Regular);
                using var Graphics = XGraphics.FromPdfPage(This);
                // XTextFormatter wraps the two-line text from the top-left within the full page
                // rectangle.
                var textFormatter = new PdfSharpCore.Drawing.Layout.XTextFormatter(Graphics);
                XRect textRect = new XRect(0, 0, This.Width, This.Height); // Position and size of the text area
                textFormatter.DrawString(watermark, font, XBrushes.Black, textRect);
            }
        }
    }
}
