/*
 * Streams non-retired rows of the legacy CUSTOM_TEXT_LABELS table as CustomTextLabel records, each
 * holding a firm id and the 29 columns Label1 to Label29 gathered into one immutable dictionary.
 * ListAsync passes its query and the private Parser to LegacyParser.ListAsync. Parser reads the
 * numbered columns in a loop, so the loop bound and the SELECT list must stay in step.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.NorveVex.Legacy;

internal record CustomTextLabel : LegacyRecord<long>
{
    required public long FirmId { get; init; }
    /// <summary>
    /// Keys are the label numbers 1 to 29, so Labels[5] holds the Label5 value.
    /// </summary>
    required public ImmutableDictionary<long, string> Labels { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder (System.DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder);

    private static CustomTextLabel Parser(System.Data.DataReaderParserContext Context)
    {
        Dictionary<long, string> labels = [];

        // The upper bound is exclusive, so index runs from 1 to 29 and gives 29 entries, matching
        // the query's Label1 to Label29; the two change together.
        for (int index = 1; index < 30; index++)
            labels[index] = Context.TryParseString($"{a.ay.afu()}{index}", TrimString: true);

        return new CustomTextLabel()
        {
            Id = Context.TryParseLong(a.ay.afv()),
            FirmId = Context.TryParseLong(a.ay.afw()),
            Labels = labels.ToImmutableDictionary(),
        };
    }

    public static System.Collections.Generic.IAsyncEnumerable<CustomTextLabel> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Rows are ordered by firm, then by label-set id.
        const string sql =
            """
            SELECT
                a.CustomTextLabelID AS Id,
                a.FirmID_FK AS FirmID,
                a.Label1,
                a.Label2,
                a.Label3,
                a.Label4,
                a.Label5,
                a.Label6,
                a.Label7,
                a.Label8,
                a.Label9,
                a.Label10,
                a.Label11,
                a.Label12,
                a.Label13,
                a.Label14,
                a.Label15,
                a.Label16,
                a.Label17,
                a.Label18,
                a.Label19,
                a.Label20,
                a.Label21,
                a.Label22,
                a.Label23,
                a.Label24,
                a.Label25,
                a.Label26,
                a.Label27,
                a.Label28,
                a.Label29
            FROM
                [dbo].[CUSTOM_TEXT_LABELS] AS a
            WITH (NOLOCK)
            WHERE
                (a.Retired = 0)
            ORDER BY
                a.FirmID_FK,
                a.CustomTextLabelID
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
