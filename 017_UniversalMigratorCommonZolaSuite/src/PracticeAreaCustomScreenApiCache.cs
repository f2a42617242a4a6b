using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

/// <summary>
/// The practice-area custom screens, by id.
/// </summary>
public class PracticeAreaCustomScreenApiCache : ApiCache<string, PracticeAreaCustomScreenJson>;
