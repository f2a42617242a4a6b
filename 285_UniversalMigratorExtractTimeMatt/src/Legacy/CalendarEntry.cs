/*
 * Loads calendar entries from a source database schema and holds each one as an immutable record.
 * ListAsync builds a SELECT from SchemaNotation column expressions. Parser reads those same
 * columns back through the matching Context helpers. Both are handed to LegacyParser.ListAsync,
 * which returns the records as an async stream ordered by Id. The hand-written ToString,
 * PrintMembers, GetHashCode and Equals cover all eleven properties declared here, and each calls
 * the base record first.
 */
using System.Collections.Immutable;
using System.Data;
using System.Text;

using UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;

/// <summary>
/// Represents a record in the "events" table of a TimeMatters database. Note: in C#, required properties must be non-null when
/// loaded from the database and usually map to a non-nullable column, while optional properties must be nullable AND
/// when not null must not be blank (empty or whitespace only), and usually map to a nullable column.
/// </summary>
#pragma warning disable 9124
internal record CalendarEntry : ExtendableRecord
{
    /// <summary>
    /// Filled by TmContactId in Parser; as a required non-nullable string it is expected to hold a
    /// value for every loaded row.
    /// </summary>
    public required string ContactId { get; init; } // cannot be null
    public required string MatterId { get; init; } // cannot be null
    /// <summary>
    /// Built by TmDateTime from the Date column together with the separate Date_Local time column,
    /// then passed through OldIsNull, which is why it is nullable.
    /// </summary>
    public required DateTime? Date_Local { get; init; }
    public required TimeSpan Duration { get; init; } // cannot be null
    /// <summary>
    /// ImmutableArray is a struct whose equality and hash go by the wrapped array, so Equals and
    /// GetHashCode below compare these lists by array instance, not by their initials.
    /// </summary>
    public required ImmutableArray<string> Primary_Staff_Initials { get; init; }
    public required ImmutableArray<string> Assisting_Staff_Initials { get; init; }
    /// <summary>
    /// Read through TmDescription and TmMemo; null is allowed, and PrintMembers then writes the
    /// label with nothing after it.
    /// </summary>
    public required string? Description { get; init; }
    public required string? Memo { get; init; }
    public required DateTime? Created_At_Local { get; init; }
    public required DateTime? Updated_At_Local { get; init; }
    public required bool IsPrivate { get; init; }

    /// <summary>
    /// Adds only the description to the data the base debugger display already shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Description);

