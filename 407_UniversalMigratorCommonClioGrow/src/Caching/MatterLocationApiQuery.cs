using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

/// <summary>
/// Uses the base query's listing of matter locations unchanged.
/// </summary>
public class MatterLocationApiQuery : ApiQuery<MatterLocationJson>;
