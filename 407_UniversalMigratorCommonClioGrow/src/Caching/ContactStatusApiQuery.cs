using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

/// <summary>
/// Uses the base query's listing of contact statuses unchanged.
/// </summary>
public class ContactStatusApiQuery : ApiQuery<ContactStatusJson>;
