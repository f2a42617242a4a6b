/*
 * Fills PdfSharp pages with content. The content is either a rendered image or a centered message
 * describing a missing source or an exception, and in debug builds a source watermark can be added
 * on top. FromMissingFile, FromMissing and FromException only build text and hand it to
 * FromMessage. FromMessage draws at the page's current size. FromImage instead resizes the page to
 * the image's point dimensions before drawing. ApplySourceWatermark draws over whatever is already
 * on the page, so it belongs after one of the content methods.
 */
namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;

internal static class PdfPageGenerator
{
    public static void FromMissingFile(this PdfPage This,
        string FileName)
    {
        This.FromMissing(null,
            FileName);
    }

    public static void FromMissing(this PdfPage This,
        UniversalMigrator.Extract.Dorbevio.Legacy.Page? Source,
        string? FileName)
    {
        var Message = "";

        // There are four cases, depending on whether Source and FileName are present. For example,
        // PageId 42 with file a.tif gives "DocumentPage.PageId = 42", a newline, then "File =
        // a.tif".
        if ((Source != null) && FileName.IsNotBlank())
        {
            Message = $"{nameof(UniversalMigrator.Extract.Dorbevio.Legacy.Page.DocumentPage)}.{nameof(UniversalMigrator.Extract.Dorbevio.Legacy.Page.DocumentPage.PageId)} = {Source.DocumentPage.PageId}{Environment.NewLine}File = {FileName}";
        }
        else if (Source != null)
        {
            Message = $"{nameof(UniversalMigrator.Extract.Dorbevio.Legacy.Page.DocumentPage)}.{nameof(UniversalMigrator.Extract.Dorbevio.Legacy.Page.DocumentPage.PageId)} = {Source.DocumentPage.PageId}";
        }
        else if ((Source == null) &&
            FileName.IsNotBlank())
        {
            Message = $"File = {FileName}";
        }
        else
        {
            // Reached when there is no source and the file name is blank.
            Message = "Image=null";
        }

        This.FromMessage(Message);
    }

    public static void FromException(this PdfPage This,
        Exception ex)
    {
        var Errors = new List<string>();

        // A null exception yields "Unknown Error". For an AggregateException each inner message is
        // appended, and blank messages are dropped before joining.
        Errors.Add(ex?.Message ?? "Unknown Error");

        if (ex is AggregateException AggregateException)
        {
            foreach (var InnerException in AggregateException.InnerExceptions)
            {
                Errors.Add(InnerException.Message);
            }
        }

        var Message = Errors.WhereIsNotBlank().JoinLine();

        This.FromMessage(Message);
    }

    public static void FromMessage(this PdfPage This,
        string Message)
    {
        using var gfx = XGraphics.FromPdfPage(This);

        var Font = new XFont("Verdana",
            12);

        // The rectangle spans the whole page, so center alignment places the message in the middle
        // of the page.
        var rect = new XRect(0,
            0,
            This.Width.Value,
            This.Height.Value);

        gfx.DrawString(Message,
            Font,
            XBrushes.Black,
            rect,
            XStringFormats.Center);
    }

    public static void FromImage(this PdfPage This,
        Image Source,
        string? PagePath = null)
    {
        var Frame = Source.Frames.FirstOrDefault();
        // If the image has no frame, the page is left unchanged.
        if (Frame != null)
        {
            using var image = XImage.FromImageSource(Source.ToImageSource());

            // The page is sized from the image before drawing, so the image drawn at the origin
            // fills the page exactly.
            This.Height = new XUnit(image.PointHeight);

            This.Width = new XUnit(image.PointWidth);

            using var gfx = XGraphics.FromPdfPage(This);

            gfx.DrawImage(image,
                0,
                0);
        }
    }

    public static void ApplySourceWatermark(this PdfPage? This,
        UniversalMigrator.Extract.Dorbevio.Legacy.DocumentFile Document,
        UniversalMigrator.Extract.Dorbevio.Legacy.Page Page,
        string? PagePath)
    {
        // The watermark is drawn only in debug builds. Failures are ignored so that a watermark
        // error never stops page generation.
        if ((This != null) && Build.IsDebug)
        {
            try
            {
                string[] Lines =
                [
                    $"{nameof(Document)}?DocumentId={Document.Id}",
                    $"{nameof(Page)}?PageId={Page.FileSystemSourcePathId}&PagePath={PagePath}",
                ];

                var Text = Lines.JoinLine();

                var Font = new XFont("Verdana",
                    12);

                using var gfx = XGraphics.FromPdfPage(This);

                // An XTextFormatter is used so that the multi-line text can be laid out top-left
                // inside the page rectangle.
                var formatter = new XTextFormatter(gfx);

                var Rect = new XRect(0,
                    0,
                    This.Width,
                    This.Height);

                var TextFormatAlignment = new TextFormatAlignment
                {
                    Horizontal = XParagraphAlignment.Left,
                    Vertical = XVerticalAlignment.Top,
                };

                formatter.DrawString(Text,
                    Font,
                    XBrushes.Black,
                    Rect,
                    TextFormatAlignment);
            }
            catch (Exception ex)
            {
                ex.Ignore();
            }
        }
    }
}
