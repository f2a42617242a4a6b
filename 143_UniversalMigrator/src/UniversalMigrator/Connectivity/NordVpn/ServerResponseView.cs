/*
 * Turns a deserialized server-list response into maps keyed by id. The top-level Create first
 * builds the technology, group, service, country and city maps. It then builds locations that
 * point at those countries and cities, and finally servers that point at all the earlier maps. The
 * order matters because each stage looks up views built by an earlier one, so related records hold
 * the same view instances. A null response yields a view whose seven maps are all empty.
 */
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Connectivity.NordVpn;


/// <summary>
/// Each map is keyed by the Id of the view it holds, so an id found on one view can be followed
/// into another map.
/// </summary>
public record ServerResponseView : DisplayRecord
{
    public required FrozenDictionary<long, TechnologyView> Technologies { get; init; }

    public required FrozenDictionary<long, GroupView> Groups { get; init; }

    public required FrozenDictionary<long, ServiceView> Services { get; init; }

    public required FrozenDictionary<long, CountryView> Countries { get; init; }

    public required FrozenDictionary<long, CityView> Cities { get; init; }

    public required FrozenDictionary<long, LocationView> Locations { get; init; }

    public required FrozenDictionary<long, ServerView> Servers { get; init; }
};


internal static class ServerResponseViewCreator
{
    /// <summary>
    /// Input may be null; the null-conditional access then hands a null list to EmptyIfNull before
    /// each mapping.
    /// </summary>
    public static ServerResponseView Create(
        ServerResponseJson? Input)
    {
        // No DistinctBy runs for technologies, groups or services, so their ids must be unique,
        // since ToFrozenDictionary throws on a repeated key.
        FrozenDictionary<long, TechnologyView> Technologies = (Input
            ?.Technologies)
            .EmptyIfNull()
            .Select(selector: Create)
            .ToFrozenDictionary(keySelector: x => x.Id);

        FrozenDictionary<long, GroupView> Groups = (Input
            ?.Groups)
            .EmptyIfNull()
            .Select(selector: Create)
            .ToFrozenDictionary(keySelector: x => x.Id);

        FrozenDictionary<long, ServiceView> Services = (Input
            ?.Services)
            .EmptyIfNull()
            .Select(selector: Create)
            .ToFrozenDictionary(keySelector: x => x.Id);

        // Countries come from the locations, not from a top-level list; DistinctBy keeps the first
        // country seen for each id, so two locations sharing a country give one entry.
        FrozenDictionary<long, CountryView> Countries = (Input
            ?.Locations)
            .EmptyIfNull()
            .Select(selector: x => x.Country)
            .WhereIsNotNull()
            .Select(selector: Create)
            .DistinctBy(keySelector: x => x.Id)
            .ToFrozenDictionary(keySelector: x => x.Id);

        // Cities sit inside each location's country; locations without a country or city are
        // skipped, and the first city seen per id wins.
        FrozenDictionary<long, CityView> Cities = (Input
            ?.Locations)
            .EmptyIfNull()
            .Select(selector: x => x.Country?.City)
            .WhereIsNotNull()
            .Select(selector: Create)
            .DistinctBy(keySelector: x => x.Id)
            .ToFrozenDictionary(keySelector: x => x.Id);

        // This must run after Countries and Cities, which it receives as lookup tables; for
        // duplicate location ids the first one is kept.
        FrozenDictionary<long, LocationView> Locations = (Input
            ?.Locations)
            .EmptyIfNull()
            .Select(selector: x => x)
            .WhereIsNotNull()
            .Select(selector: x => Create(Input: x, Countries: Countries, Cities: Cities))
            .DistinctBy(keySelector: x => x.Id)
            .ToFrozenDictionary(keySelector: x => x.Id);

        // Servers are built last, and each one resolves its id lists against the four maps built
        // above.
        FrozenDictionary<long, ServerView> Servers = (Input
            ?.Servers)
            .EmptyIfNull()
            .Select(selector: x => Create(
                Input: x,
                Technologies: Technologies,
                Groups: Groups,
                Services: Services,
                Locations: Locations))
            .DistinctBy(keySelector: x => x.Id)
            .ToFrozenDictionary(keySelector: x => x.Id);

        return new ServerResponseView
        {
            Technologies = Technologies,
            Groups = Groups,
            Services = Services,
            Countries = Countries,
            Cities = Cities,
            Locations = Locations,
            Servers = Servers,
        };
    }


