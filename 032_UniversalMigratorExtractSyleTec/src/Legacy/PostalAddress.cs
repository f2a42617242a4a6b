/*
 * Reads the rows of the mat_postaladdress table as an async stream of immutable PostalAddress
 * records. ListAsync builds a SELECT from the ColumnDefinitions names and passes it, with the
 * private Parser, to LegacyParser.ListAsync. Parser then maps each row onto the required
 * properties. The single stored address-line column is split into a list of lines. The debugger
 * display shows the type and those lines.
 */
using UniversalMigrator.Storage.Legacy;
#nullable enable
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

/// <summary>
/// Every property is required, so an instance can be created only with all of them set, as Parser
/// does.
/// </summary>
internal record PostalAddress: LegacyRecord<Int64>
{
    public required String Type
    {
        get;
        init;
    }

    public required String AttentionTo
    {
        get;
        init;
    }

    /// <summary>
    /// Filled from the one Line1 column, not from separate per-line columns.
    /// </summary>
    public required ImmutableArray<String> Lines
    {
        get;
        init;
    }

    public required String City
    {
        get;
        init;
    }

    public required String Region
    {
        get;
        init;
    }

    public required String PostalCode
    {
        get;
        init;
    }

    public required String Country
    {
        get;
        init;
    }

    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(this.Type)
            .Data.Add(this.Lines.Coalesce());
    }

    /// <summary>
    /// Region is read from the State column and PostalCode from the Zip column, so the property
    /// names differ from the source columns.
    /// </summary>
    private static PostalAddress Parser(DataReaderParserContext Context)
    {
        // The Line1 text is split by SplitLine with empty entries dropped. Nothing else holds the
        // new array, so wrapping it without copying leaves it unchanged afterwards.
        return new PostalAddress
        {
            Id = Context.Id(ColumnDefinitions.Id),
            Type = Context.Type(ColumnDefinitions.Type),
            AttentionTo = Context.TryParseString(ColumnDefinitions.AttentionTo, true),
            Lines = ImmutableCollectionsMarshal.AsImmutableArray(Context.TryParseString(ColumnDefinitions.Line1, true)
                .SplitLine(StringSplitOptions.RemoveEmptyEntries)
                .ToArray()),
            City = Context.TryParseString(ColumnDefinitions.City, true),
            Region = Context.TryParseString(ColumnDefinitions.State, true),
            PostalCode = Context.TryParseString(ColumnDefinitions.Zip, true),
            Country = Context.TryParseString(ColumnDefinitions.Country, true)
        };
    }

    public static new IAsyncEnumerable<PostalAddress> ListAsync(String ConnectionString,
        DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Selects exactly the columns Parser reads. The new modifier hides the base ListAsync so
        // callers get PostalAddress items.
        var Sql = $"""

                                          Select  {ColumnDefinitions.Id},
                                                  {ColumnDefinitions.Type},
                                                  {ColumnDefinitions.AttentionTo},
                                                  {ColumnDefinitions.Line1},
                                                  {ColumnDefinitions.City},
                                                  {ColumnDefinitions.State},
                                                  {ColumnDefinitions.Zip},
                                                  {ColumnDefinitions.Country}
                                          From mat_postaladdress
                   """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }

    public override String ToString()
    {
        var builder = new StringBuilder();
        builder.Append($"{nameof(PostalAddress)} ");
        builder.Append("{ ");
        // The space before the closing brace is added only when PrintMembers wrote something, so
        // an empty member list gives "PostalAddress { }".
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }
}
