using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

/// <summary>
/// Uses the base query's listing of referral sources unchanged.
/// </summary>
public class ReferralSourceApiQuery : ApiQuery<ReferralSourceJson>;
