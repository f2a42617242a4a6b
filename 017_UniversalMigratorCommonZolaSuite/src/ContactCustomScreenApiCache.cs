using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

/// <summary>
/// The contact custom screens, by id.
/// </summary>
public class ContactCustomScreenApiCache : ApiCache<string, ContactCustomScreenJson>;
