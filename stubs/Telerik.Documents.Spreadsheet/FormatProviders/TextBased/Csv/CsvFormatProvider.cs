// Stand-in for Telerik.Documents.Spreadsheet.FormatProviders.TextBased.Csv.CsvFormatProvider (Telerik
// Document Processing, not served). Not supported: the stand-in Workbook carries no cells, so there is
// nothing to write; Export throws NotSupportedException.
using System.IO;
using Telerik.Documents.Spreadsheet.Model;

namespace Telerik.Documents.Spreadsheet.FormatProviders.TextBased.Csv;

public class CsvFormatProvider
{
    public void Export(Workbook Workbook, Stream Output, TimeSpan? Timeout) =>
        throw new NotSupportedException("CSV export of a Workbook is not available: the Telerik Document Processing stand-in holds no worksheet cells.");
}
