// Stand-in for Telerik.Documents.Fixed.FormatProviders.Text.TextFormatProviderSettings (Telerik Document
// Processing, not served).
namespace Telerik.Documents.Fixed.FormatProviders.Text;

public class TextFormatProviderSettings
{
    /// <summary>The page separator is a format whose {0} is the page number.</summary>
    public TextFormatProviderSettings(string LinesSeparator, string PagesSeparator)
    {
        this.LinesSeparator = LinesSeparator;
        this.PagesSeparator = PagesSeparator;
    }

    internal string LinesSeparator { get; }

    internal string PagesSeparator { get; }
}
