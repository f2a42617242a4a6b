/*
 * Loads [Tabs3].[Billing_Codes] as ActivityTemplate records, each keyed by CodeID and carrying a
 * numeric Code, a reference code, a subject and a Kind. Parser turns the BC_Type text into a Kind
 * through ActivityTemplateKinds.Parse, and ListAsync streams the rows through
 * LegacyParser.ListAsync. The debugger and ToString overrides only format values that are already
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Legacy;

/// <summary>
/// Tabs3.Billing_Codes
/// </summary>
/// <remarks>
/// <see cref="Record"/> is already immutable, because of init-only setter and ctor
/// </remarks>
internal record ActivityTemplate : LegacyRecord<long>
{
    public required ActivityTemplateKind Kind { get; init; }
    public required long Code { get; init; }
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }

    #region Debugger

    /// <summary>
    /// Adds Kind to the type part and Subject to the data part of the base record display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Kind)
            .Data.Add(Subject);
    }

    #endregion

    #region Equality

    protected override Type EqualityContract => typeof(ActivityTemplate);

    #endregion

    #region Parser

    /// <summary>
    /// BC_Type decides Kind: "time" or "EXPENSE" in any letter case map to those kinds, an empty
    /// string maps to Other, and null or any other text maps to Unknown.
    /// </summary>
    private static ActivityTemplate Parser(DataReaderParserContext Context)
    {
        return new ActivityTemplate()
        {
            Id = Context.TryParseLong("CodeID"),
            Code = Context.TryParseLong("BC_Code"),
            ReferenceCode = Context.ParseString("BC_UPC", /*nullable: */ true),
            Subject = Context.TryParseString("BC_Subject", /*nullable: */ true),
            Kind = ActivityTemplateKinds.Parse(Context.TryParseString("BC_Type", /*nullable: */ true)),
        };
    }

    /// <summary>
    /// The column names here are the ones Parser reads, so both must change together.
    /// </summary>
    public static IAsyncEnumerable<ActivityTemplate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var sql = /* language=sql */
            """
            SELECT
                [CodeID],
                [BC_Code],
                [BC_UPC],
                [BC_Subject],
                [BC_Type]
                FROM [Tabs3].[Billing_Codes]
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    #endregion

    #region Stringify

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(ActivityTemplate)).Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Prints Kind, Code, ReferenceCode and Subject after the base members, adding a comma only
    /// when the base wrote something. It always returns true, so ToString adds a space before the
    /// closing brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(Kind)).Append(" = ").Append(Kind);
        builder.Append(", ").Append(nameof(Code)).Append(" = ").Append(Code);
        builder.Append(", ").Append(nameof(ReferenceCode)).Append(" = ").Append(ReferenceCode);
        builder.Append(", ").Append(nameof(Subject)).Append(" = ").Append(Subject);

        return true;
    }

    #endregion
}
