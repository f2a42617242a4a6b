using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

/// <summary>
/// The contact summaries (people and companies), by id.
/// </summary>
public class ContactSummaryApiCache : ApiCache<long, ContactSummaryJson>;
