/*
 * Declares a string-keyed matter type query and a dictionary cache built from it.
 */
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

public class MatterTypeApiQuery() : EndpointApiQuery<string, MatterTypeJson>();

public class MatterTypeApiCache() : AsyncDictionary<string, MatterTypeJson, MatterTypeJson>.FromQuery<MatterTypeApiQuery>();
