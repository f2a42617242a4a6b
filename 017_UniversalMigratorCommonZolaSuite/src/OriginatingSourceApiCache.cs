using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

/// <summary>
/// The sources a contact or matter can be referred from, by id.
/// </summary>
public class OriginatingSourceApiCache : ApiCache<long, OriginatingSourceJson>;
