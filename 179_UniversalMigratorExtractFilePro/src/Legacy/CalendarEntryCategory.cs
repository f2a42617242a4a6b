/*
 * Loads calendar entry categories from a table that supplies only an Id column. Parser copies that
 * one text value into both Id and Subject. The hand-written printing and equality members then add
 * Subject on top of the LegacyRecord<string> base.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

internal record CalendarEntryCategory : LegacyRecord<string>
{
    public required string Subject { get; init; }

    /// <summary>
    /// Adds nothing to the base builder; for parsed rows Subject is the same text as the Id.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    private static CalendarEntryCategory Parser(DataReaderParserContext Context)
    {
        // The value is read once and used twice, so Subject always equals Id for records built
        // here. For example, a row with Id "Court" gives Id "Court" and Subject "Court".
        string value = Context.TryParseString(nameof(Id), true)!;
        return new CalendarEntryCategory
        {
            Id = value
            ,
            Subject = value
        };
    }

    public static IAsyncEnumerable<CalendarEntryCategory> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string sql =
@"SELECT
    Id
FROM CalendarEntryCategory
";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    #region Equality members

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(@"CalendarEntryCategory");
        builder.Append(@" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(@"Subject");
        builder.Append(@" = ");
        builder.Append(Subject);
        return true;
    }

    /// <summary>
    /// A single fold step: the base hash times the multiplier, plus the hash of Subject.
    /// </summary>
    public override Int32 GetHashCode()
    {
        const Int32 multiplier = -1521134295;
        return base.GetHashCode() * multiplier
            + EqualityComparer<string>.Default.GetHashCode(Subject);
    }

    /// <summary>
    /// True for reference identity, or for base equality plus an ordinally equal Subject.
    /// </summary>
    public virtual Boolean Equals(CalendarEntryCategory? other)
    {
        return ReferenceEquals(this, other) || base.Equals(other)
            && EqualityComparer<string>.Default.Equals(Subject, other.Subject);
    }

    #endregion
}
