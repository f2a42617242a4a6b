// Stand-in for Telerik.Documents.Flow (Telerik Document Processing, not served): lets the stand-in
// PDF format provider read what the flow model keeps internal.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Telerik.Documents.Flow.FormatProviders.Pdf")]
