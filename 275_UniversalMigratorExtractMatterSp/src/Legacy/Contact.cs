/*
 * Streams every row of CONTACTS as a Contact record keyed by CON_ID. ListAsync passes its query
 * and the private Parser to LegacyParser.ListAsync, which maps each row through Parser. The query
 * has no filter or ordering, so rows arrive in whatever order the database returns them. Audit
 * columns are aliased in the query so that Parser can read them through the Context's Created,
 * Updated, CreatedBy and UpdatedBy helpers.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record class Contact : LegacyRecord<long>, ICreated_At, ICreated_By, IUpdated_At, IUpdated_By
{
    public required bool IsClient { get; init; }
    public required string ContactTypeId { get; init; }
    public required string FullName { get; init; }
    /// <summary>
    /// Nullable like UserId, but only this value passes through DefaultIsNull(0) in Parser before
    /// it is stored.
    /// </summary>
    public required long? DefaultAddressId { get; init; }
    public required string SpecialNote { get; init; }
    public required bool IsApproved { get; init; }
    public required string Website { get; init; }
    public required string MarketingSourceId { get; init; }
    public required string IdentificationMethod1Id { get; init; }
    public required string IdentificationMethod2Id { get; init; }
    public required string ShortName { get; init; }
    public required long? UserId { get; init; }
    public required System.DateTime? Created_At { get; init; }
    public required System.DateTime? Updated_At { get; init; }
    public required long? Created_By { get; init; }
    public required long? Updated_By { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);
    }

    /// <summary>
    /// Maps one reader row to a Contact; every string column is read with TryParseString and true
    /// as its second argument.
    /// </summary>
    private static Contact Parser(DataReaderParserContext Context)
    {
        // Audit fields are read by the lower-case aliases given in ListAsync's query, not by the
        // CON_ column names, so those aliases and these keys must stay identical.
        return new()
        {
            Id = Context.TryParseLong("CON_ID"),
            IsClient = Context.TryParseBool("CON_ISCLIENT"),
            ContactTypeId = Context.TryParseString("CON_CT", true),
            FullName = Context.TryParseString("CON_FULLNAME", true),
            DefaultAddressId = Context.TryParseLong("CON_DEFAULTADDRESS").DefaultIsNull(0),
            SpecialNote = Context.TryParseString("CON_SPECIALNOTE", true),
            IsApproved = Context.TryParseBool("CON_APPROVED"),
            Website = Context.TryParseString("CON_WEBSITE", true),
            MarketingSourceId = Context.TryParseString("CON_MARKETINGSOURCE", true),
            IdentificationMethod1Id = Context.TryParseString("CON_IDENTIFICATIONMETHOD1", true),
            IdentificationMethod2Id = Context.TryParseString("CON_IDENTIFICATIONMETHOD2", true),
            ShortName = Context.TryParseString("CON_SHORTNAME", true),
            UserId = Context.TryParseLong("CON_USER"),
            Created_At = Context.Created("created_at"),
            Updated_At = Context.Updated("updated_at"),
            Created_By = Context.CreatedBy("created_by"),
            Updated_By = Context.UpdatedBy("updated_by"),
        };
    }

    /// <summary>
    /// Lists contacts.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // NOLOCK is a SQL Server table hint that reads without taking shared locks, so rows from
        // transactions not yet committed can be returned.
        var Query = $@"
select 
    CON_ID,
    CON_ISCLIENT,
    CON_CT,
    CON_FULLNAME,
    CON_DEFAULTADDRESS,
    CON_SPECIALNOTE,
    CON_APPROVED,
    CON_WEBSITE,
    CON_MARKETINGSOURCE,
    CON_IDENTIFICATIONMETHOD1,
    CON_IDENTIFICATIONMETHOD2,
    CON_SHORTNAME,
    CON_USER,
    CON_CREATED created_at, 
    CON_UPDATED updated_at,
    CON_CREATEDBY created_by,
    CON_UPDATEDBY updated_by
from
    CONTACTS(NOLOCK)";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
