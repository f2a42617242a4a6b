/*
 * Holds one parsed second-level category row, with its parent code, its own code, its status and
 * its subject, all of which must be set when the row is created.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

public record DocumentCategory2Csv
    :DisplayRecord
{
    /// <summary>
    /// Copy constructor used by with-expressions; SetsRequiredMembers tells the compiler that it
    /// assigns every required property, so callers of this constructor need no object initializer.
    /// </summary>
    [SetsRequiredMembers]
    protected DocumentCategory2Csv(DocumentCategory2Csv original)
        :base(original)
    {
        DocumentCategory1_Id = original.DocumentCategory1_Id;
        DocumentCategory2_Id = original.DocumentCategory2_Id;
         DocumentCategory2_Status = original.DocumentCategory2_Status;
        DocumentCategory2_Subject = original.DocumentCategory2_Subject;
    }
    public DocumentCategory2Csv()
    {

    }

    /// <summary>
    /// The debugger display shows the Category 2 code as the identifier and the subject as the
    /// data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(DocumentCategory2_Id)
        .Data.Add(DocumentCategory2_Subject);

    public required string DocumentCategory1_Id { get; init; }
    public required string DocumentCategory2_Id { get; init; }
    public required PacketStatus DocumentCategory2_Status { get; init; }
    public required string DocumentCategory2_Subject { get; init; }
}
