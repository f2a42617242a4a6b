/*
 * Document entry that adds an optional document number and an optionally embedded latest version.
 */
using static System.Data.IdRecordType;

namespace CYNOVIA.Clio.Entities.Json;

public partial record DocumentJson :
    FileSystemEntryJson<DocumentJson>
{
    public Int64? Document_Number { get; init; }

    public DocumentVersionJson? Latest_Document_Version { get; init; }
}
