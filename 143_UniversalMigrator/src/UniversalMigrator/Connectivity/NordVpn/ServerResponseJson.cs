/*
 * Records for a server-list reply, where the top-level record holds optional immutable arrays of
 * servers, groups, locations, technologies and services. Group and location records derive from
 * JsonBase rather than JsonRecord.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.NordVpn;

public record ServerResponseJson : JsonRecord
{
    /// <summary>
    /// A default ImmutableArray throws when enumerated, so these arrays are wrapped in a nullable.
    /// A missing member then shows up as null, and callers must check HasValue before use.
    /// </summary>
    public ImmutableArray<ServerJson>? Servers
    {
        get;
        init;
    }

    public ImmutableArray<GroupJson>? Groups
    {
        get;
        init;
    }

    public ImmutableArray<LocationJson>? Locations
    {
        get;
        init;
    }

    public ImmutableArray<TechnologyJson>? Technologies
    {
        get;
        init;
    }

    public ImmutableArray<ServiceJson>? Services
    {
        get;
        init;
    }
}

public record GroupJson : JsonBase
{
    public string Title
    {
        get;
        init;
    }

    public GroupJsonIdentifier Identifier
    {
        get;
        init;
    }

    public JsonRecord<long> Type
    {
        get;
        init;
    }

    /// <summary>
    /// The debugger view shows only Title, not Identifier or Type.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title);
}

public record LocationJson : JsonBase
{
    public double? Latitude
    {
        get;
        init;
    }

    public decimal? Longitude
    {
        get;
        init;
    }

    public LocationJsonCountry Country
    {
        get;
        init;
    }
}
