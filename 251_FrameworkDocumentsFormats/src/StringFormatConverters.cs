using System.IO;
using System.Text;

namespace Framework.Documents.Formats;

/// <summary>
/// The converters from one text format to another, e.g. RtfToTxt from rich text to plain text.
/// </summary>
public static class StringFormatConverters
{
    public static IStringFormatConverter RtfToTxt { get; } = new RtfToTxtStringFormatConverter();

    /// <summary>
    /// The converted content, or null when it is not in the converter's format.
    /// </summary>
    public static string? TryConvertFromContent(this IStringFormatConverter This, string? Input)
    {
        if (Input is null)
        {
            return null;
        }

        try
        {
            return This.ConvertFromContent(Input);
        }
        catch (Exception Ex) when (Ex is FormatException or InvalidOperationException or ArgumentException or IndexOutOfRangeException)
        {
            return null;
        }
    }

    /// <summary>
    /// Rich text to the text a reader sees; the RtfPipe package reads the document, and its HTML is
    /// stripped to text as the other text savers do.
    /// </summary>
    private sealed class RtfToTxtStringFormatConverter : IStringFormatConverter
    {
        static RtfToTxtStringFormatConverter()
        {
            // Rich text names Windows code pages, which .NET reads only through this provider.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public string ConvertFromContent(string Input, Encoding Encoding = null) => HtmlAgilityPack.Convert.FromHtmlToTxt(RtfPipe.Rtf.ToHtml(Input));

        public string ConvertFromContent(byte[] Input) => ConvertFromStream(new MemoryStream(Input));

        public string ConvertFromFileName(string Input) => ConvertFromContent(File.ReadAllText(Input));

        public string ConvertFromStream(Stream Input)
        {
            using var Reader = new StreamReader(Input);
            return ConvertFromContent(Reader.ReadToEnd());
        }
    }
}
