/*
 * Reads links between pairs of contacts into immutable ContactLink records. Each record is keyed
 * by a tuple of link type, both contact ids and a link id. ListAsync passes Parser and a query to
 * LegacyParser.ListAsync. Parser decodes the numeric type through LinkTypes.Parse, and the text
 * formatting follows the same pattern as Contact.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ContactEase.Legacy;

/// <summary>
/// The composite key lets one contact pair hold several links, as long as their type or LinkId
/// differs.
/// </summary>
internal record ContactLink : LegacyRecord<(LinkType LinkType, double Contact1Id, double Contact2Id, long LinkId)>
{
    public required string GuidId { get; init; }
    public required LinkType LinkType { get; init; }
    public required double Contact1Id { get; init; }
    public required double Contact2Id { get; init; }
    public required DateTime? LinkDate { get; init; }
    public required long Flags { get; init; }
    public required string Value_1 { get; init; }
    public required string Value_2 { get; init; }
    public required string Value_3 { get; init; }
    public required long LinkId { get; init; }

    /// <summary>
    /// The four key parts are read into locals first, so each one is parsed once and reused for
    /// both Id and its own property. Both contact ids are parsed as long and widened to double.
    /// </summary>
    private static ContactLink Parser(DataReaderParserContext Context)
    {
        // Any code that LinkTypes does not recognise becomes LinkType.Unknown rather than
        // throwing.
        var Type = LinkTypes.Parse(Context.TryParseLong(a.w.lp()));
        var Contact1Id = Context.TryParseLong(a.w.lq());
        var Contact2Id = Context.TryParseLong(a.w.lr());
        var LinkId = Context.TryParseLong(a.w.ls());

        return new()
        {
            Id = (Type, Contact1Id, Contact2Id, LinkId),
            GuidId = Context.GuidId(a.w.jq()),
            LinkType = Type,
            Contact1Id = Contact1Id,
            Contact2Id = Contact2Id,
            LinkId = LinkId,
            Flags = Context.TryParseLong(a.w.lt()),
            LinkDate = Context.ContactEaseParseDateTime(a.w.lu()).OldIsNull(),
            Value_1 = Context.TryParseString(a.w.lv()),
            Value_2 = Context.TryParseString(a.w.lw()),
            Value_3 = Context.TryParseString(a.w.lx()),
        };
    }

    /// <summary>
    /// Builds the query and leaves reading and cancellation to LegacyParser.ListAsync.
    /// </summary>
    public static IAsyncEnumerable<ContactLink> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SelectSql = a.w.ly();

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectSql, Token);
    }

    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append(a.w.lz());
        builder.Append(a.w.iw());
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// This returns true, so ToString always adds the trailing space. A null LinkDate prints as an
    /// empty string.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(a.w.ix());

        builder.Append(a.w.lb());
        builder.Append(GuidId);
        builder.Append(a.w.ma());
        builder.Append(LinkType.ToString());
        builder.Append(a.w.mb());
        builder.Append(Contact1Id.ToString());
        builder.Append(a.w.mc());
        builder.Append(Contact2Id.ToString());
        builder.Append(a.w.md());
        builder.Append(LinkDate.ToString());
        builder.Append(a.w.me());
        builder.Append(Flags.ToString());
        builder.Append(a.w.mf());
        builder.Append(Value_1);
        builder.Append(a.w.mg());
        builder.Append(Value_2);
        builder.Append(a.w.mh());
        builder.Append(Value_3);
        builder.Append(a.w.mi());
        builder.Append(LinkId.ToString());
        return true;
    }

    /// <summary>
    /// Adds nothing beyond the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);
}
