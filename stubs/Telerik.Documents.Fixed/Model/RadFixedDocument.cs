// Stand-in for Telerik.Documents.Fixed.Model.RadFixedDocument (Telerik Document Processing, not served).
// It holds no pages: no code in this repository builds or imports a fixed document's content, so the
// stand-in format providers cannot export one (they throw NotSupportedException).
namespace Telerik.Documents.Fixed.Model;

public class RadFixedDocument
{
}
