// Part of the Telerik.Documents.Flow.FormatProviders.Pdf stand-in (Telerik Document Processing, not
// served): a plain page layout written with PdfSharpCore. Each section starts a Letter page with 1 in
// margins; paragraphs wrap word by word and keep their alignment, runs their size and colour, images
// their size; hyperlinks are blue, underlined and clickable (bookmark links only coloured); automatic
// spacing after a paragraph is 14 pt; the section's default footer is drawn 0.5 in above the bottom
// edge of each of its pages. Text is set in "Arial", or in the installed font PdfSharpCore falls back
// to (it needs at least one font installed).
using System.IO;
using System.Text.RegularExpressions;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using PdfSharpCore.Utils;
using SixLabors.ImageSharp.PixelFormats;
using Telerik.Documents.Flow.Model;
using Telerik.Documents.Flow.Model.Fields;
using Telerik.Documents.Flow.Model.Shapes;
using Telerik.Documents.Flow.Model.Styles;

namespace Telerik.Documents.Flow.FormatProviders.Pdf;

sealed class FlowPdfWriter
{
    const double PageWidth = 612, PageHeight = 792, Margin = 72, FooterDistance = 36, AutomaticSpacing = 14;
    const string FontFamily = "Arial";

    /// <summary>One word (with its trailing blanks) or one image on a line.</summary>
    sealed record Piece(double Width, double Ascent, double Descent, Action<XGraphics, PdfPage, double, double> Draw);

    sealed record Line(List<Piece> Pieces, double Width, double Ascent, double Descent, Alignment Alignment);

    readonly PdfDocument Pdf = new PdfDocument();
    PdfPage Page;
    XGraphics Graphics;
    List<(List<Line> Lines, double SpacingAfter)> FooterParagraphs = new();
    double Y, Bottom;

    public void Write(RadFlowDocument Document, Stream Output)
    {
        // PdfSharpCore reads images through this hook; it is set once for the process.
        ImageSource.ImageSourceImpl ??= new ImageSharpImageSource<Rgba32>();

        foreach (var Section in Document.Sections)
        {
            FooterParagraphs = new();
            NewPage();
            if (Section.Footers.Default is { } Footer)
            {
                foreach (var Block in Footer.Blocks)
                    if (Block is Paragraph Paragraph)
                        FooterParagraphs.Add((Layout(Paragraph), SpacingAfter(Paragraph)));
                DrawFooter();
            }
            foreach (var Block in Section.Blocks)
                if (Block is Paragraph Paragraph)
                {
                    foreach (var Line in Layout(Paragraph))
                    {
                        if (Y + Line.Ascent + Line.Descent > Bottom && Y > Margin)
                        {
                            NewPage();
                            DrawFooter();
                        }
                        DrawLine(Line, Y);
                        Y += Line.Ascent + Line.Descent;
                    }
                    Y += SpacingAfter(Paragraph);
                }
        }
        // A PDF needs a page: an empty document gives one blank page.
        if (Pdf.PageCount == 0)
            NewPage();
        Graphics?.Dispose();
        Pdf.Save(Output, false);
    }

    void NewPage()
    {
        Graphics?.Dispose();
        Page = Pdf.AddPage();
        Page.Width = PageWidth;
        Page.Height = PageHeight;
        Graphics = XGraphics.FromPdfPage(Page);
        Y = Margin;
        Bottom = PageHeight - Margin;
    }

    /// <summary>Draws the footer above the bottom edge and keeps the body clear of it.</summary>
    void DrawFooter()
    {
        var Height = FooterParagraphs.Sum(x => x.Lines.Sum(l => l.Ascent + l.Descent) + x.SpacingAfter);
        var Top = PageHeight - FooterDistance - Height;
        Bottom = Math.Min(PageHeight - Margin, Top);
        foreach (var (Lines, SpacingAfter) in FooterParagraphs)
        {
            foreach (var Line in Lines)
            {
                DrawLine(Line, Top);
                Top += Line.Ascent + Line.Descent;
            }
            Top += SpacingAfter;
        }
    }

    void DrawLine(Line Line, double Top)
    {
        var Left = Margin + Line.Alignment switch
        {
            Alignment.Center => (PageWidth - 2 * Margin - Line.Width) / 2,
            Alignment.Right => PageWidth - 2 * Margin - Line.Width,
            _ => 0
        };
        foreach (var Piece in Line.Pieces)
        {
            Piece.Draw(Graphics, Page, Left, Top + Line.Ascent);
            Left += Piece.Width;
        }
    }

