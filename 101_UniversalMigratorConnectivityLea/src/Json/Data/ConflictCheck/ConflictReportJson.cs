/*
 * Holds one conflict-check report row for a matter as an init-only record and gives it two text
 * forms. GetDebuggerDisplayBuilder adds the matter id, deleted and archived flags, matter type and
 * file number to whatever the base builder produces. ToString and PrintMembers together write a
 * record-style dump of every property, with base members first.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.ConflictCheck;

/// <summary>
/// Cor_Matter_Conflict_Check_Report
/// </summary>
public record ConflictReportJson : JsonRecord
{
    /// <summary>
    /// Integer / Long (64bit)  DefaultValue = '9223372036854775807'
    /// </summary>
    public long RowVersion { get; init; }
    /// <summary>
    /// FK: Guid.  MaxLength = 38
    /// </summary>
    public string? MatterId { get; init; }
    /// <summary>
    /// Boolean.
    /// </summary>
    public bool IsArchived { get; init; }
    /// <summary>
    /// Boolean.
    /// </summary>
    public bool Deleted { get; init; }
    /// <summary>
    /// String.  MaxLength = 10
    /// </summary>
    public string? MatterTypeName { get; init; }
    /// <summary>
    /// FK: Invoice Number pulled from Matter_Invoice  MaxLength = 25
    /// </summary>
    public string? FileNumber { get; init; }
    /// <summary>
    /// String.  MaxLength = 255
    /// </summary>
    public string? FirstDescription { get; init; }
    /// <summary>
    /// String.  MaxLength = 255
    /// </summary>
    public string? SecondDescription { get; init; }
    /// <summary>
    /// Long string.  MaxLength = 5000
    /// </summary>
    public string? CustomDescription { get; init; }

    /// <summary>
    /// Calls the base first and chains onto its result, so the base entries are kept and these are
    /// added to them rather than replacing them.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(MatterId)
            .Status.IsDeleted(Deleted)
            .Status.IsArchived(IsArchived)
            .Data.Add(MatterTypeName)
            .Postfix.AddFlag(FileNumber);

    /// <summary>
    /// Gives output such as "ConflictReportJson { RowVersion = 5, MatterId = abc, ... }"; the space
    /// before the closing brace is added only when PrintMembers returns true, which it always does
    /// here.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(ConflictReportJson));
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }
    
    /// <summary>
    /// The base call's return decides whether a ", " separator goes before RowVersion. This method
    /// returns true because it always writes at least one member.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append(nameof(RowVersion));
        builder.Append(" = ");
        builder.Append(RowVersion.ToString());
        builder.Append(", ");
        builder.Append(nameof(MatterId));
        builder.Append(" = ");
        // The cast selects the Append(object?) overload, which appends nothing for null, so a null
        // MatterId prints as "MatterId = " with no value.
        builder.Append((object?) MatterId);
        builder.Append(", ");
        builder.Append(nameof(IsArchived));
        builder.Append(" = ");
        builder.Append(IsArchived.ToString());
        builder.Append(", ");
        builder.Append(nameof(Deleted));
        builder.Append(" = ");
        builder.Append(Deleted.ToString());
        builder.Append(", ");
        builder.Append(nameof(MatterTypeName));
        builder.Append(" = ");
        builder.Append((object?) MatterTypeName);
        builder.Append(", ");
        builder.Append(nameof(FileNumber));
        builder.Append(" = ");
        builder.Append((object?) FileNumber);
        builder.Append(", ");
        builder.Append(nameof(FirstDescription));
        builder.Append(" = ");
        builder.Append((object?) FirstDescription);
        builder.Append(", ");
        builder.Append(nameof(SecondDescription));
        builder.Append(" = ");
        builder.Append((object?) SecondDescription);
        builder.Append(", ");
        builder.Append(nameof(CustomDescription));
        builder.Append(" = ");
        builder.Append((object?) CustomDescription);
        return true;
    }
}
