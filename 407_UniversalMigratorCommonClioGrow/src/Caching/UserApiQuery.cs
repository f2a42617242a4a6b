using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

/// <summary>
/// Uses the base query's listing of users unchanged.
/// </summary>
public class UserApiQuery : ApiQuery<UserJson>;
