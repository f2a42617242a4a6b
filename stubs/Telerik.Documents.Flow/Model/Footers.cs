// Stand-in for Telerik.Documents.Flow.Model.Footers (Telerik Document Processing, not served): only the
// default footer, shown on every page of its section.
namespace Telerik.Documents.Flow.Model;

public class Footers
{
    /// <summary>Adds (or replaces) the section's default footer.</summary>
    public Footer Add() => Default = new Footer();

    internal Footer? Default { get; private set; }
}