    /// <summary>
    /// Builds one server by replacing its raw id lists with the matching views from the passed
    /// maps; ids whose lookup gives null are removed by WhereIsNotNull instead of failing.
    /// </summary>
    public static ServerView Create(
        ServerJson Input,
        IDictionary<Int64, TechnologyView> Technologies,
        IDictionary<Int64, GroupView> Groups,
        IDictionary<Int64, ServiceView> Services,
        IDictionary<Int64, LocationView> Locations)
    {
        // Example: Location_Ids [5, 5, 9], with only 5 present in Locations, gives a single entry
        // for 5, because 9 finds nothing and DistinctBy collapses the repeat.
        FrozenDictionary<long, LocationView> Locations_ = Input
            .Location_Ids
            .EmptyIfNull()
            .Select(selector: ( Int64 x ) => Locations.TryGetValue(key: x))
            .WhereIsNotNull()
            .DistinctBy(keySelector: x => x.Id)
            .ToFrozenDictionary(keySelector: x => x.Id);

        FrozenDictionary<long, ServiceView> Services_ = Input
            .Service_Ids
            .EmptyIfNull()
            .Select(selector: ( Int64 x ) => Services.TryGetValue(key: x))
            .WhereIsNotNull()
            .DistinctBy(keySelector: x => x.Id)
            .ToFrozenDictionary(keySelector: x => x.Id);

        FrozenDictionary<long, GroupView> Groups_ = Input
            .Group_Ids
            .EmptyIfNull()
            .Select(selector: ( Int64 x ) => Groups.TryGetValue(key: x))
            .WhereIsNotNull()
            .DistinctBy(keySelector: x => x.Id)
            .ToFrozenDictionary(keySelector: x => x.Id);

        // Technology entries carry a per-server Status and Metadata, so each is wrapped in a
        // ServerViewTechnology next to the shared TechnologyView; entries whose Id has no catalog
        // view are dropped by the Where.
        FrozenDictionary<long, ServerViewTechnology> Technologies_ = Input
            .Technologies
            .EmptyIfNull()
            .Select(selector: x => new { x = x, Technology = Technologies.TryGetValue(key: x.Id) })
            .Where(a => a.Technology is not null)
            .Select(selector: a => new ServerViewTechnology
            {
                Technology = a.Technology!,
                Status = a.x.Status,
                Metadata = a.x.Metadata,
            })
            .DistinctBy(keySelector: x => x.Technology.Id)
            .ToFrozenDictionary(keySelector: x => x.Technology.Id);

        // Flattens the specifications into identifier/value pairs grouped case-insensitively. For
        // example, a specification "version" with values "1.2" and null gives lookup["VERSION"] =
        // ["1.2"]. An identifier repeated across specifications has its values merged.
        ILookup<string, string> Specifications_ = Input
            .Specifications
            .EmptyIfNull()
            .Select(selector: x => new { x = x, x.Identifier })
            .SelectMany(selector: a => a.x
                .Values.
                EmptyIfNull()
                .Select(selector: x => x.Value)
                .WhereIsNotNull()
                .Select(selector: Value => KeyValuePair.Create(key: a.Identifier, value: Value)))
            .ToLookup(keySelector: ( KeyValuePair<String, String> x ) => x.Key,
                    elementSelector: ( KeyValuePair<String, String> x ) => x.Value,
                    comparer: StringComparer.InvariantCultureIgnoreCase);

        // Ips wraps the freshly built array as an ImmutableArray without copying it; nothing else
        // refers to that array.
        return new ServerView
        {
            Id = Input.Id,
            Name = Input.Name,
            Station = Input.Station,
            IpV6_Station = Input.IpV6_Station,
            Hostname = Input.Hostname,
            Status = Input.Status,
            Load = Input.Load,
            Created_At = Input.Created_At,
            Updated_At = Input.Updated_At,
            Locations = Locations_,
            Services = Services_,
            Groups = Groups_,
            Technologies = Technologies_,
            Specifications = Specifications_,
            Ips = ImmutableCollectionsMarshal.AsImmutableArray(array: Input.Ips.EmptyIfNull().ToArray())
        };
    }

    /// <summary>
    /// Country and city are found through the nested ids of the raw location; a null country gives
    /// both lookups a null key.
    /// </summary>
    public static LocationView Create(
        LocationJson Input,
        IDictionary<Int64, CountryView> Countries,
        IDictionary<Int64, CityView> Cities)
    {
        return new LocationView
        {
            Id = Input.Id,
            Country = Countries.TryGetValue(key: Input.Country?.Id),
            City = Cities.TryGetValue(key: Input.Country?.City?.Id),
            Created_At = Input.Created_At,
            Updated_At = Input.Updated_At
        };
    }


    /// <summary>
    /// Copies the fields one-to-one; the top-level Create calls this for each location's country
    /// before de-duplicating.
    /// </summary>
    public static CountryView Create(
        LocationJsonCountry Input)
    {
        return new CountryView
        {
            Id = Input.Id,
            Name = Input.Name,
            Code = Input.Code
        };
    }


    /// <summary>
    /// Copies the fields one-to-one, including coordinates; called for each location's nested city.
    /// </summary>
    public static CityView Create(
        LocationJsonCountryCity Input)
    {
        return new CityView
        {
            Id = Input.Id,
            Name = Input.Name,
            Dns_Name = Input.Dns_Name,
            Latitude = Input.Latitude,
            Longitude = Input.Longitude
        };
    }

    /// <summary>
    /// The view built here becomes the shared instance that each server's ServerViewTechnology
    /// points to.
    /// </summary>
    public static TechnologyView Create(
        TechnologyJson Input)
    {
        return new TechnologyView
        {
            Id = Input.Id,
            Name = Input.Name,
            Identifier = Input.Identifier,
            Created_At = Input.Created_At,
            Updated_At = Input.Updated_At
        };
    }

    /// <summary>
    /// The view built here is the instance that servers place in their Groups map.
    /// </summary>
    public static GroupView Create(
        GroupJson Input)
    {
        return new GroupView
        {
            Id = Input.Id,
            Title = Input.Title,
            Identifier = Input.Identifier,
            Created_At = Input.Created_At,
            Updated_At = Input.Updated_At
        };
    }

    /// <summary>
    /// The view built here is the instance that servers place in their Services map.
    /// </summary>
    public static ServiceView Create(
        ServiceJson Input)
    {
        return new ServiceView
        {
            Id = Input.Id,
            Name = Input.Name,
            Identifier = Input.Identifier,
            Created_At = Input.Created_At,
            Updated_At = Input.Updated_At
        };
    }
}
