namespace UniversalMigrator.Inject.RocketMatter.Agents;

using System;
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.RocketMatter.Direct;
using UniversalMigrator.Storage;

/// <summary>
/// Client index keyed by RocketMatter client id, with extra indexes from contact id to the client
/// or its id.
/// </summary>
internal class ClientRmLookup
    : RmLookup<int, ClientStorage>
{
    /// <summary>
    /// The contact indexes read IdToObject, so the base constructor must have filled it before this
    /// body runs.
    /// </summary>
    public ClientRmLookup(Func<MigrationDbContext> MigrationContext, Func<RmContext> OriginalRmContext)
        : base( MigrationContext, OriginalRmContext )
    {
        // ToImmutableDictionary throws on a duplicate key, so two clients sharing one ContactId
        // stop construction.
        ByContactIdToObject = IdToObject.Values.ToImmutableDictionary(
            x => x.ContactId
        );

        // Holds the same keys as ByContactIdToObject, but maps each contact id to the client id
        // alone.
        ByContactIdToId = IdToObject.Values.ToImmutableDictionary(
            x => x.ContactId,
            x => x.Id
        );
    }

    public ImmutableDictionary<int, ClientStorage> ByContactIdToObject { get; }

    public ImmutableDictionary<int, int> ByContactIdToId { get; }

    /// <summary>
    /// Build an index by legacy source IDs for faster cross-reference lookups - by mapping
    /// source packet primary key to source object for EF-tracked objects
    /// </summary>
    protected override ImmutableDictionary< int, ClientStorage > CreateIdToObject( MigrationDbContext MigrationContext, RmContext OriginalRmContext )
        =>
        OriginalRmContext.Clients
            .ToImmutableDictionary(
                x => x.Id
            );
    /// <summary>
    /// Build an index by legacy source IDs for faster cross-reference lookups - by mapping
    /// source packet id to RocketMatter Id
    /// </summary>
    protected override ImmutableDictionary< string, int > CreateSourceIdToId( MigrationDbContext MigrationContext, RmContext OriginalRmContext )
        =>
        ImmutableDictionary< string, int >.Empty
    ;
    /// <summary>
    /// Build an index by legacy source IDs for faster cross-reference lookups - by mapping
    /// source packet id to EF-tracked object IDs
    /// </summary>
    protected override ImmutableDictionary< string, ClientStorage > CreateSourceIdToObject( MigrationDbContext MigrationContext, RmContext OriginalRmContext )
        =>
        ImmutableDictionary< string, ClientStorage >.Empty
    ;
}
