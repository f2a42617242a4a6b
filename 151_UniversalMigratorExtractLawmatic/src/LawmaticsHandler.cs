/*
 * Builds and runs the Lawmatics source handler. The builder finds its connection by Guid, checks
 * for a non-blank optional key, loads the Lawmatics data map, and only then creates the handler. A
 * failed check returns a failed result with a log entry and does not throw. The handler then
 * reports the project's children as one object array of affiliation references.
 */
using UniversalMigrator;
using UniversalMigrator.Common.Enumerations;
using UniversalMigrator.Common.Interfaces;
using UniversalMigrator.Common.Lawmatics;
using UniversalMigrator.Common.Lawmatics.Entities;
using UniversalMigrator.Common.Lawmatics.Json;
using UniversalMigrator.Common.MetaData.Builders;
using UniversalMigrator.Common.MetaData.Schema;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Lawmatics;

public class LawmaticsHandlerBuilder : IHandlerBuilder<LawmaticsReference>
{
    public LawmaticsHandlerBuilder(Guid id)
    {
        this.Id = id;
    }

    public Guid Id { get; }

    public async ValueTask<IResult<IHandler<LawmaticsReference>>> CreateAsync(ImmutableDictionary<Guid, ConnectionInfo> connections, CancellationToken cancellationToken = default)
    {
        // When the Guid is missing, TryGetValue leaves connection null, so the null check below
        // also covers a missing entry.
        connections.TryGetValue(this.Id, out var connection);
        if (connection == null)
        {
            return Results<IHandler<LawmaticsReference>>.Failed(new LogEntry(LogLevel.Critical, "No Connection"));
        }

        // Rejects an absent key as well as a present key that is blank or only whitespace.
        if (connection.TryGet(BaseConnectionConfiguration.OptionalKey, out string? optionalKey) == false || string.IsNullOrWhiteSpace(optionalKey) == true)
        {
            return Results<IHandler<LawmaticsReference>>.Failed(new LogEntry(LogLevel.Critical, "Invalid Or Missing Key"));
        }

        var key = new Key(optionalKey);
        var client = new HttpClient();
        var configuration = new LawmaticsRequestFactory(client);
        
        var dataMapResult = await DataMapProvider.Default.GetForSourceAsync(SourceType.Lawmatics, cancellationToken);
        // The type pattern also rejects a successful result whose map is not typed for
        // LawmaticsReference. A null result fails with an empty log.
        if (dataMapResult == null || dataMapResult.Successful == false || dataMapResult.Value is not DataMap<LawmaticsReference> dataMap)
        {
            return Results<IHandler<LawmaticsReference>>.Failed(dataMapResult?.Log.ToArray() ?? Array.Empty<LogEntry>());
        }

        return Results<IHandler<LawmaticsReference>>.Success(new LawmaticsHandler(this.Id, configuration, dataMap, key));
    }
}

public class LawmaticsHandler(Guid id,
    ILawmaticsService service,
    DataMap<LawmaticsReference> dataMap,
    Key key) : Handler<LawmaticsReference>(dataMap)
{
    public override Guid Id { get; } = id;

    public override async ValueTask<IResult<IEnumerable<Node<LawmaticsReference>>>> GetChildrenAsync(ProjectReference projectReference, CancellationToken cancellationToken = default)
    {
        // One Affiliation list reference covers the four names User, Admin, Contact and
        // Corporation; the last two arguments are passed as null.
        var listReference = new ListReference(LawmaticsReferenceType.Affiliation, ["User", "Admin", "Contact", "Corporation"], null, null);
        var children = this.GetChildren(SchemaFieldType.ObjectArray, new SingleReferenceProperty(), listReference);

        return Results<IEnumerable<Node<LawmaticsReference>>>.Success(children);
    }
}
