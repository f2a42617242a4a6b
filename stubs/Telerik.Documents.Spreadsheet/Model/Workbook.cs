// Stand-in for Telerik.Documents.Spreadsheet.Model.Workbook (Telerik Document Processing, not served).
// It holds no worksheets: no code in this repository fills or imports a workbook's cells, so the
// stand-in CSV format provider cannot export one (it throws NotSupportedException).
namespace Telerik.Documents.Spreadsheet.Model;

public class Workbook
{
}
