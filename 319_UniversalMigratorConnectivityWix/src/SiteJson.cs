/*
 * Holds a site's descriptive data as an immutable record and exposes SiteId as its generic Id.
 */
using System.Diagnostics;

namespace UniversalMigrator.Connectivity.Wix;

/// <summary>
/// The debugger shows only Url, which it evaluates from the property by name.
/// </summary>
[DebuggerDisplay("{Url}")]
public record SiteJson : DisplayRecord, IHasId<string>
{
    public string SiteId { get; init; }
    public string Locale { get; init; }
    public string PaymentCurrency { get; init; }
    public string SiteDisplayName { get; init; }
    public string Url { get; init; }
    public string Description { get; init; }
    public string OwnerEmail { get; init; }

    string IHasId<string>.Id => SiteId;
}
