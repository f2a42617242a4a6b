/*
 * Describes a campaign and its optional publishing details as immutable data. The campaign exposes
 * CampaignId as its generic Id and shows its Title in the debugger.
 */
using System.Diagnostics;

namespace UniversalMigrator.Connectivity.Wix;

public record CampaignJsonPublishingData : DisplayRecord
{
    /// <summary>
    /// This is nullable, so a campaign can carry no publish date.
    /// </summary>
    public DateTimeOffset? DatePublished { get; init; }
    public string LandingPageUrl { get; init; }
    public bool WasResentToNonOpeners { get; init; }
}

[DebuggerDisplay("{" + nameof(Title) + "}")]
public record CampaignJson : DisplayRecord, IHasId<string>
{
    public string CampaignId { get; init; }
    public string CampaignType { get; init; }
    public string Title { get; init; }
    public string FirstImageUrl { get; init; }
    public string SnapshotImageUrl { get; init; }
    public string DistributionStatus { get; init; }
    public string EditorType { get; init; }
    public string Status { get; init; }
    public string VisibilityStatus { get; init; }
    public string SendingState  { get; init; }
    public DateTimeOffset DateCreated { get; init; }
    /// <summary>
    /// Unlike DateCreated, this may be null when no update time is supplied.
    /// </summary>
    public DateTimeOffset? DateUpdated { get; init; }
    public CampaignJsonPublishingData PublishingData { get; init; }
    
    /// <summary>
    /// The explicit implementation keeps Id off the public surface, so Id-based generic code reads
    /// CampaignId.
    /// </summary>
    string IHasId<string>.Id => CampaignId;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only Title is appended to whatever the base builder already holds.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title);
    }
}
