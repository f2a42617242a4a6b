/*
 * Declares a string-keyed matter query and a dictionary cache of matters built from it.
 */
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

public class MatterApiQuery() : EndpointApiQuery<string, MatterJson>();

public class MatterApiCache() : AsyncDictionary<string, MatterJson, MatterJson>.FromQuery<MatterApiQuery>();
