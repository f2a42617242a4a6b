// Stand-in for Telerik.Documents.Core (Telerik Document Processing, not served): lets the stand-in
// format providers read what the document model keeps internal.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Telerik.Documents.Flow")]
[assembly: InternalsVisibleTo("Telerik.Documents.Flow.FormatProviders.Pdf")]
