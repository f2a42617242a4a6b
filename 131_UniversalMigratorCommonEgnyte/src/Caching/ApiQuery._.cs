using UniversalMigrator.Connectivity.Egnyte;

namespace UniversalMigrator.Common.Egnyte.Caching;

/// <summary>
/// An API query for a <see cref="UserJson"/>.
/// </summary>
public class UserApiQuery : ApiQuery<UserJson>
{
}
/// <summary>
/// An API query for a <see cref="GroupJson"/>.
/// </summary>
public class GroupApiQuery : ApiQuery<GroupJson>
{
}
/// <summary>
/// An API query for a <see cref="ProjectJson"/>.
/// </summary>
public class ProjectApiQuery : ApiQuery<ProjectJson>
{
}
/// <summary>
/// An API query for a <see cref="CustomFieldGroupJson"/>.
/// </summary>
public class CustomFieldGroupApiQuery : ApiQuery<CustomFieldGroupJson>
{
}
