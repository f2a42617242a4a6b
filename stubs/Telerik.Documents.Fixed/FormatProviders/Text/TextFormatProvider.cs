// Stand-in for Telerik.Documents.Fixed.FormatProviders.Text.TextFormatProvider (Telerik Document
// Processing, not served). Not supported: the stand-in RadFixedDocument carries no page content, so
// there is no text to read; Export throws NotSupportedException.
using Telerik.Documents.Fixed.Model;

namespace Telerik.Documents.Fixed.FormatProviders.Text;

public class TextFormatProvider
{
    public string Export(RadFixedDocument Document, TextFormatProviderSettings Settings, TimeSpan? Timeout) =>
        throw new NotSupportedException("Text export of a RadFixedDocument is not available: the Telerik Document Processing stand-in holds no fixed-page content.");
}
