/*
 * Holds one property value recorded for a client, extending PropertyValueBase with the owning
 * ClientId. Parser reads the property id, the general value, the typed string, date-time, boolean,
 * decimal and long values, and the audit fields through matching Context helpers. ListAsync passes
 * Parser together with a SQL text to LegacyParser. Only ClientId is added to printing, hashing and
 * equality here; every other property is handled by the base record's members, if at all.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal record ClientPropertyValue : PropertyValueBase
{
    public required long ClientId { get; init; }


    private static ClientPropertyValue Parser(DataReaderParserContext Context)
    {
        // Every typed value is read through its own Context helper and column key, and Parser does
        // not choose one over the others.
        return new ClientPropertyValue()
        {
            Id = Context.TryParseLong(a.ce.atp()),
            ClientId = Context.TryParseLong(a.ce.aio()),
            PropertyId = Context.PropertyId(a.ce.aqq()),
            Value = Context.PropertyValue(a.ce.adq()),
            StringValue = Context.StringValue(a.ce.atq()),
            DateTimeValue = Context.DateTimeValue(a.ce.atr()),
            BooleanValue = Context.BooleanValue(a.ce.ats()),
            DecimalValue = Context.DecimalValue(a.ce.att()),
            LongValue = Context.LongValue(a.ce.atu()),
            UniqueId = Context.UniqueId(a.ce.agn()),
            Created_At = Context.CreatedOn(a.ce.ago()),
            Updated_At = Context.LastUpdatedOn(a.ce.agp()),
            Created_By_UserName = Context.CreatedBy(a.ce.agq()),
            Updated_By_UserName = Context.LastUpdatedBy(a.ce.agr()),
        };
    }

    public static IAsyncEnumerable<ClientPropertyValue> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var SQL = a.ce.atv();

        return LegacyParser.ListAsync<ClientPropertyValue>(
            ConnectionString,
            ConnectionType,
            Parser,
            SQL,
            Token);

    }

    public override string ToString()
    {
        var Builder = new System.Text.StringBuilder();
        Builder.Append(a.ce.atw());
        Builder.Append(a.ce.aej());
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
            builder.Append(a.ce.aek());
        }

        // ClientId is preceded by the same a.ce.ais() text used in ClientAssociate and
        // ClientLabel.
        builder.Append(a.ce.ais());
        builder.Append(ClientId);
        return true;
    }

    /// <summary>
    /// One multiply-and-add step folds ClientId into the base hash, matching the single extra check
    /// in Equals.
    /// </summary>
    public override int GetHashCode() => base.GetHashCode() * -1521134295 + EqualityComparer<long>.Default.GetHashCode(ClientId);
    public virtual bool Equals(ClientPropertyValue? other)
    {
        return base.Equals(other) && ClientId == other.ClientId;
    }
}
