/*
 * Registers one parser per record kind and routes each JSON value to every parser that accepts its
 * type, either to build rows or to purge them.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Lawmatics;

public static class StorageParsers
{
    public static CampaignParser Campaign { get; } = new();

    public static CompanyParser Company { get; } = new();

    public static PersonParser Person { get; } = new();

    public static UserParser Users { get; } = new();

    public static ImmutableArray<StorageParser> All { get; } = [ Campaign, Company, Person, Users ];

    public static IEnumerable<StorageBase> Parse<TJson>(ImmutableArray<TJson>? Input)
    {
        // A null array yields no rows; otherwise rows from each element are concatenated in order.
        return Input.EmptyIfNull().SelectMany(x => Parse<TJson>(x));
    }

    public static void Purge<TJson>(StorageContext Context, ImmutableArray<string>? Ids)
    {
        // Runs the purge actions of each parser for this JSON type in registration order, passing
        // every action the same ids.
        foreach (var x in All.OfType<IStorageParser<TJson>>().SelectMany(x => x.Purge()))
        {
            x(Context, Ids);
        }
    }

    public static IEnumerable<StorageBase> Parse<TJson>(TJson Input)
    {
        return All.OfType<IStorageParser<TJson>>().SelectMany(x => x.Parse(Input));
    }
}
