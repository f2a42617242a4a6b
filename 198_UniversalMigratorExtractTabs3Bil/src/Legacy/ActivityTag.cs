/*
 * Loads the codes in [Tabs3].[Billing_Codes_TCodes] as ActivityTag records, keyed by CodeID
 * through the long Id of LegacyRecord. ListAsync streams rows through Parser by way of
 * LegacyParser.ListAsync. The debugger display and ToString overrides only format values that are
 * already loaded.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Legacy;

/// <summary>
/// Tabs3.Billing_Codes_TCodes
/// </summary>
/// <remarks>
/// <see cref="Record"/> is already immutable, because of init-only setter and ctor
/// </remarks>
internal record ActivityTag : LegacyRecord<long>
{
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }
    public required long TCodeTranslation { get; init; }

    #region Debugger

    /// <summary>
    /// Adds Subject to the data part and ReferenceCode to the postfix of whatever the base record
    /// display already holds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject)
            .Postfix.Add(ReferenceCode);
    }

    #endregion

    #region Equality

    protected override Type EqualityContract => typeof(ActivityTag);

    #endregion

    #region Parser

    private static ActivityTag Parser(DataReaderParserContext Context)
    {
        return new ActivityTag()
        {
            Id = Context.TryParseLong("CodeID"),
            ReferenceCode = Context.ParseString("BC_Code", /*nullable: */ true),
            Subject = Context.TryParseString("BC_Desc", /*nullable: */ true),
            TCodeTranslation = Context.TryParseLong("BC_TCode"),
        };
    }

    /// <summary>
    /// Parser reads these four columns by the names used here, so the SELECT and Parser must change
    /// together.
    /// </summary>
    public static IAsyncEnumerable<ActivityTag> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var sql = /* language=sql */
            """
            SELECT
                [CodeID],
                [BC_Code],
                [BC_Desc],
                [BC_TCode]
                FROM [Tabs3].[Billing_Codes_TCodes]
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    #endregion

    #region Stringify

    /// <summary>
    /// Produces record-style text such as ActivityTag { &lt;base members&gt;, ReferenceCode = FEE,
    /// Subject = Filing, TCodeTranslation = 3 }. The space before the closing brace always appears,
    /// because PrintMembers here always returns true.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(ActivityTag)).Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// The comma follows the base members only when the base PrintMembers reports that it wrote
    /// something. This override always writes its three members and returns true.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(ReferenceCode)).Append(" = ").Append(ReferenceCode);
        builder.Append(", ").Append(nameof(Subject)).Append(" = ").Append(Subject);
        builder.Append(", ").Append(nameof(TCodeTranslation)).Append(" = ").Append(TCodeTranslation);
        return true;
    }

    #endregion
}