    static double SpacingAfter(Paragraph Paragraph) => Paragraph.Spacing.AutomaticSpacingAfter ? AutomaticSpacing : 0;

    /// <summary>Breaks the paragraph into lines that fit between the margins.</summary>
    List<Line> Layout(Paragraph Paragraph)
    {
        var Lines = new List<Line>();
        var Current = new List<Piece>();
        double Width = 0, MaxWidth = PageWidth - 2 * Margin;

        void Close()
        {
            var Ascent = Current.Count == 0 ? Metrics(DefaultFont()).Ascent : Current.Max(x => x.Ascent);
            var Descent = Current.Count == 0 ? Metrics(DefaultFont()).Descent : Current.Max(x => x.Descent);
            Lines.Add(new Line(Current, Width, Ascent, Descent, Paragraph.TextAlignment));
            Current = new List<Piece>();
            Width = 0;
        }

        foreach (var Piece in Pieces(Paragraph))
        {
            if (Current.Count > 0 && Width + Piece.Width > MaxWidth)
                Close();
            Current.Add(Piece);
            Width += Piece.Width;
        }
        Close();
        return Lines;
    }

    IEnumerable<Piece> Pieces(Paragraph Paragraph)
    {
        foreach (var Inline in Paragraph.Inlines)
        {
            switch (Inline)
            {
                case Run Run:
                    var Color = Run.ForegroundColor;
                    var Brush = new XSolidBrush(Color == null ? XColors.Black : XColor.FromArgb(Color.A, Color.R, Color.G, Color.B));
                    foreach (var Word in Words(Run.Text))
                        yield return TextPiece(Word, new XFont(FontFamily, Run.FontSize * 0.75), Brush, null);
                    break;
                case Hyperlink Link:
                    var Font = new XFont(FontFamily, Run.DefaultFontSize * 0.75, XFontStyle.Underline);
                    foreach (var Word in Words(Link.Text))
                        yield return TextPiece(Word, Font, new XSolidBrush(XColor.FromArgb(5, 99, 193)), Link.IsAnchor ? null : Link.Uri);
                    break;
                case ImageInline Image when Image.Image.ImageSource != null:
                    var Data = Image.Image.ImageSource.Data;
                    double ImageWidth = Image.Image.Width * 0.75, ImageHeight = Image.Image.Height * 0.75;
                    yield return new Piece(ImageWidth, ImageHeight, 0, (Graphics, Page, X, Baseline) =>
                    {
                        using var Picture = XImage.FromStream(() => new MemoryStream(Data));
                        Graphics.DrawImage(Picture, X, Baseline - ImageHeight, ImageWidth, ImageHeight);
                    });
                    break;
            }
        }
    }

    Piece TextPiece(string Word, XFont Font, XBrush Brush, string? Uri)
    {
        var Width = Graphics.MeasureString(Word, Font).Width;
        var (Ascent, Descent) = Metrics(Font);
        return new Piece(Width, Ascent, Descent, (Graphics, Page, X, Baseline) =>
        {
            Graphics.DrawString(Word, Font, Brush, X, Baseline, XStringFormats.BaseLineLeft);
            // Link rectangles are given in PDF space, whose origin is the bottom-left corner.
            if (Uri != null)
                Page.AddWebLink(new PdfRectangle(new XRect(X, PageHeight - Baseline - Descent, Width, Ascent + Descent)), Uri);
        });
    }

    XFont DefaultFont() => new XFont(FontFamily, Run.DefaultFontSize * 0.75);

    /// <summary>The line height of the font, split into the part above and below the baseline.</summary>
    static (double Ascent, double Descent) Metrics(XFont Font)
    {
        var Height = Font.GetHeight();
        var Ascent = (double)Font.Metrics.Ascent;
        var Descent = (double)Math.Abs(Font.Metrics.Descent);
        return (Height * Ascent / (Ascent + Descent), Height * Descent / (Ascent + Descent));
    }

    static IEnumerable<string> Words(string Text) => Regex.Matches(Text, @"\S+\s*|\s+").Select(x => x.Value);
}
