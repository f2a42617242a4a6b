/*
 * Streams legacy matter rows from the database and turns each one into an immutable Matter record.
 * ListAsync hands the shared SQL text and the private Parser to LegacyParser.ListAsync, which
 * calls Parser once per row with a DataReaderParserContext. Parser reads the fixed columns through
 * typed context helpers. It also scans every column in the row and keeps those that
 * ColumnDefinitions.IsCustom accepts in a name-keyed dictionary, so extra custom columns come
 * through without being listed as properties.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Threading;
using UniversalMigrator.Extensions.Debuggers;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

using Columns = ColumnDefinitions.Matter;

/// <summary>
/// Legacy record representing a LegalMatter (case/matter) record.
/// </summary>
internal record Matter : Storage.Legacy.LegacyRecord<long>, IHasMatter, IHasClient
{
    /// <inheritdoc cref="ColumnDefinitions.Matter.clientnumber"/>
    public required string ClientCode { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Matter.mattercode"/>
    public required string MatterCode { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Matter.rateclassid"/>
    public required string RateClassId { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Matter.subject"/>
    public required string Subject { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Matter.description"/>
    public required string Description { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Matter.practice_areas_pk1"/>
    public required string PracticeAreaId { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Matter.attorneybillingpk"/>
    public required string BillingAttorneyId { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Matter.attomeymattercodepk"/>
    public required string InitAttorneyId { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Matter.attorney_responsible_pk1"/>
    public required string ResponsibleAttorneyId { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Matter.attorney_alternate_pk1"/>
    public required string AlternateAttorneyId { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Matter.location_pk1"/>
    public required string OfficeId { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Matter.custom1"/>
    public required string Custom_LedesCode { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Matter.misc1"/>
    public required string Misc1 { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Matter.misc2"/>
    public required string Misc2 { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Matter.misc3"/>
    public required string Misc3 { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Matter.open_date"/>
    public required System.DateTime? DateOpened { get; init; }

    /// <inheritdoc cref="ColumnDefinitions.Matter.close_date"/>
    public required System.DateTime? DateClosed { get; init; }

    /// <inheritdoc cref="IHasMatterDto{TCustomFieldValues}.Custom_Field_Values"/>
    public required ImmutableDictionary<
        string, // key
        object> Custom_Field_Values
    { get; init; }

    /// <inheritdoc/>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        // Only the base display is shown for a matter; none of the matter-specific fields are
        // added to it.
        return base.GetDebuggerDisplayBuilder(
            Builder: Builder);
    }

    /// <summary>
    /// Parses a database row into a legacy Matter record.
    /// </summary>
    /// <param name="Context">Reader context used for parsing column values.</param>
    /// <returns>
    /// A populated <see cref="Matter"/> instance.
    /// </returns>
    private static Matter Parser(DataReaderParserContext Context)
    {
        // A new dictionary is made for each row, so records never share custom-field state; it is
        // frozen into an immutable copy when the record is built.
        Dictionary<string, object> CustomFieldValues = [];

        // The loop index serves as both the position in ColumnPositions and the reader ordinal, so
        // entry i of ColumnPositions must name reader column i for values to land under the right
        // key.
        for (int ColumnIndex = 0; ColumnIndex < Context.ColumnPositions.Length; ColumnIndex++)
        {
            // The custom-column test and the dictionary key both use the name exactly as the
            // reader reports it.
            string ColumnName = Context.ColumnPositions[ColumnIndex];

            // Only columns that IsCustom accepts are gathered here; all other columns are read
            // only by the typed assignments below.
            if (ColumnDefinitions.IsCustom(Column_Name: ColumnName))
            {
                // GetValue returns the raw provider value with no conversion, so a SQL NULL is
                // stored as DBNull.Value rather than as a C# null.
                object? ColumnValue = Context.DataReader.GetValue(i: ColumnIndex);

                // Assigning through the indexer lets a repeated column name overwrite the earlier
                // value, where Add would throw, so the last column with that name wins.
                CustomFieldValues[ColumnName] = ColumnValue;
            }
        }

        // Id comes from the LEGALMATTERPK column parsed as long, which matches the record's
        // LegacyRecord<long> key type. The boolean passed to TryParseString varies from column to
        // column, so keep each one as it is when adding columns.
        return new()
        {
            Id = Context.TryParseLong(Columns.LEGALMATTERPK),

            ClientCode = Context.ClientCode(Columns.clientnumber),
            MatterCode = Context.MatterCode(Columns.mattercode),

            Subject = Context.TryParseString(Columns.subject, true),
            Description = Context.TryParseString(Columns.description, true),
            PracticeAreaId = Context.TryParseString(Columns.practice_areas_pk1, false),

            BillingAttorneyId = Context.TryParseString(Columns.attorneybillingpk, false),
            InitAttorneyId = Context.TryParseString(Columns.attomeymattercodepk, false),
            ResponsibleAttorneyId = Context.TryParseString(Columns.attorney_responsible_pk1, false),
            AlternateAttorneyId = Context.TryParseString(Columns.attorney_alternate_pk1, false),

            RateClassId = Context.TryParseString(Columns.rateclassid, false),
            OfficeId = Context.TryParseString(Columns.location_pk1, true),

            Custom_LedesCode = Context.TryParseString(Columns.custom1, true),
            Misc1 = Context.TryParseString(Columns.misc1, true),
            Misc2 = Context.TryParseString(Columns.misc2, true),
            Misc3 = Context.TryParseString(Columns.misc3, true),

            DateOpened = Context.TryParseDateTime(Columns.open_date).OldIsNull(default),
            DateClosed = Context.TryParseDateTime(Columns.close_date).OldIsNull(default),

            Custom_Field_Values = CustomFieldValues.ToImmutableDictionary()
        };
    }

    /// <summary>
    /// Asynchronously lists all <see cref="Matter"/> records.
    /// </summary>
    /// <param name="ConnectionString">Database connection string.</param>
    /// <param name="ConnectionType">Type of database connection (e.g., SQL Server).</param>
    /// <param name="Token">Cancellation token (optional).</param>
    /// <returns>
    /// An asynchronous enumerable of <see cref="Matter"/> records.
    /// </returns>
    public static IAsyncEnumerable<Matter> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Every call reuses the same query text from the column definitions, so the selected
        // columns must include each one that Parser reads.
        string SqlStatement = Columns._listAsync_sql;

        // Parser is passed as a delegate, and LegacyParser applies it to each row it reads; the
        // connection settings and cancellation token are passed on unchanged.
        return Storage.Legacy.LegacyParser.ListAsync<Matter>(
            ConnectionString: ConnectionString,
            ConnectionType: ConnectionType,
            Parser: Parser,
            Query: SqlStatement,
            Token: Token);
    }
}
