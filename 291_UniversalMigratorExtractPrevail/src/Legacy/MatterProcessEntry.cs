/*
 * Reads the ProgramEntry table into immutable records that hold a matter's entry id, subject and
 * description. ListAsync passes the SQL and the private Parser to LegacyParser.ListAsync, which
 * turns each row into one record. Equals, GetHashCode, PrintMembers and the copy constructor each
 * cover the same four members on top of EditableRecord's, so they must be changed together.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static Globals;

internal record MatterProcessEntry : EditableRecord
{
    protected override Type EqualityContract => typeof(MatterProcessEntry);

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Adds Subject, which may be null, to the base debugger display.
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Subject);
    }

    private static MatterProcessEntry Parser(
        DataReaderParserContext Context)
    {
        // MatterId comes from the ProgramGuid column and ProcessEntryId from EntryGuid.
        // Globals.Subject and Globals.Description are qualified because the bare names resolve to
        // this record's properties.
        MatterProcessEntry Output = new()
        {
            Id = Context.TryParseId(Upload_ID),
            MatterId = Context.TryParseString(ProgramGuid, true),
            ProcessEntryId = Context.TryParseString(EntryGuid, true),
            Subject = Context.TryParseString(Globals.Subject, true),
            Description = Context.TryParseString(Globals.Description, true),
            Created_At = Context.TryParseCreatedAt(CreatedAt),
            Created_By = Context.TryParseCreatedBy(CreatedBy),
            Updated_At = Context.TryParseUpdatedAt(UpdatedAt),
            Updated_By = Context.TryParseUpdatedBy(UpdatedBy)
        };

        return Output;
    }

    public static IAsyncEnumerable<MatterProcessEntry> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Sorting by program, then entry, keeps all entries of one matter together and in a
        // repeatable order.
        string Query =
            @"SELECT
				*
			FROM
				ProgramEntry
			ORDER BY
				ProgramGuid,
                EntryGuid";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query,
            Token);
    }

    /// <summary>
    /// The text starts with "ProgramEntry" rather than the record's type name. PrintMembers always
    /// returns true, so the space before the closing brace is always written.
    /// </summary>
    public override string ToString()
    {
        StringBuilder Builder = new();
        Builder.Append("ProgramEntry");
        Builder.Append(" { ");

        if(PrintMembers(Builder))
            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();
    }

    /// <summary>
    /// ProcessEntryId prints under the label ProgramEntryGUID. A null Subject or Description
    /// appends nothing, which leaves the label followed by empty text.
    /// </summary>
    protected override bool PrintMembers(StringBuilder Builder)
    {
        if(base.PrintMembers(Builder))
            Builder.Append(Comma);

        Builder.Append("MatterGUID = ");
        Builder.Append(MatterId);

        Builder.Append(", ");
        Builder.Append("ProgramEntryGUID = ");
        Builder.Append(ProcessEntryId);

        Builder.Append(", ");
        Builder.Append("Subject = ");
        Builder.Append(Subject);

        Builder.Append(", ");
        Builder.Append("Description = ");
        Builder.Append(Description);

        return true;
    }

    /// <summary>
    /// Hashes the base hash plus the four members that Equals compares. Keep the two in step.
    /// </summary>
    public override int GetHashCode()
    {
        HashCode Code = new();

        Code.Add(base.GetHashCode());
        Code.Add(MatterId);
        Code.Add(ProcessEntryId);
        Code.Add(Subject);
        Code.Add(Description);

        return Code.ToHashCode();
    }

    public required string MatterId { get; init; } = string.Empty;

    public required string ProcessEntryId { get; init; } = string.Empty;

    /// <summary>
    /// Subject and Description are required but nullable: every object initializer must name them,
    /// yet it may pass null.
    /// </summary>
    public required string? Subject { get; init; }

    public required string? Description { get; init; }

    // Equality

    public virtual bool Equals(MatterProcessEntry? other)
    {
        if(ReferenceEquals(this, other))
            return true;

        // base.Equals(other) must reject null before other's members are read. string.Equals
        // treats two nulls as equal, so entries with no subject or no description still match on
        // their other members.
        bool Output = base.Equals(other) && string.Equals(MatterId, other.MatterId) &&
            string.Equals(ProcessEntryId, other.ProcessEntryId) &&
            string.Equals(Subject, other.Subject) &&
            string.Equals(Description, other.Description);

        return Output;
    }

    // Copy

    [SetsRequiredMembers]
    protected MatterProcessEntry(MatterProcessEntry original)
        : base(original)
    {
        // Runs for with-expressions. [SetsRequiredMembers] means the constructor itself must
        // assign every required property, including each new one.
        MatterId = original.MatterId;
        ProcessEntryId = original.ProcessEntryId;
        Subject = original.Subject;
        Description = original.Description;
    }
}
