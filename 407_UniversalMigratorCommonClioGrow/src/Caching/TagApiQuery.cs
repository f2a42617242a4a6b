using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

/// <summary>
/// Uses the base query's listing of tags unchanged.
/// </summary>
public class TagApiQuery : ApiQuery<TagJson>;
