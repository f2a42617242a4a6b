/*
 * Reads the ProgramEntryStep table into immutable records for the steps under a matter's entries.
 * Each record carries subject, description, due date, completion and current flags, level and
 * outcome. ListAsync gives the SQL and the private Parser to LegacyParser.ListAsync, which maps
 * each row into one record. Equals, GetHashCode, PrintMembers and the copy constructor each cover
 * the same ten members over EditableRecord's, so a new member needs all four updated.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static Globals;

internal record MatterProcessEntryStep : EditableRecord
{
    protected override Type EqualityContract => typeof(MatterProcessEntryStep);

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Adds the step's Subject, which may be null, to the base debugger display.
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Subject);
    }

    private static MatterProcessEntryStep Parser(
        DataReaderParserContext Context)
    {
        // The three ids come from the ProgramGuid, EntryGuid and ProgramEntryStepGuid columns.
        // Due_At is the one value read with ParseDateTime instead of a TryParse call, and it draws
        // on two columns, PlannedDate and PlannedDateTime. Subject, Description, Level and Outcome
        // carry the Globals prefix because the bare names would resolve to this record's
        // properties.
        MatterProcessEntryStep Output = new()
        {
            Id = Context.TryParseId(Upload_ID),
            MatterId = Context.TryParseString(ProgramGuid, true),
            MatterProcessEntryId = Context.TryParseString(EntryGuid, true),
            ProcessEntryStepId = Context.TryParseString(ProgramEntryStepGuid, true),
            Subject = Context.TryParseString(Globals.Subject, true),
            Description = Context.TryParseString(Globals.Description, true),
            Due_At = Context.ParseDateTime(PlannedDate, PlannedDateTime),
            IsComplete = Context.TryParseBool(CompleteFlag),
            IsCurrent = Context.TryParseBool(CurrentFlag),
            Level = Context.TryParseString(Globals.Level, true),
            Outcome = Context.TryParseString(Globals.Outcome, true),
            Created_At = Context.TryParseCreatedAt(CreatedAt),
            Created_By = Context.TryParseCreatedBy(CreatedBy),
            Updated_At = Context.TryParseUpdatedAt(UpdatedAt),
            Updated_By = Context.TryParseUpdatedBy(UpdatedBy)
        };

        return Output;
    }

    public static IAsyncEnumerable<MatterProcessEntryStep> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Sorting by program, entry and step makes steps arrive grouped under their entry, which
        // in turn is grouped under its matter, in a repeatable order.
        string Query =
            @"SELECT
				*
			FROM
				ProgramEntryStep
			ORDER BY
				ProgramGuid,
                EntryGuid,
				ProgramEntryStepGuid";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query,
            Token);
    }

    /// <summary>
    /// The text opens with "ProgramEntryStep" rather than the type name. PrintMembers always
    /// returns true, so the space before the closing brace is always added.
    /// </summary>
    public override string ToString()
    {
        StringBuilder Builder = new();
        Builder.Append("ProgramEntryStep");
        Builder.Append(" { ");

        if(PrintMembers(Builder))
            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();
    }

    /// <summary>
    /// Several labels differ from the property names: MatterProcessEntryId prints as
    /// ProgramEntryGUID, ProcessEntryStepId as ProgramStepGUID and Due_At as DueAt.
    /// </summary>
    protected override bool PrintMembers(StringBuilder Builder)
    {
        if(base.PrintMembers(Builder))
            Builder.Append(Comma);

        Builder.Append("MatterGUID = ");
        Builder.Append(MatterId);

        Builder.Append(", ");
        Builder.Append("ProgramEntryGUID = ");
        Builder.Append(MatterProcessEntryId);

        Builder.Append(", ");
        Builder.Append("ProgramStepGUID = ");
        Builder.Append(ProcessEntryStepId);

        Builder.Append(", ");
        Builder.Append("Subject = ");
        Builder.Append(Subject);

        Builder.Append(", ");
        Builder.Append("Description = ");
        Builder.Append(Description);

        Builder.Append(", ");
        Builder.Append("DueAt = ");
        // Due_At is boxed and formatted by DateTime.ToString under the current culture, so the
        // same record can print differently on machines with different locales.
        Builder.Append(Due_At);

        Builder.Append(", ");
        Builder.Append("IsComplete = ");
        Builder.Append(IsComplete);

        Builder.Append(", ");
        Builder.Append("IsCurrent = ");
        Builder.Append(IsCurrent);

        Builder.Append(", ");
        Builder.Append("Level = ");
        Builder.Append(Level);

        Builder.Append(", ");
        Builder.Append("Outcome = ");
        Builder.Append(Outcome);

        return true;
    }

    /// <summary>
    /// Combines the base hash with every member Equals compares, so equal steps hash alike. Both
    /// lists must stay identical.
    /// </summary>
    public override int GetHashCode()
    {
        HashCode Code = new();

        Code.Add(base.GetHashCode());
        Code.Add(MatterId);
        Code.Add(MatterProcessEntryId);
        Code.Add(ProcessEntryStepId);
        Code.Add(Subject);
        Code.Add(Description);
        Code.Add(Due_At);
        Code.Add(IsComplete);
        Code.Add(IsCurrent);
        Code.Add(Level);
        Code.Add(Outcome);

        return Code.ToHashCode();
    }

    public required string MatterId { get; init; } = string.Empty;

    public required string MatterProcessEntryId { get; init; } = string.Empty;

    public required string ProcessEntryStepId { get; init; } = string.Empty;

    public required string? Subject { get; init; }

    public required string? Description { get; init; }

    /// <summary>
    /// Due_At is not nullable, so every step holds a date, whichever value ParseDateTime yields for
    /// its row.
    /// </summary>
    public required DateTime Due_At { get; init; }

    public required bool IsComplete { get; init; }

    public required bool IsCurrent { get; init; }

    public required string? Level { get; init; }

    public required string? Outcome { get; init; }

    // Equality

    public virtual bool Equals(MatterProcessEntryStep? other)
    {
        if(ReferenceEquals(this, other))
            return true;

        // other is read only after base.Equals(other) succeeds, so that call must reject null.
        // DateTime.Equals compares ticks only and ignores Kind, so a UTC and a local value with
        // the same ticks count as equal. String members treat two nulls as equal.
        bool Output = base.Equals(other) && string.Equals(MatterId, other.MatterId) &&
            string.Equals(MatterProcessEntryId, other.MatterProcessEntryId) &&
            string.Equals(ProcessEntryStepId, other.ProcessEntryStepId) &&
            string.Equals(Subject, other.Subject) &&
            string.Equals(Description, other.Description) &&
            Due_At.Equals(other.Due_At) && IsComplete.Equals(other.IsComplete) &&
            IsCurrent.Equals(other.IsCurrent) && string.Equals(Level, other.Level) &&
            string.Equals(Outcome, other.Outcome);

        return Output;
    }

    // Copy

    [SetsRequiredMembers]
    protected MatterProcessEntryStep(MatterProcessEntryStep original)
        : base(original)
    {
        // Called by with-expressions. Because of [SetsRequiredMembers], the constructor itself
        // must assign all ten required properties.
        MatterId = original.MatterId;
        MatterProcessEntryId = original.MatterProcessEntryId;
        ProcessEntryStepId = original.ProcessEntryStepId;
        Subject = original.Subject;
        Description = original.Description;
        Due_At = original.Due_At;
        IsComplete = original.IsComplete;
        IsCurrent = original.IsCurrent;
        Level = original.Level;
        Outcome = original.Outcome;
    }
}
