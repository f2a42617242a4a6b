using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LinkedIn;

/// <summary>
/// A card from the response whose components are walked through GetChildren.
/// </summary>
public record TetrisCardJson : DynamicJson
{
    // Format: "urn:li:systemAction:(${type},${urn},${actionName})"
    // Mit type in { "web", "ios"core, "android"}
    // - web: PcP Italics integration - Display of PcP Italics information on LinkedIn's own profile page
    // - ios/android PcP Pinned content - As part of pinned content across LinkedIn sites
    // https://learn.microsoft.com/en-us/linkedin/shared/api-guide/concepts/deeplinks?tabs=http#web-and-native-mobile-deeplinks
    [JsonPropertyName("actionDelegateUrn")]
    public string? ActionDelegateUrn { get; init; }

    // Format
    // - und/iOs: "<At least 16 random characters>==" Irgend ein opkakes Tracking
    // - web: "<At least 22 random characters>"  Irgend ein Opakes Tracking
    [JsonPropertyName("trackingId")]
    public string? TrackingId { get; init; }

    /// <summary>
    /// The JSON name carries a "v2" prefix; the property drops it, so renaming must keep the
    /// attribute value.
    /// </summary>
    [JsonPropertyName("v2TopComponents")]
    public ImmutableArray<TetrisCardComponentJson>? TopComponents { get; init; }

    /// <summary>
    /// Builds the child list fresh on every call; null entries are filtered out before returning.
    /// </summary>
    public override IEnumerable<DynamicJson?> GetChildren()
    {
        var Children = new List<DynamicJson?>();
        // TopComponents stays nullable because the array may be absent from the JSON.
        Children.Add((IEnumerable<DynamicJson?>?)TopComponents);
        return Children.WhereIsNotNull();
    }
}
