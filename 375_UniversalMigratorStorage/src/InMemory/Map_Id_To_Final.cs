/*
 * Loads every frame of one packet type from the migration database during async initialization. It
 * exposes six immutable lookups between each frame's string Id, its long Row and its Final packet.
 * The table is read once through a no-tracking projection into MiniFrame rows, and the
 * dictionaries are then built from that in-memory list. The dictionaries start empty, so anything
 * that reads them before initialization finds no entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Framework.Storage;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Data;

namespace UniversalMigrator.Storage.InMemory;

public class Map_Id_To_Final<TPacket> : AsyncInitializer
where TPacket : Packet
, new ()
{
    public required Func<MigrationDbContext> DbContextFactory { protected get; init; }

    public ImmutableDictionary<string, TPacket> Id_To_Value { get; private set; }
        = [];

    public ImmutableDictionary<long, TPacket> Row_To_Value { get; private set; }
        = [];

    public ImmutableDictionary<string, long> Id_To_Row { get; private set; }
        = [];

    public ImmutableDictionary<long, string> Row_To_Id { get; private set; }
        = [];

    public ImmutableDictionary<TPacket, string> Value_To_Id { get; private set; }
        = [];

    public ImmutableDictionary<TPacket, long> Value_To_Row { get; private set; }
        = [];

    protected override async Task InitializeAsync()
    {
        await base.InitializeAsync();

        List<MiniFrame<TPacket>> rawValues
            = [];

        {
            // The context lives only inside this block, so it is disposed before the in-memory
            // dictionaries are built.
            using var dbContext = DbContextFactory();
            var query =
                from x in dbContext.Set<Frame<TPacket>>().AsNoTracking()
                select new MiniFrame<TPacket>
                {
                    Row = x.Row,
                    Id = x.Id,
                    Final = x.Final
                };

            foreach (var rawValue in query)
            {
                rawValues.Add(rawValue);
            }
        }

        // ToImmutableDictionary throws on a duplicate key. Initialization therefore fails unless
        // every Id, every Row and every Final value is unique across the loaded frames.
        this.Id_To_Value
            = rawValues.ToImmutableDictionary(x => x.Id, x => x.Final!);

        this.Row_To_Value
            = rawValues.ToImmutableDictionary(x => x.Row, x => x.Final!);

        this.Id_To_Row
            = rawValues.ToImmutableDictionary(x => x.Id, x => x.Row);

        this.Row_To_Id
            = rawValues.ToImmutableDictionary(x => x.Row, x => x.Id);

        this.Value_To_Id
            = rawValues.ToImmutableDictionary(x => x.Final!, x => x.Id);

        this.Value_To_Row
            = rawValues.ToImmutableDictionary(x => x.Final!, x => x.Row);
    }
}
