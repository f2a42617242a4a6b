// Stand-in for Telerik.Windows.Documents.Model.Notes.Note (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model.Notes;

public class Note
{
    public RadDocument Body { get; set; }
}
