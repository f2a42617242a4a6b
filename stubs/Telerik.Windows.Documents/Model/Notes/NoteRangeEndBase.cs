// Stand-in for Telerik.Windows.Documents.Model.Notes.NoteRangeEndBase (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model.Notes;

public class NoteRangeEndBase : Inline
{
    public Note Note { get; set; }
}
