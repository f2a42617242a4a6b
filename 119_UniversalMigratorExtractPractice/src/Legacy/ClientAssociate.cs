/*
 * Models a link between a client and an entity, optionally typed by an association type, as read
 * from the legacy database. ListAsync gives LegacyParser the connection details, a SQL text and
 * Parser. Parser fills each record's three ids, two texts and the inherited audit fields from a
 * DataReaderParserContext. AssociationTypeId is the only nullable id, and its parsed value passes
 * through DefaultIsNull(0) before it is stored. The printing, hashing and equality members all
 * walk the same five own properties, the nullable one included.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal record ClientAssociate : AuditRecord<long>
{
    public required long ClientId { get; init; }
    public required long EntityId { get; init; }
    public required long? AssociationTypeId { get; init; }
    public required string AssociationName { get; init; }
    public required string Description { get; init; }


    /// <summary>
    /// Returns the base display unchanged; no own property is added here.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    private static ClientAssociate Parser(DataReaderParserContext Context)
    {
        return new ClientAssociate()
        {
            Id = Context.TryParseLong(a.ce.ain()),
            ClientId = Context.TryParseLong(a.ce.aio()),
            EntityId = Context.TryParseLong(a.ce.ahh()),
            AssociationTypeId = Context.TryParseLong(a.ce.ahw()).DefaultIsNull(0),
            AssociationName = Context.TryParseString(a.ce.aip(), true),
            Description = Context.TryParseString(a.ce.aia(), true),
            UniqueId = Context.UniqueId(a.ce.agn()),
            Created_At = Context.CreatedOn(a.ce.ago()),
            Updated_At = Context.LastUpdatedOn(a.ce.agp()),
            Created_By_UserName = Context.CreatedBy(a.ce.agq()),
            Updated_By_UserName = Context.LastUpdatedBy(a.ce.agr()),
        };
    }

    public static IAsyncEnumerable<ClientAssociate> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var SQL = a.ce.aiq();

        return LegacyParser.ListAsync<ClientAssociate>(
            ConnectionString,
            ConnectionType,
            Parser,
            SQL,
            Token);

    }

    public override string ToString()
    {
        var Builder = new System.Text.StringBuilder();
        Builder.Append(a.ce.air());
        Builder.Append(a.ce.aej());
        // PrintMembers always returns true, so the trailing space is always appended.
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

        builder.Append(a.ce.ais());
        builder.Append(ClientId);
        builder.Append(a.ce.ait());
        builder.Append(EntityId);
        builder.Append(a.ce.aiu());
        // When AssociationTypeId is null, Append writes nothing, so the field shows up empty after
        // its label.
        builder.Append(AssociationTypeId);
        builder.Append(a.ce.aiv());
        builder.Append(AssociationName);
        builder.Append(a.ce.ahb());
        builder.Append(Description);
        return true;
    }

    /// <summary>
    /// EqualityComparer&lt;long?&gt; lets a null AssociationTypeId be hashed without throwing; the
    /// fields are the same ones Equals checks.
    /// </summary>
    public override int GetHashCode() => ((((base.GetHashCode() * -1521134295 + EqualityComparer<long>.Default.GetHashCode(ClientId)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(EntityId)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(AssociationTypeId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(AssociationName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description);
    public virtual bool Equals(ClientAssociate? other)
    {
        // == on two long? values is true when both are null, so two associates without a type
        // still compare equal on that field.
        return base.Equals(other) && ClientId == other.ClientId && EntityId == other.EntityId && AssociationTypeId == other.AssociationTypeId && AssociationName == other.AssociationName && Description == other.Description;
    }
}
