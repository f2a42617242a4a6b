namespace UniversalMigrator.Connectivity.Sharepoint;

/// <summary>
/// The kinds of principal that a site user's PrincipalType holds (the service sends the number):
/// a user, a distribution list, a security group or a site group.
/// </summary>
/// <remarks>
/// Only this part's UserAgent reads it; it belongs beside UserJson in the connectivity part.
/// </remarks>
internal static class PrincipalType
{
	public const long None = 0;

	public const long User = 1;

	public const long DistributionList = 2;

	public const long SecurityGroup = 4;

	public const long SharePointGroup = 8;
}
