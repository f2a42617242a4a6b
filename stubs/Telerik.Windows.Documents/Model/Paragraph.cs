// Stand-in for Telerik.Windows.Documents.Model.Paragraph (Telerik UI for WPF, not served). Its inlines are its children.
namespace Telerik.Windows.Documents.Model;

public class Paragraph : Block
{
}
