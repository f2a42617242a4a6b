using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

/// <summary>
/// Uses the base query's listing of matter stages unchanged.
/// </summary>
public class MatterStageApiQuery : ApiQuery<MatterStageJson>;
