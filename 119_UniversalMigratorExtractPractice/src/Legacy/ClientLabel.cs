/*
 * Holds one assignment of a label to a client, read from the legacy database, with two ids of its
 * own beside the inherited audit fields. ListAsync passes LegacyParser the connection details, a
 * SQL text and Parser, which builds each record from a DataReaderParserContext. Printing, hashing
 * and equality all extend the base record's members with ClientId and LabelId.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal record ClientLabel : AuditRecord<long>
{
    public required long ClientId { get; init; }
    public required long LabelId { get; init; }


    /// <summary>
    /// Adds nothing to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    private static ClientLabel Parser(DataReaderParserContext Context)
    {
        // ClientId is read with the same column key as in ClientAssociate and ClientPropertyValue.
        return new ClientLabel()
        {
            Id = Context.TryParseLong(a.ce.aiw()),
            ClientId = Context.TryParseLong(a.ce.aio()),
            LabelId = Context.TryParseLong(a.ce.aix()),
            UniqueId = Context.UniqueId(a.ce.agn()),
            Created_At = Context.CreatedOn(a.ce.ago()),
            Updated_At = Context.LastUpdatedOn(a.ce.agp()),
            Created_By_UserName = Context.CreatedBy(a.ce.agq()),
            Updated_By_UserName = Context.LastUpdatedBy(a.ce.agr()),
        };
    }

    public static IAsyncEnumerable<ClientLabel> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var SQL = a.ce.aiy();

        return LegacyParser.ListAsync<ClientLabel>(
            ConnectionString,
            ConnectionType,
            Parser,
            SQL,
            Token);

    }

    public override string ToString()
    {
        var Builder = new System.Text.StringBuilder();
        Builder.Append(a.ce.aiz());
        Builder.Append(a.ce.aej());
        // A space is always added, because PrintMembers returns true on every path.
        if (this.PrintMembers(Builder))
        {
            Builder.Append(' ');
        }

        Builder.Append('}');
        return Builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            // The separator appears only when the base printed members, keeping it from leading
            // the output.
            builder.Append(a.ce.aek());
        }

        builder.Append(a.ce.ais());
        builder.Append(ClientId);
        builder.Append(a.ce.aja());
        builder.Append(LabelId);
        return true;
    }

    /// <summary>
    /// Two multiply-and-add steps fold ClientId and then LabelId into the base hash, so swapping
    /// them would change every hash.
    /// </summary>
    public override int GetHashCode() => (base.GetHashCode() * -1521134295 + EqualityComparer<long>.Default.GetHashCode(ClientId)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(LabelId);
    public virtual bool Equals(ClientLabel? other)
    {
        // Two labels are equal only if base.Equals holds and both ids match.
        return base.Equals(other) && ClientId == other.ClientId && LabelId == other.LabelId;
    }
}