    /// <summary>
    /// Maps one result row to a record. Each Context reader names the same SchemaNotation column
    /// whose _AsSelect helper produced it in ListAsync, so a column added or removed in one place
    /// needs the matching change in the other. Codes and CustomValuesByColumn are not declared in
    /// this record and are set here through the base type.
    /// </summary>
    private static CalendarEntry Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TmId(UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Id),
        ContactId = Context.TmContactId(UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.ContactId),
        MatterId = Context.TmMatterId(UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.MatterId),
        Date_Local = Context.TmDateTime(UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Date, UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Date_Local).OldIsNull(),
        Duration = Context.TmDuration(UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.DurationValue),
        Primary_Staff_Initials = Context.Primary_Staff_Initials(UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Primary_Staff_Initials),
        Assisting_Staff_Initials = Context.Assisting_Staff_Initials(UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Assisted_Staff_Initials),
        Description = Context.TmDescription(UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.DescriptionRaw),
        Memo = Context.TmMemo(UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Memo),
        IsPrivate = Context.TmBool(UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.IsPrivate),
        Codes = Context.TmCCode(UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Codes),
        CustomValuesByColumn = Context.CustomFields(
            UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields.EntitySchemas.CalendarEntry.CustomFields),
        Created_At_Local = Context.TmCreatedAt(UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Created_At, UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Created_At_Local).OldIsNull(),
        Updated_At_Local = Context.TmUpdatedAt(UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Updated_At, UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Updated_At_Local).OldIsNull(),
    };

    /// <summary>
    /// Schema is placed into the query text as the qualifier of the events table. It is also passed
    /// to CustomFields_AsSelect, the only select helper here that receives it.
    /// </summary>
    public static IAsyncEnumerable<CalendarEntry> ListAsync(string ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default)
    {
        // The date, created and updated selects each wrap a second local-time column's
        // TmTime_AsSelect expression, matching the two-column reads in Parser. The table is given
        // the CalendarAlias alias, and rows are ordered ascending by Id's FullName.
        var Sql = $"""
        SELECT
            {UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Id.TmId_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.ContactId.TmContactId_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.MatterId.TmMatterId_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Date.TmDateTime_AsSelect(UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Date_Local.TmTime_AsSelect())},
            {UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.DurationValue.TmDuration_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Primary_Staff_Initials.Primary_Staff_Initials_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Assisted_Staff_Initials.Assisting_Staff_Initials_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.DescriptionRaw.TmDescription_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Memo.TmMemo_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.IsPrivate.TmBool_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Codes.TmCCode_AsSelect()},
            {UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields.DataReaderExtensions.CustomFields_AsSelect(Schema, UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields.EntitySchemas.CalendarEntry.CustomFields)},
            {UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Created_At.TmCreatedAt_AsSelect(UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Created_At_Local.TmTime_AsSelect())},
            {UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Updated_At.TmUpdatedAt_AsSelect(UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Updated_At_Local.TmTime_AsSelect())}
        FROM {Schema}.{UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.SchemaName} {UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.CalendarAlias}
        ORDER BY {UniversalMigrator.Storage.Statements.SchemaNotation.CalendarEntry.Id.FullName} ASC
        """;

        // The query and Parser go to LegacyParser.ListAsync together with the connection details
        // and Token.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }

    #region ToString() and equality members are manual to make them less messy when debugging

    /// <summary>
    /// Produces text such as "CalendarEntry { ..., IsPrivate = False }"; PrintMembers always
    /// returns true, so a space is always placed before the closing brace.
    /// </summary>
    public override string ToString()
    {
        StringBuilder Builder = new StringBuilder();

        Builder.Append(nameof(CalendarEntry));
        Builder.Append(" { ");
        if (PrintMembers(Builder)) Builder.Append(' ');
        Builder.Append('}');

        return Builder.ToString();
    }

    // ReSharper disable once RedundantOverriddenMember
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is added only when the base type reports that it wrote members, so no
        // leading comma appears when it wrote none.
        bool Continues = base.PrintMembers(builder);
        if (Continues) builder.Append(", ");

        builder.Append("ContactId = "); builder.Append(this.ContactId);
        builder.Append(", "); builder.Append("MatterId = "); builder.Append(this.MatterId);
        // Nullable ToString gives an empty string when there is no value, so a missing date prints
        // as "Date_Local = " with nothing after it.
        builder.Append(", "); builder.Append("Date_Local = "); builder.Append(this.Date_Local.ToString());
        builder.Append(", "); builder.Append("Duration = "); builder.Append(this.Duration.ToString());
        builder.Append(", "); builder.Append("Primary_Staff_Initials = "); builder.Append(this.Primary_Staff_Initials.ToString());
        builder.Append(", "); builder.Append("Assisting_Staff_Initials = "); builder.Append(this.Assisting_Staff_Initials.ToString());
        // StringBuilder.Append of a null string appends nothing, so a null Description or Memo
        // leaves only its label.
        builder.Append(", "); builder.Append("Description = "); builder.Append(this.Description);
        builder.Append(", "); builder.Append("Memo = "); builder.Append(this.Memo);
        builder.Append(", "); builder.Append("Created_At_Local = "); builder.Append(this.Created_At_Local.ToString());
        builder.Append(", "); builder.Append("Updated_At_Local = "); builder.Append(this.Updated_At_Local.ToString());
        builder.Append(", "); builder.Append("IsPrivate = "); builder.Append(this.IsPrivate.ToString());
        // Returning true tells ToString that members were written, so it adds the trailing space.
        return true;
    }

    // ReSharper disable once RedundantOverriddenMember
    public override int GetHashCode()
    {
        // Folds the base hash and then each property in declaration order: the running value times
        // -1521134295, plus that property's hash, wrapping on int overflow in the default
        // unchecked context. Example with a base hash of 0, a ContactId hash of 5 and a MatterId
        // hash of 7: 0 × -1521134295 + 5 = 5, then 5 × -1521134295 + 7 = -7605671468, which wraps
        // to 984263124. A property added to the record needs a term here and in Equals.
        return
            ((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ContactId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.MatterId)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.Date_Local)) * -1521134295 + EqualityComparer<TimeSpan>.Default.GetHashCode(this.Duration)) * -1521134295 + EqualityComparer<ImmutableArray<string>>.Default.GetHashCode(this.Primary_Staff_Initials)) * -1521134295 + EqualityComparer<ImmutableArray<string>>.Default.GetHashCode(this.Assisting_Staff_Initials)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.Description)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.Memo)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.Created_At_Local)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.Updated_At_Local)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.IsPrivate);
    }

    // ReSharper disable once RedundantOverriddenMember
    public virtual bool Equals(CalendarEntry? other)
    {
        // && binds tighter than ||, so the result is true for the same reference, or else only
        // when base.Equals holds and every property matches. Strings compare ordinally and
        // case-sensitively, while the initials lists compare by wrapped array, not by contents.
        return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(this.ContactId, other.ContactId) && EqualityComparer<string>.Default.Equals(this.MatterId, other.MatterId) && EqualityComparer<DateTime?>.Default.Equals(this.Date_Local, other.Date_Local) && EqualityComparer<TimeSpan>.Default.Equals(this.Duration, other.Duration) && EqualityComparer<ImmutableArray<string>>.Default.Equals(this.Primary_Staff_Initials, other.Primary_Staff_Initials) && EqualityComparer<ImmutableArray<string>>.Default.Equals(this.Assisting_Staff_Initials, other.Assisting_Staff_Initials) && EqualityComparer<string?>.Default.Equals(this.Description, other.Description) && EqualityComparer<string?>.Default.Equals(this.Memo, other.Memo) && EqualityComparer<DateTime?>.Default.Equals(this.Created_At_Local, other.Created_At_Local) && EqualityComparer<DateTime?>.Default.Equals(this.Updated_At_Local, other.Updated_At_Local) && EqualityComparer<bool>.Default.Equals(this.IsPrivate, other.IsPrivate);
    }

    #endregion
}
#pragma warning restore 9124
