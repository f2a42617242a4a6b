/*
 * Bundles a named packet mapping: an ordered array of frame predicates, a function that computes
 * an object from a packet, and a settable slot for the resulting value.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
namespace UniversalMigrator.Inject.ZenleVik.Agents;
internal class AddressMapping<TPacket> where TPacket : Packet, new()
{
    public required string Name
    { get; set; }
    public required ImmutableArray<Func<Frame<TPacket>, bool>> Preferences
    { get; set; }
    public required Func<TPacket, object> Modifier
    { get; set; }

    public object? Value
    { get; set; }
}
