using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

public class ActivityCodeApiQuery() : EndpointApiQuery<string, ActivityCodeBaseJson>();

/// <summary>
/// Activity, task and custom task codes keyed by id, loaded from their endpoint query.
/// </summary>
public class ActivityCodeApiCache() : AsyncDictionary<string, ActivityCodeBaseJson, ActivityCodeBaseJson>.FromQuery<ActivityCodeApiQuery>();
