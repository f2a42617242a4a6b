/*
 * Declares immutable JSON-shaped records for booking limits, booking fields, event locations and
 * teams, plus endpoint classes that only supply a request URL. Each endpoint builds its URL from
 * ApiClient.Shard.Api through AbsoluteUri with a path from CalApiPaths, and its base endpoint type
 * decides whether the response is read as one item, a list or pages. The page endpoints receive an
 * Args dictionary and pass it on to AbsoluteUri, while the list and item endpoints pass none.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.Cal;

#nullable enable

namespace UniversalMigrator.Connectivity.Cal;

public record EventTypeJsonBookerActiveBookingsLimit : JsonRecord
{
    public long? MaximumActiveBookings { get; init; }

    public bool OfferReschedule { get; init; }
}
public record BookingFieldJson : JsonRecord
{
    public BookingFieldJsonType Type { get; init; }

    public bool IsDefault { get; init; }

    public string Slug { get; init; }

    public bool Required { get; init; }

    public string Label { get; init; }

    public string Placeholder { get; init; }

    public bool DisableOnPrefill { get; init; }

    public bool Hidden { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base record's display is built first, then Type goes in the type slot, Slug in the
        // data slot and Label in the postfix slot.
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Slug).Postfix.Add(Label);
    }
}
public record EventTypeJsonLocation : JsonRecord
{
    public EventTypeJsonLocationType Type { get; init; }

    public string Address { get; init; }

    public bool Public { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Address);
    }
}
public class ListMyTeamEndpoint : ListResponseEndpoint<long, TeamJson>
{
    protected override string GetUrl()
    {
        // The null-forgiving operators assume ApiClient, its Shard and that Shard's Api were set
        // before GetUrl is called; if any is null, a NullReferenceException is thrown at run time.
        return ApiClient!.Shard!.Api!.AbsoluteUri(CalApiPaths.Teams);
    }
}
public class ListOrgTeamEndpoint : PageResponseEndpoint<long, TeamJson>
{
    protected override string GetUrl(Dictionary<string, string> Args)
    {
        // Args is handed to AbsoluteUri unchanged, next to the teams path.
        return ApiClient!.Shard!.Api!.AbsoluteUri(CalApiPaths.Teams, Args);
    }
}
public record TeamJson : JsonBase<long>
{
    public string Name { get; init; }

    public bool IsOrganization { get; init; }

    public long? ParentId { get; init; }

    public string? Slug { get; init; }

    public string? LogoUrl { get; init; }

    public string? CalVideoLogo { get; init; }

    public string? AppLogo { get; init; }

    public string? AppIconLogo { get; init; }

    public string? Bio { get; init; }

    public bool HideBranding { get; init; }

    public bool IsPrivate { get; init; }

    public bool HideBookATeamMember { get; init; }

    public ImmutableDictionary<string, string?> MetaData { get; init; }

    public string? Theme { get; init; }

    public string? BrandColor { get; init; }

    public string? DarkBrandColor { get; init; }

    public string? BannerUrl { get; init; }

    public long? TimeFormat { get; init; }

    public string? TimeZone { get; init; }

    public string? WeekStart { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
    }
}
public class GetMyUserEndpoint : ItemResponseEndpoint<long, UserJson>
{
    protected override string GetUrl()
    {
        return ApiClient!.Shard!.Api!.AbsoluteUri(CalApiPaths.MyUser);
    }
}
public class ListOrgUserEndpoint : PageResponseEndpoint<long, UserJson>, IOrgEndpoint
{
    /// <summary>
    /// Being required, OrgId must be set in the object initializer, or the code does not compile.
    /// </summary>
    public required long OrgId { get; init; }

    protected override string GetUrl(Dictionary<string, string> Args)
    {
        // The path is joined by string concatenation, so OrgId 42 yields OrganizationsPrefix +
        // "42" + UsersSuffix with no separator added between them.
        return ApiClient!.Shard!.Api!.AbsoluteUri(CalApiPaths.OrganizationsPrefix + OrgId + CalApiPaths.UsersSuffix, Args);
    }
}
