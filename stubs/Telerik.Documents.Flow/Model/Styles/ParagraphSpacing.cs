// Stand-in for Telerik.Documents.Flow.Model.Styles.ParagraphSpacing (Telerik Document Processing, not
// served): automatic spacing after a paragraph is on until turned off; the providers write it as 14 pt.
namespace Telerik.Documents.Flow.Model.Styles;

public class ParagraphSpacing
{
    public bool AutomaticSpacingAfter { get; set; } = true;
}
