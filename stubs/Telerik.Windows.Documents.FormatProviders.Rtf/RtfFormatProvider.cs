// Stand-in for Telerik.Windows.Documents.FormatProviders.Rtf.RtfFormatProvider (Telerik UI for WPF, not
// served): writes the text of a RadDocument's body as RTF — a \par per paragraph (also inside block
// containers), \sect between sections, \line and \page for breaks, characters outside ASCII as \u
// escapes, so the output is plain ASCII. Images and formatting are not written; headers, footers,
// comments and notes are documents of their own and are left out.
using System.IO;
using System.Text;
using Telerik.Windows.Documents.Model;

namespace Telerik.Windows.Documents.FormatProviders.Rtf;

public class RtfFormatProvider
{
    public RtfExportSettings ExportSettings { get; set; } = new RtfExportSettings();

    public void Export(RadDocument Document, Stream Output)
    {
        var Bytes = Encoding.ASCII.GetBytes(Export(Document));
        Output.Write(Bytes, 0, Bytes.Length);
    }

    public string Export(RadDocument Document)
    {
        var Rtf = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0\\fswiss Calibri;}}\r\n");
        for (int i = 0; i < Document.Sections.Count; i++)
        {
            if (i > 0)
                Rtf.Append("\\sect\r\n");
            Rtf.Append("\\sectd\r\n");
            AppendBlocks(Rtf, Document.Sections[i].Blocks);
        }
        return Rtf.Append('}').ToString();
    }

    static void AppendBlocks(StringBuilder Rtf, BlockCollection Blocks)
    {
        foreach (var Block in Blocks)
        {
            if (Block is BlockContainerBase Container)
                AppendBlocks(Rtf, Container.Blocks);
            else if (Block is Paragraph Paragraph)
            {
                Rtf.Append("\\pard\\plain\\f0\\fs22 ");
                foreach (var Inline in Paragraph.Children)
                {
                    if (Inline is Span Span)
                        AppendText(Rtf, Span.Text);
                    else if (Inline is Break Break)
                        Rtf.Append(Break.BreakType == BreakType.PageBreak ? "\\page " : "\\line ");
                }
                Rtf.Append("\\par\r\n");
            }
        }
    }

    static void AppendText(StringBuilder Rtf, string Text)
    {
        foreach (var Character in Text)
        {
            switch (Character)
            {
                case '\\' or '{' or '}':
                    Rtf.Append('\\').Append(Character);
                    break;
                case '\t':
                    Rtf.Append("\\tab ");
                    break;
                case '\n':
                    Rtf.Append("\\line ");
                    break;
                case '\r':
                    break;
                case > '\x7f':
                    // \u takes a signed 16-bit number; "?" is the stand-in for readers without Unicode.
                    Rtf.Append("\\u").Append((short)Character).Append('?');
                    break;
                default:
                    Rtf.Append(Character);
                    break;
            }
        }
    }
}
