using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// `SiteConsumer`, `SiteCollaborator`, `SiteContributor`, `SiteManager` The role of the person.
/// </summary>
public enum SiteJsonRole
{
    /// <summary>
    /// Zero is the default value, so a member with no role set reads as Unknown.
    /// </summary>
    Unknown = 0,

    SiteConsumer = 1,
    SiteCollaborator = 2,
    SiteContributor = 3,
    /// <summary>
    /// Any name-based conversion of these values uses each member name exactly as spelled, or the name given by its attribute.
    /// </summary>
    [JsonStringEnumMemberName("SiteManager")]
    siteManager = 4,
}
