using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// Defines the access to the site:
///
/// `PRIVATE`:
///
/// Only site members can access this site. Allow the access only if the user is a site member. Returns `404: NotFoundException` if catching `PermissionDeniedException`;
///
/// `MODERATED`:
///
/// Allows access only if the site is public or private (not moderated), or the current user is a site member.
///
/// `PUBLIC`:
///
/// Allows unauthenticated access. Can be treated like `AlwaysAllowed`.
/// </summary>
public enum SiteJsonVisibility
{
    /// <summary>
    /// Zero is the default value, so a site with no visibility set reads as Unknown. The numbers
    /// below are not an access ranking, so comparing them says nothing about how open a site is.
    /// </summary>
    Unknown = 0,

    Private = 1,
    Moderated = 2,
    Public = 3,
}
