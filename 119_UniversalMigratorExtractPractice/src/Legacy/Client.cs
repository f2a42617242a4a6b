/*
 * Represents a client row from the legacy database, tied to an entity by EntityId, with the
 * members that load, print and compare it. ListAsync passes LegacyParser the connection details, a
 * SQL text and the private Parser. Parser fills one Client from a DataReaderParserContext and uses
 * the dedicated Context.Notes and Context.IsDeleted helpers instead of generic parsing for those
 * two fields. PrintMembers, GetHashCode and Equals each build on the base record's versions with
 * the same four own properties.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal record Client : AuditRecord<long>
{
    public required long EntityId { get; init; }
    public required string Notes { get; init; }
    public required bool IsDeleted { get; init; }
    public required string ClientNumber { get; init; }


    /// <summary>
    /// Adds only EntityId to the base debugger display, leaving out the client number and notes.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(EntityId);
    }

    /// <summary>
    /// ClientNumber uses TryParseString with true, while the audit fields come from the same
    /// Context calls and column keys as in the other legacy records here.
    /// </summary>
    private static Client Parser(DataReaderParserContext Context)
    {
        return new Client()
        {
            Id = Context.TryParseLong(a.ce.aii()),
            EntityId = Context.TryParseLong(a.ce.aij()),
            Notes = Context.Notes(a.ce.agh()),
            ClientNumber = Context.TryParseString(a.ce.adf(), true),
            IsDeleted = Context.IsDeleted(a.ce.agi()),
            UniqueId = Context.UniqueId(a.ce.agn()),
            Created_At = Context.CreatedOn(a.ce.ago()),
            Updated_At = Context.LastUpdatedOn(a.ce.agp()),
            Created_By_UserName = Context.CreatedBy(a.ce.agq()),
            Updated_By_UserName = Context.LastUpdatedBy(a.ce.agr()),
        };
    }

    public static IAsyncEnumerable<Client> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var SQL = a.ce.aik();

        return LegacyParser.ListAsync<Client>(
            ConnectionString,
            ConnectionType,
            Parser,
            SQL,
            Token);

    }

    public override string ToString()
    {
        var Builder = new System.Text.StringBuilder();
        Builder.Append(a.ce.ade());
        Builder.Append(a.ce.aej());
        // PrintMembers below returns true on every path, so the space before '}' is always
        // written.
        if (this.PrintMembers(Builder))
        {
            Builder.Append(' ');
        }

        Builder.Append('}');
        return Builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The base's output is separated from EntityId only when the base reports that it printed
        // something.
        if (base.PrintMembers(builder))
        {
            builder.Append(a.ce.aek());
        }

        builder.Append(a.ce.ahp());
        builder.Append(EntityId);
        builder.Append(a.ce.ail());
        builder.Append(Notes);
        builder.Append(a.ce.aha());
        builder.Append(IsDeleted);
        builder.Append(a.ce.aim());
        builder.Append(ClientNumber);
        return true;
    }

    /// <summary>
    /// Folds EntityId, Notes, IsDeleted and ClientNumber into the base hash in that order; it must
    /// keep covering exactly the fields Equals compares.
    /// </summary>
    public override int GetHashCode() => (((base.GetHashCode() * -1521134295 + EqualityComparer<long>.Default.GetHashCode(EntityId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Notes)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsDeleted)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ClientNumber);
    public virtual bool Equals(Client? other)
    {
        // The && chain stops at the first false term, so base.Equals decides before any own
        // property is compared.
        return base.Equals(other) && EntityId == other.EntityId && Notes == other.Notes && IsDeleted == other.IsDeleted && ClientNumber == other.ClientNumber;
    }
}
